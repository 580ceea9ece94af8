/*
 * Holds the configuration of one station under the IEC_104_Slave protocol as a keyed set of
 * Parameter objects, each with a grid display value, an XML value, allowed values and an editable
 * flag. The constructor links the station to its parent and fills rowColIndexTable first.
 * InitializeParameters then needs that table for every row index, and reads the parent's VALBEZA
 * parameter and the converter ancestor's type to decide which cells start editable.
 * ModifyParameter stores an edited XML value and applies its side effects: persistent event
 * storage locks or unlocks related cells here and in an event-configuration child, event counts
 * are checked against converter-specific limits and rolled back on failure, the integrated-totals
 * flag governs its scan period, and clock sync changes go to the device XML controller. The
 * mapping members treat each child row as the closed address range start..start+points-1 within
 * one ASDU type, to reject overlaps, list used ranges and offer destination types.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;

#endregion


namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Station node for the IEC_104_Slave protocol. Its Parameters are filled once at construction,
    /// and its ChildList holds mapped rows, profile rows and possibly an EVENTCONFIGRTN element
    /// that ModifyParameter reaches into.
    /// </summary>
    class IEC104SlaveStation :Station
    {
        #region PRIVATE MEMBER VARIABLES

        /// <summary>
        /// The five heading texts serve three roles at once: the rowColIndexTable key, the
        /// Parameters key and the displayed HeaderText of a heading row. Renaming one changes all
        /// three together.
        /// </summary>
        private const string HeadingLinkLayer = "Link Layer";
        private const string AsduSpecificCyclicIntervals = "ASDU Type Specific Cyclic Intervals";
        private const string HeadingTimeSync = "Time Sync";
        private const string HeadingInterrogationAndTimeSynch = "Event Configuration";
        private const string HeadingCommandTermination = "Command Termination";
                        
        /// <summary>
        /// Maps each parameter key, including the heading keys, to its row position in the grid.
        /// The positions are consecutive in insertion order, and three keys get -1 instead.
        /// InitializeParameters looks up every key here with the indexer, so a key missing from
        /// this table makes construction throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Converter ancestor captured in the constructor. InitializeParameters reads its
        /// converterType to decide whether EVTDB and EVNTCORRCTN start editable.
        /// </summary>
        private EasyConnect.EasyConnectObjects.Converters.Converter converterObj;
        #endregion PRIVATE MEMBER VARIABLES

        #region PUBLIC MEMBER METHODS

        // Constructor
        public IEC104SlaveStation(GenericObject parent, uint stationNo)
        {
           
            //Initialize "Element Handler" related parameters.
            ElementType = ElementType.SlaveStation;
            // Protocol id and display name both come from the same "IEC_104_Slave" entry of
            // ProtocolList.
            ProtocolType = ProtocolList.getProtocol("IEC_104_Slave");
            ProtocolName = ProtocolList.getProtocolName("IEC_104_Slave");
            // The new key reuses the device id taken from the parent's key, so the station stays
            // tied to the same device. ModifyParameter later pulls that id back out of this
            // Elementkey to find the DeviceController.
            string strDeviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, strDeviceId);

            //Initialize "Element" Related parameters.
            StationNo       = stationNo;
            // For example, stationNo 3 gives the name and display name "Node_3".
            Name            = "Node_" + stationNo;
            displayName     = Name;

            //Initialize "GenericObject" Related parameters
            Parent  = parent;
            // The parent link and child registration happen before the converter lookup and
            // InitializeParameters, which reads Parent.Parameters["VALBEZA"] directly.
            parent.ChildList.Add(this);

            // The station must sit under a Converter. A non-Converter result throws
            // InvalidCastException here, and a null result leaves converterObj null, so
            // InitializeParameters fails when it reads converterType.
            converterObj    = (EasyConnect.EasyConnectObjects.Converters.Converter)GetParent(ElementType.Converter);
            //Initialize row and column index table.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Builds the row layout by handing out 0, 1, 2… in the order of the Add calls. The result
        /// is Link Layer 0, SADDRESS 1 … STOUT 6, the ASDU heading 7, CIMNBS1 8 … and INTRLKMASTER
        /// 41, so 42 positioned rows. Inserting a line here shifts every later row down by one.
        /// Dictionary.Add throws ArgumentException if a key is added twice.
        /// </summary>
        void InitRowColIndexTable()
        {
            // A fresh dictionary each call, so calling this again rebuilds the layout from scratch
            // rather than appending.
            rowColIndexTable = new Dictionary<string, int>();
            int rowColIndex = 0;
            // Each heading key takes a position just before the settings grouped under it, so the
            // grid shows the heading row above its group.
            rowColIndexTable.Add(HeadingLinkLayer, rowColIndex++);
            rowColIndexTable.Add("SADDRESS", rowColIndex++);
            rowColIndexTable.Add("MASDU", rowColIndex++);
            rowColIndexTable.Add("COT", rowColIndex++);
            rowColIndexTable.Add("PDELAY", rowColIndex++);
            rowColIndexTable.Add ("CI", rowColIndex++);
            rowColIndexTable.Add ("STOUT" , rowColIndex++);
            // Second heading. It starts the per-ASDU cyclic interval group at position 7, after
            // STOUT at 6.
            rowColIndexTable.Add(AsduSpecificCyclicIntervals, rowColIndex++);
            rowColIndexTable.Add("CIMNBS1", rowColIndex++);
            rowColIndexTable.Add("CIMNBS2", rowColIndex++);
            rowColIndexTable.Add("CIMST", rowColIndex++);
            rowColIndexTable.Add("SPTINTOT", rowColIndex++);
            rowColIndexTable.Add(HeadingTimeSync, rowColIndex++);
            rowColIndexTable.Add("ENCLKSYNC", rowColIndex++);
            rowColIndexTable.Add(HeadingInterrogationAndTimeSynch, rowColIndex++);
            // EVTDB (15) and EVNTCORRCTN (16) sit first in the Event Configuration group, ahead of
            // the event counts whose editability they affect in ModifyParameter.
            rowColIndexTable.Add("EVTDB", rowColIndex ++);
            rowColIndexTable.Add("EVNTCORRCTN", rowColIndex ++);
            rowColIndexTable.Add("NSPE", rowColIndex++);
            rowColIndexTable.Add("SESMODE", rowColIndex++);
            rowColIndexTable.Add("NDPE", rowColIndex++);
            rowColIndexTable.Add("DESMODE", rowColIndex++);
            rowColIndexTable.Add("NSPEVENTS", rowColIndex++);
            rowColIndexTable.Add("STESMODE", rowColIndex++);
            rowColIndexTable.Add("ANVSE", rowColIndex++);
            rowColIndexTable.Add("ANSESMODE", rowColIndex++);
            rowColIndexTable.Add("NANE", rowColIndex++);
            rowColIndexTable.Add("ANNESMODE", rowColIndex++);
            rowColIndexTable.Add("ANVFE", rowColIndex++);
            rowColIndexTable.Add("AFSESMODE", rowColIndex++);
            rowColIndexTable.Add("DELETEOLD", rowColIndex++);
            rowColIndexTable.Add("EVTS", rowColIndex++);
            rowColIndexTable.Add(HeadingCommandTermination, rowColIndex++);
            rowColIndexTable.Add("CSEAT", rowColIndex++);
            rowColIndexTable.Add("CMDAT", rowColIndex++);
            rowColIndexTable.Add("GILOCK", rowColIndex++);
            rowColIndexTable.Add("MITEVT", rowColIndex++);
            rowColIndexTable.Add("MITEVTOUT", rowColIndex++);
            rowColIndexTable.Add("MITREFOUT", rowColIndex++);
            rowColIndexTable.Add("MITRXRTUDELAY", rowColIndex++);
            rowColIndexTable.Add("TSYNCDISABLE", rowColIndex++);
            rowColIndexTable.Add("GITG", rowColIndex++);
            rowColIndexTable.Add("INTRLKMASTER", rowColIndex++);


            // These three keys get -1 instead of a position in the sequence. Their parameters are
            // still created and serialized with XmlIndex and P node names like the others.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("CITG", -1);
        }

        /// <summary>
        /// Creates every setting and heading as a Parameter in a fixed order. Non-heading entries
        /// take the next xmlIndex and "P"+node in the order they are added here, not in row order.
        /// NODENO is P1 with XmlIndex 0, NSTATE is P2, SADDRESS P3, and so on up to TSYNCDISABLE as
        /// P40 with XmlIndex 39. ANNESMODE (P21) therefore precedes ANVSE (P22) in XML although
        /// ANVSE comes first on screen. Adding or moving a parameter renumbers every later P node.
        /// The VALBEZA lookups require the parent to hold that key.
        /// </summary>
        public override void InitializeParameters()
        {
            // One variable is reused for each block; each block assigns a new Parameter before
            // touching it, so nothing carries over between settings.
            Parameter param;
            // The two counters move in step, so a setting's node name is always "P" followed by
            // XmlIndex+1.
            int xmlIndex = 0;
            int node = 1;

            // Node Number is shown empty and not editable, but its XML value is the station number
            // passed to the constructor.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            // Node State is fixed at "1" in both display and XML and cannot be edited.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            // Station Address is a free text box; its TextBoxRange allows 0 to 65535.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SADDRESS");
            param.RowColIndex = rowColIndexTable["SADDRESS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "SADDRESS";
            Parameters.Add("SADDRESS", param);

            // The single-argument ComboBoxRange entries supply only a display text. The XML value
            // is therefore derived by GetXmlValue further down rather than written out as in most
            // other blocks.
            param = new Parameter();
            param.CellValue = "252";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("252"));
            param.DisplayList.Add(new ComboBoxRange("123"));
            // This and the other Valbeza-dependent cells are editable only when the parent has
            // "Enable" in VALBEZA. The parent must hold that key, or the lookup fails when the
            // station is built.
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Maximum ASDU Size";
            // Derived from the display list rather than hard-coded, so the XML text matches
            // whatever the "252" entry maps to.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "MASDU");
            param.RowColIndex = rowColIndexTable["MASDU"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "MASDU";
            Parameters.Add("MASDU", param);

            // COT size choices use the same text for display and XML, so the XML value "2" equals
            // the cell value.
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1","1"));
            param.DisplayList.Add(new ComboBoxRange("2","2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "COT Size";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "COT");
            param.RowColIndex = rowColIndexTable["COT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "COT";
            Parameters.Add("COT", param);

            // Propagation delay accepts 0 to 65535 in a text box and starts at 0.
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Propagation Delay (0 – 65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PDELAY");
            param.RowColIndex = rowColIndexTable["PDELAY"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "PDELAY";
            Parameters.Add("PDELAY", param);

            // Cyclic Interval and Select Timeout both default to 10 with the range 0 to 4294967.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Cyclic Interval (0 – 4294967 Sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "CI");
            param.RowColIndex = rowColIndexTable["CI"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "CI";
            Parameters.Add("CI", param);

            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (0 – 4294967 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "STOUT");
            param.RowColIndex = rowColIndexTable["STOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "STOUT";
            Parameters.Add("STOUT", param);

            // The three ASDU-specific cyclic intervals share the CI range, default to 0, and are
            // editable only under the parent's VALBEZA "Enable".
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Measured Value (S) Segment1 Cyclic Interval";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIMNBS1");
            param.RowColIndex = rowColIndexTable["CIMNBS1"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "CIMNBS1";
            Parameters.Add("CIMNBS1", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Measured Value (S) Segment2 Cyclic Interval";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIMNBS2");
            param.RowColIndex = rowColIndexTable["CIMNBS2"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "CIMNBS2";
            Parameters.Add("CIMNBS2", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Step position Cyclic Interval";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIMST");
            param.RowColIndex = rowColIndexTable["CIMST"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "CIMST";
            Parameters.Add("CIMST", param);


            // The display "Disable" maps to XML "0", which matches the XmlInnerText set a few
            // lines below.
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Spontaneous Integrated Totals";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SPTINTOT");
            param.RowColIndex = rowColIndexTable["SPTINTOT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "SPTINTOT";
            Parameters.Add("SPTINTOT", param);

            // The cell and XML start as "Reject"/"0". The branch below reassigns the same values,
            // so the converter's time sync mode changes only whether the cell is editable.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Accept", "1"));
            param.DisplayList.Add(new ComboBoxRange("Reject", "0"));
            param.CellValue ="Reject";
            param.XmlInnerText = "0";
            param.IsHeading = false;
            
            // Setting IsCellEnabled = true only when the converter has a Time Synchronization element
            // whose Time Sync mode is SNTP=8 or None=0.
            if (GetParent(ElementType.Converter).GetChild(ElementType.TimeSync) != null)
            {
                // Reads the TimeSync child's TIMESYNC parameter through a second pair of
                // GetParent/GetChild calls. The null test covers that lookup yielding no
                // parameter.
                Parameter timeSyncParam = (Parameter)GetParent(ElementType.Converter).GetChild(ElementType.TimeSync).Parameters["TIMESYNC"];
                if (timeSyncParam != null && (timeSyncParam.XmlInnerText == "8" || timeSyncParam.XmlInnerText == "0"))
               {
                    param.IsCellEnabled = true;
                    param.CellValue = "Reject";
                    param.XmlInnerText = "0";
                    }
            }

            // The rest of the Clock Synchronization setup runs whatever the time sync check found.
            param.HeaderText = "Clock Synchronization";
            param.XmlAttributes.Add("Type", "ENCLKSYNC");
            param.RowColIndex = rowColIndexTable["ENCLKSYNC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "ENCLKSYNC";
            Parameters.Add("ENCLKSYNC", param);

            // The six event-count parameters (NSPE, NDPE, NSPEVENTS, NANE, ANVSE, ANVFE) get no
            // TextBoxRange. Their limits are enforced in ModifyParameter through
            // changeEventParamLimit, outside LOAD mode only.
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Single Point Events (1 - 4294967295))";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NSPE");
            param.RowColIndex = rowColIndexTable["NSPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "NSPE";
            Parameters.Add("NSPE", param);

            // Each storage-mode combo uses the same text for display and XML, so "SOE" or "Most
            // Recent" is written to XML as-is.
            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Single Point Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "SESMODE");
            param.RowColIndex = rowColIndexTable["SESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "SESMODE";
            Parameters.Add("SESMODE", param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Double Point Events (1 -4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NDPE");
            param.RowColIndex = rowColIndexTable["NDPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "NDPE";
            Parameters.Add("NDPE", param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Point Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "DESMODE");
            param.RowColIndex = rowColIndexTable["DESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "DESMODE";
            Parameters.Add("DESMODE", param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Step Position Point Events (1 - 4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NSPEVENTS");
            param.RowColIndex = rowColIndexTable["NSPEVENTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "NSPEVENTS";
            Parameters.Add("NSPEVENTS", param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Step Position Point Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "STESMODE");
            param.RowColIndex = rowColIndexTable["STESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "STESMODE";
            Parameters.Add("STESMODE", param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Analog Point (Normalized) Events (1 - 4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NANE");
            param.RowColIndex = rowColIndexTable["NANE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "NANE";
            Parameters.Add("NANE", param);

            // This block, ANNESMODE, is added before the ANVSE and ANSESMODE blocks, so it takes
            // the lower P number even though its row index (26) is higher than theirs.
            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Normalized) Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "ANNESMODE");
            param.RowColIndex = rowColIndexTable["ANNESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "ANNESMODE";
            Parameters.Add("ANNESMODE", param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Analog Point (Scaled) Events (1 – 4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "ANVSE");
            param.RowColIndex = rowColIndexTable["ANVSE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "ANVSE";
            Parameters.Add("ANVSE", param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Scaled) Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "ANSESMODE");
            param.RowColIndex = rowColIndexTable["ANSESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "ANSESMODE";
            Parameters.Add("ANSESMODE", param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Analog Point (ShortFP) Events (1 - 4294967295)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "ANVFE");
            param.RowColIndex = rowColIndexTable["ANVFE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "ANVFE";
            Parameters.Add("ANVFE", param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (ShortFP) Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "AFSESMODE");
            param.RowColIndex = rowColIndexTable["AFSESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "AFSESMODE";
            Parameters.Add("AFSESMODE", param);

            // Display "Yes" maps to XML "1", matching the default XmlInnerText.
            param = new Parameter();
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
            param.XmlNodeName = "P" + node++;
            param.Key = "DELETEOLD";
            Parameters.Add("DELETEOLD", param);

            // Event time stamp offers None, 24-bit or 56-bit, with the same text for display and
            // XML, and defaults to 56-bit.
            param = new Parameter();
            param.CellValue = "56 Bit Time Stamp";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("24 Bit Time Stamp", "24 Bit Time Stamp"));
            param.DisplayList.Add(new ComboBoxRange("56 Bit Time Stamp", "56 Bit Time Stamp"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Time Stamp";
            param.XmlInnerText = "56 Bit Time Stamp";
            param.XmlAttributes.Add("Type", "EVTS");
            param.RowColIndex = rowColIndexTable["EVTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "EVTS";
            Parameters.Add("EVTS", param);

            // CSE and CMD active termination both default to "Enable", which is XML "1".
            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CSE Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CSEAT");
            param.RowColIndex = rowColIndexTable["CSEAT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "CSEAT";
            Parameters.Add("CSEAT", param);

            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CMD  Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CMDAT");
            param.RowColIndex = rowColIndexTable["CMDAT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "CMDAT";
            Parameters.Add("CMDAT", param);

            // Counter interrogation time tag has row index -1 but is otherwise a normal editable
            // combo serialized with its own P node.
            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("24 Bit Time Stamp", "24 Bit Time Stamp"));
            param.DisplayList.Add(new ComboBoxRange("56 Bit Time Stamp", "56 Bit Time Stamp"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter Interogation Time Tag";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", "CITG");
            param.RowColIndex = rowColIndexTable["CITG"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "CITG";
            Parameters.Add("CITG", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("24 Bit Time Stamp", "24 Bit Time Stamp"));
            param.DisplayList.Add(new ComboBoxRange("56 Bit Time Stamp", "56 Bit Time Stamp"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interogation Time Tag";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", "GITG");
            param.RowColIndex = rowColIndexTable["GITG"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "GITG";
            Parameters.Add("GITG", param);

            // Uninterrupted GI and the integrated-totals settings below are gated by the parent's
            // VALBEZA, like the cyclic intervals.
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Uninterrupted GI";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "GILOCK");
            param.RowColIndex = rowColIndexTable["GILOCK"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "GILOCK";
            Parameters.Add("GILOCK", param);

            // Enable Integrated Totals Event Scan drives MITEVTOUT: ModifyParameter enables the
            // scan period only while this is not "0".
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Enable Integrated Totals Event Scan";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "MITEVT");
            param.RowColIndex = rowColIndexTable["MITEVT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "MITEVT";
            Parameters.Add("MITEVT", param);

            // The scan period starts disabled, consistent with MITEVT defaulting to "Disable". Its
            // 1 to 60 range applies once ModifyParameter enables it.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 60));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Integrated Totals Event Scan Period (1 - 60 min)";
            // XML value derived from the cell text "5" through GetXmlValue, since the text box has
            // no display-to-XML pairs.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "MITEVTOUT");
            param.RowColIndex = rowColIndexTable["MITEVTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "MITEVTOUT";
            Parameters.Add("MITEVTOUT", param);

            // Reference scan period choices are display texts only. The "1" default is turned into
            // XML by GetXmlValue below.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.DisplayList.Add(new ComboBoxRange("4"));
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.DisplayList.Add(new ComboBoxRange("12"));
            param.DisplayList.Add(new ComboBoxRange("24"));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Integrated Total Reference Scan Period";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "MITREFOUT");
            param.RowColIndex = rowColIndexTable["MITREFOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "MITREFOUT";
            Parameters.Add("MITREFOUT", param);

            // Receive-from-RTU delay accepts 0 to 60 and defaults to 0.
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 60));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Receive from RTU delay";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "MITRXRTUDELAY");
            param.RowColIndex = rowColIndexTable["MITRXRTUDELAY"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "MITRXRTUDELAY";
            Parameters.Add("MITRXRTUDELAY", param);

            // The display texts here are "Disabled"/"Enabled" rather than "Disable"/"Enable", so
            // code comparing CellValue must use these exact strings.
            param = new Parameter();
            param.CellValue = "Disabled";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disabled", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enabled", "1"));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Interlock for Master";
            // GetXmlValue maps "Disabled" through the list above, which pairs it with "0".
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "INTRLKMASTER");
            param.RowColIndex = rowColIndexTable["INTRLKMASTER"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "INTRLKMASTER";
            Parameters.Add("INTRLKMASTER", param);

            // Persistent event storage starts at "No"/"0". Whether the cell is editable depends on
            // isEvntDbSupported for the converter type captured in the constructor.
            param = new Parameter();
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes","1"));
            param.DisplayList.Add(new ComboBoxRange("No","0"));
            param.IsCellEnabled =  isEvntDbSupported(converterObj.converterType);
            param.IsHeading = false;
            param.HeaderText = "Enable Persistent Event storage";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVTDB");
            param.RowColIndex = rowColIndexTable["EVTDB"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "EVTDB";
            Parameters.Add("EVTDB", param);
            
            //"Event Time Correction Method" is editable only for the 2101/2111 series converters.
            param = new Parameter();
            param.CellValue = "No Correction";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Based on Time Sync","1"));
            param.DisplayList.Add(new ComboBoxRange("No Correction","0"));
            // Starts disabled; the model check below is the only thing that enables it at
            // creation.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Time Correction Method";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVNTCORRCTN");
            param.RowColIndex = rowColIndexTable["EVNTCORRCTN"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "EVNTCORRCTN";
            // This converter list is repeated in ModifyParameter's EVTDB branch. Both lists must
            // change together or the cell's editability will differ between creation and later
            // edits.
            if (converterObj.converterType == ConverterList.SYNC2101M1 
               || converterObj.converterType ==  ConverterList.SYNC2101M2
               || converterObj.converterType ==  ConverterList.SYNC2101M6
               || converterObj.converterType ==  ConverterList.SYNC2101M7
               || converterObj.converterType ==  ConverterList.SYNC2111M2
               || converterObj.converterType ==  ConverterList.SYNC2111M3
               )
            {
                param.IsCellEnabled =  true;
            }
            // Added only after the converter check, so the stored Parameter already carries its
            // final IsCellEnabled.
            Parameters.Add("EVNTCORRCTN", param);

            // Disable Time Synchronization on SNTP Sync is gated by the parent's VALBEZA like the
            // other segment-specific settings.
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = param.IsCellEnabled = ((Parameter)Parent.Parameters["VALBEZA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Disable Time Synchronization on SNTP Sync";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TSYNCDISABLE");
            param.RowColIndex = rowColIndexTable["TSYNCDISABLE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "TSYNCDISABLE";
            Parameters.Add("TSYNCDISABLE", param);

            // Heading rows carry no data: IsHeading is true, they are never editable, XmlIndex is
            // -1 and XmlNodeName is empty. The key and header text are the heading constant
            // itself.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingLinkLayer;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingLinkLayer];
            // -1 marks the entry as having no place in the XML, unlike the settings numbered
            // above.
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingLinkLayer;
            Parameters.Add(HeadingLinkLayer, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = AsduSpecificCyclicIntervals;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[AsduSpecificCyclicIntervals];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = AsduSpecificCyclicIntervals;
            Parameters.Add(AsduSpecificCyclicIntervals, param);


            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingTimeSync;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingTimeSync];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingTimeSync;
            Parameters.Add(HeadingTimeSync, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingInterrogationAndTimeSynch;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingInterrogationAndTimeSynch];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingInterrogationAndTimeSynch;
            Parameters.Add(HeadingInterrogationAndTimeSynch, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingCommandTermination;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingCommandTermination];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingCommandTermination;
            Parameters.Add(HeadingCommandTermination, param);
        }

        /// <summary>
        /// Validate and modify the parameter of the selected element.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            #region Parameter Validations
            // Every branch returns true except a rejected event count. Of the side effects, only
            // the MITEVT branch adds an entry to changedParamList; EVTDB changes other parameters
            // in place without listing them.
            changedParamList = new List<Parameter>();
            // This local is looked up again and hides the field of the same name inside this
            // method.
            Converters.Converter converterObj = (Converters.Converter)GetParent(ElementType.Converter);

            // The previous XML value is kept so the event-count branch can roll back if the new
            // limit is rejected.
            string oldVal = param.XmlInnerText;
            // The new value is applied before any check, for every key. Branches below that reject
            // or coerce it must write the old or corrected value back themselves.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            #region Interrogation and Time sync
            // Persistent event storage: a "1" on a converter that does not support it is turned
            // back into "0". The result then cascades to the event configuration child and to this
            // station's event cells.
            if (param.Key == "EVTDB") // Enable Persistent Event storage
            {
                // For example, a "1" on a converter for which isEvntDbSupported is false becomes
                // "0" and a locked cell, so the parameter can no longer be switched on.
                if (newXmlValue == "1" &&
                    (!isEvntDbSupported(converterObj.converterType))) // Not supported
                {
                    newXmlValue = "0"; // Make it Off.
                    param.IsCellEnabled = false;
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                }
                else
                {
                    param.IsCellEnabled = true;
                }
                // Takes the first child whose element type is EVENTCONFIGRTN. If there is none,
                // only this station's own cells are updated.
                GenericObject elemObj = null;
                foreach (GenericObject child in ChildList)
                {
                    if (child.ElementType == ElementType.EVENTCONFIGRTN)
                    {
                        elemObj = child;
                        break;
                    }
                }
                if (elemObj != null)
                {
                    // With storage on, all of the child's cells are enabled first. The three
                    // flash/log cells are then locked again and reopened only according to the
                    // FLASWRITE bits.
                    if (newXmlValue == "1")
                    {
                        foreach (object parameter in elemObj.Parameters.Values)
                        {
                            // Enabling all parameters. Then handling few of them by checking.
                            ((Parameter)parameter).IsCellEnabled = true;
                        }
                        // These four keys must exist in the event configuration child; the casts
                        // assume each entry is a Parameter.
                        Parameter flashItv = (Parameter)elemObj.Parameters["FLASHINT"];
                        Parameter flashPeriod = (Parameter)elemObj.Parameters["FLASHPERIOD"];
                        Parameter logPeriod = (Parameter)elemObj.Parameters["OBPRD"];
                        Parameter flagsParam = (Parameter)elemObj.Parameters["FLASWRITE"];

                        // Chained assignment: all three cells become false in one statement before
                        // the flag bits are examined.
                        logPeriod.IsCellEnabled = flashItv.IsCellEnabled = flashPeriod.IsCellEnabled = false;

                        // An empty flag value is stored back as "0" in the child, so the
                        // conversions below always see a number. A non-numeric text still throws
                        // FormatException.
                        if(string.IsNullOrEmpty(flagsParam.XmlInnerText))
                        {
                            flagsParam.XmlInnerText = "0";
                        }

                        // Bit 0 of FLASWRITE reopens the flash interval and flash period, and bit
                        // 1 reopens the log period. For example "3" enables all three cells, "2"
                        // only OBPRD, and "0" none.
                        if((Convert.ToInt16(flagsParam.XmlInnerText) & 0x1) == 0x1)
                        {
                            flashItv.IsCellEnabled = flashPeriod.IsCellEnabled = true;
                        }

                        if((Convert.ToInt32(flagsParam.XmlInnerText) & 0x2) == 0x2)
                        {
                            logPeriod.IsCellEnabled = true;
                        }
                    }
                    else
                    {
                        // Disabling all parameters.
                        foreach (object parameter in elemObj.Parameters.Values)
                        {
                            ((Parameter)parameter).IsCellEnabled = false;
                        }
                    }
                }
                // Handling parameters in this object.
                Parameter numOfSpe = (Parameter)Parameters["NSPE"];
                // All fourteen cells are looked up in this station by key. Each must have been
                // created by InitializeParameters.
                Parameter spemode = (Parameter)Parameters["SESMODE"];
                Parameter numOfDpe = (Parameter)Parameters["NDPE"];
                Parameter dpemode = (Parameter)Parameters["DESMODE"];
                Parameter numOfStpPos = (Parameter)Parameters["NSPEVENTS"];
                Parameter stppMode = (Parameter)Parameters["STESMODE"];
                Parameter numOfAVolts = (Parameter)Parameters["ANVSE"];
                Parameter avmode = (Parameter)Parameters["ANSESMODE"];
                Parameter numOfAnorms = (Parameter)Parameters["NANE"];
                Parameter anormMode = (Parameter)Parameters["ANNESMODE"];
                Parameter numOfAfltVolts = (Parameter)Parameters["ANVFE"];
                Parameter afvmode = (Parameter)Parameters["AFSESMODE"];
                Parameter delOldest = (Parameter)Parameters["DELETEOLD"];
                Parameter evntTime = (Parameter)Parameters["EVNTCORRCTN"];
                // While persistent storage is on, the counts, storage modes and delete-oldest
                // choice are locked; turning it off unlocks them all together.
                if (newXmlValue == "1")
                {
                    numOfSpe.IsCellEnabled = spemode.IsCellEnabled = numOfDpe.IsCellEnabled = dpemode.IsCellEnabled = numOfStpPos.IsCellEnabled = 
                    stppMode.IsCellEnabled = numOfAVolts.IsCellEnabled = avmode.IsCellEnabled = numOfAnorms.IsCellEnabled =
                        anormMode.IsCellEnabled = numOfAfltVolts.IsCellEnabled = afvmode.IsCellEnabled = delOldest.IsCellEnabled = false;
                }
                else
                {
                    numOfSpe.IsCellEnabled = spemode.IsCellEnabled = numOfDpe.IsCellEnabled = dpemode.IsCellEnabled = numOfStpPos.IsCellEnabled =
                    stppMode.IsCellEnabled = numOfAVolts.IsCellEnabled = avmode.IsCellEnabled = numOfAnorms.IsCellEnabled =
                        anormMode.IsCellEnabled = numOfAfltVolts.IsCellEnabled = afvmode.IsCellEnabled = delOldest.IsCellEnabled = true;

                    
                }
                // Every EVTDB change resets time correction to "No Correction"/"0" and leaves it
                // editable only while persistent storage is off, and only on the converter
                // models where InitializeParameters left it enabled.
                evntTime.IsCellEnabled = converterObj.converterType == ConverterList.SYNC2101M1
                    || converterObj.converterType == ConverterList.SYNC2101M2
                    || converterObj.converterType == ConverterList.SYNC2101M6
                    || converterObj.converterType == ConverterList.SYNC2101M7
                    || converterObj.converterType == ConverterList.SYNC2111M2
                    || converterObj.converterType == ConverterList.SYNC2111M3;
                // The display text and XML value are reset together so they stay a matching pair
                // of the combo's "No Correction"/"0" entry.
                evntTime.CellValue = "No Correction";
                evntTime.XmlInnerText = "0";
                if(newXmlValue == "1") evntTime.IsCellEnabled = false;
                
            }
            else if ((param.Key == "NSPE" || param.Key == "NDPE" || param.Key == "NSPEVENTS" || param.Key == "NANE" || param.Key == "ANVSE" || param.Key == "ANVFE") && mode != UpdateType.LOAD)
            {
                // The switch picks this station's own Parameter for the edited key, so the limit
                // check and any rollback act on the stored entry.
                string parameterName = param.Key;
                Parameter eventVal = null;
                switch (parameterName)
                {
                    case "NSPE":
                        eventVal = (Parameter)Parameters["NSPE"];
                        break;
                    case "NDPE":
                        eventVal = (Parameter)Parameters["NDPE"];
                        break;
                    case "NSPEVENTS":
                        eventVal = (Parameter)Parameters["NSPEVENTS"];
                        break;
                    case "NANE":
                        eventVal = (Parameter)Parameters["NANE"];
                        break;
                    case "ANVSE":
                        eventVal = (Parameter)Parameters["ANVSE"];
                        break;
                    case "ANVFE":
                        eventVal = (Parameter)Parameters["ANVFE"];
                        break;
                }
                // On success the new value written at the top of the method stays. The result is
                // returned directly, so nothing below runs for these keys.
                bool res = changeEventParamLimit(eventVal, newXmlValue); // Sets new limit for this type of parameter.
                if (!res) // Restores old value if not success.
                {
                    // Rollback uses oldVal captured before the overwrite, restoring both the
                    // display text and the XML value.
                    eventVal.CellValue = eventVal.GetDisplayValue(oldVal);
                    eventVal.XmlInnerText = oldVal;
                }
                return res;
            }
            
            #endregion
            #region Integrated totals.
            else if (param.Key == "MITEVT")//Enabling or disabling integrated totals Event scan period
            {
                // MITEVT "0" locks the scan period and resets both its cell and XML text to "5".
                // Any other value unlocks it and keeps the current period.
                Parameter mitevt = (Parameter)Parameters["MITEVTOUT"];
                if (param.XmlInnerText == "0")
                {
                    mitevt.IsCellEnabled = false;
                    mitevt.CellValue = mitevt.XmlInnerText = "5";
                }
                else
                {
                    mitevt.IsCellEnabled = true;
                }
                // The scan period is reported back as changed whether it was reset or only
                // unlocked.
                changedParamList.Add(mitevt);
                
               
            }
            #endregion

            #region Clock Synchronization
            // This is a separate if, not part of the chain above. Only ENCLKSYNC reaches it, since
            // the event-count branch has already returned.
            if (param.Key == "ENCLKSYNC")
            {
                #region TimeSync Element
                // The device controller is found through the device id stored in this station's
                // Elementkey, the same id the constructor copied from the parent.
                string strDeviceId = KeyGenerator.GetDeviceID(Elementkey);
                ConfigurationController configCtrlrInst = ConfigurationController.Instance();
                DeviceController deviceCtrlrInst = configCtrlrInst.GetDeviceController(strDeviceId);

                // Only an interactive modify pushes the clock sync change to the device XML
                // controller; other modes change only the in-memory Parameter.
                if (mode == UpdateType.MODIFY)
                {
                    deviceCtrlrInst.getDeviceXMLCtrlr().ModifyParameter(this, param);
                }
                #endregion
            }
            #endregion
            #endregion
            // Reached for EVTDB, MITEVT, ENCLKSYNC and every other key, including an EVTDB value
            // that was coerced to "0".
            return true;
        }
      

        /// <summary>
        /// returns the selected mapped row is overlapped with other mapped row for the protocol.

        /// </summary>
        public override bool IsRowOverlapped(Row row,out Row overlapWith)
        {
            // Computes the row's closed address range and compares it with every other child Row
            // of the same ASDU type. Every overlap throws an Exception whose message depends on
            // whether the rows are profile rows. When no overlap exists the method returns false.
            overlapWith = null;
            
            // For example, ADDRESS 100 with NPOINTS 10 gives the range 100..109, because the end
            // is start + points - 1.
            Parameter addressParamObj = (Parameter)row.Parameters["ADDRESS"];
            // The address limit comes from the first DisplayList entry of the row's ADDRESS
            // parameter, which must be a TextBoxRange.
            TextBoxRange textBoxRange = (TextBoxRange)addressParamObj.DisplayList[0];
            long startAddress = Convert.ToInt64(addressParamObj.XmlInnerText);

            /*End address = Start address + Num of points - 1*/
            long endAddress = startAddress + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;

            // Only the end of the range is compared with the limit here. For example, a maximum of
            // 16777215 with start 16777210 and 10 points gives end 16777219, which throws.
            if (endAddress > textBoxRange.maxRange)
            {
                
                throw new Exception(Resource.theselectedrange + " " + startAddress + " - " + endAddress
+ " " + Resource.exceedstherangeofaddress + " " + textBoxRange.minRange + " - "
+ textBoxRange.maxRange);
                   
            }

            #region Checking whether the added value is already added or not. i.e Checking for Overlapping
            // Children that are not Row instances are skipped, so only mapped and profile rows
            // take part in the overlap test.
            foreach (GenericObject child in ChildList)
            {
                // Rows of a different ASDU type may reuse the same addresses, so only rows with
                // equal ASDU XML text are compared.
                if (child is Row)
                {
                    #region Compare only common ASDU type
                    
                    // Each ASDU contains unique range of address.
                    // So compare only other rows with same asdu type for the range/overlapping checking.
                    if (((Parameter)((Row)child).Parameters["ASDU"]).XmlInnerText != ((Parameter)row.Parameters["ASDU"]).XmlInnerText)
                    {
                        continue;
                    }
                    #endregion Compare only common ASDU type
                    /*No need to campare actual row with this row when updating or modifing a selected row*/
                    /*Removing the actual row from comparison*/
                    if ((!string.IsNullOrEmpty(row.Elementkey)) && row.Elementkey == child.Elementkey) 
                    {
                        continue;
                    }
                    // Existing rows use the same start + points - 1 rule, so both ranges are
                    // inclusive at both ends.
                    long int_childStartAddr = Convert.ToInt64(((Parameter)child.Parameters["ADDRESS"]).XmlInnerText);
                    long int_childEndAddr = int_childStartAddr + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText)) - 1;

                    // The four tests together detect any intersection of two closed ranges. New
                    // 100..109 against an existing 105..120 overlaps because 109 lies inside it.
                    // Against 110..120 none of the tests hold, so ranges that only touch end to
                    // end are allowed.
                    if ((startAddress >= int_childStartAddr && startAddress <= int_childEndAddr) ||
                        (endAddress >= int_childStartAddr && endAddress <= int_childEndAddr) ||
                        (int_childStartAddr >= startAddress && int_childStartAddr <= endAddress) ||
                        (int_childEndAddr >= startAddress && int_childEndAddr <= endAddress))
                    {
                        // overlapWith names the conflicting row so its profile status can choose
                        // the message; each branch below then throws.
                        overlapWith = (Row)child;
                        // A profile row clashing with an ordinary mapping names this station's
                        // mapping. A mapping clashing with a profile names the profile child. Two
                        // rows of the same kind report both numeric ranges.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + startAddress + " - " + endAddress
                            + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " " + ProtocolName +
                            " " + displayName + " Mapping.");
                        }
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + startAddress + " - " + endAddress
                                + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " Profile " + child.Name + " " +
                                Resource.of + " " + displayName + " " + ProtocolName + ".");
                        }
                        else
                        {
                            throw new Exception(Resource.theselectedrange + " " + startAddress + " - "
                                     + endAddress + " " + Resource.isoverlappedwithrange + " " +
                                     int_childStartAddr + " - " + int_childEndAddr);
                        }
                    }
                    
                }
            }
            #endregion Checking whether the added value is already added or not. i.e Checking for Overlapping
            // Reached only when no same-type row overlaps, since every overlap above ends in an
            // exception.
            return false;
        }


        #region "Mapped Row Functions"
        /// <summary>
        /// Returns whether a parameter table from which we drag has corresponding data types to which 
        /// the parameters of the selected protocol can be mapped.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            // The answer depends on whether IEC104SlaveRowDataType offers at least one destination
            // type for the source row. count stays 0 for any source parent not handled below.
            int count = 0;
            BasicTypes basicType = mapFromRowObj.BasicType;
 
            // Rows from a master station are offered types for their own basic type.
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                count = IEC104SlaveRowDataType.GetRowDataTypeList(basicType).Count;
            }
            // Rows from a slave station are mapped in reverse: digital outputs look up digital
            // input types and analog outputs analog input types. Any other basic type from a slave
            // station leaves count at 0.
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                if (basicType == BasicTypes.DIGITAL_OUTPUT)
                {
                    count = IEC104SlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (basicType == BasicTypes.ANALOG_OUTPUT)
                {
                    count = IEC104SlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }
            }
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client && mapFromRowObj.Parent.ProtocolName=="SNTP Peer")
            {
                // Rows from a Client whose protocol name is "SNTP Peer" use their own basic type,
                // like master station rows.
                count = IEC104SlaveRowDataType.GetRowDataTypeList(basicType).Count;
            }
            return count > 0 ? true : false;
        }

        //get destination address header of this protocol
        public override ArrayList GetDestinationAddressHeader()
        {
            // This protocol addresses mapped points by a single column, the information object
            // address.
            ArrayList addressHeaders = new ArrayList();
            addressHeaders.Add("Information Object Address");
            return addressHeaders;
        }


        //get destination protocol types
        public override AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            // Bundles what auto-mapping needs for one basic type: the candidate ASDU types, which
            // one to preselect, the allowed address range and the ranges already in use.
            AutoMapDestItem destItem = new AutoMapDestItem();
            destItem.DestnTypes = IEC104SlaveRowDataType.GetRowDataTypeList(basicType);
            // The preset index must fall within DestnTypes, since the used-address lookup below
            // indexes the list with it when protocolType is empty.
            destItem.DefTypeIndex = getDefaultTypeIndex(basicType);
            // Auto-mapped addresses are limited to 1 through 16777215.
            destItem.Range = new TextBoxRange(1, 16777215);
            // With no candidate types, UsedAddress is left unset.
            if (destItem.DestnTypes.Count > 0)
            {
                // An empty protocolType falls back to the display text of the preselected entry.
                // That text is compared with the rows' ASDU XML value in getUsedAddress.
                if (protocolType.Equals(string.Empty))
                    destItem.UsedAddress = getUsedAddress(((ComboBoxRange)destItem.DestnTypes[destItem.DefTypeIndex]).displayText);
                else
                    destItem.UsedAddress = getUsedAddress(protocolType);
            }

            return destItem;
        }

        /// <summary>
        /// Picks the preselected entry in the destination type list: 1 for digital input or output,
        /// 3 for analog input, 2 for analog output, and 0 for any other basic type.
        /// </summary>
        private int getDefaultTypeIndex(BasicTypes type)
        {
            int defIndex = 0;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.DIGITAL_OUTPUT:
                    defIndex = 1;
                    break;
                case BasicTypes.ANALOG_INPUT:
                    defIndex = 3;
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    defIndex = 2;
                    break;
            }
            return defIndex;
        }

        /// <summary>
        /// Collects the address ranges of mapped and profile rows whose ASDU XML value equals type.
        /// The result is a SortedList keyed by start address with the inclusive end as value. For
        /// example, rows at 1 with 10 points and at 50 with 5 points give {1: 10, 50: 54}.
        /// </summary>
        private SortedList getUsedAddress(string type)
        {
            SortedList usedAddr = new SortedList();
            // Both start at -1 but are overwritten before each Add, so -1 never reaches the list.
            long startAddr = -1, endAddr = -1;

            foreach (GenericObject childObj in ChildList)
            {
                // Unlike IsRowOverlapped, which tests for the Row class, this selects children by
                // their ElementType.
                if (childObj.ElementType == ElementType.MappedRow)
                {
                    if (((Parameter)childObj.Parameters["ASDU"]).XmlInnerText == type)
                    {
                        startAddr = Convert.ToInt64(((Parameter)childObj.Parameters["ADDRESS"]).XmlInnerText);
                        endAddr = startAddr + Convert.ToInt64(((Parameter)childObj.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        // SortedList.Add throws ArgumentException if two rows of the same type
                        // share a start address.
                        usedAddr.Add(startAddr, endAddr);
                    }
                }

                // Profile rows occupy addresses in the same way and are included by the same rule.
                if (childObj.ElementType == ElementType.ProfileRow)
                {
                    if (((Parameter)childObj.Parameters["ASDU"]).XmlInnerText == type)
                    {
                        startAddr = Convert.ToInt64(((Parameter)childObj.Parameters["ADDRESS"]).XmlInnerText);
                        endAddr = startAddr + Convert.ToInt64(((Parameter)childObj.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        usedAddr.Add(startAddr, endAddr);
                    }
                }
            }
            // An empty list means no row of this ASDU type exists yet.
            return usedAddr;
        }
        #endregion
        #region PRIVATE HELPERS
       
        /// <summary>
        /// Sets new parameter limit for an event parameter based on converter product specific parameter limits.
        /// </summary>
        /// <param name="newXmlValue">parameter value.</param>
        /// <param name="selParam">Selected parameter to change limit. ANALOG, SINGLE ,DOUBLE PINT EVENT parameter is valid.</param>

        private bool changeEventParamLimit(Parameter selParam, string newXmlValue)
        {
            // More than ten characters cannot be a value up to 4294967295, so such input is
            // rejected before any parsing, with the 1 to 4294967295 message.
            if (newXmlValue.Length > 10)
            {
                MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and + " 4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Text that GeneralValidation.IsNumber rejects gets an integer-required message and
            // fails without touching the limits.
            if (!GeneralValidation.IsNumber(newXmlValue))
            {
                MessageBox.Show(Resource.pleaseenteranintegervalue + " " + Resource.for1 + " " + selParam.HeaderText, selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The converter is looked up from the parent element rather than from this station.
            // Its model decides which safe-limit threshold applies.
            Converters.Converter conv = (Converters.Converter)(this.Parent.GetParent(ElementType.Converter));
            ConverterList conType = conv.converterType;
            // Ten digits fit in a long, so this conversion cannot overflow for input that passed
            // the length check.
            long value = Convert.ToInt64(newXmlValue);
            bool isSuccess = true;
            // Outcomes: below 1 or above 4294967295 is rejected. Above the model's safe threshold
            // it is accepted with a warning. Anything else is accepted silently.
            switch (conType)
            {
                #region 2000C 
                case ConverterList.SYNC2000S2R1:
                case ConverterList.SYNC2000S4R2:
                case ConverterList.SYNC2000S6F1:
                case ConverterList.SYNC2000S6R1:
                   
                    // For these four models the safe threshold is 65535: 70000 is accepted with a
                    // warning, 500 is accepted silently, and 0 falls to the range check below and
                    // is rejected.
                    if (value <= 4294967295 && value > 65535)
                    {
                        MessageBox.Show(Resource.enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile, selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        isSuccess = true;
                    }
                    else if (value < 1 || value > 4294967295)
                    {
                        // Reached for 0 or for a value above 4294967295, which a ten-digit number
                        // can still be, for example 9999999999.
                        MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and
                       + " 4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        isSuccess = false;
                    }
                    break;
                #endregion

                #region 3000S
                // Any converter not in the 2000 series list goes to a second switch that separates
                // the 3000 models with a higher safe threshold.
                default:
                    switch (conType)
                    {
                        #region SYNC3000 12/16/8 Series Converters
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


                            // For these models the safe threshold is 1048575: 2000000 is accepted
                            // with a warning, 1000000 silently.
                            if (value > 1048575 && value <= 4294967295)
                            {
                                MessageBox.Show(Resource.enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile, selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                isSuccess = true;
                            }
                            else if (value < 1 || value > 4294967295)
                            {
                                MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and
                                + "4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                isSuccess = false;
                            }
                            break;
                        #endregion

                        #region Rest of the 3000I series converters 
                        // All remaining models have no safe threshold; only the 1 to 4294967295
                        // range is enforced.
                        default:
                            if (value < 1 || value > 4294967295)
                            {
                                MessageBox.Show(Resource.pleaseentera + " " + selParam.HeaderText + " " + Resource.valuebetween + " 1 " + Resource.and
                                + "4294967295.", selParam.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                isSuccess = false;
                            }
                            break;
                        #endregion
                    }
                    break;
                #endregion
            }

            // true keeps the value already written by ModifyParameter; false makes it restore the
            // previous one.
            return isSuccess;
        }
        #endregion PRIVATE HELPERS
    }
   
    #endregion PUBLIC MEMBER METHODS
}
