using System;
using System.Windows.Forms;

namespace MPman
{
    static class Program
    {
        /// <summary>
        /// Form1 reads the "mpadmin" and "logFile" switches itself.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}
