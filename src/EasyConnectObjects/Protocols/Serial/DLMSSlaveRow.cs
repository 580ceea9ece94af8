/*
 * Models one row of a DLMS slave point table in a configuration grid: either a profile row, or a
 * row mapped from another protocol's row on a given station. The constructors first build a
 * column-index table and then a keyed set of Parameter cells. InitializeParameters reads that
 * table, the source row and the parent station, so all of them must be set before it runs.
 * ModifyParameter reacts to cell edits and to loading by rebuilding the OBIS, attribute/method,
 * data source and scaler-profile choices from the station's object children. The Save overloads
 * pack the OBIS code, service type and attribute index into REF1 and REF2 through
 * fillKeyParameters. They also register the row with its parent and, for mapped rows, with the
 * source row's per-station offset table.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Row with a fixed set of parameter cells; whether the OFFSET cell exists depends on the basic
    /// type given at construction.
    /// </summary>
    internal class DLMSSlaveRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column; keys stored with -1 get no column position.
        /// Built once per instance, before any parameter is created.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Row this row is mapped from; null for profile rows. Its NPOINTS bounds the offset, its
        /// offset table records claimed offsets, and its protocol and DIAG cell decide the data
        /// source choices.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Largest allowed offset: the source row's NPOINTS minus one.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Parent station number, set only when the OFFSET cell is built. It keys the source row's
        /// offset table and is used to match slave rows in displaySPOList.
        /// </summary>
        int stationNo;
        /// <summary>
        /// Offsets this row has entered in the source row's table. Stays null until a first,
        /// non-modify Save succeeds; a modify Save only moves offsets when it is set.
        /// </summary>
        List<int> claimedOffsets;
        /// <summary>
        /// Station whose object and association children feed the OBIS, SPO and logical device
        /// lists; null for profile rows.
        /// </summary>
        Station parentStation;
        /// <summary>
        /// Grid row number the mapping was made from; when non-zero the offset is derived from it
        /// instead of being computed.
        /// </summary>
        int mRowNum = 0;
        #region construtor
        /// <summary>
        /// Builds a profile row. With BasicType NULL the OFFSET column and cell are left out, and
        /// with no parent station the logical device list starts empty. BasicType must be set
        /// before the table and the parameters are built, because both test it.
        /// </summary>
        public DLMSSlaveRow(int APPCNTXT)
        {
            ProtocolType = ProtocolList.getProtocol("DLMSSlave");
            ProtocolName = ProtocolList.getProtocolName("DLMSSlave");
            IsProfileRow = true;
            ElementType = ElementType.ProfileRow;
            BasicType = BasicTypes.NULL;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Builds a mapped row for a station. The station, source row and row number are stored
        /// before InitializeParameters runs, because the OFFSET cell reads all three. A NULL
        /// basicType here would leave OFFSET out, as for a profile row.
        /// </summary>
        public DLMSSlaveRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("DLMSSlave");
            ProtocolName = ProtocolList.getProtocolName("DLMSSlave");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            this.ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region methods        

        /// <summary>
        /// Assigns consecutive column indexes in grid order. For a mapped row OFFSET takes index 3,
        /// which pushes REF3 to 4 and Comments to 7; for a profile row REF3 is 3 and Comments is 6.
        /// Every key looked up in InitializeParameters must be added here, or the dictionary lookup
        /// throws KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("GPC", i++);
            rowColIndexTable.Add("OBIS", i++);
            rowColIndexTable.Add("ATMID", i++);
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", i++);
            }
            rowColIndexTable.Add("REF3", i++);
            rowColIndexTable.Add("DSRC", i++);
            rowColIndexTable.Add("SPO", i++);
            rowColIndexTable.Add("Comments", i++);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("REF1", -1);
            rowColIndexTable.Add("REF2", -1);
        }
        

        /// <summary>
        /// Creates each cell and adds it under its key. xmlIndex runs OBIS 0, ATMID 1, NPOINTS 2,
        /// REF1 3, REF2 4, GPC 5, DSRC 6, SPO 7, REF3 8, Comments 9. OFFSET takes no XmlIndex or
        /// XmlNodeName, so this numbering is the same for both kinds of row.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0;

            //object identifier
            param = new Parameter();
            param.Key = "OBIS";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Identifier";
            param.XmlInnerText = param.CellValue;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //attribute method index
            param = new Parameter();
            param.Key = "ATMID";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Attribute/Method Index";
            param.XmlInnerText = param.CellValue;
            // The Type attribute differs per cell: ATMID carries Type, while REF1, REF2, REF3 and
            // DSRC carry KEY1 to KEY4.
            param.XmlAttributes.Add("Type", "Type");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //offset
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";

                param.DisplayControl = GridViewControlType.TEXTBOX;
                // parentStation is required from here on; only the mapped-row constructor sets it.
                stationNo = Convert.ToInt32(parentStation.StationNo);

                int maxoffset;
                // The upper bound comes from the source row's NPOINTS; a source row without that
                // cell allows a single point.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter tempP = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    maxoffset = Convert.ToInt32(tempP.XmlInnerText);
                }
                else
                {
                    maxoffset = 1;
                }

                //offset value can never be equal to maxoffset value or npoints value
                maxoffset--;
                // Example: NPOINTS 8 gives an offset range of 0 to 7; a missing NPOINTS gives 0 to
                // 0.
                maxOffsetValue = maxoffset;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, maxoffset));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";


                if (mRowNum != 0)
                {
                    // The offset is the distance from the source row: mapping from grid row 12
                    // onto a source row numbered 10 gives offset 2.
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    // With no row number, the offset comes from getNextOffsetValue for the source
                    // row and this station's number.
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }

                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }

            //number of points
            param = new Parameter();
            param.Key = "NPOINTS";
            // Each slave row carries a single point, and the cell cannot be edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = param.CellValue;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //REF1
            param = new Parameter();
            // REF1 and REF2 cannot be edited; fillKeyParameters writes their XML values from OBIS,
            // the service type and ATMID when the row is saved.
            param.Key = "REF1";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = String.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY1");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //REF2
            param = new Parameter();
            param.Key = "REF2";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = String.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY2");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //data type
            param = new Parameter();
            // Data type choices: the full list for a profile row, or a list narrowed by the basic
            // type for a mapped row.
            param.Key = "GPC";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList = (IsProfileRow) ? DLMSSlaveRowDataType.GetRowDataTypeList() : DLMSSlaveRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            // The XML value is the GPC number looked up from the display text. ModifyParameter,
            // getOBISdisplayList and getAttributeMethod compare these numbers as strings.
            param.XmlInnerText = DLMSSlaveRowDataType.GetGpcNumber(param.CellValue);

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //data source
            param = new Parameter();
            param.Key = "DSRC";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // Fixed starting choices; ModifyParameter clears and replaces them once an OBIS code
            // is chosen outside MODIFY mode.
            param.DisplayList.Add(new ComboBoxRange("Meter", "1"));
            param.DisplayList.Add(new ComboBoxRange("DCU", "2"));
            param.DisplayList.Add(new ComboBoxRange("HES", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data source";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "KEY4");

            param.RowColIndex = rowColIndexTable["DSRC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "DSRC";
            Parameters.Add("DSRC", param);


            //scaler profile obis
            param = new Parameter();
            // SPO choices start empty and are filled with the same entries as OBIS when the data
            // type changes.
            param.Key = "SPO";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scaler Profile Obis";
            param.XmlInnerText = param.CellValue;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            //logical ID
            param = new Parameter();
            param.Key = "REF3";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Logical device IDs come from the station's associations; a profile row has no
            // station, so its list stays empty.
            ArrayList logicalDevice = (parentStation != null) ? getLogicalID() : new ArrayList();
            string a = "";
            for (int i = 0; i < logicalDevice.Count; i++)
            {
                a = logicalDevice[i].ToString();
                param.DisplayList.Add(new ComboBoxRange(a));
            }

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Logical Device ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY3");

            param.RowColIndex = rowColIndexTable["REF3"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "REF3";
            Parameters.Add("REF3", param);

            //comments
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = String.Empty;

            param.RowColIndex = rowColIndexTable["Comments"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "Comments";
            param.Key = "Comments";
            Parameters.Add("Comments", param);
        }

        /// <summary>
        /// Saves a profile row. When modifying a row that already has mapped rows, a data type
        /// change that would alter the basic type is refused with an exception before anything is
        /// written. A new row gets a key and is appended to the parent's children.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter p = (Parameter)Parameters["GPC"];
            if ((isModify && MappedRows.Count > 0) && (this.BasicType != DLMSSlaveRowDataType.GetBasicType(p.XmlInnerText)))
            {
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }
            // Key numbers are refreshed on every save, so REF1 and REF2 follow the current OBIS,
            // GPC and ATMID values.
            fillKeyParameters();

            // BasicType is updated only after the check above, which compares the new type against
            // the old one.
            this.BasicType = DLMSSlaveRowDataType.GetBasicType(p.XmlInnerText);
            if (!isModify)
            {
                string mParentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);

                // The key combines element type, protocol and the device ID taken from the
                // parent's key; it is created only once, on the first save.
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, mParentDeviceID);

                Parent = parent;

                parent.ChildList.Add(this);
            }
            // Row number and name are refreshed on modify too, so row 5 is named Row5 even after
            // renumbering.
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Saves a mapped row and claims its offset in the source row's offsetValTable, which holds
        /// one list of used offsets per station number. Requires the OFFSET cell, which exists only
        /// for rows built with a non-NULL basic type. Also requires OFFSET text that
        /// Convert.ToInt32 can parse.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter p = (Parameter)Parameters["GPC"];
            fillKeyParameters();
            this.BasicType = DLMSSlaveRowDataType.GetBasicType(p.XmlInnerText);

            Parameter p1 = (Parameter)Parameters["OFFSET"];
            int npoints;
            if (Parameters.Contains("NPOINTS"))
            {
                Parameter p2 = (Parameter)Parameters["NPOINTS"];
                npoints = Convert.ToInt32(p2.CellValue);
            }

            // v is the offset this row claims for its station.
            int v = Convert.ToInt32(p1.CellValue);

            // On modify the offset is rechecked and swapped for this row's earlier one.
            if (!isModify)
            {
                // Unlike the profile overload, row number and name are set only for a new row.
                // Registration with the parent and the source row happens before the duplicate
                // check, so it can be undone if the offset is taken.
                RowNumber = rowNo;
                string mParentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);

                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, mParentDeviceID);
                Name = "Row" + rowNo;
                Parent = parent;

                parent.ChildList.Add(this);
                // In this method mapFromRow is the parameter, which hides the field of the same
                // name.
                MapFrom = mapFromRow;
                if (!mapFromRow.MappedRows.Contains(this))
                {
                    mapFromRow.MappedRows.Add(this);
                    // The first mapping for a station creates its offset list; for example,
                    // station 3 with no entry gets a new list holding v.
                    if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                    {
                        List<Int32> li = new List<Int32>();
                        li.Add(v);
                        mapFromRow.offsetValTable.Add(stationNo, li);
                    }
                    else
                    {
                        List<Int32> li = new List<Int32>();

                        // Offsets must be unique per station within one source row. If another row
                        // on the same station already holds offset 2, this row is removed from the
                        // parent and from MappedRows, and the save throws.
                        if (mapFromRow.offsetValTable[stationNo].Contains(v))
                        {
                            parent.ChildList.Remove(this);
                            mapFromRow.MappedRows.Remove(this);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        li.Add(v);
                        // The offset is appended to the station's existing list.
                        mapFromRow.offsetValTable[stationNo].AddRange(li.ToArray());
                    }
                }
                else
                {
                    List<Int32> li = new List<Int32>();
                    // The row is already listed in MappedRows. The station entry is indexed
                    // directly, so it must already exist, and the same uniqueness rule applies.
                    if ((mapFromRow.offsetValTable[stationNo].Contains(v)))
                    {
                        parent.ChildList.Remove(this);
                        mapFromRow.MappedRows.Remove(this);
                        throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                    }
                    li.Add(v);
                    mapFromRow.offsetValTable[stationNo].AddRange(li.ToArray());
                }
                // Records what this row claimed, so a later modify save can move it.
                claimedOffsets = new List<int> { v };
            }
            else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
            {
                // Passes the offsets this row held, together with v and v + 1, to
                // MoveMappedOffsets, and keeps the returned list as this row's new claim.
                claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, v, v + 1);
            }
        }

        /// <summary>
        /// Applies an edit or a loaded value to one cell. Returns in changedParamList the other
        /// cells whose values, lists or enabled state were touched, so the grid can refresh them.
        /// Returns false only when SPO would equal OBIS, and leaves the cell unchanged in that
        /// case. In LOAD mode the stored values are kept while lists are rebuilt; MODIFY mode skips
        /// the attribute and data source rebuild.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            String oldValue = String.Empty;
            oldValue = param.CellValue;

            // The scaler profile OBIS may not repeat the row's own OBIS; an empty new value
            // disables the SPO cell.
            if (param.Key == "SPO")
            {
                Parameter objID = (Parameter)Parameters["OBIS"];

                if (objID.XmlInnerText == newXmlValue)
                {
                    MessageBox.Show(Resource.scalerprofileobisandobjectidentifiercantbeofthesamevalue, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (!String.IsNullOrEmpty(newXmlValue))
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                }
                else
                {
                    param.IsCellEnabled = false;
                }
                // OBIS is returned in the changed list whenever SPO is edited.
                changedParamList.Add(objID);
            }

            // Every accepted value, SPO included, is written here as display text plus XML value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            //update the list info
            List<Item> collection = getcollectionOBISCodeAndIC();
            //change obis depending on new value of data/output and also if gpc is changed
            if (((param.Key == "GPC") && (mode != UpdateType.LOAD)) || ((param.Key == "REF1") && (mode == UpdateType.LOAD)))
            {
                // Runs on a data type change, or on REF1 during LOAD, and rebuilds the OBIS and
                // SPO lists from station objects that fit the data type. During LOAD newXmlValue
                // belongs to REF1, so the GPC code is read from the stored cell instead, and the
                // old OBIS value is put back after the list is rebuilt.
                List<string> attributeValues = new List<string>();
                Parameter obisParam = (Parameter)Parameters["OBIS"];
                Parameter spoParam = (Parameter)Parameters["SPO"];

                //remember old lists and oldvalues
                oldValue = obisParam.XmlInnerText;

                //clear lists and set defaults
                obisParam.DisplayList.Clear();
                // An edit clears OBIS and SPO because the previous choice may not fit the new data
                // type; on LOAD the SPO value is left alone.
                obisParam.XmlInnerText = obisParam.CellValue = String.Empty;

                if (!(mode == UpdateType.LOAD))
                {
                    spoParam.DisplayList.Clear();
                    spoParam.XmlInnerText = spoParam.CellValue = String.Empty;
                }

                ArrayList displayList = new ArrayList();
                if (mode == UpdateType.LOAD)
                {
                    displayList = getOBISdisplayList(((Parameter)Parameters["GPC"]).XmlInnerText, collection);
                }
                else
                {
                    displayList = getOBISdisplayList(newXmlValue, collection);
                }

                // The same ComboBoxRange objects go into both lists, so OBIS and SPO offer
                // identical choices.
                foreach (object o in displayList)
                {
                    ComboBoxRange cbRange = (ComboBoxRange)o;
                    obisParam.DisplayList.Add(cbRange);
                    spoParam.DisplayList.Add(cbRange);
                }

                //get old values from saved xml
                if ((mode == UpdateType.LOAD) && (mode != UpdateType.MODIFY))
                {
                    obisParam.XmlInnerText = oldValue;
                    obisParam.CellValue = obisParam.GetDisplayValue(obisParam.XmlInnerText);
                }

                changedParamList.Add(obisParam);
                changedParamList.Add(spoParam);
            }

            //change attribute/method index depending on new value of data/output and also if gpc is changed
            if (((param.Key == "OBIS" || ((param.Key == "GPC") && (mode == UpdateType.LOAD)))) && (mode != UpdateType.MODIFY))
            {
                // Runs on an OBIS change, or on GPC during LOAD, outside MODIFY mode. Rebuilds the
                // attribute/method and data source lists from the interface class, status type and
                // data type of the chosen OBIS object.
                Parameter attParam = (Parameter)Parameters["ATMID"];
                Parameter dsParam = (Parameter)Parameters["DSRC"];
                Parameter spoParam = (Parameter)Parameters["SPO"];

                //remember old lists and oldvalues
                //clear lists and set defaults

                string attOldValue = attParam.XmlInnerText;

                attParam.DisplayList.Clear();
                attParam.XmlInnerText = attParam.CellValue = String.Empty;
                string dsOldValue = dsParam.XmlInnerText;
                dsParam.DisplayList.Clear();
                dsParam.XmlInnerText = dsParam.CellValue = String.Empty;

                String IC = String.Empty, status = String.Empty, dataType = String.Empty;

                //get IC of new value of data/output (or OBIS)
                foreach (Item i in collection)
                {
                    // The first object with a matching OBIS code wins; with no match IC stays
                    // empty and getAttributeMethod returns an empty list.
                    if (i.OBISCode == ((Parameter)Parameters["OBIS"]).XmlInnerText)
                    {
                        IC = i.ICLASS;
                        status = i.StatusType;
                        dataType = i.Type;
                        break;
                    }
                }

                // GPC is passed as its XML number, matching the string comparisons in
                // getAttributeMethod.
                ArrayList displayList = getAttributeMethod(IC, ((Parameter)Parameters["GPC"]).XmlInnerText, status, dataType);

                foreach (object o in displayList)
                {
                    ComboBoxRange cbRange = (ComboBoxRange)o;
                    attParam.DisplayList.Add(cbRange);
                }

                Parameter gpcParam = (Parameter)Parameters["GPC"];

                // Source rows of any other protocol get a single data source choice, DCU with
                // value 2, and the cell is locked.
                if ((this.mapFromRow.ProtocolType != ProtocolList.getProtocol("DLMSMaster")) && (this.mapFromRow.ProtocolType != ProtocolList.getProtocol("Zigbee_SEP_Master")))
                {
                    dsParam.DisplayList.Add(new ComboBoxRange("DCU", "2"));
                    dsParam.XmlInnerText = "2";
                    dsParam.CellValue = dsParam.GetDisplayValue(dsParam.XmlInnerText);
                    dsParam.IsCellEnabled = false;
                }
                else
                {
                    // A DLMS master or Zigbee SEP master source row whose DIAG cell is 1 gets the
                    // same fixed choice. Otherwise the choices depend on IC and on the data type's
                    // display text.
                    if (((Parameter)mapFromRow.Parameters["DIAG"]).XmlInnerText == "1")
                    {
                        dsParam.DisplayList.Add(new ComboBoxRange("DCU", "2"));
                        dsParam.XmlInnerText = "2";
                        dsParam.CellValue = dsParam.GetDisplayValue(dsParam.XmlInnerText);
                        dsParam.IsCellEnabled = false;
                    }
                    else
                    {
                        ArrayList displayList1 = getDataSourceDisplayList(IC, gpcParam.CellValue);
                        foreach (object o in displayList1)
                        {
                            ComboBoxRange cbRange = (ComboBoxRange)o;
                            dsParam.DisplayList.Add(cbRange);
                        }
                        dsParam.IsCellEnabled = true;
                    }
                }

                if ((mode == UpdateType.LOAD) && (mode != UpdateType.MODIFY))
                {
                    // On LOAD the saved attribute and data source values are restored over the
                    // rebuilt lists.
                    attParam.XmlInnerText = attOldValue;
                    dsParam.XmlInnerText = dsOldValue;
                    attParam.CellValue = attParam.GetDisplayValue(attParam.XmlInnerText);
                    dsParam.CellValue = dsParam.GetDisplayValue(dsParam.XmlInnerText);
                }

                if (mode != UpdateType.LOAD)
                {
                    // SPO follows the new OBIS only for user edits; on LOAD its saved value stays.
                    displaySPOList(param);
                }
                changedParamList.Add(spoParam);
                changedParamList.Add(dsParam);
                changedParamList.Add(attParam);
            }

            if ((param.Key == "OBIS") && (mode == UpdateType.MODIFY))
            {
                // In MODIFY mode an OBIS edit only locks SPO; its lists are not rebuilt.
                Parameter spoParam = (Parameter)Parameters["SPO"];
                spoParam.IsCellEnabled = false;
                changedParamList.Add(spoParam);
            }

            return true;
        }

        /// <summary>
        /// Packs the OBIS code into two 32-bit keys, one byte per field. REF1 is fields 1 to 4, so
        /// 1.0.1.8.0.255 gives (1&lt;&lt;24)|(0&lt;&lt;16)|(1&lt;&lt;8)|8 = 16777480. REF2 is the
        /// service type, fields 5 and 6, then ATMID: service 01, fields 0 and 255, and ATMID 2 give
        /// 0x0100FF02 = 16842498. OBIS text that does not split into six parts leaves both keys as
        /// they were.
        /// </summary>
        void fillKeyParameters()
        {
            Parameter p = (Parameter)Parameters["ATMID"];
            Parameter p1 = (Parameter)Parameters["REF1"];
            Parameter p2 = (Parameter)Parameters["REF2"];
            UInt32 int1 = 0;
            UInt32 int2 = 0;
            UInt32 ui = 0;

            Parameter pobis = (Parameter)Parameters["OBIS"];
            string[] obisCode = pobis.XmlInnerText.Split('.');
            if (obisCode.Length == 6) //sanity check
            {
                for (int i = 0; i < 4; i++)
                {
                    ui = Convert.ToUInt32(obisCode[i]);
                    int1 <<= 8;
                    int1 |= ui;

                }
                p1.XmlInnerText = Convert.ToString(int1);
                // An empty service type or a non-numeric ATMID makes Convert.ToUInt32 throw
                // FormatException, which propagates out of Save.
                ui = Convert.ToUInt32(getServiceType());
                int2 <<= 8;
                int2 |= ui;
                for (int i = 4; i < 6; i++)
                {
                    ui = Convert.ToUInt32(obisCode[i]);
                    int2 <<= 8;
                    int2 |= ui;
                }

                ui = Convert.ToUInt32(p.XmlInnerText);
                int2 <<= 8;
                int2 |= ui;
                p2.XmlInnerText = Convert.ToString(int2);
            }
        }

        /// <summary>
        /// Derives the service type from display texts, not XML codes. An ATMID label containing
        /// Attribute gives 01 when the GPC label contains Input, and 02 when it contains Output; a
        /// label containing Method gives 03. Any other combination returns an empty string.
        /// Attribute is tested first, so a label holding both words counts as an attribute.
        /// </summary>
        string getServiceType()
        {
            string st = String.Empty;
            Parameter gpc = (Parameter)Parameters["GPC"];
            Parameter atm = (Parameter)Parameters["ATMID"];
            if (atm.CellValue.Contains("Attribute"))
            {
                if (gpc.CellValue.Contains("Input"))
                {
                    st = "01";
                }
                else if (gpc.CellValue.Contains("Output"))
                {
                    st = "02";
                }
            }
            else if (atm.CellValue.Contains("Method"))
            {
                st = "03";
            }
            return st;
        }

        /// <summary>
        /// Lists the attribute and method choices for an interface class, each as a label plus the
        /// number stored in ATMID. GPC and dataType are compared as XML code strings, and the value
        /// gates for classes 4 and 5 use the same data type sets as getOBISdisplayList. Method
        /// entries are stored under their own numbers, such as Reset(Method-1) as 10 for class 5
        /// and 9 for class 7. An unlisted IC yields an empty list.
        /// </summary>
        ArrayList getAttributeMethod(String IC, String GPC, String status, String dataType)
        {
            ArrayList displayList = new ArrayList();

            if (IC == "1")//data object
            { //1-data
                displayList.Add(new ComboBoxRange("Value(Attribute-2)", "2"));
            }
            else if (IC == "3")//register
            { //3- register
                displayList.Add(new ComboBoxRange("Value(Attribute-2)", "2"));

                if (GPC == "7") //SPO
                {
                    displayList.Add(new ComboBoxRange("ScalerUnit(Attribute-3)", "3"));
                }

            }
            else if (IC == "4")//extended register
            {//4-extended register
                // Value is offered only when the object's data type fits the GPC group, for
                // example GPC 1 with data type 3, GPC 3 with data type 5, or GPC 5 with data type
                // 9.
                if (((((GPC == "1") || (GPC == "2"))) && ((dataType == "3"))) || (((GPC == "3") || (GPC == "4")) && ((dataType == "5") || (dataType == "6") || (dataType == "7") || (dataType == "13") || (dataType == "15") || (dataType == "16") || (dataType == "17") || (dataType == "18") || (dataType == "20") || (dataType == "21") || (dataType == "22") || (dataType == "23") || (dataType == "24"))) || ((GPC == "5" || GPC == "6") && ((dataType == "9") || (dataType == "10") || (dataType == "4") || (dataType == "25") || (dataType == "26") || (dataType == "27"))))
                    displayList.Add(new ComboBoxRange("Value(Attribute-2)", "2"));
                if (GPC == "5" || GPC == "6") //SPO where LP data or LP input state
                {
                    displayList.Add(new ComboBoxRange("CaptureTime(Attribute-5)", "5"));
                }

                if (GPC == "7") //SPO
                {
                    displayList.Add(new ComboBoxRange("ScalerUnit(Attribute-3)", "3"));
                }

                // For GPC 3 or 4 on an object with one of these status types, a data type outside
                // the set clears the list, so Status is the only choice. Example: IC 4, GPC 3,
                // status 6 and data type 9 give just Status(Attribute-4); data type 5 gives Value
                // and Status.
                if ((GPC.Equals("3") || GPC.Equals("4")) && ((status == "6") || (status == "17") || (status == "18") || (status == "21")))
                {
                    if (!(dataType == "5") && !(dataType == "6") && !(dataType == "7") && !(dataType == "13") && !(dataType == "15") && !(dataType == "16") && !(dataType == "17") && !(dataType == "18") && !(dataType == "20") && !(dataType == "21") && !(dataType == "22") && !(dataType == "23") && !(dataType == "24") && !(status == String.Empty))
                    {
                        displayList.Clear();
                    }
                    displayList.Add(new ComboBoxRange("Status(Attribute-4)", "4"));
                }
            }
            else if (IC == "5")//demand register
            {//5-demand register

                // Example: IC 5, GPC 3, data type 5 and status 17 give Current average, Last
                // average, Period, Number of periods and Status(Attribute-5).
                if (((((GPC == "1") || (GPC == "2"))) && ((dataType == "3"))) || (((GPC == "3") || (GPC == "4")) && ((dataType == "5") || (dataType == "6") || (dataType == "7") || (dataType == "13") || (dataType == "15") || (dataType == "16") || (dataType == "17") || (dataType == "18") || (dataType == "20") || (dataType == "21") || (dataType == "22") || (dataType == "23") || (dataType == "24"))) || ((GPC == "5" || GPC == "6") && ((dataType == "9") || (dataType == "10") || (dataType == "4") || (dataType == "25") || (dataType == "26") || (dataType == "27"))))
                {
                    displayList.Add(new ComboBoxRange("Current average value(Attribute-2)", "2"));
                    displayList.Add(new ComboBoxRange("Last average value(Attribute-3)", "3"));
                }

                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    displayList.Add(new ComboBoxRange("Period(Attribute-8)", "8"));
                    displayList.Add(new ComboBoxRange("Number of periods(Attribute-9)", "9"));

                }

                if (GPC.Equals("4"))
                {
                    displayList.Add(new ComboBoxRange("Reset(Method-1)", "10"));
                    displayList.Add(new ComboBoxRange("Next period(Method-2)", "11"));
                }

                if (GPC.Equals("2"))
                {
                    displayList.Add(new ComboBoxRange("Reset(Method-1)", "10"));
                    displayList.Add(new ComboBoxRange("Next period(Method-2)", "11"));
                }
                
                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    // Here the clear applies for any non-empty status type and also drops the
                    // Period and Reset entries added above; Status is then added only for the
                    // listed status types.
                    if (!(dataType == "5") && !(dataType == "6") && !(dataType == "7") && !(dataType == "13") && !(dataType == "15") && !(dataType == "16") && !(dataType == "17") && !(dataType == "18") && !(dataType == "20") && !(dataType == "21") && !(dataType == "22") && !(dataType == "23") && !(dataType == "24") && !(status == String.Empty))
                    {
                        displayList.Clear();
                    }
                    if ((status == "6") || (status == "17") || (status == "18") || (status == "21"))
                        displayList.Add(new ComboBoxRange("Status(Attribute-5)", "5"));
                }

                if (GPC == "5" || GPC == "6") //SPO where LP data or LP input state
                {
                    displayList.Add(new ComboBoxRange("CaptureTime(Attribute-6)", "6"));
                    displayList.Add(new ComboBoxRange("StartTimeCurrent(Attribute-7)", "7"));
                }

                if (GPC == "7") //SPO
                {
                    displayList.Add(new ComboBoxRange("ScalerUnit(Attribute-4)", "4"));
                }

            }
            else if (IC == "7")//profile generic
            {//7-profile generic
                // Buffer is offered for every GPC; the other entries depend on the GPC code.
                displayList.Add(new ComboBoxRange("Buffer(Attribute-2)", "2"));
                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    displayList.Add(new ComboBoxRange("Capture Period(Attribute-4)", "4"));
                    displayList.Add(new ComboBoxRange("Sort Method(Attribute-5)", "5"));
                    displayList.Add(new ComboBoxRange("Entries In Use(Attribute-7)", "7"));
                    displayList.Add(new ComboBoxRange("Profile Entries(Attribute-8)", "8"));
                }

                if (GPC.Equals("2") || GPC.Equals("4"))
                {
                    displayList.Add(new ComboBoxRange("Reset(Method-1)", "9"));
                    displayList.Add(new ComboBoxRange("Capture(Method-2)", "10"));
                }

            }
            else if (IC == "8")//clock
            {//8-clock
                // Clock entries are split by GPC group; Time itself appears only for GPC 5 or 6.
                if (GPC == "3" || GPC == "4")
                {
                    displayList.Add(new ComboBoxRange("Time zone(Attribute-3)", "3"));
                    displayList.Add(new ComboBoxRange("Status(Attribute-4)", "4"));
                    displayList.Add(new ComboBoxRange("Day Light Deviation(Attribute-7)", "7"));

                }
                if (GPC == "5" || GPC == "6")
                {
                    displayList.Add(new ComboBoxRange("Time(Attribute-2)", "2"));
                    displayList.Add(new ComboBoxRange("Day Light Begin(Attribute-5)", "5"));
                    displayList.Add(new ComboBoxRange("Day Light End(Attribute-6)", "6"));
                }

                if (GPC.Equals("2") || GPC.Equals("4"))
                {
                    displayList.Add(new ComboBoxRange("Adjust to quarter(Method-1)", "10"));
                    displayList.Add(new ComboBoxRange("Adjust to measuring period(Method-2)", "11"));
                    displayList.Add(new ComboBoxRange("Adjust to minute(Method-3)", "12"));
                    displayList.Add(new ComboBoxRange("Adjust to present time(Method-4)", "13"));
                    displayList.Add(new ComboBoxRange("Shift time(Method-6)", "15"));
                }

                if (GPC == "2")
                {
                    displayList.Add(new ComboBoxRange("Day Light Enabled(Attribute-8)", "8"));
                }

                if (GPC == "3")
                {
                    displayList.Add(new ComboBoxRange("Clock Base(Attribute-9)", "9"));
                }
            }
            else if (IC == "9")//script table
            {//9-script table
                if (GPC == "7" || GPC == "8")
                {
                    displayList.Add(new ComboBoxRange("Scripts(Attribute-2)", "2"));
                }

                if (GPC == "4")
                {
                    displayList.Add(new ComboBoxRange("Execute(Method-1)", "3"));
                }
            }
            else if (IC == "15")//association LN
            {//associaton LN
                if (GPC == "7")
                {
                    displayList.Add(new ComboBoxRange("Associated Partners ID(Attribute-3)", "3"));
                    displayList.Add(new ComboBoxRange("Appplication Context Name(Attribute-4)", "4"));
                    displayList.Add(new ComboBoxRange("XDLMS Context Info(Attribute-5)", "5"));
                    displayList.Add(new ComboBoxRange("Authentication Mechanism(Attribute-6)", "6"));
                }

                if (GPC == "5" || GPC == "6")
                {
                    displayList.Add(new ComboBoxRange("Secret(Attribute-7)", "7"));
                }

                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    displayList.Add(new ComboBoxRange("Association Status(Attribute-8)", "8"));
                }

                if (GPC == "6")
                {
                    displayList.Add(new ComboBoxRange("Reply to HLS Authentication(Method-1)", "9"));
                    displayList.Add(new ComboBoxRange("Change HLS Secret(Method-2)", "10"));
                }
            }
            else if (IC == "20")//Activity calendar
            {//20-activity calendar
                if (GPC == "7" || GPC == "8")
                {
                    displayList.Add(new ComboBoxRange("Season Profile Active(Attribute-3)", "3"));
                    displayList.Add(new ComboBoxRange("Week Profile Active(Attribute-4)", "4"));
                    displayList.Add(new ComboBoxRange("Day Profile Active(Attribute-5)", "5"));
                    displayList.Add(new ComboBoxRange("Season Profile Passive(Attribute-7)", "7"));
                    displayList.Add(new ComboBoxRange("Week Profile Passive(Attribute-8)", "8"));
                    displayList.Add(new ComboBoxRange("Day Profile Passive(Attribute-9)", "9"));
                }

                if (GPC == "5")
                {
                    displayList.Add(new ComboBoxRange("Calender Name Active(Attribute-2)", "2"));
                    displayList.Add(new ComboBoxRange("Calender Name Passive(Attribute-6)", "6"));
                    displayList.Add(new ComboBoxRange("Activate Passive Calender Time(Attribute-10)", "10"));
                }

                if (GPC == "6")
                {
                    displayList.Add(new ComboBoxRange("Activate Passive Calender Time(Attribute-10)", "10"));
                }
                if (GPC == "4")
                {
                    displayList.Add(new ComboBoxRange("Activate Passive Calender(Method-1)", "11"));
                }
            }
            else if (IC == "21")//register monitor
            {//monitor
                if (GPC == "7" || GPC == "8")
                {
                    displayList.Add(new ComboBoxRange("Thresholds(Attribute-2)", "2"));
                    displayList.Add(new ComboBoxRange("Monitored Value(Attribute-3)", "3"));
                    displayList.Add(new ComboBoxRange("Actions(Attribute-4)", "4"));
                }
            }
            else if (IC == "22")//Single action schedule
            {//Single action schedule
                if (GPC == "7" || GPC == "8")
                {
                    displayList.Add(new ComboBoxRange("Execute Script(Attribute-2)", "2"));
                    displayList.Add(new ComboBoxRange("Execution Time(Attribute-4)", "4"));
                }

                if (GPC == "3" || GPC == "4")
                {
                    displayList.Add(new ComboBoxRange("Type(Attribute-3)", "3"));
                }
            }
            else if (IC == "70")//disconnect control
            {//disconnect control
                // Output state is offered for GPC 1 or 2; control state, control mode and the two
                // methods for GPC 3 or 4.
                if (GPC.Equals("1") || GPC.Equals("2"))
                {
                    displayList.Add(new ComboBoxRange("Output State(Attribute-2)", "2"));
                }

                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    displayList.Add(new ComboBoxRange("Control State(Attribute-3)", "3"));
                    displayList.Add(new ComboBoxRange("Control Mode(Attribute-4)", "4"));
                    displayList.Add(new ComboBoxRange("Remote Disconnect(Method-1)", "5"));
                    displayList.Add(new ComboBoxRange("Remote Reconnect(Method-2)", "6"));
                }

            }
            return displayList;
        }
        /// <summary>
        /// Snapshot of one station object's OBIS code, data type, interface class and status type,
        /// all as XML text, used to filter lists without repeated parameter lookups.
        /// </summary>
        private struct Item
        {
            public string OBISCode;
            public string Type;
            public string ICLASS;
            public string StatusType;
            public Item(string obisCode, string type, string iclass, string status)
            {
                this.OBISCode = obisCode;
                this.Type = type;
                this.ICLASS = iclass;
                this.StatusType = status;
            }
        }

        //create a collection with objid,datatype and IC to make things run faster
        private List<Item> getcollectionOBISCodeAndIC()
        {
            // Collects every object child of the station except interface class 17, and requires
            // parentStation. Each collected child must carry OBIS, DTYPE, ICLASS and STTYPE cells.
            // It is rebuilt on every ModifyParameter call, so the lists follow the station's
            // current objects.
            List<Item> collection = new List<Item>();
            foreach (GenericObject go in parentStation.ChildList)
            {
                if (go.ElementType == ElementType.Object)
                {
                    if (((Parameter)go.Parameters["ICLASS"]).XmlInnerText != "17")
                    {
                        Item addItem = new Item(((Parameter)go.Parameters["OBIS"]).XmlInnerText, ((Parameter)go.Parameters["DTYPE"]).XmlInnerText, ((Parameter)go.Parameters["ICLASS"]).XmlInnerText, ((Parameter)go.Parameters["STTYPE"]).XmlInnerText);
                        collection.Add(addItem);
                    }
                }
            }

            return collection;
        }

        private ArrayList getLogicalID()
        {
            // Reads the WPSVR value of each association child and drops duplicates while keeping
            // first-seen order; for example, 1, 2, 1 becomes 1, 2.
            ArrayList logicalID = new ArrayList();
            ArrayList newLogicalID = new ArrayList();
            foreach (GenericObject go in parentStation.ChildList)
            {
                if (go.ElementType == ElementType.Association)
                {
                    logicalID.Add(((Parameter)go.Parameters["WPSVR"]).XmlInnerText);
                }
            }
            foreach (string s in logicalID)
            {
                if (!newLogicalID.Contains(s))
                    newLogicalID.Add(s);
            }
            return newLogicalID;
        }
        /// <summary>
        /// GPC here is the data type's display text, not its code: any text containing Output
        /// allows only Meter. Otherwise interface class 7 adds HES to Meter and DCU, and every
        /// other class, clock included, gets Meter and DCU.
        /// </summary>
        ArrayList getDataSourceDisplayList(String IC, String GPC)
        {
            ArrayList displayList = new ArrayList();
            if (GPC.Contains("Output"))
            {
                displayList.Add(new ComboBoxRange("Meter", "1"));
            }
            else
            {
                if (IC == "7")//profile generic
                {//7-profile generic
                    displayList.Add(new ComboBoxRange("Meter", "1"));
                    displayList.Add(new ComboBoxRange("DCU", "2"));
                    displayList.Add(new ComboBoxRange("HES", "3"));
                }
                else if (IC == "8")//clock
                {//8-clock
                    displayList.Add(new ComboBoxRange("Meter", "1"));
                    displayList.Add(new ComboBoxRange("DCU", "2"));
                }
                else
                {
                    displayList.Add(new ComboBoxRange("Meter", "1"));
                    displayList.Add(new ComboBoxRange("DCU", "2"));
                }
            }
            return displayList;
        }

        /// <summary>
        /// Filters station objects by GPC code. Codes 1 or 2 take data type 3; 3 or 4 take the
        /// listed data types or any object whose status type is neither empty nor 0. Codes 5 or 6
        /// take classes 4, 5 and 8 or the listed data types; 7 or 8 take class 7 only. Any other
        /// code, including empty, gives an empty list. Order follows the station's children, and
        /// duplicate OBIS codes are not merged.
        /// </summary>
        ArrayList getOBISdisplayList(string gpc, List<Item> listItem)
        {
            ArrayList o1ObisList = new ArrayList();
            Item i;
            if (gpc == "1" || gpc == "2")
            {
                foreach (Item item in listItem)
                {
                    i = item;
                    if (i.Type == "3")
                        o1ObisList.Add(new ComboBoxRange(i.OBISCode.ToString()));
                }
            }
            else if (gpc == "3" || gpc == "4")
            {
                foreach (Item item in listItem)
                {
                    i = item;
                    if ((i.Type == "5") || (i.Type == "6") || (i.Type == "7") || (i.Type == "13") || (i.Type == "15") || (i.Type == "16") || (i.Type == "17") || (i.Type == "18") || (i.Type == "20") || (i.Type == "21") || (i.Type == "22") || (i.Type == "23") || (i.Type == "24"))
                    {
                        o1ObisList.Add(new ComboBoxRange(i.OBISCode.ToString()));
                    }
                    else if (i.StatusType != "0" && i.StatusType != String.Empty)
                    {
                        o1ObisList.Add(new ComboBoxRange(i.OBISCode.ToString()));
                    }
                }
            }
            else if (gpc == "5" || gpc == "6")
            {
                foreach (Item item in listItem)
                {
                    i = item;
                    if (i.ICLASS == "4" || i.ICLASS == "5")
                    {
                        o1ObisList.Add(new ComboBoxRange(i.OBISCode.ToString()));
                    }
                    else if (((i.Type == "9") || (i.Type == "10") || (i.Type == "4") || (i.Type == "25") || (i.Type == "26") || (i.Type == "27")) || (i.ICLASS == "8"))
                    {
                        o1ObisList.Add(new ComboBoxRange(i.OBISCode.ToString()));
                    }
                }
            }
            else if (gpc == "7" || gpc == "8")
            {
                foreach (Item item in listItem)
                {
                    i = item;
                    if (i.ICLASS == "7")
                        o1ObisList.Add(new ComboBoxRange(i.OBISCode.ToString()));
                }
            }
            return o1ObisList;
        }

        /// <summary>
        /// Sets the SPO cell for a mapped row. Only a DLMS master source row whose scaler profile
        /// OBIS is not 0.0.0.0.0.0 can yield a value or leave SPO editable; every other case clears
        /// and locks SPO.
        /// </summary>
        void displaySPOList(Parameter param)
        {
            bool b = true;
            Parameter spoParam = (Parameter)Parameters["SPO"];
            if (this.mapFromRow.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
            {
                if (((Parameter)mapFromRow.Parameters["SPO"]).XmlInnerText != "0.0.0.0.0.0")
                {
                    // Looks among the source row's profile-row siblings for the one whose OBIS
                    // equals the source's SPO, then for a slave row mapped from it on this same
                    // station. If one is found, that row's OBIS becomes this row's SPO and the
                    // cell is locked.
                    foreach (GenericObject go in mapFromRow.Parent.ChildList)
                    {
                        if (go.ElementType == ElementType.ProfileRow)
                        {
                            if (((Parameter)go.Parameters["OBIS"]).XmlInnerText == ((Parameter)mapFromRow.Parameters["SPO"]).XmlInnerText)
                            {
                                foreach (Row r in ((Row)go).MappedRows)
                                {
                                    if (r.ProtocolType == ProtocolList.getProtocol("DLMSSlave"))
                                    {
                                        if ((long)((DLMSSlaveRow)r).parentStation.StationNo == stationNo)
                                        {
                                            spoParam.CellValue = ((Parameter)r.Parameters["OBIS"]).XmlInnerText;
                                            spoParam.XmlInnerText = ((Parameter)r.Parameters["OBIS"]).XmlInnerText;
                                            spoParam.IsCellEnabled = false;
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // If no linked row was found, an OBIS edit with at most one choice falls
                    // through to the clear below. Otherwise SPO stays editable and takes the OBIS
                    // list when it has no entries of its own.
                    if ((param.Key == "OBIS") && (param.DisplayList.Count <= 1))
                    {
                        b = false;
                    }
                    else
                    {
                        spoParam.IsCellEnabled = true;
                        if ((spoParam.DisplayList.Count == 0) && (param.Key == "OBIS"))
                        {
                            spoParam.DisplayList = param.DisplayList;
                        }
                        return;
                    }
                }
                else
                {
                    b = false;
                }
            }
            else
            {
                b = false;
            }

            if (b)
            {
                spoParam.IsCellEnabled = true;
            }
            else
            {
                spoParam.DisplayList.Clear();
                spoParam.XmlInnerText = spoParam.CellValue = string.Empty;
                spoParam.IsCellEnabled = false;
            }
        }
        #endregion
    }
}
