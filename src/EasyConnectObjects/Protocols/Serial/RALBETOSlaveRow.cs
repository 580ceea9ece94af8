/*
 * Builds the parameter set for one mapped row of a RALBETO slave station and keeps that row's
 * claim on a run of points in a profile row. The constructor fills the column table first, because
 * InitializeParameters reads every parameter's column from it, and seeds OFFSET from the profile
 * row's NPOINTS and the given row number. Save checks that the offset range fits inside the
 * profile row, attaches the row to its parent on the first save, and records the claimed offsets
 * in the profile row's offsetValTable under this station's number, refusing any overlap. Later
 * saves move the claim. ModifyParameter length-checks the text fields before a new value is
 * stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Mapped row of an RALBETO slave station: each row takes a run of points from a profile row
    /// (mapFromRow) and gives the RALBETO text and the text for each of the four point states.
    /// </summary>
    class RALBETOSlaveRow:Row
    {
        #region Fields
        /// <summary>
        /// Row number passed to the constructor; a nonzero value sets the initial OFFSET as its
        /// distance from the profile row's RowNumber, while 0 lets getNextOffsetValue choose the
        /// offset.
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Maps each parameter key to its grid column; InitializeParameters looks up every key it
        /// adds, so a key missing here makes the lookup throw.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Profile row whose points this row maps; its NPOINTS sets the largest allowed offset, and
        /// Save also reads it.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset in the profile row, its NPOINTS minus 1; Save recomputes it, so a later
        /// change to the profile row's point count is seen.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent's station number, set only while OFFSET is built; it keys this station's entry in
        /// the profile row's offsetValTable and stays 0 when BasicType is NULL.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Offsets this row holds in the profile row's offsetValTable; null until a first save
        /// succeeds, and a modify moves offsets only once this is set.
        /// </summary>
        private List<int> claimedOffsets;
        #endregion 

        #region Constructor

        public RALBETOSlaveRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = ProtocolList.getProtocol("RALBETO_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("RALBETO_Slave");
            this.BasicType = basicType;
            this.IsProfileRow = false;
            this.ElementType = ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;

            // The column table must exist before InitializeParameters runs, since each parameter
            // reads its RowColIndex from it.
            InitRowColIndexTable();
            InitializeParameters();
        }


        #endregion

        #region Private Methods
        /// <summary>
        /// Reordering of fields in Row for displaying in the gridcell
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // Columns are numbered in insertion order, so with a NULL basic type OFFSET is absent
            // and NPOINTS takes column 1 instead of 2, shifting every later column down by one.
            int iNdx = 0;
            rowColIndexTable.Add("DT", iNdx++);//1
            if (this.BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", iNdx++);//2
            }
            rowColIndexTable.Add("NPOINTS", iNdx++);//3
            rowColIndexTable.Add("SMSTXT", iNdx++);//4
            rowColIndexTable.Add("ST0DESC", iNdx++);//5
            rowColIndexTable.Add("ST1DESC", iNdx++);//6
            rowColIndexTable.Add("ST2DESC", iNdx++);//7
            rowColIndexTable.Add("ST3DESC", iNdx++);//8
            rowColIndexTable.Add("FLAGEN", iNdx++);//9
            // GPC and STARTADD get -1 instead of a position in the running sequence, so they stay
            // out of the numbered columns.
            rowColIndexTable.Add("GPC", -1);//10

            rowColIndexTable.Add("STARTADD", -1);//11
        }
        #endregion
        #region Public Method
         public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "DT";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // GetRowDataTypeList yields Double Point only for DIGITAL_INPUT; for any other basic
            // type the list is empty, CellValue is left unset and the XML text copies that unset
            // value.
            param.DisplayList = RALBETOSlaveRowDataType.GetRowDataTypeList(this.BasicType);
            if (param.DisplayList.Count > 0) param.CellValue = ((ComboBoxRange)param.DisplayList[0]).displayText;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        
            param = new Parameter();
            param.Key = "STARTADD";
            // STARTADD starts at 1 and cannot be edited; the station's IsRowOverlapped writes the
            // actual start address into its XmlInnerText.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));//should be in sync with range as in XML file
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Starting Address(1 - 65535)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // OFFSET exists only when BasicType is not NULL; Save treats a missing OFFSET as
            // offset 0.
            if (this.BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                // Captured here so Save can key offsetValTable by the parent's station number.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                int num;
                // With a profile NPOINTS of 8, num becomes 7 and OFFSET accepts 0 to 7; a profile
                // row without NPOINTS allows only offset 0.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter mapFromParam = ((Parameter)mapFromRow.Parameters["NPOINTS"]);
                    num = Convert.ToInt32(mapFromParam.XmlInnerText);
                }
                else
                {
                    num = 1;
                }
                num--;
                this.maxOffsetValue = num;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, num));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // For example, mRowNum 12 against a profile RowNumber of 10 gives an offset of 2;
                // otherwise getNextOffsetValue supplies it from the profile row and the station
                // number.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else { param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo))); }
                // OFFSET is given no XmlIndex or XmlNodeName here, unlike the other parameters.
                param.RowColIndex = rowColIndexTable[param.Key];
                this.Parameters.Add(param.Key, param);
            }
      

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));//should be in sync with range as in XML file
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points (1 - 65535)";
            param.XmlInnerText = string.Empty;
            // NPOINTS starts empty; Save converts its CellValue to a number, so a row needs a
            // point count before it is saved or that conversion throws.
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SMSTXT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description of point required to include in RALBETO";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // The four state texts default to Intermediate, Off, On and Indeterminate for states 0
            // to 3, with the same text in cell and XML.
            param = new Parameter();
            param.Key = "ST0DESC";
            param.CellValue = "Intermediate";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description for State 0";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ST1DESC";
            param.CellValue = "Off";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description for State 1";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ST2DESC";
            param.CellValue = "On";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description for State 2";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "ST3DESC";
            param.CellValue = "Indeterminate";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description for State 3";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FLAGEN";
            // FLAGEN offers True and False, and both its cell and its XML start as the text False.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flag Information Enable";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // GPC has no header and is disabled; Save fills its XML value from the data type, so
            // it is never edited directly.
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

        }
        #endregion

        #region Overridden Methods
         /// <summary>
         /// Checks that offset plus point count stays inside the profile row, then, when the row
         /// is new, attaches it to its parent and claims its offsets in the profile row's
         /// offsetValTable for this station; a modify swaps its earlier offsets for the new range.
         /// </summary>
         public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
         {
             // The data type fixes both the GPC number and the basic type: for Double Point, GPC
             // becomes 1 and BasicType DIGITAL_INPUT, and any other text makes either lookup
             // throw.
             Parameter dTParam = (Parameter)this.Parameters["DT"];
             Parameter gPCParam = (Parameter)this.Parameters["GPC"];
             gPCParam.XmlInnerText = RALBETOSlaveRowDataType.GetGpcNumber(dTParam.XmlInnerText);
             this.BasicType = RALBETOSlaveRowDataType.GetBasicType(dTParam.XmlInnerText);
             Parameter offSetParam = (Parameter)this.Parameters["OFFSET"];
             Parameter npointsParam = (Parameter)this.Parameters["NPOINTS"];
             //StartingAddress is autoupdated,hence not checked here
             if (mapFromRow.Parameters.Contains("NPOINTS"))
             {
                 // Example: profile NPOINTS 8 gives 7; offset 5 with 3 points ends at 5 + 3 - 1 =
                 // 7 and passes, while 4 points end at 8 and throw the limit error.
                 maxOffsetValue = Convert.ToInt32(((Parameter)mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
             }
             Int32 offSetParamValue = offSetParam != null ? Convert.ToInt32(offSetParam.CellValue) : 0;
             if (((offSetParamValue + Convert.ToInt32(npointsParam.CellValue)) - 1) <= maxOffsetValue)
             {
                 // Offsets are claimed on first save; a modify checks the new range and swaps this
                 // row's earlier offsets for it in offsetValTable.
                 if (!isModify)
                 {
                     // Identity, parent link and MapFrom are set before the offset check; a clash
                     // below takes the row out of ChildList and MappedRows again before throwing.
                     this.RowNumber = rowNo;
                     this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, KeyGenerator.GetDeviceID(parent.Elementkey));
                     this.Name = "Row" + rowNo;
                     this.Parent = parent;
                     parent.ChildList.Add(this);
                     this.MapFrom = row; // To depict that current row is a MappedRow
                     if (!row.MappedRows.Contains(this))
                     {
                         row.MappedRows.Add(this);
                         // The first row mapped for this station stores its range as it is, e.g.
                         // offset 5 with 3 points gives [5, 6, 7].
                         if (!row.offsetValTable.ContainsKey(stationNo))
                         {

                             List<int> list = new List<int>();
                             for (int i = offSetParamValue; i < (Convert.ToInt32(npointsParam.CellValue) + offSetParamValue); i++)
                             {
                                 list.Add(i);
                             }
                             row.offsetValTable.Add(stationNo, list);
                         }
                         else
                         {
                             // Each offset in the new range is checked against those already
                             // claimed for this station; the list is appended only after the loop,
                             // so a clash leaves offsetValTable unchanged.
                             List<int> list = new List<int>();
                             for (int i = offSetParamValue; i < (Convert.ToInt32(npointsParam.CellValue) + offSetParamValue); i++)
                             {
                                 if (row.offsetValTable[stationNo].Contains(i))
                                 {
                                     parent.ChildList.Remove(this);
                                     row.MappedRows.Remove(this);
                                     throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);

                                 }
                                 list.Add(i);
                             }
                             row.offsetValTable[stationNo].AddRange(list);
                         }
                     }
                     else
                     {
                         // The row is already in MappedRows, so only the offset claim is added,
                         // with the same clash check.
                         List<int> list = new List<int>();
                         for (int i = offSetParamValue; i < (Convert.ToInt32(npointsParam.CellValue) + offSetParamValue); i++)
                         {
                             if (row.offsetValTable[stationNo].Contains(i))
                             {
                                 parent.ChildList.Remove(this);
                                 row.MappedRows.Remove(this);
                                 throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);

                             }
                             list.Add(i);
                         }
                         row.offsetValTable[stationNo].AddRange(list);
                     }
                     // Kept so that a later modify knows which offsets to release.
                     claimedOffsets = Enumerable.Range(offSetParamValue, Convert.ToInt32(npointsParam.CellValue)).ToList();
                 }
                 else if (claimedOffsets != null && row.offsetValTable.ContainsKey(stationNo))
                 {
                     // The earlier claim and the new range, from the offset up to but not
                     // including offset plus NPOINTS, go to the profile row's MoveMappedOffsets,
                     // and what it returns becomes the new claim.
                     claimedOffsets = row.MoveMappedOffsets(stationNo, claimedOffsets, offSetParamValue, (Convert.ToInt32(npointsParam.CellValue) + offSetParamValue));
                 }
             }
             else { throw new Exception(Resource.thenumberofpointsexceedsthelimit); }
         }
         public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
         {
             // Always returned empty, as no other parameter is changed.
             changedParamList = new List<Parameter>();
             // Non-short-circuit & is harmless here because both sides are bool. The 70-character
             // limit on the RALBETO text is skipped on LOAD.
             if (param.Key == "SMSTXT" & mode != UpdateType.LOAD)
             {
                 if (newXmlValue.Length > 70) { throw new Exception(Resource.maximumnumberofdigitspossiblefor + " " + param.HeaderText + " " + Resource.is1 + " 70"); }
             }
             // Each state description is held to 15 characters.
             if (param.Key == "ST0DESC" || param.Key == "ST1DESC" || param.Key == "ST2DESC" ||
                 param.Key == "ST3DESC" & mode != UpdateType.LOAD)
             {
                 if (newXmlValue.Length > 15) { throw new Exception(Resource.maximumnumberofdigitspossiblefor + " " + param.HeaderText + " " + Resource.is1 + " 15"); }

             }
             // Both values are stored only after the length checks pass; the cell gets
             // GetDisplayValue's rendering of the new XML value.
             param.CellValue = param.GetDisplayValue(newXmlValue);
             param.XmlInnerText = newXmlValue;
             return true;
         }
        #endregion
    }
}
