/*
 * Land-use picker that loads BL_TDYT_TYPE into a tree and writes the chosen use back to the owner
 * form. Nodes are built recursively, starting from rows whose ID_TDYT_PARENT is "-1", and each
 * node keeps its ID_TDYT in Tag. OK or a double-click accepts any node except a root. An
 * AddNewKcdjzl owner receives the name and the id; any other owner is cast to BLBH_Land and
 * receives only the name in txtClassName.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 土地用途选择（BL_TDYT_TYPE）：结果写回勘测定界资料的土地用途，或补划地块的地块用途
    /// </summary>
    public class frmTdytType : Form
    {
        private TreeView tvTdyt;
        private Button btnOk;
        private Button btnExit;
        private Form parentForm;

        public frmTdytType(Form form)
        {
            InitializeComponent();
            parentForm = form;
            DataTable dt = CurrencyFunction.GetCurrentDataSql("SELECT * FROM BL_TDYT_TYPE ORDER BY ID_TDYT");
            AddNodes(tvTdyt.Nodes, "-1", dt);
            if (tvTdyt.Nodes.Count > 0)
                tvTdyt.Nodes[0].Expand();
        }

        private void InitializeComponent()
        {
            this.tvTdyt = new TreeView();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            this.tvTdyt.Location = new System.Drawing.Point(12, 12);
            this.tvTdyt.Name = "tvTdyt";
            this.tvTdyt.Size = new System.Drawing.Size(300, 360);
            this.tvTdyt.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvTdyt_NodeMouseDoubleClick);
            this.btnOk.Location = new System.Drawing.Point(156, 382);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(237, 382);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.Text = "取消";
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(324, 417);
            this.Controls.Add(this.tvTdyt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTdytType";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "土地用途";
            this.ResumeLayout(false);
        }

        private void AddNodes(TreeNodeCollection nodes, string parent, DataTable dt)
        {
            // The filter compares text, so a row appears only if its ID_TDYT_PARENT equals its
            // parent's ID_TDYT as a string. Rows whose parent is never loaded are left out of the
            // tree.
            foreach (DataRow row in dt.Select("ID_TDYT_PARENT = '" + parent + "'"))
            {
                TreeNode node = nodes.Add(row["NA_TDYT"].ToString());
                node.Tag = row["ID_TDYT"].ToString();
                AddNodes(node.Nodes, node.Tag.ToString(), dt);
            }
        }

        private void tvTdyt_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double-click goes through the same checks as OK, so double-clicking a root node
            // only shows the message.
            btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // 根节点“土地用途”不是一种用途
            if (tvTdyt.SelectedNode == null || tvTdyt.SelectedNode.Parent == null)
            {
                MessageBox.Show("请选择土地用途", "提示");
                return;
            }
            if (parentForm is AddNewKcdjzl)
            {
                AddNewKcdjzl frm = (AddNewKcdjzl)parentForm;
                frm.NaYtmc = tvTdyt.SelectedNode.Text;
                frm.NaYtmcValue = tvTdyt.SelectedNode.Tag.ToString();
            }
            else
            {
                ((BLBH_Land)parentForm).txtClassName.Text = tvTdyt.SelectedNode.Text;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
