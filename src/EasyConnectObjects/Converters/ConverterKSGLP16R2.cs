/*
 * Defines a 16-serial-port converter model for the configuration tree. The constructor registers
 * the object under its parent, fills the shared converter parameter set from the base class, and
 * then overwrites the fixed hardware values: model code, 16 serial ports, 2 Ethernet ports and 25
 * disturbance records. ModifyParameter is the single path for edits. It refuses the fixed fields,
 * validates name, company and location, and keeps the data-log and SDB cells consistent with the
 * switches that govern them before it stores the value. Parameters changed as a side effect are
 * handed back in changedParamList so the caller can refresh them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLP16R2 : Converter
    {
        public ConverterKSGLP16R2(GenericObject parent, string deviceID)
        {
            // Set before the key is built, since the key and the name read it; model code "7" is
            // this type.
            converterType = ConverterList.SYNC3000S16R2;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            // The parent is assigned and then read at once, so a null parent fails here. Each
            // construction appends one more entry to the parent's ChildList.
            this.Parent = parent;
            Parent.ChildList.Add(this);
            InitializeParameters();

            // Name is computed last, once the key and the full parameter table exist.
            Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            // The base call creates the common parameter set. The loop below only overwrites
            // values of entries already present, so a key the base did not add is skipped
            // silently. The collection itself is never altered during the enumeration.
            base.InitializeParameters();

            Parameter param;
            foreach (DictionaryEntry paramEntry in Parameters)
            {
                param = (Parameter)paramEntry.Value;
                if (paramEntry.Key.ToString() == CONVERTER_NAME)
                {
                    // The cell and the stored text both start as the default device name.
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (paramEntry.Key.ToString() == CONVERTER_MODEL)
                {
                    // Only the stored text is set for the model, so its cell keeps whatever the
                    // base assigned.
                    param.XmlInnerText = "7";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "16";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "2";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "25";
                }
            }
        }

        /// <summary>
        /// Returns false and leaves every value untouched when the key is read-only or a validator
        /// rejects the input. Otherwise it applies side effects to linked parameters, then stores
        /// the new value and returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Fixed hardware facts can never be edited in any mode. Rejecting them here returns an
            // empty changedParamList.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;
            if (param.Key == CONVERTER_NAME)
            {
                // The validator's second argument is true for every mode except LOAD.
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
                // Location name and code are validated as one joined string. For example, a stored
                // name "AB" with a new code "12" is checked as "AB12".
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != UpdateType.LOAD)))
                    return false;
            }

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter paramDataLogType;
                Parameter paramDataLogInterval;
                paramDataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                paramDataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                // Switching instant data logging off ("0") locks both dependent cells. It also
                // resets the type to stored "1" shown as "Periodic" and the interval to "900".
                if (newXmlValue == "0")
                {
                    paramDataLogType.IsCellEnabled =
                    paramDataLogInterval.IsCellEnabled = false;
                    paramDataLogType.CellValue = "Periodic";
                    paramDataLogType.XmlInnerText = "1";
                    paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";

                }
                else
                {
                    paramDataLogType.IsCellEnabled = true;
                    // When logging is on, the interval stays editable only if the stored type is
                    // already "1". Any other type resets the interval to "900" and locks it.
                    if (paramDataLogType.XmlInnerText == "1")
                        paramDataLogInterval.IsCellEnabled = true;
                    else
                    {
                        paramDataLogInterval.IsCellEnabled = false;
                        paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";
                    }
                }
                // Both dependents are reported even if their values did not change, so the caller
                // redraws them.
                changedParamList.Add(paramDataLogType);
                changedParamList.Add(paramDataLogInterval);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter paramDataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // The interval is judged by the incoming type value, because the type parameter
                // itself is only stored at the end of the method.
                if (newXmlValue == "1")
                {
                    paramDataLogInterval.IsCellEnabled = true;
                }
                else
                {
                    paramDataLogInterval.IsCellEnabled = false;
                    paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";
                }
                changedParamList.Add(paramDataLogInterval);
            }

            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sdbparameter;
                sdbparameter = (Parameter)Parameters[CONVERTER_SDBEDB];

                // Only "1" unlocks the SDB/EDB cell. Any other value locks it and resets it to
                // stored "0", shown as "Disable".
                if (newXmlValue == "1")
                {
                    sdbparameter.IsCellEnabled = true;
                }
                else
                {
                    sdbparameter.IsCellEnabled = false;
                    sdbparameter.XmlInnerText = "0";
                    sdbparameter.CellValue = "Disable";
                }
                changedParamList.Add(sdbparameter);
            }


            // The cell shows what GetDisplayValue derives from the raw value, while the raw value
            // is stored as given.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is refreshed only after the new device name has been stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
