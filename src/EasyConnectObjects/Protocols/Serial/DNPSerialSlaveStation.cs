/*****************************************************************************
 *
 * Description : This class(DNPSerialSlaveStation) is used for creating, manipulating, processing data of,
 *               DNP_SERIAL_SLAVE_STATION from file, DNP_SERIAL_SLAVE_STATION objects.
 *
 *****************************************************************************/
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Serial slave station node that owns its grid parameters and the Row children mapped under
    /// it. The constructor attaches it to its parent and fills Parameters, ModifyParameter keeps
    /// dependent cells in step when one value changes, and the remaining overrides check address
    /// spans and mapping options for rows that target this station.
    /// </summary>
    class DNPSerialSlaveStation : Station
    {
        #region Private variables
        
        /// <summary>
        /// Each heading text serves three purposes: it is a key in rowColIndexTable, a key in
        /// Parameters, and the HeaderText of a heading row built at the end of
        /// InitializeParameters, so renaming one changes all three together.
        /// </summary>
        private const string HeadingLinkLayer = "Link Layer";
        private const string HeadingUnsolicitedResponseConfig = "Unsolicited Response Config";
        private const string HeadingDefaultVariations = "Default Variations";
        private const string HeadingEventConfiguration = "Event Configuration";
        /// <summary>
        /// Filled once by InitRowColIndexTable. Values 0 to 54 are grid positions, and -1 marks
        /// keys that exist as parameters but take no position of their own.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable; //contains ParameterKey and Grid's row or column number(index).
        /// <summary>
        /// Cached converter ancestor. It is set in the constructor before InitializeParameters,
        /// which reads its converterType for the EVTDB and EVNTCORRCTN cells.
        /// </summary>
        private Converter converterObj;
        #endregion /* Private variables*/

        #region Constructor

        /* This function is constructor */
        public DNPSerialSlaveStation(GenericObject parent, uint stationNo)
        {
            // Element type, protocol type and the parent's device ID all feed
            // KeyGenerator.CreateKey, so they have to be set before Elementkey is assigned two
            // lines below.
            ElementType = ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("DNP_Serial_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Slave");
            // The device ID is taken from the parent's key, so every station created under the
            // same parent shares it and differs only in what CreateKey adds.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            StationNo = stationNo;
            // For stationNo 3 this gives "Node_3", which also becomes the initial display name.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // Parent and the parent's ChildList entry are set before the converter lookup and
            // parameter setup that follow.
            parent.ChildList.Add(this);

            // converterObj must be assigned before InitializeParameters, which dereferences
            // converterObj.converterType when it builds the EVTDB and EVNTCORRCTN cells.
            converterObj = (Converter)(GetParent(ElementType.Converter));
            // The index table has to exist first. Every parameter built in InitializeParameters
            // looks up its RowColIndex in it, and a missing key throws KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();

        }

        /// <summary>
        /// Builds the map from parameter key or heading text to grid position. Because index++
        /// hands out consecutive numbers in insertion order, the Link Layer heading gets 0, SOURCE
        /// gets 1 and DELETEOLD gets 54. Moving a line reorders the grid, and adding the same key
        /// twice throws ArgumentException from Dictionary.Add.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            // One counter is shared by headings and keys alike, so each heading takes a slot just
            // like a parameter.
            int index = 0;
            rowColIndexTable.Add(HeadingLinkLayer, index++);
            rowColIndexTable.Add("SOURCE", index++);
            rowColIndexTable.Add("DESTINATION", index++);
            rowColIndexTable.Add("VMA", index++);
            rowColIndexTable.Add("LSP", index++);
            rowColIndexTable.Add("MFA", index++);
            rowColIndexTable.Add("MFC", index++);
            rowColIndexTable.Add("APCTOUT", index++);
            rowColIndexTable.Add("SNTI", index++);
            rowColIndexTable.Add("ENCLKSYNC", index++);
            rowColIndexTable.Add("SNRI", index++);
            rowColIndexTable.Add("STO", index++);
            // The Unsolicited Response Config heading takes 12, right after STO at 11. Each
            // heading therefore sits directly above the keys added after it.
            rowColIndexTable.Add(HeadingUnsolicitedResponseConfig, index++);
            rowColIndexTable.Add("UNSA", index++);
            rowColIndexTable.Add("ENUSADDR", index++);
            rowColIndexTable.Add("USDESTADDR", index++);
            rowColIndexTable.Add("USCM", index++);
            rowColIndexTable.Add("USC1ME", index++);
            rowColIndexTable.Add("USC1MD", index++);
            rowColIndexTable.Add("USC2ME", index++);
            rowColIndexTable.Add("USC2MD", index++);
            rowColIndexTable.Add("USC3ME", index++);
            rowColIndexTable.Add("USC3MD", index++);
            rowColIndexTable.Add("UMR", index++);
            rowColIndexTable.Add("URD", index++);
            rowColIndexTable.Add("UORD", index++);
            rowColIndexTable.Add("NULLENABLE", index++);
            // The Default Variations heading takes 27. Its variation keys follow at 28 to 39 in
            // the order O1DV, O2DV, O3DV, O4DV, O10DV, O20DV, O22DV, O21DV, O23DV, O30DV, O32DV,
            // O40DV.
            rowColIndexTable.Add(HeadingDefaultVariations, index++);
            rowColIndexTable.Add("O1DV", index++);
            rowColIndexTable.Add("O2DV", index++);
            rowColIndexTable.Add("O3DV", index++);
            rowColIndexTable.Add("O4DV", index++);
            rowColIndexTable.Add("O10DV", index++);
            rowColIndexTable.Add("O20DV", index++);
            rowColIndexTable.Add("O22DV", index++);
            rowColIndexTable.Add("O21DV", index++);
            rowColIndexTable.Add("O23DV", index++);
            rowColIndexTable.Add("O30DV", index++);
            rowColIndexTable.Add("O32DV", index++);
            rowColIndexTable.Add("O40DV", index++);

            // The Event Configuration heading takes 40. USENM, EVTDB and EVNTCORRCTN follow at 41
            // to 43, and the buffer sizes and storage modes come after them.
            rowColIndexTable.Add(HeadingEventConfiguration, index++);
            rowColIndexTable.Add("USENM", index++);
            rowColIndexTable.Add("EVTDB", index++);
            rowColIndexTable.Add("EVNTCORRCTN", index++);
            rowColIndexTable.Add("NBIE", index++);
            rowColIndexTable.Add("BESM", index++);
            rowColIndexTable.Add("NDBIE", index++);
            rowColIndexTable.Add("DBESM", index++);
            rowColIndexTable.Add("NAIE", index++);
            rowColIndexTable.Add("AESM", index++);
            rowColIndexTable.Add("NCIE", index++);
            rowColIndexTable.Add("CESM", index++);
            rowColIndexTable.Add("NFCIE", index++);
            rowColIndexTable.Add("FCESM", index++);
            rowColIndexTable.Add("DELETEOLD", index++);
            // These four keys get -1 instead of a position. They still need entries because
            // InitializeParameters looks each of them up, and all four parameters are created with
            // their cells disabled.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("O34DV", -1);
            rowColIndexTable.Add("AMC", -1);
        }
        #endregion /*Constructor*/

        #region Public Methods
        //======= Method to Initialize the Parameters (node object attributes)======
        public override void InitializeParameters()
        {
            // Creates every parameter of the station and adds it to Parameters under its key. Grid
            // position comes from rowColIndexTable, while XML position comes from creation order.
            // seq gives XmlIndex starting at 0, and count gives XmlNodeName starting at P1. So
            // NODENO is index 0 named P1, and the last one created, USDESTADDR, is index 54 named
            // P55.
            Parameter param;
            int seq = 0;
            // seq and count rise together, so every XmlNodeName is "P" followed by XmlIndex plus
            // one. Inserting a new block shifts both numbers for every parameter created after it.
            int count = 1;
            //Node Number
            param = new Parameter();
            // The node number shows an empty read-only cell and stores the station number as its
            // XML text.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            // NODENO maps to -1, so the node number has no grid position of its own.
            param.RowColIndex = rowColIndexTable[XmlKey.NODENO];
            

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.NODENO;
            Parameters.Add(XmlKey.NODENO, param);


            //Node State
            param = new Parameter();
            // Node state is fixed at "1" in both display and XML text, and the cell cannot be
            // edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable[XmlKey.NSTATE];
            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.NSTATE;
            Parameters.Add(XmlKey.NSTATE, param);

            //add node object parameters to Node's parameter list

            //Source Address
            param = new Parameter();
            // Source address defaults to 4 and is limited to 0–65534, one less than the upper
            // bound on the destination address below.
            param.CellValue = "4";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Source Address";
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", "SOURCE");
            param.RowColIndex = rowColIndexTable[XmlKey.SOURCE];
            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.SOURCE;
            Parameters.Add(XmlKey.SOURCE, param);

            //Destination Address
            param = new Parameter();
            // Destination address defaults to 1 within 0–65535. ModifyParameter copies this XML
            // text into USDESTADDR when the unsolicited destination address is first enabled.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Destination Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "DESTINATION");
            param.RowColIndex = rowColIndexTable[XmlKey.DESTINATION];
            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.DESTINATION;
            Parameters.Add(XmlKey.DESTINATION, param);


            //Link Status Request Interval
            param = new Parameter();
            // The interval is in milliseconds with a default of 5000. The upper bound 4294967295
            // is the largest unsigned 32-bit value, matching the range quoted in HeaderText.
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Status Request Interval (0–4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "LSP");
            param.RowColIndex = rowColIndexTable[XmlKey.LSP];
            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.LSP;
            Parameters.Add(XmlKey.LSP, param);

            //Validate Source Address
            param = new Parameter();
            // For combo boxes, CellValue holds the display text and XmlInnerText holds the value
            // of the same ComboBoxRange pair. Here "Disable" pairs with "0", and the two fields
            // must change together to stay consistent.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Validate Source Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "VMA");
            param.RowColIndex = rowColIndexTable[XmlKey.VMA];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.VMA;
            Parameters.Add(XmlKey.VMA, param);

            //Multi Fragment Allowed
            param = new Parameter();
            // Multi-fragment allowed defaults to Enable, which is stored as "1".
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Multi Fragment Allowed";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "MFA");
            param.RowColIndex = rowColIndexTable[XmlKey.MFA];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.MFA;
            Parameters.Add(XmlKey.MFA, param);

            //Multi Fragment Confirm
            param = new Parameter();
            // Multi-fragment confirm uses the same Disable/Enable pair as MFA, with a default of
            // Enable/"1".
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Multi Fragment Confirm";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "MFC");
            param.RowColIndex = rowColIndexTable[XmlKey.MFC];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.MFC;
            Parameters.Add(XmlKey.MFC, param);

            //Set Need Time IIN
            param = new Parameter();
            // The need-time flag defaults to Disable/"0".
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Set Need Time IIN";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SNTI");
            param.RowColIndex = rowColIndexTable[XmlKey.SNTI];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.SNTI;
            Parameters.Add(XmlKey.SNTI, param);

            //Clock Synchronization
            param = new Parameter();
            // Clock synchronization starts as Reject/"0". IsCellEnabled is not set on this path,
            // so unless the TimeSync check below passes, the cell keeps the value a new Parameter
            // starts with.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Accept", "1"));
            param.DisplayList.Add(new ComboBoxRange("Reject", "0"));
            param.CellValue = "Reject";
            param.XmlInnerText = "0";
            param.IsHeading = false;

            // Looks up the TimeSync child of the converter ancestor. The cell is enabled and reset
            // to Reject/"0" only when that child exists and its TIMESYNC XML text is "8" or "0";
            // any other value leaves the settings above unchanged.
            if (GetParent(ElementType.Converter).GetChild(ElementType.TimeSync) != null)
            {
                Parameter tmp = (Parameter)GetParent(ElementType.Converter).GetChild(ElementType.TimeSync).Parameters[XmlKey.TIMESYNC];
                if (tmp != null && (tmp.XmlInnerText == "8" || tmp.XmlInnerText == "0"))
                {
                    param.IsCellEnabled = true;
                    param.CellValue = "Reject";
                    param.XmlInnerText = "0";
                }
            }

            
            param.HeaderText = "Clock Synchronization";
            param.XmlAttributes.Add("Type", "ENCLKSYNC");
            param.RowColIndex = rowColIndexTable[XmlKey.ENCLKSYNC];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.ENCLKSYNC;
            Parameters.Add(XmlKey.ENCLKSYNC, param);

            //Select Timeout
            param = new Parameter();
            // The select timeout is in seconds, with a default of 10 within 0–4294966.
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294966));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (0-4294966 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "STO");
            param.RowColIndex = rowColIndexTable[XmlKey.STO];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.STO;
            Parameters.Add(XmlKey.STO, param);

            // Allow Multi CROB Request
            param = new Parameter();
            // Multi-CROB request stays disabled at Disable/"0", and its grid index is -1.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;  
            param.IsHeading = false;
            param.HeaderText = "Allow Multi CROB Request";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "AMC");
            param.RowColIndex = rowColIndexTable[XmlKey.AMC];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.AMC;
            Parameters.Add(XmlKey.AMC, param);

            //Unsol Allowed
            param = new Parameter();
            // Unsolicited responses default to Disable/"0".
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Allowed";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "UNSA");
            param.RowColIndex = rowColIndexTable[XmlKey.UNSA];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.UNSA;
            Parameters.Add(XmlKey.UNSA, param);

            //Unsol Class Mask
            param = new Parameter();
            // The class mask uses a checked combo box with the four entries "0" to "3", and starts
            // at "0".
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;
            for (int i = 0; i <= 3; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class Mask";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "USCM");
            param.RowColIndex = rowColIndexTable[XmlKey.USCM];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USCM;
            Parameters.Add(XmlKey.USCM, param);

            //Unsol Class 1 Max Events
            param = new Parameter();
            // Max events for unsolicited classes 1, 2 and 3 each default to 1 within 0–255.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 1 Max Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "USC1ME");
            param.RowColIndex = rowColIndexTable[XmlKey.USC1ME];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USC1ME;
            Parameters.Add(XmlKey.USC1ME, param);

            //Unsol Class 2 Max Events
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 2 Max Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "USC2ME");
            param.RowColIndex = rowColIndexTable[XmlKey.USC2ME];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USC2ME;
            Parameters.Add(XmlKey.USC2ME, param);

            //Unsol Class 3 Max Events
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 3 Max Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "USC3ME");
            param.RowColIndex = rowColIndexTable[XmlKey.USC3ME];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USC3ME;
            Parameters.Add(XmlKey.USC3ME, param);

            //Unsol Class 1 Max Delay
            param = new Parameter();
            // Creation order puts all three max-event entries (XmlIndex 14 to 16) before the three
            // max-delay entries (17 to 19). rowColIndexTable instead interleaves them in the grid
            // at 17 to 22. The delays are in milliseconds with a default of 5000.
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 1 Max Delay (0-4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "USC1MD");
            param.RowColIndex = rowColIndexTable[XmlKey.USC1MD];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USC1MD;
            Parameters.Add(XmlKey.USC1MD, param);

            //Unsol Class 2 Max Delay
            param = new Parameter();
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 2 Max Delay (0-4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "USC2MD");
            param.RowColIndex = rowColIndexTable[XmlKey.USC2MD];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USC2MD;
            Parameters.Add(XmlKey.USC2MD, param);

            //Unsol Class 3 Max Delay
            param = new Parameter();
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 3 Max Delay (0-4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "USC3MD");
            param.RowColIndex = rowColIndexTable[XmlKey.USC3MD];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USC3MD;
            Parameters.Add(XmlKey.USC3MD, param);

            //Unsol Max Retries
            param = new Parameter();
            // The retry count is limited to 0–65535, with a default of 3.
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Max Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "UMR");
            param.RowColIndex = rowColIndexTable[XmlKey.UMR];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.UMR;
            Parameters.Add(XmlKey.UMR, param);
            //Unsol Retry Delay
            param = new Parameter();
            // The retry delay and the offline retry delay below are both in milliseconds, with
            // defaults of 2000 and 3000.
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Retry Delay (0-4294967295 msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", "URD");
            param.RowColIndex = rowColIndexTable[XmlKey.URD];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.URD;
            Parameters.Add(XmlKey.URD, param);

            //Unsol Offline Retry Delay
            param = new Parameter();
            param.CellValue = "3000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Offline Retry Delay (0-4294967295 msec)";
            param.XmlInnerText = "3000";
            param.XmlAttributes.Add("Type", "UORD");
            param.RowColIndex = rowColIndexTable[XmlKey.UORD];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.UORD;
            Parameters.Add(XmlKey.UORD, param);

            //Allow NULL Response
            param = new Parameter();

            // This block sets Key first and reuses it for the Type attribute, the grid index
            // lookup and the Parameters entry, so all three always agree. The other blocks repeat
            // the key by hand in each place.
            param.Key = XmlKey.NULLENABLE;
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Enable is listed before Disable here, and the default is Enable/"1".
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Allow NULL Response";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            Parameters.Add(param.Key, param);

            //Binary Input Static Default Variation
            param = new Parameter();
            // The loop adds the choices "0" to "2", and the default is "1".
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 2; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Static Default Variation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "O1DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O1DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O1DV;
            Parameters.Add(XmlKey.O1DV, param);

            //Binary Input Change Event Default Variation
            param = new Parameter();
            // The loop adds "0" to "3", and the default is "2".
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 3; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Change Event Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O2DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O2DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O2DV;
            Parameters.Add(XmlKey.O2DV, param);

            //Binary Output Status Static Default Variation
            param = new Parameter();
            // The loop adds "0" to "2", and the default is "2".
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 2; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Output Status Static Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O10DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O10DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O10DV;
            Parameters.Add(XmlKey.O10DV, param);

            //Analog Input Static Default Variation
            param = new Parameter();
            // Seven choices, "0" to "6", with a default of "3".
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 6; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Static Default Variation";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "O30DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O30DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O30DV;
            Parameters.Add(XmlKey.O30DV, param);

            //Analog Input Change Event Default Variation
            param = new Parameter();
            // Nine choices, "0" to "8", with a default of "3".
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 8; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Change Event Default Variation";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "O32DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O32DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O32DV;
            Parameters.Add(XmlKey.O32DV, param);

            //O34DV
            param = new Parameter();
            // Unlike the other variation lists, this one starts at "1" and runs to "3". The cell
            // is disabled and its grid index is -1.
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 1; i <= 3; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Obj 34 Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O34DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O34DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            // This entry uses the literal "O34DV" as its Key and Parameters key, while the grid
            // lookup uses XmlKey.O34DV, so both must name the same string.
            param.Key = "O34DV";
            Parameters.Add("O34DV", param);

            //Analog Output Static Default Variation
            param = new Parameter();
            // Five choices, "0" to "4", with a default of "2".
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 4; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Output Status Static Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O40DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O40DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O40DV;
            Parameters.Add(XmlKey.O40DV, param);

            //Binary Input Event Buffer Size
            param = new Parameter();
            // The event buffer size must be at least 1, so the grid range is 1–4294967295.
            // ModifyParameter adds converter-specific checks through changeEventParamLimit.
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NBIE");
            param.RowColIndex = rowColIndexTable[XmlKey.NBIE];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.NBIE;
            Parameters.Add(XmlKey.NBIE, param);

            //Binary Input Event Storage Mode
            param = new Parameter();
            // The storage mode saves the display text itself, so "SOE" and "Most Recent" are both
            // the shown value and the saved value.
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "BESM");
            param.RowColIndex = rowColIndexTable[XmlKey.BESM];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.BESM;
            Parameters.Add(XmlKey.BESM, param);

            //Analog Input Event Buffer Size
            param = new Parameter();
            // The analog input buffer follows the NBIE pattern: default 100, range 1–4294967295,
            // followed by an SOE/Most Recent storage mode.
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NAIE");
            param.RowColIndex = rowColIndexTable[XmlKey.NAIE];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.NAIE;
            Parameters.Add(XmlKey.NAIE, param);

            //Analog Input Event Storage Mode
            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "AESM");
            param.RowColIndex = rowColIndexTable[XmlKey.AESM];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.AESM;
            Parameters.Add(XmlKey.AESM, param);

            //Set Need RESTART IIN
            param = new Parameter();
            // The need-restart flag defaults to Disable/"0", with Enable listed first.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Set Need RESTART IIN";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SNRI");
            param.RowColIndex = rowColIndexTable[XmlKey.SNRI];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.SNRI;
            Parameters.Add(XmlKey.SNRI, param);

            //Binary Counter Static Default Variation
            param = new Parameter();
            // Counter variations offer only 0, 1, 2, 5 and 6, with a default of 5. Because the set
            // has gaps, the entries are added one by one instead of in a loop.
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("5", "5"));
            param.DisplayList.Add(new ComboBoxRange("6", "6"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Counter Static Default Variation";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "O20DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O20DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O20DV;
            Parameters.Add(XmlKey.O20DV, param);

            //Frozen Counter Static Default Variation
            param = new Parameter();
            // The frozen counter list adds 9 and 10 to the counter set and defaults to "9".
            param.CellValue = "9";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("5", "5"));
            param.DisplayList.Add(new ComboBoxRange("6", "6"));
            param.DisplayList.Add(new ComboBoxRange("9", "9"));
            param.DisplayList.Add(new ComboBoxRange("10", "10"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frozen Counter Static Default Variation";
            param.XmlInnerText = "9";
            param.XmlAttributes.Add("Type", "O21DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O21DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O21DV;
            Parameters.Add(XmlKey.O21DV, param);

            //Binary Counter Change Event Default Variation
            param = new Parameter();
            // The change event variation uses the same five values as O20DV, with a default of
            // "1".
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("5", "5"));
            param.DisplayList.Add(new ComboBoxRange("6", "6"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Counter Change Event Default Variation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "O22DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O22DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O22DV;
            Parameters.Add(XmlKey.O22DV, param);

            //Frozen Counter Change Event Default Variation
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("5", "5"));
            param.DisplayList.Add(new ComboBoxRange("6", "6"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frozen Counter Change Event Default Variation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "O23DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O23DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O23DV;
            Parameters.Add(XmlKey.O23DV, param);

            //Binary Counter Event Buffer Size
            param = new Parameter();
            // NCIE and NFCIE follow the same buffer size and storage mode pattern as the inputs,
            // and both are validated by changeEventParamLimit on edit.
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Counter Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NCIE");
            param.RowColIndex = rowColIndexTable[XmlKey.NCIE];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.NCIE;
            Parameters.Add(XmlKey.NCIE, param);

            //Binary Counter Event Storage Mode
            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Counter Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "CESM");
            param.RowColIndex = rowColIndexTable[XmlKey.CESM];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.CESM;
            Parameters.Add(XmlKey.CESM, param);

            //Frozen Counter Event Buffer Size
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frozen Counter Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NFCIE");
            param.RowColIndex = rowColIndexTable[XmlKey.NFCIE];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.NFCIE;
            Parameters.Add(XmlKey.NFCIE, param);

            //Frozen Counter Event Storage Mode
            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frozen Counter Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "FCESM");
            param.RowColIndex = rowColIndexTable[XmlKey.FCESM];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.FCESM;
            Parameters.Add(XmlKey.FCESM, param);

            //Delete Oldest Events
            param = new Parameter();
            // Delete-oldest maps Yes to "1" and No to "0", with a default of Yes.
            param.CellValue = "Yes";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Delete Oldest Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "DELETEOLD");
            param.RowColIndex = rowColIndexTable[XmlKey.DELETEOLD];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.DELETEOLD;
            Parameters.Add(XmlKey.DELETEOLD, param);

            //Application Confirm Timeout
            param = new Parameter();
            // This is created late in the sequence (XmlIndex 45), yet it is shown near the top of
            // the Link Layer section at grid index 7.
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Application Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "APCTOUT");
            param.RowColIndex = rowColIndexTable[XmlKey.APCTOUT];
            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.APCTOUT;
            Parameters.Add(XmlKey.APCTOUT, param);

            //Double Bit Input Static Default Variation
            param = new Parameter();
            // The double-bit static variation offers 0–2 with a default of 1. The change event
            // variation below offers 0–3 with a default of 2, matching the binary input pair.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 2; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Static Default Variation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "O3DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O3DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O3DV;
            Parameters.Add(XmlKey.O3DV, param);

            //Double Bit Input Change Event Default Variation
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 3; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Change Event Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O4DV");
            param.RowColIndex = rowColIndexTable[XmlKey.O4DV];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.O4DV;
            Parameters.Add(XmlKey.O4DV, param);

            //Double Bit Input Event Buffer Size
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NDBIE");
            param.RowColIndex = rowColIndexTable[XmlKey.NDBIE];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.NDBIE;
            Parameters.Add(XmlKey.NDBIE, param);

            //Double Bit Input Event Storage Mode
            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "DBESM");
            param.RowColIndex = rowColIndexTable[XmlKey.DBESM];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.DBESM;
            Parameters.Add(XmlKey.DBESM, param);

            //Enable Persistent Event storage
            param = new Parameter();
            // Persistent event storage starts off (No/"0"). The cell is editable only when
            // isEvntDbSupported returns true for the cached converter's type.
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = isEvntDbSupported(converterObj.converterType);
            param.IsHeading = false;
            param.HeaderText = "Enable Persistent Event storage";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVTDB");
            param.RowColIndex = rowColIndexTable[XmlKey.EVTDB];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.EVTDB;
            Parameters.Add(XmlKey.EVTDB, param);

            //Event Time Correction Method
            param = new Parameter();
            // Event time correction starts disabled at No Correction/"0". It becomes editable only
            // for the six converter types tested below.
            param.CellValue = "No Correction";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Based on Time Sync", "1"));
            param.DisplayList.Add(new ComboBoxRange("No Correction", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Time Correction Method";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVNTCORRCTN");
            param.RowColIndex = rowColIndexTable[XmlKey.EVNTCORRCTN];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.EVNTCORRCTN;

            // ModifyParameter repeats this six-type test whenever EVTDB changes, so the two lists
            // together decide the cell's state.
            if (converterObj.converterType == ConverterList.SYNC2101M1 ||
                converterObj.converterType == ConverterList.SYNC2101M2 ||
                converterObj.converterType == ConverterList.SYNC2101M6 ||
                converterObj.converterType == ConverterList.SYNC2101M7 ||
                converterObj.converterType == ConverterList.SYNC2111M2 ||
                converterObj.converterType == ConverterList.SYNC2111M3)
            {
                param.IsCellEnabled = true;
            }

            Parameters.Add(XmlKey.EVNTCORRCTN, param);

            //Enable by Master
            param = new Parameter();
            // Enable by master is a False/True combo stored as "0"/"1". Its grid index 41 places
            // it under the Event Configuration heading.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable by Master";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "USENM");
            param.RowColIndex = rowColIndexTable[XmlKey.USENM];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USENM;
            Parameters.Add(XmlKey.USENM, param);

            //Set Unsol Destination Address
            param = new Parameter();
            // Setting this to "1" makes ModifyParameter enable USDESTADDR.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Set Unsol Destination Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENUSADDR");
            param.RowColIndex = rowColIndexTable[XmlKey.ENUSADDR];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.ENUSADDR;
            Parameters.Add(XmlKey.ENUSADDR, param);

            //Unsol Destination Address
            param = new Parameter();
            // Starts empty and disabled. ModifyParameter enables it when ENUSADDR becomes "1" and,
            // if it is still empty, fills it from DESTINATION.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Unsol Destination Address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", XmlKey.USDESTADDR);
            param.RowColIndex = rowColIndexTable[XmlKey.USDESTADDR];

            param.XmlIndex = seq++;
            param.XmlNodeName = "P" + count++;
            param.Key = XmlKey.USDESTADDR;
            Parameters.Add(XmlKey.USDESTADDR, param);

            // The four heading rows carry XmlIndex -1 and an empty XmlNodeName. They are added
            // last and take no seq or count number, so only their RowColIndex (0, 12, 27, 40)
            // places them in the grid.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingLinkLayer;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingLinkLayer];

            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingLinkLayer;
            Parameters.Add(HeadingLinkLayer, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingUnsolicitedResponseConfig;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingUnsolicitedResponseConfig];

            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingUnsolicitedResponseConfig;
            Parameters.Add(HeadingUnsolicitedResponseConfig, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingDefaultVariations;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingDefaultVariations];

            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingDefaultVariations;
            Parameters.Add(HeadingDefaultVariations, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingEventConfiguration;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingEventConfiguration];

            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingEventConfiguration;
            Parameters.Add(HeadingEventConfiguration, param);


        }

        /// <summary>
        /// Applies newXmlValue to param, then updates dependent cells and lists them in
        /// changedParamList. The new value is written before any check, and oldval is kept so that
        /// an event buffer size refused by changeEventParamLimit can be restored. Returns false
        /// only in that refusal case.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Starts empty, so a change to a key with no dependents reports nothing back.
            changedParamList = new List<Parameter>();
            // Uses the same lookup as the constructor, but the six-type test further down reads
            // the cached converterObj field instead.
            Converter converter = (Converter)(GetParent(ElementType.Converter));
            string oldval = param.XmlInnerText;
            // The display text is derived from the new XML value through the parameter's own
            // GetDisplayValue before XmlInnerText is overwritten.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == XmlKey.EVTDB)
            {
                // Enabling persistent storage on a converter without support forces the value back
                // to "0" and disables the cell. Every other case, including setting "0" on such a
                // converter, leaves the cell enabled.
                if (newXmlValue == "1" && !isEvntDbSupported(converter.converterType))
                {
                    newXmlValue = "0";
                    param.IsCellEnabled = false;
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                }
                else
                {
                    param.IsCellEnabled = true;
                }

                // Only the first EVENTCONFIGRTN child is used. If there is none, the
                // child-parameter updates are skipped, but the station's own cells below are still
                // updated.
                GenericObject eventConfigElement = null;
                foreach (GenericObject element in this.ChildList)
                {
                    if (element.ElementType == ElementType.EVENTCONFIGRTN)
                    {
                        eventConfigElement = element;
                        break;
                    }
                }

                if (eventConfigElement != null)
                {
                    if (newXmlValue == "1")
                    {
                        // Turning storage on first enables every child parameter. The three flash
                        // timing fields are then switched off and re-enabled from the FLASWRITE
                        // bits.
                        foreach (Parameter p in eventConfigElement.Parameters.Values)
                        {
                            p.IsCellEnabled = true;
                        }

                        Parameter flashInterval = (Parameter)eventConfigElement.Parameters[XmlKey.FLASHINT];
                        Parameter bacnetFvPrd = (Parameter)eventConfigElement.Parameters[XmlKey.FLASHPERIOD];
                        Parameter flashingPrd = (Parameter)eventConfigElement.Parameters[XmlKey.OBPRD];
                        Parameter flashSection = (Parameter)eventConfigElement.Parameters[XmlKey.FLASWRITE];
                        flashingPrd.IsCellEnabled = bacnetFvPrd.IsCellEnabled = flashInterval.IsCellEnabled = false;
                        // An empty FLASWRITE is stored as "0" in the child, so the integer
                        // conversions below do not fail on empty text.
                        if (string.IsNullOrEmpty(flashSection.XmlInnerText))
                        {
                            flashSection.XmlInnerText = "0";
                        }
                        // Bit 0 enables FLASHINT and FLASHPERIOD, and bit 1 enables OBPRD. So "1"
                        // enables the first two, "2" enables only OBPRD, "3" enables all three and
                        // "0" enables none.
                        if ((Convert.ToInt16(flashSection.XmlInnerText) & 1) == 1)
                        {
                            flashInterval.IsCellEnabled = bacnetFvPrd.IsCellEnabled = true;
                        }
                        if ((Convert.ToInt32(flashSection.XmlInnerText) & 2) == 2)
                        {
                            flashingPrd.IsCellEnabled = true;
                        }
                    }
                    else
                    {
                        // Turning storage off disables every child parameter, the flash fields
                        // included.
                        foreach (Parameter p in eventConfigElement.Parameters.Values)
                        {
                            p.IsCellEnabled = false;
                        }
                    }
                }

                Parameter NBIE = (Parameter)Parameters[XmlKey.NBIE];
                Parameter BESM = (Parameter)Parameters[XmlKey.BESM];
                Parameter NDBIE = (Parameter)Parameters[XmlKey.NDBIE];
                Parameter DBESM = (Parameter)Parameters[XmlKey.DBESM];
                Parameter NAIE = (Parameter)Parameters[XmlKey.NAIE];
                Parameter AESM = (Parameter)Parameters[XmlKey.AESM];
                Parameter NCIE = (Parameter)Parameters[XmlKey.NCIE];
                Parameter CESM = (Parameter)Parameters[XmlKey.CESM];
                Parameter NFCIE = (Parameter)Parameters[XmlKey.NFCIE];
                Parameter FCESM = (Parameter)Parameters[XmlKey.FCESM];
                Parameter DELETEOLD = (Parameter)Parameters[XmlKey.DELETEOLD];
                Parameter EVNTCORRCTN = (Parameter)Parameters[XmlKey.EVNTCORRCTN];

                // All eleven buffer size and storage mode cells are first enabled, then disabled
                // again when storage is "1". As a result they are editable exactly when persistent
                // storage is off.
                DELETEOLD.IsCellEnabled = FCESM.IsCellEnabled = NFCIE.IsCellEnabled = CESM.IsCellEnabled = NCIE.IsCellEnabled = AESM.IsCellEnabled = NAIE.IsCellEnabled = DBESM.IsCellEnabled = NDBIE.IsCellEnabled = BESM.IsCellEnabled = NBIE.IsCellEnabled = true;

                if (newXmlValue == "1")
                {
                    DELETEOLD.IsCellEnabled = FCESM.IsCellEnabled = NFCIE.IsCellEnabled = CESM.IsCellEnabled = NCIE.IsCellEnabled = AESM.IsCellEnabled = NAIE.IsCellEnabled = DBESM.IsCellEnabled = NDBIE.IsCellEnabled = BESM.IsCellEnabled = NBIE.IsCellEnabled = false;
                }
                // For the six listed converter types, the correction method is reset to No
                // Correction/"0" on every EVTDB change and is editable only while storage is off.
                // For other types its state is left as it was.
                if (converterObj.converterType == ConverterList.SYNC2101M1 ||
                    converterObj.converterType == ConverterList.SYNC2101M2 ||
                    converterObj.converterType == ConverterList.SYNC2101M6 ||
                    converterObj.converterType == ConverterList.SYNC2101M7 ||
                    converterObj.converterType == ConverterList.SYNC2111M2 ||
                    converterObj.converterType == ConverterList.SYNC2111M3)
                {
                    EVNTCORRCTN.IsCellEnabled = true;
                    EVNTCORRCTN.CellValue = "No Correction"; // Default value
                    EVNTCORRCTN.XmlInnerText = "0";
                    if (newXmlValue == "1")
                        EVNTCORRCTN.IsCellEnabled = false;
                }
                // All twelve dependent cells are reported, whether or not the converter type let
                // EVNTCORRCTN change.
                changedParamList.AddRange(new Parameter[] { NBIE, BESM, NDBIE, DBESM, NAIE, AESM, NCIE, CESM, NFCIE, FCESM, DELETEOLD, EVNTCORRCTN });
            }

            if (param.Key == XmlKey.ENUSADDR)
            {
                Parameter USDESTADDR = (Parameter)Parameters[XmlKey.USDESTADDR];
                Parameter DESTADDR = (Parameter)Parameters[XmlKey.DESTINATION];

                // Enabling copies DESTINATION's XML text into an empty USDESTADDR, so with the
                // default destination "1" it becomes "1"; an existing value is kept. Disabling
                // only locks the cell and keeps its value.
                if (newXmlValue == "1")
                {
                    USDESTADDR.IsCellEnabled = true;

                    if (USDESTADDR.CellValue == string.Empty)
                    {
                        USDESTADDR.CellValue = USDESTADDR.XmlInnerText = DESTADDR.XmlInnerText;
                    }
                }
                else
                {
                    USDESTADDR.IsCellEnabled = false;
                }
                changedParamList.Add(USDESTADDR);

            }

            // Size checks run for the five buffer size keys except in UpdateType.LOAD mode. Values
            // applied in that mode are accepted without the converter limits or message boxes.
            if ((param.Key == XmlKey.NBIE || param.Key == XmlKey.NDBIE || param.Key == XmlKey.NAIE || param.Key == XmlKey.NCIE || param.Key == XmlKey.NFCIE) && mode != UpdateType.LOAD)
            {
                string ch = param.Key;
                Parameter element = null;
                // Each case looks the edited parameter up again under its own key, so element is
                // the Parameters entry for param.Key.
                switch (ch)
                {
                    case XmlKey.NBIE: element = (Parameter)Parameters[XmlKey.NBIE];
                        break;
                    case XmlKey.NDBIE: element = (Parameter)Parameters[XmlKey.NDBIE];
                        break;
                    case XmlKey.NAIE: element = (Parameter)Parameters[XmlKey.NAIE];
                        break;
                    case XmlKey.NCIE: element = (Parameter)Parameters[XmlKey.NCIE];
                        break;
                    case XmlKey.NFCIE: element = (Parameter)Parameters[XmlKey.NFCIE];
                        break;
                }
                // On refusal, the stored and displayed values go back to oldval, and returning
                // false tells the caller the edit was not applied.
                bool flag = changeEventParamLimit(element, newXmlValue);
                if (!flag)
                {
                    element.CellValue = element.GetDisplayValue(oldval);
                    element.XmlInnerText = oldval;
                    return false;
                }
            }
            return true;
        }
        #endregion /* Public Methods */

        #region Private methods
        //Method to check the Row conflicts the address range of existing rows
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            // Computes the row's inclusive address span and compares it with each other Row child
            // that has the same OBJTYPE. The span runs from start to start plus NPOINTS minus one,
            // so ADDRESS 10 with NPOINTS 5 covers 10 to 14. Conflicts are reported only by
            // throwing; otherwise the method returns false and leaves overlapWith null.
            overlapWith = null;

            Parameter tmpParam = (Parameter)row.Parameters[XmlKey.ADDRESS];
            // The first DisplayList entry of ADDRESS is taken as its TextBoxRange. Only maxRange
            // is compared below, and minRange appears only in the message text.
            TextBoxRange tmpRange = (TextBoxRange)tmpParam.DisplayList[0];
            long startAdd = Convert.ToInt64(tmpParam.XmlInnerText);
            long endAdd = startAdd + Convert.ToInt64(((Parameter)row.Parameters[XmlKey.NPOINTS]).XmlInnerText) - 1;

            // For example, a maxRange of 65535 with ADDRESS 65530 and NPOINTS 10 gives an end of
            // 65539, so this throws.
            if (endAdd > tmpRange.maxRange) throw new Exception(Resource.theselectedrange + " " + startAdd + " - " + endAdd + " " + Resource.exceedstherangeofaddress + " " + tmpRange.minRange + " - " + tmpRange.maxRange);

            foreach (GenericObject obj in this.ChildList)
            {
                if (obj is Row)
                {
                    if (((Parameter)(obj.Parameters[XmlKey.OBJTYPE])).XmlInnerText == ((Parameter)row.Parameters[XmlKey.OBJTYPE]).XmlInnerText)
                    {
                        // A row with the same non-empty Elementkey is skipped, so an existing row
                        // being edited is not compared with itself. A new row with an empty key is
                        // compared with all of them.
                        if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == obj.Elementkey) continue;

                        long objStartAdd = Convert.ToInt64(((Parameter)obj.Parameters[XmlKey.ADDRESS]).XmlInnerText);
                        long objEndAdd = objStartAdd + Convert.ToInt64(((Parameter)obj.Parameters[XmlKey.NPOINTS]).XmlInnerText) - 1;

                        // Together the four tests catch any shared address between the two
                        // inclusive spans. For example, 10–14 against 14–20 overlaps at 14, while
                        // 10–14 against 15–20 fails all four tests.
                        if ((startAdd >= objStartAdd && startAdd <= objEndAdd) ||
                            (endAdd >= objStartAdd && endAdd <= objEndAdd) ||
                            (objStartAdd >= startAdd && objStartAdd <= endAdd) ||
                            (objEndAdd >= startAdd && objEndAdd <= endAdd))
                        {
                            overlapWith = (Row)obj;
                            // Overlaps between a profile row and a non-profile row get their own
                            // messages naming where the conflict lies. Any other overlap falls
                            // through to the generic message with both spans.
                            if (row.IsProfileRow && !overlapWith.IsProfileRow) throw new Exception(Resource.theselectedrange + " " + startAdd + " - " + endAdd + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " " + ProtocolName + " " + Name + " " + Resource.mapping);
                            if (!row.IsProfileRow && overlapWith.IsProfileRow) throw new Exception(Resource.theselectedrange + " " + startAdd + " - " + endAdd + " " + Resource.overlapswithanalreadyconfiguredrowintheprofile + " " + obj.Name + " " + Resource.of + " " + Name + " " + ProtocolName + ".");

                            throw new Exception(Resource.theselectedrange + " " + startAdd + " - " + endAdd + " " + Resource.isoverlappedwithrange + " " + objStartAdd + " - " + objEndAdd);

                        }
                    }
                }
            }

            return false;
        }

        //Method to check whether a it is possible to map a source point to a destination point. 
        public override bool CanMap(Row mapFromRowObj)
        {
            // Counts the data types this station offers for the source row's BasicType, and a
            // count above zero allows the mapping. Rows under a master station, or under a client
            // whose ProtocolName is "SNTP Peer", use their own type. Rows under a slave station
            // map DIGITAL_OUTPUT to the DIGITAL_INPUT list and ANALOG_OUTPUT to the ANALOG_INPUT
            // list; any other type leaves the count at 0.
            int count = 0;

            BasicTypes dataType = mapFromRowObj.BasicType;
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                count = DNPSerialSlaveRowDataType.GetRowDataTypeList(dataType).Count;
            }

            // This is a separate if from the master-station check. For a master-station parent,
            // both branches of this chain are false, so the earlier count stands.
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                if (dataType == BasicTypes.DIGITAL_OUTPUT)
                {
                    count = DNPSerialSlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (dataType == BasicTypes.ANALOG_OUTPUT)
                {
                    count = DNPSerialSlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }
            }
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client && mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
            {
                count = DNPSerialSlaveRowDataType.GetRowDataTypeList(dataType).Count;
            }
            return count > 0 ? true : false;
        }

        public override System.Collections.ArrayList GetDestinationAddressHeader()
        {
            // Auto-mapping shows a single destination address column for this station.
            ArrayList list = new ArrayList() { "Starting Address" };
            return list;
        }
        
        /// <summary>
        /// Builds the auto-mapping options for a source BasicType: the offered destination types,
        /// the default selection index, the fixed address range 0–65535 and the addresses already
        /// in use. Used addresses are filled only when at least one destination type exists.
        /// protocolType must not be null, because Equals is called on it.
        /// </summary>
        public override AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            AutoMapDestItem destProtocolTypes = new AutoMapDestItem();

            destProtocolTypes.DestnTypes = DNPSerialSlaveRowDataType.GetRowDataTypeList(basicType);
            destProtocolTypes.DefTypeIndex = getDefaultTypeIndex(basicType);
            destProtocolTypes.Range = new TextBoxRange(0, 65535);

            if (destProtocolTypes.DestnTypes.Count > 0)
            {
                // An empty protocolType means the default entry's displayText becomes the OBJTYPE
                // to match when collecting used addresses.
                if (protocolType.Equals(string.Empty))
                    destProtocolTypes.UsedAddress = getUsedAddress(((ComboBoxRange)destProtocolTypes.DestnTypes[destProtocolTypes.DefTypeIndex]).displayText);
                else
                    destProtocolTypes.UsedAddress = getUsedAddress(protocolType);
            }
            return destProtocolTypes;
        }


        /* This function is used to get Default Type(need to select in combobox) index of a particular type selected in datapoint grid. */
        /*
         * Ex: If type in datapoint grid is IN_ANALOG(or) OUT_ANALOG 
         *      Ana_Real : should be selected by default in DestProtocolType(refer ctrlAutoMappingGrid) by the user  
         */
        private int getDefaultTypeIndex(BasicTypes type)
        {
            // Every listed type, and any other type, yields 0, so the first destination type is
            // always the default.
            int defTypeIndex = 0;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.ANALOG_INPUT:
                case BasicTypes.DIGITAL_OUTPUT:
                case BasicTypes.ANALOG_OUTPUT:
                    defTypeIndex = 0;
                    break;
            }
            return defTypeIndex;
        }

        private SortedList getUsedAddress(string type)
        {
            // Maps each matching row's start address to its inclusive end address, sorted by
            // start. A row at 100 with NPOINTS 10 adds the entry 100 to 109.
            SortedList destUsedAddressList = new SortedList();
            long tmpStartAddress = -1;
            long tmpEndAddress = -1;

            foreach (GenericObject element in this.ChildList)
            {
                // Only MappedRow and ProfileRow children whose OBJTYPE XML text equals type are
                // included. Two matching rows with the same start address make SortedList.Add
                // throw ArgumentException.
                if (element.ElementType == ElementType.MappedRow ||
                    element.ElementType == ElementType.ProfileRow)
                {
                    if (((Parameter)element.Parameters[XmlKey.OBJTYPE]).XmlInnerText == type)
                    {
                        tmpStartAddress = Convert.ToInt64(((Parameter)element.Parameters[XmlKey.ADDRESS]).XmlInnerText);
                        tmpEndAddress = tmpStartAddress + Convert.ToInt64(((Parameter)element.Parameters[XmlKey.NPOINTS]).XmlInnerText) - 1;
                        destUsedAddressList.Add(tmpStartAddress, tmpEndAddress);
                    }
                }
            }
            return destUsedAddressList;
        }

        /// <summary>
        /// Validates an event buffer size in three steps. Text longer than ten characters is
        /// refused first, then non-numeric text, and then the parsed value is checked against the
        /// converter type. Every refusal shows a message box and returns false. Values above a
        /// converter group's warning threshold show a warning but still return true.
        /// </summary>
        private bool changeEventParamLimit(Parameter selParam, string newXmlValue)
        {
            // Ten characters fit the largest allowed value, 4294967295. So "12345678901" is
            // refused here before parsing, while "5000000000" passes this test and is refused by
            // the range check below.
            if (newXmlValue.Length > 10)
            {
                MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + "4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (!GeneralValidation.IsNumber(newXmlValue))
            {
                MessageBox.Show(Resource.pleaseenteranintegervalue + " " + selParam.HeaderText, selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else
            {
                // This local variable hides the converterObj field, and the lookup starts from
                // Parent rather than from this station.
                Converter converterObj = (Converter)(Parent.GetParent(ElementType.Converter));
                ConverterList converter = converterObj.converterType;
                long value = Convert.ToInt64(newXmlValue);
                bool flag = true;

                switch (converter)
                {
                    case ConverterList.SYNC2000S2R1:
                    case ConverterList.SYNC2000S4R2:
                    case ConverterList.SYNC2000S6F1:
                    case ConverterList.SYNC2000S6R1:
                        // This group warns and accepts above 65535. For example, 70000 shows the
                        // warning and returns true, 65535 passes silently, and 0 is refused.
                        if (value <= 4294967295 && value > 65535)
                        {
                            MessageBox.Show(Resource.enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile, selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            flag = true;
                        }
                        else if (value < 1 || value > 4294967295)
                        {
                            MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + "4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            flag = false;
                        }
                        break;

                    case ConverterList.SYNC3000S16R2:
                    case ConverterList.SYNC3000S16F2:
                    case ConverterList.SYNC3000S12R6X:
                    case ConverterList.SYNC3000S8R3:
                    case ConverterList.SYNC3000S16R4:
                    case ConverterList.SYNC3000S8R2:
                    case ConverterList.SYNC3000S12R6:
                    case ConverterList.SYNC3000S12R4F1:
                    case ConverterList.SYNC3000S12R2F2:
                    case ConverterList.SYNC3000S12R4:
                    case ConverterList.SYNC3000S12R2:
                    case ConverterList.SYNC3000S12R6PDC:
                    case ConverterList.SYNC3000S12R6M2MGateway:
                        // This group's warning threshold is 1048575. For example, 2000000 warns
                        // but is accepted, while 1048575 passes silently.
                        if (value > 1048575 && value <= 4294967295)
                        {
                            MessageBox.Show(Resource.enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile, selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            flag = true;
                        }
                        else if (value < 1 || value > 4294967295)
                        {
                            MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + "4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            flag = false;
                        }
                        break;

                    default:
                        // Other converter types get only the plain 1–4294967295 range check, with
                        // no warning.
                        if (value < 1 || value > 4294967295)
                        {
                            MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + "4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            flag = false;
                        }
                        break;

                }
                return flag;
            }
        }
        #endregion /* Private methods */
    }
}
