/*
 * Defines one row of a logic-interface master profile: a keyed set of Parameter objects that a
 * grid edits and that is written out by XmlIndex. It also converts the row's logic expression
 * between a display form, a stored form and a UID form. A row is built either as a profile row
 * under a Station, which also resolves the device controller used to look up other rows by alias,
 * or as a mapped row of a given basic type, which has no station or controller. Each constructor
 * fills the column table before InitializeParameters, because every parameter reads its grid
 * column from that table. Edits go through ModifyParameter, which keeps dependent parameters such
 * as the logic enable, name and UID expression in step and reports them back. Save then derives
 * GPC and BasicType from the data type and attaches the row to its parent on first save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Configuration;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    class LogicInterfaceMasterRow : Row
    {
        /// <summary>
        /// Constants for parameter keys
        /// </summary>
        public const string P_LOGXEXP = "LOGXEXP";
        /// <summary>
        /// These keys index both the Parameters table and rowColIndexTable, and each parameter also
        /// uses its key as XmlNodeName, so renaming a constant changes the XML node name as well.
        /// </summary>
        public const string P_STARTADD = "STARTADD";
        public const string P_DT = "DT";
        public const string P_GPC = "GPC";
        public const string P_UIDEXP = "UIDEXP";
        public const string P_EXEDELAY = "EXEDELAY";
        public const string P_TRIGGER = "TRIGGER";
        public const string P_NAME = "NAME";

        /// <summary>
        /// Row Column mapping Object
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Set only by the profile-row constructor and used when generating or updating the logic
        /// name; it stays null on mapped rows.
        /// </summary>
        Station parentStation;
        /// <summary>
        /// Device controller of the Converter above the station, used to resolve alias names to
        /// rows in GetUIDExp and GetXmlLogicExp. It stays null on mapped rows and when the station
        /// has no Converter ancestor; in that case both conversions keep operator tokens only.
        /// </summary>
        DeviceController devCntrlr;
        /// <summary>
        /// Constructor for profile row initialisation
        /// </summary>
        /// <param name="pStation"></param>
        /// <param name="isDiagPoint"></param>
        /// <param name="isLoad"></param>
        public LogicInterfaceMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            this.ProtocolType = ProtocolList.getProtocol("LogicInterface_Master");
            this.ProtocolName = ProtocolList.getProtocolName("LogicInterface_Master");

            // IsProfileRow must be true before InitializeParameters runs, because the data type
            // list offered depends on it.
            this.IsProfileRow = true;
            this.ElementType = ElementType.ProfileRow;
            parentStation = pStation;
            InitRowColIndexTable();
            InitializeParameters();
            // The device is identified through the Converter ancestor of the station, whose
            // element key yields the device ID.
            Converter devConvtr = (Converter)pStation.GetParent(ElementType.Converter);
            if (devConvtr != null)
                devCntrlr = ConfigurationController.Instance().GetDeviceController(KeyGenerator.GetDeviceID(devConvtr.Elementkey));
        }

        /// <summary>
        /// Constructor fr row objects initialisations
        /// </summary>
        /// <param name="basicType"></param>
        public LogicInterfaceMasterRow(BasicTypes basicType)
        {
            this.ProtocolType = ProtocolList.getProtocol("LogicInterface_Master");
            this.ProtocolName = ProtocolList.getProtocolName("LogicInterface_Master");
            // IsProfileRow and BasicType are set before InitializeParameters so that the data type
            // list is limited to this basic type.
            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;
            this.ElementType = ElementType.MappedRow;
            InitRowColIndexTable();
            InitializeParameters();

        }

        /// <summary>
        /// Initialises Row Column Mapping Otjects
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Grid column order runs from DT at 0 to DESC at 7. The last five keys get -1 instead
            // of a column position, but they are still entered so that the lookup in
            // InitializeParameters finds every key it asks for.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add(P_DT, i++);
            rowColIndexTable.Add(P_TRIGGER, i++);
            rowColIndexTable.Add(P_LOGXEXP, i++);
            rowColIndexTable.Add("EVNTMODE", i++);
            rowColIndexTable.Add("QUALITY", i++);
            rowColIndexTable.Add(P_EXEDELAY, i++);
            rowColIndexTable.Add("CMNDVAL", i++);           
            rowColIndexTable.Add("DESC", i++);
            rowColIndexTable.Add(P_STARTADD, -1);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("CYCLCINTR", -1);
            rowColIndexTable.Add(P_GPC, -1);
            rowColIndexTable.Add(P_UIDEXP, -1);

        }

        /// <summary>
        /// Generic parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // Parameters are created in XmlIndex order 0 to 12, which is not the grid column order
            // held in rowColIndexTable.
            Parameter param = new Parameter();
            param.Key = P_DT;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer every data type; mapped rows only offer the types that belong to
            // their BasicType.
            param.DisplayList = this.IsProfileRow ? LogicInterfaceMasterRowDataType.GetRowDataTypeList() :
            LogicInterfaceMasterRowDataType.GetRowDataTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.CellValue = "Digital Indication Single Bit";
            param.XmlInnerText = "Digital Indication Single Bit";
            // Each parameter reads its column from rowColIndexTable; a key missing there would
            // make the indexer throw KeyNotFoundException.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            // Later code fetches parameters by this same key, for example this.Parameters[P_DT] in
            // Save.
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_STARTADD;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The 1 to 65535 range goes with the display list, while the cell itself starts
            // disabled and empty.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Starting Address(1 to 65535)";
            param.CellValue = string.Empty;
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NPOINTS";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "No. of points";
            param.CellValue = "1";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_TRIGGER;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Display text and stored code differ: the cell shows "On Event" while the XML holds
            // "0". ModifyParameter keeps the two in step through GetDisplayValue.
            param.DisplayList.Add(new ComboBoxRange("On Event", "0"));
            param.DisplayList.Add(new ComboBoxRange("On Command", "2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Trigger";
            param.CellValue = "On Event";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CYCLCINTR";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Cyclic Period";
            param.CellValue = "1000";
            param.XmlInnerText = "1000";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_LOGXEXP;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Expression";
            param.CellValue = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_UIDEXP;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange());
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "UID Expression";
            param.CellValue = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVNTMODE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Always Event", "1"));
            param.DisplayList.Add(new ComboBoxRange("Event On Data Change", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Method";
            param.CellValue = "Always Event";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "QUALITY";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Always Good", "0"));
            param.DisplayList.Add(new ComboBoxRange("Good, if quality of any of the input is good", "1"));
            param.DisplayList.Add(new ComboBoxRange("Good, if quality of  all the input is good", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Update Quality";
            param.CellValue = "Good, if quality of any of the input is good";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_GPC;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = P_GPC;
            // Starts at 1, but Save overwrites it from the data type on every save.
            param.CellValue = "1";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_EXEDELAY;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(500, 10000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Execution Delay(500-10000ms)";
            param.CellValue = "0";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMNDVAL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Listed as Previous, On, Off, so the stored codes run 2, 1, 0 in display order.
            param.DisplayList.Add(new ComboBoxRange("Previous", "2"));
            param.DisplayList.Add(new ComboBoxRange("On", "1"));
            param.DisplayList.Add(new ComboBoxRange("Off", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Default Command Value";
            param.CellValue = "Previous";
            param.XmlInnerText = "2";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description ";
            param.CellValue = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Save To Configuration
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="rowNo"></param>
        /// <param name="isModify"></param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // The guard compares the row's current BasicType with the one the edited data type
            // maps to, so it must run before BasicType is reassigned below. A row that already has
            // mapped rows or children can't change basic type, while a first save (isModify false)
            // skips the check.
            if (isModify && (this.MappedRows.Count > 0 || this.ChildList.Count > 0) && BasicType !=
            LogicInterfaceMasterRowDataType.GetBasicType((this.Parameters[P_DT] as Parameter).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            Parameter param = this.Parameters[P_DT] as Parameter;
            Parameter paramGPC = this.Parameters[P_GPC] as Parameter;
            // A plain "Analog Input" choice is stored as "Analog Input 32 bit" before GPC and
            // BasicType are derived, so both follow the 32 bit type.
            if (param.CellValue == "Analog Input")
            {
                param.CellValue = param.XmlInnerText = "Analog Input 32 bit";
            }
            // GPC is always rederived from the data type here, so any value held in the GPC cell
            // is replaced.
            paramGPC.XmlInnerText = LogicInterfaceMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = LogicInterfaceMasterRowDataType.GetBasicType(param.XmlInnerText);
            // Only a new row gets a key and is added to the parent's ChildList; a modify keeps its
            // key, so repeated saves don't add the row to the list a second time.
            if (!isModify)
            {
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Parent = parent;
                this.Parent.ChildList.Add(this);
            }
            // Row number and name follow the grid position on every save; for example, rowNo 4
            // gives the name "Row4".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Save To Configuration
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="mapFromRow"></param>
        /// <param name="rowNo"></param>
        /// <param name="isModify"></param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // Mapped-row save: there is no basic type guard and no "Analog Input" rename, but GPC
            // and BasicType are still derived from the data type each time.
            Parameter param = this.Parameters[P_DT] as Parameter;
            Parameter paramGPC = this.Parameters[P_GPC] as Parameter;
            paramGPC.XmlInnerText = LogicInterfaceMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = LogicInterfaceMasterRowDataType.GetBasicType(param.XmlInnerText);
            // Row number, name, key and mapping links are set only on insert. Adding this row to
            // mapFromRow.MappedRows is what makes the source row's basic type fixed by the guard
            // in the profile Save.
            if (!isModify)
            {
                this.RowNumber = rowNo;
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Name = "Row" + rowNo;
                this.Parent = parent;
                this.Parent.ChildList.Add(this);
                this.MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }


        /// <summary>
        /// Modify Parameter
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Collects the parameters touched by this change, so the caller can refresh their
            // cells.
            changedParamList = new List<Parameter>();
            //Change Logic Paramters so that to change the datatype
            if (param.Key == "LOGICEN" || param.Key == P_NAME || param.Key == "UPDMETH")
            {
                // Name, logic enable and update method edits go through modifyLogicParameters
                // first, which returns the logic parameters it changed.
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));

                // Enabling logic on a profile row is accepted only when the data type maps to
                // digital or analog input or output. For any other type the enable is forced back
                // to "Disable"/"0" and newXmlValue is reset, so the general assignment below also
                // stores 0 instead of the requested 1.
                if (param.Key == "LOGICEN" && newXmlValue == "1")
                {
                    if (this.IsProfileRow)
                    {
                        Parameter paramDT = this.Parameters["DT"] as Parameter;
                        BasicTypes bsType = LogicInterfaceMasterRowDataType.GetBasicType(paramDT.XmlInnerText);
                        if ((bsType == BasicTypes.DIGITAL_OUTPUT) || (bsType == BasicTypes.DIGITAL_INPUT) || (bsType ==
                        BasicTypes.ANALOG_OUTPUT) || (bsType == BasicTypes.ANALOG_INPUT))
                        {
                            param.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(bsType, this, mode));
                        }
                        else
                        {
                            param.IsCellEnabled = false;
                            param.CellValue = "Disable";
                            param.XmlInnerText = "0";
                            newXmlValue = "0";
                            changedParamList.AddRange(modifyLogicParameters(param, "0", this, mode));
                        }
                    }

                }
            }
            // General step for every key: the stored value becomes newXmlValue and the display
            // text is looked up from it. The key-specific branches below then adjust this result.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Changing the data type of a profile row re-checks whether logic may stay enabled,
            // using the same four-type rule as the LOGICEN branch. logicEnable is reported as
            // changed in both outcomes.
            if (param.Key == P_DT)
            {
                if (this.IsProfileRow)
                {
                    BasicTypes bsType = LogicInterfaceMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter logicEnable = this.Parameters["LOGICEN"] as Parameter;

                    if ((bsType == BasicTypes.DIGITAL_OUTPUT) || (bsType == BasicTypes.DIGITAL_INPUT) || (bsType ==
                         BasicTypes.ANALOG_OUTPUT) || (bsType == BasicTypes.ANALOG_INPUT))
                    {
                        logicEnable.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(bsType, this, mode));
                    }
                    else
                    {
                        logicEnable.IsCellEnabled = false;
                        logicEnable.CellValue = "Disable";
                        logicEnable.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicEnable, "0", this, mode));
                    }

                    changedParamList.Add(logicEnable);
                }
            }

            // On INSERT, a name edit with an empty value gets a generated default name for the
            // station. Then, for every mode except LOAD and MODIFY, a non-empty name is passed
            // through updateLogicName, so names arriving from a load or a plain edit are kept as
            // given.
            if (param.Key == P_NAME)
            {
                param.IsCellEnabled = true;

                if (mode == UpdateType.INSERT)
                {
                    if (string.IsNullOrEmpty(param.XmlInnerText))
                    {
                        param.XmlInnerText = param.CellValue = generateDefLogicName(parentStation);
                    }
                }
                switch (mode)
                {

                    case UpdateType.LOAD:
                    case UpdateType.MODIFY:
                        break;
                    default:
                        if (!string.IsNullOrEmpty(param.XmlInnerText))
                        {
                            param.XmlInnerText = param.CellValue = updateLogicName(param.XmlInnerText, 1, 1, parentStation);
                        }
                        break;
                }

            }
            // An incoming "Binary Input" data type is renamed only here, after the profile-row
            // block above has already derived the basic type from the raw value.
            if (param.Key == P_DT)
            {
                if (newXmlValue == "Binary Input")
                {
                    param.XmlInnerText = param.CellValue = "Digital Indication Single Bit";
                }
            }

            // The display text is built from the stored expression by applying these token pairs
            // in order. They reverse the replacements GetXmlLogicExp makes, and "K" maps to an
            // empty string so constants show without their prefix.
            if (param.Key == P_LOGXEXP)
            {
                string cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(newXmlValue, "$", "&");
                cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "RS", ">>");
                cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "LS", "<<");
                cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "K", "");
                cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "LT", "<");
                cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "GT", ">");
                cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "LE", "<=");
                cellVal = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "GE", ">=");
                param.CellValue = LogicInterfaceMasterRowDataType.GetDisplayLogicExp(cellVal, "EE", "==");

                // The UID expression is rebuilt from the stored expression on every change except
                // LOAD, where the stored UID value is kept. In both cases it is reported as
                // changed.
                Parameter uidExp = this.Parameters[P_UIDEXP] as Parameter;
                if(mode != UpdateType.LOAD)
                GetUIDExp(uidExp, param.XmlInnerText, UpdateType.INSERT);
                changedParamList.Add(uidExp);
            }
            return true;
        }
        /// <summary>
        /// Writes the UID form of a stored logic expression into param, which must be the UIDEXP
        /// parameter; for any other key param is left as it was. Always returns true. Any exception
        /// raised during conversion is swallowed, and because the value is cleared first and
        /// written only at the end, param is then left empty.
        /// </summary>
        public bool GetUIDExp(Parameter param,string XmlValue,UpdateType mode)
        {
            try
            {
                if (param.Key == P_UIDEXP)
                {
                    param.XmlInnerText = "";
                    string tempString = string.Empty;
                    string valFormattedString = string.Empty;
                    string operatorString = string.Empty;
                    // Tokens are split on single spaces, so the stored expression needs exactly
                    // one space between operands and operators, which is how GetXmlLogicExp writes
                    // it.
                    string[] logicExpArray = XmlValue.Split(' ');
                    foreach (string item in logicExpArray)
                    {
                        if (devCntrlr != null)
                        {
                            // Any token starting with "K", including an alias that happens to, is
                            // treated as a constant and copied unchanged.
                            if (item.StartsWith("K"))
                            {
                                tempString = tempString + item + " ";
                            }
                            else
                            {
                                // Any other token is looked up as an alias. An operator that
                                // resolves to no row adds nothing here and is copied by the
                                // operator test below instead.
                                Row rowObj = devCntrlr.getRowFromAliasName(item);
                                if (rowObj != null)
                                {
                                    Parameter nameParam = rowObj.Parameters[P_NAME] as Parameter;
                                    string[] labelArray = nameParam.XmlInnerText.Split(':');
                                    // counter is the label's position in the row's colon-separated
                                    // NAME, and it is added to the row number. For example, NAME
                                    // "IN1:IN2:IN3" on row 20 with token "IN3" gives "#22". If no
                                    // label matches, counter ends at the label count.
                                    int counter = 0;
                                    foreach (string label in labelArray)
                                    {
                                        if (label.Equals(item))
                                        {
                                            break;
                                        }
                                        counter++;
                                    }
                                    tempString = tempString + "#" + Convert.ToString(rowObj.RowNumber + counter) + " ";
                                }
                            }
                        }
                        // Operator tokens are copied whether or not a device controller exists, so
                        // without one the result holds operators only.
                        if (item == "!" || item == "$" || item == "|" || item == "(" || item == ")" || item == "RS" || item == "LS" || item == "[" || item == "]" || item == "~"
                             || item == "+" || item == "-" || item == "*" || item == "/" || item == "LT" || item == "GT" || item == "LE" || item == "GE" || item == "EE")
                        {
                            operatorString = item;
                            tempString = tempString + operatorString + " ";
                        }
                    }
                    tempString = tempString.TrimEnd(' ');
                    param.XmlInnerText = tempString;
                    
                }
            }
            catch (Exception)
            {

            }
            return true;
        }

        /// <summary>
        /// Converts a display expression into the stored form and writes it to both param and
        /// xmlExp. Only the LOGXEXP parameter is converted; for any other key, xmlExp stays empty
        /// and param is untouched. Always returns true.
        /// </summary>
        public bool GetXmlLogicExp(Parameter param, string logicExp, out string xmlExp, UpdateType mode)
        {
            xmlExp = "";
            if (param.Key == P_LOGXEXP)
            {
                xmlExp = "";
                string tempString = string.Empty;
                string valFormattedString = string.Empty;
                string operatorString = string.Empty;
                param.XmlInnerText = "";
                // Converts the display expression to the stored form. Tokens are separated by
                // spaces; the empty ones that doubled spaces or an empty expression leave are
                // skipped. A token that starts with a digit is a constant and gets the "K"
                // prefix. For example, "A & 5" becomes "A $ K5".
                string[] logicExpArray = logicExp.Split(' ');
                foreach (string item in logicExpArray)
                {
                    if (string.IsNullOrEmpty(item))
                        continue;
                    if (devCntrlr != null)
                    {
                        // A token not starting with a digit is kept only if it resolves to a row
                        // by alias, so unknown names and the operators handled below add nothing
                        // in this branch.
                        if (!(char.IsNumber(item, 0)))
                        {
                            Row rowObj = devCntrlr.getRowFromAliasName(item);
                            if (rowObj != null)
                            {
                                tempString = tempString + item + " ";
                            }
                        }
                        else
                        {
                            valFormattedString = "K" + item;
                            tempString = tempString + valFormattedString + " ";
                        }
                    }
                    // Shift, comparison and "&" operators are renamed, for example ">=" to "GE"
                    // and "&" to "$", so the stored form holds these words instead of the symbols.
                    // Every other operator is copied as it is.
                    if (item == "!" || item == "&" || item == "|" || item == "(" || item == ")" || item == ">>" || item == "<<" || item == "[" || item == "]" || item == "~"
                         || item == "+" || item == "-" || item == "*" || item == "/" || item == "<" || item == ">" || item == "<=" || item == ">=" || item == "==")
                    {
                        if (item == ">>")
                            tempString+="RS ";
                        else if (item == "<<")
                            tempString += "LS ";
                        else if (item == ">")
                            tempString += "GT ";
                        else if (item == "<")
                            tempString += "LT ";
                        else if (item == ">=")
                            tempString += "GE ";
                        else if (item == "<=")
                            tempString += "LE ";
                        else if (item == "==")
                            tempString += "EE ";
                        else if (item == "&")
                            tempString += "$ ";
                        else
                        {
                            operatorString = item;
                            tempString = tempString + operatorString + " ";
                        }
                    }
                }
                // Each appended token carries a trailing space, and the last one is removed here.
                tempString = tempString.TrimEnd(' ');
                param.XmlInnerText = tempString;
                xmlExp = param.XmlInnerText;
            }
            return true;
        }

        /// <summary>
        /// Reports whether the display expression contains the label shown in genObj's NAME cell.
        /// This is a plain substring test, so label "A1" also matches "A10 &amp; B". Returns false
        /// for non-row objects, an empty label or an empty expression. genObj's parent must be a
        /// Station whose parent is a Channel, or the casts throw InvalidCastException.
        /// </summary>
        public bool LogixExpContains(GenericObject genObj)
        {
            Parameter exp = this.Parameters[P_LOGXEXP] as Parameter;
            string label = string.Empty;
            if (genObj is Row)
            {
                Station parentObj = (Station)genObj.Parent;
                Channel channelObj = (Channel)parentObj.Parent;
                Parameter nameParam = genObj.Parameters[P_NAME] as Parameter;
                label = nameParam.CellValue;
            }
            if (!string.IsNullOrEmpty(label) && !string.IsNullOrEmpty(exp.CellValue))
            {
                return exp.CellValue.Contains(label);
            }
            return false;
        }

        /// <summary>
        /// Works like LogixExpContains but checks every colon-separated label of the row's name.
        /// The labels come from oldParams when it is given, falling back to the current NAME if
        /// oldParams has none, so a renamed row is still found under its previous labels. Returns
        /// true at the first non-empty label found in the display expression.
        /// </summary>
        public bool checkIfLogixExpContains(GenericObject genObj, Hashtable oldParams, long oldRowNum)
        {
            int noOfPoints = 1;
            int oldNoOfPoints = 1;
            Parameter exp = this.Parameters[P_LOGXEXP] as Parameter;
            List<string> labelList = new List<string>();
            if (genObj is Row)
            {
                Station parentObj = (Station)genObj.Parent;
                Channel channelObj = (Channel)parentObj.Parent;
                Parameter nOfpoints = genObj.Parameters["NPOINTS"] as Parameter;
                Parameter nameParam = genObj.Parameters[P_NAME] as Parameter;

                // NPOINTS is read as an integer, and a non-numeric value makes Convert.ToInt32
                // throw FormatException.
                if (nOfpoints != null)
                    noOfPoints = Convert.ToInt32(nOfpoints.CellValue);

                if (oldParams != null)
                {
                    Parameter oldNOfpoints = oldParams["NPOINTS"] as Parameter;
                    if (oldNOfpoints != null)
                        oldNoOfPoints = Convert.ToInt32(oldNOfpoints.XmlInnerText);
                    Parameter oldNameParam = (oldParams[P_NAME] as Parameter) ?? nameParam;
                    string[] oldLabelArray = oldNameParam.XmlInnerText.Split(':');
                    foreach (string labelStr in oldLabelArray)
                    {
                        string label = labelStr;
                        labelList.Add(label);
                    }
                }
                else
                {
                    string[] labelArray = nameParam.XmlInnerText.Split(':');
                    foreach (string labelStr in labelArray)
                    {
                        string label = labelStr;
                        labelList.Add(label);
                    }
                }
            }

            bool contains = false;
            foreach (string labels in labelList)
            {
                // contains is reassigned only for a non-empty label, so an empty label keeps the
                // previous result, which is false because the loop stops at the first true.
                if (!string.IsNullOrEmpty(labels) && !string.IsNullOrEmpty(exp.CellValue))
                {
                    contains = exp.CellValue.Contains(labels);
                }
                if (contains)
                {
                    break;
                }
            }
            return contains;
        }

        public int GetMaxOffsetInLogicExp(Row rowObj)
        {
            int maxOffset = -1;
            Parameter logicExp = this.Parameters[P_LOGXEXP] as Parameter;
            string logicExpString = logicExp.CellValue;
            if (string.IsNullOrEmpty(logicExpString))
                return -1;

            return maxOffset;
        }

        /// <summary>
        /// Asks the data type helper whether basic type bt may appear in this row's logic
        /// expression, based on the stored GPC value. Because Save derives GPC from the data type,
        /// the answer reflects the data type as of the last save, or the default GPC of 1 before
        /// any save.
        /// </summary>
        public bool SupportBT(BasicTypes bt)
        {
            Parameter gpcParam = this.Parameters[P_GPC] as Parameter;
            return (LogicInterfaceMasterRowDataType.CanIncludeBTInLogicExp(bt, gpcParam.XmlInnerText));
        }
    }
}
