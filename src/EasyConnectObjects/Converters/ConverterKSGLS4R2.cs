/*
 * Defines a 4-serial-port, 2-Ethernet-port converter model for the configuration tree.
 * Construction registers it under its parent and loads the base converter parameters. It then
 * overwrites the model code "8", 4 serial ports, 2 Ethernet ports and 10 disturbance records.
 * ModifyParameter is the only edit path. It refuses the fixed values, validates name, company and
 * location, and locks or resets the data-log and SDB/EDB cells to match the switches they depend
 * on. The edit is stored only after that, and the affected dependents are returned for redraw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLS4R2 : Converter
    {

        public ConverterKSGLS4R2(GenericObject parent, string deviceID)
        {
            // Set before the key is built, since the key and the name read it; model code "8" is
            // this type.
            converterType = ConverterList.SYNC2000S4R2;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            // Reading the parent right after assignment means a null parent throws. Each instance
            // appends itself to the parent's ChildList.
            this.Parent = parent;
            Parent.ChildList.Add(this);
            InitializeParameters();

            // The display name is computed once the key and the parameters are in place.
            Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            // The base builds the shared parameter set. The loop only rewrites values of keys it
            // finds there, so unmatched keys are skipped and the collection is left as it is.
            base.InitializeParameters();

            Parameter param;
            foreach (DictionaryEntry paramEntry in Parameters)
            {
                param = (Parameter)paramEntry.Value;
                if (paramEntry.Key.ToString() == CONVERTER_NAME)
                {
                    // The default device name fills both the cell and the stored text.
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (paramEntry.Key.ToString() == CONVERTER_MODEL)
                {
                    // The model's stored code changes, but its cell keeps the base's text.
                    param.XmlInnerText = "8";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "4";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "2";
                }
                else if (paramEntry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "10";
                }
            }
        }

        /// <summary>
        /// Returns false without writing anything for a read-only key or a rejected value.
        /// Otherwise it updates linked parameters, stores the value and returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Fixed hardware values are never editable. An edit to one of them yields false and an
            // empty changedParamList.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;
            if (param.Key == CONVERTER_NAME)
            {
                // The second validator argument is false only when mode is LOAD.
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
                // Location validation sees the name and code as one string, so the name "NW" with
                // a new code "3" is checked as "NW3".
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

                // Turning logging off ("0") locks type and interval and resets them to "Periodic"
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
                    // When logging is on, the interval is unlocked only if the stored type is "1".
                    // Otherwise it returns to "900" and stays locked.
                    if (paramDataLogType.XmlInnerText == "1")
                        paramDataLogInterval.IsCellEnabled = true;
                    else
                    {
                        paramDataLogInterval.IsCellEnabled = false;
                        paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";
                    }
                }
                // Both dependents are returned regardless of change so the caller redraws them.
                changedParamList.Add(paramDataLogType);
                changedParamList.Add(paramDataLogInterval);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter paramDataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // The incoming value governs the interval, as the type parameter itself is stored
                // only at the method's end.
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

                // "1" unlocks SDB/EDB. Every other value locks it and resets it to stored "0"
                // shown as "Disable".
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


            // The cell text comes from GetDisplayValue, and the raw value is stored unchanged.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is refreshed after a device-name edit has been stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
