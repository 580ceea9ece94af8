namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.EventsAlarmsConfiguration
{
    partial class fclsCloudConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsCloudConfig));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.groupContainer = new System.Windows.Forms.GroupBox();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.treeViewMain = new System.Windows.Forms.TreeView();
            this.groupPointDGV = new System.Windows.Forms.GroupBox();
            this.dgvPointList = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.groupConfig = new System.Windows.Forms.GroupBox();
            this.chkEvent = new System.Windows.Forms.CheckBox();
            this.chkCloud = new System.Windows.Forms.CheckBox();
            this.groupButton = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnableCloud = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colEnableEvent = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colGPId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTagName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupContainer.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.groupPointDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPointList)).BeginInit();
            this.groupConfig.SuspendLayout();
            this.groupButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // groupContainer
            // 
            this.groupContainer.BackColor = System.Drawing.SystemColors.Control;
            this.groupContainer.Controls.Add(this.splitContainerMain);
            resources.ApplyResources(this.groupContainer, "groupContainer");
            this.groupContainer.Name = "groupContainer";
            this.groupContainer.TabStop = false;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.treeViewMain);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.groupPointDGV);
            this.splitContainerMain.Panel2.Controls.Add(this.groupConfig);
            // 
            // treeViewMain
            // 
            resources.ApplyResources(this.treeViewMain, "treeViewMain");
            this.treeViewMain.Name = "treeViewMain";
            this.treeViewMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMain_AfterSelect);
            // 
            // groupPointDGV
            // 
            this.groupPointDGV.Controls.Add(this.dgvPointList);
            resources.ApplyResources(this.groupPointDGV, "groupPointDGV");
            this.groupPointDGV.Name = "groupPointDGV";
            this.groupPointDGV.TabStop = false;
            // 
            // dgvPointList
            // 
            this.dgvPointList.AllowUserToAddRows = false;
            this.dgvPointList.AllowUserToDeleteRows = false;
            this.dgvPointList.AllowUserToResizeRows = false;
            this.dgvPointList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPointList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPointList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnableCloud,
            this.colEnableEvent,
            this.colGPId,
            this.colChannelName,
            this.colNodeName,
            this.colTagName});
            resources.ApplyResources(this.dgvPointList, "dgvPointList");
            this.dgvPointList.Name = "dgvPointList";
            this.dgvPointList.RowHeadersVisible = false;
            this.dgvPointList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPointList_CellContentClick);
            this.dgvPointList.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPointList_CellContentDoubleClick);
            // 
            // groupConfig
            // 
            this.groupConfig.Controls.Add(this.chkEvent);
            this.groupConfig.Controls.Add(this.chkCloud);
            resources.ApplyResources(this.groupConfig, "groupConfig");
            this.groupConfig.Name = "groupConfig";
            this.groupConfig.TabStop = false;
            // 
            // chkEvent
            // 
            resources.ApplyResources(this.chkEvent, "chkEvent");
            this.chkEvent.Name = "chkEvent";
            this.chkEvent.UseVisualStyleBackColor = true;
            this.chkEvent.CheckedChanged += new System.EventHandler(this.chkEvent_CheckedChanged);
            // 
            // chkCloud
            // 
            resources.ApplyResources(this.chkCloud, "chkCloud");
            this.chkCloud.Name = "chkCloud";
            this.chkCloud.UseVisualStyleBackColor = true;
            this.chkCloud.CheckedChanged += new System.EventHandler(this.chkCloud_CheckedChanged);
            // 
            // groupButton
            // 
            this.groupButton.BackColor = System.Drawing.SystemColors.Control;
            this.groupButton.Controls.Add(this.buttonCancel);
            this.groupButton.Controls.Add(this.buttonSave);
            resources.ApplyResources(this.groupButton, "groupButton");
            this.groupButton.Name = "groupButton";
            this.groupButton.TabStop = false;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 62.43881F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 29.5971F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 24.77584F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 24.23668F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // colEnableCloud
            // 
            this.colEnableCloud.FillWeight = 44.05241F;
            resources.ApplyResources(this.colEnableCloud, "colEnableCloud");
            this.colEnableCloud.Name = "colEnableCloud";
            this.colEnableCloud.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colEnableEvent
            // 
            this.colEnableEvent.FillWeight = 42.78502F;
            resources.ApplyResources(this.colEnableEvent, "colEnableEvent");
            this.colEnableEvent.Name = "colEnableEvent";
            this.colEnableEvent.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colEnableEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colGPId
            // 
            this.colGPId.FillWeight = 40.58942F;
            resources.ApplyResources(this.colGPId, "colGPId");
            this.colGPId.Name = "colGPId";
            this.colGPId.ReadOnly = true;
            // 
            // colChannelName
            // 
            this.colChannelName.FillWeight = 50.5971F;
            resources.ApplyResources(this.colChannelName, "colChannelName");
            this.colChannelName.Name = "colChannelName";
            this.colChannelName.ReadOnly = true;
            // 
            // colNodeName
            // 
            this.colNodeName.FillWeight = 34.77584F;
            resources.ApplyResources(this.colNodeName, "colNodeName");
            this.colNodeName.Name = "colNodeName";
            this.colNodeName.ReadOnly = true;
            // 
            // colTagName
            // 
            this.colTagName.FillWeight = 77.55682F;
            resources.ApplyResources(this.colTagName, "colTagName");
            this.colTagName.Name = "colTagName";
            this.colTagName.ReadOnly = true;
            // 
            // fclsCloudConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupButton);
            this.Controls.Add(this.groupContainer);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsCloudConfig";
            this.groupContainer.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.groupPointDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPointList)).EndInit();
            this.groupConfig.ResumeLayout(false);
            this.groupConfig.PerformLayout();
            this.groupButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.GroupBox groupContainer;
        private System.Windows.Forms.GroupBox groupButton;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.TreeView treeViewMain;
        private System.Windows.Forms.GroupBox groupPointDGV;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvPointList;
        private System.Windows.Forms.GroupBox groupConfig;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.CheckBox chkEvent;
        private System.Windows.Forms.CheckBox chkCloud;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnableCloud;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnableEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGPId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNodeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTagName;
    }
}
