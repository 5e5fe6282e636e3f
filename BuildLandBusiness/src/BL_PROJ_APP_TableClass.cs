/*
 * Creates a new project's application record keyed by GetTableKeyID over BL_PROJ_APP, so the key
 * has the form projId-ctnCode-n, with n one above the project's highest number in that table.
 */
namespace BuildLandBusiness
{
    /// <summary>
    /// 申请表 BL_PROJ_APP
    /// </summary>
    public class BL_PROJ_APP_TableClass
    {
        /// <summary>
        /// 新建项目的申请表，关联到申请表第一页节点；blnr 为办理内容
        /// </summary>
        public void InsertData(string projId, string projDataId, string ctnCode, string blnr)
        {
            CurrencyFunction.Execute("INSERT INTO BL_PROJ_APP (Id, Proj_Id, Proj_Data_Id, Ctn_Code, Blnr) VALUES (?, ?, ?, ?, ?)",
                CurrencyFunction.GetTableKeyID(projId, ctnCode, "BL_PROJ_APP"), projId, projDataId, ctnCode, blnr);
        }
    }
}
