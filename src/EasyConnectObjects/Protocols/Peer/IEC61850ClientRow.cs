/*
 * Defines one IEC 61850 client data point row, used either as a profile row under a station or as
 * a mapped row that points at a profile row through an offset. Both constructors first build a
 * column lookup table and then create the Parameter set from it. So InitRowColIndexTable must run
 * before InitializeParameters, and BasicType must already be set, since it decides whether an
 * OFFSET column exists. The Save overloads give the row its key, name and parent; for mapped rows
 * they also check the offset and enter it in the profile row's per-station offset table.
 * ModifyParameter keeps each parameter's display and XML values in step, and
 * FillImportingRowValues fills a row from an imported record after checking it against the
 * station's SCL file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using EasyConnect.GlobalData;
using System.IO;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ClientRow : Row
    {
        #region " Class Member "

        /// <summary>
        /// Maps each column key to its grid column; keys stored with -1 (QUALITY, TIME, GPC, DIAG)
        /// get no visible column. It is filled once per instance by InitRowColIndexTable and read
        /// by every parameter in InitializeParameters.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Profile row that this mapped row points at; set only by the mapping constructor, and
        /// null for rows built by the profile constructor.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest allowed offset into the profile row, its NPOINTS minus one; the mapping Save
        /// recomputes it from the current NPOINTS before the range check.
        /// </summary>
        private int maxOffsetValue = 0;
        /// <summary>
        /// Row number the mapped row is placed at, or 0 when none is given; a nonzero value fixes
        /// the initial offset as its distance from the profile row's number.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offset this row has entered in the profile row's offset table, -1 until the first
        /// mapping Save; later modify saves compare against it to detect a changed offset.
        /// </summary>
        private int registeredOffset = -1;
        /// <summary>
        /// Station number used as the key into the profile row's offset table; it is set in
        /// InitializeParameters only when the row has an OFFSET column, so otherwise it stays 0.
        /// </summary>
        private int stationNo = 0;
        private Station parentStation;
        /// <summary>
        /// Holds the element three levels above the station only when that element is a Converter;
        /// otherwise it stays null.
        /// </summary>
        private Converter conv = null;
        #endregion

        /// <summary>
        /// Builds a profile row. The row type sets the diagnostic and file-trigger flags, which
        /// InitializeParameters later reads to choose preset values. BasicType is DIGITAL_INPUT or
        /// NULL before the column table is built, so a profile row never gets an OFFSET column.
        /// </summary>
        public IEC61850ClientRow(Station pStation, bool isDiagPoint, RowType rowtype, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("IEC61850_Client");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Client");
            rowType = rowtype;
            IsProfileRow = true;
            if (rowType == RowType.DIAGNOSTIC)
            {
                IsDiagPoint = true;
            }
            else if (rowType == RowType.DRTRIGGER)
            {
                IsDRtrigger = true;
            }
            Parent = pStation;
            parentStation = pStation;
            if (parentStation.Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                conv = (Converter)parentStation.Parent.Parent.Parent;
            }

            ElementType = ElementType.ProfileRow;

            // BasicType follows the isDiagPoint argument, while IsDiagPoint itself was set from
            // the row type above; the two come from separate inputs.
            BasicType = isDiagPoint ? BasicTypes.DIGITAL_INPUT : BasicTypes.NULL;

            //set the row column table.           
            InitRowColIndexTable();
            // Must follow InitRowColIndexTable, because every parameter reads its RowColIndex from
            // that table and a missing key would throw.
            InitializeParameters();
        }

        /// <summary>
        /// Builds a mapped row for mapFrom. BasicType is assigned before the column table is built,
        /// so types other than NULL and DIGITAL_INPUT get an OFFSET column. For those types mapFrom
        /// must be non-null, because InitializeParameters reads its parameters.
        /// </summary>
        public IEC61850ClientRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("IEC61850_Client");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Client");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Columns are numbered in the order they are added. Example: an analog input mapped row
        /// gets DOMAIN=0, DATA=1, OFFSET=2, DBAND=3, COMMTYPE=4 and Comments=5. A digital input or
        /// NULL row leaves OFFSET out, so DBAND becomes 2, COMMTYPE 3 and Comments 4.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("DOMAIN", i++);
            rowColIndexTable.Add("DATA", i++);
            if (BasicType != BasicTypes.NULL && BasicType != BasicTypes.DIGITAL_INPUT)
            {
                rowColIndexTable.Add("OFFSET", i++);
            }

            rowColIndexTable.Add("DBAND", i++);

            rowColIndexTable.Add("COMMTYPE", i++);
            rowColIndexTable.Add("Comments", i++);
            // These four keys are stored with -1 so their parameters can still look up an index
            // but occupy no grid column.
            rowColIndexTable.Add("QUALITY", -1);
            rowColIndexTable.Add("TIME", -1);
            rowColIndexTable.Add("GPC", -1);
            rowColIndexTable.Add("DIAG", -1);
        }

        /// <summary>
        /// Creates every parameter of the row and stores it in Parameters under its key. XmlIndex
        /// counts up in creation order: DATA=0, QUALITY=1, TIME=2, DOMAIN=3, COMMTYPE=4,
        /// Comments=5, GPC=6, DBAND=7, DIAG=8; OFFSET gets no XmlIndex here. After the common
        /// set-up, the row type blocks at the end overwrite preset values for diagnostic, trigger,
        /// counter and ZLOOP rows.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int i = 0;

            param = new Parameter();
            param.Key = "DATA";
            param.CellValue = IsDiagPoint ? "Status Request" : string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "MMS Tag";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            // The Type attributes key1 to key4 go only on DATA, QUALITY, TIME and DOMAIN.
            param.XmlAttributes.Add("Type", "key1");
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // OFFSET exists only for rows of types other than NULL and DIGITAL_INPUT, matching the
            // column added in InitRowColIndexTable.
            if (BasicType != BasicTypes.NULL && BasicType != BasicTypes.DIGITAL_INPUT)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                stationNo = Convert.ToInt32(parentStation.StationNo);
                param.IsHeading = false;
                int max;
                Parameter npoints;
                // The range's upper bound is the profile row's NPOINTS minus one, or 0 when it has
                // no NPOINTS. Example: NPOINTS 8 allows offsets 0 to 7.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    npoints = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    max = Convert.ToInt32(npoints.XmlInnerText);
                }
                else
                {
                    max = 1;
                }
                max = max - 1;
                maxOffsetValue = max;
                param.DisplayList.Add(new TextBoxRange(((double)(0)), ((double)max)));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a target row number, the offset is its distance from the profile row; for
                // example, row 15 mapped from profile row 12 gives offset 3. With 0,
                // getNextOffsetValue picks the offset for this station.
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

            // QUALITY and TIME are always disabled and empty; they carry only their key attribute
            // and XmlIndex.
            param = new Parameter();
            param.Key = "QUALITY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "QUALITY";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key2");
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "TIME";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key3");
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DOMAIN";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LD Name";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key4");
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // COMMTYPE holds a numeric flag value in XML; ModifyParameter turns it into the
            // Interlock/Synchrocheck text shown in the cell.
            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Check";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = IsDiagPoint ? "Communication" : string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // GPC holds the number that IEC61850ClientRowDataType.GetBasicType turns into
            // BasicType during Save. Diagnostic rows start at 1, and the special row types below
            // set 2 or 9.
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = IsDiagPoint ? "1" : string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            if (IsDiagPoint)
            {
                param.XmlInnerText = "1";
            }
            else
            {
                param.XmlInnerText = string.Empty;
            }

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // The deadband bounds match the range shown in the header text; both cell and XML
            // start at 0.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Diagnostic rows carry 1 in both cell and XML for DIAG, while all other rows get
            // XmlIndex -1 and empty XML.
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }

            // A file upload trigger row gets fixed DATA and Comments text, GPC 9, and an empty
            // deadband in both cell and XML.
            if (IsDRtrigger)
            {
                ((Parameter)Parameters["DATA"]).CellValue = "File Upload Trigger";
                ((Parameter)Parameters["DATA"]).XmlInnerText = "File Upload Trigger";
                ((Parameter)Parameters["Comments"]).CellValue = "File Trigger";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "File Trigger";
                ((Parameter)Parameters["GPC"]).CellValue = "9";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "9";
                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "";
            }

            // Both counter row types get GPC 2 and an empty deadband cell, but they keep 0 in XML,
            // unlike the trigger row.
            if (rowType == RowType.SENDREQSTCNTR)
            {
                ((Parameter)Parameters["DATA"]).CellValue = "Sent Request Counter";
                ((Parameter)Parameters["DATA"]).XmlInnerText = "Sent Request Counter";
                ((Parameter)Parameters["Comments"]).CellValue = "Transmit Frame Counter";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Transmit Frame Counter";
                ((Parameter)Parameters["GPC"]).CellValue = "2";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "2";
                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

            }

            if (rowType == RowType.FAILEDRESPONSECNTR)
            {
                ((Parameter)Parameters["DATA"]).CellValue = "Failed Response Counter";
                ((Parameter)Parameters["DATA"]).XmlInnerText = "Failed Response Counter";
                ((Parameter)Parameters["Comments"]).CellValue = "Failed Frame Counter";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Failed Frame Counter";
                ((Parameter)Parameters["GPC"]).CellValue = "2";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "2";
                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";
            }

            // ZLOOP rows are set to ANALOG_INPUT here, after the column table was built, so they
            // still have no OFFSET column or parameter.
            if (rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR)
            {
                BasicType = BasicTypes.ANALOG_INPUT;
                ((Parameter)Parameters["GPC"]).CellValue = "2";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "2";
                if (rowType == RowType.ZLOOPR)
                {
                    ((Parameter)Parameters["DATA"]).CellValue = "ZLOOP R";
                    ((Parameter)Parameters["DATA"]).XmlInnerText = "ZLOOP R";
                    ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP R";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP R";
                }
                else
                {
                    ((Parameter)Parameters["DATA"]).CellValue = "ZLOOP X";
                    ((Parameter)Parameters["DATA"]).XmlInnerText = "ZLOOP X";
                    ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP X";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP X";
                }
            }

        }

        /// <summary>
        /// Saves a profile row, rederiving BasicType from GPC on every save. On modify, if the row
        /// already has mapped rows or children and the new GPC means a different basic type, it
        /// throws instead and leaves BasicType unchanged.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != IEC61850ClientRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            else
            {
                BasicType = IEC61850ClientRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText);
            }

            Parameter param;
            // An empty NAME gets a default built from the channel, station and row numbers; for
            // example, channel 1, station 3, row 5 gives CH1N3PR5. The cast requires the station's
            // parent to be a Channel.
            param = (Parameter)Parameters["NAME"];
            Parameter Logic;
            Logic = (Parameter)Parameters["LOGICEN"];
            if (param != null)
            {
                if (param.XmlInnerText == string.Empty)
                {
                    param.XmlInnerText = param.CellValue = "CH" + ((Channel)parentStation.Parent).ChannelNo.ToString() + "N" + parentStation.StationNo.ToString() + "PR" + rowNo.ToString();
                }
            }

            // A new row gets a key built from the parent's device ID and is added to the parent's
            // ChildList; a modified row keeps its key and parent.
            if (!isModify)
            {
                string did = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, did);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // RowNumber and Name are refreshed on both new and modified saves.
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }


        /// <summary>
        /// Saves a mapped row. The offset plus the row's point count minus one must not exceed
        /// maxOffsetValue, or the save throws before anything changes. Example: a profile row with
        /// NPOINTS 8 gives a maximum of 7, so offset 7 with one point passes and offset 8 throws.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            BasicType = IEC61850ClientRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText);
            // OFFSET does not exist for digital input rows, so this may be null, and the offset is
            // then taken as 0.
            Parameter paramOffsetVal = (Parameter)Parameters["OFFSET"];
            int npointsVal;
            Parameter npoints;
            // This row's own NPOINTS, if present, gives its width; without it the row counts as
            // one point.
            if (Parameters.Contains("NPOINTS"))
            {
                npoints = (Parameter)Parameters["NPOINTS"];
                npointsVal = Convert.ToInt32(npoints.CellValue);
            }
            else
            {
                npointsVal = 1;
            }

            // The bound is read again from the profile row's current NPOINTS, so a change there
            // since construction takes effect; without NPOINTS, the value from construction is
            // kept.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)(this.mapFromRow).Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            int offsetval = paramOffsetVal != null ? Convert.ToInt32(paramOffsetVal.CellValue) : 0;
            if (!(((offsetval + (npointsVal - 1)) > maxOffsetValue)))
            {
                // Offsets are registered for new rows. A modified row moves its registered offset
                // to a changed one that no other row holds.
                if (!isModify)
                {
                    RowNumber = rowNo;
                    List<int> offsetTable;
                    string did = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, did);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    MapFrom = mapFromRow;
                    // On a duplicate offset the row is taken out of the parent's ChildList and the
                    // profile row's MappedRows before the throw, so a rejected row does not stay
                    // attached. A row without OFFSET (digital input) uses offset 0 and, as on
                    // delete, claims no offset.
                    if (paramOffsetVal == null)
                    {
                        if (!mapFromRow.MappedRows.Contains(this))
                            mapFromRow.MappedRows.Add(this);
                    }
                    else if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // The first offset for this station creates the station's list in
                        // offsetValTable; later offsets are checked for duplicates before being
                        // appended.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            offsetTable = new List<int>();
                            offsetTable.Add(offsetval);
                            mapFromRow.offsetValTable.Add(stationNo, offsetTable);
                        }
                        else
                        {
                            offsetTable = new List<int>();
                            if (mapFromRow.offsetValTable[stationNo].Contains(offsetval))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                offsetTable.Add(offsetval);
                                mapFromRow.offsetValTable[stationNo].AddRange(offsetTable);
                            }
                        }
                    }
                    else
                    {
                        // A row already in MappedRows still has its offset checked against the
                        // station's list, which this path reads directly.
                        offsetTable = new List<int>();
                        if (mapFromRow.offsetValTable[stationNo].Contains(offsetval))
                        {
                            parent.ChildList.Remove(this);
                            mapFromRow.MappedRows.Remove(this);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        else
                        {
                            offsetTable.Add(offsetval);
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetTable);
                        }
                    }
                    // Also set when OFFSET is null; the offset is then 0, even though nothing was
                    // entered in the table.
                    registeredOffset = offsetval;
                }
                else if (registeredOffset >= 0 && offsetval != registeredOffset && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    mapFromRow.MoveMappedOffsets(stationNo, new List<int> { registeredOffset }, offsetval, offsetval + 1);
                    registeredOffset = offsetval;
                }
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Writes a new XML value into a parameter, recomputes its cell text, and returns dependent
        /// changes through changedParamList. LOGICEN, NAME and UPDMETH first collect dependent
        /// changes from modifyLogicParameters. A GPC change on a profile row with a non-NULL type
        /// enables LOGICEN for the digital and analog input and output types; for other types it
        /// forces LOGICEN to disabled with XML 0. LOGICEN is then added to the changed list.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "GPC")
            {
                BasicTypes bt = IEC61850ClientRowDataType.GetBasicType(newXmlValue);
                if (IsProfileRow)
                {
                    if (bt != BasicTypes.NULL)
                    {
                        Parameter paramTemp;
                        paramTemp = (Parameter)Parameters["LOGICEN"];
                        if (bt == BasicTypes.DIGITAL_OUTPUT || bt == BasicTypes.DIGITAL_INPUT || bt == BasicTypes.ANALOG_OUTPUT || bt == BasicTypes.ANALOG_INPUT)
                        {
                            paramTemp.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(bt, this, mode));
                        }
                        else
                        {
                            paramTemp.IsCellEnabled = false;
                            paramTemp.CellValue = "Disable";
                            paramTemp.XmlInnerText = "0";
                            // The recursive call takes LOGICEN through the logic-parameter path at
                            // the top of this method.
                            ModifyParameter(paramTemp, "0", out changedParamList, mode);
                        }
                        changedParamList.Add(paramTemp);
                    }

                }
            }


            // For this protocol, the cell text is set once more, with COMMTYPE decoded from bit
            // flags: 0x10 adds Interlock and 0x20 adds Synchrocheck. Example: 48 (0x30) shows
            // Interlock,Synchrocheck and 16 shows Interlock. A value with neither bit keeps the
            // text set earlier from GetDisplayValue.
            if (ProtocolName == ProtocolList.getProtocolName("IEC61850_Client"))
            {
                if (param.Key == "COMMTYPE")
                {
                    if (string.IsNullOrEmpty(newXmlValue))
                    { param.CellValue = param.XmlInnerText = ""; }
                    else
                    {
                        // Convert.ToByte throws on non-numeric text and on values above 255.
                        byte val = Convert.ToByte(newXmlValue);
                        bool first = false;
                        if ((val & 0x10) != 0)
                        {
                            param.CellValue = "Interlock"; first = true;
                        }

                        if ((val & 0x20) != 0)
                        {
                            if (first) { param.CellValue += ","; param.CellValue += "Synchrocheck"; }
                            else param.CellValue = "Synchrocheck";
                        }
                    }
                }
                else
                { param.CellValue = param.GetDisplayValue(newXmlValue); }

                param.XmlInnerText = newXmlValue;
                return true;

            }

            // Reached only when ProtocolName differs from the IEC61850_Client protocol name.
            param.CellValue = param.GetDisplayValue(newXmlValue);

            param.XmlInnerText = newXmlValue;


            return true;
        }

        /// <summary>
        /// Each row of this protocol counts as exactly one point.
        /// </summary>
        public override long GetNumberOfPoints()
        {
            return 1;
        }

        /// <summary>
        /// Fills obj from one imported record, using field 0 as the row number, 1 as the domain, 2
        /// as the MMS tag, 3 as the deadband, 6 as comments and 7 as the name. It returns false
        /// when the station has no SCL file, when no IED and LDevice pair in that file matches the
        /// domain, or when the tag is not listed for that domain. Parameters are written only when
        /// all these checks pass.
        /// </summary>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            List<Parameter> changedParams = new List<Parameter>();
            string xmlFile = string.Empty;
            xmlFile = (((IEC61850ClientStation)Parent).SclFile);
            if (!string.IsNullOrEmpty(xmlFile))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver null, external resources referenced by the SCL file are not
                // resolved while loading.
                xmlDoc.XmlResolver = null;
                StreamReader sr = new StreamReader(xmlFile, System.Text.Encoding.UTF8);
                Dictionary<string, List<string>> iedDict = new Dictionary<string, List<string>>();
                xmlDoc.Load(sr);
                sr.Close();
                XmlNamespaceManager nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);
                XmlNodeList iedNodes = xmlDoc.SelectNodes("//default:IED", nsmgr);
                // Builds a table from each IED name to the inst values of the LDevice elements
                // below it; IED elements with the same name share one list.
                foreach (XmlNode iedNode in iedNodes)
                {
                    if (!iedDict.ContainsKey(iedNode.Attributes["name"].Value))
                        iedDict.Add(iedNode.Attributes["name"].Value, new List<string>());
                    foreach (XmlNode ldeviceNode in iedNode.SelectNodes(".//default:LDevice", nsmgr))
                    {
                        iedDict[iedNode.Attributes["name"].Value].Add(ldeviceNode.Attributes["inst"].Value);
                    }
                }
                string iedNodeName = string.Empty;
                string ldeviceNodeName = string.Empty;
                IEDMMSTags iedMmsTags = new IEDMMSTags(xmlDoc, "$", ",");
                //Find which ied/ldevice this row belongs to.
                foreach (KeyValuePair<string, List<string>> entryIED in iedDict)
                {
                    foreach (string ldeviceName in entryIED.Value)
                    {
                        // The domain field must equal the IED name directly followed by the
                        // LDevice inst; for example, IED1 and LD0 give IED1LD0. The first match
                        // ends both loops.
                        if (rowItem[1] == (entryIED.Key + ldeviceName))
                        {
                            iedNodeName = entryIED.Key;
                            ldeviceNodeName = ldeviceName;
                            break;
                        }

                    }
                    if (!string.IsNullOrEmpty(iedNodeName) && !string.IsNullOrEmpty(ldeviceNodeName))
                    {
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(iedNodeName) && !string.IsNullOrEmpty(ldeviceNodeName))
                {
                    System.Collections.Specialized.StringCollection sl;
                    sl =  iedMmsTags.GetAllMMSTags(iedNodeName);
                    
                    Parameter data = (Parameter)obj.Parameters["DATA"];
                    Parameter domain = (Parameter)obj.Parameters["DOMAIN"];
                    Parameter deadband = (Parameter)obj.Parameters["DBAND"];
                    Parameter gpc = (Parameter)obj.Parameters["GPC"];
                    Parameter comments = (Parameter)obj.Parameters["Comments"];

                    changedParams.Clear();
                    List<string> mmsTagList = new List<string>();
                    // Each entry is split on commas; its first part is compared with the domain,
                    // and its second part is kept as a candidate tag.
                    foreach(string val in sl)
                    {
                        string[] mmsTagArr = val.Split(new char[] { ',' });
                        if (mmsTagArr[0] == rowItem[1])
                            mmsTagList.Add(mmsTagArr[1]);
                    }

                    // Values are written into obj's parameters but passed through this row's
                    // ModifyParameter, so cell text and XML follow this row's rules.
                    if (mmsTagList.Contains(rowItem[2]))
                    {
                        data.CellValue = rowItem[2];
                        data.XmlInnerText = data.GetXmlValue(data.CellValue);
                        ModifyParameter(data, data.XmlInnerText, out changedParams, UpdateType.MODIFY);

                        domain.CellValue = rowItem[1];
                        domain.XmlInnerText = domain.GetXmlValue(domain.CellValue);
                        ModifyParameter(domain, domain.XmlInnerText, out changedParams, UpdateType.MODIFY);

                        deadband.CellValue = rowItem[3];
                        deadband.XmlInnerText = deadband.GetXmlValue(deadband.CellValue);
                        ModifyParameter(deadband, deadband.XmlInnerText, out changedParams, UpdateType.MODIFY);

                        // The GPC number is looked up by the IED, logical device, tag and Enum
                        // joined with slashes.
                        string gpcVal = IEC61850ClientRowDataType.GetGpcNumber(iedNodeName + "/" + ldeviceNodeName + "/" + data.CellValue + "/Enum");
                        BasicTypes bt = IEC61850ClientRowDataType.GetBasicType(gpcVal);
                        gpc.CellValue = gpcVal;
                        gpc.XmlInnerText = gpc.GetXmlValue(gpc.CellValue);
                        ModifyParameter(gpc, gpc.XmlInnerText, out changedParams, UpdateType.MODIFY);

                        // Comments are copied directly into cell and XML, without going through
                        // ModifyParameter.
                        comments.CellValue = comments.XmlInnerText = Convert.ToString(rowItem[6]);

                        // NAME and ROWNO are handed to FillCommonParamsImportRowVals along with
                        // the station.
                        Hashtable commonParamValsTable = new Hashtable();
                        commonParamValsTable.Add("NAME", Convert.ToString(rowItem[7]));
                        commonParamValsTable.Add("ROWNO", Convert.ToString(rowItem[0]));

                        FillCommonParamsImportRowVals(commonParamValsTable, this.parentStation);

                        return true;
                    }
                    return false;

                }
                else
                    return false;
            }
            return false;
        }
    }
}
