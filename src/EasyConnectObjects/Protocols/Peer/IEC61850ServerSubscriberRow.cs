/*
 * Models one data row of the IEC61850_Server protocol, either a profile row or a row mapped from
 * another row, as a set of Parameter objects that feed grid columns and XML nodes. Each
 * constructor sets BasicType before building the column table, because the OFFSET column exists
 * only for a non-NULL BasicType. The table must exist before InitializeParameters looks keys up in
 * it. ModifyParameter keeps linked values consistent in three ways. TYPE decides which cells are
 * editable. TAG2 and TAG3 are built from TAG1 plus the QUALITY and TIME switches, and the switches
 * are set back from those tags. The Save overloads derive BasicType and Gpc from TYPE and, on add,
 * give the row its key, name and parent links.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ServerSubscriberRow : Row
    {
        //Contains Parameter Keys and corresponding Row Col Index(set in the constructor) of a Row
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Constructor for profile Rows
        /// </summary>
        /// <param name="pStation">The parent station</param>
        public IEC61850ServerSubscriberRow(Station pStation, Boolean isDiagPoint)
        {
            // A profile row always has BasicType NULL. This leaves OFFSET out of both the column
            // table and Parameters, and the TYPE combobox gets the list from the overload that
            // takes no type.
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");
            Parent = pStation;
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;
            BasicType = BasicTypes.NULL;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Constructor for mapped Rows
        /// </summary>
        /// <param name="pStation">The parent station</param>
        /// <param name="basicType"></param>
		public IEC61850ServerSubscriberRow(Station pStation, BasicTypes basicType)
        {
            // A mapped row keeps the basicType it is given. That value selects the TYPE choices
            // and, unless it is NULL, adds the fixed OFFSET column; it has to be set here because
            // InitRowColIndexTable reads it.
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");
            Parent = pStation;
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;

            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// A profile row gets TYPE 0, TAG1 1, QUALITY 2, TIME 3, DBAND 4 and Comments 5. A mapped
        /// row with a non-NULL type inserts OFFSET at 2 and shifts the rest up by one, so Comments
        /// becomes 6. GOOSE, TAG2, TAG3 and Gpc get -1 and take no place in that sequence.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int count = 0;

            rowColIndexTable.Add("TYPE", count++); // 0
            rowColIndexTable.Add("TAG1", count++); // 1
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", count++);
            }

            rowColIndexTable.Add("QUALITY", count++);
            rowColIndexTable.Add("TIME", count++);
            rowColIndexTable.Add("DBAND", count++);
            rowColIndexTable.Add("Comments", count++);


            rowColIndexTable.Add("GOOSE", -1);
            rowColIndexTable.Add("TAG2", -1);
            rowColIndexTable.Add("TAG3", -1);
            rowColIndexTable.Add("Gpc", -1);
        }
        /// <summary>
        /// Each parameter takes its column from the table. XmlIndex runs TYPE 0, GOOSE 1, TAG1 2,
        /// TAG2 3, TAG3 4, Comments 5, Gpc 6 and DBAND 7, while QUALITY and TIME get -1 but keep a
        /// node name. TAG1, TAG2 and TAG3 carry the Type attributes key1, key2 and key3. TAG2 and
        /// TAG3 cannot be edited and are filled from TAG1 by ModifyParameter.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            //Register Type param
            param = new Parameter();
            param.Key = "TYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows call the overload that takes no type. Mapped rows pass their BasicType,
            // so their choices depend on the type fixed at construction.
            param.DisplayList = (IsProfileRow == true ? IEC61850ServerSubscriberRowDataType.GetRowDataTypeList() : IEC61850ServerSubscriberRowDataType.GetRowDataTypeList(BasicType));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Register Goose Param
            param = new Parameter();
            param.Key = "GOOSE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GOOSE";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Register Tag 1 Param
            param = new Parameter();
            param.Key = "TAG1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Tag";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key1");
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            if (BasicType != BasicTypes.NULL)
            {
                // OFFSET exists only for mapped rows with a non-NULL type. Its 0-to-0 range and
                // its disabled cell hold the value at "0".
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, 0));
                param.IsCellEnabled = false;
                param.HeaderText = "Profile Row Offset";
                param.CellValue = param.XmlInnerText = "0";
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }

            //Register TAG 2 Param .. NO GUI CONTROL
            param = new Parameter();
            param.Key = "TAG2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "QUALITY";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key2");
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Register TAG 3 Param .. NO GUI CONTROL
            param = new Parameter();
            param.Key = "TAG3";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "TIME";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key3");
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Register Comments Param
            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Register Gpc Param
            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Gpc";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Register Dead Band Param
            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = ("0");
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // The upper bound 2147483648 is repeated in the header text, so changing one means
            // changing the other. ModifyParameter re-enables this cell only when TYPE resolves to
            // ANALOG_INPUT.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Register Quality Param
            param = new Parameter();
            param.Key = "QUALITY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The combobox stores "1" for Enable and "0" for Disable. ModifyParameter compares
            // against "1" to decide whether TAG2 gets the "$q" suffix.
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Quality Tag";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            // Unlike TAG2, QUALITY gets XmlIndex -1. The TAG2 branch of ModifyParameter sets it
            // back to Enable or Disable depending on whether TAG2 is empty.
            param.XmlIndex = -1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Register Time Param
            param = new Parameter();
            param.Key = "TIME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time Tag";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            // TIME is derived back from TAG3 in the same way.
            param.XmlIndex = -1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }
        /// <summary>
        /// This method save the parameters to xml object of a (Parent)DataSet(if it is profile row) or (Parent)Row(if it is mapped row).
        /// Only use when adding a IEC61850ServerSubscriberRow.
        /// </summary>
        /// <param name="parent">The GenericObject(According to our design, this could be a DataSet or a Row) into which we are saving the parameters</param>
        /// <param name="rowNo">Row Number</param>
        public override void Save(GenericObject parent, int rowNo, Boolean isModify)
        {
            // When modifying a row that has rows mapped to it, the type now chosen in TYPE must
            // keep the stored BasicType. Otherwise an exception carrying the resource message is
            // thrown and nothing below runs. This check has to come before BasicType is reassigned
            // below, or the comparison would always be equal.
            if (isModify == true)
            {
                if (MappedRows.Count > 0)
                {
                    if (BasicType != IEC61850ServerSubscriberRowDataType.GetBasicType(((Parameter)Parameters["TYPE"]).XmlInnerText))
                    {
                        throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
                    }
                }
            }
            Parameter param = (Parameter)Parameters["TYPE"];
            Parameter paramGpc = (Parameter)Parameters["Gpc"];
            // Gpc and BasicType are recomputed from TYPE on every call, add or modify, so both
            // follow the current data type choice.
            paramGpc.XmlInnerText = IEC61850ServerSubscriberRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = IEC61850ServerSubscriberRowDataType.GetBasicType(param.XmlInnerText);
            // These steps run on add only. RowNumber and the name come from rowNo, so 4 gives
            // "Row4". The key is built from the parent's device ID, and the row and its parent are
            // linked in both directions.
            if (!isModify)
            {
                RowNumber = rowNo;
                string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
                Name = "Row" + rowNo;
                Parent = parent;
                parent.ChildList.Add(this);
            }
        }
        /// <summary>
        /// This method save the parameters to xml object of a (Parent)DataSet(if it is profile row) or (Parent)Row(if it is mapped row).
        /// Only use when adding a IEC61850ServerSubscriberRow.
        /// </summary>
        /// <param name="parent">The GenericObject(According to our design, this could be a DataSet or a Row) into which we are saving the parameters</param>
        /// <param name="rowNo">Row Number</param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, Boolean isModify)
        {
            // BasicType and Gpc are derived as in the other overload, but without the mapped-rows
            // check before BasicType is overwritten.
            Parameter param = (Parameter)Parameters["TYPE"];
            Parameter paramGpc = (Parameter)Parameters["Gpc"];
            paramGpc.XmlInnerText = IEC61850ServerSubscriberRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = IEC61850ServerSubscriberRowDataType.GetBasicType(param.XmlInnerText);
            if (!isModify)
            {
                RowNumber = rowNo;
                string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
                Name = "Row" + rowNo;
                Parent = parent;
                parent.ChildList.Add(this);
                //Associate this row with mapFromRow i.e. the logic to which it is mapped
                MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }

        /// <summary>
        /// This method will be used to modify a parameter
        /// </summary>
        /// <param name="param">The parameter which will modify</param>
        /// <param name="newXmlValue">The new value of parameter</param>
        /// <param name="changedParamList"></param>
        /// <returns>true if modify successfully, false if the parameter can not modify</returns>
        public override Boolean ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // changedParamList collects the other parameters whose value or enabled state this
            // edit changed. Those parameters are set directly rather than through this method, so
            // an edit does not cascade. The method returns true whenever it completes.
            changedParamList = new List<Parameter>();

            // Edits to LOGICEN, NAME and UPDMETH first go through modifyLogicParameters, and its
            // changed parameters are collected before this method stores the new value on param.
            if ((param.Key == "LOGICEN") || (param.Key == "NAME") || (param.Key == "UPDMETH"))
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
                // Turning LOGICEN on in a profile row is kept only when TYPE resolves to
                // DIGITAL_INPUT, DIGITAL_OUTPUT, ANALOG_INPUT or ANALOG_OUTPUT. For any other type
                // the switch is forced back to Disable.
                if ((param.Key == "LOGICEN") && (newXmlValue == "1"))
                {
                    if (IsProfileRow == true)
                    {
                        Parameter paramType = (Parameter)Parameters["TYPE"];
                        BasicTypes basicType = IEC61850ServerSubscriberRowDataType.GetBasicType(paramType.XmlInnerText);
                        if (basicType == BasicTypes.DIGITAL_OUTPUT ||
                           basicType == BasicTypes.DIGITAL_INPUT ||
                           basicType == BasicTypes.ANALOG_OUTPUT ||
                           basicType == BasicTypes.ANALOG_INPUT)
                        {
                            param.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                        }
                        else
                        {
                            param.IsCellEnabled = false;
                            param.CellValue = "Disable";
                            param.XmlInnerText = "0";
                            // newXmlValue is overwritten too, because the general assignment just
                            // below would otherwise store the requested "1" again.
                            newXmlValue = "0";
                            changedParamList.AddRange(modifyLogicParameters(param, "0", this, mode));
                        }
                    }
                }
            }

            // Every key, including those handled below, gets its display text from GetDisplayValue
            // and its XML text as given, so the branches below read the new value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            Parameter paramName, paramDBand;

            if (param.Key == "NAME")
            {
                // On INSERT an empty name is replaced by generateDefLogicName. Outside LOAD and
                // MODIFY, any non-empty name then goes through updateLogicName, so on INSERT a
                // generated name passes through both steps. LOAD and MODIFY keep the value as
                // given.
                param.IsCellEnabled = true;
                if (mode == UpdateType.INSERT)
                {
                    if (String.IsNullOrEmpty(param.XmlInnerText))
                    {
                        param.XmlInnerText = (param.CellValue = generateDefLogicName(Parent));
                    }
                }
                if (!(((mode == UpdateType.LOAD) || (mode == UpdateType.MODIFY)) || String.IsNullOrEmpty(param.XmlInnerText)))
                {
                    param.XmlInnerText = (param.CellValue = updateLogicName(param.XmlInnerText, 1, 1, Parent));
                }
            }

            if (param.Key == "TYPE")
            {
                // DBAND is editable only when the new type resolves to ANALOG_INPUT, and it is
                // added to changedParamList in every case.
                paramDBand = (Parameter)Parameters["DBAND"];
                paramName = (Parameter)Parameters["NAME"];
                BasicTypes basicType = IEC61850ServerSubscriberRowDataType.GetBasicType(param.XmlInnerText);
                paramDBand.IsCellEnabled = (basicType == BasicTypes.ANALOG_INPUT);
                changedParamList.Add(paramDBand);

                // For profile rows, TYPE decides whether LOGICEN can be edited, using the same
                // four basic types as the LOGICEN branch above. Any other type forces LOGICEN to
                // "0" and resets the logic parameters through modifyLogicParameters. The name
                // handling that follows repeats the rules of the NAME branch.
                if (IsProfileRow == true)
                {
                    paramName.IsCellEnabled = true;
                    Parameter paramIsEnabled = (Parameter)Parameters["LOGICEN"];


                    if (basicType == BasicTypes.DIGITAL_OUTPUT ||
                       basicType == BasicTypes.DIGITAL_INPUT ||
                       basicType == BasicTypes.ANALOG_OUTPUT ||
                       basicType == BasicTypes.ANALOG_INPUT)
                    {
                        paramIsEnabled.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        paramIsEnabled.IsCellEnabled = false;
                        paramIsEnabled.CellValue = "Disable";
                        paramIsEnabled.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(paramIsEnabled, "0", this, mode));
                    }

                    changedParamList.Add(paramIsEnabled);

                    if (paramName != null)
                    {
                        paramName.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (String.IsNullOrEmpty(paramName.XmlInnerText))
                            {
                                paramName.XmlInnerText = (paramName.CellValue = generateDefLogicName(Parent));
                            }
                        }
                        if (!(((mode == UpdateType.LOAD) || (mode == UpdateType.MODIFY)) || String.IsNullOrEmpty(paramName.XmlInnerText)))
                        {
                            paramName.XmlInnerText = (paramName.CellValue = updateLogicName(paramName.XmlInnerText, 1, 1, Parent));
                        }
                        changedParamList.Add(paramName);
                    }
                }
            }

            if (param.Key == "QUALITY")
            {
                Parameter tag1Param = (Parameter)Parameters["TAG1"];
                Parameter tag2Param = (Parameter)Parameters["TAG2"];
                // TAG2 is TAG1 with "$q" appended while QUALITY is "1", and empty otherwise. For
                // example, a TAG1 of "Ind1" gives a TAG2 of "Ind1$q".
                tag2Param.XmlInnerText =
                    (tag2Param.CellValue = (param.XmlInnerText == "1" ? ((tag1Param.XmlInnerText) + ("$q")) :
                                            (String.Empty)));
                changedParamList.Add(tag2Param);
            }

            if (param.Key == "TIME")
            {
                Parameter tag1Param = (Parameter)Parameters["TAG1"];
                Parameter tag3Param = (Parameter)Parameters["TAG3"];
                // TIME and TAG3 follow the same rule with the "$t" suffix, giving "Ind1$t".
                tag3Param.XmlInnerText =
                    (tag3Param.CellValue = (param.XmlInnerText == "1" ? ((tag1Param.XmlInnerText) + ("$t")) :
                                            (String.Empty)));
                changedParamList.Add(tag3Param);
            }

            if (param.Key == "TAG1")
            {
                Parameter tag2Param = (Parameter)Parameters["TAG2"];
                Parameter tag3Param = (Parameter)Parameters["TAG3"];
                Parameter qualityParam = (Parameter)Parameters["QUALITY"];
                Parameter timeParam = (Parameter)Parameters["TIME"];

                // A new TAG1 rebuilds both suffixed tags from the current QUALITY and TIME values,
                // so the suffixed tags follow the new base tag.
                tag2Param.XmlInnerText =
                    (tag2Param.CellValue = (qualityParam.XmlInnerText == "1" ? ((param.XmlInnerText) + ("$q")) :
                                            (String.Empty)));
                changedParamList.Add(tag2Param);

                tag3Param.XmlInnerText =
                    (tag3Param.CellValue = (timeParam.XmlInnerText == "1" ? ((param.XmlInnerText) + ("$t")) :
                                            (String.Empty)));
                changedParamList.Add(tag3Param);

                // On LOAD, any switch that is still empty becomes Disable and "0". Doing this
                // after TAG2 and TAG3 are built gives the same result, because an empty switch is
                // not "1" and has already produced an empty tag.
                if (mode == UpdateType.LOAD)
                {
                    if (String.IsNullOrEmpty(qualityParam.XmlInnerText))
                    {
                        qualityParam.CellValue = "Disable";
                        qualityParam.XmlInnerText = "0";
                    }
                    if (String.IsNullOrEmpty(timeParam.XmlInnerText))
                    {
                        timeParam.CellValue = "Disable";
                        timeParam.XmlInnerText = "0";
                    }
                }
            }

            if (param.Key == "TAG2")
            {
                Parameter qualityParam = (Parameter)Parameters["QUALITY"];
                // This runs the other way: a non-empty TAG2, such as one read during LOAD, turns
                // QUALITY on, and an empty TAG2 turns it off. The tag text itself is not compared
                // with TAG1.
                if (String.IsNullOrEmpty(param.XmlInnerText))
                {
                    qualityParam.CellValue = "Disable";
                    qualityParam.XmlInnerText = "0";
                }
                else
                {
                    qualityParam.CellValue = "Enable";
                    qualityParam.XmlInnerText = "1";
                }
                changedParamList.Add(qualityParam);
            }

            if (param.Key == "TAG3")
            {
                Parameter timeParam = (Parameter)Parameters["TIME"];
                // TAG3 sets TIME by the same rule.
                if (String.IsNullOrEmpty(param.XmlInnerText))
                {
                    timeParam.CellValue = "Disable";
                    timeParam.XmlInnerText = "0";

                }
                else
                {
                    timeParam.CellValue = "Enable";
                    timeParam.XmlInnerText = "1";
                }
                changedParamList.Add(timeParam);
            }
            return true;
        }
        /// <summary>
        /// Each row counts as a single point, whatever its data type or BasicType.
        /// </summary>
        public override Int64 GetNumberOfPoints()
        {
            return 1;
        }
    }
}
