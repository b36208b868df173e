/*
 * Entry point: turns on visual styles and GDI-based text rendering by default, then runs FormMain
 * as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Eu2LMViewer
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
