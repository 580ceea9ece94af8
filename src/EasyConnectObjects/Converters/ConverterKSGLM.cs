/*
 * Represents the KSGL_M converter: a device whose editable settings live in the inherited
 * Parameters table as pairs of shown and stored values. Construction sets the type, derives the
 * element key, joins the parent's child list, and loads the base parameters, then stamps this
 * model's fixed facts over them. Every later edit goes through ModifyParameter. It blocks the
 * read-only fields, validates name, company and location, and keeps the data-log and
 * database-monitoring dependents in step before storing the new value.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Collections;

using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLM : Converter
    {
        /// <summary>
        /// Converter KSGL M constructor
        /// </summary>
        /// <param name="parent">Parent Object</param>
        /// <param name="deviceID">Device ID</param>
        public ConverterKSGLM(GenericObject parent, string deviceID)
        {
            // The type must be in place before the key on the next line is derived from it.
            this.converterType = ConverterList.KSGL_M;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, this.converterType, deviceID);
            this.Parent = parent;
            // Attaching to the parent happens inside the constructor, so each new KSGL_M object
            // appears in parent.ChildList.
            this.Parent.ChildList.Add(this);

            this.displayName = ConverterList.KSGL_M.ToString();
            // Runs before Name is computed, so the parameter table is already populated when the
            // name is derived.
            InitializeParameters();
            Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            // Starts from the common parameter set built by the base class; the loop only changes
            // values of keys that set already contains.
            base.InitializeParameters();
           
            Parameter param;

            foreach (DictionaryEntry de in Parameters)
            {
                param = (Parameter)de.Value;

                if (de.Key.ToString() == CONVERTER_NAME)
                {
                    // The default device name is written to the shown and stored value alike.
                    param.XmlInnerText = param.CellValue = GetDefaultDeviceName();
                }
               
                else if (de.Key.ToString() == CONVERTER_MODEL)
                {
                    // The grid shows the model name "KSGL_M" while the stored value carries the
                    // code "5".
                    param.CellValue = "KSGL_M";
                    param.XmlInnerText = "5";
                }
                else if (de.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // This model is fixed at 4 serial ports, 1 Ethernet port and 3 disturbance
                    // records.
                    param.XmlInnerText = param.CellValue = "4";
                }
                
                else if (de.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.XmlInnerText = param.CellValue = "1";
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

            // These keys are read-only: any attempt returns false at once, with no changes listed
            // and the value unchanged.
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
                    // The validators get true as their second argument in every mode but LOAD. A
                    // rejection ends the method before anything is stored.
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
                    // The check sees location name and code joined. With a stored name "North" and
                    // a new code "7", the string "North7" is validated.
                    if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + (newXmlValue), (mode != UpdateType.LOAD)))
                    {
                        return false;
                    }
                }

                if (param.Key == CONVERTER_LOCNAME)
                {
                    // The same joined check from the other side: the new name comes first, then
                    // the stored code.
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
                    // Turning the log off forces the type to Periodic ("1") and the interval to
                    // 900, and disables both cells.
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

                        // On enable, only a stored type of "1" unlocks the interval; otherwise the
                        // interval is locked and reset to 900.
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

                    // The type and interval parameters are listed as changed in either case so
                    // their cells can be redrawn.
                    changedParamList.Add(datalogTypeParam);
                    changedParamList.Add(datalogIntervalParam);
                }

                if (param.Key == CONVERTOR_DATA_LOG_TYPE)
                {
                    Parameter datalogIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                    // Choosing type "1" unlocks the interval; every other type resets it to 900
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
                    // The dependent database setting is editable only while monitoring is "1";
                    // otherwise it is forced to "0", shown as "Disable".
                    if (newXmlValue == "1")
                    {
                        DbParam.IsCellEnabled = true;
                    }
                    else
                    {
                        DbParam.IsCellEnabled = false;
                        DbParam.XmlInnerText = "0"; ;
                        DbParam.CellValue = "Disable";
                    }
                    changedParamList.Add(DbParam);
                }


                //Assigning the New Values for param
                param.CellValue = param.GetDisplayValue(newXmlValue);
                // The new value is stored only after every check and dependent update has passed.
                // The edited parameter is not itself placed in changedParamList.
                param.XmlInnerText = newXmlValue;

                if (param.Key == CONVERTER_NAME)
                {
                    // Refreshes the object's Name after the stored name has changed.
                    Name = GetDisplayName();
                }

                return true;
            }
        }
       
    }
}
