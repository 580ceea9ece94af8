/*
 * Sets up the SYNC4000 converter, also named SYNC4011 Control Center Gateway in its model cell.
 * The constructor sets its own converterType and displayName before it builds the key and the
 * parameters, and it ends by creating the default PDC event templates. InitializeParameters
 * overrides several base values and then appends six parameters: a PDC diagnostics switch, four
 * database connection fields that stay locked until that switch is "1", and a maximum waiting
 * time. ModifyParameter allows port edits only when the display name ends with "SYNC4000-M1". It
 * validates names, locations and database credential lengths and keeps the dependent parameters in
 * step. On an Ethernet port change it also rebuilds the gateway choice lists of HSB_Master
 * protocol devices. createDefaultEventTemplateList replaces the event template list with eighteen
 * defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using Microsoft.Win32;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC4000 : Converter
    {
        #region Constructor

        public SYNC4000(GenericObject parent, string deviceID)
        {
            // converterType is set first because CreateKey on the next line reads it.
            converterType = ConverterList.SYNC4000CCG;
            // The key combines the element type, the converter type just set and deviceID.
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            // displayName is looked up from modelVariantMap with this converter type. This happens
            // before InitializeParameters and GetDisplayName run.
            displayName = modelVariantMap.getLatestConvName(converterType.ToString());

            // Parameters are built before Name is read and before the event templates are created.
            InitializeParameters();
            Name = GetDisplayName();
            //Add default event templates to converter
            createDefaultEventTemplateList();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method to Initialize the Converter parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // The base creates the shared parameter set. The loop only overwrites entries that
            // already exist, and the new parameters are added after it ends, so the collection is
            // not modified during enumeration.
            base.InitializeParameters();
            // param is declared outside the loop because it is reused to build each appended
            // parameter.
            Parameter param = null;
            foreach (DictionaryEntry unit in Parameters)
            {
                param = (Parameter)unit.Value;
                if (unit.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                if (unit.Key.ToString() == CONVERTER_MODEL)
                {
                    // Unlike the other models, the model cell gets its own display text alongside
                    // the XML value "22".
                    param.CellValue = "SYNC4011-Control Center Gateway";
                    param.XmlInnerText = "22";
                }
                if (unit.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.IsCellEnabled = true;
                    // The serial port cell starts enabled with a count of "1", because
                    // ModifyParameter can accept port edits for the M1 variant.
                    param.CellValue = param.XmlInnerText = "1";
                }
                if (unit.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.XmlInnerText = param.CellValue = "1";
                }
                if (unit.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
                if (unit.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    // The protocol log file size starts at 3072 in both the XML value and the
                    // display value.
                    param.CellValue = param.XmlInnerText = "3072";
                }

            }

            // The PDC switch starts at "0", shown as False. This matches the four database fields
            // below, which start locked.
            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // rowcolIndex and xmlIndex are post-incremented, so each appended parameter takes the
            // next free position and the order of the Add calls sets the grid and XML order.
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Enable DB for PDC Diagnostics";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "0";
            param.XmlNodeName = CONVERTER_ENABLE_PDC;
            param.Key = CONVERTER_ENABLE_PDC;
            Parameters.Add(CONVERTER_ENABLE_PDC, param);

            // IP Address
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            // Each database field starts locked and is enabled only when CONVERTER_ENABLE_PDC is
            // set to "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Server IP";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_SERVER_IP;
            param.Key = CONVERTER_DB_SERVER_IP;
            Parameters.Add(CONVERTER_DB_SERVER_IP, param);
            // Port Number
            param = new Parameter();
            // The port defaults to 3306, and its range check allows 0 to 65535.
            param.CellValue = "3306";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0,65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB port number";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_PORT_NUM;
            param.Key = CONVERTER_DB_PORT_NUM;
            Parameters.Add(CONVERTER_DB_PORT_NUM, param);

            // Username
            param = new Parameter();
            // Username and password start empty in both the display value and the XML value.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Username";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_USERNAME;
            param.Key = CONVERTER_DB_USERNAME;
            Parameters.Add(CONVERTER_DB_USERNAME, param);

            // Password
            param = new Parameter();
            // ModifyParameter caps the password at 16 characters.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Password";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_PASSWORD;
            param.Key = CONVERTER_DB_PASSWORD;
            Parameters.Add(CONVERTER_DB_PASSWORD, param);
            //Maximum waiting time
            param = new Parameter();
            param.Key = CONVERTOR_MAX_WAIT_TIME;
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range of 100 to 120000 ms matches the header text, and the default of
            // 30000 lies inside it.
            param.DisplayList.Add(new TextBoxRange(100, 120000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum Waiting Time (100 - 120000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key = CONVERTOR_MAX_WAIT_TIME;
            // The dictionary key is param.Key, which equals CONVERTOR_MAX_WAIT_TIME.
            Parameters.Add(param.Key, param);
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
            // changedParamList is always assigned first, so every early return gives the caller an
            // empty list.
            changedParamList = new List<Parameter>();

            // If Serial ports/Ethernet ports/Model/Version/Housing needs to modify through backend, Key check should be added
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                // Port counts pass on only for a display name ending with "SYNC4000-M1". A name
                // such as "X-SYNC4000-M1" passes, and "SYNC4000-M1 X" does not. Model, version and
                // disturbance records are always refused.
                if (param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS)
                {
                    deviceType = GetDisplayName();
                    if (!deviceType.EndsWith("SYNC4000-M1"))
                    {
                        return false;
                    }
                }
                else
                    return false;
            }

            // Every validator gets true as its second argument in any mode other than
            // UpdateType.LOAD. A false result returns before any write.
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
                // The stored location name and the new code are validated as one string. Name
                // "ABC" with code "12" becomes "ABC12".
                if (ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)) == false)
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                // The new name goes in front of the stored code, so both edits check the same
                // joined string.
                if (ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != UpdateType.LOAD)) == false)
                {
                    return false;
                }
            }
            
            //Jira-ID - 71 - Begin
            if (param.Key == CONVERTER_ENABLE_PDC)
            {
                // All four database fields are fetched together because the switch enables or
                // clears them as a group.
                Parameter ip = (Parameter)Parameters[CONVERTER_DB_SERVER_IP];
                Parameter port = (Parameter)Parameters[CONVERTER_DB_PORT_NUM];
                Parameter username = (Parameter)Parameters[CONVERTER_DB_USERNAME];
                Parameter password = (Parameter)Parameters[CONVERTER_DB_PASSWORD];

                // A value of "1" only unlocks the fields and keeps whatever they hold. Any other
                // value clears them.
                if (newXmlValue == "1")
                {
                    //Enable PDC
                    ip.IsCellEnabled = true;
                    port.IsCellEnabled = true;
                    username.IsCellEnabled = true;
                    password.IsCellEnabled = true;
                }
                else
                {
                    //Disable
                    ip.CellValue = "0.0.0.0";
                    port.CellValue = string.Empty;
                    username.CellValue = string.Empty;
                    password.CellValue = string.Empty;

                    ip.XmlInnerText = "0.0.0.0";
                    port.XmlInnerText = string.Empty;
                    username.XmlInnerText = string.Empty;
                    password.XmlInnerText = string.Empty;

                    ip.IsCellEnabled = false;
                    port.IsCellEnabled = false;
                    username.IsCellEnabled = false;
                    password.IsCellEnabled = false;
                }

                // All four fields are reported in either branch.
                changedParamList.Add(ip);
                changedParamList.Add(port);
                changedParamList.Add(username);
                changedParamList.Add(password);
            }

            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // Usernames longer than 16 characters show a message box and are refused without
                // any write.
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(
                                    Resource.pleaseentera + " " + param.HeaderText + " " +
                                    Resource.of16characters, param.HeaderText,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Asterisk);
                    {
                        return false;
                    }
                }
            }

            if (param.Key == CONVERTER_DB_PASSWORD)
            {
                // Passwords longer than 16 characters show a message box and are refused. A
                // 16-character password is accepted.
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(
                                    Resource.pleaseentera + " " + param.HeaderText + " " +
                                    Resource.of16characters, param.HeaderText,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // A second username check, using a different message, refuses anything longer than
                // 10 characters. A 12-character name passes the check above but fails here, and a
                // 17-character name is stopped by the first check.
                if (newXmlValue.Length > 10)
                {
                    System.Windows.Forms.MessageBox.Show(
                                    Resource.pleaseentera + " " + param.HeaderText + " " +
                                    Resource.of10characters, param.HeaderText,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            //Jira-ID - 71 - End

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logtype = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter interval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // Turning instantaneous logging off forces the log type to "1", shown as Periodic,
                // and the interval to 900, and locks both.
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
                    // The stored log type decides when logging is turned on: the interval is
                    // editable only for "1" and is otherwise locked at 900.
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
                // The new log type decides here: "1" unlocks the interval, and anything else locks
                // it at 900.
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
            
            // The value is stored only after every check. The gateway rebuild below reads the new
            // port count from param.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            // Only an Ethernet port change rebuilds the gateway lists of the HSB_Master protocol
            // devices in this converter's tree.
            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                foreach (GenericObject device in ChildList)
                {
                    if (device.Elementkey.Contains("Protocol"))
                    {
                        foreach (GenericObject childDevice in device.ChildList)
                        {
                            // Only children that use the HSB_Master protocol are searched, and
                            // within them only devices that carry DEFGWIF.
                            if (childDevice.ProtocolType == (ProtocolList.getProtocol("HSB_Master")))
                            {
                                foreach (GenericObject protocolDevice in childDevice.ChildList)
                                {
                                    if (protocolDevice.Parameters.Contains("DEFGWIF") == true)
                                    {
                                        Parameter DEFGWIF = (Parameter)protocolDevice.Parameters["DEFGWIF"];
                                        // The list is cleared before it is rebuilt, so no gateway
                                        // from the old port count remains. "No Change" is always
                                        // the first entry.
                                        DEFGWIF.DisplayList.Clear();
                                        param.XmlInnerText = newXmlValue;
                                        DEFGWIF.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));

                                        /*Devices/Converters have different template for GW when compared with converter.So separate function is used to modify the
                                         *SelGateway template values*/
                                        foreach (string gateway in GatewayNames.GetGatewayInterfaces(converterType.ToString(), param))
                                        {
                                            // Each gateway interface for this converter type and
                                            // port count becomes a choice with ":0" appended.
                                            DEFGWIF.DisplayList.Add(new ComboBoxRange(gateway + ":0"));
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

            }
            // True is returned once the value is stored and any gateway lists are refreshed.
            return true;
        }

        /// <summary>
        /// Initialised the default event template list
        /// Six groups of three events are created; channel indices count up from 1
        /// and the operation value of each group is the group index (0 to 5)
        /// </summary>
        public override void createDefaultEventTemplateList()
        {
            //Each time this function is called, the list is reset and reinitialized with default events
            eventTemplateList = new List<PDCEvents>();
            // op is reassigned in every pass, so its starting value is never used.
            string op = "";
            //Channel Index
            int chIndex = 1;
            // Six passes, i from 0 to 5, each add three events. Pass 2, for example, uses channels
            // 7, 8 and 9 with operation "2", and the last pass ends at channel 18.
            for (int i = 0; i <= 5; i++)
            {
                //Y channel
                PDCEvents yEvent = new PDCEvents("0", Convert.ToString(chIndex++));
                //V
                PDCEvents vEvent = new PDCEvents("1", Convert.ToString(chIndex++));
                //I
                PDCEvents iEvent = new PDCEvents("2", Convert.ToString(chIndex++));
                //Operation
                op = Convert.ToString(i);
                // All three events in a group share the same operation string.
                yEvent.Operation = vEvent.Operation = iEvent.Operation = op;

                // Tag names are set after Operation is assigned.
                yEvent.setTagNameForDefaultEvents();
                vEvent.setTagNameForDefaultEvents();
                iEvent.setTagNameForDefaultEvents();
                
                //Set the xml inner text value
                yEvent.setInterXmlVal();
                // The XML value is set as the last step, once every field of the event is filled.
                vEvent.setInterXmlVal();
                iEvent.setInterXmlVal();
                //Add
                eventTemplateList.Add(yEvent);
                eventTemplateList.Add(vEvent);
                eventTemplateList.Add(iEvent);
            }
        }

        #endregion
    }
}
