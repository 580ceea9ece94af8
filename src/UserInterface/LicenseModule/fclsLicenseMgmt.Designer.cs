namespace EasyConnect.UserInterface.LicenseModule
{
    partial class fclsLicenseMgmt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsLicenseMgmt));
            this.lblEC = new System.Windows.Forms.Label();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.lbl = new System.Windows.Forms.Label();
            this.propSplit = new System.Windows.Forms.SplitContainer();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnUserLic = new System.Windows.Forms.Button();
            this.btnProductLic = new System.Windows.Forms.Button();
            this.linkDefault = new System.Windows.Forms.LinkLabel();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnLogin = new System.Windows.Forms.Button();
            this.lblPasswd = new System.Windows.Forms.Label();
            this.txtBxPassword = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtBxUserName = new System.Windows.Forms.TextBox();
            this.lblAppVers = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplit)).BeginInit();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propSplit)).BeginInit();
            this.propSplit.Panel1.SuspendLayout();
            this.propSplit.Panel2.SuspendLayout();
            this.propSplit.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEC
            // 
            this.lblEC.AutoSize = true;
            this.lblEC.BackColor = System.Drawing.Color.Transparent;
            this.lblEC.Font = new System.Drawing.Font("Microsoft Sans Serif", 32F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEC.ForeColor = System.Drawing.Color.Black;
            this.lblEC.Location = new System.Drawing.Point(3, 0);
            this.lblEC.Name = "lblEC";
            this.lblEC.Size = new System.Drawing.Size(291, 51);
            this.lblEC.TabIndex = 0;
            this.lblEC.Text = "EasyConnect";
            // 
            // mainSplit
            // 
            this.mainSplit.BackColor = System.Drawing.Color.Transparent;
            this.mainSplit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplit.IsSplitterFixed = true;
            this.mainSplit.Location = new System.Drawing.Point(0, 0);
            this.mainSplit.Name = "mainSplit";
            this.mainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplit.Panel1
            // 
            this.mainSplit.Panel1.Controls.Add(this.lbl);
            this.mainSplit.Panel1.Controls.Add(this.lblEC);
            // 
            // mainSplit.Panel2
            // 
            this.mainSplit.Panel2.Controls.Add(this.propSplit);
            this.mainSplit.Size = new System.Drawing.Size(636, 200);
            this.mainSplit.SplitterDistance = 70;
            this.mainSplit.SplitterWidth = 1;
            this.mainSplit.TabIndex = 1;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Font = new System.Drawing.Font("DejaVu Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl.ForeColor = System.Drawing.Color.Black;
            this.lbl.Location = new System.Drawing.Point(11, 51);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(388, 13);
            this.lbl.TabIndex = 1;
            this.lbl.Text = "Copyright 2013 Example Vendor Ltd. ";
            // 
            // propSplit
            // 
            this.propSplit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.propSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propSplit.IsSplitterFixed = true;
            this.propSplit.Location = new System.Drawing.Point(0, 0);
            this.propSplit.Name = "propSplit";
            // 
            // propSplit.Panel1
            // 
            this.propSplit.Panel1.Controls.Add(this.pnlButtons);
            // 
            // propSplit.Panel2
            // 
            this.propSplit.Panel2.Controls.Add(this.lblAppVers);
            this.propSplit.Panel2.Controls.Add(this.linkDefault);
            this.propSplit.Panel2.Controls.Add(this.btnExit);
            this.propSplit.Panel2.Controls.Add(this.btnLogin);
            this.propSplit.Panel2.Controls.Add(this.lblPasswd);
            this.propSplit.Panel2.Controls.Add(this.txtBxPassword);
            this.propSplit.Panel2.Controls.Add(this.lblUserName);
            this.propSplit.Panel2.Controls.Add(this.txtBxUserName);
            this.propSplit.Size = new System.Drawing.Size(636, 129);
            this.propSplit.SplitterDistance = 212;
            this.propSplit.SplitterWidth = 1;
            this.propSplit.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnUserLic);
            this.pnlButtons.Controls.Add(this.btnProductLic);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(210, 127);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnUserLic
            // 
            this.btnUserLic.BackgroundImage = global::EasyConnect.Properties.Resources.Blue;
            this.btnUserLic.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnUserLic.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUserLic.Location = new System.Drawing.Point(0, 17);
            this.btnUserLic.Name = "btnUserLic";
            this.btnUserLic.Size = new System.Drawing.Size(210, 55);
            this.btnUserLic.TabIndex = 1;
            this.btnUserLic.Text = "Install User License";
            this.btnUserLic.UseVisualStyleBackColor = true;
            this.btnUserLic.Click += new System.EventHandler(this.btnUserLic_Click);
            // 
            // btnProductLic
            // 
            this.btnProductLic.BackgroundImage = global::EasyConnect.Properties.Resources.Blue;
            this.btnProductLic.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnProductLic.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProductLic.Location = new System.Drawing.Point(0, 72);
            this.btnProductLic.Name = "btnProductLic";
            this.btnProductLic.Size = new System.Drawing.Size(210, 55);
            this.btnProductLic.TabIndex = 0;
            this.btnProductLic.Text = "Install Product License";
            this.btnProductLic.UseVisualStyleBackColor = true;
            this.btnProductLic.Click += new System.EventHandler(this.btnProductLic_Click);
            // 
            // linkDefault
            // 
            this.linkDefault.AutoSize = true;
            this.linkDefault.LinkColor = System.Drawing.Color.Black;
            this.linkDefault.Location = new System.Drawing.Point(300, 110);
            this.linkDefault.Name = "linkDefault";
            this.linkDefault.Size = new System.Drawing.Size(118, 13);
            this.linkDefault.TabIndex = 12;
            this.linkDefault.TabStop = true;
            this.linkDefault.Text = "Switch to Default Mode";
            this.linkDefault.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDefault_LinkClicked);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(293, 75);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 28);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogin.Location = new System.Drawing.Point(212, 75);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 28);
            this.btnLogin.TabIndex = 10;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblPasswd
            // 
            this.lblPasswd.AutoSize = true;
            this.lblPasswd.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPasswd.Location = new System.Drawing.Point(52, 48);
            this.lblPasswd.Name = "lblPasswd";
            this.lblPasswd.Size = new System.Drawing.Size(75, 18);
            this.lblPasswd.TabIndex = 9;
            this.lblPasswd.Text = "Password";
            // 
            // txtBxPassword
            // 
            this.txtBxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBxPassword.Location = new System.Drawing.Point(180, 45);
            this.txtBxPassword.Name = "txtBxPassword";
            this.txtBxPassword.PasswordChar = '*';
            this.txtBxPassword.Size = new System.Drawing.Size(188, 24);
            this.txtBxPassword.TabIndex = 8;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.Location = new System.Drawing.Point(52, 20);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(98, 18);
            this.lblUserName.TabIndex = 7;
            this.lblUserName.Text = "UserName/ID";
            // 
            // txtBxUserName
            // 
            this.txtBxUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBxUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBxUserName.Location = new System.Drawing.Point(180, 17);
            this.txtBxUserName.Name = "txtBxUserName";
            this.txtBxUserName.Size = new System.Drawing.Size(188, 24);
            this.txtBxUserName.TabIndex = 6;
            // 
            // lblAppVers
            // 
            this.lblAppVers.AutoSize = true;
            this.lblAppVers.Location = new System.Drawing.Point(3, 110);
            this.lblAppVers.Name = "lblAppVers";
            this.lblAppVers.Size = new System.Drawing.Size(35, 13);
            this.lblAppVers.TabIndex = 13;
            this.lblAppVers.Text = "label1";
            // 
            // fclsLicenseMgmt
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::EasyConnect.Properties.Resources.Blue;
            this.ClientSize = new System.Drawing.Size(636, 200);
            this.Controls.Add(this.mainSplit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsLicenseMgmt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EasyConnect";
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel1.PerformLayout();
            this.mainSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplit)).EndInit();
            this.mainSplit.ResumeLayout(false);
            this.propSplit.Panel1.ResumeLayout(false);
            this.propSplit.Panel2.ResumeLayout(false);
            this.propSplit.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propSplit)).EndInit();
            this.propSplit.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblEC;
        private System.Windows.Forms.SplitContainer mainSplit;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.SplitContainer propSplit;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnUserLic;
        private System.Windows.Forms.Button btnProductLic;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Label lblPasswd;
        private System.Windows.Forms.TextBox txtBxPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtBxUserName;
        private System.Windows.Forms.LinkLabel linkDefault;
        private System.Windows.Forms.Label lblAppVers;
    }
}
