namespace EasyConnect.UserInterface.Configuration.ParamAndTabForm
{
    partial class fclsCertificates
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsCertificates));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvCertificates = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvCipherSuite = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCert = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpBox2 = new System.Windows.Forms.GroupBox();
            this.lblChnl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCertificates)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCipherSuite)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.grpBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvCertificates
            // 
            this.dgvCertificates.AccessibleDescription = null;
            this.dgvCertificates.AccessibleName = null;
            this.dgvCertificates.AllowUserToAddRows = false;
            this.dgvCertificates.AllowUserToDeleteRows = false;
            this.dgvCertificates.AllowUserToOrderColumns = true;
            this.dgvCertificates.AllowUserToResizeColumns = false;
            this.dgvCertificates.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCertificates, "dgvCertificates");
            this.dgvCertificates.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCertificates.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCertificates.BackgroundImage = null;
            this.dgvCertificates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCertificates.ColumnHeadersVisible = false;
            this.dgvCertificates.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCertificates.Font = null;
            this.dgvCertificates.MultiSelect = false;
            this.dgvCertificates.Name = "dgvCertificates";
            this.dgvCertificates.ReadOnly = true;
            this.dgvCertificates.RowHeadersVisible = false;
            this.dgvCertificates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.dgvCipherSuite);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnGenerate);
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.grpBox2);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // dgvCipherSuite
            // 
            this.dgvCipherSuite.AccessibleDescription = null;
            this.dgvCipherSuite.AccessibleName = null;
            this.dgvCipherSuite.AllowUserToAddRows = false;
            this.dgvCipherSuite.AllowUserToDeleteRows = false;
            this.dgvCipherSuite.AllowUserToOrderColumns = true;
            this.dgvCipherSuite.AllowUserToResizeColumns = false;
            this.dgvCipherSuite.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCipherSuite, "dgvCipherSuite");
            this.dgvCipherSuite.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCipherSuite.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCipherSuite.BackgroundImage = null;
            this.dgvCipherSuite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCipherSuite.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCipherSuite.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCipherSuite.Font = null;
            this.dgvCipherSuite.Name = "dgvCipherSuite";
            this.dgvCipherSuite.RowHeadersVisible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.lblCert);
            this.groupBox1.Controls.Add(this.dgvCertificates);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblCert
            // 
            this.lblCert.AccessibleDescription = null;
            this.lblCert.AccessibleName = null;
            resources.ApplyResources(this.lblCert, "lblCert");
            this.lblCert.Font = null;
            this.lblCert.Name = "lblCert";
            // 
            // btnImport
            // 
            this.btnImport.AccessibleDescription = null;
            this.btnImport.AccessibleName = null;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.BackgroundImage = null;
            this.btnImport.Font = null;
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.AccessibleDescription = null;
            this.btnGenerate.AccessibleName = null;
            resources.ApplyResources(this.btnGenerate, "btnGenerate");
            this.btnGenerate.BackgroundImage = null;
            this.btnGenerate.Font = null;
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnExport
            // 
            this.btnExport.AccessibleDescription = null;
            this.btnExport.AccessibleName = null;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.BackgroundImage = null;
            this.btnExport.Font = null;
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpBox2
            // 
            this.grpBox2.AccessibleDescription = null;
            this.grpBox2.AccessibleName = null;
            resources.ApplyResources(this.grpBox2, "grpBox2");
            this.grpBox2.BackgroundImage = null;
            this.grpBox2.Controls.Add(this.lblChnl);
            this.grpBox2.Font = null;
            this.grpBox2.Name = "grpBox2";
            this.grpBox2.TabStop = false;
            // 
            // lblChnl
            // 
            this.lblChnl.AccessibleDescription = null;
            this.lblChnl.AccessibleName = null;
            resources.ApplyResources(this.lblChnl, "lblChnl");
            this.lblChnl.Font = null;
            this.lblChnl.Name = "lblChnl";
            // 
            // fclsCertificates
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsCertificates";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsCertificates_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCertificates)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCipherSuite)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgvCertificates;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Label lblCert;
        private System.Windows.Forms.Label lblChnl;
        private System.Windows.Forms.DataGridView dgvCipherSuite;
        private System.Windows.Forms.GroupBox grpBox2;
    }
}
