/*
 * Defines the profile rows of the same master protocol. A helper maps an object-type string to a
 * basic type and a Gpc number, and the row class builds its parameters, saves itself into a parent
 * and reacts to edits. A row is built with defaults, or with fixed diagnostic values. Save then
 * derives BasicType and Gpc from the stored object type and, on the first save, attaches the row
 * to its parent. ModifyParameter stores the new value and, for NPOINTS and OT, updates the logic
 * parameters through inherited helpers, returning the parameters the caller must refresh.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SatecModbusMasterRowDataType
    {
        #region VARIABLES

        internal const string DiagPoint = "Diag Point";

        internal const string EventIndication = "Event Indication";

        internal const string FaultReason = "Fault Reason";

        internal const string Waveform = "Waveform";

        #endregion VARIABLES

        #region UTILITY METHODS

        /// <summary>
        /// Maps the stored object-type text to a basic type. Diag Point and Event Indication both
        /// give DIGITAL_INPUT, Fault Reason gives ANALOG_INPUT and Waveform gives DIRECTORY. Any
        /// other text, including null, leaves NULL.
        /// </summary>
        internal static BasicTypes GetBasicType(string OT)
        {
            BasicTypes basicType = BasicTypes.NULL;

            switch (OT)
            {
                case "Diag Point":
                case "Event Indication":
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case "Fault Reason":
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case "Waveform":
                    basicType = BasicTypes.DIRECTORY;
                    break;
            }

            return basicType;
        }

        /// <summary>
        /// Returns the Gpc number as text for the same object types: "1" for the two digital kinds,
        /// "2" for Fault Reason, "3" for Waveform and "-1" for anything else.
        /// </summary>
        internal static string GetGpcNumber(string objType)
        {
            int gpcNumber = -1;

            switch (objType)
            {
                case DiagPoint:
                case EventIndication:
                    gpcNumber = 1;
                    break;
                case FaultReason:
                    gpcNumber = 2;
                    break;
                case Waveform:
                    gpcNumber = 3;
                    break;
            }

            return gpcNumber.ToString();
        }

        #endregion UTILITY METHODS
    }

    class SatecModbusMasterRow : Row
    {
        #region VARIABLES

        Dictionary<string, int> rowColIndexTable = null;

        Row mapFromRow = null;

        int mRowNum = 0;

        int maxOffsetValue;

        int stationNo;

        /// <summary>
        /// The station handed to the constructor, which ModifyParameter uses to generate and update
        /// the logic name.
        /// </summary>
        Station parentStation = null;

        #endregion VARIABLES

        /// <summary>
        /// Builds a profile row with default parameters; when isDiagPoint is true the parameters
        /// receive fixed diagnostic values instead. The column table is filled first because each
        /// parameter looks up its column there.
        /// </summary>
        public SatecModbusMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("Satec_Modbus_Master");
            ProtocolName = ProtocolList.getProtocolName("Satec_Modbus_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            BasicType = BasicTypes.NULL;
            ElementType = ElementType.ProfileRow;
            parentStation = pStation;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Grid columns run from 0 to 4 in display order. DIAG and Gpc get -1, so they are kept but
        /// not shown.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int colIndex = 0;
            rowColIndexTable.Add("OT", colIndex++);
            rowColIndexTable.Add("Start", colIndex++);
            rowColIndexTable.Add("NPOINTS", colIndex++);
            rowColIndexTable.Add("EVENT", colIndex++);
            rowColIndexTable.Add("Comments", colIndex++);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
        }

        /// <summary>
        /// Parameters take XmlIndex in creation order and use their key as the XML node name.
        /// Comments is created last, so it gets XmlIndex 6 while its grid column is 4.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = null;
            int colIndex = 0;

            param = new Parameter();
            param.Key = "OT";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Editable start addresses are limited to 0 through 65534, while the diagnostic row
            // below stores 65535.
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each choice pairs a display text with a stored value, which is why the default shows
            // Enable but stores "1".
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Event";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Not to be displayed in GridView
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // A diagnostic row shows "Diagnostic Point" but stores "Diag Point", which
            // GetBasicType maps to DIGITAL_INPUT. DIAG and Gpc are set to 1, and the event setting
            // is left empty.
            if (this.IsDiagPoint)
            {
                (this.Parameters["OT"] as Parameter).CellValue = "Diagnostic Point";
                (this.Parameters["OT"] as Parameter).XmlInnerText = "Diag Point";
                (this.Parameters["Start"] as Parameter).CellValue = "65535";
                (this.Parameters["Start"] as Parameter).XmlInnerText = "65535";
                (this.Parameters["NPOINTS"] as Parameter).CellValue = "1";
                (this.Parameters["NPOINTS"] as Parameter).XmlInnerText = "1";
                (this.Parameters["EVENT"] as Parameter).CellValue = string.Empty;
                (this.Parameters["EVENT"] as Parameter).XmlInnerText = string.Empty;
                (this.Parameters["DIAG"] as Parameter).CellValue = "1";
                (this.Parameters["DIAG"] as Parameter).XmlInnerText = "1";
                (this.Parameters["Gpc"] as Parameter).CellValue = "1";
                (this.Parameters["Gpc"] as Parameter).XmlInnerText = "1";
                (this.Parameters["Comments"] as Parameter).CellValue = "Communication Diagnostic Point";
                (this.Parameters["Comments"] as Parameter).XmlInnerText = "Communication Diagnostic Point";
            }
            else
            {
                (this.Parameters["DIAG"] as Parameter).XmlInnerText = "0";
            }

        }

        /// <summary>
        /// Validates and commits the row. When isModify is true the row already belongs to a
        /// parent; when it is false the row is given a key and attached to parent.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // The check runs before BasicType is updated, so it compares the old type with the one
            // implied by the new object type. Example: a mapped Event Indication row
            // (DIGITAL_INPUT) changed to Fault Reason (ANALOG_INPUT) throws and leaves BasicType
            // and Gpc unchanged. A change to Diag Point is allowed because both are DIGITAL_INPUT.
            if (isModify && (MappedRows.Count>0 || ChildList.Count>0))
            {
                // Cannot change the BasicType as the row contains a special function or it is 
                // configured in mapping
                if (this.BasicType != SatecModbusMasterRowDataType.GetBasicType(
                            (this.Parameters["OT"] as Parameter).XmlInnerText))
                    throw new System.Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            Parameter param = this.Parameters["OT"] as Parameter;
            Parameter gpcParam = this.Parameters["Gpc"] as Parameter;

            this.BasicType = SatecModbusMasterRowDataType.GetBasicType(param.XmlInnerText);
            // Diagnostic rows keep the Gpc set in InitializeParameters. Other rows recompute it
            // from the object type on every save, so an unrecognised type stores "-1".
            if (!IsDiagPoint)
                gpcParam.CellValue = gpcParam.XmlInnerText = 
                    SatecModbusMasterRowDataType.GetGpcNumber(param.XmlInnerText);

            if (!isModify)
            {
                string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType,
                    parentKey);

                Parent = parent;
                parent.ChildList.Add(this);
            }

            // Row number and name are refreshed on every save; for example, rowNo 5 gives "Row5".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }
        /// <summary>
        /// Stores newXmlValue in the edited parameter and collects each dependent parameter that
        /// changed. The method returns true on every path that does not throw.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,
            UpdateType mode)
        {
            changedParamList = new List<Parameter>();            

            #region OTHER_PARAMS

            // Edits to the logic parameters are passed to the inherited modifyLogicParameters, and
            // the parameters it changes are reported as well.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(this.modifyLogicParameters(param, newXmlValue, this, mode));
            }

            //Logic Name setting
            Parameter LogicNameParam = null;
            // Changing the point count also affects the logic name. This step is skipped when no
            // NAME parameter is present.
            if (param.Key == "NPOINTS")
            {
                LogicNameParam = this.Parameters["NAME"] as Parameter;
                if (LogicNameParam != null)
                {
                    LogicNameParam.IsCellEnabled = true;

                    // If UpdateType is Insert
                    if (mode == UpdateType.INSERT)
                    {
                        // On insert, an empty name is replaced by a default generated from the
                        // parent station.
                        if (string.IsNullOrEmpty(LogicNameParam.XmlInnerText))
                        {
                            LogicNameParam.CellValue = LogicNameParam.XmlInnerText =
                                this.generateDefLogicName(this.parentStation);
                        }
                    }
                    // During load or modify the logic name is left as it is. Otherwise, a
                    // non-empty name is rewritten from the old and new point counts.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY &&
                        !string.IsNullOrEmpty(LogicNameParam.XmlInnerText))
                    {
                        // Empty values count as 1 so that Convert.ToInt32 receives a number;
                        // non-numeric text would throw FormatException. The replaced newXmlValue
                        // is also the value stored further down.
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";

                        // The old count must be read before the parameter is overwritten. For
                        // example, going from 1 to 4 points passes 1 and 4 to updateLogicName.
                        string oldXMLValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        LogicNameParam.CellValue = LogicNameParam.XmlInnerText =
                            this.updateLogicName(LogicNameParam.XmlInnerText,
                            Convert.ToInt32(oldXMLValue), Convert.ToInt32(newXmlValue), this.parentStation);
                    }
                    changedParamList.Add(LogicNameParam);
                }
            }

            #endregion OTHER_PARAMS

            // This runs for every key, including a second time for NPOINTS, so the edited
            // parameter always ends up holding the new value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "OT")
            {
                if (this.IsProfileRow)
                {
                    #region LOGIC_PARAMS
                    // Waveform maps to DIRECTORY and unrecognised text maps to NULL, and both of
                    // these fall to the default branch.
                    BasicTypes bType = SatecModbusMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter LogicEnParam = this.Parameters["LOGICEN"] as Parameter;
                    switch (bType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            // Input and output types allow logic and report the logic parameter
                            // values that fit the new basic type.
                            LogicEnParam.IsCellEnabled = true;

                            changedParamList.AddRange(getLogicParameterValues(bType, this, mode));
                            break;

                        default:
                            // Other types force logic off: the parameter shows Disable and stores
                            // "0". That change is passed through modifyLogicParameters so its
                            // dependents are updated too.
                            LogicEnParam.IsCellEnabled = false;
                            LogicEnParam.CellValue = "Disable";
                            LogicEnParam.XmlInnerText = "0";
                            changedParamList.AddRange(this.modifyLogicParameters(LogicEnParam, "0", this, mode));
                            break;
                    }
                    // The logic-enable parameter is reported in both branches, so the caller
                    // always refreshes it after an object-type change.
                    changedParamList.Add(LogicEnParam);
                    #endregion LOGIC_PARAMS
                }
            }
            return true;
        }
    }
}
