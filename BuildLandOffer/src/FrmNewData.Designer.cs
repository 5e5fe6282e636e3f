namespace BuildLandOffer
{
    partial class frmNewData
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lbCitySelect = new System.Windows.Forms.Label();
            this.tbCitySelect = new System.Windows.Forms.TextBox();
            this.btnSelectCity = new BuildLandControlLibrary.ImageButtonEx();
            this.IbSelDB = new BuildLandControlLibrary.ImageButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IbSelDB)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "保存路径";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(83, 61);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(210, 21);
            this.textBox1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(139, 94);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(58, 23);
            this.button1.TabIndex = 22;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(235, 94);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(58, 23);
            this.button2.TabIndex = 23;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbCitySelect
            // 
            this.lbCitySelect.AutoSize = true;
            this.lbCitySelect.BackColor = System.Drawing.Color.Transparent;
            this.lbCitySelect.Location = new System.Drawing.Point(12, 22);
            this.lbCitySelect.Name = "lbCitySelect";
            this.lbCitySelect.Size = new System.Drawing.Size(65, 12);
            this.lbCitySelect.TabIndex = 25;
            this.lbCitySelect.Text = "行政区选择";
            // 
            // tbCitySelect
            // 
            this.tbCitySelect.BackColor = System.Drawing.SystemColors.Window;
            this.tbCitySelect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCitySelect.Location = new System.Drawing.Point(83, 20);
            this.tbCitySelect.Name = "tbCitySelect";
            this.tbCitySelect.ReadOnly = true;
            this.tbCitySelect.Size = new System.Drawing.Size(210, 21);
            this.tbCitySelect.TabIndex = 27;
            // 
            // btnSelectCity
            // 
            this.btnSelectCity.BackgroundImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.btnSelectCity.Location = new System.Drawing.Point(298, 22);
            this.btnSelectCity.MouseClickImage = global::BuildLandOffer.Properties.Resources.点击状态;
            this.btnSelectCity.MouseOverImage = global::BuildLandOffer.Properties.Resources.悬空状态;
            this.btnSelectCity.Name = "btnSelectCity";
            this.btnSelectCity.NormalImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.btnSelectCity.Size = new System.Drawing.Size(30, 16);
            this.btnSelectCity.TabIndex = 26;
            this.btnSelectCity.TabStop = false;
            this.btnSelectCity.Click += new System.EventHandler(this.btnSelectCity_Click);
            // 
            // IbSelDB
            // 
            this.IbSelDB.BackgroundImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.IbSelDB.Location = new System.Drawing.Point(298, 63);
            this.IbSelDB.MouseClickImage = global::BuildLandOffer.Properties.Resources.点击状态;
            this.IbSelDB.MouseOverImage = global::BuildLandOffer.Properties.Resources.悬空状态;
            this.IbSelDB.Name = "IbSelDB";
            this.IbSelDB.NormalImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.IbSelDB.Size = new System.Drawing.Size(30, 16);
            this.IbSelDB.TabIndex = 21;
            this.IbSelDB.TabStop = false;
            this.IbSelDB.Click += new System.EventHandler(this.IbSelDB_Click);
            // 
            // frmNewData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 130);
            this.Controls.Add(this.tbCitySelect);
            this.Controls.Add(this.btnSelectCity);
            this.Controls.Add(this.lbCitySelect);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.IbSelDB);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmNewData";
            this.RightToLeftLayout = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新建数据库";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IbSelDB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private BuildLandControlLibrary.ImageButtonEx IbSelDB;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private BuildLandControlLibrary.ImageButtonEx btnSelectCity;
        private System.Windows.Forms.Label lbCitySelect;
        public System.Windows.Forms.TextBox tbCitySelect;
        private System.Windows.Forms.Form prafrm;

    }
}
