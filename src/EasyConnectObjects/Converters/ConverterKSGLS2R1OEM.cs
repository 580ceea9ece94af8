/*
 * Defines a two-serial-port OEM converter model. The constructor sets the type, key and display
 * name, registers with the parent and builds parameters from the base set. It then fixes model
 * code "14" with the cell text "KSGLS2R1OEM", 2 serial ports, 1 Ethernet port and 3 disturbance
 * records. ModifyParameter guards every edit: it rejects the fixed fields and validates name,
 * company and location. It also forces the data-log type, data-log interval and SDB/EDB cells into
 * states consistent with their controlling switch before storing the value. Any parameter it
 * changed besides the edited one is returned to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLS2R1OEM : Converter
    {
        Dictionary<string, int> rowColIndexTable;

        public ConverterKSGLS2R1OEM(GenericObject parent, string deviceID)
        {
            converterType = ConverterList.KSGLS2R1OEM;

            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            // The parent is read right after assignment, so it must be non-null. Each instance
            // adds itself once to the parent's ChildList.
            this.Parent = parent;
            Parent.ChildList.Add(this);
            // The enum member's name becomes the display name, here "KSGLS2R1OEM". It is set
            // before the parameters and Name are built.
            displayName = ConverterList.KSGLS2R1OEM.ToString();

            InitializeParameters();

            Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            // The base fills the shared parameter set. The loop below only overwrites values of
            // keys found there, leaving the collection's membership unchanged.
            base.InitializeParameters();

            Parameter param;
            foreach (DictionaryEntry paramEntry in Parameters)
            {
                param = (Parameter)paramEntry.Value;
                if (paramEntry.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (paramEntry.Key.ToString() == CONVERTER_MODEL)
                {
                    // Unlike the stored code "14", the model cell shows the model name text.
                    param.CellValue = "KSGLS2R1OEM";
                    param.XmlInnerText = "14";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Convert.ToString(2) yields "2" for both the cell and the stored text.
                    param.CellValue = param.XmlInnerText = Convert.ToString(2);
                }
                else if (paramEntry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "1";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
            }
        }

        /// <summary>
        /// Returns true only once the new value has been stored. Read-only keys and failed
        /// validation return false with nothing written.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // These hardware facts are constant for the model. Edits to them are refused and
            // changedParamList stays empty.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;
            if (param.Key == CONVERTER_NAME)
            {
                // The second validator argument is false only in LOAD mode.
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
                // Name and code are validated together as one string. A stored name "LOC" with a
                // new code "9" is checked as "LOC9".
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

                // Disabling instant logging ("0") locks both dependents. The type becomes stored
                // "1" shown as "Periodic", and the interval becomes "900".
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
                    // When logging is enabled, the interval is editable only for stored type "1".
                    // Other types reset it to "900" and lock it.
                    if (paramDataLogType.XmlInnerText == "1")
                        paramDataLogInterval.IsCellEnabled = true;
                    else
                    {
                        paramDataLogInterval.IsCellEnabled = false;
                        paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";
                    }
                }
                // Both dependents are reported unconditionally so their cells are redrawn.
                changedParamList.Add(paramDataLogType);
                changedParamList.Add(paramDataLogInterval);
            }
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter paramDataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // The incoming type value is used because the type parameter is written only at
                // the end of this method.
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

                // The SDB/EDB cell unlocks only for "1". Otherwise it is locked and reset to
                // stored "0", displayed as "Disable".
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


            // The cell gets GetDisplayValue's rendering of the raw value, while the raw value
            // itself becomes the stored text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is recomputed only for device-name edits, after the new value is in place.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
