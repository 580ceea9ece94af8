/*
 * Stores one web server's settings as XML in the device's settings folder and reads them back into
 * device elements. On load, it also loads an HMI page for each .kbd file in the device's HMI
 * folder. When an HMI page is deleted, it removes that page's entries from webconfig.xml and
 * popupconfig.xml and removes the links that point to it. Every path is built from the
 * ProjectFileController singleton and the DevID of the device controller given to the constructor.
 */
using EasyConnect.Configuration.DeviceMgmt;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    class WebServerDBMgmt
    {
        public string WebServrSettingsFile
        {
            get
            {
                // The path is rebuilt on every read, so it follows the controller's current DevID;
                // Convert.ToString of an enum gives the member name, so the segments read
                // WorkingFolder\Devices\<DevID>\Settings\WebserverSettings\webServr.conf.
                return ProjectFileController.Instance().WorkingFolder + "\\" + Convert.ToString(GlobalData.ElementType.Devices) +
                       "\\" + deviceCtrlr.DevID + "\\" + Convert.ToString(GlobalData.ElementType.Settings) + "\\" + 
                       WebServerSettings + "\\" + WebServerFileName;
            }
        }

        public const string WebServerSettings = "WebserverSettings";
        public const string Webserver = "Webserver";
        public const string WebServerFileName = "webServr.conf";
        public const string Value = "Value";
        private DeviceController deviceCtrlr;

        public WebServerDBMgmt(DeviceController deviceCtrlr)
        {
            this.deviceCtrlr = deviceCtrlr;
        }

        public void SaveWebServerSettings(EasyConnectObjects.SettingsObjects.Webserver webservrObj)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement parentSettingElem = xmlDoc.CreateElement(WebServerSettings);
            xmlDoc.AppendChild(parentSettingElem);

            // The server number is appended to the element name, so number 2 gives "Webserver2";
            // LoadWebServerSettings strips the prefix again to recover the number.
            XmlElement settingsElem = xmlDoc.CreateElement(Webserver + webservrObj.WebServerNumber);
            parentSettingElem.AppendChild(settingsElem);

            foreach (EasyConnectObjects.Parameter para in webservrObj.Parameters.Values)
            {
                XmlElement valueElem = xmlDoc.CreateElement(para.XmlNodeName);
                // Each parameter becomes an empty element named by its XmlNodeName, with its text
                // held in a Value attribute, which is the attribute the loader reads back.
                valueElem.SetAttribute(Value, para.XmlInnerText);

                settingsElem.AppendChild(valueElem);
            }

            string modulePath = Path.GetDirectoryName(WebServrSettingsFile);
            // The whole WebserverSettings folder is deleted recursively before it is recreated, so
            // the saved file holds only this one Webserver element and any other file in that
            // folder is removed.
            if (Directory.Exists(modulePath)) Directory.Delete(modulePath, true);
            Directory.CreateDirectory(modulePath);
            xmlDoc.Save(WebServrSettingsFile);
        }

        public void LoadWebServerSettings()
        {
            // If no settings file exists, the method returns without creating any element.
            if (!File.Exists(WebServrSettingsFile))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(WebServrSettingsFile);

            XmlNode parentNode = xmlDoc.SelectSingleNode("//" + WebServerSettings);
            if (parentNode == null || parentNode.ChildNodes.Count < 1) return;
            // The settings object from the converter is passed to LoadElement for every Webserver
            // node found below.
            EasyConnectObjects.GenericObject webServrObj = deviceCtrlr.ConverterObj.GetSettingsObj();

            foreach (XmlNode node in parentNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith(Webserver))
                {
                    int number = 1;
                    // Replace removes every "Webserver" in the name: "Webserver3" gives "3" and
                    // the number 3, while a bare "Webserver" gives "", which fails TryParse and
                    // falls back to 1.
                    string numberString = node.Name.Replace(Webserver, string.Empty);
                    if (!int.TryParse(numberString, out number)) number = 1;

                    Hashtable parameterList = new Hashtable();

                    foreach (XmlNode chiildNode in node.ChildNodes)
                    {
                        if (chiildNode.NodeType == XmlNodeType.Element && chiildNode.Attributes[Value] != null)
                        {
                            EasyConnectObjects.Parameter para = new EasyConnectObjects.Parameter();
                            para.Key = chiildNode.Name;
                            para.XmlInnerText = chiildNode.Attributes[Value].Value;
                            // When a child name repeats, the first Value read is kept and later
                            // ones are skipped.
                            if (!parameterList.ContainsKey(para.Key)) parameterList.Add(para.Key, para);
                        }
                    }

                    // Convert.ToUInt32 throws an OverflowException for a negative parsed number
                    // such as "Webserver-1"; this method has no handler for that exception.
                    EasyConnectObjects.SettingsObjects.Webserver webservrObj = (EasyConnectObjects.SettingsObjects.Webserver)deviceCtrlr.LoadElement(webServrObj, 
                                                                               GlobalData.ElementType.HMI, 
                                                                               null, 
                                                                               parameterList, 
                                                                               Convert.ToUInt32(number));
                    foreach (string file in GetWebHMIFiles(webservrObj, deviceCtrlr.DevID))
                    {
                        // The extension check ignores case, so ".KBD" also matches, and the page
                        // is named by the file name without its extension.
                        if (Path.GetExtension(file).ToLower() == ".kbd")
                        {
                            deviceCtrlr.LoadHMIPage(webservrObj, GlobalData.ElementType.HMIPage, Path.GetFileNameWithoutExtension(file));
                        }
                    }//foreach kbd hmipage
                }//for webserver node
            }//foreach node
        }

        /// <summary>
        /// Returns the full paths of the files directly in the device's HMI folder, without
        /// recursing into subfolders, or an empty list when the folder does not exist.
        /// </summary>
        public List<string> GetWebHMIFiles(EasyConnectObjects.SettingsObjects.Webserver webservrObj, string devID)
        {
            List<string> fileList = new List<string>();
            string hmiFolder = ProjectFileController.Instance().GetHMIFolder(devID);
            if (Directory.Exists(hmiFolder))
            {
                foreach (string file in Directory.GetFiles(hmiFolder))
                {
                    fileList.Add(file);
                }
            }

            return fileList;
        }

        /// <summary>
        /// Removes the pageconfig child named after the given page from webconfig.xml, so the
        /// deleted page is no longer listed.
        /// </summary>
        public void updateWebConfigFile(EasyConnectObjects.GenericObject hmiPageObj)
        {
            try
            {
                string webConfigFile = ProjectFileController.Instance().GetHMIFolder(deviceCtrlr.DevID) + "\\webconfig.xml";
                if (File.Exists(webConfigFile))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With whitespace preserved, the saved file keeps its original layout, apart
                    // from the removed node.
                    xmlDoc.PreserveWhitespace = true;
                    xmlDoc.Load(webConfigFile);

                    XmlNode configNode = xmlDoc.SelectSingleNode(".//pageconfig");
                    if (configNode != null)
                    {
                        // The scan runs from the last child to the first and stops at the first
                        // match, so if several children share the name, only the last one is
                        // removed.
                        for (var i = configNode.ChildNodes.Count - 1; i >= 0; i--)
                        {
                            XmlNode childNode = configNode.ChildNodes[i];
                            if (childNode.Name == hmiPageObj.Name)
                            {
                                configNode.RemoveChild(childNode);
                                break;
                            }
                        }
                    }

                    // The file is saved even when no child matched or pageconfig was absent.
                    xmlDoc.Save(webConfigFile);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Does the same for popupconfig.xml under a POPUPCONFIG element, but it considers element
        /// children only and does not preserve whitespace, so the file's formatting may change on
        /// save.
        /// </summary>
        public void updatePopupConfigFile(EasyConnectObjects.GenericObject hmiPageObj)
        {
            try
            {
                string popupConfigFile = ProjectFileController.Instance().GetHMIFolder(deviceCtrlr.DevID) + "\\popupconfig.xml";
                if (File.Exists(popupConfigFile))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(popupConfigFile);

                    // XPath names are case-sensitive, so a lowercase popupconfig element would not
                    // be found and the file would be saved unchanged.
                    XmlNode configNode = xmlDoc.SelectSingleNode(".//POPUPCONFIG");
                    if (configNode != null)
                    {
                        for (var i = configNode.ChildNodes.Count - 1; i >= 0; i--)
                        {
                            XmlNode childNode = configNode.ChildNodes[i];
                            if (childNode.NodeType == XmlNodeType.Element)
                            {
                                if (childNode.Name == hmiPageObj.Name)
                                {
                                    configNode.RemoveChild(childNode);
                                    break;
                                }
                            }
                        }
                    }

                    xmlDoc.Save(popupConfigFile);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Removes every Link element whose content names the given page from each .kbd and .mimic
        /// file in the device's HMI folder.
        /// </summary>
        public void RemovePopupLinks(EasyConnectObjects.GenericObject hmiPageObj)
        {
            try
            {
                string hmiDirPath = ProjectFileController.Instance().GetHMIFolder(deviceCtrlr.DevID);
                // Directory.GetFiles throws if the HMI folder is missing, and the single outer
                // catch means an error in one file stops the files after it from being processed.
                foreach (var file in Directory.GetFiles(hmiDirPath))
                {
                    XmlNodeList linkNodes = null;
                    // The extension is compared in lowercase, so ".MIMIC" and ".Kbd" files are
                    // included as well.
                    if (Path.GetExtension(file).ToLower() == ".kbd" || Path.GetExtension(file).ToLower() == ".mimic")
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.PreserveWhitespace = true;
                        xmlDoc.Load(file);

                        linkNodes = xmlDoc.SelectNodes(".//Link");
                        // Some files write the link element in lower case
                        if (linkNodes != null && linkNodes.Count == 0)
                        {
                            linkNodes = xmlDoc.SelectNodes(".//link");
                        }

                        if (linkNodes != null && linkNodes.Count > 0)
                        {
                            foreach (XmlNode linkNode in linkNodes.Cast<XmlNode>().ToList())
                            {
                                // InnerXml is compared exactly, so surrounding whitespace prevents
                                // a match, and a page named "A&B" matches only the escaped text
                                // "A&amp;B" in the file.
                                if (linkNode.InnerXml == hmiPageObj.Name)
                                {
                                    // The links are iterated from a copy of the selected list, so
                                    // removal does not disturb the loop; files are saved whenever
                                    // any links were found, even if none matched.
                                    linkNode.ParentNode.RemoveChild(linkNode);
                                }
                            }

                            xmlDoc.Save(file);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

    }//end of class WebServerDBMgmt
}
