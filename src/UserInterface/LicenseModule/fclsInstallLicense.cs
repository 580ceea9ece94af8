/*
 * Shows a dialog that installs a device or cloud license onto a converter device that the user
 * picks by name, model and IP address. The constructor fills the combo boxes from the shared
 * ECWrapper's converter list and the configuration's devices. If a device's ID matches the one
 * derived from the element key, that device is preselected and locked. It also registers message
 * and UI callbacks with the wrapper. These callbacks send progress and status reports back onto
 * the form's thread. OK validates the inputs, packs them into a key/value dictionary and sends an
 * InstallLicnse request through the DCCP communication wrapper.
 */
using System;
using System.Windows.Forms;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using EasyConnect.UserInterface;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects;
using EasyConnect.AppWrapper;
using EasyConnect.GeneralForms;
using EasyConnect.Communication.DCCP;
using static EasyConnect.AppWrapper.CallbackDefinitions;
using EasyConnect.AppWrapper.Communication.DCCP;

namespace EasyConnect.UserInterface.LicenseModule
{
    public class fclsInstallLicense : KryptonForm
    {
        private ECWrapper appWrapperObj;
        /// <summary>
        /// Maps a device name to its element key string; only these names can be installed to, and
        /// the value is the input to KeyGenerator.GetDeviceID.
        /// </summary>
        private Dictionary<string, string> newConvList;
        /// <summary>
        /// Configured devices keyed by their "Name" parameter value, used to look up LAN and VPN
        /// addresses for the chosen name.
        /// </summary>
        private Dictionary<string, Converter> ConvList;
        public delegate void updateProgressbar(int value, String statusMsg, bool isClose);
        public delegate void StatusFunc(int val, string msg);
        public updateProgressbar prgStatusFunc = null;
        public StatusFunc statusFunc = null;
        private InstallLicenseType licnsType;
        private string licenseFilepath = string.Empty;
        private string serialNo = string.Empty;
        private bool containsSYNC1811 = false;
        /// <summary>
        /// Both callback delegates are kept in fields so the objects handed to the wrapper stay
        /// referenced for as long as the form lives.
        /// </summary>
        private DisplayMessageBoxCallbackUI MsgCallback;
        private InvokeUICallbackUI UICallback;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox grpBoxLan;
        private System.Windows.Forms.ComboBox cmbIPAddress;
        private IPAddressControlLib.IPAddressControl ipConnect;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.ComboBox cmbDeviceModel;
        private System.Windows.Forms.ComboBox cmbDeviceName;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar prgBar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before initControls, because initControls fills and selects
        /// items in the combo boxes it creates. The callbacks are registered last, after the status
        /// delegates they rely on exist.
        /// </summary>
        public fclsInstallLicense(InstallLicenseType licenType,string elementKey, string zipFilepath, string serialNumber)
        {
            InitializeComponent();
            CenterToScreen();
            this.AcceptButton = btnOk;
            this.serialNo = serialNumber;
            licnsType = licenType;
            licenseFilepath = zipFilepath;
            appWrapperObj = ECWrapper.Instance();
            initControls(elementKey);
            statusFunc = new StatusFunc(updateStatusValues);
            prgStatusFunc = new updateProgressbar(fclsPrgBar.progressBarSettings);
            initCallbackFunctns();
        }

        private void initCallbackFunctns()
        {
            MsgCallback = new DisplayMessageBoxCallbackUI(notifyMsgFunc);
            appWrapperObj.EC_SetCallbackNotifyMsg(MsgCallback);
            UICallback = new InvokeUICallbackUI(invokeUIFunction);
            appWrapperObj.EC_SetCallbackInvokeUI(UICallback);
        }

        /// <summary>
        /// Handles wrapper notifications. Yes/No message boxes return true only when the user picks
        /// Yes. Every other message, progress or status notification returns true.
        /// </summary>
        private bool notifyMsgFunc(NotifyMsgParams msgParams)
        {
            if (msgParams.type == NotifyMsgType.MsgBox)
            {
                if (msgParams.msgType == MsgboxType.Error)
                {
                    MessageBox.Show(msgParams.msg, Resource.error, MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Error);
                }
                else if (msgParams.msgType == MsgboxType.Info)
                {
                    MessageBox.Show(msgParams.msg, Resource.information, MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Information);
                }
                else if (msgParams.msgType == MsgboxType.Warning_OK)
                {
                    MessageBox.Show(msgParams.msg, Resource.warning, MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Warning);
                }
                else if (msgParams.msgType == MsgboxType.Warning_YesNo)
                {
                    if(MessageBox.Show(msgParams.msg, Resource.warning, MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Warning) == DialogResult.Yes) return true;
                    return false;
                }
                else if (msgParams.msgType == MsgboxType.Question_YesNo)
                {
                    if (MessageBox.Show(msgParams.msg, Resource.warning, MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Question) == DialogResult.Yes) return true;
                    return false;
                }
            }
            else if (msgParams.type == NotifyMsgType.Prgressbar)
            {
                // BeginInvoke queues the call onto the form's UI thread without waiting, so the
                // wrapper may report from another thread. The final false is passed as the isClose
                // argument.
                BeginInvoke(prgStatusFunc, msgParams.prgValue, msgParams.msg, false);
            }
            else if (msgParams.type == NotifyMsgType.Status)
            {
                // Status notifications reuse prgValue as the progress bar value for
                // updateStatusValues.
                BeginInvoke(statusFunc, msgParams.prgValue, msgParams.msg);
            }

            return true;
        }

