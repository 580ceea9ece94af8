/*
 * Builds and maintains one configuration row of data logging, event and alarm settings for a
 * gateway point. The settings are kept as keyed Parameter cells on a GenericObject that adds
 * itself to its parent's child list. The constructor stores the logging record and options, lays
 * out column positions, creates the cells for the point's basic type, then fills status
 * descriptions from the event-state database for IEC61850 client stations. Cell values are applied
 * through ModifyParameter, which stores the new value, enables or disables dependent cells by bit
 * masks and returns those cells so the caller can refresh them. Other methods read station, bay
 * and event-state lists from SQLite files and add or remove logging options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using System.Data.SQLite;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.DBManagement;

namespace EasyConnect.EasyConnectObjects.EventsAndAlarms
{
    /// <summary>
    /// One grid row per point. Which cells exist depends on basicType: analog input rows get
    /// threshold and multiplication-factor cells, and digital input and output rows get
    /// state-description cells. Digital inputs also get intermediate and faulty descriptions.
    /// </summary>
    public class DataLoggngRow : GenericObject
    {
        /// <summary>
        /// The logging record the row was built from. updatelogData replaces it, and
        /// ModifyParameter writes only its prepareForCloud field.
        /// </summary>
        public EventAlarmConstants.DataLoggingStruct logData;
        /// <summary>
        /// Drives which keys exist in RowColIndexTable and Parameters. ModifyParameter and both
        /// modifyStatusDescrptn overloads test it again on every call and look up cells that exist
        /// only for the type set at construction.
        /// </summary>
        public BasicTypes basicType = BasicTypes.NULL;
        /// <summary>
        /// Maps each parameter key to its column position. Visible columns get consecutive numbers
        /// from 0 and the rest get -1. Every key that InitializeParameters reads must be present,
        /// or the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Copied from logData.gpID in the constructor and used as the point number when looking up
        /// the station's profile row. updatelogData does not refresh it.
        /// </summary>
        public int pointNum;
        /// <summary>
        /// Shown read-only in the resourceType cell. That cell takes its first text from this
        /// field, while updatelogData later feeds logData.resourceType into the same cell.
        /// </summary>
        public int resourceType = 0;
        public int startUp = 0;
        /// <summary>
        /// Names offered in every status-description combo and checked one by one against the
        /// IEC61850 event-state table. It is enumerated without a null check wherever a digital or
        /// analog row is built or refreshed.
        /// </summary>
        public List<string> eventStates;
        /// <summary>
        /// Each constant serves as both the Parameters key and the header text of its section
        /// heading cell, so changing one changes the other.
        /// </summary>
        private const string HeadingAnalog = "Analog Point";
        private const string HeadingDigital = "Digital Point";
        
        /// <summary>
        /// Set from the constructor's flags. Each one decides whether its option appears in the
        /// dataLoging combo, and the event flag brings in both the event and the alarm option.
        /// </summary>
        private bool isEvent = false;
        private bool isHistoric = false;
        private bool isInstantaneuos = false;
        private bool isRest = false;
        private bool isRestEvents = false;
        /// <summary>
        /// Supplies station lookups by node name and profile rows for a station and point number.
        /// </summary>
        private DeviceController devCntrlr;

        /// <summary>
        /// Entries for the Station and Bay combos. Either may be null, which leaves that combo
        /// empty.
        /// </summary>
        private string[] stationList;
        private string[] bayList;
        private ProjectFileController projctFileCtr = null;
        /// <summary>
        /// Full path of the per-device SQLite file that getStationList and getBayList query, fixed
        /// once in the constructor from the device ID.
        /// </summary>
        private string DeviceStationBayDB=string.Empty;

        /// <summary>
        /// Every field is assigned before InitRowColIndexTable and InitializeParameters run,
        /// because both read basicType, the logging flags, eventStates and the station and bay
        /// lists. parent must be non-null because the row adds itself to its ChildList.
        /// </summary>
        public DataLoggngRow(GenericObject parent,EventAlarmConstants.DataLoggingStruct loggingData,
                                    BasicTypes type,int rsrceType,int startUpval,bool isInstantEnabled, bool isHistoricEnabled,
                                    bool isEventEnabled,DeviceController devCtr,List<string>evStates,  
                                    string[] stnList, string[] bList)
        {
            ElementType = ElementType.EventsAndAlarmsRow;
            Elementkey = KeyGenerator.CreateKey(ElementType);
            Parent = parent;
            logData = loggingData;
            // pointNum is taken from gpID only here. Later records supplied through updatelogData
            // do not change it.
            pointNum = logData.gpID;
            basicType = type;
            resourceType = rsrceType;
            startUp = startUpval;
            isEvent = isEventEnabled;
            isHistoric = isHistoricEnabled;
            isInstantaneuos = isInstantEnabled;
            devCntrlr = devCtr;
            eventStates = evStates;
            stationList = stnList;
            bayList = bList;

            projctFileCtr = ProjectFileController.Instance();
            // The backslash separator is added here. Example: a folder of C:\X for the device
            // gives C:\X\DeviceStationBayList.db.
            this.DeviceStationBayDB = projctFileCtr.GetEventAndAlarmDBFolder(devCntrlr.DevID)+"\\DeviceStationBayList.db";
            Parent.ChildList.Add(this);

            // The column table has to exist before InitializeParameters, which reads an index for
            // every key it creates. Status descriptions are filled last because
            // modifyStatusDescrptn reads and writes the finished cells.
            InitRowColIndexTable();
            InitializeParameters();
            // The station is found by the row's node name. modifyStatusDescrptn acts only when
            // that station uses the IEC61850_Client protocol.
            EasyConnectObjects.Protocols.Station stn = devCntrlr.GetStation(logData.node);     
            modifyStatusDescrptn(stn);
        }

        /// <summary>
        /// Assigns columns in a fixed order, with index++ handing out the next visible position. An
        /// analog input row gets chAliasName 0, nodAliasName 1, tagName 2, mfactor 3, Disc 4,
        /// prepareforCloud 5 and enableEvent 6. A digital row has no mfactor, so Disc is 3,
        /// prepareforCloud 4 and enableEvent 5. Dictionary.Add throws on a repeated key, so each
        /// key may be added only once.
        /// </summary>
        public void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add("chID", -1);
            RowColIndexTable.Add("chAliasName", index++);
            RowColIndexTable.Add("nodAliasName", index++);
            RowColIndexTable.Add("tagName", index++);
            RowColIndexTable.Add("gpID", -1);
            RowColIndexTable.Add("dataLoging", -1);
            // mfactor is numbered before Disc, so adding or moving a visible key shifts every
            // later position.
            if (basicType == BasicTypes.ANALOG_INPUT)
            {
                RowColIndexTable.Add("mfactor",index++);
            }
            RowColIndexTable.Add("Disc", index++);
            RowColIndexTable.Add("stationDesc", -1);
            RowColIndexTable.Add("bayDesc", -1);
            // Heading and state-description keys are added only for digital types, matching the
            // cells InitializeParameters creates. Both methods use the same conditions, and a key
            // missing here makes its index lookup there throw.
            if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
            {
                RowColIndexTable.Add(HeadingDigital, -1);
                RowColIndexTable.Add("digAlm", -1);
                RowColIndexTable.Add("digOnStatDesc", -1);
                RowColIndexTable.Add("digOffStatDesc", -1);
                if (basicType == BasicTypes.DIGITAL_INPUT)
                {
                    RowColIndexTable.Add("digInterStatDesc", -1);
                    RowColIndexTable.Add("digFaultStatDesc", -1);
                }
            }
            // Analog heading, threshold and description keys, all at -1. The heading key is the
            // same constant that labels the heading cell.
            if (basicType == BasicTypes.ANALOG_INPUT)
            {
                RowColIndexTable.Add(HeadingAnalog, -1); 
                RowColIndexTable.Add("anlgAlm", -1);
                RowColIndexTable.Add("anlgHHVal", -1);
                RowColIndexTable.Add("anlgLLVal", -1);
                RowColIndexTable.Add("anlgHVal", -1);
                RowColIndexTable.Add("anlgLVal", -1);
                RowColIndexTable.Add("anlgHHStatDesc", -1);
                RowColIndexTable.Add("anlgLLStatDesc", -1);
                RowColIndexTable.Add("anlgHStatDesc", -1);
                RowColIndexTable.Add("anlgLStatDesc", -1);
            }
            RowColIndexTable.Add("prepareforCloud", index++);
            RowColIndexTable.Add("enableEvent", index++);
            RowColIndexTable.Add("resourceType", -1);
            RowColIndexTable.Add("startUp", -1);

        }
        /// <summary>
        /// Creates one Parameter per key for this row's type and adds it to Parameters under that
        /// key. Each cell keeps two texts: XmlInnerText is the stored value and CellValue is what
        /// the grid shows. For combos with values, GetDisplayValue turns the stored value into
        /// display text. Only dataLoging, Disc and mfactor can start enabled, and ModifyParameter
        /// enables the rest later.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = null;

            param = new Parameter();
            param.Key = "chID";
            param.HeaderText = "Channel ID";
            param.IsHeading = false;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Channel IDs are limited to 0 through 254 by this text-box range.
            param.DisplayList.Add(new TextBoxRange(0, 254));
            param.IsCellEnabled = false;
            param.XmlInnerText = logData.chID.ToString();
            param.CellValue = param.XmlInnerText;
            param.RowColIndex = RowColIndexTable["chID"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "chAliasName";
            param.HeaderText = "Channel";
            param.IsHeading = false;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.XmlInnerText = logData.channel;
            param.CellValue = param.XmlInnerText;
            param.RowColIndex = RowColIndexTable["chAliasName"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "nodAliasName";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.HeaderText = "Node";
            param.IsHeading = false;
            param.IsCellEnabled = false;
            param.XmlInnerText = logData.node;
            param.CellValue = param.XmlInnerText;
            param.RowColIndex = RowColIndexTable["nodAliasName"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "tagName";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.HeaderText = "Tagname";
            param.CellValue = logData.tagname;
            param.IsHeading = false;
            param.IsCellEnabled = false;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable["tagName"];
            Parameters.Add(param.Key, param);

            // The gateway point ID has no visible column (-1) and is never editable.
            param = new Parameter();
            param.Key = "gpID";
            param.HeaderText = "Gateway Point ID";
            param.IsHeading = false;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.CellValue = logData.gpID.ToString();
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable["gpID"];
            Parameters.Add(param.Key, param);

            // The combo values 1, 2, 4 and 8 are distinct bits, so the stored datalogging number
            // is their sum. For example, Instantaneous plus Event logging is stored as 5, and all
            // four options as 15.
            param = new Parameter();
            param.Key = "dataLoging";
            param.HeaderText = "DataLogging";
            param.IsHeading = false;
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            // Only the options enabled for the device are offered, and the event flag brings in
            // Alarm Logging together with Event Data Logging.
            if (isInstantaneuos)
                param.DisplayList.Add(new ComboBoxRange("Instantaneous Data Logging", "1"));
            if (isHistoric)
                param.DisplayList.Add(new ComboBoxRange("Historic Data Logging", "2"));
            if (isEvent)
            {
                param.DisplayList.Add(new ComboBoxRange("Event Data Logging", "4"));
                param.DisplayList.Add(new ComboBoxRange("Alarm Logging", "8"));
            }
            // With no option available the cell is disabled and shows nothing, but XmlInnerText
            // still keeps the stored datalogging number.
            if (param.DisplayList.Count == 0)
            {
                param.IsCellEnabled = false; param.CellValue = string.Empty;
            }
            else
            {
                param.IsCellEnabled = true; param.CellValue = param.GetDisplayValue(logData.datalogging.ToString());
            }
            // XmlInnerText keeps the raw bit mask, such as 5, while CellValue holds its display
            // form.
            param.XmlInnerText = logData.datalogging.ToString();
            param.RowColIndex = RowColIndexTable["dataLoging"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Disc";
            param.HeaderText = "Description";
            param.CellValue = logData.Desc;
            param.IsHeading = false;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable["Disc"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "stationDesc";
            param.HeaderText = "Station";
            param.CellValue = logData.stationDesc;
            param.IsHeading = false;
            // The Station combo is filled from the list passed to the constructor. The stored
            // description is shown as it is, whether or not it appears in the list.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            if (stationList != null)
            {
                foreach (var item in stationList)
                {
                    object value = item;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
            }
             
            // Station and bay both start disabled. ModifyParameter enables them when the event or
            // alarm bit is set in dataLoging.
            param.IsCellEnabled = false;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable["stationDesc"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "bayDesc";
            param.HeaderText = "Bay";
            param.CellValue = logData.bayDesc;
            param.IsHeading = false;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            if (bayList != null)
            {
                foreach (var item in bayList)
                {
                    object value = item;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
            } 

            param.IsCellEnabled = false;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable["bayDesc"];
            Parameters.Add(param.Key, param);

            // The digital section is a heading cell followed by the alarm selector and the status
            // descriptions. Intermediate and faulty descriptions exist only for digital inputs.
            if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
            {
                param = new Parameter();
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = true;
                param.HeaderText = HeadingDigital;
                param.XmlInnerText = string.Empty;
                param.RowColIndex = RowColIndexTable[HeadingDigital];
                // A heading cell has no stored value, so XmlIndex is -1 and XmlNodeName is empty.
                param.XmlIndex = -1;
                param.XmlNodeName = string.Empty;
                param.Key = HeadingDigital;
                Parameters.Add(HeadingDigital, param);

                param = new Parameter();
                param.Key = "digAlm";
                param.HeaderText = "Digital Alarms";
                param.IsHeading = false;
                // Alarm bits are OFF 1, ON 2, Faulty 4 and Intermediate 8. ModifyParameter tests
                // the same bits to enable each matching description. A digital output offers only
                // OFF and ON.
                param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
                param.DisplayList.Add(new ComboBoxRange("OFF", "1"));
                param.DisplayList.Add(new ComboBoxRange("ON", "2"));

                if (basicType == BasicTypes.DIGITAL_INPUT)
                {
                    param.DisplayList.Add(new ComboBoxRange("Faulty", "4"));
                    param.DisplayList.Add(new ComboBoxRange("Intermediate", "8"));
                }
                param.IsCellEnabled = false;
                param.XmlInnerText = logData.digAlarm.ToString();
                param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                    param.RowColIndex = RowColIndexTable["digAlm"];
                    Parameters.Add(param.Key, param);
                
                param = new Parameter();
                param.Key = "digOnStatDesc";
                param.HeaderText = "ON Status Description";
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.COMBOBOX;
                // Every state name becomes a combo option, and the same list is repeated for each
                // status-description cell.
                foreach (string dataValue in eventStates)
                {
                    object value = dataValue;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
                param.IsCellEnabled = false;
                // The stored ON description text is used directly as the shown cell text.
                param.XmlInnerText = logData.digOnStatDesc;
                param.CellValue = param.XmlInnerText;
                    param.RowColIndex = RowColIndexTable["digOnStatDesc"];
                    Parameters.Add(param.Key, param);
                
                param = new Parameter();
                param.Key = "digOffStatDesc";
                param.HeaderText = "OFF Status Description";
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.COMBOBOX;
                foreach (string dataValue in eventStates)
                {
                    object value = dataValue;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
                param.IsCellEnabled = false;
                param.XmlInnerText = logData.digOffStatDesc.ToString();
                param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                    param.RowColIndex = RowColIndexTable["digOffStatDesc"];
                    Parameters.Add(param.Key, param);
               
                if (basicType == BasicTypes.DIGITAL_INPUT)
                {
                    param = new Parameter();
                    param.Key = "digInterStatDesc";
                    param.HeaderText = "Intermediate Status Description";
                    param.IsHeading = false;
                    param.DisplayControl = GridViewControlType.COMBOBOX;
                    foreach (string dataValue in eventStates)
                    {
                        object value = dataValue;
                        param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                    }
                    param.IsCellEnabled = false;
                    param.XmlInnerText = logData.digInterStatDesc.ToString();
                    param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                        param.RowColIndex = RowColIndexTable["digInterStatDesc"];
                        Parameters.Add(param.Key, param);
                    
                    param = new Parameter();
                    param.Key = "digFaultStatDesc";
                    param.HeaderText = "Faulty Status Description";
                    param.IsHeading = false;
                    param.DisplayControl = GridViewControlType.COMBOBOX;
                    foreach (string dataValue in eventStates)
                    {
                        object value = dataValue;
                        param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                    }
                    param.IsCellEnabled = false;
                    param.XmlInnerText = logData.digFaultStatDesc.ToString();
                    param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                        param.RowColIndex = RowColIndexTable["digFaultStatDesc"];
                        Parameters.Add(param.Key, param);
                    
                }
            }
            
            // The analog section holds a heading, the alarm selector, four threshold values and
            // four status descriptions. All of them stay disabled until anlgAlm bits enable them.
            if (basicType == BasicTypes.ANALOG_INPUT)
            {
                param = new Parameter();
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = true;
                param.HeaderText = HeadingAnalog;
                param.XmlInnerText = string.Empty;
                param.RowColIndex = RowColIndexTable[HeadingAnalog];
                param.XmlIndex = -1;
                param.XmlNodeName = string.Empty;
                param.Key = HeadingAnalog;
                Parameters.Add(HeadingAnalog, param);
                

                param = new Parameter();
                param.Key = "anlgAlm";
                param.HeaderText = "Analog Alarms";
                param.IsHeading = false;
                // Alarm bits are HH 1, LL 2, H 4 and L 8. A stored value of 5, for example,
                // selects HH and H.
                param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
                param.DisplayList.Add(new ComboBoxRange("HH Value", "1"));
                param.DisplayList.Add(new ComboBoxRange("LL Value", "2"));
                param.DisplayList.Add(new ComboBoxRange("H Value", "4"));
                param.DisplayList.Add(new ComboBoxRange("L Value", "8"));
                param.IsCellEnabled = false;
                param.XmlInnerText = logData.anlgAlm.ToString();
                param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                    param.RowColIndex = RowColIndexTable["anlgAlm"];
                    Parameters.Add(param.Key, param);
                

                // Threshold values are plain text copied from logData without parsing. Each stays
                // disabled until its level's bit is set in anlgAlm.
                param = new Parameter();
                param.Key = "anlgHHVal";
                param.HeaderText = "HH Value";
                param.CellValue = logData.anlgHHval;
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.XmlInnerText = param.CellValue;
                    param.RowColIndex = RowColIndexTable["anlgHHVal"];
                    Parameters.Add(param.Key, param);
                

                param = new Parameter();
                param.Key = "anlgLLVal";
                param.HeaderText = "LL Value";
                param.CellValue = logData.anlgLLval;
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.XmlInnerText = param.CellValue;
                    param.RowColIndex = RowColIndexTable["anlgLLVal"];
                    Parameters.Add(param.Key, param);
                

                param = new Parameter();
                param.Key = "anlgHVal";
                param.HeaderText = "H Value";
                param.CellValue = logData.anlgHval;
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.XmlInnerText = param.CellValue;
                    param.RowColIndex = RowColIndexTable["anlgHVal"];
                    Parameters.Add(param.Key, param);
                
                param = new Parameter();
                param.Key = "anlgLVal";
                param.HeaderText = "L Value ";
                param.CellValue = logData.anlgLval;
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.XmlInnerText = param.CellValue;
                    param.RowColIndex = RowColIndexTable["anlgLVal"];
                    Parameters.Add(param.Key, param);
                

                param = new Parameter();
                param.Key = "anlgHHStatDesc";
                param.HeaderText = "HH Status Description";
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.COMBOBOX;
                foreach (string dataValue in eventStates)
                {
                    object value = dataValue;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
                param.IsCellEnabled = false;

                param.XmlInnerText = logData.anlgHHStatDesc.ToString();
                param.CellValue =param.GetDisplayValue(param.XmlInnerText);
                    param.RowColIndex = RowColIndexTable["anlgHHStatDesc"];
                    Parameters.Add(param.Key, param);
                
                param = new Parameter();
                param.Key = "anlgLLStatDesc";
                param.HeaderText = "LL Status Description";
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.COMBOBOX;
                foreach (string dataValue in eventStates)
                {
                    object value = dataValue;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
                param.IsCellEnabled = false;
                param.XmlInnerText = logData.anlgLLStatDesc.ToString();
                param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                    param.RowColIndex = RowColIndexTable["anlgLLStatDesc"];
                    Parameters.Add(param.Key, param);
                
                param = new Parameter();
                param.Key = "anlgHStatDesc";
                param.HeaderText = "H Status Description";
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.COMBOBOX;
                foreach (string dataValue in eventStates)
                {
                    object value = dataValue;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
                param.IsCellEnabled = false;

                param.XmlInnerText = logData.anlgHStatDesc.ToString();
                param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                    param.RowColIndex = RowColIndexTable["anlgHStatDesc"];
                    Parameters.Add(param.Key, param);
               
                param = new Parameter();
                param.Key = "anlgLStatDesc";
                param.HeaderText = "L Status Description";
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.COMBOBOX;
                foreach (string dataValue in eventStates)
                {
                    object value = dataValue;
                    param.DisplayList.Add(new ComboBoxRange(value.ToString()));
                }
                param.IsCellEnabled = false;
                param.XmlInnerText = logData.anlgLStatDesc.ToString();
                param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                    param.RowColIndex = RowColIndexTable["anlgLStatDesc"];
                    Parameters.Add(param.Key, param);
               

            }
            // Added after the analog section, but its recorded column position comes from
            // RowColIndexTable, which gives 3 for analog rows, not from this order. It is the only
            // analog-specific cell enabled from the start.
            if (basicType == BasicTypes.ANALOG_INPUT)
            {
                param = new Parameter();
                param.Key = "mfactor";
                param.HeaderText = "Multiplication Factor";
                param.CellValue = logData.mfactor;
                param.IsHeading = false;
                param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
                param.IsCellEnabled = true;
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = RowColIndexTable["mfactor"];
                Parameters.Add(param.Key, param);

            }

            // Displayed as True or False and stored as 1 or 0 through the combo values.
            // Convert.ToBoolean on the stored int is true for any non-zero value, so 2 would also
            // show True.
            param = new Parameter();
            param.Key = "prepareforCloud";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True","1"));
            param.DisplayList.Add(new ComboBoxRange("False","0"));
            param.HeaderText = "prepareforCloud";
            param.CellValue = Convert.ToBoolean(logData.prepareForCloud).ToString();
            param.IsHeading = false;
            param.IsCellEnabled = false;
            // The stored text is derived from the display text through GetXmlValue rather than
            // taken from the raw number.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable["prepareforCloud"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "enableEvent";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.HeaderText = "enableEvent";
            // Uses the same True/False mapping as prepareforCloud, but ModifyParameter stores
            // edits to it only in the cell, not in logData.
            param.CellValue = Convert.ToBoolean(logData.enableEvent).ToString();
            param.IsHeading = false;
            param.IsCellEnabled = false;
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable["enableEvent"];
            Parameters.Add(param.Key, param);

            // resourceType and startUp come from the constructor arguments, have no visible column
            // (-1) and are never made editable here.
            param = new Parameter();
            param.Key = "resourceType";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.HeaderText = "resourceType";
            param.CellValue = resourceType.ToString();
            param.IsHeading = false;
            param.IsCellEnabled = false;
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable["resourceType"];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "startUp";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.HeaderText = "startUp";
            param.CellValue = startUp.ToString();
            param.IsHeading = false;
            param.IsCellEnabled = false;
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable["startUp"];
            Parameters.Add(param.Key, param);

        }

        /// <summary>
        /// Replaces the logging record and pushes its values into the cells through ModifyParameter
        /// in INSERT mode, so the same enable and disable rules apply as for a cell edit. The
        /// changed-cell lists returned by those calls are not used here.
        /// </summary>
        public void updatelogData(EventAlarmConstants.DataLoggingStruct loggingData)
        {
            logData = loggingData;
            List<Parameter> paramList = new List<Parameter>();
            Parameter paramT;
            // With ParamValues present, each key is applied in the order the collection yields
            // them, and keys whose lookup gives null are skipped. A dataLoging entry disables the
            // status and threshold cells, and only a later digAlm or anlgAlm entry re-enables
            // them, so that order decides the final enabled state.
            if (logData.ParamValues != null)
            {
                foreach (string key in logData.ParamValues.Keys)
                {
                    paramList.Clear();
                    paramT = (Parameter)Parameters[key];
                    if (paramT != null)
                        ModifyParameter(paramT, logData.ParamValues[key].ToString(), out paramList,UpdateType.INSERT);
                }
            }
                else 
            {
                // Without ParamValues, a fixed set of fields is applied: channel, node, tagname,
                // datalogging, prepareForCloud, enableEvent and resourceType. Descriptions, alarm
                // selectors and thresholds keep their current cells.
                paramList.Clear();
                paramT = (Parameter)Parameters["chAliasName"];
                if(paramT!=null)
                ModifyParameter(paramT, logData.channel, out paramList,UpdateType.INSERT);

                paramList.Clear();
                paramT = (Parameter)Parameters["nodAliasName"];
                if (paramT != null)
                ModifyParameter(paramT, logData.node, out paramList,UpdateType.INSERT);

                paramList.Clear();
                paramT = (Parameter)Parameters["tagName"];
                if (paramT != null)
                ModifyParameter(paramT, logData.tagname, out paramList,UpdateType.INSERT);

                paramList.Clear();
                // Applying datalogging runs the dependent-cell cascade in ModifyParameter, which
                // leaves the status and threshold cells disabled.
                paramT = (Parameter)Parameters["dataLoging"];
                if (paramT != null)
                ModifyParameter(paramT, logData.datalogging.ToString(), out paramList,UpdateType.INSERT);

                paramList.Clear();
                paramT = (Parameter)Parameters["prepareforCloud"];
                // This call also writes prepareForCloud back into logData, with the value the new
                // record already holds.
                if (paramT != null)
                ModifyParameter(paramT, logData.prepareForCloud.ToString(), out paramList,UpdateType.INSERT);

                paramList.Clear();
                paramT = (Parameter)Parameters["enableEvent"];
                if (paramT != null)
                ModifyParameter(paramT, logData.enableEvent.ToString(), out paramList,UpdateType.INSERT);

                paramList.Clear();
                paramT = (Parameter)Parameters["resourceType"];
                if (paramT != null)
                ModifyParameter(paramT, logData.resourceType.ToString(), out paramList,UpdateType.INSERT);
            }
        }

        public EventAlarmConstants.DataLoggingStruct getLogData()
        {
            return logData;
        }
        
        /// <summary>
        /// A point counts as configured when any logging bit is set or it is prepared for cloud.
        /// For example, datalogging 0 with prepareForCloud 1 returns true, and both 0 returns
        /// false. ModifyParameter updates logData only for prepareForCloud, so dataLoging edits do
        /// not change this result until updatelogData supplies a new record.
        /// </summary>
        public bool isDataConfigured()
        {
            EventAlarmConstants.DataLoggingStruct logData = getLogData();
            if (logData.datalogging > 0  || logData.prepareForCloud >0)
                return true;
            else return false;        
        }

        /// <summary>
        /// Reads every EventState value from the ConfiguredStates table of EventStates.db in the
        /// application's startup folder. It returns them in the order the query gives, and an empty
        /// table gives an empty list.
        /// </summary>
        public List<string> getEventStates()
        {
            List<string> data = new List<string>();
            string strEventDataBasePath = System.Windows.Forms.Application.StartupPath + "\\EventStates.db";
            string strEventConnectionstr = "Data Source=" + strEventDataBasePath + ";Version=3;";
            SQLiteConnection Evtconnection = GenericFunctions.createConnection(strEventConnectionstr);
            string Evtquery = "select EventState from ConfiguredStates";
            System.Data.DataTable EvdataTable = GenericFunctions.getDBValues(Evtconnection, Evtquery);
            if (EvdataTable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in EvdataTable.Rows)
                {
                    // Only the first column of each row is used, converted with ToString.
                    data.Add(dr.ItemArray[0].ToString());
                }
            }
            return data;
        }

        /// <summary>
        /// Applies a new stored value to one cell and reports which other cells had their enabled
        /// state reset. dataLoging, digAlm and anlgAlm have dependent cells, and prepareforCloud
        /// also updates logData. Every call, whatever the key, ends by storing newXmlValue and its
        /// display text on param.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // All dependent cells are fetched up front, including some that do not exist for this
            // row's type. Each is used only under the basicType test for which it exists.
            if (param.Key == "dataLoging")
            {
                Parameter parmAlias = (Parameter)Parameters["Disc"];
                Parameter parmStation = (Parameter)Parameters["stationDesc"];
                Parameter parmBay = (Parameter)Parameters["bayDesc"];
                Parameter parmDigAlarm = (Parameter)Parameters["digAlm"];
                Parameter parmDigOnStatDesc = (Parameter)Parameters["digOnStatDesc"];
                Parameter parmDigOffStatDesc = (Parameter)Parameters["digOffStatDesc"];
                Parameter parmDigInterStatDesc = (Parameter)Parameters["digInterStatDesc"];
                Parameter parmDigFaultStatDesc = (Parameter)Parameters["digFaultStatDesc"];

                Parameter parmAnlgAlarm = (Parameter)Parameters["anlgAlm"];
                Parameter parmanlgHHStatDesc = (Parameter)Parameters["anlgHHStatDesc"];
                Parameter parmanlgHHVal = (Parameter)Parameters["anlgHHVal"];
                Parameter parmanlgHStatDesc = (Parameter)Parameters["anlgHStatDesc"];
                Parameter parmanlgHVal = (Parameter)Parameters["anlgHVal"];
                Parameter parmanlgLLStatDesc = (Parameter)Parameters["anlgLLStatDesc"];
                Parameter parmanlgLLVal = (Parameter)Parameters["anlgLLVal"];
                Parameter parmanlgLStatDesc = (Parameter)Parameters["anlgLStatDesc"];
                Parameter parmanlgLVal = (Parameter)Parameters["anlgLVal"];
                Parameter parmMfactor = (Parameter)Parameters["mfactor"];

                // Everything is first reset to disabled: station, bay, alarm selectors, status
                // descriptions and thresholds. Disc is not disabled here and is only ever enabled
                // below.
                parmStation.IsCellEnabled = parmBay.IsCellEnabled = false;
                if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
                {
                    parmDigAlarm.IsCellEnabled = parmDigOnStatDesc.IsCellEnabled = parmDigOffStatDesc.IsCellEnabled = false;
                    if (basicType == BasicTypes.DIGITAL_INPUT)
                    {
                        parmDigInterStatDesc.IsCellEnabled = parmDigFaultStatDesc.IsCellEnabled = false;
                    }
                }
                if (basicType == BasicTypes.ANALOG_INPUT)
                {
                    parmAnlgAlarm.IsCellEnabled = parmanlgHHStatDesc.IsCellEnabled = parmanlgHHVal.IsCellEnabled = parmanlgHStatDesc.IsCellEnabled = parmanlgHVal.IsCellEnabled = parmanlgLLStatDesc.IsCellEnabled = parmanlgLLVal.IsCellEnabled = parmanlgLStatDesc.IsCellEnabled = parmanlgLVal.IsCellEnabled = false;
                }
                // The multiplication factor stays editable for analog rows whatever logging is
                // chosen, and it is always reported as changed.
                if (basicType == BasicTypes.ANALOG_INPUT)
                {
                    parmMfactor.IsCellEnabled = true;
                    changedParamList.Add(parmMfactor);
                }
                    // An empty value is treated as 0. Since 0 matches no branch, all dependents
                    // stay disabled and 0 is stored.
                    if (string.IsNullOrEmpty(newXmlValue))
                        newXmlValue = "0";
                    // Values 1 to 3 carry only the instantaneous and historic bits, so no event or
                    // alarm setting applies and those cells stay disabled.
                    if (newXmlValue == "1" || newXmlValue == "2" || newXmlValue == "3")
                    {
                        parmStation.IsCellEnabled = parmBay.IsCellEnabled = false;
                        if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
                            parmDigAlarm.IsCellEnabled = false;
                        if (basicType == BasicTypes.ANALOG_INPUT)
                            parmAnlgAlarm.IsCellEnabled = false;
                    }
                    else if (newXmlValue == "4" || newXmlValue == "5" || newXmlValue == "6" || newXmlValue == "7")
                    {
                        // Values 4 to 7 include the event bit 4, so Disc, station, bay and the
                        // alarm selector become editable. For example, instantaneous plus event
                        // gives 5 and lands here.
                        parmAlias.IsCellEnabled = parmStation.IsCellEnabled = parmBay.IsCellEnabled = true;
                        if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
                        {
                            parmDigAlarm.IsCellEnabled = true;
                        }
                        if (basicType == BasicTypes.ANALOG_INPUT)
                        {
                            parmAnlgAlarm.IsCellEnabled = true;
                        }
                    }
                    else if (!string.IsNullOrEmpty(newXmlValue) && Convert.ToInt32(newXmlValue) >= 8)
                    {
                        // Any value of 8 or more carries the alarm-logging bit and enables the
                        // same cells as the event range, so 8, 12 and 15 behave alike. Non-numeric
                        // text makes Convert.ToInt32 throw FormatException, and negative numbers
                        // match no branch.
                        parmAlias.IsCellEnabled = parmStation.IsCellEnabled = parmBay.IsCellEnabled = true;
                        if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
                        {
                            parmDigAlarm.IsCellEnabled = true;
                        }
                        if (basicType == BasicTypes.ANALOG_INPUT)
                        {
                            parmAnlgAlarm.IsCellEnabled = true;
                        }
                    }
                    // Even after the alarm selector is enabled, its dependent cells stay disabled
                    // until a later digAlm or anlgAlm value turns them on. The list names every
                    // cell whose state may have changed so the caller can redraw them.
                    changedParamList.Add(parmAlias);
                    changedParamList.Add(parmStation);
                    changedParamList.Add(parmBay);

                    if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
                    {
                        changedParamList.Add(parmDigAlarm);
                        changedParamList.Add(parmDigOnStatDesc);
                        changedParamList.Add(parmDigOffStatDesc);
                        if (basicType == BasicTypes.DIGITAL_INPUT)
                        {
                            changedParamList.Add(parmDigInterStatDesc);
                            changedParamList.Add(parmDigFaultStatDesc);
                        }
                    }

                    if (basicType == BasicTypes.ANALOG_INPUT)
                    {
                        changedParamList.Add(parmAnlgAlarm);
                        changedParamList.Add(parmanlgHHStatDesc);
                        changedParamList.Add(parmanlgHHVal);
                        changedParamList.Add(parmanlgHStatDesc);
                        changedParamList.Add(parmanlgHVal);
                        changedParamList.Add(parmanlgLLStatDesc);
                        changedParamList.Add(parmanlgLLVal);
                        changedParamList.Add(parmanlgLStatDesc);
                        changedParamList.Add(parmanlgLVal);                        
                    }
               
            }

            // Digital alarm bits enable their matching descriptions: bit 2 ON and bit 1 OFF, plus
            // bit 8 Intermediate and bit 4 Faulty for inputs. For example, 3 enables ON and OFF,
            // and 12 on a digital input enables only Intermediate and Faulty.
            if (param.Key == "digAlm")
            {
                Parameter parmDigOnStatDesc = (Parameter)Parameters["digOnStatDesc"];
                Parameter parmDigOffStatDesc = (Parameter)Parameters["digOffStatDesc"];
                Parameter parmDigInterStatDesc = (Parameter)Parameters["digInterStatDesc"];
                Parameter parmDigFaultStatDesc = (Parameter)Parameters["digFaultStatDesc"];

                // All descriptions are reset first, so clearing a bit disables its description.
                parmDigOnStatDesc.IsCellEnabled = parmDigOffStatDesc.IsCellEnabled = false;
                if (basicType == BasicTypes.DIGITAL_INPUT)
                    parmDigInterStatDesc.IsCellEnabled = parmDigFaultStatDesc.IsCellEnabled = false;
                if (string.IsNullOrEmpty(newXmlValue))
                    newXmlValue = "0";
                else
                {
                    // The station is looked up before the bit tests because, after them, it
                    // decides whether the descriptions are refilled from the IEC61850 table.
                    EasyConnectObjects.Protocols.Station stn = devCntrlr.GetStation(logData.node);

                    if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x02))
                    {
                        parmDigOnStatDesc.IsCellEnabled = true;
                    }
                    if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x01))
                    {
                        parmDigOffStatDesc.IsCellEnabled = true;
                    }
                    if (basicType == BasicTypes.DIGITAL_INPUT)
                    {
                        if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x08))
                        {
                            parmDigInterStatDesc.IsCellEnabled = true;
                        }
                        if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x04))
                        {
                            parmDigFaultStatDesc.IsCellEnabled = true;
                        }
                        
                    }
                    // For IEC61850 client stations, the descriptions are refilled from the
                    // event-state database whenever a non-empty alarm value is applied.
                    if (stn.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
                    {
                        modifyStatusDescrptn(stn);
                    }

                }
                changedParamList.Add(parmDigOnStatDesc);
                changedParamList.Add(parmDigOffStatDesc);
                if (basicType == BasicTypes.DIGITAL_INPUT)
                {
                    changedParamList.Add(parmDigInterStatDesc);
                    changedParamList.Add(parmDigFaultStatDesc);
                }
            }

            // Each analog alarm bit enables both the status description and the threshold value of
            // one level: 1 HH, 2 LL, 4 H and 8 L. For example, 10 enables LL and L. Rows that are
            // not analog inputs change nothing here apart from the final store.
            if (param.Key == "anlgAlm")
            {
                Parameter parmanlgHHStatDesc = (Parameter)Parameters["anlgHHStatDesc"];
                Parameter parmanlgHHVal = (Parameter)Parameters["anlgHHVal"];
                Parameter parmanlgHStatDesc = (Parameter)Parameters["anlgHStatDesc"];
                Parameter parmanlgHVal = (Parameter)Parameters["anlgHVal"];
                Parameter parmanlgLLStatDesc = (Parameter)Parameters["anlgLLStatDesc"];
                Parameter parmanlgLLVal = (Parameter)Parameters["anlgLLVal"];
                Parameter parmanlgLStatDesc = (Parameter)Parameters["anlgLStatDesc"];
                Parameter parmanlgLVal = (Parameter)Parameters["anlgLVal"];

                if (basicType == BasicTypes.ANALOG_INPUT)
                {
                    parmanlgHHStatDesc.IsCellEnabled = parmanlgHHVal.IsCellEnabled = parmanlgHStatDesc.IsCellEnabled = parmanlgHVal.IsCellEnabled = parmanlgLLStatDesc.IsCellEnabled = parmanlgLLVal.IsCellEnabled = parmanlgLStatDesc.IsCellEnabled = parmanlgLVal.IsCellEnabled = false;

                    // An empty value is stored as 0, which leaves all eight cells disabled.
                    if (string.IsNullOrEmpty(newXmlValue))
                        newXmlValue = "0";
                    else
                    {
                        if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x01))
                        {
                            parmanlgHHStatDesc.IsCellEnabled = true;
                            parmanlgHHVal.IsCellEnabled = true;
                        }
                        if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x02))
                        {
                            parmanlgLLStatDesc.IsCellEnabled = true;
                            parmanlgLLVal.IsCellEnabled = true;
                        }
                        if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x04))
                        {
                            parmanlgHStatDesc.IsCellEnabled = true;
                            parmanlgHVal.IsCellEnabled = true;
                        }
                        if (Convert.ToBoolean(Convert.ToInt32(newXmlValue) & 0x08))
                        {
                            parmanlgLStatDesc.IsCellEnabled = true;
                            parmanlgLVal.IsCellEnabled = true;
                        }
                    }
                    // All eight cells are reported whether or not their state changed.
                    changedParamList.Add(parmanlgHHStatDesc);
                    changedParamList.Add(parmanlgHStatDesc);
                    changedParamList.Add(parmanlgLLStatDesc);
                    changedParamList.Add(parmanlgLStatDesc);
                    changedParamList.Add(parmanlgLVal);
                    changedParamList.Add(parmanlgLLVal);
                    changedParamList.Add(parmanlgHVal);
                    changedParamList.Add(parmanlgHHVal);
                }
            }
            // prepareforCloud is the only key written back into logData, as an integer.
            // Non-numeric text throws FormatException.
            if (param.Key == "prepareforCloud")
            {
                logData.prepareForCloud =Convert.ToInt32(newXmlValue);
            }
            // Every key, including those with dependents, ends here: the display text is derived
            // from the new stored value, and the method returns true whenever it gets this far.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Works only for IEC61850 client stations and picks each status description from the
        /// event-state database. Using the DATA text of the station's profile row for this point,
        /// every name in eventStates is checked against DB61850EventStates for each level. Names
        /// with no match leave the cell as it was, and another protocol or a missing profile row
        /// changes nothing.
        /// </summary>
        public void modifyStatusDescrptn(EasyConnectObjects.Protocols.Station stn)
        {
            if (stn.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
            {
                string strEventDataBasePath = System.Windows.Forms.Application.StartupPath + "\\EventStates.db";
                string strEventConnectionstr = "Data Source=" + strEventDataBasePath + ";Version=3;";
                SQLiteConnection Evtconnection = GenericFunctions.createConnection(strEventConnectionstr);
                EasyConnectObjects.Protocols.Row row = devCntrlr.getProfileRow(stn, pointNum);
                if (row != null)
                {
                    // The four query arguments are the state name, this DATA text, the level and
                    // the type. The level and type strings must match the stored rows exactly as
                    // written here.
                    string Data = ((Parameter)row.Parameters["DATA"]).XmlInnerText;

                    if (basicType == BasicTypes.ANALOG_INPUT)
                    {
                        Parameter parmHHStatDesc = (Parameter)Parameters["anlgHHStatDesc"];
                        Parameter parmHStatDesc = (Parameter)Parameters["anlgHStatDesc"];
                        Parameter parmLLStatDesc = (Parameter)Parameters["anlgLLStatDesc"];
                        Parameter parmLStatDesc = (Parameter)Parameters["anlgLStatDesc"];

                        // The loop does not stop at the first match, so if several names match one
                        // level, the last one in eventStates order is kept.
                        foreach (string datVal in eventStates)
                        {
                            string val = datVal;
                            object[] data = { val, Data, "HH", "ANALOG_INPUT" };
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmHHStatDesc.CellValue = val;
                            }
                            data[2] = "H";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmHStatDesc.CellValue = val;
                            }
                            data[2] = "LL";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmLLStatDesc.CellValue = val;

                            }
                            data[2] = "L";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmLStatDesc.CellValue = val;

                            }
                        }
                        // Analog descriptions are pushed through ModifyParameter so that their
                        // stored text follows the chosen display text. The digital blocks below
                        // set only CellValue.
                        List<Parameter> changedParamList = new List<Parameter>();
                        ModifyParameter(parmHHStatDesc, parmHHStatDesc.CellValue, out changedParamList, UpdateType.INSERT);
                        changedParamList.Clear();
                            ModifyParameter(parmHStatDesc, parmHStatDesc.CellValue, out changedParamList,UpdateType.INSERT);
                        changedParamList.Clear();
                            ModifyParameter(parmLLStatDesc, parmLLStatDesc.CellValue, out changedParamList,UpdateType.INSERT);
                        changedParamList.Clear();
                            ModifyParameter(parmLStatDesc, parmLStatDesc.CellValue, out changedParamList,UpdateType.INSERT);
                    }
                    // ON and OFF are searched with the DIGITAL OUTPUT type string for both inputs
                    // and outputs.
                    if (basicType == BasicTypes.DIGITAL_OUTPUT || basicType == BasicTypes.DIGITAL_INPUT)
                    {
                        Parameter parmonStat = (Parameter)Parameters["digOnStatDesc"];
                        Parameter parmoffStat = (Parameter)Parameters["digOffStatDesc"];
                        foreach (string datVal in eventStates)
                        {
                            string val = datVal;
                            object[] data = { val, Data, "ON", "DIGITAL OUTPUT" };
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmonStat.CellValue = val;
                            }
                            data[2] = "OFF";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmoffStat.CellValue = val;
                            }
                        }
                    }
                    // Digital inputs also get Intermediate and Faulty descriptions, searched with
                    // the INTER and FAULTY levels.
                    if (basicType == BasicTypes.DIGITAL_INPUT)
                    {
                        Parameter parmInter = (Parameter)Parameters["digInterStatDesc"];
                        Parameter parmFaultyStat = (Parameter)Parameters["digFaultStatDesc"];
                        foreach (string datVal in eventStates)
                        {
                            string val = datVal;
                            object[] data = { val, Data, "INTER", "DIGITAL INPUT" };
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmInter.CellValue = val;
                            }
                            data[2] = "FAULTY";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                parmFaultyStat.CellValue = val;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Finds the same IEC61850 status descriptions as the other overload but returns them
        /// instead of changing any cell. Keys are the description parameter keys for this row's
        /// type, each preset to an empty string and replaced by the last matching state name. A
        /// missing station, another protocol or no profile row gives an empty Hashtable, and a
        /// digital input gets all four digital keys.
        /// </summary>
        public Hashtable modifyStatusDescrptn()
        {
            EasyConnectObjects.Protocols.Station stn = devCntrlr.GetStation(logData.node);
            Hashtable Validvalues = new Hashtable();
            // A null station is tested before its protocol is read, so the empty table is returned
            // for it.
            if (stn != null && stn.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
            {
                string strEventDataBasePath = System.Windows.Forms.Application.StartupPath + "\\EventStates.db";
                string strEventConnectionstr = "Data Source=" + strEventDataBasePath + ";Version=3;";
                SQLiteConnection Evtconnection = GenericFunctions.createConnection(strEventConnectionstr);
                EasyConnectObjects.Protocols.Row row = devCntrlr.getProfileRow(stn, pointNum);
                if (row != null)
                {
                    string Data = ((Parameter)row.Parameters["DATA"]).XmlInnerText;

                    if (basicType == BasicTypes.ANALOG_INPUT)
                    {
                        string datHH = string.Empty;
                        string datH = string.Empty;
                        string datLL = string.Empty;
                        string datL = string.Empty;
                        // Keys are seeded before searching so that a level with no match is
                        // present with an empty value rather than absent.
                        Validvalues.Add("anlgHHStatDesc", string.Empty);
                        Validvalues.Add("anlgHStatDesc", string.Empty);
                        Validvalues.Add("anlgLLStatDesc", string.Empty);
                        Validvalues.Add("anlgLStatDesc", string.Empty);
                        foreach (string datVal in eventStates)
                        {
                            string val = datVal;
                            object[] data = { val, Data, "HH", "ANALOG_INPUT" };
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datHH = val;
                                Validvalues["anlgHHStatDesc"] = datHH;
                            }
                            data[2] = "H";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datH = val;
                                Validvalues["anlgHStatDesc"] = datH;
                            }
                            data[2] = "LL";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datLL = val;
                                Validvalues["anlgLLStatDesc"] = datLL;

                            }
                            data[2] = "L";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datL = val;
                                Validvalues["anlgLStatDesc"] = datL;

                            }
                        }
                    }
                    if (basicType == BasicTypes.DIGITAL_OUTPUT || basicType == BasicTypes.DIGITAL_INPUT)
                    {
                        string datOn = string.Empty;
                        string datOff = string.Empty;
                        Validvalues.Add("digOnStatDesc", string.Empty);
                        Validvalues.Add("digOffStatDesc", string.Empty);
                        foreach (string datVal in eventStates)
                        {
                            string val = datVal;
                            object[] data = { val, Data, "ON", "DIGITAL OUTPUT" };
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datOn = val;
                                Validvalues["digOnStatDesc"] = datOn;
                            }
                            data[2] = "OFF";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datOff = val;
                                Validvalues["digOffStatDesc"] = datOff;
                            }
                        }
                    }
                    if (basicType == BasicTypes.DIGITAL_INPUT)
                    {
                        string datInter = string.Empty;
                        string datFaulty = string.Empty;
                        // Hashtable.Add throws on a duplicate key. These keys differ from the ON
                        // and OFF keys added above, so a digital input can hold all four.
                        Validvalues.Add("digInterStatDesc", string.Empty);
                        Validvalues.Add("digFaultStatDesc", string.Empty);
                        foreach (string datVal in eventStates)
                        {
                            string val = datVal;
                            object[] data = { val, Data, "INTER", "DIGITAL INPUT" };
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datInter = val;
                                Validvalues["digInterStatDesc"] = datInter;
                            }
                            data[2] = "FAULTY";
                            if (EventAlarmConstants.isEventExists("DB61850EventStates", Evtconnection, data) > 0)
                            {
                                datFaulty = val;
                                Validvalues["digFaultStatDesc"] = datFaulty;
                            }
                        }
                    }
                }
            }
            return Validvalues;
        }

        /// <summary>
        /// modify the displaylist for tht param datalogging
        /// </summary>
        /// <param name="isEnabled">if true enable the types and if false disable the type</param>
        ///  <param name="param">which types need to enable or disable</param>
        public void modifydataloggingParam(bool isEnabled, Parameter param)
        {
            // Only three setting keys are recognised, and any other key leaves the combo
            // unchanged. Enabling turns the cell on and adds the option if missing, and the event
            // setting handles Event Data Logging (4) and Alarm Logging (8) together. Disabling
            // removes the options but leaves IsCellEnabled as it is, even if the list ends up
            // empty.
            Parameter paramDevice = (Parameter)Parameters["dataLoging"];
            ComboBoxRange range = default(ComboBoxRange);
            if (param.Key == "InstantaneousDataLogging")
            {
                if (isEnabled)
                {
                    paramDevice.IsCellEnabled = true;
                    range = new ComboBoxRange("Instantaneous Data Logging", "1");
                    // Contains and Remove compare against newly built ComboBoxRange objects. They
                    // find an existing entry only if ComboBoxRange equality treats the same text
                    // and value as equal.
                    if (!paramDevice.DisplayList.Contains(range))
                    {
                        paramDevice.DisplayList.Add(new ComboBoxRange("Instantaneous Data Logging", "1"));
                    }
                }
                else
                {
                    paramDevice.DisplayList.Remove(new ComboBoxRange("Instantaneous Data Logging", "1"));
                }
            }
            if (param.Key == "HistoricDataLogging")
            {
                if (isEnabled)
                {
                    paramDevice.IsCellEnabled = true;
                    range = new ComboBoxRange("Historic Data Logging", "2");
                    if (!paramDevice.DisplayList.Contains(range))
                    {
                        paramDevice.DisplayList.Add(new ComboBoxRange("Historic Data Logging", "2"));
                    }
                }
                else
                {
                    paramDevice.DisplayList.Remove(new ComboBoxRange("Historic Data Logging", "2"));
                }
            }
            if (param.Key == "EventDataLogging")
            {
                if (isEnabled)
                {
                    paramDevice.IsCellEnabled = true;
                    range = new ComboBoxRange("Event Data Logging", "4");
                    if (!paramDevice.DisplayList.Contains(range))
                    {
                        paramDevice.DisplayList.Add(range);
                    }
                    range = new ComboBoxRange("Alarm Logging", "8");
                    if (!paramDevice.DisplayList.Contains(range))
                    {
                        paramDevice.DisplayList.Add(range);
                    }
                }
                else
                {
                    paramDevice.DisplayList.Remove(new ComboBoxRange("Event Data Logging", "4"));
                    paramDevice.DisplayList.Remove(new ComboBoxRange("Alarm Logging", "8"));
                }
            }
        }

        /// <summary>
        /// Returns the configured station names for this row's node from the ConfiguredStations
        /// table of the per-device database, filtered by the station's number. It returns null when
        /// the node is null or no rows match, not an empty array.
        /// </summary>
        public string[] getStationList()
        {
            if (logData.node != null)
            {
                string[] data = null;
                EasyConnectObjects.Protocols.Station stn = devCntrlr.GetStation(logData.node);
                string strDataBasePath = DeviceStationBayDB;
                string strConnectionstr = "Data source=" + strDataBasePath + ";Version=3;";

                SQLiteConnection connection = GenericFunctions.createConnection(strConnectionstr);
                // The station number is appended to the query text as the NODEID filter.
                string query = "select ConfiguredStations from ConfiguredStations where NODEID="+stn.StationNo;
                System.Data.DataTable dataTable = GenericFunctions.getDBValues(connection, query);
                // InitializeParameters accepts a null list and leaves the Station or Bay combo
                // empty.
                if (dataTable.Rows.Count > 0)
                {
                    data = new string[dataTable.Rows.Count];
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        // Only the first column of each row is kept, in the order the query
                        // returns them.
                        data[i]= dataTable.Rows[i].ItemArray[0].ToString();
                    }
                    return data;
                }
            }
            return null;            
        }

        /// <summary>
        /// Works like getStationList but reads the ConfiguredBays table. It returns null for a null
        /// node or when no rows match.
        /// </summary>
        public string[] getBayList()
        {
            if (logData.node != null)
            {
                string[] data = null;
                EasyConnectObjects.Protocols.Station stn = devCntrlr.GetStation(logData.node);
                string strDataBasePath = DeviceStationBayDB;
                string strConnectionstr = "Data source=" + strDataBasePath + ";Version=3;";

                SQLiteConnection connection = GenericFunctions.createConnection(strConnectionstr);
                string query = "select ConfiguredBays from ConfiguredBays where NODEID=" + stn.StationNo;
                System.Data.DataTable dataTable = GenericFunctions.getDBValues(connection, query);
                if (dataTable.Rows.Count > 0)
                {
                    data = new string[dataTable.Rows.Count];
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        data[i] = dataTable.Rows[i].ItemArray[0].ToString();
                    }
                    return data;
                }
            }
            return null;
        }

        public void SaveChanges(Parameter param, bool status,int typeValue)
        {

        }
    }
}
