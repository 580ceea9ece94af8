/*
 * Configures one IEC 61850 client node (a master station) in a project tree. Each setting is
 * stored as a Parameter in the inherited Parameters collection, and the grid row of each setting
 * comes from rowColIndexTable, so the constructor must build that table before it creates the
 * parameters. ModifyParameter is the single entry point for edits. It validates a new value,
 * stores it, enables or disables dependent settings, and returns the touched parameters in
 * changedParamList so the caller can refresh them. The selected SCL (XML) file in the station's
 * protocol folder is read to list IED names, copy or write back communication addresses, and
 * collect GOOSE control blocks and RDRE logical nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EasyConnect.DBManagement;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    /// <summary>
    /// Station subclass whose settings live in the inherited Parameters collection, keyed by the P_
    /// constants at the end of the class and by a few literal keys.
    /// </summary>
    public class IEC61850ClientStation : Station
    {
        /// <summary>
        /// Keys of the three heading rows; each key doubles as the heading text, because
        /// InitializeParameters copies the key into HeaderText.
        /// </summary>
        private const string HeadingSCLOptions = "SCL Options";
        private const string HeadingCommunication = "Communication";
        private const string HeadingFileTransfer = "File Transfer Configuration";

        /// <summary>
        /// Maps each parameter key to its grid row; -1 marks a parameter that is kept and saved but
        /// not shown. Every key that InitializeParameters looks up must be present here, or the
        /// lookup throws KeyNotFoundException.
        /// </summary>
        Dictionary<String, int> rowColIndexTable;
        /// <summary>
        /// IED name last read from the IEDNAME parameter by modifyCommnctnParams or
        /// GetAllGCBInFile; both methods overwrite it before use.
        /// </summary>
        String iedName;

        /// <summary>
        /// Gets the protocol file directory of this station
        /// </summary>
        public String SCLFileDir
        {
            get
            {
                // The folder depends on the device part of this station's Elementkey, so it is
                // only meaningful once the constructor has assigned Elementkey.
                string deviceID = KeyGenerator.GetDeviceID(Elementkey);
                return ProjectFileController.Instance().GetProtocolFileFolder(deviceID, ProtocolType);
            }
        }

        /// <summary>
        /// Gets the SCL file path for this station
        /// </summary>
        public String SclFile
        {
            get
            {
                // When no SCL name is chosen yet, this yields the folder path with a trailing
                // backslash rather than a file path.
                return SCLFileDir + "\\" + ((Parameter)Parameters["SCLNAME"]).XmlInnerText;
            }
        }

        /// <summary>
        /// Creates a node under parent and registers it in the parent's ChildList as a side effect.
        /// For example, stationNo 3 gives Name and displayName "Node_3".
        /// </summary>
        public IEC61850ClientStation(GenericObject parent, UInt32 stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("IEC61850_Client");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Client");
            String parentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // Builds the key from the parent's device ID, so SCLFileDir resolves to the parent
            // device's folder for this protocol.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentDeviceID);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            // Must run before InitializeParameters, which reads rowColIndexTable for every
            // parameter it creates.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Numbers the visible rows by post-incrementing _iRow, so the order of the Add calls is
        /// the order of the rows. Inserting a line shifts every later row. Dictionary.Add throws on
        /// a repeated key, so each key appears once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            Int32 _iRow = 0;
            rowColIndexTable.Add("ITYPE", _iRow++);          //row 0
            rowColIndexTable.Add("IINT", _iRow++);           //row 1
            rowColIndexTable.Add("KA_TIME", _iRow++);        //row 2
            rowColIndexTable.Add("MAXRETRY", _iRow++);       //row 3
            rowColIndexTable.Add("ENGI", _iRow++);           //row 4
            rowColIndexTable.Add("DIAGPTEVNT", _iRow++);     //row 5
            rowColIndexTable.Add("STATCHNGEVNT", _iRow++);   //row 6

            // Heading rows sit between the groups: SCL options start at row 7, communication at
            // row 12 and file transfer at row 19.
            rowColIndexTable.Add(HeadingSCLOptions, _iRow++);                //row 7
            rowColIndexTable.Add(IEC61850ClientStation.P_CONFIGTYPE, _iRow++);//row 8
            rowColIndexTable.Add(IEC61850ClientStation.P_IEDNAME, _iRow++);  //row 9
            rowColIndexTable.Add(IEC61850ClientStation.P_SCLLOADTYPE, _iRow++);//row 10
            rowColIndexTable.Add(IEC61850ClientStation.P_SCLNAME, _iRow++);  //row 11
            
            rowColIndexTable.Add(HeadingCommunication, _iRow++);/////row 12            
            rowColIndexTable.Add(IEC61850ClientStation.P_IPADDRESS, _iRow++);//row 13
            rowColIndexTable.Add(IEC61850ClientStation.P_PSEL, _iRow++);     //row 14
            rowColIndexTable.Add(IEC61850ClientStation.P_SSEL, _iRow++);     //row 15
            rowColIndexTable.Add(IEC61850ClientStation.P_TSEL, _iRow++);     //row 16
            rowColIndexTable.Add(IEC61850ClientStation.P_APTITLE, _iRow++);  //row 17
            rowColIndexTable.Add(IEC61850ClientStation.P_AEQUALIFIER, _iRow++);//row 18
            
            rowColIndexTable.Add(HeadingFileTransfer, _iRow++);/////row 19
            rowColIndexTable.Add(IEC61850ClientStation.P_FILE_TRANSFER_ENABLE, _iRow++);//row 20
            rowColIndexTable.Add(IEC61850ClientStation.P_FILE_TRANSFER_MODE, _iRow++);//row 21
            rowColIndexTable.Add(IEC61850ClientStation.P_FILE_TRANSFER_INT, _iRow++);//row 22
            rowColIndexTable.Add(IEC61850ClientStation.P_FILE_TRANSFER_DELAY, _iRow++);//row 23
            rowColIndexTable.Add(IEC61850ClientStation.P_REMOTE_FILE_DIRECTORY, _iRow++);//row 24
            // IEEENC and DROFMT continue the count after RFDIR and take rows 25 and 26.
            rowColIndexTable.Add(IEC61850ClientStation.P_IEEENC, _iRow++);
            rowColIndexTable.Add(IEC61850ClientStation.P_DROFMT, _iRow++);

            //PARAMS WhICH ARE INVISIBLE in the PARAMETER WINDOW
            rowColIndexTable.Add("NODENO", -1);
            // Hidden entries, including NODENO on the line above, use -1 instead of a row number
            // and do not advance _iRow, so they don't shift any visible row.
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_NOOFRCBS, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_NOOFGCBS, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_TAGFLT, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_SNIS, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_SNIK, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_SUBNET, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_GATEWAY, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_FILE_TRANSFER_AUTODEL, -1);
            rowColIndexTable.Add(IEC61850ClientStation.P_MMSCLIENTNAME, -1);
        }

        /// <summary>
        /// Methods forms and  adds the Parameters instances into the Parameter collection for this
        /// GenericObject
        /// </summary>
        public override void InitializeParameters()
        {
            // Each block fills one Parameter. CellValue is the text shown in the grid, and
            // XmlInnerText is the stored value, for example "End of Init" against "0". XmlIndex
            // runs from 0 to 33 with XmlNodeName "P" plus XmlIndex + 1. The "Type" attribute
            // repeats the key.
            Parameter param = new Parameter();
            param.Key = "NODENO";
            // The node number is stored in XmlInnerText only; CellValue is left empty.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            // Only the node number carries the extra Type2 attribute.
            param.XmlAttributes.Add("Type2", "Master");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ITYPE";
            param.CellValue = "End of Init";
            // The stored codes are 0, 1 and 2. ModifyParameter enables the interval below only for
            // code "1".
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("End of Init","0"));
            param.DisplayList.Add(new ComboBoxRange("Interval","1"));
            param.DisplayList.Add(new ComboBoxRange("Disable Integrity","2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Integrity Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IINT";
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 5000));
            // Starts disabled because the default integrity type is "0"; ModifyParameter enables
            // it when ITYPE becomes "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Integrity Interval (0 - 5000 sec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_CONFIGTYPE;
            param.CellValue = "From Seperate Node SCL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Only code "2" is offered. ModifyParameter also handles "1" and "3" when such a value
            // arrives, for example during a load.
            param.DisplayList.Add(new ComboBoxRange("From Seperate Node SCL", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configuration Type";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_IEDNAME;
            param.CellValue = string.Empty;
            // The combo items are not filled here; FillParameterDisplayList fills them from the
            // chosen SCL file when SCLNAME changes.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IED/Device Name";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_SCLLOADTYPE;
            param.CellValue = "Pre-Configured";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Pre-Configured", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "SCL Load Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_SCLNAME;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FILEOPEN;
            // Lists the .icd files already in the station folder. This works here because the
            // constructor set Elementkey before calling InitializeParameters.
            FillParameterDisplayList(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "SCL Name";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_SNIS;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // SCL Name In Server and SCL Name In KSGL start disabled; ModifyParameter enables them
            // only when the load type or tag file type is "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "SCL Name In Server";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_SNIK;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "SCL Name In KSGL";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_TAGFLT;
            param.CellValue = "Pre-Configured";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Pre-Configured", "0"));
            param.DisplayList.Add(new ComboBoxRange("Get SCL Online", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Tag File Load Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_IPADDRESS;
            // The IP and OSI selector defaults below can be replaced from the SCL file when an IED
            // name is chosen, through modifyCommnctnParams.
            param.CellValue = "192.168.0.121";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_SUBNET;
            param.CellValue = "255.255.255.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Subnet";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_GATEWAY;
            param.CellValue = "192.168.0.1";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Gateway";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_PSEL;
            param.CellValue = "00 00 00 01";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "P-Sel";
            param.XmlInnerText = "00 00 00 01";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_SSEL;
            param.CellValue = "00 01";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "S-Sel";
            param.XmlInnerText = "00 01";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_TSEL;
            param.CellValue = "00 01";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T-Sel";
            param.XmlInnerText = "00 01";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_NOOFRCBS;
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NUM_RPT";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_NOOFGCBS;
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NUM_GCB";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "KA_TIME";
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Keep Alive Time (1 - 100 sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 19;
            param.XmlNodeName = "P20";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAXRETRY";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Offers retry counts 1 to 10, built with the single-argument ComboBoxRange
            // constructor.
            for (int i = 1; i <= 10; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(Convert.ToString(i)));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Keep Alive Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 20;
            param.XmlNodeName = "P21";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENGI";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Report Integrity";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 21;
            param.XmlNodeName = "P22";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // Key is assigned at the end of this block, so the literal "DIVPTEVNT"-style key is
            // used directly for the attribute, the row lookup and the Add.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True","1"));
            param.DisplayList.Add(new ComboBoxRange("False","0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIAGPTEVNT");
            param.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
            param.XmlIndex = 22;
            param.XmlNodeName = "P23";//Gen_IDX
            // Assigned after the row lookup, which uses the same literal, so moving this line
            // doesn't change the result.
            param.Key = "DIAGPTEVNT";
            Parameters.Add("DIAGPTEVNT", param);

            param = new Parameter();
            param.CellValue = "External triggered only";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Generate Internal Event","1"));
            param.DisplayList.Add(new ComboBoxRange("External triggered only","0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "STATCHNGEVNT");
            param.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            param.XmlIndex = 23;
            param.XmlNodeName = "P24";//Gen_IDX
            param.Key = "STATCHNGEVNT";
            Parameters.Add("STATCHNGEVNT", param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_FILE_TRANSFER_ENABLE;
            // File transfer is off by default, so the mode, interval, delay, directory,
            // auto-delete and IEEE naming settings below start disabled until ModifyParameter sees
            // ENFT become "1".
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable File Transfer";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 24;
            param.XmlNodeName = "P25";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_FILE_TRANSFER_MODE;
            param.CellValue = "Periodic";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Display text and stored value are the same words, and ModifyParameter compares
            // against "Periodic" and "Event" directly.
            param.DisplayList.Add(new ComboBoxRange("Periodic", "Periodic"));
            param.DisplayList.Add(new ComboBoxRange("Event", "Event"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "File Transfer Mode";
            param.XmlInnerText = "Periodic";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 25;
            param.XmlNodeName = "P26";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_FILE_TRANSFER_INT;
            param.CellValue = "3600";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range upper bound equals UInt32.MaxValue.
            param.DisplayList.Add(new TextBoxRange(1, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "File Transfer Interval (0 - 4294967295 sec)";
            param.XmlInnerText = "3600";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 26;
            param.XmlNodeName = "P27";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_FILE_TRANSFER_DELAY;
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 600));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "File Transfer Initiation Delay(0 - 600 sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 27;
            param.XmlNodeName = "P28";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_REMOTE_FILE_DIRECTORY;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Remote File Directory";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 28;
            param.XmlNodeName = "P29";//Gen_IDX
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = IEC61850ClientStation.P_FILE_TRANSFER_AUTODEL;
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Auto deletion of retrieved Files";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 29;
            param.XmlNodeName = "P30";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_MMSCLIENTNAME;
            // For example, station number 2 gives "Server2". Its key is "DIVID", and
            // ModifyParameter overwrites it with the IED name whenever IEDNAME changes.
            param.CellValue = "Server" + StationNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", IEC61850ClientStation.P_MMSCLIENTNAME);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 30;
            param.XmlNodeName = "P31";//Gen_IDX
            param.Key = IEC61850ClientStation.P_MMSCLIENTNAME;
            Parameters.Add(IEC61850ClientStation.P_MMSCLIENTNAME, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_IEEENC;
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IEEE Naming Convention";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 31;
            param.XmlNodeName = "P32";//Gen_IDX
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = IEC61850ClientStation.P_APTITLE;
            // The default has the four comma-separated numbers that ModifyParameter requires for
            // an AP-Title.
            param.CellValue = "1,3,9999,23";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "AP-Title";
            param.XmlInnerText = "1,3,9999,23";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 32;
            param.XmlNodeName = "P33";//Gen_IDX
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = IEC61850ClientStation.P_AEQUALIFIER;
            param.CellValue = "23";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "AE-Qualifier";
            param.XmlInnerText = "23";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 33;
            param.XmlNodeName = "P34";//Gen_IDX
            Parameters.Add(param.Key, param);


            ////HEADINGS
            param = new Parameter();
            // Headings carry XmlIndex -1 and no node name; they only label grid rows.
            param.Key = HeadingFileTransfer;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = param.Key;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;//Gen_IDX
            Parameters.Add(param.Key, param);

            
            param = new Parameter();
            param.Key = HeadingSCLOptions;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = param.Key;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;//Gen_IDX
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = HeadingCommunication;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = param.Key;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;//Gen_IDX            
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Validates and applies one new stored value. Rules that reject before the assignment
        /// leave param untouched. Rules that reject after the assignment restore oldParamValue
        /// first. In UpdateType.LOAD mode the confirmation prompt, the IED-name reset, the child
        /// checks and the directory checks are skipped, but the AP-Title and AE-Qualifier checks
        /// and the converter's IED-name check still run. Returns false when the edit is refused.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Collects the parameters whose value or enabled state this call changed, so the
            // caller can refresh them.
            changedParamList = new List<Parameter>();
            // Kept so the later checks can roll the parameter back after it has already been
            // overwritten.
            string oldParamValue = param.XmlInnerText;

            if (mode != UpdateType.LOAD)
            {
                // The prompt applies only when an SCL name was already set. Picking the first file
                // on a fresh node never asks.
                if (!string.IsNullOrEmpty(param.XmlInnerText))
                {
                    if (param.Key == IEC61850ClientStation.P_SCLNAME)
                    {
                        if (param.XmlInnerText != newXmlValue)
                        {
                            // Any existing child object, such as a mapped row, triggers the
                            // confirmation. Answering No returns before anything is changed.
                            if (ChildList.Count > 0)
                            {
                                DialogResult result1 = MessageBox.Show(Resource.thefile + " " + param.CellValue + " " + Resource.isalreadyusing + ". " + Resource.doyouwanttocontinue, Resource.sclfile, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result1 == DialogResult.No)
                                    return false;
                            }
                        }
                    }
                }
            }

            if (param.Key == IEC61850ClientStation.P_APTITLE)
            {
                // An AP-Title must be non-empty, at most 64 characters and must not end with a
                // comma.
                if (string.IsNullOrEmpty(newXmlValue) || newXmlValue.Length > 64 || newXmlValue.EndsWith(","))
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // It must also split into exactly four comma-separated parts. For example
                // "1,3,9999,23" passes, and "1,3,9999" gives three parts and is refused.
                if (newXmlValue.Split(',').Length != 4)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // Only digits and commas are allowed, so spaces or a minus sign are refused.
                foreach (char ch in newXmlValue)
                {
                    if (!Char.IsDigit(ch) && !(ch.Equals(',')))
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }

            if (param.Key == IEC61850ClientStation.P_AEQUALIFIER)
            {
                // An AE-Qualifier is one to five characters, all digits. For example "23" passes,
                // and "123456" or "-1" is refused.
                if (string.IsNullOrEmpty(newXmlValue) || newXmlValue.Length > 5)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                foreach (char ch in newXmlValue)
                {
                    if (!Char.IsDigit(ch))
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }



            // From here on the new value is live, so every later refusal must restore
            // oldParamValue itself.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Changing the SCL file makes the old IED choice meaningless. Outside a load the IED
            // name is cleared, and its combo items are rebuilt from the new file.
            if (param.Key == IEC61850ClientStation.P_SCLNAME)
            {
                Parameter tParam = (Parameter)Parameters[IEC61850ClientStation.P_IEDNAME];

                if (!(mode == UpdateType.LOAD))
                {
                    tParam.CellValue = string.Empty;
                    tParam.XmlInnerText = string.Empty;
                }
                // Reads the SCLNAME value assigned just above, so it must stay after the
                // assignment.
                FillParameterDisplayList(tParam);
                changedParamList.Add(tParam);
            }

            if (param.Key == IEC61850ClientStation.P_IEDNAME)
            {
                {
                    // The parent converter decides whether the IED name is acceptable. The last
                    // argument is true only outside a load. On refusal the previous name is
                    // restored.
                    Converters.Converter parentConverter = (Converters.Converter)GetParent(ElementType.Converter);
                    if (!parentConverter.ValidateIEC61850ClientNodeIEDName(this, newXmlValue, !(mode == UpdateType.LOAD)))
                    {
                        param.CellValue = param.GetDisplayValue(oldParamValue);
                        param.XmlInnerText = oldParamValue;
                        return false;
                    }
                }

                // "DIVID" is the key of the Device Name parameter (P_MMSCLIENTNAME), so the device
                // name always follows the IED name.
                Parameter tParam = (Parameter)Parameters["DIVID"];                
                tParam.XmlInnerText = tParam.CellValue = newXmlValue;                
                changedParamList.Add(tParam);

                // Only a real change made outside a load pulls the IP address and selectors from
                // the SCL file.
                if ((mode != UpdateType.LOAD) && (oldParamValue != newXmlValue) )
                {
                    modifyCommnctnParams(ref changedParamList, param);
                }
            }

            // An empty remote directory is refused while any child is a file transfer tag.
            if (mode != UpdateType.LOAD && param.Key == IEC61850ClientStation.P_REMOTE_FILE_DIRECTORY && string.IsNullOrEmpty(newXmlValue))
            {
                foreach (GenericObject cObj in ChildList)
                {
                    if (cObj.ElementType == ElementType.FHTAG)
                    {
                        MessageBox.Show(ProtocolName + " " + displayName + " contains File Transfer Tag(s).\nYou can't remove the " + param.HeaderText,
                            param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        
                        param.CellValue = param.GetDisplayValue(oldParamValue);
                        param.XmlInnerText = oldParamValue;
                        return false;
                    }
                }
            }

            // Outside a load, the remote directory is limited to 60 characters and must contain a
            // non-space character. An empty value therefore fails validateRFDIR even when no file
            // transfer tag exists.
            if (mode != UpdateType.LOAD && param.Key == IEC61850ClientStation.P_REMOTE_FILE_DIRECTORY)
            {
                if (newXmlValue.Length > 60)
                {
                    MessageBox.Show("The value of " + param.HeaderText + " exceeds the limit \nValid " + param.HeaderText + " can contain maximum of 60 characters.",
                        param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    param.CellValue = param.GetDisplayValue(oldParamValue);
                    param.XmlInnerText = oldParamValue;
                    return false;
                }

                if (!validateRFDIR(newXmlValue))
                {
                    MessageBox.Show("Please enter a valid address for " + param.HeaderText + ".",
                        param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    param.CellValue = param.GetDisplayValue(oldParamValue);
                    param.XmlInnerText = oldParamValue;
                    return false;
                }

            }

            // Enabling or disabling file transfer is refused outside a load while any file
            // transfer tag exists.
            if (param.Key == IEC61850ClientStation.P_FILE_TRANSFER_ENABLE)
            {
                if (!(mode == UpdateType.LOAD))
                {
                    {
                        foreach (GenericObject cObj in ChildList)
                        {
                            if (cObj.ElementType == ElementType.FHTAG)
                            {
                                MessageBox.Show(ProtocolName + " " + displayName + " contains File Transfer Tag(s)\nYou can't change the " + param.HeaderText,
                                    param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                param.CellValue = param.GetDisplayValue(oldParamValue);
                                param.XmlInnerText = oldParamValue;
                                return false;
                            }

                        }
                    }
                }

                Parameter tMode = (Parameter)Parameters[IEC61850ClientStation.P_FILE_TRANSFER_MODE];
                Parameter tPeriod = (Parameter)Parameters[IEC61850ClientStation.P_FILE_TRANSFER_INT];
                Parameter tDelay = (Parameter)Parameters[IEC61850ClientStation.P_FILE_TRANSFER_DELAY];
                Parameter tDirectory = (Parameter)Parameters[IEC61850ClientStation.P_REMOTE_FILE_DIRECTORY];
                Parameter tAtuoDel = (Parameter)Parameters[IEC61850ClientStation.P_FILE_TRANSFER_AUTODEL];

                Parameter tIEEENamingConv = (Parameter)Parameters[IEC61850ClientStation.P_IEEENC];

                // With transfer on, the directory, auto-delete, mode and IEEE naming settings open
                // up. Only the field for the current mode opens as well: the interval for
                // "Periodic" and the initiation delay for "Event".
                if (newXmlValue == "1")
                {
                    tDirectory.IsCellEnabled = tAtuoDel.IsCellEnabled = tMode.IsCellEnabled = tIEEENamingConv.IsCellEnabled = true;
                    if (tMode.XmlInnerText == "Periodic")
                        tPeriod.IsCellEnabled = true;
                    if (tMode.XmlInnerText == "Event")
                        tDelay.IsCellEnabled = true;
                }
                else
                {
                    // With transfer off, every dependent setting is disabled, whatever the mode.
                    tIEEENamingConv.IsCellEnabled = tDelay.IsCellEnabled = tPeriod.IsCellEnabled = tMode.IsCellEnabled = tAtuoDel.IsCellEnabled = tDirectory.IsCellEnabled = false;
                    if (tMode.XmlInnerText == "Event")
                        tPeriod.IsCellEnabled = false;
                }
                // All six dependents are reported whether or not their state changed.
                changedParamList.Add(tMode);
                changedParamList.Add(tPeriod);
                changedParamList.Add(tDirectory);
                changedParamList.Add(tAtuoDel);
                changedParamList.Add(tIEEENamingConv);
                changedParamList.Add(tDelay);
            }

            if (param.Key == "ITYPE")
            {
                Parameter tpgmVarParam = (Parameter)Parameters["IINT"];
                // The interval is editable only for integrity type "1" (Interval); "0" and "2"
                // disable it.
                tpgmVarParam.IsCellEnabled = (param.XmlInnerText == "1");
                changedParamList.Add(tpgmVarParam);
            }

            if (param.Key == IEC61850ClientStation.P_CONFIGTYPE)
            {
                Parameter tSCLLoadTypeParam = (Parameter)Parameters[IEC61850ClientStation.P_SCLLOADTYPE];
                Parameter tSCLNameParam = (Parameter)Parameters[IEC61850ClientStation.P_SCLNAME];
                Parameter tSCLNameInServerParam = (Parameter)Parameters[IEC61850ClientStation.P_SNIS];
                Parameter tSCLNameInKSGLParam = (Parameter)Parameters[IEC61850ClientStation.P_SNIK];
                Parameter tTagFileTypeParam = (Parameter)Parameters[IEC61850ClientStation.P_TAGFLT];

                // Type "1" disables all SCL and tag fields. Outside a load it then shows a message
                // and returns false, before the dependents are added to changedParamList.
                if (param.XmlInnerText == "1") //CONFIG LOAD TYPE, NOT in V1
                {
                    tSCLLoadTypeParam.IsCellEnabled = tSCLNameParam.IsCellEnabled = tSCLNameInServerParam.IsCellEnabled = tSCLNameInKSGLParam.IsCellEnabled = tTagFileTypeParam.IsCellEnabled = false; 
                    
                    if (!(mode == UpdateType.LOAD))
                    {
                        MessageBox.Show(param.CellValue + " is not available in this version", param.HeaderText,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                if (param.XmlInnerText == "2") //SCL LOAD TYPE
                {
                    tSCLLoadTypeParam.IsCellEnabled = true;
                    tTagFileTypeParam.IsCellEnabled = false;
                    // For type "2" the fields follow the SCL load type. For example, the defaults
                    // CT "2" and SLT "0" enable SCL Name and keep SNIS and SNIK disabled.
                    tSCLNameParam.IsCellEnabled = tSCLLoadTypeParam.XmlInnerText == "0";
                    tSCLNameInServerParam.IsCellEnabled = tSCLNameInKSGLParam.IsCellEnabled = tSCLLoadTypeParam.XmlInnerText == "1";
                }
                // Type "3" uses the tag file load type instead of the SCL load type to choose
                // between SCL Name and the two name-in fields.
                if (param.XmlInnerText == "3") //TAG LOAD TYPE
                {
                    tSCLLoadTypeParam.IsCellEnabled = false;
                    tTagFileTypeParam.IsCellEnabled = true;
                    tSCLNameParam.IsCellEnabled = tTagFileTypeParam.XmlInnerText == "0";
                    tSCLNameInServerParam.IsCellEnabled = tSCLNameInKSGLParam.IsCellEnabled = tTagFileTypeParam.XmlInnerText == "1";
                }
                changedParamList.Add(tSCLLoadTypeParam);
                changedParamList.Add(tSCLNameParam);
                changedParamList.Add(tSCLNameInServerParam);
                changedParamList.Add(tSCLNameInKSGLParam);
                changedParamList.Add(tTagFileTypeParam);
            }

            // Load type "0" enables SCL Name, and "1" enables the two name-in fields. Any other
            // code disables all three.
            if (param.Key == IEC61850ClientStation.P_SCLLOADTYPE)
            {
                Parameter tSCLNameParam = (Parameter)Parameters[IEC61850ClientStation.P_SCLNAME];
                Parameter tSCLNameInServerParam = (Parameter)Parameters[IEC61850ClientStation.P_SNIS];
                Parameter tSCLNameInKSGLParam = (Parameter)Parameters[IEC61850ClientStation.P_SNIK];

                tSCLNameParam.IsCellEnabled = param.XmlInnerText == "0";
                tSCLNameInServerParam.IsCellEnabled = tSCLNameInKSGLParam.IsCellEnabled = param.XmlInnerText == "1";

                changedParamList.Add(tSCLNameParam);
                changedParamList.Add(tSCLNameInServerParam);
                changedParamList.Add(tSCLNameInKSGLParam);
            }

            // Same rule as the SCL load type, driven by the tag file load type.
            if (param.Key == IEC61850ClientStation.P_TAGFLT)
            {
                Parameter tSCLNameParam = (Parameter)Parameters[IEC61850ClientStation.P_SCLNAME];
                Parameter tSCLNameInServerParam = (Parameter)Parameters[IEC61850ClientStation.P_SNIS];
                Parameter tSCLNameInKSGLParam = (Parameter)Parameters[IEC61850ClientStation.P_SNIK];

                tSCLNameParam.IsCellEnabled = param.XmlInnerText == "0";
                tSCLNameInServerParam.IsCellEnabled = tSCLNameInKSGLParam.IsCellEnabled = param.XmlInnerText == "1";

                changedParamList.Add(tSCLNameParam);
                changedParamList.Add(tSCLNameInServerParam);
                changedParamList.Add(tSCLNameInKSGLParam);
            }

            if (param.Key == IEC61850ClientStation.P_FILE_TRANSFER_MODE)
            {
                Parameter tPeriod = (Parameter)Parameters[IEC61850ClientStation.P_FILE_TRANSFER_INT];
                Parameter tDelay = (Parameter)Parameters[IEC61850ClientStation.P_FILE_TRANSFER_DELAY];

                // "Periodic" enables the interval and "Event" enables the delay. Any other value
                // leaves both as they were.
                if (param.XmlInnerText == "Periodic")
                {
                    tPeriod.IsCellEnabled = true;
                    tDelay.IsCellEnabled = false;
                }
                else if (param.XmlInnerText == "Event")
                {
                    tPeriod.IsCellEnabled = false;
                    tDelay.IsCellEnabled = true;
                }
                changedParamList.Add(tDelay);
                changedParamList.Add(tPeriod);
            }

            // Edits to the address or any selector are written back into the SCL file by
            // modifyCommnctnParams.
            if (param.Key == IEC61850ClientStation.P_IPADDRESS || param.Key == IEC61850ClientStation.P_PSEL ||
                param.Key == IEC61850ClientStation.P_TSEL || param.Key == IEC61850ClientStation.P_SSEL)
            {

                modifyCommnctnParams(ref changedParamList, param);
            }
            return true;
        }

        /// <summary>
        /// Works in both directions on the selected SCL file. When called for IEDNAME it copies the
        /// IP address and P/S/T selectors of that IED's ConnectedAP into the parameters. When
        /// called for one of those four parameters it writes that value into the file and saves it.
        /// If the file is missing, has another extension, or lacks the ConnectedAP or Address,
        /// nothing happens.
        /// </summary>
        private void modifyCommnctnParams(ref List<Parameter> changedParamList, Parameter param)
        {            
            Parameter tParamIP = (Parameter)Parameters[IEC61850ClientStation.P_IPADDRESS];
            Parameter tParamPSEL = (Parameter)Parameters[IEC61850ClientStation.P_PSEL];
            Parameter tParamSSEL = (Parameter)Parameters[IEC61850ClientStation.P_SSEL];
            Parameter tParamTSEL = (Parameter)Parameters[IEC61850ClientStation.P_TSEL];

            string SCLFile = SCLFileDir + "\\" + ((Parameter)Parameters[IEC61850ClientStation.P_SCLNAME]).XmlInnerText;
            // Only .icd, .cid and .iid files are touched, compared case-insensitively.
            if (File.Exists(SCLFile) && (Path.GetExtension(SCLFile).ToLower() == ".icd" || Path.GetExtension(SCLFile).ToLower() == ".cid" || Path.GetExtension(SCLFile).ToLower() == ".iid"))
            {
                XmlDocument doc = new XmlDocument();
                // Setting XmlResolver to null stops the loader from fetching external resources
                // named in the file.
                doc.XmlResolver = null;
                using (StreamReader read = new StreamReader(SCLFile, Encoding.UTF8))
                {
                    doc.Load(read);
                }

                // Uses the stored IED name, which ModifyParameter has already updated when the
                // call comes from an IED-name change.
                iedName = ((Parameter)Parameters[IEC61850ClientStation.P_IEDNAME]).XmlInnerText;

                // The "default" prefix in the XPath queries below relies on the namespace manager
                // returned by XMLHandler.GetNameSpaceMgr.
                XmlNamespaceManager nsMgr = XMLHandler.GetNameSpaceMgr(ref doc);
                // The IED name is placed inside single quotes in the XPath expression; only the
                // first matching ConnectedAP is used.
                string xpath = "//default:ConnectedAP [@iedName='" + iedName + "']";
                XmlNode cAPNode = doc.SelectSingleNode(xpath, nsMgr);
                if (cAPNode != null)
                {
                    XmlNode addressNode = cAPNode.SelectSingleNode(".//default:Address", nsMgr);
                    if (addressNode != null)
                    {
                        // Each selector is the first descendant P element of the Address with the
                        // matching type attribute; a missing one stays null and is skipped below.
                        xpath = ".//default:P [@type='IP']";
                        XmlNode IPNode = addressNode.SelectSingleNode(xpath, nsMgr);

                        xpath = ".//default:P [@type='OSI-PSEL']";
                        XmlNode PSELNode = addressNode.SelectSingleNode(xpath, nsMgr);

                        xpath = ".//default:P [@type='OSI-SSEL']";
                        XmlNode SSELNode = addressNode.SelectSingleNode(xpath, nsMgr);

                        xpath = ".//default:P [@type='OSI-TSEL']";
                        XmlNode TSELNode = addressNode.SelectSingleNode(xpath, nsMgr);

                        // Values found in the file replace the parameters. A value that is not in
                        // the file keeps its old one, but all four parameters are still reported
                        // as changed.
                        if(param.Key == IEC61850ClientStation.P_IEDNAME)
                        {
                            if (IPNode != null)
                            {
                                tParamIP.XmlInnerText = tParamIP.CellValue = IPNode.InnerXml.Trim();                                
                            }
                            if (PSELNode != null)
                            {
                                tParamPSEL.XmlInnerText = tParamPSEL.CellValue = PSELNode.InnerXml.Trim();                                
                            }
                            if (TSELNode != null)
                            {
                                tParamTSEL.XmlInnerText = tParamTSEL.CellValue = TSELNode.InnerXml.Trim();                                
                            }
                            if (SSELNode != null)
                            {
                                tParamSSEL.XmlInnerText = tParamSSEL.CellValue = SSELNode.InnerXml.Trim();                                
                            }
                            changedParamList.Add(tParamIP);
                            changedParamList.Add(tParamPSEL);
                            changedParamList.Add(tParamSSEL);
                            changedParamList.Add(tParamTSEL);
                        }

                        // The file is saved immediately after each single change, overwriting it
                        // in place.
                        if (param.Key == IEC61850ClientStation.P_IPADDRESS && IPNode != null)
                        {
                            IPNode.InnerText = tParamIP.XmlInnerText.Trim();
                            doc.Save(SCLFile);
                        }
                        
                        if (param.Key == IEC61850ClientStation.P_TSEL && TSELNode != null)
                        {
                            TSELNode.InnerText = tParamTSEL.XmlInnerText.Trim();
                            doc.Save(SCLFile);
                        }

                        if (param.Key == IEC61850ClientStation.P_PSEL && PSELNode != null)
                        {
                            PSELNode.InnerText = tParamPSEL.XmlInnerText.Trim();
                            doc.Save(SCLFile);
                        }
                        if (param.Key == IEC61850ClientStation.P_SSEL && SSELNode != null)
                        {
                            SSELNode.InnerText = tParamSSEL.XmlInnerText.Trim();
                            doc.Save(SCLFile);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds combo items for the two parameters whose choices come from files. Other keys
        /// are left unchanged.
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            if (param.Key == IEC61850ClientStation.P_SCLNAME)
            {
                // Cleared first so repeated calls don't add duplicates. A missing folder leaves
                // the list empty.
                param.DisplayList.Clear();
                if (Directory.Exists(SCLFileDir))
                {
                    string[] cIDFiles = Directory.GetFiles(SCLFileDir);
                    foreach (string cIDFile in cIDFiles)
                    {
                        string ext = Path.GetExtension(cIDFile);
                        if (!string.IsNullOrEmpty(ext))
                        {
                            // Only .icd files are offered, compared case-insensitively, and by
                            // file name without the folder.
                            if (ext.ToLower() == ".icd")
                                param.DisplayList.Add(new ComboBoxRange(Path.GetFileName(cIDFile)));
                        }
                    }
                }
            }

            if (param.Key == IEC61850ClientStation.P_IEDNAME)
            {
                // Depends on SCLNAME already holding the chosen file, which ModifyParameter sets
                // before calling here.
                string SCLFile = SCLFileDir + "\\" + ((Parameter)Parameters[IEC61850ClientStation.P_SCLNAME]).XmlInnerText;
                if (File.Exists(SCLFile))
                {
                    param.DisplayList.Clear();
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    using (StreamReader read = new StreamReader(SCLFile, Encoding.UTF8))
                    {
                        doc.Load(read);
                    }

                    XmlNamespaceManager nsMgr = XMLHandler.GetNameSpaceMgr(ref doc);
                    // Every IED element in the file is offered by its name attribute, in document
                    // order. An IED without a name attribute would throw here.
                    XmlNodeList IEDs = doc.SelectNodes("//default:IED", nsMgr);
                    foreach (XmlNode IED in IEDs)
                    {
                        param.DisplayList.Add(new ComboBoxRange(IED.Attributes["name"].Value));
                    }
                }
                else
                {
                    // Without the file, the list is not cleared, and the current stored name is
                    // added if absent so the combo can still show it.
                    if (param.XmlInnerText != string.Empty)
                        if (!param.DisplayList.Contains(param.XmlInnerText))
                            param.DisplayList.Add(new ComboBoxRange(param.XmlInnerText));
                }
            }
        }

        /// <summary>
        /// Creates the four fixed rows in a set order: diagnostic, DR trigger, send-request counter
        /// and failed-response counter. Each row is saved under the next row number before the next
        /// one is built.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            // The NORMAL start value is always replaced inside the loop, because i only takes the
            // values 0 to 3.
            RowType rt = RowType.NORMAL;
            List<Row> defRows = new List<Row>();
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                    rt = RowType.DIAGNOSTIC;
                else if (i == 1)
                    rt = RowType.DRTRIGGER;
                else if (i == 2)
                    rt = RowType.SENDREQSTCNTR;
                else if (i == 3)
                    rt = RowType.FAILEDRESPONSECNTR;
                Row r = new IEC61850ClientRow(this, true, rt, true);
                r.Save(this, GetNextRowNo(true), false);
                defRows.Add(r);
            }
            return defRows;
        }

        /// <summary>
        /// Creates the ZLOOPR and ZLOOPX rows. Unlike AddDefaultRows it passes false as the second
        /// argument, and after saving each row it adds master-specific and logic parameters and
        /// saves the point alias name.
        /// </summary>
        public override List<Row> addDefaultZloopRows()
        {
            RowType rt = RowType.NORMAL;
            List<Row> defRows = new List<Row>();
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                    rt = RowType.ZLOOPR;
                else if (i == 1)
                    rt = RowType.ZLOOPX;
                Row r = new IEC61850ClientRow(this, false, rt, true);
                r.Save(this, GetNextRowNo(true), false);

                r.addMasterSpecificParameters();
                r.addLogicParameters(this, true);
                r.savePointAliasName();

                defRows.Add(r);
            }
            return defRows;
        }

        /// <summary>
        /// Builds one GCBDetails per GSEControl of the selected IED whose datSet names a DataSet in
        /// the same logical node. Controls without a datSet, or whose DataSet isn't found, are
        /// skipped. Throws when no SCL file is chosen or the file doesn't exist. An empty IED name,
        /// or one not in the file, gives an empty list.
        /// </summary>
        public List<GCBDetails> GetAllGCBInFile()
        {
            List<GCBDetails> GCBs = new List<GCBDetails>();
            string sclName = ((Parameter)Parameters[IEC61850ClientStation.P_SCLNAME]).XmlInnerText;

            string SCLFile = SCLFileDir + "\\" + sclName;

            if(string.IsNullOrEmpty(sclName))
                throw new Exception(Resource.pleaseselectsclfilein + " " + ProtocolName + " " + displayName + ".");

            if (!File.Exists(SCLFile))
                throw new Exception(Resource.thesclfile + " " + SCLFile + " " + Resource.notfound);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (StreamReader read = new StreamReader(SCLFile, Encoding.UTF8))
            {
                doc.Load(read);
            }
            
            XmlNamespaceManager nsMgr = XMLHandler.GetNameSpaceMgr(ref doc);
            
            // Overwrites the shared iedName field with the current IEDNAME value.
            iedName = string.Empty;
            iedName = ((Parameter)Parameters[IEC61850ClientStation.P_IEDNAME]).XmlInnerText;
            
            XmlNodeList GSEControls = null;
            if (!string.IsNullOrEmpty(iedName))
            {
                string xpath = "//default:IED [@name='" + iedName + "']";
                XmlNode IED = doc.SelectSingleNode(xpath, nsMgr);
                if (IED != null)
                {
                    GSEControls = IED.SelectNodes(".//default:GSEControl", nsMgr);
                }
            }
            if (GSEControls != null)
            {
                foreach (XmlNode GSEControl in GSEControls)
                {
                    if (GSEControl.Attributes["datSet"] != null)
                    {
                        string datSetName = GSEControl.Attributes["datSet"].Value;
                        XmlNode node = GSEControl.ParentNode;
   
                        // The DataSet is looked up under the GSEControl's parent logical node, not
                        // across the whole IED.
                        XmlNode dataset = node.SelectSingleNode(".//default:DataSet[@name='" + datSetName + "']", nsMgr);
                        if (dataset != null)
                        {
                            GCBDetails gcb = new GCBDetails();

                            // Get IED Name, AP Name
                            XmlNode LD = GSEControl.ParentNode.ParentNode; // Loop until Logical Device
                            // Following the SCL nesting, LDevice sits in Server, and Server in
                            // AccessPoint; the AccessPoint's parent is the IED. The IED and
                            // AccessPoint name, LDevice inst, lnClass and GSEControl name are read
                            // without null checks, so each must be present.
                            XmlNode AP = LD.ParentNode.ParentNode; // Loop until Access Point
                            XmlNode tempIED = AP.ParentNode; // Loop until IED
                            gcb.iedName = tempIED.Attributes["name"].Value;
                            gcb.apName = AP.Attributes["name"].Value;

                            // Get LD Name,  LN Name
                            gcb.lDevice = LD.Attributes["inst"].Value;

                            // The logical node name is prefix + lnClass + inst. For example, no
                            // prefix, "LLN0" and no inst give "LLN0".
                            gcb.lNode = node.Attributes["lnClass"].Value;
                            if (node.Attributes["prefix"] != null)
                                gcb.lNode = node.Attributes["prefix"].Value + gcb.lNode;
                            if (node.Attributes["inst"] != null)
                                gcb.lNode = gcb.lNode + node.Attributes["inst"].Value;

                            // Get GCB Name
                            gcb.gcbName = GSEControl.Attributes["name"].Value;

                            // Type
                            if (GSEControl.Attributes["type"] != null)
                            {
                                gcb.type = GSEControl.Attributes["type"].Value;
                            }
                            
                            // APP ID
                            if (GSEControl.Attributes["appID"] != null)
                            {
                                gcb.appID = GSEControl.Attributes["appID"].Value;
                            }

                            // CONF REF
                            if (GSEControl.Attributes["confRev"] != null)
                            {
                                gcb.confRev = GSEControl.Attributes["confRev"].Value;
                            }

                            // Data Set
                            if (GSEControl.Attributes["datSet"] != null)
                            {
                                gcb.datSet = GSEControl.Attributes["datSet"].Value;
                            }

                            // MAC Address
                            XmlNode addressNode = doc.SelectSingleNode("//default:ConnectedAP[@iedName='" + gcb.iedName + "' and @apName = '" + gcb.apName + "']", nsMgr);
                            // The MAC address comes from the ConnectedAP of the same IED and
                            // access point, then from its GSE with matching ldInst and cbName. The
                            // first P child typed "MAC-Address" wins. If any step is missing,
                            // macAddress is left unset.
                            if (addressNode != null)
                            {
                                XmlNode tNode = addressNode.SelectSingleNode(".//default:GSE[@ldInst='" + gcb.lDevice + "' and @cbName='" + gcb.gcbName + "']/default:Address", nsMgr);
                                if (tNode != null)
                                {
                                    foreach (XmlNode cNode in tNode.ChildNodes)
                                    {
                                        if (cNode.Attributes["type"] != null && cNode.Attributes["type"].Value == "MAC-Address")
                                        {
                                            gcb.macAddress = cNode.InnerText;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Data Set            
                            gcb.datasetTags = new List<string>();
                            foreach (XmlNode FCDA in dataset.ChildNodes)
                            {
                                // Comment nodes are skipped. Other children are read attribute by
                                // attribute, with a missing attribute treated as empty.
                                if (FCDA.NodeType != XmlNodeType.Comment)
                                {
                                    string FCDALDInst = FCDA.Attributes["ldInst"] != null ? FCDA.Attributes["ldInst"].Value : string.Empty;
                                    string FCDALNInst = (FCDA.Attributes["prefix"] != null ? FCDA.Attributes["prefix"].Value : string.Empty) +
                                        (FCDA.Attributes["lnClass"] != null ? FCDA.Attributes["lnClass"].Value : string.Empty) +
                                        (FCDA.Attributes["lnInst"] != null ? FCDA.Attributes["lnInst"].Value : string.Empty);
                                    string FCDADOIName = FCDA.Attributes["doName"] != null ? FCDA.Attributes["doName"].Value : string.Empty;
                                    string FCDADAIName = FCDA.Attributes["daName"] != null ? FCDA.Attributes["daName"].Value : string.Empty;
                                    string fc = FCDA.Attributes["fc"] != null ? FCDA.Attributes["fc"].Value : string.Empty;

                                    // Entries without ldInst, a logical node part or fc are
                                    // dropped.
                                    if (!string.IsNullOrEmpty(FCDALDInst) && !string.IsNullOrEmpty(FCDALNInst) && !string.IsNullOrEmpty(fc))
                                    {
                                        // Dots in the data object and attribute names become "$"
                                        // to match the "$"-separated reference built below.
                                        FCDADOIName = FCDADOIName.Replace(".", "$");
                                        FCDADAIName = FCDADAIName.Replace(".", "$");

                                        // For example IED "IED1", ldInst "LD0", lnClass "XCBR",
                                        // lnInst "1", fc "ST", doName "Pos" and daName "stVal"
                                        // give "IED1LD0/XCBR1$ST$Pos$stVal". Empty doName or
                                        // daName parts are left out.
                                        string FCDADAR = gcb.iedName + FCDALDInst + "/" + FCDALNInst + "$" + fc;
                                        if (!string.IsNullOrEmpty(FCDADOIName))
                                            FCDADAR = FCDADAR + "$" + FCDADOIName;
                                        if (!string.IsNullOrEmpty(FCDADAIName))
                                            FCDADAR = FCDADAR + "$" + FCDADAIName;

                                        gcb.datasetTags.Add(FCDADAR);
                                    }
                                }
                            }

                            // For example IED "IED1", LDevice "LD0", logical node "LLN0" and
                            // control "gcb01" give "IED1LD0/LLN0$GO$gcb01".
                            gcb.gcbXmlName = gcb.iedName + gcb.lDevice + "/" + gcb.lNode + "$GO$" + gcb.gcbName;

                            GCBs.Add(gcb);
                        }
                    }
                }
            }

            return GCBs;
        }

        /// <summary>
        /// Lists the RDRE logical nodes of the selected IED as lnClass + inst, for example "RDRE1".
        /// It uses the same guards as GetAllGCBInFile but keeps the IED name in a local, leaving
        /// the shared iedName field unchanged.
        /// </summary>
        public List<String> GetAllRDREInFile()
        {
            List<string> rdres = new List<string>();
            string sclName = ((Parameter)Parameters[IEC61850ClientStation.P_SCLNAME]).XmlInnerText;

            string SCLFile = SCLFileDir + "\\" + sclName;

            if (string.IsNullOrEmpty(sclName))
                throw new Exception(Resource.pleaseselectsclfilein + " " + ProtocolName + " " + displayName + ".");

            if (!File.Exists(SCLFile))
                throw new Exception(Resource.thesclfile + " " + SCLFile + " " + Resource.notfound);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (StreamReader read = new StreamReader(SCLFile, Encoding.UTF8))
            {
                doc.Load(read);
            }

            XmlNamespaceManager nsMgr = XMLHandler.GetNameSpaceMgr(ref doc);

            string thisIEDName = ((Parameter)Parameters[IEC61850ClientStation.P_IEDNAME]).XmlInnerText;            
            if (!string.IsNullOrEmpty(thisIEDName))
            {
                string xpath = "//default:IED [@name='" + thisIEDName + "']";
                XmlNode IED = doc.SelectSingleNode(xpath, nsMgr);
                if (IED != null)
                {
                    XmlNodeList LDevices = IED.SelectNodes(".//default:LDevice", nsMgr);
                    foreach (XmlNode LDevice in LDevices)
                    {
                        // Only direct children of each LDevice are checked. The element-name test
                        // runs first, so LN0 and other elements are skipped before lnClass is
                        // read.
                        foreach (XmlNode logicalNode in LDevice.ChildNodes)
                        {
                            if (logicalNode.Name == "LN" && logicalNode.Attributes["lnClass"].Value == "RDRE")
                            {
                                rdres.Add(logicalNode.Attributes["lnClass"].Value + logicalNode.Attributes["inst"].Value);
                            } 
                        }  
                    }
                }
            }

            return rdres;
        }

        /// <summary>
        /// Compares the DOMAIN and DATA values of row with every Row child, skipping the child with
        /// the same Elementkey. A row without a key is compared with all children. A match never
        /// returns true; it throws, with a message that says whether the clash is between a profile
        /// row and a mapping row or between rows of the same kind. Returns false only when nothing
        /// matches.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            string mmod = ((Parameter)row.Parameters["DOMAIN"]).XmlInnerText;
            string mmodtg = ((Parameter)row.Parameters["DATA"]).XmlInnerText;
            foreach (GenericObject tRow in ChildList)
            {
                if (tRow is Row)
                {
                    string tmmod = ((Parameter)tRow.Parameters["DOMAIN"]).XmlInnerText;
                    string tmmodtg = ((Parameter)tRow.Parameters["DATA"]).XmlInnerText;
                    if (mmod == tmmod
                        && mmodtg == tmmodtg)
                    {
                        if (!string.IsNullOrEmpty(row.Elementkey))
                        {
                            if (row.Elementkey == tRow.Elementkey)
                                continue;
                        }
                        overlapWith = (Row)tRow;

                        // A new profile row that clashes with a mapping row, and the reverse case,
                        // get their own messages; any other clash gets the general one.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.themmstag + " " + mmod + "/" + mmodtg + " " + Resource.isalreadyaddedinthemapping);
                        }
                        if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.themmstag + " " + mmod + "/" + mmodtg + " " + Resource.isalreadyaddedintheprofile);
                        }

                        throw new Exception(Resource.themmstag + " " + mmod + "/" + mmodtg + " " + Resource.isalreadyadded);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only digital-input and analog-input rows can be mapped to this station.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes bt = mapFromRow.BasicType;

            if(bt == BasicTypes.DIGITAL_INPUT ||
                bt == BasicTypes.ANALOG_INPUT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when value is non-empty and contains at least one character other than a
        /// space. For example "   " gives false and " a" gives true. A tab counts as a non-space
        /// character.
        /// </summary>
        private bool validateRFDIR(String value)
        {
            bool charfound = false;

            if (String.IsNullOrEmpty(value))
            {
                return false;
            }
            else
            {
                foreach (var ch in value)
                {
                    if (ch != ' ')
                    {
                        charfound = true;
                        break; 
                    }
                }
                return charfound;
            }
        }

        /// <summary>
        /// Groups the profile rows that the row itself allows in the auto-map form for destStation,
        /// keyed by their basic type string. A null selectedRows means all children.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> result = new Dictionary<AutoMapItem, List<GenericObject>>();
            if (selectedRows == null)
                selectedRows = ChildList;
            foreach (GenericObject sRow in selectedRows)
            {
                if (sRow.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)sRow).whetherDiaplayInAutoMapForm(destStation))
                    {
                        string ptype = Constants.GetBasicTypeString(((Row)sRow).BasicType);
                        bool bfound = false;
                        // The group is found by a linear scan of existing keys on ProtocolType.
                        // The first row of a new type creates its AutoMapItem, and later rows keep
                        // their input order in the group's list.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> pair in result)
                        {
                            if (pair.Key.ProtocolType == ptype)
                            {
                                bfound = true;
                                pair.Value.Add(sRow);
                                break;
                            }
                        }
                        if (!bfound)
                        {
                            List<GenericObject> list = new List<GenericObject>();
                            list.Add(sRow);
                            AutoMapItem item = new AutoMapItem(ptype, ((Row)sRow).BasicType);
                            result.Add(item, list);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Makes no updates. It returns an empty list and hands back the same excelRows list as the
        /// rows to update.
        /// </summary>
        public override System.Collections.ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            System.Collections.ArrayList updatedRows = new System.Collections.ArrayList();
            excelRowsToUpdate = excelRows;
            return updatedRows;
        }

        /// <summary>
        /// Public, because other code reads these keys. They are static fields rather than
        /// constants, so they are set before any instance is built.
        /// </summary>
        public static string P_SCLNAME = "SCLNAME";
        public static string P_IEDNAME = "IEDNAME";
        public static string P_IPADDRESS = "IPADDRESS";
        public static string P_PSEL = "PSEL";
        public static string P_SSEL = "SSEL";
        public static string P_TSEL = "TSEL";
        public static string P_AEQUALIFIER = "AEQUALFR";
        public static string P_APTITLE = "APTITLE";

        private const string P_CONFIGTYPE = "CT";
        private const string P_SCLLOADTYPE = "SLT";
        private const string P_NOOFRCBS = "NUM_RPT";
        private const string P_NOOFGCBS = "NUM_GCB";

        private const string P_FILE_TRANSFER_ENABLE = "ENFT";
        private const string P_FILE_TRANSFER_MODE = "FTMODE";
        private const string P_FILE_TRANSFER_INT = "FTPERIOD";
        private const string P_FILE_TRANSFER_DELAY = "FTID";
        private const string P_REMOTE_FILE_DIRECTORY = "RFDIR";
        private const string P_DROFMT = "DROFMT";
        private const string P_TAGFLT = "TAGFLT";
        private const string P_SNIS = "SNIS";
        private const string P_SNIK = "SNIK";
        private const string P_SUBNET = "SUBNET";
        private const string P_GATEWAY = "GATEWAY";
        private const string P_FILE_TRANSFER_AUTODEL = "AUTODEL";
        /// <summary>
        /// The Device Name parameter uses the key "DIVID"; ModifyParameter reads it by that literal
        /// when copying the IED name.
        /// </summary>
        private const string P_MMSCLIENTNAME = "DIVID";
        private const string P_IEEENC = "IEEENC";
    }
}
