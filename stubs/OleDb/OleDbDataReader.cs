// Stand-in for the Jet/OLE DB provider (System.Data.OleDb): a reader over the rows that the query
// gave, read in full when it ran. As with Jet, it is closed with its connection, and with
// CommandBehavior.CloseConnection closing it closes the connection.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
    internal class OleDbDataReader : DbDataReader
    {
        internal readonly DataTable Table;
        private readonly DataTableReader rows;
        private readonly OleDbConnection closeWith;

        internal OleDbDataReader(DataTable table, OleDbConnection closeWith)
        {
            Table = table;
            rows = table.CreateDataReader();
            this.closeWith = closeWith;
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return rows.FieldCount; } }
        public override bool HasRows
        {
            get
            {
                if (IsClosed)
                    throw new InvalidOperationException("阅读器关闭时尝试调用 HasRows 无效。");
                return Table.Rows.Count > 0;
            }
        }
        public override bool IsClosed { get { return rows.IsClosed; } }
        /// <summary>
        /// RecordsAffected is fixed at -1 in this stub, whereas the real OLE DB reader reports the
        /// rows changed by an INSERT, UPDATE or DELETE.
        /// </summary>
        public override int RecordsAffected { get { return -1; } }
        public override object this[int ordinal] { get { return rows[ordinal]; } }
        public override object this[string name] { get { return rows[name]; } }
        public override bool Read() { return rows.Read(); }
        public override bool NextResult() { return false; }
        public override void Close()
        {
            if (IsClosed)
                return;
            rows.Close();
            if (closeWith != null)
                closeWith.Close();
        }
        public override string GetName(int ordinal) { return rows.GetName(ordinal); }
        public override int GetOrdinal(string name) { return rows.GetOrdinal(name); }
        public override object GetValue(int ordinal) { return rows.GetValue(ordinal); }
        public override int GetValues(object[] values) { return rows.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return rows.IsDBNull(ordinal); }
        public override Type GetFieldType(int ordinal) { return rows.GetFieldType(ordinal); }
        public override string GetDataTypeName(int ordinal) { return rows.GetDataTypeName(ordinal); }
        /// <summary>
        /// GetString and the typed getters after it run the value through Convert, so a column of
        /// another type is converted (GetString of DBNull gives ""), where the real OLE DB reader
        /// throws InvalidCastException.
        /// </summary>
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return rows.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return rows.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return rows.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override IEnumerator GetEnumerator() { return rows.GetEnumerator(); }
    }
}
