namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class tabNodeData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabNodeData));
            this.btnEditData = new System.Windows.Forms.Button();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.treeVwNodeData = new System.Windows.Forms.TreeView();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEditData
            // 
            resources.ApplyResources(this.btnEditData, "btnEditData");
            this.btnEditData.Name = "btnEditData";
            this.btnEditData.UseVisualStyleBackColor = true;
            this.btnEditData.Click += new System.EventHandler(this.btnEditData_Click);
            // 
            // pnlBtns
            // 
            this.pnlBtns.Controls.Add(this.btnEditData);
            resources.ApplyResources(this.pnlBtns, "pnlBtns");
            this.pnlBtns.Name = "pnlBtns";
            // 
            // panBtm
            // 
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.Name = "panBtm";
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Name = "panLeft";
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // treeVwNodeData
            // 
            resources.ApplyResources(this.treeVwNodeData, "treeVwNodeData");
            this.treeVwNodeData.Name = "treeVwNodeData";
            // 
            // tabNodeData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.treeVwNodeData);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "tabNodeData";
            this.pnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnEditData;
        private System.Windows.Forms.Panel pnlBtns;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panTop;
        internal System.Windows.Forms.TreeView treeVwNodeData;
    }
}
