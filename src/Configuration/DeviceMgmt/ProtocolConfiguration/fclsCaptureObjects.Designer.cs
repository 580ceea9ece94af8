namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class fclsCaptureObjects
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsCaptureObjects));
            this.grpBxDataSet = new System.Windows.Forms.GroupBox();
            this.lstVwAttributes = new System.Windows.Forms.ListView();
            this.colAttributes = new System.Windows.Forms.ColumnHeader();
            this.pnlOBISCode = new System.Windows.Forms.Panel();
            this.txtBxIClass = new System.Windows.Forms.TextBox();
            this.lblIClass = new System.Windows.Forms.Label();
            this.cmbOBISCode = new System.Windows.Forms.ComboBox();
            this.lblOBISCode = new System.Windows.Forms.Label();
            this.lblCaptureObjects = new System.Windows.Forms.Label();
            this.pnlDSTop = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpBxFCDAList = new System.Windows.Forms.GroupBox();
            this.lstVwCaptureObjects = new System.Windows.Forms.ListView();
            this.colOBIS = new System.Windows.Forms.ColumnHeader();
            this.colICLASS = new System.Windows.Forms.ColumnHeader();
            this.colAttributeName = new System.Windows.Forms.ColumnHeader();
            this.colAttribValue = new System.Windows.Forms.ColumnHeader();
            this.lblCaptureObjectsList = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.grpBxDataSet.SuspendLayout();
            this.pnlOBISCode.SuspendLayout();
            this.grpBxFCDAList.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBxDataSet
            // 
            this.grpBxDataSet.AccessibleDescription = null;
            this.grpBxDataSet.AccessibleName = null;
            resources.ApplyResources(this.grpBxDataSet, "grpBxDataSet");
            this.grpBxDataSet.BackgroundImage = null;
            this.grpBxDataSet.Controls.Add(this.lstVwAttributes);
            this.grpBxDataSet.Controls.Add(this.pnlOBISCode);
            this.grpBxDataSet.Controls.Add(this.lblCaptureObjects);
            this.grpBxDataSet.Controls.Add(this.pnlDSTop);
            this.grpBxDataSet.Font = null;
            this.grpBxDataSet.Name = "grpBxDataSet";
            this.grpBxDataSet.TabStop = false;
            // 
            // lstVwAttributes
            // 
            this.lstVwAttributes.AccessibleDescription = null;
            this.lstVwAttributes.AccessibleName = null;
            resources.ApplyResources(this.lstVwAttributes, "lstVwAttributes");
            this.lstVwAttributes.BackColor = System.Drawing.SystemColors.Window;
            this.lstVwAttributes.BackgroundImage = null;
            this.lstVwAttributes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAttributes});
            this.lstVwAttributes.Font = null;
            this.lstVwAttributes.FullRowSelect = true;
            this.lstVwAttributes.GridLines = true;
            this.lstVwAttributes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwAttributes.Name = "lstVwAttributes";
            this.lstVwAttributes.UseCompatibleStateImageBehavior = false;
            this.lstVwAttributes.View = System.Windows.Forms.View.Details;
            // 
            // colAttributes
            // 
            resources.ApplyResources(this.colAttributes, "colAttributes");
            // 
            // pnlOBISCode
            // 
            this.pnlOBISCode.AccessibleDescription = null;
            this.pnlOBISCode.AccessibleName = null;
            resources.ApplyResources(this.pnlOBISCode, "pnlOBISCode");
            this.pnlOBISCode.BackgroundImage = null;
            this.pnlOBISCode.Controls.Add(this.txtBxIClass);
            this.pnlOBISCode.Controls.Add(this.lblIClass);
            this.pnlOBISCode.Controls.Add(this.cmbOBISCode);
            this.pnlOBISCode.Controls.Add(this.lblOBISCode);
            this.pnlOBISCode.Font = null;
            this.pnlOBISCode.Name = "pnlOBISCode";
            // 
            // txtBxIClass
            // 
            this.txtBxIClass.AccessibleDescription = null;
            this.txtBxIClass.AccessibleName = null;
            resources.ApplyResources(this.txtBxIClass, "txtBxIClass");
            this.txtBxIClass.BackgroundImage = null;
            this.txtBxIClass.Font = null;
            this.txtBxIClass.Name = "txtBxIClass";
            // 
            // lblIClass
            // 
            this.lblIClass.AccessibleDescription = null;
            this.lblIClass.AccessibleName = null;
            resources.ApplyResources(this.lblIClass, "lblIClass");
            this.lblIClass.Font = null;
            this.lblIClass.Name = "lblIClass";
            // 
            // cmbOBISCode
            // 
            this.cmbOBISCode.AccessibleDescription = null;
            this.cmbOBISCode.AccessibleName = null;
            resources.ApplyResources(this.cmbOBISCode, "cmbOBISCode");
            this.cmbOBISCode.BackgroundImage = null;
            this.cmbOBISCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOBISCode.Font = null;
            this.cmbOBISCode.FormattingEnabled = true;
            this.cmbOBISCode.Name = "cmbOBISCode";
            this.cmbOBISCode.SelectedIndexChanged += new System.EventHandler(this.cmbOBISCode_SelectedIndexChanged);
            // 
            // lblOBISCode
            // 
            this.lblOBISCode.AccessibleDescription = null;
            this.lblOBISCode.AccessibleName = null;
            resources.ApplyResources(this.lblOBISCode, "lblOBISCode");
            this.lblOBISCode.Font = null;
            this.lblOBISCode.Name = "lblOBISCode";
            // 
            // lblCaptureObjects
            // 
            this.lblCaptureObjects.AccessibleDescription = null;
            this.lblCaptureObjects.AccessibleName = null;
            resources.ApplyResources(this.lblCaptureObjects, "lblCaptureObjects");
            this.lblCaptureObjects.Font = null;
            this.lblCaptureObjects.Name = "lblCaptureObjects";
            // 
            // pnlDSTop
            // 
            this.pnlDSTop.AccessibleDescription = null;
            this.pnlDSTop.AccessibleName = null;
            resources.ApplyResources(this.pnlDSTop, "pnlDSTop");
            this.pnlDSTop.BackgroundImage = null;
            this.pnlDSTop.Font = null;
            this.pnlDSTop.Name = "pnlDSTop";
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
            this.grpBxFCDAList.Controls.Add(this.lstVwCaptureObjects);
            this.grpBxFCDAList.Controls.Add(this.lblCaptureObjectsList);
            this.grpBxFCDAList.Font = null;
            this.grpBxFCDAList.Name = "grpBxFCDAList";
            this.grpBxFCDAList.TabStop = false;
            // 
            // lstVwCaptureObjects
            // 
            this.lstVwCaptureObjects.AccessibleDescription = null;
            this.lstVwCaptureObjects.AccessibleName = null;
            resources.ApplyResources(this.lstVwCaptureObjects, "lstVwCaptureObjects");
            this.lstVwCaptureObjects.AllowDrop = true;
            this.lstVwCaptureObjects.BackgroundImage = null;
            this.lstVwCaptureObjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOBIS,
            this.colICLASS,
            this.colAttributeName,
            this.colAttribValue});
            this.lstVwCaptureObjects.Font = null;
            this.lstVwCaptureObjects.FullRowSelect = true;
            this.lstVwCaptureObjects.GridLines = true;
            this.lstVwCaptureObjects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwCaptureObjects.Name = "lstVwCaptureObjects";
            this.lstVwCaptureObjects.UseCompatibleStateImageBehavior = false;
            this.lstVwCaptureObjects.View = System.Windows.Forms.View.Details;
            this.lstVwCaptureObjects.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstVwFCDATags_MouseUp);
            // 
            // colOBIS
            // 
            resources.ApplyResources(this.colOBIS, "colOBIS");
            // 
            // colICLASS
            // 
            resources.ApplyResources(this.colICLASS, "colICLASS");
            // 
            // colAttributeName
            // 
            resources.ApplyResources(this.colAttributeName, "colAttributeName");
            // 
            // colAttribValue
            // 
            resources.ApplyResources(this.colAttribValue, "colAttribValue");
            // 
            // lblCaptureObjectsList
            // 
            this.lblCaptureObjectsList.AccessibleDescription = null;
            this.lblCaptureObjectsList.AccessibleName = null;
            resources.ApplyResources(this.lblCaptureObjectsList, "lblCaptureObjectsList");
            this.lblCaptureObjectsList.Font = null;
            this.lblCaptureObjectsList.Name = "lblCaptureObjectsList";
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleDescription = null;
            this.btnAdd.AccessibleName = null;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackgroundImage = null;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnAdd.Font = null;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // fclsCaptureObjects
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
            this.Name = "fclsCaptureObjects";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.grpBxDataSet.ResumeLayout(false);
            this.grpBxDataSet.PerformLayout();
            this.pnlOBISCode.ResumeLayout(false);
            this.pnlOBISCode.PerformLayout();
            this.grpBxFCDAList.ResumeLayout(false);
            this.grpBxFCDAList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBxDataSet;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpBxFCDAList;
        private System.Windows.Forms.Label lblCaptureObjects;
        private System.Windows.Forms.Label lblCaptureObjectsList;
        private System.Windows.Forms.ListView lstVwAttributes;
        public System.Windows.Forms.ListView lstVwCaptureObjects;
        private System.Windows.Forms.ColumnHeader colAttributes;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel pnlDSTop;
        private System.Windows.Forms.Panel pnlOBISCode;
        private System.Windows.Forms.ComboBox cmbOBISCode;
        private System.Windows.Forms.Label lblOBISCode;
        private System.Windows.Forms.Label lblIClass;
        private System.Windows.Forms.TextBox txtBxIClass;
        private System.Windows.Forms.ColumnHeader colOBIS;
        private System.Windows.Forms.ColumnHeader colICLASS;
        private System.Windows.Forms.ColumnHeader colAttributeName;
        private System.Windows.Forms.ColumnHeader colAttribValue;
    }
}
