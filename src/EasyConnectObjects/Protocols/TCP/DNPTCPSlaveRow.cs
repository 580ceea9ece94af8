/*
 * Models one row of a DNP TCP slave configuration grid. A row is either a profile row, which sets
 * an object type, start address and point count, or a mapped row, which takes a block of a profile
 * row's points through an offset. Each constructor sets BasicType first, because both the
 * column-index table and the parameter set depend on it. ModifyParameter and FillAutoMapObject
 * fill values and rebuild the variation combo lists to match the object type. The two Save
 * overloads commit the row. The mapped overload also checks the offset block against the profile
 * row's size and records the offsets in that profile row's per-station offsetValTable, which every
 * row mapped from it shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// A single class serves both row kinds. BasicType NULL together with IsProfileRow true marks a
    /// profile row, and any other BasicType marks a mapped row.
    /// </summary>
    class DNPTCPSlaveRow : Row 
    {
        /// <summary>
        /// Maps each parameter key to its grid column position, which InitializeParameters copies
        /// into Parameter.RowColIndex.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The profile row this row maps from. It is null on profile rows. Its NPOINTS bounds the
        /// offset, and its RowNumber is the base for deriving the offset.
        /// </summary>
        private Row mapFromRow = null; //variable to store the mapped row
        /// <summary>
        /// Highest offset this row may reach: the profile row's NPOINTS minus one, or 0 when the
        /// profile row has no NPOINTS.
        /// </summary>
        private int maxOffsetValue = 0;
        /// <summary>
        /// Set only while mapped-row parameters are built. Save uses it as the key into the profile
        /// row's offsetValTable.
        /// </summary>
        private int stationNo;
        Station parentStation;
        /// <summary>
        /// Row number given to the mapped constructor. When it is nonzero, the initial offset is
        /// its distance from the profile row's RowNumber.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offsets this row recorded at insert, or the list MoveMappedOffsets returned on a later
        /// modify. It stays null until one of those runs, so a modify skips the offset move until
        /// then.
        /// </summary>
        private List<int> claimedOffsets;

        /// <summary>
        /// Profile-row constructor: there is no source row and no OFFSET column.
        /// </summary>
        public DNPTCPSlaveRow(Station parent) // constructor for profile row
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_TCP_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_TCP_Slave");
            // BasicType NULL must be set before the calls below, because both of them test it to
            // leave out the OFFSET column and parameter.
            BasicType = GlobalData.BasicTypes.NULL;
            IsProfileRow = true;
            ElementType = GlobalData.ElementType.ProfileRow;
            parentStation = parent;

            // The table must exist before InitializeParameters, since every parameter looks up its
            // RowColIndex in it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Mapped-row constructor: mapFrom is the profile row whose points this row takes, and
        /// mapRowNum can fix the starting offset.
        /// </summary>
        public DNPTCPSlaveRow(Station parent, GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum) // constructor for mapped row
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_TCP_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_TCP_Slave");
            BasicType = basicType;
            IsProfileRow = false;
            ElementType = GlobalData.ElementType.MappedRow;
            parentStation = parent;

            // Both values must be set before InitializeParameters, which reads mapFromRow's
            // NPOINTS and RowNumber while it builds OFFSET.
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;

            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns columns in order. Profile row: OBJTYPE 0, ADDRESS 1, NPOINTS 2 up to DESC 6. A
        /// mapped row inserts OFFSET at 2, which moves NPOINTS to 3 and DESC to 7.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int ci = 0;

            rowColIndexTable.Add("OBJTYPE", ci++);
            rowColIndexTable.Add("ADDRESS", ci++);

            if (BasicType != GlobalData.BasicTypes.NULL) //for mapped rows
            {
                rowColIndexTable.Add("OFFSET", ci++);
            }
            
            rowColIndexTable.Add("NPOINTS", ci++);
            rowColIndexTable.Add("CMASK", ci++);
            rowColIndexTable.Add("SDVAR", ci++);
            rowColIndexTable.Add("EDVAR", ci++);
            rowColIndexTable.Add("DESC", ci++);
            // GPC gets -1, so it takes no slot in the column sequence and is not counted by ci.
            rowColIndexTable.Add("GPC", -1);  
        }

        /// <summary>
        /// Builds the parameter set in a fixed order, XmlIndex 0 to 7, plus OFFSET for mapped rows.
        /// The SDVAR and EDVAR choice lists start empty and are filled once an object type is
        /// chosen.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter paramOBJTYPE = new Parameter();
            paramOBJTYPE.CellValue = string.Empty;
            paramOBJTYPE.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Profile rows offer every object type, while mapped rows offer only the types that
            // fit their BasicType.
            paramOBJTYPE.DisplayList = IsProfileRow ? DNPTCPSlaveRowDataType.GetRowDataTypeList() : DNPTCPSlaveRowDataType.GetRowDataTypeList(BasicType);
            paramOBJTYPE.IsCellEnabled = true;
            paramOBJTYPE.IsHeading = false;
            paramOBJTYPE.HeaderText = "Object Type";
            paramOBJTYPE.XmlInnerText = string.Empty;
            paramOBJTYPE.RowColIndex = rowColIndexTable["OBJTYPE"];
            paramOBJTYPE.XmlIndex = 0;
            paramOBJTYPE.XmlNodeName = "OBJTYPE";
            paramOBJTYPE.Key = "OBJTYPE";
            Parameters.Add("OBJTYPE", paramOBJTYPE);

            Parameter paramADDRESS = new Parameter();
            paramADDRESS.CellValue = string.Empty;
            paramADDRESS.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            paramADDRESS.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            paramADDRESS.IsCellEnabled = true;
            paramADDRESS.IsHeading = false;
            paramADDRESS.HeaderText = "Starting Address";
            paramADDRESS.XmlInnerText = string.Empty;
            paramADDRESS.XmlAttributes.Add("Type", "key1");
            paramADDRESS.RowColIndex = rowColIndexTable["ADDRESS"];
            paramADDRESS.XmlIndex = 1;
            paramADDRESS.XmlNodeName = "ADDRESS";
            paramADDRESS.Key = "ADDRESS";

            Parameters.Add("ADDRESS", paramADDRESS);

            if (BasicType != GlobalData.BasicTypes.NULL) //for mapped rows
            {
                Parameter paramOFFSET = new Parameter();
                paramOFFSET.Key = "OFFSET";
                paramOFFSET.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                // The station number is captured here because Save keys offset bookkeeping by it
                // and has no station argument.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter paramNP = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    // Example: a profile row with NPOINTS "16" gives maxOffsetValue 15, so offsets
                    // 0 to 15 are valid. The profile row's NPOINTS must already hold a number
                    // here.
                    maxOffsetValue = Convert.ToInt32(paramNP.XmlInnerText) - 1;
                }
                else
                {
                    // Without a profile NPOINTS, the range collapses to offset 0 alone.
                    maxOffsetValue = 0;
                }
                paramOFFSET.IsHeading = false;
                paramOFFSET.DisplayList.Add(new GlobalData.TextBoxRange(0, maxOffsetValue));
                paramOFFSET.IsCellEnabled = true;
                paramOFFSET.HeaderText = "Profile Row Offset";
                // Example: mRowNum 7 mapped from profile RowNumber 5 gives offset "2". When
                // mRowNum is 0, the offset comes from getNextOffsetValue for this profile row and
                // station.
                if (mRowNum != 0)
                {
                    paramOFFSET.CellValue = paramOFFSET.XmlInnerText = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    paramOFFSET.CellValue = paramOFFSET.XmlInnerText = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                paramOFFSET.RowColIndex = rowColIndexTable[paramOFFSET.Key];
                Parameters.Add(paramOFFSET.Key, paramOFFSET);

            }

            // Point count starts empty. Its allowed range is 1 to 65535.
            Parameter paramNPOINTS = new Parameter();
            paramNPOINTS.CellValue = string.Empty;
            paramNPOINTS.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            paramNPOINTS.DisplayList.Add(new GlobalData.TextBoxRange(1, 65535));
            paramNPOINTS.IsCellEnabled = true;
            paramNPOINTS.IsHeading = false;
            paramNPOINTS.HeaderText = "Number of Points";
            paramNPOINTS.XmlInnerText = string.Empty;
            paramNPOINTS.XmlAttributes.Add("Type", "key2");
            paramNPOINTS.RowColIndex = rowColIndexTable["NPOINTS"];
            paramNPOINTS.XmlIndex = 2;
            paramNPOINTS.XmlNodeName = "NPOINTS";
            paramNPOINTS.Key = "NPOINTS";
            Parameters.Add("NPOINTS", paramNPOINTS);

            Parameter paramCMASK = new Parameter();
            paramCMASK.CellValue = string.Empty;
            paramCMASK.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The event-class choices are "0" to "3". Later defaulting picks index 1, which is
            // "1".
            for (int i = 0; i <= 3; i++)
            {
                paramCMASK.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
            }
            paramCMASK.IsCellEnabled = true;
            paramCMASK.IsHeading = false;
            paramCMASK.HeaderText = "Event Class";
            paramCMASK.XmlInnerText = paramCMASK.CellValue;
            paramCMASK.RowColIndex = rowColIndexTable["CMASK"];
            paramCMASK.XmlIndex = 3;
            paramCMASK.XmlNodeName = "CMASK";
            paramCMASK.Key = "CMASK";
            Parameters.Add("CMASK", paramCMASK);

            // Choice list filled later by ModifyParameter or FillAutoMapObject, depending on the
            // object type. EDVAR below works the same way.
            Parameter paramSDVAR = new Parameter();
            paramSDVAR.CellValue = string.Empty;
            paramSDVAR.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            paramSDVAR.IsCellEnabled = true;
            paramSDVAR.IsHeading = false;
            paramSDVAR.HeaderText = "Static Default Variation";
            paramSDVAR.XmlInnerText = string.Empty;
            paramSDVAR.RowColIndex = rowColIndexTable["SDVAR"];
            paramSDVAR.XmlIndex = 4;
            paramSDVAR.XmlNodeName = "SDVAR";
            paramSDVAR.Key = "SDVAR";
            Parameters.Add("SDVAR", paramSDVAR);

            Parameter paramEDVAR = new Parameter();
            paramEDVAR.CellValue = string.Empty;
            paramEDVAR.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            paramEDVAR.IsCellEnabled = true;
            paramEDVAR.IsHeading = false;
            paramEDVAR.HeaderText = "Change Event Default Variation";
            paramEDVAR.XmlInnerText = string.Empty;
            paramEDVAR.RowColIndex = rowColIndexTable["EDVAR"];
            paramEDVAR.XmlIndex = 5;
            paramEDVAR.XmlNodeName = "EDVAR";
            paramEDVAR.Key = "EDVAR";
            Parameters.Add("EDVAR", paramEDVAR);

            Parameter paramDESC = new Parameter();
            paramDESC.CellValue = string.Empty;
            paramDESC.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            paramDESC.IsCellEnabled = true;
            paramDESC.IsHeading = false;
            paramDESC.HeaderText = "Comments";
            paramDESC.XmlInnerText = string.Empty;
            paramDESC.RowColIndex = rowColIndexTable["DESC"];
            paramDESC.XmlIndex = 6;
            paramDESC.XmlNodeName = "DESC";
            paramDESC.Key = "DESC";
            Parameters.Add("DESC", paramDESC);

            // GPC is hidden from editing and carries no header. Save fills it from the object type
            // through GetGpcNumber.
            Parameter paramGPC = new Parameter();
            paramGPC.CellValue = string.Empty;
            paramGPC.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            paramGPC.IsCellEnabled = false;
            paramGPC.IsHeading = false;
            paramGPC.HeaderText = string.Empty;
            paramGPC.XmlInnerText = string.Empty;
            paramGPC.RowColIndex = rowColIndexTable["GPC"];
            paramGPC.XmlIndex = 7;
            paramGPC.XmlNodeName = "GPC";
            paramGPC.Key = "GPC";
            Parameters.Add("GPC", paramGPC);
        }

        /// <summary>
        /// Commits a profile row. In insert mode it also joins the parent. In both modes it
        /// renumbers the row.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            //Check if the object type changed
            if (isModify && MappedRows.Count > 0 && (BasicType != DNPTCPSlaveRowDataType.GetBasicType(((Parameter)Parameters["OBJTYPE"]).XmlInnerText)))
            {
                // The check compares against BasicType before the line below overwrites it. Doing
                // the reassignment first would make the two sides always equal, so a type change
                // under existing mappings would go through.
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            //update GAV ID and Object Type as per user selection
            Parameter paramOBJTYPE = (Parameter)Parameters["OBJTYPE"];
            Parameter paramGPC = (Parameter)Parameters["GPC"];

            // GPC and BasicType are derived again from the stored object-type text on every save,
            // so they follow the latest OBJTYPE edit.
            paramGPC.XmlInnerText = DNPTCPSlaveRowDataType.GetGpcNumber(paramOBJTYPE.XmlInnerText);
            BasicType = DNPTCPSlaveRowDataType.GetBasicType(paramOBJTYPE.XmlInnerText);

            if (isModify == false) //Insert mode
            {
                // Only an insert creates an element key from the parent's device ID and adds the
                // row to the parent's ChildList, so a modify does not add it twice.
                string devID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, devID);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // Example: rowNo 4 gives RowNumber 4 and Name "Row4".
            RowNumber = rowNo;
            Name = "Row" + rowNo;

        }

        /// <summary>
        /// Commits a mapped row. The offset range is bounded by mapFromRow, while MapFrom,
        /// MappedRows and offsetValTable are updated on the row argument.
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            //update GAV ID and Object Type as per user selection
            Parameter paramOBJTYPE = (Parameter)Parameters["OBJTYPE"];
            Parameter paramGPC = (Parameter)Parameters["GPC"];

            paramGPC.XmlInnerText = DNPTCPSlaveRowDataType.GetGpcNumber(paramOBJTYPE.XmlInnerText);
            BasicType = DNPTCPSlaveRowDataType.GetBasicType(paramOBJTYPE.XmlInnerText);

            // OFFSET exists only on mapped rows, so this overload relies on the mapped constructor
            // having built it.
            Parameter paramOFFSET = (Parameter)Parameters["OFFSET"];
            Parameter paramNPOINTS = (Parameter)Parameters["NPOINTS"];
            // Recomputed because the profile row's NPOINTS may have changed since construction.
            // When it is missing, the earlier maxOffsetValue stays.
            if (mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            int offSetValue = Convert.ToInt32(paramOFFSET.CellValue);
            // The last point used must not pass the profile's last index. Example: maxOffsetValue
            // 9 with offset 4 and NPOINTS 6 reaches 9 and passes, while NPOINTS 7 reaches 10 and
            // throws.
            if ((offSetValue + Convert.ToInt32(paramNPOINTS.CellValue) - 1) <= maxOffsetValue)
            {
                // Offsets are reserved on insert; a modify swaps this row's earlier offsets for the
                // new block, which must not overlap offsets of other rows.
                if (isModify == false) //Insert mode
                {
                    RowNumber = rowNo;
                    string devID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, devID);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    // Links the row to its source before offsets are recorded. The conflict paths
                    // below undo only the ChildList and MappedRows additions.
                    MapFrom = row;
                    if (!row.MappedRows.Contains(this))
                    {
                        row.MappedRows.Add(this);
                        // The first mapping for this station takes its block with no overlap
                        // check. Example: offset 4 with NPOINTS 3 records 4, 5 and 6.
                        if (!row.offsetValTable.ContainsKey(stationNo))
                        {
                            List<int> list = new List<int>();
                            for (int i = offSetValue; i < Convert.ToInt32(paramNPOINTS.CellValue) + offSetValue; i++)
                            {
                                list.Add(i);
                            }
                            row.offsetValTable.Add(stationNo, list);
                        }
                        else
                        {
                            // Each offset is checked against this station's existing claims. The
                            // new list is added only after all of them pass, so a conflict leaves
                            // offsetValTable unchanged.
                            List<int> list = new List<int>();
                            for (int i = offSetValue; i < Convert.ToInt32(paramNPOINTS.CellValue) + offSetValue; i++)
                            {
                                if (row.offsetValTable[stationNo].Contains(i))
                                {
                                    // Undoes the registrations made above before throwing, so a
                                    // rejected row stays out of both lists.
                                    parent.ChildList.Remove(this);
                                    row.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                {
                                    list.Add(i);
                                }
                            }
                            row.offsetValTable[stationNo].AddRange(list);
                        }
                    }
                    else
                    {
                        // This row is already in MappedRows, so it is not added again, but its
                        // block still goes through the same overlap check and is recorded.
                        List<int> list = new List<int>();
                        for (int i = offSetValue; i < Convert.ToInt32(paramNPOINTS.CellValue) + offSetValue; i++)
                        {
                            if (row.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                row.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                list.Add(i);
                            }
                        }
                        row.offsetValTable[stationNo].AddRange(list);
                    }
                    // Remembers the exact block inserted, for example Range(4, 3) gives [4, 5, 6],
                    // so a later modify can tell MoveMappedOffsets what to release.
                    claimedOffsets = Enumerable.Range(offSetValue, Convert.ToInt32(paramNPOINTS.CellValue)).ToList();
                }
                else if (claimedOffsets != null && row.offsetValTable.ContainsKey(stationNo))
                {
                    // The end argument is exclusive: offset 4 with NPOINTS 3 passes 4 and 7. The
                    // returned list becomes the new claim.
                    claimedOffsets = row.MoveMappedOffsets(stationNo, claimedOffsets, offSetValue, Convert.ToInt32(paramNPOINTS.CellValue) + offSetValue);
                }
            }
            else
            {
                // Raised when offset plus point count runs past the profile row's points. Nothing
                // is recorded in that case.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Writes newXmlValue into param and updates dependent parameters. Those dependents, not
        /// param itself, are returned in changedParamList. The method always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "NPOINTS")
            {
                // A point-count change also affects the logical NAME, when this row has such a
                // parameter.
                Parameter paramNAME = (Parameter)Parameters["NAME"];

                if (paramNAME != null)
                {
                    paramNAME.IsCellEnabled = true;
                    if (mode == GlobalData.UpdateType.INSERT)
                    {
                        if (String.IsNullOrEmpty(paramNAME.XmlInnerText))
                        {
                            // In insert mode, an empty name gets a default generated for the
                            // parent station.
                            paramNAME.CellValue = paramNAME.XmlInnerText = generateDefLogicName(parentStation);
                        }
                    }
                    // LOAD and MODIFY skip the rename, so a stored name is kept as it is.
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY && !String.IsNullOrEmpty(paramNAME.XmlInnerText))
                    {
                        // Empty counts are treated as "1". Because newXmlValue is reassigned, the
                        // general write below also stores "1".
                        if (String.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (String.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        String oldValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        // Example: a count change from 1 to 5 passes oldValue 1 and newValue 5 to
                        // updateLogicName with the current name.
                        paramNAME.CellValue = paramNAME.XmlInnerText = updateLogicName(paramNAME.XmlInnerText, Convert.ToInt32(oldValue), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    // NAME is reported as changed in every mode once it exists, even when the
                    // rename was skipped.
                    changedParamList.Add(paramNAME);
                }
            }

            // Runs for every key, including NPOINTS again. Object-type handling below reads
            // newXmlValue, which is now stored.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            

            if (param.Key == "OBJTYPE")
            {
                Parameter paramCMASK = (Parameter)Parameters["CMASK"];
                Parameter paramSDVAR = (Parameter)Parameters["SDVAR"];
                Parameter paramEDVAR = (Parameter)Parameters["EDVAR"];

                // A fresh type choice wipes the old class and variation values. LOAD and MODIFY
                // keep the stored ones.
                if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                {
                    paramCMASK.CellValue = paramEDVAR.CellValue = paramSDVAR.CellValue = paramCMASK.XmlInnerText = paramEDVAR.XmlInnerText = paramSDVAR.XmlInnerText = string.Empty;
                    paramCMASK.IsCellEnabled = paramSDVAR.IsCellEnabled = paramEDVAR.IsCellEnabled = true;
                }
                // Output-status types take no event class or event variation, so only SDVAR stays
                // editable, with its list sized to the type.
                if (newXmlValue == "Binary Output Status" || newXmlValue == "Analog Output Status")
                {
                    paramCMASK.IsCellEnabled = paramEDVAR.IsCellEnabled = false;
                    if (newXmlValue == "Binary Output Status")
                    {
                        paramSDVAR.DisplayList.Clear();
                        for (int i = 1; i <= 2; i++)
                        {
                            paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                        }

                    }
                    if (newXmlValue == "Analog Output Status")
                    {
                        paramSDVAR.DisplayList.Clear();
                        for (int i = 1; i <= 4; i++)
                        {
                            paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                        }
                    }
                    // The default static variation is the first entry, for example "1" for either
                    // output-status type.
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                    {
                        paramSDVAR.CellValue = ((GlobalData.ComboBoxRange)paramSDVAR.DisplayList[0]).displayText;
                        paramSDVAR.XmlInnerText = ((GlobalData.ComboBoxRange)paramSDVAR.DisplayList[0]).xmlText;
                    }
                }
                else if (newXmlValue == "Binary Output Command" || newXmlValue == "Analog Output Command")
                {
                    // Command types disable all three cells and leave their lists and values as
                    // they are.
                    paramCMASK.IsCellEnabled = paramEDVAR.IsCellEnabled = paramSDVAR.IsCellEnabled = false;
                }
                else
                {
                    // Input and counter types enable all three cells. Each list is rebuilt below,
                    // and a type that matches none of the branches keeps the previous lists.
                    paramCMASK.IsCellEnabled = paramSDVAR.IsCellEnabled = paramEDVAR.IsCellEnabled = true;
                    if (newXmlValue == "Double Bit Inputs" || newXmlValue == "Binary Inputs")
                    {
                        paramSDVAR.DisplayList.Clear();
                        paramEDVAR.DisplayList.Clear();
                        for (int i = 1; i <= 2; i++)
                        {
                            paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                        }
                        for (int i = 1; i <= 3; i++)
                        {
                            paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                        }
                    }
                    if (newXmlValue == "Analog Inputs")
                    {
                        paramSDVAR.DisplayList.Clear();
                        paramEDVAR.DisplayList.Clear();
                        for (int i = 1; i <= 6; i++)
                        {
                            paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                        }
                        for (int i = 1; i <= 8; i++)
                        {
                            paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                        }
                    }
                    if (newXmlValue == "Binary Counters")
                    {
                        paramSDVAR.DisplayList.Clear();
                        paramEDVAR.DisplayList.Clear();
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                    }
                    if (newXmlValue == "Frozen Counters")
                    {
                        paramSDVAR.DisplayList.Clear();
                        paramEDVAR.DisplayList.Clear();
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("9"));
                        paramSDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("10"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                        paramEDVAR.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                    }
                    // Defaults outside LOAD and MODIFY: CMASK index 1, which is "1", and the first
                    // variation of each list. Lists are rebuilt in all modes, so loaded values
                    // still have matching choices.
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                    {
                        paramCMASK.CellValue = ((GlobalData.ComboBoxRange)paramCMASK.DisplayList[1]).displayText;
                        paramCMASK.XmlInnerText = ((GlobalData.ComboBoxRange)paramCMASK.DisplayList[1]).xmlText;
                        paramSDVAR.CellValue = ((GlobalData.ComboBoxRange)paramSDVAR.DisplayList[0]).displayText;
                        paramSDVAR.XmlInnerText = ((GlobalData.ComboBoxRange)paramSDVAR.DisplayList[0]).xmlText;
                        paramEDVAR.CellValue = ((GlobalData.ComboBoxRange)paramEDVAR.DisplayList[0]).displayText;
                        paramEDVAR.XmlInnerText = ((GlobalData.ComboBoxRange)paramEDVAR.DisplayList[0]).xmlText;
                    }
                }
                // All three dependents are reported for any object-type change, whichever branch
                // ran.
                changedParamList.Add(paramCMASK);
                changedParamList.Add(paramSDVAR);
                changedParamList.Add(paramEDVAR);
            }

            return true;
        }

        /// <summary>
        /// Fills the row from given values: type, point count, and startFirst as the address. It
        /// sets default class and variations by the same type rules as ModifyParameter, without
        /// reporting changed parameters or checking the mode.
        /// </summary>
        public override void FillAutoMapObject(string type, string nPoints, string startFirst, string startSec)
        {
            Parameter paramType = (Parameter)Parameters["OBJTYPE"];
            Parameter paramAddress = (Parameter)Parameters["ADDRESS"];
            Parameter paramNPoints = (Parameter)Parameters["NPOINTS"];
            Parameter paramCMask = (Parameter)Parameters["CMASK"];
            Parameter paramSdvar = (Parameter)Parameters["SDVAR"];
            Parameter paramEdvar = (Parameter)Parameters["EDVAR"];


            // Cell and stored values are set to the same raw strings with no display conversion.
            paramType.XmlInnerText = paramType.CellValue = type;
            paramAddress.XmlInnerText = paramAddress.CellValue = startFirst;
            paramNPoints.XmlInnerText = paramNPoints.CellValue = nPoints;

            // Unlike ModifyParameter, this does not first clear CMASK and EDVAR values or
            // re-enable cells.
            if (type == "Binary Output Status" || type == "Analog Output Status")
            {
                paramCMask.IsCellEnabled = paramEdvar.IsCellEnabled = false;
                paramSdvar.DisplayList.Clear();
                if (type == "Binary Output Status")
                {
                    for (int i = 1; i <= 2; i++)
                    {
                        paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                    }

                }
                if (type == "Analog Output Status")
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                    }
                }
                // The first SDVAR entry's xmlText fills both the stored value and the cell.
                paramSdvar.XmlInnerText = paramSdvar.CellValue = ((GlobalData.ComboBoxRange)paramSdvar.DisplayList[0]).xmlText;
            }
            else if (type == "Binary Output Command" || type == "Analog Output Command")
            {
                // Command types are only disabled here. No defaults are written.
                paramCMask.IsCellEnabled = paramSdvar.IsCellEnabled = paramEdvar.IsCellEnabled = false;
            }
            else
            {
                // The cells' enabled state is left as it is, and lists are rebuilt per type as in
                // ModifyParameter.
                if (type == "Double Bit Inputs" || type == "Binary Inputs")
                {
                    paramSdvar.DisplayList.Clear();
                    paramEdvar.DisplayList.Clear();
                    for (int i = 1; i <= 2; i++)
                    {
                        paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                    }
                    for (int i = 1; i <= 3; i++)
                    {
                        paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                    }
                }
                if (type == "Analog Inputs")
                {
                    paramSdvar.DisplayList.Clear();
                    paramEdvar.DisplayList.Clear();
                    for (int i = 1; i <= 6; i++)
                    {
                        paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                    }
                    for (int i = 1; i <= 8; i++)
                    {
                        paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
                    }
                }
                if (type == "Binary Counters")
                {
                    paramSdvar.DisplayList.Clear();
                    paramEdvar.DisplayList.Clear();
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                }
                if (type == "Frozen Counters")
                {
                    paramSdvar.DisplayList.Clear();
                    paramEdvar.DisplayList.Clear();
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("9"));
                    paramSdvar.DisplayList.Add(new GlobalData.ComboBoxRange("10"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("5"));
                    paramEdvar.DisplayList.Add(new GlobalData.ComboBoxRange("6"));
                }
                // Always writes defaults for these types: CMASK index 1 and the first SDVAR and
                // EDVAR entries.
                paramCMask.CellValue = ((GlobalData.ComboBoxRange)paramCMask.DisplayList[1]).displayText;
                paramCMask.XmlInnerText = ((GlobalData.ComboBoxRange)paramCMask.DisplayList[1]).xmlText;
                paramSdvar.CellValue = ((GlobalData.ComboBoxRange)paramSdvar.DisplayList[0]).displayText;
                paramSdvar.XmlInnerText = ((GlobalData.ComboBoxRange)paramSdvar.DisplayList[0]).xmlText;
                paramEdvar.CellValue = ((GlobalData.ComboBoxRange)paramEdvar.DisplayList[0]).displayText;
                paramEdvar.XmlInnerText = ((GlobalData.ComboBoxRange)paramEdvar.DisplayList[0]).xmlText;
            }
        }
    }

}
