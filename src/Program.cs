using System;
using System.Windows.Forms;

namespace WinInstallStart
{
    static class Program
    {
        /// <summary>
        /// The screen disposes itself when its texts fail to load, and then there is nothing to run.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            installStartUpScreen screen = new installStartUpScreen();
            if (!screen.IsDisposed)
                Application.Run(screen);
        }
    }
}
