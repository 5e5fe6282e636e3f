/*
 * Dialog that adds one 勘测定界资料 record for a county-level region under a project. lbCitySt opens a
 * SelectCity picker and txtYtmc opens frmTdytType. 确定 validates the inputs in a fixed order, then
 * writes three rows in sequence, each keyed by the id the previous insert returned: the record,
 * its 坐标说明 row, and a land-parameter row. AddNode mirrors the first two in the main window's tree,
 * leaving the new record node selected.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;

#endregion

namespace BuildLandOffer
{
    public partial class AddNewKcdjzl : BaseForm
    {
        private BL_LandParamter_TableClass blLandParaClass = new BL_LandParamter_TableClass();

        private SysTableClass sysTableClass = new SysTableClass();

        /// <summary>
        /// Read only by btnOk_Click: yjstyle picks the insert branch, projid scopes the duplicate
        /// search and every insert, and zbyjid is the parent id of the new record and the key for
        /// the project's region code.
        /// </summary>
        public string zbyjid = "";
        public string yjstyle = "";
        public string projid = "";

        private BL_PROJ_BUILD_TableClass blProjBuildClass = new BL_PROJ_BUILD_TableClass();
        private BL_PROJ_DATA_TableClass blProjDataClass = new BL_PROJ_DATA_TableClass();
        private BL_PROJ_APP_TableClass blProjAppClass = new BL_PROJ_APP_TableClass();
        /// <summary>
        /// Region code that btnOk_Click checks; this class never assigns it, so it must be set from
        /// outside before 确定.
        /// </summary>
        public string kcdjzlxzq = "";
        private Form parentForm;

        public AddNewKcdjzl(Form form)
        {
            InitializeComponent();
            parentForm = form;
        }

        #region 土地用途名称

        public string NaYtmc
        {
            get { return txtYtmc.Text; }
            set { txtYtmc.Text = value; }
        }
        /// <summary>
        /// 土地用途
        /// </summary>
        public string NaYtmcValue
        {
            // The hidden label carries the use value that is stored alongside the displayed name
            // txtYtmc.Text in the land-parameter insert.
            get { return lblYtmc.Text; }
            set { lblYtmc.Text = value; }
        }
        #endregion
        /// <summary>
        /// Call after setting NaYtmc: a supplied use name disables the box, so it no longer raises
        /// Click and cannot be replaced.
        /// </summary>
        public void initTdyt()
        {
            if (!string.IsNullOrEmpty(NaYtmc))
                txtYtmc.Enabled = false;
            else
                txtYtmc.Enabled = true;

        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lbCitySt_Click(object sender, EventArgs e)
        {
            // With an empty table no picker opens; otherwise the first row's CTN_CODE, parsed as
            // an integer, seeds SelectCity.
            var sysCtnDt = sysTableClass.Get_sysCtn_Paramter();//获取行政区域代码对照表
            if (sysCtnDt.Rows.Count > 0)
            {
                var xzqForm = new SelectCity(this, 6, int.Parse(sysCtnDt.Rows[0]["CTN_CODE"].ToString()), 0);
                xzqForm.ShowDialog();
            }
        }

        /// <summary>
        /// Only the first failing check is shown. Characters five and six of kcdjzlxzq decide the
        /// level: "123404" gives "04" and passes, "123400" gives "00" and is refused, and "123401"
        /// gives "01" and is refused unless the code is one of the three listed. Any row returned
        /// by SearchKCDJData for this region, project and yjstyle counts as a conflict.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            BL_PROJ_BUILD_TableClass blProjBuild = new BL_PROJ_BUILD_TableClass();
            DataTable kcdjzlDt = blProjBuild.SearchKCDJData(tbCtn.Text, projid, yjstyle);
            if (tbCtn.Text.Trim() == "")
            {
                MessageBox.Show("行政区不能为空");
            }
            else if (kcdjzlxzq.Substring(4, 2) == "00")
            {
                MessageBox.Show("新增勘测定界资料只能选择县级行政区");
            }
            else if (kcdjzlxzq.Substring(4, 2) == "01" && kcdjzlxzq != "513201" && kcdjzlxzq != "513301" && kcdjzlxzq != "513401")
            {
                MessageBox.Show("新增勘测定界资料只能选择县级行政区，且不能选择市辖区");
            }
           
            else if (!Function.CheckStr(tbCtn.Text))
            {
                MessageBox.Show("不能包含非法字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (kcdjzlDt.Rows.Count != 0)
            {
                MessageBox.Show("选择的行政区与已经存在的勘测定界资料冲突，请重新输入。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbCtn.Focus();
            }
            else if (string.IsNullOrEmpty(txtYtmc.Text))
            {
                MessageBox.Show("土地用途不可为空，请选择土地用途。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbCtn.Focus();
            }
            else
            {
                // Unless the project's code is "510000", its first four characters must match the
                // chosen region's: project "123400" accepts "123404" but not "125504".
                var ctncode = CurrencyFunction.GetCurrentCtn(zbyjid);

                if (ctncode != "510000" && !ctncode.Substring(0, 4).Equals(kcdjzlxzq.Substring(0, 4)))
                {
                    MessageBox.Show("当前所选勘定界资料行政区与项目所在行政区不在同一市州，请选择新建项目时所选市州下辖区县。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tbCtn.Focus();
                }
                else
                {
                    // Each branch inserts the record under zbyjid, then the 坐标说明 row under the
                    // record's id, then the parameter row. Any other yjstyle value inserts
                    // nothing, and the dialog closes either way.
                    string kcdjzlCurrentID, tbyq;
                    if (yjstyle == "2")
                    {
                        kcdjzlCurrentID = blProjDataClass.InsertData(projid, 22, ctncode, zbyjid, tbCtn.Text.Trim(), "0");

                        AddNode(tbCtn.Text.Trim(), kcdjzlCurrentID, 22, ctncode, projid, zbyjid);
                        tbyq = blProjDataClass.InsertData(projid, 2221, ctncode, kcdjzlCurrentID, "坐标说明", CurrencyFunction.GetTableKeyID(projid, ctncode, "BL_LandParamter"));
                        AddNode("坐标说明", tbyq, 2221, ctncode, projid, kcdjzlCurrentID);
                        blLandParaClass.InsertData(projid, tbyq, ctncode, kcdjzlxzq, tbCtn.Text.Trim(), lblYtmc.Text, txtYtmc.Text, tbCtn.Text.Trim());
                    }
                    else if (yjstyle == "3")
                    {
                        kcdjzlCurrentID = blProjDataClass.InsertData(projid, 32, ctncode, zbyjid, tbCtn.Text.Trim(), "0");
                        AddNode(tbCtn.Text.Trim(), kcdjzlCurrentID, 32, ctncode, projid, zbyjid);
                        tbyq = blProjDataClass.InsertData(projid, 321, ctncode, kcdjzlCurrentID, "坐标说明",
                            CurrencyFunction.GetTableKeyID(projid, ctncode, "BLBH_LandParamter"));
                        AddNode("坐标说明", tbyq, 321, ctncode, projid, kcdjzlCurrentID);
                        blLandParaClass.InsertBHData(projid, tbyq, ctncode, kcdjzlxzq, tbCtn.Text.Trim(), lblYtmc.Text, txtYtmc.Text, tbCtn.Text.Trim());
                    }
                    else if (yjstyle == "5")
                    {
                        kcdjzlCurrentID = blProjDataClass.InsertData(projid, 52, ctncode, zbyjid, tbCtn.Text.Trim(), "0");
                        AddNode(tbCtn.Text.Trim(), kcdjzlCurrentID, 52, ctncode, projid, zbyjid);
                        tbyq = blProjDataClass.InsertData(projid, 521, ctncode, kcdjzlCurrentID, "坐标说明", CurrencyFunction.GetTableKeyID(projid, ctncode, "BLXZ_LandParamter"));
                        AddNode("坐标说明", tbyq, 521, ctncode, projid, kcdjzlCurrentID);
                        blLandParaClass.InsertXZData(projid, tbyq, ctncode, kcdjzlxzq, tbCtn.Text.Trim(), lblYtmc.Text, txtYtmc.Text, tbCtn.Text.Trim());
                    }
                    Close();
                }
            }
        }
        private void txtYtmc_Click(object sender, EventArgs e)
        {
            var frmTdytType = new frmTdytType(this);
            frmTdytType.ShowDialog();
            
        }

        /// <summary>
        /// A parent named DialogProject gets no node; any other parent is cast to Main. The Tag
        /// joins id, style, ctncode and ProId with ♀. When the selected node's first Tag field
        /// differs from PraId, selection moves to its first child before the node is added.
        /// Selecting a new record node (style 22, 32 or 52) makes the following 坐标说明 call, whose
        /// PraId is that record's id, attach beneath it.
        /// </summary>
        private void AddNode(string text, string id, int style, string ctncode, string ProId, string PraId)
        {
            if (parentForm.Name == "DialogProject") return;
            var mainForm = (Main)parentForm;
            
            var child = new TreeNode();
            child.Text = text;
            child.Tag = id + "♀" + style + "♀" + ctncode + "♀" + ProId;
            string[] labid = mainForm.tvButtom.SelectedNode.Tag.ToString().Split('♀');
            if (labid[0] != PraId)
                mainForm.tvButtom.SelectedNode = mainForm.tvButtom.SelectedNode.FirstNode;
            var menu = new ContextMenuStrip();

            // Only record styles get this menu; other styles get no context menu.
            switch (style)
            {
                case 22:
                case 32:
                case 52:
                    menu.Items.Add(mainForm.CreateContextMenu("导入地块(txt格式)", 5));
                    menu.Items.Add(mainForm.CreateContextMenu("导出地块(txt格式)", 6));
                    menu.Items.Add(mainForm.CreateContextMenu("删除所有地块", 9));
                    menu.Items.Add(mainForm.CreateContextMenu("删除勘测定界资料", 11));
                    break;
            }
            if (menu.Items.Count > 0)
                child.ContextMenuStrip = menu;
            mainForm.tvButtom.SelectedNode.Nodes.Add(child);
            if (style == 22 || style == 32 || style == 52)
                mainForm.tvButtom.SelectedNode = child;
        }
    }
}
