/*
 * Edits go into working copies held in the edited dictionary, one per PMU name and made on first
 * selection, so switching between PMUs keeps the changes. Nothing reaches the dataset until
 * SaveDataset. Before the grids change to another PMU, pending cell edits are ended so they land
 * in the PMU still shown. The isLoading flag silences the CellValueChanged handlers while code
 * fills or resets cells. A refused value sets isRefused, which SaveDataset checks after ending
 * edits so it can stop. The Copy methods rebuild PMUs and channels as new objects and carry
 * parameter values across by key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.Configuration.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.GlobalData;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118
{
    /// <summary>
    /// Chooses which PMUs of the super dataset (the station's configuration file) a dataset of a
    /// C37.118 master station holds. A new dataset gets a copy of each chosen PMU with its
    /// phasors, analogs and digitals and is added to the dataset tab; a modified one drops the
    /// PMUs no longer chosen and gets copies of the newly chosen. The collection is then saved.
    /// The PMU selected in the list is shown in the dataset's copy: its parameters, and its
    /// phasors, analogs and digitals with a tick each (only ticked channels are saved); the super
    /// PMU's channels that the copy lacks are listed unticked. Edits go to a working copy, which
    /// Save puts in the dataset.
    /// </summary>
    public class fclsPMUConfigDialog : Form
    {
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private C37118MasterStation station;
        private fclsDatasetTab datasetTab;
        /// <summary>
        /// When false, SaveDataset creates a new dataset; when true, the dataset passed to the
        /// constructor is rebuilt in place and must not be null.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Null when adding; the dataset being modified otherwise.
        /// </summary>
        private C37118MasterDataSet dataset;

        // The working copies of the PMUs shown so far, by name, and the one shown now.
        private Dictionary<string, C37118MasterPMU> edited = new Dictionary<string, C37118MasterPMU>();
        /// <summary>
        /// The working copy the grids show; every CellValueChanged handler writes into it.
        /// </summary>
        private C37118MasterPMU shownPMU;
        /// <summary>
        /// True while code sets cell values, so the CellValueChanged handlers return without
        /// treating those changes as edits.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Set by Refuse and cleared at the start of SaveDataset, so a value refused while edits
        /// are ended stops the save.
        /// </summary>
        private bool isRefused;

        private CheckedListBox lstPMU;
        private DataGridView dgvPMU;
        private DataGridView dgvPhasors;
        private DataGridView dgvAnalogs;
        private DataGridView dgvDigitals;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Passes a null dataset, so it suits adding only: with isModify true, the title line
        /// dereferences the dataset.
        /// </summary>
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

            // The dataset's PMU names decide which super entries start ticked; a name the super
            // dataset lacks is not listed at all.
            List<string> chosen = new List<string>();
            if (dataset != null)
            {
                foreach (C37118MasterPMU pmu in dataset.pmuList)
                    chosen.Add(pmu.pmuName);
            }
            // The super dataset is read without a null check and must exist here.
            foreach (C37118MasterPMU pmu in station.DataSetCollection.DataSetSuper.pmuList)
                lstPMU.Items.Add(pmu.pmuName, chosen.Contains(pmu.pmuName));
            Text = isModify ? dataset.DatasetName : Resource.add;
            // The handler is attached after the items are in, so setting SelectedIndex below is
            // what shows the first PMU.
            lstPMU.SelectedIndexChanged += new EventHandler(this.lstPMU_SelectedIndexChanged);
            if (lstPMU.Items.Count > 0)
                lstPMU.SelectedIndex = 0;
        }

        private C37118MasterPMU SuperPMU(string name)
        {
            return station.DataSetCollection.DataSetSuper.getPMU(name);
        }

        /// <summary>
        /// The working copy of a PMU: of the dataset's own, or of the super PMU's when the dataset
        /// lacks it.
        /// </summary>
        private C37118MasterPMU EditedPMU(string name)
        {
            // A copy is made only on a name's first selection; later selections return the same
            // object, so edits survive switching away and back.
            if (!edited.ContainsKey(name))
            {
                C37118MasterPMU own = dataset == null ? null : dataset.getPMU(name);
                // The dataset's own PMU is copied in preference to the super PMU, so a modified
                // dataset opens with its saved values.
                edited[name] = CopyPMU(own ?? SuperPMU(name));
            }
            return edited[name];
        }

        /// <summary>
        /// Ending edits fires CellValueChanged for any pending cell, so the value is written into
        /// the current shownPMU.
        /// </summary>
        private void EndEdits()
        {
            foreach (DataGridView grid in new DataGridView[] { dgvPMU, dgvPhasors, dgvAnalogs, dgvDigitals })
                grid.EndEdit();
        }

        private void lstPMU_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Must run before ShowPMU replaces shownPMU; otherwise a pending edit would be applied
            // to the newly selected PMU.
            EndEdits();
            if (lstPMU.SelectedItem != null)
                ShowPMU(EditedPMU((string)lstPMU.SelectedItem));
        }

        /// <summary>
        /// The display text of a channel parameter's XML value, found by key.
        /// </summary>
        private static string Shown(GenericObject channel, string key)
        {
            Parameter param = (Parameter)channel.Parameters[key];
            return param.GetDisplayValue(param.XmlInnerText);
        }

        private void ShowPMU(C37118MasterPMU pmu)
        {
            // Held true for the whole fill, covering all four grids.
            isLoading = true;
            shownPMU = pmu;
            C37118MasterPMU pmuSuper = SuperPMU(pmu.pmuName);
            dgvPMU.Rows.Clear();
            List<Parameter> shownParams = new List<Parameter>();
            // Only parameters with a header are shown, in XmlIndex order.
            foreach (Parameter param in pmu.Parameters.Values)
            {
                if (!string.IsNullOrEmpty(param.HeaderText))
                    shownParams.Add(param);
            }
            shownParams.Sort(delegate (Parameter a, Parameter b) { return a.XmlIndex.CompareTo(b.XmlIndex); });
            foreach (Parameter param in shownParams)
            {
                int rowIndex = dgvPMU.Rows.Add(param.HeaderText);
                DataGridViewRow row = dgvPMU.Rows[rowIndex];
                row.Tag = param;
                // A combo parameter's cell is swapped for a combo cell listing its display texts.
                // The value is set afterwards, so the combo holds it.
                if (param.DisplayControl == GridViewControlType.COMBOBOX)
                {
                    DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                    foreach (ComboBoxRange range in param.DisplayList)
                        comboCell.Items.Add(range.displayText);
                    row.Cells[1] = comboCell;
                }
                row.Cells[1].Value = param.GetDisplayValue(param.XmlInnerText);
            }
            // Phasors are matched to the super PMU's by Name. A row is ticked only when the copy
            // owns the channel and its status is "1", so channels taken from the super PMU always
            // start unticked.
            ShowChannels(dgvPhasors, pmu.c37PhasorObjList, pmuSuper.c37PhasorObjList, delegate (C37118MasterPhasor ph) { return ph.Name; },
                delegate (C37118MasterPhasor ph)
                {
                    return new object[] { pmu.c37PhasorObjList.Contains(ph) && ph.Status == "1", ph.Index, Shown(ph, "PHUNIT"), Shown(ph, "PSEQ"), ph.Name,
                        Shown(ph, "SCALE"), Shown(ph, "DATATYPE"), Shown(ph, "DATAFORMAT"), Shown(ph, "ANGADJ") };
                });
            ShowChannels(dgvAnalogs, pmu.c37AnalogObjList, pmuSuper.c37AnalogObjList, delegate (C37118MasterAnalog an) { return an.Name; },
                delegate (C37118MasterAnalog an) { return new object[] { pmu.c37AnalogObjList.Contains(an) && an.Status == "1", an.Index, an.Name, Shown(an, "SCALE") }; });
            // Digitals are matched by Index, not name. The last cell joins the DigDataList values
            // with a comma and a space.
            ShowChannels(dgvDigitals, pmu.c37DigObjList, pmuSuper.c37DigObjList, delegate (C37118MasterDigital dg) { return dg.Index; },
                delegate (C37118MasterDigital dg) { return new object[] { pmu.c37DigObjList.Contains(dg) && dg.Status == "1", dg.Index, string.Join(", ", new List<string>(dg.DigDataList.Values).ToArray()) }; });
            isLoading = false;
        }

        /// <summary>
        /// One row a channel in the super PMU's order: the copy's own channel, or the super PMU's
        /// when the copy lacks it; then the copy's channels that the super PMU lacks.
        /// </summary>
        private static void ShowChannels<T>(DataGridView grid, List<T> own, List<T> fromSuper, Func<T, string> id, Func<T, object[]> cells)
        {
            // For example, super [a, b, c] and own [b2, d], where b2 has b's id, gives rows [a,
            // b2, c, d].
            List<T> shown = new List<T>();
            foreach (T channel in fromSuper)
            {
                T mine = own.Find(delegate (T o) { return id(o) == id(channel); });
                shown.Add(mine != null ? mine : channel);
            }
            foreach (T channel in own)
            {
                if (!shown.Contains(channel))
                    shown.Add(channel);
            }
            grid.Rows.Clear();
            foreach (T channel in shown)
                grid.Rows[grid.Rows.Add(cells(channel))].Tag = channel;
        }

        /// <summary>
        /// The shown PMU's own channel of a row: a channel of the super PMU is copied into it, at
        /// its place in the grid, when it is first ticked or edited.
        /// </summary>
        private T Owned<T>(DataGridView grid, DataGridViewRow row, List<T> own, Func<T, T> copy, Action<T, string> setStatus)
        {
            // A row whose Tag is not in the own list still shows a super channel.
            T channel = (T)row.Tag;
            if (!own.Contains(channel))
            {
                // Counts the owned rows above this one, so the copy goes into the own list in grid
                // order. With rows [a(super), b2(own), c(super)] and c ticked, at is 1 and the
                // list becomes [b2, c copy].
                int at = 0;
                for (int i = 0; i < row.Index; i++)
                {
                    if (own.Contains((T)grid.Rows[i].Tag))
                        at++;
                }
                channel = copy(channel);
                // The status follows the row's tick cell. An edit in another column of an unticked
                // row therefore makes a channel with status "0", so editing alone never ticks it.
                setStatus(channel, Convert.ToBoolean(row.Cells[0].Value) ? "1" : "0");
                own.Insert(at, channel);
                // Retagging the row makes later edits of it find the owned copy.
                row.Tag = channel;
            }
            return channel;
        }

        /// <summary>
        /// Refuses a value: shows the message, if any, and puts the value held back in the cell.
        /// </summary>
        private void Refuse(DataGridViewCell cell, string message, string heldValue)
        {
            isRefused = true;
            // With a null message the value is reverted silently.
            if (message != null)
                MessageBox.Show(message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The revert is wrapped in isLoading so that setting the cell does not re-enter the
            // value handler.
            isLoading = true;
            cell.Value = heldValue;
            isLoading = false;
        }

        private void dgvPMU_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is a header cell.
            if (isLoading || e.RowIndex < 0)
                return;
            DataGridViewCell cell = dgvPMU.Rows[e.RowIndex].Cells[e.ColumnIndex];
            Parameter param = (Parameter)dgvPMU.Rows[e.RowIndex].Tag;
            // The cell holds display text; GetXmlValue turns it into the stored form before
            // validation.
            string newXmlValue = param.GetXmlValue(Convert.ToString(cell.Value));
            List<Parameter> changedParamList;
            // A valid value is applied to the working copy; an invalid one puts the previous
            // display value back in the cell.
            if (dgvParamFns.ValidateParam(shownPMU.Elementkey, param, newXmlValue))
                shownPMU.ModifyParameter(param, newXmlValue, out changedParamList, UpdateType.MODIFY);
            else
                Refuse(cell, null, param.GetDisplayValue(param.XmlInnerText));
        }

        private void dgvPhasors_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isLoading || e.RowIndex < 0)
                return;
            DataGridViewRow row = dgvPhasors.Rows[e.RowIndex];
            // Owned runs before the column is checked, so any change, tick or value, makes the
            // channel the copy's own.
            C37118MasterPhasor phasor = Owned(dgvPhasors, row, shownPMU.c37PhasorObjList, CopyPhasor, delegate (C37118MasterPhasor ph, string status) { ph.modifyStatus(status); });
            if (e.ColumnIndex == 0)
            {
                phasor.modifyStatus(Convert.ToBoolean(row.Cells[0].Value) ? "1" : "0");
                return;
            }
            // Columns 1, 4, 6 and 7 are read-only. That leaves the four columns that ShowPMU fills
            // from PHUNIT, PSEQ, SCALE and ANGADJ, one per branch below.
            string key = phasor.getParamKey(e.ColumnIndex);
            Parameter param = (Parameter)phasor.Parameters[key];
            string newXmlValue = param.GetXmlValue(Convert.ToString(row.Cells[e.ColumnIndex].Value).Trim());
            // An empty scale is refused with its own message, before general validation.
            if (key == "SCALE" && newXmlValue == string.Empty)
                Refuse(row.Cells[e.ColumnIndex], Resource.phasorscalevaluecannotbeemptypleasefillthevalues, Shown(phasor, key));
            else if (!dgvParamFns.ValidateParam(phasor.Elementkey, param, newXmlValue))
                Refuse(row.Cells[e.ColumnIndex], null, Shown(phasor, key));
            else if (key == "PHUNIT")
                phasor.ModifyPHunit(newXmlValue);
            else if (key == "PSEQ")
                phasor.ModifyPhSequence(newXmlValue);
            else if (key == "SCALE")
                phasor.ModifyScale(newXmlValue);
            else if (key == "ANGADJ")
                phasor.ModifyAngle(newXmlValue);
        }

        private void dgvAnalogs_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isLoading || e.RowIndex < 0)
                return;
            DataGridViewRow row = dgvAnalogs.Rows[e.RowIndex];
            C37118MasterAnalog analog = Owned(dgvAnalogs, row, shownPMU.c37AnalogObjList, CopyAnalog, delegate (C37118MasterAnalog an, string status) { an.modifyStatus(status); });
            // Only the tick column and the scale column are editable. The value is read for column
            // 0 too, but only a scale edit uses it.
            string value = Convert.ToString(row.Cells[e.ColumnIndex].Value).Trim();
            if (e.ColumnIndex == 0)
                analog.modifyStatus(Convert.ToBoolean(row.Cells[0].Value) ? "1" : "0");
            else if (value == string.Empty)
                Refuse(row.Cells[e.ColumnIndex], Resource.analogscalevaluecannotbeemptypleasefillthevalues, Shown(analog, "SCALE"));
            else
                analog.ModifyScale(value);
        }

        private void dgvDigitals_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isLoading || e.RowIndex < 0)
                return;
            DataGridViewRow row = dgvDigitals.Rows[e.RowIndex];
            C37118MasterDigital digital = Owned(dgvDigitals, row, shownPMU.c37DigObjList, CopyDigital, delegate (C37118MasterDigital dg, string status) { dg.modifyStatus(status); });
            // Both value columns are read-only, so every change here is a tick.
            digital.modifyStatus(Convert.ToBoolean(row.Cells[0].Value) ? "1" : "0");
        }

        /// <summary>
        /// Marks a PMU of the super dataset as chosen or not.
        /// </summary>
        public void SetChosen(string pmuName, bool isChosen)
        {
            // A name that is not listed is ignored.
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
            isRefused = false;
            // Ending edits first commits any pending value through its handler; if one was
            // refused, the save stops and the dialog stays open.
            EndEdits();
            if (isRefused)
                return false;
            if (lstPMU.CheckedItems.Count == 0)
            {
                MessageBox.Show(Resource.pleaseselectone + " PMU", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            List<string> chosen = new List<string>();
            foreach (object item in lstPMU.CheckedItems)
                chosen.Add((string)item);

            C37118MasterDataSetCollection collection = station.DataSetCollection;
            // A new dataset object is made only when adding; a modified one keeps its identity.
            if (!isModify)
                dataset = new C37118MasterDataSet(station);

            // PMUs no longer chosen go; the chosen ones take their working copy, or are copied in
            // when the dataset lacks them.
            List<C37118MasterPMU> pmus = new List<C37118MasterPMU>();
            // The PMU order follows the super dataset, not the order of ticking. Each chosen PMU
            // uses its working copy, else the dataset's own PMU, else a fresh copy. For example,
            // super [P1, P2, P3] with P1 edited and P1 and P3 ticked gives [edited P1, copy of
            // P3].
            foreach (C37118MasterPMU pmuSuper in collection.DataSetSuper.pmuList)
            {
                if (chosen.Contains(pmuSuper.pmuName))
                    pmus.Add(edited.ContainsKey(pmuSuper.pmuName) ? edited[pmuSuper.pmuName] : dataset.getPMU(pmuSuper.pmuName) ?? CopyPMU(pmuSuper));
            }
            // The list is built before clearing because dataset.getPMU above reads the old list.
            dataset.pmuList.Clear();
            dataset.pmuList.AddRange(pmus);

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
            // The whole collection is saved through its parent, for both add and modify.
            protocolConfigCtrlr.SaveElement(collection.Parent, collection, false);
            return true;
        }

        /// <summary>
        /// Copies values by key; a parameter the target does not have is skipped, and both the cell
        /// and XML forms are copied.
        /// </summary>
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
        /// A copy of a PMU (of the super dataset or of a dataset) with its phasors, analogs and
        /// digitals, their indexes and ticks.
        /// </summary>
        private C37118MasterPMU CopyPMU(C37118MasterPMU pmuFrom)
        {
            C37118MasterPMU newPMU = new C37118MasterPMU(station, pmuFrom.pmuName);
            newPMU.Station = pmuFrom.Station;
            newPMU.IDCode = pmuFrom.IDCode;
            newPMU.DataFormat = pmuFrom.DataFormat;
            // Station, IDCode and DataFormat are set before InitializeParameters. The copied
            // parameter values are laid over whatever it sets.
            newPMU.InitializeParameters();
            CopyParameters(pmuFrom, newPMU);
            // Each channel list is a new list of new channel objects, so edits to the copy do not
            // change the source's channels.
            newPMU.c37PhasorObjList = pmuFrom.c37PhasorObjList.ConvertAll(CopyPhasor);
            newPMU.c37AnalogObjList = pmuFrom.c37AnalogObjList.ConvertAll(CopyAnalog);
            newPMU.c37DigObjList = pmuFrom.c37DigObjList.ConvertAll(CopyDigital);
            return newPMU;
        }

        private C37118MasterPhasor CopyPhasor(C37118MasterPhasor ph)
        {
            C37118MasterPhasor newPhasor = new C37118MasterPhasor(station, ph.Name);
            // No InitializeParameters call is made here, so only the keys the constructor creates
            // receive values.
            CopyParameters(ph, newPhasor);
            newPhasor.Index = ph.Index;
            newPhasor.Status = ph.Status;
            return newPhasor;
        }

        private C37118MasterAnalog CopyAnalog(C37118MasterAnalog an)
        {
            C37118MasterAnalog newAnalog = new C37118MasterAnalog(station, an.Name);
            CopyParameters(an, newAnalog);
            newAnalog.Index = an.Index;
            newAnalog.Status = an.Status;
            return newAnalog;
        }

        private C37118MasterDigital CopyDigital(C37118MasterDigital dg)
        {
            C37118MasterDigital newDigital = new C37118MasterDigital(station, dg.digitalID);
            // DigDataList and Mask are set before InitializeParameters, as in CopyPMU's order.
            newDigital.DigDataList = dg.DigDataList;
            newDigital.Mask = dg.Mask;
            newDigital.InitializeParameters();
            CopyParameters(dg, newDigital);
            newDigital.Index = dg.Index;
            newDigital.Status = dg.Status;
            return newDigital;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog closes with OK only when the save succeeds. A failed check or an
                // exception leaves it open.
                if (SaveDataset())
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// A grid of the dialog; its first column, when ticks is true, is the channel's tick.
        /// </summary>
        private static DataGridView NewGrid(string name, bool ticks, DataGridViewCellEventHandler valueChanged, params string[] headers)
        {
            // Value columns are named "col" plus the column count at the time, so with a tick
            // column the first header's column is col1, and without one it is col0.
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = SystemColors.Control;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // The binding context is made now, before a combo cell's first edit (see dgvParamFns).
            grid.BindingContext = new BindingContext();
            // Cancelling DataError keeps a value that a combo column does not list from raising an
            // error dialog.
            grid.DataError += delegate (object s, DataGridViewDataErrorEventArgs e) { e.Cancel = true; };
            grid.CellValueChanged += valueChanged;
            if (ticks)
            {
                DataGridViewCheckBoxColumn colTick = new DataGridViewCheckBoxColumn();
                colTick.Name = "colTick";
                colTick.HeaderText = string.Empty;
                grid.Columns.Add(colTick);
            }
            foreach (string header in headers)
                grid.Columns.Add("col" + grid.Columns.Count, header);
            return grid;
        }

        private static TabPage NewPage(string text, Control control)
        {
            TabPage page = new TabPage(text);
            page.Controls.Add(control);
            return page;
        }

        /// <summary>
        /// The blank phasor only supplies headers and combo choices. Phasor columns 2 and 3 are
        /// removed and re-inserted at the same index as combo columns with the same name and
        /// header. Columns 1, 4, 6 and 7 stay read-only, matching the keys the phasor handler can
        /// apply.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstPMU = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Panel pnlBtm = new Panel();
            TabControl tabPMU = new TabControl();

            this.lstPMU.Name = "lstPMU";
            this.lstPMU.Dock = DockStyle.Left;
            this.lstPMU.Width = 120;

            // Phasor columns 2 to 8 are those that C37118MasterPhasor.getParamKey names.
            C37118MasterPhasor blankPhasor = new C37118MasterPhasor(new GenericObject(), string.Empty);
            List<string> phasorHeaders = new List<string>();
            phasorHeaders.Add("Index");
            for (int col = 2; col <= 8; col++)
                phasorHeaders.Add(((Parameter)blankPhasor.Parameters[blankPhasor.getParamKey(col)]).HeaderText);
            this.dgvPMU = NewGrid("dgvPMU", false, new DataGridViewCellEventHandler(this.dgvPMU_CellValueChanged), Resource.name, "Value");
            this.dgvPMU.Columns[0].ReadOnly = true;
            this.dgvPMU.Columns[1].MinimumWidth = 120;
            this.dgvPhasors = NewGrid("dgvPhasors", true, new DataGridViewCellEventHandler(this.dgvPhasors_CellValueChanged), phasorHeaders.ToArray());
            foreach (int col in new int[] { 1, 4, 6, 7 })
                this.dgvPhasors.Columns[col].ReadOnly = true;
            foreach (int col in new int[] { 2, 3 })
            {
                DataGridViewComboBoxColumn colCombo = new DataGridViewComboBoxColumn();
                colCombo.Name = this.dgvPhasors.Columns[col].Name;
                colCombo.HeaderText = this.dgvPhasors.Columns[col].HeaderText;
                foreach (ComboBoxRange range in ((Parameter)blankPhasor.Parameters[blankPhasor.getParamKey(col)]).DisplayList)
                    colCombo.Items.Add(range.displayText);
                this.dgvPhasors.Columns.RemoveAt(col);
                this.dgvPhasors.Columns.Insert(col, colCombo);
            }
            this.dgvAnalogs = NewGrid("dgvAnalogs", true, new DataGridViewCellEventHandler(this.dgvAnalogs_CellValueChanged), "Index", Resource.name, "Scale");
            this.dgvAnalogs.Columns[1].ReadOnly = true;
            this.dgvAnalogs.Columns[2].ReadOnly = true;
            this.dgvDigitals = NewGrid("dgvDigitals", true, new DataGridViewCellEventHandler(this.dgvDigitals_CellValueChanged), "Index", Resource.name);
            this.dgvDigitals.Columns[1].ReadOnly = true;
            this.dgvDigitals.Columns[2].ReadOnly = true;
            this.dgvDigitals.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            tabPMU.Dock = DockStyle.Fill;
            tabPMU.TabPages.Add(NewPage("PMU", this.dgvPMU));
            tabPMU.TabPages.Add(NewPage("Phasors", this.dgvPhasors));
            tabPMU.TabPages.Add(NewPage("Analogs", this.dgvAnalogs));
            tabPMU.TabPages.Add(NewPage("Digitals", this.dgvDigitals));

            this.btnOK.Text = Resource.save;
            this.btnOK.Location = new Point(590, 8);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = Resource.cancel;
            this.btnCancel.Location = new Point(675, 8);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            pnlBtm.Dock = DockStyle.Bottom;
            pnlBtm.Height = 41;
            pnlBtm.Controls.Add(this.btnOK);
            pnlBtm.Controls.Add(this.btnCancel);

            this.Controls.Add(tabPMU);
            this.Controls.Add(this.lstPMU);
            this.Controls.Add(pnlBtm);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(760, 380);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "fclsPMUConfigDialog";
        }
    }
}
