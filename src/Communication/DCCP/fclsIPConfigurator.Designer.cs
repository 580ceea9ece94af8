namespace EasyConnect.Communication.DCCP
{
    partial class fclsIPConfigurator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsIPConfigurator));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ipAddrConnect = new IPAddressControlLib.IPAddressControl();
            this.ipAdddress = new System.Windows.Forms.Label();
            this.cmbModelNames = new System.Windows.Forms.ComboBox();
            this.cmbHotStandBy = new System.Windows.Forms.ComboBox();
            this.lblHotStandBy = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.cmbInterface = new System.Windows.Forms.ComboBox();
            this.txtBxModel = new System.Windows.Forms.TextBox();
            this.cmbDefGatewayInterface = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.btnIPConfigureCancel = new System.Windows.Forms.Button();
            this.btnIPConfigureOK = new System.Windows.Forms.Button();
            this.ipAddressGateway = new IPAddressControlLib.IPAddressControl();
            this.ipAddressSubnetMask = new IPAddressControlLib.IPAddressControl();
            this.ipAddressIP = new IPAddressControlLib.IPAddressControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblInterface = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.ipAddrConnect);
            this.groupBox1.Controls.Add(this.ipAdddress);
            this.groupBox1.Controls.Add(this.cmbModelNames);
            this.groupBox1.Controls.Add(this.cmbHotStandBy);
            this.groupBox1.Controls.Add(this.lblHotStandBy);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.cmbInterface);
            this.groupBox1.Controls.Add(this.txtBxModel);
            this.groupBox1.Controls.Add(this.cmbDefGatewayInterface);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lblModel);
            this.groupBox1.Controls.Add(this.btnIPConfigureCancel);
            this.groupBox1.Controls.Add(this.btnIPConfigureOK);
            this.groupBox1.Controls.Add(this.ipAddressGateway);
            this.groupBox1.Controls.Add(this.ipAddressSubnetMask);
            this.groupBox1.Controls.Add(this.ipAddressIP);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblInterface);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ipAddrConnect
            // 
            resources.ApplyResources(this.ipAddrConnect, "ipAddrConnect");
            this.ipAddrConnect.AccessibleDescription = null;
            this.ipAddrConnect.AccessibleName = null;
            this.ipAddrConnect.AutoHeight = true;
            this.ipAddrConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddrConnect.BackgroundImage = null;
            this.ipAddrConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddrConnect.Font = null;
            this.ipAddrConnect.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddrConnect.Name = "ipAddrConnect";
            this.ipAddrConnect.ReadOnly = false;
            // 
            // ipAdddress
            // 
            resources.ApplyResources(this.ipAdddress, "ipAdddress");
            this.ipAdddress.AccessibleDescription = null;
            this.ipAdddress.AccessibleName = null;
            this.ipAdddress.Font = null;
            this.ipAdddress.Name = "ipAdddress";
            // 
            // cmbModelNames
            // 
            resources.ApplyResources(this.cmbModelNames, "cmbModelNames");
            this.cmbModelNames.AccessibleDescription = null;
            this.cmbModelNames.AccessibleName = null;
            this.cmbModelNames.BackgroundImage = null;
            this.cmbModelNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModelNames.Font = null;
            this.cmbModelNames.FormattingEnabled = true;
            this.cmbModelNames.Name = "cmbModelNames";
            this.cmbModelNames.SelectionChangeCommitted += new System.EventHandler(this.cmbModelNames_SelectionChangeCommitted);
            // 
            // cmbHotStandBy
            // 
            resources.ApplyResources(this.cmbHotStandBy, "cmbHotStandBy");
            this.cmbHotStandBy.AccessibleDescription = null;
            this.cmbHotStandBy.AccessibleName = null;
            this.cmbHotStandBy.BackgroundImage = null;
            this.cmbHotStandBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHotStandBy.Font = null;
            this.cmbHotStandBy.FormattingEnabled = true;
            this.cmbHotStandBy.Name = "cmbHotStandBy";
            // 
            // lblHotStandBy
            // 
            resources.ApplyResources(this.lblHotStandBy, "lblHotStandBy");
            this.lblHotStandBy.AccessibleDescription = null;
            this.lblHotStandBy.AccessibleName = null;
            this.lblHotStandBy.Font = null;
            this.lblHotStandBy.Name = "lblHotStandBy";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cmbInterface
            // 
            resources.ApplyResources(this.cmbInterface, "cmbInterface");
            this.cmbInterface.AccessibleDescription = null;
            this.cmbInterface.AccessibleName = null;
            this.cmbInterface.BackgroundImage = null;
            this.cmbInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterface.Font = null;
            this.cmbInterface.FormattingEnabled = true;
            this.cmbInterface.Name = "cmbInterface";
            this.cmbInterface.SelectionChangeCommitted += new System.EventHandler(this.cmbInterface_SelectionChangeCommitted);
            // 
            // txtBxModel
            // 
            resources.ApplyResources(this.txtBxModel, "txtBxModel");
            this.txtBxModel.AccessibleDescription = null;
            this.txtBxModel.AccessibleName = null;
            this.txtBxModel.BackgroundImage = null;
            this.txtBxModel.Font = null;
            this.txtBxModel.Name = "txtBxModel";
            // 
            // cmbDefGatewayInterface
            // 
            resources.ApplyResources(this.cmbDefGatewayInterface, "cmbDefGatewayInterface");
            this.cmbDefGatewayInterface.AccessibleDescription = null;
            this.cmbDefGatewayInterface.AccessibleName = null;
            this.cmbDefGatewayInterface.BackgroundImage = null;
            this.cmbDefGatewayInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefGatewayInterface.Font = null;
            this.cmbDefGatewayInterface.FormattingEnabled = true;
            this.cmbDefGatewayInterface.Name = "cmbDefGatewayInterface";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // lblModel
            // 
            resources.ApplyResources(this.lblModel, "lblModel");
            this.lblModel.AccessibleDescription = null;
            this.lblModel.AccessibleName = null;
            this.lblModel.Font = null;
            this.lblModel.Name = "lblModel";
            // 
            // btnIPConfigureCancel
            // 
            resources.ApplyResources(this.btnIPConfigureCancel, "btnIPConfigureCancel");
            this.btnIPConfigureCancel.AccessibleDescription = null;
            this.btnIPConfigureCancel.AccessibleName = null;
            this.btnIPConfigureCancel.BackgroundImage = null;
            this.btnIPConfigureCancel.Font = null;
            this.btnIPConfigureCancel.Name = "btnIPConfigureCancel";
            this.btnIPConfigureCancel.UseVisualStyleBackColor = true;
            this.btnIPConfigureCancel.Click += new System.EventHandler(this.btnIPConfigureCancel_Click);
            // 
            // btnIPConfigureOK
            // 
            resources.ApplyResources(this.btnIPConfigureOK, "btnIPConfigureOK");
            this.btnIPConfigureOK.AccessibleDescription = null;
            this.btnIPConfigureOK.AccessibleName = null;
            this.btnIPConfigureOK.BackgroundImage = null;
            this.btnIPConfigureOK.Font = null;
            this.btnIPConfigureOK.Name = "btnIPConfigureOK";
            this.btnIPConfigureOK.UseVisualStyleBackColor = true;
            this.btnIPConfigureOK.Click += new System.EventHandler(this.btnIPConfigureOK_Click);
            // 
            // ipAddressGateway
            // 
            resources.ApplyResources(this.ipAddressGateway, "ipAddressGateway");
            this.ipAddressGateway.AccessibleDescription = null;
            this.ipAddressGateway.AccessibleName = null;
            this.ipAddressGateway.AutoHeight = true;
            this.ipAddressGateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressGateway.BackgroundImage = null;
            this.ipAddressGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressGateway.Font = null;
            this.ipAddressGateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressGateway.Name = "ipAddressGateway";
            this.ipAddressGateway.ReadOnly = false;
            // 
            // ipAddressSubnetMask
            // 
            resources.ApplyResources(this.ipAddressSubnetMask, "ipAddressSubnetMask");
            this.ipAddressSubnetMask.AccessibleDescription = null;
            this.ipAddressSubnetMask.AccessibleName = null;
            this.ipAddressSubnetMask.AutoHeight = true;
            this.ipAddressSubnetMask.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressSubnetMask.BackgroundImage = null;
            this.ipAddressSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressSubnetMask.Font = null;
            this.ipAddressSubnetMask.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressSubnetMask.Name = "ipAddressSubnetMask";
            this.ipAddressSubnetMask.ReadOnly = false;
            this.ipAddressSubnetMask.Leave += new System.EventHandler(this.ipAddressSubnetMask_Leave);
            // 
            // ipAddressIP
            // 
            resources.ApplyResources(this.ipAddressIP, "ipAddressIP");
            this.ipAddressIP.AccessibleDescription = null;
            this.ipAddressIP.AccessibleName = null;
            this.ipAddressIP.AutoHeight = true;
            this.ipAddressIP.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressIP.BackgroundImage = null;
            this.ipAddressIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressIP.Font = null;
            this.ipAddressIP.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressIP.Name = "ipAddressIP";
            this.ipAddressIP.ReadOnly = false;
            this.ipAddressIP.Leave += new System.EventHandler(this.ipAddressIP_Leave);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // lblInterface
            // 
            resources.ApplyResources(this.lblInterface, "lblInterface");
            this.lblInterface.AccessibleDescription = null;
            this.lblInterface.AccessibleName = null;
            this.lblInterface.Font = null;
            this.lblInterface.Name = "lblInterface";
            // 
            // fclsIPConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsIPConfigurator";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblInterface;
        private System.Windows.Forms.Button btnIPConfigureCancel;
        private System.Windows.Forms.Button btnIPConfigureOK;
        private IPAddressControlLib.IPAddressControl ipAddressGateway;
        private IPAddressControlLib.IPAddressControl ipAddressSubnetMask;
        private IPAddressControlLib.IPAddressControl ipAddressIP;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbDefGatewayInterface;
        private System.Windows.Forms.TextBox txtBxModel;
        private System.Windows.Forms.ComboBox cmbInterface;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblHotStandBy;
        private System.Windows.Forms.ComboBox cmbHotStandBy;
        private System.Windows.Forms.ComboBox cmbModelNames;
        internal IPConfigSettingsParameter currentParam = new IPConfigSettingsParameter();
        private System.Windows.Forms.Label ipAdddress;
        private IPAddressControlLib.IPAddressControl ipAddrConnect;
    }
}
