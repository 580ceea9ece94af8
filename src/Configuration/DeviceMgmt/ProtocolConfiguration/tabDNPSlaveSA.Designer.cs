namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class tabDNPSlaveSA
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabDNPSlaveSA));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlParams = new System.Windows.Forms.Panel();
            this.pnldgvView = new System.Windows.Forms.Panel();
            this.dgvUserConf = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.AUTHUSRNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AUTHUSRNUM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AUTHUPDTKEY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBtn = new System.Windows.Forms.Panel();
            this.btnDelUser = new System.Windows.Forms.Button();
            this.btnModifyUser = new System.Windows.Forms.Button();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnldgvView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserConf)).BeginInit();
            this.pnlBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlParams);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnldgvView);
            // 
            // pnlParams
            // 
            this.pnlParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pnlParams, "pnlParams");
            this.pnlParams.Name = "pnlParams";
            // 
            // pnldgvView
            // 
            this.pnldgvView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnldgvView.Controls.Add(this.dgvUserConf);
            this.pnldgvView.Controls.Add(this.pnlBtn);
            resources.ApplyResources(this.pnldgvView, "pnldgvView");
            this.pnldgvView.Name = "pnldgvView";
            // 
            // dgvUserConf
            // 
            this.dgvUserConf.AllowUserToAddRows = false;
            this.dgvUserConf.AllowUserToDeleteRows = false;
            this.dgvUserConf.AllowUserToResizeRows = false;
            this.dgvUserConf.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUserConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUserConf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AUTHUSRNAME,
            this.AUTHUSRNUM,
            this.AUTHUPDTKEY});
            resources.ApplyResources(this.dgvUserConf, "dgvUserConf");
            this.dgvUserConf.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Mixed;
            this.dgvUserConf.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlRibbon;
            this.dgvUserConf.Name = "dgvUserConf";
            this.dgvUserConf.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2007Silver;
            this.dgvUserConf.ReadOnly = true;
            this.dgvUserConf.RowHeadersVisible = false;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvUserConf.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUserConf.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUserConf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvUserConf_KeyDown);
            // 
            // AUTHUSRNAME
            // 
            resources.ApplyResources(this.AUTHUSRNAME, "AUTHUSRNAME");
            this.AUTHUSRNAME.Name = "AUTHUSRNAME";
            this.AUTHUSRNAME.ReadOnly = true;
            // 
            // AUTHUSRNUM
            // 
            resources.ApplyResources(this.AUTHUSRNUM, "AUTHUSRNUM");
            this.AUTHUSRNUM.Name = "AUTHUSRNUM";
            this.AUTHUSRNUM.ReadOnly = true;
            // 
            // AUTHUPDTKEY
            // 
            resources.ApplyResources(this.AUTHUPDTKEY, "AUTHUPDTKEY");
            this.AUTHUPDTKEY.Name = "AUTHUPDTKEY";
            this.AUTHUPDTKEY.ReadOnly = true;
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.btnDelUser);
            this.pnlBtn.Controls.Add(this.btnModifyUser);
            this.pnlBtn.Controls.Add(this.btnAddUser);
            resources.ApplyResources(this.pnlBtn, "pnlBtn");
            this.pnlBtn.Name = "pnlBtn";
            // 
            // btnDelUser
            // 
            resources.ApplyResources(this.btnDelUser, "btnDelUser");
            this.btnDelUser.Name = "btnDelUser";
            this.btnDelUser.UseVisualStyleBackColor = true;
            this.btnDelUser.Click += new System.EventHandler(this.btnDelUser_Click);
            // 
            // btnModifyUser
            // 
            resources.ApplyResources(this.btnModifyUser, "btnModifyUser");
            this.btnModifyUser.Name = "btnModifyUser";
            this.btnModifyUser.UseVisualStyleBackColor = true;
            this.btnModifyUser.Click += new System.EventHandler(this.btnModifyUser_Click);
            // 
            // btnAddUser
            // 
            resources.ApplyResources(this.btnAddUser, "btnAddUser");
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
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
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // tabDNPSlaveSA
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "tabDNPSlaveSA";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnldgvView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserConf)).EndInit();
            this.pnlBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlBtn;
        private System.Windows.Forms.Panel pnldgvView;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvUserConf;
        private System.Windows.Forms.Button btnDelUser;
        private System.Windows.Forms.Button btnModifyUser;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Panel pnlParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn AUTHUSRNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn AUTHUSRNUM;
        private System.Windows.Forms.DataGridViewTextBoxColumn AUTHUPDTKEY;
    }
}
