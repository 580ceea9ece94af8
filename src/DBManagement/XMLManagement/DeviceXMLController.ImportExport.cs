/*
 * Imports and exports channel and node (station) sections of the device XML configuration.
 * Importing renumbers each pasted channel or station, copies protocol files into the
 * configuration's Protocols folder, and then hands the XML to the load routines. The importMapping
 * overloads rebuild mapped rows on pasted stations; failures are recorded in mappingDetailedReport
 * and clear copiedAllMapRows, and getMappingLogData reads both back. Each import resets
 * copiedAllMapRows and the paste flags before loading. Further methods copy converter parameters
 * from a GENERAL node, rename profile and mapping row elements when a row number changes, and
 * compute SHA-1 file hashes.
 */
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Looks up the Channel-N element for channel.ChannelNo in tempXMLDoc and gives its P1
        /// value a fresh channel number. It then copies protocol files if a folder is given and
        /// passes a copy of the element, imported into xmlDoc, to loadChannel. The code assumes the
        /// element and its PRM child exist.
        /// </summary>
        public void ImportChannelFile(Channel channel, XmlDocument tempXMLDoc, GenericObject proConfObj, string protocolFile)
        {

            // Get Channel Node From LoadedXML
            XmlNode channelNode = tempXMLDoc.SelectSingleNode("//Channel-" + channel.ChannelNo);
            // SetNew Channel Number
            XmlNode prmNode = channelNode.SelectSingleNode(".//PRM");
            copiedAllMapRows = true;// By Default Set it as true and it will be changed during validation
            foreach (XmlNode prm in prmNode.ChildNodes)
            {
                if (prm.NodeType == XmlNodeType.Element)
                {
                    if (prm.Name == "P1")
                    {
                        // GetNextChannelNumber is called once for each P1 element found under PRM,
                        // and the number is written as the element's text.
                        int newChannelNo = deviceCtrlr.GetNextChannelNumber();
                        prm.InnerXml = newChannelNo.ToString();
                    }
                }
            }

            try
            {
                if (!string.IsNullOrEmpty(protocolFile))
                {
                    // getXmlFilePath("") returns a file path, and cutting it at the last backslash
                    // leaves its folder. For example, "A\B\dev.xml" becomes "A\B", and protocol
                    // files go under "A\B\Protocols\<ProtocolType>".
                    string sourcePath = deviceCtrlr.getXmlFilePath("");
                    sourcePath = sourcePath.Remove(sourcePath.LastIndexOf('\\'));
                    if (!Directory.Exists(sourcePath + "\\Protocols\\" + channel.ProtocolType))
                        Directory.CreateDirectory(sourcePath + "\\Protocols\\" + channel.ProtocolType);
                    // protocolFile is used as a directory, and only the files directly inside it
                    // are listed.
                    String[] filen = Directory.GetFiles(protocolFile);
                    foreach (String filename in filen)
                    {
                        // Files already present in the target Protocols folder are kept as they
                        // are; only missing ones are copied.
                        if (!File.Exists(sourcePath + "\\Protocols\\" + channel.ProtocolType + "\\" + Path.GetFileName(filename)))
                        {
                            String npFilename = filename;
                            File.Copy(npFilename, sourcePath + "\\Protocols\\" + channel.ProtocolType + "\\" + Path.GetFileName(filename), true);
                        }
                    }
                }
            }
            catch (Exception w)
            {
                // Any exception from the directory or copy steps is shown in a message box, and
                // the import continues to loadChannel.
                MessageBox.Show(w.Message.ToString(), "IOException");
            }

            // ImportNode makes a deep copy owned by xmlDoc without inserting it anywhere, so
            // loadChannel works on a detached node that belongs to xmlDoc.
            loadChannel(xmlDoc.ImportNode(channelNode, true), channel, proConfObj);
        }


        /// <summary>
        /// Builds a channel object under proConfObj from a Channel-N element. Each child element is
        /// then sent to a loader chosen by its name prefix.
        /// </summary>
        private void loadChannel(XmlNode channelNode, Channel channel, GenericObject proConfObj)
        {
            // The new channel object is numbered by the parent Converter's GetNextChannelNo. This
            // is separate from the P1 value written by ImportChannelFile through deviceCtrlr.
            int chNo = ((Converter)proConfObj.Parent).GetNextChannelNo();
            // Both flags are set before any of the load calls below run.
            isVersionCompatibleForRowUniqueness = false;
            isPasteOperation = true;
            ConfigurationController _conController = ConfigurationController.Instance();
            // parentDevCtr is the device controller that owns the source channel, found from the
            // device ID in its element key. importMapping compares it with deviceCtrlr to detect a
            // paste between different devices.
            parentDevCtr = _conController.GetDeviceController(KeyGenerator.GetDeviceID(channel.Elementkey));
            if (channelNode.NodeType == XmlNodeType.Element && channelNode.Name.StartsWith("Channel-"))
            {
                int channelNo = Convert.ToInt32(channelNode.Name.Replace("Channel-", string.Empty));
                string protName = channelNode.Attributes["Name"].Value.Trim();

                // The trimmed Name attribute selects the protocol type; a name that maps to the
                // NULL protocol aborts the load with an exception.
                string protType = XmlConstants.GetProtocolType(protName);
                if (protType == ProtocolList.getProtocol("NULL"))
                    throw new Exception(Resource.invalidprotocolname + " " + protName);

                GenericObject converter = proConfObj.Parent;
                XmlNode channelPrmNode = channelNode.SelectSingleNode(".//PRM");

                Hashtable htParam = getParameters(channelPrmNode,
                    ElementType.Channel, protType);
                GenericObject chObject = deviceCtrlr.LoadElement(proConfObj, ElementType.Channel, protType, htParam, Convert.ToUInt32(chNo));
                // Flags the loaded channel as modified.
                chObject.isModified = true;

                // The prefixes Node_, REDPRM, TRANSPRM, INPUT_ and OUTPUT_ are distinct, so each
                // element goes to at most one loader; elements with any other name are ignored.
                foreach (XmlNode channelProp in channelNode.ChildNodes)
                {
                    if (channelProp.NodeType == XmlNodeType.Element && channelProp.Name.StartsWith("Node_"))
                    {
                        XmlNode nodePRMNode = channelProp.SelectSingleNode(".//NPRM");
                        foreach (XmlNode nodePRM in nodePRMNode.ChildNodes)
                        {
                            if (nodePRM.NodeType == XmlNodeType.Element)
                            {
                                if (nodePRM.Name == "P1")
                                {
                                    // Each station's P1 gets a new number from
                                    // GetNextStationNumber before loadStation reads the element.
                                    nodePRM.InnerXml = deviceCtrlr.GetNextStationNumber().ToString();
                                }
                            }
                        }

                        loadStation(channelProp, chObject, protType);
                    }

                    if (channelProp.NodeType == XmlNodeType.Element && channelProp.Name.StartsWith("REDPRM"))
                    {
                        loadRChannel(channelProp, chObject, protType);
                    }
                    if (channelProp.NodeType == XmlNodeType.Element && channelProp.Name.StartsWith("TRANSPRM"))
                    {
                        loadTChannel(channelProp, chObject, protType);
                    }

                    if (channelProp.NodeType == XmlNodeType.Element && channelProp.Name.StartsWith("INPUT_"))
                    {
                        loadInputChannel(channelProp, chObject, protType);
                    }
                    if (channelProp.NodeType == XmlNodeType.Element && channelProp.Name.StartsWith("OUTPUT_"))
                    {
                        loadOutputChannel(channelProp, chObject, protType);
                    }

                }
            }
            // Progress is set to 100 even when channelNode is not a Channel- element and nothing
            // was loaded.
            GeneralForms.fclsPrgBar.UpdateProgress("Loading Configuration..Please Wait.. ", 100);
        }

        /// <summary>
        /// Recreates the source station's mapped rows on pastedStnObj. Each mapped row's MapFrom
        /// row is resolved first. When the source device differs from deviceCtrlr, the row is
        /// re-resolved against the station with the same number in the current device. Rows that
        /// cannot be resolved, or that come from slave stations, are logged, and copiedAllMapRows
        /// is cleared.
        /// </summary>
        public void importMapping(Station stnObj, Station pastedStnObj)
        {
            Station masterStn = null;
            Channel masterStnChnl = null;
            Station currntStation = null;
            Channel currntStnChnl = null;
            GenericObject gObject = null;
            MappngLog mappngLogError = MappngLog.Success;
            if (stnObj != null)
            {
                foreach (GenericObject rowObj in stnObj.ChildList)
                {
                    if (rowObj.ElementType == GlobalData.ElementType.MappedRow)
                    {
                        gObject = ((Row)rowObj).MapFrom;
                        masterStn = ((Station)(gObject.Parent));
                        masterStnChnl = ((Channel)(masterStn.Parent));
                        // The current device's station is found by station number alone; protocol
                        // and channel are checked next.
                        currntStation = deviceCtrlr.GetStation(masterStn.StationNo);
                        if (currntStation != null)
                            currntStnChnl = ((Channel)(currntStation.Parent));
                        if (parentDevCtr != deviceCtrlr)
                        {
                            // A missing station, a different protocol type or a different channel
                            // number is logged as ChannelDoesnotExists, and the row is skipped.
                            if (currntStnChnl == null || currntStnChnl.ProtocolType != masterStnChnl.ProtocolType || currntStnChnl.ChannelNo != masterStnChnl.ChannelNo)
                            {
                                copiedAllMapRows = false;
                                MappingCopyPasteLog mappngLog = new MappingCopyPasteLog();
                                mappngLog.mapFromRow = (Row)gObject;
                                mappngLog.reason = MappngLog.ChannelDoesnotExists;
                                mappngLog.destnStnObj = pastedStnObj;
                                mappngLog.srcStnObj = string.Empty;
                                mappingDetailedReport.Add(mappngLog);
                                continue;
                            }
                            else if (currntStation == null || currntStation.StationNo != masterStn.StationNo)
                            {
                                copiedAllMapRows = false;
                                MappingCopyPasteLog mappngLog = new MappingCopyPasteLog();
                                mappngLog.mapFromRow = (Row)gObject;
                                mappngLog.reason = MappngLog.NodeDoenotExists;
                                mappngLog.destnStnObj = pastedStnObj;
                                mappngLog.srcStnObj = string.Empty;
                                mappingDetailedReport.Add(mappngLog);
                                continue;
                            }

                            // Reset before each getMapFromRow call so that the logged reason comes
                            // from this row's lookup.
                            mappngLogError = MappngLog.Success;
                            gObject = getMapFromRow(((Row)gObject), currntStation, ref mappngLogError);
                        }

                        // The resolved row must exist in deviceCtrlr's object table, keyed by
                        // element key. A null result from getMapFromRow goes to the else branch.
                        if (gObject != null && deviceCtrlr.getHTObjects().ContainsKey(gObject.Elementkey))
                        {
                            // Only rows whose source lies on a non-slave station are copied; rows
                            // from slave stations are logged as SlavetoSlaveMapping below.
                            if (pastedStnObj != null && gObject.Parent.ElementType != ElementType.SlaveStation)
                            {
                                Row pastedMapFromRow = deviceCtrlr.CreateNewMappedRow(gObject.Elementkey, pastedStnObj.Elementkey);
                                pastedMapFromRow.MapFrom = ((Row)gObject);
                                Hashtable newParameters = new Hashtable();
                                // Each parameter is copied with the Parameter copy constructor
                                // into a new Hashtable keyed by its Key, so the pasted row gets
                                // its own parameter set.
                                foreach (Parameter mapRowPara in rowObj.Parameters.Values)
                                {
                                    Parameter newMapRowPara = new Parameter(mapRowPara);
                                    newParameters.Add(newMapRowPara.Key, newMapRowPara);
                                }
                                pastedMapFromRow.Parameters = newParameters;
                                deviceCtrlr.SaveMappedRow(pastedStnObj.Elementkey, pastedMapFromRow, gObject.Elementkey, false);
                            }
                            if (gObject.Parent.ElementType == ElementType.SlaveStation)
                            {
                                copiedAllMapRows = false;
                                MappingCopyPasteLog mappngLog = new MappingCopyPasteLog();
                                mappngLog.mapFromRow = (Row)gObject;
                                mappngLog.reason = MappngLog.SlavetoSlaveMapping;
                                mappngLog.destnStnObj = pastedStnObj;
                                mappngLog.srcStnObj = currntStation.displayName;
                                mappingDetailedReport.Add(mappngLog);
                            }
                        }
                        else
                        {
                            // The log entry points at the original MapFrom row rather than the
                            // unresolved result.
                            gObject = ((Row)rowObj).MapFrom;
                            copiedAllMapRows = false;
                            MappingCopyPasteLog mappngLog = new MappingCopyPasteLog();
                            mappngLog.mapFromRow = (Row)gObject;
                            // RowMismatchParam is kept when getMapFromRow found the same row
                            // number with different NPOINTS or BasicType; any other failure is
                            // logged as MapRowDoesnotExists.
                            if (mappngLogError == MappngLog.RowMismatchParam)
                                mappngLog.reason = mappngLogError;
                            else
                                mappngLog.reason = MappngLog.MapRowDoesnotExists;
                            mappngLog.destnStnObj = pastedStnObj;
                            mappngLog.srcStnObj = currntStation.displayName;
                            mappingDetailedReport.Add(mappngLog);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies mapped rows between channels. Only the first slave or master station child of
        /// each channel is used. A mapped row is recreated on the pasted channel's station when its
        /// MapFrom key exists in deviceCtrlr. This overload does no cross-device check and writes
        /// no log entries.
        /// </summary>
        public void importMapping(Channel channel, GenericObject pastedChannel)
        {
            Station masterStn = null;
            Station pastedChanelStn = null;
            GenericObject gObject;
            foreach (GenericObject childObj in channel.ChildList)
            {
                gObject = (childObj);
                if (gObject.ElementType == GlobalData.ElementType.SlaveStation ||
                    gObject.ElementType == GlobalData.ElementType.MasterStation)
                {
                    masterStn = ((Station)(gObject));
                    break;
                }
            }

            foreach (GenericObject childObj in pastedChannel.ChildList)
            {
                gObject = (childObj);
                if (gObject.ElementType == GlobalData.ElementType.SlaveStation ||
                    gObject.ElementType == GlobalData.ElementType.MasterStation)
                {
                    pastedChanelStn = ((Station)(gObject));
                    break;
                }
            }

            if (masterStn != null)
            {
                foreach (GenericObject childObj in masterStn.ChildList)
                {
                    gObject = (childObj);

                    if (gObject.ElementType == GlobalData.ElementType.MappedRow)
                    {
                        GenericObject mapFromRow = ((Row)gObject).MapFrom;

                        if (deviceCtrlr.getHTObjects().ContainsKey(mapFromRow.Elementkey))
                        {
                            if (pastedChanelStn != null)
                            {
                                Row pastedMapFromRow = deviceCtrlr.CreateNewMappedRow(mapFromRow.Elementkey, pastedChanelStn.Elementkey);
                                pastedMapFromRow.MapFrom = ((Row)mapFromRow);
                                pastedMapFromRow.Parameters = gObject.Parameters;
                                // Each parameter is copied into a fresh Hashtable so the pasted
                                // row does not share Parameter objects with the source row.
                                Hashtable newParameters = new Hashtable();
                                foreach (Parameter mapRowPara in gObject.Parameters.Values)
                                {
                                    Parameter newMapRowPara = new Parameter(mapRowPara);
                                    newParameters.Add(newMapRowPara.Key, newMapRowPara);
                                }
                                pastedMapFromRow.Parameters = newParameters;
                                deviceCtrlr.SaveMappedRow(pastedChanelStn.Elementkey, pastedMapFromRow, mapFromRow.Elementkey, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the profile row in currntStatn that matches the source row. The station must have
        /// the same protocol type, channel number and station number as the source row's station.
        /// The first ProfileRow with the same RowNumber decides the result. If its NPOINTS text and
        /// BasicType also match, that row is returned; otherwise mapError becomes RowMismatchParam
        /// and null is returned. For example, source row 4 with NPOINTS "8" against current row 4
        /// with NPOINTS "16" gives RowMismatchParam. Any exception, such as a row without an
        /// NPOINTS parameter, is swallowed, and the method returns null with mapError unchanged.
        /// </summary>
        public Row getMapFromRow(Row parentMapFromRow, Station currntStatn, ref MappngLog mapError)
        {
            try
            {
                Station masterNode = (Station)parentMapFromRow.Parent;
                Channel masterChannel = ((Channel)(masterNode.Parent));
                Channel currntChnnl = ((Channel)(currntStatn.Parent));
                if (currntStatn.ProtocolType == masterNode.ProtocolType &&
                    currntChnnl.ChannelNo == masterChannel.ChannelNo && currntStatn.StationNo == masterNode.StationNo)
                {
                    foreach (GenericObject presntStnRowObj in currntStatn.ChildList)
                    {
                        if (presntStnRowObj.ElementType == GlobalData.ElementType.ProfileRow)
                        {
                            Row presntStnROw = ((Row)presntStnRowObj);
                            // NPOINTS values are compared as text, so "08" and "8" count as
                            // different.
                            Parameter prsntStnRowNPoints = (Parameter)(presntStnROw.Parameters["NPOINTS"]);
                            Parameter parentROwNPoints = (Parameter)(parentMapFromRow.Parameters["NPOINTS"]);
                            if (presntStnROw.RowNumber == parentMapFromRow.RowNumber &&
                                prsntStnRowNPoints.XmlInnerText.Equals(parentROwNPoints.XmlInnerText) && presntStnROw.BasicType == parentMapFromRow.BasicType)
                            {
                                return presntStnROw;
                            }
                            else if (presntStnROw.RowNumber == parentMapFromRow.RowNumber && 
                                (!prsntStnRowNPoints.XmlInnerText.Equals(parentROwNPoints.XmlInnerText) || presntStnROw.BasicType != parentMapFromRow.BasicType))
                            {
                                mapError = MappngLog.RowMismatchParam;
                                return null;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Writes the first Channel-N element of xmlDoc, matching channel.ChannelNo, as the root of
        /// a new document saved to devConfigFile. xmlDoc itself is not changed.
        /// </summary>
        public void ExportChannelFile(Channel channel, string devConfigFile)
        {
            XmlDocument tempXMLDoc = new XmlDocument();
            XmlNode channelNode = xmlDoc.SelectSingleNode("//Channel-" + channel.ChannelNo);
            XmlNode importedChannelNode = tempXMLDoc.ImportNode(channelNode, true);
            tempXMLDoc.AppendChild(importedChannelNode);
            tempXMLDoc.Save(devConfigFile);
        }

        /// <summary>
        /// Pastes one station from tempXMLDoc into channel. It resets the paste flags and
        /// copiedAllMapRows, and renumbers the Node_N element's NPRM P1 value. It sets parentDevCtr
        /// from the station's element key, copies protocol files into the folder named after
        /// channel.ProtocolType, and then calls loadStation.
        /// </summary>
        public void ImportNodeData(Channel channel, XmlDocument tempXMLDoc, Station station, String protocolType, string protocolFile)
        {
            // Get Node Node From LoadedXML
            isPasteOperation = true;
            isVersionCompatibleForRowUniqueness = false;
            copiedAllMapRows = true;
            XmlNode stationNode = tempXMLDoc.SelectSingleNode("//Node_" + station.StationNo);
            // SetNew Node Number
            XmlNode prmNode = stationNode.SelectSingleNode(".//NPRM");
            ConfigurationController _conController = ConfigurationController.Instance();
            parentDevCtr = _conController.GetDeviceController(KeyGenerator.GetDeviceID(station.Elementkey));
            foreach (XmlNode prm in prmNode.ChildNodes)
            {
                if (prm.NodeType == XmlNodeType.Element)
                {
                    if (prm.Name == "P1")
                    {
                        prm.InnerXml = deviceCtrlr.GetNextStationNumber().ToString();
                    }
                }
            }

            try
            {
                if (!string.IsNullOrEmpty(protocolFile))
                {
                    string sourcePath = deviceCtrlr.getXmlFilePath("");
                    sourcePath = sourcePath.Remove(sourcePath.LastIndexOf('\\'));
                    if (!Directory.Exists(sourcePath + "\\Protocols\\" + channel.ProtocolType))
                        Directory.CreateDirectory(sourcePath + "\\Protocols\\" + channel.ProtocolType);
                    String[] filen = Directory.GetFiles(protocolFile);
                    foreach (String filename in filen)
                    {
                        if (!File.Exists(sourcePath + "\\Protocols\\" + channel.ProtocolType + "\\" + Path.GetFileName(filename)))
                        {
                            String npFilename = filename;
                            File.Copy(npFilename, sourcePath + "\\Protocols\\" + channel.ProtocolType + "\\" + Path.GetFileName(filename), true);
                        }
                    }
                }
            }
            catch (Exception w)
            {
                MessageBox.Show(w.Message.ToString(), "IOException");
            }
            // Unlike ImportChannelFile, stationNode is passed still owned by tempXMLDoc, without
            // ImportNode.
            loadStation(stationNode, channel, protocolType);
        }

        /// <summary>
        /// Saves the first Node_N element of xmlDoc, matching station.StationNo, as the root of a
        /// new document at devConfigFile.
        /// </summary>
        public void ExportNodeData(Station station, string devConfigFile)
        {
            XmlDocument tempXMLDoc = new XmlDocument();
            XmlNode nodeNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo);
            XmlNode importedNodeNode = tempXMLDoc.ImportNode(nodeNode, true);
            tempXMLDoc.AppendChild(importedNodeNode);
            tempXMLDoc.Save(devConfigFile);
        }

        /// <summary>
        /// Hands back the flag value and a reference to the report list itself, so changes the
        /// caller makes to the list also change mappingDetailedReport.
        /// </summary>
        public void getMappingLogData(ref bool copyAllRows, ref List<MappingCopyPasteLog> report)
        {
            copyAllRows = copiedAllMapRows;
            report = mappingDetailedReport;
        }
        /// <summary>
        /// Imports the whole source Channel-N element into xmlDoc. Each Node_ child gets a new
        /// station number and is loaded onto destChannel. Channel-level elements such as REDPRM or
        /// INPUT_ are not loaded here.
        /// </summary>
        public void importAllNodeData(Channel sourceChannel, Channel destChannel, XmlDocument tempXMLDoc, String protocolType, String protocolFile)
        {
            isPasteOperation = true;
            isVersionCompatibleForRowUniqueness = false;
            copiedAllMapRows = true;

            XmlNode sourcenODEnODE = tempXMLDoc.SelectSingleNode("//Channel-" + sourceChannel.ChannelNo);

            XmlNode destnodeNode = xmlDoc.ImportNode(sourcenODEnODE, true);

            if (destnodeNode.NodeType == XmlNodeType.Element && destnodeNode.Name.StartsWith("Channel-"))
            {
                foreach (XmlNode channelProp in destnodeNode.ChildNodes)
                {
                    if (channelProp.NodeType == XmlNodeType.Element && channelProp.Name.StartsWith("Node_"))
                    {
                        XmlNode destNodeStationNode = channelProp.SelectSingleNode(".//NPRM");

                        foreach (XmlNode destnodeStationProp in destNodeStationNode.ChildNodes)
                        {
                            if (destnodeStationProp.NodeType == XmlNodeType.Element)
                            {
                                if (destnodeStationProp.Name == "P1") //"P1" is the Element Name of Node Number
                                {
                                    destnodeStationProp.InnerXml = deviceCtrlr.GetNextStationNumber().ToString();
                                }
                            }
                        }
                        loadStation(channelProp, destChannel, protocolType);
                    }
                }
            }
        }

        /// <summary>
        /// Copies converter settings from the GENERAL element of a loaded file onto the protocol
        /// object, which is proConfigObj.Parent. The Model element must be present and must map to
        /// a known ConverterList value; otherwise an exception stops the update before any
        /// parameter is changed. Only DBMONEN, LOCCODE, LOCNAME and SDBEDB are applied. For each,
        /// both the displayed cell value and the raw XML text are set before ModifyParameter runs.
        /// </summary>
        private void updateDeviceParameters(GenericObject proConfigObj, XmlDocument tempXMLDoc)
        {
            // Get General Node from the Loaded XML
            XmlNode generalNode = tempXMLDoc.SelectSingleNode("//GENERAL");
            if (generalNode == null)
            {
                throw new Exception(Resource.xmlnode + " GENERAL " + Resource.notfoundintheloadedfile);
            }

            // Get Model from the generalNode
            XmlNode modelNode = generalNode.SelectSingleNode(".//Model");
            if (modelNode == null)
            {
                throw new Exception(Resource.xmlnode + " Model " + Resource.notfoundintheloadedfile);
            }

            ConverterList convType = XmlConstants.GetConverterType(modelNode.InnerText.Trim());

            if (convType == ConverterList.NULL)
            {
                throw new Exception(Resource.invalidmodel + " " + modelNode.InnerText);
            }

            GeneralForms.fclsPrgBar.UpdateProgress(Resource.updatingdeviceconverter + " " + modelNode.InnerText, 5);

            Hashtable htParam = getParameters(generalNode, ElementType.Converter);
            GenericObject protocol = proConfigObj.Parent;
            foreach (DictionaryEntry de in htParam)
            {
                // Hashtable enumeration order is not fixed, but each key writes only its own
                // parameter. The one exception is DBMONEN, which also sets SDBEDB's enabled state,
                // so the result does not depend on order.
                if (Convert.ToString(de.Key) == "DBMONEN" ||
                    Convert.ToString(de.Key) == "LOCCODE" 
                    || Convert.ToString(de.Key) == "LOCNAME" 
                    || Convert.ToString(de.Key) == "SDBEDB")
                {
                    Parameter objPara = (Parameter)de.Value;
                    if (Convert.ToString(de.Key) == "DBMONEN")
                    {
                        objPara.DisplayControl = GridViewControlType.COMBOBOX;
                        ((Parameter)protocol.Parameters["DBMONEN"]).CellValue = ((Parameter)protocol.Parameters["DBMONEN"]).GetDisplayValue(objPara.XmlInnerText);
                        ((Parameter)protocol.Parameters["DBMONEN"]).XmlInnerText = objPara.XmlInnerText;
                        ((Parameter)protocol.Parameters["SDBEDB"]).IsCellEnabled = objPara.XmlInnerText == "1" ? true : false;

                    }
                    if (Convert.ToString(de.Key) == "SDBEDB")
                    {
                        objPara.DisplayControl = GridViewControlType.COMBOBOX;
                        ((Parameter)protocol.Parameters["SDBEDB"]).CellValue = ((Parameter)protocol.Parameters["SDBEDB"]).GetDisplayValue(objPara.XmlInnerText);
                        ((Parameter)protocol.Parameters["SDBEDB"]).XmlInnerText = objPara.XmlInnerText;
                    }

                    if (Convert.ToString(de.Key) == "LOCCODE")
                    {
                        // LOCCODE is applied only if the protocol already has that parameter;
                        // LOCNAME, DBMONEN and SDBEDB are looked up without such a check.
                        if (protocol.Parameters.Contains("LOCCODE"))
                        {
                            ((Parameter)protocol.Parameters["LOCCODE"]).CellValue = ((Parameter)protocol.Parameters["LOCCODE"]).GetDisplayValue(objPara.XmlInnerText);
                            ((Parameter)protocol.Parameters["LOCCODE"]).XmlInnerText = objPara.XmlInnerText;
                        }
                    }
                    if (Convert.ToString(de.Key) == "LOCNAME")
                    {
                        ((Parameter)protocol.Parameters["LOCNAME"]).CellValue = ((Parameter)protocol.Parameters["LOCNAME"]).GetDisplayValue(objPara.XmlInnerText);
                        ((Parameter)protocol.Parameters["LOCNAME"]).XmlInnerText = objPara.XmlInnerText;
                    }
                    ModifyParameter(protocol, objPara);
                }
            }
            if (htParam.Contains("COMPATNUM"))
            {
                // The presence of a COMPATNUM parameter is recorded for checkForVerssion, which is
                // called next.
                compactNumExists = true;
            }
            // The loaded GENERAL parameters must include Version.
            checkForVerssion(((Parameter)htParam["Version"]).XmlInnerText);
        }

        /// <summary>
        /// Only the first 18 characters of the version are compared. "EasyConnect_V4.3.2 build"
        /// becomes "EasyConnect_V4.3.2", which is not among the three listed, so
        /// isVersionCompatibleForRowUniqueness is cleared. A listed version leaves the flag as it
        /// was. A COMPATNUM entry, seen through compactNumExists, always sets the flag to true,
        /// whatever the version.
        /// </summary>
        private void checkForVerssion(String version)
        {
            version = version.Substring(0, 18);
            if (version.CompareTo("EasyConnect_V4.5.0") != 0 &&  //Sometimes the version number change but configuration does not change. so to handle that new condition started forr those version.
                version.CompareTo("EasyConnect_V4.4.8") != 0 && 
                version.CompareTo("EasyConnect_V4.6.0") != 0)
            {
                isVersionCompatibleForRowUniqueness = false;
            }
            if(compactNumExists)
            {
                isVersionCompatibleForRowUniqueness = true;
            }
        }

        /// <summary>
        /// Moves a profile row from oldRowNumber to curRow.RowNumber in the XML. The station's Row
        /// element is rebuilt from curRow.Parameters under the new name. Then the matching MRow or
        /// SRow element under CONVERSION/ID1 is renamed for each mapped row, shifted by that row's
        /// OFFSET.
        /// </summary>
        public void UpdateRowNumber(Row curRow, int oldRowNumber)
        {
                Station station = (Station)curRow.Parent;
            // profileNode is cached between calls and is searched again only when it belongs to a
            // different station. The "//" XPath searches the whole document.
            if (profileNode == null || profileNode.Name != ("Node_" + station.StationNo + "Profile"))
            {
                profileNode = configNode.SelectSingleNode("//Node_" + station.StationNo + "Profile");                
            }
            // The XPath "./Row" + number searches only the direct children of profileNode, so
            // the RowN of this station's profile is the one replaced.
            XmlNode oldMapRowNode = profileNode.SelectSingleNode("./Row" + oldRowNumber);
            // RemoveAll drops the old element's attributes and children before its content is
            // rebuilt from the row's current parameters.
            oldMapRowNode.RemoveAll();
            oldMapRowNode.InnerText = ("Row");
            insertParameters(oldMapRowNode, curRow.Parameters, 6);
            
            // An XML element cannot be renamed, so a new element with the new name takes the
            // rebuilt inner XML and replaces the old one in the same position.
            XmlElement updatedMapFromNODE = xmlDoc.CreateElement("Row" + curRow.RowNumber);
            updatedMapFromNODE.InnerXml = oldMapRowNode.InnerXml;
            profileNode.ReplaceChild(updatedMapFromNODE, oldMapRowNode);
            List<Row> mappedRows = curRow.MappedRows;
            bool isMappedRowExist = mappedRows.Count > 0;            

            if (isMappedRowExist)
            {
                string MRowString = "MRow";
                // Slave stations use SRow entries; all other stations use MRow.
                if (curRow.Parent.ElementType == ElementType.SlaveStation)
                {
                    MRowString = "SRow";
                }

                XmlNode rMapListNode = xmlDoc.SelectSingleNode("//CONVERSION/ID1");

                foreach (Row rMapped in curRow.MappedRows)
                {
                    int offSet;

                    
                    if(rMapped.Parameters.Contains("OFFSET"))
                    {
                        // With OFFSET 10 and a row moved from 3 to 5, MRow13 is looked up and
                        // replaced by MRow15. Without an OFFSET parameter, the offset is 0.
                        offSet = Convert.ToInt32(((Parameter)rMapped.Parameters["OFFSET"]).XmlInnerText);
                    }
                    else
                        offSet = 0;
                    
                    // Because the XPath starts with "//", the search covers the whole of xmlDoc,
                    // not just rMapListNode, and the first element with that name wins.
                    XmlNode oldMapFromNode = rMapListNode.SelectSingleNode("//" + MRowString + (oldRowNumber + offSet));

                    // If no element has the old name, the one already carrying the new name is
                    // used and replaced by a copy with the same name.
                    if(oldMapFromNode == null)
                    {
                        oldMapFromNode = rMapListNode.SelectSingleNode("//" + MRowString + (curRow.RowNumber+offSet));
                    }

                    XmlNode parentXMLNode = oldMapFromNode.ParentNode; ;

                    XmlElement updatedMapToNODE = xmlDoc.CreateElement(MRowString + (curRow.RowNumber + offSet));
                    updatedMapToNODE.InnerXml = oldMapFromNode.InnerXml;
                    parentXMLNode.ReplaceChild(updatedMapToNODE, oldMapFromNode);                    

                }

            }

        }

        /// <summary>
        /// Returns the SHA-1 of the RefXml file as 40 lowercase hexadecimal characters, or an empty
        /// string if the file does not exist.
        /// </summary>
        public string GetHashValue()
        {
            string filepath = deviceCtrlr.getXmlFilePath("RefXml");            
            string hashValue = string.Empty;

            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            if (File.Exists(filepath))
            {
                byte[] bytehashValue = sha1.ComputeHash(File.ReadAllBytes(filepath));
                foreach (byte hash in bytehashValue)
                    hashValue += string.Format("{0,2:x2}", hash);
            }
            return hashValue;
        }

        /// <summary>
        /// Hashes any file the same way, but with no existence check, so exceptions from
        /// File.ReadAllBytes reach the caller.
        /// </summary>
        public string GetHashValue(string filename)
        {
            string hashValue = string.Empty;

            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();

            byte[] bytehashValue = sha1.ComputeHash(File.ReadAllBytes(filename));
            foreach (byte hash in bytehashValue)
                hashValue += string.Format("{0,2:x2}", hash);
            return hashValue;
        }
    }
}
