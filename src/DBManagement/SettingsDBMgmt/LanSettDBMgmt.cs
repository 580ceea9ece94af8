/*
 * Saves a device's LAN settings to an XML file and loads them back into the LAN settings object.
 * Saving rebuilds the whole document: under one root, each LAN interface, teaming, HSR and PRP
 * child becomes an element. Each such element holds one child per parameter, named by the
 * parameter's XmlNodeName, with its XmlInnerText in a Value attribute. Loading applies those Value
 * attributes through ModifyParameter with UpdateType.LOAD and pairs Interface elements with
 * interfaces by position. For some converter types, loading also recreates teaming, HSR and PRP
 * interfaces and adds missing LAN interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

using EasyConnect.EasyConnectObjects;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    /// <summary>
    /// One instance serves the device of the DeviceController passed in, and the file path is
    /// recomputed from its DevID on each access.
    /// </summary>
    class LanSettDBMgmt
    {
        /// <summary>
        /// Element names for the root and for each kind of child; loading searches for the same
        /// names.
        /// </summary>
        public const String LanSettings = "LanSettings";
        public const String Interface = "Interface";
        public const String teamingInterface = "Teaming";
        public const String HSRInterface = "HSR";
        public const String PRPInterface = "PRP";
        /// <summary>
        /// Name of the attribute that carries each parameter's value, both when writing and when
        /// reading.
        /// </summary>
        public const String Value = "Value";

        /// <summary>
        /// Rebuilt by every SaveLanSettings call; insertParameters creates elements through it, so
        /// it must run only after the document is created.
        /// </summary>
        private XmlDocument lanSettDoc;
        private DeviceController deviceCtrlr;
        /// <summary>
        /// Path is WorkingFolder\Devices\&lt;DevID&gt;\Settings\LanSettings\LanSettings.xml, with
        /// the text of the ElementType values as folder names.
        /// </summary>
        public String LanSettingsFile
        {
            get
            {
                ProjectFileController projFileCntrlr = ProjectFileController.Instance();
                String dirDeviceSettings = projFileCntrlr.WorkingFolder + "\\"
                                + Convert.ToString(ElementType.Devices) + "\\"
                                + deviceCtrlr.DevID + "\\"
                                + Convert.ToString(ElementType.Settings) + "\\"
                                + Convert.ToString(ElementType.LanSettings) + "\\LanSettings.xml";
                return dirDeviceSettings;
            }
        }
        public LanSettDBMgmt(DeviceController deviceCtrlr)
        {
            this.deviceCtrlr = deviceCtrlr;
        }
        private void createNewXmlDoc()
        {
            lanSettDoc = new XmlDocument();
        }
        /// <summary>
        /// Overwrites the file with the current state. Children are written in ChildList order and
        /// other element types are left out, and a null object yields a file with only the empty
        /// root. The settings folder is created when missing, so the first save works for a new
        /// device.
        /// </summary>
        public void SaveLanSettings(GenericObject lanSettObj)
        {
            createNewXmlDoc();
            XmlElement lanInterfaceRootElement = lanSettDoc.CreateElement(LanSettings);
            lanSettDoc.AppendChild(lanInterfaceRootElement);

            if (lanSettObj != null)
            {
                foreach (GenericObject lanInterface in lanSettObj.ChildList)
                {
                    if (lanInterface.ElementType == ElementType.LanIterface)
                    {
                        XmlElement lanInterfaceElement = lanSettDoc.CreateElement(Interface);
                        lanInterfaceRootElement.AppendChild(lanInterfaceElement);
                        insertParameters(lanInterfaceElement, lanInterface.Parameters);
                    }
                    else if (lanInterface.ElementType == ElementType.Teaming)
                    {
                        XmlElement teamingInterfaceElement = lanSettDoc.CreateElement(teamingInterface);
                        lanInterfaceRootElement.AppendChild(teamingInterfaceElement);
                        insertParameters(teamingInterfaceElement, lanInterface.Parameters);
                    }
                    else if (lanInterface.ElementType == ElementType.HSRInterface)
                    {
                        XmlElement teamingInterfaceElement = lanSettDoc.CreateElement(HSRInterface);
                        lanInterfaceRootElement.AppendChild(teamingInterfaceElement);
                        insertParameters(teamingInterfaceElement, lanInterface.Parameters);
                    }
                    else if (lanInterface.ElementType == ElementType.PRPInterface)
                    {
                        XmlElement teamingInterfaceElement = lanSettDoc.CreateElement(PRPInterface);
                        lanInterfaceRootElement.AppendChild(teamingInterfaceElement);
                        insertParameters(teamingInterfaceElement, lanInterface.Parameters);
                    }
                }
            }

            if (!Directory.Exists(Path.GetDirectoryName(LanSettingsFile)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LanSettingsFile));
            }
            lanSettDoc.Save(LanSettingsFile);
        }
        /// <summary>
        /// Does nothing when the file is missing. Values found in the file replace current ones,
        /// while parameters with no matching element or Value attribute keep their values. The
        /// three checks below are independent, so more than one can apply in the same load.
        /// </summary>
        public void LoadLanSettings(GenericObject lanSettObj)
        {

            String lanSettingsFilePath = LanSettingsFile;

            if (!File.Exists(lanSettingsFilePath))
            {
                return;
            }

            XmlDocument loadedDoc = new XmlDocument();
            loadedDoc.Load(lanSettingsFilePath);

            // "//Interface" matches Interface elements at any depth in document order, which is
            // the order SaveLanSettings wrote them.
            XmlNodeList lanIntfcNodes = loadedDoc.SelectNodes("//Interface");


            // Requires the element count to equal the count of all children, teaming, HSR and PRP
            // included. The i-th element is then paired with the i-th child, and a non-LAN child
            // is skipped while still using up its element. Example: children lan0, lan1 and a
            // teaming interface with three Interface elements load only the first two elements.
            if (lanSettObj != null&&lanIntfcNodes!=null
                &&lanIntfcNodes.Count == lanSettObj.ChildList.Count)
            {
                for (int lanIntfcNoder = 0; lanIntfcNoder < lanSettObj.ChildList.Count; lanIntfcNoder++)
                {
                    LanInterface lanInterface = lanSettObj.ChildList[lanIntfcNoder] as LanInterface;
                    if (lanInterface == null)
                    {
                        continue;
                    }
                    XmlElement lanIntfcElem = (XmlElement)lanIntfcNodes[lanIntfcNoder];
                    foreach (Object parameterObj in lanInterface.Parameters.Values)
                    {
                        Parameter parameter = (Parameter)parameterObj;
                        // Each parameter is looked up by its own XmlNodeName as a direct child of
                        // the element.
                        XmlNode paramNode = lanIntfcElem.SelectSingleNode("./" + parameter.XmlNodeName);
                        if (paramNode != null && paramNode.Attributes[Value] != null)
                        {
                            String value = paramNode.Attributes[Value].Value;
                            List<Parameter> list = new List<Parameter>();
                            lanInterface.ModifyParameter(parameter, value, out list, UpdateType.LOAD);
                        }
                    }
                }
            }
            // Only these converter types get teaming, HSR and PRP interfaces rebuilt from the
            // file.
            if (deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R6
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R4F1
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R2F2
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R4
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R2
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R6PDC
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC261
                ) 
            {
                // Each Teaming element creates a new TeamingInterface under lanSettObj, named by
                // its Name child, so every such element must have a Name child with a Value
                // attribute. Its parameters are then loaded the same way as for LAN interfaces.
                XmlNodeList teamingNodes = loadedDoc.SelectNodes("//Teaming");
                if (teamingNodes.Count > 0)
                {
                    TeamingInterface team = null;
                    for (int teamingNoder = 0; teamingNoder < teamingNodes.Count; teamingNoder++)
                    {
                        XmlElement teamingElement = (XmlElement)teamingNodes[teamingNoder];

                        XmlNode name = teamingElement.SelectSingleNode(("./Name"));
                        string tenetName = name.Attributes[Value].Value;
                        team = new TeamingInterface(lanSettObj, tenetName);

                        foreach (Object parameterObj in team.Parameters.Values)
                        {
                            Parameter parameter = (Parameter)parameterObj;
                            XmlNode paramNode = teamingElement.SelectSingleNode("./" + parameter.XmlNodeName);
                            if (paramNode != null && paramNode.Attributes[Value] != null)
                            {
                                String value = paramNode.Attributes[Value].Value;
                                List<Parameter> list = new List<Parameter>();
                                team.ModifyParameter(parameter, value, out list, UpdateType.LOAD);
                            }
                        }
                    }
                }
                // HSR elements follow the same pattern as Teaming, and they need a Name child with
                // a Value attribute in the same way.
                XmlNodeList hsrNodes = loadedDoc.SelectNodes("//HSR");
                if (hsrNodes != null && hsrNodes.Count > 0)
                {
                    HSRInterface hsrInterface = null;
                    for (int hsrNoder = 0; hsrNoder < hsrNodes.Count; hsrNoder++)
                    {
                        XmlElement hsrElement = (XmlElement)hsrNodes[hsrNoder];
                        XmlNode name = hsrElement.SelectSingleNode(("./Name"));
                        string hsrName = name.Attributes[Value].Value;
                        hsrInterface = new HSRInterface(lanSettObj, hsrName);
                        foreach (Object parameterObj in hsrInterface.Parameters.Values)
                        {
                            Parameter parameter = (Parameter)parameterObj;
                            XmlNode paramNode = hsrElement.SelectSingleNode("./" + parameter.XmlNodeName);
                            if (paramNode != null && paramNode.Attributes[Value] != null)
                            {
                                String value = paramNode.Attributes[Value].Value;
                                List<Parameter> list = new List<Parameter>();
                                hsrInterface.ModifyParameter(parameter, value, out list, UpdateType.LOAD);
                            }
                        }
                        
                    }
                }
                // PRP elements follow the same pattern again, Name child included.
                XmlNodeList prpNodes = loadedDoc.SelectNodes("//PRP");
                if (prpNodes  != null && prpNodes.Count > 0)
                {
                    PRPInterface prpInterface = null;
                    for (int prpNoder = 0; prpNoder < prpNodes.Count; prpNoder++)
                    {
                        XmlElement prpElement = (XmlElement)prpNodes[prpNoder];
                        XmlNode name = prpElement.SelectSingleNode(("./Name"));
                        string tenetName = name.Attributes[Value].Value;
                        prpInterface = new PRPInterface(lanSettObj, tenetName);
                        foreach (Object parameterObj in prpInterface.Parameters.Values)
                        {
                            Parameter parameter = (Parameter)parameterObj;
                            XmlNode paramNode = prpElement.SelectSingleNode("./" + parameter.XmlNodeName);
                            if (paramNode != null && paramNode.Attributes[Value] != null)
                            {
                                String value = paramNode.Attributes[Value].Value;
                                List<Parameter> list = new List<Parameter>();
                                prpInterface.ModifyParameter(parameter, value, out list, UpdateType.LOAD);
                            }
                        }
                    }
                }
            }
            // For these converter types, a mismatch between the count of Interface elements and
            // the count of LanInterface children is settled in favour of the file. Missing
            // interfaces are created, and each element is applied by position. Example: two
            // LanInterface children and four elements create "lan2" and "lan3", then all four are
            // loaded. With more children than elements, only the first children are updated.
            if (lanSettObj != null && lanIntfcNodes != null
                && lanIntfcNodes.Count != lanSettObj.ChildList.OfType<LanInterface>().Count()
                && (deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC4000CCG || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC4000PDC
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC4000Cloud || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC4021M2MGateway
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R4F1
                || deviceCtrlr.ConverterObj.converterType == ConverterList.SYNC3000S12R2F2))
            {
                for (int lanIntfcNoder = 0; lanIntfcNoder < lanIntfcNodes.Count; lanIntfcNoder++)
                {
                    if (lanIntfcNoder >= lanSettObj.ChildList.OfType<LanInterface>().Count())
                    {
                        // The name uses the element's index. ElementAt below expects the new
                        // interface to be among the LanInterface children by this point.
                        deviceCtrlr.CreateLanInterface(lanSettObj, "lan" + lanIntfcNoder);
                    }
                    // Elements are paired with the LanInterface children only, so teaming, HSR and
                    // PRP children in between do not shift the pairing.
                    GenericObject intfc = lanSettObj.ChildList.OfType<LanInterface>().ElementAt(lanIntfcNoder);
                    if (intfc is LanInterface)
                    {
                        XmlElement lanIntfcElem = (XmlElement)lanIntfcNodes[lanIntfcNoder];
                        foreach (Object parameterObj in intfc.Parameters.Values)
                        {
                            Parameter parameter = (Parameter)parameterObj;
                            XmlNode paramNode = lanIntfcElem.SelectSingleNode("./" + parameter.XmlNodeName);
                            if (paramNode != null && paramNode.Attributes[Value] != null)
                            {
                                String value = paramNode.Attributes[Value].Value;
                                List<Parameter> list = new List<Parameter>();
                                intfc.ModifyParameter(parameter, value, out list, UpdateType.LOAD);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one element per parameter, named by XmlNodeName, with XmlInnerText in the Value
        /// attribute, and LoadLanSettings reads them back by those names. Element order follows the
        /// Hashtable's enumeration, which loading does not depend on.
        /// </summary>
        private void insertParameters(XmlNode node, Hashtable parameters)
        {
            foreach (Parameter parameter in parameters.Values)
            {
                XmlElement paramElem = lanSettDoc.CreateElement(parameter.XmlNodeName);
                paramElem.SetAttribute(Value, parameter.XmlInnerText);
                node.AppendChild(paramElem);
            }
        }
    }
}
