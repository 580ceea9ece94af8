namespace EasyConnect.UserManagement.View
{
	partial class UserMgmtFrm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMgmtFrm));
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.pnlCentre = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.changePasswdChkBox = new System.Windows.Forms.CheckBox();
			this.labelRole = new System.Windows.Forms.Label();
			this.lblUsrName = new System.Windows.Forms.Label();
			this.txtBoxDesc = new System.Windows.Forms.TextBox();
			this.lblPasswd = new System.Windows.Forms.Label();
			this.cmbBxRoles = new System.Windows.Forms.ComboBox();
			this.txtBxPswrd = new System.Windows.Forms.TextBox();
			this.txtBxCnfrmPswrd = new System.Windows.Forms.TextBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblConfirmPasswd = new System.Windows.Forms.Label();
			this.txtBxUser = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnDelUser = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.pnlCentre.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			resources.ApplyResources(this.pnlLeft, "pnlLeft");
			this.pnlLeft.Name = "pnlLeft";
			// 
			// pnlRight
			// 
			resources.ApplyResources(this.pnlRight, "pnlRight");
			this.pnlRight.Name = "pnlRight";
			// 
			// pnlCentre
			// 
			this.pnlCentre.BackColor = System.Drawing.SystemColors.Control;
			this.pnlCentre.Controls.Add(this.groupBox2);
			this.pnlCentre.Controls.Add(this.pnlRight);
			this.pnlCentre.Controls.Add(this.pnlTop);
			this.pnlCentre.Controls.Add(this.pnlLeft);
			this.pnlCentre.Controls.Add(this.pnlBottom);
			resources.ApplyResources(this.pnlCentre, "pnlCentre");
			this.pnlCentre.Name = "pnlCentre";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.groupBox1);
			this.groupBox2.Controls.Add(this.groupBox4);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.changePasswdChkBox);
			this.groupBox1.Controls.Add(this.labelRole);
			this.groupBox1.Controls.Add(this.lblUsrName);
			this.groupBox1.Controls.Add(this.txtBoxDesc);
			this.groupBox1.Controls.Add(this.lblPasswd);
			this.groupBox1.Controls.Add(this.cmbBxRoles);
			this.groupBox1.Controls.Add(this.txtBxPswrd);
			this.groupBox1.Controls.Add(this.txtBxCnfrmPswrd);
			this.groupBox1.Controls.Add(this.lblDesc);
			this.groupBox1.Controls.Add(this.lblConfirmPasswd);
			this.groupBox1.Controls.Add(this.txtBxUser);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// changePasswdChkBox
			// 
			resources.ApplyResources(this.changePasswdChkBox, "changePasswdChkBox");
			this.changePasswdChkBox.Name = "changePasswdChkBox";
			this.changePasswdChkBox.UseVisualStyleBackColor = true;
			this.changePasswdChkBox.CheckedChanged += new System.EventHandler(this.chkBoxChngPasswd_CheckedChanged);
			// 
			// labelRole
			// 
			resources.ApplyResources(this.labelRole, "labelRole");
			this.labelRole.Name = "labelRole";
			// 
			// lblUsrName
			// 
			resources.ApplyResources(this.lblUsrName, "lblUsrName");
			this.lblUsrName.Name = "lblUsrName";
			// 
			// txtBoxDesc
			// 
			resources.ApplyResources(this.txtBoxDesc, "txtBoxDesc");
			this.txtBoxDesc.Name = "txtBoxDesc";
			// 
			// lblPasswd
			// 
			resources.ApplyResources(this.lblPasswd, "lblPasswd");
			this.lblPasswd.Name = "lblPasswd";
			// 
			// cmbBxRoles
			// 
			this.cmbBxRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxRoles.FormattingEnabled = true;
			resources.ApplyResources(this.cmbBxRoles, "cmbBxRoles");
			this.cmbBxRoles.Name = "cmbBxRoles";
			// 
			// txtBxPswrd
			// 
			resources.ApplyResources(this.txtBxPswrd, "txtBxPswrd");
			this.txtBxPswrd.Name = "txtBxPswrd";
			// 
			// txtBxCnfrmPswrd
			// 
			resources.ApplyResources(this.txtBxCnfrmPswrd, "txtBxCnfrmPswrd");
			this.txtBxCnfrmPswrd.Name = "txtBxCnfrmPswrd";
			// 
			// lblDesc
			// 
			resources.ApplyResources(this.lblDesc, "lblDesc");
			this.lblDesc.Name = "lblDesc";
			// 
			// lblConfirmPasswd
			// 
			resources.ApplyResources(this.lblConfirmPasswd, "lblConfirmPasswd");
			this.lblConfirmPasswd.Name = "lblConfirmPasswd";
			// 
			// txtBxUser
			// 
			resources.ApplyResources(this.txtBxUser, "txtBxUser");
			this.txtBxUser.Name = "txtBxUser";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnDelUser);
			this.groupBox4.Controls.Add(this.btnEdit);
			this.groupBox4.Controls.Add(this.btnSave);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// btnDelUser
			// 
			resources.ApplyResources(this.btnDelUser, "btnDelUser");
			this.btnDelUser.Name = "btnDelUser";
			this.btnDelUser.UseVisualStyleBackColor = true;
			this.btnDelUser.Click += new System.EventHandler(this.btnDelUser_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// pnlTop
			// 
			resources.ApplyResources(this.pnlTop, "pnlTop");
			this.pnlTop.Name = "pnlTop";
			// 
			// pnlBottom
			// 
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.Name = "pnlBottom";
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// UserMgmtFrm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlCentre);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "UserMgmtFrm";
			this.pnlCentre.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlCentre;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelUser;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblConfirmPasswd;
		private System.Windows.Forms.Label lblPasswd;
		private System.Windows.Forms.TextBox txtBoxDesc;
		private System.Windows.Forms.ComboBox cmbBxRoles;
		private System.Windows.Forms.TextBox txtBxCnfrmPswrd;
		private System.Windows.Forms.TextBox txtBxPswrd;
		private System.Windows.Forms.TextBox txtBxUser;
		private System.Windows.Forms.Label lblUsrName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelRole;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox changePasswdChkBox;
		private System.Windows.Forms.Button btnSave;
	}
}
