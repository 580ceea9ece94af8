/*
 * Models a Selbevio Modbus master node as a station. When created, the node adds itself to its
 * parent's children and builds its own node-level parameters. Those parameters are the node
 * number, state, address and time-sync settings, each placed in the Channel Interface grid through
 * rowColIndexTable. ModifyParameter keeps the time-sync interval enabled only while time sync is
 * on. IsRowOverlapped rejects a row whose alarm and address ranges both overlap another row of the
 * same SI format. GetSourceProtocolTypes groups profile rows by basic type for auto-mapping.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Data.OleDb;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SelbevioModbusMasterStation : Station
    {
        
        /// <summary>
        /// Maps a parameter key to its grid row in the Channel Interface window. It must be filled
        /// before InitializeParameters, which looks up every key here.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        
        /// <summary>
        /// The key is built from the parent's device id, so the parent must already have an
        /// Elementkey. The node names itself "Node_" plus its station number, for example "Node_3".
        /// </summary>
        public SelbevioModbusMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = GlobalData.ProtocolList.getProtocol("Selbevio_Modbus_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("Selbevio_Modbus_Master");
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // The node registers itself with the parent here, so callers must not add it to
            // ChildList again.
            Parent.ChildList.Add(this);

            // Initialize table for parameters indexes with grid view rows.
            InitRowColIndexTable();
            // This order matters: InitializeParameters reads rowColIndexTable, and calling it
            // first would throw KeyNotFoundException.
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            // following index are set according to rows for display in Channel Interface window.
            // set -1 for values that are never to display in window.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
           

            // The shown parameters take grid rows 0, 1 and 2 in this order: address, time sync,
            // then interval.
            rowColIndexTable.Add("NADDRESS", i++);
            rowColIndexTable.Add("TIMESYNC", i++);
            rowColIndexTable.Add("TIMEINTERVAL", i++);
           
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }
        /// <summary>
        /// Adds the five node parameters with XmlIndex 0 to 4 and XML node names P1 to P5, in that
        /// order. NODENO and NSTATE are disabled and have no header, because their index is -1.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter newPara = new Parameter();
            newPara.Key = "NODENO";
            newPara.CellValue = string.Empty;
            newPara.DisplayControl = GridViewControlType.TEXTBOX;
            newPara.IsCellEnabled = false;
            newPara.IsHeading = false;
            newPara.HeaderText = string.Empty;

            // The node number is taken from StationNo when the parameters are created. Later
            // changes to StationNo do not update it.
            newPara.XmlInnerText = StationNo.ToString();
            newPara.XmlAttributes.Add("Type", newPara.Key);
            newPara.RowColIndex = rowColIndexTable[newPara.Key];
            newPara.XmlIndex = 0;
            newPara.XmlNodeName = "P1";
            Parameters.Add(newPara.Key, newPara);

            newPara = new Parameter();
            newPara.Key = "NSTATE";
            newPara.CellValue = string.Empty;
            newPara.DisplayControl = GridViewControlType.TEXTBOX;
            newPara.IsCellEnabled = false;
            newPara.IsHeading = false;
            newPara.HeaderText = string.Empty;

            newPara.XmlInnerText = "1"; /*By default keep the nodes in Operational state*/
            newPara.XmlAttributes.Add("Type", newPara.Key);
            newPara.RowColIndex = rowColIndexTable[newPara.Key];
            newPara.XmlIndex = 1;
            newPara.XmlNodeName = "P2";
          
            Parameters.Add(newPara.Key, newPara);
     

            newPara = new Parameter();
            newPara.Key = "NADDRESS";
            newPara.CellValue = "1";
            newPara.DisplayControl = GridViewControlType.TEXTBOX;
            // Node address entry is limited to the range 1 to 247, and the default is 1.
            newPara.DisplayList.Add(new TextBoxRange(1, 247));
            newPara.IsCellEnabled = true;
            newPara.IsHeading = false;
            newPara.HeaderText = "Node Address (1 – 247)";
            newPara.XmlInnerText = newPara.CellValue;
            newPara.XmlAttributes.Add("Type", newPara.Key);
            newPara.RowColIndex = rowColIndexTable[newPara.Key];
            newPara.XmlIndex = 2;
            newPara.XmlNodeName = "P3";
            Parameters.Add(newPara.Key, newPara);


            newPara = new Parameter();
            newPara.Key = "TIMESYNC";
            newPara.CellValue = "Enable";
            newPara.DisplayControl = GridViewControlType.COMBOBOX;
            // The combo shows Enable or Disable but stores "1" or "0", so XmlInnerText "1" here
            // matches the "Enable" cell.
            newPara.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            newPara.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            newPara.IsCellEnabled = true;
            newPara.IsHeading = false;
            newPara.HeaderText = "Time Sync";
            newPara.XmlInnerText = "1";
            newPara.XmlAttributes.Add("Type", newPara.Key);
            newPara.RowColIndex = rowColIndexTable[newPara.Key];
            newPara.XmlIndex = 3;
            newPara.XmlNodeName = "P4";
            Parameters.Add(newPara.Key, newPara);

            newPara = new Parameter();
            newPara.Key = "TIMEINTERVAL";
            newPara.CellValue = "60";
            newPara.DisplayControl = GridViewControlType.TEXTBOX;
            // The interval is in seconds, from 0 to 4294967, with a default of 60. It starts
            // enabled because time sync starts enabled.
            newPara.DisplayList.Add(new TextBoxRange(0, 4294967));
            newPara.IsCellEnabled = true;
            newPara.IsHeading = false;
            newPara.HeaderText = "Time Synchronization Interval (0 – 4294967 sec)";
            newPara.XmlInnerText = newPara.CellValue;
            newPara.XmlAttributes.Add("Type", newPara.Key);
            newPara.RowColIndex = rowColIndexTable[newPara.Key];
            newPara.XmlIndex = 4;
            newPara.XmlNodeName = "P5";
            Parameters.Add(newPara.Key, newPara);


        }
       
        /// <summary>
        /// Stores the new XML value and the display text derived from it. The method always returns
        /// true, and it reports dependent parameters through changedParamList so the caller can
        /// refresh them.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            switch (param.Key)
            {
                case "TIMESYNC":
                    {
                        Parameter para = (Parameter)Parameters["TIMEINTERVAL"];
                        // Only the value "1" enables the interval cell. Setting time sync to "0"
                        // greys it out, but its stored value is kept.
                        para.IsCellEnabled = (newXmlValue == "1");
                        changedParamList.Add(para);
                        break;
                    }
            }
            return true;
        }
        
        /// <summary>
        /// Creates one default row and saves it under the next free row number before returning it
        /// in a one-item list.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> row = new List<Row>();
            Row newRow = new SelbevioModbusMasterRow(this, true, true);
            newRow.Save(this, GetNextRowNo(true), false);
            row.Add(newRow);
            return row;
        }
        /// <summary>
        /// Reports an overlap by throwing an exception carrying a resource message. It sets
        /// overlapWith first and never returns true, so callers must catch the exception rather
        /// than test the result.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            // Diagnostic rows skip every check.
            if (!row.IsDiagPoint)
            {
                #region Retreiving Reqd Values
                Parameter newRowPara_StartAddress = (Parameter)row.Parameters["Start"];
                Parameter newRowPara_StartAlarm = (Parameter)row.Parameters["STRTALRM"];
                Parameter newRowPara_NumOfAlarms = (Parameter)row.Parameters["NALARMS"];
                Parameter newRowPara_NumOfBlocks = (Parameter)row.Parameters["NBLOCKS"];

                double newRowStartAlarm = Convert.ToInt64(newRowPara_StartAlarm.XmlInnerText);
                // The alarm span is closed: start 10 with NALARMS 5 gives alarms 10 to 14.
                double newRowEndAlarm = newRowStartAlarm + Convert.ToInt64(newRowPara_NumOfAlarms.XmlInnerText) - 1; /* Calculating Last Alarm Address for new Row */

                double newRowStartAddress = Convert.ToInt64(newRowPara_StartAddress.XmlInnerText);
                // The address span covers one address unless NBLOCKS is enabled. Then start 100
                // with 3 blocks gives 100 to 102.
                double newRowEndAddress = newRowStartAddress;
                #endregion
                #region Check Max Alarm And Start Address Limit
                /* Check Whether Max Alarm Limit has been exceeded */
                TextBoxRange newRowAlarms_tb = (TextBoxRange)newRowPara_StartAlarm.DisplayList[0];
                // The end alarm is compared with the upper bound of STRTALRM's first display
                // range, which must be a TextBoxRange or the cast throws.
                if (newRowEndAlarm > Convert.ToInt64(newRowAlarms_tb.maxRange))
                    throw new Exception(Resource.alarmsshouldbeintherange + Resource.space +
                        Convert.ToInt64(newRowAlarms_tb.minRange) + " - " + Convert.ToInt64(newRowAlarms_tb.maxRange));
                if (newRowPara_NumOfBlocks.IsCellEnabled)
                {
                    newRowEndAddress = newRowStartAddress + Convert.ToInt64(newRowPara_NumOfBlocks.XmlInnerText) - 1;
                    /* Check Whether Max Start address Limit has been exceeded */
                    TextBoxRange newRowStartAddress_tb = (TextBoxRange)newRowPara_StartAddress.DisplayList[0];
                    if (newRowEndAddress > Convert.ToInt64(newRowStartAddress_tb.maxRange))
                        throw new Exception(Resource.blocksshouldbeintherange + Resource.space +
                            Convert.ToInt64(newRowStartAddress_tb.minRange) + " - " + Convert.ToInt64(newRowStartAddress_tb.maxRange));
                }
                #endregion
                #region Check Row isn't Overlapping with Any other Row
                // Every other Row among the children is compared. Non-row children and the row
                // itself are skipped.
                foreach (GenericObject generic in this.ChildList)
                {
                    /* 1. Check added generic is a Row 
                     * 2. Check added generic is not the Row to which we want to Map Rows
                     * */
                    if (!(generic is Row && generic != row))
                        continue;
                    /* check whether the point type is of Alarm then only go for  checking for the overlapping */
                    Parameter existingRowPara_PointType = (Parameter)row.Parameters["Format"];
                    Parameter para_pointType = (Parameter)generic.Parameters["Format"];
                    // Rows are compared only when both have the same one of the two SI-mapped
                    // formats. Rows using any other format, such as "Alarm Signals with flags",
                    // are never checked for overlap.
                    if ((para_pointType.XmlInnerText == "Annunciator events mapped to SI" && existingRowPara_PointType.XmlInnerText == "Annunciator events mapped to SI") || (para_pointType.XmlInnerText == "Alarm Signals mapped to SI" && existingRowPara_PointType.XmlInnerText == "Alarm Signals mapped to SI"))
                    {
                        Parameter scannedRowPara_StartAlarm = (Parameter)generic.Parameters["STRTALRM"];
                        Parameter scannedRowPara_NumOfAlarms = (Parameter)generic.Parameters["NALARMS"];

                        /* 1. Retrieving Values of Alarm Address for Scanned Row from Gripview*/
                        double scannedRowStartAlarm = Convert.ToInt64(scannedRowPara_StartAlarm.XmlInnerText);
                        // The four tests below amount to closed-interval intersection. For
                        // example, new alarms 10 to 14 against scanned 12 to 20 overlap, because
                        // 14 lies between 12 and 20.
                        double scannedRowEndAlarm = scannedRowStartAlarm + Convert.ToInt64(scannedRowPara_NumOfAlarms.XmlInnerText) - 1;/* Calculating Last Alarm Address for scanned Row */

                        /* Comparing Alarm Addreses of both newly added row and already scanned row */
                        /* Alarm Overlap can be broken into following 3 Cases:*/
                        /* 1. newRowStartAlarm can be in between the range of alarm addresses of  scannedRow.*/
                        /* 2. newRowEndAlarm can be in between the range of alarm addresses of  scannedRow.*/
                        /* 3. scannedRowStartAlarm and scannedRowEndAlarm can be within the range of newly added Row's Alarm Addresses */
                        if ((newRowStartAlarm >= scannedRowStartAlarm && newRowStartAlarm <= scannedRowEndAlarm) ||
                            (newRowEndAlarm >= scannedRowStartAlarm && newRowEndAlarm <= scannedRowEndAlarm) ||
                            (scannedRowStartAlarm >= newRowStartAlarm && scannedRowStartAlarm <= newRowEndAlarm) ||
                            (scannedRowEndAlarm >= newRowStartAlarm && scannedRowEndAlarm <= newRowEndAlarm))
                        {

                            /* 1. Retrieving Values of Alarm Addresss & Source Address for Scanned Row from Gripview*/
                            Parameter scannedRowPara_StartAddress = (Parameter)generic.Parameters["Start"];

                            // The address ranges are compared only after the alarm ranges overlap,
                            // so both must intersect before the row is rejected.
                            double scannedRowStartAddress = Convert.ToInt64(scannedRowPara_StartAddress.XmlInnerText);
                            double scannedRowEndAddress = scannedRowStartAddress;

                            Parameter scannedRowPara_NumOfBlocks = (Parameter)generic.Parameters["NBLOCKS"];
                            if (scannedRowPara_NumOfBlocks.IsCellEnabled)
                            {
                                scannedRowEndAddress = scannedRowStartAddress + Convert.ToInt64(scannedRowPara_NumOfBlocks.XmlInnerText) - 1;
                            }

                            /* Comparing Start and End Address of both rows */
                            /* Source Address Overlap can be broken into following 3 Cases:*/
                            /* 1. newRowStartAddress can be in between the range of alarm addresses of  scannedRow.*/
                            /* 2. newRowEndAddress can be in between the range of alarm addresses of  scannedRow.*/
                            /* 3. scannedRowStartSourceAddress and scannedRowEndSourceAddress can be within the range of newly added Row's Alarm Addresses */
                            if ((newRowStartAddress >= scannedRowStartAddress && newRowStartAddress <= scannedRowEndAddress) ||
                                (newRowEndAddress >= scannedRowStartAddress && newRowEndAddress <= scannedRowEndAddress) ||
                                (scannedRowStartAddress >= newRowStartAddress && scannedRowStartAddress <= newRowEndAddress) ||
                                (scannedRowEndAddress >= newRowStartAddress && scannedRowEndAddress <= newRowEndAddress))
                            {
                                // The same conflict message is thrown whatever the profile-row
                                // status of the two rows.
                                overlapWith = (Row)generic;
                                /* throw an Exception or ask Alert's Only when alarm overlap is found */
                                if (row.IsProfileRow && !overlapWith.IsProfileRow)
                                    throw new Exception(Resource.alarmpointseventsconflictswithalreadyconfiguredpoints);
                                else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                                    throw new Exception(Resource.alarmpointseventsconflictswithalreadyconfiguredpoints);
                                else
                                    throw new Exception(Resource.alarmpointseventsconflictswithalreadyconfiguredpoints);
                            }
                        }
                    }

                }
                #endregion
            }
            // Reached only when no range limit was exceeded and no overlap was found.
            return false;
        }
        /// <summary>
        /// The mapping test depends on how many output object types GetObjectTypeList offers for
        /// the row's basic type. That overload returns an empty list, so the count is 0 and this
        /// returns false for every row.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes basicType = mapFromRow.BasicType;
            int AvailableComboOptions = 0;
            if (basicType == BasicTypes.DIGITAL_INPUT)
            {
                AvailableComboOptions = SelbevioModbusMasterRowDataType.GetObjectTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (basicType == BasicTypes.ANALOG_INPUT)
            {
                AvailableComboOptions = SelbevioModbusMasterRowDataType.GetObjectTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return (AvailableComboOptions > 0);
        }
        // AutoMapping Start

        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            
            Dictionary<AutoMapItem, List<GenericObject>> sourceProtocolList = new Dictionary<AutoMapItem, List<GenericObject>>();
            // A null selection means every child of this station is considered.
            if (selectedRows == null)
                selectedRows = ChildList;
            foreach (GenericObject generic in selectedRows)
            {
                if (generic.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)generic).whetherDiaplayInAutoMapForm(destStation) )
                    {
                        // Rows are grouped by the text of their BasicType. Each group is stored
                        // under an AutoMapItem whose ProtocolType holds that text.
                        string option = Convert.ToString(((Row)generic).BasicType);
                        bool isAdded = false;
                        // Looks for an existing group by comparing the ProtocolType strings, so
                        // rows of the same type share one list however many times they appear.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> kvp in sourceProtocolList)
                        {
                            if (kvp.Key.ProtocolType == option)
                            {
                                isAdded = true;
                                kvp.Value.Add(generic);
                                break;
                            }
                        }
                        // The first row of a new type starts a new group. The result therefore
                        // holds one entry for each distinct basic type found.
                        if (!isAdded)
                        {
                            List<GenericObject> AddList = new List<GenericObject>();
                            AddList.Add(generic);
                            AutoMapItem autoMapItem = new AutoMapItem(option, ((Row)generic).BasicType);
                            sourceProtocolList.Add(autoMapItem, AddList);
                        }
                    }
                }
            }
            return sourceProtocolList;
        }

        // AutoMapping End
    }
}
