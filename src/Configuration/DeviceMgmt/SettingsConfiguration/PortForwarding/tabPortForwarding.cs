/*
 * Shows and edits the port forwarding rules under one element of a device configuration, in a
 * borderless form with a read-only grid and Add, Modify and Delete buttons. Instance hands out one
 * form per device ID and keeps each in a static dictionary, and the constructor fills the grid
 * from the element's PORTFORWARD children. Each button changes the in-memory element tree through
 * the DeviceController and mirrors the change in the database through portForwardingDBMgmt, which
 * finds a rule by its listen port and protocol. Add and Modify then rebuild the grid with
 * DisplayRules, while Delete removes grid rows one at a time.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;

#endregion NameSpaces

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.PortForwarding
{
    /// <summary>
    /// This class gives a generic GUI interface for inserting a Port Forwarding Table into an device.  
    /// 
    /// The user will be able to insert listen port, destination port and destination type.
    /// </summary>   
    public class tabPortForwarding : KryptonForm
    {
        #region Declarations

        /// <summary>
        /// Holds the form most recently returned by Instance; every call to Instance reassigns it.
        /// </summary>
        public static tabPortForwarding instance;
      
        /// <summary>
        /// Forms cached by device ID; an entry is added the first time an ID is requested, and this
        /// class never removes one.
        /// </summary>
        public static Dictionary<string, tabPortForwarding> listTabPFs = new Dictionary<string, tabPortForwarding>();

        private GenericObject rtuObj;
        /// <summary>
        /// The port forwarding table element whose PORTFORWARD children are the rules shown and
        /// edited.
        /// </summary>
        private GenericObject genObj;
        private DeviceController devCtlr;
        private portForwardingDBMgmt pfDBMgmt;

        #endregion Declarations

        #region Constructor & Cleanup

        /// <summary>
        /// This constructor keeps the port forwarding table element and the
        /// device controller, and displays the current port forwarding rules.
        /// </summary>
        /// <param name="pfTable"></param>
        /// <param name="devCntlr"></param>
        public tabPortForwarding(GenericObject pfTable, DeviceController devCntlr)
        {
            InitializeComponent();

            genObj = pfTable;
            devCtlr = devCntlr;

            pfDBMgmt = new portForwardingDBMgmt(devCntlr);

            rtuObj = genObj.GetParent(ElementType.MRTUConfiguration);
            // The grid is filled here, so a form taken from the cache shows the rules as of its
            // construction or its last refresh.
            DisplayRules(); 
        }
       
        /// <summary>
        /// Returns the cached form for devID, or builds and caches a new one. On a cache hit
        /// pfTable and devCntlr are ignored, so the form keeps the table and controller it was
        /// first built with.
        /// </summary>
        public static tabPortForwarding Instance(string devID, GenericObject pfTable, DeviceController devCntlr)
        {
            if (listTabPFs.ContainsKey(devID))
            {
                instance = listTabPFs[devID];
            }
            else
            {
                instance = new tabPortForwarding(pfTable, devCntlr);
                listTabPFs.Add(devID, instance);
            }

            return instance;
        }

        public void DisplayRules()
        {

            // Clears and rebuilds every row, so this can follow any change; children of other
            // element types are skipped.
            dgvInterfaces.Rows.Clear();
            int i;
            foreach (GenericObject j in genObj.ChildList)
            {
                if (j.ElementType == ElementType.PORTFORWARD)
                {
                    i = dgvInterfaces.Rows.Add();
                    // The rule object is kept in the row Tag, which is how Modify and Delete get
                    // from a selected row back to its rule.
                    dgvInterfaces.Rows[i].Tag = j;
                    // Cells are filled by parameter key into fixed indexes: 0 listen port, 1
                    // destination type, 2 destination port, 3 DCU storage, 4 protocol. A rule
                    // missing a key leaves that cell empty, and other keys are ignored.
                    foreach (Parameter prm in j.Parameters.Values)
                    {
                        if (prm.Key == "LISTENPORT")
                        {
                            dgvInterfaces.Rows[i].Cells[0].Value = prm.CellValue;
                        }
                        else if (prm.Key == "DESTTYPE")
                        {
                            dgvInterfaces.Rows[i].Cells[1].Value = prm.CellValue;
                        }
                        else if (prm.Key == "TRANTYPE")
                        {
                            dgvInterfaces.Rows[i].Cells[4].Value = prm.CellValue;
                        }
                        else if (prm.Key == "DESTPORT")
                        {
                            dgvInterfaces.Rows[i].Cells[2].Value = prm.CellValue;
                        }
                        else if (prm.Key == "STORETODCU")
                        {
                            dgvInterfaces.Rows[i].Cells[3].Value = prm.CellValue;
                        }
                    }
                }
            }
        }

        private void btnAddRule_Click(object sender, EventArgs e)
        {
            // The new rule is created in the tree before the dialog opens, so the dialog edits a
            // real element; on cancel it is removed from both the child list and the controller so
            // no empty rule stays behind.
            PortForward pfObj = (PortForward)devCtlr.AddElement(genObj.Elementkey, ElementType.PORTFORWARD);
            fclsAddPFRule frm = new fclsAddPFRule(pfObj,"Add");            
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Only a rule confirmed with OK reaches the database.
                pfDBMgmt.savePFDetails(pfObj);
            }
            else
            {
                genObj.ChildList.Remove(pfObj);
                devCtlr.DeleteElement(pfObj.Elementkey);
            }
            DisplayRules();
        }

        private void btnModifyRule_Click(object sender, EventArgs e)
        {
            if ((dgvInterfaces.SelectedRows == null) || (dgvInterfaces.SelectedRows.Count == 0))
            {
                MessageBox.Show(Resource.selecttherulesfordelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if ((dgvInterfaces.SelectedRows != null) && (dgvInterfaces.SelectedRows.Count >= 1))
            {
                    PortForward pfObj = (PortForward)dgvInterfaces.SelectedRows[0].Tag;
                    // The listen port and protocol are captured before the dialog can change them,
                    // because the database row is found by these two values and edited values
                    // would no longer match the stored row.
                    string lstnPortBeforeM = ((Parameter)pfObj.Parameters[(object)"LISTENPORT"]).XmlInnerText;
                    string tranTypeBeforeM = ((Parameter)pfObj.Parameters[(object)"TRANTYPE"]).XmlInnerText;
                    Hashtable pfParams = pfObj.Parameters;
                    fclsAddPFRule frm = new fclsAddPFRule(pfObj, "Modify");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The old row goes and the rule is saved again, whichever fields changed.
                        pfDBMgmt.deletePFDetails(lstnPortBeforeM, tranTypeBeforeM);
                        pfDBMgmt.savePFDetails(pfObj);

                    }
                    DisplayRules();
                }
            }

        private void btnDeleteRule_Click(object sender, EventArgs e)
        {
            if ((dgvInterfaces.SelectedRows == null) || (dgvInterfaces.SelectedRows.Count == 0))
            {
                MessageBox.Show(Resource.selecttherulesfordelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if ((dgvInterfaces.SelectedRows != null) && (dgvInterfaces.SelectedRows.Count >= 1))
            {
                // Walks the selection from last to first. For each rule it deletes the database
                // row by listen port and protocol, takes the rule out of the tree and the
                // controller, and removes its grid row; the grid is not rebuilt afterwards.
                for (int i = dgvInterfaces.SelectedRows.Count - 1; i >= 0; i--)
                {
                    PortForward pfObj = (PortForward)dgvInterfaces.SelectedRows[i].Tag;
                    int rowIndex = dgvInterfaces.SelectedRows[i].Index;
                    pfDBMgmt.deletePFDetails(((Parameter)pfObj.Parameters[(object)"LISTENPORT"]).XmlInnerText, ((Parameter)pfObj.Parameters[(object)"TRANTYPE"]).XmlInnerText);   

                    // The device ID is read from the element key while the element still exists.
                    string devId = KeyGenerator.GetDeviceID(pfObj.Elementkey);
                    genObj.ChildList.Remove(pfObj);
                    devCtlr.DeleteElement(pfObj.Elementkey);
                    dgvInterfaces.Rows.Remove(dgvInterfaces.Rows[rowIndex]);

                    // Resets the cache entry to this form.
                    if (listTabPFs.ContainsKey(devId))
                        listTabPFs[devId] = this;
                }
            }
        }

        #endregion Constructor & Cleanup

        #region Constructor & Cleanup

        /// <summary>
        /// Standard designer disposal; components is never assigned in InitializeComponent, so in
        /// practice only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Windows Form Designer generated code

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout: four 10-pixel edge panels frame a grid that fills the space above a
        /// bottom button panel. The grid is read-only with whole-row selection and five text
        /// columns, in the order the cell indexes in DisplayRules expect.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvInterfaces = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.btnModifyRule = new System.Windows.Forms.Button();
            this.btnDeleteRule = new System.Windows.Forms.Button();
            this.btnAddRule = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.colListenPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDstPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStoreDCU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtocol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInterfaces)).BeginInit();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvInterfaces
            // 
            this.dgvInterfaces.AllowUserToAddRows = false;
            this.dgvInterfaces.AllowUserToDeleteRows = false;
            this.dgvInterfaces.AllowUserToResizeRows = false;
            this.dgvInterfaces.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvInterfaces.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInterfaces.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colListenPort,
            this.colDestType,
            this.colDstPort,
            this.colStoreDCU,
            this.colProtocol});
            this.dgvInterfaces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInterfaces.Location = new System.Drawing.Point(10, 10);
            this.dgvInterfaces.Name = "dgvInterfaces";
            this.dgvInterfaces.ReadOnly = true;
            this.dgvInterfaces.RowHeadersVisible = false;
            this.dgvInterfaces.RowTemplate.Height = 21;
            this.dgvInterfaces.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInterfaces.Size = new System.Drawing.Size(716, 442);
            this.dgvInterfaces.TabIndex = 29;
            // 
            // pnlBtns
            // 
            this.pnlBtns.Controls.Add(this.btnModifyRule);
            this.pnlBtns.Controls.Add(this.btnDeleteRule);
            this.pnlBtns.Controls.Add(this.btnAddRule);
            this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtns.Location = new System.Drawing.Point(10, 452);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(716, 47);
            this.pnlBtns.TabIndex = 28;
            // 
            // btnModifyRule
            // 
            this.btnModifyRule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnModifyRule.Location = new System.Drawing.Point(144, 12);
            this.btnModifyRule.Name = "btnModifyRule";
            this.btnModifyRule.Size = new System.Drawing.Size(120, 23);
            this.btnModifyRule.TabIndex = 2;
            this.btnModifyRule.Text = "Modify Rule";
            this.btnModifyRule.UseVisualStyleBackColor = true;
            this.btnModifyRule.Click += new System.EventHandler(this.btnModifyRule_Click);
            // 
            // btnDeleteRule
            // 
            this.btnDeleteRule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteRule.Location = new System.Drawing.Point(267, 12);
            this.btnDeleteRule.Name = "btnDeleteRule";
            this.btnDeleteRule.Size = new System.Drawing.Size(120, 23);
            this.btnDeleteRule.TabIndex = 1;
            this.btnDeleteRule.Text = "Delete Rule";
            this.btnDeleteRule.UseVisualStyleBackColor = true;
            this.btnDeleteRule.Click += new System.EventHandler(this.btnDeleteRule_Click);
            // 
            // btnAddRule
            // 
            this.btnAddRule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddRule.Location = new System.Drawing.Point(19, 12);
            this.btnAddRule.Name = "btnAddRule";
            this.btnAddRule.Size = new System.Drawing.Size(122, 23);
            this.btnAddRule.TabIndex = 0;
            this.btnAddRule.Text = "Add Rule";
            this.btnAddRule.UseVisualStyleBackColor = true;
            this.btnAddRule.Click += new System.EventHandler(this.btnAddRule_Click);
            // 
            // panBtm
            // 
            this.panBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBtm.Location = new System.Drawing.Point(10, 499);
            this.panBtm.Name = "panBtm";
            this.panBtm.Size = new System.Drawing.Size(716, 10);
            this.panBtm.TabIndex = 27;
            // 
            // panRight
            // 
            this.panRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRight.Location = new System.Drawing.Point(726, 10);
            this.panRight.Name = "panRight";
            this.panRight.Size = new System.Drawing.Size(10, 499);
            this.panRight.TabIndex = 26;
            // 
            // panLeft
            // 
            this.panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeft.Location = new System.Drawing.Point(0, 10);
            this.panLeft.Name = "panLeft";
            this.panLeft.Size = new System.Drawing.Size(10, 499);
            this.panLeft.TabIndex = 25;
            // 
            // panTop
            // 
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(736, 10);
            this.panTop.TabIndex = 24;
            // 
            // colListenPort
            // 
            this.colListenPort.HeaderText = "Listen Port";
            this.colListenPort.Name = "colListenPort";
            this.colListenPort.ReadOnly = true;
            this.colListenPort.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colListenPort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDestType
            // 
            this.colDestType.HeaderText = "Destination Type";
            this.colDestType.Name = "colDestType";
            this.colDestType.ReadOnly = true;
            this.colDestType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colDstPort
            // 
            this.colDstPort.HeaderText = "Destination Port";
            this.colDstPort.Name = "colDstPort";
            this.colDstPort.ReadOnly = true;
            this.colDstPort.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colStoreDCU
            // 
            this.colStoreDCU.HeaderText = "DCU Storage";
            this.colStoreDCU.Name = "colStoreDCU";
            this.colStoreDCU.ReadOnly = true;
            // 
            // colProtocol
            // 
            this.colProtocol.HeaderText = "Protocol";
            this.colProtocol.Name = "colProtocol";
            this.colProtocol.ReadOnly = true;
            // 
            // tabPortForwarding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 509);
            this.Controls.Add(this.dgvInterfaces);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "tabPortForwarding";
            this.Text = "tabPortForwarding";
            ((System.ComponentModel.ISupportInitialize)(this.dgvInterfaces)).EndInit();
            this.pnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #region Variables
        private KryptonDataGridView dgvInterfaces;
        private Panel pnlBtns;
        private Button btnModifyRule;
        private Button btnDeleteRule;
        private Button btnAddRule;
        private Panel panBtm;
        private Panel panRight;
        private Panel panLeft;
        private Panel panTop;
        private IContainer components = null;     
        #endregion
        /// <summary>
        /// Column order follows the AddRange call in InitializeComponent, which the cell indexes in
        /// DisplayRules depend on.
        /// </summary>
        private DataGridViewTextBoxColumn colListenPort;
        private DataGridViewTextBoxColumn colDestType;
        private DataGridViewTextBoxColumn colDstPort;
        private DataGridViewTextBoxColumn colStoreDCU;
        private DataGridViewTextBoxColumn colProtocol;
    }
}
