/*
 * Models one configuration row of a protocol station. Its settings live in the inherited
 * Parameters table under string keys such as NPOINTS, NAME and LOGICEN, and each one holds a
 * displayed value (CellValue) and a stored value (XmlInnerText). Rows mapped onto this row are
 * kept in MappedRows, and the offsets they take are kept per station number in offsetValTable; the
 * point-count checks and offset helpers read these together against this row's NPOINTS.
 * addLogicParameters builds the logic-engine columns, and modifyLogicParameters and
 * getLogicParameterValues then keep their enabled flags and defaults consistent, indexing those
 * keys directly, so the columns must be added first. Alias names are colon-separated, one name per
 * point, and are generated, resized and validated on import; most failures throw an Exception with
 * a Resource message, while IsValidNpoints shows a message box and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using System.Collections;
using EasyConnect.EasyConnectObjects.Converters;


namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Base for protocol-specific rows. The virtual members give default behaviour that derived
    /// rows can override: saves that do nothing, and point counting based on NPOINTS. The
    /// non-virtual members work on the shared Parameters keys.
    /// </summary>
    public class Row : GenericObject
    {
        #region Declarations

        public int RowNumber;
        /// <summary>
        /// Point category of the row. It is passed to getLogicParameterValues when logic is
        /// toggled, which picks the target data types and the Read/Write attribute from it.
        /// </summary>
        public BasicTypes BasicType;
        /// <summary>
        /// IsDiagPoint and IsDRtrigger mark rows whose logic choices modifyLogicParameters rebuilds
        /// when LOGICEN changes; IsProfileRow must also be true on the object handling that change.
        /// </summary>
        public Boolean IsProfileRow, IsDiagPoint, IsDRtrigger, IsDistrbncePoint;

        public bool IsZLoop;

        /// <summary>
        /// Row category; the counter, indicator and disturbance kinds listed in
        /// modifyLogicParameters are handled there like diagnostic points.
        /// </summary>
        public RowType rowType;
        public int offsetVal;
        /// <summary>
        /// Offsets already taken in this row, keyed by station number; IsValidNpoints matches that
        /// number against a station's NODENO. getNextOffsetValue reads this table and
        /// MoveMappedOffsets rewrites it.
        /// </summary>
        public Dictionary<int, List<int>> offsetValTable;
        /// <summary>
        /// Rows mapped onto this row. Their point counts are summed against this row's NPOINTS in
        /// the mapping checks.
        /// </summary>
        public List<Row> MappedRows;
        public Row MapFrom;
        public int prevOffset;
        public Dictionary<uint, bool> isAutomapEnabled;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates the collections up front so the mapping and offset methods can read them without
        /// null checks; both offset counters start at 0.
        /// </summary>
        public Row()
        {
            MappedRows = new List<Row>();
            offsetVal = 0;
            prevOffset = 0;
            offsetValTable = new Dictionary<int, List<int>>();
            isAutomapEnabled = new Dictionary<uint, bool>();
        }
        #endregion

        #region virtual Functions
        public override void InitializeParameters()
        {

        }

        /// <summary>
        /// Reads NPOINTS as a long. A row without that key reports -1, and the mapping checks then
        /// use -1 as the limit.
        /// </summary>
        public virtual long GetNumberOfPoints()
        {

            long noOfPoints = -1;
            if (Parameters.ContainsKey("NPOINTS"))
            {
                noOfPoints = Convert.ToInt64(((Parameter)(Parameters["NPOINTS"])).XmlInnerText);
            }

            return noOfPoints;

        }

        /// <summary>
        /// The default saves do nothing; derived rows supply the work, and the second overload also
        /// receives the row being mapped from.
        /// </summary>
        public virtual void Save(GenericObject parent, int rowNo, bool isModify)
        {

        }
        public virtual void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {

        }

        /// <summary>
        /// Checks whether adding mappedRowForCheck would push the points mapped onto this row past
        /// NPOINTS. It throws instead of returning true, so a normal result is always false.
        /// Example: NPOINTS 10, two counted mapped rows of 4 and 3, and a checked row of 4 give 7 +
        /// 4 = 11 &gt; 10, so it throws.
        /// </summary>
        public virtual bool IsNoOfPointsExceedsInMapping(Station parent, Row mappedRowForCheck)
        {

            long noOfPoints = GetNumberOfPoints();
            long sum = 0;

            foreach (Row mapRow in MappedRows)
            {
                // By operator precedence this reads: (the row is on another station and this row's
                // parent is a master station or an SNTP_Peer client) or (the row has the checked
                // row's non-empty Elementkey). For those parents only rows on the given station
                // count, and a checked row that is already mapped is skipped so it is not counted
                // twice.
                if (mapRow.Parent != parent && (Parent.ElementType == ElementType.MasterStation ||
                    (Parent.ElementType == ElementType.Client && Parent.ProtocolType == ProtocolList.getProtocol("SNTP_Peer"))) ||
                    (!string.IsNullOrEmpty(mappedRowForCheck.Elementkey) && mappedRowForCheck.Elementkey == mapRow.Elementkey))
                    continue;

                sum += mapRow.GetNumberOfPoints();
            }

            long currNoOfPts = mappedRowForCheck.GetNumberOfPoints();

            // When this row has no NPOINTS the limit is -1, so any total that is not negative
            // throws.
            if (sum + currNoOfPts > noOfPoints)
            {
                throw new Exception(Resource.thenumberofpointsinthemappedrowsexceedsthemaximumpointsintheprofilerow);
            }
            return false;
        }

        /// <summary>
        /// Runs only when isModify is true: the new NPOINTS must exceed every offset already mapped
        /// in offsetTable and every special-function OFFSETNUM among the row's children. A failure
        /// shows a warning box and returns false; when isModify is false it always returns true.
        /// </summary>
        public virtual bool IsValidNpoints(Dictionary<int, List<int>> offsetTable, bool isModify)
        {
            List<int> offsetValues = new List<int>();
            int stationNo = -1;
            string stationName = "";
            if (isModify)
            {
                // All offsets of all stations are pooled and sorted, so the last element is the
                // highest offset mapped.
                foreach (KeyValuePair<int, List<int>> item in offsetTable)
                {
                    foreach (int offset in item.Value)
                    {
                        offsetValues.Add(offset);
                    }
                }
                offsetValues.Sort();
                // Finds the station holding that highest offset; if several hold it, the last one
                // enumerated wins. The key is a station number, matched against NODENO below to
                // get a name for the message.
                foreach (KeyValuePair<int, List<int>> item in offsetTable)
                {
                    foreach (int offset in item.Value)
                    {
                        if (offset == offsetValues[offsetValues.Count - 1])
                        {
                            stationNo = item.Key;
                        }
                    }
                }
                // Only a station that has a row in MappedRows can supply the name; otherwise the
                // name stays empty.
                foreach (Row row in MappedRows)
                {
                    int station = Convert.ToInt32(((Parameter)(row.Parent.Parameters["NODENO"])).XmlInnerText);

                    if (stationNo == station)
                    {
                        stationName = row.Parent.Name;
                    }
                }
                int max;
                // With no offsets at all, max is 0, so only an NPOINTS of 0 or less fails.
                if (offsetValues.Count > 0)
                {
                    max = offsetValues[offsetValues.Count - 1];
                }
                else
                    max = 0;
                int nPoints;
                // A missing NPOINTS counts as 1 point.
                if (Parameters.ContainsKey("NPOINTS"))
                {
                    nPoints = Convert.ToInt32(((Parameter)(Parameters["NPOINTS"])).XmlInnerText);
                }
                else
                {
                    nPoints = 1;
                }
                // Offsets are zero-based, so NPOINTS must be at least max + 1. Example: a highest
                // mapped offset of 7 needs NPOINTS of 8 or more; 7 fails.
                if (nPoints <= max)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.thenumberofpointsshouldbegreaterthan + " " + max + " " + Resource.whichismappedforthestation + " " + stationName, Resource.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return false;
                }
                if (ChildList.Count > 0)
                {
                    foreach (GenericObject c in ChildList)
                    {
                        if (c.Parameters.ContainsKey("OFFSETNUM"))
                        {
                            // The same zero-based rule applies to a special function's offset:
                            // OFFSETNUM 4 needs NPOINTS of at least 5.
                            if (nPoints < Convert.ToInt32(((Parameter)(c.Parameters["OFFSETNUM"])).XmlInnerText) + 1)
                            {
                                System.Windows.Forms.MessageBox.Show(Resource.thenumberofpointsshouldbegreaterthantheoffsetconfiguredforthespecialfunctionofthisrow, Resource.error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// When isModify is false, checks NPOINTS against the largest total of points mapped from
        /// any one station and throws if NPOINTS is smaller; otherwise returns false. Example:
        /// station A maps rows of 3 and 4 and station B maps a row of 5, so the largest total is 7,
        /// for A. NPOINTS 6 throws naming A; NPOINTS 7 passes.
        /// </summary>
        public virtual bool IsNoOfPointsExceedsInMapping(bool isModify)
        {

            if (!isModify)
            {
                long noOfPoints = GetNumberOfPoints();
                //key=>GenericObject(Station) and value=>total mapped points in this row
                Dictionary<GenericObject, long> mappedPoints = new Dictionary<GenericObject, long>();
                foreach (Row mapRow in MappedRows)
                {
                    if (mappedPoints.ContainsKey(mapRow.Parent))
                        mappedPoints[mapRow.Parent] += mapRow.GetNumberOfPoints();
                    else
                        mappedPoints.Add(mapRow.Parent, mapRow.GetNumberOfPoints());
                }

                long maxMapped = 0;
                GenericObject maxMappedStation = null;
                foreach (KeyValuePair<GenericObject, long> pair in mappedPoints)
                {
                    // The comparison is strict, so a later station with an equal total does not
                    // replace the first one found.
                    if (pair.Value > maxMapped)
                    {
                        maxMapped = pair.Value;
                        maxMappedStation = pair.Key;
                    }
                }
                // maxMappedStation is set whenever maxMapped is above 0. When it is null, nothing
                // is mapped, so there is nothing to exceed.
                if (maxMappedStation != null && noOfPoints < maxMapped)
                {
                    throw new Exception(Resource.thenumberofpointsshouldbegreaterthan + " " + maxMapped + " " + Resource.whichismappedforthestation + " " + maxMappedStation.Name);
                }
            }
            return false;
        }



        /// <summary>
        /// Decides whether the row still has room for automapping. The result is true unless the
        /// counted mapped points equal NPOINTS exactly. For a master-station parent, only rows on
        /// destStation count. Example: NPOINTS 8 with mapped rows of 5 and 3 gives false; 5 alone,
        /// or a total of 9, gives true.
        /// </summary>
        public virtual bool whetherDiaplayInAutoMapForm(Station destStation)
        {

            bool display = false;
            long noOfPoints = GetNumberOfPoints();
            long sum = 0;

            foreach (Row mapRow in MappedRows)
            {
                if (mapRow.Parent != destStation && (Parent.ElementType == ElementType.MasterStation))
                    continue;

                sum += mapRow.GetNumberOfPoints();
            }


            if (sum == noOfPoints)
                display = false;
            else
                display = true;

            return display;

        }

        /// <summary>
        /// No-op default for derived rows to override.
        /// </summary>
        public virtual void FillAutoMapObject(string type, string nPoints, string startFirst,string startSec)
        {
        }



        /// <summary>
        /// The default reports false without reading the import values; derived rows override it.
        /// </summary>
        public virtual bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
          
            return false;
        }

        /// <summary>
        /// Returns the lowest offset from 0 to NPOINTS-1 that slaveStationNo has not yet taken in
        /// rowObj's offset table. Example: NPOINTS 4 with taken offsets [0,1,3] returns 2. A
        /// station with no entry, or one with every offset taken, gets 0.
        /// </summary>
        public virtual int getNextOffsetValue(Row rowObj, int slaveStationNo)
        {

            Parameter nPoints = (Parameter)rowObj.Parameters["NPOINTS"];
            int NPOINTS;
            // If the NPOINTS lookup gives null, the row is treated as having 1 point, so only
            // offset 0 is tried.
            if (nPoints != null)
                NPOINTS = Convert.ToInt32(nPoints.XmlInnerText);
            else
                NPOINTS = 1;

            if (rowObj.offsetValTable.ContainsKey(slaveStationNo))
            {
                for (int i = 0; i <= NPOINTS - 1; i++)
                {
                    if (!rowObj.offsetValTable[slaveStationNo].Contains(i))
                    {
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// A modified mapped row's move on this source row: its claimed offsets on the station give
        /// way to first..end-1. An offset that another mapped row holds throws, and nothing changes.
        /// Returns the new claim.
        /// </summary>
        public List<int> MoveMappedOffsets(int stationNo, List<int> claimedOffsets, int first, int end)
        {
            List<int> newOffsets = new List<int>();
            // Every check runs before any change. The table for stationNo must already exist,
            // since the Dictionary indexer throws for a missing key. An offset in the range passes
            // if it is free or already in the caller's own claim. Example: table [0,1,2,5], claim
            // [0,1], first 1, end 3: offset 1 passes as the caller's own, and offset 2 is held by
            // another row, so it throws.
            for (int i = first; i < end; i++)
            {
                if (offsetValTable[stationNo].Contains(i) && !claimedOffsets.Contains(i))
                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                newOffsets.Add(i);
            }
            // The old claim is removed only after every new offset has passed, and the new range
            // is then appended without re-sorting. Example: table [0,1,5], claim [0,1], first 2,
            // end 4 gives [5,2,3].
            offsetValTable[stationNo].RemoveAll(o => claimedOffsets.Contains(o));
            offsetValTable[stationNo].AddRange(newOffsets);
            return newOffsets;
        }



        /// <summary>
        /// Checks a parameter's stored value according to its display control and throws an
        /// Exception naming the row on the first failure; it never returns false. Controls other
        /// than the four handled here pass unchecked.
        /// </summary>
        protected bool IsValidParameter(Parameter param, string rowNo)
        {
            double min = -1, max = -1;
            bool isItemFound = false;

            if (param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                if (string.IsNullOrEmpty(param.XmlInnerText))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enteravaluefor + " " + param.HeaderText);
                }

                else if (!GeneralValidation.IsNumber(param.XmlInnerText))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enteranintegervaluefor + " " + param.HeaderText);

                }

                else
                {
                    // A TEXTBOX needs its first DisplayList entry to be a TextBoxRange; the value
                    // must also parse as Int64 and lie within min..max inclusive.
                    min = ((TextBoxRange)param.DisplayList[0]).minRange;
                    max = ((TextBoxRange)param.DisplayList[0]).maxRange;
                    if (!GeneralValidation.IsInt64(param.XmlInnerText) || Convert.ToInt64(param.XmlInnerText) < min || Convert.ToInt64(param.XmlInnerText) > max)
                    {
                        throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enter + " " + param.HeaderText + " " + Resource.valuebetween + " " + min + " " + Resource.and + " " + max);

                    }
                }
            }
            else if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                if (string.IsNullOrEmpty(param.XmlInnerText))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enteravaluefor + " " + param.HeaderText);
                }

                else if (!GeneralValidation.IsFloat(param.XmlInnerText))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enterafloatvaluefor + " " + param.HeaderText);

                }

                else
                {
                    // A float box with no range entry only has to parse as a float.
                    if (param.DisplayList.Count > 0)
                    {
                        min = ((TextBoxRange)param.DisplayList[0]).minRange;
                        max = ((TextBoxRange)param.DisplayList[0]).maxRange;
                        if (Convert.ToDouble(param.XmlInnerText) < min || Convert.ToDouble(param.XmlInnerText) > max)
                        {
                            throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enter + " " + param.HeaderText + " " + Resource.valuebetween + " " + min + " " + Resource.and + " " + max);
                        }
                    }
                }
            }
            else if (param.DisplayControl == GridViewControlType.COMBOBOX)
            {
                if (string.IsNullOrEmpty(param.XmlInnerText))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enteravaluefor + " " + param.HeaderText);
                }

                // The combo check matches the displayed CellValue, not XmlInnerText, against each
                // item's displayText; XmlInnerText only has to be non-empty.
                foreach (ComboBoxRange item in param.DisplayList)
                {
                    if (item.displayText == param.CellValue)
                    {
                        isItemFound = true;
                        break;
                    }
                }
                if (!isItemFound)
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.illegalvaluefor + " " + param.HeaderText);
                }
            }
            else if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
            {
                if (string.IsNullOrEmpty(param.XmlInnerText))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enteravaluefor + " " + param.HeaderText);
                }

                // An IPADDRESSV6 value must split on '.' into exactly six fields. The first field,
                // if numeric, may not exceed 127, and fields one to five must be numbers from 0 to
                // 255. Example: 10.0.0.1.2.3 passes; 200.1.1.1.1.1 fails on the first field.
                string[] st = param.XmlInnerText.Split('.');

                if (st.Length != 6)
                {

                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect);
                }

                if (GeneralValidation.IsNumber(st[0]) && Convert.ToInt32(st[0]) > 127)
                {

                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.thefirstfieldof + " " + param.HeaderText + " " + Resource.shouldbeinbetween0127);
                }

                for (int i = 1; i < st.Length; i++)
                {

                    if (!GeneralValidation.IsNumber(st[i]))
                    {

                        throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enterintegervaluesseparatedby + " '.'" + Resource.for1 + " " + param.HeaderText);
                    }

                    if (Convert.ToInt32(st[i]) < 0 || Convert.ToInt32(st[i]) > 255)
                    {

                        throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.thefield + i + " " + Resource.of + " " + param.HeaderText + " " + Resource.shouldbeinbetween0255);
                    }

                }
            }
            return true;
        }



        /// <summary>
        /// Appends the logic-engine columns after the highest existing column and XML index.
        /// GlobalData-channel rows, SNTP_Peer rows, and IEC61850_Client, ICCP_Peer or
        /// IEC61850_Server peer rows under a master station get the full set. Slave-channel rows
        /// get only NAME, and other rows get nothing.
        /// </summary>
        public void addLogicParameters(Station pStation, bool isLoad)
        {
            Parameter param = null;
            int xmIndex = 0, colIndex = 0;

            // Both scans start from 0, so the new indices begin at the highest existing index + 1,
            // or at 1 when every existing index is 0 or below.
            foreach (Parameter loadParam in Parameters.Values)
            {
                if (loadParam.RowColIndex > colIndex)
                    colIndex = loadParam.RowColIndex;
            }

            foreach (Parameter loadParam in Parameters.Values)
            {
                if (loadParam.XmlIndex > xmIndex)
                    xmIndex = loadParam.XmlIndex;
            }
            colIndex += 1;
            xmIndex += 1;

            // && binds tighter than ||, so the peer-and-master-station test is one alternative
            // between the GlobalData test and the SNTP_Peer test.
            if (GenericFunctions.GetChannelType(ProtocolType) == ChannelType.GlobalData ||
                GenericFunctions.GetChannelType(ProtocolType) == ChannelType.Peer &&
               ((this.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") ||
                this.ProtocolType == ProtocolList.getProtocol("ICCP_Peer") ||
                this.ProtocolType == ProtocolList.getProtocol("IEC61850_Server")) && this.GetParent(ElementType.MasterStation) != null) ||
                this.ProtocolType == ProtocolList.getProtocol("SNTP_Peer"))
            {
                // LOGICEN is the only column created editable; the dependent columns start
                // disabled and are opened by modifyLogicParameters when it becomes 1. Each combo
                // entry pairs the shown text with the stored value, for example Disable with 0.
                param = new Parameter();
                param.Key = "LOGICEN";
                param.CellValue = "Disable";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
                param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Use in Logic Engine";
                param.XmlInnerText = "0";
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);


                // NAME is skipped if the row already has one, yet both indices still advance and
                // leave a gap. Every other key in this branch is added without a check, so the row
                // must not hold those keys yet.
                param = new Parameter();
                param.Key = "NAME";
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.LOGICNAME;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Alias Name";
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                if (!Parameters.Contains(param.Key))
                    Parameters.Add(param.Key, param);

                // On load the column counter restarts at 0 after NAME, so TDT and the following
                // visible columns take 0, 1, 2 and so on, while XML indices keep counting up.
                if (isLoad)
                {
                    colIndex = 0;
                }

                // TDT starts empty with no choices; getLogicParameterValues fills its DisplayList
                // from the basic type.
                param = new Parameter();
                param.Key = "TDT";
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Target Data Type";
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);

                param = new Parameter();
                param.Key = "ATTRIBUTE";
                param.CellValue = "Read";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("Read"));
                param.DisplayList.Add(new ComboBoxRange("Write"));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Attribute";
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);

                param = new Parameter();
                param.Key = "DIRECTION";
                param.CellValue = "Var";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("Var"));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Direction";
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);



                param = new Parameter();
                param.Key = "QUALITYEN";
                param.CellValue = "Disable";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
                param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Enable Quality";
                param.XmlInnerText = "0";
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);

                param = new Parameter();
                param.Key = "TIMEEN";
                param.CellValue = "Disable";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
                param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Enable Timestamp";
                param.XmlInnerText = "0";
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);

                // LOGICPRIORITY gets column index -1 but still takes the next XML index, unlike
                // its neighbours, which take the next column.
                param = new Parameter();
                param.Key = "LOGICPRIORITY";
                param.CellValue = "0";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Priority";
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = -1;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);

                // UPDMETH stores 1 for Periodic and 0 for Event. The other logic methods test
                // these stored values to decide whether UPDRATE is editable.
                param = new Parameter();
                param.Key = "UPDMETH";
                param.CellValue = "Periodic";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("Event", "0"));
                param.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Update Mode";
                param.XmlInnerText = "1";
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);

                // UPDRATE defaults to 60 within a 0 to 65535 range; 60 is also the value
                // modifyLogicParameters restores when it closes the rate.
                param = new Parameter();
                param.Key = "UPDRATE";
                param.CellValue = "60";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0.0, 65535));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Update Rate (0-65535 msec)";
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);
            }
            //you dont have to supprt anaything for slave. this logic is to adding the alias name field when opening the new slave row.
            else if (GenericFunctions.GetChannelType(ProtocolType) == ChannelType.Slave)
            {
                // Added without a presence check, unlike NAME in the branch above.
                param = new Parameter();
                param.Key = "NAME";
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.LOGICNAME;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Alias Name";
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = colIndex++;
                param.XmlIndex = xmIndex++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);
            }
        }

        /// <summary>
        /// Appends a NAME column headed Name at the next free column and XML index; Add is called
        /// without checking for an existing NAME.
        /// </summary>
        public void addNAMEParameter()
        {
            Parameter param = null;
            int xmIndex = 0, colIndex = 0;
            foreach (Parameter loadParam in Parameters.Values)
            {
                if (loadParam.RowColIndex > colIndex)
                    colIndex = loadParam.RowColIndex;
            }

            foreach (Parameter loadParam in Parameters.Values)
            {
                if (loadParam.XmlIndex > xmIndex)
                    xmIndex = loadParam.XmlIndex;
            }
            colIndex += 1;
            xmIndex += 1;
            param = new Parameter();
            param.Key = "NAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.LOGICNAME;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = colIndex++;
            param.XmlIndex = xmIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        #region Modified Logic

        /// <summary>
        /// Applies the side effects of a change to LOGICEN or UPDMETH on the given row and returns
        /// the parameters it touched; any other key returns an empty list. It indexes the logic
        /// keys directly, so addLogicParameters must have created them.
        /// </summary>
        public List<Parameter> modifyLogicParameters(Parameter param, string newXmlValue, Row row, UpdateType mode)
        {
            List<Parameter> changedParamList = new List<Parameter>();

            bool isLeft = false;

            Parameter paramTDT, paramOver, paramQual, paramTime, paramUpMeth, paramUpRate, paramAttr;

            if (param.Key == "LOGICEN")
            {

                paramTDT = (Parameter)row.Parameters["TDT"];
                paramOver = (Parameter)row.Parameters["DIRECTION"];
                paramQual = (Parameter)row.Parameters["QUALITYEN"];
                paramTime = (Parameter)row.Parameters["TIMEEN"];
                paramUpMeth = (Parameter)row.Parameters["UPDMETH"];
                paramUpRate = (Parameter)row.Parameters["UPDRATE"];
                paramAttr = (Parameter)row.Parameters["ATTRIBUTE"];
                // Enabling opens TDT, and for a row that is not Write it also opens quality,
                // timestamp and update mode; a Write row keeps those closed and reset. The rate
                // follows UPDMETH: Periodic (1) opens it, and Event (0) closes it and resets it to
                // 60.
                if (newXmlValue == "1")
                {
                    paramTDT.IsCellEnabled = true;
                    if (paramUpMeth.XmlInnerText == "1")
                    {
                        paramUpRate.IsCellEnabled = true;
                    }
                    else if (paramUpMeth.XmlInnerText == "0")
                    {
                        paramUpRate.IsCellEnabled = false;
                        paramUpRate.CellValue = paramUpRate.XmlInnerText = "60";
                    }
                    if (paramAttr.XmlInnerText == "Write")
                    {
                        // For Write rows these are forced back to their defaults: Disable,
                        // Periodic and 60.
                        paramQual.IsCellEnabled = paramTime.IsCellEnabled = paramUpMeth.IsCellEnabled = paramUpRate.IsCellEnabled = false;
                        paramTime.CellValue = paramQual.CellValue = "Disable";
                        paramTime.XmlInnerText = paramQual.XmlInnerText = "0";
                        paramUpMeth.CellValue = "Periodic";
                        paramUpMeth.XmlInnerText = "1";
                        paramUpRate.CellValue = paramUpRate.XmlInnerText = "60";
                    }
                    else
                    {
                        paramQual.IsCellEnabled = paramTime.IsCellEnabled = paramUpMeth.IsCellEnabled = true;
                    }
                }
                else if (newXmlValue == "0")
                {
                    // Disabling closes every dependent column, restores the defaults set by
                    // addLogicParameters and clears the chosen target type; ATTRIBUTE keeps its
                    // value.
                    paramTDT.IsCellEnabled = paramQual.IsCellEnabled = paramTime.IsCellEnabled = paramUpMeth.IsCellEnabled = paramUpRate.IsCellEnabled = false;
                    paramTime.CellValue = paramQual.CellValue = "Disable";
                    paramTime.XmlInnerText = paramQual.XmlInnerText = "0";
                    paramOver.CellValue = paramOver.XmlInnerText = "Var";
                    paramUpMeth.CellValue = "Periodic";
                    paramUpMeth.XmlInnerText = "1";
                    paramUpRate.CellValue = paramUpRate.XmlInnerText = "60";
                    paramTDT.CellValue = paramTDT.XmlInnerText = string.Empty;

                }
                // These diagnostic, trigger, counter and indicator rows get their type-dependent
                // choices rebuilt. For DLMSMaster, a Comments value of Event Profile excludes the
                // row.
                if (row.IsDiagPoint || row.IsDRtrigger || row.rowType == RowType.DBFRPOINT ||
                    row.rowType == RowType.DISTRBNCEPOINT || row.rowType == RowType.FAILEDCOUNTER ||
                    row.rowType == RowType.FAILEDRESPONSECNTR || row.rowType == RowType.FILEINDICATOR ||
                    row.rowType == RowType.IOCOUNTER || row.rowType == RowType.SENDREQSTCNTR || row.rowType == RowType.TRANSMITCOUNTER)
                {
                    if (row.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                    {
                        if (((Parameter)row.Parameters["Comments"]).XmlInnerText == "Event Profile")
                        {
                            isLeft = false;
                        }
                        else
                            isLeft = true;

                    }
                    else
                        isLeft = true;
                }
                // The rebuild uses this object's IsProfileRow and BasicType, not those of the row
                // argument, and is skipped during LOAD. The rebuilt parameters are added before
                // the fixed six, so the list can hold the same object twice.
                if (isLeft && IsProfileRow && mode!=UpdateType.LOAD)
                {
                    changedParamList.AddRange(getLogicParameterValues(BasicType, row,mode));
                }
                changedParamList.Add(paramTDT);
                changedParamList.Add(paramOver);
                changedParamList.Add(paramQual);
                changedParamList.Add(paramTime);
                changedParamList.Add(paramUpMeth);
                changedParamList.Add(paramUpRate);
            }

            // An UPDMETH change only opens or closes UPDRATE; switching to Event (0) also resets
            // the rate to 60.
            if (param.Key == "UPDMETH")
            {
                paramUpRate = (Parameter)row.Parameters["UPDRATE"];
                if (newXmlValue == "1")
                {
                    paramUpRate.IsCellEnabled = true;
                }
                else if (newXmlValue == "0")
                {
                    paramUpRate.IsCellEnabled = false;
                    paramUpRate.CellValue = paramUpRate.XmlInnerText = "60";
                }
                changedParamList.Add(paramUpRate);
            }

            return changedParamList;

        }
        #endregion



        /// <summary>
        /// Lists the target data types offered for a basic type: BOOL for digital points, the
        /// numeric types for analog points, and an empty list for any other type.
        /// </summary>
        public ArrayList GetLogicTargetDataTypeList(BasicTypes basicType)
        {
            ArrayList al = new ArrayList();
            switch (basicType)
            {

                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.DIGITAL_OUTPUT:
                    al.Add(new ComboBoxRange("BOOL"));
                    break;
                case BasicTypes.ANALOG_INPUT:
                case BasicTypes.ANALOG_OUTPUT:
                    al.Add(new ComboBoxRange("BYTE"));
                    al.Add(new ComboBoxRange("DINT"));
                    al.Add(new ComboBoxRange("DWORD"));
                    al.Add(new ComboBoxRange("INT"));
                    al.Add(new ComboBoxRange("LINT"));
                    al.Add(new ComboBoxRange("LREAL"));
                    al.Add(new ComboBoxRange("LWORD"));
                    al.Add(new ComboBoxRange("REAL"));
                    al.Add(new ComboBoxRange("SINT"));
                    al.Add(new ComboBoxRange("UDINT"));
                    al.Add(new ComboBoxRange("UINT"));
                    al.Add(new ComboBoxRange("ULINT"));
                    al.Add(new ComboBoxRange("USINT"));
                    al.Add(new ComboBoxRange("WORD"));
                    break;
            }
            return al;
        }

        /// <summary>
        /// Inputs get Read and outputs get Write; any other basic type yields null, which
        /// getLogicParameterValues then treats as not Write.
        /// </summary>
        public string GetLogicAttributeValue(BasicTypes basicType)
        {
            string val = null;
            switch (basicType)
            {

                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.ANALOG_INPUT:
                    val = "Read";
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                case BasicTypes.ANALOG_OUTPUT:
                    val = "Write";
                    break;
            }
            return val;
        }

        /// <summary>
        /// Translates the basic type to a fixed integer code; a type not listed returns 0.
        /// </summary>
        public int getMappedGPCBasicType(BasicTypes basicType)
        {
            int retVal = 0;

            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT: return 1;
                case BasicTypes.DIGITAL_OUTPUT: return 9;
                case BasicTypes.ANALOG_INPUT: return 2;
                case BasicTypes.ANALOG_OUTPUT: return 10;
                case BasicTypes.COUNTERS: return 3;
                case BasicTypes.BIT_STRING_OUTPUT: return 11;
                case BasicTypes.STRING: return 7;
                case BasicTypes.BIT_STRING: return 4;
                case BasicTypes.PARAMETER: return 5;
                case BasicTypes.REFERENCE: return 6;
                case BasicTypes.DIRECTORY: return 8;
                case BasicTypes.COMPOSITE_INPUT: return 12;
                case BasicTypes.COMPOSITE_OUTPUT: return 13;

            }

            return retVal;
        }

        #region modified generate parameters


        /// <summary>
        /// Rebuilds the TDT choices and the ATTRIBUTE value for a basic type, re-applies the enable
        /// rules when LOGICEN is 1, and returns the six parameters it set. Unlike
        /// modifyLogicParameters, Event mode here closes UPDRATE without resetting it to 60.
        /// </summary>
        public List<Parameter> getLogicParameterValues(BasicTypes basicType, Row row, UpdateType mode)
        {
            List<Parameter> changedParamList = new List<Parameter>();

            Parameter paramTDT = (Parameter)row.Parameters["TDT"];
            Parameter paramAttr = (Parameter)row.Parameters["ATTRIBUTE"];
            Parameter paramQual = (Parameter)row.Parameters["QUALITYEN"];
            Parameter paramTime = (Parameter)row.Parameters["TIMEEN"];
            Parameter paramUpMeth = (Parameter)row.Parameters["UPDMETH"];
            Parameter paramUpRate = (Parameter)row.Parameters["UPDRATE"];

            Parameter paramLogicEN = (Parameter)row.Parameters["LOGICEN"];

            // The old list is emptied and then replaced by a new list from
            // GetLogicTargetDataTypeList.
            paramTDT.DisplayList.Clear();
            paramTDT.DisplayList = GetLogicTargetDataTypeList(basicType);

            paramAttr.XmlInnerText = paramAttr.CellValue = GetLogicAttributeValue(basicType);
            // Only modes other than LOAD and MODIFY clear the chosen target type, so loaded and
            // modified rows keep their stored TDT.
            if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                paramTDT.CellValue = paramTDT.XmlInnerText = string.Empty;

            // With logic disabled, only the choices and the attribute change; the enable flags are
            // left as they are.
            if (paramLogicEN.XmlInnerText == "1")
            {
                if (paramAttr.XmlInnerText == "Write")
                {
                    paramQual.IsCellEnabled = paramTime.IsCellEnabled = paramUpMeth.IsCellEnabled = paramUpRate.IsCellEnabled = false;
                    paramTime.CellValue = paramQual.CellValue = "Disable";
                    paramTime.XmlInnerText = paramQual.XmlInnerText = "0";
                    paramUpMeth.CellValue = "Periodic";
                    paramUpMeth.XmlInnerText = "1";
                    paramUpRate.CellValue = paramUpRate.XmlInnerText = "60";
                }
                else
                {
                    paramQual.IsCellEnabled = paramTime.IsCellEnabled = paramUpMeth.IsCellEnabled = true;
                    if (paramUpMeth.XmlInnerText == "1")
                    {
                        paramUpRate.IsCellEnabled = true;
                    }
                    else if (paramUpMeth.XmlInnerText == "0")
                    {
                        paramUpRate.IsCellEnabled = false;
                    }
                }
            }
            changedParamList.Add(paramTDT);
            changedParamList.Add(paramAttr);
            changedParamList.Add(paramQual);
            changedParamList.Add(paramTime);
            changedParamList.Add(paramUpMeth);
            changedParamList.Add(paramUpRate);

            return changedParamList;
        }
        #endregion

        /// <summary>
        /// Returns the smallest function number from 1 upward that no special-function child uses;
        /// the children are rescanned after each hit. Example: children numbered 1, 2 and 4 give 3,
        /// and a row with no children gives 1.
        /// </summary>
        public int GetNextFunctionNumber()
        {
            int functionNo = 0;
            bool exitLoop = true;
            while (exitLoop)
            {
                functionNo++;
                exitLoop = false;
                foreach (GenericObject obj in ChildList)
                {
                    if (obj.ElementType == ElementType.SFunctions)
                    {
                        SpecialFunction spFn = (SpecialFunction)obj;
                        if (spFn.FunctionNumber == functionNo)
                        {
                            exitLoop = true;
                            break;
                        }
                    }
                }
            }
            return functionNo;
        }

        /// <summary>
        /// Throws if another special-function child of this row has the same stored FUNC_ID as
        /// spFn; spFn itself is skipped by reference, so it may already be in the list. Returns
        /// false when there is no clash.
        /// </summary>
        public bool IsFunctionOverlappedinRow(SpecialFunction spFn)
        {
            foreach (GenericObject child in ChildList)
            {
                if (!(child is SpecialFunction) || child == spFn)
                {
                    continue;
                }
                if (((Parameter)child.Parameters["FUNC_ID"]).XmlInnerText == ((Parameter)spFn.Parameters["FUNC_ID"]).XmlInnerText)
                {
                    throw new Exception(Resource.theselectedfunctionhasalreadybeenconfigured);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns this row's alias name, generating and storing one when NAME exists but is empty;
        /// a row without NAME returns an empty string. The Converter is reached by walking up from
        /// the station, one level further for GlobalMaster and LogicEngineMaster stations than for
        /// the others.
        /// </summary>
        public string generateDefLogicName(GenericObject station)
        {
            string str = string.Empty;
            List<Parameter> changedParams = new List<Parameter>();
            if (Parameters.ContainsKey("NAME"))
            {
                    if (((Parameter)Parameters["NAME"]).XmlInnerText == string.Empty)
                    {
                        if (station.ProtocolType == ProtocolList.getProtocol("GlobalMaster") || station.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                        {
                            str = ((Converter)station.Parent.Parent.Parent.Parent).getLogicName(station, this);
                        }
                        else
                        {
                            str = ((Converter)station.Parent.Parent.Parent).getLogicName(station, this);
                        }

                        // The generated name is stored through ModifyParameter as an insert; the
                        // list of changed parameters it gives back is not used.
                        ModifyParameter(((Parameter)Parameters["NAME"]), str, out changedParams, UpdateType.INSERT);
                    }
                    else
                    {
                        str = ((Parameter)Parameters["NAME"]).XmlInnerText;
                    }
            }
            return str;
        }

        /// <summary>
        /// Resizes a colon-separated alias list to a new point count, one name per point. Growing
        /// appends names oldNofPoints..newNofPoints-1 from a freshly generated full list: a:b going
        /// from 2 to 4 points, with generated x:y:z:w, becomes a:b:z:w. Shrinking keeps the leading
        /// names: a:b:c going to 1 point becomes a. Equal counts, or shrinking to 0, return Name
        /// unchanged.
        /// </summary>
        public string updateLogicName(string Name, int oldNofPoints, int newNofPoints, GenericObject station)
        {
            string str = string.Empty;
            if (oldNofPoints != newNofPoints)
            {
                string[] tokens;
                if (newNofPoints > oldNofPoints)
                {
                    if (station.ProtocolType == ProtocolList.getProtocol("GlobalMaster") || station.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                        str = ((Converter)station.Parent.Parent.Parent.Parent).getLogicName(station, this);
                    else
                        str = ((Converter)station.Parent.Parent.Parent).getLogicName(station, this);
                    // The generated list must hold at least newNofPoints names, since tokens are
                    // taken by index.
                    tokens = str.Split(new char[] { ':' });
                    for (int i = oldNofPoints; i < newNofPoints; i++)
                    {
                        Name = Name + ":" + tokens[i];
                    }
                }
                else if (newNofPoints < oldNofPoints)
                {
                    tokens = Name.Split(new char[] { ':' });
                    for (int i = 0; i < newNofPoints; i++)
                    {
                        str = str + tokens[i] + ":";
                    }
                    // Drops the trailing colon added after the last kept name.
                    if (str != string.Empty)
                        Name = str.Remove(str.Length - 1);
                }
            }
            return Name;
        }
        /// <summary>
        /// Fills NAME with the current or newly generated alias, using the parent station; always
        /// returns true.
        /// </summary>
        public bool savePointAliasName()
        {
            Parameter aliasParam = (Parameter)Parameters["NAME"];
            if (aliasParam != null)
            {
                aliasParam.CellValue = aliasParam.XmlInnerText = generateDefLogicName(Parent);
            }
            return true;
        }

        public void addMasterSpecificParameters()
        {
            Parameter param = null;
            int xmIndex = 0, colIndex = 0;
            foreach (Parameter loadParam in Parameters.Values)
            {
                if (loadParam.RowColIndex > colIndex)
                    colIndex = loadParam.RowColIndex;
            }

            foreach (Parameter loadParam in Parameters.Values)
            {
                if (loadParam.XmlIndex > xmIndex)
                    xmIndex = loadParam.XmlIndex;
            }
            colIndex += 1;
            xmIndex += 1;

            if (GenericFunctions.GetChannelType(ProtocolType) == ChannelType.GlobalData ||
                GenericFunctions.GetChannelType(ProtocolType) == ChannelType.Peer &&
                ((this.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") ||
                this.ProtocolType == ProtocolList.getProtocol("ICCP_Peer")) &&
                this.Parent != null && this.Parent.ElementType == ElementType.MasterStation))
            {
            }

        }
        /// <summary>
        /// For master-channel rows only, sets MFACTOR by basic type: analog rows get it editable
        /// with 1.0, and other rows get it closed and blank. During LOAD only the enabled flag
        /// changes, so the loaded value survives. Other keys and channels leave changedParamList
        /// untouched.
        /// </summary>
        public void modifyRowParameter(Parameter param, BasicTypes basicType, UpdateType mode, ref List<Parameter> changedParamList)
        {
            if (GenericFunctions.GetChannelType(ProtocolType) == ChannelType.Master)
            {
                #region for master Row Parameter


                if (param.Key == "MFACTOR")
                {
                    if (basicType == BasicTypes.ANALOG_OUTPUT || basicType == BasicTypes.ANALOG_INPUT)
                    {
                        param.IsCellEnabled = true;

                        if (mode != UpdateType.LOAD)
                            param.XmlInnerText = param.CellValue = "1.0";
                    }
                    else
                    {
                        param.IsCellEnabled = false;
                        if (mode != UpdateType.LOAD)
                            param.XmlInnerText = param.CellValue = string.Empty;
                    }
                    changedParamList.Add(param);
                }

                #endregion
            }

        }
        /// <summary>
        /// Copies imported NAME and MFACTOR values from paramList into this row, using paramList's
        /// ROWNO in error messages. Invalid input throws, while an alias already used elsewhere in
        /// the converter is cleared instead.
        /// </summary>
        public void FillCommonParamsImportRowVals(Hashtable paramList, GenericObject station)
        {
            Parameter nameParam = (Parameter)Parameters["NAME"];
            Parameter mFactorParam = (Parameter)Parameters["MFACTOR"];
            Parameter nPointParam = (Parameter)Parameters["NPOINTS"];
            // A missing or empty NPOINTS counts as 1.
            int noOfPoints = 1;

            if (nPointParam != null && !string.IsNullOrEmpty(nPointParam.XmlInnerText))
                noOfPoints = Convert.ToInt32(nPointParam.XmlInnerText);

            if (paramList["NAME"] != null)
            {
                nameParam.IsCellEnabled = true;


                Converter converter = (Converter)station.GetParent(ElementType.Converter);
                string[] nametaglist = paramList["NAME"].ToString().Split(':');
                bool isLogicNameValid = true;
                // The imported alias must carry one colon-separated name per point; for example,
                // NPOINTS 3 needs a:b:c.
                if (nametaglist.Length == noOfPoints)
                {
                    isLogicNameValid = validateNametag(nametaglist, converter, paramList["ROWNO"].ToString());
                }
                else
                {
                    throw new Exception(Resource.errorin + " Row " + paramList["ROWNO"].ToString() + " :" + Resource.aliasnamenotmatchingwiththenoofpointsconfigured);
                }
                // validateNametag returns false when a name clashes with an existing logic
                // variable, and the whole alias is then blanked rather than rejected.
                if (isLogicNameValid)
                    nameParam.CellValue = nameParam.XmlInnerText = paramList["NAME"].ToString();
                else
                    nameParam.CellValue = nameParam.XmlInnerText = string.Empty;
            }

            if (paramList["MFACTOR"] != null)
            {
                // A disabled MFACTOR ignores the imported value. An enabled one converts it
                // through GetXmlValue, defaults an empty result to 1.0, and otherwise range-checks
                // it with IsValidParameter.
                if (mFactorParam.IsCellEnabled)
                {
                    mFactorParam.CellValue = mFactorParam.XmlInnerText = mFactorParam.GetXmlValue(paramList["MFACTOR"].ToString());
                    if (string.IsNullOrEmpty(mFactorParam.XmlInnerText))
                    {
                        mFactorParam.CellValue = mFactorParam.XmlInnerText = "1.0";
                    }
                    else
                    {
                        IsValidParameter(mFactorParam, paramList["ROWNO"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Checks each alias name in turn and throws if a name is empty, fails IsLogicName, or
        /// appears more than once in this row; a:b:a, for example, throws on a. It returns false at
        /// the first name found in the converter's logic variable list, leaving later names
        /// unchecked, and returns true if none is found.
        /// </summary>
        private bool validateNametag(string[] nametaglist, Converter conveter, string rowNo)
        {

            foreach (string name in nametaglist)
            {
                if (string.IsNullOrEmpty(name))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " :" + Resource.enteravalidname);
                }

                if (!GeneralValidation.IsLogicName(name))
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + " : " + Resource.enteravalidname);
                }

                int counter = 0;
                for (int i = 0; i < nametaglist.Length; i++)
                {
                    if (nametaglist[i] == name)
                        counter++;
                }
                if (counter > 1)
                {
                    throw new Exception(Resource.errorin + " Row " + rowNo + ": " + Resource.thename + " '" + name + "' " + Resource.hasalreadybeenconfiguredinthisrow);
                }

                // The converter's name list is fetched again for every name.
                List<string> logicNamelist = new List<string>();
                conveter.getLogicVariableNameList(this, ref logicNamelist);

                foreach (string item in logicNamelist)
                {
                    if (name == item)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
