namespace EasyConnect.UserInterface.Configuration
{
	partial class fclsMultipleCopies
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsMultipleCopies));
			this.pnlInstances = new System.Windows.Forms.Panel();
			this.grpInstances = new System.Windows.Forms.GroupBox();
			this.lblInstance = new System.Windows.Forms.Label();
			this.txtBoxNumber = new System.Windows.Forms.TextBox();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.pnlHMI = new System.Windows.Forms.Panel();
			this.grpHMI = new System.Windows.Forms.GroupBox();
			this.cmbPriority = new System.Windows.Forms.ComboBox();
			this.lblPriority = new System.Windows.Forms.Label();
			this.lblPageType = new System.Windows.Forms.Label();
			this.cmbPageType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblPagename = new System.Windows.Forms.Label();
			this.txtTabname = new System.Windows.Forms.TextBox();
			this.txtPagename = new System.Windows.Forms.TextBox();
			this.pnlbtns = new System.Windows.Forms.Panel();
			this.grpBtns = new System.Windows.Forms.GroupBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlInstances.SuspendLayout();
			this.grpInstances.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.pnlHMI.SuspendLayout();
			this.grpHMI.SuspendLayout();
			this.pnlbtns.SuspendLayout();
			this.grpBtns.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlInstances
			// 
			resources.ApplyResources(this.pnlInstances, "pnlInstances");
			this.pnlInstances.Controls.Add(this.grpInstances);
			this.pnlInstances.Name = "pnlInstances";
			// 
			// grpInstances
			// 
			resources.ApplyResources(this.grpInstances, "grpInstances");
			this.grpInstances.Controls.Add(this.lblInstance);
			this.grpInstances.Controls.Add(this.txtBoxNumber);
			this.grpInstances.Name = "grpInstances";
			this.grpInstances.TabStop = false;
			// 
			// lblInstance
			// 
			resources.ApplyResources(this.lblInstance, "lblInstance");
			this.lblInstance.Name = "lblInstance";
			// 
			// txtBoxNumber
			// 
			resources.ApplyResources(this.txtBoxNumber, "txtBoxNumber");
			this.txtBoxNumber.Name = "txtBoxNumber";
			this.txtBoxNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxNumber_KeyPress);
			// 
			// statusStrip
			// 
			resources.ApplyResources(this.statusStrip, "statusStrip");
			this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel,
			this.progressBar});
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.SizingGrip = false;
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Spring = true;
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// statusLabel1
			// 
			resources.ApplyResources(this.statusLabel1, "statusLabel1");
			this.statusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.statusLabel1.Name = "statusLabel1";
			this.statusLabel1.Spring = true;
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// pnlHMI
			// 
			resources.ApplyResources(this.pnlHMI, "pnlHMI");
			this.pnlHMI.Controls.Add(this.grpHMI);
			this.pnlHMI.Name = "pnlHMI";
			// 
			// grpHMI
			// 
			resources.ApplyResources(this.grpHMI, "grpHMI");
			this.grpHMI.Controls.Add(this.cmbPriority);
			this.grpHMI.Controls.Add(this.lblPriority);
			this.grpHMI.Controls.Add(this.lblPageType);
			this.grpHMI.Controls.Add(this.cmbPageType);
			this.grpHMI.Controls.Add(this.label1);
			this.grpHMI.Controls.Add(this.lblPagename);
			this.grpHMI.Controls.Add(this.txtTabname);
			this.grpHMI.Controls.Add(this.txtPagename);
			this.grpHMI.Name = "grpHMI";
			this.grpHMI.TabStop = false;
			// 
			// cmbPriority
			// 
			resources.ApplyResources(this.cmbPriority, "cmbPriority");
			this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPriority.FormattingEnabled = true;
			this.cmbPriority.Items.AddRange(new object[] {
			resources.GetString("cmbPriority.Items"),
			resources.GetString("cmbPriority.Items1"),
			resources.GetString("cmbPriority.Items2"),
			resources.GetString("cmbPriority.Items3"),
			resources.GetString("cmbPriority.Items4"),
			resources.GetString("cmbPriority.Items5"),
			resources.GetString("cmbPriority.Items6"),
			resources.GetString("cmbPriority.Items7"),
			resources.GetString("cmbPriority.Items8"),
			resources.GetString("cmbPriority.Items9"),
			resources.GetString("cmbPriority.Items10"),
			resources.GetString("cmbPriority.Items11"),
			resources.GetString("cmbPriority.Items12"),
			resources.GetString("cmbPriority.Items13"),
			resources.GetString("cmbPriority.Items14"),
			resources.GetString("cmbPriority.Items15"),
			resources.GetString("cmbPriority.Items16"),
			resources.GetString("cmbPriority.Items17"),
			resources.GetString("cmbPriority.Items18"),
			resources.GetString("cmbPriority.Items19"),
			resources.GetString("cmbPriority.Items20")});
			this.cmbPriority.Name = "cmbPriority";
			// 
			// lblPriority
			// 
			resources.ApplyResources(this.lblPriority, "lblPriority");
			this.lblPriority.Name = "lblPriority";
			// 
			// lblPageType
			// 
			resources.ApplyResources(this.lblPageType, "lblPageType");
			this.lblPageType.Name = "lblPageType";
			// 
			// cmbPageType
			// 
			resources.ApplyResources(this.cmbPageType, "cmbPageType");
			this.cmbPageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPageType.FormattingEnabled = true;
			this.cmbPageType.Items.AddRange(new object[] {
			resources.GetString("cmbPageType.Items"),
			resources.GetString("cmbPageType.Items1")});
			this.cmbPageType.Name = "cmbPageType";
			this.cmbPageType.SelectedIndexChanged += new System.EventHandler(this.cmbPageType_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblPagename
			// 
			resources.ApplyResources(this.lblPagename, "lblPagename");
			this.lblPagename.Name = "lblPagename";
			// 
			// txtTabname
			// 
			resources.ApplyResources(this.txtTabname, "txtTabname");
			this.txtTabname.Name = "txtTabname";
			// 
			// txtPagename
			// 
			resources.ApplyResources(this.txtPagename, "txtPagename");
			this.txtPagename.Name = "txtPagename";
			// 
			// pnlbtns
			// 
			resources.ApplyResources(this.pnlbtns, "pnlbtns");
			this.pnlbtns.Controls.Add(this.grpBtns);
			this.pnlbtns.Name = "pnlbtns";
			// 
			// grpBtns
			// 
			resources.ApplyResources(this.grpBtns, "grpBtns");
			this.grpBtns.Controls.Add(this.btnOK);
			this.grpBtns.Controls.Add(this.btnCancel);
			this.grpBtns.Name = "grpBtns";
			this.grpBtns.TabStop = false;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// fclsMultipleCopies
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pnlbtns);
			this.Controls.Add(this.pnlHMI);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.pnlInstances);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "fclsMultipleCopies";
			this.ShowIcon = false;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsMultipleCopies_FormClosing);
			this.pnlInstances.ResumeLayout(false);
			this.grpInstances.ResumeLayout(false);
			this.grpInstances.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.pnlHMI.ResumeLayout(false);
			this.grpHMI.ResumeLayout(false);
			this.grpHMI.PerformLayout();
			this.pnlbtns.ResumeLayout(false);
			this.grpBtns.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel pnlInstances;
		private System.Windows.Forms.TextBox txtBoxNumber;
		private System.Windows.Forms.Label lblInstance;
		private System.Windows.Forms.GroupBox grpInstances;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripProgressBar progressBar1;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
		private System.Windows.Forms.Panel pnlHMI;
		private System.Windows.Forms.GroupBox grpHMI;
		private System.Windows.Forms.Label lblPagename;
		private System.Windows.Forms.TextBox txtTabname;
		private System.Windows.Forms.TextBox txtPagename;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlbtns;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpBtns;
		private System.Windows.Forms.Label lblPageType;
		private System.Windows.Forms.ComboBox cmbPageType;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ToolStripProgressBar progressBar;
		private System.Windows.Forms.ComboBox cmbPriority;
		private System.Windows.Forms.Label lblPriority;
	}
}
