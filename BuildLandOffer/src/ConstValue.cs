/*
 * Holds names shared across the program: the two project-kind labels used as the dialog's radio
 * button texts, the four form-page names stored as report rows when a project is created, a
 * progress callback signature and a static string-to-int map.
 */
using System.Collections.Generic;

namespace BuildLandOffer
{
    public delegate void DataBaseProgressDelegate(int progress, int count, string title);

    class ConstValue
    {
        //加载地块关联的报件坐标类型
        static internal Dictionary<string, int> dicLoadSPotType;

        #region 选址与预审报件名称

        /// <summary>
        /// 非改扩建项目
        /// </summary>
        public const string REPORT_NAME_NO_ALTERATION = "非改扩建项目";

        /// <summary>
        /// 改扩建项目
        /// </summary>
        public const string REPORT_NAME_ALTERATION = "改扩建项目";

        /// <summary>
        /// 申请表（第一页）
        /// </summary>
        public const string REPORT_NAME_TABLEFIRST = "申请表第一页";

        /// <summary>
        /// 申请表（第二页）
        /// </summary>
        public const string REPORT_NAME_TABLESECOND = "申请表第二页";

        /// <summary>
        /// 分行政区面积详情
        /// </summary>
        public const string REPORT_NAME_AREA = "分行政区面积详情";

        /// <summary>
        /// 国土调查现状详情
        /// </summary>
        public const string REPORT_NAME_TABLEGTZK = "国土调查现状详情";

        #endregion
    }
}
