/*
 * Reads and writes supplement plots in BLBH_Land and their boundary points in BLBH_Land_Detail,
 * linked by Pid. Every method is static and issues one statement per call or per point, reading
 * its array arguments by the same index in step.
 */
using System.Data;

namespace BuildLandBusiness
{
    /// <summary>
    /// 补划地块 BLBH_Land 及其界址点 BLBH_Land_Detail
    /// </summary>
    public class BL_Land_TableClass
    {
        /// <summary>
        /// 显示临近点图形时的点数，0 为取消
        /// </summary>
        public static int piontNum;

        /// <summary>
        /// 节点的补划地块
        /// </summary>
        public static DataTable GetBHData(string nodeId)
        {
            // Selects every plot row whose Proj_Data_Id equals the node id.
            return CurrencyFunction.GetCurrentData(nodeId, "Proj_Data_Id", "BLBH_Land");
        }

        /// <summary>
        /// 修改地块和它的 rowCount 个界址点（按表格顺序）
        /// </summary>
        public static void UpdateBHData(int[] rowOrder, string mapNo, string plotNo, string plotName, string landUseName, double plotArea,
            int pointCount, string completeStatus, string rowId, string[] detailIds, string[] pntNo, double[] xCoord, double[] yCoord,
            double[] borderLength, int[] material, string[] remark, int rowCount)
        {
            CurrencyFunction.Execute("UPDATE BLBH_Land SET Map_NO = ?, Plot_NO = ?, Plot_Name = ?, TDYTMC = ?, Plot_Area = ?, Point_Count = ?, Complete_Status = ? WHERE Id = ?",
                mapNo, plotNo, plotName, landUseName, plotArea, pointCount, completeStatus, rowId);
            // Points 0 to rowCount-1 are updated, so each array needs at least rowCount items;
            // rowOrder[i] goes to RowId, the column the point queries order by.
            for (int i = 0; i < rowCount; i++)
                CurrencyFunction.Execute("UPDATE BLBH_Land_Detail SET RowId = ?, Pnt_No = ?, X_COORD = ?, Y_COORD = ?, Border_Length = ?, MATERIAL = ?, Remark = ? WHERE Id = ?",
                    rowOrder[i], pntNo[i], xCoord[i], yCoord[i], borderLength[i], material[i], remark[i], detailIds[i]);
        }

        /// <summary>
        /// 新增表格第 startRow 行起的界址点
        /// </summary>
        public static void AddBHData(string[] detailIds, string rowId, int[] rowOrder, string[] pntNo, double[] xCoord, double[] yCoord,
            double[] borderLength, int[] material, string[] remark, int rowCount, int startRow)
        {
            // Indexes below startRow are skipped: with startRow 3 and rowCount 5, points 3 and 4
            // are inserted; a startRow at or above rowCount inserts nothing. Each new point gets
            // rowId as its Pid.
            for (int i = startRow; i < rowCount; i++)
                CurrencyFunction.Execute("INSERT INTO BLBH_Land_Detail (Id, Pid, RowId, Pnt_No, X_COORD, Y_COORD, Border_Length, MATERIAL, Remark) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    detailIds[i], rowId, rowOrder[i], pntNo[i], xCoord[i], yCoord[i], borderLength[i], material[i], remark[i]);
        }

        /// <summary>
        /// 删除一个界址点
        /// </summary>
        public static void DelBHData(string detailId)
        {
            CurrencyFunction.Execute("DELETE FROM BLBH_Land_Detail WHERE Id = ?", detailId);
        }

        /// <summary>
        /// 把 count 个界址点设为同一圈
        /// </summary>
        public static void UpdateBHMaterial(int material, int count, string[] ids)
        {
            // count must not exceed ids.Length; each listed point gets the same MATERIAL value.
            for (int i = 0; i < count; i++)
                CurrencyFunction.Execute("UPDATE BLBH_Land_Detail SET MATERIAL = ? WHERE Id = ?", material, ids[i]);
        }
    }
}
