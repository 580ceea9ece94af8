/*
 * Builds and edits one configuration row of the IEC_1107_Master protocol, held as named parameters
 * that carry a grid column and an XML position. The user picks an OA code from 1 to 8, and the
 * helper class turns it into an object-type text (OT), a basic type and a group number (GPC). Both
 * constructors build the column table before creating the parameters, because each parameter reads
 * its column from it. Save recomputes the derived values and, for a new row, creates a key and
 * attaches the row to its parent. ModifyParameter reacts to OA changes by adjusting NCHARS, OT and
 * the logic parameters.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Represents row defined protocol Objects
    /// </summary>
    public class IEC1107MasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column: OA, NCHARS, EVENT and Comments get columns 0
        /// to 3, and the other keys get -1.
        /// </summary>
        private Dictionary<String, int> rowColIndexTable = null;
        private Row mapFromRow = null;
        /// <summary>
        /// Station used by ModifyParameter when it generates or updates a default logic name.
        /// </summary>
        private Station parentStation = null;
        private int mRowNum = 0;

        /// <summary>
        /// constructor to create profile rows.
        /// </summary>
        /// <param name="pStation">hold parent station information</param>
        public IEC1107MasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_1107_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_1107_Master");

            // Only profile rows get the LOGICEN and NAME handling in ModifyParameter.
            IsProfileRow = true;
            this.IsDiagPoint = isDiagPoint;
            this.ElementType = ElementType.ProfileRow;
            this.BasicType = BasicTypes.NULL;
            this.parentStation = pStation;
            // Must run before InitializeParameters, which reads every column from
            // rowColIndexTable; an absent key would throw KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// constructor to create mapped rows.
        /// </summary>
        /// <param name="parent">mapped row parent</param>
        /// <param name="basicType">row's basic type</param>
        public IEC1107MasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_1107_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_1107_Master");

            // Mapped rows are never profile rows, so an OA change in ModifyParameter leaves their
            // logic parameters alone; BasicType comes from the argument until Save recomputes it.
            IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;
            this.ElementType = ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }


        /// <summary>
        /// Initialize row_col_index_table for IEC_1107_Master row
        /// </summary>        
        private void InitRowColIndexTable()
        {
            // Each call replaces the table with a fresh one.
            rowColIndexTable = new Dictionary<String, int>();

            // The post-increments give OA 0, NCHARS 1, EVENT 2 and Comments 3, in that order.
            int start_index = 0;

            rowColIndexTable.Add("OA", start_index++);
            rowColIndexTable.Add("NCHARS", start_index++);
            rowColIndexTable.Add("EVENT", start_index++);
            rowColIndexTable.Add("Comments", start_index++);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("OD", -1);
            rowColIndexTable.Add("OT", -1);
            rowColIndexTable.Add("GPC", -1);
            
        }



        /// <summary>
        /// Initialize parameters to default values.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // Increments once per parameter in add order, giving OD 0, OA 1, OT 2, NPOINTS 3,
            // EVENT 4, GPC 5, Comments 6 and NCHARS 7; this XML order differs from the grid column
            // order.
            Int32 xmlIndex = 0;

            // add new parameter OD to Row.

            param = new Parameter();
            param.Key = "OD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // OD is read-only; Save fills its XML text with OA's display text.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "OD";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["OD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add("OD", param);


            param = new Parameter();
            
            param.Key = "OA";
            // The default display text "CT Ratio" matches the default XML code "1" set below.
            param.CellValue = "CT Ratio";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each entry pairs a display text with an XML code; codes "1" to "8" are exactly the
            // values GetOTValue accepts.
            param.DisplayList.Add(new ComboBoxRange("CT Ratio", "1"));
            param.DisplayList.Add(new ComboBoxRange("PT Ratio", "2"));
            param.DisplayList.Add(new ComboBoxRange("Meter Make", "3"));
            param.DisplayList.Add(new ComboBoxRange("Meter Serial No", "4"));
            param.DisplayList.Add(new ComboBoxRange("Communication Status", "5"));
            param.DisplayList.Add(new ComboBoxRange("Event Profile", "6"));
            param.DisplayList.Add(new ComboBoxRange("Midnight Data Profile", "7"));
            param.DisplayList.Add(new ComboBoxRange("Time Block Data Profile", "8"));


            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "OA";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "KEY1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.Key = "OA";
            Parameters.Add("OA", param);


            // add new parameter OT to Row.
            param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // Derived from the default OA code "1", so OT starts as "Analog Input" and stays
            // consistent with OA.
            param.XmlInnerText = IEC1107MasterRowDataType.GetOTValue("1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add("OT", param);


            // add new parameter NPOINTS to Row. 
            param = new Parameter();
            
            // NPOINTS is fixed at "1" and disabled, and its XML text copies the cell value.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY2");
            param.RowColIndex = rowColIndexTable["NPOINTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "NPOINTS";
            param.Key = "NPOINTS";
            Parameters.Add(param.Key, param);

            // add new parameter Event to Row.
            param = new Parameter();
            param.Key = "EVENT";
            // The default display "Enable" matches the XML code "1" below.
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Events";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.Key = "EVENT";
            Parameters.Add("EVENT", param);

            // add new parameter GPC to Row.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // GPC stays empty until Save derives it from OD.
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["GPC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "GPC";
            param.Key = "GPC";
            Parameters.Add("GPC", param);
            
            // add new parameter Description to Row.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["Comments"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "Comments";
            param.Key = "Comments";
            Parameters.Add("Comments", param);

            // add new parameter NCHARS to Row.
            param = new Parameter();
            // The starting value "0" is replaced by ModifyParameter: 40 for the string types (OA 3
            // or 4), except in LOAD mode, and 0 for every other type.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1d, 100d));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Characters";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable["NCHARS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "NCHARS";
            param.Key = "NCHARS";
            Parameters.Add(param.Key, param);


        }

        /// <summary>
        /// Store row to memory and database.
        /// </summary>
        /// <param name="parent">parent station</param>
        /// <param name="rowNo">row number</param>
        /// <param name="isModify">store or modify</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Rows that already have mapped rows or children may not change basic type.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0))
            {
                if (BasicType != IEC1107MasterRowDataType.GetBasicType((Parameters["OT"] as Parameter).XmlInnerText))
                {
                    throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);                    
                }
            }

            Parameter OT = (Parameters["OT"] as Parameter);

            Parameter GPC = (Parameters["GPC"] as Parameter);

            Parameter OD = (Parameters["OD"] as Parameter);

           Parameter OA = (Parameters["OA"] as Parameter);

           // This lookup may yield no parameter; the null check below handles that case.
           Parameter LOGICEN = (Parameters["LOGICEN"] as Parameter);

            // Order matters: GPC reads OD and BasicType reads OT, so both must be set first. For
            // example, OA "4" gives OD "Meter Serial No", OT "String", GPC "3" and BasicType
            // STRING.
            OD.XmlInnerText = OA.GetDisplayValue(OA.XmlInnerText);           
            OA.CellValue = OA.GetDisplayValue(OA.XmlInnerText);
            OT.XmlInnerText = IEC1107MasterRowDataType.GetOTValue(OA.XmlInnerText);
            GPC.XmlInnerText = IEC1107MasterRowDataType.GetGpcNumber(OD.XmlInnerText);
            BasicType = IEC1107MasterRowDataType.GetBasicType(OT.XmlInnerText);

            if (LOGICEN != null)
            {
                // GetBasicType only returns ANALOG_INPUT, STRING, DIGITAL_INPUT or
                // COMPOSITE_INPUT, so here only OA codes 1, 2 (analog) and 5 (binary) enable
                // logic.
                if (BasicType == BasicTypes.DIGITAL_OUTPUT || BasicType == BasicTypes.DIGITAL_INPUT || BasicType == BasicTypes.ANALOG_OUTPUT || BasicType == BasicTypes.ANALOG_INPUT)
                {
                    LOGICEN.IsCellEnabled = true;

                    // TDT and ATTRIBUTE are dereferenced without checks, so they must exist
                    // whenever LOGICEN does.
                    Parameter TTY = (Parameters["TDT"] as Parameter);
                    Parameter ATTRIBUTE = (Parameters["ATTRIBUTE"] as Parameter);
                    TTY.DisplayList.Clear();
                    // The target data type choices are rebuilt from the current basic type.
                    TTY.DisplayList = GetLogicTargetDataTypeList(BasicType);
                    // The XML text and the displayed cell get the same attribute value.
                    ATTRIBUTE.XmlInnerText = ATTRIBUTE.CellValue = GetLogicAttributeValue(BasicType);
                }
                else
                {
                    LOGICEN.IsCellEnabled = false;
                }
            }

            // if this is a fresh row.
            if (!isModify)
            {
                // A key is created only for a new row; a modified row keeps its key and parent
                // link, so it is never added to ChildList twice.
                string location = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(ElementType, this.ProtocolType, location);


                this.Parent = parent;
                this.Parent.ChildList.Add(this);
            }
            // Updated on every save, new or modified; for example, rowNo 5 gives the name "Row5".
            RowNumber = rowNo;

            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Used to add mapped row.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // Recomputes OD, OT, GPC and BasicType in the same order as the profile Save, but
            // without the basic-type guard and without touching logic parameters.
            Parameter OT = (Parameters["OT"] as Parameter);
            Parameter GPC = (Parameters["GPC"] as Parameter);
            Parameter OD = (Parameters["OD"] as Parameter);
            Parameter OA = (Parameters["OA"] as Parameter);
            OD.XmlInnerText = OA.GetDisplayValue(OA.XmlInnerText);
            OT.XmlInnerText = IEC1107MasterRowDataType.GetOTValue(OA.XmlInnerText);
            OA.CellValue = OA.GetDisplayValue(OA.XmlInnerText);
            GPC.XmlInnerText = IEC1107MasterRowDataType.GetGpcNumber(OD.XmlInnerText);
            BasicType = IEC1107MasterRowDataType.GetBasicType(OT.XmlInnerText);

            // Unlike the profile Save, RowNumber and Name are set only for a new row and are left
            // as they are on modify.
            if (!isModify)
            {
                RowNumber = rowNo;

                //Generate a key for the mapped row
                string station_key = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(ElementType, this.ProtocolType, station_key);

                Name = "Row" + rowNo;
                this.Parent = parent;
                this.Parent.ChildList.Add(this);
                // Links both ways; adding this row to the source's MappedRows makes the basic-type
                // guard apply when the source row is saved again.
                this.MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }



        /// <summary>
        /// Change the paremeter value.
        /// </summary>
        /// <param name="param">parameter which is going to change</param>
        /// <param name="newXmlValue">new value</param>
        /// <returns>changed status</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // A new list is created on every call, and the method always returns true.
            changedParamList = new List<Parameter>();

            // Logic-related keys first go through the shared logic handling.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
                // Enabling logic on a profile row is checked against the type derived from the
                // current OA code, not against the stored BasicType.
                if (param.Key == "LOGICEN" && newXmlValue == "1")
                {
                    if (this.IsProfileRow == true)
                    {
                        Parameter OA = (Parameters["OA"] as Parameter);
                        BasicTypes BT = IEC1107MasterRowDataType.GetBasicType(IEC1107MasterRowDataType.GetOTValue( OA.XmlInnerText));
                        if (BT == BasicTypes.DIGITAL_OUTPUT ||
                                BT == BasicTypes.DIGITAL_INPUT ||
                                BT == BasicTypes.ANALOG_OUTPUT ||
                                BT == BasicTypes.ANALOG_INPUT)
                        {
                            param.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(BT, this, mode));
                        }
                        else
                        {
                            param.IsCellEnabled = false;
                            param.CellValue = "Disable";
                            param.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(param, "0", this, mode));
                            newXmlValue = "0";
                        }
                    }
                }
            }
            // Runs for every key: the cell shows the display text for the new XML value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;


            // A change of OA cascades to OT, NCHARS and, on profile rows, to LOGICEN and NAME.
            if (param.Key == "OA")
            {

                Parameter NCHARS = (Parameters["NCHARS"] as Parameter);
                Parameter OT = (Parameters["OT"] as Parameter);
                // OT is updated at once, so the guard in Save later sees the new type.
                OT.XmlInnerText = IEC1107MasterRowDataType.GetOTValue(param.XmlInnerText);
                // If datatype is string of auto configureation chars
                if (param.XmlInnerText == "3" || param.XmlInnerText == "4")
                {
                    NCHARS.IsCellEnabled = true;
                    // In LOAD mode the stored NCHARS value is kept; in every other mode it is
                    // reset to 40.
                    if (mode != UpdateType.LOAD)
                    {
                        NCHARS.CellValue = NCHARS.XmlInnerText = "40";
                        
                    }

                }
                else
                {
                    // Every other type resets NCHARS to 0 in every mode, LOAD included.
                    NCHARS.IsCellEnabled = false;
                    NCHARS.CellValue = NCHARS.XmlInnerText = "0";
                }

                if (IsProfileRow == true)
                {
                    // newXmlValue equals param.XmlInnerText at this point; for example, "5" gives
                    // "Binary Input" and DIGITAL_INPUT, which enables logic.
                    BasicTypes BT = IEC1107MasterRowDataType.GetBasicType(IEC1107MasterRowDataType.GetOTValue(newXmlValue));


                    // Dereferenced below without a null check, so a profile row must have LOGICEN
                    // whenever OA is modified.
                    Parameter LOGICEN = (Parameters["LOGICEN"] as Parameter);
                    if (BT == BasicTypes.DIGITAL_OUTPUT ||
                            BT == BasicTypes.DIGITAL_INPUT ||
                            BT == BasicTypes.ANALOG_OUTPUT ||
                            BT == BasicTypes.ANALOG_INPUT)
                    {
                        LOGICEN.IsCellEnabled = true;

                        changedParamList.AddRange(getLogicParameterValues(BT, this, mode));
                    }
                    else
                    {
                        LOGICEN.IsCellEnabled = false;
                        LOGICEN.CellValue = "Disable";
                        LOGICEN.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(LOGICEN, "0", this, mode));
                    }
                    // LOGICEN is reported as changed in both branches.
                    changedParamList.Add(LOGICEN);

                    Parameter NAME = (Parameters["NAME"] as Parameter);
                    if (NAME != null)
                    {
                        NAME.IsCellEnabled = true;
                        // A default name is generated only on INSERT and only when the name is
                        // empty.
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(NAME.XmlInnerText))
                            {
                                NAME.CellValue = NAME.XmlInnerText = generateDefLogicName(this.parentStation);
                            }
                        }
                        // In modes other than LOAD and MODIFY, a non-empty name goes through
                        // updateLogicName, so on INSERT a freshly generated name does too.
                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(NAME.XmlInnerText))
                        {
                            NAME.CellValue = NAME.XmlInnerText = updateLogicName(NAME.XmlInnerText, 1, 1, this.parentStation);
                        }
                        changedParamList.Add(NAME);
                    }
                }

                // OT and NCHARS are reported so the caller can refresh them after an OA change.
                changedParamList.Add(OT);
                changedParamList.Add(NCHARS);
            }
            return true;
        }  

       

      
    }

    /// <summary>
    /// Holds RowDataTypes of IEC_1107_Master
    /// </summary>
    class IEC1107MasterRowDataType
    {
        /// <summary>
        /// The first four constants are the OT texts GetOTValue produces; the rest equal OA's
        /// display texts, which GetGpcNumber receives through OD.
        /// </summary>
        internal const string AnalogInput = "Analog Input";
        internal const string StringInput = "String";
        internal const string BinaryInput = "Binary Input";
        internal const string ProfileInput = "Profile";
        internal const string CTRatio = "CT Ratio";
        internal const string PTRatio = "PT Ratio";
        internal const string MeterMake = "Meter Make";
        internal const string MeterSerialNo = "Meter Serial No";
        internal const string CommunicationStatus = "Communication Status";
        internal const string EventProfileInput = "Event Profile";
        internal const string MidnightDataProfileInput = "Midnight Data Profile";
        internal const string TimeBlockDataProfileInput = "Time Block Data Profile";
        
        /// <summary>
        /// Get the Grupu Type
        /// </summary>
        /// <param name="rowDataType">Row Data Type</param>
        /// <returns>Gpc Numebr as String</returns>
        internal static string GetGpcNumber(string rowDataType)
        {
            // The -1 is never returned, because any unmatched text throws.
            int gpc = -1;
            switch (rowDataType)
            {
                // For example, "CT Ratio" and "PT Ratio" share group 2, and "Meter Make" and
                // "Meter Serial No" share group 3.
                case CommunicationStatus:
                    gpc = 1;
                    break;
                case CTRatio:
                case PTRatio:
                    gpc = 2;
                    break;
                case MeterMake:
                case MeterSerialNo:
                    gpc = 3;
                    break;
                case EventProfileInput:
                    gpc = 4;
                    break;
                case MidnightDataProfileInput:
                    gpc = 5;
                    break;
                case TimeBlockDataProfileInput:
                    gpc = 6;
                    break;
                default:
                    // Any other text throws, including the OT texts such as "Analog Input", as
                    // well as empty or null input.
                    throw new Exception(Resource.configured + "'" + rowDataType + "'" + Resource.valuein + " " + GlobalData.ProtocolList.getProtocolName("IEC_1107_Master") + " " +  Resource.isnotdefined);
                    
            }
            return gpc.ToString();
        }

        /// <summary>
        /// Mapping Row Data Type to Basic Type.
        /// </summary>
        /// <param name="rowDataType">Row Data type</param>
        /// <returns>Basic Type</returns>
        internal static BasicTypes GetBasicType(string rowDataType)
        {

            // Only the four OT texts map to a basic type; OA display texts such as "CT Ratio" fall
            // to the default case and throw.
            switch (rowDataType)
            {
                case AnalogInput:
                    return BasicTypes.ANALOG_INPUT;

                case StringInput:
                    return BasicTypes.STRING;
                case BinaryInput:
                    return BasicTypes.DIGITAL_INPUT;
                case ProfileInput:
                    return BasicTypes.COMPOSITE_INPUT;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + GlobalData.ProtocolList.getProtocolName("IEC_1107_Master"));
            }
        }
        /// <summary>
        /// OT is String, Binary Input, Analog Input or Profile
        /// </summary>
        /// <param name="OAValue">OA value</param>
        /// <returns>OT value</returns>
        internal static string GetOTValue(string OAValue)
        {
            string ot = String.Empty;
            // 1 - CT Ratio 
            // 2 - PT Ratio
            // 3 - Meter Make
            // 4 - Meter serial No
            // 5 - Communication Status
            // 6, 7, 8 - Profiles

            // 1, 2 -> AnalogInput
            // 3, 4 -> StringInput
            // 5 -> BinaryInput
            // 6, 7, 8 -> Profile
            switch (OAValue)
            {
                case "1":
                case "2":
                    ot = AnalogInput;
                    break;
                case "3":
                case "4":
                    ot = StringInput;
                    break;
                case "5":
                    ot = BinaryInput;
                    break;
                case "6":
                case "7":
                case "8":
                    ot = ProfileInput;
                    break;
                // Any other code, including empty or null input, throws instead of returning an
                // empty OT.
                default:
                    throw new Exception(Resource.objecttypeisnotdefinedforoa + "' " + OAValue + "'" +  Resource.in1 + " " + GlobalData.ProtocolList.getProtocolName("IEC_1107_Master"));
            }
            return ot;
        }
    }
}