        /// <summary>
        /// Only FormType.Authenticate opens a form; any other form type is accepted with true and
        /// no UI.
        /// </summary>
        private bool invokeUIFunction(UICallbackParams uiParams)
        {
            FormType type = uiParams.formType;
            switch (type)
            {
                case FormType.Authenticate:
                {
                    ConnectionSettings wifiConnSettings = (ConnectionSettings)uiParams.args[0];
                    
                    fclsAuthenticate authenticate = new fclsAuthenticate(wifiConnSettings);
                    if (authenticate.ShowDialog() == DialogResult.OK)
                    {
                        // The entered credentials are read from static members of fclsAuthenticate
                        // after the dialog closes with OK, then passed to the wrapper.
                        appWrapperObj.EC_SetAuthentication(fclsAuthenticate.userNAme, fclsAuthenticate.password);
                        return true;
                    }
                    return false;
                }
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// To notify the status of the license installation
        /// </summary>
        public void updateStatusValues(int value, string statusMsg)
        {
            // Any exception here is ignored and the previous display stays. An example is a value
            // outside prgBar's range, which is 0 to 100 because the designer sets no Minimum or
            // Maximum.
            try
            {
                lblStatus.Visible = true;
                prgBar.Visible = true;
                prgBar.Value = value;
                lblStatus.Text = statusMsg;
            }
            catch (Exception)
            {
            }
        }

        //method to initialise the controls
        private void initControls(string eleKey)
        {
            cmbDeviceName.Items.Clear();
            // get the converter list from the configuration file
            newConvList = appWrapperObj.EC_getConverterList(eleKey);
            ConfigurationController configObj = ConfigurationController.Instance();
            ConvList = new Dictionary<string, Converter>();
            foreach (GenericObject device in configObj.GetAllDevices())
            {
                Converter converterTemp = (Converter)device;
                Parameter nameParam = (Parameter)converterTemp.Parameters["Name"];
                // When two devices share a name, the first one found is kept, so later lookups by
                // name always see that device.
                if (ConvList.ContainsKey(nameParam.CellValue) == false)
                {
                    ConvList.Add(nameParam.CellValue, converterTemp);
                }
            }
            containsSYNC1811 = appWrapperObj.EC_getConverterContains1811();
            // find the device name and add it to the combo box
            foreach (KeyValuePair<string, string> deviceName in newConvList)
            {
                cmbDeviceName.Items.Add(deviceName.Key);
            }
            // add the other device option at the end
            cmbDeviceName.Items.Add(Resource.otherdevice);
            // find the device model and add it to the combo box
            cmbDeviceModel.Items.Clear(); // clear the content if already there

            // shows the supported device list only
            BindingSource source = new BindingSource();
            source.DataSource = appWrapperObj.EC_getDeviceModelList();
            cmbDeviceModel.DataSource = source;
            cmbIPAddress.Items.Clear();
            cmbIPAddress.Items.Add(Resource.uselanip);
            cmbIPAddress.Items.Add(Resource.usevpnip);

            // A device whose element key yields the same device ID as eleKey is selected, filled
            // with its LAN address and locked, so the license goes to the device it was generated
            // for. With no match or an empty ID, both combo boxes stay editable.
            String deviceID = KeyGenerator.GetDeviceID(eleKey);
            if (!string.IsNullOrEmpty(deviceID))
            {
                foreach (KeyValuePair<string, string> deviceName in newConvList)
                {
                    if (KeyGenerator.GetDeviceID(deviceName.Value) == deviceID)
                    {
                        cmbDeviceName.Text = deviceName.Key;
                        Converter conv = ConvList[deviceName.Key];
                        ipConnect.Text = conv.GetLANIP();
                        cmbDeviceName.Enabled = cmbDeviceModel.Enabled = false;
                        break;
                    }
                }
            }
            // An unset LAN address falls back to the same address the designer gives ipConnect.
            if (ipConnect.Text == "0.0.0.0") ipConnect.Text = "192.168.0.121";
            if (string.IsNullOrEmpty(cmbDeviceName.Text))
                cmbDeviceName.Text = Resource.otherdevice;
            else
            {
                // For a listed device, the model text is the latest model name for the converter
                // type of its element key. A name not in newConvList gets the fixed model text
                // instead.
                if(newConvList.ContainsKey(cmbDeviceName.Text)) cmbDeviceModel.Text = modelVariantMap.getLatestConvName(appWrapperObj.EC_getConverterType(Convert.ToString(newConvList[cmbDeviceName.Text])));
                else cmbDeviceModel.Text = "SYNC1811-M3";
            }
            // Setting Text on this DropDownList selects the LAN item. Selecting it raises
            // SelectedIndexChanged, so cmbIPAddress_SelectedIndexChanged reloads ipConnect from
            // the chosen device's LAN address.
            if (string.IsNullOrEmpty(cmbIPAddress.Text)) cmbIPAddress.Text = Convert.ToString(cmbIPAddress.Items[0]);
        }

        /// <summary>
        /// Checks the inputs in order: a non-zero IP, then device name, model and IP type. It shows
        /// an information box for the first failure only and returns false.
        /// </summary>
        private bool validateForm()
        {
            if (GeneralValidation.isIPAddressZero(ipConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbDeviceName.Text))
            {
                MessageBox.Show(Resource.pleaseselectadevice, Resource.download,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbDeviceModel.Text))
            {
                MessageBox.Show(Resource.pleaseselectthedevicemodel, Resource.download,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbIPAddress.Text))
            {
                MessageBox.Show(Resource.pleaseselecttheiptype, Resource.download,
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!validateForm()) return;

                string ipAddress = ipConnect.Text;
                // cmbConvList is never reassigned, so the "devModel" entry always carries the text
                // of ConverterList.NULL.
                ConverterList cmbConvList = ConverterList.NULL;

                string devName = cmbDeviceName.Text;
                // newConvList only holds configured devices, so choosing the "other device" entry
                // has no key here and the user is asked to select a device before anything is
                // sent.
                if (!newConvList.ContainsKey(devName))
                {
                    MessageBox.Show(Resource.pleaseselectadevice, Resource.download,
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string devID = KeyGenerator.GetDeviceID(newConvList[devName]);
                // The model text is looked up in ApplicationData.updatedConvList and its value
                // parsed as a ConverterList name. A model missing from that map, or a value that
                // is no enum name, throws and reaches the catch below.
                ConverterList selDev = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbDeviceModel.Text].ToString());
                // Selects the DCCP wrapper, which must happen before itype is cast to
                // DCCPCommnWrapper for the install call.
                appWrapperObj.getWrapper(CommType.DCCP);

                Dictionary<string, string> vals = new Dictionary<string, string>();
                vals.Add("ipAddress", ipAddress);
                vals.Add("devModel", cmbConvList.ToString());
                vals.Add("selDev", selDev.ToString());
                vals.Add("devName", devName);
                vals.Add("elementKey", newConvList[devName]);
                vals.Add("devID", devID.ToString());
                vals.Add("licType", ((int)licnsType).ToString());
                vals.Add("SerialNo", serialNo.ToString());
                // The license path is converted with changeZipFolderToTar before it is sent. The
                // converted path goes both into the dictionary and directly into
                // installLicenseParams.
                string licFilepath = UIController.changeZipFolderToTar(licenseFilepath);
                vals.Add("LicenseFilePath", licFilepath);

                CommParams fParams = new CommParams();
                fParams.funcType = FUNCType.InstallLicnse;
                installLicenseParams[] lrParams = { new installLicenseParams(vals,licFilepath ) };

                // The request's parameter list is an object array holding the single
                // installLicenseParams instance.
                Object[] pTempLst = new Object[1];
                System.Array.Copy(lrParams, pTempLst, pTempLst.Length);
                fParams.paramlist = pTempLst;
                ((DCCPCommnWrapper)appWrapperObj.itype).InstallLicFunc(fParams);
                // For a license type that is neither cloud nor device, the message is just
                // "Successfully Installed ".
                string template = "Successfully Installed ";
                if(licnsType == InstallLicenseType.DCUCloudLicense)
                    template += "Cloud License for the Device.";
                else if(licnsType == InstallLicenseType.DeviceLicense)
                    template += "License for the Device.";
                KryptonMessageBox.Show(template, "Installation Successful",MessageBoxButtons.OK, MessageBoxIcon.Information);
                // When the form is shown with ShowDialog, setting DialogResult closes it and
                // reports OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cancel closes the form and does not set a DialogResult.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only names found in ConvList change the address; for "other device" or an unknown name,
        /// ipConnect keeps its current text. LAN or VPN is chosen by comparing the combo text with
        /// the resource strings, and an unset address falls back to the designer default. Any
        /// lookup error is shown as a warning box.
        /// </summary>
        private void cmbIPAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string selectedDev = cmbDeviceName.Text;
                if (ConvList.ContainsKey(selectedDev))
                {
                    Converter convTemp = ConvList[selectedDev];
                    if (cmbIPAddress.Text == Resource.uselanip)
                    {
                        ipConnect.Text = convTemp.GetLANIP();
                    }
                    if (cmbIPAddress.Text == Resource.usevpnip)
                    {
                        ipConnect.Text = convTemp.GetVPNIP();
                    }
                    if (ipConnect.Text == "0.0.0.0") ipConnect.Text = "192.168.0.121";
                }
            }
            catch (Exception ex)
            {
                KryptonMessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if any, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: device name and model combo boxes on the top row, IP type and address
        /// on the second, then OK and Cancel, then a status strip. The strip holds a progress bar
        /// and a status label that updateStatusValues makes visible. All three combo boxes are
        /// DropDownList, so their Text can only be set to an existing item.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpBoxLan = new System.Windows.Forms.GroupBox();
            this.cmbIPAddress = new System.Windows.Forms.ComboBox();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.cmbDeviceModel = new System.Windows.Forms.ComboBox();
            this.cmbDeviceName = new System.Windows.Forms.ComboBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.grpBoxLan.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(395, 97);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOk.Location = new System.Drawing.Point(309, 97);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 30);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpBoxLan
            // 
            this.grpBoxLan.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxLan.Controls.Add(this.cmbIPAddress);
            this.grpBoxLan.Controls.Add(this.ipConnect);
            this.grpBoxLan.Controls.Add(this.lblIPAddress);
            this.grpBoxLan.Controls.Add(this.cmbDeviceModel);
            this.grpBoxLan.Controls.Add(this.cmbDeviceName);
            this.grpBoxLan.Controls.Add(this.lblDevice);
            this.grpBoxLan.Location = new System.Drawing.Point(10, 5);
            this.grpBoxLan.Name = "grpBoxLan";
            this.grpBoxLan.Size = new System.Drawing.Size(470, 84);
            this.grpBoxLan.TabIndex = 3;
            this.grpBoxLan.TabStop = false;
            // 
            // cmbIPAddress
            // 
            this.cmbIPAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIPAddress.FormattingEnabled = true;
            this.cmbIPAddress.Location = new System.Drawing.Point(75, 51);
            this.cmbIPAddress.Name = "cmbIPAddress";
            this.cmbIPAddress.Size = new System.Drawing.Size(144, 21);
            this.cmbIPAddress.TabIndex = 7;
            this.cmbIPAddress.SelectedIndexChanged += new System.EventHandler(this.cmbIPAddress_SelectedIndexChanged);
            // 
            // ipConnect
            // 
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipConnect.Location = new System.Drawing.Point(235, 51);
            this.ipConnect.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            this.ipConnect.Size = new System.Drawing.Size(225, 20);
            this.ipConnect.TabIndex = 6;
            this.ipConnect.Text = "192.168.0.121";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblIPAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIPAddress.Location = new System.Drawing.Point(11, 59);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(58, 13);
            this.lblIPAddress.TabIndex = 4;
            this.lblIPAddress.Text = "IP Address";
            // 
            // cmbDeviceModel
            // 
            this.cmbDeviceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceModel.FormattingEnabled = true;
            this.cmbDeviceModel.Location = new System.Drawing.Point(235, 13);
            this.cmbDeviceModel.Name = "cmbDeviceModel";
            this.cmbDeviceModel.Size = new System.Drawing.Size(225, 21);
            this.cmbDeviceModel.TabIndex = 2;
            // 
            // cmbDeviceName
            // 
            this.cmbDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceName.FormattingEnabled = true;
            this.cmbDeviceName.Location = new System.Drawing.Point(75, 13);
            this.cmbDeviceName.Name = "cmbDeviceName";
            this.cmbDeviceName.Size = new System.Drawing.Size(144, 21);
            this.cmbDeviceName.TabIndex = 1;
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDevice.Location = new System.Drawing.Point(11, 16);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(41, 13);
            this.lblDevice.TabIndex = 0;
            this.lblDevice.Text = "Device";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgBar,
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 130);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(491, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // prgBar
            // 
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(100, 16);
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(181, 17);
            this.lblStatus.Text = "Press Ok Button to Install License";
            // 
            // fclsInstallLicense
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 152);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpBoxLan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fclsInstallLicense";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Install License";
            this.grpBoxLan.ResumeLayout(false);
            this.grpBoxLan.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
