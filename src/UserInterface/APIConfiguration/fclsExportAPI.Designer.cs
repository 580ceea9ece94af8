namespace EasyConnect.UserInterface.APIConfiguration
{
    partial class fclsExportAPI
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
            this.mainSplitContr = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbBoxProtocol = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnExport = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.mainSplitContr.Panel1.SuspendLayout();
            this.mainSplitContr.Panel2.SuspendLayout();
            this.mainSplitContr.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainSplitContr
            // 
            this.mainSplitContr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainSplitContr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContr.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplitContr.IsSplitterFixed = true;
            this.mainSplitContr.Location = new System.Drawing.Point(0, 0);
            this.mainSplitContr.Name = "mainSplitContr";
            this.mainSplitContr.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplitContr.Panel1
            // 
            this.mainSplitContr.Panel1.Controls.Add(this.groupBox1);
            // 
            // mainSplitContr.Panel2
            // 
            this.mainSplitContr.Panel2.Controls.Add(this.btnExport);
            this.mainSplitContr.Panel2.Controls.Add(this.btnCancel);
            this.mainSplitContr.Size = new System.Drawing.Size(377, 97);
            this.mainSplitContr.SplitterDistance = 49;
            this.mainSplitContr.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbBoxProtocol);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(375, 47);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select API";
            // 
            // cmbBoxProtocol
            // 
            this.cmbBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxProtocol.FormattingEnabled = true;
            this.cmbBoxProtocol.Location = new System.Drawing.Point(80, 16);
            this.cmbBoxProtocol.Name = "cmbBoxProtocol";
            this.cmbBoxProtocol.Size = new System.Drawing.Size(283, 21);
            this.cmbBoxProtocol.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(288, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 33);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(209, 5);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 33);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // fclsExportAPI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 97);
            this.Controls.Add(this.mainSplitContr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fclsExportAPI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export API";
            this.mainSplitContr.Panel1.ResumeLayout(false);
            this.mainSplitContr.Panel2.ResumeLayout(false);
            this.mainSplitContr.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer mainSplitContr;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbBoxProtocol;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnExport;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
    }
}
