namespace EasyConnect.Communication.DCCP.DccpPackage
{
    partial class fclsUpgradeDccp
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsUpgradeDccp));
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.chkbxDontAsk = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpbx = new System.Windows.Forms.GroupBox();
            this.lblUpgrade = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.grpbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.AccessibleDescription = null;
            this.btnYes.AccessibleName = null;
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.BackgroundImage = null;
            this.btnYes.Font = null;
            this.btnYes.Name = "btnYes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.AccessibleDescription = null;
            this.btnNo.AccessibleName = null;
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.BackgroundImage = null;
            this.btnNo.Font = null;
            this.btnNo.Name = "btnNo";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // chkbxDontAsk
            // 
            this.chkbxDontAsk.AccessibleDescription = null;
            this.chkbxDontAsk.AccessibleName = null;
            resources.ApplyResources(this.chkbxDontAsk, "chkbxDontAsk");
            this.chkbxDontAsk.BackgroundImage = null;
            this.chkbxDontAsk.Font = null;
            this.chkbxDontAsk.Name = "chkbxDontAsk";
            this.chkbxDontAsk.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.grpbx);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // grpbx
            // 
            this.grpbx.AccessibleDescription = null;
            this.grpbx.AccessibleName = null;
            resources.ApplyResources(this.grpbx, "grpbx");
            this.grpbx.BackgroundImage = null;
            this.grpbx.Controls.Add(this.lblUpgrade);
            this.grpbx.Controls.Add(this.btnYes);
            this.grpbx.Controls.Add(this.chkbxDontAsk);
            this.grpbx.Controls.Add(this.btnNo);
            this.grpbx.Font = null;
            this.grpbx.Name = "grpbx";
            this.grpbx.TabStop = false;
            // 
            // lblUpgrade
            // 
            this.lblUpgrade.AccessibleDescription = null;
            this.lblUpgrade.AccessibleName = null;
            resources.ApplyResources(this.lblUpgrade, "lblUpgrade");
            this.lblUpgrade.Font = null;
            this.lblUpgrade.Name = "lblUpgrade";
            // 
            // fclsUpgradeDccp
            // 
            this.AcceptButton = this.btnYes;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsUpgradeDccp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsUpgradeDccp_FormClosing);
            this.panel1.ResumeLayout(false);
            this.grpbx.ResumeLayout(false);
            this.grpbx.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.CheckBox chkbxDontAsk;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpbx;
        private System.Windows.Forms.Label lblUpgrade;
    }
}
