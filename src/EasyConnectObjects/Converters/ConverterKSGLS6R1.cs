/*
 * Represents a converter whose parameters start from the base set and are then adjusted for this
 * type's hardware. Edits pass through ModifyParameter, which returns false for fixed fields or
 * failed validation, and true after storing the value. Three switches drive dependents. Instant
 * data logging controls the log type and interval, the log type controls the interval, and DBMONEN
 * controls SDBEDB. Every dependent touched is reported back in changedParamList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLS6R1 : Converter
    {
        public ConverterKSGLS6R1(GenericObject parent, string deviceID)
        {
            // Set before the key is built, since the key and the name read it; model code "10" is
            // this type.
            converterType = ConverterList.SYNC2000S6R1;
            // The key depends on converterType, so it is built only after that assignment.
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // The new object becomes a child of parent before its parameters are initialised.
            Parent.ChildList.Add(this);
            InitializeParameters();
            Name = GetDisplayName();
        }


        /// <summary>
        /// base.InitializeParameters supplies every key first, and this loop overwrites five of
        /// them. Setting Parameter fields during the foreach leaves the dictionary itself
        /// unchanged.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            foreach (DictionaryEntry DE in Parameters)
            {
                Parameter param = (Parameter)DE.Value;

                if (DE.Key.ToString() == CONVERTER_NAME)
                {
                    // The default device name is written to both the cell and the XML text.
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (DE.Key.ToString() == CONVERTER_MODEL)
                {
                    // Only the XML text is set for the model; the cell keeps the value the base
                    // class gave it.
                    param.XmlInnerText = "10";
                }
                else if (DE.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // The fixed port counts written here are rejected as edits later on.
                    param.CellValue = param.XmlInnerText = "6";

                }
                else if (DE.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "1";

                }
                else if (DE.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";

                }
            }
        }


        /// <summary>
        /// A false return means the edit was refused and param is untouched; a true return means
        /// the new text is stored. changedParamList carries only side-effect changes, not param.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is set up front so every return path hands back a non-null list.
            changedParamList = new List<Parameter>();

            // Read-only keys are turned away before any validation or write.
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
                // The validators receive true in every mode but LOAD.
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
                // Location name and code are validated as one combined string: stored name "AB"
                // with new code "9" is checked as "AB9".
                if (ValidateLocNameCode((((Parameter)(Parameters[CONVERTER_LOCNAME])).XmlInnerText) + newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // The new name is joined to the stored code for the same combined check.
                if (ValidateLocNameCode(newXmlValue + (((Parameter)(Parameters[CONVERTER_LOCCODE])).XmlInnerText), (mode != UpdateType.LOAD)) == false)
                    return false;
            }

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter param2 = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter param3 = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // "0" means logging off; any other string counts as on.
                if (newXmlValue == "0")
                {
                    param2.IsCellEnabled = param3.IsCellEnabled = false;
                    param2.CellValue = "Periodic";
                    // While off, the log type is reset to "1"/Periodic and the interval to "900",
                    // both locked.
                    param2.XmlInnerText = "1";
                    param3.XmlInnerText = param3.CellValue = "900";
                }
                else
                {
                    param2.IsCellEnabled = true;
                    // Re-enabling unlocks the interval only if the stored log type is "1".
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
                // Both dependents are returned on every pass through this block.
                changedParamList.Add(param2);
                changedParamList.Add(param3);
            }

            // A new type of "1" unlocks the interval, and any other type locks it at "900".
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

            // SDBEDB is editable only while DBMONEN is "1". Otherwise it is forced to
            // "0"/"Disable" and locked.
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

            // Values that reach this point are stored: display text via GetDisplayValue, then the
            // raw XML text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is recomputed for name edits only, once the new text is stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
