using System;
using System.Windows.Forms;

namespace CCGDatabaseEditor
{
    /// <summary>
    /// Builds the main form; the form loads settings and stores them in a static field used by
    /// Database.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
