/*
 * Defines the row data types an IO board master station accepts and the station object that owns
 * such rows. The type class maps each type string to a numeric code and a basic type category, and
 * builds combo box lists of types, either all of them or only those of one basic type. The
 * station's constructor fills rowColIndexTable first and then creates the five station parameters,
 * which read their indexes from that table. ModifyParameter ties EVBUF to EVBSZ and TSFORMAT.
 * IsRowOverlapped compares address ranges among sibling rows, and GetSourceProtocolTypes groups
 * profile rows by type for auto mapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// The constants serve two purposes. They are the display text of the type combo boxes, and
    /// they are the values that rows keep in their "OT" parameter, which IsRowOverlapped compares
    /// against these same constants.
    /// </summary>
    class IOBoardMasterRowDataType
    {
        internal const string Digital_Input_Single_Indication = "Digital Input, Single Indication";
        internal const string Digital_Input_Double_Indication = "Digital Input, Double Indication";
        internal const string Digital_Measured_Value_8_bits = "Digital Measured Value, 8 bits";
        internal const string Digital_Measured_Value_16_bits = "Digital Measured Value, 16 bits";
        internal const string Digital_Output_Single_Command = "Digital Output, Single Command";
        internal const string Digital_Output_Double_Command = "Digital Output, Double Command";
        internal const string Analog_Output_8_bit = "Analog Output, 8-bit";
        internal const string Analog_Input_32_bit = "Analog Input, 32-bit";

        /// <summary>
        /// Maps the eight type strings to the codes "1" through "8", in declaration order; for
        /// example "Analog Output, 8-bit" gives "7". Any other string reaches the default branch
        /// and throws with the protocol name, so the initial -1 is never returned.
        /// </summary>
        internal static string GetGpcNumber(string objectType)
        {
            int gpcNo = -1;
            switch (objectType)
            {
                case Digital_Input_Single_Indication:
                    gpcNo = 1;
                    break;
                case Digital_Input_Double_Indication:
                    gpcNo = 2;
                    break;
                case Digital_Measured_Value_8_bits:
                    gpcNo = 3;
                    break;
                case Digital_Measured_Value_16_bits:
                    gpcNo = 4;
                    break;
                case Digital_Output_Single_Command:
                    gpcNo = 5;
                    break;
                case Digital_Output_Double_Command:
                    gpcNo = 6;
                    break;
                case Analog_Output_8_bit:
                    gpcNo = 7;
                    break;
                case Analog_Input_32_bit:
                    gpcNo = 8;
                    break;
                default:
                    throw new Exception(Resource.configured + " '" + objectType + "' " + Resource.valuein + ProtocolList.getProtocolName("IOBoard_Master") + " " + Resource.isnotdefined);
            }

            return gpcNo.ToString();
        }

        /// <summary>
        /// Sorts the types into categories. The single and double indications are DIGITAL_INPUT.
        /// Both measured values and the 32-bit analog input are ANALOG_INPUT. Both commands are
        /// DIGITAL_OUTPUT, and the 8-bit analog output is ANALOG_OUTPUT. An unknown string throws
        /// instead of returning the default enum value.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType = default(BasicTypes);
            switch (rowDataType)
            {
                case Digital_Input_Single_Indication:
                case Digital_Input_Double_Indication:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case Digital_Measured_Value_8_bits:
                case Digital_Measured_Value_16_bits:
                case Analog_Input_32_bit:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case Digital_Output_Single_Command:
                case Digital_Output_Double_Command:
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case Analog_Output_8_bit:
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypeforot + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("IOBoard_Master"));
            }

            return basicType;
        }

        /// <summary>
        /// Lists the types in the same order as their GetGpcNumber codes. A new ArrayList is built
        /// on each call, so a caller can change it without affecting later calls.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            ArrayList objectTypes = new ArrayList() { 
                new ComboBoxRange(Digital_Input_Single_Indication),
                new ComboBoxRange(Digital_Input_Double_Indication),
                new ComboBoxRange(Digital_Measured_Value_8_bits),
                new ComboBoxRange(Digital_Measured_Value_16_bits),
                new ComboBoxRange(Digital_Output_Single_Command),
                new ComboBoxRange( Digital_Output_Double_Command),
                new ComboBoxRange(Analog_Output_8_bit),
                new ComboBoxRange(Analog_Input_32_bit)
            };

            return objectTypes;
        }

        /// <summary>
        /// Returns only the types whose GetBasicType result equals basicType. A basic type without
        /// a case here yields an empty list, and CanMap relies on that count.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList objectTypes = new ArrayList();

            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    objectTypes.Add(new ComboBoxRange(Digital_Output_Single_Command));
                    objectTypes.Add(new ComboBoxRange(Digital_Output_Double_Command));
                    break;

                case BasicTypes.ANALOG_INPUT:
                    objectTypes.Add(new ComboBoxRange(Digital_Measured_Value_8_bits));
                    objectTypes.Add(new ComboBoxRange(Digital_Measured_Value_16_bits));
                    objectTypes.Add(new ComboBoxRange(Analog_Input_32_bit));
                    break;

                case BasicTypes.DIGITAL_INPUT:
                    objectTypes.Add(new ComboBoxRange(Digital_Input_Single_Indication));
                    objectTypes.Add(new ComboBoxRange(Digital_Input_Double_Indication));
                    break;

                case BasicTypes.ANALOG_OUTPUT:
                    objectTypes.Add(new ComboBoxRange(Analog_Output_8_bit));
                    break;
            }
            return objectTypes;
        }
    }

    class IOBoardMasterStation : Station
    {
        /// <summary>
        /// Maps each parameter key to the index written into Parameter.RowColIndex. NODENO and
        /// NSTATE are stored as -1.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// The key is derived from the parent's device ID, and the station adds itself to the
        /// parent's ChildList. InitRowColIndexTable must run before InitializeParameters, because
        /// every parameter reads its index from the table and would fail if the table were still
        /// null.
        /// </summary>
        public IOBoardMasterStation(GenericObject parent, uint stationNo)
        {
            this.ElementType = ElementType.MasterStation;
            this.ProtocolType = ProtocolList.getProtocol("IOBoard_Master");
            this.ProtocolName = ProtocolList.getProtocolName("IOBoard_Master");
            string channelID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, channelID);
            this.StationNo = stationNo;
            // Station 3, for example, gets the name and display name "Node_3".
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);

            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// index++ gives 0, 1 and 2 to EVBUF, EVBSZ and TSFORMAT in that order. The two fixed node
        /// entries get -1.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            this.rowColIndexTable.Add("EVBUF", index++);
            this.rowColIndexTable.Add("EVBSZ", index++);
            this.rowColIndexTable.Add("TSFORMAT", index++);
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
        }

        /// <summary>
        /// Creates five parameters with XmlIndex 0 to 4 and node names P1 to P5. CellValue holds
        /// the text shown in the grid and XmlInnerText holds the stored value; each combo entry
        /// pairs the two, as in "SOE" with "2".
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter p;

            p = new Parameter();
            p.Key = "NODENO";
            // The shown cell is empty, while the stored value carries the station number.
            p.CellValue = String.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Node Number";
            p.XmlInnerText = StationNo.ToString();
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = this.rowColIndexTable[p.Key];

            p.XmlIndex = 0;
            p.XmlNodeName = "P1";

            this.Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "NSTATE";
            p.CellValue = "1";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Node State";
            p.XmlInnerText = "1";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = this.rowColIndexTable[p.Key];

            p.XmlIndex = 1;
            p.XmlNodeName = "P2";

            this.Parameters.Add(p.Key, p);

            // Stored values 0, 1 and 2 stand for Disable, Most Recent and SOE. The default of 0
            // matches EVBSZ and TSFORMAT starting disabled below.
            p = new Parameter();
            p.Key = "EVBUF";
            p.CellValue = "Disable";
            p.DisplayControl = GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            p.DisplayList.Add(new ComboBoxRange("Most Recent", "1"));
            p.DisplayList.Add(new ComboBoxRange("SOE", "2"));

            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Event Buffering";
            p.XmlInnerText = "0";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = this.rowColIndexTable[p.Key];

            p.XmlIndex = 2;
            p.XmlNodeName = "P3";

            this.Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "EVBSZ";
            p.CellValue = "100";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range 1 to 1024 agrees with the header text, and the default is 100.
            p.DisplayList.Add(new TextBoxRange(1, 1024));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Event Buffer Size (1 – 1024)";
            p.XmlInnerText = "100";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = this.rowColIndexTable[p.Key];

            p.XmlIndex = 3;
            p.XmlNodeName = "P4";

            this.Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "TSFORMAT";
            // A stored "0" is shown as "54-byte" and a stored "1" as "26-byte".
            p.CellValue = "54-byte";
            p.DisplayControl = GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("54-byte", "0"));
            p.DisplayList.Add(new ComboBoxRange("26-byte", "1"));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Event Time-stamp Format";
            p.XmlInnerText = "0";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = this.rowColIndexTable[p.Key];

            p.XmlIndex = 4;
            p.XmlNodeName = "P5";

            this.Parameters.Add(p.Key, p);
        }

        /// <summary>
        /// The new stored value is written first, and its display text comes from the parameter's
        /// own list. Only EVBUF affects other parameters: EVBSZ and TSFORMAT are enabled for "1" or
        /// "2". For "0" outside LOAD mode, both are reset to 100 and 54-byte. During LOAD, the
        /// loaded values are kept. Both parameters are reported as changed whenever EVBUF changes,
        /// even if their values stay the same. The method returns true in every case.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "EVBUF")
            {
                Parameter p = (Parameter)this.Parameters["EVBSZ"];
                Parameter p2 = (Parameter)this.Parameters["TSFORMAT"];
                p.IsCellEnabled = p2.IsCellEnabled = (newXmlValue == "1" || newXmlValue == "2") ? true : false;

                if (p.IsCellEnabled == false && mode != UpdateType.LOAD)
                {
                    p.XmlInnerText = "100";
                    p.CellValue = "100";
                    p2.XmlInnerText = "0";
                    p2.CellValue = "54-byte";
                }
                changedParamList.Add(p);
                changedParamList.Add(p2);
            }

            return true;
        }

        /// <summary>
        /// This station creates no default rows, so the list is always empty.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rowsAdded = new List<Row>();

            return rowsAdded;
        }

        /// <summary>
        /// A row covers Start through Start + NPOINTS × elementSize − 1. Double types count 2 per
        /// point, the 16-bit measured value counts 16, the 8-bit types count 8, and all others
        /// count 1. For example, Start 10 with 3 points of 16 bits covers 10 to 57. An overlap is
        /// reported by throwing, so the method returns false or throws and never returns true.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;

            Parameter p = (Parameter)row.Parameters["Start"];
            Parameter q = (Parameter)row.Parameters["NPOINTS"];
            string existingRowType = ((Parameter)row.Parameters["OT"]).XmlInnerText;

            int elementSize = 1;
            if (existingRowType == IOBoardMasterRowDataType.Digital_Input_Double_Indication || existingRowType == IOBoardMasterRowDataType.Digital_Output_Double_Command)
                elementSize = 2;

            if (existingRowType == IOBoardMasterRowDataType.Digital_Measured_Value_16_bits)
                elementSize = 16;

            if (existingRowType == IOBoardMasterRowDataType.Digital_Measured_Value_8_bits || existingRowType == IOBoardMasterRowDataType.Analog_Output_8_bit)
                elementSize = 8;

            // Start and NPOINTS are parsed from their stored text. Text that is not numeric makes
            // Convert throw a FormatException.
            int startIndex = Convert.ToInt32(p.XmlInnerText);
            int endIndex = startIndex + Convert.ToInt32(q.XmlInnerText) * elementSize - 1;
            bool isOverlapping;
            string objectType;
            long addrStart;
            long addrEnd;

            foreach (GenericObject obj in this.ChildList)
            {
                // The reference comparison skips the row under test, so an edited row is not
                // compared with itself.
                if (obj is Row && obj != row)
                {
                    objectType = ((Parameter)(obj as Row).Parameters["OT"]).XmlInnerText;

                    // Rows are compared only within one of three groups. The first is the input
                    // types (both indications and both measured values). The second is the output
                    // types (both commands and the 8-bit analog output). The third is the 32-bit
                    // analog input alone.
                    if ((existingRowType == IOBoardMasterRowDataType.Digital_Input_Single_Indication || existingRowType == IOBoardMasterRowDataType.Digital_Input_Double_Indication || existingRowType == IOBoardMasterRowDataType.Digital_Measured_Value_8_bits || existingRowType == IOBoardMasterRowDataType.Digital_Measured_Value_16_bits) &&
                        (objectType == IOBoardMasterRowDataType.Digital_Input_Single_Indication || objectType == IOBoardMasterRowDataType.Digital_Input_Double_Indication || objectType == IOBoardMasterRowDataType.Digital_Measured_Value_8_bits || objectType == IOBoardMasterRowDataType.Digital_Measured_Value_16_bits) ||
                        (existingRowType == IOBoardMasterRowDataType.Digital_Output_Single_Command || existingRowType == IOBoardMasterRowDataType.Digital_Output_Double_Command || existingRowType == IOBoardMasterRowDataType.Analog_Output_8_bit) &&
                        (objectType == IOBoardMasterRowDataType.Digital_Output_Single_Command || objectType == IOBoardMasterRowDataType.Digital_Output_Double_Command || objectType == IOBoardMasterRowDataType.Analog_Output_8_bit) ||
                        (existingRowType == IOBoardMasterRowDataType.Analog_Input_32_bit) &&
                        (objectType == IOBoardMasterRowDataType.Analog_Input_32_bit))
                    {
                        // elementSize is reused for the other row's type. This is harmless,
                        // because endIndex for the row under test was already computed with the
                        // earlier value.
                        elementSize = 1;
                        if (objectType == IOBoardMasterRowDataType.Digital_Input_Double_Indication || objectType == IOBoardMasterRowDataType.Digital_Output_Double_Command)
                            elementSize = 2;

                        if (objectType == IOBoardMasterRowDataType.Digital_Measured_Value_16_bits)
                            elementSize = 16;

                        if (objectType == IOBoardMasterRowDataType.Digital_Measured_Value_8_bits || objectType == IOBoardMasterRowDataType.Analog_Output_8_bit)
                            elementSize = 8;

                        addrStart = Convert.ToInt64(((Parameter)(obj as Row).Parameters["Start"]).XmlInnerText);
                        addrEnd = addrStart + Convert.ToInt64(((Parameter)(obj as Row).Parameters["NPOINTS"]).XmlInnerText) * elementSize - 1;

                        // Both ranges are inclusive. With 10–57 against 50–60, endIndex 57 falls
                        // inside 50–60, so the ranges overlap. The last two tests catch another
                        // range lying entirely inside this one.
                        if ((startIndex >= addrStart && startIndex <= addrEnd) ||
                            (endIndex >= addrStart && endIndex <= addrEnd) ||
                            (((addrStart >= startIndex) && (addrStart <= endIndex)) ||
                            ((addrEnd >= startIndex) && (addrEnd <= endIndex))))
                            isOverlapping = true;
                        else
                            isOverlapping = false;

                        if (isOverlapping)
                        {
                            overlapWith = obj as Row;

                            // The message depends on which rows are profile rows: one for a
                            // profile row clashing with a mapping row, one for the reverse, and a
                            // generic one when both are the same kind.
                            if (row.IsProfileRow && !overlapWith.IsProfileRow)
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + this.ProtocolName + " " + this.displayName + " " + Resource.mapping);
                            else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + obj.Name + Resource.of + " " + this.displayName + " " + this.ProtocolName + ".");
                            else
                                throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A digital input source is checked against the digital output types, and an analog input
        /// source against the analog output types. Any other basic type leaves the count at 0, so
        /// it gives false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes masterBasicType = mapFromRow.BasicType;
            int supportedMappingTypesCount = 0;

            if (masterBasicType == BasicTypes.DIGITAL_INPUT)
                supportedMappingTypesCount = IOBoardMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            else if (masterBasicType == BasicTypes.ANALOG_INPUT)
                supportedMappingTypesCount = IOBoardMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;

            return supportedMappingTypesCount > 0 ? true : false;
        }

        /// <summary>
        /// Collects profile rows that whetherDiaplayInAutoMapForm accepts for destStation and
        /// groups them by the display text of their OT parameter. The first row of each type
        /// creates an AutoMapItem with that row's BasicType, and later rows of the same type join
        /// its list, found by a linear search over the keys.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> protocolList = new Dictionary<AutoMapItem, List<GenericObject>>();

            // A null selection means every child row of the station is used. The list is only read
            // here, never changed.
            if (selectedRows == null)   //if selectedrows is null, load rows from ChildList
                selectedRows = this.ChildList;

            foreach (GenericObject child in selectedRows)
            {
                if (child.ElementType == ElementType.ProfileRow)
                {
                    if ((child as Row).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter ot = child.Parameters["OT"] as Parameter;
                        bool alreadyInserted = false;
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> item in protocolList)
                        {
                            if (item.Key.ProtocolType == ot.CellValue)
                            {
                                alreadyInserted = true;
                                item.Value.Add(child as Row);
                                break;
                            }
                        }

                        if (alreadyInserted == false)
                        {
                            List<GenericObject> newList = new List<GenericObject>();
                            newList.Add(child as Row);
                            AutoMapItem itemNew = new AutoMapItem(ot.CellValue, (child as Row).BasicType);
                            protocolList.Add(itemNew, newList);
                        }
                    }
                }
            }
            // The result is empty when no selected child is an accepted profile row.
            return protocolList;
        }
    }
}
