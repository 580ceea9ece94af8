/*
 * Models an Event Logger Master station that owns event-logger rows and holds seven parameters:
 * node number, device name, logger type, date position, data position, delimiter and start
 * characters. The constructor attaches the station to its parent, then builds the column-index
 * table before InitializeParameters, which reads it for every parameter. AddDefaultRows seeds one
 * diagnostic row. ModifyParameter validates and normalizes edits and locks the layout fields when
 * the logger type is Type2. GetSourceProtocolTypes groups eligible profile rows by their GPC value
 * for auto-mapping.
 */
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class EventLoggerMasterStation : Station
    {
        /// <summary>
        /// Grid column positions by parameter key. NODENO is -1 and gets no column, and this column
        /// order (DIVID, ELTYPE, DATEPOS, and so on) differs from the XML order set in
        /// InitializeParameters.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Key generation needs the parent's device ID, and the station joins parent.ChildList
        /// before its parameters exist. Station 5 is named "Node_5", while the DIVID default built
        /// later is "Node5".
        /// </summary>
        public EventLoggerMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("Event_Logger_Master");
            ProtocolName = ProtocolList.getProtocolName("Event_Logger_Master");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            
            Parent = parent;
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("DIVID", i++);
            rowColIndexTable.Add("ELTYPE", i++);
            rowColIndexTable.Add("DATEPOS", i++);
            rowColIndexTable.Add("DATAPOS", i++);
            rowColIndexTable.Add("DELIMITER", i++);
            rowColIndexTable.Add("STRATCHAR", i++);
            rowColIndexTable.Add("NODENO", -1);
        }
        /// <summary>
        /// Seeds a new station with a single diagnostic-point row, saved as a new child (isModify
        /// false) under this station with the next row number, so the row is already in ChildList
        /// when the list is returned.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            
            List<Row> rowList = new List<Row>();
            Row row = new EventLoggerMasterRow(true);
            row.Save(this, GetNextRowNo(true), false);
            rowList.Add(row);
            return rowList;
        }

        /// <summary>
        /// count starts at 0 and is incremented before XmlNodeName is built, so each node name is
        /// one past its XmlIndex: NODENO 0/P1, DIVID 1/P2, DATEPOS 2/P3, DATAPOS 3/P4, DELIMITER
        /// 4/P5, STRATCHAR 5/P6, ELTYPE 6/P7.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int count = 0;

            //Node No
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The node number is read-only in the grid; its XML text is the station number, while
            // the cell shows nothing.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];

            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count.ToString();
            param.Key = "NODENO";

            Parameters.Add("NODENO", param);

            // Device Name parameter
            param = new Parameter();
            
            param.CellValue = "Node" + StationNo;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DIVID");
            param.RowColIndex = rowColIndexTable["DIVID"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count.ToString();
            param.Key = "DIVID";
            Parameters.Add("DIVID", param);

            // Position of Date Field
            param = new Parameter();
            param.CellValue = "1";
            // Date and data positions are each picked from 1 to 4, with defaults of 1 and 2.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.DisplayList.Add(new ComboBoxRange("4", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Position of Date";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DATEPOS");
            param.RowColIndex = rowColIndexTable["DATEPOS"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count.ToString();
            param.Key = "DATEPOS";
            Parameters.Add("DATEPOS", param);

            // Position of Data Field
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.DisplayList.Add(new ComboBoxRange("4", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Position of Data";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DATAPOS");
            param.RowColIndex = rowColIndexTable["DATAPOS"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count.ToString();
            param.Key = "DATAPOS";
            Parameters.Add("DATAPOS", param);

            // Delimiter Field
            param = new Parameter();
            // CellValue holds the label and XmlInnerText holds the stored character, so the
            // default pair is "Space" and a single blank; Comma stores ",".
            param.CellValue = "Space";

            param.DisplayControl = GridViewControlType.COMBOBOX;
            //Delimiter labels Space and Comma
            param.DisplayList.Add(new ComboBoxRange("Space", " "));
            param.DisplayList.Add(new ComboBoxRange("Comma", ","));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Delimiter";
            
            param.XmlInnerText = " ";
            
            param.XmlAttributes.Add("Type", "DELIMITER");
            param.RowColIndex = rowColIndexTable["DELIMITER"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count.ToString();
            param.Key = "DELIMITER";
            Parameters.Add("DELIMITER", param);

            // startchars field
            param = new Parameter();
            param.Key = "STRATCHAR";
            param.CellValue = "A,N";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start characters";
            // The stored start characters end in a comma: "A,N" is shown and "A,N," is written,
            // and ModifyParameter keeps that rule on edits.
            param.XmlInnerText = (param.CellValue) + ",";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count.ToString();
            Parameters.Add(param.Key, param);


            // The logger type maps Type1 to "0" and Type2 to "1"; ModifyParameter tests this XML
            // value when it locks the layout fields.
            param = new Parameter();
            param.CellValue = "Type1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Type1", "0"));
            param.DisplayList.Add(new ComboBoxRange("Type2", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Logger Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ELTYPE");
            param.RowColIndex = rowColIndexTable["ELTYPE"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count.ToString();
            param.Key = "ELTYPE";
            Parameters.Add("ELTYPE", param);
        }

        #region Modify Parameters
        /// <summary>
        /// Values are applied only after validation passes; a false return leaves CellValue and
        /// XmlInnerText as they were.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string newName = string.Empty;

            // Choosing ELTYPE "1" (Type2) disables the date, data, delimiter and start-character
            // fields and forces them back to their defaults. Any other value re-enables those
            // fields without changing their values. The check does not look at mode, so it also
            // runs during LOAD.
            if (param.Key == "ELTYPE")
            {
                // date and data position, delimiter and start characters
                Parameter dateParam = (Parameter)Parameters["DATEPOS"];
                Parameter dataParm = (Parameter)Parameters["DATAPOS"];
                Parameter delimiterParam = (Parameter)Parameters["DELIMITER"];
                Parameter startCharsParam = (Parameter)Parameters["STRATCHAR"];

                if (newXmlValue == "1")
                {
                     dateParam.IsCellEnabled = dataParm.IsCellEnabled
                    = delimiterParam.IsCellEnabled = startCharsParam.IsCellEnabled = false;

                    dateParam.CellValue = dateParam.XmlInnerText = "1";
                    dataParm.CellValue = dataParm.XmlInnerText = "2";
                    delimiterParam.CellValue = "Space";
                    delimiterParam.XmlInnerText = " ";
                    startCharsParam.CellValue = "A,N";
                    startCharsParam.XmlInnerText = "A,N,";
                }

                else
                {
                    dateParam.IsCellEnabled = dataParm.IsCellEnabled
                    = delimiterParam.IsCellEnabled = startCharsParam.IsCellEnabled = true;
                }

                // All four dependent parameters are returned in both branches, whether or not
                // their values changed.
                changedParamList.Add(dateParam);
                changedParamList.Add(dataParm);
                changedParamList.Add(delimiterParam);
                changedParamList.Add(startCharsParam);
            }

            if (param.Key == "DIVID") 
            {
                bool checkUniqueness = true;
                // While loading, validateDivId is called with checkUniqueness false; in every
                // mode, a rejected name ends the edit before anything is stored.
                if (mode == UpdateType.LOAD)
                {
                    checkUniqueness = false;
                }
                if (!validateDivId(newXmlValue, checkUniqueness))
                {
                    return false;
                }
            }
            // validate start characters
            if (param.Key == "STRATCHAR")
            {
                // A true result from validateStartCharacters counts as a rejection: a message box
                // is shown and the edit is refused.
                if (validateStartCharacters(newXmlValue))
                {
                      MessageBox.Show(Resource.startcharactersdoesnotsupportsnumbersspecialcharactersornullcharacters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // CellValue is computed before the comma and delimiter adjustments below, so for start
            // characters it keeps the text as typed.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            
            param.XmlInnerText = newXmlValue;
            
            // add comma at end of start characters
            if (param.Key == "STRATCHAR")
            {
                // For example, "B,C" is stored as "B,C,", while "B,C," is stored unchanged.
                if (!newXmlValue.EndsWith(","))
                {
                    param.XmlInnerText = newXmlValue + ",";
                }
            }

            // default the delimiter to space when empty
            if (param.Key == "DELIMITER")
            {
                // An empty or all-whitespace delimiter becomes a single blank, and the display
                // value is recomputed from that blank so the cell matches the stored text.
                if (newXmlValue.Trim() == string.Empty)
                {
                    param.XmlInnerText = " ";
                    param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                }
            }
            return true;
        }
        #endregion


        /// <summary>
        /// Builds auto-map groups from the given rows, or from all of ChildList when selectedRows
        /// is null. Only profile rows that whetherDiaplayInAutoMapForm accepts for destStation are
        /// taken; mapped rows are skipped.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> protocolDictionary = new Dictionary<AutoMapItem, List<GenericObject>>();
            if (selectedRows == null) selectedRows = ChildList;
            
            foreach (GenericObject row in selectedRows)
            {
                if(row.ElementType == ElementType.ProfileRow)
                {
                    ///diagnosis row will be added if only it is communication diag point
                    if (((Row)row).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter param = (Parameter)row.Parameters["GPC"];
                       
                        bool isKeyPresent = false;
                        // Groups are keyed by AutoMapItem objects, so an existing group is found
                        // by scanning for a ProtocolType equal to the row's GPC text rather than
                        // by a dictionary lookup.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> pair in protocolDictionary)
                        {
                            if (pair.Key.ProtocolType == param.CellValue)
                            {
                                isKeyPresent = true;
                                
                                pair.Value.Add(row);
                                break;
                            }
                        }
                        // A new group takes its BasicType from its first row, and later rows join
                        // on GPC alone. For example, rows with GPC "1", "1" and "2" give two
                        // groups, one of two rows and one of a single row.
                        if (!isKeyPresent)
                        {
                            List<GenericObject> rowList = new List<GenericObject>();
                            rowList.Add(row);
                            AutoMapItem automapItem = new AutoMapItem(param.CellValue, ((Row)row).BasicType);
                            protocolDictionary.Add(automapItem, rowList);
                        }
                    }
                }
            }
            return protocolDictionary;
        }
       
    }
}
