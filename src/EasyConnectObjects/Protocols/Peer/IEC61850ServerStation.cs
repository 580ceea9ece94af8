/*
 * Represents one IEC 61850 server node under a channel and answers the automapping queries from
 * the channel's SCL file. The constructor registers the node with its parent and builds two fixed
 * parameters, and IsRowOverlapped rejects any second row with the same LDevice name and MMS tag.
 * GetDestinationAddressHeader calls InitXmlDoc, which loads the SCL file and indexes its LDevices;
 * the other automap methods read that state. GetLNInstances and ModifyAllParameters refill the
 * shared lnNodes for one LDevice, and GetDOIList reads from it. Candidate data objects are
 * filtered by GPC basic type, by selected type and by tags this node already uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ServerStation : Station
    {
        /// <summary>
        /// Row Colum Index used to sort row according to its index
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Adds itself to parent.ChildList at once, named from the number, e.g. station 3 becomes
        /// "Node_3". The automap methods cast Parent to IEC61850ServerChannel to read the SCL file
        /// and IED name.
        /// </summary>
        public IEC61850ServerStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            this.StationNo = stationNo;
            Name = "Node_" + stationNo;
            this.displayName = this.Name;
            Parent = parent;
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // Both station parameters get -1 instead of a grid column position.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }
        
        /// <summary>
        /// Initialize the parameter of station data
        /// </summary>
        public override void InitializeParameters()
        {
           
            Parameter param;
            param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // NODENO goes to XML as node P1, holding the station number with Type NODENO and Type2
            // Slave attributes; its cell stays empty.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.XmlAttributes.Add("Type2", "Slave");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "NSTATE";
            // NSTATE starts at 1 in both cell and XML and is written as node P2.
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Stores the value and its display form without checks and always reports success.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Two rows overlap when both TAG4 (LDevice name) and TAG1 (MMS tag) match. The row being
        /// checked is skipped by element key, which only works once its key is set. This method
        /// never returns true, because a match always throws.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            string mmsTag_1 = ((Parameter)row.Parameters["TAG4"]).XmlInnerText;
            string mmsTag_2 = ((Parameter)row.Parameters["TAG1"]).XmlInnerText;

            /* Check for Existance */
            foreach (GenericObject currentRow in this.ChildList)
            {
                if (currentRow is Row)
                {
                    if ((((Parameter)currentRow.Parameters["TAG4"]).XmlInnerText == mmsTag_1 && ((Parameter)currentRow.Parameters["TAG1"]).XmlInnerText == mmsTag_2))
                    {
                        if (!String.IsNullOrEmpty(row.Elementkey) && row.Elementkey == currentRow.Elementkey)
                        {
                            continue;
                        }

                        overlapWith = (Row)currentRow;

                        // The message depends on which side is a profile row, e.g. a new profile
                        // row that matches an existing mapped row reports the tag as already added
                        // in the mapping.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.themmstag + " " + mmsTag_1 + "/" + mmsTag_2 + " " + Resource.isalreadyaddedinthemapping);
                        }
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.themmstag + " " + mmsTag_1 + "/" + mmsTag_2 + " " + Resource.isalreadyaddedintheprofile);
                        }
                        else
                        {
                            throw new Exception(Resource.themmstag + " " + mmsTag_1 + "/" + mmsTag_2 + " " + Resource.isalreadyadded);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Any source row may be mapped to this node.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            return true;
        }

        /* Automap related Methods */

        /// <summary>
        /// Get the header text for each column in Grid
        /// </summary>
        /// <returns></returns>
        public override ArrayList GetDestinationAddressHeader()
        {
            // Reloads the SCL file on every call, so it throws when no SCL file is selected. It
            // must run before the other automap methods, which read the lookup state it builds.
            InitXmlDoc();
            return new ArrayList { "LDevice Name", "LN Instance", "MMS Tag" };
        }

        /// <summary>
        /// Get the Destination Protocol types based on source row's basic type
        /// </summary>
        /// <param name="basicType">Source row's Basic type</param>
        /// <returns>List of protocol types</returns>
        public AutoMap61850DestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            // DestnTypes comes from the source basic type, with its first entry as the default.
            // UsedAddress reads this node's rows, and Address1 reads the LDevices loaded by
            // InitXmlDoc.
            AutoMap61850DestItem automap = default(AutoMap61850DestItem);
            automap.DestnTypes = IEC61850ServerRowDataType.GetAutoMapDataTypeList(basicType);
            automap.DefTypeIndex = 0;
            automap.UsedAddress = this.getUsedAddress();
            automap.Address1 = this.GetLDeviceNames();

            return automap;
        }

        /* 
         * Returns the MMS tags already used by rows of this station,
         * keyed by MMS tag with the LDevice name as value
         */
        private SortedList getUsedAddress()
        {
            // When several rows share a TAG1, only the first row's LDevice is kept, because later
            // duplicates are skipped.
            SortedList sl = new SortedList();

            foreach (GenericObject obj in this.ChildList)
            {
                if (obj.ElementType == ElementType.MappedRow || obj.ElementType == ElementType.ProfileRow)
                {
                    string key = ((Parameter)obj.Parameters["TAG1"]).XmlInnerText;
                    string value = ((Parameter)obj.Parameters["TAG4"]).XmlInnerText;
                    if (!sl.ContainsKey(key))
                    {
                        sl.Add(key, value);
                    }
                }
            }

            return sl;
        }

        // To handle automapping Feature
        private Dictionary<string, System.Xml.XmlNode> ldeviceNodes;    // Ldevice List<nodes>
        private Dictionary<string, System.Xml.XmlNode> lnNodes;         // LnInstance List<nodes>
        private Dictionary<string, System.Collections.ArrayList> lnAndDOICollection; // Collection for LN and it DOI
        private StringCollection dataTagColln;
        private string iedName;
        private XmlDocument xmlDoc;
        private XmlNamespaceManager xmlNSMgr;
        private IEDMMSTags iedMMSTags;

        private string separator = "$";
        private void InitXmlDoc()
        {
            // Resets all three lookup tables, then loads the channel's SCL file. XmlResolver is
            // null, so no external DTDs or entities are resolved while loading.
            this.ldeviceNodes = new Dictionary<string, XmlNode>();
            this.lnNodes = new Dictionary<string, XmlNode>();
            this.lnAndDOICollection = new Dictionary<string, ArrayList>();
            this.xmlDoc = new XmlDocument();
            this.xmlDoc.XmlResolver = null;
            string filePath = string.Empty;
            filePath = ((IEC61850ServerChannel)Parent).SclFile;
            iedName = string.Empty;
            iedName = ((Parameter)((IEC61850ServerChannel)this.Parent).Parameters["IEDNAME"]).XmlInnerText;
            // A missing path, or one that names no file, throws before any file is opened.
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(Path.GetFileName(filePath)))
            {
                throw new Exception(Resource.selectsclfilein + " " + ProtocolName + " " + displayName);
            }
            StreamReader sr = new StreamReader(filePath, Encoding.UTF8);
            this.xmlDoc.Load(sr);
            sr.Close();
            // The namespace manager supplies the "default" prefix used by the XPath queries below;
            // IEDMMSTags receives "$" and "/" as its separators.
            this.xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref this.xmlDoc);
            iedMMSTags = new IEDMMSTags(this.xmlDoc, separator, "/");
            this.ldeviceNodes.Clear();
            // An empty IED name or no matching IED leaves ldeviceNodes empty, so no LDevices are
            // offered.
            if (!string.IsNullOrEmpty(iedName))
            {
                string query = "//default:IED [@name='" + iedName + "']";
                XmlNode iedNode = this.xmlDoc.SelectSingleNode(query, xmlNSMgr);
                if (iedNode != null)
                {
                    XmlNodeList ldeviceNodeList = iedNode.SelectNodes(".//default:LDevice", xmlNSMgr);
                    foreach (XmlNode ldevice in ldeviceNodeList)
                    {
                        // The key is the name of the LDevice's great-grandparent plus its inst. In
                        // the standard SCL layout IED/AccessPoint/Server/LDevice, that is the IED
                        // name, e.g. "IED1" and "LD0" give "IED1LD0". A repeated key makes Add
                        // throw.
                        string ldeviceName = ldevice.ParentNode.ParentNode.ParentNode.Attributes["name"].Value + ldevice.Attributes["inst"].Value;
                        this.ldeviceNodes.Add(ldeviceName, ldevice);
                    }
                }
            }
        }

        /// <summary>
        /// Get the LDevice in the loaded SCL
        /// </summary>
        /// <returns>List of LDevice as string</returns>
        public ArrayList GetLDeviceNames()
        {
            // Names come back in ldeviceNodes order, as filled by InitXmlDoc.
            ArrayList lDeviceNames = new ArrayList();
            foreach (KeyValuePair<string, XmlNode> item in this.ldeviceNodes)
            {
                lDeviceNames.Add(item.Key);
            }
            return lDeviceNames;
        }

        public ArrayList GetUnMappedLNInstances(string LdeviceName, SortedList usedList, BasicTypes srcBasicType, string selectedType)
        {
            ArrayList lnInstances = new ArrayList();
            ArrayList newInstances = new ArrayList();
            ArrayList usedInLD = new ArrayList();

            string[] split = selectedType.Split(':');
            // usedList maps each MMS tag to its LDevice name, so only tags already used in this
            // LDevice are collected.
            IDictionaryEnumerator _enumerator = usedList.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                if (Convert.ToString(_enumerator.Value) == LdeviceName)
                {
                    usedInLD.Add(_enumerator.Key);
                }
            }

            // GetLNInstances refills lnNodes for this LDevice, which GetDOIList below needs for
            // its lookups.
            lnInstances = GetLNInstances(LdeviceName);
            foreach (string instance in lnInstances)
            {
                // The part of an instance key before "$" is the LDevice name, which GetDOIList
                // compares against tag fields.
                string[] splitInstanceClass = instance.Split(separator[0]);
                ArrayList dois = this.GetDOIList(splitInstanceClass[0], instance, srcBasicType, selectedType);
                ArrayList notMappedDOIs = new ArrayList();

                foreach (RowStruct rs in dois)
                {
                    if (!usedInLD.Contains(rs.mmsTag))
                    {
                        notMappedDOIs.Add(rs.mmsTag);
                    }
                }
                // An instance is offered as long as at least one of its compatible data objects is
                // still unused in this LDevice.
                if (notMappedDOIs.Count > 0) //at least one DOI is not yet mapped, then show instance
                {
                    newInstances.Add(instance);
                }
            }

            Thread.Sleep(1);
            return newInstances;
        }

        public ArrayList GetUnMappedDOIList(string LDeviceName, string lnInstance, BasicTypes srcBasicType, SortedList usedList, string selectedType, string attribute)
        {
            ArrayList dataObjects = new ArrayList();
            ArrayList usedInLD = new ArrayList();
            ArrayList newDataObjects = new ArrayList();

            string[] split = selectedType.Split(':');
            string[] splitInstanceClass = lnInstance.Split(separator[0]);

            // GetDOIList already filters by selectedType; the final getCompatibleDOIs call also
            // requires the attribute text in each tag.
            dataObjects = this.GetDOIList(splitInstanceClass[0], lnInstance, srcBasicType, selectedType);

            IDictionaryEnumerator _enumerator = usedList.GetEnumerator();
            while (_enumerator.MoveNext())
            {
                if (Convert.ToString(_enumerator.Value) == LDeviceName)
                {
                    usedInLD.Add(_enumerator.Key);
                }
            }
            // Unlike GetUnMappedLNInstances, this method returns the RowStruct items themselves,
            // not just tags, with each GPC number kept.
            foreach (RowStruct rs in dataObjects)
            {
                if(!usedInLD.Contains(rs.mmsTag))
                {
                    newDataObjects.Add(rs);
                }
            }
            Thread.Sleep(1);
            return this.getCompatibleDOIs(selectedType, newDataObjects,attribute);
        }


        /// <summary>
        /// Reads lnNodes[lnInstance], so filllnNodes must have run for this instance's LDevice;
        /// otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        public ArrayList GetDOIList(string ldevice, string lnInstance, BasicTypes srcBasictype, string selectedType)
        {
            ArrayList dataObjects = new ArrayList();
            ArrayList mmsTags = new ArrayList();
            ArrayList temp = new ArrayList();
            string[] tagClass = lnInstance.Split(separator[0]);                
            // Overwrites the shared dataTagColln field with all tags of this LN.
            dataTagColln = iedMMSTags.GetAllMMSTags(this.lnNodes[lnInstance]);
            foreach (string tag in dataTagColln)
            {
                string[] resultTag = tag.Split('/');
                // Only tags with exactly four "/" fields are considered.
                if (resultTag.Length == 4)
                {
                    bool foundMatch = false;
                    string gclId = "-1";
                    BasicTypes gclbType=BasicTypes.NULL;

                    // A tag qualifies when its GPC number is not "-1" and maps to the source's
                    // basic type, and when the tag does not contain "Beh". For example, a
                    // type-matching tag that contains "Beh" is still dropped.
                    gclId = IEC61850ServerRowDataType.GetGpcNumber(tag);
                    gclbType = IEC61850ServerRowDataType.GetBasicType(gclId);

                    if (gclId != "-1")
                    {
                        if (srcBasictype == gclbType)
                        {
                            foundMatch = true;
                        }
                        if (tag.Contains("Beh"))
                        {
                            foundMatch = false;
                        }
                        
                    }

                    if (foundMatch)
                    {
                        // The first two "/" fields joined must equal the LDevice name. The third
                        // field becomes the RowStruct mmsTag, carried together with its GPC
                        // number.
                        if (dataObjects.Contains(resultTag[2]) == false && resultTag[0] + resultTag[1] == ldevice)
                        {
                            RowStruct rs = new RowStruct();
                            rs.mmsTag = resultTag[2];
                            rs.gpcNo = gclId;
                            dataObjects.Add(rs);
                        }
                    }
                }
            }
            Thread.Sleep(1);
            var filteredDataObjects = this.getCompatibleDOIs(selectedType, dataObjects, string.Empty);
            return filteredDataObjects;
        }

        /// <summary>
        /// Returns only instance keys whose part after "$" starts with "GGIO", e.g. "IED1LD0$GGIO1"
        /// but not "IED1LD0$LLN0". As a side effect, lnNodes then holds every LN of this LDevice.
        /// </summary>
        public ArrayList GetLNInstances(string ldeviceName)
        {
            ArrayList ln = new ArrayList();
            this.filllnNodes(ldeviceName);
            string[] classInstacneKey;
            foreach (KeyValuePair<string, XmlNode> item in this.lnNodes)
            {
                classInstacneKey = item.Key.Split(new Char[] { separator[0] });
                if (classInstacneKey[1].StartsWith("GGIO"))
                {
                    ln.Add(item.Key);
                }
            }
            return ln;
        }

        private void filllnNodes(string ldeviceName)
        {
            // Clears lnNodes first, so an unknown LDevice name leaves it empty; only direct
            // children of the LDevice node are indexed.
            this.lnNodes.Clear();
            if (this.ldeviceNodes.ContainsKey(ldeviceName))
            {
                XmlNode ldeviceNode = this.ldeviceNodes[ldeviceName];
                foreach (XmlNode node in ldeviceNode.ChildNodes)
                {
                    // LN0 is keyed by its lnClass alone, other LNs by prefix, lnClass and inst,
                    // e.g. lnClass GGIO and inst 1 with no prefix give "GGIO1". Each key is
                    // preceded by the LDevice name and "$", and the first node for a key wins.
                    if (node.Name == "LN0")
                    {
                        string lnClass = node.Attributes["lnClass"].Value;
                        string lnInstanceClass = ldeviceName + separator + lnClass;
                        if (!lnNodes.ContainsKey(lnInstanceClass)) lnNodes.Add(lnInstanceClass, node);
                    }
                    if (node.Name == "LN")
                    {
                        string prefix = string.Empty;
                        if (node.Attributes["prefix"] != null)
                        {
                            prefix = node.Attributes["prefix"].Value;
                        }
                        string lnInstance = prefix + node.Attributes["lnClass"].Value + node.Attributes["inst"].Value;
                        string lnInstanceClass = ldeviceName + separator + lnInstance;
                        if (!lnNodes.ContainsKey(lnInstanceClass)) lnNodes.Add(lnInstanceClass, node);
                    }
                }
            }
            Thread.Sleep(1);
        }

        /// <summary>
        /// Returns the Objects from the given List which are compatible to the selected DestnType
        /// </summary>
        /// <param name="selectedType">SPS/SPC/SPG/</param>
        /// <param name="list">Collection of objects</param>
        /// <returns></returns>
        private ArrayList getCompatibleDOIs(string selectedType, ArrayList list, string attribute)
        {
            ArrayList dataobjects = new ArrayList();
            var cdcname = selectedType;
            string[] result = cdcname.Split(':');
            if (string.IsNullOrEmpty(attribute))
            {
                foreach (var item in list)
                {
                    RowStruct rs = (RowStruct)item;
                    var resultPath = rs.mmsTag;
                    string[] result2 = resultPath.Split('$');
                    if (result2[2].StartsWith(result[1])) dataobjects.Add(rs);

                }
            }
            else
            {
                foreach (var item in list)
                {
                    RowStruct rs = (RowStruct)item;
                    var resultPath = rs.mmsTag;
                    string[] result2 = resultPath.Split('$');
                    if (result2[2].StartsWith(result[1]) && rs.mmsTag.Contains(attribute)) dataobjects.Add(rs);

                }
            }
            return dataobjects;
        }
        /// <summary>
        /// Fills every tag column of row from one MMS tag. It needs InitXmlDoc to have run first,
        /// and it refills lnNodes for the tag's LDevice.
        /// </summary>
        public void ModifyAllParameters(Row row, RowStruct rowStruct)
        {
            string TAG1Key = "TAG1";
            string TAG2Key = "TAG2";
            string TAG3Key = "TAG3";
            string TAG4Key = "TAG4";
            string GPCKey = "GPC";

            List<Parameter> changedParamList = new List<Parameter>();
            changedParamList.Clear();
            // The tag is split at its first "$": e.g. "LDA$GGIO1$ST$Ind1$stVal" gives the LDevice
            // "LDA", the TAG1 value "GGIO1$ST$Ind1$stVal" and the LN key part "GGIO1".
            string ldevice = rowStruct.mmsTag.Substring(0, rowStruct.mmsTag.IndexOf('$'));
            string TAG1Value = rowStruct.mmsTag.Substring(rowStruct.mmsTag.IndexOf('$') + 1);

            string lnClass = TAG1Value.Substring(0, TAG1Value.IndexOf('$'));
            row.ModifyParameter((Parameter)row.Parameters[TAG1Key], TAG1Value, out changedParamList, UpdateType.MODIFY);

            string TAG2value = string.Empty;
            string TAG3value = string.Empty;
            // A tag containing "$Oper$" takes TAG2 from the same path with "$SBOw$" in its place
            // and leaves TAG3 empty, without any SCL lookup.
            if (TAG1Value.Contains("$Oper$"))
            {
                TAG2value = TAG1Value.Replace("$Oper$", "$SBOw$");
            }
            else
            {
                bool goqflag = false;
                bool gotflag = false;
                string lnInstanceClass = ldevice + separator + lnClass;

                filllnNodes(ldevice);
                // Throws KeyNotFoundException when that LN is not indexed under the LDevice.
                dataTagColln = iedMMSTags.GetAllMMSTags(this.lnNodes[lnInstanceClass]);

                foreach (var dtag in dataTagColln)
                {
                    string[] result2 = dtag.Split('/');

                    // Takes the first field ending in "$q" whose path prefixes the row's tag. That
                    // path is built from the first two "/" fields joined, then "$", then the field
                    // without its last letter. For example, "GGIO1$ST$Ind1$q" under "LDA" gives
                    // "LDA$GGIO1$ST$Ind1$", a prefix of "LDA$GGIO1$ST$Ind1$stVal".
                    if (!goqflag && result2.Length > 2 && result2[2].EndsWith("$q"))
                    {
                        string dataObjectPath = result2[0] + result2[1] + separator + result2[2].Substring(0, result2[2].Length - 1);
                        if (rowStruct.mmsTag.StartsWith(dataObjectPath))
                        {
                            TAG2value = result2[2];
                            goqflag = true;
                        }
                    }

                    // The "$t" field is found the same way and becomes TAG3.
                    if (!gotflag && result2.Length > 2 && result2[2].EndsWith("$t"))
                    {
                        string dataObjectPath = result2[0] + result2[1] + separator + result2[2].Substring(0, result2[2].Length - 1);
                        if (rowStruct.mmsTag.StartsWith(dataObjectPath))
                        {
                            TAG3value = result2[2];
                            gotflag = true;
                        }
                    }

                    // Stops once both are found; a quality or time tag that is never found leaves
                    // that column empty.
                    if (goqflag && gotflag)
                    {
                        break;
                    }
                }
            }
            changedParamList.Clear();
            row.ModifyParameter((Parameter)row.Parameters[TAG2Key], TAG2value, out changedParamList, UpdateType.MODIFY);

            changedParamList.Clear();
            row.ModifyParameter((Parameter)row.Parameters[TAG3Key], TAG3value, out changedParamList, UpdateType.MODIFY);

            changedParamList.Clear();
            // TAG4 receives the LDevice name, and GPC receives the number stored in rowStruct.
            // Each changedParamList output is discarded.
            row.ModifyParameter((Parameter)row.Parameters[TAG4Key], ldevice, out changedParamList, UpdateType.MODIFY);

            changedParamList.Clear();
            string gpcValue = rowStruct.gpcNo;
            row.ModifyParameter((Parameter)row.Parameters[GPCKey], gpcValue, out changedParamList, UpdateType.MODIFY);

        }
    }
}
