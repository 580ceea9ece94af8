/*
 * Shows a borderless form that lists the available protocols in four collapsible sections: master,
 * slave, add-on and peer. Each section is a four-column grid of link cells holding display names.
 * Clicking a name maps it back to its protocol key and, in advanced mode, checks the device
 * license. It then asks the configuration controller to add a channel under the key last passed to
 * Instance, and inserts and selects the new tree item in the configurator. One instance is reused,
 * and each Instance call replaces the static key and device controller that later clicks read.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Form to configure protocols.
    /// </summary>
    public class fclsProtocolConfig : KryptonForm
    {
        //static variables
        private static string protocolConfigKey = string.Empty;
        /// <summary>
        /// Fetched once in the constructor; addChannel uses it both to ask whether a channel may be
        /// added and to create it.
        /// </summary>
        private ConfigurationController configCtrl;
        /// <summary>
        /// Static and replaced on every Instance call, so checkForLicense reads the converter of
        /// the device passed most recently, not the one current when the form was built.
        /// </summary>
        private static DeviceMgmt.DeviceController devCtlr;
        /// <summary>
        /// Created lazily by Instance and never cleared here, so the grids are filled only once per
        /// process.
        /// </summary>
        private static fclsProtocolConfig instance = null;
        #region ControlDeclaration

        private SplitContainer splitContainer1;
        private Label label1;
        private Panel panel1;
        private Panel slavePanel;

        private Panel masterPanel;
        private Panel panelVolMagHeader;
        private PictureBox picBoxMaster;


        private Label labelMasterProto;
        /// <summary>
        /// Master names sit four per row in the link columns; only display text is stored, never
        /// the protocol key.
        /// </summary>
        private KryptonDataGridView dgvMaster;
        private DataGridViewLinkColumn Column1;
        private DataGridViewLinkColumn Column2;
        private DataGridViewLinkColumn Column3;
        private DataGridViewLinkColumn Column4;
        private KryptonDataGridView dgvSlave;
        private DataGridViewLinkColumn dataGridViewLinkColumn1;
        private DataGridViewLinkColumn dataGridViewLinkColumn2;
        private DataGridViewLinkColumn dataGridViewLinkColumn3;
        private DataGridViewLinkColumn dataGridViewLinkColumn4;
        private Panel panel2;
        private PictureBox picBoxSlave;
        private Label label2;
        private Panel addOnPanel;
        private KryptonDataGridView dgvAddOn;
        private DataGridViewLinkColumn dataGridViewLinkColumn9;
        private DataGridViewLinkColumn dataGridViewLinkColumn10;
        private DataGridViewLinkColumn dataGridViewLinkColumn11;
        private DataGridViewLinkColumn dataGridViewLinkColumn12;
        private Panel addOnHeaderPanel;
        private PictureBox picBoxAddOn;
        private Label lblAddOnHeader;
        private Panel peerPanel;
        private KryptonDataGridView dgvPeer;
        private DataGridViewLinkColumn dataGridViewLinkColumn5;
        private DataGridViewLinkColumn dataGridViewLinkColumn6;
        private DataGridViewLinkColumn dataGridViewLinkColumn7;
        private DataGridViewLinkColumn dataGridViewLinkColumn8;
        private Panel pnlpeerHeader;
        private PictureBox picBoxPeer;
        private Label lblPeer;

        #endregion

        /// <summary>
        /// Flipped by the toggle methods; starting at true means the first header-icon click
        /// collapses the section.
        /// </summary>
        private bool masterExpanded = true;
        private bool slaveExpanded = true;
        private bool peerExpanded = true;
        private bool addOnExpanded = true;

        /// <summary>
        /// Dictionary of all protocol list
        /// </summary>
        private Dictionary<string, Dictionary<ProtocolList, string>> allProtocolList = new Dictionary<string, Dictionary<ProtocolList, string>>();

        /// <summary>
        /// Master protocol list.
        /// </summary>
        private Dictionary<string, string> masterProtocolList = new Dictionary<string, string>();

        /// <summary>
        /// Slave Protocol list.
        /// </summary>
        private Dictionary<string, string> slaveProtocolList = new Dictionary<string, string>();

        /// <summary>
        /// Peer Protocol list.
        /// </summary>
        private Dictionary<string, string> peerProtocolList = new Dictionary<string, string>();
        /// <summary>
        /// AddOn module Protocol list
        /// </summary>
        private Dictionary<string, string> aomProtocolList = new Dictionary<string, string>();


        /// <summary>
        /// Height of a section with only its 25-pixel header visible; used as the base of every
        /// section-height formula.
        /// </summary>
        private int defaultPanelHgt = 26;

        /// <summary>
        /// Added once per grid row when a section is sized in fillDataGridView or re-expanded in a
        /// toggle method.
        /// </summary>
        private int defaultRowHgt = 23;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="fclsProtocolConfig"/> class.
        /// </summary>
        private fclsProtocolConfig()
        {
            // Must run first, because every following line touches controls that only exist after
            // the designer code has built them.
            this.InitializeComponent();
            this.configCtrl = ConfigurationController.Instance();
            this.label1.Text = "Protocol Configuration";
            masterProtocolList = new Dictionary<string, string>();
            slaveProtocolList = new Dictionary<string, string>();
            peerProtocolList = new Dictionary<string, string>();
            aomProtocolList = new Dictionary<string, string>();
            // Builds the four protocol dictionaries and fills the grids, which also sets each
            // section's starting height.
            this.initControls();

           


            // When configuration is not editable, the title and the master, slave and peer
            // sections are hidden. All four sections shrink to header height, so only the add-on
            // header stays in view.
            if (!GlobalData.ApplicationData.isConfEditable)
            {
                this.label1.Visible = false;
                this.masterPanel.Visible = false;
                this.slavePanel.Visible = false;
                this.peerPanel.Visible = false;
                this.masterPanel.Height = defaultPanelHgt;
                this.slavePanel.Height = defaultPanelHgt;
                this.addOnPanel.Height = defaultPanelHgt;
                this.peerPanel.Height = defaultPanelHgt;
            }
        }

        /// <summary>
        /// Returns the instance of the class.
        /// </summary>
        /// <returns></returns>
        public static fclsProtocolConfig Instance(string protocolConfigKey, DeviceMgmt.DeviceController dev)
        {
            // The first call builds the form; later calls return the same object without
            // rebuilding its grids.
            if (instance == null)
            {
                instance = new fclsProtocolConfig();
            }

            // Overwritten even when the instance is reused, so the parent key used by addChannel
            // is always the one from the latest call.
            fclsProtocolConfig.protocolConfigKey = protocolConfigKey;
            devCtlr = dev;
            return instance;
        }

        /// <summary>
        /// Initializes controls of the form.
        /// </summary>
        private void initControls()
        {
            // Master entries exclude the three named display keys; because Dictionary.Add throws
            // on a repeated key, two display keys mapping to the same protocol key would make
            // construction fail.
            foreach (KeyValuePair<string, ProtocolSectionType> prot in ProtocolList.displayType)
            {
                if (prot.Key!="FRTU_IO" && prot.Key!="MRTU_IO" && prot.Key!="GlobalMaster")
                {
                    if (prot.Value == ProtocolSectionType.Master)
                    {
                        masterProtocolList.Add(ProtocolList.getProtocol(prot.Key), ProtocolList.getProtocolName(prot.Key));
                    }
                }
            }


            // Slave, add-on and peer lists use no exclusions; each loop walks the whole
            // displayType table and keeps only its section type.
            foreach (KeyValuePair<string, ProtocolSectionType> prot in ProtocolList.displayType)
            {
                if (prot.Value == ProtocolSectionType.Slave)
                {
                    slaveProtocolList.Add(ProtocolList.getProtocol(prot.Key), ProtocolList.getProtocolName(prot.Key));
                }
            }

            foreach (KeyValuePair<string, ProtocolSectionType> prot in ProtocolList.displayType)
            {
                if (prot.Value == ProtocolSectionType.AddOn)
                {
                    aomProtocolList.Add(ProtocolList.getProtocol(prot.Key), ProtocolList.getProtocolName(prot.Key));
                }
            }

            foreach (KeyValuePair<string, ProtocolSectionType> prot in ProtocolList.displayType)
            {
                if (prot.Value == ProtocolSectionType.Peer)
                {
                    peerProtocolList.Add(ProtocolList.getProtocol(prot.Key), ProtocolList.getProtocolName(prot.Key));
                }
            }
            // Each grid gets its own list; the same list object is later handed to addChannel to
            // turn a clicked name back into a key.
            fillDataGridView(masterProtocolList, this.dgvMaster, this.masterPanel);
            fillDataGridView(slaveProtocolList, this.dgvSlave, this.slavePanel);
            fillDataGridView(aomProtocolList, this.dgvAddOn, this.addOnPanel);

            fillDataGridView(peerProtocolList, this.dgvPeer, this.peerPanel);
        }

        /// <summary>
        /// Fills the datagridview with the provided protocol list and sets the height of the panel.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dgv"></param>
        /// <param name="panel"></param>
        private void fillDataGridView(Dictionary<string, string> list, DataGridView dgv, Panel panel)
        {
            // A first row is added before the loop, so cells can be written at row 0. For six
            // protocols the height starts at 26+23=49; after the fourth, a row is added and the
            // height becomes 26+23*2=72; entries five and six fill columns 0 and 1 of that row.
            dgv.Rows.Add();
            panel.Height = defaultPanelHgt + defaultRowHgt; 
            int rowCount = 0;
            int columnCount = 0;
            foreach (KeyValuePair<string, string> prot in list)
            {
                KryptonLinkLabel protLabel = new KryptonLinkLabel
                {
                    Tag = prot.Key,
                    Text = prot.Value
                };

                // The cell keeps only the display name, so addChannel must search the list by
                // value to recover the key.
                dgv.Rows[rowCount].Cells[columnCount].Value = protLabel.Text;


                columnCount++;
                // Wraps after the fourth column, matching the four link columns each grid is built
                // with.
                if (columnCount == 4)
                {
                    columnCount = 0;
                    dgv.Rows.Add();
                    rowCount++;
                    panel.Height = defaultPanelHgt + defaultRowHgt * (rowCount + 1);
                }
       
            }
        }


        private void toggleMasterPanel()
        {
            this.masterExpanded = !this.masterExpanded;
            if (this.masterExpanded)
            {
                // Recomputes the height from the grid's current row count, giving the same value
                // fillDataGridView set; for two rows, 26+23*2=72.
                this.masterPanel.Height = this.defaultPanelHgt + this.defaultRowHgt * this.dgvMaster.Rows.Count;
                this.picBoxMaster.Image = global::EasyConnect.Properties.Resources.arrow_down_16x16;
            }
            else
            {
                this.masterPanel.Height = this.defaultPanelHgt;
                this.picBoxMaster.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            }
        }

        private void toggleSlavePanel()
        {
            this.slaveExpanded = !this.slaveExpanded;
            if (this.slaveExpanded)
            {
                // Same sizing rule as the master section, applied to the slave grid.
                this.slavePanel.Height = this.defaultPanelHgt + this.defaultRowHgt * this.dgvSlave.Rows.Count;
                this.picBoxSlave.Image = global::EasyConnect.Properties.Resources.arrow_down_16x16;
            }
            else
            {
                this.slavePanel.Height = this.defaultPanelHgt;
                this.picBoxSlave.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            }
        }

        private void togglePeerPanel()
        {
            this.peerExpanded = !this.peerExpanded;
            if (this.peerExpanded)
            {
                // Same sizing rule, applied to the peer grid.
                this.peerPanel.Height = this.defaultPanelHgt + this.defaultRowHgt * this.dgvPeer.Rows.Count;
                this.picBoxPeer.Image = global::EasyConnect.Properties.Resources.arrow_down_16x16;
            }
            else
            {
                this.peerPanel.Height = this.defaultPanelHgt;
                this.picBoxPeer.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            }
        }

        private void toggleAddOnPanel()
        {
            this.addOnExpanded = !this.addOnExpanded;
            if (this.addOnExpanded)
            {
                // Same sizing rule, applied to the add-on grid.
                this.addOnPanel.Height =this.defaultPanelHgt + this.defaultRowHgt * this.dgvAddOn.Rows.Count;
                this.picBoxAddOn.Image = global::EasyConnect.Properties.Resources.arrow_down_16x16;
            }
            else
            {
                this.addOnPanel.Height = this.defaultPanelHgt; ;
                this.picBoxAddOn.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            }
        }

        /// <summary>
        /// Turns a clicked name into a new channel; protType tells checkForLicense which license
        /// entry to consult. Any exception from the license check or the controller is caught below
        /// and shown as a warning, so no channel is added.
        /// </summary>
        private void addChannel(string cellValue, Dictionary<string, string> list, int protType)
        {
            try
            {
                // The key for "NULL" serves as the not-found marker; if no display name matches,
                // the method ends without doing anything.
                string key = ProtocolList.getProtocol("NULL");
                foreach (KeyValuePair<string, string> prot in list)
                {
                    // Compares against the trimmed cell text; if two protocols share a display
                    // name, the first one enumerated wins.
                    if (prot.Value == cellValue.Trim())
                    {
                        key = prot.Key;
                        break;
                    }
                }
                if (key != ProtocolList.getProtocol("NULL"))
                {
                    // The license is checked only in advanced mode; otherwise, any protocol the
                    // controller accepts can be added.
                    if (GlobalData.ApplicationData.isAdvancedMode)
                    {
                        //0 means master, 1 means slave,2 means peer,3 means aom
                        if (!checkForLicense(protType, key))
                        {
                            MessageBox.Show("The Selected Protocol is not Licensed for the selected Device..", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    // The controller decides whether this protocol may be added as a channel under
                    // the current parent key; a refusal ends the click without any message.
                    if (this.configCtrl.CanAddChildElement(protocolConfigKey, key, ElementType.Channel))
                    {
                        TreeItem child = this.configCtrl.AddConverterChilds(protocolConfigKey, ElementType.Channel, key);

                        // The new item is inserted under the parent key and then selected by its
                        // own key, so the configurator moves to the new channel.
                        fclsConfigurator.Instance().InsertTreeItem(protocolConfigKey, child);
                        fclsConfigurator.Instance().SelectTreeItem(child.key, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the message of any failure, including the missing-license exception from
                // checkForLicense.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Returns true only when the reduced protocol name appears in the license entry for the
        /// given section. It returns false for a type outside 0 to 3 or a name that is not listed,
        /// and throws when the converter has no license details.
        /// </summary>
        public bool checkForLicense(int typ,string protocolType)
        {
            EasyConnect.EasyConnectObjects.Converters.Converter converterObj = devCtlr.ConverterObj;
            // An empty or null license table is treated as no license at all and raises an
            // exception, rather than returning false.
            if (converterObj.devLicenseDetails != null && converterObj.devLicenseDetails.Count > 0)
            {
                switch (typ)
                {
                    case 0:
                        // Drops the text after the last underscore, removes the other underscores
                        // and upper-cases the rest: "dnp3_x" becomes "DNP3", and then "DNP". A key
                        // with no underscore makes Substring throw, which addChannel reports.
                        protocolType = protocolType.Substring(0, protocolType.LastIndexOf('_')).Replace("_", "").ToUpper();

                        if (protocolType.Contains("DNP"))
                            protocolType = "DNP";

                        if (converterObj.devLicenseDetails["Licensed Master Protocols"].Contains(protocolType))
                            return true;
                        break;
                    case 1:
                        protocolType = protocolType.Substring(0, protocolType.LastIndexOf('_')).Replace("_", "").ToUpper();
                        if (protocolType.Contains("DNP"))
                            protocolType = "DNP";
                        if (converterObj.devLicenseDetails["Licensed Slave Protocols"].Contains(protocolType))
                            return true;
                        break;
                    case 2:
                        // Peer and add-on names are reduced the same way, but without folding DNP
                        // variants into "DNP".
                        protocolType = protocolType.Substring(0, protocolType.LastIndexOf('_')).Replace("_", "").ToUpper();

                        if (converterObj.devLicenseDetails["Licensed Peer Protocols"].Contains(protocolType))
                            return true;
                        break;
                    case 3:
                        protocolType = protocolType.Substring(0, protocolType.LastIndexOf('_')).Replace("_", "").ToUpper();
                        if (converterObj.devLicenseDetails["Licensed Add On Module"].Contains(protocolType))
                            return true;
                        break;
                }

            }
            else
            {
                throw new Exception("Device License not found.Please import Device License to continue.");
            }
            // Reached when the license entry does not contain the reduced name, or when typ
            // matches no case.
            return false;
        }

        #region EventHandlers
        private void dgvMaster_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // Reads the clicked cell's text and passes the master list with type 0, so the license
            // check uses the master entry.
            string cellValue = this.dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            this.addChannel(cellValue, this.masterProtocolList,0);
        }

        /// <summary>
        /// Event for slave protocol cell click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSlave_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Slave cells use type 1, which makes checkForLicense consult the slave license entry.
            string cellValue = this.dgvSlave.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            this.addChannel(cellValue, this.slaveProtocolList,1);
        }


        /// <summary>
        /// Event for Add On protocol cell click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAddOn_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Add-on cells use type 3, which makes checkForLicense consult the add-on license
            // entry.
            string cellValue = this.dgvAddOn.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            this.addChannel(cellValue, this.aomProtocolList,3);
        }

        /// <summary>
        /// Event for peer protocol cell click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPeer_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Peer cells use type 2; peer names skip the DNP folding in the license check.
            string cellValue = this.dgvPeer.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            this.addChannel(cellValue, this.peerProtocolList,2);
        }

        /// <summary>
        /// Clicking a section's arrow icon flips that section between header-only height and full
        /// grid height, and swaps the arrow image to match.
        /// </summary>
        private void picBoxMaster_Click(object sender, EventArgs e)
        {
            this.toggleMasterPanel();
        }

        private void picBoxSlave_Click(object sender, EventArgs e)
        {
            this.toggleSlavePanel();
        }

        private void picBoxAddOn_Click(object sender, EventArgs e)
        {
            this.toggleAddOnPanel();
        }

        private void picBoxPeer_Click(object sender, EventArgs e)
        {
            this.togglePeerPanel();
        }
        #endregion



        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during explicit disposal, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.addOnPanel = new System.Windows.Forms.Panel();
            this.dgvAddOn = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.dataGridViewLinkColumn9 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn10 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn11 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn12 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.addOnHeaderPanel = new System.Windows.Forms.Panel();
            this.picBoxAddOn = new System.Windows.Forms.PictureBox();
            this.lblAddOnHeader = new System.Windows.Forms.Label();
            this.slavePanel = new System.Windows.Forms.Panel();
            this.dgvSlave = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn3 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn4 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.picBoxSlave = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.masterPanel = new System.Windows.Forms.Panel();
            this.dgvMaster = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panelVolMagHeader = new System.Windows.Forms.Panel();
            this.picBoxMaster = new System.Windows.Forms.PictureBox();
            this.labelMasterProto = new System.Windows.Forms.Label();
            this.peerPanel = new System.Windows.Forms.Panel();
            this.dgvPeer = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.dataGridViewLinkColumn5 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn6 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn7 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewLinkColumn8 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.pnlpeerHeader = new System.Windows.Forms.Panel();
            this.picBoxPeer = new System.Windows.Forms.PictureBox();
            this.lblPeer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.addOnPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddOn)).BeginInit();
            this.addOnHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAddOn)).BeginInit();
            this.slavePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSlave)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSlave)).BeginInit();
            this.masterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.panelVolMagHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMaster)).BeginInit();
            this.peerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeer)).BeginInit();
            this.pnlpeerHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPeer)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(774, 488);
            this.splitContainer1.SplitterDistance = 41;
            this.splitContainer1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(26, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(195, 24);
            this.label1.TabIndex = 31;
            this.label1.Text = "Protocol Configuration";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.peerPanel);
            this.panel1.Controls.Add(this.addOnPanel);
            this.panel1.Controls.Add(this.slavePanel);
            this.panel1.Controls.Add(this.masterPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(774, 443);
            this.panel1.TabIndex = 0;
            // 
            // addOnPanel
            // 
            this.addOnPanel.Controls.Add(this.dgvAddOn);
            this.addOnPanel.Controls.Add(this.addOnHeaderPanel);
            this.addOnPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.addOnPanel.Location = new System.Drawing.Point(0, 268);
            this.addOnPanel.Name = "addOnPanel";
            this.addOnPanel.Size = new System.Drawing.Size(772, 95);
            this.addOnPanel.TabIndex = 3;
            // 
            // dgvAddOn
            // 
            this.dgvAddOn.AllowUserToAddRows = false;
            this.dgvAddOn.AllowUserToDeleteRows = false;
            this.dgvAddOn.AllowUserToResizeRows = false;
            this.dgvAddOn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAddOn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAddOn.ColumnHeadersVisible = false;
            this.dgvAddOn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewLinkColumn9,
            this.dataGridViewLinkColumn10,
            this.dataGridViewLinkColumn11,
            this.dataGridViewLinkColumn12});
            this.dgvAddOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAddOn.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAddOn.Location = new System.Drawing.Point(0, 25);
            this.dgvAddOn.Name = "dgvAddOn";
            this.dgvAddOn.ReadOnly = true;
            this.dgvAddOn.RowHeadersVisible = false;
            this.dgvAddOn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvAddOn.Size = new System.Drawing.Size(772, 70);
            this.dgvAddOn.TabIndex = 7;
            this.dgvAddOn.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddOn_CellContentClick);
            // 
            // dataGridViewLinkColumn9
            // 
            this.dataGridViewLinkColumn9.HeaderText = "Column1";
            this.dataGridViewLinkColumn9.Name = "dataGridViewLinkColumn9";
            this.dataGridViewLinkColumn9.ReadOnly = true;
            // 
            // dataGridViewLinkColumn10
            // 
            this.dataGridViewLinkColumn10.HeaderText = "Column2";
            this.dataGridViewLinkColumn10.Name = "dataGridViewLinkColumn10";
            this.dataGridViewLinkColumn10.ReadOnly = true;
            // 
            // dataGridViewLinkColumn11
            // 
            this.dataGridViewLinkColumn11.HeaderText = "Column3";
            this.dataGridViewLinkColumn11.Name = "dataGridViewLinkColumn11";
            this.dataGridViewLinkColumn11.ReadOnly = true;
            // 
            // dataGridViewLinkColumn12
            // 
            this.dataGridViewLinkColumn12.HeaderText = "Column4";
            this.dataGridViewLinkColumn12.Name = "dataGridViewLinkColumn12";
            this.dataGridViewLinkColumn12.ReadOnly = true;
            // 
            // addOnHeaderPanel
            // 
            this.addOnHeaderPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.addOnHeaderPanel.Controls.Add(this.picBoxAddOn);
            this.addOnHeaderPanel.Controls.Add(this.lblAddOnHeader);
            this.addOnHeaderPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addOnHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.addOnHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.addOnHeaderPanel.Name = "addOnHeaderPanel";
            this.addOnHeaderPanel.Size = new System.Drawing.Size(772, 25);
            this.addOnHeaderPanel.TabIndex = 6;
            // 
            // picBoxAddOn
            // 
            this.picBoxAddOn.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            this.picBoxAddOn.InitialImage = null;
            this.picBoxAddOn.Location = new System.Drawing.Point(7, 4);
            this.picBoxAddOn.Name = "picBoxAddOn";
            this.picBoxAddOn.Size = new System.Drawing.Size(16, 16);
            this.picBoxAddOn.TabIndex = 6;
            this.picBoxAddOn.TabStop = false;
            this.picBoxAddOn.Click += new System.EventHandler(this.picBoxAddOn_Click);
            // 
            // lblAddOnHeader
            // 
            this.lblAddOnHeader.AutoSize = true;
            this.lblAddOnHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddOnHeader.Location = new System.Drawing.Point(45, 3);
            this.lblAddOnHeader.Name = "lblAddOnHeader";
            this.lblAddOnHeader.Size = new System.Drawing.Size(127, 17);
            this.lblAddOnHeader.TabIndex = 0;
            this.lblAddOnHeader.Text = "Add On Modules";
            // 
            // slavePanel
            // 
            this.slavePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.slavePanel.Controls.Add(this.dgvSlave);
            this.slavePanel.Controls.Add(this.panel2);
            this.slavePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.slavePanel.Location = new System.Drawing.Point(0, 169);
            this.slavePanel.Name = "slavePanel";
            this.slavePanel.Size = new System.Drawing.Size(772, 99);
            this.slavePanel.TabIndex = 2;
            // 
            // dgvSlave
            // 
            this.dgvSlave.AllowUserToAddRows = false;
            this.dgvSlave.AllowUserToDeleteRows = false;
            this.dgvSlave.AllowUserToResizeRows = false;
            this.dgvSlave.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSlave.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSlave.ColumnHeadersVisible = false;
            this.dgvSlave.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewLinkColumn1,
            this.dataGridViewLinkColumn2,
            this.dataGridViewLinkColumn3,
            this.dataGridViewLinkColumn4});
            this.dgvSlave.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvSlave.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvSlave.Location = new System.Drawing.Point(0, 25);
            this.dgvSlave.Name = "dgvSlave";
            this.dgvSlave.ReadOnly = true;
            this.dgvSlave.RowHeadersVisible = false;
            this.dgvSlave.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSlave.Size = new System.Drawing.Size(770, 73);
            this.dgvSlave.TabIndex = 6;
            this.dgvSlave.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSlave_CellContentClick);
            // 
            // dataGridViewLinkColumn1
            // 
            this.dataGridViewLinkColumn1.HeaderText = "Column1";
            this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
            this.dataGridViewLinkColumn1.ReadOnly = true;
            // 
            // dataGridViewLinkColumn2
            // 
            this.dataGridViewLinkColumn2.HeaderText = "Column2";
            this.dataGridViewLinkColumn2.Name = "dataGridViewLinkColumn2";
            this.dataGridViewLinkColumn2.ReadOnly = true;
            // 
            // dataGridViewLinkColumn3
            // 
            this.dataGridViewLinkColumn3.HeaderText = "Column3";
            this.dataGridViewLinkColumn3.Name = "dataGridViewLinkColumn3";
            this.dataGridViewLinkColumn3.ReadOnly = true;
            // 
            // dataGridViewLinkColumn4
            // 
            this.dataGridViewLinkColumn4.HeaderText = "Column4";
            this.dataGridViewLinkColumn4.Name = "dataGridViewLinkColumn4";
            this.dataGridViewLinkColumn4.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel2.Controls.Add(this.picBoxSlave);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(770, 25);
            this.panel2.TabIndex = 5;
            // 
            // picBoxSlave
            // 
            this.picBoxSlave.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            this.picBoxSlave.InitialImage = null;
            this.picBoxSlave.Location = new System.Drawing.Point(7, 4);
            this.picBoxSlave.Name = "picBoxSlave";
            this.picBoxSlave.Size = new System.Drawing.Size(16, 16);
            this.picBoxSlave.TabIndex = 6;
            this.picBoxSlave.TabStop = false;
            this.picBoxSlave.Click += new System.EventHandler(this.picBoxSlave_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(45, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Slave Protocols";
            // 
            // masterPanel
            // 
            this.masterPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masterPanel.Controls.Add(this.dgvMaster);
            this.masterPanel.Controls.Add(this.panelVolMagHeader);
            this.masterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.masterPanel.Location = new System.Drawing.Point(0, 0);
            this.masterPanel.Name = "masterPanel";
            this.masterPanel.Size = new System.Drawing.Size(772, 169);
            this.masterPanel.TabIndex = 0;
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaster.ColumnHeadersVisible = false;
            this.dgvMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgvMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvMaster.HideOuterBorders = true;
            this.dgvMaster.Location = new System.Drawing.Point(0, 25);
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.ReadOnly = true;
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMaster.Size = new System.Drawing.Size(770, 142);
            this.dgvMaster.TabIndex = 4;
            this.dgvMaster.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaster_CellContentClick_1);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // panelVolMagHeader
            // 
            this.panelVolMagHeader.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelVolMagHeader.Controls.Add(this.picBoxMaster);
            this.panelVolMagHeader.Controls.Add(this.labelMasterProto);
            this.panelVolMagHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelVolMagHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVolMagHeader.Location = new System.Drawing.Point(0, 0);
            this.panelVolMagHeader.Name = "panelVolMagHeader";
            this.panelVolMagHeader.Size = new System.Drawing.Size(770, 25);
            this.panelVolMagHeader.TabIndex = 3;
            // 
            // picBoxMaster
            // 
            this.picBoxMaster.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            this.picBoxMaster.InitialImage = null;
            this.picBoxMaster.Location = new System.Drawing.Point(7, 4);
            this.picBoxMaster.Name = "picBoxMaster";
            this.picBoxMaster.Size = new System.Drawing.Size(16, 16);
            this.picBoxMaster.TabIndex = 6;
            this.picBoxMaster.TabStop = false;
            this.picBoxMaster.Click += new System.EventHandler(this.picBoxMaster_Click);
            // 
            // labelMasterProto
            // 
            this.labelMasterProto.AutoSize = true;
            this.labelMasterProto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMasterProto.Location = new System.Drawing.Point(45, 3);
            this.labelMasterProto.Name = "labelMasterProto";
            this.labelMasterProto.Size = new System.Drawing.Size(130, 17);
            this.labelMasterProto.TabIndex = 0;
            this.labelMasterProto.Text = "Master Protocols";
            // 
            // peerPanel
            // 
            this.peerPanel.Controls.Add(this.dgvPeer);
            this.peerPanel.Controls.Add(this.pnlpeerHeader);
            this.peerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.peerPanel.Location = new System.Drawing.Point(0, 363);
            this.peerPanel.Name = "peerPanel";
            this.peerPanel.Size = new System.Drawing.Size(772, 79);
            this.peerPanel.TabIndex = 4;
            // 
            // dgvPeer
            // 
            this.dgvPeer.AllowUserToAddRows = false;
            this.dgvPeer.AllowUserToDeleteRows = false;
            this.dgvPeer.AllowUserToResizeRows = false;
            this.dgvPeer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPeer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPeer.ColumnHeadersVisible = false;
            this.dgvPeer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewLinkColumn5,
            this.dataGridViewLinkColumn6,
            this.dataGridViewLinkColumn7,
            this.dataGridViewLinkColumn8});
            this.dgvPeer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPeer.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPeer.Location = new System.Drawing.Point(0, 25);
            this.dgvPeer.Name = "dgvPeer";
            this.dgvPeer.ReadOnly = true;
            this.dgvPeer.RowHeadersVisible = false;
            this.dgvPeer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPeer.Size = new System.Drawing.Size(772, 54);
            this.dgvPeer.TabIndex = 7;
            this.dgvPeer.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPeer_CellContentClick);
            // 
            // dataGridViewLinkColumn5
            // 
            this.dataGridViewLinkColumn5.HeaderText = "Column1";
            this.dataGridViewLinkColumn5.Name = "dataGridViewLinkColumn5";
            this.dataGridViewLinkColumn5.ReadOnly = true;
            // 
            // dataGridViewLinkColumn6
            // 
            this.dataGridViewLinkColumn6.HeaderText = "Column2";
            this.dataGridViewLinkColumn6.Name = "dataGridViewLinkColumn6";
            this.dataGridViewLinkColumn6.ReadOnly = true;
            // 
            // dataGridViewLinkColumn7
            // 
            this.dataGridViewLinkColumn7.HeaderText = "Column3";
            this.dataGridViewLinkColumn7.Name = "dataGridViewLinkColumn7";
            this.dataGridViewLinkColumn7.ReadOnly = true;
            // 
            // dataGridViewLinkColumn8
            // 
            this.dataGridViewLinkColumn8.HeaderText = "Column4";
            this.dataGridViewLinkColumn8.Name = "dataGridViewLinkColumn8";
            this.dataGridViewLinkColumn8.ReadOnly = true;
            // 
            // pnlpeerHeader
            // 
            this.pnlpeerHeader.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlpeerHeader.Controls.Add(this.picBoxPeer);
            this.pnlpeerHeader.Controls.Add(this.lblPeer);
            this.pnlpeerHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlpeerHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlpeerHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlpeerHeader.Name = "pnlpeerHeader";
            this.pnlpeerHeader.Size = new System.Drawing.Size(772, 25);
            this.pnlpeerHeader.TabIndex = 6;
            // 
            // picBoxPeer
            // 
            this.picBoxPeer.Image = global::EasyConnect.Properties.Resources.arrow_right_16x16;
            this.picBoxPeer.InitialImage = null;
            this.picBoxPeer.Location = new System.Drawing.Point(7, 4);
            this.picBoxPeer.Name = "picBoxPeer";
            this.picBoxPeer.Size = new System.Drawing.Size(16, 16);
            this.picBoxPeer.TabIndex = 6;
            this.picBoxPeer.TabStop = false;
            this.picBoxPeer.Click += new System.EventHandler(this.picBoxPeer_Click);
            // 
            // lblPeer
            // 
            this.lblPeer.AutoSize = true;
            this.lblPeer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeer.Location = new System.Drawing.Point(45, 3);
            this.lblPeer.Name = "lblPeer";
            this.lblPeer.Size = new System.Drawing.Size(115, 17);
            this.lblPeer.TabIndex = 0;
            this.lblPeer.Text = "Peer Protocols";
            // 
            // fclsProtocolConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 488);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsProtocolConfig";
            this.Text = "fclsProtocolConfig";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.addOnPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddOn)).EndInit();
            this.addOnHeaderPanel.ResumeLayout(false);
            this.addOnHeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAddOn)).EndInit();
            this.slavePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSlave)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSlave)).EndInit();
            this.masterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.panelVolMagHeader.ResumeLayout(false);
            this.panelVolMagHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMaster)).EndInit();
            this.peerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeer)).EndInit();
            this.pnlpeerHeader.ResumeLayout(false);
            this.pnlpeerHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPeer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
