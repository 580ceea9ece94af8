/*
 * Defines a converter model that keeps the base Converter parameter set and overrides only a few
 * of its default values. The constructor builds the element key, attaches the converter to its
 * parent, fills the parameters and then sets Name. ModifyParameter rejects read-only keys and
 * validates name, company and location values. It adjusts dependent data-log and
 * database-monitoring parameters, reports them through changedParamList, and stores the new value
 * only after its checks pass.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3031 : Converter
    {
        public SYNC3031(GenericObject parent, string deviceID)
        {
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // Constructing the object is enough to attach it to the parent; the constructor adds
            // it to the parent's child list itself.
            Parent.ChildList.Add(this);
            // Name is read only after the parameter table exists. ModifyParameter recomputes it
            // whenever the name parameter changes.
            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// Initializes the converter with default parameters
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            Parameter param = null;

            // Overrides base defaults by key; any key not matched here keeps its base value.
            foreach (DictionaryEntry de in Parameters)
            {
                param = (Parameter)de.Value;

                if (de.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (de.Key.ToString() == CONVERTER_MODEL)
                {
                    // Only the stored model code is set here; the grid text for the model keeps
                    // whatever the base assigned.
                    param.XmlInnerText = "25";
                }
                else if (de.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "8";
                }
                else if (de.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
                else if (de.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
            }

        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out System.Collections.Generic.List<Parameter> changedParamList, UpdateType mode)
        {
            // Created first, so the out parameter is a non-null list on every return path.
            changedParamList = new System.Collections.Generic.List<Parameter>();
            // Skip validating read-only parameters
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS||param.Key==CONVERTER_DISTURBANCE_RECORDS)
            {
                // Read-only keys are refused unchanged, with an empty changedParamList.
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                if (!ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)))
                    return false;
            }

            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)))
                    return false;

            }

            if (param.Key == CONVERTER_LOCCODE)
            {
                // Name and code are checked as one joined string: the stored name followed by the
                // new code. The validator's second argument is false only during LOAD.
                if (!ValidateLocNameCode(((Parameter)(Parameters[CONVERTER_LOCNAME])).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)))
                    return false;


            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)(Parameters[CONVERTER_LOCCODE])).XmlInnerText, (mode != UpdateType.LOAD)))
                    return false;
            }

            // "0" locks the type and interval and forces Periodic (XML "1") with an interval of
            // 900. Otherwise the type unlocks, and the interval unlocks only if the stored type is
            // already "1".
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter dataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    dataLogType.IsCellEnabled = dataLogInterval.IsCellEnabled = false;
                    dataLogType.CellValue = "Periodic";
                    dataLogType.XmlInnerText = "1";
                    dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                }
                else
                {
                    dataLogType.IsCellEnabled = true;
                    if (dataLogType.XmlInnerText == "1")
                    {
                        dataLogInterval.IsCellEnabled = true;
                    }
                    else
                    {
                        dataLogInterval.IsCellEnabled = false;
                        dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                    }
                }

                changedParamList.Add(dataLogType);
                changedParamList.Add(dataLogInterval);

            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    dataLogInterval.IsCellEnabled = true;
                }
                else
                {

                    dataLogInterval.IsCellEnabled = false;
                    dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                }
                changedParamList.Add(dataLogInterval);
            }

            // Any value other than "1" locks the dependent parameter and resets it to XML "0",
            // shown as Disable.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter modEvtAc = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    modEvtAc.IsCellEnabled = true;
                }
                else
                {
                    modEvtAc.IsCellEnabled = false;
                    modEvtAc.XmlInnerText = "0";
                    modEvtAc.CellValue = "Disable";
                }
                changedParamList.Add(modEvtAc);
            }


            // The value is stored only after every check above has passed, so a rejected edit
            // leaves this parameter unchanged.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
