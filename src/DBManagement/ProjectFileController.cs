/*
 * Manages the unpacked working copy of a project. This is a numbered folder under the machine-wide
 * application-data area that holds Project.xml and per-device subfolders, packed into and unpacked
 * from an encrypted cabinet file through CabLib. NewConfiguration or OpenConfiguration must run
 * first, because they set the working folder and the in-memory project document that
 * SaveConfiguration and the path helpers rely on. Saving writes Project.xml, compresses the whole
 * folder into the chosen file and, when a setting is on, also stores it in the database. The
 * remaining methods build device, protocol, HMI and settings paths under the working folder, and
 * create or delete them.
 */
using CabLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.Configuration;
using EasyConnect.FileVersioning;
using EasyConnect.GlobalData;
using System.Linq;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.DBManagement.DBMgmt;
using EasyConnect.Properties;
using EasyConnect.UserManagement;

namespace EasyConnect.DBManagement
{
    public class ProjectFileController
    {
        /// <summary>
        /// The same key is set for compression in compressSolution and for extraction in
        /// extractProject, so a saved file reopens only when both use this value.
        /// </summary>
        const string ENCRYPTIONKEY = "<ENCRYPTION_KEY>";


        private const string projectXml = "Project.xml";
        /// <summary>
        /// Lies under CommonApplicationData, so numbered project folders are shared by every user
        /// on the machine.
        /// </summary>
        private readonly string WorkingProjectPath = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"\Kalkitech\EasyConnect\Projects");

        private ConfigurationController configCtlr;
        private XmlDocument projectDoc;
        /// <summary>
        /// Stays empty until NewConfiguration or OpenConfiguration assigns it; every path helper
        /// below is built from it.
        /// </summary>
        private string workingFolder;
        private static ProjectFileController instance;
        public string WorkingFolder
        {
            get
            {
                return workingFolder;
            }
        }

        /// <summary>
        /// Created lazily on first use. The private constructor makes this method the only way to
        /// get an instance.
        /// </summary>
        public static ProjectFileController Instance()
        {
            if (instance == null)
            {
                instance = new ProjectFileController();
                instance.configCtlr = ConfigurationController.Instance();
            }
            return instance;
        }
        private ProjectFileController()
        {           
        }

