/*
 * Maintains a converter device's configuration tree and the files that belong to it. ModifyHSBNode
 * finds the HSB master station under the first protocol-configuration group. It rebuilds that
 * station's DEFGWIF choice list and replaces its master and redundant interface children according
 * to the converter type. Other methods save event and alarm hash keys after exporting the device
 * configuration, add default rows, look up rows and stations, and list valid HMI map files. They
 * also rewrite or trim CID/IID/ICD XML files for one IED, reload DLMS meter API objects and open
 * the flash-burner dialog. Objects created here are registered in htObjects by Elementkey and
 * inserted into the device XML through devXmlCtrlr, and removals undo both along with the parent's
 * ChildList, so the three stores stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.XMLManagement;
using System.Xml.XPath;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        /// <summary>
        /// Works in two passes over the same master station: first it rebuilds the DEFGWIF choice
        /// list and deletes existing master and redundant interfaces, then it creates new ones. If
        /// no HSBMasterStation is found, nothing changes apart from the message box shown when a
        /// master channel exists.
        /// </summary>
        public void ModifyHSBNode()
        {
            GenericObject masterChannel = null;
            GenericObject mstrStation = null;
            // Only the first ProtocolConfiguration group is searched: other groups are skipped by
            // continue, and the break at the end of the body runs after that first group whether
            // or not it held a master channel.
            foreach (GenericObject grpObj in converterObj.ChildList)
            {
                if (grpObj.ElementType != ElementType.ProtocolConfiguration)
                    continue;
                foreach (GenericObject obj in grpObj.ChildList)
                {
                    if (obj is HSBMasterChannel)
                    {
                        masterChannel = obj;
                        // The prompt appears whenever an HSBMasterChannel is found, even if it has
                        // no HSBMasterStation child.
                        MessageBox.Show(Resource.pleaseverifythehsbconfigurationparameters);
                        foreach (GenericObject stObj in masterChannel.ChildList)
                        {
                            if (stObj is HSBMasterStation)
                            {
                                mstrStation = stObj;
                                break;
                            }
                        }
                        break;
                    }
                }
                break;
            }

            if (mstrStation != null)
            {
                Parameter prm = (Parameter)mstrStation.Parameters["DEFGWIF"];
                // The list is rebuilt from scratch on each call, and the No Change entry always
                // goes first; the fallback further down relies on that through DisplayList[0].
                prm.DisplayList.Clear();
                prm.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));

                //Gateway control interface
                string gatewayInterface = string.Empty;
                // Every type except SYNC3000S12R4F1 and SYNC3000S12R2F2 gets its interface names
                // from GatewayNames without a port parameter; those two pass the converter's Eport
                // parameter instead and use the digit filter in the else branch.
                if (ConverterObj.converterType != ConverterList.SYNC3000S12R4F1 && ConverterObj.converterType != ConverterList.SYNC3000S12R2F2)
                {
                    foreach (string gateway in GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), null))
                    {
                        gatewayInterface = gateway;
                        // An entry made of a single space stands for lan0 and is listed as lan0:0.
                        if (gatewayInterface == " ")
                        {
                            prm.DisplayList.Add(new ComboBoxRange("lan0:0"));
                            continue;
                        }
                        // For SYNC3000S12R6, R4, R6PDC and R6M2MGateway, eth4 and eth5 get their
                        // own entries, and eth5 also brings bond0:0 and bond1:0; any other name
                        // such as eth3 becomes eth3:0.
                        if (ConverterObj.converterType == ConverterList.SYNC3000S12R6 || ConverterObj.converterType == ConverterList.SYNC3000S12R4 || ConverterObj.converterType == ConverterList.SYNC3000S12R6PDC || ConverterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway)
                        {
                            if (gatewayInterface.Equals("eth4"))
                            {
                                prm.DisplayList.Add(new ComboBoxRange("eth4:0", "eth4:1"));
                            }
                            else if (gatewayInterface.Equals("eth5"))
                            {
                                prm.DisplayList.Add(new ComboBoxRange("eth5:0", "eth4:2"));
                                prm.DisplayList.Add(new ComboBoxRange("bond0:0"));
                                prm.DisplayList.Add(new ComboBoxRange("bond1:0"));
                            }
                            else
                                prm.DisplayList.Add(new ComboBoxRange(gatewayInterface + ":0"));
                        }
                        else if (ConverterObj.converterType == ConverterList.SYNC3000S12R2 || ConverterObj.converterType == ConverterList.SYNC261)
                        {
                            // For SYNC3000S12R2 and SYNC261, eth2 is offered only as bond0:0. This
                            // matches the create pass below, where interface number 2 is not below
                            // that family's limit of 2, so no plain eth2 interface is made.
                            if (gatewayInterface.Equals("eth2"))
                            {
                                prm.DisplayList.Add(new ComboBoxRange("bond0:0"));
                            }
                            else
                                prm.DisplayList.Add(new ComboBoxRange(gatewayInterface + ":0"));
                        }
                        else
                            prm.DisplayList.Add(new ComboBoxRange(gatewayInterface + ":0"));
                    }
                }
                else
                {
                    Parameter EthPrm = (Parameter)converterObj.Parameters["Eport"];
                    foreach (string gateway in GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), EthPrm))
                    {
                        gatewayInterface = gateway;
                        // The last character of the name is parsed as its number, so eth2 gives 2
                        // and is listed while eth5 gives 5 and is left out; a name that does not
                        // end in a digit makes Convert throw FormatException.
                        int number = Convert.ToInt16(gatewayInterface.Substring(gatewayInterface.Length - 1));
                        if (number < 4)
                            prm.DisplayList.Add(new ComboBoxRange(gatewayInterface + ":0"));
                    }
                }

                // Despite its name, bNoMatch becomes true when the current CellValue equals one of
                // the display texts. If it stays false, the stored value is no longer offered, so
                // it is reset to No Change on screen and in the XML.
                bool bNoMatch = false;
                foreach (ComboBoxRange range in prm.DisplayList)
                {
                    if (range.displayText == prm.CellValue)
                    {
                        bNoMatch = true;
                        break;
                    }
                }
                if (!bNoMatch)
                {
                    prm.CellValue = ((ComboBoxRange)prm.DisplayList[0]).displayText;
                    prm.XmlInnerText = "NoChange";
                    devXmlCtrlr.ModifyParameter(mstrStation, prm);
                }

                // DELETE master and redundant interfaces if already present
                for (int idx = mstrStation.ChildList.Count - 1; idx > -1; idx--)
                {
                    // The loop runs backwards so that removing an entry from ChildList does not
                    // shift entries still to be visited. Each removed interface leaves htObjects,
                    // the XML and ChildList together.
                    GenericObject tmpGenObj = mstrStation.ChildList[idx];
                    if (tmpGenObj is HSBMasterInterface)
                    {
                        htObjects.Remove(tmpGenObj.Elementkey);
                        devXmlCtrlr.Remove(tmpGenObj);
                        mstrStation.ChildList.Remove(tmpGenObj);
                    }
                    if (tmpGenObj is HSBRedundantInterface)
                    {
                        htObjects.Remove(tmpGenObj.Elementkey);
                        devXmlCtrlr.Remove(tmpGenObj);
                        mstrStation.ChildList.Remove(tmpGenObj);
                    }
                }
            }

            // CREATE INTERFACES

            if (mstrStation != null)
            {
                //Gateway control interface
                if (ConverterObj.converterType != ConverterList.SYNC3000S12R4F1 && ConverterObj.converterType != ConverterList.SYNC3000S12R2F2)
                {
                    // Second pass: one interface object is created per gateway name. Unless a type
                    // limit rejects the name, the object is registered in htObjects and inserted
                    // under the master station in the XML.
                    foreach (string gateway in GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), null))
                    {
                        string gatewayInterface = gateway;
                        bool canproceed = true;
                        GenericObject tmpGenObj = null;
                        int interfaceNumber = 0;
                        // The single-space entry becomes lan0 with interface number 0, matching
                        // the lan0:0 choice offered above.
                        if (gatewayInterface == " ")
                        {
                            interfaceNumber = 0;
                            gatewayInterface = "lan0";
                            tmpGenObj = objCtrlr.CreateHSBInterface(mstrStation, gatewayInterface, interfaceNumber);
                        }
                        else
                        {
                            // The interface number is the last digit of the name, so eth3 gives 3.
                            // The R6/R4 family accepts 0 to 5 and the R2/SYNC261 family 0 to 1;
                            // every other type accepts any number.
                            interfaceNumber = Convert.ToInt16(gatewayInterface.Substring(gatewayInterface.Length - 1));
                            if (ConverterObj.converterType == ConverterList.SYNC3000S12R6 || ConverterObj.converterType == ConverterList.SYNC3000S12R4 || ConverterObj.converterType == ConverterList.SYNC3000S12R6PDC || ConverterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway)
                            {
                                if (interfaceNumber < 6)
                                {
                                    tmpGenObj = objCtrlr.CreateHSBInterface(mstrStation, gatewayInterface, interfaceNumber);
                                }
                                else
                                    canproceed = false;
                            }
                            else if (ConverterObj.converterType == ConverterList.SYNC3000S12R2 || ConverterObj.converterType == ConverterList.SYNC261)
                            {
                                if (interfaceNumber < 2)
                                {
                                    tmpGenObj = objCtrlr.CreateHSBInterface(mstrStation, gatewayInterface, interfaceNumber);
                                }
                                else
                                    canproceed = false;
                            }
                            else
                                tmpGenObj = objCtrlr.CreateHSBInterface(mstrStation, gatewayInterface, interfaceNumber);

                        }
                        // canproceed is false only when a limit rejected the name, and tmpGenObj
                        // is still null then, so nothing is registered or inserted for that name.
                        if (canproceed)
                        {
                            htObjects.Add(tmpGenObj.Elementkey, tmpGenObj);
                            devXmlCtrlr.InsertToXML(mstrStation, tmpGenObj);
                        }
                    }
                }
                else
                {
                    Parameter EthPrm = (Parameter)converterObj.Parameters["Eport"];
                    GenericObject tmpGenObj = null;
                    foreach (string gateway in GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), EthPrm))
                    {
                        string gatewayInterface = gateway;
                        int number = Convert.ToInt16(gatewayInterface.Substring(gatewayInterface.Length - 1));
                        // Creation here uses a limit of 6, separate from the limit of 4 that
                        // filtered the DEFGWIF choices above.
                        if (number < 6)
                        {
                            tmpGenObj = objCtrlr.CreateHSBInterface(mstrStation, gatewayInterface, number);
                            htObjects.Add(tmpGenObj.Elementkey, tmpGenObj);
                            devXmlCtrlr.InsertToXML(mstrStation, tmpGenObj);
                        }
                    }
                }

                // After the plain interfaces, bond redundant interfaces are added: bond0 and bond1
                // with numbers 4 and 5 for the R6/R4 family, bond0 with 2 for R2/SYNC261, and
                // bond0 with 4 for SYNC3000S12R4F1 and SYNC3000S12R2F2. Each one is filled from
                // the converter by addReduntantInterface before it is registered and written to
                // the XML.
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R6 || ConverterObj.converterType == ConverterList.SYNC3000S12R4 || ConverterObj.converterType == ConverterList.SYNC3000S12R6PDC || ConverterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    GenericObject tmpGenObj = null;
                    // idx 0 gives bond0 with number 4 and idx 1 gives bond1 with number 5.
                    for (int idx = 0; idx < 2; idx++)
                    {
                        tmpGenObj = objCtrlr.CreateHSBRedundantInterface(mstrStation, "bond" + idx, idx + 4);
                        ((HSBRedundantInterface)tmpGenObj).addReduntantInterface(converterObj);
                        htObjects.Add(tmpGenObj.Elementkey, tmpGenObj);
                        devXmlCtrlr.InsertToXML(mstrStation, tmpGenObj);
                    }
                }
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R2 || ConverterObj.converterType == ConverterList.SYNC261)
                {
                    GenericObject tmpGenObj = null;
                    for (int idx = 0; idx < 1; idx++)
                    {
                        tmpGenObj = objCtrlr.CreateHSBRedundantInterface(mstrStation, "bond" + idx, idx + 2);
                        ((HSBRedundantInterface)tmpGenObj).addReduntantInterface(converterObj);
                        htObjects.Add(tmpGenObj.Elementkey, tmpGenObj);
                        devXmlCtrlr.InsertToXML(mstrStation, tmpGenObj);
                    }
                }

                if (ConverterObj.converterType == ConverterList.SYNC3000S12R4F1 || ConverterObj.converterType == ConverterList.SYNC3000S12R2F2)
                {
                    GenericObject tmpGenObj = null;
                    for (int idx = 0; idx < 1; idx++)
                    {
                        tmpGenObj = objCtrlr.CreateHSBRedundantInterface(mstrStation, "bond" + idx, idx + 4);
                        ((HSBRedundantInterface)tmpGenObj).addReduntantInterface(ConverterObj);
                        htObjects.Add(tmpGenObj.Elementkey, tmpGenObj);
                        devXmlCtrlr.InsertToXML(mstrStation, tmpGenObj);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the element's current state, such as a changed name, back to the device XML
        /// through devXmlCtrlr.
        /// </summary>
        public void RenameNode(GenericObject genObj)
        {
            devXmlCtrlr.ModifyElement(genObj);
        }

        /// <summary>
        /// Adds the default system rows to a global master station only when none of its profile
        /// rows is named WEB HMI Station Control or WEB HMI Control Status, so a repeat call does
        /// not add a second set. parent must be a GlobalMasterStation or the cast throws
        /// InvalidCastException.
        /// </summary>
        public void AddDefaultSystemRows(GenericObject parent)
        {
            int checkCount = 0;
            foreach (GenericObject tmpGenObj in ((GlobalMasterStation)parent).ChildList)
            {
                if (tmpGenObj.ElementType == ElementType.ProfileRow)
                {
                    Parameter prm = (Parameter)tmpGenObj.Parameters["GNAME"];
                    if (prm.XmlInnerText == "WEB HMI Station Control" || prm.XmlInnerText == "WEB HMI Control Status")
                    {
                        checkCount++;
                    }
                }
            }

            if (checkCount == 0)
            {
                int count = 0;
                // The rows come from AddDefaultRows with a start count of 0. Each row saves its
                // point alias name, is registered in htObjects and is inserted under parent in the
                // XML.
                foreach (Row row in ((GlobalMasterStation)parent).AddDefaultRows(count))
                {
                    row.savePointAliasName();
                    htObjects.Add(row.Elementkey, row);
                    devXmlCtrlr.InsertToXML(parent, row);
                }
            }
        }

        /// <summary>
        /// Delegates the lookup by display name to the converter object.
        /// </summary>
        public Station GetStation(string displayName)
        {
            return converterObj.GetStation(displayName);
        }

        /// <summary>
        /// Exports the device configuration as RefXml and then saves the event and alarm hash key.
        /// It does so only when the first ProtocolConfiguration group contains a Globals object
        /// that holds an EventsAndAlarms group; otherwise nothing is exported.
        /// </summary>
        public void SaveEventAndAlarmConfiguration()
        {
            GenericObject protConfiguration = null;
            GenericObject globals = null;
            GenericObject eventsAndAlarm = null;

            foreach (GenericObject grpObj in converterObj.ChildList)
            {
                if (grpObj.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfiguration = grpObj;
                    break;
                }
            }

            if (protConfiguration != null)
            {
                // The outer loop does not stop at the first hit, so when several Globals objects
                // hold an EventsAndAlarms group the last one is used.
                foreach (GenericObject obj in protConfiguration.ChildList)
                {
                    if (obj.ElementType == ElementType.Globals)
                    {
                        foreach (GenericObject grpObj in obj.ChildList)
                        {
                            if (grpObj.ElementType == ElementType.EventsAndAlarms)
                            {
                                globals = obj;
                                break;
                            }
                        }
                    }
                }

                if (globals != null)
                {
                    foreach (GenericObject obj in globals.ChildList)
                    {
                        if (obj.ElementType == ElementType.EventsAndAlarmDB)
                        {
                            eventsAndAlarm = obj;
                            break;
                        }
                    }
                    // Both branches export the same file. They differ only in where the hash key
                    // is saved: on the EventAndAlarmDB object when one exists, otherwise through
                    // EventAlarmConstants using devID and this controller.
                    if (eventsAndAlarm != null)
                    {
                        configCtrlr.ExportDeviceConfigFile(ConverterObj.Elementkey, "RefXml");
                        ((EventAndAlarmDB)eventsAndAlarm).saveHashkey();
                    }
                    else
                    {
                        configCtrlr.ExportDeviceConfigFile(ConverterObj.Elementkey, "RefXml");
                        EventAlarmConstants.saveHashkey(devID,this);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first profile row of the station whose RowNumber equals rowNo, or null when
        /// none matches; children of other element types are skipped.
        /// </summary>
        public Row getProfileRow(Station stn, int rowNo) {
            foreach (GenericObject stnChldObj in stn.ChildList)
            {
                if (stnChldObj.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)stnChldObj).RowNumber == rowNo)
                        return (Row)stnChldObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps only files with a .map extension in any letter case that devXmlCtrlr accepts as
        /// HMI map files, and returns their names without folder or extension. For example, a valid
        /// Main.MAP yields Main. The list is empty when no file qualifies.
        /// </summary>
        public List<string> GetValidHMIFiles(Webserver HMIObj)
        {
            List<string> displayList = new List<string>();
            foreach (string Filepath in GetWebHMIFiles(HMIObj))
            {
                if (System.IO.Path.GetExtension(Filepath).ToLower() == ".map")
                {
                    bool bValid = devXmlCtrlr.isValidHMIMapFile(Filepath);
                    if (bValid)
                    {
                        displayList.Add(System.IO.Path.GetFileNameWithoutExtension(Filepath));
                    }
                }
            }
            return displayList;
        }

        public bool isHMISettPreferenceFileExists()
        {
            // The preference file is webconfig.xml inside the device's HMI folder, which the
            // project file controller finds by devID.
            string filePath = ProjectFileController.Instance().GetHMIFolder(this.devID) + "\\webconfig.xml";
            if (System.IO.File.Exists(filePath)) return true;
            else return false;
        }

        /// <summary>
        /// Copies the converter's LAN IP, subnet and gateway into the Address of this IED's
        /// ConnectedAP in a CID or IID file, then saves the file in place.
        /// </summary>
        public void updateCIDDeviceDetails(string filepath, GenericObject genObj)
        {
            // The document is loaded here, before the existence and extension checks below, so the
            // path must already point to a readable XML file.
            System.IO.StreamReader sreader = new System.IO.StreamReader(filepath, Encoding.UTF8);
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.Load(sreader);
            sreader.Close();

            EasyConnect.EasyConnectObjects.SettingsObjects.LanInterface LanSettings = null;
            string iedIpAddress = string.Empty;
            string iedGatewayAddress = string.Empty;
            string iedSubnetAddress = string.Empty;
            // IEDNAME selects the ConnectedAP element through its iedName attribute; the parameter
            // text is trimmed first.
            string iedName = ((Parameter)genObj.Parameters["IEDNAME"]).XmlInnerText.Trim();
            

            if (System.IO.File.Exists(filepath) && (System.IO.Path.GetExtension(filepath).ToLower() == ".cid" || System.IO.Path.GetExtension(filepath).ToLower() == ".iid"))
            {

                if (ConverterObj != null)
                {
                    GenericObject tmpGenObj = ConverterObj.GetLanSettingsObj();
                    // Only the first LanIterface child of the converter's LAN settings supplies
                    // the addresses.
                    foreach (GenericObject childObj in tmpGenObj.ChildList)
                    {
                        if (childObj.ElementType == ElementType.LanIterface)
                        {
                            LanSettings = (EasyConnect.EasyConnectObjects.SettingsObjects.LanInterface)childObj;
                            break;
                        }

                    }
                }

                if (LanSettings != null)
                {
                    iedIpAddress = ((Parameter)LanSettings.Parameters["Ip"]).XmlInnerText;
                    iedGatewayAddress = ((Parameter)LanSettings.Parameters["Gateway"]).XmlInnerText;
                    iedSubnetAddress = ((Parameter)LanSettings.Parameters["Subnet"]).XmlInnerText;
                }

                
                // The default prefix in the queries is resolved by the namespace manager that
                // XMLHandler builds for this document.
                XmlNamespaceManager ns = EasyConnect.GlobalData.XMLHandler.GetNameSpaceMgr(ref xmldoc);
                string query = "//default:ConnectedAP [@iedName='" + iedName + "']";
                XmlNode node = xmldoc.SelectSingleNode(query, ns);

                if (node != null)
                {
                    XmlNode adrsNode = node.SelectSingleNode(".//default:Address", ns);
                    if (adrsNode != null)
                    {
                        string childQuery = ".//default:P [@type='IP']";
                        XmlNode ipNode = adrsNode.SelectSingleNode(childQuery, ns);
                        childQuery = ".//default:P [@type='IP-SUBNET']";
                        XmlNode subNode = adrsNode.SelectSingleNode(childQuery, ns);
                        childQuery = ".//default:P [@type='IP-GATEWAY']";
                        XmlNode gtwyNode = adrsNode.SelectSingleNode(childQuery, ns);

                        // Each address is written only when its P element exists and the converter
                        // value is not a zero address according to isIPAddressZero; otherwise the
                        // value already in the file is kept.
                        if (ipNode != null && !GlobalData.GeneralValidation.isIPAddressZero(iedIpAddress))
                        {
                            ipNode.InnerText = iedIpAddress.Trim();
                        }
                        if (subNode != null && !GlobalData.GeneralValidation.isIPAddressZero(iedSubnetAddress))
                        {
                            subNode.InnerText = iedSubnetAddress.Trim();
                        }
                        if (gtwyNode != null && !GlobalData.GeneralValidation.isIPAddressZero(iedGatewayAddress))
                        {
                            gtwyNode.InnerText = iedGatewayAddress.Trim();
                        }
                        // The file is saved only when the matching ConnectedAP has an Address
                        // element; otherwise the loaded document is discarded and the file is left
                        // untouched.
                        xmldoc.Save(filepath);
                    }
                }
            }
        }

        /// <summary>
        /// Trims a CID, IID or ICD file down to one IED and saves it in place. Every ConnectedAP
        /// whose iedName differs from IEDNAME is removed, and so is every IED whose name differs.
        /// With IEDs A, B and C and IEDNAME B, only B's ConnectedAP and IED remain; if nothing
        /// matches, all of them are removed.
        /// </summary>
        public void formatExportedFile(string filepath, GenericObject genObj)
        {
            System.IO.StreamReader sreader = new System.IO.StreamReader(filepath, Encoding.UTF8);
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.Load(sreader);
            sreader.Close();
            string iedName = ((Parameter)genObj.Parameters["IEDNAME"]).XmlInnerText.Trim();

            if (System.IO.File.Exists(filepath) && (System.IO.Path.GetExtension(filepath).ToLower() == ".cid" || System.IO.Path.GetExtension(filepath).ToLower() == ".iid" || System.IO.Path.GetExtension(filepath).ToLower() == ".icd"))
            {
                XmlNamespaceManager ns=EasyConnect.GlobalData.XMLHandler.GetNameSpaceMgr(ref xmldoc);
                XmlNodeList nd = xmldoc.SelectNodes("//default:ConnectedAP",ns);

                string query = "//default:ConnectedAP [@iedName='" + iedName + "']";
                XmlNode selectedNode = xmldoc.SelectSingleNode(query, ns);

                // The list is walked backwards, and each node is compared by reference with the
                // one selected node, so only that exact element survives.
                for (int itr = nd.Count - 1; itr >= 0; itr--)
                {
                    XmlNode node = nd[itr];
                    if (node.NodeType == System.Xml.XmlNodeType.Element && node.Name.StartsWith("ConnectedAP"))
                    {
                        if (node != selectedNode)
                            node.ParentNode.RemoveChild(node);
                    }
                }


                query = string.Empty;
                query = "//default:IED [@name='" + iedName + "']";
                XmlNode selIED = xmldoc.SelectSingleNode(query, ns);

                XmlNodeList IED = xmldoc.SelectNodes("//default:IED",ns);
                for (int itr = IED.Count - 1; itr >= 0; itr--)
                {
                    XmlNode node = IED[itr];
                    if (node.NodeType == System.Xml.XmlNodeType.Element && node.Name.StartsWith("IED"))
                    {
                        if (node != selIED)
                            node.ParentNode.RemoveChild(node);
                    }
                }
                xmldoc.Save(filepath);
            }
        }

        /// <summary>
        /// Rebuilds a DLMSApi object's meter data in four steps. Existing children are deleted,
        /// meter object details are loaded for mtrType, and associations are recreated when not
        /// loading. Finally the API's own htObjects table is filled with one MeterObject per
        /// display name. genObj must be a DLMSApi or the casts throw.
        /// </summary>
        public void initiateMeterAPIs(GenericObject genObj, bool isLoading, int mtrType)
        {
            int count;
            if (genObj.ChildList.Count > 0)
            {
                // Children are removed from the end; a data profile also has its tree node deleted
                // in the configurator before DeleteElement runs.
                for (count = genObj.ChildList.Count - 1; count >= 0; count--)
                {
                    if(genObj.ChildList[count].ElementType==ElementType.DataProfile)
                    configCtrlr.GetConfigurator().deleteTreeNode(genObj.ChildList[count].Elementkey, false, "Data Profile");
                    DeleteElement(genObj.ChildList[count].Elementkey);
                }
                // ChildList and the API's own table are emptied after the loop, so both start
                // empty for the reload.
                genObj.ChildList.Clear();
                ((DLMSApi)genObj).htObjects.Clear();
            }
            Communication.MeterAPI.MC_DB_Controller mc_dbCtrlr = new Communication.MeterAPI.MC_DB_Controller();
            ((DLMSApi)genObj).listDict = mc_dbCtrlr.getMeterObjectDetails(mtrType);

            // When isLoading is true the association list is left as it is. It is also kept when
            // the database returns no association rows.
            if (!isLoading)
            {
                List<Dictionary<string, string>> lstDict = mc_dbCtrlr.getAssociationDetails("Meter.dll");
                if (lstDict.Count > 0)
                {
                    ((DLMSApi)genObj).associationList.Clear();
                    foreach (Dictionary<string, string> dict in lstDict)
                    {
                        // Each association's number comes from its Number column, and the total
                        // row count is passed to every association.
                        count = Convert.ToInt32(dict["Number"]);
                        MC_Association association = new MC_Association(genObj, count, dict, lstDict.Count);
                        ((DLMSApi)genObj).associationList.Add(association);
                        htObjects.Add(association.Elementkey, association);
                        devXmlCtrlr.InsertToXML(genObj, association);
                    }
                }
            }

            // The shared data-type table in the MC_dtHandler singleton is refilled on every call.
            EasyConnect.GlobalData.MeterAPI.MC_dtHandler mc_dtHandler = GlobalData.MeterAPI.MC_dtHandler.Instance();
            mc_dtHandler.fillDataTable(mc_dbCtrlr.getDataTypeDT());

            foreach (Dictionary<string, string> dict in ((DLMSApi)genObj).listDict)
            {
                // Entries whose DispName is already a key are skipped, so for duplicate display
                // names the first entry wins.
                if (((DLMSApi)genObj).htObjects.ContainsKey(dict["DispName"]))
                    continue;
                MeterObject mObj = new MeterObject(dict, ((DLMSApi)genObj).associationList);
                ((DLMSApi)genObj).htObjects.Add(mObj.displayName, mObj);
            }
        }

        /// <summary>
        /// Opens the modal flash-burner dialog. A DLMS_API channel with a data profile burns from
        /// that profile into the API subfolder. Without a profile, API\firmware.bin must already
        /// exist, and the burn then uses genObj and path. Any other channel protocol uses the
        /// tunnel type. Without a channel child only an error is shown.
        /// </summary>
        public void generate941files(GenericObject genObj, string path)
        {
            GenericObject chnl = genObj.GetChild(ElementType.Channel);
            if (chnl == null)
            {
                MessageBox.Show("Please configure DLMS API or DLMS Tunnel to Update.", "DataProfile not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (chnl.ProtocolType == ProtocolList.getProtocol("DLMS_API"))
            {
                if (genObj.GetChild(ElementType.DataProfile) != null)
                {
                    DataProfile dp = (DataProfile)genObj.GetChild(ElementType.DataProfile);
                    flcsFlashBurner burner = new flcsFlashBurner(dp, path + "\\API", false, API_TYPE.API);
                    burner.ShowDialog();
                    return;
                }
                else
                {
                    if (!System.IO.File.Exists(path + "\\API\\firmware.bin"))
                    {
                        MessageBox.Show("Please configure DataProfile and Update.", "DataProfile not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    flcsFlashBurner burner = new flcsFlashBurner(genObj, path, true, API_TYPE.API);
                    burner.ShowDialog();
                    return;
                }
            }
            flcsFlashBurner burnerTUN = new flcsFlashBurner(genObj, path, true, API_TYPE.TUNNEL);
            burnerTUN.ShowDialog();
        }

        /// <summary>
        /// Searches every station for a child whose NAME parameter contains aliasName as a
        /// substring, so P1 also matches P10. An empty alias returns null at once, as does a search
        /// with no match.
        /// </summary>
        public Row getRowFromAliasName(string aliasName)
        {
            Row row = null;
            if (aliasName != string.Empty)
            {
                List<Station> stnObjList = GetAllStations();
                foreach (GenericObject stGenObj in stnObjList)
                {
                    foreach (GenericObject rowGenObj in stGenObj.ChildList)
                    {
                        Parameter prmPAliasName = (Parameter)rowGenObj.Parameters["NAME"];
                        if (prmPAliasName != null)
                        {
                            if (prmPAliasName.XmlInnerText.Contains(aliasName))
                            {
                                row = (Row)rowGenObj;
                                // The break leaves only the inner loop, so a later station with a
                                // match replaces the row found earlier; the result is the first
                                // match in the last matching station.
                                break;
                            }
                        }
                    }
                }
            }
            return row;
        }
    }
}
