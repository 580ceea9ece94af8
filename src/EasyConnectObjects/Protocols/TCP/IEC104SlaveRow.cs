/*
 * Models one row of the IEC 104 slave point table as a keyed set of Parameter columns. A row is
 * either a profile row or a mapped row that points at a profile row through an offset. Each
 * constructor sets the row kind and BasicType, builds a column index table, then creates every
 * Parameter from it, so the column layout depends on whether an OFFSET column exists.
 * ModifyParameter reacts to edits: an ASDU change resets the masks and enables or clears dependent
 * columns according to the parent's VALBEZA setting. Save attaches the row to its parent and
 * records a new mapped row's offsets per station in the profile row's offsetValTable, rejecting
 * offsets already claimed.
 */
using EasyConnect.GlobalData;

using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    internal class IEC104SlaveRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column position. It is built by InitRowColIndexTable
        /// before any Parameter is created, because every Parameter reads its RowColIndex from
        /// here.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Profile row that this mapped row points at. Its NPOINTS value bounds the OFFSET column,
        /// and Save registers this row's offsets in that row's offsetValTable. The profile-row
        /// constructor never sets it.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset this row may use, equal to the profile row's NPOINTS minus one. It is set
        /// in InitializeParameters and recomputed in the mapped Save.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Station number used as the key into the profile row's offsetValTable. It is only
        /// assigned in InitializeParameters when the row has an OFFSET column.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Row number passed to the mapped constructor. A non-zero value fixes the default offset
        /// relative to the profile row's RowNumber; zero makes getNextOffsetValue choose it.
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Offsets this row registered on its first mapped save. It stays null until then, and a
        /// modify save only moves offsets in the profile row's table when this list has been set.
        /// </summary>
        List<int> claimedOffsets;

        /// <summary>
        /// Builds a profile row. BasicType is NULL here, so InitRowColIndexTable adds no OFFSET
        /// column and the ASDU list is not filtered by type. BasicType must be set before the two
        /// init calls, because both branch on it.
        /// </summary>
        public IEC104SlaveRow(Station parent)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_104_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_104_Slave");
            BasicType = BasicTypes.NULL;
            IsProfileRow = true;
            ElementType = GlobalData.ElementType.ProfileRow;
            parentStation = parent;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Builds a mapped row. When basicType is not NULL, InitializeParameters reads
        /// mapFrom.Parameters to size the OFFSET range, so mapFrom must be set first. The table
        /// must be built before InitializeParameters, which looks up every key in it.
        /// </summary>
        public IEC104SlaveRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_104_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_104_Slave");
            BasicType = basicType;
            IsProfileRow = false;
            parentStation = parent;
            ElementType = GlobalData.ElementType.MappedRow;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive column positions in a fixed order. OFFSET is only inserted for typed
        /// rows, which shifts every later column by one. For example, NPOINTS lands at 2 on a
        /// profile row and at 3 on a mapped row.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int rowColIndex = 0;
            rowColIndexTable.Add("ASDU", rowColIndex++);
            rowColIndexTable.Add("ADDRESS", rowColIndex++);
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", rowColIndex++);
            }
            rowColIndexTable.Add("NPOINTS", rowColIndex++);
            rowColIndexTable.Add("GMASK", rowColIndex++);
            rowColIndexTable.Add("CMASK", rowColIndex++);
            rowColIndexTable.Add("GIMASK", rowColIndex++);
            rowColIndexTable.Add("CMDINV", rowColIndex++);
            rowColIndexTable.Add("SCALE", rowColIndex++);
            rowColIndexTable.Add("REFSCNCHK", rowColIndex++);
            rowColIndexTable.Add("DESC", rowColIndex++);
            // GPC gets -1 instead of a place in the sequence. Its value is filled by Save from the
            // ASDU type, and it has no header text.
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Creates the eleven columns in display order, each with its key, editor type, value range
        /// and XML position. XmlIndex runs 0 to 10 whether or not OFFSET exists. The parent of
        /// parentStation must carry a VALBEZA parameter, because it is cast and read
        /// unconditionally to decide the extra class mask entries.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // VALBEZA is read from the station's parent. It decides which class mask choices and
            // optional columns are available.
            Parameter valbezaParam = (Parameter)parentStation.Parent.Parameters["VALBEZA"];
            param = new Parameter();
            param.Key = "ASDU";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer every ASDU type. Mapped rows only offer the types
            // GetRowDataTypeList returns for their BasicType.
            param.DisplayList = IsProfileRow ? IEC104SlaveRowDataType.GetRowDataTypeList() : IEC104SlaveRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ADDRESS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 16777215 is the largest value that fits in 24 bits.
            param.DisplayList.Add(new TextBoxRange(1, 16777215));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information Object Address";
            param.XmlInnerText = string.Empty;
            // ADDRESS is tagged key1 and NPOINTS key2 in their XML attributes.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                Int32 mapFromNum;
                // Captured here so Save can key the profile row's offsetValTable by this station.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                // The offset range is 0 to the profile row's NPOINTS minus one. For example,
                // NPOINTS 16 gives 0..15. Without an NPOINTS column the count defaults to 1, which
                // leaves only offset 0.
                if (mapFromRow.Parameters.Contains("NPOINTS") == true)
                {
                    Parameter mapFromParameter = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    mapFromNum = Convert.ToInt32(mapFromParameter.XmlInnerText);
                }
                else
                {
                    mapFromNum = 1;
                }
                mapFromNum--;
                maxOffsetValue = mapFromNum;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, mapFromNum));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a known row number the default offset is its distance from the profile row.
                // For example, mapRowNum 12 against profile RowNumber 10 gives offset 2.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 65535 is the largest unsigned 16-bit value.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
             
            // Offers the group numbers 0 through 16 as 17 entries. The first entry, 0, is the
            // default that ModifyParameter and FillAutoMapObject pick.
            for (Int32 maskStart = 0; maskStart <= 16; maskStart++)
            {
                param.DisplayList.Add(new ComboBoxRange(maskStart.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Group Mask";
            param.XmlInnerText = param.CellValue; 
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter asduParam = (Parameter)Parameters["ASDU"];
             
            for (Int32 maskStart = 1; maskStart <= 2; maskStart++)
            {
                param.DisplayList.Add(new ComboBoxRange(maskStart.ToString()));
            }                      
            // Classes 1 and 2 together display as "1,2" and are stored as XML "3".
            param.DisplayList.Add(new ComboBoxRange("1,2", "3"));
            // The extra classes are only offered when VALBEZA shows "Enable". ModifyParameter
            // rebuilds this list whenever the ASDU type changes.
            if(valbezaParam.CellValue == "Enable")  
            {
                param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 1", "5"));
                param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 2", "6"));
                param.DisplayList.Add(new ComboBoxRange("Spontaneous integrated total", "9"));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class Mask";
            param.XmlInnerText = param.CellValue;  
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GIMASK";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.CellValue = param.XmlInnerText = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "GI Mask";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMDINV";
            param.IsCellEnabled = valbezaParam.CellValue == "Enabled";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            // Command inversion always starts disabled. ModifyParameter and FillAutoMapObject
            // enable it for single, double and regulating step commands in VALBEZA mode.
            param.IsCellEnabled = false;
            param.CellValue = param.XmlInnerText = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Command Inversion";
            // Converts the empty display value through the combo list, so the XML value matches
            // whatever GetXmlValue returns for a blank cell.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCALE";
            // Scale starts disabled. In VALBEZA mode it is only enabled for Measured Value(S),
            // where ModifyParameter defaults it to "1".
            param.IsCellEnabled = false;
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0.000001, 1000000));
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.CellValue = param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "REFSCNCHK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            // The reference scan check is enabled only when the class mask XML value is "9", which
            // the CMASK branch of ModifyParameter enforces.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Reference scan  check";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);            
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // GPC is never editable and has no header. Save derives it from the ASDU XML value
            // each time.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Saves a profile row. The row must already hold a valid ASDU, because GPC and BasicType
        /// are derived from it on every save. Only a new row (isModify false) gets an element key
        /// and is added to the parent's ChildList. RowNumber and the name "RowN" are refreshed on
        /// both paths.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Once mapped rows depend on this profile row, a modify save that would change the
            // basic type derived from the ASDU is rejected before anything is written.
            if (isModify && MappedRows.Count > 0 && BasicType != IEC104SlaveRowDataType.GetBasicType(((Parameter)Parameters["ASDU"]).XmlInnerText))
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            Parameter param = (Parameter)Parameters["ASDU"];
            Parameter gpcParam = (Parameter)Parameters["GPC"];
            gpcParam.XmlInnerText = IEC104SlaveRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = IEC104SlaveRowDataType.GetBasicType(param.XmlInnerText);
            if (!isModify)
            {
                string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                // The new key combines the element type, the protocol type and the device ID taken
                // from the parent's key.
                Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Saves a mapped row. It first checks that offset plus points fits inside the profile
        /// row's NPOINTS. A new row is then attached and its offsets claimed, and a modified row
        /// has its claimed offsets moved. Failure to fit, or an overlap with offsets already
        /// claimed for the same station, throws.
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            Parameter param = (Parameter)Parameters["ASDU"];
            Parameter gpcParam = (Parameter)Parameters["GPC"];
            gpcParam.XmlInnerText = IEC104SlaveRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = IEC104SlaveRowDataType.GetBasicType(param.XmlInnerText);
            Parameter offSetparam = (Parameter)Parameters["OFFSET"];
            Parameter nPointsParam = (Parameter)Parameters["NPOINTS"];
            if (mapFromRow.Parameters.Contains("NPOINTS") == true)
            {
                // Recomputed here so that a change to the profile row's NPOINTS after construction
                // is honoured.
                maxOffsetValue = Convert.ToInt32(((Parameter)mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            Int32 offSetValue = 0;
            if (offSetparam != null)
                offSetValue = Convert.ToInt32(offSetparam.CellValue);
            // The last point's offset must not pass the maximum. For example, profile NPOINTS 8
            // gives a maximum of 7. Offset 5 with 3 points ends at 7 and passes, while 4 points
            // ends at 8 and throws.
            if ((offSetValue + Convert.ToInt32(nPointsParam.CellValue) - 1) <= maxOffsetValue)
            {
                if (!isModify)
                {
                    RowNumber = rowNo;
                    string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    MapFrom = row;
                    // Offsets are tracked per station in the profile row. Each claimed offset
                    // appears once in that station's list, and that list is what detects overlaps.
                    if (row.MappedRows.Contains(this) == false)
                    {
                        row.MappedRows.Add(this);
                        List<Int32> noOfPointsMapped;
                        // The first row for this station starts a fresh list, so no overlap check
                        // is needed.
                        if (row.offsetValTable.ContainsKey(stationNo) == false)
                        {
                            noOfPointsMapped = new List<int>();
                            for (Int32 i = offSetValue; i < Convert.ToInt32(nPointsParam.CellValue) + offSetValue; i++)
                            {
                                noOfPointsMapped.Add(i);
                            }
                            row.offsetValTable.Add(stationNo, noOfPointsMapped);
                        }
                        else
                        {
                            noOfPointsMapped = new List<int>();
                            for (Int32 i = offSetValue; i < Convert.ToInt32(nPointsParam.CellValue) + offSetValue; i++)
                            {
                                // On overlap the row is detached from both the parent and the
                                // profile row before throwing. No offsets have been added yet,
                                // because AddRange runs only after the whole loop.
                                if (row.offsetValTable[stationNo].Contains(i) == true)
                                {
                                    parent.ChildList.Remove(this);
                                    row.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                noOfPointsMapped.Add(i);
                            }
                            row.offsetValTable[stationNo].AddRange(noOfPointsMapped);
                        }
                    }
                    else
                    {
                        // The row is already listed as mapped. Its offsets are still checked
                        // against the station's list, which this path expects to exist.
                        List<Int32> noOfPointsMapped;
                        noOfPointsMapped = new List<int>();
                        for (Int32 i = offSetValue; i < Convert.ToInt32(nPointsParam.CellValue) + offSetValue; i++)
                        {
                            if (row.offsetValTable[stationNo].Contains(i) == true)
                            {
                                parent.ChildList.Remove(this);
                                row.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            noOfPointsMapped.Add(i);
                        }
                        row.offsetValTable[stationNo].AddRange(noOfPointsMapped);
                    }
                    // Remembers the claimed range for later modify saves. For example, offset 5
                    // with 3 points gives [5, 6, 7].
                    claimedOffsets = Enumerable.Range(offSetValue, Convert.ToInt32(nPointsParam.CellValue)).ToList();
                }
                else if (claimedOffsets != null && row.offsetValTable.ContainsKey(stationNo))
                {
                    claimedOffsets = row.MoveMappedOffsets(stationNo, claimedOffsets, offSetValue, Convert.ToInt32(nPointsParam.CellValue) + offSetValue);
                }
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Applies one cell edit and returns the other parameters whose state changed, so the
        /// caller can refresh them. A false result means a rejected class mask selection: a message
        /// is shown and nothing is written. LOAD and MODIFY modes avoid overwriting stored values
        /// with defaults.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, EasyConnect.GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            Parameter paramObj;

            // NPOINTS changes only touch a NAME parameter when one exists in Parameters. On insert
            // an empty name gets a default, and on other edits the name is rewritten from the old
            // and new point counts.
            if (param.Key == "NPOINTS")
            {
                paramObj = (Parameter)Parameters["NAME"];
                if (paramObj != null)
                {
                    paramObj.IsCellEnabled = true;
                    if (mode == GlobalData.UpdateType.INSERT)
                    {
                        if (String.IsNullOrEmpty(paramObj.XmlInnerText))
                            paramObj.XmlInnerText = paramObj.CellValue = generateDefLogicName(parentStation);
                    }
                    if ((mode != GlobalData.UpdateType.LOAD) && (mode != GlobalData.UpdateType.MODIFY) && (!String.IsNullOrEmpty(paramObj.XmlInnerText)))
                    {
                        // Blank counts are treated as 1 on both sides, so the Convert.ToInt32
                        // calls below get a number.
                        if (string.IsNullOrEmpty(param.XmlInnerText))
                            param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue))
                            newXmlValue = "1";
                        // The old count is saved before it is overwritten, because updateLogicName
                        // needs both the old and the new values.
                        var strRdgOffSetTemp = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        paramObj.XmlInnerText = paramObj.CellValue = updateLogicName(paramObj.XmlInnerText, Convert.ToInt32(strRdgOffSetTemp), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    changedParamList.Add(paramObj);
                }
            }
            if (param.Key == "CMASK")
            {
                // The selection is split on commas. For example, "1, 2, 5" has three parts and is
                // rejected, "1, 5" is rejected, and "1, 2" passes. A blank value, or any value in
                // LOAD mode, skips this check.
                if(newXmlValue != null && newXmlValue != string.Empty && mode !=UpdateType.LOAD)
                {
                    string[] class1DisplayText = newXmlValue.Split(new char[] { ',' });
                    if (class1DisplayText.Length > 2)
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid selection of " + param.HeaderText + ". Multi select is availabe for Spontaneous (1) & Cyclic (2) Only. ", Resource.information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (class1DisplayText.Length == 2 && newXmlValue != "1, 2")
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid selection of " + param.HeaderText + ". Multi select is availabe for Spontaneous (1) & Cyclic (2) Only. ", Resource.information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                // The combined selection "1, 2" and its stored form "3" both end up as display "1,
                // 2" with XML "3". The method returns here, so the reference scan check below is
                // not updated for this value.
                if (newXmlValue == "1, 2")
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = "3";
                    return true;
                }
                else if (newXmlValue.Equals("3"))
                {
                    param.CellValue = param.GetDisplayValue("1, 2");
                    param.XmlInnerText = "3";
                    return true;
                }
            }

            // Every other edit stores the display text derived from the XML value, then runs the
            // key-specific follow-ups below.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
               
            // An ASDU change decides which dependent columns are editable and what they hold. On
            // insert-like modes the masks are reset first so that old values do not survive a type
            // change.
            if (param.Key == "ASDU")
            {
                Parameter gMask = (Parameter)Parameters["GMASK"];
                Parameter cMask = (Parameter)Parameters["CMASK"];
                Parameter valbezaParam = (Parameter)parentStation.Parent.Parameters["VALBEZA"];
                Parameter giParameter = (Parameter)Parameters["GIMASK"];
                Parameter desParameter = (Parameter)Parameters["CMDINV"];
                Parameter scaleParam = (Parameter)Parameters["SCALE"];
                Parameter refScanChkParam = (Parameter)Parameters["REFSCNCHK"];
                Parameter classMaskParam = (Parameter)Parameters["CMASK"];

                if ((mode != GlobalData.UpdateType.LOAD) && (mode != GlobalData.UpdateType.MODIFY))
                {
                    gMask.CellValue = cMask.CellValue = gMask.XmlInnerText = cMask.XmlInnerText = string.Empty;
                    gMask.IsCellEnabled = cMask.IsCellEnabled = true;
                }

                // Command types have no group or class mask, so both masks are locked.
                if ((newXmlValue == "Single Commands") ||
                   (newXmlValue == "Double Commands") ||
                   (newXmlValue == "Regulating Step Command") ||
                   (newXmlValue == "Set Point Command(B)") ||
                   (newXmlValue == "Set Point Command(F)") ||
                   (newXmlValue == "Set Point Command(N)") ||
                   (newXmlValue == "Set Point Command(S)"))
                {
                    gMask.IsCellEnabled = cMask.IsCellEnabled = false;
                }
                else
                {
                    // Monitoring types outside LOAD and MODIFY default the masks to the first list
                    // entry of each, so GMASK becomes group 0.
                    if ((mode != GlobalData.UpdateType.LOAD) && (mode != GlobalData.UpdateType.MODIFY))
                    {
                        gMask.CellValue = ((ComboBoxRange)gMask.DisplayList[0]).displayText;
                        gMask.XmlInnerText = ((ComboBoxRange)gMask.DisplayList[0]).xmlText;
                        cMask.CellValue = ((ComboBoxRange)cMask.DisplayList[0]).displayText;
                        cMask.XmlInnerText = ((ComboBoxRange)cMask.DisplayList[0]).xmlText;
                    }
                }

                // VALBEZA stored as "1" turns on the extra options. In that mode the reference
                // scan check starts disabled and blank each time ASDU changes.
                if (valbezaParam.XmlInnerText == "1")
                {
                    refScanChkParam.IsCellEnabled = false;
                    refScanChkParam.CellValue = refScanChkParam.XmlInnerText = string.Empty;
                    if (param.CellValue.Contains("Command"))
                    {
                        giParameter.IsCellEnabled = false;
                        giParameter.XmlInnerText = giParameter.CellValue = string.Empty;
                        scaleParam.IsCellEnabled = false;
                        scaleParam.CellValue = scaleParam.XmlInnerText = string.Empty;
                        if (newXmlValue == "Single Commands" || newXmlValue == "Regulating Step Command" || newXmlValue == "Double Commands")
                        {
                            desParameter.IsCellEnabled = true;
                        }
                        else
                        {
                            desParameter.IsCellEnabled = false;
                            desParameter.XmlInnerText = desParameter.CellValue = string.Empty;
                        }
                    }
                    else if (newXmlValue == "Measured Value(F)" || newXmlValue == "Measured Value(N)" || newXmlValue == "Measured Value(S)")
                    {
                        // Only the scaled measured value uses a scale factor. It defaults to 1
                        // except during LOAD, where the stored value is kept.
                        if (newXmlValue == "Measured Value(S)")
                        {
                            scaleParam.IsCellEnabled = true;
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                scaleParam.XmlInnerText = scaleParam.CellValue = "1";
                            }
                        }
                        else
                        {
                            scaleParam.IsCellEnabled = false;
                            scaleParam.CellValue = scaleParam.XmlInnerText = string.Empty;
                        }
                        desParameter.IsCellEnabled = false;
                        desParameter.XmlInnerText = desParameter.CellValue = string.Empty;
                        giParameter.IsCellEnabled = true;
                        // The class list is rebuilt to 1, 2 and the two cyclic segments (XML 5 and
                        // 6). This list has no combined "1,2" entry.
                        classMaskParam.DisplayList.Clear();
                        classMaskParam.DisplayList.Add(new ComboBoxRange("1"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("2"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("Cyclic Segment 1", "5"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("Cyclic Segment 2", "6"));
                    }
                    else if (newXmlValue == "Integrated totals")
                    {

                        // Integrated totals offer classes 1 and 2 plus the spontaneous integrated
                        // total (XML 9), the one value that enables the reference scan check.
                        scaleParam.IsCellEnabled = false;
                        scaleParam.CellValue = scaleParam.XmlInnerText = string.Empty;
                        desParameter.IsCellEnabled = false;
                        desParameter.XmlInnerText = desParameter.CellValue = string.Empty;
                        giParameter.IsCellEnabled = true;
                        classMaskParam.DisplayList.Clear();
                        classMaskParam.DisplayList.Add(new ComboBoxRange("1"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("2"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("Spontaneous integrated total", "9"));
                    }
                    else if (newXmlValue == "Step Position Information")
                    {
                        // Step position information offers classes 1 and 2 plus cyclic step
                        // position (XML 7).
                        scaleParam.IsCellEnabled = false;
                        scaleParam.CellValue = scaleParam.XmlInnerText = string.Empty;
                        desParameter.IsCellEnabled = false;
                        desParameter.XmlInnerText = desParameter.CellValue = string.Empty;
                        giParameter.IsCellEnabled = true;
                        classMaskParam.DisplayList.Clear();
                        classMaskParam.DisplayList.Add(new ComboBoxRange("1"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("2"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("Cyclic Step position", "7"));
                    }
                    else
                    {

                        // Any other type offers only classes 1 and 2. A 32-bit bitstring also
                        // enables GI and disables and blanks scale, inversion and reference scan
                        // check.
                        classMaskParam.DisplayList.Clear();
                        classMaskParam.DisplayList.Add(new ComboBoxRange("1"));
                        classMaskParam.DisplayList.Add(new ComboBoxRange("2"));
                        if (newXmlValue == "Bitstring of 32 bit")
                        {
                            giParameter.IsCellEnabled = true;
                            scaleParam.IsCellEnabled = desParameter.IsCellEnabled = refScanChkParam.IsCellEnabled = false;
                            refScanChkParam.XmlInnerText = desParameter.XmlInnerText = scaleParam.XmlInnerText = giParameter.CellValue = scaleParam.CellValue = desParameter.CellValue = refScanChkParam.CellValue = string.Empty;
                        }
                    }

                }
                else
                {
                    // Without VALBEZA set to "1", all four optional columns are locked and blanked
                    // whatever the ASDU type.
                    scaleParam.IsCellEnabled = desParameter.IsCellEnabled = giParameter.IsCellEnabled = refScanChkParam.IsCellEnabled = false;
                    scaleParam.CellValue = scaleParam.XmlInnerText = desParameter.CellValue = desParameter.XmlInnerText = giParameter.CellValue = giParameter.XmlInnerText = refScanChkParam.XmlInnerText = refScanChkParam.CellValue = string.Empty;
                }

                // All seven dependents are reported, even when some did not change, so the grid
                // redraws each one.
                changedParamList.Add(giParameter);
                changedParamList.Add(desParameter);
                changedParamList.Add(scaleParam);
                changedParamList.Add(classMaskParam);
                changedParamList.Add(refScanChkParam);
                changedParamList.Add(gMask);
                changedParamList.Add(cMask);
            }

            // The reference scan check is only meaningful for the spontaneous integrated total
            // class (XML 9). Any other class locks and blanks it.
            if (param.Key == "CMASK")
            {
                Parameter refScanChkParam = (Parameter)Parameters["REFSCNCHK"];
                if (param.XmlInnerText == "9")
                {
                    refScanChkParam.IsCellEnabled = true;
                }
                else
                {
                    refScanChkParam.IsCellEnabled = false;
                    refScanChkParam.XmlInnerText = refScanChkParam.CellValue = string.Empty;
                }
                changedParamList.Add(refScanChkParam);
            }

            return true;
        }

        /// <summary>
        /// Trims a class mask list back to its first two entries, then appends the VALBEZA-only
        /// choices for the given ASDU type. For example, a list of [1, 2, "1,2", Cyclic Segment 1,
        /// Cyclic Segment 2] becomes [1, 2]. Measured Value(S) then gets the two cyclic segments
        /// back.
        /// </summary>
        public void fillParameterDisplayList(Parameter param, string asdu)
        {
            Parameter valbezaParam = (Parameter)parentStation.Parent.Parameters["VALBEZA"];
            // The loop counts down so each RemoveAt leaves the indices still to be visited
            // unchanged.
            for (Int32 count = (param.DisplayList.Count - 1); count > 1; count--)
            {
                param.DisplayList.RemoveAt(count);
            }

            // Here VALBEZA is tested by its display text "Enable", while ModifyParameter tests its
            // XML value "1".
            if (valbezaParam.CellValue == "Enable")
            {
                if (asdu == "Measured Value(S)")
                {
                    param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 1", "5"));
                    param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 2", "6"));
                }
                else if (asdu == "Integrated totals")
                {
                    param.DisplayList.Add(new ComboBoxRange("Spontaneous Integrated Totals", "9"));
                }
            }
        }

        /// <summary>
        /// Fills a row from auto-mapping input: the ASDU type, the point count and the start
        /// address from startFirst. It then applies the same dependent-column defaults as an ASDU
        /// edit. It sets values directly and does not go through ModifyParameter, so no
        /// changed-parameter list is produced.
        /// </summary>
        public override void FillAutoMapObject(string type, string nPoints, string startFirst, string startSec)
        {
            Parameter asduParam = (Parameter)Parameters["ASDU"];
            Parameter addressParam = (Parameter)Parameters["ADDRESS"];
            Parameter nPointsParam = (Parameter)Parameters["NPOINTS"];
            Parameter gMask = (Parameter)Parameters["GMASK"];
            Parameter cMask = (Parameter)Parameters["CMASK"];
            Parameter giParameter = (Parameter)Parameters["GIMASK"];
            Parameter desParam = (Parameter)Parameters["CMDINV"];
            Parameter scaleParam = (Parameter)Parameters["SCALE"];

            // Each value is written to both the display and XML sides, so the ASDU type string
            // must match what the combo list expects for later lookups.
            asduParam.XmlInnerText = asduParam.CellValue = type;
            addressParam.XmlInnerText = addressParam.CellValue = startFirst;
            nPointsParam.XmlInnerText = nPointsParam.CellValue = nPoints;
            Parameter valbezaParam = (Parameter)parentStation.Parent.Parameters["VALBEZA"];

            // GI starts locked and is only re-enabled below for monitoring types in VALBEZA mode.
            giParameter.IsCellEnabled = false;

            for (int i = (cMask.DisplayList.Count - 1); i > 1; i--)
            {
                cMask.DisplayList.Clear();
            }

            // Classes 1 and 2 are always offered. The extra classes below are added only in
            // VALBEZA mode.
            for (int clsMask = 1; clsMask <= 2; clsMask++)
            {
                cMask.DisplayList.Add(new ComboBoxRange(clsMask.ToString()));
            }

            // Measured values get the cyclic segments and integrated totals get class 9. Scale is
            // only unlocked for Measured Value(S), and its value is left untouched.
            if (valbezaParam.XmlInnerText == "1")
            {
                if (asduParam.CellValue == "Measured Value(S)" || asduParam.CellValue == "Measured Value(F)" || asduParam.CellValue == "Measured Value(N)")
                {
                    cMask.DisplayList.Add(new ComboBoxRange("Cyclic Segment 1", "5"));
                    cMask.DisplayList.Add(new ComboBoxRange("Cyclic Segment 2", "6"));
                    if (asduParam.CellValue == "Measured Value(S)")
                    {
                        scaleParam.IsCellEnabled = true;
                    }
                }
                else if (asduParam.CellValue == "Integrated totals")
                {
                    cMask.DisplayList.Add(new ComboBoxRange("Spontaneous integrated total", "9"));
                }
            }

            // Command types lock both masks, mirroring the ASDU branch of ModifyParameter.
            if ((type == "Single Commands") ||
                (type == "Double Commands") ||
                (type == "Regulating Step Command") ||
                (type == "Set Point Command(B)") ||
                (type == "Set Point Command(F)") ||
                (type == "Set Point Command(N)") ||
                (type == "Set Point Command(S)"))
            {
                gMask.IsCellEnabled = cMask.IsCellEnabled = false;
                // In VALBEZA mode, invertible command types start with inversion set to Disable.
                if (valbezaParam.XmlInnerText == "1" && (type == "Single Commands" || type == "Double Commands" || type == "Regulating Step Command"))
                {
                    // The display value is set first and then converted through the combo list to
                    // get the matching XML value.
                    desParam.IsCellEnabled = true;
                    desParam.CellValue = "Disable";
                    desParam.XmlInnerText = desParam.GetXmlValue(desParam.CellValue);
                }
            }
            else
            {
                // In VALBEZA mode, monitoring types start with the GI mask set to Enable.
                if (valbezaParam.XmlInnerText == "1")
                {
                    giParameter.IsCellEnabled = true;
                    giParameter.CellValue = "Enable";
                    giParameter.XmlInnerText = giParameter.GetXmlValue(giParameter.CellValue);
                }
                // Monitoring types unlock both masks and default them to the first entry of each
                // list: group 0 and class 1.
                gMask.IsCellEnabled = cMask.IsCellEnabled = true;
                gMask.CellValue = ((ComboBoxRange)gMask.DisplayList[0]).displayText;
                gMask.XmlInnerText = ((ComboBoxRange)gMask.DisplayList[0]).xmlText;
                cMask.CellValue = ((ComboBoxRange)cMask.DisplayList[0]).displayText;
                cMask.XmlInnerText = ((ComboBoxRange)cMask.DisplayList[0]).xmlText;
            }
        }
    }
}
