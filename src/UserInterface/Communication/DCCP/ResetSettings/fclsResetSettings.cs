/*
 * A dialog that lets the user pick groups of device settings to clear, then sends that choice to a
 * device through the DCCP wrapper. The constructor fills the device name, model and IP-source
 * dropdowns from the shared ECWrapper instance and registers this form's message and UI callbacks
 * on it. Ticking "Reset All" checks and locks every group checkbox. Pressing Reset turns the
 * checked boxes into a list of integer indexes, packs the typed IP address and the chosen model
 * into a settings dictionary, and calls resetSettings on the DCCP wrapper, closing the form when
 * that returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.Configuration;

using EasyConnect.AppWrapper;
using static EasyConnect.AppWrapper.CallbackDefinitions;
using EasyConnect.AppWrapper.Communication.DCCP;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;

namespace EasyConnect.UserInterface.Communication.DCCP.ResetSettings
{
    public partial class fclsResetSettings : Veldario_Form_Template
    {
        /// <summary>
        /// Shared wrapper instance; it supplies the converter and model lists and receives this
        /// form's callbacks.
        /// </summary>
        private ECWrapper appWrapperObj = null;
        /// <summary>
        /// Holding the delegates in fields keeps them alive for as long as the form exists.
        /// </summary>
        private DisplayMessageBoxCallbackUI MsgCallback;
        private InvokeUICallbackUI UICallback;

        /// <summary>
        /// Key passed in by the caller; initControls uses it to fetch the converter list and to
        /// derive the device ID used for preselection.
        /// </summary>
        private string elementKey;
        /// <summary>
        /// Display name to value map from EC_getConverterList; keys fill cmbDeviceName, and values
        /// are compared by device ID and used to look up the converter type.
        /// </summary>
        Dictionary<string, string> newConvList = null;
        ConfigurationController configCtrl;
        /// <summary>
        /// Reused on every Reset click; it is cleared before being filled, because Dictionary.Add
        /// throws on a duplicate key.
        /// </summary>
        Dictionary<string, string> settings;

        public fclsResetSettings(string eleKey)
        {
            // Must run before initControls, which fills the combo boxes it creates.
            InitializeComponent();
            configCtrl = ConfigurationController.Instance();
            elementKey = eleKey;
            settings = new Dictionary<string, string>();
            // Both delegates are set before initCallbackFunctns runs, so notifyMsgFunc already has
            // targets for BeginInvoke when the wrapper starts sending status or progress messages.
            this.statusFunc = updateStatusValues;
            this.prgStatusFunc = fclsPrgBar.progressBarSettings;

            appWrapperObj = ECWrapper.Instance();
            initControls(eleKey);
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
        /// Returns whether the user chose Yes for the two YesNo message types; every other path
        /// returns true. Message boxes are shown directly on the calling thread. Progress and
        /// status updates are posted to the form's UI thread with BeginInvoke, so the caller does
        /// not wait for them.
        /// </summary>
        private bool notifyMsgFunc(NotifyMsgParams msgParams)
        {
            switch (msgParams.type)
            {
                case NotifyMsgType.MsgBox:
                    {
                        switch (msgParams.msgType)
                        {
                            case MsgboxType.Error:
                                {
                                    MessageBox.Show(msgParams.msg, Resource.error,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case MsgboxType.Info:
                                {
                                    MessageBox.Show(msgParams.msg, Resource.information,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                }
                            case MsgboxType.Warning_OK:
                                {
                                    MessageBox.Show(msgParams.msg, Resource.warning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }
                            case MsgboxType.Warning_YesNo:
                                {
                                    DialogResult res = MessageBox.Show(msgParams.msg, Resource.warning,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (res == DialogResult.Yes)
                                        return true;
                                    return false;
                                }
                            case MsgboxType.Question_YesNo:
                                {
                                    DialogResult res = MessageBox.Show(msgParams.msg, Resource.warning,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (res == DialogResult.Yes)
                                        return true;
                                    return false;
                                }
                        }
                        // An unrecognised msgType shows nothing and falls through to return true.
                        break;
                    }
                case NotifyMsgType.Prgressbar:
                    {
                        // Three arguments are passed to prgStatusFunc: value, text and false.
                        // Status updates below pass only value and text.
                        this.BeginInvoke(this.prgStatusFunc, new object[3] { msgParams.prgValue, msgParams.msg,false });
                        break;
                    }
                case NotifyMsgType.Status:
                    {
                        this.BeginInvoke(this.statusFunc, new object[2] { msgParams.prgValue, msgParams.msg });
                        break;
                    }
                default:
                    break;

            }
            return true;
        }

        private bool invokeUIFunction(UICallbackParams uiParams)
        {
            return true;
        }

        /// <summary>
        /// Fills the three dropdowns and chooses their starting selections. The device name list
        /// holds every converter key followed by one "other device" entry. Models come from
        /// EC_getLatestDeviceModelList through a BindingSource. The IP source list has two entries,
        /// LAN first.
        /// </summary>
        private void initControls(string eleKey)
        {
            cmbDeviceName.Items.Clear();
            newConvList = appWrapperObj.EC_getConverterList(eleKey);
            foreach (KeyValuePair<string, string> item in newConvList)
            {
                this.cmbDeviceName.Items.Add(item.Key);
            }
            this.cmbDeviceName.Items.Add(Resource.otherdevice);

            cmbDeviceModel.Items.Clear();
            BindingSource varintsList = new BindingSource();

            varintsList.DataSource = appWrapperObj.EC_getLatestDeviceModelList();
            this.cmbDeviceModel.DataSource = varintsList;

            cmbIPAddress.Items.Clear();
            this.cmbIPAddress.Items.Add(Resource.uselanip);
            this.cmbIPAddress.Items.Add(Resource.usevpnip);

            // When the element key yields a device ID, the first converter whose value gives the
            // same ID is selected by name.
            string devId = KeyGenerator.GetDeviceID(eleKey);

            if (!string.IsNullOrEmpty(devId))
            {
                foreach (KeyValuePair<string, string> item in newConvList)
                {
                    if (KeyGenerator.GetDeviceID(item.Value) == devId)
                    {
                        this.cmbDeviceName.Text = item.Key;
                        break;
                    }
                }
            }
            // With no name selected, "other device" is chosen. Otherwise the model is taken from
            // that converter's type, mapped to its latest name. A name that is not a converter key
            // gets a fixed model string instead.
            if (string.IsNullOrEmpty(cmbDeviceName.Text))
                this.cmbDeviceName.Text = Resource.otherdevice;
            else
            {
                if (newConvList.ContainsKey(cmbDeviceName.Text))
                    cmbDeviceModel.Text = modelVariantMap.getLatestConvName(appWrapperObj.EC_getConverterType(System.Convert.ToString(newConvList[cmbDeviceName.Text])));
                else
                    cmbDeviceModel.Text = "SYNC1811-M1( Cellular Gateway)";
            }

            // If no model text results, the last connected model from user settings is used when
            // its latest name is in the list. Otherwise the first model item is used.
            if (string.IsNullOrEmpty(cmbDeviceModel.Text))
            {
                int lastConnectedModel = Properties.Settings.Default.LastConnectedModel;
                string lastConnectedModelSting = modelVariantMap.getLatestConvName(System.Convert.ToString(GatewayNames.GetDevModel(lastConnectedModel)));
                if (cmbDeviceModel.Items.Contains(lastConnectedModelSting))
                    cmbDeviceModel.Text = lastConnectedModelSting;
                else
                    cmbDeviceModel.Text = System.Convert.ToString(cmbDeviceModel.Items[0]);
            }
            // Defaults the IP source to the first entry, the LAN option.
            if (string.IsNullOrEmpty(cmbIPAddress.Text))
            {
                cmbIPAddress.Text = System.Convert.ToString(cmbIPAddress.Items[0]);
            }
        }

        #region eventhandlers
        /// <summary>
        /// Builds the list of setting groups to reset and sends it with the connection settings.
        /// With Reset All ticked, indexes 0 through 8 (nine in all) are added directly. Otherwise
        /// each checked box adds its resetSetType value as an int, in a fixed order from dialup
        /// through port forwarding. For example, ticking SNMP and NAT gives a two-item list with
        /// those two values, in that order.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                List<int> indexList = new List<int>();
                if (chkBoxResetAll.Checked) //Reset all Settings
                {
                    for (int i = 0; i <= 8; i++)
                    {
                        indexList.Add(i);
                    }
                }
                else
                {
                    if (this.chkBxDialupSett.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_DIALUP));

                    }

                    if (this.chkSNMPSettings.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_SNMP));

                    }
                    if (this.chkVpnSettings.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_VPN));

                    }
                    if (this.chkWebHMISettings.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_WEBHMI));

                    }
                    if (this.chkRALBETOSettings.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_RALBETO));

                    }
                    if (this.chkTLSCredentials.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_TLS));

                    }
                    if (this.chkDialInSettings.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_DIALIN));

                    }
                    if (this.chkNATSettngs.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_NAT));
                    }
                    if (this.chkPortForward.Checked)
                    {
                        indexList.Add(Convert.ToInt32(resetSetType.PKG_PORTFORWARD));
                    }
                }
                // If no box is checked, nothing is sent and no message is shown.
                if (indexList.Count > 0)
                {
                    // The address comes from the IP address control; the cmbIPAddress selection is
                    // not read here.
                    string ipAddress = this.ipAddrConnect.Text;
                    ConverterList convertor = ConverterList.NULL;
                    string devName = this.cmbDeviceName.Text;
                    // The chosen model text is looked up in ApplicationData.updatedConvList and
                    // its value parsed as ConverterList. A missing key or an unparsable name
                    // throws, and the catch block reports it.
                    ConverterList devType = (ConverterList)Enum.Parse(typeof(ConverterList),
                        ApplicationData.updatedConvList[this.cmbDeviceModel.Text].ToString());
                    settings.Clear();
                    settings.Add("ipAddress", ipAddress);
                    // devModel carries the name of ConverterList.NULL, since convertor is not
                    // reassigned; the parsed model goes under selDev.
                    settings.Add("devModel", convertor.ToString());
                    settings.Add("selDev", devType.ToString());

                    // getWrapper is called with DCCP before itype is read and cast to
                    // DCCPCommnWrapper. If itype is another type, the cast throws and is reported
                    // below.
                    appWrapperObj.getWrapper(CommType.DCCP);
                    if (((DCCPCommnWrapper)appWrapperObj.itype).resetSettings(indexList, this.settings))
                    {
                        // On success the user is told the device will restart and the form closes.
                        // On failure it stays open, so the user can retry.
                        System.Windows.Forms.MessageBox.Show(Resource.successfullyupdated + "." + Resource.deviceisabouttorestart + ".", Resource.information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Close();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Failed to update Settings.", Resource.information,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the request or from the reset call is shown as a
                // warning box with the error caption.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the nine group checkboxes in step with Reset All. Checking it ticks all nine and
        /// disables their group box, so none can be cleared one by one. Unchecking it clears all
        /// nine, including any ticked earlier by hand, and re-enables the group. The hidden dial-in
        /// box is set as well.
        /// </summary>
        private void chkBoxResetAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxResetAll.Checked)
            {
                this.chkBxDialupSett.Checked = this.chkDialInSettings.Checked = this.chkSNMPSettings.Checked = this.chkNATSettngs.Checked = this.chkPortForward.Checked = this.chkRALBETOSettings.Checked = this.chkVpnSettings.Checked = this.chkWebHMISettings.Checked = this.chkTLSCredentials.Checked = true;
                grpSettings.Enabled = false;
            }
            else
            {
                this.chkBxDialupSett.Checked = this.chkDialInSettings.Checked = this.chkSNMPSettings.Checked = this.chkNATSettngs.Checked = this.chkPortForward.Checked = this.chkRALBETOSettings.Checked = this.chkVpnSettings.Checked = this.chkWebHMISettings.Checked = this.chkTLSCredentials.Checked = false;
                grpSettings.Enabled = true;
            }
        }
        #endregion eventhandlers

    }
}
