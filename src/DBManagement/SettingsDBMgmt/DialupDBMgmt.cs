//==================================================================================
//Description: The file Defines the class DialUp which contains the functions
//to save, delete, modify and create settings of DialUp
//===================================================================================
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    /// <summary>
    /// Stores one device's dial-up settings as an XML file under the project working folder and
    /// turns them into pppd-style text files: a shared options file, PAP and CHAP secrets, chat
    /// dial and disconnect scripts, and a per-port options file. SaveDialupSettings writes the XML
    /// and then calls CreateDialupFiles. LocateDialScript generates the same files through the
    /// two-argument overload, but only when the per-dialup folder is new. The two load methods read
    /// the XML back and hand each DialupN element to the device controller. Every path comes from
    /// DialupSettingsFile, which depends on the controller's DevID. RemoveDialup deletes that whole
    /// folder, and GetDialupFiles lists the generated files, saving first if the folder is missing.
    /// </summary>
    class DialupDBMgmt
    {
        #region XmlTags

        /// <summary>
        /// Names both the XML root element and the folder that holds the XML file and the DialupN
        /// subfolders. Changing it moves the files on disk and stops previously saved XML from
        /// being found.
        /// </summary>
        public const string DialupSettings = "DialupSettings";
        /// <summary>
        /// Prefix joined with the dialup number to form both the XML element name and the subfolder
        /// name, e.g. "Dialup2" for number 2. The load methods match on this prefix and strip it to
        /// recover the number.
        /// </summary>
        public const string Dialup = "Dialup";
        /// <summary>
        /// Attribute that carries each parameter's value. On load, parameter elements without this
        /// attribute are skipped.
        /// </summary>
        public const string Value = "Value";
        /// <summary>
        /// Used as the name of the shared options file in the DialupSettings folder. It is also the
        /// prefix that CreateDialupFiles sweeps from each DialupN folder before writing the
        /// port-specific options file.
        /// </summary>
        public const string options = "options";
        public const string chap_secrets = "chap-secrets";
        public const string pap_secrets = "pap-secrets";
        public const string dialscript = "dialscript";
        public const string options_tty = "options.tty";
        public const string disconnectscript = "disconnectscript";

        #endregion

        #region Properties
        public string DialupSettingsFile
        {
            get
            {
                // Rebuilt on every access, so it follows the controller's current DevID;
                // Convert.ToString on an enum yields the member name. Example: working folder
                // C:\Work and DevID 7 give
                // C:\Work\Devices\7\Settings\DialupSettings\DialupSettings.xml.
                return ProjectFileController.Instance().WorkingFolder + "\\" +
                       Convert.ToString(ElementType.Devices) + "\\" +
                       deviceCtrlr.DevID + "\\" + Convert.ToString(ElementType.Settings) +
                       "\\" + DialupSettings + "\\DialupSettings.xml";
            }
        }

        #endregion

        #region Private Member Variable

        /// <summary>
        /// Supplies the device ID used in every path and the converter object used to name the
        /// options file and to load elements. The constructor stores it unchecked, so a null
        /// controller fails at the first path access.
        /// </summary>
        private DeviceController deviceCtrlr;

        #endregion

        #region Constructor

        public DialupDBMgmt(DeviceController deviceCtrlr)
        {
            this.deviceCtrlr = deviceCtrlr;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Function to save dial up settings to xml
        /// </summary>
        /// <param name="dialupObj"></param>
        public void SaveDialupSettings(Dialup dialupObj)
        {
            // The document holds only this one dialup's element under the root, and Save replaces
            // the whole file, so other DialupN entries already in the file are not kept.
            XmlDocument doc = new XmlDocument();
            XmlElement node = doc.CreateElement(DialupSettings);
            doc.AppendChild(node);

            XmlElement node1 = doc.CreateElement(Dialup + dialupObj.DialupNumber);
            node.AppendChild(node1);

            foreach (Parameter para in dialupObj.Parameters.Values)
            {
                // Each parameter becomes an empty element named by its XmlNodeName, with its text
                // in a Value attribute, e.g. <Dialup1><Name Value="v"/></Dialup1>. This is the
                // exact shape the load methods read back.
                XmlElement node3 = doc.CreateElement(para.XmlNodeName);
                node3.SetAttribute(Value, para.XmlInnerText);
                node1.AppendChild(node3);
            }

            // XmlDocument.Save does not create missing directories, so the folder chain is created
            // before saving.
            string folderName = Path.GetDirectoryName(DialupSettingsFile);
            if (!Directory.Exists(folderName))
                Directory.CreateDirectory(folderName);

            doc.Save(DialupSettingsFile);
            // Generated files are rebuilt after every save, so they reflect the parameters just
            // written to XML.
            CreateDialupFiles(dialupObj);
            
        }

        /// <summary>
        /// Function to create and save to dail up files
        /// </summary>
        /// <param name="dialupObj"></param>
        public void CreateDialupFiles(Dialup dialupObj)
        {

            //variable declaration to create all seperate files required for DialUp
            string folderName = Path.GetDirectoryName(DialupSettingsFile);
            // Per-dialup subfolder, e.g. ...\DialupSettings\Dialup1. The secrets files, scripts
            // and port options file go here, while the shared options file sits one level up.
            string dialupFodler = folderName + "\\" + Dialup + dialupObj.DialupNumber;

            if (!Directory.Exists(dialupFodler))
                Directory.CreateDirectory(dialupFodler);

            //Get Values from dialup parameters
            Parameter port = (Parameter)dialupObj.Parameters["Port"];
            // A Hashtable returns null for a missing key. Every parameter except Port is
            // dereferenced below without a null check, so all these keys must be present or a
            // NullReferenceException is thrown partway through writing.
            Parameter linktype = (Parameter)dialupObj.Parameters["LinkType"];
            Parameter apnname = (Parameter)dialupObj.Parameters["APNName"];
            Parameter baud = (Parameter)dialupObj.Parameters["BAUD"];
            Parameter lcpEchoInterval = (Parameter)dialupObj.Parameters["LCPEchoInterval"];
            Parameter lcpEchoFailure = (Parameter)dialupObj.Parameters["LCPEchoFailure"];
            Parameter packetCompression = (Parameter)dialupObj.Parameters["PacketCompression"];
            Parameter authType = (Parameter)dialupObj.Parameters["AuthType"];
            Parameter clientName = (Parameter)dialupObj.Parameters["ClientName"];
            Parameter serverName = (Parameter)dialupObj.Parameters["ServerName"];
            Parameter password = (Parameter)dialupObj.Parameters["Password"];
            Parameter serviceNumber = (Parameter)dialupObj.Parameters["ServiceNumber"];
            Parameter debugMsg = (Parameter)dialupObj.Parameters["DebugMessages"];


            Parameter inacTimer = (Parameter)dialupObj.Parameters["InactivityTimer"];
            Parameter idleTimeOut = (Parameter)dialupObj.Parameters["IdleTimeOut"];
            Parameter activeFilter = (Parameter)dialupObj.Parameters["ActiveFilter"];



            //options
            string optionFile = folderName + "\\"+options;
            // Shared options file in the DialupSettings folder itself; File.CreateText overwrites
            // any existing copy. Only a DebugMessages value of exactly "1" adds the debug line.
            StreamWriter opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("-detach");
            opt_fswr.WriteLine("noauth");
             if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("debug");

            }
            opt_fswr.Close();


            optionFile = dialupFodler + "\\"+pap_secrets;
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("#client\tserver\tsecret\t\t\tIP addresses");
            // Starts empty, so when AuthType is not "1" the file holds just the header followed by
            // one blank line.
            string connectionString = string.Empty;
            if (authType.XmlInnerText == "1")
            {
                // Each field is quoted when set and replaced by the wildcard * when empty, and a
                // trailing * fills the IP column. Example: client u, empty server and password p
                // give "u" * "p" *.
                if (string.IsNullOrEmpty(clientName.XmlInnerText)) connectionString = "*"; else connectionString = "\"" + clientName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(serverName.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + serverName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(password.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + password.XmlInnerText + "\"";
                connectionString = connectionString + " *";
            }
            opt_fswr.WriteLine(connectionString);
            opt_fswr.Close();


            optionFile = dialupFodler + "\\"+chap_secrets; 
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("# Secrets for authentication using CHAP");
            opt_fswr.WriteLine("# client       server  secret                  IP addresses");
            connectionString = string.Empty;
            // Same line format as pap-secrets, but filled only for AuthType "2". Since one value
            // cannot be both, at most one of the two secrets files carries a credential line.
            if(authType.XmlInnerText == "2")
            {
                if (string.IsNullOrEmpty(clientName.XmlInnerText)) connectionString = "*"; else connectionString = "\"" + clientName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(serverName.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + serverName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(password.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + password.XmlInnerText + "\"";
                connectionString = connectionString + " *";
            }
            opt_fswr.WriteLine(connectionString);
            opt_fswr.Close();


            optionFile = dialupFodler + "\\"+dialscript;
            // Either branch ends with a newly created dialscript that holds only the lines written
            // below.
            if(!File.Exists(optionFile))
                opt_fswr = File.CreateText(optionFile);
            else
            {
                File.Delete(optionFile);
                opt_fswr = File.CreateText(optionFile);
            }
            opt_fswr.WriteLine("ABORT \"ERROR\"");
            opt_fswr.WriteLine("ABORT \"NO CARRIER\"");
            opt_fswr.WriteLine("ABORT \"NO DIALTONE\"");
            opt_fswr.WriteLine("ABORT \"NO ANSWER\"");
            opt_fswr.WriteLine("ABORT \"BUSY\"");
            opt_fswr.WriteLine("\"\" \"at\"");
            // The context command with the APN is sent only when LinkType is "1". For example, APN
            // a1 and service number N produce OK 'AT +CGDCONT=1,"IP","a1"' followed by OK "ATDN".
            if (linktype.XmlInnerText == "1")
                opt_fswr.WriteLine("OK 'AT +CGDCONT=1,\"IP\",\"" + apnname.XmlInnerText + "\"'");
            opt_fswr.WriteLine("OK \"ATD" + serviceNumber.XmlInnerText + "\"");
            opt_fswr.WriteLine("TIMEOUT 60");
            opt_fswr.WriteLine("CONNECT \"\\d\\c\"");
            opt_fswr.WriteLine("SAY \"CONNECTED\"");
            opt_fswr.Close();

            optionFile = dialupFodler + "\\"+disconnectscript;
            // The disconnect script's content is fixed and does not depend on any parameter.
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("ABORT 'BUSY'");
            opt_fswr.WriteLine("ABORT 'ERROR'");
            opt_fswr.WriteLine("ABORT 'NO DIALTONE'");
            opt_fswr.WriteLine("TIMEOUT 30");
            opt_fswr.WriteLine("'' '+++\\c'");
            opt_fswr.WriteLine("SAY \"+sending break\"");
            opt_fswr.WriteLine("'NO CARRIER' 'ATH'");
            opt_fswr.WriteLine("SAY \"\\n + dropping data connection\"");
            opt_fswr.WriteLine("OK 'AT+CGATT=0'");
            opt_fswr.WriteLine("SAY \"\\n + disconnecting\"");
            opt_fswr.WriteLine("OK '\\c'");
            opt_fswr.WriteLine("SAY \"\\n + disconnected\"");
            opt_fswr.Close();

            // Removes every file in this dialup's folder whose name begins with "options", so an
            // options file written for an earlier port choice does not linger. The shared options
            // file is in the parent folder and is untouched. Delete failures are swallowed,
            // leaving that old file in place.
            foreach (string file in Directory.GetFiles(dialupFodler))
            {
                if (Path.GetFileName(file).StartsWith(options))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    { }
                }
            }

            // With a Port parameter present, the file name is built from its CellValue; a
            // CellValue of X gives options.X.
            if (port != null)
            {
                optionFile = dialupFodler + "\\options." + port.CellValue;
            }
            else
            {
                // Without a Port parameter, the name is options.tty followed by M for the listed
                // converter types or S for any other, then a port index.
                optionFile = dialupFodler + "\\options.tty";
                Converter converter = deviceCtrlr.ConverterObj;
                if (converter.converterType == ConverterList.KPG16 ||
                    converter.converterType == ConverterList.SYNC3000S16F2 ||
                    converter.converterType == ConverterList.SYNC3000S16R2 ||
                    converter.converterType == ConverterList.SYNC3000S16R4 ||
                    converter.converterType == ConverterList.SYNC3000S8R2 ||
                    converter.converterType == ConverterList.SYNC2000S4R2)
                {
                    optionFile = optionFile + "M";
                }
                else
                {
                    optionFile = optionFile + "S";
                }
                string comPortSelected = port != null ? port.XmlInnerText : string.Empty;
                int portIndexToConnect = 0;
                if (!string.IsNullOrEmpty(comPortSelected))
                {
                    if (comPortSelected.Contains("Com"))
                        comPortSelected = comPortSelected.Replace("Com", string.Empty);
                    int.TryParse(comPortSelected, out portIndexToConnect);
                    if (portIndexToConnect > 0)
                        portIndexToConnect = portIndexToConnect - 1;
                }
                // Example: a KPG16 converter with index 0 gives options.ttyM0, and a converter
                // type not in the list gives options.ttyS0.
                optionFile = optionFile + portIndexToConnect;
            }
            // The port options file points chat at /etc/ppp/dialscript and
            // /etc/ppp/disconnectscript, the same file names written above. With DebugMessages
            // "1", both chat calls get -V and a debug line is added.
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("-detach");
            if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("connect \"chat -V -f /etc/ppp/dialscript\"");
            }
            else
            {
                opt_fswr.WriteLine("connect \"chat -f /etc/ppp/dialscript\"");
            }

            opt_fswr.WriteLine("noauth");
            opt_fswr.WriteLine("defaultroute");
            opt_fswr.WriteLine("noipdefault");
            // Only PacketCompression "0" turns off protocol-field compression; the BSD, deflate
            // and VJ compression lines are always written.
            if (packetCompression.XmlInnerText == "0")
                opt_fswr.WriteLine("nopcomp");
            opt_fswr.WriteLine("nobsdcomp");
            opt_fswr.WriteLine("nodeflate");
            opt_fswr.WriteLine("novj");
            opt_fswr.WriteLine("novjccomp");
            if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("disconnect \"chat -V -f /etc/ppp/disconnectscript\"");
            }
            else
            {
                opt_fswr.WriteLine("disconnect \"chat -f /etc/ppp/disconnectscript\"");
            }
            opt_fswr.WriteLine("ipcp-accept-local");
            // The LCP echo values and the client name are written verbatim, so an empty client
            // name produces name "".
            opt_fswr.WriteLine("lcp-echo-failure " + lcpEchoFailure.XmlInnerText);
            opt_fswr.WriteLine("lcp-echo-interval " + lcpEchoInterval.XmlInnerText);
            opt_fswr.WriteLine("name \"" + clientName.XmlInnerText + "\"");

            if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("debug");
            }

            // The idle line appears only when InactivityTimer is "1", using IdleTimeOut as given.
            // active-filter is added only when ActiveFilter is also non-empty.
            if (inacTimer.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("idle " + idleTimeOut.XmlInnerText);
                if (activeFilter.XmlInnerText != "")
                    opt_fswr.WriteLine("active-filter " + activeFilter.XmlInnerText);
            }
            opt_fswr.Close();


        }

        /// <summary>
        /// Dial up files for stand alone converter
        /// </summary>
        /// <param name="dialupObj"></param>
        /// <param name="a"></param>
        public void CreateDialupFiles(Dialup dialupObj, int a)
        {

            //variable declaration to create all seperate files required for DialUp
            string folderName = Path.GetDirectoryName(DialupSettingsFile);
            // Unlike the one-argument overload, this version does not create the DialupN folder,
            // so the caller must create it first; LocateDialScript does. File.CreateText into a
            // missing folder throws DirectoryNotFoundException.
            string dialupFodler = folderName + "\\" + Dialup + dialupObj.DialupNumber;


            //Get Values from dialup parameters
            Parameter port = (Parameter)dialupObj.Parameters["Port"];
            Parameter linktype = (Parameter)dialupObj.Parameters["LinkType"];
            Parameter apnname = (Parameter)dialupObj.Parameters["APNName"];
            Parameter baud = (Parameter)dialupObj.Parameters["BAUD"];
            Parameter lcpEchoInterval = (Parameter)dialupObj.Parameters["LCPEchoInterval"];
            Parameter lcpEchoFailure = (Parameter)dialupObj.Parameters["LCPEchoFailure"];
            Parameter packetCompression = (Parameter)dialupObj.Parameters["PacketCompression"];
            Parameter authType = (Parameter)dialupObj.Parameters["AuthType"];
            Parameter clientName = (Parameter)dialupObj.Parameters["ClientName"];
            Parameter serverName = (Parameter)dialupObj.Parameters["ServerName"];
            Parameter password = (Parameter)dialupObj.Parameters["Password"];
            Parameter serviceNumber = (Parameter)dialupObj.Parameters["ServiceNumber"];
            Parameter debugMsg = (Parameter)dialupObj.Parameters["DebugMessages"];


            Parameter inacTimer = (Parameter)dialupObj.Parameters["InactivityTimer"];
            Parameter idleTimeOut = (Parameter)dialupObj.Parameters["IdleTimeOut"];
            Parameter activeFilter = (Parameter)dialupObj.Parameters["ActiveFilter"];



            //options
            string optionFile = folderName + "\\" + options;
            // From here the written content matches the one-argument overload line for line, so
            // any change to the generated files must be made in both methods.
            StreamWriter opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("-detach");
            opt_fswr.WriteLine("noauth");
            if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("debug");

            }
            opt_fswr.Close();


            optionFile = dialupFodler + "\\" + pap_secrets;
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("#client\tserver\tsecret\t\t\tIP addresses");
            string connectionString = string.Empty;
            if (authType.XmlInnerText == "1")
            {
                if (string.IsNullOrEmpty(clientName.XmlInnerText)) connectionString = "*"; else connectionString = "\"" + clientName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(serverName.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + serverName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(password.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + password.XmlInnerText + "\"";
                connectionString = connectionString + " *";
            }
            opt_fswr.WriteLine(connectionString);
            opt_fswr.Close();


            optionFile = dialupFodler + "\\" + chap_secrets;
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("# Secrets for authentication using CHAP");
            opt_fswr.WriteLine("# client       server  secret                  IP addresses");
            connectionString = string.Empty;
            if (authType.XmlInnerText == "2")
            {
                if (string.IsNullOrEmpty(clientName.XmlInnerText)) connectionString = "*"; else connectionString = "\"" + clientName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(serverName.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + serverName.XmlInnerText + "\"";
                connectionString = connectionString + " ";
                if (string.IsNullOrEmpty(password.XmlInnerText)) connectionString = connectionString + "*"; else connectionString = connectionString + "\"" + password.XmlInnerText + "\"";
                connectionString = connectionString + " *";
            }
            opt_fswr.WriteLine(connectionString);
            opt_fswr.Close();


            optionFile = dialupFodler + "\\" + dialscript;
            if (!File.Exists(optionFile))
                opt_fswr = File.CreateText(optionFile);
            else
            {
                File.Delete(optionFile);
                opt_fswr = File.CreateText(optionFile);
            }
            opt_fswr.WriteLine("ABORT \"ERROR\"");
            opt_fswr.WriteLine("ABORT \"NO CARRIER\"");
            opt_fswr.WriteLine("ABORT \"NO DIALTONE\"");
            opt_fswr.WriteLine("ABORT \"NO ANSWER\"");
            opt_fswr.WriteLine("ABORT \"BUSY\"");
            opt_fswr.WriteLine("\"\" \"at\"");
            if (linktype.XmlInnerText == "1")
                opt_fswr.WriteLine("OK 'AT +CGDCONT=1,\"IP\",\"" + apnname.XmlInnerText + "\"'");
            opt_fswr.WriteLine("OK \"ATD" + serviceNumber.XmlInnerText + "\"");
            opt_fswr.WriteLine("TIMEOUT 60");
            opt_fswr.WriteLine("CONNECT \"\\d\\c\"");
            opt_fswr.WriteLine("SAY \"CONNECTED\"");
            opt_fswr.Close();

            optionFile = dialupFodler + "\\" + disconnectscript;
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("ABORT 'BUSY'");
            opt_fswr.WriteLine("ABORT 'ERROR'");
            opt_fswr.WriteLine("ABORT 'NO DIALTONE'");
            opt_fswr.WriteLine("TIMEOUT 30");
            opt_fswr.WriteLine("'' '+++\\c'");
            opt_fswr.WriteLine("SAY \"+sending break\"");
            opt_fswr.WriteLine("'NO CARRIER' 'ATH'");
            opt_fswr.WriteLine("SAY \"\\n + dropping data connection\"");
            opt_fswr.WriteLine("OK 'AT+CGATT=0'");
            opt_fswr.WriteLine("SAY \"\\n + disconnecting\"");
            opt_fswr.WriteLine("OK '\\c'");
            opt_fswr.WriteLine("SAY \"\\n + disconnected\"");
            opt_fswr.Close();

            // Same sweep of options-prefixed files in the DialupN folder as in the other overload,
            // with delete errors ignored.
            foreach (string file in Directory.GetFiles(dialupFodler))
            {
                if (Path.GetFileName(file).StartsWith(options))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    { }
                }
            }

            // Same port-options naming as the other overload: options.CellValue when Port exists,
            // otherwise options.tty plus M or S plus an index.
            if (port != null)
            {
                optionFile = dialupFodler + "\\options." + port.CellValue;
            }
            else
            {
                optionFile = dialupFodler + "\\options.tty";
                Converter converter = deviceCtrlr.ConverterObj;
                if (converter.converterType == ConverterList.KPG16 ||
                    converter.converterType == ConverterList.SYNC3000S16F2 ||
                    converter.converterType == ConverterList.SYNC3000S16R2 ||
                    converter.converterType == ConverterList.SYNC3000S16R4 ||
                    converter.converterType == ConverterList.SYNC3000S8R2 ||
                    converter.converterType == ConverterList.SYNC2000S4R2)
                {
                    optionFile = optionFile + "M";
                }
                else
                {
                    optionFile = optionFile + "S";
                }
                string comPortSelected = port != null ? port.XmlInnerText : string.Empty;
                int portIndexToConnect = 0;
                if (!string.IsNullOrEmpty(comPortSelected))
                {
                    if (comPortSelected.Contains("Com"))
                        comPortSelected = comPortSelected.Replace("Com", string.Empty);
                    int.TryParse(comPortSelected, out portIndexToConnect);
                    if (portIndexToConnect > 0)
                        portIndexToConnect = portIndexToConnect - 1;
                }
                optionFile = optionFile + portIndexToConnect;
            }
            opt_fswr = File.CreateText(optionFile);
            opt_fswr.WriteLine("-detach");
            if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("connect \"chat -V -f /etc/ppp/dialscript\"");
            }
            else
            {
                opt_fswr.WriteLine("connect \"chat -f /etc/ppp/dialscript\"");
            }

            opt_fswr.WriteLine("noauth");
            opt_fswr.WriteLine("defaultroute");
            opt_fswr.WriteLine("noipdefault");
            if (packetCompression.XmlInnerText == "0")
                opt_fswr.WriteLine("nopcomp");
            opt_fswr.WriteLine("nobsdcomp");
            opt_fswr.WriteLine("nodeflate");
            opt_fswr.WriteLine("novj");
            opt_fswr.WriteLine("novjccomp");
            if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("disconnect \"chat -V -f /etc/ppp/disconnectscript\"");
            }
            else
            {
                opt_fswr.WriteLine("disconnect \"chat -f /etc/ppp/disconnectscript\"");
            }
            opt_fswr.WriteLine("ipcp-accept-local");
            opt_fswr.WriteLine("lcp-echo-failure " + lcpEchoFailure.XmlInnerText);
            opt_fswr.WriteLine("lcp-echo-interval " + lcpEchoInterval.XmlInnerText);
            opt_fswr.WriteLine("name \"" + clientName.XmlInnerText + "\"");

            if (debugMsg.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("debug");
            }

            if (inacTimer.XmlInnerText == "1")
            {
                opt_fswr.WriteLine("idle " + idleTimeOut.XmlInnerText);
                if (activeFilter.XmlInnerText != "")
                    opt_fswr.WriteLine("active-filter " + activeFilter.XmlInnerText);
            }
            opt_fswr.Close();


        }


        /// <summary>
        /// Locate dial scripts
        /// </summary>
        /// <param name="dialupObj"></param>
        public void LocateDialScript(Dialup dialupObj)
        {
            //variable declaration to create all seperate files required for Dialup
            string folderName = Path.GetDirectoryName(DialupSettingsFile);
            // The DialupSettings folder is created first because the two-argument overload writes
            // the shared options file into it without creating it.
            string dialupFodler = folderName + "\\" + Dialup + dialupObj.DialupNumber;

            if (!Directory.Exists(folderName))
                Directory.CreateDirectory(folderName);

            // Files are generated only when the DialupN folder is new. If it already exists, its
            // files are left as they are and only the folder is shown.
            if (!Directory.Exists(dialupFodler))
            {
                Directory.CreateDirectory(dialupFodler);
                CreateDialupFiles(dialupObj, 1);
                // Both branches open Explorer on the DialupSettings folder, one level above the
                // DialupN folder.
                System.Diagnostics.Process.Start("explorer.exe", folderName);
            }
            else
            {
                System.Diagnostics.Process.Start("explorer.exe", folderName);
            }
        }

        /// <summary>
        /// Function to load dail up settings and add to the device controller
        /// </summary>
        public void LoadDialupSettings()
        {
            // A missing XML file returns early and leaves the controller unchanged.
            if (!File.Exists(DialupSettingsFile))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(DialupSettingsFile);

            // Selects the first DialupSettings element anywhere in the document. An empty or
            // absent root returns before the settings object is fetched.
            XmlNode node = doc.SelectSingleNode("//" + DialupSettings);
            if (node == null || node.ChildNodes.Count < 1)
                return;

            GenericObject devObj = deviceCtrlr.ConverterObj.GetSettingsObj();

            foreach (XmlNode value in node.ChildNodes)
            {
                // Each element child whose name begins with Dialup is loaded as its own dialup.
                if (value.NodeType == XmlNodeType.Element && value.Name.StartsWith(Dialup))
                {
                    int num = 1;
                    // Example: "Dialup3" yields 3. Nothing or non-digits after the prefix fall
                    // back to 1, so several such elements all load as number 1. A suffix such as
                    // "-2" parses to -2, which Convert.ToUInt32 rejects with an OverflowException.
                    string numStr = value.Name.Replace(Dialup, string.Empty);
                    if (!int.TryParse(numStr, out num))
                        num = 1;

                    Hashtable hash = new Hashtable();
                    foreach (XmlNode para in value.ChildNodes)
                    {
                        // Non-element nodes such as comments, and elements without a Value
                        // attribute, are skipped. When a name repeats, the first occurrence wins.
                        if (para.NodeType == XmlNodeType.Element &&
                            para.Attributes[Value] != null)
                        {
                            Parameter p = new Parameter();
                            // Parameters are keyed by the element name, which SaveDialupSettings
                            // took from each parameter's XmlNodeName.
                            p.Key = para.Name;
                            p.XmlInnerText = para.Attributes[Value].Value;
                            if(!hash.ContainsKey(p.Key))
                                hash.Add(p.Key, p);
                        }
                    }
                    // Each DialupN element produces one LoadElement call, with its own parameter
                    // table and number under the converter's settings object.
                    Dialup dialObj =
                    (Dialup)(deviceCtrlr.LoadElement(devObj, ElementType.Dialup, null, hash,Convert.ToUInt32(num)));
                }
            }
        }

        /// <summary>
        /// Function to load dial up settings and add to the device controller
        /// </summary>
        public void LoadDialUpSettingsOnRevisionLoad()
        {
            // Reads the XML the same way as LoadDialupSettings; the only difference is the
            // AddElement call after the loop.
            if (!File.Exists(DialupSettingsFile))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(DialupSettingsFile);
            XmlNode node = doc.SelectSingleNode("//" + DialupSettings);
            if (node == null || node.ChildNodes.Count < 1)
                return;
            GenericObject devObj = deviceCtrlr.ConverterObj.GetSettingsObj();
            foreach (XmlNode value in node.ChildNodes)
            {
                if (value.NodeType == XmlNodeType.Element && value.Name.StartsWith(Dialup))
                {
                    int num = 1;
                    string numStr = value.Name.Replace(Dialup, string.Empty);
                    if (!int.TryParse(numStr, out num))
                        num = 1;

                    Hashtable hash = new Hashtable();
                    foreach (XmlNode para in value.ChildNodes)
                    {
                        if (para.NodeType == XmlNodeType.Element &&
                            para.Attributes[Value] != null)
                        {
                            Parameter p = new Parameter();
                            p.Key = para.Name;
                            p.XmlInnerText = para.Attributes[Value].Value;
                            if (!hash.ContainsKey(p.Key))
                                hash.Add(p.Key, p);
                        }
                    }
                    Dialup dialObj =
                    (Dialup)(deviceCtrlr.LoadElement(devObj, ElementType.Dialup, null, hash, Convert.ToUInt32(num)));
                }
            }
            // Runs once, after all dialups are loaded, and only when the file exists and its root
            // has children, since the early returns skip it.
            deviceCtrlr.AddElement(devObj.Elementkey, ElementType.Dialup);
        }

        /// <summary>
        /// Function to remove dial up settings
        /// </summary>
        /// <param name="dialupObj"></param>
        public void RemoveDialup(GenericObject dialupObj)
        {
            // Recursively deletes the whole DialupSettings folder, including the XML and every
            // DialupN subfolder, not only the folder of the object passed in.
            string folderName = Path.GetDirectoryName(DialupSettingsFile);
            if (!string.IsNullOrEmpty(folderName) && Directory.Exists(folderName))
            {
                Directory.Delete(folderName, true);
            }

            // Once dial-up is gone, the first RALBETOSettings sibling has its port put back to the
            // default. Any later ones are left alone.
            foreach (GenericObject childObj in dialupObj.Parent.ChildList)
            {
                // The scan walks the parent's ChildList in order, so dialupObj must have a
                // non-null Parent.
                if (childObj.ElementType == ElementType.RALBETOSettings)
                {
                    ((RALBETOSettings)childObj).SetPortToDefault();
                    break;
                }
            }
        }

        /// <summary>
        /// Function to get all files to save to revision
        /// </summary>
        /// <param name="dialupObj"></param>
        /// <returns></returns>
        public List<string> GetDialupFiles(Dialup dialupObj)
        {
            List<string> files = new List<string>();
            string folderName = Path.GetDirectoryName(DialupSettingsFile);
            // When the folder is missing, the settings are saved first, which also generates the
            // files listed below.
            if(!Directory.Exists(folderName))
                SaveDialupSettings(dialupObj);
            folderName = Path.GetDirectoryName(DialupSettingsFile);
            string dialupFodler = folderName + "\\" + Dialup + dialupObj.DialupNumber;
            // The shared options path is listed even though it sits outside the DialupN folder,
            // and it is added without checking that the file exists.
            files.Add(folderName + "\\options");

            if (Directory.Exists(dialupFodler))
            {

                // Adds every file found in the DialupN folder: the secrets files, both scripts,
                // the port options file, and any other file placed there.
                foreach (string file in Directory.GetFiles(dialupFodler))
                {
                    files.Add(file);
                }
            }
            return files;
        }

        #endregion
    }

}
