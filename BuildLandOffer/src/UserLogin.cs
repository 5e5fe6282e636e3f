/*
 * Startup dialog for choosing the Access database to work on, either by browsing to an .mdb file
 * or by creating one through frmNewData. OK checks that a path is given and that the file exists.
 * It then points the shared Access connection at that file and closes with OK, which Program needs
 * before it starts the main window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Valnomex.DataAccess;

namespace BuildLandOffer
{
    /// <summary>
    /// 登录窗口：选择已有的数据库或新建数据库
    /// </summary>
    public class UserLogin : Form
    {
        public TextBox tbDsSelect;
        public TextBox tbCitySelect = new TextBox();
        private Label lbDs;
        private Button btnBrowse;
        private Button btnNewData;
        private Button btnOk;
        private Button btnExit;

        /// <summary>
        /// 所选行政区（SelectCity 写入）
        /// </summary>
        public string CtnCode { get; set; }
        public string CtnName { get; set; }
        public string CtnAbb { get; set; }

        public UserLogin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbDs = new Label();
            this.tbDsSelect = new TextBox();
            this.btnBrowse = new Button();
            this.btnNewData = new Button();
            this.btnOk = new Button();
            this.btnExit = new Button();
            this.SuspendLayout();
            this.lbDs.AutoSize = true;
            this.lbDs.Location = new System.Drawing.Point(20, 27);
            this.lbDs.Text = "数据库：";
            this.tbDsSelect.Location = new System.Drawing.Point(80, 23);
            this.tbDsSelect.Name = "tbDsSelect";
            this.tbDsSelect.ReadOnly = true;
            this.tbDsSelect.Size = new System.Drawing.Size(300, 21);
            this.btnBrowse.Location = new System.Drawing.Point(390, 22);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnNewData.Location = new System.Drawing.Point(80, 65);
            this.btnNewData.Name = "btnNewData";
            this.btnNewData.Size = new System.Drawing.Size(90, 23);
            this.btnNewData.Text = "新建数据库";
            this.btnNewData.Click += new EventHandler(this.btnNewData_Click);
            this.btnOk.Location = new System.Drawing.Point(305, 65);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnExit.DialogResult = DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(390, 65);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.Text = "退出";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(485, 110);
            this.Controls.Add(this.lbDs);
            this.Controls.Add(this.tbDsSelect);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnNewData);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "UserLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "四川省建设用地预审报盘软件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.Filter = "Access文件(*.mdb)|*.mdb|所有文件(*.*)|*.*";
            dlgOpen.InitialDirectory = Application.StartupPath + "\\Data";
            if (dlgOpen.ShowDialog() == DialogResult.OK)
                tbDsSelect.Text = dlgOpen.FileName;
        }

        private void btnNewData_Click(object sender, EventArgs e)
        {
            // frmNewData 复制模板后把新数据库的路径写回 tbDsSelect
            new frmNewData(this).ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The path is trimmed for both checks and for the connection string, so spaces around
            // it do no harm.
            if (tbDsSelect.Text.Trim() == "")
                MessageBox.Show("请选择数据库", "提示");
            else if (!File.Exists(tbDsSelect.Text.Trim()))
                MessageBox.Show("数据库文件不存在", "提示");
            else
            {
                // Only this branch closes the dialog; after either message, the dialog stays open
                // so another path can be chosen.
                ConnectionText.AccessText = Program.JetConnection(tbDsSelect.Text.Trim());
                DialogResult = DialogResult.OK;
            }
        }
    }
}
