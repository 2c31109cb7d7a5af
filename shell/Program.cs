using System;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Shell
{
    /// <summary>
    /// The start of the program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Builds the root WorkItem with the services, the shell form and the modules, and runs
        /// the shell form until it is closed.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            new ShellApplication().Run();
        }
    }
}
