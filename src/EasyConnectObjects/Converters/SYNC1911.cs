/*
 * Defines a field-area-router converter that takes the base converter's parameter set and
 * overrides some of its defaults. Edits are guarded by read-only keys, name and location checks,
 * and enable/reset rules between dependent logging and monitoring parameters. The constructor
 * registers with the parent and builds the parameters before GetDisplayName reads the device name.
 * ModifyParameter runs every validation before touching any dependent parameter, so a rejected
 * value changes nothing.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC1911:Converter
    {
        public SYNC1911(GenericObject parent, string deviceID)
        {
            this.converterType = ConverterList.SYNC1911;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent; Parent.ChildList.Add(this);
            this.displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            InitializeParameters();
            this.Name = GetDisplayName();
        }

        /// <summary>
        /// Starts from the base parameter set and rewrites the defaults of six keys; only the
        /// entries' fields change, so the collection is not altered during the loop.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            Parameter param;
            foreach (DictionaryEntry entry in Parameters)
            {
                param = (Parameter)entry.Value;
                string value;
                if (entry.Key.ToString() == CONVERTER_NAME)
                    param.XmlInnerText = param.CellValue = value = GetDefaultDeviceName();
                else if (entry.Key.ToString() == CONVERTER_MODEL)
                {
                    // Model shows the product label while its XML value is "50".
                    param.CellValue = "SYNC1911-Field Area Router";
                    param.XmlInnerText = "50";
                }
                else if (entry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                    param.XmlInnerText = param.CellValue = value = "4";
                else if (entry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                    param.XmlInnerText = param.CellValue = value = "1";
                else if (entry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                    param.XmlInnerText = param.CellValue = value = "3";
                else if (entry.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                    param.XmlInnerText = param.CellValue = value = "512";
            }
        }
        /// <summary>
        /// Model, version, serial-port, Ethernet-port and disturbance-record parameters are
        /// read-only here: updating them returns false and keeps the old value. Other keys pass
        /// key-specific checks, adjust their dependents, then commit; changedParamList returns the
        /// dependents that were altered.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList,UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }
            else
            {
                if (param.Key == CONVERTER_NAME)
                {
                    if (!ValidateDevName(newXmlValue, mode != UpdateType.LOAD))
                        return false;
                }
                if (param.Key == CONVERTER_COMPANYNAME)
                {
                    if (!validateCompanyName(newXmlValue, mode != UpdateType.LOAD))
                        return false;
                }

                if (param.Key == CONVERTER_LOCCODE)
                {
                    // Location name and code are validated as one joined string with the name
                    // first; e.g. stored name "SUB" and new code "07" validates "SUB07".
                    if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, mode != UpdateType.LOAD))
                        return false;
                }
                if (param.Key == CONVERTER_LOCNAME)
                {
                    if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, mode != UpdateType.LOAD))
                        return false;
                }
                Parameter param1, param2;
                // Turning instant logging off ("0") disables log type and interval and resets them
                // to Periodic ("1") and 900. Turning it on re-enables the type, and enables the
                // interval only when the type is already "1"; otherwise it is pinned to 900.
                if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
                {
                    param1 = ((Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE]);
                    param2 = ((Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL]);

                    if (newXmlValue == "0")
                    {
                        param1.IsCellEnabled = param2.IsCellEnabled = false;
                        param1.CellValue = "Periodic";
                        param1.XmlInnerText = "1";
                        param2.CellValue = param2.XmlInnerText = "900";
                    }
                    else
                    {
                        param1.IsCellEnabled = true;
                        if (param1.XmlInnerText == "1")
                            param2.IsCellEnabled = true;
                        else
                        {
                            param2.IsCellEnabled = false;
                            param2.CellValue = param2.XmlInnerText = "900";

                        }
                    }
                    changedParamList.Add(param1); changedParamList.Add(param2);
                }
                if (param.Key == CONVERTOR_DATA_LOG_TYPE)
                {
                    param2 = ((Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL]);
                    // Only log type "1" leaves the interval editable; any other type disables it
                    // and resets it to 900.
                    if (newXmlValue == "1")
                    {
                        param2.IsCellEnabled = true;
                    }
                    else
                    {
                        param2.IsCellEnabled = false;
                        param2.CellValue = param2.XmlInnerText = "900";
                    }
                    changedParamList.Add(param2);
                }
                // SDBEDB is editable only while DBMONEN is "1"; otherwise it is forced to "0" and
                // shown as Disable.
                if (param.Key == CONVERTER_DBMONEN)
                {
                    param1 = ((Parameter)Parameters[CONVERTER_SDBEDB]);
                    if (newXmlValue == "1")
                    {
                        param1.IsCellEnabled = true;
                    }
                    else
                    {
                        param1.IsCellEnabled = false;
                        param1.XmlInnerText = "0"; param1.CellValue = "Disable";
                    }
                    changedParamList.Add(param1);
                }
                // The edited value is stored only after all checks passed and dependents were
                // adjusted.
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                if (param.Key == CONVERTER_NAME)
                    Name = GetDisplayName();
                return true;
            }
        }
    }
}
