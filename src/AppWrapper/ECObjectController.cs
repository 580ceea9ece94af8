using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.DBManagement.ProtocolDBManagement;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;
using EasyConnect.Communication.DCCP;

namespace EasyConnect.AppWrapper
{
    /*
     * This is the client class responsible for accessing EasyConnect object classes. 
     */
    public class ECObjectController
    {
        private ConfigurationController configCtrl;
        private ProtocolDBController customDBCtrlr;
        
        public ECObjectController()
        {
            configCtrl = ConfigurationController.Instance();
            customDBCtrlr = ProtocolDBController.Instance();
        }

        /**************
         * -
         * - Gets Channel object based on element key and protocol name
         */
        public Channel getChannel(string elementKey, string protocolName)
        {
            Channel chanObj = null;
            if(!string.IsNullOrEmpty(elementKey))
            {
                string devID = KeyGenerator.GetDeviceID(elementKey);
                Converter convObj = configCtrl.GetConverterObj(devID);
                if(convObj != null)
                {
                    List<Channel> chList = convObj.GetAllChannels();
                    foreach (Channel ch in chList)
                    {
                        // The protocol name is resolved on every iteration, and the first channel
                        // with a matching type wins. The result is null when the key is empty, the
                        // converter is missing or nothing matches.
                        if (ch.ProtocolType == ProtocolList.getProtocol(protocolName))
                        {
                            chanObj = ch;
                            break;
                        }
                    }
                }
            }
            return chanObj;
        }

        /* This function retrives number of child elments count of ProtocolConfiguration object.
         */
        public int getProtConfigChildCount(string elementKey)
        {
            int count = 0;
            if (!string.IsNullOrEmpty(elementKey))
            {
                string devID = KeyGenerator.GetDeviceID(elementKey);
                Converter convObj = configCtrl.GetConverterObj(devID);
                // This line has no null check on convObj, unlike getChannel. Only the first
                // ProtocolConfiguration child is counted.
                foreach (GenericObject obj in convObj.ChildList)
                {
                    if (obj.ElementType == ElementType.ProtocolConfiguration)
                    {
                        count = obj.ChildList.Count;
                        break;
                    }
                }
            }
            return count;
        }

