/*
 * Builds and saves the configuration rows of an IEC 103 slave table. A row built without a source
 * row is a profile row with no basic type. A row built from a source row is a mapped row that
 * takes a span of offsets inside that source row. The constructors set the row's identity, then
 * InitRowColIndexTable, then InitializeParameters, which reads the table the step before fills.
 * Save fills in the GPC, basic type, INDEX and CMASK values from the chosen ASDU text; the
 * mapped-row Save also checks the offset span and records it per station in the source row's
 * offsetValTable. ModifyParameter keeps dependent cells in step when ASDU or NPOINTS change, and
 * IEC103SlaveRowDataType maps ASDU names to GPC numbers, basic types and combo lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// One grid row of the IEC 103 slave table; BasicType decides whether the row has an OFFSET
    /// column and which ASDU choices it offers.
    /// </summary>
    class IEC103SlaveRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column. Keys given -1 (INDEX, CMASK, GPC) take no
        /// slot in this numbering.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Source row a mapped row takes its offsets from; the profile constructor leaves it null,
        /// so the mapped-row Save must not run on a profile row.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// mRowNum of 0 means the offset is asked for with getNextOffsetValue; maxOffsetValue is
        /// the highest offset allowed, the source row's NPOINTS minus one.
        /// </summary>
        int mRowNum = 0,maxOffsetValue;
        /// <summary>
        /// Set from the parent station only when InitializeParameters builds an OFFSET; it is the
        /// key into the source row's offsetValTable.
        /// </summary>
        int stationNo;
        /// <summary>
        /// Offsets this row recorded in the source row's table on its first save; on later saves it
        /// is handed to MoveMappedOffsets and replaced by the result.
        /// </summary>
        List<int> claimedOffsets;
        Station parentStation;

        /// <summary>
        /// Profile-row constructor: BasicType NULL gives no OFFSET column and an ASDU list from the
        /// parameterless GetRowDataTypeList.
        /// </summary>
        public IEC103SlaveRow(Station parent)
        {
            this.ProtocolType = ProtocolList.getProtocol("IEC_103_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("IEC_103_Slave");
            this.BasicType = BasicTypes.NULL;
            this.IsProfileRow = true;
            this.ElementType = ElementType.ProfileRow;
            this.parentStation = parent;
            // Must run before InitializeParameters, which looks up every key's RowColIndex in this
            // table.
            InitRowColIndexTable();
            InitializeParameters();

        }

        /// <summary>
        /// Mapped-row constructor. With a nonzero mapRowNum the offset is mapRowNum minus
        /// mapFrom.RowNumber, so a source at row 5 and mapRowNum 8 gives offset "3".
        /// </summary>
        public IEC103SlaveRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {

            this.ProtocolType = ProtocolList.getProtocol("IEC_103_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("IEC_103_Slave");
            // Set before InitRowColIndexTable and InitializeParameters, which both test BasicType
            // to decide whether OFFSET exists.
            this.BasicType = basicType;
            this.IsProfileRow = false;
            this.ElementType = GlobalData.ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Numbers the grid columns in order of insertion. Profile row: ASDU 0, FT 1, Start 2,
        /// RVAL240 3, NPOINTS 4, DESC 5. Mapped row: OFFSET takes 4 and pushes NPOINTS to 5 and
        /// DESC to 6.
        /// </summary>
        void InitRowColIndexTable()
        {

            this.rowColIndexTable = new Dictionary<string, int>();

            int i = 0;
            rowColIndexTable.Add("ASDU", i++);
            rowColIndexTable.Add("FT", i++);
            rowColIndexTable.Add("Start", i++);
            rowColIndexTable.Add("RVAL240", i++);
            rowColIndexTable.Add("INDEX", -1);
            // Only mapped rows carry an OFFSET column.
            if (this.BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", i++);
            }
            rowColIndexTable.Add("NPOINTS", i++);
            rowColIndexTable.Add("DESC", i++);
            rowColIndexTable.Add("CMASK", -1);
            rowColIndexTable.Add("GPC", -1);
        }
        /// <summary>
        /// Creates every parameter in a fixed order and adds it to Parameters by key. count numbers
        /// XmlIndex in creation order: ASDU 0, FT 1, Start 2, INDEX 3, NPOINTS 4, CMASK 5, DESC 6,
        /// GPC 7, RVAL240 8. OFFSET takes no XmlIndex, so this order differs from the grid column
        /// order.
        /// </summary>
        public override void InitializeParameters()
        {
            int count = 0;
            Parameter param;

            param = new Parameter();
            param.Key = "ASDU";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // A profile row offers only Write general commands; a mapped row offers the ASDU names
            // that match its basic type.
            param.DisplayList = (this.IsProfileRow) ? IEC103SlaveRowDataType.GetRowDataTypeList() : IEC103SlaveRowDataType.GetRowDataTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = string.Empty;
            // FT, Start, INDEX and NPOINTS carry "Type" attributes key1 to key4 in that order.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start of Information Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "INDEX";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 50));
            // Disabled because Save fills INDEX from the ASDU choice rather than from user input.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Index";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            if (this.BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                // The parent station number must be numeric text, or Convert.ToInt32 throws here.
                this.stationNo = Convert.ToInt32(this.parentStation.StationNo);
                var minLenoffset = 0;
                int maxLenoffset;
                // The allowed range is zero-based over the source row's points: NPOINTS "10" gives
                // 0..9. Without an NPOINTS key the range is 0..0. The source's NPOINTS text must
                // parse as an integer.
                if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    var nPointParam = ((Parameter)this.mapFromRow.Parameters["NPOINTS"]);
                    maxLenoffset = Convert.ToInt32(nPointParam.XmlInnerText);
                }
                else
                {
                    maxLenoffset = 1;
                }
                maxLenoffset--;

                this.maxOffsetValue = maxLenoffset;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(minLenoffset, maxLenoffset));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // Offset relative to the source row when a row number was given, otherwise the
                // next value getNextOffsetValue returns for this station.
                param.XmlInnerText = param.CellValue = (this.mRowNum != 0) ? Convert.ToString(this.mRowNum - this.mapFromRow.RowNumber) : Convert.ToString(this.getNextOffsetValue(this.mapFromRow, Convert.ToInt32(this.parentStation.StationNo)));
                param.RowColIndex = rowColIndexTable[param.Key];
                // OFFSET gets no XmlIndex or XmlNodeName, unlike the other parameters.
                this.Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Default range; ModifyParameter narrows it to 1..128 when a Measurands ASDU is
            // chosen.
            param.DisplayList.Add(new TextBoxRange(1, 256));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Information Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Save writes "1" (Cyclic) for Measurands ASDUs and "2" (GI) for all others.
            param.DisplayList.Add(new ComboBoxRange("Cyclic", "1"));
            param.DisplayList.Add(new ComboBoxRange("GI", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Mode";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Disabled with an empty header; Save fills its value from GetGpcNumber.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RVAL240";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The range spans 0 to 4294967295. The cell stays disabled until a Measurands ASDU
            // enables it in ModifyParameter or FillAutoMapObject.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Rated Value at 240% range (0 - 4294967295)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Save for a row with no source row. A row that already has mapped rows cannot switch to
        /// an ASDU of another basic type. For example, an ANALOG_INPUT row with mappings that is
        /// changed to Time Tagged Message (DIGITAL_INPUT) throws before anything is written.
        /// </summary>
        public override void Save( GenericObject parent, int rowNo, bool isModify )
        {
            if ( isModify && this.MappedRows.Count > 0 && this.BasicType != IEC103SlaveRowDataType.GetBasicType( ( ( Parameter ) this.Parameters[ "ASDU" ] ).XmlInnerText ) )
                throw new Exception( Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping );

            Parameter param = (Parameter)this.Parameters[ "ASDU" ];
            Parameter gpcParam = (Parameter)this.Parameters[ "GPC" ];
            Parameter cmaskParam = (Parameter)this.Parameters[ "CMASK" ];
            // GetGpcNumber and GetBasicType throw on any text outside the known names, an empty
            // ASDU included, so an ASDU must be chosen before saving.
            gpcParam.XmlInnerText = IEC103SlaveRowDataType.GetGpcNumber( param.XmlInnerText );
            this.BasicType = IEC103SlaveRowDataType.GetBasicType( param.XmlInnerText );

            // Measurands rows copy their NPOINTS text into INDEX; every other ASDU stores "0".
            if ( param.XmlInnerText == IEC103SlaveRowDataType.Measurands_I || param.XmlInnerText == IEC103SlaveRowDataType.Measurands_II )
            {
                ( ( Parameter ) this.Parameters[ "INDEX" ] ).XmlInnerText = ( ( Parameter ) this.Parameters[ "NPOINTS" ] ).XmlInnerText;
            }
            else
            {
                ( ( Parameter ) this.Parameters[ "INDEX" ] ).XmlInnerText = "0";
            }

            if ( param.XmlInnerText == IEC103SlaveRowDataType.Measurands_I || param.XmlInnerText == IEC103SlaveRowDataType.Measurands_II )
                cmaskParam.XmlInnerText = "1";
            else
                cmaskParam.XmlInnerText = "2";

            // The key is created and the row attached to its parent only on the first save; a
            // modify only renumbers.
            if ( !isModify )
            {
                string deviceId = KeyGenerator.GetDeviceID( parent.Elementkey );
                this.Elementkey = KeyGenerator.CreateKey( this.ElementType, this.ProtocolType, deviceId );
                this.Parent = parent;
                parent.ChildList.Add( this );
            }

            // Renumbered on every save, so row 3 becomes "Row3".
            this.RowNumber = rowNo;
            this.Name = ( "Row" + rowNo );
        }

        /// <summary>
        /// Save for a mapped row. It derives values from the ASDU like the other Save but has no
        /// basic-type guard, and it checks and records the row's offset span in the source row.
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            Parameter param = (Parameter)this.Parameters[ "ASDU" ];
            Parameter gpcParam = (Parameter)this.Parameters[ "GPC" ];
            Parameter cmaskParam = (Parameter)this.Parameters[ "CMASK" ];
            gpcParam.XmlInnerText = IEC103SlaveRowDataType.GetGpcNumber( param.XmlInnerText );
            this.BasicType = IEC103SlaveRowDataType.GetBasicType( param.XmlInnerText );
            if ( param.XmlInnerText == IEC103SlaveRowDataType.Measurands_I || param.XmlInnerText == IEC103SlaveRowDataType.Measurands_II )
            {
                ( ( Parameter ) this.Parameters[ "INDEX" ] ).XmlInnerText = ( ( Parameter ) this.Parameters[ "NPOINTS" ] ).XmlInnerText;
            }
            else
            {
                ( ( Parameter ) this.Parameters[ "INDEX" ] ).XmlInnerText = "0";
            }

            if ( param.XmlInnerText == IEC103SlaveRowDataType.Measurands_I || param.XmlInnerText == IEC103SlaveRowDataType.Measurands_II )
                cmaskParam.XmlInnerText = "1";
            else
                cmaskParam.XmlInnerText = "2";

            Parameter offsetParam = ( Parameter ) this.Parameters[ "OFFSET" ];
            Parameter npointParam = ( Parameter ) this.Parameters[ "NPOINTS" ];

            // Rereads the source's NPOINTS, so the limit follows any change made to the source
            // since this row was built.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                this.maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
                
                    // The offset and NPOINTS come from CellValue, not XmlInnerText, and must parse
                    // as integers.
                    int offset = Convert.ToInt32(offsetParam.CellValue);

            // The last occupied offset must not pass the limit. With maxOffsetValue 9, offset 7
            // and NPOINTS 4 give 10 and throw; offset 6 gives 9 and passes.
            if (offset + Convert.ToInt32(npointParam.CellValue) - 1 > this.maxOffsetValue)
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);

            // First save only: attach to the parent, link to the source row and claim the offsets.
            // The offsets go into the passed row's table, not mapFromRow's.
            if ( !isModify )
            {
                this.RowNumber = rowNo;
                string deviceId = KeyGenerator.GetDeviceID( parent.Elementkey );
                this.Elementkey = KeyGenerator.CreateKey( this.ElementType, this.ProtocolType, deviceId );
                this.Name = ( "Row" + rowNo );
                this.Parent = parent;
                parent.ChildList.Add( this );
                this.MapFrom = row;

                if ( !row.MappedRows.Contains( this ) )
                {
                    row.MappedRows.Add( this );
                    // The first mapping for this station records its whole span with no collision
                    // check.
                    if ( !row.offsetValTable.ContainsKey( stationNo ) )
                    {
                        var tempList = new List<int>();
                        for ( int i = offset; i < Convert.ToInt32( npointParam.CellValue ) + offset; i++ )
                        {
                            tempList.Add( i );
                        }
                        row.offsetValTable.Add( stationNo, tempList );
                    }
                    else
                    {
                        // Each offset in the span is checked against those the station already
                        // holds. On a clash the parent and MappedRows additions are undone before
                        // throwing, and the table stays as it was because AddRange runs only after
                        // the loop. With {0,1,2} taken, offset 2 with NPOINTS 3 clashes at 2.
                        var tempList = new List<int>();
                        for ( int i = offset; i < Convert.ToInt32( npointParam.CellValue ) + offset; i++ )
                        {
                            if ( row.offsetValTable[ stationNo ].Contains( i ) )
                            {
                                parent.ChildList.Remove( this );

                                row.MappedRows.Remove( this );

                                throw new Exception( Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue );
                            }
                            else
                            {
                                tempList.Add( i );
                            }
                        }
                        row.offsetValTable[ stationNo ].AddRange( tempList );
                    }
                }
                else
                {
                    // Same check when the row is already in MappedRows. This path needs
                    // offsetValTable to hold stationNo already, or the indexer throws.
                    var tempList = new List<int>();
                    for ( int i = offset; i < Convert.ToInt32( npointParam.CellValue ) + offset; i++ )
                    {
                        if ( row.offsetValTable[ stationNo ].Contains( i ) )
                        {
                            parent.ChildList.Remove( this );
                            row.MappedRows.Remove( this );
                            throw new Exception( Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue );
                        }
                        else
                        {
                            tempList.Add( i );
                        }
                    }
                    row.offsetValTable[ stationNo ].AddRange( tempList );
                }
                // Remembers the span, so offset 4 with NPOINTS 3 gives {4,5,6}.
                claimedOffsets = new List<int>();
                for ( int i = offset; i < Convert.ToInt32( npointParam.CellValue ) + offset; i++ )
                    claimedOffsets.Add(i);
            }
            else if (claimedOffsets != null && row.offsetValTable.ContainsKey(stationNo))
            {
                // On a modify, the old claim and the new bounds (start, and start plus NPOINTS as
                // an exclusive end, as in the loops above) go to MoveMappedOffsets, whose result
                // becomes the claim. This is skipped when this instance never made a first save or
                // the station has no entry.
                claimedOffsets = row.MoveMappedOffsets(stationNo, claimedOffsets, offset, Convert.ToInt32( npointParam.CellValue ) + offset);
            }

        }

        /// <summary>
        /// Writes the new value and adjusts dependent parameters, returning them in
        /// changedParamList so the caller can refresh them. It returns true on every path.
        /// </summary>
        public override bool ModifyParameter( Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode )
        {
            changedParamList = new List<Parameter>();

            if ( param.Key == "NPOINTS" )
            {
                // Acts only when a NAME parameter is present, since the lookup yields null
                // otherwise.
                Parameter nameParam = ( Parameter ) this.Parameters[ "NAME" ];
                if ( nameParam != null )
                {
                    nameParam.IsCellEnabled = true;

                    // On INSERT an empty name gets a default from generateDefLogicName.
                    if ( mode == UpdateType.INSERT )
                    {
                        if ( string.IsNullOrEmpty( nameParam.XmlInnerText ) )
                        {
                            nameParam.XmlInnerText = nameParam.CellValue = this.generateDefLogicName( this.parentStation );
                        }
                    }

                    // Outside LOAD and MODIFY, a named row turns empty old or new counts into "1"
                    // before updateLogicName gets them as integers. An empty old value and "4"
                    // give updateLogicName(name, 1, 4, station).
                    if ( mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty( nameParam.XmlInnerText ) )
                    {
                        if ( string.IsNullOrEmpty( param.XmlInnerText ) )
                            param.XmlInnerText = "1";

                        if ( string.IsNullOrEmpty( newXmlValue ) )
                            newXmlValue = "1";

                        string oldXmlValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue( newXmlValue );
                        param.XmlInnerText = newXmlValue;
                        nameParam.XmlInnerText = nameParam.CellValue = this.updateLogicName( nameParam.XmlInnerText, Convert.ToInt32( oldXmlValue ), Convert.ToInt32( newXmlValue ), this.parentStation );
                    }
                    changedParamList.Add( nameParam );
                }
            }

            // Runs for every key. For NPOINTS it repeats the write above, with newXmlValue
            // possibly already defaulted to "1".
            param.CellValue = param.GetDisplayValue( newXmlValue );
            param.XmlInnerText = newXmlValue;

            // A new ASDU resets the range of NPOINTS and the INDEX and RVAL240 cells, then
            // reconfigures them for Measurands.
            if ( param.Key == "ASDU" )
            {

                Parameter functionParam = ( Parameter ) this.Parameters[ "FT"];
                Parameter infoNoParam = ( Parameter ) this.Parameters[ "Start"];
                Parameter indexParam = ( Parameter ) this.Parameters[ "INDEX" ];
                Parameter indexRatedParam = ( Parameter ) this.Parameters[ "RVAL240" ];
                Parameter npointsParam = ( Parameter ) this.Parameters[ "NPOINTS" ];
                npointsParam.DisplayList.Clear();
                npointsParam.DisplayList.Add( new TextBoxRange( 1, 256 ) );

                // During LOAD the stored INDEX and RVAL240 values are kept; otherwise they are
                // cleared and disabled.
                if ( !( mode == UpdateType.LOAD ) )
                {
                    indexParam.CellValue = indexRatedParam.CellValue = string.Empty;
                    indexParam.XmlInnerText = indexRatedParam.XmlInnerText = string.Empty;
                    indexParam.IsCellEnabled = indexRatedParam.IsCellEnabled = false;
                }

                // Measurands ASDUs allow at most 128 points and enable RVAL240, which starts at
                // "0" except during LOAD.
                if ( newXmlValue == IEC103SlaveRowDataType.Measurands_I || newXmlValue == IEC103SlaveRowDataType.Measurands_II )
                {
                    npointsParam.DisplayList.Clear();
                    npointsParam.DisplayList.Add( new TextBoxRange( 1, 128 ) );
                    indexRatedParam.IsCellEnabled = true;
                    if ( !( mode == UpdateType.LOAD ) )
                    {
                        indexRatedParam.CellValue = indexRatedParam.XmlInnerText = "0";
                    }
                }


                // Only the dependent parameters are reported; the changed ASDU parameter itself is
                // not in the list.
                changedParamList.Add( indexParam );
                changedParamList.Add( indexRatedParam );
                changedParamList.Add( npointsParam );

            }
            // On LOAD an FT or Start value containing '-' keeps only the part before the first
            // '-', so "12-34" becomes "12".
            if ( mode == UpdateType.LOAD )
            {
                if ( param.Key == "FT" || param.Key == "Start" )
                {
                    if ( newXmlValue.Contains( "-" ) )
                    {
                        newXmlValue = newXmlValue.Split( '-' )[ 0 ];
                        param.CellValue = newXmlValue;
                        param.XmlInnerText = newXmlValue;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the ASDU, FT, Start and NPOINTS cells directly, bypassing ModifyParameter. For
        /// that reason NPOINTS keeps its current range, and INDEX, GPC and CMASK are left for Save
        /// to derive. RVAL240 is enabled and set to "0" only for Measurands.
        /// </summary>
        public override void FillAutoMapObject( string type, string nPoints, string startFirst, string startSec )
        {
            Parameter param = ( Parameter ) this.Parameters[ "ASDU" ];
            Parameter param1 = ( Parameter ) this.Parameters[ "FT" ];
            Parameter param2 = ( Parameter ) this.Parameters[ "Start" ];
            Parameter param3 = ( Parameter ) this.Parameters[ "RVAL240" ];
            Parameter param7 = ( Parameter ) this.Parameters[ "NPOINTS" ];
            param.XmlInnerText = param.CellValue = type;
            if ( type == IEC103SlaveRowDataType.Measurands_I || type == IEC103SlaveRowDataType.Measurands_II )
            {
                param3.IsCellEnabled = true;
                param3.XmlInnerText = param3.CellValue = "0";
            }
            param1.XmlInnerText = param1.CellValue = startFirst;
            param2.XmlInnerText = param2.CellValue = startSec;
            param7.XmlInnerText = param7.CellValue = nPoints;
        }

    }

    /// <summary>
    /// The ASDU names are the values stored in the ASDU parameter's XmlInnerText. Both switches
    /// compare them exactly, so any other spelling or case falls to their default branch.
    /// </summary>
    class IEC103SlaveRowDataType
    {
        /// <summary> Time Tagged Message</summary>
        internal const string TimeTaggedMessage = "Time Tagged Message";
        /// <summary> Time Tagged Message With Relative Time </summary>
        internal const string TimeTaggedMessageWithRT = "Time Tagged Message With Relative Time";
        /// <summary>Measurands I</summary>
        internal const string Measurands_I = "Measurands I";
        /// <summary>Time Tagged Measurands With Relative Time </summary>
        internal const string TimeTaggedMeasurandsWithRT = "Time Tagged Measurands With Relative Time";
        /// <summary>Measurands II</summary>
        internal const string Measurands_II = "Measurands II";
        /// <summary>Write general commands</summary>
        internal const string WriteGeneralCommands = "Write general commands";
        /// <summary>Generic Data</summary>
        internal const string GenericData = "Generic Data";


        /// <summary>
        /// Returns the GPC number as text, so Measurands II gives "6". The initial -1 is never
        /// returned because unknown names throw in the default branch.
        /// </summary>
        internal static string GetGpcNumber( string rowDataType )
        {
            int number = -1;
            switch ( rowDataType )
            {
                case TimeTaggedMessage: number = 1; break;
                case TimeTaggedMessageWithRT: number = 2; break;
                case Measurands_I: number = 3; break;
                case TimeTaggedMeasurandsWithRT: number = 4; break;
                case Measurands_II: number = 6; break;
                case WriteGeneralCommands: number = 7; break;
                case GenericData: number = 9; break;

                default:
                    throw new Exception(Resource.configured + "'" + rowDataType + "'" + Resource.valuein + " " + EasyConnect.GlobalData.ProtocolList.getProtocolName("IEC_103_Slave") + " " + Resource.isnotdefined);
            }
            return number.ToString();
        }

        /// <summary>
        /// Groups the ASDU names by basic type: the two message types are digital inputs, the three
        /// measurand types are analog inputs, commands are digital outputs and generic data is a
        /// string.
        /// </summary>
        internal static BasicTypes GetBasicType( string rowDataType )
        {
            BasicTypes basicType;
            switch ( rowDataType )
            {
                case TimeTaggedMessage:
                case TimeTaggedMessageWithRT: basicType = BasicTypes.DIGITAL_INPUT; break;

                case Measurands_I:
                case TimeTaggedMeasurandsWithRT:
                case Measurands_II: basicType = BasicTypes.ANALOG_INPUT; break;

                case WriteGeneralCommands: basicType = BasicTypes.DIGITAL_OUTPUT; break;

                case GenericData: basicType = BasicTypes.STRING; break;

                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + EasyConnect.GlobalData.ProtocolList.getProtocolName("IEC_103_Slave"));
            }
            return basicType;
        }


        /// <summary>
        /// Lists exactly the names GetBasicType maps back to the given type, so a mapped row can
        /// only pick an ASDU that keeps its basic type. Any other type, NULL included, gives an
        /// empty list.
        /// </summary>
        internal static ArrayList GetRowDataTypeList( BasicTypes basicType )
        {
            ArrayList list = new ArrayList();

            switch ( basicType )
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    list.Add( new ComboBoxRange( WriteGeneralCommands ) );
                    break;

                case BasicTypes.ANALOG_INPUT:
                    list.Add( new ComboBoxRange( Measurands_I ));
                    list.Add( new ComboBoxRange( TimeTaggedMeasurandsWithRT) );
                    list.Add( new ComboBoxRange( Measurands_II));
                    break;

                case BasicTypes.DIGITAL_INPUT:
                    list.Add( new ComboBoxRange( TimeTaggedMessage));
                    list.Add( new ComboBoxRange( TimeTaggedMessageWithRT));
                    break;

                case BasicTypes.STRING:
                    list.Add( new ComboBoxRange( GenericData));
                    break;
            }
            return list;
        }

        /// <summary>
        /// The profile row's ASDU list, holding only Write general commands.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList() { new ComboBoxRange( WriteGeneralCommands ) };
        }
    }
}
