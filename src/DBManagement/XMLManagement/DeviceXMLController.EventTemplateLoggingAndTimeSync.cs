/*
 * Keeps the PDC event templates under EVENT_TEMPLATE in step with PDCEvents objects, and adds
 * logging and time-sync settings under the Converter root. loadPDCEventTemplate builds a fresh
 * PDCEvents for each TemplateN element of a given document and fills it from the recognised child
 * elements. It then calls updatePDCEventTemplate, which writes the object's values back into the
 * template of the same ID found through converterNode. insertLoggingParams and
 * insertTimeSYNCParams share one pattern: find or create a section element under Converter, then
 * hand the parameters to insertParameters one indent level deeper.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        public void updatePDCEventTemplate(PDCEvents eventToModify)
        {
            // The leading // searches the whole document that converterNode belongs to, not just
            // its subtree; if there is no EVENT_TEMPLATE element, nothing is written.
            XmlNode eventTemplateNode = converterNode.SelectSingleNode("//EVENT_TEMPLATE");
            if (eventTemplateNode != null)
            {
                // Templates are matched by element name, so EventID 7 selects Template7; the //
                // again searches from the document root, and a template with no child nodes is
                // left unchanged.
                XmlNode templateNode = eventTemplateNode.SelectSingleNode("//Template" + eventToModify.EventID);
                if (templateNode != null && templateNode.ChildNodes.Count > 0)
                {
                    // Each of these twelve elements must exist below the template: a missing one
                    // stays null, and its InnerText assignment below throws
                    // NullReferenceException.
                    XmlNode descXmlNode = templateNode.SelectSingleNode(".//DESC");
                    XmlNode thresholdXmlNode = templateNode.SelectSingleNode(".//THRSHLD");
                    XmlNode severityXmlNode = templateNode.SelectSingleNode(".//SVRTY");
                    XmlNode delayXmlNode = templateNode.SelectSingleNode(".//DELAY");
                    XmlNode stnXmlNode = templateNode.SelectSingleNode(".//STN");
                    XmlNode chnmXmlNode = templateNode.SelectSingleNode(".//CHNM");
                    XmlNode refStnXmlNode = templateNode.SelectSingleNode(".//REFSTN");
                    XmlNode refChnmXmlNode = templateNode.SelectSingleNode(".//REFCHNM");
                    XmlNode nodeIDXmlNode = templateNode.SelectSingleNode(".//NODEID");
                    XmlNode refNodeIDXmlNode = templateNode.SelectSingleNode(".//REFNODEID");
                    XmlNode selectedXmlNode = templateNode.SelectSingleNode(".//SELECTED");
                    XmlNode enabledXmlNode = templateNode.SelectSingleNode(".//ENABLED");

                    descXmlNode.InnerText = eventToModify.Desc;
                    thresholdXmlNode.InnerText = eventToModify.Threshold;
                    severityXmlNode.InnerText = eventToModify.Severity;
                    delayXmlNode.InnerText = eventToModify.Delay;
                    stnXmlNode.InnerText = eventToModify.PMU;
                    chnmXmlNode.InnerText = eventToModify.PMUMeasurement;
                    refStnXmlNode.InnerText = eventToModify.RefPMU;
                    refChnmXmlNode.InnerText = eventToModify.RefPMUMeasurement;
                    nodeIDXmlNode.InnerText = eventToModify.PMUNodeID;
                    refNodeIDXmlNode.InnerText = eventToModify.RefPMUNodeID;
                    // Convert.ToString of a bool gives "True" or "False", and that text is what
                    // SELECTED and ENABLED store.
                    selectedXmlNode.InnerText = Convert.ToString(eventToModify.IsSelected);
                    enabledXmlNode.InnerText = Convert.ToString(eventToModify.IsEnabled);
                }
            }
        }

        public void loadPDCEventTemplate(GenericObject convObj, XmlDocument tempXMLDoc)
        {
            // The cast throws InvalidCastException unless convObj is a Converter; the list is
            // replaced on each call, so templates from an earlier load are dropped rather than
            // merged.
            Converter converter = (Converter)convObj;
            converter.eventTemplateList = new List<PDCEvents>();
            PDCEvents eventTemplate = null;
            XmlNode eventTemplateNode = tempXMLDoc.SelectSingleNode("//EVENT_TEMPLATE");
            if (eventTemplateNode != null && eventTemplateNode.ChildNodes.Count > 0)
            {
                foreach (XmlNode templateNode in eventTemplateNode.ChildNodes)
                {
                    // Only element children whose names begin with Template are read; comments,
                    // whitespace and other elements under EVENT_TEMPLATE are skipped.
                    if (templateNode.NodeType == XmlNodeType.Element && templateNode.Name.StartsWith("Template"))
                    {
                        // Each template must carry a TYPE element, otherwise typeNode is null and
                        // the next line throws.
                        XmlNode typeNode = templateNode.SelectSingleNode(".//TYPE");
                        string type = typeNode.InnerText.Trim();
                        // The ID is the element name after its 8-character Template prefix, so
                        // Template12 gives "12".
                        string eventID = templateNode.Name.Substring(8);

                        eventTemplate = new PDCEvents(type, eventID);

                        foreach (XmlNode eventParamNode in templateNode.ChildNodes)
                        {
                            string paramText = eventParamNode.InnerText.Trim();
                            // Only these fifteen known element names reach setParamValue, each
                            // with its trimmed text; any other child, including text and comment
                            // nodes, is ignored.
                            if (eventParamNode.NodeType == XmlNodeType.Element &&
                                (eventParamNode.Name == "TAG" || eventParamNode.Name == "TYPE" || eventParamNode.Name == "COND" || eventParamNode.Name == "THRSHLD" || eventParamNode.Name == "DELAY" || eventParamNode.Name == "DESC"
                                || eventParamNode.Name == "STN" || eventParamNode.Name == "CHNM" || eventParamNode.Name == "REFSTN" || eventParamNode.Name == "REFCHNM" || eventParamNode.Name == "NODEID" || eventParamNode.Name == "REFNODEID" || eventParamNode.Name == "SVRTY"
                                || eventParamNode.Name == "ENABLED" || eventParamNode.Name == "SELECTED"))
                            {
                                eventTemplate.setParamValue(eventParamNode.Name, paramText);
                            }
                        }

                        eventTemplate.setDataValues();
                        // Writes the object back into the matching template reached through
                        // converterNode, which may be in a different document from tempXMLDoc;
                        // this runs after setParamValue and setDataValues so the object is fully
                        // filled first.
                        updatePDCEventTemplate(eventTemplate);
                        converter.eventTemplateList.Add(eventTemplate);
                    }
                }
            }
        }

        /// <summary>
        /// Append <LOGCONFIG></LOGCONFIG> element as child node of converter element.
        /// </summary>
        /// <param name="logging"> The <see cref="Logging"/> object to save in db</param>
        public void insertLoggingParams(Logging logging)
        {
            //converter node parent tags
            XmlNode converterNode = xmlDoc.SelectSingleNode("Converter");

            //<LOGCONFIG> element node
            XmlNode loggingConfigNode = converterNode.SelectSingleNode("LOGCONFIG");

            //if LOGCONFIG node is null then create and append to Converter parent node.
            if (loggingConfigNode == null)
            {
                // Converter must be the document's root element, since
                // SelectSingleNode("Converter") on the document matches only the root and a null
                // converterNode throws above. Only the first call creates the section; later calls
                // find it and add their parameters to the same element.
                loggingConfigNode = xmlDoc.CreateElement("LOGCONFIG");
                appendChildNode(converterNode, loggingConfigNode, 1);   //1 = Tabs to indent
            }

            //now loop all <PARAM> objects and append to loggingConfigNode as a child
            insertParameters(loggingConfigNode, logging.Parameters, 2); //2 = Tabs to indent
        }

        /// <summary>
        /// Append <TIMESYNCCONFIG></TIMESYNCCONFIG> element as child node of converter element.
        /// </summary>
        /// <param name="timeSYNC"> The <see cref="TimeSyncConf"/> object to save in db</param>
        public void insertTimeSYNCParams(TimeSyncConf timeSYNC)
        {
            //converter node parent tags
            XmlNode converterNode = xmlDoc.SelectSingleNode("Converter");

            //<TIMESYNCCONFIG> element node
            XmlNode timeSYNCConfigNode = converterNode.SelectSingleNode("TIMESYNCCONFIG");

            //if TIMESYNCCONFIG node is null then create and append to Converter parent node.
            if (timeSYNCConfigNode == null)
            {
                // Same find-or-create rule as for LOGCONFIG: a new element is made only when
                // Converter has no TIMESYNCCONFIG, so repeated saves add parameters to one
                // section.
                timeSYNCConfigNode = xmlDoc.CreateElement("TIMESYNCCONFIG");
                appendChildNode(converterNode, timeSYNCConfigNode, 1);   //1 = Tabs to indent
            }

            //now loop all <PARAM> objects and append to timeSYNCConfigNode as a child
            insertParameters(timeSYNCConfigNode, timeSYNC.Parameters, 2); //2 = Tabs to indent
        }
    }
}
