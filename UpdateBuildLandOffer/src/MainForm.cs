/*
 * Lets the user upgrade an installed program. On load, the form closes itself if a process named
 * BuildLandOffer is running. The upgrade button asks for confirmation, reads the install path from
 * the current user's registry, and passes that path and the progress bar to UpdateClass.DoUpdate.
 * Both buttons stay disabled while this runs, and the finally block turns them back on after every
 * outcome.
 */
namespace UpdateBuildLandOffer
{
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.Diagnostics;
    using Microsoft.Win32;

    /// <summary>
    /// 报盘软件升级程序
    /// </summary>
    public partial class MainForm : Form
    {
        
        public MainForm()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// 升级开始线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Only an OK answer starts the upgrade; Cancel leaves the form untouched.
            DialogResult result = MessageBox.Show("请确认软件使用时，新建的数据库没有修改保存地址？如果改过保存地址，软件升级后原数据库文件将不可用，建议重新安装软件或升级后新建数据库！继续升级请点击“确定”，取消升级请点击“取消”", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            
            if (result == DialogResult.OK)
            {
                //设置进度条为1-20
                pgrbUpdata.Maximum = 20;
                // The bar starts at 0 of 20 and is later handed to UpdateClass together with the
                // install path.
                pgrbUpdata.Value = 0;
                MaximizeBox = false;                
                        
                // Disabling both buttons stops a second upgrade or an exit while this handler is
                // working.
                btnExit.Enabled = false;
                btnUpdate.Enabled = false;

                string updataAddress = null;
                Stream stream = null;
                FileStream fs = null;

                try
                {
                    //获取安装路径
                    RegistryKey rk = null;
                    // If the key or its InstallPath value is missing, the user is told nothing is
                    // installed and the handler returns, which still runs the finally block.
                    rk = Registry.CurrentUser.OpenSubKey("Software\\valnomex", true);

                    if (rk != null && rk.GetValue("InstallPath")!=null)
                    {
                        updataAddress = rk.GetValue("InstallPath").ToString();
                    }
                    else
                    {
                        if (rk != null)
                            rk.Close();
                        MessageBox.Show("没有安装报盘软件！");
                        return;
                    }

                    // IndexOf must be greater than 0, so the marker text has to appear after the
                    // first character; a path that starts with it or lacks it is rejected.
                    if (rk.GetValue("InstallPath").ToString().IndexOf("预审") > 0)
                    {
                        updataAddress = rk.GetValue("InstallPath").ToString();
                    }
                    else
                    {
                        rk.Close();
                        MessageBox.Show("无法获取到报盘软件安装目录地址，不能升级，请将目前报盘中的项目导出后，卸载软件用最新版安装包安装软件，再导入之前导入的项目！");
                        return;
                    }
                    
                    rk.Close();
                    
                    //更新程序
                    UpdateClass dateUpdate = new UpdateClass(updataAddress, pgrbUpdata);
                    // An exception from DoUpdate skips the success message and is shown by the
                    // catch below.
                    dateUpdate.DoUpdate();
                
                    //结束
                    MessageBox.Show("升级成功！","系统提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                finally
                {
                    // This runs on every exit path, including the early returns above, so the form
                    // is re-enabled and the bar is cleared.
                    pgrbUpdata.Value = 0;
                    MaximizeBox = true;                    
                    btnExit.Enabled = true;
                    btnUpdate.Enabled = true; 
                    
                    if (stream != null)
                        stream.Close();
                    if (fs != null)
                        fs.Close();
                    
                }
            }
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 判断是否打开报盘客户端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Processes are matched by name without extension; any match closes the form during
            // Load, before an upgrade can start.
            Process[] pros = Process.GetProcessesByName("BuildLandOffer");
            if (pros.Length > 0)
            {
                MessageBox.Show("系统检测到报盘软件正在运行，请先关闭后再执行升级！", "系统提示");
                Close();
            }
        }
    }
}
