/*
 * Runs a firmware update dialog for one device. The user picks the device, its model and whether
 * to use its LAN or VPN address, and the chosen model decides which file panels are shown. OK
 * validates the inputs, then starts the upload on a background worker while the UI thread keeps
 * pumping messages until the worker ends. The worker connects through the DCCP controller, may ask
 * for authentication, sends the chosen files and disconnects. It reports back only through the
 * shared fields message and dialogRes, and through status calls marshalled with BeginInvoke.
 * Cancel or closing the form aborts a worker still registered in threadTable.
 */
namespace EasyConnect.Communication.DCCP
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using IPAddressControlLib;
    using EasyConnect.Configuration;
    using EasyConnect.DBManagement.ProtocolDBManagement;
    using EasyConnect.EasyConnectObjects;
    using EasyConnect.EasyConnectObjects.Converters;
    using EasyConnect.GeneralForms;
    using EasyConnect.GlobalData;
    using EasyConnect.AppWrapper;
    using System.Windows.Forms;
    using System.Threading;

    /// <summary>
    /// Modal form whose DialogResult becomes OK only after the worker has set dialogRes on a
    /// successful update, and Cancel when the user cancels.
    /// </summary>
    internal class fclsUpdateConfigurator : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Variables

        /// <summary>
        /// String field to store Ksgl s filename. By default it will be image.bin file.
        /// </summary>
        private const string KSGL_FILENAME = "image.bin";

        /// <summary>
        /// String field to store Gpc File Name. By default for SPM it will be "gpc" file.
        /// </summary>
        private const string GPC_FILENAME = "gpc";

        /// <summary>
        /// String field to store DCCP File Name. By default for SPM it will be "dccp" file.
        /// </summary>
        private const string DCCP_FILENAME = "dccp";

        /// <summary>
        /// String field to store FRTU File Name. By default for SPM it will be "frtuImage" file.
        /// </summary>
        private const string FRTU_FILENAME = "frtuImage";

        /// <summary>
        /// String field to store MRTU File Name. By default for SPM it will be "mrtumod.ko" file.
        /// </summary>
        private const string MRTU_FILENAME = "mrtumod.ko";

        /// <summary>
        /// Dictionary field to store the list of converter objects.
        /// </summary>
        private Dictionary<string, Converter> convList;

        /// <summary>
        /// Dictionary field to store the List of threads to update the firmware.
        /// </summary>
        private Dictionary<ConnectionSettings, Thread> threadTable = new Dictionary<ConnectionSettings, Thread>();

        /// <summary>
        /// ConfigurationController object to instantiate the global configurationController object.
        /// </summary>
        private ConfigurationController configCtrlr;

        /// <summary>
        /// ProtocolDBController object to instatiate the global protocolDBController object.
        /// </summary>
        private ProtocolDBController custmProtclDB;

        /// <summary>
        /// Field to store the id of the button clicked in the ribbon.
        /// </summary>
        private ButtonID commnID;

        /// <summary>
        /// DCCPCommnController object to instantiate the global dccpCommnController object.
        /// </summary>
        private DCCPCommnController dccpCtrlr;

        /// <summary>
        /// ConnectionSettings object to store the connection setting details.
        /// </summary>
        private ConnectionSettings consett;

        /// <summary>
        /// Declared thread field; the update thread that Cancel can abort is the one stored in
        /// threadTable.
        /// </summary>
        private Thread startUpdate;

        /// <summary>
        /// String field to store the selected element key.
        /// </summary>
        private string elementKey;

        /// <summary>
        /// Maps protocol name to firmware file path for every ticked grid row. It is rebuilt on
        /// each OK click before validateForm runs, because validateForm reads its Count to decide
        /// whether anything was chosen.
        /// </summary>
        private Dictionary<string, string> custmfirmwareList = new Dictionary<string,string>();

        /// <summary>
        /// Custom protocols loaded from the protocol database; each Hashtable value holds at least
        /// a "ProtocolName" entry, which is used as the grid label and to look up the protocol id.
        /// </summary>
        private Dictionary<string, Hashtable> customProtocolList;
        /// <summary>
        /// ECWrapper object to wrap the DLL methods.
        /// </summary>
        private ECWrapper appWrapperObj;

        /// <summary>
        /// String field to store the message.
        /// </summary>
        private string message = string.Empty;

        /// <summary>
        /// Integer field to store the dialog result.
        /// </summary>
        private int dialogRes = 0;

        /// <summary>
        /// All four browse buttons share one Click handler, which tells them apart by their Name
        /// property.
        /// </summary>
        private System.Windows.Forms.Button buttonUpdateBrowseGPC;
        private System.Windows.Forms.Button buttonUpdateBrowseDCCP;
        private System.Windows.Forms.Button buttonUpdateOK;
        private System.Windows.Forms.Button buttonUpdateCancel;
        private System.Windows.Forms.CheckBox checkBoxGPC;
        private System.Windows.Forms.CheckBox checkBoxDCCP;
        private System.Windows.Forms.TextBox textBoxGPC;
        private System.Windows.Forms.TextBox textBoxDCCP;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.Button buttonUpdateBrowseKSGLS;
        private System.Windows.Forms.TextBox textBoxKSGLS;

        /// <summary>
        /// Definition for Header panel, ipconnect, add device details in the form.
        /// </summary>
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.GroupBox gpBxDevice;
        private IPAddressControl ipConnect;
        private System.Windows.Forms.ComboBox cmbBxIp;
        private System.Windows.Forms.ComboBox cmbBxDevices;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblDeviceName;
        /// <summary>
        /// Only one of the GPC/DCCP and KSGLS panels is shown at a time. The model handler switches
        /// them and sums the heights of the visible panels to size the form.
        /// </summary>
        private System.Windows.Forms.Panel pnlGPCDCCP;
        private System.Windows.Forms.Panel pnlKSGLS;
        private System.Windows.Forms.Panel pnlButtons;

        /// <summary>
        /// ComboxBox object to store the device model names.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBxDevModels;

        /// <summary>
        /// Definition to update the ksgl s firmware.
        /// </summary>
        private System.Windows.Forms.Label lblFirmware;

        /// <summary>
        /// Definition to display the progress of the update in the label control.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Values written here must stay within the bar's Minimum and Maximum, or the progress bar
        /// throws.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar prgBar;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;

        /// <summary>
        /// Definition for RTU panel, and related controls.
        /// </summary>
        private System.Windows.Forms.Panel pnlRTU;
        /// <summary>
        /// Its text is replaced per model, so the label reflects the RTU image type that
        /// validateForm expects.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRTUFirmware;
        private System.Windows.Forms.Button btnUpdateRTUFirmware;
        private System.Windows.Forms.TextBox textBoxRTU;
        private System.Windows.Forms.Panel pnlCustom;
        private System.Windows.Forms.GroupBox grpCustom;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvCustomFirmware;
        /// <summary>
        /// TrueValue and FalseValue are null, so a cell holds a bool once the user ticks it and
        /// stays null until then; readers check for null before casting.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn colCheck;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colCustomProtcol;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colFilepath;
        /// <summary>
        /// Fourth grid column, at index 3. The cell click handler treats a click here as a browse
        /// request and writes the chosen path into the column before it.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewButtonColumn colBrowse;

        /// <summary>
        /// Generated code
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Initializes a new instance of the fclsUpdateConfigurator class.
        /// </summary>
        /// <param name="eleKey">String field to store the element key.</param>
        /// <param name="commnID">Integer field to store the button id.</param>
        public fclsUpdateConfigurator(string eleKey, ButtonID commnID)
        {
            // Must run first, because initControls fills the combo boxes that are created here.
            this.InitializeComponent();
            this.convList = new Dictionary<string, Converter>();
            this.commnID = commnID;
            // The protocol database and configuration controllers are shared singletons, not owned
            // by the form.
            this.custmProtclDB = ProtocolDBController.Instance();
            configCtrlr = ConfigurationController.Instance();
            this.elementKey = eleKey;
            appWrapperObj = ECWrapper.Instance();
            // Filling and preselecting the combo boxes here fires their SelectedIndexChanged
            // handlers, so the panels, model and IP are already set when the form first shows.
            this.initControls(eleKey);
        }

        /// <summary>
        /// Method to Initialize the region for Ksgs, GPC DCCP, IP address controls.
        /// </summary>
        /// <param name="eleKey">String field to store the element key.</param>
        private void initControls(string eleKey)
        {
            // Clears earlier items so a repeated call does not add every device a second time.
            this.cmbBxDevices.Items.Clear();
            this.convList = new Dictionary<string, Converter>();
            Parameter eleName;
            // Devices are keyed by the CellValue of their "Name" parameter; when two converters
            // share a name, only the first one is kept and listed.
            foreach (Converter converter in configCtrlr.GetAllDevices())
            {
                eleName = ((Parameter)converter.Parameters["Name"]);
                if (!convList.ContainsKey(eleName.CellValue))
                {
                    this.convList.Add(eleName.CellValue, converter);
                    this.cmbBxDevices.Items.Add(eleName.CellValue);
                }
            }
            // The "other device" entry is appended last, after all the known names, and lets the
            // user type any IP and pick the model freely.
            this.cmbBxDevices.Items.Add(Resource.otherdevice);
            this.cmbBxDevModels.Items.Clear();
            BindingSource source = new BindingSource();
            // The model list comes from the wrapper's latest model names. validateForm and the
            // handlers map these display names back to enum values through
            // ApplicationData.updatedConvList.
            source.DataSource = this.appWrapperObj.EC_getLatestDeviceModelList();
            this.cmbBxDevModels.DataSource = source;

            this.cmbBxIp.Items.Clear();
            // The LAN entry is added first, so it becomes the default IP source at the end of this
            // method.
            this.cmbBxIp.Items.Add(Resource.uselanip);
            this.cmbBxIp.Items.Add(Resource.usevpnip);

            // Preselects the configured device whose element key gives the same device ID as the
            // key passed in; with an empty ID no preselection is tried.
            string uniqueID = KeyGenerator.GetDeviceID(eleKey);

            if (!string.IsNullOrEmpty(uniqueID))
            {
                foreach (KeyValuePair<string, Converter> converter in this.convList)
                {
                    if (KeyGenerator.GetDeviceID(converter.Value.Elementkey) == uniqueID)
                    {
                        // Selecting the name fires the device handler, which locks the model and
                        // sets it. cmbBxIp has no selection yet at this point, so the IP is filled
                        // in later, when the IP source is set at the end of this method.
                        this.cmbBxDevices.Text = converter.Key;
                        break;
                    }
                }
            }

            // No matching device leaves the "other device" entry selected, with the model combo
            // enabled.
            if (string.IsNullOrEmpty(this.cmbBxDevices.Text))
                this.cmbBxDevices.Text = Resource.otherdevice;

            // Reached only when no model is selected yet. It falls back to the latest name of the
            // last connected model, or to the first list item when that name is not in the list.
            if (string.IsNullOrEmpty(this.cmbBxDevModels.Text))
            {
                int last = Properties.Settings.Default.LastConnectedModel;
                string latest = modelVariantMap.getLatestConvName(Convert.ToString(GatewayNames.GetDevModel(last)));

                if (this.cmbBxDevModels.Items.Contains(latest))
                    this.cmbBxDevModels.Text = latest;
                else
                    this.cmbBxDevModels.Text = Convert.ToString(this.cmbBxDevModels.Items[0]);
            }
            // Selecting LAN here fires the IP handler, which fills ipConnect for a known device.
            if (string.IsNullOrEmpty(this.cmbBxIp.Text))
                this.cmbBxIp.Text = Convert.ToString(this.cmbBxIp.Items[0]);
        }

        /// <summary>
        /// Method to get the temporary directory.
        /// </summary>
        /// <returns>Returns the temporary directory in which the firmware could be saved or copied.</returns>
        private string GetTempDir()
        {
            // Returns the first path of the form temp\EC1, temp\EC2 and so on that does not exist
            // yet, without creating it. For example, if EC1 and EC2 exist, i reaches 3 and the
            // result ends in EC3. Two calls made before either folder is created return the same
            // path.
            string tempFolder = "EC";
            int i = 1;
            string tempPath = Path.GetTempPath() + tempFolder + i++;

            while (Directory.Exists(tempPath))
                tempPath = Path.GetTempPath() + tempFolder + i++;
            return tempPath;
        }

        /// <summary>
        /// Method to Get the application directory from where the firmware files could be copied.
        /// </summary>
        /// <returns>Returns the Application directory.</returns>
        private string GetAppDirectory()
        {
            // Returns the process's current working directory, which can differ from the folder
            // the executable is in.
            string path = Directory.GetCurrentDirectory();
            return path;
        }

        /// <summary>
        /// Method to update the value of the progress bar and the corresponding message.
        /// </summary>
        /// <param name="value">Integer field to store the value.</param>
        /// <param name="statusMsg">String field to store the status message.</param>
        public void updateStatusValues(int value, string statusMsg)
        {
            // Touches controls directly, so it must run on the UI thread. The worker calls it
            // through BeginInvoke, and it is also reachable from the controller calls that receive
            // this form.
            this.lblStatus.Visible = true;
            this.prgBar.Visible = true;
            this.prgBar.Value = value;
            this.lblStatus.Text = statusMsg;
        }

        /// <summary>
        /// Method to terminate the update which is currently being performed.
        /// </summary>
        /// <returns>Returns the boolean value which indicates whether the process has terminated or not.</returns>
        private bool terminateProcess()
        {
            // Acts only while an OK click has registered a worker. A second call, such as Cancel
            // followed by FormClosing, finds the table empty and returns false.
            if (this.threadTable.Count > 0)
            {
                this.lblStatus.Text = string.Empty;
                this.prgBar.Visible = true;
                this.lblStatus.Visible = true;
                this.prgBar.Value = 10;
                this.prgBar.Value = 20;
                this.lblStatus.Text = Resource.terminatingprocesspleasewait;
                // Looks the thread up by the consett object that buttonUpdateOK_Click used as the
                // key, so consett must not be replaced while an update runs.
                if (this.threadTable[consett].IsAlive)
                {
                    this.prgBar.Value = 25;
                    // Abort raises ThreadAbortException inside update, whose catch block logs the
                    // termination. The connection is then closed from this thread.
                    this.threadTable[consett].Abort();
                    this.dccpCtrlr.DisConnect(consett);
                }

                this.prgBar.Value = 70;
                // Emptying the table lets the OK handler's loop finish normally once the aborted
                // thread stops.
                this.threadTable.Clear();
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool getConfigCustomProtocols()
        {
            // An empty filter string is passed to fetch the protocol list; an empty result hides
            // the custom panel and tells the caller not to add its height.
            customProtocolList = custmProtclDB.getProtocolList(string.Empty);
            if (customProtocolList.Count == 0)
            {
                pnlCustom.Visible = false;
                return false;
            }
            else
            {
                pnlCustom.Visible = true;
                // Rows are rebuilt on every model change, so switching models does not pile up
                // duplicate rows, and any ticks made before are lost.
                dgvCustomFirmware.Rows.Clear();
                string protocolName;
                int row;
                foreach (KeyValuePair<string, Hashtable> protcolItem in customProtocolList)
                {
                    protocolName = protcolItem.Value["ProtocolName"].ToString();
                    row = dgvCustomFirmware.Rows.Add();
                    dgvCustomFirmware.Rows[row].Cells[colCustomProtcol.Name].Value = protocolName;

                    // Fills the path only from firmware records whose device name equals the
                    // current model text. When several records match, the last one wins, and with
                    // no match the path stays empty.
                    List<FirmwareDetails> firmwareList = custmProtclDB.getFirmwareDetails(custmProtclDB.getProtocolID(protocolName));
                    foreach (FirmwareDetails details in firmwareList)
                    {
                        if (details.devName == cmbBxDevModels.Text)
                        {
                            dgvCustomFirmware.Rows[row].Cells[colFilepath.Name].Value = details.fileName;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Method to validate the form before starting the update.
        /// </summary>
        /// <returns>Returns the boolean value which indicates whether all the fields in the form are valid or not.</returns>
        private bool validateForm()
        {
            // Checks run in a fixed order, and the first failure shows its message and returns
            // false, so the user sees one problem at a time.
            if (GeneralValidation.isIPAddressZero(this.ipConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (this.cmbBxDevices.Text.Equals(string.Empty))
            {
                MessageBox.Show(Resource.pleaseselectadevicetowhichyouwanttoupdate, Resource.update, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (this.cmbBxDevModels.Text.Equals(string.Empty))
            {
                MessageBox.Show(Resource.pleaseselectadevicemodeltowhichyouwanttoupdate, Resource.update, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (this.cmbBxIp.Text.Equals(string.Empty))
            {
                MessageBox.Show(Resource.pleaseselecttheipaddresstype, Resource.update, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else
            {
                // The model's display text is mapped through ApplicationData.updatedConvList to an
                // enum name and then parsed, so every listed model must have an entry there.
                ConverterList devModel = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[this.cmbBxDevModels.Text].ToString());
                // The KSGL-S family needs only the single image file. Its name must equal
                // "image.bin" exactly (the comparison is case-sensitive) and the file must exist.
                if (devModel == ConverterList.KSGL_S || devModel == ConverterList.KSGLS1R1OEM || devModel == ConverterList.KSGLS2R1OEM)
                {
                    if (string.IsNullOrEmpty(this.textBoxKSGLS.Text))
                    {
                        MessageBox.Show(Resource.pleaseselectthefirmwaretoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (!Path.GetFileName(this.textBoxKSGLS.Text).Equals(KSGL_FILENAME))
                    {
                        MessageBox.Show(Resource.pleaseselectthecorrectfirmware + " '" + KSGL_FILENAME + "'", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (!File.Exists(this.textBoxKSGLS.Text))
                    {
                        MessageBox.Show(Resource.couldnotfindthefile + " " + this.textBoxKSGLS.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else
                {
                    // With the RTU panel hidden, at least GPC, DCCP or a custom firmware row must
                    // be chosen. The next branch adds the RTU tick as a fourth option when that
                    // panel is visible.
                    if ((!this.checkBoxGPC.Checked && !this.checkBoxDCCP.Checked && !this.pnlRTU.Visible) && (custmfirmwareList.Count == 0))
                    {
                        MessageBox.Show(Resource.pleaseticktheoptionwhichyouwanttoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if ((pnlRTU.Visible) && (!this.checkBoxGPC.Checked && !this.checkBoxDCCP.Checked && !chkRTUFirmware.Checked) && (custmfirmwareList.Count == 0))
                    {
                        MessageBox.Show(Resource.pleaseticktheoptionwhichyouwanttoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (this.checkBoxGPC.Checked)
                    {
                        if (string.IsNullOrEmpty(this.textBoxGPC.Text))
                        {
                            MessageBox.Show(Resource.pleaseselectthegpcfiletoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        // Only the file name is compared, so the file may come from any folder but
                        // must be named exactly "gpc".
                        if (!Path.GetFileName(this.textBoxGPC.Text).Equals(GPC_FILENAME))
                        {
                            MessageBox.Show(Resource.pleaseselectthecorrectgpc + " '" + GPC_FILENAME + "'", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        if (!File.Exists(this.textBoxGPC.Text))
                        {
                            MessageBox.Show(Resource.couldnotfindthefile + " " + this.textBoxGPC.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }

                    if (this.checkBoxDCCP.Checked)
                    {
                        if (string.IsNullOrEmpty(this.textBoxDCCP.Text))
                        {
                            MessageBox.Show(Resource.pleaseselectthedccpfiletoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        if (!Path.GetFileName(this.textBoxDCCP.Text).Equals(DCCP_FILENAME))
                        {
                            MessageBox.Show(Resource.pleaseselectthecorrectdccp + " '" + DCCP_FILENAME + "'", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        if (!File.Exists(this.textBoxDCCP.Text))
                        {
                            MessageBox.Show(Resource.couldnotfindthefile + " " + this.textBoxDCCP.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }

                    if (this.chkRTUFirmware.Checked)
                    {
                        if (string.IsNullOrEmpty(this.textBoxRTU.Text))
                        {
                            MessageBox.Show(Resource.pleaseselectthefirmwaretoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        // MRTU models require "mrtumod.ko" and the listed 2111 models require
                        // "frtuImage"; any other model with RTU ticked skips the name check and
                        // only needs the file to exist.
                        if (devModel == ConverterList.SYNC2101M1 || devModel == ConverterList.SYNC2101M2 || devModel == ConverterList.SYNC2101M6 || devModel == ConverterList.SYNC2101M7)
                        {
                            if (!Path.GetFileName(this.textBoxRTU.Text).Equals(MRTU_FILENAME))
                            {
                                MessageBox.Show(Resource.pleaseselectthecorrectfirmware + " '" + MRTU_FILENAME + "'", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }
                        else if (devModel == ConverterList.SYNC2111M2 || devModel == ConverterList.SYNC2111M3)
                        {
                            if (!Path.GetFileName(this.textBoxRTU.Text).Equals(FRTU_FILENAME))
                            {
                                MessageBox.Show(Resource.pleaseselectthecorrectfirmware + " '" + FRTU_FILENAME + "'", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }

                        if (!File.Exists(this.textBoxRTU.Text))
                        {
                            MessageBox.Show(Resource.couldnotfindthefile + " " + this.textBoxRTU.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }

                    // A ticked row without a path fails here, while unticked rows are skipped
                    // whether their cell is null or false.
                    if (this.pnlCustom.Visible && dgvCustomFirmware.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow item in dgvCustomFirmware.Rows)
                        {
                            if (item.Cells[colCheck.Name].Value != null)
                            {
                                if ((bool)item.Cells[colCheck.Name].Value && string.IsNullOrEmpty(Convert.ToString(item.Cells[colFilepath.Name].Value)))
                                {
                                    MessageBox.Show(Resource.pleaseselectacustomprotoclfirmware, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return false;
                                }
                            }
                        }
                    }
                }
                return true;
            }
        }

        private void buttonUpdateOK_Click(object sender, EventArgs e)
        {
            // The model is parsed before validation and outside the try block, because the
            // connection settings and the custom firmware list need it.
            ConverterList devModel = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[this.cmbBxDevModels.Text].ToString());
            consett = new ConnectionSettings(this.ipConnect.Text, false, false, true, devModel);
            // A new controller is made on each click and shared with the worker through this
            // field; the handler's final DisConnect uses it on every path, including failed
            // validation.
            dccpCtrlr = new DCCPCommnController();

            custmfirmwareList = new Dictionary<string, string>();
            if (dgvCustomFirmware.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvCustomFirmware.Rows)
                {
                    if (row.Cells[colCheck.Name].Value != null && (bool)row.Cells[colCheck.Name].Value)
                    {
                        // Keys are protocol names, so two ticked rows with the same name make Add
                        // throw, which the catch below reports.
                        custmfirmwareList.Add(row.Cells[colCustomProtcol.Name].Value.ToString(), Convert.ToString(row.Cells[colFilepath.Name].Value));
                    }
                }
            }

            try
            {
                if (this.validateForm())
                {
                    // Shows progress 10 and disables OK before the confirmation box; it is enabled
                    // again on every exit path below.
                    this.updateStatusValues(10, Resource.connectingto + " " + consett.IPAddress);
                    this.buttonUpdateOK.Enabled = false;
                    DialogResult resultDialog = MessageBox.Show(Resource.thiswillupdatethefirmwarewouldyouliketoproceed, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (resultDialog == DialogResult.Yes)
                    {
                        this.dialogRes = 0;
                        // Snapshots the text box paths for the worker. The RTU path is not part of
                        // it, so the worker reads textBoxRTU itself.
                        CommonValues commonValues = new CommonValues(consett, this.textBoxKSGLS.Text, this.textBoxGPC.Text, this.textBoxDCCP.Text, devModel, custmfirmwareList);
                        Thread thrUpdate = new Thread(new ParameterizedThreadStart(this.update));
                        // Copying the UI culture makes resource strings built on the worker use
                        // the same language as the form.
                        thrUpdate.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                        // A background thread does not keep the process alive if the application
                        // exits during an update.
                        thrUpdate.IsBackground = true;
                        thrUpdate.Start(commonValues);
                        // Registering the thread lets Cancel and FormClosing find it and abort it
                        // through terminateProcess.
                        this.threadTable.Add(consett, thrUpdate);

                        // Pumps messages while the worker runs, so BeginInvoke callbacks, progress
                        // updates and a Cancel click are handled. The handler itself stays on the
                        // stack until the worker ends.
                        while (thrUpdate.IsAlive)
                        {
                            Application.DoEvents();
                        }

                        thrUpdate.Join();

                        // message holds either the KSGL success text or an error or termination
                        // text left by the worker; it is empty when the worker already showed its
                        // own result box.
                        if (!message.Equals(string.Empty))
                        {
                            MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        this.buttonUpdateOK.Enabled = true;
                        this.threadTable.Clear();
                        // The worker sets dialogRes to 1 only after a completed update. Setting
                        // DialogResult then closes a form shown with ShowDialog and returns OK to
                        // the caller.
                        if ((this.dialogRes > 0))
                            this.DialogResult = DialogResult.OK;
                        updateStatusValues(0, Resource.pressoktostartupdate);
                    }
                    else
                    {
                        this.prgBar.Value = 0;
                        this.updateStatusValues(0, Resource.pressoktostartupdate);
                    }
                }
                this.buttonUpdateOK.Enabled = true;
            }
            catch (Exception ex)
            {
                // Closes the connection first, then reports and logs the failure, and resets the
                // status bar and the OK button.
                this.dccpCtrlr.DisConnect(consett);
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.dccpCtrlr.loggingFirmware(Resource.failedtoupdateconfigurationfrom + " " + consett.SelectedDev.ToString() + " : " + consett.IPAddress);
                this.prgBar.Value = 0;
                this.lblStatus.Text = Resource.pressoktostartupdate;
                this.buttonUpdateOK.Enabled = true;
            }
            // Runs after both the normal path and the catch, so the connection is closed even when
            // validation failed or the user answered No.
            this.dccpCtrlr.DisConnect(consett);
        }

        private void update(object obj)
        {
            CommonValues commonValues = (CommonValues)obj;

            // Stays true unless the RTU step throws. The success messages below branch on it, so
            // false means RTU failed even if other parts succeeded.
            bool ifErrorWhileUpdatingRTU = true;
            try
            {

                bool authenticate = true;
                // Cleared at the start so a message from a previous run is not shown again by the
                // UI thread after this run.
                this.message = string.Empty;
                commonValues.connectionSet = consett;
                // Connection and update steps share consett, which is also the key of this thread
                // in threadTable.
                this.dccpCtrlr.Connect(consett);
                if (consett.IsSecureCommn && consett.ChkAuthentication)
                {
                    fclsAuthenticate fclsAuthenticate = new fclsAuthenticate(consett);
                    // If authentication is not accepted, nothing is sent, the status bar is reset
                    // and dialogRes stays 0, so the form remains open.
                    if (fclsAuthenticate.ShowDialog() != DialogResult.OK)
                    {
                        authenticate = false;
                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            updateStatusValues(0, Resource.pressoktostartupdate);
                        }));
                    }
                }
                if (authenticate)
                {
                    // For DCCP version 2 or higher, the device data is read with ChkDevModel set
                    // before any file is sent.
                    if (consett.DccpVersion > 1)
                    {
                        consett.ChkDevModel = true;
                        dccpCtrlr.GetDeviceData(consett);
                    }

                    // KSGL-S models send only the image file through UpdateByFTP. The GPC, DCCP,
                    // RTU and custom steps are used for all other models.
                    if (commonValues.deviceModel == ConverterList.KSGL_S || commonValues.deviceModel == ConverterList.KSGLS1R1OEM || commonValues.deviceModel == ConverterList.KSGLS2R1OEM)
                    {
                        this.dccpCtrlr.UpdateByFTP(commonValues.connectionSet, commonValues.textKSGL, false);
                    }
                    else
                    {
                        string tarFilePath = GetTempDir();

                        string textboxValue = string.Empty;

                        if (this.checkBoxGPC.Checked)
                        {
                            // The archive goes into a fresh temp folder, for example
                            // temp\EC1\gpc.gz, and the folder is created before use.
                            tarFilePath = tarFilePath + "\\gpc.gz";
                            textboxValue = commonValues.textGPC;
                            if (!textboxValue.Equals(string.Empty))
                            {
                                if (!Directory.Exists(Path.GetDirectoryName(tarFilePath)))
                                    Directory.CreateDirectory(Path.GetDirectoryName(tarFilePath));
                                // With secure communication and authentication, the raw file is
                                // sent through UpdateFirmware; otherwise the archive path is also
                                // passed to UpdatewithAdvancedFileInfo.
                                if (consett.IsSecureCommn && consett.ChkAuthentication)
                                {
                                    dccpCtrlr.UpdateFirmware(commonValues.connectionSet, commonValues.textGPC, true, this);
                                }
                                else
                                {
                                    this.dccpCtrlr.UpdatewithAdvancedFileInfo(commonValues.connectionSet, textboxValue, tarFilePath, false, this);
                                }
                            }
                        }

                        if (this.checkBoxDCCP.Checked)
                        {
                            // GetTempDir is called again. Because the GPC step already created its
                            // folder, DCCP gets the next one (EC1 taken, so EC2), and the two
                            // archives never share a folder.
                            tarFilePath = GetTempDir() + "\\" + DCCP_FILENAME + ".gz";
                            textboxValue = commonValues.textDCCP;
                            if (!textboxValue.Equals(string.Empty))
                            {
                                if (!Directory.Exists(Path.GetDirectoryName(tarFilePath)))
                                    Directory.CreateDirectory(Path.GetDirectoryName(tarFilePath));

                                if (consett.IsSecureCommn && consett.ChkAuthentication)
                                {
                                    dccpCtrlr.UpdateFirmware(commonValues.connectionSet, commonValues.textDCCP, true, this);
                                }
                                else
                                {
                                    this.dccpCtrlr.UpdatewithAdvancedFileInfo(commonValues.connectionSet, textboxValue, tarFilePath, false, this);
                                }
                            }
                        }

                        if (this.chkRTUFirmware.Checked)
                        {
                            // RTU errors are caught locally, so the custom firmware step still
                            // runs and the result message can report a partial success.
                            try
                            {
                                dccpCtrlr.UpdateRTUFirmware(commonValues.connectionSet, textBoxRTU.Text);
                            }
                            catch (Exception ex)
                            {
                                ifErrorWhileUpdatingRTU = false;
                                message = ex.Message;
                            }
                        }

                        if (commonValues.customFirmwares.Count > 0)
                        {
                            List<string> firmwareFilesToTransfer = new List<string>();
                            // Staging folder for custom firmware files; every selected file is
                            // placed in it under its own file name before the whole folder is
                            // sent.
                            string firmwareFilePath = GetTempDir();
                            if (!Directory.Exists(firmwareFilePath))
                                Directory.CreateDirectory(firmwareFilePath);

                            foreach (KeyValuePair<string, string> item in commonValues.customFirmwares)
                            {
                                // Firmware stored in the database for the protocol, the model's
                                // latest name and the chosen path takes priority. Only when none
                                // is found is the path read from disk, and a missing file aborts
                                // the update through the outer catch.
                                byte[] allfirmwareData = this.custmProtclDB.getFirmware(custmProtclDB.getProtocolID(item.Key), modelVariantMap.getLatestConvName(commonValues.deviceModel.ToString()), item.Value);
                                if (allfirmwareData != null)
                                {
                                    // Files with the same name overwrite each other in the staging
                                    // folder, so the last one written is the one sent.
                                    File.WriteAllBytes(firmwareFilePath + "\\" + Path.GetFileName(item.Value), allfirmwareData);
                                }
                                else if (!File.Exists(item.Value))
                                {
                                    throw new Exception(Resource.couldnotfindthefile + " " + item.Value.ToString());
                                }
                                else
                                {
                                    File.Copy(item.Value, firmwareFilePath + "\\" + Path.GetFileName(item.Value), true);
                                }
                            }

                            // The custom archive path is in yet another new temp folder, separate
                            // from the staging folder created above.
                            tarFilePath = GetTempDir() + "\\syncAdaptor.gz";
                            if (!tarFilePath.Equals(string.Empty))
                            {
                                if (!Directory.Exists(Path.GetDirectoryName(tarFilePath)))
                                    Directory.CreateDirectory(Path.GetDirectoryName(tarFilePath));
                                this.dccpCtrlr.UpdateCustomFirmware(commonValues.connectionSet, firmwareFilePath, tarFilePath, false, this);
                            }
                        }
                    }
                    // Disconnects before any result message is shown, so the device is released
                    // even while the user reads the message box.
                    this.dccpCtrlr.DisConnect(commonValues.connectionSet);

                    if (commonValues.deviceModel == ConverterList.KSGL_S || commonValues.deviceModel == ConverterList.KSGLS1R1OEM || commonValues.deviceModel == ConverterList.KSGLS2R1OEM)
                    {
                        // The KSGL result is not shown here. It is left in message, so the UI
                        // thread shows it after the worker ends.
                        message = Resource.successfullyupdatedthefirmwarethedeviceisabouttorestart;
                    }
                    else
                    {
                        // For the other models, three outcomes are possible: no RTU error gives
                        // the full success text; an RTU error with GPC or DCCP ticked gives the
                        // partial success text plus the error; an RTU error alone shows just the
                        // error. message keeps the RTU error, so the UI thread shows it once more
                        // after the join.
                        if (ifErrorWhileUpdatingRTU)
                        {
                            MessageBox.Show(Resource.successfullyupdatedthefirmwarepleaserestartthedevice, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else if (!ifErrorWhileUpdatingRTU && (checkBoxDCCP.Checked || checkBoxGPC.Checked))
                        {
                            MessageBox.Show(Resource.successfullyupdatedthegpcdccppleaserestart + "\n\n" + message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if (!ifErrorWhileUpdatingRTU)
                        {
                            MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }

                    // Signals the UI thread to close the form with DialogResult.OK after the join.
                    this.dialogRes = 1;
                    this.dccpCtrlr.loggingFirmware(Resource.successfullyupdatedconfigurationfrom + " " + commonValues.connectionSet.SelectedDev.ToString() + " : " + commonValues.connectionSet.IPAddress + Resource.connectionabortedbyuser);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Raised by the Abort call in terminateProcess. The runtime raises it again when
                // this catch block ends, so the thread still stops after the status is reset and
                // the failure is logged.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    updateStatusValues(0, Resource.connectionwasterminatedbytheuser);
                }));
                message = Resource.connectionwasterminatedbytheuser;
                this.dccpCtrlr.loggingFirmware(Resource.failedtoupdateconfigurationfrom + " " + commonValues.connectionSet.SelectedDev.ToString() + " : " + commonValues.connectionSet.IPAddress + Resource.connectionabortedbyuser);
            }
            catch (ObjectDisposedException)
            {
                // Handled the same way as a user abort: the status is reset, message is set and
                // the failure is logged.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    updateStatusValues(0, Resource.connectionwasterminatedbytheuser);
                }));
                message = Resource.connectionwasterminatedbytheuser;
                this.dccpCtrlr.loggingFirmware(Resource.failedtoupdateconfigurationfrom + " " + commonValues.connectionSet.SelectedDev.ToString() + " : " + commonValues.connectionSet.IPAddress + Resource.connectionabortedbyuser);
            }
            catch (Exception ex)
            {
                // Any other failure is shown in the status bar and left in message, so the UI
                // thread shows it after the join, and dialogRes stays 0.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    updateStatusValues(0, ex.Message);
                }));
                message = ex.Message;
                this.dccpCtrlr.loggingFirmware(Resource.failedtoupdateconfigurationfrom + " " + commonValues.connectionSet.SelectedDev.ToString() + " : " + commonValues.connectionSet.IPAddress);
            }

        }

        private void buttonUpdateCancel_Click(object sender, EventArgs e)
        {
            // Aborts a running worker before the form closes. FormClosing calls terminateProcess
            // again, but by then the table is empty.
            this.terminateProcess();
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonUpdateBrowseDCCP_Click(object sender, EventArgs e)
        {
            try
            {
                // The shared dialog keeps its last FileName, so the result is used only when the
                // dialog returns OK.
                this.openFile.Filter = "All Files (*.*)|*.*||";
                this.openFile.Title = Resource.selectfirmware;
                DialogResult resultDialog = this.openFile.ShowDialog();
                Button btnSender = (Button)sender;
                string btnSenderName = btnSender.Name;
                string folder = this.openFile.FileName;

                // These names must match the Name values set in InitializeComponent; renaming a
                // button without updating the matching string here stops its text box from being
                // filled.
                if (resultDialog == DialogResult.OK && btnSenderName.CompareTo("buttonUpdateBrowseGPC") == 0)
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        this.textBoxGPC.Text = folder;
                    }
                }
                else if (resultDialog == DialogResult.OK && btnSenderName.CompareTo("buttonUpdateBrowseDCCP") == 0)
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        this.textBoxDCCP.Text = folder;
                    }
                }
                else if (resultDialog == DialogResult.OK && btnSenderName.CompareTo("buttonUpdateBrowseKSGLS") == 0)
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        this.textBoxKSGLS.Text = folder;
                    }
                }
                else if (resultDialog == DialogResult.OK && btnSenderName.CompareTo("btnUpdateRTUFirmware") == 0)
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        this.textBoxRTU.Text = folder;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void fclsVeldarioUpdateConfigurator_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbDeviceName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string strDeviceName = this.cmbBxDevices.Text;

                // A known device locks the model combo to its converter type, mapped to the latest
                // model name, which fires the model handler.
                if (convList.ContainsKey(strDeviceName))
                {
                    Converter converter = convList[strDeviceName];
                    this.cmbBxDevModels.Enabled = false;
                    this.cmbBxDevModels.Text = modelVariantMap.getLatestConvName(converter.converterType.ToString());
                    // The IP is filled only once an IP source is selected. During initControls
                    // this happens later, when the LAN entry is chosen.
                    if (this.cmbBxIp.Text == Resource.uselanip)
                        this.ipConnect.Text = converter.GetLANIP();
                    if (this.cmbBxIp.Text == Resource.usevpnip)
                        this.ipConnect.Text = converter.GetVPNIP();
                }
                else if (strDeviceName == Resource.otherdevice)
                {
                    // "Other device" unlocks the model so the user can choose it, and keeps
                    // whatever IP was typed.
                    this.cmbBxDevModels.Enabled = true;
                }
                else
                {
                    // Any other name cannot come from the list; the exception only turns into an
                    // error box in the catch below.
                    throw new Exception(Resource.devicename + " " + strDeviceName + " " + Resource.notfound);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbDeviceModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ConverterList devModel = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[this.cmbBxDevModels.Text].ToString());

                // KSGL models show only the image panel, clear the GPC and DCCP ticks so they play
                // no part, and size the form as the header plus the KSGLS panel plus two button
                // panel heights.
                if (devModel == ConverterList.KSGL_S || devModel == ConverterList.KSGLS1R1OEM || devModel == ConverterList.KSGLS2R1OEM)
                {
                    this.checkBoxGPC.Checked = false;
                    this.checkBoxDCCP.Checked = false;
                    this.pnlRTU.Visible = false;
                    this.pnlKSGLS.Visible = true;
                    this.pnlGPCDCCP.Visible = false;
                    this.Height = this.pnlHeader.Height + this.pnlKSGLS.Height + (2 * this.pnlButtons.Height);
                }
                else
                {
                    // RTU-capable models show both the GPC/DCCP and RTU panels. The form height is
                    // the header plus both panels plus three button panel heights, and the
                    // checkbox text names the image type expected by validateForm.
                    if (devModel == ConverterList.SYNC2101M1 || devModel == ConverterList.SYNC2101M2 || devModel == ConverterList.SYNC2101M6 || devModel == ConverterList.SYNC2101M7 || devModel == ConverterList.SYNC2111M2 || devModel == ConverterList.SYNC2111M3)
                    {
                        if (devModel == ConverterList.SYNC2101M1 || devModel == ConverterList.SYNC2101M2 || devModel == ConverterList.SYNC2101M6 || devModel == ConverterList.SYNC2101M7)
                        {
                            this.chkRTUFirmware.Text = "MRTUImage";
                        }
                        else if (devModel == ConverterList.SYNC1911)
                        {
                            this.chkRTUFirmware.Text = "1911Image";
                        }
                        else if (devModel == ConverterList.SYNC2111M2 || devModel == ConverterList.SYNC2111M3)
                        {
                            this.chkRTUFirmware.Text = "FRTUImage";
                        }
                        this.pnlRTU.Visible = true;
                        this.pnlGPCDCCP.Visible = true;
                        this.pnlKSGLS.Visible = false;
                        this.Height = this.pnlHeader.Height + this.pnlGPCDCCP.Height + this.pnlRTU.Height + (3 * this.pnlButtons.Height);
                    }
                    else
                    {
                        // Any other model shows only GPC/DCCP, sized as the header plus that panel
                        // plus three button panel heights.
                        this.pnlKSGLS.Visible = false;
                        this.pnlGPCDCCP.Visible = true;
                        this.pnlRTU.Visible = false;
                        this.Height = this.pnlHeader.Height + this.pnlGPCDCCP.Height + (3 * this.pnlButtons.Height);
                    }
                }
                // The custom firmware grid is offered only to models in the supported list. Its
                // height is added only when the database has at least one protocol; otherwise
                // getConfigCustomProtocols has already hidden the panel.
                if (ProtocolConstants.getCustmProtocolSupportedDevices().Contains(devModel.ToString()))
                {
                    bool found = getConfigCustomProtocols();
                    if (found)
                    {
                        this.Height = this.Height + this.pnlCustom.Height;
                    }
                }
                else
                {
                    pnlCustom.Visible = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbBxIp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string strDeviceName = this.cmbBxDevices.Text;
                // Applies only to known devices; with "other device" the typed IP is kept when the
                // source changes.
                if (convList.ContainsKey(strDeviceName))
                {
                    Converter converter = convList[strDeviceName];
                    if (this.cmbBxIp.Text == Resource.uselanip)
                        this.ipConnect.Text = converter.GetLANIP();
                    if (this.cmbBxIp.Text == Resource.usevpnip)
                        this.ipConnect.Text = converter.GetVPNIP();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void fclsUpdateConfigurator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form by any route also stops a running update and disconnects it.
            this.terminateProcess();
        }
        #region events
        /// <summary>
        /// To Browse for the custom firmware file.
        /// </summary>
        /// <param name="sender">object parameter</param>
        /// <param name="e">gets the event sources</param>
        private void dgvCustomFirmware_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A row index of -1 is the header row, so header clicks are ignored.
                if (e.RowIndex > -1)
                {
                    // Index 3 is the browse column, so the chosen path goes into index 2, the file
                    // path column. That column is read-only for the user but can still be set from
                    // code.
                    if (e.ColumnIndex == 3)
                    {
                        OpenFileDialog dialog = new OpenFileDialog();
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            this.dgvCustomFirmware.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value = dialog.FileName;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion

        #region Generated code
        /// <summary>
        /// Method to check to component is properly disposed.
        /// </summary>
        /// <param name="disposing">Boolean flag encapsulating the disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container; the base call disposes the form and its
            // child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. It creates the controls, applies localized resources and wires
        /// every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsUpdateConfigurator));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonUpdateBrowseGPC = new System.Windows.Forms.Button();
            this.buttonUpdateBrowseDCCP = new System.Windows.Forms.Button();
            this.buttonUpdateOK = new System.Windows.Forms.Button();
            this.buttonUpdateCancel = new System.Windows.Forms.Button();
            this.checkBoxGPC = new System.Windows.Forms.CheckBox();
            this.checkBoxDCCP = new System.Windows.Forms.CheckBox();
            this.textBoxGPC = new System.Windows.Forms.TextBox();
            this.textBoxDCCP = new System.Windows.Forms.TextBox();
            this.buttonUpdateBrowseKSGLS = new System.Windows.Forms.Button();
            this.textBoxKSGLS = new System.Windows.Forms.TextBox();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.gpBxDevice = new System.Windows.Forms.GroupBox();
            this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.cmbBxIp = new System.Windows.Forms.ComboBox();
            this.cmbBxDevices = new System.Windows.Forms.ComboBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.pnlGPCDCCP = new System.Windows.Forms.Panel();
            this.pnlKSGLS = new System.Windows.Forms.Panel();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlRTU = new System.Windows.Forms.Panel();
            this.chkRTUFirmware = new System.Windows.Forms.CheckBox();
            this.btnUpdateRTUFirmware = new System.Windows.Forms.Button();
            this.textBoxRTU = new System.Windows.Forms.TextBox();
            this.pnlCustom = new System.Windows.Forms.Panel();
            this.grpCustom = new System.Windows.Forms.GroupBox();
            this.dgvCustomFirmware = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colCheck = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn();
            this.colCustomProtcol = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colFilepath = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colBrowse = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewButtonColumn();
            this.pnlHeader.SuspendLayout();
            this.gpBxDevice.SuspendLayout();
            this.pnlGPCDCCP.SuspendLayout();
            this.pnlKSGLS.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlRTU.SuspendLayout();
            this.pnlCustom.SuspendLayout();
            this.grpCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomFirmware)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUpdateBrowseGPC
            // 
            resources.ApplyResources(this.buttonUpdateBrowseGPC, "buttonUpdateBrowseGPC");
            this.buttonUpdateBrowseGPC.Name = "buttonUpdateBrowseGPC";
            this.buttonUpdateBrowseGPC.UseVisualStyleBackColor = true;
            this.buttonUpdateBrowseGPC.Click += new System.EventHandler(this.buttonUpdateBrowseDCCP_Click);
            // 
            // buttonUpdateBrowseDCCP
            // 
            resources.ApplyResources(this.buttonUpdateBrowseDCCP, "buttonUpdateBrowseDCCP");
            this.buttonUpdateBrowseDCCP.Name = "buttonUpdateBrowseDCCP";
            this.buttonUpdateBrowseDCCP.UseVisualStyleBackColor = true;
            this.buttonUpdateBrowseDCCP.Click += new System.EventHandler(this.buttonUpdateBrowseDCCP_Click);
            // 
            // buttonUpdateOK
            // 
            resources.ApplyResources(this.buttonUpdateOK, "buttonUpdateOK");
            this.buttonUpdateOK.Name = "buttonUpdateOK";
            this.buttonUpdateOK.UseVisualStyleBackColor = true;
            this.buttonUpdateOK.Click += new System.EventHandler(this.buttonUpdateOK_Click);
            // 
            // buttonUpdateCancel
            // 
            resources.ApplyResources(this.buttonUpdateCancel, "buttonUpdateCancel");
            this.buttonUpdateCancel.Name = "buttonUpdateCancel";
            this.buttonUpdateCancel.UseVisualStyleBackColor = true;
            this.buttonUpdateCancel.Click += new System.EventHandler(this.buttonUpdateCancel_Click);
            // 
            // checkBoxGPC
            // 
            resources.ApplyResources(this.checkBoxGPC, "checkBoxGPC");
            this.checkBoxGPC.Name = "checkBoxGPC";
            this.checkBoxGPC.UseVisualStyleBackColor = true;
            // 
            // checkBoxDCCP
            // 
            resources.ApplyResources(this.checkBoxDCCP, "checkBoxDCCP");
            this.checkBoxDCCP.Name = "checkBoxDCCP";
            this.checkBoxDCCP.UseVisualStyleBackColor = true;
            // 
            // textBoxGPC
            // 
            this.textBoxGPC.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxGPC.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.textBoxGPC, "textBoxGPC");
            this.textBoxGPC.Name = "textBoxGPC";
            // 
            // textBoxDCCP
            // 
            this.textBoxDCCP.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxDCCP.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.textBoxDCCP, "textBoxDCCP");
            this.textBoxDCCP.Name = "textBoxDCCP";
            // 
            // buttonUpdateBrowseKSGLS
            // 
            resources.ApplyResources(this.buttonUpdateBrowseKSGLS, "buttonUpdateBrowseKSGLS");
            this.buttonUpdateBrowseKSGLS.Name = "buttonUpdateBrowseKSGLS";
            this.buttonUpdateBrowseKSGLS.UseVisualStyleBackColor = true;
            this.buttonUpdateBrowseKSGLS.Click += new System.EventHandler(this.buttonUpdateBrowseDCCP_Click);
            // 
            // textBoxKSGLS
            // 
            this.textBoxKSGLS.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxKSGLS.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.textBoxKSGLS, "textBoxKSGLS");
            this.textBoxKSGLS.Name = "textBoxKSGLS";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.gpBxDevice);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // gpBxDevice
            // 
            this.gpBxDevice.Controls.Add(this.cmbBxDevModels);
            this.gpBxDevice.Controls.Add(this.ipConnect);
            this.gpBxDevice.Controls.Add(this.cmbBxIp);
            this.gpBxDevice.Controls.Add(this.cmbBxDevices);
            this.gpBxDevice.Controls.Add(this.lblIPAddress);
            this.gpBxDevice.Controls.Add(this.lblDeviceName);
            resources.ApplyResources(this.gpBxDevice, "gpBxDevice");
            this.gpBxDevice.Name = "gpBxDevice";
            this.gpBxDevice.TabStop = false;
            // 
            // cmbBxDevModels
            // 
            this.cmbBxDevModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevModels.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            this.cmbBxDevModels.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceModel_SelectedIndexChanged);
            // 
            // ipConnect
            // 
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            // 
            // cmbBxIp
            // 
            this.cmbBxIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxIp.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBxIp, "cmbBxIp");
            this.cmbBxIp.Name = "cmbBxIp";
            this.cmbBxIp.SelectedIndexChanged += new System.EventHandler(this.cmbBxIp_SelectedIndexChanged);
            // 
            // cmbBxDevices
            // 
            this.cmbBxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevices.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBxDevices, "cmbBxDevices");
            this.cmbBxDevices.Name = "cmbBxDevices";
            this.cmbBxDevices.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceName_SelectedIndexChanged);
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // pnlGPCDCCP
            // 
            this.pnlGPCDCCP.Controls.Add(this.checkBoxGPC);
            this.pnlGPCDCCP.Controls.Add(this.buttonUpdateBrowseGPC);
            this.pnlGPCDCCP.Controls.Add(this.checkBoxDCCP);
            this.pnlGPCDCCP.Controls.Add(this.buttonUpdateBrowseDCCP);
            this.pnlGPCDCCP.Controls.Add(this.textBoxGPC);
            this.pnlGPCDCCP.Controls.Add(this.textBoxDCCP);
            resources.ApplyResources(this.pnlGPCDCCP, "pnlGPCDCCP");
            this.pnlGPCDCCP.Name = "pnlGPCDCCP";
            // 
            // pnlKSGLS
            // 
            this.pnlKSGLS.Controls.Add(this.lblFirmware);
            this.pnlKSGLS.Controls.Add(this.buttonUpdateBrowseKSGLS);
            this.pnlKSGLS.Controls.Add(this.textBoxKSGLS);
            resources.ApplyResources(this.pnlKSGLS, "pnlKSGLS");
            this.pnlKSGLS.Name = "pnlKSGLS";
            // 
            // lblFirmware
            // 
            resources.ApplyResources(this.lblFirmware, "lblFirmware");
            this.lblFirmware.Name = "lblFirmware";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.buttonUpdateCancel);
            this.pnlButtons.Controls.Add(this.buttonUpdateOK);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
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
            // prgBar
            // 
            this.prgBar.Name = "prgBar";
            resources.ApplyResources(this.prgBar, "prgBar");
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Spring = true;
            // 
            // pnlRTU
            // 
            this.pnlRTU.Controls.Add(this.chkRTUFirmware);
            this.pnlRTU.Controls.Add(this.btnUpdateRTUFirmware);
            this.pnlRTU.Controls.Add(this.textBoxRTU);
            resources.ApplyResources(this.pnlRTU, "pnlRTU");
            this.pnlRTU.Name = "pnlRTU";
            // 
            // chkRTUFirmware
            // 
            resources.ApplyResources(this.chkRTUFirmware, "chkRTUFirmware");
            this.chkRTUFirmware.Name = "chkRTUFirmware";
            this.chkRTUFirmware.UseVisualStyleBackColor = true;
            // 
            // btnUpdateRTUFirmware
            // 
            resources.ApplyResources(this.btnUpdateRTUFirmware, "btnUpdateRTUFirmware");
            this.btnUpdateRTUFirmware.Name = "btnUpdateRTUFirmware";
            this.btnUpdateRTUFirmware.UseVisualStyleBackColor = true;
            this.btnUpdateRTUFirmware.Click += new System.EventHandler(this.buttonUpdateBrowseDCCP_Click);
            // 
            // textBoxRTU
            // 
            resources.ApplyResources(this.textBoxRTU, "textBoxRTU");
            this.textBoxRTU.Name = "textBoxRTU";
            // 
            // pnlCustom
            // 
            this.pnlCustom.Controls.Add(this.grpCustom);
            resources.ApplyResources(this.pnlCustom, "pnlCustom");
            this.pnlCustom.Name = "pnlCustom";
            // 
            // grpCustom
            // 
            this.grpCustom.Controls.Add(this.dgvCustomFirmware);
            resources.ApplyResources(this.grpCustom, "grpCustom");
            this.grpCustom.Name = "grpCustom";
            this.grpCustom.TabStop = false;
            // 
            // dgvCustomFirmware
            // 
            this.dgvCustomFirmware.AllowUserToAddRows = false;
            this.dgvCustomFirmware.AllowUserToDeleteRows = false;
            this.dgvCustomFirmware.AllowUserToResizeRows = false;
            this.dgvCustomFirmware.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCustomFirmware.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCustomFirmware.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colCustomProtcol,
            this.colFilepath,
            this.colBrowse});
            resources.ApplyResources(this.dgvCustomFirmware, "dgvCustomFirmware");
            this.dgvCustomFirmware.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Mixed;
            this.dgvCustomFirmware.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundSheet;
            this.dgvCustomFirmware.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.dgvCustomFirmware.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.dgvCustomFirmware.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Sheet;
            this.dgvCustomFirmware.Name = "dgvCustomFirmware";
            this.dgvCustomFirmware.RowHeadersVisible = false;
            this.dgvCustomFirmware.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomFirmware_CellClick);
            // 
            // colCheck
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = false;
            this.colCheck.DefaultCellStyle = dataGridViewCellStyle2;
            this.colCheck.FalseValue = null;
            this.colCheck.FillWeight = 19.95965F;
            resources.ApplyResources(this.colCheck, "colCheck");
            this.colCheck.IndeterminateValue = null;
            this.colCheck.Name = "colCheck";
            this.colCheck.TrueValue = null;
            // 
            // colCustomProtcol
            // 
            this.colCustomProtcol.FillWeight = 99.64761F;
            resources.ApplyResources(this.colCustomProtcol, "colCustomProtcol");
            this.colCustomProtcol.Name = "colCustomProtcol";
            // 
            // colFilepath
            // 
            this.colFilepath.FillWeight = 100.423F;
            resources.ApplyResources(this.colFilepath, "colFilepath");
            this.colFilepath.Name = "colFilepath";
            this.colFilepath.ReadOnly = true;
            // 
            // colBrowse
            // 
            this.colBrowse.FillWeight = 14.96974F;
            resources.ApplyResources(this.colBrowse, "colBrowse");
            this.colBrowse.Name = "colBrowse";
            this.colBrowse.Text = "....";
            // 
            // fclsUpdateConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlCustom);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlRTU);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlKSGLS);
            this.Controls.Add(this.pnlGPCDCCP);
            this.Controls.Add(this.pnlHeader);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsUpdateConfigurator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsUpdateConfigurator_FormClosing);
            this.Load += new System.EventHandler(this.fclsVeldarioUpdateConfigurator_Load);
            this.pnlHeader.ResumeLayout(false);
            this.gpBxDevice.ResumeLayout(false);
            this.gpBxDevice.PerformLayout();
            this.pnlGPCDCCP.ResumeLayout(false);
            this.pnlGPCDCCP.PerformLayout();
            this.pnlKSGLS.ResumeLayout(false);
            this.pnlKSGLS.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlRTU.ResumeLayout(false);
            this.pnlRTU.PerformLayout();
            this.pnlCustom.ResumeLayout(false);
            this.grpCustom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomFirmware)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Generated code
        #region CommonValues
        /// <summary>
        /// Struct to store the common values which is used while transferring files between the device and PC.
        /// </summary>
        public struct CommonValues
        {
            /// <summary>
            /// Dictionary containing the list of custom files to be updated.
            /// </summary>
            public Dictionary<string, string> customFirmwares;

            /// <summary>
            /// String field to store the textKSGL value.
            /// </summary>
            public string textKSGL;

            /// <summary>
            /// String field to store the textGPC value.
            /// </summary>
            public string textGPC;

            /// <summary>
            /// String field to store the textDCCP value.
            /// </summary>
            public string textDCCP;

            /// <summary>
            /// Field to store the deviceModel value.
            /// </summary>
            public ConverterList deviceModel;

            /// <summary>
            ///  ConnectionSettings object to store the connection setting details.
            /// </summary>
            public ConnectionSettings connectionSet;

            /// <summary>
            /// Initializes a new instance of the CommonValues struct.
            /// </summary>
            /// <param name="connectionSet">ConnectionSettings object to store the connection setting details.</param>
            /// <param name="textKSGL">String field to store the textKSGL value.</param>
            /// <param name="textGPC">String field to store the textGPC value.</param>
            /// <param name="textDCCP">String field to store the textDCCP value.</param>
            /// <param name="deviceModel">Field to store the deviceModel value.</param>
            /// <param name="customFirmwares">Dictinary to store the list of custom files to be updated.</param>
            public CommonValues(ConnectionSettings connectionSet, string textKSGL, string textGPC, string textDCCP, ConverterList deviceModel, Dictionary<string, string> customFirmwares)
            {
                // A struct constructor must assign every field. customFirmwares holds the same
                // dictionary object as custmfirmwareList, not a copy, and the struct is boxed when
                // passed to Thread.Start.
                this.textKSGL = textKSGL;
                this.textGPC = textGPC;
                this.textDCCP = textDCCP;
                this.deviceModel = deviceModel;
                this.connectionSet = connectionSet;
                this.customFirmwares = customFirmwares;
            }
        }

        #endregion CommonValues
    }
}
