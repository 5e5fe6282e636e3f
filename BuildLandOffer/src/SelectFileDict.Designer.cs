namespace BuildLandOffer
{
    partial class SelectFileDict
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
            this.lvFileDict = new System.Windows.Forms.ListView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvFileDict
            // 
            this.lvFileDict.FullRowSelect = true;
            this.lvFileDict.GridLines = true;
            this.lvFileDict.Location = new System.Drawing.Point(2, 3);
            this.lvFileDict.MultiSelect = false;
            this.lvFileDict.Name = "lvFileDict";
            this.lvFileDict.ShowItemToolTips = true;
            this.lvFileDict.Size = new System.Drawing.Size(375, 348);
            this.lvFileDict.TabIndex = 0;
            this.lvFileDict.UseCompatibleStateImageBehavior = false;
            this.lvFileDict.View = System.Windows.Forms.View.Details;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(184, 369);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(277, 369);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 2;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // SelectFileDict
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 401);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lvFileDict);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectFileDict";
            this.ShowIcon = false;
            this.Text = "选择应对材料";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvFileDict;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancle;
    }
}
