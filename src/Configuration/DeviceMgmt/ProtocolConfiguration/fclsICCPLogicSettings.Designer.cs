namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class fclsICCPLogicSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsICCPLogicSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvLogicParams = new System.Windows.Forms.DataGridView();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicParams)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AccessibleDescription = null;
            this.pnlButtons.AccessibleName = null;
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.BackgroundImage = null;
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Font = null;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dgvLogicParams
            // 
            this.dgvLogicParams.AccessibleDescription = null;
            this.dgvLogicParams.AccessibleName = null;
            this.dgvLogicParams.AllowUserToAddRows = false;
            this.dgvLogicParams.AllowUserToDeleteRows = false;
            this.dgvLogicParams.AllowUserToOrderColumns = true;
            this.dgvLogicParams.AllowUserToResizeColumns = false;
            this.dgvLogicParams.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvLogicParams, "dgvLogicParams");
            this.dgvLogicParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLogicParams.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvLogicParams.BackgroundImage = null;
            this.dgvLogicParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLogicParams.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLogicParams.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLogicParams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvLogicParams.Font = null;
            this.dgvLogicParams.Name = "dgvLogicParams";
            this.dgvLogicParams.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvLogicParams.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLogicParams.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvLogicParams_MouseDown);
            this.dgvLogicParams.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellLeave);
            this.dgvLogicParams.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_RowLeave);
            this.dgvLogicParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellEndEdit);
            this.dgvLogicParams.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellClick);
            this.dgvLogicParams.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLogicParams_EditingControlShowing);
            this.dgvLogicParams.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLogicParams_DataError);
            // 
            // fclsICCPLogicSettings
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvLogicParams);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Font = null;
            this.Icon = null;
            this.Name = "fclsICCPLogicSettings";
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicParams)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgvLogicParams;
    }
}
