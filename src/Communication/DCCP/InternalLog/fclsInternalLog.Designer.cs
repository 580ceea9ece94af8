using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.Communication.DCCP.InternalLog
{
    partial class fclsInternalLog
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsInternalLog));
            this.grpBox = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGetLog = new System.Windows.Forms.Button();
            this.txtBxFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblSaveto = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.cmbBxIp = new System.Windows.Forms.ComboBox();
            this.grpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBox
            // 
            this.grpBox.Controls.Add(this.btnCancel);
            this.grpBox.Controls.Add(this.btnGetLog);
            this.grpBox.Controls.Add(this.txtBxFile);
            this.grpBox.Controls.Add(this.btnBrowse);
            this.grpBox.Controls.Add(this.lblSaveto);
            this.grpBox.Controls.Add(this.lblIP);
            this.grpBox.Controls.Add(this.ipConnect);
            this.grpBox.Controls.Add(this.cmbBxIp);
            resources.ApplyResources(this.grpBox, "grpBox");
            this.grpBox.Name = "grpBox";
            this.grpBox.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGetLog
            // 
            resources.ApplyResources(this.btnGetLog, "btnGetLog");
            this.btnGetLog.Name = "btnGetLog";
            this.btnGetLog.UseVisualStyleBackColor = true;
            this.btnGetLog.Click += new System.EventHandler(this.btnGetLog_Click);
            // 
            // txtBxFile
            // 
            resources.ApplyResources(this.txtBxFile, "txtBxFile");
            this.txtBxFile.Name = "txtBxFile";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSaveto
            // 
            resources.ApplyResources(this.lblSaveto, "lblSaveto");
            this.lblSaveto.Name = "lblSaveto";
            // 
            // lblIP
            // 
            resources.ApplyResources(this.lblIP, "lblIP");
            this.lblIP.Name = "lblIP";
            // 
            // ipConnect
            // 
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            // 
            // cmbBxIp
            // 
            this.cmbBxIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxIp.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBxIp, "cmbBxIp");
            this.cmbBxIp.Name = "cmbBxIp";
            // 
            // fclsInternalLog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsInternalLog";
            this.ShowIcon = false;
            this.grpBox.ResumeLayout(false);
            this.grpBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
