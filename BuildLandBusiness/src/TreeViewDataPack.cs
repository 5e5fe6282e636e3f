/*
 * Loads the whole district dictionary once and cuts subtrees out of it in memory.
 */
using System.Collections.Generic;
using System.Data;

namespace BuildLandBusiness
{
    /// <summary>
    /// 行政区树的数据
    /// </summary>
    public class TreeViewDataPack
    {
        /// <summary>
        /// 全部行政区（CTN_CODE、CTN_NAME、PARENT_CODE、status）
        /// </summary>
        public static DataTable GetTreeData()
        {
            return CurrencyFunction.GetCurrentDataSql("SELECT CTN_CODE, CTN_NAME, PARENT_CODE, status FROM sysCanton_Code ORDER BY Site, CTN_CODE");
        }

        /// <summary>
        /// 以 ctnCode 为根的行政区：它自己和它的各级下级
        /// </summary>
        public DataTable GetTreeData(int ctnCode, int nodeStyle)
        {
            // Breadth-first walk: the root row, if present, comes first, then each level in turn,
            // children in the loaded Site order; nodeStyle does not affect the result.
            DataTable all = GetTreeData();
            DataTable tree = all.Clone();
            Queue<int> codes = new Queue<int>();
            codes.Enqueue(ctnCode);
            // If no row has ctnCode, the result holds only its descendants.
            foreach (DataRow row in all.Select("CTN_CODE = " + ctnCode))
                tree.ImportRow(row);
            while (codes.Count > 0)
            {
                foreach (DataRowView child in GetChileNode(codes.Dequeue(), all))
                {
                    // ImportRow copies rows, so changes to the result do not touch the loaded
                    // table.
                    tree.ImportRow(child.Row);
                    codes.Enqueue(int.Parse(child["CTN_CODE"].ToString()));
                }
            }
            return tree;
        }

        /// <summary>
        /// nodes 中是否有 ctnCode 的下级
        /// </summary>
        public static bool HasChildNode(int ctnCode, DataTable nodes)
        {
            // Filters by PARENT_CODE in memory, with no database query.
            return nodes.Select("PARENT_CODE = " + ctnCode).Length > 0;
        }

        /// <summary>
        /// nodes 中 ctnCode 的下级
        /// </summary>
        public static DataView GetChileNode(int ctnCode, DataTable nodes)
        {
            return new DataView(nodes, "PARENT_CODE = " + ctnCode, "", DataViewRowState.CurrentRows);
        }
    }
}
