// Stand-in for the Jet/OLE DB provider (System.Data.OleDb), which Mono does not implement and whose
// Jet engine does not exist here. An ".mdb" file is an SQLite database; the work is handed to
// Mono.Data.Sqlite. Only the members this project calls exist.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDisposable
    {
        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetMid));
            SqliteFunction.RegisterFunction(typeof(JetLen));
            SqliteFunction.RegisterFunction(typeof(JetCLng));
        }

        internal SqliteConnection Inner;
        /// <summary>The readers opened on this connection; closing it closes them.</summary>
        internal readonly List<OleDbDataReader> Readers = new List<OleDbDataReader>();

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>The file named by the Jet connection string's Data Source.</summary>
        internal static string DataSource(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Replace('\\', '/');
            }
            return "";
        }

        public void Open()
        {
            string file = DataSource(ConnectionString);
            // Jet refuses a database file that does not exist; an empty one is never created.
            if (!File.Exists(file))
                throw new FileNotFoundException("找不到文件“" + file + "”。", file);
            Inner = new SqliteConnection("Data Source=" + file);
            Inner.Open();
            using (SqliteCommand cmd = Inner.CreateCommand())
            {
                // Jet's catalogue of objects: user tables have Flags=0 and Type=1.
                cmd.CommandText = "CREATE TEMP VIEW MSysObjects AS SELECT name AS Name, " +
                    "CASE WHEN name LIKE 'sqlite!_%' ESCAPE '!' THEN 2 ELSE 0 END AS Flags, " +
                    "CASE type WHEN 'table' THEN 1 ELSE 5 END AS Type FROM main.sqlite_master WHERE type IN ('table','view')";
                cmd.ExecuteNonQuery();
            }
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Inner.BeginTransaction());
        }

        public void Close()
        {
            OleDbDataReader[] open = Readers.ToArray();
            Readers.Clear();
            foreach (OleDbDataReader reader in open)
                reader.Close();
            if (Inner != null)
                Inner.Close();
        }

        public void Dispose()
        {
            if (Inner != null)
                Inner.Dispose();
            Inner = null;
        }
    }

    internal class OleDbTransaction
    {
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(SqliteTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }

    /// <summary>Jet's Mid(text, start[, length]), 1-based.</summary>
    [SqliteFunction(Name = "Mid", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class JetMid : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
                return DBNull.Value;
            string s = Convert.ToString(args[0]);
            int start = Math.Min(Convert.ToInt32(args[1]) - 1, s.Length);
            int length = args.Length > 2 ? Convert.ToInt32(args[2]) : s.Length;
            return s.Substring(start, Math.Max(0, Math.Min(length, s.Length - start)));
        }
    }

    /// <summary>Jet's Len(text).</summary>
    [SqliteFunction(Name = "Len", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetLen : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
                return DBNull.Value;
            return Convert.ToString(args[0]).Length;
        }
    }

    /// <summary>Jet's CLng(value): rounds half to even; text that is no number is an error.</summary>
    [SqliteFunction(Name = "CLng", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetCLng : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
                return DBNull.Value;
            return Convert.ToInt64(Convert.ToDouble(args[0], System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
