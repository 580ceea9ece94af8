/*
 * Defines one converter type: it builds the converter's editable parameter set and validates and
 * applies user edits to it. The constructor registers the object under its parent, then
 * InitializeParameters adjusts the defaults that the base class creates and appends
 * database-diagnostics and wait-time rows. ModifyParameter is the single entry point for later
 * edits. It rejects read-only or invalid values, updates the parameters that depend on the edited
 * one, and returns those dependents through changedParamList so the caller can refresh them. A
 * change to the Ethernet port count also rebuilds the interface choices of matching descendant
 * objects.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

#endregion

namespace EasyConnect.EasyConnectObjects.Converters
{
    internal class SYNC4021M2MGateway : Converter
    {
        #region Constructors

        /// <summary>
        /// The steps run in a fixed order: converterType must be set before CreateKey uses it, and
        /// Name is set last, after InitializeParameters has filled in the name parameter.
        /// </summary>
        public SYNC4021M2MGateway(GenericObject parent, string deviceID)
        {
            this.converterType = GlobalData.ConverterList.SYNC4021M2MGateway;
            // The element key is built from the element type, this converter type and the caller's
            // deviceID.
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            this.Parent = parent;
            // Registers this converter as a child of the parent; a null parent fails here.
            this.Parent.ChildList.Add(this);
            this.displayName = "SYNC4021-M2MGateway";

            this.InitializeParameters();
            this.Name = GetDisplayName();
        }
        #endregion

        #region Methods
        public override void InitializeParameters()
        {
            // The base class creates the shared parameters first; the loop below only changes
            // defaults of entries that already exist.
            base.InitializeParameters();

            Parameter parameter = null;
            // Each entry is a key/Parameter pair, matched by key. Entries that match none of the
            // keys below keep their base defaults.
            foreach (var item in this.Parameters)
            {
                parameter = (Parameter)((System.Collections.DictionaryEntry)item).Value;
                if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_NAME)
                {
                    // CellValue is the text shown in the grid and XmlInnerText is the value
                    // written to XML; both get the same default name.
                    parameter.CellValue = parameter.XmlInnerText = GetDefaultDeviceName();
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_MODEL)
                {
                    // The model shows a readable name in the grid, while the XML stores the model
                    // code instead.
                    parameter.CellValue = "SYNC4021-M2MGateway";
                    parameter.XmlInnerText = "44";
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_SERIAL_PORTS)
                {
                    // Here the serial port count is an editable cell; ModifyParameter accepts
                    // edits to it only under the display-name condition checked there.
                    parameter.IsCellEnabled = true;
                    parameter.CellValue = parameter.XmlInnerText = "0";
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_ETHERNET_PORTS)
                {
                    parameter.XmlInnerText = parameter.CellValue = "1";
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_DISTURBANCE_RECORDS)
                {
                    parameter.CellValue = parameter.XmlInnerText = "3";
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_PROTLOGFILESIZE)
                {

                    // Sets the default protocol log file size to 3072.
                    parameter.CellValue = parameter.XmlInnerText = "3072";
                }
            }
            //DB monitorring is enable or not
            parameter = new Parameter();
            parameter.CellValue = "False";
            parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The grid shows False/True, while the XML stores 0/1; ModifyParameter compares the
            // XML form against "1".
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            // rowcolIndex and xmlIndex are shared counters that each Add advances, so the order of
            // these blocks decides grid position and XML order.
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "Enable DB for PDC Diagnostics";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = "0";
            parameter.XmlNodeName = Converter.CONVERTER_ENABLE_PDC;
            parameter.Key = Converter.CONVERTER_ENABLE_PDC;
            this.Parameters.Add(Converter.CONVERTER_ENABLE_PDC, parameter);
            //DB server IP
            parameter = new Parameter();
            parameter.CellValue = "0.0.0.0";
            parameter.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            // The DB fields start disabled and are enabled only when ModifyParameter receives "1"
            // for the diagnostics switch.
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "DB Server IP";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlNodeName = Converter.CONVERTER_DB_SERVER_IP;
            parameter.Key = Converter.CONVERTER_DB_SERVER_IP;
            this.Parameters.Add(Converter.CONVERTER_DB_SERVER_IP, parameter);
            //DB server port number
            parameter = new Parameter();
            parameter.CellValue = "3306";
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Port values are limited to 0–65535, and the default is 3306.
            parameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "DB port number";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlNodeName = Converter.CONVERTER_DB_PORT_NUM;
            parameter.Key = Converter.CONVERTER_DB_PORT_NUM;
            this.Parameters.Add(Converter.CONVERTER_DB_PORT_NUM, parameter);
            //DB server username
            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "DB Username";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlNodeName = Converter.CONVERTER_DB_USERNAME;
            parameter.Key = Converter.CONVERTER_DB_USERNAME;
            this.Parameters.Add(Converter.CONVERTER_DB_USERNAME, parameter);
            //DB server password
            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "DB Password";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlNodeName = Converter.CONVERTER_DB_PASSWORD;
            parameter.Key = Converter.CONVERTER_DB_PASSWORD;
      
            this.Parameters.Add(Converter.CONVERTER_DB_PASSWORD, parameter);

            //max waiting time for serial communication
            parameter = new Parameter();
            parameter.Key = Converter.CONVERTOR_MAX_WAIT_TIME;
            parameter.CellValue = "30000";
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The allowed wait is 100 to 120000 ms, and the default is 30000 ms.
            parameter.DisplayList.Add(new GlobalData.TextBoxRange(100, 120000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "Maximum Waiting Time (100 - 120000 msec)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = Converter.CONVERTOR_MAX_WAIT_TIME;
            parameter.Key = Converter.CONVERTOR_MAX_WAIT_TIME;
            this.Parameters.Add(parameter.Key, parameter);


        }

        /// <summary>
        /// Method to Modify the Converter Parameter
        /// </summary>
        /// <param name="param">Parameter to modify</param>
        /// <param name="newXmlValue">New XML value of the parameter</param>
        /// <param name="changedParamList">Other parameters changed along with it</param>
        /// <param name="mode">Update mode</param>
        public override bool ModifyParameter(Parameter param, string newXmlValue,out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // The list is created before any check, so every return, including an early false,
            // hands back a usable list.
            changedParamList = new List<Parameter>();

            // Model, version and disturbance-record count are always rejected here. Serial and
            // Ethernet port counts are accepted only when GetDisplayName returns text ending in
            // "SYNC4021-M2MGateway".
            if (param.Key == Converter.CONVERTER_MODEL ||
               param.Key == Converter.CONVERTER_VERSION ||
               param.Key == Converter.CONVERTER_SERIAL_PORTS ||
               param.Key == Converter.CONVERTER_ETHERNET_PORTS ||
                param.Key == Converter.CONVERTER_DISTURBANCE_RECORDS)
            {
                if ((param.Key == Converter.CONVERTER_SERIAL_PORTS || param.Key == Converter.CONVERTER_ETHERNET_PORTS) )
                {
                    string deviceName = GetDisplayName();
                    if (!deviceName.EndsWith("SYNC4021-M2MGateway"))
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
 
            if (param.Key == Converter.CONVERTER_NAME)
            {
                // The second argument is true for every mode except LOAD.
                if (!ValidateDevName(newXmlValue, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == Converter.CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == Converter.CONVERTER_LOCCODE)
            {
                // The location name and code are validated as one joined string, the stored name
                // followed by the new code. For example, name "AB" and code "12" are checked as
                // "AB12".
                if (!ValidateLocNameCode(((Parameter)Parameters[Converter.CONVERTER_LOCNAME]).XmlInnerText + (newXmlValue), mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == Converter.CONVERTER_LOCNAME)
            {
                // This is the mirror of the code check: the new name is joined with the stored
                // code.
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[Converter.CONVERTER_LOCCODE]).XmlInnerText, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }
            // The switch drives the four DB fields: "1" unlocks them, and any other value clears
            // them and locks them again.
            if (param.Key == CONVERTER_ENABLE_PDC)
            {
                var dbIP = (Parameter)Parameters[Converter.CONVERTER_DB_SERVER_IP];
                var dbPort = (Parameter)Parameters[Converter.CONVERTER_DB_PORT_NUM];
                var username = (Parameter)Parameters[Converter.CONVERTER_DB_USERNAME];
                var password = (Parameter)Parameters[Converter.CONVERTER_DB_PASSWORD];

                if (newXmlValue == "1")
                {
                    dbIP.IsCellEnabled = true;
                    dbPort.IsCellEnabled = true;
                    username.IsCellEnabled = true;
                    password.IsCellEnabled = true;
                }
                else
                {
                    // When diagnostics are turned off, the port is cleared to an empty string
                    // rather than to its 3306 default, in both the cell and the XML.
                    dbIP.CellValue = "0.0.0.0";
                    dbPort.CellValue = "";
                    username.CellValue = "";
                    password.CellValue = "";

                    dbIP.XmlInnerText = "0.0.0.0";
                    dbPort.XmlInnerText = "";
                    username.XmlInnerText = "";
                    password.XmlInnerText = "";

                    dbIP.IsCellEnabled = false;
                    dbPort.IsCellEnabled = false;
                    username.IsCellEnabled = false;
                    password.IsCellEnabled = false;
                }

                // All four DB fields are reported as changed on both branches, so the grid redraws
                // their enabled state and values.
                changedParamList.Add(dbIP);
                changedParamList.Add(dbPort);
                changedParamList.Add(username);
                changedParamList.Add(password);
            }


            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // A username or password over 16 characters is rejected with a message box. The
                // 10-character username check further down also applies, so for example a
                // 12-character username passes here and is rejected there.
                if (newXmlValue.Length > 16)
                {
                    string[] alertMsg = new string[5];
                    alertMsg[0] = Resource.pleaseentera;
                    alertMsg[1] = " ";
                    alertMsg[2] = param.HeaderText;
                    alertMsg[3] = " ";
                    alertMsg[4] = Resource.of16characters;
                    MessageBox.Show(string.Concat(alertMsg), param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == CONVERTER_DB_PASSWORD)
            {
                if (newXmlValue.Length > 16)
                {
                    string[] alertMsg = new string[5];
                    alertMsg[0] = Resource.pleaseentera;
                    alertMsg[1] = " ";
                    alertMsg[2] = param.HeaderText;
                    alertMsg[3] = " ";
                    alertMsg[4] = Resource.of16characters;
                    MessageBox.Show(string.Concat(alertMsg), param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // With both username checks in place, a username of 11 to 16 characters reaches
                // this point and is refused with the 10-character message.
                if (newXmlValue.Length > 10)
                {
                    string[] alertMsg = new string[5];
                    alertMsg[0] = Resource.pleaseentera;
                    alertMsg[1] = " ";
                    alertMsg[2] = param.HeaderText;
                    alertMsg[3] = " ";
                    alertMsg[4] = Resource.of10characters;
                    MessageBox.Show(string.Concat(alertMsg), param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // When instant data logging is turned off ("0"), both dependent rows are locked and
            // reset to type "1" (shown as Periodic) with an interval of 900.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "0")
                {
                    logType.IsCellEnabled = logInterval.IsCellEnabled = false;

                    logType.CellValue = "Periodic";
                    logType.XmlInnerText = "1";

                    logInterval.XmlInnerText = logInterval.CellValue = "900";
                }
                else
                {
                    logType.IsCellEnabled = true;
                    // If logging is on, the interval is editable only when the stored log type is
                    // "1"; any other type locks the interval and sets it back to 900.
                    if (logType.XmlInnerText == "1")
                        logInterval.IsCellEnabled = true;
                    else
                    {
                        logInterval.IsCellEnabled = false;

                        logInterval.XmlInnerText = logInterval.CellValue = "900";
                    }
                }
                changedParamList.Add(logType);
                changedParamList.Add(logInterval);
            }
            // Changing the log type alone only toggles the interval row: "1" unlocks it, and any
            // other value locks it and sets it back to 900.
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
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
            // Turning this off locks the database-name row and sets it to "0", shown as Disable.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter logDatabaseName = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    logDatabaseName.IsCellEnabled = true;
                }
                else
                {
                    logDatabaseName.IsCellEnabled = false;
                    logDatabaseName.XmlInnerText = "0";
                    logDatabaseName.CellValue = "Disable";
                }
                changedParamList.Add(logDatabaseName);
            }

            // This point is reached only after every rejection above, so a refused value never
            // changes param. The grid text comes from GetDisplayValue, for example "True" for "1"
            // on a combo box built from a DisplayList like the ones above.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == Converter.CONVERTER_NAME)
            {
                // Renaming the device refreshes the object's Name from the updated name parameter.
                this.Name = GetDisplayName();
            }
            // A new Ethernet port count is pushed three levels down: children whose key contains
            // "Protocol", then their HSB_Master children, then any of their children that have a
            // DEFGWIF parameter.
            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                foreach (GenericObject GObj in this.ChildList)
                {
                    if (GObj.Elementkey.Contains("Protocol"))
                    {
                        foreach (GenericObject gateObj in GObj.ChildList)
                        {
                            if (gateObj.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                            {
                                foreach (GenericObject tcpObj in gateObj.ChildList)
                                {
                                    if (tcpObj.Parameters.Contains("DEFGWIF"))
                                    {
                                        Parameter p2 = (Parameter)tcpObj.Parameters["DEFGWIF"];
                                        // The choice list is rebuilt from scratch: first "No
                                        // Change", then one entry per interface with ":0"
                                        // appended.
                                        p2.DisplayList.Clear();
                                        param.XmlInnerText = newXmlValue;
                                        p2.DisplayList.Add(new GlobalData.ComboBoxRange("No Change", "NoChange"));
                                        // Interfaces are looked up by this converter type and the
                                        // just-updated port parameter, so the list follows the new
                                        // port count.
                                        foreach (string iFace in GlobalData.GatewayNames.GetGatewayInterfaces(converterType.ToString(), param))
                                        {
                                            p2.DisplayList.Add(new GlobalData.ComboBoxRange(iFace + ":0"));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A true result means the value was stored and changedParamList holds any dependents
            // to refresh.
            return true;
        }

        #endregion
    }
}
