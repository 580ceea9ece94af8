/*
 * Represents one point row of the HSB master protocol table. It is either a profile row defined
 * directly under a station or a mapped row restricted to a given basic type. InitializeParameters
 * builds seven parameters, four of them grid columns. OBJ and GPC are filled only in Save, which
 * turns the chosen Object and Object Type names into numeric codes and the row's basic type
 * through HSBMasterRowDataType, and registers the row with its parent on first save.
 * ModifyParameter stores an edit and then cascades it: a new Object refills the Object Type
 * choices and decides whether Event is editable, and a new Object Type on a profile row updates
 * the logic and name parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class HSBMasterRow:Row
    {
        #region Variables

        /// <summary>
        /// Grid column per key. OD, OT, EVENT and Comments get columns 0 to 3, while OBJ, NPOINTS
        /// and GPC get -1 instead of a column.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Station used to generate and update logic names. It is set only by the profile-row
        /// constructor and read only in the profile-row branch of ModifyParameter.
        /// </summary>
        Station parentStation;

        #endregion

        #region Constructor

        #region 1

        public HSBMasterRow(Station parent, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("HSB_Master");
            ProtocolName = ProtocolList.getProtocolName("HSB_Master");

            // A profile row gets unrestricted OD/OT lists and has its logic and name parameters
            // handled when OT changes.
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;
            parentStation = parent;

            InitRowColIndexTable();
            InitializeParameters();
        }


        #endregion

        #region 2

        /// <summary>
        /// Mapped row: the fixed BasicType narrows the OD and OT lists, and the second Save
        /// overload links the row to its source row.
        /// </summary>
        public HSBMasterRow(BasicTypes basicType)
        {
            ProtocolType = ProtocolList.getProtocol("HSB_Master");
            ProtocolName = ProtocolList.getProtocolName("HSB_Master");

            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;

            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #endregion

        #region Core Functionalities

        #region InitializeParameters()
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            rowColIndexTable.Add("OD", index++);
            rowColIndexTable.Add("OT", index++);
            rowColIndexTable.Add("EVENT", index++);
            rowColIndexTable.Add("Comments", index++);
            // These keys get -1 because their values are not edited in the grid: OBJ and GPC are
            // computed in Save, and NPOINTS stays at 1.
            rowColIndexTable.Add("OBJ", -1);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param;

            //OD
            param = new Parameter();
            param.Key = "OD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Filled at creation. A profile row gets all six objects; a mapped row gets only
            // External trigger point when BasicType is an output, and an empty list otherwise.
            FillParameterDisplayList(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //OBJ
            param = new Parameter();
            param.Key = "OBJ";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Object";
            param.XmlInnerText = string.Empty;
            // OBJ is tagged Key1 and NPOINTS Key2 in XML. The XmlIndex order (OD 0, OBJ 1, OT 2,
            // NPOINTS 3, EVENT 4, GPC 5, Comments 6) differs from the grid column order.
            param.XmlAttributes.Add("Type", "Key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //OT
            param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // OT's list is built from the OD value, so OD must already be in Parameters. While OD
            // is still empty the list comes out empty, until ModifyParameter refills it.
            FillParameterDisplayList(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //NPOINTS
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            FillParameterDisplayList(param);
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NPOINTS";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "Key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //EVENT
            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            FillParameterDisplayList(param);
            // Event starts disabled; choosing any object other than External trigger point enables
            // it.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //GPC
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Comments
            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        #endregion

        #region Save()

        #region #1

        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            if (isModify)
            {
                // A row that already has mapped rows or children may not switch basic type. The
                // new OT's basic type is compared with the current one before anything is written.
                if ((MappedRows.Count > 0 || ChildList.Count > 0))
                {
                    if (BasicType != HSBMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
                    {
                        throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping); ;
                    }
                }
            }

            Parameter OTParam = (Parameter)Parameters["OT"];
            Parameter GPCParam = (Parameter) Parameters["GPC"];
            // Derived codes: OT "Analog Input" gives GPC "2" and BasicType ANALOG_INPUT, and OD
            // "Gateway State" gives OBJ "2". An unknown or empty OD or OT throws, so both must be
            // chosen before saving.
            GPCParam.XmlInnerText = HSBMasterRowDataType.GetGpcNumber(OTParam.XmlInnerText);
            BasicType = HSBMasterRowDataType.GetBasicType(OTParam.XmlInnerText);

            Parameter ODParam = (Parameter)Parameters["OD"];
            Parameter OBJParam = (Parameter)Parameters["OBJ"];
            OBJParam.XmlInnerText = HSBMasterRowDataType.GetOBJValue(ODParam.XmlInnerText);
            

            // Only a first save creates the key from the parent's device ID and attaches the row;
            // a modify keeps the existing key and parent.
            if (!isModify)
            {
                string DeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, DeviceID);
                Parent = parent;
                Parent.ChildList.Add(this);
            }
            // Row number and name are refreshed on every save, so rowNo 5 yields Name "Row5".
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        #endregion

        #region #2

        /// <summary>
        /// Save for a mapped row uses the same derivation of GPC, BasicType and OBJ. On modify it
        /// leaves row number and name unchanged, and it applies no basic-type guard.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter OTParam = (Parameter)Parameters["OT"];
            Parameter GPCParam = (Parameter)Parameters["GPC"];
            GPCParam.XmlInnerText = HSBMasterRowDataType.GetGpcNumber(OTParam.XmlInnerText);
            BasicType = HSBMasterRowDataType.GetBasicType(OTParam.XmlInnerText);

            Parameter ODParam = (Parameter)Parameters["OD"];
            Parameter OBJParam = (Parameter)Parameters["OBJ"];
            OBJParam.XmlInnerText = HSBMasterRowDataType.GetOBJValue(ODParam.XmlInnerText);

            if (!isModify)
            {
                RowNumber = rowNo;
                string DeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, DeviceID);
                Name = "Row" + rowNo;
                Parent = parent;
                Parent.ChildList.Add(this);
                // Links both ways: this row records its source, and the source lists this row in
                // MappedRows, which the first Save overload checks before allowing a basic-type
                // change.
                MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }

        #endregion

        #endregion

        #region modifyParameter()

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,
                                                UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // LOGICEN, NAME AND UPDMETH changes
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                // Logic parameters are handed off before the new value is stored, so at that point
                // param still holds the old value and the new one arrives separately.
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // The value must be stored before the OD cascade below, because
            // FillParameterDisplayList reads OD's XmlInnerText to build the OT list.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // OD change
            if (param.Key == "OD")
            {
                Parameter OTParam = (Parameter) Parameters["OT"];
                FillParameterDisplayList(OTParam);
                // OT's choices follow the new object, but OT's own current value is not cleared
                // here.
                changedParamList.Add(OTParam);

                Parameter EventParam = (Parameter)Parameters["EVENT"];
                // Event is editable for every object except External trigger point.
                EventParam.IsCellEnabled = newXmlValue == HSBMasterRowDataType.OD_ExternalTriggerPoint ? false : true;
                changedParamList.Add(EventParam);
            }

            // OT change
            if (param.Key == "OT")
            {
                if (IsProfileRow)
                {
                    // GetBasicType throws for an OT value outside the four known types, so an
                    // invalid entry stops the cascade here.
                    BasicTypes basicType = HSBMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter LogicENParam = (Parameter) Parameters["LOGICEN"];
                    // Input and output types enable the logic cell and add the values returned by
                    // getLogicParameterValues.
                    if (basicType == BasicTypes.DIGITAL_OUTPUT ||
                        basicType == BasicTypes.DIGITAL_INPUT ||
                        basicType == BasicTypes.ANALOG_OUTPUT ||
                        basicType == BasicTypes.ANALOG_INPUT)
                    {
                        LogicENParam.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        LogicENParam.IsCellEnabled = false;
                        LogicENParam.CellValue = "Disable";
                        LogicENParam.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(LogicENParam, "0", this, mode));
                    }
                    changedParamList.Add(LogicENParam);


                    Parameter NameParam = (Parameter) Parameters["NAME"];
                    Parameter NPointsParam = (Parameter) Parameters["NPOINTS"];

                    // Guarded against a null NAME lookup, so the name step is skipped when no NAME
                    // parameter is found.
                    if (NameParam != null)
                    {
                        NameParam.IsCellEnabled = true;

                        // On INSERT, an empty name is filled with a default generated for the
                        // parent station.
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(NameParam.XmlInnerText))
                            {
                                NameParam.CellValue = NameParam.XmlInnerText = generateDefLogicName(parentStation);
                            }
                        }
                        // Outside LOAD and MODIFY, a non-empty name is passed through
                        // updateLogicName with the parent station. On INSERT this includes a name
                        // just generated above.
                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(NameParam.XmlInnerText))
                        {
                            NameParam.CellValue = NameParam.XmlInnerText = updateLogicName(NameParam.XmlInnerText, 
                                1,
                                1,
                                parentStation);
                        }

                        changedParamList.Add(NameParam);
                    }
                }
                
            }

            return true;
        }

        public override void FillParameterDisplayList(Parameter param)
        {
            if (param.Key == "OD")
            {
                param.DisplayList.Clear();
                // The list is cleared and then replaced with a fresh ArrayList from
                // HSBMasterRowDataType.
                param.DisplayList = (IsProfileRow) ? HSBMasterRowDataType.GetODList() : HSBMasterRowDataType.GetODList(BasicType);
            }
            if (param.Key == "OT")
            {
                param.DisplayList.Clear();
                string obj = ((Parameter) Parameters["OD"]).XmlInnerText;

                // A profile row lists every OT allowed for the object; a mapped row lists only the
                // output OT matching BasicType.
                if (IsProfileRow)
                {
                    param.DisplayList = HSBMasterRowDataType.GetOTList(obj);
                }
                else
                {
                    param.DisplayList = HSBMasterRowDataType.GetOTList(obj, BasicType);
                }
            }

            // EVENT always offers Enable ("1") and Disable ("0"). Other keys, such as NPOINTS,
            // match no branch and keep their list.
            if (param.Key == "EVENT")
            {
                param.DisplayList.Clear();

                param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
                param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
                
            }
        }

        #endregion

        #endregion
    }
}
