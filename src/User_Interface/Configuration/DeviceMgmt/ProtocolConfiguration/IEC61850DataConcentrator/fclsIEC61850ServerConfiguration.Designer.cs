namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator
{
    partial class fclsIEC61850ServerConfiguration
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvparametrs = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvparametrs)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox1.Controls.Add(this.dgvparametrs);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(519, 300);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IEC61850 Server Configuration";
            // 
            // dgvparametrs
            // 
            this.dgvparametrs.AllowUserToAddRows = false;
            this.dgvparametrs.AllowUserToDeleteRows = false;
            this.dgvparametrs.AllowUserToOrderColumns = true;
            this.dgvparametrs.AllowUserToResizeRows = false;
            this.dgvparametrs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvparametrs.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgvparametrs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvparametrs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvparametrs.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvparametrs.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvparametrs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvparametrs.Location = new System.Drawing.Point(3, 16);
            this.dgvparametrs.Name = "dgvparametrs";
            this.dgvparametrs.RowHeadersVisible = false;
            this.dgvparametrs.Size = new System.Drawing.Size(513, 281);
            this.dgvparametrs.TabIndex = 0;
            this.dgvparametrs.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvparametrs_CellClick);
            this.dgvparametrs.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvparametrs_CellLeave);
            this.dgvparametrs.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvparametrs_CellValueChanged);
            this.dgvparametrs.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvparametrs_EditingControlShowing);
            // 
            // fclsIEC61850ServerConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(519, 300);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsIEC61850ServerConfiguration";
            this.Text = "IEC61850 Server Configuration";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvparametrs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvparametrs;
    }
}
