/*
 * Edits custom protocol definitions: each protocol has a name, a channel type, parameter lists for
 * four object types (channel, master node, slave node, data profile row) and firmware files per
 * device. At startup, protocols are read through ProtocolDBController into protocolList, keyed by
 * GUID, and their names are shown in listProtocols. Selecting a protocol loads it into
 * tempProtocolObj and copies its parameter lists into defaultParams. One shared grid, dgvParams,
 * shows the list of the selected tab, and every edit goes through updateDefaultParams, which sets
 * istempObjModified. btnSave_Click validates the form, rebuilds tempProtocolObj with updateTempObj
 * and initRowColIndex, and stores it in protocolList; Save List later writes the whole
 * protocolList to the database on a BackgroundWorker. The flags istempObjModified and
 * newProtocolSaved make switching protocol, saving the list and closing ask before unsaved edits
 * are dropped.
 */
#region ********************************* Namespaces *********************************
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Threading;
using System.Text.RegularExpressions;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using System.IO;
using EasyConnect.DBManagement.ProtocolDBManagement;
using EasyConnect.UserInterface.GeneralForms;
#endregion ***************************** Namespaces ************************************
namespace EasyConnect.UserInterface.APIConfiguration
{
    /// <summary>
    ///     <para>Class name: fclsAPIConfig</para>
    ///     <para>Purpose: This class is a form used to configure API for any device</para>
    /// </summary>
    public partial class fclsAPIConfig : KryptonForm
    {
        #region ************************** Private Variables ****************************

        /// <summary>
        /// Tells worker_RunWorkerCompleted what to do after a successful database write. Save
        /// leaves the form open; FormClose sets DialogResult to OK, which ends the dialog.
        /// </summary>
        private enum Action { FormClose, Save };

        /// <summary>
        /// Passed boxed to RunWorkerAsync and handed back through DoWorkEventArgs.Result. EventType
        /// carries the Action from savelist to the completion handler, and worker_DoWork fills
        /// result with the outcome of the database call.
        /// </summary>
        private struct workerArgs
        {
            public fclsAPIConfig.Action EventType;
            public bool result;
        }

        /// <summary>
        /// The protocol currently in the editor. It is either an entry taken from protocolList when
        /// a list item is selected or a new object from addNewProtocol. updateTempObj rebuilds its
        /// object details and firmware details from defaultParams and defaultFirmData before each
        /// save.
        /// </summary>
        CustomProcotocolDetails tempProtocolObj;

        /// <summary>
        /// Every protocol known to the form, keyed by GUID. listProtocols shows their protocolName
        /// values, and getKeyValue maps a shown name back to its key, so the names in the list box
        /// and in this dictionary must stay in step. savelist writes the whole dictionary to the
        /// database.
        /// </summary>
        Dictionary<string, CustomProcotocolDetails> protocolList;

        /// <summary>
        /// dgvParams_CellClick sets this to null before each fclsValueRange or fclsXmlAttribs
        /// dialog and, once the dialog closes, reads it back as the parameter to keep. The dialogs
        /// receive this form as an argument.
        /// </summary>
        public Parameter currentParam = null;

        /// <summary>
        /// The working parameter lists for the protocol on screen, one list per object type. Grid
        /// rows carry these same Parameter objects in their Tag, and row order equals list order.
        /// initRowColIndex turns list order into XML order on save.
        /// </summary>
        Dictionary<ObjectType, List<Parameter>> defaultParams = new Dictionary<ObjectType, List<Parameter>>();

        /// <summary>
        /// Firmware entries keyed by device name. The key "Select" marks a row from
        /// addFirmwareDgvRow that has no device and file yet. Keys are unique, so only one such row
        /// can exist at a time, and saveFirmData leaves it out.
        /// </summary>
        Dictionary<string, FirmwareDetails> defaultFirmData = new Dictionary<string, FirmwareDetails>();

        /// <summary>
        /// A single grid shared by the Generic, Master Node, Slave Node and Data Profile tabs.
        /// initializeDGV(tab, type) refills it and adds it to the chosen tab; adding a control to a
        /// new parent takes it off the old one.
        /// </summary>
        KryptonDataGridView dgvParams = new KryptonDataGridView();

        /// <summary>
        /// Receives the editing control in dgvParams_EditingControlShowing.
        /// dgvParams_CellValueChanged applies a change only when this helper reports the grid
        /// dirty.
        /// </summary>
        EasyConnect.Configuration.GridCellEdit cellEdit = new EasyConnect.Configuration.GridCellEdit();

        /// <summary>
        /// Plays the same role as cellEdit for dgvFirmwareSettings: it is given the editing control
        /// in dgvFirmwareSettings_EditingControlShowing and checked in
        /// dgvFirmwareSettings_CellValueChanged.
        /// </summary>
        EasyConnect.Configuration.GridCellEdit firmwareCellEdit = new EasyConnect.Configuration.GridCellEdit();

        /// <summary>
        /// Object type of the selected tab, set in tabPages_SelectedIndexChanged. addDataGridRow,
        /// validateTagName, validateParamName and the up/down handlers index defaultParams with it.
        /// updateDefaultParams instead works out the type from the name of the selected tab.
        /// </summary>
        ObjectType selectedObjectType;

        /// <summary>
        /// getCustomProtocolDetails is called with an empty string when the form loads and with a
        /// file path on import. insertValuesFromConf writes protocolList back in worker_DoWork.
        /// </summary>
        ProtocolDBController dbcontroller = null;

        /// <summary>
        /// A new worker is created for each savelist call; initWorker attaches its handlers.
        /// </summary>
        BackgroundWorker bgdwrker = null;

        Regex pattern;

        /// <summary>
        /// Set by every updateDefaultParams call, by a protocol type change and by a firmware
        /// browse click. Cleared when a protocol is loaded or saved. While it is set, switching
        /// protocol, Save List and closing each ask before going on.
        /// </summary>
        bool istempObjModified = false;

        /// <summary>
        /// Set to false by addNewProtocol and by import, and set back to true by the first save in
        /// btnSave_Click. It triggers the same prompts as istempObjModified and sends btnSave_Click
        /// into its first-save branch.
        /// </summary>
        bool newProtocolSaved = true;

        /// <summary>
        /// Column index of the last clicked parameter cell. tabPages_SelectedIndexChanged resets it
        /// to -1.
        /// </summary>
        int selectedIndex = -1;

        /// <summary>
        /// Index of the firmware row whose browse button was last clicked.
        /// </summary>
        private int selectedRowIndex = -1;

        /// <summary>
        /// savelist sets this so that fclsAPIConfig_FormClosing skips its prompt while the list is
        /// written and when the worker closes the form. It is cleared again after a failed write or
        /// after an Action.Save write.
        /// </summary>
        bool isSaveListClicked = false;

        #endregion *************************** Private Variables ***************************

        #region ************************** Constructor ***********************

        /// <summary>
        ///     <para>Function name: fclsAPIConfig</para>
        ///     <para>Purpose: This function used to initialize components, initialize default parameters and load protocol list</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        public fclsAPIConfig()
        {
            // Must run first, because every step below uses the designer's controls.
            InitializeComponent();
            pattern = new Regex("^[a-zA-Z0-9\\s:_-]{1,64}$");
            // Runs before loadProtocolList and the grid setup, since those read ProtocolConstants
            // tables such as defaultSetParamsCtrl and defaultSetParamsTag.
            ProtocolConstants.initializeClass();
            // Must exist before loadProtocolList, which reads the stored protocols through it.
            dbcontroller = new ProtocolDBController();
            protocolList = new Dictionary<string, CustomProcotocolDetails>();
            // The designer already attaches this handler, so after this line it is subscribed
            // twice and runs twice for each selection change.
            this.cmbProtType.SelectedIndexChanged += new EventHandler(cmbProtoclType_SelectedIndexChanged);
            // Removes the designer's placeholder item "Protocol 1", so the list shows only loaded
            // protocols.
            listProtocols.Items.Clear();
            // Fills protocolList and the list box. Selecting the first item there runs
            // listProtocols_SelectedIndexChanged, which loads that protocol into tempProtocolObj
            // and defaultParams.
            loadProtocolList();
            // With no stored protocols, a default protocol is created, so the form opens with
            // something to edit.
            if (protocolList.Count == 0)
            {
                addNewProtocol();
            }
            // Builds a fresh grid and fills it for the Generic tab from the Channel list.
            initializeDGV();
            initializeDGV(tabGeneric, ObjectType.Channel);
        }

        #endregion

        #region ************************** Methods ***************************

