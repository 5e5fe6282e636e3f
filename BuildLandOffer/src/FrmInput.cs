/*
 * Opens a small modal dialog that asks for the number of neighbouring points, and stores it in the
 * static BL_Land_TableClass.piontNum only when OK is pressed. The number comes from a
 * NumericUpDown that starts at 5, is capped at 1000 and keeps the control's default minimum of 0.
 * Enter triggers OK through AcceptButton, and Escape triggers Cancel through CancelButton.
 */
using System;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 输入临近点的图形要显示的点数，写入 BL_Land_TableClass.piontNum
    /// </summary>
    public class FrmInput : Form
    {
        private Label lbNum;
        private NumericUpDown nudNum;
        private Button btnOk;
        private Button btnExit;

        public FrmInput()
        {
            this.lbNum = new Label();
            this.nudNum = new NumericUpDown();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.lbNum.AutoSize = true;
            this.lbNum.Location = new System.Drawing.Point(12, 17);
            this.lbNum.Text = "临近点数：";
            this.nudNum.Location = new System.Drawing.Point(84, 13);
            this.nudNum.Maximum = 1000;
            this.nudNum.Value = 5;
            this.nudNum.Size = new System.Drawing.Size(126, 21);
            this.btnOk.Location = new System.Drawing.Point(54, 48);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // The Cancel result alone closes the dialog, with no handler, and leaves piontNum at
            // its previous value.
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(135, 48);
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.Text = "取消";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(224, 84);
            this.Controls.Add(this.lbNum);
            this.Controls.Add(this.nudNum);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "临近点的图形";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The cast loses nothing because the control shows no decimal places. This static
            // field is the dialog's only output.
            BL_Land_TableClass.piontNum = (int)nudNum.Value;
            // Setting DialogResult closes the modal form and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
