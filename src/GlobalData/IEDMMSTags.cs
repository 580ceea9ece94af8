using System;
using System.Xml;
using System.Collections.Specialized;
using System.Collections.Generic;
using EasyConnect.GeneralForms;

namespace EasyConnect.GlobalData 
{
    /// <summary>
    /// This class creates all possible tags for the ied nodes.
    /// it is mandatory that tag will contain namespace. It also contains fc for data attributes
    /// eg # MR$q$flag == + LLN0$ST$Mod$status
    /// please generate all tags only once, or will have to save the file again and again
    /// every time mms tags have to be accessed save the tags separately. These tags wont change
    /// make the assumption at data sent from scl file is always valid
    /// </summary>
    public class IEDMMSTags
    {
        /// <summary>
        /// Held with the namespace manager built from it, so every XPath below resolves the
        /// "default" prefix against this document.
        /// </summary>
        private System.Xml.XmlDocument xmlDoc;
        private System.Xml.XmlNamespaceManager xmlNSManager;

        private string delimiter;
        private string tabChar;
        private StringCollection mmsTagColln;

        private int lnCount;
        private int lnIndex;
        private bool isReportProgress;

        // This dictionary contains.
        // Key - string containing one of these xpath -> "//default:DOType", "//default:DAType"
        // Value - XmlNodeList containing all the respective tags
        private Dictionary<string, XmlNodeList> xmlNodeDict = new Dictionary<string, XmlNodeList>();

        /// <summary>
        /// The DOType and DAType lists are cached once here, so nodes added to the document after
        /// construction are not seen by the recursion.
        /// </summary>
        public IEDMMSTags(System.Xml.XmlDocument xmlDoc, string delimiter, string tabChar)
        {
            this.xmlDoc = xmlDoc;
            xmlNSManager = XMLHandler.GetNameSpaceMgr(ref this.xmlDoc);
            this.delimiter = delimiter;
            this.tabChar = tabChar;
            this.mmsTagColln = new StringCollection();
            this.xmlNodeDict.Clear();
            // The keys must match the xPath strings set in getMMSTags exactly, since those strings
            // index this dictionary.
            this.xmlNodeDict.Add("//default:DOType", this.xmlDoc.SelectNodes("//default:DOType", this.xmlNSManager));
            this.xmlNodeDict.Add("//default:DAType", this.xmlDoc.SelectNodes("//default:DAType", this.xmlNSManager));
            isReportProgress = false;
            lnCount = 0;
            lnIndex = 0;
        }
        /// <summary>
        /// Call this method to get all tags of all IEDs
        /// </summary>
        /// <returns></returns>
        public StringCollection GetAllMMSTags()
        {
            this.mmsTagColln.Clear();
            string xPath = string.Empty;
            xPath = "//default:IED";
            XmlNodeList iedNodeList = this.xmlDoc.SelectNodes(xPath, this.xmlNSManager);
            XmlNode iedNode;
            // Only this overload turns on progress reporting, and it stays on for later calls on
            // the same instance.
            isReportProgress = true;
            // The count must be finished before any IED is walked, because the progress percentage
            // divides the running index by it.
            lnCount = 0;
            lnIndex = 0;

            // find number of logical nodes
            foreach (object obj in iedNodeList)
            {
                iedNode = (XmlNode)obj;
                foreach (XmlNode ldeviceNode in iedNode.SelectNodes(".//default:LDevice", xmlNSManager))
                {
                    // Only direct LN0 and LN children are counted, matching what getMMSTagsForIED
                    // walks, so progress reaches but does not pass 100.
                    if(ldeviceNode.NodeType == XmlNodeType.Element)
                        foreach (XmlNode lNode in ldeviceNode.ChildNodes)
                            if (lNode.Name == "LN0" || lNode.Name == "LN")
                                lnCount++;
                }
            }
            foreach (object obj in iedNodeList)
            {
                iedNode = (XmlNode)obj;
                this.getMMSTagsForIED(iedNode);
            }
            return this.mmsTagColln;
        }

        /// <summary>
        /// Call this method to get all tags of a specific ied with tags for IED.sldName
        /// </summary>
        /// <returns></returns>
        public StringCollection GetAllMMSTags(string iedName)
        {
            this.mmsTagColln.Clear();
            string xPath = string.Empty;
            // The IED name is placed inside single quotes in the XPath, so a name containing a
            // quote breaks the query.
            xPath = "//default:IED [@name='" + iedName + "']";
            XmlNode iedNode = this.xmlDoc.SelectSingleNode(xPath, this.xmlNSManager);
            if (iedNode != null)
            {
                this.getMMSTagsForIED(iedNode);
            }
            return this.mmsTagColln;
        }