        /// <summary>
        ///     <para>Function name: initializeDefaultParams</para>
        ///     <para>Purpose: This function used to initializ default param</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        private void initializeDefaultParams()
        {
            // Starts from four empty lists, which drops every parameter of the previous protocol.
            defaultParams = new Dictionary<ObjectType, List<Parameter>>();
            defaultParams.Add(ObjectType.Channel, new List<Parameter>());
            defaultParams.Add(ObjectType.MasterStation, new List<Parameter>());
            defaultParams.Add(ObjectType.SlaveStation, new List<Parameter>());
            defaultParams.Add(ObjectType.ProfileRow, new List<Parameter>());

            // row numbers the parameters that get a grid position, and index numbers the XML
            // positions. Parameters given RowColIndex -1 do not advance row.
            int row, index;
            row = index = 0;

            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new StringRange(100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = -1;
            // XmlIndex takes the value before the increment and XmlNodeName the value after it. So
            // this first parameter gets XmlIndex 0 and node name "P1", the next gets 1 and "P2",
            // and so on.
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "CHNO";
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new StringRange(100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = -1;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "CHSTATE";
            defaultParams[ObjectType.Channel].Add(param);

            // PROTTYPE pairs each shown text with a second value. updateTempObj later sets its
            // CellValue from tempProtocolObj.type and derives XmlInnerText from it with
            // GetXmlValue.
            param = new Parameter();
            param.CellValue = "Master";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Master", "1"));
            param.DisplayList.Add(new ComboBoxRange("Slave", "2"));
            param.DisplayList.Add(new ComboBoxRange("Peer", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "PROTTYPE";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "PROTTYPE");
            param.RowColIndex = -1;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "PROTTYPE";
            defaultParams[ObjectType.Channel].Add(param);

            // CHTYPE is the first channel parameter with a grid position and gets RowColIndex 0.
            // The numbered channel parameters that follow run up to FIRM at 13.
            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("TCP/IP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "PORT";
            param.CellValue = "COM1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Offers COM1 through COM16, sixteen entries.
            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new ComboBoxRange("COM" + i));
            }
            param.Datatype = DataType.INTEGER;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "CHMOD";
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("300"));
            param.DisplayList.Add(new ComboBoxRange("600"));
            param.DisplayList.Add(new ComboBoxRange("1200"));
            param.DisplayList.Add(new ComboBoxRange("2400"));
            param.DisplayList.Add(new ComboBoxRange("4800"));
            param.DisplayList.Add(new ComboBoxRange("9600"));
            param.DisplayList.Add(new ComboBoxRange("19200"));
            param.DisplayList.Add(new ComboBoxRange("38400"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in Bits per Second)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "PARITY";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            // CTS and PTD both take integers from 0 to 65535 through a TextBoxRange.
            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.Datatype = DataType.INTEGER;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "PTD";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay(0 - 65535)";
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.Datatype = DataType.INTEGER;
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "IP";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "PN";
            param.CellValue = "505";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.Datatype = DataType.INTEGER;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.Datatype = DataType.INTEGER;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            defaultParams[ObjectType.Channel].Add(param);

            // The fixed node names here ("P7") and on FIRM ("P8") do not come from the counter.
            // initRowColIndex renames every channel parameter to "P" plus its XmlIndex plus one
            // when the protocol is saved.
            param = new Parameter();
            param.Key = "PID";
            param.CellValue = "53";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.Datatype = DataType.INTEGER;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = -1;
            param.XmlIndex = index++;
            param.XmlNodeName = "P7";
            defaultParams[ObjectType.Channel].Add(param);

            // FIRM is a STRING textbox with an empty DisplayList. validateTextboxValues accepts
            // that only if reservedParamKeys contains "FIRM".
            param = new Parameter();
            param.Key = "FIRM";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.Datatype = DataType.STRING;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Firmware Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P8";
            defaultParams[ObjectType.Channel].Add(param);

            //Master & Slave Node
            row = index = 0;
            // The node lists restart both counters. NODENO gets row 0 and XmlIndex 0, and NSTATE
            // gets row 1 and XmlIndex 1; initRowColIndex starts added node parameters at 2 to
            // follow them.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new StringRange(100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P1";
            param.Key = "NODENO";
            defaultParams[ObjectType.MasterStation].Add(param);
            // The slave list gets its own NODENO, with its own attributes and value range, so the
            // Peer "Type2" marker or an edit made through one list does not show in the other.
            Parameter slaveNodeNo = new Parameter(param);
            slaveNodeNo.XmlAttributes = new Dictionary<string, string>(param.XmlAttributes);
            slaveNodeNo.DisplayList = new System.Collections.ArrayList(param.DisplayList);
            defaultParams[ObjectType.SlaveStation].Add(slaveNodeNo);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new StringRange(100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = "P2";
            param.Key = "NSTATE";
            // Unlike NODENO, one NSTATE object is put in both node lists, so a change made to its
            // fields through one list shows in the other until a protocol load replaces the lists
            // with copies.
            defaultParams[ObjectType.MasterStation].Add(param);
            defaultParams[ObjectType.SlaveStation].Add(param);

            //Profile Row
            row = index = 0;
            // The profile row restarts the counters. GPC gets row 0, START row 1 and OFFSET row 2;
            // NPOINTS gets no row.
            param = new Parameter();
            param.Key = "GPC";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("DOUBLE BINARY", "1"));
            param.DisplayList.Add(new ComboBoxRange("ANALOG INPUTS", "2"));
            param.DisplayList.Add(new ComboBoxRange("DOUBLE COMMANDS", "9"));
            param.DisplayList.Add(new ComboBoxRange("ANALOG OUTPUTS", "10"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = "1";
            // CellValue is derived from XmlInnerText "1" through GetDisplayValue rather than set
            // directly.
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            defaultParams[ObjectType.ProfileRow].Add(param);

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new StringRange(100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "No of Points";
            param.XmlInnerText = param.CellValue;
            // NPOINTS has RowColIndex -1 and, unlike START, no Type attribute.
            param.RowColIndex = -1;
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            defaultParams[ObjectType.ProfileRow].Add(param);

            param = new Parameter();
            param.Key = "START";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.Datatype = DataType.INTEGER;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Address";
            param.XmlInnerText = string.Empty;
            // START's Type attribute is "key1", not its Key.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = row++;
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            defaultParams[ObjectType.ProfileRow].Add(param);

            // OFFSET gets no XmlIndex here. initRowColIndex gives it -1, which keeps it out of the
            // XML numbering.
            param = new Parameter();
            param.Key = "OFFSET";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsHeading = false;
            param.IsCellEnabled = true;
            param.HeaderText = "Profile Row Offset";
            param.CellValue = param.XmlInnerText = "0";
            param.RowColIndex = row++;
            param.XmlNodeName = param.Key;
            defaultParams[ObjectType.ProfileRow].Add(param);

            // Selecting Master runs cmbProtoclType_SelectedIndexChanged only when the selection
            // actually changes. That handler reads tempProtocolObj.type, so callers create
            // tempProtocolObj first. With freshly built node lists of two entries each, no reset
            // notice appears; the Slave Node tab is removed and the Master Node tab is put in
            // place if it was missing.
            cmbProtType.SelectedItem = cmbProtType.Items[0];
        }
        /// <summary>
        ///     <para>Function name: initializeDGV</para>
        ///     <para>Purpose: This function used to initialize data grid view</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        private void initializeDGV()
        {
            // A new grid is created on each call. Its events are attached here once per instance,
            // so every handler runs once for each event on it.
            this.dgvParams = new KryptonDataGridView();
            // Row headers stay visible because clicking a header selects the whole row, and
            // btnUP_Click, btnDown_Click and btnDel_Click act on SelectedRows.
            dgvParams.RowHeadersVisible = true;
            dgvParams.AllowUserToAddRows = false;
            dgvParams.AllowUserToDeleteRows = false;
            dgvParams.AllowUserToOrderColumns = false;
            dgvParams.AllowUserToResizeRows = false;
            dgvParams.Dock = DockStyle.Fill;
            // With EditOnEnter, the editor opens as soon as a cell is entered, so
            // dgvParams_EditingControlShowing runs on entry.
            dgvParams.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvParams.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvParams.CellClick += new DataGridViewCellEventHandler(dgvParams_CellClick);
            dgvParams.DataError += new DataGridViewDataErrorEventHandler(dgvParams_DataError);
            dgvParams.CellValueChanged += new DataGridViewCellEventHandler(dgvParams_CellValueChanged);
            dgvParams.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvParams_EditingControlShowing);
        }

        /// <summary>
        ///     <para>Function name: initializeDGV</para>
        ///     <para>Purpose: This function used to initialize data grid view</para>
        /// </summary>
        /// <param name="tab">TabPage argument</param>
        /// <returns>No values are returned.</returns>
        private void initializeDGV(TabPage tab, ObjectType elementType)
        {
            tab.SuspendLayout();

            // Empties the tab before the shared grid is added to it again.
            tab.Controls.Clear();
            
            dgvParams.Rows.Clear();
            dgvParams.Columns.Clear();

            // Adds one column per entry in ProtocolConstants.defaultSetParamsCtrl, named "col"
            // plus the key and headed by the key. Handlers find columns by these names, such as
            // "colXML Tag Name", and addDataGridRow picks each cell type by header.
            // dgvParams_CellClick relies on positions 2 and 4 in this order.
            foreach (var item in ProtocolConstants.defaultSetParamsCtrl)
            {
                dgvParams.Columns.Add("col" + item.Key, item.Key);
            }

            // Adds one row per parameter in list order, so row index equals list index.
            // btnUP_Click and btnDown_Click rely on this when they swap list entries by row index.
            foreach (Parameter param in defaultParams[elementType])
            {
                int rowIndex = addDataGridRow(param);
                // Parameters whose Key is in defaultSetParamsTag for this type become locked grey
                // rows, and btnDel_Click refuses to delete read-only rows.
                if (ProtocolConstants.defaultSetParamsTag[elementType].Contains(param.Key))
                {
                    dgvParams.Rows[rowIndex].ReadOnly = true;
                    dgvParams.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightGray;
                }
            }

            // The second column is shown only on the Data Profile tab.
            if (elementType != ObjectType.ProfileRow)
            dgvParams.Columns[1].Visible = false;

            // Adding the grid here moves it away from whichever tab held it before.
            tab.Controls.Add(dgvParams);
            
            tab.ResumeLayout();

            tab.Refresh();
        }

        /// <summary>
        ///     <para>Function name: addDataGridRow</para>
        ///     <para>Purpose: This function used to add row to data grid view</para>
        /// </summary>
        /// <param name="param">Parameter argument</param>
        /// <returns>No values int is returned</returns>
        private int addDataGridRow(Parameter param)
        {
            int rowId = this.dgvParams.Rows.Add();
            // The Tag holds the Parameter object from defaultParams itself, so handlers that
            // change the Tag's fields change the list entry too.
            this.dgvParams.Rows[rowId].Tag = param;
            for (int i = 0 ; i < this.dgvParams.Columns.Count ; i++)
            {                
                DataGridViewColumn col = dgvParams.Columns[i];
                // Each column's control type comes from defaultSetParamsCtrl by header text, and
                // the header then decides which Parameter field fills the cell.
                switch (ProtocolConstants.defaultSetParamsCtrl[col.HeaderText])
                {
                    case GridViewControlType.TEXTBOX:
                        if (col.HeaderText == "Name")
                            dgvParams.Rows[rowId].Cells[col.Index].Value = param.HeaderText.ToString();
                        if (col.HeaderText == "XML Tag Name")
                            dgvParams.Rows[rowId].Cells[col.Index].Value = param.XmlNodeName.ToString();
                        if (col.HeaderText == "XML Order")
                            dgvParams.Rows[rowId].Cells[col.Index].Value = param.XmlIndex.ToString();
                        break;
                    case GridViewControlType.COMBOBOX:
                        DataGridViewComboBoxCell cellCmb = new DataGridViewComboBoxCell();
                        if (col.HeaderText == "Display Control")
                        {
                            cellCmb.Items.AddRange("TEXTBOX", "COMBOBOX");
                            // DisplayControl is shown by its enum name, but only TEXTBOX and
                            // COMBOBOX are offered. A parameter with another control type, such as
                            // IP with IPADDRESS, therefore has a value that is not among the
                            // items.
                            cellCmb.Value = param.DisplayControl.ToString();
                        }
                        // Both columns offer True and False: Cell Editable follows IsCellEnabled,
                        // and XML Attributes follows whether any attribute exists.
                        if (col.HeaderText == "Cell Editable" || col.HeaderText == "XML Attributes")
                        {
                            cellCmb.Items.AddRange("True", "False");
                            if (col.HeaderText == "Cell Editable")
                            {
                                if (param.IsCellEnabled)
                                {
                                    cellCmb.Value = cellCmb.Items[0];
                                }
                                else
                                {
                                    cellCmb.Value = cellCmb.Items[1];
                                }
                            }
                            if (col.HeaderText == "XML Attributes")
                            {
                                if (param.XmlAttributes.Count > 0)
                                {
                                    cellCmb.Value = cellCmb.Items[0];
                                }
                                else
                                {
                                    cellCmb.Value = cellCmb.Items[1];
                                }
                            }
                        }
                        dgvParams.Rows[rowId].Cells[col.Index] = cellCmb;
                        break;
                    case GridViewControlType.LINKLABEL:
                        DataGridViewLinkCell cellLink = new DataGridViewLinkCell();
                        cellLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                        cellLink.ActiveLinkColor = Color.Black;
                        // Reserved keys always show "View". Other parameters show "Edit" when the
                        // column's data exists (attributes or a value range) and "Add" when it is
                        // empty. For example BAUD, with eight range entries, shows Edit in the
                        // Value Range column unless it is reserved.
                        if ((col.HeaderText == "XML Attributes" && param.XmlAttributes.Count > 0) || (col.HeaderText == "Value Range" && param.DisplayList.Count > 0))
                        {
                            if (ProtocolConstants.reservedParamKeys.Contains(param.Key))
                                cellLink.Value = "View";
                            else
                                cellLink.Value = "Edit";
                        }
                        else
                        {
                            if (ProtocolConstants.reservedParamKeys.Contains(param.Key))
                                cellLink.Value = "View";
                            else
                                cellLink.Value = "Add";
                        }
                        dgvParams.Rows[rowId].Cells[col.Index] = cellLink;
                        break;
                    // The column headed "Add" gets the first imageList1 image and any other image
                    // column gets the second, each at 20 pixels wide.
                    case GridViewControlType.IMAGE:
                        DataGridViewImageCell cellImg = new DataGridViewImageCell();
                        if (col.HeaderText == "Add")
                            cellImg.Value = imageList1.Images[0];
                        else
                            cellImg.Value = imageList1.Images[1];
                        dgvParams.Rows[rowId].Cells[col.Index] = cellImg;
                        dgvParams.Columns[col.Index].Width = 20;
                        break;
                    // IPADDRESS columns get no special cell and keep the default one.
                    case GridViewControlType.IPADDRESS:
                        break;
                }
            }
            // Returns the new row index so initializeDGV can mark default rows read-only.
            return rowId;
        }

        /// <summary>
        ///     <para>Function name: addDataGridRow</para>
        ///     <para>Purpose: This function used to add row to data grid view</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        private void addDataGridRow()
        {
            // Refuses a new row while the last row on the Generic, Master or Slave tab still has
            // an empty Type attribute. Each new row on those tabs starts with an empty one, set
            // further down.
            if (!validateTypeAttrib())
                return;
            // Rows.Add returns the new row's index, which seeds the default names below.
            int rowId = this.dgvParams.Rows.Add();
            Parameter param = new Parameter();
            this.dgvParams.Rows[rowId].Tag = param;
            for (int i = 0 ; i < this.dgvParams.Columns.Count ; i++)
            {
                DataGridViewColumn col = dgvParams.Columns[i];
                switch (ProtocolConstants.defaultSetParamsCtrl[col.HeaderText])
                {
                    case GridViewControlType.TEXTBOX:
                        if (col.HeaderText == "Name")
                        {
                            // The default name is "Key" plus the row index; if a parameter of the
                            // selected type already has that name, the index plus one is used
                            // instead, checked only once. For example, with 17 rows already
                            // present, the new row index is 17, giving "Key17", or "Key18" when
                            // "Key17" is taken.
                            param.HeaderText = "Key" + rowId.ToString();
                            string name = param.HeaderText;
                            foreach (Parameter item in defaultParams[selectedObjectType])
                            {
                                if (item.HeaderText == name)
                                {
                                    param.HeaderText = "Key" + (rowId + 1).ToString();
                                    name = param.HeaderText;
                                    break;
                                }
                            }
                            dgvParams.Rows[rowId].Cells[col.Index].Value = name;
                        }
                        if (col.HeaderText == "XML Tag Name")
                        {
                            DataGridViewCell cell = dgvParams.Rows[rowId].Cells[col.Index];
                            string cellValue = "KEY" + rowId.ToString();
                            // One text, for example "KEY17", becomes Key, XmlNodeName and the cell
                            // value at once.
                            cell.Value = param.Key = param.XmlNodeName = cellValue;
                        }
                        if (col.HeaderText == "Display Order")
                            dgvParams.Rows[rowId].Cells[col.Index].Value = rowId.ToString();
                        if (col.HeaderText == "XML Order")
                        {
                            dgvParams.Rows[rowId].Cells[col.Index].Value = rowId.ToString();
                            // The XML order starts at the row index; initRowColIndex renumbers it
                            // by list position on save.
                            param.XmlIndex = rowId;
                        }
                        break;
                    case GridViewControlType.COMBOBOX:
                        DataGridViewComboBoxCell cellCmb = new DataGridViewComboBoxCell();
                        if (col.HeaderText == "Display Control")
                        {
                            // New parameters start as TEXTBOX.
                            param.DisplayControl = GridViewControlType.TEXTBOX;
                            cellCmb.Items.AddRange("TEXTBOX", "COMBOBOX");
                        }
                        if (col.HeaderText == "Cell Editable" || col.HeaderText == "XML Attributes")
                        {
                            cellCmb.Items.AddRange("True", "False");
                        }
                        // Every combo cell starts on its first item (TEXTBOX or True), and
                        // IsCellEnabled is set true to match the default of Cell Editable.
                        if (cellCmb.Items.Count != 0)
                        {
                            cellCmb.Value = cellCmb.Items[0];
                            param.IsCellEnabled= true;
                        }
                        dgvParams.Rows[rowId].Cells[col.Index] = cellCmb;
                        break;
                    case GridViewControlType.LINKLABEL:
                        DataGridViewLinkCell cellLink = new DataGridViewLinkCell();
                        cellLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                        cellLink.ActiveLinkColor = Color.Black;
                        cellLink.Value = "Add";
                        // On the Generic, Master and Slave tabs the new parameter gets an empty
                        // Type attribute. validateTypeAttrib insists on a value for it before the
                        // next add, move or save.
                        if (col.HeaderText == "XML Attributes" && (tabPages.SelectedTab == tabGeneric || tabPages.SelectedTab == tabMasterNode || tabPages.SelectedTab == tabSlaveNode))
                        {
                            param.XmlAttributes.Add("Type", "");
                        }
                        dgvParams.Rows[rowId].Cells[col.Index] = cellLink;
                        break;
                    case GridViewControlType.IMAGE:
                        DataGridViewImageCell cellImg = new DataGridViewImageCell();
                        if (col.HeaderText == "Add")
                            cellImg.Value = imageList1.Images[0];
                        else
                            cellImg.Value = imageList1.Images[1];
                        dgvParams.Rows[rowId].Cells[col.Index] = cellImg;
                        dgvParams.Columns[col.Index].Width = 20;
                        break;
                }
            }
            // Appends the parameter to the list of the selected tab's type, after the grid row was
            // appended, so row and list positions stay equal; the protocol is also marked
            // modified.
            updateDefaultParams(param, UpdateType.INSERT);
        }

        /// <summary>
        ///     <para>Function name: addFirmwareDgvRow</para>
        ///     <para>Purpose: This function used to add Firmware Dgv Row to dgv view</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        private void addFirmwareDgvRow()
        {
            FirmwareDetails data = new FirmwareDetails();
            // devName "Select" is the placeholder key. INSERT fails when a placeholder already
            // exists, so no second row is added until the first row gets a file.
            data.devName = "Select";
            if(updateDefaultFirmwareDetails(data, UpdateType.INSERT))
            {
                int rowId = this.dgvFirmwareSettings.Rows.Add();
                this.dgvFirmwareSettings.Rows[rowId].Tag = data;

                DataGridViewComboBoxCell cmbCell = new DataGridViewComboBoxCell();
                // The items are "Select" followed by each supported device, every one passed
                // through modelVariantMap.getLatestConvName.
                cmbCell.Items.Add(modelVariantMap.getLatestConvName("Select"));
                foreach (string item in ProtocolConstants.getCustmProtocolSupportedDevices())
                {
                    cmbCell.Items.Add(modelVariantMap.getLatestConvName(item));
                }
                cmbCell.Value = "Select";
                dgvFirmwareSettings.Rows[rowId].Cells[0] = cmbCell;
                // The file name cell is read-only; only the browse button fills it.
                dgvFirmwareSettings.Rows[rowId].Cells[1].ReadOnly = true;

                // Clicking the "..." button cell in column 2 opens the file dialog in
                // dgvFirmwareSettings_CellClick.
                DataGridViewButtonCell btnCell = new DataGridViewButtonCell();
                btnCell.Value = "...";
                dgvFirmwareSettings.Rows[rowId].Cells[2] = btnCell;
                dgvFirmwareSettings.Rows[rowId].Cells[2].ReadOnly = true;
            }
        }

        /// <summary>
        ///     <para>Function name: addFirmwareDgvRow</para>
        ///     <para>Purpose: This function used to add Firmware Dgv Row to dgv view</para>
        /// </summary>
        /// <param name="data">FirmwareDetails argument</param>
        /// <returns>No values are returned.</returns>
        private void addFirmwareDgvRow(FirmwareDetails data)
        {
            // Used when loading stored firmware. The stored entry becomes the Tag, and the file
            // name is shown without its folder.
            int rowId = this.dgvFirmwareSettings.Rows.Add();
            this.dgvFirmwareSettings.Rows[rowId].Tag = data;

            DataGridViewComboBoxCell cmbCell = new DataGridViewComboBoxCell();
            cmbCell.Items.Add(modelVariantMap.getLatestConvName("Select"));
            foreach (string item in ProtocolConstants.getCustmProtocolSupportedDevices())
            {
                cmbCell.Items.Add(modelVariantMap.getLatestConvName(item));
            }
            cmbCell.Value = data.devName;
            dgvFirmwareSettings.Rows[rowId].Cells[0] = cmbCell;

            DataGridViewButtonCell btnCell = new DataGridViewButtonCell();
            btnCell.Value = "...";
            dgvFirmwareSettings.Rows[rowId].Cells[2] = btnCell;

            dgvFirmwareSettings.Rows[rowId].Cells[1].Value = Path.GetFileName(data.fileName);
            dgvFirmwareSettings.Rows[rowId].Cells[1].ReadOnly = true;
        }

        /// <summary>
        ///     <para>Function name: loadProtocolList</para>
        ///     <para>Purpose: This function used to load Protocol List</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        private void loadProtocolList()
        {
            // Resets to four empty lists; the list selection handler fills them from the protocol
            // selected below.
            defaultParams = new Dictionary<ObjectType, List<Parameter>>();
            defaultParams.Add(ObjectType.Channel, new List<Parameter>());
            defaultParams.Add(ObjectType.MasterStation, new List<Parameter>());
            defaultParams.Add(ObjectType.SlaveStation, new List<Parameter>());
            defaultParams.Add(ObjectType.ProfileRow, new List<Parameter>());

            // An empty string is passed here, while importToolStripMenuItem_Click passes the path
            // of an import file to the same call.
            protocolList = dbcontroller.getCustomProtocolDetails(string.Empty);
            listProtocols.Items.Clear();
            foreach (var item in protocolList)
            {
                listProtocols.Items.Add(item.Value.protocolName.ToString());
            }
            // Selecting the first item raises SelectedIndexChanged, which loads that protocol.
            // With no items nothing is selected, and the constructor then adds a new protocol.
            if (listProtocols.Items.Count != 0)
                listProtocols.SelectedItem = listProtocols.Items[0];
        }

        /// <summary>
        ///     <para>Function name: getDefaultProtocolName</para>
        ///     <para>Purpose: This function used to get default protocol name</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        public string getDefaultProtocolName()
        {
            string sourceName = "Protocol";
            int index = 1;
            List<string> nameList = new List<string>();
            if (listProtocols.Items.Count > 0)
            {
                foreach (var item in listProtocols.Items)
                {
                    nameList.Add(item.ToString());
                }
            }
            // Tries "Protocol1", "Protocol2" and so on, returning the first name not in the list
            // by exact, case-sensitive comparison. With "Protocol1" and "Protocol3" listed it
            // returns "Protocol2"; with an empty list it returns "Protocol1".
            string testName = sourceName + index;
            while (nameList.Contains(testName))
            {
                index++;
                testName = sourceName + index;
            }

            return testName;
        }

        /// <summary>
        ///     <para>Function name: nameExists</para>
        ///     <para>Purpose: This function used to check name exists or not</para>
        /// </summary>
        /// <param name="name">string argument</param>
        /// <returns>No values are returned.</returns>
        private bool nameExists(string name)
        {
            List<string> nameList = new List<string>();
            if (listProtocols.Items.Count > 0)
            {
                foreach (var item in listProtocols.Items)
                {
                    nameList.Add(item.ToString());
                }
            }
            // Compares by exact, case-sensitive match against the names shown in listProtocols,
            // which include the edited protocol under its stored name.
            if (nameList.Contains(name))
                return true;
            else
                return false;
        }

        /// <summary>
        ///     <para>Function name: getKeyValue</para>
        ///     <para>Purpose: This function used to get key value</para>
        /// </summary>
        /// <param name="paramVal">string argument</param>
        /// <returns>No values are returned.</returns>
        private string getKeyValue(string paramVal)
        {
            // Returns the GUID key of the first protocol with that name, or null when none
            // matches. Dictionary.ContainsKey throws ArgumentNullException for a null key, so
            // callers that test the result get an exception for an unknown name.
            foreach (var item in protocolList)
            {
                if (item.Value.protocolName == paramVal)
                {
                    return item.Key;
                }
            }
            return null;
        }

        /// <summary>
        ///     <para>Function name: updateTempObj</para>
        ///     <para>Purpose: This function used to update temp object</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        public void updateTempObj()
        {
            //set protocol name
            tempProtocolObj.protocolName = this.txtBoxName.Text;

            // initialize object structure
            tempProtocolObj.ObjDetails = new List<ObjectDetails>();
            // The firmware list starts empty and saveFirmData rebuilds it from defaultFirmData,
            // without the "Select" placeholder.
            tempProtocolObj.firmDetails = new List<FirmwareDetails>();

            saveFirmData();             // save firmware details

            //set channel type
            Parameter param = defaultParams[ObjectType.Channel].Find(x => x.Key == "PROTTYPE");
            // PROTTYPE takes the type's name as CellValue, and its XML value is looked up from
            // that. Find returns null when no PROTTYPE entry exists.
            param.CellValue = tempProtocolObj.type.ToString();
            param.XmlInnerText = param.GetXmlValue(param.CellValue);

            Parameter pNodeNo;
            // Peer protocols give each NODENO a "Type2" attribute naming its side. Master and
            // Slave protocols have the attribute removed, so a protocol switched away from Peer
            // loses it.
            if (tempProtocolObj.type == ChannelType.Peer)
            {
                pNodeNo = defaultParams[ObjectType.MasterStation].Find(x => x.Key == "NODENO");
                // Each guard prevents a second Add of the "Type2" key, which Dictionary.Add would
                // reject with an exception.
                if (!pNodeNo.XmlAttributes.ContainsKey("Type2"))
                    pNodeNo.XmlAttributes.Add("Type2", "Master");
                pNodeNo = defaultParams[ObjectType.SlaveStation].Find(x => x.Key == "NODENO");
                if (!pNodeNo.XmlAttributes.ContainsKey("Type2"))
                    pNodeNo.XmlAttributes.Add("Type2", "Slave");
            }
            else
            {
                // Find returns null when a list has no NODENO, so the removals are guarded.
                pNodeNo = defaultParams[ObjectType.MasterStation].Find(x => x.Key == "NODENO");
                if (pNodeNo != null)
                {
                    if (pNodeNo.XmlAttributes.ContainsKey("Type2"))
                    {
                        pNodeNo.XmlAttributes.Remove("Type2");
                    }
                }
                pNodeNo = defaultParams[ObjectType.SlaveStation].Find(x => x.Key == "NODENO");
                if (pNodeNo != null)
                {
                    if (pNodeNo.XmlAttributes.ContainsKey("Type2"))
                    {
                        pNodeNo.XmlAttributes.Remove("Type2");
                    }
                }
            }

            //set default params
            ObjectDetails oInstance;
            // Builds one ObjectDetails per object type in defaultParams, carrying that type's
            // parameter list.
            foreach (KeyValuePair<ObjectType, List<Parameter>> kvp in defaultParams)
            {
                oInstance = new ObjectDetails();
                oInstance.objType = kvp.Key;
                oInstance.paramlist = kvp.Value;

                tempProtocolObj.ObjDetails.Add(oInstance);
            }

            //resolve device type if slave node data
            for (int i = tempProtocolObj.ObjDetails.Count - 1 ; i >= 0 ; i--)
            {
                // Walking backward keeps indices valid after RemoveAt. A Master protocol drops its
                // SlaveStation entry and a Slave protocol its MasterStation entry, while a Peer
                // protocol keeps all four.
                if (tempProtocolObj.type == ChannelType.Master && tempProtocolObj.ObjDetails[i].objType == ObjectType.SlaveStation)
                    tempProtocolObj.ObjDetails.RemoveAt(i);
                if (tempProtocolObj.type == ChannelType.Slave && tempProtocolObj.ObjDetails[i].objType == ObjectType.MasterStation)
                    tempProtocolObj.ObjDetails.RemoveAt(i);
            }
        }

        /// <summary>
        ///     <para>Function name: updateDefaultParams</para>
        ///     <para>Purpose: This function used to update default parameters</para>
        /// </summary>
        /// <param name="param">Parameter argument</param>
        /// <param name="mode">UpdateType argument</param>
        /// <returns>No values are returned.</returns>
        public void updateDefaultParams(Parameter param, UpdateType mode)
        {
            // The type comes from the selected tab's Name. On the Firmware tab no list changes,
            // but the protocol is still marked modified below.
            ObjectType selectedType = ObjectType.Channel;
            if (tabPages.SelectedTab.Name == "tabGeneric")
                selectedType = ObjectType.Channel;
            if (tabPages.SelectedTab.Name == "tabMasterNode")
                selectedType = ObjectType.MasterStation;
            if (tabPages.SelectedTab.Name == "tabSlaveNode")
                selectedType = ObjectType.SlaveStation;
            if (tabPages.SelectedTab.Name == "tabRow")
                selectedType = ObjectType.ProfileRow;

            if (tabPages.SelectedTab != tabFirmware)
            {
                // MODIFY replaces the first entry with the same Key; with no match, nothing
                // changes.
                if (mode == UpdateType.MODIFY)
                {
                    for (int i = 0; i < defaultParams[selectedType].Count; i++)
                    {
                        Parameter temp = defaultParams[selectedType][i];
                        if (temp.Key == param.Key)
                        {
                            // On the Generic, Master and Slave tabs, a parameter with a Type
                            // attribute takes that value as its Key. A Key typed into the XML Tag
                            // Name column is thus replaced by the Type value, while XmlNodeName
                            // keeps the typed text.
                            if ((selectedType == ObjectType.Channel || selectedType == ObjectType.MasterStation || selectedType == ObjectType.SlaveStation) &&
                                param.XmlAttributes.Count > 0 && param.XmlAttributes.ContainsKey("Type"))
                            {
                                param.Key = param.XmlAttributes["Type"].ToString();
                            }
                            defaultParams[selectedType][i] = param;
                            break;
                        }
                    }
                }
                // REMOVE deletes every entry whose Key equals the given one, walking backward so
                // that removals do not shift entries still to be checked.
                if (mode == UpdateType.REMOVE)
                {
                    for (int i = defaultParams[selectedType].Count - 1; i >= 0; i--)
                    {
                        Parameter temp = defaultParams[selectedType][i];
                        if (temp.Key == param.Key)
                        {
                            defaultParams[selectedType].Remove(temp);
                        }
                    }
                }
                // INSERT appends at the end, matching the row that addDataGridRow appended.
                if (mode == UpdateType.INSERT)
                {
                    defaultParams[selectedType].Add(param);
                }
            }
            // Set for every mode and every tab.
            istempObjModified = true;
        }

        /// <summary>
        ///     <para>Function name: updateDefaultFirmwareDetails</para>
        ///     <para>Purpose: This function used to update default Firmware Details</para>
        /// </summary>
        /// <param name="data">FirmwareDetails argument</param>
        /// <param name="mode">UpdateType argument</param>
        /// <returns>No values are returned.</returns>
        public bool updateDefaultFirmwareDetails(FirmwareDetails data, UpdateType mode)
        {
            bool isSuccess = true;
            // MODIFY replaces only an existing entry and reports true even when the device is
            // absent.
            if (mode == UpdateType.MODIFY)
            {
                if (defaultFirmData.ContainsKey(data.devName))
                {
                    defaultFirmData[data.devName] = data;
                }
                return true;
            }
            else if (mode == UpdateType.REMOVE)
            {
                // REMOVE drops the entry if present and reports true either way.
                if (defaultFirmData.ContainsKey(data.devName))
                {
                    defaultFirmData.Remove(data.devName);
                }
                return true;
            }
            else
            {
                if (mode == UpdateType.INSERT)
                {
                    // INSERT returns false when the device name is already a key; this is how
                    // addFirmwareDgvRow detects an existing "Select" placeholder.
                    if (!defaultFirmData.ContainsKey(data.devName))
                        defaultFirmData.Add(data.devName, data);
                    else
                        return false;
                }
            }
            // Any other mode reports true and changes nothing.
            return isSuccess;
        }

        /// <summary>
        ///     <para>Function name: initRowColIndex</para>
        ///     <para>Purpose: This function used to initialize Row Col index</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        private void initRowColIndex()
        {
            // Start positions for added parameters. Channel starts at 14, after the default
            // channel rows 0 to 13 set in initializeDefaultParams; the node lists start at 2,
            // after NODENO and NSTATE at 0 and 1.
            int indexForChannel = 14;
            int indexForMasterNode = 2;
            int indexForSlaveNode = 2;
            int indexForProfRow = 2;

            int xmlOrder = 0;
            // Walks tempProtocolObj.ObjDetails, so updateTempObj has to run first, as it does in
            // btnSave_Click.
            foreach (ObjectDetails od in tempProtocolObj.ObjDetails)
            {
                // XML numbering restarts at 0 for each object type and follows list order, which
                // btnUP_Click and btnDown_Click change.
                xmlOrder = 0;
                //add all params
                foreach (Parameter p in od.paramlist)
                {
                    if (od.objType == ObjectType.Channel)
                    {
                        // Only parameters not in defaultSetParamsTag get a new RowColIndex; the
                        // listed ones keep the positions they already have.
                        if (!ProtocolConstants.defaultSetParamsTag[od.objType].Contains(p.Key))
                            p.RowColIndex = indexForChannel++;

                        p.XmlIndex = xmlOrder++;
                        // For example, the fifth channel parameter in list order gets XmlIndex 4
                        // and node name "P5".
                        p.XmlNodeName = "P" + (p.XmlIndex + 1);
                    }
                    if (od.objType == ObjectType.ProfileRow)
                    {
                        if (!ProtocolConstants.defaultSetParamsTag[od.objType].Contains(p.Key))
                            p.RowColIndex = indexForProfRow++;

                        // Profile row parameters keep their node names. OFFSET gets XmlIndex -1
                        // and takes no number, so GPC, NPOINTS, START and OFFSET end up with 0, 1,
                        // 2 and -1.
                        if (p.Key != "OFFSET")
                            p.XmlIndex = xmlOrder++;
                        else
                            p.XmlIndex = -1;
                    }
                    if (od.objType == ObjectType.MasterStation)
                    {
                        if (!ProtocolConstants.defaultSetParamsTag[od.objType].Contains(p.Key))
                            p.RowColIndex = indexForMasterNode++;
                        p.XmlIndex = xmlOrder++;
                        p.XmlNodeName = "P" + (p.XmlIndex + 1);
                    }
                    if (od.objType == ObjectType.SlaveStation)
                    {
                        if (!ProtocolConstants.defaultSetParamsTag[od.objType].Contains(p.Key))
                            p.RowColIndex = indexForSlaveNode++;
                        p.XmlIndex = xmlOrder++;
                        p.XmlNodeName = "P" + (p.XmlIndex + 1);
                    }
                }
            }
        }

        /// <summary>
        ///     <para>Function name: addNewProtocol</para>
        ///     <para>Purpose: This function used to add a new protocol</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>No values are returned.</returns>
        private void addNewProtocol(object sender, EventArgs e)
        {
            // tempProtocolObj is created first because initializeDefaultParams selects Master in
            // cmbProtType, and that handler reads tempProtocolObj.type.
            tempProtocolObj = new CustomProcotocolDetails();
            tempProtocolObj.GUID = ProtocolConstants.GetGUID();
            // The name is picked while the protocol is not yet in the list; only btnSave_Click
            // adds it to protocolList and listProtocols.
            txtBoxName.Text = getDefaultProtocolName();
            // Cleared before updateTempObj so that no firmware from the previous protocol is
            // copied in.
            defaultFirmData = new Dictionary<string, FirmwareDetails>();
            initializeDefaultParams();
            updateTempObj();
            // Empties the firmware grid; a new protocol starts with no firmware rows.
            dgvFirmwareSettings.Rows.Clear();
            initializeDGV();
            initializeDGV(tabGeneric, ObjectType.Channel);
            tabPages.SelectedIndex = 0;
            // Marks the protocol unsaved, so switching, Save List or closing asks first, and
            // btnSave_Click takes its first-save branch.
            newProtocolSaved = false;
        }

        /// <summary>
        ///     <para>Function name: saveFirmData</para>
        ///     <para>Purpose: This function used to save Firmware Data</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values are returned.</returns>
        private void saveFirmData()
        {
            //resolve firmware details
            foreach (KeyValuePair<string, FirmwareDetails> kvp in defaultFirmData)
            {
                // Skips the placeholder. An entry in firmDetails with the same device name is
                // replaced in place and any other entry is appended. Entries already in
                // firmDetails but gone from defaultFirmData stay; for example, [A] merged with
                // {A', B, Select} gives [A', B].
                if (kvp.Key != "Select")
                {
                    bool found = false;
                    int index = -1;
                    foreach (FirmwareDetails item in tempProtocolObj.firmDetails)
                    {
                        if (item.devName == kvp.Key)
                        {
                            found = true;
                            index = tempProtocolObj.firmDetails.IndexOf(item);
                            break;
                        }
                    }
                    if (found)
                    {
                        tempProtocolObj.firmDetails[index] = kvp.Value;
                    }
                    else
                    {
                        tempProtocolObj.firmDetails.Add(kvp.Value);
                    }
                }
            }
        }

        /// <summary>
        ///     <para>Function name: setToDefaultParams</para>
        ///     <para>Purpose: This function used to set To Default Params</para>
        /// </summary>
        /// <param name="objType">ObjectType argument</param>
        /// <param name="updatetype">Updatetype argument</param>
        /// <returns>No values are returned.</returns>
        private void setToDefaultParams(ObjectType objType, UpdateType updatetype)
        {
            if (updatetype == UpdateType.REMOVE)
            {
                // REMOVE keeps the first two entries, which are NODENO and NSTATE in lists built
                // here or in initializeDefaultParams, and drops the rest from the end. With five
                // entries, indices 4, 3 and 2 go.
                for (int i = defaultParams[objType].Count - 1; i > 1; i--)
                {
                    defaultParams[objType].RemoveAt(i);
                }
            }
            if (updatetype == UpdateType.INSERT)
            {
                // INSERT builds the defaults only when the list is missing or empty. A list that
                // already has entries, such as one trimmed to two by REMOVE, is left as it is.
                if (!defaultParams.ContainsKey(objType) || defaultParams[objType].Count == 0)
                {
                    if (!defaultParams.ContainsKey(objType))
                    {
                        defaultParams.Add(objType, new List<Parameter>());
                    }

                    int row, index;
                    row = index = 0;
                    Parameter param = null; 

                    // Adds NODENO then NSTATE, with rows 0 and 1 and node names P1 and P2, the
                    // same layout as initializeDefaultParams.
                    param = new Parameter();
                    param.CellValue = string.Empty;
                    param.DisplayControl = GridViewControlType.TEXTBOX;
                    param.DisplayList.Add(new StringRange(100));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Node Number";
                    param.XmlInnerText = string.Empty;
                    param.XmlAttributes.Add("Type", "NODENO");
                    param.RowColIndex = row++;
                    param.XmlIndex = index++;
                    param.XmlNodeName = "P1";
                    param.Key = "NODENO";
                    defaultParams[objType].Add(param);

                    param = new Parameter();
                    param.CellValue = string.Empty;
                    param.DisplayControl = GridViewControlType.TEXTBOX;
                    param.DisplayList.Add(new StringRange(100));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Node State";
                    param.XmlInnerText = string.Empty;
                    param.XmlAttributes.Add("Type", "NSTATE");
                    param.RowColIndex = row++;
                    param.XmlIndex = index++;
                    param.XmlNodeName = "P2";
                    param.Key = "NSTATE";
                    defaultParams[objType].Add(param);
                }
            }
        }

        /// <summary>
        ///     <para>Function name: validateForm</para>
        ///     <para>Purpose: This function used to validate all parameters</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No bool values are returned.</returns>
        private bool validateForm()
        {
            // validate protocol name
            if (string.IsNullOrEmpty(this.txtBoxName.Text))
            {
                // The checks run in order and stop at the first failure, each showing its own
                // message.
                MessageBox.Show(EasyConnect.Resource.pleasespecifyaprotocolname, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (this.txtBoxName.Text.Length > 0)
            {
                // On a pattern failure the name box reverts to the stored name of tempProtocolObj.
                if (!pattern.IsMatch(this.txtBoxName.Text))
                {
                    MessageBox.Show(EasyConnect.Resource.specialcharactersotherthanthesenotallowed, EasyConnect.Resource.rename, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtBoxName.Text = tempProtocolObj.protocolName;
                    return false;
                }
            }
            // A changed name must not already be in the list. Keeping the stored name passes, even
            // though that name is listed.
            if (tempProtocolObj.protocolName != this.txtBoxName.Text && nameExists(this.txtBoxName.Text))
            {
                MessageBox.Show(EasyConnect.Resource.namealreadyexists, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtBoxName.Text = tempProtocolObj.protocolName;
                return false;
            }
            // The range checks cover every parameter tab present; the Type check covers only the
            // last row of the grid on screen.
            if (!validateComboBoxValues())
                return false;
            if (!validateTextboxValues())
                return false;
            if (!validateTypeAttrib())
                return false;
            return true;
        }

        /// <summary>
        ///     <para>Function name: validateTagName</para>
        ///     <para>Purpose: This function used to validate Tag Name</para>
        /// </summary>
        /// <param name="newTag">string argument</param>
        /// <returns>No values bool are returned.</returns>
        private bool validateTagName(string newTag)
        {
            // Compares against the Keys of every parameter of the selected tab's type, the edited
            // one included. On the Generic, Master and Slave tabs those Keys hold Type attribute
            // values after an updateDefaultParams MODIFY.
            foreach (Parameter param in defaultParams[selectedObjectType])
            {
                if (param.Key == newTag)
                {
                    MessageBox.Show(EasyConnect.Resource.xmltagnamemustbeuniquesametagnamealreadyexists, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///     <para>Function name: validateParamName</para>
        ///     <para>Purpose: This function used to validate Param Name</para>
        /// </summary>
        /// <param name="newTag">string argument</param>
        /// <returns>No values bool are returned.</returns>
        private bool validateParamName(string newTag)
        {
            // Same rule as validateTagName, applied to HeaderText.
            foreach (Parameter param in defaultParams[selectedObjectType])
            {
                if (param.HeaderText == newTag)
                {
                    MessageBox.Show(EasyConnect.Resource.parameternamemustbeuniquesametagnamealreadyexists, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///     <para>Function name: validateTypeAttrib</para>
        ///     <para>Purpose: This function used to validate type attribute</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values bool are returned.</returns>
        private bool validateTypeAttrib()
        {
            // Only the last grid row is checked, since added rows are appended there with an empty
            // Type. The check applies on the Generic, Master and Slave tabs, and only to the grid
            // on screen.
            if (tabPages.SelectedTab == tabGeneric ||
                tabPages.SelectedTab == tabMasterNode ||
                tabPages.SelectedTab == tabSlaveNode)
            {
                // get last row parameter details and makesure that type attribute has a value
                Parameter temp = (Parameter)this.dgvParams.Rows[this.dgvParams.RowCount - 1].Tag;

                // Fails when Type is missing or holds an empty string.
                if (!temp.XmlAttributes.ContainsKey("Type") ||
                    (temp.XmlAttributes.ContainsKey("Type") && string.IsNullOrEmpty(temp.XmlAttributes["Type"].ToString())))
                {
                    MessageBox.Show(EasyConnect.Resource.pleaseenterthevalueoftypeattributeforthepreviousxmltagname, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///     <para>Function name: validateComboBoxValues</para>
        ///     <para>Purpose: This function used to validate all combobox value range</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values bool are returned.</returns>
        private bool validateComboBoxValues()
        {
            ObjectType objType;
            // Iterates only the tabs currently in tabPages, so a node tab removed for the protocol
            // type is not checked; Firmware is skipped.
            foreach (TabPage tabPage in tabPages.TabPages)
            {
                if (tabPage != tabFirmware)
                {
                    objType = ObjectType.Channel;
                    if (tabPage == tabGeneric) objType = ObjectType.Channel;
                    if (tabPage == tabMasterNode) objType = ObjectType.MasterStation;
                    if (tabPage == tabSlaveNode) objType = ObjectType.SlaveStation;
                    if (tabPage == tabRow) objType = ObjectType.ProfileRow;

                    foreach (Parameter param in defaultParams[objType])
                    {
                        // Reserved keys are exempt from the range rule.
                        if (ProtocolConstants.reservedParamKeys.Contains(param.Key)) continue;
                        // A COMBOBOX with no entries fails, and the message names the parameter
                        // and its tab.
                        if (param.DisplayControl == GridViewControlType.COMBOBOX && param.DisplayList.Count == 0)
                        {
                            MessageBox.Show(EasyConnect.Resource.pleasedefinethecomboboxrangeof + " " + param.HeaderText + " " + EasyConnect.Resource.in1 + " " + tabPage.Text + ".", EasyConnect.Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        ///     <para>Function name: validateTextboxValues</para>
        ///     <para>Purpose: This function used to validate all textbox values</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values bool are returned.</returns>
        private bool validateTextboxValues()
        {
            ObjectType objType;
            foreach (TabPage tabPage in tabPages.TabPages)
            {
                // no need to validat firmware settings
                if (tabPage != tabFirmware)
                {
                    objType = ObjectType.Channel;
                    if (tabPage == tabGeneric) objType = ObjectType.Channel;
                    if (tabPage == tabMasterNode) objType = ObjectType.MasterStation;
                    if (tabPage == tabSlaveNode) objType = ObjectType.SlaveStation;
                    if (tabPage == tabRow) objType = ObjectType.ProfileRow;

                    foreach (Parameter param in defaultParams[objType])
                    {
                        if (ProtocolConstants.reservedParamKeys.Contains(param.Key)) continue;
                        // if string -- then mandatory to set the value range of the strings
                        if (param.DisplayControl == GridViewControlType.TEXTBOX && param.Datatype == DataType.STRING && param.DisplayList.Count == 0)
                        {
                            MessageBox.Show(EasyConnect.Resource.pleaseenteravalidintegernumberforstringlength.TrimEnd('.') + " " + EasyConnect.Resource.for1 + " " + param.HeaderText + " " + EasyConnect.Resource.in1 + " " + tabPage.Text + ".", EasyConnect.Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        ///     <para>Function name: getdefaultParamVals</para>
        ///     <para>Purpose: This function get default ParamVals</para>
        /// </summary>
        /// <param>No Parameters</param>
        /// <returns>No values Dictionary are returned.</returns>
        public Dictionary<ObjectType, List<Parameter>> getdefaultParamVals()
        {
            // Returns the live dictionary, so callers see, and can change, the lists this form
            // edits.
            return defaultParams;
        }

        /// <summary>
        ///     <para>Function name: checkforDuplicateValues</para>
        ///     <para>Purpose: This function used to check for Duplicate Values</para>
        /// </summary>
        /// <param>No parameters</param>
        /// <returns>No values bool are returned.</returns>
        private bool checkforDuplicateValues()
        {
            int i;
            // Compares each row's shown device text, including a pending combo choice, with every
            // row, itself included, so a count of 2 means another row has the same device. For
            // rows A, B, A, the pass for row 0 matches rows 0 and 2 and stops. The work grows with
            // the square of the row count.
            foreach (DataGridViewRow dgvrow in dgvFirmwareSettings.Rows)
            {
                i = 0;
                foreach (DataGridViewRow row in dgvFirmwareSettings.Rows)
                {
                    if (dgvrow.Cells[0].EditedFormattedValue.ToString() == row.Cells[0].EditedFormattedValue.ToString())
                    {
                        i++;
                        if (i == 2)
                        {
                            MessageBox.Show(EasyConnect.Resource.multiplefirmwareselectionforthesamedeviceisnotallowed, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        ///     <para>Function name: savelist</para>
        ///     <para>Purpose: This function used to save in a list</para>
        /// </summary>
        /// <param name="actionType">Action argument</param>
        /// <returns>No values are returned.</returns>
        private void savelist(Action actionType)
        {
            // If the user answers Yes, the flags are cleared so later prompts do not repeat.
            // savelist itself copies nothing from the editor into protocolList.
            if (istempObjModified || !newProtocolSaved)
            {
                if (MessageBox.Show(EasyConnect.Resource.changesintheselectedprotocolconfigurationisnotsavedproceedwithoutsaving, EasyConnect.Resource.error, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                istempObjModified = false;
                newProtocolSaved = true;
            }
            // Set before the write so that the close done by worker_RunWorkerCompleted skips the
            // closing prompt.
            isSaveListClicked = true;
            MessageBox.Show(EasyConnect.Resource.applicationshouldberestartedtogetthecurrentupdatesincustomprotocols, EasyConnect.Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The progress form stays up until worker_RunWorkerCompleted closes it.
            fclsCircleLoadingbar.ShowProgressBarForm(LoadingControls.LoadingCircle.StylePresets.Firefox, EasyConnect.Resource.savingconfiguration);
            bgdwrker = new BackgroundWorker();
            // Cancel is disabled until the worker completes.
            this.btnCancel.Enabled = false;
            initWorker(bgdwrker);

            workerArgs args = new workerArgs();
            args.EventType = actionType;
            // RunWorkerAsync returns at once; the outcome arrives in worker_RunWorkerCompleted.
            bgdwrker.RunWorkerAsync(args);
        }
        #endregion     // Methods

        #region ************************** Events ***************************

        /// <summary>
        ///     <para>Function name: dgvParams_CellClick</para>
        ///     <para>Purpose: This function used to dgvParams CellClick</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewCellEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvParams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Positions 4 and 2 are the value-range and XML-attribute columns under the
                // defaultSetParamsCtrl order used in initializeDGV.
                selectedIndex = this.dgvParams.CurrentCell.ColumnIndex;
                Parameter param = (Parameter)this.dgvParams.Rows[this.dgvParams.CurrentCell.RowIndex].Tag;
                if (selectedIndex == 4)
                {
                    // Set to null so that a parameter left from an earlier dialog is not reused.
                    currentParam = null;
                    if (param != null)
                    {
                        // The third argument allows editing unless the key is reserved, matching
                        // the "View" link such rows show.
                        fclsValueRange valRange = new fclsValueRange(param, this, !ProtocolConstants.reservedParamKeys.Contains(param.Key));
                        valRange.ShowDialog();
                        // The dialog's result replaces the row's Tag. If it stays null, the calls
                        // that follow throw, and the empty catch ends the handler.
                        param = currentParam;
                        this.dgvParams.Rows[this.dgvParams.CurrentCell.RowIndex].Tag = param;
                    }
                    // Stores the result in the list entry whose Key matches.
                    updateDefaultParams(param, UpdateType.MODIFY);

                    // The link switches to "Edit" once a range exists for a non-reserved
                    // parameter.
                    if (param.DisplayList.Count > 0 && !ProtocolConstants.reservedParamKeys.Contains(param.Key))
                    {
                        DataGridViewLinkCell cell = (DataGridViewLinkCell)this.dgvParams.CurrentCell;
                        cell.Value = "Edit";
                        this.dgvParams.CurrentCell = cell;
                    }
                }
                else if (selectedIndex == 2)
                {
                    currentParam = null;
                    // The object type is worked out from the selected tab for the attribute
                    // dialog.
                    ObjectType objType = ObjectType.Channel;
                    if (tabPages.SelectedTab == tabGeneric) objType = ObjectType.Channel;
                    if (tabPages.SelectedTab == tabMasterNode) objType = ObjectType.MasterStation;
                    if (tabPages.SelectedTab == tabSlaveNode) objType = ObjectType.SlaveStation;
                    if (tabPages.SelectedTab == tabRow) objType = ObjectType.ProfileRow;

                    if (param != null)
                    {
                        fclsXmlAttribs xmlAttribs = new fclsXmlAttribs(param, this, objType, !ProtocolConstants.reservedParamKeys.Contains(param.Key));
                        xmlAttribs.ShowDialog();
                        param = currentParam;
                        // On the Generic, Master and Slave tabs this MODIFY also sets Key from the
                        // Type attribute chosen in the dialog.
                        updateDefaultParams(param, UpdateType.MODIFY);

                        if (param.XmlAttributes.Count > 0 && !ProtocolConstants.reservedParamKeys.Contains(param.Key))
                        {
                            DataGridViewLinkCell cell = (DataGridViewLinkCell)this.dgvParams.CurrentCell;
                            cell.Value = "Edit";
                            this.dgvParams.CurrentCell = cell;
                        }
                        this.dgvParams.Rows[this.dgvParams.CurrentCell.RowIndex].Tag = param;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: dgvParams_DataError</para>
        ///     <para>Purpose: This function is used to display error</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewDataErrorEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {            
        }

        /// <summary>
        ///     <para>Function name: dgvParams_CellValueChanged</para>
        ///     <para>Purpose: This function used to dgvParams CellValue Changed</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewCellEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvParams_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Acts only when cellEdit reports a pending edit, and calls Applied before
                // handling it.
                if (cellEdit.IsDirty(this.dgvParams))
                {
                    cellEdit.Applied();
                    Parameter param = (Parameter)this.dgvParams.Rows[this.dgvParams.CurrentCell.RowIndex].Tag;
                    string previousText = param.CellValue;
                    // Column names come from "col" plus the header in initializeDGV.
                    if (this.dgvParams.Columns[e.ColumnIndex].Name == "colXML Tag Name")
                    {
                        previousText = param.Key;
                        // A duplicate tag is rejected: the edit is cancelled and the cell gets the
                        // old Key back.
                        if (validateTagName(this.dgvParams.CurrentCell.Value.ToString()))
                            param.Key = this.dgvParams.CurrentCell.Value.ToString();
                        else
                        {
                            this.dgvParams.CancelEdit();
                            this.dgvParams.CurrentCell.Value = previousText;
                        }
                    }
                    // Same for the parameter name: a duplicate HeaderText is rejected and the old
                    // name restored.
                    if (this.dgvParams.Columns[e.ColumnIndex].Name == "colName")
                    {
                        previousText = param.HeaderText;
                        if (validateParamName(this.dgvParams.CurrentCell.Value.ToString()))
                            param.HeaderText = this.dgvParams.CurrentCell.Value.ToString();
                        else
                        {
                            this.dgvParams.CancelEdit();
                            this.dgvParams.CurrentCell.Value = previousText;
                        }
                    }
                    // XmlNodeName is always taken from the cell. After a rejected edit the cell
                    // holds the old Key, so XmlNodeName becomes that text.
                    if (this.dgvParams.Columns[e.ColumnIndex].Name == "colXML Tag Name")
                    {
                        param.XmlNodeName = this.dgvParams.CurrentCell.Value.ToString();
                    }
                    // On the Generic, Master and Slave tabs this MODIFY replaces the new Key with
                    // the Type attribute value.
                    updateDefaultParams(param, UpdateType.MODIFY);
                }
            }
            catch (Exception ex)
            {
                // Any failure shows its message and drops the edit.
                MessageBox.Show(ex.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.dgvParams.CancelEdit();
            }
        }

       
        /// <summary>
        ///     <para>Function name: dgvParams_EditingControlShowing</para>
        ///     <para>Purpose: This function used to dgvParams EditingControlShowing</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewEditingControlShowingEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Opening any editor marks the application configuration unsaved.
                GlobalData.ApplicationData.IsConfigSaved = false;
                Parameter param = (Parameter)this.dgvParams.Rows[this.dgvParams.CurrentCell.RowIndex].Tag;
                // cellEdit now watches the control that dgvParams_CellValueChanged asks it about.
                cellEdit.Watch(e.Control);
                // The grid reuses its combo editing control across cells, so the handler is
                // detached before it is attached, leaving exactly one subscription.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvParams_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvParams_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        ///     <para>Function name: dgvParams_SelectionChangeCommitted</para>
        ///     <para>Purpose: This function used to dgvParams SelectionChange Committed</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvParams_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Parameter param = (Parameter)this.dgvParams.Rows[this.dgvParams.CurrentCell.RowIndex].Tag;
                string previousText = param.CellValue;

                // The items "TEXTBOX" and "COMBOBOX" match enum names, so Enum.Parse accepts them.
                // A changed control type clears DisplayList; validateComboBoxValues and
                // validateTextboxValues then ask for a new range where one is needed.
                if (this.dgvParams.Columns[this.dgvParams.CurrentCell.ColumnIndex].Name == "colDisplay Control")
                {
                    string prevDcVal = param.DisplayControl.ToString();
                    param.DisplayControl = (GridViewControlType)Enum.Parse(typeof(GridViewControlType), this.dgvParams.CurrentCell.EditedFormattedValue.ToString());
                    // if the value is changed clear all the previous value and init new value
                    if (prevDcVal != param.DisplayControl.ToString())
                    {
                        param.DisplayList.Clear();
                    }
                }
                // The chosen text is turned into its XML value, which is written back into the
                // editing control after the MODIFY below.
                string val = param.GetXmlValue(Convert.ToString(this.dgvParams.CurrentCell.EditedFormattedValue));
                if (this.dgvParams.Columns[this.dgvParams.CurrentCell.ColumnIndex].Name == "colCell Editable")
                {
                    // Convert.ToBoolean parses the shown "True" or "False".
                    param.IsCellEnabled = Convert.ToBoolean(this.dgvParams.CurrentCell.EditedFormattedValue);
                }
                updateDefaultParams(param, UpdateType.MODIFY);
                ((DataGridViewComboBoxEditingControl)sender).EditingControlFormattedValue = val;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.dgvParams.CancelEdit();
            }
        }

        /// <summary>
        ///     <para>Function name: dgvFirmwareSettings_CellClick</para>
        ///     <para>Purpose: This function used to dgvFirmwareSettings CellClick</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewCellEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvFirmwareSettings_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Reacts only to clicks on body cells of column 2, the "..." button.
                if (e.RowIndex > -1 && e.ColumnIndex == 2)
                {
                    selectedRowIndex = e.RowIndex;
                    // A device must be chosen before a file can be picked.
                    if (dgvFirmwareSettings.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString() != "Select")
                    {
                        OpenFileDialog dlg = new OpenFileDialog();

                        dlg.Filter = "All files (*.*)|*.*";

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // Reads the whole file into memory. If it cannot be opened, the
                            // exception ends the handler through the empty catch.
                            FileStream fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read);
                            byte[] file = new byte[fs.Length];
                            fs.Read(file, 0, (int)fs.Length);
                            fs.Close();

                            FirmwareDetails tempData = (FirmwareDetails)dgvFirmwareSettings.Rows[e.RowIndex].Tag;

                            // On the first browse in a new row the Tag is still the placeholder,
                            // because dgvFirmwareSettings_SelectionChangeCommitted re-keys only
                            // rows that already have a file. Removing it frees "Select" so another
                            // row can be added.
                            if (tempData.devName == "Select")
                                updateDefaultFirmwareDetails(tempData, UpdateType.REMOVE);

                            // The new entry uses the device shown in the row and a fixed version
                            // "1.0.0".
                            tempData = new FirmwareDetails();
                            tempData.devName = dgvFirmwareSettings.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString();
                            tempData.version = "1.0.0";
                            tempData.file = file;
                            tempData.fileName = Path.GetFileName(dlg.FileName);

                            dgvFirmwareSettings.Rows[e.RowIndex].Cells[1].Value = Path.GetFileName(dlg.FileName);
                            // MODIFY covers a new file for a device already recorded; INSERT
                            // covers a first file for the device.
                            if (defaultFirmData.ContainsKey(tempData.devName))
                                updateDefaultFirmwareDetails(tempData, UpdateType.MODIFY);
                            else
                                updateDefaultFirmwareDetails(tempData, UpdateType.INSERT);

                            dgvFirmwareSettings.Rows[e.RowIndex].Tag = tempData;
                        }
                        // Marked modified even when the file dialog was cancelled.
                        istempObjModified = true;
                    }
                    else
                    {
                        MessageBox.Show(EasyConnect.Resource.pleaseselectadevice, EasyConnect.Resource.devicenotselected, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: dgvFirmwareSettings_DataError</para>
        ///     <para>Purpose: This function is used to display DataError</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewDataErrorEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvFirmwareSettings_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
        }

        /// <summary>
        ///     <para>Function name: dgvFirmwareSettings_CellValueChanged</para>
        ///     <para>Purpose: This function used to dgvFirmware Settings Cell Value Changed</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewCellEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvFirmwareSettings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the device column is handled.
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                if (firmwareCellEdit.IsDirty(this.dgvFirmwareSettings))
                {
                    firmwareCellEdit.Applied();
                    // Switching a row that already has a file back to "Select" is undone.
                    if (Convert.ToString(dgvFirmwareSettings.CurrentCell.EditedFormattedValue) == "Select")
                    {
                        if (!string.IsNullOrEmpty(dgvFirmwareSettings.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString()))
                            this.dgvFirmwareSettings.CancelEdit();
                    }
                }
            }
        }

        /// <summary>
        ///     <para>Function name: dgvFirmwareSettings_EditingControlShowing</para>
        ///     <para>Purpose: This function used to dgvFirmwareSettings EditingControlShowing</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">DataGridViewEditingControlShowingEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvFirmwareSettings_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Follows the same pattern as dgvParams_EditingControlShowing for the firmware
                // grid.
                GlobalData.ApplicationData.IsConfigSaved = false;
                FirmwareDetails data = (FirmwareDetails)dgvFirmwareSettings.Rows[dgvFirmwareSettings.CurrentCell.RowIndex].Tag;
                firmwareCellEdit.Watch(e.Control);
                // Detach then attach, so the reused combo editor holds one subscription.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvFirmwareSettings_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvFirmwareSettings_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        ///     <para>Function name: dgvFirmwareSettings_SelectionChangeCommitted</para>
        ///     <para>Purpose: This function used to dgvFirmwareSettings SelectionChange Committed</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void dgvFirmwareSettings_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Choosing "Select" is undone when the row has a file; either way nothing is
                // recorded.
                if (dgvFirmwareSettings.CurrentCell.EditedFormattedValue.ToString() == "Select")
                {
                    if (!string.IsNullOrEmpty(dgvFirmwareSettings.Rows[dgvFirmwareSettings.CurrentCell.RowIndex].Cells[1].Value.ToString()))
                        this.dgvFirmwareSettings.CancelEdit();
                    return;
                }
                
                // check for same entry twice
                if (!checkforDuplicateValues())
                {
                    // Picking a device already used in another row is undone.
                    this.dgvFirmwareSettings.CancelEdit();
                    return;
                }

                // Only rows with a file are re-keyed: the entry is removed under its old device
                // name, inserted under the new one, and the Tag is updated. Rows without a file
                // record their device only when a file is browsed.
                if (!string.IsNullOrEmpty(dgvFirmwareSettings.Rows[dgvFirmwareSettings.CurrentCell.RowIndex].Cells[1].EditedFormattedValue.ToString()))
                {                    
                    FirmwareDetails tempData = (FirmwareDetails)dgvFirmwareSettings.Rows[dgvFirmwareSettings.CurrentCell.RowIndex].Tag;
                    updateDefaultFirmwareDetails(tempData, UpdateType.REMOVE);
                    tempData.devName = dgvFirmwareSettings.Rows[dgvFirmwareSettings.CurrentCell.RowIndex].Cells[0].EditedFormattedValue.ToString();
                    updateDefaultFirmwareDetails(tempData, UpdateType.INSERT);

                    dgvFirmwareSettings.Rows[dgvFirmwareSettings.CurrentCell.RowIndex].Tag = tempData;
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.dgvFirmwareSettings.CancelEdit();
            }
        }

        /// <summary>
        ///     <para>Function name: listProtocols_SelectedIndexChanged</para>
        ///     <para>Purpose: This function used to check for list Protocols SelectedIndex has been changed or not</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void listProtocols_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If the user answers No, the handler returns and the editor keeps its current
                // contents.
                if (istempObjModified || !newProtocolSaved)
                {
                    if (MessageBox.Show(EasyConnect.Resource.changesintheselectedprotocolconfigurationisnotsavedproceedwithoutsaving, EasyConnect.Resource.error, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                    istempObjModified = false;
                    newProtocolSaved = true;
                }
                // Maps the shown name to its GUID key through getKeyValue.
                string keyValue = getKeyValue(((ListBox)sender).SelectedItem.ToString());
                if (protocolList.ContainsKey(keyValue))
                {
                    tempProtocolObj = protocolList[keyValue];
                    // Setting the type combo runs cmbProtoclType_SelectedIndexChanged, which
                    // adjusts the node tabs, may trim node lists still holding the previous
                    // protocol's parameters, and sets istempObjModified; that is why the flag is
                    // cleared right after.
                    cmbProtType.SelectedItem = tempProtocolObj.type.ToString();

                    istempObjModified = false;
                    this.txtBoxName.Text = tempProtocolObj.protocolName;
                    // Object types missing from the stored protocol keep their current lists; for
                    // example, a Master protocol stores no SlaveStation list.
                    foreach (ObjectDetails od in protocolList[keyValue].ObjDetails)
                    {
                        // New lists of copies of the stored protocol's Parameter objects, with
                        // their own attribute and range lists, so edits leave protocolList as it
                        // is until Save.
                        defaultParams[od.objType] = new List<Parameter>();
                        defaultParams[od.objType].AddRange(copiesOf(od.paramlist));
                    }
                    // Firmware is rebuilt from the stored entries. Dictionary.Add throws on a
                    // repeated device name, and the catch below swallows it.
                    defaultFirmData = new Dictionary<string, FirmwareDetails>();
                    dgvFirmwareSettings.Rows.Clear();
                    foreach (FirmwareDetails item in protocolList[keyValue].firmDetails)
                    {
                        defaultFirmData.Add(item.devName, item);
                        addFirmwareDgvRow(item);
                    }

                    // The grid is rebuilt for the Generic tab, and that tab is selected.
                    initializeDGV();
                    initializeDGV(tabGeneric, ObjectType.Channel);
                    tabPages.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: tabPages_SelectedIndexChanged</para>
        ///     <para>Purpose: This function used to check for tabPages SelectedIndex has been changed or not</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void tabPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab names map to object types. The shared grid is moved to the chosen tab and
            // refilled; the Firmware tab keeps its own grid and is not touched.
            if (((TabControl)sender).SelectedTab.Name == "tabGeneric")
            {
                selectedObjectType = ObjectType.Channel;
                initializeDGV(tabGeneric, ObjectType.Channel);                
            }
            else if (((TabControl)sender).SelectedTab.Name == "tabMasterNode")
            {
                selectedObjectType = ObjectType.MasterStation;
                initializeDGV(tabMasterNode, ObjectType.MasterStation);
            }
            else if (((TabControl)sender).SelectedTab.Name == "tabSlaveNode")
            {
                selectedObjectType = ObjectType.SlaveStation;
                initializeDGV(tabSlaveNode, ObjectType.SlaveStation);
            }
            else if (((TabControl)sender).SelectedTab.Name == "tabRow")
            {
                selectedObjectType = ObjectType.ProfileRow;
                initializeDGV(tabRow, ObjectType.ProfileRow);
            }

            // Up and down are disabled on the Firmware tab; their handlers also skip it.
            if (((TabControl)sender).SelectedTab == tabFirmware)
            {
                this.btnUP.Enabled = false;
                this.btnDown.Enabled = false;
            }
            else
            {
                this.btnUP.Enabled = true;
                this.btnDown.Enabled = true;
            }

            // Clears the remembered column for the new tab.
            selectedIndex = -1;
        }

        /// <summary>
        ///     <para>Function name: cmbProtoclType_SelectedIndexChanged</para>
        ///     <para>Purpose: This function used to check for cmb ProtoclType SelectedIndex has been changed or not</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void cmbProtoclType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The item texts "Master" and "Slave" match ChannelType names, so Enum.Parse
                // accepts them.
                ChannelType newType = (ChannelType)Enum.Parse(typeof(ChannelType), ((KryptonComboBox)sender).SelectedItem.ToString());
                bool continueOps = true;
                // Checks whether the switch would drop parameters added at node level, meaning a
                // node list holding more than its two default entries. Going from Slave to Master
                // with three slave parameters, for example, makes the slave count 3, which exceeds
                // 2 and brings up the notice.
                switch (newType)
                {
                    case ChannelType.Master:
                        if (tempProtocolObj.type == ChannelType.Peer)
                        {
                            // Coming from Peer, both node lists are checked.
                            if (defaultParams[ObjectType.MasterStation].Count > 2 || defaultParams[ObjectType.SlaveStation].Count > 2)
                                continueOps = false;
                        }
                        else
                        {
                            if (defaultParams[ObjectType.SlaveStation].Count > 2)
                                continueOps = false;
                        }                        
                        break;
                    case ChannelType.Slave:
                        if (tempProtocolObj.type == ChannelType.Peer)
                        {
                            if (defaultParams[ObjectType.MasterStation].Count > 2 || defaultParams[ObjectType.SlaveStation].Count > 2)
                                continueOps = false;
                        }
                        else
                        {
                            if (defaultParams[ObjectType.MasterStation].Count > 2)
                                continueOps = false;
                        }
                        break;
                    case ChannelType.Peer:
                        break;
                }
                // The notice offers only OK; answering OK sets continueOps back to true.
                if (!continueOps)
                    if (MessageBox.Show(EasyConnect.Resource.changingprotocoltypewillresettheaddedparametersatnodelevel + ".", EasyConnect.Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                        continueOps = true;
                if (continueOps)
                {
                    switch (newType)
                    {
                        case ChannelType.Master:
                            // Master removes the Slave Node tab and trims the slave list to its
                            // defaults, then puts the Master Node tab at position 1 with defaults
                            // if its list is empty.
                            if (this.tabPages.TabPages.Contains(tabSlaveNode))
                            {
                                this.tabPages.TabPages.Remove(tabSlaveNode);
                                setToDefaultParams(ObjectType.SlaveStation, UpdateType.REMOVE);
                            }
                            if (!this.tabPages.TabPages.Contains(tabMasterNode))
                            {
                                this.tabPages.TabPages.Insert(1, tabMasterNode);
                                setToDefaultParams(ObjectType.MasterStation, UpdateType.INSERT);
                            }
                            break;
                        case ChannelType.Slave:
                            // Slave mirrors the Master case with the roles swapped.
                            if (this.tabPages.TabPages.Contains(tabMasterNode))
                            {
                                this.tabPages.TabPages.Remove(tabMasterNode);
                                setToDefaultParams(ObjectType.MasterStation, UpdateType.REMOVE);
                            }
                            if (!this.tabPages.TabPages.Contains(tabSlaveNode))
                            {
                                this.tabPages.TabPages.Insert(1, tabSlaveNode);
                                setToDefaultParams(ObjectType.SlaveStation, UpdateType.INSERT);
                            }
                            break;
                        case ChannelType.Peer:
                            // Peer needs five tabs with both node tabs present, so the missing one
                            // is inserted next to the other. From Master the tabs are Generic,
                            // Master Node, Data Profile and Firmware: Slave Node goes in at 2, and
                            // the second test still sees Master Node at 1 and does nothing.
                            if (this.tabPages.TabCount != 5)
                            {
                                if (this.tabPages.TabPages[1].Name == "tabMasterNode")
                                {
                                    this.tabPages.TabPages.Insert(2, tabSlaveNode);
                                    setToDefaultParams(ObjectType.SlaveStation, UpdateType.INSERT);
                                }
                                if (this.tabPages.TabPages[1].Name == "tabSlaveNode")
                                {
                                    this.tabPages.TabPages.Insert(1, tabMasterNode);
                                    setToDefaultParams(ObjectType.MasterStation, UpdateType.INSERT);
                                }
                            }
                            break;
                    }
                    // Stores the new type and marks the protocol modified.
                    tempProtocolObj.type = newType;
                    istempObjModified = true;
                }
                else
                {
                    // Resets the combo to the stored type with one subscription detached, so the
                    // reset does not run this handler through it.
                    cmbProtType.SelectedIndexChanged -= this.cmbProtoclType_SelectedIndexChanged;
                    cmbProtType.SelectedItem = tempProtocolObj.type.ToString();
                    cmbProtType.SelectedIndexChanged += this.cmbProtoclType_SelectedIndexChanged;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: btnUP_Click</para>
        ///     <para>Purpose: This function used to check for btn UP click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>

        private void btnUP_Click(object sender, EventArgs e)
        {
            // A row whose Type is still empty blocks any move.
            if (!validateTypeAttrib())
                return;
            if (tabPages.SelectedTab != tabFirmware)
            {
                // Rows count as selected only when whole rows are selected, through their headers.
                if (dgvParams.SelectedRows.Count != 0)
                {
                    Parameter param = (Parameter)dgvParams.Rows[dgvParams.SelectedRows[0].Index].Tag;

                    // The first row cannot move up.
                    if (dgvParams.SelectedRows[0].Index > 0)
                    {
                        Parameter swapWith = (Parameter)dgvParams.Rows[dgvParams.SelectedRows[0].Index - 1].Tag;
                        // The move is refused when the row above holds a reserved key.
                        if (!ProtocolConstants.reservedParamKeys.Contains(swapWith.Key))
                        {
                            for (int i = 0; i < dgvParams.Columns.Count; i++)
                            {
                                // Cell values are swapped here; the Tags and the lists in
                                // defaultParams are swapped below.
                                object val = dgvParams[i, dgvParams.SelectedRows[0].Index].Value;
                                dgvParams[i, dgvParams.SelectedRows[0].Index].Value = dgvParams[i, dgvParams.SelectedRows[0].Index - 1].Value;
                                dgvParams[i, dgvParams.SelectedRows[0].Index - 1].Value = val;
                            }

                            // Reverse(i - 1, 2) swaps the two list entries, keeping list order
                            // equal to row order. For example, with row 5 selected, entries 4 and
                            // 5 swap and row 4 becomes selected.
                            defaultParams[selectedObjectType].Reverse(dgvParams.SelectedRows[0].Index - 1, 2);
                            object param1Tag = dgvParams.Rows[dgvParams.SelectedRows[0].Index].Tag;
                            dgvParams.Rows[dgvParams.SelectedRows[0].Index].Tag = dgvParams.Rows[dgvParams.SelectedRows[0].Index - 1].Tag;
                            dgvParams.Rows[dgvParams.SelectedRows[0].Index - 1].Tag = param1Tag;
                            int previousindex = dgvParams.SelectedRows[0].Index;
                            // The selection follows the moved row.
                            dgvParams.ClearSelection();
                            dgvParams.Rows[previousindex - 1].Selected = true;
                        }
                        else
                        {
                            MessageBox.Show(EasyConnect.Resource.defaultparameterscannotbereordered, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(EasyConnect.Resource.pleaseselectrowtoreorder, EasyConnect.Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        ///     <para>Function name: btnDown_Click</para>
        ///     <para>Purpose: This function used to check for btn Down click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (!validateTypeAttrib())
                return;
            if (tabPages.SelectedTab != tabFirmware)
            {
                if (dgvParams.SelectedRows.Count != 0)
                {
                    //validate if last index

                    if (dgvParams.SelectedRows[0].Index != dgvParams.Rows.Count - 1)
                    {

                        // The last row cannot move down. The move is refused when the selected row
                        // itself holds a reserved key.
                        Parameter param = (Parameter)dgvParams.Rows[dgvParams.SelectedRows[0].Index].Tag;
                        if (!ProtocolConstants.reservedParamKeys.Contains(param.Key))
                        {
                            // Cell values are swapped in place, as in btnUP_Click.
                            for (int i = 0; i < dgvParams.Columns.Count; i++)
                            {
                                object val = dgvParams[i, dgvParams.SelectedRows[0].Index].Value;
                                dgvParams[i, dgvParams.SelectedRows[0].Index].Value = dgvParams[i, dgvParams.SelectedRows[0].Index + 1].Value;
                                dgvParams[i, dgvParams.SelectedRows[0].Index + 1].Value = val;

                            }
                            // Reverse(i, 2) swaps the entry with the one after it, keeping list
                            // order equal to row order.
                            defaultParams[selectedObjectType].Reverse(dgvParams.SelectedRows[0].Index, 2);
                            object param1Tag = dgvParams.Rows[dgvParams.SelectedRows[0].Index].Tag;
                            dgvParams.Rows[dgvParams.SelectedRows[0].Index].Tag = dgvParams.Rows[dgvParams.SelectedRows[0].Index + 1].Tag;
                            dgvParams.Rows[dgvParams.SelectedRows[0].Index + 1].Tag = param1Tag;
                            int previousIndex = dgvParams.SelectedRows[0].Index;
                            dgvParams.ClearSelection();
                            // The selection follows the moved row.
                            dgvParams.Rows[previousIndex + 1].Selected = true;
                        }
                        else
                        {
                            MessageBox.Show(EasyConnect.Resource.defaultparameterscannotbereordered, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(EasyConnect.Resource.pleaseselectrowtoreorder, EasyConnect.Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        ///     <para>Function name: btnAdd_Click</para>
        ///     <para>Purpose: This function used to check for btn Add click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // On the Firmware tab a placeholder row is added; on other tabs an editable
                // parameter row. Any exception from either is swallowed.
                if (tabPages.SelectedTab != tabFirmware)
                    addDataGridRow();
                else
                    addFirmwareDgvRow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: btnDel_Click</para>
        ///     <para>Purpose: This function used to check for btn Del click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabPages.SelectedTab != tabFirmware)
                {
                    if (dgvParams.SelectedRows.Count > 0)
                    {
                        // Read-only rows, which hold defaultSetParamsTag keys, cannot be deleted.
                        if (!dgvParams.SelectedRows[0].ReadOnly)
                        {
                            Parameter param = (Parameter)this.dgvParams.Rows[this.dgvParams.CurrentCell.RowIndex].Tag;
                            // The list entry is removed first, then the grid row; REMOVE drops
                            // every entry with the same Key.
                            updateDefaultParams(param, UpdateType.REMOVE);
                            dgvParams.Rows.Remove(dgvParams.SelectedRows[0]);

                        }
                        else
                            MessageBox.Show(EasyConnect.Resource.defaultparameterscannotbedeleted, EasyConnect.Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    if (dgvFirmwareSettings.SelectedRows.Count > 0)
                    {
                        // Removes the firmware entry under its device name, or the placeholder
                        // under "Select", then the row.
                        FirmwareDetails param = (FirmwareDetails)this.dgvFirmwareSettings.Rows[this.dgvFirmwareSettings.CurrentCell.RowIndex].Tag;
                        updateDefaultFirmwareDetails(param, UpdateType.REMOVE);
                        dgvFirmwareSettings.Rows.Remove(dgvFirmwareSettings.SelectedRows[0]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies of the parameters, each with its own attribute and range lists (the Parameter
        /// copy constructor shares them).
        /// </summary>
        private static List<Parameter> copiesOf(List<Parameter> paramlist)
        {
            // ConvertAll keeps order and count, so the copies line up with grid rows and with XML
            // order.
            return paramlist.ConvertAll(p => new Parameter(p) { XmlAttributes = new Dictionary<string, string>(p.XmlAttributes), DisplayList = new System.Collections.ArrayList(p.DisplayList) });
        }

        /// <summary>
        ///     <para>Function name: btnSave_Click</para>
        ///     <para>Purpose: This function used to check for btn Save click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // validate form
                if (!validateForm())
                    return;

                // First save of a new or imported protocol.
                if (!newProtocolSaved)
                {
                    tempProtocolObj.protocolName = this.txtBoxName.Text;
                    // validate fimware data
                    if (defaultFirmData.Count == 0)
                    {
                        // With no firmware entries, the user may stop the save.
                        if (MessageBox.Show(EasyConnect.Resource.firmwaredetailsarenotspecified + EasyConnect.Resource.doyouwanttocontinue, EasyConnect.Resource.firmwarenotincluded, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                            return;
                    }
                    else
                    {
                        saveFirmData();
                    }
                    // updateTempObj runs before initRowColIndex because the numbering walks the
                    // ObjDetails it has just built.
                    updateTempObj();

                    initRowColIndex();
                    // if the protocol key does not exist add protocol object to protocol list                    
                    if (!protocolList.ContainsKey(tempProtocolObj.GUID))
                    {
                        // The protocol is added once per GUID, to both the dictionary and the list
                        // box.
                        protocolList.Add(tempProtocolObj.GUID, tempProtocolObj);
                        listProtocols.Items.Add(tempProtocolObj.protocolName);
                    }
                    // The flags are cleared before the reselect so the list handler does not
                    // prompt.
                    istempObjModified = false;
                    newProtocolSaved = true;
                    // Selecting the name runs listProtocols_SelectedIndexChanged when the
                    // selection changes, which reloads the stored protocol into the editor as
                    // copies.
                    listProtocols.SelectedItem = tempProtocolObj.protocolName;
                }
                else
                {
                    // For an already saved protocol, a rename is remembered so the list entry can
                    // be swapped.
                    string prevName = string.Empty;
                    if (tempProtocolObj.protocolName != this.txtBoxName.Text)
                    {
                        prevName = tempProtocolObj.protocolName;
                        tempProtocolObj.protocolName = this.txtBoxName.Text;
                    }
                    // Same order as the first-save branch: rebuild, then renumber.
                    updateTempObj();
                    initRowColIndex();
                    if (!protocolList.ContainsKey(tempProtocolObj.GUID))
                    {
                        protocolList.Add(tempProtocolObj.GUID, tempProtocolObj);
                        listProtocols.Items.Add(tempProtocolObj.protocolName);
                    }
                    else
                    {
                        // The list takes copies of the saved parameters, so later edits of the
                        // still loaded protocol reach it only through the next save.
                        CustomProcotocolDetails saved = tempProtocolObj;
                        saved.ObjDetails = tempProtocolObj.ObjDetails.ConvertAll(od => new ObjectDetails { objType = od.objType, paramlist = copiesOf(od.paramlist) });
                        protocolList[tempProtocolObj.GUID] = saved;
                        if (!string.IsNullOrEmpty(prevName))
                        {
                            // On rename the old name is removed and the new one is added at the
                            // end of the list.
                            listProtocols.Items.Remove(prevName);
                            listProtocols.Items.Add(tempProtocolObj.protocolName);
                        }
                    }
                    // Runs again after updateTempObj; entries already copied are replaced in
                    // place.
                    saveFirmData();
                    istempObjModified = false;
                    // Reselects the saved protocol in the list.
                    listProtocols.SelectedItem = tempProtocolObj.protocolName;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: btnSaveList_Click</para>
        ///     <para>Purpose: This function used to check for btn SaveList click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void btnSaveList_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes every protocol and closes the form after a successful write.
                savelist(Action.FormClose);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: linkAdd_LinkClicked</para>
        ///     <para>Purpose: This function used to check for link Add clicked</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void linkAdd_LinkClicked(object sender, EventArgs e)
        {
            // Starts a new protocol, the same as the Add New Protocol button.
            addNewProtocol();
        }

        /// <summary>
        ///     <para>Function name: linkRemove_LinkClicked</para>
        ///     <para>Purpose: This function used to check for link Remove clicked</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void linkRemove_LinkClicked(object sender, EventArgs e)
        {
            if (listProtocols.Items.Count > 0)
            {
                // Asks before removing the selected protocol; the removal is written to the
                // database only by a later Save List.
                if (MessageBox.Show(EasyConnect.Resource.doyouwanttodelete + " " + listProtocols.SelectedItem.ToString() + " " + EasyConnect.Resource.fromthelist, EasyConnect.Resource.delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    string keyValue = getKeyValue(listProtocols.SelectedItem.ToString());
                    if (protocolList.ContainsKey(keyValue))
                    {
                        protocolList.Remove(keyValue);
                    }
                    // The list is rebuilt from the dictionary, then the first item is selected,
                    // which loads it, or a new protocol is created when none remain.
                    listProtocols.Items.Clear();
                    foreach (var item in protocolList)
                    {
                        listProtocols.Items.Add(item.Value.protocolName.ToString());
                    }
                    if (listProtocols.Items.Count != 0)
                        listProtocols.SelectedItem = listProtocols.Items[0];
                    else
                    {
                        addNewProtocol();
                    }
                }
            }
        }

        /// <summary>
        ///     <para>Function name: exportAPITSMI_Click</para>
        ///     <para>Purpose: This function used to check for export API Click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void exportAPITSMI_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only when there are protocols, and hands the dialog the live protocolList;
                // edits not yet saved with Save are not in it.
                if (protocolList.Count > 0)
                {
                    fclsExportAPI export = new fclsExportAPI(protocolList);
                    export.ShowDialog();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: importToolStripMenuItem_Click</para>
        ///     <para>Purpose: This function used to check for import ToolStripMenuItem Click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFile = new OpenFileDialog();
                // Offers only .api files in the dialog.
                openFile.Filter = "*.api|*.API";
                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    // Reads the chosen file with the same call used at startup.
                    Dictionary<string, CustomProcotocolDetails> importedProtocolList = dbcontroller.getCustomProtocolDetails(openFile.FileName);
                    foreach (KeyValuePair<string, CustomProcotocolDetails> kvp in importedProtocolList)
                    {
                        bool isInsertable = false;
                        string guid = string.Empty;
                        string name = string.Empty;
                        CustomProcotocolDetails protocol = kvp.Value;
                        // The file's GUID is kept unless it is already in use; otherwise a new
                        // GUID is made so the import does not overwrite an existing protocol.
                        if (!protocolList.ContainsKey(kvp.Key))
                        {
                            guid = kvp.Key;
                            isInsertable = true;
                        }
                        if (!isInsertable)
                        {
                            guid = ProtocolConstants.GetGUID();
                            isInsertable = true;
                        }
                        name = kvp.Value.protocolName;
                        // A name clash takes the next default name. Cancel stops the import, and
                        // protocols imported before it stay in the list.
                        if (listProtocols.Items.Contains(kvp.Value.protocolName))
                        {
                            name = getDefaultProtocolName();
                            if (MessageBox.Show(EasyConnect.Resource.aprotocolwithsameprotocolnamealreadyexists + EasyConnect.Resource.Theimportedprotocolwillbesavedas + " " + name + ".", EasyConnect.Resource.duplicateprotocol, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                                return;
                        }
                        protocol.protocolName = name;
                        protocol.GUID = guid;
                        // Added straight to protocolList, so Save List writes imported protocols
                        // even when Save was not pressed.
                        protocolList.Add(guid, protocol);
                        listProtocols.Items.Add(name);

                        istempObjModified = false;
                        // Because newProtocolSaved is false, the selection just below asks the
                        // unsaved-changes question before the imported protocol loads.
                        newProtocolSaved = false;
                        listProtocols.SelectedItem = name;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: fclsAPIConfig_FormClosing</para>
        ///     <para>Purpose: This function used to check for fclsAPIConfig FormClosing</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">FormClosingEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void fclsAPIConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The prompt is skipped while Save List is writing or closing the form.
                if (!isSaveListClicked)
                {
                    if (istempObjModified || !newProtocolSaved)
                    {
                        if (MessageBox.Show(EasyConnect.Resource.changesintheselectedprotocolconfigurationisnotsavedproceedwithoutsaving, EasyConnect.Resource.error, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            // Answering No keeps the form open.
                            e.Cancel = true;
                            return;
                        }
                    }
                    // Every close that passes the prompt and was not started by Save List sets
                    // DialogResult to OK.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: btnCancel_Click</para>
        ///     <para>Purpose: This function used to check for btn Cancel clicked</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // On a form shown with ShowDialog, setting DialogResult closes it, which runs
                // fclsAPIConfig_FormClosing and its prompt.
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: saveToolStripMenuItem_Click</para>
        ///     <para>Purpose: This function used to save Menu Item Click</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes every protocol but keeps the form open.
                savelist(Action.Save);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: initWorker</para>
        ///     <para>Purpose: This function used to init Worker Process</para>
        /// </summary>
        /// <param name="worker">BackgroundWorker argument</param>
        /// <returns>No values are returned.</returns>
        private void initWorker(BackgroundWorker worker)
        {
            // Attaches the work, progress and completion handlers used by savelist.
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        /// <summary>
        ///     <para>Function name: worker_DoWork</para>
        ///     <para>Purpose: This function used to check for worker Do Workjob</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="args">DoWorkEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void worker_DoWork(object sender, DoWorkEventArgs args)
        {
            // A cancellation requested before the work starts ends it without writing.
            if (((BackgroundWorker)sender).CancellationPending)
            {
                args.Cancel = true;
                return;
            }
            else
            {
                // Unboxes a copy of the argument, stores the database result in it and hands it
                // back through Result.
                workerArgs result = (workerArgs)args.Argument;
                result.result = dbcontroller.insertValuesFromConf(protocolList,string.Empty);
                args.Result = result;
            }
        }

        /// <summary>
        ///     <para>Function name: worker_RunWorkerCompleted</para>
        ///     <para>Purpose: This function used to check for worker Run Worker Completed</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="args">RunWorkerCompletedEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            // Runs on the UI thread, since savelist started the worker from it, so controls can be
            // touched here.
            if (args.Cancelled)
            {
                return;
            }
            else
            {
                workerArgs result = (workerArgs)args.Result;
                // On failure the progress form closes, Cancel is re-enabled and isSaveListClicked
                // is cleared so a later close prompts again; then the error is shown.
                if (!result.result)
                {
                    EasyConnect.UserInterface.GeneralForms.fclsCircleLoadingbar.CloseProgressBarForm();
                    this.btnCancel.Enabled = true;
                    isSaveListClicked = false;
                    MessageBox.Show(EasyConnect.Resource.operationfailed, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (result.result)
                {
                    switch (result.EventType)
                    {
                        // After a plain save the same cleanup runs without a message, and the form
                        // stays open.
                        case Action.Save:
                            EasyConnect.UserInterface.GeneralForms.fclsCircleLoadingbar.CloseProgressBarForm();
                            this.btnCancel.Enabled = true;
                            isSaveListClicked = false;
                            break;
                        // After Save List, DialogResult OK closes the form; isSaveListClicked
                        // stays true, so fclsAPIConfig_FormClosing does not prompt.
                        case Action.FormClose:
                            EasyConnect.UserInterface.GeneralForms.fclsCircleLoadingbar.CloseProgressBarForm();
                            this.btnCancel.Enabled = true;
                            this.DialogResult = DialogResult.OK;
                            break;
                    }

                }
            }
        }

        /// <summary>
        ///     <para>Function name: worker_ProgressChanged</para>
        ///     <para>Purpose: This function used to check for worker Progress Changed</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">ProgressChangedEventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        ///     <para>Function name: btnRemoveSelected_Click</para>
        ///     <para>Purpose: This function used to check for btn RemoveSelected clicked</para>
        /// </summary>
        /// <param name="sender">Object argument</param>
        /// <param name="e">EventArgs argument</param>
        /// <returns>No values are returned.</returns>
        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks before removing the selected protocol. It is removed from protocolList
                // only; the database changes when Save List runs.
                if (listProtocols.Items.Count > 0)
                {
                    if (MessageBox.Show(EasyConnect.Resource.doyouwanttodelete + " " + listProtocols.SelectedItem.ToString() + " " + EasyConnect.Resource.fromthelist, EasyConnect.Resource.delete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        string keyValue = getKeyValue(listProtocols.SelectedItem.ToString());
                        if (protocolList.ContainsKey(keyValue))
                        {
                            protocolList.Remove(keyValue);
                        }
                        // The list is rebuilt in dictionary order.
                        listProtocols.Items.Clear();
                        foreach (var item in protocolList)
                        {
                            listProtocols.Items.Add(item.Value.protocolName.ToString());
                        }
                        // Selecting the first item loads it; when none remain, a new protocol is
                        // created.
                        if (listProtocols.Items.Count != 0)
                            listProtocols.SelectedItem = listProtocols.Items[0];
                        else
                        {
                            addNewProtocol();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     <para>Function name: addNewProtocol</para>
        ///     <para>Purpose: This function used to add new protocol</para>
        /// </summary>
        /// <param>No parameters</param>
        /// <returns>No values are returned.</returns>
        private void addNewProtocol()
        {
            // Same steps as the event overload, in the same order: tempProtocolObj exists before
            // initializeDefaultParams runs the type handler that reads it.
            tempProtocolObj = new CustomProcotocolDetails();
            tempProtocolObj.GUID = ProtocolConstants.GetGUID(); 
            txtBoxName.Text = getDefaultProtocolName();
            defaultFirmData = new Dictionary<string, FirmwareDetails>();
            // Builds the default lists; its Master selection adjusts the node tabs.
            initializeDefaultParams();
            // Fills tempProtocolObj from the name, the new lists and the empty firmware set.
            updateTempObj();
            dgvFirmwareSettings.Rows.Clear();
            initializeDGV();
            initializeDGV(tabGeneric, ObjectType.Channel);
            tabPages.SelectedIndex = 0;
            // Marks the new protocol unsaved until btnSave_Click stores it.
            newProtocolSaved = false;
        }

        #endregion
    }
}
