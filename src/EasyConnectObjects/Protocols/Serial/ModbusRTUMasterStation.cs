/*
 * Models one Modbus RTU master node in the configuration tree: it attaches itself to its parent
 * element, builds a fixed set of node parameters, and owns the point rows kept in its ChildList.
 * ModifyParameter keeps dependent parameters consistent after an edit: it enables or disables the
 * time sync fields, pushes the disturbance poll period into a row, and deletes diagnostic profile
 * rows after a confirmation dialog. The two IsRowOverlapped overloads turn each row's Start,
 * NPOINTS, STRTBIT, NCHARS, OT, FT and Format values into an inclusive address interval. They
 * throw an exception when a row passes the allowed address limit or collides with another row. The
 * other overrides create default rows, group rows for auto-mapping, supply combo values for
 * spreadsheet export, and copy imported spreadsheet settings onto matching rows.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using System.Windows.Forms;

#endregion NameSpaces

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Every override here reaches rows through ChildList and their settings through Parameters by
    /// string key, casting each entry to Parameter. Keys such as OT, FT, Format, Start and NPOINTS
    /// are read without first checking that they exist, and STRTBIT or NCHARS are read for the
    /// formats that use them.
    /// </summary>
    class ModbusRTUMasterStation : Station
    {
        #region Members

        /// <summary>
        /// Maps a parameter key to its RowColIndex. The fifteen keys from DIVID to DNPCHKTIME get
        /// consecutive positions 0 to 14, in the order they are added, and the other eight get -1
        /// instead of a position. InitializeParameters looks up every key it creates, so a new
        /// parameter needs an entry in InitRowColIndexTable first, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Device id taken from the parent's element key in the constructor. The DIALDIAG branch of
        /// ModifyParameter uses it later to find the DeviceController that deletes profile rows.
        /// </summary>
        string devID = string.Empty;

        #endregion Members


        /// <summary>
        /// The protocol identity is set first because the element key is built from the element
        /// type, the protocol type and the device id derived from the parent's key. For stationNo 3
        /// the node gets Name and displayName "Node_3".
        /// </summary>
        public ModbusRTUMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Master");

            string deviceId = devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);

            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            // Parent is assigned before InitializeParameters runs because the MTRSLNO default
            // walks Parent.Parent.Parent to reach a Converter. The node also appends itself to the
            // parent's ChildList here, so building a station already attaches it to the tree.
            Parent = parent;
            parent.ChildList.Add(this);
            
            // Order matters: InitRowColIndexTable fills the dictionary that InitializeParameters
            // indexes for every parameter, and swapping the two calls would use a rowColIndexTable
            // that is still null.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Rebuilds the table from scratch on each call. The post-increment i++ hands out positions
        /// in the order of the Add calls, so inserting a key in the middle moves every later key
        /// one position up.
        /// </summary>
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("DIVID", i++);
            rowColIndexTable.Add("NADDRESS", i++);
            rowColIndexTable.Add("TIMESYNC", i++);
            rowColIndexTable.Add("SOSETADD", i++);
            rowColIndexTable.Add("TIMEINTERVAL", i++);
            rowColIndexTable.Add("DIALDIAG", i++);
            rowColIndexTable.Add("STATCHNGEVNT", i++);
            rowColIndexTable.Add("RTUOPP", i++);
            rowColIndexTable.Add("DIVSYNC", i++);
            rowColIndexTable.Add("DRPD", i++);
            rowColIndexTable.Add("DIVTYPE", i++);
            rowColIndexTable.Add("MTRLOCCODE", i++);
            rowColIndexTable.Add("MTRLOCDESC", i++);
            rowColIndexTable.Add("MTRSLNO", i++);
            rowColIndexTable.Add("DNPCHKTIME", i++);
            // These keys get -1 rather than a position in the 0 to 14 sequence. They are still
            // listed because InitializeParameters looks up each of them.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("FUNCTYPE", -1);
            rowColIndexTable.Add("CLOCKSYNCOFFSET", -1);
            rowColIndexTable.Add("MANUALOFFSET", -1);
            rowColIndexTable.Add("FUNCCONV", -1);
            rowColIndexTable.Add("EVENTPOLL", -1);
            rowColIndexTable.Add("TRIGSYNC", -1);
        }

        #region Public methods

        /// <summary>
        /// Initializes the parameters.
        /// </summary>
        public override void InitializeParameters()
        {
            // Creates the node's parameters in a fixed order. Each block sets XmlIndex from
            // index++ and then builds XmlNodeName from the index after the increment. The first
            // parameter therefore gets XmlIndex 0 and node name "P1", while DIVID, the
            // twenty-first block, gets XmlIndex 20 and "P21" even though its RowColIndex is 0.
            // Moving a block renames the XML nodes of every block after it, while grid positions
            // still come from rowColIndexTable.
            Parameter param;
            int index = 0;

            // NodeNo parameter
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number goes only into the XML text. CellValue stays empty and the cell
            // cannot be edited.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            // NodeState parameter
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            //NodeAddress parameter
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The text box range attached to the node address is 1 to 254, and the default of 1
            // lies inside it.
            param.DisplayList.Add(new TextBoxRange(1, 254));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Node Address (1-254)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NADDRESS");
            param.RowColIndex = rowColIndexTable["NADDRESS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "NADDRESS";
            Parameters.Add("NADDRESS", param);

            //TimeSynchronization parameter
            param = new Parameter();
            // Combo parameters keep the shown label in CellValue and the stored code in
            // XmlInnerText, and each ComboBoxRange pairs a label with a code, so the label "False"
            // here goes with the XML value "0". After an edit, ModifyParameter derives CellValue
            // from the new XML value through GetDisplayValue.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Time Synchronization";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TIMESYNC");
            param.RowColIndex = rowColIndexTable["TIMESYNC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "TIMESYNC";
            Parameters.Add("TIMESYNC", param);

            //StartingOffsetAddress parameter
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65525));
            // Starts disabled to match the TIMESYNC default of "0". ModifyParameter enables this
            // cell and TIMEINTERVAL only when TIMESYNC becomes "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Starting Offset Address (0 - 65525)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SOSETADD");
            param.RowColIndex = rowColIndexTable["SOSETADD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "SOSETADD"; //"StartingOffsetAddress";
            Parameters.Add("SOSETADD", param);

            //TimesychronizationInterval parameter
            param = new Parameter();
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The default of 60 lies inside the attached range of 1 to 4294967.
            param.DisplayList.Add(new TextBoxRange(1, 4294967));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Time Synchronization Interval (1 – 4294967 sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", "TIMEINTERVAL");
            param.RowColIndex = rowColIndexTable["TIMEINTERVAL"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "TIMEINTERVAL"; //"TimesychronizationInterval";
            Parameters.Add("TIMEINTERVAL", param);

            //PropagationDelay parameter
            param = new Parameter();
            param.CellValue = "Disable Offset";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable Offset", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable Manual", "1"));
            param.DisplayList.Add(new ComboBoxRange("Enable Automatic", "2"));
            // CLOCKSYNCOFFSET and MANUALOFFSET start disabled, and ModifyParameter never changes
            // their IsCellEnabled.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Propagation Delay";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CLOCKSYNCOFFSET");
            param.RowColIndex = rowColIndexTable["CLOCKSYNCOFFSET"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "CLOCKSYNCOFFSET";
            Parameters.Add("CLOCKSYNCOFFSET", param);

            //"Offset Microseconds:
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Manual Offset";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "MANUALOFFSET");
            param.RowColIndex = rowColIndexTable["MANUALOFFSET"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "MANUALOFFSET";
            Parameters.Add("MANUALOFFSET", param);

            //FuncConv Parameter
            param = new Parameter();
            // FUNCCONV, EVENTPOLL and TRIGSYNC have an empty header, an empty cell and a disabled
            // cell. Only their XmlInnerText carries a value: "0", "1" and "1".
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FUNCCONV");
            param.RowColIndex = rowColIndexTable["FUNCCONV"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "FUNCCONV";
            Parameters.Add("FUNCCONV", param);

            //EventPoll Parameter
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "EVENTPOLL");
            param.RowColIndex = rowColIndexTable["EVENTPOLL"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "EVENTPOLL";
            Parameters.Add("EVENTPOLL", param);

            //TriggerSync Parameter
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "TRIGSYNC");
            param.RowColIndex = rowColIndexTable["TRIGSYNC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "TRIGSYNC";
            Parameters.Add("TRIGSYNC", param);

            //NodeStateChangeEvent Parameter
            param = new Parameter();
            param.CellValue = "External triggered only";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
            param.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "STATCHNGEVNT");
            param.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "STATCHNGEVNT";
            Parameters.Add("STATCHNGEVNT", param);

            //RTUOfflinePollPeriod Parameter
            param = new Parameter();
            // The default of 0 is the lower end of the attached 0 to 4294967 range.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RTU Offline Poll Period (0-4294967 sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "RTUOPP");
            param.RowColIndex = rowColIndexTable["RTUOPP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "RTUOPP";
            Parameters.Add("RTUOPP", param);

            //Enable Device Specific Time Sync Parameter
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            // DIVSYNC starts disabled to match the TIMESYNC default. ModifyParameter enables it
            // whenever TIMESYNC is set to anything other than "0".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Device Specific Time Sync";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIVSYNC");
            param.RowColIndex = rowColIndexTable["DIVSYNC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "DIVSYNC";
            Parameters.Add("DIVSYNC", param);

            //Disturbance Poll Period Parameter
            param = new Parameter();
            // ModifyParameter copies this period, multiplied by 1000, into the PC parameter of the
            // first profile row whose OT shows "Disturbance Record".
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Disturbance Poll Period (sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DRPD");
            param.RowColIndex = rowColIndexTable["DRPD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "DRPD";
            Parameters.Add("DRPD", param);

            // Added for capturing metering device information
            //device type
            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "0"));
            param.DisplayList.Add(new ComboBoxRange("GE F650", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIVTYPE");
            param.RowColIndex = rowColIndexTable["DIVTYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "DIVTYPE";
            Parameters.Add("DIVTYPE", param);

            //MTRLOCCODE
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Location Code";
            // The XML text is copied from the CellValue just assigned, so both start as the empty
            // string. The next block follows the same pattern.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MTRLOCCODE");
            param.RowColIndex = rowColIndexTable["MTRLOCCODE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "MTRLOCCODE";
            Parameters.Add("MTRLOCCODE", param);

            //MTRLOCDESC
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Location Description";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MTRLOCDESC");
            param.RowColIndex = rowColIndexTable["MTRLOCDESC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "MTRLOCDESC";
            Parameters.Add("MTRLOCDESC", param);

            //MTRSLNO
            param = new Parameter();
            // The default serial number is requested from the ancestor three levels above this
            // node. The cast throws InvalidCastException if that ancestor is not a Converter, and
            // a null link on the way throws NullReferenceException.
            param.CellValue = ((Converter)Parent.Parent.Parent).getNextMeterSlNo();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter serial number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MTRSLNO");
            param.RowColIndex = rowColIndexTable["MTRSLNO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "MTRSLNO";
            Parameters.Add("MTRSLNO", param);

            //DNPCHKTIME
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The attached range is 0 to 300, and the default of 10 lies inside it.
            param.DisplayList.Add(new TextBoxRange(0, 300));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CheckDNPchange (0,10-300 s)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "DNPCHKTIME");
            param.RowColIndex = rowColIndexTable["DNPCHKTIME"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "DNPCHKTIME";
            Parameters.Add("DNPCHKTIME", param);

            //Device Name parameter
            param = new Parameter();
            param.Key = "DIVID";
            // The device name defaults to "Node" followed by the station number with no
            // underscore. Station 3 therefore starts as "Node3", while its Name is "Node_3".
            param.CellValue = "Node" + StationNo;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Name";
            param.XmlInnerText = "Node" + StationNo;
            param.XmlAttributes.Add("Type", "DIVID");
            param.RowColIndex = rowColIndexTable["DIVID"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            param.Key = "DIVID";
            Parameters.Add("DIVID", param);

            // EnhanceDiagEnable parameter
            param = new Parameter();
            param.Key = "DIALDIAG";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enhanced Diag Enable";
            param.XmlInnerText = "0";
            // This block sets Key first and then reuses it for the Type attribute and the table
            // lookup, so the three always agree.
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index;
            Parameters.Add("DIALDIAG", param);
        }

        /// <summary>
        /// Modifies the parameter.
        /// </summary>
        /// <returns><c>true</c>, if parameter was modified, <c>false</c> otherwise.</returns>
        /// <param name="param">Parameter.</param>
        /// <param name="newXmlValue">New xml value.</param>
        /// <param name="changedParamList">Changed parameter list.</param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Applies newXmlValue to param and then updates the parameters that depend on it.
            // changedParamList starts empty and collects every other Parameter this call alters,
            // so the caller receives them along with param. Only the DIVID and DIALDIAG paths can
            // return false, and both leave param with its previous value. A true return means
            // param now holds the new value.
            changedParamList = new List<Parameter>();
            bool isDiagDevice = true;

            // A new device name is checked by validateDivId only outside LOAD mode; values read in
            // LOAD mode are accepted without that check. On a failed check the method returns
            // before param is touched, so nothing changes.
            if (param.Key == "DIVID")
            {
                if (mode == GlobalData.UpdateType.LOAD)
                {
                    isDiagDevice = false;
                }

                if (mode != GlobalData.UpdateType.LOAD)
                {
                    if (!validateDivId(newXmlValue,isDiagDevice))
                    {
                        return false;
                    }
                }
            }
            // The old XML value is kept so that the DIALDIAG branch below can restore both the XML
            // text and the display text if the user answers No.
            string oldValue = param.XmlInnerText;
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            Parameter starParam;
            Parameter timeParam;
            // SOSETADD and TIMEINTERVAL are enabled only when time synchronization is enabled
            if (param.Key == "TIMESYNC")
            {
                starParam = (Parameter)Parameters["SOSETADD"];
                timeParam = (Parameter)Parameters["TIMEINTERVAL"];
                // SOSETADD and TIMEINTERVAL become editable only for "1". Any other value, "0"
                // included, disables them. Both are added to changedParamList whether or not their
                // state actually changed.
                starParam.IsCellEnabled = timeParam.IsCellEnabled = (newXmlValue == "1") ? true : false;
                changedParamList.Add(starParam);
                changedParamList.Add(timeParam);
            }

            /// For enabling/disabling DIVSYNC 
            /// This parameter should be enabled if time synchronization is enabled else disabled
            if (param.Key == "TIMESYNC")
            {
                starParam = (Parameter)Parameters["DIVSYNC"];
                // DIVSYNC uses the opposite test: it is disabled only for "0" and enabled for any
                // other value. Both TIMESYNC blocks run in the same call, so a TIMESYNC change
                // returns three parameters in changedParamList.
                if (newXmlValue == "0")
                {
                    starParam.IsCellEnabled = false;
                }
                else
                {
                    starParam.IsCellEnabled = true;
                }
                changedParamList.Add(starParam);
            }

            /// For enabling/disabling SOSETADD 
            /// This parameter should be disabled if Device Specific Time Sync is enabled else enabled
            if (param.Key == "DIVSYNC")
            {
                // When DIVSYNC becomes "1", SOSETADD is disabled. Any other value enables
                // SOSETADD, and this branch does not read TIMESYNC when doing so.
                starParam = (Parameter)Parameters["SOSETADD"];
                if (newXmlValue == "1")
                {
                    starParam.IsCellEnabled = false;
                }
                else
                {
                    starParam.IsCellEnabled = true;
                }
                changedParamList.Add(starParam);
            }

            Parameter starParam1;
            Parameter starParam2;

            // Pushes the disturbance poll period into the first ProfileRow whose OT cell shows
            // "Disturbance Record". That row's PC display and XML values become the period times
            // 1000, so a period of 5 gives "5000". The loop stops after that row, so later
            // matching rows keep their PC value. Convert.ToInt32 throws FormatException on a
            // non-numeric period.
            if (param.Key == "DRPD")
            {
                foreach (GenericObject gen in ChildList)
                {
                    if (gen.ElementType == ElementType.ProfileRow)
                    {
                        starParam1 = (Parameter)gen.Parameters["OT"];
                        starParam2 = (Parameter)gen.Parameters["PC"];

                        if (starParam1.CellValue.Equals("Disturbance Record"))
                        {
                            starParam2.CellValue = Convert.ToString(Convert.ToInt32(param.CellValue) * 1000);
                            starParam2.XmlInnerText = Convert.ToString(Convert.ToInt32(param.XmlInnerText) * 1000);
                            changedParamList.Add(starParam2);
                            break;
                        }
                    }
                }
            }

            // Outside LOAD mode, any change to DIALDIAG removes every ProfileRow whose FT XML
            // value is one of the three diagnostic point types or "Node Control". The user is
            // asked once, before the first deletion, and flag records the Yes answer so later
            // matches are deleted without asking again. When no such row exists, no dialog appears
            // and the method returns true.
            if (param.Key == "DIALDIAG")
            {
                if (mode != GlobalData.UpdateType.LOAD)
                {
                    bool flag = false;
                    DeviceController deviceController;

                    // The loop walks ChildList from the end toward the start. If DeleteElement
                    // removes a row from ChildList, the rows not yet visited keep their indices.
                    for (int idx1 = ChildList.Count - 1; idx1 >= 0; idx1--)
                    {
                        GenericObject gen = ChildList[idx1];
                        if (gen.ElementType == ElementType.ProfileRow)
                        {
                            starParam = (Parameter)gen.Parameters["FT"];

                            if (starParam.XmlInnerText.Equals("Node Diagnostic Point") || starParam.XmlInnerText.Equals("Channel Diagnostic Point") || starParam.XmlInnerText.Equals("Device Diagnostic Point") || starParam.XmlInnerText.Equals("Node Control"))
                            {
                                if (!flag)
                                {
                                    if (MessageBox.Show("Profile points and the corresponding mapping for the 'Enhanced Diag Enable' will be deleted. Do you want to continue? ", Resource.warning,
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        // On No, both values are restored from oldValue and false
                                        // is returned. The dialog comes before any deletion, so no
                                        // row has been removed at that point.
                                        param.CellValue = param.GetDisplayValue(oldValue);
                                        param.XmlInnerText = oldValue;
                                        return false;
                                    }
                                    flag = true;
                                }
                                // Rows are deleted through the protocol configuration controller
                                // of the DeviceController found by devID, not removed from
                                // ChildList here.
                                deviceController = ConfigurationController.Instance().GetDeviceController(this.devID);
                                deviceController.getProtocolConfigCtrlr().DeleteElement(gen.Elementkey);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// When a station is added as default, sets its default rows.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            // Creates two rows for a new station. tempRowCountValue limits the loop to indexes 0
            // and 1, so index 0 makes a DIAGNOSTIC row and index 1 a DISTRBNCEPOINT row. Each row
            // gets Save with this station and the number from GetNextRowNo(true) before it is
            // added to the returned list.
            List<Row> defaultRows = new List<Row>();
            Row row = null;

            int tempRowCountValue = 2;
            RowType tempRowType = RowType.NORMAL;
            for (int idx = 0; idx < tempRowCountValue; idx++)
            {
                if (idx == 0)
                {
                    tempRowType = RowType.DIAGNOSTIC;
                }
                else if (idx == 1)
                {
                    tempRowType = RowType.DISTRBNCEPOINT;
                }
                else if (idx == 2)
                {
                    tempRowType = RowType.DBFRPOINT;
                }

                row = new ModbusRTUMasterRow(this, tempRowType, true, true);
                row.Save(this, GetNextRowNo(true), false);
                defaultRows.Add(row);
            }

            return defaultRows;
        }

        /// <summary>
        /// Builds the two Z loop rows, ZLOOPR first and then ZLOOPX. Unlike AddDefaultRows, these
        /// rows are constructed with false as the third argument. After Save, each row also
        /// receives master specific parameters, then logic parameters, then a saved point alias
        /// name.
        /// </summary>
        public override List<Row> addDefaultZloopRows()
        {
            int tempRowCountValue = 2;
            RowType tempRowType = RowType.NORMAL;

            List<Row> defaultRows = new List<Row>();
            for (int idx = 0; idx < tempRowCountValue; idx++)
            {
                if (idx == 0)
                    tempRowType = RowType.ZLOOPR;
                else if (idx == 1)
                    tempRowType = RowType.ZLOOPX;

                Row row = new ModbusRTUMasterRow(this, tempRowType, false, true);
                row.Save(this, GetNextRowNo(true), false);
                row.addMasterSpecificParameters();
                row.addLogicParameters(this, true);
                row.savePointAliasName();
                defaultRows.Add(row);
            }

            return defaultRows;
        }

        /// <summary>
        /// Checks one row against the address limit of its Start parameter and against every other
        /// Row in ChildList. Problems are reported only by throwing an exception with a Resource
        /// message. When the method returns normally, it returns false and overlapWith is null. The
        /// checks run in this order: the address limit, then node or channel level duplicates for
        /// diagnostic and control rows, then the pairwise interval comparison.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            // Register based rows are compared in bit units: register r becomes bit (r - 1) * 16,
            // so register 1 starts at bit 0 and register 3 at bit 32.
            int multiplyFactorForRegisterBased = 16;

            long intervalStart;
            long intervalEnd = -1;

            Parameter tempParam = (Parameter)row.Parameters["Start"];

            // The first entry of the Start parameter's DisplayList is cast to TextBoxRange. Its
            // maxRange is the upper limit for the range check below.
            TextBoxRange txtBoxRangeMinMax = (TextBoxRange)tempParam.DisplayList[0];
            intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
            intervalEnd = intervalStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;

            long calcIntervalStart = -1;
            long calcIntervalEnd = -1;
            // GetMultiplyFactor gives the number of addresses each point takes, based on OT and
            // Format. The end computed on the line above assumes one address per point and is
            // replaced in every branch that follows.
            int multiplyFactor = GetMultiplyFactor(((Parameter)row.Parameters["OT"]).XmlInnerText, ((Parameter)row.Parameters["Format"]).XmlInnerText);

            // In the bit packed formats, NPOINTS bits starting at STRTBIT occupy ceil((NPOINTS +
            // STRTBIT - 1) / 16) registers. For NPOINTS 20 and STRTBIT 1 the sum is 20: one full
            // register with a remainder of 4, so two registers. With a factor of 1, a Start of 10
            // then ends at 11. For NPOINTS 16 and STRTBIT 1 the remainder is 0, so only register
            // 10 is used.
            if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI" || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
            {
                int npoints = (Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText) - 1) / 16;
                int nremainder = (Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText) - 1) % 16;

                if (nremainder == 0)
                {
                    intervalEnd = intervalStart + (npoints * multiplyFactor) - 1;
                }
                else
                {
                    intervalEnd = intervalStart + ((npoints + 1) * multiplyFactor) - 1;
                }
            }
            else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "String")
            {
                // Strings take one register per two characters, rounded up. NCHARS 5 gives 3 value
                // pairs, so a Start of 100 ends at 102.
                if (((Parameter)row.Parameters["OT"]).XmlInnerText == "String")
                {
                    multiplyFactor = 1;
                    int nchars = Convert.ToInt32(((Parameter)row.Parameters["NCHARS"]).XmlInnerText);
                    int valuepairs;
                    if (nchars % 2 == 0)
                        valuepairs = nchars / 2;
                    else
                        valuepairs = (nchars / 2) + 1; ;

                    intervalEnd = intervalStart + (valuepairs * multiplyFactor) - 1;
                }
            }
            else
            {
                // Every other row takes NPOINTS times the factor. Four points in a 32 bit format
                // (factor 2) starting at 1 end at 8.
                intervalEnd = intervalStart + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor) - 1;
            }
            // Only the upper limit is tested here. The message gives the computed range and the
            // allowed minimum and maximum.
            if (intervalEnd > txtBoxRangeMinMax.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + intervalStart + " - " + intervalEnd + " " + Resource.exceedstherangeofaddress + " " + txtBoxRangeMinMax.minRange + " - " + txtBoxRangeMinMax.maxRange);
            }
            
            // Diagnostic and control rows must also be unique by function type. Node level types
            // are checked within this station, and channel and device level types across all
            // Modbus RTU master stations under the same parent. Both helpers throw on a match and
            // return nothing.
            if (((Parameter)row.Parameters["FT"]).XmlInnerText == "Node Diagnostic Point" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Node Control")
            {
                IsNodeLevelRowOverlapped(row);
            }
            else if (((Parameter)row.Parameters["FT"]).XmlInnerText == "Channel Diagnostic Point" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Device Diagnostic Point")
            {
                IsChannelLevelRowOverlapped(row);

            }
        
            bool bCurOk;
            bool bDestOk;

            // Pairwise comparison with each other Row. bDestOk marks that an interval has been set
            // for the checked row for this pair, and bCurOk that one has been set for the other
            // row. The two intervals are compared only when both flags are set, so a pair that
            // matches none of the blocks below is never compared.
            foreach (GenericObject obj in ChildList)
            {
                // Skips children that are not rows, and the row itself, so a row already in
                // ChildList does not collide with its own entry.
                if (!(obj is Row) || obj == row)
                {
                    continue;
                }

                bCurOk = false;
                bDestOk = false;

                // For single points, both rows must share the OT, and then also one of the listed
                // FT values, before they are compared at one address per point. The checked row's
                // interval is reset to the unscaled Start to Start + NPOINTS - 1 even when the FT
                // test then fails. In that case bCurOk stays false and this block compares
                // nothing.
                if ((((Parameter)obj.Parameters["OT"]).XmlInnerText == "Single Indications" &&
                    ((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications") ||
                    (((Parameter)obj.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                    ((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands"))
                {
                    
                    intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                    intervalEnd = intervalStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
                    bDestOk = true;

                    if ((((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Coil Status") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Force Single Coil" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Holding Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Input Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Input Register"))
                    {
                        // Both rows use one address per point here. The other row's interval is
                        // its unscaled Start to Start + NPOINTS - 1, so Start 10 with NPOINTS 4
                        // covers 10 to 13.
                        multiplyFactor = 1;

                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor - 1;
                        bCurOk = true;
                    }
                }

                if ((((Parameter)obj.Parameters["OT"]).XmlInnerText == "Double Indications" &&
                    ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications") ||
                    (((Parameter)obj.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                    ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands"))
                {
                    // Double points take two addresses each, so Start 5 with NPOINTS 3 covers 5 to
                    // 10. The other row is scaled the same way, but only for the coil and discrete
                    // input function types listed.
                    multiplyFactor = 2;
                    
                    intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                    intervalEnd = intervalStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor - 1;
                    bDestOk = true;

                    if ((((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Coil Status") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Force Single Coil" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil") ||
                        (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils"))
                    {
                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor - 1;
                        bCurOk = true;
                    }
                }

                /// Comparison of Register
                if ((((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Holding Register" &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                    (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Input Register" &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Input Register") ||
                    (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Force Single Register" &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Register") ||
                    (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Force Multiple Registers" &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Registers") ||
                    (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Read Holding Register" &&
                    (((Parameter)row.Parameters["FT"]).XmlInnerText == "Node Diagnostic Point" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Channel Diagnostic Point" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Device Diagnostic Point")) ||
                    ((((Parameter)obj.Parameters["FT"]).XmlInnerText == "Node Diagnostic Point" || ((Parameter)obj.Parameters["FT"]).XmlInnerText == "Channel Diagnostic Point" || ((Parameter)obj.Parameters["FT"]).XmlInnerText == "Device Diagnostic Point") &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                    (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Force Single Register" &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == "Node Control") ||
                    (((Parameter)obj.Parameters["FT"]).XmlInnerText == "Node Control" &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Register"))
                {
                    // Register comparison covers rows with the same register function type,
                    // holding register reads against diagnostic point rows, and single register
                    // writes against Node Control rows. This block runs after the coil blocks, so
                    // for a pair matched by both, its bit scaled bounds replace the unscaled ones.
                    // The checked row's Format then selects how its bit interval is built.
                    if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Double")
                    {
                        // The Double format uses 4 registers per point. Start 2 with NPOINTS 1
                        // gives bits 16 to 79.
                        multiplyFactor = 4;
                    
                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased;
                        intervalEnd = intervalStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                        bDestOk = true;
                    }
                    else if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Float" || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)"
                        || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)" || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)"
                        || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)" || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)"
                        || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)")
                    {
                        // Float and 32 bit formats use 2 registers per point. Start 3 with NPOINTS
                        // 2 covers bits 32 to 95, which is registers 3 to 6.
                        multiplyFactor = 2;
                    
                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased;
                        intervalEnd = intervalStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                        bDestOk = true;
                    }
                    else if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI" || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                    {
                        // Bit packed SI or single command formats cover exactly NPOINTS bits,
                        // starting at STRTBIT counted from 1 within the Start register. Start 1,
                        // STRTBIT 3 and NPOINTS 5 give bits 2 to 6.
                        long destPoints = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);
                        long destStrtBt = Convert.ToInt64(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText);
                    
                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt - 1;
                        intervalEnd = intervalStart + destPoints - 1;
                        bDestOk = true;
                    }
                    else if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                    {
                        // The DI format counts two bits per point and adds STRTBIT without
                        // subtracting 1. Start 1, STRTBIT 1 and NPOINTS 3 give bits 1 to 6.
                        multiplyFactor = 2;
                        long destPoints = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor;
                        long destStrtBt = Convert.ToInt64(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText);

                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt;
                        intervalEnd = intervalStart + destPoints - 1;
                        bDestOk = true;
                    }
                    else if(((Parameter)row.Parameters["OT"]).XmlInnerText == "String")
                    {
                        // String rows use one register per two characters, rounded up. Start 2
                        // with NCHARS 5 takes 3 registers, which is bits 16 to 63.
                        multiplyFactor = 1;

                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased;

                        int nchars = Convert.ToInt32(((Parameter)row.Parameters["NCHARS"]).XmlInnerText);
                        int valuepairs;
                        if (nchars % 2 == 0)
                            valuepairs = nchars / 2;
                        else
                            valuepairs = (nchars / 2) + 1; ;

                        intervalEnd = intervalStart + (valuepairs * multiplyFactor * multiplyFactorForRegisterBased) - 1;
                        bDestOk = true;
                    }
                    else
                    {
                        // Any other format counts one register per point. Start 5 with NPOINTS 1
                        // gives bits 64 to 79.
                        multiplyFactor = 1;
                    
                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased;
                        intervalEnd = intervalStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                        bDestOk = true;
                    }

                    // The other row is converted by the same rules, using its own Format, OT,
                    // Start, NPOINTS, STRTBIT and NCHARS. A Float row at registers 3 to 6 (bits 32
                    // to 95) and a single register row at register 5 (bits 64 to 79) therefore
                    // intersect.
                    if (((Parameter)obj.Parameters["Format"]).XmlInnerText == "Double")
                    {
                        multiplyFactor = 4;
                    
                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased;
                        calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                        bCurOk = true;
                    }
                    else if (((Parameter)obj.Parameters["Format"]).XmlInnerText == "Float" || ((Parameter)obj.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)"
                        || ((Parameter)obj.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)" || ((Parameter)obj.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)"
                        || ((Parameter)obj.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)" || ((Parameter)obj.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)"
                        || ((Parameter)obj.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)")
                    {
                        multiplyFactor = 2;
                    
                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased;
                        calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                        bCurOk = true;
                    }
                    else if (((Parameter)obj.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI" || ((Parameter)obj.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                    {
                        long destPoints = Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText);
                        long destStrtBt = Convert.ToInt64(((Parameter)obj.Parameters["STRTBIT"]).XmlInnerText);
                    
                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt - 1;
                        calcIntervalEnd = calcIntervalStart + destPoints - 1;
                        bCurOk = true;
                    }
                    else if (((Parameter)obj.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                    {
                        multiplyFactor = 2;
                        long destPoints = Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor;
                        long destStrtBt = Convert.ToInt64(((Parameter)obj.Parameters["STRTBIT"]).XmlInnerText);

                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt;
                        calcIntervalEnd = calcIntervalStart + destPoints - 1;
                        bCurOk = true;
                    }
                    else if (((Parameter)obj.Parameters["OT"]).XmlInnerText == "String")
                    {
                        multiplyFactor = 1;

                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased;

                        int nchars = Convert.ToInt32(((Parameter)obj.Parameters["NCHARS"]).XmlInnerText);
                        int valuepairs;
                        if (nchars % 2 == 0)
                            valuepairs = nchars / 2;
                        else
                            valuepairs = (nchars / 2) + 1; ;

                        calcIntervalEnd = calcIntervalStart + (valuepairs * multiplyFactor * multiplyFactorForRegisterBased) - 1;
                        bCurOk = true;
                    }
                    else
                    {
                        multiplyFactor = 1;
                    
                        calcIntervalStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased;
                        calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;

                        bCurOk = true;
                    }
                }
                
                if (bCurOk && bDestOk)
                {
                    // Together the four tests detect any intersection of the two inclusive
                    // intervals, including one lying wholly inside the other. Touching ends count:
                    // [32, 95] and [95, 110] overlap, while [32, 95] and [96, 110] do not.
                    if ((intervalStart >= calcIntervalStart && intervalStart <= calcIntervalEnd) ||
                        (intervalEnd >= calcIntervalStart && intervalEnd <= calcIntervalEnd) ||
                        (calcIntervalStart >= intervalStart && calcIntervalStart <= intervalEnd) ||
                        (calcIntervalEnd >= intervalStart && calcIntervalEnd <= intervalEnd))
                    {
                        // The exception text depends on which side is a profile row: a profile row
                        // hitting a mapping row, a mapping row hitting a profile row, or two rows
                        // of the same kind. In the last case, a row with a DEPROW parameter and
                        // Format "SI/DI to US Single Reg" gets the dependent row message instead.
                        // The first collision found ends the scan.
                        overlapWith = (Row)obj;
                        //Raise an exception
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " +
                                        ProtocolName + " " + displayName + " " + Resource.mapping);
                        }
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " +
                                        obj.Name + " " + Resource.of + " " + displayName + " " + ProtocolName + ".");
                        }
                        else
                        {
                            if (row.Parameters.Contains("DEPROW"))
                            {
                                if (((Parameter)row.Parameters["Format"]).XmlInnerText == "SI/DI to US Single Reg")
                                {
                                    throw new Exception(Resource.therangeofdependentrowisalreadyconfigured);
                                }
                            }

                            throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                        }
                    }
                }
            }

            // Reached only when no exception was thrown for any pair.
            return false;
        }

        /// <summary>
        /// Throws as soon as another Row of this station has the same FT XML value, so each node
        /// level function type can appear only once per station. It is called only for "Node
        /// Diagnostic Point" and "Node Control" rows.
        /// </summary>
        private void IsNodeLevelRowOverlapped(Row curRow)
        {
            foreach (GenericObject obj in ChildList)
            {
                if (obj is Row && obj != curRow)
                {
                    if ( ((Parameter)curRow.Parameters["FT"]).XmlInnerText == ((Parameter)obj.Parameters["FT"]).XmlInnerText )
                    {
                        //Raise an exception 
                        throw new Exception(Resource.theselectedpointisalreadyconfiguredfor + " " + this.Name);

                    }
                }
            }
        }

        /// <summary>
        /// Searches every Modbus RTU master Station among the parent's children, this one included.
        /// It throws on the first other Row with the same FT XML value, and the message names the
        /// station that already holds that row.
        /// </summary>
        private void IsChannelLevelRowOverlapped(Row curRow)
        {
            foreach (GenericObject obj in this.Parent.ChildList)
            {
                if (obj is Station && obj.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master"))
                {
                    foreach (GenericObject objrow in obj.ChildList)
                    {
                        if (objrow is Row && objrow != curRow)
                        {
                            if (((Parameter)curRow.Parameters["FT"]).XmlInnerText == ((Parameter)objrow.Parameters["FT"]).XmlInnerText)
                            {
                                //Raise an exception 
                                throw new Exception(Resource.theselectedpointisalreadyconfiguredfor + " " + obj.Name);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of addresses per point. OT is checked for the single types first, so
        /// a single point row gets 1 even if its Format names a 32 bit type. Double points and the
        /// float and 32 bit formats give 2, "Double" gives 4, and anything else, an empty string
        /// included, gives 1. Both spellings of unsigned 32 bit msw-lsw, with and without the
        /// space, are accepted.
        /// </summary>
        private int GetMultiplyFactor(string oTType, string format)
        {
            int multiplyFactor = 1;

            if (oTType == "Single Indications" || oTType == "Single Commands")
            {
                multiplyFactor = 1;
            }
            else if (oTType == "Double Indications" || oTType == "Double Commands" || format == "Float" || format == "Float2-Registers(lsw-msw)" || format == "Signed 32 bit(lsw-msw)" || format == "Signed 32 bit(msw-lsw)"
                || format == "Unsigned 32 bit(lsw-msw)" || format == "Unsigned 32 bit(msw-lsw)" || format == "Unsigned 32 bit (msw-lsw)")
            {
                multiplyFactor = 2;
            }
            else if (format == "Double")
            {
                multiplyFactor = 4;
            }

            return multiplyFactor;
        }

        /// <summary>
        /// Determines whether this instance can map the specified mapFromRow.
        /// </summary>
        /// <returns><c>true</c> if this instance can map the specified mapFromRow; otherwise, <c>false</c>.</returns>
        /// <param name="mapFromRow">Map from row.</param>
        public override bool CanMap(Row mapFromRow)
        {
            // A row can be mapped here when this protocol offers at least one data type of the
            // matching output kind: a digital output type for digital inputs, an analog output
            // type for analog inputs. Any other basic type leaves count at 0 and returns false.
            BasicTypes type = mapFromRow.BasicType;

            int count = 0;

            if (type == BasicTypes.DIGITAL_INPUT)
            {
                count = ModbusRTUMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (type == BasicTypes.ANALOG_INPUT)
            {
                count = ModbusRTUMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }

            return count > 0 ? true : false;
        }

        /// <summary>
        /// Groups the ProfileRows to be offered in the auto map form for destStation by their OT
        /// display text. A null selectedRows means all children of this station. Other element
        /// types are skipped.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> dict = new Dictionary<AutoMapItem, List<GenericObject>>();

            if (selectedRows == null)
                selectedRows = this.ChildList;

            List<GenericObject> list;
            Parameter param;
            bool bFound;

            foreach (GenericObject row in selectedRows)
            {
                if (row.ElementType == ElementType.ProfileRow)
                {
                    // whetherDiaplayInAutoMapForm decides for each row, given the destination
                    // station, whether it is offered. A row it rejects joins no group.
                    if (((Row)row).whetherDiaplayInAutoMapForm(destStation))
                    {
                        param = (Parameter)row.Parameters["OT"];

                        bFound = false;

                        // Groups are found by scanning the keys and comparing each ProtocolType
                        // with the row's OT text. The first matching group receives the row.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> pair in dict)
                        {
                            if (pair.Key.ProtocolType == param.CellValue)
                            {
                                bFound = true;
                                pair.Value.Add(row);
                                break;
                            }
                        }

                        if (!bFound)
                        {
                            list = new List<GenericObject>();
                            list.Add(row);
                            // The first row with a new OT text creates the group, and its
                            // BasicType becomes part of the key. Later rows with the same OT text
                            // join the list without their BasicType being compared.
                            AutoMapItem item = new AutoMapItem(param.CellValue, ((Row)row).BasicType);
                            dict.Add(item, list);
                        }
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Gets all combo box values associated with the particular protocol.
        /// This data is used for exporting to excel.
        /// Each row has a particular index value.
        /// </summary>
        /// <returns>The all combo box values.</returns>
        public override Dictionary<int, System.Collections.ArrayList> GetAllComboBoxValues()
        {
            // Returns combo entries keyed by spreadsheet column index for export. Columns 0, 1 and
            // 2 come from the row data type lists, 8 holds deadband values, 9, 11 and 12 hold the
            // False/True pair, and 13 holds the command types. Columns without an entry get no
            // combo list.
            Dictionary<int, System.Collections.ArrayList> dictionary = new Dictionary<int, System.Collections.ArrayList>();
            System.Collections.ArrayList arl = new System.Collections.ArrayList();

            // RowType
            dictionary.Add(0, ModbusRTUMasterRowDataType.GetRowDataTypeList());

            // Function
            dictionary.Add(1, ModbusRTUMasterRowDataType.GetExcelFunctionTypeList());

            // Format
            dictionary.Add(2, ModbusRTUMasterRowDataType.GetExcelFormatTypeList());

            //Deadband
            arl.Add(new ComboBoxRange("100")); arl.Add(new ComboBoxRange("1"));
            arl.Add(new ComboBoxRange("0.1")); arl.Add(new ComboBoxRange("0.01"));
            arl.Add(new ComboBoxRange("0.001")); arl.Add(new ComboBoxRange("0.0001"));
            // The deadband entries are built with the single argument ComboBoxRange constructor.
            dictionary.Add(8, arl);

            //Event
            arl = new System.Collections.ArrayList();
            arl.Add(new ComboBoxRange("False", "0"));
            arl.Add(new ComboBoxRange("True", "1"));
            // Columns 9, 11 and 12 receive the same ArrayList object, so changing the list for one
            // column changes it for all three. arl is then given a new list for column 13, which
            // keeps that column separate.
            dictionary.Add(9, arl);

            //HardStart
            dictionary.Add(11, arl);

            // Soft start
            dictionary.Add(12, arl);

            // Common type
            arl = new System.Collections.ArrayList();
            arl.Add(new ComboBoxRange("Latch", "0"));
            arl.Add(new ComboBoxRange("Pulse", "1"));
            arl.Add(new ComboBoxRange("Copy from Slave", "2"));
            dictionary.Add(13, arl);

            return dictionary;
        }

        /// <summary>
        /// Validates a batch of spreadsheet rows keyed by row number. Each row is checked against
        /// the address limit and the diagnostic duplicate rules, then compared with the rows
        /// processed before it, which are collected in dict. Every pair is therefore compared once,
        /// and the error names both row numbers. The interval rules follow those of the single row
        /// overload. Problems are reported only by throwing; when the method returns, the result is
        /// false.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            Dictionary<int, Row> dict = new Dictionary<int, Row>();

            int multiplyFactorForRegisterBased = 16;
            long destPoints;
            long destStrtBt;

            // Rows are checked in the dictionary's enumeration order.
            foreach (KeyValuePair<int, Row> kvPair in listObject)
            {
                long intervalStart;
                
                long intervalEnd = -1;
                Parameter tempParam = (Parameter)kvPair.Value.Parameters["Start"];

                TextBoxRange txtBoxRangeMinMax = (TextBoxRange)tempParam.DisplayList[0];
                intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                intervalEnd = intervalStart + Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                long calcIntervalStart = -1;
                long calcIntervalEnd = -1;
                int multiplyFactor = GetMultiplyFactor(((Parameter)kvPair.Value.Parameters["OT"]).XmlInnerText, ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText);

                // Registers used by a bit packed row are counted as in the single row overload.
                // NPOINTS 17 with STRTBIT 1 gives one full register and a remainder of 1, so two
                // registers.
                if (((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI" || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                {
                    int npoints = (Convert.ToInt32(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)kvPair.Value.Parameters["STRTBIT"]).XmlInnerText) - 1) / 16;
                    int nremainder = (Convert.ToInt32(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)kvPair.Value.Parameters["STRTBIT"]).XmlInnerText) - 1) % 16;

                    if (nremainder == 0)
                    {
                        intervalEnd = intervalStart + (npoints * multiplyFactor) - 1;
                    }
                    else
                    {
                        intervalEnd = intervalStart + ((npoints + 1) * multiplyFactor) - 1;
                    }

                }
                else
                {
                    intervalEnd = intervalStart + (Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor) - 1;
                }
                // A row that passes the Start range maximum throws with its row number and
                // "Illegal Address".
                if (intervalEnd > txtBoxRangeMinMax.maxRange)
                {
                    throw new Exception(Resource.errorinrow + " " + kvPair.Key + " : Illegal Address");
                }

                // The node level check runs against this station's existing children, and the
                // channel level check against all Modbus RTU master stations under the parent.
                // Neither is run against the other rows of the batch.
                if (((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Node Diagnostic Point" || ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Node Control")
                {
                    IsNodeLevelRowOverlapped(kvPair.Value);
                }
                else if (((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Channel Diagnostic Point" || ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Device Diagnostic Point")
                {
                    IsChannelLevelRowOverlapped(kvPair.Value);

                }

                bool bCurOk;
                bool bDestOk;

                foreach (KeyValuePair<int, Row> pair in dict)
                {
                    // dict holds only the earlier rows, so a row is never compared with itself.
                    // The null check skips entries that hold no row.
                    if (pair.Value == null || pair.Value == kvPair.Value)
                    {
                        continue;
                    }

                    bCurOk = false;
                    bDestOk = false;

                    // Single points are compared at one address per point, but only for the coil
                    // and discrete input function types listed.
                    if ((((Parameter)pair.Value.Parameters["OT"]).XmlInnerText == "Single Indications" &&
                        ((Parameter)kvPair.Value.Parameters["OT"]).XmlInnerText == "Single Indications") ||
                        (((Parameter)pair.Value.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                        ((Parameter)kvPair.Value.Parameters["OT"]).XmlInnerText == "Single Commands"))
                    {
                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalEnd = intervalStart + Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        bDestOk = true;

                        if ((((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status") ||
                            (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") ||
                            (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil") ||
                            (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils"))
                        {
                            multiplyFactor = 1;

                            calcIntervalStart = Convert.ToInt64(((Parameter)pair.Value.Parameters["Start"]).XmlInnerText);
                            calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor - 1;
                            bCurOk = true;
                        }
                    }

                    if ((((Parameter)pair.Value.Parameters["OT"]).XmlInnerText == "Double Indications" &&
                        ((Parameter)kvPair.Value.Parameters["OT"]).XmlInnerText == "Double Indications") ||
                        (((Parameter)pair.Value.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                        ((Parameter)kvPair.Value.Parameters["OT"]).XmlInnerText == "Double Commands"))
                    {
                        // Double points take two addresses each on both sides. Start 5 with
                        // NPOINTS 3 covers 5 to 10.
                        multiplyFactor = 2;
                        
                        intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                        intervalEnd = intervalStart + Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor - 1;
                        bDestOk = true;

                        if ((((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status") ||
                            (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") ||
                            (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil") ||
                            (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils"))
                        {
                            calcIntervalStart = Convert.ToInt64(((Parameter)pair.Value.Parameters["Start"]).XmlInnerText);
                            calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor - 1;
                            bCurOk = true;
                        }
                    }

                    /// Comparison of Register
                    if ((((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register" &&
                        ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                        (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Read Input Register" &&
                        ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Read Input Register") ||
                        (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Force Single Register" &&
                        ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Force Single Register") ||
                        (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Registers" &&
                        ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Registers") ||
                        (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register" &&
                        (((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Node Diagnostic Point" || ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Channel Diagnostic Point" || ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Device Diagnostic Point")) ||
                        (((((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Node Diagnostic Point" || ((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Channel Diagnostic Point" || ((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Device Diagnostic Point") && 
                        ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register")) ||
                        (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Force Single Register" &&
                        ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Node Control") ||
                        (((Parameter)pair.Value.Parameters["FT"]).XmlInnerText == "Node Control" &&
                        ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText == "Force Single Register"))
                    {
                        // The checked row's Format sets its bit interval. Double uses 4 registers
                        // per point, and Float and 32 bit formats use 2. Bit packed SI or single
                        // command formats cover NPOINTS bits from STRTBIT, and DI covers two bits
                        // per point from STRTBIT. Every other format uses one register per point.
                        if (((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Double")
                        {
                            multiplyFactor = 4;
                            intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                            intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased;
                            intervalEnd = intervalStart + Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                            bDestOk = true;
                        }
                        else if (((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Float" || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)"
                            || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)" || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)"  
                            || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)" || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)"
                            || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)")
                        {
                            multiplyFactor = 2;
                            intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                            intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased;
                            intervalEnd = intervalStart + Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                            bDestOk = true;
                        }
                        else if (((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI" || ((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                        {
                            destPoints = Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText);
                            destStrtBt = Convert.ToInt64(((Parameter)kvPair.Value.Parameters["STRTBIT"]).XmlInnerText);
                            intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                            intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt - 1;
                            intervalEnd = intervalStart + destPoints - 1;
                            bDestOk = true;
                        }
                        else if (((Parameter)kvPair.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                        {
                            multiplyFactor = 2;
                            destPoints = Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor;
                            destStrtBt = Convert.ToInt64(((Parameter)kvPair.Value.Parameters["STRTBIT"]).XmlInnerText);
                            intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                            intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt;
                            intervalEnd = intervalStart + destPoints - 1;
                            bDestOk = true;
                        }
                        else
                        {
                            multiplyFactor = 1;
                            intervalStart = Convert.ToInt64(tempParam.XmlInnerText);
                            intervalStart = (intervalStart - 1) * multiplyFactorForRegisterBased;
                            intervalEnd = intervalStart + Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                            bDestOk = true;
                        }

                        // The earlier row is converted by the same format rules, using its own
                        // Start, NPOINTS and STRTBIT.
                        if (((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Double")
                        {
                            multiplyFactor = 4;
                            calcIntervalStart = Convert.ToInt64(((Parameter)pair.Value.Parameters["Start"]).XmlInnerText);
                            calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased;
                            calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                            bCurOk = true;
                        }
                        else if (((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Float" || ((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)"
                            || ((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)" || ((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)"
                            || ((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)" || ((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)"
                            || ((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)")
                        {
                            multiplyFactor = 2;
                            calcIntervalStart = Convert.ToInt64(((Parameter)pair.Value.Parameters["Start"]).XmlInnerText);
                            calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased;
                            calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                            bCurOk = true;
                        }
                        else if (((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI" || ((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                        {
                            destPoints = Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText);
                            destStrtBt = Convert.ToInt64(((Parameter)pair.Value.Parameters["STRTBIT"]).XmlInnerText);
                            calcIntervalStart = Convert.ToInt64(((Parameter)pair.Value.Parameters["Start"]).XmlInnerText);
                            calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt - 1;
                            calcIntervalEnd = calcIntervalStart + destPoints - 1;
                            bCurOk = true;
                        }
                        else if (((Parameter)pair.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                        {
                            multiplyFactor = 2;
                            destPoints = Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor;
                            destStrtBt = Convert.ToInt64(((Parameter)pair.Value.Parameters["STRTBIT"]).XmlInnerText);
                            calcIntervalStart = Convert.ToInt64(((Parameter)pair.Value.Parameters["Start"]).XmlInnerText);
                            calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased + destStrtBt;
                            calcIntervalEnd = calcIntervalStart + destPoints - 1;
                            bCurOk = true;
                        }
                        else
                        {
                            multiplyFactor = 1;
                            calcIntervalStart = Convert.ToInt64(((Parameter)pair.Value.Parameters["Start"]).XmlInnerText);
                            calcIntervalStart = (calcIntervalStart - 1) * multiplyFactorForRegisterBased;
                            calcIntervalEnd = calcIntervalStart + Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) * multiplyFactor * multiplyFactorForRegisterBased - 1;
                            bCurOk = true;
                        }
                    }

                    // An intersection throws with both row numbers, the current row first and the
                    // earlier one second.
                    if (bCurOk && bDestOk)
                    {
                        if ((intervalStart >= calcIntervalStart && intervalStart <= calcIntervalEnd) ||
                            (intervalEnd >= calcIntervalStart && intervalEnd <= calcIntervalEnd) ||
                            (calcIntervalStart >= intervalStart && calcIntervalStart <= intervalEnd) ||
                            (calcIntervalEnd >= intervalStart && calcIntervalEnd <= intervalEnd))
                        {
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + kvPair.Key + "," + pair.Key);
                        }
                    }
                }

                // A row is added only after all its comparisons, so the rows after it are checked
                // against it.
                dict.Add(kvPair.Key, kvPair.Value);
            }

            return false;
        }


        /// <summary>
        /// For each row already mapped, looks for a spreadsheet row with the same OT, FT, Format,
        /// Start, NPOINTS and STRTBIT and copies that row's settings onto the mapped row. Returns
        /// the mapped rows that were updated. Matched spreadsheet rows are removed from
        /// excelRowsToUpdate, so the caller is left with the rows that matched nothing.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList systemRow = new ArrayList();
            // excelRowsToUpdate refers to the same list object as excelRows, so the removals below
            // also change the caller's excelRows.
            excelRowsToUpdate = excelRows;

            foreach (Row mappedRow in mappedRows)
            {
                long rowStart = Convert.ToInt64(((Parameter)mappedRow.Parameters["Start"]).XmlInnerText);
                long rowPoint = Convert.ToInt64(((Parameter)mappedRow.Parameters["NPOINTS"]).XmlInnerText);
                long rowBit;
                // TryParse leaves 0 when STRTBIT is empty or not a number, so two rows without a
                // valid start bit compare equal on this field. Start and NPOINTS use
                // Convert.ToInt64 and throw FormatException instead.
                long.TryParse(((Parameter)mappedRow.Parameters["STRTBIT"]).XmlInnerText, out rowBit);

                foreach (Row row in excelRows)
                {
                    long eStart;
                    long ePoint;
                    long eRowBit;

                    if (((Parameter)row.Parameters["OT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["OT"]).XmlInnerText &&
                    ((Parameter)row.Parameters["FT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["FT"]).XmlInnerText &&
                    ((Parameter)row.Parameters["Format"]).XmlInnerText == ((Parameter)mappedRow.Parameters["Format"]).XmlInnerText)
                    {
                        eStart = Convert.ToInt64(((Parameter)row.Parameters["Start"]).XmlInnerText);
                        ePoint = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);
                        long.TryParse(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText, out eRowBit);

                        // On a full match, PC, SCALE, DBAND, COMMPULSETIME and Comments copy the
                        // spreadsheet XML text into both the XML value and the display value.
                        // MODE, EVENT, SELREQ and COMMTYPE copy the XML text and then derive their
                        // display text through GetDisplayValue.
                        if (rowStart == eStart && rowPoint == ePoint && rowBit == eRowBit)
                        {
                            ((Parameter)mappedRow.Parameters["PC"]).XmlInnerText = ((Parameter)((Parameter)mappedRow.Parameters["PC"])).CellValue = ((Parameter)row.Parameters["PC"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SCALE"]).XmlInnerText = ((Parameter)((Parameter)mappedRow.Parameters["SCALE"])).CellValue = ((Parameter)row.Parameters["SCALE"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["MODE"]).XmlInnerText = ((Parameter)row.Parameters["MODE"]).XmlInnerText;
                            ((Parameter)((Parameter)mappedRow.Parameters["MODE"])).CellValue = ((Parameter)mappedRow.Parameters["MODE"]).GetDisplayValue(((Parameter)mappedRow.Parameters["MODE"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["DBAND"]).XmlInnerText = ((Parameter)((Parameter)mappedRow.Parameters["DBAND"])).CellValue = ((Parameter)row.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["EVENT"]).XmlInnerText = ((Parameter)row.Parameters["EVENT"]).XmlInnerText;
                            ((Parameter)((Parameter)mappedRow.Parameters["EVENT"])).CellValue = ((Parameter)mappedRow.Parameters["EVENT"]).GetDisplayValue(((Parameter)mappedRow.Parameters["EVENT"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)row.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)((Parameter)mappedRow.Parameters["SELREQ"])).CellValue = ((Parameter)mappedRow.Parameters["SELREQ"]).GetDisplayValue(((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["COMMTYPE"]).XmlInnerText = ((Parameter)row.Parameters["COMMTYPE"]).XmlInnerText;
                            ((Parameter)((Parameter)mappedRow.Parameters["COMMTYPE"])).CellValue = ((Parameter)mappedRow.Parameters["COMMTYPE"]).GetDisplayValue(((Parameter)mappedRow.Parameters["COMMTYPE"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["COMMPULSETIME"]).XmlInnerText = ((Parameter)((Parameter)mappedRow.Parameters["COMMPULSETIME"])).CellValue = ((Parameter)row.Parameters["COMMPULSETIME"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["Comments"]).XmlInnerText = ((Parameter)((Parameter)mappedRow.Parameters["Comments"])).CellValue = ((Parameter)row.Parameters["Comments"]).XmlInnerText;
                            systemRow.Add(mappedRow);
                            // The break right after Remove is needed because excelRowsToUpdate is
                            // the list being enumerated, and a List<T> enumerator throws
                            // InvalidOperationException on the next MoveNext after the list
                            // changes. It also means each mapped row takes at most one spreadsheet
                            // row.
                            excelRowsToUpdate.Remove(row);
                            break;
                        }
                    }
                }
            }

            return systemRow;
        }

        #endregion Public methods
    }
}
