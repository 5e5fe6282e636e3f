/*
 * Dialog that creates a new project from a name and an administrative region. Clicking the region
 * button opens a city picker seeded from the first system parameter row. OK validates the inputs
 * and refuses a name already stored. It then inserts the project row, a fixed set of report rows
 * and one application row, asks the parent Main form to rebuild its tree, and closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 新建项目窗口
    /// </summary>
    public partial class DialogProject : BaseForm
    {
        SysTableClass sysTableClass = new SysTableClass();
        BL_PROJ_BUILD_TableClass blProjBuildClass = new BL_PROJ_BUILD_TableClass();
        BL_PROJ_DATA_TableClass blProjDataClass = new BL_PROJ_DATA_TableClass();
        BL_PROJ_APP_TableClass blProjAppClass = new BL_PROJ_APP_TableClass();
        Form parentForm;
        private RadioButton rbtnfgkj;
        private RadioButton rbtngkj;
        private Panel panel9;

        /// <summary>
        /// The form is kept only to be cast to Main after a successful create, so callers must pass
        /// the Main window.
        /// </summary>
        public DialogProject(Form form)
        {
            InitializeComponent();
            parentForm = form;
        }
        //取消
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //行政区
        private void lbCitySt_Click(object sender, EventArgs e)
        {
            // The picker opens only when the parameter table has a row; with none, the click does
            // nothing.
            DataTable ctnParamter = sysTableClass.Get_sysCtn_Paramter();
            if (ctnParamter.Rows.Count > 0)
            {
                // CTN_CODE of the first row must parse as an int or int.Parse throws; this form is
                // passed in, and since tbCtn is read-only its text has to be set by code rather
                // than typing.
                SelectCity selectCity = new SelectCity(this, 1,
                    int.Parse(ctnParamter.Rows[0]["CTN_CODE"].ToString()),
                    0);
                selectCity.ShowDialog();
            }
        }
        //确定
        private void btnOk_Click(object sender, EventArgs e)
        { 
            // The duplicate lookup runs on the trimmed name before any checks, as the insert
            // stores it.
            BL_PROJ_BUILD_TableClass blProjectBuild = new BL_PROJ_BUILD_TableClass();
            DataTable blProjBuildData = blProjectBuild.SearchData(tbProName.Text.Trim());
            // The checks form one else-if chain, so only the first failing rule shows a message:
            // empty name, region 市辖区, empty region, CheckStr rejection, then an existing name;
            // CheckStr gets the untrimmed name while the others trim.
            if (tbProName.Text.Trim() == "")
                MessageBox.Show("项目名称不能为空");
            else
                if (tbCtn.Text.Trim() == "市辖区")
                    MessageBox.Show("行政区不能选择市辖区");
                else
                    if (tbCtn.Text.Trim() == "")
                        MessageBox.Show("行政区名称不能为空");
            else if(!Function.CheckStr(tbProName.Text))
            {
                MessageBox.Show("不能包含非法字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
                    else
                        if (blProjBuildData.Rows.Count != 0)
                        {
                            MessageBox.Show("输入的名称与已经存在的名称冲突，请重新输入。", "提示",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Focus returns to the name box and the dialog stays open for another
                            // try.
                            tbProName.Focus();
                        }
                        else
                        {
                            string projectID, reportID, reportPrjParentID;
                            // The returned project ID is the first argument of every later insert,
                            // and Tag.ToString() is passed to each one too.
                            projectID = blProjBuildClass.InsertData(tbProName.Text.Trim(), Tag.ToString());
                            // Five top-level report rows get "0" as their fourth argument; the IDs
                            // returned for the first and the fifth are kept and passed as the
                            // fourth argument of later rows.
                            reportID = blProjDataClass.InsertData(projectID, 1, Tag.ToString(), "0", "预审与选址意见书", "0");
                            blProjDataClass.InsertData(projectID, 2, Tag.ToString(), "0", "预审坐标", "0");
                            blProjDataClass.InsertData(projectID, 5, Tag.ToString(), "0", "选址坐标", "0");
                            blProjDataClass.InsertData(projectID, 3, Tag.ToString(), "0", "补划坐标", "0");
                            string reportPrjID5 = blProjDataClass.InsertData(projectID, 4, Tag.ToString(), "0", "其它报件材料", "0");
                            string reportPrjID2;
                            // This row takes reportID and the region text; its returned ID becomes
                            // reportPrjParentID, which the four form-page rows below share.
                            reportPrjID2 = blProjDataClass.InsertData(projectID, 12, Tag.ToString(), reportID, tbCtn.Text, "0");
                            reportPrjParentID = reportPrjID2;
                            // reportPrjID2 keeps the first form page's ID, which the application
                            // row below is tied to.
                            reportPrjID2 = blProjDataClass.InsertData(projectID, 124, Tag.ToString(), reportPrjParentID,
                                ConstValue.REPORT_NAME_TABLEFIRST, CurrencyFunction.GetTableKeyID(
                                projectID, Tag.ToString(), "BL_PROJ_APP"));
                            // Each form-page row gets a key from GetTableKeyID built from the
                            // project ID, the Tag text and the BL_PROJ_APP table name.
                            blProjDataClass.InsertData(projectID, 125, Tag.ToString(), reportPrjParentID,
                                ConstValue.REPORT_NAME_TABLESECOND, CurrencyFunction.GetTableKeyID(
                                projectID, Tag.ToString(), "BL_PROJ_APP"));
                            blProjDataClass.InsertData(projectID, 126, Tag.ToString(), reportPrjParentID,
                                ConstValue.REPORT_NAME_AREA, CurrencyFunction.GetTableKeyID(
                                projectID, Tag.ToString(), "BL_PROJ_APP"));
                            blProjDataClass.InsertData(projectID, 127, Tag.ToString(), reportPrjParentID,
                                ConstValue.REPORT_NAME_TABLEGTZK, CurrencyFunction.GetTableKeyID(
                                projectID, Tag.ToString(), "BL_PROJ_APP"));

                            // The application row is inserted after all page rows, with an empty
                            // last argument.
                            blProjAppClass.InsertData(projectID, reportPrjID2, Tag.ToString(), "");
                            // A second row holding the region text goes under the ID returned for
                            // 其它报件材料.
                            blProjDataClass.InsertData(projectID, 42, Tag.ToString(), reportPrjID5, tbCtn.Text, "0");

                            // The cast throws if the dialog was built with a form that is not
                            // Main; CreateTreeTop runs before Close, while the dialog still
                            // exists.
                            Main mainForm = (Main)parentForm;
                            mainForm.CreateTreeTop(0, "");
                            Close();
                        }
        }
    }
}
