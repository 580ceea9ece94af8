/*
 * Edits one GCB element of a Station in a modal Windows Forms dialog, either by typing values or
 * by picking them from an ICD (SCL) file. The Station constructor has the ProtocolConfigCtrlr
 * create a new element, while the GCB constructor edits an existing one; both load its Parameters
 * into the controls. Loading a file fills the logical-device combo. Choosing a device fills the
 * GCB-name combo, and choosing a name copies the MAC, application ID, configuration revision and
 * dataset name from the file into the text boxes. Save validates the controls, writes them into
 * the element and passes it to the controller; the form writes to the element only in SaveGCB.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public class fclsIEC61850SubscriberGCB : System.Windows.Forms.Form
    {
        #region "Local Variables"
        private tabPublisherOrSubscriberGCB parentForm;
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private Station station;
        private GCB gcb;
        /// <summary>
        /// True when editing an existing GCB. It selects ModifyElement over SaveElement on save and
        /// stops the element being added to the parent tab a second time.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Parsed ICD file. It stays null until a file is loaded, and it is replaced on each load.
        /// </summary>
        private XmlDocument xmlDoc;
        private XmlNamespaceManager xmlNSMngr;
        /// <summary>
        /// Logical-device combo entries (IED name joined to LDevice inst) mapped to their LDevice
        /// nodes. The file-driven combo handlers only act on text found here.
        /// </summary>
        private Dictionary<string, XmlNode> lDeviceList;
        /// <summary>
        /// GSEControl names of the selected logical device mapped to their nodes. It is rebuilt
        /// whenever the device selection changes.
        /// </summary>
        private Dictionary<string, XmlNode> gcbList;
        #endregion

        #region "Controls"
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlGCBDetTop;
        private System.Windows.Forms.Panel pnlGCBBtm;
        private System.Windows.Forms.Panel pnlGCBLeft;
        private System.Windows.Forms.Button btnEditDataset;
        private System.Windows.Forms.Panel pnlGCBRight;
        private System.Windows.Forms.ListView lstVwFCDATags;
        private System.Windows.Forms.ColumnHeader colFCDATag;
        private System.Windows.Forms.GroupBox grpGCB;
        public System.Windows.Forms.TextBox txtBxConfigRev;
        private System.Windows.Forms.Label lblConfigRev;
        public System.Windows.Forms.TextBox txtBxAppID;
        private System.Windows.Forms.Label lblAppID;
        private System.Windows.Forms.Label lblMac;
        public System.Windows.Forms.TextBox txtBxDataSet;
        private System.Windows.Forms.Label lblDataSet;
        private System.Windows.Forms.Label lblGCBName;
        private EasyConnect.SupportControls.MACAddressControl txtBxMac;
        private System.Windows.Forms.ComboBox cmbGCBName;
        private System.Windows.Forms.ComboBox cmbLDevice;
        private System.Windows.Forms.Label lblLDevice;
        private System.Windows.Forms.Button btnGCBFromFile;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructors"
        /// <summary>
        /// Creates a dialog for a new GCB under the given station.
        /// </summary>
        public fclsIEC61850SubscriberGCB(tabPublisherOrSubscriberGCB parentForm, ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitializeComponent();
            this.isModify = false;
            this.parentForm = parentForm;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            this.CreateNewGCB();
        }

        /// <summary>
        /// Edits an existing GCB. The station is taken from the element's parent, so that parent
        /// must be a Station or the cast throws.
        /// </summary>
        public fclsIEC61850SubscriberGCB(tabPublisherOrSubscriberGCB parentForm, ProtocolConfigCtrlr protocolConfigCtrlr, GCB gcb )
        {
            InitializeComponent();
            this.isModify = true;
            this.parentForm = parentForm;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = (Station)gcb.Parent;
            this.gcb = gcb;
            this.DisplayGCBValues();
        }
        #endregion

        #region "User Defined Functions"
        /// <summary>
        /// The controller builds the element, so the controls start out showing whatever default
        /// parameter values it supplies.
        /// </summary>
        private void CreateNewGCB()
        {
            this.gcb = (GCB)this.protocolConfigCtrlr.CreateElement(this.station, ElementType.GCB);
            this.DisplayGCBValues();
        }

        /// <summary>
        /// Copies the element's parameter cell values and dataset tags into the controls. The list
        /// view is cleared first so repeated calls do not duplicate tags.
        /// </summary>
        private void DisplayGCBValues()
        {
            this.cmbLDevice.Text = ((Parameter)this.gcb.Parameters["GCB_DOM"]).CellValue;
            this.cmbGCBName.Text = ((Parameter)this.gcb.Parameters["DISPLAY_GCB_NAME"]).CellValue;
            this.txtBxMac.Text = ((Parameter)this.gcb.Parameters["MAC"]).CellValue;
            this.txtBxAppID.Text = ((Parameter)this.gcb.Parameters["APP_ID"]).CellValue;
            this.txtBxConfigRev.Text = ((Parameter)this.gcb.Parameters["CONF_REV"]).CellValue;
            this.txtBxDataSet.Text = ((Parameter)this.gcb.Parameters["DISPLAY_DAT_SET"]).CellValue;
            this.lstVwFCDATags.Items.Clear();

            foreach (string fcdaTag in this.gcb.DatasetTags)
            {
                this.lstVwFCDATags.Items.Add(fcdaTag);
            }
        }

        /// <summary>
        /// Each edited parameter gets the same text in both XmlInnerText and CellValue. The derived
        /// tags are also rebuilt: with LDevice "IED1LD0", GCB name "gcb01" and dataset "ds1",
        /// GCB_NAME becomes "IED1LD0/LLN0$GO$gcb01" and DAT_SET becomes "LLN0$ds1".
        /// </summary>
        private void SaveGCB()
        {
            Parameter prm_LDevice = (Parameter)this.gcb.Parameters["GCB_DOM"];
            Parameter prm_GCBName = (Parameter)this.gcb.Parameters["DISPLAY_GCB_NAME"];
            Parameter prm_Mac = (Parameter)this.gcb.Parameters["MAC"];
            Parameter prm_AppID = (Parameter)this.gcb.Parameters["APP_ID"];
            Parameter prm_ConfRev = (Parameter)this.gcb.Parameters["CONF_REV"];
            Parameter prm_DataSet = (Parameter)this.gcb.Parameters["DISPLAY_DAT_SET"];
            Parameter prm_NumElements = (Parameter)this.gcb.Parameters["NUM_ELEM"];
            Parameter prm_GCBTag = (Parameter)this.gcb.Parameters["GCB_NAME"];
            Parameter prm_DatSetTag = (Parameter)this.gcb.Parameters["DAT_SET"];
            
            // The tag must be read before GCB_NAME is overwritten, so that ModifyElement receives
            // the tag the element was known by before this edit.
            string oldTag = prm_GCBTag.XmlInnerText;
            prm_LDevice.XmlInnerText = prm_LDevice.CellValue = this.cmbLDevice.Text;
            prm_GCBName.XmlInnerText = prm_GCBName.CellValue = this.cmbGCBName.Text;
            prm_Mac.XmlInnerText = prm_Mac.CellValue = this.txtBxMac.Text;
            prm_AppID.XmlInnerText = prm_AppID.CellValue = this.txtBxAppID.Text;
            prm_ConfRev.XmlInnerText = prm_ConfRev.CellValue = this.txtBxConfigRev.Text;
            prm_DataSet.XmlInnerText = prm_DataSet.CellValue = this.txtBxDataSet.Text;
            //Note: Number of elements in the FCDAs
            prm_NumElements.XmlInnerText = prm_NumElements.CellValue = Convert.ToString(this.lstVwFCDATags.Items.Count);
            prm_GCBTag.XmlInnerText = prm_GCBTag.CellValue = this.cmbLDevice.Text + "/LLN0$GO$" + this.cmbGCBName.Text;
            prm_DatSetTag.XmlInnerText = prm_DatSetTag.CellValue = "LLN0$" + this.txtBxDataSet.Text;

            //Clear previous list and add new.
            this.gcb.DatasetTags.Clear();

            foreach (ListViewItem itm in this.lstVwFCDATags.Items)
            {
                this.gcb.DatasetTags.Add(itm.Text);
            }

            if (this.isModify)
            {
                protocolConfigCtrlr.ModifyElement(this.gcb, oldTag);
            }
            else
            {
                protocolConfigCtrlr.SaveElement(this.station, this.gcb, this.isModify);
            }
        }

        /// <summary>
        /// The checks run in a fixed order, and the first failure shows its message and returns
        /// false, so the user sees one problem at a time. The application ID is not checked here.
        /// </summary>
        private bool validateGCB()
        {
            if (!GeneralValidation.IsValidName(this.cmbLDevice.Text))
            {
                MessageBox.Show(Resource.enteravalidldeviceinstance, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (!GeneralValidation.IsValidName(this.cmbGCBName.Text))
            {
                MessageBox.Show(Resource.enteravalidgcbname, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (!GeneralValidation.IsValidMACAdress(this.txtBxMac.Text))
            {
                MessageBox.Show(Resource.enteravalidmacaddress, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (!GeneralValidation.IsInt64(this.txtBxConfigRev.Text))
            {
                MessageBox.Show(Resource.enteravalidconfigurationrevision, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (!GeneralValidation.IsValidName(this.txtBxDataSet.Text))
            {
                MessageBox.Show(Resource.enteravaliddatasetname, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (this.lstVwFCDATags.Items.Count < 1)
            {
                MessageBox.Show(Resource.enteradatasetelements, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Rejects a second GCB in the same station with the same LDevice and display name. The
            // comparison uses the other elements' saved XmlInnerText. Excluding this.gcb lets an
            // edit that keeps its own name pass.
            foreach (GenericObject gen in this.station.ChildList)
            {
                if (gen is GCB)
                {
                    if (gen != this.gcb && ((Parameter)gen.Parameters["GCB_DOM"]).XmlInnerText == this.cmbLDevice.Text &&
                        ((Parameter)gen.Parameters["DISPLAY_GCB_NAME"]).XmlInnerText == this.cmbGCBName.Text)
                    {
                        MessageBox.Show(Resource.gcbwithname + " " + this.cmbGCBName.Text + " " + Resource.inldevice + " " + this.cmbLDevice.Text + " " + Resource.isalreadyexists, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region "Control Events"

        /// <summary>
        /// The designer also sets this button's DialogResult to Cancel, so the caller sees Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Passes a copy of the listed tags to the dataset editor. The list view is replaced only
        /// when that dialog returns OK. The element itself is updated later, in SaveGCB.
        /// </summary>
        private void btnEditDataset_Click(object sender, EventArgs e)
        {
            fclsDataSet frm;
            try
            {
                List<string> DatasetTags = new List<string>();

                foreach (ListViewItem itm in this.lstVwFCDATags.Items)
                {
                    DatasetTags.Add(itm.Text);
                }

                frm = new fclsDataSet(this.station, this.gcb, DatasetTags);
                frm.DatasetTags = new List<string>();

                //to started manage the operation on click ok
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.lstVwFCDATags.Items.Clear();
                    foreach (string newDatasetTag in frm.DatasetTags)
                    {
                        this.lstVwFCDATags.Items.Add(newDatasetTag);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, so the dialog stays open while
        /// validation fails or when saving throws.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.validateGCB())
                {
                    this.SaveGCB();

                    // The parent tab is told only about new elements. A modified element is
                    // already listed there.
                    if (!this.isModify)
                        this.parentForm.AddGCB(this.gcb);

                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Loads an ICD file and resets both file-driven combos from it. Any load or parse error is
        /// shown in a message box and the previous document stays in place.
        /// </summary>
        private void btnGCBFromFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.Title = "Open ICD File";
                fileDlg.Filter = "ICD Files(*.icd|*.icd";
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {

                    this.xmlDoc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities named in
                    // the file.
                    this.xmlDoc.XmlResolver = null;
                    StreamReader sReader = new StreamReader(fileDlg.FileName, Encoding.UTF8);
                    this.xmlDoc.Load(sReader);
                    sReader.Close();
                    // The XPath queries below use the "default" prefix, so they depend on this
                    // manager resolving it.
                    this.xmlNSMngr = XMLHandler.GetNameSpaceMgr(ref this.xmlDoc);
                    this.FillLDeviceList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Refreshes the GCB names only when the chosen text is a device taken from the loaded
        /// file.
        /// </summary>
        private void cmbLDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                
                if (this.lDeviceList != null && this.lDeviceList.ContainsKey(this.cmbLDevice.Text))
                    this.FillGCBList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Walks up from the GSEControl node: one level is LN0, two is the LDevice (inst), four is
        /// the AccessPoint (name) and five is the IED (name). These values are used to find the
        /// matching ConnectedAP and its GSE Address in the Communication section.
        /// </summary>
        private void cmbGCBName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.gcbList != null && this.gcbList.ContainsKey(this.cmbGCBName.Text))
                {
                    XmlNode gcbNode = this.gcbList[this.cmbGCBName.Text];
                    string iEDName = gcbNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes["name"].Value;
                    string apName = gcbNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes["name"].Value;
                    string ldInst = gcbNode.ParentNode.ParentNode.Attributes["inst"].Value;
                    string gcbName = gcbNode.Attributes["name"].Value;

                    // Matches on both IED name and access point name, because the same access
                    // point name can appear under several IEDs.
                    XmlNode gcbAPNode = this.xmlDoc.SelectSingleNode("//default:ConnectedAP[@iedName='" + iEDName + "' and @apName" +
                                                                    " = '" + apName + "']", this.xmlNSMngr);
                    if (gcbAPNode != null)
                    {
                        XmlNode gcbAddNode = gcbAPNode.SelectSingleNode(".//default:GSE[@ldInst='" + ldInst + "' and @cbName" +
                                                                        "='" + gcbName + "']/default:Address", this.xmlNSMngr);

                        if (gcbAddNode != null)
                        {
                            //Updating MAC Address by using address tag
                            foreach (XmlNode chNode in gcbAddNode.ChildNodes)
                            {
                                if ((chNode.Attributes["type"] != null) &&
                                    (chNode.Attributes["type"].Value == "MAC-Address"))
                                {
                                    this.txtBxMac.Text = chNode.InnerText;
                                }
                            }
                        }
                    }

                    //Updating  AppID , ConfigRev and dataSet name
                    if (gcbNode != null)
                    {
                        if (gcbNode.Attributes["appID"] != null && gcbNode.Attributes["appID"].Value != null)
                        {
                            this.txtBxAppID.Text = gcbNode.Attributes["appID"].Value;
                        }
                        else
                        {
                            MessageBox.Show(Resource.applicationidisnotpresentintheloadedicdfile, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        if (gcbNode.Attributes["confRev"] != null && gcbNode.Attributes["confRev"].Value != null)
                        {
                            this.txtBxConfigRev.Text = gcbNode.Attributes["confRev"].Value;
                        }
                        else
                        {
                            MessageBox.Show(Resource.configurationrevisionisnotpresentintheloadedicdfile, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        if (gcbNode.Attributes["datSet"] != null && gcbNode.Attributes["datSet"].Value != null)
                        {
                            this.txtBxDataSet.Text = gcbNode.Attributes["datSet"].Value;
                        }
                        else
                        {
                            MessageBox.Show(Resource.datasetnameisnotpresentintheloadedicdfile, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        /// <summary>
        /// Clears the GCB list as well as the device list, so names from an earlier file or device
        /// cannot stay selectable.
        /// </summary>
        private void FillLDeviceList()
        {
            this.lDeviceList = new Dictionary<string, XmlNode>();
            this.cmbLDevice.Items.Clear();
            this.gcbList = new Dictionary<string, XmlNode>();
            this.cmbGCBName.Items.Clear();


            foreach (XmlNode lNode in this.xmlDoc.SelectNodes("//default:LDevice", this.xmlNSMngr))
            {
                // The key joins the IED name (three levels up) with the inst with no separator.
                // For example, IED "IED1" and inst "LD0" give "IED1LD0". Two LDevices producing
                // the same key make Add throw, and the load handler then shows the error.
                string lDevInst = lNode.ParentNode.ParentNode.ParentNode.Attributes["name"].Value + lNode.Attributes["inst"].Value;
                this.lDeviceList.Add(lDevInst, lNode);
                this.cmbLDevice.Items.Add(lDevInst);
            }
        }

        /// <summary>
        /// Called only after a device selection. It searches every GSEControl below the selected
        /// LDevice, and a duplicate name makes Add throw.
        /// </summary>
        private void FillGCBList()
        {
            this.gcbList = new Dictionary<string, XmlNode>();
            this.cmbGCBName.Items.Clear();

            if (this.lDeviceList != null && this.lDeviceList.ContainsKey(this.cmbLDevice.Text))
            {
                XmlNode lDeviceNode = this.lDeviceList[this.cmbLDevice.Text];

                foreach (XmlNode gcbNode in lDeviceNode.SelectNodes(".//default:GSEControl", this.xmlNSMngr))
                {
                    string gcbName = gcbNode.Attributes["name"].Value;
                    this.gcbList.Add(gcbName, gcbNode);
                    this.cmbGCBName.Items.Add(gcbName);
                }
            }
        }

        #region "Designer"
        /// <summary>
        /// Disposes designer-held components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most layout and text come from the form's resource file through ApplyResources. The MAC
        /// control is set to six fields, and the Cancel button carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsIEC61850SubscriberGCB));
            this.pnlGCBBtm = new System.Windows.Forms.Panel();
            this.btnGCBFromFile = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnEditDataset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlGCBLeft = new System.Windows.Forms.Panel();
            this.pnlGCBDetTop = new System.Windows.Forms.Panel();
            this.pnlGCBRight = new System.Windows.Forms.Panel();
            this.lstVwFCDATags = new System.Windows.Forms.ListView();
            this.colFCDATag = new System.Windows.Forms.ColumnHeader();
            this.grpGCB = new System.Windows.Forms.GroupBox();
            this.cmbGCBName = new System.Windows.Forms.ComboBox();
            this.cmbLDevice = new System.Windows.Forms.ComboBox();
            this.lblLDevice = new System.Windows.Forms.Label();
            this.txtBxMac = new EasyConnect.SupportControls.MACAddressControl();
            this.txtBxConfigRev = new System.Windows.Forms.TextBox();
            this.lblConfigRev = new System.Windows.Forms.Label();
            this.txtBxAppID = new System.Windows.Forms.TextBox();
            this.lblAppID = new System.Windows.Forms.Label();
            this.lblMac = new System.Windows.Forms.Label();
            this.txtBxDataSet = new System.Windows.Forms.TextBox();
            this.lblDataSet = new System.Windows.Forms.Label();
            this.lblGCBName = new System.Windows.Forms.Label();
            this.pnlGCBBtm.SuspendLayout();
            this.grpGCB.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGCBBtm
            // 
            this.pnlGCBBtm.AccessibleDescription = null;
            this.pnlGCBBtm.AccessibleName = null;
            resources.ApplyResources(this.pnlGCBBtm, "pnlGCBBtm");
            this.pnlGCBBtm.BackgroundImage = null;
            this.pnlGCBBtm.Controls.Add(this.btnGCBFromFile);
            this.pnlGCBBtm.Controls.Add(this.btnSave);
            this.pnlGCBBtm.Controls.Add(this.btnEditDataset);
            this.pnlGCBBtm.Controls.Add(this.btnCancel);
            this.pnlGCBBtm.Font = null;
            this.pnlGCBBtm.Name = "pnlGCBBtm";
            // 
            // btnGCBFromFile
            // 
            this.btnGCBFromFile.AccessibleDescription = null;
            this.btnGCBFromFile.AccessibleName = null;
            resources.ApplyResources(this.btnGCBFromFile, "btnGCBFromFile");
            this.btnGCBFromFile.BackgroundImage = null;
            this.btnGCBFromFile.Font = null;
            this.btnGCBFromFile.Name = "btnGCBFromFile";
            this.btnGCBFromFile.UseVisualStyleBackColor = true;
            this.btnGCBFromFile.Click += new System.EventHandler(this.btnGCBFromFile_Click);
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
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnEditDataset
            // 
            this.btnEditDataset.AccessibleDescription = null;
            this.btnEditDataset.AccessibleName = null;
            resources.ApplyResources(this.btnEditDataset, "btnEditDataset");
            this.btnEditDataset.BackgroundImage = null;
            this.btnEditDataset.Font = null;
            this.btnEditDataset.Name = "btnEditDataset";
            this.btnEditDataset.UseVisualStyleBackColor = true;
            this.btnEditDataset.Click += new System.EventHandler(this.btnEditDataset_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlGCBLeft
            // 
            this.pnlGCBLeft.AccessibleDescription = null;
            this.pnlGCBLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlGCBLeft, "pnlGCBLeft");
            this.pnlGCBLeft.BackgroundImage = null;
            this.pnlGCBLeft.Font = null;
            this.pnlGCBLeft.Name = "pnlGCBLeft";
            // 
            // pnlGCBDetTop
            // 
            this.pnlGCBDetTop.AccessibleDescription = null;
            this.pnlGCBDetTop.AccessibleName = null;
            resources.ApplyResources(this.pnlGCBDetTop, "pnlGCBDetTop");
            this.pnlGCBDetTop.BackgroundImage = null;
            this.pnlGCBDetTop.Font = null;
            this.pnlGCBDetTop.Name = "pnlGCBDetTop";
            // 
            // pnlGCBRight
            // 
            this.pnlGCBRight.AccessibleDescription = null;
            this.pnlGCBRight.AccessibleName = null;
            resources.ApplyResources(this.pnlGCBRight, "pnlGCBRight");
            this.pnlGCBRight.BackgroundImage = null;
            this.pnlGCBRight.Font = null;
            this.pnlGCBRight.Name = "pnlGCBRight";
            // 
            // lstVwFCDATags
            // 
            this.lstVwFCDATags.AccessibleDescription = null;
            this.lstVwFCDATags.AccessibleName = null;
            resources.ApplyResources(this.lstVwFCDATags, "lstVwFCDATags");
            this.lstVwFCDATags.BackColor = System.Drawing.SystemColors.Control;
            this.lstVwFCDATags.BackgroundImage = null;
            this.lstVwFCDATags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFCDATag});
            this.lstVwFCDATags.Font = null;
            this.lstVwFCDATags.FullRowSelect = true;
            this.lstVwFCDATags.GridLines = true;
            this.lstVwFCDATags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVwFCDATags.Name = "lstVwFCDATags";
            this.lstVwFCDATags.UseCompatibleStateImageBehavior = false;
            this.lstVwFCDATags.View = System.Windows.Forms.View.Details;
            // 
            // colFCDATag
            // 
            resources.ApplyResources(this.colFCDATag, "colFCDATag");
            // 
            // grpGCB
            // 
            this.grpGCB.AccessibleDescription = null;
            this.grpGCB.AccessibleName = null;
            resources.ApplyResources(this.grpGCB, "grpGCB");
            this.grpGCB.BackgroundImage = null;
            this.grpGCB.Controls.Add(this.cmbGCBName);
            this.grpGCB.Controls.Add(this.cmbLDevice);
            this.grpGCB.Controls.Add(this.lblLDevice);
            this.grpGCB.Controls.Add(this.txtBxMac);
            this.grpGCB.Controls.Add(this.txtBxConfigRev);
            this.grpGCB.Controls.Add(this.lblConfigRev);
            this.grpGCB.Controls.Add(this.txtBxAppID);
            this.grpGCB.Controls.Add(this.lblAppID);
            this.grpGCB.Controls.Add(this.lblMac);
            this.grpGCB.Controls.Add(this.txtBxDataSet);
            this.grpGCB.Controls.Add(this.lblDataSet);
            this.grpGCB.Controls.Add(this.lblGCBName);
            this.grpGCB.Font = null;
            this.grpGCB.Name = "grpGCB";
            this.grpGCB.TabStop = false;
            // 
            // cmbGCBName
            // 
            this.cmbGCBName.AccessibleDescription = null;
            this.cmbGCBName.AccessibleName = null;
            resources.ApplyResources(this.cmbGCBName, "cmbGCBName");
            this.cmbGCBName.BackgroundImage = null;
            this.cmbGCBName.Font = null;
            this.cmbGCBName.FormattingEnabled = true;
            this.cmbGCBName.Name = "cmbGCBName";
            this.cmbGCBName.SelectedIndexChanged += new System.EventHandler(this.cmbGCBName_SelectedIndexChanged);
            // 
            // cmbLDevice
            // 
            this.cmbLDevice.AccessibleDescription = null;
            this.cmbLDevice.AccessibleName = null;
            resources.ApplyResources(this.cmbLDevice, "cmbLDevice");
            this.cmbLDevice.BackgroundImage = null;
            this.cmbLDevice.Font = null;
            this.cmbLDevice.FormattingEnabled = true;
            this.cmbLDevice.Name = "cmbLDevice";
            this.cmbLDevice.SelectedIndexChanged += new System.EventHandler(this.cmbLDevice_SelectedIndexChanged);
            // 
            // lblLDevice
            // 
            this.lblLDevice.AccessibleDescription = null;
            this.lblLDevice.AccessibleName = null;
            resources.ApplyResources(this.lblLDevice, "lblLDevice");
            this.lblLDevice.Font = null;
            this.lblLDevice.Name = "lblLDevice";
            // 
            // txtBxMac
            // 
            this.txtBxMac.AccessibleDescription = null;
            this.txtBxMac.AccessibleName = null;
            this.txtBxMac.AllowInternalTab = false;
            resources.ApplyResources(this.txtBxMac, "txtBxMac");
            this.txtBxMac.AutoHeight = true;
            this.txtBxMac.BackColor = System.Drawing.SystemColors.Window;
            this.txtBxMac.BackgroundImage = null;
            this.txtBxMac.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtBxMac.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBxMac.FieldCount = 6;
            this.txtBxMac.Font = null;
            this.txtBxMac.Name = "txtBxMac";
            this.txtBxMac.ReadOnly = false;
            // 
            // txtBxConfigRev
            // 
            this.txtBxConfigRev.AccessibleDescription = null;
            this.txtBxConfigRev.AccessibleName = null;
            resources.ApplyResources(this.txtBxConfigRev, "txtBxConfigRev");
            this.txtBxConfigRev.BackColor = System.Drawing.SystemColors.Window;
            this.txtBxConfigRev.BackgroundImage = null;
            this.txtBxConfigRev.Font = null;
            this.txtBxConfigRev.Name = "txtBxConfigRev";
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
            this.txtBxAppID.BackColor = System.Drawing.SystemColors.Window;
            this.txtBxAppID.BackgroundImage = null;
            this.txtBxAppID.Font = null;
            this.txtBxAppID.Name = "txtBxAppID";
            // 
            // lblAppID
            // 
            this.lblAppID.AccessibleDescription = null;
            this.lblAppID.AccessibleName = null;
            resources.ApplyResources(this.lblAppID, "lblAppID");
            this.lblAppID.Font = null;
            this.lblAppID.Name = "lblAppID";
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
            this.txtBxDataSet.BackColor = System.Drawing.SystemColors.Window;
            this.txtBxDataSet.BackgroundImage = null;
            this.txtBxDataSet.Font = null;
            this.txtBxDataSet.Name = "txtBxDataSet";
            // 
            // lblDataSet
            // 
            this.lblDataSet.AccessibleDescription = null;
            this.lblDataSet.AccessibleName = null;
            resources.ApplyResources(this.lblDataSet, "lblDataSet");
            this.lblDataSet.Font = null;
            this.lblDataSet.Name = "lblDataSet";
            // 
            // lblGCBName
            // 
            this.lblGCBName.AccessibleDescription = null;
            this.lblGCBName.AccessibleName = null;
            resources.ApplyResources(this.lblGCBName, "lblGCBName");
            this.lblGCBName.Font = null;
            this.lblGCBName.Name = "lblGCBName";
            // 
            // fclsIEC61850SubscriberGCB
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.grpGCB);
            this.Controls.Add(this.lstVwFCDATags);
            this.Controls.Add(this.pnlGCBRight);
            this.Controls.Add(this.pnlGCBBtm);
            this.Controls.Add(this.pnlGCBLeft);
            this.Controls.Add(this.pnlGCBDetTop);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsIEC61850SubscriberGCB";
            this.pnlGCBBtm.ResumeLayout(false);
            this.grpGCB.ResumeLayout(false);
            this.grpGCB.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
