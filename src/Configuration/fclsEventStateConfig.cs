/*
 * Lists the event states stored in the EventStates table of a SQLite file in the program's folder,
 * and lets the user add more through fclsAddEventState. The constructor builds the controls, gets
 * a connection and fills the list. The add dialog is given the same connection, and the list is
 * reloaded once it closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The event states that points can be given, kept in EventStates.db beside the program:
    /// lists them and adds new ones.
    /// </summary>
    public class fclsEventStateConfig : Form
    {
        private const string EventStatesTable = "EventStates";
        private SQLiteConnection connection;
        private ListBox lstStates;
        private Button btnAdd;
        private Button btnClose;

        public fclsEventStateConfig()
        {
            InitializeComponent();
            connection = GenericFunctions.createConnection("Data source=" + Application.StartupPath + "\\EventStates.db;Version=3;");
            fillStates();
        }

        private void InitializeComponent()
        {
            this.lstStates = new ListBox();
            this.btnAdd = new Button();
            this.btnClose = new Button();
            this.lstStates.Location = new Point(12, 12);
            this.lstStates.Size = new Size(300, 240);
            this.btnAdd.Text = "Add";
            this.btnAdd.Location = new Point(156, 262);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Location = new Point(237, 262);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.lstStates);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.Text = "Event States";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(324, 297);
        }

        private void fillStates()
        {
            // The list is cleared first so that reloading after an add does not show the existing
            // names twice.
            lstStates.Items.Clear();
            // Only the first column of each row is shown as the state name.
            DataTable table = GenericFunctions.getDBValues(connection, "select * from " + EventStatesTable);
            foreach (DataRow row in table.Rows)
                lstStates.Items.Add(Convert.ToString(row[0]));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The names already listed are copied into an array and passed to the dialog together
            // with the shared connection.
            string[] states = new string[lstStates.Items.Count];
            lstStates.Items.CopyTo(states, 0);
            fclsAddEventState addState = new fclsAddEventState(states, connection, "Event State");
            addState.ShowDialog(this);
            // Reloads the list after the modal dialog closes, so any state it wrote appears.
            fillStates();
        }
    }
}
