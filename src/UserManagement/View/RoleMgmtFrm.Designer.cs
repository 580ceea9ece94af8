namespace EasyConnect.UserManagement.View
{
    partial class RoleMgmtFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoleMgmtFrm));
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlCentre = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDelRole = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.featuresListChkList = new System.Windows.Forms.CheckedListBox();
            this.selectChk = new System.Windows.Forms.CheckBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtBoxRoleName = new System.Windows.Forms.TextBox();
            this.txtBoxDesc = new System.Windows.Forms.TextBox();
            this.pnlCentre.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlCentre
            // 
            this.pnlCentre.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCentre.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.pnlCentre, "pnlCentre");
            this.pnlCentre.Name = "pnlCentre";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox1);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtBoxDesc);
            this.groupBox1.Controls.Add(this.txtBoxRoleName);
            this.groupBox1.Controls.Add(this.lblDesc);
            this.groupBox1.Controls.Add(this.lblName);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDelRole);
            this.groupBox3.Controls.Add(this.btnEdit);
            this.groupBox3.Controls.Add(this.btnSave);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnDelRole
            // 
            resources.ApplyResources(this.btnDelRole, "btnDelRole");
            this.btnDelRole.Name = "btnDelRole";
            this.btnDelRole.UseVisualStyleBackColor = true;
            this.btnDelRole.Click += new System.EventHandler(this.btnDelRole_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.featuresListChkList);
            this.groupBox2.Controls.Add(this.selectChk);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // featuresListChkList
            // 
            this.featuresListChkList.CheckOnClick = true;
            resources.ApplyResources(this.featuresListChkList, "featuresListChkList");
            this.featuresListChkList.FormattingEnabled = true;
            this.featuresListChkList.Items.AddRange(new object[] {
            resources.GetString("featuresListChkList.Items"),
            resources.GetString("featuresListChkList.Items1"),
            resources.GetString("featuresListChkList.Items2"),
            resources.GetString("featuresListChkList.Items3"),
            resources.GetString("featuresListChkList.Items4"),
            resources.GetString("featuresListChkList.Items5"),
            resources.GetString("featuresListChkList.Items6"),
            resources.GetString("featuresListChkList.Items7"),
            resources.GetString("featuresListChkList.Items8"),
            resources.GetString("featuresListChkList.Items9"),
            resources.GetString("featuresListChkList.Items10"),
            resources.GetString("featuresListChkList.Items11"),
            resources.GetString("featuresListChkList.Items12"),
            resources.GetString("featuresListChkList.Items13"),
            resources.GetString("featuresListChkList.Items14"),
            resources.GetString("featuresListChkList.Items15"),
            resources.GetString("featuresListChkList.Items16"),
            resources.GetString("featuresListChkList.Items17"),
            resources.GetString("featuresListChkList.Items18")});
            this.featuresListChkList.Name = "featuresListChkList";
            // 
            // selectChk
            // 
            resources.ApplyResources(this.selectChk, "selectChk");
            this.selectChk.Name = "selectChk";
            this.selectChk.UseVisualStyleBackColor = true;
            this.selectChk.CheckedChanged += new System.EventHandler(this.selectChk_CheckedChanged);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // txtBoxRoleName
            // 
            resources.ApplyResources(this.txtBoxRoleName, "txtBoxRoleName");
            this.txtBoxRoleName.Name = "txtBoxRoleName";
            // 
            // txtBoxDesc
            // 
            resources.ApplyResources(this.txtBoxDesc, "txtBoxDesc");
            this.txtBoxDesc.Name = "txtBoxDesc";
            // 
            // RoleMgmtFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlCentre);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "RoleMgmtFrm";
            this.pnlCentre.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlCentre;
        private System.Windows.Forms.CheckedListBox featuresListChkList;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox selectChk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelRole;
        private System.Windows.Forms.TextBox txtBoxDesc;
        private System.Windows.Forms.TextBox txtBoxRoleName;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblName;
    }
}
