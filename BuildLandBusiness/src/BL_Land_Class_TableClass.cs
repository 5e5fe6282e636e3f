/*
 * Reads and maintains per-district area tables: a header row in BL_Land_Class, its detail rows in
 * BL_Land_Class_Detail linked by Pid, and the chosen land-class columns in BL_Land_Class_Set.
 * Detail rows form a hierarchy through Sort_Order, where a row's code extends its parent's code;
 * GetLandClassDetail turns depth into leading spaces and TotalLandDataToAppData sums only the top
 * rows.
 */
using System.Data;

namespace BuildLandBusiness
{
    /// <summary>
    /// 分行政区面积：BL_Land_Class、BL_Land_Class_Detail、所选地类 BL_Land_Class_Set
    /// </summary>
    public class BL_Land_Class_TableClass
    {
        public static readonly BL_Land_Class_TableClass Instance = new BL_Land_Class_TableClass();

        /// <summary>
        /// 所选地类的列（Field_Name、Field_Caption），按顺序
        /// </summary>
        public DataTable GetSettings(string landClassId)
        {
            return CurrencyFunction.Query("SELECT Field_Name, Field_Caption FROM BL_Land_Class_Set WHERE Pid = ? ORDER BY Sort", landClassId);
        }

        /// <summary>
        /// 明细行按排序码排列，名称按级别左侧补空格；wordLength 返回名称列的最大字数
        /// </summary>
        public DataTable GetLandClassDetail(string landClassId, ref int wordLength)
        {
            DataTable head = CurrencyFunction.GetCurrentData(landClassId, "Id", "BL_Land_Class");
            // 全国(100000)的表从第一级开始缩进，其余从第二级开始
            int indent = head.Rows.Count > 0 && head.Rows[0]["Ctn_Code"].ToString() == "100000" ? 0 : 3;
            DataTable dt = CurrencyFunction.Query("SELECT * FROM BL_Land_Class_Detail WHERE Pid = ? ORDER BY Sort_Order", landClassId);
            wordLength = 0;
            foreach (DataRow row in dt.Rows)
            {
                // Pad is the Sort_Order length minus the indent: with indent 3, code 001 gets no
                // spaces and 001002 gets three; with indent 0, 001 gets three. Town rows are
                // padded in Town, district rows in Ctn_Name.
                int pad = System.Math.Max(0, row["Sort_Order"].ToString().Length - indent);
                string column = row["Town"] is System.DBNull ? "Ctn_Name" : "Town";
                row[column] = row[column].ToString().PadLeft(row[column].ToString().Length + pad, ' ');
                // wordLength counts the padded length, spaces included, and starts from 0 whatever
                // the caller passed.
                wordLength = System.Math.Max(wordLength, row[column].ToString().Length);
            }
            // Accepting changes leaves the padded rows Unchanged, so row states show only edits
            // made after loading.
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// 删除记录的全部明细行
        /// </summary>
        public void DeleteDetail(string landClassId)
        {
            CurrencyFunction.Execute("DELETE FROM BL_Land_Class_Detail WHERE Pid = ?", landClassId);
        }

        /// <summary>
        /// 把项目各分行政区面积表最上级行的合计、耕地、基本农田写入申请表的 ZMJ、GDMJ、JBNTMJ
        /// </summary>
        public void TotalLandDataToAppData(string projectId)
        {
            DataTable dt = CurrencyFunction.Query("SELECT d.Pid, d.Sort_Order, d.F2, d.F6, d.F89 FROM BL_Land_Class_Detail d, BL_Land_Class c, BL_PROJ_DATA p " +
                "WHERE d.Pid = c.Id AND c.Proj_Data_Id = p.Id AND p.Proj_Id = ?", projectId);
            double[] sum = new double[3];
            foreach (DataRow row in dt.Rows)
            {
                string order = row["Sort_Order"].ToString();
                bool top = true;
                foreach (DataRow other in dt.Rows)
                {
                    string o = other["Sort_Order"].ToString();
                    // A row is top-level when no row of the same table has a shorter Sort_Order
                    // that is its prefix; for 001, 001001 and 002 in one table, 001 and 002 count
                    // and 001001 does not.
                    if (other["Pid"].ToString() == row["Pid"].ToString() && o.Length < order.Length && order.StartsWith(o))
                        top = false;
                }
                if (!top)
                    continue;
                for (int i = 0; i < 3; i++)
                {
                    double value;
                    // Columns 2 to 4 of the query are F2, F6 and F89; an empty or non-numeric
                    // value adds 0.
                    double.TryParse(row[2 + i].ToString(), out value);
                    sum[i] += value;
                }
            }
            // With no detail rows, all three totals are written as 0.
            CurrencyFunction.Execute("UPDATE BL_PROJ_APP SET ZMJ = ?, GDMJ = ?, JBNTMJ = ? WHERE Proj_Id = ?", sum[0], sum[1], sum[2], projectId);
        }
    }
}
