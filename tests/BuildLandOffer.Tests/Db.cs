/*
 * Each test gets its own writable copy of the template Access database, in a new temporary folder,
 * and the shared ConnectionText.AccessText is pointed at that copy. Query and Run open their own
 * DataFactory instance on a given file path, so they can read or change any file directly. Call
 * Fresh before any code that connects through ConnectionText.AccessText.
 */
using System;
using System.Data;
using System.IO;
using Valnomex.DataAccess;

namespace BuildLandOffer.Tests
{
    /// <summary>A fresh copy of the template database, open through Valnomex.DataAccess.</summary>
    static class Db
    {
        public static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DataStencil", "Bl_Model.MDB");

        public static string Jet(string file)
        {
            // Jet OLE DB connection string with an empty database password. ProgramTests compares
            // it character for character with the text login stores, so the format has to stay the
            // same.
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Jet OLEDB:Database Password=";
        }

        /// <summary>Copies the template to a new folder and makes it the open database.</summary>
        public static string Fresh()
        {
            string file = Path.Combine(NewFolder(), "test.mdb");
            // File.Copy throws if the target exists, so every copy gets its own folder.
            File.Copy(Template, file);
            // This is a process-wide static, which is why every test class that uses it is in the
            // "database" collection.
            ConnectionText.AccessText = Jet(file);
            return file;
        }

        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits without hyphens.
            string dir = Path.Combine(Path.GetTempPath(), "bl-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static DataTable Query(string file, string sql)
        {
            DataTable dt;
            DataFactory.GetInstance(false, DatabaseType.Access, Jet(file)).RunSql(sql, out dt);
            return dt;
        }

        public static void Run(string file, string sql)
        {
            DataFactory.GetInstance(false, DatabaseType.Access, Jet(file)).RunSql(sql);
        }
    }
}
