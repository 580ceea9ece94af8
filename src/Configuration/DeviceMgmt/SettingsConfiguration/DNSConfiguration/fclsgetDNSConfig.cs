/*
 * Lets the user pick a device and model and enter an IP address, then reads that device's DNS
 * resolver file over DCCP and collects its nameserver addresses. Both constructors set up the
 * controllers and call InitDeviceDetails, which fills the three combo boxes and the IP box with
 * defaults. The device combo's handler keeps the model and IP in step with the chosen configured
 * device. On OK, validateform runs, then readDNSConfigFile connects, asks for credentials if
 * needed, and copies the remote file to the temp folder. It then parses that copy into ipv4List
 * and ipv6List. The caller reads devModel, ipConnectVal and both lists when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using EasyConnect.AppWrapper;
using EasyConnect.Communication.DCCP;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration {
    /// <summary>
    /// Summary description for fclsgetDNSConfig.
    /// </summary>        
    public class fclsgetDNSConfig : ComponentFactory.Krypton.Toolkit.KryptonForm {

        /// <summary>
        /// Maps each device's Name parameter to its converter, keeping only the first device with a
        /// given name. The selection handler uses it to tell configured devices apart from "Other
        /// Device".
        /// </summary>
        private Dictionary<String, Converter> convList;
        private DCCPCommnController dccpCtrlr;
        private ConfigurationController config;
        private DeviceController devCntlr;
        
        /// <summary>
        /// Filled by readDNSConfigFile and read by the caller after the dialog closes with OK. Both
        /// lists are cleared on each OK attempt.
        /// </summary>
        public List<string> ipv4List;
        public List<string> ipv6List;
        /// <summary>
        /// Captured in readDNSConfigFile from the model combo and IP box at the moment OK is
        /// pressed.
        /// </summary>
        public ConverterList devModel;
        public String ipConnectVal;
        private String dstFile;

        ECWrapper appWrapperObj;
        private IPAddressControlLib.IPAddressControl ipConnect;
        /// <summary>
        /// Rebuilt on every readDNSConfigFile call and passed to each connect, transfer and
        /// disconnect call of that attempt.
        /// </summary>
        private ConnectionSettings connSett = null;
        private Button btnOk;
        private GroupBox grpBoxLan;
        private ComboBox cmbBoxIP;
        private Label lblIPAddress;
        private ComboBox cmbBxDevModels;
        private ComboBox cmbBxDevices;
        private Label lblDevice;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Uses the caller's device controller as is, so InitDeviceDetails can prefill the IP box
        /// from it.
        /// </summary>
        public fclsgetDNSConfig(String elementKey, DeviceController devclr) {
            InitializeComponent();
            this.devCntlr = devclr;
            this.config = ConfigurationController.Instance();
            this.dccpCtrlr = new DCCPCommnController();
            this.appWrapperObj = ECWrapper.Instance();
            InitDeviceDetails(elementKey);
            this.ipv4List = new List<string>();
            this.ipv6List = new List<string>();
            this.CenterToScreen();
        }

        /// <summary>
        /// Looks up the controller from the element key instead. devCntlr stays null when the key
        /// yields no device ID, and InitDeviceDetails skips the LAN IP prefill in that case.
        /// </summary>
        public fclsgetDNSConfig(string elementKey) {
            InitializeComponent();
            string deviceID = KeyGenerator.GetDeviceID(elementKey);
            dccpCtrlr = new DCCPCommnController();
            this.config = ConfigurationController.Instance();
            if (!string.IsNullOrEmpty(deviceID)) {
                this.devCntlr = config.GetDeviceController(deviceID);
            }
            appWrapperObj = ECWrapper.Instance();
            InitDeviceDetails(elementKey);
            this.ipv4List = new List<string>();
            this.ipv6List = new List<string>();
            this.CenterToScreen();
        }

        /// <summary>
        /// To initialise device details for populating the combo box
        /// </summary>
        /// <param name="eleKey">ele key.</param>
        private void InitDeviceDetails(string eleKey) {
            // Fills the device list from the configuration, binds the model list, offers LAN/VPN
            // IP choices, then picks defaults. On these drop-down-list combos, setting Text
            // selects the matching item, which can raise the device handler before cmbBoxIP has a
            // selection. The handler can then set the model but not the IP.
            bool completeFlag = false;
            cmbBxDevices.Items.Clear();
            convList = new Dictionary<String, Converter>();

            foreach (Converter conv in config.GetAllDevices()) {
                Parameter convName = (Parameter)conv.Parameters["Name"];
                completeFlag = true;
                if (!convList.ContainsKey(convName.CellValue) && completeFlag) {
                    convList.Add(convName.CellValue, conv);
                    cmbBxDevices.Items.Add(convName.CellValue);
                }
            }

            // Added after the configured devices so it is always available as the fallback below.
            cmbBxDevices.Items.Add("Other Device");

            cmbBxDevModels.Items.Clear();
            var dmBs = new BindingSource();
            dmBs.DataSource = appWrapperObj.EC_getLatestDeviceModelList();
            cmbBxDevModels.DataSource = dmBs;

            cmbBoxIP.Items.Clear();
            cmbBoxIP.Items.Add("Use LAN IP");
            cmbBoxIP.Items.Add("Use VPN IP");

            // Preselects the configured device whose element key carries the same device ID as
            // eleKey.
            string deviceID = KeyGenerator.GetDeviceID(eleKey);
            if (!String.IsNullOrEmpty(deviceID)) {
                foreach (KeyValuePair<string, Converter> item in convList) {
                    if (KeyGenerator.GetDeviceID(item.Value.Elementkey) == deviceID) {
                        cmbBxDevices.Text = item.Key;
                        break;
                    }
                }
            }

            if (String.IsNullOrEmpty(cmbBxDevices.Text))
                cmbBxDevices.Text = "Other Device";

            // Only runs if the device handler has not already set a model. It prefers the latest
            // name for the last connected model, else the first entry. For example, if the saved
            // model's latest name is not in the list, Items[0] is used.
            if (String.IsNullOrEmpty(cmbBxDevModels.Text)) {
                int deviceModel = Properties.Settings.Default.LastConnectedModel;
                string latestConvName = GlobalData.modelVariantMap.getLatestConvName(Convert.ToString(
                    GatewayNames.GetDevModel(deviceModel)));

                if (cmbBxDevModels.Items.Contains(latestConvName))
                    cmbBxDevModels.Text = latestConvName;
                else
                    cmbBxDevModels.Text = Convert.ToString(cmbBxDevModels.Items[0]);
            }

            if (String.IsNullOrEmpty(cmbBoxIP.Text)) {
                cmbBoxIP.Text = Convert.ToString(cmbBoxIP.Items[0]);
            }

            if (ipConnect.Text == "0.0.0.0" && devCntlr != null) {
                if (!string.IsNullOrEmpty(devCntlr.ConverterObj.GetLANIP())) {
                    ipConnect.Text = devCntlr.ConverterObj.GetLANIP();
                }
            }
        }

        /// <summary>
        /// A configured device locks the model to its converter type and takes its LAN or VPN IP,
        /// matching the current IP choice. "Other Device" unlocks the model for manual choice. Any
        /// other name raises an exception, which is shown as a warning.
        /// </summary>
        private void cmbBxDevices_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                string convName = cmbBxDevices.Text;
                //only configured devices, models will be available based on this settings
                if (convList.ContainsKey(convName)) {
                    Converter conv = convList[convName];
                    cmbBxDevModels.Enabled = false;
                    cmbBxDevModels.Text = GlobalData.modelVariantMap.getLatestConvName(conv.converterType.ToString());

                    if (cmbBoxIP.Text == "Use LAN IP")
                        ipConnect.Text = conv.GetLANIP();

                    if (cmbBoxIP.Text == "Use VPN IP")
                        ipConnect.Text = conv.GetVPNIP();
                } else {
                    if (convName == "Other Device") {
                        cmbBxDevModels.Enabled = true;
                    } else {
                        throw new Exception(Resource.devicename + " " + convName + " " + Resource.notfound2);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal form. A failed validation returns without setting
        /// it, so the form stays open, and exceptions are shown without closing it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            try {
                if (!validateform())
                    return;
                bool configUpdateSts = readDNSConfigFile();
                if (!configUpdateSts) {
                    this.DialogResult = DialogResult.Cancel;
                } else {
                    this.DialogResult = DialogResult.OK;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool validateform() {
            // Rejects a malformed address and also a well-formed all-zero one.
            if (!GeneralValidation.isValidIPAddress(ipConnect.Text) || GeneralValidation.isIPAddressZero(ipConnect.Text)) {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, lblIPAddress.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            } else if (cmbBxDevModels.Text.Equals(string.Empty)) {
                MessageBox.Show(Resource.pleaseselectthedevicemodel1, Resource.devicemodel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            } else
                return true;
        }

        /// <summary>
        /// Returns true when the file was parsed, or when it is missing and the user chooses to go
        /// on with empty lists. Returns false on a cancelled login or any failure. The model lookup
        /// and Enum.Parse sit outside the try, so a failure there reaches btnOk_Click's catch.
        /// </summary>
        private bool readDNSConfigFile() {
            string convName = cmbBxDevices.Text;
            bool res = true;
            devModel = (ConverterList)Enum.Parse(typeof(ConverterList), 
                (ApplicationData.updatedConvList[cmbBxDevModels.Text]).ToString());
            ipConnectVal = ipConnect.Text;

            // Cleared so repeated OK clicks do not pile up addresses from earlier reads.
            ipv4List.Clear();
            ipv6List.Clear();

            connSett = new ConnectionSettings(ipConnect.Text, true, true, true, devModel);
            try {
                dccpCtrlr.Connect(connSett);
                // If the login dialog is not accepted, the connection is dropped and res stays
                // false, so control falls through to the final return false.
                if (connSett.IsSecureCommn && connSett.ChkAuthentication) {
                    fclsAuthenticate fclsAuthenticate_Obj = new fclsAuthenticate(connSett);
                    if (fclsAuthenticate_Obj.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                        res = false;
                        dccpCtrlr.DisConnect(connSett);
                    }
                }

                if (res) {
                    dccpCtrlr.GetDeviceData(connSett);
                    dstFile = string.Empty;
                    // The local copy goes into the temp folder under the same file name, replacing
                    // any earlier copy.
                    dstFile = Path.GetTempPath() + Path.GetFileName("/etc/resolv.conf");
                    try {
                        dccpCtrlr.UploadFile(connSett, "/etc/resolv.conf", dstFile);
                    } catch(Exception ex) {
                        dccpCtrlr.DisConnect(connSett);
                        if (ex.Message.Contains("Cannot find the file")) {
                            if (MessageBox.Show("Cannot find the DNS Server Configuration file. Do you want to configure it anyway ?", "Warning",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                                return true;
                            return false;
                        }
                        MessageBox.Show(Resource.failedtoreadthednsserverconfiguration, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The connection is closed before parsing, since only the local copy is read
                    // from here on.
                    dccpCtrlr.DisConnect(connSett);

                    StreamReader dnsFileObj = new StreamReader(dstFile, System.Text.Encoding.UTF8);
                    string line = string.Empty;
                    while ((line = dnsFileObj.ReadLine()) != null) {
                        if (line.StartsWith("#"))
                            continue;
                        string pattern = "nameserver";
                        if (line.IndexOf(pattern) != -1) {
                            string nameServerIP = line.Substring(line.IndexOf(pattern) + pattern.Length).Trim();
                            if (nameServerIP.Contains(".") && !this.ipv4List.Contains(nameServerIP))
                                this.ipv4List.Add(nameServerIP);
                            else {
                                if (!this.ipv6List.Contains(nameServerIP))
                                    this.ipv6List.Add(nameServerIP);
                            }
                        }
                        // Reading stops once the two lists together hold six addresses.
                        if (this.ipv4List.Count + this.ipv6List.Count >= 6) {
                            break;
                        }
                    }
                    dnsFileObj.Close();
                    return true;
                }
            } catch (Exception ex) {
                // Covers failures in connecting, fetching device data or reading the local file.
                // It drops the connection, reports the error and returns false.
                dccpCtrlr.DisConnect(connSett);
                if (ex.Message.Contains("Cannot find the file")) {
                    MessageBox.Show("Couldn't find the DNS Configuration file.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    MessageBox.Show(Resource.failedtoreadthednsserverconfiguration, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            // Reached only when authentication was cancelled.
            return false;
        }

        private void addIPList(String line) {
            String s2 = line.Substring(line.IndexOf("nameserver")).Trim();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Wires btnOk_Click and the device selection handler. Enter triggers OK through
        /// AcceptButton, and btnCancel closes the form with Cancel without any handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsgetDNSConfig));
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpBoxLan = new System.Windows.Forms.GroupBox();
            this.cmbBoxIP = new System.Windows.Forms.ComboBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
            this.cmbBxDevices = new System.Windows.Forms.ComboBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpBoxLan.SuspendLayout();
            this.SuspendLayout();
            // 
            // ipConnect
            // 
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpBoxLan
            // 
            resources.ApplyResources(this.grpBoxLan, "grpBoxLan");
            this.grpBoxLan.Controls.Add(this.cmbBoxIP);
            this.grpBoxLan.Controls.Add(this.ipConnect);
            this.grpBoxLan.Controls.Add(this.lblIPAddress);
            this.grpBoxLan.Controls.Add(this.cmbBxDevModels);
            this.grpBoxLan.Controls.Add(this.cmbBxDevices);
            this.grpBoxLan.Controls.Add(this.lblDevice);
            this.grpBoxLan.Name = "grpBoxLan";
            this.grpBoxLan.TabStop = false;
            // 
            // cmbBoxIP
            // 
            resources.ApplyResources(this.cmbBoxIP, "cmbBoxIP");
            this.cmbBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxIP.FormattingEnabled = true;
            this.cmbBoxIP.Name = "cmbBoxIP";
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // cmbBxDevModels
            // 
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevModels.FormattingEnabled = true;
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            // 
            // cmbBxDevices
            // 
            resources.ApplyResources(this.cmbBxDevices, "cmbBxDevices");
            this.cmbBxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevices.FormattingEnabled = true;
            this.cmbBxDevices.Name = "cmbBxDevices";
            this.cmbBxDevices.SelectedIndexChanged += new System.EventHandler(this.cmbBxDevices_SelectedIndexChanged);
            // 
            // lblDevice
            // 
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.Name = "lblDevice";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // fclsgetDNSConfig
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpBoxLan);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "fclsgetDNSConfig";
            this.grpBoxLan.ResumeLayout(false);
            this.grpBoxLan.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
