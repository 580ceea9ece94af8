/*
 * Runs the dialog that uploads a device's configuration file, LAN settings and HMI files into the
 * project: into a new device, into an existing device chosen in a combo box, or into a folder.
 * Choosing an upload type of LAN IP shows the form's own panel. WAN IP or serial port instead
 * embeds an fclsSYNC1800Upload form in that place. btnUpload_Click validates the choices, packs
 * them into two string-keyed dictionaries inside UploadParams and CommParams, and hands them
 * synchronously to the app wrapper's EC_UploadFunc. Callbacks registered in the constructor route
 * the wrapper's message boxes, progress, status and authentication requests back to this form. The
 * LAN and HMI helpers read paths and records from fields (dstLanSettings, ethCount, teamList,
 * dstWebConfigFiles, dstSettFile), so those must be filled before the helpers are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.Xml;

using EasyConnect.DBManagement;
using static EasyConnect.Communication.DCCP.DCCPCommnDefinitions;
using EasyConnect.EasyConnectObjects;
using EasyConnect.UserInterface;
using EasyConnect.Configuration;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.AppWrapper;
using static EasyConnect.AppWrapper.CallbackDefinitions;
using System.Threading;
using System.IO.Ports;
using System.Timers;
using EasyConnect.EasyConnectObjects.Converters;
namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// This class provides the UI for performing upload files and then updating the configurationfile.
    /// </summary>
    public class fclsUploadFiles : EasyConnect.UserInterface.Veldario_Form_Template
    {
        /// <summary>
        /// Local thread table for managing DCCP based threads
        /// </summary>
        Dictionary<ConnectionSettings, System.Threading.Thread> threadTable = new Dictionary<ConnectionSettings, System.Threading.Thread>();
        /// <summary>
        /// Delegate bound to updateStatusValues in the constructor; it touches controls directly,
        /// so it must be invoked on the UI thread.
        /// </summary>
        internal updateStatusStrip updateStatusStripMeth = null;
        /// <summary>
        /// Created in the constructor and replaced by a new instance on each getSettings call;
        /// terminateProcess disconnects through whichever instance is current.
        /// </summary>
        private DCCPCommnController dccpCtrlr;
        /// <summary>
        /// Key strings of the flag dictionary built in btnUpload_Click; the dictionary carries
        /// these strings, not the field names, e.g. "ImportToconfiguration" with a lower-case c.
        /// </summary>
        string ConfigurationFile = "Configuration File", ImportToConfiguration = "ImportToconfiguration", AppendToDevice = "AppendToDevice", SaveToDirectory = "SaveToDirectory", LanSettings = "Lan Settings", HMIFiles = "HMI Files";
        private ConfigurationController configCtrlr;
        private Dictionary<string, Converter> convList;
        /// <summary>
        /// Maps each device display name to its element key, as returned by the wrapper in
        /// initControls; combo box text is turned into a key through this map.
        /// </summary>
        public Dictionary<string, string> converterList;
        private ProjectFileController projFileCtrlr;
        /// <summary>
        /// dstSettFile is the settings file that createWebserverNode loads to read the web HMI
        /// enable value.
        /// </summary>
        string message = string.Empty, srcFile = string.Empty, srcdatalogConfDbFile = string.Empty, dstConfigFile = string.Empty, xmlConfigDest = string.Empty, dstDataLogConfDBFile = string.Empty,
             dstIEC61850Server_SCLFILE = string.Empty, dstICCP_ICCPCON = string.Empty, dstICCP_OSICON = string.Empty, dstSELDATAFile = string.Empty, dstSettFile = string.Empty;
        int deviceAppInfoLSB = 0;
        bool IsContinue = true;
        /// <summary>
        /// Key into threadTable that terminateProcess reads, checks and aborts; it must be the key
        /// of the entry when the table is not empty.
        /// </summary>
        private ConnectionSettings consett;
        /// <summary>
        /// Number of Ethernet interfaces used by uploadLanSettings: it becomes the Eport value and
        /// the count of lan interfaces rebuilt, and a value of 1 selects the single-file path.
        /// </summary>
        int ethCount = 0;
        /// <summary>
        /// Up to six per-interface LAN settings file paths; uploadLanSettings reads only index 0
        /// when ethCount is 1, otherwise one path per LAN child in order.
        /// </summary>
        string[] dstLanSettings = new string[6];
        /// <summary>
        /// Web configuration and popup configuration files that uploadHMIFiles copies into the
        /// device's HMI folder next to the mimic files.
        /// </summary>
        string webConfigFilePath = string.Empty;
        string popupConfigFilePath = string.Empty;
        /// <summary>
        /// HMI files to import; uploadHMIFiles copies each .kbd entry that has a .mimic file beside
        /// it, and does so only when the list holds more than one entry.
        /// </summary>
        List<string> dstWebConfigFiles = new List<string>();
        /// <summary>
        /// Extra HMI files, such as sounds, copied as they are into the HMI folder.
        /// </summary>
        List<string> dstWebHMIOtherFiles = new List<string>();
        /// <summary>
        /// Set to 0 when an upload starts and to 1 only when EC_UploadFunc returns; a nonzero value
        /// closes the dialog with OK.
        /// </summary>
        private int dialogRes;
        /// <summary>
        /// The wrapper and both callback delegates are kept in fields so the delegate objects live
        /// as long as the form that registered them.
        /// </summary>
        private AppWrapper.ECWrapper appWrapperObj;
        private AppWrapper.CallbackDefinitions.DisplayMessageBoxCallbackUI MsgCallback;
        private AppWrapper.CallbackDefinitions.InvokeUICallbackUI UICallback;
        /// <summary>
        /// Embedded form for the WAN and serial upload types; null while the LAN type is selected.
        /// </summary>
        fclsSYNC1800Upload sync1811UploadForm = null;
        /// <summary>
        /// True only when the form was opened to update one preselected device.
        /// </summary>
        bool isModelAvailable = false;
        /// <summary>
        /// Redundant-interface records; uploadLanSettings creates one bond interface for each
        /// record.
        /// </summary>
        List<ReduntantIPInf> teamList = new List<ReduntantIPInf>();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eleKey">Element key</param>
        internal fclsUploadFiles(string eleKey, bool showOnlyTheSelDev)
        {
            // Controls must exist before initControls fills them. Setting the upload type there
            // raises SelectedIndexChanged, so for a SYNC1811 device the embedded form is already
            // created and added during construction.
            InitializeComponent();

            appWrapperObj = AppWrapper.ECWrapper.Instance();
            dccpCtrlr = new DCCPCommnController();
            configCtrlr = ConfigurationController.Instance();
            projFileCtrlr = ProjectFileController.Instance();


            initControls(eleKey);
            updateStatusStripMeth = new updateStatusStrip(updateStatusValues);
            statusFunc = new StatusFunc(updateStatusValues);
            ShowOnlyTheSelDev = showOnlyTheSelDev;
            
            // The title uses the device name that initControls has just selected, so this must
            // follow initControls; the upload options panel is hidden and the form shrinks by its
            // height.
            if (showOnlyTheSelDev)
            {
                this.Text =Resource.update + " " + cmbDeviceName.Text;
                pnlUploadOptions.Visible = false;
                this.Height -= pnlUploadOptions.Height;
                isModelAvailable = true;
            }
            else
            {
                isModelAvailable = false;
            }
            // Registered last, after the controls are ready for the progress and status callbacks.
            initCallbackFunctns();
            // Mono's ShowDialog disables every open form, the SYNC1811 form embedded before it too.
            Shown += delegate { if (sync1811UploadForm != null) sync1811UploadForm.Enabled = true; };
        }

        /// <summary>
        /// Registers notifyMsgFunc for messages and invokeUIFunction for UI requests with the
        /// wrapper singleton.
        /// </summary>
        private void initCallbackFunctns()
        {
            MsgCallback = new DisplayMessageBoxCallbackUI(notifyMsgFunc);
            appWrapperObj.EC_SetCallbackNotifyMsg(MsgCallback);
            UICallback = new InvokeUICallbackUI(invokeUIFunction);
            appWrapperObj.EC_SetCallbackInvokeUI(UICallback);
        }

        /// <summary>
        /// The result matters only for the Yes/No boxes: true when the user answers Yes. Every
        /// other case returns true. Message boxes are shown on the calling thread, while progress
        /// and status are posted to the UI thread with BeginInvoke and return before the controls
        /// change.
        /// </summary>
        private bool notifyMsgFunc(GlobalData.NotifyMsgParams msgParams)
        {
            switch (msgParams.type)
            {
                case GlobalData.NotifyMsgType.MsgBox:
                    switch (msgParams.msgType)
                    {
                        case MsgboxType.Error:
                            MessageBox.Show(msgParams.msg, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case MsgboxType.Info:
                            MessageBox.Show(msgParams.msg, Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case MsgboxType.Warning_OK:
                            MessageBox.Show(msgParams.msg, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        case MsgboxType.Warning_YesNo:
                            if (MessageBox.Show(msgParams.msg, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                return true;
                            else
                                return false;
                        case MsgboxType.Question_YesNo:
                            if (MessageBox.Show(msgParams.msg, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                return true;
                            else
                                return false;
                    }
                    break;
                case GlobalData.NotifyMsgType.Prgressbar:
                    // Arguments are the progress value, the message and false, in the order the
                    // base class delegate takes them.
                    BeginInvoke((UserInterface.Veldario_Form_Template.updateProgressbar)prgStatusFunc, new object[] { msgParams.prgValue, msgParams.msg, false });
                    break;
                case GlobalData.NotifyMsgType.Status:
                    // statusFunc was bound to updateStatusValues in the constructor, so this ends
                    // up setting the progress bar and the status label.
                    BeginInvoke(new StatusFunc(statusFunc), new object[] { msgParams.prgValue, msgParams.msg });
                    break;
            }

            return true;
        }

        /// <summary>
        /// Only authentication is handled. Cancelling the dialog returns false; OK passes the
        /// dialog's static user name and password to the wrapper. Any other form type returns true
        /// without doing anything.
        /// </summary>
        private bool invokeUIFunction(GlobalData.UICallbackParams uiParams)
        {
            switch (uiParams.formType)
            {
                case FormType.Authenticate:
                    {
                        // The first argument must be the ConnectionSettings for the device being
                        // authenticated.
                        ConnectionSettings consett = (ConnectionSettings)uiParams.args[0];
                        EasyConnect.GeneralForms.fclsAuthenticate frmauth = new EasyConnect.GeneralForms.fclsAuthenticate(consett);
                        if (frmauth.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }
                        appWrapperObj.EC_SetAuthentication(EasyConnect.GeneralForms.fclsAuthenticate.userNAme, EasyConnect.GeneralForms.fclsAuthenticate.password);
                        return true;
                    }
            }
            return true;
        }

        /// <summary>
        /// Lists every converter except SYNC1811 types by display name, and fills the upload types
        /// in the order display1811 relies on: 0 LAN, 1 WAN, 2 serial. When eleKey yields a device
        /// ID, that device is preselected for updating.
        /// </summary>
        private void initControls(string eleKey)
        {
            cmbDeviceName.Items.Clear();
            converterList = appWrapperObj.EC_getConverterList(eleKey);
            foreach (KeyValuePair<string, string> item in converterList)
            {
                if(appWrapperObj.EC_getConverterType(item.Value)!="SYNC1811")
                cmbDeviceName.Items.Add(item.Key);
            }

            BindingSource dsBind = new BindingSource();
            dsBind.DataSource = appWrapperObj.EC_getLatestDeviceModelList();

            cmbUploadType.Items.Clear();
            cmbUploadType.Items.Add("Use LAN IP");
            cmbUploadType.Items.Add("Use WAN IP");
            cmbUploadType.Items.Add("Use Serial Port");
            cmbUploadType.SelectedIndex = 0;

            // Also kept in the public deviceID field.
            string devID = GlobalData.KeyGenerator.GetDeviceID(eleKey);
            deviceID = devID;
            

            if (!string.IsNullOrEmpty(devID))
            {
                // The radio's handler is wired to Click, so setting Checked here does not run it;
                // the HMI checkbox state is set directly below instead.
                this.rdBtnAppendToDev.Checked = true;
                foreach (KeyValuePair<string, string> item in converterList)
                {
                    if (GlobalData.KeyGenerator.GetDeviceID(item.Value) == devID)
                    {
                        // On a drop-down list, setting Text to a listed name selects that item,
                        // which raises SelectedIndexChanged and fills the IP address from the
                        // device.
                        cmbDeviceName.Text = item.Key;
                        if (appWrapperObj.EC_isHMISupportAvail(item.Value))
                        {
                            chkHMIFiles.Enabled = true;
                        }
                        else
                        {
                            chkHMIFiles.Enabled = false;
                            chkHMIFiles.Checked = false;
                        }
                        // A SYNC1811, left out of the list above, is still matched here: it switches to WAN.
                        cmbUploadType.SelectedIndex = 0;
                        if (appWrapperObj.EC_getConverterType(devID) == "SYNC1811")
                            cmbUploadType.SelectedIndex = 1;
                        break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns the temp path plus "EC" and the first number from 1 with no existing directory,
        /// e.g. EC1 and EC2 exist, so it returns EC3. The directory is not created.
        /// </summary>
        private string GetTempDir()
        {
            string tempFolderName = "EC";
            int count = 1;

            string tempFolder = System.IO.Path.GetTempPath() + tempFolderName + count++;
            while (Directory.Exists(tempFolder))
                tempFolder = System.IO.Path.GetTempPath() + tempFolderName + count++;
           
            

            return tempFolder;
        }
       

        /// <summary>
        /// Checks run in order and stop at the first failure, each after a message box. Import mode
        /// defers to CanAddDevice. Update mode needs a device and, when the configuration file is
        /// selected and the device already has protocol configuration children, a Yes to the
        /// warning that they will be removed.
        /// </summary>
        private bool validateForm()
        {
            if (GlobalData.GeneralValidation.isIPAddressZero(ipAddrConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (rdBtnSaveToDirectory.Checked)
            {
                if (string.IsNullOrEmpty(txtBxSaveDirectory.Text))
                {
                    MessageBox.Show(Resource.selectafoldertosavethefile, Resource.selectfolder, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (System.IO.Directory.Exists(txtBxSaveDirectory.Text)==false)
                {
                    MessageBox.Show(Resource.selectedfolder + " " + txtBxSaveDirectory.Text + " " + Resource.notfound, Resource.foldernotfound, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            if (rdBtnImportToConfign.Checked)
            {
                return configCtrlr.CanAddDevice();
            }
            else if (rdBtnAppendToDev.Checked)
            {
                if (string.IsNullOrEmpty(cmbDeviceName.Text))
                {
                    MessageBox.Show(Resource.pleaseselectadevicetoupdate, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (chkBxConfigFile.Checked)
                {
                    // The combo box is a drop-down list, so its text is always one of
                    // converterList's keys here.
                    string key = converterList[cmbDeviceName.Text];
                    if (appWrapperObj.EC_getProtConfigChildCount(key) > 0)
                    {
                        if (MessageBox.Show(Resource.updatingtheconfigurationfilewillremovethechannelswhicharecurrentlyconfigured + " " + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Swaps between the main panel and the embedded SYNC1811 form to match the selected upload
        /// type.
        /// </summary>
        private void cmbUploadType_SelectedIndexChanged(object sender, EventArgs e)
        {
            display1811(cmbUploadType.SelectedIndex);
        }

        private void cmbDeviceName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string devName = cmbDeviceName.Text;

                // A name missing from the map throws, and the catch shows the message.
                string key = converterList[devName];

                this.ipAddrConnect.Text = appWrapperObj.EC_getLANIP(key);
                if (appWrapperObj.EC_isHMISupportAvail(key))
                {
                    chkHMIFiles.Enabled = true;
                }
                else
                {
                    chkHMIFiles.Enabled = false;
                    chkHMIFiles.Checked = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// With no listed devices, the option to update an existing device is disabled.
        /// </summary>
        private void fclsUploadFiles_Load(object sender, EventArgs e)
        {
            try
            {
                if (cmbDeviceName.Items.Count == 0)
                    rdBtnAppendToDev.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops any running DCCP thread and disconnects before the dialog is cancelled.
                terminateProcess();
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog frmBrowsefolder = new FolderBrowserDialog();
                if (frmBrowsefolder.ShowDialog() == DialogResult.OK)
                {
                    txtBxSaveDirectory.Text = frmBrowsefolder.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Wired to Click. The folder box and browse button follow the radio, and the braced block
        /// runs every time, so the HMI checkbox is enabled and cleared on each click.
        /// </summary>
        private void rdBtnSaveToDirectory_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtBxSaveDirectory.Enabled = btnBrowse.Enabled = rdBtnSaveToDirectory.Checked;
                {
                    chkHMIFiles.Enabled = true;
                    chkHMIFiles.Checked = false;
                }   
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Wired to Click. When the radio is checked and a device is already selected, the IP
        /// address and HMI availability are refreshed from that device.
        /// </summary>
        private void rdBtnAppendToDev_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                cmbDeviceName.Enabled = rdBtnAppendToDev.Checked;
                string devName = cmbDeviceName.Text;
                if (cmbDeviceName.Enabled && !string.IsNullOrEmpty(devName))
                {
                    string key = converterList[devName];
                    this.ipAddrConnect.Text = appWrapperObj.EC_getLANIP(key);
                    if (appWrapperObj.EC_isHMISupportAvail(key))
                    {
                        chkHMIFiles.Enabled = true;
                    }
                    else
                    {
                        chkHMIFiles.Enabled = false;
                        chkHMIFiles.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        public string deviceID = string.Empty;
        public bool ShowOnlyTheSelDev = false;
        /// <summary>
        /// Validates, shows progress, builds the flag and value dictionaries, selects the DCCP
        /// wrapper and calls EC_UploadFunc on the UI thread. The dialog closes with OK only if that
        /// call returns; an exception resets the status and shows its message.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            
            try
            {
                if (validateForm())
                {
                    EasyConnect.GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress("Initializing", 10);
                    updateStatusValues(10, Resource.initializingthevalues);
                    dialogRes = 0;
                    btnUpload.Enabled = false;

                    // One flag per option, keyed by the strings in the field declarations.
                    Dictionary<string, bool> checkedItems = new Dictionary<string, bool>();
                    checkedItems.Add(ConfigurationFile, chkBxConfigFile.Checked);
                    checkedItems.Add(ImportToConfiguration, rdBtnImportToConfign.Checked);
                    checkedItems.Add(AppendToDevice, rdBtnAppendToDev.Checked);
                    checkedItems.Add(SaveToDirectory, rdBtnSaveToDirectory.Checked);
                    checkedItems.Add(LanSettings, chkLanSettings.Checked);
                    checkedItems.Add(HMIFiles, chkHMIFiles.Checked);
                    // Always holds the folder path, the IP address and the device name, even when
                    // they do not apply to the chosen mode.
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    values.Add("SaveTODirectoryPath", txtBxSaveDirectory.Text);
                    values.Add("ipAddress", ipAddrConnect.Text);
                    values.Add("devicetoUpdate", cmbDeviceName.Text);
                    string devModel = "";
                    // Device ID and model are sent only when updating an existing device: the
                    // one chosen in the combo box.
                    if (rdBtnAppendToDev.Checked)
                    {
                        string devID = GlobalData.KeyGenerator.GetDeviceID(converterList[cmbDeviceName.Text]);
                        Converter conv = configCtrlr.GetConverterObj(devID);
                        // The model is the latest converter name for the device's converter type;
                        // in other modes it stays empty.
                        devModel = GlobalData.modelVariantMap.getLatestConvName(Convert.ToString(conv.converterType));
                        values.Add("deviceID", devID);
                    }
                    values.Add("deviceModel", devModel);
                    EasyConnect.GlobalData.UploadParams uploadParams = new GlobalData.UploadParams();
                    uploadParams.CheckedItems = checkedItems;
                    uploadParams.values = values;
                    
                    EasyConnect.GlobalData.CommParams param = new GlobalData.CommParams();
                    param.funcType = GlobalData.FUNCType.Download;
                    param.paramlist = new object[1] { uploadParams};

                    // The DCCP wrapper must be selected before EC_UploadFunc is called.
                    appWrapperObj.getWrapper(GlobalData.CommType.DCCP);

                    appWrapperObj.EC_UploadFunc(param);                    
                    


                    // Reached only if the upload returned without throwing.
                    btnUpload.Enabled = true;
                    dialogRes = 1;
                    
                    EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
                }

                // A failed validation leaves dialogRes at 0, so the dialog stays open.
                if (dialogRes > 0)
                    this.DialogResult = DialogResult.OK;
                updateStatusValues(0, Resource.pressuploadtoupload);
            }
            catch (Exception ex)
            {
                prgBar.Value = 0;
                lblStatus.Text = Resource.pressuploadtoupload;
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
            }
        }


        /// <summary>
        /// Shows the status strip items and sets them directly; prgBar.Value must lie within the
        /// bar's Minimum and Maximum or the assignment throws.
        /// </summary>
        public void updateStatusValues(int value, string statusMsg)
        {
            lblStatus.Visible = prgBar.Visible = true;
            prgBar.Value = value;
            lblStatus.Text = statusMsg;
        }

        /// <summary>
        /// Returns false when no thread is recorded. Otherwise it aborts the thread stored under
        /// consett if alive, disconnects that connection and empties the table, advancing the
        /// progress bar as it goes.
        /// </summary>
        private bool terminateProcess()
        {
            if (threadTable.Count > 0)
            {
                lblStatus.Text = string.Empty;
                prgBar.Visible = lblStatus.Visible = true;
                prgBar.Value = 10;
                prgBar.Value = 20;
                lblStatus.Text = Resource.terminatingprocesspleasewait;
                if (threadTable[consett].IsAlive)
                {
                    prgBar.Value = 25;
                    threadTable[consett].Abort();
                }
                dccpCtrlr.DisConnect(consett);
                prgBar.Value = 70;
                threadTable.Clear();
                return true;
            }
            return false;
        }        

        /// <summary>
        /// Rebuilds the device's LAN settings children from the downloaded data, then writes IP,
        /// subnet and gateway into each child from the LAN settings files. Needs ethCount, teamList
        /// and dstLanSettings to be filled first.
        /// </summary>
        public void uploadLanSettings(string devID)
        {
            Converter conv = configCtrlr.GetConverterObj(devID);
            DeviceController dc = configCtrlr.GetDeviceController(devID);
            // Eport holds the Ethernet port count for the SYNC4000 family below.
            EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)(dc).ConverterObj.Parameters["Eport"];
            GenericObject lanSettObj = conv.GetLanSettingsObj();
            ObjectController oc = ObjectController.Instance();


            // SYNC4000 family: the port count is saved, every LAN child is removed from the end
            // back so indices stay valid, and lan0 to lan(ethCount-1) are recreated and registered
            // in the device's object table, e.g. ethCount 2 gives lan0 and lan1.
            if (conv.converterType == ConverterList.SYNC4000CCG || conv.converterType == ConverterList.SYNC4000PDC || conv.converterType == ConverterList.SYNC4021M2MGateway || conv.converterType == ConverterList.SYNC4000Cloud)
            {
                List<Parameter> controlWords = new List<Parameter>();

                configCtrlr.ModifyParameter(conv.Elementkey, param, ethCount.ToString(), out controlWords, UpdateType.MODIFY);
                dc.SaveElement(dc.ConverterObj.Parent, lanSettObj, true);
                for (int i = lanSettObj.ChildList.Count - 1; i >= 0; i--)
                {
                    lanSettObj.ChildList.Remove(lanSettObj.ChildList[i]);
                }
                for (int i = 0; i < ethCount; i++)
                {
                    GenericObject att = oc.CreateLanInterface(lanSettObj, "lan" + i);
                    dc.getHTObjects().Add(att.Elementkey, att);
                }
            }

            // SYNC3000 and SYNC261 types: teaming, HSR and PRP children are first collected and
            // then removed, so the list is not changed while it is being walked, and one bond
            // interface is then created per teamList record.
            if (conv.converterType == ConverterList.SYNC3000S12R6 || conv.converterType == ConverterList.SYNC3000S12R4F1 || conv.converterType == ConverterList.SYNC3000S12R2F2 || conv.converterType == ConverterList.SYNC3000S12R4 || conv.converterType == ConverterList.SYNC3000S12R2 || conv.converterType == ConverterList.SYNC3000S12R6PDC || conv.converterType == ConverterList.SYNC3000S12R6M2MGateway || conv.converterType == ConverterList.SYNC261)
            {
                List<GenericObject> teamObjToBeRemovedList = new List<GenericObject>();
                for (int i = 0; i < lanSettObj.ChildList.Count; i++)
                {
                    if (lanSettObj.ChildList[i].ElementType == ElementType.Teaming || lanSettObj.ChildList[i].ElementType == ElementType.HSRInterface || lanSettObj.ChildList[i].ElementType==ElementType.PRPInterface)
                        teamObjToBeRemovedList.Add(lanSettObj.ChildList[i]);
                }
                foreach (GenericObject teamObj in teamObjToBeRemovedList)
                {
                    lanSettObj.ChildList.Remove(teamObj);
                }
                
                for (int i = 0; i < teamList.Count; i++)
                {
                    ASCIIEncoding ascii1 = new ASCIIEncoding();


                    String ifName = ascii1.GetString(teamList[i].IfName);
                    // The name is the text before the first NUL, e.g. the bytes "bond0" followed
                    // by NULs give "bond0"; the bytes must contain a NUL.
                    ifName = ifName.Substring(0, ifName.IndexOf('\0'));

                    TeamingInterface teamObj = (TeamingInterface)dc.CreatebondInterface(lanSettObj, ifName);
                    SaveTeamingInterface(teamObj, teamList[i]);
                }
            }

            // j counts the LAN settings files consumed; it is used only on the multi-interface
            // path.
            int j = 0;
            foreach (GenericObject itr in lanSettObj.ChildList)
            {
                List<Parameter> controlWords = new List<Parameter>();
                // With one interface, every child reads the same first file.
                if (ethCount == 1)
                {
                    if (File.Exists(dstLanSettings[0]))
                    {
                        
                        string[] arr1 = File.ReadAllLines(dstLanSettings[0]);
                        string s = arr1[0];
                        
                        string[] arr2 = s.Split(new char[]{'\0'});
                        string[] arr3 = new string[4];
                        int length = 0;
                        for (int k = 0; k < arr2.Length; k++)
                        {
                            if (arr2[k] != "")
                            {
                                arr3[length] = arr2[k];
                                arr3[length] = Regex.Replace(arr3[length], @"[^.0-9]", string.Empty);
                                length++;
                            }
                        }
                        EasyConnect.EasyConnectObjects.Parameter ipAdd = (EasyConnect.EasyConnectObjects.Parameter)itr.Parameters["Ip"];
                        configCtrlr.ModifyParameter(itr.Elementkey, ipAdd, arr3[1], out controlWords, UpdateType.LOAD);

                        EasyConnect.EasyConnectObjects.Parameter subnetMask = (EasyConnect.EasyConnectObjects.Parameter)itr.Parameters["Subnet"];
                        configCtrlr.ModifyParameter(itr.Elementkey, subnetMask, arr3[2], out controlWords, UpdateType.LOAD);
                        EasyConnect.EasyConnectObjects.Parameter gateWay = (EasyConnect.EasyConnectObjects.Parameter)itr.Parameters["Gateway"];
                        configCtrlr.ModifyParameter(itr.Elementkey, gateWay, arr3[3], out controlWords, UpdateType.LOAD);

                    }
                }
                else
                {
                    // Each child takes the next path in order. j advances only when the file
                    // exists, so after a missing file the next child tries the same path, and the
                    // loop stops after six files.
                    if (File.Exists(dstLanSettings[j]))
                    {
                        
                        string[] arr1 = File.ReadAllLines(dstLanSettings[j]);
                        string s = arr1[0];
                        {
                            List<string> arr2 = new List<string>(s.Split(new char[] { '\0' }));
                            // The line holds label, IP, subnet and gateway, each in its own place.
                            // Each field is reduced to letters, digits and dots, and a field after
                            // the first that is not a valid IP address is left empty in its place,
                            // so the fields after it keep theirs.
                            for (int k = arr2.Count-1; k >= 0; k--)
                            {
                                string s1 = arr2[k];
                                if (string.IsNullOrEmpty(s1))
                                    arr2[k] = string.Empty;
                                else
                                {
                                    s1 = Regex.Replace(arr2[k], @"[^.a-zA-Z0-9]", string.Empty);
                                    if (string.IsNullOrEmpty(s1))
                                        arr2[k] = string.Empty;
                                    else
                                    {
                                        arr2[k] = s1;
                                        if (k != 0 && !GlobalData.GeneralValidation.isValidIPAddress(s1))
                                        {
                                            arr2[k] = string.Empty;
                                            continue;
                                        }
                                    }
                                }
                               
                            }
                        
                       
                            // Positions 1 to 3 are read directly, so the line must hold at least
                            // four NUL-separated fields. An emptied field is written as an empty
                            // value, e.g. an invalid subnet leaves the subnet blank while the
                            // gateway is still set.
                            EasyConnect.EasyConnectObjects.Parameter ipAdd = (EasyConnect.EasyConnectObjects.Parameter)itr.Parameters["Ip"];
                            configCtrlr.ModifyParameter(itr.Elementkey, ipAdd, arr2[1].ToString(), out controlWords, UpdateType.LOAD);
                            EasyConnect.EasyConnectObjects.Parameter subnetMask = (EasyConnect.EasyConnectObjects.Parameter)itr.Parameters["Subnet"];
                            configCtrlr.ModifyParameter(itr.Elementkey, subnetMask, arr2[2], out controlWords, UpdateType.LOAD);
                            EasyConnect.EasyConnectObjects.Parameter gateWay = (EasyConnect.EasyConnectObjects.Parameter)itr.Parameters["Gateway"];
                            configCtrlr.ModifyParameter(itr.Elementkey, gateWay, arr2[3], out controlWords, UpdateType.LOAD);

                        }
                        j++;
                        if (j >= 6)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the interface name, IP, subnet and gateway, each decoded as ASCII up to the first
        /// NUL, then the Default flag from the first isDefault element's ToString, and the slave
        /// interface list built by getSlaveInterfaces.
        /// </summary>
        private void SaveTeamingInterface(TeamingInterface intObj, ReduntantIPInf teamingInfo)
        {
            List<Parameter> controlWords;

            ASCIIEncoding ascii = new ASCIIEncoding();

            EasyConnect.EasyConnectObjects.Parameter nameParam = (EasyConnect.EasyConnectObjects.Parameter)intObj.Parameters["Name"];
            EasyConnect.EasyConnectObjects.Parameter ipParam = (EasyConnect.EasyConnectObjects.Parameter)intObj.Parameters["Ip"];
            EasyConnect.EasyConnectObjects.Parameter netMaskParam = (EasyConnect.EasyConnectObjects.Parameter)intObj.Parameters["Subnet"];
            EasyConnect.EasyConnectObjects.Parameter gateParam = (EasyConnect.EasyConnectObjects.Parameter)intObj.Parameters["Gateway"];
            EasyConnect.EasyConnectObjects.Parameter alisParam = (EasyConnect.EasyConnectObjects.Parameter)intObj.Parameters["SlaveInterfaces"];
            EasyConnect.EasyConnectObjects.Parameter defaultParam = (EasyConnect.EasyConnectObjects.Parameter)intObj.Parameters["Default"];

            string value = string.Empty;
            value = ascii.GetString(teamingInfo.IfName);
            value = value.Substring(0, value.IndexOf('\0'));

            intObj.ModifyParameter(nameParam, value, out controlWords, UpdateType.MODIFY);

            value = ascii.GetString(teamingInfo.BondIp);
            value = value.Substring(0, value.IndexOf('\0'));
            intObj.ModifyParameter(ipParam, value, out controlWords, UpdateType.MODIFY);

            value = ascii.GetString(teamingInfo.Net);
            value = value.Substring(0, value.IndexOf('\0'));
            intObj.ModifyParameter(netMaskParam, value, out controlWords, UpdateType.MODIFY);

            value = ascii.GetString(teamingInfo.Gate);
            value = value.Substring(0, value.IndexOf('\0'));
            intObj.ModifyParameter(gateParam, value, out controlWords, UpdateType.MODIFY);

            value = teamingInfo.isDefault[0].ToString();
            intObj.ModifyParameter(defaultParam, value, out controlWords, UpdateType.MODIFY);

            intObj.ModifyParameter(alisParam, TeamingInterface.getSlaveInterfaces(teamingInfo.Slaves), out controlWords, UpdateType.MODIFY);
        }
        
        /// <summary>
        /// THis method will retrives all the uploaded settings.
        /// </summary>
        /// <param name="consett">connectionsettings</param>
        /// <param name="converterType">converterType</param>
        public int getSettings(ConnectionSettings consett, GlobalData.ConverterList converterType)
        {
            // Creates a new controller in place of the field's, requests the LAN settings and
            // returns the Ethernet count. The returned address lists are discarded, and any
            // exception is swallowed, so a failed connection returns 0.
            int ethercount = 0;
            try
            {
                // This local always starts true and hides the field of the same name.
                bool IsContinue = true;
                List<string> eth0 = new List<string>();
                List<string> eth1 = new List<string>();
                List<string> gate0 = new List<string>();
                List<string> gate1 = new List<string>();
                string netMask = "";
                string tunnelAddr = "";
                string paddr = "";
                //Get Lan settings
                dccpCtrlr = new DCCPCommnController();
                EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.connectingto + " " + consett.IPAddress, 20);
                if (IsContinue)
                {
                    dccpCtrlr.getLanSettings(consett, EasyConnect.GlobalData.ButtonID.VELDARIO_GET_LAN_SETTINGS, out eth0, out eth1, out gate0, out gate1, out paddr, out tunnelAddr, out netMask);
                    ethercount = dccpCtrlr.getEthernetcount();
                }

            }
            catch (Exception)
            {
            }
            return ethercount;
        }

        public List<string> getPagenames(string webConfigFilePath)
        {
            // Returns the names of the element children of the first pageconfig element in the
            // file, in document order, or an empty list when there is none. Load errors are not
            // caught.
            List<string> pagenames = new List<string>();
            XmlDocument webconfig = new XmlDocument();
            // A null resolver stops the document from fetching external entities or DTDs while
            // loading.
            webconfig.XmlResolver = null;
            webconfig.Load(webConfigFilePath);
            XmlNode pageconfignode = webconfig.SelectSingleNode(".//pageconfig");
            if (pageconfignode != null)
            {
                for (int i = 0; i < pageconfignode.ChildNodes.Count; i++)
                {
                    XmlNode xn = pageconfignode.ChildNodes[i];
                    if (xn.NodeType == XmlNodeType.Element)
                        pagenames.Add(xn.Name);
                }
            }
            return pagenames;
        }

        public void uploadHMIFiles(string devID, bool isDeviceAppend)
        {

            // Removes the existing web server settings from the tree and the configuration,
            // recreates webServr.conf when updating an existing device, copies the HMI files into
            // the device's HMI folder and reloads the web server settings.
            Converter conv = configCtrlr.GetConverterObj(devID);
            DeviceController dc = configCtrlr.GetDeviceController(devID);

            string mimicFolder = string.Empty;
            GenericObject webSettObj = configCtrlr.GetConverterObj(devID).GetWebServrSettingsObj();
            if (webSettObj != null)
            {
                configCtrlr.GetConfigurator().deleteTreeNode(webSettObj.Elementkey, false, "HMI");
                configCtrlr.DeleteElement(webSettObj.Elementkey);
            }
            if (isDeviceAppend)
            {
                createWebserverNode(devID);
            }
            if (dstWebConfigFiles.Count > 1)
            {
                foreach (string paths in dstWebConfigFiles)
                {
                    if (Path.GetExtension(paths).ToLower() == ".kbd")
                    {
                        string srcfiledir = Path.GetDirectoryName(paths);
                        string mimicfileName = srcfiledir + "\\" + Path.GetFileNameWithoutExtension(paths) + ".mimic";
                        string mapfile = srcfiledir + "\\" + Path.GetFileNameWithoutExtension(paths) + ".map";
                        // A .kbd file is copied only with its .mimic file beside it; a .map file
                        // with the same base name goes along when present. Copies overwrite
                        // existing files.
                        if (File.Exists(mimicfileName))
                        {
                            mimicFolder = ProjectFileController.Instance().GetHMIFolder(devID);
                            if (!Directory.Exists(mimicFolder))
                            {
                                Directory.CreateDirectory(mimicFolder);
                            }                            
                            File.Copy(paths, mimicFolder + "\\" + Path.GetFileName(paths), true);
                            File.Copy(mimicfileName, mimicFolder + "\\" + Path.GetFileName(mimicfileName), true);
                            if (File.Exists(mapfile))
                            {
                                File.Copy(mapfile, mimicFolder + "\\" + Path.GetFileName(mapfile), true);
                            }
                        }
                        
                    }
                }
                // mimicFolder is set only once some .kbd file had its .mimic, so without one the
                // configuration files are not copied.
                if (Directory.Exists(mimicFolder))
                {
                    File.Copy(webConfigFilePath, mimicFolder + "\\" + Path.GetFileName(webConfigFilePath), true);
                }
                if (Directory.Exists(mimicFolder))
                {
                    if (File.Exists(popupConfigFilePath))
                        File.Copy(popupConfigFilePath, mimicFolder + "\\" + Path.GetFileName(popupConfigFilePath), true);
                }
                //Copy other hmi files(Ex.notification sound)
                foreach (string paths in dstWebHMIOtherFiles)
                {
                    string srcfiledir = Path.GetDirectoryName(paths);
                    if (File.Exists(paths))
                    {
                        File.Copy(paths, mimicFolder + "\\" + Path.GetFileName(paths), true);
                    }
                }
            }
            // Runs in every case, so the device reloads its web server settings even when no files
            // were copied.
            configCtrlr.GetDeviceController(devID).LoadWebServerSettingsFile();
        }

        public bool isWebHMIExists(string filepath)
        {
            // True when the file has a WEBHMISettings element containing a WEBHMIEnable element;
            // its value is not checked. A missing file or bad XML returns false.
            try
            {
                XmlDocument webSettingDoc = new XmlDocument();
                webSettingDoc.XmlResolver = null;
                webSettingDoc.Load(filepath);
                XmlNode webHMIbtnNode = webSettingDoc.SelectSingleNode(".//WEBHMISettings");
                if (webHMIbtnNode == null)
                {
                    return false;
                }
                XmlNode webHmiEnableNode = webHMIbtnNode.SelectSingleNode(".//WEBHMIEnable");
                if (webHmiEnableNode == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Creating webSettings Node manually
        public void createWebserverNode(string eleKey)
        {
            // Copies the Value of WEBHMISettings/WEBHMIEnable in dstSettFile into a new
            // webServr.conf shaped WebserverSettings/Webserver1/ENWEBSERVR. The device's web
            // settings folder is deleted and recreated first, and nothing happens if the element
            // or attribute is missing.
            XmlDocument settingDoc = new XmlDocument();
            settingDoc.XmlResolver = null;
            settingDoc.Load(dstSettFile);
            XmlNode webHMIbutton = settingDoc.SelectSingleNode(".//WEBHMISettings");
            if (webHMIbutton != null)
            {
                XmlNode webHMIEnableNode = webHMIbutton.SelectSingleNode(".//WEBHMIEnable");
                if (webHMIEnableNode != null)
                {
                    if (webHMIEnableNode.Attributes["Value"] != null)
                    {
                        string webHMIEnabledStatus = webHMIEnableNode.Attributes["Value"].Value;

                        string devId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(eleKey);
                        string wbsettfolder = EasyConnect.DBManagement.ProjectFileController.Instance().GetWebSettingsFolder(devId);

                        XmlDocument doc = new XmlDocument();
                        XmlElement WebserverSettingsrootElement = doc.CreateElement("WebserverSettings");
                        doc.AppendChild(WebserverSettingsrootElement);
                        XmlElement Webserver1rootElement = doc.CreateElement("Webserver1");
                        WebserverSettingsrootElement.AppendChild(Webserver1rootElement);
                        XmlElement ENWebHmiEnableNode = doc.CreateElement("ENWEBSERVR");
                        ENWebHmiEnableNode.SetAttribute("Value", webHMIEnabledStatus);
                        Webserver1rootElement.AppendChild(ENWebHmiEnableNode);
                        if (Directory.Exists(wbsettfolder)) Directory.Delete(wbsettfolder, true);
                        Directory.CreateDirectory(wbsettfolder);
                        doc.Save(wbsettfolder + @"\webServr.conf");
                    }
                }
            }
        }

        public List<string> getImageFileNames(string mimicFilepath)
        {
            // Returns the inner text of every image element in the mimic file in document order,
            // duplicates included.
            List<string> imgFileNames = new List<string>();

            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.Load(mimicFilepath);
            XmlNodeList imgNodes = xdoc.SelectNodes("//image");
            for (int i = 0; i < imgNodes.Count; i++)
            {
                XmlNode img = imgNodes.Item(i);
                imgFileNames.Add(img.InnerText);
            }
            return imgFileNames;
        }

        

        public List<string> getpopUpPagenames(string popUpConfigFile)
        {
            // Same as getPagenames, but for the POPUPCONFIG element; XPath names are
            // case-sensitive, so the tag must match exactly.
            List<string> pagenames = new List<string>();

            XmlDocument webconfig = new XmlDocument();
            webconfig.XmlResolver = null;
            webconfig.Load(popUpConfigFile);
            XmlNode popupconfignode = webconfig.SelectSingleNode(".//POPUPCONFIG");
            if (popupconfignode != null)
            {
                for (int i = 0; i < popupconfignode.ChildNodes.Count; i++)
                {
                    XmlNode xn = popupconfignode.ChildNodes[i];
                    if (xn.NodeType == XmlNodeType.Element)
                        pagenames.Add(xn.Name);
                }
            }
            return pagenames;
        }

        /// <summary>
        /// Index 0 removes the embedded form and shows the main panel. Index 1 or 2 hides the panel
        /// and creates the embedded form once, passing index - 1 (0 for WAN, 1 for serial); later
        /// calls only switch its mode.
        /// </summary>
        public void display1811(int index)
        {
            if (index == 0)
            {
                if (pnlBottom.Controls.Contains(sync1811UploadForm))
                {
                    pnlBottom.Controls.Remove(sync1811UploadForm);
                }
                sync1811UploadForm = null;
                pnlMain.Visible = true;
            }
            else
            {
                if (index == 2)
                {
                    // With no serial ports the type falls back to WAN. Setting SelectedIndex
                    // raises the change event, so display1811(1) runs before this return.
                    if (SerialPort.GetPortNames().Length == 0)
                    {
                        MessageBox.Show("Serial port is not available in your system.!!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbUploadType.SelectedIndex = 1;
                        return;
                    }
                }
                pnlMain.Visible = false;
                if (sync1811UploadForm == null)
                {
                    sync1811UploadForm = new fclsSYNC1800Upload(index - 1, this);
                    // A Form must stop being top-level before it can be added as a child control.
                    sync1811UploadForm.TopLevel = false;
                    if (!pnlBottom.Controls.Contains(sync1811UploadForm))
                        pnlBottom.Controls.Add(sync1811UploadForm);
                    sync1811UploadForm.display(index - 1);
                    sync1811UploadForm.Show();
                    // Grows the dialog so the embedded form fits, and never shrinks it, e.g. a
                    // right edge of 600 in a panel 500 wide adds 100 to the width.
                    Size += new System.Drawing.Size(Math.Max(0, sync1811UploadForm.Right - pnlBottom.ClientSize.Width), Math.Max(0, sync1811UploadForm.Bottom - pnlBottom.ClientSize.Height));
                    
                }
                else
                {
                    sync1811UploadForm.display(index - 1);
                }
            }
        }

        /// <summary>
        /// Stops the embedded form's work when the dialog closes; its exceptions are ignored so
        /// closing goes on.
        /// </summary>
        private void fclsUploadFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sync1811UploadForm != null)
            {
                try
                {
                    sync1811UploadForm.terminateProcess();
                }
                catch (Exception)
                {

                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's components before the base form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the layout from resources and wires the handlers; the two radio handlers are
        /// wired to Click, not CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsUploadFiles));
            this.cmbUploadType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblUpdateType = new System.Windows.Forms.Label();
            this.topPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelMainTop = new System.Windows.Forms.Panel();
            this.ipAddrConnect = new IPAddressControlLib.IPAddressControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.prgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.pnlMainFill = new System.Windows.Forms.Panel();
            this.gpxBtns = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pnlUploadOptions = new System.Windows.Forms.Panel();
            this.gpBxDevice = new System.Windows.Forms.GroupBox();
            this.rdBtnAppendToDev = new System.Windows.Forms.RadioButton();
            this.cmbDeviceName = new System.Windows.Forms.ComboBox();
            this.txtBxSaveDirectory = new System.Windows.Forms.TextBox();
            this.rdBtnImportToConfign = new System.Windows.Forms.RadioButton();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.rdBtnSaveToDirectory = new System.Windows.Forms.RadioButton();
            this.pnlFiles = new System.Windows.Forms.Panel();
            this.gpBxFiles = new System.Windows.Forms.GroupBox();
            this.chkHMIFiles = new System.Windows.Forms.CheckBox();
            this.chkLanSettings = new System.Windows.Forms.CheckBox();
            this.chkBxConfigFile = new System.Windows.Forms.CheckBox();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlForm = new System.Windows.Forms.Panel();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelMainTop.SuspendLayout();
            this.pnlMainFill.SuspendLayout();
            this.gpxBtns.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlUploadOptions.SuspendLayout();
            this.gpBxDevice.SuspendLayout();
            this.pnlFiles.SuspendLayout();
            this.gpBxFiles.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlForm.SuspendLayout();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbUploadType
            // 
            this.cmbUploadType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUploadType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbUploadType, "cmbUploadType");
            this.cmbUploadType.Name = "cmbUploadType";
            this.cmbUploadType.SelectedIndexChanged += new System.EventHandler(this.cmbUploadType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblUpdateType);
            this.groupBox1.Controls.Add(this.cmbUploadType);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblUpdateType
            // 
            resources.ApplyResources(this.lblUpdateType, "lblUpdateType");
            this.lblUpdateType.Name = "lblUpdateType";
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topPanel.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.topPanel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panelMainTop
            // 
            this.panelMainTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMainTop.Controls.Add(this.ipAddrConnect);
            this.panelMainTop.Controls.Add(this.label1);
            resources.ApplyResources(this.panelMainTop, "panelMainTop");
            this.panelMainTop.Name = "panelMainTop";
            // 
            // ipAddrConnect
            // 
            this.ipAddrConnect.AutoHeight = true;
            this.ipAddrConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddrConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipAddrConnect, "ipAddrConnect");
            this.ipAddrConnect.Name = "ipAddrConnect";
            this.ipAddrConnect.ReadOnly = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Spring = true;
            // 
            // prgBar
            // 
            this.prgBar.Name = "prgBar";
            resources.ApplyResources(this.prgBar, "prgBar");
            // 
            // pnlMainFill
            // 
            this.pnlMainFill.Controls.Add(this.gpxBtns);
            this.pnlMainFill.Controls.Add(this.statusStrip1);
            this.pnlMainFill.Controls.Add(this.pnlUploadOptions);
            this.pnlMainFill.Controls.Add(this.pnlFiles);
            resources.ApplyResources(this.pnlMainFill, "pnlMainFill");
            this.pnlMainFill.Name = "pnlMainFill";
            // 
            // gpxBtns
            // 
            this.gpxBtns.Controls.Add(this.btnClose);
            this.gpxBtns.Controls.Add(this.btnUpload);
            resources.ApplyResources(this.gpxBtns, "gpxBtns");
            this.gpxBtns.Name = "gpxBtns";
            this.gpxBtns.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUpload
            // 
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgBar,
            this.lblStatus});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // pnlUploadOptions
            // 
            this.pnlUploadOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUploadOptions.Controls.Add(this.gpBxDevice);
            resources.ApplyResources(this.pnlUploadOptions, "pnlUploadOptions");
            this.pnlUploadOptions.Name = "pnlUploadOptions";
            // 
            // gpBxDevice
            // 
            this.gpBxDevice.Controls.Add(this.rdBtnAppendToDev);
            this.gpBxDevice.Controls.Add(this.cmbDeviceName);
            this.gpBxDevice.Controls.Add(this.txtBxSaveDirectory);
            this.gpBxDevice.Controls.Add(this.rdBtnImportToConfign);
            this.gpBxDevice.Controls.Add(this.btnBrowse);
            this.gpBxDevice.Controls.Add(this.rdBtnSaveToDirectory);
            resources.ApplyResources(this.gpBxDevice, "gpBxDevice");
            this.gpBxDevice.Name = "gpBxDevice";
            this.gpBxDevice.TabStop = false;
            // 
            // rdBtnAppendToDev
            // 
            resources.ApplyResources(this.rdBtnAppendToDev, "rdBtnAppendToDev");
            this.rdBtnAppendToDev.Name = "rdBtnAppendToDev";
            this.rdBtnAppendToDev.UseVisualStyleBackColor = true;
            this.rdBtnAppendToDev.Click += new System.EventHandler(this.rdBtnAppendToDev_CheckedChanged);
            // 
            // cmbDeviceName
            // 
            this.cmbDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbDeviceName, "cmbDeviceName");
            this.cmbDeviceName.FormattingEnabled = true;
            this.cmbDeviceName.Name = "cmbDeviceName";
            this.cmbDeviceName.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceName_SelectedIndexChanged);
            // 
            // txtBxSaveDirectory
            // 
            resources.ApplyResources(this.txtBxSaveDirectory, "txtBxSaveDirectory");
            this.txtBxSaveDirectory.Name = "txtBxSaveDirectory";
            // 
            // rdBtnImportToConfign
            // 
            resources.ApplyResources(this.rdBtnImportToConfign, "rdBtnImportToConfign");
            this.rdBtnImportToConfign.Checked = true;
            this.rdBtnImportToConfign.Name = "rdBtnImportToConfign";
            this.rdBtnImportToConfign.TabStop = true;
            this.rdBtnImportToConfign.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // rdBtnSaveToDirectory
            // 
            resources.ApplyResources(this.rdBtnSaveToDirectory, "rdBtnSaveToDirectory");
            this.rdBtnSaveToDirectory.Name = "rdBtnSaveToDirectory";
            this.rdBtnSaveToDirectory.UseVisualStyleBackColor = true;
            this.rdBtnSaveToDirectory.Click += new System.EventHandler(this.rdBtnSaveToDirectory_CheckedChanged);
            // 
            // pnlFiles
            // 
            this.pnlFiles.Controls.Add(this.gpBxFiles);
            resources.ApplyResources(this.pnlFiles, "pnlFiles");
            this.pnlFiles.Name = "pnlFiles";
            // 
            // gpBxFiles
            // 
            this.gpBxFiles.Controls.Add(this.chkHMIFiles);
            this.gpBxFiles.Controls.Add(this.chkLanSettings);
            this.gpBxFiles.Controls.Add(this.chkBxConfigFile);
            resources.ApplyResources(this.gpBxFiles, "gpBxFiles");
            this.gpBxFiles.Name = "gpBxFiles";
            this.gpBxFiles.TabStop = false;
            // 
            // chkHMIFiles
            // 
            resources.ApplyResources(this.chkHMIFiles, "chkHMIFiles");
            this.chkHMIFiles.Name = "chkHMIFiles";
            this.chkHMIFiles.UseVisualStyleBackColor = true;
            // 
            // chkLanSettings
            // 
            resources.ApplyResources(this.chkLanSettings, "chkLanSettings");
            this.chkLanSettings.Checked = true;
            this.chkLanSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLanSettings.Name = "chkLanSettings";
            this.chkLanSettings.UseVisualStyleBackColor = true;
            // 
            // chkBxConfigFile
            // 
            resources.ApplyResources(this.chkBxConfigFile, "chkBxConfigFile");
            this.chkBxConfigFile.Checked = true;
            this.chkBxConfigFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBxConfigFile.Name = "chkBxConfigFile";
            this.chkBxConfigFile.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.pnlMainFill);
            this.pnlMain.Controls.Add(this.panelMainTop);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlMain);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlForm
            // 
            this.pnlForm.Controls.Add(this.pnlBottom);
            this.pnlForm.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlForm, "pnlForm");
            this.pnlForm.Name = "pnlForm";
            // 
            // pnlBtns
            // 
            this.pnlBtns.Controls.Add(this.pnlForm);
            resources.ApplyResources(this.pnlBtns, "pnlBtns");
            this.pnlBtns.Name = "pnlBtns";
            // 
            // fclsUploadFiles
            // 
            this.AcceptButton = this.btnUpload;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlBtns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsUploadFiles";
            this.Load += new System.EventHandler(this.fclsUploadFiles_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsUploadFiles_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelMainTop.ResumeLayout(false);
            this.panelMainTop.PerformLayout();
            this.pnlMainFill.ResumeLayout(false);
            this.pnlMainFill.PerformLayout();
            this.gpxBtns.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlUploadOptions.ResumeLayout(false);
            this.gpBxDevice.ResumeLayout(false);
            this.gpBxDevice.PerformLayout();
            this.pnlFiles.ResumeLayout(false);
            this.gpBxFiles.ResumeLayout(false);
            this.gpBxFiles.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlForm.ResumeLayout(false);
            this.pnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public ComboBox cmbUploadType;
        private GroupBox groupBox1;
        private Label lblUpdateType;
        private Panel topPanel;
        private Panel panel1;
        private Panel panelMainTop;
        /// <summary>
        /// Its text is checked by validateForm and sent as the "ipAddress" value.
        /// </summary>
        private IPAddressControlLib.IPAddressControl ipAddrConnect;
        private Label label1;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar prgBar;
        private Panel pnlMainFill;
        private GroupBox gpxBtns;
        private Button btnClose;
        private Button btnUpload;
        private StatusStrip statusStrip1;
        private Panel pnlUploadOptions;
        private GroupBox gpBxDevice;
        private RadioButton rdBtnAppendToDev;
        /// <summary>
        /// Items are converterList keys; its text selects the device to update.
        /// </summary>
        private ComboBox cmbDeviceName;
        private TextBox txtBxSaveDirectory;
        private RadioButton rdBtnImportToConfign;
        private Button btnBrowse;
        private RadioButton rdBtnSaveToDirectory;
        private Panel pnlFiles;
        private GroupBox gpBxFiles;
        /// <summary>
        /// Enabled only when the selected device supports HMI, and cleared whenever it is disabled.
        /// </summary>
        private CheckBox chkHMIFiles;
        private CheckBox chkLanSettings;
        private CheckBox chkBxConfigFile;
        private Panel pnlMain;
        private Panel pnlBottom;
        private Panel pnlForm;
        private Panel pnlBtns;
    }
}
