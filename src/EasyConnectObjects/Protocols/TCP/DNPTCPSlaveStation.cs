/*
 * Models one DNP3-over-TCP slave node in the configuration tree and supplies the editable
 * parameter grid for it. The constructor derives the node's key and name and attaches the node to
 * its parent's child list. It then caches the enclosing converter and fills a key-to-grid-row
 * table before building the parameters, which look their rows up in that table, so the two must be
 * kept in step. ModifyParameter reacts to edits: it unlocks or locks dependent cells when
 * persistent event storage or the unsolicited destination flag changes, and it sends event buffer
 * sizes to changeEventParamLimit, which checks them against converter-specific limits and shows
 * message boxes. The remaining methods serve point mapping: they find address overlaps among child
 * rows of one object type, decide which source rows can be mapped here, and report default
 * destination types and the address spans already in use.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using EasyConnect.EasyConnectObjects.Converters;
    using EasyConnect.GlobalData;
    using System.Windows.Forms;

    /// <summary>
    /// The class for displaying DNP3.0 on TCP Slave Station related GUI elements.
    /// </summary>
    internal class DNPTCPSlaveStation : Station
    {
        #region --> Heading
        /// <summary>
        /// Each heading string has three roles: it is a key in rowColIndexTable, a key in
        /// Parameters, and the header text of a heading row that cannot be edited. Renaming one of
        /// these constants changes all three together.
        /// </summary>
        const string HeadingLinkLayer = "Link Layer";
        /// <summary>
        /// Constant string for Unsolicited Response Config
        /// </summary>
        const string HeadingUnsolicitedResponseConfig = "Unsolicited Response Config";
        /// <summary>
        /// Constant string for Default Variations
        /// </summary>
        const string HeadingDefaultVariations = "Default Variations";
        /// <summary>
        /// Constant string for Event Configuration
        /// </summary>
        const string HeadingEventConfiguration = "Event Configuration";
        #endregion --> Heading

        /// <summary>
        /// Maps every parameter key, including the four heading strings, to its grid row.
        /// InitRowColIndexTable gives rows 0 to 54 and gives -1 to a few keys. The table must be
        /// filled before InitializeParameters runs, because that method looks keys up with the
        /// indexer, and the indexer throws KeyNotFoundException for any key not added here.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The converter above this node, cached by the constructor. InitializeParameters and the
        /// EVTDB branch of ModifyParameter read its converterType to decide whether the persistent
        /// event storage and event time correction cells can be edited.
        /// </summary>
        Converter converterObj;
        /// <summary>
        /// The initial constructor.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        /// <param name="stationNo">The station number.</param>
        public DNPTCPSlaveStation(GenericObject parent, uint stationNo)
        {
            // ElementType and ProtocolType are assigned first because KeyGenerator.CreateKey below
            // combines them with the device ID taken from the parent's key.
            ElementType = ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Slave");
            //Making elemetKey.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key depends on this node's element type, its protocol type and the parent's
            // device ID. It must therefore be built after the assignments above and before
            // anything else uses Elementkey.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            //Setting the Station number.
            StationNo = stationNo;

            //Node Name
            Name = "Node_" + stationNo;
            // For station number 3, Name and displayName both become "Node_3". displayName also
            // appears in the overlap error messages built by IsRowOverlapped.
            displayName = Name;

            // Parent is assigned here, before the GetParent lookup below that finds the enclosing
            // converter.
            Parent = parent;

            //Updating child list of Parent station.
            parent.ChildList.Add(this);
            // The cached converter must be in place before InitializeParameters runs, because that
            // method reads converterObj.converterType for the EVTDB and EVNTCORRCTN cells. If no
            // converter were found, converterObj would be null and that read would throw.
            converterObj = ((Converter)GetParent(ElementType.Converter));
            // The row table has to exist before InitializeParameters, since every parameter takes
            // its RowColIndex from it.
            InitRowColIndexTable();
            InitializeParameters();
        }


        /// <summary>
        /// Assigns consecutive grid rows in display order. The Link Layer heading is row 0, with
        /// its rows at 1 to 11. Unsolicited Response Config is row 12, with rows 13 to 26. Default
        /// Variations is row 27, with rows 28 to 39. Event Configuration is row 40, with rows 41 to
        /// 54. Inserting a key in the middle shifts every later row by one. Dictionary.Add throws
        /// on a repeated key, so each key may appear only once.
        /// </summary>
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // rowIndex++ hands out the current value and then advances it, so the Link Layer
            // heading gets 0 and SOURCE gets 1.
            int rowIndex = 0;
            rowColIndexTable.Add(HeadingLinkLayer, rowIndex++);
            rowColIndexTable.Add("SOURCE", rowIndex++);
            rowColIndexTable.Add("DESTINATION", rowIndex++);
            rowColIndexTable.Add("VMA", rowIndex++);
            rowColIndexTable.Add("LSP", rowIndex++);
            rowColIndexTable.Add("MFA", rowIndex++);
            rowColIndexTable.Add("MFC", rowIndex++);
            rowColIndexTable.Add("APCTOUT", rowIndex++);
            rowColIndexTable.Add("SNTI", rowIndex++);
            rowColIndexTable.Add("ENCLKSYNC", rowIndex++);
            rowColIndexTable.Add("SNRI", rowIndex++);
            rowColIndexTable.Add("STO", rowIndex++);

            // Row 12. The unsolicited block runs through NULLENABLE at row 26, and ENUSADDR and
            // USDESTADDR sit directly under UNSA at rows 14 and 15.
            rowColIndexTable.Add(HeadingUnsolicitedResponseConfig, rowIndex++);
            rowColIndexTable.Add("UNSA", rowIndex++);
            rowColIndexTable.Add("ENUSADDR", rowIndex++);
            rowColIndexTable.Add("USDESTADDR", rowIndex++);
            rowColIndexTable.Add("USCM", rowIndex++);
            rowColIndexTable.Add("USC1ME", rowIndex++);
            rowColIndexTable.Add("USC1MD", rowIndex++);
            rowColIndexTable.Add("USC2ME", rowIndex++);
            rowColIndexTable.Add("USC2MD", rowIndex++);
            rowColIndexTable.Add("USC3ME", rowIndex++);
            rowColIndexTable.Add("USC3MD", rowIndex++);
            rowColIndexTable.Add("UMR", rowIndex++);
            rowColIndexTable.Add("URD", rowIndex++);
            rowColIndexTable.Add("UORD", rowIndex++);
            rowColIndexTable.Add("NULLENABLE", rowIndex++);


            // Row 27. The counter keys appear here in the order O20DV, O22DV, O21DV, O23DV, at
            // rows 33 to 36. Grid order therefore differs both from the numeric order of the keys
            // and from the order in which InitializeParameters creates them.
            rowColIndexTable.Add(HeadingDefaultVariations, rowIndex++);
            rowColIndexTable.Add("O1DV", rowIndex++);
            rowColIndexTable.Add("O2DV", rowIndex++);
            rowColIndexTable.Add("O3DV", rowIndex++);
            rowColIndexTable.Add("O4DV", rowIndex++);
            rowColIndexTable.Add("O10DV", rowIndex++);
            rowColIndexTable.Add("O20DV", rowIndex++);
            rowColIndexTable.Add("O22DV", rowIndex++);
            rowColIndexTable.Add("O21DV", rowIndex++);
            rowColIndexTable.Add("O23DV", rowIndex++);
            rowColIndexTable.Add("O30DV", rowIndex++);
            rowColIndexTable.Add("O32DV", rowIndex++);
            rowColIndexTable.Add("O40DV", rowIndex++);

            // Row 40. The last counted key, DELETEOLD, lands on row 54, so the grid has 55 ordered
            // rows, 0 through 54.
            rowColIndexTable.Add(HeadingEventConfiguration, rowIndex++);
            rowColIndexTable.Add("USENM", rowIndex++);
            rowColIndexTable.Add("EVTDB", rowIndex++);
            rowColIndexTable.Add("EVNTCORRCTN", rowIndex++);
            rowColIndexTable.Add("NBIE", rowIndex++);
            rowColIndexTable.Add("BESM", rowIndex++);
            rowColIndexTable.Add("NDBIE", rowIndex++);
            rowColIndexTable.Add("DBESM", rowIndex++);
            rowColIndexTable.Add("NAIE", rowIndex++);
            rowColIndexTable.Add("AESM", rowIndex++);
            rowColIndexTable.Add("NCIE", rowIndex++);
            rowColIndexTable.Add("CESM", rowIndex++);
            rowColIndexTable.Add("NFCIE", rowIndex++);
            rowColIndexTable.Add("FCESM", rowIndex++);
            rowColIndexTable.Add("DELETEOLD", rowIndex++);

            // These four keys get -1 rather than a row number from 0 to 54, which keeps them apart
            // from the ordered rows above. InitializeParameters creates all four as cells that
            // cannot be edited.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("AMC", -1);
            rowColIndexTable.Add("O34DV", -1);
        }

        /// <summary>
        /// Initializes the collection of parameters for the Module
        /// </summary>
        public override void InitializeParameters()
        {
            // Every block below follows the same pattern: the display value and stored XML value
            // are set together, then a control type with its allowed range or choices, a row from
            // rowColIndexTable, and a serial position. Creation order, not grid order, decides the
            // serial position, so adding or moving a parameter renumbers every later one.
            Parameter param;
            // xmlIndex starts at 0 and i at 1, and both advance once for each non-heading
            // parameter. XmlIndex is therefore always one less than the number in XmlNodeName:
            // NODENO is index 0 as P1, SOURCE is index 2 as P3, and USDESTADDR, the last one, is
            // index 54 as P55.
            int xmlIndex = 0;
            int i = 1;

            //NODE NUMBER
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number is stored from StationNo while the displayed CellValue stays empty.
            // The cell cannot be edited, so only the stored value carries it.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            //NODE STATE
            param = new Parameter();
            // The node state is fixed at "1" for both display and storage and cannot be edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            //SOURCE ADDRESS(SRC) :
            param = new Parameter();
            // The source address defaults to 4 within 0 to 65534, while the destination address
            // below allows up to 65535 and defaults to 1.
            param.CellValue = "4";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Source Address";
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", "SOURCE");
            param.RowColIndex = rowColIndexTable["SOURCE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "SOURCE";
            Parameters.Add("SOURCE", param);

            //DESTINATION ADDRESS(DNP) :
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Destination Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "DESTINATION");
            param.RowColIndex = rowColIndexTable["DESTINATION"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "DESTINATION";
            Parameters.Add("DESTINATION", param);

            //Link Status Request Interval(LSP)
            param = new Parameter();
            // The link status request interval defaults to 5000 msec, bounded by 0 to 4294967295,
            // the largest unsigned 32-bit value. The same bound recurs in the delay and timeout
            // fields below.
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Status Request Interval (0–4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "LSP");
            param.RowColIndex = rowColIndexTable["LSP"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "LSP";
            Parameters.Add("LSP", param);

            //VALIDATE MASTER ADDR (VMA) :
            param = new Parameter();
            // For combo boxes, CellValue holds the display text and XmlInnerText holds the stored
            // value, paired through the ComboBoxRange list. Here "Disable" goes with "0", so both
            // fields must name the same entry when a default changes.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Validate Source Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "VMA");
            param.RowColIndex = rowColIndexTable["VMA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "VMA";
            Parameters.Add("VMA", param);

            //MULTI FRAG ALLOWED (MFA) :
            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Multi Fragment Allowed";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "MFA");
            param.RowColIndex = rowColIndexTable["MFA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "MFA";
            Parameters.Add("MFA", param);

            //MULTI FRAG CONFIRM (MFC) :
            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Multi Fragment Confirm";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "MFC");
            param.RowColIndex = rowColIndexTable["MFC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "MFC";
            Parameters.Add("MFC", param);

            //SET NEED TIME IIN (SNTI) :
            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Set Need Time IIN";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SNTI");
            param.RowColIndex = rowColIndexTable["SNTI"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "SNTI";
            Parameters.Add("SNTI", param);

            // The clock synchronization cell is built in two steps. The choices and the default
            // Reject/"0" come first, then the TimeSync check, and only after that the header, row
            // and serial position. This list pairs Accept with "1" and Reject with "0" and puts
            // Accept first.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Accept", "1"));
            param.DisplayList.Add(new ComboBoxRange("Reject", "0"));
            param.CellValue = "Reject";
            param.XmlInnerText = "0";
            param.IsHeading = false;

            // The cell is enabled only when the converter has a TimeSync child whose TIMESYNC
            // value is "8" or "0". For any other value, or with no TimeSync child, IsCellEnabled
            // is not set here and keeps whatever a new Parameter starts with. In the enabled case
            // the value is set again to Reject/"0".
            if (GetParent(ElementType.Converter).GetChild(ElementType.TimeSync) != null)
            {
                // The value tested is the TIMESYNC entry of that TimeSync child. A null entry
                // skips the enabling step.
                Parameter tsParam = (Parameter)GetParent(ElementType.Converter).GetChild(ElementType.TimeSync).Parameters["TIMESYNC"];
                if (tsParam != null)
                {
                    if (tsParam.XmlInnerText == "8" || tsParam.XmlInnerText == "0")
                    {
                        param.IsCellEnabled = true;
                        param.CellValue = "Reject";
                        param.XmlInnerText = "0";
                    }
                }
            }


            //CLOCK SYNCHRONIZATION (ENCLKSYNC) :
            param.HeaderText = "Clock Synchronization";
            param.XmlAttributes.Add("Type", "ENCLKSYNC");
            param.RowColIndex = rowColIndexTable["ENCLKSYNC"];
            // ENCLKSYNC takes the next serial slot, P10, even though its setup began before the
            // TimeSync check.
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "ENCLKSYNC";
            Parameters.Add("ENCLKSYNC", param);

            //SELECT TIME OUT (STO) :
            param = new Parameter();
            // The select timeout is counted in seconds, default 10, range 0 to 4294966, unlike the
            // msec fields around it.
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294966));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (0-4294966 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "STO");
            param.RowColIndex = rowColIndexTable["STO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "STO";
            Parameters.Add("STO", param);

            //ALLOW MULTI CROB (AMC) :
            param = new Parameter();
            // AMC is created disabled with row -1. It still takes serial slot P12 with default
            // "0", so removing it would renumber every later parameter.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Allow Multi CROB Request";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "AMC");
            param.RowColIndex = rowColIndexTable["AMC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "AMC";
            Parameters.Add("AMC", param);

            //UNSOL ALLOWED (UNSA) :
            param = new Parameter();
            // Unsolicited responses default to off. The class mask, per-class limits and retry
            // timings below are created enabled whatever this value is, because ModifyParameter
            // has no branch that ties them to UNSA.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Allowed";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "UNSA");
            param.RowColIndex = rowColIndexTable["UNSA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "UNSA";
            Parameters.Add("UNSA", param);

            //UNSOL CLASS MASK (USCM) :
            param = new Parameter();
            // The class mask uses a checked combo box whose entries 0 to 3 are generated by the
            // loop, each with the same text for display and storage. The default is "0".
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;
            for (int index = 0; index <= 3; index++)
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class Mask";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "USCM");
            param.RowColIndex = rowColIndexTable["USCM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USCM";
            Parameters.Add("USCM", param);

            //UNSOL CLASS 1 MAX EVENTS (USC1ME) :
            param = new Parameter();
            // Each class has a max-events count in 0 to 255, default 1, and a max-delay in msec,
            // default 5000. The three counts are created before the three delays, so they take P15
            // to P17 and the delays take P18 to P20, although the grid interleaves them class by
            // class at rows 17 to 22.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 1 Max Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "USC1ME");
            param.RowColIndex = rowColIndexTable["USC1ME"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USC1ME";
            Parameters.Add("USC1ME", param);

            //UNSOL CLASS 2 MAX EVENTS (USC2ME) :
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 2 Max Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "USC2ME");
            param.RowColIndex = rowColIndexTable["USC2ME"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USC2ME";
            Parameters.Add("USC2ME", param);

            //UNSOL CLASS 3 MAX EVENTS (USC3ME) :
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 3 Max Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "USC3ME");
            param.RowColIndex = rowColIndexTable["USC3ME"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USC3ME";
            Parameters.Add("USC3ME", param);

            //UNSOL CLASS 1 MAX DELAY (USC1MD) :
            param = new Parameter();
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 1 Max Delay (0-4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "USC1MD");
            param.RowColIndex = rowColIndexTable["USC1MD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USC1MD";
            Parameters.Add("USC1MD", param);

            //UNSOL CLASS 2 MAX DELAY (USC2MD) :
            param = new Parameter();
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 2 Max Delay (0-4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "USC2MD");
            param.RowColIndex = rowColIndexTable["USC2MD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USC2MD";
            Parameters.Add("USC2MD", param);

            //UNSOL CLASS 3 MAX DELAY (USC3MD) :
            param = new Parameter();
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Class 3 Max Delay (0-4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "USC3MD");
            param.RowColIndex = rowColIndexTable["USC3MD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USC3MD";
            Parameters.Add("USC3MD", param);

            //UNSOL MAX RETRIES (UMR) :
            param = new Parameter();
            // The retry count ranges from 0 to 65535 with default 3. The retry delay that follows
            // defaults to 2000 msec and the offline retry delay to 3000 msec, both within the
            // 32-bit bound.
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Maximum Retries (0-65535)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "UMR");
            param.RowColIndex = rowColIndexTable["UMR"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "UMR";
            Parameters.Add("UMR", param);

            //UNSOL RETRY DELAY (URD) :
            param = new Parameter();
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Retry Delay (0-4294967295 msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", "URD");
            param.RowColIndex = rowColIndexTable["URD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "URD";
            Parameters.Add("URD", param);

            //UNSOL OFFLINE RETRY DELAY (UORD) :
            param = new Parameter();
            param.CellValue = "3000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unsol Offline Retry Delay (0-4294967295 msec)";
            param.XmlInnerText = "3000";
            param.XmlAttributes.Add("Type", "UORD");
            param.RowColIndex = rowColIndexTable["UORD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "UORD";
            Parameters.Add("UORD", param);



            //Allow NULL Response (NULLENABLE) :
            param = new Parameter();
            // This block sets Key first and then reuses param.Key for the Type attribute, the row
            // lookup and the dictionary key, so all four always agree. The other blocks repeat the
            // literal string instead. Its choice list puts Enable before Disable, with default
            // Enable/"1".
            param.Key = "NULLENABLE";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Allow NULL Response";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            Parameters.Add(param.Key, param);

            //BI STATIC DV (O1DV) :
            param = new Parameter();
            // The default-variation lists are generated by loops from 0 up to a bound: O1DV offers
            // 0 to 2, O2DV 0 to 3, O10DV 0 to 2, O30DV 0 to 6, O32DV 0 to 8 and O40DV 0 to 4. Each
            // entry uses the same string for display and storage, so CellValue and XmlInnerText
            // carry the same digit, for example "1" here.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 2; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Static Default Variation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "O1DV");
            param.RowColIndex = rowColIndexTable["O1DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O1DV";
            Parameters.Add("O1DV", param);

            //BIC EVENT DV (O2DV) : 
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 3; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Change Event Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O2DV");
            param.RowColIndex = rowColIndexTable["O2DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O2DV";
            Parameters.Add("O2DV", param);

            //BO STATUS DV (O10DV) :
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 2; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Output Status Static Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O10DV");
            param.RowColIndex = rowColIndexTable["O10DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O10DV";
            Parameters.Add("O10DV", param);

            //AI STATIC DV (O30DV) :
            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 6; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Static Default Variation";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "O30DV");
            param.RowColIndex = rowColIndexTable["O30DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O30DV";
            Parameters.Add("O30DV", param);


            //AIC EVENT DV (O32DV) :
            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 8; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Change Event Default Variation";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "O32DV");
            param.RowColIndex = rowColIndexTable["O32DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O32DV";
            Parameters.Add("O32DV", param);

            //OBJ 34 EVENT DV (O34DV) :
            param = new Parameter();
            // O34DV is the only variation list that starts at 1, offering 1 to 3 with default 2.
            // Like AMC it is disabled and has row -1, yet it takes serial slot P30.
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            for (int index = 1; index <= 3; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Obj 34 Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O34DV");
            param.RowColIndex = rowColIndexTable["O34DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O34DV";
            Parameters.Add("O34DV", param);

            //AO STATUS DV (O40DV) :
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 4; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Output Status Static Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O40DV");
            param.RowColIndex = rowColIndexTable["O40DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O40DV";
            Parameters.Add("O40DV", param);

            //BIEBS (NBIE) :
            param = new Parameter();
            // Event buffer sizes default to 100. NBIE, NAIE, NCIE and NDBIE are created without a
            // TextBoxRange, while NFCIE below has 1 to 4294967295. All five are checked in
            // ModifyParameter through changeEventParamLimit, which applies converter-specific
            // limits.
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NBIE");
            param.RowColIndex = rowColIndexTable["NBIE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "NBIE";
            Parameters.Add("NBIE", param);

            //BIESM (BESM) :
            param = new Parameter();
            // Storage modes use EventStoragemode.SOE and MOSTRECENT as both display text and
            // stored value, with default SOE. The same pair is used for BESM, AESM, CESM, FCESM
            // and DBESM.
            param.CellValue = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.SOE, EasyConnect.GlobalData.EventStoragemode.SOE));
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.MOSTRECENT, EasyConnect.GlobalData.EventStoragemode.MOSTRECENT));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Input Event Storage Mode";
            param.XmlInnerText = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.XmlAttributes.Add("Type", "BESM");
            param.RowColIndex = rowColIndexTable["BESM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "BESM";
            Parameters.Add("BESM", param);

            //AIEBS (NAIE) :
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NAIE");
            param.RowColIndex = rowColIndexTable["NAIE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "NAIE";
            Parameters.Add("NAIE", param);

            //AI ESM (AESM) :
            param = new Parameter();
            param.CellValue = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange(
                EasyConnect.GlobalData.EventStoragemode.SOE,
                EasyConnect.GlobalData.EventStoragemode.SOE));
            param.DisplayList.Add(new ComboBoxRange(
                EasyConnect.GlobalData.EventStoragemode.MOSTRECENT,
                EasyConnect.GlobalData.EventStoragemode.MOSTRECENT));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Input Event Storage Mode";
            param.XmlInnerText = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.XmlAttributes.Add("Type", "AESM");
            param.RowColIndex = rowColIndexTable["AESM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "AESM";
            Parameters.Add("AESM", param);

            //Set Need RESTART IIN (SNRI) :
            param = new Parameter();
            // SNRI defaults to Disable/"0" with Enable listed first. It is created after the
            // analog storage mode and takes P36, though its grid row 10 is in the Link Layer
            // block.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Set Need RESTART IIN";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SNRI");
            param.RowColIndex = rowColIndexTable["SNRI"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "SNRI";
            Parameters.Add("SNRI", param);

            //BICDV (O20DV) :
            param = new Parameter();
            // The counter variations offer a fixed set with gaps: 0, 1, 2, 5 and 6. O21DV adds 9
            // and 10 and defaults to 9. O20DV defaults to 5, and the two change-event lists
            // default to 1.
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
            param.RowColIndex = rowColIndexTable["O20DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O20DV";
            Parameters.Add("O20DV", param);

            //FCSDV (O21DV) :
            param = new Parameter();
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
            param.RowColIndex = rowColIndexTable["O21DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O21DV";
            Parameters.Add("O21DV", param);

            //BICE (O22DV) : 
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
            param.HeaderText = "Binary Counter Change Event Default Variation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "O22DV");
            param.RowColIndex = rowColIndexTable["O22DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O22DV";
            Parameters.Add("O22DV", param);

            //FCSE (O23DV) :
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
            param.RowColIndex = rowColIndexTable["O23DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O23DV";
            Parameters.Add("O23DV", param);

            //CtrEBS (NCIE) :
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Counter Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NCIE");
            param.RowColIndex = rowColIndexTable["NCIE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "NCIE";
            Parameters.Add("NCIE", param);

            //CtrESM (CESM) :
            param = new Parameter();
            param.CellValue = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.SOE, EasyConnect.GlobalData.EventStoragemode.SOE));
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.MOSTRECENT, EasyConnect.GlobalData.EventStoragemode.MOSTRECENT));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Binary Counter Event Storage Mode";
            param.XmlInnerText = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.XmlAttributes.Add("Type", "CESM");
            param.RowColIndex = rowColIndexTable["CESM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "CESM";
            Parameters.Add("CESM", param);


            //FCtrEBS (NFCIE) :
            param = new Parameter();
            // Of the five event buffer sizes, only this one carries an explicit TextBoxRange, from
            // 1 to 4294967295.
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frozen Counter Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NFCIE");
            param.RowColIndex = rowColIndexTable["NFCIE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "NFCIE";
            Parameters.Add("NFCIE", param);

            //FCtrESM (FCESM) :
            param = new Parameter();
            param.CellValue = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.SOE, EasyConnect.GlobalData.EventStoragemode.SOE));
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.MOSTRECENT, EasyConnect.GlobalData.EventStoragemode.MOSTRECENT));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frozen Counter Event Storage Mode";
            param.XmlInnerText = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.XmlAttributes.Add("Type", "FCESM");
            param.RowColIndex = rowColIndexTable["FCESM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "FCESM";
            Parameters.Add("FCESM", param);

            //DELETE OLDEST EVENTS (DELETEOLD) :
            param = new Parameter();
            // Delete Oldest Events maps Yes to "1" and No to "0", with default Yes. It is one of
            // the eleven event cells that ModifyParameter locks when persistent event storage is
            // switched on.
            param.CellValue = "Yes";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Delete Oldest Events";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "DELETEOLD");
            param.RowColIndex = rowColIndexTable["DELETEOLD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "DELETEOLD";
            Parameters.Add("DELETEOLD", param);

            //Application Confirm Timeout(APCTOUT)
            param = new Parameter();
            // The application confirm timeout is created near the end and so gets P46, although
            // its grid row 7 is in the Link Layer block. Its default is 5000 msec within the
            // 32-bit bound.
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Application Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "APCTOUT");
            param.RowColIndex = rowColIndexTable["APCTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "APCTOUT";
            Parameters.Add("APCTOUT", param);

            //DBISDV (O3DV) :
            param = new Parameter();
            // The double-bit input variations follow the same loop pattern. O3DV offers 0 to 2
            // with default 1, and O4DV below offers 0 to 3 with default 2. They take P47 and P48.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 2; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Static Default Variation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "O3DV");
            param.RowColIndex = rowColIndexTable["O3DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O3DV";
            Parameters.Add("O3DV", param);

            //DBICE (O4DV) : 
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int index = 0; index <= 3; index++)
            {
                param.DisplayList.Add(new ComboBoxRange(index.ToString(), index.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Change Event Default Variation";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "O4DV");
            param.RowColIndex = rowColIndexTable["O4DV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "O4DV";
            Parameters.Add("O4DV", param);

            //DBIEBS (NDBIE) :
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Event Buffer Size (1-4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NDBIE");
            param.RowColIndex = rowColIndexTable["NDBIE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "NDBIE";
            Parameters.Add("NDBIE", param);

            //DBIESM (DBESM) :
            param = new Parameter();
            param.CellValue = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.SOE, EasyConnect.GlobalData.EventStoragemode.SOE));
            param.DisplayList.Add(new ComboBoxRange(EasyConnect.GlobalData.EventStoragemode.MOSTRECENT, EasyConnect.GlobalData.EventStoragemode.MOSTRECENT));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Bit Input Event Storage Mode";
            param.XmlInnerText = EasyConnect.GlobalData.EventStoragemode.SOE;
            param.XmlAttributes.Add("Type", "DBESM");
            param.RowColIndex = rowColIndexTable["DBESM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "DBESM";
            Parameters.Add("DBESM", param);

            //EVENTDB (EVTDB) :
            param = new Parameter();
            // Persistent event storage starts as No/"0". Whether the cell can be edited at all
            // depends on isEvntDbSupported for the cached converter's type. ModifyParameter
            // applies the same check and forces "0" when it fails.
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = isEvntDbSupported(converterObj.converterType);
            param.IsHeading = false;
            param.HeaderText = "Enable Persistent Event storage";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVTDB");
            param.RowColIndex = rowColIndexTable["EVTDB"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "EVTDB";
            Parameters.Add("EVTDB", param);

            //EVNT CORRECTION
            param = new Parameter();
            // Event time correction starts disabled at No Correction/"0". It is enabled only for
            // the six SYNC2101 and SYNC2111 converter types tested below, and ModifyParameter
            // checks the same six types when EVTDB changes.
            param.CellValue = "No Correction";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Based on Time Sync", "1"));
            param.DisplayList.Add(new ComboBoxRange("No Correction", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Time Correction Method";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVNTCORRCTN");
            param.RowColIndex = rowColIndexTable["EVNTCORRCTN"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "EVNTCORRCTN";
            if (converterObj.converterType == ConverterList.SYNC2101M1 || converterObj.converterType == ConverterList.SYNC2101M2 ||
            converterObj.converterType == ConverterList.SYNC2101M6 || converterObj.converterType == ConverterList.SYNC2101M7 ||
            converterObj.converterType == ConverterList.SYNC2111M2 || converterObj.converterType == ConverterList.SYNC2111M3)
            {
                param.IsCellEnabled = true;
            }
            Parameters.Add("EVNTCORRCTN", param);

            //USEeNM (USENM) :
            param = new Parameter();
            // Enable by Master stores "0" for False and "1" for True, default False. It is created
            // enabled and is not affected by any other parameter.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable by Master";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "USENM");
            param.RowColIndex = rowColIndexTable["USENM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USENM";
            Parameters.Add("USENM", param);

            //Unsol Destination Address(ENUSADDR):
            param = new Parameter();
            // Setting ENUSADDR to "1" in ModifyParameter enables USDESTADDR and fills it from
            // DESTINATION if it is still empty.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Set Unsol Destination Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENUSADDR");
            param.RowColIndex = rowColIndexTable["ENUSADDR"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "ENUSADDR";
            Parameters.Add("ENUSADDR", param);

            //Unsol Dest Address
            param = new Parameter();
            // The unsolicited destination starts empty and disabled. It stays empty until ENUSADDR
            // is enabled, and it holds the last serial slot, P55.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Unsol Destination Address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "USDESTADDR");
            param.RowColIndex = rowColIndexTable["USDESTADDR"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + i++;
            param.Key = "USDESTADDR";
            Parameters.Add("USDESTADDR", param);

            //BLANK Control
            //Link Layer:
            param = new Parameter();
            // Heading rows are created after all real parameters. They have no Type attribute,
            // XmlIndex -1 and an empty node name, so they take no serial slot. Their RowColIndex
            // of 0, 12, 27 or 40 places each one above its group in the grid.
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

            //BLANK Control
            //Unsolicited Response Config:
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

            //BLANK Control
            //Default Variations:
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

            //BLANK Control
            //Event Configuration:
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
        /// This methods modifies the selected Parameter object in Parameters collection.           
        /// </summary>
        /// <param name="param">The Parameter for which modification has been done.</param>
        /// <param name="changedParamList">The changed Param List </param>
        /// <param name="newXmlValue">The new value</param>
        /// <param name="mode">The Update type.</param>
        /// <returns>True when modification is sucessfull otherwise return false.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {

            // A new list is returned on every call, and only the ENUSADDR branch adds to it. The
            // EVTDB branch changes other cells without listing them.
            changedParamList = new List<Parameter>();
            // conv is looked up afresh here. The EVTDB branch uses it for the support check and
            // uses the cached converterObj for the correction-method check.
            Converter conv = (Converter)GetParent(ElementType.Converter);

            //Store old value before changing:
            String oldXmlValue = param.XmlInnerText;

            //Set new value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            // The new value is applied before any checks, so every later branch sees it. The EVTDB
            // branch may overwrite it, and the buffer-size branch may roll it back to oldXmlValue.
            param.XmlInnerText = newXmlValue;

            // Switching persistent event storage affects three groups of cells: the parameters of
            // the child event configuration object, this node's eleven event buffer and storage
            // cells, and the event time correction cell. A "1" unlocks the first group and locks
            // the other two; a "0" does the reverse.
            if (param.Key == "EVTDB")
            {
                // When isEvntDbSupported rejects the converter type, a request for "1" is turned
                // back into "0" and the cell is locked. Because newXmlValue itself is replaced,
                // the rest of the branch follows the "0" path: event configuration cells are
                // disabled and buffer cells enabled.
                if (newXmlValue == "1" && !isEvntDbSupported(conv.converterType))
                {
                    newXmlValue = "0";
                    param.IsCellEnabled = false;
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                }
                else
                {
                    // Every other case, including a "0" on a converter type that is not supported,
                    // leaves the cell enabled.
                    param.IsCellEnabled = true;
                }

                GenericObject eventConfigObj = null;

                // Only the first child of type EVENTCONFIGRTN is used. When no such child exists,
                // the event configuration step is skipped and only this node's own cells are
                // updated.
                foreach (GenericObject obj in ChildList)
                {
                    if (obj.ElementType == ElementType.EVENTCONFIGRTN)
                    {
                        eventConfigObj = obj;
                        break;
                    }
                }

                if (eventConfigObj != null)
                {
                    if (newXmlValue == "1")
                    {
                        // Every event configuration cell is enabled first. The three flash timing
                        // cells are then locked and selectively enabled again from the bits of
                        // FLASWRITE.
                        foreach (Parameter tempParam in eventConfigObj.Parameters.Values)
                        {
                            tempParam.IsCellEnabled = true;
                        }

                        Parameter flashIntervalParameter = (Parameter)eventConfigObj.Parameters["FLASHINT"];
                        Parameter flashPeriodParameter = (Parameter)eventConfigObj.Parameters["FLASHPERIOD"];
                        Parameter obPeriodParameter = (Parameter)eventConfigObj.Parameters["OBPRD"];
                        Parameter flashWriteModeParameter = (Parameter)eventConfigObj.Parameters["FLASWRITE"];

                        obPeriodParameter.IsCellEnabled = flashPeriodParameter.IsCellEnabled = flashIntervalParameter.IsCellEnabled = false;

                        // An empty FLASWRITE is stored as "0" before parsing, so it yields no
                        // enabled timing cells instead of a conversion error. Text that is not a
                        // whole number would still make Convert throw.
                        if(string.IsNullOrEmpty(flashWriteModeParameter.XmlInnerText))
                        {
                            flashWriteModeParameter.XmlInnerText="0";
                        }

                        // Bit 0 unlocks FLASHINT and FLASHPERIOD, and bit 1 unlocks OBPRD.
                        // FLASWRITE "3" enables all three, "2" only OBPRD, "1" only the two flash
                        // cells, and "0" none of them.
                        if ((Convert.ToInt16(flashWriteModeParameter.XmlInnerText) & 1) == 1)
                        {
                            flashIntervalParameter.IsCellEnabled = flashPeriodParameter.IsCellEnabled = true;
                        }

                        if ((Convert.ToInt32(flashWriteModeParameter.XmlInnerText) & 2) == 2)
                        {
                            obPeriodParameter.IsCellEnabled = true;
                        }
                    }
                    else
                    {
                        // Turning storage off locks every event configuration cell, including the
                        // flash timing ones, whatever FLASWRITE holds.
                        foreach (Parameter tempParam in eventConfigObj.Parameters.Values)
                        {
                            tempParam.IsCellEnabled = false;
                        }

                    }
                }


                // These lookups cast the entries that InitializeParameters created, so they assume
                // Parameters is already filled with those keys.
                Parameter nbieParameter = (Parameter)Parameters["NBIE"];
                Parameter besmParameter = (Parameter)Parameters["BESM"];
                Parameter ndbieParameter = (Parameter)Parameters["NDBIE"];
                Parameter dbesmParameter = (Parameter)Parameters["DBESM"];
                Parameter naieParameter = (Parameter)Parameters["NAIE"];
                Parameter aesmParameter = (Parameter)Parameters["AESM"];
                Parameter ncieParameter = (Parameter)Parameters["NCIE"];
                Parameter cesmParameter = (Parameter)Parameters["CESM"];
                Parameter nfcieParameter = (Parameter)Parameters["NFCIE"];
                Parameter fcesmParameter = (Parameter)Parameters["FCESM"];
                Parameter deleteoldParameter = (Parameter)Parameters["DELETEOLD"];
                Parameter eventCorrctn = (Parameter)Parameters["EVNTCORRCTN"];

               

                // The eleven buffer-size, storage-mode and delete-oldest cells are first enabled
                // unconditionally, then locked again when storage is on. A "1" therefore leaves
                // them disabled and any other value leaves them enabled. Their values are not
                // changed.
                deleteoldParameter.IsCellEnabled = fcesmParameter.IsCellEnabled =
                nfcieParameter.IsCellEnabled = cesmParameter.IsCellEnabled =
                ncieParameter.IsCellEnabled = aesmParameter.IsCellEnabled =
                naieParameter.IsCellEnabled = dbesmParameter.IsCellEnabled =
                ndbieParameter.IsCellEnabled = besmParameter.IsCellEnabled = 
                nbieParameter.IsCellEnabled = true;

                if (newXmlValue == "1")
                {

                    deleteoldParameter.IsCellEnabled = fcesmParameter.IsCellEnabled =
                    nfcieParameter.IsCellEnabled = cesmParameter.IsCellEnabled =
                    ncieParameter.IsCellEnabled = aesmParameter.IsCellEnabled =
                    naieParameter.IsCellEnabled = dbesmParameter.IsCellEnabled =
                    ndbieParameter.IsCellEnabled = besmParameter.IsCellEnabled =
                    nbieParameter.IsCellEnabled = false;

                }
                // For the six SYNC2101 and SYNC2111 converter types, any EVTDB change resets the
                // correction method to No Correction/"0". The cell then stays editable only while
                // storage is off. On other converter types the correction cell is left as it was.
                if (converterObj.converterType == ConverterList.SYNC2101M1 || converterObj.converterType == ConverterList.SYNC2101M2 ||
                converterObj.converterType == ConverterList.SYNC2101M6 || converterObj.converterType == ConverterList.SYNC2101M7 ||
                converterObj.converterType == ConverterList.SYNC2111M2 || converterObj.converterType == ConverterList.SYNC2111M3)
                {
                    eventCorrctn.IsCellEnabled = true;
                    eventCorrctn.CellValue = "No Correction";
                    eventCorrctn.XmlInnerText = "0";
                    if (newXmlValue == "1")
                        eventCorrctn.IsCellEnabled = false;
                }

            }

            // Enabling the unsolicited destination flag unlocks USDESTADDR and, if it is still
            // empty, copies the DESTINATION value into it. With the default destination "1", the
            // unsolicited destination becomes "1". Disabling only locks the cell and keeps its
            // value.
            if (param.Key == "ENUSADDR")
            {
                Parameter usDestAddrParameter = (Parameter)Parameters["USDESTADDR"];
                Parameter destParameter = (Parameter)Parameters["DESTINATION"];
                if (newXmlValue == "1")
                {
                    usDestAddrParameter.IsCellEnabled = true;
                    if (usDestAddrParameter.CellValue == string.Empty)
                    {
                        // Both the displayed and the stored value take the destination's stored
                        // value.
                        usDestAddrParameter.CellValue = usDestAddrParameter.XmlInnerText = destParameter.XmlInnerText;
                    }
                }
                else
                {
                    usDestAddrParameter.IsCellEnabled = false;
                }

                // USDESTADDR is added to changedParamList whether the flag went on or off.
                changedParamList.Add(usDestAddrParameter);
            }


            // Buffer sizes are checked only for edits that are not UpdateType.LOAD. During a load
            // the value is kept as given and no message box appears.
            if ((param.Key == "NBIE" || param.Key == "NDBIE" || param.Key == "NAIE" || param.Key == "NCIE" ||
                param.Key == "NFCIE") && mode != UpdateType.LOAD)
            {
                string key = param.Key;
                Parameter parameter = null;
                // The switch picks the Parameters entry with the same key as param, so parameter
                // is the stored object for the edited key.
                switch (key)
                {
                    case "NBIE":
                        parameter = (Parameter)Parameters["NBIE"];

                        break;
                    case "NDBIE":
                        parameter = (Parameter)Parameters["NDBIE"];
                        break;
                    case "NAIE":
                        parameter = (Parameter)Parameters["NAIE"];
                        break;
                    case "NCIE":
                        parameter = (Parameter)Parameters["NCIE"];
                        break;
                    case "NFCIE":
                        parameter = (Parameter)Parameters["NFCIE"];
                        break;
                }

                // On rejection, the display and stored values are restored from oldXmlValue, which
                // was captured before the new value was applied, and false is returned. A value
                // that only draws a warning still returns true.
                bool flag = changeEventParamLimit(parameter, newXmlValue);
                if (!flag)
                {
                    parameter.CellValue = parameter.GetDisplayValue(oldXmlValue);
                    parameter.XmlInnerText = oldXmlValue;
                    return false;
                }
            }

            // Reached for every key not rejected above, including keys with no special handling
            // here.
            return true;
        }

        /// <summary>
        /// This method tells if the row mapping is overlapped or not.
        /// </summary>
        /// <param name="row">The row which is going to add in table.</param>
        /// <param name="overlapWith">return Row object with which the current row is overlapped.</param>
        /// <returns>true/flase.</returns>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            // Overlaps are reported by exception: the method either throws or returns false, and
            // overlapWith is set just before the throw.
            overlapWith = null;

            // The address limit comes from the first DisplayList entry of the row's ADDRESS
            // parameter, which the cast expects to be a TextBoxRange.
            Parameter addrParameter = (Parameter)row.Parameters["ADDRESS"];
            TextBoxRange range = (TextBoxRange)addrParameter.DisplayList[0];
            long selRowAddr = Convert.ToInt64(addrParameter.XmlInnerText);
            // Ranges are inclusive: a row starting at 10 with 5 points covers 10 to 14. Only the
            // upper end is compared with the allowed range; minRange appears only in the message.
            long selRowMaxAddr = selRowAddr + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
            if (selRowMaxAddr > range.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + selRowAddr + " - " + selRowMaxAddr + " " + Resource.exceedstherangeofaddress +
                    " " + range.minRange + " - " + range.maxRange);
            }

            long curMomRowAddr;
            long curMomRowMaxAddr;
            // Only child rows with the same OBJTYPE are compared, so rows of different object
            // types may use the same addresses.
            foreach (GenericObject gen in ChildList)
            {
                if (gen is Row)
                {
                    if (((Parameter)gen.Parameters["OBJTYPE"]).XmlInnerText == ((Parameter)(row.Parameters["OBJTYPE"])).XmlInnerText)
                    {
                        // A row with a non-empty key equal to this child's key is the row being
                        // edited, so it is not compared with itself.
                        if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == gen.Elementkey)
                        {
                            continue;
                        }

                        curMomRowAddr = Convert.ToInt64(((Parameter)gen.Parameters["ADDRESS"]).XmlInnerText);
                        curMomRowMaxAddr = curMomRowAddr + Convert.ToInt64(((Parameter)gen.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        // The four tests catch any intersection of the two inclusive spans. A new
                        // row at 10 to 14 against an existing one at 14 to 20 overlaps through the
                        // shared 14, while against 15 to 20 none of the tests holds.
                        if (((selRowAddr >= curMomRowAddr) && (selRowAddr <= curMomRowMaxAddr)) ||
                            ((selRowMaxAddr >= curMomRowAddr) && (selRowMaxAddr <= curMomRowMaxAddr)) ||
                            ((curMomRowAddr >= selRowAddr) && (curMomRowAddr <= selRowMaxAddr)) ||
                            ((curMomRowMaxAddr >= selRowAddr) && (curMomRowMaxAddr <= selRowMaxAddr)))
                        {
                            overlapWith = (Row)gen;
                            // The message names the kind of conflict. A profile row hitting a
                            // plain mapped row, and a plain row hitting a profile row (naming that
                            // profile), each get their own text. Two rows of the same kind fall
                            // through to the generic message that shows both spans.
                            if (row.IsProfileRow && !overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrange + " " + selRowAddr + " - " + selRowMaxAddr + " " +
                                Resource.overlapswithanalreadyconfiguredrowinthe + " " + ProtocolName + " " + displayName + " Mapping.");
                            }
                            if (!row.IsProfileRow && overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrange + " " + selRowAddr + " - " + selRowMaxAddr + " " +
                                    Resource.overlapswithanalreadyconfiguredrowinthe + " Profile " + gen.Name + " of " + displayName + " " + ProtocolName + ".");
                            }

                            throw new Exception(Resource.theselectedrange + " " + selRowAddr + " - " + selRowMaxAddr + " " + Resource.isoverlappedwithrange + " " + curMomRowAddr + " - " + curMomRowMaxAddr);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This method tells whether mapping is possible for the destination row type.
        /// </summary>
        /// <param name="mapFromRowObj">The Row object which is going to map.</param>
        /// <returns>true/false.</returns>
        public override bool CanMap(Row mapFromRowObj)
        {
            // size stays 0 for every case not handled below, which makes the method return false.
            int size = 0;

            BasicTypes type = mapFromRowObj.BasicType;

            // Rows from a master station are checked against this slave's types for the same basic
            // type.
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                //Get possible types of the the type.
                size = DNPTCPSlaveRowDataType.GetRowDataTypeList(type).Count;
            }
            // Rows from another slave station can be mapped only when they are outputs. Digital
            // outputs are checked against the digital input types and analog outputs against the
            // analog input types. Any other basic type leaves size at 0.
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                if (type == BasicTypes.DIGITAL_OUTPUT)
                {
                    //Get possible types of the the type.
                    size = DNPTCPSlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (type == BasicTypes.ANALOG_OUTPUT)
                {
                    //Get possible types of the the type.
                    size = DNPTCPSlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }
            }
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client &&
                mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
            {
                // A client row qualifies only when its parent's protocol name is exactly "SNTP
                // Peer".
                size = DNPTCPSlaveRowDataType.GetRowDataTypeList(type).Count;
            }

            // Mapping is possible when at least one destination type exists for the chosen case.
            return size > 0;
        }

        /// <summary>
        /// This method returns the Destination address header.
        /// </summary>
        /// <returns>array list of destination address header.</returns>
        public override ArrayList GetDestinationAddressHeader()
        {
            // A single column is returned, since each row here is placed by one starting address
            // plus a point count.
            ArrayList header = new ArrayList();
            header.Add("Starting Address");

            return header;
        }

        /// <summary>
        /// This method returns the possible destination protocol type.
        /// </summary>
        /// <param name="basicType">The basic type for the row.</param>
        /// <param name="protocolType">The destination protocol type.</param>
        /// <returns></returns>
        public override AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            // Fills the auto-map descriptor with the destination types for the basic type, the
            // default index, the 0 to 65535 address range and, when any types exist, the address
            // spans already taken.
            AutoMapDestItem autoMapDstnItm = new AutoMapDestItem();
            SortedList usedAddress;

            autoMapDstnItm.DestnTypes = DNPTCPSlaveRowDataType.GetRowDataTypeList(basicType);

            // getDefaultTypeIndex returns 0 for every type, so the first entry of DestnTypes is
            // the default.
            autoMapDstnItm.DefTypeIndex = getDefaultTypeIndex(basicType);
            autoMapDstnItm.Range = new TextBoxRange(0, 65535);

            if (autoMapDstnItm.DestnTypes.Count > 0)
            {
                // An empty protocolType means the default type's display text is used to look up
                // taken addresses; otherwise protocolType itself is the OBJTYPE to match.
                // protocolType must not be null, because Equals is called on it.
                if (protocolType.Equals(string.Empty))
                    usedAddress = getUsedAddress(((ComboBoxRange)autoMapDstnItm.DestnTypes[autoMapDstnItm.DefTypeIndex]).displayText);
                else
                    usedAddress = getUsedAddress(protocolType);

                // When DestnTypes is empty, UsedAddress is not assigned at all.
                autoMapDstnItm.UsedAddress = usedAddress;

            }

            return autoMapDstnItm;
        }

        /// <summary>
        /// This method returns the default type index.
        /// </summary>
        /// <param name="type">The type of which default type index is going to get.</param>
        /// <returns>integer value.</returns>
        private int getDefaultTypeIndex(BasicTypes type)
        {
            // Every listed case, and any type not listed, yields 0, the first entry of the type
            // list.
            int typeIndex = 0;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                    typeIndex = 0;
                    break;
                case BasicTypes.ANALOG_INPUT:
                    typeIndex = 0;
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    typeIndex = 0;
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    typeIndex = 0;
                    break;
            }

            return typeIndex;
        }

        /// <summary>
        /// Collects the address spans used by mapped and profile rows of the given OBJTYPE, as a
        /// SortedList from start address to inclusive end address ordered by start. Rows at 0 with
        /// 8 points and at 20 with 4 points give {0: 7, 20: 23}. SortedList.Add throws
        /// ArgumentException if two such rows share a start address. An empty list means nothing of
        /// that type is mapped.
        /// </summary>
        private SortedList getUsedAddress(string type)
        {
            SortedList st = new SortedList();
            long start = -1;
            long end = -1;

            foreach (GenericObject gen in ChildList)
            {
                if (gen.ElementType == ElementType.MappedRow || gen.ElementType == ElementType.ProfileRow)
                {
                    if (((Parameter)gen.Parameters["OBJTYPE"]).XmlInnerText == type)
                    {
                        start = Convert.ToInt64(((Parameter)gen.Parameters["ADDRESS"]).XmlInnerText);
                        end = start + Convert.ToInt64(((Parameter)gen.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        st.Add(start, end);
                    }
                }
            }
            return st;
        }

        /// <summary>
        /// Checks an event buffer size before ModifyParameter keeps it, and returns false so that
        /// the caller rolls the value back. Each refusal and each warning is shown in a message box
        /// titled with the parameter's header text. The checks run in order: length, numeric form,
        /// then converter-specific limits.
        /// </summary>
        private bool changeEventParamLimit(Parameter selParam, string newXmlValue)
        {
            // Input longer than ten characters is refused before parsing. Ten digits are enough
            // for 4294967295, and a ten-digit value such as 9999999999 still fits in a long and is
            // refused by the range checks below.
            if (newXmlValue.Length > 10)
            {
                MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + " 4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }


            // Input that is not numeric is refused here, so Convert.ToInt64 below only sees values
            // that passed GeneralValidation.IsNumber.
            if (!GeneralValidation.IsNumber(newXmlValue))
            {
                MessageBox.Show(Resource.pleaseenteranintegervalue + " " + selParam.HeaderText, selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The converter is found starting from this node's parent, and its type chooses which
            // limit rule applies.
            Converter converter = (Converter)this.Parent.GetParent(ElementType.Converter);
            EasyConnect.GlobalData.ConverterList converterType = converter.converterType;
            long paramValue = Convert.ToInt64(newXmlValue);
            bool retVal = true;

            /**********************************
             * 1) For SYNC_2000_S2R1,
             * SYNC_2000_S4R2,
             * SYNC_2000_S6F1,
             * SYNC_2000_S6R1 :
             * - Value minimum can be : 1
             * - Values above 65,535 only raise a warning.
             ********************************/
            if (converterType == ConverterList.SYNC2000S2R1 ||
                converterType == ConverterList.SYNC2000S4R2 ||
                converterType == ConverterList.SYNC2000S6F1 ||
                converterType == ConverterList.SYNC2000S6R1)
            {
                // For these four SYNC2000 types, a value from 65536 to 4294967295 is accepted with
                // a warning; for example, 70000 shows the warning and returns true. Values from 1
                // to 65535 pass silently, and values below 1 are refused.
                if (paramValue <= 4294967295 && paramValue > 65535)
                {
                    MessageBox.Show(Resource.enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile,
                        selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retVal = true;
                }
                else if (paramValue < 1 || paramValue > 4294967295)
                {
                    MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + " 4294967295.",
                        selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retVal = false;
                }
            }

            /**********************************
            * 2) For SYNC_3000_S8R2,
            * SYNC_3000_S8R3,
            * SYNC_3000_S12R2,
            * SYNC_3000_S12R4,
            * SYNC_3000_S12R6,
            * SYNC_3000_S16R2,
            * SYNC_3000_S16R4,
            * SYNC_3000_S12R4F1,
            * SYNC_3000_S12R2F2,
            * SYNC_3000_S12R6X,
            * SYNC_3000_S12R6PDC,
            * SYNC_3000_S16F2,
            * SYNC_3000_S12R6M2MGateway :
            * - Value minimum can be : 1
            * - Values above 1,048,575 only raise a warning.
            ********************************/
            else if (
                converterType == ConverterList.SYNC3000S16R2 ||
                converterType == ConverterList.SYNC3000S16F2 ||
                converterType == ConverterList.SYNC3000S12R6X ||
                converterType == ConverterList.SYNC3000S8R3 ||
                converterType == ConverterList.SYNC3000S16R4 ||
                converterType == ConverterList.SYNC3000S8R2 ||
                converterType == ConverterList.SYNC3000S12R6 ||
                converterType == ConverterList.SYNC3000S12R4F1 ||
                converterType == ConverterList.SYNC3000S12R2F2 ||
                converterType == ConverterList.SYNC3000S12R4 ||
                converterType == ConverterList.SYNC3000S12R2 ||
                converterType == ConverterList.SYNC3000S12R6PDC ||
                converterType == ConverterList.SYNC3000S12R6M2MGateway)
            {
                // The thirteen SYNC3000 types use the same scheme with a higher warning threshold.
                // Values from 1048576 up to 4294967295 warn and pass, 500000 passes silently, and
                // 0 is refused.
                if (paramValue > 1048575 && paramValue <= 4294967295)
                {
                    MessageBox.Show(Resource.enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile,
                        selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retVal = true;
                }
                else if (paramValue < 1 || paramValue > 4294967295)
                {
                    MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + "4294967295.",
                        selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retVal = false;
                }

            }
            /**********************************
            * For ALL - Value minimum can be : 1
            * - Value maximum can be : 4294967295
            ********************************/
            else
            {
                // All other converter types accept 1 to 4294967295 with no warning. 0 is refused.
                if (paramValue < 1 || paramValue > 4294967295)
                {
                    MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + "4294967295.",
                        selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retVal = false;
                }
            }

            // retVal stays true unless a refusal branch set it to false.
            return retVal;
        }
    }
}
