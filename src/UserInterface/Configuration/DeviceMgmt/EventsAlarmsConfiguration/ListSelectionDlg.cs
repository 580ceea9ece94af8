/*
 * Runs a modal dialog that picks which station or bay names belong to one station node. The mode
 * comes from the list-name label, which is either "Stations" or "Bays". The master list of names
 * lives in a project-wide SQLite file, and the node's own selection lives in a per-device SQLite
 * file; initForm loads both into the two list boxes. Remove changes the master list at once, while
 * Insert and Delete only change the in-memory selection and log deletions. Save checks the form,
 * rewrites the node's rows with a default flag, then points datalog rows that used deleted names
 * at the default. The shared connectn field is pointed at a different database file by each step.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using System.Data.SQLite;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;

#endregion

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.EventsAlarmsConfiguration
{
    public class ListSelectionDlg : ComponentFactory.Krypton.Toolkit.KryptonForm
    {

        #region Constants

        /// <summary>
        /// Compared with lblListName.Text to choose station or bay mode, and also used as switch
        /// labels in updateDatalogConfiguration. A list name that matches neither loads nothing and
        /// skips every branch.
        /// </summary>
        private const string listStation = "Stations";
        private const string listBay = "Bays";

        #endregion


        #region Variables
        public string selectedValue = string.Empty;
        /// <summary>
        /// Per-device file holding the ConfiguredStations and ConfiguredBays tables, whose rows are
        /// keyed by NODEID.
        /// </summary>
        private string deviceDBFile = string.Empty;
        /// <summary>
        /// Project working-folder file holding the master StationList and Bays tables that fill
        /// lstItems.
        /// </summary>
        private string projectDBFile = string.Empty;
        /// <summary>
        /// Comma-joined selection written by updateRows, for example "A,B" for items A and B.
        /// </summary>
        private string configuredValue = string.Empty;
        /// <summary>
        /// Event and alarm database whose DataLogConfig table is rewritten by
        /// updateDatalogConfiguration.
        /// </summary>
        public string datalogConfigFile = string.Empty;
        /// <summary>
        /// Rebuilt before every connection, so it always describes the file of the step that ran
        /// last.
        /// </summary>
        private string sqlConnectionstring = string.Empty;
        private string devID = string.Empty;
        /// <summary>
        /// Name flagged isDefault. It is loaded from the device file, replaced by txtDefault.Text
        /// on save, and returned by getValue.
        /// </summary>
        private string defaultValue = string.Empty;

        /// <summary>
        /// Supplies StationNo, which is used unquoted as NODEID, and displayName, which is matched
        /// against nodAliasName.
        /// </summary>
        Station station = null;
        ProjectFileController projctFileCtr = null;
        /// <summary>
        /// Shared by every method and reassigned each time, so its file depends on which method ran
        /// last; updateRows and updateListbox instead use the connection passed to them.
        /// </summary>
        SQLiteConnection connectn = new SQLiteConnection();
        /// <summary>
        /// Names removed from the selection during this session. Insert takes a name back out, and
        /// Save uses the rest to remap datalog rows.
        /// </summary>
        List<string> deletedItemList = null;

        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Resources.ResourceManager resource;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.ListBox lstSelectedItems;
        private System.Windows.Forms.ListBox lstItems;
        private System.Windows.Forms.Label lblSelectedList;
        private System.Windows.Forms.Label lblListName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private ContextMenuStrip conMnuOptions;
        private ToolStripMenuItem conMnuSetDefault;
        private Label lblDefault;
        private TextBox txtDefault;
        #endregion

        #region Constructors
        /// <summary>
        /// Paths and the station must be set before initForm, because it reads projectDBFile,
        /// deviceDBFile and station.StationNo. InitializeComponent must run first so that
        /// lblListName exists when its text is assigned.
        /// </summary>
        public ListSelectionDlg(string title, string listName, Station stn, string deviceID)
        {

            InitializeComponent();
            projctFileCtr = ProjectFileController.Instance();
            this.Text = title;
            devID = deviceID;
            projectDBFile = projctFileCtr.WorkingFolder + "\\StationBayList.db";

            deviceDBFile = projctFileCtr.GetEventAndAlarmDBFolder(deviceID) + "\\DeviceStationBayList.db";

            datalogConfigFile = projctFileCtr.GetEventAndAlarmDBFolder(deviceID) + EventAndAlarmDB.DBFileName;

            lblListName.Text = listName;
            station = stn;
            deletedItemList = new List<string>();

            initForm();
            resource = new System.Resources.ResourceManager("EasyConnect.UserInterface.Configuration.DeviceMgmt.EventsAlarmsConfiguration.ListSelectionDlg", typeof(ListSelectionDlg).Assembly);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Doubles single quotes so a value can sit inside a single-quoted SQL literal; for example
        /// O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads lstItems from the project file, then lstSelectedItems and the default from the
        /// device file. Any exception is swallowed, so the dialog still opens with whatever was
        /// filled before the failure.
        /// </summary>
        private void initForm()
        {
            try
            {
                //Set default
                if(lblListName.Text == listStation)
                    lblDefault.Text = Resource.defaultstation;
                if(lblListName.Text == listBay)
                    lblDefault.Text = Resource.defaultbay;

                //GenericDB
                GenericFunctions.createDB(projectDBFile);
                sqlConnectionstring = "Data source=" + projectDBFile + ";Version=3;";
                connectn = GenericFunctions.createConnection(sqlConnectionstring);

                string query;
                DataTable dt;
                //Add Station values 
                if (lblListName.Text == listStation)
                {
                    EventAlarmConstants.createDBTables("StationList", connectn);
                    query = "select Stations from StationList";
                    dt = GenericFunctions.getDBValues(connectn, query);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            lstItems.Items.Add(dr1.ItemArray[0].ToString());
                        }
                    }
                }
                //Add Bay values 
                if (lblListName.Text == listBay)
                {
                    // The bay master table has the same name as the listBay constant, while the
                    // station table is named StationList.
                    EventAlarmConstants.createDBTables(listBay, connectn);
                    query = "select Bays from Bays";
                    dt = GenericFunctions.getDBValues(connectn, query);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            lstItems.Items.Add(dr1.ItemArray[0].ToString());
                        }
                    }
                }

                //GenericDB
                GenericFunctions.createDB(deviceDBFile);
                sqlConnectionstring = "Data source=" + deviceDBFile + ";Version=3;";
                connectn = GenericFunctions.createConnection(sqlConnectionstring);

                //Get the configuredValues
                if (lblListName.Text == listStation)
                {
                    EventAlarmConstants.createDBTables("ConfiguredStations", connectn);
                    // isDefault is cast to text so that Convert.ToBoolean can parse the
                    // 'TRUE'/'FALSE' values written by updateRows; it parses these without regard
                    // to case. Text such as "1" throws a FormatException, and the outer catch ends
                    // the loading at that row.
                    query = "select ConfiguredStations,Cast(isDefault as nvarchar(10)) as isDefault from ConfiguredStations where NODEID=" + station.StationNo;
                    dt = GenericFunctions.getDBValues(connectn, query);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            lstSelectedItems.Items.Add(dr1.ItemArray[0].ToString());
                            // If more than one row is flagged, the last one read wins, and both
                            // defaultValue and txtDefault hold it.
                            if (Convert.ToBoolean(dr1.ItemArray[1].ToString()))
                            {
                                defaultValue = dr1.ItemArray[0].ToString();
                                txtDefault.Text = defaultValue;
                            }
                        }
                    }
                }
                //Configured Bays
                if (lblListName.Text == listBay)
                {
                    EventAlarmConstants.createDBTables("ConfiguredBays", connectn);
                    query = "select ConfiguredBays,Cast(isDefault as nvarchar(10)) as isDefault from ConfiguredBays where NODEID=" + station.StationNo;
                    dt = GenericFunctions.getDBValues(connectn, query);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            lstSelectedItems.Items.Add(dr1.ItemArray[0].ToString());
                            if (Convert.ToBoolean(dr1.ItemArray[1].ToString()))
                            {
                                defaultValue = dr1.ItemArray[0].ToString();
                                txtDefault.Text = defaultValue;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Clears lstItems and reloads it from the given connection. A table name other than
        /// "StationList" or "Bays" leaves the list untouched. BtnAddClick calls this after the add
        /// dialog closes.
        /// </summary>
        public void updateListbox(string tableName, SQLiteConnection db_connctn)
        {
            string query;
            DataTable dt;
            switch (tableName)
            {
                case "StationList":
                    lstItems.Items.Clear();
                    query = "select Stations from StationList";
                    dt = GenericFunctions.getDBValues(db_connctn, query);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            lstItems.Items.Add(dr1.ItemArray[0].ToString());
                        }
                    }
                    break;
                case "Bays":
                    lstItems.Items.Clear();
                    query = "select Bays from Bays";
                    dt = GenericFunctions.getDBValues(db_connctn, query);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            lstItems.Items.Add(dr1.ItemArray[0].ToString());
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Opens its own connection to the project file and deletes the matching master-list row.
        /// The delete is wrapped in begin/end transaction strings run by insertValuesAtOnce.
        /// Exceptions are swallowed, so the caller still removes the item from the list boxes even
        /// if the database delete failed.
        /// </summary>
        public void deleteRow(string tableName, string rowValue)
        {

            sqlConnectionstring = "Data source=" + projectDBFile + ";Version=3;";
            connectn = GenericFunctions.createConnection(sqlConnectionstring);

            try
            {

                List<string> query = new List<string>();

                switch (tableName)
                {
                    case "StationList":

                        query.Add("begin transaction");
                        query.Add("delete from " + tableName + " where Stations='" + escapeSql(rowValue) + "'");
                        query.Add("end transaction");
                        List<SQLiteCommand> commands = new List<SQLiteCommand>();

                        GenericFunctions.insertValuesAtOnce(connectn, query, commands);
                        query.Clear();


                        break;

                    case "Bays":
                        query.Add("begin transaction");
                        query.Add("delete from " + tableName + " where Bays='" + escapeSql(rowValue) + "'");
                        query.Add("end transaction");
                        commands = new List<SQLiteCommand>();

                        GenericFunctions.insertValuesAtOnce(connectn, query, commands);
                        query.Clear();

                        break;

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Replaces every row for this node: it deletes by NODEID, then inserts each entry of
        /// lstSelectedItems, flagging the one equal to defaultValue as 'TRUE'. For example, items A
        /// and B with default B give (n,'A','FALSE') and (n,'B','TRUE'). If defaultValue matches no
        /// item, no row is flagged. Exceptions are rethrown so BtnSaveClick can report them.
        /// </summary>
        public void updateRows(string tableName, SQLiteConnection db_connctn)
        {
            try
            {
                List<string> query = new List<string>();


                string configuredValue1 = string.Empty;
                object name;

                switch (tableName)
                {
                    case "ConfiguredStations":
                        {
                            query.Add("begin transaction");
                            // Deleting first means names dropped from the list box disappear from
                            // the table and are not merely left in place.
                            query.Add("delete from " + tableName + " where NODEID=" + station.StationNo);
                            foreach (var item in lstSelectedItems.Items)
                            {
                                name = item;
                                configuredValue1 = configuredValue1 + name + ",";

                                if (defaultValue == name.ToString())
                                {
                                    query.Add("insert or replace into " + tableName + " (NODEID,ConfiguredStations,isDefault) values (" + station.StationNo + ",'" + escapeSql(name.ToString()) + "','TRUE')");
                                }
                                else
                                {
                                    query.Add("insert or replace into " + tableName + " (NODEID,ConfiguredStations,isDefault) values (" + station.StationNo + ",'" + escapeSql(name.ToString()) + "','FALSE')");
                                }

                            }

                            // Strips the trailing separator, so "A,B," becomes "A,B"; an empty
                            // selection gives an empty string.
                            configuredValue1 = configuredValue1.Trim(',');
                            query.Add("end transaction");
                            List<SQLiteCommand> commands = new List<SQLiteCommand>();

                            GenericFunctions.insertValuesAtOnce(db_connctn, query, commands);
                            query.Clear();

                            break;
                        }
                    case "ConfiguredBays":
                        {
                            query.Add("begin transaction");
                            query.Add("delete from " + tableName + " where NODEID=" + station.StationNo);
                            foreach (var item in lstSelectedItems.Items)
                            {
                                name = item;
                                configuredValue1 = configuredValue1 + name + ",";

                                if (defaultValue == name.ToString())
                                {
                                    query.Add("insert or replace into " + tableName + " (NODEID,ConfiguredBays,isDefault) values (" + station.StationNo + ",'" + escapeSql(name.ToString()) + "','TRUE')");
                                }
                                else
                                {
                                    query.Add("insert or replace into " + tableName + " (NODEID,ConfiguredBays,isDefault) values (" + station.StationNo + ",'" + escapeSql(name.ToString()) + "','FALSE')");
                                }

                            }

                            configuredValue1 = configuredValue1.Trim(',');
                            query.Add("end transaction");
                            List<SQLiteCommand> commands = new List<SQLiteCommand>();

                            GenericFunctions.insertValuesAtOnce(db_connctn, query, commands);
                            query.Clear();

                            break;
                        }
                }
                // An unknown table name runs no SQL and still sets configuredValue to the empty
                // string.
                configuredValue = configuredValue1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Points DataLogConfig rows for this station that still name a deleted station or bay at
        /// the current default text. If nothing was deleted, no SQL runs. Exceptions are swallowed,
        /// so Save still reports success if this step fails.
        /// </summary>
        public void updateDatalogConfiguration(string datatype)
        {
            try
            {
                List<string> query = new List<string>();
                sqlConnectionstring = "Data source=" + datalogConfigFile + ";Version=3;";
                connectn = GenericFunctions.createConnection(sqlConnectionstring);

                if (deletedItemList.Count > 0)
                {
                    string incQry = string.Empty;
                    // With X and Y deleted in station mode, this builds "stationDesc='X' or
                    // stationDesc='Y' or ". The Remove and Trim below cut the last "or", leaving
                    // "stationDesc='X' or stationDesc='Y'".
                    foreach (string item in deletedItemList)
                    {
                        if (datatype == listStation)
                            incQry = incQry + "stationDesc='" + escapeSql(item) + "' or ";
                        if (datatype == listBay)
                            incQry = incQry + "bayDesc='" + escapeSql(item) + "' or ";
                    }
                    incQry = incQry.Remove(incQry.LastIndexOf("or"));
                    incQry = incQry.Trim();
                    query.Add("begin transaction");
                    switch (datatype)
                    {
                        case listStation:
                            // The OR clause is wrapped in parentheses so that the nodAliasName
                            // condition applies to every alternative.
                            query.Add("update DataLogConfig set stationDesc= '" + escapeSql(txtDefault.Text) + "'" + " where nodAliasName='" + escapeSql(station.displayName) + "'"
                                       + " and (" + incQry + ")");
                            break;

                        case listBay:
                            query.Add("update DataLogConfig set bayDesc= '" + escapeSql(txtDefault.Text) + "'" + " where nodAliasName='" + escapeSql(station.displayName) + "'"
                                       + " and (" + incQry + ")");
                            break;


                    }

                    query.Add("end transaction");
                    List<SQLiteCommand> commands = new List<SQLiteCommand>();

                    GenericFunctions.insertValuesAtOnce(connectn, query, commands);
                    query.Clear();
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Stops a master-list entry equal to the current default text from being removed. The
        /// caller has already checked that lstItems.SelectedItem is not null. If the list name
        /// matches neither mode, this returns true.
        /// </summary>
        private bool ValidateRemoveItem()
        {
            if (lstItems.SelectedItem.ToString() == txtDefault.Text)
            {
                if (lblListName.Text == listStation)
                {
                    MessageBox.Show(Resource.thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (lblListName.Text == listBay)
                {
                    MessageBox.Show(Resource.thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same default check to the selected-list entry; BtnDeleteClick calls it only
        /// when exactly one item is selected.
        /// </summary>
        private bool ValidateDeleteNodeStation()
        {
            if (lstSelectedItems.SelectedItem.ToString() == txtDefault.Text)
            {
                if (lblListName.Text == listStation)
                {
                    MessageBox.Show(Resource.thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (lblListName.Text == listBay)
                {
                    MessageBox.Show(Resource.thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rejects an empty selection. The check applies only in station or bay mode, so any other
        /// list name always passes.
        /// </summary>
        private bool ValidateForm()
        {
            if (lstSelectedItems.Items.Count == 0)
            {
                if (lblListName.Text == listStation)
                {
                    MessageBox.Show(Resource.theselectionlistcannotbeemptyaddatleastonestation, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else if (lblListName.Text == listBay)
                {
                    MessageBox.Show(Resource.theselectionlistcannotbeemptyaddatleastonebay, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        } 

        #endregion

        #region Events

        /// <summary>
        /// Returns the value from the device file, or the saved txtDefault text if Save has run.
        /// </summary>
        public string getValue()
        {
            return defaultValue;
        }

        /// <summary>
        /// Passes a copy of the current master names and a connection to the project file to the
        /// add dialog. Whatever that dialog returns, lstItems is then reloaded through the same
        /// connection.
        /// </summary>
        void BtnAddClick(object sender, EventArgs e)
        {

            string[] getListBoxValues = new string[lstItems.Items.Count];
            lstItems.Items.CopyTo(getListBoxValues, 0);

            sqlConnectionstring = "Data source=" + projectDBFile + ";Version=3;";
            connectn = GenericFunctions.createConnection(sqlConnectionstring);

            fclsAddEventState frmAddEventState = new fclsAddEventState(getListBoxValues, connectn, lblListName.Text);
            frmAddEventState.ShowDialog();

            if (lblListName.Text == listStation)
            {
                updateListbox("StationList", connectn);
            }
            if (lblListName.Text == listBay)
            {
                updateListbox("Bays", connectn);
            }

        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog without saving; any Remove already done on
        /// the master list stays in the database.
        /// </summary>
        void BtnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Adds the single selected master name to the selection unless it is already there. It
        /// also clears any pending deletion, so Save will not remap datalog rows for a name that
        /// was put back.
        /// </summary>
        void BtnInsertClick(object sender, EventArgs e)
        {
            if (lstItems.SelectedItems.Count == 1)
            {
                if (!lstSelectedItems.Items.Contains(lstItems.SelectedItem.ToString()))
                {
                    lstSelectedItems.Items.Add(lstItems.SelectedItem.ToString());
                    if (deletedItemList.Contains(lstItems.SelectedItem.ToString()))
                        deletedItemList.Remove(lstItems.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// The removal stays in memory until Save. The name is logged in deletedItemList so that
        /// Save can remap the datalog rows that used it.
        /// </summary>
        void BtnDeleteClick(object sender, EventArgs e)
        {
            if (lstSelectedItems.SelectedItems.Count == 1)
            {
                if (!ValidateDeleteNodeStation())
                    return;
                if (MessageBox.Show(Resource.doyouwanttodeletetheselecteditem + " " + Resource.note + " : " + Resource.theconfiguredstationswiththeselectedstationnamewillalsobedeletedfromeventandalarmconfiguration, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    deletedItemList.Add(lstSelectedItems.SelectedItem.ToString());
                    lstSelectedItems.Items.Remove(lstSelectedItems.SelectedItem.ToString());
                }
            }
        }

        /// <summary>
        /// Deletes the name from the master table at once, so Cancel does not undo it, and also
        /// drops it from the selection without logging it in deletedItemList. deleteRow and the
        /// selection removal must run before lstItems.Items.Remove, because removing the item
        /// clears lstItems.SelectedItem, which both of them read.
        /// </summary>
        void BtnRemoveClick(object sender, EventArgs e)
        {
            if (lstItems.SelectedItem != null)
            {
                if (!ValidateRemoveItem())
                    return;
                if (lblListName.Text == listStation)
                {
                    deleteRow("StationList", lstItems.SelectedItem.ToString());
                    lstSelectedItems.Items.Remove(lstItems.SelectedItem.ToString());
                }
                else if (lblListName.Text == listBay)
                {
                    deleteRow("Bays", lstItems.SelectedItem.ToString());
                    lstSelectedItems.Items.Remove(lstItems.SelectedItem.ToString());
                }

                lstItems.Items.Remove(lstItems.SelectedItem);

            }
        }

        /// <summary>
        /// btnSave has DialogResult OK in the designer, so a click closes the dialog unless
        /// DialogResult is reset to None here. This happens after a failed validation and after any
        /// exception, such as one rethrown by updateRows.
        /// </summary>
        void BtnSaveClick(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateForm())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
                sqlConnectionstring = "Data source=" + deviceDBFile + ";Version=3;";
                connectn = GenericFunctions.createConnection(sqlConnectionstring);
                if (lstSelectedItems.Items.Count > 0)
                {
                    // defaultValue must be taken from txtDefault before updateRows runs, because
                    // updateRows decides which row gets 'TRUE' by comparing each item with it.
                    defaultValue = txtDefault.Text;
                    if (lblListName.Text == listStation)
                    {
                        updateRows("ConfiguredStations", connectn);
                    }
                    if (lblListName.Text == listBay)
                    {
                        updateRows("ConfiguredBays", connectn);
                    }
                    updateDatalogConfiguration(lblListName.Text);
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Only copies the selected name into txtDefault; the flag reaches the database when Save
        /// runs.
        /// </summary>
        void ConMnuSetDefaultClick(object sender, EventArgs e)
        {
            if (lstSelectedItems.SelectedItem != null)
            {
                txtDefault.Text = lstSelectedItems.SelectedItem.ToString();
            }
        }


        #endregion
        #region Disposing

        /// <summary>
        /// Disposes resources used by this form.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Builds the control tree and takes sizes, positions and texts from the form's resources
        /// through ApplyResources. It wires the button Click handlers and attaches the set-default
        /// context menu to lstSelectedItems.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSelectionDlg));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDefault = new System.Windows.Forms.Label();
            this.txtDefault = new System.Windows.Forms.TextBox();
            this.lblSelectedList = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lblListName = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.lstSelectedItems = new System.Windows.Forms.ListBox();
            this.conMnuOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMnuSetDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.pnlMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.conMnuOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlRight
            // 
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlLeft
            // 
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.groupBox1);
            this.pnlMain.Name = "pnlMain";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblDefault);
            this.groupBox1.Controls.Add(this.txtDefault);
            this.groupBox1.Controls.Add(this.lblSelectedList);
            this.groupBox1.Controls.Add(this.btnRemove);
            this.groupBox1.Controls.Add(this.lblListName);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnInsert);
            this.groupBox1.Controls.Add(this.lstSelectedItems);
            this.groupBox1.Controls.Add(this.lstItems);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblDefault
            // 
            resources.ApplyResources(this.lblDefault, "lblDefault");
            this.lblDefault.Name = "lblDefault";
            // 
            // txtDefault
            // 
            resources.ApplyResources(this.txtDefault, "txtDefault");
            this.txtDefault.Name = "txtDefault";
            // 
            // lblSelectedList
            // 
            resources.ApplyResources(this.lblSelectedList, "lblSelectedList");
            this.lblSelectedList.Name = "lblSelectedList";
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
            // 
            // lblListName
            // 
            resources.ApplyResources(this.lblListName, "lblListName");
            this.lblListName.Name = "lblListName";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.btnSave);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.BtnDeleteClick);
            // 
            // btnInsert
            // 
            resources.ApplyResources(this.btnInsert, "btnInsert");
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.BtnInsertClick);
            // 
            // lstSelectedItems
            // 
            resources.ApplyResources(this.lstSelectedItems, "lstSelectedItems");
            this.lstSelectedItems.ContextMenuStrip = this.conMnuOptions;
            this.lstSelectedItems.FormattingEnabled = true;
            this.lstSelectedItems.Name = "lstSelectedItems";
            // 
            // conMnuOptions
            // 
            resources.ApplyResources(this.conMnuOptions, "conMnuOptions");
            this.conMnuOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuSetDefault});
            this.conMnuOptions.Name = "conMnuOptions";
            this.conMnuOptions.ShowCheckMargin = true;
            // 
            // conMnuSetDefault
            // 
            resources.ApplyResources(this.conMnuSetDefault, "conMnuSetDefault");
            this.conMnuSetDefault.AutoToolTip = true;
            this.conMnuSetDefault.CheckOnClick = true;
            this.conMnuSetDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.conMnuSetDefault.Name = "conMnuSetDefault";
            this.conMnuSetDefault.Click += new System.EventHandler(this.ConMnuSetDefaultClick);
            // 
            // lstItems
            // 
            resources.ApplyResources(this.lstItems, "lstItems");
            this.lstItems.FormattingEnabled = true;
            this.lstItems.Name = "lstItems";
            // 
            // ListSelectionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListSelectionDlg";
            this.ShowIcon = false;
            this.pnlMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.conMnuOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
