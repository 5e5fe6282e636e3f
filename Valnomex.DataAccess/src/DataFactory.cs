/*
 * Chooses and builds the provider-specific IDataAccess implementation and a matching parameter
 * array, and holds the fallback connection strings those implementations read. Callers get an
 * accessor from GetInstance, whose shorter overloads fill in no transaction, Oracle and an empty
 * connection string. An empty string makes the chosen accessor read the matching ConnectionText
 * property each time it opens its connection. Parameters handed to that accessor should come from
 * GetParameter with the same DatabaseType, so that their element type matches the provider's
 * command.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data;
using System.Configuration;

namespace Valnomex.DataAccess
{
    public class DataFactory
    {
        private DataFactory()
        {

        }

        private const DatabaseType DefaultDbType = DatabaseType.Oracle;

        /// <summary>
        /// Shortest path: a non-transactional Oracle accessor with an empty connection string, so
        /// it falls back to ConnectionText.OracleText whenever it opens.
        /// </summary>
        public static IDataAccess GetInstance()
        {
            return GetInstance(false);
        }

        public static IDataAccess GetInstance(bool transaction)
        {
            // The database type is fixed to Oracle here. With transaction true, the first query
            // begins a transaction that stays open until the caller ends it with Close(true) to
            // commit or Close(false) to roll back.
            return GetInstance(transaction, DatabaseType.Oracle);
        }

        public static IDataAccess GetInstance(bool transaction, DatabaseType dbType)
        {
            // An empty string, not null, is what the accessors compare against string.Empty before
            // falling back to the ConnectionText value for their provider.
            return GetInstance(transaction, dbType, "");
        }

        public static IDataAccess GetInstance(bool transaction, DatabaseType dbType, string connectionString)
        {
            switch (dbType)
            {
                case DatabaseType.SqlServer:
                    return new SqlDataAccess(transaction, connectionString);
                case DatabaseType.Oracle:
                    return new OracleDataAccess(transaction, connectionString);
                case DatabaseType.Access:
                    return new OledbDataAccess(transaction, connectionString);
            }
            // Reached only for values outside the three named members, such as (DatabaseType)3, so
            // the caller receives null.
            return null;
        }

        /// <summary>
        /// 根据不同的数据库类型获取参数对象
        /// </summary>
        /// <param name="dbType">数据库类型</param>
        /// <param name="count">参数的个数</param>
        /// <returns></returns>
        public static IDataParameter[] GetParameter(DatabaseType dbType, int count)
        {
            IDataParameter[] parameters;
            // Each element is a fresh, unnamed provider parameter for the caller to fill in. The
            // array type matters because the OleDb accessor casts every element to OleDbParameter.
            // A count of 0 gives an empty array, a negative count throws OverflowException, and an
            // unknown type returns null.
            switch (dbType)
            {
                case DatabaseType.SqlServer:
                    parameters = new SqlParameter[count];
                    for (int i = 0; i < count; i++)
                    {
                        parameters[i] = new SqlParameter();
                    }
                    break;
                case DatabaseType.Oracle:
                     parameters = new OracleParameter[count];
                    for (int i = 0; i < count; i++)
                    {
                        parameters[i] = new OracleParameter();
                    }
                    break;
                case DatabaseType.Access:
                     parameters = new OleDbParameter[count];
                    for (int i = 0; i < count; i++)
                    {
                        parameters[i] = new OleDbParameter();
                    }
                    break;
                default:
                    return null;
            }
            return parameters;

        }
    }

    /// <summary>
    /// 连接字符串
    /// </summary>
    public struct ConnectionText
    {
        /// <summary>
        /// Values stored through the setters; a getter returns them only while the matching
        /// appSettings key is missing or empty.
        /// </summary>
        private static string sqlText="";
        private static string oracleText="";
        private static string accessText="";


        /// <summary>
        /// Access数据库的连接字符串，暂不推荐使用。如果web.config中有设置返回web.config中的值，否则返回自定义值。
        /// </summary>
        public static string AccessText
        {
            get
            {
                // Read on every get, so a non-empty setting overwrites accessText and wins over an
                // earlier set: with the key holding X, assigning AccessText = Y and then reading
                // it returns X.
                string value = ConfigurationManager.AppSettings["AccessConnectionString"];
                if (!string.IsNullOrEmpty(value))
                    accessText = value;
                return accessText;
            }
            set { accessText = value; }
        }

        /// <summary>
        /// SqlServer数据库的连接字符串。如果web.config中有设置返回web.config中的值，否则返回自定义值。
        /// </summary>
        public static string SqlText
        {
            get
            {
                // Same precedence for the SqlConnectionString key: a non-empty setting is copied
                // into sqlText and returned.
                string value = ConfigurationManager.AppSettings["SqlConnectionString"];
                if (!string.IsNullOrEmpty(value))
                    sqlText = value;
                return sqlText;
            }
            set { sqlText = value; }
        }

        /// <summary>
        /// Oracle数据库的连接字符串。如果web.config中有设置返回web.config中的值，否则返回自定义值。
        /// </summary>
        public static string OracleText
        {
            get
            {
                // Same precedence for the OracleConnectionString key.
                string value = ConfigurationManager.AppSettings["OracleConnectionString"];
                if (!string.IsNullOrEmpty(value))
                    oracleText = value;
                return oracleText;
            }
            set { oracleText = value; }
        }
    }
}
