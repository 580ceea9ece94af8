using System;
using System.IO;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    /// <summary>
    /// Reads and rewrites sections of the XML settings file. Each update loads the file again,
    /// replaces one section entirely and saves straight away.
    /// </summary>
    class SettingsDBMgmt
    {
        #region Node and Attribute Names
        public const string NODE_Settings = "Settings";
        public const string NODE_DeviceInfo = "DeviceInfo";

        public const string NODE_DialupSettings = "DialupSettings";
        public const string NODE_Dialup = "Dialup";

        public const string NODE_VPNSettings = "VPNSettings";
        public const string NODE_VPN = "VPN";

        public const string XMLATTR_Value = "Value";

        /// <summary>
        /// Represents SNMP Settings
        /// </summary>
        public const string SNMP_Settings = "SNMPSettings";

        /// <summary>
        /// Defines the SNMP Enable/Disbale
        /// </summary>
        public const string SNMP_Enable = "SNMPEnable";


        /// <summary>
        /// Represents FireWall Seetings
        /// </summary>
        public const string NODE_FireWallSettings = "FireWallSettings";

        /// <summary>
        /// Represents NAT Enable
        /// </summary>
        public const string NODE_FireWallEnable = "NATEnable";

        /// <summary>
        /// Represents ip forward settings
        /// </summary>
        public const string NODE_IPForwardEnable = "IPForwardEnable";

        /// <summary>
        /// Represents WEB HMI settings
        /// </summary>
        public const string NODE_HMISettings = "WEBHMISettings";

        /// <summary>
        /// Represents WEB HMI settings
        /// </summary>
        public const string NODE_WebHMIEnable = "WEBHMIEnable";

        #endregion

        static XmlDocument GetXmlDoc(string docFile)
        {
            XmlDocument tmpdoc = new XmlDocument();
            // Turning off the resolver stops the load from fetching external DTDs or entities.
            tmpdoc.XmlResolver = null;
            XmlElement docElm = null;
            try
            {
                tmpdoc.Load(docFile);
                docElm = tmpdoc.DocumentElement;
                // A missing or empty file gives a fresh document with an empty Settings root. A
                // file with content that cannot be loaded, or whose root is not named Settings,
                // raises the error.
                if (docElm.Name != NODE_Settings) throw new Exception(Resource.invalidsettingsfilenodenotfound + " " + NODE_Settings);
            }
            catch (Exception)
            {
                if (File.Exists(docFile) && new FileInfo(docFile).Length > 0) throw;
                tmpdoc = new XmlDocument();
                docElm = tmpdoc.CreateElement(NODE_Settings);
                tmpdoc.AppendChild(docElm);
            }
            return tmpdoc;
        }

        /// <summary>
        /// The function which updates the device information in the
        /// settings file
        /// </summary>
        /// <param name="fileToUpdate">Path of the file to be updated</param>
        /// <param name="converter">Converter Object. Currently we are using Model name from Converter Object</param>
        internal static void AddDeviceInfo(string fileToUpdate, Converter converter)
        {
            XmlDocument doc = GetXmlDoc(fileToUpdate);
            XmlElement docEle = doc.DocumentElement;

            // Finds the first DeviceInfo node at any depth, not only a direct child of the root.
            XmlNode devinfo = docEle.SelectSingleNode(".//" + NODE_DeviceInfo);
            if (devinfo == null)
            {
                devinfo = doc.CreateElement(NODE_DeviceInfo);
                docEle.AppendChild(devinfo);
            }
            //Remove all the child Nodes ( in case if converter changes )
            devinfo.RemoveAll();

            if (converter != null)
            {
                Parameter modelNameParam = (Parameter)converter.Parameters["Model"];
                XmlElement modelNameEle = doc.CreateElement("Model");
                //Removing the spaces if any present
                string[] strArray = modelNameParam.CellValue.Split(' ');
                string result = "";
                for (int i = 0; i < strArray.Length; i++)
                {
                    result += strArray[i];
                }
                modelNameEle.SetAttribute(XMLATTR_Value, result);
                devinfo.AppendChild(modelNameEle);
            }
            doc.Save(fileToUpdate);
        }

        /// <summary>
        /// The function which updates the dialup settings in the
        /// settings file
        /// </summary>
        /// <param name="fileToUpdate">Path of the file to be updated</param>
        /// <param name="dialupObj">Dialup Object</param>
        internal static void UpdateDialupSettings(string fileToUpdate, Dialup dialupObj)
        {
            XmlDocument doc = GetXmlDoc(fileToUpdate);
            XmlElement docEle = doc.DocumentElement;

            XmlNode dialupSettings = docEle.SelectSingleNode(".//" + NODE_DialupSettings);
            if (dialupSettings == null)
            {
                dialupSettings = doc.CreateElement(NODE_DialupSettings);
                docEle.AppendChild(dialupSettings);
            }

            //Remove all the child Nodes ( in case if converter changes )
            dialupSettings.RemoveAll();

            if (dialupObj != null)
            {
                // The element name includes the dial-up number, e.g. Dialup2; a null object leaves
                // the section empty.
                XmlNode dialup1 = doc.CreateElement(NODE_Dialup + dialupObj.DialupNumber);
                dialupSettings.AppendChild(dialup1);

                Parameter port = (Parameter)dialupObj.Parameters["Port"];
                Parameter baud = (Parameter)dialupObj.Parameters["BAUD"];
                Parameter wirelessMedium = (Parameter)dialupObj.Parameters["LinkType"];
                Parameter retryTime = (Parameter)dialupObj.Parameters["RetryTime"];
                Parameter debugMsg = (Parameter)dialupObj.Parameters["DebugMessages"];

                // Port, baud and debug write XmlInnerText while link type and retry time write
                // CellValue. The debug element is always named DebugEn, not its XmlNodeName.
                XmlElement portEle = doc.CreateElement(port.XmlNodeName);
                portEle.SetAttribute(XMLATTR_Value, port.XmlInnerText);
                dialup1.AppendChild(portEle);

                XmlElement baudEle = doc.CreateElement(baud.XmlNodeName);
                baudEle.SetAttribute(XMLATTR_Value, baud.XmlInnerText);
                dialup1.AppendChild(baudEle);

                XmlElement wirelessMediumEle = doc.CreateElement(wirelessMedium.XmlNodeName);
                wirelessMediumEle.SetAttribute(XMLATTR_Value, wirelessMedium.CellValue);
                dialup1.AppendChild(wirelessMediumEle);

                XmlElement retryEle = doc.CreateElement(retryTime.XmlNodeName);
                retryEle.SetAttribute(XMLATTR_Value, retryTime.CellValue);
                dialup1.AppendChild(retryEle);


                XmlElement debugMsgEle = doc.CreateElement("DebugEn");
                debugMsgEle.SetAttribute(XMLATTR_Value, debugMsg.XmlInnerText);
                dialup1.AppendChild(debugMsgEle);


            }
            doc.Save(fileToUpdate);
        }

        /// <summary>
        /// The function which updates the VPN settings in the
        /// settings file
        /// </summary>
        /// <param name="fileToUpdate">Path of the file to be updated</param>
        /// <param name="vpnServOrClient">VPN server or VPN client Object</param>
        internal static void UpdateVPNSettings(string fileToUpdate, GenericObject vpnServOrClient)
        {
            XmlDocument doc = GetXmlDoc(fileToUpdate);
            XmlElement docEle = doc.DocumentElement;

            XmlNode vpnSettings = docEle.SelectSingleNode(".//" + NODE_VPNSettings);
            if (vpnSettings == null)
            {
                vpnSettings = doc.CreateElement(NODE_VPNSettings);
                docEle.AppendChild(vpnSettings);
            }

            //Remove all the child Nodes ( in case if converter changes )
            vpnSettings.RemoveAll();

            if (vpnServOrClient != null)
            {
                int vpnNum = 1;
                // Any object that is not a VPNServer is cast to VPNClient; another type throws
                // InvalidCastException.
                if (vpnServOrClient is VPNServer)
                    vpnNum = ((VPNServer)vpnServOrClient).VPNNumber;
                else
                    vpnNum = ((VPNClient)vpnServOrClient).VPNNumber;

                XmlNode vpn1 = doc.CreateElement(NODE_VPN + vpnNum);
                vpnSettings.AppendChild(vpn1);

                Parameter vpnMode = (Parameter)vpnServOrClient.Parameters["VPNMode"];

                XmlElement vpnModeEle = doc.CreateElement("VPNMode");
                vpnModeEle.SetAttribute(XMLATTR_Value, vpnMode.XmlInnerText);
                vpn1.AppendChild(vpnModeEle);

            }
            doc.Save(fileToUpdate);
        }

        /// <summary>
        /// Writes the SNMP rcore node, and set the SNMP enable cirteria
        /// </summary>
        /// <param name="fileToUpdate"> File to be updated</param>
        /// <param name="snmpObj">SNMP Object to be used for write</param>
        internal static void UpdateSNMPSettings(string fileToUpdate, GenericObject snmpObj)
        {
            XmlDocument doc = GetXmlDoc(fileToUpdate);
            XmlElement docEle = doc.DocumentElement;

            XmlNode snmpSettings = docEle.SelectSingleNode(".//" + SNMP_Settings);
            if (snmpSettings == null)
            {
                snmpSettings = doc.CreateElement(SNMP_Settings);
                docEle.AppendChild(snmpSettings);
            }

            //Remove all the child Nodes ( in case if converter changes )
            snmpSettings.RemoveAll();
            // SNMP is enabled just by the presence of an object: "1" with one, "0" when null.
            XmlElement enableSnmpEle = doc.CreateElement(SNMP_Enable);
            if (snmpObj != null)
            {
                enableSnmpEle.SetAttribute(XMLATTR_Value, "1");
            }
            else
            {
                enableSnmpEle.SetAttribute(XMLATTR_Value, "0");
            }
            snmpSettings.AppendChild(enableSnmpEle);
            doc.Save(fileToUpdate);
        }

        /// <summary>
        /// Writes the firewall nodes and add the set the configuration parameters based on the node passed
        /// </summary>
        /// <param name="fileToUpdate">Name of the file to be updated</param>
        /// <param name="networkObj">Network Object which contains the parameter values</param>
        internal static void UpdateFireWallSettings(string fileToUpdate, GenericObject networkObj)
        {
            XmlDocument doc = GetXmlDoc(fileToUpdate);
            XmlElement docEle = doc.DocumentElement;

            XmlNode firewallSettings = docEle.SelectSingleNode(".//" + NODE_FireWallSettings);
            if (firewallSettings == null)
            {
                firewallSettings = doc.CreateElement(NODE_FireWallSettings);
                docEle.AppendChild(firewallSettings);
            }

            //Remove all the child Nodes ( in case if converter changes )
            firewallSettings.RemoveAll();
            // NAT is "1" whenever a network object is passed, whatever its values; IP forwarding
            // is taken from ENABLEIPFWD and is "0" when null.
            XmlElement enableNATEle = doc.CreateElement(NODE_FireWallEnable);
            if (networkObj != null)
            {
                enableNATEle.SetAttribute(XMLATTR_Value, "1");
            }
            else
            {
                enableNATEle.SetAttribute(XMLATTR_Value, "0");
            }
            firewallSettings.AppendChild(enableNATEle);

            XmlElement ipfwdEle = doc.CreateElement(NODE_IPForwardEnable);
            if (networkObj != null)
            {
                Parameter ipfwdParam = (Parameter)networkObj.Parameters["ENABLEIPFWD"];
                ipfwdEle.SetAttribute(XMLATTR_Value, ipfwdParam.XmlInnerText);
            }
            else
            {
                ipfwdEle.SetAttribute(XMLATTR_Value, "0");
            }
            firewallSettings.AppendChild(ipfwdEle);

            doc.Save(fileToUpdate);
        }

        /// <summary>
        /// Writes the WEB HMI nodes and add the set the configuration parameters based on the node passed
        /// </summary>
        /// <param name="fileToUpdate">Name of the file to be updated</param>
        /// <param name="webHMIObj">Web HMI Object which contains the parameter values</param>
        internal static void UpdateWebHMISettings(string fileToUpdate, GenericObject webHMIObj)
        {
            XmlDocument doc = GetXmlDoc(fileToUpdate);
            XmlElement docEle = doc.DocumentElement;

            XmlNode webHMISettings = docEle.SelectSingleNode(".//" + NODE_HMISettings);
            if (webHMISettings == null)
            {
                webHMISettings = doc.CreateElement(NODE_HMISettings);
                docEle.AppendChild(webHMISettings);
            }

            //Remove all the child Nodes ( in case if converter changes )
            webHMISettings.RemoveAll();

            // With no object the section stays empty. When ENWEBSERVR is missing, an enable
            // element with no Value attribute is written.
            if (webHMIObj != null)
            {
                XmlElement enableWebHMI = doc.CreateElement(NODE_WebHMIEnable);
                Parameter enableParam = (Parameter)webHMIObj.Parameters["ENWEBSERVR"];

                if (enableParam != null)
                {
                    enableWebHMI.SetAttribute(XMLATTR_Value, enableParam.XmlInnerText);
                }
                webHMISettings.AppendChild(enableWebHMI);
            }
            doc.Save(fileToUpdate);
        }

    }
}
