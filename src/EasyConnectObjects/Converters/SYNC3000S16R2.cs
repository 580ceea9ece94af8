/*
 * Defines a converter model that uses the base class's parameter set, overriding only fixed values
 * such as 16 serial and 2 Ethernet ports. ModifyParameter is the edit path for one value. It
 * refuses fixed fields and validates names and location with a flag that is false in LOAD mode. It
 * then cascades logging and monitoring switches into their dependent parameters, reporting those
 * in changedParamList, before the new value is stored.
 */
using System;
using System.Collections.Generic;


namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Class containing "SYNC3000 S16R2" properties.
    /// </summary>
    class SYNC3000S16R2 : Converter
    {
        /// <summary>
        /// Registers with parent, which must not be null, then builds parameters and derives Name
        /// from them.
        /// </summary>
        public SYNC3000S16R2(EasyConnectObjects.GenericObject parent, string deviceID)
        {
            this.converterType = GlobalData.ConverterList.SYNC3000S16R2;
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.converterType, deviceID);
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            // The display name is looked up by the converter type's name, so converterType must
            // already be set.
            this.displayName = GlobalData.modelVariantMap.getLatestConvName(this.converterType.ToString());
            this.InitializeParameters();
            this.Name = this.GetDisplayName();
        }

        /// <summary>
        /// Initializes the list of Properties related to respective converter 
        /// </summary>
        public override void InitializeParameters()
        {
            // No parameters are added here. The loop only changes values of entries created by the
            // base call.
            base.InitializeParameters();

            Parameter param = null;

            foreach (System.Collections.DictionaryEntry entry in this.Parameters)
            {
                param = (Parameter)entry.Value;
                if (entry.Key.ToString() == CONVERTER_NAME)
                {
                    param.XmlInnerText = param.CellValue = this.GetDefaultDeviceName();
                }
                else if (entry.Key.ToString() == CONVERTER_MODEL)
                {
                    // The display text and the XML code for the model are independent literals.
                    param.CellValue = "SYNC3000 S16R2";
                    param.XmlInnerText = "7";
                }
                else if (entry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.XmlInnerText = param.CellValue = "16";
                }
                else if (entry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    // The port count keeps the base parameter's Ethernet header.
                    param.XmlInnerText = param.CellValue = "2";
                }
                else if (entry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.XmlInnerText = param.CellValue = "3";
                }
                else if (entry.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    param.XmlInnerText = param.CellValue = "3072";
                }

            }
        }

        /// <summary>
        /// Modifies parameters .
        /// </summary>
        /// <param name="param">Parameter variable that has to be modified</param>
        /// <param name="newXmlValue">Modifying Parameter XmInnerText Value</param>
        /// <returns>boolean variable if modified successfully then returns true else returns false.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Created before any check, so rejected edits return an empty, non-null list.
            changedParamList = new List<Parameter>();

            // Fixed hardware fields return false before anything is changed.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {

                if (this.ValidateDevName(newXmlValue, mode != GlobalData.UpdateType.LOAD) == false)
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (this.validateCompanyName(newXmlValue, mode != GlobalData.UpdateType.LOAD) == false)
                {
                    return false;
                }
            }



            // The name and code are checked together as the stored name followed by the new code.
            // For example, "ABC" and "01" are checked as "ABC01".
            if (param.Key == CONVERTER_LOCCODE)
            {
                if (!this.ValidateLocNameCode(((Parameter)this.Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }

            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!this.ValidateLocNameCode(newXmlValue + ((Parameter)this.Parameters[CONVERTER_LOCCODE]).XmlInnerText, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }

            // Off ("0") forces type "1"/Periodic and interval 900 and locks both. On unlocks the
            // type, and the interval only if the stored type is "1".
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter DataLogType = (Parameter)this.Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter DataLogPeriod = (Parameter)this.Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "0")
                {
                    DataLogType.IsCellEnabled = DataLogPeriod.IsCellEnabled = false;
                    DataLogType.CellValue = "Periodic";
                    DataLogType.XmlInnerText = "1";
                    DataLogPeriod.CellValue = DataLogPeriod.XmlInnerText = "900";
                }
                else
                {
                    DataLogType.IsCellEnabled = true;
                    if (DataLogType.XmlInnerText == "1")
                    {
                        DataLogPeriod.IsCellEnabled = true;
                    }
                    else
                    {
                        DataLogPeriod.IsCellEnabled = false;
                        DataLogPeriod.CellValue = DataLogPeriod.XmlInnerText = "900";
                    }
                }

                changedParamList.Add(DataLogType);
                changedParamList.Add(DataLogPeriod);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter DataLogPeriod = (Parameter)this.Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                // Only type "1" makes the interval editable; any other type resets it to 900.
                if (newXmlValue == "1")
                {
                    DataLogPeriod.IsCellEnabled = true;
                }
                else
                {
                    DataLogPeriod.IsCellEnabled = false;
                    DataLogPeriod.CellValue = DataLogPeriod.XmlInnerText = "900";
                }

                changedParamList.Add(DataLogPeriod);
            }

            // Any value other than "1" disables the dependent parameter and resets it to
            // "0"/"Disable".
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter SDBEDB_Param = (Parameter)this.Parameters[CONVERTER_SDBEDB];

                if (newXmlValue == "1")
                {
                    SDBEDB_Param.IsCellEnabled = true;
                }
                else
                {
                    SDBEDB_Param.IsCellEnabled = false;
                    SDBEDB_Param.XmlInnerText = "0";
                    SDBEDB_Param.CellValue = "Disable";
                }

                changedParamList.Add(SDBEDB_Param);
            }

          

            // Stored only after every validation passed. The grid text is derived from the new XML
            // value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Name tracks the device-name parameter, so it is refreshed after that value is
            // stored.
            if (param.Key == CONVERTER_NAME)
            {
                this.Name = this.GetDisplayName();
            }


            return true;
        }

     
    }
}
