/*
 * Defines the SYNC3011 converter node. It adds itself to its parent when constructed, overrides
 * some base parameter values with this model's fixed counts and model code, and vets every later
 * edit in ModifyParameter. ModifyParameter rejects fixed hardware keys and validates the name,
 * company and location fields. It keeps the data-log type, log interval and SDBEDB consistent with
 * the parameters that control them, listing each adjusted dependent as changed before the edited
 * value is committed.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Model whose defaults are 6 serial ports and 1 Ethernet port.
    /// </summary>
    class SYNC3011 : Converter
    {
        /// <summary>
        /// Class Constructor for Converters  
        /// </summary>
        /// <param name="parent">Parent of Root class (PCG)</param>
        /// <param name="deviceID">Generated ID for uniquely identifying the Device</param>
        public SYNC3011(GenericObject parent, string deviceID)
        {
            // The key is built from ElementType, converterType and deviceID as they stand when
            // this body runs.
            this.Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            this.Parent = parent;
            this.Parent.ChildList.Add(this);            
            // Parameters are filled before Name is computed, so GetDisplayName sees the default
            // device name.
            this.InitializeParameters();
            this.Name = GetDisplayName();
        }

        public override void InitializeParameters()
        {
            base.InitializeParameters();

            // Entries are only edited in place, so the dictionary can be enumerated safely.
            foreach (System.Collections.DictionaryEntry item in Parameters)
            {
                Parameter param = (Parameter)item.Value;
                if (item.Key.ToString() == Converter.CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (item.Key.ToString() == Converter.CONVERTER_MODEL)
                {
                    // Only the model's XML code is set here. The model cell keeps whatever text
                    // the base initialization gave it.
                    param.XmlInnerText = "29"; 
                }
                else if (item.Key.ToString() == Converter.CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "6";
                }
                else if (item.Key.ToString() == Converter.CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "1";
                }
                else if (item.Key.ToString() == Converter.CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
            }
        }
        
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Creating the list first means the out parameter is set on every return path.
            changedParamList = new List<Parameter>();
            //If version is modified, check against the converterType to whether it is allowed or not
            if (param.Key == Converter.CONVERTER_MODEL ||
                param.Key == Converter.CONVERTER_VERSION ||
                param.Key == Converter.CONVERTER_SERIAL_PORTS ||
                param.Key == Converter.CONVERTER_ETHERNET_PORTS ||
                param.Key == Converter.CONVERTER_DISTURBANCE_RECORDS)
            {
                // Fixed model and hardware keys are refused with nothing changed.
                return false;
            }
            // Validation failures return false before any state changes. The second argument is
            // true in every mode except LOAD.
            if (param.Key == Converter.CONVERTER_NAME)
            {
                //check for Special Chars in newly entered device name
                if (!ValidateDevName(newXmlValue, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == Converter.CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            // Name and code are validated as one string, name first. The new value replaces its
            // own part and the other part is read from storage. For example, a stored name "ABC"
            // and a new code "12" give "ABC12".
            if (param.Key == Converter.CONVERTER_LOCCODE)
            {
                if (!ValidateLocNameCode(((Parameter)Parameters[Converter.CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == Converter.CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[Converter.CONVERTER_LOCCODE]).XmlInnerText, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            // Logging off ("0") disables type and interval and resets them to "1" ("Periodic") and
            // 900. Logging on enables the type; the interval is enabled only if the stored type is
            // "1", and otherwise it is reset to 900 and disabled.
            if (param.Key == Converter.CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter dataLogType = (Parameter)Parameters[Converter.CONVERTOR_DATA_LOG_TYPE];
                Parameter logInterval = (Parameter)Parameters[Converter.CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    dataLogType.IsCellEnabled = logInterval.IsCellEnabled = false;
                    dataLogType.CellValue = "Periodic";
                    dataLogType.XmlInnerText = "1";
                    logInterval.XmlInnerText = logInterval.CellValue = "900";
                }
                else
                {
                    dataLogType.IsCellEnabled = true;
                    if (dataLogType.XmlInnerText == "1")
                    {
                        logInterval.IsCellEnabled = true;
                    }
                    else
                    {
                        logInterval.IsCellEnabled = false;
                        logInterval.XmlInnerText = logInterval.CellValue = "900";
                    }
                }
                changedParamList.Add(dataLogType);
                changedParamList.Add(logInterval);
            }
            // A type of "1" enables the interval. Any other type disables it and resets it to 900.
            if (param.Key == Converter.CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logInterval = (Parameter)Parameters[Converter.CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    logInterval.IsCellEnabled = true;
                }
                else
                {
                    logInterval.IsCellEnabled = false;
                    logInterval.XmlInnerText = logInterval.CellValue = "900";
                }
                changedParamList.Add(logInterval);
            }
            //This Data Logging edb is dependent on Database Monitoring Enable 
            if (param.Key == Converter.CONVERTER_DBMONEN)
            {
                // SDBEDB is enabled only when monitoring is "1". Otherwise it is disabled and
                // forced to XML "0", shown as "Disable".
                Parameter sdbedb = (Parameter)Parameters[Converter.CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sdbedb.IsCellEnabled = true;
                }
                else
                {
                    sdbedb.IsCellEnabled = false;
                    sdbedb.XmlInnerText = "0";
                    sdbedb.CellValue = "Disable";
                }
                changedParamList.Add(sdbedb);
            }
            
            // The edited value is stored last. The cell text is derived from the XML value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == Converter.CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            // Keys that pass every check above are accepted.
            return true;
        }
    }
}
