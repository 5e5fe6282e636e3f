/*
 * Runs stored procedures and text SQL over one OleDbConnection per instance, in a mode fixed at
 * construction. Each query method goes through Open, which creates the connection on first use,
 * reapplies the connection string and, in transaction mode, begins a transaction whenever it
 * reopens a closed connection; commands then join that transaction. Outside a transaction each
 * call closes the connection when done, or leaves that to the closing of a returned reader. In
 * transaction mode the connection stays open until Close(bool) commits or rolls back. The table-
 * and set-filling RunSql overloads keep their adapter and an update flag in fields that the Update
 * methods reuse.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace Valnomex.DataAccess
{
    /// <summary>
    ///  OLE DB数据访问类，数据访问类，封装了基于OLE DB提供者的常见数据访问
    ///  方式。
    /// </summary>
    internal class OledbDataAccess : IDataAccess
    {
        /// <summary>
        /// Created lazily by Open and kept across calls: Close only closes it, so the same object
        /// is reopened later, while Dispose releases it and sets it to null.
        /// </summary>
        private OleDbConnection con;
        /// <summary>
        /// Begun by Open in transaction mode and cleared only by Close(bool); commands attach it
        /// only while it is non-null.
        /// </summary>
        private OleDbTransaction transaction;
        /// <summary>
        /// 是否开始事务
        /// </summary>
        private bool isTransaction;
        /// <summary>
        /// Adapter of the latest table- or set-filling RunSql call; the Update methods send edited
        /// rows back through it.
        /// </summary>
        private OleDbDataAdapter sda;
        /// <summary>
        /// True only after RunSql ran with isUpdate true; the parameterised RunSql sets it back to
        /// false.
        /// </summary>
        private bool IsUpdate;


        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return strConnection; }
            set
            {
                // Closing first matters: Open applies strConnection only when it finds the
                // connection closed, so an open connection would otherwise keep the old string.
                Close();
                strConnection = value;
            }
        }

        /// <summary>
        /// Empty means Open uses ConnectionText.AccessText, read again on each open.
        /// </summary>
        private string strConnection = "";

        #region 构造函数
        /// <summary>
        /// 数据访问构造函数
        /// </summary>
        public OledbDataAccess()
        {
            isTransaction = false;
        }
        /// <summary>
        /// 数据访问构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public OledbDataAccess(string connectionString)
        {
            isTransaction = false;
            strConnection = connectionString;
        }
        /// <summary>
        /// 数据访问构造函数
        /// </summary>
        /// <param name="beginTransaction">是否事物处理</param>
        public OledbDataAccess(bool beginTransaction)
        {
            // Only sets the mode; no transaction starts until the first call opens the connection.
            isTransaction = beginTransaction;
        }
        /// <summary>
        /// 数据访问构造函数
        /// </summary>
        /// <param name="beginTransaction">是否事物处理</param>
        /// <param name="connectionString">连接字符串</param>
        public OledbDataAccess(bool beginTransaction, string connectionString)
        {
            isTransaction = beginTransaction;
            strConnection = connectionString;
        }
        #endregion


        #region "存储过程或Sql语句执行"

        #region 执行存储过程
        /// <summary>
        /// 利用 OleDbCommand 对象执行不返回数据集的存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        public int RunProc(string procName)
        {
            // A null array makes CreateCommand skip its add loop.
            IDataParameter[] prams = null;
            OleDbCommand cmd = CreateCommand(procName, ref prams);
            // ExecuteScalar yields the first column of the first row the procedure returns,
            // converted to int. When there is no result set it is null and the method returns 0.
            object temp = cmd.ExecuteScalar();

            if (!isTransaction)
                Close();
            if (temp != null)
                return Convert.ToInt32(temp);
            return 0;
        }

        /// <summary>
        /// 利用 OleDbCommand 对象执行带参数的不返回数据集的存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="prams">参数数组</param>
        public int RunProc(string procName, ref IDataParameter[] prams)
        {
            // The parameter objects themselves are added to the command, so output values written
            // by the procedure can be read back from the caller's array after the call.
            OleDbCommand cmd = CreateCommand(procName, ref prams);
            object temp = cmd.ExecuteScalar();

            if (!isTransaction)
                Close();
            if (temp != null)
                return Convert.ToInt32(temp);
            return 0;
        }
        #endregion

        #region 执行 SQL 语句返回数据集
        /// <summary>
        /// 带参数执行返回一个数据串读取器
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="prams">存储过程参数</param>
        /// <param name="dataReader">out 数据串读取器</param>
        public void RunProc(string procName, ref IDataParameter[] prams, out OleDbDataReader dataReader)
        {
            // The caller owns the reader and must close it; outside a transaction that close also
            // closes the connection.
            OleDbCommand cmd = CreateCommand(procName, ref prams);
            // 非事务时关闭读取器即关闭连接；事务中连接须保持打开
            dataReader = cmd.ExecuteReader(isTransaction ? CommandBehavior.Default : CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 执行 SQL 语句，返回一个数据集
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        public void RunProc(string procName, ref IDataParameter[] prams, out DataSet ds)
        {
            OleDbCommand cmd = CreateCommand(procName, ref prams);
            // A local adapter that shadows the field, so sda and IsUpdate are untouched and Update
            // cannot send changes through this result.
            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
            ds = new DataSet();
            // Fill adds one table per result set, named Table, Table1 and so on.
            sda.Fill(ds);

            if (!isTransaction)
                Close();
        }

        /// <summary>
        /// 执行 SQL 语句，返回一个数据集表
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        public void RunProc(string procName, ref IDataParameter[] prams, out DataTable dt)
        {
            OleDbCommand cmd = CreateCommand(procName, ref prams);
            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);
            dt = new DataTable();
            // Only the first result set lands in the table.
            sda.Fill(dt);

            if (!isTransaction)
                Close();
        }
        #endregion

        #endregion

        #region 直接执行SQL语句

        #region 执行 无返回数据集的Sql 语句
        
        /// <summary>
        /// 执行Sql语句，返回影响的记录数
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public int RunSql(string sql)
        {
            Open();// 开连接
            OleDbCommand cmd = new OleDbCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            if (transaction != null && isTransaction)
                cmd.Transaction = transaction;
            // Affected-row count for INSERT, UPDATE and DELETE, and -1 for statements that change
            // no rows.
            int rows = cmd.ExecuteNonQuery();
            if (!isTransaction)
                Close();
            return rows;
        }

        #endregion

        #region 执行 返回数据集的Sql 语句
        /// <summary>
        /// 执行返回值为一个数据集的 Sql 语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="dataReader">out 数据集</param>
        private void RunSql(string sql, out OleDbDataReader dataReader)
        {
            // Used by DataExists, which closes the returned reader itself.
            Open();
            OleDbCommand cmd = new OleDbCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            if (transaction != null && isTransaction)
                cmd.Transaction = transaction;

            // 非事务时关闭读取器即关闭连接；事务中连接须保持打开
            dataReader = cmd.ExecuteReader(isTransaction ? CommandBehavior.Default : CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 获取一个数据读取器
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public System.Data.IDataReader GetDataReader(string sql)
        {
            // The reader is handed to the caller. Outside a transaction, closing it is what closes
            // the connection, so an unclosed reader keeps the connection open.
            Open();
            IDataReader dataReader;
            OleDbCommand cmd = new OleDbCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            if (transaction != null && isTransaction)
                cmd.Transaction = transaction;

            dataReader = cmd.ExecuteReader(isTransaction ? CommandBehavior.Default : CommandBehavior.CloseConnection);

            return dataReader;
        }

        /// <summary>
        /// 执行返回值为一个数据集的 Sql 语句
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <param name="dataReader">数据集</param>
        public void RunSql(string sql, out DataSet ds)
        {
            // With isUpdate false no command builder is attached, and Update will refuse this
            // adapter.
            RunSql(sql, out ds, false);
            
        }
        /// <summary>
        /// 执行返回值为一个数据集的 Sql 语句
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <param name="ds">数据集</param>
        /// <param name="isUpdate">结果数据集是否提供给外部更改</param>
        public void RunSql(string sql, out DataSet ds, bool isUpdate)
        {
            Open();
            OleDbCommand cmd = new OleDbCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            if (transaction != null && isTransaction)
                cmd.Transaction = transaction;
            // Kept in the field rather than a local because Update later calls sda.Update with
            // this same select command.
            sda = new OleDbDataAdapter(cmd);
            IsUpdate = isUpdate;
            if (isUpdate)
            {
                // Constructing the builder on the adapter is what lets Update derive INSERT,
                // UPDATE and DELETE commands from the SELECT; that derivation needs a key column
                // in the result.
                OleDbCommandBuilder cb = new OleDbCommandBuilder(sda);
            }
            ds = new DataSet();
            sda.Fill(ds);
            if (!isTransaction)
                Close();
        }
        /// <summary>
        /// 执行返回值为一个数据集表的 Sql 语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="dataReader">数据集表</param>
        public void RunSql(string sql, out DataTable dt)
        {

            // isUpdate false, as in the DataSet form.
            RunSql(sql, out dt, false);
        }


        /// <summary>
        /// 执行返回值为一个数据集表的 Sql 语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="dataReader">数据集表</param>
        /// <param name="isUpdate">结果数据集是否提供给外部更改</param>
        public void RunSql(string sql, out DataTable dt, bool isUpdate)
        {
            Open();
            OleDbCommand cmd = new OleDbCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            if (transaction != null && isTransaction)
                cmd.Transaction = transaction;
            sda = new OleDbDataAdapter(cmd);
            IsUpdate = isUpdate;
            if (isUpdate)
            {
                OleDbCommandBuilder cb = new OleDbCommandBuilder(sda);
            }

            dt = new DataTable();
            sda.Fill(dt);
            if (!isTransaction)
                Close();
        }

        /// <summary>
        /// 执行返回值为一个数据集表的 带参数的 Sql 语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="prams">参数数组</param>
        public DataTable RunSql(string sql, ref IDataParameter[] prams)
        {
            OleDbCommand cmd = CreateCommand(sql, ref prams);
            // CreateCommand marks every command as a stored procedure, so this switches back to
            // Text to run sql as a statement with parameters.
            cmd.CommandType = CommandType.Text;
            sda = new OleDbDataAdapter(cmd);
            // Reset so that a later Update cannot go through this parameterised adapter.
            IsUpdate = false;
            DataTable dt = new DataTable();
            sda.Fill(dt);
            if (!isTransaction)
                Close();
            return dt;
        }

        #endregion

        #endregion

        #region  检查某张数据表中是否有该记录
        /// <summary>
        ///  检查某张数据表中是否有该记录, 返回 True 或 False
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="where">条件</param>
        public bool DataExists(string tableName, string where)
        {
            // where is appended as given, so it must carry its own WHERE keyword, or be empty to
            // test whether the table has any row at all.
            string sql = "SELECT * FROM " + tableName + " " + where;
            OleDbDataReader dataReader;
            RunSql(sql, out dataReader);
            // Only HasRows is checked and no row is read; closing the reader also closes the
            // connection outside a transaction.
            if (dataReader.HasRows)
            {
                dataReader.Close();
                return true;
            }
            else
            {
                dataReader.Close();
                return false;
            }
        }
        #endregion

        #region 简化操作，返回一个字符串



        public string GetValue(string sql)
        {
            DataTable dt;
            // Goes through RunSql with isUpdate false, so it replaces sda and clears IsUpdate. The
            // first column of the first row is returned as text; no rows gives an empty string,
            // and so does a DBNull value through ToString.
            RunSql(sql, out dt);
            if (dt.Rows.Count > 0)
                return dt.Rows[0][0].ToString();
            else
                return "";
        }
        #endregion

        #region Update操作

        /// <summary>
        ///更新操作
        /// </summary>
        /// <param name="dt">要更新的数据集表</param>
        public void Update(DataTable dt)
        {
            // Throws unless the last adapter-keeping RunSql had isUpdate true. The adapter opens
            // the connection itself if it finds it closed.
            if (!IsUpdate)
                throw new Exception("Update方法必须要先执行了RunSQL方法并设了参数isUpdate＝true才有效");
            sda.Update(dt);
        }

        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="ds">要更新的数据集</param>
        public void Update(DataSet ds,string tableName)
        {
            if (!IsUpdate)
                throw new Exception("Update方法必须要先执行了RunSQL方法并设了参数isUpdate＝true才有效");
            sda.Update(ds,tableName);
        }

        #endregion

        #region 基本方法

        #region Private Methods
        /// <summary>
		/// 创建一个命令对象
		/// </summary>
		/// <param name="procName">过程名</param>
		/// <param name="prams">参数列表</param>
		/// <returns></returns>
		private OleDbCommand CreateCommand(string procName, ref IDataParameter[] prams)
		{
			// Opening first also begins the transaction when needed, so it can be attached below.
			this.Open();
			OleDbCommand cmd = new OleDbCommand(procName, con);
            cmd.CommandType = CommandType.StoredProcedure;
            if (transaction != null && isTransaction)
                cmd.Transaction = transaction;
			if (prams != null)
			{
				// The cast requires every element to be an OleDbParameter, as
				// GetParameter(DatabaseType.Access, n) produces. A parameter already held by
				// another command's collection cannot be added again, so each array serves one
				// call.
				foreach (OleDbParameter parameter in prams)
					cmd.Parameters.Add(parameter);
			}
            
			return cmd;
		}

		/// <summary>
		/// 打开连接
		/// </summary>
		private  void Open()
		{
			// con is created once; Close leaves it non-null, so later calls only reach the State
			// check.
			if (con == null)
			{
			    if (strConnection == string.Empty)
					con = new OleDbConnection(ConnectionText.AccessText);
				else
					con = new OleDbConnection(strConnection);
			}
			if (con.State == ConnectionState.Closed)
			{
				// Reapplied on every reopen, so a changed ConnectionString or app setting takes
				// effect from the next open.
				if (strConnection ==  string.Empty)
					con.ConnectionString = ConnectionText.AccessText;
				else
					con.ConnectionString = strConnection;
				
				con.Open();
				if (isTransaction)
				{
					// A fresh transaction on each reopen: after Close(bool) ends one, the next
					// query on the same instance starts another.
					transaction = con.BeginTransaction();
				}
			}
        }

        #endregion

        #region 释放资源

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // After this, the next Open builds a new connection object.
            if (con != null)
            {
                con.Dispose();
                con = null;
            }
        }

        #endregion

        #region 关闭连接
        /// <summary>
        /// 关闭连接
        /// </summary>
        public void Close()
        {
            // Leaves transaction untouched; in transaction mode Close(bool) is what ends it.
            if (con != null)
                this.con.Close();
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <param name="commit">是否执行事物操作</param>
        public void Close(bool commit)
        {
            // Committing or rolling back needs the connection still open, which is why this comes
            // before Close.
            if (transaction != null)
            { 
                if (commit)
                    transaction.Commit();
                else
                    transaction.Rollback();
                // Cleared so that no later command attaches this finished transaction.
                transaction = null;
            }
            Close();
        }
        #endregion
        #endregion


    }
}
