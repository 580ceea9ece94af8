/*
 * A borderless WinForms tab lists the GCB children of an IEC 61850 client station in a read-only
 * grid and lets the user add, modify or remove them through the fclsGCB dialog. The constructor
 * stores the controller and station, then fills the grid. AddGCB builds the columns once, from the
 * first GCB's parameters ordered by RowColIndex, and adds one row per GCB with the GCB object kept
 * in the row's Tag. The add and remove handlers keep the station's "NUM_GCB" parameter equal to
 * the grid's row count through the controller. Right-clicking a row offers a Help item when a help
 * id exists for the protocol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public class fclsGCBTab : Form
    {
        #region Constructor

        public fclsGCBTab(ProtocolConfigCtrlr protocolConfigCtrlr, EasyConnect.EasyConnectObjects.Protocols.Station station)
        {
            this.InitializeComponent();
            // When configuration is read-only, only the edit buttons are hidden; the grid and the
            // right-click help still work.
            if (!ApplicationData.isConfEditable)
            {
                btnAddGCB.Visible = false;
                btnDelGCB.Visible = false;
                btnModifyGCB.Visible = false;
            }            
            
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            // The cast throws if the station is not an IEC61850ClientStation, so construction
            // fails before the grid is filled.
            this.station = (IEC61850ClientStation)station;
            this.DisplayGCB();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Columns are cleared as well as rows, so AddGCB rebuilds them from the first GCB found; a
        /// station with no GCB leaves the grid with no columns.
        /// </summary>
        private void DisplayGCB()
        {
            this.dgvGCB.Rows.Clear();
            this.dgvGCB.Columns.Clear();

            foreach (GenericObject gcbObj in station.ChildList)
            {
                // A child must pass both the element-type check and the runtime-type check; any
                // other child is skipped.
                if (gcbObj.ElementType == ElementType.GCB && gcbObj is EasyConnect.EasyConnectObjects.Protocols.GCB)
                {
                    this.AddGCB((EasyConnect.EasyConnectObjects.Protocols.GCB)gcbObj);
                }
            }
        }

        public void AddGCB(EasyConnect.EasyConnectObjects.Protocols.GCB gcb)
        {
            int i;
            Parameter parameter;

            // Columns are built only once, from the first GCB's parameters; a later GCB's
            // parameters that have no matching column are not shown, because of the Contains check
            // below.
            if (this.dgvGCB.Columns.Count == 0)
            {
                 this.dgvGCB.Columns.Add(colGCB, colGCBText);
                
                // For each index from 0 to Count-1, every parameter is scanned for a matching
                // RowColIndex. Example: parameters with RowColIndex 2, 0, 1 become columns in the
                // order 0, 1, 2. A parameter whose index lies outside that range gets no column.
                for (i = 0; i < gcb.Parameters.Count; ++i)
                {
                    foreach (Object obj in gcb.Parameters.Values)
                    {
                        parameter = (Parameter)obj;
                        if (parameter.RowColIndex == i)
                        {
                            this.dgvGCB.Columns.Add(parameter.Key, parameter.HeaderText);
                        }
                    }
                }
            }

            // The Tag holds the GCB object itself; the modify and remove handlers read it back
            // from the selected rows.
            int newRow = this.dgvGCB.Rows.Add();
            this.dgvGCB.Rows[newRow].Tag = gcb;
            this.dgvGCB.Rows[newRow].Cells[colGCB].Value = gcb.Name;
            foreach (Object obj in gcb.Parameters.Values)
            {
                parameter = (Parameter)obj;
                if (this.dgvGCB.Columns.Contains(parameter.Key))
                {
                    this.dgvGCB.Rows[newRow].Cells[parameter.Key].Value = parameter.CellValue;
                }
            }
            // The new row is left unselected, so Modify and Remove act only on rows the user
            // picks.
            this.dgvGCB.Rows[newRow].Selected = false;
        }

        #endregion

        #region Event Handler

        private void btnAddGCB_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog needs the GCBs listed in the station's SCL file; a null or empty list
                // shows an information message, and no dialog opens.
                List<GCBDetails> gcbInScl = station.GetAllGCBInFile();
                if(gcbInScl == null || gcbInScl.Count == 0)
                {
                    MessageBox.Show(station.SclFile + Resource.hasnogcb, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                fclsGCB frmNew = new fclsGCB(this, protocolConfigCtrlr, station, gcbInScl);
                frmNew.ShowDialog();

                // This runs after the dialog closes, whatever its result. If the grid went from 2
                // to 3 rows, "3" is compared with the stored text, and ModifyParameter is called
                // only when the two differ; the affected list is not used.
                if (station.Parameters.ContainsKey("NUM_GCB"))
                {
                    Parameter numOfGCBParam = (Parameter)station.Parameters["NUM_GCB"];
                    string NoOfGCBtext = Convert.ToString(this.dgvGCB.Rows.Count);
                    List<Parameter> affectedList = new List<Parameter>();

                    if (numOfGCBParam.XmlInnerText != NoOfGCBtext)
                        protocolConfigCtrlr.ModifyParameter(station.Elementkey, numOfGCBParam, NoOfGCBtext, out affectedList, UpdateType.MODIFY);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the dialog or the parameter update is reported as a warning and
                // leaves the grid as it is.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnModifyGCB_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvGCB.Rows.Count == 0)
                {
                    MessageBox.Show(Resource.currentlytherearenogcbtomodify, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Modify requires exactly one selected row, while Remove accepts several.
                if (this.dgvGCB.SelectedRows == null || this.dgvGCB.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectonegcbformodify, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                List<GCBDetails> gcbInScl = station.GetAllGCBInFile();
                if (gcbInScl == null || gcbInScl.Count == 0)
                {
                    MessageBox.Show(station.SclFile + Resource.hasnogcb, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The edit dialog receives the selected GCB rather than the station.
                EasyConnect.EasyConnectObjects.Protocols.GCB selectedGCB = (EasyConnect.EasyConnectObjects.Protocols.GCB)this.dgvGCB.SelectedRows[0].Tag;
                fclsGCB frmEdit = new fclsGCB(this, protocolConfigCtrlr, selectedGCB, gcbInScl);
                // Only on OK are the parameter cell values copied back into the selected row; the
                // name column is not refreshed here.
                if (frmEdit.ShowDialog() == DialogResult.OK)
                {
                    foreach (Object obj in selectedGCB.Parameters.Values)
                    {
                        Parameter parameter = (Parameter)obj;
                        if (this.dgvGCB.Columns.Contains(parameter.Key))
                        {
                            this.dgvGCB.Rows[this.dgvGCB.SelectedRows[0].Index].Cells[parameter.Key].Value = parameter.CellValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRemoveGCB_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvGCB.Rows.Count == 0)
                {
                    MessageBox.Show(Resource.currentlytherearenogcbtoremove, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Any number of selected rows, one or more, may be removed at once.
                if (this.dgvGCB.SelectedRows == null || this.dgvGCB.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.selectonegcbtoremove, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show(Resource.doyouwanttodelete + this.dgvGCB.SelectedRows.Count + Resource.gcbs, Resource.gcb, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The loop runs from the last selected row to the first because removing a row
                    // shrinks SelectedRows; with 3 selected, i runs 2, 1, 0. Each GCB is deleted
                    // from the controller by its element key before its row is removed.
                    for (int i = this.dgvGCB.SelectedRows.Count - 1; i > -1; i--)
                    {
                        EasyConnect.EasyConnectObjects.Protocols.GCB GCB = (EasyConnect.EasyConnectObjects.Protocols.GCB)this.dgvGCB.SelectedRows[i].Tag;
                        protocolConfigCtrlr.DeleteElement(GCB.Elementkey);
                        this.dgvGCB.Rows.Remove(this.dgvGCB.SelectedRows[i]);
                    }

                    // The row count is synced to "NUM_GCB" as in the add handler; e.g. removing 2
                    // of 5 rows writes "3". This runs only when the user confirmed the deletion.
                    if (station.Parameters.ContainsKey("NUM_GCB"))
                    {
                        Parameter numOfGCBParam = (Parameter)station.Parameters["NUM_GCB"];
                        string NoOfGCBtext = Convert.ToString(this.dgvGCB.Rows.Count);
                        List<Parameter> affectedList = new List<Parameter>();

                        if (numOfGCBParam.XmlInnerText != NoOfGCBtext)
                            protocolConfigCtrlr.ModifyParameter(station.Elementkey, numOfGCBParam, NoOfGCBtext, out affectedList, UpdateType.MODIFY);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgvGCB_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTestInfo = this.dgvGCB.HitTest(e.X, e.Y);
                // RowIndex > -1 limits the menu to data rows, leaving out the header and empty
                // grid area; the left button does nothing here.
                if (e.Button == MouseButtons.Right && hitTestInfo.RowIndex > -1)
                {
                    HelpMapIds helpMapId = EasyConnectHelp.GetHelpMapId(station.ProtocolType, ElementType.GCB);
                    if (helpMapId != HelpMapIds.NULL)
                    {
                        ContextMenu contextMenu = new ContextMenu();
                        // The help id travels in the item's Tag, because the click handler has no
                        // other access to it.
                        MenuItem helpMenuItem = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        helpMenuItem.Tag = helpMapId;
                        contextMenu.MenuItems.Add(helpMenuItem);
                        contextMenu.Show(this.dgvGCB, e.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem mi = (MenuItem)sender;
                // A menu item with no Tag is ignored.
                if (mi.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)mi.Tag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Declarations

        /// <summary>
        /// Shared by all handlers for deleting elements and modifying the station's parameters.
        /// </summary>
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private IEC61850ClientStation station;
        /// <summary>
        /// Key of the GCB name column; parameter columns use each Parameter.Key as their key.
        /// </summary>
        private const string colGCB = "colGCB";
        private const string colGCBText = "GCB";

        #endregion

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.DataGridView dgvGCB;
        private System.Windows.Forms.Panel panGCBBtns;
        private System.Windows.Forms.Button btnModifyGCB;
        private System.Windows.Forms.Button btnDelGCB;
        private System.Windows.Forms.Button btnAddGCB;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsGCBTab));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.dgvGCB = new System.Windows.Forms.DataGridView();
            this.panGCBBtns = new System.Windows.Forms.Panel();
            this.btnModifyGCB = new System.Windows.Forms.Button();
            this.btnDelGCB = new System.Windows.Forms.Button();
            this.btnAddGCB = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGCB)).BeginInit();
            this.panGCBBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBtm
            // 
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.Name = "panBtm";
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Name = "panLeft";
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // dgvGCB
            // 
            this.dgvGCB.AllowUserToAddRows = false;
            this.dgvGCB.AllowUserToDeleteRows = false;
            this.dgvGCB.AllowUserToResizeRows = false;
            this.dgvGCB.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGCB.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGCB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGCB.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvGCB, "dgvGCB");
            this.dgvGCB.EnableHeadersVisualStyles = false;
            this.dgvGCB.Name = "dgvGCB";
            this.dgvGCB.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGCB.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGCB.RowHeadersVisible = false;
            this.dgvGCB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGCB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvGCB_MouseDown);
            // 
            // panGCBBtns
            // 
            this.panGCBBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panGCBBtns.Controls.Add(this.btnModifyGCB);
            this.panGCBBtns.Controls.Add(this.btnDelGCB);
            this.panGCBBtns.Controls.Add(this.btnAddGCB);
            resources.ApplyResources(this.panGCBBtns, "panGCBBtns");
            this.panGCBBtns.Name = "panGCBBtns";
            // 
            // btnModifyGCB
            // 
            resources.ApplyResources(this.btnModifyGCB, "btnModifyGCB");
            this.btnModifyGCB.Name = "btnModifyGCB";
            this.btnModifyGCB.UseVisualStyleBackColor = true;
            this.btnModifyGCB.Click += new System.EventHandler(this.btnModifyGCB_Click);
            // 
            // btnDelGCB
            // 
            resources.ApplyResources(this.btnDelGCB, "btnDelGCB");
            this.btnDelGCB.Name = "btnDelGCB";
            this.btnDelGCB.UseVisualStyleBackColor = true;
            this.btnDelGCB.Click += new System.EventHandler(this.btnRemoveGCB_Click);
            // 
            // btnAddGCB
            // 
            resources.ApplyResources(this.btnAddGCB, "btnAddGCB");
            this.btnAddGCB.Name = "btnAddGCB";
            this.btnAddGCB.UseVisualStyleBackColor = true;
            this.btnAddGCB.Click += new System.EventHandler(this.btnAddGCB_Click);
            // 
            // fclsGCBTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.dgvGCB);
            this.Controls.Add(this.panGCBBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsGCBTab";
            ((System.ComponentModel.ISupportInitialize)(this.dgvGCB)).EndInit();
            this.panGCBBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
