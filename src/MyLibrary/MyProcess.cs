/*
 * Opens a URL by passing it to Process.Start, which leaves the choice of program to the system.
 * Any exception is shown in a message box instead of being thrown on.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;


namespace MyLibrary
{
    /// <summary>
    /// Processクラスを利用するメソッドのラッパーメソッド
    /// </summary>
    public class MyProcess
    {
        /// <summary>
        /// ブラウザを開く
        /// </summary>
        /// <param name="url">URL</param>
        public static void UrlOpen(string url)
        {
            try
            {
                // The empty using block only disposes the returned Process object.
                using (Process.Start(url)) { }
            }
            catch (Exception Exp)
            {
                MessageBox.Show(Exp.Message);
            }
        }
    }
}
