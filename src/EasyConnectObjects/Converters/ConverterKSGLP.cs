/*
 * Describes the KSGL_P converter as a set of Parameter entries, each holding a grid value
 * (CellValue) and a stored value (XmlInnerText). The constructor derives the element key from the
 * type and device ID, registers with the parent, and builds the parameters from the base class
 * before applying this model's fixed facts. ModifyParameter decides whether an edit is accepted.
 * It rejects read-only fields and failed name, company or location checks. For accepted edits it
 * adjusts the data-log and database-monitoring dependents, then writes the value and reports which
 * dependents changed.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Collections;

using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLP : Converter
    {
        Dictionary<string, int> rowColIndexTable;


        /// <summary>
        /// Converter KSGL P constructor
        /// </summary>
        /// <param name="parent">Parent Object</param>
        /// <param name="deviceID">Device ID</param>
        public ConverterKSGLP(GenericObject parent, string deviceID)
        {
            // Needed first: the element key on the next line is built from converterType.
            this.converterType = ConverterList.KSGL_P;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, this.converterType, deviceID);
            this.Parent = parent;
            // The new converter joins the parent's child list as a side effect of construction.
            this.Parent.ChildList.Add(this);

            this.displayName = ConverterList.KSGL_P.ToString();
            // Populates the parameters before Name is computed on the next line.
            InitializeParameters();
            Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            // The base call creates the shared entries. The loop that follows only overwrites
            // values and adds no new keys.
            base.InitializeParameters();

            Parameter param;

            foreach (DictionaryEntry de in Parameters)
            {
                param = (Parameter)de.Value;

                if (de.Key.ToString() == CONVERTER_NAME)
                {
                    // The generated default name fills both the grid and the stored value.
                    param.XmlInnerText = param.CellValue = GetDefaultDeviceName();
                }

                else if (de.Key.ToString() == CONVERTER_MODEL)
                {
                    // The grid shows "KSGL_P" while the stored model code is "3".
                    param.CellValue = "KSGL_P";
                    param.XmlInnerText = "3";
                }
                else if (de.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Fixed hardware facts for this model: 4 serial ports, 2 Ethernet ports and 3
                    // disturbance records.
                    param.XmlInnerText = param.CellValue = Convert.ToString(4);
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

            // Read-only keys make the method return false straight away, with an empty
            // changedParamList and no value written.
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
                    // Validation is passed true for every mode except LOAD. A failed validation
                    // returns false before anything is stored.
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
                    // Code and name are validated as one string with the stored name first. For
                    // example, name "Site" and new code "01" give "Site01".
                    if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + (newXmlValue), (mode != UpdateType.LOAD)))
                    {
                        return false;
                    }
                }

                if (param.Key == CONVERTER_LOCNAME)
                {
                    // When the name is edited, the new name is joined with the stored code before
                    // validation.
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
                    // Disabling the log ("0") resets the type to Periodic ("1") and the interval
                    // to 900, and locks both cells.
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

                        // After enabling, the interval is editable only when the stored type is
                        // "1"; otherwise it is locked at 900.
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

                    // The caller receives both dependents regardless of branch, so their displayed
                    // cells stay in sync.
                    changedParamList.Add(datalogTypeParam);
                    changedParamList.Add(datalogIntervalParam);
                }

                if (param.Key == CONVERTOR_DATA_LOG_TYPE)
                {
                    Parameter datalogIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                    // Type "1" leaves the interval editable; any other type forces it back to 900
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
                    // The dependent database setting unlocks on "1"; any other value locks it and
                    // stores "0", shown as "Disable".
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
                // Stored last, after all checks and dependent updates. The edited parameter is not
                // added to changedParamList.
                param.XmlInnerText = newXmlValue;

                if (param.Key == CONVERTER_NAME)
                {
                    // Name is rebuilt after the stored name changes, so it shows the edited value.
                    Name = GetDisplayName();
                }

                return true;
            }
        }
            

    }
}
