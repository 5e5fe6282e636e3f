/*
 * Dialog that picks which land classes from sysLandClass appear in a node's area table; they are
 * stored as BL_Land_Class_Set rows under the table's id. The constructor lists every class in Sort
 * order and pre-checks those already saved for landClassId. On OK, a landClassId of "-1" means the
 * node has no area table yet, so a BL_Land_Class row is created first for the project's
 * administrative region. The saved set is then replaced as a whole by the checked classes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 选择分行政区面积表显示的地类（sysLandClass），存入 BL_Land_Class_Set；节点还没有面积表时先建立
    /// </summary>
    public class SelectLandType : Form
    {
        private CheckedListBox clbLandType;
        private Button btnOk;
        private Button btnExit;
        private BaseForm parentForm;
        private string landClassId;
        /// <summary>
        /// Checklist items are added in the same order as these rows, so item index i and row i
        /// refer to the same class; btnOk_Click depends on this.
        /// </summary>
        private DataTable landTypes;

        public SelectLandType(Form form, string _landClassId)
        {
            // The owner must be a BaseForm, because OK reads its nodeId.
            parentForm = (BaseForm)form;
            landClassId = _landClassId;
            this.clbLandType = new CheckedListBox();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.clbLandType.CheckOnClick = true;
            this.clbLandType.Location = new System.Drawing.Point(12, 12);
            this.clbLandType.Size = new System.Drawing.Size(220, 200);
            this.btnOk.Location = new System.Drawing.Point(76, 222);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(157, 222);
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.Text = "取消";
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(244, 257);
            this.Controls.Add(this.clbLandType);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择地类信息";

            landTypes = CurrencyFunction.GetCurrentDataSql("SELECT * FROM sysLandClass ORDER BY Sort");
            DataTable chosen = new BL_Land_Class_TableClass().GetSettings(landClassId);
            foreach (DataRow row in landTypes.Rows)
                clbLandType.Items.Add(row["Field_Caption"].ToString(), chosen.Select("Field_Name = '" + row["Field_Name"] + "'").Length > 0);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (landClassId == "-1")
            {
                // 面积表的行政区为项目的行政区
                string nodeId = parentForm.nodeId;
                string projId = CurrencyFunction.GetProjectId(nodeId);
                string ctnCode = CurrencyFunction.GetCurrentCtn(nodeId);
                // The field is overwritten with the new key so that the settings inserted below
                // belong to the table just created.
                landClassId = CurrencyFunction.GetTableKeyID(projId, ctnCode, "BL_Land_Class");
                // Ctn_Code is stored as an integer, so a region code that is not numeric makes
                // int.Parse throw FormatException before the insert.
                CurrencyFunction.Execute("INSERT INTO BL_Land_Class (Id, Proj_Data_Id, Ctn_Code) VALUES (?, ?, ?)", landClassId, nodeId, int.Parse(ctnCode));
            }
            // Old settings are deleted and then the checked ones are inserted, so if nothing is
            // checked, the table keeps no settings.
            CurrencyFunction.Execute("DELETE FROM BL_Land_Class_Set WHERE Pid = ?", landClassId);
            for (int i = 0; i < landTypes.Rows.Count; i++)
            {
                if (!clbLandType.GetItemChecked(i))
                    continue;
                DataRow row = landTypes.Rows[i];
                CurrencyFunction.Execute("INSERT INTO BL_Land_Class_Set (Pid, Field_Name, Field_Caption, Sort) VALUES (?, ?, ?, ?)",
                    landClassId, row["Field_Name"], row["Field_Caption"], row["Sort"]);
            }
            // Setting DialogResult closes a modal dialog and returns OK to ShowDialog. Cancel
            // returns without writing anything.
            DialogResult = DialogResult.OK;
        }
    }
}
