using System;
using EasyConnect.GlobalData;
namespace EasyConnect.GeneralForms
{
    partial class fclsOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

      public Boolean isDccpUpdateDisabled;
        private System.Windows.Forms.Label lblReceiveAckTimeOut;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbRcvAckTimeOut;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkbxUpdate;
        private System.Windows.Forms.Label lblDCCPFrameTimeout;
        private System.Windows.Forms.TextBox DccpFrmTimeOuttxtbx;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsOptions));
            this.lblReceiveAckTimeOut = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DccpFrmTimeOuttxtbx = new System.Windows.Forms.TextBox();
            this.lblDCCPFrameTimeout = new System.Windows.Forms.Label();
            this.chkbxUpdate = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.cmbRcvAckTimeOut = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblReceiveAckTimeOut
            // 
            this.lblReceiveAckTimeOut.AccessibleDescription = null;
            this.lblReceiveAckTimeOut.AccessibleName = null;
            resources.ApplyResources(this.lblReceiveAckTimeOut, "lblReceiveAckTimeOut");
            this.lblReceiveAckTimeOut.Font = null;
            this.lblReceiveAckTimeOut.Name = "lblReceiveAckTimeOut";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.DccpFrmTimeOuttxtbx);
            this.groupBox1.Controls.Add(this.lblDCCPFrameTimeout);
            this.groupBox1.Controls.Add(this.chkbxUpdate);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.cmbRcvAckTimeOut);
            this.groupBox1.Controls.Add(this.lblReceiveAckTimeOut);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DccpFrmTimeOuttxtbx
            // 
            this.DccpFrmTimeOuttxtbx.AccessibleDescription = null;
            this.DccpFrmTimeOuttxtbx.AccessibleName = null;
            resources.ApplyResources(this.DccpFrmTimeOuttxtbx, "DccpFrmTimeOuttxtbx");
            this.DccpFrmTimeOuttxtbx.BackgroundImage = null;
            this.DccpFrmTimeOuttxtbx.Font = null;
            this.DccpFrmTimeOuttxtbx.Name = "DccpFrmTimeOuttxtbx";
            // 
            // lblDCCPFrameTimeout
            // 
            this.lblDCCPFrameTimeout.AccessibleDescription = null;
            this.lblDCCPFrameTimeout.AccessibleName = null;
            resources.ApplyResources(this.lblDCCPFrameTimeout, "lblDCCPFrameTimeout");
            this.lblDCCPFrameTimeout.Font = null;
            this.lblDCCPFrameTimeout.Name = "lblDCCPFrameTimeout";
            // 
            // chkbxUpdate
            // 
            this.chkbxUpdate.AccessibleDescription = null;
            this.chkbxUpdate.AccessibleName = null;
            resources.ApplyResources(this.chkbxUpdate, "chkbxUpdate");
            this.chkbxUpdate.BackgroundImage = null;
            this.chkbxUpdate.Font = null;
            this.chkbxUpdate.Name = "chkbxUpdate";
            this.chkbxUpdate.UseVisualStyleBackColor = true;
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
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cmbRcvAckTimeOut
            // 
            this.cmbRcvAckTimeOut.AccessibleDescription = null;
            this.cmbRcvAckTimeOut.AccessibleName = null;
            resources.ApplyResources(this.cmbRcvAckTimeOut, "cmbRcvAckTimeOut");
            this.cmbRcvAckTimeOut.BackgroundImage = null;
            this.cmbRcvAckTimeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRcvAckTimeOut.Font = null;
            this.cmbRcvAckTimeOut.FormattingEnabled = true;
            this.cmbRcvAckTimeOut.Name = "cmbRcvAckTimeOut";
            // 
            // fclsOptions
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsOptions";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
