/*
 * Shows one FRTU device's plug-in cards: a left panel of slot buttons, one channel grid per card
 * stacked in the form, and a card parameter grid at the bottom shared by all cards. Instance keeps
 * one form per device ID, so later calls return the existing form with its current state instead
 * of building a new one. Each card button's Tag holds its channel grid, and listModules maps the
 * button to its module object. ShowCard makes one grid visible and points dgvRowConf and the
 * FrtuController at it. Both channel edits and double-clicks find the card's Row child whose PNO
 * parameter matches the row's first cell.
 */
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

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The plug-in card view of an FRTU device: one button a card slot holding a DI, DO or AI
    /// module, the card's IO channel grid and its card parameter grid. A double-click on a channel
    /// opens the channel pop-up. One form is kept per device.
    /// </summary>
    public class fclsFRTU : Form
    {
        /// <summary>
        /// Keyed by device ID and shared by all callers of Instance.
        /// </summary>
        public static Dictionary<string, fclsFRTU> listFRTU = new Dictionary<string, fclsFRTU>();
        public static bool isFRTUOnline = false;
        public static Converter onlineDevice = null;

        public DeviceController devctlr;
        private string devID;
        private int noOfCard;
        private FrtuController frtuCtrl;
        /// <summary>
        /// Card button to its module object; the handlers cast the value to GenericObject.
        /// </summary>
        private Dictionary<Button, object> listModules = new Dictionary<Button, object>();
        private List<Button> buttonList = new List<Button>();
        /// <summary>
        /// Stays null until a card is shown; the grid handlers return early while it is null.
        /// </summary>
        private Button currButton = null;
        /// <summary>
        /// One tracker shared by every channel grid. It is told about each editing control as it
        /// appears.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();

        private FlowLayoutPanel pnlCards;
        private ComboBox cmbModuleType;
        private Button btnAddCard;
        private DataGridView dgvRowConf;
        private DataGridView dgvParameters;

        public static fclsFRTU Instance(string devID, Dictionary<string, Hashtable> module, DeviceController devCtrlr,
            Dictionary<int, Dictionary<int, Hashtable>> rowVal, int noOfCard)
        {
            // The other arguments are used only when the form for this devID is first created;
            // later calls ignore them.
            if (!listFRTU.ContainsKey(devID))
            {
                listFRTU.Add(devID, new fclsFRTU(devID, module, devCtrlr, rowVal, noOfCard));
            }
            return listFRTU[devID];
        }

        private fclsFRTU(string devID, Dictionary<string, Hashtable> module, DeviceController devCtrlr,
            Dictionary<int, Dictionary<int, Hashtable>> rowVal, int noOfCard)
        {
            this.devID = devID;
            this.devctlr = devCtrlr;
            this.noOfCard = noOfCard;
            InitializeComponent();
            // The controller starts with the form's own grid; ShowCard later swaps in the grid of
            // the selected card.
            frtuCtrl = new FrtuController(dgvRowConf);

            // Cards loaded from a device configuration are keyed "<type> Module<address>".
            if (module != null)
            {
                foreach (KeyValuePair<string, Hashtable> card in module)
                {
                    // For example, "DI Module3" gives the text "DI Module" and slot 3.
                    string text = card.Key.Substring(0, card.Key.IndexOf("Module") + "Module".Length);
                    int slotNum = Convert.ToInt32(card.Key.Substring(text.Length));
                    // A slot with no saved row values gets an empty dictionary.
                    Dictionary<int, Hashtable> rowsParam = (rowVal != null && rowVal.ContainsKey(slotNum)) ? rowVal[slotNum] : new Dictionary<int, Hashtable>();
                    Button btn = AddCardButton(text, slotNum);
                    DataGridView dgv = NewRowGrid();
                    btn.Tag = dgv;
                    // The module object returned by loadModules is what the handlers later look up
                    // through the button.
                    listModules.Add(btn, frtuCtrl.loadModules(text, devctlr, dgv, dgvParameters, slotNum, card.Value, devID, rowsParam));
                }
            }
            // The first card is shown. With no cards, dgvRowConf stays the form's own grid.
            if (buttonList.Count > 0)
                ShowCard(buttonList[0]);
        }

        private void InitializeComponent()
        {
            this.pnlCards = new FlowLayoutPanel();
            this.cmbModuleType = new ComboBox();
            this.btnAddCard = new Button();
            this.dgvRowConf = new DataGridView();
            this.dgvParameters = new DataGridView();

            this.pnlCards.Dock = DockStyle.Left;
            this.pnlCards.Width = 130;
            this.pnlCards.FlowDirection = FlowDirection.TopDown;

            this.cmbModuleType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModuleType.Items.AddRange(new object[] { "DI Module", "DO Module", "AI Module" });
            this.cmbModuleType.SelectedIndex = 0;
            this.cmbModuleType.Width = 120;
            this.btnAddCard.Text = "Add Card";
            this.btnAddCard.Width = 120;
            this.btnAddCard.Click += new EventHandler(this.btnAddCard_Click);
            this.pnlCards.Controls.Add(this.cmbModuleType);
            this.pnlCards.Controls.Add(this.btnAddCard);

            this.dgvParameters.Dock = DockStyle.Bottom;
            this.dgvParameters.Height = 90;
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvRowConf.Dock = DockStyle.Fill;

            this.Controls.Add(this.dgvRowConf);
            this.Controls.Add(this.dgvParameters);
            this.Controls.Add(this.pnlCards);
            this.Text = "FRTU";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = new Size(900, 500);
        }

        /// <summary>
        /// Each card's grid is hidden until ShowCard selects it. It is brought to the front so it
        /// lies over the form's original grid.
        /// </summary>
        private DataGridView NewRowGrid()
        {
            DataGridView dgv = new DataGridView();
            dgv.Dock = DockStyle.Fill;
            dgv.AllowUserToAddRows = false;
            dgv.Visible = false;
            dgv.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvRow_CellDoubleClick);
            // Lets GridCellEdit see the typed text, which dgvRow_CellValueChanged checks before
            // acting.
            dgv.EditingControlShowing += delegate(object sender, DataGridViewEditingControlShowingEventArgs e) { cellEdit.Watch(e.Control); };
            dgv.CellValueChanged += new DataGridViewCellEventHandler(this.dgvRow_CellValueChanged);
            this.Controls.Add(dgv);
            dgv.BringToFront();
            return dgv;
        }

        private Button AddCardButton(string text, int slotNum)
        {
            Button btn = new Button();
            btn.Text = text;
            // The slot number is read back from this name: btnAddCard_Click drops the four
            // characters of "Slot".
            btn.Name = "Slot" + slotNum;
            btn.Width = 120;
            btn.Click += new EventHandler(this.btnCard_Click);
            buttonList.Add(btn);
            pnlCards.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// A new card takes the lowest free slot, up to the device's number of cards.
        /// </summary>
        private void btnAddCard_Click(object sender, EventArgs e)
        {
            // Collects the slot numbers already in use from the button names.
            List<int> used = new List<int>();
            foreach (Button b in buttonList)
                used.Add(Convert.ToInt32(b.Name.Substring(4)));
            // For example, with slots 1, 2 and 4 taken, the new card gets slot 3. When slots 1 to
            // noOfCard are all taken, slotNum ends at noOfCard + 1 and the add is refused.
            int slotNum = 1;
            while (used.Contains(slotNum))
                slotNum++;
            if (slotNum > noOfCard)
            {
                MessageBox.Show("All " + noOfCard + " card slots are in use.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The chosen combo text picks the module class. Any choice other than DI or DO gives
            // an AIModule, which is not given the parameter grid.
            string text = cmbModuleType.SelectedItem.ToString();
            Button btn = AddCardButton(text, slotNum);
            DataGridView dgv = NewRowGrid();
            btn.Tag = dgv;
            GenericObject card;
            // Every card added here is attached to station 1.
            Station station = devctlr.GetStation(1);
            if (text == "DI Module")
                card = new DIModule(devctlr, station, dgv, dgvParameters, slotNum, devID);
            else if (text == "DO Module")
                card = new DOModule(devctlr, station, dgv, dgvParameters, slotNum, devID);
            else
                card = new AIModule(devctlr, station, dgv, slotNum, devID);
            listModules.Add(btn, card);
            // The card is registered against its button before its parameters are inserted and the
            // card is shown.
            devctlr.insertCardParameters(card);
            ShowCard(btn);
        }

        private void btnCard_Click(object sender, EventArgs e)
        {
            ShowCard((Button)sender);
        }

        /// <summary>
        /// Each button's Tag must be a DataGridView; both paths that create buttons set it right
        /// after AddCardButton.
        /// </summary>
        private void ShowCard(Button btn)
        {
            foreach (Button b in buttonList)
            {
                ((DataGridView)b.Tag).Visible = (b == btn);
                b.BackColor = (b == btn) ? Color.LightSteelBlue : SystemColors.Control;
            }
            currButton = btn;
            // Retargets dgvRowConf so that the double-click handler and highlightSelectedRow read
            // the grid of the card on show.
            dgvRowConf = (DataGridView)btn.Tag;
            frtuCtrl.dgvRowConf = dgvRowConf;
            frtuCtrl.currButton = btn;
        }

        private void dgvRow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was double-clicked.
            if (e.RowIndex < 0 || currButton == null)
                return;
            GenericObject card = (GenericObject)listModules[currButton];
            // The first cell holds the point number, which is compared as a string. Only the first
            // matching Row opens a pop-up, and it is disposed once the dialog closes.
            string pno = Convert.ToString(dgvRowConf.Rows[e.RowIndex].Cells[0].Value);
            foreach (GenericObject child in card.ChildList)
            {
                if (child is Row && child.Parameters.ContainsKey("PNO") && ((Parameter)child.Parameters["PNO"]).XmlInnerText == pno)
                {
                    using (fclsFRTUPopUp popUp = new fclsFRTUPopUp((Row)child, this, card, currButton.Text))
                    {
                        popUp.ShowDialog(this);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A typed value goes to its channel through the controller, which checks and stores it
        /// and redraws the cell, or puts the old value back when it is refused. Mono's grid never
        /// reports the cell dirty: GridCellEdit sees the typed text.
        /// </summary>
        private void dgvRow_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Value changes that did not come from typing fail the IsDirty check and are ignored.
            if (e.RowIndex < 0 || currButton == null || !cellEdit.IsDirty(dgv))
                return;
            // Called before editRowVal, which may redraw the cell and so raise this event again.
            cellEdit.Applied();
            GenericObject card = (GenericObject)listModules[currButton];
            string pno = Convert.ToString(dgv.Rows[e.RowIndex].Cells[0].Value);
            foreach (GenericObject child in card.ChildList)
            {
                if (child is Row && child.Parameters.ContainsKey("PNO") && ((Parameter)child.Parameters["PNO"]).XmlInnerText == pno)
                {
                    // The controller is told which card button the edit belongs to before it
                    // applies the value.
                    frtuCtrl.parent = currButton;
                    frtuCtrl.editRowVal(child, Convert.ToString(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value), dgv, devctlr);
                    break;
                }
            }
        }

        /// <summary>
        /// The DI points of every DI card, as "card.point", that may serve as feedback addresses.
        /// </summary>
        public List<string> getDiPoints()
        {
            // Passes all card buttons and their modules so the controller can walk every DI card.
            return frtuCtrl.getDiPnts(buttonList, listModules);
        }

        /// <summary>
        /// Selects the channel row of the shown card whose point number is pno.
        /// </summary>
        public void highlightSelectedRow(int pno)
        {
            // Only rows of the grid on show are searched. A matching row is selected, and every
            // other row is deselected.
            foreach (DataGridViewRow row in dgvRowConf.Rows)
            {
                row.Selected = Convert.ToString(row.Cells[0].Value) == pno.ToString();
            }
        }
    }
}
