/*
 * Defines a cloud converter model that extends the base parameter set with PDC diagnostics
 * database settings and a maximum waiting time, and seeds a default list of PDC event templates.
 * The constructor registers the object under its parent, builds the parameters, derives Name and
 * then builds the templates. ModifyParameter validates an edit and toggles the dependent database
 * and logging parameters, which it reports through changedParamList, before storing the value. For
 * an Ethernet port change it also rebuilds the gateway interface choices on HSB_Master children.
 * The shared rowcolIndex and xmlIndex counters place each added parameter after those the base
 * class created.
 */
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC4000Cloud : Converter
    {
        public SYNC4000Cloud(GenericObject parent, string deviceID)
        {
            // converterType is assigned first because key creation reads it; displayName here is a
            // fixed string rather than a model-map lookup.
            converterType = ConverterList.SYNC4000Cloud;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = "SYNC4000-Cloud";

            InitializeParameters();

            Name = GetDisplayName();

            // Templates are built only after the parameters and Name are set.
            createDefaultEventTemplateList();
        }
        #region DefaultParameterValues
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            Parameter param = null;
            string def;
            // The loop only rewrites values of base entries. The new parameters are added after it
            // finishes, so the collection does not grow while it is being enumerated.
            foreach (DictionaryEntry de in Parameters)
            {
                param = (Parameter)de.Value;

                if (de.Key.ToString() == CONVERTER_NAME) //Device Name
                {
                    param.CellValue = param.XmlInnerText = def = GetDefaultDeviceName();
                }
                else if(de.Key.ToString()== CONVERTER_MODEL ) //Model
                {
                    // The cell shows the model text while the XML keeps the numeric converter id.
                    param.CellValue="SYNC4000-Cloud";
                    param.XmlInnerText = "49"; //ConverterId
                }
                else if(de.Key.ToString()== CONVERTER_SERIAL_PORTS ) //Serial Ports
                {
                    // Serial ports default to "0" but stay editable in the grid. ModifyParameter
                    // still accepts edits to this key only when the display name ends with
                    // "SYNC4000-PDC".
                    param.IsCellEnabled = true;
                    param.CellValue=param.XmlInnerText=def = "0";
                }
                else if(de.Key.ToString()== CONVERTER_ETHERNET_PORTS ) //Ethernet Ports
                {
                    param.XmlInnerText = param.CellValue = def = "1";
                }
                else if (de.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)//Disturbance Records
                {
                    param.CellValue = param.XmlInnerText = def = "3";
                }
                else if (de.Key.ToString() == CONVERTER_PROTLOGFILESIZE)//Protocol Log File Size
                {
                    param.CellValue = param.XmlInnerText = def = "3072";
                }
            }

            #region Converter Parameters
            //Enable PDC Diagnostics to PMU
            param = new Parameter();
            // The diagnostics switch is a combo box that maps False/True to XML "0"/"1".
            // ModifyParameter bases the enabled state of the four database fields on the "1"
            // value.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // rowcolIndex and xmlIndex are post-incremented, so each added parameter takes the
            // next free row and XML position after the base set. Reordering these blocks changes
            // both orders.
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Enable DB for PDC Diagnostics";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "0";
            param.XmlNodeName = CONVERTER_ENABLE_PDC;
            param.Key = CONVERTER_ENABLE_PDC;
            Parameters.Add(CONVERTER_ENABLE_PDC, param);

            //DB Server IP
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            // The database fields start disabled to match the switch's default of False.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Server IP";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_SERVER_IP;
            param.Key = CONVERTER_DB_SERVER_IP;
            Parameters.Add(CONVERTER_DB_SERVER_IP, param);

            param = new Parameter();
            param.CellValue = "3306";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The port accepts 0 through 65535 and defaults to 3306.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB port number";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_PORT_NUM;
            param.Key = CONVERTER_DB_PORT_NUM;
            Parameters.Add(CONVERTER_DB_PORT_NUM, param);

            param = new Parameter();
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

            param = new Parameter();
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

            //Maximum Wait Time For Final PDC Data
            param = new Parameter();
            param.Key = CONVERTOR_MAX_WAIT_TIME;
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The accepted range is 100 to 120000 msec, matching the header text; the default is
            // 30000.
            param.DisplayList.Add(new TextBoxRange(100, 120000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum Waiting Time (100 - 120000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = CONVERTOR_MAX_WAIT_TIME;
            param.Key = CONVERTOR_MAX_WAIT_TIME;
            Parameters.Add(param.Key, param);
            #endregion
        }
        #endregion

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is created before any early return, so callers get a non-null list,
            // empty when the edit is refused.
            changedParamList = new List<Parameter>();
            // Model, version and disturbance records are always refused. Serial and Ethernet port
            // counts go on to the normal handling only when GetDisplayName ends with
            // "SYNC4000-PDC"; otherwise they are refused too.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION
                || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                string displayName;
                if (param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS)
                {
                    displayName = GetDisplayName();
                    if (!displayName.EndsWith("SYNC4000-PDC"))
                        return false;
                }
                else
                    return false;

            }
            // Each validator gets true except under UpdateType.LOAD. A false result returns before
            // anything is changed.
            if (param.Key == CONVERTER_NAME)
            {
                //To disallow device name with same name
                if (ValidateDevName(newXmlValue, mode != UpdateType.LOAD) == false)
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (validateCompanyName(newXmlValue, mode != UpdateType.LOAD) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Name and code are checked as one concatenated string, name first. With name
                // "ABC" stored and new code "01", "ABC01" is validated; the LOCNAME branch appends
                // the stored code to the new name instead.
                if (ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, mode != UpdateType.LOAD) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                if (ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, mode != UpdateType.LOAD) == false)
                    return false;
            }
            if (param.Key == CONVERTER_ENABLE_PDC)//Enable PDC Diagnostics
            {
                Parameter dbServerIp = (Parameter)Parameters[CONVERTER_DB_SERVER_IP];
                Parameter dbPortNo = (Parameter)Parameters[CONVERTER_DB_PORT_NUM];
                Parameter dbUsername = (Parameter)Parameters[CONVERTER_DB_USERNAME];
                Parameter dbPassword = (Parameter)Parameters[CONVERTER_DB_PASSWORD];

                if (newXmlValue == "1")
                {
                    dbServerIp.IsCellEnabled = true;
                    dbPortNo.IsCellEnabled = true;
                    dbUsername.IsCellEnabled = true;
                    dbPassword.IsCellEnabled = true;
                }
                else
                {
                    dbServerIp.CellValue = "0.0.0.0";
                    dbPortNo.CellValue = string.Empty;
                    dbUsername.CellValue = string.Empty;
                    dbPassword.CellValue = string.Empty;

                    dbServerIp.XmlInnerText = "0.0.0.0";
                    dbPortNo.XmlInnerText = string.Empty;
                    dbUsername.XmlInnerText = string.Empty;
                    dbPassword.XmlInnerText = string.Empty;

                    dbServerIp.IsCellEnabled = false;
                    dbPortNo.IsCellEnabled = false;
                    dbUsername.IsCellEnabled = false;
                    dbPassword.IsCellEnabled = false;
                }
                // All four fields are reported in both branches, since either branch changes at
                // least their enabled state.
                changedParamList.Add(dbServerIp);
                changedParamList.Add(dbPortNo);
                changedParamList.Add(dbUsername);
                changedParamList.Add(dbPassword);
            }

            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // A username over 16 characters shows a message box and is refused with nothing
                // stored.
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of16characters, param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            //For SYNC4000
            if (param.Key == CONVERTER_DB_PASSWORD)
            {
                // A password is limited to 16 characters; a longer one is refused after the
                // message box, and nothing is stored.
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of16characters, param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // This second username check limits it to 10 characters. A 12-character name
                // passes the 16-character check above and is refused here with the 10-character
                // message.
                if (newXmlValue.Length > 10)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of10characters, param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)//Enable Inst Data Log
            {
                Parameter dataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                // Turning instant logging off ("0") locks both dependents and resets them to
                // Periodic ("1") with interval "900".
                if (newXmlValue == "0")
                {
                    dataLogType.IsCellEnabled = dataLogInterval.IsCellEnabled = false;
                    dataLogType.CellValue = "Periodic";
                    dataLogType.XmlInnerText = "1"; //Value of Periodic
                    dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                }
                else
                {
                    dataLogType.IsCellEnabled = true;

                    // When logging is on, the interval is editable only while the stored type is
                    // "1"; any other type keeps it locked at "900".
                    if (dataLogType.XmlInnerText == "1")
                        dataLogInterval.IsCellEnabled = true;
                    else
                    {
                        dataLogInterval.IsCellEnabled = false;
                        dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                    }
                }
                changedParamList.Add(dataLogType);
                changedParamList.Add(dataLogInterval);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)//Data Log Type
            {
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                // Only type "1" unlocks the interval; every other type forces it back to "900" and
                // locks it.
                if (newXmlValue == "1")
                {
                    dataLogInterval.IsCellEnabled = true;
                }
                else
                {
                    dataLogInterval.IsCellEnabled = false;
                    dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                   
                }
                changedParamList.Add(dataLogInterval);
            }

            if (param.Key == CONVERTER_DBMONEN)//SDB For Disable Alarms
            {
                Parameter SDBDisableAlarm = (Parameter)Parameters[CONVERTER_SDBEDB];

                // Disabling DBMONEN forces SDBEDB to "0"/Disable and locks it; enabling only
                // unlocks it and keeps its value.
                if (newXmlValue == "1")
                {
                    SDBDisableAlarm.IsCellEnabled = true;
                }
                else
                {
                    SDBDisableAlarm.IsCellEnabled = false;
                    SDBDisableAlarm.XmlInnerText = "0"; //Value of Disable
                    SDBDisableAlarm.CellValue = "Disable";
                }
                changedParamList.Add(SDBDisableAlarm);
            }

            //Set in parameter
            param.CellValue = param.GetDisplayValue(newXmlValue);
            // The value is stored only after every check above has passed; the display text comes
            // from the new XML value.
            param.XmlInnerText = newXmlValue;
            // Name is refreshed after the new device name is stored, the same order the
            // constructor uses.
            if (param.Key == CONVERTER_NAME)
                Name = GetDisplayName();
            // An Ethernet port change rebuilds the DEFGWIF choices of each item that has that
            // parameter. These items sit under HSB_Master protocols, which in turn sit under
            // children whose Elementkey contains "Protocol".
            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                foreach (GenericObject gro in ChildList)
                {
                    if (gro.Elementkey.Contains("Protocol"))
                    {
                        foreach (GenericObject go in gro.ChildList)
                        {
                            if (go.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                            {
                                foreach (GenericObject item in go.ChildList)
                                {
                                    if (item.Parameters.Contains("DEFGWIF"))
                                    {
                                        Parameter defgwif = (Parameter)item.Parameters["DEFGWIF"];
                                        // The list is cleared and refilled with "No Change" first,
                                        // so repeated port changes do not pile up old entries.
                                        defgwif.DisplayList.Clear();
                                        param.XmlInnerText = newXmlValue;
                                        defgwif.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));
                                        string[] networkInterfaces;
                                        // param already holds the new port count when it is
                                        // passed, so the interfaces are listed for the updated
                                        // value.
                                        networkInterfaces = GatewayNames.GetGatewayInterfaces(converterType.ToString(), param);
                                        foreach (string el in networkInterfaces)
                                        {
                                            // Each interface name gets ":0" appended; for example,
                                            // "eth0" becomes "eth0:0".
                                            defgwif.DisplayList.Add(new ComboBoxRange(el + ":0"));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Function which creates the default PDC event template for both phasor and calculations
        /// </summary>
        override public void createDefaultEventTemplateList()
        {
            // The list is replaced rather than appended to, so a repeat call discards any existing
            // templates.
            eventTemplateList = new List<PDCEvents>();
            string eventTemplateType = "";
            // tagNameValue carries across all passes, giving the 18 events the tag names "1" to
            // "18" in creation order.
            int tagNameValue = 1;

            PDCEvents defaultOverCurrentEvent;
            PDCEvents defaultUnbalancedEvent;
            PDCEvents defaultOverFreqEvent;
            // Six passes run, one for each operation code "0" to "5", and each pass makes one
            // event of each kind "0", "1" and "2". For i = 2 the three events get the tag names
            // "7", "8" and "9" and operation "2".
            for (int i = 0; i <= 5; i++)
            {
                defaultOverCurrentEvent = new PDCEvents("0", Convert.ToString(tagNameValue++));
                defaultUnbalancedEvent = new PDCEvents("1", Convert.ToString(tagNameValue++));
                defaultOverFreqEvent = new PDCEvents("2", Convert.ToString(tagNameValue++));
                if (i == 0)
                {
                    eventTemplateType = "0"; // for positive sequence
                }
                else if (i == 1)
                {
                    eventTemplateType = "1"; // for d-axis
                }
                else if (i == 2)
                {
                    eventTemplateType = "2"; // for q-axis
                }
                else if (i == 3)
                {
                    eventTemplateType = "3"; // for zero sequence
                }
                else if (i == 4)
                {
                    eventTemplateType = "4"; // for negative sequence
                }
                else if (i == 5)
                {
                    eventTemplateType = "5"; // for quadrature
                }


                // Operation is set on all three events before the tag-name and XML setters run.
                defaultOverCurrentEvent.Operation = defaultUnbalancedEvent.Operation = defaultOverFreqEvent.Operation = eventTemplateType;
                defaultOverCurrentEvent.setTagNameForDefaultEvents();
                defaultUnbalancedEvent.setTagNameForDefaultEvents();
                defaultOverFreqEvent.setTagNameForDefaultEvents();
                defaultOverCurrentEvent.setInterXmlVal();
                defaultUnbalancedEvent.setInterXmlVal();
                defaultOverFreqEvent.setInterXmlVal();
                // Events are added pass by pass, so the list holds three events for each operation
                // code, in code order.
                eventTemplateList.Add(defaultOverCurrentEvent);
                eventTemplateList.Add(defaultUnbalancedEvent);
                eventTemplateList.Add(defaultOverFreqEvent);
                
            }
        }

    }
}
