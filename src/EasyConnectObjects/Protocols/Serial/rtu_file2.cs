using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Static lookups keyed by the display strings below, so every method here switches on the same
    /// text a user picks in a combo box.
    /// </summary>
    internal class ProcomeMasterRowDataType
    {
        /// <summary>
        /// These strings are both display text and switch keys; the station's overlap checks
        /// compare ASDU values against the literals "Measurands I" and "Measurands II", so renaming
        /// Measurands_I or Measurands_II would make those rows take the multi-point span path.
        /// </summary>
        internal const string TimeTaggedMessage = "Time Tagged Message";
        internal const string TimeTaggedMessageWithRT = "Time Tagged Message With Relative Time";
        internal const string Measurands_I = "Measurands I";
        internal const string TimeTaggedMeasurandsWithRT = "Time Tagged Measurands With Relative Time";
        internal const string Measurands_II = "Measurands II";
        internal const string WriteGeneralCommands = "Write general commands";
        internal const string WriteDigitalOutput = "Writing Digital Outputs";
        internal const string ControlCommands = "Control Commands";

        /// <summary>
        /// Returns the numeric code as a string, e.g. Measurands II gives "6" and Control Commands
        /// gives "12". The codes are not contiguous: 5 and 8 to 10 are never produced. Any string
        /// not among the eight constants, including null or an empty string, throws an Exception.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {

            // The -1 start value is never returned, because every non-matching input reaches the
            // default case and throws.
            int value = -1;
            switch (rowDataType)
            {
                case TimeTaggedMessage:
                    value = 1;
                    break;
                case TimeTaggedMessageWithRT:
                    value = 2;
                    break;
                case Measurands_I:
                    value = 3;
                    break;
                case TimeTaggedMeasurandsWithRT:
                    value = 4;
                    break;
                case Measurands_II:
                    value = 6;
                    break;
                case WriteGeneralCommands:
                    value = 7;
                    break;
                case WriteDigitalOutput:
                    value = 11;
                    break;
                case ControlCommands:
                    value = 12;
                    break;
                default:
                    // The message is assembled from localized resource strings and the protocol's
                    // display name, with the offending value in quotes.
                    throw new Exception(Resource.configured + "'" + rowDataType + "'" + Resource.valuein + " " +
                        GlobalData.ProtocolList.getProtocolName("PROCOME_Master") +
                        " " + Resource.isnotdefined);
            }

            return value.ToString();
        }

        /// <summary>
        /// Groups the eight types into three basic types: the two time tagged message types are
        /// digital inputs, the three measurand types are analog inputs, and the three write or
        /// control types are digital outputs. Unknown input throws instead of returning a default.
        /// </summary>
        internal static GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            GlobalData.BasicTypes basicType;
            switch (rowDataType)
            {
                case TimeTaggedMessage:
                case TimeTaggedMessageWithRT:
                    basicType = GlobalData.BasicTypes.DIGITAL_INPUT;
                    break;
                case Measurands_I:
                case TimeTaggedMeasurandsWithRT:
                case Measurands_II:
                    basicType = GlobalData.BasicTypes.ANALOG_INPUT;
                    break;
                case WriteGeneralCommands:
                case WriteDigitalOutput:
                case ControlCommands:
                    basicType = GlobalData.BasicTypes.DIGITAL_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " +
                        GlobalData.ProtocolList.getProtocolName("PROCOME_Master"));
            }

            return basicType;
        }

        /// <summary>
        /// Lists all eight types in declaration order. A new ArrayList is built on each call, so a
        /// caller may change the returned list without affecting later calls.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList (new GlobalData.ComboBoxRange[]
                                                    {
                                                        new GlobalData.ComboBoxRange(TimeTaggedMessage),
                                                        new GlobalData.ComboBoxRange(TimeTaggedMessageWithRT),
                                                        new GlobalData.ComboBoxRange(Measurands_I),
                                                        new GlobalData.ComboBoxRange(TimeTaggedMeasurandsWithRT),
                                                        new GlobalData.ComboBoxRange(Measurands_II),
                                                        new GlobalData.ComboBoxRange(WriteGeneralCommands),
                                                        new GlobalData.ComboBoxRange(WriteDigitalOutput),
                                                        new GlobalData.ComboBoxRange(ControlCommands)
                                                    });
        }


        /// <summary>
        /// Returns only the types that GetBasicType maps to the given basic type, which keeps the
        /// two methods consistent. Any basic type other than these three yields an empty list
        /// rather than an exception.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(GlobalData.BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();

            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(WriteGeneralCommands));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(WriteDigitalOutput));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(ControlCommands));
                    break;

                case GlobalData.BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(Measurands_I));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(TimeTaggedMeasurandsWithRT));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(Measurands_II));
                    break;

                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(TimeTaggedMessage));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(TimeTaggedMessageWithRT));
                    break;
            }

            return rowDataTypeList;
        }
    }

    /// <summary>
    /// Master node for PROCOME, holding the node parameters and the data rows placed under it in
    /// ChildList.
    /// </summary>
    internal class ProcomeMasterStation : Station
    {
        /// <summary>
        /// Heading texts double as dictionary keys in both rowColIndexTable and Parameters, so each
        /// must stay distinct from every parameter key.
        /// </summary>
        private const string HeadingNodeParameters = "Node Parameters";
        private const string HeadingPollingParameters = "Polling Parameters";
        private const string HeadingInterrogationAndTimeSync = "Interrogation and Time Synchronization";

        /// <summary>
        /// Maps each parameter key, headings included, to its row position in the parameter grid;
        /// InitializeParameters reads RowColIndex from here for every parameter.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Registers the new station in the parent's ChildList before any parameters exist.
        /// InitRowColIndexTable must run before InitializeParameters, because each parameter
        /// indexes the table and a missing key would throw KeyNotFoundException.
        /// </summary>
        public ProcomeMasterStation(GenericObject parent, uint stationNo)
        {
            this.ElementType = GlobalData.ElementType.MasterStation;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("PROCOME_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("PROCOME_Master");

            string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            // The element key is built from the parent's device ID together with this element and
            // protocol type.
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
            this.StationNo = stationNo;
            // The default name comes from the station number, e.g. station 3 becomes "Node_3", and
            // is also used as the display name.
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Post-increment gives the order: Node Parameters heading 0, LA 1, ASDUA 2, DIAGPTEVNT 3,
        /// STATCHNGEVNT 4, Polling heading 5, C1PD 6, C2PD 7, Interrogation heading 8, EOI 9, OAM
        /// 10, CSI 11, GII 12, ICTL 13. Each heading therefore sits just above its group, and
        /// inserting a key shifts every later index.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();

            int rowIndex = 0;
            
            this.rowColIndexTable.Add(HeadingNodeParameters, rowIndex++);
            this.rowColIndexTable.Add("LA", rowIndex++);
            this.rowColIndexTable.Add("ASDUA", rowIndex++);
            this.rowColIndexTable.Add("DIAGPTEVNT", rowIndex++);
            this.rowColIndexTable.Add("STATCHNGEVNT", rowIndex++);     /* Event on Quality change */


            this.rowColIndexTable.Add(HeadingPollingParameters, rowIndex++);
            this.rowColIndexTable.Add("C1PD", rowIndex++);
            this.rowColIndexTable.Add("C2PD", rowIndex++);

            this.rowColIndexTable.Add(HeadingInterrogationAndTimeSync, rowIndex++);
            this.rowColIndexTable.Add("EOI", rowIndex++);
            this.rowColIndexTable.Add("OAM", rowIndex++);
            this.rowColIndexTable.Add("CSI", rowIndex++);             /* Clock Synchronization Interval */
            this.rowColIndexTable.Add("GII", rowIndex++);             /* General Interrogation Interval */
            this.rowColIndexTable.Add("ICTL", rowIndex++);            /* Interrogation Control Interval */

            // Unlike every other key, these two get -1 instead of a grid position.
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);        /* Node State, to see whether the node is intially online or offline */
        }

        /// <summary>
        /// Creates a single diagnostic row, saves it under this station with the next row number,
        /// and returns it as the only default row.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> defaultRows = new List<Row>();
            Row row = new ProcomeMasterRow(this, true, GlobalData.RowType.DIAGNOSTIC, true);
            row.Save(this, this.GetNextRowNo(true), false);

            defaultRows.Add(row);

            return defaultRows;
        }

        /// <summary>
        /// Builds every node parameter. CellValue holds the text shown in the grid and XmlInnerText
        /// the stored value; DisplayList holds either a numeric range for text boxes or text/value
        /// pairs for combo boxes. XML numbering follows the order of the regions below, not the
        /// grid order: NODENO is P1, NSTATE P2, LA P3 and so on up to ICTL P13. Adding a parameter
        /// in the middle renumbers all the ones after it.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0;

			#region Node Number
            param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number is stored from StationNo, while its grid cell stays empty and
            // disabled.
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            // XmlIndex takes the value before the increment and XmlNodeName the value after it, so
            // the first parameter gets XmlIndex 0 and node name "P1", and the third gets XmlIndex
            // 2 and "P3".
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Node State
            param = new Parameter();
            param.Key = "NSTATE";
            // Node state is fixed at "1" in both the cell and the XML, and the cell is disabled.
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Link Address
            param = new Parameter();
            param.Key = "LA";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Link Address accepts 0 to 255, with default 1.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region ASDU Address
            param = new Parameter();
            param.Key = "ASDUA";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Enable Diagnostic Point Event
            param = new Parameter();
            param.Key = "DIAGPTEVNT";
            // For combo boxes the cell holds the display text and the XML holds the paired value:
            // "False" is stored as "0". Defaults must keep the two sides of the same ComboBoxRange
            // pair, or the grid and the saved value disagree.
            param.CellValue = "False";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Event on Quality Change
            param = new Parameter();
            param.Key = "STATCHNGEVNT";
            // The default display "External triggered only" pairs with the stored "0", and
            // "Generate Internal Event" with "1".
            param.CellValue = "External triggered only";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Generate Internal Event", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("External triggered only", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Class 1 Poll Delays
            param = new Parameter();
            param.Key = "C1PD";
            param.CellValue = "0";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is the largest unsigned 32-bit value; the grid text
            // matches this range.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class 1 Poll Delay (0–4294967295 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Class 2 Poll Delays
            param = new Parameter();
            param.Key = "C2PD";
            // Class 2 polling defaults to 500 msec, while Class 1 defaults to 0.
            param.CellValue = "500";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class 2 Poll Delay (0–4294967295 msec)";
            param.XmlInnerText = "500";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region EOI Action Mask
            param = new Parameter();
            param.Key = "EOI";
            // The EOI mask offers the values 0 to 7, each shown as its own number, and defaults to
            // 3; OAM below uses the same list and default.
            param.CellValue = "3";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("0", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("3", "3"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4", "4"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("5", "5"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("6", "6"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("7", "7"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "EOI Action Mask";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Online Action Mask
            param = new Parameter();
            param.Key = "OAM";
            param.CellValue = "3";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("0", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("3", "3"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4", "4"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("5", "5"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("6", "6"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("7", "7"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Online Action Mask";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region CSI
            param = new Parameter();
            param.Key = "CSI";
            param.CellValue = "10";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // CSI and GII share the range 0 to 71582 in minutes, with defaults of 10 and 5.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Synchronization Interval (0-71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region GII
            param = new Parameter();
            param.Key = "GII";
            param.CellValue = "5";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Interval (0-71582 min)"; 
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region ICTL
            param = new Parameter();
            param.Key = "ICTL";
            param.CellValue = "10";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // ICTL is measured in seconds, not minutes, with range 0 to 65535 and default 10.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Interrogation Control Interval (0-65535 sec)"; 
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Node Parameters
            // Heading rows carry no value. XmlIndex -1 and an empty XmlNodeName mark them as
            // having no XML output, and IsHeading with a disabled cell makes them labels in the
            // grid. They are added after the data parameters but take their grid rows from the
            // index table.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingNodeParameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[HeadingNodeParameters];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingNodeParameters;

            this.Parameters.Add(HeadingNodeParameters, param);
            #endregion

            #region Polling Parameters
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingPollingParameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[HeadingPollingParameters];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingPollingParameters;

            this.Parameters.Add(HeadingPollingParameters, param);
            #endregion

            #region Interrogation And Time Sync Parameters
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingInterrogationAndTimeSync;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[HeadingInterrogationAndTimeSync];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingInterrogationAndTimeSync;

            this.Parameters.Add(HeadingInterrogationAndTimeSync, param);
            #endregion
        }



        /// <summary>
        /// No node parameter depends on another, so the changed list is always empty. The new
        /// stored value is written to XmlInnerText and its display text to CellValue, and the
        /// method always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;

            Parameter asdu = (Parameter)row.Parameters["ASDU"];

            Parameter param = (Parameter)row.Parameters["Start"];
            GlobalData.TextBoxRange item = (GlobalData.TextBoxRange)param.DisplayList[0];
            long start = Convert.ToInt64(param.XmlInnerText);
            
            long newEnd = start;

            if (asdu.XmlInnerText != "Measurands I" && asdu.XmlInnerText != "Measurands II")
            {
                newEnd = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            long ft = Convert.ToInt64(((Parameter)row.Parameters["FT"]).XmlInnerText);

            if (newEnd > item.maxRange)
                throw new Exception(Resource.theselectedrangeexceedsthemaximumrange);

            // ChildList can hold objects other than rows, so only Row instances are compared.
            foreach (GenericObject childRow in this.ChildList)
            {
                if (childRow is Row)
                {
                    // Spans only clash when both ASDU and FT match; the same addresses under a
                    // different ASDU or FT are allowed.
                    if (((Parameter)childRow.Parameters["ASDU"]).XmlInnerText == ((Parameter)row.Parameters["ASDU"]).XmlInnerText &&
                        ((Parameter)childRow.Parameters["FT"]).XmlInnerText == ((Parameter)row.Parameters["FT"]).XmlInnerText)
                    {
                        // When an existing row is being edited, it is skipped so it is not
                        // reported as overlapping itself. A row with an empty key is compared
                        // against all rows.
                        if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == childRow.Elementkey)
                            continue;

                        long childRowStart = Convert.ToInt64(((Parameter)childRow.Parameters["Start"]).XmlInnerText);
                        long childRowEnd = childRowStart;

                        if (((Parameter)childRow.Parameters["ASDU"]).XmlInnerText != "Measurands I" && ((Parameter)childRow.Parameters["ASDU"]).XmlInnerText != "Measurands II")
                        {
                            childRowEnd = childRowStart + Convert.ToInt64(((Parameter)childRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        }

                        // These four tests detect any intersection of two inclusive spans,
                        // including one span lying inside the other. For example, 10 to 14 against
                        // 12 to 20 matches on the second test because 14 falls in 12 to 20.
                        if ((start >= childRowStart && start <= childRowEnd) ||
                            (newEnd >= childRowStart && newEnd <= childRowEnd) ||
                            (childRowStart >= start && childRowStart <= newEnd) ||
                            (childRowEnd >= start && childRowEnd <= newEnd))
                        {
                            overlapWith = (Row)childRow;

                            // The message depends on which side is a profile row: a profile row
                            // against a mapping row, a mapping row against a profile row (naming
                            // that profile), or two rows of the same kind.
                            if (row.IsProfileRow && !overlapWith.IsProfileRow)
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe +
                                    " " + ProtocolName + " " + Name + " " + Resource.mapping);
                            else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile +
                                    " " + childRow.Name + " " + Resource.of + " " + Name + " " + ProtocolName + ".");
                            else
                                throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                        }
                    }
                }
            }

            return false;
        }

        public override bool CanMap(Row mapFromRow)
        {
            GlobalData.BasicTypes basicType = mapFromRow.BasicType;

            int matchedParamList = 0;
            
            return (matchedParamList > 0);
        }

        /// <summary>
        /// Groups the profile rows that whetherDiaplayInAutoMapForm accepts for the destination
        /// station by their ASDU display text. Each group's key holds that text and the basic type
        /// of the first row that created the group; later rows join by text alone, whatever their
        /// basic type. Rows of any other element type are ignored.
        /// </summary>
        public override Dictionary<GlobalData.AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<GlobalData.AutoMapItem, List<GenericObject>> sourceList = new Dictionary<GlobalData.AutoMapItem, List<GenericObject>>();

            #region To select the ChildList By defalut if no selectedRows are passed
            // A null selection means every child of this station is considered.
            if (selectedRows == null)
                selectedRows = this.ChildList;
            #endregion

            foreach (GenericObject row in selectedRows)
            {
                if (row.ElementType == GlobalData.ElementType.ProfileRow)
                {
                    if (((Row)row).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter asdu = (Parameter)row.Parameters["ASDU"];

                        bool isListExist = false;

                        // The keys are AutoMapItem objects, so an existing group is found by
                        // scanning and comparing ProtocolType with the ASDU text rather than by
                        // dictionary lookup.
                        foreach (KeyValuePair<GlobalData.AutoMapItem, List<GenericObject>> item in sourceList)
                        {
                            if (item.Key.ProtocolType == asdu.CellValue)
                            {
                                isListExist = true;
                                item.Value.Add(row);
                                break;
                            }
                        }

                        if (!isListExist)
                        {
                            List<GenericObject> list = new List<GenericObject>();
                            list.Add(row);

                            GlobalData.AutoMapItem item = new GlobalData.AutoMapItem(asdu.CellValue, ((Row)row).BasicType);

                            sourceList.Add(item, list);
                        }
                    }
                }
            }

            return sourceList;
        }

        /// <summary>
        /// Key 0 gets the full list of row data types and key 5 the Enable/Disable pair, stored as
        /// "1" and "0".
        /// </summary>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            Dictionary<int, ArrayList> allComboBoxValues = new Dictionary<int, ArrayList>();

            ArrayList pollingMethodList = new ArrayList();
            pollingMethodList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            pollingMethodList.Add(new GlobalData.ComboBoxRange("Disable", "0"));

            allComboBoxValues.Add(0, ProcomeMasterRowDataType.GetRowDataTypeList());
            allComboBoxValues.Add(5, pollingMethodList);
            return allComboBoxValues;
        }

        /// <summary>
        /// Batch overlap check for worksheet rows keyed by worksheet row number. Each row is
        /// compared only with rows already checked, so every pair is tested once, and the error
        /// names both row numbers. Span rules match the single-row overload. The method returns
        /// false when all rows pass and throws otherwise.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            Dictionary<int, Row> storedRows = new Dictionary<int, Row>();

            foreach(KeyValuePair<int, Row> pair in listObject)
            {
                Parameter asdu = (Parameter)pair.Value.Parameters["ASDU"];

                Parameter param = (Parameter)pair.Value.Parameters["Start"];
                GlobalData.TextBoxRange item = (GlobalData.TextBoxRange)param.DisplayList[0];
                long start = Convert.ToInt64(param.XmlInnerText);
                
                long newEnd = start;

                if (asdu.XmlInnerText != "Measurands I" && asdu.XmlInnerText != "Measurands II")
                {
                    newEnd = start + Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;
                }

                long ft = Convert.ToInt64(((Parameter)pair.Value.Parameters["FT"]).XmlInnerText);

                // The error names the worksheet row whose span runs past the Start range maximum.
                if (newEnd > item.maxRange)
                    throw new Exception(Resource.errorinrow + " " + pair.Key + " : Illegal Address");

                foreach (KeyValuePair<int, Row> storedRow in storedRows)
                {
                    // A null entry, or the same Row object stored under two keys, is skipped.
                    if (storedRow.Value == null || storedRow.Value == pair.Value)
                        continue;

                    if(((Parameter)storedRow.Value.Parameters["ASDU"]).XmlInnerText == ((Parameter)pair.Value.Parameters["ASDU"]).XmlInnerText &&
                            ((Parameter)storedRow.Value.Parameters["FT"]).XmlInnerText == ((Parameter)pair.Value.Parameters["FT"]).XmlInnerText)
                    {
                        long childRowStart = Convert.ToInt64(((Parameter)storedRow.Value.Parameters["Start"]).XmlInnerText);
                        long childRowEnd = childRowStart;

                        if (((Parameter)storedRow.Value.Parameters["ASDU"]).XmlInnerText != "Measurands I" && ((Parameter)storedRow.Value.Parameters["ASDU"]).XmlInnerText != "Measurands II")
                        {
                            childRowEnd = childRowStart + Convert.ToInt64(((Parameter)storedRow.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        }

                        if ((start >= childRowStart && start <= childRowEnd) ||
                            (newEnd >= childRowStart && newEnd <= childRowEnd) ||
                            (childRowStart >= start && childRowStart <= newEnd) ||
                            (childRowEnd >= start && childRowEnd <= newEnd))
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + pair.Key + "," + (storedRow.Key));
                    }
                }

                // Storing the row only after its checks keeps it from being compared with itself
                // and lets later rows be checked against it. Keys come from a Dictionary, so Add
                // cannot meet a duplicate.
                storedRows.Add(pair.Key, pair.Value);
            }

            return false; //All ok
        }

        /// <summary>
        /// For each mapped row, finds the worksheet row with the same ASDU, FT, Start and NPOINTS
        /// and copies its DBAND, SELREQ, INDEX and Cmts onto the mapped row. Unlike the overlap
        /// checks, NPOINTS must match here even for Measurands rows. excelRowsToUpdate is the same
        /// list object as excelRows, so matched worksheet rows are removed from the caller's list
        /// too, leaving only unmatched rows. The returned list holds each mapped row that was
        /// updated.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList updatedRows = new ArrayList();
            excelRowsToUpdate = excelRows;

            foreach (Row mappedRow in mappedRows)
            {
                long start = Convert.ToInt64(((Parameter)mappedRow.Parameters["Start"]).XmlInnerText);
                long nPoints = Convert.ToInt64(((Parameter)mappedRow.Parameters["NPOINTS"]).XmlInnerText);

                foreach (Row row in excelRows)
                {
                    if (((Parameter)row.Parameters["ASDU"]).XmlInnerText == ((Parameter)mappedRow.Parameters["ASDU"]).XmlInnerText &&
                        ((Parameter)row.Parameters["FT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["FT"]).XmlInnerText)
                    {
                        long rowStart = Convert.ToInt64(((Parameter)row.Parameters["Start"]).XmlInnerText);
                        long rowNPoints = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);

                        // Both the start address and the point count must match; for example,
                        // Start 10 with 5 points does not match Start 10 with 6 points.
                        if (start == rowStart && nPoints == rowNPoints)
                        {
                            ((Parameter)mappedRow.Parameters["DBAND"]).XmlInnerText = ((Parameter)mappedRow.Parameters["DBAND"]).CellValue = ((Parameter)row.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)row.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SELREQ"]).CellValue = ((Parameter)mappedRow.Parameters["SELREQ"]).GetDisplayValue(((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["INDEX"]).XmlInnerText = ((Parameter)mappedRow.Parameters["INDEX"]).CellValue = ((Parameter)row.Parameters["INDEX"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["Cmts"]).XmlInnerText = ((Parameter)mappedRow.Parameters["Cmts"]).CellValue = ((Parameter)row.Parameters["Cmts"]).XmlInnerText;

                            // DBAND, INDEX and Cmts copy the raw value into both the stored and
                            // displayed fields, while SELREQ's display text is looked up with
                            // GetDisplayValue.
                            updatedRows.Add(mappedRow);
                            // Removing from the list while it is being enumerated is only allowed
                            // because the break below leaves the loop at once; continuing would
                            // make the enumerator throw InvalidOperationException.
                            excelRowsToUpdate.Remove(row);
                            break;
                        }
                    }
                }
            }

            return updatedRows;
        }
    }
}
