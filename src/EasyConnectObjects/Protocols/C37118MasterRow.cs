/*
 * Defines the grid row used for C37.118 master configuration in two roles: a profile row that
 * describes one channel, and a mapped row that points from a station at a profile row and takes
 * one offset within that profile row's NPOINTS range. Both constructors build the column index
 * table first and then the parameter set, because every parameter looks up its grid column in that
 * table. Save assigns the element key, parent and name. For mapped rows, Save also keeps the
 * profile row's per-station offset lists free of duplicates. ModifyParameter keeps dependent cells
 * in step when the GPC code changes, using the static lookups in C37118MasterRowDataType, which
 * turn channel type, channel name and format bits into GPC numbers and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using EasyConnect.GlobalData;
using EasyConnect;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Which columns and parameters exist is fixed at construction by the basic type, so a row
    /// whose BasicType is later reassigned by Save keeps the layout it was built with.
    /// </summary>
    [Serializable]
    public class C37118MasterRow : Row
    {
        /// <summary>
        /// Coloumn index table
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Station No
        /// </summary>
        int stationNo;
        /// <summary>
        /// Temporary row number
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Offset this mapped row last recorded in its profile row's offset table. -1 means the
        /// first-save branch of the mapped-row Save has not run on this instance, and in that state
        /// a later modify never moves an offset.
        /// </summary>
        int registeredOffset = -1;
        /// <summary>
        /// Parent Station
        /// </summary>
        Station parentStation;
        /// <summary>
        /// Max offset Value for profile rows
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// From which the mapping is done
        /// </summary>
        Row mapFromRow;

        /// <summary>
        /// Constructor for creating a profile row
        /// </summary>
        /// <param name="isDiagPoint"></param>
        public C37118MasterRow(bool isDiagPoint)
        {
            // A profile row gets no parent station or source row, so parentStation and mapFromRow
            // stay null. BasicType is not assigned before the column table is built, so the value
            // it already holds decides whether an OFFSET column and parameter are created.
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");

            ProtocolName = ProtocolList.getProtocolName("C_37118_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;
            // The column table must exist before InitializeParameters, which reads RowColIndex for
            // every parameter from it.
            InitRowColIndexTable();
            InitializeParameters();

        }
        /// <summary>
        /// Constructor to create a map row
        /// </summary>
        /// <param name="parent"></param>
        public C37118MasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            // The basic type is set before the column table is built, so any type other than 0 or
            // DIGITAL_INPUT gets an OFFSET column and parameter.
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");

            ProtocolName = ProtocolList.getProtocolName("C_37118_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            // A mapRowNum of zero makes InitializeParameters pick the next free offset; any other
            // value is turned into an offset relative to the profile row's row number.
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();


        }

        /// <summary>
        /// Initializes the row column index table
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Column positions follow insertion order through the running counter, so inserting a
            // key in the middle shifts every column after it. With OFFSET present the visible
            // columns run 0 to 10, e.g. DT 0, TYPECODE 2, DESCRIPTION 9 and OFFSET 10.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("DT", i++);
            rowColIndexTable.Add("PNAME", i++);
            rowColIndexTable.Add("TYPECODE", i++);
            rowColIndexTable.Add("STATION", i++);
            rowColIndexTable.Add("IDCODE", i++);
            rowColIndexTable.Add("REFNAME", i++);
            rowColIndexTable.Add("REFSTATION", i++);
            rowColIndexTable.Add("REFID", i++);
            rowColIndexTable.Add("DBAND", i++);
            rowColIndexTable.Add("DESCRIPTION", i++);
            // InitializeParameters repeats this same test before reading the OFFSET position, and
            // the two tests must agree or that dictionary lookup throws.
            if (BasicType != 0 && BasicType != BasicTypes.DIGITAL_INPUT)
                rowColIndexTable.Add("OFFSET", i++);
            // These four keys get -1 instead of a column position, yet their parameters are still
            // created below with their own XmlIndex values.
            rowColIndexTable.Add("INDEX", -1);
            rowColIndexTable.Add("LEN", -1);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("GPC", -1);
        }


        /// <summary>
        /// Initialize the Parameter Dictionary and Xmlnodes
        /// </summary>
        public override void InitializeParameters()
        {
            // Each parameter carries a display value (CellValue), a stored value (XmlInnerText), a
            // grid column from rowColIndexTable and an XmlIndex. The XmlIndex values run 0 to 12
            // in a different order from the columns, e.g. IDCODE is column 4 but XmlIndex 2. Every
            // key used here must exist in rowColIndexTable or the lookup throws.
            Parameter aParameter;
            //DT12
            aParameter = new Parameter();
            aParameter.Key = "DT";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Channel Type";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 0;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //PNAME10
            aParameter = new Parameter();
            aParameter.Key = "PNAME";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Channel Name";
            aParameter.XmlInnerText = aParameter.CellValue;
            // PNAME, IDCODE, INDEX and LEN carry the Type attributes key1 to key4 in that order.
            aParameter.XmlAttributes.Add("Type", "key1");
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 1;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //IDCODE4
            aParameter = new Parameter();
            aParameter.Key = "IDCODE";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "ID Code";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.XmlAttributes.Add("Type", "key2");
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 2;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //INDEX
            aParameter = new Parameter();
            aParameter.Key = "INDEX";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "INDEX";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.XmlAttributes.Add("Type", "key3");
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 3;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //LEN
            aParameter = new Parameter();
            aParameter.Key = "LEN";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "LEN";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.XmlAttributes.Add("Type", "key4");
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 4;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //NPOINTS

            aParameter = new Parameter();
            aParameter.Key = "NPOINTS";
            // NPOINTS starts at 1. The mapped-row Save reads this CellValue as the number of
            // points the row spans when it checks the offset range.
            aParameter.CellValue = "1";
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "NPOINTS";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 5;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //STATION8
            aParameter = new Parameter();
            aParameter.Key = "STATION";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Station Name";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 6;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //RefStation1
            aParameter = new Parameter();
            aParameter.Key = "REFSTATION";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Ref Station Name";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 7;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);

            //RefId2
            aParameter = new Parameter();
            aParameter.Key = "REFID";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Ref ID Code";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 8;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);

            //RefName9
            aParameter = new Parameter();
            aParameter.Key = "REFNAME";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Ref Channel Name";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 9;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);

            //Band10
            aParameter = new Parameter();
            aParameter.Key = "DBAND";
            aParameter.CellValue = "0";
            aParameter.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // The upper bound is one more than int.MaxValue. The cell stays disabled until
            // ModifyParameter sees a GPC code whose basic type is ANALOG_INPUT.
            aParameter.DisplayList.Add(new TextBoxRange(0, 2147483648));
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Deadband (0-2147483648)";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 10;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //Description
            aParameter = new Parameter();
            aParameter.Key = "DESCRIPTION";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Apart from OFFSET, DESCRIPTION is the only cell created enabled for editing.
            aParameter.IsCellEnabled = true;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Description";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 11;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //GPC
            aParameter = new Parameter();
            // GPC drives the row: Save derives BasicType from it, and ModifyParameter updates
            // TYPECODE, DBAND and, on profile rows, LOGICEN when it changes.
            aParameter.Key = "GPC";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "GPC";
            aParameter.XmlInnerText = aParameter.CellValue;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = 12;
            aParameter.XmlNodeName = aParameter.Key;
            Parameters.Add(aParameter.Key, aParameter);
            //TYPECODE
            aParameter = new Parameter();
            aParameter.Key = "TYPECODE";
            aParameter.CellValue = string.Empty;
            aParameter.DisplayControl = GridViewControlType.TEXTBOX;
            aParameter.IsCellEnabled = false;
            aParameter.IsHeading = false;
            aParameter.HeaderText = "Format";
            // TYPECODE is display only: it has no XML node name and XmlIndex -1, and
            // ModifyParameter sets its cell text from the GPC code.
            aParameter.XmlInnerText = string.Empty;
            aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
            aParameter.XmlIndex = -1;
            aParameter.XmlNodeName = string.Empty;//Not Applicable
            Parameters.Add(aParameter.Key, aParameter);

            //OFFSET
            if (BasicType != 0 && BasicType != BasicTypes.DIGITAL_INPUT)
            {
                aParameter = new Parameter();
                aParameter.Key = "OFFSET";
                aParameter.DisplayControl = GridViewControlType.TEXTBOX;
                stationNo = Convert.ToInt32(parentStation.StationNo);
                aParameter.IsHeading = false;
                int maxOffsetVal;
                // The highest allowed offset is the profile row's stored NPOINTS minus one, e.g.
                // "4" gives offsets 0 to 3. A profile row without NPOINTS allows only 0, and a
                // non-numeric NPOINTS text makes Convert.ToInt32 throw.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter nPointsParameter = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    maxOffsetVal = Convert.ToInt32(nPointsParameter.XmlInnerText);
                }
                else
                {
                    maxOffsetVal = 1;
                }
                maxOffsetVal--;
                maxOffsetValue = maxOffsetVal;
                aParameter.DisplayList.Add(new TextBoxRange(0, maxOffsetVal));
                aParameter.IsCellEnabled = true;

                aParameter.HeaderText = "Profile Row Offset";
                // A non-zero mRowNum becomes an offset relative to the profile row: mRowNum 12
                // with profile RowNumber 10 gives 2. Otherwise getNextOffsetValue picks the offset
                // for this station. The cell and the stored text get the same string.
                if (mRowNum != 0)
                    aParameter.CellValue = aParameter.XmlInnerText = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                else
                    aParameter.CellValue = aParameter.XmlInnerText = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                aParameter.RowColIndex = rowColIndexTable[aParameter.Key];
                Parameters.Add(aParameter.Key, aParameter);
            }
            
           
            
        }
        /// <summary>
        /// Save the details of the row
        /// </summary>
        /// <param name="parent">Parent object</param>
        /// <param name="rowNo">Row NUmber</param>
        /// <param name="isModify">Whether the row should be modified</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Once mapped rows exist, GPC may only change to a code with the same basic type.
            // Moving from 2 to 6 stays ANALOG_INPUT and passes, while moving to 14
            // (DIGITAL_OUTPUT) throws before anything is changed.
            if (isModify && MappedRows.Count > 0 && BasicType != C37118MasterRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }
            // BasicType is derived from GPC on every save; an empty or unknown code gives
            // BasicTypes.NULL.
            BasicType = C37118MasterRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText);
            if (!isModify)
            {
                // Only a first save builds the element key from the parent's device ID and
                // attaches the row to the parent; a modify keeps the existing key and parent.
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // Row number and name are refreshed on every save, so row 7 is named Row7 whether it
            // is new or modified.
            RowNumber = rowNo;
            Name = "Row" + rowNo;

        }
        /// <summary>
        /// Save the details of the mapped row
        /// </summary>
        /// <param name="parent">Parent object</param>
        /// <param name="mapFromRow">Row from which mapping is done</param>
        /// <param name="rowNo">Row number</param>
        /// <param name="isModify">Whether to update or save</param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // BasicType is reassigned from GPC here, but whether OFFSET exists was fixed by the
            // basic type passed to the constructor.
            BasicType = C37118MasterRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText);
            // An OFFSET parameter exists only when the row was built with a basic type other than
            // 0 or DIGITAL_INPUT. Rows without it take offset 0 and are not tracked by offset.
            Parameter offsetParameter = (Parameter)Parameters["OFFSET"];
            // npoints defaults to 1 and is replaced by this row's NPOINTS cell, which is created
            // with the value "1".
            int npoints = 1;
           
            if (Parameters.Contains("NPOINTS"))
            {
                Parameter param = (Parameter)Parameters["NPOINTS"];
                npoints = Convert.ToInt32(param.CellValue);
            }

            //Refresh the max offset value from the profile row
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                // The limit comes from the mapFromRow field set in the constructor, not from the
                // argument of the same name. It is re-read so that a change to the profile row's
                // NPOINTS since construction takes effect. Without NPOINTS the constructor's value
                // stays, which is 0 for a row built without OFFSET.
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            // A missing OFFSET counts as 0. With NPOINTS 4 on the profile row the limit is 3, so
            // offset 3 with npoints 1 passes (3 + 1 - 1 <= 3), while offset 4 fails with the
            // points-limit exception.
            int offSet = offsetParameter != null ? Convert.ToInt32(offsetParameter.CellValue) : 0;
            //Check whether the offset number exceeds the limit of NPoints selected in the profile row
            if (offSet + npoints - 1 <= maxOffsetValue)
            {
                // A first save attaches the row and registers its offset; a modify only moves an
                // offset that was already registered.
                if (!isModify)
                {
                    // These assignments come before the duplicate-offset check, so a rejected row
                    // keeps its RowNumber, key, name, Parent and MapFrom. Only the ChildList and
                    // MappedRows entries are taken back.
                    this.RowNumber = rowNo;
                    string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);

                    MapFrom = mapFromRow;
                    // The profile row's offsetValTable groups used offsets by station number, so
                    // each offset can be used once per station. The first mapped row for a station
                    // creates that station's list.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        if (offsetParameter == null)
                        {
                            // Rows without an OFFSET parameter are not tracked by offset.
                        }
                        else if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            List<int> offsetValList = new List<int>();
                            offsetValList.Add(offSet);
                            mapFromRow.offsetValTable.Add(stationNo, offsetValList);
                        }
                        else
                        {
                            List<int> offsetValList = new List<int>();
                            // A repeated offset for the same station is refused, e.g. a second row
                            // with offset 2 on station 5 when 2 is already in station 5's list.
                            // The row is removed from the parent's ChildList and the profile row's
                            // MappedRows before the exception is thrown.
                            if (mapFromRow.offsetValTable[stationNo].Contains(offSet))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                offsetValList.Add(offSet);
                                mapFromRow.offsetValTable[stationNo].AddRange(offsetValList);
                            }
                        }
                    }
                    else if (offsetParameter != null)
                    {
                        // When the row was already in MappedRows, its offset is still checked and
                        // added. This branch indexes the station's list without the ContainsKey
                        // test used above.
                        List<int> offsetValList = new List<int>();
                        if (mapFromRow.offsetValTable[stationNo].Contains(offSet))
                        {
                            parent.ChildList.Remove(this);
                            mapFromRow.MappedRows.Remove(this);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        else
                        {
                            offsetValList.Add(offSet);
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetValList);
                        }
                    }
                    // A later modify compares against this recorded offset. Without an OFFSET
                    // parameter it is recorded as 0 and never moves, since offSet is then always
                    // 0.
                    registeredOffset = offSet;
                }
                else if (registeredOffset >= 0 && offSet != registeredOffset && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // On a modify that changes the offset, the old value goes to MoveMappedOffsets
                    // with the new offset and the new offset plus one, e.g. moving from 2 to 3
                    // passes [2], 3 and 4. The new offset is then recorded. If the station has no
                    // list, nothing moves.
                    mapFromRow.MoveMappedOffsets(stationNo, new List<int> { registeredOffset }, offSet, offSet + 1);
                    registeredOffset = offSet;
                }
            }
            else
            {
                // Thrown after BasicType and maxOffsetValue have been refreshed but before the row
                // is attached or its offset moved.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// For parameter modifications
        /// </summary>
        /// <param name="param">Parameter to be modified</param>
        /// <param name="newXmlValue">TNew XMl Value</param>
        /// <param name="changedParamList">Parameter Modified List</param>
        /// <param name="mode">Mode of parameter modification i.e User Change/Import/Export</param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The logic keys go to modifyLogicParameters first. Then every parameter, these
            // included, gets the new stored text and a display value that GetDisplayValue derives
            // from it.
            changedParamList = new List<Parameter>();
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Changing GPC updates the dependent cells: the TYPECODE text, whether DBAND can be
            // edited, and on profile rows the LOGICEN parameter.
            if (param.Key == "GPC")
            {

                Parameter TypeCodeParameter = (Parameter)Parameters["TYPECODE"];
                // Only Int16 and Single change TYPECODE. GPC "6" gives Single and shows Float,
                // while "1" or "14" give TypeCode.Empty and leave the previous text in place.
                TypeCode typeCode = C37118MasterRowDataType.GetTypeCode(newXmlValue);
                if (typeCode == TypeCode.Int16)
                    TypeCodeParameter.CellValue = "Int16";
                else if (typeCode == TypeCode.Single)
                    TypeCodeParameter.CellValue = "Float";
                //Enable Deadband
                Parameter aParameter = (Parameter)Parameters["DBAND"];
                // DBAND is editable only for ANALOG_INPUT codes, which GetBasicType gives for 2 to
                // 13, 16 and 17.
                aParameter.IsCellEnabled = C37118MasterRowDataType.GetBasicType(newXmlValue) == BasicTypes.ANALOG_INPUT;
                if (IsProfileRow)
                {
                    // A GPC code with no basic type, such as an empty or unknown code, leaves
                    // LOGICEN untouched.
                    if (C37118MasterRowDataType.GetBasicType(newXmlValue) != BasicTypes.NULL)
                    {
                        Parameter LogicEnparameter = ((Parameter)Parameters["LOGICEN"]);
                        // For these basic types, LOGICEN is enabled and the values from
                        // getLogicParameterValues are added to the change list; LOGICEN itself is
                        // added after this if/else.
                        if (C37118MasterRowDataType.GetBasicType(newXmlValue) == BasicTypes.DIGITAL_OUTPUT || C37118MasterRowDataType.GetBasicType(newXmlValue) == BasicTypes.DIGITAL_INPUT || C37118MasterRowDataType.GetBasicType(newXmlValue) == BasicTypes.ANALOG_OUTPUT || C37118MasterRowDataType.GetBasicType(newXmlValue) == BasicTypes.ANALOG_INPUT)
                        {
                            //Enable Logic Parameter
                            LogicEnparameter.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(C37118MasterRowDataType.GetBasicType(newXmlValue), this, mode));
                        }
                        else
                        {
                            //Disable Logic Parameter
                            LogicEnparameter.IsCellEnabled = false;
                            LogicEnparameter.CellValue = "Disable";
                            LogicEnparameter.XmlInnerText = "0";
                            ModifyParameter(LogicEnparameter, "0", out changedParamList, mode);
                        }
                        changedParamList.Add(LogicEnparameter);
                    }
                }
            }
            // This method always returns true; any failure shows up as an exception from a call it
            // makes.
            return true;
        }

        /// <summary>
        /// Gets the number of points represented by this row
        /// </summary>
        /// <returns></returns>
        public override long GetNumberOfPoints()
        {
            // Each row counts as one point here, whatever its NPOINTS value.
            return 1;
        }
    }
    /// <summary>
    /// Holds static lookups between channel descriptions and GPC code strings. The string constants
    /// double as switch labels, so callers must pass exactly these texts. GetGpcNumber assigns GPC
    /// numbers 1 to 17, and GetBasicType and GetTypeCode read them back, so all three must stay in
    /// step.
    /// </summary>
    class C37118MasterRowDataType
    {
        /// <summary>
        /// Decodes a format word bit by bit: 0x8 selects the frequency type, 0x4 the analog type
        /// and 0x2 the phasor type (bit set gives Single, clear gives Int16), and 0x1 chooses Polar
        /// over Rectangular. Format 6 (binary 0110) gives Int16 frequency, Single analog, Single
        /// phasor and Rectangular. A default-constructed struct has TypeCode.Empty in every type
        /// field and a null representation.
        /// </summary>
        public struct DataFormatStruct
        {
            public int Format;
            public TypeCode FreqAndDFreqDT;
            public TypeCode AnalogDT;
            public TypeCode PhasorDT;
            public string PhasorRepresentation;

            public DataFormatStruct(int format)
            {
                Format = format;
                FreqAndDFreqDT = ((Format & 0x8) > 0) ? TypeCode.Single : TypeCode.Int16;
                AnalogDT = ((Format & 0x4) > 0) ? TypeCode.Single : TypeCode.Int16;
                PhasorDT = ((Format & 0x2) > 0) ? TypeCode.Single : TypeCode.Int16;
                PhasorRepresentation = ((Format & 0x1) > 0) ? Polar : Rectangular;
            }
        }
        /// <summary>
        /// Channel type names, tested by GetGpcNumber and GetChannelNameList.
        /// </summary>
        public const string Phasor = "Phasor";
        public const string Analog = "Analog";
        public const string Digital = "Digital";
        public const string Event = "Event";
        public const string BinaryCommand = "Binary Command";
        public const string StatusBits = "Status Bits";
        public const string FrequencyInformation = "Frequency Information";
        public const string FrameInformation = "Frame Information";

        /// <summary>
        /// These labels match the TYPECODE texts that ModifyParameter writes.
        /// </summary>
        public const string IntegerOf16Bit = "Int16";
        public const string FloatingPoint = "Float";

        /// <summary>
        /// Phasor part names, compared by GetGpcNumber with the text after the last colon of a
        /// channel name.
        /// </summary>
        public const string Real = "Real";
        public const string Imaginary = "Imaginary";
        public const string Magnitude = "Magnitude";
        public const string Angle = "Angle";

        public const string Polar = "Polar";
        public const string Rectangular = "Rectangular";

        public const string Freq = "FREQ";
        public const string DFreq = "DFREQ";

        public const string FrameTurnOnOrOff = "Frame Turn on/off";

        /// <summary>
        /// Status-bit channel names; GetIndex and GetLen give each of them a value.
        /// </summary>
        public const string DataValid = "Data Valid";
        public const string PMUError = "PMU Error";
        public const string PMUSync = "PMU Sync";
        public const string DataSorting = "Data Sorting";
        public const string PMUTrigger = "PMU Trigger";
        public const string ConfigChanged = "Config Changed";
        public const string DataModified = "Data Modified";

        public const string Cfg1RequestTime = "CFG1 Request Time";
        public const string Cfg2RequestTime = "CFG2 Request Time";
        public const string DataFrameTime = "Data Frame Time";

        public static string GetGpcNumber(string rowDataType, string channelName, DataFormatStruct format)
        {
            // Starts at -1 and is returned as "-1" when a Phasor, Analog or Frequency case finds
            // no match, e.g. a phasor part not listed above or a default format whose fields are
            // TypeCode.Empty.
            int gpcNo = -1;
            switch (rowDataType)
            {
                case Phasor:

                    // The part is the text after the last colon, or the whole name when there is
                    // no colon, because LastIndexOf then returns -1. "VA:Magnitude" gives
                    // Magnitude, which with a Single phasor type yields 8. A null channel name
                    // throws here.
                    string dataCategory = channelName.Substring(channelName.LastIndexOf(':') + 1);
                    if (format.PhasorDT == TypeCode.Int16 && dataCategory == Real)
                    {
                        gpcNo = 2;
                    }
                    else if (format.PhasorDT == TypeCode.Int16 && dataCategory == Imaginary)
                    {
                        gpcNo = 3;
                    }
                    else if (format.PhasorDT == TypeCode.Int16 && dataCategory == Magnitude)
                    {
                        gpcNo = 4;
                    }
                    else if (format.PhasorDT == TypeCode.Int16 && dataCategory == Angle)
                    {
                        gpcNo = 5;
                    }
                    else if (format.PhasorDT == TypeCode.Single && dataCategory == Real)
                    {
                        gpcNo = 6;
                    }
                    else if (format.PhasorDT == TypeCode.Single && dataCategory == Imaginary)
                    {
                        gpcNo = 7;
                    }
                    else if (format.PhasorDT == TypeCode.Single && dataCategory == Magnitude)
                    {
                        gpcNo = 8;
                    }
                    else if (format.PhasorDT == TypeCode.Single && dataCategory == Angle)
                    {
                        gpcNo = 9;
                    }
                    break;
                // Analog and frequency codes come in Int16/Single pairs, 10/11 and 12/13, chosen
                // by the matching format field.
                case Analog:
                    if (format.AnalogDT == TypeCode.Int16)
                    {
                        gpcNo = 10;
                    }
                    else if (format.AnalogDT == TypeCode.Single)
                    {
                        gpcNo = 11;
                    }
                    break;
                case Digital:
                    gpcNo = 1;
                    break;
                case BinaryCommand:
                    gpcNo = 14;
                    break;
                case StatusBits:
                    gpcNo = 15;
                    break;
                case Event:
                    gpcNo = 16;
                    break;
                case FrequencyInformation:
                    if (format.FreqAndDFreqDT == TypeCode.Int16)
                    {
                        gpcNo = 12;
                    }
                    else if (format.FreqAndDFreqDT == TypeCode.Single)
                    {
                        gpcNo = 13;
                    }
                    break;
                case FrameInformation:
                    gpcNo = 17;
                    break;
                // Any channel type not listed, null included, ends here and throws instead of
                // returning a code.
                default:
					throw new Exception(Resource.configuredvalueof + " " + ProtocolList.getProtocolName("C_37118_Master") + " " + Resource.isnotdefined);
            }
            return gpcNo.ToString();
        }

        /// <summary>
        /// Maps GPC codes back to basic types: 1 and 15 are DIGITAL_INPUT, 14 is DIGITAL_OUTPUT and
        /// the other numbers up to 17 are ANALOG_INPUT. Anything else, including "-1", empty, null
        /// or a padded form such as "01", stays NULL.
        /// </summary>
        public static BasicTypes GetBasicType(string gpcNo)
        {
            BasicTypes type = BasicTypes.NULL;
            switch (gpcNo)
            {
                case "1":
                case "15":
                    type = BasicTypes.DIGITAL_INPUT;
                    break;
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                case "10":
                case "11":
                case "12":
                case "13":
                case "16":
                case "17":
                    type = BasicTypes.ANALOG_INPUT;
                    break;
                case "14":
                    type = BasicTypes.DIGITAL_OUTPUT;
                    break;
            }
            return type;
        }
        /// <summary>
        /// Returns fixed channel names for Status Bits, Frequency Information, Binary Command and
        /// Frame Information; any other type, such as Phasor or Analog, gets an empty list.
        /// </summary>
        public static List<string> GetChannelNameList(string channelType)
        {
            List<string> channelNameList = new List<string>();
            switch (channelType)
            {
                case StatusBits:

                    channelNameList.Add(DataValid);
                    channelNameList.Add(PMUError);
                    channelNameList.Add(PMUSync);
                    channelNameList.Add(DataSorting);
                    channelNameList.Add(PMUTrigger);
                    channelNameList.Add(ConfigChanged);
                    channelNameList.Add(DataModified);
                    break;
                case FrequencyInformation:
                    channelNameList.Add(Freq);
                    channelNameList.Add(DFreq);
                    break;
                case BinaryCommand:
                    channelNameList.Add(FrameTurnOnOrOff);
                    break;
                case FrameInformation:
                    channelNameList.Add(Cfg1RequestTime);
                    channelNameList.Add(Cfg2RequestTime);
                    channelNameList.Add(DataFrameTime);
                    break;
            }
            return channelNameList;
        }
        /// <summary>
        /// Gets the corresponding index of the channel 
        /// </summary>
        /// <param name="channelName">Channel Nmae</param>
        /// <returns></returns>
        public static string GetIndex(string channelName)
        {
            // Only status-bit and frame-information channels have an index: DataValid 15 down to
            // DataModified 9, then 1, 2 and 4 for the three frame times. Every other name,
            // including FREQ, DFREQ and null, gets an empty string.
            string index = string.Empty;
            switch (channelName)
            {
                case DataValid:
                    index = "15";
                    break;
                case PMUError:
                    index = "14";
                    break;
                case PMUSync:
                    index = "13";
                    break;
                case DataSorting:
                    index = "12";
                    break;
                case PMUTrigger:
                    index = "11";
                    break;
                case ConfigChanged:
                    index = "10";
                    break;
                case DataModified:
                    index = "9";
                    break;
                case Cfg1RequestTime:
                    index = "1";
                    break;
                case Cfg2RequestTime:
                    index = "2";
                    break;
                case DataFrameTime:
                    index = "4";
                    break;

            }
            return index;
        }
        /// <summary>
        /// Gets the LEN of the channel
        /// </summary>
        /// <param name="channelName">Channel Name</param>
        /// <returns></returns>
        public static string GetLen(string channelName)
        {
            //For DataValid - DataModified the value of LEN parameter is 1
            //For Others its empty i.e. depends on length of control word (1,4 bytes etc)
            string len = string.Empty;
            // Unknown or null names also fall through and give the empty string.
            switch (channelName)
            {
                case DataValid:
                case PMUError:
                case PMUSync:
                case DataSorting:
                case PMUTrigger:
                case ConfigChanged:
                case DataModified:
                    len = "1";
                    break;
            }
            return len;
        }
        public static TypeCode GetTypeCode(string gpcNo)
        {
            // Int16 is given for codes 2 to 5, 10 and 12, and Single for 6 to 9, 11 and 13,
            // matching the pairs in GetGpcNumber. Codes 1 and 14 to 17 and any unknown code give
            // TypeCode.Empty.
            TypeCode type = TypeCode.Empty;
            switch (gpcNo)
            {
                case "1":
                    break;
                case "2":
                case "3":
                case "4":
                case "5":
                case "10":
                case "12":
                    type = TypeCode.Int16;
                    break;
                case "6":
                case "7":
                case "8":
                case "9":
                case "11":
                case "13":
                    type = TypeCode.Single;
                    break;
                default:
                    type = TypeCode.Empty;
                    break;
            }
            return type;
        }
    }
}
