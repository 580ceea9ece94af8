/*
 * Lets the user pick a configured device (or "other device"), its model, the address to connect to
 * and a log type, then either start logging on the device or fetch a log into a local text file.
 * The constructor fills the combo boxes through initControls, and convList, the shared
 * name-to-Converter map, lets the two selection handlers fill the model and IP address from a
 * known device. Both action buttons follow the same sequence: validateForm, build
 * ConnectionSettings, connect through DCCPCommnController, optionally authenticate, read device
 * data, perform the log action, then disconnect and close the progress form. Errors from any step
 * are shown in a message box, and the group box is re-enabled afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;
using EasyConnect.Configuration;
using EasyConnect.Properties;
using EasyConnect.Communication.DCCP.GatewayLog;

namespace EasyConnect.Communication.DCCP
{
    public partial class fclsGenLog : Form
    {
        #region "Constants"
        /// <summary>
        /// The same constants are compared with cmbLog.Text when choosing the LogTypes value, so
        /// the dropdown text and that matching cannot drift apart.
        /// </summary>
        private const string LOG_DIALUP = "Dialup";         //String naming the log type (used for the log type dropdown)
        private const string LOG_VPN = "VPN";               //String naming the log type (used for the log type dropdown)
        #endregion
          
        #region "Data elements"
            /// <summary>
            /// Keys are the Name parameter values of configured devices and match the cmbBxDevices
            /// entries one for one, apart from the trailing "other device" entry. A selection found
            /// here counts as a known device.
            /// </summary>
            private Dictionary<String, Converter> convList;
            /// <summary>
            /// Kept from the constructor so Cancel can reach the fclsGatewayLog instance tied to
            /// the same element key.
            /// </summary>
            private string elementKey = String.Empty;
        #endregion
        
        #region "Constructor/Destructor"
            internal fclsGenLog(string eleKey)
            {
                // Must run before initControls, because initControls fills the combo boxes created
                // here.
                InitializeComponent();

                convList = new Dictionary<string, Converter>();

                elementKey = eleKey;
                
                // The element key passed in decides which device, if any, is preselected.
                initControls(eleKey);
            }
        #endregion

        #region "Helper Functions"

            /// <summary>
            /// populate devices/models to their comboboxes, etc
            /// </summary>
            /// <param name="eleKey">element key of the device to preselect</param>
            private void initControls(string eleKey)
            {
                //Device list
                cmbBxDevices.Items.Clear();

                ConfigurationController config = ConfigurationController.Instance();
                convList = new Dictionary<String, Converter>();

                EasyConnect.EasyConnectObjects.Parameter devName = null;
                // SYNC1811 converters are left out. When two devices share a name, only the first
                // one is added to both convList and the combo box, so the two lists stay in step.
                foreach (Converter dev in config.GetAllDevices())
                {
                    if (dev.converterType != ConverterList.SYNC1811)
                    {
                        // CellValue of the Name parameter serves as both the display text and the
                        // dictionary key.
                        devName = (EasyConnect.EasyConnectObjects.Parameter)dev.Parameters[ParameterList.Name.ToString()];

                        if (!convList.ContainsKey(devName.CellValue))
                        {
                            convList.Add(devName.CellValue, dev);
                            cmbBxDevices.Items.Add(devName.CellValue);
                        }
                    }
                }
                // Appended after the devices, so the entry is present even with no configured
                // devices. Its text is matched in cmbBxDevices_SelectedIndexChanged to unlock the
                // model list.
                cmbBxDevices.Items.Add(Resource.otherdevice);

                //Device models
                cmbBxDevModels.Items.Clear();

                // Every ConverterList name except NULL and SYNC1811 is offered under its
                // getLatestConvName display name. validateForm and the click handlers map that
                // display text back through ApplicationData.updatedConvList, so both mappings must
                // agree.
                foreach (string conv in Enum.GetNames(typeof(ConverterList)))
                {
                    if (conv != Convert.ToString(ConverterList.NULL) && !conv.Equals("SYNC1811"))
                    {
                        cmbBxDevModels.Items.Add(GlobalData.modelVariantMap.getLatestConvName(conv));
                    }
                }


                //IP addresses
                cmbBxIp.Items.Clear();
                // Only the LAN entry is added, so connecting always starts from the device's LAN
                // address.
                cmbBxIp.Items.Add(Resource.uselanip);

                //Log types
                cmbLog.Items.Clear();
                cmbLog.Items.Add(LOG_DIALUP);
                cmbLog.Items.Add(LOG_VPN);

                // Defaults
                string chosenDevice = GlobalData.KeyGenerator.GetDeviceID(eleKey);

                // Selects the first device whose element key yields the same device ID as eleKey.
                // Setting Text can raise cmbBxDevices_SelectedIndexChanged, which may fill the
                // model and IP before the defaults below run.
                if (!String.IsNullOrEmpty(chosenDevice))
                {
                    foreach (KeyValuePair<String, Converter> m in convList)
                    {
                        if (GlobalData.KeyGenerator.GetDeviceID(m.Value.Elementkey) == chosenDevice)
                        {
                            cmbBxDevices.Text = m.Key;
                            break;
                        }
                    }
                } // if (!String.IsNullOrEmpty(chosenDevice))

                // Falls back to "other device" when eleKey gives no ID or no configured device
                // matches it.
                if (String.IsNullOrEmpty(cmbBxDevices.Text))
                    cmbBxDevices.Text = Resource.otherdevice;

                // Applied only when the model is still empty. The model last connected to
                // (Settings.Default.LastConnectedModel) is converted by GatewayNames.GetDevModel.
                // If its display name is not in the list, the first model is used instead.
                if (String.IsNullOrEmpty(cmbBxDevModels.Text))
                {
                    int m = Settings.Default.LastConnectedModel;
                    string model = Convert.ToString(GatewayNames.GetDevModel(m));
                    if (cmbBxDevModels.Items.Contains(GlobalData.modelVariantMap.getLatestConvName(model)))
                        cmbBxDevModels.Text = GlobalData.modelVariantMap.getLatestConvName(model);
                    else
                        cmbBxDevModels.Text = Convert.ToString(cmbBxDevModels.Items[0]);
                }

                // Defaults the IP source to its only entry and the log type to Dialup, the first
                // item added.
                if (String.IsNullOrEmpty(cmbBxIp.Text))
                    cmbBxIp.Text = Convert.ToString(cmbBxIp.Items[0]);

                if (String.IsNullOrEmpty(cmbLog.Text))
                    cmbLog.Text = Convert.ToString(cmbLog.Items[0]);

            }//	initControls()

            //form validation
            private bool validateForm()
            {
                // Checks run in a fixed order, and the first failure shows its message and returns
                // false, so each click reports at most one problem.
                if (String.IsNullOrEmpty(cmbBxDevices.Text))
                {
                    MessageBox.Show(Resource.selectadevicenamefromthelist, Resource.devicename, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (String.IsNullOrEmpty(cmbBxDevModels.Text))
                {
                    MessageBox.Show(Resource.selectadevicemodelfromthelist, Resource.devicemodel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // Dialup IP address
                if (!GlobalData.GeneralValidation.isValidIPAddress(ipConnect.Text) 
                    || GlobalData.GeneralValidation.isIPAddressZero(ipConnect.Text))
                {
                    // An address is rejected when isValidIPAddress fails or isIPAddressZero
                    // reports true.
                    MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress,MessageBoxButtons.OK
																			, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (String.IsNullOrEmpty(cmbLog.Text))
                {
                    MessageBox.Show(Resource.selectthelogtypeyouwanttoget, Resource.log, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // Maps the model's display name back to a ConverterList value, so that support for
                // the chosen log type can be checked against the real model.
                ConverterList selectedConv = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbBxDevModels.Text].ToString());

                // The log type must be supported by the model, checked by
                // GenericFunctions.SupportDialup or SupportVPN.
                if (cmbLog.Text == LOG_DIALUP && !GenericFunctions.SupportDialup(selectedConv))
                {
                    MessageBox.Show(Resource.selecteddevice + " '" + GlobalData.modelVariantMap.getLatestConvName(selectedConv.ToString()) + "' " + Resource.hasnosupportfordialup
                        , Resource.log, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (cmbLog.Text == LOG_VPN && !GenericFunctions.SupportVPN(selectedConv))
                {
                    MessageBox.Show(Resource.selecteddevice + " '" + GlobalData.modelVariantMap.getLatestConvName(selectedConv.ToString()) + "' " + Resource.hasnosupportforvpn
                        , Resource.log, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (String.IsNullOrEmpty(txtBxFile.Text))
                {
                    MessageBox.Show(Resource.enterthenameofthefiletosavethelog, Resource.file, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // The file must be a rooted path with both a directory and a file name. For
                // example "C:\logs\gw.txt" passes, "gw.txt" fails as unrooted, and "C:\" fails
                // because GetFileName returns an empty string.
                if (!Path.IsPathRooted(txtBxFile.Text) || String.IsNullOrEmpty(Path.GetDirectoryName(txtBxFile.Text)) || String.IsNullOrEmpty(Path.GetFileName(txtBxFile.Text)))
                {
                    MessageBox.Show(Resource.pleaseselectavalidfile, Resource.file, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                return true;

            }//	validateForm()


        #endregion
        
        #region "Event Handlers"

            private void btnCancel_Click(object sender, EventArgs e)
            {
                try
                {
                    // Closes the fclsGatewayLog instance for the same element key rather than this
                    // form directly.
                    fclsGatewayLog.Instance(elementKey).Close();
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
                    // AddExtension makes the dialog append .txt when the user types a name without
                    // an extension. The text box changes only when the dialog returns OK.
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Text Files (*.txt)|*.txt";
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.Title = Resource.saveto;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        txtBxFile.Text = saveFileDialog.FileName;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            private void btnGetLog_Click(object sender, EventArgs e)
            {
                try
                {
                    if (!validateForm())
                        return;

                    // Same display-name-to-enum mapping as in validateForm, which has already
                    // checked that it succeeds.
                    ConverterList model = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbBxDevModels.Text].ToString());

                    string Path = String.Empty;
                    LogTypes logtype = LogTypes.NOT_DEFINED;
                    // Host holds the local file path, and Path holds a fixed string chosen per log
                    // type. Both are handed to GetGenLog. cmbLog is a two-item drop-down list and
                    // validated as non-empty, so the else branch means VPN.
                    string Host = txtBxFile.Text;
                    if (cmbLog.Text == LOG_DIALUP)
                    {
                        logtype = LogTypes.DIALUP;
                        Path = "/home/lite/out/dialup.log";
                    }
                    else
                    {
                        logtype = LogTypes.VPN;
                        Path = "/home/lite/out/vpn.log";
                    }

                    // Built from the typed address and the model. IsSecureCommn and
                    // ChkAuthentication are read only after Connect has run.
                    ConnectionSettings conSet = new ConnectionSettings(ipConnect.Text
                        , true
                        , true
                        , true
                        , model);
                    

                    DCCPCommnController dccp = new DCCPCommnController();
                    bool auth = true;
                    // Disabled so a second request cannot start during the exchange. It is
                    // re-enabled at the end of the method, since the outer catch swallows every
                    // error.
                    grpBoxLog.Enabled = false;
                    EasyConnect.GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    try
                    {
                        EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.connectingto + " " + conSet.IPAddress, 10);
                        dccp.Connect(conSet);
                        // If the authentication dialog does not return OK, auth becomes false and
                        // the transfer is skipped. Control still reaches the disconnect and
                        // progress-form close after the inner try.
                        if (conSet.IsSecureCommn && conSet.ChkAuthentication)
                        {
                            EasyConnect.GeneralForms.fclsAuthenticate dgAuth = new fclsAuthenticate(conSet);
                            if (dgAuth.ShowDialog() != DialogResult.OK)
                                auth = false;
                        }

                        if (auth)
                        {
                            EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.checkingdevicemodel, 10);
                            dccp.GetDeviceData(conSet);
                            EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.gettinglogfile, 10);
                            dccp.GetGenLog(conSet, logtype, Path, Host);
                            dccp.DisConnect(conSet);
                            EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
                            // Opens the saved file with the program associated with its extension.
                            System.Diagnostics.Process.Start(Host);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Disconnects and closes the progress form before rethrowing, so the outer
                        // catch shows the error with no progress form left open.
                        dccp.DisConnect(conSet);
                        EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
                        throw ex;
                    }

                    // This is the cleanup for the declined-authentication path. After a successful
                    // transfer, these calls run again after the ones inside the auth block.
                    dccp.DisConnect(conSet);
                    EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Runs after both success and a reported error, so the form never stays locked.
                grpBoxLog.Enabled = true;
            }

            /// <summary>
            /// For a known device, the model is fixed to that device's converter type and the
            /// address is filled from its LAN or VPN IP, according to cmbBxIp. "Other device"
            /// unlocks the model list and leaves the model and address as they were. Any other text
            /// raises a "not found" error, which is shown in a message box.
            /// </summary>
            private void cmbBxDevices_SelectedIndexChanged(object sender, EventArgs e)
            {
                try
                {
                    string devSelected = cmbBxDevices.Text;

                    if (convList.ContainsKey(devSelected))
                    {
                        Converter conv = convList[devSelected];
                        
                        cmbBxDevModels.Enabled = false;	// Don't allow changing the device model
                        cmbBxDevModels.Text = GlobalData.modelVariantMap.getLatestConvName(Convert.ToString(conv.converterType));
                        
                        if(cmbBxIp.Text == Resource.uselanip)
                            ipConnect.Text = conv.GetLANIP();
                        if(cmbBxIp.Text == Resource.usevpnip)
                            ipConnect.Text = conv.GetVPNIP();
                    }
                    else if (devSelected == Resource.otherdevice)
                    {
                        cmbBxDevModels.Enabled = true;
                    }
                    else
                    {
                        throw new Exception(Resource.devicename + " " + devSelected + " " + Resource.notfound);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            /// <summary>
            /// The address is refreshed only when the current device is in convList. With "other
            /// device" selected, the typed address is kept.
            /// </summary>
            private void cmbBxIp_SelectedIndexChanged(object sender, EventArgs e)
            {
                try
                {
                    string devSelected = cmbBxDevices.Text;

                    if (convList.ContainsKey(devSelected))
                    {
                        Converter conv = convList[devSelected];

                        if (cmbBxIp.Text == Resource.uselanip)
                            ipConnect.Text = conv.GetLANIP();
                        if (cmbBxIp.Text == Resource.usevpnip)
                            ipConnect.Text = conv.GetVPNIP();

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            /// <summary>
            /// Follows the same validation, connection, authentication and cleanup sequence as
            /// btnGetLog_Click, but asks the device to start logging instead of transferring a
            /// file.
            /// </summary>
            private void btnStart_Click(object sender, EventArgs e)
            {
                try
                {
                    if (!validateForm())
                        return;

                    ConverterList model = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbBxDevModels.Text].ToString());

                    LogTypes logtype = LogTypes.NOT_DEFINED;
                    // validateForm has already ensured the text is one of the two constants, so
                    // logtype never stays NOT_DEFINED here.
                    if (cmbLog.Text == LOG_DIALUP)
                        logtype = LogTypes.DIALUP;
                    if (cmbLog.Text == LOG_VPN)
                        logtype = LogTypes.VPN;

                    ConnectionSettings conSet = new ConnectionSettings(ipConnect.Text
                        , true
                        , true
                        , true
                        , model);


                    DCCPCommnController dccp = new DCCPCommnController();
                    bool auth = true;
                    grpBoxLog.Enabled = false;
                    EasyConnect.GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    try
                    {
                        EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.connectingto + " " + conSet.IPAddress, 10);
                        dccp.Connect(conSet);
                        if (conSet.IsSecureCommn && conSet.ChkAuthentication)
                        {
                            EasyConnect.GeneralForms.fclsAuthenticate dgAuth = new fclsAuthenticate(conSet);
                            if (dgAuth.ShowDialog() != DialogResult.OK)
                                auth = false;
                        }

                        if (auth)
                        {
                            EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.checkingdevicemodel, 10);
                            dccp.GetDeviceData(conSet);
                            EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.startlogging, 10);
                            // StartGenLog takes only the settings and the log type, with no file
                            // path. Success is confirmed by the information box after
                            // disconnecting.
                            dccp.StartGenLog(conSet, logtype);
                            dccp.DisConnect(conSet);
                            EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
                            MessageBox.Show(Resource.logstartedsuccessfully, Resource.logstartedsuccessfully, MessageBoxButtons.OK, MessageBoxIcon.Information);
                         }

                    }
                    catch (Exception ex)
                    {
                        dccp.DisConnect(conSet);
                        EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
                        throw ex;
                    }

                    dccp.DisConnect(conSet);
                    EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                grpBoxLog.Enabled = true;

            }


        #endregion



    }
}
