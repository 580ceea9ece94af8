/*
 * Fills a read-only grid with one row per paste log entry and waits for OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.UserInterface.Configuration
{
    /// <summary>
    /// Lists the mapped rows that a paste could not copy: the row, the station it was pasted to,
    /// the source station and the reason.
    /// </summary>
    public class fclsWarningMsgBox : Form
    {
        private Label lblMessage;
        private DataGridView dgvReport;
        private Button btnOk;

        public fclsWarningMsgBox(List<MappingCopyPasteLog> mappingDetailedReport)
        {
            InitializeComponent();
            // An empty list leaves the grid with no rows.
            foreach (MappingCopyPasteLog log in mappingDetailedReport)
            {
                // A missing mapped row or pasted station shows as an empty cell; the source
                // station is put in as it is, and reason as its text.
                dgvReport.Rows.Add(log.mapFromRow == null ? string.Empty : log.mapFromRow.displayName,
                    log.destnStnObj == null ? string.Empty : log.destnStnObj.displayName,
                    log.srcStnObj,
                    log.reason.ToString());
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.dgvReport = new DataGridView();
            this.btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            this.SuspendLayout();

            this.lblMessage.Text = "The following mapped rows were not copied:";
            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Height = 24;

            this.dgvReport.Name = "dgvReport";
            this.dgvReport.Dock = DockStyle.Fill;
            this.dgvReport.ReadOnly = true;
            this.dgvReport.AllowUserToAddRows = false;
            this.dgvReport.AllowUserToDeleteRows = false;
            this.dgvReport.RowHeadersVisible = false;
            this.dgvReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReport.Columns.Add("colRow", "Mapped Row");
            this.dgvReport.Columns.Add("colDestination", "Pasted Station");
            this.dgvReport.Columns.Add("colSource", "Source Station");
            this.dgvReport.Columns.Add("colReason", "Reason");

            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.Dock = DockStyle.Bottom;
            this.btnOk.DialogResult = DialogResult.OK;

            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Controls.Add(this.dgvReport);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Warning";
            this.Name = "fclsWarningMsgBox";
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
