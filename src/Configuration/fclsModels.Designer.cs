namespace EasyConnect.Configuration
{
    partial class fclsModels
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsModels));
            this.lblNewConfig = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbOthers = new System.Windows.Forms.RadioButton();
            this.rbSYNC = new System.Windows.Forms.RadioButton();
            this.grpBoxSeries = new System.Windows.Forms.GroupBox();
            this.grpModels = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNewConfig
            // 
            resources.ApplyResources(this.lblNewConfig, "lblNewConfig");
            this.lblNewConfig.BackColor = System.Drawing.Color.Transparent;
            this.lblNewConfig.Name = "lblNewConfig";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.rbOthers);
            this.groupBox1.Controls.Add(this.rbSYNC);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbOthers
            // 
            resources.ApplyResources(this.rbOthers, "rbOthers");
            this.rbOthers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbOthers.Name = "rbOthers";
            this.rbOthers.TabStop = true;
            this.rbOthers.Tag = "OTHER";
            this.rbOthers.UseVisualStyleBackColor = true;
            this.rbOthers.CheckedChanged += new System.EventHandler(this.mainRadio_CheckedChanged);
            // 
            // rbSYNC
            // 
            resources.ApplyResources(this.rbSYNC, "rbSYNC");
            this.rbSYNC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbSYNC.Name = "rbSYNC";
            this.rbSYNC.Tag = "SYNC";
            this.rbSYNC.UseVisualStyleBackColor = true;
            this.rbSYNC.CheckedChanged += new System.EventHandler(this.mainRadio_CheckedChanged);
            // 
            // grpBoxSeries
            // 
            this.grpBoxSeries.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.grpBoxSeries, "grpBoxSeries");
            this.grpBoxSeries.Name = "grpBoxSeries";
            this.grpBoxSeries.TabStop = false;
            // 
            // grpModels
            // 
            this.grpModels.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.grpModels, "grpModels");
            this.grpModels.Name = "grpModels";
            this.grpModels.TabStop = false;
            // 
            // fclsModels
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpModels);
            this.Controls.Add(this.grpBoxSeries);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblNewConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsModels";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNewConfig;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbOthers;
        private System.Windows.Forms.RadioButton rbSYNC;
        private System.Windows.Forms.GroupBox grpBoxSeries;
        private System.Windows.Forms.GroupBox grpModels;
    }
}
