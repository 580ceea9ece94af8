namespace EasyConnect.Communication.DCCP
{
    partial class fclsDiagnostics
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsDiagnostics));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstBxChannel1 = new System.Windows.Forms.ListBox();
            this.pnlChnl1Left = new System.Windows.Forms.Panel();
            this.pnlChnl1Right = new System.Windows.Forms.Panel();
            this.pnlChnl1Bottom = new System.Windows.Forms.Panel();
            this.btnChannel1Pause = new System.Windows.Forms.Button();
            this.btnChannel1Log = new System.Windows.Forms.Button();
            this.btnChannel1Clear = new System.Windows.Forms.Button();
            this.pnlChnl1Top = new System.Windows.Forms.Panel();
            this.chkBxChannel1 = new System.Windows.Forms.CheckBox();
            this.cmbChannel1 = new System.Windows.Forms.ComboBox();
            this.lstBxChannel2 = new System.Windows.Forms.ListBox();
            this.pnlChnl2Left = new System.Windows.Forms.Panel();
            this.pnlChnl2Right = new System.Windows.Forms.Panel();
            this.pnlChnl2Bottom = new System.Windows.Forms.Panel();
            this.btnChannel2Pause = new System.Windows.Forms.Button();
            this.btnChannel2Log = new System.Windows.Forms.Button();
            this.btnChannel2Clear = new System.Windows.Forms.Button();
            this.pnlChnl2Top = new System.Windows.Forms.Panel();
            this.chkBxChannel2 = new System.Windows.Forms.CheckBox();
            this.cmbChannel2 = new System.Windows.Forms.ComboBox();
            this.grpBxPacketLog = new System.Windows.Forms.GroupBox();
            this.pnlStartStopLog = new System.Windows.Forms.Panel();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.label1 = new System.Windows.Forms.Label();
            this.btnStartStopLog = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPacketLog = new System.Windows.Forms.Label();
            this.bgwDiag = new System.ComponentModel.BackgroundWorker();
            this.pnlOuterLeft = new System.Windows.Forms.Panel();
            this.pnlOuterTop = new System.Windows.Forms.Panel();
            this.pnlOuterBottom = new System.Windows.Forms.Panel();
            this.pnlOuterRight = new System.Windows.Forms.Panel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlChnl1Bottom.SuspendLayout();
            this.pnlChnl1Top.SuspendLayout();
            this.pnlChnl2Bottom.SuspendLayout();
            this.pnlChnl2Top.SuspendLayout();
            this.grpBxPacketLog.SuspendLayout();
            this.pnlStartStopLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lstBxChannel1);
            this.splitContainer1.Panel1.Controls.Add(this.pnlChnl1Left);
            this.splitContainer1.Panel1.Controls.Add(this.pnlChnl1Right);
            this.splitContainer1.Panel1.Controls.Add(this.pnlChnl1Bottom);
            this.splitContainer1.Panel1.Controls.Add(this.pnlChnl1Top);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lstBxChannel2);
            this.splitContainer1.Panel2.Controls.Add(this.pnlChnl2Left);
            this.splitContainer1.Panel2.Controls.Add(this.pnlChnl2Right);
            this.splitContainer1.Panel2.Controls.Add(this.pnlChnl2Bottom);
            this.splitContainer1.Panel2.Controls.Add(this.pnlChnl2Top);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // lstBxChannel1
            // 
            resources.ApplyResources(this.lstBxChannel1, "lstBxChannel1");
            this.lstBxChannel1.FormattingEnabled = true;
            this.lstBxChannel1.Name = "lstBxChannel1";
            this.lstBxChannel1.SelectedIndexChanged += new System.EventHandler(this.lstBxChannel1_SelectedIndexChanged);
            // 
            // pnlChnl1Left
            // 
            resources.ApplyResources(this.pnlChnl1Left, "pnlChnl1Left");
            this.pnlChnl1Left.Name = "pnlChnl1Left";
            // 
            // pnlChnl1Right
            // 
            resources.ApplyResources(this.pnlChnl1Right, "pnlChnl1Right");
            this.pnlChnl1Right.Name = "pnlChnl1Right";
            // 
            // pnlChnl1Bottom
            // 
            this.pnlChnl1Bottom.Controls.Add(this.btnChannel1Pause);
            this.pnlChnl1Bottom.Controls.Add(this.btnChannel1Log);
            this.pnlChnl1Bottom.Controls.Add(this.btnChannel1Clear);
            resources.ApplyResources(this.pnlChnl1Bottom, "pnlChnl1Bottom");
            this.pnlChnl1Bottom.Name = "pnlChnl1Bottom";
            // 
            // btnChannel1Pause
            // 
            resources.ApplyResources(this.btnChannel1Pause, "btnChannel1Pause");
            this.btnChannel1Pause.Name = "btnChannel1Pause";
            this.btnChannel1Pause.UseVisualStyleBackColor = true;
            this.btnChannel1Pause.Click += new System.EventHandler(this.btnChannel1Pause_Click);
            // 
            // btnChannel1Log
            // 
            resources.ApplyResources(this.btnChannel1Log, "btnChannel1Log");
            this.btnChannel1Log.Name = "btnChannel1Log";
            this.btnChannel1Log.UseVisualStyleBackColor = true;
            this.btnChannel1Log.Click += new System.EventHandler(this.btnChannel1Log_Click);
            // 
            // btnChannel1Clear
            // 
            resources.ApplyResources(this.btnChannel1Clear, "btnChannel1Clear");
            this.btnChannel1Clear.Name = "btnChannel1Clear";
            this.btnChannel1Clear.UseVisualStyleBackColor = true;
            this.btnChannel1Clear.Click += new System.EventHandler(this.btnChannel1Clear_Click);
            // 
            // pnlChnl1Top
            // 
            this.pnlChnl1Top.Controls.Add(this.chkBxChannel1);
            this.pnlChnl1Top.Controls.Add(this.cmbChannel1);
            resources.ApplyResources(this.pnlChnl1Top, "pnlChnl1Top");
            this.pnlChnl1Top.Name = "pnlChnl1Top";
            // 
            // chkBxChannel1
            // 
            resources.ApplyResources(this.chkBxChannel1, "chkBxChannel1");
            this.chkBxChannel1.Name = "chkBxChannel1";
            this.chkBxChannel1.UseVisualStyleBackColor = true;
            this.chkBxChannel1.CheckedChanged += new System.EventHandler(this.chkBxChannel1_CheckedChanged);
            // 
            // cmbChannel1
            // 
            resources.ApplyResources(this.cmbChannel1, "cmbChannel1");
            this.cmbChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannel1.FormattingEnabled = true;
            this.cmbChannel1.Name = "cmbChannel1";
            // 
            // lstBxChannel2
            // 
            resources.ApplyResources(this.lstBxChannel2, "lstBxChannel2");
            this.lstBxChannel2.FormattingEnabled = true;
            this.lstBxChannel2.Name = "lstBxChannel2";
            this.lstBxChannel2.SelectedIndexChanged += new System.EventHandler(this.lstBxChannel2_SelectedIndexChanged);
            // 
            // pnlChnl2Left
            // 
            resources.ApplyResources(this.pnlChnl2Left, "pnlChnl2Left");
            this.pnlChnl2Left.Name = "pnlChnl2Left";
            // 
            // pnlChnl2Right
            // 
            resources.ApplyResources(this.pnlChnl2Right, "pnlChnl2Right");
            this.pnlChnl2Right.Name = "pnlChnl2Right";
            // 
            // pnlChnl2Bottom
            // 
            this.pnlChnl2Bottom.Controls.Add(this.btnChannel2Pause);
            this.pnlChnl2Bottom.Controls.Add(this.btnChannel2Log);
            this.pnlChnl2Bottom.Controls.Add(this.btnChannel2Clear);
            resources.ApplyResources(this.pnlChnl2Bottom, "pnlChnl2Bottom");
            this.pnlChnl2Bottom.Name = "pnlChnl2Bottom";
            // 
            // btnChannel2Pause
            // 
            resources.ApplyResources(this.btnChannel2Pause, "btnChannel2Pause");
            this.btnChannel2Pause.Name = "btnChannel2Pause";
            this.btnChannel2Pause.UseVisualStyleBackColor = true;
            this.btnChannel2Pause.Click += new System.EventHandler(this.btnChannel2Pause_Click);
            // 
            // btnChannel2Log
            // 
            resources.ApplyResources(this.btnChannel2Log, "btnChannel2Log");
            this.btnChannel2Log.Name = "btnChannel2Log";
            this.btnChannel2Log.UseVisualStyleBackColor = true;
            this.btnChannel2Log.Click += new System.EventHandler(this.btnChannel2Log_Click);
            // 
            // btnChannel2Clear
            // 
            resources.ApplyResources(this.btnChannel2Clear, "btnChannel2Clear");
            this.btnChannel2Clear.Name = "btnChannel2Clear";
            this.btnChannel2Clear.UseVisualStyleBackColor = true;
            this.btnChannel2Clear.Click += new System.EventHandler(this.btnChannel2Clear_Click);
            // 
            // pnlChnl2Top
            // 
            this.pnlChnl2Top.Controls.Add(this.chkBxChannel2);
            this.pnlChnl2Top.Controls.Add(this.cmbChannel2);
            resources.ApplyResources(this.pnlChnl2Top, "pnlChnl2Top");
            this.pnlChnl2Top.Name = "pnlChnl2Top";
            // 
            // chkBxChannel2
            // 
            resources.ApplyResources(this.chkBxChannel2, "chkBxChannel2");
            this.chkBxChannel2.Name = "chkBxChannel2";
            this.chkBxChannel2.UseVisualStyleBackColor = true;
            this.chkBxChannel2.CheckedChanged += new System.EventHandler(this.chkBxChannel2_CheckedChanged);
            // 
            // cmbChannel2
            // 
            resources.ApplyResources(this.cmbChannel2, "cmbChannel2");
            this.cmbChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannel2.FormattingEnabled = true;
            this.cmbChannel2.Name = "cmbChannel2";
            // 
            // grpBxPacketLog
            // 
            this.grpBxPacketLog.Controls.Add(this.splitContainer1);
            this.grpBxPacketLog.Controls.Add(this.pnlStartStopLog);
            this.grpBxPacketLog.Controls.Add(this.lblPacketLog);
            resources.ApplyResources(this.grpBxPacketLog, "grpBxPacketLog");
            this.grpBxPacketLog.Name = "grpBxPacketLog";
            this.grpBxPacketLog.TabStop = false;
            // 
            // pnlStartStopLog
            // 
            this.pnlStartStopLog.Controls.Add(this.ipConnect);
            this.pnlStartStopLog.Controls.Add(this.label1);
            this.pnlStartStopLog.Controls.Add(this.btnStartStopLog);
            this.pnlStartStopLog.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlStartStopLog, "pnlStartStopLog");
            this.pnlStartStopLog.Name = "pnlStartStopLog";
            // 
            // ipConnect
            // 
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            this.ipConnect.FieldChangedEvent += new System.EventHandler<IPAddressControlLib.FieldChangedEventArgs>(this.ipAddrConnect_FieldChangedEvent);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnStartStopLog
            // 
            resources.ApplyResources(this.btnStartStopLog, "btnStartStopLog");
            this.btnStartStopLog.Name = "btnStartStopLog";
            this.btnStartStopLog.UseVisualStyleBackColor = true;
            this.btnStartStopLog.Click += new System.EventHandler(this.btnStartStopLog_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblPacketLog
            // 
            resources.ApplyResources(this.lblPacketLog, "lblPacketLog");
            this.lblPacketLog.Name = "lblPacketLog";
            // 
            // bgwDiag
            // 
            this.bgwDiag.WorkerReportsProgress = true;
            this.bgwDiag.WorkerSupportsCancellation = true;
            this.bgwDiag.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDiag_DoWork);
            this.bgwDiag.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwDiag_ProgressChanged);
            this.bgwDiag.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDiag_RunWorkerCompleted);
            // 
            // pnlOuterLeft
            // 
            resources.ApplyResources(this.pnlOuterLeft, "pnlOuterLeft");
            this.pnlOuterLeft.Name = "pnlOuterLeft";
            // 
            // pnlOuterTop
            // 
            resources.ApplyResources(this.pnlOuterTop, "pnlOuterTop");
            this.pnlOuterTop.Name = "pnlOuterTop";
            // 
            // pnlOuterBottom
            // 
            resources.ApplyResources(this.pnlOuterBottom, "pnlOuterBottom");
            this.pnlOuterBottom.Name = "pnlOuterBottom";
            // 
            // pnlOuterRight
            // 
            resources.ApplyResources(this.pnlOuterRight, "pnlOuterRight");
            this.pnlOuterRight.Name = "pnlOuterRight";
            // 
            // fclsDiagnostics
            // 
            this.AcceptButton = this.btnStartStopLog;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpBxPacketLog);
            this.Controls.Add(this.pnlOuterRight);
            this.Controls.Add(this.pnlOuterBottom);
            this.Controls.Add(this.pnlOuterTop);
            this.Controls.Add(this.pnlOuterLeft);
            this.DoubleBuffered = true;
            this.Name = "fclsDiagnostics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsDiagnostics_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlChnl1Bottom.ResumeLayout(false);
            this.pnlChnl1Top.ResumeLayout(false);
            this.pnlChnl1Top.PerformLayout();
            this.pnlChnl2Bottom.ResumeLayout(false);
            this.pnlChnl2Top.ResumeLayout(false);
            this.pnlChnl2Top.PerformLayout();
            this.grpBxPacketLog.ResumeLayout(false);
            this.grpBxPacketLog.PerformLayout();
            this.pnlStartStopLog.ResumeLayout(false);
            this.pnlStartStopLog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBxPacketLog;
        private System.Windows.Forms.Label lblPacketLog;
        private System.Windows.Forms.ListBox lstBxChannel2;
        private System.Windows.Forms.ListBox lstBxChannel1;
        private System.Windows.Forms.ComboBox cmbChannel2;
        private System.Windows.Forms.CheckBox chkBxChannel2;
        private System.Windows.Forms.ComboBox cmbChannel1;
        private System.Windows.Forms.CheckBox chkBxChannel1;
        private System.Windows.Forms.Button btnChannel2Log;
        private System.Windows.Forms.Button btnChannel2Clear;
        private System.Windows.Forms.Button btnChannel2Pause;
        private System.Windows.Forms.Button btnChannel1Log;
        private System.Windows.Forms.Button btnChannel1Clear;
        private System.Windows.Forms.Button btnChannel1Pause;
        private System.Windows.Forms.Button btnStartStopLog;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlOuterLeft;
        private System.Windows.Forms.Panel pnlOuterTop;
        private System.Windows.Forms.Panel pnlOuterBottom;
        private System.Windows.Forms.Panel pnlOuterRight;
        private System.Windows.Forms.Panel pnlStartStopLog;
        private System.Windows.Forms.Panel pnlChnl1Bottom;
        private System.Windows.Forms.Panel pnlChnl1Top;
        private System.Windows.Forms.Panel pnlChnl2Bottom;
        private System.Windows.Forms.Panel pnlChnl2Top;
        private System.Windows.Forms.Panel pnlChnl1Left;
        private System.Windows.Forms.Panel pnlChnl1Right;
        private System.Windows.Forms.Panel pnlChnl2Left;
        private System.Windows.Forms.Panel pnlChnl2Right;
        private System.Windows.Forms.Label label1;
        private IPAddressControlLib.IPAddressControl ipConnect;
        private System.ComponentModel.BackgroundWorker bgwDiag;
    }
}
