/*
 * Models the KPG16 converter as a configurable device whose settings are Parameter entries, each
 * with a display value (CellValue) and a stored value (XmlInnerText). The constructor builds the
 * element key from the type and device ID and registers the object with its parent. It then fills
 * the parameters from the base set and overrides the fixed model facts. ModifyParameter is the
 * gate for every later edit: it rejects the fixed fields, validates names and location, keeps the
 * dependent data-log and database-monitoring fields consistent, and only then writes the new
 * value.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Collections;

using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKPG16 : Converter
    {
        Dictionary<string, int> rowColIndexTable;


        /// <summary>
        /// Converter KPG16 constructor
        /// </summary>
        /// <param name="parent">Parent Object</param>
        /// <param name="deviceID">Device ID</param>
        public ConverterKPG16(GenericObject parent, string deviceID)
        {
            // Set first because the key built on the next line is derived from converterType.
            this.converterType = ConverterList.KPG16;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, this.converterType, deviceID);
            this.Parent = parent;
            // Construction adds this converter to the parent's child list, so creating one changes
            // parent.
            this.Parent.ChildList.Add(this);

            this.displayName = ConverterList.KPG16.ToString();
            // Fills the parameter table before Name is computed on the following line.
            InitializeParameters();
            Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            // The base class builds the shared parameter set. The loop below only overwrites
            // values of entries already present and adds no keys.
            base.InitializeParameters();

            Parameter param;

            foreach (DictionaryEntry de in Parameters)
            {
                param = (Parameter)de.Value;

                if (de.Key.ToString() == CONVERTER_NAME)
                {
                    // The default name goes into both the display and the stored value, so the two
                    // start equal.
                    param.XmlInnerText = param.CellValue = GetDefaultDeviceName();
                }

                else if (de.Key.ToString() == CONVERTER_MODEL)
                {
                    // The display and stored values differ here: the grid shows "KPG16" while the
                    // stored value is the code "6".
                    param.CellValue = "KPG16";
                    param.XmlInnerText = "6";
                }
                else if (de.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Fixed hardware facts, each stored as a string in both values: 16 serial
                    // ports, 2 Ethernet ports and 3 disturbance records.
                    param.XmlInnerText = param.CellValue = Convert.ToString(16);
                }

                else if (de.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.XmlInnerText = param.CellValue = "2";
                }

                else if (de.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.XmlInnerText = param.CellValue = "3";
                }
            }
           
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

            // Fixed fields refuse any edit. The method returns false with an empty
            // changedParamList and leaves the value untouched.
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
                    // The second argument is true for every mode except LOAD. A failed check
                    // returns false before any value is written.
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
                    // The location code is checked together with the stored location name as one
                    // concatenated string. For example, name "AB" plus new code "12" is validated
                    // as "AB12".
                    if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + (newXmlValue), (mode != UpdateType.LOAD)))
                    {
                        return false;
                    }
                }

                if (param.Key == CONVERTER_LOCNAME)
                {
                    // Mirrors the code check: the new name comes first, then the stored code.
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
                    // Switching the log off ("0") resets the type to Periodic (stored "1") and the
                    // interval to 900, and locks both cells. Re-enabling therefore starts from
                    // those defaults.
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

                        // When the log is turned on, the interval stays editable only if the type
                        // is stored as "1"; any other type locks it at 900.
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

                    // Both dependent parameters are reported whichever branch ran, so the caller
                    // can refresh their cells.
                    changedParamList.Add(datalogTypeParam);
                    changedParamList.Add(datalogIntervalParam);
                }

                if (param.Key == CONVERTOR_DATA_LOG_TYPE)
                {
                    Parameter datalogIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                    // Only type "1" keeps the interval editable; any other type resets the
                    // interval to 900 and locks it.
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
                    // Database monitoring on ("1") unlocks the dependent setting. Any other value
                    // locks it and resets it to stored "0", shown as "Disable".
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
                // The edited parameter itself is not added to changedParamList; that list only
                // carries the dependents changed above.
                param.XmlInnerText = newXmlValue;

                if (param.Key == CONVERTER_NAME)
                {
                    // Name is recomputed only after the new value is stored, so it reflects the
                    // edit.
                    Name = GetDisplayName();
                }

                return true;
            }
        }
            

    }
}
