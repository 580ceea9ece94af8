namespace EasyConnect.Configuration.GeneralConfigForms
{
    partial class fclsRTUWatchWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsRTUWatchWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlBtm = new System.Windows.Forms.Panel();
            this.dgvWatchWindow = new System.Windows.Forms.DataGridView();
            this.colPointNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTagName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQuality = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuWatch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWatchWindow)).BeginInit();
            this.contextMenuWatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlBtm
            // 
            this.pnlBtm.AccessibleDescription = null;
            this.pnlBtm.AccessibleName = null;
            resources.ApplyResources(this.pnlBtm, "pnlBtm");
            this.pnlBtm.BackgroundImage = null;
            this.pnlBtm.Font = null;
            this.pnlBtm.Name = "pnlBtm";
            // 
            // dgvWatchWindow
            // 
            this.dgvWatchWindow.AccessibleDescription = null;
            this.dgvWatchWindow.AccessibleName = null;
            this.dgvWatchWindow.AllowUserToAddRows = false;
            this.dgvWatchWindow.AllowUserToDeleteRows = false;
            this.dgvWatchWindow.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvWatchWindow, "dgvWatchWindow");
            this.dgvWatchWindow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvWatchWindow.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvWatchWindow.BackgroundImage = null;
            this.dgvWatchWindow.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvWatchWindow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvWatchWindow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWatchWindow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPointNum,
            this.colTagName,
            this.colValue,
            this.colQuality,
            this.colTimeStamp});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvWatchWindow.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvWatchWindow.Font = null;
            this.dgvWatchWindow.Name = "dgvWatchWindow";
            this.dgvWatchWindow.RowHeadersVisible = false;
            this.dgvWatchWindow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvWatchWindow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvWatchWindow_MouseDown);
            // 
            // colPointNum
            // 
            this.colPointNum.FillWeight = 114.2132F;
            resources.ApplyResources(this.colPointNum, "colPointNum");
            this.colPointNum.Name = "colPointNum";
            this.colPointNum.ReadOnly = true;
            this.colPointNum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPointNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTagName
            // 
            this.colTagName.FillWeight = 96.68883F;
            resources.ApplyResources(this.colTagName, "colTagName");
            this.colTagName.Name = "colTagName";
            this.colTagName.ReadOnly = true;
            this.colTagName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTagName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colValue
            // 
            this.colValue.FillWeight = 58.73743F;
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colQuality
            // 
            this.colQuality.FillWeight = 51.54422F;
            resources.ApplyResources(this.colQuality, "colQuality");
            this.colQuality.Name = "colQuality";
            this.colQuality.ReadOnly = true;
            this.colQuality.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTimeStamp
            // 
            this.colTimeStamp.FillWeight = 178.8164F;
            resources.ApplyResources(this.colTimeStamp, "colTimeStamp");
            this.colTimeStamp.Name = "colTimeStamp";
            this.colTimeStamp.ReadOnly = true;
            this.colTimeStamp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuWatch
            // 
            this.contextMenuWatch.AccessibleDescription = null;
            this.contextMenuWatch.AccessibleName = null;
            resources.ApplyResources(this.contextMenuWatch, "contextMenuWatch");
            this.contextMenuWatch.BackgroundImage = null;
            this.contextMenuWatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuRemove,
            this.conMnuRemoveAll});
            this.contextMenuWatch.Name = "MenuStrip2";
            // 
            // conMnuRemove
            // 
            this.conMnuRemove.AccessibleDescription = null;
            this.conMnuRemove.AccessibleName = null;
            resources.ApplyResources(this.conMnuRemove, "conMnuRemove");
            this.conMnuRemove.BackgroundImage = null;
            this.conMnuRemove.Name = "conMnuRemove";
            this.conMnuRemove.ShortcutKeyDisplayString = null;
            this.conMnuRemove.Click += new System.EventHandler(this.conMnuRemove_Click);
            // 
            // conMnuRemoveAll
            // 
            this.conMnuRemoveAll.AccessibleDescription = null;
            this.conMnuRemoveAll.AccessibleName = null;
            resources.ApplyResources(this.conMnuRemoveAll, "conMnuRemoveAll");
            this.conMnuRemoveAll.BackgroundImage = null;
            this.conMnuRemoveAll.Name = "conMnuRemoveAll";
            this.conMnuRemoveAll.ShortcutKeyDisplayString = null;
            this.conMnuRemoveAll.Click += new System.EventHandler(this.conMnuRemoveAll_Click);
            // 
            // fclsRTUWatchWindow
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvWatchWindow);
            this.Controls.Add(this.pnlBtm);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "fclsRTUWatchWindow";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fclsWatchWindow_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWatchWindow)).EndInit();
            this.contextMenuWatch.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlBtm;
        private System.Windows.Forms.DataGridView dgvWatchWindow;
        private System.Windows.Forms.ContextMenuStrip contextMenuWatch;
        private System.Windows.Forms.ToolStripMenuItem conMnuRemove;
        private System.Windows.Forms.ToolStripMenuItem conMnuRemoveAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPointNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTagName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQuality;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTimeStamp;
    }
}
