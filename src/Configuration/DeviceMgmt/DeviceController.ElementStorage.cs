/*
 * Saves, modifies, imports and exports the configuration elements of one device for the
 * DeviceController. Most methods turn an element key into an object through the shared htObjects
 * table, then hand the work to devXmlCtrlr for the device XML or to protocolConfigCtrlr for
 * protocol files. Saving first dispatches on element type to the element's own Save. It then
 * either registers the new object in htObjects and inserts it into the XML under its parent, or
 * updates its existing XML entry. Channel import sets the shared isPasteOperation and
 * isComAvailable flags, and callers read the second back through getComAvailable. Other helpers
 * write tag and peer-node data, count encrypted channels and stations, and look for rows already
 * used in logic expressions.
 */
#region NAMESPACES

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.LogManagament;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.DBManagement.SettingsDBMgmt;


using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings;
#endregion

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        #region DEVICE STORAGE
        /// <summary>
        /// Persists one element in three steps: the type-specific Save, then the hashtable, then
        /// the XML. Cases that return skip the hashtable and XML updates entirely. Cases that break
        /// without calling a Save (LanSettings, LanIterface, NodeData, Teaming, EVENTCONFIGRTN,
        /// SecureAuthentication, ZLOOP) still reach the hashtable and XML update below. Unlisted
        /// types return at default.
        /// </summary>
        public void SaveElement(GenericObject parent, GenericObject genObj, bool isModify)
        {
            int addrNumber;
            int funcNumber;

            switch (genObj.ElementType)
            {
                    //Device Settings
                case ElementType.LanSettings:
                    break;
                case ElementType.LanIterface:
                    break;

                //Create device profile
                case ElementType.Trigger:
                    ((Trigger)genObj).Save(parent, isModify);
                    break;
                case ElementType.TriggerAction:
                    ((TriggerAction)genObj).Save(parent, isModify);
                    break;
                case ElementType.RCB:
                    ((ReportControlBlock)genObj).Save(parent, isModify);
                    break;
                case ElementType.GCB:
                    ((GCB)genObj).Save(parent, isModify);
                    break;
                case ElementType.PublisherGCB:
                    return;
                case ElementType.RChannel:
                    return;

                case ElementType.TChannel:
                    return;
                case ElementType.Input:
                    return;
                case ElementType.Output:
                    return;
                case ElementType.Address:
                    // The parent must be a Station, because the new address takes the station's
                    // next free address number before it is saved.
                    addrNumber = ((Station)parent).GetNextAddressNumber();
                    ((Address)genObj).Save(parent, addrNumber, isModify);
                    break;
                case ElementType.NodeData:

                    break;
                case ElementType.Server:
                    return;
                case ElementType.Client:
                    return;
                case ElementType.Recipient:
                    ((Recipient)genObj).Save(parent, isModify);
                    break;
                case ElementType.FHTAG:
                    ((IEC61850ClientFileTransfer)genObj).Save(parent, isModify);
                    break;
                case ElementType.Schedule:
                    ((Schedule)genObj).Save(parent, isModify);
                    break;
                case ElementType.Transfer:
                    ((Task)genObj).Save(parent, isModify);
                    break;
                case ElementType.UserList:
                    ((FileTransferServerUserList)genObj).Save(parent, isModify);
                    break;
                case ElementType.Folder:
                    ((FileTransferServerFolder)genObj).Save(parent, isModify);
                    break;
                case ElementType.Teaming:
                    break;
                case ElementType.Association:
                    ((DLMSSlaveAssociation)genObj).Save(parent, isModify);
                    break;
                case ElementType.Object:
                    ((DLMSSlaveObjects)genObj).Save(parent, isModify);
                    break;
                case ElementType.CaptureObject:
                    ((DLMSSlaveCaptureObjects)genObj).Save(parent, isModify);
                    break;
                case ElementType.Sap:
                    ((DLMSSlaveSAPList)genObj).Save(parent, isModify);
                    break;
                case ElementType.EVENTCONFIGRTN:
                    break;
                case ElementType.SecureAuthentication:
                    break;
                // Dataset and MasterDataSet are both saved through DataSetCollection.
                case ElementType.Dataset:
                    ((DataSetCollection)genObj).Save(parent, isModify);
                    break;
                case ElementType.MasterDataSet:
                    ((DataSetCollection)genObj).Save(parent, isModify);
                    break;
                case ElementType.SecureAuthenticationUser:
                    ((SecureAuthUser)genObj).Save(parent, isModify);
                    break;
                case ElementType.ZLOOP:
                    break;
                case ElementType.PDCEvent:
                    ((PDCEvents)genObj).Save(parent, isModify);
                    break;
                case ElementType.SFunctions:
                    funcNumber = 0;
                    // A FunctionNumber of 0 means no number is assigned yet, so the next free
                    // number is taken from the parent, which must be a Row. For example, a new
                    // function with FunctionNumber 0 under a row whose next number is 3 is saved
                    // as 3. A non-zero number is kept as it is.
                    if (((SpecialFunction)genObj).FunctionNumber == 0)
                    {
                        funcNumber = ((Row)parent).GetNextFunctionNumber();
                    }
                    else
                    {
                        funcNumber = ((SpecialFunction)genObj).FunctionNumber;
                    }
                    ((SpecialFunction)genObj).Save(parent, funcNumber, isModify);
                    // A modified special function is also registered in htObjects if it is not
                    // there yet. The insert branch below only does that when isModify is false.
                    if (isModify)
                    {
                        if (!htObjects.ContainsKey(genObj.Elementkey))
                        {
                            htObjects.Add(genObj.Elementkey, genObj);
                        }
                    }
                    break;

                default:
                    return;
            }


            //After successfull saving of data into datamap, the hashtable containers are updated in the application window.
            if (!isModify)
            {
                // For C37.118 master elements, registration checks for an existing key first.
                // Every other protocol adds the key to htObjects with no such check before
                // inserting the element into the XML under its parent.
                if (genObj.ProtocolType == ProtocolList.getProtocol("C_37118_Master"))
                {
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                    {
                        htObjects.Add(genObj.Elementkey, genObj);
                    }
                    devXmlCtrlr.InsertToXML(parent, genObj);
                }
                else
                {
                    htObjects.Add(genObj.Elementkey, genObj);
                    devXmlCtrlr.InsertToXML(parent, genObj);
                }
                
 
            }
            else
            {
                // On modify, only the element's existing XML entry is updated; htObjects is left
                // as it is.
                devXmlCtrlr.ModifyElement(genObj);
            }

        }

        /// <summary>
        /// Only GCB elements are handled. A GCB is re-saved under its own Parent as a modification,
        /// and its XML entry is then updated using the previous value. Every other type returns
        /// without touching the XML.
        /// </summary>
        public void ModifyElement(GenericObject genObj, String oldValue)
        {
            switch (genObj.ElementType)
            {


                case ElementType.GCB:
                    ((GCB)genObj).Save(genObj.Parent, true);
                    break;

                default:
                    return;
            }

            devXmlCtrlr.ModifyElement(genObj, oldValue);
        }

        public void ExportProfile(String profileKey, string fileName)
        {
            // profileKey has to name an object whose Parent is a Station, for example a profile
            // row. The whole parent station is exported, not just that object.
            GenericObject row = htObjects[profileKey];
            Station station = (Station)row.Parent;
            devXmlCtrlr.ExportProfile(station, fileName);
           
         
        }

        public void ImportProfile(String stationKey, string fileName)
        {
            Station station = (Station)htObjects[stationKey];
            devXmlCtrlr.ImportProfile(station, fileName);
         
        }

        /// <summary>
        /// The object under stationKey must be a Channel; anything else makes the cast throw.
        /// </summary>
        public void ExportChannelFile(String stationKey, string fileName)
        {
            Channel channel = (Channel)htObjects[stationKey];
            devXmlCtrlr.ExportChannelFile(channel, fileName);
           
          
        }

        /// <summary>
        /// Imports a channel from an already loaded XML document into the station found under
        /// stationKey. The import runs if the protocol is a TCP type or if the station's protocol
        /// accepts Channel children. Otherwise isComAvailable ends up false, and callers read it
        /// through getComAvailable.
        /// </summary>
        public void ImportChannelFile(String stationKey, System.Xml.XmlDocument tempXMLDoc, 
            GenericObject channel,string protocolFile)
        {
            Channel import_channel = (Channel)channel;
            // Both flags are shared fields. isComAvailable starts as true here and is cleared only
            // when the channel cannot be added.
            isPasteOperation = true;
            isComAvailable = true;

            GenericObject station = htObjects[stationKey];

            string[] tcpProtocols1 =
            {
                TCPList.Altus_Modbus_TCP_Master.ToString(),
                TCPList.DNP_TCP_Master.ToString(),
                TCPList.DNP_TCP_Slave.ToString(),
                TCPList.IEC_104_Master.ToString(),
                TCPList.IEC_104_Slave.ToString(),
                TCPList.IEC61850_Client.ToString(),
                TCPList.IEC61850_Server.ToString(),
                TCPList.Modbus_TCP_Master.ToString(),
                TCPList.Modbus_TCP_Slave.ToString(),
                TCPList.C_37118_Master.ToString(),
                TCPList.C_37118_Slave.ToString()
            };

            // This is a substring test, so the channel's protocol name only has to appear inside
            // one of the TCP names. For example, "IEC_104_Master" matches its own entry. The loop
            // only ever sets isTCPChannel to true.
            for (int i = 0; i < tcpProtocols1.Length; i++)
            {
                if (tcpProtocols1[i].Contains(channel.ProtocolType.ToString()))
                    isTCPChannel = true;
            }

            if (isTCPChannel)
            {
                devXmlCtrlr.ImportChannelFile(import_channel, tempXMLDoc, station,protocolFile);
                // After an Event_Logger_Master import, the event logger window tag is switched on.
                // The channel's grandparent is then rewritten in the XML so that it reflects the
                // change.
                if (channel.ProtocolType == ProtocolList.getProtocol("Event_Logger_Master"))
                {
                    converterObj.HandleEventLoggerWindowTag(true);
                    GenericObject obj = (GenericObject)channel.Parent.Parent;
                    devXmlCtrlr.ModifyElement(obj);
                }
            }
            else if (converterObj.CanAddChildElement(station.ProtocolType, ElementType.Channel))
            {
                devXmlCtrlr.ImportChannelFile(import_channel, tempXMLDoc, station,protocolFile);
                if (channel.ProtocolType == ProtocolList.getProtocol("Event_Logger_Master"))
                {
                    converterObj.HandleEventLoggerWindowTag(true);
                    GenericObject obj = (GenericObject)channel.Parent.Parent;
                    devXmlCtrlr.ModifyElement(obj);
                }
       
            }
            else
            {
                isComAvailable = false;
                
            }
        }

        public bool getComAvailable()
        {
            return isComAvailable;
        }

        public void setComAvailable(bool set)
        {
            isComAvailable = set;
        }

        public void ExportNodeData(String stationKey, string fileName)
        {
            Station station = (Station)htObjects[stationKey];
            devXmlCtrlr.ExportNodeData(station, fileName);
           
            
        }

        /// <summary>
        /// Both arguments are passed by reference, so the caller receives the copy-paste mapping
        /// results gathered by devXmlCtrlr.
        /// </summary>
        public void getMappingLogData(ref bool copyAllmappedRows, ref List<MappingCopyPasteLog> report)
        {
            devXmlCtrlr.getMappingLogData(ref copyAllmappedRows, ref report);
        }

        /// <summary>
        /// parentNode must be the target Channel and station1 its Station. The protocol type used
        /// for the import comes from the channel, not from the station.
        /// </summary>
        public void ImportNodeData(GenericObject parentNode, System.Xml.XmlDocument tempXMLDoc,
            GenericObject station1,string protocolFile)
        {
            Station station = (Station)station1;
            Channel channel = (Channel)parentNode;
            string protocolType = parentNode.ProtocolType;

             devXmlCtrlr.ImportNodeData(channel, tempXMLDoc,
                station, protocolType,protocolFile);
        }

        /// <summary>
        /// Only acts when elementKey names a Channel. The channel found under the key is passed as
        /// the initial channel and the channel argument as the current one, and the current
        /// channel's protocol drives the import. Keys of any other type do nothing.
        /// </summary>
        public void ImportAllChild(String elementKey, System.Xml.XmlDocument tempXMLDoc,
            GenericObject channel,string protocolFile)
        {
            ElementType elementType = KeyGenerator.GetElementType(elementKey);
            GenericObject parent = GetObject(elementKey);

            if (elementType == ElementType.Channel)
            {
                Channel channelInitial = (Channel)parent;
                Channel channelCurrent = (Channel)channel;
                string protocolType = channelCurrent.ProtocolType;

                 devXmlCtrlr.importAllNodeData(channelCurrent, channelInitial, tempXMLDoc,
                    protocolType,protocolFile);
            }
        }


        /******************************************************************\
       * 
       * PROTOCOL SPECIFIC ACTIONS
       * 
       * * This area handles all the protocol specific actions such as
       * retrieve profile, import and export.
       * 
      \******************************************************************/

        #region PROTOCOL SPECIFIC ACTIONS

        public void RetrieveProfile(String elementKey)
        {
            // Each protocol-specific action below looks up the station by key in htObjects and
            // hands it to protocolConfigCtrlr.
            GenericObject station = htObjects[elementKey];
            protocolConfigCtrlr.RetrieveProfile(station);
          
        }

        public void ImportFile(String elementKey, FileType fileType)
        {
            GenericObject station = htObjects[elementKey];
            protocolConfigCtrlr.ImportFile(station, fileType);
          
        }

        public void ImportFiles(String elementKey, List<FileType> fileTypeList)
        {
            GenericObject station = htObjects[elementKey];
            protocolConfigCtrlr.ImportFiles(station, fileTypeList);
           
        }

        public void ExportFile(String elementKey, FileType fileType)
        {
            GenericObject station = htObjects[elementKey];
            protocolConfigCtrlr.ExportFile(station, fileType);
            
        }

       

        public void ShowDiagnosticsForm()
        {
        }

        public void ImportscdFile_DC(String elementKey, FileType fileType, String scdName)
        {
            GenericObject station = htObjects[elementKey];
            protocolConfigCtrlr.importscdFile_DC(station, fileType, scdName);
        }

        public void Select_ied(String elementKey, String Iedname, Hashtable param)
        {
            GenericObject station = htObjects[elementKey];
            protocolConfigCtrlr.Select_Iedname(station, Iedname, param);
        }


        /// <summary>
        /// Only valid for IEC 61850 client stations, because the cast fails for any other type.
        /// Returns the station's stored SCL file path.
        /// </summary>
        public string GetSCDfileLocation(string elementKey)
        {
            GenericObject station = htObjects[elementKey];
            return ((IEC61850ClientStation)station).SclFile;

        }

        internal bool Communicate(ButtonID buttonID)
        {
            return false;
        }

        #endregion

        /******************************************************************\
       * 
       * TAGS MANIPULATION AND GENERATION.
       * 
      \******************************************************************/

        #region TAGS MANIPULATION AND GENERATION

        public void CreateIEDMMSTagFile(string srcIcdFile)
        {

            // Loads the ICD file as XML, collects every MMS tag string from it and writes them
            // line by line into a .cfg file. For example, C:\x\ied.icd produces C:\x\ied.cfg next
            // to the source file.
            XmlDocument icdDoc = new XmlDocument();
            icdDoc.Load(srcIcdFile);

            IEDMMSTags iedMmsTagObj = new IEDMMSTags(icdDoc, "$", "        ");
            StringCollection ss = iedMmsTagObj.GetAllMMSTags();
            string cfgName = Path.GetDirectoryName(srcIcdFile) + "\\" + Path.GetFileNameWithoutExtension(srcIcdFile) + ".cfg";

            // File.CreateText overwrites any existing .cfg file with the same name.
            StreamWriter fileObj = File.CreateText(cfgName);
            // The first line records the source ICD path, followed by a fixed comment banner in
            // which every line starts with "#".
            fileObj.WriteLine("#" + srcIcdFile);
            fileObj.WriteLine("#####################################################################################");
            fileObj.WriteLine("#                                                                                   #");
            fileObj.WriteLine("#                                DATAMAP.CFG                                        #");
            fileObj.WriteLine("#                       EASYCONNECT CONFIGURATION TOOL                              #");
            fileObj.WriteLine("#                             (www.obmelin.com)                                   #");
            fileObj.WriteLine("#                                                                                   #");
            // The timestamp uses "hh", a 12-hour clock with no AM/PM marker.
            fileObj.WriteLine("#\t         DATAMAP GENERATION <=> " + DateTime.Now.ToString("dd-MM-yyyy") + " ** " + DateTime.Now.ToString("hh:mm:ss") + "                      #");
            fileObj.WriteLine("#                                                                                   #");
            fileObj.WriteLine("#####################################################################################");

            // Each tag goes on its own line after the header, in the order GetAllMMSTags returns
            // them.
            foreach (string c in ss)
            {
                fileObj.WriteLine(c);

            }
            fileObj.Close();
        }

        /// <summary>
        /// The object under channelKey must be a Channel. For each peer node that
        /// protocolConfigCtrlr generates, four things happen in order: the node is inserted into
        /// the XML under the channel, registered in htObjects, added to the tree under the channel,
        /// and logged as an event.
        /// </summary>
        public void GenerateICCPPeerNodes(String channelKey)
        {
            Channel channel = (Channel)htObjects[channelKey];
            List<GenericObject> peerNodeList = protocolConfigCtrlr.GenerateICCPPeerNodes(channel);
            foreach (GenericObject peerNode in peerNodeList)
            {
                devXmlCtrlr.InsertToXML(channel, peerNode);
                htObjects.Add(peerNode.Elementkey, peerNode);
                TreeItem treeItem = new TreeItem(peerNode.Name, peerNode.Elementkey, peerNode.ElementType);
                configurator.InsertTreeItem(channelKey, treeItem);
                FileLogStruct logStruct = new FileLogStruct();
                logStruct.path = configCtrlr.getTreePath(peerNode.Elementkey);
                // The last '.'-separated segment of the tree path is the new node's name, and the
                // rest is its location. For example, "Dev.Chan.Peer1" gives "Peer1", and a
                // substring of length 14-5-1=8 gives "Dev.Chan". The path must contain at least
                // one '.' or the Substring length goes negative.
                string[] split = logStruct.path.Split('.');
                logStruct.description = Resource.added + " " + split[split.Length - 1] + " " + Resource.to + " " + logStruct.path.Substring(0, logStruct.path.Length - split[split.Length - 1].Length - 1);
                logStruct.type = FileLogData.EVENT;
                LogController logController = LogController.Instance();
                logController.writeLog(logStruct);


            }
        }


        /// <summary>
        /// Writes the device XML through SaveXmlDoc with the supplied channel count, total and
        /// highest row number.
        /// </summary>
        public void ExportDeviceConfigFile(String elementKey, string devXmlFile,
            int chnlCount, int totalNo, int maxRowNo)
        {
            devXmlCtrlr.SaveXmlDoc(devXmlFile, chnlCount, totalNo, maxRowNo);
        }

        #region LanSettings
        public void ShowEditLanSettForm(ConverterList type, string ipAddr)
        {

            // The form opens only when the converter has a LAN settings object. The LAN settings
            // tab refreshes its interface list only if the dialog closes with OK.
            GenericObject lanSettObj = converterObj.GetLanSettingsObj();
            if (lanSettObj != null)
            {
                fclsLanSettings lanSettForm = new fclsLanSettings(lanSettObj, type, this, ipAddr);
                if (lanSettForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tabLanSettings.instance.DisplayInterfaces();
                }
            }
        }
        #endregion LanSettings
        #endregion TAGS MANIPULATION AND GENERATION

        #endregion

        /// <summary>
        /// Uses the flat list from getAllLogicInterfaceRowsConfigured, where each row number at an
        /// even index is followed by the logic row that refers to it, hence the step of 2. Throws
        /// when the row's number is referenced and the row belongs to a SlaveStation. In every
        /// other case it returns true.
        /// </summary>
        public bool isAlreadyLogicExp(Row rowObj)
        {
            ArrayList logicRowObjList = getAllLogicInterfaceRowsConfigured(rowObj.Elementkey);
            for (int count = 0; count < logicRowObjList.Count; count = count + 2)
            {
                // The match is made on row number alone, so the same number under another station
                // also counts as a match.
                if (rowObj.RowNumber == Convert.ToInt32(logicRowObjList[count]))
                {
                    if (rowObj.Parent.ElementType == ElementType.SlaveStation)
                    {
                        LogicInterfaceMasterRow lrObj = (LogicInterfaceMasterRow)logicRowObjList[count + 1];
                        // The message names the logic row by its grandparent's display name, its
                        // parent's display name and its own name, joined with "-".
                        throw new Exception(Resource.therowisalreadyconfiguredinthelogicexpression + "  " + ((GenericObject)lrObj.Parent.Parent).displayName + "-" + lrObj.Parent.displayName + "-" + lrObj.Name);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Collects every "#&lt;number&gt;" reference in the UIDEXP parameter of each
        /// LogicInterfaceMasterRow. It searches all stations returned by GetAllStations that are
        /// LogicInterfaceMasterStations. The result alternates an int row number with the
        /// LogicInterfaceMasterRow holding it.
        /// </summary>
        public ArrayList getAllLogicInterfaceRowsConfigured(String elementKey)
        {
            ArrayList rowObjList = new ArrayList();
            GenericObject genObj = (GenericObject)htObjects[elementKey];
            List<Station> stationList;

            stationList = GetAllStations();

            foreach (Station station in stationList)
            {
                if (!(station is LogicInterfaceMasterStation))  // Not the LogicInterface Station
                {
                    continue;
                }

                foreach (GenericObject genObj1 in station.ChildList)
                {
                    if (!(genObj1 is LogicInterfaceMasterRow))  // Not the LogicInterface row
                    {
                        continue;
                    }

                    LogicInterfaceMasterRow liRow = (LogicInterfaceMasterRow)genObj1;
                    // Both parameters are read without checking that they exist, so each logic row
                    // is expected to have LOGXEXP and UIDEXP.
                    Parameter LOGXEXP = (Parameter)liRow.Parameters["LOGXEXP"];
                    Parameter UIDEXP = (Parameter)liRow.Parameters["UIDEXP"];
                    string logicExp = LOGXEXP.CellValue;
                    string uiExp = UIDEXP.XmlInnerText;

                    // The whole run of digits after each "#" is read as the row number. Cutting the
                    // string just past the "#" makes the loop end. A "#" at the very end is skipped;
                    // any other non-digit character after "#" makes Convert.ToInt32 throw.
                    while (uiExp.Contains("#"))
                    {
                        uiExp = uiExp.Substring(uiExp.IndexOf('#') + 1);
                        if (uiExp.Length == 0)
                            break;
                        // For example, with "#12 AND #7", the first pass cuts to "12 AND #7" and
                        // reads 12. The second pass cuts to "7" and reads 7. The list then holds
                        // 12, row, 7, row.
                        int digits = 0;
                        while (digits < uiExp.Length && uiExp[digits] >= '0' && uiExp[digits] <= '9')
                            digits++;
                        int index = Convert.ToInt32(uiExp.Substring(0, digits));
                        rowObjList.Add(index);
                        rowObjList.Add(liRow);
                    }
                }
            }
            return rowObjList;
        }

        public void SaveProfileRow(String stationKey, GenericObject profileRow, bool isModify)
        {
            // Casting to Row makes the call bind to the Row-typed overload, so it does not recurse
            // into this one. A profileRow that is not a Row throws on the cast.
            SaveProfileRow(stationKey, (Row)profileRow, isModify);
          
          
        }

        public string getXmlFilePath(string XmlName)
        {
            // Builds WorkingFolder\Devices\<DevID>\ProtocolConfiguration\<XmlName>.xml.
            // Convert.ToString on the enum yields its member name, and ".xml" is appended, so
            // XmlName is passed without an extension.
            return ProjectFileController.Instance().WorkingFolder + "\\" + Convert.ToString(ElementType.Devices) + "\\" + DevID + "\\" + Convert.ToString("ProtocolConfiguration") + "\\" + XmlName + ".xml";
        }

        public string GetHashValue()
        {
            string hashValue = devXmlCtrlr.GetHashValue();
            return hashValue;
        }

        #region DIAL
        public void LocateDialScript(ConverterList type, string ipAddr)
        {
            // A new DialupDBMgmt bound to this controller is created on each call. The script is
            // located only when the converter has dial-up settings.
            DialupDBMgmt dialupDbmgmnt = new DialupDBMgmt(this);

            Dialup dialup = (Dialup)converterObj.GetDialupSettingsObj();
            if (dialup != null)
            {
                dialupDbmgmnt.LocateDialScript(dialup);
            }
        }

        #endregion

        #region DialIn
        /// <summary>
        /// Counts only the direct children of the object under elementKey whose type matches
        /// childElementType. Deeper descendants are not counted, and a node with no children gives
        /// 0.
        /// </summary>
        public int getRChannelCount(string elementKey,ElementType childElementType)
        {
            int count = 0;
            GenericObject deviceObject = (GenericObject)htObjects[elementKey];
            foreach (GenericObject channel in deviceObject.ChildList)
            {
                if (channel.ElementType == childElementType)
                    count++;
            }
            return count;
        }
        public void LocateDialInScript(ConverterList type, string ipAddr)
        {
            // As with dial-up, a fresh DialInDBMgmnt is created per call, and nothing happens when
            // there are no dial-in settings.
            DialInDBMgmnt dialInDbmgmnt = new DialInDBMgmnt(this);

            DialinSettings dialIn = (DialinSettings)converterObj.GetDialinSettingsObj();
            if (dialIn != null)
            {
                dialInDbmgmnt.LocateDialInScript(dialIn);
            }
        }


        #endregion


        /// <summary>
        /// elementKey is only used to check that a device ID can be derived from it. An empty ID
        /// returns 0. The count then covers every channel from GetAllChannels, not only those under
        /// the key.
        /// </summary>
        public int getCountEncryptionEnabledChannels(string elementKey)
        {
            int count = 0;
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!String.IsNullOrEmpty(devID))
            {
                List<Channel> deviceChannelList = GetAllChannels();
                foreach (Channel channel in deviceChannelList)
                {
                    //Encryption has been ticked in channel level
                    if (channel.Parameters.Contains("ENENCPT"))
                    {
                        // The test is an exact string comparison with "True", so "true" or any
                        // other spelling is not counted.
                        if (((Parameter)channel.Parameters["ENENCPT"]).CellValue == "True")
                        {
                            count++;
                        }
                    }
                    //for finding the Encrypted station in a channel.
                    foreach (GenericObject station in channel.ChildList)
                    {
                        if (station.ElementType == ElementType.SlaveStation || station.ElementType == ElementType.MasterStation)
                        {
                            Station currentStation = (Station)station;
                            if (currentStation.Parameters.Contains("ENENCPT"))
                            {
                                if (((Parameter)currentStation.Parameters["ENENCPT"]).CellValue == "True")
                                {
                                    count++;
                                }
                            }
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Logs the deletion of a row as an event. The row name is appended to its tree path with
        /// "-", so the last '.'-segment, for example "Row-Name", becomes the deleted item. The text
        /// before that segment becomes the location it was deleted from.
        /// </summary>
        private void DeleteProfileandMappedRowlog(Row row)
        {
            FileLogStruct logStruct = new FileLogStruct();
            logStruct.path = configCtrlr.getTreePath(row.Elementkey) + "-" + row.Name;
            string[] split = logStruct.path.Split('.');
            logStruct.description = Resource.deleted + " " + split[split.Length - 1] + " " + Resource.from + " " + logStruct.path.Substring(0, logStruct.path.Length - split[split.Length - 1].Length - 1);
            logStruct.type = FileLogData.EVENT;
            LogController logController = LogController.Instance();
            logController.writeLog(logStruct);
        }
    }
}
