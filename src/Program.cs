using System;
using System.Windows.Forms;

namespace com.mivenia.xfilesort {
    internal static class Program {
        /// <summary>
        /// Starts the main window. The first argument is the source folder, the second the backup
        /// folder; both are optional.
        /// </summary>
        [STAThread]
        private static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : String.Empty, args.Length > 1 ? args[1] : String.Empty));
        }
    }
}
