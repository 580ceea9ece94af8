/*
 * Defines a 16-serial-port, 4-Ethernet-port converter model. On construction it joins its parent's
 * child list, takes the common converter parameters from the base class and pins model code "9",
 * 16 serial ports, 4 Ethernet ports and 25 disturbance records. Later edits go through
 * ModifyParameter. That method rejects the fixed fields, runs the name, company and location
 * validators, and resets or locks the data-log and SDB cells that depend on the edited switch. The
 * value is committed only after all of that succeeds. Dependent parameters touched along the way
 * are returned in changedParamList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLP16R4 : Converter
    {
        public ConverterKSGLP16R4(GenericObject parent, string deviceID)
        {
            // Set before the key is built, since the key and the name read it; model code "9" is
            // this type.
            converterType = ConverterList.SYNC3000S16R4;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            // A null parent throws on the next line. Every new instance adds itself once more to
            // the parent's ChildList.
            this.Parent = parent;
            Parent.ChildList.Add(this);
            InitializeParameters();

            // The display name is derived only after the key and the parameter table are complete.
            Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            // Base defaults come first. The loop then adjusts values of existing entries by key
            // and never adds or removes any, which keeps the enumeration valid.
            base.InitializeParameters();

            Parameter param;
            foreach (DictionaryEntry paramEntry in Parameters)
            {
                param = (Parameter)paramEntry.Value;
                if (paramEntry.Key.ToString() == CONVERTER_NAME)
                {
                    // The default device name seeds both the visible cell and the stored text.
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (paramEntry.Key.ToString() == CONVERTER_MODEL)
                {
                    // The model's stored code is set, but its cell text is left as the base made
                    // it.
                    param.XmlInnerText = "9";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "16";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "4";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "25";
                }
            }
        }

        /// <summary>
        /// Succeeds with true only after every check passes. A read-only key or a failed validator
        /// returns false before anything is written.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Model, version, port counts and record count are fixed for this hardware, so an edit
            // of them is refused with no side effects.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;
            if (param.Key == CONVERTER_NAME)
            {
                // Validation runs with its second argument false only while loading.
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
                // The stored location name and the new code are concatenated before validation.
                // For example, "XY" plus "7" is checked as "XY7".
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

                // A value of "0" disables logging. Type and interval are then locked at "Periodic"
                // (stored "1") and "900".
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
                    // With logging on, the interval unlocks only when the stored type is "1".
                    // Otherwise it is forced back to "900" and locked.
                    if (paramDataLogType.XmlInnerText == "1")
                        paramDataLogInterval.IsCellEnabled = true;
                    else
                    {
                        paramDataLogInterval.IsCellEnabled = false;
                        paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";
                    }
                }
                // The type and interval are always returned so the caller redraws them, whether or
                // not they changed.
                changedParamList.Add(paramDataLogType);
                changedParamList.Add(paramDataLogInterval);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter paramDataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // The new type value decides the interval's state, since the type parameter is not
                // yet stored at this point.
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

                // SDB/EDB is editable only while this switch is "1". Any other value locks it at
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


            // The display text is derived by GetDisplayValue, and the raw value is kept unchanged
            // as the stored text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // The object's Name follows the device-name parameter and is recomputed after it is
            // stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
