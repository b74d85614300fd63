/*
 * Declares the editor's mode and draw-target enums, and starts the Windows Forms application,
 * running MainForm on an STA thread with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace BrariTro.LevelBuilder
{
    enum LBEditMode
    {
        None, Insert, Move, Preview
    }

    public enum LBCDrawTarget
    {
        Nothing,
        Level,
        MenuManager,
        Menu
    }

    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
