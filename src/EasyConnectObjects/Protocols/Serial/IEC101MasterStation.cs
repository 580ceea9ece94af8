/*
 * Models an IEC 101 master station as a child of a parent object and holds its settings as keyed
 * parameters. Each parameter carries a display value, a stored XML value, an XML node name and a
 * grid row position. The constructor links the station to its parent, fills the key-to-row table
 * and then builds every parameter, reading the parent's LAS value for the link address.
 * ModifyParameter keeps the enable flags of dependent parameters in step with edits and reports
 * the ones it touched. The other overrides check the address ranges of rows, decide whether a row
 * can be mapped, group profile rows for auto mapping and copy fields from matching worksheet rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Station subtype whose Parameters collection is filled by InitializeParameters and whose
    /// ChildList holds rows addressed through their ASDU, ADDRESS and NPOINTS parameters.
    /// </summary>
    public class IEC101MasterStation : Station
    {
        /// <summary>
        /// Each heading name serves three roles at once: a key in rowColIndexTable, a key in
        /// Parameters and the header text of a heading parameter. Changing a constant therefore
        /// changes all three together.
        /// </summary>
        const string HeadingLinkLayer = "Link Layer";
        const string HeadingInterrogationAndTimeSynch = "Interrogation and Time Synchronization";
        const string HeadingCommandTermination = "Command Termination";
        /// <summary>
        /// Maps each parameter key to its grid row position. Positioned keys get 0 to 32 in
        /// insertion order and the rest get -1. The table is null until InitRowColIndexTable runs,
        /// and InitializeParameters indexes it for every parameter, so a key missing here makes
        /// that lookup throw.
        /// </summary>
        Dictionary<string, int> rowColIndexTable = null;

        /// <summary>
        /// The parent must already have an Elementkey for the device ID and a "LAS" parameter,
        /// because building the link address reads the parent's LAS. For stationNo 3, the name and
        /// the display name both become "Node_3".
        /// </summary>
        public IEC101MasterStation(GenericObject parent, uint stationNo)
            : base()
        {
            this.ElementType = ElementType.MasterStation;
            this.ProtocolType = ProtocolList.getProtocol("IEC_101_Master");
            this.ProtocolName = ProtocolList.getProtocolName("IEC_101_Master");
            string id = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The station key combines its own element and protocol types with the device ID taken
            // from the parent key, so stations under different parents get different keys.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, id);
            this.StationNo = stationNo;
            this.Name = "Node_" + stationNo.ToString();
            this.displayName = Name;
            // Parent has to be set before InitializeParameters runs, since changeParameterValue
            // reads this.Parent while building the link address.
            this.Parent = parent;
            // The station registers itself in the parent inside the constructor, so each
            // construction adds one more entry to the parent's child list.
            parent.ChildList.Add(this);

            // The table must be filled before InitializeParameters runs, because every parameter
            // takes its RowColIndex from it.
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive positions by post-incrementing a counter, so the Add order is the
        /// grid order. The Link Layer heading gets 0, LA 1 up to TOut 8, the second heading 9,
        /// CSYNC 10 through SGCI 27, the third heading 28 and STATCHNGEVNT 32. This order differs
        /// from the XmlIndex order: TOut sits at position 8 but is written as XML index 35.
        /// </summary>
        private void InitRowColIndexTable()
        {
            int rowColIndexNumber = 0;
            // A fresh dictionary is built on each call. Add throws on a repeated key, so every key
            // appears exactly once.
            rowColIndexTable = new Dictionary<string, int>();
            rowColIndexTable.Add(HeadingLinkLayer, rowColIndexNumber++);
            rowColIndexTable.Add("LA", rowColIndexNumber++);
            rowColIndexTable.Add("ASDUS", rowColIndexNumber++);
            rowColIndexTable.Add("COT", rowColIndexNumber++);
            rowColIndexTable.Add("IOA", rowColIndexNumber++);
            rowColIndexTable.Add("ASDUADDR", rowColIndexNumber++);
            rowColIndexTable.Add("C1PDELAY", rowColIndexNumber++);
            rowColIndexTable.Add("C2PDELAY", rowColIndexNumber++);
            rowColIndexTable.Add("TOut", rowColIndexNumber++);
            rowColIndexTable.Add(HeadingInterrogationAndTimeSynch, rowColIndexNumber++);
            rowColIndexTable.Add("CSYNC", rowColIndexNumber++);
            rowColIndexTable.Add("CLKSTYPE", rowColIndexNumber++);
            rowColIndexTable.Add("CLOCKSYNCMODE", rowColIndexNumber++);
            rowColIndexTable.Add("CSYNCINT", rowColIndexNumber++);
            rowColIndexTable.Add("GEI", rowColIndexNumber++);
            rowColIndexTable.Add("GEITYPE", rowColIndexNumber++);
            rowColIndexTable.Add("GEII", rowColIndexNumber++);
            rowColIndexTable.Add("GRII1", rowColIndexNumber++);
            rowColIndexTable.Add("SGRI1", rowColIndexNumber++);
            rowColIndexTable.Add("GRII2", rowColIndexNumber++);
            rowColIndexTable.Add("SGRI2", rowColIndexNumber++);
            rowColIndexTable.Add("GRII3", rowColIndexNumber++);
            rowColIndexTable.Add("SGRI3", rowColIndexNumber++);
            rowColIndexTable.Add("CI", rowColIndexNumber++);
            rowColIndexTable.Add("CITYPE", rowColIndexNumber++);
            rowColIndexTable.Add("CII", rowColIndexNumber++);
            rowColIndexTable.Add("CGII", rowColIndexNumber++);
            rowColIndexTable.Add("SGCI", rowColIndexNumber++);
            rowColIndexTable.Add(HeadingCommandTermination, rowColIndexNumber++);
            rowColIndexTable.Add("CSE", rowColIndexNumber++);
            rowColIndexTable.Add("CMD", rowColIndexNumber++);
            rowColIndexTable.Add("DIAGPTEVNT", rowColIndexNumber++);
            rowColIndexTable.Add("STATCHNGEVNT", rowColIndexNumber++);

            // These keys get -1 instead of a running position. They still need entries, because
            // InitializeParameters looks up every key it creates.
            rowColIndexTable.Add("GRI", -1);
            rowColIndexTable.Add("GRIM", -1);
            rowColIndexTable.Add("CGI", -1);
            rowColIndexTable.Add("CGIM", -1);
            rowColIndexTable.Add("CSYNCTYPE", -1);
            rowColIndexTable.Add("GEIM", -1);
            rowColIndexTable.Add("CIM", -1);

            // LAS here is the station's own fixed parameter. The link address logic reads the LAS
            // parameter of the parent instead.
            rowColIndexTable.Add("PDELAY", -1);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("LAS", -1);
        }

        /// <summary>
        /// Produces exactly one default row: a new IEC101MasterRow saved under the next number from
        /// GetNextRowNo(true). It is returned in a one-element list.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rowsAdded = new List<Row>();
            Row row = new IEC101MasterRow(this, true, true);
            row.Save(this, GetNextRowNo(true), false);
            rowsAdded.Add(row);

            return rowsAdded;
        }

        /// <summary>
        /// Each block creates a fresh Parameter and fills its display value (CellValue) and its
        /// stored value (XmlInnerText). It also sets a "Type" attribute equal to its key, its grid
        /// position from rowColIndexTable, and an XML node name of "P" followed by XmlIndex plus
        /// one. The block then adds the parameter under its key. XmlIndex runs 0 to 40 in block
        /// order, giving P1 to P41; the three headings use -1 and no node name. Enable flags set
        /// here are the starting state that ModifyParameter later changes.
        /// </summary>
        public override void InitializeParameters()
        {
            // Each later block assigns a new Parameter before filling it. Reusing the previous
            // object would make several keys share one instance.
            Parameter param = new Parameter();

            //Node Number
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The grid cell stays empty and disabled while the stored value carries the station
            // number, for example "3" for station 3.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "NODENO";

            this.Parameters.Add("NODENO", param);

            //Node State
            param = new Parameter();
            // Node state is fixed at "1" both for display and storage and cannot be edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "NSTATE";

            this.Parameters.Add("NSTATE", param);

            //Local Address
            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The value, the allowed range and the enabled state all come from the parent's LAS
            // setting; see changeParameterValue for the three cases.
            changeParameterValue(param);

            param.IsHeading = false;
            param.HeaderText = "Link Address";
            param.XmlAttributes.Add("Type", "LA");
            param.RowColIndex = rowColIndexTable["LA"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "LA";

            this.Parameters.Add("LA", param);

            //Local Address Size
            param = new Parameter();
            // A fixed, disabled size of 1 with an empty header text.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LAS");
            param.RowColIndex = rowColIndexTable["LAS"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "LAS";

            this.Parameters.Add("LAS", param);

            //ASDU Size
            param = new Parameter();
            // The size choices show and store the same text, so CellValue and XmlInnerText stay
            // equal for these parameters.
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Size";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "ASDUS");
            param.RowColIndex = rowColIndexTable["ASDUS"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "ASDUS";

            this.Parameters.Add("ASDUS", param);

            //COT Size
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "COT Size";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "COT");
            param.RowColIndex = rowColIndexTable["COT"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "COT";

            this.Parameters.Add("COT", param);

            //IOA Size
            param = new Parameter();
            // IOA size offers 1 to 3, one more choice than the ASDU and COT sizes, and defaults to
            // 2.
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IOA Size";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "IOA");
            param.RowColIndex = rowColIndexTable["IOA"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "IOA";

            this.Parameters.Add("IOA", param);

            //Class1 Poll Delay
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound is UInt32.MaxValue converted to double, 4294967295, which matches
            // the range in the header text. The conversion is exact.
            param.DisplayList.Add(new TextBoxRange(0, Convert.ToDouble(UInt32.MaxValue)));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class1 Poll Delay (0 – 4294967295 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "C1PDELAY");
            param.RowColIndex = rowColIndexTable["C1PDELAY"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "C1PDELAY";

            this.Parameters.Add("C1PDELAY", param);

            //Class2 Poll Delay
            param = new Parameter();
            // The class 2 delay defaults to 500 ms, while class 1 defaults to 0.
            param.CellValue = "500";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, Convert.ToDouble(UInt32.MaxValue)));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class2 Poll Delay (0 – 4294967295 msec)";
            param.XmlInnerText = "500";
            param.XmlAttributes.Add("Type", "C2PDELAY");
            param.RowColIndex = rowColIndexTable["C2PDELAY"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "C2PDELAY";

            this.Parameters.Add("C2PDELAY", param);

            //ASDU Address
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "ASDUADDR");
            param.RowColIndex = rowColIndexTable["ASDUADDR"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "ASDUADDR";

            this.Parameters.Add("ASDUADDR", param);

            //Propagation Delay
            param = new Parameter();
            // Propagation delay takes row position -1 from the table.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Propagation Delay";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "PDELAY");
            param.RowColIndex = rowColIndexTable["PDELAY"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "PDELAY";

            this.Parameters.Add("PDELAY", param);

            //Enable ClockSync
            param = new Parameter();
            // Yes/no combos show "True"/"False" but store "1"/"0". ModifyParameter compares the
            // stored value against "1", so the stored codes must stay "1" and "0".
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Clock Sync";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CSYNC");
            param.RowColIndex = rowColIndexTable["CSYNC"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "CSYNC";

            this.Parameters.Add("CSYNC", param);

            //Clock Synch Type
            param = new Parameter();
            // This single-choice type, with codes 0 and 1, has row position -1. The enable logic
            // for the clock sync interval reads CLKSTYPE, not this parameter.
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Synch Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CSYNCTYPE");
            param.RowColIndex = rowColIndexTable["CSYNCTYPE"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "CSYNCTYPE";

            this.Parameters.Add("CSYNCTYPE", param);

            //Clock Synch Mode
            param = new Parameter();
            // Enabled only while CSYNC is "1", as set by the CSYNC branch of ModifyParameter.
            param.CellValue = "Clock Sync with Delay Acquisition";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Clock Sync with Delay Acquisition", "0"));
            param.DisplayList.Add(new ComboBoxRange("Clock Sync only", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Sync Mode";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CLOCKSYNCMODE");
            param.RowColIndex = rowColIndexTable["CLOCKSYNCMODE"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "CLOCKSYNCMODE";

            this.Parameters.Add("CLOCKSYNCMODE", param);

            //Clock Synch Interval
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The interval parameters share the 0 to 71582 minute range stated in their header
            // texts.
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            // Starts disabled because the default CLKSTYPE value "1" has no 2 bit (1 & 2 = 0).
            // ModifyParameter enables it once the clock sync type includes the Interval bit.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Clock Synch Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "CSYNCINT");
            param.RowColIndex = rowColIndexTable["CSYNCINT"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "CSYNCINT";

            this.Parameters.Add("CSYNCINT", param);

            //Enable General Interrogation
            param = new Parameter();
            // General interrogation on/off. While it is "1", GEITYPE is enabled and GEII follows
            // the Interval bit of GEITYPE.
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable General Interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GEI");
            param.RowColIndex = rowColIndexTable["GEI"];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            param.Key = "GEI";

            this.Parameters.Add("GEI", param);

            //General Interrogation Mode
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Mode";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "GEIM");
            param.RowColIndex = rowColIndexTable["GEIM"];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            param.Key = "GEIM";

            this.Parameters.Add("GEIM", param);

            //General Interrogation Interval
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            // Starts disabled because the default GEITYPE value "1" lacks the 2 bit.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Interval (0 – 71582 min)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "GEII");
            param.RowColIndex = rowColIndexTable["GEII"];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            param.Key = "GEII";

            this.Parameters.Add("GEII", param);

            //Enable Group Interrogation
            param = new Parameter();
            // Group interrogation flag. ModifyParameter has no branch for GRI, so changing it does
            // not alter any enable flag.
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Group Interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GRI");
            param.RowColIndex = rowColIndexTable["GRI"];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";
            param.Key = "GRI";

            this.Parameters.Add("GRI", param);

            //Group Interrogation Mode
            param = new Parameter();
            param.CellValue = "Interval";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Group Interrogation Mode";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GRIM");
            param.RowColIndex = rowColIndexTable["GRIM"];
            param.XmlIndex = 19;
            param.XmlNodeName = "P20";
            param.Key = "GRIM";

            this.Parameters.Add("GRIM", param);

            //Scan Group 1 Interval
            param = new Parameter();
            // Any group interval other than the exact text "0" keeps SGRI1 enabled. The default of
            // 5 matches SGRI1 starting out enabled.
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scan Group-1 Interval (0 – 71582 min)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "GRII1");
            param.RowColIndex = rowColIndexTable["GRII1"];
            param.XmlIndex = 20;
            param.XmlNodeName = "P21";
            param.Key = "GRII1";

            this.Parameters.Add("GRII1", param);

            //Scan Group 1 Config
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;

            // Offers groups "1" to "16" with equal display and stored text; the default selection
            // is "1".
            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Group-1";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGRI1");
            param.RowColIndex = rowColIndexTable["SGRI1"];
            param.XmlIndex = 21;
            param.XmlNodeName = "P22";
            param.Key = "SGRI1";

            this.Parameters.Add("SGRI1", param);

            //Scan Group 2 Interval
            param = new Parameter();
            // Same pattern as group 1 with a default of 10 minutes, controlling SGRI2.
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scan Group-2 Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "GRII2");
            param.RowColIndex = rowColIndexTable["GRII2"];
            param.XmlIndex = 22;
            param.XmlNodeName = "P23";
            param.Key = "GRII2";

            this.Parameters.Add("GRII2", param);

            //Scan Group 2 Config
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;

            // Same sixteen choices as scan group 1.
            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Group-2";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGRI2");
            param.RowColIndex = rowColIndexTable["SGRI2"];
            param.XmlIndex = 23;
            param.XmlNodeName = "P24";
            param.Key = "SGRI2";

            this.Parameters.Add("SGRI2", param);

            //Scan Group 3 Interval
            param = new Parameter();
            // Controls SGRI3 in the same way.
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scan Group-3 Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "GRII3");
            param.RowColIndex = rowColIndexTable["GRII3"];
            param.XmlIndex = 24;
            param.XmlNodeName = "P25";
            param.Key = "GRII3";

            this.Parameters.Add("GRII3", param);

            //Scan Group 3 Config
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;

            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Group-3";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGRI3");
            param.RowColIndex = rowColIndexTable["SGRI3"];
            param.XmlIndex = 25;
            param.XmlNodeName = "P26";
            param.Key = "SGRI3";

            this.Parameters.Add("SGRI3", param);

            //Enable Counter Interrogation
            param = new Parameter();
            // Counter interrogation on/off; it drives CITYPE and CII in ModifyParameter.
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Counter interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CI");
            param.RowColIndex = rowColIndexTable["CI"];
            param.XmlIndex = 26;
            param.XmlNodeName = "P27";
            param.Key = "CI";

            this.Parameters.Add("CI", param);

            //Counter Interrogation Mode
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter interrogation Mode";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIM");
            param.RowColIndex = rowColIndexTable["CIM"];
            param.XmlIndex = 27;
            param.XmlNodeName = "P28";
            param.Key = "CIM";

            this.Parameters.Add("CIM", param);

            //Counter Interrogation Interval
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            // Starts disabled because the default CITYPE value "1" lacks the 2 bit.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Counter interrogation Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "CII");
            param.RowColIndex = rowColIndexTable["CII"];
            param.XmlIndex = 28;
            param.XmlNodeName = "P29";
            param.Key = "CII";

            this.Parameters.Add("CII", param);

            //Enable Counter Group Interrogation
            param = new Parameter();
            // Counter group interrogation flag. Like GRI, it has row position -1 and no branch in
            // ModifyParameter.
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Counter Group interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CGI");
            param.RowColIndex = rowColIndexTable["CGI"];
            param.XmlIndex = 29;
            param.XmlNodeName = "P30";
            param.Key = "CGI";

            this.Parameters.Add("CGI", param);

            //Counter Group Interrogation Mode
            param = new Parameter();
            param.CellValue = "Interval";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter Group Interrogation Mode";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CGIM");
            param.RowColIndex = rowColIndexTable["CGIM"];
            param.XmlIndex = 30;
            param.XmlNodeName = "P31";
            param.Key = "CGIM";

            this.Parameters.Add("CGIM", param);

            //Counter Group Interrogation Scan Group Interval
            param = new Parameter();
            // Any value other than "0" keeps SGCI enabled; the default is 15.
            param.CellValue = "15";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter Group Interrogation Scan Group Interval (0 – 71582 min)";
            param.XmlInnerText = "15";
            param.XmlAttributes.Add("Type", "CGII");
            param.RowColIndex = rowColIndexTable["CGII"];
            param.XmlIndex = 31;
            param.XmlNodeName = "P32";
            param.Key = "CGII";

            this.Parameters.Add("CGII", param);

            //Scan Groups for Counter Group Interrogation
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;

            // Only four scan groups are offered here, against sixteen for the interrogation scan
            // groups.
            for (int i = 1; i <= 4; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Groups for Counter Group Interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGCI");
            param.RowColIndex = rowColIndexTable["SGCI"];
            param.XmlIndex = 32;
            param.XmlNodeName = "P33";
            param.Key = "SGCI";

            this.Parameters.Add("SGCI", param);

            //Enable CSE Active Termination
            param = new Parameter();
            // Stored as "1"/"0" like the other yes/no combos.
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable CSE Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CSE");
            param.RowColIndex = rowColIndexTable["CSE"];
            param.XmlIndex = 33;
            param.XmlNodeName = "P34";
            param.Key = "CSE";

            this.Parameters.Add("CSE", param);

            //Enable CMD Active Termination
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable CMD Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CMD");
            param.RowColIndex = rowColIndexTable["CMD"];
            param.XmlIndex = 34;
            param.XmlNodeName = "P35";
            param.Key = "CMD";

            this.Parameters.Add("CMD", param);

            //Response Timeout
            param = new Parameter();
            // Timeout in ms, default 60000. Its row position is 8, under the link layer heading,
            // although it is XML index 35.
            param.CellValue = "60000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, Convert.ToDouble(UInt32.MaxValue)));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response Timeout (0 – 4294967295 msec)";
            param.XmlInnerText = "60000";
            param.XmlAttributes.Add("Type", "TOut");
            param.RowColIndex = rowColIndexTable["TOut"];
            param.XmlIndex = 35;
            param.XmlNodeName = "P36";
            param.Key = "TOut";

            this.Parameters.Add("TOut", param);

            //Enable Diagnostic Point Event
            param = new Parameter();
            // Lists False before True and defaults to False/"0", unlike the other yes/no combos.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIAGPTEVNT");
            param.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
            param.XmlIndex = 36;
            param.XmlNodeName = "P37";
            param.Key = "DIAGPTEVNT";

            this.Parameters.Add("DIAGPTEVNT", param);

            //Event on Quality Change
            param = new Parameter();
            // A two-way choice stored as "0" or "1", with a default of "0".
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
            param.XmlIndex = 37;
            param.XmlNodeName = "P38";
            param.Key = "STATCHNGEVNT";

            this.Parameters.Add("STATCHNGEVNT", param);

            // Clock Synch Type binary
            param = new Parameter();
            param.CellValue = "EOI";
            // The choices carry the values 1, 2 and 4, one bit each, and ModifyParameter tests the
            // stored value with & 2, the Interval bit. A stored "3" enables CSYNCINT because 3 & 2
            // = 2. A stored "5" leaves it disabled because 5 & 2 = 0. The default "1" selects EOI
            // only.
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("EOI", "1"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "2"));
            param.DisplayList.Add(new ComboBoxRange("Session Online", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Synch Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CLKSTYPE");
            param.RowColIndex = rowColIndexTable["CLKSTYPE"];
            param.XmlIndex = 38;
            param.XmlNodeName = "P39";
            param.Key = "CLKSTYPE";

            this.Parameters.Add("CLKSTYPE", param);

            //General Interrogation  binary
            param = new Parameter();
            param.CellValue = "EOI";
            // Same bit layout as CLKSTYPE; the 2 bit decides whether GEII is enabled.
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("EOI", "1"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "2"));
            param.DisplayList.Add(new ComboBoxRange("Session Online", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GEITYPE");
            param.RowColIndex = rowColIndexTable["GEITYPE"];
            param.XmlIndex = 39;
            param.XmlNodeName = "P40";
            param.Key = "GEITYPE";

            this.Parameters.Add("GEITYPE", param);

            //counter Interrogation Type  binary
            param = new Parameter();
            param.CellValue = "EOI";
            // Same bit layout; the 2 bit decides whether CII is enabled.
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("EOI", "1"));
            param.DisplayList.Add(new ComboBoxRange("Interval", "2"));
            param.DisplayList.Add(new ComboBoxRange("Session Online", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter interrogation Mode";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CITYPE");
            param.RowColIndex = rowColIndexTable["CITYPE"];
            param.XmlIndex = 40;
            param.XmlNodeName = "P41";
            param.Key = "CITYPE";

            this.Parameters.Add("CITYPE", param);

            //Link Layer heading parameter
            param = new Parameter();
            // Heading parameters carry no XML: XmlIndex -1, an empty node name and text, and no
            // Type attribute. Each has a disabled cell with IsHeading set, and its key and header
            // text are the heading constant.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingLinkLayer;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingLinkLayer];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key =  HeadingLinkLayer;

            this.Parameters.Add(HeadingLinkLayer, param);

            //Interrogation and Time Synchronization
            param = new Parameter();
            // The second heading, at row position 9 before CSYNC.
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

            this.Parameters.Add(HeadingInterrogationAndTimeSynch, param);

            //Command Termination
            param = new Parameter();
            // The third heading, at row position 28 before CSE.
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

            this.Parameters.Add(HeadingCommandTermination, param);
        }

        /// <summary>
        /// Writes the new stored value into param and derives its display text with
        /// GetDisplayValue. It then updates the enable flags of parameters that depend on param's
        /// key and lists them in changedParamList; param itself is not listed. Keys without a rule
        /// leave the list empty. The chains are: CSYNC to CLKSTYPE, CLOCKSYNCMODE and CSYNCINT; GEI
        /// to GEITYPE and GEII; CI to CITYPE and CII; each type bitmask to its interval; and each
        /// group interval to its group selection. Every path returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display text is computed from the new value, so both fields describe the same
            // choice.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Looked up on every call, though only the CSYNC branch uses it.
            Parameter param1 = (Parameter)this.Parameters["CLOCKSYNCMODE"];

            if (param.Key == "CSYNC")
            {
                Parameter param2 = (Parameter)this.Parameters["CLKSTYPE"];
                Parameter param3 = (Parameter)this.Parameters["CSYNCINT"];
                // The type parameter is enabled exactly when clock sync is turned on with the
                // stored code "1".
                param2.IsCellEnabled = newXmlValue == "1";
                changedParamList.Add(param2);
                //if clock sync is disabled, disable all child parameters
                if (newXmlValue == "1")
                {
                    param1.IsCellEnabled = true;

                    int val;
                    // The interval becomes editable only if the current type value parses as an
                    // integer with the 2 bit set. "2" or "3" enable it; "1", "4" or unparsable
                    // text disable it.
                    if (int.TryParse(param2.XmlInnerText, out val) && (val & 2) > 0)
                        param3.IsCellEnabled = true;
                    else
                        param3.IsCellEnabled = false;

                    changedParamList.Add(param1);
                    changedParamList.Add(param3);
                }
                else
                {
                    // Turning clock sync off disables both the mode and the interval. newXmlValue
                    // is never "1" in this branch, so the interval flag always becomes false.
                    param1.IsCellEnabled = false;
                    param3.IsCellEnabled = newXmlValue == "1";
                    changedParamList.Add(param3);
                    changedParamList.Add(param1);
                }
            }
            // Reacts to the new type value alone. The interval is enabled when that value has the
            // 2 bit: "6" enables it (6 & 2 = 2) and "4" disables it.
            if (param.Key == "CLKSTYPE")
            {
                int val;
                Parameter param2 = (Parameter)this.Parameters["CSYNCINT"];
                if (int.TryParse(newXmlValue, out val) && (val & 2) > 0)
                    param2.IsCellEnabled = true;
                else
                    param2.IsCellEnabled = false;

                changedParamList.Add(param2);
            }
            // Same two-level rule as CSYNC, without a mode parameter: GEITYPE follows the flag,
            // and GEII follows both the flag and the 2 bit of GEITYPE.
            if (param.Key == "GEI")
            {
                int val;
                Parameter param2 = (Parameter)this.Parameters["GEITYPE"];
                Parameter param3 = (Parameter)this.Parameters["GEII"];
                param2.IsCellEnabled = newXmlValue == "1";
                changedParamList.Add(param2);
                if (newXmlValue == "1")
                {
                    if (int.TryParse(param2.XmlInnerText, out val) && (val & 2) > 0)
                        param3.IsCellEnabled = true;
                    else
                        param3.IsCellEnabled = false;

                    changedParamList.Add(param3);

                }
                else
                {
                    // Always false here, so turning general interrogation off disables the
                    // interval.
                    param3.IsCellEnabled = newXmlValue == "1";
                    changedParamList.Add(param3);
                }
            }
            // Recomputes GEII from the 2 bit of the new type value.
            if (param.Key == "GEITYPE")
            {
                int val;
                Parameter param2 = (Parameter)this.Parameters["GEII"];
                if (int.TryParse(newXmlValue, out val) && (val & 2) > 0)
                    param2.IsCellEnabled = true;
                else
                    param2.IsCellEnabled = false;

                changedParamList.Add(param2);

            }
            // Same rule for counter interrogation: CITYPE follows the flag, and CII follows both
            // the flag and the 2 bit of CITYPE.
            if (param.Key == "CI")
            {
                int val;
                Parameter param2 = (Parameter)this.Parameters["CITYPE"];
                Parameter param3 = (Parameter)this.Parameters["CII"];
                param2.IsCellEnabled = newXmlValue == "1";
                changedParamList.Add(param2);
                if (newXmlValue == "1")
                {
                    if (int.TryParse(param2.XmlInnerText, out val) && (val & 2) > 0)
                        param3.IsCellEnabled = true;
                    else
                        param3.IsCellEnabled = false;

                    changedParamList.Add(param3);
                }
                else
                {
                    param3.IsCellEnabled = newXmlValue == "1";
                    changedParamList.Add(param3);
                }
            }
            // Recomputes CII from the 2 bit of the new type value.
            if (param.Key == "CITYPE")
            {
                int val;
                Parameter param2 = (Parameter)this.Parameters["CII"];
                if (int.TryParse(newXmlValue, out val) && (val & 2) > 0)
                    param2.IsCellEnabled = true;
                else
                    param2.IsCellEnabled = false;

                changedParamList.Add(param2);

            }
         
            // The comparison is on text, so only the exact string "0" disables the group
            // selection. Any other value, such as "5", enables it.
            if (param.Key == "GRII1")
            {
                Parameter param2 = (Parameter)this.Parameters["SGRI1"];
                param2.IsCellEnabled = newXmlValue != "0";
                changedParamList.Add(param2);
            }
            if (param.Key == "GRII2")
            {
                Parameter param2 = (Parameter)this.Parameters["SGRI2"];
                param2.IsCellEnabled = newXmlValue != "0";
				changedParamList.Add(param2);
            }
            if (param.Key == "GRII3")
            {
                Parameter param2 = (Parameter)this.Parameters["SGRI3"];
                param2.IsCellEnabled = newXmlValue != "0";
				changedParamList.Add(param2);
            }
            // Same rule for the counter group interval and SGCI.
            if (param.Key == "CGII")
            {
                Parameter param2 = (Parameter)this.Parameters["SGCI"];
                param2.IsCellEnabled = newXmlValue != "0";
				changedParamList.Add(param2);
            }
            return true;
        }
        
        /// <summary>
        /// Treats a row as the inclusive address range ADDRESS to ADDRESS + NPOINTS - 1 and throws
        /// rather than returning true. It throws first if the end passes the maximum of the ADDRESS
        /// parameter's first DisplayList entry, then on the first overlap with another child row of
        /// the same ASDU. It returns false only when no child overlaps, and overlapWith is assigned
        /// just before the overlap throw. Both values must parse as Int64, or Convert.ToInt64
        /// throws.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter paramIOA = (Parameter)row.Parameters["ADDRESS"];
            // The first DisplayList entry of ADDRESS must be a TextBoxRange, or this cast throws.
            TextBoxRange tbxIOR = (TextBoxRange)paramIOA.DisplayList[0];
            Int64 rStart = Convert.ToInt64(paramIOA.XmlInnerText);
            // For example, ADDRESS 100 and NPOINTS 10 give the range 100 to 109. NPOINTS 0 gives
            // an end one below the start.
            Int64 rEnd = rStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;

            // Only the upper bound is compared here; the minimum appears only in the message.
            if (rEnd > tbxIOR.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " +
                                                               rStart + " - " + rEnd + " " +
                                                               Resource.exceedstherangeofaddress + " " +
                                                               tbxIOR.minRange + " - " + tbxIOR.maxRange);
            }

            foreach (GenericObject r in this.ChildList)
            {
                // ASDU values are compared as stored text, so rows with different ASDU values
                // never conflict, wherever their addresses lie. The Row test runs first, so
                // non-row children are skipped before their parameters are read.
                if (r is Row &&
                    ((Parameter)r.Parameters["ASDU"]).XmlInnerText == ((Parameter)row.Parameters["ASDU"]).XmlInnerText)
                {
                    // Skips the row's own saved entry, so an edited row is not reported against
                    // itself. A row with no key yet is compared against every child.
                    if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == r.Elementkey)
                        continue;

                    Int64 eStart = Convert.ToInt64(((Parameter)r.Parameters["ADDRESS"]).XmlInnerText);
                    Int64 eEnd = eStart + Convert.ToInt64(((Parameter)r.Parameters["NPOINTS"]).XmlInnerText) - 1;
                    // The four clauses together hold exactly when the two ranges share an address.
                    // For example, 100–109 against 105–114 matches the second clause, since 109
                    // lies in 105–114. 100–109 against 110–119 matches none of them.
                    if ((rStart >= eStart && rStart <= eEnd) ||
                        (rEnd >= eStart && rEnd <= eEnd) ||
                        (eStart >= rStart && eStart <= rEnd) ||
                        (eEnd >= rStart && eEnd <= rEnd))
                    {
                        overlapWith = (Row)r;

                        // A profile row colliding with a non-profile row gets a message naming the
                        // station's mapping, and the reverse case names the profile row. Two rows
                        // of the same kind fall through to the message listing both ranges.
                        if(row.IsProfileRow && !overlapWith.IsProfileRow)
                            throw new Exception(Resource.theselectedrange + " " +
                                                                       rStart + " - " +
                                                                       rEnd + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " "
                                                                       + ProtocolName + " " + displayName + Resource.mapping);

                        if (!row.IsProfileRow && overlapWith.IsProfileRow)
                            throw new Exception(Resource.theselectedrange +
                                                                        rStart + " - " +
                                                                        rEnd + " " + Resource.overlapswithanalreadyconfiguredrowintheprofile + r.Name + " " + Resource.of + " " + displayName + " " + ProtocolName + ".");
                        
                        throw new Exception(Resource.theselectedrange + " " +
                                                                        rStart + " - " +
                                                                        rEnd + " " + Resource.isoverlappedwithrange + " " + eStart + " - " + eEnd);
                    }
                }
            }
            return false;
        }    
     
        /// <summary>
        /// An input row can be mapped when the IEC 101 master data type list has entries for the
        /// matching output type: digital input against DIGITAL_OUTPUT, and analog input against
        /// ANALOG_OUTPUT. Any other basic type leaves n at 0 and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes basicType = mapFromRow.BasicType;
            int n = 0;
            if (basicType == BasicTypes.DIGITAL_INPUT)
            {
                n = IEC101MasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (basicType == BasicTypes.ANALOG_INPUT)
            {
                n = IEC101MasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return n > 0;
        }

        /// <summary>
        /// Sets the link address from the stored text of the parent's LAS. "0" gives the value 0,
        /// the range 0–0 and a disabled cell. "1" gives the value 1 and the range 0–254. "2" gives
        /// the value 1 and the range 0–65535. The last two are editable. For any other text no
        /// branch runs, and the parameter keeps its defaults with no range entry. The parent's
        /// Parameters must hold "LAS".
        /// </summary>
        private void changeParameterValue(Parameter param)
        {
            if (((Parameter)this.Parent.Parameters["LAS"]).XmlInnerText == "0")
            {
                // The chained assignment stores the same text in both the display value and the
                // stored value.
                param.CellValue = param.XmlInnerText = "0";
                param.DisplayList.Add(new TextBoxRange(0, 0)); 
                param.IsCellEnabled = false;
                
            }
            else if (((Parameter)this.Parent.Parameters["LAS"]).XmlInnerText == "1")
            {
                param.CellValue = param.XmlInnerText = "1";
                param.DisplayList.Add(new TextBoxRange(0, 254)); 
                param.IsCellEnabled = true;
                
            }
            else if (((Parameter)this.Parent.Parameters["LAS"]).XmlInnerText == "2")
            {
                param.CellValue = param.XmlInnerText = "1";
                param.DisplayList.Add(new TextBoxRange(0, 65535)); 
                param.IsCellEnabled = true;
            }
        }

        /// <summary>
        /// Groups the profile rows that can be auto-mapped by the display text of their ASDU
        /// parameter. A null selection means all children. Only ProfileRow elements that
        /// whetherDiaplayInAutoMapForm accepts for destStation are included. For example, three
        /// accepted rows with ASDU display texts A, B and A give two groups, the first holding two
        /// rows in selection order.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            if (selectedRows == null)
                selectedRows = this.ChildList;

            Dictionary<AutoMapItem, List<GenericObject>> dictionary = new Dictionary<AutoMapItem, List<GenericObject>>();

            foreach (GenericObject gObject in selectedRows)
            {
                if (gObject.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)gObject).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter param = (Parameter)gObject.Parameters["ASDU"];
                        bool found = false;
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> de in dictionary)
                        {
                            // Groups match on ASDU text alone. A later row with a different
                            // BasicType still joins the existing group, whose key keeps the
                            // BasicType of its first row.
                            if (de.Key.ProtocolType == param.CellValue)
                            {
                                found = true;
                                de.Value.Add(gObject);
                                break;
                            }
                        }
                        if (!found)
                        {
                            List<GenericObject> l = new List<GenericObject>();
                            l.Add(gObject);
                            // A new group's key is built from the ASDU display text and the
                            // BasicType of the row that opened the group.
                            AutoMapItem ami = new AutoMapItem(param.CellValue, ((Row)gObject).BasicType);
                            dictionary.Add(ami, l);
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Builds combo lists keyed by number. Entry 0 is the full IEC 101 master row data type
        /// list, and entry 4 is a False/True list stored as "0"/"1".
        /// </summary>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            Dictionary<int, ArrayList> dictionary = new Dictionary<int, ArrayList>();
            ArrayList al2 = new ArrayList();
            al2.Add(new ComboBoxRange("False", "0"));
            al2.Add(new ComboBoxRange("True", "1"));

            dictionary.Add(0, IEC101MasterRowDataType.GetRowDataTypeList());
            dictionary.Add(4, al2);
            return dictionary;
        }

        /// <summary>
        /// Checks a batch of rows, keyed by their numbers, against each other rather than against
        /// existing children. Each row is first checked against the upper bound of its ADDRESS
        /// range, then only against rows already passed, so each pair is compared once. The first
        /// problem throws with the offending key or keys; false is returned when none is found.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            Dictionary<int, Row> madeList = new Dictionary<int, Row>();

            foreach (KeyValuePair<int, Row> r in listObject)//move one by one
            {
                Parameter paramIOA = (Parameter)r.Value.Parameters["ADDRESS"];
                TextBoxRange tbxIOR = (TextBoxRange)paramIOA.DisplayList[0];
                Int64 rStart = Convert.ToInt64(paramIOA.XmlInnerText);
                Int64 rEnd = rStart + Convert.ToInt64(((Parameter)r.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                if (rEnd > tbxIOR.maxRange)
                {
                    throw new Exception(Resource.errorinrow + " " + r.Key + " : " + Resource.illegaladdress);
                }

                //iterate previous rows added
                foreach (KeyValuePair<int, Row> m in madeList)
                {
                    // Skips an entry that is the same Row object, so a row placed under two keys
                    // is not reported against itself.
                    if (m.Value == null || m.Value == r.Value)
                        continue;

                    if (((Parameter)m.Value.Parameters["ASDU"]).XmlInnerText == ((Parameter)r.Value.Parameters["ASDU"]).XmlInnerText)
                    {
                        Int64 eStart = Convert.ToInt64(((Parameter)m.Value.Parameters["ADDRESS"]).XmlInnerText);
                        Int64 eEnd = eStart + Convert.ToInt64(((Parameter)m.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        // The same inclusive intersection test as the single-row overlap check,
                        // limited to rows with the same ASDU text.
                        if ((rStart >= eStart && rStart <= eEnd) ||
                            (rEnd >= eStart && rEnd <= eEnd) ||
                            (eStart >= rStart && eStart <= rEnd) ||
                            (eEnd >= rStart && eEnd <= rEnd))
                        {
                            // The message names the current row's key first, then the earlier
                            // row's key.
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + r.Key + "," + m.Key);
                        }
                    }
                }

                // Adding a row only after its checks means each row is compared only with rows
                // that came before it.
                madeList.Add(r.Key, r.Value);
            }

            return false;
        }

        /// <summary>
        /// For each mapped row, finds a worksheet row with the same ASDU text, the same ADDRESS and
        /// the same NPOINTS. It copies that row's DBAND, SELREQ and Comments into the mapped row
        /// and returns all mapped rows updated this way. A worksheet row with the same start but
        /// another count is not used: mapped address 10 with 4 points matches worksheet 10 with 4
        /// points, not 10 with 5.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList updatedRows = new ArrayList();
            // This copies the list reference, not the list, so the removals below also shrink
            // excelRows. A matched worksheet row therefore cannot match a later mapped row.
            excelRowsToUpdate = excelRows;

            foreach (Row mapped in mappedRows)
            {
                Int64 mStart = Convert.ToInt64(((Parameter)mapped.Parameters["ADDRESS"]).XmlInnerText);
                Int64 mCount = Convert.ToInt64(((Parameter)mapped.Parameters["NPOINTS"]).XmlInnerText);

                foreach (Row excel in excelRows)
                {
                    if (((Parameter)excel.Parameters["ASDU"]).XmlInnerText == ((Parameter)mapped.Parameters["ASDU"]).XmlInnerText)
                    {
                        Int64 exStart = Convert.ToInt64(((Parameter)excel.Parameters["ADDRESS"]).XmlInnerText);
                        Int64 exCount = Convert.ToInt64(((Parameter)excel.Parameters["NPOINTS"]).XmlInnerText);

                        //must have same address
                        if (mStart == exStart)
                        {
                            // DBAND and Comments take the worksheet text as both display and
                            // stored value. SELREQ's display text is derived from its new stored
                            // value through GetDisplayValue.
                            if (mCount == exCount)
                            {
                                ((Parameter)mapped.Parameters["DBAND"]).XmlInnerText = ((Parameter)mapped.Parameters["DBAND"]).CellValue = ((Parameter)excel.Parameters["DBAND"]).XmlInnerText;
                                ((Parameter)mapped.Parameters["SELREQ"]).XmlInnerText = ((Parameter)excel.Parameters["SELREQ"]).XmlInnerText;
                                ((Parameter)mapped.Parameters["SELREQ"]).CellValue = ((Parameter)mapped.Parameters["SELREQ"]).GetDisplayValue(((Parameter)mapped.Parameters["SELREQ"]).XmlInnerText);
                                ((Parameter)mapped.Parameters["Comments"]).XmlInnerText = ((Parameter)mapped.Parameters["Comments"]).CellValue = ((Parameter)excel.Parameters["Comments"]).XmlInnerText;
                                updatedRows.Add(mapped);
                                // The inner foreach enumerates the same list that Remove shrinks.
                                // The break right after stops that enumeration before it would
                                // throw, and the next mapped row starts a new one.
                                excelRowsToUpdate.Remove(excel);
                                break;
                            }
                        }
                    }
                }
            }
            return updatedRows;
        }
    }
}
