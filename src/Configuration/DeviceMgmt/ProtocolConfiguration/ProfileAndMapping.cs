/*
 * Shows the profile rows of one master station and the mapped rows of one slave station side by
 * side, and keeps the selection in three grids in step. dgvRows lists every profile row,
 * dgvLogicRows only rows whose LOGICEN is "1", and dgvMapping the mapped rows of the chosen slave;
 * each grid row keeps its model Row in Tag. Stations are found from combo text through
 * stationKeyAndDisplayNameTable, which DisplayProfile, DisplayMapping and FillMasterAndSlaveList
 * fill. Edits go through ProtocolConfigCtrlr, after which the handlers redraw or patch the grids,
 * and delete handlers first widen the selection to dependent rows.
 */
namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using EasyConnect.EasyConnectObjects.Protocols;
    using EasyConnect.EasyConnectObjects;
    using EasyConnect.GlobalData;
    using EasyConnect.GeneralForms;
    using System.Collections;

    /// <summary>
    /// A form for showing profile and mapping
    /// </summary>
    public class ProfileAndMapping : Form
    {
        #region Private Members
        /// <summary>
        /// Private Constants
        /// </summary>
        private const string colBasicType = "colBasicType";
        /// <summary>
        /// Column names double as cell keys. AddProfileRow, AddMappedRow and both modify handlers
        /// write cells through these same constants, so renaming one means changing every place
        /// that uses it.
        /// </summary>
        private const string colBasicTypeText = "Basic Type";
        private const string colMasterName = "colMasterName";
        private const string colMasterNameText = "Master";
        /// <summary>
        /// The gateway point column shows Row.RowNumber as text, because AddProfileRow converts it
        /// with Convert.ToString. Sorting or comparing this column therefore works on strings, not
        /// numbers.
        /// </summary>
        private const string colGPID = "colGatewayPointID";
        private const string colGPIDText = "Gateway Point ID";
        /// <summary>
        /// The alias column is added only when the first profile row placed in an empty grid has a
        /// non-empty NAME parameter. It shows that NAME text, cut short when the text is very long.
        /// </summary>
        private const string colAliasName = "colAliasName";
        private const string colAliasNameText = "Alias Name";

        /// <summary>
        /// List of Logic parameter names
        /// </summary>
        private List<string> LogicParamList;

        /// <summary>
        /// for left button click
        /// </summary>
        private bool leftClick = false;

        /// <summary>
        /// The controller passed to the constructor. Every change to the model (add, modify,
        /// delete, refresh, export, automap) is handed to it, and this form only redraws its grids
        /// afterwards.
        /// </summary>
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// Maps each known station to the text shown in the combo boxes. Reverse lookups scan the
        /// entries and compare values with ==, so when two stations share one display name the
        /// first entry found is used. FillMasterAndSlaveList clears and refills it; DisplayProfile
        /// and DisplayMapping add a station only when it is missing, so a name stored once is not
        /// updated later.
        /// </summary>
        private Dictionary<Station, string> stationKeyAndDisplayNameTable;
        /// <summary>
        /// The station whose profile DisplayProfile last showed. Both profile delete handlers walk
        /// its ChildList to reset SPO values and pass it to RefreshProfileRows, so DisplayProfile
        /// must have run before a delete.
        /// </summary>
        private Station stationNode;
        /// <summary>
        /// Filled by delDependentMapping and by conMnuDeleteRow_Click, and reset to a new list at
        /// the start of each of their batches. btnDelRow_Click declares a local list with the same
        /// name, so that handler leaves this field untouched.
        /// </summary>
        private List<string> delSPOList = new List<string>();//delete DLMS slave SPO list
        /// <summary>
        /// Designer container for components such as the context menu; Dispose releases it.
        /// </summary>
        private IContainer components = null;

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBtm;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        /// <summary>
        /// Panel1 holds the profile tabs, their buttons and the master combo with its search box;
        /// Panel2 holds the mapping grid, its buttons and the slave combo with its search box and
        /// checkbox.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitterRowAndMapping;
        /// <summary>
        /// Every row's Tag holds the Row it shows. Selection sync, delete, modify and export all
        /// read the model row back from Tag, so any code that adds rows must set it.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvRows;
        private System.Windows.Forms.Panel pnlRowBtns;
        private System.Windows.Forms.Panel pnlMasterList;
        /// <summary>
        /// Rows here carry the mapped Row in Tag; the Master column is built from that row's
        /// MapFrom source.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvMapping;
        private System.Windows.Forms.Panel pnlMappingBtns;
        private System.Windows.Forms.Panel pnlSlaveList;
        private System.Windows.Forms.Button btnModifyRow;
        private System.Windows.Forms.Button btnDelRow;
        private System.Windows.Forms.Button btnAddRow;
        /// <summary>
        /// DropDownList style, so Text can only name an existing item; code sets Text to select an
        /// entry and compares Text against stationKeyAndDisplayNameTable values.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbMasterList;
        private System.Windows.Forms.Button btnModifyMap;
        private System.Windows.Forms.Button btnDelMap;
        private System.Windows.Forms.Button btnAddMap;
        private System.Windows.Forms.ComboBox cmbSlaveList;
        /// <summary>
        /// When unchecked, the slave combo lists only stations whose ElementType is SlaveStation;
        /// when checked it lists every station in the table.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowMasterNodes;
        private System.Windows.Forms.Button btnAutoMap;
        private System.Windows.Forms.ContextMenuStrip conMenuProfile;
        private System.Windows.Forms.ToolStripMenuItem conMnuModifyRow;
        private System.Windows.Forms.ToolStripMenuItem conMnuDeleteRow;
        private System.Windows.Forms.ToolStripMenuItem conMnuExportExcel;
        private System.Windows.Forms.ToolStripMenuItem conMnuExportAllExcel;
        private System.Windows.Forms.TabControl tabProfileRows;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Holds only rows whose LOGICEN parameter is exactly "1"; Tag holds the same Row object as
        /// the matching dgvRows row, which is how the two grids are linked.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvLogicRows;
        /// <summary>
        /// Its placeholder is ordinary text drawn in italic; isSearchText treats an italic font as
        /// meaning the box still shows the placeholder, not a search.
        /// </summary>
        private System.Windows.Forms.TextBox txtProfileSearch;
        private System.Windows.Forms.TextBox txtMapSearch;
        private System.Windows.Forms.Label lblProfSearchReslt;
        private System.Windows.Forms.Label lblMapSearchReslt;
        
        #endregion Private Members - end
        #region Constructor
        
        /// <summary>
        /// Builds the controls, applies the read-only mode, and sets up the station table and the
        /// list of parameter keys that go to the logic tab. The controller is stored for all later
        /// edits.
        /// </summary>
        public ProfileAndMapping(ProtocolConfigCtrlr protocolConfigCtrlr)
        {
            // Initialize the controls
            this.InitializeComponent();
            // In read-only mode every add, delete, modify and automap button is hidden along with
            // the modify and delete menu items; export menu items and search stay usable.
            if (!ApplicationData.isConfEditable)
            {
                this.btnAddMap.Visible = false;
                this.btnAddRow.Visible = false;
                this.btnAutoMap.Visible = false;
                this.btnDelMap.Visible = false;
                this.btnDelRow.Visible = false;
                this.btnModifyMap.Visible = false;
                this.btnModifyRow.Visible = false;
                this.conMnuDeleteRow.Visible = false;
                this.conMnuModifyRow.Visible = false;
            }
            // Stored before any Display call, since the button and menu handlers use it right
            // away.
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.stationKeyAndDisplayNameTable = new Dictionary<Station, string>();
            // Parameters with these keys get columns in dgvLogicRows, and for most protocols are
            // left out of dgvRows columns. MRTU_IO and FRTU_IO profile grids use fixed column
            // lists instead, so this exclusion does not affect them.
            String[] logicParams = { "LOGICEN", "TDT", "ATTRIBUTE", "DIRECTION", "USERADDRESS", 
                                     "QUALITYEN", "TIMEEN", "LOGICPRIORITY", "UPDMETH", "UPDRATE" };
            this.LogicParamList = new List<string>(logicParams);
        }

        #endregion Constructor - end

        #region Public Functions

        /// <summary>
        /// To reset all the controls
        /// </summary>
        public void Reset()
        {
            // Columns are cleared as well as rows because AddProfileRow and AddMappedRow build
            // columns only when a grid has none; the next station shown therefore gets columns
            // matching its own rows.
            this.stationKeyAndDisplayNameTable.Clear();
            this.cmbMasterList.Items.Clear();
            this.cmbSlaveList.Items.Clear();
            this.dgvRows.Rows.Clear();
            this.dgvRows.Columns.Clear();
            this.dgvLogicRows.Rows.Clear();
            this.dgvLogicRows.Columns.Clear();
            this.dgvMapping.Rows.Clear();
            this.dgvMapping.Columns.Clear();
        }

        /// <summary>
        /// To display profile based on the Station element
        /// </summary>
        /// <param name="statn"></param>
        public void DisplayProfile(Station statn)
        {
            // MRTU_IO, FRTU_IO and Event_Logger_Master rows cannot be added, deleted or modified
            // from here. Satec_Modbus_Master allows modify only, and every other protocol allows
            // all three. These set Enabled only; in read-only mode the buttons are already hidden.
            if (statn.ProtocolType == ProtocolList.getProtocol("MRTU_IO") ||
                statn.ProtocolType == ProtocolList.getProtocol("FRTU_IO") ||
                statn.ProtocolType == ProtocolList.getProtocol("Event_Logger_Master"))
            {
                this.btnAddRow.Enabled = false;
                this.btnDelRow.Enabled = false;
                this.btnModifyRow.Enabled = false;
            }
            else
            {
                if (statn.ProtocolType == ProtocolList.getProtocol("Satec_Modbus_Master"))
                {
                    this.btnAddRow.Enabled = false;
                    this.btnDelRow.Enabled = false;
                }
                else
                {
                    this.btnAddRow.Enabled = true;
                    this.btnDelRow.Enabled = true;
                }
                btnModifyRow.Enabled = true;
            }
            // Delete handlers and AddProfileRow's protocol checks read this field, so it must be
            // set before rows are added below.
            this.stationNode = statn;
            string stationName = "";

            // Name rule, shared with DisplayMapping and FillMasterAndSlaveList: parent "P" and
            // station "S" give "P_S"; an empty station name gives "P"; MRTU_IO and FRTU_IO always
            // give "P". Combo lookups match only if all three build names the same way.
            stationName = this.stationNode.Parent.displayName;

            if (!this.stationNode.displayName.Equals(string.Empty))
            {
                if (statn.ProtocolType == ProtocolList.getProtocol("MRTU_IO") ||
                statn.ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
                    stationName = this.stationNode.Parent.displayName;
                else
                    stationName = string.Concat(stationName, "_", this.stationNode.displayName);
            }
            // A station already in the table keeps the name stored first, even if the name built
            // now differs.
            if (!this.stationKeyAndDisplayNameTable.ContainsKey(this.stationNode))
            {
                this.stationKeyAndDisplayNameTable.Add(this.stationNode, stationName);
            }

            // The item is added before Text is set, because a DropDownList combo only accepts text
            // that matches an item.
            if (!this.cmbMasterList.Items.Contains(stationName))
            {
                this.cmbMasterList.Items.Add(stationName);
            }
            this.cmbMasterList.Text = stationName;

            // Columns are cleared too, so AddProfileRow rebuilds them from the first profile row
            // found below; the column set therefore follows that first row.
            this.dgvRows.Rows.Clear();
            this.dgvRows.Columns.Clear();
            this.dgvLogicRows.Rows.Clear();
            this.dgvLogicRows.Columns.Clear();
            // Only children that are ProfileRow elements and also Row objects are shown, in
            // ChildList order, with doSelect false so no row ends up selected.
            foreach (GenericObject go in this.stationNode.ChildList)
            {
                if (go.ElementType == ElementType.ProfileRow &&
                    go is EasyConnectObjects.Protocols.Row)
                {
                    this.AddProfileRow((Row)go, false);
                }
            }
            // With a slave already chosen, the mapping grid is redrawn for it. DisplayMapping also
            // rebuilds both profile grids from the master combo text set above, restoring any
            // selection it captured first.
            if (string.IsNullOrEmpty(this.cmbSlaveList.Text))
            {
                this.dgvMapping.Rows.Clear();
                this.dgvMapping.Columns.Clear();
            }
            else
            {
                foreach (Station station in this.stationKeyAndDisplayNameTable.Keys)
                {
                    if (this.stationKeyAndDisplayNameTable[station] == this.cmbSlaveList.Text)
                    {
                        this.DisplayMapping(station);
                        break;
                    }
                }
            }

            // When exactly one mapped row is selected, its source profile row is highlighted so
            // both halves point at the same data.
            if (this.dgvMapping.SelectedRows != null && this.dgvMapping.SelectedRows.Count == 1)
            {
                EasyConnect.EasyConnectObjects.Protocols.Row mapRow = (EasyConnect.EasyConnectObjects.Protocols.Row)this.dgvMapping.SelectedRows[0].Tag;
                this.DisplayProfileRowOfMappedRow(mapRow);
            }
            // Restores the search placeholder only if the box is empty. Rebuilt rows start
            // visible, so the old match count is hidden.
            this.initSearchOption(false);
            this.lblProfSearchReslt.Visible = false;
        }

        /// <summary>
        /// To display Mapping based on the Station element
        /// </summary>
        /// <param name="station"></param>
        public void DisplayMapping(Station station)
        {
            // DisplayMapping builds the name like DisplayProfile: a station with an empty
            // displayName uses the parent name alone.
            string stationName = station.displayName.Equals(string.Empty) ? station.Parent.displayName : station.Parent.displayName + "_" + station.displayName;
            // MRTU_IO and FRTU_IO stations are always shown under their parent's name, overriding
            // the rule in the line above.
            if (station.ProtocolType == ProtocolList.getProtocol("FRTU_IO") ||
                station.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
            {
                stationName = station.Parent.displayName;
            }
            // Registers the station so the slave combo text can be looked up back to it by later
            // handlers.
            if (!this.stationKeyAndDisplayNameTable.ContainsKey(station))
            {
                this.stationKeyAndDisplayNameTable.Add(station, stationName);
            }

            if (!this.cmbSlaveList.Items.Contains(stationName))
            {
                this.cmbSlaveList.Items.Add(stationName);
            }
            // Safe to set because the name was added to the items just above if it was missing.
            this.cmbSlaveList.Text = stationName;

            // The mapping grid is rebuilt from scratch; AddMappedRow recreates columns from the
            // first mapped row.
            this.dgvMapping.Rows.Clear();
            this.dgvMapping.Columns.Clear();
            foreach (GenericObject go in station.ChildList)
            {
                if (go.ElementType == ElementType.MappedRow &&
                    go is EasyConnect.EasyConnectObjects.Protocols.Row)
                {
                    this.AddMappedRow((Row)go, false);
                }
            }
            // The selected profile rows are saved by model object before the profile grid is
            // rebuilt below, so the selection can be restored afterwards.
            List<Row> selRowsList = new List<Row>();
            if (this.dgvRows.SelectedRows != null)
            {
                foreach (DataGridViewRow dataGridViewRow in this.dgvRows.SelectedRows)
                {
                    selRowsList.Add((EasyConnect.EasyConnectObjects.Protocols.Row)dataGridViewRow.Tag);
                }
            }
            // Counts only profile rows added to the freshly cleared grid, so it always equals the
            // grid index of the row just added. For example, the third ProfileRow child lands at
            // index 2, even if other child types come before it.
            int index = 0;
            // With no master chosen, both profile grids are emptied instead of left showing
            // another station.
            if (string.IsNullOrEmpty(this.cmbMasterList.Text))
            {
                this.dgvRows.Rows.Clear();
                this.dgvRows.Columns.Clear();
                this.dgvLogicRows.Rows.Clear();
                this.dgvLogicRows.Columns.Clear();
            }
            else
            {
                // The loop does not stop at the first match; if several stations share the master
                // text, each one clears and refills the grids, and the last one stays on screen.
                foreach (Station masterStation in this.stationKeyAndDisplayNameTable.Keys)
                {
                    if (this.stationKeyAndDisplayNameTable[masterStation] == this.cmbMasterList.Text)
                    {
                        this.dgvRows.Rows.Clear();
                        this.dgvRows.Columns.Clear();
                        this.dgvLogicRows.Rows.Clear();
                        this.dgvLogicRows.Columns.Clear();
                        foreach (GenericObject go in masterStation.ChildList)
                        {
                            if (go.ElementType == ElementType.ProfileRow &&
                                go is EasyConnect.EasyConnectObjects.Protocols.Row)
                            {
                                this.AddProfileRow((Row)go, false);
                                // Rows saved above are matched with List.Contains and selected
                                // again at their new index.
                                if (selRowsList.Count != 0)
                                {
                                    if (selRowsList.Contains((Row)go))
                                    {
                                        this.dgvRows.Rows[index].Selected = true;
                                    }
                                }
                                index++;
                            }
                        }
                    }
                }
            }

            // When exactly one profile row is selected after the rebuild, its mapped rows are
            // highlighted in the mapping grid.
            if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count == 1)
            {
                EasyConnect.EasyConnectObjects.Protocols.Row profRow = (EasyConnect.EasyConnectObjects.Protocols.Row)this.dgvRows.SelectedRows[0].Tag;
                this.DisplayMappedRowsOfProfileRow(profRow);
            }
            // Restores the mapping search placeholder only if that box is empty, and hides the
            // stale match count.
            this.initSearchOption(true);
            this.lblMapSearchReslt.Visible = false;
        }

        /// <summary>
        /// To Add Profile row
        /// </summary>
        /// <param name="profileRow"></param>
        /// <param name="doSelect"></param>
        public void AddProfileRow(Row profileRow, bool doSelect)
        {
            // NAME is read before the column check because it decides whether an alias column is
            // created for an empty grid.
            Parameter param = (Parameter)profileRow.Parameters["NAME"];
            // Columns are built only once, from the first row added to an empty grid. Later rows
            // fill only cells whose column already exists, and any other parameters of theirs are
            // not shown.
            if (this.dgvRows.Columns.Count == 0)
            {
                if (param != null && !string.IsNullOrEmpty(param.XmlInnerText))
                {
                    this.dgvRows.Columns.Add(colAliasName, colAliasNameText);
                }
                // Fixed order: alias (optional), gateway point ID, basic type, then the
                // protocol-specific columns.
                this.dgvRows.Columns.Add(colGPID, colGPIDText);
                this.dgvRows.Columns.Add(colBasicType, colBasicTypeText);
    
                //for MRTU I/O
                if (this.stationNode.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
                {
                    // MRTU_IO and FRTU_IO use fixed column name tables; a parameter fills a column
                    // only if its Key equals a key from these tables.
                    foreach (KeyValuePair<string, string> entry in Constants.getMRTUProfileColumnNames())
                    {
                        this.dgvRows.Columns.Add(entry.Key, entry.Value);
                    }
                }
                else if (this.stationNode.ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
                {
                    foreach (KeyValuePair<string, string> entry in Constants.getFRTUProfileColumnNames())
                    {
                        this.dgvRows.Columns.Add(entry.Key, entry.Value);
                    }
                }
                else
                {
                    // Orders columns by RowColIndex. For each position i from 0 to Count-1, every
                    // parameter with that index is added, so indexes 2, 0, 1 produce columns in
                    // order 0, 1, 2. A parameter whose RowColIndex is negative or not below Count
                    // never gets a column. Logic keys, heading parameters and NAME are skipped;
                    // NAME is shown in the alias column.
                    for (int i = 0; i < profileRow.Parameters.Count; i++)
                    {
                        foreach (var entry in profileRow.Parameters.Values)
                        {
                            Parameter tempParam = (Parameter)entry;
                            if (tempParam.RowColIndex == i)
                            {
                                if (!this.LogicParamList.Contains(tempParam.Key) && !tempParam.IsHeading)
                                    if(!tempParam.Key.Equals("NAME"))
                                        this.dgvRows.Columns.Add(tempParam.Key, tempParam.HeaderText);
                            }
                        }
                    }
                }
                // Columns are widened to fill the grid only when they are narrower in total than
                // the grid.
                this.SetDataGridViewColumnWidth(this.dgvRows);
            }

            // The logic grid's columns are also taken from the first row added, whether or not
            // that row is logic-enabled.
            if (this.dgvLogicRows.Columns.Count == 0)
            {
                bool isComplexRow = false;
                bool isSingleEventOrAlarmRow = false;
                if (profileRow.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
                {
                    if (((Parameter)profileRow.Parameters["PNO"]).XmlInnerText == "65534")
                    {
                        isComplexRow = true;
                    }
                }
                if (profileRow.ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
                {
                    if (((Parameter)profileRow.Parameters["PNO"]).XmlInnerText == "65534" ||
                        ((Parameter)profileRow.Parameters["PNO"]).XmlInnerText == "65535")
                    {
                        isSingleEventOrAlarmRow = true;
                    }
                }

                // The logic grid gets an alias column under the same rule as dgvRows.
                if (param != null && !string.IsNullOrEmpty(param.XmlInnerText))
                {
                    this.dgvLogicRows.Columns.Add(colAliasName, colAliasNameText);
                }
                // Same RowColIndex ordering as above, but only keys from LogicParamList are taken.
                for (int i = 0; i < profileRow.Parameters.Count; i++)
                {
                    foreach (var entry in profileRow.Parameters.Values)
                    {
                        Parameter tempParam = (Parameter)entry;
                        if (tempParam.RowColIndex == i)
                        {
                            if (this.LogicParamList.Contains(tempParam.Key))
                                this.dgvLogicRows.Columns.Add(tempParam.Key, tempParam.HeaderText);
                        }
                    }
                }
                this.SetDataGridViewColumnWidth(this.dgvLogicRows);
            }

            // Only meaningful when isSingleLoigcParamRow becomes true below; otherwise no logic
            // row exists for this profile row.
            int profileRowsLogicIndex = 0;
            bool isSingleLoigcParamRow = false;
            // Rows.Add returns the new row's index; the Tag links the grid row to the model row
            // for all later selection and delete code.
            int rowIndex = this.dgvRows.Rows.Add();
            this.dgvRows.Rows[rowIndex].Tag = profileRow;
            param = (Parameter)profileRow.Parameters["NAME"];
            if (param != null && !string.IsNullOrEmpty(param.XmlInnerText))
            {
                // Alias text of 2000 or more characters is cut: a 2500-character name shows its
                // first 1999 characters followed by "...". Shorter names are shown whole.
                if(param.XmlInnerText.Length<2000)
                this.dgvRows.Rows[rowIndex].Cells[colAliasName].Value = param.XmlInnerText;
                else 
                 this.dgvRows.Rows[rowIndex].Cells[colAliasName].Value = param.XmlInnerText.Substring(0,1999)+"...";
            }
            // Basic type and gateway point ID come from Row properties, not parameters, so every
            // row fills them.
            this.dgvRows.Rows[rowIndex].Cells[colBasicType].Value = Constants.GetBasicTypeString(profileRow.BasicType);
            this.dgvRows.Rows[rowIndex].Cells[colGPID].Value = Convert.ToString(profileRow.RowNumber);
            // Only parameters whose Key matches a column name are written; the rest are skipped
            // for this grid.
            foreach (var entry in profileRow.Parameters.Values)
            {
                Parameter tempParam = (Parameter)entry;
                if (this.dgvRows.Columns.Contains(tempParam.Key))
                {
                    // MRTU_IO PNO is shown as card and point: cardNo 3 and CellValue "12" give
                    // "3.12". The card number is 1 unless the row is one of the four types checked
                    // below. A CellValue of "65534" is shown on its own, without the card prefix.
                    if (tempParam.Key == "PNO" &&
                        profileRow.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
                    {
                        int cardNumber = 1;
                        if (profileRow.GetType() == typeof(EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUDIRow))
                            cardNumber = ((EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUDIRow)profileRow).cardNo;
                        else if (profileRow.GetType() == typeof(EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUDORow))
                            cardNumber = ((EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUDORow)profileRow).cardNo;
                        else if (profileRow.GetType() == typeof(EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUAIRow))
                            cardNumber = ((EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUAIRow)profileRow).cardNo;

                        if (profileRow.GetType() == typeof(EasyConnect.EasyConnectObjects.Protocols.IOCounter))
                            cardNumber = ((EasyConnect.EasyConnectObjects.Protocols.IOCounter)profileRow).cardNo;

                        // The cell is written in two steps: the card prefix first, then the point
                        // value appended with +=.
                        if (tempParam.CellValue != "65534")
                        {
                            this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value = cardNumber.ToString() + ".";
                            this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value += tempParam.CellValue;
                        }
                        else
                        {
                            this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value = tempParam.CellValue;
                        }
                    }
                    else if (tempParam.Key == "PNO" &&
                        profileRow.ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
                    {
                        // FRTU_IO PNO is shown as CNO, then ".", then PNO. CNO passes through
                        // Convert.ToInt16, so "02" becomes 2 and with PNO "7" the cell shows
                        // "2.7"; a non-numeric CNO throws, and the calling handler's catch shows
                        // the message.
                        this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value = "";
                        this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value = Convert.ToInt16(((Parameter)profileRow.Parameters["CNO"]).XmlInnerText);
                        this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value += ".";
                        this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value += tempParam.CellValue;
                    }
                    else
                    {
                        this.dgvRows.Rows[rowIndex].Cells[tempParam.Key].Value = tempParam.CellValue;
                    }
                }
                // For MRTU_IO, the TYPE parameter is also copied into the cell named "OT", which
                // must be one of the MRTU column names.
                if (tempParam.Key == "TYPE" &&
                    profileRow.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
                {
                    this.dgvRows.Rows[rowIndex].Cells["OT"].Value = ((Parameter)profileRow.Parameters["TYPE"]).XmlInnerText;
                }
                // A logic grid row is created only when LOGICEN is exactly "1"; any other value,
                // including "01" or " 1", leaves the row out of the logic tab.
                if (tempParam.Key == "LOGICEN")
                {
                    if (tempParam.XmlInnerText == "1")
                    {
                        isSingleLoigcParamRow = true;
                        profileRowsLogicIndex = this.dgvLogicRows.Rows.Add();
                        this.dgvLogicRows.Rows[profileRowsLogicIndex].Tag = profileRow;
                    }
                }
            }

            // Logic row cells are filled by the same key match used for dgvRows, against the logic
            // grid's own columns.
            if (isSingleLoigcParamRow)
            {
                if (param != null && !string.IsNullOrEmpty(param.XmlInnerText))
                {
                    this.dgvLogicRows.Rows[profileRowsLogicIndex].Cells[colAliasName].Value = param.XmlInnerText;
                }
                foreach (var entry in profileRow.Parameters.Values)
                {
                    Parameter tempParam = (Parameter)entry;
                    if (this.dgvLogicRows.Columns.Contains(tempParam.Key))
                    {
                        this.dgvLogicRows.Rows[profileRowsLogicIndex].Cells[tempParam.Key].Value = tempParam.CellValue;
                    }
                }
                // Rows are explicitly left unselected, so loading many rows with doSelect false
                // does not disturb the selection.
                dgvLogicRows.Rows[profileRowsLogicIndex].Selected = false;       

                // With doSelect, profile and logic selections are cleared first, then the new row
                // is selected and scrolled to. The scroll is set only when the grid already
                // reports a first displayed row above -1.
                if (doSelect)
                {
                    this.ClearSelection(true, false);

                    dgvLogicRows.Rows[profileRowsLogicIndex].Selected = true;
                    if (dgvLogicRows.FirstDisplayedScrollingRowIndex > -1)
                        dgvLogicRows.FirstDisplayedScrollingRowIndex = profileRowsLogicIndex;
                }
            }

            // Same rule for the main grid: no selection unless doSelect asks for it.
            dgvRows.Rows[rowIndex].Selected = false;
          
            // Mapping grid selection is left as it is; only the profile grids are cleared.
            if (doSelect)
            {
                this.ClearSelection(true, false);

                dgvRows.Rows[rowIndex].Selected = true;
                if (dgvRows.FirstDisplayedScrollingRowIndex > -1)
                    dgvRows.FirstDisplayedScrollingRowIndex = rowIndex;
            }
        }

        /// <summary>
        /// To Add Logic Profile row
        /// </summary>
        /// <param name="profileRow"></param>
        /// <param name="doSelect"></param>
        public void AddLogicProfileRow(Row profileRow, bool doSelect)
        {
            // Adds a row to the logic grid without touching its columns, so it relies on columns
            // already existing; cells are filled only for keys that have a column.
            // btnModifyRow_Click calls it when an edited row has just become logic-enabled.
            int profileRowsLogicIndex = 0;
            bool isSingleLoigcParamRow = false;
            foreach (var entry in profileRow.Parameters.Values)
            {
                Parameter tempParam = (Parameter)entry;
                // Only LOGICEN "1" creates a row; with any other value the method adds nothing and
                // returns.
                if (tempParam.Key == "LOGICEN")
                {
                    if (tempParam.XmlInnerText == "1")
                    {
                        isSingleLoigcParamRow = true;
                        profileRowsLogicIndex = this.dgvLogicRows.Rows.Add();
                        this.dgvLogicRows.Rows[profileRowsLogicIndex].Tag = profileRow;
                    }
                }
            }
            if (isSingleLoigcParamRow)
            {
                Parameter param = (Parameter)profileRow.Parameters["NAME"];
                if (param != null && !string.IsNullOrEmpty(param.XmlInnerText))
                {
                    this.dgvLogicRows.Rows[profileRowsLogicIndex].Cells[colAliasName].Value = param.XmlInnerText;
                }
                foreach (var entry in profileRow.Parameters.Values)
                {
                    Parameter tempParam = (Parameter)entry;
                    if (this.dgvLogicRows.Columns.Contains(tempParam.Key))
                    {
                        this.dgvLogicRows.Rows[profileRowsLogicIndex].Cells[tempParam.Key].Value = tempParam.CellValue;
                    }
                }
                // The new row starts unselected; doSelect then clears both profile grids and
                // selects only this one.
                dgvLogicRows.Rows[profileRowsLogicIndex].Selected = false;

                if (doSelect)
                {
                    this.ClearSelection(true, false);

                    dgvLogicRows.Rows[profileRowsLogicIndex].Selected = true;
                    if(dgvLogicRows.FirstDisplayedScrollingRowIndex>-1)
                    dgvLogicRows.FirstDisplayedScrollingRowIndex = profileRowsLogicIndex;
                }
            }
        }
        /// <summary>
        /// To Add Mapped row
        /// </summary>
        /// <param name="mappedRow"></param>
        /// <param name="doSelect"></param>
        public void AddMappedRow(Row mappedRow, bool doSelect)
        {
            int rowIndex;
            Parameter tempParam;
            // Mapping columns are built once, from the first mapped row: Master, Basic Type, then
            // every parameter ordered by RowColIndex, with no keys left out.
            if (this.dgvMapping.Columns.Count == 0)
            {
                this.dgvMapping.Columns.Add(colMasterName, colMasterNameText);
                this.dgvMapping.Columns.Add(colBasicType, colBasicTypeText);
                for (int i = 0; i < mappedRow.Parameters.Count; i++)
                {
                    foreach (var entry in mappedRow.Parameters.Values)
                    {
                        tempParam = (Parameter)entry;
                        if (tempParam.RowColIndex == i)
                        {
                            this.dgvMapping.Columns.Add(tempParam.Key, tempParam.HeaderText);
                        }
                    }
                }
                this.SetDataGridViewColumnWidth(this.dgvMapping);
            }

            // The Tag holds the mapped Row so selection sync and delete can reach the model
            // object.
            rowIndex = this.dgvMapping.Rows.Add();
            this.dgvMapping.Rows[rowIndex].Tag = mappedRow;
            // Master cell is MapFrom's grandparent name, "_", then MapFrom's parent name, e.g.
            // "P_S". Unlike the station-name rule used for combos, no case is made for an empty
            // name or for MRTU_IO and FRTU_IO.
            this.dgvMapping.Rows[rowIndex].Cells[colMasterName].Value = mappedRow.MapFrom.Parent.Parent.displayName + "_" + mappedRow.MapFrom.Parent.displayName;
            this.dgvMapping.Rows[rowIndex].Cells[colBasicType].Value = Constants.GetBasicTypeString(mappedRow.BasicType);
            foreach (var entry in mappedRow.Parameters.Values)
            {
                tempParam = (Parameter)entry;
                if (this.dgvMapping.Columns.Contains(tempParam.Key))
                {
                    this.dgvMapping.Rows[rowIndex].Cells[tempParam.Key].Value = tempParam.CellValue;
                }
            }
            dgvMapping.Rows[rowIndex].Selected = false;

            // doSelect clears only the mapping grid's selection before selecting the new row.
            if (doSelect)
            {
                this.ClearSelection(false, true);

                dgvMapping.Rows[rowIndex].Selected = true;
                if(dgvMapping.FirstDisplayedScrollingRowIndex>-1)
                dgvMapping.FirstDisplayedScrollingRowIndex = rowIndex;
            }
        }

        /// <summary>
        /// clearProfile covers both profile grids together, because a row can be selected in each;
        /// clearMapping covers the mapping grid.
        /// </summary>
        private void ClearSelection(bool clearProfile, bool clearMapping)
        {
            if (clearProfile)
            {
                foreach (DataGridViewRow dataGridViewRow in this.dgvRows.SelectedRows)
                {
                    dataGridViewRow.Selected = false;
                }
                foreach (DataGridViewRow dataGridViewRow in this.dgvLogicRows.SelectedRows)
                {
                    dataGridViewRow.Selected = false;
                }
            }
            if (clearMapping)
            {
                foreach (DataGridViewRow dataGridViewRow in this.dgvMapping.SelectedRows)
                {
                    dataGridViewRow.Selected = false;
                }
            }
        }

        /// <summary>
        /// Clears selection in all three grids, then selects every dgvRows and dgvLogicRows row
        /// whose Tag is this exact object. With selectMapping true, the row's mapped rows are
        /// highlighted too.
        /// </summary>
        public void SelectProfileRow(Row profileRow, bool selectMapping)
        {
            this.ClearSelection(true, true);
            foreach (DataGridViewRow dataGridViewRow in this.dgvRows.Rows)
            {
                // Tags are compared by reference with ==, so only the same model object matches,
                // not an equal copy.
                if ((Row)dataGridViewRow.Tag == profileRow)
                {
                    dataGridViewRow.Selected = true;
                    // The scroll is set only when the grid reports a displayed row above -1.
                    if(dgvRows.FirstDisplayedScrollingRowIndex>-1)
                    this.dgvRows.FirstDisplayedScrollingRowIndex = dataGridViewRow.Index;
                    if (selectMapping)
                    {
                        this.DisplayMappedRowsOfProfileRow(profileRow);
                    }
                }
            }

            foreach (DataGridViewRow dataGridViewRow in this.dgvLogicRows.Rows)
            {
                if ((Row)dataGridViewRow.Tag == profileRow)
                {
                    dataGridViewRow.Selected = true;
                    if (dgvLogicRows.FirstDisplayedScrollingRowIndex > -1)
                    this.dgvLogicRows.FirstDisplayedScrollingRowIndex = dataGridViewRow.Index;
                }
            }
        }

        /// <summary>
        /// Sets Selected on every mapping row: true when profileRow.MappedRows contains its Row,
        /// false otherwise. Any earlier mapping selection is replaced.
        /// </summary>
        public void DisplayMappedRowsOfProfileRow(Row profileRow)
        {
            Row tempMappedRow;
            foreach (DataGridViewRow dataGridViewRow in this.dgvMapping.Rows)
            {
                tempMappedRow = (Row)dataGridViewRow.Tag;
                dataGridViewRow.Selected = profileRow.MappedRows.Contains(tempMappedRow);
            }
            // Scrolls to the first selected mapped row only if that row is visible, because a
            // search filter may have hidden it.
            if (this.dgvMapping.SelectedRows != null && this.dgvMapping.SelectedRows.Count > 0)
            {
                if (dgvMapping.FirstDisplayedScrollingRowIndex > -1 && dgvMapping.SelectedRows[0].Visible)
                    this.dgvMapping.FirstDisplayedScrollingRowIndex = this.dgvMapping.SelectedRows[0].Index;
            }
        }

        /// <summary>
        /// Matches by Elementkey, not by reference, so the profile row is found even if the grid
        /// holds a different object with the same key.
        /// </summary>
        public void DisplayProfileRowOfMappedRow(Row mappedRow)
        {
            Row tempProfRow;
            foreach (DataGridViewRow dataGridViewRow in this.dgvRows.Rows)
            {
                tempProfRow = (Row)dataGridViewRow.Tag;
                dataGridViewRow.Selected = (mappedRow.MapFrom.Elementkey == tempProfRow.Elementkey);
            }
            // Scrolls only to a visible selected row, for the same filter reason as above.
            if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count > 0)
            {
                if (dgvRows.FirstDisplayedScrollingRowIndex > -1 && dgvRows.SelectedRows[0].Visible)
                    this.dgvRows.FirstDisplayedScrollingRowIndex = this.dgvRows.SelectedRows[0].Index;
            }
        }

        /// <summary>
        /// Rebuilds the station table from every station the controller returns, skipping
        /// Transparent_Peer stations. The master combo then lists only stations with a Profile
        /// child, and the slave combo follows the checkbox filter. Both combos keep their previous
        /// text when that name is listed again.
        /// </summary>
        public void FillMasterAndSlaveList()
        {
            stationKeyAndDisplayNameTable.Clear();
            foreach (Station statn in this.protocolConfigCtrlr.GetAllStations())
            {
                if (statn.ProtocolType == ProtocolList.getProtocol("Transparent_Peer")) continue;
 
                // Same naming rule as DisplayProfile, so combo text still matches table values.
                string stationName = statn.Parent.displayName;

                if (!statn.displayName.Equals(string.Empty))
                {
                    if (statn.ProtocolType == ProtocolList.getProtocol("MRTU_IO") ||
                        statn.ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
                        stationName = statn.Parent.displayName;
                    else
                     stationName = string.Concat(stationName, "_", statn.displayName);
                }
                // Dictionary.Add throws if the same station object is returned twice; the table
                // was cleared above, so one pass fills it.
                this.stationKeyAndDisplayNameTable.Add(statn, stationName);
            }

            // The text is saved before Items.Clear, which would otherwise drop the selection.
            String cmbMasterText = cmbMasterList.Text;
            this.cmbMasterList.Items.Clear();
            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
            {
                if (kvp.Key.IsChildExists(ElementType.Profile))
                {
                    this.cmbMasterList.Items.Add(kvp.Value);
                }
            }
            cmbMasterList.Text = cmbMasterText;

            String cmbSlaveText = cmbSlaveList.Text;
            this.cmbSlaveList.Items.Clear();
            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
            {
                // Unchecked lists SlaveStation elements only; checked lists every station in the
                // table.
                if(this.chkShowMasterNodes.Checked || !this.chkShowMasterNodes.Checked && kvp.Key.ElementType ==ElementType.SlaveStation)
                    this.cmbSlaveList.Items.Add(kvp.Value);
                // If the station currently named in the slave combo has no Mapping child, the
                // mapping grid is emptied.
                if (kvp.Value == cmbSlaveText && !kvp.Key.IsChildExists(ElementType.Mapping))
                {
                    this.dgvMapping.Rows.Clear();
                    this.dgvMapping.Columns.Clear();
                }
            }
            this.cmbSlaveList.Text = cmbSlaveText;
        }

        /// <summary>
        /// Moves the profile selection one row down (isNext) or up from the first selected row,
        /// highlights the new row's mapped rows and returns it. At least one row must be selected
        /// and the target must exist: from index 4 of 10 rows, isNext gives 5 with both flags
        /// false, and from 8 it gives 9 with isLastProfileRow true.
        /// </summary>
        public Row GetProfileRowForMapping(Boolean isNext, out Boolean isFirstProfileRow, out Boolean isLastProfileRow)
        {
            int selectedIndex = this.dgvRows.SelectedRows[0].Index;
            int proIndex = isNext ? selectedIndex + 1 : selectedIndex - 1;

            // All three grids are cleared so only the new row, and then its mapped rows, end up
            // selected.
            this.ClearSelection(true, true);

            dgvRows.Rows[proIndex].Selected = true;
            if (dgvRows.FirstDisplayedScrollingRowIndex > -1)
            this.dgvRows.FirstDisplayedScrollingRowIndex = proIndex;
                        
            Row rowTogetRowIndexForMapping = (Row)dgvRows.Rows[proIndex].Tag;
            isFirstProfileRow = (this.dgvRows.SelectedRows[0].Index == 0);
            isLastProfileRow = (this.dgvRows.SelectedRows[0].Index == this.dgvRows.Rows.Count - 1);
            this.DisplayMappedRowsOfProfileRow(rowTogetRowIndexForMapping);
            return rowTogetRowIndexForMapping;
        }
        /// <summary>
        /// When the columns together are narrower than the grid, each gets an equal share with
        /// integer division. A 600 px grid with four 100 px columns (400 in total) gives each
        /// column 150; a 601 px grid also gives 150. Grids with no columns are skipped, which
        /// avoids dividing by zero.
        /// </summary>
        public void SetDataGridViewColumnWidth(DataGridView dgv)
        {
            int totalColumnWidth = 0;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                totalColumnWidth += col.Width;
            }
            if (dgv.Columns.Count > 0 && totalColumnWidth < dgv.Width)
            {
                int optimalColumnWidth = dgv.Width / dgv.Columns.Count;
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    col.Width = optimalColumnWidth;
                }
            }
        }
        #endregion Public Functions - end

        #region Private Functions

        /// <summary>
        /// To reselect profile rows to be deleted.
        /// This is to make sure both master and slave profile rows of frtu i/o is selected
        /// </summary>
        private void reselectIOBoardProfileRowsToDelete()
        {
            // For IOBoard_Master, the first pass deselects any selected row whose EVSPPR is above
            // 0; the second pass adds, for each remaining selected row with ENEP "1", the first
            // other row whose EVSPPR equals its RowNumber. With row 5 (ENEP "1") and row 6 (EVSPPR
            // "5"), selecting 6 alone leaves nothing selected, while selecting 5 selects both. A
            // non-numeric EVSPPR throws from Convert.ToInt32.
            List<DataGridViewRow> newSelectedRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow profileRow in this.dgvRows.Rows)
            {
                if (profileRow.Selected)
                {
                    Row tempProfileRow = (Row)profileRow.Tag;
                    string detailsPoint = ((Parameter)tempProfileRow.Parameters["EVSPPR"]).XmlInnerText;
                    if (Convert.ToInt32(detailsPoint) > 0)
                    {
                        profileRow.Selected = false;
                    }
                }
            }

            // Rows to add are collected in a list and selected only after the loop, so
            // SelectedRows does not change while it is being walked.
            foreach (DataGridViewRow selProfileRow in this.dgvRows.SelectedRows)
            {
                newSelectedRows.Add(selProfileRow);
                Row selProRow = (Row)selProfileRow.Tag;
                string eventEna = ((EasyConnect.EasyConnectObjects.Parameter)selProRow.Parameters["ENEP"]).XmlInnerText;
                if (eventEna == "1")
                {
                    foreach (DataGridViewRow profileRow in dgvRows.Rows)
                    {
                        Row tempProfileRow = (Row)profileRow.Tag;
                        if (tempProfileRow != selProRow)
                        {
                            string detailsPoint = ((EasyConnect.EasyConnectObjects.Parameter)tempProfileRow.Parameters["EVSPPR"]).XmlInnerText;
                            // The dependent row is matched by comparing text: EVSPPR must equal
                            // RowNumber written with ToString, so "05" would not match row 5.
                            if (detailsPoint.Equals(selProRow.RowNumber.ToString()))
                            {
                                newSelectedRows.Add(profileRow);
                                break;
                            }
                        }
                    }
                }
            }

            // The originally selected rows are in the list too, so setting Selected again on them
            // changes nothing.
            foreach (DataGridViewRow profileRow in newSelectedRows)
            {
                profileRow.Selected = true;
            }
        }

        /// <summary>
        /// To reselect profile rows to be deleted.
        /// This is to make sure both master and slave profile rows of C_37118_Master is selected
        /// </summary>
        private void reselectC37118MasterProfileRowsToDelete()
        {
            // For each selected row with DT "Phasor", adds the first other Phasor row whose PNAME
            // has the same text before its first ':' and whose STATION is equal. "PMU1:VA" and
            // "PMU1:VB" on the same station pair up; a PNAME with no ':' never pairs.
            List<DataGridViewRow> newSelectedRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow selProfileRow in this.dgvRows.SelectedRows)
            {
                newSelectedRows.Add(selProfileRow);
                Row selProRow = (Row)selProfileRow.Tag;
                if (((Parameter)selProRow.Parameters["DT"]).XmlInnerText == "Phasor")
                {
                    foreach (DataGridViewRow profileRow in dgvRows.Rows)
                    {
                        Row tempProfileRow = (Row)profileRow.Tag;
                        if (tempProfileRow != selProRow)
                        {
                            if (((Parameter)tempProfileRow.Parameters["DT"]).XmlInnerText == "Phasor")
                            {
                                string pnameExceptPmu = ((Parameter)selProRow.Parameters["PNAME"]).XmlInnerText;
                                string pname = ((Parameter)tempProfileRow.Parameters["PNAME"]).XmlInnerText;
                                if (pnameExceptPmu.Contains(":") && pname.Contains(":"))
                                {
                                    if (pnameExceptPmu.Split(':')[0] == pname.Split(':')[0]
                                        && ((Parameter)selProRow.Parameters["STATION"]).XmlInnerText == ((Parameter)tempProfileRow.Parameters["STATION"]).XmlInnerText)
                                    {
                                        newSelectedRows.Add(profileRow);
                                        // Only the first matching partner is added for each
                                        // selected row.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (DataGridViewRow profileRow in newSelectedRows)
            {
                profileRow.Selected = true;
            }
        }
        /// <summary>
        /// To reselect profile rows to be deleted.
        /// This is to make sure both master and slave profile rows of SEL is selected
        /// </summary>
        private void reselectSELMasterProfileRowsToDelete()
        {
            // For each selected row whose NOOFSAMPLE is neither "1" nor empty, adds the first
            // other row whose DATAFORMAT text before " : " and whose ADDRESS both match. "Float :
            // A" and "Float : B" at the same address pair up. Candidates must themselves contain "
            // : ", while the selected row's format is trimmed only when it contains one.
            List<DataGridViewRow> newSelectedRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow selProfileRow in this.dgvRows.SelectedRows)
            {
                newSelectedRows.Add(selProfileRow);
                Row selProRow = (Row)selProfileRow.Tag;
                string noOfSamples = ((Parameter)selProRow.Parameters["NOOFSAMPLE"]).XmlInnerText;
                if (!noOfSamples.Equals("1"))
                {
                    if (!string.IsNullOrEmpty(noOfSamples))
                    {
                        string dataFormat = ((Parameter)selProRow.Parameters["DATAFORMAT"]).XmlInnerText;
                        if (dataFormat.Contains(" : "))
                        {
                            dataFormat = dataFormat.Substring(0, dataFormat.IndexOf(" : "));
                        }
                        string address = ((Parameter)selProRow.Parameters["ADDRESS"]).XmlInnerText;
                        foreach (DataGridViewRow profileRow in dgvRows.Rows)
                        {
                            Row tempProfileRow = (Row)profileRow.Tag;
                            string dataFormatTemp = ((Parameter)tempProfileRow.Parameters["DATAFORMAT"]).XmlInnerText;
                            string addressTemp = ((Parameter)tempProfileRow.Parameters["ADDRESS"]).XmlInnerText;
                            if (dataFormatTemp.Contains(" : "))
                            {
                                dataFormatTemp = dataFormatTemp.Substring(0, dataFormatTemp.IndexOf(" : "));
                                if (tempProfileRow != selProRow
                                    && dataFormat == dataFormatTemp
                                    && address == addressTemp)
                                {
                                    newSelectedRows.Add(profileRow);
                                    // Stops at the first partner, so at most one extra row is
                                    // added per selected row.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            foreach (DataGridViewRow profileRow in newSelectedRows)
            {
                profileRow.Selected = true;
            }
        }

        /// <summary>
        /// To reselect profile rows to be deleted.
        /// This is to make sure  dependent profile rows of Selbevio_Modbus_Master is selected
        /// </summary>
        private void reselectSelbevioModbusMasterProfileRowsToDelete()
        {
            List<DataGridViewRow> newSelectedRows = new List<DataGridViewRow>();
            // Selbevio rows with PROW > 0 are dependents and are deselected first. Each "Alarm
            // Signals mapped to SI" row then pulls in the first row whose PROW equals its
            // RowNumber.
            foreach (DataGridViewRow profileRow in this.dgvRows.Rows)
            {
                if (profileRow.Selected)
                {
                    Row tempProfileRow = (Row)profileRow.Tag;
                    // PROW is checked with ContainsKey, and empty or non-integer PROW text counts
                    // as not dependent, because TryParse returns false instead of throwing.
                    if (tempProfileRow.Parameters.ContainsKey("PROW"))
                    {
                        EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)tempProfileRow.Parameters["PROW"];
                        int tempData;
                        if (!string.IsNullOrEmpty(param.XmlInnerText))
                        {
                            if (int.TryParse(param.XmlInnerText, out tempData))
                            {
                                if (tempData > 0)
                                {
                                    profileRow.Selected = false;
                                }
                            }
                        }
                    }

                }
            }

            foreach (DataGridViewRow selProfileRow in this.dgvRows.SelectedRows)
            {
                newSelectedRows.Add(selProfileRow);
                Row selProRow = (Row)selProfileRow.Tag;
                // "Format" is read without a ContainsKey check, so every selected Selbevio row is
                // expected to have it.
                if (((EasyConnect.EasyConnectObjects.Parameter)selProRow.Parameters["Format"]).XmlInnerText == "Alarm Signals mapped to SI")
                {
                    foreach (DataGridViewRow profileRow in dgvRows.Rows)
                    {
                        Row tempProfileRow = (Row)profileRow.Tag;
                        if (tempProfileRow != selProRow && tempProfileRow.Parameters.ContainsKey("PROW"))
                        {
                            EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)tempProfileRow.Parameters["PROW"];
                            int tempData;
                            if (!string.IsNullOrEmpty(param.XmlInnerText))
                            {
                                if (int.TryParse(param.XmlInnerText, out tempData))
                                {
                                    // The dependent row is matched by number: PROW "07" parses to
                                    // 7 and matches RowNumber 7.
                                    if (tempData == selProRow.RowNumber)
                                    {
                                        newSelectedRows.Add(profileRow);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (DataGridViewRow profileRow in newSelectedRows)
            {
                profileRow.Selected = true;
            }
        }



        /// <summary>
        /// To reselect profile rows to be deleted.
        /// This is to make sure both master and slave profile rows of generic modbus master is selected
        /// </summary>
        private void reselectModbusMasterProfileRowsToDelete()
        {
            List<DataGridViewRow> newSelectedRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow profileRow in this.dgvRows.Rows)
            {
                if (profileRow.Selected)
                {
                    Row tempProfileRow = (Row)profileRow.Tag;
                    string detailsPoint = ((Parameter)tempProfileRow.Parameters["DEPROW"]).XmlInnerText;
                    if (Convert.ToInt32(detailsPoint) > 0)
                    {
                        profileRow.Selected = false;
                    }
                }
            }

            foreach (DataGridViewRow selProfileRow in this.dgvRows.SelectedRows)
            {
                newSelectedRows.Add(selProfileRow);
                Row selProRow = (Row)selProfileRow.Tag;
                if ((((Parameter)selProRow.Parameters["OT"]).XmlInnerText == "Single Indications" ||
                    ((Parameter)selProRow.Parameters["OT"]).XmlInnerText == "Double Indications")
                    && ((Parameter)selProRow.Parameters["FT"]).XmlInnerText == "Read Coil Status")
                {
                    foreach (DataGridViewRow profileRow in dgvRows.Rows)
                    {
                        Row tempProfileRow = (Row)profileRow.Tag;
                        if (tempProfileRow != selProRow)
                        {
                            string detailsPoint = ((Parameter)tempProfileRow.Parameters["DEPROW"]).XmlInnerText;
                            if (detailsPoint.Equals(selProRow.RowNumber.ToString()))
                            {
                                newSelectedRows.Add(profileRow);
                                break;
                            }
                        }
                    }
                }
            }

            foreach (DataGridViewRow profileRow in newSelectedRows)
            {
                profileRow.Selected = true;
            }
        }

        /// <summary>
        /// Throws when a row with more than one point is already mapped and its first mapping sits
        /// under a different station. A multi-point row mapped to station A may be mapped to A
        /// again, but mapping it to B throws; callers only call this for rows owned by a
        /// SlaveStation, and the handler's catch shows the message.
        /// </summary>
        private void canMap(Station mapStation, Row row)
        {
            if (row.GetNumberOfPoints() > 1 && row.MappedRows.Count >= 1)
            {
                Row mappedRow = (Row)row.MappedRows[0];
                if (mapStation != mappedRow.Parent)
                {
                    throw new Exception(Resource.forslavetoslavemappingasinglerowcanbemappedtoasingledestinationnode);
                }
            }
        }
        /// <summary>
        /// Returns the first station whose table name equals the slave combo text, or null when the
        /// text is empty or unmatched.
        /// </summary>
        public Station GetSelectedSlaveNode()
        {
            Station selStation = null;
            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
            {
                if (kvp.Value == this.cmbSlaveList.Text)
                {
                    selStation = kvp.Key;
                    break;
                }
            }
            return selStation;
        }

        /// <summary>
        /// Clears only the profile grids; the mapping grid keeps its selection.
        /// </summary>
        public void ClearSelectionAfterAutoMap()
        {
            ClearSelection(true, false);
        }

        /// <summary>
        /// Always sorts dgvRows by column 0, which is the alias column when present and otherwise
        /// the gateway point ID. Calling it again while already sorted ascending on that column
        /// sorts descending, so repeated calls alternate. Cell values are strings, so the order is
        /// textual: "10" comes before "9".
        /// </summary>
        public void ArrangeInAscendingOrder()
        {
            DataGridViewColumn newColumn = dgvRows.Columns[0];
            DataGridViewColumn oldColumn = dgvRows.SortedColumn;
            ListSortDirection direction;

            // If oldColumn is null, then the DataGridView is not sorted.
            if (oldColumn != null)
            {
                // Sort the same column again, reversing the SortOrder.
                if (oldColumn == newColumn &&  
                dgvRows.SortOrder == SortOrder.Ascending)
                {
                    direction = ListSortDirection.Descending; 
                }
                else
                {
                    // Sort a new column and remove the old SortGlyph.
                    direction = ListSortDirection.Ascending;
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }

            // Sort the selected column.
             dgvRows.Sort(newColumn, direction);
            // The header glyph is set after sorting so it shows the direction just applied.
            newColumn.HeaderCell.SortGlyphDirection = (direction == ListSortDirection.Ascending) ?  SortOrder.Ascending : SortOrder.Descending;
            
        }

        /// <summary>
        /// Matches by substring, so "A" matches both "A_1" and "BA". The loop does not break, so
        /// the last matching entry in the table sets the combo text.
        /// </summary>
        public void SelectSlaveNode(string station)
        {
            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
            {
                if (kvp.Value.Contains(station))
                {
                    this.cmbSlaveList.Text = kvp.Value;
                }
            }
        }

        /// <summary>
        /// Runs the same checks as btnAddMap_Click for a given row and returns the slave station
        /// when mapping is allowed. Each failed check shows a message and returns null; canMap's
        /// exception is not caught here and reaches the caller.
        /// </summary>
        public Station Profile_vallidationfor_iecDCwizard(Row row)
        {
            // A slave must be chosen and must differ from the master, compared by display text.
            if (string.IsNullOrEmpty(this.cmbSlaveList.Text))
            {
                MessageBox.Show(Resource.selectamasterslavenodeformapping, Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            else if (this.cmbMasterList.Text == this.cmbSlaveList.Text)
            {
                MessageBox.Show(Resource.selectdifferentnodesformapping, Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            // Rows whose basic type is NOT_DEFINED cannot be mapped at all.
            if (row.BasicType == BasicTypes.NOT_DEFINED)
            {
                MessageBox.Show(Resource.youcannotmapaprofilerowwithbasictype + Constants.GetBasicTypeString(row.BasicType), Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
            {
                if (this.cmbSlaveList.Text == kvp.Value)
                {
                    string selectedElementkey = kvp.Key.Elementkey;
                    if(row.Parent.ElementType==ElementType.SlaveStation)
                    canMap(kvp.Key, row);
                    // The station decides whether it accepts this row's basic type; a refusal
                    // names the station's protocol in the message.
                    if (kvp.Key.CanMap(row))
                    {
                        return kvp.Key;
                    }
                    else
                    {
                        MessageBox.Show(Resource.youcannotmapthisprofilerowbecause + " " + kvp.Key.ProtocolName +
                                            "\n" + Resource.doesnotsupportmappingofbasictype +
                                            Constants.GetBasicTypeString(row.BasicType) + ".", Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Only the first station with this name is tried, whatever the outcome.
                    break;
                }
            }
            return null;
        }

        #endregion Private Functions - end

        #region Form and Control Events
        /// <summary>
        /// form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProfileAndMapping_Load(object sender, EventArgs e)
        {
            try
            {

                // Starts with nothing selected in any grid; a failure is shown, not raised.
                this.ClearSelection(true, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To Add Profile row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            try
            {
                // With no master chosen the button does nothing.
                if (string.IsNullOrEmpty(this.cmbMasterList.Text))
                {
                    return;
                }
                foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                {
                    if (this.cmbMasterList.Text == kvp.Value)
                    {
                        // The controller opens its add form for the station named in the master
                        // combo; adding rows to the grid happens elsewhere.
                        this.protocolConfigCtrlr.ShowAddRowForm(kvp.Key);
                        break;
                    }
                }
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To display profile on selecting other master
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbMasterList_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The first station whose name equals the combo text is displayed.
                foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                {
                    if (kvp.Value == this.cmbMasterList.Text)
                    {
                        this.DisplayProfile(kvp.Key);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To display mapping on selecting other slave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSlaveList_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Redisplaying the mapping also rebuilds both profile grids for the master combo
                // text.
                foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                {
                    if (kvp.Value == this.cmbSlaveList.Text)
                    {
                        this.DisplayMapping(kvp.Key);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Master list drop down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbMasterList_DropDown(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Slave list drop down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSlaveList_DropDown(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To delete selected profile rows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelRow_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty profile grid gets its own message before any selection check.
                if (this.dgvRows.RowCount == 0)
                {
                    MessageBox.Show(Resource.therearenorowsavailablefordeleting, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // On the logic tab, the logic selection is translated into dgvRows selection: each
                // selected logic row's Name is matched against the first cell of each profile row,
                // and the first match is selected. Only rows whose first column holds that name
                // are found.
                if (tabProfileRows.SelectedIndex == 1)
                {
                    if (this.dgvLogicRows.SelectedRows != null && this.dgvLogicRows.SelectedRows.Count != 0)
                    {
                        List<String> logicRowNames = new List<String>();
                        Row selLogicRow = null;

                        foreach (DataGridViewRow dataGridViewRow in this.dgvRows.SelectedRows)
                        {
                            dataGridViewRow.Selected = false;
                        }

                        foreach (DataGridViewRow dataGridViewRow in this.dgvLogicRows.SelectedRows)
                        {
                            selLogicRow = (Row)dataGridViewRow.Tag;
                            logicRowNames.Add(selLogicRow.Name);
                        }

                        foreach (String logicRow in logicRowNames)
                        {
                            for (int index = 0; index < dgvRows.RowCount; index++)
                            {
                                if (dgvRows.Rows[index].Cells[0].Value.ToString() == logicRow)
                                {
                                    dgvRows.Rows[index].Selected = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resource.selectprofilerowstodelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    if (this.dgvRows.SelectedRows == null || this.dgvRows.SelectedRows.Count == 0)
                    {
                        MessageBox.Show(Resource.selectprofilerowstodelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Set only when exactly one GlobalMaster usage row is selected and the controller
                // finds its alarm row; that row is deleted after the user confirms.
                Row pendingDiagRow = null;
                // Single-row checks: diagnostic points, IOBoard_Master and Selbevio dependents,
                // default rows and GlobalMaster points. Each can stop the delete with a message.
                if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count == 1)
                {
                    Row proRow1 = (Row)this.dgvRows.SelectedRows[0].Tag;

                    if (proRow1.IsDiagPoint)
                    {
                        // SEL_Master diagnostic rows pass this check and are handled by the
                        // ADDRESS checks further down.
                        if (proRow1.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
                        { }
                        else if (proRow1.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                        {
                            // For DLMSMaster, a diagnostic row whose Comments reads "Event
                            // Profile" gets its own message; both cases stop the delete.
                            if (((Parameter)((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterRow)proRow1).Parameters["Comments"]).XmlInnerText == "Event Profile")
                            {
                                MessageBox.Show(Resource.youcannotdeleteeventprofile, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(Resource.youcannotdeletediagnosticspoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            return;
                        }
                        else
                        {
                            MessageBox.Show(Resource.youcannotdeletediagnosticspoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    // An IOBoard_Master row with EVSPPR above 0 cannot be deleted on its own;
                    // reselectIOBoardProfileRowsToDelete handles multi-row selections.
                    if (proRow1.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"))
                    {
                        if (Convert.ToInt32(((Parameter)proRow1.Parameters["EVSPPR"]).XmlInnerText) > 0)
                        {
                            MessageBox.Show(Resource.youcannotdeletedependentrow, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else if (proRow1.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                    {
                        if (((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)proRow1.Parent).SPOList.Contains(((Parameter)proRow1.Parameters["OBIS"]).XmlInnerText))
                        {
                        }
                    }
                    // A Selbevio_Modbus_Master row with an integer PROW above 0 cannot be deleted
                    // on its own; empty or non-integer PROW passes.
                    if (proRow1.ProtocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master"))
                    {
                        if (proRow1.Parameters.ContainsKey("PROW"))
                        {
                            EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)proRow1.Parameters["PROW"];
                            int tempData;
                            if (!string.IsNullOrEmpty(param.XmlInnerText))
                            {
                                if (int.TryParse(param.XmlInnerText, out tempData))
                                {
                                    if (tempData > 0)
                                    {
                                        MessageBox.Show(Resource.youcannotdeleteadependentdatatyperow, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                            }
                        }

                    }
                    //To avoid deleting default rows of protocol
                    if (proRow1.ProtocolType == ProtocolList.getProtocol("Courier_Master") ||
                        proRow1.ProtocolType == ProtocolList.getProtocol("SPA_Master") ||
                        proRow1.ProtocolType == ProtocolList.getProtocol("SEL_Master") ||
                        proRow1.ProtocolType == ProtocolList.getProtocol("IEC_103_Master") ||
                        proRow1.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") ||
                        proRow1.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") ||
                        proRow1.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master"))
                    {
                        // Only ProfileRow elements are checked, and only for the counter and
                        // ZLOOPX/ZLOOPR row types listed.
                        if (proRow1.ElementType == ElementType.ProfileRow)
                        {
                            if (proRow1.rowType == RowType.SENDREQSTCNTR ||
                                proRow1.rowType == RowType.TRANSMITCOUNTER ||
                                proRow1.rowType == RowType.FAILEDRESPONSECNTR ||
                                proRow1.rowType == RowType.FAILEDCOUNTER ||
                                proRow1.rowType == RowType.ZLOOPX ||
                                proRow1.rowType == RowType.ZLOOPR)
                            {
                                MessageBox.Show(Resource.youcannotdeletethedefaultrows, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                    // For GlobalMaster, deleting a usage row also deletes its diagnostics alarm
                    // row once the delete is confirmed. Deleting an alarm row instead sets the
                    // parent's ENALARM to "0".
                    if (proRow1.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                    {
                        if (this.dgvRows.SelectedRows.Count == 1)
                        {
                            // GNAME picks the GlobalMaster point. "WEB HMI Control Status" cannot
                            // be deleted alone; it is removed together with "WEB HMI Station
                            // Control" in the delete loop.
                            string gkey = ((Parameter)proRow1.Parameters["GNAME"]).XmlInnerText;
                            if (gkey == "CPU Usage" || gkey == "RAM Usage" || gkey == "ROM Usage")
                            {
                                // The controller returns the alarm row belonging to this usage
                                // row, or null if none exists.
                                pendingDiagRow = this.protocolConfigCtrlr.IsExistsDiagnosticsAlarmRow(proRow1);
                            }
                            else if (gkey == "CPU Alarm" || gkey == "RAM Alarm" || gkey == "ROM Alarm")
                            {
                                // The parent's ENALARM is reset in the delete loop after confirmation.
                            }
                            else
                            {
                                if (gkey.Equals("WEB HMI Control Status"))
                                {
                                    MessageBox.Show(Resource.youcannotdeletestationcontrolstatuspoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                        }
                    }
                }

                // Dependent rows are added to the selection based on the protocol of the first
                // selected row; these checks apply to any number of selected rows.
                if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count > 0)
                {
                    Row tempRow = (Row)this.dgvRows.SelectedRows[0].Tag;
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("C_37118_Master"))
                        this.reselectC37118MasterProfileRowsToDelete();
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"))
                    {
                        this.reselectIOBoardProfileRowsToDelete();
                    }
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master"))
                    {
                        this.reselectSelbevioModbusMasterProfileRowsToDelete();
                    }
                    // A single SEL_Master row whose ADDRESS is "Diagnostic", "FileIndicator" or
                    // "FileUploadTrigger" cannot be deleted; otherwise partner rows are added.
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
                    {
                        if (this.dgvRows.SelectedRows.Count == 1)
                        {
                            if (((Parameter)tempRow.Parameters["ADDRESS"]).XmlInnerText.Equals("Diagnostic"))
                            {
                                MessageBox.Show(Resource.youcannotdeletediagnosticpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            else if (((Parameter)tempRow.Parameters["ADDRESS"]).XmlInnerText.Equals("FileIndicator"))
                            {
                                MessageBox.Show(Resource.youcannotdeletefileindicatorpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            else if (((Parameter)tempRow.Parameters["ADDRESS"]).XmlInnerText.Equals("FileUploadTrigger"))
                            {
                                MessageBox.Show(Resource.youcannotdeletefileuploadtriggerpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        //C37118 profile rows are same as SEL profile rows
                        this.reselectSELMasterProfileRowsToDelete();
                    }
                    // These checks look at SelectedRows[0] only, which after the selection is
                    // widened may be any of the selected rows.
                    if (tempRow.IsDRtrigger)
                    {
                        MessageBox.Show(Resource.youcannotdeletefiletriggerpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (tempRow.IsDistrbncePoint)
                    {
                        MessageBox.Show(Resource.youcannotdeletedisturbancerecordpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count > 0)
                {
                    Row tempProfileRow;
                    // The controller is asked about every selected row before anything is deleted,
                    // so one refusal leaves all rows untouched.
                    for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                    {
                        tempProfileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                        if(!this.protocolConfigCtrlr.CanDeleteRow(tempProfileRow.Elementkey,true))
                            return;
                    }
                    
                    // A second pass over all rows, now including those added by widening the
                    // selection: diagnostic points and protocol default rows stop the whole
                    // delete.
                    for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                    {
                        tempProfileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                        if (tempProfileRow.IsDiagPoint)
                        {
                            MessageBox.Show(Resource.youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint, Resource.delete);
                            return;
                        }

                        //To avoid deleting default rows of protocol
                        if (tempProfileRow.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") ||
                            tempProfileRow.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master"))
                        {
                            if (tempProfileRow.ElementType == ElementType.ProfileRow)
                            {
                                if (tempProfileRow.rowType == RowType.DISTRBNCEPOINT ||// dont delete dr default rows
                                             tempProfileRow.rowType == RowType.ZLOOPX ||
                                             tempProfileRow.rowType == RowType.ZLOOPR)
                                {
                                    MessageBox.Show("You cannot delete the default Rows.", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                        }

                        if (tempProfileRow.ProtocolType == ProtocolList.getProtocol("Courier_Master") ||
                        tempProfileRow.ProtocolType == ProtocolList.getProtocol("SPA_Master") ||
                        tempProfileRow.ProtocolType == ProtocolList.getProtocol("SEL_Master") ||
                        tempProfileRow.ProtocolType == ProtocolList.getProtocol("IEC_103_Master") ||
                        tempProfileRow.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
                        {
                            if (tempProfileRow.ElementType == ElementType.ProfileRow)
                            {
                                if (tempProfileRow.rowType == RowType.SENDREQSTCNTR ||
                                    tempProfileRow.rowType == RowType.TRANSMITCOUNTER ||
                                    tempProfileRow.rowType == RowType.FAILEDRESPONSECNTR ||
                                    tempProfileRow.rowType == RowType.FAILEDCOUNTER ||
                                    tempProfileRow.rowType == RowType.DRTRIGGER ||
                                    tempProfileRow.rowType == RowType.DISTRBNCEPOINT ||
                                    tempProfileRow.rowType == RowType.ZLOOPX ||
                                    tempProfileRow.rowType == RowType.ZLOOPR)
                                {
                                    MessageBox.Show(Resource.youcannotdeletethedefaultrows, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                        }
                    }
                    // Nothing has been removed before this confirmation; answering No leaves the
                    // selection as it is.
                    if (MessageBox.Show(Resource.doyouwanttodeletetheselectedprofilerows + " " + Resource.note +  " " + Resource.mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted,Resource.delete,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The alarm row found earlier is deleted before the loop, so it is gone
                        // even if later steps throw.
                        if (pendingDiagRow != null) this.protocolConfigCtrlr.DeleteElement(pendingDiagRow.Elementkey);
                        List<string> delSPOList = new List<string>();
                        // Walks from the last selected index down. Each pass removes
                        // SelectedRows[i], which leaves i selected rows, so the next index i-1 is
                        // still valid.
                        for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                        {
                            tempProfileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                            if (!tempProfileRow.IsDiagPoint)
                            {
                                // selectIndex counts grid rows whose SPO equals this row's SPO and
                                // dataIndex those among them that are selected. hasMapping stays
                                // true while the row whose OBIS equals that SPO is not selected.
                                int selectIndex = 0;
                                int dataIndex = 0;
                                bool hasMapping = true;
                                if (tempProfileRow.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                                {
                                    string spo = ((Parameter)tempProfileRow.Parameters["SPO"]).XmlInnerText.ToString();
                                    // "0.0.0.0.0.0" is the SPO value this handler writes back when
                                    // a link is cleared, so here the row points at another row's
                                    // OBIS.
                                    if (spo != "0.0.0.0.0.0")
                                    {
                                        Row tempData = null;
                                        int indexData = 0;
                                        // Scans from the bottom for the row whose OBIS equals this
                                        // SPO and notes whether that row is itself selected.
                                        for (int j = this.dgvRows.RowCount - 1; j > -1; j--)
                                        {
                                            Row tempProfileRowIndex = (Row)this.dgvRows.Rows[j].Tag;
                                            if (((Parameter)tempProfileRowIndex.Parameters["OBIS"]).XmlInnerText == spo)
                                            {
                                                tempData = tempProfileRowIndex;
                                                for (int n = this.dgvRows.SelectedRows.Count - 1; n >= 0; n--)
                                                {
                                                    if ((Row)this.dgvRows.SelectedRows[n].Tag == tempData)
                                                    {
                                                        hasMapping = false;
                                                        break;
                                                    }
                                                }
                                                indexData = j;
                                                break;
                                            }
                                        }
                                        // Counts every row pointing at the same SPO, and how many
                                        // of them are selected.
                                        for (int j = this.dgvRows.RowCount - 1; j > -1; j--)
                                        {
                                            Row tempProfileRowIndex = (Row)this.dgvRows.Rows[j].Tag;
                                            if (((Parameter)tempProfileRowIndex.Parameters["SPO"]).XmlInnerText == spo)
                                            {
                                                selectIndex++;
                                                for (int n = this.dgvRows.SelectedRows.Count - 1; n >= 0; n--)
                                                {
                                                    if ((Row)this.dgvRows.SelectedRows[n].Tag == tempProfileRowIndex)
                                                    {
                                                        dataIndex++;
                                                    }
                                                }
                                            }
                                        }
                                        // The SPO leaves the station's SPOList. If the referenced
                                        // row is not selected it is deleted as well and removed
                                        // from the grid, which cannot shift the selected indexes
                                        // still to visit because unselected rows are not counted.
                                        if (tempData != null)
                                        {
                                            if (((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)tempProfileRow.Parent).SPOList.Contains(spo))
                                            {
                                                ((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)tempProfileRow.Parent).SPOList.Remove(spo);
                                            }
                                            if (hasMapping)
                                            {
                                                this.protocolConfigCtrlr.DeleteElement(tempData.Elementkey);
                                                this.dgvRows.Rows.RemoveAt(indexData);
                                            }
                                        }
                                        // Example: rows A and B have SPO "x" and row R has OBIS
                                        // "x". Selecting R and A gives hasMapping false,
                                        // selectIndex 2 and dataIndex 1, so "x" is kept for the
                                        // reset after the loop and B's SPO becomes "0.0.0.0.0.0".
                                        if (dataIndex != selectIndex && !hasMapping)
                                        {
                                            delSPOList.Add(spo);
                                        }
                                    }
                                    else
                                    {
                                        // A row with no SPO link adds its own OBIS, so rows
                                        // pointing at it are reset after the loop, and the OBIS is
                                        // removed from the station's SPOList.
                                        delSPOList.Add(((Parameter)tempProfileRow.Parameters["OBIS"]).XmlInnerText);
                                        if (((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)tempProfileRow.Parent).SPOList.Contains(((Parameter)tempProfileRow.Parameters["OBIS"]).XmlInnerText))
                                        {
                                            ((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)tempProfileRow.Parent).SPOList.Remove(((Parameter)tempProfileRow.Parameters["OBIS"]).XmlInnerText);
                                        }
                                    }
                                }
                                // Deleting "WEB HMI Station Control" also deletes the "WEB HMI
                                // Control Status" row when that row is not selected, removing it
                                // from the model, the grid and the station's ChildList.
                                if (tempProfileRow.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                                { 
                                    string gkey= ((Parameter)tempProfileRow.Parameters["GNAME"]).XmlInnerText;
                                    if (gkey == "WEB HMI Station Control")
                                    {
                                        Row tempData = null;
                                        int indexData = 0;
                                        for (int j = this.dgvRows.RowCount - 1; j > -1; j--)
                                        {
                                            Row tempProfileRowIndex = (Row)this.dgvRows.Rows[j].Tag;
                                            if (((Parameter)tempProfileRowIndex.Parameters["GNAME"]).XmlInnerText == "WEB HMI Control Status")
                                            {
                                                tempData = tempProfileRowIndex;
                                                for (int n = this.dgvRows.SelectedRows.Count - 1; n >= 0; n--)
                                                {
                                                    if ((Row)this.dgvRows.SelectedRows[n].Tag == tempData)
                                                    {
                                                        hasMapping = false;
                                                        break;
                                                    }
                                                }
                                                indexData = j;
                                                break;
                                            }
                                        }
                                        
                                        if (tempData != null)
                                        {
                                            if (hasMapping)
                                            {
                                                this.protocolConfigCtrlr.DeleteElement(tempData.Elementkey);
                                                this.dgvRows.Rows.RemoveAt(indexData);
                                                if (((GlobalMasterStation)tempProfileRow.Parent).ChildList.Contains(tempData))
                                                {
                                                    ((GlobalMasterStation)tempProfileRow.Parent).ChildList.Remove(tempData);
                                                }
                                            }
                                        }
                                    }
                                    else if (gkey == "CPU Alarm" || gkey == "RAM Alarm" || gkey == "ROM Alarm")
                                    {
                                        //To disable master diagnostics alarm queue count if alarm parameter row is deleted
                                        Row diagRow = this.protocolConfigCtrlr.getParentAlarmRow(tempProfileRow);
                                        // When the parent alarm row exists, its ENALARM is set to
                                        // "0" through ModifyParameter, which returns the changed
                                        // parameters in paramList.
                                        if (diagRow != null)
                                        {
                                            List<EasyConnectObjects.Parameter> paramList = new List<EasyConnectObjects.Parameter>();
                                            EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)diagRow.Parameters["ENALARM"];
                                            diagRow.ModifyParameter(param, "0", out paramList, UpdateType.MODIFY);
                                        }
                                    }

                                }
                                // The model element is deleted first, then its grid row, so the
                                // Tag is still read from a row that exists.
                                this.protocolConfigCtrlr.DeleteElement(tempProfileRow.Elementkey);
                                this.dgvRows.Rows.Remove(this.dgvRows.SelectedRows[i]);
                            }
                        }
                        // Every profile row of the shown station whose SPO is in delSPOList gets
                        // SPO "0.0.0.0.0.0", and its DLMSSlave mapped rows get an empty SPO. With
                        // an empty list nothing changes.
                        foreach (GenericObject go in stationNode.ChildList)
                        {
                            if (go.ElementType == ElementType.ProfileRow)
                            {
                                for (int j = 0; j < delSPOList.Count; j++)
                                {
                                    if (((Parameter)go.Parameters["SPO"]).XmlInnerText == delSPOList[j])
                                    {
                                        Parameter oldParam;
                                        List<Parameter> paramList = new List<Parameter>();
                                        oldParam = (Parameter)go.Parameters["SPO"];
                                        ((Parameter)go.Parameters["SPO"]).XmlInnerText = "0.0.0.0.0.0";
                                        ((Parameter)go.Parameters["SPO"]).CellValue = "0.0.0.0.0.0";
                                        foreach (Row mappedRow in ((Row)go).MappedRows)
                                        {
                                            if (mappedRow.ProtocolType == ProtocolList.getProtocol("DLMSSlave"))
                                            {
                                                Parameter mappedSpo = (Parameter)mappedRow.Parameters["SPO"];
                                                mappedSpo.XmlInnerText = "";
                                                mappedSpo.CellValue = "";
                                                mappedRow.ModifyParameter(mappedSpo, "", out paramList, UpdateType.MODIFY);
                                            }
                                        }
                                        go.ModifyParameter(oldParam, "0.0.0.0.0.0", out paramList, UpdateType.MODIFY);
                                    }
                                }

                            }

                        }
                        // The controller refreshes the station's profile, then the mapping grid is
                        // redrawn, which also rebuilds both profile grids.
                        this.protocolConfigCtrlr.RefreshProfileRows(stationNode);
                        
                        foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                        {
                            if (kvp.Value == this.cmbSlaveList.Text)
                            {
                                this.DisplayMapping(kvp.Key);
                                break;
                            }
                        }
                        // Clears every selection so no stale highlight refers to deleted rows.
                        this.ClearSelection(true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            

        }

        /// <summary>
        /// To Modify selected profile row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModifyRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvRows.RowCount == 0)
                {
                    MessageBox.Show(Resource.therearenorowsavailableformodifying, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // On the logic tab, one selected row is turned into a dgvRows selection by
                // matching Name against the first cell; several selected rows go to multi-row
                // editing with type 1, and the handler returns.
                if (tabProfileRows.SelectedIndex == 1)
                {
                    if (this.dgvLogicRows.SelectedRows != null && this.dgvLogicRows.SelectedRows.Count == 1)
                    {
                        Row profileRow = (Row)this.dgvLogicRows.SelectedRows[0].Tag;

                        foreach (DataGridViewRow dataGridViewRow in this.dgvRows.SelectedRows)
                        {
                            dataGridViewRow.Selected = false;
                        }

                        for (int index = 0; index < dgvRows.RowCount; index++)
                        {
                            if (dgvRows.Rows[index].Cells[0].Value.ToString() == profileRow.Name)
                            {
                                dgvRows.Rows[index].Selected = true;

                                break;
                            }                          
                        }
                    }
                    else if (this.dgvLogicRows.SelectedRows != null && this.dgvLogicRows.SelectedRows.Count > 1)
                    {
                        List<Row> selRowList = new List<Row>();

                        for (int i = this.dgvLogicRows.SelectedRows.Count - 1; i > -1; i--)
                        {
                            Row profRow = (Row)this.dgvLogicRows.SelectedRows[i].Tag;
                            selRowList.Add(profRow);
                        }

                        if (selRowList.Count > 1)
                        {
                            changeMultipleParameters(selRowList, 1);
                        }
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Resource.selectaprofilerowtomodify, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    if (this.dgvRows.SelectedRows == null || this.dgvRows.SelectedRows.Count == 0)
                    {
                        MessageBox.Show(Resource.selectaprofilerowtomodify, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Reached after the logic-tab branch when no profile row matched the name, so the
                // user gets a message instead of an error.
                if (this.dgvRows.SelectedRows == null || this.dgvRows.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.selectoneprofilerow, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // CanDeleteRow with false is the gate before any single-row edit; a refusal ends
                // the handler.
                if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count == 1)
                {
                    Row profileRow = (Row)this.dgvRows.SelectedRows[0].Tag;
                    if (!this.protocolConfigCtrlr.CanDeleteRow(profileRow.Elementkey,false))
                        return;
                    // IOBoard_Master edits can change other rows, so the whole profile is redrawn.
                    if (profileRow.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"))
                    {
                        if (this.protocolConfigCtrlr.ModifyRow(profileRow, true))
                        {
                            this.DisplayProfile((Station)profileRow.Parent);
                        }
                    }
                    else if (profileRow.ProtocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master"))
                    {
                        if (this.protocolConfigCtrlr.ModifyRow(profileRow, true))
                        {
                            this.DisplayProfile((Station)profileRow.Parent);
                            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                            {
                                if (kvp.Value == this.cmbSlaveList.Text)
                                {
                                    this.DisplayMapping(kvp.Key);
                                    break;
                                }
                            }
                            //To select modified profile row
                            this.SelectProfileRow(profileRow, true);
                        }        
                    }
                    else
                    {
                        if (profileRow.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
                        {
                            // The SEL_Master SELREQ parameter is passed through ModifyParameter
                            // with its current value before the edit form opens.
                            Parameter param = (Parameter)profileRow.Parameters["SELREQ"];
                            List<Parameter> paramList;
                            protocolConfigCtrlr.ModifyParameter(profileRow.Elementkey, param, param.XmlInnerText, out paramList, UpdateType.MODIFY);
                        }
                        if (this.protocolConfigCtrlr.ModifyRow(profileRow, true))
                        {
                            //Selecting modified profile row to avoid unselecting of old profile row while rows are added to dgv 
                            this.SelectProfileRow(profileRow, true);
                            // Looks for the grid row whose first cell reads "Row" plus RowNumber,
                            // e.g. "Row12". When nothing matches, index stays 0 and the row
                            // selected by SelectProfileRow just above is used.
                            int index=0;

                        for (int i = 0; i < this.dgvRows.Rows.Count; i++)
                        {
                            if ("Row" + Convert.ToString(profileRow.RowNumber) == Convert.ToString(this.dgvRows.Rows[i].Cells[0].Value))
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index == 0)
                        {
                            index = this.dgvRows.SelectedRows[0].Index;
                        }
                        // The edited row's cells are patched in place rather than rebuilding the
                        // grid, so scroll position and other rows stay as they are.
                        Parameter param = ((Parameter)profileRow.Parameters["NAME"]);
                        if (param != null)
                        {
                            this.dgvRows.Rows[index].Cells[colAliasName].Value = param.XmlInnerText;
                        }
                        this.dgvRows.Rows[index].Cells[colGPID].Value = Convert.ToString(profileRow.RowNumber);
                        this.dgvRows.Rows[index].Cells[colBasicType].Value = Constants.GetBasicTypeString(profileRow.BasicType);
                        // Tracks LOGICEN after the edit, to decide below whether the row belongs
                        // in the logic tab.
                        bool isLogicRow = false;
                        foreach (var entry in profileRow.Parameters.Values)
                        {
                            Parameter tempParam = (Parameter)entry;
                            if (this.dgvRows.Columns.Contains(tempParam.Key))
                            {
                                this.dgvRows.Rows[index].Cells[tempParam.Key].Value = tempParam.CellValue;
                            }
                            if (tempParam.Key == "LOGICEN")
                            {
                                if (tempParam.XmlInnerText == "1")
                                    isLogicRow = true;
                                else
                                    isLogicRow = false;
                            }
                        }
                        index = -1;
                        for (int i = 0; i < this.dgvLogicRows.Rows.Count; i++)
                        {
                            if ("Row" + Convert.ToString(profileRow.RowNumber) == this.dgvLogicRows.Rows[i].Cells[0].Value.ToString())
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index == 0)
                        {
                            index = this.dgvLogicRows.SelectedRows[0].Index;
                        }
                        // No logic row exists yet, so one is added; AddLogicProfileRow adds it
                        // only when LOGICEN is "1", and the search runs again to find its index.
                        if (index == -1)
                        {
                            this.AddLogicProfileRow(profileRow, true);
                            for (int i = 0; i < this.dgvLogicRows.Rows.Count; i++)
                            {
                                if ("Row" + Convert.ToString(profileRow.RowNumber) == this.dgvLogicRows.Rows[i].Cells[0].Value.ToString())
                                {
                                    index = i;
                                    break;
                                }
                            }
                        }
                        // The logic row's cells are patched from the edited parameters, by key.
                        if (index != -1)
                        {
                            foreach (var entry in profileRow.Parameters.Values)
                            {
                                Parameter tempParam = (Parameter)entry;
                                if (this.dgvLogicRows.Columns.Contains(tempParam.Key))
                                {
                                    this.dgvLogicRows.Rows[index].Cells[tempParam.Key].Value = tempParam.CellValue;
                                }
                            }
                        }
                        // A row whose LOGICEN is no longer "1" is removed from the logic tab.
                        if (!isLogicRow)
                        {
                            if (index != -1)
                                this.dgvLogicRows.Rows.RemoveAt(index);
                        }

                        }
                    }
                }
                else if (this.tabProfileRows.SelectedIndex==0 &&
                    this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count > 1)
                {
                    // Several selected rows are edited together through changeMultipleParameters
                    // with type 0.
                    List<Row> selRowList=new List<Row>();

                    for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                    {
                        Row profileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                        selRowList.Add(profileRow);
                    }

                    if (selRowList.Count > 1)
                    {
                        changeMultipleParameters(selRowList, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

 
        /// <summary>
        /// To Add Mapping
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in order: rows exist, exactly one is selected, a slave is chosen and
                // differs from the master, and the basic type is defined.
                if (this.dgvRows.Rows.Count==0)
                {
                    MessageBox.Show(Resource.therearenorowsavailableformappingintheprofile, Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (this.dgvRows.SelectedRows == null || this.dgvRows.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectoneoftheprofilerowformapping, Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (string.IsNullOrEmpty(this.cmbSlaveList.Text))
                {
                    MessageBox.Show(Resource.selectamasterslavenodeformapping, Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (this.cmbMasterList.Text == this.cmbSlaveList.Text)
                {
                    MessageBox.Show(Resource.selectdifferentnodesformapping, Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Row profileRow = (Row)this.dgvRows.SelectedRows[0].Tag;
                if (profileRow.BasicType == BasicTypes.NOT_DEFINED)
                {
                    MessageBox.Show(Resource.youcannotmapaprofilerowwithbasictype + Constants.GetBasicTypeString(profileRow.BasicType), Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                {
                    if (this.cmbSlaveList.Text == kvp.Value)
                    {
                        string selectedElementkey = kvp.Key.Elementkey;
                        // Rows owned by a SlaveStation go through canMap, which throws for a
                        // multi-point row already mapped to another station.
                        if(profileRow.Parent.ElementType==ElementType.SlaveStation) 
                        this.canMap(kvp.Key, profileRow);
                        if (kvp.Key.CanMap(profileRow))
                        {
                            if (profileRow.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                            {
                                // A DLMSMaster row whose OBIS is listed in its station's SPOList
                                // cannot be mapped on its own; break leaves the loop without
                                // opening the form.
                                Parameter param = ((Parameter)profileRow.Parameters["OBIS"]);
                                    if (((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)profileRow.Parent).SPOList.Contains(param.XmlInnerText))
                                    {
                                        MessageBox.Show(Resource.thisrowcannotbeindependentlymapped, Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        break;
                                    }
                            }
                            // Whether the row is first or last in the grid is passed to the form,
                            // using the same rule GetProfileRowForMapping reports.
                            bool isFirstProfileRow = (this.dgvRows.SelectedRows[0].Index == 0);
                            bool isLastProfileRow = (this.dgvRows.SelectedRows[0].Index == this.dgvRows.Rows.Count - 1);
                            this.protocolConfigCtrlr.ShowMappRowForm(profileRow, kvp.Key, isFirstProfileRow, isLastProfileRow);
                        }
                        else
                        {
                            MessageBox.Show(Resource.youcannotmapthisprofilerowbecause + " " + kvp.Key.ProtocolName +
                                            "\n" + Resource.doesnotsupportmappingofbasictype +
                                            Constants.GetBasicTypeString(profileRow.BasicType) + ".", Resource.mapping, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Selection of a profile row: selects its logic row and its mapped rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRows_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks have RowIndex -1 and are ignored.
                if (e.RowIndex > -1)
                {
                    Row selProfRow = (Row)this.dgvRows.Rows[e.RowIndex].Tag;
                    if (dgvLogicRows != null)
                    {
                        // The logic grid selection is replaced by the row with the same Tag, if
                        // the clicked row is logic-enabled.
                        dgvLogicRows.ClearSelection();
                        DataGridViewRow dgvLRow = null;
                        foreach (DataGridViewRow dataGridViewRow in dgvLogicRows.Rows)
                        {
                            if ((Row)dataGridViewRow.Tag == selProfRow)
                            {
                                dgvLRow = dataGridViewRow;
                                break;
                            }
                        }
                        if (dgvLRow != null) dgvLRow.Selected = true;
                    }
                    // The clicked row's mapped rows are then highlighted in the mapping grid.
                    this.DisplayMappedRowsOfProfileRow(selProfRow);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Selection of a mapped row: selects its profile row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMapping_CellClick(object sender, DataGridViewCellEventArgs e)
      {
            try
            {
                if (e.RowIndex > -1)
                {
                    Row mapRow = (Row)this.dgvMapping.Rows[e.RowIndex].Tag;
                    // Highlights the profile row this mapping was made from, matched by
                    // Elementkey.
                    this.DisplayProfileRowOfMappedRow(mapRow);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To Modify Mapping
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModifyMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Exactly one selected row is edited here; several are handed to multi-row editing
                // with type 2 below.
                if (this.dgvMapping.RowCount == 0)
                {
                    MessageBox.Show(Resource.therearenomappedrowsavailableformodifying, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (this.dgvMapping.SelectedRows != null && this.dgvMapping.SelectedRows.Count == 1)
                {
                    Row mapRow = (Row)this.dgvMapping.SelectedRows[0].Tag;
                    if (this.dgvMapping.SelectedRows.Count == 1)
                    {
                        // A mapping whose DLMSMaster source OBIS is in its station's SPOList
                        // cannot be edited; the message uses the delete caption.
                        if (mapRow.MapFrom.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                        {
                            if (((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)mapRow.MapFrom.Parent).SPOList.Contains(((Parameter)mapRow.MapFrom.Parameters["OBIS"]).XmlInnerText))
                            {
                                MessageBox.Show(Resource.youcannotmodifythismapping, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                    // If the edit dialog cleared the selection, the edited row is found again by
                    // Tag before its cells are patched.
                    if (this.protocolConfigCtrlr.ModifyRow(mapRow, false))
                    {
                        if (this.dgvMapping.SelectedRows.Count == 0)
                        {
                            for (int i = 0; i < this.dgvMapping.Rows.Count; i++)
                            {
                                if ((Row)this.dgvMapping.Rows[i].Tag == mapRow)
                                {
                                    this.dgvMapping.Rows[i].Selected = true;
                                    break;
                                }
                            }
                        }
                        // Only the basic type and parameter cells are refreshed; the Master cell
                        // stays as it was.
                        this.dgvMapping.Rows[this.dgvMapping.SelectedRows[0].Index].Cells[colBasicType].Value = Constants.GetBasicTypeString(mapRow.BasicType);
                        foreach (Parameter param in mapRow.Parameters.Values)
                        {
                            if (this.dgvMapping.Columns.Contains(param.Key))
                            {
                                this.dgvMapping.Rows[this.dgvMapping.SelectedRows[0].Index].Cells[param.Key].Value = param.CellValue;
                            }
                        }
                    }
                }
                if (this.dgvMapping.SelectedRows != null && this.dgvMapping.SelectedRows.Count > 1)
                {
                    List<Row> selMapRowList=new List<Row>();

                    for (int i = this.dgvMapping.SelectedRows.Count - 1; i > -1; i--)
                    {
                        Row profileRow = (Row)this.dgvMapping.SelectedRows[i].Tag;
                        selMapRowList.Add(profileRow);
                    }

                    if (selMapRowList.Count > 1)
                    {
                        changeMultipleParameters(selMapRowList, 2);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        
        /// <summary>
        /// To delete selected mappings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelMap_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvMapping.RowCount == 0)
                {
                    MessageBox.Show(Resource.therearenomappedrowsavailablefordeleting, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (this.dgvMapping.SelectedRows != null && this.dgvMapping.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.selectmappedrowsfordelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (this.dgvMapping.SelectedRows != null && this.dgvMapping.SelectedRows.Count > 0)
                {
                    // The prompt shows how many mapped rows are selected.
                    if (MessageBox.Show(Resource.doyouwanttodelete + " " + this.dgvMapping.SelectedRows.Count + " " + Resource.mappedrows, "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Still holds the last row deleted when the loop ends; its Parent is the
                        // station used for the SPO reset and refresh below.
                        Row deleteRow = (Row)this.dgvMapping.SelectedRows[0].Tag;
                        // Lets pending window messages, such as repainting behind the closed
                        // prompt, run before the delete loop starts.
                        Application.DoEvents();
                        delSPOList = new List<string>();
                        // Index 0 is always taken because each pass removes that selected row from
                        // the grid. The loop runs until no selected row is left.
                        while (this.dgvMapping.SelectedRows.Count > 0)
                        {
                            deleteRow = (Row)this.dgvMapping.SelectedRows[0].Tag;
                            // Mappings from a DLMSMaster row to a DLMSSlave go through
                            // delDependentMapping, which also removes the mapping they depend on;
                            // a false result stops the batch.
                            if (deleteRow.ProtocolType == ProtocolList.getProtocol("DLMSSlave") &&
                                deleteRow.MapFrom.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                            {
                                if (!this.delDependentMapping(deleteRow)) return;
                            }
                            else
                            {
                                // Other mappings: the model element is deleted, then the grid row,
                                // then the controller's isAutomapEnabled is called with the row,
                                // its source and its station.
                                this.protocolConfigCtrlr.DeleteElement(deleteRow.Elementkey);
                                int deleteRowIndex = deleteRow.RowNumber;
                                this.dgvMapping.Rows.Remove(this.dgvMapping.SelectedRows[0]);
                                this.protocolConfigCtrlr.isAutomapEnabled(deleteRow, deleteRow.MapFrom, (Station)deleteRow.Parent);
                            }
                        }
                        // Mapped rows of the station whose SPO appears in delSPOList get an empty
                        // SPO; mapped rows use empty text, while profile rows use "0.0.0.0.0.0".
                        foreach (GenericObject go in deleteRow.Parent.ChildList)
                        {
                            if (go.ElementType == ElementType.MappedRow)
                            {
                                for (int j = 0; j < delSPOList.Count; j++)
                                {
                                    if (((Parameter)go.Parameters["SPO"]).XmlInnerText == delSPOList[j])
                                    {
                                        Parameter oldParam;
                                        List<Parameter> paramList = new List<Parameter>();
                                        oldParam = (Parameter)go.Parameters["SPO"];
                                        ((Parameter)go.Parameters["SPO"]).XmlInnerText = string.Empty;
                                        ((Parameter)go.Parameters["SPO"]).CellValue = string.Empty;
                                        go.ModifyParameter(oldParam, string.Empty, out paramList, UpdateType.MODIFY);
                                    }
                                }
                            }
                        }
                        // The controller refreshes the station's mapped rows before every
                        // selection is cleared.
                        this.protocolConfigCtrlr.RefreshMappedRows((Station)deleteRow.Parent);
                        this.ClearSelection(true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private bool delDependentMapping(Row mappedRow)
        {
            // The caller resets delSPOList once per batch, so every dependent mapping deleted in
            // a batch stays in it.
            string spo = ((Parameter)mappedRow.MapFrom.Parameters["SPO"]).XmlInnerText;
            // When the source row has an SPO link, the first mapping in the grid whose DLMSMaster
            // source has that value as OBIS is deleted too. With no link, the mapped row's own
            // OBIS goes to delSPOList, so mappings pointing at it are cleared after the batch.
            if (spo != "0.0.0.0.0.0")
            {
                int deleteRows = -1;
                for (int i = 0; i <= dgvMapping.Rows.Count - 1; i++)
                {
                    Row tempProfileRow = (Row)dgvMapping.Rows[i].Tag;
                    if (tempProfileRow.MapFrom.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                    {
                        if (spo == ((Parameter)tempProfileRow.MapFrom.Parameters["OBIS"]).XmlInnerText)
                        {
                            deleteRows = i;                            
                            this.protocolConfigCtrlr.DeleteElement(tempProfileRow.Elementkey);
                            break;
                        }
                    }
                }
                // The row depended on is removed by index before the selected row, and only if one
                // was found.
                if (deleteRows != -1)
                {
                    this.dgvMapping.Rows.Remove(dgvMapping.Rows[deleteRows]);
                }
            }
            else
            {
                delSPOList.Add(((Parameter)mappedRow.Parameters["OBIS"]).XmlInnerText);
            }
            this.protocolConfigCtrlr.DeleteElement(mappedRow.Elementkey);
            int deleteRowIndex = mappedRow.RowNumber;
            // The row being processed is SelectedRows[0], as taken by the caller's loop.
            this.dgvMapping.Rows.Remove(this.dgvMapping.SelectedRows[0]);
            this.protocolConfigCtrlr.isAutomapEnabled(mappedRow, mappedRow.MapFrom, (Station)mappedRow.Parent);
            return true; 

        }
        /// <summary>
        /// To show all nodes in Mapping Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkShowMasterNodes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The slave list is rebuilt from the table under the new filter, keeping the
                // chosen text when it is still listed; if the text is gone, the mapping grid is
                // emptied.
                string selectedText = this.cmbSlaveList.Text;
                this.cmbSlaveList.Items.Clear();
                foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                {
                    if (this.chkShowMasterNodes.Checked || !this.chkShowMasterNodes.Checked && kvp.Key.ElementType == ElementType.SlaveStation)
                        this.cmbSlaveList.Items.Add(kvp.Value);
                }
                this.cmbSlaveList.Text = selectedText;
                if (string.IsNullOrEmpty(this.cmbSlaveList.Text))
                {
                    this.dgvMapping.Rows.Clear();
                    this.dgvMapping.Columns.Clear();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To Automap selected profile rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs at least one profile row selected; the selected rows, collected from the
                // last index down, go to the controller's automap form.
                if (this.dgvRows.Rows.Count==0)
                {
                    MessageBox.Show(Resource.therearenorowsavailableformappingintheprofile, Resource.automap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (this.dgvRows.SelectedRows == null || this.dgvRows.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.selectprofilerowsforautomap, Resource.automap, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                List<GenericObject> selRows = new List<GenericObject>();
                for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                {
                    Row selRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                    selRows.Add(selRow);
                }

                this.protocolConfigCtrlr.ShowAutoMapFormForSelectedRows(selRows);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To select a row when right-clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRows_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // leftClick records a left press since the last right-click. On a right-click with
                // one row selected, the clicked row becomes the selection. With several selected
                // and a left press since, a click inside the selection keeps it and a click
                // outside replaces it. With no left press since, the clicked row replaces it.
                DataGridView.HitTestInfo hitTest = this.dgvRows.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Left)
                {
                    leftClick = true;
                }
                if (e.Button == MouseButtons.Right)
                {
                    if (hitTest.RowIndex >= 0 && dgvRows.SelectedRows.Count == 1)
                    {
                        this.dgvRows.ClearSelection();
                        this.dgvRows.Rows[hitTest.RowIndex].Selected = true;
                    }
                    else if (hitTest.RowIndex >= 0 && dgvRows.SelectedRows.Count > 1  && leftClick)
                    {
                        if (!dgvRows.SelectedRows.Contains(dgvRows.Rows[hitTest.RowIndex]))
                        {
                            this.dgvRows.ClearSelection();
                            this.dgvRows.Rows[hitTest.RowIndex].Selected = true;
                        }
                    }
                    else if (hitTest.RowIndex >= 0 && dgvRows.SelectedRows.Count > 1 && !leftClick)
                    {                  
                            this.dgvRows.ClearSelection();
                            this.dgvRows.Rows[hitTest.RowIndex].Selected = true;
                    }

                    // The protocol comes from the first selected row's element key. Export items
                    // follow the configurator's check for that protocol, and the menu is not shown
                    // for MRTU_IO, FRTU_IO or Event_Logger_Master.
                    fclsConfigurator fclsConfigurator = fclsConfigurator.Instance();
                    Row proRow3 = (Row)this.dgvRows.SelectedRows[0].Tag;
                    string protocol = KeyGenerator.GetProtocol(proRow3.Elementkey);
                    conMnuExportExcel.Visible = fclsConfigurator.isExcelSupportingEnabled(protocol);
                    conMnuExportAllExcel.Visible = fclsConfigurator.isExcelSupportingEnabled(protocol);
                    if (protocol != ProtocolList.getProtocol("MRTU_IO") &&
                        protocol != ProtocolList.getProtocol("FRTU_IO") &&
                        protocol != ProtocolList.getProtocol("Event_Logger_Master"))
                    {
                        this.conMenuProfile.Show(this.dgvRows, e.Location);
                    }
                    // Satec_Modbus_Master rows cannot be deleted from the menu, matching the
                    // disabled delete button in DisplayProfile.
                    if (protocol == ProtocolList.getProtocol("Satec_Modbus_Master"))
                    {
                        conMnuDeleteRow.Enabled = false;
                    }
                    else
                    {
                        conMnuDeleteRow.Enabled = true;
                    }
                    // Reset so the next right-click without a left press in between replaces a
                    // multi-row selection.
                    leftClick = false;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// To modify selected profile row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conMnuModifyRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvRows.SelectedRows == null)
                {
                    MessageBox.Show(Resource.selectoneprofilerow, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Works like the single-row path of btnModifyRow_Click, but patches cells of the
                // selected row directly and does not touch the logic grid.
                if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count == 1)
                {
                    Row profileRow = (Row)this.dgvRows.SelectedRows[0].Tag;
                    if (!this.protocolConfigCtrlr.CanDeleteRow(profileRow.Elementkey, false))
                        return;
                    if (profileRow.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"))
                    {
                        if (this.protocolConfigCtrlr.ModifyRow(profileRow, true))
                        {
                            this.DisplayProfile((Station)profileRow.Parent);
                        }
                    }
                    else if (profileRow.ProtocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master"))
                    {
                        if (this.protocolConfigCtrlr.ModifyRow(profileRow, true))
                        {
                            this.DisplayProfile((Station)profileRow.Parent);
                            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                            {
                                if (kvp.Value == this.cmbSlaveList.Text)
                                {
                                    this.DisplayMapping(kvp.Key);
                                    break;
                                }
                            }
                            //To select modified profile row
                            this.SelectProfileRow(profileRow, true);
                        }        
                    }
                    else
                    {
                        if (profileRow.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
                        {
                            Parameter param = (Parameter)profileRow.Parameters["SELREQ"];
                            List<Parameter> paramList;
                            protocolConfigCtrlr.ModifyParameter(profileRow.Elementkey, param, param.XmlInnerText, out paramList, UpdateType.MODIFY);
                        }

                        // After the edit the row is reselected, and its alias, gateway point ID,
                        // basic type and parameter cells are rewritten in place.
                        if (this.protocolConfigCtrlr.ModifyRow(profileRow, true))
                        {
                            //Selecting modified profile row to avoid unselecting of old profile row while rows are added to dgv 
                            this.SelectProfileRow(profileRow, true);

                            Parameter param = ((Parameter)profileRow.Parameters["NAME"]);
                            if (param != null) this.dgvRows.Rows[this.dgvRows.SelectedRows[0].Index].Cells[colAliasName].Value = param.XmlInnerText;
                            this.dgvRows.Rows[this.dgvRows.SelectedRows[0].Index].Cells[colGPID].Value = Convert.ToString(profileRow.RowNumber);
                            this.dgvRows.Rows[this.dgvRows.SelectedRows[0].Index].Cells[colBasicType].Value = Constants.GetBasicTypeString(profileRow.BasicType);
                            foreach (Parameter tempParam in profileRow.Parameters.Values)
                            {
                                if (this.dgvRows.Columns.Contains(tempParam.Key))
                                {
                                    this.dgvRows.Rows[this.dgvRows.SelectedRows[0].Index].Cells[tempParam.Key].Value = tempParam.CellValue;
                                }
                            }
                        }
                    }
                }
                else if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count > 1)
                {
                    List<Row> selRowList = new List<Row>();

                    for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                    {
                        Row profileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                        selRowList.Add(profileRow);
                    }

                    if (selRowList.Count > 1)
                    {
                        changeMultipleParameters(selRowList, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// To delete selected profile rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conMnuDeleteRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvRows.SelectedRows == null || this.dgvRows.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.selectprofilerowsfordelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Single-row checks look only at the first selected row: diagnostic points
                // (SEL_Master excepted), IOBoard_Master and Selbevio dependents, and default rows
                // including DISTRBNCEPOINT and DRTRIGGER.
                if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count >= 1)
                {
                    Row proRow = (Row)this.dgvRows.SelectedRows[0].Tag;

                    if (proRow.IsDiagPoint)
                    {
                        if (proRow.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
                        { }
                        else
                        {
                            MessageBox.Show(Resource.youcannotdeletediagnosticpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    if (proRow.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"))
                    {
                        if (Convert.ToInt32(((Parameter)proRow.Parameters["EVSPPR"]).XmlInnerText) > 0)
                        {
                            MessageBox.Show(Resource.youcannotdeletedependentrow, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    if (proRow.ProtocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master"))
                    {
                        if (proRow.Parameters.ContainsKey("PROW"))
                        {
                            EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)proRow.Parameters["PROW"];
                            int tempData;
                            if (!string.IsNullOrEmpty(param.XmlInnerText))
                            {
                                if (int.TryParse(param.XmlInnerText, out tempData))
                                {
                                    if (tempData > 0)
                                    {
                                        MessageBox.Show(Resource.youcannotdeleteadependentdatatyperow, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                            }
                        }

                    }
                    //To avoid deleting default rows of protocol
                    if (proRow.ProtocolType == ProtocolList.getProtocol("Courier_Master") ||
                        proRow.ProtocolType == ProtocolList.getProtocol("SPA_Master") ||
                        proRow.ProtocolType == ProtocolList.getProtocol("SEL_Master") ||
                        proRow.ProtocolType == ProtocolList.getProtocol("IEC_103_Master") ||
                        proRow.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") ||
                        proRow.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") ||
                        proRow.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master"))
                    {
                        if (proRow.ElementType == ElementType.ProfileRow)
                        {
                            if (proRow.rowType == RowType.SENDREQSTCNTR ||
                                proRow.rowType == RowType.TRANSMITCOUNTER ||
                                proRow.rowType == RowType.FAILEDRESPONSECNTR ||
                                proRow.rowType == RowType.FAILEDCOUNTER ||
                                proRow.rowType == RowType.DISTRBNCEPOINT ||
                                proRow.rowType == RowType.DRTRIGGER ||
                                proRow.rowType == RowType.ZLOOPX ||
                                proRow.rowType == RowType.ZLOOPR)
                            {
                                MessageBox.Show(Resource.youcannotdeletethedefaultrows, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }

                if (this.dgvRows.SelectedRows != null && this.dgvRows.SelectedRows.Count > 0)
                {
                    
                    // The selection is widened to dependent rows based on the first selected row's
                    // protocol, as in btnDelRow_Click.
                    Row tempRow = (Row)this.dgvRows.SelectedRows[0].Tag;
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("C_37118_Master"))
                        this.reselectC37118MasterProfileRowsToDelete();
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"))
                    {
                        this.reselectIOBoardProfileRowsToDelete();
                    }
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master"))
                    {
                        this.reselectSelbevioModbusMasterProfileRowsToDelete();
                    }
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
                    {
                        // A single SEL_Master row whose ADDRESS is "Diagnostic" or "FileIndicator"
                        // cannot be deleted; otherwise partner rows are added.
                        if (this.dgvRows.SelectedRows.Count == 1)
                        {
                            if (((Parameter)tempRow.Parameters["ADDRESS"]).XmlInnerText.Equals("Diagnostic"))
                            {
                                MessageBox.Show(Resource.youcannotdeletediagnosticpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            else if (((Parameter)tempRow.Parameters["ADDRESS"]).XmlInnerText.Equals("FileIndicator"))
                            {
                                MessageBox.Show(Resource.youcannotdeletefileindicatorpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        //C37118 profile rows are same as SEL profile rows
                        this.reselectSELMasterProfileRowsToDelete();
                    }
                    // A lone GlobalMaster "WEB HMI Control Status" row cannot be deleted.
                    if (tempRow.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                    {
                        if (this.dgvRows.SelectedRows.Count == 1)
                        {
                            if (((Parameter)tempRow.Parameters["GNAME"]).XmlInnerText.Equals("WEB HMI Control Status"))
                            {
                                MessageBox.Show(Resource.youcannotdeletestationcontrolstatuspoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            
                        }
                    }
                    if (this.dgvRows.SelectedRows.Count > 0)
                    {
                        Row tempProfileRow;
                        // Every selected row must pass CanDeleteRow before any row is removed.
                        for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                        {
                            tempProfileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                            if (!this.protocolConfigCtrlr.CanDeleteRow(tempProfileRow.Elementkey,true))
                                return;
                        }
                        
                        for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                        {
                            tempProfileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                            if (tempProfileRow.IsDiagPoint)
                            {
                                MessageBox.Show(Resource.youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint, Resource.delete);
                                return;
                            }
                            // Every selected row is checked, not only the first, for file trigger
                            // and disturbance record points.
                            if (tempProfileRow.IsDRtrigger || tempProfileRow.IsDistrbncePoint)
                            {
                                MessageBox.Show(tempProfileRow.IsDRtrigger ? Resource.youcannotdeletefiletriggerpoint : Resource.youcannotdeletedisturbancerecordpoint, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        // The prompt states how many profile rows, and their mappings, will be
                        // deleted.
                        if (MessageBox.Show(Resource.doyouwanttodelete + " " + this.dgvRows.SelectedRows.Count + " " + Resource.profilerowsanditsmapping + "\n" + Resource.note + " " + 
                            Resource.mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted,
                                Resource.delete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Uses the field, reset here, rather than a local list.
                            delSPOList = new List<string>();
                            // Same backward walk, SPO handling and WEB HMI pairing as
                            // btnDelRow_Click; indexes stay valid because each pass removes
                            // SelectedRows[i].
                            for (int i = this.dgvRows.SelectedRows.Count - 1; i > -1; i--)
                            {
                                tempProfileRow = (Row)this.dgvRows.SelectedRows[i].Tag;
                                if (!tempProfileRow.IsDiagPoint)
                                {
                                    int selectIndex = 0;
                                    int dataIndex = 0;
                                    bool hasMapping = true;
                                    if (tempProfileRow.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
                                    {
                                        string spo = ((Parameter)tempProfileRow.Parameters["SPO"]).XmlInnerText.ToString();
                                        if (spo != "0.0.0.0.0.0")
                                        {
                                            Row tempData = null;
                                            int indexData = 0;
                                            for (int j = this.dgvRows.RowCount - 1; j > -1; j--)
                                            {
                                                Row tempProfileRowIndex = (Row)this.dgvRows.Rows[j].Tag;
                                                if (((Parameter)tempProfileRowIndex.Parameters["OBIS"]).XmlInnerText == spo)
                                                {
                                                    tempData = tempProfileRowIndex;
                                                    for (int n = this.dgvRows.SelectedRows.Count - 1; n >= 0; n--)
                                                    {
                                                        if ((Row)this.dgvRows.SelectedRows[n].Tag == tempData)
                                                        {
                                                            hasMapping = false;
                                                            break;
                                                        }
                                                    }
                                                    indexData = j;
                                                    break;
                                                }
                                            }
                                            for (int j = this.dgvRows.RowCount - 1; j > -1; j--)
                                            {
                                                Row tempProfileRowIndex = (Row)this.dgvRows.Rows[j].Tag;
                                                if (((Parameter)tempProfileRowIndex.Parameters["SPO"]).XmlInnerText == spo)
                                                {
                                                    selectIndex++;
                                                    for (int n = this.dgvRows.SelectedRows.Count - 1; n >= 0; n--)
                                                    {
                                                        if ((Row)this.dgvRows.SelectedRows[n].Tag == tempProfileRowIndex)
                                                        {
                                                            dataIndex++;
                                                        }
                                                    }
                                                }
                                            }
                                            if (tempData != null)
                                            {
                                                if (((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)tempProfileRow.Parent).SPOList.Contains(spo))
                                                {
                                                    ((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)tempProfileRow.Parent).SPOList.Remove(spo);
                                                }
                                                if (hasMapping)
                                                {
                                                    this.protocolConfigCtrlr.DeleteElement(tempData.Elementkey);
                                                    this.dgvRows.Rows.RemoveAt(indexData);
                                                }
                                            }
                                            if (dataIndex != selectIndex && !hasMapping)
                                            {
                                                delSPOList.Add(spo);
                                            }
                                        }
                                        else
                                        {
                                            // A row with no SPO link adds its OBIS for the later
                                            // reset and removes it from the SPOList of
                                            // stationNode.
                                            delSPOList.Add(((Parameter)tempProfileRow.Parameters["OBIS"]).XmlInnerText);
                                            if (((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)stationNode).SPOList.Contains(((Parameter)tempProfileRow.Parameters["OBIS"]).XmlInnerText))
                                            {
                                                ((EasyConnect.EasyConnectObjects.Protocols.Serial.DLMSMasterStation)stationNode).SPOList.Remove(((Parameter)tempProfileRow.Parameters["OBIS"]).XmlInnerText);
                                            }
                                        }
                                    }
                                    if (tempProfileRow.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                                    {
                                        string gname = ((Parameter)tempProfileRow.Parameters["GNAME"]).XmlInnerText;
                                        if (gname =="WEB HMI Station Control")
                                        {
                                            Row tempData = null;
                                            int indexData = 0;
                                            for (int j = this.dgvRows.RowCount - 1; j > -1; j--)
                                            {
                                                Row tempProfileRowIndex = (Row)this.dgvRows.Rows[j].Tag;
                                                if (((Parameter)tempProfileRowIndex.Parameters["GNAME"]).XmlInnerText == "WEB HMI Control Status")
                                                {
                                                    tempData = tempProfileRowIndex;
                                                    for (int n = this.dgvRows.SelectedRows.Count - 1; n >= 0; n--)
                                                    {
                                                        if ((Row)this.dgvRows.SelectedRows[n].Tag == tempData)
                                                        {
                                                            hasMapping = false;
                                                            break;
                                                        }
                                                    }
                                                    indexData = j;
                                                    break;
                                                }
                                            }

                                            if (tempData != null)
                                            {
                                                if (hasMapping)
                                                {
                                                    this.protocolConfigCtrlr.DeleteElement(tempData.Elementkey);
                                                    this.dgvRows.Rows.RemoveAt(indexData);
                                                    if (((GlobalMasterStation)tempProfileRow.Parent).ChildList.Contains(tempData))
                                                    {
                                                        ((GlobalMasterStation)tempProfileRow.Parent).ChildList.Remove(tempData);
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    this.protocolConfigCtrlr.DeleteElement(tempProfileRow.Elementkey);
                                    this.dgvRows.Rows.Remove(this.dgvRows.SelectedRows[i]);
                                }
                            }

                            // Profile rows of the shown station whose SPO appears in the list get
                            // "0.0.0.0.0.0"; mapped rows are left unchanged here.
                            foreach (GenericObject go in stationNode.ChildList)
                            {
                                if (go.ElementType == ElementType.ProfileRow)
                                {
                                    for (int j = 0; j < delSPOList.Count; j++)
                                    {
                                        if (((Parameter)go.Parameters["SPO"]).XmlInnerText == delSPOList[j])
                                        {
                                            Parameter oldParam;
                                            List<Parameter> paramList = new List<Parameter>();
                                            oldParam = (Parameter)go.Parameters["SPO"];
                                            ((Parameter)go.Parameters["SPO"]).XmlInnerText = "0.0.0.0.0.0";
                                            ((Parameter)go.Parameters["SPO"]).CellValue = "0.0.0.0.0.0";
                                            go.ModifyParameter(oldParam, "0.0.0.0.0.0", out paramList, UpdateType.MODIFY);
                                        }
                                    }

                                }

                            }
                            // Refreshes the station's profile, redraws the mapping, and with it
                            // both profile grids, then clears every selection.
                            this.protocolConfigCtrlr.RefreshProfileRows(stationNode);
                            foreach (KeyValuePair<Station, string> kvp in this.stationKeyAndDisplayNameTable)
                            {
                                if (kvp.Value == this.cmbSlaveList.Text)
                                {
                                    this.DisplayMapping(kvp.Key);
                                    break;
                                }
                            }
                            this.ClearSelection(true, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To export profile to excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conMnuExportAllExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The first selected row tells the controller which profile to export in full; no
                // other row is passed.
                Row row = (Row)this.dgvRows.SelectedRows[0].Tag;
                this.protocolConfigCtrlr.ExportProfileToExcel(row);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// To export profile to excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conMnuExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Every selected row is collected, in SelectedRows order, and passed with the
                // first one, so only the chosen rows are exported.
                ArrayList rowlist = new ArrayList();
                int count = this.dgvRows.SelectedRows.Count;
                if (this.dgvRows.SelectedRows.Count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        rowlist.Add((Row)this.dgvRows.SelectedRows[i].Tag);
                    }
                    Row row = (Row)this.dgvRows.SelectedRows[0].Tag;
                    this.protocolConfigCtrlr.ExportProfileToExcel(row, rowlist);
                }
                else
                {
                    MessageBox.Show(Resource.selectprofilerowtoexport, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To enable delete key functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMapping_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key clicks the delete button, which runs its own checks. PerformClick
            // does nothing when the button is hidden or disabled, so read-only mode and locked
            // protocols also block the key.
            if (e.KeyData == Keys.Delete && (this.dgvMapping.SelectedRows != null || this.dgvMapping.SelectedRows.Count != 0))
            {
                btnDelMap.PerformClick();
            }
        }

        private void dgvRows_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as for the mapping grid, using the profile delete button.
            if (e.KeyData == Keys.Delete && (this.dgvRows.SelectedRows != null || this.dgvRows.SelectedRows.Count != 0))
            {
                btnDelRow.PerformClick();
            }
        }

        private void tabProfileRows_TabIndexChanged(object sender, EventArgs e)
        {
        }

        private void tabProfileRows_Selected(object sender, TabControlEventArgs e)
        {
           // Switching tabs clears the search and runs the filter with empty text, so every row of
           // the newly shown grid becomes visible; the event argument is not used.
           this.txtProfileSearch.Text = string.Empty;
           this.lblProfSearchReslt.Visible = false;
           txtProfileSearch_KeyUp(new Object(), null);
        }

        private void dgvLogicRows_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicking a logic row selects the profile row with the same Tag; mapping
                // highlights are not updated here.
                if (e.RowIndex > -1)
                {
                    this.dgvRows.ClearSelection();
                    Row selProfRow = (Row)this.dgvLogicRows.Rows[e.RowIndex].Tag;
                    foreach (DataGridViewRow dataGridViewRow in this.dgvRows.Rows)
                    {
                        if ((Row)dataGridViewRow.Tag == selProfRow)
                        {
                            dataGridViewRow.Selected = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// This method allows to select multiple profile rows of same basic type and modify a parameter common for
        /// all selected rows.
        /// </summary>
        /// <param name="selRowList">Profile Row list.</param>
        /// <param name="type">1 - Logic Profile Rows, 0 - Profile Rows, 2 -Mapped Rows</param>
        private void changeMultipleParameters(List<Row> selRowList,int type)
        {
            // The first row's basic type is the reference, and BasicTypes.NULL means none has been
            // taken yet. Types A, A, B stop at the third row; if the first row's type is itself
            // NULL, the second row becomes the reference.
            bool isRowBasicType = true;
            BasicTypes basicType = BasicTypes.NULL;
            foreach (Row tempRow in selRowList)
            {
                if (basicType == BasicTypes.NULL)
                {
                    basicType = tempRow.BasicType;
                }
                else
                {
                    if (tempRow.BasicType != basicType)
                    {
                        isRowBasicType = false;
                        break;
                    }
                }
            }

            // Mapped rows (type 2) get their own wording; either mismatch message leaves every row
            // unchanged.
            if (!isRowBasicType && type != 2)
            {
                MessageBox.Show(Resource.theselectedprofilerowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!isRowBasicType && type == 2)
            {
                MessageBox.Show(Resource.theselectedmappedrowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // All rows share one basic type, so the controller edits them together, using type
                // to know which grid they came from.
                protocolConfigCtrlr.ModifyMultipleRows(selRowList, type);
            }
        }

        /// <summary>
        /// For searching profile rows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtProfileSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Trimmed text is matched case-sensitively with string.Contains against each cell's
            // text, e.g. "Row1" matches "Row1" and "Row12". Rows without a match are hidden, not
            // removed, and count is the number of rows left visible. Empty text shows every row of
            // the active tab.
            string searchString = txtProfileSearch.Text.Trim();
            if (searchString == string.Empty)
            {
                lblProfSearchReslt.Text = "";
                lblProfSearchReslt.Visible = false;

                if (tabProfileRows.SelectedIndex == 0)
                {
                    foreach (DataGridViewRow row in dgvRows.Rows)
                    {
                        row.Visible = true;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in dgvLogicRows.Rows)
                    {
                        row.Visible = true;
                    }
                }

                return;
            }

            // The caret moves to the end so typing goes on after the text already entered.
            txtProfileSearch.SelectionStart = txtProfileSearch.Text.Length;
            // A progress form is shown while rows are scanned and closed before the result label
            // is set.
            fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
            int count = 0;

            if (tabProfileRows.SelectedIndex == 0)
            {
                foreach (DataGridViewRow row in dgvRows.Rows)
                {
                    row.Visible = false;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.Value != null && cell.Value.ToString().Contains(searchString))
                        {
                            count++;
                            row.Visible = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in dgvLogicRows.Rows)
                {
                    row.Visible = false;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.Value != null && cell.Value.ToString().Contains(searchString))
                        {
                            count++;
                            row.Visible = true;
                            break;
                        }
                    }
                }
            }

            fclsPrgBar.CloseProgressBarForm();

            if (count > 0)
            {
                lblProfSearchReslt.Visible = true;
                lblProfSearchReslt.Text = count + " " + Resource.matches;
                lblProfSearchReslt.ForeColor = Color.Green;
            }
            else
            {
                lblProfSearchReslt.Visible = true;
                lblProfSearchReslt.Text = Resource.noresults;
                lblProfSearchReslt.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// For searching in mapped rows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMapSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Same filter as the profile search, applied to the mapping grid only.
            string searchString = txtMapSearch.Text.Trim();
            if (searchString == string.Empty)
            {
                lblMapSearchReslt.Text = "";
                lblMapSearchReslt.Visible = false;
                foreach (DataGridViewRow row in dgvMapping.Rows)
                {
                    row.Visible = true;
                }
                return;
            }

            txtMapSearch.SelectionStart = txtMapSearch.Text.Length;
            fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
            int count = 0;
            foreach (DataGridViewRow row in dgvMapping.Rows)
            {
                row.Visible = false;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Value != null && cell.Value.ToString().Contains(searchString))
                    {
                        count++;
                        row.Visible = true;
                        break;
                    }
                }
            }
            fclsPrgBar.CloseProgressBarForm();

            if (count > 0)
            {
                lblMapSearchReslt.Visible = true;
                lblMapSearchReslt.Text = count + " " + Resource.matches;
                lblMapSearchReslt.ForeColor = Color.Green;
            }
            else
            {
                lblMapSearchReslt.Visible = true;
                lblMapSearchReslt.Text = Resource.noresults;
                lblMapSearchReslt.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// A click on the placeholder (italic text) clears it and switches to regular text, so
        /// typing starts in an empty box; a real search text is left alone.
        /// </summary>
        private void txtProfileSearch_MouseClick(object sender, MouseEventArgs e)
        {
            if (isSearchText(false))
            {
                this.txtProfileSearch.Clear();
                this.txtProfileSearch.Font = new System.Drawing.Font(this.txtProfileSearch.Font, System.Drawing.FontStyle.Regular);
                this.txtProfileSearch.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Leaving an empty box brings the placeholder back.
        /// </summary>
        private void txtProfileSearch_Leave(object sender, EventArgs e)
        {
            initSearchOption(false);
        }
        /// <summary>
        /// Reports whether the chosen box still shows its placeholder, judged only by an italic
        /// font.
        /// </summary>
        private bool isSearchText(bool isMapping)
        {
            bool isSearch = false;
            if (isMapping)
            {
                if (this.txtMapSearch.Font.Style == System.Drawing.FontStyle.Italic)
                {
                    isSearch = true;
                }
            }
            else
            {
                if (this.txtProfileSearch.Font.Style == System.Drawing.FontStyle.Italic)
                {
                    isSearch = true;
                }
            }
            return isSearch;
        }

        private void txtMapSearch_MouseClick(object sender, MouseEventArgs e)
        {
            if (isSearchText(true))
            {
                this.txtMapSearch.Clear();
                this.txtMapSearch.Font = new System.Drawing.Font(this.txtMapSearch.Font, System.Drawing.FontStyle.Regular);
                this.txtMapSearch.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        private void txtMapSearch_Leave(object sender, EventArgs e)
        {
            initSearchOption(true);
        }
        /// <summary>
        /// Puts the placeholder, Resource.search in grey italic, into one box, chosen by isMapping,
        /// and only when that box is empty. The placeholder is real Text, which is why isSearchText
        /// checks the font instead of the text.
        /// </summary>
        private void initSearchOption(bool isMapping)
        {
            if (isMapping && this.txtMapSearch.Text.Length == 0)
            {
                this.txtMapSearch.Text = Resource.search;
                this.txtMapSearch.Font = new System.Drawing.Font(this.txtMapSearch.Font, System.Drawing.FontStyle.Italic);
                this.txtMapSearch.ForeColor = System.Drawing.SystemColors.ScrollBar;
            }
            else if (!isMapping && this.txtProfileSearch.Text.Length == 0)
            {
                this.txtProfileSearch.Text = Resource.search;
                this.txtProfileSearch.Font = new System.Drawing.Font(this.txtProfileSearch.Font, System.Drawing.FontStyle.Italic);
                this.txtProfileSearch.ForeColor = System.Drawing.SystemColors.ScrollBar;
            }
        }

        /// <summary>
        /// A tab change restores the profile search placeholder if the box is empty; errors are
        /// ignored.
        /// </summary>
        private void tabProfileRows_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                initSearchOption(false);
            }
            catch (Exception)
            {
            }
        }

        private void dgvRows_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion Form and Control Events
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing; base.Dispose then releases the form
            // and its child controls.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileAndMapping));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitterRowAndMapping = new System.Windows.Forms.SplitContainer();
            this.tabProfileRows = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvRows = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvLogicRows = new System.Windows.Forms.DataGridView();
            this.pnlRowBtns = new System.Windows.Forms.Panel();
            this.btnModifyRow = new System.Windows.Forms.Button();
            this.btnDelRow = new System.Windows.Forms.Button();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.pnlMasterList = new System.Windows.Forms.Panel();
            this.lblProfSearchReslt = new System.Windows.Forms.Label();
            this.txtProfileSearch = new System.Windows.Forms.TextBox();
            this.cmbMasterList = new System.Windows.Forms.ComboBox();
            this.dgvMapping = new System.Windows.Forms.DataGridView();
            this.pnlMappingBtns = new System.Windows.Forms.Panel();
            this.btnAutoMap = new System.Windows.Forms.Button();
            this.btnModifyMap = new System.Windows.Forms.Button();
            this.btnDelMap = new System.Windows.Forms.Button();
            this.btnAddMap = new System.Windows.Forms.Button();
            this.pnlSlaveList = new System.Windows.Forms.Panel();
            this.lblMapSearchReslt = new System.Windows.Forms.Label();
            this.txtMapSearch = new System.Windows.Forms.TextBox();
            this.chkShowMasterNodes = new System.Windows.Forms.CheckBox();
            this.cmbSlaveList = new System.Windows.Forms.ComboBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBtm = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.conMenuProfile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMnuModifyRow = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuExportAllExcel = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitterRowAndMapping)).BeginInit();
            this.splitterRowAndMapping.Panel1.SuspendLayout();
            this.splitterRowAndMapping.Panel2.SuspendLayout();
            this.splitterRowAndMapping.SuspendLayout();
            this.tabProfileRows.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRows)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicRows)).BeginInit();
            this.pnlRowBtns.SuspendLayout();
            this.pnlMasterList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).BeginInit();
            this.pnlMappingBtns.SuspendLayout();
            this.pnlSlaveList.SuspendLayout();
            this.conMenuProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitterRowAndMapping
            // 
            resources.ApplyResources(this.splitterRowAndMapping, "splitterRowAndMapping");
            this.splitterRowAndMapping.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.splitterRowAndMapping.Name = "splitterRowAndMapping";
            // 
            // splitterRowAndMapping.Panel1
            // 
            resources.ApplyResources(this.splitterRowAndMapping.Panel1, "splitterRowAndMapping.Panel1");
            this.splitterRowAndMapping.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitterRowAndMapping.Panel1.Controls.Add(this.tabProfileRows);
            this.splitterRowAndMapping.Panel1.Controls.Add(this.pnlRowBtns);
            this.splitterRowAndMapping.Panel1.Controls.Add(this.pnlMasterList);
            // 
            // splitterRowAndMapping.Panel2
            // 
            resources.ApplyResources(this.splitterRowAndMapping.Panel2, "splitterRowAndMapping.Panel2");
            this.splitterRowAndMapping.Panel2.Controls.Add(this.dgvMapping);
            this.splitterRowAndMapping.Panel2.Controls.Add(this.pnlMappingBtns);
            this.splitterRowAndMapping.Panel2.Controls.Add(this.pnlSlaveList);
            // 
            // tabProfileRows
            // 
            resources.ApplyResources(this.tabProfileRows, "tabProfileRows");
            this.tabProfileRows.Controls.Add(this.tabPage1);
            this.tabProfileRows.Controls.Add(this.tabPage2);
            this.tabProfileRows.Name = "tabProfileRows";
            this.tabProfileRows.SelectedIndex = 0;
            this.tabProfileRows.SelectedIndexChanged += new System.EventHandler(this.tabProfileRows_SelectedIndexChanged);
            this.tabProfileRows.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabProfileRows_Selected);
            this.tabProfileRows.TabIndexChanged += new System.EventHandler(this.tabProfileRows_TabIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.dgvRows);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvRows
            // 
            resources.ApplyResources(this.dgvRows, "dgvRows");
            this.dgvRows.AllowUserToAddRows = false;
            this.dgvRows.AllowUserToDeleteRows = false;
            this.dgvRows.AllowUserToResizeRows = false;
            this.dgvRows.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRows.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRows.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRows.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRows.EnableHeadersVisualStyles = false;
            this.dgvRows.Name = "dgvRows";
            this.dgvRows.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRows.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRows.RowHeadersVisible = false;
            this.dgvRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRows.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRows_CellClick);
            this.dgvRows.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRows_CellContentClick);
            this.dgvRows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvRows_KeyDown);
            this.dgvRows.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvRows_MouseDown);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvLogicRows);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvLogicRows
            // 
            resources.ApplyResources(this.dgvLogicRows, "dgvLogicRows");
            this.dgvLogicRows.AllowUserToAddRows = false;
            this.dgvLogicRows.AllowUserToDeleteRows = false;
            this.dgvLogicRows.AllowUserToResizeRows = false;
            this.dgvLogicRows.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLogicRows.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvLogicRows.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLogicRows.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvLogicRows.EnableHeadersVisualStyles = false;
            this.dgvLogicRows.Name = "dgvLogicRows";
            this.dgvLogicRows.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLogicRows.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvLogicRows.RowHeadersVisible = false;
            this.dgvLogicRows.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLogicRows.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicRows_CellClick);
            // 
            // pnlRowBtns
            // 
            resources.ApplyResources(this.pnlRowBtns, "pnlRowBtns");
            this.pnlRowBtns.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRowBtns.Controls.Add(this.btnModifyRow);
            this.pnlRowBtns.Controls.Add(this.btnDelRow);
            this.pnlRowBtns.Controls.Add(this.btnAddRow);
            this.pnlRowBtns.Name = "pnlRowBtns";
            // 
            // btnModifyRow
            // 
            resources.ApplyResources(this.btnModifyRow, "btnModifyRow");
            this.btnModifyRow.Name = "btnModifyRow";
            this.btnModifyRow.UseVisualStyleBackColor = true;
            this.btnModifyRow.Click += new System.EventHandler(this.btnModifyRow_Click);
            // 
            // btnDelRow
            // 
            resources.ApplyResources(this.btnDelRow, "btnDelRow");
            this.btnDelRow.Name = "btnDelRow";
            this.btnDelRow.UseVisualStyleBackColor = true;
            this.btnDelRow.Click += new System.EventHandler(this.btnDelRow_Click);
            // 
            // btnAddRow
            // 
            resources.ApplyResources(this.btnAddRow, "btnAddRow");
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // pnlMasterList
            // 
            resources.ApplyResources(this.pnlMasterList, "pnlMasterList");
            this.pnlMasterList.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMasterList.Controls.Add(this.lblProfSearchReslt);
            this.pnlMasterList.Controls.Add(this.txtProfileSearch);
            this.pnlMasterList.Controls.Add(this.cmbMasterList);
            this.pnlMasterList.Name = "pnlMasterList";
            // 
            // lblProfSearchReslt
            // 
            resources.ApplyResources(this.lblProfSearchReslt, "lblProfSearchReslt");
            this.lblProfSearchReslt.Name = "lblProfSearchReslt";
            // 
            // txtProfileSearch
            // 
            resources.ApplyResources(this.txtProfileSearch, "txtProfileSearch");
            this.txtProfileSearch.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.txtProfileSearch.Name = "txtProfileSearch";
            this.txtProfileSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtProfileSearch_MouseClick);
            this.txtProfileSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtProfileSearch_KeyUp);
            this.txtProfileSearch.Leave += new System.EventHandler(this.txtProfileSearch_Leave);
            // 
            // cmbMasterList
            // 
            resources.ApplyResources(this.cmbMasterList, "cmbMasterList");
            this.cmbMasterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMasterList.FormattingEnabled = true;
            this.cmbMasterList.Name = "cmbMasterList";
            this.cmbMasterList.DropDown += new System.EventHandler(this.cmbMasterList_DropDown);
            this.cmbMasterList.SelectionChangeCommitted += new System.EventHandler(this.cmbMasterList_SelectionChangeCommitted);
            // 
            // dgvMapping
            // 
            resources.ApplyResources(this.dgvMapping, "dgvMapping");
            this.dgvMapping.AllowUserToAddRows = false;
            this.dgvMapping.AllowUserToDeleteRows = false;
            this.dgvMapping.AllowUserToResizeRows = false;
            this.dgvMapping.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMapping.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMapping.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvMapping.EnableHeadersVisualStyles = false;
            this.dgvMapping.Name = "dgvMapping";
            this.dgvMapping.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMapping.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvMapping.RowHeadersVisible = false;
            this.dgvMapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMapping.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMapping_CellClick);
            this.dgvMapping.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMapping_KeyDown);
            // 
            // pnlMappingBtns
            // 
            resources.ApplyResources(this.pnlMappingBtns, "pnlMappingBtns");
            this.pnlMappingBtns.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMappingBtns.Controls.Add(this.btnAutoMap);
            this.pnlMappingBtns.Controls.Add(this.btnModifyMap);
            this.pnlMappingBtns.Controls.Add(this.btnDelMap);
            this.pnlMappingBtns.Controls.Add(this.btnAddMap);
            this.pnlMappingBtns.Name = "pnlMappingBtns";
            // 
            // btnAutoMap
            // 
            resources.ApplyResources(this.btnAutoMap, "btnAutoMap");
            this.btnAutoMap.Name = "btnAutoMap";
            this.btnAutoMap.UseVisualStyleBackColor = true;
            this.btnAutoMap.Click += new System.EventHandler(this.btnAutoMap_Click);
            // 
            // btnModifyMap
            // 
            resources.ApplyResources(this.btnModifyMap, "btnModifyMap");
            this.btnModifyMap.Name = "btnModifyMap";
            this.btnModifyMap.UseVisualStyleBackColor = true;
            this.btnModifyMap.Click += new System.EventHandler(this.btnModifyMap_Click);
            // 
            // btnDelMap
            // 
            resources.ApplyResources(this.btnDelMap, "btnDelMap");
            this.btnDelMap.Name = "btnDelMap";
            this.btnDelMap.UseVisualStyleBackColor = true;
            this.btnDelMap.Click += new System.EventHandler(this.btnDelMap_Click);
            // 
            // btnAddMap
            // 
            resources.ApplyResources(this.btnAddMap, "btnAddMap");
            this.btnAddMap.Name = "btnAddMap";
            this.btnAddMap.UseVisualStyleBackColor = true;
            this.btnAddMap.Click += new System.EventHandler(this.btnAddMap_Click);
            // 
            // pnlSlaveList
            // 
            resources.ApplyResources(this.pnlSlaveList, "pnlSlaveList");
            this.pnlSlaveList.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSlaveList.Controls.Add(this.lblMapSearchReslt);
            this.pnlSlaveList.Controls.Add(this.txtMapSearch);
            this.pnlSlaveList.Controls.Add(this.chkShowMasterNodes);
            this.pnlSlaveList.Controls.Add(this.cmbSlaveList);
            this.pnlSlaveList.Name = "pnlSlaveList";
            // 
            // lblMapSearchReslt
            // 
            resources.ApplyResources(this.lblMapSearchReslt, "lblMapSearchReslt");
            this.lblMapSearchReslt.Name = "lblMapSearchReslt";
            // 
            // txtMapSearch
            // 
            resources.ApplyResources(this.txtMapSearch, "txtMapSearch");
            this.txtMapSearch.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.txtMapSearch.Name = "txtMapSearch";
            this.txtMapSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtMapSearch_MouseClick);
            this.txtMapSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMapSearch_KeyUp);
            this.txtMapSearch.Leave += new System.EventHandler(this.txtMapSearch_Leave);
            // 
            // chkShowMasterNodes
            // 
            resources.ApplyResources(this.chkShowMasterNodes, "chkShowMasterNodes");
            this.chkShowMasterNodes.Name = "chkShowMasterNodes";
            this.chkShowMasterNodes.UseVisualStyleBackColor = true;
            this.chkShowMasterNodes.CheckedChanged += new System.EventHandler(this.chkShowMasterNodes_CheckedChanged);
            // 
            // cmbSlaveList
            // 
            resources.ApplyResources(this.cmbSlaveList, "cmbSlaveList");
            this.cmbSlaveList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlaveList.FormattingEnabled = true;
            this.cmbSlaveList.Name = "cmbSlaveList";
            this.cmbSlaveList.DropDown += new System.EventHandler(this.cmbSlaveList_DropDown);
            this.cmbSlaveList.SelectionChangeCommitted += new System.EventHandler(this.cmbSlaveList_SelectionChangeCommitted);
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlBtm
            // 
            resources.ApplyResources(this.pnlBtm, "pnlBtm");
            this.pnlBtm.Name = "pnlBtm";
            // 
            // pnlLeft
            // 
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // conMenuProfile
            // 
            resources.ApplyResources(this.conMenuProfile, "conMenuProfile");
            this.conMenuProfile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuModifyRow,
            this.conMnuDeleteRow,
            this.conMnuExportExcel,
            this.conMnuExportAllExcel});
            this.conMenuProfile.Name = "conMenuProfile";
            // 
            // conMnuModifyRow
            // 
            resources.ApplyResources(this.conMnuModifyRow, "conMnuModifyRow");
            this.conMnuModifyRow.Name = "conMnuModifyRow";
            this.conMnuModifyRow.Click += new System.EventHandler(this.conMnuModifyRow_Click);
            // 
            // conMnuDeleteRow
            // 
            resources.ApplyResources(this.conMnuDeleteRow, "conMnuDeleteRow");
            this.conMnuDeleteRow.Name = "conMnuDeleteRow";
            this.conMnuDeleteRow.Click += new System.EventHandler(this.conMnuDeleteRow_Click);
            // 
            // conMnuExportExcel
            // 
            resources.ApplyResources(this.conMnuExportExcel, "conMnuExportExcel");
            this.conMnuExportExcel.Name = "conMnuExportExcel";
            this.conMnuExportExcel.Click += new System.EventHandler(this.conMnuExportExcel_Click);
            // 
            // conMnuExportAllExcel
            // 
            resources.ApplyResources(this.conMnuExportAllExcel, "conMnuExportAllExcel");
            this.conMnuExportAllExcel.Name = "conMnuExportAllExcel";
            this.conMnuExportAllExcel.Click += new System.EventHandler(this.conMnuExportAllExcel_Click);
            // 
            // ProfileAndMapping
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.splitterRowAndMapping);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBtm);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProfileAndMapping";
            this.Load += new System.EventHandler(this.ProfileAndMapping_Load);
            this.splitterRowAndMapping.Panel1.ResumeLayout(false);
            this.splitterRowAndMapping.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterRowAndMapping)).EndInit();
            this.splitterRowAndMapping.ResumeLayout(false);
            this.tabProfileRows.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRows)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicRows)).EndInit();
            this.pnlRowBtns.ResumeLayout(false);
            this.pnlMasterList.ResumeLayout(false);
            this.pnlMasterList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).EndInit();
            this.pnlMappingBtns.ResumeLayout(false);
            this.pnlSlaveList.ResumeLayout(false);
            this.pnlSlaveList.PerformLayout();
            this.conMenuProfile.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        
        #endregion

    }
}
