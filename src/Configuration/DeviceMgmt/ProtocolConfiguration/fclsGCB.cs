/*
 * Binds a GCB element under an IEC61850ClientStation to one of the GCBs parsed from the station's
 * configuration file, through a modal Windows Forms dialog. The new-GCB constructor has the
 * ProtocolConfigCtrlr create the element before showing it, while the modify constructor takes an
 * existing element and uses its parent as the station. Choosing a logical device fills the
 * GCB-name list, and choosing a name copies that entry's type, dataset, app ID, MAC, revision and
 * dataset tags into read-only fields. Save validates the choice, writes six parameters back onto
 * the element, saves it through the controller and, for a new element only, adds it to the tab
 * form. Every list and lookup reads the shared gcbListInFile and matches on the IED name joined
 * directly to the lDevice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EasyConnect;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols.Peer;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Class for configuring a new GCB
    /// </summary>
    public class fclsGCB : Form
    {
        #region Member variables
        /// <summary>
        /// Tab control for displaying the added GCBs
        /// </summary>
        fclsGCBTab frmGCBTab;
        /// <summary>
        /// The protocol control class instance
        /// </summary>
        ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// The station instance selected in the tree.
        /// </summary>
        IEC61850ClientStation station = null;
        /// <summary>
        /// The GCB instance either being newly added or selected for modifying.
        /// </summary>
        GCB gcb = null;
        /// <summary>
        /// The GUI is opened for the creation of new GCB or modification of existing GCB
        /// </summary>
        bool isModify;
        /// <summary>
        /// The list of parsed GCBs available in the selected IED's configuration file
        /// </summary>
        List<GCBDetails> gcbListInFile;
        #endregion
        #region Constructors
        /// <summary>
        /// The constructor used when the GUI is opened to configure a new GCB.
        /// </summary>
        /// <param name="frmGCBTab">The tabcontrol for displaying the GCBs added</param>
        /// <param name="protocolConfigCtrlr">The protocol control class instance</param>
        /// <param name="station">The station where the GCB is to be added</param>
        /// <param name="gcbListInFile">The list of parsed GCBs from the configuration file</param>
        public fclsGCB(fclsGCBTab frmGCBTab, ProtocolConfigCtrlr protocolConfigCtrlr, IEC61850ClientStation station, List<GCBDetails> gcbListInFile)
        {
            // InitializeComponent must run first, because the display code called at the end of
            // this constructor writes into the combo boxes and text boxes it creates.
            InitializeComponent();
            isModify = false;
            this.frmGCBTab = frmGCBTab;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            this.gcbListInFile = gcbListInFile;
            // This call stays last because it needs station and protocolConfigCtrlr to create the
            // element, and its display step reads gcbListInFile.
            CreateNewGCB();
        }
        /// <summary>
        /// The constructor used when the GUI is opened to configure a existing GCB.
        /// </summary>
        /// <param name="frmGCBTab">The tabcontrol for displaying the GCBs added</param>
        /// <param name="protocolConfigCtrlr">The protocol control class instance</param>
        /// <param name="gcb">The GCB added</param>
        /// <param name="gcbListInFile">The list of parsed GCBs from the configuration file</param>
        public fclsGCB(fclsGCBTab frmGCBTab, ProtocolConfigCtrlr protocolConfigCtrlr, GCB gcb, List<GCBDetails> gcbListInFile)
        {
            InitializeComponent();
            isModify = true;
            this.frmGCBTab = frmGCBTab;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            // The direct cast requires the GCB's Parent to be an IEC61850ClientStation; a parent
            // of another type makes it throw. The station is needed later for the duplicate check
            // and for SaveElement.
            this.station = (IEC61850ClientStation)gcb.Parent;
            this.gcb = gcb;
            this.gcbListInFile = gcbListInFile;
            // No element is created on this path; the existing GCB's stored Domain and GCBName
            // parameters decide which combo entries get selected.
            DisplayGCBValues();
        }
        #endregion
        #region GCB Methods
        /// <summary>
        /// Creates a new GCB and adds it to the EasyConnect home-grown tree
        /// </summary>
        private void CreateNewGCB()
        {
            // The controller creates the element under the selected station, and the cast requires
            // it to return a GCB.
            gcb = (GCB)protocolConfigCtrlr.CreateElement(station, ElementType.GCB);

            // If the created element's Domain parameter is empty, DisplayGCBValues shows only the
            // name and the logical-device list, leaving both selections to the user.
            DisplayGCBValues();
        }
        /// <summary>
        /// Displays the GCB values for configuration
        /// </summary>
        private void DisplayGCBValues()
        {
            //Display the name
            txtGCBName.Text = gcb.Name;
            //Fill the combobox with logical device list
            cmbLogicalDevice_Fill();
            //Get the added Logical device
            string IEDName_lDeviceInst = ((Parameter)gcb.Parameters["Domain"]).XmlInnerText;
            //Check whether the GCB is added already
            if (!string.IsNullOrEmpty(IEDName_lDeviceInst))
            {
                //Get the GCB name referenced by the gcb
                string gcbRef = ((Parameter)gcb.Parameters["GCBName"]).XmlInnerText;
                // Starting from a default GCBDetails lets a failed search show up below as an
                // empty gcbName.
                GCBDetails gcbXmlValue = new GCBDetails();
                //Find the corresponding parsed GCB
                foreach (GCBDetails gcbXmlData in gcbListInFile)
                {
                    // The stored Domain is the IED name joined directly to the lDevice, so "IED1"
                    // and "LD0" match "IED1LD0". The stored GCBName is compared with gcbXmlName,
                    // not with the display name gcbName.
                    if (gcbXmlData.iedName + gcbXmlData.lDevice == IEDName_lDeviceInst && gcbXmlData.gcbXmlName == gcbRef)
                    {
                        gcbXmlValue = gcbXmlData;
                        break;
                    }
                }
                // An empty gcbName means no parsed entry matched. The warning names the station's
                // SclFile and leaves both combos unselected.
                if (string.IsNullOrEmpty(gcbXmlValue.gcbName))
                {
                    // if the GCB is not found, it may have been removed from the configuration file.
                    MessageBox.Show(Resource.thegcb + gcbRef + Resource.isnotfoundinthefile + station.SclFile, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    //Display the values
                    cmbLogicalDevice.Text = gcbXmlValue.iedName + gcbXmlValue.lDevice;
                    // The logical-device Text was set on the line before. On a DropDownList that
                    // selects the matching item and raises cmbLogicalDevice_SelectedIndexChanged,
                    // which fills this list. Without that order, there would be no item here to
                    // select. Selecting the name then raises cmbGCBName_SelectedIndexChanged,
                    // which fills the detail fields.
                    cmbGCBName.Text = gcbXmlValue.gcbName;
                }
            }
        }
        #endregion
        #region Control Methods


        /// <summary>
        /// Fills the logical device combobox from the parsed GCB list
        /// </summary>
        private void cmbLogicalDevice_Fill()
        {
            // The list is cleared first so that a repeated call doesn't add entries twice; the
            // Contains check then keeps each IED-plus-lDevice key once.
            cmbLogicalDevice.Items.Clear();
            foreach (GCBDetails gcbDetail in gcbListInFile)
            {
                string iedName_lDeviceInst = gcbDetail.iedName + gcbDetail.lDevice;
                if (!cmbLogicalDevice.Items.Contains(iedName_lDeviceInst))
                {
                    cmbLogicalDevice.Items.Add(iedName_lDeviceInst);
                }
            }
        }
        /// <summary>
        /// Fills the gcb names combobox based on the selected logical device
        /// </summary>
        private void cmbGCBName_Fill()
        {
            // The list is rebuilt on each change of logical device, so names from the previous
            // device don't remain.
            cmbGCBName.Items.Clear();
            foreach (GCBDetails gcbDetail in gcbListInFile)
            {
                string iedName_lDeviceInst = gcbDetail.iedName + gcbDetail.lDevice;
                string gcbname = gcbDetail.gcbName;
                // Only entries whose joined key equals the selected device are listed, each
                // display name once; for example, two entries for "IED1LD0" named "gcb01" and
                // "gcb02" give two items.
                if (cmbLogicalDevice.Text == iedName_lDeviceInst && !cmbGCBName.Items.Contains(gcbname))
                {
                    cmbGCBName.Items.Add(gcbname);
                }
            }
        }
        /// <summary>
        /// Validates the GCB configuration parameters
        /// Checks for dataset availability
        /// Checks for duplicate name
        /// </summary>
        /// <returns>Status of the validation</returns>
        private bool ValidateGCB()
        {
            // The checks run in order and stop at the first failure, showing one message each and
            // returning false so that nothing is saved.
            if (string.IsNullOrEmpty(cmbLogicalDevice.Text))
            {
                MessageBox.Show(Resource.selectldevice, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbGCBName.Text))
            {
                MessageBox.Show(Resource.selectgcb, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(txtBxDataSet.Text))
            {
                MessageBox.Show(Resource.theselectedgcbhasnodatasetselectgcbwithdataset, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            //check whether the GCB is duplicated
            foreach (GenericObject genericObject in station.ChildList)
            {
                if (genericObject is GCB && genericObject != this.gcb)
                {
                    GCB enGcb = (GCB)genericObject;
                    string IEDName_lDeviceInst = ((Parameter)enGcb.Parameters["Domain"]).XmlInnerText;
                    string gcbRef = ((Parameter)enGcb.Parameters["GCBName"]).XmlInnerText;
                    // Only the part after the last '$' is compared with the displayed name, so
                    // "LLN0$GO$gcb01" becomes "gcb01"; a name without '$' is compared as it is.
                    if (gcbRef.Contains("$")) gcbRef = gcbRef.Substring(gcbRef.LastIndexOf("$") + 1);
                    if (IEDName_lDeviceInst == cmbLogicalDevice.Text && gcbRef == cmbGCBName.Text)
                    {
                        MessageBox.Show(Resource.thegcb + " " + gcbRef + " " + Resource.inldevice + " " + IEDName_lDeviceInst + " " + Resource.isalreadyadded, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion
        #region Events
        /// <summary>
        /// Fills the gcb names combobox based on the selected logical device
        /// </summary>
        /// <param name="sender">The logical device combobox</param>
        /// <param name="e">EventArgs</param>
        private void cmbLogicalDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Exceptions from filling the list are shown in a message box instead of leaving the
            // event handler.
            try
            {
                cmbGCBName_Fill();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Display the gcb properties and dataset tags
        /// </summary>
        /// <param name="sender">The gcb names combobox</param>
        /// <param name="e">EventArgs</param>
        private void cmbGCBName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The first entry matching both the device key and the display name wins; if none
                // matches, the detail fields keep their earlier values.
                foreach (GCBDetails gcbXmlValue in gcbListInFile)
                {
                    if (gcbXmlValue.iedName + gcbXmlValue.lDevice == cmbLogicalDevice.Text && gcbXmlValue.gcbName == cmbGCBName.Text)
                    {
                        txtBxType.Text = gcbXmlValue.type;
                        txtBxDataSet.Text = gcbXmlValue.datSet;
                        txtBxAppID.Text = gcbXmlValue.appID;
                        txtBxMac.Text = gcbXmlValue.macAddress;
                        txtBxConfigRev.Text = gcbXmlValue.confRev;

                        // The tag list is cleared before refilling so that tags from a previous
                        // selection don't stay.
                        lstVwFCDATags.Items.Clear();
                        foreach (string tag in gcbXmlValue.datasetTags)
                        {
                            lstVwFCDATags.Items.Add(tag);
                        }
                        break;
                    }
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Validates the param and adds the GCB to the tree
        /// </summary>
        /// <param name="sender">Save button</param>
        /// <param name="e">EventArgs</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception during validation, parameter updates or saving is shown in a message
            // box, and the dialog stays open with its DialogResult unchanged.
            try
            {
                // Nothing is written to the element unless every validation check passes.
                if (ValidateGCB())
                {
                    //Get the GCB details from the parsed list
                    GCBDetails gcbDetails = new GCBDetails();
                    // This is the same two-key lookup as in cmbGCBName_SelectedIndexChanged,
                    // repeated to get gcbXmlName and lNode, which the form doesn't display.
                    foreach (GCBDetails gcbXmlValue in gcbListInFile)
                    {
                        if (gcbXmlValue.iedName + gcbXmlValue.lDevice == cmbLogicalDevice.Text && gcbXmlValue.gcbName == cmbGCBName.Text)
                        {
                            gcbDetails = gcbXmlValue;
                            break;
                        }
                    }

                    //Add/Update the newly added GCB parameters based on the selected GCB details
                    List<Parameter> updatedParameters = new List<Parameter>();
                    updatedParameters.Clear();
                    // Domain is stored as the joined IED-plus-lDevice key, which DisplayGCBValues
                    // and ValidateGCB later compare against. The out list from each call isn't
                    // used.
                    gcb.ModifyParameter((Parameter)gcb.Parameters["Domain"], cmbLogicalDevice.Text, out updatedParameters, UpdateType.MODIFY);
                    updatedParameters.Clear();
                    // GCBName stores gcbXmlName, the value DisplayGCBValues matches on when the
                    // dialog is reopened for this element.
                    gcb.ModifyParameter((Parameter)gcb.Parameters["GCBName"], gcbDetails.gcbXmlName, out updatedParameters, UpdateType.MODIFY);
                    updatedParameters.Clear();
                    // The dataset is stored with the logical node and '$' in front, so lNode
                    // "LLN0" and dataset "DS1" give "LLN0$DS1".
                    gcb.ModifyParameter((Parameter)gcb.Parameters["DataSet"], gcbDetails.lNode + "$" + txtBxDataSet.Text, out updatedParameters, UpdateType.MODIFY);
                    updatedParameters.Clear();
                    gcb.ModifyParameter((Parameter)gcb.Parameters["MAC"], txtBxMac.Text, out updatedParameters, UpdateType.MODIFY);
                    updatedParameters.Clear();
                    gcb.ModifyParameter((Parameter)gcb.Parameters["AppID"], txtBxAppID.Text, out updatedParameters, UpdateType.MODIFY);
                    updatedParameters.Clear();
                    gcb.ModifyParameter((Parameter)gcb.Parameters["ConfRev"], txtBxConfigRev.Text, out updatedParameters, UpdateType.MODIFY);

                    // All parameters are updated before SaveElement, and isModify tells the
                    // controller whether this is a new element or a change to an existing one.
                    protocolConfigCtrlr.SaveElement(station, gcb, isModify);
                    // Only a new GCB is added to the tab form; an edited one is already there.
                    if (!isModify)
                    {
                        //Add the node to the tree
                        frmGCBTab.AddGCB(gcb);
                    }
                    // When the form is shown with ShowDialog, setting DialogResult closes it and
                    // reports OK to the caller.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion
        #region Designer

        /// <summary>
        /// The public combo boxes and text boxes can be reached from outside the form. Both combo
        /// boxes are sorted DropDownLists, and every detail text box is read-only, so their values
        /// come only from the parsed list.
        /// </summary>
        private GroupBox grpGCB;
        private Label lblLogicalDevice;
        private Label lblGCB;
        private Button btnCancel;
        private Button btnSave;
        public TextBox txtGCBName;
        private GroupBox grpBtns;
        private Label lblType;
        public ComboBox cmbLogicalDevice;
        public ComboBox cmbGCBName;
        private Label lblGCBName;
        public TextBox txtBxDataSet;
        private Label lblDataSet;
        private ListView lstVwFCDATags;
        private ColumnHeader colFCDATag;
        public TextBox txtBxConfigRev;
        private Label lblConfigRev;
        public TextBox txtBxAppID;
        private Label lblAppID;
        public TextBox txtBxMac;
        private Label lblMac;
        public TextBox txtBxType;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fclsGCB));
            this.grpGCB = new GroupBox();
            this.txtBxType = new TextBox();
            this.txtBxConfigRev = new TextBox();
            this.lblConfigRev = new Label();
            this.txtBxAppID = new TextBox();
            this.lblAppID = new Label();
            this.txtBxMac = new TextBox();
            this.lblMac = new Label();
            this.txtBxDataSet = new TextBox();
            this.lblDataSet = new Label();
            this.cmbGCBName = new ComboBox();
            this.lblGCBName = new Label();
            this.lblType = new Label();
            this.cmbLogicalDevice = new ComboBox();
            this.txtGCBName = new TextBox();
            this.lblLogicalDevice = new Label();
            this.lblGCB = new Label();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.grpBtns = new GroupBox();
            this.lstVwFCDATags = new ListView();
            this.colFCDATag = new ColumnHeader();
            this.grpGCB.SuspendLayout();
            this.grpBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGCB
            // 
            this.grpGCB.AccessibleDescription = null;
            this.grpGCB.AccessibleName = null;
            resources.ApplyResources(this.grpGCB, "grpGCB");
            this.grpGCB.BackgroundImage = null;
            this.grpGCB.Controls.Add(this.txtBxType);
            this.grpGCB.Controls.Add(this.txtBxConfigRev);
            this.grpGCB.Controls.Add(this.lblConfigRev);
            this.grpGCB.Controls.Add(this.txtBxAppID);
            this.grpGCB.Controls.Add(this.lblAppID);
            this.grpGCB.Controls.Add(this.txtBxMac);
            this.grpGCB.Controls.Add(this.lblMac);
            this.grpGCB.Controls.Add(this.txtBxDataSet);
            this.grpGCB.Controls.Add(this.lblDataSet);
            this.grpGCB.Controls.Add(this.cmbGCBName);
            this.grpGCB.Controls.Add(this.lblGCBName);
            this.grpGCB.Controls.Add(this.lblType);
            this.grpGCB.Controls.Add(this.cmbLogicalDevice);
            this.grpGCB.Controls.Add(this.txtGCBName);
            this.grpGCB.Controls.Add(this.lblLogicalDevice);
            this.grpGCB.Controls.Add(this.lblGCB);
            this.grpGCB.Font = null;
            this.grpGCB.Name = "grpGCB";
            this.grpGCB.TabStop = false;
            // 
            // txtBxType
            // 
            this.txtBxType.AccessibleDescription = null;
            this.txtBxType.AccessibleName = null;
            resources.ApplyResources(this.txtBxType, "txtBxType");
            this.txtBxType.BackgroundImage = null;
            this.txtBxType.Font = null;
            this.txtBxType.Name = "txtBxType";
            this.txtBxType.ReadOnly = true;
            // 
            // txtBxConfigRev
            // 
            this.txtBxConfigRev.AccessibleDescription = null;
            this.txtBxConfigRev.AccessibleName = null;
            resources.ApplyResources(this.txtBxConfigRev, "txtBxConfigRev");
            this.txtBxConfigRev.BackgroundImage = null;
            this.txtBxConfigRev.Font = null;
            this.txtBxConfigRev.Name = "txtBxConfigRev";
            this.txtBxConfigRev.ReadOnly = true;
            // 
            // lblConfigRev
            // 
            this.lblConfigRev.AccessibleDescription = null;
            this.lblConfigRev.AccessibleName = null;
            resources.ApplyResources(this.lblConfigRev, "lblConfigRev");
            this.lblConfigRev.Font = null;
            this.lblConfigRev.Name = "lblConfigRev";
            // 
            // txtBxAppID
            // 
            this.txtBxAppID.AccessibleDescription = null;
            this.txtBxAppID.AccessibleName = null;
            resources.ApplyResources(this.txtBxAppID, "txtBxAppID");
            this.txtBxAppID.BackgroundImage = null;
            this.txtBxAppID.Font = null;
            this.txtBxAppID.Name = "txtBxAppID";
            this.txtBxAppID.ReadOnly = true;
            // 
            // lblAppID
            // 
            this.lblAppID.AccessibleDescription = null;
            this.lblAppID.AccessibleName = null;
            resources.ApplyResources(this.lblAppID, "lblAppID");
            this.lblAppID.Font = null;
            this.lblAppID.Name = "lblAppID";
            // 
            // txtBxMac
            // 
            this.txtBxMac.AccessibleDescription = null;
            this.txtBxMac.AccessibleName = null;
            resources.ApplyResources(this.txtBxMac, "txtBxMac");
            this.txtBxMac.BackgroundImage = null;
            this.txtBxMac.Font = null;
            this.txtBxMac.Name = "txtBxMac";
            this.txtBxMac.ReadOnly = true;
            // 
            // lblMac
            // 
            this.lblMac.AccessibleDescription = null;
            this.lblMac.AccessibleName = null;
            resources.ApplyResources(this.lblMac, "lblMac");
            this.lblMac.Font = null;
            this.lblMac.Name = "lblMac";
            // 
            // txtBxDataSet
            // 
            this.txtBxDataSet.AccessibleDescription = null;
            this.txtBxDataSet.AccessibleName = null;
            resources.ApplyResources(this.txtBxDataSet, "txtBxDataSet");
            this.txtBxDataSet.BackgroundImage = null;
            this.txtBxDataSet.Font = null;
            this.txtBxDataSet.Name = "txtBxDataSet";
            this.txtBxDataSet.ReadOnly = true;
            // 
            // lblDataSet
            // 
            this.lblDataSet.AccessibleDescription = null;
            this.lblDataSet.AccessibleName = null;
            resources.ApplyResources(this.lblDataSet, "lblDataSet");
            this.lblDataSet.Font = null;
            this.lblDataSet.Name = "lblDataSet";
            // 
            // cmbGCBName
            // 
            this.cmbGCBName.AccessibleDescription = null;
            this.cmbGCBName.AccessibleName = null;
            resources.ApplyResources(this.cmbGCBName, "cmbGCBName");
            this.cmbGCBName.BackgroundImage = null;
            this.cmbGCBName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGCBName.Font = null;
            this.cmbGCBName.FormattingEnabled = true;
            this.cmbGCBName.Name = "cmbGCBName";
            this.cmbGCBName.Sorted = true;
            this.cmbGCBName.SelectedIndexChanged += new EventHandler(this.cmbGCBName_SelectedIndexChanged);
            // 
            // lblGCBName
            // 
            this.lblGCBName.AccessibleDescription = null;
            this.lblGCBName.AccessibleName = null;
            resources.ApplyResources(this.lblGCBName, "lblGCBName");
            this.lblGCBName.Font = null;
            this.lblGCBName.Name = "lblGCBName";
            // 
            // lblType
            // 
            this.lblType.AccessibleDescription = null;
            this.lblType.AccessibleName = null;
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Font = null;
            this.lblType.Name = "lblType";
            // 
            // cmbLogicalDevice
            // 
            this.cmbLogicalDevice.AccessibleDescription = null;
            this.cmbLogicalDevice.AccessibleName = null;
            resources.ApplyResources(this.cmbLogicalDevice, "cmbLogicalDevice");
            this.cmbLogicalDevice.BackgroundImage = null;
            this.cmbLogicalDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLogicalDevice.Font = null;
            this.cmbLogicalDevice.FormattingEnabled = true;
            this.cmbLogicalDevice.Name = "cmbLogicalDevice";
            this.cmbLogicalDevice.Sorted = true;
            this.cmbLogicalDevice.SelectedIndexChanged += new EventHandler(this.cmbLogicalDevice_SelectedIndexChanged);
            // 
            // txtGCBName
            // 
            this.txtGCBName.AccessibleDescription = null;
            this.txtGCBName.AccessibleName = null;
            resources.ApplyResources(this.txtGCBName, "txtGCBName");
            this.txtGCBName.BackgroundImage = null;
            this.txtGCBName.Font = null;
            this.txtGCBName.Name = "txtGCBName";
            this.txtGCBName.ReadOnly = true;
            // 
            // lblLogicalDevice
            // 
            this.lblLogicalDevice.AccessibleDescription = null;
            this.lblLogicalDevice.AccessibleName = null;
            resources.ApplyResources(this.lblLogicalDevice, "lblLogicalDevice");
            this.lblLogicalDevice.Font = null;
            this.lblLogicalDevice.Name = "lblLogicalDevice";
            // 
            // lblGCB
            // 
            this.lblGCB.AccessibleDescription = null;
            this.lblGCB.AccessibleName = null;
            resources.ApplyResources(this.lblGCB, "lblGCB");
            this.lblGCB.Font = null;
            this.lblGCB.Name = "lblGCB";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // grpBtns
            // 
            this.grpBtns.AccessibleDescription = null;
            this.grpBtns.AccessibleName = null;
            resources.ApplyResources(this.grpBtns, "grpBtns");
            this.grpBtns.BackgroundImage = null;
            this.grpBtns.Controls.Add(this.btnSave);
            this.grpBtns.Controls.Add(this.btnCancel);
            this.grpBtns.Font = null;
            this.grpBtns.Name = "grpBtns";
            this.grpBtns.TabStop = false;
            // 
            // lstVwFCDATags
            // 
            this.lstVwFCDATags.AccessibleDescription = null;
            this.lstVwFCDATags.AccessibleName = null;
            resources.ApplyResources(this.lstVwFCDATags, "lstVwFCDATags");
            this.lstVwFCDATags.BackColor = SystemColors.Control;
            this.lstVwFCDATags.BackgroundImage = null;
            this.lstVwFCDATags.Columns.AddRange(new ColumnHeader[] {
            this.colFCDATag});
            this.lstVwFCDATags.Font = null;
            this.lstVwFCDATags.FullRowSelect = true;
            this.lstVwFCDATags.GridLines = true;
            this.lstVwFCDATags.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstVwFCDATags.Name = "lstVwFCDATags";
            this.lstVwFCDATags.UseCompatibleStateImageBehavior = false;
            this.lstVwFCDATags.View = View.Details;
            // 
            // colFCDATag
            // 
            resources.ApplyResources(this.colFCDATag, "colFCDATag");
            // 
            // fclsGCB
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.lstVwFCDATags);
            this.Controls.Add(this.grpBtns);
            this.Controls.Add(this.grpGCB);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsGCB";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.grpGCB.ResumeLayout(false);
            this.grpGCB.PerformLayout();
            this.grpBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
