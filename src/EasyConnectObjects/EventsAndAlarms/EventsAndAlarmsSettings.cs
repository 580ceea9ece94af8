/*
 * Builds the parameter rows for one device's events-and-alarms settings grid, links which rows are
 * enabled to the values chosen in other rows, and keeps per-node tables of the history limit,
 * station name and bay name. The constructor must call InitRowColIndexTable before
 * InitializeParameters, because every parameter looks up its grid row in that table. While
 * building the node rows, InitializeParameters reads stored default station and bay names from a
 * device SQLite file and writes names through updateStationBayListDB into that file and a
 * project-wide one. After that, ModifyParameter reacts to grid edits, updateNodeInfo rebuilds the
 * node rows when stations change, updateCloudInfo reloads the cloud values from application
 * settings, and getDeviceInfo packs the current values into a DeviceInfoStruct.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using System.Data;
using EasyConnect.DBManagement;
using System.Data.SQLite;
using EasyConnect.EasyConnectObjects.Converters;
using System.Windows.Forms;


namespace EasyConnect.EasyConnectObjects.EventsAndAlarms
{
    public class EventsAndAlarmsSettings : GenericObject
    {
        /// <summary>
        /// Header texts shown in the grid; they also serve as the keys of RowColIndexTable.
        /// </summary>
        internal const string InstantaneousDataLogging = "Instantaneous Data Logging";
        internal const string HistoricDataLogging = "Historic Data Logging";
        internal const string EventDataLogging = "Event Data Logging";
        internal const string HistoricDataLogingIntrvl = "Historic Data Logging Interval(300-100000sec)";
        internal const string MaximumEventDataEntries = "Maximum Event Data Entries";
        internal const string FlashWriteInterval = "Flash Write Interval(1-86400min)";
        internal const string NODESETT = "NODE Settings";
        internal const string NODEID = "Node Name";
        internal const string MAXHISTLIMIT = "Maximum Historical Data Entries(1-10000)";
        internal const string STATIONS = "Stations";
        internal const string BAYS = "Bays";
        internal const string CLOUDSETTINGS = "Cloud Settings";
        internal const string BUFFERSIZE = "Buffer Size";
        internal const string PERIOD = "Period";
        internal const string CLOUDADDRESS = "Cloud Address";
        internal const string CLOUDPORT = "Cloud Port";

        /// <summary>
        /// Column keys for the runtime-modify dialog; getColumnList maps each one to its caption.
        /// </summary>
        public const string colCHNNAME = "CHNNAME";
        public const string colNODENAME = "NODENAME";
        public const string colNAME = "NAME";
        public const string colINSTDATALOGGNG = "INSTDATALOGGNG";
        public const string colHISTDATALOGGNG = "HISTDATALOGGNG";
        public const string colEVNTDATALOGGNG = "EVNTDATALOGGNG";
        public const string colON = "ON";
        public const string colONDESC = "ONDESC";
        public const string colOFF = "OFF";
        public const string colOFFDESC = "OFFDESC";
        public const string colHH = "HH";
        public const string colLL = "LL";
        public const string colL="L";
        public const string colH = "H";
        public const string colDESC = "DESC";

        /// <summary>
        /// Maps a header text to its grid row index; it is filled by InitRowColIndexTable and read
        /// by every parameter in InitializeParameters.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;

        private DeviceController devctlr;
        /// <summary>
        /// Project-wide SQLite file holding the station and bay name lists; its path is set in the
        /// constructor.
        /// </summary>
        private string projectDBFile = string.Empty;
        /// <summary>
        /// Per-device SQLite file holding the station and bay names configured for each node
        /// number.
        /// </summary>
        private string deviceDBFile = string.Empty;
        
        /// <summary>
        /// History limit per master station, filled with 1000 for each station as it is registered.
        /// </summary>
        private Dictionary<Station, int> nodehistLimitList;        
        /// <summary>
        /// Station name per master station; it is copied into the STATIONSLIST row when that node
        /// is selected.
        /// </summary>
        private Dictionary<Station, string> nodeStationList;        
        /// <summary>
        /// Bay name per master station; it is copied into the BAYSLIST row when that node is
        /// selected.
        /// </summary>
        private Dictionary<Station, string> nodeBayList;       
        private ProjectFileController projectCtr = null;
        List<string> stnList = new List<string>();
        List<string> bayList = new List<string>();
        
        /// <summary>
        /// Builds the full parameter set for the device and then attaches itself to the element
        /// found by eleKey.
        /// </summary>
        public EventsAndAlarmsSettings(DeviceController devCntlr, string eleKey)
        {
            devctlr = devCntlr;
            projectCtr = ProjectFileController.Instance();
            nodehistLimitList = new Dictionary<Station, int>();
            nodeStationList = new Dictionary<Station, string>();
            nodeBayList = new Dictionary<Station, string>();
            this.ElementType = EasyConnect.GlobalData.ElementType.EventsAndAlarmSettings;
            projectDBFile = projectCtr.WorkingFolder + "\\StationBayList.db";
            // The device file lives in a folder chosen by the device ID, so each device keeps its
            // own configured names.
            deviceDBFile = projectCtr.GetEventAndAlarmDBFolder(devctlr.DevID) + "\\DeviceStationBayList.db";
            // Must run before InitializeParameters, which indexes RowColIndexTable for every row
            // it creates.
            InitRowColIndexTable();
            InitializeParameters();

            // The parent is looked up only after the parameters exist, and this object then adds
            // itself to that parent's child list.
            this.Parent = devctlr.GetObject(eleKey);
            this.Parent.ChildList.Add(this);
        }

        /// <summary>
        /// create the static Row Index table which holds the 
        /// row index of the parameters.
        /// </summary>
        public void InitRowColIndexTable()
        {
            // The row order here sets the grid order and does not follow the order of the
            // constants: the interval row sits at index 2, between Historic (1) and Event (3),
            // NODESETT lands at 6 and CLOUDPORT at 15.
            RowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            RowColIndexTable.Add(InstantaneousDataLogging, index++);
            RowColIndexTable.Add(HistoricDataLogging, index++);
            RowColIndexTable.Add(HistoricDataLogingIntrvl, index++);
            RowColIndexTable.Add(EventDataLogging, index++);
            RowColIndexTable.Add(MaximumEventDataEntries, index++);
            RowColIndexTable.Add(FlashWriteInterval, index++);
            RowColIndexTable.Add(NODESETT, index++);
            RowColIndexTable.Add(NODEID, index++);
            RowColIndexTable.Add(MAXHISTLIMIT, index++);
            RowColIndexTable.Add(STATIONS, index++);
            RowColIndexTable.Add(BAYS, index++);
            RowColIndexTable.Add(CLOUDSETTINGS, index++);
            RowColIndexTable.Add(BUFFERSIZE, index++);
            RowColIndexTable.Add(PERIOD, index++);
            RowColIndexTable.Add(CLOUDADDRESS, index++);
            RowColIndexTable.Add(CLOUDPORT, index++);
        }

        /// <summary>
        /// Initialize the event and alarm seetings parameters with their default values
        /// </summary>
        public override void InitializeParameters()
        {
            // Each block creates one Parameter, sets its control type, range, default and enabled
            // state, and stores it under a unique Key that ModifyParameter and getDeviceInfo later
            // look up.
            Parameter param = null;
            param = new Parameter();
            param.Key = "InstantaneousDataLogging";
            param.HeaderText = InstantaneousDataLogging;
            param.IsHeading = false;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Enable values 1, 2 and 4 for the three logging rows are separate bits, which lets
            // getDeviceInfo OR them into one mask.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            // The shown text defaults to the second entry, "Disable", which matches the
            // XmlInnerText of "0".
            if (param.DisplayList.Count != 0)
                param.CellValue = ((EasyConnect.GlobalData.ComboBoxRange)param.DisplayList[1]).displayText;
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable[InstantaneousDataLogging];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HistoricDataLogging";
            param.HeaderText = HistoricDataLogging;
            param.IsHeading = false;
            param.IsCellEnabled = true;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            if (param.DisplayList.Count != 0)
                param.CellValue = ((EasyConnect.GlobalData.ComboBoxRange)param.DisplayList[1]).displayText;            
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable[HistoricDataLogging];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HISLOGINTR";
            param.HeaderText = HistoricDataLogingIntrvl;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The interval is limited to 300–100000 with a default of 900, and the row stays
            // disabled until ModifyParameter sees HistoricDataLogging set to "2".
            param.DisplayList.Add(new GlobalData.TextBoxRange(300, 100000));
            param.CellValue = "900";
            param.IsCellEnabled = false;
            param.RowColIndex = RowColIndexTable[HistoricDataLogingIntrvl];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EventDataLogging";
            param.HeaderText = EventDataLogging;
            param.IsHeading = false;
            param.IsCellEnabled = true;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "4"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            if(param.DisplayList.Count != 0)
            param.CellValue = ((EasyConnect.GlobalData.ComboBoxRange)param.DisplayList[1]).displayText;
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable[EventDataLogging];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVTMAXDATA";
            param.HeaderText = MaximumEventDataEntries;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            Converter converter = devctlr.ConverterObj;
            // The converter models listed here allow up to 10000 event entries. Any other model,
            // or a null converter, gets the 5000 limit.
            if (converter != null && (converter.converterType == ConverterList.SYNC3000S12R2 || converter.converterType == ConverterList.SYNC3000S12R4 ||
                converter.converterType == ConverterList.SYNC3000S12R6 || converter.converterType == ConverterList.SYNC3000S12R6PDC ||
                converter.converterType == ConverterList.SYNC3000S12R6M2MGateway || converter.converterType == ConverterList.SYNC3000S16R4 ||
                converter.converterType == ConverterList.SYNC3000S12R4F1 || converter.converterType == ConverterList.SYNC3000S12R2F2 ||
                converter.converterType == ConverterList.SYNC4000CCG || converter.converterType == ConverterList.SYNC4000KPDCX ||converter.converterType == EasyConnect.GlobalData.ConverterList.SYNC4021M2MGateway ||converter.converterType == EasyConnect.GlobalData.ConverterList.SYNC4000PDC))
            {
                param.DisplayList.Add(new GlobalData.TextBoxRange(1, 10000));
            }
            else
            {
                param.DisplayList.Add(new GlobalData.TextBoxRange(1, 5000));
            }
            // The default of 1000 fits both the 5000 and the 10000 range, and the row stays
            // disabled until EventDataLogging is set to "4".
            param.CellValue = "1000";
            param.IsCellEnabled = false;
            param.RowColIndex = RowColIndexTable[MaximumEventDataEntries];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FLASHWRITINTR";
            param.IsHeading = false;
            param.HeaderText = FlashWriteInterval;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 86400));
            param.IsCellEnabled = true;
            // Flash write interval defaults to 180 within 1–86400 and, unlike the other logging
            // sub-rows, is editable from the start.
            param.CellValue = "180";
            param.RowColIndex = RowColIndexTable[FlashWriteInterval];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NODESETT";
            // Heading row with no range; it only labels the node group in the grid.
            param.IsHeading = true;
            param.HeaderText = NODESETT;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.CellValue = string.Empty;
            param.RowColIndex = RowColIndexTable[NODESETT];           
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NODEID";
            param.HeaderText = NODEID;
            param.IsHeading = false;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // add station range            
            foreach (Station stn in devctlr.GetAllStations())
            {
                if (stn.ElementType == EasyConnect.GlobalData.ElementType.MasterStation)
                {
                    if(stn.displayName!=null)
                    {
                        param.DisplayList.Add(new GlobalData.ComboBoxRange(stn.displayName));
                        // Dictionary.Add throws if the same Station object comes up twice, so each
                        // station must appear once in GetAllStations.
                        nodehistLimitList.Add(stn, 1000);

                      
                            stnList.Clear();
                            bayList.Clear();
                        // Looks for a stored default station name for this node. If one is found,
                        // that name is used and "Station_N" is only registered as non-default.
                        // Otherwise "Station_N" is written as the default and used. Example:
                        // station 3 with no stored default gets "Station_3".
                        string temp = isDefaultStationBayExists(stn, "ConfiguredStations");
                        if (!string.IsNullOrEmpty(temp))
                        {
                            // "StationList" is the project-table name; updateStationBayListDB maps
                            // it to ConfiguredStations for the device table.
                            updateStationBayListDB(stn, "Station_" + stn.StationNo, false, "StationList");
                            nodeStationList.Add(stn, temp);
                        }
                        else
                        {
                            updateStationBayListDB(stn, "Station_" + stn.StationNo, true, "StationList");
                            nodeStationList.Add(stn, "Station_" + stn.StationNo);
                        }
                        temp = string.Empty;
                        // Same lookup for bays. BAYS ("Bays") is the project-table name and is
                        // mapped to ConfiguredBays in the device file.
                        temp = isDefaultStationBayExists(stn, "ConfiguredBays");
                        if (!string.IsNullOrEmpty(temp))
                        {
                            updateStationBayListDB(stn, "Bay_" + stn.StationNo, false, BAYS);
                            nodeBayList.Add(stn, temp);
                        }
                        else
                        {
                            updateStationBayListDB(stn, "Bay_" + stn.StationNo, true, BAYS);
                            nodeBayList.Add(stn, "Bay_" + stn.StationNo);
                        }
                    }
                }
            }            
            param.IsCellEnabled = true;
            // The first master station becomes the initial selection. With no stations, the combo
            // is empty and CellValue is left as set by Parameter.
            if (param.DisplayList.Count != 0)
                param.CellValue =  ((EasyConnect.GlobalData.ComboBoxRange)param.DisplayList[0]).displayText;
            param.RowColIndex = RowColIndexTable[NODEID];           
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAXHISTLIMIT";
            param.HeaderText = MAXHISTLIMIT;
            param.IsHeading = false;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 10000));
            // The node-dependent rows start disabled with placeholder values; ModifyParameter and
            // updateNodeInfo fill them from the per-node dictionaries.
            param.IsCellEnabled = false;
            param.CellValue = "1000";
            param.RowColIndex = RowColIndexTable[MAXHISTLIMIT];           
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STATIONSLIST";
            param.HeaderText = STATIONS;
            param.IsHeading = false;
            // List row holding the selected node's station name; it stays empty until a node is
            // chosen.
            param.DisplayControl = GlobalData.GridViewControlType.DATALIST; ;
            param.IsCellEnabled = false;
            param.CellValue ="";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[STATIONS];
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "BAYSLIST";
            // This literal is the same text as the BAYS constant.
            param.HeaderText = "Bays";
            param.IsHeading = false;
            param.DisplayControl = GlobalData.GridViewControlType.DATALIST;
            param.IsCellEnabled = false;
            param.CellValue = "";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[BAYS];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CLOUDSETTINGS";
            param.IsHeading = true;
            param.HeaderText = CLOUDSETTINGS;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.CellValue = string.Empty;
            param.RowColIndex = RowColIndexTable[CLOUDSETTINGS];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BUFFERSIZE";
            param.HeaderText = BUFFERSIZE;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Cloud buffer size ranges 0–255 with a default of 100; the period ranges 0–60 with a
            // default of 10.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            param.CellValue = "100";
            param.IsCellEnabled = true;
            param.RowColIndex = RowColIndexTable[BUFFERSIZE];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PERIOD";
            param.HeaderText = PERIOD;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 60));
            param.CellValue = "10";
            param.IsCellEnabled = true;
            param.RowColIndex = RowColIndexTable[PERIOD];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CLOUDADDRESS";
            param.HeaderText = CLOUDADDRESS;
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            // Address and port come from application settings and are read-only in the grid;
            // updateCloudInfo reloads them.
            param.CellValue = EasyConnect.Properties.Settings.Default.CloudAddress;
            param.IsCellEnabled = false;
            param.RowColIndex = RowColIndexTable[CLOUDADDRESS];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CLOUDPORT";
            param.HeaderText = CLOUDPORT;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.CellValue = EasyConnect.Properties.Settings.Default.CloudPortNumber;
            param.IsCellEnabled = false;
            param.RowColIndex = RowColIndexTable[CLOUDPORT];
            Parameters.Add(param.Key, param);
        }
        /// <summary>
        /// getting the defined Stations and Bays in the project configuration
        /// </summary>
        /// <param name="stn"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string isDefaultStationBayExists(Station stn, string tableName)
        {
            // Returns the stored default station or bay name for the node, or an empty string when
            // there is none. Any exception, such as a table that does not yet exist, is swallowed,
            // and callers then treat the result as "no default".
            string retValue = string.Empty;
            try
            {                
                GenericFunctions.createDB(deviceDBFile);
                string conn = "Data source=" + deviceDBFile + ";Version=3;";
                SQLiteConnection sqlcon = GenericFunctions.createConnection(conn);
                string GetStnQuery = string.Empty;

                switch (tableName)
                {
                    case "ConfiguredStations":
                        // Only "ConfiguredStations" and "ConfiguredBays" are handled. For
                        // StationNo 5 this builds "select ConfiguredStations from
                        // ConfiguredStations where NODEID=5 and isDefault='TRUE'".
                        GetStnQuery = "select " + tableName + " from " + tableName + " where NODEID=" + stn.StationNo + " and isDefault='TRUE'";
                        break;
                    case "ConfiguredBays":
                        GetStnQuery = "select " + tableName + " from " + tableName + " where NODEID=" + stn.StationNo + " and isDefault='TRUE'";
                        break;
                }
                DataTable rstTable = GenericFunctions.getDBValues(sqlcon, GetStnQuery);
                // When several rows match, only the first row's first column is used.
                if (rstTable.Rows.Count > 0)
                    retValue = rstTable.Rows[0].ItemArray[0].ToString();
            }
            catch (Exception)
            { }
            return retValue;
        }

        /// <summary>
        /// the UI of event and alarm runtime modify dialog box will be showing these 
        /// header names
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> getColumnList()
        {
            // Returns a new dictionary on each call. The short column keys ON, OFF, HH, LL, L and
            // H are shown as themselves, and three different columns share the caption
            // "Description".
            Dictionary<string, string> columneList = new Dictionary<string, string>();
            columneList.Add(colCHNNAME, "Channel");
            columneList.Add(colNODENAME, "Node");
            columneList.Add(colNAME, "Alias Name");
            columneList.Add(colINSTDATALOGGNG, "Instantaneous");
            columneList.Add(colHISTDATALOGGNG, "Historic");
            columneList.Add(colEVNTDATALOGGNG, "Event");
            columneList.Add(colON, colON);
            columneList.Add(colONDESC, "Description");
            columneList.Add(colOFF, colOFF);
            columneList.Add(colOFFDESC, "Description");
            columneList.Add(colHH, colHH);
            columneList.Add(colLL, colLL);
            columneList.Add(colL, colL);
            columneList.Add(colH, colH);
            columneList.Add(colDESC, "Description");
            return columneList;
        }

        /// <summary>
        /// Perform operation on other parameters specific to  properties
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList">returns the List of parameter based on the changed value</param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Stores the new value on the edited parameter, updates the rows that depend on it,
            // and returns those rows in changedParamList so the grid can redraw them. The method
            // always returns true.
            changedParamList = new List<Parameter>();

            // CellValue gets the display text for the grid, while XmlInnerText keeps the raw value
            // that getDeviceInfo ORs into the mask.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
                
            Parameter hisSampIntrvlParam = (Parameter)Parameters["HISLOGINTR"];
            Parameter evtMaxDataParam = (Parameter)Parameters["EVTMAXDATA"];                
            Parameter maxHistLimitParam = (Parameter)Parameters["MAXHISTLIMIT"];                
            Parameter nodeStationListParam = (Parameter)Parameters["STATIONSLIST"];
            Parameter nodeBayListParam = (Parameter)Parameters["BAYSLIST"];
        
            if (param.Key == "HistoricDataLogging")
            {
                // "2" is the Enable value of HistoricDataLogging; any other value disables the
                // interval row.
                if (newXmlValue == "2")
                    hisSampIntrvlParam.IsCellEnabled = true;
                else
                    hisSampIntrvlParam.IsCellEnabled = false;

                changedParamList.Add(hisSampIntrvlParam);
            }
            if(param.Key == "EventDataLogging")
            {
                // "4" is the Enable value of EventDataLogging; any other value disables the
                // max-entries row.
                if (newXmlValue == "4")
                    evtMaxDataParam.IsCellEnabled = true;
                else
                    evtMaxDataParam.IsCellEnabled = false;
                 changedParamList.Add(evtMaxDataParam);
            }
            if (param.Key == "NODEID")
            {
                Station stn;
                // A non-empty value is passed to devctlr.GetStation, and the three per-node rows
                // load that station's values. The dictionary indexers throw KeyNotFoundException
                // if that station was never registered by InitializeParameters or updateNodeInfo.
                if (newXmlValue != "")
                {
                    maxHistLimitParam.IsCellEnabled = true;
                    stn = devctlr.GetStation(newXmlValue);
                    maxHistLimitParam.XmlInnerText = maxHistLimitParam.CellValue = Convert.ToString(nodehistLimitList[stn]);
                    nodeStationListParam.IsCellEnabled = true;
                    nodeStationListParam.XmlInnerText = nodeStationListParam.CellValue = nodeStationList[stn];
                    nodeBayListParam.IsCellEnabled = true;
                    nodeBayListParam.XmlInnerText = nodeBayListParam.CellValue = nodeBayList[stn];
                }
                else
                {
                    // An empty selection disables and clears all three node-dependent rows.
                    maxHistLimitParam.IsCellEnabled = false;
                    maxHistLimitParam.XmlInnerText = maxHistLimitParam.CellValue = string.Empty;
                    nodeStationListParam.IsCellEnabled = false;
                    nodeStationListParam.XmlInnerText = nodeStationListParam.CellValue = string.Empty;
                    nodeBayListParam.IsCellEnabled = false;
                    nodeBayListParam.XmlInnerText = nodeBayListParam.CellValue = string.Empty;
                }
                // All three rows are reported in either branch, so the grid always refreshes them
                // after a node change.
                changedParamList.Add(maxHistLimitParam);
                changedParamList.Add(nodeStationListParam);
                changedParamList.Add(nodeBayListParam);
            }
            return true;
        }

        /// <summary>
        /// get the Max Historical data limit of each node
        /// </summary>
        /// <returns></returns>
        public Dictionary<Station, int> getNodeHistLimitInfo()
        {            
            // Returns the live dictionary, not a copy, so changes made by callers show up here.
            return nodehistLimitList;
        }

        /// <summary>
        /// Get the Station and Bay descriptive name of each node. 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Dictionary<Station, string> getNodeDescInfo(Parameter param)
        {
            // Returns the live name table for the STATIONSLIST or BAYSLIST row, or null for any
            // other parameter.
            if (param.Key == "STATIONSLIST")
                return nodeStationList;
            else if (param.Key == "BAYSLIST")
                return nodeBayList;
            else
                return null;
        }

        /// <summary>
        /// get the hardware details of the converter
        /// </summary>
        /// <returns></returns>
        public DeviceInfoStruct getDeviceInfo()
        {
            // Collects the current settings into a DeviceInfoStruct.
            Parameter instantaneousParam = (Parameter)Parameters["InstantaneousDataLogging"];
            Parameter histloggingParam = (Parameter)Parameters["HistoricDataLogging"];
            Parameter eventLoggingParam = (Parameter)Parameters["EventDataLogging"];
            int datalogging= 0;
            // ORs the three enable bits. Example: Instantaneous "1", Historic "0" and Event "4"
            // give 5. Non-numeric text makes Convert.ToInt16 throw FormatException.
            datalogging = Convert.ToInt16(instantaneousParam.XmlInnerText) | Convert.ToInt16(histloggingParam.XmlInnerText) | Convert.ToInt16(eventLoggingParam.XmlInnerText);
            Parameter histlogintrParam = (Parameter)Parameters["HISLOGINTR"];
            Parameter evtmaxdataParam = (Parameter)Parameters["EVTMAXDATA"];
            Parameter flashwritedataParam = (Parameter)Parameters["FLASHWRITINTR"];
            Parameter bufferSizeParam = (Parameter)Parameters["BUFFERSIZE"];
            Parameter periodParam = (Parameter)Parameters["PERIOD"];
            Parameter cloudAddrParam = (Parameter)Parameters["CLOUDADDRESS"];
            Parameter cloudPortParam = (Parameter)Parameters["CLOUDPORT"];

            // The numeric fields are parsed from CellValue, the display text, so a non-numeric
            // cell makes this method throw FormatException.
            return new DeviceInfoStruct
            {
                datalogging = datalogging,
                evtmaxdata = Convert.ToInt64(evtmaxdataParam.CellValue),
                histlogintr = Convert.ToInt64(histlogintrParam.CellValue),
                flashwritedata = Convert.ToInt64(flashwritedataParam.CellValue),
                bufferSize = Convert.ToInt32(bufferSizeParam.CellValue),
                period = Convert.ToInt32(periodParam.CellValue),
                cloudAddress = cloudAddrParam.CellValue,
                cloudPORT = Convert.ToInt64(cloudPortParam.CellValue)
            };

        }

        /// <summary>
        /// structure to save the converter hardware specific settings.
        /// </summary>
         public struct DeviceInfoStruct 
        {
            /// <summary>
            /// Bitmask of enabled logging: 1 instantaneous, 2 historic, 4 event.
            /// </summary>
            public int datalogging;
            public long histlogintr;
            public long evtmaxdata;
            public long flashwritedata;
            public int bufferSize;
            public int period;
            public string cloudAddress;
            public long cloudPORT;
        }

        /// <summary>
        /// update the node Details in Events and Alarms Settings
        /// </summary>
        public void updateNodeInfo()
        {
            // Rebuilds the node combo from the current stations. Existing dictionary entries are
            // kept, so names and limits already stored survive the rebuild. Entries for stations
            // that are no longer returned also stay in the dictionaries.
            Parameter NodeIDParam = (Parameter)Parameters["NODEID"];
            Parameter maxHistLimitParam = (Parameter)Parameters["MAXHISTLIMIT"];
            Parameter StationListParams = (Parameter)Parameters["STATIONSLIST"];
            Parameter BayListParams = (Parameter)Parameters["BAYSLIST"];        
            NodeIDParam.DisplayList.Clear();
            // All four rows start disabled and are enabled only if at least one master station is
            // found below.
            NodeIDParam.IsCellEnabled = maxHistLimitParam.IsCellEnabled = StationListParams.IsCellEnabled = BayListParams.IsCellEnabled = false;
            // Repopulate the combo box with the latest stations.
            foreach (Station stn in devctlr.GetAllStations())
            {
                Station stnObj = stn;
                if (stnObj.ElementType == EasyConnect.GlobalData.ElementType.MasterStation)
                {
                    NodeIDParam.IsCellEnabled = true;
                    maxHistLimitParam.IsCellEnabled = true;
                    StationListParams.IsCellEnabled = true;
                    BayListParams.IsCellEnabled = true;
                    if (!NodeIDParam.DisplayList.Contains(new EasyConnect.GlobalData.ComboBoxRange(stnObj.displayName)))
                    {
                        NodeIDParam.DisplayList.Add(new GlobalData.ComboBoxRange(stnObj.displayName));
                        // New stations get the default limit and "Station_N" / "Bay_N" names,
                        // which are written as defaults. Unlike InitializeParameters, this path
                        // does not consult stored defaults in the device DB and does not skip null
                        // display names.
                        if (!nodehistLimitList.ContainsKey(stnObj)) nodehistLimitList.Add(stnObj, 1000);
                        if (!nodeStationList.ContainsKey(stnObj))
                        {
                            nodeStationList.Add(stnObj, "Station_" + stnObj.StationNo);
                            updateStationBayListDB(stnObj, "Station_" + stnObj.StationNo, true, "StationList");
                        }
                        if (!nodeBayList.ContainsKey(stnObj))
                        {
                            nodeBayList.Add(stnObj, "Bay_" + stnObj.StationNo);
                            updateStationBayListDB(stnObj, "Bay_" + stnObj.StationNo, true, BAYS);
                        }
                    }
                }
            }
            // Enabled means at least one master station was added, so DisplayList[0] exists. The
            // first station is selected and its values are loaded.
            if (NodeIDParam.IsCellEnabled)
            {
                NodeIDParam.XmlInnerText = NodeIDParam.CellValue = ((EasyConnect.GlobalData.ComboBoxRange)NodeIDParam.DisplayList[0]).displayText;
                Station stn = devctlr.GetStation(NodeIDParam.CellValue);
                maxHistLimitParam.XmlInnerText = maxHistLimitParam.CellValue = nodehistLimitList[stn].ToString();
                StationListParams.XmlInnerText = StationListParams.CellValue = nodeStationList[stn].ToString();
                BayListParams.XmlInnerText = BayListParams.CellValue = nodeBayList[stn].ToString();                            
            }
            else
            {
                // With no master stations, the dependent rows are cleared, and the node combo
                // keeps whatever value it had.
                maxHistLimitParam.XmlInnerText = maxHistLimitParam.CellValue = string.Empty;
                StationListParams.XmlInnerText = StationListParams.CellValue = string.Empty;              
                BayListParams.XmlInnerText = BayListParams.CellValue = string.Empty;               
            }
        }

        /// <summary>
        /// save station and bay list to DB
        /// </summary>
        /// <param name="stn"></param>
        /// <param name="StationBayName"></param>
        /// <param name="isDefault"></param>
        /// <param name="tableName"></param>
        public void updateStationBayListDB(Station stn, String StationBayName, bool isDefault, string tableName)
        {
            // Writes the name in two places, each only if it is not already there. It goes first
            // to the project-wide list (checked with node number 0), then to the device's
            // configured table keyed by the station number, together with the isDefault flag.
            // Example: station 3, "Bay_3", "Bays" adds "Bay_3" to the project Bays table and a
            // node-3 row to ConfiguredBays.
            GenericFunctions.createDB(projectDBFile);
            string conn = "Data source=" + projectDBFile + ";Version=3;";
            SQLiteConnection sqlcon = GenericFunctions.createConnection(conn);
            EventAlarmConstants.createDBTables(tableName, sqlcon);
            if (EventAlarmConstants.isStationBayExists(tableName, sqlcon, StationBayName, 0) == 0)
            {
                EventAlarmConstants.insertStationBay(tableName, sqlcon, StationBayName);
            }
            GenericFunctions.createDB(deviceDBFile);
            conn = "Data source=" + deviceDBFile + ";Version=3;";
            sqlcon = GenericFunctions.createConnection(conn); 
            // Project and device tables have different names, so the project table name is
            // translated before the device-side write.
            if(tableName== "StationList")
            {
                tableName = "ConfiguredStations";
            }
            if (tableName == BAYS)
                tableName = "ConfiguredBays";

            EventAlarmConstants.createDBTables(tableName, sqlcon);
            if(EventAlarmConstants.isStationBayExists(tableName, sqlcon, StationBayName, (int)stn.StationNo)==0)
            {
                EventAlarmConstants.insertConfiguredStationBay(tableName, sqlcon, StationBayName, isDefault, (int)stn.StationNo);
            }
        }

        /// <summary>
        /// update the cloud settings
        /// </summary>
        public void updateCloudInfo()
        {
            // Only CellValue is refreshed; getDeviceInfo reads CellValue, so it picks up the new
            // address and port.
            Parameter cloudAddrParam = (Parameter)Parameters["CLOUDADDRESS"];
            Parameter cloudPortParam = (Parameter)Parameters["CLOUDPORT"];
            cloudAddrParam.CellValue = EasyConnect.Properties.Settings.Default.CloudAddress;
            cloudPortParam.CellValue = EasyConnect.Properties.Settings.Default.CloudPortNumber;
        }
    }
}
