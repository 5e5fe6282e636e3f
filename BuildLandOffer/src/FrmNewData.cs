/*
 * Lets the user pick an administrative area and a save path, then creates a new Access database by
 * copying a template file and writing the area's code, name and abbreviation into its parameter
 * table. The Ctn* values are read from the public properties, which nothing in this class assigns.
 * On success, the new path is written into the parent form's tbDsSelect box. Cancelling sets FlagC
 * instead, so the caller can tell the two outcomes apart.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using BuildLandBusiness;
using BuildLandOffer.Properties;

namespace BuildLandOffer
{
    public partial class frmNewData : Form
    {

        /// <summary>
        /// Template database under the startup folder; every new database starts as a byte copy of
        /// this file.
        /// </summary>
        System.IO.FileInfo fi = new FileInfo(Application.StartupPath + "\\Data" + "\\DataStencil\\Bl_Model.MDB");
        SysTableClass sysTableClass = new SysTableClass();
        
        /// <summary>
        /// frm must be a UserLogin, because btnOk_Click casts it to that type after a successful
        /// save.
        /// </summary>
        public frmNewData(Form frm)
        {
            InitializeComponent();
            parentForm = frm;
        }

        string ctnCode = "";

        public string CtnCode
        {
            get { return ctnCode; }
            set { ctnCode = value; }
        }
        string ctnName = "";

        public string CtnName
        {
            get { return ctnName; }
            set { ctnName = value; }
        }
        string ctnAbb = "";

        public string CtnAbb
        {
            get { return ctnAbb; }
            set { ctnAbb = value; }
        }

        /// <summary>
        /// Stays false when the form closes through OK and becomes true only through Cancel.
        /// </summary>
        bool flagC = false;

        public bool FlagC
        {
            get { return flagC; }
            set { flagC = value; }
        }

        private void IbSelDB_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlgOpen = new SaveFileDialog();//打开对话框
            dlgOpen.Filter = "Access文件(*.mdb)|*.mdb|所有文件(*.*)|*.*"; //打开目标文件的类型
            dlgOpen.FileName = Application.StartupPath + "\\Data\\Bl_Model1.MDB";
            // Clears the read-only attribute of the template file itself on disk, not of the
            // chosen target.
            fi.IsReadOnly = false;
            if (dlgOpen.ShowDialog() == DialogResult.OK)//打开dialog，
            {
                tbSavePath.Text = dlgOpen.FileName; //dlgOpen.filename是他的文件名（包含路径）
            }
        }

        /// <summary>
        /// Checks run in order: area chosen, area name not 市辖区, path chosen, path not the template.
        /// Only the first failing check shows a message, and the form stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.tbCitySelect.Text == "")
            {
                MessageBox.Show("请选择行政区", "行政区不能为空");
            }
            else
                if (ctnName == "市辖区")
                {
                    MessageBox.Show("行政区不能选择市辖区", "请选择具体行政区");
                }
                else
                    if (tbSavePath.Text == "")
                    {
                        MessageBox.Show("请选择保存路径", "选择路径");
                    }
                    else if (string.Equals(new FileInfo(tbSavePath.Text).FullName, fi.FullName, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("不能保存为模板数据库，请选择其它保存路径", "选择路径");
                    }
                    else
                    {
                        //先检测是否存在该文件，有的话直接删除
                        if (File.Exists(tbSavePath.Text))
                        {
                            File.Delete(tbSavePath.Text);
                        }
                        // CopyTo without overwrite throws if the target exists, so the delete
                        // above is what lets a user re-pick an existing file; the template itself
                        // is refused above, so the delete never removes it.
                        fi.CopyTo(tbSavePath.Text);
                        //复制模板数据库，写入系统参数
                        string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + tbSavePath.Text.Trim() + ";Jet OLEDB:Database Password=";
                        OleDbConnection Connection = new OleDbConnection(connectionString);

                        //打开连接，删除空数据
                        string strSQL1 = "DELETE FROM sysCtn_Paramter";
                        // Empties whatever rows the copied template holds, so after the insert the
                        // table contains exactly this one parameter row.
                        OleDbCommand Command1 = new OleDbCommand(strSQL1, Connection);
                        Connection.Open();
                        Command1.ExecuteNonQuery();
                        Connection.Close();

                        //写入系统参数
                        string strSQL = "insert into sysCtn_Paramter(CTN_CODE,CTN_NAME,CTN_ABB) values (?,?,?)";
                        OleDbCommand Command = new OleDbCommand(strSQL, Connection);
                        // OleDb binds parameters by position, not name, so these three calls must
                        // stay in the order of the ? placeholders. The null check covers a
                        // property set to null by a caller.
                        Command.Parameters.AddWithValue("@CTN_CODE", (object)this.ctnCode ?? DBNull.Value);
                        Command.Parameters.AddWithValue("@CTN_NAME", (object)this.ctnName ?? DBNull.Value);
                        Command.Parameters.AddWithValue("@CTN_ABB", (object)this.ctnAbb ?? DBNull.Value);
                        Connection.Open();
                        Command.ExecuteNonQuery();
                        Connection.Close();

                        // Throws InvalidCastException if the form was constructed with any other
                        // parent type.
                        UserLogin frmLast = (UserLogin)parentForm;
                        frmLast.tbDsSelect.Text = tbSavePath.Text.Trim();

                        this.Close();

                    }

        }

        private void btnSelectCity_Click(object sender, EventArgs e)
        {
            SelectCity SelectCity = new SelectCity(this, 5, 0, 0);
            SelectCity.ShowDialog(); 
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Lets the caller detect that no database was created.
            this.flagC = true;
            this.Close();
        }




    }
}
