/*
 * Shows which application material is assigned to a node and lets the user choose another. The
 * constructor finds the project from the node id, builds a label and a button, then calls
 * InitForm, which reads File_No from the node's BL_PROJ_DATA row and looks up its name in the
 * project's file dictionary. The select button opens SelectFileDict with this form and the project
 * id. UpdateFileNo writes a number back to the node's row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 其它报件材料：节点对应的材料，从申请表办理内容的材料中选择
    /// </summary>
    public class OtherFile : BaseForm
    {
        private Label lbTitle;
        private Label lbFile;
        private Button btnSelect;
        /// <summary>
        /// Set once in the constructor from nodeId and used both by InitForm and by the selection
        /// dialog.
        /// </summary>
        private string projId;

        public OtherFile(string _nodeId)
        {
            nodeId = _nodeId;
            projId = CurrencyFunction.GetProjectId(nodeId);
            this.lbTitle = new Label();
            this.lbFile = new Label();
            this.btnSelect = new Button();
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(20, 20);
            this.lbTitle.Text = "报件材料：";
            this.lbFile.Location = new System.Drawing.Point(90, 20);
            this.lbFile.Size = new System.Drawing.Size(400, 40);
            this.btnSelect.Location = new System.Drawing.Point(20, 70);
            this.btnSelect.Size = new System.Drawing.Size(90, 23);
            this.btnSelect.Text = "选择材料";
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.btnSelect);
            this.Text = "其它报件材料";
            // Called after projId is assigned, because InitForm needs the project id for the
            // dictionary lookup.
            InitForm();
        }

        /// <summary>
        /// 显示节点的材料编号和名称
        /// </summary>
        public override void InitForm()
        {
            // Rows[0] assumes the node has a BL_PROJ_DATA row; if it has none, this line throws.
            string fileNo = CurrencyFunction.GetCurrentData(nodeId, "Id", "BL_PROJ_DATA").Rows[0]["File_No"].ToString();
            lbFile.Text = "未选择";
            // The loop does not stop at a match, so if the dictionary holds the number twice, the
            // last matching name is shown.
            foreach (DataRow row in new SysTableClass().Get_sysFileDict(projId).Rows)
                if (row["File_No"].ToString() == fileNo)
                    lbFile.Text = fileNo + "  " + row["File_Name"];
        }

        /// <summary>
        /// 保存节点所选的材料编号
        /// </summary>
        public void UpdateFileNo(string fileNo)
        {
            // The values bind by position to the "?" marks: the number goes to File_No and the
            // node id goes to Id.
            CurrencyFunction.Execute("UPDATE BL_PROJ_DATA SET File_No = ? WHERE Id = ?", fileNo, nodeId);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            new SelectFileDict(this, projId).ShowDialog();
        }
    }
}
