/*
 * Defines a converter that reports itself as type SYNC261 and extends the base parameter set with
 * time-synchronisation settings. These are a Time Sync choice, an IEEE 1588 heading, and PTP mode,
 * interface, UTC offset and interval. InitializeParameters first overrides base defaults, then
 * appends the new parameters by continuing the shared rowcolIndex and xmlIndex counters, so their
 * positions follow the base parameters. ModifyParameter keeps the same read-only, validation and
 * logging rules as the other converters. On a Time Sync change it also toggles the PTP fields,
 * resets the clock-sync flag of each IEC 104 slave station below it, and warns that a restart is
 * needed.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC2000S4R2OEM:Converter
    {
        public SYNC2000S4R2OEM(GenericObject parent, string deviceID)
        {
            // The converter type is SYNC261, so the element key, the display-name lookup and the
            // gateway-interface list all use that type.
            this.converterType = GlobalData.ConverterList.SYNC261;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent; Parent.ChildList.Add(this);
            this.displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            InitializeParameters();
            this.Name = GetDisplayName();
        }


        /// <summary>
        /// The override loop must run before the PTP interface list is built, because that list is
        /// passed the Ethernet-port parameter the loop sets to "2".
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            Parameter param = null;
            foreach (System.Collections.DictionaryEntry entry in Parameters)
            {
                param = (Parameter)entry.Value;
                if (entry.Key.ToString() == CONVERTER_NAME)
                    param.XmlInnerText = param.CellValue = GetDefaultDeviceName();
                else if (entry.Key.ToString() == CONVERTER_MODEL)
                {
                    // Model shows "SYNC261" with XML value "48".
                    param.CellValue = "SYNC261";
                    param.XmlInnerText = "48";
                }
                else if (entry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                    param.XmlInnerText = param.CellValue = "4"; 
                else if (entry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                    param.XmlInnerText = param.CellValue = "2";
                else if (entry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                    param.XmlInnerText = param.CellValue = "3";
                else if (entry.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                    param.XmlInnerText = param.CellValue = "512";
            }
            // Time Sync is the only new parameter enabled at first, and its default "0" (System
            // Clock) matches the disabled PTP fields below. Its XML values are 0, 2, 3 and 4, with
            // no 1.
            param = new Parameter();
            param.CellValue = "System Clock"; param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("System Clock", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("IEEE 1588", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("SNTP", "3"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Protocol(External)", "4"));
            param.IsCellEnabled = true; param.IsHeading = false;
            param.RowColIndex = rowcolIndex++; param.HeaderText = "Time Sync"; param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "0"; param.XmlNodeName = CONVERTOR_TIMESYNC; param.Key = CONVERTOR_TIMESYNC;
            Parameters.Add(CONVERTOR_TIMESYNC, param);

            // The heading takes a grid row and an XML index but has an empty node name and no
            // value.
            param = new Parameter();
            param.CellValue = string.Empty; param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false; param.IsHeading = true;
            param.HeaderText = HeadingIEEE1588Parameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowcolIndex++; param.XmlIndex = xmlIndex++; param.XmlNodeName = string.Empty; param.Key = CONVERTOR_IEEE1588Heading;
            Parameters.Add(CONVERTOR_IEEE1588Heading, param);

            // Mode of Operation uses one-argument ranges and stores its display text as XML text,
            // e.g. "Slave". With RowColIndex -1 it is hidden and takes no row number.
            param = new Parameter();
            param.CellValue = "Slave"; param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Master"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Slave"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Master-Slave"));
            param.IsCellEnabled = false; param.IsHeading = false; param.RowColIndex = -1;
            param.HeaderText = "Mode of Operation"; param.XmlIndex = xmlIndex++; 
            param.XmlInnerText = param.CellValue; param.XmlNodeName = CONVERTOR_MODEOFOPER; param.Key = CONVERTOR_MODEOFOPER;
            Parameters.Add(CONVERTOR_MODEOFOPER, param);

            param = new Parameter();
            param.CellValue = "eth0" ; param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Interfaces come from the gateway list for this converter type and Ethernet-port
            // parameter; eth4 and eth5 are skipped and bond0 is appended, so the list always ends
            // with bond0.
            string[] listOfPorts = GlobalData.GatewayNames.GetGatewayInterfaces(converterType.ToString(), (Parameter)Parameters[CONVERTER_ETHERNET_PORTS]);
            foreach (string str in listOfPorts)
            {
                if (str != "eth4" && str != "eth5")
                    param.DisplayList.Add(new GlobalData.ComboBoxRange(str));
            }
            listOfPorts = new string[] { "bond0"};
            foreach (string str in listOfPorts)
            {
                param.DisplayList.Add(new GlobalData.ComboBoxRange(str));
            }
            param.IsCellEnabled = false; param.IsHeading = false;
            param.RowColIndex = rowcolIndex++; param.HeaderText = "IEEE I588 Interface"; param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue; param.XmlNodeName = CONVERTOR_PTPINTERFACE; param.Key = CONVERTOR_PTPINTERFACE;
            Parameters.Add(CONVERTOR_PTPINTERFACE, param);

            param = new Parameter();
            param.CellValue = "0"; param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The UTC offset is limited to -43200..43200 through its TextBoxRange.
            param.DisplayList.Add(new GlobalData.TextBoxRange(-43200, 43200));
            param.IsCellEnabled = false; param.IsHeading = false;
            param.RowColIndex = rowcolIndex++; param.HeaderText = "UTC Offset"; param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue; param.XmlNodeName = CONVERTOR_PTPTAIOFFSET; param.Key = CONVERTOR_PTPTAIOFFSET;
            Parameters.Add(CONVERTOR_PTPTAIOFFSET, param);

            param = new Parameter();
            param.CellValue = "10"; param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The interval range is 1..1440 and the interval is hidden, so only Time Sync, the
            // heading, the interface and the offset take grid rows, while all six take XML
            // indices.
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 1440));
            param.IsCellEnabled = false; param.IsHeading = false;
            param.RowColIndex = -1; param.HeaderText = "IEEE 1588 Time Sync interval(sec)"; param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue; param.XmlNodeName = CONVERTOR_PTPINTERVAL; param.Key = CONVERTOR_PTPINTERVAL;
            Parameters.Add(CONVERTOR_PTPINTERVAL, param);
        }

        /// <summary>
        /// Read-only keys return false, validations run before any dependent change, and the value
        /// is stored last. Time Sync adds PTP enabling, child station updates and a restart prompt.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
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
                    if (!ValidateDevName(newXmlValue, mode != GlobalData.UpdateType.LOAD))
                        return false;
                }
                if (param.Key == CONVERTER_COMPANYNAME)
                {
                    if (!validateCompanyName(newXmlValue, mode != GlobalData.UpdateType.LOAD))
                        return false;
                }
                if (param.Key == CONVERTER_LOCCODE)
                {
                    // Location name and code are checked together as the name followed by the
                    // code.
                    if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, mode != GlobalData.UpdateType.LOAD))
                        return false;
                }
                if (param.Key == CONVERTER_LOCNAME)
                {
                    if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, mode != GlobalData.UpdateType.LOAD))
                        return false;
                }
                Parameter param1, param2;
                // Off resets log type to Periodic/"1" and interval to 900, both disabled; on
                // enables the type and enables the interval only for type "1".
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
                // SDBEDB follows DBMONEN: editable at "1", otherwise forced to "0"/Disable.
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
                if (param.Key == CONVERTOR_TIMESYNC)
                {
                    Parameter param3 = (Parameter)Parameters[CONVERTOR_MODEOFOPER];
                    Parameter param4 = (Parameter)Parameters[CONVERTOR_PTPINTERVAL];
                    Parameter param5 = (Parameter)Parameters[CONVERTOR_PTPINTERFACE];
                    Parameter param6 = (Parameter)Parameters[CONVERTOR_PTPTAIOFFSET];
                    // System Clock, SNTP and Protocol(External) disable the PTP interface and
                    // offset, and IEEE 1588 ("2") enables them. Any other value leaves their state
                    // as it was; mode of operation keeps its enabled state here.
                    if (newXmlValue == "0" || newXmlValue == "3" || newXmlValue == "4")
                    {                        
                        param5.IsCellEnabled = false;
                        param6.IsCellEnabled = false;
                    }
                    else if (newXmlValue == "2")
                    {
                        param5.IsCellEnabled = true;
                        param6.IsCellEnabled = true;
                    }

                    // Mode, interface and offset are reported to the caller in changedParamList.
                    changedParamList.Add(param3); changedParamList.Add(param5); changedParamList.Add(param6);

                    //Enable/Disable Chan status for Ext clock sync along
                    foreach (GenericObject protocol in ChildList)
                    {
                        //Protocol Conf object iteration
                        if (protocol.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                        {
                            //Protocol iteration
                            foreach (GenericObject actualProtocol in protocol.ChildList)
                            {
                                //If IEC104Slave protocol found, disable/enable Enable chan status for external clock sync
                                if (actualProtocol.ProtocolType == GlobalData.ProtocolList.getProtocol("IEC_104_Slave"))
                                {
                                    //Childs iteration
                                    foreach (GenericObject child in actualProtocol.ChildList)
                                    {
                                        // Only SlaveStation children have their ENCLKSYNC
                                        // parameter read here.
                                        if ((child.ElementType == GlobalData.ElementType.SlaveStation))
                                        {
                                            Parameter EnableChanStatus = (Parameter)child.Parameters["ENCLKSYNC"];
                                            // Every Time Sync update, including loads and
                                            // unchanged values, resets each station's flag to
                                            // Disable/"0".
                                            EnableChanStatus.CellValue = "Disable";
                                            EnableChanStatus.XmlInnerText = "0";

                                            // The flag stays editable only for System Clock ("0")
                                            // and Protocol(External) ("4").
                                            if ((newXmlValue == "0") || (newXmlValue == "4"))
                                            {
                                                EnableChanStatus.IsCellEnabled = true;
                                            }
                                            else
                                            {
                                                EnableChanStatus.IsCellEnabled = false;
                                            }
                                            //Modify the parameter
                                            List<Parameter> changedparams = new List<Parameter>();
                                            // Routing the update through the station's own
                                            // ModifyParameter lets its dependent rules run; the
                                            // station's changed list is discarded.
                                            child.ModifyParameter(EnableChanStatus, "0", out changedparams, GlobalData.UpdateType.MODIFY);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The prompt must come before the store below, since afterwards XmlInnerText
                // equals newXmlValue and the comparison would always be false. It appears only in
                // MODIFY mode and only for a real change, e.g. Time Sync 0 to 2.
                if (param.Key == CONVERTOR_TIMESYNC || param.Key == CONVERTOR_PTPINTERFACE || param.Key == CONVERTOR_PTPTAIOFFSET)
                {
                    if ((mode == GlobalData.UpdateType.MODIFY) && param.XmlInnerText != newXmlValue)
                    {
                        System.Windows.Forms.MessageBox.Show(Resource.restartisrequiredtoupdatethechanges, param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }

                // The new value is stored last, after the stations were reset and the prompt was
                // shown; Name is refreshed afterwards because GetDisplayName reads the stored XML
                // text.
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                if (param.Key == CONVERTER_NAME)
                    Name = GetDisplayName();
                return true;
            }
        }
    }
}
