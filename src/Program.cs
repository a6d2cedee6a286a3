using System;
using System.Windows.Forms;

namespace F11temp
{
    static class Program
    {
        /// <summary>
        /// Starts the editor. The first argument, if given, is the user type (0 to 4, default 0).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateForm(args));
        }

        /// <summary>
        /// The main window for the given command line.
        /// </summary>
        internal static frmMainIFS CreateForm(string[] args)
        {
            int userType;
            if (args.Length == 0 || !int.TryParse(args[0], out userType) || userType < 0 || userType > 4)
                userType = 0;
            return new frmMainIFS(userType);
        }
    }
}
