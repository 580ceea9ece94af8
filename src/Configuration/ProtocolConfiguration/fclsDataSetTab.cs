/*
 * Shows and manages the datasets of one C37.118 master station in a borderless form that holds a
 * single-column grid and Add, View/Edit and Delete buttons. The grid always begins with the super
 * dataset, which createDataSetSuper builds from the station's configuration file. The datasets
 * added from it follow in collection order. Each refresh rebuilds createdDatasetCollection, the
 * map from grid text to dataset object that the button handlers use to find what a selected row
 * stands for. Every change to the collection is written back through the protocol controller's
 * SaveElement call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.DBManagement;

namespace EasyConnect.Configuration.ProtocolConfiguration
{
    /// <summary>
    /// Form hosted as a tab; it needs a ProtocolConfigCtrlr and a station, and optionally an event
    /// panel through setEventConfigPanel.
    /// </summary>
    public class fclsDatasetTab : Form
    {
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// Holds the station passed to the constructor, cast to its C37.118 master type; the
        /// dataset collection and the NODENO and FILENAME parameters are read from it.
        /// </summary>
        private C37118MasterStation station;
        /// <summary>
        /// Taken from the station in the constructor and kept as the same object, so changes made
        /// through it are what SaveElement persists.
        /// </summary>
        private C37118MasterDataSetCollection C37DataSetCollection = null;
        /// <summary>
        /// Keyed by the name shown in the grid row; DisplayDatasets replaces it with a new
        /// dictionary each time, so it only ever holds what the grid currently shows.
        /// </summary>
        private Dictionary<string, C37118MasterDataSet> createdDatasetCollection;
        private Button btnAddDataset;
        private DataGridView dgvDataset;
        private Panel panGCBBtns;
        private Panel panBtm;
        private Panel panRight;
        private Panel panLeft;
        private Panel panTop;
        private Button btnModDataset;
        private Button btnDelDataset;
        private DataGridViewTextBoxColumn colDatsets;
        public List<string> addedObisList = new List<string>();
        /// <summary>
        /// Set to true once createDataSetSuper has run.
        /// </summary>
        private bool isSuperSetCreated = false;
        /// <summary>
        /// Display name forced onto the super dataset; the modify and delete handlers compare row
        /// text against it to refuse changes to that row.
        /// </summary>
        private string SuperDatasetName = "Super Dataset";
        /// <summary>
        /// Key of the dataset opened for editing, which modifyDataSetCollection uses to replace its
        /// entry.
        /// </summary>
        private string currentDataSetName = "";
        /// <summary>
        /// Stays null until setEventConfigPanel is called; setEventParams does nothing while it is
        /// null.
        /// </summary>
        private fclsEventConfigPanel eventConfigPanel = null;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.ComponentModel.IContainer components = null;

        public fclsDatasetTab(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            // The grid must exist before DisplayDatasets fills it, so InitializeComponent runs
            // first.
            InitializeComponent();
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            // A station of any other runtime type throws InvalidCastException here.
            this.station = (C37118MasterStation)station;
            C37DataSetCollection = this.station.DataSetCollection;
            DisplayDatasets();
        }

        /// <summary>
        /// Rebuilds the super dataset from the station's retrieved configuration file, then
        /// refreshes the grid and the event panel's PMU lists and saves the collection, in that
        /// order.
        /// </summary>
        public void createDataSetSuper()
        {
            ClearAllDataSets();
            DeviceController devCtrlr = this.protocolConfigCtrlr.getDeviceController();
            string devID = devCtrlr.DevID;
            // The FILENAME parameter names the file; the folder path is assembled from the project
            // working folder, the device ID and the C_37118_Master protocol entry.
            Parameter filePath = (Parameter)station.Parameters["FILENAME"];
            string filename = filePath.CellValue;
            string lsPath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + devID + "\\" + ElementType.ProtocolConfiguration + "\\Protocols\\" + ProtocolList.getProtocol("C_37118_Master") + "\\" + filename;
            // The key is derived from element type, protocol and device ID, so one device gets one
            // dataset collection key.
            C37DataSetCollection.Elementkey = KeyGenerator.CreateKey(ElementType.Dataset, ProtocolList.getProtocol("C_37118_Master"), devID);
            C37DataSetCollection.createDataSetSuper(station, lsPath);
            // The order after this matters: the grid is filled from the new super dataset before
            // the PMU lists are repopulated, and the save runs last.
            isSuperSetCreated = true;
            DisplayDatasets();
            setEventParams();
            saveToXML();
        }

        /// <summary>
        /// Clears the grid and the name map, then adds the super dataset followed by every added
        /// dataset. If there is no super dataset, nothing is shown, even when DatasetCollection has
        /// entries.
        /// </summary>
        private void DisplayDatasets()
        {
            dgvDataset.Rows.Clear();
            createdDatasetCollection = new Dictionary<string, C37118MasterDataSet>();
            if (C37DataSetCollection.DataSetSuper != null)
            {
                C37118MasterDataSet dsSuper = C37DataSetCollection.DataSetSuper;
                AddDataSetToDGV(dsSuper, true);
                foreach (C37118MasterDataSet dAddedDataset in C37DataSetCollection.DatasetCollection)
                {
                    AddDataSetToDGV(dAddedDataset, false);
                }
            }
        }

        /// <summary>
        /// Adds one grid row for a dataset and records it in the name map; a null dataset adds
        /// nothing.
        /// </summary>
        public void AddDataSetToDGV(C37118MasterDataSet dataset, bool isSuperSet)
        {
            if (dataset != null)
            {
                // Rows.Add returns the index of the new row, which is used below to fill and
                // deselect it.
                int linkCount = dgvDataset.Rows.Add();
                if (isSuperSet)
                {
                    dataset.DatasetName = SuperDatasetName;
                }
                else
                {
                    // A dataset without a name gets the next ID from the collection, and its name
                    // is built from that ID, so ID 3 gives "Dataset3".
                    if (dataset.datasetName == null || dataset.datasetName == String.Empty)
                    {
                        dataset.DataSetID = C37DataSetCollection.getNextDatasetID();
                        this.Name = "Dataset" + dataset.DataSetID;
                        dataset.DatasetName = this.Name;
                    }
                }

                dgvDataset.Rows[linkCount].Cells[colDatsets.Index].Value = dataset.DatasetName;
                // Dictionary.Add throws ArgumentException if two datasets produce the same name,
                // which aborts the rest of the refresh.
                createdDatasetCollection.Add(dataset.DatasetName, dataset);
                dgvDataset.Rows[linkCount].Selected = false;
            }
        }

        /// <summary>
        /// Finds the first free "Dataset&lt;n&gt;" name, starting n at the row count minus one.
        /// With 4 rows it tries "Dataset3"; if that key is taken it tries "Dataset4", and so on
        /// until a name is not in the map.
        /// </summary>
        private String GenerateDataSetName()
        {
            bool search = true;
            String dsName = "";
            String dataSetPrefix = "Dataset";
            int NextSerialNo = dgvDataset.Rows.Count - 1;
            while (search == true)
            {
                dsName = dataSetPrefix + NextSerialNo;
                if (createdDatasetCollection.ContainsKey(dsName))
                {
                    NextSerialNo = NextSerialNo + 1;
                    dsName = String.Empty;
                }
                else
                {
                    search = false;
                    break;
                }
            }
            return dsName;
        }
        /// <summary>
        /// Clears only the grid rows; the name map and the collection are left as they are.
        /// </summary>
        private void ClearAllDataSets()
        {
            this.dgvDataset.Rows.Clear();
        }

        /// <summary>
        /// clears the selected rows of the dataset grid
        /// </summary>
        /// <param name="clearObjects"></param>
        private void ClearSelection(bool clearObjects)
        {
            // Nothing is deselected unless clearObjects is true.
            if (clearObjects && this.dgvDataset.SelectedRows != null)
            {
                foreach (DataGridViewRow dataGridViewRow in this.dgvDataset.SelectedRows)
                    dataGridViewRow.Selected = false;
            }
        }

        /// <summary>
        /// Gives this tab the event panel whose PMU lists must follow changes to the super dataset.
        /// </summary>
        public void setEventConfigPanel(fclsEventConfigPanel EventConfigPanel)
        {
            eventConfigPanel = EventConfigPanel;
        }

        /// <summary>
        /// Refreshes both the PMU list and the reference PMU list, so the event panel shows PMUs
        /// from the newly built super dataset.
        /// </summary>
        private void setEventParams()
        {
            if (eventConfigPanel != null)
            {
                eventConfigPanel.populatePMUList();
                eventConfigPanel.populateRefPMUList();
            }
        }

        /// <summary>
        /// Writes the whole dataset collection under its parent element through the protocol
        /// controller.
        /// </summary>
        private void saveToXML()
        {
            protocolConfigCtrlr.SaveElement(C37DataSetCollection.Parent, C37DataSetCollection, false);
        }

        private void btnAddDataSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Added datasets are drawn from the super dataset, so adding is refused until a
                // configuration file has produced one.
                if (C37DataSetCollection.DataSetSuper == null)
                {
                    MessageBox.Show("Please retrieve configuration file ", "No dataset found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The super dataset is held apart from DatasetCollection, so it does not count
                // toward the limit of 10.
                if (C37DataSetCollection.DatasetCollection.Count == 10)
                {
                    MessageBox.Show("Number of Datasets exceeds the maximum limit 10 ", "No : of Datasets exceeds 10 ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The dialog receives this tab and opens in add mode (false).
                fclsPMUConfigDialog datasetPanel = new fclsPMUConfigDialog(protocolConfigCtrlr, station,   this, false);
               
                datasetPanel.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnModifyDataset_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so anything other than exactly one selected row means
                // nothing is selected.
                if (dgvDataset.SelectedRows == null || dgvDataset.SelectedRows.Count != 1)
                {
                    MessageBox.Show("Select one dataset", "Modify", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (dgvDataset.SelectedRows != null && dgvDataset.SelectedRows.Count == 1)
                {
                    // With full-row selection and a single column, the first selected cell
                    // identifies the selected row, and cell 0 holds the dataset name.
                    DataGridViewCell selected = dgvDataset.SelectedCells[0];
                    DataGridViewRow row = dgvDataset.Rows[selected.RowIndex];
                    String dataSetName = row.Cells[0].Value.ToString();
                    if (dataSetName == SuperDatasetName)
                    {
                        MessageBox.Show("Super Dataset can not be modified", "Super Dataset Modify", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (createdDatasetCollection.ContainsKey(dataSetName))
                    {
                        // Recorded before the dialog opens, so modifyDataSetCollection can replace
                        // the right map entry while the dialog is shown.
                        currentDataSetName = dataSetName;
                        C37118MasterDataSet selectedDataSet = createdDatasetCollection[dataSetName];
                        if (selectedDataSet != null)
                        {
                            fclsPMUConfigDialog datasetPanel = new fclsPMUConfigDialog(protocolConfigCtrlr, station, this, true, selectedDataSet);
                            // ShowDialog blocks until the dialog closes; the grid and map are then
                            // rebuilt from the collection, so the map entry set by
                            // modifyDataSetCollection is replaced again.
                            datasetPanel.ShowDialog();
                            this.DisplayDatasets();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Delete Dataset from the grid and also from XML file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelDataset_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvDataset.SelectedRows == null || dgvDataset.SelectedRows.Count < 1)
                {
                    MessageBox.Show("Please select one Dataset to Delete", "Dataset Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The user confirms before any selection checks that follow, including the refusal
                // for the super dataset.
                if (MessageBox.Show("Do you want to delete Dataset?", "Dataset", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (dgvDataset.SelectedRows != null && dgvDataset.SelectedRows.Count == 1)
                    {
                        DataGridViewCell selected = dgvDataset.SelectedCells[0];
                        DataGridViewRow row = dgvDataset.Rows[selected.RowIndex];
                        String dsName = row.Cells[0].Value.ToString();
                        if (dsName == SuperDatasetName)
                        {
                            MessageBox.Show("Super Dataset can not be deleted", "Super Dataset Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        // Deletion goes ahead only when no output stream node on this station
                        // refers to the dataset by name.
                        if (checkDatasetBeforeDelete(dsName))
                        {
                            if (createdDatasetCollection.ContainsKey(dsName))
                            {
                                C37118MasterDataSet ToBeDeletedDS = createdDatasetCollection[dsName];
                                // The dataset leaves the collection and the map before the
                                // collection is saved, so the saved file no longer holds it.
                                C37DataSetCollection.deleteFromCollection(ToBeDeletedDS);
                                createdDatasetCollection.Remove(dsName);
                                protocolConfigCtrlr.SaveElement(C37DataSetCollection.Parent, C37DataSetCollection, false);
                            }
                            // The grid row is removed once the stream check passes, whether or not
                            // its name was found in the map.
                            dgvDataset.Rows.Remove(dgvDataset.SelectedRows[0]);
                        }
                    }
                    ClearSelection(true);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Replaces the map entry under currentDataSetName with the edited dataset; a non-dataset
        /// object throws InvalidCastException.
        /// </summary>
        internal void modifyDataSetCollection(GenericObject modifiedDataSet)
        {
            C37118MasterDataSet moddifedDS = (C37118MasterDataSet)modifiedDataSet;
            createdDatasetCollection[currentDataSetName] = moddifedDS;
        }

        /// <summary>
        /// Builds a new dataset holding a copy of every PMU in the super dataset, with its phasors,
        /// analogs and digitals, adds it to the collection and saves.
        /// </summary>
        private void addOneDefaultDataset()
        {
            C37118MasterDataSet dsSuper = C37DataSetCollection.DataSetSuper;
            C37118MasterStation parentStation = (C37118MasterStation)dsSuper.Parent;
            C37118MasterDataSet newDataSet = new C37118MasterDataSet(parentStation);
            foreach (C37118MasterPMU pmuSuper in dsSuper.pmuList)
            {
                C37118MasterPMU newPMU = new C37118MasterPMU(parentStation, pmuSuper.pmuName);
                newPMU.Station = pmuSuper.Station;
                newPMU.IDCode = pmuSuper.IDCode;
                newPMU.DataFormat = pmuSuper.DataFormat;
                // InitializeParameters is called before the copy loop; the values set by key below
                // come from the super PMU.
                newPMU.InitializeParameters();
                Parameter pSuper, pNew;
                // Each super parameter is matched to the new PMU's parameter with the same Key; a
                // key with no match is skipped, and a new parameter with no counterpart keeps its
                // own value.
                foreach (Object pmuParam in pmuSuper.Parameters.Values)
                {
                    pSuper = (Parameter)pmuParam;
                    foreach (Object objP in newPMU.Parameters.Values)
                    {
                        pNew = (Parameter)objP;
                        if (pNew.Key == pSuper.Key)
                        {
                            pNew.CellValue = pSuper.CellValue;
                            pNew.XmlInnerText = pSuper.XmlInnerText;
                            break;
                        }
                    }

                }
                // Phasors, analogs and digitals are copied by the same key-matching loop, each new
                // object created against the super dataset's parent station.
                foreach (C37118MasterPhasor ph in pmuSuper.c37PhasorObjList)
                {
                    C37118MasterPhasor newPhasor = new C37118MasterPhasor(parentStation, ph.Name);
                    foreach (Object objp in ph.Parameters.Values)
                    {
                        pSuper = (Parameter)objp;
                        foreach (Object objPhNew in newPhasor.Parameters.Values)
                        {
                            pNew = (Parameter)objPhNew;
                            if (pNew.Key == pSuper.Key)
                            {
                                pNew.CellValue = pSuper.CellValue;
                                pNew.XmlInnerText = pSuper.XmlInnerText;
                                break;
                            }
                        }

                    }
                    newPMU.c37PhasorObjList.Add(newPhasor);
                }
                foreach (C37118MasterAnalog an in pmuSuper.c37AnalogObjList)
                {
                    C37118MasterAnalog newAnalog = new C37118MasterAnalog(parentStation, an.Name);
                    foreach (Object op in an.Parameters.Values)
                    {
                        pSuper = (Parameter)op;
                        foreach (Object opAn in newAnalog.Parameters.Values)
                        {
                            pNew = (Parameter)opAn;
                            if (pNew.Key == pSuper.Key)
                            {
                                pNew.CellValue = pSuper.CellValue;
                                pNew.XmlInnerText = pSuper.XmlInnerText;
                                break;
                            }
                        }
                    }

                    newPMU.c37AnalogObjList.Add(newAnalog);
                }

                foreach (C37118MasterDigital dg in pmuSuper.c37DigObjList)
                {
                    C37118MasterDigital newDigital = new C37118MasterDigital(parentStation, dg.digitalID);
                    // DigDataList and Mask are assigned before InitializeParameters is called on
                    // the new digital.
                    newDigital.DigDataList = dg.DigDataList;
                    newDigital.Mask = dg.Mask;
                    newDigital.InitializeParameters();
                    foreach (Object opDg in dg.Parameters.Values)
                    {
                        pSuper = (Parameter)opDg;
                        foreach (Object opDgNew in newDigital.Parameters.Values)
                        {
                            pNew = (Parameter)opDgNew;
                            if (pNew.Key == pSuper.Key)
                            {
                                pNew.CellValue = pSuper.CellValue;
                                pNew.XmlInnerText = pSuper.XmlInnerText;
                                break;
                            }
                        }
                    }
                    newPMU.c37DigObjList.Add(newDigital);
                }
                newDataSet.pmuList.Add(newPMU);
            }

            C37DataSetCollection.addToCollection(newDataSet);
            protocolConfigCtrlr.SaveElement(C37DataSetCollection.Parent, C37DataSetCollection, false);
        }
        /// <summary>
        /// Returns false, after showing a message, when an output stream node refers to this
        /// station's node number and to the given dataset name.
        /// </summary>
        private bool checkDatasetBeforeDelete(String datasetName)
        {

            bool result = true;
            Parameter stationIDParam = (Parameter)station.Parameters["NODENO"];
            // Convert.ToInt32 throws FormatException on non-numeric text; the delete handler
            // catches it and shows the message.
            int stationID = Convert.ToInt32(stationIDParam.XmlInnerText);
            // Output streams are searched among the children of the station's grandparent: stream
            // channels, then their stream stations, then their node data.
            GenericObject parentChannel = station.Parent.Parent;
            C37118StreamStation stream;
            C37118StreamNodeData Node;
            Parameter NodeIdParam;
            int SNODENO;
            Parameter paramDS;
            String dataSet;
            foreach (GenericObject strm in parentChannel.ChildList)
            {
                if (strm is C37118StreamChannel)
                {
                    foreach (GenericObject loopStrm in strm.ChildList)
                    {
                        if (loopStrm is C37118StreamStation)
                        {
                            stream = (C37118StreamStation)loopStrm;
                            foreach (GenericObject nodeObj in stream.ChildList)
                            {
                                if (nodeObj is C37118StreamNodeData)
                                {
                                    Node = (C37118StreamNodeData)nodeObj;
                                    NodeIdParam = (Parameter)Node.Parameters["SNODENO"];
                                    SNODENO = Convert.ToInt32(NodeIdParam.XmlInnerText);
                                    paramDS = (Parameter)Node.Parameters["DATASET"];
                                    dataSet = paramDS.XmlInnerText;
                                    // A node matches only when both its SNODENO equals this
                                    // station's NODENO and its DATASET text equals the name, so a
                                    // dataset with the same name on another station does not block
                                    // deletion.
                                    if (stationID == SNODENO && datasetName == dataSet)
                                    {
                                        MessageBox.Show(datasetName + " Can not be deleted . Please de select this dataset from output stream ", "Dataset is used in output stream", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        result = false;
                                        // This break leaves only the node loop; other stream
                                        // stations are still scanned, and result stays false once
                                        // set.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return result;
        }

        #region Right Click Menu

        /// <summary>
        /// The menu item's Tag holds the help map ID set when the context menu was built.
        /// </summary>
        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem mnu = (MenuItem)sender;
                if (mnu.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)mnu.Tag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void dgvDataset_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hit = dgvDataset.HitTest(e.X, e.Y);
                // Only a right click on a data row in the first column qualifies; header hits
                // report row index -1 and are excluded.
                if (e.Button == MouseButtons.Right && hit.RowIndex > -1 && hit.ColumnIndex == 0)
                {
                    HelpMapIds mapid = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("C_37118_Master"), ElementType.MasterDataSet);
                    // The Help menu is shown only when a help page is mapped for C.37.118 master
                    // datasets.
                    if (mapid != HelpMapIds.NULL)
                    {
                        ContextMenu cntxtMenu = new ContextMenu();
                        MenuItem command = new MenuItem("Help", new System.EventHandler(helpMenuItem_OnClick));
                        command.Tag = mapid;
                        cntxtMenu.MenuItems.Add(command);
                        cntxtMenu.Show(dgvDataset, e.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created it, so the check prevents a
            // NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnAddDataset = new System.Windows.Forms.Button();
            this.dgvDataset = new System.Windows.Forms.DataGridView();
            this.colDatsets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panGCBBtns = new System.Windows.Forms.Panel();
            this.btnDelDataset = new System.Windows.Forms.Button();
            this.btnModDataset = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataset)).BeginInit();
            this.panGCBBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddDataset
            // 
            this.btnAddDataset.Location = new System.Drawing.Point(6, 9);
            this.btnAddDataset.Name = "btnAddDataset";
            this.btnAddDataset.Size = new System.Drawing.Size(117, 23);
            this.btnAddDataset.TabIndex = 6;
            this.btnAddDataset.Text = "Add Dataset";
            this.btnAddDataset.UseVisualStyleBackColor = true;
            this.btnAddDataset.Click += new System.EventHandler(this.btnAddDataSet_Click);
            // 
            // dgvDataset
            // 
            this.dgvDataset.AllowUserToAddRows = false;
            this.dgvDataset.AllowUserToDeleteRows = false;
            this.dgvDataset.AllowUserToResizeRows = false;
            this.dgvDataset.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDataset.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDataset.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDataset.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataset.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDatsets});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataset.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDataset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataset.EnableHeadersVisualStyles = false;
            this.dgvDataset.Location = new System.Drawing.Point(10, 10);
            this.dgvDataset.MultiSelect = false;
            this.dgvDataset.Name = "dgvDataset";
            this.dgvDataset.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDataset.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDataset.RowHeadersVisible = false;
            this.dgvDataset.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDataset.Size = new System.Drawing.Size(622, 423);
            this.dgvDataset.TabIndex = 15;
            this.dgvDataset.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvDataset_MouseDown);
            // 
            // colDatsets
            // 
            this.colDatsets.HeaderText = "DataSets";
            this.colDatsets.Name = "colDatsets";
            this.colDatsets.ReadOnly = true;
            // 
            // panGCBBtns
            // 
            this.panGCBBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panGCBBtns.Controls.Add(this.btnDelDataset);
            this.panGCBBtns.Controls.Add(this.btnModDataset);
            this.panGCBBtns.Controls.Add(this.btnAddDataset);
            this.panGCBBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panGCBBtns.Location = new System.Drawing.Point(10, 433);
            this.panGCBBtns.Name = "panGCBBtns";
            this.panGCBBtns.Size = new System.Drawing.Size(622, 40);
            this.panGCBBtns.TabIndex = 14;
            // 
            // btnDelDataset
            // 
            this.btnDelDataset.AutoSize = true;
            this.btnDelDataset.Location = new System.Drawing.Point(261, 9);
            this.btnDelDataset.Name = "btnDelDataset";
            this.btnDelDataset.Size = new System.Drawing.Size(120, 23);
            this.btnDelDataset.TabIndex = 9;
            this.btnDelDataset.Text = "Delete Dataset";
            this.btnDelDataset.UseVisualStyleBackColor = true;
            this.btnDelDataset.Click += new System.EventHandler(this.btnDelDataset_Click);
            // 
            // btnModDataset
            // 
            this.btnModDataset.AutoSize = true;
            this.btnModDataset.Location = new System.Drawing.Point(132, 9);
            this.btnModDataset.Name = "btnModDataset";
            this.btnModDataset.Size = new System.Drawing.Size(120, 23);
            this.btnModDataset.TabIndex = 8;
            this.btnModDataset.Text = "View/Edit Dataset";
            this.btnModDataset.UseVisualStyleBackColor = true;
            this.btnModDataset.Click += new System.EventHandler(this.btnModifyDataset_Click);
            // 
            // panBtm
            // 
            this.panBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBtm.Location = new System.Drawing.Point(10, 473);
            this.panBtm.Name = "panBtm";
            this.panBtm.Size = new System.Drawing.Size(622, 10);
            this.panBtm.TabIndex = 13;
            // 
            // panRight
            // 
            this.panRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRight.Location = new System.Drawing.Point(632, 10);
            this.panRight.Name = "panRight";
            this.panRight.Size = new System.Drawing.Size(10, 473);
            this.panRight.TabIndex = 12;
            // 
            // panLeft
            // 
            this.panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeft.Location = new System.Drawing.Point(0, 10);
            this.panLeft.Name = "panLeft";
            this.panLeft.Size = new System.Drawing.Size(10, 473);
            this.panLeft.TabIndex = 11;
            // 
            // panTop
            // 
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(642, 10);
            this.panTop.TabIndex = 10;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "DataSets";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 619;
            // 
            // fclsDatasetTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(642, 483);
            this.Controls.Add(this.dgvDataset);
            this.Controls.Add(this.panGCBBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsDatasetTab";
            this.Text = "Dataset ";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataset)).EndInit();
            this.panGCBBtns.ResumeLayout(false);
            this.panGCBBtns.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
