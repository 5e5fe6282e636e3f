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
            this.lbSavePath = new System.Windows.Forms.Label();
            this.tbSavePath = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbCitySelect = new System.Windows.Forms.Label();
            this.tbCitySelect = new System.Windows.Forms.TextBox();
            this.btnSelectCity = new BuildLandControlLibrary.ImageButtonEx();
            this.IbSelDB = new BuildLandControlLibrary.ImageButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IbSelDB)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSavePath
            // 
            this.lbSavePath.AutoSize = true;
            this.lbSavePath.Location = new System.Drawing.Point(24, 65);
            this.lbSavePath.Name = "lbSavePath";
            this.lbSavePath.Size = new System.Drawing.Size(53, 12);
            this.lbSavePath.TabIndex = 1;
            this.lbSavePath.Text = "保存路径";
            // 
            // tbSavePath
            // 
            this.tbSavePath.BackColor = System.Drawing.SystemColors.Window;
            this.tbSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSavePath.Location = new System.Drawing.Point(83, 61);
            this.tbSavePath.Name = "tbSavePath";
            this.tbSavePath.ReadOnly = true;
            this.tbSavePath.Size = new System.Drawing.Size(210, 21);
            this.tbSavePath.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(139, 94);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(58, 23);
            this.btnOk.TabIndex = 22;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(235, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.IbSelDB);
            this.Controls.Add(this.tbSavePath);
            this.Controls.Add(this.lbSavePath);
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

        private System.Windows.Forms.Label lbSavePath;
        private System.Windows.Forms.TextBox tbSavePath;
        private BuildLandControlLibrary.ImageButtonEx IbSelDB;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private BuildLandControlLibrary.ImageButtonEx btnSelectCity;
        private System.Windows.Forms.Label lbCitySelect;
        public System.Windows.Forms.TextBox tbCitySelect;
        private System.Windows.Forms.Form parentForm;

    }
}
