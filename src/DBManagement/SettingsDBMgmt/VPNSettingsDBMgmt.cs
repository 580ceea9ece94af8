/*
 * Keeps a VPN design on disk and turns it into OpenVPN and OpenSSL files. SaveVPNDesign writes the
 * server and client parameter tables to VPNDesign.xml in the project's NetworkDesign\VPNs folder.
 * LoadVPN reads them back and passes them to the configuration controller, after copying the
 * project's CA material into the openssl\keys folder next to the program. CreateCommonCertFiles
 * builds the shared CA and Diffie-Hellman files with openssl.exe in that keys folder, and
 * CreateCertFiles signs a key per device there. CreateVPNFiles writes server.conf, client.conf and
 * per-client files into each device's VPN folder, and calls CreateCertFiles where a device lacks
 * its certificate. The export, import and delete methods copy or remove these same files, and the
 * IPv6 choice is held in one static flag mirrored by an ipv6 marker file.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.Configuration;
using System.Diagnostics;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    /// <summary>
    /// Every member is static, so the IPv6 flag and the openssl\keys working folder are shared by
    /// all callers in the process.
    /// </summary>
    public class VPNSettingsDBMgmt
    {
        #region Node Declaration
            /// <summary>
            /// Element names shared by SaveVPNDesign and LoadVPN; renaming one stops files saved
            /// under the old name from being read.
            /// </summary>
            private static string NODE_VPNDesign = "VPNDesign";
			/// <summary>
			/// Used as a prefix: VPN number 2 gives the element VPN2, and LoadVPN strips the prefix
			/// again to recover the number.
			/// </summary>
			private static string NODE_VPN = "VPN";
			private static string NODE_VPNPRM = "VPNPRM";
			private static string NODE_Devices = "Devices";
			private static string NODE_Device = "Device";
			/// <summary>
			/// Attribute names: each Device element carries its ID in Name, and each parameter
			/// element keeps its text in Value.
			/// </summary>
			private static string XMLATRR_Value = "Value";
			private static string XMLATRR_Name = "Name";
            /// <summary>
            /// In-memory IPv6 choice; it starts false in each process and changes only through
            /// setIPv6, while the ipv6 marker file keeps it on disk.
            /// </summary>
            private static bool isIPV6 = false;
            #endregion

            #region FileName Declaration
            /// <summary>
            /// Names of the shared CA certificate, CA key and Diffie-Hellman file kept in the
            /// project's VPNs folder, and of the configs written per device.
            /// </summary>
            public const string FILENAME_VPNDesign = "VPNDesign.xml";
            public const string FILENAME_COMMON_ca_crt = "ca.crt";
            public const string FILENAME_COMMON_ca_key = "ca.key";
            public const string FILENAME_COMMON_dh1024_pem = "dh1024.pem";
            public const string FILENAME_server_conf = "server.conf";
            public const string FILENAME_server_crt = "server.crt";
            public const string FILENAME_server_key = "server.key";
            public const string FILENAME_client_conf = "client.conf";
            #endregion

            #region CONFIG
            /// <summary>
            /// Field names from the distinguished-name section of openssl.config; the editing loops
            /// below match the same names as literal prefixes.
            /// </summary>
            public const string CONFIG_commonName = "commonName";
            public const string CONFIG_countryName = "countryName";
            public const string CONFIG_stateOrProvinceName = "stateOrProvinceName";
            public const string CONFIG_localityName = "localityName";
            public const string CONFIG_organizationName = "0.organizationName";
            public const string CONFIG_emailAddress = "emailAddress";
            #endregion

            #region PATH
            /// <summary>
        /// returns the current project/VPNs directory
        /// </summary>
        /// <returns></returns>
        public static string DIR_NeteorkDesign_VPNs()
        {
            // The path is built from WorkingFolder at each call, so it follows whichever project
            // is open at that moment.
            ProjectFileController pfController = ProjectFileController.Instance();
            // The result ends with a separator, e.g. WorkingFolder\NetworkDesign\VPNs\, so a file
            // name can be appended directly.
            return pfController.WorkingFolder + "\\NetworkDesign"  //NetworkDesign
                    + "\\" + "VPNs" + "\\";
        }

        /// <summary>
        /// returns the current project/device/{ID}/Settings/VPNSettings/ directory
        /// </summary>
        /// <returns></returns>
        public static string DIR_Device_VPNSettings(string devID)
        {
            ProjectFileController pfController = ProjectFileController.Instance();
            // Convert.ToString on the enum value yields its name, Devices; for devID 5 the result
            // is WorkingFolder\Devices\5\Settings\VPNSettings\ with a trailing separator.
            string retString = pfController.WorkingFolder + "\\" + Convert.ToString(ElementType.Devices) //Devices
                    + "\\" + devID  //ID
                    + "\\" + "Settings"  //Settings
                    + "\\" + "VPNSettings" + "\\"; //VPNSettings
            return retString;
        }

        /// <summary>
        /// returns the current project/device/{ID}/Settings/VPNSettings/VPN{n} directory
        /// </summary>
        /// <returns></returns>
        public static string DIR_Device_VPN(string devID, int vpnNo)
        {
            // Appends \VPN and the number: device 5 with VPN 2 ends in \VPN2, with no trailing
            // separator, so callers add one before a file name.
            return DIR_Device_VPNSettings(devID)
                    + "\\VPN"   //VPN
                    + Convert.ToString(vpnNo);  //Number
        }
        #endregion
        public static void setIPv6(bool isChecked)
        {
            // The flag is set before the marker file is touched, so it changes even if the file
            // call throws; File.Create does not create folders, so the VPNs folder must exist when
            // turning IPv6 on.
            isIPV6 = isChecked;
            if (isIPV6)
            {
                if(!File.Exists(DIR_NeteorkDesign_VPNs()+"\\ipv6"))
                {
                    // Close releases the handle File.Create returns; the marker stays empty, since
                    // only its existence is checked.
                    File.Create(DIR_NeteorkDesign_VPNs() + "\\ipv6").Close();
                }
            }
            else
            {
                if (File.Exists(DIR_NeteorkDesign_VPNs() + "\\ipv6"))
                {
                    // Without the marker, isIPv6FileExists reports false the next time it is
                    // asked.
                    File.Delete(DIR_NeteorkDesign_VPNs() + "\\ipv6");
                }
            }
        }

        public static bool isIPv6()
        {
            // Returns the in-memory flag, not the marker file, so it stays false after start until
            // setIPv6 is called.
            return isIPV6;
        }

        public static bool isIPv6FileExists()
        {
            // Reads the marker from disk; passing the result to setIPv6 brings the flag in line
            // with the open project.
            return File.Exists(DIR_NeteorkDesign_VPNs() + "\\ipv6");
        }

        /// <summary>
		/// export VPN design to project/NetworkDesign/VPNs/VPNDesign.xml
		/// </summary>
		/// <param name="vpnDesignObj"></param>
        public static void SaveVPNDesign(VPNDesign vpnDesignObj)
        {
            // The document always holds a single VPN element, so saving replaces whatever design
            // was stored before.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlVPNDesign = xmlDoc.CreateElement(NODE_VPNDesign);
            xmlDoc.AppendChild(xmlVPNDesign);

            // The VPN number becomes part of the element name, e.g. VPN1, which LoadVPN parses
            // back into the number.
            XmlElement xmlVPN = xmlDoc.CreateElement(NODE_VPN + vpnDesignObj.VPNNumber);
            xmlVPNDesign.AppendChild(xmlVPN);

            // Written empty; LoadVPN skips everything under a VPN element except Devices.
            XmlElement xmlVpnParams = xmlDoc.CreateElement(NODE_VPNPRM);
            xmlVPN.AppendChild(xmlVpnParams);

            XmlElement xmlDevices = xmlDoc.CreateElement(NODE_Devices);
            xmlVPN.AppendChild(xmlDevices);

            GenericObject serverObj = vpnDesignObj.VpnServerObj;
            // A design without a server still saves its clients; a server, when present, is always
            // the first Device element.
            if (serverObj != null)
            {
                // The Name attribute holds the device ID taken from the element key, which LoadVPN
                // uses as the server ID or the client's dictionary key.
                string deviceId = KeyGenerator.GetDeviceID(serverObj.Elementkey);
                XmlElement xmlDevice = xmlDoc.CreateElement(NODE_Device);
                xmlDevices.AppendChild(xmlDevice);
                xmlDevice.SetAttribute(XMLATRR_Name, deviceId);
                // Server and clients are told apart on load only by their VPNMode parameter, so it
                // must be among these parameters for the device to be read back.
                InsertParameters(xmlDoc, xmlDevice, serverObj.Parameters);
            }

            // Clients follow the server in list order, each as its own Device element built the
            // same way.
            foreach (GenericObject clientCon in vpnDesignObj.VpnClientList)
            {
                string deviceId = KeyGenerator.GetDeviceID(clientCon.Elementkey);
                XmlElement xmlDevice = xmlDoc.CreateElement(NODE_Device);
                xmlDevices.AppendChild(xmlDevice);
                xmlDevice.SetAttribute(XMLATRR_Name, deviceId);
                InsertParameters(xmlDoc, xmlDevice, clientCon.Parameters);
            }

            String serverVpnPath = DIR_NeteorkDesign_VPNs();
            // Creates the VPNs folder on first save so XmlDocument.Save does not fail on a missing
            // directory.
            if (!Directory.Exists(serverVpnPath)) Directory.CreateDirectory(serverVpnPath);
            String xmlFile = serverVpnPath + "\\" + FILENAME_VPNDesign;
            xmlDoc.Save(xmlFile);
        }

        /// <summary>
        /// Writes all OpenVPN configs of one design and creates missing certificates; the server
        /// object must not be null, and every device needs a TestServer or Converter parent with a
        /// Name parameter.
        /// </summary>
        public static void CreateVPNFiles(VPNDesign vpnDesignObj)
        {
            VPNServer serverObj = vpnDesignObj.VpnServerObj;
            string serDevID = KeyGenerator.GetDeviceID(serverObj.Elementkey);
            // All server files go into the server device's folder for this VPN number.
            string serDir = DIR_Device_VPN(serDevID, serverObj.VPNNumber);


            Converter serCon = null;
            // The device name for certificate and key files comes from the TestServer parent when
            // the direct parent is one, otherwise from the Converter ancestor.
            if (serverObj.Parent.ElementType == ElementType.TestServer)
            {
                serCon = (Converter)serverObj.GetParent(ElementType.TestServer);
            }
            else { serCon = (Converter)serverObj.GetParent(ElementType.Converter); }


            Parameter serNameParam = (Parameter)serCon.Parameters["Name"];
            string devName = serNameParam.XmlInnerText;
            // Progress is set to 80 here, then drops to 10 just before the client loop.
            fclsPrgBar.UpdateProgress(Resource.creatingthefilesof + " " + devName, 80);

            if (!Directory.Exists(serDir)) Directory.CreateDirectory(serDir);

            // Read once from the server; port, ServerIP and the two keepalive values are reused in
            // every client.conf below.
            string port = ((Parameter)serverObj.Parameters["Port"]).XmlInnerText;
            string networkAddress = ((Parameter)serverObj.Parameters["NetworkAddress"]).XmlInnerText;
            string subnetMask = ((Parameter)serverObj.Parameters["SubnetMask"]).XmlInnerText;
            string serverIp = ((Parameter)serverObj.Parameters["ServerIP"]).XmlInnerText;
            string vpnIp = ((Parameter)serverObj.Parameters["VPNIP"]).XmlInnerText;
            string privSubnet = ((Parameter)serverObj.Parameters["PRIVATESUBNET"]).XmlInnerText;
            string privSubnetMask = ((Parameter)serverObj.Parameters["PVTSUBNETMASK"]).XmlInnerText;
            string pingRestart = ((Parameter)serverObj.Parameters["PINGRSTRT"]).XmlInnerText;
            string pingtimeOut = ((Parameter)serverObj.Parameters["PINGTIMEOUT"]).XmlInnerText;

            string filePath = serDir + "\\" + FILENAME_server_conf;
            // File.CreateText overwrites an earlier server.conf in this folder.
            StreamWriter swServConf = File.CreateText(filePath);

            swServConf.WriteLine("port " + port);
            swServConf.WriteLine("proto udp");
            swServConf.WriteLine("dev tun");
            // Paths point to /etc/openvpn on the target device; ExportVPNCertificates rewrites
            // them to plain file names when exporting.
            swServConf.WriteLine("ca /etc/openvpn/" + FILENAME_COMMON_ca_crt);
            // Certificate and key are named after the device, the same names CreateCertFiles gives
            // the files it copies into this folder.
            swServConf.WriteLine("cert /etc/openvpn/" + devName + ".crt");
            // The two spaces after key are what the matching replacement in ExportVPNCertificates
            // looks for; changing the spacing here breaks that rewrite.
            swServConf.WriteLine("key  /etc/openvpn/" + devName + ".key  # This file should be kept secret");
            swServConf.WriteLine("dh /etc/openvpn/" + FILENAME_COMMON_dh1024_pem);
            swServConf.WriteLine("server " + networkAddress + " " + subnetMask);
            swServConf.WriteLine("ifconfig-pool-persist ipp.txt");
            // The server looks up per-client files in this folder; those are the files named after
            // each client device written further down.
            swServConf.WriteLine("client-config-dir /etc/openvpn");

            // First pass: one route line for each client whose private subnet and mask are both
            // valid and non-zero, so the server sends that subnet into the tunnel.
            foreach (VPNClient client in vpnDesignObj.VpnClientList)
            {
                privSubnet = ((Parameter)client.Parameters["PRIVATESUBNET"]).XmlInnerText;
                privSubnetMask = ((Parameter)client.Parameters["PVTSUBNETMASK"]).XmlInnerText;
                if (!GeneralValidation.isIPAddressZero(privSubnet) && GeneralValidation.isValidIPAddress(privSubnet)
                    && !GeneralValidation.isIPAddressZero(privSubnetMask) && GeneralValidation.isValidIPAddress(privSubnetMask))
                {
                    string r = "route " + privSubnet + " " + privSubnetMask;
                    swServConf.WriteLine(r);
                }
            }
            // Second pass with the same filter pushes each route to the clients; two passes keep
            // all route lines ahead of all push lines.
            foreach (VPNClient client in vpnDesignObj.VpnClientList)
            {
                privSubnet = ((Parameter)client.Parameters["PRIVATESUBNET"]).XmlInnerText;
                privSubnetMask = ((Parameter)client.Parameters["PVTSUBNETMASK"]).XmlInnerText;
                if (!GeneralValidation.isIPAddressZero(privSubnet) && GeneralValidation.isValidIPAddress(privSubnet)
                    && !GeneralValidation.isIPAddressZero(privSubnetMask) && GeneralValidation.isValidIPAddress(privSubnetMask))
                {
                    string r = "route " + privSubnet + " " + privSubnetMask;
                    swServConf.WriteLine("push " + '"' + r + '"');
                }
            }
            swServConf.WriteLine("client-to-client");
            // Restart interval first, then timeout, both as entered for the server.
            swServConf.WriteLine("keepalive " + pingRestart + " " + pingtimeOut);
            swServConf.WriteLine("comp-lzo");
            swServConf.WriteLine("persist-key");
            swServConf.WriteLine("persist-tun");
            swServConf.WriteLine("status openvpn-status.log");
            swServConf.WriteLine("verb 3");
            string server_ipv6_route = string.Empty;
            string server_ipv6_suffix = string.Empty;
            // IPv6 lines are added only when the flag is on; with it off, the IPv6 parameters are
            // never read and need not exist.
            if (isIPv6())
            {
                server_ipv6_route = ((Parameter)serverObj.Parameters["IPV6ROUTE"]).XmlInnerText;
                server_ipv6_suffix = ((Parameter)serverObj.Parameters["SUBPREFIX"]).XmlInnerText;
                // Route and prefix length join with a slash, e.g. fd00:: and 64 give server-ipv6
                // fd00::/64.
                swServConf.WriteLine("server-ipv6" + " " + server_ipv6_route + "/" + server_ipv6_suffix);
                foreach (VPNClient client in vpnDesignObj.VpnClientList)
                {
                    server_ipv6_route = ((Parameter)client.Parameters["IPV6ROUTE"]).XmlInnerText;
                    server_ipv6_suffix = ((Parameter)client.Parameters["SUBPREFIX"]).XmlInnerText;
                    // A client's IPv6 route is written only if the address validates and the
                    // prefix length is numeric.
                    if (!String.IsNullOrEmpty(server_ipv6_route) && GeneralValidation.isValidIPV6Address(server_ipv6_route)
                        && !String.IsNullOrEmpty(server_ipv6_suffix) && GeneralValidation.IsNumber(server_ipv6_suffix))
                    {
                        string r = "route-ipv6 " + server_ipv6_route + "/" + server_ipv6_suffix;
                        swServConf.WriteLine(r);
                    }
                }
            }
            // The server config is closed before CreateCertFiles starts external processes.
            swServConf.Close();

            // Certificates are made only when either file is missing from the server's folder, so
            // keys from an earlier run are kept.
            if (!File.Exists(serDir + "\\" + devName + ".crt")
                    || !File.Exists(serDir + "\\" + devName + ".key"))
            {
                CreateCertFiles(serverObj);
            }

            // Counts finished clients for the progress value computed after each one.
            int i = 0;

            fclsPrgBar.UpdateProgress(Resource.creatingthefilesof + " " + devName, 10);
            foreach (VPNClient client in vpnDesignObj.VpnClientList)
            {
                // Same parent rule as for the server; serCon and devName now refer to the current
                // client.
                if (client.Parent.ElementType == ElementType.TestServer)
                {
                    serCon = (Converter)client.GetParent(ElementType.TestServer);
                }
                else
                    serCon = (Converter)client.GetParent(ElementType.Converter);
                serNameParam = (Parameter)serCon.Parameters["Name"];
                devName = serNameParam.XmlInnerText;
                string cliDevID = KeyGenerator.GetDeviceID(client.Elementkey);
                // Each client writes into its own device folder under its own VPN number.
                string cliDir = DIR_Device_VPN(cliDevID, client.VPNNumber);
                if (!Directory.Exists(cliDir)) Directory.CreateDirectory(cliDir);
                                
                vpnIp = ((Parameter)client.Parameters["VPNIP"]).XmlInnerText;
                privSubnet = ((Parameter)client.Parameters["PRIVATESUBNET"]).XmlInnerText;
                privSubnetMask = ((Parameter)client.Parameters["PVTSUBNETMASK"]).XmlInnerText;

                filePath = cliDir + "\\" + FILENAME_client_conf;
                // The same writer variable is reused; each client.conf overwrites an earlier one
                // in that folder.
                swServConf = File.CreateText(filePath);
                swServConf.WriteLine("client");
                swServConf.WriteLine("dev tun");
                swServConf.WriteLine("proto udp");
                // The first remote is the server's ServerIP; every remote line uses the server's
                // port.
                swServConf.WriteLine("remote " + serverIp + " " + port);
                // Extra remotes come from ServerIP1 up to ServerIP{serverCount}; with serverCount
                // 0 the loop does not run, and empty values are skipped.
                for (int m = 1; m <= client.serverCount; m++)
                {
                    string serverClientIP = ((Parameter)client.Parameters["ServerIP" + m]).XmlInnerText;
                    if (!String.IsNullOrEmpty(serverClientIP))
                    {
                        swServConf.WriteLine("remote " + serverClientIP + " " + port);
                    }
                }
                swServConf.WriteLine("resolv-retry infinite");
                swServConf.WriteLine("nobind");
                swServConf.WriteLine("persist-key");
                swServConf.WriteLine("persist-tun");
                swServConf.WriteLine("ca /etc/openvpn/" + FILENAME_COMMON_ca_crt);
                swServConf.WriteLine("cert /etc/openvpn/" + devName  + ".crt");
                // Here key is followed by one space, the form the client.conf replacement in
                // ExportVPNCertificates expects.
                swServConf.WriteLine("key /etc/openvpn/" + devName + ".key");
                swServConf.WriteLine("keepalive " + pingRestart + " " + pingtimeOut);
                swServConf.WriteLine("comp-lzo");
                swServConf.WriteLine("verb 0");

                swServConf.Close();


                string[] vpnIpSplit = vpnIp.Split('.');
                string nextVPNIP = vpnIpSplit[0] + "." + vpnIpSplit[1] + "." + vpnIpSplit[2]
                    + "." + (Convert.ToInt32(vpnIpSplit[3]) + 1);

                // Named after the client device, which CreateCertFiles also sets as the
                // certificate common name, so the server can match this file to the connecting
                // client.
                string clientFilePath = serDir + "\\" + devName;
                swServConf = File.CreateText(clientFilePath);
                // iroute marks the client's private subnet as lying behind that client; the same
                // validity filter as for the server routes applies.
                if (!GeneralValidation.isIPAddressZero(privSubnet) && GeneralValidation.isValidIPAddress(privSubnet)
                    && !GeneralValidation.isIPAddressZero(privSubnetMask) && GeneralValidation.isValidIPAddress(privSubnetMask))
                {
                    swServConf.WriteLine("iroute " + privSubnet + " " + privSubnetMask);
                }
                swServConf.WriteLine("ifconfig-push " + vpnIp + " " + nextVPNIP);
                if (isIPV6)
                {
                    server_ipv6_route = ((Parameter)client.Parameters["IPV6ROUTE"]).XmlInnerText;
                    server_ipv6_suffix = ((Parameter)client.Parameters["SUBPREFIX"]).XmlInnerText;
                    string vpnIPV6 = ((Parameter)client.Parameters["VPNIPV6"]).XmlInnerText;
                    // Each line is written only when its value is present, and both use the
                    // client's own prefix length.
                    if (!String.IsNullOrEmpty(vpnIPV6))
                        swServConf.WriteLine("ifconfig-ipv6-push" + " " + vpnIPV6 + "/" + server_ipv6_suffix);
                    if (!String.IsNullOrEmpty(server_ipv6_route))
                        swServConf.WriteLine("iroute-ipv6" + " " + server_ipv6_route + "/" + server_ipv6_suffix);
                    swServConf.WriteLine();

                    // Each client also gets the IPv6 routes of every other client; the reference
                    // comparison leaves the client itself out.
                    foreach (VPNClient client1 in vpnDesignObj.VpnClientList)
                    {
                        if (!ReferenceEquals(client1, client))
                        {
                            server_ipv6_route = ((Parameter)client1.Parameters["IPV6ROUTE"]).XmlInnerText;
                            server_ipv6_suffix = ((Parameter)client1.Parameters["SUBPREFIX"]).XmlInnerText;
                            if (!String.IsNullOrEmpty(server_ipv6_route))
                            {
                                string r = "route-ipv6 " + server_ipv6_route + "/" + server_ipv6_suffix;
                                swServConf.WriteLine("push " + '"' + r + '"');
                            }
                        }
                    }
                }



                swServConf.Close();
                // The value uses i before it is raised: with 4 clients it is 0, 25, 50, 75, and
                // the call after the loop sends 100.
                fclsPrgBar.UpdateProgress(Resource.creatingthefilesof + " " + devName,
                    (i++ * 100) / vpnDesignObj.VpnClientList.Count);

                // Client certificates are checked in the client's folder, where CreateCertFiles
                // places them.
                if (!File.Exists(cliDir + "\\" + devName + ".crt")
                    || !File.Exists(cliDir + "\\" + devName + ".key"))
                {
                    CreateCertFiles(client);
                }
            }
            // devName is that of the last client here, or the server's when the list is empty.
            fclsPrgBar.UpdateProgress(Resource.creatingthefilesof + " " + devName, 100);
		}

         /// <summary>
		/// inserts all parameters into a XmlNode
		/// </summary>
		/// <param name="xmlDoc">the XmlDocument</param>
		/// <param name="xmlNode">the XmlNode were the parameter need to be inserted</param>
		/// <param name="htParams">all parameters that need to be inserted</param>
		public static void InsertParameters(XmlDocument xmlDoc, XmlNode xmlNode, Hashtable htParams)
		{
			// Each parameter becomes an element named by its key, with its text in the Value
			// attribute; a key that is not a valid XML name makes CreateElement throw, and
			// Hashtable order is not fixed.
			foreach (Parameter p in htParams.Values)
			{
				XmlElement paramElem = xmlDoc.CreateElement(p.Key);
				xmlNode.AppendChild(paramElem);
				paramElem.SetAttribute(XMLATRR_Value,p.XmlInnerText);
			}
        }

        /// <summary>
		/// Loads the VPNDesign.xml
		/// </summary>
		public static void LoadVPN()
		{
           ProjectFileController pfController = ProjectFileController.Instance();
            string serverVpnPath = DIR_NeteorkDesign_VPNs();

            // The VPNs folder path already ends with a separator, so the design file name is
            // appended directly.
            string xmlFile = serverVpnPath + FILENAME_VPNDesign;

            // An openssl.config stored with the project by CreateCommonCertFiles replaces the
            // program's copy, so later signing uses the project's settings.
            string oldConfigFilePath = serverVpnPath + "\\openssl\\openssl.config";
            if (File.Exists(oldConfigFilePath))
                File.Copy(oldConfigFilePath, Application.StartupPath + "\\openssl\\openssl.config", true);

            // The keys folder is shared with the certificate methods below and is created here
            // when missing.
            string keysPath = Application.StartupPath + "\\openssl\\keys";
            if (!Directory.Exists(keysPath)) Directory.CreateDirectory(keysPath);

            // The project's CA certificate, CA key and DH file overwrite those in the keys folder,
            // so CreateCertFiles signs with this project's CA.
            string commonCaCrt = serverVpnPath + "\\ca.crt";
            if (File.Exists(commonCaCrt))
                File.Copy(commonCaCrt, keysPath + "\\ca.crt", true);

            string commonCaKey = serverVpnPath + "\\ca.key";
            if (File.Exists(commonCaKey))
                File.Copy(commonCaKey, keysPath + "\\ca.key", true);

            string commonDh = serverVpnPath + "\\dh1024.pem";
            if (File.Exists(commonDh))
                File.Copy(commonDh, keysPath + "\\dh1024.pem", true);

            // index.txt and serial are reset from the start templates on every load; these copies
            // throw if a template is missing.
            File.Copy(Application.StartupPath + "\\openssl\\index.txt.start", keysPath + "\\index.txt", true);
            File.Copy(Application.StartupPath + "\\openssl\\serial.start", keysPath + "\\serial", true);

			// Without a saved design the method ends after the key setup above, and no design is
			// created.
			if (!File.Exists(xmlFile)) return;

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlFile);

			XmlElement vpnDesignElement = xmlDoc.DocumentElement;

			// The root must be VPNDesign; another root, or none, throws with the file name and the
			// missing node.
			if (vpnDesignElement == null || vpnDesignElement.Name != NODE_VPNDesign)
				throw new Exception(Resource.invalidfile + " "
					+ FILENAME_VPNDesign + "\n" + Resource.nodenotfound + " " + NODE_VPNDesign);

			// Holds the number of the last VPN element parsed; it stays 0 when there is none, and
			// then no design is created.
			int vpnNumber = 0;          //has to be set in the xml-file
            string serverID = string.Empty;
            Hashtable htServer = new Hashtable();
            // Clients are keyed by device ID; Dictionary.Add throws if the same ID appears twice.
            Dictionary<String, Hashtable> htClients = new Dictionary<string, Hashtable>();

			foreach (XmlNode vpnNode in vpnDesignElement.ChildNodes)
			{
				// Only elements whose name starts with VPN are read; comments, text and other
				// elements are skipped.
				if (vpnNode.NodeType != XmlNodeType.Element
					|| ! vpnNode.Name.StartsWith(NODE_VPN)) continue;

				//read vpn number
				string vpnNo = vpnNode.Name.Replace(NODE_VPN,string.Empty);				
				// Removing the prefix gives the number: VPN3 gives 3, while VPN0 or a non-numeric
				// rest throws.
				if (!int.TryParse(vpnNo,out vpnNumber) || vpnNumber < 1)
				{
					throw new Exception(Resource.invalidfile + " : " + FILENAME_VPNDesign + "\n"
						+ Resource.vpnnodevpnnumbernotfound + " : " + vpnNode.Name);
				}

				// Only the Devices child is read, so the VPNPRM element written by SaveVPNDesign
				// is passed over.
				foreach (XmlNode vpnCnfgNode in vpnNode.ChildNodes)
				{
					if (vpnCnfgNode.NodeType != XmlNodeType.Element
						|| vpnCnfgNode.Name != NODE_Devices) continue;
					
					foreach (XmlNode deviceNode in vpnCnfgNode.ChildNodes)
					{
						if (deviceNode.NodeType != XmlNodeType.Element
							|| deviceNode.Name != NODE_Device) continue;
						
						// The Name attribute is required; a Device element without it makes this
						// line throw.
						string devID = deviceNode.Attributes[XMLATRR_Name].Value;
						Hashtable htParams = new Hashtable();

						foreach (XmlNode paramNode in deviceNode.ChildNodes)
						{
							if (paramNode.NodeType != XmlNodeType.Element
								&& paramNode.Attributes[XMLATRR_Value] == null) continue;
							
							// Each parameter element becomes a Parameter keyed by its element
							// name; Hashtable.Add throws if a name repeats within one device.
							Parameter p = new Parameter();
							p.Key = paramNode.Name;
							p.XmlInnerText = paramNode.Attributes[XMLATRR_Value].Value;
							htParams.Add(p.Key,p);
						}

						// A device without VPNMode is dropped; the value Server marks the server,
						// and any other value a client.
						if (htParams.ContainsKey("VPNMode"))
						{
							Parameter p = (Parameter)htParams["VPNMode"];
							if (p.XmlInnerText == "Server")
							{
								// If several devices say Server, the last one read wins.
								serverID = devID;
								htServer = htParams;

							}
							else
							{
                                htClients.Add(devID, htParams);
							}
						}
					}
				}
			}

			// One design is created from all devices read, under the number of the last VPN
			// element seen.
			if (vpnNumber > 0)
			{
				ConfigurationController confCtr = ConfigurationController.Instance();
                confCtr.CreateVPNDesign(Convert.ToUInt32(vpnNumber), serverID, htServer, htClients, true);
			}
		}

        /// <summary>
        /// Removes the design file, the server's VPN folder and each client's VPN folder; errors
        /// from Directory.Delete are passed on, and the server must not be null.
        /// </summary>
        public static void DeleteVpnDesign(VPNDesign vpnDes)
		{
            string serverVpnPath = DIR_NeteorkDesign_VPNs();

            string xmlFile = serverVpnPath + "\\" + FILENAME_VPNDesign;
            if (File.Exists(xmlFile))
                File.Delete(xmlFile);

            string serDevID = KeyGenerator.GetDeviceID(vpnDes.VpnServerObj.Elementkey);
            string serDir = DIR_Device_VPN(serDevID, vpnDes.VpnServerObj.VPNNumber);
            // Recursive delete takes the configs, the per-client files and the device's key and
            // certificate with it.
            if (Directory.Exists(serDir)) Directory.Delete(serDir,true);

            foreach (VPNClient vpnClient in vpnDes.VpnClientList)
            {
                string cliDevID = KeyGenerator.GetDeviceID(vpnClient.Elementkey);
                string cliDir = DIR_Device_VPN(cliDevID, vpnClient.VPNNumber);
                if (Directory.Exists(cliDir)) Directory.Delete(cliDir, true);
            }
		}

        public static void DeleteVpnServer(VPNDesign vpnDes)
        {
            VPNServer serVPNServer = vpnDes.VpnServerObj;
            // With no server nothing is removed; any error while deleting is ignored.
            if (serVPNServer != null)
            {
                string serDevID = KeyGenerator.GetDeviceID(serVPNServer.Elementkey);
                string serDir = DIR_Device_VPN(serDevID, serVPNServer.VPNNumber);
                if (Directory.Exists(serDir))
                {
                    try
                    {
                        Directory.Delete(serDir, true);
                    }
                    catch (Exception)
                    {
                        
                    }
                }
            }
        }

        public static void DleteAllVPNClients(VPNDesign vpnDes)
        {
            // Clients are handled from last to first through DeleteVPNClient; an empty list does
            // nothing.
            if (vpnDes.VpnClientList.Count > 0)
            {
                for (int i = vpnDes.VpnClientList.Count - 1; i >= 0; --i)
                {
                    VPNClient vpnClient = (VPNClient)vpnDes.VpnClientList[i];
                    DeleteVPNClient(vpnDes, vpnClient);
                }
            }
        }

        /// <summary>
        /// Removes one client's VPN folder and the file named after that client in the server's
        /// folder, which CreateVPNFiles writes; delete errors are ignored.
        /// </summary>
        public static void DeleteVPNClient(VPNDesign vpnDes, VPNClient vpnClient)
        {
            string cliDevID = KeyGenerator.GetDeviceID(vpnClient.Elementkey);
            string cliDir = DIR_Device_VPN(cliDevID, vpnClient.VPNNumber);
            if (Directory.Exists(cliDir))
            {
                try
                {
                    Directory.Delete(cliDir, true);
                }
                catch (Exception)
                {
                   
                }
            }
            VPNServer vpnServer = vpnDes.VpnServerObj;
            string vpnServerDir = string.Empty;
            // Without a server the path stays empty, and only the client's own folder is removed.
            if (vpnServer != null)
            {
                string serDevID = KeyGenerator.GetDeviceID(vpnServer.Elementkey);
                vpnServerDir = DIR_Device_VPN(serDevID, vpnServer.VPNNumber);
            }
            // The device name comes from the test server or converter parent.
            Converter clientCon = null;
            if (vpnClient.Parent.ElementType == ElementType.TestServer)
                clientCon = (Converter)vpnClient.GetParent(ElementType.TestServer);
            else
                clientCon = (Converter)vpnClient.GetParent(ElementType.Converter);
            Parameter nameParam = (Parameter)clientCon.Parameters["Name"];
            string devName = nameParam.XmlInnerText;

            string cliFilePath = vpnServerDir + "\\" + devName;
            // The empty-path check comes first, so no file is looked for when there is no server
            // folder.
            if (!string.IsNullOrEmpty(vpnServerDir) && File.Exists(cliFilePath))
            {
                try
                {
                    File.Delete(cliFilePath);
                }
                catch (Exception)
                {
                   
                }
            }
        }

        #region Create Certificate Files

        /// <summary>
        /// Creates a new CA and DH file for the project: it rebuilds the keys folder, writes the
        /// given subject fields into openssl.config, runs openssl.exe twice, then copies the
        /// results and the edited config into the project's VPNs folder.
        /// </summary>
        public static void CreateCommonCertFiles(string countryName, string stateOrProvinceName, 
            string localityName, string organizationName, string emailAddress)
        {
            string branchPath = Application.StartupPath + "\\openssl";
            string keysPath = branchPath + "\\keys";
            string opensslExe = branchPath + "\\openssl.exe";
            string opensslConfig = branchPath + "\\openssl.config";

            // Deleting the keys folder drops earlier CA files, device keys and signing records, so
            // later certificates are signed by the CA made here.
            if (Directory.Exists(keysPath))
                Directory.Delete(keysPath, true);
            Directory.CreateDirectory(keysPath);

            // Fresh index.txt and serial come from the templates, and openssl.config is replaced
            // by the sample, so edits from earlier runs are gone.
            File.Copy(branchPath + "\\index.txt.start", keysPath + "\\index.txt", true);
            File.Copy(branchPath + "\\serial.start", keysPath + "\\serial", true);
            File.Copy(branchPath + "\\sampleOpenssl.config", opensslConfig, true);


            // Lines after the root_ca_distinguished_name header and before usr_cert are edited; a
            // header on the very first line leaves index at 0, and then nothing changes.
            string[] arrString = File.ReadAllLines(opensslConfig);
            int index = 0;
            for (int i = 0; i < arrString.Length; i++)
            {
                String s = Convert.ToString(arrString.GetValue(i));

                if (s.Contains("[ root_ca_distinguished_name ]")) index = i;
                if (s.StartsWith("[ usr_cert ]"))
                {
                    break;
                }
                if (index > 0)
                {
                    if (s.StartsWith("commonName = "))
                    {
                        // commonName always gets a fixed CA name, while the other fields take the
                        // arguments as given.
                        arrString.SetValue("commonName = ObmelinCA", i);
                    }
                    if (s.StartsWith("countryName = "))
                    {
                        arrString.SetValue("countryName = " + countryName, i);
                    }
                    if (s.StartsWith("stateOrProvinceName = "))
                    {
                        arrString.SetValue("stateOrProvinceName = " + stateOrProvinceName, i);
                    }
                    if (s.StartsWith("localityName = "))
                    {
                        arrString.SetValue("localityName = " + localityName, i);
                    }
                    if (s.StartsWith("0.organizationName = "))
                    {
                        arrString.SetValue("0.organizationName = " + organizationName, i);
                    }
                    if (s.StartsWith("emailAddress = "))
                    {
                        arrString.SetValue("emailAddress = " + emailAddress, i);
                    }
                }
            }
            File.WriteAllLines(opensslConfig, arrString);


            fclsPrgBar.UpdateProgress(Resource.creatingthefilesof + " ca.key "
                + Resource.and
                + " ca.crt", 30);

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = opensslExe;
            // req with -x509 makes a self-signed CA certificate and an unencrypted key (-nodes),
            // valid for 3650 days; the relative keys\ paths work because the working directory is
            // the openssl folder.
            startInfo.Arguments = "req -days 3650 -nodes -new -x509 -keyout keys\\ca.key"
                + " -out keys\\ca.crt -config openssl.config";
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.WorkingDirectory = branchPath;
            Process process = Process.Start(startInfo);
            // Waiting and checking the exit code means the DH step runs only after the CA command
            // succeeded; a non-zero code throws.
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(Resource.failedtocreatethefiles
                    + " ca.key" + Resource.and + " ca.crt");


            fclsPrgBar.UpdateProgress(Resource.creatingthefile + " dh1024.pem "
                    + Resource.thismaytakeafewminutes, 60);

            startInfo = new ProcessStartInfo();
            startInfo.FileName = opensslExe;
            // 1024-bit DH parameters, written under the dh1024.pem name that server.conf refers
            // to.
            startInfo.Arguments = "dhparam -out keys\\dh1024.pem 1024";
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.WorkingDirectory = branchPath;
            process = Process.Start(startInfo);
            process.WaitForExit();
            if (process.ExitCode != 0) throw new Exception(Resource.failedtocreatethefile + " dh1024.pem");
            
            fclsPrgBar.UpdateProgress(Resource.savingthefiles, 90);

            String commonPath = DIR_NeteorkDesign_VPNs();
            if (!Directory.Exists(commonPath)) Directory.CreateDirectory(commonPath);

            // The project keeps its own copies, which LoadVPN copies back into the keys folder
            // later.
            File.Copy(keysPath + "\\ca.key", commonPath + "\\ca.key", true);
            File.Copy(keysPath + "\\ca.crt", commonPath + "\\ca.crt", true);
            File.Copy(keysPath + "\\dh1024.pem", commonPath + "\\dh1024.pem", true);

            string commonconfigPath = DIR_NeteorkDesign_VPNs() + "\\openssl";
            if (!Directory.Exists(commonconfigPath)) Directory.CreateDirectory(commonconfigPath);

            // The edited config is stored with the project; LoadVPN copies it back over the
            // program's openssl.config.
            File.Copy(opensslConfig, commonconfigPath + "\\openssl.config", true);
        }

        /// <summary>
        /// Methode to create the certificates for a VPNClient or VPNServer
        /// </summary>
        /// 
        public static void CreateCertFiles(GenericObject vpnServOrClient)
        {
            string branchPath = Application.StartupPath + "\\openssl";
            string keysPath = branchPath + "\\keys";
            string opensslExe = branchPath + "\\openssl.exe";
            string opensslConfig = branchPath + "\\openssl.config";

            Converter serCon = null;
            if (vpnServOrClient.Parent.ElementType == ElementType.TestServer)
                serCon = (Converter)vpnServOrClient.GetParent(ElementType.TestServer);
            else
                serCon = (Converter)vpnServOrClient.GetParent(ElementType.Converter);

            Parameter serNameParam = (Parameter)serCon.Parameters["Name"];
            string devName = serNameParam.XmlInnerText;

            // The device name becomes commonName in the distinguished-name section, so it appears
            // in the certificate subject; other lines are left as they are.
            string[] arrString = File.ReadAllLines(opensslConfig);
            int index = 0;
            for (int i = 0; i < arrString.Length; i++)
            {
                String s = Convert.ToString(arrString.GetValue(i));

                if (s.Contains("[ root_ca_distinguished_name ]")) index = i;
                if (s.StartsWith("[ usr_cert ]"))
                    break;
                if (index > 0 && s.StartsWith("commonName = "))
                {
                    arrString.SetValue("commonName = " + devName, i);
                }
            }
            File.WriteAllLines(opensslConfig, arrString);


            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = opensslExe;
            // Quotes around the paths let device names contain spaces; req makes a new unencrypted
            // key and a signing request for it.
            startInfo.Arguments = "req -days 3650 -nodes -new -keyout \"keys\\" + devName + ".key\""
                + " -out \"keys\\" + devName + ".csr\" -config openssl.config";
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.WorkingDirectory = branchPath;
            Process process = Process.Start(startInfo);
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(Resource.failedtocreatethefilesof + " " + devName);

            startInfo = new ProcessStartInfo();
            startInfo.FileName = opensslExe;
            string opensslArg = string.Empty;
            // A server certificate is signed with the server extensions section of openssl.config,
            // a client certificate without it; -batch answers the signing prompts.
            if (vpnServOrClient is VPNServer)
            {
                opensslArg = "ca -days 3650 -out \"keys\\" + devName + ".crt\""
                + " -in \"keys\\" + devName + ".csr\" -extensions server -batch -config openssl.config";
                    
            }
            else
            {
                opensslArg = "ca -days 3650 -out \"keys\\" + devName + ".crt\""
                + " -in \"keys\\" + devName + ".csr\" -batch -config openssl.config";
            }
            startInfo.Arguments = opensslArg;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.WorkingDirectory = branchPath;
            process = Process.Start(startInfo);
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(Resource.failedtocreatethefilesof + " " + devName);

            // Files ending in .old are removed from the keys folder after signing, with the
            // extension compared in lower case.
            string[] filePaths = Directory.GetFiles(keysPath);
            for (int i = 0; i < filePaths.Length; i++)
            {
                string fp = filePaths[i];
                if (Path.GetExtension(fp).ToLower() == ".old")
                    File.Delete(fp);
            }

            string cliDevID = KeyGenerator.GetDeviceID(vpnServOrClient.Elementkey);
            // The VPN number decides the target folder; the type test picks the matching property.
            int vpnNumber = 1;
            if (vpnServOrClient is VPNServer)
                vpnNumber = ((VPNServer)vpnServOrClient).VPNNumber;
            else
                vpnNumber = ((VPNClient)vpnServOrClient).VPNNumber;

            string cliDir = DIR_Device_VPN(cliDevID, vpnNumber);
            if (!Directory.Exists(cliDir)) Directory.CreateDirectory(cliDir);

            // Existing files of the same name in the device folder are overwritten; the originals
            // stay in the keys folder.
            File.Copy(keysPath + "\\" + devName + ".key", cliDir + "\\" + devName + ".key", true);
            File.Copy(keysPath + "\\" + devName + ".crt", cliDir + "\\" + devName + ".crt", true);
        }

        /// <summary>
        /// method to create the export vpn certificates
        /// </summary>
        /// <param name="saveToDir"></param>
        public static void ExportECCertFiles(string saveToDir)
        {
            // Makes a client-type key and certificate under a fixed name with the current CA and
            // copies them, with ca.crt and dh1024.pem, to saveToDir; the steps follow
            // CreateCertFiles except for name and target.
            string branchPath = Application.StartupPath + "\\openssl";
            string keysPath = branchPath + "\\keys";
            string opensslExe = branchPath + "\\openssl.exe";
            string opensslConfig = branchPath + "\\openssl.config";
            // Fixed name used both as common name and as the base of the file names.
            string certName = "EasyConnect";

            fclsPrgBar.UpdateProgress(Resource.creatingthefiles, 40);

            string[] arrString = File.ReadAllLines(opensslConfig);
            int index = 0;
            for (int i = 0; i < arrString.Length; i++)
            {
                String s = Convert.ToString(arrString.GetValue(i));

                if (s.Contains("[ root_ca_distinguished_name ]")) index = i;
                if (s.StartsWith("[ usr_cert ]"))
                    break;
                if (index > 0 && s.StartsWith("commonName = "))
                    arrString.SetValue("commonName = " + certName, i);
            }
            File.WriteAllLines(opensslConfig, arrString);

            fclsPrgBar.UpdateProgress(Resource.creatingthefiles + " " + certName + ".key", 60);

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = opensslExe;
            startInfo.Arguments = "req -days 3650 -nodes -new -keyout keys\\" + certName + ".key"
                + " -out keys\\" + certName + ".csr -config openssl.config";
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.WorkingDirectory = branchPath;
            Process process = Process.Start(startInfo);
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(Resource.failedtocreatethefile + " " + certName + ".key");


            fclsPrgBar.UpdateProgress(Resource.creatingthefiles + " " + certName + ".crt", 80);

            startInfo = new ProcessStartInfo();
            startInfo.FileName = opensslExe;
            string opensslArg = string.Empty;
            // Without -extensions server this certificate is signed like a client one.
            opensslArg = "ca -days 3650 -out keys\\" + certName + ".crt"
                + " -in keys\\" + certName + ".csr -batch -config openssl.config";
            startInfo.Arguments = opensslArg;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.WorkingDirectory = branchPath;
            process = Process.Start(startInfo);
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(Resource.failedtocreatethefile + " " + certName + ".crt");


            string[] filePaths = Directory.GetFiles(keysPath);
            for (int i = 0; i < filePaths.Length; i++)
            {
                string fp = filePaths[i];
                if (Path.GetExtension(fp).ToLower() == ".old")
                    File.Delete(fp);
            }

            fclsPrgBar.UpdateProgress(Resource.savingthefiles, 90);

            // The target folder is created when needed, and files of the same names there are
            // overwritten.
            if (!Directory.Exists(saveToDir)) Directory.CreateDirectory(saveToDir);

            File.Copy(keysPath + "\\" + certName + ".key", saveToDir + "\\" + certName + ".key", true);
            File.Copy(keysPath + "\\" + certName + ".crt", saveToDir + "\\" + certName + ".crt", true);

            // The CA key stays behind: the exported set (own key and certificate, ca.crt, dh1024.pem)
            // is what a VPN end needs, and signing further certificates is left to this program.
            File.Copy(keysPath + "\\ca.crt", saveToDir + "\\ca.crt", true);
            File.Copy(keysPath + "\\dh1024.pem", saveToDir + "\\dh1024.pem", true);
        }

        /// <summary>
        /// method to create the export vpn certificates
        /// </summary>
        /// <param name="saveToDir"></param>
        /// <param name="elementKey"></param>
        /// <param name="conv"></param>
        public static void ExportVPNCertificates(string saveToDir, string elementKey, Converter conv)
        {
            // Creates the export folder before any copying; existing files in it are overwritten
            // by name.
            if (!Directory.Exists(saveToDir)) Directory.CreateDirectory(saveToDir);

            string certsPath = string.Empty;
            string devID = KeyGenerator.GetDeviceID(elementKey);
            // The converter supplies its server or client settings object, and its element type
            // decides which common files are added.
            GenericObject vpnClientOrServer = conv.GetVPNServerOrClientSettings();
            string initPath = string.Empty;
            string exportFile = string.Empty;
            // A client export gets every file in its VPN folder, such as client.conf, key and
            // certificate, plus the project's ca.crt.
            if (vpnClientOrServer.ElementType == ElementType.VPNClient)
            {
                initPath = DIR_Device_VPN(devID, ((VPNClient)vpnClientOrServer).VPNNumber);

                //copy client files crt key
                string[] filePaths = Directory.GetFiles(initPath);
                for (int i = 0; i < filePaths.Length; i++)
                {
                    string fp = filePaths[i];
                    File.Copy(fp, saveToDir + "\\" + Path.GetFileName(fp), true);
                }

                //copy common files ca.crt
                string commonPath = DIR_NeteorkDesign_VPNs();
                filePaths = Directory.GetFiles(commonPath);
                for (int i = 0; i < filePaths.Length; i++)
                {
                    string fp = filePaths[i];
                    string fileName = Path.GetFileName(fp);
                    if (fileName == FILENAME_COMMON_ca_crt)
                        File.Copy(fp, saveToDir + "\\" + fileName, true);
                }
            }
            else if (vpnClientOrServer.ElementType == ElementType.VPNServer)
            {
                // A server export gets every file in its folder, which also holds server.conf and
                // the per-client files, plus ca.crt and dh1024.pem.
                initPath = DIR_Device_VPN(devID, ((VPNServer)vpnClientOrServer).VPNNumber);
                certsPath = DIR_NeteorkDesign_VPNs();

                //copy server files crt key
                string[] filePaths = Directory.GetFiles(initPath);
                for (int i = 0; i < filePaths.Length; i++)
                {
                    string fp = filePaths[i];
                    File.Copy(fp, saveToDir + "\\" + Path.GetFileName(fp), true);
                }

                //copy common files
                filePaths = Directory.GetFiles(certsPath);
                for (int i = 0; i < filePaths.Length; i++)
                {
                    string fp = filePaths[i];
                    string fileName = Path.GetFileName(fp);
                    if (fileName == FILENAME_COMMON_dh1024_pem || fileName == FILENAME_COMMON_ca_crt)
                        File.Copy(fp, saveToDir + "\\" + fileName, true);
                }
            }

            // The exported server.conf is rewritten to refer to files beside it: ca
            // /etc/openvpn/ca.crt becomes ca ca.crt, and client-config-dir becomes the current
            // folder.
            if (File.Exists(saveToDir + "\\" + FILENAME_server_conf))
            {
                string exportServConfFile = saveToDir + "\\" + FILENAME_server_conf;
                string[] arrString = File.ReadAllLines(exportServConfFile);

                for (int i = 0; i < arrString.Length; i++)
                {
                    arrString[i] = arrString[i].Replace("ca /etc/openvpn/", "ca ");
                    arrString[i] = arrString[i].Replace("cert /etc/openvpn/", "cert ");
                    // Two spaces match how server.conf writes its key line.
                    arrString[i] = arrString[i].Replace("key  /etc/openvpn/", "key ");
                    arrString[i] = arrString[i].Replace("dh /etc/openvpn/", "dh ");
                    arrString[i] = arrString[i].Replace("client-config-dir /etc/openvpn", "client-config-dir .");

                }

                File.WriteAllLines(exportServConfFile, arrString);
            }

            // The exported client.conf gets the same rewrite for its ca, cert and key lines.
            if (File.Exists(saveToDir + "\\" + FILENAME_client_conf))
            {
                exportFile = saveToDir + "\\" + FILENAME_client_conf;
                string[] arrString = File.ReadAllLines(exportFile);

                for (int i = 0; i < arrString.Length; i++)
                {
                    arrString[i] = arrString[i].Replace("ca /etc/openvpn/", "ca ");
                    arrString[i] = arrString[i].Replace("cert /etc/openvpn/", "cert ");
                    arrString[i] = arrString[i].Replace("key /etc/openvpn/", "key ");
                }

                File.WriteAllLines(exportFile, arrString);
            }
        }

        /// <summary>
        /// Copies the chosen files by position in the list: index 0 becomes the project's ca.crt, 1
        /// the device certificate, 2 the device key and 3 the project's dh1024.pem; entries past 3
        /// and paths that do not exist are skipped.
        /// </summary>
        public static void ImportCertFiles(List<string> filepaths, string devId, string deviceName, GenericObject vpnClientOrServer)
        {
            string vpnPath = string.Empty;
            string certsPath = DIR_NeteorkDesign_VPNs();
            // The device folder follows from the VPN number; other element types leave the path
            // empty.
            if (vpnClientOrServer.ElementType == ElementType.VPNServer)
            {
                vpnPath = DIR_Device_VPN(devId, ((VPNServer)vpnClientOrServer).VPNNumber);
            }
            else if (vpnClientOrServer.ElementType == ElementType.VPNClient)
            {
                vpnPath = DIR_Device_VPN(devId, ((VPNClient)vpnClientOrServer).VPNNumber);
            }

            if (!Directory.Exists(vpnPath)) Directory.CreateDirectory(vpnPath);
            if (!Directory.Exists(certsPath)) Directory.CreateDirectory(certsPath);

            for (int i = 0; i < filepaths.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        if (File.Exists(filepaths[i]))
                        {
                            // The VPNs folder path already ends with a separator, so the file name
                            // is appended directly; an existing ca.crt is overwritten.
                            File.Copy(filepaths[i], certsPath + FILENAME_COMMON_ca_crt, true);
                        }
                        break;
                    case 1:
                        if (File.Exists(filepaths[i]))
                        {
                            // Stored as deviceName.crt, the form the cert lines of server.conf and
                            // client.conf point to.
                            File.Copy(filepaths[i], vpnPath + "\\" + deviceName + ".crt", true);
                        }
                        break;
                    case 2:
                        if (File.Exists(filepaths[i]))
                        {
                            // Stored as deviceName.key next to the certificate, the form the key
                            // lines of the configs use.
                            File.Copy(filepaths[i], vpnPath + "\\" + deviceName + ".key", true);
                        }
                        break;
                    case 3:
                        if (File.Exists(filepaths[i]))
                        {
                            File.Copy(filepaths[i], certsPath + FILENAME_COMMON_dh1024_pem, true);
                        }
                        break;
                }
            }
        }

        #endregion Create Certificate Files
    }
}
