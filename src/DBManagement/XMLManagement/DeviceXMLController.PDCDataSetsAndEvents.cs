/*
 * Writes PDC station configuration into the shared XML document and reads PDC events back from it.
 * Each insert method finds its anchor element by building a name from a station or channel number,
 * such as Node_5 or Channel-2, and running an XPath search that begins with //. It creates any
 * missing container and then adds child elements whose parameter lists are filled by
 * insertParameters. Every element is attached through appendChildNode with a level number that
 * rises with nesting depth, and most containers are followed by an empty text node appended at the
 * parent's level. insertPDCDataSet and insertPDCEvents store the located station element in the
 * shared stationNode field, while loadPDCEvents works on a station element passed to it and fills
 * the station's EventCollection.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Collections;

using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;


using GlobalData = EasyConnect.GlobalData;
namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Writes a station's dataset collection under a Node_&lt;StationNo&gt;Dataset element:
        /// first one DatasetSuper block with the PMUs of the collection's DataSetSuper, then one
        /// Dataset&lt;DataSetID&gt; block per entry of DatasetCollection. The dataSet argument must
        /// be a C37118MasterDataSetCollection, or the cast below throws InvalidCastException.
        /// Nothing already under the container is removed here, so a second call for the same
        /// station adds another DatasetSuper and repeats the dataset blocks.
        /// </summary>
        private void insertPDCDataSet(
            Station station,
            GenericObject dataSet
        )
        {
            // Assigns the shared stationNode field rather than a local; the dataset container
            // created below is attached to it. Because the path starts with //, the first
            // Node_<StationNo> anywhere in the document matches, not only one below configNode.
            stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);
            XmlNode datasetNode =
                configNode.SelectSingleNode(
                    "//Node_" + station.StationNo + "Dataset"
                );

            // The container is created only when absent, so for StationNo 5 a single Node_5Dataset
            // element is made and later calls reuse it.
            if (datasetNode == null)
            {
                datasetNode = xmlDoc.CreateElement("Node_" + station.StationNo + "Dataset");
                appendChildNode(stationNode, datasetNode, 4);
                appendChildNode(stationNode, xmlDoc.CreateTextNode(""), 4);
            }

            C37118MasterDataSetCollection collection = (C37118MasterDataSetCollection)dataSet;

            C37118MasterDataSet tempDataSgetSuper = collection.DataSetSuper;

            // The super block lists every PMU of DataSetSuper without checking its Status, unlike
            // the per-dataset blocks further down.
            XmlNode superNode = xmlDoc.CreateElement("DatasetSuper");
            appendChildNode(datasetNode, superNode, 5);


            foreach (C37118MasterPMU pmu in tempDataSgetSuper.pmuList)
            {
                C37118MasterPMU measurementObj = pmu;
                XmlElement pmuNode = xmlDoc.CreateElement("PMU");

                // A PMU whose pmuName is null or empty is labelled by its station instead, so
                // StationNo 5 gives STN="Station_5".
                if (string.IsNullOrEmpty(measurementObj.pmuName))
                {
                    pmuNode.SetAttribute("STN", "Station_" + station.StationNo);
                }
                else
                {
                    pmuNode.SetAttribute("STN", measurementObj.pmuName);
                }

                appendChildNode(superNode, pmuNode, 7);

                XmlNode pdcGeneral = xmlDoc.CreateElement("PDCGENERAL");
                appendChildNode(pmuNode, pdcGeneral, 8);
                // The PMU's Parameters table is written inside PDCGENERAL one level deeper than
                // the element itself.
                insertParameters(pdcGeneral, measurementObj.Parameters, 9);
                appendChildNode(pdcGeneral, xmlDoc.CreateTextNode(""), 8);

                XmlNode phasorHolder = xmlDoc.CreateElement("PHCHANNELS");
                appendChildNode(pmuNode, phasorHolder, 8);

                foreach (C37118MasterPhasor phasor in measurementObj.c37PhasorObjList)
                {
                    C37118MasterPhasor phasorObj = phasor;
                    Hashtable tempParamTable = phasorObj.Parameters;
                    string pchStatus = phasorObj.Status;

                    // Only phasors whose Status is exactly the string "1" are written; the element
                    // name carries the index, so Index 3 gives PCH3 with a Name attribute.
                    if (pchStatus == "1")
                    {
                        XmlElement childNode = xmlDoc.CreateElement("PCH" + phasorObj.Index);
                        childNode.SetAttribute("Name", phasorObj.Name);

                        appendChildNode(phasorHolder, childNode, 9);
                        insertParameters(childNode, phasorObj.Parameters, 10);
                        appendChildNode(childNode, xmlDoc.CreateTextNode(""), 9);
                    }
                }

                appendChildNode(phasorHolder, xmlDoc.CreateTextNode(""), 8);

                XmlNode analogHolder = xmlDoc.CreateElement("ANLGCHANNELS");
                appendChildNode(pmuNode, analogHolder, 8);

                foreach (C37118MasterAnalog analog in measurementObj.c37AnalogObjList)
                {
                    C37118MasterAnalog analogObj = analog;
                    Hashtable tempParamTable = analogObj.Parameters;
                    string ascStatus = analogObj.Status;

                    // Analog channels use the same Status "1" filter as phasors; Index 2 gives
                    // ACH2.
                    if (ascStatus == "1")
                    {
                        XmlElement childNode = xmlDoc.CreateElement("ACH" + analogObj.Index);
                        childNode.SetAttribute("Name", analogObj.Name);

                        appendChildNode(analogHolder, childNode, 9);

                        insertParameters(childNode, analogObj.Parameters, 10);
                        appendChildNode(childNode, xmlDoc.CreateTextNode(""), 9);
                    }
                }
                appendChildNode(analogHolder, xmlDoc.CreateTextNode(""), 8);

                XmlNode digitalHolder = xmlDoc.CreateElement("DIGCHANNELS");
                appendChildNode(pmuNode, digitalHolder, 8);

                // In the super block every digital channel is written regardless of Status and is
                // tagged with its MASK attribute; the per-dataset blocks below filter digitals on
                // Status "1".
                foreach (C37118MasterDigital dig in measurementObj.c37DigObjList)
                {
                    C37118MasterDigital digObj = dig;

                    XmlElement childNode = xmlDoc.CreateElement("DCH" + digObj.Index);
                    childNode.SetAttribute("MASK", digObj.Mask);

                    appendChildNode(digitalHolder, childNode, 9);
                    insertParameters(childNode, digObj.Parameters, 10);
                    appendChildNode(childNode, xmlDoc.CreateTextNode(""), 9);
                }
                appendChildNode(digitalHolder, xmlDoc.CreateTextNode(""), 8);

                appendChildNode(pmuNode, xmlDoc.CreateTextNode(""), 7);
            }

            appendChildNode(superNode, xmlDoc.CreateTextNode(""), 5);

            // Each dataset becomes an element named from its ID, so DataSetID 2 gives Dataset2,
            // placed at the same level as DatasetSuper inside the container.
            foreach (C37118MasterDataSet dataSet1 in collection.DatasetCollection)
            {
                XmlNode tempDataSet = xmlDoc.CreateElement("Dataset" + dataSet1.DataSetID);
                appendChildNode(datasetNode, tempDataSet, 5);

                foreach (C37118MasterPMU pmu in dataSet1.pmuList)
                {
                    C37118MasterPMU measurementObj = pmu;

                    // Only PMUs with Status "1" are written into a dataset; their levels start at
                    // 6, one lower than the PMUs of the super block, which sit at 7.
                    if (measurementObj.Status == "1")
                    {
                        XmlElement pmuNode = xmlDoc.CreateElement("PMU");

                        if (string.IsNullOrEmpty(measurementObj.pmuName))
                        {
                            pmuNode.SetAttribute("STN", "Station_" + station.StationNo);
                        }
                        else
                        {
                            pmuNode.SetAttribute("STN", measurementObj.pmuName);
                        }

                        appendChildNode(tempDataSet, pmuNode, 6);

                        XmlNode pdcGeneral = xmlDoc.CreateElement("PDCGENERAL");
                        appendChildNode(pmuNode, pdcGeneral, 7);
                        insertParameters(pdcGeneral, measurementObj.Parameters, 8);
                        appendChildNode(pdcGeneral, xmlDoc.CreateTextNode(""), 7);

                        XmlNode phasorHolder = xmlDoc.CreateElement("PHCHANNELS");
                        appendChildNode(pmuNode, phasorHolder, 7);

                        foreach (C37118MasterPhasor phasor in measurementObj.c37PhasorObjList)
                        {
                            C37118MasterPhasor phasorObj = phasor;
                            Hashtable tempParamTable = phasorObj.Parameters;
                            string pchName = phasorObj.Name;
                            string pchStatus = phasorObj.Status;

                            if (pchStatus == "1")
                            {
                                XmlElement childNode = xmlDoc.CreateElement("PCH" + phasorObj.Index);
                                childNode.SetAttribute("Name", phasorObj.Name);

                                appendChildNode(phasorHolder, childNode, 8);
                                insertParameters(childNode, phasorObj.Parameters, 9);
                                appendChildNode(childNode, xmlDoc.CreateTextNode(""), 8);
                            }
                        }
                        appendChildNode(phasorHolder, xmlDoc.CreateTextNode(""), 7);

                        XmlNode analogHolder = xmlDoc.CreateElement("ANLGCHANNELS");
                        appendChildNode(pmuNode, analogHolder, 7);

                        foreach (C37118MasterAnalog analog in measurementObj.c37AnalogObjList)
                        {
                            C37118MasterAnalog analogObj = analog;
                            Hashtable tempParamTable = analogObj.Parameters;
                            string ascName = analogObj.Name;
                            string ascStatus = analogObj.Status;

                            if (ascStatus == "1")
                            {
                                XmlElement childNode = xmlDoc.CreateElement("ACH" + analogObj.Index);
                                childNode.SetAttribute("Name", analogObj.Name);

                                appendChildNode(analogHolder, childNode, 8);
                                insertParameters(childNode, analogObj.Parameters, 9);
                                appendChildNode(childNode, xmlDoc.CreateTextNode(""), 8);
                            }
                        }
                        appendChildNode(analogHolder, xmlDoc.CreateTextNode(""), 7);

                        XmlNode digitalHolder = xmlDoc.CreateElement("DIGCHANNELS");
                        appendChildNode(pmuNode, digitalHolder, 7);

                        foreach (C37118MasterDigital dig in measurementObj.c37DigObjList)
                        {
                            C37118MasterDigital digObj = dig;
                            string digStatus = digObj.Status;

                            // Unlike the super block, digital channels here are skipped unless
                            // their Status is "1".
                            if (digStatus == "1")
                            {
                                XmlElement childNode = xmlDoc.CreateElement("DCH" + digObj.Index);
                                childNode.SetAttribute("MASK", digObj.Mask);
                                appendChildNode(digitalHolder, childNode, 8);
                                insertParameters(childNode, digObj.Parameters, 9);
                                appendChildNode(childNode, xmlDoc.CreateTextNode(""), 8);
                            }
                        }
                        appendChildNode(digitalHolder, xmlDoc.CreateTextNode(""), 7);
                        appendChildNode(pmuNode, xmlDoc.CreateTextNode(""), 6);
                    }
                }
                appendChildNode(tempDataSet, xmlDoc.CreateTextNode(""), 5);
            }
            // Appended last so that it follows DatasetSuper and every dataset block inside the
            // container.
            appendChildNode(datasetNode, xmlDoc.CreateTextNode(""), 4);
        }

        /// <summary>
        /// Method to insert PDC event into PDC xml file against specified station number.
        /// </summary>
        /// <param name="station">PDC station.</param>
        /// <param name="eventsObj">PDCEvents object.</param>
        private void insertPDCEvents(
            Station station,
            GenericObject eventsObj
        )
        {
            // Objects whose ElementType is not PDCEvent are ignored without error, so the
            // PDCEvents cast below only runs for PDC events.
            if (eventsObj.ElementType == GlobalData.ElementType.PDCEvent)
            {
                XmlNode eventNode = null;

                stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);
                // Although called on stationNode, the // path searches the whole document for
                // Node_<StationNo>Events, the element that removeExistingEventsFrmXML clears.
                eventNode = stationNode.SelectSingleNode("//Node_" + station.StationNo + "Events");

                if (eventNode == null)
                {
                    eventNode = xmlDoc.CreateElement("Node_" + station.StationNo + "Events");
                    appendChildNode(stationNode, eventNode, 4);
                }

                PDCEvents eventObj = (PDCEvents)eventsObj;

                // Each event becomes one element named from its EventID, so EventID "3" gives
                // Event3, with its parameters one level below it.
                XmlElement node = xmlDoc.CreateElement("Event" + eventObj.EventID);
                appendChildNode(eventNode, node, 5);
                insertParameters(node, eventObj.Parameters, 6);
                appendChildNode(node, xmlDoc.CreateTextNode(""), 5);
                appendChildNode(eventNode, xmlDoc.CreateTextNode(""), 4);
            }
        }

        /// <summary>
        /// Method to insert PDCEvents template into PDC xml file. The xml node object is generated through calling method.
        /// </summary>
        /// <param name="convertor">Convertor object containing PDC event template list.</param>
        /// <param name="node">XmlNode object to hold event template list.</param>
        private void insertPDCEventTemplate(
           Converter convertor,
           XmlElement node
       )
        {
            // Each template becomes Template<EventID> directly under the supplied node at level 2,
            // with its parameters at level 3; an empty eventTemplateList adds nothing.
            foreach (PDCEvents generic in convertor.eventTemplateList)
            {
                PDCEvents eventObj = generic;

                XmlElement TEMPLATE_NODE = xmlDoc.CreateElement("Template" + eventObj.EventID);
                appendChildNode(node, TEMPLATE_NODE, 2);
                insertParameters(TEMPLATE_NODE, eventObj.Parameters, 3);
                appendChildNode(TEMPLATE_NODE, xmlDoc.CreateTextNode(""), 2);
            }
        }

        private void loadPDCEvents(
            uint stationNum,
            XmlNode stationNode,
            GenericObject stationObj,
            string protocolType
        )
        {
            // Rebuilds PDCEvents objects for one station from its XML and adds them to
            // EventCollection. stationObj must be a C37118MasterStation for this cast. Only direct
            // children of the stationNode parameter are scanned; the parameter hides the class
            // field of the same name, and protocolType is not read.
            C37118MasterStation station = (C37118MasterStation)stationObj;

            string nodeStationEvent = "Node_" + stationNum + "Events";

            foreach (XmlNode childNod2 in stationNode.ChildNodes)
            {
                // Matching uses StartsWith, so for stationNum 1 the child Node_1Events matches
                // while Node_12Events does not, since that name does not begin with Node_1Events.
                if (childNod2.NodeType == XmlNodeType.Element && childNod2.Name.StartsWith(nodeStationEvent))
                {
                    foreach (XmlNode childNode in childNod2.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element && childNode.Name.StartsWith("Event"))
                        {
                            PDCEvents pdcEvent = new PDCEvents(stationObj);

                            // Drops the five characters of the prefix Event, so an element named
                            // Event3 yields EventID "3".
                            string tempEventName = childNode.Name.Substring(5);

                            pdcEvent.EventID = tempEventName;
                            foreach (XmlNode node in childNode.ChildNodes)
                            {
                                // InnerText is read for every child, but only element children
                                // become parameters; whitespace text nodes between elements are
                                // skipped.
                                string TempText = node.InnerText.Trim();

                                if (node.NodeType == XmlNodeType.Element)
                                {
                                    // A stored TAG value is not used; it is rebuilt from the
                                    // station name and the event ID, so station "PDC1" with Event3
                                    // gives PDC1_Event_3.
                                    if (node.Name == "TAG")
                                    {
                                        TempText = station.Name + "_Event_" + tempEventName;
                                    }

                                    pdcEvent.setParamValue(node.Name, TempText);
                                }
                            }
                            // Runs only after every parameter of this event has been set through
                            // setParamValue.
                            pdcEvent.setDataValues();
                            station.EventCollection.Add(pdcEvent);
                        }
                    }

                    // insertPDCEventsOnLoad runs once per matching events element, after that
                    // element's events are added, and only when the collection is non-empty; the
                    // count also includes events that were already in the collection before this
                    // call.
                    if(station.EventCollection.Count > 0)
                    {
                        insertPDCEventsOnLoad(station);
                    }
                }
            }
        }

        /// <summary>
        /// Method to remove existing event list from PDC xml file against specified station number.
        /// </summary>
        /// <param name="station">PDC station.</param>
        /// <param name="eventObj">PDCEvents object.</param>
        private void removeExistingEventsFrmXML(
            Station station,
            GenericObject eventObj
        )
        {
            // RemoveAll clears the children and attributes of Node_<StationNo>Events but keeps the
            // element itself, so a following insertPDCEvents finds it and does not create a second
            // one; when the element is missing nothing happens.
            XmlNode eventNode = configNode.SelectSingleNode("//Node_" + station.StationNo + "Events");

            if (eventNode != null)
            {
                eventNode.RemoveAll();
            }
        }

        /// <summary>
        /// Method to insert node data into Gateway xml file.
        /// </summary>
        /// <param name="nodeData">NodeData object.</param>
        private void insertNodeData(
            GenericObject nodeData
        )
        {
            // nodeData.Parent must be a Station for this cast; the Data element goes under that
            // station's Node_<StationNo> element.
            Station station = (Station)nodeData.Parent;
            XmlNode node = configNode.SelectSingleNode("//Node_" + station.StationNo);
            XmlNode dataNode = xmlDoc.CreateElement("Data");
            appendChildNode(node, dataNode, 4);
            // Setting InnerText replaces all children of an element, so it has to happen before
            // SNPRM is appended; the reverse order would discard the SNPRM block and its
            // parameters.
            dataNode.InnerText = "Data";

            XmlNode lnprmHolder = xmlDoc.CreateElement("SNPRM");
            appendChildNode(dataNode, lnprmHolder, 5);

            insertParameters(lnprmHolder, nodeData.Parameters, 6);
        }

        //server
        private void insertServer(
            Channel parent,
            Station station
        )
        {
            // Looks up the channel element by number, so ChannelNo 2 gives Channel-2, and adds
            // Node_<StationNo> under it with the station's displayName as the DisplayName
            // attribute.
            XmlNode channelHolder = configNode.SelectSingleNode("//Channel-" + parent.ChannelNo);
            XmlElement serverNode = xmlDoc.CreateElement("Node_" + station.StationNo);
            serverNode.SetAttribute("DisplayName", station.displayName);
            appendChildNode(channelHolder, serverNode, 3);

            // The text Server_Node_<StationNo> is appended before the NPRM element, so it comes
            // first among the node's children and the station parameters follow inside NPRM.
            XmlNode nameHolder = xmlDoc.CreateTextNode("Server_Node_" + station.StationNo);
            XmlNode tcpServerNode = xmlDoc.CreateElement("NPRM");
            appendChildNode(serverNode, nameHolder, 3);
            appendChildNode(serverNode, tcpServerNode, 4);

            insertParameters(tcpServerNode, station.Parameters, 5);
        }

        private void insertClient(
           Channel parent,
           Station station
       )
        {
            // Builds the same structure as insertServer; only the text differs,
            // Client_Node_<StationNo> instead of Server_Node_<StationNo>.
            XmlNode channelHolder = configNode.SelectSingleNode("//Channel-" + parent.ChannelNo);
            XmlElement clientNode = xmlDoc.CreateElement("Node_" + station.StationNo);
            clientNode.SetAttribute("DisplayName", station.displayName);

            appendChildNode(channelHolder, clientNode, 3);

            XmlNode nameHolder = xmlDoc.CreateTextNode("Client_Node_" + station.StationNo);
            XmlNode tcpClientNode = xmlDoc.CreateElement("NPRM");
            appendChildNode(clientNode, nameHolder, 3);
            appendChildNode(clientNode, tcpClientNode, 4);

            insertParameters(tcpClientNode, station.Parameters, 5);
        }
    }
}
