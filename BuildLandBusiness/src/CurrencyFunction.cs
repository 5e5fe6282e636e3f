/*
 * Gives the data classes their database access. Query binds values to the ? marks in order and
 * runs the statement on a new Access data-access instance each call; Execute reuses it. The
 * lookup, count and maximum helpers build SQL from table and column names and go through Query.
 * Keys of the form projectId-districtCode-n come from MaxIdNumber and GetTableKeyID, and
 * CaleCtnAll recalculates subtotal rows of an area table in memory.
 */
using System;
using System.Data;
using Valnomex.DataAccess;

namespace BuildLandBusiness
{
    /// <summary>
    /// 通用数据函数：在当前打开的数据库上查询和执行
    /// </summary>
    public class CurrencyFunction
    {
        /// <summary>
        /// 执行带参数的查询，参数按 ? 的顺序传入
        /// </summary>
        public static DataTable Query(string sql, params object[] values)
        {
            IDataParameter[] prams = DataFactory.GetParameter(DatabaseType.Access, values.Length);
            for (int i = 0; i < values.Length; i++)
                prams[i].Value = values[i] ?? DBNull.Value;
            IDataAccess da = DataFactory.GetInstance(false, DatabaseType.Access);
            DataTable dt = da.RunSql(sql, ref prams);
            da.Close();
            return dt;
        }

        /// <summary>
        /// 执行带参数的增删改语句
        /// </summary>
        public static void Execute(string sql, params object[] values)
        {
            Query(sql, values);
        }

        /// <summary>
        /// 查询表中某字段等于某值的所有记录
        /// </summary>
        public static DataTable GetCurrentData(object value, string column, string table)
        {
            return Query("SELECT * FROM " + table + " WHERE " + column + " = ?", value);
        }

        /// <summary>
        /// 查询满足条件的记录中某字段的不重复值（如地块的圈号）
        /// </summary>
        public static DataTable GetCurrentData(string table, string column, string whereColumn, string whereValue)
        {
            return Query("SELECT DISTINCT " + column + " FROM " + table + " WHERE " + whereColumn + " = ? ORDER BY " + column, whereValue);
        }

        /// <summary>
        /// 查询某字段等于某值且满足条件的记录（如一个圈的界址点），按序号排列
        /// </summary>
        public static DataTable GetCurrentData(string table, string column, string whereColumn, int columnValue, string whereValue)
        {
            return Query("SELECT * FROM " + table + " WHERE " + column + " = ? AND " + whereColumn + " = ? ORDER BY RowId", columnValue, whereValue);
        }

        /// <summary>
        /// 某字段的最大值，表中没有记录时为0
        /// </summary>
        public static int GetCurrentData(string table, string column)
        {
            DataTable dt = Query("SELECT MAX(" + column + ") FROM " + table);
            // MAX over an empty table returns one row holding NULL, which maps to 0.
            return dt.Rows[0][0] is DBNull ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        public static DataTable GetCurrentDataSql(string sql)
        {
            DataTable dt;
            // Runs the statement text as given, with no parameters.
            DataFactory.GetInstance(false, DatabaseType.Access).RunSql(sql, out dt);
            return dt;
        }

        /// <summary>
        /// 执行增删改语句
        /// </summary>
        public static void RunSql(string sql)
        {
            DataFactory.GetInstance(false, DatabaseType.Access).RunSql(sql);
        }

        /// <summary>
        /// 表中项目和行政区下一条记录的主键：项目ID-行政区代码-序号，序号为该项目已有最大序号加1
        /// </summary>
        public static string GetTableKeyID(string projId, string ctnCode, string tableName)
        {
            // With a highest existing number of 7, the next key is projId-ctnCode-8.
            return projId + "-" + ctnCode + "-" + (MaxIdNumber(tableName, projId) + 1);
        }

        /// <summary>
        /// 项目在表中已用的最大序号（主键前44个字符为项目ID和行政区代码）
        /// </summary>
        public static int MaxIdNumber(string tableName, string projId)
        {
            // The number starts at character 45: 36 for the GUID, a dash, six for a six-character
            // district code and a dash make 44. CLng compares numbers as numbers, so 12 beats 3;
            // the LIKE matches every district of the project, so numbering runs per project.
            DataTable dt = Query("SELECT MAX(CLng(Mid(Id, 45, Len(Id) - 44))) FROM " + tableName + " WHERE Id LIKE ?", projId + "-%");
            return dt.Rows[0][0] is DBNull ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// 节点所属项目的行政区代码
        /// </summary>
        public static string GetCurrentCtn(string nodeId)
        {
            DataTable dt = GetCurrentData(GetProjectId(nodeId), "GUId", "BL_PROJ_BUILD");
            // Returns an empty string when no project row matches.
            return dt.Rows.Count > 0 ? dt.Rows[0]["Ctn_Code"].ToString() : "";
        }

        /// <summary>
        /// 节点所属项目的ID
        /// </summary>
        public static string GetProjectId(string nodeId)
        {
            DataTable dt = GetCurrentData(nodeId, "Id", "BL_PROJ_DATA");
            return dt.Rows.Count > 0 ? dt.Rows[0]["Proj_Id"].ToString() : "";
        }

        /// <summary>
        /// 表的记录数
        /// </summary>
        public static int GetTableRowsCount(string tableName)
        {
            return Convert.ToInt32(Query("SELECT COUNT(*) FROM " + tableName).Rows[0][0]);
        }

        /// <summary>
        /// 重新计算排序码为 sortOrder 的行：有下级行时，各地类面积为其最末级下级行之和
        /// </summary>
        public void CaleCtnAll(ref DataTable dt, string sortOrder)
        {
            DataRow target = null;
            foreach (DataRow row in dt.Rows)
                if (row.RowState != DataRowState.Deleted && row["Sort_Order"].ToString() == sortOrder)
                    target = row;
            // An empty code is skipped because every code starts with it, so every leaf row would
            // count as below it.
            if (target == null || sortOrder == "")
                return;
            bool hasChild = false;
            foreach (DataColumn column in dt.Columns)
            {
                // Every column whose name starts with F or f is treated as an area column.
                if (!column.ColumnName.StartsWith("F", StringComparison.OrdinalIgnoreCase))
                    continue;
                double sum = 0;
                foreach (DataRow row in dt.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || !IsLeafBelow(dt, row, sortOrder))
                        continue;
                    // hasChild stays true for later columns; the set of leaves is the same for
                    // each column, so either every area column is replaced or none is, and a row
                    // with nothing below keeps its values.
                    hasChild = true;
                    double value;
                    double.TryParse(row[column].ToString(), out value);
                    sum += value;
                }
                if (hasChild)
                    target[column] = sum;
            }
        }

        /// <summary>
        /// 行在 sortOrder 之下，且自己没有下级行
        /// </summary>
        private static bool IsLeafBelow(DataTable dt, DataRow row, string sortOrder)
        {
            string order = row["Sort_Order"].ToString();
            if (order.Length <= sortOrder.Length || !order.StartsWith(sortOrder))
                return false;
            // With codes 001, 001001, 001001001 and 001002 under 001, 001001 has a longer code
            // below it and is skipped, so 001 becomes the sum of 001001001 and 001002.
            foreach (DataRow other in dt.Rows)
            {
                if (other.RowState == DataRowState.Deleted)
                    continue;
                string o = other["Sort_Order"].ToString();
                if (o.Length > order.Length && o.StartsWith(order))
                    return false;
            }
            return true;
        }
    }
}
