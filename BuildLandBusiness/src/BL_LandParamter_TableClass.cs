/*
 * Inserts one coordinate-parameter row into one of three tables that share a column layout; the
 * three public methods differ only in the table name they pass to the shared Insert.
 */
namespace BuildLandBusiness
{
    /// <summary>
    /// 坐标说明参数表：预审 BL_LandParamter、补划 BLBH_LandParamter、选址 BLXZ_LandParamter
    /// </summary>
    public class BL_LandParamter_TableClass
    {
        public void InsertData(string projId, string projDataId, string ctnCode, string xzqdm, string xzqmc, string tdyt, string tdytmc, string zlmc)
        {
            Insert("BL_LandParamter", projId, projDataId, ctnCode, xzqdm, xzqmc, tdyt, tdytmc, zlmc);
        }

        public void InsertBHData(string projId, string projDataId, string ctnCode, string xzqdm, string xzqmc, string tdyt, string tdytmc, string zlmc)
        {
            Insert("BLBH_LandParamter", projId, projDataId, ctnCode, xzqdm, xzqmc, tdyt, tdytmc, zlmc);
        }

        public void InsertXZData(string projId, string projDataId, string ctnCode, string xzqdm, string xzqmc, string tdyt, string tdytmc, string zlmc)
        {
            Insert("BLXZ_LandParamter", projId, projDataId, ctnCode, xzqdm, xzqmc, tdyt, tdytmc, zlmc);
        }

        /// <summary>
        /// 主键与坐标说明节点的 TableReId 相同
        /// </summary>
        private static void Insert(string table, string projId, string projDataId, string ctnCode, string xzqdm, string xzqmc, string tdyt, string tdytmc, string zlmc)
        {
            // The key comes from GetTableKeyID with the same table name, so the sequence number
            // counts this table's rows for the project whatever the district code: the first row
            // for a project with code 100000 gets projId-100000-1, the next projId-100000-2.
            // Values bind to the ? marks in order.
            CurrencyFunction.Execute("INSERT INTO " + table + " (Id, Proj_Id, Proj_Data_Id, Ctn_Code, XZQDM, XZQMC, TDYT, TDYTMC, ZLMC) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                CurrencyFunction.GetTableKeyID(projId, ctnCode, table), projId, projDataId, ctnCode, xzqdm, xzqmc, tdyt, tdytmc, zlmc);
        }
    }
}
