/*
 * Find dialog that selects the row of a BLBH_Land form's dgvLandDetail grid whose point number
 * equals the typed text. Enter runs the search and Escape closes the dialog. On the first match,
 * the grid's selection moves to that row and the dialog closes. If nothing matches, a message
 * names the number and the dialog stays open for another try.
 */
using System;
using System.Windows.Forms;

namespace BuildLandOffer
{
    /// <summary>
    /// 查找点号：在补划地块的界址点表格中选中点号相同的行
    /// </summary>
    public class Pnt_No : Form
    {
        private TextBox tbPntNo;
        private Label lbPntNo;
        private Button btnFind;
        private Button btnExit;
        private BLBH_Land parentForm;

        public Pnt_No(Form form)
        {
            // The owner is cast to BLBH_Land, so opening this dialog from any other form type
            // throws InvalidCastException.
            parentForm = (BLBH_Land)form;
            this.lbPntNo = new Label();
            this.tbPntNo = new TextBox();
            this.btnFind = new Button();
            this.btnExit = new Button();
            this.lbPntNo.AutoSize = true;
            this.lbPntNo.Location = new System.Drawing.Point(12, 17);
            this.lbPntNo.Text = "点号：";
            this.tbPntNo.Location = new System.Drawing.Point(60, 13);
            this.tbPntNo.Size = new System.Drawing.Size(150, 21);
            this.btnFind.Location = new System.Drawing.Point(54, 48);
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.Text = "查找";
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            // With DialogResult set to Cancel, the close button ends a modal dialog without
            // needing its own click handler.
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(135, 48);
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.Text = "关闭";
            this.AcceptButton = this.btnFind;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(224, 84);
            this.Controls.Add(this.lbPntNo);
            this.Controls.Add(this.tbPntNo);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "查找点号";
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            DataGridView grid = parentForm.dgvLandDetail;
            // Both sides are trimmed and compared exactly, so " 12 " matches "12", but "J12" does
            // not match "j12".
            foreach (DataGridViewRow row in grid.Rows)
            {
                // 第3列是点号
                if (row.Cells[3].Value.ToString().Trim() == tbPntNo.Text.Trim())
                {
                    grid.ClearSelection();
                    // Setting CurrentCell scrolls the grid to the row. The selection is cleared
                    // first so that only the found row stays selected.
                    grid.CurrentCell = row.Cells[3];
                    row.Selected = true;
                    Close();
                    // Returning here stops at the first match, so if point numbers repeat, the
                    // earliest row wins.
                    return;
                }
            }
            MessageBox.Show("没有找到点号“" + tbPntNo.Text.Trim() + "”", "提示");
        }
    }
}
