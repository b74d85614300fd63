using System;
using System.Windows.Forms;

namespace BrariTro.LevelBuilder.Helper
{
    /// <summary>
    /// What the builder's small windows share.
    /// </summary>
    static class FormHelper
    {
        /// <summary>
        /// For a window that MainForm keeps: closing it only hides it.
        /// </summary>
        public static void HideOnClose(Form form)
        {
            form.FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    form.Hide();
                }
            };
        }

        public static void AddButton(Control panel, string text, Action click)
        {
            var button = new Button() { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            panel.Controls.Add(button);
        }

        /// <summary>
        /// Shows the open or save dialog for XML files and hands on the chosen file. A file that
        /// can't be read or written is answered with a message box, and the window stays open.
        /// </summary>
        public static void AskFile(FileDialog dialog, Action<string> use)
        {
            using (dialog)
            {
                dialog.Filter = "XML (*.xml)|*.xml|All Files|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        use(dialog.FileName);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message, exc.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
