namespace UpdateBuildLandOffer
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    partial class MainForm
    {
        private Button btnExit;
        private Button btnUpdate;
        private ProgressBar pgrbUpdata;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            btnExit = new System.Windows.Forms.Button();
            btnUpdate = new System.Windows.Forms.Button();
            pgrbUpdata = new System.Windows.Forms.ProgressBar();
            SuspendLayout();
            // 
            // btnExit
            // 
            btnExit.BackColor = System.Drawing.Color.Transparent;
            btnExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExit.BackgroundImage")));
            btnExit.FlatAppearance.BorderSize = 0;
            btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnExit.Location = new System.Drawing.Point(263, 146);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(75, 23);
            btnExit.TabIndex = 3;
            btnExit.Text = "退出";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnUpdate
            // 
            btnUpdate.BackColor = System.Drawing.Color.Transparent;
            btnUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BackgroundImage")));
            btnUpdate.FlatAppearance.BorderSize = 0;
            btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnUpdate.Location = new System.Drawing.Point(263, 103);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(75, 23);
            btnUpdate.TabIndex = 2;
            btnUpdate.Text = "升级";
            btnUpdate.UseVisualStyleBackColor = false;
            btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // pgrbUpdata
            // 
            pgrbUpdata.BackColor = System.Drawing.Color.White;
            pgrbUpdata.ForeColor = System.Drawing.Color.Lime;
            pgrbUpdata.Location = new System.Drawing.Point(12, 38);
            pgrbUpdata.Name = "pgrbUpdata";
            pgrbUpdata.Size = new System.Drawing.Size(326, 23);
            pgrbUpdata.TabIndex = 4;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new System.Drawing.Size(350, 186);
            Controls.Add(pgrbUpdata);
            Controls.Add(btnExit);
            Controls.Add(btnUpdate);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "四川省建设用地预审报盘软件升级";
            Load += new System.EventHandler(this.MainForm_Load);
            ResumeLayout(false);

        }
    }
}
