/*
 * Copies a station's SEL data file from a converter device to the station's local file directory
 * over a DCCP connection. The constructor fills the form from the station's data-file parameter
 * and its parent converter. The Retrieve handler then validates the fields, connects, optionally
 * authenticates, checks the device, uploads the file, disconnects and sets DialogResult to OK. The
 * caller reads RetreivedFile afterwards, and it stays empty unless every step up to the disconnect
 * succeeded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using log4net;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.Communication.DCCP;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration {
    /// <summary>
    /// Form to retrieve the SEL data file from the device.
    /// </summary>
    public class fclsRetrieveSELDatafile : Form {
       #region "Constants"
        /// <summary>
        /// The extension is added to both the remote source path and the local destination name, so
        /// any extension the user types in the file name box is replaced by it.
        /// </summary>
        private const string DATAFILEEXTN = ".txt";
        #endregion
        #region LOCAL VARIABLES
        private SELMasterStation station;
        private ProtocolConfigCtrlr protocolConfigCtrl;
        private string retreivedFile;
        #endregion
        #region CONTROLS
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.Label lblDeviceModel;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Button btnRetrieve;
        private System.Windows.Forms.Button btnCancel;
        private IPAddressControlLib.IPAddressControl ipAddr;
        private System.Windows.Forms.TextBox txtBxFileName;
        private System.Windows.Forms.ComboBox cmbBxDevModels;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Holds the full local path of the uploaded file, and is empty until a retrieve completes,
        /// so callers should check DialogResult or test for empty before using it.
        /// </summary>
        public string RetreivedFile {
            get { return retreivedFile; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public fclsRetrieveSELDatafile(ProtocolConfigCtrlr protocolConfigCtrl, SELMasterStation station) {
            InitializeComponent();
            this.protocolConfigCtrl = protocolConfigCtrl;
            this.station = station;
            retreivedFile = string.Empty; //as nothing is retreived (opened from dcm)
            InitControls();
        }

        /// <summary>
        /// To populate the control values.
        /// </summary>
        private void InitControls() {
            // The casts and member accesses assume the station has a P_DATAFILE parameter and a
            // Converter ancestor; without them these lines throw during construction.
            Parameter param = (Parameter)station.Parameters[SELMasterStation.P_DATAFILE];
            txtBxFileName.Text = param.XmlInnerText;
            EasyConnectObjects.Converters.Converter parentConv = (EasyConnectObjects.Converters.Converter)station.GetParent(ElementType.Converter);
            ipAddr.Text = parentConv.GetLANIP();
            //Fill all the converter models in the drop down
            cmbBxDevModels.Items.Clear();
            // Every ConverterList name except NULL is listed under its latest display name, and
            // the same mapping is applied to the parent's type on the next lines so the
            // preselected text matches a list entry.
            string[] listDevices = Enum.GetNames(typeof(ConverterList));
            foreach (string convModel in listDevices) {
                if (convModel != Convert.ToString(ConverterList.NULL)) {
                    cmbBxDevModels.Items.Add(modelVariantMap.getLatestConvName(convModel));
                }
            }
            // An empty stored file name is replaced below by the bare name of the remote file; for
            // station 3 that is selDatFile_3.txt.
            cmbBxDevModels.Text = modelVariantMap.getLatestConvName(Convert.ToString(parentConv.converterType));

            //default file name always
            if (string.IsNullOrEmpty(txtBxFileName.Text))
                txtBxFileName.Text = Path.GetFileName("/home/lite/out/selDatFile_" + station.StationNo + DATAFILEEXTN);
        }

        /// <summary>
        /// To validate all the controls before importing.
        /// </summary>
        /// <returns>True if no errors</returns>
        private bool ValidateControls() {
            // Checks run in order and stop at the first failure, so the user sees at most one
            // warning, for the IP address before the file name.
            if (GeneralValidation.isIPAddressZero(ipAddr.Text)) {
                MessageBox.Show(Resource.enteravalidipaddress, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            } else if (string.IsNullOrEmpty(txtBxFileName.Text)) {
                MessageBox.Show(Resource.enteravalidfilename, Resource.filename, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cancel button click.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Retrieve button click.
        /// </summary>
        private void btnRetrieve_Click(object sender, EventArgs e) {
            Socket soc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            try {
                // Returning here still runs the CloseProgressBarForm after the try, even though no
                // progress form has been shown yet.
                if (!this.ValidateControls())
                {
                    return;
                }
                // The list shows the display names of updatedConvList, mapped back through it; a
                // name not in it throws, and the outer catch shows that error as a message.
                ConverterList cnvType = ApplicationData.updatedConvList[cmbBxDevModels.Text];
                // The outer catch reports any exception from building the settings, connecting,
                // authenticating or uploading as a warning message.
                ConnectionSettings connSettings = new ConnectionSettings(ipAddr.Text, true, true, true,
                                                                cnvType);
                DCCPCommnController client = new DCCPCommnController();
                try {
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress(Resource.connectingto + connSettings.IPAddress, 20);
                    // This flag becomes false when the authentication dialog is not confirmed;
                    // then nothing is uploaded, DialogResult is left unchanged and the form stays
                    // open.
                    bool okToRead = true;
                    client.Connect(connSettings);
                    if (connSettings.IsSecureCommn && connSettings.ChkAuthentication) {
                        fclsAuthenticate fAuth = new fclsAuthenticate(connSettings);
                        if (fAuth.ShowDialog() != DialogResult.OK)
                            okToRead = false;
                    }
                    if (okToRead) {
                        fclsPrgBar.UpdateProgress(Resource.checkingthedevicemodel, 30);
                        // An exception from this check stops the handler before the upload starts.
                        client.GetDeviceData(connSettings);//only for device check
                        // The remote path depends only on the station number, and only the local
                        // name follows the text box. Example: station 3, typed name "plant.dat",
                        // FileDir C:\d gives source /home/lite/out/selDatFile_3.txt and
                        // destination C:\d\plant.txt.
                        string source = "/home/lite/out/selDatFile_" + station.StationNo + DATAFILEEXTN;
                        string destination = station.FileDir + @"\" + Path.GetFileNameWithoutExtension(txtBxFileName.Text) + DATAFILEEXTN;
                        fclsPrgBar.UpdateProgress(Resource.uploadingseldatafile, 30);
                        client.UploadFile(connSettings, source, destination);
                        client.DisConnect(connSettings);
                        // The path is recorded only after the upload and disconnect return, and
                        // setting DialogResult on the modal form closes it.
                        retreivedFile = destination;
                        this.DialogResult = DialogResult.OK;
                    }
                } catch (Exception ex) {
                        // Disconnects and rethrows so the outer catch closes the progress form and
                        // shows the message.
                        client.DisConnect(connSettings);
                    throw ex;
                }
            } catch (Exception ex) {
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Reached after success, after an unconfirmed authentication and after the outer
            // catch.
            fclsPrgBar.CloseProgressBarForm();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout and texts come from the form's resources through ApplyResources, and only the two
        /// buttons are given Click handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsRetrieveSELDatafile));
            this.lblIP = new System.Windows.Forms.Label();
            this.lblDeviceModel = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.btnRetrieve = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ipAddr = new IPAddressControlLib.IPAddressControl();
            this.txtBxFileName = new System.Windows.Forms.TextBox();
            this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblIP
            // 
            resources.ApplyResources(this.lblIP, "lblIP");
            this.lblIP.Name = "lblIP";
            // 
            // lblDeviceModel
            // 
            resources.ApplyResources(this.lblDeviceModel, "lblDeviceModel");
            this.lblDeviceModel.Name = "lblDeviceModel";
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.Name = "lblFileName";
            // 
            // btnRetrieve
            // 
            resources.ApplyResources(this.btnRetrieve, "btnRetrieve");
            this.btnRetrieve.Name = "btnRetrieve";
            this.btnRetrieve.UseVisualStyleBackColor = true;
            this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ipAddr
            // 
            this.ipAddr.AutoHeight = true;
            this.ipAddr.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipAddr, "ipAddr");
            this.ipAddr.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddr.Name = "ipAddr";
            this.ipAddr.ReadOnly = false;
            // 
            // txtBxFileName
            // 
            resources.ApplyResources(this.txtBxFileName, "txtBxFileName");
            this.txtBxFileName.Name = "txtBxFileName";
            // 
            // cmbBxDevModels
            // 
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.FormattingEnabled = true;
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            // 
            // fclsRetrieveSELDatafile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.cmbBxDevModels);
            this.Controls.Add(this.txtBxFileName);
            this.Controls.Add(this.ipAddr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRetrieve);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblDeviceModel);
            this.Controls.Add(this.lblIP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsRetrieveSELDatafile";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
