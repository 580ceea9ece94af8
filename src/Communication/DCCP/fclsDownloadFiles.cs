/*
 * Shows a dialog where the user picks which files and settings to download to a project device or
 * another device, then hands that choice to the DCCP wrapper. The constructor fills the device,
 * model and IP-type lists from the wrapper and registers two callbacks, so the wrapper can show
 * message boxes, progress and modal dialogs through this form while it works. The device, model
 * and IP-type handlers enable or clear the settings checkboxes by feature support. They also
 * switch between the normal layout, an embedded SYNC1811 download form, and an HSB layout with
 * main and standby IPs. On Download, validateForm must pass; the checkbox states and single values
 * are then packed into one DownloadParams, or two for HSB, and passed to downloadFunc, and the
 * dialog closes only when that reports success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.AppWrapper;
using EasyConnect.AppWrapper.Communication.DCCP;
using EasyConnect.Communication.DCCP.DccpPackage;
using EasyConnect.Communication.DCCP.VersionInformation;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.Properties;
using EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.User_Interface.GeneralForms;
using EasyConnect.UserInterface;

namespace EasyConnect.Communication.DCCP
{
    public partial class fclsDownloadFiles : Veldario_Form_Template
    {
        #region Private members
        private DCCPCommnController dccpCtrlr;
        /// <summary>
        /// Maps each device name shown in cmbDeviceName to its element key, as returned by
        /// EC_getConverterList. Every handler treats a name found here as a project device and any
        /// other name, such as the Other device entry, as a manual device.
        /// </summary>
        Dictionary<string, string> newConvList;
        /// <summary>
        /// Element key of the selected project device. It is set from the constructor argument,
        /// replaced when a project device is picked and set to null for a non-project entry.
        /// HSBConfigEasyHandler and cmbDeviceModel_SelectedIndexChanged pass it to the wrapper as
        /// it stands.
        /// </summary>
        string elementKey;
        /// <summary>
        /// Holds the last HSB status form created by showStatusWindow.
        /// </summary>
        fclsHSBDownloadStatus frmStatusDisply;
        Dictionary<ConnectionSettings, Thread> threadTable = new Dictionary<ConnectionSettings, Thread>();
        /// <summary>
        /// Reset to not chosen with an empty version text in initControls, then copied into every
        /// DownloadParams built on Download.
        /// </summary>
        public UpdatePacakgeInfo updatePkgInfo;
        /// <summary>
        /// Custom protocol list read at the end of initControls and handed to every DownloadParams.
        /// </summary>
        Dictionary<string, string> customProtcolList;
        /// <summary>
        /// Marker text put in the configuration file box when a project device is selected.
        /// validateForm skips the file-exists checks while the box holds exactly this text, and
        /// buttonDownload_Click then derives the device ID from the project instead of using a
        /// path.
        /// </summary>
        private const string FROM_PROJECT_FILE = "<From the configuration>";
        private ECWrapper appWrapperObj;
        /// <summary>
        /// These delegates are kept in fields after initCallbackFunctns registers them with the
        /// wrapper.
        /// </summary>
        private EasyConnect.AppWrapper.CallbackDefinitions.InvokeUICallbackUI UICallback;
        #endregion

        /// <summary>
        /// Each string below becomes a key of the checkedListItems dictionary built in
        /// buttonDownload_Click, paired with its checkbox state. The keys must stay distinct,
        /// because Dictionary.Add throws on a duplicate key and the whole download would fail into
        /// the catch.
        /// </summary>
        string ConfigurationFile = "Configuration File";
        string LicenseFile = "License File";
        string UpdatePackageFile = "UpdatePackageFile";
        string IEDName = "IED Name";
        string DialupSettings = "Dialup Settings";
        string RALBETOSettings = "RALBETO Settings";
        string SNMPSettings = "SNMP Settings";
        string VPNSettings = "VPN Settings";
        string TLSCredentials = "TLS Credentials";
        string DialinSettings = "Dialin Settings";
        string FirewallSettings = "Firewall Settings";
        string WebHMISettings = "Web HMI Settings";
        string PortForwarding = "Port Forwarding";

        /// <summary>
        /// InitializeComponent has to run first, because initControls reads and fills the designer
        /// controls. statusFunc and prgStatusFunc are set before the callbacks are registered,
        /// because notifyMsgFunc posts through them as soon as the wrapper reports status or
        /// progress.
        /// </summary>
        internal fclsDownloadFiles(string eleKey)
        {
            InitializeComponent();
            dccpCtrlr = new DCCPCommnController();
            // Status messages from the wrapper end up in updateStatusValues through this delegate.
            statusFunc = new Veldario_Form_Template.StatusFunc(updateStatusValues);
            // Progress messages from the wrapper go through fclsPrgBar.progressBarSettings instead
            // of this form's own status bar method.
            prgStatusFunc = new Veldario_Form_Template.updateProgressbar(fclsPrgBar.progressBarSettings);
            this.elementKey = eleKey;
            appWrapperObj = ECWrapper.Instance();
            // Filling the lists can raise the combo selection handlers, which read newConvList and
            // appWrapperObj, so both must be ready before this call.
            initControls(eleKey);
            initCallbackFunctns();
            // Mono's ShowDialog disables every open form, the SYNC1811 form embedded before it too.
            Shown += delegate { if (sync1811DownForm != null) sync1811DownForm.Enabled = true; };
        }

        string message = string.Empty;
        private EasyConnect.AppWrapper.CallbackDefinitions.DisplayMessageBoxCallbackUI MsgCallback;
        internal refreshTree refreshTreeNode = null;
        private bool isHSBConfigDownload = false;
        private Hashtable hsbDwnldStatTable = new Hashtable();

        /// <summary>
        /// The wrapper calls MsgCallback for message boxes, progress and status, and calls
        /// UICallback when it needs a modal dialog; both route back into this form.
        /// </summary>
        private void initCallbackFunctns()
        {
            MsgCallback = new EasyConnect.AppWrapper.CallbackDefinitions.DisplayMessageBoxCallbackUI(notifyMsgFunc);
            appWrapperObj.EC_SetCallbackNotifyMsg(MsgCallback);
            UICallback = new EasyConnect.AppWrapper.CallbackDefinitions.InvokeUICallbackUI(invokeUIFunction);
            appWrapperObj.EC_SetCallbackInvokeUI(UICallback);
        }
        /// <summary>
        /// For the two Yes/No box types it returns the user's answer: Yes gives true and No gives
        /// false. Every other message returns true. Message boxes are shown on the calling thread.
        /// Progress and status updates are posted with BeginInvoke, so they run later on the UI
        /// thread and the caller does not wait for them.
        /// </summary>
        private bool notifyMsgFunc(NotifyMsgParams msgParams)
        {
            switch (msgParams.type)
            {
                case NotifyMsgType.MsgBox:
                    // Any msgType without a case here falls to the break below and shows nothing.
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
                // BeginInvoke needs the form's window handle to exist, so progress messages can
                // only be posted once the form has been created.
                case NotifyMsgType.Prgressbar:
                    {
                        // Posts the value, the text and false to the progress delegate set in the
                        // constructor.
                        updateProgressbar d = prgStatusFunc;
                        this.BeginInvoke(d, new object[] { msgParams.prgValue, msgParams.msg, false });
                    }
                    break;
                case NotifyMsgType.Status:
                    {
                        StatusFunc d = statusFunc;
                        this.BeginInvoke(d, new object[] { msgParams.prgValue, msgParams.msg });
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Opens the modal dialog the wrapper asks for and returns whether the user confirmed it.
        /// The meaning and order of uiParams.args depend on formType: for UpgradeDCCP, for example,
        /// they are the converter, the settings controller, the connection settings and a string.
        /// </summary>
        private bool invokeUIFunction(UICallbackParams uiParams)
        {
            switch (uiParams.formType)
            {
                case FormType.Authenticate:
                    ConnectionSettings connSettings = (ConnectionSettings)uiParams.args[0];
                    fclsAuthenticate authForm = new fclsAuthenticate(connSettings);
                    // The credentials are passed on only after OK, from the static fields of
                    // fclsAuthenticate. Any other result returns false without setting them.
                    if (authForm.ShowDialog() != DialogResult.OK)
                        return false;
                    appWrapperObj.EC_SetAuthentication(fclsAuthenticate.userNAme, fclsAuthenticate.password);
                    return true;
                case FormType.UpgradeDCCP:
                    fclsUpgradeDccp upgradeForm = new fclsUpgradeDccp((ConverterList)uiParams.args[0], (CommnSettingsController)uiParams.args[1], (ConnectionSettings)uiParams.args[2], uiParams.args[3].ToString());
                    if (upgradeForm.ShowDialog() == DialogResult.OK)
                        return true;
                    else
                        return false;
                // This case counts only DialogResult.Yes as confirmation, while UpgradeDCCP above
                // counts OK.
                case FormType.UpdateDCCP:
                    fclsUpdateDccp updateForm = new fclsUpdateDccp((ConverterList)uiParams.args[0], (CommnSettingsController)uiParams.args[1], (ConnectionSettings)uiParams.args[2]);
                    if (updateForm.ShowDialog() == DialogResult.Yes)
                        return true;
                    else
                        return false;
                case FormType.HSBDownloadStatus:
                    return showStatusWindow((bool)uiParams.args[0], (Hashtable)uiParams.args[1]);
                case FormType.HSBAuthenticate:
                    // The six arguments are a flag, the connection settings and the download
                    // parameters, first for the main device and then for the standby device.
                    bool mainFlag = (bool)uiParams.args[0];
                    ConnectionSettings mainSettings = (ConnectionSettings)uiParams.args[1];
                    DownloadParams mainParams = (DownloadParams)uiParams.args[2];
                    bool standbyFlag = (bool)uiParams.args[3];
                    ConnectionSettings standbySettings = (ConnectionSettings)uiParams.args[4];
                    DownloadParams standbyParams = (DownloadParams)uiParams.args[5];
                    fclsHsbAuthenticate hsbAuthForm = new fclsHsbAuthenticate(mainFlag, mainSettings, mainParams, standbyFlag, standbySettings, standbyParams);
                    bool answered = hsbAuthForm.ShowDialog() == DialogResult.OK;
                    // The dialog sets isDownloadContinue on its own copies of the two (struct)
                    // DownloadParams: they go back to the wrapper.
                    uiParams.args[2] = hsbAuthForm.commonMain;
                    uiParams.args[5] = hsbAuthForm.commonStandby;
                    return answered;
                // Posts refreshSelNode to the UI thread with the first argument as the element
                // key, then falls through to return true.
                case FormType.UpdateIEDName:
                    refreshTreeNode = new refreshTree(refreshSelNode);
                    this.BeginInvoke(refreshTreeNode, new object[] { Convert.ToString(uiParams.args[0]) });
                    break;
            }
            return true;
        }
        
        /// <summary>
        /// Fills the device list from newConvList plus a final Other device entry, binds the model
        /// list, offers LAN and VPN IP types and preselects the device that matches eleKey. It then
        /// picks a model and a layout, and finally resets the update package info and loads the
        /// custom protocol list.
        /// </summary>
        private void initControls(string eleKey)
        {
            cmbDeviceName.Items.Clear();
            newConvList = appWrapperObj.EC_getConverterList(eleKey);
            // When the project contains a SYNC1811 converter, its download form is created and
            // embedded at once. The 1811 layout check further down receives containsSYNC1811
            // again, so that form stays shown.
            containsSYNC1811 = appWrapperObj.EC_getConverterContains1811();
            #region 1811 init
            if (containsSYNC1811)
            {
                sync1811DownForm = new fclsSYNC1800Download(eleKey, this);
                display1811(true, eleKey);
            }            
            #endregion
            foreach (KeyValuePair<string, string> kvp in newConvList)
            {
                cmbDeviceName.Items.Add(kvp.Key);
            }

            // Added last, so it is the one list entry that is never a key of newConvList.
            cmbDeviceName.Items.Add(Resource.otherdevice);

            cmbDeviceModel.Items.Clear();
            // The model combo is bound through a BindingSource, so its entries come from the
            // wrapper's latest model list rather than from Items.
            BindingSource bs = new BindingSource();
            bs.DataSource = appWrapperObj.EC_getLatestDeviceModelList();
            cmbDeviceModel.DataSource = bs;


            cmbIPAddress.Items.Clear();
            cmbIPAddress.Items.Add(Resource.uselanip);
            cmbIPAddress.Items.Add(Resource.usevpnip);

            // Preselects the first device whose device ID matches the one in eleKey. Setting Text
            // on a DropDownList combo selects the matching item, which can raise
            // cmbDeviceName_SelectedIndexChanged during construction.
            string sDeviceID = KeyGenerator.GetDeviceID(eleKey);
            if (!string.IsNullOrEmpty(sDeviceID))
            {
                foreach (var item in newConvList)
                {
                    if (KeyGenerator.GetDeviceID(item.Value) == sDeviceID)
                    {
                        this.cmbDeviceName.Text = item.Key;
                        break;
                    }
                }
            }

            // The IED name box is enabled only when the device's IEC61850_Server protocol folder
            // exists and contains at least one file. For a missing or empty folder, validateForm
            // does not check the name.
            string projectFolder = appWrapperObj.EC_getProtocolFileFolder(sDeviceID, "IEC61850_Server");
            if (Directory.Exists(projectFolder))
            {
                if (Directory.GetFiles(projectFolder).Length > 0)
                {
                    txtIedName.Enabled = true;
                }
                else
                {
                    txtIedName.Enabled = false;
                }
            }
            else
            {
                txtIedName.Enabled = false;
            }

            // When nothing matched, Other device is selected. For a matched device, the model
            // shown is the latest model name for its converter type.
            if (string.IsNullOrEmpty(this.cmbDeviceName.Text)) this.cmbDeviceName.Text = Resource.otherdevice;
            else
            {
                if (newConvList.ContainsKey(this.cmbDeviceName.Text))
                    this.cmbDeviceModel.Text = GlobalData.modelVariantMap.getLatestConvName(appWrapperObj.EC_getConverterType(Convert.ToString(newConvList[this.cmbDeviceName.Text]))).ToString();
                else
                    this.cmbDeviceModel.Text = "SYNC1811-M1( Cellular Gateway)";
            }
            // Falls back to the last connected model saved in settings if the list contains it,
            // otherwise to the first model. Items[0] needs the bound model list to have at least
            // one entry.
            if (string.IsNullOrEmpty(this.cmbDeviceModel.Text))
            {
                int devModel = Properties.Settings.Default.LastConnectedModel;
                string lastModelName = GlobalData.modelVariantMap.getLatestConvName(Convert.ToString(GatewayNames.GetDevModel(devModel)));
                if (cmbDeviceModel.Items.Contains(lastModelName))
                    this.cmbDeviceModel.Text = lastModelName;
                else
                    this.cmbDeviceModel.Text = Convert.ToString(cmbDeviceModel.Items[0]);
            }
            // Models whose text contains 2101 or 1911 get the normal layout with port forwarding
            // enabled. Passing containsSYNC1811 first means an embedded 1811 form still takes over
            // when the project has one, and the port forwarding flag is then ignored.
            if (this.cmbDeviceModel.Text.Contains("2101") || this.cmbDeviceModel.Text.Contains("1911"))
                display1811(containsSYNC1811, string.Empty, true);
            else
                display1811(containsSYNC1811);

            // With nothing selected, the IP type defaults to the first entry, the LAN IP.
            if (string.IsNullOrEmpty(this.cmbIPAddress.Text)) this.cmbIPAddress.Text = Convert.ToString(cmbIPAddress.Items[0]);

            // The HSB layout is checked only when no 1811 form is embedded, using the elementKey
            // given to the constructor.
            if (!containsSYNC1811)
                HSBConfigEasyHandler();

            //init update package info
            updatePkgInfo.isUpdatePkgChoosen = false;
            updatePkgInfo.updateVersionText = string.Empty;

            // Loaded once here and reused unchanged for every download from this dialog.
            customProtcolList = appWrapperObj.EC_getCustomProtocolList();
        }

        bool containsSYNC1811 = false;
        fclsSYNC1800Download sync1811DownForm = null;
        /// <summary>
        /// With show1811 true, it hides every normal panel and embeds the 1811 form as a child of
        /// pnlConfigurationFile, creating the form if needed. The form is then widened by the
        /// amount the child sticks out: if the child's Right is 700 and ClientSize.Width is 600,
        /// Width grows by 100, and it grows by 0 when the child already fits. With show1811 false,
        /// it removes the child, keeping it in the field for reuse, restores the panels and sets
        /// port forwarding.
        /// </summary>
        public void display1811(bool show1811, string elementKey="", bool dispPortFwd = false)
        {
            if (show1811)
            {
                pnlHeaderIP.Visible = false;
                pnlConf.Visible = false;
                grpSettings.Visible = false;
                statusStrip1.Visible = false;
                pnlButtons.Visible = false;
                if (sync1811DownForm == null)
                {
                    sync1811DownForm = new fclsSYNC1800Download(elementKey, this);
                }
                // The default empty key leaves the embedded form's current element key unchanged.
                if (elementKey != string.Empty)
                    sync1811DownForm.elementKey = elementKey;
                // A Form must stop being top-level before it can be added to another control's
                // Controls collection; adding a top-level form there throws.
                sync1811DownForm.TopLevel = false;
                // Mono centres a shown form on the screen even inside a panel: it goes to the panel's corner.
                sync1811DownForm.StartPosition = FormStartPosition.Manual;
                sync1811DownForm.Location = Point.Empty;
                pnlConfigurationFile.Controls.Add(sync1811DownForm);
                sync1811DownForm.Show();
                Width += Math.Max(0, sync1811DownForm.Right - ClientSize.Width);
            }
            else
            {
                // The Contains check makes the removal a no-op when the 1811 form was never
                // embedded.
                if (pnlConfigurationFile.Controls.Contains(sync1811DownForm))
                {
                    pnlConfigurationFile.Controls.Remove(sync1811DownForm);
                }
                pnlHeaderIP.Visible = true;
                pnlConf.Visible = true;
                pnlButtons.Visible = true;
                grpSettings.Visible = true;
                statusStrip1.Visible = true;
                                
                // Both branches uncheck port forwarding, so it only becomes enabled, never
                // preselected.
                if (dispPortFwd)
                {
                    chkPortForward.Enabled = true;
                    chkPortForward.Checked = false;
                }
                else
                {
                    chkPortForward.Enabled = false;
                    chkPortForward.Checked = false;
                }


            }
        }

        /// <summary>
        /// Runs on the UI thread, posted by notifyMsgFunc through statusFunc. A value outside the
        /// progress bar's range throws before the label text is set, and the empty catch drops that
        /// exception, so neither the bar nor the label changes for that message.
        /// </summary>
        public override void updateStatusValues(int value, string statusMsg)
        {
            try
            {
                lblStatus.Visible = true;
                prgBar.Visible = true;
                prgBar.Value = value;                
                lblStatus.Text = statusMsg;
            }
            catch (Exception) { }
        }
        
        #region Event Handler
        /// <summary>
        /// For a project device it stores the element key and picks the layout by converter type.
        /// It locks the model and configuration file fields to the project values, fills the
        /// connect IP for the chosen IP type and enables each settings checkbox by feature support.
        /// For any other entry it reopens manual entry, disables and unchecks every settings
        /// checkbox and clears elementKey. Both paths end by rechecking the HSB layout.
        /// </summary>
        private void cmbDeviceName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.newConvList.ContainsKey(this.cmbDeviceName.Text))
                {
                    elementKey = newConvList[this.cmbDeviceName.Text];
                    // Converter types containing 1911 or 2101 get the normal layout with port
                    // forwarding. Only the exact type string SYNC1811 embeds the 1811 form, and
                    // every other type gets the normal layout without port forwarding.
                    if (appWrapperObj.EC_getConverterType(elementKey).Contains("1911") || appWrapperObj.EC_getConverterType(elementKey).Contains("2101"))
                        display1811(false, this.newConvList[this.cmbDeviceName.Text], true);
                    else
                        display1811(appWrapperObj.EC_getConverterType(elementKey) == "SYNC1811", elementKey);
                    // display1811 has just created the 1811 form if it was missing, so it can be
                    // switched to this converter here.
                    if (appWrapperObj.EC_getConverterType(elementKey) == "SYNC1811")
                        sync1811DownForm.changeConverter(elementKey);

                    this.cmbDeviceModel.Text = appWrapperObj.EC_getModelDisplayName(elementKey);
                    this.txtBxConfigFile.Text = FROM_PROJECT_FILE;

                    this.cmbDeviceModel.Enabled = false;
                    this.txtBxConfigFile.Enabled = false;
                    this.buttonBrowseConfigFile.Enabled = false;
                    // If the IP type is neither LAN nor VPN, for example HSB IP, the connect IP is
                    // left as it was.
                    if (cmbIPAddress.Text == Resource.uselanip)
                    {
                        ipAddrConnect.Text = appWrapperObj.EC_getLANIP(elementKey);
                    }
                    if (cmbIPAddress.Text == Resource.usevpnip)
                        ipAddrConnect.Text = appWrapperObj.EC_getVPNIP(elementKey);

                    // An unsupported feature is disabled and also unchecked, so a leftover tick
                    // can't be sent in checkedListItems. A supported feature is only enabled, and
                    // its checked state is kept.
                    if (appWrapperObj.EC_CheckDeviceFeatureSupport("Dialup", elementKey))
                        chkBxDialupSett.Enabled = true;
                    else
                    {
                        chkBxDialupSett.Enabled = false;
                        chkBxDialupSett.Checked = false;
                    }
                    if (appWrapperObj.EC_CheckDeviceFeatureSupport("VPN", elementKey))
                        chkVpnSettings.Enabled = true;
                    else
                    {
                        chkVpnSettings.Enabled = false;
                        chkVpnSettings.Checked = false;
                    }

                    if (appWrapperObj.EC_CheckDeviceFeatureSupport("HMI", elementKey))
                        chkWebHMISettings.Enabled = true;
                    else
                    {
                        chkWebHMISettings.Enabled = false;
                        chkWebHMISettings.Checked = false;
                    }
                    
                    //Since these are the common features
                    chkSNMPSettings.Enabled = true;
                    chkTLSCredentials.Enabled = true;         
                    // TLS starts checked whenever the device supports TLS, so the certificates are
                    // included by default.
                    chkTLSCredentials.Checked = appWrapperObj.EC_CheckDeviceFeatureSupport("TLS", elementKey);
                    chkNATSettngs.Enabled = true;
                    chkRALBETOSettings.Enabled = true;

                    // Rebuilds the IP-type list for this device. Clearing the list and then
                    // selecting an entry can raise cmbConnectType_SelectedIndexChanged, which
                    // refills the connect IP.
                    HSBConfigEasyHandler();
                }
                else
                {
                    // Only the project marker is cleared, so a path the user typed or browsed
                    // earlier stays in the box.
                    if (this.txtBxConfigFile.Text == FROM_PROJECT_FILE)
                    {
                        this.txtBxConfigFile.Text = string.Empty;
                    }
                    cmbDeviceModel.Enabled = true;
                    this.txtBxConfigFile.Enabled = true;
                    this.buttonBrowseConfigFile.Enabled = true;
                    chkBxDialupSett.Checked = false;
                    chkBxDialupSett.Enabled = false;
                    chkVpnSettings.Checked = false;
                    chkVpnSettings.Enabled = false;
                    chkSNMPSettings.Enabled = false;
                    chkSNMPSettings.Checked = false;
                    chkTLSCredentials.Enabled = false;
                    chkTLSCredentials.Checked = false;
                    chkDialInSettings.Enabled = false;
                    chkDialInSettings.Checked = false;
                    chkRALBETOSettings.Enabled = false;
                    chkRALBETOSettings.Checked = false;
                    chkNATSettngs.Enabled = false;
                    chkNATSettngs.Checked = false;
                    chkWebHMISettings.Enabled = false;
                    chkWebHMISettings.Checked = false;
                    chkPortForward.Enabled = false;
                    chkPortForward.Checked = false;

                    // With elementKey null, HSBConfigEasyHandler asks the wrapper about a null
                    // key.
                    elementKey = null;
                    HSBConfigEasyHandler();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void cmbConnectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.newConvList.ContainsKey(this.cmbDeviceName.Text))
                {
                    if (cmbIPAddress.Text == Resource.uselanip)
                    {
                        ipAddrConnect.Text = appWrapperObj.EC_getLANIP(newConvList[this.cmbDeviceName.Text]);
                        toggleHSBFields(false);
                    }
                    if (cmbIPAddress.Text == Resource.usevpnip)
                    {
                        ipAddrConnect.Text = appWrapperObj.EC_getVPNIP(newConvList[this.cmbDeviceName.Text]);
                        toggleHSBFields(false);
                    }
                    if (cmbIPAddress.Text == "HSB IP")
                    {
                        ipAddrConnect.Text = "0.0.0.0";
                        toggleHSBFields(true);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// For a project device it repeats the layout choice made in
        /// cmbDeviceName_SelectedIndexChanged, using the elementKey field. Otherwise the model text
        /// decides: the exact SYNC1811 cellular gateway text embeds the 1811 form. Models
        /// containing 1911 or 2101 get the normal layout, with port forwarding only when the
        /// wrapper reports a non-empty converter type for elementKey, and all other models get the
        /// plain normal layout.
        /// </summary>
        private void cmbDeviceModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.newConvList.ContainsKey(this.cmbDeviceName.Text))
                {
                    if (appWrapperObj.EC_getConverterType(elementKey).Contains("1911") || appWrapperObj.EC_getConverterType(elementKey).Contains("2101"))
                        display1811(false, this.newConvList[this.cmbDeviceName.Text], true);
                    else
                        display1811(appWrapperObj.EC_getConverterType(elementKey) == "SYNC1811", this.newConvList[this.cmbDeviceName.Text]);
                }
                else if (cmbDeviceModel.Text == "SYNC1811-M1( Cellular Gateway)")
                {
                    display1811(true);
                }                
                else 
                {
                    if (cmbDeviceModel.SelectedItem.ToString().Contains("1911") || cmbDeviceModel.SelectedItem.ToString().Contains("2101"))
                    {
                        if (appWrapperObj.EC_getConverterType(elementKey) == string.Empty)
                            display1811(false);
                        else
                            display1811(false, string.Empty, true);
                    }
                    else
                        display1811(false);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Only an OK result replaces the box text, so Cancel keeps the previous path or the
        /// project marker. A browsed path replaces the marker, after which validateForm requires
        /// the file to exist.
        /// </summary>
        private void buttonBrowseConfigFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDailog = new OpenFileDialog();
                fileDailog.Filter = "Xml files (*.xml*)|*.xml|Database files(*.db)|*.db";
                fileDailog.Title = Resource.selectthedeviceconfigfile;
                DialogResult result = fileDailog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.txtBxConfigFile.Text = fileDailog.FileName;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonBrowseLicenseFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDailog = new OpenFileDialog();
                // The suggested file name is the exact name validateForm requires for a license
                // file.
                fileDailog.FileName = "klib.1.2";
                fileDailog.Filter = "All Files (*.*)|*.*||";
                fileDailog.Title = Resource.selectthelicensefile;
                DialogResult result = fileDailog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.txtLicenseFile.Text = fileDailog.FileName;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks the DCCP wrapper to terminate its process. A failed cast or call is ignored, so
        /// Cancel is still set and the dialog closes either way.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                DCCPCommnWrapper dccpWrapper = (DCCPCommnWrapper)appWrapperObj.itype;
                dccpWrapper.terminateProcess();
            }
            catch (Exception)
            {
            }
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Fixes the HSB mode first, because validateForm and downloadFileAction both read
        /// isHSBConfigDownload. It then validates the form, collects every checkbox state and the
        /// single values, builds the DownloadParams and starts the download. Any exception shows
        /// its message and resets the progress bar and status text.
        /// </summary>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            try
            {

                #region HSB handling files

                // Visible reads false while any parent is hidden, so this is true only while
                // toggleHSBFields(true) has shown panelHSBIP.
                if (this.grpHSBConfig.Visible) //Check whether the page is a HSB download page or not
                    isHSBConfigDownload = true;
                else
                    isHSBConfigDownload = false;

                if (!validateForm())
                {
                    return;
                }

                // configFile and DBconfigFile stay empty here and are sent as empty strings. The
                // chosen configuration path travels as selectedFile instead.
                string configFile = string.Empty;
                string DBconfigFile = string.Empty;
                string selectedFile = txtBxConfigFile.Text;
                string deviceID = string.Empty;

                string licenseFile = txtLicenseFile.Text;
                string upPack = txtUpdatePack.Text;
                string iedName = txtIedName.Text;

                // All thirteen keys are always added, with the checkbox state as the value, so the
                // receiver sees every option, ticked or not. Checkboxes hidden by the HSB layout
                // keep their state and are included too.
                Dictionary<string, bool> checkedListItems = new Dictionary<string, bool>();
                checkedListItems.Add(ConfigurationFile, chkBxConfigFile.Checked);
                checkedListItems.Add(LicenseFile, chkBxLicenseFile.Checked);
                checkedListItems.Add(UpdatePackageFile, chkUpdatePack.Checked);
                checkedListItems.Add(IEDName, chkIed.Checked);
                checkedListItems.Add(DialupSettings, chkBxDialupSett.Checked);
                checkedListItems.Add(RALBETOSettings, chkRALBETOSettings.Checked);
                checkedListItems.Add(SNMPSettings, chkSNMPSettings.Checked);
                checkedListItems.Add(VPNSettings, chkVpnSettings.Checked);
                checkedListItems.Add(TLSCredentials, chkTLSCredentials.Checked);
                checkedListItems.Add(DialinSettings, chkDialInSettings.Checked);
                checkedListItems.Add(FirewallSettings, chkNATSettngs.Checked);
                checkedListItems.Add(WebHMISettings, chkWebHMISettings.Checked);
                checkedListItems.Add(PortForwarding, chkPortForward.Checked);
                


                /* This is to get the selected and connected device info */
                string selConnIP = ipAddrConnect.Text;
                // devModel is always sent as ConverterList.NULL. The device type sent as selDev
                // comes from looking up the model text in ApplicationData.updatedConvList, and a
                // failed lookup or parse throws into the catch below.
                ConverterList selDevModel = ConverterList.NULL;                
                string selDevice = this.cmbDeviceName.Text;
                ConverterList selDev = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbDeviceModel.Text].ToString());
                
                #region Auto load deviceIDs
                // deviceID is set only when the configuration comes from the project. For a
                // browsed file it stays empty, and the HMI check below then runs with that empty
                // ID.
                if (selectedFile == FROM_PROJECT_FILE)
                {
                    selDevice = this.cmbDeviceName.Text;
                    deviceID = KeyGenerator.GetDeviceID(this.newConvList[selDevice]);
                }
                #endregion
                Dictionary<string, string> singleParamList = new Dictionary<string, string>();
                singleParamList.Add("ipAddress", selConnIP);
                singleParamList.Add("devModel", selDevModel.ToString());
                singleParamList.Add("selDev", selDev.ToString());
                singleParamList.Add("devName", selDevice);
                // Other device, or a name with no key, sends an empty elementKey.
                if (newConvList.ContainsKey(selDevice) && !object.Equals(newConvList[selDevice], null))
                    singleParamList.Add("elementKey", newConvList[selDevice]);
                else
                    singleParamList.Add("elementKey", string.Empty);
                singleParamList.Add("devID", deviceID);
                singleParamList.Add("configFile", configFile);
                singleParamList.Add("LicenseFilePath", licenseFile);
                singleParamList.Add("UpdatePackagePath", upPack);
                singleParamList.Add("selectedFile", selectedFile);
                singleParamList.Add("IedName", iedName);
                singleParamList.Add("DBconfigFile", DBconfigFile);

                // Stops the download while Web HMI settings are ticked and the wrapper reports the
                // HMI application running for this device.
                if (chkWebHMISettings.Checked && appWrapperObj.EC_isHMIAppRunning(deviceID))
                {
                    MessageBox.Show(Resource.closethesynchmibuilderapplicationlaunchedfromtheselecteddevice, "SYNCHMI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                    

                //Get the wrapper class
                appWrapperObj.getWrapper(CommType.DCCP);


                DownloadParams[] DownloadParameter;
                if (!isHSBConfigDownload)
                {
                    DownloadParameter = new DownloadParams[1];
                    DownloadParameter[0] = new DownloadParams(checkedListItems, singleParamList, customProtcolList, updatePkgInfo, null);
                }
                else
                {
                    // HSB downloads send two parameter sets: the main device at index 0 and the
                    // standby device at index 1. They differ only in ipAddress, taken from
                    // ipAddressMain and ipAddressStandby. Each set gets its own log list but
                    // shares the same checkedListItems dictionary.
                    DownloadParameter = new DownloadParams[2];

                    Dictionary<string, string> hsbPramList = new Dictionary<string, string>();

                    Dictionary<string, string> standbyParamList = new Dictionary<string, string>();
                    List<HSBDownloadLog> hsbDwnldLogList = new List<HSBDownloadLog>();
                    List<HSBDownloadLog> standbyDwnldLogList = new List<HSBDownloadLog>();

                    foreach (KeyValuePair<string, string> kvp in singleParamList)
                    {
                        if (kvp.Key == "ipAddress")
                        {
                            hsbPramList.Add(kvp.Key, ipAddressMain.Text);
                            standbyParamList.Add(kvp.Key, ipAddressStandby.Text);
                        }
                        else
                        {
                            hsbPramList.Add(kvp.Key, kvp.Value);
                            standbyParamList.Add(kvp.Key, kvp.Value);
                        }


                    }

                    DownloadParameter[0] = new DownloadParams(checkedListItems, hsbPramList, customProtcolList, updatePkgInfo, hsbDwnldLogList);
                    DownloadParameter[1] = new DownloadParams(checkedListItems, standbyParamList, customProtcolList, updatePkgInfo, standbyDwnldLogList);
                }

                downloadFileAction(DownloadParameter, isHSBConfigDownload);

                #endregion

                // downloadFileAction disables the button and never throws, so it is re-enabled
                // here whenever the form stays open after a failed download.
                btnDownload.Enabled = true;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.prgBar.Value = 0;
                this.lblStatus.Text = Resource.pressdownloadtodownload;
            }
        }
        #endregion

        /// <summary>
        /// Disables Download, wraps the parameter sets in a Download CommParams and runs the
        /// wrapper's downloadFunc. The branch reads the isHSBConfigDownload field set by
        /// buttonDownload_Click. In normal mode only the first parameter set is copied; in HSB mode
        /// both are. Any exception is dropped silently, so the form stays open with no message.
        /// </summary>
        private void downloadFileAction(DownloadParams[] paramlist, bool isHSBDownload)
        {
            try
            {
                btnDownload.Enabled = false;

                #region HSB Files                

                // CommParams is built from its default value, so paramlist is set explicitly in
                // both branches.
                CommParams inputParams = default(CommParams);
                if (!isHSBConfigDownload)
                {
                    inputParams.funcType = FUNCType.Download;
                    inputParams.paramlist = new object[1];
                    Array.Copy(paramlist, inputParams.paramlist, inputParams.paramlist.Length);
                }
                else
                {
                    inputParams.funcType = FUNCType.Download;
                    inputParams.paramlist = new object[paramlist.Length];
                    Array.Copy(paramlist, inputParams.paramlist, inputParams.paramlist.Length);
                }
                DCCPCommnWrapper dccpWrapper = (DCCPCommnWrapper)appWrapperObj.itype;

                // The dialog closes itself only when the wrapper reports success. On failure it
                // stays open so the user can adjust the settings and try again.
                if (dccpWrapper.downloadFunc(inputParams, isHSBConfigDownload))
                    this.Close();

                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the HSB status form from the result table. When the apply button is not shown, it
        /// returns true at once.
        /// </summary>
        private bool showStatusWindow(bool isShowApplyBtn, Hashtable hsbDwnldStatTable)
        {
            frmStatusDisply = new fclsHSBDownloadStatus(hsbDwnldStatTable, isShowApplyBtn);
            if (isShowApplyBtn)
            {
                if (frmStatusDisply.DialogResult == DialogResult.OK)
                   return true;
                else
                    return false;
            }
            else return true;
        }

        /// <summary>
        /// Counts the checked entries and returns true only for two or more. Config plus license
        /// gives 2, which is true; a single ticked option gives 1, and an empty dictionary gives 0,
        /// both false.
        /// </summary>
        private bool isMultipleFilesDownloaded(Dictionary<string, bool> CheckedItems)
        {
            int count = 0;
            foreach (KeyValuePair<string, bool> kvp in CheckedItems)
            {
                if (kvp.Value) count++;
            }

            if (count > 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The default name and the update*.* filter match validateForm's rule that the file name
        /// starts with update. After an OK pick, ValidateUpdatePkgFile checks the file, but only
        /// while the update package box is ticked; it returns true when unticked. If the file text
        /// lacks one particular marker string, the version chooser opens with this form.
        /// </summary>
        private void btnBrowseUpdatePack_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDailog = new OpenFileDialog();
                fileDailog.FileName = "update";
                fileDailog.Filter = "Update package|update*.*";
                fileDailog.Title = Resource.selecttheupdatepackage;
                DialogResult result = fileDailog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.txtUpdatePack.Text = fileDailog.FileName;

                    if(ValidateUpdatePkgFile())
                        if(!File.ReadAllText(fileDailog.FileName).Contains("#5c5d666879045321"))
                        {
                            fclsUpdatePackageChooser versionSelection = new fclsUpdatePackageChooser(this);
                            versionSelection.ShowDialog();
                        }
                                    
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Posted by invokeUIFunction for UpdateIEDName. A null or empty key does nothing;
        /// otherwise the tree item is selected first, so the following refresh acts on that node.
        /// </summary>
        private void refreshSelNode(string selElementKey)
        {
            if (!string.IsNullOrEmpty(selElementKey))
            {
                appWrapperObj.EC_selectTreeItem(selElementKey, true);
                appWrapperObj.EC_RefreshSelectedTreeNode();
            }
        }

        #region Validate
        /// <summary>
        /// Checks run in a fixed order, and the first failure shows its message and returns false.
        /// The order is: IPs, chosen with isHSBConfigDownload, which must already be set; device,
        /// model and IP type; at least one ticked option; then each ticked file option; and last
        /// the IED rules.
        /// </summary>
        private bool validateForm()
        {
            if(!isHSBConfigDownload && GeneralValidation.isIPAddressZero(ipAddrConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }                
            else if(isHSBConfigDownload && (GeneralValidation.isIPAddressZero(ipAddressMain.Text) || GeneralValidation.isIPAddressZero(ipAddressStandby.Text)))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbDeviceName.Text))
            {
                MessageBox.Show(Resource.pleaseselectadevice, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbDeviceModel.Text))
            {
                MessageBox.Show(Resource.pleaseselectthedevicemodel, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbIPAddress.Text))
            {
                MessageBox.Show(Resource.pleaseselecttheiptype, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!(chkBxConfigFile.Checked || chkBxLicenseFile.Checked || chkUpdatePack.Checked ||
                chkBxDialupSett.Checked || chkVpnSettings.Checked || chkSNMPSettings.Checked || chkTLSCredentials.Checked ||
                chkIed.Checked || chkRALBETOSettings.Checked || chkDialInSettings.Checked || chkNATSettngs.Checked || chkWebHMISettings.Checked || chkPortForward.Checked))
            {
                MessageBox.Show(Resource.pleasecheckoneoftheoptions, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            else
            {
                if (chkBxConfigFile.Checked)
                {
                    // File checks apply to Other device or to any box text other than the project
                    // marker. A project device showing the marker skips them, since the
                    // configuration comes from the project.
                    if (this.cmbDeviceName.Text == Resource.otherdevice || this.txtBxConfigFile.Text!=FROM_PROJECT_FILE)
                    {
                        if (string.IsNullOrEmpty(this.txtBxConfigFile.Text))
                        {
                            MessageBox.Show(Resource.pleaseselecttheconfigurationfiletodownload, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        if (!File.Exists(this.txtBxConfigFile.Text))
                        {
                            MessageBox.Show(Resource.thespecifiedfile + " " + this.txtBxConfigFile.Text + " " + Resource.isnotfound, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                    }
                }
                if (chkBxLicenseFile.Checked)
                {
                    if (string.IsNullOrEmpty(txtLicenseFile.Text))
                    {
                        MessageBox.Show(Resource.pleaseselectthelicensefiletodownload, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    if (!File.Exists(txtLicenseFile.Text))
                    {
                        MessageBox.Show(Resource.thespecifiedfile + " " + txtLicenseFile.Text + " " + Resource.isnotfound, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // The comparison is exact and case-sensitive, so any other name, such as one
                    // with an extra extension, is rejected.
                    if (Path.GetFileName(txtLicenseFile.Text) != "klib.1.2")
                    {
                        MessageBox.Show(Resource.thenameofthelicensefileshouldbe + "'klib.1.2'", Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                if (chkUpdatePack.Checked)
                {
                    if (string.IsNullOrEmpty(txtUpdatePack.Text))
                    {
                        MessageBox.Show(Resource.pleaseselecttheupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    if (!File.Exists(txtUpdatePack.Text))
                    {
                        MessageBox.Show(Resource.thespecifiedfile + "'" + txtUpdatePack.Text + "'" + Resource.isnotfound, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    if (!Path.GetFileName(txtUpdatePack.Text).StartsWith("update"))
                    {
                        MessageBox.Show(Resource.pleaseselectanupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    // Reads every line of the file, but only the first is compared, against two
                    // fixed marker strings. An empty file fails through the Length check.
                    var contents = File.ReadAllLines(txtUpdatePack.Text);
                    if (contents.Length < 1 || (contents[0] != "#4b4c4b5550445631" && contents[0] != "#5c5d666879045321"))
                    {
                        MessageBox.Show(Resource.pleaseselectavalidupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }

                if (chkIed.Checked)
                {
                    // An IED name can only go together with a configuration download.
                    if (!chkBxConfigFile.Checked)
                    {
                        MessageBox.Show(Resource.pleaseselecttheconfigurationfiletodownload, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (txtIedName.Enabled && string.IsNullOrEmpty(txtIedName.Text))
                    {
                        MessageBox.Show(Resource.pleaseentertheiedname, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    if (txtIedName.Enabled && !string.IsNullOrEmpty(txtIedName.Text))
                    {
                        // Accepts 1 to 20 letters, digits, dots or underscores. IED_01 passes.
                        // IED-1 fails with the alphanumeric message, and any name of 21 or more
                        // characters gets the length message instead.
                        Regex r = new Regex("^[a-zA-Z0-9._]{1,20}$");
                        if (!r.IsMatch(txtIedName.Text))
                        {
                            if (txtIedName.Text.Length > 20)
                            {
                                MessageBox.Show(Resource.pleaseenter120charactersforiedname, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            MessageBox.Show(Resource.pleaseenteralphanumericcharactersforiedname, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                }
                return true;
            }
        }
        #endregion

        /// <summary>
        /// It is wired to Click, so it runs after the user's click has already toggled Checked, and
        /// it reads the new state. Unticking TLS on a project device that supports TLS only shows a
        /// warning; the box stays unticked.
        /// </summary>
        private void chkTLSCredentials_CheckedChanged(object sender, EventArgs e)
        {
            string sel = cmbDeviceName.Text;
            if (this.newConvList.ContainsKey(sel))
            {
                if (chkTLSCredentials.Checked == false && appWrapperObj.EC_CheckDeviceFeatureSupport("TLS", this.newConvList[sel]))
                {
                    MessageBox.Show(Resource.youhaveenabledencryptioninoneormorechannelsanddeselectingthisoptionwouldnotdownloadtherequiredcertificatestotheconverter, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// When the wrapper reports a TCP redundancy link for elementKey, it shows the HSB layout
        /// and adds an HSB IP entry to the IP types, then selects it. Otherwise it shows the normal
        /// layout with only LAN and VPN and selects LAN. The HSB IP text must match the literal
        /// compared in cmbConnectType_SelectedIndexChanged.
        /// </summary>
        private void HSBConfigEasyHandler()
        {
            //Activate HSB Config
            bool isTcpRedunacyConfigured = appWrapperObj.EC_ishsbTCPLinkConfigured(elementKey);
            if (isTcpRedunacyConfigured)
            {
                toggleHSBFields(true);

                cmbIPAddress.Items.Clear();
                cmbIPAddress.Items.Add(Resource.uselanip);
                cmbIPAddress.Items.Add(Resource.usevpnip);
                cmbIPAddress.Items.Add("HSB IP");

                cmbIPAddress.SelectedItem = "HSB IP";
            }
            else
            {
                toggleHSBFields(false);

                //Activate ipConnect Field
                this.cmbIPAddress.Items.Clear();
                this.cmbIPAddress.Items.Add(Resource.uselanip);
                this.cmbIPAddress.Items.Add(Resource.usevpnip);

                cmbIPAddress.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The HSB layout grows the header to hold both IP panels and hides the settings group. It
        /// prefills the main and standby IPs from the saved WarmIP and HotIP settings and disables
        /// the single connect IP. It hides the license and update package rows and moves the IED
        /// row to the top of a 45-pixel group. The normal layout reverses all of this and puts the
        /// IED row back below the other rows in a 112-pixel group.
        /// </summary>
        private void toggleHSBFields(bool isHSBVisible)
        {
            if (isHSBVisible)
            {
                pnlHeaderIP.Height = panelIPDefault.Height + panelHSBIP.Height;

                panelHSBIP.Visible = true;
                grpSettings.Visible = false;
                ipAddressMain.Text = Settings.Default.WarmIP;
                ipAddressStandby.Text = Settings.Default.HotIP;
                ipAddrConnect.Enabled = false;

                //license file
                chkBxLicenseFile.Visible = false;
                buttonBrowseLicenseFile.Visible = false;
                txtLicenseFile.Visible = false;

                //update_package
                chkUpdatePack.Visible = false;
                txtUpdatePack.Visible = false;
                btnBrowseUpdatePack.Visible = false;

                //IED
                chkIed.Location = new Point(30, 16);
                txtIedName.Location = new Point(147, 15);

                groupOtherFiles.Height = 45;
            }
            else
            {
                panelHSBIP.Visible = false;
                pnlHeaderIP.Height = panelIPDefault.Height;

                grpSettings.Visible = true;
                ipAddrConnect.Enabled = true;

                //license file
                chkBxLicenseFile.Visible = true;
                buttonBrowseLicenseFile.Visible = true;
                txtLicenseFile.Visible = true;

                //update_package
                chkUpdatePack.Visible = true;
                txtUpdatePack.Visible = true;
                btnBrowseUpdatePack.Visible = true;

                //IED
                chkIed.Location = new Point(30, 86);
                txtIedName.Location = new Point(147, 85);

                groupOtherFiles.Height = 112;
            }
        }

        /// <summary>
        /// Wired to MouseLeave of ipAddressMain. It stores the main IP in the WarmIP setting, which
        /// toggleHSBFields uses to prefill the box next time.
        /// </summary>
        private void ipAddressWarm_Leave(object sender, EventArgs e)
        {
            Settings.Default.WarmIP = ipAddressMain.Text;
        }

        /// <summary>
        /// The standby IP is stored the same way, in the HotIP setting.
        /// </summary>
        private void ipAddressHot_Leave(object sender, EventArgs e)
        {
            Settings.Default.HotIP = ipAddressStandby.Text;
        }

        /// <summary>
        /// Stops the embedded 1811 form's process when the dialog closes. Its exceptions are
        /// ignored, so closing always goes on.
        /// </summary>
        private void fclsDownloadFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sync1811DownForm != null)
            {
                try
                {
                    sync1811DownForm.terminateProcess();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Repeats the update package checks from validateForm. It returns true without checking
        /// anything while the update package box is unticked.
        /// </summary>
        private bool ValidateUpdatePkgFile()
        {
            if (chkUpdatePack.Checked)
            {
                if (string.IsNullOrEmpty(txtUpdatePack.Text))
                {
                    MessageBox.Show(Resource.pleaseselecttheupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (!File.Exists(txtUpdatePack.Text))
                {
                    MessageBox.Show(Resource.thespecifiedfile + "'" + txtUpdatePack.Text + "'" + Resource.isnotfound, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (!Path.GetFileName(txtUpdatePack.Text).StartsWith("update"))
                {
                    MessageBox.Show(Resource.pleaseselectanupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                var contents = File.ReadAllLines(txtUpdatePack.Text);
                if (contents.Length < 1 || (contents[0] != "#4b4c4b5550445631" && contents[0] != "#5c5d666879045321"))
                {
                    MessageBox.Show(Resource.pleaseselectavalidupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }
    }
}
