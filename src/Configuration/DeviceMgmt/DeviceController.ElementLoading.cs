/*
 * Rebuilds one configuration element from saved data. LoadElement picks an objCtrlr factory call
 * by ElementType, registers the result in htObjects by Elementkey, and overlays the loaded
 * parameter values on the element's defaults. It then applies fixes for SEL masters, pasted
 * channels and stations, and HSB masters, writes the element into the device XML through
 * devXmlCtrlr, and adds a tree node through configurator. The converterObj field carries state
 * between calls: the Converter or TestServer case sets it, and many later cases and fix-ups read
 * it, so a converter must be loaded before its children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects.Protocols.TCP;
using EasyConnect.EasyConnectObjects.Protocols.Peer;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        /// <summary>
        /// Loads the element.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="elementType">Type of the element.</param>
        /// <param name="type">The type.</param>
        /// <param name="loadedParameters">The loaded parameters.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public GenericObject LoadElement(GenericObject parent, ElementType elementType, object type, Hashtable loadedParameters, uint number)
        {
            // Placeholder only; every path that reaches the tree section replaces it with a node
            // built from the final element.
            TreeItem ti = new TreeItem();
            // Stays null for element types the switch does not build, and the method then returns
            // null before any registration.
            GenericObject bufferObject = null;
            Parameter param;
            // Receives the parameter lists from the ModifyParameter calls below; none of them is
            // read after the call.
            List<Parameter> finalParamsToSend;
            switch (elementType)
            {
                // Converter and TestServer are the only cases that set converterObj, which the
                // configuration, settings, diagnostics and channel cases below depend on.
                case ElementType.Converter:
                    bufferObject = objCtrlr.CreateConverter(devID, parent, (ConverterList)type);
                    converterObj = (Converter)bufferObject;
                    // A saved event-logger window size is applied to the converter's event logger
                    // tag as soon as the converter exists.
                    if (loadedParameters.ContainsKey("ELWINDOWSIZE"))
                    {
                        converterObj.HandleEventLoggerWindowTag(true, ((Parameter)loadedParameters["ELWINDOWSIZE"]).XmlInnerText.ToString());
                    }
                    break;
                case ElementType.TestServer:
                    // The test server is stored in converterObj, so it acts as the converter for
                    // elements loaded after it.
                    bufferObject = objCtrlr.CreateTestServer(devID, parent);
                    converterObj = (Converter)bufferObject;
                    break;
                case ElementType.ProtocolConfiguration:
                    // These cases take converterObj rather than parent, so they attach to the most
                    // recently loaded converter.
                    bufferObject = objCtrlr.CreateProtocolConfiguration(converterObj);
                    break;
                case ElementType.FRTUConfiguration:
                    bufferObject = objCtrlr.CreateFRTUConfiguration(converterObj);
                    break;
                case ElementType.MRTUConfiguration:
                    bufferObject = objCtrlr.CreateMRTUConfiguration(converterObj);
                    break;
                case ElementType.Settings:
                    bufferObject = objCtrlr.CreateSettings(converterObj);
                    break;
                case ElementType.LanSettings:
                    bufferObject = objCtrlr.CreateLanSettings(parent);
                    param = (Parameter)bufferObject.Parent.Parent.Parameters["Eport"];
                    // Creates one LAN interface per gateway interface name for the current
                    // converter type and registers each one in htObjects directly. A name of a
                    // single space ends the loop, and later names are skipped.
                    foreach (string interfaceName in GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), null))
                    {
                        if (interfaceName == " ")
                            break;
                        GenericObject gatewayInterface = objCtrlr.CreateLanInterface(bufferObject, interfaceName);
                        htObjects.Add(gatewayInterface.Elementkey, gatewayInterface);
                    }
                    break;
                case ElementType.RALBETOSettings:
                    // RALBETO settings are always created with index 0, whatever number is passed in.
                    bufferObject = objCtrlr.CreateRALBETOSettings(parent, 0);
                    break;
                case ElementType.SerialPortSettings:
                    bufferObject = objCtrlr.CreateSerialPortSettings(parent);
                    break;
                case ElementType.VPNServer:
                    // number is converted to Int32 here and in most cases below; a value above
                    // Int32.MaxValue makes Convert.ToInt32 throw OverflowException.
                    bufferObject = objCtrlr.CreateVPNServer(parent, Convert.ToInt32(number));
                    break;
                case ElementType.VPNClient:
                    bufferObject = objCtrlr.LoadVPNClient(parent, Convert.ToInt32(number), loadedParameters);
                    break;
                case ElementType.Diagnostics:
                    bufferObject = objCtrlr.CreateDiagnostics(converterObj);
                    break;
                case ElementType.Dialup:
                    bufferObject = objCtrlr.CreateDailup(parent, Convert.ToInt32(number), this);
                    break;
                case ElementType.SNMP:
                    // SNMP objects and SNMP users are constructed directly rather than through
                    // objCtrlr.
                    bufferObject = new SNMPObject(parent, Convert.ToInt32(number));
                    break;
                case ElementType.SNMPUser:
                    bufferObject = new SNMPUser(parent);
                    break;
                case ElementType.DialinOption:
                    bufferObject = objCtrlr.CreateDialInSettings(parent, Convert.ToInt32(number), this);
                    break;
                case ElementType.FireWall:
                    bufferObject = objCtrlr.CreateFireWallSettings(parent);
                    break;
                case ElementType.NATTable:
                    bufferObject = objCtrlr.CreateNATTable(parent);
                    break;
                case ElementType.HMI:
                    // The web server is always created with index 1, whatever number is passed.
                    bufferObject = objCtrlr.CreateWebServer(parent, 1, this);
                    break;
                case ElementType.Channel:
                    bufferObject = objCtrlr.CreateChannnel(parent, type.ToString(), Convert.ToInt32(number));
                    // A channel takes its parent's displayName when the parent has one and
                    // otherwise shows its own Name. Example: a parent named "Feeder A" gives the
                    // channel the label "Feeder A".
                    if (string.IsNullOrEmpty(parent.displayName))
                    {
                        bufferObject.displayName = bufferObject.Name;
                    }
                    else
                    {
                        bufferObject.displayName = parent.displayName;
                    }
                    // An Event Logger master channel switches on the converter's event logger tag,
                    // then rewrites the channel's grandparent in the device XML so the change is
                    // stored.
                    if (bufferObject.ProtocolType == ProtocolList.getProtocol("Event_Logger_Master"))
                    {
                        converterObj.HandleEventLoggerWindowTag(true);
                        GenericObject converterParent = bufferObject.Parent.Parent;
                        devXmlCtrlr.ModifyElement(converterParent);
                    }
                    // The controller reference must be set on the DLMS API channel before
                    // initiateMeterAPIs runs for it.
                    if (bufferObject.ProtocolType == ProtocolList.getProtocol("DLMS_API"))
                    {
                        ((DLMSApi)bufferObject).devCtlr = this;
                        initiateMeterAPIs(bufferObject, true, 0);
                    }
                    break;
                case ElementType.RChannel:
                    bufferObject = objCtrlr.CreateR_Channnel(parent, type.ToString(), Convert.ToInt32(number));
                    break;
                case ElementType.TChannel:
                    bufferObject = objCtrlr.CreateT_Channnel(parent, type.ToString(), Convert.ToInt32(number));
                    break;
                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                case ElementType.Input:
                case ElementType.Output:
                case ElementType.Server:
                case ElementType.Client:
                    // All six station-like types share one factory, which tells them apart through
                    // elementType. They also take the same displayName rule as channels.
                    bufferObject = objCtrlr.CreateStation(this, elementType, parent, type.ToString(), number);
                    if (string.IsNullOrEmpty(parent.displayName))
                    {
                        bufferObject.displayName = bufferObject.Name;
                    }
                    else
                    {
                        bufferObject.displayName = parent.displayName;
                    }
                    break;
                case ElementType.Profile:
                    bufferObject = objCtrlr.CreateProfile(parent, parent.ProtocolType);
                    break;
                case ElementType.Mapping:
                    bufferObject = objCtrlr.CreateMapping(parent, parent.ProtocolType);
                    break;
                case ElementType.Trigger:
                    // Triggers and the similar cases below are created without a parent, then
                    // linked to it through their own Save(parent, false).
                    bufferObject = objCtrlr.CreateTrigger(type.ToString(), Convert.ToInt32(number));
                    ((Trigger)bufferObject).Save(parent, false);
                    break;
                case ElementType.TriggerAction:
                    bufferObject = objCtrlr.CreateTriggerAction(type.ToString(), Convert.ToInt32(number));
                    ((TriggerAction)bufferObject).Save(parent, false);
                    break;
                case ElementType.RCB:
                    bufferObject = objCtrlr.CreateRCB(type.ToString(), Convert.ToInt32(number));
                    ((ReportControlBlock)bufferObject).Save(parent, false);
                    break;
                case ElementType.GCB:
                    // GCB and Address require parent to be a Station; any other parent makes the
                    // cast throw InvalidCastException.
                    bufferObject = objCtrlr.CreateGCB((Station)parent, Convert.ToInt32(number));
                    ((GCB)bufferObject).Save(parent, false);
                    break;
                case ElementType.Address:
                    bufferObject = objCtrlr.CreateAddress((Station)parent);
                    ((EasyConnect.EasyConnectObjects.Protocols.Address)bufferObject).Save(parent, Convert.ToInt32(number), false);
                    break;
                case ElementType.NodeData:
                    bufferObject = objCtrlr.CreateNodeData(parent);
                    break;
                case ElementType.Recipient:
                    bufferObject = objCtrlr.CreateRecipient(type.ToString(), Convert.ToInt32(number));
                    ((Recipient)bufferObject).Save(parent, false);
                    break;
                case ElementType.FHTAG:
                    bufferObject = objCtrlr.CreateFileTransfer(type.ToString(), Convert.ToInt32(number));
                    ((IEC61850ClientFileTransfer)bufferObject).Save(parent, false);
                    break;
                case ElementType.Schedule:
                    bufferObject = objCtrlr.CreateSchedule(type.ToString(), Convert.ToInt32(number));
                    ((Schedule)bufferObject).Save(parent, false);
                    break;
                case ElementType.Transfer:
                    bufferObject = objCtrlr.CreateTask(parent, type.ToString(), Convert.ToInt32(number));
                    ((Task)bufferObject).Save(parent, false);
                    break;
                case ElementType.UserList:
                    bufferObject = objCtrlr.CreateUserList(type.ToString(), Convert.ToInt32(number));
                    ((FileTransferServerUserList)bufferObject).Save(parent, false);
                    break;
                case ElementType.Folder:
                    bufferObject = objCtrlr.CreateFolder(type.ToString(), Convert.ToInt32(number));
                    ((FileTransferServerFolder)bufferObject).Save(parent, false);
                    break;
                case ElementType.LanIterface:
                    bufferObject = objCtrlr.CreateHSBInterface(parent, string.Empty, Convert.ToInt32(number));
                    break;
                case ElementType.Association:
                    // Associations and objects require a DLMSSlaveStation parent and pass its
                    // current noOfAssociations to the factory.
                    bufferObject = objCtrlr.CreateAssociation(type.ToString(), Convert.ToInt32(number), ((DLMSSlaveStation)parent).noOfAssociations);
                    ((DLMSSlaveAssociation)bufferObject).Save(parent, false);
                    break;
                case ElementType.Object:
                    bufferObject = objCtrlr.CreateObject((DLMSSlaveStation)parent, type.ToString(), Convert.ToInt32(number), ((DLMSSlaveStation)parent).noOfAssociations);
                    ((DLMSSlaveObjects)bufferObject).Save(parent, false);
                    break;
                case ElementType.CaptureObject:
                    bufferObject = objCtrlr.CreateCaptureObject(type.ToString(), Convert.ToInt32(number));
                    ((DLMSSlaveCaptureObjects)bufferObject).Save(parent, false);
                    break;
                case ElementType.Sap:
                    bufferObject = objCtrlr.CreateSAPObject(type.ToString(), Convert.ToInt32(number));
                    ((DLMSSlaveSAPList)bufferObject).Save(parent, false);
                    break;
                case ElementType.Network:
                    bufferObject = objCtrlr.CreateNetwork(parent);
                    break;
                case ElementType.Globals:
                    bufferObject = objCtrlr.CreateGlobals(parent);
                    break;
                case ElementType.Teaming:
                    bufferObject = objCtrlr.CreateHSBRedundantInterface(parent, string.Empty, Convert.ToInt32(number));
                    break;
                case ElementType.EVENTCONFIGRTN:
                    bufferObject = objCtrlr.CreateAdvancedConfiguration(type.ToString(), parent);
                    break;
                case ElementType.SecureAuthentication:
                    bufferObject = objCtrlr.CreateDNPSecureAuthentication(type.ToString(), parent);
                    break;
                case ElementType.SecureAuthenticationUser:
                    bufferObject = objCtrlr.CreateDNPSecureUser(type.ToString(), parent, Convert.ToInt32(number));
                    // The user is saved to its parent only for the DNP serial slave and DNP TCP
                    // slave protocols; for any other protocol it is created but not saved here.
                    if (bufferObject.ProtocolType == ProtocolList.getProtocol("DNP_Serial_Slave"))
                    {
                        ((DNPSerialSlaveSAUser)bufferObject).Save(parent, false);
                    }
                    else if (bufferObject.ProtocolType == ProtocolList.getProtocol("DNP_TCP_Slave"))
                    {
                        ((DNPTCPSlaveSAUser)bufferObject).Save(parent, false);
                    }
                    break;
                case ElementType.DIGITALPOINT:
                    bufferObject = objCtrlr.CreateDigitalPoints(type.ToString(), parent, Convert.ToInt32(number));
                    break;
                case ElementType.ANALOGPOINT:
                    // The loop overwrites unit on every entry, so the unit comes from the entry
                    // the Hashtable enumerates last. With one entry, that entry's Unit attribute
                    // is used. With an empty table, unit stays empty.
                    string unit = string.Empty;
                    foreach (DictionaryEntry de in loadedParameters)
                    {
                        unit = ((EasyConnect.EasyConnectObjects.Parameter)de.Value).XmlAttributes["Unit"].ToString();
                    }
                    bufferObject = objCtrlr.CreateAnalogPoints(type.ToString(), parent, Convert.ToInt32(number), unit);
                    break;

                // These five types create nothing, so loading them returns null at the check
                // below.
                case ElementType.MasterDataSet:
                    break;
                case ElementType.PMU:
                    break;
                case ElementType.Phasor:
                    break;
                case ElementType.Analog:
                    break;
                case ElementType.Digital:
                    break;

                case ElementType.SpecialFunction:
                    bufferObject = objCtrlr.CreateSpecialFunctions(parent);
                    break;

                case ElementType.EventsAndAlarms:
                    bufferObject = objCtrlr.CreateEventAndAlarmConfiguration(parent);
                    break;

                case ElementType.RFInterface:
                    bufferObject = objCtrlr.CreateRFInterface(parent, this);
                    break;
                case ElementType.DEVSettings:
                    bufferObject = objCtrlr.CreateDEVSettings(parent);
                    break;
                case ElementType.APPSettings:
                    bufferObject = objCtrlr.CreateAPPSettings(parent);
                    break;
                case ElementType.RFSettings:
                    bufferObject = objCtrlr.CreateRFSettings(parent, this);
                    break;
                case ElementType.SerialPort:
                    bufferObject = objCtrlr.CreateSerialPort(parent, this);
                    break;
                case ElementType.MC_Association:
                    bufferObject = objCtrlr.CreateMC_Association(parent, this, loadedParameters, Convert.ToInt32(number));
                    break;
                case ElementType.MeterObj:
                    bufferObject = objCtrlr.CreateMeterObject(parent, loadedParameters);
                    break;
                case ElementType.DataProfile:
                    bufferObject = objCtrlr.LoadDataProfile(parent, this);
                    break;
                case ElementType.SerialPortS1:
                    bufferObject = objCtrlr.CreateSerialPorts1(parent);
                    break;
                case ElementType.Tunnel:
                    bufferObject = objCtrlr.CreateTunnel(parent);
                    break;
                case ElementType.Registration:
                    bufferObject = objCtrlr.CreateRegistration(parent);
                    break;
                case ElementType.CellularDialUp:
                    bufferObject = objCtrlr.CreateCellularDialup(parent);
                    break;
                case ElementType.PORTFORWARDTABLE:
                    bufferObject = objCtrlr.CreatePFWDTable(parent);
                    break;
                case ElementType.Logging:
                    bufferObject = objCtrlr.CreateLoggingObject(parent);
                    break;
                case ElementType.TimeSync:
                    bufferObject = objCtrlr.CreateTimeSyncObject(parent);
                    break;
            }

            // A null result means no registration, XML insertion or tree node.
            if (bufferObject == null)
            {
                return null;
            }

            // Elements without a key are not registered. When the key is already present, the
            // existing entry is kept and this object is not stored.
            if (bufferObject.Elementkey != null)
            {
                if (!htObjects.ContainsKey(bufferObject.Elementkey))
                {
                    htObjects.Add(bufferObject.Elementkey, bufferObject);
                }
            }

            //=======================Load Modifications to Default Configuration =========================================
            foreach (DictionaryEntry de in bufferObject.Parameters)
            {
                // Only parameters in both the default element and the loaded table are overlaid.
                // Loaded keys unknown to the element are ignored.
                if (loadedParameters.ContainsKey(de.Key))
                {
                    Parameter paramConfigFile = (Parameter)de.Value;
                    Parameter paramLoadedFile = (Parameter)loadedParameters[de.Key];
                    if (paramLoadedFile != null)
                    {
                        // For digital points, NORMSTATE is set from the loaded parameter's
                        // NormState attribute. This runs once for each matching parameter, not
                        // only for NORMSTATE.
                        if (bufferObject.ElementType == GlobalData.ElementType.DIGITALPOINT)
                            bufferObject.ModifyParameter((Parameter)bufferObject.Parameters["NORMSTATE"], paramLoadedFile.XmlAttributes["NormState"], out finalParamsToSend, EasyConnect.GlobalData.UpdateType.LOAD);
                        // The loaded value is applied only when it differs from the default, which
                        // limits the LOAD updates to parameters that changed.
                        if (paramConfigFile.XmlInnerText != paramLoadedFile.XmlInnerText)
                        {
                            bufferObject.ModifyParameter(paramConfigFile, paramLoadedFile.XmlInnerText, out finalParamsToSend, EasyConnect.GlobalData.UpdateType.LOAD);
                        } 
                        // For channels, modifyChannelType runs after each overlaid parameter. It
                        // runs on these converter types: SYNC3000S12R6, R4F1 and R2F2 unless the
                        // channel is a PROCOME master, and R4, R2, R6PDC and R6M2MGateway for any
                        // protocol.
                        if(bufferObject.ElementType == ElementType.Channel)
                        {
                            if((((Converter)bufferObject.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC3000S12R6 && !(((Channel)bufferObject).ProtocolType == ProtocolList.getProtocol("PROCOME_Master")))
                                || (((Converter)bufferObject.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC3000S12R4F1 && !(((Channel)bufferObject).ProtocolType == ProtocolList.getProtocol("PROCOME_Master"))) || 
                                (((Converter)bufferObject.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC3000S12R2F2 && !(((Channel)bufferObject).ProtocolType == ProtocolList.getProtocol("PROCOME_Master"))) || 
                                (((Converter)bufferObject.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC3000S12R4 || ((Converter)bufferObject.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC3000S12R2 || 
                                ((Converter)bufferObject.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC3000S12R6PDC || 
                                ((Converter)bufferObject.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC3000S12R6M2MGateway))
                            {
                                // modifyChannelType takes the list by ref, so a fresh list is
                                // supplied each time.
                                finalParamsToSend = new List<Parameter>();
                                ((Channel)bufferObject).modifyChannelType(paramConfigFile, paramLoadedFile.XmlInnerText, ref finalParamsToSend, EasyConnect.GlobalData.UpdateType.LOAD);
                            }
                        }
                    }
                }
            }

            // For an SEL master, COMTRADE is derived from the three HR flags. It is "1" only when
            // HRCFG, HRHDR and HRDAT are all "1": flags 1,1,0 give "0". The code assumes the three
            // HR parameters exist whenever COMTRADE does.
            if (bufferObject.ElementType == ElementType.MasterStation && bufferObject.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
            {
                if (bufferObject.Parameters.Contains("COMTRADE"))
                {
                    Parameter comtrade = (Parameter)bufferObject.Parameters["COMTRADE"];
                    Parameter sel_hr_cfg = (Parameter)bufferObject.Parameters["HRCFG"];
                    Parameter sel_hr_hdr = (Parameter)bufferObject.Parameters["HRHDR"];
                    Parameter sel_hr_dat = (Parameter)bufferObject.Parameters["HRDAT"];

                    if ((sel_hr_cfg.XmlInnerText == "1") && (sel_hr_hdr.XmlInnerText == "1") && (sel_hr_dat.XmlInnerText == "1"))
                    {
                        comtrade.XmlInnerText = "1";
                    }
                    else
                    {
                        comtrade.XmlInnerText = "0";
                    }
                    // The derived COMTRADE value is pushed through ModifyParameter so it goes
                    // through the same LOAD path as loaded values.
                    bufferObject.ModifyParameter(comtrade, comtrade.XmlInnerText, out finalParamsToSend,
                                                      EasyConnect.GlobalData.UpdateType.LOAD);
                }
            }
            bool isEthernetChannel = false;
            // TCP-based protocol names. A protocol counts as Ethernet when its name is a substring
            // of any entry here; this is not an equality test.
            string[] TCPlist = new string[] { TCPList.Altus_Modbus_TCP_Master.ToString(),TCPList.DNP_TCP_Master.ToString(), TCPList.DNP_TCP_Slave.ToString(),TCPList.IEC_104_Master.ToString(),
                TCPList.IEC_104_Slave.ToString(),TCPList.IEC61850_Client.ToString(),TCPList.IEC61850_Server.ToString(),TCPList.Modbus_TCP_Master.ToString(),
                TCPList.Modbus_TCP_Slave.ToString()};
            for (int k = 0; k < TCPlist.Length; k++)
            {
                if (TCPlist[k].Contains(bufferObject.ProtocolType.ToString()))
                    isEthernetChannel = true;
            }
            // When a non-Ethernet channel is pasted, its port is replaced by the converter's
            // default COM port for that channel. Other matching parameters are re-applied where
            // they differ from the element's current value.
            if (bufferObject.ElementType == ElementType.Channel && isPasteOperation && !isEthernetChannel)
            {
                foreach (DictionaryEntry de in bufferObject.Parameters)
                {
                    if (loadedParameters.ContainsKey(de.Key))
                    {
                        Parameter paramConfigFile = (Parameter)de.Value; ;
                        Channel chnl = (Channel)bufferObject;
                        if (de.Key.ToString().ToUpper() == "PORT")
                        {
                            Parameter paramLoadedFile = (Parameter)loadedParameters[de.Key];
                            // The port is written into the loaded Parameter object too, so the
                            // entry in loadedParameters is changed as well as the element's own
                            // parameter.
                            paramLoadedFile.XmlInnerText = paramConfigFile.GetXmlValue(converterObj.GetDefaultComPort(chnl));
                            paramConfigFile.XmlInnerText = paramLoadedFile.XmlInnerText;
                            bufferObject.ModifyParameter(paramConfigFile, paramLoadedFile.XmlInnerText, out finalParamsToSend, EasyConnect.GlobalData.UpdateType.LOAD);
                        }
                        else
                        {
                            Parameter paramLoadedFile = (Parameter)loadedParameters[de.Key];
                            if (paramConfigFile.XmlInnerText != paramLoadedFile.XmlInnerText)
                            {
                                bufferObject.ModifyParameter(paramConfigFile, paramLoadedFile.XmlInnerText, out finalParamsToSend, EasyConnect.GlobalData.UpdateType.LOAD);
                            }
                        }
                    }
                }
            }
            if (bufferObject.ElementType == ElementType.Channel && bufferObject.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
            {
                if (bufferObject.Parameters.Contains("MAINIP") && bufferObject.Parameters.Contains("STANDBYIP"))
                {
                    Parameter paramConfigFile = (Parameter)bufferObject.Parameters["IP"];
                    if (!loadedParameters.Contains("MAINIP") || !loadedParameters.Contains("STANDBYIP"))
                    {
                        Parameter param_mainIP = (Parameter)bufferObject.Parameters["MAINIP"];
                        Parameter param_standbyIP = (Parameter)bufferObject.Parameters["STANDBYIP"];
                        // Both the XML text and the cell value of both parameters are set to the
                        // same address in one chained assignment.
                        param_standbyIP.XmlInnerText = param_mainIP.CellValue = param_standbyIP.CellValue = param_mainIP.XmlInnerText = "0.0.0.0";
                        bufferObject.ModifyParameter(param_mainIP, param_mainIP.XmlInnerText, out finalParamsToSend,
                                                       EasyConnect.GlobalData.UpdateType.LOAD);
                        bufferObject.ModifyParameter(param_standbyIP, param_standbyIP.XmlInnerText, out finalParamsToSend,
                                                        EasyConnect.GlobalData.UpdateType.LOAD);
                        MessageBox.Show(Resource.pleasechecktheintegratedipaddressesinhsbmaster + Resource.alsoverifythesubnetipaddressinipswitching, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            // Pasted Input and Output stations get the same port replacement as pasted channels,
            // but the default COM port is looked up for the station itself.
            if ((bufferObject.ElementType == ElementType.Input || bufferObject.ElementType == ElementType.Output) && isPasteOperation && !isEthernetChannel)
            {
                foreach (DictionaryEntry de in bufferObject.Parameters)
                {
                    if (loadedParameters.ContainsKey(de.Key))
                    {
                        Parameter paramConfigFile = (Parameter)de.Value; ;

                        if (de.Key.ToString().ToUpper() == "PORT")
                        {
                            Parameter paramLoadedFile = (Parameter)loadedParameters[de.Key];
                            paramLoadedFile.XmlInnerText = paramConfigFile.GetXmlValue(converterObj.GetDefaultComPort(bufferObject));
                            paramConfigFile.XmlInnerText = paramLoadedFile.XmlInnerText;
                            bufferObject.ModifyParameter(paramConfigFile, paramLoadedFile.XmlInnerText, out finalParamsToSend, EasyConnect.GlobalData.UpdateType.LOAD);
                        }
                        else
                        {
                            Parameter paramLoadedFile = (Parameter)loadedParameters[de.Key];
                            if (paramConfigFile.XmlInnerText != paramLoadedFile.XmlInnerText)
                            {
                                bufferObject.ModifyParameter(paramConfigFile, paramLoadedFile.XmlInnerText, out finalParamsToSend, EasyConnect.GlobalData.UpdateType.LOAD);
                            }
                        }
                    }
                }
            }
            // Mapping and MeterObj elements are not inserted into the device XML here.
            if (elementType != ElementType.Mapping && elementType != ElementType.MeterObj)
            {
                devXmlCtrlr.InsertToXML(parent, bufferObject);
                if (elementType == ElementType.Channel)
                {
                    // On these converter types, a channel's port parameter is re-sent after XML
                    // insertion. This goes through the controller-level ModifyParameter with
                    // MODIFY rather than LOAD. "PORT" is checked before "Port".
                    if (converterObj.converterType == ConverterList.SYNC3000S12R6 || converterObj.converterType == ConverterList.SYNC3000S12R4F1 || converterObj.converterType == ConverterList.SYNC3000S12R2F2 || converterObj.converterType == ConverterList.SYNC3000S12R4 || converterObj.converterType == ConverterList.SYNC3000S12R2 || converterObj.converterType == ConverterList.SYNC3000S12R6PDC || converterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway)
                    {
                        Parameter parameter = null;
                        if (bufferObject.Parameters.Contains("PORT"))
                            parameter = (Parameter)bufferObject.Parameters["PORT"];
                        else if (bufferObject.Parameters.Contains("Port"))
                            parameter = (Parameter)bufferObject.Parameters["Port"];
                        if (parameter != null)
                        {
                            finalParamsToSend = new List<Parameter>();
                            ModifyParameter(bufferObject.Elementkey, parameter, parameter.XmlInnerText, out finalParamsToSend, UpdateType.MODIFY);
                        }
                    }
                }
            }
            // Converters and test servers are always labelled by Name. Other elements use
            // displayName only when it is set and differs from Name.
            if (bufferObject.ElementType == ElementType.Converter || bufferObject.ElementType == ElementType.TestServer)
            {
                ti = new TreeItem(bufferObject.Name,
                               bufferObject.Elementkey, bufferObject.ElementType);
            }
            else
            {
                if (string.IsNullOrEmpty(bufferObject.displayName))
                {
                    ti = new TreeItem(bufferObject.Name,
                                   bufferObject.Elementkey, bufferObject.ElementType);
                }
                else if (bufferObject.displayName != bufferObject.Name)
                {
                    ti = new TreeItem(bufferObject.displayName,
                                    bufferObject.Elementkey, bufferObject.ElementType);
                }
                else
                {
                    ti = new TreeItem(bufferObject.Name,
                                    bufferObject.Elementkey, bufferObject.ElementType);
                }
            }
            // Only the types listed here get a tree node. Other types, such as triggers,
            // addresses, RCBs and points, are registered and inserted into XML but get no node
            // from this method.
            switch (elementType)
            {
                case ElementType.Converter:
                case ElementType.TestServer:
                case ElementType.ProtocolConfiguration:
                case ElementType.Settings:
                case ElementType.Diagnostics:
                case ElementType.Channel:
                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                case ElementType.Profile:
                case ElementType.Mapping:
                case ElementType.RChannel:
                case ElementType.TChannel:
                case ElementType.Input:
                case ElementType.Output:
                case ElementType.Server:
                case ElementType.Client:
                case ElementType.LanSettings:
                case ElementType.SerialPortSettings:
                case ElementType.Dialup:
                case ElementType.VPNServer:
                case ElementType.VPNClient:
                case ElementType.SNMP:
                case ElementType.RALBETOSettings:
                case ElementType.FRTUConfiguration:
                case ElementType.MRTUConfiguration:
                case ElementType.DialinOption:
                case ElementType.Network:
                case ElementType.NATTable:
                case ElementType.Globals:
                case ElementType.SpecialFunction:
                case ElementType.HMI:
                case ElementType.EventsAndAlarms:
                case ElementType.RFInterface:
                case ElementType.SerialPortS1:
                case ElementType.Tunnel:
                case ElementType.Registration:
                case ElementType.CellularDialUp:
                case ElementType.APPSettings:
                case ElementType.DataProfile:
                case ElementType.DEVSettings:
                case ElementType.RFSettings:
                case ElementType.SerialPort:
                case ElementType.PORTFORWARDTABLE:
                case ElementType.Logging:
                case ElementType.TimeSync:
                    // Master stations and profiles of the FRTU IO, MRTU IO, logic engine and
                    // global master protocols are returned without a tree node.
                    if ((bufferObject.ProtocolType == ProtocolList.getProtocol("FRTU_IO") ||
                        bufferObject.ProtocolType == ProtocolList.getProtocol("MRTU_IO") || bufferObject.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster") || bufferObject.ProtocolType == ProtocolList.getProtocol("GlobalMaster")) && (bufferObject.ElementType == ElementType.MasterStation || bufferObject.ElementType == ElementType.Profile))
                    {
                        return bufferObject;
                    }
                    else
                    {
                        // The node goes under the parent's key, so the parent's node must already
                        // be in the tree.
                        configurator.InsertTreeItem(parent.Elementkey, ti);
                    }
                    break;
            }
            // Returns the element even when no tree node was added, so callers can load its
            // children with it as parent.
            return bufferObject;
        }
    }
}
