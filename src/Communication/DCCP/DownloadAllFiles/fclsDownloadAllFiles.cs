/*
 * Lists every configured device except SYNC1811 converters in a grid, fills each row's address
 * from the LAN or VPN address list, and on Download sends the ticked items to every ticked device
 * at once. btnDownload_Click checks the form with validateForm, then starts one background thread
 * per ticked row running download, and ChangeStatus blocks until they all end. Each thread finds
 * its converter and grid row from the device ID through configCtrl and rowindexTable, connects
 * through the shared dccpCtrlr, sends files to fixed device paths and writes its outcome into
 * column 3 of its row. Threads report success through ifdownloaded and downloadSuccessDeviceList.
 * btnClose_Click reads these and can open fclsRestart to apply the sent configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using EasyConnect.Configuration;
using FlexFieldControlLib;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.GeneralForms;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Communication.DCCP;
using EasyConnect.Communication.DCCP.Reboot;
using EasyConnect.Communication.DCCP.VersionInformation;
using static EasyConnect.Communication.DCCP.DCCPCommnDefinitions;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.DBConversions;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects.SettingsObjects;

namespace EasyConnect.Communication.DCCP.DownloadAllFiles
{
    public partial class fclsDownloadAllFiles : Form
    {
        /// <summary>
        /// Text shown in the config file box when the project has any device. validateForm skips
        /// the path checks for it, and download uses each device's own config file whenever the
        /// device ID is not empty.
        /// </summary>
        const string FROM_PROJECT_FILE = "<From the configuration>";
        /// <summary>
        /// One controller is shared by all download threads. Each thread passes its own
        /// ConnectionSettings to every call.
        /// </summary>
        private DCCPCommnController dccpCtrlr = null;
        private ConfigurationController configCtrl = null;

        /// <summary>
        /// Maps a device's display name to its converter; initForm fills it. btnDownload_Click
        /// looks up the name from grid column 1, so rows with the same name all resolve to the
        /// first converter added.
        /// </summary>
        Dictionary<String, Converter> convList = null;
        /// <summary>
        /// Set to true in download's finally when a row ends as completed. btnClose_Click offers to
        /// apply the configuration only when it is true.
        /// </summary>
        bool ifdownloaded = false;
        /// <summary>
        /// Maps a device ID to its grid row index, so a download thread can find its row from the
        /// ID alone. Dictionary.Add throws on a repeated ID, so device IDs must be unique.
        /// </summary>
        Dictionary<String, int> rowindexTable = null;
        /// <summary>
        /// Maps a device ID to its started thread. ChangeStatus joins and clears it, and the catch
        /// in btnDownload_Click clears it too.
        /// </summary>
        Dictionary<String, Thread> threadTable = null;
        List<string> completedThreads = null;
        /// <summary>
        /// Gives the protocol file folders where the SCL, ICCP and OSI files are looked up by
        /// device ID.
        /// </summary>
        ProjectFileController projFileCtrlr = null;
        /// <summary>
        /// Grid names of devices whose configuration went through app-info branch 0 or 1. It is
        /// passed to fclsRestart on close and emptied after an apply.
        /// </summary>
        List<string> downloadSuccessDeviceList = new List<string>();
        /// <summary>
        /// Read by createUpdateVersionFile for its chosen flag and its version text. The update
        /// package chooser is given a reference to this form.
        /// </summary>
        public UpdatePacakgeInfo updatePkgInfo;


        public fclsDownloadAllFiles()
        {
            InitializeComponent();
            dccpCtrlr = new DCCPCommnController();
            configCtrl = ConfigurationController.Instance();
            projFileCtrlr = ProjectFileController.Instance();
            // The tables must exist before initForm runs, because initForm adds entries to
            // rowindexTable.
            threadTable = new Dictionary<String, Thread>();
            completedThreads = new List<string>();
            rowindexTable = new Dictionary<string, int>();
            ifdownloaded = false;
            initForm();
        }

        /// <summary>
        /// Builds one grid row per device. Column 0 is the tick box, 1 the read-only name, 2 the
        /// address and 3 the read-only status. It then loads the two address choices into the combo
        /// box.
        /// </summary>
        private void initForm()
        {
            List<GenericObject> deviceList = new List<GenericObject>();
            deviceList = configCtrl.GetAllDevices();
            convList = new Dictionary<string, Converter>();
            // The count includes SYNC1811 devices, so the sentinel appears even when every device
            // is skipped and the grid stays empty.
            if (deviceList.Count > 0)
            {
                this.txtBxConfigFile.Text = FROM_PROJECT_FILE;
            }
            // Each element is cast to Converter as the loop runs, and SYNC1811 converters get no
            // row and no convList entry.
            foreach (Converter conv in deviceList)
            {
                if (conv.converterType == ConverterList.SYNC1811)
                {
                    continue;
                }
                // The Name parameter's CellValue is the key used by convList and the text shown in
                // column 1.
                Parameter namePara = (EasyConnectObjects.Parameter)conv.Parameters["Name"];
                if (!convList.ContainsKey(namePara.CellValue))
                {
                    convList.Add(namePara.CellValue, conv);
                }
                // Rows are numbered only for devices that are kept. For devices A, B (SYNC1811)
                // and C, A gets row 0 and C gets row 1, so rowindexTable maps C's ID to 1.
                int rowIndex = this.dgvDownload.Rows.Add();
                string deviceID = KeyGenerator.GetDeviceID(conv.Elementkey);
                rowindexTable.Add(deviceID, rowIndex);
                this.dgvDownload.Rows[rowIndex].Cells[1].Value = namePara.CellValue;
                this.dgvDownload.Rows[rowIndex].Cells[1].ReadOnly = true;
                // Placeholder address until the combo box fills in a real one. validateForm
                // rejects a ticked row still at a zero address.
                this.dgvDownload.Rows[rowIndex].Cells[2].Value = "0.0.0.0";
                this.dgvDownload.Rows[rowIndex].Cells[3].Value = Resource.ready;
                this.dgvDownload.Rows[rowIndex].Cells[3].Style.BackColor = System.Drawing.Color.Yellow;
                this.dgvDownload.Rows[rowIndex].Cells[3].ReadOnly = true;
                // Enabled here once the first row is added. btnDownload_Click disables it again
                // after a run with ticked rows.
                this.btnDownload.Enabled = true;
            }
            cmbBxIp.Items.Clear();
            this.cmbBxIp.Items.Add(Resource.uselanip);
            this.cmbBxIp.Items.Add(Resource.usevpnip);
            // This selects index 0, the LAN entry, which raises SelectedIndexChanged.
            // cmbBxIp_SelectedIndexChanged then replaces the placeholder addresses with LAN
            // addresses.
            cmbBxIp.SelectedItem = this.cmbBxIp.Items[0].ToString();
        }

        /// <summary>
        /// Shows a message and returns false at the first failed check. Ticked rows come first,
        /// then the options, then the config file and update package paths. It does not require a
        /// ticked row; btnDownload_Click handles that case.
        /// </summary>
        private bool validateForm()
        {
            foreach (DataGridViewRow row in this.dgvDownload.Rows)
            {
                // An untouched check cell has a null Value, so it counts as unticked. Only the
                // string forms "True" and "true" count as ticked.
                if (((DataGridViewCheckBoxCell)(row.Cells[0])).Value != null)
                {
                    if (((DataGridViewCheckBoxCell)(row.Cells[0])).Value.ToString() == "True" || ((DataGridViewCheckBoxCell)(row.Cells[0])).Value.ToString() == "true")
                    {
                        if (GeneralValidation.isIPAddressZero(row.Cells[2].Value.ToString()))
                        {
                            MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (string.IsNullOrEmpty(row.Cells[1].Value.ToString()))
                        {
                            MessageBox.Show(Resource.pleaseselectthedevicemodel, Resource.download,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                        {
                            MessageBox.Show(Resource.pleaseselecttheiptype, Resource.download,
                                MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
            }
            // At least one of the ten item check boxes must be ticked, whichever devices are
            // selected.
            if (!chkBxConfigFile.Checked && !chkUpdatePack.Checked && !chkBxDialupSett.Checked && !chkVpnSettings.Checked && !chkSNMPSettings.Checked && !chkTLSCredentials.Checked && !chkRALBETOSettings.Checked && !chkDialInSettings.Checked && !chkNATSettngs.Checked && !chkWebHMISettings.Checked)
            {
                MessageBox.Show(Resource.pleasecheckoneoftheoptions, Resource.download, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return false;
            }
            if (chkBxConfigFile.Checked)
            {
                // A path the user picked must exist on disk. The sentinel passes unchecked because
                // download resolves each device's file itself.
                if (this.txtBxConfigFile.Text != FROM_PROJECT_FILE)
                {
                    if (String.IsNullOrEmpty(this.txtBxConfigFile.Text))
                    {
                        MessageBox.Show(Resource.pleaseselecttheconfigurationfiletodownload, Resource.download, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (!File.Exists(this.txtBxConfigFile.Text))
                    {
                        MessageBox.Show(Resource.thespecifiedfile + " " + this.txtBxConfigFile.Text + " " + Resource.isnotfound, Resource.download, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

            }
            if (chkUpdatePack.Checked)
            {
                if (String.IsNullOrEmpty(this.txtUpdatePack.Text))
                {
                    MessageBox.Show(Resource.pleaseselecttheupdatepackage, Resource.updatepackage, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return false;
                }
                if (!File.Exists(this.txtUpdatePack.Text))
                {
                    MessageBox.Show(Resource.thespecifiedfile + "'" + this.txtUpdatePack.Text + "'" + Resource.isnotfound, Resource.updatepackage, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return false;
                }
                // The package file name must begin with "update" and its first line must equal one
                // of the markers below, the same ones ValidateUpdatePkgFile accepts.
                if (!Path.GetFileName(this.txtUpdatePack.Text).StartsWith("update"))
                {
                    MessageBox.Show(Resource.pleaseselectanupdatepackage, Resource.updatepackage, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return false;
                }
                // The whole file is read, but only its first line is compared.
                string[] fileText = File.ReadAllLines(this.txtUpdatePack.Text);

                // An empty file gives zero lines and is rejected before the first line is indexed.
                if (fileText.Length < 1 || (fileText[0] != "#4b4c4b5550445631" && fileText[0] != "#5c5d666879045321"))
                {
                    MessageBox.Show(Resource.pleaseselectavalidupdatepackage, Resource.updatepackage, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return false;
                }
            }
             return true;
        }

        /// <summary>
        /// Validates the form, counts the ticked rows and starts one download thread per ticked
        /// row. It then waits in ChangeStatus for every thread before closing the progress bar.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                if (!validateForm())
                        return;
                int count = 0;
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress(Resource.initializingthevalues, 30);
                // The first pass only counts the ticked rows, so the second pass can scale the
                // progress value.
                foreach (object tmprw in (IEnumerable)this.dgvDownload.Rows)
                {
                    DataGridViewRow row = (DataGridViewRow)tmprw;
                    if (((DataGridViewCheckBoxCell)(row.Cells[0])).Value != null)
                    {
                        if (((DataGridViewCheckBoxCell)(row.Cells[0])).Value.ToString() == "True" || ((DataGridViewCheckBoxCell)(row.Cells[0])).Value.ToString() == "true")
                        {
                            count++;
                        }
                    }
                }

                double countDownload = 0;
                foreach (object tmprw in (IEnumerable)this.dgvDownload.Rows)
                {
                    DataGridViewRow row = (DataGridViewRow)tmprw;
                    if (((DataGridViewCheckBoxCell)(row.Cells[0])).Value != null)
                    {
                        if (((DataGridViewCheckBoxCell)(row.Cells[0])).Value.ToString() == "True" || ((DataGridViewCheckBoxCell)(row.Cells[0])).Value.ToString() == "true")
                        {
                            string deviceName = row.Cells[1].Value.ToString();
                            // Progress is ((n+1)/count)*100 + 20 for the n-th started device,
                            // counting from 0. With count 4 the first device shows 45 and the
                            // second 70. This body runs only for ticked rows, so count is never
                            // zero here.
                            fclsPrgBar.UpdateProgress(Resource.downloadingconfigto + " " + convList[deviceName].GetDisplayName(), Convert.ToInt32(Convert.ToDouble((countDownload + 1) / count) * 100) + 20);
                            string deviceID = KeyGenerator.GetDeviceID(convList[deviceName].Elementkey);
                            // Each thread runs download with the device ID as its argument. The UI
                            // culture is copied so that Resource strings written into the status
                            // cells use the same language.
                            Thread downloadThread = new Thread(new ParameterizedThreadStart(download));
                            downloadThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                            downloadThread.IsBackground = true;
                            downloadThread.Start(deviceID);
                            // Only the first thread for a device ID is recorded, so ChangeStatus
                            // waits only on recorded threads.
                            if (!threadTable.ContainsKey(deviceID))
                            {
                                threadTable.Add(deviceID, downloadThread);
                            }
                            countDownload++;
                            // Starts are spaced one second apart on the calling thread, so four
                            // ticked devices take at least four seconds to start.
                            System.Threading.Thread.Sleep(1000);

                        }
                    }

                }
                // After ChangeStatus has joined and cleared the table, Count is zero, so the
                // completion text is shown for three seconds before the progress form closes.
                if (count != 0)
                {
                    ChangeStatus();
                    this.btnDownload.Enabled = false;
                    if (threadTable.Count == 0)
                    {
                        fclsPrgBar.UpdateProgress(Resource.downloadcompleted, 100);
                        System.Threading.Thread.Sleep(3000);
                        fclsPrgBar.CloseProgressBarForm();
                    }


                }
                else
                {
                    fclsPrgBar.CloseProgressBarForm();
                    MessageBox.Show(Resource.pleasetickatleastonedevicetodownload, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch
            {
                // Any exception during validation or start-up drops the tracked threads and closes
                // the progress form without a message. Threads already started keep running.
                threadTable.Clear();
                fclsPrgBar.CloseProgressBarForm();
            }
        }

        /// <summary>
        /// Calls Join on each live thread in turn, so the caller blocks until every recorded
        /// download has ended. The flag becomes true after the first entry, so a non-empty table is
        /// cleared at the end.
        /// </summary>
        private void ChangeStatus()
        {
            bool isAllCompleted = false;
            foreach (KeyValuePair<String, Thread> thread in threadTable)
            {
                Thread downloadThread = thread.Value;
                if (downloadThread.IsAlive)
                {
                    isAllCompleted = false;
                    downloadThread.Join();
                }
                isAllCompleted = true;
            }
            if (isAllCompleted)
            {
                threadTable.Clear();
            }
        }

        /// <summary>
        /// Runs on a worker thread for one device ID. It gathers the ticked settings objects,
        /// resolves the file paths and connects. It then stops on any recorded problem, sends each
        /// selected item to its fixed device path and records the result in the row's status cell.
        /// Most later checks set currentdeviceMessage only while it is still empty, so the first
        /// problem found is usually the one shown.
        /// </summary>
        private void download(object deviceID)
        {
            Converter deviceConv = null;
            int currenRowCount = 0;
            string id = string.Empty;
            string currentdeviceMessage = string.Empty;
            DialinSettings dialinSettings = null;
            Dialup dialUpSettings = null;
            GenericObject vpnServerOrClient = null;
            SNMPObject snmpSettings = null;
            Webserver webserverSettings = null;
            Network NATSettings = null;
            List<string> validHmiFileList = null;
            List<string> hmiFileList = null;
            id = Convert.ToString(deviceID);
            // The converter may be null. Every settings lookup below is guarded for that, and its
            // object then stays null, which skips the matching send block.
            deviceConv = configCtrl.GetConverterObj(id);
            currenRowCount = rowindexTable[id];
            bool isAllProtocolsSupportedInNewUI = true;


            // Each settings object is fetched only when its box is ticked. A null result later
            // skips that group's files.
            if (chkBxDialupSett.Checked && deviceConv != null)
                dialUpSettings = deviceConv.GetDialupSettingsObj() as Dialup;

            if (chkVpnSettings.Checked && deviceConv != null)
                vpnServerOrClient = deviceConv.GetVPNServerOrClientSettings();

            if (chkSNMPSettings.Checked && deviceConv != null)
            {
                snmpSettings = deviceConv.GetSNMPSettingsObj() as SNMPObject;
            }

            if (chkDialInSettings.Checked && deviceConv != null)
                dialinSettings = deviceConv.GetDialinSettingsObj() as DialinSettings;

            if (chkNATSettngs.Checked && deviceConv != null)
                NATSettings = deviceConv.GetNetworkObj() as Network;

            // Web HMI needs both lists. The number of .map files in the full list is later
            // compared with the count of the valid list.
            if (chkWebHMISettings.Checked && deviceConv != null)
            {
                webserverSettings = deviceConv.GetWebServrSettingsObj() as Webserver;
                validHmiFileList = configCtrl.GetValidHMIFiles(id, webserverSettings);
                hmiFileList = configCtrl.GetWebHMIFiles(id, webserverSettings);
            }

            string fileName = string.Empty;
            string dbFile = string.Empty;
            string sclFile = string.Empty;
            string cfgFile = string.Empty;
            string iccpcfgFile = string.Empty;
            string osicfgFile = string.Empty;
            string updatePackFile = string.Empty;
            string scdFile = string.Empty;
            #region XML file selection
            // The file paths are resolved before connecting. A missing file only records a
            // message, which aborts this device after the connection is made.
            if (chkBxConfigFile.Checked)
            {
                fileName = this.txtBxConfigFile.Text;
                if (!string.IsNullOrEmpty(id))
                {
                    // The device's own config file replaces the text box path. dbFile swaps the
                    // last four characters for ".db", so "C:\p\dev1.xml" becomes "C:\p\dev1.db".
                    // scdFile is dataLogConfig.db in the device's event and alarm folder.
                    fileName = configCtrl.GetDeviceConfigFile(id);
                    dbFile = fileName.Substring(0, fileName.Length - 4) + ".db";
                    scdFile = ProjectFileController.Instance().GetEventAndAlarmDBFolder(id) + @"\dataLogConfig.db";
                }
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the XML.
                doc.XmlResolver = null;
                try
                {
                    // A load failure is recorded and processing goes on. The empty document then
                    // matches none of the lookups below.
                    doc.Load(fileName);
                }
                catch (Exception ex)
                {
                    if (currentdeviceMessage == string.Empty)
                        currentdeviceMessage = ex.Message;
                }
                // The P9 element of type SCLFILE names the SCL file. The element two levels above
                // it gives the channel name used in messages and passed to GetChannel.
                XmlNode node = doc.SelectSingleNode("//P9 [@Type='SCLFILE']");
                if (node != null)
                {
                    string val = node.InnerText.Trim();
                    XmlNode parentNode = node.ParentNode.ParentNode;
                    string name = parentNode.Name;
                    if (string.IsNullOrEmpty(val))
                    {
                        currentdeviceMessage = Resource.pleaseselectansclfilefor + " " + name;
                    }
                    // The path is first built next to the config file, then replaced by the
                    // IEC61850_Server protocol folder for a known device. The value "ied1.cid" in
                    // folder F gives F\ied1.cid.
                    sclFile = Path.GetDirectoryName(fileName) + "\\" + val;

                    if (!string.IsNullOrEmpty(id))
                    {
                        sclFile = projFileCtrlr.GetProtocolFileFolder(id, ProtocolList.getProtocol("IEC61850_Server"))+ "\\" + val;
                    }
                    if (!File.Exists(sclFile))
                    {
                        if (currentdeviceMessage == string.Empty)
                        {
                            currentdeviceMessage = Resource.couldntfindthesclfile + " " + val + @" " + Resource.of + " " + name;
                        }
                    }
                    else
                    {
                        // When the SCL file exists, the channel's device details are updated from
                        // it and an MMS tag file is created, all before any connection.
                        EasyConnect.Configuration.DeviceMgmt.DeviceController devCtrlr = configCtrl.GetDeviceController(id);
                        EasyConnect.EasyConnectObjects.GenericObject genObj = devCtrlr.ConverterObj.GetChannel(name);
                        devCtrlr.updateCIDDeviceDetails(sclFile, genObj);
                        configCtrl.CreateIEDMMSTagFile(sclFile);
                    }

                    // The cfg file shares the SCL file's folder and base name, so F\ied1.cid gives
                    // F\ied1.cfg.
                    cfgFile = Path.GetDirectoryName(sclFile) + "\\" + Path.GetFileNameWithoutExtension(sclFile) + ".cfg";
                    if (!File.Exists(cfgFile))
                    {
                        if (currentdeviceMessage == string.Empty)
                        {
                            currentdeviceMessage = Resource.couldnotfindthecfgfile + " " + Path.GetFileName(cfgFile) + " " + Resource.of + " " + name;
                        }
                    }
                }

                // ICCP Configuration.
                XmlNode iccpNode = doc.SelectSingleNode("//P3 [@Type='ICCPCON']");
                // The ICCP file is resolved the same way as the SCL file, but in the ICCP_Peer
                // protocol folder. An empty value and a missing file each record a message only if
                // none is recorded yet.
                if (iccpNode != null)
                {
                    string val = iccpNode.InnerText.Trim();
                    string name = iccpNode.ParentNode.ParentNode.Name;
                    if (string.IsNullOrEmpty(val))
                    {
                        if (currentdeviceMessage == string.Empty) 
                            currentdeviceMessage = Resource.iccpconfigurationfilewasnotselectedfor + " " + name;
                    }
                    iccpcfgFile = Path.GetDirectoryName(fileName) + "\\" + val;
                    if (!string.IsNullOrEmpty(id))
                        iccpcfgFile = projFileCtrlr.GetProtocolFileFolder(id, ProtocolList.getProtocol("ICCP_Peer")) + "\\" + val;
                    if (!File.Exists(iccpcfgFile))
                    {
                        if (currentdeviceMessage == string.Empty)
                        {
                            currentdeviceMessage = Resource.couldntfindtheiccpconfigfile + " : " + val + " " + Resource.of + " " + name;
                        }
                    }
                }

                // OSI Configuration.
                XmlNode osiNode = doc.SelectSingleNode("//P4 [@Type='OSICON']");
                // The OSI file is also looked up in the ICCP_Peer protocol folder, not in a folder
                // of its own.
                if (osiNode != null)
                {
                    string val = osiNode.InnerText.Trim();
                    string name = osiNode.ParentNode.ParentNode.Name;
                    if (string.IsNullOrEmpty(val))
                    {
                        if (currentdeviceMessage == string.Empty)
                            currentdeviceMessage = Resource.osiconfigurationfilewasnotselectedfor + " " + name;
                    }
                    osicfgFile = Path.GetDirectoryName(fileName) + "\\" + val;
                    if (!string.IsNullOrEmpty(id))
                        osicfgFile = projFileCtrlr.GetProtocolFileFolder(id, ProtocolList.getProtocol("ICCP_Peer")) + "\\" + val;
                    if (!File.Exists(osicfgFile))
                    {
                        if (currentdeviceMessage == string.Empty)
                        {
                            currentdeviceMessage = Resource.couldntfindtheiccposifile + " : " + val + " " + Resource.of + " " + name;
                        }
                    }
                }
            }
            #endregion

            // validateForm has already checked this path exists and carries a valid marker line.
            if (chkUpdatePack.Checked)
            {
                updatePackFile = this.txtUpdatePack.Text;
            }

            // The address is read when the thread runs, so it reflects the LAN or VPN choice made
            // before Download. The device model enum is parsed from the name GetDeviceModel
            // returns.
            string ipAddr = this.dgvDownload.Rows[currenRowCount].Cells[2].Value.ToString();
            ConverterList deviceModel = (ConverterList)Enum.Parse(typeof(ConverterList), configCtrl.GetDeviceModel(id).ToString());
            ConnectionSettings consett = new ConnectionSettings(ipAddr, true,true,true, deviceModel);
            bool ifDisconnect = true;
            ConverterList deviceModelType = EasyConnect.GlobalData.ConverterList.NULL;

            try
            {
                // A connection failure jumps to the catch, which marks the row red. On success the
                // status is reset to ready on yellow.
                dccpCtrlr.Connect(consett);
                this.dgvDownload.Rows[currenRowCount].Cells[3].Value = Resource.ready;
                this.dgvDownload.Rows[currenRowCount].Cells[3].Style.BackColor = System.Drawing.Color.Yellow;

                // The .map check is case-insensitive through ToLower. With 3 HMI files, 2 of them
                // ending ".map", and a valid list of 2, there is no mismatch; a valid list of 3
                // records the mismatch message.
                if (webserverSettings != null)
                {
                    int mapfilecount = 0;
                    foreach (string hmiFile in hmiFileList)
                    {
                        if (Path.GetExtension(hmiFile).ToLower() == ".map")
                        {
                            mapfilecount++;
                        }
                    }
                    if (mapfilecount != validHmiFileList.Count)
                    {
                        if (currentdeviceMessage == string.Empty)
                            currentdeviceMessage = Resource.thehmifileshavingmismatchwiththeconfigurationcannotbedownloadedperformtheoperationindividually;
                    }
                }
                // Any problem recorded so far aborts this device before anything is sent. The
                // catch shows the message in red.
                if (currentdeviceMessage != string.Empty)
                    throw new Exception(currentdeviceMessage);
                if (ifDisconnect)
                {
                    deviceModelType = dccpCtrlr.GetDeviceData(consett);
                    if (chkBxConfigFile.Checked)
                    {
                        // Each thread reads its own device's app-info value into a local just
                        // before branching on it.
                        int deviceAppInfoLSB = dccpCtrlr.getDeviceAppInfo(consett, false);
                        // The flag stays true only if every protocol under every
                        // ProtocolConfiguration child is DLMSMaster, DLMSSlave or
                        // Zigbee_SEP_Master. A converter with no such protocols keeps it true. The
                        // break leaves only the inner loop.
                        foreach (GenericObject child in deviceConv.ChildList)
                        {
                            if (child.ElementType == ElementType.ProtocolConfiguration)
                            {
                                foreach (GenericObject protocol in child.ChildList)
                                {
                                    if (protocol.ProtocolType != ProtocolList.getProtocol("DLMSMaster") && protocol.ProtocolType != ProtocolList.getProtocol("DLMSSlave") && protocol.ProtocolType != ProtocolList.getProtocol("Zigbee_SEP_Master"))
                                    {
                                        isAllProtocolsSupportedInNewUI = false;
                                        break;
                                    }
                                }
                            }
                        }
                        // Value 0 sends the XML and data-log database under /home/lite and adds
                        // the device to the success list. Value 1 with only supported protocols
                        // sends a converted Config.db and also adds the device. Value 2 sends the
                        // files under /home/lite/out without adding it, so close will not offer to
                        // apply for it. Any other value sends no configuration.
                        if (deviceAppInfoLSB == 0)
                        {
                            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                            {
                                dccpCtrlr.DownloadFilethruThread(consett, fileName, "/home/lite/Config.xml", ButtonID.VELDARIO_DOWNLOAD);
                                if (!string.IsNullOrEmpty(scdFile) && File.Exists(scdFile))
                                {
                                    dccpCtrlr.DownloadFilethruThread(consett, scdFile, "/home/lite/dataLogConfig.db", ButtonID.VELDARIO_DOWNLOAD);
                                }
                            }
                            downloadSuccessDeviceList.Add(this.dgvDownload.Rows[currenRowCount].Cells[1].Value.ToString());
                        }
                        else if (deviceAppInfoLSB == 1 && isAllProtocolsSupportedInNewUI)
                        {
                            // The converter is given both the database path and the XML path
                            // first. Config.db is then sent only if dbFile exists afterwards.
                            XmlToDBConverter converter = new XmlToDBConverter(id);
                            converter.initializeBasics(dbFile, fileName);
                            if (!string.IsNullOrEmpty(dbFile) && File.Exists(dbFile))
                            {
                                dccpCtrlr.DownloadFilethruThread(consett, dbFile, "/home/lite/Config.db", ButtonID.VELDARIO_DOWNLOAD);
                                if (!string.IsNullOrEmpty(scdFile) && File.Exists(scdFile))
                                {
                                    dccpCtrlr.DownloadFilethruThread(consett, scdFile, "/home/lite/dataLogConfig.db", ButtonID.VELDARIO_DOWNLOAD);
                                }
                            }
                            downloadSuccessDeviceList.Add(this.dgvDownload.Rows[currenRowCount].Cells[1].Value.ToString());
                        }
                        else if (deviceAppInfoLSB == 2)
                        {
                            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                            {
                                dccpCtrlr.DownloadFilethruThread(consett, fileName, "/home/lite/out/Config.xml", ButtonID.VELDARIO_DOWNLOAD);
                                if (!string.IsNullOrEmpty(scdFile) && File.Exists(scdFile))
                                {
                                    dccpCtrlr.DownloadFilethruThread(consett, scdFile, "/home/lite/out/dataLogConfig.db", ButtonID.VELDARIO_DOWNLOAD);
                                }
                            }
                        }
                        else if (deviceAppInfoLSB == 1 && !isAllProtocolsSupportedInNewUI)
                        {
                            // The thrown text does not reach the row. currentdeviceMessage is
                            // still empty here, so the catch shows the generic failed text.
                            Exception ex = new Exception(Resource.firmwaredoesnotsupportthecurrentconfiguration);
                            throw ex;
                        }
                    }

                    // sclFile and cfgFile are set only when the config box is ticked and a P9
                    // SCLFILE node was found. Each file goes to a fixed name under /home/lite/out.
                    if (!string.IsNullOrEmpty(sclFile) && File.Exists(sclFile))
                    {
                        dccpCtrlr.DownloadFilethruThread(consett, sclFile, "/home/lite/out/scl.xml", ButtonID.VELDARIO_DOWNLOAD);
                    }
                    if (!string.IsNullOrEmpty(cfgFile) && File.Exists(cfgFile))
                    {
                        dccpCtrlr.DownloadFilethruThread(consett, cfgFile, "/home/lite/out/datamap.cfg", ButtonID.VELDARIO_DOWNLOAD);
                    }
                    if (!string.IsNullOrEmpty(iccpcfgFile) && File.Exists(iccpcfgFile))
                    {
                        dccpCtrlr.DownloadFilethruThread(consett, iccpcfgFile, "/home/lite/out/iccpConfig.xml", ButtonID.VELDARIO_DOWNLOAD);
                    }
                    if (!string.IsNullOrEmpty(osicfgFile) && File.Exists(osicfgFile))
                    {
                        dccpCtrlr.DownloadFilethruThread(consett, osicfgFile, "/home/lite/out/osicfg.xml", ButtonID.VELDARIO_DOWNLOAD);
                    }
                    if (!string.IsNullOrEmpty(updatePackFile) && File.Exists(updatePackFile))
                    {
                        dccpCtrlr.DownloadFilethruThread(consett, updatePackFile, "/home/lite/out/update", ButtonID.VELDARIO_DOWNLOAD);
                        // Sends UpdateVersion.txt as well when a package version was chosen.
                        // Errors from that step are reported there and do not stop this download.
                        createUpdateVersionFile(updatePackFile, consett, this.dccpCtrlr);
                    }

                    // settings.xml is read from the device, merged with the ticked settings and
                    // written back. Settings the dialog does not change are kept. Dial-in, TLS and
                    // RALBETO are not part of this file.
                    if (chkBxDialupSett.Checked || chkVpnSettings.Checked || chkSNMPSettings.Checked || chkNATSettngs.Checked || chkWebHMISettings.Checked)
                    {
                        // GetTempFileName creates an empty file with a unique name. The upload
                        // below writes the device's settings.xml into it.
                        string tempFile = Path.GetTempFileName();

                        try
                        {
                            dccpCtrlr.UploadFilethruThread(consett, "/home/lite/out/settings.xml", tempFile);
                        }
                        catch (Exception ex)
                        {
                            // If the device has no settings.xml, the connection is reopened and,
                            // on secure links with authentication, logged in again. The merge then
                            // goes on with the temp file as it is. Any other upload error is
                            // rethrown to the outer catch.
                            if (ex.Message == "Cannot find the file")
                            {
                                 dccpCtrlr.DisConnect(consett);
                                 dccpCtrlr.Connect(consett);

                                if (consett.IsSecureCommn && consett.ChkAuthentication)
                                {
                                    // Credentials come from fclsAuthenticate's static user name
                                    // and password, encoded as ASCII bytes.
                                    Authentication authObject = new Authentication(0,
                                                                              Encoding.ASCII.GetBytes(fclsAuthenticate.userNAme),
                                                                              Encoding.ASCII.GetBytes(fclsAuthenticate.password),
                                                                              0, 0);
                                    dccpCtrlr.CheckForAuthentication(consett, authObject, true);
                                }
                            }
                            else
                            {
                                throw ex;
                            }
                        }

                        // Device info is written before the ticked groups, and the merged file is
                        // sent back to the same device path it was read from.
                        SettingsDBMgmt.AddDeviceInfo(tempFile, deviceConv);
                        if (chkBxDialupSett.Checked)
                            SettingsDBMgmt.UpdateDialupSettings(tempFile, dialUpSettings);
                        if (chkVpnSettings.Checked)
                            SettingsDBMgmt.UpdateVPNSettings(tempFile, vpnServerOrClient);
                        if (chkSNMPSettings.Checked)
                            SettingsDBMgmt.UpdateSNMPSettings(tempFile, snmpSettings);
                        if (chkNATSettngs.Checked)
                            SettingsDBMgmt.UpdateFireWallSettings(tempFile, NATSettings);
                        if (chkWebHMISettings.Checked)
                            SettingsDBMgmt.UpdateWebHMISettings(tempFile, webserverSettings);
                        dccpCtrlr.DownloadFilethruThread(consett, tempFile, "/home/lite/out/settings.xml", ButtonID.VELDARIO_DOWNLOAD);
                    }

                    if (dialUpSettings != null)
                    {
                        // Dial-up files keep their own names and go into /etc/ppp on the device.
                        List<string> tempFiles = configCtrl.GetDialupFiles(id, dialUpSettings.Elementkey);
                        foreach (string file in tempFiles)
                        {
                            string destFile = "/etc/ppp/" + Path.GetFileName(file);
                            dccpCtrlr.DownloadFilethruThread(consett, file, destFile, ButtonID.VELDARIO_DOWNLOAD);
                        }
                    }

                    if (dialinSettings != null)
                    {
                        // Dial-in files come in two groups. The "mgetty+sendfax" group goes to
                        // /etc/mgetty+sendfax and the "ppp" group to /etc/ppp.
                        List<string> tempFiles = configCtrl.GetDialinFiles(id, dialinSettings.Elementkey, "mgetty+sendfax");
                        foreach (string file in tempFiles)
                        {
                            string destFile = "/etc/mgetty+sendfax/" + Path.GetFileName(file);
                            dccpCtrlr.DownloadFilethruThread(consett, file, destFile, ButtonID.VELDARIO_DOWNLOAD);
                        }
                        tempFiles = configCtrl.GetDialinFiles(id, dialinSettings.Elementkey, "ppp");
                        foreach (string file in tempFiles)
                        {
                            string destFile = "/etc/ppp/" + Path.GetFileName(file);
                            dccpCtrlr.DownloadFilethruThread(consett, file, destFile, ButtonID.VELDARIO_DOWNLOAD);
                        }
                    }

                    // From the shared VPN folder, dh1024.pem is sent only for a VPN server
                    // element, while ca.crt is sent for server and client alike. Every file in the
                    // device's own VPN folder is then sent as well.
                    if (vpnServerOrClient != null)
                    {
                        string vpnFolderPath = VPNSettingsDBMgmt.DIR_NeteorkDesign_VPNs();
                        if (!string.IsNullOrEmpty(vpnFolderPath) && Directory.Exists(vpnFolderPath))
                        {
                            foreach (string file in Directory.GetFiles(vpnFolderPath))
                            {
                                string vpnFileName = Path.GetFileName(file);
                                if (vpnFileName == "dh1024.pem" && vpnServerOrClient.ElementType == ElementType.VPNServer)
                                {
                                    dccpCtrlr.DownloadFilethruThread(consett, file, "/etc/openvpn/" + vpnFileName, ButtonID.VELDARIO_DOWNLOAD);
                                }
                                else if (vpnFileName == "ca.crt")
                                {
                                    dccpCtrlr.DownloadFilethruThread(consett, file, "/etc/openvpn/" + vpnFileName, ButtonID.VELDARIO_DOWNLOAD);
                                }
                            }
                        }
                        // Anything that is not a VPNServer is cast to VPNClient. A server with
                        // VPNNumber 2 reads its files from DIR_Device_VPN(id, 2).
                        int vpnNumber = 1;
                        if (vpnServerOrClient is VPNServer)
                            vpnNumber = ((VPNServer)vpnServerOrClient).VPNNumber;
                        else
                            vpnNumber = ((VPNClient)vpnServerOrClient).VPNNumber;
                        string deviceVpnFolderPath = VPNSettingsDBMgmt.DIR_Device_VPN(id, vpnNumber);
                        if (!string.IsNullOrEmpty(deviceVpnFolderPath) && Directory.Exists(deviceVpnFolderPath))
                        {
                            foreach (string file in Directory.GetFiles(deviceVpnFolderPath))
                            {
                                string destFile = "/etc/openvpn/" + Path.GetFileName(file);
                                dccpCtrlr.DownloadFilethruThread(consett, file, destFile, ButtonID.VELDARIO_DOWNLOAD);
                            }
                        }
                    }

                    if (snmpSettings != null)
                    {
                        // SNMP files keep their names and go into /etc/snmp.
                        List<string> tempFiles = configCtrl.GetSNMPFiles(id, snmpSettings.Elementkey);
                        foreach (string file in tempFiles)
                        {
                            string destFile = "/etc/snmp/" + Path.GetFileName(file);
                            dccpCtrlr.DownloadFilethruThread(consett, file, destFile, ButtonID.VELDARIO_DOWNLOAD);
                        }
                    }

                    if (chkTLSCredentials.Checked)
                    {
                        string deviceName = configCtrl.GetSelectedDeviceName(id);
                        // The folder is the TLS certificate directory plus the device name plus
                        // "Sync". The device's TLS folder is cleared only when this local folder
                        // holds at least one file.
                        string tlsFolderPath = Certificate.DIR_TLS_Cert(id) + deviceName + "\\Sync\\";
                        if (!string.IsNullOrEmpty(tlsFolderPath) && Directory.Exists(tlsFolderPath))
                        {
                            if (Directory.GetFiles(tlsFolderPath).Length > 0)
                            {
                                dccpCtrlr.clearTLSFolder(consett, ButtonID.VELDARIO_CLEAR_FOLDERS);
                                foreach (string file in Directory.GetFiles(tlsFolderPath))
                                {
                                    string tlsFileName = Path.GetFileName(file);
                                    // Names containing index.txt, serial or ca.key are held back.
                                    // With files ca.crt, ca.key and serial.old, only ca.crt is
                                    // sent.
                                    if (!tlsFileName.Contains("index.txt") && !tlsFileName.Contains("serial") && !tlsFileName.Contains("ca.key"))
                                    {
                                        string destFile = "/home/lite/out/tls/" + tlsFileName;
                                        dccpCtrlr.DownloadFilethruThread(consett, file, destFile, ButtonID.VELDARIO_DOWNLOAD);
                                    }
                                }
                            }
                        }
                    }

                    // The folder path is joined to the file name by plain concatenation, with no
                    // separator added.
                    if (chkRALBETOSettings.Checked)
                    {
                        string RALBETOFolderPath = RALBETOSettingsManagement.DIR_RALBETO_Settings(id);
                        if (!string.IsNullOrEmpty(RALBETOFolderPath) && Directory.Exists(RALBETOFolderPath))
                        {
                            // ralbeto.conf is sent only if the RALBETO folder exists. The file itself is
                            // not checked before upload.
                            dccpCtrlr.DownloadFilethruThread(consett, RALBETOFolderPath + "ralbeto.conf", "/home/lite/out/ralbeto.conf", ButtonID.VELDARIO_DOWNLOAD);
                        }
                    }

                    if (chkNATSettngs.Checked)
                    {
                        string folderPath = FireWallSettDBMgmnt.DIR_Device_FirewallSettings(id);
                        if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
                        {
                            // Only the first entry GetFiles returns is sent, keeping its own name,
                            // to /home/lite/out.
                            if (Directory.GetFiles(folderPath).Length > 0)
                            {
                                string fileFullName = Directory.GetFiles(folderPath)[0];
                                string firewallFileName = Path.GetFileName(fileFullName);
                                string destFile = "/home/lite/out/" + firewallFileName;
                                dccpCtrlr.DownloadFilethruThread(consett, fileFullName, destFile, ButtonID.VELDARIO_DOWNLOAD);
                            }
                        }
                    }

                    // A failure to clear the HMI folder is recorded but the files are still sent.
                    // No exception follows, so the status keeps the ready text from the connect
                    // step, and the recorded message stops the finally from marking it completed.
                    if (webserverSettings != null)
                    {
                        try
                        {
                            dccpCtrlr.clearHMIFolder(consett, ButtonID.VELDARIO_CLEAR_HMI_FILES);
                        }
                        catch (Exception ex)
                        {
                            if (string.IsNullOrEmpty(currentdeviceMessage))
                                currentdeviceMessage = ex.Message;
                        }
                        foreach (string file in hmiFileList)
                        {
                            string destFile = "/var/www/hmi/" + Path.GetFileName(file);
                            dccpCtrlr.DownloadFilethruThread(consett, file, destFile, ButtonID.VELDARIO_DOWNLOAD);
                        }
                    }

                    // Only four items are named in the log line. With dial-up and VPN ticked but
                    // no config file, the text is ",Dial up,VPN Settings".
                    string appliedSettings = string.Empty;
                    if (chkBxConfigFile.Checked)
                    {
                        appliedSettings += "Configuration file";
                    }
                    if (chkBxDialupSett.Checked)
                    {
                        appliedSettings += ",Dial up";
                    }
                    if (chkSNMPSettings.Checked)
                    {
                        appliedSettings += ",SNMP Settings";
                    }
                    if (chkVpnSettings.Checked)
                    {
                        appliedSettings += ",VPN Settings";
                    }

                    // The success line names the grid device and the selected device with its
                    // address from the connection settings.
                    dccpCtrlr.loggingFirmware(Resource.successfullydownloaded + " " + appliedSettings + "-" +this.dgvDownload.Rows[currenRowCount].Cells[1].Value.ToString() + " " +Resource.to + " " + consett.SelectedDev + ":" + consett.IPAddress);
                }

                if (ifDisconnect)
                {
                    dccpCtrlr.DisConnect(consett);
                }
                dccpCtrlr.DisConnect(consett);
            }
            catch (System.Exception exc)
            {
                // On secure links with authentication, every failure shows the not-supported
                // notice on yellow. Otherwise the row shows the recorded message, or the failed
                // text when none was recorded, on red.
                if (consett.IsSecureCommn && consett.ChkAuthentication)
                {
                    this.dgvDownload.Rows[currenRowCount].Cells[3].Value = Resource.operationnotsupportedincipenableddeviceperformtheoperationindividually;
                    this.dgvDownload.Rows[currenRowCount].Cells[3].Style.BackColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    if (currentdeviceMessage != string.Empty)
                        this.dgvDownload.Rows[currenRowCount].Cells[3].Value = currentdeviceMessage;
                    else
                        this.dgvDownload.Rows[currenRowCount].Cells[3].Value = Resource.failed;

                    this.dgvDownload.Rows[currenRowCount].Cells[3].Style.BackColor = System.Drawing.Color.Red;
                }
                dccpCtrlr.DisConnect(consett);
                dccpCtrlr.loggingFirmware(Resource.failedtodownload + " " + this.dgvDownload.Rows[currenRowCount].Cells[1].Value.ToString() + " " + Resource.to + " " + consett.SelectedDev + ":" + consett.IPAddress);
            }
            finally
            {
                // This also runs after the catch. The row becomes completed on green only if its
                // status has neither the failed nor the operation-not-supported text and no
                // message was recorded. The secure-case notice is excluded only if it contains the
                // operation-not-supported text.
                if (!this.dgvDownload.Rows[currenRowCount].Cells[3].Value.ToString().Contains(Resource.failed) && !this.dgvDownload.Rows[currenRowCount].Cells[3].Value.ToString().Contains(Resource.operationnotsupported) && string.IsNullOrEmpty(currentdeviceMessage))
                {
                    this.dgvDownload.Rows[currenRowCount].Cells[3].Value = Resource.completed;
                    this.dgvDownload.Rows[currenRowCount].Cells[3].Style.BackColor = System.Drawing.Color.Green;
                    ifdownloaded = true;
                }
            }

        }

        /// <summary>
        /// Sets the dialog result to Cancel, which closes the form. If something completed, the
        /// config box is ticked and devices were listed, it asks whether to apply the
        /// configuration. A yes can first run the database-delete restart, then runs the apply
        /// restart for the listed devices and empties the list.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            if (ifdownloaded)
            {
                if (downloadSuccessDeviceList.Count != 0 && this.chkBxConfigFile.Checked)
                {
                    if (MessageBox.Show(Resource.successfullydownloadedconfiguration + "\n" + Resource.doyouwanttoapplytheconfigurationnow, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        fclsRestart restratForm = null;
                        if (MessageBox.Show(Resource.doyouwanttodeletethedatabase, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            restratForm = new fclsRestart(ButtonID.VELDARIO_DB_DELETE, downloadSuccessDeviceList);
                            restratForm.ShowDialog();
                        }
                        restratForm = new fclsRestart(ButtonID.VELDARIO_APPLY_CONFIG, downloadSuccessDeviceList);
                        restratForm.ShowDialog();
                        downloadSuccessDeviceList.Clear();
                    }
                    else
                    {
                        MessageBox.Show(Resource.applyconfigurationisrequiredtoapplytheconfigurationchanges, this.Text, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void cmbBxIp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbBxIp.SelectedItem.ToString() == Resource.uselanip)
            {
                Dictionary<string, string> DevicesAndIps = configCtrl.GetAllDevicesAndLanVPNIPs(Resource.uselanip);
                foreach (object tmprw in (IEnumerable)this.dgvDownload.Rows)
                {
                    DataGridViewRow row = (DataGridViewRow)tmprw;
                    string deviceName = (string)row.Cells[1].Value;
                    if (DevicesAndIps.ContainsKey(deviceName))
                    {
                        row.Cells[2].Value = DevicesAndIps[deviceName];
                    }
                }
            }
            else if (cmbBxIp.SelectedItem.ToString() == Resource.usevpnip)
            {
                Dictionary<string, string> DevicesAndIps = configCtrl.GetAllDevicesAndLanVPNIPs(Resource.usevpnip);
                foreach (object tmprw in (IEnumerable)this.dgvDownload.Rows)
                {
                    DataGridViewRow row = (DataGridViewRow)tmprw;
                    string deviceName = (string)row.Cells[1].Value;
                    if (DevicesAndIps.ContainsKey(deviceName))
                    {
                        row.Cells[2].Value = DevicesAndIps[deviceName];
                    }
                }
            }

        }

        /// <summary>
        /// A picked file replaces the sentinel, so validateForm then checks that it exists.
        /// download still uses the device's own config file for every device with an ID.
        /// </summary>
        private void buttonBrowseConfigFile_Click(object sender, EventArgs e)
        {
            try
            {

                OpenFileDialog fDialog = new OpenFileDialog();
                fDialog.Filter = "Xml files (*.xml*)|*.xml||";
                fDialog.Title = Resource.selectthedeviceconfigfile;
                DialogResult rslt = fDialog.ShowDialog();
                if (rslt == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtBxConfigFile.Text = fDialog.FileName;

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
            }
        }
        private void btnBrowseUpdatePack_Click(object sender, EventArgs e)
        {
            try
            {

                OpenFileDialog fDialog = new OpenFileDialog();
                // The default name and filter offer only files starting with "update", matching
                // the name check in the validation.
                fDialog.FileName = "update";
                fDialog.Filter = "Update package|update*.*";
                fDialog.Title = Resource.selecttheupdatepackage;
                DialogResult rslt = fDialog.ShowDialog();
                if (rslt == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtUpdatePack.Text = fDialog.FileName;
                    // ValidateUpdatePkgFile checks only when the update box is ticked. If it
                    // passes and the second marker appears nowhere in the file, the package
                    // chooser opens with this form as its owner.
                    if(ValidateUpdatePkgFile())
                    {
                        if (!File.ReadAllText(fDialog.FileName).Contains("#5c5d666879045321"))
                        {
                            fclsUpdatePackageChooser updPkgForm = new fclsUpdatePackageChooser(this);
                            updPkgForm.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK ,MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Same checks as the update part of validateForm. When the
        /// update option is not ticked it returns true without checking anything.
        /// </summary>
        private bool ValidateUpdatePkgFile()
        {
            if (chkUpdatePack.Checked)
            {
                if (String.IsNullOrEmpty(this.txtUpdatePack.Text))
                {
                    MessageBox.Show(Resource.pleaseselecttheupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (!File.Exists(this.txtUpdatePack.Text))
                {
                    MessageBox.Show(Resource.thespecifiedfile + "'" + this.txtUpdatePack.Text + "'" + Resource.isnotfound, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (!Path.GetFileName(this.txtUpdatePack.Text).StartsWith("update"))
                {
                    MessageBox.Show(Resource.pleaseselectanupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                string[] fileText = File.ReadAllLines(this.txtUpdatePack.Text);

                if (fileText.Length < 1 || (fileText[0] != "#4b4c4b5550445631" && fileText[0] != "#5c5d666879045321"))
                {
                    MessageBox.Show(Resource.pleaseselectavalidupdatepackage, Resource.updatepackage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            return true;
        }

        private void createUpdateVersionFile(string UpdatePackagePath, ConnectionSettings consett, DCCPCommnController dccpctrlr)
        {
            try
            {
                // Nothing is sent unless a package version was chosen in updatePkgInfo.
                if (updatePkgInfo.isUpdatePkgChoosen)
                {
                    FileStream UpdateVersionText = null;
                    // The file is created and closed, then WriteAllText replaces its content with
                    // the chosen version text before it is sent to
                    // /home/lite/out/UpdateVersion.txt.
                    string UpdateVersionFilePath = Path.GetTempPath() + "UpdateVersion.txt";
                    UpdateVersionText = System.IO.File.Create(UpdateVersionFilePath);
                    UpdateVersionText.Close();
                    System.IO.File.WriteAllText(UpdateVersionFilePath, updatePkgInfo.updateVersionText);
                    dccpctrlr.DownloadFile(consett, UpdateVersionFilePath, "/home/lite/out/UpdateVersion.txt", ButtonID.VELDARIO_DOWNLOAD);
                }
            }
            catch (Exception exc)
            {
                // Errors are shown in a message box and not rethrown, so the calling download goes
                // on and its row can still end as completed.
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }



    }
}
