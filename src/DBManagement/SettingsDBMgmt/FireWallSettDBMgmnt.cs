/*
 * Keeps a device's NAT rules in a text file in the iptables save format, inside the device's
 * firewall settings folder, and rebuilds rule objects from that file. saveNATDetails starts the
 * file with the filter section and the opening lines of the nat section. saveNATTable then appends
 * one rule at a time and moves the closing COMMIT so it stays last. RemoveNATRule and
 * ModifyNATRule find a rule by its exact text, built the same way the write path builds it.
 * loadNATTable reads the rule lines back into NAT elements and turns on IP forwarding on the
 * network object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using System.Collections;
namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    /// <summary>
    /// Instance members act on the device of the DeviceController given to the constructor. The
    /// static members take the device ID from the element key of the object they are passed.
    /// </summary>
    class FireWallSettDBMgmnt
    {
        private static string NAT_RULES = "NATRULES";
        /// <summary>
        /// Appended directly to the folder path, which already ends with a backslash.
        /// </summary>
        public const string FILENAME_NATTable = "NATTable.txt";
        private DeviceController devCntlr;
        public FireWallSettDBMgmnt(DeviceController devClr)
        {
            devCntlr = devClr;
        }
        /// <summary>
        /// Writes a fresh file whatever it held before, because an existing file is deleted first.
        /// The nat section is left without COMMIT, so the first saveNATTable call finds no COMMIT
        /// on the last line and just appends its rule and a COMMIT.
        /// </summary>
        public static void saveNATDetails(GenericObject nattableObj)
        {
            string devID = KeyGenerator.GetDeviceID(nattableObj.Elementkey);
            string fireWallSettingsFolder = DIR_Device_FirewallSettings(devID);
            if (!Directory.Exists(fireWallSettingsFolder))
            {
                Directory.CreateDirectory(fireWallSettingsFolder);
            }
            string NATTableFile = fireWallSettingsFolder + FILENAME_NATTable;
            StreamWriter writer = null;
            if (!File.Exists(NATTableFile))
            {
                writer = File.CreateText(NATTableFile);
            }
            else
            {
                File.Delete(NATTableFile);
                writer = File.CreateText(NATTableFile);
            }
            writer.WriteLine("*filter");
            writer.WriteLine(":INPUT ACCEPT [22624:1894627]");
            writer.WriteLine(":FORWARD ACCEPT [1030:57844]");
            writer.WriteLine(":OUTPUT ACCEPT [845:102292]");
            writer.WriteLine("COMMIT");
            writer.WriteLine("*nat");
            writer.WriteLine(":PREROUTING ACCEPT [13731:811216");
            writer.WriteLine(":POSTROUTING ACCEPT [29:1916]");
            writer.WriteLine(":OUTPUT ACCEPT [22:1544]");
            writer.Close();
        }
        /// <summary>
        /// Appends one rule and a COMMIT to the nat section. Src "Any" gives a PREROUTING DNAT line
        /// built from DstIP and TransDst, and Src "IP" gives a POSTROUTING SNAT line built from
        /// SrcIP and TransSRC; for any other Src value no line is appended. If the file does not
        /// exist yet, it is created holding only rule lines, without the headers that
        /// saveNATDetails writes.
        /// </summary>
        public static void saveNATTable(NATRules natruleObj)
        {
            Parameter srctype = (Parameter)natruleObj.Parameters["Src"];
            Parameter dsttype = (Parameter)natruleObj.Parameters["Dst"];
            Parameter srcIP = (Parameter)natruleObj.Parameters["SrcIP"];
            Parameter destIP = (Parameter)natruleObj.Parameters["DstIP"];
            Parameter trSrc = (Parameter)natruleObj.Parameters["TransSRC"];
            Parameter trDst = (Parameter)natruleObj.Parameters["TransDst"];
            string devID = KeyGenerator.GetDeviceID(natruleObj.Elementkey);
            string fireWallSettingsFolder = DIR_Device_FirewallSettings(devID);
            if (!Directory.Exists(fireWallSettingsFolder))
            {
                Directory.CreateDirectory(fireWallSettingsFolder);
            }
            string NATTableFile = fireWallSettingsFolder + FILENAME_NATTable;
            string[] readData;
            string readText;

            if (File.Exists(NATTableFile))
            {
                readData = File.ReadAllLines(NATTableFile);
                // ReadAllLines drops the final line break, so the last element is the closing
                // COMMIT line itself.
                if (readData.Length != 0)
                {
                    if (readData[readData.Length - 1].Contains("COMMIT"))
                    {
                        // LastIndexOf picks the nat section's COMMIT rather than the one that
                        // closes the filter section, so after the append below the file again ends
                        // with one nat COMMIT. Example: headers, rule A, COMMIT becomes headers,
                        // rule A, rule B, COMMIT.
                        readText = File.ReadAllText(NATTableFile);
                        // The search text ends with the line break that WriteLine gives.
                        readText = readText.Remove(readText.LastIndexOf("COMMIT" + Environment.NewLine), ("COMMIT" + Environment.NewLine).Length);
                        File.WriteAllText(NATTableFile, readText);
                    }
                }
            }
            StreamWriter writer = null;
            if (!File.Exists(NATTableFile))
            {
                writer = File.CreateText(NATTableFile);
            }
            else
            {
                writer = File.AppendText(NATTableFile);
            }

            // The comparisons are exact and case-sensitive, so "any" or "ip" write nothing.
            if (srctype.CellValue == "Any")
            {
                writer.WriteLine("-A PREROUTING -d " + destIP.CellValue + " -j DNAT --to-destination " + trDst.CellValue);
                writer.WriteLine("COMMIT");
            }
            else if (srctype.CellValue == "IP")
            {
                writer.WriteLine("-A POSTROUTING -s " + srcIP.CellValue + " -j SNAT --to-source " + trSrc.CellValue);
                writer.WriteLine("COMMIT");
            }

            writer.Close();

            // Removing COMMIT can leave one blank line; only the first line break of the first
            // doubled pair is dropped, so one blank line is removed per call.
            string fileContent = File.ReadAllText(NATTableFile);
            if (fileContent.Contains(Environment.NewLine + Environment.NewLine))
            {
                fileContent = fileContent.Remove(fileContent.IndexOf(Environment.NewLine + Environment.NewLine), Environment.NewLine.Length);
                File.WriteAllText(NATTableFile, fileContent);
            }
        }

        /// <summary>
        /// The rule's line as saveNATTable writes it. Any value other than "Any" is treated as
        /// SNAT here, unlike saveNATTable, which also requires "IP".
        /// </summary>
        public static string NATRuleLine(NATRules natObj)
        {
            // Each key is read only when used, so only the three keys of the chosen branch are
            // looked up.
            Func<string, string> value = key => ((Parameter)natObj.Parameters[key]).CellValue;
            if (value("Src") == "Any")
                return "-A PREROUTING -d " + value("DstIP") + " -j DNAT --to-destination " + value("TransDst");
            return "-A POSTROUTING -s " + value("SrcIP") + " -j SNAT --to-source " + value("TransSRC");
        }

        /// <summary>
        /// Rebuilds the rule text the same way saveNATTable writes it and removes its first exact
        /// match together with the line break that follows.
        /// </summary>
        public static void RemoveNATRule(NATRules natObj)
        {
            string devID = KeyGenerator.GetDeviceID(natObj.Elementkey);
            string fireWallSettingsFolder = DIR_Device_FirewallSettings(devID);
            // Unlike the save methods, this does not create the folder; when the file is missing,
            // nothing happens.
            string NATTableFile = fireWallSettingsFolder + FILENAME_NATTable;
            string natString = NATRuleLine(natObj);
            if (File.Exists(NATTableFile))
            {
                string readText = File.ReadAllText(NATTableFile);
                if (readText.Contains(natString + Environment.NewLine))
                {
                    // The line and its line break go together; the file is written back even
                    // when no rule matched.
                    readText = readText.Remove(readText.IndexOf(natString), natString.Length + Environment.NewLine.Length);
                }
                File.WriteAllText(NATTableFile, readText);
            }

        }
        /// <summary>
        /// prevEntry must be the old rule line exactly as written, without its line break, for
        /// example the NATRuleLine of the rule before its values changed. The old line is removed
        /// if it is found, and the file is written back either way. saveNATTable then appends the
        /// new line before the closing COMMIT, so the changed rule ends up last in the file.
        /// </summary>
        public static void ModifyNATRule(NATRules natObj, string prevEntry)
        {
            Parameter srctype = (Parameter)natObj.Parameters["Src"];
            Parameter dsttype = (Parameter)natObj.Parameters["Dst"];
            Parameter srcIP = (Parameter)natObj.Parameters["SrcIP"];
            Parameter destIP = (Parameter)natObj.Parameters["DstIP"];
            Parameter trSrc = (Parameter)natObj.Parameters["TransSRC"];
            Parameter trDst = (Parameter)natObj.Parameters["TransDst"];
            string devID = KeyGenerator.GetDeviceID(natObj.Elementkey);
            string fireWallSettingsFolder = DIR_Device_FirewallSettings(devID);
            string NATTableFile = fireWallSettingsFolder + FILENAME_NATTable;
            string natString = string.Empty;
            if (srctype.CellValue == "Any")
            {
                natString = "-A PREROUTING -d " + destIP.CellValue + " -j DNAT --to-destination " + trDst.CellValue;
            }
            else
            {
                natString = "-A POSTROUTING -s " + srcIP.CellValue + " -j SNAT --to-source " + trSrc.CellValue;
            }
            string[] readData = null;
            if (File.Exists(NATTableFile))
            {
                string readText = File.ReadAllText(NATTableFile);
                if (readText.Contains(prevEntry + Environment.NewLine))
                {
                    readText = readText.Remove(readText.IndexOf(prevEntry), prevEntry.Length + Environment.NewLine.Length);
                }
                File.WriteAllText(NATTableFile, readText);
            }
            saveNATTable(natObj);
        }
        /// <summary>
        /// Nothing happens unless the file exists. Only then is IP forwarding set on the network
        /// object, the NAT table loaded, and one NAT element added and saved per rule line, in file
        /// order. Header lines such as ":PREROUTING ACCEPT" lack "-A " and are not collected.
        /// </summary>
        public void loadNATTable()
        {
            string FireWallSettingsFolder = DIR_Device_FirewallSettings(devCntlr.DevID);
            string NATTableFile = FireWallSettingsFolder + FILENAME_NATTable;
            ArrayList natRuleArray = new ArrayList();
            if (File.Exists(NATTableFile))
            {
                string[] readData = File.ReadAllLines(NATTableFile);
                for (int i = 0; i < readData.Length; i++)
                {
                    if (readData[i].Contains("-A PREROUTING") || readData[i].Contains("-A POSTROUTING "))
                    {
                        natRuleArray.Add(readData[i]);
                    }
                }
                // Forwarding is forced on, with CellValue "True" and XML text "1", and the cell is
                // disabled, whether or not any rule lines were found.
                GenericObject obj = devCntlr.ConverterObj.GetNetworkObj();
                ((Parameter)obj.Parameters["ENABLEIPFWD"]).CellValue = "True";
                ((Parameter)obj.Parameters["ENABLEIPFWD"]).XmlInnerText = "1";
                ((Parameter)obj.Parameters["ENABLEIPFWD"]).IsCellEnabled = false;
                List<Parameter> toBeRemovedParams = new List<Parameter>();
                GenericObject natObj = devCntlr.LoadElement(obj, ElementType.NATTable, null, null, 1);
                if (natRuleArray.Count != 0)
                {
                    String natEntry = natRuleArray[0].ToString();
                    int i = 0;
                    // i counts the entries used so far, and natEntry becomes null after the last
                    // one, so the loop runs once per collected line.
                    while (natEntry != null)
                    {
                        i++;
                        NATRules ruleObj = (NATRules)devCntlr.AddElement(obj.Elementkey, ElementType.NAT);
                        Parameter srcType = (Parameter)ruleObj.Parameters["Src"];
                        Parameter destType = (Parameter)ruleObj.Parameters["Dst"];
                        Parameter srcIp = (Parameter)ruleObj.Parameters["SrcIP"];
                        Parameter destIp = (Parameter)ruleObj.Parameters["DstIP"];
                        Parameter transIP = (Parameter)ruleObj.Parameters["TransSRC"];
                        Parameter transDest = (Parameter)ruleObj.Parameters["TransDst"];

                        if (natEntry.Contains("PREROUTING"))
                        {
                            srcType.XmlInnerText = srcType.CellValue = "Any";
                            destType.XmlInnerText = destType.CellValue = "IP";
                            srcIp.XmlInnerText = srcIp.CellValue = "Original";
                            transIP.XmlInnerText = transIP.CellValue = "0.0.0.0";
                            destIp.XmlInnerText = destIp.CellValue = natEntry.Substring(natEntry.IndexOf("-d ") + 3, natEntry.IndexOf("-j") - (natEntry.IndexOf("-d ") + 3)).TrimEnd(' ');
                            transDest.XmlInnerText = transDest.CellValue = natEntry.Substring(natEntry.LastIndexOf(" ") + 1).TrimEnd(' ');
                        }
                        else if (natEntry.Contains("POSTROUTING"))
                        {
                            // Same parsing with "-s ": SrcIP is the text between "-s " and "-j",
                            // and TransSRC is the last token. Src "IP" makes saveNATTable and
                            // NATRuleLine rebuild this as the same SNAT line.
                            srcType.XmlInnerText = srcType.CellValue = "IP";
                            destType.XmlInnerText = destType.CellValue= "Any";
                            destIp.XmlInnerText = destIp.CellValue = "Original";
                            transDest.XmlInnerText = transDest.CellValue = "0.0.0.0";
                            srcIp.XmlInnerText = srcIp.CellValue = natEntry.Substring(natEntry.IndexOf("-s ") + 3, natEntry.IndexOf("-j") - (natEntry.IndexOf("-s ") + 3)).TrimEnd(' ');
                            transIP.XmlInnerText = transIP.CellValue = natEntry.Substring(natEntry.LastIndexOf(" ") + 1).TrimEnd(' ');
                        } 
                        ruleObj.SaveParameters(ruleObj.Parameters, EasyConnect.GlobalData.UpdateType.INSERT);
                        if (i < natRuleArray.Count)
                            natEntry = natRuleArray[i].ToString();
                        else
                            natEntry = null;
                    }
                }
            }
        }
        /// <summary>
        /// The folder path ends with a backslash, so Path.GetDirectoryName only strips that
        /// separator. The FireWallSettings folder itself is then deleted together with everything
        /// in it.
        /// </summary>
        public void RemoveFireWall(GenericObject FireWallObj)
        {
            string fireWallSettingsFolder = DIR_Device_FirewallSettings(devCntlr.DevID);
            string dir = Path.GetDirectoryName(fireWallSettingsFolder);

            // Delete folder.
            if (!String.IsNullOrEmpty(dir) && Directory.Exists(dir))
                Directory.Delete(dir, true);
        }
        /// <summary>
        /// Builds WorkingFolder\Devices\&lt;devID&gt;\Settings\FireWallSettings\, with the text of
        /// ElementType.Devices as the second part. The trailing backslash lets callers append the
        /// file name directly.
        /// </summary>
        public static string DIR_Device_FirewallSettings(String devID)
        {
            ProjectFileController projFileCntrlr = ProjectFileController.Instance();
            String dirDeviceSettings = projFileCntrlr.WorkingFolder + "\\"
                            + Convert.ToString(ElementType.Devices) + "\\"
                            + devID + "\\Settings\\FireWallSettings\\";
            return dirDeviceSettings;
        }

    }
}
