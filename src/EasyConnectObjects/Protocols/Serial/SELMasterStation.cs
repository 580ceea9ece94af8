/*
 * Models one master station of a serial protocol within a project tree and drives its parameter
 * grid. The constructor attaches the station to its parent, builds a table of grid column
 * positions, and then creates every station parameter with its default display text, stored value,
 * control type and XML node name. The table has to exist first because each parameter looks up its
 * position there. ModifyParameter applies one edited value, then cascades enabled states and
 * dependent values to related parameters and hands those back so the caller can refresh them. The
 * other overrides create the default special rows, reject duplicate rows by throwing, list the
 * data files offered for selection, and group rows by message type for auto-mapping.
 */
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class SELMasterStation : Station
    {
        /// <summary>
        /// Key of the data file parameter. File, FillParameterDisplayList and ModifyParameter all
        /// find that parameter through this string, so it has to match the key given to it in
        /// InitializeParameters.
        /// </summary>
        public static string P_DATAFILE = "DATAFILE";
        /// <summary>
        /// Maps each parameter key to its grid column position. InitializeParameters reads it for
        /// every parameter it creates, so a key missing here makes that lookup throw
        /// KeyNotFoundException. Keys not placed in a column carry -1.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Recomputed on every read: the device ID is taken from this station's element key and
        /// passed, with the protocol type, to the project file controller to get the protocol file
        /// folder. It therefore depends on Elementkey and ProtocolType already being set.
        /// </summary>
        public string FileDir
        {
            get
            {
                string projFileName = GlobalData.KeyGenerator.GetDeviceID(Elementkey);
                return DBManagement.ProjectFileController.Instance().GetProtocolFileFolder(projFileName, ProtocolType);
            }
        }

        /// <summary>
        /// Joins the folder and the data file name with a backslash, e.g. a folder "C:\Work\Dev1"
        /// and a stored name "map.txt" give "C:\Work\Dev1\map.txt". While no data file is chosen
        /// the stored name is empty, so the result is just the folder followed by a backslash.
        /// </summary>
        public string File
        {
            get
            {
                return FileDir + "\\" + ((Parameter)Parameters[P_DATAFILE]).XmlInnerText;
            }
        }

        /// <summary>
        /// The assignments run in a fixed order. Type and protocol come first because the key and
        /// the folder lookup use them. The key is set before InitializeParameters because listing
        /// the data files reads FileDir, which reads Elementkey.
        /// </summary>
        public SELMasterStation(GenericObject parent, uint stationNo)
        {
            this.ElementType = GlobalData.ElementType.MasterStation;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("SEL_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("SEL_Master");

            // The new key is built from the parent's device ID together with this element and
            // protocol type; FileDir later derives a device ID back from this key.
            string projFileName = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, projFileName);
            this.StationNo = stationNo;
            // Station 3 gets the name "Node_3", while the DIVID parameter created later defaults
            // to "Node3" without the underscore.
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            // The station joins its parent's child list before any of its parameters exist.
            parent.ChildList.Add(this);

            // Must run before InitializeParameters, which reads a position from the table for
            // every parameter it creates.
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Positions come from a counter in the order of the Add calls: DIVID 0, ROUTEADDR 1,
        /// MODOPER 2, DATAFILE 3, and so on up to IEEENC at 23. Reordering these calls moves grid
        /// columns without changing the XML order, which InitializeParameters sets separately.
        /// Adding the same key twice throws ArgumentException.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int i = 0;
            rowColIndexTable.Add("DIVID", i++);
            rowColIndexTable.Add("ROUTEADDR", i++);
            rowColIndexTable.Add("MODOPER", i++);
            rowColIndexTable.Add("DATAFILE", i++);
            rowColIndexTable.Add("A5D1INTRV", i++);
            rowColIndexTable.Add("A5D2INTRV", i++);
            rowColIndexTable.Add("A5D3INTRV", i++);
            rowColIndexTable.Add("A5DCINTRV", i++);
            rowColIndexTable.Add("A5DAINTRV", i++);
            rowColIndexTable.Add("UNSOLACTION", i++);
            rowColIndexTable.Add("NOOFSOE", i++);
            rowColIndexTable.Add("PINGINTRV", i++);
            rowColIndexTable.Add("MAXPORTS", i++);
            rowColIndexTable.Add("TMSYNC", i++);
            rowColIndexTable.Add("SELPWD", i++);
            rowColIndexTable.Add("FILETRANSFER", i++);
            rowColIndexTable.Add("COMTRADE", i++);
            rowColIndexTable.Add("C4TXT", i++);
            rowColIndexTable.Add("C8TXT", i++);
            rowColIndexTable.Add("E4TXT", i++);
            rowColIndexTable.Add("E8TXT", i++);
            rowColIndexTable.Add("HISUPDATE", i++);
            rowColIndexTable.Add("HISUPDATEPERIOD", i++);
            rowColIndexTable.Add("IEEENC", i++);

            // These five parameters still exist and carry XML node names, but they get no
            // sequential column position. The table holds 29 keys, one for each parameter
            // InitializeParameters creates.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("HRCFG", -1);
            rowColIndexTable.Add("HRHDR", -1);
            rowColIndexTable.Add("HRDAT", -1);
        }

        /// <summary>
        /// Every parameter gets a display text in CellValue, a stored value in XmlInnerText and its
        /// column from the table. It also gets an XmlIndex counted from 0 and an XML node name "P"
        /// plus a counter from 1, both in creation order. So NODENO is XmlIndex 0 and node P1,
        /// NSTATE is 1 and P2, and DIVID, created last, is 28 and P29 although its grid column is
        /// 0. Inserting a parameter in the middle shifts the node names of all that follow it.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter Parameter = null;
            int XmlIndex = 0;
            int RowIndex = 1;

            Parameter = new Parameter();
            Parameter.Key = "NODENO";
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = string.Empty;
            // The station number is stored as the value while the grid text is left empty.
            Parameter.XmlInnerText = this.StationNo.ToString();
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "NSTATE";
            Parameter.CellValue = "1";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = string.Empty;
            Parameter.XmlInnerText = "1";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "ROUTEADDR";
            Parameter.CellValue = "0.0.0.0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Route Address";
            Parameter.XmlInnerText = "0.0.0.0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "DATAFILE";
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GlobalData.GridViewControlType.FILEOPEN;
            // Fills the combo list with the .txt files now in the station folder. This works here
            // because the constructor set Elementkey before calling InitializeParameters, and
            // because Key, which the method checks, was set just above.
            this.FillParameterDisplayList(Parameter);
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Data File";
            Parameter.XmlInnerText = string.Empty;
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "MODOPER";
            // Combo parameters show the label in CellValue and store its code in XmlInnerText,
            // here "Config" and "0". The parameters that ModifyParameter ties to this mode start
            // disabled, matching the Config default.
            Parameter.CellValue = "Config";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Config", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Data Acquisition", "1"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Mode of Operation";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "A5D1INTRV";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The allowed range matches the limits stated in the header text; the other interval
            // parameters use the same range.
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967000));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Regular Fast Meter Interval (0 – 4294967000 msec)";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "A5D2INTRV";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967000));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Demand Fast Meter Interval (0 – 4294967000 msec)";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "A5D3INTRV";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967000));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Peak Demand Fast Meter Interval (0 – 4294967000 msec)";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "A5DCINTRV";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967000));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Standard Fast Meter Interval (0 – 4294967000 msec)";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "A5DAINTRV";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967000));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Extended Fast Meter Interval (0 – 4294967000 msec)";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "UNSOLACTION";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Unsol Action";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "NOOFSOE";
            Parameter.CellValue = "10";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Starts disabled because UNSOLACTION defaults to "0", and ModifyParameter enables it
            // only when UNSOLACTION is "1".
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 32));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Number Of SOE";
            Parameter.XmlInnerText = "10";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "PINGINTRV";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967000));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Device Ping Interval (0 – 4294967000 msec)";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "MAXPORTS";
            Parameter.CellValue = "16";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 16));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Maximum Number of Ports";
            Parameter.XmlInnerText = "16";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);
      
            Parameter = new Parameter();
            Parameter.Key = "TMSYNC";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Enabled by default, and no cascade in ModifyParameter changes its enabled state.
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 60000));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Time Sync Interval (sec)";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "SELPWD";
            // The grid shows a fixed mask in CellValue, while the default value itself is kept
            // only in XmlInnerText.
            Parameter.CellValue = "*****";
            Parameter.DisplayControl = GlobalData.GridViewControlType.PASSWORD;
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Password";
            Parameter.XmlInnerText = "OTTER";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            // The file-related parameters created after this one start disabled, in line with this
            // default of "0"; ModifyParameter enables them when this becomes "1".
            Parameter.Key = "FILETRANSFER";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "File Transfer";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "C4TXT";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "C4_xxxx.TXT";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "C8TXT";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "C8_xxxx.TXT";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "E4TXT";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "E4_xxxx.TXT";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "E8TXT";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "E8_xxxx.TXT";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            // HRCFG, HRHDR and HRDAT have column position -1 and are linked to COMTRADE in
            // ModifyParameter: editing COMTRADE sets all three, and editing any one of them
            // recomputes COMTRADE.
            Parameter = new Parameter();
            Parameter.Key = "HRCFG";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "HR_xxxx.CFG";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "HRHDR";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "HR_xxxx.HDR";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "HRDAT";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "HR_xxxx.DAT";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            // The stored codes are "1" for periodic and "2" for on-event. ModifyParameter treats
            // any odd code as periodic, so "1" and "3" enable the period below and "2" disables
            // it.
            Parameter = new Parameter();
            Parameter.Key = "HISUPDATE";
            Parameter.CellValue = "Periodic";
            Parameter.DisplayControl = GlobalData.GridViewControlType.BINARYCHKDCMB;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Periodic", "1"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("On Event", "2"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "File History Updation";
            Parameter.XmlInnerText = "1";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "HISUPDATEPERIOD";
            Parameter.CellValue = "300";
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Starts disabled even though HISUPDATE defaults to periodic, because FILETRANSFER
            // defaults to "0"; the FILETRANSFER cascade enables it only when both apply.
            Parameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 86400));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "File History Updation Period (1 - 86400 sec)";
            Parameter.XmlInnerText = "300";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "IEEENC";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "IEEE Naming Convention";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "COMTRADE";
            Parameter.CellValue = "Disable";
            Parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            Parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "COMTRADE";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);
            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add(Parameter.Key, Parameter);

            Parameter = new Parameter();
            Parameter.Key = "DIVID";
            // Default device name, e.g. station 3 gives "Node3".
            Parameter.CellValue = "Node" + this.StationNo;
            Parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Device Name";
            Parameter.XmlInnerText = "Node" + this.StationNo;
            Parameter.XmlAttributes.Add("Type", "DIVID");
            Parameter.RowColIndex = rowColIndexTable["DIVID"];
            Parameter.XmlIndex = XmlIndex++;
            Parameter.XmlNodeName = "P" + RowIndex++;
            this.Parameters.Add("DIVID", Parameter);
        }

        /// <summary>
        /// Only the DATAFILE parameter has a computed list; any other parameter passes through
        /// untouched. The list is cleared and rebuilt on every call, so it shows the folder's
        /// contents at that moment, and it stays empty when the folder does not exist.
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            if (param.Key == SELMasterStation.P_DATAFILE)
            {
                param.DisplayList.Clear();

                if (System.IO.Directory.Exists(FileDir))
                {
                    // GetFiles lists only the top level of the folder, so data files in subfolders
                    // are not offered.
                    string[] files = System.IO.Directory.GetFiles(FileDir);
                    string extension;

                    foreach (string fileWithPath in files)
                    {
                        extension = System.IO.Path.GetExtension(fileWithPath);
                        // The extension check is case-insensitive through ToLower, so "MAP.TXT"
                        // and "map.txt" are both listed. Files without an extension give an empty
                        // string and are skipped.
                        if (!string.IsNullOrEmpty(extension) && extension.ToLower() == ".txt")
                        {
                            // Only the file name, not the path, is stored; File rebuilds the full
                            // path by prefixing FileDir.
                            param.DisplayList.Add(new GlobalData.ComboBoxRange(System.IO.Path.GetFileName(fileWithPath)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false to reject the edit and leave the parameter as it was. On true, the edited
        /// parameter holds the new value, and changedParamList holds the other parameters whose
        /// enabled state or value was touched, so the caller can redraw them. The list is created
        /// first, so it is non-null on every path. In LOAD mode the confirmation prompt and the
        /// COMTRADE and HR cascades are skipped, so loaded values are applied as they are.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // The prompt applies only when an already chosen data file is replaced by a different
            // one outside of loading. Choosing a first file, or setting the same name again, goes
            // straight through.
            if (mode != GlobalData.UpdateType.LOAD && !string.IsNullOrEmpty(param.XmlInnerText) && param.Key == SELMasterStation.P_DATAFILE && param.XmlInnerText != newXmlValue)
            {
                if (this.ChildList.Count > 3)
                {
                    // The message is built before the new value is stored, so File still names the
                    // file selected now. Any answer other than Yes rejects the edit with nothing
                    // changed.
                    if (System.Windows.Forms.MessageBox.Show(Resource.thefile + " " + File + " " + Resource.isalreadyadded + "\n" + Resource.doyouwanttocontinueanyway, Resource.selfile, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }

            // During LOAD the name is validated without counting as a change request. If
            // validation fails, the edit is rejected before the value is stored.
            if (param.Key == "DIVID")
            {
                bool isNameChangeRequest = true;
                if (mode == GlobalData.UpdateType.LOAD) { isNameChangeRequest = false; }

                if (!this.validateDivId(newXmlValue, isNameChangeRequest))
                {
                    return false;
                }
            }

            // The new value is stored before the cascades below, so a branch that reads the edited
            // parameter again from Parameters, as the HR branches do, sees the new value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            #region MODOPER
            // Any value other than "1", including an empty one, is handled as Config: the data
            // file selection is cleared and the ten acquisition parameters are disabled. TMSYNC,
            // SELPWD and the file transfer group are left alone.
            if (param.Key == "MODOPER")
            {
                Parameter param1;
                Parameter param2;
                Parameter param3;
                Parameter param4;
                Parameter param5;
                Parameter param6;
                Parameter param7;
                Parameter param8;

                // The lookups rely on InitializeParameters having created each of these keys; a
                // missing one would make the cast fail on a null entry or the lookup throw.
                param1 = (Parameter)this.Parameters["DATAFILE"];
                param2 = (Parameter)this.Parameters["A5D1INTRV"];
                param3 = (Parameter)this.Parameters["A5D2INTRV"];
                param4 = (Parameter)this.Parameters["A5D3INTRV"];
                param5 = (Parameter)this.Parameters["UNSOLACTION"];
                param6 = (Parameter)this.Parameters["NOOFSOE"];
                param7 = (Parameter)this.Parameters["PINGINTRV"];
                param8 = (Parameter)this.Parameters["MAXPORTS"];
                Parameter param9 = (Parameter)this.Parameters["A5DCINTRV"];
                Parameter param10 = (Parameter)this.Parameters["A5DAINTRV"];
                // The two extra interval parameters go into the list ahead of the others, and the
                // caller receives them in that order.
                changedParamList.Add(param9);
                changedParamList.Add(param10);

                if (newXmlValue == "1")// Data Acquisition
                {
                    // Reads UNSOLACTION's stored value, not its enabled state, and runs before
                    // UNSOLACTION itself is enabled on the next line. For example, with
                    // UNSOLACTION at "0", switching to Data Acquisition leaves Number Of SOE
                    // disabled.
                    param6.IsCellEnabled = (param5.XmlInnerText == "1");
                    // The chained assignment enables the nine other parameters; NOOFSOE is left
                    // out because its state was set just above.
                    param1.IsCellEnabled = param2.IsCellEnabled = param3.IsCellEnabled = param4.IsCellEnabled = param5.IsCellEnabled = param7.IsCellEnabled = param8.IsCellEnabled = param9.IsCellEnabled = param10.IsCellEnabled = true;
                }
                else
                {
                    // The data file is cleared by writing the fields directly rather than through
                    // ModifyParameter, so no confirmation prompt is shown.
                    param1.CellValue = param1.XmlInnerText = string.Empty;
                    // In Config all ten are disabled, including NOOFSOE whatever UNSOLACTION
                    // holds.
                    param1.IsCellEnabled = param2.IsCellEnabled = param3.IsCellEnabled = param4.IsCellEnabled = param5.IsCellEnabled = param6.IsCellEnabled = param7.IsCellEnabled = param8.IsCellEnabled = param9.IsCellEnabled = param10.IsCellEnabled = false;
                }
                changedParamList.Add(param1);
                changedParamList.Add(param2);
                changedParamList.Add(param3);
                changedParamList.Add(param4);
                changedParamList.Add(param5);
                changedParamList.Add(param6);
                changedParamList.Add(param7);
                changedParamList.Add(param8);


            }
            #endregion

            #region UNSOLACTION
            // NOOFSOE is editable only while UNSOLACTION is "1", and it is returned to the caller
            // in either case so its cell is refreshed.
            if (param.Key == "UNSOLACTION")
            {
                Parameter tmpParam = (Parameter)this.Parameters["NOOFSOE"];
                if (newXmlValue == "1")
                {
                    tmpParam.IsCellEnabled = true;
                }
                else
                {
                    tmpParam.IsCellEnabled = false;
                }
                changedParamList.Add(tmpParam);
            }

            #endregion

            #region FILETRANSFER
            // The ten file-related flags follow whether FILETRANSFER is "1": COMTRADE, the four
            // TXT flags, the three HR flags, HISUPDATE and IEEENC. HISUPDATEPERIOD has an extra
            // condition below.
            if (param.Key == "FILETRANSFER")
            {
                Parameter param1;
                Parameter param2;
                Parameter param3;
                Parameter param4;
                Parameter param5;
                Parameter param6;
                Parameter param7;
                Parameter param8;
                Parameter param9;
                Parameter param10;
                Parameter param11;

                param1 = (Parameter)this.Parameters["COMTRADE"];
                param2 = (Parameter)this.Parameters["C4TXT"];
                param3 = (Parameter)this.Parameters["C8TXT"];
                param4 = (Parameter)this.Parameters["E4TXT"];
                param5 = (Parameter)this.Parameters["E8TXT"];
                param6 = (Parameter)this.Parameters["HRCFG"];
                param7 = (Parameter)this.Parameters["HRHDR"];
                param8 = (Parameter)this.Parameters["HRDAT"];
                param9 = (Parameter)this.Parameters["HISUPDATE"];
                param10 = (Parameter)this.Parameters["HISUPDATEPERIOD"];
                param11 = (Parameter)this.Parameters["IEEENC"];

                param1.IsCellEnabled = param2.IsCellEnabled = param3.IsCellEnabled = param4.IsCellEnabled = param5.IsCellEnabled = param6.IsCellEnabled = param7.IsCellEnabled = param8.IsCellEnabled = param11.IsCellEnabled = param9.IsCellEnabled = (newXmlValue == "1");

                // The period is enabled only when file transfer is on and HISUPDATE holds "1" or
                // "3". For example, FILETRANSFER "1" with HISUPDATE "2" leaves the period
                // disabled, and FILETRANSFER "0" disables it whatever HISUPDATE holds.
                if (newXmlValue == "1" && (param9.XmlInnerText == "1" || param9.XmlInnerText == "3"))//Periodic
                {
                    param10.IsCellEnabled = true;
                }
                else
                {
                    param10.IsCellEnabled = false;
                }
                changedParamList.Add(param1);
                changedParamList.Add(param2);
                changedParamList.Add(param3);
                changedParamList.Add(param4);
                changedParamList.Add(param5);
                changedParamList.Add(param6);
                changedParamList.Add(param7);
                changedParamList.Add(param8);
                changedParamList.Add(param10);
                changedParamList.Add(param9);
                changedParamList.Add(param11);

            }
            #endregion

            #region HISUPDATE

            // Only the parity of the stored code matters here, and this branch does not look at
            // FILETRANSFER. An empty value disables the period.
            if (param.Key == "HISUPDATE")
            {
                Parameter tmpParam = (Parameter)this.Parameters["HISUPDATEPERIOD"];
                if (!string.IsNullOrEmpty(newXmlValue))
                {
                    // For example, "3" gives 3 % 2 == 1 and enables the period, while "2" disables
                    // it. Convert.ToInt32 throws FormatException for a non-numeric value, by which
                    // point the new value has already been stored.
                    if (Convert.ToInt32(newXmlValue) % 2 == 1)//Periodic
                    {
                        tmpParam.IsCellEnabled = true;
                    }
                    else//On event
                    {

                        tmpParam.IsCellEnabled = false;
                    }
                }
                else
                {
                    tmpParam.IsCellEnabled = false;
                }
                changedParamList.Add(tmpParam);
            }
            #endregion


            #region COMTRADE
            // Outside of loading, COMTRADE drives the three HR flags: "1" sets each to "1", and
            // anything else sets each to "0". Only their stored values are written here; they are
            // returned so the caller can refresh them.
            if (param.Key == "COMTRADE" && mode != GlobalData.UpdateType.LOAD)
            {
                Parameter param1;
                Parameter param2;
                Parameter param3;

                param1 = (Parameter)this.Parameters["HRCFG"];
                param2 = (Parameter)this.Parameters["HRHDR"];
                param3 = (Parameter)this.Parameters["HRDAT"];

                if (newXmlValue == "1")
                {
                    param1.XmlInnerText = "1";
                    param2.XmlInnerText = "1";
                    param3.XmlInnerText = "1";
                }
                else
                {
                    param1.XmlInnerText = "0";
                    param2.XmlInnerText = "0";
                    param3.XmlInnerText = "0";
                }

                changedParamList.Add(param1);
                changedParamList.Add(param2);
                changedParamList.Add(param3);

            }

            #endregion
            #region HRCflag
            // Outside of loading, COMTRADE is recomputed from the three HR flags. It becomes "1"
            // with text "Enable" only when all three are "1", and otherwise "0" with "Disable".
            // For example, HRCFG "1", HRHDR "1" and HRDAT "0" give COMTRADE Disable. HRCFG read
            // back from Parameters is the edited parameter itself and already holds its new value.
            if (param.Key == "HRCFG" && mode != GlobalData.UpdateType.LOAD)
            {
                Parameter param1;
                Parameter param2;
                Parameter param3;
                Parameter param4;

                param1 = (Parameter)this.Parameters["HRCFG"];
                param2 = (Parameter)this.Parameters["HRHDR"];
                param3 = (Parameter)this.Parameters["HRDAT"];
                param4 = (Parameter)this.Parameters["COMTRADE"];

                if (param1.XmlInnerText.Equals("1") && param2.XmlInnerText.Equals("1") && param3.XmlInnerText.Equals("1"))
                {
                    param4.XmlInnerText = "1";
                    param4.CellValue = "Enable";
                }
                else
                {
                    param4.XmlInnerText = "0";
                    param4.CellValue = "Disable";
                }
                changedParamList.Add(param4);
            }
            #endregion
            #region HRHflag
            // Same rule as for HRCFG, run when HRHDR is edited; the order of the three checks does
            // not change the result.
            if (param.Key == "HRHDR" && mode != GlobalData.UpdateType.LOAD)
            {
                Parameter param1;
                Parameter param2;
                Parameter param3;
                Parameter param4;

                param1 = (Parameter)this.Parameters["HRCFG"];
                param2 = (Parameter)this.Parameters["HRHDR"];
                param3 = (Parameter)this.Parameters["HRDAT"];
                param4 = (Parameter)this.Parameters["COMTRADE"];

                if (param2.XmlInnerText.Equals("1") && param3.XmlInnerText.Equals("1") && param1.XmlInnerText.Equals("1"))
                {
                    param4.XmlInnerText = "1";
                    param4.CellValue = "Enable";
                }
                else
                {
                    param4.XmlInnerText = "0";
                    param4.CellValue = "Disable";
                }
                changedParamList.Add(param4);
            }
            #endregion
            #region HRDflag
            // Same rule again for HRDAT edits, so whichever HR flag changes, COMTRADE ends up "1"
            // only when all three are "1".
            if (param.Key == "HRDAT" && mode != GlobalData.UpdateType.LOAD)
            {
                Parameter param1;
                Parameter param2;
                Parameter param3;
                Parameter param4;

                param1 = (Parameter)this.Parameters["HRCFG"];
                param2 = (Parameter)this.Parameters["HRHDR"];
                param3 = (Parameter)this.Parameters["HRDAT"];
                param4 = (Parameter)this.Parameters["COMTRADE"];

                if (param3.XmlInnerText.Equals("1") && param1.XmlInnerText.Equals("1") && param2.XmlInnerText.Equals("1"))
                {
                    param4.XmlInnerText = "1";
                    param4.CellValue = "Enable";
                }
                else
                {
                    param4.XmlInnerText = "0";
                    param4.CellValue = "Disable";
                }
                changedParamList.Add(param4);
            }

            #endregion

            // Reached for every accepted edit, including keys with no cascade, for which
            // changedParamList stays empty.
            return true;
        }

        /// <summary>
        /// Creates five special rows, one each for DIAGNOSTIC, FILEINDICATOR, DRTRIGGER,
        /// SENDREQSTCNTR and FAILEDRESPONSECNTR in that order, and returns them in the same order.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            GlobalData.RowType rowType = GlobalData.RowType.NORMAL;
            List<Row> rowList = new List<Row>();

            for (int i = 0; i < 5; i++)
            {
                if (i == 0) rowType = GlobalData.RowType.DIAGNOSTIC;
                else if (i == 1) rowType = GlobalData.RowType.FILEINDICATOR;
                else if (i == 2) rowType = GlobalData.RowType.DRTRIGGER;
                else if (i == 3) rowType = GlobalData.RowType.SENDREQSTCNTR;
                else if (i == 4) rowType = GlobalData.RowType.FAILEDRESPONSECNTR;

                Row row = new SELMasterRow(this, rowType, true, true);
                // Each row is saved right after it is created, with the row number GetNextRowNo
                // gives at that moment, so numbers are requested in loop order.
                row.Save(this, GetNextRowNo(true), false);
                rowList.Add(row);
            }
            return rowList;
        }

        /// <summary>
        /// Duplicates are reported by throwing, not through the return value. The method returns
        /// false when no duplicate is found, and throws with overlapWith set when one is, so
        /// callers must catch the exception to learn which row clashed.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            bool isOverlapping = false;

            Parameter msgType = (Parameter)row.Parameters["MSGTYPE"];
            Parameter oT = (Parameter)row.Parameters["OT"];
            Parameter address = (Parameter)row.Parameters["ADDRESS"];
            Parameter dataFormat = (Parameter)row.Parameters["DATAFORMAT"];

            // Every other Row child is compared: the row itself is skipped by reference and
            // non-row children are ignored. Only rows with the same stored message type are
            // checked further.
            foreach (GenericObject obj in this.ChildList)
            {
                if (obj is Row && obj != row)
                {
                    if (((Parameter)obj.Parameters["MSGTYPE"]).XmlInnerText == msgType.XmlInnerText)
                    {
                        // For message types other than "Fast Operate", judged by the display text
                        // of the row being checked, a duplicate needs the same OT, ADDRESS and
                        // DATAFORMAT. For example, two rows with OT "1", address "10" and the same
                        // format clash, and changing the format alone avoids the clash.
                        if (msgType.CellValue != "Fast Operate")
                        {
                            if (oT.XmlInnerText == ((Parameter)obj.Parameters["OT"]).XmlInnerText && address.XmlInnerText == ((Parameter)obj.Parameters["ADDRESS"]).XmlInnerText && dataFormat.XmlInnerText == ((Parameter)obj.Parameters["DATAFORMAT"]).XmlInnerText)
                            {
                                isOverlapping = true;
                            }
                        }
                        else
                        {
                            // For Fast Operate a duplicate needs the same PORTNO and ADDRESS; OT
                            // and DATAFORMAT are ignored.
                            Parameter PortNo = (Parameter)row.Parameters["PORTNO"];
                            if (PortNo.XmlInnerText == ((Parameter)obj.Parameters["PORTNO"]).XmlInnerText && address.XmlInnerText == ((Parameter)obj.Parameters["ADDRESS"]).XmlInnerText)
                            {
                                isOverlapping = true;
                            }
                        }
                        if (isOverlapping)
                        {
                            overlapWith = (Row)obj;
                            // Throws at the first clash found, so overlapWith names only that row
                            // even if others also clash.
                            throw new Exception(Resource.theselecteddataisalreadyconfigured);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Groups rows into auto-mapping items keyed by a protocol type string and returns the
        /// groups. The first row of each group supplies its BasicType.
        /// </summary>
        public override Dictionary<GlobalData.AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<GlobalData.AutoMapItem, List<GenericObject>> sourceProtocolList = new Dictionary<GlobalData.AutoMapItem, List<GenericObject>>();

            // A null selection means all children of this station; non-row children are then
            // dropped by the ElementType check below.
            if (selectedRows == null) selectedRows = this.ChildList;
            foreach (GenericObject obj in selectedRows)
            {
                if (obj.ElementType == GlobalData.ElementType.ProfileRow)
                {
                    if (((Row)obj).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter param = (Parameter)obj.Parameters["ADDRESS"];
                        // Rows whose stored address is "FileIndicator" are left out of
                        // auto-mapping.
                        if (param.XmlInnerText != "FileIndicator")
                        {
                            System.Collections.Generic.List<GenericObject> upperList;

                            Parameter msgType = (Parameter)obj.Parameters["MSGTYPE"];
                            Parameter ot = (Parameter)obj.Parameters["OT"];

                            string protocolType = string.Empty;
                            // The group key is the message type's display text, with ":" and the
                            // OT value appended when OT is set. For example, text "Fast Operate"
                            // with an empty OT gives "Fast Operate", and with OT "2" it gives
                            // "Fast Operate:2".
                            if (string.IsNullOrEmpty(ot.XmlInnerText))
                                protocolType = msgType.CellValue;
                            else
                                protocolType = msgType.CellValue + ":" + ot.XmlInnerText;

                            bool alreadyInside = false;
                            // Groups are found by comparing ProtocolType strings one by one,
                            // because the dictionary's keys are AutoMapItem objects. A later row
                            // joins the first group with a matching string even if its BasicType
                            // differs.
                            foreach (KeyValuePair<GlobalData.AutoMapItem, System.Collections.Generic.List<GenericObject>> kvp in sourceProtocolList)
                            {
                                if (kvp.Key.ProtocolType == protocolType)
                                {
                                    alreadyInside = true;
                                    kvp.Value.Add(obj);
                                    break;
                                }
                            }

                            if (!alreadyInside)
                            {
                                upperList = new System.Collections.Generic.List<GenericObject>();
                                upperList.Add(obj);

                                // A new item takes its BasicType from the row that opens the
                                // group.
                                GlobalData.AutoMapItem amItem = new GlobalData.AutoMapItem(protocolType, ((Row)obj).BasicType);

                                sourceProtocolList.Add(amItem, upperList);
                            }
                        }
                    }
                }
            }
            return sourceProtocolList;
        }
    }
}
