/*
 * Builds and saves rows of a custom protocol, either as profile rows of a station or as rows
 * mapped from another row at a chosen offset. Both constructors fill the parameter set through
 * initParameters. For mapped rows, that method limits the OFFSET parameter to the range allowed by
 * the source row's NPOINTS. ModifyParameter keeps the LOGICEN and NAME parameters in step with
 * edits to GPC, the code from which CustomProtocolRowDataType derives the row's basic type. The
 * two Save overloads assign the row's key, number and parent, and the mapped overload records the
 * offsets each station occupies in the source row's offsetValTable so that two mapped rows of one
 * station cannot claim the same offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    internal class CustomProtocolRow : Row
    {
        /// <summary>
        /// Station that owns this row; it supplies the protocol name and the station number used as
        /// the key into offsetValTable.
        /// </summary>
        private Station parentStation;
        /// <summary>
        /// Source row of a mapped row, null for profile rows; initParameters reads it only for
        /// OFFSET, which it skips on rows whose BasicType is NULL, as every profile row's is.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset a mapped row may cover: the source row's NPOINTS minus one, or 0 when the
        /// source row has no NPOINTS. With NPOINTS 8 it is 7.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent station number, set in initParameters; this row's offsets are stored under it in
        /// the source row's offsetValTable.
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Row number given to the mapping constructor; when nonzero it fixes the initial offset as
        /// its distance from the source row's RowNumber.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offset and point count from the last successful mapped Save; the modify path releases
        /// exactly this range before claiming the new one. Both start at 0, so a first modify
        /// releases nothing.
        /// </summary>
        private int savedOffset;
        private int savedNumPoints;

        /// <summary>
        /// Creates a profile row. BasicType starts as NULL, so its parameter set has no OFFSET, and
        /// a later GPC edit decides the basic type.
        /// </summary>
        public CustomProtocolRow(Station parent, bool isDiagPoint, bool isLoad)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol(parent.ProtocolName);
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName(parent.ProtocolName);
            this.BasicType = BasicTypes.NULL;
            this.IsProfileRow = true;
            this.IsDiagPoint = isDiagPoint;
            this.ElementType = ElementType.ProfileRow;
            this.parentStation = parent;
            initParameters();
        }

        /// <summary>
        /// Creates a row mapped from another row; the basic type is given up front and OFFSET is
        /// seeded from mapRowNum or from the next free offset.
        /// </summary>
        public CustomProtocolRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol(parent.ProtocolName);
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName(parent.ProtocolName);
            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;
            this.ElementType = ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            initParameters();
        }

        /// <summary>
        /// Fills Parameters from the protocol's parameter list for the object type named after
        /// ElementType.
        /// </summary>
        private void initParameters()
        {
            // Mapped rows use the same parameter list as profile rows, so their element type is
            // swapped before the enum lookup.
            ElementType temp = ElementType;
            if (ElementType == ElementType.MappedRow)
            {
                temp = ElementType.ProfileRow;
            }

            // Enum.Parse throws if no ObjectType member has the element type's name.
            ObjectType objectType =
                (ObjectType)Enum.Parse(typeof(ObjectType), temp.ToString());

            List<Parameter> ParamList = new List<Parameter>();
            ParamList.AddRange(ProtocolConstants.getCustomProtocolParamList(ProtocolName, objectType));

            int tempItr;
            Parameter maxOffsetParam;
            foreach (Parameter param in ParamList)
            {
                // Rows without a basic type, which includes every profile row, get no OFFSET
                // parameter.
                if (BasicType == BasicTypes.NULL && param.Key == "OFFSET")
                {
                    continue;
                }

                if (param.Key == "OFFSET")
                {
                    stationNo = Convert.ToInt32(this.parentStation.StationNo);
                    // The offset range comes from the source row's point count; a source row
                    // without NPOINTS counts as a single point.
                    if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                    {
                        maxOffsetParam = (Parameter)this.mapFromRow.Parameters["NPOINTS"];
                        tempItr = Convert.ToInt32(maxOffsetParam.XmlInnerText);
                    }
                    else
                    {
                        tempItr = 1;
                    }
                    // Offsets are zero-based, so NPOINTS 8 gives a highest offset of 7 and an
                    // allowed range of 0..7.
                    tempItr--;
                    maxOffsetValue = tempItr;

                    String tempOffset;
                    // Example: mRowNum 5 with a source row numbered 3 gives offset 2. A zero
                    // mRowNum instead asks getNextOffsetValue for the next offset for this
                    // station.
                    if (mRowNum != 0)
                    {
                        param.XmlInnerText = param.CellValue = tempOffset =
                            Convert.ToString(mRowNum - this.mapFromRow.RowNumber);
                    }
                    else
                    {
                        param.XmlInnerText = param.CellValue = tempOffset =
                            Convert.ToString(getNextOffsetValue(this.mapFromRow, Convert.ToInt32(this.parentStation.StationNo)));
                    }

                    // Replaces whatever range the parameter definition carried with the
                    // 0..maxOffset range computed above.
                    param.DisplayList.Clear();
                    param.DisplayList.Add(new TextBoxRange(0, tempItr));
                }
                Parameters.Add(param.Key, param);
            }
        }

        /// <summary>
        /// Applies one parameter edit and returns, in changedParamList, the other parameters the
        /// edit also changed. It always returns true; the edited parameter's own values are written
        /// last, after the dependent parameters.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "LOGICEN" ||
                param.Key == "NAME" ||
                param.Key == "UPDMETH")
            {
                // Edits to logic parameters go to the shared helper, which reports what else it
                // changed.
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            if (param.Key == "GPC")
            {
                // Only profile rows under a master station tie LOGICEN and NAME to the GPC code.
                if (this.IsProfileRow && this.parentStation.ElementType == ElementType.MasterStation)
                {
                    // The new GPC code is mapped directly, e.g. "9" gives DIGITAL_OUTPUT; unknown
                    // codes give NULL and fall into the else branch.
                    BasicTypes basicType = CustomProtocolRowDataType.GetBasicType(newXmlValue);
                    Parameter pParam = (Parameter)this.Parameters["LOGICEN"];

                    // Only the four input and output basic types keep logic enabled; any other
                    // code disables LOGICEN, writes 0 to it and runs the same logic update as a
                    // manual switch-off.
                    if (basicType == BasicTypes.DIGITAL_OUTPUT ||
                        basicType == BasicTypes.DIGITAL_INPUT ||
                        basicType == BasicTypes.ANALOG_OUTPUT ||
                        basicType == BasicTypes.ANALOG_INPUT)
                    {
                        pParam.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        pParam.IsCellEnabled = false;
                        pParam.CellValue = "Disable";
                        pParam.XmlInnerText = Convert.ToString('0');

                        changedParamList.AddRange(modifyLogicParameters(pParam, Convert.ToString('0'), this, mode));
                    }

                    changedParamList.Add(pParam);

                    Parameter nameParam = (Parameter)Parameters["NAME"];
                    Parameter numPointsParam = (Parameter)Parameters["NPOINTS"];
                    if (nameParam != null)
                    {
                        nameParam.IsCellEnabled = true;
                        // On insert, an empty name gets a generated default, which the following
                        // block then also passes through updateLogicName, since INSERT is neither
                        // LOAD nor MODIFY.
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(nameParam.XmlInnerText))
                            {
                                nameParam.XmlInnerText = nameParam.CellValue =
                                    generateDefLogicName(this.parentStation);
                            }
                        }

                        // Loading and modifying keep the stored name; every other mode passes a
                        // non-empty name through updateLogicName.
                        if (mode != UpdateType.LOAD &&
                            mode != UpdateType.MODIFY)
                        {
                            if (!string.IsNullOrEmpty(nameParam.XmlInnerText))
                            {
                                nameParam.XmlInnerText = nameParam.CellValue =
                                    updateLogicName(nameParam.XmlInnerText, 1, 1, parentStation);
                            }
                        }

                        changedParamList.Add(nameParam);
                    }
                }
            }

            // The edited parameter is stored last, whatever its key.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }

        /// <summary>
        /// Saves a profile row under parent. A new save creates the key and attaches the row to
        /// parent; every save renumbers it.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter basicTypeParam = (Parameter)this.Parameters["GPC"];

            // A row that already has mapped rows or children may not change its basic type; the
            // check runs before BasicType is overwritten, so a refused save leaves BasicType as it
            // was.
            if (isModify && (this.MappedRows.Count > 0 || this.ChildList.Count > 0))
            {
                if (this.BasicType != CustomProtocolRowDataType.GetBasicType(basicTypeParam.XmlInnerText))
                {
                    throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
                }
            }

            this.BasicType = CustomProtocolRowDataType.GetBasicType(basicTypeParam.XmlInnerText);

            if (!isModify)
            {
                // The new key combines element type, protocol type and the device ID taken from
                // the parent's key.
                String tempKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType,
                    this.ProtocolType, tempKey);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            this.RowNumber = rowNo;
            // The name always follows the number, e.g. rowNo 4 gives "Row4".
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Saves a mapped row after checking two things: offset..offset+NPOINTS-1 must fit within
        /// the source row's points, and it must overlap no offset already taken by another row of
        /// the same station.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter basicTypeParam = (Parameter)this.Parameters["GPC"];
            this.BasicType = CustomProtocolRowDataType.GetBasicType(basicTypeParam.XmlInnerText);

            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            Parameter numPointsParam = (Parameter)Parameters["NPOINTS"];

            // Reads NPOINTS from the source row stored at construction, not from the mapFromRow
            // argument; without NPOINTS the value set in initParameters stays.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            Int32 tempOffset = Convert.ToInt32(offsetParam.CellValue);

            // Example: source NPOINTS 8 gives max 7. Offset 5 with 3 points ends at 7 and passes;
            // with 4 points it ends at 8 and throws the limit error.
            if (tempOffset + Convert.ToInt32(numPointsParam.CellValue) - 1 <= maxOffsetValue)
            {
                if (!isModify)
                {
                    this.RowNumber = rowNo;

                    List<int> profileRowList;
                    String tempKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType,
                        this.ProtocolType, tempKey);
                    Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);
                    this.MapFrom = mapFromRow;
                    // A row not yet listed on the source is added to it, and its offsets are
                    // claimed for this station.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // First row for this station: all offsets are free, e.g. offset 2 with 3
                        // points claims 2, 3 and 4.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            profileRowList = new List<int>();
                            for (Int32 itr = tempOffset; itr < Convert.ToInt32(numPointsParam.CellValue) + tempOffset; itr++)
                            {
                                profileRowList.Add(itr);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, profileRowList);
                        }
                        else
                        {
                            profileRowList = new List<int>();
                            for (Int32 itr = tempOffset; itr < Convert.ToInt32(numPointsParam.CellValue) + tempOffset; itr++)
                            {
                                // On overlap the row is detached from parent and source before
                                // throwing; the offsets collected so far are not stored because
                                // AddRange runs only after the whole range is checked.
                                if (mapFromRow.offsetValTable[stationNo].Contains(itr))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                profileRowList.Add(itr);
                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(profileRowList);
                        }
                    }
                    else
                    {
                        // A row already listed on the source claims its range the same way and is
                        // detached from parent and source on overlap.
                        profileRowList = new List<int>();
                        for (Int32 itr = tempOffset; itr < Convert.ToInt32(numPointsParam.CellValue) + tempOffset; itr++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(itr))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            profileRowList.Add(itr);
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(profileRowList);
                    }
                }
                else
                {
                    // Modify path: the row keeps its key and parent; only its offset claim, number
                    // and name change.
                    int numPoints = Convert.ToInt32(numPointsParam.CellValue);
                    if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                    {
                        mapFromRow.offsetValTable.Add(stationNo, new List<int>());
                    }
                    List<int> usedOffsets = mapFromRow.offsetValTable[stationNo];
                    // The offsets this row held before are released, and taken back if the new
                    // range overlaps another mapping.
                    for (Int32 itr = savedOffset; itr < savedOffset + savedNumPoints; itr++)
                    {
                        usedOffsets.Remove(itr);
                    }
                    for (Int32 itr = tempOffset; itr < tempOffset + numPoints; itr++)
                    {
                        if (usedOffsets.Contains(itr))
                        {
                            // Restores the released range so that a failed modify leaves the table
                            // holding the same offsets; savedOffset and savedNumPoints also stay
                            // unchanged because they are set only after success.
                            for (Int32 old = savedOffset; old < savedOffset + savedNumPoints; old++)
                            {
                                usedOffsets.Add(old);
                            }
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                    }
                    for (Int32 itr = tempOffset; itr < tempOffset + numPoints; itr++)
                    {
                        usedOffsets.Add(itr);
                    }
                    this.RowNumber = rowNo;
                    Name = "Row" + rowNo;
                }
                // Remembers the claimed range for the next modify of this row.
                savedOffset = tempOffset;
                savedNumPoints = Convert.ToInt32(numPointsParam.CellValue);
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Reports one point for every row, whatever its NPOINTS value.
        /// </summary>
        public override long GetNumberOfPoints()
        {
            return 1;
        }
    }

    /// <summary>
    /// Translates GPC codes into basic types, and basic types into the data-type choices offered
    /// for a row.
    /// </summary>
    internal class CustomProtocolRowDataType
    {
        internal const string DOUBLE_BINARY = "DOUBLE BINARY";
        internal const string ANALOG_INPUTS = "ANALOG INPUTS";
        internal const string DOUBLE_COMMANDS = "DOUBLE COMMANDS";
        internal const string ANALOG_OUTPUTS = "ANALOG OUTPUTS";

        /// <summary>
        /// Maps the GPC code string to a basic type; any other string, including null, gives NULL.
        /// </summary>
        internal static BasicTypes GetBasicType(string gpc)
        {
            switch (gpc)
            {
                case "1":
                    return BasicTypes.DIGITAL_INPUT;
                case "9":
                    return BasicTypes.DIGITAL_OUTPUT;
                case "2":
                    return BasicTypes.ANALOG_INPUT;
                case "10":
                    return BasicTypes.ANALOG_OUTPUT;
                default:
                    return BasicTypes.NULL;
            }
        }

        /// <summary>
        /// Returns a one-entry list with the data-type label for the four input and output types,
        /// and an empty list for any other type.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(DOUBLE_COMMANDS));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(ANALOG_INPUTS));
                    break;
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(DOUBLE_BINARY));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(ANALOG_OUTPUTS));
                    break;
            }
            return rowDataTypeList;
        }
    }
}
