namespace EasyConnect.UserInterface.LicenseModule
{
    partial class fclsUserChangePaswd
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
            this.btnChangePasswd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.baseSplitcontr = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOldPasswd = new System.Windows.Forms.Label();
            this.txtOldPaswd = new System.Windows.Forms.TextBox();
            this.lblUsrName = new System.Windows.Forms.Label();
            this.lblPasswd = new System.Windows.Forms.Label();
            this.txtBxPswrd = new System.Windows.Forms.TextBox();
            this.txtBxCnfrmPswrd = new System.Windows.Forms.TextBox();
            this.lblConfirmPasswd = new System.Windows.Forms.Label();
            this.txtBxUser = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.baseSplitcontr)).BeginInit();
            this.baseSplitcontr.Panel1.SuspendLayout();
            this.baseSplitcontr.Panel2.SuspendLayout();
            this.baseSplitcontr.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChangePasswd
            // 
            this.btnChangePasswd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnChangePasswd.Location = new System.Drawing.Point(6, 10);
            this.btnChangePasswd.Name = "btnChangePasswd";
            this.btnChangePasswd.Size = new System.Drawing.Size(115, 28);
            this.btnChangePasswd.TabIndex = 4;
            this.btnChangePasswd.Text = "Save";
            this.btnChangePasswd.UseVisualStyleBackColor = true;
            this.btnChangePasswd.Click += new System.EventHandler(this.btnChangePasswd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(125, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // baseSplitcontr
            // 
            this.baseSplitcontr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.baseSplitcontr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseSplitcontr.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.baseSplitcontr.Location = new System.Drawing.Point(0, 0);
            this.baseSplitcontr.Name = "baseSplitcontr";
            this.baseSplitcontr.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // baseSplitcontr.Panel1
            // 
            this.baseSplitcontr.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.baseSplitcontr.Panel1.Controls.Add(this.groupBox1);
            // 
            // baseSplitcontr.Panel2
            // 
            this.baseSplitcontr.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.baseSplitcontr.Panel2.Controls.Add(this.groupBox4);
            this.baseSplitcontr.Size = new System.Drawing.Size(246, 240);
            this.baseSplitcontr.SplitterDistance = 189;
            this.baseSplitcontr.TabIndex = 23;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.lblOldPasswd);
            this.groupBox1.Controls.Add(this.txtOldPaswd);
            this.groupBox1.Controls.Add(this.lblUsrName);
            this.groupBox1.Controls.Add(this.lblPasswd);
            this.groupBox1.Controls.Add(this.txtBxPswrd);
            this.groupBox1.Controls.Add(this.txtBxCnfrmPswrd);
            this.groupBox1.Controls.Add(this.lblConfirmPasswd);
            this.groupBox1.Controls.Add(this.txtBxUser);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 187);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reset Password";
            // 
            // lblOldPasswd
            // 
            this.lblOldPasswd.AutoSize = true;
            this.lblOldPasswd.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOldPasswd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOldPasswd.Location = new System.Drawing.Point(5, 59);
            this.lblOldPasswd.Name = "lblOldPasswd";
            this.lblOldPasswd.Size = new System.Drawing.Size(78, 13);
            this.lblOldPasswd.TabIndex = 35;
            this.lblOldPasswd.Text = "Old Password :";
            // 
            // txtOldPaswd
            // 
            this.txtOldPaswd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOldPaswd.Location = new System.Drawing.Point(6, 75);
            this.txtOldPaswd.MaxLength = 15;
            this.txtOldPaswd.Name = "txtOldPaswd";
            this.txtOldPaswd.PasswordChar = '*';
            this.txtOldPaswd.Size = new System.Drawing.Size(227, 20);
            this.txtOldPaswd.TabIndex = 1;
            // 
            // lblUsrName
            // 
            this.lblUsrName.AutoSize = true;
            this.lblUsrName.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblUsrName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblUsrName.Location = new System.Drawing.Point(5, 19);
            this.lblUsrName.Name = "lblUsrName";
            this.lblUsrName.Size = new System.Drawing.Size(66, 13);
            this.lblUsrName.TabIndex = 31;
            this.lblUsrName.Text = "User Name :";
            // 
            // lblPasswd
            // 
            this.lblPasswd.AutoSize = true;
            this.lblPasswd.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblPasswd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPasswd.Location = new System.Drawing.Point(5, 100);
            this.lblPasswd.Name = "lblPasswd";
            this.lblPasswd.Size = new System.Drawing.Size(59, 13);
            this.lblPasswd.TabIndex = 27;
            this.lblPasswd.Text = "Password :";
            // 
            // txtBxPswrd
            // 
            this.txtBxPswrd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBxPswrd.Location = new System.Drawing.Point(6, 116);
            this.txtBxPswrd.MaxLength = 15;
            this.txtBxPswrd.Name = "txtBxPswrd";
            this.txtBxPswrd.PasswordChar = '*';
            this.txtBxPswrd.Size = new System.Drawing.Size(227, 20);
            this.txtBxPswrd.TabIndex = 2;
            // 
            // txtBxCnfrmPswrd
            // 
            this.txtBxCnfrmPswrd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBxCnfrmPswrd.Location = new System.Drawing.Point(7, 157);
            this.txtBxCnfrmPswrd.MaxLength = 15;
            this.txtBxCnfrmPswrd.Name = "txtBxCnfrmPswrd";
            this.txtBxCnfrmPswrd.PasswordChar = '*';
            this.txtBxCnfrmPswrd.Size = new System.Drawing.Size(227, 20);
            this.txtBxCnfrmPswrd.TabIndex = 3;
            // 
            // lblConfirmPasswd
            // 
            this.lblConfirmPasswd.AutoSize = true;
            this.lblConfirmPasswd.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblConfirmPasswd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblConfirmPasswd.Location = new System.Drawing.Point(5, 141);
            this.lblConfirmPasswd.Name = "lblConfirmPasswd";
            this.lblConfirmPasswd.Size = new System.Drawing.Size(97, 13);
            this.lblConfirmPasswd.TabIndex = 28;
            this.lblConfirmPasswd.Text = "Confirm Password :";
            // 
            // txtBxUser
            // 
            this.txtBxUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBxUser.Enabled = false;
            this.txtBxUser.Location = new System.Drawing.Point(6, 35);
            this.txtBxUser.MaxLength = 15;
            this.txtBxUser.Name = "txtBxUser";
            this.txtBxUser.Size = new System.Drawing.Size(227, 20);
            this.txtBxUser.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.btnChangePasswd);
            this.groupBox4.Controls.Add(this.btnCancel);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(244, 45);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            // 
            // fclsUserChangePaswd
            // 
            this.AcceptButton = this.btnChangePasswd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(246, 240);
            this.Controls.Add(this.baseSplitcontr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fclsUserChangePaswd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password Settings";
            this.baseSplitcontr.Panel1.ResumeLayout(false);
            this.baseSplitcontr.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.baseSplitcontr)).EndInit();
            this.baseSplitcontr.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer baseSplitcontr;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblOldPasswd;
        private System.Windows.Forms.TextBox txtOldPaswd;
        private System.Windows.Forms.Label lblUsrName;
        private System.Windows.Forms.Label lblPasswd;
        private System.Windows.Forms.TextBox txtBxPswrd;
        private System.Windows.Forms.TextBox txtBxCnfrmPswrd;
        private System.Windows.Forms.Label lblConfirmPasswd;
        private System.Windows.Forms.TextBox txtBxUser;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnChangePasswd;
        private System.Windows.Forms.Button btnCancel;
    }
}
