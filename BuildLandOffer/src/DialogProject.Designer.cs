namespace BuildLandOffer
{
    partial class DialogProject
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogProject));
            this.lbProName = new System.Windows.Forms.Label();
            this.lbCtn = new System.Windows.Forms.Label();
            this.tbProName = new System.Windows.Forms.TextBox();
            this.tbCtn = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lbCitySt = new BuildLandControlLibrary.ImageButtonEx();
            this.rbtnfgkj = new System.Windows.Forms.RadioButton();
            this.rbtngkj = new System.Windows.Forms.RadioButton();
            this.panel9 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.lbCitySt)).BeginInit();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbProName
            // 
            this.lbProName.AutoSize = true;
            this.lbProName.BackColor = System.Drawing.Color.Transparent;
            this.lbProName.Location = new System.Drawing.Point(10, 16);
            this.lbProName.Name = "lbProName";
            this.lbProName.Size = new System.Drawing.Size(65, 12);
            this.lbProName.TabIndex = 0;
            this.lbProName.Text = "项目名称：";
            // 
            // lbCtn
            // 
            this.lbCtn.AutoSize = true;
            this.lbCtn.BackColor = System.Drawing.Color.Transparent;
            this.lbCtn.Location = new System.Drawing.Point(22, 43);
            this.lbCtn.Name = "lbCtn";
            this.lbCtn.Size = new System.Drawing.Size(53, 12);
            this.lbCtn.TabIndex = 0;
            this.lbCtn.Text = "行政区：";
            // 
            // tbProName
            // 
            this.tbProName.BackColor = System.Drawing.SystemColors.Info;
            this.tbProName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbProName.Location = new System.Drawing.Point(81, 12);
            this.tbProName.Name = "tbProName";
            this.tbProName.Size = new System.Drawing.Size(237, 21);
            this.tbProName.TabIndex = 1;
            // 
            // tbCtn
            // 
            this.tbCtn.BackColor = System.Drawing.SystemColors.Info;
            this.tbCtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCtn.Location = new System.Drawing.Point(81, 39);
            this.tbCtn.Name = "tbCtn";
            this.tbCtn.ReadOnly = true;
            this.tbCtn.Size = new System.Drawing.Size(237, 21);
            this.tbCtn.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(104, 104);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnExit
            // 
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.Location = new System.Drawing.Point(199, 104);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "取消";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lbCitySt
            // 
            this.lbCitySt.BackgroundImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.lbCitySt.Location = new System.Drawing.Point(324, 43);
            this.lbCitySt.MouseClickImage = global::BuildLandOffer.Properties.Resources.点击状态;
            this.lbCitySt.MouseOverImage = global::BuildLandOffer.Properties.Resources.悬空状态;
            this.lbCitySt.Name = "lbCitySt";
            this.lbCitySt.NormalImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.lbCitySt.Size = new System.Drawing.Size(30, 16);
            this.lbCitySt.TabIndex = 3;
            this.lbCitySt.TabStop = false;
            this.lbCitySt.Click += new System.EventHandler(this.lbCitySt_Click);
            // 
            // rbtnfgkj
            // 
            this.rbtnfgkj.AutoSize = true;
            this.rbtnfgkj.Location = new System.Drawing.Point(34, 7);
            this.rbtnfgkj.Name = "rbtnfgkj";
            this.rbtnfgkj.Size = new System.Drawing.Size(95, 16);
            this.rbtnfgkj.TabIndex = 0;
            this.rbtnfgkj.TabStop = true;
            this.rbtnfgkj.Text = global::BuildLandOffer.ConstValue.REPORT_NAME_NO_ALTERATION;
            this.rbtnfgkj.UseVisualStyleBackColor = true;
            // 
            // rbtngkj
            // 
            this.rbtngkj.AutoSize = true;
            this.rbtngkj.Location = new System.Drawing.Point(177, 7);
            this.rbtngkj.Name = "rbtngkj";
            this.rbtngkj.Size = new System.Drawing.Size(83, 16);
            this.rbtngkj.TabIndex = 1;
            this.rbtngkj.TabStop = true;
            this.rbtngkj.Text = global::BuildLandOffer.ConstValue.REPORT_NAME_ALTERATION;
            this.rbtngkj.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Controls.Add(this.rbtngkj);
            this.panel9.Controls.Add(this.rbtnfgkj);
            this.panel9.Location = new System.Drawing.Point(50, 64);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(268, 31);
            this.panel9.TabIndex = 16;
            this.panel9.Visible = false;
            // 
            // DialogProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 133);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.lbCitySt);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbCtn);
            this.Controls.Add(this.tbProName);
            this.Controls.Add(this.lbCtn);
            this.Controls.Add(this.lbProName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogProject";
            this.Text = "请输入项目名称";
            ((System.ComponentModel.ISupportInitialize)(this.lbCitySt)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 项目名称提示
        /// </summary>
        private System.Windows.Forms.Label lbProName;
        private System.Windows.Forms.Label lbCtn;
        private System.Windows.Forms.TextBox tbProName;
        public  System.Windows.Forms.TextBox tbCtn;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnExit;
        private BuildLandControlLibrary.ImageButtonEx lbCitySt;
    }
}
