using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.Configuration.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118
{
    /// <summary>
    /// Chooses which PMUs of the super dataset (the station's configuration file) a dataset of a
    /// C37.118 master station holds. A new dataset gets a copy of each chosen PMU with its
    /// phasors, analogs and digitals and is added to the dataset tab; a modified one drops the
    /// PMUs no longer chosen and gets copies of the newly chosen. The collection is then saved.
    /// </summary>
    public class fclsPMUConfigDialog : Form
    {
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private C37118MasterStation station;
        private fclsDatasetTab datasetTab;
        private bool isModify;
        private C37118MasterDataSet dataset;

        private CheckedListBox lstPMU;
        private Button btnOK;
        private Button btnCancel;

        public fclsPMUConfigDialog(ProtocolConfigCtrlr protocolConfigCtrlr, C37118MasterStation station, fclsDatasetTab datasetTab, bool isModify)
            : this(protocolConfigCtrlr, station, datasetTab, isModify, null)
        {
        }

        public fclsPMUConfigDialog(ProtocolConfigCtrlr protocolConfigCtrlr, C37118MasterStation station, fclsDatasetTab datasetTab, bool isModify, C37118MasterDataSet dataset)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            this.datasetTab = datasetTab;
            this.isModify = isModify;
            this.dataset = dataset;
            InitializeComponent();

            List<string> chosen = new List<string>();
            if (dataset != null)
            {
                foreach (C37118MasterPMU pmu in dataset.pmuList)
                    chosen.Add(pmu.pmuName);
            }
            foreach (C37118MasterPMU pmu in station.DataSetCollection.DataSetSuper.pmuList)
                lstPMU.Items.Add(pmu.pmuName, chosen.Contains(pmu.pmuName));
            Text = isModify ? dataset.DatasetName : Resource.add;
        }

        /// <summary>
        /// Marks a PMU of the super dataset as chosen or not.
        /// </summary>
        public void SetChosen(string pmuName, bool isChosen)
        {
            int index = lstPMU.Items.IndexOf(pmuName);
            if (index >= 0)
                lstPMU.SetItemChecked(index, isChosen);
        }

        /// <summary>
        /// Builds or updates the dataset from the chosen PMUs and saves the collection; false,
        /// with a message, when no PMU is chosen.
        /// </summary>
        public bool SaveDataset()
        {
            if (lstPMU.CheckedItems.Count == 0)
            {
                MessageBox.Show(Resource.pleaseselectone + " PMU", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            List<string> chosen = new List<string>();
            foreach (object item in lstPMU.CheckedItems)
                chosen.Add((string)item);

            C37118MasterDataSetCollection collection = station.DataSetCollection;
            if (!isModify)
                dataset = new C37118MasterDataSet(station);

            // PMUs no longer chosen go; the chosen ones missing from the dataset are copied in.
            dataset.pmuList.RemoveAll(delegate (C37118MasterPMU pmu) { return !chosen.Contains(pmu.pmuName); });
            foreach (C37118MasterPMU pmuSuper in collection.DataSetSuper.pmuList)
            {
                if (chosen.Contains(pmuSuper.pmuName) && dataset.getPMU(pmuSuper.pmuName) == null)
                    dataset.pmuList.Add(CopyPMU(pmuSuper));
            }

            if (isModify)
            {
                collection.modifyCollection(dataset);
                datasetTab.modifyDataSetCollection(dataset);
            }
            else
            {
                collection.addToCollection(dataset);
                datasetTab.AddDataSetToDGV(dataset, false);
            }
            protocolConfigCtrlr.SaveElement(collection.Parent, collection, false);
            return true;
        }

        private static void CopyParameters(GenericObject from, GenericObject to)
        {
            foreach (Parameter pFrom in from.Parameters.Values)
            {
                Parameter pTo = (Parameter)to.Parameters[pFrom.Key];
                if (pTo != null)
                {
                    pTo.CellValue = pFrom.CellValue;
                    pTo.XmlInnerText = pFrom.XmlInnerText;
                }
            }
        }

        /// <summary>
        /// A copy of a PMU of the super dataset with its phasors, analogs and digitals.
        /// </summary>
        private C37118MasterPMU CopyPMU(C37118MasterPMU pmuSuper)
        {
            C37118MasterPMU newPMU = new C37118MasterPMU(station, pmuSuper.pmuName);
            newPMU.Station = pmuSuper.Station;
            newPMU.IDCode = pmuSuper.IDCode;
            newPMU.DataFormat = pmuSuper.DataFormat;
            newPMU.InitializeParameters();
            CopyParameters(pmuSuper, newPMU);
            foreach (C37118MasterPhasor ph in pmuSuper.c37PhasorObjList)
            {
                C37118MasterPhasor newPhasor = new C37118MasterPhasor(station, ph.Name);
                CopyParameters(ph, newPhasor);
                newPMU.c37PhasorObjList.Add(newPhasor);
            }
            foreach (C37118MasterAnalog an in pmuSuper.c37AnalogObjList)
            {
                C37118MasterAnalog newAnalog = new C37118MasterAnalog(station, an.Name);
                CopyParameters(an, newAnalog);
                newPMU.c37AnalogObjList.Add(newAnalog);
            }
            foreach (C37118MasterDigital dg in pmuSuper.c37DigObjList)
            {
                C37118MasterDigital newDigital = new C37118MasterDigital(station, dg.digitalID);
                newDigital.DigDataList = dg.DigDataList;
                newDigital.Mask = dg.Mask;
                newDigital.InitializeParameters();
                CopyParameters(dg, newDigital);
                newPMU.c37DigObjList.Add(newDigital);
            }
            return newPMU;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveDataset())
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void InitializeComponent()
        {
            this.lstPMU = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Panel pnlBtm = new Panel();

            this.lstPMU.Name = "lstPMU";
            this.lstPMU.Dock = DockStyle.Fill;
            this.lstPMU.CheckOnClick = true;

            this.btnOK.Text = Resource.save;
            this.btnOK.Location = new Point(130, 8);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = Resource.cancel;
            this.btnCancel.Location = new Point(215, 8);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            pnlBtm.Dock = DockStyle.Bottom;
            pnlBtm.Height = 41;
            pnlBtm.Controls.Add(this.btnOK);
            pnlBtm.Controls.Add(this.btnCancel);

            this.Controls.Add(this.lstPMU);
            this.Controls.Add(pnlBtm);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(300, 320);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "fclsPMUConfigDialog";
        }
    }
}
