namespace BuildLandOffer
{
    partial class AddNewKcdjzl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewKcdjzl));
            this.lbCtn = new System.Windows.Forms.Label();
            this.tbCtn = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lbCitySt = new BuildLandControlLibrary.ImageButtonEx();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtYtmc = new BuildLandControlLibrary.TextBoxEx();
            this.lblYtmc = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.lbCitySt)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCtn
            // 
            this.lbCtn.AutoSize = true;
            this.lbCtn.BackColor = System.Drawing.Color.Transparent;
            this.lbCtn.Location = new System.Drawing.Point(22, 19);
            this.lbCtn.Name = "lbCtn";
            this.lbCtn.Size = new System.Drawing.Size(53, 12);
            this.lbCtn.TabIndex = 0;
            this.lbCtn.Text = "行政区：";
            // 
            // tbCtn
            // 
            this.tbCtn.BackColor = System.Drawing.SystemColors.Info;
            this.tbCtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCtn.Location = new System.Drawing.Point(81, 15);
            this.tbCtn.Name = "tbCtn";
            this.tbCtn.ReadOnly = true;
            this.tbCtn.Size = new System.Drawing.Size(237, 21);
            this.tbCtn.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(104, 158);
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
            this.btnExit.Location = new System.Drawing.Point(199, 158);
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
            this.lbCitySt.Location = new System.Drawing.Point(324, 19);
            this.lbCitySt.MouseClickImage = global::BuildLandOffer.Properties.Resources.点击状态;
            this.lbCitySt.MouseOverImage = global::BuildLandOffer.Properties.Resources.悬空状态;
            this.lbCitySt.Name = "lbCitySt";
            this.lbCitySt.NormalImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.lbCitySt.Size = new System.Drawing.Size(30, 16);
            this.lbCitySt.TabIndex = 3;
            this.lbCitySt.TabStop = false;
            this.lbCitySt.Click += new System.EventHandler(this.lbCitySt_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(10, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(357, 56);
            this.label1.TabIndex = 4;
            this.label1.Text = "按照自然资源部国土空间用途管制监管系统要求，勘测\r\n定界资料只能按县级单位填报，如涉及跨多个区县，请\r\n分区县新增勘测定界资料并导入相应坐标，如填报错误，\r\n后果自行负责。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(12, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "土地用途：";
            // 
            // txtYtmc
            // 
            this.txtYtmc.BackColor = System.Drawing.SystemColors.Info;
            this.txtYtmc.InputMode = BuildLandControlLibrary.InputModeEnum.Normal;
            this.txtYtmc.Location = new System.Drawing.Point(81, 48);
            this.txtYtmc.Name = "txtYtmc";
            this.txtYtmc.ReadOnly = true;
            this.txtYtmc.Size = new System.Drawing.Size(237, 21);
            this.txtYtmc.TabIndex = 6;
            this.txtYtmc.Click += new System.EventHandler(this.txtYtmc_Click);
            // 
            // lblYtmc
            // 
            this.lblYtmc.AutoSize = true;
            this.lblYtmc.Location = new System.Drawing.Point(276, 148);
            this.lblYtmc.Name = "lblYtmc";
            this.lblYtmc.Size = new System.Drawing.Size(0, 12);
            this.lblYtmc.TabIndex = 7;
            this.lblYtmc.Visible = false;
            // 
            // AddNewKcdjzl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 197);
            this.Controls.Add(this.lblYtmc);
            this.Controls.Add(this.txtYtmc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbCitySt);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbCtn);
            this.Controls.Add(this.lbCtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewKcdjzl";
            this.Text = "请输入勘测定界资料信息";
            ((System.ComponentModel.ISupportInitialize)(this.lbCitySt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbCtn;
        public System.Windows.Forms.TextBox tbCtn;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnExit;
        private BuildLandControlLibrary.ImageButtonEx lbCitySt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private BuildLandControlLibrary.TextBoxEx txtYtmc;
        private System.Windows.Forms.Label lblYtmc;
    }
}
