/*
 * Keeps one device's dial-in configuration on disk and turns it into mgetty and pppd configuration
 * text. Saving writes the parameters to an XML file under the device's Settings folder, then
 * generates the files in Dialin<N>\mgetty+sendfax and Dialin<N>\ppp. Loading reads that XML back
 * and rebuilds each dial-in element through the device controller. Every method finds its folders
 * from the DialInSettingsFile path, which depends on the controller's DevID. Removing a dial-in
 * deletes that whole folder tree.
 */
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    /// <summary>
    /// Has no state of its own apart from the controller, so each call recomputes the paths from
    /// the current working folder and device ID.
    /// </summary>
    class DialInDBMgmnt
    {
        /// <summary>
        /// Serves as both the settings folder name and the XML root element name, so renaming it
        /// breaks both loading and removal of settings already on disk.
        /// </summary>
        public const string DialInSettings = "DialinSettings";
        /// <summary>
        /// Prefix for the per-dial-in folder and XML element names. The dial-in number is appended,
        /// as in Dialin1, and loading strips this prefix to get the number back.
        /// </summary>
        public const string Dialin = "Dialin";
        public const string Value = "Value";
        /// <summary>
        /// Used as a file-name prefix when old options files are cleared, so any file in the ppp
        /// folder whose name starts with this text is deleted.
        /// </summary>
        public const string options_mgetty = "options.mgetty";
        public const string chap_secrets = "chap-secrets";
        public const string pap_secrets = "pap-secrets";
        public const string mgetty_config = "mgetty.config";
        public const string login_config = "login.config";

        /// <summary>
        /// Supplies the device ID used in every path, and the object that loaded settings are
        /// handed to.
        /// </summary>
        DeviceController deviceCtrlr;

        public string DialInSettingsFile
        {
            get
            {
                // For device 7 this gives
                // <WorkingFolder>\Devices\7\Settings\DialinSettings\DialinSettings.xml, provided
                // the two enum values convert to those names. Callers use only its directory as
                // the root of all dial-in folders.
                return ProjectFileController.Instance().WorkingFolder + "\\" + Convert.ToString(ElementType.Devices)
                    + "\\" + deviceCtrlr.DevID + "\\" + Convert.ToString(ElementType.Settings) + "\\" + DialInSettings + "\\DialinSettings.xml";
            }
        }

        public DialInDBMgmnt(DeviceController deviceCtrlr)
        {
            this.deviceCtrlr = deviceCtrlr;
        }

        /// <summary>
        /// Rewrites all five generated files for one dial-in from its parameter table, creating the
        /// subfolders first. Each file is replaced, not appended to.
        /// </summary>
        public void CreateDialInFiles(DialinSettings dialinObj)
        {
            string dialinFolderPath = Path.GetDirectoryName(DialInSettingsFile);

            // The dial-in number keeps several dial-ins apart, as in Dialin2\ppp and
            // Dialin2\mgetty+sendfax.
            string dialinNameFolder = dialinFolderPath + "\\" + Dialin + dialinObj.DialinNumber;
            string mgettySendfaxFolder = dialinNameFolder + "\\" + "mgetty+sendfax";
            string pppFolder = dialinNameFolder + "\\" + "ppp";

            // These folders are created here because File.CreateText below throws if the folder is
            // missing.
            if (!Directory.Exists(mgettySendfaxFolder))
                Directory.CreateDirectory(mgettySendfaxFolder);

            if (!Directory.Exists(pppFolder))
                Directory.CreateDirectory(pppFolder);

            //Parameter objects.
            Parameter port = (Parameter)dialinObj.Parameters["Port"];
            // A key missing from the table yields null. The cast still succeeds, but the first use
            // of XmlInnerText on a parameter the method reads then throws NullReferenceException.
            Parameter BAUD = (Parameter)dialinObj.Parameters["BAUD"];
            Parameter CHTYPE = (Parameter)dialinObj.Parameters["CHTYPE"];
            Parameter DB = (Parameter)dialinObj.Parameters["DB"];
            Parameter SB = (Parameter)dialinObj.Parameters["SB"];
            Parameter PARITY = (Parameter)dialinObj.Parameters["PARITY"];
            Parameter FC = (Parameter)dialinObj.Parameters["FC"];
            Parameter CM = (Parameter)dialinObj.Parameters["CM"];
            Parameter Direct = (Parameter)dialinObj.Parameters["Direct"];
            Parameter ServerIP = (Parameter)dialinObj.Parameters["ServerIP"];
            Parameter ClientIP = (Parameter)dialinObj.Parameters["ClientIP"];
            Parameter AuthType = (Parameter)dialinObj.Parameters["AuthType"];
            Parameter ClientName = (Parameter)dialinObj.Parameters["ClientName"];
            Parameter password = (Parameter)dialinObj.Parameters["Password"];
            Parameter LCPEchoInterval = (Parameter)dialinObj.Parameters["LCPEchoInterval"];
            Parameter LCPEchoFailure = (Parameter)dialinObj.Parameters["LCPEchoFailure"];

            string filePath = pppFolder + "\\" + pap_secrets;

            // pap-secrets always gets its header line. It gets a credential line only when
            // AuthType is "1", which means PAP.
            StreamWriter swPapSecs = File.CreateText(filePath);
            swPapSecs.WriteLine("#client	server	secret			IP addresses");

            string line = string.Empty;
            //PAP Authentication
            if (AuthType.XmlInnerText == "1")
            {
                // Builds client, server, secret and IP columns. ClientName "user1" with password
                // "pw" gives "user1" * "pw" *, each value in double quotes, and an empty name or
                // password becomes a bare *.
                if (string.IsNullOrEmpty(ClientName.XmlInnerText))
                    line = "*";
                else
                    line = "\"" + ClientName.XmlInnerText + "\"";

                line += " ";

                line += "*";

                line += " ";

                if (string.IsNullOrEmpty(password.XmlInnerText))
                    line += "*";
                else
                    line += "\"" + password.XmlInnerText + "\"";

                line += " *";

            }

            // When PAP is not selected, an empty line is written, so the file still exists and
            // holds only the header.
            swPapSecs.WriteLine(line);

            swPapSecs.Close();

            filePath = pppFolder + "\\" + chap_secrets;

            // The same writer variable is reused after the PAP file is closed. The order matters
            // because the close has to come first.
            swPapSecs = File.CreateText(filePath);
            swPapSecs.WriteLine("# Secrets for authentication using CHAP");
            swPapSecs.WriteLine("# client       server  secret                  IP addresses");

            line = string.Empty;
            //CHAP Authentication
            if (AuthType.XmlInnerText == "2")
            {
                // Same format as the PAP line, but written only when AuthType is "2", which means
                // CHAP. At most one of the two secrets files gets a credential line.
                if (string.IsNullOrEmpty(ClientName.XmlInnerText))
                    line = "*";
                else
                    line = "\"" + ClientName.XmlInnerText + "\"";

                line += " ";

                line += "*";

                line += " ";

                if (string.IsNullOrEmpty(password.XmlInnerText))
                    line += "*";
                else
                    line += "\"" + password.XmlInnerText + "\"";

                line += " *";

            }

            swPapSecs.WriteLine(line);

            swPapSecs.Close();

            //Create mgetty.config
            filePath = mgettySendfaxFolder + "\\" + mgetty_config;
            StreamWriter swMgettyConfig = File.CreateText(filePath);

            line = string.Empty;
            // Turns a port name into a Linux serial device, counting from zero: "Com3" becomes
            // "3", then 2, then ttyS2. The Replace is case-sensitive, so "COM3" stays unchanged
            // and Convert.ToInt32 throws FormatException. An empty port leaves out the port line
            // entirely.
            if (!string.IsNullOrEmpty(port.XmlInnerText))
            {
                line = port.XmlInnerText.Replace("Com", string.Empty);

                line = "ttyS" + (Convert.ToInt32(line) - 1);

                swMgettyConfig.WriteLine("port " + line);
            }

            // Written even when BAUD is empty, which gives a bare "speed " line.
            swMgettyConfig.WriteLine("speed " + BAUD.XmlInnerText);

            swMgettyConfig.WriteLine("debug 0");
            swMgettyConfig.WriteLine("term vt100");

            // Only the exact text "1" turns on direct mode. Any other value, including "true" or
            // an empty string, writes "direct n".
            if (Direct.XmlInnerText == "1")//True
                swMgettyConfig.WriteLine("direct y");
            else
                swMgettyConfig.WriteLine("direct n");

            swMgettyConfig.WriteLine("data-only y");
            swMgettyConfig.WriteLine("init-chat \"\" ATZ OK ATE0V1 OK ATS0=0 OK ");
            swMgettyConfig.WriteLine("answer-chat \"\" ATA CONNECT \\c");

            swMgettyConfig.Close();

            //Create login.config
            filePath = mgettySendfaxFolder + "\\" + login_config;
            StreamWriter swLoginConfig = File.CreateText(filePath);

            line = string.Empty;

            line = " /AutoPPP/ -     a_ppp   /usr/sbin/pppd ";
            if (!string.IsNullOrEmpty(BAUD.XmlInnerText))
            {
                line += BAUD.XmlInnerText;
            }
            //Local IP address
            if (!string.IsNullOrEmpty(ServerIP.XmlInnerText))
            {
                line = line + " " + ServerIP.XmlInnerText;
            }
            //Remote IP address
            if (!string.IsNullOrEmpty(ClientIP.XmlInnerText))
            {
                line = line + ":" + ClientIP.XmlInnerText;
            }

            //The options file
            line += " file /etc/ppp/options.mgetty";

            swLoginConfig.WriteLine(line);

            swLoginConfig.Close();

            //delete existing options.mgetty files in the ppp folder
            string[] strFiles = Directory.GetFiles(pppFolder);
            // Clears the current options file and any file whose name begins with options.mgetty,
            // such as options.mgetty.bak. Delete failures are ignored, so a locked file is
            // skipped, and the CreateText below then overwrites or fails on it.
            foreach (string file in strFiles)
            {
                if (Path.GetFileName(file).StartsWith(options_mgetty))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    { }
                }
            }



            //Create options.mgetty
            filePath = pppFolder + "\\" + "options.mgetty";
            // The path matches the one the login.config line names under /etc/ppp, so the ppp
            // folder has to be deployed there.
            StreamWriter swOptionsMet = File.CreateText(filePath);

            swOptionsMet.WriteLine("-detach");
            swOptionsMet.WriteLine("modem");
            swOptionsMet.WriteLine("crtscts");

            // AuthType "1" requires PAP and refuses CHAP, and "2" does the reverse. Any other
            // value, including an empty one, writes noauth, which matches the empty credential
            // lines written above.
            if (AuthType.XmlInnerText == "1" || AuthType.XmlInnerText == "2")
            {
                swOptionsMet.WriteLine("auth");
                if (AuthType.XmlInnerText == "1")
                {
                    swOptionsMet.WriteLine("+pap");
                    swOptionsMet.WriteLine("-chap");
                }
                else if (AuthType.XmlInnerText == "2")
                {
                    swOptionsMet.WriteLine("+chap");
                    swOptionsMet.WriteLine("-pap");
                }
            }
            else
                swOptionsMet.WriteLine("noauth");

            swOptionsMet.WriteLine("defaultroute");
            swOptionsMet.WriteLine("noipdefault");
            swOptionsMet.WriteLine("nopcomp");
            swOptionsMet.WriteLine("nobsdcomp");
            swOptionsMet.WriteLine("nodeflate");
            swOptionsMet.WriteLine("novj");
            swOptionsMet.WriteLine("novjccomp");
            swOptionsMet.WriteLine("ipcp-accept-local");

            // The LCP echo options are written only when set, so a blank value leaves pppd with
            // its own default.
            if (!string.IsNullOrEmpty(LCPEchoFailure.XmlInnerText))
            {
                swOptionsMet.WriteLine("lcp-echo-failure " + LCPEchoFailure.XmlInnerText);
            }

            if (!string.IsNullOrEmpty(LCPEchoInterval.XmlInnerText))
            {
                swOptionsMet.WriteLine("lcp-echo-interval " + LCPEchoInterval.XmlInnerText);
            }

            swOptionsMet.WriteLine("debug");

            swOptionsMet.Close();

        }

        /// <summary>
        /// Writes the same five files as the one-argument overload, and the variant argument does
        /// not change the output. Unlike that overload it creates no folders, so both subfolders
        /// must exist beforehand, as LocateDialInScript ensures. Otherwise File.CreateText throws
        /// DirectoryNotFoundException.
        /// </summary>
        public void CreateDialInFiles(DialinSettings dialinObj, int variant)
        {

            // Relies on the same path layout as the other methods, so the files land where
            // GetDialinFiles and the explorer window look.
            string dialinFolderPath = Path.GetDirectoryName(DialInSettingsFile);

            string dialinNameFolder = dialinFolderPath + "\\" + Dialin + dialinObj.DialinNumber;
            string mgettySendfaxFolder = dialinNameFolder + "\\" + "mgetty+sendfax";
            string pppFolder = dialinNameFolder + "\\" + "ppp";



            //Parameter objects.
            Parameter port = (Parameter)dialinObj.Parameters["Port"];
            Parameter BAUD = (Parameter)dialinObj.Parameters["BAUD"];
            Parameter CHTYPE = (Parameter)dialinObj.Parameters["CHTYPE"];
            Parameter DB = (Parameter)dialinObj.Parameters["DB"];
            Parameter SB = (Parameter)dialinObj.Parameters["SB"];
            Parameter PARITY = (Parameter)dialinObj.Parameters["PARITY"];
            Parameter FC = (Parameter)dialinObj.Parameters["FC"];
            Parameter CM = (Parameter)dialinObj.Parameters["CM"];
            Parameter Direct = (Parameter)dialinObj.Parameters["Direct"];
            Parameter ServerIP = (Parameter)dialinObj.Parameters["ServerIP"];
            Parameter ClientIP = (Parameter)dialinObj.Parameters["ClientIP"];
            Parameter AuthType = (Parameter)dialinObj.Parameters["AuthType"];
            Parameter ClientName = (Parameter)dialinObj.Parameters["ClientName"];
            Parameter password = (Parameter)dialinObj.Parameters["Password"];
            Parameter LCPEchoInterval = (Parameter)dialinObj.Parameters["LCPEchoInterval"];
            Parameter LCPEchoFailure = (Parameter)dialinObj.Parameters["LCPEchoFailure"];

            string filePath = pppFolder + "\\" + pap_secrets;

            StreamWriter swPapSecs = File.CreateText(filePath);
            swPapSecs.WriteLine("#client	server	secret			IP addresses");

            string line = string.Empty;
            //PAP Authentication
            if (AuthType.XmlInnerText == "1")
            {
                if (string.IsNullOrEmpty(ClientName.XmlInnerText))
                    line = "*";
                else
                    line = "\"" + ClientName.XmlInnerText + "\"";

                line += " ";

                line += "*";

                line += " ";

                if (string.IsNullOrEmpty(password.XmlInnerText))
                    line += "*";
                else
                    line += "\"" + password.XmlInnerText + "\"";

                line += " *";

            }

            swPapSecs.WriteLine(line);

            swPapSecs.Close();

            filePath = pppFolder + "\\" + chap_secrets;

            swPapSecs = File.CreateText(filePath);
            swPapSecs.WriteLine("# Secrets for authentication using CHAP");
            swPapSecs.WriteLine("# client       server  secret                  IP addresses");

            line = string.Empty;
            //CHAP Authentication
            if (AuthType.XmlInnerText == "2")
            {
                if (string.IsNullOrEmpty(ClientName.XmlInnerText))
                    line = "*";
                else
                    line = "\"" + ClientName.XmlInnerText + "\"";

                line += " ";

                line += "*";

                line += " ";

                if (string.IsNullOrEmpty(password.XmlInnerText))
                    line += "*";
                else
                    line += "\"" + password.XmlInnerText + "\"";

                line += " *";

            }

            swPapSecs.WriteLine(line);

            swPapSecs.Close();

            //Create mgetty.config
            filePath = mgettySendfaxFolder + "\\" + mgetty_config;
            StreamWriter swMgettyConfig = File.CreateText(filePath);

            line = string.Empty;
            if (!string.IsNullOrEmpty(port.XmlInnerText))
            {
                line = port.XmlInnerText.Replace("Com", string.Empty);

                line = "ttyS" + (Convert.ToInt32(line) - 1);

                swMgettyConfig.WriteLine("port " + line);
            }

            swMgettyConfig.WriteLine("speed " + BAUD.XmlInnerText);

            swMgettyConfig.WriteLine("debug 0");
            swMgettyConfig.WriteLine("term vt100");

            if (Direct.XmlInnerText == "1")//True
                swMgettyConfig.WriteLine("direct y");
            else
                swMgettyConfig.WriteLine("direct n");

            swMgettyConfig.WriteLine("data-only y");
            swMgettyConfig.WriteLine("init-chat \"\" ATZ OK ATE0V1 OK ATS0=0 OK ");
            swMgettyConfig.WriteLine("answer-chat \"\" ATA CONNECT \\c");

            swMgettyConfig.Close();

            //Create login.config
            filePath = mgettySendfaxFolder + "\\" + login_config;
            StreamWriter swLoginConfig = File.CreateText(filePath);

            line = string.Empty;

            line = " /AutoPPP/ -     a_ppp   /usr/sbin/pppd ";
            if (!string.IsNullOrEmpty(BAUD.XmlInnerText))
            {
                line += BAUD.XmlInnerText;
            }
            //Local IP address
            if (!string.IsNullOrEmpty(ServerIP.XmlInnerText))
            {
                line = line + " " + ServerIP.XmlInnerText;
            }
            //Remote IP address
            if (!string.IsNullOrEmpty(ClientIP.XmlInnerText))
            {
                line = line + ":" + ClientIP.XmlInnerText;
            }

            //The options file
            line += " file /etc/ppp/options.mgetty";

            swLoginConfig.WriteLine(line);

            swLoginConfig.Close();

            //delete existing options.mgetty files in the ppp folder
            string[] strFiles = Directory.GetFiles(pppFolder);
            foreach (string file in strFiles)
            {
                if (Path.GetFileName(file).StartsWith(options_mgetty))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    { }
                }
            }



            //Create options.mgetty
            filePath = pppFolder + "\\" + "options.mgetty";
            StreamWriter swOptionsMet = File.CreateText(filePath);

            swOptionsMet.WriteLine("-detach");
            swOptionsMet.WriteLine("modem");
            swOptionsMet.WriteLine("crtscts");

            if (AuthType.XmlInnerText == "1" || AuthType.XmlInnerText == "2")
            {
                swOptionsMet.WriteLine("auth");
                if (AuthType.XmlInnerText == "1")
                {
                    swOptionsMet.WriteLine("+pap");
                    swOptionsMet.WriteLine("-chap");
                }
                else if (AuthType.XmlInnerText == "2")
                {
                    swOptionsMet.WriteLine("+chap");
                    swOptionsMet.WriteLine("-pap");
                }
            }
            else
                swOptionsMet.WriteLine("noauth");

            swOptionsMet.WriteLine("defaultroute");
            swOptionsMet.WriteLine("noipdefault");
            swOptionsMet.WriteLine("nopcomp");
            swOptionsMet.WriteLine("nobsdcomp");
            swOptionsMet.WriteLine("nodeflate");
            swOptionsMet.WriteLine("novj");
            swOptionsMet.WriteLine("novjccomp");
            swOptionsMet.WriteLine("ipcp-accept-local");

            if (!string.IsNullOrEmpty(LCPEchoFailure.XmlInnerText))
            {
                swOptionsMet.WriteLine("lcp-echo-failure " + LCPEchoFailure.XmlInnerText);
            }

            if (!string.IsNullOrEmpty(LCPEchoInterval.XmlInnerText))
            {
                swOptionsMet.WriteLine("lcp-echo-interval " + LCPEchoInterval.XmlInnerText);
            }

            swOptionsMet.WriteLine("debug");

            swOptionsMet.Close();

        }

        /// <summary>
        /// Persists one dial-in and then regenerates its configuration files. The XML is rebuilt
        /// from scratch, so after a save the file holds only this dial-in's element, even if
        /// another number was stored before.
        /// </summary>
        public void SaveDialinSettings(DialinSettings dialinObj)
        {
            XmlDocument xmlDocument = new XmlDocument();

            XmlElement xmlDialinSettings = xmlDocument.CreateElement(DialInSettings);

            xmlDocument.AppendChild(xmlDialinSettings);

            // For dial-in number 2 the element is named Dialin2. LoadDialinSettings later recovers
            // the number by stripping the prefix.
            XmlElement xmlDialin = xmlDocument.CreateElement(Dialin + dialinObj.DialinNumber);

            xmlDialinSettings.AppendChild(xmlDialin);

            XmlElement xmlParam;

            // Each parameter becomes an empty element named by its XmlNodeName, with the text in a
            // Value attribute. A name that is not a valid XML name makes CreateElement throw
            // before anything is saved.
            foreach (Parameter param in dialinObj.Parameters.Values)
            {
                xmlParam = xmlDocument.CreateElement(param.XmlNodeName);

                xmlParam.SetAttribute(Value, param.XmlInnerText);

                xmlDialin.AppendChild(xmlParam);

            }

            //Save as xml format
            string folderPath = Path.GetDirectoryName(DialInSettingsFile);
            // Save needs the folder to exist. This also creates the folder that CreateDialInFiles
            // builds its subfolders under.
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            xmlDocument.Save(DialInSettingsFile);

            // Runs after the XML is written, so a failure while generating the files still leaves
            // the settings saved.
            CreateDialInFiles(dialinObj);
        }

        /// <summary>
        /// Returns full paths of the files in one named subfolder for this dial-in. Any folderName
        /// other than "mgetty+sendfax" or "ppp" returns an empty list.
        /// </summary>
        public List<string> GetDialinFiles(DialinSettings dialinObj, string folderName)
        {
            string dialinFolderPath = Path.GetDirectoryName(DialInSettingsFile);

            // Only the top settings folder is checked. If it is missing, saving creates it along
            // with this dial-in's files. If it exists but this Dialin<N> folder does not, the list
            // comes back empty.
            if (!Directory.Exists(dialinFolderPath))
                SaveDialinSettings(dialinObj);

            string dialinNameFolder = dialinFolderPath + "\\" + Dialin + dialinObj.DialinNumber;
            string mgettySendfaxFolder = dialinNameFolder + "\\" + "mgetty+sendfax";
            string pppFolder = dialinNameFolder + "\\" + "ppp";

            List<string> list = new List<string>();
            string fileName;
            // The list holds full paths as Directory.GetFiles returns them, not bare file names.
            if (folderName == "mgetty+sendfax")
            {
                if (Directory.Exists(mgettySendfaxFolder))
                {
                    string[] strFiles = Directory.GetFiles(mgettySendfaxFolder);
                    foreach (string file in strFiles)
                    {
                        fileName = file;

                        list.Add(fileName);
                    }
                }
            }

            if (folderName == "ppp")
            {
                if (Directory.Exists(pppFolder))
                {
                    string[] strFiles = Directory.GetFiles(pppFolder);
                    foreach (string file in strFiles)
                    {
                        fileName = file;

                        list.Add(fileName);
                    }
                }
            }



            return list;

        }

        /// <summary>
        /// Makes sure the dial-in folders and generated files exist, then opens Explorer at the
        /// settings folder.
        /// </summary>
        public void LocateDialInScript(DialinSettings dialinObj)
        {
            string dialinFolderPath = Path.GetDirectoryName(DialInSettingsFile);

            string dialinNameFolder = dialinFolderPath + "\\" + Dialin + dialinObj.DialinNumber;
            string mgettySendfaxFolder = dialinNameFolder + "\\" + "mgetty+sendfax";
            string pppFolder = dialinNameFolder + "\\" + "ppp";

            if (!Directory.Exists(dialinFolderPath))
                Directory.CreateDirectory(dialinFolderPath);

            // Files are generated only the first time, when the Dialin<N> folder is absent. An
            // existing folder is left as it is, even if files inside it were removed or edited.
            if (!Directory.Exists(dialinNameFolder))
            {
                Directory.CreateDirectory(mgettySendfaxFolder);

                Directory.CreateDirectory(pppFolder);

                //Create File
                CreateDialInFiles(dialinObj, 1);

                // Both branches open the DialinSettings folder itself, not the per-dial-in
                // subfolder.
                System.Diagnostics.Process.Start("explorer.exe", dialinFolderPath);
            }
            else
            {
                System.Diagnostics.Process.Start("explorer.exe", dialinFolderPath);
            }
        }

        /// <summary>
        /// Rebuilds dial-in elements on the device from the saved XML. A missing file or an empty
        /// root returns without changing anything.
        /// </summary>
        public void LoadDialinSettings()
        {
            if(!File.Exists(DialInSettingsFile))
            {
                //no dialin settings
                return;
            }

            XmlDocument dialinDoc = new XmlDocument();
            dialinDoc.Load(DialInSettingsFile);

            // The // query matches the first DialinSettings element at any depth, which is the
            // root in files written by SaveDialinSettings.
            XmlNode dialinNode = dialinDoc.SelectSingleNode("//" + DialInSettings);

            if (dialinNode == null || dialinNode.ChildNodes.Count < 1)
                return;

            GenericObject deviceObj = deviceCtrlr.ConverterObj.GetSettingsObj();
            int dialinNumber;
            string strDialinNo;
            Hashtable tbl;
            Parameter param;

            DialinSettings dialin;

            foreach (XmlNode child in dialinNode.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && child.Name.StartsWith(Dialin))
                {
                    dialinNumber = 1;

                    // Replace removes every occurrence of the prefix, so Dialin3 gives "3" and the
                    // dial-in number is 3.
                    strDialinNo = child.Name.Replace(Dialin, string.Empty);

                    // A missing or non-numeric suffix, as in a bare Dialin element, falls back to
                    // number 1. A negative suffix such as Dialin-2 parses to -2, and
                    // Convert.ToUInt32 below then throws OverflowException.
                    if (!int.TryParse(strDialinNo, out dialinNumber))
                        dialinNumber = 1;

                    tbl = new Hashtable();

                    foreach (XmlNode childChild in child.ChildNodes)
                    {
                        // Only elements with a Value attribute become parameters. Other children
                        // are skipped silently, and the indexer returns null when the attribute is
                        // absent.
                        if (childChild.NodeType == XmlNodeType.Element && childChild.Attributes[Value] != null)
                        {
                            param = new Parameter();

                            param.Key = childChild.Name;

                            param.XmlInnerText = childChild.Attributes[Value].Value;

                            // If the same element name appears twice, the first one is kept.
                            if (!tbl.ContainsKey(param.Key))
                                tbl.Add(param.Key, param);

                        }
                    }

                    // The rebuilt parameter table and the dial-in number go to the controller
                    // under the device's settings object. The returned object is kept only in a
                    // local variable.
                    dialin = (DialinSettings)deviceCtrlr.LoadElement(deviceObj, ElementType.DialinOption, null, tbl, Convert.ToUInt32(dialinNumber));
                }
            }

        }

        /// <summary>
        /// Reads the XML the same way as LoadDialinSettings, then registers a DialinOption element
        /// with the controller for the settings object.
        /// </summary>
        public void LoadDialinSettingsOnRevisionLoad()
        {
            if (!File.Exists(DialInSettingsFile))
            {
                //no dialin settings
                return;
            }

            XmlDocument dialinDoc = new XmlDocument();
            dialinDoc.Load(DialInSettingsFile);

            XmlNode dialinNode = dialinDoc.SelectSingleNode("//" + DialInSettings);

            if (dialinNode == null || dialinNode.ChildNodes.Count < 1)
                return;

            GenericObject deviceObj = deviceCtrlr.ConverterObj.GetSettingsObj();
            int dialinNumber;
            string strDialinNo;
            Hashtable tbl;
            Parameter param;

            DialinSettings dialin;

            foreach (XmlNode child in dialinNode.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && child.Name.StartsWith(Dialin))
                {
                    dialinNumber = 1;

                    strDialinNo = child.Name.Replace(Dialin, string.Empty);

                    if (!int.TryParse(strDialinNo, out dialinNumber))
                        dialinNumber = 1;

                    tbl = new Hashtable();

                    foreach (XmlNode childChild in child.ChildNodes)
                    {
                        if (childChild.NodeType == XmlNodeType.Element && childChild.Attributes[Value] != null)
                        {
                            param = new Parameter();

                            param.Key = childChild.Name;

                            param.XmlInnerText = childChild.Attributes[Value].Value;

                            if (!tbl.ContainsKey(param.Key))
                                tbl.Add(param.Key, param);

                        }
                    }

                    dialin = (DialinSettings)deviceCtrlr.LoadElement(deviceObj, ElementType.DialinOption, null, tbl, Convert.ToUInt32(dialinNumber));
                }
                // Sits outside the Dialin name check, so it runs once for every child node of the
                // root, including comments or whitespace nodes that the check skips.
                deviceCtrlr.AddElement(deviceObj.Elementkey, ElementType.DialinOption);
            }

        }

        /// <summary>
        /// Deletes the whole DialinSettings folder tree: the XML file and every Dialin&lt;N&gt;
        /// folder of this device, whichever object is passed.
        /// </summary>
        public void RemoveDialin(GenericObject dialinObj)
        {
            string dialinFolderPath = Path.GetDirectoryName(DialInSettingsFile);

            if (!string.IsNullOrEmpty(dialinFolderPath) && Directory.Exists(dialinFolderPath))
            {
                // A recursive delete throws IOException if a file inside is open, and in that case
                // the folder may be left partly deleted.
                Directory.Delete(dialinFolderPath, true);
            }
        }

    }


}
