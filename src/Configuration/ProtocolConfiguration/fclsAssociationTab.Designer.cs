namespace EasyConnect.Configuration.ProtocolConfiguration
{
    partial class fclsAssociationTab
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsAssociationTab));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnAddAssociation = new System.Windows.Forms.Button();
            this.dgvAssociation = new System.Windows.Forms.DataGridView();
            this.panGCBBtns = new System.Windows.Forms.Panel();
            this.btnDelAssociation = new System.Windows.Forms.Button();
            this.btnModAssociation = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssociation)).BeginInit();
            this.panGCBBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddAssociation
            // 
            resources.ApplyResources(this.btnAddAssociation, "btnAddAssociation");
            this.btnAddAssociation.Name = "btnAddAssociation";
            this.btnAddAssociation.UseVisualStyleBackColor = true;
            this.btnAddAssociation.Click += new System.EventHandler(this.btnAddAssociation_Click);
            // 
            // dgvAssociation
            // 
            this.dgvAssociation.AllowUserToAddRows = false;
            this.dgvAssociation.AllowUserToDeleteRows = false;
            this.dgvAssociation.AllowUserToResizeRows = false;
            this.dgvAssociation.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAssociation.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAssociation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAssociation.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvAssociation, "dgvAssociation");
            this.dgvAssociation.EnableHeadersVisualStyles = false;
            this.dgvAssociation.Name = "dgvAssociation";
            this.dgvAssociation.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAssociation.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAssociation.RowHeadersVisible = false;
            this.dgvAssociation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // panGCBBtns
            // 
            this.panGCBBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panGCBBtns.Controls.Add(this.btnDelAssociation);
            this.panGCBBtns.Controls.Add(this.btnModAssociation);
            this.panGCBBtns.Controls.Add(this.btnAddAssociation);
            resources.ApplyResources(this.panGCBBtns, "panGCBBtns");
            this.panGCBBtns.Name = "panGCBBtns";
            // 
            // btnDelAssociation
            // 
            resources.ApplyResources(this.btnDelAssociation, "btnDelAssociation");
            this.btnDelAssociation.Name = "btnDelAssociation";
            this.btnDelAssociation.UseVisualStyleBackColor = true;
            this.btnDelAssociation.Click += new System.EventHandler(this.btnDelAssociation_Click);
            // 
            // btnModAssociation
            // 
            resources.ApplyResources(this.btnModAssociation, "btnModAssociation");
            this.btnModAssociation.Name = "btnModAssociation";
            this.btnModAssociation.UseVisualStyleBackColor = true;
            this.btnModAssociation.Click += new System.EventHandler(this.btnModifyAssociation_Click);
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
            // fclsAssociationTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.dgvAssociation);
            this.Controls.Add(this.panGCBBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsAssociationTab";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssociation)).EndInit();
            this.panGCBBtns.ResumeLayout(false);
            this.panGCBBtns.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAddAssociation;
        private System.Windows.Forms.DataGridView dgvAssociation;
        private System.Windows.Forms.Panel panGCBBtns;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Button btnModAssociation;
        private System.Windows.Forms.Button btnDelAssociation;
        private EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.ProtocolConfigCtrlr protocolConfigCtrlr;
        private EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSSlaveStation station;
        private System.Resources.ResourceManager resource;
        public System.Collections.Generic.List<string> addedObisList = new System.Collections.Generic.List<string>();
    }
}
