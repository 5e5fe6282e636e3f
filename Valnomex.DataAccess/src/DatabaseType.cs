/*
 * Lists the three providers DataFactory can build, with fixed int values 0 to 2.
 */
namespace Valnomex.DataAccess
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DatabaseType : int
    {
        SqlServer = 0,
        Oracle = 1,
        Access = 2,
    }
}
