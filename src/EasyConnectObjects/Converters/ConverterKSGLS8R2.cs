/*
 * Builds a converter type on top of the base parameter set by overriding a handful of fixed
 * hardware values after base initialisation. The constructor registers the object under its
 * parent, initialises parameters and then derives Name. ModifyParameter returns false for fixed
 * fields and failed checks, and writes accepted values. It also updates dependent parameters when
 * the data-log or DBMONEN switches change and returns those dependents in changedParamList.
 */
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLS8R2 : Converter
    {
        public ConverterKSGLS8R2(GenericObject parent, string deviceID)
        {
            // Set before the key is built, since the key and the name read it; model code "2" is
            // this type.
            converterType = ConverterList.SYNC3000S8R2;
            // Elementkey is derived from converterType, so that assignment must precede this line.
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // The parent's child list gains this object before its parameters are set up.
            Parent.ChildList.Add(this);
            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// Calling the base first guarantees the overridden keys exist. Only five keys are changed,
        /// and editing Parameter fields does not alter the dictionary being iterated.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            foreach (DictionaryEntry DE in Parameters)
            {
                Parameter param = (Parameter)DE.Value;
               

                if (DE.Key.ToString() == CONVERTER_NAME)
                {
                    // The cell and the XML text share the default device name from the start.
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (DE.Key.ToString() == CONVERTER_MODEL)
                {
                    // The model is written to the XML text only; its cell value comes from the
                    // base class.
                    param.XmlInnerText = "2";
                }
                else if (DE.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // These fixed counts cannot be edited afterwards; ModifyParameter rejects
                    // them.
                    param.CellValue = param.XmlInnerText = "8";

                }
                else if (DE.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "2";

                }
                else if (DE.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "20";

                }
            }
        }

        /// <summary>
        /// Returns false without writing when an edit is refused, and true after storing the new
        /// text. changedParamList contains only the parameters changed as a side effect.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is always created first, so a rejected edit still returns an empty list.
            changedParamList = new List<Parameter>();

            // The hardware and version fields are read-only and are rejected at once.
            if (param.Key == CONVERTER_MODEL)
            {
                return false;
            }

            if (param.Key == CONVERTER_VERSION)
            {
                return false;
            }

            if (param.Key == CONVERTER_SERIAL_PORTS)
            {
                return false;
            }

            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                return false;
            }

            if (param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The validation flag is true for every mode except LOAD. On failure the method
                // returns before writing.
                if (ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // The check covers the stored location name followed by the new code: "LN" and "4"
                // are validated as "LN4".
                if (ValidateLocNameCode((((Parameter)(Parameters[CONVERTER_LOCNAME])).XmlInnerText) + newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // For a name edit the order is new name plus stored code.
                if (ValidateLocNameCode(newXmlValue + (((Parameter)(Parameters[CONVERTER_LOCCODE])).XmlInnerText), (mode != UpdateType.LOAD)) == false)
                    return false;
            }

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter param2 = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter param3 = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // Only "0" disables instant logging; all other values enable it.
                if (newXmlValue == "0")
                {
                    param2.IsCellEnabled = param3.IsCellEnabled = false;
                    param2.CellValue = "Periodic";
                    // Disabling locks the log type at "1"/Periodic and the interval at "900".
                    param2.XmlInnerText = "1";
                    param3.XmlInnerText = param3.CellValue = "900";
                }
                else
                {
                    param2.IsCellEnabled = true;
                    // After enabling, the interval is editable only when the stored log type is
                    // "1".
                    if ((param2.XmlInnerText) == "1")
                    {
                        param3.IsCellEnabled = true;
                    }
                    else
                    {
                        param3.IsCellEnabled = false;
                        param3.XmlInnerText = param3.CellValue = "900";
                    }
                }
                // Both dependents go back to the caller regardless of the branch taken.
                changedParamList.Add(param2);
                changedParamList.Add(param3);
            }

            // The new type decides the interval: "1" frees it, and anything else locks it at
            // "900".
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter param3 = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    param3.IsCellEnabled = true;
                }
                else
                {
                    param3.IsCellEnabled = false;
                    param3.XmlInnerText = param3.CellValue = "900";
                }
                changedParamList.Add(param3);
            }

            // DBMONEN "1" enables SDBEDB. Any other value disables it and resets it to
            // "0"/"Disable".
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter param3 = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    param3.IsCellEnabled = true;
                }
                else
                {
                    param3.IsCellEnabled = false;
                    param3.XmlInnerText = "0";
                    param3.CellValue = "Disable";
                }
                changedParamList.Add(param3);
            }

            // Accepted values are stored as cell text derived by GetDisplayValue and as the raw
            // XML text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is refreshed only when the name parameter changed, after the store.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
