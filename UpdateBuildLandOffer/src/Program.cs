/*
 * Entry point of the updater: it turns on visual styles and runs MainForm until that form closes.
 */
namespace UpdateBuildLandOffer
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// 升级程序的入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
