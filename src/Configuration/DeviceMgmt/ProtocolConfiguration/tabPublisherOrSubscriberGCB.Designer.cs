namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class tabPublisherOrSubscriberGCB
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabPublisherOrSubscriberGCB));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvGCB = new System.Windows.Forms.DataGridView();
            this.panGCBBtns = new System.Windows.Forms.Panel();
            this.btnModifyGCB = new System.Windows.Forms.Button();
            this.btnDelGCB = new System.Windows.Forms.Button();
            this.btnAddGCB = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGCB)).BeginInit();
            this.panGCBBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvGCB
            // 
            this.dgvGCB.AccessibleDescription = null;
            this.dgvGCB.AccessibleName = null;
            this.dgvGCB.AllowUserToAddRows = false;
            this.dgvGCB.AllowUserToDeleteRows = false;
            this.dgvGCB.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvGCB, "dgvGCB");
            this.dgvGCB.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGCB.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGCB.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGCB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGCB.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGCB.EnableHeadersVisualStyles = false;
            this.dgvGCB.Font = null;
            this.dgvGCB.Name = "dgvGCB";
            this.dgvGCB.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGCB.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGCB.RowHeadersVisible = false;
            this.dgvGCB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGCB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvGCB_MouseDown);
            // 
            // panGCBBtns
            // 
            this.panGCBBtns.AccessibleDescription = null;
            this.panGCBBtns.AccessibleName = null;
            resources.ApplyResources(this.panGCBBtns, "panGCBBtns");
            this.panGCBBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panGCBBtns.BackgroundImage = null;
            this.panGCBBtns.Controls.Add(this.btnModifyGCB);
            this.panGCBBtns.Controls.Add(this.btnDelGCB);
            this.panGCBBtns.Controls.Add(this.btnAddGCB);
            this.panGCBBtns.Font = null;
            this.panGCBBtns.Name = "panGCBBtns";
            // 
            // btnModifyGCB
            // 
            this.btnModifyGCB.AccessibleDescription = null;
            this.btnModifyGCB.AccessibleName = null;
            resources.ApplyResources(this.btnModifyGCB, "btnModifyGCB");
            this.btnModifyGCB.BackgroundImage = null;
            this.btnModifyGCB.Font = null;
            this.btnModifyGCB.Name = "btnModifyGCB";
            this.btnModifyGCB.UseVisualStyleBackColor = true;
            this.btnModifyGCB.Click += new System.EventHandler(this.btnModifyGCB_Click);
            // 
            // btnDelGCB
            // 
            this.btnDelGCB.AccessibleDescription = null;
            this.btnDelGCB.AccessibleName = null;
            resources.ApplyResources(this.btnDelGCB, "btnDelGCB");
            this.btnDelGCB.BackgroundImage = null;
            this.btnDelGCB.Font = null;
            this.btnDelGCB.Name = "btnDelGCB";
            this.btnDelGCB.UseVisualStyleBackColor = true;
            this.btnDelGCB.Click += new System.EventHandler(this.btnRemoveGCB_Click);
            // 
            // btnAddGCB
            // 
            this.btnAddGCB.AccessibleDescription = null;
            this.btnAddGCB.AccessibleName = null;
            resources.ApplyResources(this.btnAddGCB, "btnAddGCB");
            this.btnAddGCB.BackgroundImage = null;
            this.btnAddGCB.Font = null;
            this.btnAddGCB.Name = "btnAddGCB";
            this.btnAddGCB.UseVisualStyleBackColor = true;
            this.btnAddGCB.Click += new System.EventHandler(this.btnAddGCB_Click);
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
            // tabPublisherOrSubscriberGCB
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvGCB);
            this.Controls.Add(this.panGCBBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "tabPublisherOrSubscriberGCB";
            ((System.ComponentModel.ISupportInitialize)(this.dgvGCB)).EndInit();
            this.panGCBBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvGCB;
        private System.Windows.Forms.Panel panGCBBtns;
        private System.Windows.Forms.Button btnModifyGCB;
        private System.Windows.Forms.Button btnDelGCB;
        private System.Windows.Forms.Button btnAddGCB;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panTop;
    }
}
