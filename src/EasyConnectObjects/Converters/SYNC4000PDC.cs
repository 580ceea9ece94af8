/*
 * Sets up the PDC converter model. Construction keys the object, attaches it to its parent, and
 * takes its display name from the latest model-variant entry. It then sets model defaults, appends
 * six PDC-specific parameters and builds a default event template list. ModifyParameter is the
 * single edit path: it rejects fixed fields, validates names and locations, and caps the length of
 * DB credentials. It also toggles dependent cells for the PDC database, logging and
 * CONVERTER_SDBEDB settings before storing the value. Changing the Ethernet port count also
 * rebuilds the DEFGWIF choice list of every HSB_Master child under this converter's protocol
 * nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.EasyConnectObjects.Converters 
{
    class SYNC4000PDC : Converter
    {
        #region Constructor And InitializeParameters
        /// <summary>
        /// Order matters here. converterType must be set before the key and display name use it.
        /// displayName must be set before GetDisplayName is called, and Name only after
        /// InitializeParameters has filled the name default.
        /// </summary>
        public SYNC4000PDC(GenericObject parent, string deviceID)
        {
            converterType = GlobalData.ConverterList.SYNC4000PDC;
            Elementkey =  KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            // The display name is the newest name registered for this converter type in the global
            // model-variant map.
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());
            InitializeParameters();
            Name = GetDisplayName();
            createDefaultEventTemplateList();
        }

        #region InitializeParameters()
        public override void InitializeParameters()
        {
            // The base call creates the shared entries; the loop only overwrites the keys it
            // matches and leaves all others at their base defaults.
            base.InitializeParameters();
            Parameter param = null;

            foreach (DictionaryEntry dicEntry in Parameters)
            {
                param = (Parameter)dicEntry.Value;

                if (dicEntry.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (dicEntry.Key.ToString() == CONVERTER_MODEL)
                {
                    // The model cell shows a fixed text while the XML carries the code 45, so
                    // display and stored forms differ for this key.
                    param.CellValue = "SYNC4000-PDC";
                    param.XmlInnerText = "45";
                }
                else if (dicEntry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // The serial-port cell is left editable. ModifyParameter accepts port-count
                    // edits only while the display name ends with SYNC4000-PDC.
                    param.IsCellEnabled = true;
                    param.CellValue = param.XmlInnerText = "0";
                }
                else if (dicEntry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.XmlInnerText = param.CellValue = "1";
                }
                else if (dicEntry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
                else if (dicEntry.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    param.CellValue = param.XmlInnerText = "3072";
                }
            }

            // Extra parameters are appended after the base ones. rowcolIndex and xmlIndex are
            // running counters, so each new entry takes the next grid row and XML position in the
            // order it is added here.
            param = new Parameter();

            #region Enable PDC
            // The combo box maps the display values False/True to XML 0/1. The default is off,
            // which is why the four DB fields below start disabled.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Enable DB for PDC Diagnostics";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "0";
            param.XmlNodeName = CONVERTER_ENABLE_PDC;
            param.Key = CONVERTER_ENABLE_PDC;
            Parameters.Add(CONVERTER_ENABLE_PDC, param);
            #endregion Enable PDC

            #region DB Server IP
            // The IP, port, username and password cells stay locked until Enable DB for PDC
            // Diagnostics is set to 1 through ModifyParameter.
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Server IP";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_SERVER_IP;
            param.Key = CONVERTER_DB_SERVER_IP;
            Parameters.Add(CONVERTER_DB_SERVER_IP, param);
            #endregion DB Server IP

            #region DB Port number
            param = new Parameter();
            param.CellValue = "3306";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // TextBoxRange bounds the port entry to 0 through 65535; the default of 3306 lies
            // inside that range.
            param.DisplayList.Add(new TextBoxRange(0.0, 65535.0));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB port number";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_PORT_NUM;
            param.Key = CONVERTER_DB_PORT_NUM;
            Parameters.Add(CONVERTER_DB_PORT_NUM, param);
            #endregion DB Port number

            #region DB username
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
            #endregion DB username

            #region DB password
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
            #endregion DB password
            
            #region max wait time
            // The wait time is bounded to 100 through 120000 ms with a default of 30000, and
            // unlike the DB fields it is editable from the start.
            param = new Parameter();
            param.Key = CONVERTOR_MAX_WAIT_TIME;
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(100.0, 120000.0));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum Waiting Time (100 - 120000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = CONVERTOR_MAX_WAIT_TIME;
            param.Key = CONVERTOR_MAX_WAIT_TIME;
            Parameters.Add(param.Key, param);
            #endregion max wait time
        }
        #endregion InitializeParameters()

        #endregion Constructor And InitializeParameters
        #region ModifyParameter()
        /// <summary>
        /// Same contract as the other converter models: false rejects the edit and leaves param
        /// unchanged, while true stores it and lists any dependent parameters in changedParamList.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                // Model, version and disturbance records are always read-only. Serial and Ethernet
                // port counts pass this gate only when GetDisplayName ends with SYNC4000-PDC;
                // under any other display name they are rejected too.
                if (param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS)
                {
                    string displayname = GetDisplayName();
                    if (displayname.EndsWith("SYNC4000-PDC"))
                    {
                        //ok
                    }
                    else
                        return false;
                }
                else 
                    return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The validator flag is true for every mode except LOAD.
                if (!ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Name and code are checked as one string, name first. Here the new code is
                // appended to the stored name; the next branch joins the new name to the stored
                // code.
                if (!ValidateLocNameCode(((Parameter)this.Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)this.Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_ENABLE_PDC)
            {
                Parameter dbIPParam = (Parameter)Parameters[CONVERTER_DB_SERVER_IP];
                Parameter portNumParam = (Parameter)Parameters[CONVERTER_DB_PORT_NUM];
                Parameter userParam = (Parameter)Parameters[CONVERTER_DB_USERNAME];
                Parameter passParam = (Parameter)Parameters[CONVERTER_DB_PASSWORD];

                if ( newXmlValue == "1" )
                {
                    dbIPParam.IsCellEnabled = true;
                    portNumParam.IsCellEnabled = true;
                    userParam.IsCellEnabled = true;
                    passParam.IsCellEnabled = true;
                }
                else
                {
                    dbIPParam.CellValue = "0.0.0.0";
                    portNumParam.CellValue = string.Empty;
                    userParam.CellValue = string.Empty;
                    passParam.CellValue = string.Empty;
                    dbIPParam.XmlInnerText = "0.0.0.0";
                    portNumParam.XmlInnerText = string.Empty;
                    userParam.XmlInnerText = string.Empty;
                    passParam.XmlInnerText = string.Empty;
                    dbIPParam.IsCellEnabled = false;
                    portNumParam.IsCellEnabled = false;
                    userParam.IsCellEnabled = false;
                    passParam.IsCellEnabled = false;
                }

                // All four DB cells are reported in either branch, since their enabled state
                // changes even when their values do not.
                changedParamList.Add(dbIPParam);
                changedParamList.Add(portNumParam);
                changedParamList.Add(userParam);
                changedParamList.Add(passParam);
            }
            // Username and password are capped at 16 characters, with a message box on failure.
            // The username then meets a second check below at 10 characters, so a 12-character
            // name passes this test but is still rejected.
            if (param.Key == CONVERTER_DB_USERNAME)
            {
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of16characters, param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == CONVERTER_DB_PASSWORD)
            {
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of16characters, param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == CONVERTER_DB_USERNAME)
            {
                if (newXmlValue.Length > 10)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of10characters, param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            // Same logging rules as the other converter models: disabling resets the type to 1
            // (shown as Periodic) and the interval to 900. Enabling unlocks the interval only when
            // the stored type is 1.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logTypeParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    logTypeParam.IsCellEnabled = logIntervalParam.IsCellEnabled = false;
                    logTypeParam.CellValue = "Periodic";
                    logTypeParam.XmlInnerText = "1";
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }
                else
                {
                    logTypeParam.IsCellEnabled = true;
                    if (logTypeParam.XmlInnerText == "1")
                    {
                        logIntervalParam.IsCellEnabled = true;
                    }
                    else
                    {
                        logIntervalParam.IsCellEnabled = false;
                        logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                    }
                }

                changedParamList.Add(logTypeParam);
                changedParamList.Add(logIntervalParam);
            }

            // Editing the log type itself applies the same rule: only 1 unlocks the interval, and
            // any other value forces it back to 900.
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    logIntervalParam.IsCellEnabled = true;
                }
                else
                {
                    logIntervalParam.IsCellEnabled = false;
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }

                changedParamList.Add(logIntervalParam);
            }
            // Any value other than 1 locks CONVERTER_SDBEDB and resets it to 0, shown as Disable.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter logTypeParam = (Parameter)Parameters[CONVERTER_SDBEDB];

                if (newXmlValue == "1")
                {
                    logTypeParam.IsCellEnabled = true;
                }
                else
                {
                    logTypeParam.IsCellEnabled = false;
                    logTypeParam.XmlInnerText = "0";
                    logTypeParam.CellValue = "Disable";
                }
                changedParamList.Add(logTypeParam);
            }

            
            // Stored only after all checks pass. The Ethernet block below passes this updated
            // parameter to GetGatewayInterfaces.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            // Walks child elements whose key contains Protocol, then their HSB_Master protocol
            // objects, then those objects' children, and rebuilds every DEFGWIF combo list it
            // finds.
            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                foreach (GenericObject converterelem in ChildList)
                {
                    if (converterelem.Elementkey.Contains("Protocol"))
                    {
                        foreach (GenericObject obj in converterelem.ChildList)
                        {
                            if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("HSB_Master"))
                            {
                                foreach (GenericObject nChild in obj.ChildList)
                                {
                                    if (nChild.Parameters.Contains("DEFGWIF"))
                                    {
                                        Parameter gatewayparam = (Parameter)nChild.Parameters["DEFGWIF"];
                                        // The list is cleared and refilled from scratch, starting
                                        // with a No Change entry, so interfaces from the old port
                                        // count do not remain.
                                        gatewayparam.DisplayList.Clear();
                                        param.XmlInnerText = newXmlValue;
                                        gatewayparam.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));
                                        // Each interface name returned for this converter type and
                                        // port parameter is added with a :0 suffix; for example, a
                                        // returned name X is listed as X:0.
                                        foreach (string gatewayif in GatewayNames.GetGatewayInterfaces(converterType.ToString(), param))
                                        {
                                            gatewayparam.DisplayList.Add(new ComboBoxRange(gatewayif + ":0"));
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
        #endregion ModifyParameter()
        /// <summary>
        /// Replaces any existing templates with 18 PDCEvents. For each of six operation values, 0
        /// through 5, it creates one event for each first argument 0, 1 and 2, numbered 1 to 18 in
        /// creation order.
        /// </summary>
        public override void createDefaultEventTemplateList()
        {
            eventTemplateList = new List<EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects.PDCEvents>();
            string opValue = "";
            // n is not reset between iterations, so numbering keeps rising; for i = 2 the three
            // events get the numbers 7, 8 and 9 and the operation 2.
            int n = 1;
            for (int i = 0; i <= 5; i++)
            {
                EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects.PDCEvents datCtrl = new PDCEvents("0", Convert.ToString(n++));
                EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects.PDCEvents pdcCtrl = new PDCEvents("1", Convert.ToString(n++));
                EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects.PDCEvents cfg2Ctrl = new PDCEvents("2", Convert.ToString(n++));
                opValue = Convert.ToString(i);

                // All three events of one iteration share the same operation string, assigned
                // before their tag names and XML values are derived.
                datCtrl.Operation = pdcCtrl.Operation = cfg2Ctrl.Operation = opValue;

                datCtrl.setTagNameForDefaultEvents();
                pdcCtrl.setTagNameForDefaultEvents();
                cfg2Ctrl.setTagNameForDefaultEvents();

                // setInterXmlVal runs after both the operation and the default tag name are set on
                // each event, keeping that order for all three.
                datCtrl.setInterXmlVal();
                pdcCtrl.setInterXmlVal();
                cfg2Ctrl.setInterXmlVal();

                eventTemplateList.Add(datCtrl);
                eventTemplateList.Add(pdcCtrl);
                eventTemplateList.Add(cfg2Ctrl);
            }
        }
    }
}
