using System.Windows.Forms;
namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    partial class fclsTabTrigger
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsTabTrigger));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panTop = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panBtm = new System.Windows.Forms.Panel();
            this.splitterTrigger = new System.Windows.Forms.SplitContainer();
            this.dgvTrigger = new System.Windows.Forms.DataGridView();
            this.panTriggerBtns = new System.Windows.Forms.Panel();
            this.btnModifyTrigger = new System.Windows.Forms.Button();
            this.btnDelTrigger = new System.Windows.Forms.Button();
            this.btnAddTrigger = new System.Windows.Forms.Button();
            this.dgvTriggerAct = new System.Windows.Forms.DataGridView();
            this.panTriggerActBtns = new System.Windows.Forms.Panel();
            this.btnModifyTriggerAct = new System.Windows.Forms.Button();
            this.btnDelTriggerAct = new System.Windows.Forms.Button();
            this.btnAddTriggerAct = new System.Windows.Forms.Button();
            this.splitterTrigger.Panel1.SuspendLayout();
            this.splitterTrigger.Panel2.SuspendLayout();
            this.splitterTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrigger)).BeginInit();
            this.panTriggerBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTriggerAct)).BeginInit();
            this.panTriggerActBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Name = "panLeft";
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panBtm
            // 
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.Name = "panBtm";
            // 
            // splitterTrigger
            // 
            this.splitterTrigger.BackColor = System.Drawing.SystemColors.Control;
            this.splitterTrigger.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitterTrigger, "splitterTrigger");
            this.splitterTrigger.Name = "splitterTrigger";
            // 
            // splitterTrigger.Panel1
            // 
            this.splitterTrigger.Panel1.Controls.Add(this.dgvTrigger);
            this.splitterTrigger.Panel1.Controls.Add(this.panTriggerBtns);
            // 
            // splitterTrigger.Panel2
            // 
            this.splitterTrigger.Panel2.Controls.Add(this.dgvTriggerAct);
            this.splitterTrigger.Panel2.Controls.Add(this.panTriggerActBtns);
            // 
            // dgvTrigger
            // 
            this.dgvTrigger.AllowUserToAddRows = false;
            this.dgvTrigger.AllowUserToDeleteRows = false;
            this.dgvTrigger.AllowUserToResizeRows = false;
            this.dgvTrigger.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTrigger.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTrigger.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTrigger.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvTrigger, "dgvTrigger");
            this.dgvTrigger.EnableHeadersVisualStyles = false;
            this.dgvTrigger.Name = "dgvTrigger";
            this.dgvTrigger.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTrigger.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTrigger.RowHeadersVisible = false;
            this.dgvTrigger.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTrigger.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTrigger_CellClick);
            // 
            // panTriggerBtns
            // 
            this.panTriggerBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panTriggerBtns.Controls.Add(this.btnModifyTrigger);
            this.panTriggerBtns.Controls.Add(this.btnDelTrigger);
            this.panTriggerBtns.Controls.Add(this.btnAddTrigger);
            resources.ApplyResources(this.panTriggerBtns, "panTriggerBtns");
            this.panTriggerBtns.Name = "panTriggerBtns";
            // 
            // btnModifyTrigger
            // 
            resources.ApplyResources(this.btnModifyTrigger, "btnModifyTrigger");
            this.btnModifyTrigger.Name = "btnModifyTrigger";
            this.btnModifyTrigger.UseVisualStyleBackColor = true;
            this.btnModifyTrigger.Click += new System.EventHandler(this.btnModifyTrigger_Click);
            // 
            // btnDelTrigger
            // 
            resources.ApplyResources(this.btnDelTrigger, "btnDelTrigger");
            this.btnDelTrigger.Name = "btnDelTrigger";
            this.btnDelTrigger.UseVisualStyleBackColor = true;
            this.btnDelTrigger.Click += new System.EventHandler(this.btnDelTrigger_Click);
            // 
            // btnAddTrigger
            // 
            resources.ApplyResources(this.btnAddTrigger, "btnAddTrigger");
            this.btnAddTrigger.Name = "btnAddTrigger";
            this.btnAddTrigger.UseVisualStyleBackColor = true;
            this.btnAddTrigger.Click += new System.EventHandler(this.btnAddTrigger_Click);
            // 
            // dgvTriggerAct
            // 
            this.dgvTriggerAct.AllowUserToAddRows = false;
            this.dgvTriggerAct.AllowUserToDeleteRows = false;
            this.dgvTriggerAct.AllowUserToResizeRows = false;
            this.dgvTriggerAct.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTriggerAct.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTriggerAct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTriggerAct.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dgvTriggerAct, "dgvTriggerAct");
            this.dgvTriggerAct.EnableHeadersVisualStyles = false;
            this.dgvTriggerAct.Name = "dgvTriggerAct";
            this.dgvTriggerAct.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTriggerAct.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvTriggerAct.RowHeadersVisible = false;
            this.dgvTriggerAct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTriggerAct.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTriggerAct_CellClick);
            // 
            // panTriggerActBtns
            // 
            this.panTriggerActBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panTriggerActBtns.Controls.Add(this.btnModifyTriggerAct);
            this.panTriggerActBtns.Controls.Add(this.btnDelTriggerAct);
            this.panTriggerActBtns.Controls.Add(this.btnAddTriggerAct);
            resources.ApplyResources(this.panTriggerActBtns, "panTriggerActBtns");
            this.panTriggerActBtns.Name = "panTriggerActBtns";
            // 
            // btnModifyTriggerAct
            // 
            resources.ApplyResources(this.btnModifyTriggerAct, "btnModifyTriggerAct");
            this.btnModifyTriggerAct.Name = "btnModifyTriggerAct";
            this.btnModifyTriggerAct.UseVisualStyleBackColor = true;
            this.btnModifyTriggerAct.Click += new System.EventHandler(this.btnModifyTriggerAct_Click);
            // 
            // btnDelTriggerAct
            // 
            resources.ApplyResources(this.btnDelTriggerAct, "btnDelTriggerAct");
            this.btnDelTriggerAct.Name = "btnDelTriggerAct";
            this.btnDelTriggerAct.UseVisualStyleBackColor = true;
            this.btnDelTriggerAct.Click += new System.EventHandler(this.btnDelTriggerAct_Click);
            // 
            // btnAddTriggerAct
            // 
            resources.ApplyResources(this.btnAddTriggerAct, "btnAddTriggerAct");
            this.btnAddTriggerAct.Name = "btnAddTriggerAct";
            this.btnAddTriggerAct.UseVisualStyleBackColor = true;
            this.btnAddTriggerAct.Click += new System.EventHandler(this.btnAddTriggerAct_Click);
            // 
            // fclsTabTrigger
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitterTrigger);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsTabTrigger";
            this.Load += new System.EventHandler(this.fclsTabTrigger_Load);
            this.splitterTrigger.Panel1.ResumeLayout(false);
            this.splitterTrigger.Panel2.ResumeLayout(false);
            this.splitterTrigger.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrigger)).EndInit();
            this.panTriggerBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTriggerAct)).EndInit();
            this.panTriggerActBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #region declaration
        private const string colTriggerName = "colTriggerName";
        private const string colTriggerText = "Trigger Name";
        private const string colTriggerActName = "colTriggerActName";
        private const string colTriggerActText = "Trigger Action";
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private EasyConnect.EasyConnectObjects.Protocols.Station station;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.SplitContainer splitterTrigger;
        private System.Windows.Forms.Panel panTriggerBtns;
        private System.Windows.Forms.Panel panTriggerActBtns;
        private System.Windows.Forms.DataGridView dgvTrigger;
        private System.Windows.Forms.DataGridView dgvTriggerAct;
        private System.Windows.Forms.Button btnModifyTrigger;
        private System.Windows.Forms.Button btnDelTrigger;
        private System.Windows.Forms.Button btnAddTrigger;
        private System.Windows.Forms.Button btnModifyTriggerAct;
        private System.Windows.Forms.Button btnDelTriggerAct;
        private System.Windows.Forms.Button btnAddTriggerAct;
        #endregion
    }
}
