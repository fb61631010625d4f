/*
 * Creates the Cache folder beside the executable, sets up visual styles and text rendering, then
 * runs Form1 on the STA thread until it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace LinkArtifactSocket
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Detection caches checked pages in this folder.
            Directory.CreateDirectory(Application.StartupPath + "\\Cache");
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
