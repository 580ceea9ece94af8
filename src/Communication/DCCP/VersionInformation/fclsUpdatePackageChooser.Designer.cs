namespace EasyConnect.Communication.DCCP.VersionInformation
{
    partial class fclsUpdatePackageChooser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsUpdatePackageChooser));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.grpBoxCenter = new System.Windows.Forms.GroupBox();
            this.groupUpdate = new System.Windows.Forms.GroupBox();
            this.radioBtnOther = new System.Windows.Forms.RadioButton();
            this.radioBtnSyslog = new System.Windows.Forms.RadioButton();
            this.radioBtnFileTnsfr = new System.Windows.Forms.RadioButton();
            this.radioBtnCip = new System.Windows.Forms.RadioButton();
            this.radioBtnWebHmi = new System.Windows.Forms.RadioButton();
            this.radioBtnVpn = new System.Windows.Forms.RadioButton();
            this.radioBtn61131 = new System.Windows.Forms.RadioButton();
            this.radioBtnSqlite = new System.Windows.Forms.RadioButton();
            this.radioBtnModem = new System.Windows.Forms.RadioButton();
            this.radioBtnZigbee = new System.Windows.Forms.RadioButton();
            this.radioBtnSnmp = new System.Windows.Forms.RadioButton();
            this.radioBtnInit = new System.Windows.Forms.RadioButton();
            this.pnlBottom.SuspendLayout();
            this.grpBoxCenter.SuspendLayout();
            this.groupUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(246, 10);
            this.pnlTop.TabIndex = 8;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(236, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(10, 279);
            this.pnlRight.TabIndex = 9;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 253);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(236, 36);
            this.pnlBottom.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(158, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 10);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(10, 243);
            this.pnlLeft.TabIndex = 11;
            // 
            // grpBoxCenter
            // 
            this.grpBoxCenter.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxCenter.Controls.Add(this.groupUpdate);
            this.grpBoxCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxCenter.Location = new System.Drawing.Point(10, 10);
            this.grpBoxCenter.Name = "grpBoxCenter";
            this.grpBoxCenter.Size = new System.Drawing.Size(226, 243);
            this.grpBoxCenter.TabIndex = 12;
            this.grpBoxCenter.TabStop = false;
            // 
            // groupUpdate
            // 
            this.groupUpdate.Controls.Add(this.radioBtnOther);
            this.groupUpdate.Controls.Add(this.radioBtnSyslog);
            this.groupUpdate.Controls.Add(this.radioBtnFileTnsfr);
            this.groupUpdate.Controls.Add(this.radioBtnCip);
            this.groupUpdate.Controls.Add(this.radioBtnWebHmi);
            this.groupUpdate.Controls.Add(this.radioBtnVpn);
            this.groupUpdate.Controls.Add(this.radioBtn61131);
            this.groupUpdate.Controls.Add(this.radioBtnSqlite);
            this.groupUpdate.Controls.Add(this.radioBtnModem);
            this.groupUpdate.Controls.Add(this.radioBtnZigbee);
            this.groupUpdate.Controls.Add(this.radioBtnSnmp);
            this.groupUpdate.Controls.Add(this.radioBtnInit);
            this.groupUpdate.Location = new System.Drawing.Point(5, 7);
            this.groupUpdate.Name = "groupUpdate";
            this.groupUpdate.Size = new System.Drawing.Size(218, 231);
            this.groupUpdate.TabIndex = 3;
            this.groupUpdate.TabStop = false;
            this.groupUpdate.Text = "Update Packages";
            // 
            // radioBtnOther
            // 
            this.radioBtnOther.AutoSize = true;
            this.radioBtnOther.Location = new System.Drawing.Point(124, 191);
            this.radioBtnOther.Name = "radioBtnOther";
            this.radioBtnOther.Size = new System.Drawing.Size(51, 17);
            this.radioBtnOther.TabIndex = 0;
            this.radioBtnOther.TabStop = true;
            this.radioBtnOther.Tag = "12";
            this.radioBtnOther.Text = "Other";
            this.radioBtnOther.UseVisualStyleBackColor = true;
            this.radioBtnOther.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnSyslog
            // 
            this.radioBtnSyslog.AutoSize = true;
            this.radioBtnSyslog.Location = new System.Drawing.Point(124, 158);
            this.radioBtnSyslog.Name = "radioBtnSyslog";
            this.radioBtnSyslog.Size = new System.Drawing.Size(68, 17);
            this.radioBtnSyslog.TabIndex = 0;
            this.radioBtnSyslog.TabStop = true;
            this.radioBtnSyslog.Tag = "10";
            this.radioBtnSyslog.Text = "SYSLOG";
            this.radioBtnSyslog.UseVisualStyleBackColor = true;
            this.radioBtnSyslog.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnFileTnsfr
            // 
            this.radioBtnFileTnsfr.AutoSize = true;
            this.radioBtnFileTnsfr.Location = new System.Drawing.Point(124, 125);
            this.radioBtnFileTnsfr.Name = "radioBtnFileTnsfr";
            this.radioBtnFileTnsfr.Size = new System.Drawing.Size(80, 17);
            this.radioBtnFileTnsfr.TabIndex = 0;
            this.radioBtnFileTnsfr.TabStop = true;
            this.radioBtnFileTnsfr.Tag = "8";
            this.radioBtnFileTnsfr.Text = "FileTransfer";
            this.radioBtnFileTnsfr.UseVisualStyleBackColor = true;
            this.radioBtnFileTnsfr.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnCip
            // 
            this.radioBtnCip.AutoSize = true;
            this.radioBtnCip.Location = new System.Drawing.Point(124, 92);
            this.radioBtnCip.Name = "radioBtnCip";
            this.radioBtnCip.Size = new System.Drawing.Size(42, 17);
            this.radioBtnCip.TabIndex = 0;
            this.radioBtnCip.TabStop = true;
            this.radioBtnCip.Tag = "6";
            this.radioBtnCip.Text = "CIP";
            this.radioBtnCip.UseVisualStyleBackColor = true;
            this.radioBtnCip.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnWebHmi
            // 
            this.radioBtnWebHmi.AutoSize = true;
            this.radioBtnWebHmi.Location = new System.Drawing.Point(16, 191);
            this.radioBtnWebHmi.Name = "radioBtnWebHmi";
            this.radioBtnWebHmi.Size = new System.Drawing.Size(70, 17);
            this.radioBtnWebHmi.TabIndex = 0;
            this.radioBtnWebHmi.TabStop = true;
            this.radioBtnWebHmi.Tag = "11";
            this.radioBtnWebHmi.Text = "WEBHMI";
            this.radioBtnWebHmi.UseVisualStyleBackColor = true;
            this.radioBtnWebHmi.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnVpn
            // 
            this.radioBtnVpn.AutoSize = true;
            this.radioBtnVpn.Location = new System.Drawing.Point(124, 59);
            this.radioBtnVpn.Name = "radioBtnVpn";
            this.radioBtnVpn.Size = new System.Drawing.Size(47, 17);
            this.radioBtnVpn.TabIndex = 0;
            this.radioBtnVpn.TabStop = true;
            this.radioBtnVpn.Tag = "4";
            this.radioBtnVpn.Text = "VPN";
            this.radioBtnVpn.UseVisualStyleBackColor = true;
            this.radioBtnVpn.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtn61131
            // 
            this.radioBtn61131.AutoSize = true;
            this.radioBtn61131.Location = new System.Drawing.Point(16, 125);
            this.radioBtn61131.Name = "radioBtn61131";
            this.radioBtn61131.Size = new System.Drawing.Size(55, 17);
            this.radioBtn61131.TabIndex = 0;
            this.radioBtn61131.TabStop = true;
            this.radioBtn61131.Tag = "7";
            this.radioBtn61131.Text = "61131";
            this.radioBtn61131.UseVisualStyleBackColor = true;
            this.radioBtn61131.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnSqlite
            // 
            this.radioBtnSqlite.AutoSize = true;
            this.radioBtnSqlite.Location = new System.Drawing.Point(16, 158);
            this.radioBtnSqlite.Name = "radioBtnSqlite";
            this.radioBtnSqlite.Size = new System.Drawing.Size(57, 17);
            this.radioBtnSqlite.TabIndex = 0;
            this.radioBtnSqlite.TabStop = true;
            this.radioBtnSqlite.Tag = "9";
            this.radioBtnSqlite.Text = "SQLite";
            this.radioBtnSqlite.UseVisualStyleBackColor = true;
            this.radioBtnSqlite.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnModem
            // 
            this.radioBtnModem.AutoSize = true;
            this.radioBtnModem.Location = new System.Drawing.Point(124, 26);
            this.radioBtnModem.Name = "radioBtnModem";
            this.radioBtnModem.Size = new System.Drawing.Size(60, 17);
            this.radioBtnModem.TabIndex = 0;
            this.radioBtnModem.TabStop = true;
            this.radioBtnModem.Tag = "2";
            this.radioBtnModem.Text = "Modem";
            this.radioBtnModem.UseVisualStyleBackColor = true;
            this.radioBtnModem.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnZigbee
            // 
            this.radioBtnZigbee.AutoSize = true;
            this.radioBtnZigbee.Location = new System.Drawing.Point(16, 92);
            this.radioBtnZigbee.Name = "radioBtnZigbee";
            this.radioBtnZigbee.Size = new System.Drawing.Size(64, 17);
            this.radioBtnZigbee.TabIndex = 0;
            this.radioBtnZigbee.TabStop = true;
            this.radioBtnZigbee.Tag = "5";
            this.radioBtnZigbee.Text = "ZIGBEE";
            this.radioBtnZigbee.UseVisualStyleBackColor = true;
            this.radioBtnZigbee.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnSnmp
            // 
            this.radioBtnSnmp.AutoSize = true;
            this.radioBtnSnmp.Location = new System.Drawing.Point(16, 59);
            this.radioBtnSnmp.Name = "radioBtnSnmp";
            this.radioBtnSnmp.Size = new System.Drawing.Size(56, 17);
            this.radioBtnSnmp.TabIndex = 0;
            this.radioBtnSnmp.TabStop = true;
            this.radioBtnSnmp.Tag = "3";
            this.radioBtnSnmp.Text = "SNMP";
            this.radioBtnSnmp.UseVisualStyleBackColor = true;
            this.radioBtnSnmp.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtnInit
            // 
            this.radioBtnInit.AutoSize = true;
            this.radioBtnInit.Location = new System.Drawing.Point(16, 26);
            this.radioBtnInit.Name = "radioBtnInit";
            this.radioBtnInit.Size = new System.Drawing.Size(39, 17);
            this.radioBtnInit.TabIndex = 0;
            this.radioBtnInit.TabStop = true;
            this.radioBtnInit.Tag = "1";
            this.radioBtnInit.Text = "Init";
            this.radioBtnInit.UseVisualStyleBackColor = true;
            this.radioBtnInit.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // fclsUpdatePackageChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 289);
            this.Controls.Add(this.grpBoxCenter);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsUpdatePackageChooser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Package Selector";
            this.pnlBottom.ResumeLayout(false);
            this.grpBoxCenter.ResumeLayout(false);
            this.groupUpdate.ResumeLayout(false);
            this.groupUpdate.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.GroupBox grpBoxCenter;
        private System.Windows.Forms.GroupBox groupUpdate;
        private System.Windows.Forms.RadioButton radioBtnFileTnsfr;
        private System.Windows.Forms.RadioButton radioBtnCip;
        private System.Windows.Forms.RadioButton radioBtnVpn;
        private System.Windows.Forms.RadioButton radioBtn61131;
        private System.Windows.Forms.RadioButton radioBtnModem;
        private System.Windows.Forms.RadioButton radioBtnZigbee;
        private System.Windows.Forms.RadioButton radioBtnSnmp;
        private System.Windows.Forms.RadioButton radioBtnInit;
        private System.Windows.Forms.RadioButton radioBtnOther;
        private System.Windows.Forms.RadioButton radioBtnSyslog;
        private System.Windows.Forms.RadioButton radioBtnWebHmi;
        private System.Windows.Forms.RadioButton radioBtnSqlite;
    }
}
