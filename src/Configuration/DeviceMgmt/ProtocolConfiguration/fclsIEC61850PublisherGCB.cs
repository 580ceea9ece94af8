/*
 * Lets the user fill in or change one GCB element's parameters and dataset tag list. One
 * constructor asks the controller to create a new GCB under a station; the other edits an existing
 * GCB and finds its station through the GCB's parent. In both cases DisplayGCBValues copies the
 * GCB's parameters and tags into the controls. The dataset button opens a modal fclsDataSet dialog
 * that can replace the tag list. Save first runs validateGCB, then SaveGCB writes the controls
 * back into the GCB and calls the controller; a new GCB is also handed to the parent form before
 * the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsIEC61850PublisherGCB : Form
    {
        /// <summary>
        /// Used only after a successful save in add mode, to give the new GCB to the parent through
        /// AddGCB.
        /// </summary>
        tabPublisherOrSubscriberGCB parentForm;
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private Station station;
        /// <summary>
        /// The element being edited, set by CreateNewGCB or by the edit constructor; every read and
        /// write goes through its Parameters collection, keyed by names such as "PGCBName".
        /// </summary>
        private GCB gcb;
        /// <summary>
        /// Chooses ModifyElement or SaveElement in SaveGCB, and decides in btnSave_Click whether
        /// AddGCB runs.
        /// </summary>
        bool isModify;

        /// <summary>
        /// InitializeComponent must run before CreateNewGCB, because DisplayGCBValues writes into
        /// the controls it creates.
        /// </summary>
        public fclsIEC61850PublisherGCB(tabPublisherOrSubscriberGCB parentForm, ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitializeComponent();
            isModify = false;

            this.parentForm = parentForm;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            CreateNewGCB();
        }

        public fclsIEC61850PublisherGCB(tabPublisherOrSubscriberGCB parentForm, ProtocolConfigCtrlr protocolConfigCtrlr, GCB gcb)
        {
            InitializeComponent();
            isModify = true;

            this.parentForm = parentForm;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            // The station is taken from the GCB's parent, so the duplicate-name check and the
            // dataset dialog look at that station's children.
            this.station = (Station)(object)gcb.Parent;
            this.gcb = gcb;
            DisplayGCBValues();
        }

        /// <summary>
        /// This method is used to create new GCB and to display on form
        /// </summary>
        private void CreateNewGCB()
        {            
            // The controller builds the element with its default parameters, and those defaults
            // are then shown on the form.
            gcb = (GCB)(object)protocolConfigCtrlr.CreateElement(station, GlobalData.ElementType.GCB);
            DisplayGCBValues();
        }

        /// <summary>
        /// This method is used to display the GCB values on the form
        /// </summary>
        private void DisplayGCBValues()
        {
            // The controls show each parameter's CellValue; SaveGCB later writes the edited text
            // to both CellValue and XmlInnerText.
            txtBxGCBName.Text = ((Parameter)gcb.Parameters["PGCBName"]).CellValue;
            txtBxMac.Text = ((Parameter)gcb.Parameters["MAC"]).CellValue;
            txtBxAppID.Text = ((Parameter)gcb.Parameters["AppID"]).CellValue;
            cmbVLANPriority.Text = ((Parameter)gcb.Parameters["VLANPriority"]).CellValue;
            txtBxVID.Text = ((Parameter)gcb.Parameters["VID"]).CellValue;
            txtBxConfigRev.Text = ((Parameter)gcb.Parameters["ConfRev"]).CellValue;
            txtBxDataSet.Text = ((Parameter)gcb.Parameters["DataSet"]).CellValue;
            // Clearing first keeps the list from repeating tags if the values are shown again.
            lstVwFCDATags.Items.Clear();
            foreach (string s in gcb.DatasetTags)
            {
                lstVwFCDATags.Items.Add(s);
            }
        }
        
        /// <summary>
        /// This method is used to save GCB Value
        /// </summary>
        private void SaveGCB()
        {
            Parameter pGCBName = (Parameter)gcb.Parameters["PGCBName"];
            Parameter mAC = (Parameter)gcb.Parameters["MAC"];
            Parameter appID = (Parameter)gcb.Parameters["AppID"];
            Parameter vLANPriority = (Parameter)gcb.Parameters["VLANPriority"];
            Parameter vID = (Parameter)gcb.Parameters["VID"];
            Parameter confRev = (Parameter)gcb.Parameters["ConfRev"];
            Parameter dataSet = (Parameter)gcb.Parameters["DataSet"];
            Parameter numdatelems = (Parameter)gcb.Parameters["Numdatelems"];

            // The stored name is kept before it is overwritten, because ModifyElement receives the
            // previous name along with the updated GCB; renaming "A" to "B" passes "A".
            string oldName = pGCBName.XmlInnerText;

            pGCBName.XmlInnerText = pGCBName.CellValue = txtBxGCBName.Text;
            mAC.XmlInnerText = mAC.CellValue = txtBxMac.Text;
            appID.XmlInnerText = appID.CellValue = txtBxAppID.Text;
            vLANPriority.XmlInnerText = vLANPriority.CellValue = cmbVLANPriority.Text;
            vID.XmlInnerText = vID.CellValue = txtBxVID.Text;
            confRev.XmlInnerText = confRev.CellValue = txtBxConfigRev.Text;
            dataSet.XmlInnerText = dataSet.CellValue = txtBxDataSet.Text;
            // The element count comes from the list, not from a control; three tags store "3".
            numdatelems.XmlInnerText = numdatelems.CellValue = Convert.ToString(lstVwFCDATags.Items.Count);
            // The tag list is rebuilt from the list view in its shown order, so tags removed in
            // the dataset dialog are dropped here too.
            gcb.DatasetTags.Clear();
            foreach (ListViewItem someItem in lstVwFCDATags.Items)
            {
                gcb.DatasetTags.Add(someItem.Text);
            }

            if (isModify)
            {
                protocolConfigCtrlr.ModifyElement(gcb, oldName);
            }
            else
            {
                protocolConfigCtrlr.SaveElement(station, gcb, isModify);
            }
        }

        /// <summary>
        /// For validation of GCB Data
        /// </summary>
        /// <returns>bool</returns>
        private bool validateGCB()
        {
            // The checks run in a fixed order, and the first field that fails shows its message
            // and returns false, so each click shows at most one message.
            if (!GlobalData.GeneralValidation.IsValidName(txtBxGCBName.Text))
            {
                MessageBox.Show(Resource.enteravalidgcbname, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!GlobalData.GeneralValidation.IsValidMACAdress(txtBxMac.Text))
            {
                MessageBox.Show(Resource.enteravalidmacaddress, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!GlobalData.GeneralValidation.IsValidApplicationID(txtBxAppID.Text))
            {
                MessageBox.Show(Resource.enteravalidapplicationid + "\n" + Resource.appidcharactersshallbelimitedto09andafandmaximumlengthof4characters, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbVLANPriority.Text))
            {
                MessageBox.Show(Resource.selectvlanpriority, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!GlobalData.GeneralValidation.IsValidVLANID(txtBxVID.Text))
            {
                MessageBox.Show(Resource.enteravalidvlanid + "\n" + Resource.vlanidcharactersshallbelimitedto09andafandmaximumlengthof3characters, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!GlobalData.GeneralValidation.IsInt64(txtBxConfigRev.Text))
            {
                MessageBox.Show(Resource.enteravalidconfigurationrevision, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!GlobalData.GeneralValidation.IsValidName(txtBxDataSet.Text))
            {
                MessageBox.Show(Resource.enteravaliddatasetname, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (lstVwFCDATags.Items.Count < 1)
            {
                MessageBox.Show(Resource.enteradatasetelements, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                // Each other GCB under the station is compared by its stored XmlInnerText name
                // with an exact, case-sensitive match; the GCB being edited is skipped by
                // reference, so keeping its own name passes.
                foreach (EasyConnect.EasyConnectObjects.GenericObject someGen in station.ChildList)
                {
                    if ((someGen is GCB) && (someGen != gcb))
                    {
                        if (((Parameter)((GCB)someGen).Parameters["PGCBName"]).XmlInnerText == txtBxGCBName.Text)
                        {
                            MessageBox.Show(Resource.gcbwithname + txtBxGCBName.Text + Resource.isalreadyexists, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                }
                return true;
            }
        }
            
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The Cancel button also has DialogResult.Cancel set in the designer, so the
                // caller sees Cancel.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnEditDataset_Click(object sender, EventArgs e)
        {
            try
            {
                // The current tags are copied and passed to the dataset dialog. The list view is
                // replaced only when that dialog returns OK, so cancelling it keeps the previous
                // tags.
                List<string> previousDataSetTags = new List<string>();
                foreach (ListViewItem s in lstVwFCDATags.Items) previousDataSetTags.Add(s.Text);
                fclsDataSet frmDataSet = new fclsDataSet(station, gcb, previousDataSetTags);
                // The dialog's result list starts empty, so only the tags it fills in are copied
                // back.
                frmDataSet.DatasetTags = new List<string>();
                if (frmDataSet.ShowDialog() == DialogResult.OK)
                {
                    lstVwFCDATags.Items.Clear();
                    foreach (string item in frmDataSet.DatasetTags)
                    {
                        lstVwFCDATags.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveGCB changes the GCB's parameters in place, so it must run only after every
                // check passes, or a rejected entry would still change the element.
                if (validateGCB())
                {
                    SaveGCB();
                    // Only a GCB created in this session is passed to the parent form.
                    if (!isModify)
                        parentForm.AddGCB(gcb);
                    // Setting DialogResult on a modal form closes it and returns OK to the caller.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }  
    }
}
