/*
 * Runs configuration download and upload, settings reset and licence install against devices over
 * a DCCP link, reporting progress and asking for dialogs through the static callbacks of
 * CallbackDefinitions. Each public operation opens a link (connect, optional sign-in dialog,
 * device model check, optional upgrade offer), does its transfers through dccpCtrlr, and closes
 * the link in a finally block. The shared isTerminated flag is cleared at the start of a download
 * or upload and checked between steps. currentSettings holds the most recently connected link, so
 * terminateProcess can close it from outside. A hot-standby pair is signed in as a whole first,
 * then downloaded device by device, and is then offered a status window whose OK applies the
 * configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using EasyConnect.Communication;
using EasyConnect.Communication.DCCP;
using EasyConnect.Configuration;
using EasyConnect.GlobalData;
using EasyConnect.Properties;

namespace EasyConnect.AppWrapper.Communication.DCCP
{
    /// <summary>
    /// The DCCP side of the application wrapper: the configuration download and upload of the
    /// download and upload forms, the settings reset and the licence install. It talks to the
    /// device through DCCPCommnController and to the form through the callbacks of
    /// CallbackDefinitions (messages, progress, and the dialogs it needs: sign-in, HSB status).
    /// </summary>
    public class DCCPCommnWrapper : IECFunctions
    {
        /// <summary>
        /// Device-side paths. Upload reads REMOTE_CONFIG_FILE as a full path, while download takes
        /// only its file name and joins it onto a folder chosen from the device's application info.
        /// </summary>
        internal const string REMOTE_CONFIG_FILE = "/home/lite/Config.xml";
        internal const string REMOTE_CONFIG_DB = "/home/lite/Config.db";
        internal const string REMOTE_DATALOG_DB = "/home/lite/dataLogConfig.db";
        internal const string REMOTE_OUT_FOLDER = "/home/lite/out/";
        /// <summary>
        /// Upload fetches this file through optionalUpload, so a device without it still uploads.
        /// </summary>
        internal const string REMOTE_SETTINGS_FILE = "/home/lite/out/settings.xml";
        /// <summary>
        /// Used both for a single licence file and for the licence bundle of InstallLicFunc; the
        /// ButtonID sent with the file tells the device which of the two it is.
        /// </summary>
        internal const string REMOTE_LICENSE_FOLDER = "/home/lite/license/";
        internal const string REMOTE_UPDATE_FOLDER = "/home/lite/update/";

        /// <summary>
        /// All links of this wrapper go through this one controller, including the re-connect of
        /// the apply step.
        /// </summary>
        private readonly DCCPCommnController dccpCtrlr = new DCCPCommnController();
        /// <summary>
        /// Set by connect before each Connect call. For a pair it ends up holding the second
        /// device, so terminateProcess closes only that link.
        /// </summary>
        private ConnectionSettings currentSettings;
        /// <summary>
        /// Volatile, so a stop requested from another thread is seen by checkTerminated in the
        /// thread doing the transfer.
        /// </summary>
        private volatile bool isTerminated;

        /// <summary>
        /// These three IECFunctions overrides do nothing; all work runs through the public methods
        /// below.
        /// </summary>
        public override void execute() { }
        public override void send() { }
        public override void recieve() { }

        #region Callbacks

        /// <summary>
        /// Status updates carry a progress value; this file uses 0 on failure and 10, 20, 40, 60,
        /// 70 and 100 as the steps advance. With no callback registered it returns true, as if the
        /// form had accepted.
        /// </summary>
        private static bool notify(NotifyMsgType type, int value, string msg)
        {
            if (CallbackDefinitions.notifyMsgCallback == null)
                return true;
            return CallbackDefinitions.notifyMsgCallback(new NotifyMsgParams(type, value, msg));
        }

        /// <summary>
        /// Same callback as notify, but it asks for a message box of the given type instead of a
        /// status line.
        /// </summary>
        private static bool showMessage(MsgboxType type, string msg)
        {
            if (CallbackDefinitions.notifyMsgCallback == null)
                return true;
            return CallbackDefinitions.notifyMsgCallback(new NotifyMsgParams(type, msg));
        }

        /// <summary>
        /// With no UI callback registered this returns true, so open treats sign-in as accepted and
        /// downloadFunc treats the HSB status window as confirmed.
        /// </summary>
        private static bool invokeUI(FormType type, object[] args)
        {
            if (CallbackDefinitions.invokeUIFormCallback == null)
                return true;
            return CallbackDefinitions.invokeUIFormCallback(new UICallbackParams(type, args));
        }

        /// <summary>
        /// The exception is caught by the callers like any other failure. Download writes it into
        /// the device log, and upload shows it in a message box.
        /// </summary>
        private void checkTerminated()
        {
            if (isTerminated)
                throw new OperationCanceledException("Stopped by the user.");
        }

        #endregion

        #region Connection

        /// <summary>
        /// A null dictionary, a missing key or empty text gives ConverterList.NULL, which connect
        /// reads as "no model chosen". Otherwise the enum name or number is tried first, then the
        /// XmlConstants lookup.
        /// </summary>
        private static ConverterList parseModel(Dictionary<string, string> settings, string key)
        {
            string text;
            ConverterList model;
            if (settings == null || !settings.TryGetValue(key, out text) || string.IsNullOrEmpty(text))
                return ConverterList.NULL;
            if (Enum.TryParse(text, out model))
                return model;
            return XmlConstants.GetConverterType(text);
        }

        /// <summary>
        /// Connects, lets the user sign in where the link asks for it (the sign-in dialog checks
        /// the user with the device), and checks the device model. Null when the user cancels.
        /// </summary>
        private ConnectionSettings open(string ipAddress, ConverterList selectedModel, ConnectionSettings signedIn = null)
        {
            // A non-null signedIn comes from signInPair: the link is already open and signed in,
            // so both connect and the sign-in dialog are skipped.
            ConnectionSettings consett = signedIn;
            if (consett == null)
            {
                consett = connect(ipAddress, selectedModel);
                // The sign-in dialog is shown only when the link is secure and also asks for
                // authentication.
                if (consett.IsSecureCommn && consett.ChkAuthentication)
                {
                    // A cancelled sign-in closes the link it opened and returns null. Every caller
                    // reads null as "authentication cancelled".
                    if (!invokeUI(FormType.Authenticate, new object[] { consett }))
                    {
                        dccpCtrlr.DisConnect(consett);
                        return null;
                    }
                }
            }
            notify(NotifyMsgType.Status, 20, Resource.checkingdevicemodel);
            dccpCtrlr.GetDeviceData(consett);
            // Where the options ask for it, a DCCP older than the 2.18.0 that the upgrade dialog
            // offers is offered that upgrade (the download form opens it).
            if (consett.ChkDccpVersion && Settings.Default.UpgradeDccp && !Constants.isDccpUpgradeDontAskEnabled)
            {
                // The version text is compared as a System.Version. For example, "2.17.3" is below
                // 2.18.0 and is offered the upgrade, "2.18.0" is not, and unparsable text offers
                // nothing.
                string dccpVersion = dccpCtrlr.GetVersionInfo(consett).dccpVersion;
                Version version;
                if (Version.TryParse(dccpVersion, out version) && version < new Version(2, 18, 0))
                    invokeUI(FormType.UpgradeDCCP, new object[] { consett.ActualDevModel, CommnSettingsController.Instance(), consett, dccpVersion });
            }
            return consett;
        }

        private ConnectionSettings connect(string ipAddress, ConverterList selectedModel)
        {
            // The third argument is true only when a model was chosen, meaning selectedModel is
            // not NULL.
            ConnectionSettings consett = new ConnectionSettings(ipAddress, true, selectedModel != ConverterList.NULL, true, selectedModel);
            // Recorded before Connect is called, so a stop requested while connecting already has
            // a link to close.
            currentSettings = consett;
            notify(NotifyMsgType.Status, 10, Resource.connectingto + " " + ipAddress);
            dccpCtrlr.Connect(consett);
            return consett;
        }

        /// <summary>
        /// Connects both devices of a hot-standby pair and, where they ask for secure
        /// authentication, lets the user sign in to both at once in the HSB sign-in dialog, which
        /// checks each user with its device. A device not reached, or whose user it refused, is
        /// null; its log tells why.
        /// </summary>
        private ConnectionSettings[] signInPair(object[] paramlist)
        {
            // Only paramlist entries 0 and 1 are handled. The slots of pair match them, and a
            // device that could not be reached stays null.
            ConnectionSettings[] pair = new ConnectionSettings[2];
            // Three slots per device for the HSB sign-in dialog: continue flag, settings and
            // DownloadParams. Device 0 uses slots 0 to 2 and device 1 uses slots 3 to 5.
            object[] args = new object[6];
            bool askUser = false;
            for (int index = 0; index < 2; index++)
            {
                DownloadParams dParams = (DownloadParams)paramlist[index];
                if (dParams.downloadLogList == null)
                    dParams.downloadLogList = new List<HSBDownloadLog>();
                // Cleared before the attempt, so a device whose connect throws goes to the dialog
                // marked as not continuing.
                dParams.isDownloadContinue = false;
                try
                {
                    pair[index] = connect(dParams.settings["ipAddress"], parseModel(dParams.settings, "selDev"));
                    dParams.isDownloadContinue = true;
                    // One device asking for sign-in is enough to show the dialog, and the dialog
                    // then covers both devices at once.
                    askUser |= pair[index].IsSecureCommn && pair[index].ChkAuthentication;
                }
                catch (Exception ex)
                {
                    // Log status 0 marks a failure here, and 1 marks a success in downloadItems.
                    dParams.downloadLogList.Add(new HSBDownloadLog(0, ex.Message));
                }
                args[index * 3] = dParams.isDownloadContinue;
                args[index * 3 + 1] = pair[index];
                args[index * 3 + 2] = dParams;
            }
            // The dialog answers through the DownloadParams it was given (isDownloadContinue).
            bool answered = !askUser || invokeUI(FormType.HSBAuthenticate, args);
            for (int index = 0; index < 2; index++)
            {
                DownloadParams dParams = (DownloadParams)args[index * 3 + 2];
                paramlist[index] = dParams;
                // A connected device is dropped when the whole dialog was cancelled or when the
                // dialog cleared its flag. For example, if the dialog returns OK but clears device
                // 1's flag, only device 1 is disconnected and set to null.
                if (pair[index] != null && !(answered && dParams.isDownloadContinue))
                {
                    // Only a cancel of the whole dialog adds this entry here; a single device's
                    // refusal adds nothing at this point.
                    if (!answered)
                        dParams.downloadLogList.Add(new HSBDownloadLog(0, "Authentication cancelled."));
                    dccpCtrlr.DisConnect(pair[index]);
                    pair[index] = null;
                }
            }
            return pair;
        }

        /// <summary>Stops the running transfer: the link is closed, the next step throws.</summary>
        public void terminateProcess()
        {
            // The flag is set before the link is closed. The running transfer fails on the closed
            // link, and if it does not, the next checkTerminated throws.
            isTerminated = true;
            if (currentSettings != null)
                dccpCtrlr.DisConnect(currentSettings);
        }

        #endregion

        #region Download

        /// <summary>
        /// Downloads the ticked items to one device, or to the main and standby devices of a
        /// hot-standby pair (paramlist holds one DownloadParams per device). Each device's result
        /// is kept in its download log; for a pair the status window shows both and may apply the
        /// configuration. True when every device took its items.
        /// </summary>
        public bool downloadFunc(CommParams inputParams, bool isHSBDownload)
        {
            // Cleared so that a stop from an earlier run does not cancel this one.
            isTerminated = false;
            bool allDone = true;
            // Keyed by IP address, so two entries with the same address leave only the later log.
            Hashtable statusTable = new Hashtable();
            // Devices whose items all went through. Their links are closed after the download and
            // reopened only for the apply step.
            List<ConnectionSettings> doneDevices = new List<ConnectionSettings>();
            // A hot-standby pair signs in to both of its devices before either takes anything.
            ConnectionSettings[] signedIn = isHSBDownload ? signInPair(inputParams.paramlist) : null;
            for (int index = 0; index < inputParams.paramlist.Length; index++)
            {
                DownloadParams dParams = (DownloadParams)inputParams.paramlist[index];
                // When a single device comes without a log list, a fresh one is used; it still
                // reaches statusTable but is not stored back into dParams.
                List<HSBDownloadLog> log = dParams.downloadLogList ?? new List<HSBDownloadLog>();
                string ipAddress = dParams.settings["ipAddress"];
                try
                {
                    // A hot-standby pair: the first device gets the configuration as main, the
                    // second as standby.
                    if (isHSBDownload)
                        UIController.setHSBTye(setting(dParams.settings, "elementKey"), index == 0 ? "Main" : "Standby", dParams);
                    // A pair device that signInPair left null gives null here. Otherwise open
                    // reuses its signed-in settings, so only the model check and the upgrade offer
                    // run again.
                    ConnectionSettings consett = isHSBDownload ? (signedIn[index] == null ? null : open(ipAddress, signedIn[index].SelectedDev, signedIn[index]))
                        : open(ipAddress, parseModel(dParams.settings, "selDev"));
                    if (consett == null)
                    {
                        // A pair's device left out has its reason in the log already.
                        if (!isHSBDownload)
                            log.Add(new HSBDownloadLog(0, "Authentication cancelled."));
                        // Any device left out makes the whole call return false.
                        allDone = false;
                    }
                    else
                    {
                        try
                        {
                            // downloadItems throws at the first failing step. Items sent before it
                            // stay on the device, but the device is not added to doneDevices.
                            downloadItems(consett, dParams, log);
                            doneDevices.Add(consett);
                        }
                        finally
                        {
                            // The link closes whether or not the items went through; an exception
                            // then goes on to the outer catch.
                            dccpCtrlr.DisConnect(consett);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // For a pair the error is kept only in the log and the firmware log and
                    // appears later in the status window; a single device shows it at once.
                    allDone = false;
                    log.Add(new HSBDownloadLog(0, ex.Message));
                    dccpCtrlr.loggingFirmware(Resource.failedtoupdateconfigurationfrom + " " + ipAddress + " : " + ex.Message);
                    if (!isHSBDownload)
                    {
                        notify(NotifyMsgType.Status, 0, ex.Message);
                        showMessage(MsgboxType.Error, ex.Message);
                    }
                }
                // Stored on success too, so the status window lists every device.
                statusTable[ipAddress] = log;
            }

            if (isHSBDownload)
            {
                // The project keeps its main configuration.
                UIController.setHSBTye(setting(((DownloadParams)inputParams.paramlist[0]).settings, "elementKey"), "Main", (DownloadParams)inputParams.paramlist[0]);
                // The status window lists both devices; OK there applies the configuration to
                // the devices that took it.
                if (invokeUI(FormType.HSBDownloadStatus, new object[] { allDone, statusTable }) && allDone)
                {
                    // The apply step runs only when the status window returned true and every
                    // device succeeded; with any failure nothing is applied.
                    foreach (ConnectionSettings done in doneDevices)
                    {
                        // Each device signs in again with the user given in the HSB sign-in.
                        dccpCtrlr.Connect(done);
                        try
                        {
                            // Sign-in is replayed with the username and password kept in the
                            // settings, encoded as ASCII bytes.
                            if (done.IsSecureCommn && done.ChkAuthentication)
                                dccpCtrlr.CheckForAuthentication(done, new DCCPCommnDefinitions.Authentication(0, Encoding.ASCII.GetBytes(done.username),
                                    Encoding.ASCII.GetBytes(done.password), 0, 0), true);
                            // With the link re-opened and signed in, this single command asks the
                            // device to apply the configuration it received.
                            dccpCtrlr.SendSimpleCommand(done, ButtonID.VELDARIO_APPLY_CONFIG);
                        }
                        finally { dccpCtrlr.DisConnect(done); }
                    }
                }
            }
            else if (allDone)
            {
                // For a single device the success message comes only here; failures were already
                // shown in the catch.
                notify(NotifyMsgType.Status, 100, Resource.successfullydownloaded);
                showMessage(MsgboxType.Info, Resource.successfullydownloaded);
            }
            return allDone;
        }

        /// <summary>
        /// A null dictionary or a missing name counts as not ticked.
        /// </summary>
        private static bool isChecked(Dictionary<string, bool> checkedItems, string name)
        {
            bool value;
            return checkedItems != null && checkedItems.TryGetValue(name, out value) && value;
        }

        /// <summary>
        /// A missing or null value becomes an empty string, but the dictionary itself must not be
        /// null.
        /// </summary>
        private static string setting(Dictionary<string, string> settings, string key)
        {
            string value;
            return settings.TryGetValue(key, out value) && value != null ? value : string.Empty;
        }

        private void downloadItems(ConnectionSettings consett, DownloadParams dParams, List<HSBDownloadLog> log)
        {
            Dictionary<string, string> settings = dParams.settings;
            Dictionary<string, bool> items = dParams.checkedItems;
            // An empty devID leaves conv null further down, so no settings packages are sent.
            string devID = setting(settings, "devID");
            string elementKey = setting(settings, "elementKey");

            // Items go in a fixed order: configuration, licence, update package, then settings
            // packages. Each is skipped unless ticked, and checkTerminated runs before each one.
            if (isChecked(items, "Configuration File"))
            {
                checkTerminated();
                string configFile = setting(settings, "configFile");
                string dbConfigFile = setting(settings, "DBconfigFile");
                // Both paths are passed by ref and may be replaced here before the existence
                // check.
                UIController.getConfigFile(devID, setting(settings, "selectedFile"), ref configFile, ref dbConfigFile);
                // A missing configuration file aborts this device's whole item list, including the
                // items after it.
                if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
                    throw new Exception("Configuration file not found: " + configFile);
                // The protocol files that the configuration names go with it: the IEC 61850
                // server's SCL and datamap (renamed to the IED name when that is ticked) and the
                // ICCP peer's configuration files.
                string sclFile = string.Empty, dataMapFile = string.Empty, oldIedName = string.Empty;
                string iedKey = UIController.checkIEC61850ServerSCLDatamapFile(configFile, devID, ref sclFile, ref dataMapFile, ref oldIedName,
                    setting(settings, "IedName"), isChecked(items, "IED Name"));
                // A non-empty key means the IED name is to be updated, so the update dialog is
                // opened for it.
                if (!string.IsNullOrEmpty(iedKey))
                    invokeUI(FormType.UpdateIEDName, new object[] { iedKey });
                string iccpConfig = string.Empty, osiConfig = string.Empty;
                UIController.checkICCPPeerFiles(configFile, devID, ref iccpConfig, ref osiConfig);

                notify(NotifyMsgType.Status, 40, Resource.downloading);
                // The application info tells where this firmware reads its configuration.
                int appInfo = dccpCtrlr.getDeviceAppInfo(consett, false);
                string remoteFolder = appInfo == 2 ? REMOTE_OUT_FOLDER : "/home/lite/";
                dccpCtrlr.DownloadFile(consett, configFile, remoteFolder + Path.GetFileName(REMOTE_CONFIG_FILE), ButtonID.VELDARIO_DOWNLOAD);
                // The data log DB is optional; it is sent under the name taken from
                // REMOTE_DATALOG_DB.
                if (!string.IsNullOrEmpty(dbConfigFile) && File.Exists(dbConfigFile))
                    dccpCtrlr.DownloadFile(consett, dbConfigFile, remoteFolder + Path.GetFileName(REMOTE_DATALOG_DB), ButtonID.VELDARIO_DOWNLOAD);
                // Protocol files keep their own file names in the same folder. An empty or missing
                // path is skipped without a log entry.
                foreach (string protocolFile in new[] { sclFile, dataMapFile, iccpConfig, osiConfig })
                    if (!string.IsNullOrEmpty(protocolFile) && File.Exists(protocolFile))
                        dccpCtrlr.DownloadFile(consett, protocolFile, remoteFolder + Path.GetFileName(protocolFile), ButtonID.VELDARIO_DOWNLOAD);
                // The success entry is written only after every file of this item has been sent.
                log.Add(new HSBDownloadLog(1, "Configuration file " + Resource.successfullydownloaded));
            }

            if (isChecked(items, "License File"))
            {
                checkTerminated();
                string licenseFile = setting(settings, "LicenseFilePath");
                notify(NotifyMsgType.Status, 60, "Licence file");
                dccpCtrlr.DownloadFile(consett, licenseFile, REMOTE_LICENSE_FOLDER + Path.GetFileName(licenseFile), ButtonID.VELDARIO_UPDATE_LICENSE);
                log.Add(new HSBDownloadLog(1, "Licence file " + Resource.successfullydownloaded));
            }

            if (isChecked(items, "UpdatePackageFile"))
            {
                checkTerminated();
                string package = setting(settings, "UpdatePackagePath");
                notify(NotifyMsgType.Status, 70, Path.GetFileName(package));
                dccpCtrlr.DownloadFile(consett, package, REMOTE_UPDATE_FOLDER + Path.GetFileName(package), ButtonID.VELDARIO_UPDATE);
                // When a package was chosen, its version text goes to a temp UpdateVersion.txt,
                // rewritten on each call, and is then sent to the out folder.
                if (dParams.updatePackageInfo.isUpdatePkgChoosen)
                {
                    string versionFile = Path.Combine(Path.GetTempPath(), "UpdateVersion.txt");
                    File.WriteAllText(versionFile, dParams.updatePackageInfo.updateVersionText);
                    dccpCtrlr.DownloadFile(consett, versionFile, REMOTE_OUT_FOLDER + "UpdateVersion.txt", ButtonID.VELDARIO_DOWNLOAD);
                }
                log.Add(new HSBDownloadLog(1, Path.GetFileName(package) + " " + Resource.successfullydownloaded));
            }

            // The settings packages are the files of the device's settings objects, each sent to
            // the system folder the device reads it from (as the download-all form sends them).
            EasyConnect.EasyConnectObjects.Converters.Converter conv = string.IsNullOrEmpty(devID) ? null : ConfigurationController.Instance().GetConverterObj(devID);
            // Each entry pairs a local path with the remote folder it goes to.
            List<string[]> settingFiles = new List<string[]>();
            EasyConnect.EasyConnectObjects.GenericObject obj;
            if (conv != null && isChecked(items, "Dialup Settings") && (obj = conv.GetDialupSettingsObj()) != null)
                UIController.getDialupFiles(devID, obj.Elementkey).ForEach(f => settingFiles.Add(new[] { f, "/etc/ppp/" }));
            if (conv != null && isChecked(items, "SNMP Settings") && (obj = conv.GetSNMPSettingsObj()) != null)
                UIController.getSNMPFiles(devID, obj.Elementkey).ForEach(f => settingFiles.Add(new[] { f, "/etc/snmp/" }));
            // Dial-in settings come from two folders, and each file goes to the matching
            // /etc/<folder>/ on the device, for example /etc/ppp/.
            if (conv != null && isChecked(items, "Dialin Settings") && (obj = conv.GetDialinSettingsObj()) != null)
                foreach (string folder in new[] { "mgetty+sendfax", "ppp" })
                    UIController.getDialinFiles(devID, obj.Elementkey, folder).ForEach(f => settingFiles.Add(new[] { f, "/etc/" + folder + "/" }));
            // Files that no longer exist locally are skipped, and a stop is checked before each
            // one.
            foreach (string[] file in settingFiles)
            {
                checkTerminated();
                if (File.Exists(file[0]))
                    dccpCtrlr.DownloadFile(consett, file[0], file[1] + Path.GetFileName(file[0]), ButtonID.VELDARIO_DOWNLOAD);
            }

            dccpCtrlr.loggingFirmware(Resource.successfullydownloaded + " " + consett.SelectedDev + " : " + consett.IPAddress);
        }

        #endregion

        #region Upload

        /// <summary>
        /// Reads the configuration of a device (and what goes with it: data log DB, settings,
        /// LAN interfaces) into a temp folder, then saves it to the chosen folder or loads it into
        /// the project as a new device or into the chosen one.
        /// </summary>
        public void uploadFunc(CommParams paramObject)
        {
            // Cleared so that a stop from an earlier run does not cancel this upload.
            isTerminated = false;
            UploadParams uploadParams = (UploadParams)paramObject.paramlist[0];
            Dictionary<string, string> values = uploadParams.values;
            Dictionary<string, bool> items = uploadParams.CheckedItems;
            string ipAddress = values["ipAddress"];
            // Upload reads the model from "deviceModel", while download and reset read it from
            // "selDev".
            ConverterList model = parseModel(values, "deviceModel");
            ConnectionSettings consett = null;
            try
            {
                // A cancelled sign-in ends the upload with no message; open has already closed the
                // link.
                consett = open(ipAddress, model);
                if (consett == null)
                    return;
                // The folder name carries a timestamp down to the second, so each upload gets its
                // own folder.
                string tempFolder = Path.Combine(Path.GetTempPath(), "ECUpload_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                Directory.CreateDirectory(tempFolder);

                notify(NotifyMsgType.Status, 40, Resource.uploading);
                string dstConfigFile = Path.Combine(tempFolder, "Config.xml");
                // The configuration file is required, and any failure here goes to the catch
                // below.
                dccpCtrlr.UploadFile(consett, REMOTE_CONFIG_FILE, dstConfigFile);
                // Both optional uploads return an empty string when the device lacks the file;
                // that string is passed on as the path.
                string dstDataLog = optionalUpload(consett, REMOTE_DATALOG_DB, Path.Combine(tempFolder, "dataLogConfig.db"));
                string dstSettings = optionalUpload(consett, REMOTE_SETTINGS_FILE, Path.Combine(tempFolder, "settings.xml"));

                List<string> lanFiles = new List<string>();
                List<DCCPCommnDefinitions.ReduntantIPInf> teamList = new List<DCCPCommnDefinitions.ReduntantIPInf>();
                if (isChecked(items, "Lan Settings"))
                {
                    checkTerminated();
                    List<string> names, ips, masks, gateways;
                    string defaultName, standbyName, hotName;
                    // The four lists run in parallel, so entry i of each describes the same
                    // interface.
                    dccpCtrlr.getLanSettings(consett, ButtonID.VELDARIO_GET_LAN_SETTINGS, out names, out ips, out masks, out gateways,
                        out defaultName, out standbyName, out hotName);
                    for (int i = 0; i < names.Count; i++)
                    {
                        string lanFile = Path.Combine(tempFolder, names[i] + ".conf");
                        // Name, IP, subnet and gateway: the four fields the project's LAN reader takes.
                        File.WriteAllLines(lanFile, new[] { names[i] + "\0" + ips[i] + "\0" + masks[i] + "\0" + gateways[i] });
                        lanFiles.Add(lanFile);
                    }
                    try
                    {
                        // A teaming read that fails only leaves the team list empty; the upload
                        // goes on.
                        dccpCtrlr.getTeamingConfig(consett, ButtonID.VELDARIO_GET_TEAMING, out teamList);
                    }
                    catch (Exception)
                    {
                        teamList = new List<DCCPCommnDefinitions.ReduntantIPInf>();
                    }
                }
                // The link is closed before the local work starts; the finally block closes it a
                // second time.
                dccpCtrlr.DisConnect(consett);

                // Saving copies every temp file into the folder, overwriting same-named files, and
                // then deletes the temp folder.
                if (isChecked(items, "SaveToDirectory"))
                {
                    string dir = values["SaveTODirectoryPath"];
                    if (!Directory.Exists(dir))
                        Directory.CreateDirectory(dir);
                    foreach (string file in Directory.GetFiles(tempFolder))
                        File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
                    Directory.Delete(tempFolder, true);
                }
                else
                {
                    // These values carry the uploaded paths to the loader; kinds not fetched here
                    // are set to empty strings.
                    values["dstConfigFile"] = dstConfigFile;
                    values["dstDataLogConfDBFile"] = dstDataLog;
                    values["webConfigFilePath"] = string.Empty;
                    values["popupConfigFilePath"] = string.Empty;
                    values["dstIEC61850Server_SCLFILE"] = string.Empty;
                    values["dstICCP_ICCPCON"] = string.Empty;
                    values["dstICCP_OSICON"] = string.Empty;
                    values["dstSELDATAFile"] = string.Empty;
                    values["dstSettFile"] = dstSettings;
                    values["tempFolder"] = tempFolder;
                    // The interface count matches the number of LAN files written above, which is
                    // 0 when LAN settings were not ticked.
                    values["ethCount"] = lanFiles.Count.ToString();
                    CommonValues common = new CommonValues(consett, ipAddress, consett.ActualDevModel,
                        setting(values, "devicetoUpdate"), items, setting(values, "SaveTODirectoryPath"));
                    // The fourth argument is true when a model was given in "deviceModel".
                    UIController.loadConfigToTree(common, uploadParams, dstConfigFile, model != ConverterList.NULL,
                        new List<string>(), new List<string>(), lanFiles.ToArray(), teamList);
                }
                notify(NotifyMsgType.Status, 100, "Successfully uploaded.");
                showMessage(MsgboxType.Info, "Successfully uploaded.");
            }
            catch (Exception ex)
            {
                // Every failure, including a user stop, is shown as a status line and then as an
                // error box.
                notify(NotifyMsgType.Status, 0, ex.Message);
                showMessage(MsgboxType.Error, ex.Message);
            }
            finally
            {
                if (consett != null)
                    dccpCtrlr.DisConnect(consett);
            }
        }

        /// <summary>A file the device may not hold: its local path, or empty when missing.</summary>
        private string optionalUpload(ConnectionSettings consett, string remotePath, string localPath)
        {
            try
            {
                dccpCtrlr.UploadFile(consett, remotePath, localPath);
                return localPath;
            }
            catch (Exception ex)
            {
                // Only a message starting with this text counts as "file missing"; any other error
                // fails the upload.
                if (ex.Message.StartsWith("Cannot find the file"))
                    return string.Empty;
                throw;
            }
        }

        #endregion

        #region Reset settings, licence

        /// <summary>Asks the device to drop the setting packages given (resetSetType values).</summary>
        public bool resetSettings(List<int> indexList, Dictionary<string, string> settings)
        {
            // isTerminated is not cleared here, and a cancelled sign-in returns false.
            ConnectionSettings consett = open(settings["ipAddress"], parseModel(settings, "selDev"));
            if (consett == null)
                return false;
            try
            {
                // Four bytes per value in BitConverter's machine byte order. For example, [1, 3]
                // on a little-endian machine gives 01 00 00 00 03 00 00 00, and an empty list
                // sends an empty payload.
                byte[] payload = new byte[4 * indexList.Count];
                for (int i = 0; i < indexList.Count; i++)
                    Array.Copy(BitConverter.GetBytes(indexList[i]), 0, payload, 4 * i, 4);
                dccpCtrlr.SendCommand(consett, ButtonID.VELDARIO_RESET_SETTINGS, payload);
                dccpCtrlr.loggingFirmware("Settings reset at " + consett.SelectedDev + " : " + consett.IPAddress);
                return true;
            }
            finally
            {
                dccpCtrlr.DisConnect(consett);
            }
        }

        /// <summary>
        /// Sends the licence bundle (tar) to the device, which checks and installs it; a refusal
        /// of the device is thrown with its reason.
        /// </summary>
        public void InstallLicFunc(CommParams fParams)
        {
            installLicenseParams lParams = (installLicenseParams)fParams.paramlist[0];
            Dictionary<string, string> settings = lParams.settings;
            // Unlike resetSettings, a cancelled sign-in here is thrown as an exception rather than
            // returned.
            ConnectionSettings consett = open(settings["ipAddress"], parseModel(settings, "selDev"));
            if (consett == null)
                throw new Exception("Authentication cancelled.");
            try
            {
                InstallLicenseType type = (InstallLicenseType)Convert.ToInt32(setting(settings, "licType"));
                // The two cloud licence types use the cloud install command, and every other type
                // uses the device licence command.
                ButtonID command = (type == InstallLicenseType.DCUCloudLicense || type == InstallLicenseType.ECCloudLicense)
                    ? ButtonID.VELDARIO_INSTALL_DEVCLOUDLIC : ButtonID.VELDARIO_INSTALL_DEVLICENSE;
                // The bundle keeps its own file name in the licence folder, and the command sent
                // with it tells the device to check and install it.
                dccpCtrlr.DownloadFile(consett, lParams.zipFilePath, REMOTE_LICENSE_FOLDER + Path.GetFileName(lParams.zipFilePath), command);
            }
            finally
            {
                dccpCtrlr.DisConnect(consett);
            }
        }

        #endregion
    }
}
