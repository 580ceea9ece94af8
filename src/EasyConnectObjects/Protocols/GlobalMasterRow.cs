/*
 * Builds and maintains one grid row of global device variables for a station, storing each cell as
 * a Parameter keyed by name. The constructor loads the converter reference and port count when the
 * station sits under a converter, then builds the column table and the parameters, in that order.
 * ModifyParameter reacts to cell edits, mainly through GlobalMasterRowDataType: choosing a
 * category refills the name list, choosing a name loads that variable's index, length, scan
 * interval and offset, and toggles the channel, node, event and alarm cells. Choosing a channel or
 * node rewrites the data offset and a suffix on the name. Save derives the basic type, GPC and row
 * id, and on first save gives the row a key and attaches it to its parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class GlobalMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column; InitializeParameters copies the value into
        /// each parameter's RowColIndex.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        private Station parentStation;
        /// <summary>
        /// Set only when the station's fourth ancestor is a converter; otherwise it stays null and
        /// is still passed to the list builders and used for channel and station lookups.
        /// </summary>
        private Converter conv;
        /// <summary>
        /// Holds the details looked up for the most recently chosen name; the index is read from it
        /// again when the basic type is computed in the same edit.
        /// </summary>
        private GlobalRowStruct rowDetails;
        private int ethCnt = 0;
        /// <summary>
        /// Passed to the name-list builder together with the category; stays 0 when there is no
        /// converter ancestor.
        /// </summary>
        private int sPort = 0;
        private int count = 0;
        private bool isSet = false;
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalMasterRow"/> class.
        /// </summary>
        /// <param name="pStation">Station object.</param>
        /// <param name="isLoad">Indicates load happening or not.</param>
        public GlobalMasterRow(Station pStation, bool isLoad)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol(ParameterRowName.GlobalMaster);
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName(ParameterRowName.GlobalMaster);
            this.BasicType = BasicTypes.NULL;
            this.IsProfileRow = true;
            this.parentStation = pStation;
            this.ElementType = ElementType.ProfileRow;
            // Walks exactly four Parent links up from the station; only a converter at that level
            // supplies port counts.
            if (this.parentStation.Parent.Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                conv = (Converter)this.parentStation.GetParent(ElementType.Converter);
                // Both port values are read from the converter's parameter text with
                // Convert.ToInt32, which throws if the text is not an integer.
                ethCnt = Convert.ToInt32(((Parameter)conv.Parameters["Eport"]).XmlInnerText);
                sPort = Convert.ToInt32(((Parameter)conv.Parameters["Sport"]).XmlInnerText);
            }
            // The column table must exist before InitializeParameters, because every parameter
            // looks up its RowColIndex there by key.
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Initialize the row col index.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // Visible columns are numbered in the order added: CATEGORY 0, GNAME 1, CHNNAME 2 and
            // so on, up to ENALARM 9.
            int iRow = 0;
            rowColIndexTable.Add(ParameterNames.CATEGORY, iRow++);
            rowColIndexTable.Add(ParameterNames.GNAME, iRow++);
            rowColIndexTable.Add(ParameterNames.CHNNAME, iRow++);
            rowColIndexTable.Add(ParameterNames.STNNAME, iRow++);
            rowColIndexTable.Add(ParameterNames.INDEX, iRow++);
            rowColIndexTable.Add(ParameterNames.DLEN, iRow++);
            rowColIndexTable.Add(ParameterNames.SCANINV, iRow++);
            rowColIndexTable.Add(ParameterNames.EVENT, iRow++);
            rowColIndexTable.Add(ParameterNames.EVNTTRGLIM, iRow++);
            rowColIndexTable.Add(ParameterNames.ENALARM, iRow++);

            // These three keys get -1 instead of a column position, placing them outside the 0 to
            // 9 column run.
            rowColIndexTable.Add(ParameterNames.ROWID, -1);
            rowColIndexTable.Add(ParameterNames.GPC, -1);
            rowColIndexTable.Add(ParameterNames.DATAOFFSET, -1);
        }

        /// <summary>
        /// Initilize all parameters.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // The counter gives each parameter an XmlIndex in the order it is added here, from 0
            // for CATEGORY to 12 for DATAOFFSET.
            int i = 0;
            param = new Parameter();
            param.Key = ParameterNames.CATEGORY;
            param.CellValue = "Device INFO";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList = GlobalMasterRowDataType.getGlobalCategoryList();
            // The category starts as "Device INFO" in both the shown and the stored value, and
            // GNAME's list below is built from this stored value.
            param.CellValue = param.XmlInnerText = "Device INFO";
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Category";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.GNAME;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Reads CATEGORY back from Parameters, so CATEGORY has to be added before this point;
            // the name list depends on the converter and port count as well as the category.
            param.DisplayList = GlobalMasterRowDataType.getCategoryRowList(conv, sPort, ((Parameter)this.Parameters[ParameterNames.CATEGORY]).XmlInnerText);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.CHNNAME;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Channel and node cells start disabled; EnableDependncyParams turns them on only for
            // names that depend on a channel or node.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.STNNAME;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.INDEX;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Index entries are limited to 0 to 65535.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Index";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.DLEN;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Length(bytes)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.SCANINV;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Scan interval entries are limited to 10 to 65535, matching the header text.
            param.DisplayList.Add(new TextBoxRange(10, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Scanning Interval(10ms- 65535ms)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.EVENT;
            // Each combo pair maps display text to stored text, so event starts shown as "True"
            // and stored as "1".
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Event";
            param.XmlInnerText = "1";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.EVNTTRGLIM;
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // This 0 to 100 range is the default; a name change replaces it with 1 to 100 for the
            // usage variables.
            param.DisplayList.Add(new TextBoxRange(0.0, 100.0));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Trigger Limit( 0-100 )";
            param.XmlInnerText = "";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.ENALARM;
            // Alarm starts shown as "False" and stored as "0", and stays disabled until a usage
            // variable is chosen.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Alarm";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.ROWID;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            // ROWID is the only parameter given an XML attribute, Type with value key1; Save fills
            // its text with the row number.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.GPC;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = ParameterNames.DATAOFFSET;
            // Data offset starts at "0"; channel or node selection later replaces it with that
            // channel or station number.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

        }

        /// <summary>
        /// Save the row.
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="rowNo">row No</param>
        /// <param name="isModify">Indicates modified or not.</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter indexPara        = (Parameter)this.Parameters[ParameterNames.INDEX];
            Parameter GPC               = (Parameter)this.Parameters[ParameterNames.GPC];
            Parameter TDT               = (Parameter)this.Parameters[ParameterNames.TDT];
            Parameter ROWID             = (Parameter)this.Parameters[ParameterNames.ROWID];
            Parameter gnamePara = (Parameter)this.Parameters[ParameterNames.GNAME];

            // When modifying a row that already has mapped rows, the basic type is recomputed from
            // INDEX and GNAME; if it differs from the current one the save stops with an exception
            // before any field is changed.
            if (isModify && this.MappedRows.Count > 0 && this.BasicType != GlobalMasterRowDataType.GetBasicType(((Parameter)this.Parameters[ParameterNames.INDEX]).XmlInnerText, gnamePara.XmlInnerText))
            {
                
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
                
            }
            // The basic type then decides the GPC number and the target data type list, both also
            // fed by the variable name.
            this.BasicType = GlobalMasterRowDataType.GetBasicType(indexPara.XmlInnerText, gnamePara.XmlInnerText);
            GPC.XmlInnerText = GlobalMasterRowDataType.GetGpcNumber(this.BasicType, gnamePara.XmlInnerText);
            TDT.DisplayList = GlobalMasterRowDataType.GetTargetDataTypeList(BasicType);
            // The row id is the row number as text, for example row 3 gives "3".
            ROWID.XmlInnerText = rowNo.ToString();
           

            // Only a first save creates the element key from the parent's device id and adds the
            // row to the parent's children; a modify keeps the existing key and parent.
            if (!isModify)
            {
                string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);

                this.Parent = parent;
                this.Parent.ChildList.Add(this);
            }

            this.RowNumber = rowNo;
            // The display name follows the row number, so row 3 is named "Row3".
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Save the row.
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="rowNo">row No</param>
        /// <param name="isModify">Indicates modified or not.</param>
        /// <param name="basicRowType">Basic type of the row.</param>
        public void Save(GenericObject parent, int rowNo, bool isModify, BasicTypes basicRowType)
        {

            // Unlike the other overload, the basic type comes from the caller and is not checked
            // against mapped rows, then drives GPC and the target type list the same way.
            Parameter indexPara         = (Parameter)this.Parameters[ParameterNames.INDEX];
            this.BasicType   = basicRowType;
            Parameter GPC               = (Parameter)this.Parameters[ParameterNames.GPC];
            Parameter TDT               = (Parameter)this.Parameters[ParameterNames.TDT];
            Parameter ROWID             = (Parameter)this.Parameters[ParameterNames.ROWID];
            Parameter gnamePara = (Parameter)this.Parameters[ParameterNames.GNAME];

            GPC.XmlInnerText = GlobalMasterRowDataType.GetGpcNumber(this.BasicType, gnamePara.XmlInnerText);
            TDT.DisplayList = GlobalMasterRowDataType.GetTargetDataTypeList(BasicType);
            ROWID.XmlInnerText = rowNo.ToString();


            if (!isModify)
            {
                string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);

                this.Parent = parent;
                this.Parent.ChildList.Add(this);
            }

            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }


        /// <summary>
        /// Validate the parameter for setting value.
        /// </summary>
        /// <param name="param">Parameter object.</param>
        /// <param name="newXmlValue">xml value.</param>
        /// <param name="changedParamList">out changed param list.</param>
        /// <param name="mode">Mode value(Load?save?).</param>
        /// <returns>true if success eles false.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Collects every parameter whose value, list or enabled state changed so the caller
            // can refresh those cells; the edited parameter itself is not added.
            changedParamList = new List<Parameter>();
            Parameter p;
            // Logic enable, name and update method edits are passed to modifyLogicParameters,
            // whose results are merged into the list.
            if (param.Key == ParameterNames.LOGICEN || param.Key == ParameterNames.NAME || param.Key == ParameterNames.UPDMETH)
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // A new category rebuilds only GNAME's choice list; GNAME's current value is left as
            // it is.
            if(param.Key == ParameterNames.CATEGORY)
            {
                p = (Parameter)this.Parameters[ParameterNames.GNAME];
                p.DisplayList.Clear();
                p.DisplayList = GlobalMasterRowDataType.getCategoryRowList(conv, sPort, newXmlValue);
                changedParamList.Add(p);
            }

            // A name change recomputes nearly every dependent cell from the details stored for
            // that name.
            if (param.Key == ParameterNames.GNAME)
            {
                Parameter indexPara = (Parameter)this.Parameters[ParameterNames.INDEX];
                Parameter dlenPara  = (Parameter)this.Parameters[ParameterNames.DLEN];
                Parameter scanIntrvlPara = (Parameter)this.Parameters[ParameterNames.SCANINV];
                Parameter TDT = (Parameter)this.Parameters[ParameterNames.TDT];
                Parameter dataOffsetPara = (Parameter)this.Parameters[ParameterNames.DATAOFFSET];
                Parameter chnNamePara = (Parameter)this.Parameters[ParameterNames.CHNNAME];
                Parameter stnNamePara = (Parameter)this.Parameters[ParameterNames.STNNAME];
                Parameter eventTrigrLimit = (Parameter)this.Parameters[ParameterNames.EVNTTRGLIM];
                Parameter alarmPara = (Parameter)this.Parameters[ParameterNames.ENALARM];
                

                // Dependency fields are set first, so the row details read next can overwrite
                // index, length and scan interval; their lists are filled for the new name.
                param.XmlInnerText = newXmlValue;
                this.EnableDependncyParams(newXmlValue, mode);
                // The index, length and scan interval come from the details for the new name and
                // overwrite both shown and stored values.
                this.rowDetails = GlobalMasterRowDataType.getGlobalRow(newXmlValue); 
                indexPara.XmlInnerText = indexPara.CellValue = this.rowDetails.index;
                dlenPara.XmlInnerText = dlenPara.CellValue = this.rowDetails.dlen;
                scanIntrvlPara.XmlInnerText = scanIntrvlPara.CellValue = this.rowDetails.scanIntrvl;
                // Scan interval is locked here and unlocked below only for the two PTP related
                // names.
                scanIntrvlPara.IsCellEnabled = false;
                
                // Alarm is reset to False and "0" on every name change; only the three usage
                // variables enable it and narrow the trigger limit to 1 to 100.
                alarmPara.CellValue = "False";
                alarmPara.XmlInnerText = "0";
                if (newXmlValue == "CPU Usage" || newXmlValue == "RAM Usage" || newXmlValue == "ROM Usage")
                {
                    alarmPara.IsCellEnabled = true;
                    eventTrigrLimit.DisplayList.Clear();
                    eventTrigrLimit.DisplayList.Add(new TextBoxRange(1, 100));
                    eventTrigrLimit.HeaderText = "Event Trigger Limit( 1-100 )";
                }
                else
                {
                    // All other names keep the 0 to 100 limit and a disabled, cleared alarm.
                    eventTrigrLimit.DisplayList.Clear();
                    eventTrigrLimit.DisplayList.Add(new TextBoxRange(0, 100));
                    eventTrigrLimit.HeaderText = "Event Trigger Limit( 0-100 )";
                    alarmPara.CellValue = "False";
                    alarmPara.XmlInnerText = "0";
                    alarmPara.IsCellEnabled = false;
                }

                // On LOAD the stored data offset is kept; otherwise it is taken from the new
                // name's details.
                if(mode != UpdateType.LOAD)
                {
                    dataOffsetPara.XmlInnerText = this.rowDetails.dataoffset;
                }

                if (newXmlValue == "PTP Running Status" || newXmlValue == "Time Since Last SYNC")
                {
                    scanIntrvlPara.IsCellEnabled = true;
                }

                // Outside LOAD the target data type is cleared and its list rebuilt for the new
                // basic type, so a type chosen for the old name cannot carry over.
                if (mode != UpdateType.LOAD)
                {
                    TDT.DisplayList.Clear();
                    TDT.XmlInnerText = TDT.CellValue = string.Empty;
                    TDT.DisplayList = GlobalMasterRowDataType.GetTargetDataTypeList(GlobalMasterRowDataType.GetBasicType(rowDetails.index, newXmlValue));
                }

                Parameter namePara = (Parameter)this.Parameters[ParameterNames.NAME];
                if (namePara != null)
                {
                    namePara.IsCellEnabled = true;
                    // On INSERT the variable name is derived from the chosen name, for example
                    // "CPU Usage" becomes "cpu_usage".
                    if (mode == UpdateType.INSERT)
                    {
                        namePara.CellValue = namePara.XmlInnerText = newXmlValue.Replace(" ", "_").ToLower();
                    }
                    changedParamList.Add(namePara);
                }

                // Digital and analog basic types enable logic and fetch their logic values; any
                // other type forces logic to Disable with stored "0" and runs the logic update
                // with "0".
                if(IsProfileRow)
                {
                    BasicTypes basicType = GlobalMasterRowDataType.GetBasicType(rowDetails.index, newXmlValue);
                    Parameter logicEn = (Parameter)this.Parameters [ParameterNames.LOGICEN];

                    if (basicType == BasicTypes.DIGITAL_OUTPUT || basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.ANALOG_OUTPUT || basicType == BasicTypes.ANALOG_INPUT)
                    {
                        logicEn.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        logicEn.IsCellEnabled = false;
                        logicEn.CellValue = "Disable";
                        logicEn.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicEn, "0", this, mode));
                    }
                    changedParamList.Add(logicEn);
                }
                // All dependent cells are reported even if their values did not change, so the
                // grid redraws the whole dependent set.
                changedParamList.Add(indexPara);
                changedParamList.Add(dlenPara);
                changedParamList.Add(scanIntrvlPara);
                changedParamList.Add(TDT);
                changedParamList.Add(dataOffsetPara);
                changedParamList.Add(chnNamePara);
                changedParamList.Add(stnNamePara);
                changedParamList.Add(eventTrigrLimit);
                changedParamList.Add(alarmPara);
            }

            // Skipped during LOAD, so loaded offset and name are kept; otherwise the offset
            // becomes the chosen channel's number.
            if (param.Key == ParameterNames.CHNNAME && mode != UpdateType.LOAD)
            {
                Parameter namePara = (Parameter)this.Parameters[ParameterNames.NAME];
                Parameter dataOffsetPara = (Parameter)this.Parameters[ParameterNames.DATAOFFSET];
                dataOffsetPara.CellValue = dataOffsetPara.XmlInnerText = this.conv.GetChannel(newXmlValue, 0).ChannelNo.ToString();
                if (mode != UpdateType.LOAD)
                {
                    if (!string.IsNullOrEmpty(namePara.XmlInnerText))
                    {
                        // "_CHN_" is 5 characters, so the text up to and including the marker is
                        // kept and the number replaced, for example "cpu_CHN_2" with channel 5
                        // gives "cpu_CHN_5"; without the marker the suffix is appended, and an
                        // empty name is left alone.
                        if (namePara.XmlInnerText.Contains("_CHN_"))
                        {
                            namePara.CellValue = namePara.XmlInnerText = namePara.XmlInnerText.Substring(0, (namePara.XmlInnerText.IndexOf("_CHN_")) + 5) + this.conv.GetChannel(newXmlValue, 0).ChannelNo.ToString();
                        }
                        else
                        {
                            namePara.CellValue = namePara.XmlInnerText = namePara.XmlInnerText + "_CHN_" + this.conv.GetChannel(newXmlValue, 0).ChannelNo.ToString();
                        }
                    }
                }
                changedParamList.Add(dataOffsetPara);
                changedParamList.Add(namePara);
            }

            // On LOAD nothing is changed, but the offset and name are still reported.
            if(param.Key == ParameterNames.STNNAME)
            {
                Parameter namePara = (Parameter)this.Parameters[ParameterNames.NAME];
                Parameter dataOffsetPara = (Parameter)this.Parameters[ParameterNames.DATAOFFSET];
                if(mode != UpdateType.LOAD)
                {
                    dataOffsetPara.CellValue = dataOffsetPara.XmlInnerText = conv.GetStation(newXmlValue).StationNo.ToString();
                    if (!string.IsNullOrEmpty(namePara.XmlInnerText))
                    {
                        // "_NODE_" is 6 characters, so for example "x_NODE_1" with station 4
                        // becomes "x_NODE_4"; a name without the marker gets the suffix appended.
                        if (namePara.XmlInnerText.Contains("_NODE_"))
                        {
                            namePara.CellValue = namePara.XmlInnerText = namePara.XmlInnerText.Substring(0, (namePara.XmlInnerText.IndexOf("_NODE_")) + 6) + this.conv.GetStation(newXmlValue).StationNo.ToString();
                        }
                        else
                        {
                            namePara.CellValue = namePara.XmlInnerText = namePara.XmlInnerText + "_NODE_" + this.conv.GetStation(newXmlValue).StationNo.ToString();
                        }
                    }
                }
                changedParamList.Add(dataOffsetPara);
                changedParamList.Add(namePara);
            }

            if (param.Key == ParameterNames.LOGUPDATEMODE)
            {
                Parameter logPeriod = ((Parameter)Parameters[ParameterNames.LOGPERIOD]);
                // Only update mode "2" makes the log period editable; any other mode resets it to
                // "60" and locks it.
                if (newXmlValue == "2")
                {
                    logPeriod.IsCellEnabled = true;
                }
                else
                {
                    logPeriod.XmlInnerText = logPeriod.CellValue = "60";
                    logPeriod.IsCellEnabled = false;
                }

                changedParamList.Add(logPeriod);
            }


            // Runs after every branch, so the edited parameter always stores the new value and
            // shows its display text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // On INSERT a non-empty variable name is normalized after the store above, for example
            // "My Var" becomes "my_var".
            if (param.Key == ParameterNames.NAME)
            {
                if (param != null)
                {
                    param.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {
                        if (!string.IsNullOrEmpty(newXmlValue))
                        {
                            param.CellValue = param.XmlInnerText = newXmlValue.Replace(" ", "_").ToLower();
                        }
                    }
                }
            }
            // Always reports success; rejected changes surface only as exceptions thrown by the
            // calls above.
            return true;
        }

        /// <summary>
        /// Get the number of variables.
        /// </summary>
        /// <returns>count of variables.</returns>
        public override long GetNumberOfPoints()
        {
             // Each global row stands for one variable, so the count is fixed at 1.
             return 1;
        }

        /// <summary>
        /// Fill the display list.
        /// The own element will generate its own parameter display list.
        /// </summary>
        /// <param name="param">Parameter object.</param>
        public override void FillParameterDisplayList(Parameter param)
        {
            // All three lists depend on the stored GNAME, so GNAME must already hold the new value
            // when this runs.
            string gnameValue = ((Parameter)this.Parameters[ParameterNames.GNAME]).XmlInnerText;
            if (param.Key == ParameterNames.EVNTTRGLIM)
            {
                param.DisplayList.Clear();
                param.DisplayList = GlobalMasterRowDataType.getEventTrigrLimit(gnameValue);
            }
            if(param.Key == ParameterNames.CHNNAME)
            {
                param.DisplayList.Clear();
                param.DisplayList = GlobalMasterRowDataType.getChannelNameList(conv, gnameValue);
                // An empty channel list disables the cell; a non-empty list does not enable it,
                // which is left to the caller.
                if (param.DisplayList.Count == 0) param.IsCellEnabled = false;
            }
            if(param.Key == ParameterNames.STNNAME)
            {
                param.DisplayList.Clear();
                param.DisplayList = GlobalMasterRowDataType.getStationNameList(conv, gnameValue);
                if (param.DisplayList.Count == 0) param.IsCellEnabled = false;
            }
        }

        /// <summary>
        /// Sets which of channel, node and event limit cells are editable for a name, fills their
        /// lists, and on new rows resets their values.
        /// </summary>
        public void EnableDependncyParams(string gname, UpdateType mode)
        {
            Parameter chnNamePara = (Parameter)this.Parameters[ParameterNames.CHNNAME];
            Parameter stnNamePara = (Parameter)this.Parameters[ParameterNames.STNNAME];
            Parameter eventTrigrLimit = (Parameter)this.Parameters[ParameterNames.EVNTTRGLIM];
            Parameter dataOffsetPara = (Parameter)this.Parameters[ParameterNames.DATAOFFSET];
            // All three cells start disabled, so a name that needs none of them leaves them all
            // locked.
            chnNamePara.IsCellEnabled = false;
            stnNamePara.IsCellEnabled = false;
            eventTrigrLimit.IsCellEnabled = false;
            // Only modes other than LOAD and MODIFY clear channel, node and limit and reset the
            // offset to "0", so saved values survive reloads and edits.
            if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
            {
                eventTrigrLimit.CellValue = eventTrigrLimit.XmlInnerText = chnNamePara.CellValue = chnNamePara.XmlInnerText = stnNamePara.CellValue = stnNamePara.XmlInnerText = string.Empty;
                dataOffsetPara.CellValue = dataOffsetPara.XmlInnerText = "0";
            }
            if (GlobalMasterRowDataType.isChannelDependentVariable(gname))
            {
                chnNamePara.IsCellEnabled = true;
                FillParameterDisplayList(chnNamePara);
            }
            if (GlobalMasterRowDataType.isNodeDependentVariable(gname))
            {
                stnNamePara.IsCellEnabled = true;
                FillParameterDisplayList(stnNamePara);
            }
            // The event trigger limit is editable only for these five variables, with its list
            // filled for the current name.
            if(gname == "CPU Usage" || gname == "RAM Usage" || gname == "ROM Usage" || gname == "Device Healthiness" || gname == "Channel Healthiness")
            {
                eventTrigrLimit.IsCellEnabled = true;
                FillParameterDisplayList(eventTrigrLimit);
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    // New rows get a default limit: "50" for the three usage variables and "2" for
                    // the two healthiness variables.
                    switch (gname)
                    {
                        case "CPU Usage":
                        case "RAM Usage":
                        case "ROM Usage":
                            eventTrigrLimit.XmlInnerText = eventTrigrLimit.CellValue = "50";
                            break;
                        case "Device Healthiness":
                        case "Channel Healthiness":
                            eventTrigrLimit.XmlInnerText = eventTrigrLimit.CellValue = "2";
                            break;
                    }
                }
            }
        }
    }
}
