/*
 * Models a server node under an ICCP_Peer channel as a SlaveStation with node-number, node-state
 * and local-name parameters, rejecting rows that repeat an ICCP type and tag pair and supplying
 * destination choices for auto-mapping. GetDestinationAddressHeader loads the channel's ICCP
 * configuration file into ICCPTagList. GetDestinationProtocolTypes, GetICCPTags and
 * GetUnMappedICCPTAG then filter that list by point type, ICCP type and tags already used, so the
 * header call has to come first. ModifyAllParameters writes a chosen tag's type, name and GPC into
 * a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class ICCPPeerServerStation : Station
    {

        #region Parameter Row/Col Index
        /// <summary>
        /// LOCNAME is column 0; NODENO and NSTATE hold -1 rather than a column position.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Replaced on every InitICCPTagList call, so it holds the last configuration file parsed.
        /// </summary>
        private XmlDocument xmlDoc = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Built like the client station but as a SlaveStation named Server_Node_N; the row-column
        /// table is filled before InitializeParameters indexes it.
        /// </summary>
        public ICCPPeerServerStation(GenericObject parent, uint stationNo)
        {
            ElementType = GlobalData.ElementType.SlaveStation;
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("ICCP_Peer");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("ICCP_Peer");

            string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);

            StationNo = stationNo;
            Name = "Server_Node_" + stationNo.ToString();
            displayName = Name;
            
            Parent = parent;
            Parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int colIndex = 0;
            rowColIndexTable.Add("LOCNAME", colIndex++);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }
        #endregion

        #region Initialize Node Parameters

        public override void InitializeParameters()
        {
            Parameter field;

            field = new Parameter();
            field.Key = "NODENO";
            field.CellValue = StationNo.ToString();
            field.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            field.IsCellEnabled = false;
            field.IsHeading = false;
            field.HeaderText = "Node Number";
            field.XmlInnerText = StationNo.ToString();
            field.XmlAttributes.Add("Type", field.Key);
            // Type2 marks the node as Slave; the client station writes Master here.
            field.XmlAttributes.Add("Type2", "Slave");
            field.RowColIndex = rowColIndexTable[field.Key];
            field.XmlIndex = 0;
            field.XmlNodeName = "P1";
            Parameters.Add(field.Key, field);
            
            field = new Parameter();
            field.Key = "NSTATE";
            field.CellValue = "1";
            field.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            field.IsCellEnabled = false;
            field.IsHeading = false;
            field.HeaderText = "Node State";
            field.XmlInnerText = "1";
            field.XmlAttributes.Add("Type", field.Key);
        
            field.RowColIndex = rowColIndexTable[field.Key];
            field.XmlIndex = 1;
            field.XmlNodeName = "P2";
            
            Parameters.Add(field.Key, field);

            // LOCNAME starts empty; InitICCPTagList compares it with the control center name in
            // the configuration file, and the client station copies it into a new row's TAG2.
            field = new Parameter();
            field.Key = "LOCNAME";
            field.CellValue = string.Empty;
            field.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;

            field.IsCellEnabled = false;
            field.IsHeading = false;
            field.HeaderText = "Local Control Center Name";
            field.XmlInnerText = string.Empty;
            field.XmlAttributes.Add("Type", field.Key);
                
            field.RowColIndex = rowColIndexTable[field.Key];
            field.XmlIndex = 2;
            field.XmlNodeName = "P3";

            Parameters.Add(field.Key, field);
        }
        #endregion
        
        /// <summary>
        /// Takes the new XML value as given, derives the display text from it, ignores mode,
        /// reports no dependent changes and always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
   
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }
        
        /// <summary>
        /// A row whose ICCPTYPE and TAG1 both equal those of another row in ChildList is rejected
        /// with an exception whose text depends on which side is a profile row; without a match the
        /// result is false, so true is never returned.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;

            string ICCP_TYPE = ((Parameter)row.Parameters["ICCPTYPE"]).XmlInnerText;
            string ICCP_TAG = ((Parameter)row.Parameters["TAG1"]).XmlInnerText;

            foreach (GenericObject obj in this.ChildList)
            {
                if (obj is Row && obj != row && ((Parameter)obj.Parameters["ICCPTYPE"]).XmlInnerText == ICCP_TYPE && ((Parameter)obj.Parameters["TAG1"]).XmlInnerText == ICCP_TAG)
                {
                    overlapWith = (Row)obj;

                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        throw new Exception(Resource.theiccptag + " "+ ICCP_TAG + " "+ Resource.ofthedatatype + " " + ICCP_TYPE + " "+ Resource.isalreadyconfiguredinthemapping);

                    if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        throw new Exception(Resource.theiccptag + " " +ICCP_TAG +" "+ Resource.ofthedatatype +" " + ICCP_TYPE + " " + Resource.isalreadyconfiguredintheprofile);

                    throw new Exception(Resource.theiccptag +" "+ ICCP_TAG + " "+ Resource.ofthedatatype + " " + ICCP_TYPE + " " + Resource.isalreadyconfigured);
                }
            }

            return false;            
        }

        /// <summary>
        /// Any source row may be mapped to this server, whatever its basic type.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            return true;
        }

        /// <summary>
        /// Reloads the ICCP tags from the configuration file on each call, so file and name errors
        /// surface here as exceptions; the header itself has a single ICCP Tag column.
        /// </summary>
        public override ArrayList GetDestinationAddressHeader()
        {
            InitICCPTagList();
            ArrayList startAddressHeader = new ArrayList() { "ICCP Tag" };
            return startAddressHeader;
        }

        /// <summary>
        /// Requires ICCPTagList to be loaded. Collects the ICCP types allowed for the source basic
        /// type, the default position in that list, the tags already used by rows, and the file
        /// tags of the default type; for ANALOG_INPUT the default index 2 selects RealQTimeTag, so
        /// Address1 lists the Input tags of that type.
        /// </summary>
        public AutoMap61850DestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            AutoMap61850DestItem retVal = new AutoMap61850DestItem();
            ArrayList startAddress = new ArrayList();

            retVal.DestnTypes = ICCPPeerRowDataType.GetICCPTYPEList(basicType);
            retVal.DefTypeIndex = getDefaultTypeIndex(basicType);

            retVal.UsedAddress = this.getUsedAddress();
            // Guards the positional lookup; with an empty type list index 0 would be out of range,
            // so Address1 is left unset.
            if (retVal.DestnTypes.Count > 0)
                retVal.Address1 = GetICCPTags(basicType, ((ComboBoxRange)retVal.DestnTypes[retVal.DefTypeIndex]).displayText);      
            return retVal;
        }

        /// <summary>
        /// Inputs default to position 2 and outputs to position 0 of GetICCPTYPEList(basicType);
        /// any other type also gets 0, which is only read when the list is non-empty.
        /// </summary>
        private int getDefaultTypeIndex(BasicTypes type)
        {
            int def = 0;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.ANALOG_INPUT:                    
                    def = 2;
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                case BasicTypes.ANALOG_OUTPUT:
                    def = 0;
                    break;
            }
            return def;
        }

        /// <summary>
        /// Keyed by TAG1; if two rows share the same tag, even with different ICCP types, the later
        /// row's type is kept.
        /// </summary>
        private SortedList getUsedAddress()
        {
            SortedList usedAddr = new SortedList();

            foreach (GenericObject obj in this.ChildList)
            {
                // Only mapped and profile rows contribute; other children are skipped.
                if (obj.ElementType == ElementType.MappedRow || obj.ElementType == ElementType.ProfileRow)
                {
                    string startAddr = ((Parameter)obj.Parameters["TAG1"]).XmlInnerText;
                    string destType = ((Parameter)obj.Parameters["ICCPTYPE"]).XmlInnerText;
                    // The indexer replaces an existing key, whereas SortedList.Add would throw on
                    // a repeated tag.
                    usedAddr[startAddr] = destType;
                }
            }

            return usedAddr;
        }
        
        /// <summary>
        /// Null until InitICCPTagList runs; each entry records point type, ICCP type, tag name and
        /// GPC.
        /// </summary>
        private List<ICCPTagStruct> ICCPTagList;

        /// <summary>
        /// The parent must be an ICCPPeerChannel, and the method throws when its file path is empty
        /// or names no file. Local data values become Input tags and local devices become Output
        /// tags, each with its GPC from GetGpcNumber; entries missing a name or type node, or blank
        /// after trimming, are skipped, while an unrecognized type throws and leaves the list only
        /// partly filled.
        /// </summary>
        private void InitICCPTagList()
        {
            ICCPTagList = new List<ICCPTagStruct>();

            xmlDoc = new XmlDocument();

            string filePath = ((ICCPPeerChannel)this.Parent).ICCPCONFile;

            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(Path.GetFileName(filePath)))
            {
                throw new Exception(Resource.selecticcpconfigfilefor+" "+this.Parent.displayName);
            }

            // Strips DOCTYPE declarations before parsing; because . does not match a newline, only
            // a declaration that sits on one line is removed.
            xmlDoc.LoadXml(Regex.Replace(File.ReadAllText(filePath), "<!DOCTYPE.+?>", string.Empty));

            string locCC_Server_Name = ((Parameter)this.Parameters["LOCNAME"]).XmlInnerText;
            // Uses the first LocalControlCenter/Name in the document and requires its trimmed text
            // to equal LOCNAME exactly, letter case included.
            XmlNode LocConNode = xmlDoc.SelectSingleNode("//LocalControlCenter/Name");
            if (LocConNode == null || LocConNode.InnerText.Trim() != locCC_Server_Name)
                throw new Exception(Resource.couldnotfindlocalcontrolcenter + " " + locCC_Server_Name + " "+Resource.inthefile+"\n" + filePath);

            // Also the first match in document order, looked up independently of the name node
            // above.
            XmlNode LocalObjectsNode = xmlDoc.SelectSingleNode("//LocalControlCenter/LocalObjects");
            if (LocalObjectsNode == null)
                throw new Exception(Resource.couldnotfindlocalobjectsnodeforthelocalcontrolcenter +" " +locCC_Server_Name+" "+Resource.inthefile+"\n"+ filePath);

            //Get Input ICCP Tags
            foreach (XmlNode ldvNodeList in LocalObjectsNode.SelectNodes(".//LocalDataValues/Ldv"))
            {
                XmlNode ldvNode = ldvNodeList.SelectSingleNode(".//Name");
                XmlNode ldvTagTypeNode = ldvNodeList.SelectSingleNode(".//DataType");
                if (ldvNode != null && ldvTagTypeNode != null)
                {                    
                    string ICCPTag = ldvNode.InnerText.Trim();
                    string ICCPTagType = ldvTagTypeNode.InnerText.Trim();

                    if (!string.IsNullOrEmpty(ICCPTag) && !string.IsNullOrEmpty(ICCPTagType))
                    {
                        // The point type is fixed to Input here, so a plain Real or Discrete value
                        // gets GPC 2; for example Name Flow1 with DataType RealQ becomes (Input,
                        // RealQ, Flow1, 2).
                        string GPC = ICCPPeerRowDataType.GetGpcNumber(ICCPPeerRowDataType.Input, ICCPTagType);
                        if (GPC != "-1")
                        {
                            ICCPTagStruct iccpTagStruct = new ICCPTagStruct(ICCPPeerRowDataType.Input, ICCPTagType, ICCPTag, GPC);
                            ICCPTagList.Add(iccpTagStruct);
                        }
                    }
                }
            }

            //Get Output ICCP Tags
            foreach (XmlNode ldvNodeList in LocalObjectsNode.SelectNodes(".//LocalDevices/Ldev"))
            {
                XmlNode ldvNode = ldvNodeList.SelectSingleNode(".//DeviceName");
                XmlNode ldvTagTypeNode = ldvNodeList.SelectSingleNode(".//DeviceType");
                if (ldvNode != null && ldvTagTypeNode != null)
                {
                    string ICCPTag = ldvNode.InnerText.Trim();
                    string ICCPTagType = ldvTagTypeNode.InnerText.Trim();

                    if (!string.IsNullOrEmpty(ICCPTag) && !string.IsNullOrEmpty(ICCPTagType))
                    {
                        // Devices use Output, so a plain Real or Discrete device gets GPC 10 and a
                        // Command device gets 9.
                        string GPC = ICCPPeerRowDataType.GetGpcNumber(ICCPPeerRowDataType.Output, ICCPTagType);
                        if (GPC != "-1")
                        {
                            ICCPTagStruct iccpTagStruct = new ICCPTagStruct(ICCPPeerRowDataType.Output, ICCPTagType, ICCPTag, GPC);
                            ICCPTagList.Add(iccpTagStruct);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// selectedTag carries an ICCP type name, not a tag. A basic type that is neither input nor
        /// output leaves POINTTYPE empty, which no loaded entry has, so the result is empty;
        /// entries already collected are skipped through ArrayList.Contains, which compares with
        /// Equals.
        /// </summary>
        public ArrayList GetICCPTags(BasicTypes basicType, string selectedTag)
        {
            ArrayList retVal = new ArrayList();
            string POINTTYPE = string.Empty;
            if (basicType == BasicTypes.ANALOG_INPUT || basicType == BasicTypes.DIGITAL_INPUT)
            {
                POINTTYPE = ICCPPeerRowDataType.Input;
            }
            else if (basicType == BasicTypes.ANALOG_OUTPUT || basicType == BasicTypes.DIGITAL_OUTPUT)
            {
                POINTTYPE = ICCPPeerRowDataType.Output;
            }
            
            foreach (ICCPTagStruct item in ICCPTagList)
            {
                if (item.POINTTYPE == POINTTYPE && item.ICCPTYPE == selectedTag)
                {
                    if (!retVal.Contains(item))
                        retVal.Add(item);
                }
            }

            return retVal;
        }
        /// <summary>
        /// Applies the same point-type and ICCP-type filter as GetICCPTags, then drops each tag
        /// whose name is a key of usedList. Only keys are compared, so a tag used by a row of any
        /// ICCP type is excluded; with keys {Flow1} and matching tags Flow1 and Flow2, only Flow2
        /// is returned.
        /// </summary>
        public ArrayList GetUnMappedICCPTAG(BasicTypes srcBasicType, SortedList usedList, string selectedType)
        {
            ArrayList retValmain = new ArrayList();
            ArrayList retVal = new ArrayList();
            ArrayList usedTags = new ArrayList();

            string POINTTYPE = string.Empty;
            if (srcBasicType == BasicTypes.ANALOG_INPUT || srcBasicType == BasicTypes.DIGITAL_INPUT)
            {
                POINTTYPE = ICCPPeerRowDataType.Input;
            }
            else if (srcBasicType == BasicTypes.ANALOG_OUTPUT || srcBasicType == BasicTypes.DIGITAL_OUTPUT)
            {
                POINTTYPE = ICCPPeerRowDataType.Output;
            }

            IDictionaryEnumerator enumerator = usedList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                usedTags.Add(enumerator.Key);
            }

            ICCPTagStruct ICCPTag;
            foreach (ICCPTagStruct item in ICCPTagList)
            {
                ICCPTag = item;
                if (ICCPTag.POINTTYPE == POINTTYPE && ICCPTag.ICCPTYPE == selectedType)
                {
                    retValmain.Add(ICCPTag);
                }
            }


            foreach (object item in retValmain)
            {
                ICCPTag = (ICCPTagStruct)item;
                if (!usedTags.Contains(ICCPTag.ICCPTAG))
                {
                    retVal.Add(ICCPTag);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes the tag's ICCP type, tag name and GPC into the row in that order through the
        /// row's own ModifyParameter in MODIFY mode; the per-call change lists and results are
        /// discarded and true is always returned.
        /// </summary>
        public bool ModifyAllParameters(Row row, ICCPTagStruct tagStruct)
        {
            string ICCPTYPE = tagStruct.ICCPTYPE;
            string TAG1 = tagStruct.ICCPTAG;
            string GPC = tagStruct.Gpc;
            List<Parameter> modifiedParameters = new List<Parameter>();
            modifiedParameters.Clear();
            row.ModifyParameter((Parameter)row.Parameters["ICCPTYPE"], ICCPTYPE, out modifiedParameters, UpdateType.MODIFY);
            modifiedParameters.Clear();
            row.ModifyParameter((Parameter)row.Parameters["TAG1"], TAG1, out modifiedParameters, UpdateType.MODIFY);
            modifiedParameters.Clear();
            row.ModifyParameter((Parameter)row.Parameters["GPC"], GPC, out modifiedParameters, UpdateType.MODIFY);
       
            return true;
        }
    }
}