        /* This function checks whether TCP is selected as physical layer for HSB protocol. 
         */
        public bool isHSBTCPLinkConfigured(string elementKey)
        {
            Channel chan = getChannel(elementKey, "HSB_Master");
            if (chan == null)
                return false;
            else
            {
                // The HSB channel is assumed to always have a "PHY" parameter. The comparison with
                // "TCP" is case-sensitive.
                Parameter phyPara=(Parameter)chan.Parameters["PHY"];
                if (phyPara.XmlInnerText == "TCP")
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /**************
         * -
         * - Gets Generic object based on the element key  
         */
        public static GenericObject getGenericObject(string elementKey)
        {
            // The lookup is chained with no null checks, so an unknown device ID makes GetObject
            // run on a null controller.
            return ConfigurationController.Instance().GetDeviceController(KeyGenerator.GetDeviceID(elementKey)).GetObject(elementKey);
        }
        
        /**************
         * -
         * - Gets the list of custom protocol names with their GUIDs
         */
        public Dictionary<string, string> getCustomProtocolList()
        {
            Dictionary<string, Hashtable> tmpList = customDBCtrlr.getProtocolList(string.Empty);
            Dictionary<string, string> finalList = new Dictionary<string, string>();
            foreach (KeyValuePair<string,Hashtable> tmpDic in tmpList)
            {
                // Dictionary.Add throws if two custom protocols share a ProtocolName, so names
                // must be unique.
                finalList.Add(tmpDic.Value["ProtocolName"].ToString(), tmpDic.Value["GUID"].ToString());
            }
            return finalList;
        }

        /*
         *  Returns the model display name based on device selected. This is used to show 
         *  display name of converter type.
         */
        public string getModelDisplayName(string elementKey)
        {
            string displayName = string.Empty;
            if (!string.IsNullOrEmpty(elementKey))
            {
                Converter convObj = configCtrl.GetConverterObj(KeyGenerator.GetDeviceID(elementKey));
                // convObj is used here without a null check.
                displayName = modelVariantMap.getLatestConvName(Convert.ToString(convObj.converterType));
            }
            return displayName;
        }
        
        /*
        *  Returns the model type based on device selected
        */
        public string getConverterType(string elementKey)
        {
            string convType=string.Empty;
            if (!string.IsNullOrEmpty(elementKey))
            {
                Converter convObj = configCtrl.GetConverterObj(KeyGenerator.GetDeviceID(elementKey));
                // A missing converter yields an empty string, not an exception.
                if(convObj!=null)
                    return convObj.converterType.ToString();
            }
            return convType;
        }

       /*
        *  Returns the ip address configured in LAN Interface object.
        */
        public string getLANIP(string elementKey)
        {
            string deviceIP=string.Empty;
            if (!string.IsNullOrEmpty(elementKey))
            {
                string devID = KeyGenerator.GetDeviceID(elementKey);
                Converter convObj = configCtrl.GetConverterObj(devID);
                // An unknown device ID throws at this point. An empty key returns an empty string.
                deviceIP = convObj.GetLANIP();
            }
            return deviceIP;
        }

        /* Returns the VPN IP configured in VPN Interface object.
         */
        public string getVPNIP(string elementKey)
        {
            string vpnIP=string.Empty;
            if (!string.IsNullOrEmpty(elementKey))
            {
                string devID = KeyGenerator.GetDeviceID(elementKey);
                Converter convObj = configCtrl.GetConverterObj(devID);
                vpnIP = convObj.GetVPNIP();
            }
            return vpnIP;
        }

        /* Returns valid Webserver HMI files as List<string>
         * webserverObj is Webserver GenericObject used to get HMI file location from Webserver object
         */
        public static List<string> getValidHMIFiles(string devID, GenericObject webserverObj)
        {
            // webserverObj must be a Webserver, or this cast throws InvalidCastException.
            return ConfigurationController.Instance().GetValidHMIFiles(devID, (Webserver)webserverObj);
        }

        /* Returns Webserver HMI files from publised directory
         * webserverObj is Webserver GenericObject used to get HMI file location from Webserver object
         */
        public static List<string> getWebHMIFiles(string devID, GenericObject webserverObj)
        {
            return ConfigurationController.Instance().GetWebHMIFiles(devID, (Webserver)webserverObj);
        }

        /* Saves the current configuration to file */
        public void saveConfiguration(string filename)
        {
            ConfigurationController.Instance().SaveConfiguration(filename);
        }

        /* Opens a existing configuration file */
        public void openConfiguration(string filename)
        {
            ConfigurationController.Instance().OpenConfiguration(filename);
        }

        /* saves teaming interface attribute */
        private static void saveTeamingInterface(TeamingInterface intObj, DCCPCommnDefinitions.ReduntantIPInf teamingInfo)
        {
            List<Parameter> updatedParaList;
            ASCIIEncoding enc = new ASCIIEncoding();

            Parameter nameParameter = (Parameter)intObj.Parameters["Name"];
            Parameter ipParameter = (Parameter)intObj.Parameters["Ip"];
            Parameter netMaskParameter = (Parameter)intObj.Parameters["Subnet"];
            Parameter gateParameter = (Parameter)intObj.Parameters["Gateway"];
            Parameter slaveInterfacesParameter = (Parameter)intObj.Parameters["SlaveInterfaces"];
            Parameter defaultParameter = (Parameter)intObj.Parameters["Default"];

            string ethName = string.Empty;

            // Each device byte field is ASCII text ending at the first NUL byte. A field with no
            // NUL makes Substring(0, -1) throw.
            ethName = enc.GetString(teamingInfo.IfName);
            ethName = ethName.Substring(0, ethName.IndexOf('\0'));
            intObj.ModifyParameter(nameParameter, ethName, out updatedParaList, UpdateType.MODIFY);

            ethName = enc.GetString(teamingInfo.BondIp);
            ethName = ethName.Substring(0, ethName.IndexOf('\0'));
            intObj.ModifyParameter(ipParameter, ethName, out updatedParaList, UpdateType.MODIFY);

            ethName = enc.GetString(teamingInfo.Net);
            ethName = ethName.Substring(0, ethName.IndexOf('\0'));
            intObj.ModifyParameter(netMaskParameter, ethName, out updatedParaList, UpdateType.MODIFY);

            ethName = enc.GetString(teamingInfo.Gate);
            ethName = ethName.Substring(0, ethName.IndexOf('\0'));
            intObj.ModifyParameter(gateParameter, ethName, out updatedParaList, UpdateType.MODIFY);

            // isDefault is stored as the decimal text of its first byte, for example "1", not as a
            // boolean word.
            ethName = teamingInfo.isDefault[0].ToString();
            intObj.ModifyParameter(defaultParameter, ethName, out updatedParaList, UpdateType.MODIFY);

            intObj.ModifyParameter(slaveInterfacesParameter, TeamingInterface.getSlaveInterfaces(teamingInfo.Slaves), out updatedParaList, UpdateType.MODIFY);
        }

        /* Saves the LANSettings file information to current device objects 
         *-dstLanSettings is list of path for LANSettings files
         *-teamList is teaming information read from device
         * */
        public static void uploadLanSettings(string elementKey, int ethCount, string[] dstLanSettings, List<DCCPCommnDefinitions.ReduntantIPInf> teamList)
        {
            if (!string.IsNullOrEmpty(elementKey))
            {
                string deviceId = KeyGenerator.GetDeviceID(elementKey);

                Converter convObj = ConfigurationController.Instance().GetConverterObj(deviceId);
                DeviceController devController = ConfigurationController.Instance().GetDeviceController(deviceId);

                // Eport holds the number of Ethernet ports. The SYNC4000 branch writes ethCount
                // into it before the interfaces are rebuilt.
                Parameter ethParameter = (Parameter)devController.ConverterObj.Parameters["Eport"];
                GenericObject lanSettingsObj = convObj.GetLanSettingsObj();
                ObjectController objCtrl = ObjectController.Instance();

                // This is for sync4000 series
                if (convObj.converterType == ConverterList.SYNC4000CCG || convObj.converterType == ConverterList.SYNC4000PDC || convObj.converterType == ConverterList.SYNC4021M2MGateway || convObj.converterType == ConverterList.SYNC4000Cloud)
                {
                    List<Parameter> updatedParaList = new List<Parameter>();
                    ConfigurationController.Instance().ModifyParameter(convObj.Elementkey, ethParameter, ethCount.ToString(), out updatedParaList, UpdateType.MODIFY);
                    devController.SaveElement(devController.ConverterObj.Parent, lanSettingsObj, true);

                    // The ChildList is cleared after SaveElement, so the saved element still holds
                    // the old interfaces and the new ones are added afterwards.
                    lanSettingsObj.ChildList.Clear();

                    // SYNC4000 interfaces are named lan0, lan1 and so on by position, whatever the
                    // file names are. With ethCount 3 they become lan0, lan1 and lan2.
                    for (int i = 0; i < ethCount; i++)
                    {
                        /* The LAN Interface is created here and updated later from the file content. */
                        GenericObject tmpInterObj = objCtrl.CreateLanInterface(lanSettingsObj, "lan" + i);
                        devController.getHTObjects().Add(tmpInterObj.Elementkey, tmpInterObj);
                    }
                }

                //This is for sync3000s12 and 261 devices
                if (convObj.converterType == ConverterList.SYNC3000S12R6 ||
                    convObj.converterType == ConverterList.SYNC3000S12R4F1 ||
                    convObj.converterType == ConverterList.SYNC3000S12R2F2 ||
                    convObj.converterType == ConverterList.SYNC3000S12R4 ||
                    convObj.converterType == ConverterList.SYNC3000S12R2 ||
                    convObj.converterType == ConverterList.SYNC3000S12R6PDC ||
                    convObj.converterType == ConverterList.SYNC3000S12R6M2MGateway ||
                    convObj.converterType == ConverterList.SYNC261)
                {
                    // Teaming, HSR and PRP children are gathered first and removed in a second
                    // pass, because removing from ChildList inside the index loop would skip the
                    // next element.
                    List<GenericObject> redundancyInstrList = new List<GenericObject>();
                    for (int i = 0; i < lanSettingsObj.ChildList.Count; i++)
                    {
                        if (lanSettingsObj.ChildList[i].ElementType == ElementType.Teaming || 
                            lanSettingsObj.ChildList[i].ElementType == ElementType.HSRInterface || 
                            lanSettingsObj.ChildList[i].ElementType == ElementType.PRPInterface)
                            redundancyInstrList.Add(lanSettingsObj.ChildList[i]);
                    }
                    foreach (GenericObject obj in redundancyInstrList)
                    {
                        lanSettingsObj.ChildList.Remove(obj);
                    }

                    // This Clear also removes every interface left after the redundancy pass, so
                    // ChildList is empty before the new objects are added.
                    lanSettingsObj.ChildList.Clear();  /* Clears the lan objects loaded from database*/
                    for (int i = 0; i < ethCount; i++)
                    {
                        // the name is the lan settings file name without extension
                        GenericObject tmpInterObj = objCtrl.CreateLanInterface(lanSettingsObj, Path.GetFileNameWithoutExtension( dstLanSettings[i]));
                        devController.getHTObjects().Add(tmpInterObj.Elementkey, tmpInterObj);
                    }

                    /* Adding Teaming Objects as per Device Configuration */
                    for (int i = 0; i < teamList.Count; i++)
                    {
                        ASCIIEncoding enc = new ASCIIEncoding();
                        string ethName = string.Empty;

                        ethName = enc.GetString(teamList[i].IfName);
                        // IfName must contain a NUL byte. If it has none, IndexOf returns -1 and
                        // Substring throws.
                        ethName = ethName.Substring(0, ethName.IndexOf('\0'));
                        TeamingInterface intObj = (TeamingInterface)devController.CreatebondInterface(lanSettingsObj, ethName);

                        saveTeamingInterface(intObj, teamList[i]);
                    }
                }

                /* This is common for all devices. */
                int index = 0;
                // Devices outside both model groups keep the children already loaded, so this loop
                // reads files for whatever interfaces exist.
                foreach (GenericObject obj in lanSettingsObj.ChildList)
                {
                    List<Parameter> updatedParaList = new List<Parameter>();
                    //-Only one lan file
                    if (ethCount == 1)
                    {
                        if (File.Exists(dstLanSettings[0]))
                        {
                            string[] lines = File.ReadAllLines(dstLanSettings[0]);
                            //-Assuming it reads one line
                            string lineText = lines[0];
                            //-Split all the commands as a list of string
                            string[] words = lineText.Split('\0');
                            // rarr holds 4 slots. A fifth non-empty field makes rarr[t3] throw
                            // IndexOutOfRangeException. Slot 0 is ignored, and slots 1 to 3 are
                            // used as IP, subnet and gateway.
                            string[] rarr = new string[4];
                            for (int t1 = 0, t3 = 0; t1 < words.Length; t1++)
                            {
                                if (words[t1] != "")
                                {
                                    rarr[t3] = words[t1];
                                    rarr[t3] = System.Text.RegularExpressions.Regex.Replace(rarr[t3], "[^.0-9]", "");
                                    t3++;
                                }
                            }
                            //-Change the Ip Address Value
                            Parameter ipParameter = (Parameter)obj.Parameters["Ip"];
                            ConfigurationController.Instance().ModifyParameter(obj.Elementkey, ipParameter, rarr[1], out updatedParaList, UpdateType.LOAD);
                            //-Change the Ip Subnet Value
                            ipParameter = (Parameter)obj.Parameters["Subnet"];
                            ConfigurationController.Instance().ModifyParameter(obj.Elementkey, ipParameter, rarr[2], out updatedParaList, UpdateType.LOAD);
                            //-Change the gateway Value
                            ipParameter = (Parameter)obj.Parameters["Gateway"];
                            ConfigurationController.Instance().ModifyParameter(obj.Elementkey, ipParameter, rarr[3], out updatedParaList, UpdateType.LOAD);
                        }
                    }
                    else
                    {
                        //-Multiple lan files
                        if (File.Exists(dstLanSettings[index]))
                        {
                            //-Read the lanSettings file and take the ip , Netmask , and Gateway values
                            string[] lines = File.ReadAllLines(dstLanSettings[index]);
                            //Assuming it reads one line
                            string lineText = lines[0];
                            //-Split all the commands as a list of string
                            List<string> lineCmds = new List<string>(lineText.Split('\0'));
                            // The line holds name, IP, subnet and gateway, each in its own place. A
                            // field that is empty after cleaning, or after the first and not a valid
                            // IP address, is left empty in its place, so the fields after it keep theirs.
                            for (int reduceListCount = lineCmds.Count - 1; reduceListCount >= 0; reduceListCount--)
                            {
                                var wordStr = lineCmds[reduceListCount];
                                if (string.IsNullOrEmpty(wordStr))
                                    lineCmds[reduceListCount] = string.Empty;
                                else
                                {
                                    wordStr = System.Text.RegularExpressions.Regex.Replace(lineCmds[reduceListCount], "[^.a-zA-Z0-9]", "");
                                    if (string.IsNullOrEmpty(wordStr))
                                        lineCmds[reduceListCount] = string.Empty;
                                    else
                                    {
                                        lineCmds[reduceListCount] = wordStr;
                                        if (reduceListCount != 0 && !GeneralValidation.isValidIPAddress(wordStr))
                                        {
                                            lineCmds[reduceListCount] = string.Empty;
                                        }
                                    }
                                }
                            }
                            //-Change the Ip Address Value
                            Parameter ipParameter = (Parameter)obj.Parameters["Ip"];
                            // A line with fewer than four fields makes these indexes throw.
                            ConfigurationController.Instance().ModifyParameter(obj.Elementkey, ipParameter, lineCmds[1].ToString(), out updatedParaList, UpdateType.LOAD);
                            //-Change the Ip Subnet Value
                            ipParameter = (Parameter)obj.Parameters["Subnet"];
                            ConfigurationController.Instance().ModifyParameter(obj.Elementkey, ipParameter, lineCmds[2], out updatedParaList, UpdateType.LOAD);
                            //-Change the gateway Value
                            ipParameter = (Parameter)obj.Parameters["Gateway"];
                            ConfigurationController.Instance().ModifyParameter(obj.Elementkey, ipParameter, lineCmds[3], out updatedParaList, UpdateType.LOAD);
                            // index only advances when a file exists. A missing file leaves later
                            // interfaces reading the earlier file name, so file i is not always
                            // matched to child i.
                            index++;
                            // The loop stops after ethCount files, so bond interfaces at the end
                            // of ChildList are never read from a file.
                            if (index >= ethCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
