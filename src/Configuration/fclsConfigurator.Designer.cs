using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.Configuration {
    partial class fclsConfigurator {

        public System.Windows.Forms.ContextMenuStrip getContextMenu(System.Windows.Forms.TreeNode selectedNode) {

            foreach (ToolStripMenuItem toolstripPrtclprobeConfig in menuFileTreeConfiguration.Items) {
                toolstripPrtclprobeConfig.Visible = false;
            }

            GlobalData.ElementType xType;
            string szKeyGenerator;
            int iCount;
            string szProtocol, szDeviceID;
            GlobalData.ConverterList deviceModel;
            List<EasyConnect.EasyConnectObjects.GenericObject> devices;
            int iFreeMemory;
            EasyConnect.EasyConnectObjects.Converters.Converter objConverter;
            int iValue;
            EasyConnect.EasyConnectObjects.Protocols.Channel channel;
            int chn;
            EasyConnect.EasyConnectObjects.Protocols.Station station;
            string szChannelKey;
            bool isConfigured = false;
            EasyConnect.EasyConnectObjects.Converters.Converter conv;
            if (selectedNode != null &&
                selectedNode.Tag != null &&
                !string.IsNullOrEmpty(selectedNode.Name)) {
                xType = (GlobalData.ElementType)Enum.Parse(typeof(GlobalData.ElementType), Convert.ToString(selectedNode.Tag));
                szKeyGenerator = selectedNode.Name;

                switch (xType) {

                    case GlobalData.ElementType.Configuration:
                        conMnuStrOpen.Visible = true;
                        conMnuStrNew.Visible = true;
                        conMnuStrSave.Visible = true;
                        break;

                    case GlobalData.ElementType.Devices:
                        conMnuStrImportDeviceConfigFile.Visible = true;
                        conMnuStrUploadDeviceConfigFile.Visible = true;
                        conMnuStrScanDevices.Visible = true;
                        conMnuStrAddConverter.Visible = true;
                        conMnuStrPaste.Visible = true;
                        if ((this.copyPressed == true) && (this.selectedFirstType == GlobalData.ElementType.Converter))
                            conMnuStrPaste.Enabled = true;
                        else
                            conMnuStrPaste.Enabled = false;
                        devices = configCtlr.GetAllDevices();
                        iCount = 0;
                        foreach (EasyConnect.EasyConnectObjects.GenericObject device in devices) {
                            // Check for RALBETO Support only for
                            // IEC-1107 Device
                            iFreeMemory = configCtlr.GetNoOfSameNodesConfigured(device.Elementkey, GlobalData.ProtocolList.getProtocol("IEC_1107_Master"));
                            iCount += iFreeMemory;
                        }

                        if (iCount >= 1) {
                            conMnuStrSendRalbeto.Visible = true;
                            conMnuStrChangeRALBETOAdmin.Visible = true;
                        }
                        break;

                    case GlobalData.ElementType.TestServer:
                        conMnuStrDelete.Visible = true;
                        this.conMnuStrExportVPNCerts.Visible = this.conMnuStrExportVPNCerts.Enabled = this.configCtlr.IsConfiguredInVpn(GlobalData.KeyGenerator.GetDeviceID(szKeyGenerator));
                        break;

                    case GlobalData.ElementType.Converter:
                        conMnuStrModifyConverter.Visible = (
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC4000KPDCX) &&
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC2101M1) &&//EC-2101_WOPA_support
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC2101M2) &&//EC-2101_WOPA_support
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC2101M6) &&//EC-2101_WOPA_support
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC2101M7) &&//EC-2101_WOPA_support
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC2111M2) &&//EC-2111 Support
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC2111M3) &&//EC-2111 Support
                          (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) != GlobalData.ConverterList.SYNC1911) &&
                          (GlobalData.KeyGenerator.GetElementType(szKeyGenerator) != GlobalData.ElementType.TestServer)    //Allow TestServer
                          );
                        conMnuStrSaveRevision.Visible = true;
                        conMnuStrLoadRevision.Visible = true;
                        conMnuStrDownload.Visible = true;
                        conMnuStrUpdateDevice.Visible = true;
                        conMnuStrDelete.Visible = true;
                        conMnuStrCopy.Visible = true;
                        this.conMnuStrExportVPNCerts.Visible = this.conMnuStrExportVPNCerts.Enabled = this.configCtlr.IsConfiguredInVpn(GlobalData.KeyGenerator.GetDeviceID(szKeyGenerator));

                        objConverter = (EasyConnect.EasyConnectObjects.Converters.Converter)this.configCtlr.GetObject(szKeyGenerator);
                        if (objConverter.ElementType != GlobalData.ElementType.TestServer) {
                            iCount = configCtlr.GetNoOfSameNodesConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("IEC_1107_Master"));
                            if (iCount >= 1) {
                                conMnuStrSendRalbeto.Visible = true;
                                conMnuStrChangeRALBETOAdmin.Visible = true;
                            }

                            if (GlobalData.ApplicationData.isAdvancedMode) {
                                conMnuStrImportDevLicnse.Visible = true;
                            }
                        }

                        if (objConverter.converterType == GlobalData.ConverterList.SYNC3000S12R6PDC ||
                        objConverter.converterType == GlobalData.ConverterList.SYNC3000S12R2F2 ||
                        objConverter.converterType == GlobalData.ConverterList.SYNC3000S12R6 ||
                        objConverter.converterType == GlobalData.ConverterList.SYNC4000CCG ||
                        objConverter.converterType == GlobalData.ConverterList.SYNC4000PDC ||
                        objConverter.converterType == GlobalData.ConverterList.SYNC4000Cloud) {

                            conMnuStrEventTemplate.Visible = true;
                        }

                        if (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) == GlobalData.ConverterList.SYNC1811) {
                            conMnuStrModifyConverter.Visible = false;
                            conMnuStrSaveRevision.Visible = false;
                            conMnuStrLoadRevision.Visible = false;
                            conMnuStrUpdateDevice.Visible = false;
                            conMnuStr1800LogSettings.Visible = true;
                        }

                        if (GlobalData.KeyGenerator.GetConverter(szKeyGenerator) == GlobalData.ConverterList.SYNC941 ||
                            GlobalData.KeyGenerator.GetConverter(szKeyGenerator) == GlobalData.ConverterList.SYNC943) {
                            conMnuStrModifyConverter.Visible = false;
                            conMnuStrSaveRevision.Visible = false;
                            conMnuStrLoadRevision.Visible = false;
                            conMnuStrUpdateDevice.Visible = true;
                            conMnuStrDownload.Visible = false;
                        }

                        break;

                    case GlobalData.ElementType.ProtocolConfiguration:
                        conMnuStrAddChannel.Visible = true;
                        conMnuStrExportDevConfigFile.Visible = true;
                        this.conMnuStrExportVariableList.Visible = this.conMnuStrExportVariableList.Enabled = true;
                        conMnuStrPaste.Visible = true;
                        if (((this.selectedFirstType == GlobalData.ElementType.Channel) && (this.copyPressed)) || (this.copyAllPressed)) conMnuStrPaste.Enabled = true;
                        else conMnuStrPaste.Enabled = false;


                        //Check for HSB Master
                        conMnuStrHSBMaster.Enabled = true;
                        iCount = configCtlr.GetNoOfSameChannelsConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("HSB_Master"));
                        if (iCount >= 1) {
                            conMnuStrHSBMaster.Enabled = false;
                        }

                        //Check for IO Board Master
                        conMnuStrIOBoardMaster.Enabled = true;
                        iCount = configCtlr.GetNoOfSameChannelsConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("IOBoard_Master"));
                        if (iCount >= 1) {
                            conMnuStrIOBoardMaster.Enabled = false;
                        }

                        //Check for File Transfer (IEC)
                        conMnuStrFileTransferServer.Enabled = true;
                        iCount = configCtlr.GetNoOfSameChannelsConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("FileTransfer_Slave"));
                        if (iCount >= 1) {
                            conMnuStrFileTransferServer.Enabled = false;
                        }

                        //Check for IEC 61850 Server
                        conMnuStrIEC61850Server.Enabled = true;
                        iCount = configCtlr.GetNoOfSameChannelsConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("IEC61850_Server"));
                        if (iCount >= 1) {
                            conMnuStrIEC61850Server.Enabled = false;
                        }

                        //Check for IEC 61850 Client
                        conMnuStrIEC61850Client.Enabled = true;
                        iCount = configCtlr.GetNoOfSameChannelsConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("IEC61850_Client"));
                        if (iCount >= 1) {
                            conMnuStrIEC61850Client.Enabled = false;
                        }

                        //Check for DLMS Slave
                        conMnuStrDLMSSlave.Enabled = true;
                        iCount = configCtlr.GetNoOfSameChannelsConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("DLMSSlave"));
                        if (iCount >= 1) {
                            conMnuStrDLMSSlave.Enabled = false;
                        }

                        conMnuStrDataConcentrator.Enabled = true;
                        iCount = configCtlr.GetNoOfIEC61850Configured(szKeyGenerator);
                        if (iCount >= 1) {
                            conMnuStrDataConcentrator.Enabled = false;
                        }

                        conMnuStrSNMPTCPSlave.Enabled = true;
                        iCount = configCtlr.GetNoOfSameChannelsConfigured(szKeyGenerator, GlobalData.ProtocolList.getProtocol("SNMPSlave"));
                        if (iCount >= 1) {
                            conMnuStrSNMPTCPSlave.Enabled = false;
                        }

                        //Export_TLS_Server_Certificate
                        this.conMnuStrExportTLSCertificate.Visible = this.configCtlr.getEncryptionChannels(szKeyGenerator);


                        break;

                    case GlobalData.ElementType.FRTUConfiguration:
                    case GlobalData.ElementType.MRTUConfiguration:
                        szDeviceID = GlobalData.KeyGenerator.GetDeviceID(szKeyGenerator);
                        deviceModel = configCtlr.GetDeviceModel(szDeviceID);
                        if (GlobalData.GenericFunctions.SupportDialup(deviceModel)) {
                            conMnuStrAddDialup.Visible = true;
                            conMnuStrAddDialup.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Dialup)));
                        }

                        conMnuStrAddSNMP.Visible = true;
                        conMnuStrAddSNMP.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SNMP)));

                        if (GlobalData.GenericFunctions.SupportHMI(deviceModel)) {
                            conMnuStrAddWebServer.Visible = true;
                            conMnuStrAddWebServer.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.HMI)));
                            conMnuStrPaste.Visible = true;
                            conMnuStrPaste.Enabled = false;
                            if (conMnuStrAddWebServer.Enabled)
                            {
                                if (this.selectedFirstType == GlobalData.ElementType.HMI && this.copyPressed) conMnuStrPaste.Enabled = true;
                                else conMnuStrPaste.Enabled = false;
                            }

                        }
                        break;

                    case GlobalData.ElementType.Channel:
                        szProtocol = GlobalData.KeyGenerator.GetProtocol(szKeyGenerator);
                        conMnuRename.Visible = true;
                        conMnuStrAddStation.Visible = true;
                        conMnuStrAddStation.Enabled = true;
                        conMnuStrDelete.Visible = true;
                        conMnuStrCopy.Visible = true;
                        conMnuStrPaste.Visible = true;
                        conMnuStrCopyAll.Visible = true;
                        if ((this.selectedFirstType == GlobalData.ElementType.MasterStation) || (this.selectedFirstType == GlobalData.ElementType.SlaveStation) || (this.copyAllPressed)) conMnuStrPaste.Enabled = true;
                        else conMnuStrPaste.Enabled = false;

                        //Check RChannel
                        iCount = configCtlr.GetNoOfSupportedChildCount(szProtocol, GlobalData.ElementType.RChannel);
                        if (iCount > 0) {
                            conMnuStrAddRChannel.Visible = true;
                            if (szProtocol == GlobalData.ProtocolList.getProtocol("Courier_Master") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("SEL_Master") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("SPA_Master") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("IEC_103_Master") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("Event_Logger_Master")) {
                                if (this.configCtlr.isChannelSerialIP(selectedNode.Parent.Name, szKeyGenerator)) {
                                    conMnuStrAddRChannel.Enabled = (((iCount - configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.RChannel)) > 0));
                                }
                                else {
                                    conMnuStrAddRChannel.Enabled = false;
                                }
                            } else {
                                conMnuStrAddRChannel.Enabled = (((iCount - configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.RChannel)) > 0));
                            }
                        }

                        iCount = configCtlr.GetNoOfSupportedChildCount(szProtocol, GlobalData.ElementType.TChannel);
                        if (iCount > 0) {
                            conMnuStrAddTChannel.Visible = true;
                            conMnuStrAddTChannel.Enabled = (((iCount - configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.TChannel)) > 0));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("Transparent_Peer")) {
                            conMnuStrAddStation.Visible = false;
                            conMnuStrAddInput.Visible = true;
                            conMnuStrAddOutput.Visible = true;
                            conMnuStrAddInput.Enabled = (configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.Input) == 0);
                            iCount = configCtlr.GetNoOfSupportedChildCount(szProtocol, GlobalData.ElementType.Output);
                            conMnuStrAddOutput.Enabled = (((iCount - configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.Output)) > 0));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("IEC61850_Client")) {
                            conMnuGOOSEPublisher.Visible = true;
                            conMnuGOOSEPublisher.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SlaveStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("IEC61850_Server")) {
                            conMnuGOOSESubscriber.Visible = true;
                            conMnuGOOSESubscriber.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.MasterStation)));

                            //ICD CID File
                            conMnuStrImportICDFile.Visible = true;
                            conMnuStrExportICDFile.Visible = true;
                            conMnuStrExportCIDFile.Visible = true;
                            conMnuStrExportIIDFile.Visible = true;
                            conMnuStrImportSCDFile.Visible = true;
                            conMnuStrImportCIDFile.Visible = true;
                            conMnuStrImportIIDFile.Visible = true;

                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("SNTP_Peer")) {
                            conMnuStrAddStation.Visible = false;
                            conMnuAddServer.Visible = true;
                            conMnuAddClient.Visible = true;
                            conMnuAddServer.Enabled = (configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.Server) == 0);
                            conMnuAddClient.Enabled = (configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.Client) == 0);
                        }

                        //ICCP
                        if (szProtocol == GlobalData.ProtocolList.getProtocol("ICCP_Peer")) {
                            conMnuStrAddStation.Visible = false;
                            conMnuStrGenerateNodes.Visible = true;
                            conMnuStrImportICCPCONFile.Visible = true;
                            conMnuStrImportOSICONFile.Visible = true;
                            conMnuStrExportICCPConfigFile.Visible = true;
                            conMnuStrExportICCPOSIFile.Visible = true;

                            conMnuStrGenerateNodes.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SlaveStation)));



                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("HSB_Master")) {
                            iCount = this.configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.MasterStation);
                            if (iCount >= 1) {
                                conMnuStrAddStation.Enabled = false;
                            }
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("FRTU_IO") ||
                            szProtocol == GlobalData.ProtocolList.getProtocol("MRTU_IO") ||
                            szProtocol == GlobalData.ProtocolList.getProtocol("LogicEngineMaster") ||
                            szProtocol == GlobalData.ProtocolList.getProtocol("GlobalMaster")) {
                            conMnuStrAddStation.Visible = false;
                            conMnuStrDelete.Visible = false;
                            conMnuStrCopy.Visible = false;
                            conMnuStrPaste.Visible = false;
                            conMnuStrCopyAll.Visible = false;
                            conMnuRename.Visible = false;
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("IOBoard_Master")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.MasterStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("FileTransfer_Slave")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SlaveStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("LogicInterface_Master")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.MasterStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("IEC61850_Server")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SlaveStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("SEL_Master")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.MasterStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("DLMSSlave")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SlaveStation)));
                        }
                        if (szProtocol == GlobalData.ProtocolList.getProtocol("SNMPSlave")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SlaveStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("C_37118_Slave")) {
                            conMnuStrAddStation.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SlaveStation)));
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("DLMSMaster")) {
                            conMnuStrAddStation.Enabled = (configCtlr.GetNextStationNumber(szKeyGenerator) <= 999);
                        }


                        //Transparent_config
                        if ((szProtocol == GlobalData.ProtocolList.getProtocol("DNP_TCP_Master")) ||
                            (szProtocol == GlobalData.ProtocolList.getProtocol("DNP_TCP_Slave")) ||
                            (szProtocol == GlobalData.ProtocolList.getProtocol("IEC_104_Master")) ||
                            (szProtocol == GlobalData.ProtocolList.getProtocol("IEC_104_Slave")) ||
                            (szProtocol == GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master")) ||
                            (szProtocol == GlobalData.ProtocolList.getProtocol("Modbus_TCP_Slave"))) {
                            this.conMnuStrModifyTLSSettings.Visible = true;
                            iValue = ((EasyConnect.EasyConnectObjects.Protocols.Channel)(this.configCtlr.GetObject(szKeyGenerator))).ChannelNo;

                            channel = (EasyConnect.EasyConnectObjects.Protocols.Channel)this.configCtlr.GetObject(szKeyGenerator);
                            this.conMnuStrModifyTLSSettings.Enabled = this.configCtlr.isModifyTLS(channel, null, xType);
                        }

                        //Satec_Master_config
                        if (szProtocol == GlobalData.ProtocolList.getProtocol("Satec_Modbus_Master")) {
                            conMnuStrPaste.Enabled = false;
                            iCount = this.configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.MasterStation);
                            if (iCount > 0) {
                                conMnuStrAddStation.Enabled = false;
                            }
                        }

                        if ((((EasyConnect.EasyConnectObjects.Parameter)((EasyConnect.EasyConnectObjects.Protocols.Channel)(this.configCtlr.GetObject(szKeyGenerator))).Parameters["PID"]).XmlInnerText == "53") &&
                            (GlobalData.ProtocolList.getProtocolType(szProtocol) == GlobalData.ChannelType.Peer)) {
                                conMnuStrAddStation.Visible = false;
                                conMnuAddServer.Visible = true;
                                conMnuAddClient.Visible = true;
                                conMnuAddServer.Enabled = (configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.Server) == 0);
                                conMnuAddClient.Enabled = (configCtlr.GetNoOfChildElements(szKeyGenerator, GlobalData.ElementType.Client) == 0);
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("DLMS_API") || szProtocol == GlobalData.ProtocolList.getProtocol("DLMS_TUNNEL")) {
                            if (szProtocol == GlobalData.ProtocolList.getProtocol("DLMS_API"))
                                conMnuStrAddDataProfile.Visible = true;
                            conMnuStrCopyAll.Visible = false;
                            conMnuRename.Visible = false;
                            conMnuStrAddStation.Visible = false;
                            conMnuStrDelete.Visible = true;
                            conMnuStrCopy.Visible = false;
                            conMnuStrPaste.Visible = false;
                        }

                        break;

                    case GlobalData.ElementType.RChannel:
                    case GlobalData.ElementType.TChannel:
                        conMnuStrDelete.Visible = true;
                        conMnuRename.Visible = false;
                        break;

                    case GlobalData.ElementType.Input:
                    case GlobalData.ElementType.Output:
                    case GlobalData.ElementType.Server:
                    case GlobalData.ElementType.Client:
                        if (xType == GlobalData.ElementType.Client) {
                        conMnuStrAddProfile.Visible = true;
                        }
                        conMnuStrDelete.Visible = true;
                        conMnuRename.Visible = true;
                        break;

                    case GlobalData.ElementType.MasterStation:
                    case GlobalData.ElementType.SlaveStation:
                        conMnuRename.Visible = true;
                        szProtocol = GlobalData.KeyGenerator.GetProtocol(szKeyGenerator);
                        if (xType == GlobalData.ElementType.MasterStation || xType == GlobalData.ElementType.SlaveStation) {
                            //Transparent_config
                            if ((szProtocol == GlobalData.ProtocolList.getProtocol("DNP_TCP_Master")) ||
                                (szProtocol == GlobalData.ProtocolList.getProtocol("DNP_TCP_Slave")) ||
                                (szProtocol == GlobalData.ProtocolList.getProtocol("IEC_104_Master")) ||
                                (szProtocol == GlobalData.ProtocolList.getProtocol("IEC_104_Slave")) ||
                                (szProtocol == GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master")) ||
                                (szProtocol == GlobalData.ProtocolList.getProtocol("Modbus_TCP_Slave"))) {
                                this.conMnuStrModifyTLSSettings.Visible = true;
                                chn = (int)((EasyConnect.EasyConnectObjects.Protocols.Station)(this.configCtlr.GetObject(szKeyGenerator))).StationNo;

                                station = (EasyConnect.EasyConnectObjects.Protocols.Station)this.configCtlr.GetObject(szKeyGenerator);
                                this.conMnuStrModifyTLSSettings.Enabled = this.configCtlr.isModifyTLS(null, station, xType);
                            }

                        }

                        conMnuStrAddProfile.Visible = true;
                        conMnuStrAddProfile.Enabled = !configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Profile);
                        conMnuStrDelete.Visible = true;
                        conMnuStrCopy.Visible = true;
                        if ((szProtocol == GlobalData.ProtocolList.getProtocol("C_37118_Master")) || (szProtocol == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))) {
                            conMnuStrImportProfile.Visible = false;
                        } else {
                            conMnuStrImportProfile.Visible = true;
                            conMnuStrImportProfile.Enabled = (conMnuStrAddProfile.Enabled && (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Mapping))));
                        }

                        conMnuStrRetrieve.Visible = (szProtocol == GlobalData.ProtocolList.getProtocol("C_37118_Master"));
                        //ICD CID File
                        conMnuStrImportICDFile.Visible =
                        conMnuStrExportICDFile.Visible =
                        conMnuStrImportSCDFile.Visible =
                        conMnuStrImportCIDFile.Visible =
                        conMnuStrImportIIDFile.Visible = (szProtocol == GlobalData.ProtocolList.getProtocol("IEC61850_Client") && xType == GlobalData.ElementType.MasterStation);

                        //ICCP
                        if (szProtocol == GlobalData.ProtocolList.getProtocol("ICCP_Peer")) {
                            conMnuStrCopy.Visible = false;
                            conMnuStrDelete.Visible = false;
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("SEL_Master")) {
                            conMnuStrRetrieveSELFile.Visible = true;
                            conMnuStrImportSELFile.Visible = true;
                            conMnuStrImportSELFile.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Profile)));
                            conMnuStrExportSELFile.Visible = true;
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("FRTU_IO") ||
                            szProtocol == GlobalData.ProtocolList.getProtocol("MRTU_IO")) {
                            conMnuStrDelete.Visible = false;
                            conMnuStrAddProfile.Visible = false;
                            conMnuStrImportProfile.Visible = false;
                        }

                        if (xType == GlobalData.ElementType.SlaveStation) {
                            if (szProtocol == GlobalData.ProtocolList.getProtocol("NMEA0183_Slave") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("RALBETO_Slave") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("IEC61850_Client") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("FileTransfer_Slave") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("FileTransfer_Master") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("C_37118_Slave") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("DLMSSlave") ||
                                szProtocol == GlobalData.ProtocolList.getProtocol("SNMPSlave")) {
                                conMnuStrAddProfile.Visible = false;
                                conMnuStrImportProfile.Visible = false;
                                conMnuStrCopy.Visible = false;
                            } else {
                                station = (EasyConnect.EasyConnectObjects.Protocols.Station)(this.configCtlr.GetObject(szKeyGenerator));
                                this.conMnuStrSlaveMapping.Visible = this.conMnuStrSlaveMapping.Enabled = true;
                                if (station.isSlaveMappingEnabled == true) {
                                    conMnuStrSlaveMapping.Checked = true;
                                } else {
                                    conMnuStrSlaveMapping.Checked = false;
                                }
                                if (conMnuStrSlaveMapping.Checked == true && !configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Profile)) {
                                    conMnuStrAddProfile.Enabled = station.isSlaveMappingEnabled;
                                }
                                if (conMnuStrSlaveMapping.Checked == false && !configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Profile)) {
                                    conMnuStrAddProfile.Enabled = station.isSlaveMappingEnabled;
                                    conMnuStrImportProfile.Enabled = station.isSlaveMappingEnabled;
                                }
                            }
                            conMnuStrCopy.Visible = false;
                        }
                        break;

                    case GlobalData.ElementType.Profile:
                        szProtocol = GlobalData.KeyGenerator.GetProtocol(szKeyGenerator);
                        conMnuStrAddPoints.Visible = true;
                        conMnuStrDelete.Visible = true;
                        conMnuStrAutoMap.Visible = true;
                        conMnuStrExportProfile.Visible = true;
                        conMnuStrExportExcel.Visible = isExcelSupportingEnabled(szProtocol);
                        conMnuStrImportExcel.Visible = isExcelSupportingEnabled(szProtocol);
                        szChannelKey = selectedNode.Parent.Name;
                        if (szProtocol == GlobalData.ProtocolList.getProtocol("Event_Logger_Master")) {
                            conMnuStrAddPoints.Visible = false;
                        }
                        if (szProtocol == GlobalData.ProtocolList.getProtocol("HSB_Master") ||
                            szProtocol == GlobalData.ProtocolList.getProtocol("LogicInterface_Master") ||
                            szProtocol == GlobalData.ProtocolList.getProtocol("IEC_1107_Master") ||
                           GlobalData.KeyGenerator.GetElementType(szChannelKey) == GlobalData.ElementType.SlaveStation) conMnuStrAutoMap.Visible = false;
                        if (szProtocol == GlobalData.ProtocolList.getProtocol("C_37118_Master") || szProtocol == GlobalData.ProtocolList.getProtocol("LogicInterface_Master")) {
                            conMnuStrExportProfile.Visible = false;
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("FRTU_IO")) {
                            conMnuStrDelete.Visible = false;
                            conMnuStrExportProfile.Visible = false;
                            conMnuStrAddPoints.Visible = false;
                            conMnuStrAutoMap.Visible = false;
                        }

                        if (szProtocol == GlobalData.ProtocolList.getProtocol("Satec_Modbus_Master")) {
                            conMnuStrAddPoints.Enabled = false;
                        } else {
                            conMnuStrAddPoints.Enabled = true;
                        }
                        break;

                    case GlobalData.ElementType.Mapping:
                        conMnuStrDelete.Visible = true;
                        break;

                    case GlobalData.ElementType.LanSettings:
                        conMnuStrEditLanSettings.Visible = true;
                        szDeviceID = GlobalData.KeyGenerator.GetDeviceID(szKeyGenerator);
                        isConfigured = this.configCtlr.isLanInterfacesExists(szDeviceID);
                        conMnuStrEditLanSettings.Enabled = isConfigured;

                        // showing the synchronize devcie option for software defined device option
                        conMnuStrConfigureLanSettings.Visible = true;
                        break;

                    case GlobalData.ElementType.Settings:
                        szDeviceID = GlobalData.KeyGenerator.GetDeviceID(szKeyGenerator);
                        deviceModel = configCtlr.GetDeviceModel(szDeviceID);
                        if (GlobalData.GenericFunctions.SupportDialup(deviceModel)) {
                            conMnuStrAddDialup.Visible = true;
                            conMnuStrAddDialup.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Dialup)));
                            conMnuStrAddDialin.Visible = true;
                            conMnuStrAddDialin.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.DialinOption)));
                        }

                        if (deviceModel != GlobalData.ConverterList.SYNC1811) {
                            conMnuStrAddSNMP.Visible = true;
                            conMnuStrAddSNMP.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.SNMP)));

                            conMnuStrAddRALBETOSettings.Visible = true;
                            conMnuStrAddRALBETOSettings.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.RALBETOSettings)));
                            conMnuStrAddLogging.Visible = true;
                            conMnuStrAddLogging.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.Logging)));
                        }

                        if (GlobalData.GenericFunctions.SupportHMI(deviceModel)) {
                            conMnuStrAddWebServer.Visible = true;
                            conMnuStrAddWebServer.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.HMI)));
                            conMnuStrPaste.Visible = true;
                            conMnuStrPaste.Enabled = false;
                            if (conMnuStrAddWebServer.Enabled)
                            {
                                if (this.selectedFirstType == GlobalData.ElementType.HMI && this.copyPressed) conMnuStrPaste.Enabled = true;
                                else conMnuStrPaste.Enabled = false;
                            }
                            
                        }
                        break;

                    case GlobalData.ElementType.Dialup:
                        conMnuStrDelete.Visible = true;
                        conMnuStrLocateScripts.Visible = true;
                        break;

                    case GlobalData.ElementType.DialinOption:
                        conMnuStrDelete.Visible = true;
                        conMnuStrLocateDialInScripts.Visible = true;
                        break;

                    case GlobalData.ElementType.SNMP:
                        conMnuStrDelete.Visible = true;
                        break;

                    case GlobalData.ElementType.RALBETOSettings:
                        conMnuStrDelete.Visible = true;
                        break;

                    case GlobalData.ElementType.Network:
                        szDeviceID = GlobalData.KeyGenerator.GetDeviceID(szKeyGenerator);
                        if (GlobalData.GenericFunctions.SupportNATPolicies(configCtlr.GetConverterObj(szDeviceID).converterType)) {
                            conMnuStrAddNAT.Visible = true;
                            conMnuStrAddNAT.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.NATTable)));
                        } else {
                            conMnuStrAddNAT.Visible = false;
                        }
                        break;


                    case GlobalData.ElementType.NATTable:
                        conMnuStrDelete.Visible = true;
                        break;

                    case GlobalData.ElementType.NetworkDesign:
                        conMnuStrAddVPN.Visible = true;
                        conMnuStrAddVPN.Enabled = (!(configCtlr.IsChildExists(szKeyGenerator, GlobalData.ElementType.VPNDesign)));
                        break;
                    case GlobalData.ElementType.VPNDesign:
                        conMnuStrDownload.Visible = true;
                        conMnuStrEdit.Visible = true;
                        conMnuStrExportECCert.Visible = true;
                        conMnuStrDelete.Visible = true;
                        break;

                    case GlobalData.ElementType.Globals:
                        szDeviceID = GlobalData.KeyGenerator.GetDeviceID(szKeyGenerator);
                        conv = configCtlr.GetConverterObj(szDeviceID);
                        if (conv.getLogicEnabledChannelList().Count == 0) {
                        }
                        break;
                    case GlobalData.ElementType.HMI:
                        conMnuStrAddDiagram.Visible = true;
                        conMnuStrAddDiagram.Enabled = true;
                        conMnuStrSetPrefernce.Visible = true;
                        conMnuStrSetPrefernce.Enabled = true;
                        conMnuStrDelete.Visible = true;
                        conMnuStrDelete.Enabled = true;
                        this.conMnuStrCopy.Visible = this.conMnuStrCopy.Enabled = true;
                        this.conMnuStrPaste.Visible = true;
                        if (this.selectedFirstType == GlobalData.ElementType.HMIPage && this.copyPressed) conMnuStrPaste.Enabled = true;
                        else conMnuStrPaste.Enabled = false;
                        break;
                    case GlobalData.ElementType.EventsAndAlarms:
                        break;
                    case GlobalData.ElementType.HMIPage:
                        conMnuStrEdit.Enabled = true;
                        conMnuStrEdit.Visible = true;
                        conMnuStrCopy.Enabled = true;
                        conMnuStrCopy.Visible = true;
                        conMnuStrDelete.Enabled = true;
                        conMnuStrDelete.Visible = true;
                        break;

                    case GlobalData.ElementType.VPNServer:
                    case GlobalData.ElementType.VPNClient:
                        conMnuStrImportVPNCerts.Enabled = true;
                        conMnuStrImportVPNCerts.Visible = true;
                        break;
                    case GlobalData.ElementType.APPSettings:
                        conMnuStrExportDevConfigFile.Visible = true;
                        break;
                    case GlobalData.ElementType.DataProfile:
                        conMnuStrDelete.Visible = true;
                        conMnuStrGenerateFile.Visible = false;
                        conMnuStrCopyAll.Visible = false;
                        break;

                }
            }
            return menuFileTreeConfiguration;
        }
    }
}
