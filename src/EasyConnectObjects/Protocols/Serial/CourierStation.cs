/*
 * Defines the station object for a serial Courier master node: construction registers it under its
 * parent, gives it a generated key and fills a fixed set of node-level settings that a grid edits
 * and an XML document stores. Edits to those settings pass through ModifyParameter, which keeps
 * the time-sync interval tied to the time-sync switch. Row helpers create the default diagnostic
 * and loop rows and check row address spans for overlap, either against this station's children or
 * within an imported batch. Other helpers group profile rows for auto-mapping and copy settings
 * from imported rows onto matching mapped rows. The overlap checks report a conflict by throwing
 * an exception whose message comes from Resource, not by returning true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Master station for the Courier protocol; all node configuration is held as Parameter objects
    /// in the inherited Parameters collection, keyed by short codes such as "TS" or "DIVID".
    /// </summary>
    class CourierStation : Station
    {
        #region Data
        /// <summary>
        /// Maps each node parameter key to its grid position; filled by InitRowColIndexTable and
        /// read while InitializeParameters builds the parameters.
        /// </summary>
        Dictionary<String, int> rowColIndexTable;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds a master station numbered stationNo under parent and adds it to the parent's
        /// ChildList, so the caller must not add it a second time.
        /// </summary>
        public CourierStation(GenericObject parent, uint stationNo)
        {
            //Create Courier Master 
            this.ElementType = ElementType.MasterStation;
            this.ProtocolType = ProtocolList.getProtocol("Courier_Master");
            this.ProtocolName = ProtocolList.getProtocolName("Courier_Master");
            // The device ID is taken from the parent's key, so the parent's Elementkey must
            // already be set when this constructor runs.
            String DeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, DeviceID);
            this.StationNo = stationNo;
            // Name and displayName become "Node_" plus the number, e.g. station 3 is "Node_3"; the
            // DIVID parameter built later uses "Node3" without the underscore.
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            // The index table must exist before InitializeParameters runs, because every parameter
            // looks up its RowColIndex there.
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion
        #region public  Function
        /// <summary>
        /// Assigns consecutive grid positions 0 to 9 in the order the keys are added, so inserting
        /// a key in the middle shifts every later position by one.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // iIndex++ hands out the current value and then increments, so DIVID gets 0, NADDRESS
            // 1 and DRPD, the tenth key, gets 9.
            int iIndex = 0;
            rowColIndexTable.Add("DIVID", iIndex++);     
            rowColIndexTable.Add("NADDRESS", iIndex++);      
            rowColIndexTable.Add("DPD", iIndex++);      
            rowColIndexTable.Add("IPD", iIndex++);      
            rowColIndexTable.Add("TS", iIndex++);       
            rowColIndexTable.Add("TINT", iIndex++);     
            rowColIndexTable.Add("DIAGPTEVNT", iIndex++);        
            rowColIndexTable.Add("STATCHNGEVNT", iIndex++);      
            rowColIndexTable.Add("MAXEVNT", iIndex++);    
            rowColIndexTable.Add("DRPD", iIndex++);       

            // These three keys get -1 rather than a position; their parameters are all created
            // with IsCellEnabled false.
            rowColIndexTable.Add("NODENO", -1);  
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("RTYPE", -1);
        }
        /// <summary>
        /// Initilaize the parameters for this station device
        /// </summary>
        public override void InitializeParameters()
        {
            // Creates the thirteen node parameters and adds each to Parameters under its Key.
            // CellValue is the text shown in the grid and XmlInnerText the stored value; for combo
            // boxes the two differ, as "False" shown against "0" stored. XmlIndex runs 0 to 12
            // with node names P1 to P13 in creation order, which is not the RowColIndex order, so
            // the XML layout and the grid layout are set independently.
            Parameter _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = String.Empty;
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            _Parameter.IsCellEnabled = false;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Node Number";
            // The node number is stored from StationNo at construction, while its CellValue is
            // left empty.
            _Parameter.XmlInnerText = StationNo.ToString();
            _Parameter.XmlAttributes.Add("Type", "NODENO");
            _Parameter.RowColIndex = rowColIndexTable["NODENO"];
            _Parameter.XmlIndex = 0;
            _Parameter.XmlNodeName = "P1";
            _Parameter.Key = "NODENO";
            Parameters.Add("NODENO", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "1";
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            _Parameter.IsCellEnabled = false;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Node State";
            _Parameter.XmlInnerText = "1";
            _Parameter.XmlAttributes.Add("Type", "NSTATE");
            _Parameter.RowColIndex = rowColIndexTable["NSTATE"];
            _Parameter.XmlIndex = 1;
            _Parameter.XmlNodeName = "P2";
            _Parameter.Key = "NSTATE";
            Parameters.Add("NSTATE", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "1";
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Node address is limited to 1 through 254 by the TextBoxRange attached to the text
            // box.
            _Parameter.DisplayList.Add(new TextBoxRange(1, 254));
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Node Address";
            _Parameter.XmlInnerText = "1";
            _Parameter.XmlAttributes.Add("Type", "NADDRESS");
            _Parameter.RowColIndex = rowColIndexTable["NADDRESS"];
            _Parameter.XmlIndex = 2;
            _Parameter.XmlNodeName = "P3";
            _Parameter.Key = "NADDRESS";
            Parameters.Add("NADDRESS", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "P442";
            _Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Relay type offers a single choice, shown and stored as "P442", and the cell is
            // disabled.
            _Parameter.DisplayList.Add(new ComboBoxRange("P442","P442"));
      
            _Parameter.IsCellEnabled = false;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Relay Type";
            _Parameter.XmlInnerText = "P442";
            _Parameter.XmlAttributes.Add("Type", "RTYPE");
            _Parameter.RowColIndex = rowColIndexTable["RTYPE"];
            _Parameter.XmlIndex = 3;
            _Parameter.XmlNodeName = "P4";
            _Parameter.Key = "RTYPE";
            Parameters.Add("RTYPE", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "10";
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is uint.MaxValue, the largest unsigned 32-bit value; the
            // header text gives the unit as milliseconds.
            _Parameter.DisplayList.Add(new TextBoxRange(0, 4294967295)); 
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Data Poll Delay (0-4294967295 msec)";
            _Parameter.XmlInnerText = "10";
            _Parameter.XmlAttributes.Add("Type", "DPD");
            _Parameter.RowColIndex = rowColIndexTable["DPD"];
            _Parameter.XmlIndex = 4;
            _Parameter.XmlNodeName = "P5";
            _Parameter.Key = "DPD";
            Parameters.Add("DPD", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "1";
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The integrity poll delay is in seconds per its header, with an upper bound of
            // 4294967, far below the data poll delay's bound.
            _Parameter.DisplayList.Add(new TextBoxRange(0, 4294967));  
            _Parameter.IsCellEnabled = true;
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Integrity Poll Delay (0 – 4294967 sec)";
            _Parameter.XmlInnerText = "1";
            _Parameter.XmlAttributes.Add("Type", "IPD");
            _Parameter.RowColIndex = rowColIndexTable["IPD"];
            _Parameter.XmlIndex = 5;
            _Parameter.XmlNodeName = "P6";
            _Parameter.Key = "IPD";
            Parameters.Add("IPD", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "0";
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            _Parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Disturbance Poll Delay (sec)";
            _Parameter.XmlInnerText = "0";
            _Parameter.XmlAttributes.Add("Type", "DRPD");
            _Parameter.RowColIndex = rowColIndexTable["DRPD"];
            _Parameter.XmlIndex = 6;
            _Parameter.XmlNodeName = "P7";
            _Parameter.Key = "DRPD";
            Parameters.Add("DRPD", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "False";
            _Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs the text shown in the grid with the value written to XML;
            // the default pairs CellValue "False" with XmlInnerText "0", matching the first entry.
            _Parameter.DisplayList.Add(new ComboBoxRange("False","0"));
            _Parameter.DisplayList.Add(new ComboBoxRange("True","1"));
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Enable Diagnostic Point Event";
            _Parameter.XmlInnerText = "0";
            _Parameter.XmlAttributes.Add("Type", "DIAGPTEVNT");
            _Parameter.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
            _Parameter.XmlIndex = 7;
            _Parameter.XmlNodeName = "P8";
            _Parameter.Key = "DIAGPTEVNT";
            Parameters.Add("DIAGPTEVNT", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "External triggered only";
            _Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Here the shown text is a phrase while the stored value stays "0" or "1", so code
            // reading this setting should use XmlInnerText.
            _Parameter.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
            _Parameter.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Event on Quality Change";
            _Parameter.XmlInnerText = "0";
            _Parameter.XmlAttributes.Add("Type", "STATCHNGEVNT");
            _Parameter.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            _Parameter.XmlIndex = 8;
            _Parameter.XmlNodeName = "P9";
            _Parameter.Key = "STATCHNGEVNT";
            Parameters.Add("STATCHNGEVNT", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "False";
            _Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            _Parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            _Parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Enable Time Synchronization";
            _Parameter.XmlInnerText = "0";
            // TS defaults to stored "0", which matches TINT below starting disabled;
            // ModifyParameter keeps the two in step afterwards.
            _Parameter.XmlAttributes.Add("Type", "TS");
            _Parameter.RowColIndex = rowColIndexTable["TS"];
            _Parameter.XmlIndex = 9;
            _Parameter.XmlNodeName = "P10";
            _Parameter.Key = "TS";
            Parameters.Add("TS", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "1";
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            _Parameter.DisplayList.Add(new TextBoxRange(0, 4294967)); 
            // TINT starts disabled and becomes editable only when ModifyParameter sees TS set to
            // "1".
            _Parameter.IsCellEnabled = false;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Time Synchronization Interval (0 - 4294967 sec)";
            _Parameter.XmlInnerText = "1";
            _Parameter.XmlAttributes.Add("Type", "TINT");
            _Parameter.RowColIndex = rowColIndexTable["TINT"];
            _Parameter.XmlIndex = 10;
            _Parameter.XmlNodeName = "P11";
            _Parameter.Key = "TINT";
            Parameters.Add("TINT", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.CellValue = "1";
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The maximum event count is limited to 0 through 65535, the unsigned 16-bit range.
            _Parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Max Event to be Extracted (0 - 65535)";
            _Parameter.XmlInnerText = "1";
            _Parameter.XmlAttributes.Add("Type", "MAXEVNT");
            _Parameter.RowColIndex = rowColIndexTable["MAXEVNT"];
            _Parameter.XmlIndex = 11;
            _Parameter.XmlNodeName = "P12";
            _Parameter.Key = "MAXEVNT";
            Parameters.Add("MAXEVNT", _Parameter);

            _Parameter = new EasyConnect.EasyConnectObjects.Parameter();
            _Parameter.Key = "DIVID";
            // The device name defaults to "Node" plus StationNo, e.g. "Node3" for station 3, in
            // both the cell and the XML.
            _Parameter.CellValue = "Node" + StationNo;
            _Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            _Parameter.IsCellEnabled = true;
            _Parameter.IsHeading = false;
            _Parameter.HeaderText = "Device Name";
            _Parameter.XmlInnerText = "Node" + StationNo;
            _Parameter.XmlAttributes.Add("Type", "DIVID");
            _Parameter.RowColIndex = rowColIndexTable["DIVID"];
            // Although DIVID is created last and takes XmlIndex 12 and node P13, the index table
            // places it at grid position 0.
            _Parameter.XmlIndex = 12;
            _Parameter.XmlNodeName = "P13";
            _Parameter.Key = "DIVID";
            Parameters.Add("DIVID", _Parameter);
     
        }

        /// <summary>
        /// This function will modify the node parameters value in xml
        /// </summary>
        /// <param name="param">Parameter tobe updated</param>
        /// <param name="newXmlValue">New Xml value</param>
        /// <param name="changedParamList">Out parameter as changed parameter</param>
        /// <param name="mode">Mode to update Xml or UI grid</param>
        /// <returns>true if Value found for parameter or false if not found</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Applies a new stored value to param and lists any other parameters whose state
            // changed as a result. The list is created first so the out parameter is always
            // assigned, and it stays empty unless the edited key is "TS".
            changedParamList = new List<Parameter>();
            // CellValue is derived from the new XML value through the parameter's own display
            // mapping, so a combo value "1" shows as its paired text such as "True".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            //Enable/Disable sub params
            if (param.Key == "TS")
            {
                //Enable/Disable TINT on TS value change
                Parameter _tint = (Parameter)this.Parameters["TINT"];
                // Only the exact string "1" enables TINT; "0" or any other text disables it. TINT
                // is added to the list even when its state did not change, so the caller can
                // refresh that cell.
                _tint.IsCellEnabled = (newXmlValue == "1");
                changedParamList.Add(_tint);
            }
            // The method returns true whatever the key or value.
            return true;
        }


        /// <summary>
        /// Add Default Rows 
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            // Creates the five fixed default rows for this station, saves each and returns them in
            // creation order.
            List<Row> rowList = new List<Row>();
            Row _row = null;
            RowType _rowType = RowType.NORMAL;
            // The loop index picks the row type: 0 DIAGNOSTIC, 1 DRTRIGGER, 2 DISTRBNCEPOINT, 3
            // TRANSMITCOUNTER, 4 FAILEDCOUNTER. _rowType is declared outside the loop, so raising
            // the bound without adding a branch would reuse the previous iteration's type.
            for (int _rowIndex = 0; _rowIndex < 5; _rowIndex++)
            {
                if (_rowIndex == 0 )
                {
                    _rowType = RowType.DIAGNOSTIC;
                }
                else if(_rowIndex == 1 )
                {
                    _rowType = RowType.DRTRIGGER;
                }
                else if(_rowIndex == 2 )
                {
                    _rowType = RowType.DISTRBNCEPOINT;
                }
                else if(_rowIndex == 3 )
                {
                    _rowType = RowType.TRANSMITCOUNTER;
                }
                else if(_rowIndex == 4 )
                {
                    _rowType = RowType.FAILEDCOUNTER;
                }

                // The row is built with this station as owner and true as its second argument,
                // where the loop rows below pass false.
                _row = new CourierMasterRow(this, true, _rowType, true);
                // Save is given the number from GetNextRowNo(true), asked afresh for each row,
                // before the row goes into the returned list.
                _row.Save(this, GetNextRowNo(true), false);
                rowList.Add(_row);
            }
            return rowList;
        }

        /// <summary>
        /// Creates the two default loop rows, ZLOOPR then ZLOOPX, and returns them; unlike
        /// AddDefaultRows it also attaches master-specific and logic parameters and stores the
        /// point alias name for each row.
        /// </summary>
        public override List<Row> addDefaultZloopRows()
        {
            RowType _rowType = RowType.NORMAL;
            Row _row = null;
            List<Row> rowList = new List<Row>();
           
            for (int _rowIndex = 0; _rowIndex < 2; _rowIndex++)
            {
                if (_rowIndex == 0)
                    _rowType = RowType.ZLOOPR;
                else if (_rowIndex == 1)
                    _rowType = RowType.ZLOOPX;
                // These rows pass false as the second constructor argument, where AddDefaultRows
                // passes true.
                _row = new CourierMasterRow(this, false, _rowType, true);
                _row.Save(this, GetNextRowNo(true), false);
                // The extra parameters and the alias are added only after Save has given the row
                // its number, in this fixed order.
                _row.addMasterSpecificParameters();
                _row.addLogicParameters(this, true);
                _row.savePointAliasName();
                rowList.Add(_row);
            }
            return rowList;
        }

        /// <summary>
        /// Search the periphery addres overlap in current station device.
        /// </summary>
        /// <param name="row">A valid Row object</param>
        /// <param name="overlapWith">Return the Row value that has overlap address.</param>
        /// <returns>true if overlap exist in device </returns>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            // Checks row against every other Row child of this station. A conflict is reported by
            // throwing an Exception with a Resource message; for a bit-span overlap overlapWith is
            // set to the clashing row first. overlapWith is cleared here so it stays null unless
            // such an overlap is found.
            overlapWith = null;

            int iIndexNumberOfWord = -1;

            long i1 = -1;
            long i2 = -1;
            long j1 = -1;
            long j2 = -1;


            // The edited row's settings are read once by key before the loop; OT and DF choose the
            // rule applied, ROW and COL are compared as text, and INDEX and SIZE give the bit
            // span.
            Parameter _tmpDflt = (Parameter)row.Parameters["OT"];
            Parameter _tmpMsgType = (Parameter)row.Parameters["DF"];
            Parameter _tmpUnitMapping = (Parameter)row.Parameters["UM"];
            Parameter _tmpRow = (Parameter)row.Parameters["ROW"];
            Parameter _tmpCol = (Parameter)row.Parameters["COL"];
            Parameter _tmpIndex = (Parameter)row.Parameters["INDEX"];
            Parameter _tmpSize = (Parameter)row.Parameters["SIZE"];
            
            // Each child is checked in turn and the first conflict found ends the search by
            // throwing.
            foreach (GenericObject childObj in ChildList)
            {
                bool _IsToBeCheckedForBitLevelMapping = false;

                // Children that are not rows, and the edited row itself, are skipped, so a row
                // never conflicts with itself.
                if (!(childObj is Row) ||
                    childObj == row)
                    continue;

                //Check the address range for the selected Row.

                if (_tmpDflt.XmlInnerText == "Analog Inputs" || _tmpDflt.XmlInnerText == "Analog Outputs")
                {
                    //In this case, just check for Input address.
                    if (_tmpRow.XmlInnerText == ((Parameter)childObj.Parameters["ROW"]).XmlInnerText &&
                        _tmpCol.XmlInnerText == ((Parameter)childObj.Parameters["COL"]).XmlInnerText)
                        throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                }


                // Indication rows may share a ROW and COL address with bit-level rows as long as
                // their index spans do not meet; an analog row or a command without bit setting at
                // the same address is a conflict.
                if (_tmpDflt.XmlInnerText == "Single Indications" || _tmpDflt.XmlInnerText == "Double Indications")
                {
                    // Single Indications count 1 bit per point and Double Indications 2, so i2 =
                    // INDEX + SIZE × width − 1. Example: Double Indications with INDEX 10 and SIZE
                    // 3 covers 10 through 15.
                    iIndexNumberOfWord = (_tmpDflt.XmlInnerText == "Single Indications") ? 1 : 2;
                    i1 = Convert.ToInt64(_tmpIndex.XmlInnerText);
                    i2 = i1 + (Convert.ToInt64(((Parameter)row.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                    
                    //In this case, just check for Input address.
                    if (_tmpRow.XmlInnerText == ((Parameter)childObj.Parameters["ROW"]).XmlInnerText &&
                        _tmpCol.XmlInnerText == ((Parameter)childObj.Parameters["COL"]).XmlInnerText)
                    {

                        // At the same address, an analog row or a command row whose DF is not the
                        // bit-setting kind cannot share space with an indication, so this throws
                        // without comparing spans.
                        if ((((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Analog Inputs" ||
                            ((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Analog Outputs") ||
                            (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                            ((Parameter)childObj.Parameters["DF"]).XmlInnerText != "Single Bit setting Command") ||
                            (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                            ((Parameter)childObj.Parameters["DF"]).XmlInnerText != "Two Bit setting Command"))
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                        }

                        // The other row counts 1 bit per point when it is a Single Indication or a
                        // Single Command with bit setting; its span j1 to j2 is built the same way
                        // as i1 to i2.
                        if (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Single Indications" ||
                            (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                            ((Parameter)childObj.Parameters["DF"]).XmlInnerText == "Single Bit setting Command"))
                        {
                            iIndexNumberOfWord = 1;
                            j1 = Convert.ToInt64(((Parameter)childObj.Parameters["INDEX"]).XmlInnerText);
                            j2 = j1 + (Convert.ToInt64(((Parameter)childObj.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                            _IsToBeCheckedForBitLevelMapping = true;
                        }
                        // Double Indications and two-bit Double Commands count 2 bits per point;
                        // e.g. INDEX 4 and SIZE 2 give j1 4 and j2 7.
                        if (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Double Indications" ||
                            (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                            ((Parameter)childObj.Parameters["DF"]).XmlInnerText == "Two Bit setting Command"))
                        {
                            iIndexNumberOfWord = 2;
                            j1 = Convert.ToInt64(((Parameter)childObj.Parameters["INDEX"]).XmlInnerText);
                            j2 = j1 + (Convert.ToInt64(((Parameter)childObj.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                            _IsToBeCheckedForBitLevelMapping = true;
                        }                        
                    }
                }

                // For command rows the rule depends on whether this row's DF is the bit-setting
                // kind.
                if (_tmpDflt.XmlInnerText == "Single Commands" || _tmpDflt.XmlInnerText == "Double Commands")
                {
                    // If this command is not the bit-setting kind, or the other row is analog or a
                    // non-bit-setting command, a shared ROW and COL address is a conflict
                    // outright.
                    if ((_tmpDflt.XmlInnerText == "Single Commands" && _tmpMsgType.XmlInnerText != "Single Bit setting Command") ||
                        (_tmpDflt.XmlInnerText == "Double Commands" && _tmpMsgType.XmlInnerText != "Two Bit setting Command") ||
                        (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Analog Inputs" ||
                        ((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Analog Outputs") ||
                        (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                        ((Parameter)childObj.Parameters["DF"]).XmlInnerText != "Single Bit setting Command") ||
                        (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                        ((Parameter)childObj.Parameters["DF"]).XmlInnerText != "Two Bit setting Command"))
                    {
                        //In this case, check both Input and Output address.
                        if (_tmpRow.XmlInnerText == ((Parameter)childObj.Parameters["ROW"]).XmlInnerText &&
                           _tmpCol.XmlInnerText == ((Parameter)childObj.Parameters["COL"]).XmlInnerText)
                            throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                    }
                        

                    // Bit-setting commands behave like indications: 1 bit per point for Single
                    // Commands and 2 for Double Commands, compared by span with bit-level rows at
                    // the same address.
                    if ((_tmpDflt.XmlInnerText == "Single Commands" &&
                         _tmpMsgType.XmlInnerText == "Single Bit setting Command") ||
                        (_tmpDflt.XmlInnerText == "Double Commands" &&
                         _tmpMsgType.XmlInnerText == "Two Bit setting Command"))
                    {
                        iIndexNumberOfWord = (_tmpDflt.XmlInnerText == "Single Commands") ? 1 : 2;
                        i1 = Convert.ToInt64(_tmpIndex.XmlInnerText);
                        i2 = i1 + (Convert.ToInt64(((Parameter)row.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);

                        if (_tmpRow.XmlInnerText == ((Parameter)childObj.Parameters["ROW"]).XmlInnerText &&
                            _tmpCol.XmlInnerText == ((Parameter)childObj.Parameters["COL"]).XmlInnerText)
                        {
                            if (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Single Indications" ||
                                (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                                ((Parameter)childObj.Parameters["DF"]).XmlInnerText == "Single Bit setting Command"))
                            {
                                iIndexNumberOfWord = 1;
                                j1 = Convert.ToInt64(((Parameter)childObj.Parameters["INDEX"]).XmlInnerText);
                                j2 = j1 + (Convert.ToInt64(((Parameter)childObj.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                                _IsToBeCheckedForBitLevelMapping = true;
                            }
                            if (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Double Indications" ||
                                (((Parameter)childObj.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                                ((Parameter)childObj.Parameters["DF"]).XmlInnerText == "Two Bit setting Command"))
                            {
                                iIndexNumberOfWord = 2;
                                j1 = Convert.ToInt64(((Parameter)childObj.Parameters["INDEX"]).XmlInnerText);
                                j2 = j1 + (Convert.ToInt64(((Parameter)childObj.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                                _IsToBeCheckedForBitLevelMapping = true;
                            }
                        }
                    }
                }
                
                // The flag is set only where this pass computed both spans for rows at the same
                // address, so i1 to j2 never come from an earlier child here.
                if (_IsToBeCheckedForBitLevelMapping)
                {
                    // The four tests report any shared bit between the two closed spans. Example:
                    // 10–13 against 12–17 overlaps because 12 lies in 10–13, while 10–13 against
                    // 14–15 does not, since none of the four tests holds.
                    if ((i1 >= j1 && i1 <= j2) ||
                        (i2 >= j1 && i2 <= j2) ||
                        (j1 >= i1 && j1 <= i2) ||
                        (j2 >= i1 && j2 <= i2))
                    {
                        //Overlap Found
                        overlapWith = (Row)childObj;
                        // The message names where the clash lies: a profile row against a
                        // non-profile row names this station's protocol and display name, a
                        // non-profile row against a profile row names that profile row, and rows
                        // of the same kind get the generic message.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " +
                                ProtocolName + " " + displayName + " " +
                                Resource.mapping);

                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " +
                                childObj.Name + " " + Resource.of + " " + displayName + " " +
                                ProtocolName + ".");

                        else
                            throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                    }
                }

            }
            // Reached only when no child conflicts, so this method either returns false or throws,
            // never returns true.
            return false;
        }           

        /// <summary>
        /// Reports whether a source row can be mapped into this station: digital inputs need at
        /// least one Courier digital output data type, analog inputs at least one analog output
        /// type, and every other basic type gives false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes _txMapFrom = mapFromRow.BasicType;
            int _availableProfileRows = 0;
            if (_txMapFrom == BasicTypes.DIGITAL_INPUT)
            {
                _availableProfileRows = CourierMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if(_txMapFrom == BasicTypes.ANALOG_INPUT)
            {
                _availableProfileRows = CourierMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            // True only when the matching list has at least one entry; for any other source type
            // the count stays 0.
            return (_availableProfileRows > 0);
        }

        /// <summary>
        /// Groups profile rows for the auto-map form so each AutoMapItem is paired with the rows
        /// that share its Courier type. The group name is the OT display text, except that rows
        /// whose DF shows "BitString-2Byte" go into a group of that name as digital input.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> protocolMap = new Dictionary<AutoMapItem, List<GenericObject>>();

            // A null selection means every child of this station is considered.
            if (selectedRows == null)
                selectedRows = this.ChildList;

            foreach (GenericObject obj in selectedRows)
            {
                // Only profile rows are grouped; all other children are skipped.
                if (obj.ElementType != ElementType.ProfileRow)
                    continue;
                
                // A row must also pass its own check against the destination station before it is
                // listed.
                if (((Row)obj).whetherDiaplayInAutoMapForm(destStation))
                {
                    Parameter _tmpDflt = (Parameter)obj.Parameters["OT"];
                    Parameter _tmpMsgType = (Parameter)obj.Parameters["DF"];
                    BasicTypes _basicType = ((Row)obj).BasicType;
                    string _courierType = _tmpDflt.CellValue;

                    // A "BitString-2Byte" data format overrides both the group name and the basic
                    // type, so whatever its OT, such a row lands in the "BitString-2Byte" group as
                    // DIGITAL_INPUT.
                    if (_tmpMsgType.CellValue == "BitString-2Byte")
                    {
                        _basicType = BasicTypes.DIGITAL_INPUT;
                        _courierType = "BitString-2Byte";
                    }

                    bool exist = false;
                    // Existing groups are found by scanning the keys for a ProtocolType equal to
                    // the type name; a match appends the row and stops the scan.
                    foreach (KeyValuePair<AutoMapItem, List<GenericObject>> item in protocolMap)
                    {
                        if (item.Key.ProtocolType == _courierType)
                        {
                            exist = true;
                            item.Value.Add(obj);
                            break;
                        }
                    }
                    if (!exist)
                    {
                        //Create new map item
                        List<GenericObject> _columnList = new List<GenericObject>();
                        _columnList.Add(obj);
                        // With no match a new AutoMapItem is built from the type name and this
                        // row's basic type, so the first row of a group decides that basic type.
                        AutoMapItem _mapItem = new AutoMapItem(_courierType, _basicType);
                        protocolMap.Add(_mapItem, _columnList);
                    }
                }
            }
            return protocolMap;
        }
        #endregion
        #region Overridden Methods

        /// <summary>
        /// Get Combo box values and index mapping 
        /// e.g Index0 to Data metamap , Index 1 to Excel
        /// </summary>
        public override Dictionary<int, System.Collections.ArrayList> GetAllComboBoxValues()
        {
            // Returns the combo-box choices for row grid columns, keyed by column index 0, 1, 2, 9
            // and 10; no other index gets an entry.
            Dictionary<int, System.Collections.ArrayList> _comboBoxValues = new Dictionary<int, System.Collections.ArrayList>();
            System.Collections.ArrayList _lstComboBoxValues = new System.Collections.ArrayList();
            // Columns 0 and 1 take their lists from CourierMasterRowDataType: the row data types
            // and the Excel data formats.
            _comboBoxValues.Add(0, CourierMasterRowDataType.GetRowDataTypeList());
            _comboBoxValues.Add(1, CourierMasterRowDataType.GetExcelDataFormatList());

            _lstComboBoxValues.Clear();
            // Column 2 lists the three update modes; these entries carry display text only.
            _lstComboBoxValues.Add(new ComboBoxRange("Update by Polling"));
            _lstComboBoxValues.Add(new ComboBoxRange("Event Consume"));
            _lstComboBoxValues.Add(new ComboBoxRange("Events and Polling"));
            _comboBoxValues.Add(2, _lstComboBoxValues);

            // A fresh ArrayList is created for each later column because column 2 keeps a
            // reference to the first list; adding to that one again would change column 2's
            // choices.
            _lstComboBoxValues = new System.Collections.ArrayList();
            // Column 9 offers ten scale factors, each a power of ten from 1000 down to 0.000001.
            _lstComboBoxValues.Add(new ComboBoxRange("1000"));
            _lstComboBoxValues.Add(new ComboBoxRange("100"));
            _lstComboBoxValues.Add(new ComboBoxRange("10"));
            _lstComboBoxValues.Add(new ComboBoxRange("1"));
            _lstComboBoxValues.Add(new ComboBoxRange("0.1"));
            _lstComboBoxValues.Add(new ComboBoxRange("0.01"));
            _lstComboBoxValues.Add(new ComboBoxRange("0.001"));
            _lstComboBoxValues.Add(new ComboBoxRange("0.0001"));
            _lstComboBoxValues.Add(new ComboBoxRange("0.00001"));
            _lstComboBoxValues.Add(new ComboBoxRange("0.000001"));
            _comboBoxValues.Add(9, _lstComboBoxValues);

            _lstComboBoxValues = new System.Collections.ArrayList();
            // Column 10 pairs Disable with stored "0" and Enable with stored "1".
            _lstComboBoxValues.Add(new ComboBoxRange("Disable","0"));
            _lstComboBoxValues.Add(new ComboBoxRange("Enable","1"));
            _comboBoxValues.Add(10, _lstComboBoxValues);
            
            return _comboBoxValues;
        }

        /// <summary>
        /// Search the overlap within the list of rows.
        /// </summary>
        /// <param name="listObject">List of rows as dictionary.</param>
        /// <returns>true if overlap exist</returns>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            // Checks a batch of rows, keyed by worksheet row number, against each other using the
            // same address rules as the single-row overload. Each row is compared only with rows
            // taken earlier from the dictionary, so every pair is checked once; the first conflict
            // throws with both keys in the message, otherwise the result is false.
            int iIndexNumberOfWord = -1;

            //For Current Row validation
            long i1 = -1;
            long i2 = -1;
            long j1 = -1;
            long j2 = -1;

            // Holds the rows already checked; a row is added after its own comparisons, so it is
            // never compared with itself or with rows that come later.
            Dictionary<int, Row> overlapCheckTable = new Dictionary<int, Row>();
            
            // Rows are visited in the dictionary's enumeration order and the later row of a
            // clashing pair is the one that throws; e.g. keys 5 then 8 at the same analog address
            // give the key pair "8,5".
            foreach (KeyValuePair<int, Row> currentRow in listObject)
            {
                Parameter _tmpDflt = (Parameter)currentRow.Value.Parameters["OT"];
                Parameter _tmpMsgType = (Parameter)currentRow.Value.Parameters["DF"];
                Parameter _tmpUnitMapping = (Parameter)currentRow.Value.Parameters["UM"];
                Parameter _tmpRow = (Parameter)currentRow.Value.Parameters["ROW"];
                Parameter _tmpCol = (Parameter)currentRow.Value.Parameters["COL"];
                Parameter _tmpIndex = (Parameter)currentRow.Value.Parameters["INDEX"];
                Parameter _tmpSize = (Parameter)currentRow.Value.Parameters["SIZE"];

                bool _IsToBeCheckedForBitLevelMapping = false;

                foreach (KeyValuePair<int, Row> prevRow in overlapCheckTable)
                {
                    // Null entries, and the same Row object stored under a second key, are
                    // skipped.
                    if (prevRow.Value == null || prevRow.Value == currentRow.Value)
                    {
                        continue;
                    }

                    //Check the address range for the selected Row.

                    if (_tmpDflt.XmlInnerText == "Analog Inputs" || _tmpDflt.XmlInnerText == "Analog Outputs")
                    {
                        //In this case, just check for Input address.
                        if (_tmpRow.XmlInnerText == ((Parameter)prevRow.Value.Parameters["ROW"]).XmlInnerText &&
                            _tmpCol.XmlInnerText == ((Parameter)prevRow.Value.Parameters["COL"]).XmlInnerText)
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " +
                                currentRow.Key + "," + prevRow.Key);

                    }

                    // Indication rows follow the same rule as the single-row check; e.g. Single
                    // Indications with INDEX 0 and SIZE 8 cover 0 through 7.
                    if (_tmpDflt.XmlInnerText == "Single Indications" || _tmpDflt.XmlInnerText == "Double Indications")
                    {
                        iIndexNumberOfWord = (_tmpDflt.XmlInnerText == "Single Indications") ? 1 : 2;
                        i1 = Convert.ToInt64(_tmpIndex.XmlInnerText);
                        i2 = i1 + (Convert.ToInt64(_tmpSize.XmlInnerText) * iIndexNumberOfWord - 1);

                        //In this case, just check for Input address.
                        if (_tmpRow.XmlInnerText == ((Parameter)prevRow.Value.Parameters["ROW"]).XmlInnerText &&
                            _tmpCol.XmlInnerText == ((Parameter)prevRow.Value.Parameters["COL"]).XmlInnerText)
                        {
                            
                            // An analog row or a non-bit-setting command already at this ROW and
                            // COL clashes at once, without a span comparison.
                            if ((((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Analog Inputs" ||
                                ((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Analog Outputs") ||
                                (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                                ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText != "Single Bit setting Command") ||
                                (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                                ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText != "Two Bit setting Command"))
                            {
                                throw new Exception(Resource.addressoverlapcheckworksheetrow + " " +
                                    currentRow.Key + "," + prevRow.Key);
                            }

                            if (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Single Indications" ||
                                (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                                ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText == "Single Bit setting Command"))
                            {
                                iIndexNumberOfWord = 1;
                                j1 = Convert.ToInt64(((Parameter)prevRow.Value.Parameters["INDEX"]).XmlInnerText);
                                j2 = j1 + (Convert.ToInt64(((Parameter)prevRow.Value.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                                _IsToBeCheckedForBitLevelMapping = true;
                            }
                            if (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Double Indications" ||
                                (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                                ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText == "Two Bit setting Command"))
                            {
                                iIndexNumberOfWord = 2;
                                j1 = Convert.ToInt64(((Parameter)prevRow.Value.Parameters["INDEX"]).XmlInnerText);
                                j2 = j1 + (Convert.ToInt64(((Parameter)prevRow.Value.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                                _IsToBeCheckedForBitLevelMapping = true;
                            }
                            
                        }
                    }

                    // A non-bit-setting command, or any earlier analog or non-bit-setting command
                    // at the same address, clashes outright; bit-setting commands are compared by
                    // span.
                    if (_tmpDflt.XmlInnerText == "Single Commands" || _tmpDflt.XmlInnerText == "Double Commands")
                    {
                        if ((_tmpDflt.XmlInnerText == "Single Commands" && _tmpMsgType.XmlInnerText != "Single Bit setting Command") ||
                            (_tmpDflt.XmlInnerText == "Double Commands" && _tmpMsgType.XmlInnerText != "Two Bit setting Command") ||
                            (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Analog Inputs" ||
                            ((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Analog Outputs") ||
                            (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                            ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText != "Single Bit setting Command") ||
                            (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                            ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText != "Two Bit setting Command"))
                        {

                            //In this case, check both Input and Output address.
                            if (_tmpRow.XmlInnerText == ((Parameter)prevRow.Value.Parameters["ROW"]).XmlInnerText &&
                               _tmpCol.XmlInnerText == ((Parameter)prevRow.Value.Parameters["COL"]).XmlInnerText)
                                throw new Exception(Resource.addressoverlapcheckworksheetrow + " " +
                                    currentRow.Key + "," + prevRow.Key);

                        }


                        // For a bit-setting command the span i1 to i2 is computed before the
                        // address test, and j1 to j2 only when the earlier row is a bit-level
                        // indication or command at that address.
                        if ((_tmpDflt.XmlInnerText == "Single Commands" &&
                             _tmpMsgType.XmlInnerText == "Single Bit setting Command") ||
                            (_tmpDflt.XmlInnerText == "Double Commands" &&
                             _tmpMsgType.XmlInnerText == "Two Bit setting Command"))
                        {
                            iIndexNumberOfWord = (_tmpDflt.XmlInnerText == "Single Commands") ? 1 : 2;
                            i1 = Convert.ToInt64(_tmpIndex.XmlInnerText);
                            i2 = i1 + (Convert.ToInt64(_tmpSize.XmlInnerText) * iIndexNumberOfWord - 1);

                            if (_tmpRow.XmlInnerText == ((Parameter)prevRow.Value.Parameters["ROW"]).XmlInnerText &&
                                _tmpCol.XmlInnerText == ((Parameter)prevRow.Value.Parameters["COL"]).XmlInnerText)
                            {
                                if (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Single Indications" ||
                                    (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Single Commands" &&
                                    ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText == "Single Bit setting Command"))
                                {
                                    iIndexNumberOfWord = 1;
                                    j1 = Convert.ToInt64(((Parameter)prevRow.Value.Parameters["INDEX"]).XmlInnerText);
                                    j2 = j1 + (Convert.ToInt64(((Parameter)prevRow.Value.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                                    _IsToBeCheckedForBitLevelMapping = true;
                                }
                                if (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Double Indications" ||
                                    (((Parameter)prevRow.Value.Parameters["OT"]).XmlInnerText == "Double Commands" &&
                                    ((Parameter)prevRow.Value.Parameters["DF"]).XmlInnerText == "Two Bit setting Command"))
                                {
                                    iIndexNumberOfWord = 2;
                                    j1 = Convert.ToInt64(((Parameter)prevRow.Value.Parameters["INDEX"]).XmlInnerText);
                                    j2 = j1 + (Convert.ToInt64(((Parameter)prevRow.Value.Parameters["SIZE"]).XmlInnerText) * iIndexNumberOfWord - 1);
                                    _IsToBeCheckedForBitLevelMapping = true;
                                }
                            }
                        }
                    }
                    // Spans are compared only after a bit-level row at the same address has set
                    // the flag for the current row.
                    if (_IsToBeCheckedForBitLevelMapping)
                    {
                        if ((i1 >= j1 && i1 <= j2) ||
                            (i2 >= j1 && i2 <= j2) ||
                            (j1 >= i1 && j1 <= i2) ||
                            (j2 >= i1 && j2 <= i2))
                        {

                            // Any shared bit index is a clash; e.g. 0–7 against 6–9 throws, naming
                            // both worksheet row keys.
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " +
                                                currentRow.Key + "," + prevRow.Key);
                        }
                    }
                }

                //After Overlap check, add this row to the checktable
                overlapCheckTable.Add(currentRow.Key, currentRow.Value);
            }
            // Reached only when no pair clashes; a conflict never returns true.
            return false;
        }
        /// <summary>
        /// Update paramters of same Rows. 
        /// Update Parameter Values from excel rows and mapped rows to mapped rows if the request name of both same.
        /// </summary>
        /// <param name="excelRows">Excel Rows</param>
        /// <param name="mappedRows">Mapped rows in a destination station</param>
        /// <param name="excelRowsToUpdate">Updated excel rows , overlap parameter removed</param>
        /// <returns>updated datachange rows.</returns>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            // For each mapped row, finds the first imported row with the same OT and DF text and
            // the same numeric COL, ROW, INDEX and SIZE, copies six settings from it, and returns
            // the mapped rows that changed. A matched imported row is removed, so it cannot update
            // a second mapped row.
            ArrayList changedRow = new ArrayList();
            // excelRowsToUpdate is the same list object as excelRows, not a copy, so the removals
            // below shrink the caller's excelRows too.
            excelRowsToUpdate = excelRows;
            long col, row, index, size, col1, row1, index1, size1;
            foreach (Row mappedRow in mappedRows)
            {
                // Address values are parsed as numbers, so "010" and "10" match; text that is not
                // a number makes Convert.ToInt64 throw a FormatException.
                col = Convert.ToInt64(((Parameter)mappedRow.Parameters["COL"]).XmlInnerText);
                row = Convert.ToInt64(((Parameter)mappedRow.Parameters["ROW"]).XmlInnerText);
                index = Convert.ToInt64(((Parameter)mappedRow.Parameters["INDEX"]).XmlInnerText);
                size = Convert.ToInt64(((Parameter)mappedRow.Parameters["SIZE"]).XmlInnerText);

                foreach (Row excelRow in excelRows)
                {
                    // OT and DF are compared as exact text before any number is parsed from the
                    // imported row.
                    if (((Parameter)excelRow.Parameters["OT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["OT"]).XmlInnerText &&
                        ((Parameter)excelRow.Parameters["DF"]).XmlInnerText == ((Parameter)mappedRow.Parameters["DF"]).XmlInnerText)
                    {
                     
                        col1 = Convert.ToInt64(((Parameter)excelRow.Parameters["COL"]).XmlInnerText);
                        row1 = Convert.ToInt64(((Parameter)excelRow.Parameters["ROW"]).XmlInnerText);
                        index1 = Convert.ToInt64(((Parameter)excelRow.Parameters["INDEX"]).XmlInnerText);
                        size1 = Convert.ToInt64(((Parameter)excelRow.Parameters["SIZE"]).XmlInnerText);

                        // A mapped row at COL 2, ROW 1, INDEX 0, SIZE 8 matches only an imported
                        // row with those same four numbers. DBAND, Comments, UM, SCL and NPOINTS
                        // then get the imported XML text in both CellValue and XmlInnerText, while
                        // SELREQ copies the stored value and derives its shown text through
                        // GetDisplayValue.
                        if (col == col1 && row == row1 && index == index1 && size == size1)
                        {
                            ((Parameter)mappedRow.Parameters["DBAND"]).CellValue = ((Parameter)mappedRow.Parameters["DBAND"]).XmlInnerText = ((Parameter)excelRow.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)excelRow.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SELREQ"]).CellValue = ((Parameter)mappedRow.Parameters["SELREQ"]).GetDisplayValue(((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["Comments"]).CellValue = ((Parameter)mappedRow.Parameters["Comments"]).XmlInnerText = ((Parameter)excelRow.Parameters["Comments"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["UM"]).CellValue = ((Parameter)mappedRow.Parameters["UM"]).XmlInnerText = ((Parameter)excelRow.Parameters["UM"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SCL"]).CellValue = ((Parameter)mappedRow.Parameters["SCL"]).XmlInnerText = ((Parameter)excelRow.Parameters["SCL"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["NPOINTS"]).CellValue = ((Parameter)mappedRow.Parameters["NPOINTS"]).XmlInnerText = ((Parameter)excelRow.Parameters["NPOINTS"]).XmlInnerText;
                            
                            // A mapped row is added at most once, since the inner loop ends at its
                            // first match.
                            changedRow.Add(mappedRow);
                            // The break right after Remove is needed: removing from the list being
                            // enumerated would make the next step of the foreach throw
                            // InvalidOperationException.
                            excelRowsToUpdate.Remove(excelRow);
                            break;
                        }
                    }
                }
            }
            // Holds only mapped rows that found a match; an empty list means nothing was updated.
            return changedRow;
        }
       
        #endregion
    }
}
