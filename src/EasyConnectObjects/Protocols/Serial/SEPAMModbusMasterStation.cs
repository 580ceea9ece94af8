/*
 * Represents one SEPAM Modbus master station node: it builds the station's own settings, validates
 * the address ranges of its data rows, and feeds the auto-map and worksheet import steps. The
 * constructor fills a grid-position table first, and InitializeParameters then reads it while
 * building the seven station parameters; each parameter carries a display value and an XML value.
 * Both IsRowOverlapped overloads use GetMultiplyFactor to check that a row's register span fits
 * the Start range. They then convert rows to bit-level intervals and throw on the first clash.
 * UpdateParametersOfSameRow copies settings from imported worksheet rows onto matching mapped rows
 * and removes each used worksheet row from the caller's list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Station-level settings live in Parameters, keyed by strings such as "NADDRESS". The data
    /// rows are the Row objects held in ChildList.
    /// </summary>
    class SEPAMModbusMasterStation : Station
    {
        /// <summary>
        /// Maps each station parameter key to its grid row; filled once by InitRowColIndexTable and
        /// read only while InitializeParameters runs.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The order matters: StationNo must be set before InitializeParameters, because NODENO's
        /// XML text is built from it. The row table must exist before any parameter is created, or
        /// the indexer lookups there throw KeyNotFoundException.
        /// </summary>
        public SEPAMModbusMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("SEPAM_Modbus_Master");
            ProtocolName = ProtocolList.getProtocolName("SEPAM_Modbus_Master");
           
            // The element key combines this element and protocol type with the device ID taken
            // from the parent's own key, so the parent must already have its key assigned.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType,
                KeyGenerator.GetDeviceID(parent.Elementkey));

            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // The station registers itself in the parent's child list, so simply constructing it
            // attaches it to the tree.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Numbers the visible parameters 0 to 4 in the order they are added, so reordering these
        /// Add calls reorders the grid rows.
        /// </summary>
        private void InitRowColIndexTable()
        {
            //This indicates the inital row, cols of the grid view for each parameter
            rowColIndexTable = new Dictionary<string, int>();
            int rowIndex = 0;
            rowColIndexTable.Add("NADDRESS", rowIndex++);
            rowColIndexTable.Add("SCWP", rowIndex++);
            rowColIndexTable.Add("TIMESYNC", rowIndex++);
            rowColIndexTable.Add("TIMEINTERVAL", rowIndex++);
            rowColIndexTable.Add("STATCHNGEVNT", rowIndex++);
            // NODENO and NSTATE get -1 instead of a grid row; their cells are also created
            // disabled with no header text in InitializeParameters.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }

        /// <summary>
        /// Each block creates one Parameter and fills the same fields. CellValue is the text shown
        /// in the grid, XmlInnerText is the value written to XML, and XmlIndex/XmlNodeName (P1 to
        /// P7) set the XML order. That order differs from the grid order: NODENO and NSTATE come
        /// first in XML but have no grid row.
        /// </summary>
        public override void InitializeParameters()
        {
            //This function is used to initialize the parameters available in Master Station
            //NODENO
            Parameter objParam = new Parameter();
            objParam.Key = "NODENO";
            objParam.CellValue = string.Empty;
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            objParam.IsCellEnabled = false;
            objParam.IsHeading = false;
            objParam.HeaderText = string.Empty;
            // The node number written to XML is simply the station number passed to the
            // constructor.
            objParam.XmlInnerText = StationNo.ToString();
            objParam.XmlAttributes.Add("Type", objParam.Key);
            objParam.RowColIndex = rowColIndexTable[objParam.Key];
            objParam.XmlIndex = 0;
            objParam.XmlNodeName = "P1";
            Parameters.Add(objParam.Key, objParam); //Add this parameter to Parameters list

            objParam = new Parameter();
            objParam.Key = "NSTATE";
            objParam.CellValue = string.Empty;
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            objParam.IsCellEnabled = false;
            objParam.IsHeading = false;
            objParam.HeaderText = string.Empty;
            // NSTATE always starts as "1" and is not editable from the grid.
            objParam.XmlInnerText = "1";
            objParam.XmlAttributes.Add("Type", objParam.Key);
            objParam.RowColIndex = rowColIndexTable[objParam.Key];
            objParam.XmlIndex = 1;
            objParam.XmlNodeName = "P2";
            Parameters.Add(objParam.Key, objParam); //Add this parameter to Parameters list

            objParam = new Parameter();
            objParam.Key = "NADDRESS";
            objParam.CellValue = "1";
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            // The single TextBoxRange limits the node address to 1 to 247, matching the header
            // text; the default value "1" lies inside that range.
            objParam.DisplayList.Add(new TextBoxRange(1, 247));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.HeaderText = "Node Address (1 – 247)";
            // For a text box the shown text and the stored value are the same string, so the XML
            // value is copied from CellValue.
            objParam.XmlInnerText = objParam.CellValue;
            objParam.XmlAttributes.Add("Type", objParam.Key);
            objParam.RowColIndex = rowColIndexTable[objParam.Key];
            objParam.XmlIndex = 2;
            objParam.XmlNodeName = "P3";
            Parameters.Add(objParam.Key, objParam); //Add this parameter to Parameters list

            objParam = new Parameter();
            objParam.Key = "SCWP";
            // CellValue holds the display text of a ComboBoxRange pair, while XmlInnerText holds
            // its code, so the default "Enable" must go with "1" as in the pair below.
            objParam.CellValue = "Enable";
            objParam.DisplayControl = GridViewControlType.COMBOBOX;
            objParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            objParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.HeaderText = "SEPAM Check Word Poll";
            objParam.XmlInnerText = "1";
            objParam.XmlAttributes.Add("Type", objParam.Key);
            objParam.RowColIndex = rowColIndexTable[objParam.Key];
            objParam.XmlIndex = 3;
            objParam.XmlNodeName = "P4";
            Parameters.Add(objParam.Key, objParam); //Add this parameter to Parameters list

            objParam = new Parameter();
            objParam.Key = "TIMESYNC";
            // TIMESYNC starts enabled because SCWP defaults to "1"; ModifyParameter keeps this
            // cell's enabled state tied to SCWP afterwards.
            objParam.CellValue = "True";
            objParam.DisplayControl = GridViewControlType.COMBOBOX;
            objParam.DisplayList.Add(new ComboBoxRange("True", "1"));
            objParam.DisplayList.Add(new ComboBoxRange("False", "0"));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.HeaderText = "Time Sync on SEPAM not Synchronous Signal";
            objParam.XmlInnerText = "1";
            objParam.XmlAttributes.Add("Type", objParam.Key);
            objParam.RowColIndex = rowColIndexTable[objParam.Key];
            objParam.XmlIndex = 4;
            objParam.XmlNodeName = "P5";
            Parameters.Add(objParam.Key, objParam); //Add this parameter to Parameters list

            objParam = new Parameter();
            objParam.Key = "TIMEINTERVAL";
            objParam.CellValue = "0";
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            // Accepts 0 to 4294967 seconds, as the header states; the default 0 is the lower
            // bound.
            objParam.DisplayList.Add(new TextBoxRange(0, 4294967));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.HeaderText = "Time Synchronization Interval (0 – 4294967 sec)";
            objParam.XmlInnerText = objParam.CellValue;
            objParam.XmlAttributes.Add("Type", objParam.Key);
            objParam.RowColIndex = rowColIndexTable[objParam.Key];
            objParam.XmlIndex = 5;
            objParam.XmlNodeName = "P6";
            Parameters.Add(objParam.Key, objParam); //Add this parameter to Parameters list

            objParam = new Parameter();
            objParam.Key = "STATCHNGEVNT";
            // The default display text must match the first pair below, whose code "0" is the XML
            // default.
            objParam.CellValue = "External triggered only";
            objParam.DisplayControl = GridViewControlType.COMBOBOX;
            objParam.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
            objParam.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.HeaderText = "Event on Quality Change";
            objParam.XmlInnerText = "0";
            objParam.XmlAttributes.Add("Type", objParam.Key);
            objParam.RowColIndex = rowColIndexTable[objParam.Key];
            objParam.XmlIndex = 6;
            objParam.XmlNodeName = "P7";
            Parameters.Add(objParam.Key, objParam); //Add this parameter to Parameters list
        }

        /// <summary>
        /// Stores both forms of the new value and then handles the only dependency between station
        /// parameters, SCWP controlling TIMESYNC. Any parameter whose cell state changes as a side
        /// effect is returned in changedParamList so the caller can refresh it.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
            out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display text is looked up from the XML code, so a combo value such as "0"
            // becomes "Disable" in the grid.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Only the SCWP key has side effects; any other key just gets its new value and an
            // empty changed list.
            if (param.Key == "SCWP")
            {
                Parameter timeSyncParam = (Parameter)Parameters["TIMESYNC"];
                // Only the code "1" (Enable) leaves TIMESYNC editable; any other value, including
                // an unexpected one, disables it.
                if (newXmlValue == "1")
                {
                    timeSyncParam.IsCellEnabled = true;
                }
                else
                {
                    timeSyncParam.IsCellEnabled = false;
                }

                // TIMESYNC is reported even when its enabled state did not actually change.
                changedParamList.Add(timeSyncParam);
            }
            
            // Returns true for every key and value; no validation is done here.
            return true;
        }

        /// <summary>
        /// Builds exactly one SEPAM Modbus master row and saves it under the next free row number
        /// before returning it in a one-element list.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rowlist = new List<Row>();

            Row objRow = new SEPAMModbusMasterRow(this, true, true);
            objRow.Save(this, GetNextRowNo(true), false);

            rowlist.Add(objRow);

            return rowlist;
        }

        /// <summary>
        /// Checks one row against every other Row child of this station. It first tests the row's
        /// end address against the Start range, then tests for a clash at bit level. A clash is
        /// reported by throwing an exception, so a normal return is always false.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            // A Modbus register holds 16 bits; this factor turns register addresses into bit
            // positions and sizes bit-packed rows in whole registers.
            const int NumberOfModbusRegistersPerWord = 16;
            overlapWith = null;
            long CurStart = -1, CurEnd = -1;

            // The factor is the number of registers per point: 1, 2 or 4, as chosen by
            // GetMultiplyFactor.
            int nMultiplyFactor = GetMultiplyFactor(((Parameter)row.Parameters["OT"]).XmlInnerText, ((Parameter)row.Parameters["Format"]).XmlInnerText);
            Parameter startParam = (Parameter)row.Parameters["Start"];
            // Expects the Start parameter's first DisplayList entry to be a TextBoxRange; its
            // maxRange is the highest address allowed.
            TextBoxRange startValRange = (TextBoxRange)startParam.DisplayList[0];
            long nStartVal = Convert.ToInt64(startParam.XmlInnerText);
            long nMaxBounds = -1;
            
            // In these two formats each point is a single bit, so the number of registers is the
            // bits used, STRTBIT-1 plus NPOINTS, rounded up to whole 16-bit words.
            if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be mapped to SI" || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
            {
                // Example: NPOINTS 20 and STRTBIT 5 give 24 bits, so 24/16 is 1 with a remainder
                // of 8, which makes 2 registers. With factor 1 and Start 10 the end is 10+2-1 =
                // 11. NPOINTS 16 with STRTBIT 1 gives remainder 0 and exactly 1 register.
                int nFloorRows = (Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText) - 1) / NumberOfModbusRegistersPerWord;
                int nModRows = (Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText) - 1) % NumberOfModbusRegistersPerWord;
                if (nModRows == 0)
                    nMaxBounds = nStartVal + nFloorRows * nMultiplyFactor - 1;
                else
                    nMaxBounds = nStartVal + (nFloorRows + 1) * nMultiplyFactor - 1;
            }
            else
            {
                // Word formats take NPOINTS times the factor registers; for example, Start 100,
                // NPOINTS 5 and factor 2 end at 109.
                nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor - 1;
            }

            // This check uses register addresses, before anything is converted to bits, so it
            // compares directly with the allowed Start range.
            if (nMaxBounds > startValRange.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + nStartVal + " - " + nMaxBounds + " " + Resource.exceedstherangeofaddress + " " + startValRange.minRange + " - " + startValRange.maxRange);
            }

            // The comparison works in bit positions, so that bit-packed rows that share a register
            // without overlapping bits are not reported as a clash.
            foreach (GenericObject chkRow in ChildList)
            {
                // Rows are compared only with other Row children, never with themselves.
                if (!(chkRow is Row) || chkRow == row) continue;

                // Coil and discrete functions are compared only when both rows use the very same
                // function name.
                if ((((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Coil Status") || 
                    (((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") || 
                    (((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Write Single Coil" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Write Single Coil") || 
                    (((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Write Multiple Coils" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Write Multiple Coils"))
                {
                    // In the coil group a single indication or command takes one word per point;
                    // every other object type takes two.
                    if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands")
                    {
                        nMultiplyFactor = 1;
                        nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                        // Example: Start 3 becomes bit (3-1)*16 = 32. With NPOINTS 2 and factor 1
                        // the row ends at 32+2*16-1 = 63; with factor 2 it ends at 95.
                        nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                        nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }
                    else
                    {
                        nMultiplyFactor = 2;
                        nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                        nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                        nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }

                    // The other row is converted in the same way, but from its own OT, Start and
                    // NPOINTS.
                    if (((Parameter)chkRow.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)chkRow.Parameters["OT"]).XmlInnerText == "Single Commands")
                    {
                        nMultiplyFactor = 1;
                        CurStart = Convert.ToInt64(((Parameter)chkRow.Parameters["Start"]).XmlInnerText);
                        CurStart = (CurStart - 1) * NumberOfModbusRegistersPerWord;
                        CurEnd = CurStart + Convert.ToInt64(((Parameter)chkRow.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }
                    else
                    {
                        nMultiplyFactor = 2;
                        CurStart = Convert.ToInt64(((Parameter)chkRow.Parameters["Start"]).XmlInnerText);
                        CurStart = (CurStart - 1) * NumberOfModbusRegistersPerWord;
                        CurEnd = CurStart + Convert.ToInt64(((Parameter)chkRow.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }    
                }
                else if ((((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Read Holding Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                    (((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Read Input Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Input Register") || 
                    (((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Write Single Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Write Single Register") ||
                    (((Parameter)chkRow.Parameters["FT"]).XmlInnerText == "Write Multiple Registers" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Write Multiple Registers"))
                {
                    // Register functions size the row by Format: Double takes 4 words, 32-bit
                    // formats take 2, and bit-packed formats take exactly NPOINTS bits from
                    // STRTBIT.
                    if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Double")
                    {
                        nMultiplyFactor = 4;
                        nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                        nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                        nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }
                    else if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Float" ||
                        ((Parameter)row.Parameters["Format"]).XmlInnerText == "Float (lsw-msw)" ||
                        ((Parameter)row.Parameters["Format"]).XmlInnerText == "Signed 32 bit (msw-lsw)" ||
                        ((Parameter)row.Parameters["Format"]).XmlInnerText == "Signed 32 bit (lsw-msw)" ||
                        ((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)" ||
                        ((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (lsw-msw)")
                    {
                        // All six 32-bit variants, in either word order, take two registers per
                        // point.
                        nMultiplyFactor = 2;
                        nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                        nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                        nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }
                    else if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be mapped to SI" || ((Parameter)row.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                    {
                        // Example: Start 3, STRTBIT 5 and NPOINTS 4 give the bits 32+5-1 = 36 to
                        // 39. This overlaps a one-word row at Start 3 (bits 32 to 47) but not one
                        // at Start 4.
                        long NPOINT = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);
                        long STRTBIT = Convert.ToInt64(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText);
                        nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                        nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord + STRTBIT - 1; 
                        nMaxBounds = nStartVal + NPOINT - 1;
                    }
                    else
                    {
                        // Any other format takes one register per point.
                        nMultiplyFactor = 1;
                        nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                        nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                        nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }

                    // The other row uses the same Format rules as this row, from its own
                    // parameters.
                    if (((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Double")
                    {
                        nMultiplyFactor = 4;
                        CurStart = Convert.ToInt64(((Parameter)chkRow.Parameters["Start"]).XmlInnerText);
                        CurStart = (CurStart - 1) * NumberOfModbusRegistersPerWord;
                        CurEnd = CurStart + Convert.ToInt64(((Parameter)chkRow.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }
                    else if (((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Float" ||
                        ((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Float (lsw-msw)" ||
                        ((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Signed 32 bit (msw-lsw)" ||
                        ((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Signed 32 bit (lsw-msw)" ||
                        ((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)" ||
                        ((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (lsw-msw)")
                    {
                        nMultiplyFactor = 2;
                        CurStart = Convert.ToInt64(((Parameter)chkRow.Parameters["Start"]).XmlInnerText);
                        CurStart = (CurStart - 1) * NumberOfModbusRegistersPerWord;
                        CurEnd = CurStart + Convert.ToInt64(((Parameter)chkRow.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }
                    else if (((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Single Register to be mapped to SI" || ((Parameter)chkRow.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                    {
                        // The other row's bit-packed range begins at its own STRTBIT within its
                        // Start register.
                        long NPOINT = Convert.ToInt64(((Parameter)chkRow.Parameters["NPOINTS"]).XmlInnerText);
                        long STRTBIT = Convert.ToInt64(((Parameter)chkRow.Parameters["STRTBIT"]).XmlInnerText);
                        CurStart = Convert.ToInt64(((Parameter)chkRow.Parameters["Start"]).XmlInnerText);
                        CurStart = (CurStart - 1) * NumberOfModbusRegistersPerWord + STRTBIT - 1;
                        CurEnd = CurStart + NPOINT - 1;
                    }
                    else
                    {
                        nMultiplyFactor = 1;
                        CurStart = Convert.ToInt64(((Parameter)chkRow.Parameters["Start"]).XmlInnerText);
                        CurStart = (CurStart - 1) * NumberOfModbusRegistersPerWord;
                        CurEnd = CurStart + Convert.ToInt64(((Parameter)chkRow.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                    }
                }

                // The four tests together mean that two closed intervals intersect, and touching
                // ends count: [32,63] and [63,70] clash, while [32,63] and [64,95] do not.
                if ((nStartVal >= CurStart && nStartVal <= CurEnd) || (nMaxBounds >= CurStart && nMaxBounds <= CurEnd) ||
                    (CurStart >= nStartVal && CurStart <= nMaxBounds) || (CurEnd >= nStartVal && CurEnd <= nMaxBounds))
                {
                    overlapWith = (Row)chkRow;

                    // A profile row that clashes with a plain mapping row gets a message naming
                    // this station and protocol.
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName + " " +
                            displayName + " " + Resource.mapping);
                    }

                    // A plain row that clashes with a profile row gets a message naming that
                    // profile row.
                    if (!row.IsProfileRow && overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + chkRow.Name + " " + Resource.of + " " +
                            displayName + " " + ProtocolName + ".");
                    }
                    
                    // Two rows of the same kind (both profile or both plain) get the generic
                    // message.
                    throw new Exception (Resource.theselectedrangeisalreadyconfigured);
                }
            }

            // Reached only when no other row clashed; a clash always throws instead.
            return false;
        }

        /// <summary>
        /// Returns registers per point. Object type is checked first, so a Single Indications or
        /// Single Commands row gets 1 even when its format is "Double". Double object types and the
        /// 32-bit formats get 2, "Double" gets 4, and anything unknown gets 1.
        /// </summary>
        private int GetMultiplyFactor(string oTType, string format)
        {
            int nMultiplyFactor = 1;

            if (oTType == "Single Indications" || oTType == "Single Commands")
            {
                nMultiplyFactor = 1;
            }
            else if (oTType == "Double Indications" || oTType == "Double Commands" ||
                format == "Float" || format == "Float (lsw-msw)" ||
                format == "Signed 32 bit (msw-lsw)" || format == "Signed 32 bit (lsw-msw)" ||
                format == "Unsigned 32 bit (msw-lsw)" || format == "Unsigned 32 bit (lsw-msw)")
            {
                nMultiplyFactor = 2;
            }
            else if (format == "Double")
            {
                nMultiplyFactor = 4;
            }

            return nMultiplyFactor;
        }

        /// <summary>
        /// A source row can be mapped here only when this protocol offers at least one object type
        /// of the opposite direction. Digital inputs need digital output types, analog inputs need
        /// analog output types, and every other basic type returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes basicType = mapFromRow.BasicType;
            int mapToCnt = 0;

            if (basicType == BasicTypes.DIGITAL_INPUT)
            {
                mapToCnt = SEPAMModbusMasterRowDataType.GetObjectTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (basicType == BasicTypes.ANALOG_INPUT)
            {
                mapToCnt = SEPAMModbusMasterRowDataType.GetObjectTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }

            return (mapToCnt > 0 ? true : false);
        }

        /// <summary>
        /// Groups the station's profile rows by their object type display text for the auto-map
        /// form, leaving out rows that the row itself says should not be shown for destStation.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, 
            List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> rowListByOTandBasicType = new Dictionary<AutoMapItem, List<GenericObject>>();

            // A null selection means all children of this station are considered.
            if (selectedRows == null)
                selectedRows = ChildList;

            foreach (GenericObject node in selectedRows)
            {
                //Excluding UDR rows
                if (node.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)node).whetherDiaplayInAutoMapForm(destStation) == false)
                        continue;

                    Parameter objectTypeParam = (Parameter)node.Parameters["OT"];

                    // Grouping is done by a linear search over existing keys, comparing the OT
                    // display text with each key's ProtocolType, so rows with the same OT text
                    // always share one list.
                    bool IsOTTypeExist = false;
                    foreach (KeyValuePair<AutoMapItem, List<GenericObject>> entry in rowListByOTandBasicType)
                    {
                        if (entry.Key.ProtocolType == objectTypeParam.CellValue)
                        {
                            IsOTTypeExist = true;
                            entry.Value.Add(node);
                            break;
                        }
                    }

                    if (IsOTTypeExist == false)
                    {
                        List<GenericObject> rowList = new List<GenericObject>();
                        rowList.Add(node);
                        // The first row found for an object type fixes the BasicType of the new
                        // key; later rows with that OT join the same list whatever their own basic
                        // type.
                        AutoMapItem autoMapItemType = new AutoMapItem(objectTypeParam.CellValue, ((Row)node).BasicType);

                        rowListByOTandBasicType.Add(autoMapItemType, rowList);
                    }
                }
            }

            // Empty when no profile row passes the filter.
            return rowListByOTandBasicType;
        }

        /// <summary>
        /// Retrieves all the ComboBox Values for a particular Worksheet
        /// </summary>
        /// <returns>Returns an Dictionary where index indicates a control, 
        /// and value indicates values for that control</returns>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            // Keys 0, 1, 2, 6, 7, 9, 10 and 11 identify the worksheet controls; no list is
            // supplied for any other key.
            Dictionary<int, ArrayList> dictControlsSource = new Dictionary<int, ArrayList>();
            ArrayList objAlist = new ArrayList();

            dictControlsSource.Add(0, SEPAMModbusMasterRowDataType.GetObjectTypeList());

            dictControlsSource.Add(1, SEPAMModbusMasterRowDataType.GetExcelFunctionTypeList());

            dictControlsSource.Add(2, SEPAMModbusMasterRowDataType.GetExcelFormatTypeList());

            //STRTBIT: For bit-level control, the shift value may range from 1 to 16.
            for (int nIndex = 1; nIndex <= 16; nIndex++)
            {
                // Each entry carries only its text, so a start bit is stored as its own number.
                objAlist.Add(new ComboBoxRange(nIndex.ToString()));
            }
            // The start-bit list for key 6 holds "1" to "16".
            dictControlsSource.Add(6, objAlist);

            //SCALE
            objAlist = new ArrayList();
            // A new ArrayList is needed before each group because the dictionary keeps a reference
            // to the list; refilling the same object would change lists already added.
            objAlist.Add(new ComboBoxRange("100"));
            objAlist.Add(new ComboBoxRange("1"));
            objAlist.Add(new ComboBoxRange("0.1"));
            objAlist.Add(new ComboBoxRange("0.01"));
            objAlist.Add(new ComboBoxRange("0.001"));
            objAlist.Add(new ComboBoxRange("0.0001"));
            dictControlsSource.Add(7, objAlist);

            //EVENT
            objAlist = new ArrayList();
            // EVENT stores the codes 0 to 2; the display text is what the grid shows.
            objAlist.Add(new ComboBoxRange("Update by Polling", "0"));
            objAlist.Add(new ComboBoxRange("Event and Polling", "1"));
            objAlist.Add(new ComboBoxRange("Event Consume", "2"));
            dictControlsSource.Add(9, objAlist);

            //ACKREQIND
            objAlist = new ArrayList();
            // The codes are "0" for False and "1" for True.
            objAlist.Add(new ComboBoxRange("False", "0"));
            objAlist.Add(new ComboBoxRange("True", "1"));
            dictControlsSource.Add(10, objAlist);

            //COMMTYPE
            objAlist = new ArrayList();
            // COMMTYPE codes are 0 Latch, 1 Pulse and 2 Copy from Slave.
            objAlist.Add(new ComboBoxRange("Latch", "0"));
            objAlist.Add(new ComboBoxRange("Pulse", "1"));
            objAlist.Add(new ComboBoxRange("Copy from Slave", "2"));
            dictControlsSource.Add(11, objAlist);

            return dictControlsSource;
        }

        /// <summary>
        /// Validates a whole worksheet, keyed by worksheet row number. Each row's register range is
        /// checked first, then the row is compared with the rows already accepted, so each pair is
        /// tested once in enumeration order. The first problem throws, naming the row numbers.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            const int NumberOfModbusRegistersPerWord = 16;
            // Holds the rows already validated; the current row is added only after it passes all
            // comparisons.
            Dictionary<int, Row> checkedRows = new Dictionary<int, Row>();
            long CcurStart = -1, CcurEnd = -1;

            foreach (KeyValuePair<int, Row> entry in listObject)
            {
                //Calculation for entry row:
                CcurStart = -1;
                // Bounds of the compared row start at -1 for each new worksheet row.
                CcurEnd = -1;
                // The range check below mirrors the single-row overload, in register units, using
                // this row's OT and Format.
                int nMultiplyFactor = GetMultiplyFactor(((Parameter)entry.Value.Parameters["OT"]).XmlInnerText, ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText);
                Parameter startParam = (Parameter)entry.Value.Parameters["Start"];
                TextBoxRange startValRange = (TextBoxRange)startParam.DisplayList[0];
                long nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                long nMaxBounds = -1;

                if (((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Single Register to be mapped to SI" || ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                {
                    int nFloorRows = (Convert.ToInt32(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)entry.Value.Parameters["STRTBIT"]).XmlInnerText) - 1) / NumberOfModbusRegistersPerWord;
                    int nModRows = (Convert.ToInt32(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)entry.Value.Parameters["STRTBIT"]).XmlInnerText) - 1) % NumberOfModbusRegistersPerWord;
                    if (nModRows == 0)
                        nMaxBounds = nStartVal + nFloorRows * nMultiplyFactor - 1;
                    else
                        nMaxBounds = nStartVal + (nFloorRows + 1) * nMultiplyFactor - 1;
                }
                else
                {
                    nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor - 1;
                }

                if (nMaxBounds > startValRange.maxRange)
                {
                    // The message names the worksheet row key, not a station child.
                    throw new Exception(Resource.errorinrow + " " + entry.Key + " : Illegal Address");
                }

                // Rows later in the dictionary are not compared here; they compare against this
                // one when their own turn comes.
                foreach (KeyValuePair<int, Row> chkEntry in checkedRows)
                {
                    // Skips an empty entry and the same Row object stored under another key.
                    if (chkEntry.Value == null || chkEntry.Value == entry.Value) continue;

                    // Same rule as the single-row check: coil functions clash only with the
                    // identical function name, and sizes come from OT.
                    if ((((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status") ||
                        (((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") ||
                        (((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Write Single Coil" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Write Single Coil") ||
                        (((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Write Multiple Coils" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Write Multiple Coils"))
                    {
                        if (((Parameter)entry.Value.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)entry.Value.Parameters["OT"]).XmlInnerText == "Single Commands")
                        {
                            nMultiplyFactor = 1;
                            nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                            nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                            nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                        else
                        {
                            nMultiplyFactor = 2;
                            nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                            nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                            nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }

                        if (((Parameter)chkEntry.Value.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)chkEntry.Value.Parameters["OT"]).XmlInnerText == "Single Commands")
                        {
                            nMultiplyFactor = 1;
                            CcurStart = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["Start"]).XmlInnerText);
                            CcurStart = (CcurStart - 1) * NumberOfModbusRegistersPerWord;
                            CcurEnd = CcurStart + Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                        else
                        {
                            nMultiplyFactor = 2;
                            CcurStart = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["Start"]).XmlInnerText);
                            CcurStart = (CcurStart - 1) * NumberOfModbusRegistersPerWord;
                            CcurEnd = CcurStart + Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                    }
                    else if ((((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                    (((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Read Input Register" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Read Input Register") ||
                    (((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Write Single Register" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Write Single Register") ||
                    (((Parameter)chkEntry.Value.Parameters["FT"]).XmlInnerText == "Write Multiple Registers" && ((Parameter)entry.Value.Parameters["FT"]).XmlInnerText == "Write Multiple Registers"))
                    {
                        if (((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Double")
                        {
                            nMultiplyFactor = 4;
                            nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                            nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                            nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                        else if (((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Float" ||
                            ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Float (lsw-msw)" ||
                            ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit (msw-lsw)" ||
                            ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit (lsw-msw)" ||
                            ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)" ||
                            ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (lsw-msw)")
                        {
                            nMultiplyFactor = 2;
                            nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                            nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                            nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                        else if (((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Single Register to be mapped to SI" || ((Parameter)entry.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                        {
                            long NPOINT = Convert.ToInt64(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText);
                            long STRTBIT = Convert.ToInt64(((Parameter)entry.Value.Parameters["STRTBIT"]).XmlInnerText);
                            nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                            nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord + STRTBIT - 1;
                            nMaxBounds = nStartVal + NPOINT - 1;
                        }
                        else
                        {
                            nMultiplyFactor = 1;
                            nStartVal = Convert.ToInt64(startParam.XmlInnerText);
                            nStartVal = (nStartVal - 1) * NumberOfModbusRegistersPerWord;
                            nMaxBounds = nStartVal + Convert.ToInt64(((Parameter)entry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }

                        if (((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Double")
                        {
                            nMultiplyFactor = 4;
                            CcurStart = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["Start"]).XmlInnerText);
                            CcurStart = (CcurStart - 1) * NumberOfModbusRegistersPerWord;
                            CcurEnd = CcurStart + Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                        else if (((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Float" ||
                            ((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Float (lsw-msw)" ||
                            ((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit (msw-lsw)" ||
                            ((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit (lsw-msw)" ||
                            ((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)" ||
                            ((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (lsw-msw)")
                        {
                            nMultiplyFactor = 2;
                            CcurStart = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["Start"]).XmlInnerText);
                            CcurStart = (CcurStart - 1) * NumberOfModbusRegistersPerWord;
                            CcurEnd = CcurStart + Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                        else if (((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Single Register to be mapped to SI" || ((Parameter)chkEntry.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands")
                        {
                            long NPOINT = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["NPOINTS"]).XmlInnerText);
                            long STRTBIT = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["STRTBIT"]).XmlInnerText);
                            CcurStart = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["Start"]).XmlInnerText);
                            CcurStart = (CcurStart - 1) * NumberOfModbusRegistersPerWord + STRTBIT - 1;
                            CcurEnd = CcurStart + NPOINT - 1;
                        }
                        else
                        {
                            nMultiplyFactor = 1;
                            CcurStart = Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["Start"]).XmlInnerText);
                            CcurStart = (CcurStart - 1) * NumberOfModbusRegistersPerWord;
                            CcurEnd = CcurStart + Convert.ToInt64(((Parameter)chkEntry.Value.Parameters["NPOINTS"]).XmlInnerText) * nMultiplyFactor * NumberOfModbusRegistersPerWord - 1;
                        }
                    }

                    // Same closed-interval intersection as in the single-row check, in bit units.
                    if ((nStartVal >= CcurStart && nStartVal <= CcurEnd) || (nMaxBounds >= CcurStart && nMaxBounds <= CcurEnd) ||
                        (CcurStart >= nStartVal && CcurStart <= nMaxBounds) || (CcurEnd >= nStartVal && CcurEnd <= nMaxBounds))
                    {
                        // Reports both worksheet row keys, the current one first.
                        throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + entry.Key + "," + chkEntry.Key);
                    }
                }

                // Keys come from listObject, so they are unique and Add cannot fail on a
                // duplicate.
                checkedRows.Add(entry.Key, entry.Value);
            }

            // Reached only when every row passed; any problem throws instead.
            return false;
        }

        /// <summary>
        /// Copies editable settings from imported worksheet rows onto mapped rows describing the
        /// same address block. Returns the mapped rows that changed, and leaves in
        /// excelRowsToUpdate only the worksheet rows that matched nothing.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList updatedRow = new ArrayList();
            // excelRowsToUpdate is the same list object as excelRows, so removals below also
            // shrink the caller's excelRows.
            excelRowsToUpdate = excelRows;

            long currentStart, currentNPOINTS, currentSTRTBIT = -1;
            foreach (Row mappedRow in mappedRows)
            {
                currentStart = Convert.ToInt64(((Parameter)mappedRow.Parameters["Start"]).XmlInnerText);
                currentNPOINTS = Convert.ToInt64(((Parameter)mappedRow.Parameters["NPOINTS"]).XmlInnerText);
                // TryParse sets the value to 0 when STRTBIT is not a number, so two rows without a
                // numeric start bit still compare equal. Start and NPOINTS use Convert.ToInt64,
                // which throws FormatException on non-numeric text.
                long.TryParse(((Parameter)mappedRow.Parameters["STRTBIT"]).XmlInnerText, out currentSTRTBIT);
                
                foreach (Row excelRow in excelRows)
                {
                    if ((((Parameter)excelRow.Parameters["OT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["OT"]).XmlInnerText)
                       && ((((Parameter)excelRow.Parameters["FT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["FT"]).XmlInnerText))
                       && ((((Parameter)excelRow.Parameters["Format"]).XmlInnerText == ((Parameter)mappedRow.Parameters["Format"]).XmlInnerText))
                       )// check whether the parameter values of OT, FT and Format is equal in excel rows and mapping rows
                    {
                        // The block matches only when Start, NPOINTS and STRTBIT are all equal as
                        // numbers, not just as text.
                        long excelStart = Convert.ToInt64(((Parameter)excelRow.Parameters["Start"]).XmlInnerText);
                        long excelNPOINTS = Convert.ToInt64(((Parameter)excelRow.Parameters["NPOINTS"]).XmlInnerText); 
                        long excelSTRTBIT = -1;
                        long.TryParse(((Parameter)excelRow.Parameters["STRTBIT"]).XmlInnerText, out excelSTRTBIT);

                        if (currentStart == excelStart && currentNPOINTS == excelNPOINTS && currentSTRTBIT == excelSTRTBIT)// check whether the parameters start,npoints,strtbit of excel rows and mapping rows is equal or not
                        {
                            ((Parameter)mappedRow.Parameters["PC"]).CellValue = ((Parameter)mappedRow.Parameters["PC"]).XmlInnerText = ((Parameter)excelRow.Parameters["PC"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SCALE"]).CellValue = ((Parameter)mappedRow.Parameters["SCALE"]).XmlInnerText = ((Parameter)excelRow.Parameters["SCALE"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["DBAND"]).CellValue = ((Parameter)mappedRow.Parameters["DBAND"]).XmlInnerText = ((Parameter)excelRow.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["EVENT"]).CellValue = ((Parameter)mappedRow.Parameters["EVENT"]).GetDisplayValue(((Parameter)excelRow.Parameters["EVENT"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["EVENT"]).XmlInnerText = ((Parameter)excelRow.Parameters["EVENT"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SELREQ"]).CellValue = ((Parameter)mappedRow.Parameters["SELREQ"]).GetDisplayValue(((Parameter)excelRow.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)excelRow.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["COMMTYPE"]).CellValue = ((Parameter)mappedRow.Parameters["COMMTYPE"]).GetDisplayValue(((Parameter)excelRow.Parameters["COMMTYPE"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["COMMTYPE"]).XmlInnerText = ((Parameter)excelRow.Parameters["COMMTYPE"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["COMMPULSETIME"]).CellValue = ((Parameter)mappedRow.Parameters["COMMPULSETIME"]).XmlInnerText = ((Parameter)excelRow.Parameters["COMMPULSETIME"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["Comments"]).CellValue = ((Parameter)mappedRow.Parameters["Comments"]).XmlInnerText = ((Parameter)excelRow.Parameters["Comments"]).XmlInnerText;

                            // Free-text parameters get the same string as display and XML value.
                            // The combo parameters EVENT, SELREQ and COMMTYPE have their display
                            // text looked up from the imported code.
                            updatedRow.Add(mappedRow);
                            // Removing the used worksheet row ensures it cannot update a second
                            // mapped row.
                            excelRowsToUpdate.Remove(excelRow);

                            // The break is required: the list just changed while the inner foreach
                            // is enumerating it, so advancing that enumerator would throw
                            // InvalidOperationException.
                            break;
                        }
                    }
                }
            }

            // Contains each mapped row at most once, because the inner loop stops at its first
            // match.
            return updatedRow;
        }
    }
}
