/*
 * Dialog that collects a target device and IP address, opens a DCCP connection to check it,
 * optionally asks for credentials, reads device data, then disconnects and opens fclsRoutingTable
 * modally. InitDeviceDetails fills the device, model and IP-source lists and picks defaults. The
 * two selection handlers then fill the IP box and lock the model from the chosen converter.
 * btnOk_Click validates the input, maps the model text to a ConverterList value and builds
 * conSett, which RouteTable_FormClosed later reuses to disconnect. convList is filled only by
 * InitDeviceDetails, which only the constructors taking an element key call.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.Communication.DCCP;

using EasyConnect;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GeneralForms;
using EasyConnect.Communication;
using EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig
{
    public class fclsRoutingConnect : Form
    {
        #region Private Variables
        /// <summary>
        /// Configured converters keyed by the CellValue of their Name parameter. When two
        /// converters share a name, the first one wins and later ones are skipped. Read by both
        /// selection handlers.
        /// </summary>
        private Dictionary<string, Converter> convList;
        public int ethcnt;
        /// <summary>
        /// Set only by the two-argument constructor; ModifyParameter depends on it.
        /// </summary>
        private DeviceController devCntlr;

        public List<string> Interfacelist;
        public string defaultName;
        public List<string> ipAddress;
        public List<string> subnet;
        public List<string> gatewayIp;
        public string gatewayHot;
        public string gatewayStandby;
        public string ipConnectAddr;
        /// <summary>
        /// Built in btnOk_Click from the entered IP and chosen model, after validation and the
        /// model lookup succeed; stays null until then. Every disconnect uses it, including the one
        /// in RouteTable_FormClosed.
        /// </summary>
        public ConnectionSettings conSett;
        /// <summary>
        /// Created anew on each OK click; RouteTable_FormClosed disconnects through the most recent
        /// instance.
        /// </summary>
        private DCCPCommnController dccpCtrlr;
        private AppWrapper.ECWrapper appWrapperObj;
        private CommnResultParameter resultParameter = new CommnResultParameter();
        #endregion

        private GroupBox grpBoxLan;
        private Label lblDevice;
        private ComboBox cmbBxDevices;
        private ComboBox cmbBxDevModels;
        private Label lblIPAddress;
        private Button btnCancel;
        private Button btnOk;
        private IPAddressControlLib.IPAddressControl ipConnect;
        private ComboBox cmbBoxIP;
        private IContainer components = null;

        /// <summary>
        /// Prepares the dialog for the device whose ID KeyGenerator.GetDeviceID derives from
        /// elementKey, and makes OK the Enter-key button.
        /// </summary>
        public fclsRoutingConnect(string elementKey)
        {
            InitializeComponent();
            appWrapperObj = AppWrapper.ECWrapper.Instance();
            InitDeviceDetails(elementKey);
            this.CenterToScreen();
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// Same as the single-argument constructor, but also keeps the DeviceController that
        /// ModifyParameter writes through.
        /// </summary>
        public fclsRoutingConnect(string elementKey, DeviceController devCtlr)
        {
            InitializeComponent();
            devCntlr = devCtlr;
            appWrapperObj = AppWrapper.ECWrapper.Instance();
            InitDeviceDetails(elementKey);
            this.CenterToScreen();
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// Skips InitDeviceDetails, so the device, model and IP-source lists stay empty and
        /// convList stays null.
        /// </summary>
        public fclsRoutingConnect()
        {
            InitializeComponent();
            appWrapperObj = AppWrapper.ECWrapper.Instance();
            this.CenterToScreen();
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// The device list starts with only the 'other device' entry. A configured device is added
        /// only if its element key yields the same device ID as eleKey, and the loop stops at the
        /// first match, so the list holds at most two entries.
        /// </summary>
        private void InitDeviceDetails(string eleKey)
        {
            cmbBxDevices.Items.Clear();
            ConfigurationController confController = ConfigurationController.Instance();
            convList = new Dictionary<string, Converter>();

            foreach (var converter in confController.GetAllDevices())
            {
                Parameter genParam = (Parameter)converter.Parameters["Name"];
                if (!convList.ContainsKey(genParam.CellValue))
                {
                    convList.Add(genParam.CellValue, (Converter)converter);
                }
            }
            cmbBxDevices.Items.Add(Resource.otherdevice);
            cmbBxDevModels.Items.Clear();
            // The model list is bound through a BindingSource to the wrapper's latest model list,
            // so its items come from that data source rather than from Items.Add.
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = appWrapperObj.EC_getLatestDeviceModelList();
            cmbBxDevModels.DataSource = bindingSource;

            cmbBoxIP.Items.Clear();
            cmbBoxIP.Items.Add(Resource.uselanip);
            cmbBoxIP.Items.Add(Resource.usevpnip);
            string deviceid = KeyGenerator.GetDeviceID(eleKey);
            // An empty device ID skips the search and leaves 'other device' selected. Setting Text
            // on this drop-down list selects the matching item, which raises
            // cmbBxDevices_SelectedIndexChanged. That handler locks the model box to the
            // converter's model, but fills no IP yet because the IP source is still blank.
            if (!string.IsNullOrEmpty(deviceid))
            {
                foreach (KeyValuePair<string, Converter> kvp in convList)
                {
                    if (KeyGenerator.GetDeviceID(kvp.Value.Elementkey) == deviceid)
                    {
                        cmbBxDevices.Items.Add(kvp.Key);
                        cmbBxDevices.Text = kvp.Key;
                        break;
                    }
                }
            }
            if (String.IsNullOrEmpty(cmbBxDevices.Text))
                cmbBxDevices.Text = Resource.otherdevice;

            // Runs only when the model box still shows no text. The last connected model from user
            // settings is mapped to its latest converter name; if that name is not in the list,
            // the first model is used.
            if (String.IsNullOrEmpty(cmbBxDevModels.Text))
            {
                int modelvalue = Properties.Settings.Default.LastConnectedModel;

                string converterName = EasyConnect.GlobalData.modelVariantMap.getLatestConvName(Convert.ToString(GatewayNames.GetDevModel(modelvalue)));

                if (cmbBxDevModels.Items.Contains(converterName))
                    cmbBxDevModels.Text = converterName;
                else
                    cmbBxDevModels.Text = Convert.ToString(cmbBxDevModels.Items[0]);
            }

            // Selecting the first IP source (LAN) here raises cmbBoxIP_SelectedIndexChanged. That
            // handler is what fills the address for a matched device, since the IP source was
            // blank when the device was selected.
            if (String.IsNullOrEmpty(cmbBoxIP.Text))
                cmbBoxIP.Text = Convert.ToString(cmbBoxIP.Items[0]);

        }
        #region Events

        /// <summary>
        /// A successful connect, with the login passed where conSett requires one, is followed by
        /// GetDeviceData. Only then is this form hidden and the routing table shown with the
        /// credentials held in conSett. Errors inside the connection block are shown and the dialog
        /// stays up. Earlier errors, such as in the model lookup, set DialogResult to Cancel, which
        /// closes the dialog when it is shown modally.
        /// </summary>
        public void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!validateform()) return;

                string terDevName = cmbBxDevices.Text;
                // The model text is looked up in ApplicationData.updatedConvList. The value's
                // string form must be a ConverterList member name or number, or Enum.Parse throws
                // into the outer catch.
                ConverterList convType = (ConverterList)Enum.Parse(typeof(ConverterList), (ApplicationData.updatedConvList[cmbBxDevModels.Text]).ToString());
                conSett = new ConnectionSettings(ipConnect.Text, true, true, true, convType);
                this.dccpCtrlr = new DCCPCommnController();
                try
                {
                    bool cnctSuccessful = false;
                    // If Connect throws, everything below is skipped and control goes to the inner
                    // catch, which disconnects and reports the message.
                    this.dccpCtrlr.Connect(conSett);
                    cnctSuccessful = true;
                    bool bAuthenticated = false;
                    string userName = "";
                    string password = "";
                    // Credentials are asked for only when conSett reports secure communication
                    // with authentication checking. Cancelling the prompt leaves cnctSuccessful
                    // false, so no data is read and the table is not shown.
                    if (conSett.IsSecureCommn && conSett.ChkAuthentication)
                    {
                        fclsAuthenticate auth = new fclsAuthenticate(conSett);
                        bAuthenticated = true;
                        if (auth.ShowDialog() != DialogResult.OK)
                            cnctSuccessful = false;
                    }
                    if (bAuthenticated)
                    {
                        userName = conSett.username;
                        password = conSett.password;
                    }
                    if (cnctSuccessful)
                    {
                        dccpCtrlr.GetDeviceData(conSett);
                    }
                    if (cnctSuccessful)
                    {
                        dccpCtrlr.DisConnect(conSett);
                        System.Threading.Thread.Sleep(200);
                        this.Hide();
                        fclsRoutingTable rtTable = new fclsRoutingTable(this, convType,
                            ipConnect.Text, bAuthenticated, userName, password);
                        rtTable.FormClosed += RouteTable_FormClosed;
                        // Blocks until the table closes; this form is closed after that (closed
                        // from the table's FormClosed, while the table was still modal, under Mono
                        // it left the main window disabled). DisConnect runs again after this
                        // returns.
                        rtTable.ShowDialog();
                        this.Close();
                    }
                    // Reached on every path that did not throw, including after the table has
                    // closed and after a cancelled login.
                    dccpCtrlr.DisConnect(conSett);
                }
                catch (Exception ex1)
                {
                    dccpCtrlr.DisConnect(conSett);
                    MessageBox.Show(ex1.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exp)
            {
                this.DialogResult = DialogResult.Cancel;
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// For a configured device, locks the model box to that converter's latest model name and
        /// fills the IP from its LAN or VPN address, depending on the IP source. For 'other device'
        /// it unlocks the model box and leaves the IP untouched. A device without LAN settings, or
        /// a name not found, is reported in an error box.
        /// </summary>
        private void cmbBxDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GenericObject lan;
                string deviceName = cmbBxDevices.Text;
                if (convList.ContainsKey(deviceName))
                {
                    Converter conv = (Converter)convList[deviceName];
                    lan = conv.GetLanSettingsObj();
                    if (lan != null)
                    {
                        cmbBxDevModels.Enabled = false;
                        cmbBxDevModels.Text = EasyConnect.GlobalData.modelVariantMap.getLatestConvName(conv.converterType.ToString());
                        if (cmbBoxIP.Text == Resource.uselanip)
                            ipConnect.Text = conv.GetLANIP();
                        if (cmbBoxIP.Text == Resource.usevpnip)
                            ipConnect.Text = conv.GetVPNIP();
                    }
                    else
                    {
                        throw new Exception(Resource.lansettingssnotfoundfor + " " + deviceName);
                    }

                }
                else if (deviceName == Resource.otherdevice)
                {
                    cmbBxDevModels.Enabled = true;
                }
                else
                {
                    throw new Exception(Resource.devicename + " " + deviceName + " " + Resource.notfound);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Writes the new value to both the parameter's cell value and its XML text, then passes
        /// the parameter to devCntlr's converter, always with UpdateType.MODIFY. The list of
        /// parameters the converter reports as updated is discarded.
        /// </summary>
        public bool ModifyParameter(Parameter param, string newXmlValue, UpdateType mode)
        {
            param.CellValue = newXmlValue;
            param.XmlInnerText = newXmlValue;
            List<Parameter> updatedList = new List<Parameter>();
            bool bResult = devCntlr.ConverterObj.ModifyParameter(param, newXmlValue, out updatedList, UpdateType.MODIFY);
            return true;
        }

        /// <summary>
        /// Shows a message and returns false at the first failing check. The IP must be valid and
        /// non-zero, then a model must be selected.
        /// </summary>
        private bool validateform()
        {
            if (!(GeneralValidation.isValidIPAddress(ipConnect.Text) &&
                                    GeneralValidation.isIPAddressZero(ipConnect.Text) == false))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (cmbBxDevModels.Text.Equals(string.Empty))
            {
                MessageBox.Show(Resource.pleaseselectadevice, Resource.devicemodel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Disconnect errors are swallowed.
        /// </summary>
        void RouteTable_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // A modal form raises FormClosed before ShowDialog returns. This disconnect
                // therefore runs first, followed by this.Close() and the disconnect after the
                // if-block in btnOk_Click.
                if(conSett!=null)
                    this.dccpCtrlr.DisConnect(conSett);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// When the IP source changes, refills the IP from the selected converter's LAN or VPN
        /// address. For 'other device' the typed address is left as is.
        /// </summary>
        private void cmbBoxIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            string deviceName = cmbBxDevices.Text;
            if (convList.ContainsKey(deviceName))
            {
                Converter conv = (Converter)convList[deviceName];
                if (cmbBoxIP.Text == Resource.uselanip)
                    ipConnect.Text = conv.GetLANIP();
                if (cmbBoxIP.Text == Resource.usevpnip)
                    ipConnect.Text = conv.GetVPNIP();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control text, sizes and positions come from the form's resource file through
        /// ApplyResources. All three combo boxes are drop-down lists, so setting their Text only
        /// takes effect for an existing item.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fclsRoutingConnect));
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.grpBoxLan = new GroupBox();
            this.cmbBoxIP = new ComboBox();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.lblIPAddress = new Label();
            this.cmbBxDevModels = new ComboBox();
            this.cmbBxDevices = new ComboBox();
            this.lblDevice = new Label();
            this.grpBoxLan.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // grpBoxLan
            // 
            this.grpBoxLan.Controls.Add(this.cmbBoxIP);
            this.grpBoxLan.Controls.Add(this.ipConnect);
            this.grpBoxLan.Controls.Add(this.lblIPAddress);
            this.grpBoxLan.Controls.Add(this.cmbBxDevModels);
            this.grpBoxLan.Controls.Add(this.cmbBxDevices);
            this.grpBoxLan.Controls.Add(this.lblDevice);
            resources.ApplyResources(this.grpBoxLan, "grpBoxLan");
            this.grpBoxLan.Name = "grpBoxLan";
            this.grpBoxLan.TabStop = false;
            // 
            // cmbBoxIP
            // 
            this.cmbBoxIP.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBoxIP.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBoxIP, "cmbBoxIP");
            this.cmbBoxIP.Name = "cmbBoxIP";
            this.cmbBoxIP.SelectedIndexChanged += new EventHandler(this.cmbBoxIP_SelectedIndexChanged);
            // 
            // ipConnect
            // 
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = SystemColors.Window;
            this.ipConnect.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // cmbBxDevModels
            // 
            this.cmbBxDevModels.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBxDevModels.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            // 
            // cmbBxDevices
            // 
            this.cmbBxDevices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBxDevices.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBxDevices, "cmbBxDevices");
            this.cmbBxDevices.Name = "cmbBxDevices";
            this.cmbBxDevices.SelectedIndexChanged += new EventHandler(this.cmbBxDevices_SelectedIndexChanged);
            // 
            // lblDevice
            // 
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.Name = "lblDevice";
            // 
            // fclsRoutingConnect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpBoxLan);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsRoutingConnect";
            this.grpBoxLan.ResumeLayout(false);
            this.grpBoxLan.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
