namespace EasyConnect.EasyConnectObjects.TLSObjects
{
    partial class fclsGenerate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsGenerate));
            this.label1 = new System.Windows.Forms.Label();
            this.chkBoxDetails = new System.Windows.Forms.CheckBox();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpDetails = new System.Windows.Forms.GroupBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtComonName = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblComnName = new System.Windows.Forms.Label();
            this.lblProvince = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblOrganizn = new System.Windows.Forms.Label();
            this.txtOrg = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.chkBoxKey = new System.Windows.Forms.CheckBox();
            this.grpBoxKey = new System.Windows.Forms.GroupBox();
            this.txtConfirmPasswd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewPasswd = new System.Windows.Forms.TextBox();
            this.lblPaswrd = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.grpBoxKey.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // chkBoxDetails
            // 
            this.chkBoxDetails.AccessibleDescription = null;
            this.chkBoxDetails.AccessibleName = null;
            resources.ApplyResources(this.chkBoxDetails, "chkBoxDetails");
            this.chkBoxDetails.BackgroundImage = null;
            this.chkBoxDetails.Font = null;
            this.chkBoxDetails.Name = "chkBoxDetails";
            this.chkBoxDetails.UseVisualStyleBackColor = true;
            // 
            // btnGenerate
            // 
            this.btnGenerate.AccessibleDescription = null;
            this.btnGenerate.AccessibleName = null;
            resources.ApplyResources(this.btnGenerate, "btnGenerate");
            this.btnGenerate.BackgroundImage = null;
            this.btnGenerate.Font = null;
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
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
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.grpDetails);
            this.panel1.Controls.Add(this.chkBoxKey);
            this.panel1.Controls.Add(this.grpBoxKey);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnGenerate);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // grpDetails
            // 
            this.grpDetails.AccessibleDescription = null;
            this.grpDetails.AccessibleName = null;
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.BackgroundImage = null;
            this.grpDetails.Controls.Add(this.txtState);
            this.grpDetails.Controls.Add(this.txtComonName);
            this.grpDetails.Controls.Add(this.lblCountry);
            this.grpDetails.Controls.Add(this.lblComnName);
            this.grpDetails.Controls.Add(this.lblProvince);
            this.grpDetails.Controls.Add(this.lblCity);
            this.grpDetails.Controls.Add(this.txtEmail);
            this.grpDetails.Controls.Add(this.lblOrganizn);
            this.grpDetails.Controls.Add(this.txtOrg);
            this.grpDetails.Controls.Add(this.lblEmail);
            this.grpDetails.Controls.Add(this.txtCity);
            this.grpDetails.Controls.Add(this.cmbCountry);
            this.grpDetails.Font = null;
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.TabStop = false;
            // 
            // txtState
            // 
            this.txtState.AccessibleDescription = null;
            this.txtState.AccessibleName = null;
            resources.ApplyResources(this.txtState, "txtState");
            this.txtState.BackgroundImage = null;
            this.txtState.Font = null;
            this.txtState.Name = "txtState";
            // 
            // txtComonName
            // 
            this.txtComonName.AccessibleDescription = null;
            this.txtComonName.AccessibleName = null;
            resources.ApplyResources(this.txtComonName, "txtComonName");
            this.txtComonName.BackgroundImage = null;
            this.txtComonName.Font = null;
            this.txtComonName.Name = "txtComonName";
            // 
            // lblCountry
            // 
            this.lblCountry.AccessibleDescription = null;
            this.lblCountry.AccessibleName = null;
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Font = null;
            this.lblCountry.Name = "lblCountry";
            // 
            // lblComnName
            // 
            this.lblComnName.AccessibleDescription = null;
            this.lblComnName.AccessibleName = null;
            resources.ApplyResources(this.lblComnName, "lblComnName");
            this.lblComnName.Name = "lblComnName";
            // 
            // lblProvince
            // 
            this.lblProvince.AccessibleDescription = null;
            this.lblProvince.AccessibleName = null;
            resources.ApplyResources(this.lblProvince, "lblProvince");
            this.lblProvince.Font = null;
            this.lblProvince.Name = "lblProvince";
            // 
            // lblCity
            // 
            this.lblCity.AccessibleDescription = null;
            this.lblCity.AccessibleName = null;
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.Font = null;
            this.lblCity.Name = "lblCity";
            // 
            // txtEmail
            // 
            this.txtEmail.AccessibleDescription = null;
            this.txtEmail.AccessibleName = null;
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.BackgroundImage = null;
            this.txtEmail.Font = null;
            this.txtEmail.Name = "txtEmail";
            // 
            // lblOrganizn
            // 
            this.lblOrganizn.AccessibleDescription = null;
            this.lblOrganizn.AccessibleName = null;
            resources.ApplyResources(this.lblOrganizn, "lblOrganizn");
            this.lblOrganizn.Font = null;
            this.lblOrganizn.Name = "lblOrganizn";
            // 
            // txtOrg
            // 
            this.txtOrg.AccessibleDescription = null;
            this.txtOrg.AccessibleName = null;
            resources.ApplyResources(this.txtOrg, "txtOrg");
            this.txtOrg.BackgroundImage = null;
            this.txtOrg.Font = null;
            this.txtOrg.Name = "txtOrg";
            // 
            // lblEmail
            // 
            this.lblEmail.AccessibleDescription = null;
            this.lblEmail.AccessibleName = null;
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Font = null;
            this.lblEmail.Name = "lblEmail";
            // 
            // txtCity
            // 
            this.txtCity.AccessibleDescription = null;
            this.txtCity.AccessibleName = null;
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.BackgroundImage = null;
            this.txtCity.Font = null;
            this.txtCity.Name = "txtCity";
            // 
            // cmbCountry
            // 
            this.cmbCountry.AccessibleDescription = null;
            this.cmbCountry.AccessibleName = null;
            resources.ApplyResources(this.cmbCountry, "cmbCountry");
            this.cmbCountry.BackgroundImage = null;
            this.cmbCountry.Font = null;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Items.AddRange(new object[] {
            resources.GetString("cmbCountry.Items"),
            resources.GetString("cmbCountry.Items1"),
            resources.GetString("cmbCountry.Items2"),
            resources.GetString("cmbCountry.Items3"),
            resources.GetString("cmbCountry.Items4"),
            resources.GetString("cmbCountry.Items5"),
            resources.GetString("cmbCountry.Items6"),
            resources.GetString("cmbCountry.Items7"),
            resources.GetString("cmbCountry.Items8")});
            this.cmbCountry.Name = "cmbCountry";
            // 
            // chkBoxKey
            // 
            this.chkBoxKey.AccessibleDescription = null;
            this.chkBoxKey.AccessibleName = null;
            resources.ApplyResources(this.chkBoxKey, "chkBoxKey");
            this.chkBoxKey.BackgroundImage = null;
            this.chkBoxKey.Font = null;
            this.chkBoxKey.Name = "chkBoxKey";
            this.chkBoxKey.UseVisualStyleBackColor = true;
            this.chkBoxKey.CheckStateChanged += new System.EventHandler(this.chkBoxKey_CheckStateChanged);
            // 
            // grpBoxKey
            // 
            this.grpBoxKey.AccessibleDescription = null;
            this.grpBoxKey.AccessibleName = null;
            resources.ApplyResources(this.grpBoxKey, "grpBoxKey");
            this.grpBoxKey.BackgroundImage = null;
            this.grpBoxKey.Controls.Add(this.txtConfirmPasswd);
            this.grpBoxKey.Controls.Add(this.label2);
            this.grpBoxKey.Controls.Add(this.txtNewPasswd);
            this.grpBoxKey.Controls.Add(this.lblPaswrd);
            this.grpBoxKey.Font = null;
            this.grpBoxKey.Name = "grpBoxKey";
            this.grpBoxKey.TabStop = false;
            // 
            // txtConfirmPasswd
            // 
            this.txtConfirmPasswd.AccessibleDescription = null;
            this.txtConfirmPasswd.AccessibleName = null;
            resources.ApplyResources(this.txtConfirmPasswd, "txtConfirmPasswd");
            this.txtConfirmPasswd.BackgroundImage = null;
            this.txtConfirmPasswd.Font = null;
            this.txtConfirmPasswd.Name = "txtConfirmPasswd";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // txtNewPasswd
            // 
            this.txtNewPasswd.AccessibleDescription = null;
            this.txtNewPasswd.AccessibleName = null;
            resources.ApplyResources(this.txtNewPasswd, "txtNewPasswd");
            this.txtNewPasswd.BackgroundImage = null;
            this.txtNewPasswd.Font = null;
            this.txtNewPasswd.Name = "txtNewPasswd";
            // 
            // lblPaswrd
            // 
            this.lblPaswrd.AccessibleDescription = null;
            this.lblPaswrd.AccessibleName = null;
            resources.ApplyResources(this.lblPaswrd, "lblPaswrd");
            this.lblPaswrd.Font = null;
            this.lblPaswrd.Name = "lblPaswrd";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.chkBoxDetails);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // fclsGenerate
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.Icon = null;
            this.Name = "fclsGenerate";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.grpBoxKey.ResumeLayout(false);
            this.grpBoxKey.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkBoxDetails;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpBoxKey;
        private System.Windows.Forms.TextBox txtConfirmPasswd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNewPasswd;
        private System.Windows.Forms.Label lblPaswrd;
        private System.Windows.Forms.CheckBox chkBoxKey;
        private System.Windows.Forms.TextBox txtComonName;
        private System.Windows.Forms.Label lblComnName;
        private System.Windows.Forms.GroupBox grpDetails;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblProvince;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblOrganizn;
        private System.Windows.Forms.TextBox txtOrg;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.ComboBox cmbCountry;
    }
}