        /// <summary>
        /// Call this method to get all tags of a specific ied and a specific lD/LN0 node with tags for
        /// ied name + ldinst + prefix+lnClass+lnInst
        /// </summary>
        /// <returns></returns>
        public StringCollection GetAllMMSTags(string iedName, string ldInst, bool isLLN0, string prefix,
            string lnClass, string lnInst)
        {
            this.mmsTagColln.Clear();

            string xPath = string.Empty;
            xPath = "//default:IED [@name='" + iedName + "']";
            xPath += "//default:LDevice[@inst='" + ldInst + "']";
            if (isLLN0)
            {
                // For LLN0 only lnClass is matched, and prefix and lnInst are still joined into
                // the tag prefix below, so callers pass them empty.
                xPath += "//default:LN0[@lnClass='" + lnClass + "']";
            }
            else
            {
                xPath += "//default:LN[@prefix='" + prefix + "' and @lnClass='" + lnClass + "' and @inst='" + lnInst + "']";
            }
            XmlNode lnNode = this.xmlDoc.SelectSingleNode(xPath, this.xmlNSManager);
            if (lnNode == null)
            {
                throw new Exception(Resource.thespecifiedxmlnodenotfoundinthexmldocument + " \n " + Resource.xpathexpressionis + xPath);
            }
            else
            {
                if (lnNode.Attributes["lnType"] != null)
                {
                    xPath = "//default:LNodeType [@id = '" + lnNode.Attributes["lnType"].Value + "']";
                    XmlNode lnDoIdNode = this.xmlDoc.SelectSingleNode(xPath, this.xmlNSManager);
                    if (lnDoIdNode == null)
                    {
                        throw new Exception(Resource.thelnodetypexmlnodenotfoundinthexmldocument + " \n " + Resource.xpathexpressionis + xPath);
                    }
                    else
                    {
                        string mmsTag;
                        foreach (XmlNode childNode in lnDoIdNode.ChildNodes)
                        {
                            if (childNode.NodeType == XmlNodeType.Element && childNode.Name == "DO")
                            {
                                // The FC is later inserted at the end of this prefix, so its
                                // length is passed as the insert position.
                                mmsTag = iedName + tabChar + ldInst + tabChar + prefix + lnClass + lnInst;
                                this.getMMSTags(childNode, mmsTag, mmsTag.Length);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception(Resource.theselectedxmlnodehasnolntypeattribute + " \n " + Resource.xpathexpressionis + xPath);  
                }
            }
            return this.mmsTagColln;
        }

        /// <summary>
        /// Call this method to get all tags of a specific ied and a specific lD/LN0 node with tags for ied name + ldinst + prefix+lnClass+lnInst
        /// </summary>
        /// <returns></returns>
        public StringCollection GetAllMMSTags(XmlNode xmlNodeLn0OrLn)
        {
            this.mmsTagColln.Clear();

            string xPath = string.Empty;

            // Assumes the node sits four levels below its IED element and directly under its
            // LDevice; other layouts throw a NullReferenceException.
            string iedName = xmlNodeLn0OrLn.ParentNode.ParentNode.ParentNode.ParentNode.Attributes["name"].Value;
            string ldInst = xmlNodeLn0OrLn.ParentNode.Attributes["inst"].Value;
            string lnClass = xmlNodeLn0OrLn.Attributes["lnClass"].Value;
            string prefix = string.Empty;
            string inst = string.Empty;
            if (xmlNodeLn0OrLn.Name == "LN")
            {
                prefix = xmlNodeLn0OrLn.Attributes["prefix"] != null ? xmlNodeLn0OrLn.Attributes["prefix"].Value : string.Empty;
                inst = xmlNodeLn0OrLn.Attributes["inst"].Value;
            }

            xPath = "//default:LNodeType [@id = '" + xmlNodeLn0OrLn.Attributes["lnType"].Value + "']";
            XmlNode lnDoIdNode = this.xmlDoc.SelectSingleNode(xPath, this.xmlNSManager);
            // Unlike the other overloads, every child is passed on here, including non-DO elements
            // and text; getMMSTags filters by node type and name.
            foreach (XmlNode childNode in lnDoIdNode.ChildNodes)
            {
                string mmsTag = iedName + tabChar + ldInst + tabChar + prefix + lnClass + inst;
                this.getMMSTags(childNode, mmsTag, mmsTag.Length);
            }
            return this.mmsTagColln;
        }

        /// <summary>
        /// For get the MMS tag of all IED.
        /// </summary>
        private void getMMSTagsForIED(XmlNode iedNode)
        {
            string mmsTag;
            string xPath = string.Empty;
            // All Logical Devices

            if (iedNode != null)
            {
                foreach (XmlNode ldeviceNode in iedNode.SelectNodes(".//default:LDevice", this.xmlNSManager))
                {
                    // All Logical Nodes
                    foreach (XmlNode lNode in ldeviceNode.ChildNodes)
                    {
                        string lInst = string.Empty;
                        if (lNode.Name == "LN0")
                        {
                            // For LN0 the path segment is the lnClass alone, with no prefix or
                            // instance.
                            lInst = lNode.Attributes["lnClass"].Value;
                        }
                        else if (lNode.Name == "LN")
                        {
                            lInst = lNode.Attributes["prefix"] != null ? lNode.Attributes["prefix"].Value : string.Empty;
                            lInst = lInst + lNode.Attributes["lnClass"].Value + lNode.Attributes["inst"].Value;
                        }
                        else
                        {
                            continue;
                        }
                        if (isReportProgress)
                        {
                            // Integer percentage, rounded down; for example, with 8 nodes the
                            // fourth one shown (index 3) reports 37.
                            int progress = (lnIndex * 100) / lnCount;
                            // The IED name and LDevice inst are joined with no separator, the same
                            // way the tag path is built below.
                            string iedInfo = iedNode.Attributes["name"].Value + ldeviceNode.Attributes["inst"].Value + tabChar + lInst;
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.creatingmmstag + "\n" + iedInfo, progress);
                            lnIndex++;
                        }
                        xPath = "//default:LNodeType [@id = '" + lNode.Attributes["lnType"].Value + "']";
                        // Logical Node

                        XmlNode subNode = this.xmlDoc.SelectSingleNode(xPath, this.xmlNSManager);

                        if (subNode != null)
                        {
                            foreach (XmlNode childNode in subNode.ChildNodes)
                            {
                                mmsTag = iedNode.Attributes["name"].Value;
                                mmsTag += ldeviceNode.Attributes["inst"].Value;
                                // The IED name and LDevice inst are joined, then a tab char
                                // separates them from the LN segment, for example IED1LD0, tab,
                                // MMXU1.
                                mmsTag = mmsTag + tabChar + lInst;
                                // start search for DO
                                this.getMMSTags(childNode, mmsTag, mmsTag.Length);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursive call to populate StringCollection
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="mmsTag"></param>
        private void getMMSTags(XmlNode xmlNode, string mmsTag, int fcIndex)
        {
            string xPath = string.Empty;
            string bType = string.Empty;
            if (xmlNode.NodeType == XmlNodeType.Element)
            {
                string fc;
                // Other element names, such as DAI or Private, leave xPath empty; any that reach
                // the lookup below are skipped.
                switch (xmlNode.Name)
                {
                    case "DO":    
                    case "SDO":
                        mmsTag = mmsTag + delimiter + xmlNode.Attributes["name"].Value;
                        xPath = "//default:DOType";
                        break;
                    case "DA":
                        fc = xmlNode.Attributes["fc"].Value;
                        mmsTag = mmsTag + delimiter + xmlNode.Attributes["name"].Value;
                        // insert FC
                        mmsTag = mmsTag.Insert(fcIndex, delimiter + xmlNode.Attributes["fc"].Value);

                        // It is DAType tag
                        bType = xmlNode.Attributes["bType"].Value;
                        xPath = "//default:DAType";
                        break;

                    // BDA are not in DA need to explore
                    case "BDA":
                        mmsTag = mmsTag + delimiter + xmlNode.Attributes["name"].Value;
                        bType = xmlNode.Attributes["bType"].Value;

                        // It is DAType tag
                        xPath = "//default:DAType";
                        break;
                }
            }
            // Keeps descending while the node has no basic type (DO, SDO) or is a Struct; any
            // other bType ends the path.
            if (xmlNode.Name != "Private" && (bType == string.Empty || bType == "Struct") && xmlNode.NodeType != XmlNodeType.Comment)
            {
                if (!xmlNodeDict.ContainsKey(xPath))
                    return;
                // A linear scan of the cached types; the first id that matches the type attribute
                // wins and later duplicates are ignored.
                foreach (XmlNode slNode in xmlNodeDict[xPath])
                {
                    if (slNode.Attributes["id"].Value == xmlNode.Attributes["type"].Value)
                    {
                        foreach (XmlNode childNode in slNode.ChildNodes)
                        {
                            this.getMMSTags(childNode, mmsTag, fcIndex);
                        }
                        break;
                    }
                }
            }
            else
            {
                // Leaf: the basic type follows a tab char, and the finished path is added without
                // any duplicate check.
                mmsTag = mmsTag + tabChar + bType;
                this.mmsTagColln.Add(mmsTag);
            }
        }
    }
}
