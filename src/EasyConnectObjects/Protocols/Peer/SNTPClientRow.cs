using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    // This is row class:
    public class SNTPClientRow : Row
    {
        // Table to store rbx related values for each parameter in row:
        Dictionary<string, int> rowColIndexTable;           // KEY, Value. value is index of column where this key values need to be filled
        private Row mapFromRow;
        private int maxOffsetValue;
        private int stationNo;
        private Station parentStation;
        private Converter conv;

        #region Constructor
        // Constructor to create profile row
        public SNTPClientRow(Station pStation, RowType rowtype)
        {
            // Profile row: ElementType is set before InitializeParameters so the parameters are
            // built for a profile row, and the parent chain must be three levels deep or this
            // throws.
            this.ProtocolType = ProtocolList.getProtocol("SNTP_Peer");
            this.ProtocolName = ProtocolList.getProtocolName("SNTP_Peer");
            this.rowType = rowtype;
            this.IsProfileRow = true;
            this.Parent = pStation;
            parentStation = pStation;
            // conv is set only when the great-grandparent of the station is a Converter; otherwise
            // it stays null.
            if (parentStation.Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                conv = (Converter)(object)this.parentStation.Parent.Parent.Parent;
            }

            this.ElementType = ElementType.ProfileRow;
            // The index table must exist before InitializeParameters, which reads rowColIndexTable
            // for every key it adds.
            InitRowColIndexTable();
            InitializeParameters();
        }

        // Constructor to create mapped row
        public SNTPClientRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = ProtocolList.getProtocol("SNTP_Peer");
            this.ProtocolName = ProtocolList.getProtocolName("SNTP_Peer");
            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;
            this.ElementType = ElementType.MappedRow;
            parentStation = parent;
            this.mapFromRow = mapFrom;
            mRowNum = mapRowNum;

            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        // Initialize the table:
        private void InitRowColIndexTable()
        {
            // Keys OD, OT, EVENT and Comments get grid columns 0 to 3 in that order, so the grid
            // shows Object, Object Type, Event, Comments.
            rowColIndexTable = new Dictionary<string, int>(); // KEY, Value. value is index of parameter
            int i = 0;
            rowColIndexTable.Add("OD", i++);
            rowColIndexTable.Add("OT", i++);
            rowColIndexTable.Add("EVENT", i++);
            rowColIndexTable.Add("Comments", i++);

            // OBJ, NPOINTS and GPC get index -1, so they have no grid column but are still written
            // to XML.
            rowColIndexTable.Add("OBJ", -1);                  // Dummy
            rowColIndexTable.Add("NPOINTS", -1);               // Dummy
            rowColIndexTable.Add("GPC", -1);              // Dummy
        }

        // Creates the parameters and adds them to Parameters; called from the constructors.
        public override void InitializeParameters()
        {
            Parameter param;
            // XmlIndex follows the order parameters are added (OD 0, OBJ 1, OT 2, NPOINTS 3, EVENT
            // 4, GPC 5, Comments 6), so reordering the blocks changes the stored layout.
            int offset = 0;

            #region Add Parameters to row with index based on rbx request order
            // OD
            param = new Parameter();
            param.Key = "OD";   // name in hsb xml
            param.CellValue = SNTPClientRowDataType.OD_Alarm_Indication;             // default value
            param.DisplayControl = GridViewControlType.COMBOBOX;            // control type
            param.DisplayList.Add(new ComboBoxRange(SNTPClientRowDataType.OD_Alarm_Indication, SNTPClientRowDataType.OD_Alarm_Indication));            // add possible values for this parameter
            param.DisplayList.Add(new ComboBoxRange(SNTPClientRowDataType.OD_Alarm_Reason, SNTPClientRowDataType.OD_Alarm_Reason));
            param.IsCellEnabled = true;                                     // is parameter value can be changed by user
            param.IsHeading = false;                                        // this parameter will come in column header or not
            param.HeaderText = "Object";                 // Column Header name to which this parameter is represented
            param.XmlInnerText = param.GetXmlValue(param.CellValue);        // corresponding xml value.   (e.g. Modbus --> Hold Register)
            param.RowColIndex = rowColIndexTable[param.Key];                // This index is at gridview column index
            param.XmlIndex = offset++;                                      // This index will be used to store core attributes in united row.
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            //OBJ
            param = new Parameter();
            param.Key = "OBJ";   // name in hsb xml
            param.CellValue = string.Empty;             // default value
            param.DisplayControl = GridViewControlType.TEXTBOX;            // control type
            // OD must already be in Parameters because FillParameterDisplayList reads it for OBJ;
            // with the default OD this sets XmlInnerText to "1".
            this.FillParameterDisplayList(param);
            param.IsCellEnabled = false;                                     // is parameter value can be changed by user
            param.IsHeading = false;                                        // this parameter will come in column header or not
            param.HeaderText = "Object";                 // Column Header name to which this parameter is represented
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "Key1");
            param.RowColIndex = rowColIndexTable[param.Key];                // This index is at gridview column index
            param.XmlIndex = offset++;                                      // This index will be used to store core attributes in united row.
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // OT
            param = new Parameter();
            param.Key = "OT";   // name in hsb xml
            // OT has no explicit default: FillParameterDisplayList derives it from OD, so with the
            // default Alarm Indication it becomes Binary Input.
            this.FillParameterDisplayList(param);


            param.IsCellEnabled = false;                                     // is parameter value can be changed by user
            param.IsHeading = false;                                        // this parameter will come in column header or not
            param.HeaderText = "Object Type";                 // Column Header name to which this parameter is represented
            param.RowColIndex = rowColIndexTable[param.Key];                // This index is at gridview column index
            param.XmlIndex = offset++;                                      // This index will be used to store core attributes in united row.
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            //NPOINTS
            param = new Parameter();
            param.Key = "NPOINTS";   // name in hsb xml
            param.CellValue = string.Empty;             // default value
            param.DisplayControl = GridViewControlType.TEXTBOX;            // control type
            param.IsCellEnabled = false;                                     // is parameter value can be changed by user
            param.IsHeading = false;                                        // this parameter will come in column header or not
            param.HeaderText = "NPOINTS";                 // Column Header name to which this parameter is represented
            // One point per row, always written as "1".
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "Key2");
            param.RowColIndex = rowColIndexTable[param.Key];                // This index is at gridview column index
            param.XmlIndex = offset++;                                      // This index will be used to store core attributes in united row.
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            //Event
            param = new Parameter();
            param.Key = "EVENT";   // name in hsb xml
            param.CellValue = "Disable";             // default value
            param.DisplayControl = GridViewControlType.COMBOBOX;            // control type
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));            // add possible values for this parameter
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;                                     // is parameter value can be changed by user
            param.IsHeading = false;                                        // this parameter will come in column header or not
            param.HeaderText = "Event";                 // Column Header name to which this parameter is represented
            param.XmlInnerText = "0";        // corresponding xml value.   (e.g. Modbus --> Hold Register)
            param.RowColIndex = rowColIndexTable[param.Key];                // This index is at gridview column index
            param.XmlIndex = offset++;                                      // This index will be used to store core attributes in united row.
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // GPC
            param = new Parameter();
            param.Key = "GPC";   // name in hsb xml
            param.CellValue = "Disable";             // default value
            param.DisplayControl = GridViewControlType.COMBOBOX;            // control type
            param.IsCellEnabled = false;                                     // is parameter value can be changed by user
            param.IsHeading = false;                                        // this parameter will come in column header or not
            param.HeaderText = string.Empty;                 // Column Header name to which this parameter is represented
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];                // This index is at gridview column index
            param.XmlIndex = offset++;                                      // This index will be used to store core attributes in united row.
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
           
            // COMMENTS
            param = new Parameter();
            param.Key = "Comments";   // name in hsb xml
            param.CellValue = string.Empty;             // default value
            param.DisplayControl = GridViewControlType.TEXTBOX;            // control type
            param.IsCellEnabled = true;                                     // is parameter value can be changed by user
            param.IsHeading = false;                                        // this parameter will come in column header or not
            param.HeaderText = "Comments";                 // Column Header name to which this parameter is represented
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];                // This index is at gridview column index
            param.XmlIndex = offset++;                                      // This index will be used to store core attributes in united row.
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
      
            #endregion
        }

        int mRowNum = 0;

        // Save the row
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // The basic type cannot change once the row has mapped rows or children, because those
            // depend on it.
            if (isModify && (this.MappedRows.Count > 0 || ChildList.Count > 0) && this.BasicType != SNTPClientRowDataType.GetBasicType(((Parameter)Parameters["OT"]).CellValue))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            // GPC, BasicType and OBJ are recomputed from OT and OD on every save; an OT or OD
            // outside the two known values throws here.
            Parameter ot = (Parameter)this.Parameters["OT"];
            Parameter gpc = (Parameter)this.Parameters["GPC"];
            gpc.XmlInnerText = SNTPClientRowDataType.GetGpcNumber(ot.CellValue);
            this.BasicType = SNTPClientRowDataType.GetBasicType(ot.CellValue);

            Parameter od = (Parameter)this.Parameters["OD"];
            Parameter obj = (Parameter)this.Parameters["OBJ"];    
            obj.XmlInnerText = SNTPClientRowDataType.GetOBJValue(od.CellValue);

            // Generate a key. You must use this static function to create key. If already generated Do Nothing
            if (!isModify)
            {
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Parent = parent;
                this.Parent.ChildList.Add(this);
            }
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        // Save the Mapped Row
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter ot = (Parameter)this.Parameters["OT"];
            Parameter gpc = (Parameter)this.Parameters["GPC"];

            Parameter od = (Parameter)this.Parameters["OD"];
            Parameter obj = (Parameter)this.Parameters["OBJ"];
            // Uses the OD XmlInnerText, not the CellValue; both hold the same text for OD.
            obj.XmlInnerText = SNTPClientRowDataType.GetOBJValue(od.XmlInnerText);

            if (!isModify)
            {
                this.RowNumber = rowNo;
                // Generate a key. You must use this static function to create key. If already generated Do Nothing
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);

                this.Name = "Row" + rowNo;
                this.Parent = parent;
                this.Parent.ChildList.Add(this);

                // Links both ways so the source row knows it has a mapped row, which then blocks a
                // basic type change in Save.
                this.MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }

        // Set parameter value.
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Logic parameters are delegated first so their dependent changes are reported along
            // with this one.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // OD fixes OT and GPC: Alarm Indication gives Binary Input with GPC 1, Alarm Reason
            // gives Analog Input with GPC 2.
            if (param.Key == "OD")
            {
                Parameter gpc = (Parameter)this.Parameters["GPC"];
                Parameter ot = (Parameter)this.Parameters["OT"];
                if (param.XmlInnerText == SNTPClientRowDataType.OD_Alarm_Indication)
                {
                    ot.XmlInnerText = ot.CellValue = SNTPClientRowDataType.OT_BinaryInput;
                    gpc.XmlInnerText = SNTPClientRowDataType.GetGpcNumber(ot.XmlInnerText);
                }
                else if (param.XmlInnerText == SNTPClientRowDataType.OD_Alarm_Reason)
                {
                    ot.XmlInnerText = ot.CellValue = SNTPClientRowDataType.OT_AnalogInput;
                    gpc.XmlInnerText = SNTPClientRowDataType.GetGpcNumber(ot.XmlInnerText);
                }
                changedParamList.Add(gpc);
                changedParamList.Add(ot);
            }


            #region Logic Params Development - if profile row

            // Logic Params Development
            if (IsProfileRow)
            {
                Parameter otParamIfForLogic = (Parameter)this.Parameters["OT"];
                // Throws if OT holds anything other than the two known object types.
                EasyConnect.GlobalData.BasicTypes basicTypeIfForLogic = SNTPClientRowDataType.GetBasicType(otParamIfForLogic.CellValue);

                // check if basic type is a digital or analog input/output then enable logic enable.
                Parameter logicEnableParam = (Parameter)this.Parameters["LOGICEN"];
                // Both OT values map to DIGITAL_INPUT or ANALOG_INPUT, so with the current types
                // the else branch is not reached.
                if (basicTypeIfForLogic == BasicTypes.DIGITAL_OUTPUT ||
                    basicTypeIfForLogic == BasicTypes.DIGITAL_INPUT ||
                    basicTypeIfForLogic == BasicTypes.ANALOG_OUTPUT ||
                    basicTypeIfForLogic == BasicTypes.ANALOG_INPUT)
                {
                    logicEnableParam.IsCellEnabled = true;
                    changedParamList.AddRange(getLogicParameterValues(basicTypeIfForLogic, this, mode));
                }
                else
                {
                    logicEnableParam.IsCellEnabled = false;
                    logicEnableParam.CellValue = "Disable";
                    logicEnableParam.XmlInnerText = "0";
                    changedParamList.AddRange(modifyLogicParameters(logicEnableParam, "0", this, mode));
                }
                changedParamList.Add(logicEnableParam);

                Parameter hexLogicParam = (Parameter)this.Parameters["NAME"];
                Parameter npointsParam = (Parameter)this.Parameters["NPOINTS"];
                // NAME may not exist on the row, so it is checked before use.
                if (hexLogicParam != null)
                {
                    hexLogicParam.IsCellEnabled = true;
                    // On insert, a default logic name is generated only when none is set, so a
                    // copied name is kept.
                    if (mode == UpdateType.INSERT)
                    {
                        if (String.IsNullOrEmpty(hexLogicParam.XmlInnerText))
                        {
                            hexLogicParam.CellValue = hexLogicParam.XmlInnerText = this.generateDefLogicName(this.parentStation);
                        }
                    }
                    // On any mode other than load or modify, an existing logic name is passed
                    // through updateLogicName so the name for this row is renewed.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(hexLogicParam.XmlInnerText))
                    {
                        hexLogicParam.XmlInnerText = hexLogicParam.CellValue = this.updateLogicName(hexLogicParam.XmlInnerText, 1, 1, this.parentStation);
                    }
                      
                    changedParamList.Add(hexLogicParam);
                }
            }
            #endregion
           

            return true;
        }

        // Called from comboBox editing, to update combobox list
        public override void FillParameterDisplayList(Parameter param)
        {
            if (param.Key == "OD")
            {
                param.DisplayList.Clear();
                // Both overloads currently return the same two entries.
                param.DisplayList = this.IsProfileRow ? SNTPClientRowDataType.GetODList() : SNTPClientRowDataType.GetODList(this.BasicType);
            }
            if (param.Key == "OT")
            {
                Parameter od = (Parameter)Parameters["OD"];
                // OT has no list of its own; it is forced to the single type allowed for the
                // current OD.
                if (od.XmlInnerText == SNTPClientRowDataType.OD_Alarm_Indication)
                {
                    param.XmlInnerText = param.CellValue = SNTPClientRowDataType.OT_BinaryInput;
                }
                else if (od.XmlInnerText == SNTPClientRowDataType.OD_Alarm_Reason)
                {
                    param.XmlInnerText = param.CellValue = SNTPClientRowDataType.OT_AnalogInput;
                }
            }
            else if (param.Key == "OBJ")
            {
                Parameter od = (Parameter)Parameters["OD"];
                if (od.XmlInnerText == SNTPClientRowDataType.OD_Alarm_Indication)
                {
                    // The same numbers as GetOBJValue: 1 for Alarm Indication, 2 for Alarm Reason.
                    param.XmlInnerText = "1";
                }
                else if (od.XmlInnerText == SNTPClientRowDataType.OD_Alarm_Reason)
                {
                    param.XmlInnerText = "2";
                }
            }
        }
    }
}
