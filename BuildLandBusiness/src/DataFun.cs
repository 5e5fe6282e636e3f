/*
 * Turns one DataTable row into a literal INSERT statement named after the table, with values
 * written inline instead of bound as parameters.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace BuildLandBusiness
{
    /// <summary>
    /// 由数据表生成SQL语句
    /// </summary>
    public class DataFun
    {
        /// <summary>
        /// 一行的插入语句：INSERT INTO 表名(各列) VALUES(各值)，文本中的单引号成对，空值和空文本写为 NULL
        /// </summary>
        public static string GetInsertSql(DataTable dt, DataRow row)
        {
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();
            foreach (DataColumn column in dt.Columns)
            {
                if (columns.Length > 0)
                {
                    columns.Append(",");
                    values.Append(",");
                }
                columns.Append(column.ColumnName);
                object value = row[column];
                // Any value whose text is empty, such as an empty string, also becomes NULL.
                if (value is DBNull || value.ToString() == "")
                    values.Append("NULL");
                else if (value is string)
                    values.Append("'" + value.ToString().Replace("'", "''") + "'");
                else
                    values.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return "INSERT INTO " + dt.TableName + " (" + columns + ") VALUES (" + values + ")";
        }
    }
}
