using System.Data;

namespace Valnomex.DataAccess
{
    /// <summary>
    /// This is the common contract for the SQL Server, Oracle and Access implementations that
    /// DataFactory.GetInstance returns. Parameter arrays are passed by ref, so an implementation
    /// may hand back a different array from the one the caller passed. The overloads with out
    /// parameters must assign ds or dt on every normal return. The isUpdate overloads take a flag
    /// for whether the result may be changed and written back through Update.
    /// </summary>
    public interface IDataAccess
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        string ConnectionString { get; set; }
        /// <summary>
        /// 检查某张数据表中是否有该记录, 返回 True 或 False
        /// </summary>
        bool DataExists(string tableName, string where);
        /// <summary>
        /// 获取字符串的简化方式，返回的操作结果只有一个字符串。
        /// </summary>
        /// <param name="sql">操作数据库的SQL语句</param>
        /// <returns></returns>
        string GetValue(string sql);
        #region 执行有SQL存储过程

        #region 无返回数据集的存储过程

        /// <summary>
        /// 利用 SqlCommand 对象执行不返回数据集的存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        int RunProc(string procName);

        /// <summary>
        /// 利用 SqlCommand 对象执行带参数的不返回数据集的存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="prams">参数数组</param>
        int RunProc(string procName, ref IDataParameter[] prams);

        #endregion

        #region 返回数据集的存储过程

        /// <summary>
        /// 执行 SQL 语句，返回一个数据集
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        void RunProc(string procName, ref IDataParameter[] prams, out DataSet ds);

        /// <summary>
        /// 执行 SQL 语句，返回一个数据集表
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        void RunProc(string procName, ref IDataParameter[] prams, out DataTable dt);

        #endregion
        #endregion

        #region 直接执行SQL语句

        #region 执行无返回数据集的Sql
        /// <summary>
        /// 执行Sql语句，返回影响的记录数
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>影响的记录数</returns>
        int RunSql(string sql);

        #endregion

        #region 执行返回数据集的Sql
        /// <summary>
        /// 执行返回值为一个数据集表的 带参数的 Sql 语句
        /// </summary>
        DataTable RunSql(string sql, ref IDataParameter[] prams);

        /// <summary>
        /// 执行返回值为一个数据集的 Sql 语句
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <param name="ds">数据集</param>
        void RunSql(string sql, out DataSet ds);
        /// <summary>
        /// 执行返回值为一个数据集表的 Sql 语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="dataReader">数据集表</param>
        void RunSql(string sql, out DataTable dt);
        /// <summary>
        /// 执行返回值为一个数据集的 Sql 语句
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <param name="ds">数据集</param>
        /// <param name="isUpdate">结果数据集是否提供给外部更改</param>
        void RunSql(string sql, out DataSet ds, bool isUpdate);
        /// <summary>
        /// 执行返回值为一个数据集表的 Sql 语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="dataReader">数据集表</param>
        /// <param name="isUpdate">结果数据集是否提供给外部更改</param>
        void RunSql(string sql, out DataTable dt, bool isUpdate);
        /// <summary>
        /// 获取一个数据读取器
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        System.Data.IDataReader GetDataReader(string sql);
        #endregion

        #region Update操作

        /// <summary>
        ///更新操作
        /// </summary>
        /// <param name="dt">要更新的数据集表</param>
        void Update(DataTable dt);
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="ds">要更新的数据集</param>
        void Update(DataSet ds, string TableName);

        #endregion
        #endregion
        #region 关闭连接
        /// <summary>
        /// 关闭连接
        /// </summary>
        void Close();

        /// <summary>
        /// 关闭连接
        /// </summary>
        /// <param name="commit">是否执行事物操作</param>
        void Close(bool commit);
        #endregion
    }
}
