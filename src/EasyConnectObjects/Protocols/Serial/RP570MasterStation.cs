/*
 * Defines the RP570 master-station element of the configuration tree. On construction it attaches
 * itself to its parent, builds a table of grid positions and then creates its station parameters,
 * each placed through that table. Edits to station parameters pass through ModifyParameter, which
 * turns the dependent clock-sync and interrogation cells on or off. Row methods validate point
 * rows: fillParameterValues derives point counts and fills blank fields, and the two
 * IsRowOverlapped overloads compare the address or bit spans of rows with the same object and
 * function type and throw on a clash. Further overrides supply a default row, combo-box lists for
 * spreadsheet import, auto-map groups and the copying of spreadsheet values into rows that are
 * already mapped.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Windows.Forms;

    using EasyConnect;
    using GlobalData;

    /// <summary>
    /// Station subclass with a fixed parameter set, grid layout and row validation. Its rows sit in
    /// the inherited ChildList next to any other children, which is why the row loops below filter
    /// by type before reading row parameters.
    /// </summary>
    internal class RP570MasterStation : Station
    {
        /// <summary>
        /// Serves as the key in rowColIndexTable, as the key in Parameters and as the header text
        /// of the heading entry. The three uses must stay the same string, or the lookups in
        /// InitializeParameters fail.
        /// </summary>
        private const string HeadingIntTimeSync = "Interrogation and Time Synchronization";

        #region RP570 Master Station
        /// <summary>
        /// Constructor for RP570 Master Station
        /// </summary>
        /// <param name="parent">The parent comes for this object comes from the HierarchyTree when the user uses
        /// the menu for a right click on the parent device element and is form NetworkElement.cs</param>
        public RP570MasterStation( GenericObject parent, uint stationNo )
        {
            // Element type and protocol are set before the key is built, because CreateKey takes
            // both of them as input.
            this.ElementType = ElementType.MasterStation;
            this.ProtocolType = ProtocolList.getProtocol( "RP570_Master" );
            this.ProtocolName = ProtocolList.getProtocolName( "RP570_Master" );

            // The device ID is taken from the parent's key, so the new key is built under the same
            // device as the parent element.
            string deviceID = KeyGenerator.GetDeviceID( parent.Elementkey );
            this.Elementkey = KeyGenerator.CreateKey( this.ElementType, this.ProtocolType, deviceID );

            // The station number gives both the default name (station 3 becomes "Node_3") and the
            // stored text of the NODENO parameter created later.
            this.StationNo = stationNo;
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            // The link is made in both directions inside the constructor, so callers receive a
            // station already listed among the parent's children and should not add it again.
            this.Parent = parent;
            parent.ChildList.Add( this );

            // The index table must exist before InitializeParameters runs. Every parameter reads
            // its RowColIndex from the table through the indexer, which throws if a key was never
            // added.
            this.InitRowColIndexTable();

            this.InitializeParameters();
        }
        #endregion

        /// <summary>
        /// Maps each parameter key to its grid row. Visible entries get consecutive positions 0 to
        /// 8 in insertion order, and the settings kept only in data get -1.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();

            // The counter is post-incremented on every Add, so the order of the calls alone
            // decides the positions. Inserting a line shifts every later visible entry down by
            // one.
            int i = 0;

            // RA group
            this.rowColIndexTable.Add( "RTU ADDRESS", i++ );
            // RTU ADDRESS has taken 0, and RTU TYPE takes 1.
            this.rowColIndexTable.Add( "RTU TYPE", i++ );

            // RA group ends

            // RB group
            this.rowColIndexTable.Add( RP570MasterStation.HeadingIntTimeSync, i++ );
            // After the heading at 2, the two poll periods take 3 and 4, the three clock-sync
            // entries take 5 to 7 and GITYPE takes 8.
            this.rowColIndexTable.Add( "RAPOLLPERIOD", i++ );
            this.rowColIndexTable.Add( "RBPOLLPERIOD", i++ );
            this.rowColIndexTable.Add( "CLOCKSYNCENABLE", i++ );
            this.rowColIndexTable.Add( "CLOCKSYNCTYPE", i++ );
            this.rowColIndexTable.Add( "CLOCKSYNCINT", i++ );
            this.rowColIndexTable.Add( "GITYPE", i++ );

            // RB group ends

            // row col indexes below for parameters not added in grid

            this.rowColIndexTable.Add( "NODENO", -1 );

            // NODENO above and the three entries here share -1, which keeps them out of the grid
            // but still lets InitializeParameters look them up. Dictionary.Add would throw on a
            // repeated key.
            this.rowColIndexTable.Add( "NSTATE", -1 );

            this.rowColIndexTable.Add( "RXPOLLPERIOD", -1 );

            this.rowColIndexTable.Add( "GIINTERVAL", -1 );
        }

        /// <summary>
        /// Initializes the Parameters for the RP570 Master station.
        /// </summary>
        public override void InitializeParameters()
        {
            // Each setting gets its own Parameter instance. The variable is reassigned to a fresh
            // object before each block, so no two entries in Parameters share an object.
            Parameter param = new Parameter();

            #region NODENO

            // NODENO shows an empty, locked cell, while its stored text is the station number.
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add( "Type", "NODENO" );
            // Row indexes come from the table built in the constructor, so a key missing from
            // InitRowColIndexTable fails right here.
            param.RowColIndex = this.rowColIndexTable[ "NODENO" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 0;
            // Across the twelve stored settings, XmlIndex runs from 0 to 11. The node names P1 to
            // P12 follow the same order and are always one higher than the index.
            param.XmlNodeName = "P1";

            param.Key = "NODENO";

            this.Parameters.Add( "NODENO", param );
            #endregion

            #region NSTATE

            param = new Parameter();

            // Node state is fixed at "1" in both cell and stored text, and the cell cannot be
            // edited.
            param.CellValue = "1";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add( "Type", "NSTATE" );
            param.RowColIndex = this.rowColIndexTable[ "NSTATE" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";

            param.Key = "NSTATE";

            this.Parameters.Add( "NSTATE", param );
            #endregion

            #region RTU Address

            param = new Parameter();

            param.CellValue = "1";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The text box accepts an RTU address from 1 to 255, and it starts at 1.
            param.DisplayList.Add( new TextBoxRange( 1, 255 ) );

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RTU Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add( "Type", "RTU ADDRESS" );
            param.RowColIndex = this.rowColIndexTable[ "RTU ADDRESS" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";

            param.Key = "RTU ADDRESS";

            this.Parameters.Add( "RTU ADDRESS", param );
            #endregion

            #region RTU Type

            param = new Parameter();

            // The three RTU type entries are each built from one string, and the stored text is
            // set to the same display text, here "RTU 211".
            param.CellValue = "RTU 211";

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add( new ComboBoxRange( "RTU 201" ) );
            param.DisplayList.Add( new ComboBoxRange( "RTU 211" ) );
            param.DisplayList.Add( new ComboBoxRange( "RTU 232" ) );

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RTU Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add( "Type", "RTU TYPE" );
            param.RowColIndex = this.rowColIndexTable[ "RTU TYPE" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";

            param.Key = "RTU TYPE";

            this.Parameters.Add( "RTU TYPE", param );
            #endregion

            #region RA Poll Period

            param = new Parameter();

            param.CellValue = "2000";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Both poll-period text boxes use the range 0 to 4294967296 and start at 2000.
            param.DisplayList.Add( new TextBoxRange( 0, 4294967296 ) );

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RA Poll Period";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add( "Type", "RAPOLLPERIOD" );
            param.RowColIndex = this.rowColIndexTable[ "RAPOLLPERIOD" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";

            param.Key = "RAPOLLPERIOD";

            this.Parameters.Add( "RAPOLLPERIOD", param );
            #endregion

            #region RB Poll Period

            param = new Parameter();

            param.CellValue = "2000";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add( new TextBoxRange( 0, 4294967296 ) );

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RB Poll Period";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add( "Type", "RBPOLLPERIOD" );
            param.RowColIndex = this.rowColIndexTable[ "RBPOLLPERIOD" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";

            param.Key = "RBPOLLPERIOD";

            this.Parameters.Add( "RBPOLLPERIOD", param );
            #endregion

            #region RX Poll Period

            param = new Parameter();

            // RX poll period starts at 0 and is locked. Its row index of -1 keeps it out of the
            // grid.
            param.CellValue = "0";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add( new TextBoxRange( 0, 4294967296 ) );

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RX Poll Period";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add( "Type", "RXPOLLPERIOD" );
            param.RowColIndex = this.rowColIndexTable[ "RXPOLLPERIOD" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";

            param.Key = "RXPOLLPERIOD";

            this.Parameters.Add( "RXPOLLPERIOD", param );
            #endregion

            #region CLOCKSYNCENABLE

            param = new Parameter();

            // Each combo entry pairs a label with a stored value. Here "Disable" is stored as "0",
            // and ModifyParameter later compares that stored value with "1".
            param.CellValue = "Disable";

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add( new ComboBoxRange( "Disable", "0" ) );
            param.DisplayList.Add( new ComboBoxRange( "Enable", "1" ) );

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Synchronization";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add( "Type", "CLOCKSYNCENABLE" );
            param.RowColIndex = this.rowColIndexTable[ "CLOCKSYNCENABLE" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";

            param.Key = "CLOCKSYNCENABLE";

            this.Parameters.Add( "CLOCKSYNCENABLE", param );
            #endregion

            #region CLOCKSYNCTYPE

            param = new Parameter();

            param.CellValue = "End of Init";

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add( new ComboBoxRange( "End of Init", "0" ) );
            param.DisplayList.Add( new ComboBoxRange( "Interval", "1" ) );

            // The type cell starts locked because clock sync starts disabled. ModifyParameter
            // unlocks it when CLOCKSYNCENABLE becomes "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Clock Synchronization Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add( "Type", "CLOCKSYNCTYPE" );
            param.RowColIndex = this.rowColIndexTable[ "CLOCKSYNCTYPE" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";

            param.Key = "CLOCKSYNCTYPE";

            this.Parameters.Add( "CLOCKSYNCTYPE", param );
            #endregion

            #region CLOCKSYNCINT

            param = new Parameter();

            param.CellValue = "1";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The interval accepts 0 to 71580 and starts at 1. It stays locked until clock sync is
            // enabled and its type is "1".
            param.DisplayList.Add( new TextBoxRange( 0, 71580 ) );

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Clock Synchronization Interval";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add( "Type", "CLOCKSYNCINT" );
            param.RowColIndex = this.rowColIndexTable[ "CLOCKSYNCINT" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";

            param.Key = "CLOCKSYNCINT";

            this.Parameters.Add( "CLOCKSYNCINT", param );
            #endregion

            #region GITYPE

            param = new Parameter();

            param.CellValue = "End of Init";

            param.DisplayControl = GridViewControlType.COMBOBOX;
            // GITYPE's list holds a single "End of Init" entry stored as "0". ModifyParameter
            // unlocks GIINTERVAL only for a stored value of "1".
            param.DisplayList.Add( new ComboBoxRange( "End of Init", "0" ) );

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add( "Type", "GITYPE" );
            param.RowColIndex = this.rowColIndexTable[ "GITYPE" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";

            param.Key = "GITYPE";

            this.Parameters.Add( "GITYPE", param );
            #endregion

            #region GIINTERVAL

            param = new Parameter();

            // GIINTERVAL starts at 0, is locked and has row index -1, so it sits outside the grid
            // like the other -1 entries.
            param.CellValue = "0";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add( new TextBoxRange( 0, 71580 ) );

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Interval";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add( "Type", "GIINTERVAL" );
            param.RowColIndex = this.rowColIndexTable[ "GIINTERVAL" ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";

            param.Key = "GIINTERVAL";

            // The class declares no Parameters member of its own, so base.Parameters and
            // this.Parameters name the same inherited collection.
            base.Parameters.Add( "GIINTERVAL", param );
            #endregion

            #region Interrogation and Time Sync

            // The heading entry takes grid row 2 and labels the poll and sync settings below it.
            // Unlike the twelve stored settings, it has no Type attribute, XmlIndex -1 and an
            // empty node name.
            param = new Parameter();

            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = RP570MasterStation.HeadingIntTimeSync;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[ RP570MasterStation.HeadingIntTimeSync ];

            // below attributes of the Parameter class are only used for saving and loading xml data
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;

            param.Key = RP570MasterStation.HeadingIntTimeSync;

            base.Parameters.Add( RP570MasterStation.HeadingIntTimeSync, param );
            #endregion
        }

        /// <summary>Modifies the parameter.
        /// Note: will enable some parameters</summary>
        /// <param name="param">The param.</param>
        /// <param name="newXmlValue">The new value.</param>
        /// <param name="changedParamList">out param:may contains list of to-be modified parameters</param>
        public override bool ModifyParameter( Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode )
        {
            // The output list is always created. It stays empty unless a dependent cell changes,
            // so callers can iterate it without a null check.
            changedParamList = new List<Parameter>();

            // Cell text is derived from the new stored value through the parameter's own lookup,
            // so the grid text and the stored text change together.
            param.CellValue = param.GetDisplayValue( newXmlValue );
            param.XmlInnerText = newXmlValue;

            Parameter newParam;
            // Enabling clock sync unlocks the type cell. The interval cell then follows the type's
            // current stored value, so with type "0" (End of Init) it stays locked. Disabling
            // clock sync locks both cells.
            if (param.Key == "CLOCKSYNCENABLE")
            {
                newParam = this.Parameters[ "CLOCKSYNCTYPE" ] as Parameter;
                Parameter newParam2 = this.Parameters[ "CLOCKSYNCINT" ] as Parameter;
                newParam.IsCellEnabled = newXmlValue == "1" ? true : false;

                if (newParam.IsCellEnabled)
                {
                    newParam2.IsCellEnabled = ( ( newParam.XmlInnerText == "1" ) ? true : false );
                }
                else
                {
                    newParam2.IsCellEnabled = false;
                }

                // Both dependent cells are reported even when their enabled state did not change,
                // so the caller can refresh both.
                changedParamList.Add( newParam );
                changedParamList.Add( newParam2 );
            }

            // These checks are separate ifs rather than else-ifs. A parameter has only one key, so
            // at most one block runs per call.
            if ( param.Key == "CLOCKSYNCTYPE" )
            {
                newParam = this.Parameters[ "CLOCKSYNCINT" ] as Parameter;
                newParam.IsCellEnabled = newXmlValue == "1" ? true : false;

                changedParamList.Add( newParam );
            }

            // GIINTERVAL is unlocked only when the new GITYPE value is "1" and is locked for any
            // other value, including the only listed value "0".
            if ( param.Key == "GITYPE" )
            {
                newParam = this.Parameters[ "GIINTERVAL" ] as Parameter;
                newParam.IsCellEnabled = newXmlValue == "1" ? true : false;

                changedParamList.Add( newParam );
            }
            // The result is true for every input. The method reports no validation failure itself.
            return true;
        }

        /// <summary>Adds the row to the protocol station.</summary>
        public override List<Row> AddDefaultRows()
        {
            // One row is created, saved under the number returned by base.GetNextRowNo and then
            // returned. The list therefore always holds exactly one row.
            List<Row> rows = new List<Row>();

            Row row = new RP570MasterRow( this, true, true );
            row.Save( this, base.GetNextRowNo( true ), false );
            rows.Add( row );

            return rows;
        }

        /// <summary>
        /// Determines whether a row is overlapped.
        /// </summary>
        /// <param name="row">The row to check.</param>
        /// <param name="overlapWith">The overlapped row.</param>
        /// <returns>
        /// 	<c>false</c> if the row is not overlapped; an overlap throws an exception.
        /// </returns>
        public override bool IsRowOverlapped( Row row, out Row overlapWith )
        {
            // The out value is set to null first. It is assigned only just before an exception is
            // thrown, so a normal return always leaves it null.
            overlapWith = null;

            // The row is checked and defaulted first. fillParameterValues may throw for an
            // inconsistent bit span, and it fills empty start, stop, select and index fields
            // before the conversions below read them.
            this.fillParameterValues( row );

            // parameters to be checked
            Parameter _parameterOt = row.Parameters[ "OT" ] as Parameter;                    // ObjectType
            Parameter _parameterFt = row.Parameters[ "FT" ] as Parameter;                    // FunctionType
            Parameter _parameterBoi = row.Parameters[ "BOINUM" ] as Parameter;               // BaseObjectIndex
            Parameter _parameterStartBit = row.Parameters[ "STARTBIT" ] as Parameter;        // StartBit
            Parameter _parameterStopBit = row.Parameters[ "STOPBIT" ] as Parameter;          // Stop Bit
            Parameter _parameterNoOfObject = row.Parameters[ "NOBJECTS" ] as Parameter;      // No of Objects

            // Also to be checked is the validity of the range precisely the maxRange for the object specified
            TextBoxRange boiRange = (TextBoxRange)_parameterBoi.DisplayList[ 0 ];
            // The first DisplayList entry of BOINUM supplies the bounds, and only the upper end is
            // compared. For example, BOINUM 250 with 10 objects spans 250..259 and throws if the
            // maximum is 255.
            long boi = Convert.ToInt64( _parameterBoi.XmlInnerText );
            long toBoi = boi + Convert.ToInt64( _parameterNoOfObject.XmlInnerText ) - 1;
            // The other row's bounds start at -1. These four variables live outside the loop, so a
            // branch below that assigns nothing leaves whatever an earlier item or this initial
            // step put in them.
            long toBoi2 = -1;
            long currnetRowStopBit = -1;

            if ( toBoi > boiRange.maxRange )
            {
                throw new Exception( Resource.theselectedrange + ' ' + boi + " - " + toBoi + ' ' + Resource.exceedstherangeofaddress + ' ' + boiRange.minRange + " - " + boiRange.maxRange );
            }

            // Every sibling row other than the one being checked is compared. A clash with any one
            // of them ends the method with an exception.
            foreach ( GenericObject item in this.ChildList )
            {
                // Since only 2 levels of rows supported/required so no need to recurse
                if ( !( item is Row ) || item == row )
                {
                    continue;
                }

                Parameter _parameterOt1 = item.Parameters[ "OT" ] as Parameter;
                Parameter _parameterFt1 = item.Parameters[ "FT" ] as Parameter;
                Parameter _parameterBoi1 = item.Parameters[ "BOINUM" ] as Parameter;
                Parameter _parameterStartBit1 = item.Parameters[ "STARTBIT" ] as Parameter;
                Parameter _parameterStopBit1 = item.Parameters[ "STOPBIT" ] as Parameter;
                Parameter _parameterNoOfObject1 = item.Parameters[ "NOBJECTS" ] as Parameter;

                // Single and double indications first test whether the two rows' object spans
                // meet, and only then compare start and stop bits. For example, two rows on
                // objects 1..2 with bits 0..7 and 8..15 meet on objects but not on bits, so they
                // do not clash.
                if ( ( _parameterOt1.XmlInnerText == "Single Indication" && _parameterOt.XmlInnerText == "Single Indication" ) ||
                        ( _parameterOt1.XmlInnerText == "Double Indication" && _parameterOt.XmlInnerText == "Double Indication" ) )
                {
                    int boi1 = Convert.ToInt32( _parameterBoi1.XmlInnerText );
                    int toBoi1 = boi1 + Convert.ToInt32( _parameterNoOfObject1.XmlInnerText ) - 1;

                    int boi3 = Convert.ToInt32( _parameterBoi.XmlInnerText );
                    int toBoi3 = boi3 + Convert.ToInt32( _parameterNoOfObject.XmlInnerText ) - 1;

                    if ( ( boi1 >= boi3 && boi1 <= toBoi3 ) || ( toBoi1 >= boi3 && toBoi1 <= toBoi3 ) ||
                            ( boi3 >= boi1 && boi3 <= toBoi1 ) || ( toBoi3 >= boi1 && toBoi3 <= toBoi1 ) )
                    {
                        // if fails to enter the above if statement then the range is not overlapped
                        // check further for bit overlapping
                        boi = Convert.ToInt32( _parameterStartBit.XmlInnerText );
                        // Inside this branch boi and toBoi now hold bit numbers rather than object
                        // indexes, and later items in the loop see these values.
                        toBoi = Convert.ToInt32( _parameterStopBit.XmlInnerText );

                        toBoi2 = Convert.ToInt64( _parameterStartBit1.XmlInnerText );
                        currnetRowStopBit = Convert.ToInt64( _parameterStopBit1.XmlInnerText );
                    }
                }
                else
                {
                    // Plain object types compare base-index spans. For example, BOINUM 5 with 4
                    // objects covers 5..8, which meets another row covering 8..12.
                    if (   ( _parameterOt1.XmlInnerText == "Analog Input" && _parameterOt.XmlInnerText == "Analog Input" ) ||
                            ( _parameterOt1.XmlInnerText == "Digital Input" && _parameterOt.XmlInnerText == "Digital Input" ) ||
                            ( _parameterOt1.XmlInnerText == "Pulse Counter" && _parameterOt.XmlInnerText == "Pulse Counter" ) ||
                            ( _parameterOt1.XmlInnerText == "Single Commands" && _parameterOt.XmlInnerText == "Single Commands" ) ||
                            ( _parameterOt1.XmlInnerText == "Double Commands" && _parameterOt.XmlInnerText == "Double Commands" ) ||
                            ( _parameterOt1.XmlInnerText == "Digital Output" && _parameterOt.XmlInnerText == "Digital Output" ) ||
                            ( _parameterOt1.XmlInnerText == "Analog Output" && _parameterOt.XmlInnerText == "Analog Output" ) )
                    {
                        boi = Convert.ToInt32( _parameterBoi.XmlInnerText );
                        toBoi = boi + Convert.ToInt32( _parameterNoOfObject.XmlInnerText ) - 1;

                        toBoi2 = Convert.ToInt64( _parameterBoi1.XmlInnerText );
                        currnetRowStopBit = toBoi2 + Convert.ToInt32( _parameterNoOfObject1.XmlInnerText ) - 1;
                    }
                    else if ( _parameterOt1.XmlInnerText == "Status Indication" && _parameterOt.XmlInnerText == "Status Indication" )
                    {
                        // TSTA rows are compared by a flat bit position with 16 positions per
                        // object. BOINUM 2, 1 object, bits 0..15 maps to 16..31, and BOINUM 1,
                        // bits 8..15 maps to 8..15, so these two do not meet.
                        if ( _parameterFt1.XmlInnerText == "Terminal Status - TSTA" && _parameterFt.XmlInnerText == "Terminal Status - TSTA" )
                        {
                            boi = ( 16 * ( Convert.ToInt32( _parameterBoi.XmlInnerText ) - 1 ) ) + Convert.ToInt32( _parameterStartBit.XmlInnerText );
                            toBoi = ( 16 * ( ( Convert.ToInt32( _parameterBoi.XmlInnerText ) ) + Convert.ToInt32( _parameterNoOfObject.XmlInnerText ) - 2 ) ) + Convert.ToInt32( _parameterStopBit.XmlInnerText );

                            toBoi2 = ( 16 * ( Convert.ToInt64( _parameterBoi1.XmlInnerText ) - 1 ) ) + Convert.ToInt64( _parameterStartBit1.XmlInnerText );
                            currnetRowStopBit = ( 16 * ( ( Convert.ToInt64( _parameterBoi1.XmlInnerText ) ) + Convert.ToInt32( _parameterNoOfObject1.XmlInnerText ) - 2 ) ) + Convert.ToInt64( _parameterStopBit1.XmlInnerText );
                        }
                        else if ( _parameterFt1.XmlInnerText == "Terminal Event - TEV" && _parameterFt.XmlInnerText == "Terminal Event - TEV" ||
                                    _parameterFt1.XmlInnerText == "Memory Contents - MCM" && _parameterFt.XmlInnerText == "Memory Contents - MCM" ||
                                    _parameterFt1.XmlInnerText == "Event Record-Fault Distance - ERMFD" && _parameterFt.XmlInnerText == "Event Record-Fault Distance - ERMFD" )
                        {
                            // Terminal event, memory-content and fault-distance rows compare
                            // base-index spans like the plain object types.
                            boi = Convert.ToInt32( _parameterBoi.XmlInnerText );
                            toBoi = boi + Convert.ToInt32( _parameterNoOfObject.XmlInnerText ) - 1;

                            toBoi2 = Convert.ToInt64( _parameterBoi1.XmlInnerText );
                            currnetRowStopBit = toBoi2 + Convert.ToInt32( _parameterNoOfObject1.XmlInnerText ) - 1;
                        }
                        else if ( _parameterFt1.XmlInnerText == "System Message - SYSM" && _parameterFt.XmlInnerText == "System Message - SYSM" )
                        {
                            // For SYSM the current row's span shrinks to its end value and the
                            // other row's span becomes the single value 1. The test below then
                            // reports a clash exactly when toBoi, as last set, equals 1.
                            boi = toBoi;
                            toBoi2 = currnetRowStopBit = 1;
                        }
                    }
                }

                // The four tests together detect any overlap of the closed spans [boi, toBoi] and
                // [toBoi2, currnetRowStopBit]. For example, 3..5 and 5..9 meet because toBoi = 5
                // lies in the second span.
                if ( ( boi >= toBoi2 && boi <= currnetRowStopBit ) || ( toBoi >= toBoi2 && toBoi <= currnetRowStopBit ) ||
                        ( toBoi2 >= boi && toBoi2 <= toBoi ) || ( currnetRowStopBit >= boi && currnetRowStopBit <= toBoi ) )
                {
                    overlapWith = item as Row;
                    // The message depends on which side is a profile row: a profile row against a
                    // mapping, a mapping against a named profile, or a generic message when both
                    // rows are of the same kind.
                    if( row.IsProfileRow && !overlapWith.IsProfileRow )
                    {
                        throw new Exception( Resource.theselectedrangeisalreadyconfiguredinthe + " " + this.ProtocolName + " " + this.displayName + " " + Resource.mapping );
                    }
                    else if( !row.IsProfileRow && overlapWith.IsProfileRow )
                    {
                        throw new Exception( Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + item.Name + " " + Resource.of + " " + this.displayName + " " + this.ProtocolName + "." );
                    }
                    else
                    {
                        throw new Exception( Resource.theselectedrangeisalreadyconfigured );
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Derives NPOINTS from the bit span and object count, enforces the bit rules for
        /// indications and replaces empty fields with defaults. Only XmlInnerText is changed, so
        /// cell text keeps its earlier value.
        /// </summary>
        private void fillParameterValues( Row row )
        {
            // parameters to be checked
            Parameter _parameterOt = row.Parameters[ "OT" ] as Parameter;                    // ObjectType
            Parameter _parameterFt = row.Parameters[ "FT" ] as Parameter;                    // FunctionType
            Parameter _parameterBoi = row.Parameters[ "BOINUM" ] as Parameter;               // BaseObjectIndex
            Parameter _parameterStartBit = row.Parameters[ "STARTBIT" ] as Parameter;        // StartBit
            Parameter _parameterStopBit = row.Parameters[ "STOPBIT" ] as Parameter;          // Stop Bit
            Parameter _parameterNoOfObject = row.Parameters[ "NOBJECTS" ] as Parameter;      // No of Objects
            Parameter _parameterNoOfPoints = row.Parameters[ "NPOINTS" ] as Parameter;       // No of Points
            Parameter _parameterSelReq = row.Parameters[ "SELREQ" ] as Parameter;            // Select Required

            if ( _parameterOt.XmlInnerText == "Single Indication" )
            {
                // For a single indication, points = (stop - start + 1) * objects. For example,
                // bits 0..7 on 2 objects give 16 points.
                _parameterNoOfPoints.XmlInnerText = Convert.ToString( ( Convert.ToInt32( _parameterStopBit.XmlInnerText ) - Convert.ToInt32( _parameterStartBit.XmlInnerText ) + 1 ) * Convert.ToInt32( _parameterNoOfObject.XmlInnerText ) );

                // A stop bit below the start bit makes the product zero or negative, and that case
                // is rejected.
                if ( !( Convert.ToInt32( _parameterNoOfPoints.XmlInnerText ) > 0 ) )
                {
                    throw new Exception( _parameterStopBit.HeaderText + ' ' + Resource.mustbegreaterthanorequaltothe + ' ' + _parameterStartBit.HeaderText );
                }
            }
            else if ( _parameterOt.XmlInnerText == "Double Indication" )
            {
                // Double indications take bits in pairs, so the span must start on an odd bit and
                // end on an even one.
                if ( Convert.ToInt32( _parameterStartBit.XmlInnerText ) % 2 == 0 )
                {
                    throw new Exception( _parameterStartBit.HeaderText + ' ' + Resource.mustbeodd );
                }

                if ( Convert.ToInt32( _parameterStopBit.XmlInnerText ) % 2 != 0 )
                {
                    throw new Exception( _parameterStopBit.HeaderText + ' ' + Resource.mustbeeven );
                }

                // For example, bits 1..8 on 3 objects give (8 / 2) * 3 = 12 points. The integer
                // division drops nothing here because odd-to-even spans always have an even width.
                _parameterNoOfPoints.XmlInnerText = Convert.ToString( ( ( Convert.ToInt32( _parameterStopBit.XmlInnerText ) - Convert.ToInt32( _parameterStartBit.XmlInnerText ) + 1 ) / 2 ) * Convert.ToInt32( _parameterNoOfObject.XmlInnerText ) );

                if ( !( Convert.ToInt32( _parameterNoOfPoints.XmlInnerText ) > 0 ) )
                {
                    throw new Exception( _parameterStopBit.HeaderText + ' ' + Resource.mustbegreaterthanorequaltothe + ' ' + _parameterStartBit.HeaderText );
                }
            }
            else if ( _parameterOt.XmlInnerText == "Status Indication" && _parameterFt.XmlInnerText == "Terminal Status - TSTA" )
            {
                // TSTA spans are flattened at 16 positions per object, with the start moved down
                // by one so that stop equal to start still passes. For example, BOINUM 1, 1
                // object, bits 5..5 gives 4 and 5, a difference of 1.
                int _boi = 16 * ( Convert.ToInt32( _parameterBoi.XmlInnerText ) - 1 ) + Convert.ToInt32( _parameterStartBit.XmlInnerText ) - 1;
                int _toBoi = 16 * ( ( Convert.ToInt32( _parameterBoi.XmlInnerText ) ) + Convert.ToInt32( _parameterNoOfObject.XmlInnerText ) - 2 ) + Convert.ToInt32( _parameterStopBit.XmlInnerText );

                if ( !( Convert.ToInt32( _toBoi - _boi ) > 0 ) )
                {
                    throw new Exception( _parameterStopBit.HeaderText + ' ' + Resource.mustbegreaterthanorequaltothe + ' ' + _parameterStartBit.HeaderText );
                }

                // For TSTA, each object counts as one point whatever the bit span.
                _parameterNoOfPoints.XmlInnerText = _parameterNoOfObject.XmlInnerText;
            }
            else
            {
                // All other types turn an empty object count into 1 and take one point per object.
                if ( _parameterNoOfObject.XmlInnerText.Equals( string.Empty ) )
                {
                    _parameterNoOfObject.XmlInnerText = "1";
                }

                _parameterNoOfPoints.XmlInnerText = _parameterNoOfObject.XmlInnerText;
            }

            // These defaults run after the branch above, so they apply to every object type.
            if ( _parameterStartBit.XmlInnerText.Equals( string.Empty ) )
            {
                _parameterStartBit.XmlInnerText = "0";
            }

            if ( _parameterStopBit.XmlInnerText.Equals( string.Empty ) )
            {
                _parameterStopBit.XmlInnerText = "0";
            }

            if ( _parameterSelReq.XmlInnerText.Equals( string.Empty ) )
            {
                _parameterSelReq.XmlInnerText = "0";
            }

            if ( _parameterBoi.XmlInnerText.Equals( string.Empty ) )
            {
                _parameterBoi.XmlInnerText = "1";
            }
        }

        public override bool CanMap( Row mapFromRow )
        {
            // Digital inputs can be mapped only when this protocol defines digital-output data
            // types, and analog inputs only when it defines analog-output ones. Any other basic
            // type leaves count at 0, so the result is false.
            BasicTypes type = mapFromRow.BasicType;
            int count = 0;

            if( type == BasicTypes.DIGITAL_INPUT )
            {
                count = RP570MasterRowDataType.GetRowDataTypeList( BasicTypes.DIGITAL_OUTPUT ).Count;
            }
            else if( type == BasicTypes.ANALOG_INPUT )
            {
                count = RP570MasterRowDataType.GetRowDataTypeList( BasicTypes.ANALOG_OUTPUT ).Count;
            }

            return count > 0;
        }
      
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes( Station destStation, List<GenericObject> selectedRows )
        {
            Dictionary<AutoMapItem, List<GenericObject>> result = new Dictionary<AutoMapItem,List<GenericObject>>();

            // A null selection means every child of the station is considered.
            if( selectedRows == null ) selectedRows = this.ChildList;

            foreach( GenericObject item in selectedRows )
            {
                // Only profile rows are grouped, and only those that the row's own check admits to
                // the auto-map form for the destination station.
                if( item.ElementType == ElementType.ProfileRow )
                {
                    if( ( item as Row ).whetherDiaplayInAutoMapForm( destStation ) )
                    {
                        List<GenericObject> objList;
                        // FTParameter reads OT, and its cell text becomes the grouping key.
                        // ftTypeParameter reads FT and is used only for the filter below.
                        Parameter FTParameter = item.Parameters[ "OT" ] as Parameter;
                        Parameter ftTypeParameter = item.Parameters[ "FT" ] as Parameter;
                        
                        // Memory Contents, System Message and Event Record-Fault Distance rows are
                        // left out of the result.
                        if( ftTypeParameter.XmlInnerText != "Memory Contents - MCM" && ftTypeParameter.XmlInnerText != "System Message - SYSM" && ftTypeParameter.XmlInnerText != "Event Record-Fault Distance - ERMFD" )
                        {
                            bool found = false;
                            // Groups are found by a linear search that compares each key's
                            // ProtocolType with the OT text. An item joins the first group with
                            // equal text.
                            foreach( KeyValuePair<AutoMapItem,List<GenericObject>> pair in result )
                            {
                                if( pair.Key.ProtocolType == FTParameter.CellValue )
                                {
                                    found = true;
                                    pair.Value.Add( item );
                                    break;
                                }
                            }
    
                            if( !found )
                            {
                                objList = new List<GenericObject>();
                                objList.Add( item );
    
                                // A new group's BasicType is taken from its first row. Later rows
                                // with the same OT text join the group without their BasicType
                                // being compared.
                                AutoMapItem autoMapItem = new AutoMapItem( FTParameter.CellValue, (item as Row).BasicType );
                                result.Add( autoMapItem, objList );
                            }
                        }
                    }                    
                }
            }

            return result;
        }

        /// <summary>
        /// Gets all combo box's values. The key ( int ) is not the RowColIndex but is just the index of type
        /// ArrayList of ComboBoxRange. See RP570Station.cs and RP570Station.cs for understanding this function
        /// and making changes to only relate to its parent's implementation. ListBox values are also included.
        /// </summary>
        /// <returns></returns>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            // Only keys 0, 1, 7 and 9 are filled, and callers looking up any other index find no
            // list.
            Dictionary<int, ArrayList> listComboBoxValues = new Dictionary<int, ArrayList>();

            ArrayList temp = new ArrayList();

            // Lists for keys 0 and 1 are supplied by RP570MasterRowDataType rather than built
            // here.
            listComboBoxValues.Add( 0, RP570MasterRowDataType.GetRowDataTypeList() );
            listComboBoxValues.Add( 1, RP570MasterRowDataType.GetExcelFunctionTypeList() ); 

            temp.Add( new ComboBoxRange( "1" ) );
            // The "2&3" entry shows that label and stores "2" beneath it, while "1" and "3" use
            // the same text for both.
            temp.Add( new ComboBoxRange( "2&3", "2" ) );
            temp.Add( new ComboBoxRange( "3" ) );

            listComboBoxValues.Add( 7, temp );

            // A new list is required here. Reusing temp would add these entries to the list
            // already stored under key 7.
            temp = new ArrayList();
            temp.Add( new ComboBoxRange( "Disable", "0" ) );
            temp.Add( new ComboBoxRange( "Enable", "1" ) );

            listComboBoxValues.Add( 9, temp );

            return listComboBoxValues;
        }
      
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            // Each row is checked only against the rows accepted earlier in this pass and is added
            // after its own checks. So every pair is compared once, and an error names both
            // dictionary keys.
            Dictionary<int, Row> checkedRowList = new Dictionary<int, Row>();   

            // parameters to be checked
            Parameter Ot_CheckingObj;                            // ObjectType
            Parameter Ft_CheckingObj;                            // FunctionType
            Parameter Boi_CheckingObj;                           // BaseObjectIndex
            Parameter StartBit_CheckingObj;                      // StartBit
            Parameter StopBit_CheckingObj;                       // Stop Bit
            Parameter NoOfObject_CheckingObj;                    // No of Objects
            // parameters to be checked
            Parameter Ot_EachItemInCheckedList;                  // ObjectType
            Parameter Ft_EachItemInCheckedList;                  // FunctionType
            Parameter Boi_EachItemInCheckedList;                 // BaseObjectIndex
            Parameter StartBit_EachItemInCheckedList;            // StartBit
            Parameter StopBit_EachItemInCheckedList;             // Stop Bit
            Parameter NoOfObject_EachItemInCheckedList;    

            TextBoxRange boiRange;
            long boi_CheckingObj, toBoi_CheckingObj, toBoi_EachItemInCheckedList, currnetRowStopBit_EachItemInCheckedList;

            foreach (KeyValuePair<int, Row> row in listObject)
            {
                Ot_CheckingObj = row.Value.Parameters[ "OT" ] as Parameter;                    // ObjectType
                Ft_CheckingObj = row.Value.Parameters[ "FT" ] as Parameter;                    // FunctionType
                Boi_CheckingObj = row.Value.Parameters[ "BOINUM" ] as Parameter;               // BaseObjectIndex
                StartBit_CheckingObj = row.Value.Parameters[ "STARTBIT" ] as Parameter;        // StartBit
                StopBit_CheckingObj = row.Value.Parameters[ "STOPBIT" ] as Parameter;          // Stop Bit
                NoOfObject_CheckingObj = row.Value.Parameters[ "NOBJECTS" ] as Parameter;      // No of Objects

                // Bounds come from the first DisplayList entry of BOINUM. For example, BOINUM 254
                // with 3 objects ends at 256 and throws "Illegal Address" for that row key when
                // the maximum is 255.
                boiRange = (TextBoxRange)Boi_CheckingObj.DisplayList[ 0 ];

                // Both bounds are reset from the row's own values on each outer pass, so the range
                // check always sees the plain index span rather than a bit position left by the
                // inner loop.
                boi_CheckingObj = Convert.ToInt64( Boi_CheckingObj.XmlInnerText );
                toBoi_CheckingObj = boi_CheckingObj + Convert.ToInt64( NoOfObject_CheckingObj.XmlInnerText ) - 1;
                toBoi_EachItemInCheckedList = -1;
                currnetRowStopBit_EachItemInCheckedList = -1;

                if( toBoi_CheckingObj > boiRange.maxRange )
                {
                    throw new Exception( Resource.errorinrow + ' ' + row.Key + " : Illegal Address" );
                }

                // The current row's bounds are overwritten inside this loop and not restored for
                // each item. An item whose type matches no branch is compared using whatever
                // bounds the previous match produced.
                foreach( KeyValuePair<int, Row> itemInCheckedList in checkedRowList )
                {
                    // Null values are skipped, and so is the same Row object stored under another
                    // key.
                    if( itemInCheckedList.Value == null )
                        continue;

                    if( itemInCheckedList.Value == row.Value )
                        continue;

                    Ot_EachItemInCheckedList = itemInCheckedList.Value.Parameters[ "OT" ] as Parameter;
                    Ft_EachItemInCheckedList = itemInCheckedList.Value.Parameters["FT"] as Parameter;
                    Boi_EachItemInCheckedList = itemInCheckedList.Value.Parameters["BOINUM"] as Parameter;
                    StartBit_EachItemInCheckedList = itemInCheckedList.Value.Parameters["STARTBIT"] as Parameter;
                    StopBit_EachItemInCheckedList = itemInCheckedList.Value.Parameters["STOPBIT"] as Parameter;
                    NoOfObject_EachItemInCheckedList = itemInCheckedList.Value.Parameters["NOBJECTS"] as Parameter;

                    // Unlike the single-row overload, indications here are compared directly by
                    // flat bit position with 16 per object. For example, BOINUM 3, 1 object, bits
                    // 0..7 gives 32..39.
                    if (Ot_EachItemInCheckedList.XmlInnerText == "Single Indication" && Ot_CheckingObj.XmlInnerText == "Single Indication")
                    {
                        boi_CheckingObj = (16 * (Convert.ToInt32(Boi_CheckingObj.XmlInnerText) - 1)) + Convert.ToInt32(StartBit_CheckingObj.XmlInnerText);
                        toBoi_CheckingObj = (16 * ((Convert.ToInt32(Boi_CheckingObj.XmlInnerText)) + Convert.ToInt32(NoOfObject_CheckingObj.XmlInnerText) - 2)) + Convert.ToInt32(StopBit_CheckingObj.XmlInnerText);

                        toBoi_EachItemInCheckedList = (16 * (Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText) - 1)) + Convert.ToInt64(StartBit_EachItemInCheckedList.XmlInnerText);
                        currnetRowStopBit_EachItemInCheckedList = (16 * ((Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText)) + Convert.ToInt32(NoOfObject_EachItemInCheckedList.XmlInnerText) - 2)) + Convert.ToInt64(StopBit_EachItemInCheckedList.XmlInnerText);
                    }
                    else if ((Ot_EachItemInCheckedList.XmlInnerText == "Double Indication" && Ot_CheckingObj.XmlInnerText == "Double Indication"))
                    {
                        boi_CheckingObj = (16 * (Convert.ToInt32(Boi_CheckingObj.XmlInnerText) - 1)) + Convert.ToInt32(StartBit_CheckingObj.XmlInnerText);
                        toBoi_CheckingObj = (16 * ((Convert.ToInt32(Boi_CheckingObj.XmlInnerText)) + Convert.ToInt32(NoOfObject_CheckingObj.XmlInnerText) - 2)) + Convert.ToInt32(StopBit_CheckingObj.XmlInnerText);

                        toBoi_EachItemInCheckedList = (16 * (Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText) - 1)) + Convert.ToInt64(StartBit_EachItemInCheckedList.XmlInnerText);
                        currnetRowStopBit_EachItemInCheckedList = (16 * ((Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText)) + Convert.ToInt32(NoOfObject_EachItemInCheckedList.XmlInnerText) - 2)) + Convert.ToInt64(StopBit_EachItemInCheckedList.XmlInnerText);
                    }
                    else if ((Ot_EachItemInCheckedList.XmlInnerText == "Analog Input" && Ot_CheckingObj.XmlInnerText == "Analog Input") ||
                            (Ot_EachItemInCheckedList.XmlInnerText == "Digital Input" && Ot_CheckingObj.XmlInnerText == "Digital Input") ||
                            (Ot_EachItemInCheckedList.XmlInnerText == "Pulse Counter" && Ot_CheckingObj.XmlInnerText == "Pulse Counter") ||
                            (Ot_EachItemInCheckedList.XmlInnerText == "Single Commands" && Ot_CheckingObj.XmlInnerText == "Single Commands") ||
                            (Ot_EachItemInCheckedList.XmlInnerText == "Double Commands" && Ot_CheckingObj.XmlInnerText == "Double Commands") ||
                            (Ot_EachItemInCheckedList.XmlInnerText == "Digital Output" && Ot_CheckingObj.XmlInnerText == "Digital Output") ||
                            (Ot_EachItemInCheckedList.XmlInnerText == "Analog Output" && Ot_CheckingObj.XmlInnerText == "Analog Output"))
                    {
                        // Plain object types compare base-index spans, so BOINUM 10 with 4 objects
                        // covers 10..13.
                        boi_CheckingObj = Convert.ToInt32(Boi_CheckingObj.XmlInnerText);
                        toBoi_CheckingObj = boi_CheckingObj + Convert.ToInt32(NoOfObject_CheckingObj.XmlInnerText) - 1;

                        toBoi_EachItemInCheckedList = Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText);
                        currnetRowStopBit_EachItemInCheckedList = toBoi_EachItemInCheckedList + Convert.ToInt32(NoOfObject_EachItemInCheckedList.XmlInnerText) - 1;
                    }
                    else if (Ot_EachItemInCheckedList.XmlInnerText == "Status Indication" && Ot_CheckingObj.XmlInnerText == "Status Indication")
                    {
                        // TSTA rows use the same 16-per-object flattening as the indication
                        // branches above.
                        if (Ft_EachItemInCheckedList.XmlInnerText == "Terminal Status - TSTA" && Ft_CheckingObj.XmlInnerText == "Terminal Status - TSTA")
                        {
                            boi_CheckingObj = (16 * (Convert.ToInt32(Boi_CheckingObj.XmlInnerText) - 1)) + Convert.ToInt32(StartBit_CheckingObj.XmlInnerText);
                            toBoi_CheckingObj = (16 * ((Convert.ToInt32(Boi_CheckingObj.XmlInnerText)) + Convert.ToInt32(NoOfObject_CheckingObj.XmlInnerText) - 2)) + Convert.ToInt32(StopBit_CheckingObj.XmlInnerText);

                            toBoi_EachItemInCheckedList = (16 * (Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText) - 1)) + Convert.ToInt64(StartBit_EachItemInCheckedList.XmlInnerText);
                            currnetRowStopBit_EachItemInCheckedList = (16 * ((Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText)) + Convert.ToInt32(NoOfObject_EachItemInCheckedList.XmlInnerText) - 2)) + Convert.ToInt64(StopBit_EachItemInCheckedList.XmlInnerText);
                        }
                        else if ((Ft_EachItemInCheckedList.XmlInnerText == "Terminal Event - TEV" && Ft_CheckingObj.XmlInnerText == "Terminal Event - TEV") ||
                            (Ft_EachItemInCheckedList.XmlInnerText == "Memory Contents - MCM" && Ft_CheckingObj.XmlInnerText == "Memory Contents - MCM") ||
                            (Ft_EachItemInCheckedList.XmlInnerText == "Event Record-Fault Distance - ERMFD" && Ft_CheckingObj.XmlInnerText == "Event Record-Fault Distance - ERMFD"))
                        {
                            boi_CheckingObj = Convert.ToInt32(Boi_CheckingObj.XmlInnerText);
                            toBoi_CheckingObj = boi_CheckingObj + Convert.ToInt32(NoOfObject_CheckingObj.XmlInnerText) - 1;

                            toBoi_EachItemInCheckedList = Convert.ToInt64(Boi_EachItemInCheckedList.XmlInnerText);
                            currnetRowStopBit_EachItemInCheckedList = toBoi_EachItemInCheckedList + Convert.ToInt32(NoOfObject_EachItemInCheckedList.XmlInnerText) - 1;
                        }
                        else if ( ( Ft_EachItemInCheckedList.XmlInnerText == "System Message - SYSM" && Ft_CheckingObj.XmlInnerText == "System Message - SYSM" ) )
                        {
                            // For SYSM, the current row's span shrinks to its end value and the
                            // other row becomes the single value 1, as in the single-row overload.
                            boi_CheckingObj = toBoi_CheckingObj;
                            toBoi_EachItemInCheckedList = currnetRowStopBit_EachItemInCheckedList = 1;
                        }
                    }

                    // This overlap test is the same closed-span test used in the single-row
                    // overload. The error lists the current row's key first and then the earlier
                    // row's key.
                    if ((boi_CheckingObj >= toBoi_EachItemInCheckedList && boi_CheckingObj <= currnetRowStopBit_EachItemInCheckedList) || (toBoi_CheckingObj >= toBoi_EachItemInCheckedList && toBoi_CheckingObj <= currnetRowStopBit_EachItemInCheckedList) ||
                            (toBoi_EachItemInCheckedList >= boi_CheckingObj && toBoi_EachItemInCheckedList <= toBoi_CheckingObj) || (currnetRowStopBit_EachItemInCheckedList >= boi_CheckingObj && currnetRowStopBit_EachItemInCheckedList <= toBoi_CheckingObj))
                    {
                        throw new Exception( Resource.addressoverlapcheckworksheetrow + ' ' + row.Key + ',' + itemInCheckedList.Key );
                    }
                }

                // Keys come from the listObject dictionary and are therefore unique, so this Add
                // never meets a duplicate.
                checkedRowList.Add( row.Key, row.Value );
            }

            return false;
        }

        public override ArrayList UpdateParametersOfSameRow( List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate )
        {
            ArrayList updatedRows = new ArrayList();
            // excelRowsToUpdate is the same list object as excelRows. Every Remove below also
            // shrinks the caller's list and the list the inner loop is walking.
            excelRowsToUpdate = excelRows;

            // Each mapped row takes its values from the first spreadsheet row with the same OT,
            // FT, BOINUM and NOBJECTS. For example, a mapped Analog Input at 10 with 4 objects
            // matches a sheet row with those same four values.
            foreach ( Row mr in mappedRows )
            {
                // These values are read once per mapped row. Convert.ToInt64 throws
                // FormatException on text that is not a number.
                long index1 = Convert.ToInt64( ( mr.Parameters[ "BOINUM" ] as Parameter ).XmlInnerText );
                long numOfObj1 = Convert.ToInt64( ( mr.Parameters[ "NOBJECTS" ] as Parameter ).XmlInnerText );

                foreach ( Row er in excelRows )
                {
                    if ( ( er.Parameters[ "OT" ] as Parameter ).XmlInnerText == ( mr.Parameters[ "OT" ] as Parameter ).XmlInnerText &&
                         ( er.Parameters[ "FT" ] as Parameter ).XmlInnerText == ( mr.Parameters[ "FT" ] as Parameter ).XmlInnerText )
                    {
                        long index2 = Convert.ToInt64( ( er.Parameters[ "BOINUM" ] as Parameter ).XmlInnerText );
                        long numOfObj2 = Convert.ToInt64( ( er.Parameters[ "NOBJECTS" ] as Parameter ).XmlInnerText );

                        // Bit span, point count, deadband and comments are copied into both stored
                        // and cell text. PRIORITY and SELREQ copy the stored value and then
                        // rebuild their cell text from it through GetDisplayValue.
                        if ( index1 == index2 && numOfObj1 == numOfObj2 )
                        {
                            ( mr.Parameters[ "STARTBIT" ] as Parameter ).XmlInnerText = ( mr.Parameters[ "STARTBIT" ] as Parameter ).CellValue = ( er.Parameters[ "STARTBIT" ] as Parameter ).XmlInnerText;
                            ( mr.Parameters[ "STOPBIT" ] as Parameter ).XmlInnerText = ( mr.Parameters[ "STOPBIT" ] as Parameter ).CellValue = ( er.Parameters[ "STOPBIT" ] as Parameter ).XmlInnerText;
                            ( mr.Parameters[ "NPOINTS" ] as Parameter ).XmlInnerText = ( mr.Parameters[ "NPOINTS" ] as Parameter ).CellValue = ( er.Parameters[ "NPOINTS" ] as Parameter ).XmlInnerText;
                            ( mr.Parameters[ "PRIORITY" ] as Parameter ).XmlInnerText = ( er.Parameters[ "PRIORITY" ] as Parameter ).XmlInnerText;
                            ( mr.Parameters[ "PRIORITY" ] as Parameter ).CellValue = ( mr.Parameters[ "PRIORITY" ] as Parameter ).GetDisplayValue( ( mr.Parameters[ "PRIORITY" ] as Parameter ).XmlInnerText );
                            ( mr.Parameters[ "DBAND" ] as Parameter ).XmlInnerText = ( mr.Parameters[ "DBAND" ] as Parameter ).CellValue = ( er.Parameters[ "DBAND" ] as Parameter ).XmlInnerText;
                            ( mr.Parameters[ "SELREQ" ] as Parameter ).XmlInnerText = ( er.Parameters[ "SELREQ" ] as Parameter ).XmlInnerText;
                            ( mr.Parameters[ "SELREQ" ] as Parameter ).CellValue = ( mr.Parameters[ "SELREQ" ] as Parameter ).GetDisplayValue( ( mr.Parameters[ "SELREQ" ] as Parameter ).XmlInnerText );
                            ( mr.Parameters[ "Comments" ] as Parameter ).XmlInnerText = ( mr.Parameters[ "Comments" ] as Parameter ).CellValue = ( er.Parameters[ "Comments" ] as Parameter ).XmlInnerText;

                            // The mapped row is collected and its source sheet row removed, so
                            // each sheet row feeds at most one mapped row.
                            updatedRows.Add( mr );
                            excelRowsToUpdate.Remove( er );

                            // Breaking right after Remove is required, because continuing to
                            // enumerate a List<T> after it has changed throws
                            // InvalidOperationException. It also stops a mapped row from being
                            // updated twice.
                            break;
                        }
                    }
                }
            }

            // Mapped rows without a match are left untouched and do not appear in the result.
            // Unmatched sheet rows remain in excelRowsToUpdate.
            return updatedRows;
        }
    }
}
