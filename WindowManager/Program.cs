using System;
using System.Windows.Forms;

namespace WindowManager
{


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
            // Visual styles and text rendering are configured before this first window is created.
            Application.Run(new Form1());
        }
    }
}
