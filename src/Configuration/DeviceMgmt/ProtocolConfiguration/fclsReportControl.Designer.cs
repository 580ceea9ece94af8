namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class fclsReportControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsReportControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkReportEnable = new System.Windows.Forms.CheckBox();
            this.lblReportEnable = new System.Windows.Forms.Label();
            this.txtBxDataSet = new System.Windows.Forms.TextBox();
            this.lblDataSet = new System.Windows.Forms.Label();
            this.cmbRCBName = new System.Windows.Forms.ComboBox();
            this.lblRCBName = new System.Windows.Forms.Label();
            this.cmbLNode = new System.Windows.Forms.ComboBox();
            this.lblLNode = new System.Windows.Forms.Label();
            this.cmbLogicalDevice = new System.Windows.Forms.ComboBox();
            this.btnDataSet = new System.Windows.Forms.Button();
            this.txtRCBName = new System.Windows.Forms.TextBox();
            this.cmbDSType = new System.Windows.Forms.ComboBox();
            this.lblLogicalDevice = new System.Windows.Forms.Label();
            this.lblDataSetType = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIntPeriod = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBufferOverFlow = new System.Windows.Forms.CheckBox();
            this.checkConfigRev = new System.Windows.Forms.CheckBox();
            this.checkEID = new System.Windows.Forms.CheckBox();
            this.checkDAR = new System.Windows.Forms.CheckBox();
            this.checkRC = new System.Windows.Forms.CheckBox();
            this.checkDataSet = new System.Windows.Forms.CheckBox();
            this.checkTS = new System.Windows.Forms.CheckBox();
            this.checkSQ = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkPeriod = new System.Windows.Forms.CheckBox();
            this.checkQC = new System.Windows.Forms.CheckBox();
            this.checkDU = new System.Windows.Forms.CheckBox();
            this.checkDC = new System.Windows.Forms.CheckBox();
            this.checkTrigOpt = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpBtns = new System.Windows.Forms.GroupBox();
            this.lstVwFCDATags = new System.Windows.Forms.ListView();
            this.colFCDATag = new System.Windows.Forms.ColumnHeader();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.chkReportEnable);
            this.groupBox1.Controls.Add(this.lblReportEnable);
            this.groupBox1.Controls.Add(this.txtBxDataSet);
            this.groupBox1.Controls.Add(this.lblDataSet);
            this.groupBox1.Controls.Add(this.cmbRCBName);
            this.groupBox1.Controls.Add(this.lblRCBName);
            this.groupBox1.Controls.Add(this.cmbLNode);
            this.groupBox1.Controls.Add(this.lblLNode);
            this.groupBox1.Controls.Add(this.cmbLogicalDevice);
            this.groupBox1.Controls.Add(this.btnDataSet);
            this.groupBox1.Controls.Add(this.txtRCBName);
            this.groupBox1.Controls.Add(this.cmbDSType);
            this.groupBox1.Controls.Add(this.lblLogicalDevice);
            this.groupBox1.Controls.Add(this.lblDataSetType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkReportEnable
            // 
            this.chkReportEnable.AccessibleDescription = null;
            this.chkReportEnable.AccessibleName = null;
            resources.ApplyResources(this.chkReportEnable, "chkReportEnable");
            this.chkReportEnable.BackgroundImage = null;
            this.chkReportEnable.Checked = true;
            this.chkReportEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReportEnable.Font = null;
            this.chkReportEnable.Name = "chkReportEnable";
            this.chkReportEnable.UseVisualStyleBackColor = true;
            // 
            // lblReportEnable
            // 
            this.lblReportEnable.AccessibleDescription = null;
            this.lblReportEnable.AccessibleName = null;
            resources.ApplyResources(this.lblReportEnable, "lblReportEnable");
            this.lblReportEnable.Font = null;
            this.lblReportEnable.Name = "lblReportEnable";
            // 
            // txtBxDataSet
            // 
            this.txtBxDataSet.AccessibleDescription = null;
            this.txtBxDataSet.AccessibleName = null;
            resources.ApplyResources(this.txtBxDataSet, "txtBxDataSet");
            this.txtBxDataSet.BackgroundImage = null;
            this.txtBxDataSet.Font = null;
            this.txtBxDataSet.Name = "txtBxDataSet";
            this.txtBxDataSet.ReadOnly = true;
            // 
            // lblDataSet
            // 
            this.lblDataSet.AccessibleDescription = null;
            this.lblDataSet.AccessibleName = null;
            resources.ApplyResources(this.lblDataSet, "lblDataSet");
            this.lblDataSet.Font = null;
            this.lblDataSet.Name = "lblDataSet";
            // 
            // cmbRCBName
            // 
            this.cmbRCBName.AccessibleDescription = null;
            this.cmbRCBName.AccessibleName = null;
            resources.ApplyResources(this.cmbRCBName, "cmbRCBName");
            this.cmbRCBName.BackgroundImage = null;
            this.cmbRCBName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRCBName.Font = null;
            this.cmbRCBName.FormattingEnabled = true;
            this.cmbRCBName.Name = "cmbRCBName";
            this.cmbRCBName.SelectedIndexChanged += new System.EventHandler(this.cmbRCBName_SelectedIndexChanged);
            // 
            // lblRCBName
            // 
            this.lblRCBName.AccessibleDescription = null;
            this.lblRCBName.AccessibleName = null;
            resources.ApplyResources(this.lblRCBName, "lblRCBName");
            this.lblRCBName.Font = null;
            this.lblRCBName.Name = "lblRCBName";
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
            this.cmbLNode.Sorted = true;
            this.cmbLNode.SelectedIndexChanged += new System.EventHandler(this.cmbLNode_SelectedIndexChanged);
            // 
            // lblLNode
            // 
            this.lblLNode.AccessibleDescription = null;
            this.lblLNode.AccessibleName = null;
            resources.ApplyResources(this.lblLNode, "lblLNode");
            this.lblLNode.Font = null;
            this.lblLNode.Name = "lblLNode";
            // 
            // cmbLogicalDevice
            // 
            this.cmbLogicalDevice.AccessibleDescription = null;
            this.cmbLogicalDevice.AccessibleName = null;
            resources.ApplyResources(this.cmbLogicalDevice, "cmbLogicalDevice");
            this.cmbLogicalDevice.BackgroundImage = null;
            this.cmbLogicalDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicalDevice.Font = null;
            this.cmbLogicalDevice.FormattingEnabled = true;
            this.cmbLogicalDevice.Name = "cmbLogicalDevice";
            this.cmbLogicalDevice.Sorted = true;
            this.cmbLogicalDevice.SelectedIndexChanged += new System.EventHandler(this.cmbLogicalDevice_SelectedIndexChanged);
            // 
            // btnDataSet
            // 
            this.btnDataSet.AccessibleDescription = null;
            this.btnDataSet.AccessibleName = null;
            resources.ApplyResources(this.btnDataSet, "btnDataSet");
            this.btnDataSet.BackgroundImage = null;
            this.btnDataSet.Name = "btnDataSet";
            this.btnDataSet.UseVisualStyleBackColor = true;
            this.btnDataSet.Click += new System.EventHandler(this.btnDataSet_Click);
            // 
            // txtRCBName
            // 
            this.txtRCBName.AccessibleDescription = null;
            this.txtRCBName.AccessibleName = null;
            resources.ApplyResources(this.txtRCBName, "txtRCBName");
            this.txtRCBName.BackgroundImage = null;
            this.txtRCBName.Font = null;
            this.txtRCBName.Name = "txtRCBName";
            this.txtRCBName.ReadOnly = true;
            // 
            // cmbDSType
            // 
            this.cmbDSType.AccessibleDescription = null;
            this.cmbDSType.AccessibleName = null;
            resources.ApplyResources(this.cmbDSType, "cmbDSType");
            this.cmbDSType.BackgroundImage = null;
            this.cmbDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDSType.Font = null;
            this.cmbDSType.FormattingEnabled = true;
            this.cmbDSType.Name = "cmbDSType";
            this.cmbDSType.Sorted = true;
            this.cmbDSType.SelectedIndexChanged += new System.EventHandler(this.cmbDSType_SelectedIndexChanged);
            // 
            // lblLogicalDevice
            // 
            this.lblLogicalDevice.AccessibleDescription = null;
            this.lblLogicalDevice.AccessibleName = null;
            resources.ApplyResources(this.lblLogicalDevice, "lblLogicalDevice");
            this.lblLogicalDevice.Font = null;
            this.lblLogicalDevice.Name = "lblLogicalDevice";
            // 
            // lblDataSetType
            // 
            this.lblDataSetType.AccessibleDescription = null;
            this.lblDataSetType.AccessibleName = null;
            resources.ApplyResources(this.lblDataSetType, "lblDataSetType");
            this.lblDataSetType.Font = null;
            this.lblDataSetType.Name = "lblDataSetType";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // txtIntPeriod
            // 
            this.txtIntPeriod.AccessibleDescription = null;
            this.txtIntPeriod.AccessibleName = null;
            resources.ApplyResources(this.txtIntPeriod, "txtIntPeriod");
            this.txtIntPeriod.BackgroundImage = null;
            this.txtIntPeriod.Font = null;
            this.txtIntPeriod.Name = "txtIntPeriod";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.checkBufferOverFlow);
            this.groupBox2.Controls.Add(this.checkConfigRev);
            this.groupBox2.Controls.Add(this.checkEID);
            this.groupBox2.Controls.Add(this.checkDAR);
            this.groupBox2.Controls.Add(this.checkRC);
            this.groupBox2.Controls.Add(this.checkDataSet);
            this.groupBox2.Controls.Add(this.checkTS);
            this.groupBox2.Controls.Add(this.checkSQ);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBufferOverFlow
            // 
            this.checkBufferOverFlow.AccessibleDescription = null;
            this.checkBufferOverFlow.AccessibleName = null;
            resources.ApplyResources(this.checkBufferOverFlow, "checkBufferOverFlow");
            this.checkBufferOverFlow.BackgroundImage = null;
            this.checkBufferOverFlow.Font = null;
            this.checkBufferOverFlow.Name = "checkBufferOverFlow";
            this.checkBufferOverFlow.Tag = "512";
            this.checkBufferOverFlow.UseVisualStyleBackColor = true;
            // 
            // checkConfigRev
            // 
            this.checkConfigRev.AccessibleDescription = null;
            this.checkConfigRev.AccessibleName = null;
            resources.ApplyResources(this.checkConfigRev, "checkConfigRev");
            this.checkConfigRev.BackgroundImage = null;
            this.checkConfigRev.Font = null;
            this.checkConfigRev.Name = "checkConfigRev";
            this.checkConfigRev.Tag = "128";
            this.checkConfigRev.UseVisualStyleBackColor = true;
            // 
            // checkEID
            // 
            this.checkEID.AccessibleDescription = null;
            this.checkEID.AccessibleName = null;
            resources.ApplyResources(this.checkEID, "checkEID");
            this.checkEID.BackgroundImage = null;
            this.checkEID.Font = null;
            this.checkEID.Name = "checkEID";
            this.checkEID.Tag = "256";
            this.checkEID.UseVisualStyleBackColor = true;
            // 
            // checkDAR
            // 
            this.checkDAR.AccessibleDescription = null;
            this.checkDAR.AccessibleName = null;
            resources.ApplyResources(this.checkDAR, "checkDAR");
            this.checkDAR.BackgroundImage = null;
            this.checkDAR.Font = null;
            this.checkDAR.Name = "checkDAR";
            this.checkDAR.Tag = "1024";
            this.checkDAR.UseVisualStyleBackColor = true;
            // 
            // checkRC
            // 
            this.checkRC.AccessibleDescription = null;
            this.checkRC.AccessibleName = null;
            resources.ApplyResources(this.checkRC, "checkRC");
            this.checkRC.BackgroundImage = null;
            this.checkRC.Font = null;
            this.checkRC.Name = "checkRC";
            this.checkRC.Tag = "4096";
            this.checkRC.UseVisualStyleBackColor = true;
            // 
            // checkDataSet
            // 
            this.checkDataSet.AccessibleDescription = null;
            this.checkDataSet.AccessibleName = null;
            resources.ApplyResources(this.checkDataSet, "checkDataSet");
            this.checkDataSet.BackgroundImage = null;
            this.checkDataSet.Font = null;
            this.checkDataSet.Name = "checkDataSet";
            this.checkDataSet.Tag = "2048";
            this.checkDataSet.UseVisualStyleBackColor = true;
            // 
            // checkTS
            // 
            this.checkTS.AccessibleDescription = null;
            this.checkTS.AccessibleName = null;
            resources.ApplyResources(this.checkTS, "checkTS");
            this.checkTS.BackgroundImage = null;
            this.checkTS.Font = null;
            this.checkTS.Name = "checkTS";
            this.checkTS.Tag = "8192";
            this.checkTS.UseVisualStyleBackColor = true;
            // 
            // checkSQ
            // 
            this.checkSQ.AccessibleDescription = null;
            this.checkSQ.AccessibleName = null;
            resources.ApplyResources(this.checkSQ, "checkSQ");
            this.checkSQ.BackgroundImage = null;
            this.checkSQ.Font = null;
            this.checkSQ.Name = "checkSQ";
            this.checkSQ.Tag = "16384";
            this.checkSQ.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.checkPeriod);
            this.groupBox3.Controls.Add(this.checkQC);
            this.groupBox3.Controls.Add(this.checkDU);
            this.groupBox3.Controls.Add(this.checkDC);
            this.groupBox3.Controls.Add(this.checkTrigOpt);
            this.groupBox3.Controls.Add(this.txtIntPeriod);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkPeriod
            // 
            this.checkPeriod.AccessibleDescription = null;
            this.checkPeriod.AccessibleName = null;
            resources.ApplyResources(this.checkPeriod, "checkPeriod");
            this.checkPeriod.BackgroundImage = null;
            this.checkPeriod.Font = null;
            this.checkPeriod.Name = "checkPeriod";
            this.checkPeriod.Tag = "8";
            this.checkPeriod.UseVisualStyleBackColor = true;
            this.checkPeriod.CheckedChanged += new System.EventHandler(this.checkPeriod_CheckedChanged);
            // 
            // checkQC
            // 
            this.checkQC.AccessibleDescription = null;
            this.checkQC.AccessibleName = null;
            resources.ApplyResources(this.checkQC, "checkQC");
            this.checkQC.BackgroundImage = null;
            this.checkQC.Font = null;
            this.checkQC.Name = "checkQC";
            this.checkQC.Tag = "32";
            this.checkQC.UseVisualStyleBackColor = true;
            // 
            // checkDU
            // 
            this.checkDU.AccessibleDescription = null;
            this.checkDU.AccessibleName = null;
            resources.ApplyResources(this.checkDU, "checkDU");
            this.checkDU.BackgroundImage = null;
            this.checkDU.Font = null;
            this.checkDU.Name = "checkDU";
            this.checkDU.Tag = "16";
            this.checkDU.UseVisualStyleBackColor = true;
            // 
            // checkDC
            // 
            this.checkDC.AccessibleDescription = null;
            this.checkDC.AccessibleName = null;
            resources.ApplyResources(this.checkDC, "checkDC");
            this.checkDC.BackgroundImage = null;
            this.checkDC.Font = null;
            this.checkDC.Name = "checkDC";
            this.checkDC.Tag = "64";
            this.checkDC.UseVisualStyleBackColor = true;
            // 
            // checkTrigOpt
            // 
            this.checkTrigOpt.AccessibleDescription = null;
            this.checkTrigOpt.AccessibleName = null;
            resources.ApplyResources(this.checkTrigOpt, "checkTrigOpt");
            this.checkTrigOpt.BackgroundImage = null;
            this.checkTrigOpt.Font = null;
            this.checkTrigOpt.Name = "checkTrigOpt";
            this.checkTrigOpt.UseVisualStyleBackColor = true;
            this.checkTrigOpt.CheckedChanged += new System.EventHandler(this.checkTrigOpt_CheckedChanged);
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
            // grpBtns
            // 
            this.grpBtns.AccessibleDescription = null;
            this.grpBtns.AccessibleName = null;
            resources.ApplyResources(this.grpBtns, "grpBtns");
            this.grpBtns.BackgroundImage = null;
            this.grpBtns.Controls.Add(this.btnSave);
            this.grpBtns.Controls.Add(this.btnCancel);
            this.grpBtns.Font = null;
            this.grpBtns.Name = "grpBtns";
            this.grpBtns.TabStop = false;
            // 
            // lstVwFCDATags
            // 
            this.lstVwFCDATags.AccessibleDescription = null;
            this.lstVwFCDATags.AccessibleName = null;
            resources.ApplyResources(this.lstVwFCDATags, "lstVwFCDATags");
            this.lstVwFCDATags.BackColor = System.Drawing.SystemColors.Control;
            this.lstVwFCDATags.BackgroundImage = null;
            this.lstVwFCDATags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFCDATag});
            this.lstVwFCDATags.Font = null;
            this.lstVwFCDATags.FullRowSelect = true;
            this.lstVwFCDATags.GridLines = true;
            this.lstVwFCDATags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwFCDATags.Name = "lstVwFCDATags";
            this.lstVwFCDATags.UseCompatibleStateImageBehavior = false;
            this.lstVwFCDATags.View = System.Windows.Forms.View.Details;
            // 
            // colFCDATag
            // 
            resources.ApplyResources(this.colFCDATag, "colFCDATag");
            // 
            // fclsReportControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.lstVwFCDATags);
            this.Controls.Add(this.grpBtns);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsReportControl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblLogicalDevice;
        private System.Windows.Forms.Label lblDataSetType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        public System.Windows.Forms.TextBox txtRCBName;
        public System.Windows.Forms.TextBox txtIntPeriod;
        public System.Windows.Forms.ComboBox cmbDSType;
        public System.Windows.Forms.CheckBox checkConfigRev;
        public System.Windows.Forms.CheckBox checkEID;
        public System.Windows.Forms.CheckBox checkDAR;
        public System.Windows.Forms.CheckBox checkRC;
        public System.Windows.Forms.CheckBox checkDataSet;
        public System.Windows.Forms.CheckBox checkTS;
        public System.Windows.Forms.CheckBox checkSQ;
        public System.Windows.Forms.CheckBox checkPeriod;
        public System.Windows.Forms.CheckBox checkQC;
        public System.Windows.Forms.CheckBox checkDU;
        public System.Windows.Forms.CheckBox checkDC;
        public System.Windows.Forms.CheckBox checkTrigOpt;
        private System.Windows.Forms.Button btnDataSet;
        private System.Windows.Forms.GroupBox grpBtns;
        private System.Windows.Forms.Label lblLNode;
        public System.Windows.Forms.ComboBox cmbLogicalDevice;
        public System.Windows.Forms.ComboBox cmbRCBName;
        private System.Windows.Forms.Label lblRCBName;
        public System.Windows.Forms.ComboBox cmbLNode;
        public System.Windows.Forms.TextBox txtBxDataSet;
        private System.Windows.Forms.Label lblDataSet;
        public System.Windows.Forms.CheckBox chkReportEnable;
        private System.Windows.Forms.Label lblReportEnable;
        private System.Windows.Forms.ListView lstVwFCDATags;
        private System.Windows.Forms.ColumnHeader colFCDATag;
        public System.Windows.Forms.CheckBox checkBufferOverFlow;
    }
}
