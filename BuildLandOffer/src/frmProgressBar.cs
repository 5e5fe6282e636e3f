/*
 * Progress window that stays on top and cannot be closed by the user. Callers set Max, then update
 * Title and Progress as the work advances. Each setter repaints its control at once with Update,
 * so changes show even while the caller keeps the UI thread busy.
 */
using System.Windows.Forms;

namespace BuildLandOffer
{
    /// <summary>
    /// 进度窗口
    /// </summary>
    public class frmProgressBar : Form
    {
        private ProgressBar pgbProgress;
        private Label lbTitle;

        public frmProgressBar()
        {
            this.pgbProgress = new ProgressBar();
            this.lbTitle = new Label();
            this.lbTitle.Location = new System.Drawing.Point(12, 12);
            this.lbTitle.Size = new System.Drawing.Size(380, 20);
            this.pgbProgress.Location = new System.Drawing.Point(12, 40);
            this.pgbProgress.Size = new System.Drawing.Size(380, 23);
            this.ClientSize = new System.Drawing.Size(404, 78);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.pgbProgress);
            // Without a control box the user cannot close the window, so the caller has to close
            // it.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "数据维护";
            this.TopMost = true;
        }

        public int Progress
        {
            get { return pgbProgress.Value; }
            set
            {
                // ProgressBar throws ArgumentOutOfRangeException for a value outside Minimum to
                // Maximum, so set Max first. For example, with the default maximum of 100, setting
                // Progress to 150 throws.
                pgbProgress.Value = value;
                pgbProgress.Update();
            }
        }

        public int Max
        {
            get { return pgbProgress.Maximum; }
            // If Maximum drops below the current Value, ProgressBar lowers Value to the new
            // maximum.
            set { pgbProgress.Maximum = value; }
        }

        public string Title
        {
            get { return lbTitle.Text; }
            set
            {
                lbTitle.Text = value;
                lbTitle.Update();
            }
        }
    }
}
