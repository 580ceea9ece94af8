using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The module view of an MRTU device: the on-board 8 DI, 4 AI and 6 DO modules and the
    /// optional 12 DI add-on module, one tab each. A double-click on a channel opens the channel
    /// pop-up; a value typed into a channel's cell is checked and applied as the pop-up applies
    /// it. One form is kept per device.
    /// </summary>
    public class fclsMRTU : Form
    {
        public static Dictionary<string, fclsMRTU> listMRTU = new Dictionary<string, fclsMRTU>();
        public static bool isMRTUOnline = false;
        public static Converter onlineDevice = null;

        public DeviceController devctlr;
        private string devID;
        private int currentPno = 0;

        private TabControl tabModules;
        private Button btnAddOn;
        private Dictionary<TabPage, GenericObject> modules = new Dictionary<TabPage, GenericObject>();
        private GenericObject diModule;
        private GenericObject addOnModule;
        private GenericObject doModule;
        private GridCellEdit cellEdit = new GridCellEdit();

        public static fclsMRTU Instance(string devID, DeviceController devCtrlr, Dictionary<int, Dictionary<int, Hashtable>> rowVal)
        {
            if (!listMRTU.ContainsKey(devID))
            {
                listMRTU.Add(devID, new fclsMRTU(devID, devCtrlr, rowVal));
            }
            return listMRTU[devID];
        }

        /// <summary>
        /// Ends the online view of a device that is being deleted.
        /// </summary>
        public static void disconnectWhenDeleted()
        {
            isMRTUOnline = false;
            onlineDevice = null;
        }

        /// <summary>
        /// Loaded rows come grouped as the device file loader sorts them: 1 the on-board DI, 2 the
        /// rows of GPC 4 and 5 (the DO channels), 3 the rows of GPC 3 (the AI channels) and 4 the
        /// add-on DI module.
        /// </summary>
        private fclsMRTU(string devID, DeviceController devCtrlr, Dictionary<int, Dictionary<int, Hashtable>> rowVal)
        {
            this.devID = devID;
            this.devctlr = devCtrlr;
            InitializeComponent();
            Station station = devctlr.GetStation(1);

            DataGridView dgv = NewModuleTab("8 DI");
            diModule = (rowVal != null && rowVal.ContainsKey(1)) ? new MRTUDIModule(devctlr, station, dgv, devID, 8, rowVal[1]) : new MRTUDIModule(devctlr, station, dgv, devID, 8);
            modules.Add(tabModules.TabPages[tabModules.TabPages.Count - 1], diModule);

            dgv = NewModuleTab("4 AI");
            GenericObject aiModule = (rowVal != null && rowVal.ContainsKey(3)) ? new MRTUAIModule(devctlr, station, dgv, devID, rowVal[3]) : new MRTUAIModule(devctlr, station, dgv, devID);
            modules.Add(tabModules.TabPages[tabModules.TabPages.Count - 1], aiModule);

            dgv = NewModuleTab("6 DO");
            doModule = (rowVal != null && rowVal.ContainsKey(2)) ? new MRTUDOModule(devctlr, station, dgv, devID, rowVal[2]) : new MRTUDOModule(devctlr, station, dgv, devID);
            modules.Add(tabModules.TabPages[tabModules.TabPages.Count - 1], doModule);

            if (rowVal != null && rowVal.ContainsKey(4))
            {
                dgv = NewModuleTab("12 DI");
                addOnModule = new MRTUDIModule(devctlr, station, dgv, devID, 12, rowVal[4]);
                modules.Add(tabModules.TabPages[tabModules.TabPages.Count - 1], addOnModule);
                btnAddOn.Enabled = false;
            }
        }

        private void InitializeComponent()
        {
            this.tabModules = new TabControl();
            this.btnAddOn = new Button();
            this.tabModules.Dock = DockStyle.Fill;
            this.btnAddOn.Text = "Add 12 DI Module";
            this.btnAddOn.Dock = DockStyle.Top;
            this.btnAddOn.Click += new EventHandler(this.btnAddOn_Click);
            this.Controls.Add(this.tabModules);
            this.Controls.Add(this.btnAddOn);
            this.Text = "MRTU";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = new Size(900, 500);
        }

        private DataGridView NewModuleTab(string text)
        {
            TabPage page = new TabPage(text);
            DataGridView dgv = new DataGridView();
            dgv.Dock = DockStyle.Fill;
            dgv.AllowUserToAddRows = false;
            dgv.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvRow_CellDoubleClick);
            dgv.EditingControlShowing += delegate(object sender, DataGridViewEditingControlShowingEventArgs e) { cellEdit.Watch(e.Control); };
            dgv.CellValueChanged += new DataGridViewCellEventHandler(this.dgvRow_CellValueChanged);
            page.Controls.Add(dgv);
            tabModules.TabPages.Add(page);
            return dgv;
        }

        private void btnAddOn_Click(object sender, EventArgs e)
        {
            DataGridView dgv = NewModuleTab("12 DI");
            addOnModule = new MRTUDIModule(devctlr, devctlr.GetStation(1), dgv, devID, 12);
            modules.Add(tabModules.TabPages[tabModules.TabPages.Count - 1], addOnModule);
            tabModules.SelectedIndex = tabModules.TabPages.Count - 1;
            btnAddOn.Enabled = false;
        }

        private DataGridView CurrentGrid
        {
            get { return (DataGridView)tabModules.SelectedTab.Controls[0]; }
        }

        private void dgvRow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            TabPage page = tabModules.SelectedTab;
            GenericObject module = modules[page];
            string pno = Convert.ToString(CurrentGrid.Rows[e.RowIndex].Cells[0].Value);
            foreach (GenericObject child in module.ChildList)
            {
                if (child is Row && child.Parameters.ContainsKey("PNO") && ((Parameter)child.Parameters["PNO"]).XmlInnerText == pno)
                {
                    currentPno = Convert.ToInt32(pno);
                    using (fclsRTUPopUp popUp = new fclsRTUPopUp((Row)child, this, module, page.Text))
                    {
                        popUp.ShowDialog(this);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A typed value goes through the pop-up's checks and the controller, as the pop-up's
        /// ModifyParameter sends it; the cell then shows what the channel holds, so a refused value
        /// gives way to the old one. Mono's grid never reports the cell dirty: GridCellEdit sees
        /// the typed text.
        /// </summary>
        private void dgvRow_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex < 0 || !cellEdit.IsDirty(dgv))
                return;
            cellEdit.Applied();
            GenericObject module = modules[tabModules.SelectedTab];
            string pno = Convert.ToString(dgv.Rows[e.RowIndex].Cells[0].Value);
            Row row = null;
            foreach (GenericObject child in module.ChildList)
            {
                if (child is Row && child.Parameters.ContainsKey("PNO") && ((Parameter)child.Parameters["PNO"]).XmlInnerText == pno)
                    row = (Row)child;
            }
            Parameter param = row == null ? null : (Parameter)row.Parameters[dgv.Columns[e.ColumnIndex].Name];
            if (param == null)
                return;
            DataGridViewCell cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
            try
            {
                ConfigurationController configCtrl = ConfigurationController.Instance();
                string text = Convert.ToString(cell.Value);
                string xmlValue = param.GetXmlValue(text);
                List<Parameter> changed;
                currentPno = Convert.ToInt32(pno);
                if (IsOffered(param, text) && (param.Key != "OT" || IsValidOT(module, dgv.Rows.Count, text))
                    && dgvParamFns.ValidateParam(row.Elementkey, param, xmlValue))
                {
                    // As the pop-up stores them: integers without leading zeros, floats with a point.
                    if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
                        xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));
                    if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX && !xmlValue.Contains("."))
                        xmlValue = string.Format("{0:F1}", Convert.ToDouble(xmlValue));
                    if (configCtrl.ModifyParameter(row.Elementkey, param, xmlValue, out changed, UpdateType.MODIFY))
                    {
                        foreach (Parameter dependent in changed)
                            dgvCardFns.changeCellValue(dgv, e.RowIndex, dependent);
                        List<ParamDependency> dependencies;
                        configCtrl.ModifyInterdependencyParameters(row.Elementkey, param, out dependencies, UpdateType.MODIFY);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            cell.Value = param.CellValue;
        }

        /// <summary>
        /// The pop-up offers a combo box's values from its list alone.
        /// </summary>
        private static bool IsOffered(Parameter param, string text)
        {
            if (param.DisplayControl != GridViewControlType.COMBOBOX || param.DisplayList.Count == 0)
                return true;
            foreach (object range in param.DisplayList)
            {
                if (range is ComboBoxRange && ((ComboBoxRange)range).displayText == text)
                    return true;
            }
            MessageBox.Show(Resource.select + " " + param.HeaderText + " " + Resource.fromthelist, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// The pop-up's check of a double type: the point needs a next point on its module, not a
        /// double point itself, and neither may be the feedback address of a DO point.
        /// </summary>
        private bool IsValidOT(GenericObject module, int maxLimit, string value)
        {
            if (value != "Double Indication" && value != "Double Command")
                return true;
            if (currentPno == maxLimit)
            {
                MessageBox.Show(value == "Double Indication" ? Resource.thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint
                    : Resource.thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint, Resource.error);
                return false;
            }
            if (!checkDIValidity(value))
                return false;
            foreach (GenericObject child in module.ChildList)
            {
                if (child.Parameters.ContainsKey("PNO") && ((Parameter)child.Parameters["PNO"]).XmlInnerText == (currentPno + 1).ToString()
                    && ((Parameter)child.Parameters["OT"]).XmlInnerText.StartsWith("Double"))
                {
                    MessageBox.Show(Resource.thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand, Resource.error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The DI points named as the DO pick lists read them: "On Board DI-n" for the 8 DI module
        /// and "Add On DI-n" for the add-on module. The second point of a double indication is
        /// left out; singleOnly keeps only single indications.
        /// </summary>
        private List<string> GetPoints(bool singleOnly)
        {
            List<string> points = new List<string>();
            AddPoints(points, diModule, "On Board DI-", singleOnly);
            AddPoints(points, addOnModule, "Add On DI-", singleOnly);
            return points;
        }

        private void AddPoints(List<string> points, GenericObject module, string prefix, bool singleOnly)
        {
            if (module == null)
                return;
            List<int> secondHalves = new List<int>();
            foreach (GenericObject child in module.ChildList)
            {
                if (child.Parameters.ContainsKey("OT") && ((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Indication")
                    secondHalves.Add(Convert.ToInt32(((Parameter)child.Parameters["PNO"]).XmlInnerText) + 1);
            }
            foreach (GenericObject child in module.ChildList)
            {
                if (!child.Parameters.ContainsKey("PNO") || !child.Parameters.ContainsKey("OT"))
                    continue;
                int pno = Convert.ToInt32(((Parameter)child.Parameters["PNO"]).XmlInnerText);
                string type = ((Parameter)child.Parameters["OT"]).XmlInnerText;
                if (pno < 1 || secondHalves.Contains(pno))
                    continue;
                if (singleOnly && type != "Single Indication")
                    continue;
                points.Add(prefix + pno);
            }
        }

        public List<string> getDiPoints()
        {
            return GetPoints(false);
        }

        public List<string> getSingleIndicationPoints()
        {
            return GetPoints(true);
        }

        /// <summary>
        /// A DI point can become a double indication only when neither it nor the next point is
        /// the feedback address of a DO point.
        /// </summary>
        public bool checkDIValidity(string value)
        {
            int pointValue = currentPno;
            if (tabModules.SelectedTab.Text == "12 DI")
                pointValue += 8;
            foreach (GenericObject child in doModule.ChildList)
            {
                if (child.Parameters.ContainsKey("FBADDR"))
                {
                    string fb = ((Parameter)child.Parameters["FBADDR"]).XmlInnerText;
                    if (fb == pointValue.ToString() || fb == (pointValue + 1).ToString())
                    {
                        MessageBox.Show(Resource.thepointisalreadyconfiguredasfeedbackaddressforthepoint + " " + ((Parameter)child.Parameters["PNO"]).XmlInnerText + ".", Resource.error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Selects the channel row of the shown module whose point number is pno.
        /// </summary>
        public void highlightSelectedRow(int pno)
        {
            currentPno = pno;
            foreach (DataGridViewRow row in CurrentGrid.Rows)
            {
                row.Selected = Convert.ToString(row.Cells[0].Value) == pno.ToString();
            }
        }
    }
}
