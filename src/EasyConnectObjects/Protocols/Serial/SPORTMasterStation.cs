/*
 * Defines a master station for the SPORT serial protocol whose settings are held as a keyed set of
 * grid parameters. The constructor builds the station key from the parent's device ID and adds the
 * station to the parent's child list. It then fills a name-to-row table before creating the
 * parameters, because each parameter looks up its grid row in that table, so the two calls must
 * stay in that order. ModifyParameter keeps dependent cells in step: the poll flag enables the
 * poll interval, and the time stamp type enables the time stamp accuracy. AddDefaultRows,
 * IsRowOverlapped and CanMap work on the point rows in the station's child list, checking address
 * ranges against sibling rows and whether an input row's type has matching output types.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using GlobalData;
    /// <summary>
    /// This class defines the SPORT master station and its parameters.
    /// </summary>
    internal class SPORTMasterStation:Station
    {
        
        /// <summary>
        /// This one string serves as the row-table key, the Parameters key and the heading text of
        /// a heading row, so editing it changes all three together.
        /// </summary>
        const string LastpointofeachtypeinRTU = "Last point of each type in RTU";
        const string EventReportingDetails = "Event Reporting Details";
        /// <summary>
        /// this is the dictionary for storing the row index of each parameter
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="stationNo"></param>
        public SPORTMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("SPORT_Master");
            ProtocolName = ProtocolList.getProtocolName("SPORT_Master");
            // Takes the device ID from the parent's key so that the station key built next belongs
            // to the same device; parent must not be null, since both its key and its child list
            // are used.
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devID);
            StationNo = stationNo;
            // Name and displayName both default to Node_ followed by the station number, so
            // station 3 becomes Node_3.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this); //Add the Station to Parent list
            // initialize the RowColIndex table
            InitRowColIndexTable();
            // Must run after InitRowColIndexTable, because every parameter reads its RowColIndex
            // from rowColIndexTable, and the dictionary indexer throws KeyNotFoundException for a
            // key that was never added.
            InitializeParameters();
        }

        /// <summary>
        /// Initialize the Row Index table
        /// </summary>
        private void InitRowColIndexTable()
        {
            // A new dictionary is built on each call; Add throws on a duplicate key, so each
            // parameter name may appear only once.
            rowColIndexTable = new Dictionary<string, int>();
            // idx++ hands out consecutive grid rows in the order of the Add calls: NODEADDRESS
            // gets row 0, TSYNCSTATUS row 1, and STATCHNGEVNT row 18. Inserting a line here shifts
            // every later row down by one.
            int idx = 0;
            rowColIndexTable.Add("NODEADDRESS",idx++);
            rowColIndexTable.Add("TSYNCSTATUS", idx++);
            rowColIndexTable.Add("TSYNCTYPE", idx++);
            rowColIndexTable.Add("TSYNCINT", idx++);
            rowColIndexTable.Add("POLLDIGANALOG", idx++);
            rowColIndexTable.Add("POLLDIGANALOGINT", idx++);
            rowColIndexTable.Add("OFFPOLLPERIOD", idx++);
            // This heading takes row 7, directly above the three last-point rows (8 to 10) that it
            // groups.
            rowColIndexTable.Add(LastpointofeachtypeinRTU, idx++);
            rowColIndexTable.Add("LASTPNTAI", idx++);
            rowColIndexTable.Add("LASTPNTDI", idx++);
            rowColIndexTable.Add("LASTPNTDO", idx++);
            // This heading takes row 11, directly above the event reporting rows 12 to 18.
            rowColIndexTable.Add(EventReportingDetails, idx++);
            rowColIndexTable.Add("TIMESTMPTYPE", idx++);
            rowColIndexTable.Add("TSTAMPACC", idx++);
            rowColIndexTable.Add("WINDOWTIME", idx++);
            rowColIndexTable.Add("DBOUNCING", idx++);
            rowColIndexTable.Add("PWIDTHTOUT", idx++);
            rowColIndexTable.Add("DIAGPTEVNT", idx++);
            rowColIndexTable.Add("STATCHNGEVNT",idx++);
            // These two keys still need entries, even with -1, because InitializeParameters looks
            // up their index here and would throw without them.
            rowColIndexTable.Add("NODENO", -1); //skip this parameter for row index
            rowColIndexTable.Add("NSTATE", -1); //skip this parameter for row index
        }

        /// <summary>
        /// This method initializes Parameters of the Station.
        /// </summary>
        public override void InitializeParameters()
        {
            // Each parameter pairs a display value (CellValue) with the value written out
            // (XmlInnerText), plus a grid row, an XML position and a node name. For the data
            // parameters, XmlIndex runs from 0 to 18 and the node names run from P1 to P19, one
            // higher than the index.
            Parameter param = new Parameter();
             
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;             
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number reflects StationNo, so the constructor sets StationNo before this
            // method runs; the cell is locked, so the number cannot be edited in the grid.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            // some extra members
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);            
            //ishallow copy, means a reference to param ie the calleris pointing to param, 
            //so if you resetthat object, funder will also be affected
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Node address entry is bounded to 1 through 254, and the default of 1 sits at the low
            // end of that range.
            param.DisplayList.Add(new TextBoxRange(1, 254));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Node Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NODEADDRESS");
            param.RowColIndex = rowColIndexTable["NODEADDRESS"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            // some extra members
            param.Key = "NODEADDRESS";
            Parameters.Add("NODEADDRESS", param);

            
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";          
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            // some extra members
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // These combo entries carry no separate display text, so the cell and the stored value
            // hold the same 0 or 1 string.
            param.DisplayList.Add(new ComboBoxRange("0"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time synchronization";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "TSYNCSTATUS");
            param.RowColIndex = rowColIndexTable["TSYNCSTATUS"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            // some extra members
            param.Key = "TSYNCSTATUS";
            Parameters.Add("TSYNCSTATUS", param);

            
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 1));
            // Shown but locked, and ModifyParameter in this class never re-enables it, so within
            // this class it keeps its default of 0.
            param.IsCellEnabled = false;             
            param.IsHeading = false;
            param.HeaderText = "Time synchronization Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TSYNCTYPE");
            param.RowColIndex = rowColIndexTable["TSYNCTYPE"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            // some extra members
            param.Key = "TSYNCTYPE";
            Parameters.Add("TSYNCTYPE", param);
                      
            
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Time sync interval (min) [No Range specified in OEC]";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "TSYNCINT");
            param.RowColIndex = rowColIndexTable["TSYNCINT"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            // some extra members
            param.Key = "TSYNCINT";
            Parameters.Add("TSYNCINT", param);

            
            param = new Parameter();
            // Combo entries pair display text with a stored value, so the cell shows Enable while
            // XmlInnerText holds 1; the two defaults must describe the same entry.
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Analog / digital Poll";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "POLLDIGANALOG");
            param.RowColIndex = rowColIndexTable["POLLDIGANALOG"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            // some extra members
            param.Key = "POLLDIGANALOG";
            Parameters.Add("POLLDIGANALOG", param);

            param = new Parameter();
            param.CellValue = "15";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            // Starts enabled to match the Enable default of POLLDIGANALOG; ModifyParameter locks
            // it when the poll flag is set to anything other than 1.
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Analog / digital Poll interval (min) [No Range specified in OEC]";
            // Copies the display value, so the cell and the XML both read 15.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "POLLDIGANALOGINT");
            param.RowColIndex = rowColIndexTable["POLLDIGANALOGINT"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            // some extra members
            param.Key = "POLLDIGANALOGINT";
            Parameters.Add("POLLDIGANALOGINT", param);
            
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Offline Poll period(Units) [No Range specified in OEC]";
            // The XML default matches the display default for this parameter.
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "OFFPOLLPERIOD");
            param.RowColIndex = rowColIndexTable["OFFPOLLPERIOD"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            // some extra members
            param.Key = "OFFPOLLPERIOD";
            Parameters.Add("OFFPOLLPERIOD", param);
            
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Last AI, DI and DO point numbers share the range 0 to 255, and each defaults to 1.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Last AI point";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LASTPNTAI");
            param.RowColIndex = rowColIndexTable["LASTPNTAI"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            // some extra members
            param.Key = "LASTPNTAI";
            Parameters.Add("LASTPNTAI", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Last DI point";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LASTPNTDI");
            param.RowColIndex = rowColIndexTable["LASTPNTDI"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            // some extra members
            param.Key = "LASTPNTDI";
            Parameters.Add("LASTPNTDI", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Last DO point";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LASTPNTDO");
            param.RowColIndex = rowColIndexTable["LASTPNTDO"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            // some extra members
            param.Key = "LASTPNTDO";
            Parameters.Add("LASTPNTDO", param);

            param = new Parameter();
            // The default, Seconds, maps to 0, which matches TSTAMPACC starting out locked at 0.
            param.CellValue = "Seconds";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Seconds", "0"));
            param.DisplayList.Add(new ComboBoxRange("Milli Seconds", "1"));
            param.IsCellEnabled = true;
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Time Stamp Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TIMESTMPTYPE");
            param.RowColIndex = rowColIndexTable["TIMESTMPTYPE"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            // some extra members
            param.Key = "TIMESTMPTYPE";
            Parameters.Add("TIMESTMPTYPE", param);

            
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            // Locked by default; ModifyParameter enables it only when TIMESTMPTYPE becomes 1
            // (Milli Seconds), and it resets it to 0 when switching back outside a load.
            param.IsCellEnabled = false;             
            param.IsHeading = false;
            param.HeaderText = "Time Stamp Accuracy";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TSTAMPACC");
            param.RowColIndex = rowColIndexTable["TSTAMPACC"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            // some extra members
            param.Key = "TSTAMPACC";
            Parameters.Add("TSTAMPACC", param);

            
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.COMBOBOX;          
            // Fills the list with 0, 10, 20 up to 2500, which gives 251 entries; the default of
            // 100 is one of them.
            for (int i = 0; i <= 2500; i += 10)
            {
                param.DisplayList.Add(new ComboBoxRange(Convert.ToString(i)));
            }           
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Window Time (msec)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "WINDOWTIME");
            param.RowColIndex = rowColIndexTable["WINDOWTIME"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            // some extra members
            param.Key = "WINDOWTIME";
            Parameters.Add("WINDOWTIME", param);

            
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i <= 250; i += 10)
            {
                param.DisplayList.Add(new ComboBoxRange(Convert.ToString(i)));
            }
            param.DisplayList.Add(new ComboBoxRange("255"));
            param.IsCellEnabled = true;
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Debouncing Time (Sec)";
            // The XML default matches the display default for this parameter.
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "DBOUNCING");
            param.RowColIndex = rowColIndexTable["DBOUNCING"];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            // some extra members
            param.Key = "DBOUNCING";
            Parameters.Add("DBOUNCING", param);

            
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Pulse width timeout is a free text entry bounded to 0 through 255, unlike the two
            // combo timings above it.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Pulse width time out for all DO points";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "PWIDTHTOUT");
            param.RowColIndex = rowColIndexTable["PWIDTHTOUT"];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            // some extra members
            param.Key = "PWIDTHTOUT";
            Parameters.Add("PWIDTHTOUT", param);
            
            param = new Parameter();
            // False is stored as 0 and True as 1; the display and XML defaults agree on False.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIAGPTEVNT");
            param.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            // some extra members
            param.Key = "DIAGPTEVNT";
            Parameters.Add("DIAGPTEVNT", param);

            param = new Parameter();
            // Default display text maps to stored value 0, matching the XmlInnerText set below.
            param.CellValue = "External triggered only";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
            param.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            param.IsCellEnabled = true;             
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "STATCHNGEVNT");
            param.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";
            // some extra members
            param.Key = "STATCHNGEVNT";
            Parameters.Add("STATCHNGEVNT", param);

            
            // Heading parameters have XmlIndex -1, an empty node name and no Type attribute,
            // unlike every data parameter above; IsHeading marks them as group titles in the grid.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;             
            param.IsHeading = true;
            param.HeaderText = LastpointofeachtypeinRTU;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[LastpointofeachtypeinRTU];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            // some extra members
            param.Key = LastpointofeachtypeinRTU;
            Parameters.Add(LastpointofeachtypeinRTU, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;             
            param.IsHeading = true;
            param.HeaderText = EventReportingDetails;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[EventReportingDetails];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            // some extra members
            param.Key = EventReportingDetails;
            Parameters.Add(EventReportingDetails, param);
        }

        /// <summary>
        /// This method is called when the parameter is updated in the Grid.
        /// It also updates the access for Child Parameter. 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {

            // The edited parameter gets its display text from GetDisplayValue and its stored text
            // from the raw value, so a combo value of 1 for POLLDIGANALOG is displayed as Enable.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Dependent parameters are changed in place and returned in changedParamList; an edit
            // to any parameter with no dependents returns an empty list.
            if (param.Key == "POLLDIGANALOG") // if we change this , we may have to change access for POLLDIGANALOGINT Param also
            {
                Parameter tempparam = (Parameter)Parameters["POLLDIGANALOGINT"];
                // Only the exact string 1 enables the interval; any other value, including an
                // empty string, locks it and leaves its current value as it is.
                tempparam.IsCellEnabled = (newXmlValue == "1");
                changedParamList.Add(tempparam);

            }
            if (param.Key == "TIMESTMPTYPE")
            {
                Parameter tempparam = (Parameter)Parameters["TSTAMPACC"];
                tempparam.IsCellEnabled = (newXmlValue == "1");
                // During a LOAD the saved accuracy is kept even if the cell becomes locked; in any
                // other mode, switching to Seconds (0) sets the accuracy to 0 in both the cell and
                // the XML.
                if (mode != UpdateType.LOAD && !tempparam.IsCellEnabled) // bind the value 0 to time stamp accuracy if we change from 'ms' to 'sec'.
                    tempparam.CellValue = tempparam.XmlInnerText = "0";
                changedParamList.Add(tempparam);
            }
            // Always returns true; no value is checked against the parameter's range here.
            return true;
        }

        /// <summary>
        /// This method is called to Add Default Rows to the Station.
        /// </summary>
        /// <returns></returns>
        public override List<Row> AddDefaultRows()
        {
            List<Row> defaultRows = new List<Row>();

            // Builds one SPORTMasterRow for this station and saves it under the next row number,
            // so the returned list always holds exactly one row.
            Row RowInstance = new SPORTMasterRow(this, true, true);
            // Save the Row
            RowInstance.Save(this, GetNextRowNo(true), false);
            defaultRows.Add(RowInstance);
            return defaultRows;
        }

        /// <summary>
        /// This method checks if the rows parameter is overlaped with the information Object Address in Database.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            // The row must carry OT, ADDRESS and NPOINTS parameters; OT's stored text decides
            // which siblings share an address space.
            Parameter tempparam = (Parameter)row.Parameters["OT"];
            Parameter tempparam1 = (Parameter)row.Parameters["ADDRESS"];
            Parameter tempparam2 = (Parameter)row.Parameters["NPOINTS"];

            // The first display entry of ADDRESS is cast to TextBoxRange, and its maxRange bounds
            // the last address of the span.
            TextBoxRange range = (TextBoxRange)tempparam1.DisplayList[0];
            Int64 startAddr = Convert.ToInt64(tempparam1.XmlInnerText);
            // The span is inclusive: a start of 100 with 5 points covers addresses 100 to 104.
            Int64 endAddr = startAddr + Convert.ToInt64(tempparam2.XmlInnerText) - 1;

            // The computed end is compared with maxRange; with a maxRange of 65535, a start of
            // 65530 and 10 points gives an end of 65539, so the method throws.
            if (endAddr > range.maxRange)
                throw new Exception(Resource.theselectedrange + " " + startAddr + " - " +
                                    endAddr + " " + Resource.exceedstherangeofaddress +
                                    " " + range.minRange + " - " + range.maxRange);

            // Both values stay at -1 until a sibling of a matching type supplies a range to
            // compare against.
            long oredrangeStart = -1, oldRangeEnd = -1;
            foreach (GenericObject gObj in ChildList)
            {
                // Only Row children take part in the comparison, and the row being checked is
                // skipped by reference.
                if (! (gObj is Row))
                    continue;
                Row otherrow = (Row)gObj;
                if (otherrow == row)
                    continue;
                // Rows with the same OT text share one address space and are compared directly.
                if (tempparam.XmlInnerText == ((Parameter)otherrow.Parameters["OT"]).XmlInnerText)
                {
                    oredrangeStart = Convert.ToInt64(((Parameter)otherrow.Parameters["ADDRESS"]).XmlInnerText);
                    oldRangeEnd = oredrangeStart + Convert.ToInt64(((Parameter)otherrow.Parameters["NPOINTS"]).XmlInnerText) - 1;
                }

                // Single Commands and Double Commands also share addresses, so a row of either
                // type is compared against rows of the other type.
                if ((tempparam.XmlInnerText == "Single Commands" && 
                    ((Parameter)otherrow.Parameters["OT"]).XmlInnerText == "Double Commands") ||
                   (tempparam.XmlInnerText == "Double Commands" && 
                    ((Parameter)otherrow.Parameters["OT"]).XmlInnerText == "Single Commands"))
                {
                    oredrangeStart = Convert.ToInt64(((Parameter)otherrow.Parameters["ADDRESS"]).XmlInnerText);
                    oldRangeEnd = oredrangeStart + Convert.ToInt64(((Parameter)otherrow.Parameters["NPOINTS"]).XmlInnerText) - 1;
                }

                // found the overlapping row...
                if ((startAddr >= oredrangeStart && startAddr <= oldRangeEnd) ||
                   (endAddr >= oredrangeStart && endAddr <= oldRangeEnd) ||
                   (oredrangeStart >= startAddr && oredrangeStart <= endAddr) ||
                   (oldRangeEnd >= startAddr && oldRangeEnd <= endAddr))
                {
                    // Any of the four tests means the inclusive ranges intersect; for example,
                    // 100–104 against 103–110 meets the second test, because 104 lies within
                    // 103–110.
                    overlapWith = otherrow;
 
                    // Overlap is reported by exception, not by the return value. The message
                    // depends on which side is a profile row, with a general message when both
                    // sides or neither side are profile rows.
                    if (row.IsProfileRow && (!overlapWith.IsProfileRow))
                        throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " +
                                            ProtocolName + " " + displayName + " " +
                                            Resource.mapping);
                    if ((!row.IsProfileRow) && overlapWith.IsProfileRow)
                        throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " +
                                            gObj.Name + " " + Resource.of +
                                            " " + displayName + " " + ProtocolName + ".");
                    throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                }

            }
            // Reached only when no sibling overlaps, so the method either returns false or throws,
            // and never returns true.
            return false;
        }
        

        /// <summary>
        /// This method checks to see if its possible to map points from the selected Row.
        /// </summary>
        /// <param name="mapFromRow"></param>
        public override bool CanMap(Row mapFromRow)
        {
            // An input row can map only if its counterpart output type has data types listed:
            // digital input checks the digital output types, and analog input checks the analog
            // output types.
            BasicTypes basicType = mapFromRow.BasicType;
            int availCount = 0;
            if (basicType == BasicTypes.DIGITAL_INPUT)
            {
                availCount = SPORTMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (basicType == BasicTypes.ANALOG_INPUT)
            {
                availCount = SPORTMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }

            // Any other basic type leaves availCount at 0, so the method returns false.
            return (availCount > 0);
        }
    }
}
