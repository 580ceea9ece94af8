namespace EasyConnect.Communication.DCCP
{
    partial class fclsGenLog
    {
        private System.Windows.Forms.Button btnGetLog;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtBxFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox grpBoxLog;
        private System.Windows.Forms.ComboBox cmbBxDevModels;
        private IPAddressControlLib.IPAddressControl ipConnect;
        private System.Windows.Forms.ComboBox cmbBxIp;
        private System.Windows.Forms.ComboBox cmbBxDevices;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.ComboBox cmbLog;
        private System.Windows.Forms.Button btnStart;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsGenLog));
            this.btnGetLog = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtBxFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.grpBoxLog = new System.Windows.Forms.GroupBox();
            this.lblLog = new System.Windows.Forms.Label();
            this.cmbLog = new System.Windows.Forms.ComboBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.cmbBxIp = new System.Windows.Forms.ComboBox();
            this.cmbBxDevices = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpBoxLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGetLog
            // 
            this.btnGetLog.AccessibleDescription = null;
            this.btnGetLog.AccessibleName = null;
            resources.ApplyResources(this.btnGetLog, "btnGetLog");
            this.btnGetLog.BackgroundImage = null;
            this.btnGetLog.Font = null;
            this.btnGetLog.Name = "btnGetLog";
            this.btnGetLog.UseVisualStyleBackColor = true;
            this.btnGetLog.Click += new System.EventHandler(this.btnGetLog_Click);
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFile
            // 
            this.lblFile.AccessibleDescription = null;
            this.lblFile.AccessibleName = null;
            resources.ApplyResources(this.lblFile, "lblFile");
            this.lblFile.Font = null;
            this.lblFile.Name = "lblFile";
            // 
            // txtBxFile
            // 
            this.txtBxFile.AccessibleDescription = null;
            this.txtBxFile.AccessibleName = null;
            resources.ApplyResources(this.txtBxFile, "txtBxFile");
            this.txtBxFile.BackgroundImage = null;
            this.txtBxFile.Font = null;
            this.txtBxFile.Name = "txtBxFile";
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleDescription = null;
            this.btnBrowse.AccessibleName = null;
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.BackgroundImage = null;
            this.btnBrowse.Font = null;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // grpBoxLog
            // 
            this.grpBoxLog.AccessibleDescription = null;
            this.grpBoxLog.AccessibleName = null;
            resources.ApplyResources(this.grpBoxLog, "grpBoxLog");
            this.grpBoxLog.BackgroundImage = null;
            this.grpBoxLog.Controls.Add(this.lblLog);
            this.grpBoxLog.Controls.Add(this.cmbLog);
            this.grpBoxLog.Controls.Add(this.btnStart);
            this.grpBoxLog.Controls.Add(this.btnGetLog);
            this.grpBoxLog.Controls.Add(this.cmbBxDevModels);
            this.grpBoxLog.Controls.Add(this.btnCancel);
            this.grpBoxLog.Controls.Add(this.ipConnect);
            this.grpBoxLog.Controls.Add(this.txtBxFile);
            this.grpBoxLog.Controls.Add(this.btnBrowse);
            this.grpBoxLog.Controls.Add(this.cmbBxIp);
            this.grpBoxLog.Controls.Add(this.lblFile);
            this.grpBoxLog.Controls.Add(this.cmbBxDevices);
            this.grpBoxLog.Controls.Add(this.label3);
            this.grpBoxLog.Controls.Add(this.label4);
            this.grpBoxLog.Font = null;
            this.grpBoxLog.Name = "grpBoxLog";
            this.grpBoxLog.TabStop = false;
            // 
            // lblLog
            // 
            this.lblLog.AccessibleDescription = null;
            this.lblLog.AccessibleName = null;
            resources.ApplyResources(this.lblLog, "lblLog");
            this.lblLog.Font = null;
            this.lblLog.Name = "lblLog";
            // 
            // cmbLog
            // 
            this.cmbLog.AccessibleDescription = null;
            this.cmbLog.AccessibleName = null;
            resources.ApplyResources(this.cmbLog, "cmbLog");
            this.cmbLog.BackgroundImage = null;
            this.cmbLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLog.Font = null;
            this.cmbLog.FormattingEnabled = true;
            this.cmbLog.Name = "cmbLog";
            // 
            // btnStart
            // 
            this.btnStart.AccessibleDescription = null;
            this.btnStart.AccessibleName = null;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.BackgroundImage = null;
            this.btnStart.Font = null;
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // cmbBxDevModels
            // 
            this.cmbBxDevModels.AccessibleDescription = null;
            this.cmbBxDevModels.AccessibleName = null;
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.BackgroundImage = null;
            this.cmbBxDevModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevModels.Font = null;
            this.cmbBxDevModels.FormattingEnabled = true;
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            // 
            // ipConnect
            // 
            this.ipConnect.AccessibleDescription = null;
            this.ipConnect.AccessibleName = null;
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BackgroundImage = null;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipConnect.Font = null;
            this.ipConnect.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            // 
            // cmbBxIp
            // 
            this.cmbBxIp.AccessibleDescription = null;
            this.cmbBxIp.AccessibleName = null;
            resources.ApplyResources(this.cmbBxIp, "cmbBxIp");
            this.cmbBxIp.BackgroundImage = null;
            this.cmbBxIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxIp.Font = null;
            this.cmbBxIp.FormattingEnabled = true;
            this.cmbBxIp.Name = "cmbBxIp";
            this.cmbBxIp.SelectedIndexChanged += new System.EventHandler(this.cmbBxIp_SelectedIndexChanged);
            // 
            // cmbBxDevices
            // 
            this.cmbBxDevices.AccessibleDescription = null;
            this.cmbBxDevices.AccessibleName = null;
            resources.ApplyResources(this.cmbBxDevices, "cmbBxDevices");
            this.cmbBxDevices.BackgroundImage = null;
            this.cmbBxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevices.Font = null;
            this.cmbBxDevices.FormattingEnabled = true;
            this.cmbBxDevices.Name = "cmbBxDevices";
            this.cmbBxDevices.SelectedIndexChanged += new System.EventHandler(this.cmbBxDevices_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // fclsGenLog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.grpBoxLog);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsGenLog";
            this.grpBoxLog.ResumeLayout(false);
            this.grpBoxLog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
