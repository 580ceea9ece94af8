/*
 * Defines another converter type: its constructor registers it under a parent and fills in its
 * parameter set, and ModifyParameter validates and applies later edits. InitializeParameters sets
 * this model's defaults (no serial ports, two Ethernet ports) on the base parameters, then appends
 * database-diagnostics and wait-time rows. ModifyParameter rejects read-only keys and invalid
 * values, and it unlocks, locks or resets dependent rows. It returns those dependents in
 * changedParamList and then stores the new value.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using System.Windows.Forms;

#endregion

namespace EasyConnect.EasyConnectObjects.Converters
{
    internal class SYNC4111 : Converter
    {
        #region Constructors

        /// <summary>
        /// converterType is set before CreateKey uses it. Name is set last, after the name
        /// parameter exists. A null parent fails when its ChildList is used.
        /// </summary>
        public SYNC4111(GenericObject parent, string deviceID)
        {
            // The key, display name and model text all come from the SYNC4000KPDCX converter-list
            // entry.
            this.converterType = GlobalData.ConverterList.SYNC4000KPDCX;
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            this.displayName = "SYNC4000KPDCX";
            this.InitializeParameters();
            this.Name = GetDisplayName();
        }

        #endregion    

        #region Methods 
        public override void InitializeParameters()
        {
            // The loop only adjusts defaults of entries that the base class has already created;
            // unmatched keys keep their base values.
            base.InitializeParameters();
            Parameter parameter = null;
            foreach (var item in this.Parameters)
            {
                parameter = (Parameter)((System.Collections.DictionaryEntry)item).Value;
                if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_NAME)
                {
                    parameter.CellValue = parameter.XmlInnerText = GetDefaultDeviceName();
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_MODEL)
                {
                    // The grid shows the model name, while the XML stores the model code.
                    parameter.CellValue = "SYNC4000 KPDCx";
                    parameter.XmlInnerText = "11";
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_SERIAL_PORTS)
                {
                    parameter.CellValue = parameter.XmlInnerText = "0"; //no of serial ports are zero in sync4111
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_ETHERNET_PORTS)
                {
                    // Every port and record count set here is read-only afterwards, because
                    // ModifyParameter rejects these keys outright.
                    parameter.CellValue = parameter.XmlInnerText = "2";
                }
                else if (((System.Collections.DictionaryEntry)item).Key.ToString() == Converter.CONVERTER_DISTURBANCE_RECORDS)
                {
                    parameter.CellValue = parameter.XmlInnerText = "3";
                }
            }
            //DB monitorring is enable or not
            parameter = new Parameter();
            parameter.CellValue = "False";
            parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            // The XML holds 0/1 for False/True, and ModifyParameter tests the XML value "1".
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            // Each Add advances the shared rowcolIndex and xmlIndex, so block order sets grid
            // order and XML order.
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
            // The four DB rows start locked and are unlocked only by setting the diagnostics
            // switch to "1".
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
            // The port row's text-box range here is 100 to 120000, with a default of 3306.
            parameter.DisplayList.Add(new GlobalData.TextBoxRange(100, 120000));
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
            // The wait time is limited to 100–120000 ms, with a default of 30000 ms.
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
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // The list is created first, so even an early false return gives the caller an empty
            // list.
            changedParamList = new List<Parameter>();
            // Unlike the gateway, this model has no exception for port counts: all five keys are
            // always refused.
            if (param.Key == Converter.CONVERTER_MODEL ||
                param.Key == Converter.CONVERTER_VERSION || 
                param.Key == Converter.CONVERTER_SERIAL_PORTS || 
                param.Key == Converter.CONVERTER_ETHERNET_PORTS || 
                param.Key == Converter.CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }
            if(param.Key == CONVERTER_ENABLE_PDC)
            {
                var dbIP =(Parameter)Parameters[Converter.CONVERTER_DB_SERVER_IP];
                var dbPort =(Parameter)Parameters[Converter.CONVERTER_DB_PORT_NUM];
                var username =(Parameter)Parameters[Converter.CONVERTER_DB_USERNAME];
                var password =(Parameter)Parameters[Converter.CONVERTER_DB_PASSWORD];

                if(newXmlValue == "1")
                {
                    dbIP.IsCellEnabled=true;
                    dbPort.IsCellEnabled=true;
                    username.IsCellEnabled=true ;
                    password.IsCellEnabled=true;
                }
                else
                {
                    dbIP.CellValue ="0.0.0.0";
                    dbPort.CellValue ="";
                    username.CellValue ="";
                    password.CellValue ="";

                    dbIP.XmlInnerText ="0.0.0.0";
                    dbPort.XmlInnerText ="";
                    username.XmlInnerText ="";
                    password.XmlInnerText ="";

                    dbIP.IsCellEnabled=false;
                    dbPort.IsCellEnabled=false;
                    username.IsCellEnabled=false ;
                    password.IsCellEnabled=false;
                }

                // The four rows are returned on both branches so the grid can redraw them.
                changedParamList.Add(dbIP);
                changedParamList.Add(dbPort);
                changedParamList.Add(username);
                changedParamList.Add(password);
            }

            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // For this model the username and the password are both limited to 10 characters.
                // A longer value triggers a message box built from the header text and a resource
                // suffix, and the edit is refused.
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


            if (param.Key == CONVERTER_DB_PASSWORD)
            {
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

            // The name and company checks receive true in every mode except LOAD.
            if (param.Key == Converter.CONVERTER_NAME)
            {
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
                // The location pair is validated as one string, stored name plus new code. For
                // example, "AB" and "12" become "AB12".
                if (!ValidateLocNameCode(((Parameter)Parameters[Converter.CONVERTER_LOCNAME]).XmlInnerText + (newXmlValue), mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == Converter.CONVERTER_LOCNAME)
            {
                // This is the reverse of the code check: the new name is joined with the stored
                // code.
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[Converter.CONVERTER_LOCCODE]).XmlInnerText, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }

            // When logging is turned off ("0"), the type and interval rows are locked and reset to
            // Periodic ("1") and 900.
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
                    // When logging is turned on, the interval is editable only if the stored type
                    // is "1"; otherwise it stays locked at 900.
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
            // A change to the log type alone decides whether the interval row is editable, and a
            // non-"1" type resets it to 900.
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
            // Turning this off locks the database-name row and stores "0", shown as Disable.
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

            // Only edits that passed every check reach this point. The display text is derived
            // from the XML value through GetDisplayValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == Converter.CONVERTER_NAME)
            {
                // The object's Name is refreshed whenever the name parameter changes.
                this.Name = GetDisplayName();
            }
            // A true result means the value was stored and changedParamList lists the dependent
            // rows to refresh.
            return true;
        }

        #endregion
    }
}
