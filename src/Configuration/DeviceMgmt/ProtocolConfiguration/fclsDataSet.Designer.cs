namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class fclsDataSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsDataSet));
            this.grpBxDataSet = new System.Windows.Forms.GroupBox();
            this.lstVwLNodeTags = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lblDataSet = new System.Windows.Forms.Label();
            this.pnlDSTop = new System.Windows.Forms.Panel();
            this.pnlDSWithDataType = new System.Windows.Forms.Panel();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.lblDT = new System.Windows.Forms.Label();
            this.pnlDSWithLDeviceLNode = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtDSName = new System.Windows.Forms.TextBox();
            this.cmbLNode = new System.Windows.Forms.ComboBox();
            this.lblLNode = new System.Windows.Forms.Label();
            this.lblLDevice = new System.Windows.Forms.Label();
            this.cmbLDevice = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpBxFCDAList = new System.Windows.Forms.GroupBox();
            this.lstVwFCDATags = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lblFCDAList = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.grpBxDataSet.SuspendLayout();
            this.pnlDSTop.SuspendLayout();
            this.pnlDSWithDataType.SuspendLayout();
            this.pnlDSWithLDeviceLNode.SuspendLayout();
            this.grpBxFCDAList.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBxDataSet
            // 
            this.grpBxDataSet.AccessibleDescription = null;
            this.grpBxDataSet.AccessibleName = null;
            resources.ApplyResources(this.grpBxDataSet, "grpBxDataSet");
            this.grpBxDataSet.BackgroundImage = null;
            this.grpBxDataSet.Controls.Add(this.lstVwLNodeTags);
            this.grpBxDataSet.Controls.Add(this.lblDataSet);
            this.grpBxDataSet.Controls.Add(this.pnlDSTop);
            this.grpBxDataSet.Font = null;
            this.grpBxDataSet.Name = "grpBxDataSet";
            this.grpBxDataSet.TabStop = false;
            // 
            // lstVwLNodeTags
            // 
            this.lstVwLNodeTags.AccessibleDescription = null;
            this.lstVwLNodeTags.AccessibleName = null;
            resources.ApplyResources(this.lstVwLNodeTags, "lstVwLNodeTags");
            this.lstVwLNodeTags.BackColor = System.Drawing.SystemColors.Window;
            this.lstVwLNodeTags.BackgroundImage = null;
            this.lstVwLNodeTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstVwLNodeTags.Font = null;
            this.lstVwLNodeTags.FullRowSelect = true;
            this.lstVwLNodeTags.GridLines = true;
            this.lstVwLNodeTags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwLNodeTags.Name = "lstVwLNodeTags";
            this.lstVwLNodeTags.UseCompatibleStateImageBehavior = false;
            this.lstVwLNodeTags.View = System.Windows.Forms.View.Details;
            this.lstVwLNodeTags.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstVwLNodeTags_ItemDrag);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // lblDataSet
            // 
            this.lblDataSet.AccessibleDescription = null;
            this.lblDataSet.AccessibleName = null;
            resources.ApplyResources(this.lblDataSet, "lblDataSet");
            this.lblDataSet.Font = null;
            this.lblDataSet.Name = "lblDataSet";
            // 
            // pnlDSTop
            // 
            this.pnlDSTop.AccessibleDescription = null;
            this.pnlDSTop.AccessibleName = null;
            resources.ApplyResources(this.pnlDSTop, "pnlDSTop");
            this.pnlDSTop.BackgroundImage = null;
            this.pnlDSTop.Controls.Add(this.pnlDSWithDataType);
            this.pnlDSTop.Controls.Add(this.pnlDSWithLDeviceLNode);
            this.pnlDSTop.Font = null;
            this.pnlDSTop.Name = "pnlDSTop";
            // 
            // pnlDSWithDataType
            // 
            this.pnlDSWithDataType.AccessibleDescription = null;
            this.pnlDSWithDataType.AccessibleName = null;
            resources.ApplyResources(this.pnlDSWithDataType, "pnlDSWithDataType");
            this.pnlDSWithDataType.BackgroundImage = null;
            this.pnlDSWithDataType.Controls.Add(this.cmbDataType);
            this.pnlDSWithDataType.Controls.Add(this.lblDT);
            this.pnlDSWithDataType.Font = null;
            this.pnlDSWithDataType.Name = "pnlDSWithDataType";
            // 
            // cmbDataType
            // 
            this.cmbDataType.AccessibleDescription = null;
            this.cmbDataType.AccessibleName = null;
            resources.ApplyResources(this.cmbDataType, "cmbDataType");
            this.cmbDataType.BackgroundImage = null;
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.Font = null;
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // lblDT
            // 
            this.lblDT.AccessibleDescription = null;
            this.lblDT.AccessibleName = null;
            resources.ApplyResources(this.lblDT, "lblDT");
            this.lblDT.Font = null;
            this.lblDT.Name = "lblDT";
            // 
            // pnlDSWithLDeviceLNode
            // 
            this.pnlDSWithLDeviceLNode.AccessibleDescription = null;
            this.pnlDSWithLDeviceLNode.AccessibleName = null;
            resources.ApplyResources(this.pnlDSWithLDeviceLNode, "pnlDSWithLDeviceLNode");
            this.pnlDSWithLDeviceLNode.BackgroundImage = null;
            this.pnlDSWithLDeviceLNode.Controls.Add(this.lblName);
            this.pnlDSWithLDeviceLNode.Controls.Add(this.txtDSName);
            this.pnlDSWithLDeviceLNode.Controls.Add(this.cmbLNode);
            this.pnlDSWithLDeviceLNode.Controls.Add(this.lblLNode);
            this.pnlDSWithLDeviceLNode.Controls.Add(this.lblLDevice);
            this.pnlDSWithLDeviceLNode.Controls.Add(this.cmbLDevice);
            this.pnlDSWithLDeviceLNode.Font = null;
            this.pnlDSWithLDeviceLNode.Name = "pnlDSWithLDeviceLNode";
            // 
            // lblName
            // 
            this.lblName.AccessibleDescription = null;
            this.lblName.AccessibleName = null;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Font = null;
            this.lblName.Name = "lblName";
            // 
            // txtDSName
            // 
            this.txtDSName.AccessibleDescription = null;
            this.txtDSName.AccessibleName = null;
            resources.ApplyResources(this.txtDSName, "txtDSName");
            this.txtDSName.BackgroundImage = null;
            this.txtDSName.Font = null;
            this.txtDSName.Name = "txtDSName";
            // 
            // cmbLNode
            // 
            this.cmbLNode.AccessibleDescription = null;
            this.cmbLNode.AccessibleName = null;
            resources.ApplyResources(this.cmbLNode, "cmbLNode");
            this.cmbLNode.BackgroundImage = null;
            this.cmbLNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLNode.Font = null;
            this.cmbLNode.FormattingEnabled = true;
            this.cmbLNode.Name = "cmbLNode";
            this.cmbLNode.SelectionChangeCommitted += new System.EventHandler(this.cmbLNode_SelectionChangeCommitted);
            // 
            // lblLNode
            // 
            this.lblLNode.AccessibleDescription = null;
            this.lblLNode.AccessibleName = null;
            resources.ApplyResources(this.lblLNode, "lblLNode");
            this.lblLNode.Font = null;
            this.lblLNode.Name = "lblLNode";
            // 
            // lblLDevice
            // 
            this.lblLDevice.AccessibleDescription = null;
            this.lblLDevice.AccessibleName = null;
            resources.ApplyResources(this.lblLDevice, "lblLDevice");
            this.lblLDevice.Font = null;
            this.lblLDevice.Name = "lblLDevice";
            // 
            // cmbLDevice
            // 
            this.cmbLDevice.AccessibleDescription = null;
            this.cmbLDevice.AccessibleName = null;
            resources.ApplyResources(this.cmbLDevice, "cmbLDevice");
            this.cmbLDevice.BackgroundImage = null;
            this.cmbLDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLDevice.Font = null;
            this.cmbLDevice.FormattingEnabled = true;
            this.cmbLDevice.Name = "cmbLDevice";
            this.cmbLDevice.SelectionChangeCommitted += new System.EventHandler(this.cmbLDevice_SelectionChangeCommitted);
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
            // grpBxFCDAList
            // 
            this.grpBxFCDAList.AccessibleDescription = null;
            this.grpBxFCDAList.AccessibleName = null;
            resources.ApplyResources(this.grpBxFCDAList, "grpBxFCDAList");
            this.grpBxFCDAList.BackgroundImage = null;
            this.grpBxFCDAList.Controls.Add(this.lstVwFCDATags);
            this.grpBxFCDAList.Controls.Add(this.lblFCDAList);
            this.grpBxFCDAList.Font = null;
            this.grpBxFCDAList.Name = "grpBxFCDAList";
            this.grpBxFCDAList.TabStop = false;
            // 
            // lstVwFCDATags
            // 
            this.lstVwFCDATags.AccessibleDescription = null;
            this.lstVwFCDATags.AccessibleName = null;
            resources.ApplyResources(this.lstVwFCDATags, "lstVwFCDATags");
            this.lstVwFCDATags.AllowDrop = true;
            this.lstVwFCDATags.BackgroundImage = null;
            this.lstVwFCDATags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lstVwFCDATags.Font = null;
            this.lstVwFCDATags.FullRowSelect = true;
            this.lstVwFCDATags.GridLines = true;
            this.lstVwFCDATags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwFCDATags.Name = "lstVwFCDATags";
            this.lstVwFCDATags.UseCompatibleStateImageBehavior = false;
            this.lstVwFCDATags.View = System.Windows.Forms.View.Details;
            this.lstVwFCDATags.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstVwFCDATags_MouseUp);
            this.lstVwFCDATags.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstVwFCDATags_DragDrop);
            this.lstVwFCDATags.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstVwFCDATags_DragEnter);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // lblFCDAList
            // 
            this.lblFCDAList.AccessibleDescription = null;
            this.lblFCDAList.AccessibleName = null;
            resources.ApplyResources(this.lblFCDAList, "lblFCDAList");
            this.lblFCDAList.Font = null;
            this.lblFCDAList.Name = "lblFCDAList";
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleDescription = null;
            this.btnAdd.AccessibleName = null;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackgroundImage = null;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnAdd.Font = null;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // fclsDataSet
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grpBxFCDAList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpBxDataSet);
            this.Controls.Add(this.btnOK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsDataSet";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.grpBxDataSet.ResumeLayout(false);
            this.grpBxDataSet.PerformLayout();
            this.pnlDSTop.ResumeLayout(false);
            this.pnlDSWithDataType.ResumeLayout(false);
            this.pnlDSWithDataType.PerformLayout();
            this.pnlDSWithLDeviceLNode.ResumeLayout(false);
            this.pnlDSWithLDeviceLNode.PerformLayout();
            this.grpBxFCDAList.ResumeLayout(false);
            this.grpBxFCDAList.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpBxDataSet;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.TextBox txtDSName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cmbLNode;
        private System.Windows.Forms.GroupBox grpBxFCDAList;
        private System.Windows.Forms.Label lblDataSet;
        private System.Windows.Forms.Label lblFCDAList;
        private System.Windows.Forms.Label lblLNode;
        private System.Windows.Forms.ListView lstVwLNodeTags;
        public System.Windows.Forms.ListView lstVwFCDATags;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblLDevice;
        private System.Windows.Forms.ComboBox cmbLDevice;
        private System.Windows.Forms.Panel pnlDSTop;
        private System.Windows.Forms.Panel pnlDSWithLDeviceLNode;
        private System.Windows.Forms.Panel pnlDSWithDataType;
        private System.Windows.Forms.ComboBox cmbDataType;
        private System.Windows.Forms.Label lblDT;
    }
}
