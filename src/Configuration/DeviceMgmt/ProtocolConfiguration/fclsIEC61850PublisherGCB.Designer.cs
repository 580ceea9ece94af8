namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class fclsIEC61850PublisherGCB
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsIEC61850PublisherGCB));
            this.pnlGCBBtm = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnEditDataset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlGCBLeft = new System.Windows.Forms.Panel();
            this.pnlGCBDetTop = new System.Windows.Forms.Panel();
            this.pnlGCBRight = new System.Windows.Forms.Panel();
            this.lstVwFCDATags = new System.Windows.Forms.ListView();
            this.colFCDATag = new System.Windows.Forms.ColumnHeader();
            this.grpGCB = new System.Windows.Forms.GroupBox();
            this.txtBxMac = new EasyConnect.SupportControls.MACAddressControl();
            this.cmbVLANPriority = new System.Windows.Forms.ComboBox();
            this.txtBxVID = new System.Windows.Forms.TextBox();
            this.lblVID = new System.Windows.Forms.Label();
            this.lblVLANPriority = new System.Windows.Forms.Label();
            this.txtBxGCBName = new System.Windows.Forms.TextBox();
            this.txtBxConfigRev = new System.Windows.Forms.TextBox();
            this.lblConfigRev = new System.Windows.Forms.Label();
            this.txtBxAppID = new System.Windows.Forms.TextBox();
            this.lblAppID = new System.Windows.Forms.Label();
            this.lblMac = new System.Windows.Forms.Label();
            this.txtBxDataSet = new System.Windows.Forms.TextBox();
            this.lblDataSet = new System.Windows.Forms.Label();
            this.lblGCBName = new System.Windows.Forms.Label();
            this.pnlGCBBtm.SuspendLayout();
            this.grpGCB.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGCBBtm
            // 
            this.pnlGCBBtm.Controls.Add(this.btnSave);
            this.pnlGCBBtm.Controls.Add(this.btnEditDataset);
            this.pnlGCBBtm.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlGCBBtm, "pnlGCBBtm");
            this.pnlGCBBtm.Name = "pnlGCBBtm";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnEditDataset
            // 
            resources.ApplyResources(this.btnEditDataset, "btnEditDataset");
            this.btnEditDataset.Name = "btnEditDataset";
            this.btnEditDataset.UseVisualStyleBackColor = true;
            this.btnEditDataset.Click += new System.EventHandler(this.btnEditDataset_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlGCBLeft
            // 
            resources.ApplyResources(this.pnlGCBLeft, "pnlGCBLeft");
            this.pnlGCBLeft.Name = "pnlGCBLeft";
            // 
            // pnlGCBDetTop
            // 
            resources.ApplyResources(this.pnlGCBDetTop, "pnlGCBDetTop");
            this.pnlGCBDetTop.Name = "pnlGCBDetTop";
            // 
            // pnlGCBRight
            // 
            resources.ApplyResources(this.pnlGCBRight, "pnlGCBRight");
            this.pnlGCBRight.Name = "pnlGCBRight";
            // 
            // lstVwFCDATags
            // 
            this.lstVwFCDATags.BackColor = System.Drawing.SystemColors.Control;
            this.lstVwFCDATags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFCDATag});
            this.lstVwFCDATags.FullRowSelect = true;
            this.lstVwFCDATags.GridLines = true;
            this.lstVwFCDATags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.lstVwFCDATags, "lstVwFCDATags");
            this.lstVwFCDATags.Name = "lstVwFCDATags";
            this.lstVwFCDATags.UseCompatibleStateImageBehavior = false;
            this.lstVwFCDATags.View = System.Windows.Forms.View.Details;
            // 
            // colFCDATag
            // 
            resources.ApplyResources(this.colFCDATag, "colFCDATag");
            // 
            // grpGCB
            // 
            this.grpGCB.Controls.Add(this.txtBxMac);
            this.grpGCB.Controls.Add(this.cmbVLANPriority);
            this.grpGCB.Controls.Add(this.txtBxVID);
            this.grpGCB.Controls.Add(this.lblVID);
            this.grpGCB.Controls.Add(this.lblVLANPriority);
            this.grpGCB.Controls.Add(this.txtBxGCBName);
            this.grpGCB.Controls.Add(this.txtBxConfigRev);
            this.grpGCB.Controls.Add(this.lblConfigRev);
            this.grpGCB.Controls.Add(this.txtBxAppID);
            this.grpGCB.Controls.Add(this.lblAppID);
            this.grpGCB.Controls.Add(this.lblMac);
            this.grpGCB.Controls.Add(this.txtBxDataSet);
            this.grpGCB.Controls.Add(this.lblDataSet);
            this.grpGCB.Controls.Add(this.lblGCBName);
            resources.ApplyResources(this.grpGCB, "grpGCB");
            this.grpGCB.Name = "grpGCB";
            this.grpGCB.TabStop = false;
            // 
            // txtBxMac
            // 
            this.txtBxMac.AllowInternalTab = false;
            this.txtBxMac.AutoHeight = true;
            this.txtBxMac.BackColor = System.Drawing.SystemColors.Window;
            this.txtBxMac.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtBxMac.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBxMac.FieldCount = 6;
            resources.ApplyResources(this.txtBxMac, "txtBxMac");
            this.txtBxMac.Name = "txtBxMac";
            this.txtBxMac.ReadOnly = false;
            // 
            // cmbVLANPriority
            // 
            this.cmbVLANPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVLANPriority.FormattingEnabled = true;
            this.cmbVLANPriority.Items.AddRange(new object[] {
            resources.GetString("cmbVLANPriority.Items"),
            resources.GetString("cmbVLANPriority.Items1"),
            resources.GetString("cmbVLANPriority.Items2"),
            resources.GetString("cmbVLANPriority.Items3"),
            resources.GetString("cmbVLANPriority.Items4"),
            resources.GetString("cmbVLANPriority.Items5"),
            resources.GetString("cmbVLANPriority.Items6"),
            resources.GetString("cmbVLANPriority.Items7")});
            resources.ApplyResources(this.cmbVLANPriority, "cmbVLANPriority");
            this.cmbVLANPriority.Name = "cmbVLANPriority";
            // 
            // txtBxVID
            // 
            this.txtBxVID.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBxVID, "txtBxVID");
            this.txtBxVID.Name = "txtBxVID";
            // 
            // lblVID
            // 
            resources.ApplyResources(this.lblVID, "lblVID");
            this.lblVID.Name = "lblVID";
            // 
            // lblVLANPriority
            // 
            resources.ApplyResources(this.lblVLANPriority, "lblVLANPriority");
            this.lblVLANPriority.Name = "lblVLANPriority";
            // 
            // txtBxGCBName
            // 
            this.txtBxGCBName.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBxGCBName, "txtBxGCBName");
            this.txtBxGCBName.Name = "txtBxGCBName";
            // 
            // txtBxConfigRev
            // 
            this.txtBxConfigRev.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBxConfigRev, "txtBxConfigRev");
            this.txtBxConfigRev.Name = "txtBxConfigRev";
            // 
            // lblConfigRev
            // 
            resources.ApplyResources(this.lblConfigRev, "lblConfigRev");
            this.lblConfigRev.Name = "lblConfigRev";
            // 
            // txtBxAppID
            // 
            this.txtBxAppID.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBxAppID, "txtBxAppID");
            this.txtBxAppID.Name = "txtBxAppID";
            // 
            // lblAppID
            // 
            resources.ApplyResources(this.lblAppID, "lblAppID");
            this.lblAppID.Name = "lblAppID";
            // 
            // lblMac
            // 
            resources.ApplyResources(this.lblMac, "lblMac");
            this.lblMac.Name = "lblMac";
            // 
            // txtBxDataSet
            // 
            this.txtBxDataSet.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBxDataSet, "txtBxDataSet");
            this.txtBxDataSet.Name = "txtBxDataSet";
            // 
            // lblDataSet
            // 
            resources.ApplyResources(this.lblDataSet, "lblDataSet");
            this.lblDataSet.Name = "lblDataSet";
            // 
            // lblGCBName
            // 
            resources.ApplyResources(this.lblGCBName, "lblGCBName");
            this.lblGCBName.Name = "lblGCBName";
            // 
            // fclsIEC61850PublisherGCB
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpGCB);
            this.Controls.Add(this.lstVwFCDATags);
            this.Controls.Add(this.pnlGCBRight);
            this.Controls.Add(this.pnlGCBBtm);
            this.Controls.Add(this.pnlGCBLeft);
            this.Controls.Add(this.pnlGCBDetTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsIEC61850PublisherGCB";
            this.pnlGCBBtm.ResumeLayout(false);
            this.grpGCB.ResumeLayout(false);
            this.grpGCB.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlGCBDetTop;
        private System.Windows.Forms.Panel pnlGCBBtm;
        private System.Windows.Forms.Panel pnlGCBLeft;
        private System.Windows.Forms.Button btnEditDataset;
        private System.Windows.Forms.Panel pnlGCBRight;
        private System.Windows.Forms.ListView lstVwFCDATags;
        private System.Windows.Forms.ColumnHeader colFCDATag;
        private System.Windows.Forms.GroupBox grpGCB;
        public System.Windows.Forms.TextBox txtBxConfigRev;
        private System.Windows.Forms.Label lblConfigRev;
        public System.Windows.Forms.TextBox txtBxAppID;
        private System.Windows.Forms.Label lblAppID;
        private System.Windows.Forms.Label lblMac;
        public System.Windows.Forms.TextBox txtBxDataSet;
        private System.Windows.Forms.Label lblDataSet;
        private System.Windows.Forms.Label lblGCBName;
        public System.Windows.Forms.TextBox txtBxGCBName;
        private System.Windows.Forms.Label lblVLANPriority;
        public System.Windows.Forms.TextBox txtBxVID;
        private System.Windows.Forms.Label lblVID;
        private System.Windows.Forms.ComboBox cmbVLANPriority;
        private EasyConnect.SupportControls.MACAddressControl txtBxMac;
    }
}
