/*
 * Sets up the SYNC3061 converter. Its constructor and data-log, DB-monitor and validation rules
 * match the other converters, but it starts with zero serial ports and one Ethernet port. Port
 * counts can be edited only while the display name contains "SYNC3061"; model, version and
 * disturbance records are always refused. ModifyParameter validates the value, updates the
 * dependents and then stores it. After storing an Ethernet port change, it walks the converter's
 * protocol children and rebuilds the gateway choice list of every DEFGWIF parameter under an
 * HSB_Master protocol, so those lists follow the new port count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using Microsoft.Win32;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3061 : Converter
    {
        #region Constructor

        public SYNC3061(GenericObject parent, string deviceID)
        {
            // converterType is read here but not assigned in this class, so the key depends on the
            // value it already holds.
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // A null parent throws here, before the parameters are built.
            Parent.ChildList.Add(this);

            // Parameters are filled before GetDisplayName is read for Name.
            InitializeParameters();

            Name = GetDisplayName();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to Initialize the Converter parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // The loop only overwrites entries the base created, and each key is tested on its
            // own, so the enumeration order is irrelevant. Only Parameter properties change, so
            // the enumeration stays valid.
            base.InitializeParameters();
            foreach (DictionaryEntry unit in Parameters)
            {
                Parameter param = (Parameter)unit.Value;
                if (unit.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                if (unit.Key.ToString() == CONVERTER_MODEL)
                {
                    // Only the XML value of the model is set; its CellValue is left as the base
                    // made it.
                    param.XmlInnerText = "28";
                }
                if (unit.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // The serial port cell is enabled, unlike the fixed values of the other keys,
                    // because ModifyParameter can accept edits to it.
                    param.IsCellEnabled = true;
                    param.CellValue = param.XmlInnerText = "0";
                }
                if (unit.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    // The Ethernet port count starts at "1" in both the XML value and the display
                    // value.
                    param.XmlInnerText = param.CellValue = "1";
                }
                if (unit.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
            }
        }

        /// <summary>
        /// Modifies the specified parameter.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="newXmlValue">The new XML value.</param>
        /// <param name="changedParamList">The changed parameter list.</param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            string deviceType;

            changedParamList = new List<Parameter>();


            // If Serial ports/Ethernet ports/Model/Version/Housing needs to modify through backend, Key check should be added
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                // Serial and Ethernet port counts pass on to the rest of the method only when the
                // display name contains "SYNC3061". Model, version and disturbance records fall to
                // the else branch and are always refused.
                if (param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS)
                {
                    deviceType = GetDisplayName();
                    if (!deviceType.Contains("SYNC3061"))
                    {
                        return (false);
                    }
                }
                else
                    return false;
            }

            // Every validator gets true as its second argument in any mode other than
            // UpdateType.LOAD. A false result returns before anything is written.
            if (param.Key == CONVERTER_NAME)
            {
                // spl. chars not allowed in Dev Name & Dev Descri
                if (ValidateDevName(newXmlValue,(mode!=UpdateType.LOAD)) == false)
                {
                    return false;
                }
            }
            //Name changed for Customer name  //Changed to include company name check
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)) == false)
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_LOCCODE)
            {
                // The stored location name is joined with the new code before validation. Name
                // "ABC" with code "12" is checked as "ABC12".
                if (ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)) == false)
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                // The new name goes in front of the stored code, so the same joined string is
                // checked from either side.
                if (ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != UpdateType.LOAD)) == false)
                {
                    return false;
                }
            }

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logtype = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter interval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // Turning instantaneous logging off locks both dependents and forces the log type
                // to "1", shown as Periodic, and the interval to 900.
                if (newXmlValue == "0")
                {
                    logtype.IsCellEnabled = interval.IsCellEnabled = false;
                    logtype.CellValue = "Periodic";
                    logtype.XmlInnerText = "1";
                    interval.XmlInnerText = interval.CellValue = "900";
                }
                else
                {
                    logtype.IsCellEnabled = true;
                    // When logging is turned on, the interval is editable only if the stored log
                    // type is "1"; otherwise it is locked at 900.
                    if (logtype.XmlInnerText == "1")
                    {
                        interval.IsCellEnabled = true;
                    }
                    else
                    {
                        interval.IsCellEnabled = false;
                        interval.XmlInnerText = interval.CellValue = "900";
                    }
                }
                changedParamList.Add(logtype);
                changedParamList.Add(interval);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter interval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // The new log type decides here: the interval is editable for "1" and is otherwise
                // locked at 900.
                if (newXmlValue == "1")
                {
                    interval.IsCellEnabled = true;
                }
                else
                {
                    interval.IsCellEnabled = false;
                    interval.XmlInnerText = interval.CellValue = "900";
                }
                changedParamList.Add(interval);
            }
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter dbEnDis = (Parameter)Parameters[CONVERTER_SDBEDB];
                // Any value other than "1" locks SDBEDB and resets it to "0", shown as Disable.
                if (newXmlValue == "1")
                {
                    dbEnDis.IsCellEnabled = true;
                }
                else
                {
                    dbEnDis.IsCellEnabled = false;
                    dbEnDis.XmlInnerText = "0";
                    dbEnDis.CellValue = "Disable";
                }
                changedParamList.Add(dbEnDis);
            }
            // The value is stored only after all checks have passed. The gateway rebuild below
            // depends on this, because it reads the new port count from param.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                // Three levels are walked: children whose Elementkey contains "Protocol", then
                // their children that use the HSB_Master protocol, then those children's devices
                // that carry DEFGWIF.
                foreach (GenericObject device in ChildList)
                {
                    if (device.Elementkey.Contains("Protocol"))
                    {
                        foreach (GenericObject childDevice in device.ChildList)
                        {
                            if (childDevice.ProtocolType == (ProtocolList.getProtocol("HSB_Master")))
                            {
                                foreach (GenericObject protocolDevice in childDevice.ChildList)
                                {
                                    if (protocolDevice.Parameters.Contains("DEFGWIF") == true)
                                    {
                                        Parameter DEFGWIF = (Parameter)protocolDevice.Parameters["DEFGWIF"];
                                        // The list is cleared and rebuilt rather than appended, so
                                        // choices from the previous port count do not remain.
                                        DEFGWIF.DisplayList.Clear();
                                        param.XmlInnerText = newXmlValue;
                                        // "No Change" is always the first choice, ahead of the
                                        // gateway entries.
                                        DEFGWIF.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));

                                        /*Devices/Converters have different template for GW when compared with converter.So separate function is used to modify the
                                         *SelGateway template values*/
                                        foreach (string gateway in GatewayNames.GetGatewayInterfaces(converterType.ToString(), param))
                                        {
                                            // Each gateway interface returned for this converter
                                            // type and the updated param becomes a choice with
                                            // ":0" appended, for example "X" becomes "X:0".
                                            DEFGWIF.DisplayList.Add(new ComboBoxRange(gateway + ":0"));
                                        }

                                    }
                                }
                            }

                        }
                    }
                }

            }
            // True is returned once the value is stored and any gateway lists are rebuilt.
            return true;
        }

        #endregion
    }
}
