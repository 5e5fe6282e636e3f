/*
 * Shows and saves the single Blnr choice of the application record tied to one tree node. The
 * constructor builds a label and a drop-down list by hand, stores the node id and then calls
 * InitForm. InitForm fills the list with the distinct Blnr values of sysFileDict and selects the
 * value already saved in the node's BL_PROJ_APP row. SaveData runs the base validation first and
 * then writes the selected text back to the row keyed by Proj_Data_Id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 申请表第一页：项目的办理内容（BL_PROJ_APP.Blnr），从报件材料字典中有材料的办理内容里选择
    /// </summary>
    public class BL_PROJ_APP : BaseForm
    {
        private Label lbBlnr;
        private ComboBox cbBlnr;

        public BL_PROJ_APP(string _nodeId)
        {
            // nodeId must be set before InitForm runs at the end of the constructor, because
            // InitForm uses it to find the saved row.
            nodeId = _nodeId;
            this.lbBlnr = new Label();
            this.cbBlnr = new ComboBox();
            this.lbBlnr.AutoSize = true;
            this.lbBlnr.Location = new System.Drawing.Point(20, 23);
            this.lbBlnr.Text = "办理内容：";
            // DropDownList stops typing, so only values from the list can be picked.
            this.cbBlnr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBlnr.Location = new System.Drawing.Point(90, 20);
            this.cbBlnr.Name = "cbBlnr";
            this.cbBlnr.Size = new System.Drawing.Size(200, 20);
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.lbBlnr);
            this.Controls.Add(this.cbBlnr);
            this.Text = ConstValue.REPORT_NAME_TABLEFIRST;
            InitForm();
        }

        /// <summary>
        /// 列出材料字典的办理内容，选中申请表已保存的那一项
        /// </summary>
        public override void InitForm()
        {
            cbBlnr.Items.Clear();
            foreach (DataRow row in CurrencyFunction.Query("SELECT DISTINCT Blnr FROM sysFileDict ORDER BY Blnr").Rows)
                cbBlnr.Items.Add(row["Blnr"].ToString());
            // If the saved value is not in the list, nothing stays selected after the Clear above.
            cbBlnr.SelectedItem = CurrencyFunction.GetCurrentData(nodeId, "Proj_Data_Id", "BL_PROJ_APP").Rows[0]["Blnr"].ToString();
        }

        /// <summary>
        /// 把所选办理内容存入申请表
        /// </summary>
        public override bool SaveData()
        {
            base.SaveData();
            // Convert.ToString turns a null selection into an empty string, so saving with nothing
            // picked writes an empty Blnr.
            CurrencyFunction.Execute("UPDATE BL_PROJ_APP SET Blnr = ? WHERE Proj_Data_Id = ?", Convert.ToString(cbBlnr.SelectedItem), nodeId);
            MessageBox.Show("保存成功!", "提示");
            return true;
        }
    }
}
