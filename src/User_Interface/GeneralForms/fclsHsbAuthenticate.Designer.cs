namespace EasyConnect.User_Interface.GeneralForms
{
    partial class fclsHsbAuthenticate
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

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsHsbAuthenticate));
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageMain = new System.Windows.Forms.TabPage();
            this.gpBox = new System.Windows.Forms.GroupBox();
            this.txtBxPassword1 = new System.Windows.Forms.TextBox();
            this.txtBxUserName1 = new System.Windows.Forms.TextBox();
            this.lblUserName1 = new System.Windows.Forms.Label();
            this.lblPassword1 = new System.Windows.Forms.Label();
            this.tabPageStandby = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBxPassword2 = new System.Windows.Forms.TextBox();
            this.txtBxUserName2 = new System.Windows.Forms.TextBox();
            this.lblUserName2 = new System.Windows.Forms.Label();
            this.lblPassword2 = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.gpBox.SuspendLayout();
            this.tabPageStandby.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlBottom
            // 
            this.pnlBottom.AccessibleDescription = null;
            this.pnlBottom.AccessibleName = null;
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.BackgroundImage = null;
            this.pnlBottom.Controls.Add(this.btnClear);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Font = null;
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnClear
            // 
            this.btnClear.AccessibleDescription = null;
            this.btnClear.AccessibleName = null;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackgroundImage = null;
            this.btnClear.Font = null;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.Controls.Add(this.tabPageMain);
            this.tabControl.Controls.Add(this.tabPageStandby);
            this.tabControl.Font = null;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageMain
            // 
            this.tabPageMain.AccessibleDescription = null;
            this.tabPageMain.AccessibleName = null;
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            this.tabPageMain.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMain.BackgroundImage = null;
            this.tabPageMain.Controls.Add(this.gpBox);
            this.tabPageMain.Font = null;
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.UseVisualStyleBackColor = true;
            // 
            // gpBox
            // 
            this.gpBox.AccessibleDescription = null;
            this.gpBox.AccessibleName = null;
            resources.ApplyResources(this.gpBox, "gpBox");
            this.gpBox.BackgroundImage = null;
            this.gpBox.Controls.Add(this.txtBxPassword1);
            this.gpBox.Controls.Add(this.txtBxUserName1);
            this.gpBox.Controls.Add(this.lblUserName1);
            this.gpBox.Controls.Add(this.lblPassword1);
            this.gpBox.Font = null;
            this.gpBox.Name = "gpBox";
            this.gpBox.TabStop = false;
            // 
            // txtBxPassword1
            // 
            this.txtBxPassword1.AccessibleDescription = null;
            this.txtBxPassword1.AccessibleName = null;
            resources.ApplyResources(this.txtBxPassword1, "txtBxPassword1");
            this.txtBxPassword1.BackgroundImage = null;
            this.txtBxPassword1.Font = null;
            this.txtBxPassword1.Name = "txtBxPassword1";
            this.txtBxPassword1.UseSystemPasswordChar = true;
            this.txtBxPassword1.TextChanged += new System.EventHandler(this.txtBxPassword1_TextChanged);
            // 
            // txtBxUserName1
            // 
            this.txtBxUserName1.AccessibleDescription = null;
            this.txtBxUserName1.AccessibleName = null;
            resources.ApplyResources(this.txtBxUserName1, "txtBxUserName1");
            this.txtBxUserName1.BackgroundImage = null;
            this.txtBxUserName1.Font = null;
            this.txtBxUserName1.Name = "txtBxUserName1";
            this.txtBxUserName1.TextChanged += new System.EventHandler(this.txtBxUserName1_TextChanged);
            // 
            // lblUserName1
            // 
            this.lblUserName1.AccessibleDescription = null;
            this.lblUserName1.AccessibleName = null;
            resources.ApplyResources(this.lblUserName1, "lblUserName1");
            this.lblUserName1.Font = null;
            this.lblUserName1.Name = "lblUserName1";
            // 
            // lblPassword1
            // 
            this.lblPassword1.AccessibleDescription = null;
            this.lblPassword1.AccessibleName = null;
            resources.ApplyResources(this.lblPassword1, "lblPassword1");
            this.lblPassword1.Font = null;
            this.lblPassword1.Name = "lblPassword1";
            // 
            // tabPageStandby
            // 
            this.tabPageStandby.AccessibleDescription = null;
            this.tabPageStandby.AccessibleName = null;
            resources.ApplyResources(this.tabPageStandby, "tabPageStandby");
            this.tabPageStandby.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageStandby.BackgroundImage = null;
            this.tabPageStandby.Controls.Add(this.groupBox1);
            this.tabPageStandby.Font = null;
            this.tabPageStandby.Name = "tabPageStandby";
            this.tabPageStandby.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.txtBxPassword2);
            this.groupBox1.Controls.Add(this.txtBxUserName2);
            this.groupBox1.Controls.Add(this.lblUserName2);
            this.groupBox1.Controls.Add(this.lblPassword2);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtBxPassword2
            // 
            this.txtBxPassword2.AccessibleDescription = null;
            this.txtBxPassword2.AccessibleName = null;
            resources.ApplyResources(this.txtBxPassword2, "txtBxPassword2");
            this.txtBxPassword2.BackgroundImage = null;
            this.txtBxPassword2.Font = null;
            this.txtBxPassword2.Name = "txtBxPassword2";
            this.txtBxPassword2.UseSystemPasswordChar = true;
            this.txtBxPassword2.TextChanged += new System.EventHandler(this.txtBxPassword2_TextChanged);
            // 
            // txtBxUserName2
            // 
            this.txtBxUserName2.AccessibleDescription = null;
            this.txtBxUserName2.AccessibleName = null;
            resources.ApplyResources(this.txtBxUserName2, "txtBxUserName2");
            this.txtBxUserName2.BackgroundImage = null;
            this.txtBxUserName2.Font = null;
            this.txtBxUserName2.Name = "txtBxUserName2";
            this.txtBxUserName2.TextChanged += new System.EventHandler(this.txtBxUserName2_TextChanged);
            // 
            // lblUserName2
            // 
            this.lblUserName2.AccessibleDescription = null;
            this.lblUserName2.AccessibleName = null;
            resources.ApplyResources(this.lblUserName2, "lblUserName2");
            this.lblUserName2.Font = null;
            this.lblUserName2.Name = "lblUserName2";
            // 
            // lblPassword2
            // 
            this.lblPassword2.AccessibleDescription = null;
            this.lblPassword2.AccessibleName = null;
            resources.ApplyResources(this.lblPassword2, "lblPassword2");
            this.lblPassword2.Font = null;
            this.lblPassword2.Name = "lblPassword2";
            // 
            // fclsHsbAuthenticate
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlRight);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsHsbAuthenticate";
            this.pnlBottom.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.gpBox.ResumeLayout(false);
            this.gpBox.PerformLayout();
            this.tabPageStandby.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageMain;
        private System.Windows.Forms.TabPage tabPageStandby;
        private System.Windows.Forms.GroupBox gpBox;
        private System.Windows.Forms.TextBox txtBxPassword1;
        private System.Windows.Forms.TextBox txtBxUserName1;
        private System.Windows.Forms.Label lblUserName1;
        private System.Windows.Forms.Label lblPassword1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtBxPassword2;
        private System.Windows.Forms.TextBox txtBxUserName2;
        private System.Windows.Forms.Label lblUserName2;
        private System.Windows.Forms.Label lblPassword2;

    }
}
