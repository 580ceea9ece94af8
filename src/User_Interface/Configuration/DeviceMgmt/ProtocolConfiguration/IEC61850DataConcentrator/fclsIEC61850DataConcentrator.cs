/*
 * Reads the IEDs of a chosen SCD file into IEDNode objects keyed by IED name, lists them in a grid
 * with a leading checkbox column, and on OK hands every IED, the chosen names, the server settings
 * and the file path to IEC61850DataConcentrator. LoadSCD fills iedDetails and then DisplayIEDs
 * rebuilds the grid. Each row's Tag holds the same IEDNode object that sits in iedDetails, so
 * validated cell edits go straight into those objects. The isFilling flag keeps CellValueChanged
 * from reacting to values the code writes itself. serverDetails is made once in the constructor
 * and is given to both the server dialog and the concentrator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator
{
    /// <summary>
    /// Sets up an IEC 61850 data concentrator for the selected device: the IEDs of an SCD file,
    /// each with its communication settings and its logical devices and nodes (the profile
    /// generator list), are chosen in a grid; the data concentrator's own server settings are
    /// edited in the server configuration form. OK builds the client channel, the server channel
    /// and the mapping through IEC61850DataConcentrator.
    /// </summary>
    public class fclsIEC61850DataConcentrator : Form
    {
        /// <summary>
        /// This is the name of the checkbox column. CellValueChanged ignores it, so ticking a row
        /// never changes an IED parameter.
        /// </summary>
        private const string colSelect = "colSelect";

        /// <summary>
        /// The map is keyed by IED name. If a name appears twice in the file, the later IED
        /// replaces the earlier one. For example, two IEDs named A get serial numbers 1 and 2, and
        /// only the one with 2 is kept.
        /// </summary>
        private Dictionary<string, GenericObject> iedDetails = new Dictionary<string, GenericObject>();
        private GenericObject serverDetails;

        private TextBox txtSCDFile;
        private Button btnBrowse;
        private Button btnLoad;
        private DataGridView dgvIEDs;
        private Button btnServer;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// True while the code itself fills or writes grid cells, so dgvIEDs_CellValueChanged
        /// returns at once.
        /// </summary>
        private bool isFilling;

        public fclsIEC61850DataConcentrator()
        {
            InitializeComponent();
            // This default is kept when there is no converter, its name is empty after filtering,
            // or the lookup throws.
            string serverName = "DataConcentrator";
            // Any exception from the selected-device lookup is swallowed, and the form still opens
            // with the default name.
            try
            {
                string devId = KeyGenerator.GetDeviceID(fclsConfigurator.Instance().getSelectedNodeName());
                EasyConnectObjects.Converters.Converter converter = ConfigurationController.Instance().GetConverterObj(devId);
                // An IED name holds letters, digits and '_' only (the server channel refuses others).
                string name = converter == null ? null : System.Text.RegularExpressions.Regex.Replace(converter.Name ?? string.Empty, "[^A-Za-z0-9_]", string.Empty);
                if (!string.IsNullOrEmpty(name))
                    serverName = name;
            }
            catch (Exception)
            {
            }
            // The server settings are created here only, so loading another SCD file never resets
            // them.
            serverDetails = new serverParamter(serverName);
        }

        /// <summary>
        /// The data concentrator's server settings.
        /// </summary>
        public GenericObject ServerDetails
        {
            get { return serverDetails; }
        }

        /// <summary>
        /// The IEDs read from the SCD file, by name.
        /// </summary>
        public Dictionary<string, GenericObject> IEDDetails
        {
            get { return iedDetails; }
        }

        /// <summary>
        /// Reads the IEDs of an SCD file: the logical devices and nodes of each, and the address
        /// settings that the file's communication section gives it.
        /// </summary>
        public void LoadSCD(string scdFile)
        {
            txtSCDFile.Text = scdFile;
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading never fetches DTDs or external entities named in the file.
            xmlDoc.XmlResolver = null;
            using (StreamReader reader = new StreamReader(scdFile, Encoding.UTF8))
            {
                xmlDoc.Load(reader);
            }
            // Every query below uses the prefix default, which this manager has to map to the
            // file's SCL namespace or no node will match.
            XmlNamespaceManager nsMgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);

            // Clearing first means a new load replaces all earlier IEDs; the grid is rebuilt, so
            // earlier ticks are lost too.
            iedDetails.Clear();
            int slNo = 1;
            foreach (XmlNode ied in xmlDoc.SelectNodes("//default:IED", nsMgr))
            {
                // An IED without a name attribute throws here, and btnLoad_Click shows that as a
                // message.
                string iedName = ied.Attributes["name"].Value;
                Dictionary<string, List<string>> lDevList = new Dictionary<string, List<string>>();
                foreach (XmlNode lDevice in ied.SelectNodes(".//default:LDevice", nsMgr))
                {
                    string ldInst = lDevice.Attributes["inst"].Value;
                    List<string> lnNames = new List<string>();
                    // An LN0 contributes its lnClass alone, for example "LLN0". An LN contributes
                    // prefix, lnClass and inst joined together: prefix "Q0", class "XCBR" and inst
                    // "1" give "Q0XCBR1". A missing attribute counts as empty.
                    foreach (XmlNode ln in lDevice.ChildNodes)
                    {
                        if (ln.NodeType != XmlNodeType.Element)
                            continue;
                        if (ln.LocalName == "LN0")
                            lnNames.Add(Attr(ln, "lnClass"));
                        else if (ln.LocalName == "LN")
                            lnNames.Add(Attr(ln, "prefix") + Attr(ln, "lnClass") + Attr(ln, "inst"));
                    }
                    // A repeated inst within one IED overwrites that logical device's node list.
                    lDevList[ldInst] = lnNames;
                }
                IEDNode iedNode = new IEDNode(lDevList);
                iedNode.Name = iedName;
                // Serial numbers count IEDs in document order from 1.
                SetValue(iedNode, "SLNO", Convert.ToString(slNo++));
                SetValue(iedNode, "IEDNAME", iedName);

                // Takes the first ConnectedAP for this IED anywhere in the file. An IED without
                // one keeps the IEDNode's default address values.
                XmlNode address = xmlDoc.SelectSingleNode("//default:ConnectedAP[@iedName='" + iedName + "']/default:Address", nsMgr);
                if (address != null)
                {
                    // Each address field comes from the P element of that type; a missing or blank
                    // P leaves the default.
                    SetAddress(iedNode, address, nsMgr, "IP", "IPADDRESS");
                    SetAddress(iedNode, address, nsMgr, "OSI-PSEL", "PSEL");
                    SetAddress(iedNode, address, nsMgr, "OSI-SSEL", "SSEL");
                    SetAddress(iedNode, address, nsMgr, "OSI-TSEL", "TSEL");
                    SetAddress(iedNode, address, nsMgr, "OSI-AP-Title", "APTITLE");
                    SetAddress(iedNode, address, nsMgr, "OSI-AE-Qualifier", "AEQUALIFIER");
                }
                iedDetails[iedName] = iedNode;
            }
            DisplayIEDs();
        }

        private static string Attr(XmlNode node, string name)
        {
            return node.Attributes[name] == null ? string.Empty : node.Attributes[name].Value;
        }

        private static void SetValue(GenericObject genObj, string key, string value)
        {
            // Both the grid value and XmlInnerText are set, so the two never differ after a load
            // or a validated edit.
            Parameter param = (Parameter)genObj.Parameters[key];
            param.CellValue = value;
            param.XmlInnerText = value;
        }

        private static void SetAddress(GenericObject genObj, XmlNode address, XmlNamespaceManager nsMgr, string type, string key)
        {
            XmlNode p = address.SelectSingleNode("default:P[@type='" + type + "']", nsMgr);
            if (p != null && !string.IsNullOrEmpty(p.InnerText.Trim()))
                SetValue(genObj, key, p.InnerText.Trim());
        }

        private void DisplayIEDs()
        {
            // Set before the grid is cleared and filled, so the values written below do not reach
            // CellValueChanged.
            isFilling = true;
            dgvIEDs.Rows.Clear();
            dgvIEDs.Columns.Clear();
            DataGridViewCheckBoxColumn selectColumn = new DataGridViewCheckBoxColumn();
            selectColumn.Name = colSelect;
            selectColumn.HeaderText = string.Empty;
            selectColumn.Width = 30;
            dgvIEDs.Columns.Add(selectColumn);
            foreach (GenericObject iedNode in iedDetails.Values)
            {
                // Data columns are built from the first IED only, ordered by RowColIndex. The
                // outer loop walks 0 to Count-1 and adds the parameters with that index. For
                // example, indexes 0, 1 and 2 become columns in that order after the checkbox. A
                // parameter whose index is Count or more gets no column. Later IEDs fill only
                // columns that already exist.
                if (dgvIEDs.Columns.Count == 1)
                {
                    for (int i = 0; i < iedNode.Parameters.Count; i++)
                    {
                        foreach (Parameter param in iedNode.Parameters.Values)
                        {
                            if (param.RowColIndex == i)
                            {
                                dgvIEDs.Columns.Add(param.Key, param.HeaderText);
                                // Parameters that are not cell-enabled get read-only columns.
                                dgvIEDs.Columns[param.Key].ReadOnly = !param.IsCellEnabled;
                            }
                        }
                    }
                }
                int rowIndex = dgvIEDs.Rows.Add();
                // The row keeps the IEDNode itself, which SelectIED, SelectedIEDs and
                // CellValueChanged read back.
                dgvIEDs.Rows[rowIndex].Tag = iedNode;
                dgvIEDs.Rows[rowIndex].Cells[colSelect].Value = false;
                foreach (Parameter param in iedNode.Parameters.Values)
                {
                    if (dgvIEDs.Columns.Contains(param.Key))
                        dgvIEDs.Rows[rowIndex].Cells[param.Key].Value = param.CellValue;
                }
            }
            isFilling = false;
        }

        /// <summary>
        /// Chooses an IED for the data concentrator or leaves it out.
        /// </summary>
        public void SelectIED(string iedName, bool isSelected)
        {
            foreach (DataGridViewRow row in dgvIEDs.Rows)
            {
                // Every row with that name is set. A name not in the grid changes nothing.
                if (((GenericObject)row.Tag).Name == iedName)
                    row.Cells[colSelect].Value = isSelected;
            }
        }

        /// <summary>
        /// The chosen IEDs, in the order of the file.
        /// </summary>
        public List<string> SelectedIEDs()
        {
            List<string> iedNames = new List<string>();
            foreach (DataGridViewRow row in dgvIEDs.Rows)
            {
                IEDNode iedNode = (IEDNode)row.Tag;
                // Also records the tick on each IEDNode's IsSelcted, so it has to run before the
                // concentrator is built, as btnOK_Click does. An empty cell value counts as false.
                iedNode.IsSelcted = Convert.ToBoolean(row.Cells[colSelect].Value);
                if (iedNode.IsSelcted)
                    iedNames.Add(iedNode.Name);
            }
            return iedNames;
        }

        private void dgvIEDs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header events (row -1), the code's own writes and checkbox ticks are ignored.
            if (isFilling || e.RowIndex < 0 || dgvIEDs.Columns[e.ColumnIndex].Name == colSelect)
                return;
            GenericObject iedNode = (GenericObject)dgvIEDs.Rows[e.RowIndex].Tag;
            Parameter param = (Parameter)iedNode.Parameters[dgvIEDs.Columns[e.ColumnIndex].Name];
            string value = Convert.ToString(dgvIEDs.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            // Raised here so that writing the cell back below does not re-enter this handler.
            isFilling = true;
            // A value that fails validation is not stored. The next line then puts the parameter's
            // old value back into the cell, undoing the edit. A valid value is written back
            // unchanged.
            if (dgvParamFns.ValidateParam(string.Empty, param, value))
                SetValue(iedNode, param.Key, value);
            dgvIEDs.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
            isFilling = false;
        }

        private void dgvIEDs_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox change is committed at once, so the tick reaches the cell value without
            // leaving the cell. The CellValueChanged this raises returns early for the checkbox
            // column.
            if (dgvIEDs.IsCurrentCellDirty && dgvIEDs.CurrentCell is DataGridViewCheckBoxCell)
                dgvIEDs.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "SCD (*.scd)|*.scd|SCL (*.scl;*.cid;*.icd;*.xml)|*.scl;*.cid;*.icd;*.xml|All files (*.*)|*.*";
                // Browsing only fills the text box; the Load button reads the file.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtSCDFile.Text = dialog.FileName;
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing file gets a warning. Parse errors from LoadSCD reach the catch and are
                // shown as messages.
                if (!File.Exists(txtSCDFile.Text))
                {
                    MessageBox.Show(Resource.enteravalidfilename, Resource.filename, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                LoadSCD(txtSCDFile.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnServer_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the same serverDetails object that OK later passes on.
                new fclsIEC61850ServerConfiguration(serverDetails).ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a cell still being edited, so its value is validated and stored before
                // the selection is read.
                dgvIEDs.EndEdit();
                List<string> iedNames = SelectedIEDs();
                if (iedNames.Count == 0)
                {
                    MessageBox.Show(Resource.pleaseselectone + " IED", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Created only for what its constructor does; the object is not kept. All IEDs are
                // passed along with the names of the chosen ones.
                new IEC61850DataConcentrator(iedDetails, serverDetails, iedNames, txtSCDFile.Text);
                // The dialog closes with OK only when building succeeded; an exception shows a
                // message and keeps the form open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The controls are built in code. The grid handles every DataError by setting Cancel, so
        /// no default error dialog appears for a bad cell value.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSCDFile = new TextBox();
            this.btnBrowse = new Button();
            this.btnLoad = new Button();
            this.dgvIEDs = new DataGridView();
            this.btnServer = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Panel pnlTop = new Panel();
            Panel pnlBtm = new Panel();
            Label lblSCD = new Label();

            lblSCD.Text = "SCD File";
            lblSCD.Location = new Point(10, 12);
            lblSCD.Size = new Size(60, 20);
            this.txtSCDFile.Name = "txtSCDFile";
            this.txtSCDFile.Location = new Point(75, 9);
            this.txtSCDFile.Size = new Size(480, 20);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new Point(560, 8);
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnLoad.Text = "Load";
            this.btnLoad.Location = new Point(595, 8);
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 38;
            pnlTop.Controls.Add(lblSCD);
            pnlTop.Controls.Add(this.txtSCDFile);
            pnlTop.Controls.Add(this.btnBrowse);
            pnlTop.Controls.Add(this.btnLoad);

            this.dgvIEDs.Name = "dgvIEDs";
            this.dgvIEDs.Dock = DockStyle.Fill;
            this.dgvIEDs.AllowUserToAddRows = false;
            this.dgvIEDs.AllowUserToDeleteRows = false;
            this.dgvIEDs.RowHeadersVisible = false;
            this.dgvIEDs.BackgroundColor = SystemColors.Control;
            this.dgvIEDs.CellValueChanged += new DataGridViewCellEventHandler(this.dgvIEDs_CellValueChanged);
            this.dgvIEDs.CurrentCellDirtyStateChanged += new EventHandler(this.dgvIEDs_CurrentCellDirtyStateChanged);
            this.dgvIEDs.DataError += delegate (object s, DataGridViewDataErrorEventArgs e) { e.Cancel = true; };

            this.btnServer.Text = "Server Configuration";
            this.btnServer.Location = new Point(10, 8);
            this.btnServer.Size = new Size(140, 25);
            this.btnServer.Click += new EventHandler(this.btnServer_Click);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(515, 8);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = Resource.cancel;
            this.btnCancel.Location = new Point(595, 8);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            pnlBtm.Dock = DockStyle.Bottom;
            pnlBtm.Height = 41;
            pnlBtm.Controls.Add(this.btnServer);
            pnlBtm.Controls.Add(this.btnOK);
            pnlBtm.Controls.Add(this.btnCancel);

            this.Controls.Add(this.dgvIEDs);
            this.Controls.Add(pnlTop);
            this.Controls.Add(pnlBtm);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(680, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IEC 61850 Data Concentrator";
            this.Name = "fclsIEC61850DataConcentrator";
        }
    }
}
