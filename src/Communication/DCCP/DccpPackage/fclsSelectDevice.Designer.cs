namespace EasyConnect.Communication.DCCP.DccpPackage
{
    partial class fclsSelectDevice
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsSelectDevice));
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpBx = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.lblSeries = new System.Windows.Forms.Label();
            this.cmbSeries = new System.Windows.Forms.ComboBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.grpBx.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpBx);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grpBx
            // 
            this.grpBx.Controls.Add(this.btnOk);
            this.grpBx.Controls.Add(this.cmbModel);
            this.grpBx.Controls.Add(this.lblSeries);
            this.grpBx.Controls.Add(this.cmbSeries);
            this.grpBx.Controls.Add(this.lblModel);
            resources.ApplyResources(this.grpBx, "grpBx");
            this.grpBx.Name = "grpBx";
            this.grpBx.TabStop = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cmbModel
            // 
            this.cmbModel.FormattingEnabled = true;
            resources.ApplyResources(this.cmbModel, "cmbModel");
            this.cmbModel.Name = "cmbModel";
            // 
            // lblSeries
            // 
            resources.ApplyResources(this.lblSeries, "lblSeries");
            this.lblSeries.Name = "lblSeries";
            // 
            // cmbSeries
            // 
            this.cmbSeries.FormattingEnabled = true;
            this.cmbSeries.Items.AddRange(new object[] {
            resources.GetString("cmbSeries.Items"),
            resources.GetString("cmbSeries.Items1"),
            resources.GetString("cmbSeries.Items2"),
            resources.GetString("cmbSeries.Items3"),
            resources.GetString("cmbSeries.Items4")});
            resources.ApplyResources(this.cmbSeries, "cmbSeries");
            this.cmbSeries.Name = "cmbSeries";
            this.cmbSeries.SelectedIndexChanged += new System.EventHandler(this.cmbSeries_SelectedIndexChanged);
            // 
            // lblModel
            // 
            resources.ApplyResources(this.lblModel, "lblModel");
            this.lblModel.Name = "lblModel";
            // 
            // fclsSelectDevice
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Name = "fclsSelectDevice";
            this.panel1.ResumeLayout(false);
            this.grpBx.ResumeLayout(false);
            this.grpBx.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.ComboBox cmbSeries;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblSeries;
        private System.Windows.Forms.GroupBox grpBx;
        private System.Windows.Forms.Button btnOk;
    }
}
