/*
 * Lets the user push firmware to configured devices listed in a grid, with one background thread
 * per ticked row. initForm fills the grid from the configuration, keyed both by device name
 * (convList) and by device ID (rowindexTable), and shows the KSGL image panel, the GPC/DCCP panel
 * or both, depending on the models found. dgvSize then sizes the form from the row count and those
 * panels. The IP combo box fills the address column with LAN or VPN addresses. btnUpdate_Click
 * validates, starts an update thread per ticked device and then blocks in ChangeStatus until every
 * thread ends; each thread reports its outcome by posting status-cell changes back to the UI
 * thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System.IO;
using EasyConnect.GeneralForms;
using System.Threading;
using EasyConnect.SupportControls;

namespace EasyConnect.Communication.DCCP.Update
{
    public partial class fclsUpdateFirmware : Form
    {
        private const string KSGL_FILENAME = "image.bin";
        /// <summary>
        /// File names the selected GPC and DCCP paths must end with exactly; validateForm compares
        /// them with case-sensitive Equals, so "GPC" or "gpc.bin" is rejected.
        /// </summary>
        private const string GPC_FILENAME = "gpc";
        private const string DCCP_FILENAME = "dccp";

        /// <summary>
        /// Shared configuration singleton, used for the device list, the models and the LAN/VPN
        /// addresses.
        /// </summary>
        ConfigurationController configCtrl;
        /// <summary>
        /// Maps device ID to its grid row; initForm fills it, and update reads it on worker threads
        /// to find the status cell to change.
        /// </summary>
        Dictionary<string, int> rowindexTable;
        /// <summary>
        /// Maps the device Name parameter to its converter object; a duplicate name keeps the first
        /// object. btnUpdate_Click and isKSGLDevice look up the grid's name column here.
        /// </summary>
        Dictionary<string, EasyConnect.EasyConnectObjects.Converters.Converter> convList;
        /// <summary>
        /// Maps device ID to the update thread started for it; ChangeStatus joins these threads and
        /// then empties the table.
        /// </summary>
        Dictionary<string, System.Threading.Thread> threadTable;
        ButtonID commnID;
        /// <summary>
        /// Set by initForm when a row needs the GPC/DCCP or KSGL panel; dgvSize adds that panel's
        /// height to the form.
        /// </summary>
        bool isGPCDCCPfirmwareAdded = false;
        bool isKSGLfirmwareAdded = false;

        /// <summary>
        /// Order matters: initForm must fill the grid before dgvSize, which sizes the form from the
        /// row count and the panel flags.
        /// </summary>
        public fclsUpdateFirmware(string eleKey, ButtonID commnID)
        {
            InitializeComponent();
            configCtrl = ConfigurationController.Instance();
            rowindexTable = new Dictionary<string, int>();
            convList = new Dictionary<string, EasyConnect.EasyConnectObjects.Converters.Converter>();
            threadTable = new Dictionary<string, System.Threading.Thread>();
            this.commnID = commnID;
            this.initForm();
            dgvSize();
        }

        /// <summary>
        /// Returns the first path of the form &lt;temp&gt;\EC1, EC2, ... that does not exist,
        /// without creating the directory. Example: if EC1 and EC2 exist, the loop tries EC3 and
        /// returns it.
        /// </summary>
        private string GetTempDir()
        {
            string prefix = "EC";
            int counter = 1;
            // Post-increment: the first candidate uses 1, and counter is 2 for the next try.
            string path = System.IO.Path.GetTempPath() + prefix + counter++;
            while (Directory.Exists(path))
                path = System.IO.Path.GetTempPath() + prefix + counter++;

            return path;
        }

        void initForm()
        {
            List<GenericObject> allLeafObjects = new List<GenericObject>();
            allLeafObjects = configCtrl.GetAllDevices();
            convList = new Dictionary<string, EasyConnect.EasyConnectObjects.Converters.Converter>();
            // Both firmware panels start hidden; the loop reveals a panel only when a device of
            // that kind gets a row.
            pnlKSGLS.Visible = false;
            grpbxKSGL.Visible = false;
            grpDCCPGPC.Visible = false;
            pnlGPCDCCP.Visible = false;
            // The foreach casts every device to Converter, so every object returned by
            // GetAllDevices must be one.
            foreach (Converter obj in allLeafObjects)
            {
                Parameter paramName = (Parameter)obj.Parameters["Name"];
                if (!convList.ContainsKey(paramName.CellValue))
                {
                    convList.Add(paramName.CellValue, obj);
                }

                // SYNC941 and SYNC943 devices are kept in convList but get no grid row, so they
                // can never be ticked or updated here.
                if ((obj.converterType != EasyConnect.GlobalData.ConverterList.SYNC941) && (obj.converterType != EasyConnect.GlobalData.ConverterList.SYNC943))
                {
                    int rowIndex = dgvSettings.Rows.Add();
                    // The row is indexed by device ID derived from the element key, while column 1
                    // shows the name. update receives the ID and btnUpdate_Click reads the name,
                    // so both maps must agree.
                    string key = KeyGenerator.GetDeviceID(obj.Elementkey);
                    // Any of the three KSGL models shows the image panel; every other model shows
                    // the GPC/DCCP panel.
                    if (configCtrl.GetDeviceModel(key) == ConverterList.KSGL_S || configCtrl.GetDeviceModel(key) == ConverterList.KSGLS1R1OEM || configCtrl.GetDeviceModel(key) == ConverterList.KSGLS2R1OEM)
                    {
                        this.grpbxKSGL.Visible = true;
                        this.pnlKSGLS.Visible = true;
                        this.isKSGLfirmwareAdded = true;
                    }
                    else
                    {
                        this.grpDCCPGPC.Visible = true;
                        this.pnlGPCDCCP.Visible = true;
                        this.isGPCDCCPfirmwareAdded = true;
                    }
                    if (allLeafObjects.Count == 0)
                    {
                        btnUpdate.Enabled = false;
                    }
                    // Dictionary.Add throws if two devices yield the same ID.
                    rowindexTable.Add(key, rowIndex);
                    dgvSettings.Rows[rowIndex].Cells[1].Value = paramName.CellValue;
                    dgvSettings.Rows[rowIndex].Cells[1].ReadOnly = true;
                    dgvSettings.Rows[rowIndex].Cells[2].Value = "0.0.0.0";
                    dgvSettings.Rows[rowIndex].Cells[3].Value = EasyConnect.Resource.ready;
                    dgvSettings.Rows[rowIndex].Cells[3].Style.BackColor = System.Drawing.Color.Yellow;
                    dgvSettings.Rows[rowIndex].Cells[3].ReadOnly = true;
                    btnUpdate.Enabled = true;
                }
            }

            // Selecting the LAN entry moves the index from -1 to 0, which raises
            // cmbBxIp_SelectedIndexChanged. That handler replaces the placeholders with LAN
            // addresses for the devices it knows by name.
            cmbBxIp.Items.Clear();
            cmbBxIp.Items.Add(Resource.uselanip);
            cmbBxIp.Items.Add(Resource.usevpnip);
            cmbBxIp.SelectedItem = cmbBxIp.Items[0].ToString();

        }

        /// <summary>
        /// With more than 8 rows, the data panel is fixed at 12 row heights and gets a vertical
        /// scrollbar. Otherwise it is (rows + 2) row heights plus 30; with 3 rows of height 22 that
        /// is 5 * 22 + 30 = 140 pixels.
        /// </summary>
        private void dgvSize()
        {
            if (dgvSettings.Rows.Count > 8)
            {
                this.pnlDataView.Height = 12 * dgvSettings.RowTemplate.Height;
                dgvSettings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            }
            else
            {
                pnlDataView.Height = (dgvSettings.Rows.Count + 2) * dgvSettings.RowTemplate.Height + 30;
            }
            // The form height is the fixed panels plus 35; each firmware panel's height is added
            // only if initForm made that panel visible.
            this.Height = this.pnlTop.Height + this.pnlBottom.Height + this.pnlDataView.Height + this.pnlBtns.Height + 35;

            if (isGPCDCCPfirmwareAdded)
            {
                this.Height += this.pnlGPCDCCP.Height;
            }

            if (isKSGLfirmwareAdded)
            {
                this.Height += this.pnlKSGLS.Height;
            }
        }

        /// <summary>
        /// Runs on the UI thread. After validation it counts the ticked rows and asks for
        /// confirmation. It then starts one update thread per ticked row and waits for all of them
        /// in ChangeStatus before disabling the button.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (!validateForm()) return;
                int count = 0;
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress(Resource.progressing, 30);
                foreach (DataGridViewRow row in dgvSettings.Rows)
                {
                    // A checkbox cell that was never touched holds null and counts as unticked; a
                    // ticked cell's value prints as "True" or "true".
                    if (((DataGridViewCheckBoxCell)row.Cells[0]).Value != null)
                    {
                        if (((DataGridViewCheckBoxCell)row.Cells[0]).Value.ToString() == "True" || ((DataGridViewCheckBoxCell)row.Cells[0]).Value.ToString() == "true")
                        {
                            count++;
                        }
                    }
                }
                double indx = 0;
                if (count != 0)
                {
                    if (MessageBox.Show(Resource.thiswillupdatethefirmwarewouldyouliketoproceed, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        foreach (DataGridViewRow row in dgvSettings.Rows)
                        {
                            if (((DataGridViewCheckBoxCell)row.Cells[0]).Value != null)
                            {
                                if (((DataGridViewCheckBoxCell)row.Cells[0]).Value.ToString() == "True" || ((DataGridViewCheckBoxCell)row.Cells[0]).Value.ToString() == "true")
                                {
                                    string key = row.Cells[1].Value.ToString();
                                    // Progress is ((indx + 1) / count) * 100 + 20 in double
                                    // arithmetic; with 4 ticked rows, the first device reports 25
                                    // + 20 = 45.
                                    fclsPrgBar.UpdateProgress(Resource.updatinggpcdccpfirmwarein + " " + convList[key].GetDisplayName(), Convert.ToInt32(Convert.ToDouble((indx + 1) / count) * 100) + 20);
                                    string deviceID = KeyGenerator.GetDeviceID(convList[key].Elementkey);
                                    // update receives the device ID as its object argument. The UI
                                    // culture is copied so that resource strings read on the
                                    // thread come out in the UI's language.
                                    System.Threading.Thread th = new System.Threading.Thread(this.update);
                                    th.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                                    th.IsBackground = true;
                                    th.Start(deviceID);
                                    if (!threadTable.ContainsKey(deviceID))
                                    {
                                        threadTable.Add(deviceID, th);
                                    }
                                    indx++;
                                    // The one-second pause between starts runs on the UI thread,
                                    // so the window does not repaint during it.
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }

                        }
                        // ChangeStatus blocks the UI thread until every update thread ends. The
                        // threads only queue grid changes with BeginInvoke, which does not wait,
                        // so they do not deadlock against this join; their status changes appear
                        // once this handler returns.
                        ChangeStatus();
                        btnUpdate.Enabled = false;
                        // ChangeStatus leaves the table empty, so the progress form shows the
                        // success text for two seconds and then closes.
                        if (threadTable.Count == 0)
                        {
                            fclsPrgBar.UpdateProgress(Resource.successfullyupdatedthefirmwarepleaserestartthesyncdevicesusingbatchrestart, 100);
                            System.Threading.Thread.Sleep(2000);
                            fclsPrgBar.CloseProgressBarForm();
                        }
                    }
                }
                else
                {
                    // Closes the progress form, which was already shown before the count was
                    // known.
                    fclsPrgBar.CloseProgressBarForm();
                    MessageBox.Show(Resource.pleasetickatleastonedevicetoupdate, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {   
                // Any exception in the click handler waits for the started threads, closes the
                // progress form, reports the error and ends the dialog with Cancel.
                ChangeStatus();
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// When the form is shown with ShowDialog, setting DialogResult closes it.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Joins every thread that is still alive, in table order. threadCompleted becomes true
        /// after the first entry, so any non-empty table is cleared; an empty table is left as it
        /// is.
        /// </summary>
        void ChangeStatus()
        {
            bool threadCompleted = false;
            foreach (var item in threadTable)
            {
                Thread th = item.Value;
                if (th.IsAlive)
                {
                    threadCompleted = false;
                    th.Join();
                }
                threadCompleted = true;
            }

            if (threadCompleted)
            {
                threadTable.Clear();
            }
        }

        /// <summary>
        /// Worker-thread body for one device. It finds the device's row and builds connection
        /// settings from the model and the address in column 2. It then connects and sends either
        /// the KSGL image by FTP or the selected GPC/DCCP files. Every grid change is posted with
        /// BeginInvoke, because the UI thread is blocked in ChangeStatus meanwhile.
        /// </summary>
        private void update(object deviceID)
        {
            string deviceid = Convert.ToString(deviceID);
            int rowIndx = rowindexTable[deviceid];
            // The model value is turned into its name and parsed back into a ConverterList value.
            ConverterList devModel = (ConverterList)Enum.Parse(typeof(ConverterList), configCtrl.GetDeviceModel(deviceid).ToString());
            string ipAddress = dgvSettings.Rows[rowIndx].Cells[2].Value.ToString();
            ConnectionSettings connSettings = new ConnectionSettings(ipAddress, false, false, true, devModel);

            DCCPCommnController dccpController = new DCCPCommnController();
            bool connected = true;
            try
            {
                // The form checks run again on this thread. If they fail, nothing is sent, and the
                // status is then set only by the finally block.
                if (validateForm())
                {
                    dccpController.Connect(connSettings);
                    // The grid is changed on the UI thread, once the click handler's join has ended.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        dgvSettings.Rows[rowIndx].Cells[3].Value = Resource.ready;
                        dgvSettings.Rows[rowIndx].Cells[3].Style.BackColor = System.Drawing.Color.Yellow;
                    }));
                    if (connected)
                    {
                        // When connSettings.DccpVersion is above 1, the model-check flag is set
                        // and GetDeviceData runs before the upload.
                        if (connSettings.DccpVersion > 1)
                        {
                            connSettings.ChkDevModel = true;
                            dccpController.GetDeviceData(connSettings);
                        }
                        if ((devModel == ConverterList.KSGL_S) || (devModel == ConverterList.KSGLS1R1OEM) || (devModel == ConverterList.KSGLS2R1OEM))
                        {
                            dccpController.UpdateByFTP(connSettings, this.textBoxKSGLS.Text, true);
                        }
                        else
                        {
                            string name = string.Empty;
                            // Each thread takes a fresh temp folder name; the GPC and DCCP targets
                            // inside it are gpc.gz and dccp.gz.
                            string temppath = GetTempDir();
                            string file = string.Empty;
                            // When both boxes are ticked, GPC is sent before DCCP; an empty path
                            // skips that part without a message.
                            if (this.checkBoxGPC.Checked)
                            {
                                file = temppath + @"\gpc" + ".gz";
                                name = this.textBoxGPC.Text;
                                if (name != string.Empty)
                                {
                                    // The folder from GetTempDir does not exist yet, so it is
                                    // created before the first file is written into it.
                                    if (!Directory.Exists(Path.GetDirectoryName(file)))
                                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                                    dccpController.UpdatewithAdvancedFileInfoThruThread(connSettings, name, file, true);
                                }
                            }
                            if (this.checkBoxDCCP.Checked)
                            {
                                file = temppath + @"\dccp" + ".gz";
                                name = this.textBoxDCCP.Text;
                                if (name != string.Empty)
                                {
                                    if (!Directory.Exists(Path.GetDirectoryName(file)))
                                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                                    dccpController.UpdatewithAdvancedFileInfoThruThread(connSettings, name, file, true);
                                }
                            }
                            dccpController.DisConnect(connSettings);
                        }
                        // One message box per successful device is shown from this worker thread,
                        // followed by a log entry.
                        if ((devModel == ConverterList.KSGL_S) || (devModel == ConverterList.KSGLS1R1OEM) || (devModel == ConverterList.KSGLS2R1OEM))
                        {
                            MessageBox.Show(Resource.successfullyupdatedthefirmwarethedeviceisabouttorestart, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(Resource.successfullyupdatedthefirmwarepleaserestartthedevice, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        dccpController.loggingFirmware(Resource.successfullyupdatedconfigurationfrom + " " + connSettings.SelectedDev + " : " + connSettings.IPAddress);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception marks the row. It turns yellow with the not-supported text when
                // connSettings has both IsSecureCommn and ChkAuthentication set, and red "failed"
                // otherwise. The connection is then closed and the failure logged.
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (connSettings.IsSecureCommn && connSettings.ChkAuthentication)
                    {
                        dgvSettings.Rows[rowIndx].Cells[3].Value = Resource.operationnotsupportedincipenableddeviceperformtheoperationindividually;
                        dgvSettings.Rows[rowIndx].Cells[3].Style.BackColor = System.Drawing.Color.Yellow;
                    }
                    else
                    {
                        dgvSettings.Rows[rowIndx].Cells[3].Value = Resource.failed;
                        dgvSettings.Rows[rowIndx].Cells[3].Style.BackColor = System.Drawing.Color.Red;
                    }
                }));
                dccpController.DisConnect(connSettings);
                dccpController.loggingFirmware(Resource.failedtoupdateconfigurationfrom + " " + connSettings.SelectedDev + " : " + connSettings.IPAddress);
            }
            finally
            {
                // This delegate is posted after the catch's delegate, and BeginInvoke runs
                // delegates in the order they were posted, so this check sees any failure text
                // written there. Rows whose text contains neither the failed nor the not-supported
                // string turn green with "completed".
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (!dgvSettings.Rows[rowIndx].Cells[3].Value.ToString().Contains(Resource.failed) && !dgvSettings.Rows[rowIndx].Cells[3].Value.ToString().Contains(Resource.operationnotsupported))
                    {
                        dgvSettings.Rows[rowIndx].Cells[3].Value = Resource.completed;
                        dgvSettings.Rows[rowIndx].Cells[3].Style.BackColor = System.Drawing.Color.Green;
                    }
                }));
            }
            dccpController.DisConnect(connSettings);
        }

        /// <summary>
        /// Looks the grid name up in convList, turns its element key into a device ID and tests the
        /// model against the three KSGL models. A name that is not in convList throws
        /// KeyNotFoundException.
        /// </summary>
        private bool isKSGLDevice(string deviceName)
        {
            string key = KeyGenerator.GetDeviceID(convList[deviceName].Elementkey);
            return configCtrl.GetDeviceModel(key) == ConverterList.KSGL_S || configCtrl.GetDeviceModel(key) == ConverterList.KSGLS1R1OEM || configCtrl.GetDeviceModel(key) == ConverterList.KSGLS2R1OEM;
        }

        /// <summary>
        /// Shows a message box and returns false at the first problem. Ticked rows need a valid,
        /// non-zero IP, and ticked KSGL rows need the image file to exist. The checks for a checked
        /// GPC or DCCP box run even when no GPC/DCCP device is ticked.
        /// </summary>
        bool validateForm()
        {
            bool ksglTicked = false;
            bool otherTicked = false;
            foreach (DataGridViewRow dgw in dgvSettings.Rows)
            {
                if (((DataGridViewCheckBoxCell)dgw.Cells[0]).Value != null)
                {
                    if (((DataGridViewCheckBoxCell)dgw.Cells[0]).Value.ToString() == "True" || ((DataGridViewCheckBoxCell)dgw.Cells[0]).Value.ToString() == "true")
                    {
                        // The first ticked row whose address fails either check stops validation
                        // here.
                        if (!GeneralValidation.isValidIPAddress(dgw.Cells[2].Value.ToString()) || GeneralValidation.isIPAddressZero(dgw.Cells[2].Value.ToString()))
                        {
                            MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        if (isKSGLDevice(dgw.Cells[1].Value.ToString()))
                            ksglTicked = true;
                        else
                            otherTicked = true;

                    }
                }
            }

            if (ksglTicked && !System.IO.File.Exists(this.textBoxKSGLS.Text))
            {
                MessageBox.Show(Resource.couldnotfindthefile + " " + this.textBoxKSGLS.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
           
            // At least one of GPC or DCCP must be ticked when a non-KSGL device is ticked.
            if (otherTicked && !this.checkBoxGPC.Checked && !this.checkBoxDCCP.Checked)
            {                
                MessageBox.Show(Resource.pleaseticktheoptionwhichyouwanttoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;             
            }
            if (this.checkBoxGPC.Checked)
            {
               
                if (string.IsNullOrEmpty(this.textBoxGPC.Text))
                {
                    MessageBox.Show(Resource.pleaseselectthegpcfiletoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // Path.GetFileName keeps only the last path segment, so a path ending in \gpc
                // passes and one ending in \gpc.gz does not.
                if (!System.IO.Path.GetFileName(this.textBoxGPC.Text).Equals(GPC_FILENAME))
                {
                    MessageBox.Show(Resource.pleaseselectthecorrectgpc + " '" + GPC_FILENAME + "'", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (!System.IO.File.Exists(this.textBoxGPC.Text))
                {
                    MessageBox.Show(Resource.couldnotfindthefile + " " + this.textBoxGPC.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            
            if (this.checkBoxDCCP.Checked)
            {
                
                if (string.IsNullOrEmpty(this.textBoxDCCP.Text))
                {
                    MessageBox.Show(Resource.pleaseselectthedccpfiletoupdate, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // DCCP follows the same rule: the file name must be exactly dccp.
                if (!System.IO.Path.GetFileName(this.textBoxDCCP.Text).Equals(DCCP_FILENAME))
                {
                    MessageBox.Show(Resource.pleaseselectthecorrectdccp + " '" + DCCP_FILENAME + "'", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (!System.IO.File.Exists(this.textBoxDCCP.Text))
                {
                    MessageBox.Show(Resource.couldnotfindthefile + " " + this.textBoxDCCP.Text, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Fetches a device-name-to-address map for the chosen mode and writes each address into
        /// column 2 of the row with that name. Rows whose name is missing from the map keep their
        /// current address, including edits made by hand. The resource string itself is passed as
        /// the mode selector.
        /// </summary>
        private void cmbBxIp_SelectedIndexChanged(object sender, EventArgs e)
        {
            Dictionary<string, string> deviceIp;
            if (cmbBxIp.SelectedItem.ToString() == Resource.uselanip)
            {
                deviceIp = configCtrl.GetAllDevicesAndLanVPNIPs(Resource.uselanip);


                foreach (DataGridViewRow dgr in dgvSettings.Rows)
                {
                    string deviceName = (string)dgr.Cells[1].Value;                   

                    if (deviceIp.ContainsKey(deviceName))
                    {
                        dgr.Cells[2].Value = deviceIp[deviceName];
                    }
                }

            }
            else if (cmbBxIp.SelectedItem.ToString() == Resource.usevpnip)
            {
                deviceIp = configCtrl.GetAllDevicesAndLanVPNIPs(Resource.usevpnip);


                foreach (DataGridViewRow dgr in dgvSettings.Rows)
                {
                    string deviceName = (string)dgr.Cells[1].Value;
                   

                    if (deviceIp.ContainsKey(deviceName))
                    {
                        dgr.Cells[2].Value = deviceIp[deviceName];
                    }
                }                
            }
        }

        /// <summary>
        /// Shared Click handler for all three browse buttons; the sender's Name decides which text
        /// box gets the chosen path. Cancelling the dialog leaves every text box unchanged.
        /// </summary>
        private void buttonUpdateBrowseDCCP_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog object is shared, so FileName can still hold the previous choice; it
                // is applied only when the result is OK.
                openFile.Filter = "All Files (*.*)|*.*||";
                openFile.Title = Resource.selectfirmware;
                DialogResult buttonclk=  openFile.ShowDialog();
                Button selectedButton = (Button)sender;
                string currentButtonName = selectedButton.Name;
                string firmwareFilePath = openFile.FileName;
                if (buttonclk == DialogResult.OK && (currentButtonName).CompareTo("buttonUpdateBrowseGPC")==0)
                {
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        this.textBoxGPC.Text = firmwareFilePath;
                    }
                }
                else if (buttonclk == DialogResult.OK && (currentButtonName).CompareTo("buttonUpdateBrowseDCCP")==0)
                {
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        this.textBoxDCCP.Text = firmwareFilePath;
                    }                    
                }
                else if (buttonclk == DialogResult.OK && (currentButtonName).CompareTo("buttonUpdateBrowseKSGLS") == 0)
                {
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        this.textBoxKSGLS.Text = firmwareFilePath;
                    }                   
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }    
    }
}
