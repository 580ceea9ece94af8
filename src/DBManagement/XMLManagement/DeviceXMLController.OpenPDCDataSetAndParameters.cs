/*
 * Rebuilds a C37118 master station's data sets from a device XML tree, and writes and reads flat
 * parameter tables to and from XML nodes. loadOpenPDCDataset walks each matching data set node in
 * the order data set, PMU, then channel groups. It creates PMU, phasor, analog and digital
 * objects, loads their values through ModifyParameter with UpdateType.LOAD, saves the collection,
 * and then sets the station's MAXPMU from the super data set. The insertParameters overloads write
 * a Parameter table back out as child elements ordered by XmlIndex, using the appendChildNode
 * helpers to indent each one. getParameters and getRTUParameters do the reverse, turning child
 * elements into a Hashtable keyed by element name or by the "Type" attribute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// The station object is cast to C37118MasterStation without a check, so any other
        /// GenericObject makes this throw InvalidCastException. protocolType is not read in this
        /// method.
        /// </summary>
        private void loadOpenPDCDataset(uint stationNum, XmlNode stationNode, GenericObject stationObj,string protocolType)
        {
            C37118MasterStation c37stationObj = (C37118MasterStation)stationObj;

            // Builds a prefix from the station number, so station 3 gives "Node_3Dataset".
            // StartsWith then matches any child element with that prefix, and station 1 does not
            // match "Node_12Dataset" because the character after "Node_1" differs.
            string strDataset = "Node_" + stationNum + "Dataset";

            foreach (XmlNode DataSetNode in stationNode.ChildNodes)
            {
                if (DataSetNode.NodeType == XmlNodeType.Element && (DataSetNode.Name.StartsWith(strDataset)))
                {
                    // Each matching data set node gets its own new collection, created through
                    // deviceCtrlr as a MasterDataSet child of the station.
                    C37118MasterDataSetCollection dataSetCollection = (C37118MasterDataSetCollection)deviceCtrlr.CreateElement(stationObj, ElementType.MasterDataSet);

                    foreach (XmlNode DataSet in DataSetNode.ChildNodes)
                    {
                        // The "DatasetSuper" test must come before the "Dataset" test in the
                        // else-if below. "DatasetSuper..." also starts with "Dataset", and
                        // Substring(7) would then give "Super..." and make Convert.ToInt32 throw.
                        if (DataSet.NodeType == XmlNodeType.Element && DataSet.Name.StartsWith("DatasetSuper"))
                        {
                            // The super data set keeps the raw element name in Name, while sub
                            // data sets use DatasetName and a numeric DataSetID instead.
                            C37118MasterDataSet dataSetSuper = new C37118MasterDataSet(stationObj);

                            dataSetSuper.Name = DataSet.Name;

                            foreach (XmlNode PMUNode in DataSet.ChildNodes)
                            {
                                if (PMUNode.NodeType == XmlNodeType.Element && (PMUNode.Name.StartsWith("PMU")))
                                {
                                    // The "STN" attribute must exist, or this throws
                                    // NullReferenceException. Its text seeds the constructor, and
                                    // Name is then replaced by the Station_Attr attribute below.
                                    string PMUName = PMUNode.Attributes["STN"].InnerText;

                                    C37118MasterPMU pmuObj = new C37118MasterPMU(c37stationObj, PMUName);

                                    // Parameters must be initialized before the PDCGENERAL loop,
                                    // because that loop looks up each child element's name in
                                    // pmuObj.Parameters.
                                    pmuObj.InitializeParameters();

                                    dataSetSuper.pmuList.Add(pmuObj);

                                    pmuObj.Name = PMUNode.Attributes[C37118MasterTags.Station_Attr].Value;

                                    foreach (XmlNode childNode in PMUNode.ChildNodes)
                                    {
                                        // PMU child groups are handled in document order. If
                                        // PHCHANNELS or ANLGCHANNELS comes before PDCGENERAL, the
                                        // channels copy pmuObj.DataFormat before the XML value has
                                        // been loaded into it.
                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("PDCGENERAL"))
                                        {
                                            foreach (XmlNode PDCGenNodes in childNode.ChildNodes)
                                            {
                                                if (PDCGenNodes.NodeType == XmlNodeType.Element)
                                                {
                                                    string value = PDCGenNodes.InnerText.Trim();

                                                    List<Parameter> parameterList = new List<Parameter>();

                                                    // The element name is the lookup key, so a
                                                    // PDCGENERAL child such as <X>5</X> updates the
                                                    // parameter registered under "X" with the trimmed
                                                    // text "5". ParameterList comes back through the out
                                                    // argument and is not used afterwards.
                                                    Parameter parameterObj = (Parameter)pmuObj.Parameters[PDCGenNodes.Name];

                                                    pmuObj.ModifyParameter(parameterObj, value, out parameterList, UpdateType.LOAD);
                                                }
                                            }
                                        }

                                        // Each PCH element becomes one phasor attached to the
                                        // current PMU. The constructor and Name both take the
                                        // required "Name" attribute.
                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("PHCHANNELS"))
                                        {
                                            foreach (XmlNode PhTagNode in childNode.ChildNodes)
                                            {
                                                if (PhTagNode.NodeType == XmlNodeType.Element && PhTagNode.Name.StartsWith("PCH"))
                                                {
                                                    // Takes everything after the three-letter tag as the
                                                    // channel index, so "PCH12" gives "12". The index
                                                    // stays a string here and is not parsed.
                                                    string index = PhTagNode.Name.Substring(3);

                                                    C37118MasterPhasor phasorObj = new C37118MasterPhasor(c37stationObj, PhTagNode.Attributes["Name"].Value);
                                                    
                                                    phasorObj.Status = "1"; //0-Enabled, 1- Disabled
                                                    phasorObj.GeneralDataFormat = pmuObj.DataFormat;//Updating the format before creating datatype and dataformat

                                                    // SetDataType and SetDataformat run after
                                                    // GeneralDataFormat is copied, so they are derived
                                                    // from the PMU's format. Any phasor child element
                                                    // loaded afterwards can still override individual
                                                    // parameters.
                                                    phasorObj.SetDataType();
                                                    phasorObj.SetDataformat();

                                                    phasorObj.Name = PhTagNode.Attributes["Name"].Value;
                                                    phasorObj.Index = index;

                                                    // Every element child of a PCH node is applied as a
                                                    // phasor parameter keyed by its element name, with
                                                    // the same LOAD update used for PMU parameters.
                                                    foreach (XmlNode PhTagNodes in PhTagNode.ChildNodes)
                                                    {
                                                        if (PhTagNodes.NodeType == XmlNodeType.Element)
                                                        {
                                                            List<Parameter> parameterList = new List<Parameter>();

                                                            Parameter parameterObj = (Parameter)phasorObj.Parameters[PhTagNodes.Name];

                                                            phasorObj.ModifyParameter(parameterObj, PhTagNodes.InnerText.Trim(), out parameterList, UpdateType.LOAD);
                                                        }
                                                    }

                                                    pmuObj.c37PhasorObjList.Add(phasorObj);
                                                }
                                            }
                                        }

                                        // Analog channels take only two recognised child elements,
                                        // SCALE and ANUNIT. Any other child is ignored.
                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("ANLGCHANNELS"))
                                        {
                                            foreach (XmlNode AnalogTagNode in childNode.ChildNodes)
                                            {
                                                if (AnalogTagNode.NodeType == XmlNodeType.Element && AnalogTagNode.Name.StartsWith("ACH"))
                                                {
                                                    // Same suffix rule as phasors: "ACH4" gives index
                                                    // "4".
                                                    string index = AnalogTagNode.Name.Substring(3);

                                                    C37118MasterAnalog analogObj = new C37118MasterAnalog(c37stationObj, AnalogTagNode.Attributes["Name"].Value);
                                                    analogObj.Name = AnalogTagNode.Attributes["Name"].Value;
                                                    analogObj.Index = index;

                                                    foreach (XmlNode AnalogTagNodes in AnalogTagNode.ChildNodes)
                                                    {
                                                        // The analog data type is set only when a SCALE
                                                        // element is present, and only after ModifyScale. An
                                                        // ACH node without SCALE is added without
                                                        // SetDataType being called here.
                                                        if (AnalogTagNodes.NodeType == XmlNodeType.Element && AnalogTagNodes.Name == "SCALE")
                                                        {
                                                            string value = AnalogTagNodes.InnerText.Trim();

                                                            analogObj.ModifyScale(value);

                                                            analogObj.GeneralDataFormat = pmuObj.DataFormat;//updating data format before creating datatype
                                                            analogObj.SetDataType();
                                                        }

                                                        // ANUNIT only updates the unit text and does not
                                                        // touch the data type.
                                                        if (AnalogTagNodes.NodeType == XmlNodeType.Element && AnalogTagNodes.Name == "ANUNIT")
                                                        {
                                                            string value = AnalogTagNodes.InnerText.Trim();

                                                            analogObj.ModifyANunit(value);

                                                        }
                                                    }

                                                    pmuObj.c37AnalogObjList.Add(analogObj);
                                                }
                                            }
                                        }

                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("DIGCHANNELS"))
                                        {
                                            foreach (XmlNode DigitalTagNode in childNode.ChildNodes)
                                            {
                                                // Each DCH element becomes one digital channel. Its
                                                // suffix is used both as the constructor argument
                                                // and as the numeric digitalID.
                                                if (DigitalTagNode.NodeType == XmlNodeType.Element && DigitalTagNode.Name.StartsWith("DCH"))
                                                {
                                                    string index = DigitalTagNode.Name.Substring(3);

                                                    C37118MasterDigital digitalObj = new C37118MasterDigital(c37stationObj, index);
                                                    digitalObj.Mask = DigitalTagNode.Attributes["MASK"].Value;
                                                    // Convert.ToInt32 throws FormatException if the
                                                    // suffix is not a number, for example "DCHx". For
                                                    // "DCH7" it gives 7.
                                                    digitalObj.digitalID = Convert.ToInt32(index);

                                                    digitalObj.Index = index;
                                                    // The counter pairs the n-th "P" child with
                                                    // attribute Name_Attr+n and with key n. So the first
                                                    // P child reads Name_Attr+"1" and is stored under
                                                    // "1", the second reads Name_Attr+"2" and is stored
                                                    // under "2".
                                                    int existStatusIndex = 1;

                                                    foreach (XmlNode DigitalTagNodes in DigitalTagNode.ChildNodes)
                                                    {
                                                        // Any element whose name starts with "P" counts, and
                                                        // the counter advances only on a match. Other
                                                        // children do not consume an index.
                                                        if (DigitalTagNodes.NodeType == XmlNodeType.Element && DigitalTagNodes.Name.StartsWith("P"))
                                                        {
                                                            // If the P child lacks the attribute for its
                                                            // position, Attributes[...] returns null and .Value
                                                            // throws.
                                                            string DName = DigitalTagNodes.Attributes[ C37118MasterTags.Name_Attr + existStatusIndex].Value;
                                                            digitalObj.DigDataList.Add((existStatusIndex++).ToString(), DName);

                                                        }
                                                    }

                                                    // InitializeParameters runs only after DigDataList
                                                    // is complete, so it sees every status name read
                                                    // from the P children.
                                                    digitalObj.InitializeParameters();

                                                    pmuObj.c37DigObjList.Add(digitalObj);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The super data set is assigned, not added. If one data set node
                            // holds several DatasetSuper children, the last one wins.
                            dataSetCollection.DataSetSuper = dataSetSuper;
                        }

                        else if (DataSet.NodeType == XmlNodeType.Element && DataSet.Name.StartsWith("Dataset"))
                        {
                            // Any remaining child whose name starts with "Dataset" is a sub data
                            // set. Its ID is the text after the seven-character "Dataset" prefix.
                            string dName = DataSet.Name;

                            C37118MasterDataSet dataSetSub = new C37118MasterDataSet(stationObj);

                            dataSetSub.DatasetName = dName;
                            // For "Dataset4", Substring(7) gives "4" and DataSetID becomes 4. A
                            // name of exactly "Dataset" gives an empty string and makes
                            // Convert.ToInt32 throw FormatException.
                            dataSetSub.DataSetID = Convert.ToInt32(dName.Substring(7));

                            foreach (XmlNode PMUNode in DataSet.ChildNodes)
                            {
                                if (PMUNode.NodeType == XmlNodeType.Element && (PMUNode.Name.StartsWith("PMU")))
                                {
                                    string PMUName = PMUNode.Attributes["STN"].InnerText;

                                    C37118MasterPMU pmuObj = new C37118MasterPMU(c37stationObj, PMUName);

                                    // The sub data set PMU follows the same order as the super
                                    // one: parameters are initialized before PDCGENERAL values are
                                    // looked up by name.
                                    pmuObj.InitializeParameters();
                                    dataSetSub.pmuList.Add(pmuObj);

                                    pmuObj.Name = PMUNode.Attributes[C37118MasterTags.Station_Attr].Value;
                                    // Unlike the super data set branch, sub data set PMUs also
                                    // copy the station attribute into StnName.
                                    pmuObj.StnName = pmuObj.Name;

                                    foreach (XmlNode childNode in PMUNode.ChildNodes)
                                    {
                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("PDCGENERAL"))
                                        {
                                            foreach (XmlNode PDCGenNodes in childNode.ChildNodes)
                                            {
                                                if (PDCGenNodes.NodeType == XmlNodeType.Element)
                                                {
                                                    string value = PDCGenNodes.InnerText.Trim();

                                                    List<Parameter> parameterList = new List<Parameter>();

                                                    Parameter parameterObj = (Parameter)pmuObj.Parameters[PDCGenNodes.Name];

                                                    pmuObj.ModifyParameter(parameterObj, value, out parameterList, UpdateType.LOAD);
                                                }
                                            }
                                            // setXMLvalue runs once after all PDCGENERAL children
                                            // are loaded, and only for sub data set PMUs that have
                                            // a PDCGENERAL group.
                                            pmuObj.setXMLvalue();
                                        }

                                        // Phasor handling matches the super data set branch:
                                        // status "1", format copied from the PMU, index from the
                                        // "PCH" suffix, then each child element applied as a LOAD
                                        // parameter.
                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("PHCHANNELS"))
                                        {
                                            foreach (XmlNode PhTagNode in childNode.ChildNodes)
                                            {
                                                if (PhTagNode.NodeType == XmlNodeType.Element && PhTagNode.Name.StartsWith("PCH"))
                                                {
                                                    string index = PhTagNode.Name.Substring(3);

                                                    C37118MasterPhasor phasorObj = new C37118MasterPhasor(c37stationObj, PhTagNode.Attributes["Name"].Value);
                                                    
                                                    phasorObj.Status = "1"; //0-Enabled, 1- Disabled
                                                    phasorObj.GeneralDataFormat = pmuObj.DataFormat;//Updating the format before creating datatype and dataformat

                                                    phasorObj.SetDataType();
                                                    phasorObj.SetDataformat();

                                                    phasorObj.Name = PhTagNode.Attributes["Name"].Value;
                                                    phasorObj.Index = index;

                                                    foreach (XmlNode PhTagNodes in PhTagNode.ChildNodes)
                                                    {
                                                        if (PhTagNodes.NodeType == XmlNodeType.Element)
                                                        {
                                                            List<Parameter> parameterList = new List<Parameter>();

                                                            Parameter parameterObj = (Parameter)phasorObj.Parameters[PhTagNodes.Name];

                                                            phasorObj.ModifyParameter(parameterObj, PhTagNodes.InnerText.Trim(), out parameterList, UpdateType.LOAD);
                                                        }
                                                    }

                                                    pmuObj.c37PhasorObjList.Add(phasorObj);
                                                }
                                            }
                                        }

                                        // Analog handling matches the super branch. SCALE sets the
                                        // scale and then the data type from the PMU format, and
                                        // ANUNIT sets the unit.
                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("ANLGCHANNELS"))
                                        {
                                            foreach (XmlNode AnalogTagNode in childNode.ChildNodes)
                                            {
                                                if (AnalogTagNode.NodeType == XmlNodeType.Element && AnalogTagNode.Name.StartsWith("ACH"))
                                                {
                                                    string index = AnalogTagNode.Name.Substring(3);

                                                    C37118MasterAnalog analogObj = new C37118MasterAnalog(c37stationObj, AnalogTagNode.Attributes["Name"].Value);
                                                    analogObj.Name = AnalogTagNode.Attributes["Name"].Value;
                                                    analogObj.Index = index;

                                                    foreach (XmlNode AnalogTagNodes in AnalogTagNode.ChildNodes)
                                                    {
                                                        if (AnalogTagNodes.NodeType == XmlNodeType.Element && AnalogTagNodes.Name == "SCALE")
                                                        {
                                                            string value = AnalogTagNodes.InnerText.Trim();

                                                            analogObj.ModifyScale(value);

                                                            analogObj.GeneralDataFormat = pmuObj.DataFormat;//updating data format before creating datatype
                                                            analogObj.SetDataType();
                                                        }

                                                        if (AnalogTagNodes.NodeType == XmlNodeType.Element && AnalogTagNodes.Name == "ANUNIT")
                                                        {
                                                            string value = AnalogTagNodes.InnerText.Trim();

                                                            analogObj.ModifyANunit(value);
                                                        }
                                                    }

                                                    pmuObj.c37AnalogObjList.Add(analogObj);
                                                }
                                            }
                                        }

                                        // Digital handling matches the super branch, including the
                                        // numeric ID from the "DCH" suffix and the 1-based counter
                                        // for P child status names.
                                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.Equals("DIGCHANNELS"))
                                        {
                                            foreach (XmlNode DigitalTagNode in childNode.ChildNodes)
                                            {
                                                if (DigitalTagNode.NodeType == XmlNodeType.Element && DigitalTagNode.Name.StartsWith("DCH"))
                                                {
                                                    string index = DigitalTagNode.Name.Substring(3);

                                                    C37118MasterDigital digitalObj = new C37118MasterDigital(c37stationObj, index);
                                                    digitalObj.Mask = DigitalTagNode.Attributes["MASK"].Value;
                                                    digitalObj.digitalID = Convert.ToInt32(index);

                                                    digitalObj.Index = index;
                                                    int existStatusIndex = 1;

                                                    foreach (XmlNode DigitalTagNodes in DigitalTagNode.ChildNodes)
                                                    {
                                                        if (DigitalTagNodes.NodeType == XmlNodeType.Element && DigitalTagNodes.Name.StartsWith("P"))
                                                        {
                                                            string DName = DigitalTagNodes.Attributes[C37118MasterTags.Name_Attr + existStatusIndex].Value;
                                                            digitalObj.DigDataList.Add((existStatusIndex++).ToString(), DName);

                                                        }
                                                    }

                                                    // As above, the digital's parameters are initialized
                                                    // after all status names are collected.
                                                    digitalObj.InitializeParameters();
                                                    pmuObj.c37DigObjList.Add(digitalObj);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Sub data sets are appended in document order, so their order in
                            // DatasetCollection follows the XML, not DataSetID.
                            dataSetCollection.DatasetCollection.Add(dataSetSub);
                        }
                    }
                    // The station's collection is replaced for each matching data set node. If
                    // several nodes match the prefix, the station ends up holding the last one,
                    // although each one is still saved below.
                    c37stationObj.DataSetCollection = dataSetCollection;
                    // Saves the filled collection under its Parent with false as the last flag.
                    // This happens once per matching node, after all its PMUs and channels are
                    // attached.
                    deviceCtrlr.SaveElement(dataSetCollection.Parent, dataSetCollection, false);
                }
            }
            // Runs once after all matching nodes are processed. It reads
            // c37stationObj.DataSetCollection, so that property must be set before this point.
            updatePMUCount(c37stationObj);
        }

        /// <summary>
        /// Sets the station's MAXPMU parameter to the number of PMUs in the super data set. The
        /// only guard is a null check on DataSetSuper, so DataSetCollection itself must not be
        /// null.
        /// </summary>
        private void updatePMUCount(C37118MasterStation C37MasterStn)
        {
            // Without a super data set, MAXPMU is left unchanged, and PMUs in sub data sets are
            // never counted.
            if (C37MasterStn.DataSetCollection.DataSetSuper != null)
            {
                List<Parameter> parameterList = new List<Parameter>();
                Parameter pmuCount = (Parameter)C37MasterStn.Parameters["MAXPMU"];
                int PMUCount = C37MasterStn.DataSetCollection.DataSetSuper.pmuList.Count;

                // The count is sent as text through the station's device controller with
                // UpdateType.MODIFY, unlike the LOAD updates used while reading XML. For example,
                // 4 PMUs set MAXPMU to "4".
                C37MasterStn.devCtlr.ModifyParameter(C37MasterStn.Elementkey, pmuCount, PMUCount.ToString(), out parameterList, UpdateType.MODIFY);
                parameterList.Add((Parameter)pmuCount);
            }
        }

        /// <summary>
        /// Writes the parameters as child elements of node in XmlIndex order. For each slot i from
        /// 0 to Count-1, the first parameter found with XmlIndex == i and a non-empty XmlNodeName
        /// is written.
        /// </summary>
        private bool insertParameters(XmlNode node, System.Collections.Hashtable parameters, int noOfTabs)
        {
            // Only indexes below the table's size are visited. With three parameters whose
            // XmlIndex values are 0, 2 and 5, the slots are 0, 1 and 2, so index 5 is never
            // written and slot 1 writes nothing.
            for (int i = 0; i < parameters.Values.Count; i++)
            {
                foreach (Parameter parameter in parameters.Values)
                {
                    // The break below stops after one match per slot. If two parameters share an
                    // XmlIndex, only the one met first in Hashtable enumeration order is written.
                    if (parameter.XmlIndex == i && parameter.XmlNodeName != string.Empty)
                    {
                        XmlElement newNode = xmlDoc.CreateElement(parameter.XmlNodeName);

                        // Text containing any of > < & " ' is stored in a CDATA section, so it is
                        // written without entity escaping. Other text, including null, is assigned
                        // to InnerText.
                        if (parameter.XmlInnerText != null && (parameter.XmlInnerText.Contains(">") || parameter.XmlInnerText.Contains("<") || parameter.XmlInnerText.Contains("&") || parameter.XmlInnerText.Contains("\"")|| parameter.XmlInnerText.Contains("'")))
                        {
                            newNode.AppendChild(xmlDoc.CreateCDataSection(parameter.XmlInnerText));
                        }
                        else
                        {
                            newNode.InnerText = parameter.XmlInnerText;
                        }

                        // Every attribute pair stored on the parameter is copied onto the element.
                        // XmlAttributes must not be null, or the foreach throws.
                        foreach (KeyValuePair<string, string> attrib in parameter.XmlAttributes)
                        {
                            newNode.SetAttribute(attrib.Key, attrib.Value);
                        }

                        // The element goes on a new line indented by noOfTabs tabs, after whatever
                        // node already holds.
                        appendChildNode(node, newNode, noOfTabs);
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Variant for parameters whose XmlIndex values start at parentParamNumbers instead of 0.
        /// It has no CDATA handling and no check for an empty XmlNodeName.
        /// </summary>
        private bool insertParameters(XmlNode node, System.Collections.Hashtable parameters, int noOfTabs, int parentParamNumbers)
        {
            // The range is inclusive at both ends, so it visits Count+1 slots. For
            // parentParamNumbers 4 and three parameters, i runs 4, 5, 6, 7.
            for (int i = parentParamNumbers; i <= parameters.Values.Count + parentParamNumbers; i++)
            {
                foreach (Parameter parameter in parameters.Values)
                {
                    if (parameter.XmlIndex == i)
                    {
                        XmlElement newNode = xmlDoc.CreateElement(parameter.XmlNodeName);
                        // Text is assigned directly, so special characters are entity-escaped by
                        // the DOM instead of being wrapped in CDATA.
                        newNode.InnerText = parameter.XmlInnerText;

                        foreach (KeyValuePair<string, string> attrib in parameter.XmlAttributes)
                        {
                            newNode.SetAttribute(attrib.Key, attrib.Value);
                        }

                        appendChildNode(node, newNode, noOfTabs);
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same ordering and CDATA rules as the first overload, but it builds elements in mapXMLDoc
        /// instead of xmlDoc.
        /// </summary>
        private bool insertParameters(XmlNode node, System.Collections.Hashtable parameters, int noOfTabs, XmlDocument mapXMLDoc)
        {
            for (int i = 0; i < parameters.Values.Count; i++)
            {
                foreach (Parameter parameter in parameters.Values)
                {
                    if (parameter.XmlIndex == i && parameter.XmlNodeName != string.Empty)
                    {
                        // The element is created by mapXMLDoc because a node can only be appended
                        // within the document that created it.
                        XmlElement newNode = mapXMLDoc.CreateElement(parameter.XmlNodeName);

                        if (parameter.XmlInnerText != null && (parameter.XmlInnerText.Contains(">") || parameter.XmlInnerText.Contains("<") || parameter.XmlInnerText.Contains("&") || parameter.XmlInnerText.Contains("\"") || parameter.XmlInnerText.Contains("'")))
                        {
                            // The CDATA section comes from mapXMLDoc, the same document newNode
                            // belongs to.
                            newNode.AppendChild(mapXMLDoc.CreateCDataSection(parameter.XmlInnerText));
                        }
                        else
                        {
                            newNode.InnerText = parameter.XmlInnerText;
                        }

                        foreach (KeyValuePair<string, string> attrib in parameter.XmlAttributes)
                        {
                            newNode.SetAttribute(attrib.Key, attrib.Value);
                        }

                        // Appending goes through appendMappedChildNode with mapXMLDoc, not
                        // appendChildNode, which builds its whitespace text from xmlDoc.
                        appendMappedChildNode(node, newNode, noOfTabs, mapXMLDoc);
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Appends childNode at the end of parentNode, after a newline and indentation text node.
        /// Both nodes must belong to xmlDoc, since the text node is created there.
        /// </summary>
        private void appendChildNode(XmlNode parentNode, XmlNode childNode, int noOfTabs)
        {
            // For noOfTabs 2 the whitespace is "\n\t\t". For 0 or a negative count it is just
            // "\n".
            string tab = "\n";
            for (int index = 0; index < noOfTabs; index++)
            {
                tab += "\t";
            }

            XmlText txt = xmlDoc.CreateTextNode(tab);
            parentNode.AppendChild(txt);
            parentNode.AppendChild(childNode);
        }

        /// <summary>
        /// Places childNode directly after refNode, preceded by the same newline and tab text,
        /// instead of at the end of parentNode. RefNode must be a child of parentNode.
        /// </summary>
        private void appendChildNode(XmlNode parentNode, XmlNode childNode, int noOfTabs, XmlNode refNode)
        {
            string tab = "\n";
            for (int index = 0; index < noOfTabs; index++)
            {
                tab += "\t";
            }
            XmlText txt = xmlDoc.CreateTextNode(tab);
            
            // The text node goes in first, right after refNode.
            parentNode.InsertAfter(txt, refNode);
            // ChildNode is inserted right after refNode as well, which for the moment puts it
            // ahead of the text node: refNode, childNode, text.
            parentNode.InsertAfter(childNode, refNode);
            // The text node is already in the tree, so the DOM removes it from its old place and
            // puts it before childNode. The final order is refNode, text, childNode.
            parentNode.InsertBefore(txt, childNode);
        }

        /// <summary>
        /// Turns each element child of node into a Parameter holding its name and trimmed text, and
        /// keys it according to elementType. Non-element children are skipped.
        /// </summary>
        public System.Collections.Hashtable getParameters(XmlNode node, ElementType elementType)
        {
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();

            // Hashtable.Add throws ArgumentException on a duplicate key, so two children that
            // resolve to the same key make this method throw.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    Parameter parameter = new Parameter();
                    parameter.XmlNodeName = childNode.Name;
                    parameter.XmlInnerText = childNode.InnerText.Trim();

                    // ElementType decides the key and the filter. Some types key by element name,
                    // some by the trimmed "Type" attribute, and some add nothing, which leaves an
                    // empty table for those types.
                    switch (elementType)
                    {
                        case ElementType.Converter:
                            if (childNode.Name != "IRIG B Parameters" || childNode.Name != "IRIGTIMESYNC" || childNode.Name != "IRIGSTD" || childNode.Name != "IRIGFORMAT" || childNode.Name != "IRIGUPDATEINT" || childNode.Name != "IRIGTIMELOCAL"
                                || childNode.Name != "TIMESYNC" || childNode.Name != "MODEOFOPER" || childNode.Name != "PTPINTERVAL" || childNode.Name != "PTPINTERFACE" || childNode.Name != "PTPTAIOFFSET" || childNode.Name != "IRIGBHeading"
                                || childNode.Name != "IEEE1588Heading" || childNode.Name!="preset"
                                || childNode.Name != "ip_mode" || childNode.Name != "unicast_address" || childNode.Name != "delay_mechanism" || childNode.Name != "domain" || childNode.Name != "slave_only" ||
                                childNode.Name != "inbound_latency" || childNode.Name != "outbound_latency" || childNode.Name != "always_respect_utc_offset" || childNode.Name != "log_announce_interval"
                                || childNode.Name != "log_sync_interval" || childNode.Name != "log_delayreq_interval_initial" || childNode.Name != "log_delayreq_interval" || childNode.Name != "log_peer_delayreq_interval"
                                || childNode.Name != "foreignrecord_capacity" || childNode.Name != "ptp_allan_variance" || childNode.Name != "ptp_clock_accuracy" || childNode.Name != "utc_offset_valid"
                                || childNode.Name != "time_traceable" || childNode.Name != "frequency_traceable" || childNode.Name != "ptp_timescale" || childNode.Name != "ptp_timesource"
                                || childNode.Name != "vlag_tagvalue" || childNode.Name != "max_offset" || childNode.Name != "max_syn_wait_time" || childNode.Name != "time_valid_interval" || childNode.Name != "transport" || childNode.Name != "utc_offset")
                            {
                                parameter.Key = childNode.Name;
                                parameters.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.Channel:
                        case ElementType.MasterStation:
                        case ElementType.SlaveStation:
                        case ElementType.RChannel:
                        case ElementType.TChannel:
                        case ElementType.Input:
                        case ElementType.Output:
                        case ElementType.Server:
                        case ElementType.Client:
                            // For these types, children without a "Type" attribute are skipped.
                            // The attribute value, not the element name, becomes the key.
                            if (childNode.Attributes["Type"] != null)
                            {
                                parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                parameters.Add(parameter.Key, parameter);
                            }
                            break;
                        // Profile and mapped rows keep every element child, keyed by element name.
                        case ElementType.ProfileRow:
                        case ElementType.MappedRow:
                            parameter.Key = childNode.Name;
                            parameters.Add(parameter.Key, parameter);
                            break;
                        case ElementType.LanIterface:
                        case ElementType.Trigger:
                        case ElementType.TriggerAction:
                        case ElementType.Recipient:
                        case ElementType.Schedule:
                        case ElementType.Transfer:
                        case ElementType.UserList:
                        case ElementType.Folder:
                        case ElementType.Association:
                        case ElementType.Object:
                        case ElementType.CaptureObject:
                        case ElementType.Sap:
                        case ElementType.Teaming: 
                            if (childNode.Attributes["Type"] != null)
                            {
                                parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                parameters.Add(parameter.Key, parameter);
                            }
                            break;
                        // RCB and GCB require a "Type" attribute to include a child but key it by
                        // element name, unlike the Type-keyed cases above.
                        case ElementType.RCB:
                            if (childNode.Attributes["Type"] != null)
                            {
                                parameter.Key = childNode.Name;
                                parameters.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.GCB:
                            if (childNode.Attributes["Type"] != null)
                            {
                                parameter.Key = childNode.Name;
                                parameters.Add(parameter.Key, parameter);
                            }
                            break;                            
                        // These types keep every element child, keyed by element name, with no
                        // attribute check.
                        case ElementType.Address:
                        case ElementType.NodeData:
                        case ElementType.FHTAG:
                        case ElementType.ZLOOP:
                        case ElementType.RFSettings:
                        case ElementType.Tunnel:
                        case ElementType.Registration:
                        case ElementType.SerialPortS1:
                        case ElementType.SerialPort:
                        case ElementType.CellularDialUp:
                        case ElementType.Logging:
                        case ElementType.TimeSync:
                            parameter.Key = childNode.Name;
                            parameters.Add(parameter.Key, parameter);
                            break;
                        // Cards follow the same rule as the Type-keyed group: the child is skipped
                        // without the attribute and keyed by its trimmed value when it has one.
                        case ElementType.Card:
                            if (childNode.Attributes["Type"] != null)
                            {
                                parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                parameters.Add(parameter.Key, parameter);
                            }
                            break;
                        // From here on, each listed type adds no parameters. Any ElementType not
                        // listed in the switch also falls through and adds nothing.
                        case ElementType.ProtocolConfiguration:
                            break;
                        case ElementType.Settings:
                            break;
                        case ElementType.LanSettings:
                            break;
                        case ElementType.SerialPortSettings:
                            break;
                        case ElementType.Dialup:
                            break;
                        case ElementType.VPNServer:
                            break;
                        case ElementType.VPNClient:
                            break;
                        case ElementType.SNMP:
                            break;
                        case ElementType.SNMPUser:
                            break;
                        case ElementType.RALBETOSettings:
                            break;
                        case ElementType.FireWall:
                            break;
                        case ElementType.NATTable:
                            break;
                        case ElementType.NAT:
                            break;
                        case ElementType.PORTFORWARDTABLE:
                            break;
                        case ElementType.PORTFORWARD:
                            break;
                        case ElementType.Diagnostics:
                            break;
                        case ElementType.DialinOption:
                            break;
                        case ElementType.HMI:
                            break;
                        case ElementType.HMIPage:
                            break;
                        case ElementType.Profile:
                            break;
                        case ElementType.Mapping:
                            break;
                        case ElementType.PublisherGCB:
                            break;
                        case ElementType.Certificate:
                            break;
                        case ElementType.HSBInterface:
                            break;
                        case ElementType.FRTUConfiguration:
                            break;
                        case ElementType.MRTUConfiguration:
                            break;
                        case ElementType.DEVSettings:
                            break;
                        case ElementType.APPSettings:
                            break;
                        case ElementType.RFInterface:
                            break;
                        case ElementType.AT:
                            break;
                        case ElementType.ConnectionManagement:
                            break;
                        case ElementType.MeterObj:
                            break;
                        case ElementType.MeterAPI:
                            break;
                        case ElementType.MC_Association:
                            break;
                        case ElementType.DataProfile:
                            break;
                        case ElementType.RoutingObject:
                            break;
                    }
                }
            }

            // The Parameter's XmlIndex and XmlAttributes are not set from the XML here, only
            // XmlNodeName, XmlInnerText and Key.
            return parameters;
        }

        public System.Collections.Hashtable getRTUParameters(XmlNode node, ElementType elementType)//method created to strore the dynamic nodes in SPLFN to list
        {
            System.Collections.Hashtable parameters = new System.Collections.Hashtable();

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    Parameter parameter = new Parameter();
                    parameter.XmlNodeName = childNode.Name;
                    parameter.XmlInnerText = childNode.InnerText.Trim();
                    // Every element child is keyed by its name, whatever its type. The SPLFN
                    // element is kept as a parameter of its own as well as being expanded below.
                    parameter.Key = childNode.Name;
                    parameters.Add(parameter.Key, parameter);

                    // For SPLFN, the children of each FUNC child are added to the same flat table.
                    // For example, SPLFN/FUNC1/A adds key "A" next to the top-level keys.
                    if (parameter.Key == "SPLFN")
                    {
                        foreach (XmlNode splNode in childNode.ChildNodes)
                        {
                            // The FUNC test looks only at the name, with no node-type check.
                            if (splNode.Name.StartsWith("FUNC"))
                            {
                                // The inner loop takes every child node of a FUNC node, not only
                                // elements. A name repeated across FUNC blocks or matching a
                                // top-level element makes Hashtable.Add throw.
                                foreach (XmlNode funcNode in splNode.ChildNodes)
                                {
                                    Parameter parameters1 = new Parameter();
                                    parameters1.XmlNodeName = funcNode.Name;
                                    parameters1.XmlInnerText = funcNode.InnerText.Trim();
                                    parameters1.Key = funcNode.Name;
                                    parameters.Add(parameters1.Key, parameters1);
                                }
                            }
                        }
                    }
                }
            }

            // The table mixes top-level parameters and FUNC children keyed by bare element name.
            // Callers cannot tell from the key which FUNC block a parameter came from.
            return parameters;
        }
    }
}
