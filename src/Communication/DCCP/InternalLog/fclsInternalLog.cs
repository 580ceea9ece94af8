/*
 * Collects a device IP address and a local folder, connects to the device, and copies up to three
 * fixed log files from the device's internal log directory into that folder. The constructor
 * stores the element key and fills the connection-type list after the designer controls exist. The
 * Get Log handler validates the input, connects, asks for credentials when the settings require
 * it, reads the log directory path from the device, and then tries each file on its own. It
 * reports which files were saved and which were missing. The Cancel handler uses the stored
 * element key to find the form it closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EasyConnect.Communication.DCCP;
using EasyConnect.GlobalData;
using IPAddressControlLib;
using EasyConnect.GeneralForms;
using System.IO;

namespace EasyConnect.Communication.DCCP.InternalLog
{
    public partial class fclsInternalLog : Form
    {
        private const string DIAGLOG = "Diagnostic Log";
        private const string INTERNAL_LOG = "Internal Log";

        #region ..variables..

        /// <summary>
        /// Set once by the constructor and read only by the Cancel handler, which uses it to look
        /// up the form instance to close.
        /// </summary>
        string elementKey = "";

        #endregion
        #region ... designer code

        private System.ComponentModel.IContainer components = null;
        private GroupBox grpBox;
        private Label lblIP;
        private IPAddressControl ipConnect;
        private ComboBox cmbBxIp;
        private Label lblSaveto;
        private Button btnGetLog;
        private TextBox txtBxFile;
        private Button btnBrowse;
        private Button btnCancel;

        #endregion

        public fclsInternalLog(string eleKey)
        {
            // Must run before initControls, because cmbBxIp only exists after the designer code
            // has created it.
            InitializeComponent();

            elementKey = eleKey;
            initControls();
        }

        #region ... methods ...

        /// <summary>
        /// Initialize the form controls
        /// </summary>
        private void initControls()
        {
            // Clearing first means a repeated call does not add the two entries twice. The combo
            // is a DropDownList, so its text is always one of these items, and the first item
            // becomes the default when nothing is selected yet.
            cmbBxIp.Items.Clear();
            cmbBxIp.Items.Add(Resource.uselanip);
            cmbBxIp.Items.Add(Resource.usevpnip);
            if (string.IsNullOrEmpty(cmbBxIp.Text)) cmbBxIp.Text = Convert.ToString(cmbBxIp.Items[0]);
        }

        /// <summary>
        /// Checks whether the ip address and the target folder are valid
        /// </summary>
        /// <returns></returns>
        private bool validateForm()
        {
            // The checks run in order and stop at the first failure, showing one message box. An
            // all-zero address and a malformed address get the same message.
            if (GeneralValidation.isIPAddressZero(ipConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (!GeneralValidation.isValidIPAddress(ipConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (string.IsNullOrEmpty(txtBxFile.Text))
            {
                MessageBox.Show(Resource.enterthenameofthefiletosavethelog, Resource.file, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (!Path.IsPathRooted(txtBxFile.Text.Trim()) || string.IsNullOrEmpty(Path.GetDirectoryName(txtBxFile.Text.Trim())))
            {
                // Reached when the path is not rooted or is a bare root. For example, "Logs" fails
                // IsPathRooted, "C:\" gives a null directory name, and "C:\Logs" passes because
                // its directory name is "C:\".
                MessageBox.Show(Resource.pleaseselectavalidfolderpath, Resource.file, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        #endregion
        #region ... Events ...

        /// <summary>
        /// Try to connect to the device and get the internal log files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetLog_Click(object sender, EventArgs e)
        {
            // The settings are built from the typed address before validation, but nothing touches
            // the device until Connect runs after validateForm succeeds.
            ConnectionSettings connSettings = new ConnectionSettings(ipConnect.Text, true, false, true, ConverterList.NULL);

            // Treated as a folder: each saved file is written to this path plus a backslash and
            // the log's fixed name.
            string tmpDirPath = txtBxFile.Text.Trim();
            string fullPath = Path.GetTempPath();
            fullPath += "Config.xml";
            string logPath = string.Empty;
            string logFileName = string.Empty;
            string tmp = string.Empty;
            DCCPCommnController dccpComm = new DCCPCommnController();

            // Stays true when no login is required. Only a non-OK result from the authentication
            // dialog clears it, which skips the download and goes straight to the cleanup at the
            // end.
            bool isAuthenticated = true;

            try
            {
                if (validateForm())
                {
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress(Resource.connectingto + " " + connSettings.IPAddress, 10);
                    dccpComm.Connect(connSettings);

                    if (connSettings.IsSecureCommn && connSettings.ChkAuthentication)
                    {
                        fclsAuthenticate authenticateForm = new fclsAuthenticate(connSettings);
                        if (authenticateForm.ShowDialog() != DialogResult.OK) isAuthenticated = false;
                    }
                    if (isAuthenticated)
                    {
                        dccpComm.GetDeviceData(connSettings);
                        // A null or empty path leads to the exception at the else branch, so no
                        // uploads are attempted.
                        logPath = dccpComm.getInternalLogPath(connSettings);

                        if (!string.IsNullOrEmpty(logPath))
                        {
                            // Device paths use a forward slash, so a directory "X" gives
                            // "X/FirmwareLog.txt", while the local target uses a backslash.
                            logPath += "/";
                            try
                            {
                                // Each upload has its own try so that one missing file does not
                                // stop the others. A failure stores a message in tmp and leaves
                                // logFileName unchanged.
                                dccpComm.UploadInternalLogFile(connSettings, logPath + "FirmwareLog.txt", tmpDirPath + "\\FirmwareLog.txt");
                                logFileName = "FirmwareLog.txt";
                            }
                            catch (Exception ex)
                            {
                                tmp = Resource.internallogfilecannotbefoundinthedevice;
                            }

                            try
                            {
                                dccpComm.UploadInternalLogFile(connSettings, logPath + "SYNCLog.txt", tmpDirPath + "\\SYNCLog.txt");
                                // logFileName collects the names that were saved. If FirmwareLog
                                // fails and the other two succeed, it ends as "SYNCLog.txt ,
                                // PDCErrorLog.txt".
                                if (logFileName != string.Empty)
                                {
                                    logFileName += " , SYNCLog.txt";
                                }
                                else
                                {
                                    logFileName = "SYNCLog.txt";
                                }
                            }
                            catch (Exception ex)
                            {
                                tmp = Resource.diagnosticlogfilecannotbefoundinthedevice;
                            }

                            try
                            {
                                dccpComm.UploadInternalLogFile(connSettings, logPath + "PDCErrorLog.txt", tmpDirPath + "\\PDCErrorLog.txt");
                                if (logFileName != string.Empty)
                                {
                                    logFileName += " , PDCErrorLog.txt";
                                }
                                else
                                {
                                    logFileName = "PDCErrorLog.txt";
                                }
                            }
                            catch (Exception ex)
                            {
                                tmp = Resource.pdcerrorlogfilecannotbefoundinthedevice;
                            }
                        }
                        else
                        {
                            // Thrown inside the outer try, so it is handled by the catch below,
                            // which disconnects, closes the progress form and shows the message.
                            throw new Exception(Resource.theinternallogdirectorypathisnotsetintheselecteddevice);
                        }
                        dccpComm.DisConnect(connSettings);
                        // Still empty only when all three uploads failed.
                        if (logFileName == string.Empty)
                        {
                            MessageBox.Show(Resource.failedtoretrievetheinternallogfiles, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(Resource.successfullysavedthelogfile + " " + logFileName + "\n" + tmp, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        this.DialogResult = DialogResult.OK;
                        fclsPrgBar.CloseProgressBarForm();
                    }
                }
            }
            catch (Exception ex)
            {
                // Handles failures from Connect, GetDeviceData, getInternalLogPath and the
                // missing-directory exception; the per-file upload errors are handled earlier.
                dccpComm.DisConnect(connSettings);
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Runs after every path out of the try, including failed validation and declined
            // authentication. After the success path or the catch, DisConnect and
            // CloseProgressBarForm therefore run a second time.
            dccpComm.DisConnect(connSettings);
            fclsPrgBar.CloseProgressBarForm();
        }

        /// <summary>
        /// close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the instance that fclsGatewayLog.Instance returns for elementKey. Any
                // exception is shown in a message box instead of being passed on.
                Communication.DCCP.GatewayLog.fclsGatewayLog.Instance(elementKey).Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Get the path from the folderbrowser dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an OK result replaces the text box contents; cancelling the dialog keeps
                // whatever path was there.
                FolderBrowserDialog folderDlg = new FolderBrowserDialog();
                if (folderDlg.ShowDialog() == DialogResult.OK)
                {

                    txtBxFile.Text = folderDlg.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Dispose all the objects
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only during an explicit dispose, then
            // lets the base Form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
