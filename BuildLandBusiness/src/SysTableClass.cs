/*
 * Reads the system tables for this database's district, the district dictionary, the material list
 * and the parameters, and updates one parameter by name.
 */
using System.Data;

namespace BuildLandBusiness
{
    /// <summary>
    /// 系统表：本库行政区、行政区字典、材料字典、系统参数
    /// </summary>
    public class SysTableClass
    {
        /// <summary>
        /// 本数据库所属的行政区
        /// </summary>
        public DataTable Get_sysCtn_Paramter()
        {
            return CurrencyFunction.Query("SELECT * FROM sysCtn_Paramter");
        }

        /// <summary>
        /// 项目申请表所选办理内容的材料
        /// </summary>
        public DataTable Get_sysFileDict(string projId)
        {
            // Returns materials for every Blnr value on the project's application rows, ordered by
            // File_No.
            return CurrencyFunction.Query("SELECT File_No, File_Name FROM sysFileDict WHERE Blnr IN (SELECT Blnr FROM BL_PROJ_APP WHERE Proj_Id = ?) ORDER BY File_No", projId);
        }

        /// <summary>
        /// 行政区的排序码（每级3位），没有该行政区时为空串
        /// </summary>
        public string Get_sysCtn_Site(int ctnCode)
        {
            DataTable dt = Get_sysCtnDt(ctnCode);
            // Takes the Site of the first matching row.
            return dt.Rows.Count > 0 ? dt.Rows[0]["Site"].ToString() : "";
        }

        /// <summary>
        /// 行政区字典中的一条
        /// </summary>
        public DataTable Get_sysCtnDt(int ctnCode)
        {
            return CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
        }

        /// <summary>
        /// 修改一个系统参数
        /// </summary>
        public void UpdateSysParameters(string value, string key)
        {
            // Arguments bind in placeholder order, value to Para_Value and key to Para_Name; every
            // row with that name is updated.
            CurrencyFunction.Execute("UPDATE sysParameters SET Para_Value = ? WHERE Para_Name = ?", value, key);
        }

        /// <summary>
        /// 系统参数（Para_Name、Para_Value）；isUpdate 不影响结果
        /// </summary>
        public DataTable Get_sysParameters(bool isUpdate)
        {
            return CurrencyFunction.Query("SELECT Para_Name, Para_Value FROM sysParameters");
        }
    }
}
