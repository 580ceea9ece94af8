/*
 * Defines one profile row of the logic engine master protocol and a helper that classifies its
 * data. A row builds its column map first and then its twelve parameters, and it fetches its alias
 * name from the converter four levels above the owning station. While the user edits,
 * ModifyParameter keeps the update mode and rate cells in line with the chosen attribute. Save
 * derives the basic type and GPC number from the target data type and attribute, stamps the row
 * number and, for a new row only, creates its key and attaches it to the parent.
 * LogicEngineMasterRowDataType holds the two mapping rules that Save relies on.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// The row starts with a NULL basic type; its real basic type is only set when Save runs.
    /// </summary>
    class LogicEngineMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column position, with -1 where a key gets no
        /// position. Every key used in InitializeParameters must be present here or the lookup
        /// throws.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Owning station, kept so InitializeParameters can climb from it to the converter that
        /// hands out alias names.
        /// </summary>
        Station parentStation;

        public LogicEngineMasterRow(Station pStation, RowType rowtype)
        {
            ProtocolType = ProtocolList.getProtocol("LogicEngineMaster");
            ProtocolName = ProtocolList.getProtocolName("LogicEngineMaster");
            BasicType = BasicTypes.NULL;
            IsProfileRow = true;
            parentStation = pStation;
            rowType = rowtype;
            ElementType = ElementType.ProfileRow;

            // Order matters: the column map must exist before InitializeParameters looks up each
            // key, and parentStation must already be set for the alias-name lookup at the end of
            // that method.
            InitRowColIndexTable();
            InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            // Positions follow insertion order, so TDT is 0, ATTRIBUTE 1 and so on up to NAME at
            // 7. This differs from the XML order set in InitializeParameters, where NAME comes
            // second.
            var i = 0;
            rowColIndexTable.Add("LOGICEN", -1);
            rowColIndexTable.Add("TDT", i++);
            rowColIndexTable.Add("ATTRIBUTE", i++);
            rowColIndexTable.Add("DIRECTION", i++);
            rowColIndexTable.Add("QUALITYEN", i++);
            rowColIndexTable.Add("TIMEEN", i++);
            rowColIndexTable.Add("UPDMETH", i++);
            rowColIndexTable.Add("UPDRATE", i++);
            rowColIndexTable.Add("NAME", i++);
            rowColIndexTable.Add("LOGICPRIORITY", -1);
            rowColIndexTable.Add("ROWID", -1);
            rowColIndexTable.Add("GPC", -1);

        }

        public override void InitializeParameters()
        {
            // XmlIndex follows the order in which parameters are added here, so LOGICEN is 0, NAME
            // 1, TDT 2 and GPC ends at 11; reordering these blocks changes the XML order.
            var i = 0;
            Parameter param;

            param = new Parameter();
            param.Key = "LOGICEN";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each option pairs the shown text with its stored value, so the CellValue "Enable"
            // set above matches the XmlInnerText "1" below. The two must be kept in step when a
            // default changes.
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Use in Logic Engine";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NAME";
            // Left empty here; the last statement of this method fills both the shown and the
            // stored name.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.LOGICNAME;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Alias Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TDT";
            param.CellValue = "BOOL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // All fifteen target types share one entry form. Only BOOL is treated differently by
            // GetBasicType, as a digital rather than an analog type.
            param.DisplayList.Add(new ComboBoxRange("BOOL"));
            param.DisplayList.Add(new ComboBoxRange("BYTE"));
            param.DisplayList.Add(new ComboBoxRange("DINT"));
            param.DisplayList.Add(new ComboBoxRange("DWORD"));
            param.DisplayList.Add(new ComboBoxRange("INT"));
            param.DisplayList.Add(new ComboBoxRange("LINT"));
            param.DisplayList.Add(new ComboBoxRange("LREAL"));
            param.DisplayList.Add(new ComboBoxRange("LWORD"));
            param.DisplayList.Add(new ComboBoxRange("REAL"));
            param.DisplayList.Add(new ComboBoxRange("SINT"));
            param.DisplayList.Add(new ComboBoxRange("UDINT"));
            param.DisplayList.Add(new ComboBoxRange("UINT"));
            param.DisplayList.Add(new ComboBoxRange("ULINT"));
            param.DisplayList.Add(new ComboBoxRange("USINT"));
            param.DisplayList.Add(new ComboBoxRange("WORD"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Target Data Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ATTRIBUTE";
            param.CellValue = "Read";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Read"));
            param.DisplayList.Add(new ComboBoxRange("Write"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Attribute";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIRECTION";
            param.CellValue = "Var";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Var"));
            param.DisplayList.Add(new ComboBoxRange("VarInput"));
            param.DisplayList.Add(new ComboBoxRange("VarOutput"));
            // Not enabled for editing, so the direction stays at its default of Var.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Direction";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "QUALITYEN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Quality";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIMEEN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Timestamp";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LOGICPRIORITY";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Priority";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "UPDMETH";
            param.CellValue = "Event";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Event", "0"));
            param.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
            // Starts disabled because the default attribute is Read; ModifyParameter enables it
            // once the attribute becomes Write.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Update Mode";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "UPDRATE";
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Limits the rate in milliseconds. The default of 60 is also what ModifyParameter
            // restores whenever the mode goes back to Event or the attribute to Read.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Update Rate (0-65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ROWID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            // ROWID and GPC carry no header and start empty; Save writes the row number and the
            // GPC number into their XML text.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            ((Parameter)Parameters["NAME"]).CellValue =  ((Parameter)Parameters["NAME"]).XmlInnerText = ((EasyConnect.EasyConnectObjects.Converters.Converter)(object)parentStation.Parent.Parent.Parent.Parent).getLogicName(parentStation, this);
        }

        /// <summary>
        /// Called with isModify false for a new row and true for an edit. In both cases the row
        /// number is restamped, so row 5 ends up with ROWID "5" and Name "Row5".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            var tdtParam = (Parameter)Parameters["TDT"];
            var gpc = (Parameter)Parameters["GPC"];
            var rowIDParamerd = (Parameter)Parameters["ROWID"];
            var attrParam = (Parameter)Parameters["ATTRIBUTE"];

            // Once other rows are mapped to this one, its basic type is frozen. Changing TDT from
            // BOOL to INT on a Read row would turn DIGITAL_OUTPUT into ANALOG_OUTPUT, so the save
            // is refused before any field is changed.
            if (isModify == true && MappedRows.Count > 0 && this.BasicType != LogicEngineMasterRowDataType.GetBasicType(tdtParam.XmlInnerText, attrParam.XmlInnerText))
                throw new System.Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);

            // Example: TDT REAL with attribute Write gives ANALOG_INPUT, so GPC becomes "2". Any
            // attribute other than Read or Write throws here.
            BasicType = LogicEngineMasterRowDataType.GetBasicType(tdtParam.XmlInnerText, attrParam.XmlInnerText);
            gpc.XmlInnerText = LogicEngineMasterRowDataType.GetGpcNumber(this.BasicType).ToString();
            rowIDParamerd.XmlInnerText = rowNo.ToString();
            // Only a new row gets a key and joins its parent's child list. An edit keeps both, so
            // the row is not added to the parent twice.
            if (isModify == false)
            {
                var deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                this.Parent = parent;
                Parent.ChildList.Add(this);
            }
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Updates one parameter from its stored value and reports in changedParamList the
        /// dependent cells whose state or value it also changed, so the caller can redraw them. The
        /// edited parameter itself is not in that list.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            Parameter tdtParam = (Parameter)Parameters["TDT"];

            if (param.Key == "ATTRIBUTE")
            {
                var updMethParam = (Parameter)Parameters["UPDMETH"];
                var updRateParam = (Parameter)Parameters["UPDRATE"];
                // A Read row is always event driven: the mode and rate are locked and reset to
                // Event and 60.
                if (newXmlValue == "Read")
                {
                    updRateParam.IsCellEnabled = updMethParam.IsCellEnabled = false;
                    updMethParam.CellValue = "Event";
                    updMethParam.XmlInnerText = "0";
                    updRateParam.XmlInnerText = updRateParam.CellValue = "60";
                }
                else
                {
                    updMethParam.IsCellEnabled = true;
                    // For Write, the rate becomes editable only when the current mode is already
                    // Periodic ("1").
                    updRateParam.IsCellEnabled = updMethParam.XmlInnerText == "1";
                }

                var basicType = LogicEngineMasterRowDataType.GetBasicType(tdtParam.CellValue, newXmlValue);
                changedParamList.Add(updMethParam);
                changedParamList.Add(updRateParam);
            }

            if (param.Key == "UPDMETH")
            {
                var updRateParam =(Parameter)Parameters["UPDRATE"];

                // Values other than "1" and "0" leave the rate's enabled state untouched, but the
                // rate is still reported as changed.
                if (newXmlValue == "1")
                {
                    updRateParam.IsCellEnabled = true;
                }
                else if (newXmlValue == "0")
                {
                    updRateParam.IsCellEnabled = false;
                    updRateParam.XmlInnerText = updRateParam.CellValue = "60";
                }
                changedParamList.Add(updRateParam);
            }

            // The stored value is taken as given and the shown text is derived from it, so
            // newXmlValue must be a stored value such as "1", not a label such as "Periodic".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Each row stands for exactly one point.
        /// </summary>
        public override long GetNumberOfPoints()
        {
            return 1;
        }
    }

    /// <summary>
    /// Static rules that turn a row's target type and attribute into a basic type, and that basic
    /// type into a GPC number.
    /// </summary>
    public class LogicEngineMasterRowDataType
    {
        /// <summary>
        /// Read rows map to output types and Write rows to input types. BOOL gives the digital kind
        /// and every other TDT the analog kind, so INT with Read yields ANALOG_OUTPUT. Matching is
        /// case sensitive, and any other attribute throws.
        /// </summary>
        internal static BasicTypes GetBasicType(string TDTValue, string attrib)
        {
            BasicTypes type = BasicTypes.NULL;
            switch (attrib)
            {
                case "Read":
                    if (TDTValue == "BOOL")
                        type = BasicTypes.DIGITAL_OUTPUT;
                    else
                        type = BasicTypes.ANALOG_OUTPUT;
                    break;
                case "Write":
                    if (TDTValue == "BOOL")
                        type = BasicTypes.DIGITAL_INPUT;
                    else
                        type = BasicTypes.ANALOG_INPUT;
                    break;
                default:
                    throw new System.Exception(Resource.nobasictypefoundfor + " " + TDTValue + " " + Resource.in1 + " " + ProtocolList.getProtocolName("LogicEngineMaster"));

            }
            return type;
        }

        /// <summary>
        /// Returns 1 to 5 for digital input, analog input, digital output, analog output and
        /// string, and -1 for anything else. Because GetBasicType never returns STRING or NULL,
        /// Save only ever stores 1 to 4.
        /// </summary>
        internal static int GetGpcNumber(BasicTypes type)
        {
            var retVal = -1;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                    retVal = 1;
                    break;
                case BasicTypes.ANALOG_INPUT:
                    retVal = 2;
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    retVal = 3;
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    retVal = 4;
                    break;
                case BasicTypes.STRING:
                    retVal = 5;
                    break;
                default:
                    break;
            }
            return retVal;
        }
    }
}
