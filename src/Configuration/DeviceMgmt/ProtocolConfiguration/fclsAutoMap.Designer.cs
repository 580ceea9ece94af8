namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class fclsAutoMap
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsAutoMap));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtSlaveChannel = new System.Windows.Forms.TextBox();
            this.txtMasterNode = new System.Windows.Forms.TextBox();
            this.txtMasterChannel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbSlaveList = new System.Windows.Forms.ComboBox();
            this.dgvMapType = new System.Windows.Forms.DataGridView();
            this.colSourceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestinationTypes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddressParam1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlMappingBtns = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlDGV = new System.Windows.Forms.Panel();
            this.pnlMapTop = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnnlTop = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMapType)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlMappingBtns.SuspendLayout();
            this.pnlDGV.SuspendLayout();
            this.pnlMapTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSlaveChannel
            // 
            this.txtSlaveChannel.AccessibleDescription = null;
            this.txtSlaveChannel.AccessibleName = null;
            resources.ApplyResources(this.txtSlaveChannel, "txtSlaveChannel");
            this.txtSlaveChannel.BackgroundImage = null;
            this.txtSlaveChannel.Font = null;
            this.txtSlaveChannel.Name = "txtSlaveChannel";
            // 
            // txtMasterNode
            // 
            this.txtMasterNode.AccessibleDescription = null;
            this.txtMasterNode.AccessibleName = null;
            resources.ApplyResources(this.txtMasterNode, "txtMasterNode");
            this.txtMasterNode.BackgroundImage = null;
            this.txtMasterNode.Font = null;
            this.txtMasterNode.Name = "txtMasterNode";
            // 
            // txtMasterChannel
            // 
            this.txtMasterChannel.AccessibleDescription = null;
            this.txtMasterChannel.AccessibleName = null;
            resources.ApplyResources(this.txtMasterChannel, "txtMasterChannel");
            this.txtMasterChannel.BackgroundImage = null;
            this.txtMasterChannel.Font = null;
            this.txtMasterChannel.Name = "txtMasterChannel";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmbSlaveList
            // 
            this.cmbSlaveList.AccessibleDescription = null;
            this.cmbSlaveList.AccessibleName = null;
            resources.ApplyResources(this.cmbSlaveList, "cmbSlaveList");
            this.cmbSlaveList.BackgroundImage = null;
            this.cmbSlaveList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlaveList.Font = null;
            this.cmbSlaveList.FormattingEnabled = true;
            this.cmbSlaveList.Name = "cmbSlaveList";
            this.cmbSlaveList.SelectedIndexChanged += new System.EventHandler(this.cmbSlaveList_SelectedIndexChanged);
            // 
            // dgvMapType
            // 
            this.dgvMapType.AccessibleDescription = null;
            this.dgvMapType.AccessibleName = null;
            this.dgvMapType.AllowUserToAddRows = false;
            this.dgvMapType.AllowUserToDeleteRows = false;
            this.dgvMapType.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvMapType, "dgvMapType");
            this.dgvMapType.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMapType.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMapType.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMapType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMapType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSourceType,
            this.colDestinationTypes,
            this.colAddressParam1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMapType.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMapType.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMapType.EnableHeadersVisualStyles = false;
            this.dgvMapType.Font = null;
            this.dgvMapType.Name = "dgvMapType";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMapType.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvMapType.RowHeadersVisible = false;
            this.dgvMapType.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMapType_CellLeave);
            this.dgvMapType.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMapType_CellEndEdit);
            this.dgvMapType.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMapType_EditingControlShowing);
            this.dgvMapType.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMapType_DataError);
            // 
            // colSourceType
            // 
            this.colSourceType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colSourceType, "colSourceType");
            this.colSourceType.Name = "colSourceType";
            this.colSourceType.ReadOnly = true;
            this.colSourceType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDestinationTypes
            // 
            this.colDestinationTypes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colDestinationTypes, "colDestinationTypes");
            this.colDestinationTypes.Name = "colDestinationTypes";
            this.colDestinationTypes.ReadOnly = true;
            this.colDestinationTypes.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDestinationTypes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colAddressParam1
            // 
            this.colAddressParam1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colAddressParam1, "colAddressParam1");
            this.colAddressParam1.Name = "colAddressParam1";
            this.colAddressParam1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.Controls.Add(this.txtSlaveChannel);
            this.pnlTop.Controls.Add(this.label6);
            this.pnlTop.Controls.Add(this.cmbSlaveList);
            this.pnlTop.Controls.Add(this.label4);
            this.pnlTop.Controls.Add(this.txtMasterChannel);
            this.pnlTop.Controls.Add(this.label5);
            this.pnlTop.Controls.Add(this.txtMasterNode);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlMappingBtns
            // 
            this.pnlMappingBtns.AccessibleDescription = null;
            this.pnlMappingBtns.AccessibleName = null;
            resources.ApplyResources(this.pnlMappingBtns, "pnlMappingBtns");
            this.pnlMappingBtns.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMappingBtns.BackgroundImage = null;
            this.pnlMappingBtns.Controls.Add(this.btnCancel);
            this.pnlMappingBtns.Controls.Add(this.btnOK);
            this.pnlMappingBtns.Font = null;
            this.pnlMappingBtns.Name = "pnlMappingBtns";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlDGV
            // 
            this.pnlDGV.AccessibleDescription = null;
            this.pnlDGV.AccessibleName = null;
            resources.ApplyResources(this.pnlDGV, "pnlDGV");
            this.pnlDGV.BackgroundImage = null;
            this.pnlDGV.Controls.Add(this.dgvMapType);
            this.pnlDGV.Controls.Add(this.pnlMapTop);
            this.pnlDGV.Font = null;
            this.pnlDGV.Name = "pnlDGV";
            // 
            // pnlMapTop
            // 
            this.pnlMapTop.AccessibleDescription = null;
            this.pnlMapTop.AccessibleName = null;
            resources.ApplyResources(this.pnlMapTop, "pnlMapTop");
            this.pnlMapTop.BackgroundImage = null;
            this.pnlMapTop.Controls.Add(this.label2);
            this.pnlMapTop.Name = "pnlMapTop";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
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
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnnlTop
            // 
            this.pnnlTop.AccessibleDescription = null;
            this.pnnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnnlTop, "pnnlTop");
            this.pnnlTop.BackgroundImage = null;
            this.pnnlTop.Font = null;
            this.pnnlTop.Name = "pnnlTop";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.pnlDGV);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // fclsAutoMap
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlMappingBtns);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnnlTop);
            this.Controls.Add(this.pnlLeft);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsAutoMap";
            ((System.ComponentModel.ISupportInitialize)(this.dgvMapType)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlMappingBtns.ResumeLayout(false);
            this.pnlDGV.ResumeLayout(false);
            this.pnlMapTop.ResumeLayout(false);
            this.pnlMapTop.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox txtSlaveChannel;
        private System.Windows.Forms.TextBox txtMasterNode;
        private System.Windows.Forms.TextBox txtMasterChannel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbSlaveList;
        private System.Windows.Forms.DataGridView dgvMapType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDestinationTypes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddressParam1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlMappingBtns;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlDGV;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlMapTop;
        private System.Windows.Forms.Panel pnnlTop;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    }
}
