/*
 * Starts the Windows Forms application with visual styles enabled and passes the command-line
 * arguments to the main form, whose closing ends Main.
 */
using System;
using System.Windows.Forms;

namespace AttReport
{
    internal static class Program
    {
        #region メソッド
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(args));
        }
        #endregion
    }
}
