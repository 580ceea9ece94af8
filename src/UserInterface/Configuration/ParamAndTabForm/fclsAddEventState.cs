/*
 * Dialog that takes one name from the user and adds it to one of three SQLite tables, EventStates,
 * StationList or Bays, chosen by matching the title text passed to the constructor. The caller
 * supplies the existing entries, used only for duplicate checks, and the connection to write
 * through. Add runs validateForm, then insertEvent, which wraps one insert-or-replace statement in
 * a transaction and hands the statement list to GenericFunctions.insertValuesAtOnce. Success sets
 * DialogResult to OK; any exception is shown as a warning and the dialog stays open. Cancel sets
 * DialogResult to Cancel and closes.
 */
namespace EasyConnect.UserInterface.Configuration.ParamAndTabForm
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Windows.Forms;

    using EasyConnect.GlobalData;

    /// <summary>
    /// Adding Eventstates,station,Bays
    /// </summary>
    public partial class fclsAddEventState : Form
    {
        #region Script-declare
        private const string DBColEventState = "State";
        private System.Resources.ResourceManager resource;
        private List<string> stateList = new List<string>();
        /// <summary>
        /// Replaced in the constructor by the caller's connection, which is the one used for all
        /// inserts.
        /// </summary>
        private SQLiteConnection connectn = new SQLiteConnection();
        #endregion

        #region User-defined Functions
        /// <summary>
        /// Initializes a new instance of the fclsAddEventState class.
        /// </summary>
        /// <param name="states">states as array of strings</param>
        /// <param name="conctn">conctn as Query String- connection through sql light</param>
        /// <param name="formTitle">formTitle as string</param>
        public fclsAddEventState(string[] states, SQLiteConnection conctn, string formTitle)
        {
            InitializeComponent();
            // The names are copied into this list, so later changes to the caller's array do not
            // affect the duplicate checks.
            this.stateList.AddRange(states);
            this.connectn = conctn;
            // The title also selects the table: it must be exactly "Event State", "Stations" or
            // "Bays" for btnAdd_Click and validateForm to act on it.
            this.lblEventState.Text = formTitle;
            resource = new System.Resources.ResourceManager("EasyConnect.UserInterface.Configuration.ParamAndTabForm.fclsAddEventState", typeof(fclsAddEventState).Assembly);
            btnAdd.Text = Resource.add;
            btnCancel.Text = Resource.cancel;
            this.Text = Resource.add;
        }

        #region Events

        /// <summary>
        /// Button Add Event
        /// </summary>
        /// <param name="sender">sender as object</param>
        /// <param name="e">e as event arguments</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (!validateForm())
                {
                    return;
                }
                // A title matching none of the three writes nothing, yet DialogResult is still set
                // to OK below.
                if (lblEventState.Text == "Event State")
                {
                    insertEvent("EventStates");
                }
                else if (lblEventState.Text == "Stations")
                {
                    insertEvent("StationList");

                }
                else if (lblEventState.Text == "Bays")
                {
                    insertEvent("Bays");
                }
                // Setting DialogResult closes a form opened with ShowDialog; after an exception
                // this line is skipped and the dialog stays open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }

        /// <summary>
        /// Validate
        /// </summary>
        private bool validateForm()
        {
            // Blankness is tested on trimmed text, but the 50-character limit and the duplicate
            // check use the text as typed, so surrounding spaces count toward both.
            if (string.IsNullOrEmpty(txtState.Text.Trim()))
            {
                MessageBox.Show(Resource.enteravalidstring, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else if (txtState.Text.Length > 50)
            {
                MessageBox.Show(Resource.enteravalidstringwithmaximum50characters, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            // List.Contains compares exactly and case-sensitively: with "Open" listed, "open" or
            // "Open " still passes.
            if (stateList.Contains(txtState.Text))
            {
                if (lblEventState.Text == "Event State")
                {
                    MessageBox.Show(Resource.theselectedeventalreadyexistsintheeventstatelist, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }
                else if (lblEventState.Text == "Stations")
                {
                    MessageBox.Show(Resource.theselectedstationalreadyexistsinthestationlist, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }
                else if (lblEventState.Text == "Bays")
                {
                    MessageBox.Show(Resource.theselectedbayalreadyexistsinthebaylist, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }



            }
            return true;
        }

        /// <summary>
        /// Inserting values to configured database
        /// </summary>
        /// <param name="tableName">The table name as string</param>
        public void insertEvent(string tableName)
        {
            try
            {
                List<string> query = new List<string>();
                // Each single quote is doubled so the text can sit inside a SQL string literal:
                // O'Neil becomes O''Neil.
                string stateText = txtState.Text.Replace("'", "''");
                // The three cases differ only in the table and column names: EventState, Stations
                // or Bays.
                switch (tableName)
                {
                    case "EventStates":
                        query.Add("begin transaction");
                        // In SQLite, insert or replace deletes a row that conflicts on a unique or
                        // primary key before inserting, instead of failing.
                        query.Add("insert or replace into " + tableName + " (EventState) values ('" + stateText + "')");
                        query.Add("end transaction");
                        List<SQLiteCommand> assortedcmdList = new List<SQLiteCommand>();
                        GenericFunctions.insertValuesAtOnce(connectn, query, assortedcmdList);
                        query.Clear();
                        break;
                    case "StationList":
                        query.Add("begin transaction");
                        query.Add("insert or replace into " + tableName + " (Stations) values ('" + stateText + "')");
                        query.Add("end transaction");
                        List<SQLiteCommand> LocalStationcmdList = new List<SQLiteCommand>();
                        GenericFunctions.insertValuesAtOnce(connectn, query, LocalStationcmdList);
                        query.Clear();
                        break;
                    case "Bays":
                        query.Add("begin transaction");
                        query.Add("insert or replace into " + tableName + " (Bays) values ('" + stateText + "')");
                        query.Add("end transaction");
                        List<SQLiteCommand> cmdList = new List<SQLiteCommand>();
                        GenericFunctions.insertValuesAtOnce(connectn, query, cmdList);
                        query.Clear();
                        break;
                }
            }
            catch (Exception)
            {

                // Rethrown with its stack intact, so btnAdd_Click shows the message and skips
                // setting DialogResult.
                throw;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Set before Close so a ShowDialog caller receives Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
        #endregion


    }
}
