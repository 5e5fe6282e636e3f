/*
 * Adds a project tree node whose id is built like GetTableKeyID but numbered over BL_PROJ_DATA: if
 * the project's highest node number is 4, the new id ends in -5, whatever the district code.
 */
namespace BuildLandBusiness
{
    /// <summary>
    /// 项目树节点表 BL_PROJ_DATA
    /// </summary>
    public class BL_PROJ_DATA_TableClass
    {
        /// <summary>
        /// 新增节点，返回节点ID：项目ID-行政区代码-序号（序号在项目中递增）；parentId 为 "0" 时是顶层节点
        /// </summary>
        public string InsertData(string projId, int style, string districtCode, string parentId, string showName, string tableReId)
        {
            string id = projId + "-" + districtCode + "-" + (CurrencyFunction.MaxIdNumber("BL_PROJ_DATA", projId) + 1);
            CurrencyFunction.Execute("INSERT INTO BL_PROJ_DATA (Id, Proj_Id, Style, DistrictCode, ParentId, ShowName, TableReId) VALUES (?, ?, ?, ?, ?, ?, ?)",
                id, projId, style, districtCode, parentId, showName, tableReId);
            return id;
        }
    }
}
