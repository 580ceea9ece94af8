namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class tabAddress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabAddress));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvAddress = new System.Windows.Forms.DataGridView();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.btnRemoveAddress = new System.Windows.Forms.Button();
            this.btnModifyAddress = new System.Windows.Forms.Button();
            this.btnAddAddress = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddress)).BeginInit();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAddress
            // 
            this.dgvAddress.AccessibleDescription = null;
            this.dgvAddress.AccessibleName = null;
            this.dgvAddress.AllowUserToAddRows = false;
            this.dgvAddress.AllowUserToDeleteRows = false;
            this.dgvAddress.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAddress, "dgvAddress");
            this.dgvAddress.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvAddress.BackgroundImage = null;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAddress.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvAddress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.Lime;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAddress.DefaultCellStyle = defaultCellStyle;
            this.dgvAddress.EnableHeadersVisualStyles = false;
            this.dgvAddress.Font = null;
            this.dgvAddress.Name = "dgvAddress";
            this.dgvAddress.ReadOnly = true;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            rowHeaderCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAddress.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.dgvAddress.RowHeadersVisible = false;
            this.dgvAddress.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // pnlBtns
            // 
            this.pnlBtns.AccessibleDescription = null;
            this.pnlBtns.AccessibleName = null;
            resources.ApplyResources(this.pnlBtns, "pnlBtns");
            this.pnlBtns.BackgroundImage = null;
            this.pnlBtns.Controls.Add(this.btnRemoveAddress);
            this.pnlBtns.Controls.Add(this.btnModifyAddress);
            this.pnlBtns.Controls.Add(this.btnAddAddress);
            this.pnlBtns.Font = null;
            this.pnlBtns.Name = "pnlBtns";
            // 
            // btnRemoveAddress
            // 
            this.btnRemoveAddress.AccessibleDescription = null;
            this.btnRemoveAddress.AccessibleName = null;
            resources.ApplyResources(this.btnRemoveAddress, "btnRemoveAddress");
            this.btnRemoveAddress.BackgroundImage = null;
            this.btnRemoveAddress.Font = null;
            this.btnRemoveAddress.Name = "btnRemoveAddress";
            this.btnRemoveAddress.UseVisualStyleBackColor = true;
            this.btnRemoveAddress.Click += new System.EventHandler(this.btnRemoveAddress_Click);
            // 
            // btnModifyAddress
            // 
            this.btnModifyAddress.AccessibleDescription = null;
            this.btnModifyAddress.AccessibleName = null;
            resources.ApplyResources(this.btnModifyAddress, "btnModifyAddress");
            this.btnModifyAddress.BackgroundImage = null;
            this.btnModifyAddress.Font = null;
            this.btnModifyAddress.Name = "btnModifyAddress";
            this.btnModifyAddress.UseVisualStyleBackColor = true;
            this.btnModifyAddress.Click += new System.EventHandler(this.btnModifyAddress_Click);
            // 
            // btnAddAddress
            // 
            this.btnAddAddress.AccessibleDescription = null;
            this.btnAddAddress.AccessibleName = null;
            resources.ApplyResources(this.btnAddAddress, "btnAddAddress");
            this.btnAddAddress.BackgroundImage = null;
            this.btnAddAddress.Font = null;
            this.btnAddAddress.Name = "btnAddAddress";
            this.btnAddAddress.UseVisualStyleBackColor = true;
            this.btnAddAddress.Click += new System.EventHandler(this.btnAddAddress_Click);
            // 
            // panBtm
            // 
            this.panBtm.AccessibleDescription = null;
            this.panBtm.AccessibleName = null;
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.BackgroundImage = null;
            this.panBtm.Font = null;
            this.panBtm.Name = "panBtm";
            // 
            // panRight
            // 
            this.panRight.AccessibleDescription = null;
            this.panRight.AccessibleName = null;
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.BackgroundImage = null;
            this.panRight.Font = null;
            this.panRight.Name = "panRight";
            // 
            // panLeft
            // 
            this.panLeft.AccessibleDescription = null;
            this.panLeft.AccessibleName = null;
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.BackgroundImage = null;
            this.panLeft.Font = null;
            this.panLeft.Name = "panLeft";
            // 
            // panTop
            // 
            this.panTop.AccessibleDescription = null;
            this.panTop.AccessibleName = null;
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BackgroundImage = null;
            this.panTop.Font = null;
            this.panTop.Name = "panTop";
            // 
            // tabAddress
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvAddress);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "tabAddress";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddress)).EndInit();
            this.pnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvAddress;
        private System.Windows.Forms.Panel pnlBtns;
        private System.Windows.Forms.Button btnRemoveAddress;
        private System.Windows.Forms.Button btnModifyAddress;
        private System.Windows.Forms.Button btnAddAddress;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panTop;
    }
}
