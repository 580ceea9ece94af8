namespace EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration {
    partial class fclsSYNC1811Params {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.basePanel = new System.Windows.Forms.Panel();
            this.baseBottomPanel = new System.Windows.Forms.Panel();
            this.grpBoxButtons = new System.Windows.Forms.GroupBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.baseTopPanel = new System.Windows.Forms.Panel();
            this.grpBoxComParams = new System.Windows.Forms.GroupBox();
            this.dgvCommonParams = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colParamHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.basePanel.SuspendLayout();
            this.baseBottomPanel.SuspendLayout();
            this.grpBoxButtons.SuspendLayout();
            this.baseTopPanel.SuspendLayout();
            this.grpBoxComParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommonParams)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.baseBottomPanel);
            this.basePanel.Controls.Add(this.baseTopPanel);
            this.basePanel.Controls.Add(this.rightPanel);
            this.basePanel.Controls.Add(this.leftPanel);
            this.basePanel.Controls.Add(this.bottomPanel);
            this.basePanel.Controls.Add(this.topPanel);
            this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePanel.Location = new System.Drawing.Point(0, 0);
            this.basePanel.Name = "basePanel";
            this.basePanel.Size = new System.Drawing.Size(784, 492);
            this.basePanel.TabIndex = 0;

            // 
            // baseBottomPanel
            // 
            this.baseBottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.baseBottomPanel.Controls.Add(this.grpBoxButtons);
            this.baseBottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseBottomPanel.Location = new System.Drawing.Point(10, 425);
            this.baseBottomPanel.Name = "baseBottomPanel";
            this.baseBottomPanel.Size = new System.Drawing.Size(764, 57);
            this.baseBottomPanel.TabIndex = 5;
            // 
            // grpBoxButtons
            // 
            this.grpBoxButtons.Controls.Add(this.btnBack);
            this.grpBoxButtons.Controls.Add(this.btnCancel);
            this.grpBoxButtons.Controls.Add(this.btnOK);
            this.grpBoxButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpBoxButtons.Location = new System.Drawing.Point(0,-1);
            this.grpBoxButtons.Name = "grpBoxButtons";
            this.grpBoxButtons.Size = new System.Drawing.Size(762, 56);
            this.grpBoxButtons.TabIndex = 0;
            this.grpBoxButtons.TabStop = false;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(213, 17);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 30);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(416, 17);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(314, 17);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // baseTopPanel
            // 
            this.baseTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.baseTopPanel.Controls.Add(this.grpBoxComParams);
            this.baseTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseTopPanel.Location = new System.Drawing.Point(10, 10);
            this.baseTopPanel.Name = "baseTopPanel";
            this.baseTopPanel.Size = new System.Drawing.Size(764, 415);
            this.baseTopPanel.TabIndex = 4;
            // 
            // grpBoxComParams
            // 
            this.grpBoxComParams.BackColor = System.Drawing.SystemColors.Control;
            this.grpBoxComParams.Controls.Add(this.dgvCommonParams);
            this.grpBoxComParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxComParams.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxComParams.Location = new System.Drawing.Point(0, 0);
            this.grpBoxComParams.Name = "grpBoxComParams";
            this.grpBoxComParams.Size = new System.Drawing.Size(762, 413);
            this.grpBoxComParams.TabIndex = 1;
            this.grpBoxComParams.TabStop = false;
            this.grpBoxComParams.Text = "Serial Port Settings";
            // 
            // dgvCommonParams
            // 
            this.dgvCommonParams.AllowUserToAddRows = false;
            this.dgvCommonParams.AllowUserToDeleteRows = false;
            this.dgvCommonParams.AllowUserToResizeRows = false;
            this.dgvCommonParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCommonParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommonParams.ColumnHeadersVisible = false;
            this.dgvCommonParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParamHeader,
            this.colParamValues});
            this.dgvCommonParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCommonParams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCommonParams.HideOuterBorders = true;
            this.dgvCommonParams.Location = new System.Drawing.Point(3, 18);
            this.dgvCommonParams.Name = "dgvCommonParams";
            this.dgvCommonParams.RowHeadersVisible = false;
            this.dgvCommonParams.Size = new System.Drawing.Size(756, 392);
            this.dgvCommonParams.TabIndex = 0;
            this.dgvCommonParams.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellClick);
            this.dgvCommonParams.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellLeave);
            this.dgvCommonParams.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            this.dgvCommonParams.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCommonParams_DataError);
            this.dgvCommonParams.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvParameters_EditingControlShowing);
            this.dgvCommonParams.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_RowLeave);
            // 
            // colParamHeader
            // 
            this.colParamHeader.HeaderText = "Parameter";
            this.colParamHeader.Name = "colParamHeader";
            this.colParamHeader.ReadOnly = true;
            // 
            // colParamValues
            // 
            this.colParamValues.HeaderText = "Values";
            this.colParamValues.Name = "colParamValues";
            // 
            // rightPanel
            // 
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(774, 10);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(10, 472);
            this.rightPanel.TabIndex = 3;
            // 
            // leftPanel
            // 
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 10);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(10, 472);
            this.leftPanel.TabIndex = 2;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 482);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(784, 10);
            this.bottomPanel.TabIndex = 1;
            // 
            // topPanel
            // 
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(784, 10);
            this.topPanel.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Parameter";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 378;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Values";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 377;
            // 
            // fclsSYNC1811Params
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 492);
            this.Controls.Add(this.basePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "fclsSYNC1811Params";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SYNC 1811-M1( Cellular Gateway)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsSYNC1811Params_FormClosing);
            this.basePanel.ResumeLayout(false);
            this.baseBottomPanel.ResumeLayout(false);
            this.grpBoxButtons.ResumeLayout(false);
            this.baseTopPanel.ResumeLayout(false);
            this.grpBoxComParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommonParams)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel basePanel;
        private System.Windows.Forms.Panel baseBottomPanel;
        private System.Windows.Forms.GroupBox grpBoxButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel baseTopPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.GroupBox grpBoxComParams;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvCommonParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParamValues;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
