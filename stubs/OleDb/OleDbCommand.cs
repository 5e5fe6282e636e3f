// Stand-in for the Jet/OLE DB provider (System.Data.OleDb): commands, parameters and the data
// adapter, over Mono.Data.Sqlite. Jet SQL that SQLite lacks is done here: "?" placeholders are
// bound in order whatever the parameter names, and ALTER TABLE ... ALTER COLUMN rebuilds the table.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbCommand : IDisposable
    {
        private static readonly Regex AlterColumn = new Regex(
            @"^\s*alter\s+table\s+(\w+)\s+alter\s+column\s+(\w+)\s+(.+?)(?:\s+default\s+(.+?))?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection();
        }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        /// <summary>
        /// Here CommandType defaults to 0 and is never read, unlike OleDbCommand, which defaults to
        /// CommandType.Text and honours StoredProcedure.
        /// </summary>
        public CommandType CommandType { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        /// <summary>The SQLite command for this command's text, parameters and transaction.</summary>
        internal SqliteCommand Build()
        {
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = CommandText;
            if (Transaction != null)
                cmd.Transaction = Transaction.Inner;
            foreach (OleDbParameter p in Parameters)
                cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            Match alter = AlterColumn.Match(CommandText);
            if (alter.Success)
            {
                AlterTable(alter.Groups[1].Value, alter.Groups[2].Value, alter.Groups[3].Value,
                    alter.Groups[4].Success ? alter.Groups[4].Value : null);
                return 0;
            }
            using (SqliteCommand cmd = Build())
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build())
                return cmd.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            // Every row is read into a DataTable before the reader is returned, whereas a real
            // OleDbDataReader streams rows from the provider.
            DataTable dt = new DataTable();
            using (SqliteCommand cmd = Build())
            using (SqliteDataAdapter sda = new SqliteDataAdapter(cmd))
                sda.Fill(dt);
            OleDbDataReader reader = new OleDbDataReader(dt,
                (behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
            Connection.Readers.Add(reader);
            return reader;
        }

        /// <summary>
        /// Jet's ALTER COLUMN: SQLite cannot change a column's type or default, so the table is
        /// made again with the new column definition and its rows copied over.
        /// </summary>
        private void AlterTable(string table, string column, string type, string defaultValue)
        {
            DataTable columns = Query("PRAGMA table_info(" + table + ")");
            if (columns.Rows.Count == 0)
                throw new InvalidOperationException("找不到表 '" + table + "'。");
            StringBuilder defs = new StringBuilder();
            List<string> keys = new List<string>();
            bool found = false;
            foreach (DataRow c in columns.Rows)
            {
                string name = c["name"].ToString();
                bool altered = name.Equals(column, StringComparison.OrdinalIgnoreCase);
                found |= altered;
                object dflt = altered && defaultValue != null ? defaultValue : c["dflt_value"];
                defs.Append(defs.Length > 0 ? ", " : "").Append("[" + name + "] ").Append(altered ? type : c["type"].ToString());
                if (Convert.ToInt32(c["notnull"]) != 0)
                    defs.Append(" NOT NULL");
                if (!(dflt is DBNull))
                    defs.Append(" DEFAULT " + dflt);
                if (Convert.ToInt32(c["pk"]) != 0)
                    keys.Add("[" + name + "]");
            }
            if (!found)
                throw new InvalidOperationException("找不到字段 '" + column + "'。");
            if (keys.Count > 0)
                defs.Append(", PRIMARY KEY (" + string.Join(", ", keys.ToArray()) + ")");
            string temp = table + "_alter";
            Run("CREATE TABLE [" + temp + "] (" + defs + ")");
            Run("INSERT INTO [" + temp + "] SELECT * FROM [" + table + "]");
            Run("DROP TABLE [" + table + "]");
            Run("ALTER TABLE [" + temp + "] RENAME TO [" + table + "]");
        }

        private DataTable Query(string sql)
        {
            return new OleDbCommand(sql, Connection) { Transaction = Transaction }.ExecuteReader().Table;
        }

        private void Run(string sql)
        {
            new OleDbCommand(sql, Connection) { Transaction = Transaction }.ExecuteNonQuery();
        }

        public void Dispose()
        {
        }
    }

    internal class OleDbParameter : IDataParameter
    {
        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        /// <summary>
        /// IsNullable is fixed at true here, while the real OleDbParameter lets it be set and
        /// defaults to false.
        /// </summary>
        public bool IsNullable { get { return true; } }
        public string ParameterName { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        public object Value { get; set; }
    }

    internal class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter p = new OleDbParameter(parameterName, value);
            Add(p);
            return p;
        }
    }

    internal class OleDbDataAdapter : IDisposable
    {
        internal readonly SqliteDataAdapter Inner;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            Inner = new SqliteDataAdapter(selectCommand.Build());
        }

        public int Fill(DataSet ds)
        {
            return Inner.Fill(ds);
        }

        public int Fill(DataTable dt)
        {
            return Inner.Fill(dt);
        }

        public int Update(DataTable dt)
        {
            return Inner.Update(dt);
        }

        public int Update(DataSet ds, string tableName)
        {
            return Inner.Update(ds, tableName);
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    internal class OleDbCommandBuilder
    {
        private readonly SqliteCommandBuilder inner;

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            inner = new SqliteCommandBuilder(adapter.Inner);
        }
    }
}