        /// <summary>
        /// Builds an in-memory project document: a root element named after
        /// ElementType.Configuration that carries a Version attribute, with child elements Devices,
        /// NetworkDesign and HMIDesign, each matched by a directory. Project.xml is not written to
        /// disk until SaveConfiguration.
        /// </summary>
        public void NewConfiguration()
        {
            projectDoc = new XmlDocument();

            workingFolder = GetNewWorkingFolder();
            Directory.CreateDirectory(workingFolder);

            string parameter = Convert.ToString(GlobalData.ElementType.Configuration);
            XmlElement versionNode = projectDoc.CreateElement(parameter);
            versionNode.SetAttribute("Version", "EasyConnect_V5.1.0");
            projectDoc.AppendChild(versionNode);


            string devicesDir = Convert.ToString(GlobalData.ElementType.Devices);
            Directory.CreateDirectory(workingFolder + @"\" + devicesDir);
            XmlElement deviceElem = projectDoc.CreateElement(devicesDir);
            versionNode.AppendChild(deviceElem);

            string networkDesignDir = Convert.ToString(GlobalData.ElementType.NetworkDesign);
            Directory.CreateDirectory(workingFolder + @"\" + networkDesignDir);
            XmlElement netowrkDesignElem = projectDoc.CreateElement(networkDesignDir);
            versionNode.AppendChild(netowrkDesignElem);

            string hmiDesignDir = Convert.ToString(GlobalData.ElementType.HMIDesign);
            // Any existing HMIDesign folder is deleted with its contents, so the folder always
            // starts empty.
            if (Directory.Exists(workingFolder + @"\" + hmiDesignDir))
                Directory.Delete(workingFolder + @"\" + hmiDesignDir, true);
            Directory.CreateDirectory(workingFolder + @"\" + hmiDesignDir);

            XmlElement hmiDesignElem = projectDoc.CreateElement(hmiDesignDir);
            versionNode.AppendChild(hmiDesignElem);
        }
        /// <summary>
        /// Replaces the document and deletes the current working folder. A failed delete, such as
        /// one caused by a locked file, is ignored and leaves the folder in place, and
        /// workingFolder keeps its old value.
        /// </summary>
        public void Reset()
        {
            projectDoc = new XmlDocument();
            if (!string.IsNullOrEmpty(workingFolder) && Directory.Exists(workingFolder))
            {
                try
                {
                    Directory.Delete(workingFolder, true);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Probes Project#1, Project#2 and so on, and returns the first path that does not exist,
        /// without creating it. If #1 and #2 exist, it returns ...\Project#3. If every probed path
        /// exists, the last one probed is returned.
        /// </summary>
        public string GetNewWorkingFolder()
        {
            string workingFolder = string.Empty;
            for (int i = 1; i < int.MaxValue; i++)
            {
                workingFolder = WorkingProjectPath + @"\Project#" + i;
                if (!Directory.Exists(workingFolder))
                {
                    return workingFolder;
                }
            }
            return workingFolder;
        }

        /// <summary>
        /// Requires a document with a root element, which NewConfiguration or OpenConfiguration
        /// provides. The Name attribute comes from the target file name, so "C:\cfg\Plant.ecf"
        /// gives "Plant". Project.xml is saved before compression so that the archive contains it.
        /// Every exception, including the read-only message from compressSolution, surfaces as the
        /// same generic message.
        /// </summary>
        public void SaveConfiguration(string configurationFile)
        {
            try
            {
                string name = Path.GetFileNameWithoutExtension(configurationFile);
                XmlElement elem = projectDoc.DocumentElement;
                elem.SetAttribute("Name", name);
                if (!Directory.Exists(workingFolder))
                {
                    Directory.CreateDirectory(workingFolder);
                }
                projectDoc.Save(workingFolder + @"\" + projectXml);
                compressSolution(configurationFile);
                // The database copy is made only when the sync setting is on, and only after the
                // file has been written.
                if (Properties.Settings.Default.IsConndFrmSync5k)
                {
                    DBMgmtController.SaveConfigToDB(configurationFile, name);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("File has been moved or path not found");
            }
        }

        /// <summary>
        /// Reset deletes the previous working copy, and a fresh numbered folder is chosen.
        /// extractProject then deletes that folder again and lets CabLib extract into the path.
        /// </summary>
        public void OpenConfiguration(string configurationFile)
        {
            Reset();
            projectDoc = new XmlDocument();
            workingFolder = GetNewWorkingFolder();
            Directory.CreateDirectory(workingFolder);
            extractProject(configurationFile, workingFolder);
            // The application log folder and HMIProcess.db that came out of the archive are
            // deleted, so the opened working copy never keeps them.
            string path = ProjectFileController.Instance().WorkingFolder + @"\" + Convert.ToString(ElementType.Devices)+ @"\ApplicationLog";
            if (Directory.Exists(path))
                {
                Directory.Delete(path, true);
                }
                string path1 = WorkingFolder + "\\" + ElementType.HMIDesign + "\\" + "HMIProcess.db";
            if (File.Exists(path1))
            {
                File.Delete(path1);
            }
            // Project.xml must be present in the extracted folder; otherwise Load throws and the
            // document stays empty.
            projectDoc.Load(workingFolder + @"\" + projectXml);
        }
        /// <summary>
        /// Returns device ID to config-file path for each device folder that has
        /// ProtocolConfiguration\&lt;id&gt;.xml. The entries are added in the order of each file's
        /// GENERAL/Name text under AscendingComparer. For example, Device#1 named "Relay" and
        /// Device#2 named "Meter" are added as Device#2 first. Two devices with the same name make
        /// SortedDictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> GetAllDeviceConfigFiles()
        {
            SortedDictionary<string, string[]> dicDevices = new SortedDictionary<string, string[]>(new AscendingComparer<string>());
            Dictionary<string, string> devicesCfgFiles = new Dictionary<string, string>();
            string devicesDir = workingFolder + @"\" + GlobalData.ElementType.Devices;
            if (Directory.Exists(devicesDir))
            {
                foreach (string directory in Directory.EnumerateDirectories(devicesDir))
                {
                    string deviceId = Path.GetFileName(directory);
                    string fileName = directory + @"\" + GlobalData.ElementType.ProtocolConfiguration + @"\" + deviceId + ".xml";
                    if (File.Exists(fileName))
                    {
                        XmlDocument fileDoc = new XmlDocument();
                        fileDoc.Load(fileName);
                        XmlNode nameNode = fileDoc.SelectSingleNode(@"//GENERAL/Name");
                        string[] file = { deviceId, fileName };
                        dicDevices.Add(nameNode.InnerText, file);
                    }
                }
                foreach (KeyValuePair<string, string[]> entry in dicDevices)
                {
                    devicesCfgFiles.Add(entry.Value[0], entry.Value[1]);
                }
            }
            return devicesCfgFiles;
        }
        /// <summary>
        /// Takes the lowest free Device#N, so a gap is reused: with Device#1 and Device#3 present
        /// it returns Device#2. It creates that folder and its version directory before returning.
        /// </summary>
        public string GetNewDeviceID()
        {
            int i = 1;
            string devID = "Device#" + i;
            string devPath = WorkingFolder + 
                @"\" + GlobalData.ElementType.Devices + @"\" + devID;
            while (Directory.Exists(devPath))
            {
                i++;
                devID = "Device#" + i;
                devPath = WorkingFolder +
                @"\" + GlobalData.ElementType.Devices + @"\" + devID;
            }
            Directory.CreateDirectory(devPath);
            RevisionController.createFileVersionDirectry(devPath);

            return devID;
        }

        /// <summary>
        /// The Remove methods delete a folder and everything inside it, and do nothing when the
        /// folder is absent.
        /// </summary>
        public void RemoveDevice(string devID)
        {
            string devPath = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID;
            if (Directory.Exists(devPath))
            {
                Directory.Delete(devPath, true);
            }
        }
        public void RemoveChannel(string devID, string protoName)
        {
            string path = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\ProtocolConfiguration" + @"\Protocols\" + protoName;
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        public void RemoveEventAndAlarmFolder(string devID)
        {
            string path = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\" + Convert.ToString(GlobalData.ElementType.EventsAndAlarms);
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Removes both the Settings\HMI and Settings\WebserverSettings folders of the device.
        /// </summary>
        public void RemoveHMI(string devID)
        {
            string hmi = GetHMIFolder(devID);
            if (Directory.Exists(hmi))
            {
                Directory.Delete(hmi, true);
            }
            string wbSettingPath = GetWebSettingsFolder(devID);
            if (Directory.Exists(wbSettingPath))
            {
                Directory.Delete(wbSettingPath, true);
            }
        }
        public void RemoveHMIPage(string devID, string pageName)
        {
            string hmi = GetHMIFolder(devID);
            if (Directory.Exists(hmi))
            {
                // Deletes every file whose base name equals pageName, whatever its extension.
                // "Main" matches Main.xml and Main.png but not Main2.xml.
                string[] files = Directory.GetFiles(hmi, pageName + ".*");
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Packs the entire working folder ("*.*") into configurationFile. With the size limit at
        /// int.MaxValue, the result is a single cabinet.
        /// </summary>
        private void compressSolution(string configurationFile)
        {
            int maxUncompressedCabinetSize = int.MaxValue;
            bool flushFolder = true;
            CabLib.Compress compressObj = new CabLib.Compress();
            compressObj.SetEncryptionKey(ENCRYPTIONKEY);
            try
            {
                compressObj.CompressFolder(workingFolder, configurationFile, "*.*", flushFolder, maxUncompressedCabinetSize);
            }
            catch (Exception e)
            {
                // Only this exact CabLib error text is turned into the localized read-only
                // message; any other exception is rethrown.
                if (e.ToString().Contains("CabLib Compress ERROR: Could not flush cabinet: Could not create cabinet file\nError 13:"))
                    throw new Exception(Resource.theconfigurationfilecannotbesavedinthespecifiedfolderasitismarkedasreadonly);
                else
                    throw e;
            }
        }
        /// <summary>
        /// The destination is wiped before extraction. Any extraction failure, including a wrong
        /// key, is reported as the file not being a valid configuration file.
        /// </summary>
        private void extractProject(string configurationFile, string destDirectory)
        {
            if (Directory.Exists(destDirectory))
            {
                Directory.Delete(destDirectory, true);
            }
            try
            {
                CabLib.Extract extractObj = new CabLib.Extract();
                extractObj.SetDecryptionKey(ENCRYPTIONKEY);
                extractObj.ExtractFile(configurationFile, destDirectory);
            }
            catch (Exception)
            {
                throw new Exception(Resource.thefile + " " + configurationFile + " " + Resource.isnotavalidconfigurationfile);

            }
        }

        /// <summary>
        /// This overload unpacks a tar.gz bundle into a cleared TempConf folder under the system
        /// temp path, then moves its files into a new device through extractBundleFiles; the typ
        /// and destDirectory arguments are not read.
        /// </summary>
        private void extractProject(string configurationFile, string destDirectory, int typ)
        {
            try
            {
                string tempPath = System.IO.Path.GetTempPath() + @"\TempConf";
                if (Directory.Exists(tempPath))
                    Directory.Delete(tempPath, true);
                Directory.CreateDirectory(tempPath);

                DB_Management.GzipManagement.GzipConverter.ExtractTarGZ(configurationFile, tempPath);

                extractBundleFiles(tempPath);
            }
            catch (Exception)
            {
                throw new Exception(Resource.thefile + " " + configurationFile + " " + Resource.isnotavalidconfigurationfile);

            }
        }

        /// <summary>
        /// Does nothing unless Manifest.xml is present. It expects Manifest/Configuration/CONF_FILE
        /// with File and LocPath children. The main config file is moved first, then every other
        /// child of Configuration is moved into the same new device folder.
        /// </summary>
        private void extractBundleFiles(string tempPath)
        {
            if (File.Exists(tempPath + @"\Manifest.xml"))
            {
                XmlDocument manifestDoc = new XmlDocument();
                manifestDoc.Load(tempPath + @"\Manifest.xml");

                XmlNode nodeVer = manifestDoc.SelectSingleNode("Manifest");
                XmlNode nodeConf = nodeVer.SelectSingleNode("Configuration");
                XmlNode nodeConfFile = nodeConf.SelectSingleNode("CONF_FILE");
                XmlNode nodeFileName = nodeConfFile.SelectSingleNode("File");
                XmlNode nodeLocation = nodeConfFile.SelectSingleNode("LocPath");

                string devFolder = ProjectFileController.Instance().workingFolder + @"\Devices";
                if (!Directory.Exists(devFolder))
                    Directory.CreateDirectory(devFolder);

                // GetNewDeviceID already creates the device folder, so the existence check that
                // follows normally finds it present.
                string devId = GetNewDeviceID();
                string devDir = devFolder + @"\" + devId;

                if (!Directory.Exists(devDir))
                    Directory.CreateDirectory(devDir);

                moveFile(nodeFileName.InnerText, nodeLocation.InnerText, devDir, tempPath);

                foreach (XmlNode childNode in nodeConf.ChildNodes)
                {
                    XmlNode nodeFNAME = childNode.SelectSingleNode("File");
                    XmlNode nodeLOC = childNode.SelectSingleNode("LocPath");
                    if (childNode.Name != "CONF_FILE")
                    {
                        moveFile(nodeFNAME.InnerText, nodeLOC.InnerText, devDir, tempPath);
                    }

                }

            }
        }
        /// <summary>
        /// Walks the backslash-separated LocPath segments. Each segment that is not the file name
        /// becomes a nested folder under devDir, and the file is moved when its name is reached.
        /// For example, fileName "a.xml" with LocPath "ProtocolConfiguration\a.xml" creates
        /// devDir\ProtocolConfiguration and moves tempPath\a.xml into it. The source is always
        /// taken from the root of tempPath.
        /// </summary>
        public void moveFile(string fileName, string fileLoc, string devDir, string tempPath)
        {
            string[] fileArr = fileLoc.Split('\\'); string tempDir = devDir;
            foreach (string fileElem in fileArr)
            {
                if (fileElem != fileName)
                {
                    tempDir = tempDir + @"\" + fileElem;
                    if (!Directory.Exists(tempDir))
                        Directory.CreateDirectory(tempDir);
                }
                else
                {
                    File.Move(tempPath + @"\" + fileElem, tempDir + @"\" + fileElem);
                }
            }

        }
        public string getDeviceFolder(string devID)

        {
            string devFolder = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID;
            return devFolder;
        }
        /// <summary>
        /// Unlike the other path helpers, this one deletes and recreates ConfigBundle, so every
        /// call returns an empty folder.
        /// </summary>
        public string getDownloadFolder(string devID)
        {
            string downloadFolder = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\ConfigBundle";
            if (Directory.Exists(downloadFolder))
            {
                Directory.Delete(downloadFolder, true);
            }

            Directory.CreateDirectory(downloadFolder);
            return downloadFolder;
        }
        /// <summary>
        /// These path helpers only build strings; they neither create nor check folders.
        /// </summary>
        public string GetProtocolFileFolder(string devID, string type)
        {
            string protoFolder = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\" + Convert.ToString(GlobalData.ElementType.ProtocolConfiguration) + @"\" + @"Protocols\" + type;
            return protoFolder;
        }

        public string GetEventAndAlarmDBFolder(string devID)
        {
            string eventFolder = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\" + Convert.ToString(GlobalData.ElementType.EventsAndAlarms);
            return eventFolder;
        }
        public string GetDeviceLicenseInfoFolder(string devID)
        {
            string licenseInfoFolder = WorkingFolder +
            @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\" + Convert.ToString(GlobalData.ElementType.DeviceLicense);
            return licenseInfoFolder;
        }
        public string GetHMIFolder(string devID)
        {
            string hmiFolder = WorkingFolder +
                @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\" + Convert.ToString(GlobalData.ElementType.Settings) + @"\" + "HMI";
            return hmiFolder;
        }
        public string GetWebSettingsFolder(string devID)
        {
            string hmiFolder = WorkingFolder +
                @"\" + GlobalData.ElementType.Devices + @"\" + devID + @"\" + Convert.ToString(GlobalData.ElementType.Settings) + @"\" + "WebserverSettings";
            return hmiFolder;
        }

    }
}
