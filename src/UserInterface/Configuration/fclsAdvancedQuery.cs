/*
 * Runs a filtered query on the audit table and shows the result in a grid owned by the caller. The
 * constructor stores that grid and opens a SQLite connection with the given connection string. The
 * button runs either a username query or a timestamp-range query, depending on which radio button
 * is checked, binds the resulting table to the grid, sizes its columns and closes the form. The
 * radio buttons switch the two date pickers on and off.
 */
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.UserManagement.DBMgmt;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EasyConnect.UserInterface.Configuration
{
    public class fclsAdvancedQuery : KryptonForm
    {
        DataGridView datagrid;
        string dbPath = string.Empty;
        string dbConnString = string.Empty;
        /// <summary>
        /// A single connection is created in the constructor and used by every query this form
        /// runs.
        /// </summary>
        SQLiteConnection db_Connection;
        DataTable dt;
        SQLiteDataAdapter sda;

        public fclsAdvancedQuery(DataGridView dgv,string Path,string ConnString)
        {
            InitializeComponent();
            this.datagrid = dgv;
            this.dbPath = Path;
            this.dbConnString = ConnString;
            this.db_Connection = GenericFunctions.createConnection(dbConnString);
            // Setting Checked here raises rbUserName_CheckedChanged, which was wired up in
            // InitializeComponent, so the date pickers start out disabled.
            rbUserName.Checked = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (rbUserName.Checked)
            {
                // An empty box returns every row of the audit table; otherwise only rows whose
                // USERNAME equals the typed text exactly are returned.
                if (string.IsNullOrEmpty(txtBoxUserName.Text))
                {
                    dt = new DataTable();

                    sda = new SQLiteDataAdapter("select * from " + UserMgmtConstants.AUDIT_TABLE, db_Connection);
                    sda.Fill(dt);
                }
                else
                {
                    dt = new DataTable();

                    sda = new SQLiteDataAdapter("select * from " + UserMgmtConstants.AUDIT_TABLE + " where USERNAME=@userName", db_Connection);
                    sda.SelectCommand.Parameters.AddWithValue("@userName", txtBoxUserName.Text.ToString());
                    sda.Fill(dt);
                }
            }

            if (rbTimestamp.Checked)
            {
                dt = new DataTable();

                // For example, a From date after the To date shows a message and returns before
                // binding, so the grid keeps its previous contents and the form stays open.
                if (dateTimePicker1.Value > dateTimePicker2.Value)
                {
                    KryptonMessageBox.Show(Resource.pleaseselectavalidtimeduration, "Audit Trail", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                sda = new SQLiteDataAdapter("select * from " + UserMgmtConstants.AUDIT_TABLE + " where TIMESTAMP >= @fromTime and TIMESTAMP <= @toTime", db_Connection);
                // Both bounds are inclusive and are passed as the pickers' formatted Text rather
                // than as DateTime values. Matching therefore depends on the custom format applied
                // from resources lining up with how TIMESTAMP is stored.
                sda.SelectCommand.Parameters.AddWithValue("@fromTime", dateTimePicker1.Text);
                sda.SelectCommand.Parameters.AddWithValue("@toTime", dateTimePicker2.Text);
                sda.Fill(dt);
            }

            datagrid.DataSource = dt;
            // The first three columns size to their content and the fourth fills the remaining
            // width. The result must have at least four columns, or the indexer throws.
            datagrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            datagrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            datagrid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            datagrid.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The dialog closes itself once the grid has been filled.
            this.Close();
        }

        private void txtBoxUserName_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Both handlers run when the selection switches, and each acts only for its own button
        /// once it becomes checked.
        /// </summary>
        private void rbUserName_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserName.Checked)
            {
                dateTimePicker1.Enabled = false;
                dateTimePicker2.Enabled = false;
            }
        }

        private void rbTimestamp_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTimestamp.Checked)
            {
                dateTimePicker1.Enabled = true;
                dateTimePicker2.Enabled = true;
            }
        }

        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsAdvancedQuery));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.txtBoxUserName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.rbUserName = new System.Windows.Forms.RadioButton();
            this.rbTimestamp = new System.Windows.Forms.RadioButton();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.lblTo);
            this.groupBox1.Controls.Add(this.lblFrom);
            this.groupBox1.Controls.Add(this.rbTimestamp);
            this.groupBox1.Controls.Add(this.rbUserName);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.txtBoxUserName);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dateTimePicker2
            // 
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = "dateTimePicker2";
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // txtBoxUserName
            // 
            resources.ApplyResources(this.txtBoxUserName, "txtBoxUserName");
            this.txtBoxUserName.Name = "txtBoxUserName";
            this.txtBoxUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxUserName_KeyPress);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // rbUserName
            // 
            resources.ApplyResources(this.rbUserName, "rbUserName");
            this.rbUserName.Name = "rbUserName";
            this.rbUserName.TabStop = true;
            this.rbUserName.UseVisualStyleBackColor = true;
            this.rbUserName.CheckedChanged += new System.EventHandler(this.rbUserName_CheckedChanged);
            // 
            // rbTimestamp
            // 
            resources.ApplyResources(this.rbTimestamp, "rbTimestamp");
            this.rbTimestamp.Name = "rbTimestamp";
            this.rbTimestamp.TabStop = true;
            this.rbTimestamp.UseVisualStyleBackColor = true;
            this.rbTimestamp.CheckedChanged += new System.EventHandler(this.rbTimestamp_CheckedChanged);
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // fclsAdvancedQuery
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fclsAdvancedQuery";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private KryptonTextBox txtBoxUserName;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private Button button1;
        private Label lblFrom;
        private RadioButton rbTimestamp;
        private RadioButton rbUserName;
        private Label lblTo;
    }
}
