using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariTro.LevelBuilder;

namespace BrariTro.Tests
{
    /// <summary>
    /// The builder's main window, shown under Xvfb in the output folder as the program starts it.
    /// Its private parts are reached by name; every modal dialog is answered with Answer and its
    /// kind and caption noted.
    /// </summary>
    internal sealed class Builder : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Timer answerer = new Timer() { Interval = 100 };
        private readonly long logStart;

        public readonly MainForm Form;
        public readonly List<string> Dialogs = new List<string>();
        public DialogResult Answer = DialogResult.Cancel;
        /// <summary>When set, an open file dialog is answered by typing this name and pressing Open.</summary>
        public string FileName;

        public Builder()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            logStart = File.Exists("error.log") ? new FileInfo("error.log").Length : 0;
            answerer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Dialogs.Add(dialog.GetType().Name + ": " + dialog.Text);
                    ComboBox name = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (FileName != null && name != null)
                    {
                        name.Text = FileName;
                        dialog.Controls.OfType<Button>().Single(c => c.Text == "Open").PerformClick();
                    }
                    else
                        dialog.DialogResult = Answer;
                }
            };
            answerer.Start();
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        public static string TempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        public T Field<T>(string name)
        {
            return Get<T>(Form, name);
        }

        public LevelBuilderControl View
        {
            get { return Field<LevelBuilderControl>("levelBuilder"); }
        }

        public static void Press(Control window, string button)
        {
            window.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(c => c.Text == button).PerformClick();
        }

        public void Click(string menuItem)
        {
            Field<ToolStripMenuItem>(menuItem).PerformClick();
            Application.DoEvents();
        }

        public void Target(LBCDrawTarget target)
        {
            Field<ToolStripComboBox>("drawTargetMenuItem").SelectedItem = target;
        }

        /// <summary>
        /// Raises MouseDown, MouseMove or MouseUp on the view, with the left button.
        /// </summary>
        public void Mouse(string mouseEvent, int x, int y)
        {
            typeof(Control).GetMethod("On" + mouseEvent, Private).Invoke(View, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>
        /// Paints the view and gives what the drawing wrote to the console: the view writes there
        /// what fails while it draws.
        /// </summary>
        public string Paint()
        {
            var console = new StringWriter();
            TextWriter previous = Console.Out;
            Console.SetOut(console);
            try
            {
                View.Refresh();
            }
            finally
            {
                Console.SetOut(previous);
            }
            return console.ToString();
        }

        /// <summary>
        /// The lines that this window added to error.log. The window's log is closed first, since
        /// Mono lets no one read a file that is open for writing.
        /// </summary>
        public string[] ErrorLines()
        {
            Field<TextWriter>("ErrorLog").Dispose();
            using (var file = File.OpenRead("error.log"))
            {
                file.Position = logStart;
                return new StreamReader(file).ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public void Dispose()
        {
            answerer.Stop();
            Field<TextWriter>("ErrorLog").Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }
    }
}
