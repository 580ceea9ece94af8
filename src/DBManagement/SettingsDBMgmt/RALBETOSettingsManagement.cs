/*
 * Writes a device's RALBETO serial and modem parameters from a settings object to a text file of
 * "name value" lines, and reads that file back into a parameter table that the device controller
 * turns into a RALBETO settings element. The file uses its own names, such as Host, Remote1 and
 * DataBits, so the writer holds one half of the mapping to the object's keys and each loader holds
 * the other half, and all of them must change together. Every path is built from the shared
 * project working folder and the controller's device ID.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.SettingsObjects;

namespace EasyConnect.DBManagement.SettingsDBMgmt {
    /// <summary>
    /// Keeps a device's RALBETO modem settings as a plain "name value" text file under the project's
    /// per-device settings folder, and rebuilds the settings element from it.
    /// </summary>
    internal class RALBETOSettingsManagement {

        public const string RALBETOSettings = "RALBETOSettings";
        public const string RALBETOFileName = "ralbeto.conf";
        public const string Value = "Value";
        /// <summary>
        /// Object key that the file's Host line maps to, in the writer and in both loaders.
        /// </summary>
        public const string MOBNO = "MOBNO";

        private XmlDocument RALBETOSettDoc;
        private DeviceController deviceCtrlr;

        public string RALBETOSettingsFile {
            get {
                // Resolved on every read from the current working folder and device ID, so it
                // follows any change to either; the path shape is
                // WorkingFolder\Devices\<DevID>\Settings\RALBETOSettings\ralbeto.conf.
                return ProjectFileController.Instance().WorkingFolder + @"\" + Convert.ToString(ElementType.Devices) + @"\" + deviceCtrlr.DevID + @"\" + Convert.ToString(ElementType.Settings) + @"\" + Convert.ToString(ElementType.RALBETOSettings) + @"\" + RALBETOFileName;
            }
        }

        /// <summary>
        /// The controller supplies the device ID for every path, and the parent settings object and
        /// element loading for the loaders. It is dereferenced on each path read, so a null here
        /// fails at the first file call.
        /// </summary>
        public RALBETOSettingsManagement(DeviceController deviceCtrlr) {
            this.deviceCtrlr = deviceCtrlr;
        }

        private void createNewXmlDoc() {
            RALBETOSettDoc = new XmlDocument();
        }

        /// <summary>
        /// Creates the settings folder if it is missing, then writes eleven lines in a fixed order.
        /// File.CreateText replaces any earlier file in full, so no stale lines survive. Each of
        /// the eleven keys is read without a check, so the object must carry all of them.
        /// </summary>
        public void CreateRALBETOFile(GenericObject RALBETOSettObj) {
            string path = Path.GetDirectoryName(RALBETOSettingsFile);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            Parameter port = (Parameter)RALBETOSettObj.Parameters["Port"];
            Parameter mobile = (Parameter)RALBETOSettObj.Parameters[MOBNO];
            Parameter db = (Parameter)RALBETOSettObj.Parameters["DB"];
            Parameter sb = (Parameter)RALBETOSettObj.Parameters["SB"];
            Parameter adm1 = (Parameter)RALBETOSettObj.Parameters["ADMIN1MOBNO"];
            Parameter adm2 = (Parameter)RALBETOSettObj.Parameters["ADMIN2MOBNO"];
            Parameter parity = (Parameter)RALBETOSettObj.Parameters["Parity"];
            Parameter baud = (Parameter)RALBETOSettObj.Parameters["BAUD"];
            Parameter pollInterval = (Parameter)RALBETOSettObj.Parameters["Pollinterval"];
            Parameter pwr = (Parameter)RALBETOSettObj.Parameters["Pwrrestore"];
            Parameter ralbetoCheck = (Parameter)RALBETOSettObj.Parameters["RALBETOCheckInterval"];

            // Same full path as RALBETOSettingsFile, under the folder ensured above.
            string sfile = path + @"\" + RALBETOFileName;
            StreamWriter sw = File.CreateText(sfile);
            try {
                // Each line is "name value". The loader splits on the first space, so a value may
                // contain spaces but a name must not.
                sw.WriteLine("Port " + port.XmlInnerText);
                sw.WriteLine("BaudRate " + baud.XmlInnerText);
                sw.WriteLine("DataBits " + db.XmlInnerText);
                sw.WriteLine("StopBits " + sb.XmlInnerText);
                sw.WriteLine("Parity " + parity.XmlInnerText);
                sw.WriteLine("Host " + mobile.XmlInnerText);
                sw.WriteLine("Remote1 " + adm1.XmlInnerText);
                sw.WriteLine("Remote2 " + adm2.XmlInnerText);
                sw.WriteLine("Pollinterval " + pollInterval.XmlInnerText);
                sw.WriteLine("Pwrrestore " + pwr.XmlInnerText);
                sw.WriteLine("RALBETOCheckInterval " + ralbetoCheck.XmlInnerText);
                sw.Close();
            }
            catch (Exception ex) {
                // The writer is closed so the file handle is released, and the error is rethrown
                // as a plain Exception carrying only the original message, so callers cannot catch
                // it by its original type.
                sw.Close();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns silently when no file exists, leaving no element loaded.
        /// </summary>
        public void LoadRALBETOSettings() {

            string sfile = RALBETOSettingsFile;
            if (!File.Exists(sfile))
                return;

            string fileName = RALBETOSettingsFile;
            // All lines are collected before parsing starts, so the file is closed before the
            // controller builds the element.
            StreamReader sr = new StreamReader(fileName);
            string line = string.Empty;
            ArrayList listOfLines = new ArrayList();
            while (line != null) {
                line = sr.ReadLine();
                if (line != null)
                    listOfLines.Add(line);
            }
            sr.Close();

            Hashtable paramList = new Hashtable();
            // The device's settings object is the parent passed to LoadElement for the new
            // element.
            GenericObject objDesc = deviceCtrlr.ConverterObj.GetSettingsObj();
            for (int i = 0; i < listOfLines.Count; i++) {
                // A line with no space makes IndexOf return -1, and Substring then throws. An
                // empty line fails the same way.
                string parName = ((string)listOfLines[i]).Substring(0, ((string)listOfLines[i]).IndexOf(' '));
                // Everything after the first space becomes the value. For example, "Port COM1"
                // gives IndexOf 4, the name "Port" and the value "COM1". A value that contains
                // spaces keeps them.
                string parValue = ((string)listOfLines[i]).Substring(((string)listOfLines[i]).IndexOf(' ') + 1);
                Parameter par = new Parameter();
                
                // Names are matched with Contains, not equality, and the first branch that matches
                // wins. A name that merely contains one of these words takes that word's key, and
                // a name that matches none leaves Key at whatever a new Parameter holds.
                if (parName.Contains("DataBits")) {
                    par.Key = "DB";
                }
                else if (parName.Contains("StopBits")) {
                    par.Key = "SB";
                }
                else if (parName.Contains("Port")) {
                    par.Key = "Port";
                }
                else if (parName.Contains("BaudRate")) {
                    par.Key = "BAUD";
                }
                else if (parName.Contains("Parity")) {
                    par.Key = "Parity";
                }
                else if (parName.Contains("Host")) {
                    par.Key = MOBNO;
                }
                else if (parName.Contains("Remote1")) {
                    par.Key = "ADMIN1MOBNO";
                }
                else if (parName.Contains("Remote2")) {
                    par.Key = "ADMIN2MOBNO";
                }
                else if (parName.Contains("Pollinterval")) {
                    par.Key = "Pollinterval";
                }
                else if (parName.Contains("Pwrrestore")) {
                    par.Key = "Pwrrestore";
                }
                else if (parName.Contains("RALBETOCheckInterval")) {
                    par.Key = "RALBETOCheckInterval";
                }
                par.XmlInnerText = parValue;
                // If a key appears twice, the first line wins and later ones are dropped.
                if (!paramList.ContainsKey(par.Key))
                    paramList.Add(par.Key, par);
            }
            // Builds the RALBETO settings element from the parsed parameters. The returned object is
            // not used further here.
            RALBETOSettings ralbetoObj = (RALBETOSettings)deviceCtrlr.LoadElement(objDesc, ElementType.RALBETOSettings, null, paramList, 0u);
        }

        /// <summary>
        /// Same parse as LoadRALBETOSettings. After loading, it also registers the element with the
        /// device controller, which the plain load does not do.
        /// </summary>
        public void LoadRALBETOSettingsOnRevision() {
            string sfile = RALBETOSettingsFile;
            if (!File.Exists(sfile))
                return;

            string fileName = RALBETOSettingsFile;
            StreamReader sr = new StreamReader(fileName);
            string line = string.Empty;
            ArrayList listOfLines = new ArrayList();
            while (line != null) {
                line = sr.ReadLine();
                if (line != null)
                    listOfLines.Add(line);
            }
            sr.Close();

            Hashtable paramList = new Hashtable();
            GenericObject objDesc = deviceCtrlr.ConverterObj.GetSettingsObj();
            for (int i = 0; i < listOfLines.Count; i++) {
                // Line parsing and name mapping match LoadRALBETOSettings exactly. A change to one
                // must be made to the other and to the writer.
                string parName = ((string)listOfLines[i]).Substring(0, ((string)listOfLines[i]).IndexOf(' '));
                string parValue = ((string)listOfLines[i]).Substring(((string)listOfLines[i]).IndexOf(' ') + 1);
                Parameter par = new Parameter();

                if (parName.Contains("DataBits")) {
                    par.Key = "DB";
                }
                else if (parName.Contains("StopBits")) {
                    par.Key = "SB";
                }
                else if (parName.Contains("Port")) {
                    par.Key = "Port";
                }
                else if (parName.Contains("BaudRate")) {
                    par.Key = "BAUD";
                }
                else if (parName.Contains("Parity")) {
                    par.Key = "Parity";
                }
                else if (parName.Contains("Host")) {
                    par.Key = MOBNO;
                }
                else if (parName.Contains("Remote1")) {
                    par.Key = "ADMIN1MOBNO";
                }
                else if (parName.Contains("Remote2")) {
                    par.Key = "ADMIN2MOBNO";
                }
                else if (parName.Contains("Pollinterval")) {
                    par.Key = "Pollinterval";
                }
                else if (parName.Contains("Pwrrestore")) {
                    par.Key = "Pwrrestore";
                }
                else if (parName.Contains("RALBETOCheckInterval")) {
                    par.Key = "RALBETOCheckInterval";
                }
                par.XmlInnerText = parValue;
                if (!paramList.ContainsKey(par.Key))
                    paramList.Add(par.Key, par);
            }
            RALBETOSettings ralbetoObj = (RALBETOSettings)deviceCtrlr.LoadElement(objDesc, ElementType.RALBETOSettings, null, paramList, 0u);
            // Registers the new element under the settings object's key, with the RALBETO element
            // type.
            deviceCtrlr.AddElement(objDesc.Elementkey, ElementType.RALBETOSettings);
        }

        public void RemoveRALBETOSettings(GenericObject smssettings) {
            string path = Path.GetDirectoryName(RALBETOSettingsFile);
            // Deletes the whole RALBETOSettings folder recursively, along with anything else stored in
            // it. The argument is not used.
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path)) {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Returns the same folder as RALBETOSettingsFile, with a trailing backslash, for any device
        /// ID, without needing an instance.
        /// </summary>
        public static string DIR_RALBETO_Settings(string devID) {
            ProjectFileController projFileObj = ProjectFileController.Instance();
            // Built the same way as the property, but from the given ID and ending at the folder
            // with a separator, so callers can append a file name directly.
            string resourceDir = projFileObj.WorkingFolder + @"\" + Convert.ToString(ElementType.Devices) + @"\" + devID + @"\" + Convert.ToString(ElementType.Settings) + @"\" + Convert.ToString(ElementType.RALBETOSettings) + @"\";
            return resourceDir;
        }
        
    }

}
