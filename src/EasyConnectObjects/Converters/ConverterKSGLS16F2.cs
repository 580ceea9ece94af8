/*
 * Builds the SYNC3000S16F2 converter's parameter table itself instead of starting from a base set.
 * Each Parameter gets a grid row from a private key-to-row table, an XML position, a shown value
 * and a stored value. Construction must fill the row table before the parameters are created,
 * because each parameter looks up its row there. ModifyParameter follows the same edit rules as
 * the other converters: fixed fields are refused, names and location are validated, data-log and
 * database-monitoring dependents are adjusted, and then the value is stored.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLS16F2 : Converter
    {
        /// <summary>
        /// Maps each parameter key to its grid row index; it is filled by InitRowColIndexTable and
        /// read while building parameters.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Converter KSGLS16F2 constructor
        /// </summary>
        /// <param name="parent">Parent Object</param>
        /// <param name="deviceID">Device ID</param>
        public ConverterKSGLS16F2(GenericObject parent, string deviceID)
        {
            // converterType must be set before the key is created and the name is built, since
            // both read it; model code "12" is this type.
            this.converterType = ConverterList.SYNC3000S16F2;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            this.Parent = parent;
            this.Parent.ChildList.Add(this);

            // Must run before InitializeParameters, which indexes rowColIndexTable by key and
            // would fail on a null table or a missing key.
            InitRowColIndexTable();
            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// Assigns rows 0 to 5 in order: name, model, version, serial ports, Ethernet ports,
        /// disturbance records. Adding a parameter needs a matching entry here.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string,int>();
            // The post-increment gives each key the current value and then advances it, so the
            // first key gets 0 and the sixth gets 5.
            int ind = 0;
            rowColIndexTable.Add(CONVERTER_NAME, ind++);
            rowColIndexTable.Add(CONVERTER_MODEL, ind++);
            rowColIndexTable.Add(CONVERTER_VERSION, ind++);
            rowColIndexTable.Add(CONVERTER_SERIAL_PORTS, ind++);
            rowColIndexTable.Add(CONVERTER_ETHERNET_PORTS, ind++);
            rowColIndexTable.Add(CONVERTER_DISTURBANCE_RECORDS, ind++);
        }

        /// <summary>
        /// Adds all six parameters without calling the base, and each Add uses its key. A second
        /// call on the same object would add the same keys again.
        /// </summary>
        public override void InitializeParameters()
        {

            // One variable is reused, but a fresh Parameter is created before each entry so no two
            // keys share an object.
            Parameter param = new Parameter();

            param.Key = CONVERTER_NAME;
            param.HeaderText = "Device Name";
            param.RowColIndex = rowColIndexTable[param.Key];
            // The name is the only entry with an enabled cell; every other parameter here is
            // created read-only.
            param.CellValue = GetDefaultDeviceName();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.XmlIndex = 0;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();

            // The model's cell value is never set, so only the stored value "12" is given.
            param.Key = CONVERTER_MODEL;
            param.HeaderText = CONVERTER_MODEL;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 1;
            param.XmlInnerText = "12";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();

            // The version text is written identically to the shown and stored values.
            param.Key = CONVERTER_VERSION;
            param.HeaderText = CONVERTER_VERSION;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "EasyConnect_V5.1.0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 2;
            param.XmlInnerText = "EasyConnect_V5.1.0";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();

            // Sixteen serial ports are stored as the string "16" in both values.
            param.Key = CONVERTER_SERIAL_PORTS;
            param.HeaderText = "No Of Serial Ports";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = Convert.ToString(16);
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 3;
            param.XmlInnerText = Convert.ToString(16);
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();

            param.Key = CONVERTER_ETHERNET_PORTS;
            // This entry keeps the Ethernet-ports key but is labelled as fiber optic ports in the
            // grid.
            param.HeaderText = "No Of Fiber Optic Ports";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 4;
            param.XmlInnerText = "2";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            // The row is written as the literal 5 rather than read from the table; it agrees with
            // the table's index for this key, and the two must stay equal.
            param.RowColIndex = 5;
            param.HeaderText = "Maximum Disturbance Records Stored";
            param.XmlIndex = 5;
            param.XmlInnerText = "3";
            param.XmlNodeName = CONVERTER_DISTURBANCE_RECORDS;
            param.Key = CONVERTER_DISTURBANCE_RECORDS;
            Parameters.Add(CONVERTER_DISTURBANCE_RECORDS, param);
        }

        /// <summary>
        /// Validation For Each Parameter
        /// </summary>
        /// <param name="param">param</param>
        /// <param name="newXmlValue">newXmlValue</param>
        /// <param name="changedParamList">changedParamList</param>
        /// <returns>Modify Parameter</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            //initialization of changedParamList
            changedParamList = new List<Parameter>();

            // Edits to any of these five keys are refused, returning false with an empty
            // changedParamList.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS
           )
            {
                return false;
            }
            else
            {
                if (param.Key == CONVERTER_NAME)
                {
                    // The second argument is true in every mode except LOAD. A failed check
                    // returns false before storing.
                    if (!ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)))
                    {
                        return false;
                    }
                }

                if (param.Key == CONVERTER_COMPANYNAME)
                {
                    if (!validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)))
                    {
                        return false;
                    }
                }

                if (param.Key == CONVERTER_LOCCODE)
                {
                    // The stored location name and the new code are validated as one string. For
                    // example, "Yard" plus "3" becomes "Yard3".
                    if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + (newXmlValue), (mode != UpdateType.LOAD)))
                    {
                        return false;
                    }
                }

                if (param.Key == CONVERTER_LOCNAME)
                {
                    if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != UpdateType.LOAD)))
                    {
                        return false;
                    }
                }

                //Converter Instantaneous data log
                if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
                {
                    Parameter datalogTypeParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                    Parameter datalogIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                    // Turning the log off resets the type to Periodic ("1") and the interval to
                    // 900, and locks both cells.
                    if (newXmlValue == "0")
                    {
                        datalogTypeParam.IsCellEnabled = datalogIntervalParam.IsCellEnabled = false;
                        datalogTypeParam.CellValue = "Periodic";
                        datalogTypeParam.XmlInnerText = "1";
                        datalogIntervalParam.XmlInnerText = datalogIntervalParam.CellValue = "900";

                    }
                    else
                    {
                        datalogTypeParam.IsCellEnabled = true;

                        if (datalogTypeParam.XmlInnerText == "1")
                        {
                            datalogIntervalParam.IsCellEnabled = true;
                        }
                        else
                        {
                            datalogIntervalParam.IsCellEnabled = false;
                            datalogIntervalParam.XmlInnerText = datalogIntervalParam.CellValue = "900";
                        }
                    }

                    changedParamList.Add(datalogTypeParam);
                    changedParamList.Add(datalogIntervalParam);
                }

                if (param.Key == CONVERTOR_DATA_LOG_TYPE)
                {
                    Parameter datalogIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                    // Only type "1" keeps the interval editable; any other choice resets it to 900
                    // and locks it.
                    if (newXmlValue == "1")
                    {
                        datalogIntervalParam.IsCellEnabled = true;
                    }
                    else
                    {
                        datalogIntervalParam.IsCellEnabled = false;
                        datalogIntervalParam.XmlInnerText = datalogIntervalParam.CellValue = "900";
                    }

                    changedParamList.Add(datalogIntervalParam);
                }

                //Data Base Monitoring Params
                if (param.Key == CONVERTER_DBMONEN)
                {
                    Parameter DbParam = (Parameter)Parameters[CONVERTER_SDBEDB];
                    // The database setting unlocks on "1"; any other value locks it and stores
                    // "0", shown as "Disable".
                    if (newXmlValue == "1")
                    {
                        DbParam.IsCellEnabled = true;
                    }
                    else
                    {
                        DbParam.IsCellEnabled = false;
                        DbParam.XmlInnerText = "0";
                        DbParam.CellValue = "Disable";
                    }
                    changedParamList.Add(DbParam);
                }


                //Assigning the New Values for param
                param.CellValue = param.GetDisplayValue(newXmlValue);
                // Written only after every check and dependent update has passed. changedParamList
                // holds just the dependents, not this parameter.
                param.XmlInnerText = newXmlValue;

                if (param.Key == CONVERTER_NAME)
                {
                    // Name is refreshed after the stored name changes.
                    Name = GetDisplayName();
                }

                return true;
            }
        }
            

    }
}
