/*
 * Defines one row of the IOBoard_Master protocol table. A row is either a profile row, which
 * describes a block of I/O points, or a mapped row, which points at a slice of such a profile row
 * through an offset. The constructors set the row's kind and basic type, build a key-to-column
 * table, and create every parameter with its default, control type, range and XML position.
 * ModifyParameter is the edit hook: it stores the new value, then recomputes enabled cells and
 * resets dependent defaults, rebuilding the Start and NPOINTS choices through
 * FillParameterDisplayList. The Save overloads link the row to its parent, and mapped Save records
 * claimed offsets per station in the source row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConnect
{
    namespace EasyConnectObjects
    {
        namespace Protocols
        {
            /// <summary>
            /// IsProfileRow and BasicType together decide the kind of row. A profile row has
            /// BasicType NULL and no OFFSET column. A mapped row carries the basic type it was
            /// created with, a source row in mapFromRow, and an OFFSET into that source's points.
            /// </summary>
            class IOBoardMasterRow : Row
            {
                /// <summary>
                /// Maps each parameter key to its grid column. InitRowColIndexTable builds it and
                /// InitializeParameters reads it for every RowColIndex, so it must be filled before
                /// any parameter is created.
                /// </summary>
                private Dictionary<string, int> rowColIndexTable;
                /// <summary>
                /// Source profile row of a mapped row; it stays null on profile rows. Its NPOINTS
                /// sets the offset limit, both when OFFSET is built and again on every mapped Save.
                /// </summary>
                private Row mapFromRow;
                /// <summary>
                /// Highest offset a mapped row may reach: the source row's NPOINTS minus one. With
                /// a 16-point source, the last point this row covers must be at offset 15 or below.
                /// </summary>
                private int maxOffsetValue;
                /// <summary>
                /// Parsed from parentStation only while the OFFSET parameter is built, so it is set
                /// only on mapped rows. Mapped Save keys this row's entries in the source row's
                /// offsetValTable by this number.
                /// </summary>
                private int stationNo;
                /// <summary>
                /// Station given at construction. It supplies stationNo and is passed to the
                /// logic-name helpers when NPOINTS or the object type change.
                /// </summary>
                private Station parentStation;
                /// <summary>
                /// Offsets this row registered in the source row's offsetValTable on its first
                /// mapped Save. A later modify hands them to MoveMappedOffsets and keeps the list
                /// it returns. The field stays null until a first mapped save succeeds.
                /// </summary>
                private List<int> claimedOffsets;

                /// <summary>
                /// Row number a mapped row is placed at, or 0 when unknown. When it is nonzero, the
                /// default offset is its distance from the source row: source row 5 and mRowNum 8
                /// give offset 3.
                /// </summary>
                private int mRowNum = 0;

                /// <summary>
                /// Builds a profile row. BasicType must be NULL before InitRowColIndexTable runs,
                /// because that is what leaves out the OFFSET column. InitializeParameters then
                /// needs the finished table. The two boolean arguments are not read here.
                /// </summary>
                public IOBoardMasterRow(Station pStation,bool isDiagPoint, bool isLoad)
                {
                    this.ProtocolType = GlobalData.ProtocolList.getProtocol("IOBoard_Master");
                    this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IOBoard_Master");
                    this.BasicType = GlobalData.BasicTypes.NULL;
                    this.IsProfileRow = true;
                    parentStation = pStation;
                    this.ElementType = GlobalData.ElementType.ProfileRow;
                    InitRowColIndexTable();
                    InitializeParameters();
                }

                /// <summary>
                /// Builds a mapped row of the given basic type. The parent, source row and row
                /// number are stored before InitializeParameters, which reads all three to compute
                /// the OFFSET range and default. IsDiagPoint is forced to false for mapped rows.
                /// </summary>
                public IOBoardMasterRow(Station parent, GlobalData.BasicTypes basicType, Row mapFrom,int mapRowNum)
                {
                    this.ProtocolType = GlobalData.ProtocolList.getProtocol("IOBoard_Master");
                    this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IOBoard_Master");
                    this.IsProfileRow = false;
                    this.IsDiagPoint = false;
                    this.BasicType = basicType;
                    this.ElementType = GlobalData.ElementType.MappedRow;
                    parentStation = parent;
                    mapFromRow = mapFrom;
                    mRowNum = mapRowNum;
                    InitRowColIndexTable();
                    InitializeParameters();
                }

                /// <summary>
                /// Assigns consecutive column numbers in display order. A profile row gets OT 0,
                /// Start 1 and NPOINTS 2, through to Comment 18. A mapped row inserts OFFSET at 2
                /// and shifts every later column by one, so Comment lands on 19.
                /// </summary>
                private void InitRowColIndexTable()
                {
                    rowColIndexTable = new Dictionary<string, int>();
                    int i = 0;
                    rowColIndexTable.Add("OT", i++);
                    rowColIndexTable.Add("Start", i++);

                    if (BasicType != GlobalData.BasicTypes.NULL)           // if it is a mapped row
                        rowColIndexTable.Add("OFFSET", i++);

                    rowColIndexTable.Add("NPOINTS", i++);
                    rowColIndexTable.Add("Scale", i++);
                    rowColIndexTable.Add("DBAND", i++);
                    rowColIndexTable.Add("ENPUL", i++);
                    rowColIndexTable.Add("PULDUR", i++);
                    rowColIndexTable.Add("ENCS", i++);
                    rowColIndexTable.Add("CHFREQ", i++);
                    rowColIndexTable.Add("ENIPS", i++);
                    rowColIndexTable.Add("IPP", i++);
                    rowColIndexTable.Add("EVENT", i++);
                    rowColIndexTable.Add("ENEP", i++);
                    rowColIndexTable.Add("ENFP", i++);
                    rowColIndexTable.Add("FBADDR", i++);
                    rowColIndexTable.Add("CTOUT", i++);
                    rowColIndexTable.Add("SELREQ", i++);
                    rowColIndexTable.Add("SMPINTVL", i++);
                    rowColIndexTable.Add("Comment", i++);
                    // Gpc and EVSPPR get -1 instead of a column, but they still need entries.
                    // InitializeParameters looks up RowColIndex for every key it adds, and a
                    // missing key would make that lookup fail.
                    rowColIndexTable.Add("Gpc", -1);
                    rowColIndexTable.Add("EVSPPR", -1);
                }

                /// <summary>
                /// Creates every parameter with its default value, input control, allowed range and
                /// XML position, and adds each one to Parameters under its key. XmlIndex runs from
                /// 0 to 20 in creation order. OFFSET receives neither an XmlIndex nor an
                /// XmlNodeName here. The constructors call this right after InitRowColIndexTable.
                /// </summary>
                public override void InitializeParameters()
                {
                    Parameter param = new Parameter();
                    
                    //1.Object Type
                    param.Key = "OT";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    // Profile rows offer the full object type list. Mapped rows get whatever list
                    // GetRowDataTypeList returns for their BasicType.
                    param.DisplayList = IsProfileRow ? IOBoardMasterRowDataType.GetRowDataTypeList() : IOBoardMasterRowDataType.GetRowDataTypeList(BasicType);
                    param.IsCellEnabled = true;
                    param.IsHeading = false;
                    param.HeaderText = "Object Type";
                    // The default object type is a single-indication digital input, which matches
                    // the Start 1 and NPOINTS 1 defaults set below.
                    param.CellValue = "Digital Input, Single Indication";
                    param.XmlInnerText = "Digital Input, Single Indication";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 0;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //2.Start
                    param = new Parameter();
                    param.Key = "Start";
                    param.CellValue = "1";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;

                    // These 1 to 16 choices are only the starting list. When the object type is
                    // edited, ModifyParameter replaces them through FillParameterDisplayList,
                    // because the real limit depends on the object type.
                    for(int i = 1; i<=16; i++)
                        param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));

                    param.IsCellEnabled = true;
                    param.IsHeading = false;
                    param.HeaderText = "Start Address";
                    param.XmlInnerText = "1";
                    param.XmlAttributes.Add("Type", "key1");
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 1;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    Parameter npointsParam;
                    int npoints;
                    //NOTE: the following parameters are mapping parameters
                    if (BasicType != GlobalData.BasicTypes.NULL)
                    {
                        //2.OFFSET
                        param = new Parameter();
                        param.Key = "OFFSET";
                        param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                        // This is the only place stationNo is assigned, so the mapped Save
                        // overload depends on this branch having run during construction.
                        stationNo = Convert.ToInt32(parentStation.StationNo);
            
                        // The range comes from the source row's NPOINTS. If the source has no
                        // NPOINTS parameter, one point is assumed, which leaves an allowed range
                        // of 0 to 0.
                        if(mapFromRow.Parameters.Contains("NPOINTS"))
                        {
                            npointsParam = (Parameter) mapFromRow.Parameters["NPOINTS"];
                            npoints = Convert.ToInt32(npointsParam.XmlInnerText);
                        }
                        else
                        {
                            npoints = 1;
                        }

                        // Offsets are zero-based. A source with 8 points gives npoints 7, so the
                        // text box accepts 0 to 7 and maxOffsetValue becomes 7.
                        npoints = npoints - 1;
                        maxOffsetValue = npoints;

                        param.IsHeading = false;
                        param.DisplayList.Add(new GlobalData.TextBoxRange(0, npoints));

                        param.IsCellEnabled = true;
                        param.HeaderText = "Profile Row Offset";

                        // With a known row number, the offset is the row distance from the source
                        // row. Otherwise the value comes from getNextOffsetValue, which is given
                        // the source row and the station number.
                        if (mRowNum != 0)
                            param.CellValue = param.XmlInnerText = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                        else
                            param.CellValue = param.XmlInnerText = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));

                        param.RowColIndex = rowColIndexTable[param.Key];
                        Parameters.Add(param.Key, param);
                    }

                    //NOTE: the below parameters are non-mapping parameters
                    //3.NPOINTS
                    param = new Parameter();
                    param.Key = "NPOINTS";
                    param.CellValue = "1";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;

                    // Same starting list as Start. FillParameterDisplayList later narrows it using
                    // the object type and the stored Start.
                    for (int i = 1; i <= 16; i++)
                        param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));

                    param.IsCellEnabled = true;
                    param.IsHeading = false;
                    param.HeaderText = "No. of Points";
                    param.XmlInnerText = "1";
                    param.XmlAttributes.Add("Type", "key2");
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 2;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //4.Scale
                    param = new Parameter();
                    param.Key = "Scale";
                    param.CellValue = "1";
                    param.DisplayControl = GlobalData.GridViewControlType.FLOATTEXTBOX;
                    // Scale and DBAND use a floating-point text box bounded 0 to 65535 and start
                    // disabled. ModifyParameter enables Scale for the measured, analog and 8-bit
                    // types; only the Analog Input branch enables DBAND.
                    param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Scale";
                    param.XmlInnerText = "1";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 3;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //5.DBAND
                    param = new Parameter();
                    param.Key = "DBAND";
                    param.CellValue = "0";
                    param.DisplayControl = GlobalData.GridViewControlType.FLOATTEXTBOX;
                    param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Deadband";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 4;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //6.ENPUL
                    param = new Parameter();
                    param.Key = "ENPUL";
                    param.CellValue = "False";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    // Boolean options show False and True but store 0 and 1 in XmlInnerText. That
                    // is why ModifyParameter compares newXmlValue with "1" when it gates dependent
                    // cells.
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Enable Pulse Mode";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 5;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //7.PULDUR
                    param = new Parameter();
                    // Pulse duration stays disabled until ENPUL is set to 1. When pulse mode is
                    // switched off outside LOAD, ModifyParameter restores this default of 100.
                    param.Key = "PULDUR";
                    param.CellValue = "100";
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Pulse Duration (0 - 65535 msec)";
                    param.XmlInnerText = "100";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 6;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //8.ENCS
                    param = new Parameter();
                    param.Key = "ENCS";
                    param.CellValue = "False";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
                    param.IsCellEnabled = true;
                    param.IsHeading = false;
                    param.HeaderText = "Enable Chatter Suppression";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 7;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //9.CHFREQ
                    param = new Parameter();
                    // Chatter frequency is gated by ENCS. Turning ENCS off outside LOAD resets it
                    // to this default of 4; the allowed range is 0 to 25.
                    param.Key = "CHFREQ";
                    param.CellValue = "4";
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    param.DisplayList.Add(new GlobalData.TextBoxRange(0, 25));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Chatter Frequency in Hz (0-25)";
                    param.XmlInnerText = "4";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 8;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //10.ENIPS
                    param = new Parameter();
                    param.Key = "ENIPS";
                    param.CellValue = "False";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Enable Intermediate Position Suppression";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 9;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //11.IPP
                    param = new Parameter();
                    // Intermediate position period is gated by ENIPS. Turning ENIPS off outside
                    // LOAD puts back this default of 100.
                    param.Key = "IPP";
                    param.CellValue = "100";
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Intermediate Position Period (0 - 65535 msec)";
                    param.XmlInnerText = "100";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 10;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //12.EVENT
                    param = new Parameter();
                    param.Key = "EVENT";
                    param.CellValue = "Disable";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
                    param.IsCellEnabled = true;
                    param.IsHeading = false;
                    param.HeaderText = "Events";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 11;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //13.ENEP
                    param = new Parameter();
                    param.Key = "ENEP";
                    param.CellValue = "False";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Enable Event Point";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 12;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //14.ENFP
                    param = new Parameter();
                    param.Key = "ENFP";
                    param.CellValue = "False";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Enable Feedback Point";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 13;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //15.FBADDR
                    param = new Parameter();
                    param.Key = "FBADDR";
                    // Starts empty and disabled. Only setting ENFP to 1 makes it editable, and
                    // turning ENFP off outside LOAD empties it again.
                    param.CellValue = string.Empty;
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;

                    for (int i = 1; i <= 16; i++)
                        param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));

                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Feedback Address";
                    param.XmlInnerText = string.Empty;
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 14;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //16.CTOUT
                    param = new Parameter();
                    param.Key = "CTOUT";
                    param.CellValue = "100";
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    // The lower bound is 40 rather than 0; the default of 100 sits inside the
                    // range. CTOUT is opened and closed together with FBADDR by ENFP.
                    param.DisplayList.Add(new GlobalData.TextBoxRange(40, 65535));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Command Timeout (40 - 65535 msec)";
                    param.XmlInnerText = "100";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 15;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //17.EVSPPR
                    param = new Parameter();
                    // Has no grid column (RowColIndex -1) and no range entry, but still gets
                    // XmlIndex 16 and an XML node name.
                    param.Key = "EVSPPR";
                    param.CellValue = "0";
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "EVSPPR";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 16;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //18.GPC
                    param = new Parameter();
                    // Save overwrites its XmlInnerText from the object type through GetGpcNumber
                    // on every save, so no user edit reaches it; it also has no column.
                    param.Key = "Gpc";
                    param.CellValue = string.Empty;
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = string.Empty;
                    param.XmlInnerText = string.Empty;
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 17;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //19.SELREQ
                    param = new Parameter();
                    // Only the three output branches of ModifyParameter enable SELREQ. Every input
                    // and measured-value branch disables it and forces it back to False/0, even in
                    // LOAD mode.
                    param.Key = "SELREQ";
                    param.CellValue = "False";
                    param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Is Select Required";
                    param.XmlInnerText = "0";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 18;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //20.SMPINTVL
                    param = new Parameter();
                    param.Key = "SMPINTVL";
                    param.CellValue = "250";
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    // The upper bound 4294967295 is the largest unsigned 32-bit value.
                    param.DisplayList.Add(new GlobalData.TextBoxRange(1, 4294967295));
                    param.IsCellEnabled = false;
                    param.IsHeading = false;
                    param.HeaderText = "Sampling Interval (1 to 4294967295 msec)";
                    param.XmlInnerText = "250";
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 19;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);

                    //21.COMMENT
                    param = new Parameter();
                    param.Key = "Comment";
                    param.CellValue = string.Empty;
                    param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                    param.IsCellEnabled = true;
                    param.IsHeading = false;
                    param.HeaderText = "Comments";
                    param.XmlInnerText = string.Empty;
                    param.RowColIndex = rowColIndexTable[param.Key];
                    param.XmlIndex = 20;
                    param.XmlNodeName = param.Key;
                    Parameters.Add(param.Key, param);
                }

                /// <summary>
                /// Commits a profile row at position rowNo. On a modify, it refuses to change the
                /// basic type while mapped rows or child elements depend on this row. It then
                /// derives Gpc and BasicType from the object type. On a first save, it also creates
                /// the element key from the parent's device id and adds the row to the parent's
                /// ChildList.
                /// </summary>
                public override void Save(GenericObject parent, int rowNo, bool isModify)
                {
                    // This check must run before BasicType is reassigned below. It compares the
                    // stored type with the type the edited OT implies, and after the reassignment
                    // the two would always match.
                    if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) &&
                        BasicType != IOBoardMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
                    {
                        throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
                    }

                    Parameter objType = (Parameter)Parameters["OT"];
                    Parameter sGPC = (Parameter)Parameters["Gpc"];
                    sGPC.XmlInnerText = IOBoardMasterRowDataType.GetGpcNumber(objType.XmlInnerText);
                    BasicType = IOBoardMasterRowDataType.GetBasicType(objType.XmlInnerText);

                    // Only a first save generates a key and links the row to its parent. A modify
                    // keeps both, so the row is not added to ChildList a second time.
                    if (!isModify)
                    {
                        //generate object id
                        string device_id = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                        this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, device_id);

                        this.Parent = parent;
                        this.Parent.ChildList.Add(this); //add it to the parents child element list
                    }

                    // Row number and name are refreshed on every save, so a row saved at position
                    // 4 is named Row4.
                    this.RowNumber = rowNo;
                    this.Name = "Row" + rowNo;
                }

                /// <summary>
                /// Commits a mapped row. It checks that offset plus point count fits the source
                /// row's points. On a first save it links the row like the profile overload, then
                /// records the offsets it covers under stationNo in mapFromRow.offsetValTable; a
                /// duplicate offset undoes the ChildList and MappedRows additions and throws. A
                /// modify moves this row's recorded offsets instead. An out-of-range offset throws
                /// before anything changes.
                /// </summary>
                public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
                {
                    Parameter objType = (Parameter)Parameters["OT"];
                    Parameter sGPC = (Parameter)Parameters["Gpc"];
                    sGPC.XmlInnerText = IOBoardMasterRowDataType.GetGpcNumber(objType.XmlInnerText);
                    // The same Gpc and BasicType derivation as the profile overload. Here it runs
                    // before the range check, so these two values change even when the save then
                    // throws.
                    BasicType = IOBoardMasterRowDataType.GetBasicType(objType.XmlInnerText);

                    // Only mapped rows have an OFFSET parameter, so this overload is meant for
                    // them.
                    Parameter sOffset = (Parameter)Parameters["OFFSET"];
                    int nofPoints;
                    Parameter param;

                    // The point count comes from the displayed CellValue, not from XmlInnerText,
                    // and defaults to 1 when there is no NPOINTS parameter.
                    if (Parameters.Contains("NPOINTS"))
                    {
                        param = (Parameter)Parameters["NPOINTS"];
                        nofPoints = Convert.ToInt32(param.CellValue);
                    }
                    else
                    {
                        nofPoints = 1;
                    }

                    // The limit is refreshed from the mapFromRow field set at construction, not
                    // from the mapFromRow argument. Registration below uses the argument.
                    if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                    {
                        maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
                    }

                    int offset = Convert.ToInt32(sOffset.CellValue);

                    // Range check. With maxOffsetValue 15, offset 14 with 2 points ends at 15 and
                    // passes. Offset 15 with 2 points ends at 16 and goes to the exception below.
                    if (!(Convert.ToInt32(offset) + nofPoints - 1 > maxOffsetValue))
                    {
                        // Offsets are recorded on first save; a modify checks the new range and
                        // swaps this row's earlier offsets for it in offsetValTable.
                        if (!isModify)
                        {
                            this.RowNumber = rowNo;

                            //generate object id
                            string device_id = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, device_id);
                            this.Name = "Row" + rowNo;

                            this.Parent = parent;
                            this.Parent.ChildList.Add(this); //add it to the parents child element list

                            this.MapFrom = mapFromRow;

                            List<int> offsetValList;

                            // A row not yet listed in the source's MappedRows is added to it. If
                            // the station has no offset list yet, the row's range is stored
                            // without any conflict check, since nothing can overlap it.
                            if (!mapFromRow.MappedRows.Contains(this))
                            {
                                mapFromRow.MappedRows.Add(this);

                                if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                                {
                                    offsetValList = new List<int>();

                                    // Covers offset up to offset + nofPoints - 1: offset 3 with 2
                                    // points stores [3, 4].
                                    for (int j = offset; j < nofPoints + offset; j++)
                                        offsetValList.Add(j);

                                    mapFromRow.offsetValTable.Add(stationNo, offsetValList);
                                }
                                else
                                {
                                    // Offsets are collected first and added in one AddRange after
                                    // the loop. A conflict part way through therefore leaves the
                                    // station's list unchanged.
                                    offsetValList = new List<int>();

                                    for (int j = offset; j < nofPoints + offset; j++)
                                    {
                                        if (mapFromRow.offsetValTable[stationNo].Contains(j))
                                        {
                                            // Undoes the ChildList and MappedRows additions before
                                            // throwing. The key, name, row number and MapFrom set
                                            // above are left on the object.
                                            parent.ChildList.Remove(this); //remove it from the parents child element list
                                            mapFromRow.MappedRows.Remove(this);
                                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                        }

                                        offsetValList.Add(j);
                                    }

                                    mapFromRow.offsetValTable[stationNo].AddRange(offsetValList);
                                }
                            }
                            else
                            {
                                // The row is already in MappedRows, so only its offsets are
                                // checked and added. This path indexes offsetValTable[stationNo]
                                // directly, so the station must already have an entry.
                                offsetValList = new List<int>();

                                for (int j = offset; j < nofPoints + offset; j++)
                                {
                                    if (mapFromRow.offsetValTable[stationNo].Contains(j))
                                    {
                                        parent.ChildList.Remove(this); //remove it from the parents child element list
                                        mapFromRow.MappedRows.Remove(this);
                                        throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                    }

                                    offsetValList.Add(j);
                                }

                                mapFromRow.offsetValTable[stationNo].AddRange(offsetValList);
                            }
                            // Keeps a copy of exactly the offsets just registered, so a later
                            // modify knows which table entries belong to this row.
                            claimedOffsets = new List<int>(offsetValList);
                        }
                        else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            // MoveMappedOffsets receives the old offsets and the new range as a
                            // start and an end one past the last point, as in the loops above. Its
                            // result becomes the new claimed set. With no earlier claim or no
                            // station entry, nothing is moved.
                            claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offset, nofPoints + offset);
                        }
                    }
                    else
                    {
                        throw new Exception(Resource.thenumberofpointsexceedsthelimit);
                    }
                }

                /// <summary>
                /// Applies an edit of one parameter. It gathers in changedParamList every other
                /// parameter whose value, choices or enabled state the edit may have changed. In
                /// LOAD mode most branches keep stored values and recompute only enabled states and
                /// choice lists. LOAD and MODIFY both skip the logic-name rewrite for NPOINTS. The
                /// result is always true.
                /// </summary>
                public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
                {
                    changedParamList = new List<Parameter>();

                    if (param.Key == "LOGICEN" ||
                        param.Key == "NAME" ||
                        param.Key == "UPDMETH")
                    {
                        // LOGICEN, NAME and UPDMETH go through the shared modifyLogicParameters
                        // helper first.
                        changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));

                        if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                        {
                            // A fresh LOGICEN enable outside LOAD and MODIFY does more for the
                            // four I/O basic types taken from the current OT. They also pull in
                            // their logic defaults and open NAME for editing. Other basic types
                            // get nothing extra.
                            if (param.Key == "LOGICEN" && newXmlValue == "1")
                            {
                                Parameter ot = (Parameter)Parameters["OT"], name;
                                GlobalData.BasicTypes basicType = IOBoardMasterRowDataType.GetBasicType(ot.XmlInnerText);

                                switch (basicType)
                                {
                                    case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                                    case GlobalData.BasicTypes.DIGITAL_INPUT:
                                    case GlobalData.BasicTypes.ANALOG_OUTPUT:
                                    case GlobalData.BasicTypes.ANALOG_INPUT:
                                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                                        name = (Parameter)Parameters["NAME"];
                                        name.IsCellEnabled = true;
                                        changedParamList.Add(name);
                                        break;
                                }
                            }
                        }
                    }

                    // Keeps the logic NAME in step with the point count. On INSERT, an empty name
                    // first gets a generated default. Outside LOAD and MODIFY, a non-empty name is
                    // rewritten by updateLogicName from the old and new counts; for example,
                    // NPOINTS 2 to 4 passes 2 and 4.
                    if (param.Key == "NPOINTS")
                    {
                        Parameter name = (Parameter)Parameters["NAME"];
                        string prevVal;

                        if (name != null)
                        {
                            name.IsCellEnabled = true;

                            if (mode == GlobalData.UpdateType.INSERT)
                            {
                                if (string.IsNullOrEmpty(name.XmlInnerText))
                                    name.CellValue = name.XmlInnerText = generateDefLogicName(this.parentStation);
                            }

                            if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY && !string.IsNullOrEmpty(name.XmlInnerText))
                            {
                                // Empty old or new counts are treated as 1, so both
                                // Convert.ToInt32 calls get a number. The defaulted newXmlValue
                                // also carries into the general assignment after this block.
                                if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                                if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";

                                prevVal = param.XmlInnerText;
                                // NPOINTS is stored before the rename so that prevVal holds the
                                // old count. The general assignment below stores the same value
                                // again.
                                param.CellValue = param.GetDisplayValue(newXmlValue);
                                param.XmlInnerText = newXmlValue;

                                name.CellValue = name.XmlInnerText = updateLogicName(name.XmlInnerText, Convert.ToInt32(prevVal), Convert.ToInt32(newXmlValue), this.parentStation);
                            }

                            changedParamList.Add(name);
                        }
                    }

                    // Every edit stores its value here, before the key-specific branches. This
                    // matters for OT: FillParameterDisplayList reads OT's XmlInnerText from
                    // Parameters, so the Start and NPOINTS lists below are built for the new type.
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;

                    // Object type change. The common set of cells is enabled and the Start and
                    // NPOINTS choices are rebuilt. Then the branch for the new type disables what
                    // it does not use and, outside LOAD, resets values to defaults. An object type
                    // that matches no branch keeps every cell the common step enabled.
                    if (param.Key == "OT")
                    {
                        Parameter start, scale, dbandParam, enPulse, pulseDuration, enCS, chFreq, enIPS, ipp, eventPoint, enEP, enFP, ctout, npoints, name, sELREQ, sMPINTVL;
                        start = (Parameter)Parameters["Start"];
                        scale = (Parameter)Parameters["Scale"];
                        dbandParam = (Parameter)Parameters["DBAND"];
                        enPulse = (Parameter)Parameters["ENPUL"];
                        pulseDuration = (Parameter)Parameters["PULDUR"];
                        enCS = (Parameter)Parameters["ENCS"];
                        chFreq = (Parameter)Parameters["CHFREQ"];
                        enIPS = (Parameter)Parameters["ENIPS"];
                        ipp = (Parameter)Parameters["IPP"];
                        eventPoint = (Parameter)Parameters["EVENT"];
                        enEP = (Parameter)Parameters["ENEP"];
                        enFP = (Parameter)Parameters["ENFP"];
                        ctout = (Parameter)Parameters["CTOUT"];
                        npoints = (Parameter)Parameters["NPOINTS"];
                        name = (Parameter)Parameters["NAME"];
                        sELREQ = (Parameter)Parameters["SELREQ"];
                        sMPINTVL = (Parameter)Parameters["SMPINTVL"];

                        // Captured before any branch resets NPOINTS, because updateLogicName
                        // further down needs the old count. Switching from 4 points to an 8-bit
                        // measured value later passes 4 and 2.
                        string prevVal = npoints.XmlInnerText;

                        // The common starting point. DBAND is not touched here, and SMPINTVL is
                        // closed; only the Analog Input branch opens them.
                        start.IsCellEnabled = true;
                        npoints.IsCellEnabled = true;
                        scale.IsCellEnabled = true;
                        enPulse.IsCellEnabled = true;
                        pulseDuration.IsCellEnabled = true;
                        enCS.IsCellEnabled = true;
                        chFreq.IsCellEnabled = true;
                        enIPS.IsCellEnabled = true;
                        ipp.IsCellEnabled = true;
                        eventPoint.IsCellEnabled = true;
                        enEP.IsCellEnabled = true;
                        enFP.IsCellEnabled = true;
                        ctout.IsCellEnabled = true;
                        sMPINTVL.IsCellEnabled = false;

                        FillParameterDisplayList(start);

                        int startVal;
                        // Start is kept only if it still fits the new choice list. Start 12
                        // switched to a single-command output (8 choices) drops back to 1; LOAD
                        // keeps the stored value. This runs before NPOINTS is refilled, because
                        // that range depends on Start.
                        if (mode != GlobalData.UpdateType.LOAD && int.TryParse(start.XmlInnerText, out startVal) && startVal > start.DisplayList.Count)
                            start.CellValue = start.XmlInnerText = "1";

                        FillParameterDisplayList(npoints);

                        // Single-indication inputs keep Start and NPOINTS editable, and besides
                        // them only chatter suppression and events stay open.
                        if (newXmlValue == "Digital Input, Single Indication")
                        {
                            sELREQ.IsCellEnabled = false;
                            sMPINTVL.IsCellEnabled = false;

                            // SELREQ is cleared regardless of mode, because every input branch
                            // disables it.
                            if (sELREQ.CellValue == "True")
                            { 
                                sELREQ.CellValue = "False";
                                sELREQ.XmlInnerText = "0";
                            }

                            // Outside LOAD, the option values go back to the defaults from
                            // InitializeParameters. During LOAD the stored values are kept and
                            // only the enabled flags below change.
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                scale.CellValue = scale.XmlInnerText = "1";
                                enPulse.CellValue = "False";
                                enPulse.XmlInnerText = "0";
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                                enCS.CellValue = "False";
                                enCS.XmlInnerText = "0";
                                chFreq.CellValue = "4";
                                chFreq.XmlInnerText = "4";
                                enIPS.CellValue = "False";
                                enIPS.XmlInnerText = "0";
                                ipp.CellValue = "100";
                                ipp.XmlInnerText = "100";
                                eventPoint.CellValue = "Disable";
                                eventPoint.XmlInnerText = "0";
                                enEP.CellValue = "False";
                                enEP.XmlInnerText = "0";
                                enFP.CellValue = "False";
                                enFP.XmlInnerText = "0";
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                            }

                            scale.IsCellEnabled = false;
                            enPulse.IsCellEnabled = false;
                            pulseDuration.IsCellEnabled = false;
                            enCS.IsCellEnabled = true;
                            chFreq.IsCellEnabled = false;
                            enIPS.IsCellEnabled = false;
                            ipp.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = true;
                            enEP.IsCellEnabled = false;
                            enFP.IsCellEnabled = false;
                            ctout.IsCellEnabled = false;
                        }

                        // Same as single indication, except ENIPS stays editable. IPP stays off
                        // until ENIPS is set to 1.
                        if (newXmlValue == "Digital Input, Double Indication")
                        {
                            scale.IsCellEnabled = false;
                            sMPINTVL.IsCellEnabled = false;
                            sELREQ.IsCellEnabled = false;

                            if (sELREQ.CellValue == "True")
                            {
                                sELREQ.CellValue = "False";
                                sELREQ.XmlInnerText = "0";
                            }

                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                scale.CellValue = scale.XmlInnerText = "1";
                                enPulse.CellValue = "False";
                                enPulse.XmlInnerText = "0";
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                                enCS.CellValue = "False";
                                enCS.XmlInnerText = "0";
                                chFreq.CellValue = "4";
                                chFreq.XmlInnerText = "4";
                                enIPS.CellValue = "False";
                                enIPS.XmlInnerText = "0";
                                ipp.CellValue = "100";
                                ipp.XmlInnerText = "100";
                                eventPoint.CellValue = "Disable";
                                eventPoint.XmlInnerText = "0";
                                enEP.CellValue = "False";
                                enEP.XmlInnerText = "0";
                                enFP.CellValue = "False";
                                enFP.XmlInnerText = "0";
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                            }

                            enPulse.IsCellEnabled = false;
                            pulseDuration.IsCellEnabled = false;
                            enCS.IsCellEnabled = true;
                            chFreq.IsCellEnabled = false;
                            enIPS.IsCellEnabled = true;
                            ipp.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = true;
                            enEP.IsCellEnabled = false;
                            enFP.IsCellEnabled = false;
                            ctout.IsCellEnabled = false;
                        }

                        // Fixed layout of Start 1 and NPOINTS 2, both locked. Outside LOAD they
                        // are set to the only choices FillParameterDisplayList offers for this
                        // type.
                        if (newXmlValue == "Digital Measured Value, 8 bits")
                        {
                            start.IsCellEnabled = false;
                            npoints.IsCellEnabled = false;
                            scale.IsCellEnabled = true;
                            enPulse.IsCellEnabled = false;
                            enCS.IsCellEnabled = true;
                            pulseDuration.IsCellEnabled = false;
                            chFreq.IsCellEnabled = false;
                            enIPS.IsCellEnabled = false;
                            ipp.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = true;
                            enEP.IsCellEnabled = false;
                            enFP.IsCellEnabled = false;
                            ctout.IsCellEnabled = false;
                            sELREQ.IsCellEnabled = false;
                            sMPINTVL.IsCellEnabled = false;

                            if (sELREQ.CellValue == "True")
                            {
                                sELREQ.CellValue = "False";
                                sELREQ.XmlInnerText = "0";
                            }

                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                start.CellValue = "1";
                                start.XmlInnerText = "1";
                                npoints.CellValue = "2";
                                npoints.XmlInnerText = "2";
                                scale.CellValue = scale.XmlInnerText = "1";
                                enPulse.CellValue = "False";
                                enPulse.XmlInnerText = "0";
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                                enCS.CellValue = "False";
                                enCS.XmlInnerText = "0";
                                chFreq.CellValue = "4";
                                chFreq.XmlInnerText = "4";
                                enIPS.CellValue = "False";
                                enIPS.XmlInnerText = "0";
                                ipp.CellValue = "100";
                                ipp.XmlInnerText = "100";
                                eventPoint.CellValue = "Disable";
                                eventPoint.XmlInnerText = "0";
                                enEP.CellValue = "False";
                                enEP.XmlInnerText = "0";
                                enFP.CellValue = "False";
                                enFP.XmlInnerText = "0";
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                            }
                        }

                        // Like the 8-bit case, but locked to a single point; the locks here follow
                        // the value resets.
                        if (newXmlValue == "Digital Measured Value, 16 bits")
                        {
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                start.CellValue = "1";
                                start.XmlInnerText = "1";
                                npoints.CellValue = "1";
                                npoints.XmlInnerText = "1";
                                scale.CellValue = scale.XmlInnerText = "1";
                                enPulse.CellValue = "False";
                                enPulse.XmlInnerText = "0";
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                                enCS.CellValue = "False";
                                enCS.XmlInnerText = "0";
                                chFreq.CellValue = "4";
                                chFreq.XmlInnerText = "4";
                                enIPS.CellValue = "False";
                                enIPS.XmlInnerText = "0";
                                ipp.CellValue = "100";
                                ipp.XmlInnerText = "100";
                                eventPoint.CellValue = "Disable";
                                eventPoint.XmlInnerText = "0";
                                enEP.CellValue = "False";
                                enEP.XmlInnerText = "0";
                                enFP.CellValue = "False";
                                enFP.XmlInnerText = "0";
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                            }

                            sELREQ.IsCellEnabled = false;

                            if (sELREQ.CellValue == "True")
                            {
                                sELREQ.CellValue = "False";
                                sELREQ.XmlInnerText = "0";
                            }

                            start.IsCellEnabled = false;
                            npoints.IsCellEnabled = false;
                            scale.IsCellEnabled = true;
                            enPulse.IsCellEnabled = false;
                            pulseDuration.IsCellEnabled = false;
                            ctout.IsCellEnabled = false;
                            enFP.IsCellEnabled = false;
                            enEP.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = true;
                            ipp.IsCellEnabled = false;
                            enIPS.IsCellEnabled = false;
                            chFreq.IsCellEnabled = false;
                            enCS.IsCellEnabled = true;
                            sMPINTVL.IsCellEnabled = false;
                        }

                        // The only branch that enables DBAND and SMPINTVL, and the only one that
                        // resets no values. Start and NPOINTS stay editable, and Start keeps its
                        // value unless the fit check above changed it.
                        if (newXmlValue == "Analog Input, 32-bit")
                        {
                            scale.IsCellEnabled = true;
                            enPulse.IsCellEnabled = false;
                            pulseDuration.IsCellEnabled = false;
                            chFreq.IsCellEnabled = false;
                            enCS.IsCellEnabled = false;
                            enIPS.IsCellEnabled = false;
                            ipp.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = true;
                            enEP.IsCellEnabled = false;
                            enFP.IsCellEnabled = false;
                            ctout.IsCellEnabled = false;
                            sELREQ.IsCellEnabled = false;

                            if (sELREQ.CellValue == "True")
                            {
                                sELREQ.CellValue = "False";
                                sELREQ.XmlInnerText = "0";
                            }

                            dbandParam.IsCellEnabled = true;
                            sMPINTVL.IsCellEnabled = true;
                        }

                        // Single command output. ENEP is editable only on profile rows; ENFP and
                        // SELREQ are always editable. ENPUL is not set here, so it stays enabled
                        // from the common step.
                        if (newXmlValue == "Digital Output, Single Command")
                        {
                            scale.IsCellEnabled = false;
                            pulseDuration.IsCellEnabled = false;
                            enCS.IsCellEnabled = false;
                            chFreq.IsCellEnabled = false;
                            enIPS.IsCellEnabled = false;
                            ipp.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = false;

                            if (IsProfileRow)
                                enEP.IsCellEnabled = true;
                            else
                                enEP.IsCellEnabled = false;
                         
                            enFP.IsCellEnabled = true;
                            ctout.IsCellEnabled = false;
                            sELREQ.IsCellEnabled = true;

                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                scale.CellValue = scale.XmlInnerText = "1";
                                enPulse.CellValue = "False";
                                enPulse.XmlInnerText = "0";
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                                enCS.CellValue = "False";
                                enCS.XmlInnerText = "0";
                                chFreq.CellValue = "4";
                                chFreq.XmlInnerText = "4";
                                enIPS.CellValue = "False";
                                enIPS.XmlInnerText = "0";
                                ipp.CellValue = "100";
                                ipp.XmlInnerText = "100";
                                eventPoint.CellValue = "Disable";
                                eventPoint.XmlInnerText = "0";

                                // Both arms reset ENEP to False/0, so profile and mapped rows end
                                // with the same value and differ only in whether the cell is
                                // editable.
                                if (IsProfileRow)
                                {
                                    enEP.CellValue = "False";
                                    enEP.XmlInnerText = "0";
                                }
                                else
                                {
                                    enEP.CellValue = "False";
                                    enEP.XmlInnerText = "0";
                                }

                                enFP.CellValue = "False";
                                enFP.XmlInnerText = "0";
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                            }
                        }

                        // Double command output. It uses the same enable pattern as the single
                        // command, with ENPUL enabled explicitly.
                        if (newXmlValue == "Digital Output, Double Command")
                        {
                            scale.IsCellEnabled = false;
                            enPulse.IsCellEnabled = true;
                            pulseDuration.IsCellEnabled = false;
                            enCS.IsCellEnabled = false;
                            chFreq.IsCellEnabled = false;
                            enIPS.IsCellEnabled = false;
                            ipp.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = false;

                            if (IsProfileRow)
                                enEP.IsCellEnabled = true;
                            else
                                enEP.IsCellEnabled = false;

                            enFP.IsCellEnabled = true;
                            ctout.IsCellEnabled = false;
                            sELREQ.IsCellEnabled = true;

                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                scale.CellValue = scale.XmlInnerText = "1";
                                enPulse.CellValue = "False";
                                enPulse.XmlInnerText = "0";
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                                enCS.CellValue = "False";
                                enCS.XmlInnerText = "0";
                                chFreq.CellValue = "4";
                                chFreq.XmlInnerText = "4";
                                enIPS.CellValue = "False";
                                enIPS.XmlInnerText = "0";
                                ipp.CellValue = "100";
                                ipp.XmlInnerText = "100";
                                eventPoint.CellValue = "Disable";
                                eventPoint.XmlInnerText = "0";

                                if (IsProfileRow)
                                {
                                    enEP.CellValue = "False";
                                    enEP.XmlInnerText = "0";
                                }
                                else
                                {
                                    enEP.CellValue = "False";
                                    enEP.XmlInnerText = "0";
                                }

                                enFP.CellValue = "False";
                                enFP.XmlInnerText = "0";
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                            }
                        }

                        // Locked to Start 1 and one point like the 16-bit measured value. It takes
                        // the output set of options: ENEP on profile rows, ENFP and SELREQ on all
                        // rows.
                        if (newXmlValue == "Analog Output, 8-bit")
                        {
                            start.IsCellEnabled = false;
                            npoints.IsCellEnabled = false;
                            enPulse.IsCellEnabled = false;
                            scale.IsCellEnabled = true;
                            pulseDuration.IsCellEnabled = false;
                            enCS.IsCellEnabled = false;
                            chFreq.IsCellEnabled = false;
                            enIPS.IsCellEnabled = false;
                            ipp.IsCellEnabled = false;
                            eventPoint.IsCellEnabled = false;

                            if (IsProfileRow)
                                enEP.IsCellEnabled = true;
                            else
                                enEP.IsCellEnabled = false;

                            ctout.IsCellEnabled = false;
                            sELREQ.IsCellEnabled = true;
                            enFP.IsCellEnabled = true;

                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                start.CellValue = "1";
                                start.XmlInnerText = "1";
                                npoints.CellValue = "1";
                                npoints.XmlInnerText = "1";
                                scale.CellValue = scale.XmlInnerText = "1";
                                enPulse.CellValue = "False";
                                enPulse.XmlInnerText = "0";
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                                enCS.CellValue = "False";
                                enCS.XmlInnerText = "0";
                                chFreq.CellValue = "4";
                                chFreq.XmlInnerText = "4";
                                enIPS.CellValue = "False";
                                enIPS.XmlInnerText = "0";
                                ipp.CellValue = "100";
                                ipp.XmlInnerText = "100";
                                eventPoint.CellValue = "Disable";
                                eventPoint.XmlInnerText = "0";

                                if (IsProfileRow)
                                {
                                    enEP.CellValue = "False";
                                    enEP.XmlInnerText = "0";
                                }
                                else
                                {
                                    enEP.CellValue = "False";
                                    enEP.XmlInnerText = "0";
                                }

                                enFP.CellValue = "False";
                                enFP.XmlInnerText = "0";
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                            }
                        }

                        // Only profile rows carry logic. For the four I/O basic types, LOGICEN is
                        // enabled and their logic defaults are added. Any other type disables
                        // logic, stores 0 and lets modifyLogicParameters update its dependents.
                        if (IsProfileRow)
                        {
                            GlobalData.BasicTypes basicType = IOBoardMasterRowDataType.GetBasicType(newXmlValue);
                            Parameter logicEn = (Parameter)Parameters["LOGICEN"];

                            switch (basicType)
                            {
                                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                                case GlobalData.BasicTypes.DIGITAL_INPUT:
                                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                                case GlobalData.BasicTypes.ANALOG_INPUT:
                                    logicEn.IsCellEnabled = true;
                                    changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                                    break;

                                default:
                                    logicEn.IsCellEnabled = false;
                                    logicEn.CellValue = "Disable";
                                    logicEn.XmlInnerText = "0";
                                    changedParamList.AddRange(modifyLogicParameters(logicEn, "0", this, mode));
                                    break;
                            }
                           
                            changedParamList.Add(logicEn);

                            // The name's colon-separated part count is compared with NPOINTS. For
                            // example, "a:b:c" against 2 does not match, so NAME is reopened, and
                            // on INSERT it is rebuilt from prevVal and the new count.
                            if (name != null && !string.IsNullOrEmpty(npoints.XmlInnerText) && name.XmlInnerText.Split(':').Length != Convert.ToInt64(npoints.XmlInnerText))
                            {
                                name.IsCellEnabled = true;

                                if (mode == GlobalData.UpdateType.INSERT)
                                    name.CellValue = name.XmlInnerText = updateLogicName(name.XmlInnerText,
                                                    Convert.ToInt32(prevVal), Convert.ToInt32(npoints.XmlInnerText), this.parentStation);
                            }

                            changedParamList.Add(name);
                        }

                        // Returns every parameter an object type change may touch, whether or not
                        // the branch taken changed it.
                        changedParamList.Add(start);
                        changedParamList.Add(npoints);
                        changedParamList.Add(scale);
                        changedParamList.Add(enPulse);
                        changedParamList.Add(pulseDuration);
                        changedParamList.Add(enCS);
                        changedParamList.Add(chFreq);
                        changedParamList.Add(enIPS);
                        changedParamList.Add(ipp);
                        changedParamList.Add(eventPoint);
                        changedParamList.Add(enEP);
                        changedParamList.Add(enFP);
                        changedParamList.Add(ctout);
                        changedParamList.Add(sELREQ);
                        changedParamList.Add(dbandParam);
                        changedParamList.Add(sMPINTVL);
                    }

                    // NPOINTS choices depend on Start, so a Start edit rebuilds them; for a
                    // single-indication input, Start 5 leaves choices 1 to 12. The current NPOINTS
                    // value is not checked against the new list here.
                    if (param.Key == "Start")
                    {
                        Parameter nPoints = (Parameter)Parameters["NPOINTS"];
                        FillParameterDisplayList(nPoints);

                        changedParamList.Add(nPoints);
                    }

                    // ENPUL, ENCS, ENIPS and ENFP each gate dependent cells. A value of 1 enables
                    // them; anything else disables them and, outside LOAD, restores the
                    // InitializeParameters defaults.
                    if (param.Key == "ENPUL")
                    {
                        Parameter pulseDuration = (Parameter)Parameters["PULDUR"];

                        if (newXmlValue == "1")
                            pulseDuration.IsCellEnabled = true;
                        else
                        {
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                pulseDuration.CellValue = "100";
                                pulseDuration.XmlInnerText = "100";
                            }

                            pulseDuration.IsCellEnabled = false;
                        }

                        changedParamList.Add(pulseDuration);
                    }

                    if (param.Key == "ENCS")
                    {
                        Parameter chFreqParam = (Parameter)Parameters["CHFREQ"];

                        // Only "1" opens CHFREQ; turning ENCS off outside LOAD puts the frequency
                        // back to 4.
                        if (newXmlValue == "1")
                            chFreqParam.IsCellEnabled = true;
                        else
                        {
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                chFreqParam.CellValue = "4";
                                chFreqParam.XmlInnerText = "4";
                            }

                            chFreqParam.IsCellEnabled = false;
                        }

                        changedParamList.Add(chFreqParam);
                    }

                    if (param.Key == "ENIPS")
                    {
                        Parameter ippParam = (Parameter)Parameters["IPP"];

                        // Only "1" opens IPP; turning ENIPS off outside LOAD restores 100.
                        if (newXmlValue == "1")
                            ippParam.IsCellEnabled = true;
                        else
                        {
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                ippParam.CellValue = "100";
                                ippParam.XmlInnerText = "100";
                            }

                            ippParam.IsCellEnabled = false;
                        }

                        changedParamList.Add(ippParam);
                    }

                    // ENFP opens and closes FBADDR and CTOUT together. Turning it off outside LOAD
                    // empties the address and restores a timeout of 100.
                    if (param.Key == "ENFP")
                    {
                        Parameter fbadrr = (Parameter)Parameters["FBADDR"];
                        Parameter ctout = (Parameter)Parameters["CTOUT"];

                        if (newXmlValue == "1")
                        {
                            ctout.IsCellEnabled = true;
                            fbadrr.IsCellEnabled = true;
                        }
                        else
                        {
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                ctout.CellValue = "100";
                                ctout.XmlInnerText = "100";
                                fbadrr.CellValue = string.Empty;
                                fbadrr.XmlInnerText = string.Empty;
                            }

                            ctout.IsCellEnabled = fbadrr.IsCellEnabled = false;
                        }

                        changedParamList.Add(ctout);
                        changedParamList.Add(fbadrr);
                    }

                    // No branch reports failure through the result.
                    return true;
                }

                /// <summary>
                /// Rebuilds the choice list of Start or NPOINTS from the stored object type, and
                /// for NPOINTS also from the stored Start. Any other key is left alone. The list is
                /// cleared first, so an unknown object type or an unparsable Start leaves it empty.
                /// </summary>
                public override void FillParameterDisplayList(Parameter param)
                {
                    if (param.Key == "Start")
                    {
                        param.DisplayList.Clear();
                        string objType = ((Parameter)Parameters["OT"]).XmlInnerText;

                        int maxStart = -1, start;

                        // Start limits by type: 16 choices for indications, 8 for commands, 1 for
                        // the measured values and analog output.
                        if (objType == "Digital Input, Single Indication" || objType == "Digital Input, Double Indication")
                            maxStart = 16;

                        if (objType == "Digital Measured Value, 8 bits" || objType == "Digital Measured Value, 16 bits" ||
                            objType == "Analog Output, 8-bit" || objType == "Analog Input, 32-bit")
                            maxStart = 1;

                        if (objType == "Digital Output, Single Command" || objType == "Digital Output, Double Command")
                            maxStart = 8;

                        // Analog Input 32-bit also matched the single-choice group above. This
                        // later check overrides it, so it gets two Start choices.
                        if(objType == "Analog Input, 32-bit")
                            maxStart = 2;

                        // maxStart stays -1 for an unknown object type, so this loop adds nothing.
                        for(start = 1; start<=maxStart; start++)
                            param.DisplayList.Add(new GlobalData.ComboBoxRange(start.ToString()));
                    }

                    if (param.Key == "NPOINTS")
                    {
                        param.DisplayList.Clear();
                        string objType = ((Parameter)Parameters["OT"]).XmlInnerText;

                        // Types with a fixed point count get one choice. All other types derive
                        // the maximum from Start.
                        if (objType == "Digital Measured Value, 16 bits" || objType == "Analog Output, 8-bit")
                            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                        else if (objType == "Digital Measured Value, 8 bits")
                            param.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                        else
                        {
                            string start = ((Parameter)Parameters["Start"]).XmlInnerText;
                            int _start = -1;
                            int maxNPoints = -1, npoints;

                            if (!string.IsNullOrEmpty(start) && int.TryParse(start, out _start))
                            {
                                // Single types count the remaining addresses: single indication
                                // Start 5 gives 12, single command Start 3 gives 6. Double types
                                // use integer division: double indication Start 5 gives 8 - 2 = 6,
                                // Start 16 gives 0 and an empty list. Double command Start 1 gives
                                // 4. Analog Input gives 2 for Start 1 and 1 for Start 2.
                                if (objType == "Digital Input, Single Indication")
                                    maxNPoints = 16 - _start + 1;
                                else if (objType == "Digital Input, Double Indication")
                                    maxNPoints = 8 - _start / 2;
                                else if (objType == "Digital Output, Single Command")
                                    maxNPoints = 8 - _start + 1;
                                else if (objType == "Digital Output, Double Command")
                                    maxNPoints = 4 - _start / 2;
                                else if (objType == "Analog Input, 32-bit")
                                    maxNPoints = 2 - _start / 2;
                                else
                                    maxNPoints = -1;

                                for (npoints = 1; npoints <= maxNPoints; npoints++)
                                    param.DisplayList.Add(new GlobalData.ComboBoxRange(npoints.ToString()));

                            }
                        }
                    }
                }

                /// <summary>
                /// Sets another object's object type from its NPOINTS. 16 points become a
                /// single-indication input, 8 a single-command output, and any other count leaves
                /// OT unchanged. Only the value is written; enabled states and choice lists are not
                /// recomputed as ModifyParameter would do.
                /// </summary>
                public override void ModifyDependencyParameter(GenericObject dependencyObj)
                {
                    Parameter objType = (Parameter)dependencyObj.Parameters["OT"];
                    Parameter npoints = (Parameter)dependencyObj.Parameters["NPOINTS"];

                    if (npoints.XmlInnerText == "16")
                        objType.CellValue = objType.XmlInnerText = "Digital Input, Single Indication";
                    else if (npoints.XmlInnerText == "8")
                        objType.CellValue = objType.XmlInnerText = "Digital Output, Single Command";
                }
            }
        }
    }
}
