/*
 * Shows the TLS settings of one protocol channel and station: a single cipher-suite row in
 * dgvCipherSuite and certificate file rows in dgvCertificates, which are backed by the shared
 * `certificate` object. Import, Generate and Export each open a modal dialog that receives that
 * object, and Import and Generate also receive the certificate grid. Whenever the form closes, the
 * chosen cipher suite is written back through the device controller. The static Instance method
 * keeps one form per parent object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.Configuration;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
namespace EasyConnect.UserInterface.Configuration.ParamAndTabForm
{
    public partial class fclsCertificates : Form
    {
        /// <summary>
        /// Maps a parameter key to its grid row; dgvAddCipher fills it with "CIPHERSUITE" at row 0.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The caller's "CIPHERSUITE" parameter; modifyParameter passes this original, not the grid
        /// copy, to the device controller.
        /// </summary>
        private Parameter cipherSuite;
        private string statnNo;
        private string channelNo;
        private string protocolName;
        private GenericObject parent;
        private DeviceController devCtlr;
        /// <summary>
        /// Built as "channel.station", e.g. channel "2" and station "5" give "2.5"; passed to the
        /// import and export dialogs.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Holds the grid copy of the cipher-suite parameter built by dgvAddCipher, keyed
        /// "CIPHERSUITE".
        /// </summary>
        private Hashtable parameters = new Hashtable();
        public static Dictionary<GenericObject, fclsCertificates> listInstances =
                    new Dictionary<GenericObject, fclsCertificates>();
        private Hashtable param;
        /// <summary>
        /// Set to the XML value of the cipher suite each time the form closes.
        /// </summary>
        public string xmlValue = string.Empty;
        private UpdateStatus mode;
        private string devID = null;
        /// <summary>
        /// Its Parameters supply the dgvCertificates rows and are shared with the import, generate
        /// and export dialogs.
        /// </summary>
        private Certificate certificate = new Certificate();
        private static fclsCertificates instance;
        /// <summary>
        /// Keeps one form per parent object and returns the cached form on later calls, ignoring
        /// the new arguments. A cached form that has been closed and disposed is replaced by a
        /// new one.
        /// </summary>
        public static fclsCertificates Instance(Hashtable param, string protocolName, string stationNo, string chnlNo, GenericObject Parent, DeviceController devctlr)
        {
            if (!listInstances.ContainsKey(Parent) || listInstances[Parent].IsDisposed)
            {
                instance = new fclsCertificates(param, protocolName, stationNo, chnlNo, Parent, devctlr);
                listInstances[Parent] = instance;
                return instance;
            }
            else
            {
                return listInstances[Parent];
            }

        }
        /// <summary>
        /// `param` must hold a Parameter under "CIPHERSUITE". dgvAddCipher has to run before the
        /// first DisplayParameters call, because it fills `parameters`.
        /// </summary>
        public fclsCertificates(Hashtable param, string protocolName, string stationNo, string chnlNo, GenericObject Parent, DeviceController devctlr)
        {
            InitializeComponent();
            parent = Parent;
            this.param = param;
            cipherSuite = (Parameter)param["CIPHERSUITE"];
            devID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.protocolName = protocolName;
            statnNo = stationNo;
            channelNo = chnlNo;
            devCtlr = devctlr;
            lblChnl.Text = protocolName + " " + chnlNo + " Node_" + stationNo;
            btnExport.Enabled = false;
            fileName = channelNo + "." + statnNo;
            dgvAddCipher(cipherSuite);
            dgvParamFns.DisplayParameters(dgvCipherSuite, parameters);
            dgvParamFns.DisplayParameters(dgvCertificates, certificate.Parameters);
            setDGVSize();
            CenterToScreen();
        }
        /// <summary>
        /// `fileNames` must have at least four entries, since indexes 0 to 3 are compared with
        /// "(Not Loaded)". This constructor neither sizes the grid columns nor centres the form.
        /// </summary>
        public fclsCertificates(Hashtable param, string ProtocolName, string chnNo, string StnNo,
                               string[] fileNames, GenericObject Parent, DeviceController devCntlr)
        {
            InitializeComponent();
            channelNo = chnNo;
            statnNo = StnNo;
            protocolName = ProtocolName;
            devCtlr = devCntlr;
            fileName = channelNo + "." + statnNo;
            parent = Parent;
            devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            btnExport.Enabled = false;
            List<Parameter> lstParam = new List<Parameter>();

            string dispName = devCtlr.ConverterObj.GetDisplayName();
            // The device display name must contain " :". Otherwise IndexOf returns -1 and
            // Substring throws. For example, "Gateway1 : X" becomes "Gateway1".
            dispName = dispName.Substring(0, dispName.IndexOf(" :"));
            string certificaPath = Certificate.DIR_TLS_Cert(devID);
            string externalFilesPath = certificaPath + dispName + "\\External\\";
            // Certificate.Reset runs only when at most one channel of the device has encryption
            // enabled and all four slots report "(Not Loaded)".
            if (devCtlr.getCountEncryptionEnabledChannels(devID) <= 1 && fileNames[0] == "(Not Loaded)" && fileNames[1] == "(Not Loaded)"
                && fileNames[2] == "(Not Loaded)" && fileNames[3] == "(Not Loaded)")
            {
                Certificate cert = new Certificate(devCtlr);
                cert.Reset(devID);
            }
            // Export starts enabled only when the device's External folder exists and holds at
            // least one file.
            if (Directory.Exists(externalFilesPath) && Directory.GetFiles(externalFilesPath).Length > 0)
            {
                btnExport.Enabled = true;
            }
            // Each name is matched by substring, so one name containing several markers fills
            // several rows. A later name with the same marker overwrites the earlier value, and
            // every match adds its parameter to lstParam again.
            for (int i = 0; i < fileNames.Length; i++)
            {
                {
                    if (fileNames[i].Contains("ca_"))
                    {
                        ((Parameter)certificate.Parameters["CA"]).CellValue = fileNames[i];
                        lstParam.Add((Parameter)certificate.Parameters["CA"]);
                    }
                    if (fileNames[i].Contains("pvtkey_"))
                    {
                        ((Parameter)certificate.Parameters["Privatekey"]).CellValue = fileNames[i];
                        lstParam.Add((Parameter)certificate.Parameters["Privatekey"]);
                    }
                    if (fileNames[i].Contains("certificate_"))
                    {
                        ((Parameter)certificate.Parameters["Certificate"]).CellValue = fileNames[i];
                        lstParam.Add((Parameter)certificate.Parameters["Certificate"]);
                    }
                    if (fileNames[i].Contains("dh1024_"))
                    {
                        ((Parameter)certificate.Parameters["DHParameters"]).CellValue = fileNames[i];
                        lstParam.Add((Parameter)certificate.Parameters["DHParameters"]);
                    }
                }
            }
            cipherSuite = (Parameter)param["CIPHERSUITE"];
            lblChnl.Text = protocolName + " " + channelNo + " Node_" + statnNo;
            dgvAddCipher(cipherSuite);
            dgvParamFns.DisplayParameters(dgvCipherSuite, parameters);
            dgvParamFns.DisplayParameters(dgvCertificates, certificate.Parameters);
            // The matched parameters go to ModifyDependencyParameters, and the grid is then shown
            // again so it reflects their changes.
            dgvParamFns.ModifyDependencyParameters(dgvCertificates, lstParam);
            dgvParamFns.DisplayParameters(dgvCertificates, certificate.Parameters);
        }
        /// <summary>
        /// Builds an enabled combo-box copy of the cipher parameter at row 0. Because
        /// Dictionary.Add and Hashtable.Add reject duplicate keys, a second call on the same form
        /// would throw.
        /// </summary>
        private void dgvAddCipher(Parameter cipher)
        {
            rowColIndexTable = new Dictionary<string, int>();
            Parameter param;
            int rowIndex = 0;
            rowColIndexTable.Add("CIPHERSUITE", rowIndex++);
            param = new Parameter();
            param.CellValue = cipher.CellValue;
            param.XmlInnerText = cipher.XmlInnerText;
            param.XmlIndex = cipher.XmlIndex;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList = cipher.DisplayList;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Cipher Suite";
            param.XmlInnerText = cipher.XmlInnerText;
            param.XmlAttributes.Add("Type", "CIPHERSUITE");
            param.XmlNodeName = cipher.XmlNodeName;
            param.RowColIndex = rowColIndexTable["CIPHERSUITE"];
            param.Key = "CIPHERSUITE";
            parameters.Add(param.Key, param);
        }
        private void setDGVSize()
        {
            int width = this.Width - 10;
            // The name column takes a quarter of the width plus 15, and the value column takes the
            // rest. For example, a form width of 410 gives 400, split into 115 and 285.
            int param_width = (width / 4) + 15;
            dgvCertificates.Columns["colParamName"].Width = param_width;
            dgvCertificates.Columns["colParamValue"].Width = width - param_width;
            dgvCipherSuite.Columns["colParamName"].Width = param_width;
            dgvCipherSuite.Columns["colParamValue"].Width = width - param_width;
            dgvCipherSuite.Columns["colParamName"].ReadOnly = true;
        }
        private void modifyParameter()
        {
            // Requires a current cell, whose row Tag holds the Parameter.
            Parameter param = (Parameter)dgvCipherSuite.Rows[dgvCipherSuite.CurrentCell.RowIndex].Tag;
            string value;
            // On the value column the edited formatted value is read, so a combo choice that has
            // not been committed still counts. On the name column the committed value of row 0,
            // column 1 is read instead.
            if (dgvCipherSuite.CurrentCell.OwningColumn.Name != "colParamName")
            {
                value = param.GetXmlValue(dgvCipherSuite.CurrentCell.EditedFormattedValue.ToString());
            }
            else
            {
                value = param.GetXmlValue(dgvCipherSuite.Rows[0].Cells[1].Value.ToString());
            }
            xmlValue = value;
            List<Parameter> lstParam = new List<Parameter>();

            // The list of affected parameters returned through `out` is not used here.
            devCtlr.ModifyParameter(parent.Elementkey, cipherSuite, value, out lstParam, UpdateType.MODIFY);

        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            // The grid is passed so the dialog can update the certificate rows itself, and the
            // dialog result is ignored.
            fclsImportCertificte import = new fclsImportCertificte(fileName, certificate, devID, devCtlr, parent, dgvCertificates);
            if (import.ShowDialog() == DialogResult.OK)
            {
            }

        }


        private void btnGenerate_Click(object sender, EventArgs e)
        {
            string dispName = devCtlr.ConverterObj.GetDisplayName();
            dispName = dispName.Substring(0, dispName.IndexOf(" :"));
            fclsGenerate generate = new fclsGenerate(channelNo, statnNo, protocolName,
                                                     dgvCertificates, certificate, dispName,
                                                    devCtlr, parent);
            // Export becomes available only after generation ends with OK.
            if (generate.ShowDialog() == DialogResult.OK)
            {
                btnExport.Enabled = true;
            }
            if (generate.DialogResult == DialogResult.Cancel)
            {

            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string dispName = devCtlr.ConverterObj.GetDisplayName();
            dispName = dispName.Substring(0, dispName.IndexOf(" :"));
            // The device ID is computed again from the parent's element key rather than taken from
            // devID.
            string tempID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            fclsExportCert exportCert = new fclsExportCert(protocolName, certificate, fileName, channelNo, statnNo, tempID, dispName);
            if (exportCert.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This runs on every close, whether from the Close button or the window frame, and writes
        /// the cipher suite each time. The close is never cancelled here.
        /// </summary>
        private void fclsCertificates_FormClosing(object sender, FormClosingEventArgs e)
        {
            modifyParameter();
        }


    }
}
