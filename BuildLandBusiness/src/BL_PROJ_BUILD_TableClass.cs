/*
 * Looks up and creates project rows in BL_PROJ_BUILD and finds a project's existing nodes of one
 * name and style in BL_PROJ_DATA.
 */
using System;
using System.Data;

namespace BuildLandBusiness
{
    /// <summary>
    /// 项目表 BL_PROJ_BUILD
    /// </summary>
    public class BL_PROJ_BUILD_TableClass
    {
        /// <summary>
        /// 项目中该行政区、该报件类型（2 预审、3 补划、5 选址）已有的勘测定界资料
        /// </summary>
        public DataTable SearchKCDJData(string ctnName, string projId, string yjStyle)
        {
            return CurrencyFunction.Query("SELECT * FROM BL_PROJ_DATA WHERE Proj_Id = ? AND ShowName = ? AND Style = ?",
                projId, ctnName, int.Parse(yjStyle + "2"));
        }

        /// <summary>
        /// 同名的项目
        /// </summary>
        public DataTable SearchData(string projName)
        {
            return CurrencyFunction.Query("SELECT * FROM BL_PROJ_BUILD WHERE Proj_Name = ?", projName);
        }

        /// <summary>
        /// 新建项目，返回项目ID（36位GUID）
        /// </summary>
        public string InsertData(string projName, string ctnCode)
        {
            // The GUID string is 36 characters long, which is the length MaxIdNumber relies on
            // when it skips the project id in composite keys.
            string id = Guid.NewGuid().ToString();
            CurrencyFunction.Execute("INSERT INTO BL_PROJ_BUILD (GUId, Proj_Name, Ctn_Code) VALUES (?, ?, ?)", id, projName, ctnCode);
            return id;
        }
    }
}
