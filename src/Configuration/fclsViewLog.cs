using System.Drawing;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration;
using EasyConnect.UserManagement.DBMgmt;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The audit trail: the entries of the user activity log, newest first.
    /// </summary>
    public class fclsViewLog : Form
    {
        private DataGridView dgvLog;

        public fclsViewLog()
        {
            dgvLog = new DataGridView();
            dgvLog.Dock = DockStyle.Fill;
            dgvLog.ReadOnly = true;
            dgvLog.AllowUserToAddRows = false;
            dgvLog.AllowUserToDeleteRows = false;
            dgvLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.Controls.Add(dgvLog);
            Button btnQuery = new Button();
            btnQuery.Text = "Advanced Query";
            btnQuery.Dock = DockStyle.Bottom;
            btnQuery.Click += btnQuery_Click;
            this.Controls.Add(btnQuery);
            this.Text = "Audit Trail";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(760, 480);
            // The audit lines are kept in the log database, not the user database.
            dgvLog.DataSource = UserMgmtGenericFunctions.getDBValues(UserMgmtDBController.db_log_Connection, "select " + UserMgmtConstants.TIMESTAMP_COL + ", " + UserMgmtConstants.USERNAME_COL + ", "
                + UserMgmtConstants.ACTION_COL + " from " + UserMgmtConstants.AUDIT_TABLE + " order by " + UserMgmtConstants.SL_COL + " desc");
        }

        /// <summary>Filters the audit lines by user or time in this grid.</summary>
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            string logDB = ApplicationData.DB_PATH() + "\\" + ApplicationData.DB_LOG_NAME;
            new fclsAdvancedQuery(dgvLog, logDB, ApplicationData.DATA_SOURCE_STR + logDB + ApplicationData.SQLLite_VERSION).ShowDialog();
        }
    }
}
