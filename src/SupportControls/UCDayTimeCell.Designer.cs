namespace EasyConnect.SupportControls
{
    partial class UCDayTimeCell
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmbFirst = new System.Windows.Forms.ComboBox();
            cmbSecond = new System.Windows.Forms.ComboBox();
            cmbthird = new System.Windows.Forms.ComboBox();
            cmbFourth = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cmbFirst
            // 
            this.cmbFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirst.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbFirst.FormattingEnabled = true;
            this.cmbFirst.Location = new System.Drawing.Point(0, 0);
            this.cmbFirst.Name = "cmbFirst";
            this.cmbFirst.Size = new System.Drawing.Size(60, 21);
            this.cmbFirst.TabIndex = 0;
            this.cmbFirst.SelectedIndexChanged += new System.EventHandler(this.cmbDay_SelectedIndexChanged);
            // 
            // cmbSecond
            // 
            this.cmbSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecond.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbSecond.FormattingEnabled = true;
            this.cmbSecond.Location = new System.Drawing.Point(60, 0);
            this.cmbSecond.Name = "cmbSecond";
            this.cmbSecond.Size = new System.Drawing.Size(59, 21);
            this.cmbSecond.TabIndex = 1;
            // 
            // cmbthird
            // 
            this.cmbthird.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbthird.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbthird.FormattingEnabled = true;
            this.cmbthird.Location = new System.Drawing.Point(119, 0);
            this.cmbthird.Name = "cmbthird";
            this.cmbthird.Size = new System.Drawing.Size(60, 21);
            this.cmbthird.TabIndex = 2;
            // 
            // cmbFourth
            // 
            this.cmbFourth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFourth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFourth.FormattingEnabled = true;
            this.cmbFourth.Location = new System.Drawing.Point(179, 0);
            this.cmbFourth.Name = "cmbFourth";
            this.cmbFourth.Size = new System.Drawing.Size(52, 21);
            this.cmbFourth.TabIndex = 3;
            // 
            // UCDayTimeCell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(cmbFourth);
            this.Controls.Add(cmbthird);
            this.Controls.Add(cmbSecond);
            this.Controls.Add(cmbFirst);
            this.Name = "UCDayTimeCell";
            this.Size = new System.Drawing.Size(231, 22);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.ComboBox cmbFirst;
        private System.Windows.Forms.ComboBox cmbSecond;
        private System.Windows.Forms.ComboBox cmbthird;
        private System.Windows.Forms.ComboBox cmbFourth;
    }
}
