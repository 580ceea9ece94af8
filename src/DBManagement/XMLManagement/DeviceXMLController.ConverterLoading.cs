/*
 * Builds the in-memory element tree for one converter from a loaded configuration XmlDocument, by
 * calling deviceCtrlr.LoadElement with a parent object, an element type and a Hashtable of
 * parameters. loadConverter reads GENERAL/Model, sorts the model into a family (FRTU, MRTU, PDC,
 * 941 series, SYNC1811, test server) and builds a different subtree for each, calling the card,
 * profile-offset and globals loaders here along with channel and conversion loaders. The members
 * share state: loadingRowNumberTable and loadingRowOffsetTable are cleared before globals and
 * channels load, compactNumExists is set from GENERAL, and both loadCard overloads collect profile
 * rows per module before handing them to deviceCtrlr in a single call. The order of calls matters,
 * because later steps such as loadConversion and checkforChannelDiagRows run only after channels
 * and cards exist.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.LicenseMangmnt;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Creates the converter under parent and fills in its children from tempXMLDoc, throwing
        /// when GENERAL or its Model child is missing. A model text of "255" creates a TestServer
        /// instead of a converter. SYNC941 and SYNC943 use a DEVSettings/APPSettings layout. Every
        /// other model gets a protocol configuration, except SYNC1811, which gets cellular and
        /// serial settings instead.
        /// </summary>
        private void loadConverter(GenericObject parent, XmlDocument tempXMLDoc)
        {
            // Load General Details.
            XmlNode generalData = tempXMLDoc.SelectSingleNode("//GENERAL");

            // Checking whether General node is present or not.
            if (generalData == null)
                throw new Exception(Resource.xmlnode + " GENERAL " + Resource.notfoundintheloadedfile);

            // Load Model Details.
            XmlNode modelNode = generalData.SelectSingleNode(".//Model");

            // Checking whether Model node is present or not.
            if (modelNode == null)
                throw new Exception(Resource.xmlnode + " Model " + Resource.notfoundintheloadedfile);

            // The trimmed Model text picks the enum value; a ConverterList.NULL result is rejected
            // further down only on the general converter path.
            ConverterList converterType = XmlConstants.GetConverterType(modelNode.InnerText.Trim());

            // These family flags decide which configuration element, card loader, protocol name
            // and templates are used below; isRTU is true exactly when one of the FRTU or MRTU
            // models matched.
            bool isFRTU = converterType == ConverterList.SYNC2111M2 || converterType == ConverterList.SYNC2111M3;
            bool isMRTU = converterType == ConverterList.SYNC2101M1 || converterType == ConverterList.SYNC2101M2
                || converterType == ConverterList.SYNC2101M6 || converterType == ConverterList.SYNC2101M7
                || converterType == ConverterList.SYNC1911;
            bool isRTU = isFRTU || isMRTU;
            // isPDC is read only once, to decide whether the PDC event template is loaded after
            // the channels.
            bool isPDC = converterType == ConverterList.SYNC3000S12R6 || converterType == ConverterList.SYNC3000S12R6PDC
                || converterType == ConverterList.SYNC3000S12R2F2 || converterType == ConverterList.SYNC4000CCG
                || converterType == ConverterList.SYNC4000PDC || converterType == ConverterList.SYNC4000Cloud;
            // The 941 series skips the custom GUID check, the version check and the protocol
            // configuration tree entirely.
            bool is941Series = converterType == ConverterList.SYNC941 || converterType == ConverterList.SYNC943;

            if (!is941Series)
            {
                // When the GUID check fails the method returns without creating any element and
                // without throwing, so the caller sees an empty load rather than an error.
                if (!checkCustomGUIDList(tempXMLDoc))
                    return;

                // The raw string "255" is compared here, not the enum, so the test-server branch
                // is taken even if the lookup gave ConverterList.NULL.
                if (modelNode.InnerText.Trim() != "255")
                {
                    if (converterType == ConverterList.NULL)
                        throw new Exception(Resource.invalidmodel + " " + modelNode.InnerText);

                    // Progress is set to 70 before the converter element is built and raised to
                    // 100 after the version check.
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconverter + " " + modelNode.InnerText, 70);

                    // The GENERAL parameters are kept because COMPATNUM and Version are read from
                    // them later; GENERAL must supply Version, since it is cast and read without a
                    // presence check.
                    Hashtable converterParameters = getParameters(generalData, ElementType.Converter);
                    GenericObject converterObj = deviceCtrlr.LoadElement(parent, ElementType.Converter, converterType, converterParameters, 0);

                    // License details are filled only in advanced mode, and the cast requires
                    // LoadElement to return a Converter for ElementType.Converter.
                    if (ApplicationData.isAdvancedMode)
                    {
                        devLicenseController licenseCtrlr = new devLicenseController(deviceCtrlr.DevID);
                        licenseCtrlr.fillDevLicenseDetails((Converter)converterObj);
                    }

                    // These locals are shared by the RTU branch and the non-RTU Settings branch;
                    // the two are exclusive, since one needs isRTU and the other !isRTU.
                    Hashtable networkParameters;
                    Parameter ipForwardParam;
                    Hashtable loggingParameters;
                    XmlNode logConfigNode;
                    Hashtable timeSyncParameters;
                    XmlNode timeSyncNode;
                    GenericObject networkObj;

                    if (isRTU)
                    {
                        // Because isRTU means isFRTU or isMRTU, one of the two branches below
                        // always assigns this, and it becomes the parent for network, serial,
                        // logging and time sync.
                        GenericObject rtuConfigObj = null;

                        if (isFRTU)
                        {
                            rtuConfigObj = deviceCtrlr.LoadElement(converterObj, ElementType.FRTUConfiguration, null, new Hashtable(), 0);
                        }
                        else if (isMRTU)
                        {
                            rtuConfigObj = deviceCtrlr.LoadElement(converterObj, ElementType.MRTUConfiguration, null, new Hashtable(), 0);
                        }

                        // The network element is always seeded with ENABLEIPFWD set to "0" rather
                        // than a value read from the file.
                        networkParameters = new Hashtable();
                        ipForwardParam = new Parameter();
                        ipForwardParam.Key = "ENABLEIPFWD";
                        ipForwardParam.XmlInnerText = "0";
                        networkParameters.Add(ipForwardParam.Key, ipForwardParam);

                        loggingParameters = new Hashtable();
                        // The document root must be a Converter element for this chained lookup to
                        // work; only LOGCONFIG may be absent, which leaves an empty logging
                        // parameter set.
                        logConfigNode = tempXMLDoc.SelectSingleNode("Converter").SelectSingleNode("LOGCONFIG");
                        if (logConfigNode != null)
                            loggingParameters = getParameters(logConfigNode, ElementType.Logging);

                        // The time-sync values that GENERAL holds are read first. Those that the
                        // Time Synchronization page saved in TIMESYNCCONFIG are laid over them, so a
                        // key found in both takes the TIMESYNCCONFIG value.
                        timeSyncParameters = getTimeSyncIRIGBParameters(generalData, ElementType.Converter);
                        // Same root requirement as LOGCONFIG; when TIMESYNCCONFIG is missing, only
                        // the GENERAL time-sync values are used.
                        timeSyncNode = tempXMLDoc.SelectSingleNode("Converter").SelectSingleNode("TIMESYNCCONFIG");
                        if (timeSyncNode != null)
                            foreach (DictionaryEntry entry in getParameters(timeSyncNode, ElementType.TimeSync))
                                timeSyncParameters[entry.Key] = entry.Value;

                        // Order matters: the network is created first so PORTFORWARDTABLE,
                        // RFInterface and LanSettings can hang under it; the RTU network gets the
                        // port-forward table and RF interface, which the non-RTU network below
                        // does not.
                        networkObj = deviceCtrlr.LoadElement(rtuConfigObj, ElementType.Network, null, networkParameters, 0);
                        deviceCtrlr.LoadElement(networkObj, ElementType.PORTFORWARDTABLE, null, new Hashtable(), 0);
                        deviceCtrlr.LoadElement(networkObj, ElementType.RFInterface, null, new Hashtable(), 0);
                        deviceCtrlr.LoadElement(networkObj, ElementType.LanSettings, null, new Hashtable(), 0);
                        deviceCtrlr.LoadElement(rtuConfigObj, ElementType.SerialPortSettings, null, new Hashtable(), 0);
                        deviceCtrlr.LoadElement(rtuConfigObj, ElementType.Logging, null, loggingParameters, 0);
                        // A TimeSync element exists only if GENERAL or TIMESYNCCONFIG gave at
                        // least one value; with neither, no element is created at all.
                        if (timeSyncParameters.Count > 0)
                            deviceCtrlr.LoadElement(rtuConfigObj, ElementType.TimeSync, null, timeSyncParameters, 0);
                    }

                    // This method only ever sets the flag to true, never back to false.
                    if (converterParameters.Contains("COMPATNUM"))
                        compactNumExists = true;

                    // The version check runs after the converter and any RTU configuration tree
                    // exist, but before protocol configuration, globals and channels are loaded.
                    checkForVerssion(((Parameter)converterParameters["Version"]).XmlInnerText);

                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconverter + " " + modelNode.InnerText, 100);

                    // SYNC1811 gets no protocol configuration; it takes the else branch, which
                    // builds cellular and serial settings instead.
                    if (converterType != ConverterList.SYNC1811)
                    {
                        GenericObject protocolConfigObj = deviceCtrlr.LoadElement(converterObj, ElementType.ProtocolConfiguration, null, new Hashtable(), 0);

                        // Both row tables are cleared before globals and channels load, so row
                        // numbers from an earlier document cannot carry over; the offset table is
                        // refilled from the RTU profile after channels.
                        loadingRowNumberTable.Clear();
                        loadingRowOffsetTable.Clear();

                        // The Globals element is always created so EventsAndAlarms has a parent;
                        // SpecialFunction is added only when the file holds globals, and only
                        // after loadGlobals has run.
                        GenericObject globalsObj = deviceCtrlr.LoadElement(protocolConfigObj, ElementType.Globals, null, new Hashtable(), 0);

                        if (isGlobalsPresent(tempXMLDoc))
                        {
                            loadGlobals(globalsObj, tempXMLDoc);
                            deviceCtrlr.LoadElement(globalsObj, ElementType.SpecialFunction, null, new Hashtable(), 0);
                        }

                        deviceCtrlr.LoadElement(globalsObj, ElementType.EventsAndAlarms, null, new Hashtable(), 0);

                        // Non-RTU converters put the network under a Settings element with only a
                        // LanSettings child, using the same ENABLEIPFWD seed and time-sync merge
                        // as the RTU branch.
                        if (!isRTU)
                        {
                            GenericObject settingsObj = deviceCtrlr.LoadElement(converterObj, ElementType.Settings, null, new Hashtable(), 0);

                            networkParameters = new Hashtable();
                            ipForwardParam = new Parameter();
                            ipForwardParam.Key = "ENABLEIPFWD";
                            ipForwardParam.XmlInnerText = "0";
                            networkParameters.Add(ipForwardParam.Key, ipForwardParam);

                            loggingParameters = new Hashtable();
                            logConfigNode = tempXMLDoc.SelectSingleNode("Converter").SelectSingleNode("LOGCONFIG");
                            if (logConfigNode != null)
                                loggingParameters = getParameters(logConfigNode, ElementType.Logging);

                            timeSyncParameters = getTimeSyncIRIGBParameters(generalData, ElementType.Converter);
                            timeSyncNode = tempXMLDoc.SelectSingleNode("Converter").SelectSingleNode("TIMESYNCCONFIG");
                            if (timeSyncNode != null)
                                foreach (DictionaryEntry entry in getParameters(timeSyncNode, ElementType.TimeSync))
                                    timeSyncParameters[entry.Key] = entry.Value;

                            networkObj = deviceCtrlr.LoadElement(settingsObj, ElementType.Network, null, networkParameters, 0);
                            deviceCtrlr.LoadElement(networkObj, ElementType.LanSettings, null, new Hashtable(), 0);
                            deviceCtrlr.LoadElement(settingsObj, ElementType.SerialPortSettings, null, new Hashtable(), 0);
                            deviceCtrlr.LoadElement(settingsObj, ElementType.Logging, null, loggingParameters, 0);
                            if (timeSyncParameters.Count > 0)
                                deviceCtrlr.LoadElement(settingsObj, ElementType.TimeSync, null, timeSyncParameters, 0);
                        }

                        // updateCustomProtocols is called before loadChannels, so the channels
                        // load after that step.
                        if (!is941Series && converterType != ConverterList.SYNC1811)
                            updateCustomProtocols();

                        // Channels load after globals, so the Logic and Global master channels
                        // already exist when the remaining channels are read.
                        loadChannels(protocolConfigObj, tempXMLDoc);

                        XmlNode rtuProfileNode;
                        // SYNC2111M2 passes 4 cards and SYNC2111M3 passes 7 to the FRTU overload
                        // of loadCard; both then build the row-offset table from Node_1Profile
                        // under the FRTU_IO protocol.
                        if (converterType == ConverterList.SYNC2111M2)
                        {
                            loadCard(converterObj, tempXMLDoc, 4);
                            rtuProfileNode = tempXMLDoc.SelectSingleNode(".//Node_1Profile");
                            loadRTUProfileRowsOffsetTable(rtuProfileNode, ProtocolList.getProtocol("FRTU_IO"));
                        }
                        else if (converterType == ConverterList.SYNC2111M3)
                        {
                            loadCard(converterObj, tempXMLDoc, 7);
                            rtuProfileNode = tempXMLDoc.SelectSingleNode(".//Node_1Profile");
                            loadRTUProfileRowsOffsetTable(rtuProfileNode, ProtocolList.getProtocol("FRTU_IO"));
                        }

                        // MRTU models use the overload without a card count, which sorts rows by
                        // GPC and START instead of by card address, and read the profile under
                        // MRTU_IO.
                        if (isMRTU)
                        {
                            loadCard(converterObj, tempXMLDoc);
                            rtuProfileNode = tempXMLDoc.SelectSingleNode(".//Node_1Profile");
                            loadRTUProfileRowsOffsetTable(rtuProfileNode, ProtocolList.getProtocol("MRTU_IO"));
                        }

                        if (isPDC)
                            loadPDCEventTemplate(converterObj, tempXMLDoc);

                        // loadConversion runs only after the channels, cards and PDC template have
                        // been loaded.
                        if (!is941Series && converterType != ConverterList.SYNC1811)
                            loadConversion(tempXMLDoc);

                        // This runs last, after every channel, card and row-offset entry has been
                        // created.
                        checkforChannelDiagRows(protocolConfigObj, tempXMLDoc);
                    }
                    else
                    {
                        XmlNode settingNode = null;
                        Hashtable nodeParameters;

                        // The cellular dial-up, registration and tunnel elements are created only
                        // when DEVTYPE is "2", and they are attached directly to the converter
                        // rather than to Settings.
                        if (((Parameter)converterObj.Parameters["DEVTYPE"]).XmlInnerText == "2")
                        {
                            settingNode = tempXMLDoc.SelectSingleNode(".//CellularDialup");
                            nodeParameters = getParameters(settingNode, ElementType.CellularDialUp);
                            deviceCtrlr.LoadElement(converterObj, ElementType.CellularDialUp, null, nodeParameters, 0);

                            settingNode = tempXMLDoc.SelectSingleNode(".//Registration");
                            nodeParameters = getParameters(settingNode, ElementType.Registration);
                            deviceCtrlr.LoadElement(converterObj, ElementType.Registration, null, nodeParameters, 0);

                            settingNode = tempXMLDoc.SelectSingleNode(".//Tunnel");
                            nodeParameters = getParameters(settingNode, ElementType.Tunnel);
                            deviceCtrlr.LoadElement(converterObj, ElementType.Tunnel, null, nodeParameters, 0);
                        }

                        // For SYNC1811 the Settings element gets a single SerialPortS1 child, read
                        // from the first SerialPortS1 node in the document.
                        GenericObject settingsObj = deviceCtrlr.LoadElement(converterObj, ElementType.Settings, null, new Hashtable(), 0);

                        settingNode = tempXMLDoc.SelectSingleNode(".//SerialPortS1");
                        nodeParameters = getParameters(settingNode, ElementType.SerialPortS1);
                        deviceCtrlr.LoadElement(settingsObj, ElementType.SerialPortS1, null, nodeParameters, 0);
                    }
                }
                else
                {
                    // The test server is built from GENERAL alone, directly under parent, with no
                    // progress update, license, version check or child elements.
                    Hashtable testServerParameters = getParameters(generalData, ElementType.Converter);
                    deviceCtrlr.LoadElement(parent, ElementType.TestServer, converterType, testServerParameters, 0);
                }
            }
            else
            {
                // On this path converterType is always SYNC941 or SYNC943, so it cannot be NULL;
                // RF and serial settings load under DEVSettings and the 941 channel under
                // APPSettings.
                GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconverter + " " + modelNode.InnerText, 70);

                Hashtable converterParameters = getParameters(generalData, ElementType.Converter);
                GenericObject converterObj = deviceCtrlr.LoadElement(parent, ElementType.Converter, converterType, converterParameters, 0);

                GenericObject devSettingsObj = deviceCtrlr.LoadElement(converterObj, ElementType.DEVSettings, null, new Hashtable(), 0);
                loadRFSettings(devSettingsObj, tempXMLDoc);
                loadSerialPortSettings(devSettingsObj, tempXMLDoc);

                GenericObject appSettingsObj = deviceCtrlr.LoadElement(converterObj, ElementType.APPSettings, null, new Hashtable(), 0);
                load941Channel(appSettingsObj, tempXMLDoc);
            }
        }

        /// <summary>
        /// FRTU card loader: reads every Card element under //Node_1/CPRM, which must exist, into
        /// named modules, then groups Node_1Profile rows by their CNO value against each card
        /// address, and passes the modules, the row groups and noOfCard to AddFRTUDevice.
        /// </summary>
        private void loadCard(GenericObject convObj, XmlDocument tempXMLDoc, int noOfCard)
        {
            Hashtable cardParameters = new Hashtable();
            Dictionary<string, Hashtable> moduleInfo = new Dictionary<string, Hashtable>();
            Dictionary<int, Hashtable> diModuleRowInfo = new Dictionary<int, Hashtable>();
            Dictionary<int, Dictionary<int, Hashtable>> rtuRowInfo = new Dictionary<int, Dictionary<int, Hashtable>>();

            List<string> physicaleBoardList = new List<string>();
            ArrayList cardOffset = new ArrayList();

            // Address 255 is put first so profile rows whose CNO is 255 get their own group; for
            // example, cards at addresses 1 and 2 give the list [255, 1, 2].
            cardOffset.Add(255);
        
            XmlNode mrtuConfNode = tempXMLDoc.SelectSingleNode("//Node_1/CPRM");

            foreach (XmlNode node in mrtuConfNode)
            {
                if (node.Name.Contains("Card"))
                {
                    // Each card must carry SLTTYPE and CARDADDR. SLTTYPE 1, 2 or 3 names the
                    // module, so SLTTYPE 2 at address 3 becomes "AI Module3"; other types add only
                    // their address. Two cards of the same type at one address make Add throw.
                    cardParameters = getParameters(node, ElementType.Card);
                    int card = Convert.ToInt32(((Parameter)cardParameters["SLTTYPE"]).XmlInnerText);
                    int address = Convert.ToInt32(((Parameter)cardParameters["CARDADDR"]).XmlInnerText);
                    cardOffset.Add(address);

                    if (card == 1)
                        moduleInfo.Add("DI Module" + address, cardParameters);
                    else if (card == 2)
                        moduleInfo.Add("AI Module" + address, cardParameters);
                    else if (card == 3)
                        moduleInfo.Add("DO Module" + address, cardParameters);
                }
            }

            XmlNode rtuProfRowNode = tempXMLDoc.SelectSingleNode(".//Node_1Profile");

            // Every card address rescans all profile rows, so the work grows with cards times
            // rows; a fresh dictionary is made per address so the groups do not share entries.
            foreach (int cardOf in cardOffset)
            {
                int physicalCardNno = cardOf;
                int virtualCardNno = 0;
                diModuleRowInfo = new Dictionary<int, Hashtable>();

                foreach (XmlNode node in rtuProfRowNode.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Row"))
                    {
                        Hashtable rtuProfileRow = getRTUParameters(node, ElementType.ProfileRow);

                        virtualCardNno = Convert.ToInt32(((Parameter)rtuProfileRow["CNO"]).XmlInnerText);
                        if (virtualCardNno == physicalCardNno)
                        {
                            // The row number comes from the element name, so "Row12" gives 12; the
                            // first row seen with a given number wins.
                            int rowNO = Convert.ToInt32(node.Name.Replace("Row", string.Empty));
                            if (!diModuleRowInfo.ContainsKey(rowNO))
                                diModuleRowInfo.Add(rowNO, rtuProfileRow);
                        }

                    }

                }
                // If an address appears twice in the list, as when a card sits at 255, only the
                // first dictionary built for it is kept.
                if (!rtuRowInfo.ContainsKey(physicalCardNno))
                    rtuRowInfo.Add(physicalCardNno, diModuleRowInfo);
            }
            deviceCtrlr.AddFRTUDevice(convObj, moduleInfo, rtuRowInfo, noOfCard);
        }

        /// <summary>
        /// Maps each profile row number to the consecutive row numbers its point block covers and
        /// stores the mapping in loadingRowOffsetTable.
        /// </summary>
        private void loadRTUProfileRowsOffsetTable(XmlNode profileNode, string protocolType)
        {
            bool isFptRptExchangeDataRow = false;
            Hashtable rtuRow = null;
            int rowNumber = 0;
            int npoints = 0;
            List<int> rowOffsetList = null;

            foreach (XmlNode node in profileNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Row"))
                {
                    isFptRptExchangeDataRow = false;
                    rtuRow = getParameters(node, ElementType.ProfileRow, protocolType);
                    rowNumber = Convert.ToInt32(node.Name.Replace("Row", string.Empty));

                    if (rtuRow.Contains("NPOINTS"))
                    {
                        // For example, Row10 with NPOINTS 3 gives npoints 2 and the list [10, 11,
                        // 12]; a row without NPOINTS gives [10]; NPOINTS 0 gives -1 and an empty
                        // list.
                        npoints = Convert.ToInt32(((Parameter)rtuRow["NPOINTS"]).XmlInnerText) - 1; // Should not include the first row of offset block
                    }
                    else
                    {
                        npoints = 0;
                    }

                    // An entry already present for that row number is left unchanged, so the first
                    // definition of a row number wins.
                    if (!loadingRowOffsetTable.ContainsKey(rowNumber))
                    {
                        rowOffsetList = new List<int>();

                        for (int offset = 0; offset <= npoints; offset++)
                        {
                            rowOffsetList.Add(offset + rowNumber);
                        }

                        loadingRowOffsetTable.Add(rowNumber, rowOffsetList);
                    }
                }
            }
        }

        /// <summary>
        /// MRTU card loader: sorts Node_1Profile rows into module buckets keyed 1, 4, 2, 3 and 255
        /// in two passes, then hands the whole map to AddMRTUDevice.
        /// </summary>
        private void loadCard(GenericObject convObj, XmlDocument tempXMLDoc)
        {
            Dictionary<int, Hashtable> diModuleRowInfo = new Dictionary<int, Hashtable>();
            Dictionary<int, Hashtable> aiModuleRowInfo = new Dictionary<int, Hashtable>();
            Dictionary<int, Hashtable> doModuleRowInfo = new Dictionary<int, Hashtable>();
            // Each bucket dictionary is the same instance in both passes, so a row added in the
            // first pass is not replaced in the second.
            Dictionary<int, Hashtable> mCoupleModuleRowInfo = new Dictionary<int, Hashtable>();

            Dictionary<int, Dictionary<int, Hashtable>> rtuRowInfo = new Dictionary<int, Dictionary<int, Hashtable>>();

            XmlNode rtu_mrtuProfRowNode = tempXMLDoc.SelectSingleNode(".//Node_1Profile");

            int profileGPC = 0;
            int profileSTART = 0;
            int profilePNO = 0;

            foreach (XmlNode node in rtu_mrtuProfRowNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Row"))
                {
                    Hashtable rtuProfileRow = getRTUParameters(node, ElementType.ProfileRow);
                    
                    // The first pass reads rows through getRTUParameters and considers only rows
                    // having all of GPC, START and PNO; other rows can still be placed by the
                    // second pass.
                    if (rtuProfileRow.ContainsKey("GPC") && rtuProfileRow.ContainsKey("START") && rtuProfileRow.ContainsKey("PNO"))
                    {   
                        profileGPC = Convert.ToInt32(((Parameter)rtuProfileRow["GPC"]).XmlInnerText);
                        profileSTART = Convert.ToInt32(((Parameter)rtuProfileRow["START"]).XmlInnerText);
                        profilePNO = Convert.ToInt32(((Parameter)rtuProfileRow["PNO"]).XmlInnerText);

                        int profileRowNum = Convert.ToInt32(node.Name.Replace("Row", string.Empty));

                        // A PNO of 0xFFFE (65534) sends the row to bucket 255 whatever its GPC;
                        // any other PNO is sorted by GPC below.
                        if (profilePNO != 0xFFFE)
                        {
                            // For GPC 1 or 2, START picks the bucket: 5 goes to 1, 15 to 4 and 22
                            // to 2, while 27 matches no range and is not placed in this pass.
                            if (profileGPC == 1 || profileGPC == 2)
                            {
                                if (profileSTART >= 01 && profileSTART <= 8)
                                {
                                    if (!rtuRowInfo.ContainsKey(1))
                                    {
                                        rtuRowInfo.Add(1, diModuleRowInfo);
                                    }
                                    if (!rtuRowInfo[1].ContainsKey(profileRowNum))
                                    {
                                        rtuRowInfo[1].Add(profileRowNum, rtuProfileRow);
                                    }
                                }
                                else if (profileSTART >= 9 && profileSTART <= 20)
                                {
                                    if (!rtuRowInfo.ContainsKey(4))
                                    {
                                        rtuRowInfo.Add(4, mCoupleModuleRowInfo);
                                    }
                                    if (!rtuRowInfo[4].ContainsKey(profileRowNum))
                                    {
                                        rtuRowInfo[4].Add(profileRowNum, rtuProfileRow);
                                    }
                                }
                                else if (profileSTART >= 21 && profileSTART <= 26)
                                {
                                    if (!rtuRowInfo.ContainsKey(2))
                                    {
                                        rtuRowInfo.Add(2, aiModuleRowInfo);
                                    }
                                    if (!rtuRowInfo[2].ContainsKey(profileRowNum))
                                    {
                                        rtuRowInfo[2].Add(profileRowNum, rtuProfileRow);
                                    }
                                }
                            }
                            // GPC 4 or 5 always goes to bucket 2, and GPC 3 to bucket 3, without
                            // looking at START.
                            if (profileGPC == 4 || profileGPC == 5)
                            {
                                if (!rtuRowInfo.ContainsKey(2))
                                {
                                    rtuRowInfo.Add(2, aiModuleRowInfo);
                                }
                                if (!rtuRowInfo[2].ContainsKey(profileRowNum))
                                {
                                    rtuRowInfo[2].Add(profileRowNum, rtuProfileRow);
                                }
                            }
                            if (profileGPC == 3)
                            {
                                if (!rtuRowInfo.ContainsKey(3))
                                {
                                    rtuRowInfo.Add(3, doModuleRowInfo);
                                }
                                if (!rtuRowInfo[3].ContainsKey(profileRowNum))
                                {
                                    rtuRowInfo[3].Add(profileRowNum, rtuProfileRow);
                                }
                            }
                        }
                        if (profilePNO == 0xFFFE)
                        {
                            if (!rtuRowInfo.ContainsKey(255))
                            {
                                rtuRowInfo.Add(255, new Dictionary<int, Hashtable>());
                            }
                            if (!rtuRowInfo[255].ContainsKey(profileRowNum))
                            {
                                rtuRowInfo[255].Add(profileRowNum, rtuProfileRow);
                            }
                        }
                    }
                }
            }

            int currentModuleNo = 0;

            // The second pass rereads the rows through getParameters and places them by START
            // alone, needing no GPC or PNO.
            foreach (XmlNode node in rtu_mrtuProfRowNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Row"))
                {
                    int profileRowNum = Convert.ToInt32(node.Name.Replace("Row", string.Empty));
                    Hashtable rtuProfileRow = getParameters(node, ElementType.ProfileRow);

                    if (rtuProfileRow.ContainsKey("START"))
                    {
                        int profileRow_StartAddressRow = Convert.ToInt32(((Parameter)rtuProfileRow["START"]).XmlInnerText);

                        // START 101 to 108 goes to bucket 1, 109 to 129 to bucket 4, and 130 to
                        // 65533 to bucket 2; for example, START 120 lands in bucket 4.
                        if (profileRow_StartAddressRow > 100 && profileRow_StartAddressRow < 65534)
                        {
                            if (profileRow_StartAddressRow <= 108)
                            {
                                currentModuleNo = 1; // DI Module
                            }
                            else if (profileRow_StartAddressRow > 108 && profileRow_StartAddressRow < 130)
                            {
                                currentModuleNo = 4; // M couple module
                            }
                            else
                            {
                                currentModuleNo = 2; // AI Module
                            }

                            if (!rtuRowInfo.ContainsKey(currentModuleNo))
                            {
                                rtuRowInfo.Add(currentModuleNo, currentModuleNo == 1 ? diModuleRowInfo : (currentModuleNo == 4 ? mCoupleModuleRowInfo : aiModuleRowInfo));
                            }
                            if (!rtuRowInfo[currentModuleNo].ContainsKey(profileRowNum))
                            {
                                rtuRowInfo[currentModuleNo].Add(profileRowNum, rtuProfileRow);
                            }
                        }
                    }
                }
            }
                // Only buckets that got at least one row appear as keys in the map passed on.
                deviceCtrlr.AddMRTUDevice(convObj, rtuRowInfo);
        }

        /// <summary>
        /// Loads the LogicEngineMaster and GlobalMaster channels, with their stations, under the
        /// Globals element, reading them from //CONFIGURATION; it returns quietly when that node is
        /// missing or has no children.
        /// </summary>
        private void loadGlobals(GenericObject globalObj, XmlDocument tempXMLDoc)
        {
            XmlNode channelListNode = tempXMLDoc.SelectSingleNode("//CONFIGURATION");
           
            if (channelListNode == null || channelListNode.ChildNodes.Count < 1)
                return;

            int channelProcessed = 0;
            bool isLogicIFFound = false;

            // To place all Logic Interface Master Channels at the end of Channel List so as to get all points loaded from other channels
            foreach (XmlNode childnode in channelListNode.ChildNodes)
            {
                if (childnode.NodeType == XmlNodeType.Element && childnode.Name.StartsWith("Channel-"))
                {
                    // Accessing all the child nodes from Channel node..
                    string channelName = childnode.Attributes["Name"].Value.Trim();
                    string channelType = XmlConstants.GetProtocolType(channelName);

                    // The move happens only when isVersionCompatibleForRowUniqueness is false, and
                    // the flag limits it to the first LogicInterface_Master channel met, which is
                    // taken out and appended at the end of the list.
                    if (!isVersionCompatibleForRowUniqueness && channelType == ProtocolList.getProtocol("LogicInterface_Master"))
                    {
                        if (!isLogicIFFound)
                        {
                            channelListNode.RemoveChild(childnode);
                            channelListNode.AppendChild(childnode);

                            isLogicIFFound = true;
                        }
                    }
                }
            }
            
            // Removing the dependency of loading channels in alphabetical order.
            foreach (XmlNode childnode in channelListNode.ChildNodes)
            {
                    if (childnode.NodeType == XmlNodeType.Element && childnode.Name.StartsWith("Channel-"))
                    {
                        // The channel number comes from the element name, so "Channel-3" gives 3,
                        // and each Channel element must have a Name attribute.
                        int tCHNO = Convert.ToInt32(childnode.Name.Replace("Channel-", string.Empty));
                        // Accessing all the child nodes from Channel node..
                        string channelName = childnode.Attributes["Name"].Value.Trim();
                        string channelType = XmlConstants.GetProtocolType(channelName);

                        // LogicEngineMaster channels are named "Logic" and GlobalMaster channels
                        // keep "Diagnostics"; the name decides whether ModifyElement runs below.
                        string diagDisplayName = "Diagnostics";
                        if (channelType == ProtocolList.getProtocol("LogicEngineMaster"))
                            diagDisplayName = "Logic";

                        // Every Channel element is checked here, including channels this method
                        // does not load, so an unknown protocol name stops the whole load.
                        if (channelType == ProtocolList.getProtocol("NULL"))
                            throw new Exception(Resource.invalidprotocolname + " " + channelName);
                        if (channelType == ProtocolList.getProtocol("LogicEngineMaster") || channelType == ProtocolList.getProtocol("GlobalMaster"))
                        {
                            // Parameters of Channel..
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconfigurationpleasewait + "\n" + childnode.Name + " " + channelName, channelProcessed++ * 100);

                            // Channel parameters come from the first PRM element under the channel
                            // node.
                            XmlNode childNodeOfpModbusSlave = childnode.SelectSingleNode(".//PRM");
                            Hashtable channelParameters = getParameters(childNodeOfpModbusSlave, ElementType.Channel, channelType);

                            // The Globals display name is set only for the duration of LoadElement
                            // and then reset to null, while the new channel keeps the name.
                            globalObj.displayName = diagDisplayName;
                            GenericObject channelObj = deviceCtrlr.LoadElement(globalObj, ElementType.Channel, channelType, channelParameters, Convert.ToUInt32(tCHNO));
                            globalObj.displayName = null;
                            channelObj.displayName = diagDisplayName;

                            if (diagDisplayName != "Diagnostics")
                            {
                                // Replace applicable protocol parameters with the Logic Parameters.
                                ModifyElement((Channel)channelObj);
                            }

                           
                            // Stations 
                            int stationProcessed = 0;
                            foreach (XmlNode node in childnode.ChildNodes)
                            {
                                if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Node_"))
                                {
                                    // Parameters of Slaves..
                                    loadStation(node, channelObj, channelType);
                                }

                                // Progress advances for every child node, stations or not; with 4
                                // children it reports 0, 25, 50 and 75.
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconfigurationpleasewait + "\n" + childnode.Name + " " + channelName + " " + node.Name, stationProcessed++ * 100 / childnode.ChildNodes.Count);
                            }
                        }
                    }
            }
            // Progress is set to 100 once every channel has been handled, whether or not any
            // channel was loaded.
            GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconfigurationpleasewait, 100);
        }

    }
}
