/*
 * Entry point of the land offer program. It points the shared Access connection at the bundled
 * template database, shows the login dialog, and starts the main window only if the login returns
 * OK. UserLogin replaces the connection with the chosen database before it returns OK.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Valnomex.DataAccess;

[assembly: InternalsVisibleTo("BuildLandOffer.Tests")]

namespace BuildLandOffer
{
    static class Program
    {
        /// <summary>
        /// 模板数据库
        /// </summary>
        internal static readonly string TemplatePath = Application.StartupPath + "\\Data\\DataStencil\\Bl_Model.MDB";

        /// <summary>
        /// Access 数据库文件的连接字符串
        /// </summary>
        internal static string JetConnection(string file)
        {
            // The file path is joined into the string as given, with no quoting.
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Jet OLEDB:Database Password=";
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 选择数据库之前，行政区树从模板读取
            ConnectionText.AccessText = JetConnection(TemplatePath);
            UserLogin login = new UserLogin();
            if (login.ShowDialog() == DialogResult.OK)
                Application.Run(new Main());
        }
    }
}
