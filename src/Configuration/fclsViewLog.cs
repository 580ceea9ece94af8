using System.Drawing;
using System.Windows.Forms;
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
            this.Text = "Audit Trail";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(760, 480);
            dgvLog.DataSource = UserMgmtDBController.readTable("select " + UserMgmtConstants.TIMESTAMP_COL + ", " + UserMgmtConstants.USERNAME_COL + ", "
                + UserMgmtConstants.ACTION_COL + " from " + UserMgmtConstants.AUDIT_TABLE + " order by " + UserMgmtConstants.SL_COL + " desc");
        }
    }
}
