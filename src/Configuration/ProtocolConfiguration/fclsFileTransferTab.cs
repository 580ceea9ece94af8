/*
 * Shows a client station's file transfer elements in a read-only grid and lets the user add or
 * delete them. The constructor builds the controls, hides the add and delete buttons when the
 * configuration is not editable, and fills the grid from the station's child list. The first row
 * added creates the columns, ordered by each parameter's RowColIndex. Each row keeps its file
 * transfer object in Tag, so a delete can pass that object's element key to the controller.
 * Right-clicking a row opens a Help menu when a help id exists for the station's protocol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.ProtocolConfiguration
{
    public class fclsFileTransferTab : Form
    {
        // Private variables
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// Set by a cast in the constructor, so a Station of any other runtime type throws
        /// InvalidCastException there, before the grid is filled.
        /// </summary>
        private IEC61850ClientStation station;

        private Button btnDelTag;
        private Button btnAddTag;
        private DataGridView dgvFileTransfer;
        private Panel panGCBBtns;
        private Panel panBtm;
        private Panel panRight;
        private Panel panLeft;
        private Panel panTop;
        private IContainer components = null;

        #region constructor

        public fclsFileTransferTab(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            // Must run first, because the button visibility and DisplayFileTransfer both use
            // controls created here.
            InitializeComponent();

            if (!ApplicationData.isConfEditable)
            {
                btnAddTag.Visible = false;
                btnDelTag.Visible = false;
            }

            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = (IEC61850ClientStation)station;

            DisplayFileTransfer();
        }

        #endregion

        #region Display Methods

        private void DisplayFileTransfer()
        {
            // Columns are cleared along with rows, so the next AddFileTransfer rebuilds them from
            // the first matching child; if no child matches, the grid is left with no columns.
            dgvFileTransfer.Rows.Clear();
            dgvFileTransfer.Columns.Clear();

            foreach (GenericObject genericObj in station.ChildList)
            {
                // Both tests are needed: an FHTAG element of another class is skipped, which keeps
                // the cast below from failing.
                if (genericObj.ElementType == ElementType.FHTAG && genericObj is IEC61850ClientFileTransfer)
                {
                    AddFileTransfer((IEC61850ClientFileTransfer)genericObj);
                }
            }
        }

        /// <summary>
        /// Adds the file transfer.
        /// </summary>
        /// <param name="fileTransfer">The file transfer tag.</param>
        public void AddFileTransfer(IEC61850ClientFileTransfer fileTransfer)
        {
            //Create columns firstly(if not added) otherwise retrieve data from respective columns 
            if (dgvFileTransfer.Columns.Count == 0)
            {
                // For each index i from 0 to Count-1, every parameter is scanned for RowColIndex
                // == i. For example, parameters with indexes 2, 0, 1 give columns in the order 0,
                // 1, 2. A parameter whose index is outside that range gets no column, and
                // parameters that share an index all get one, in dictionary order.
                for (int i = 0; i < fileTransfer.Parameters.Count; i++)
                {
                    foreach (Parameter parameter in fileTransfer.Parameters.Values)
                    {
                        if (parameter.RowColIndex == i)
                        {
                            dgvFileTransfer.Columns.Add(parameter.Key, parameter.HeaderText);
                        }
                    }
                }
            }

            int newRow = dgvFileTransfer.Rows.Add();
            // The row's Tag is what btnDelTag_Click casts back to reach the element key.
            dgvFileTransfer.Rows[newRow].Tag = fileTransfer; 

            // Only parameters whose key already has a column are written, so keys missing from the
            // first object's set of columns are not shown.
            foreach (Parameter parameter in fileTransfer.Parameters.Values)
            {
                if (dgvFileTransfer.Columns.Contains(parameter.Key))
                {
                    dgvFileTransfer.Rows[newRow].Cells[parameter.Key].Value = parameter.CellValue;
                }
            }

            // The new row is deselected so that a following delete acts only on rows the user
            // picked.
            dgvFileTransfer.Rows[newRow].Selected = false;
        }


        #endregion
        
        #region Button Click Event Method

        /// <summary>
        /// Handles the Click event of the btnAddTag control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAddTag_Click(object sender, EventArgs e)
        {
            try
            {
                 // The dialog opens only if the station's SCL file yields at least one RDRE name;
                 // a null or empty list shows a message and returns.
                 List<String> rdreNames = station.GetAllRDREInFile();
                    if (rdreNames == null || rdreNames.Count == 0)
                    {
                        MessageBox.Show(Resource.thefile +station.SclFile + Resource.notcontainanyrdre, Resource.rdre, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                

                // The dialog gets this form so it can call AddFileTransfer for new elements;
                // ShowDialog blocks until it closes.
                fclsFileTransfer frmFileTransfer = new fclsFileTransfer(this, protocolConfigCtrlr, station);
                frmFileTransfer.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure in the check or the dialog is reported in a message box and not
                // passed on.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDelTag control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDelTag_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvFileTransfer.Rows.Count == 0)
                {
                    MessageBox.Show(Resource.currentlytherearenorowstodelete, Resource.filetransfer, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dgvFileTransfer.SelectedRows == null || dgvFileTransfer.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.selectonerowtodelete, Resource.filetransfer, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(Resource.doyouwanttodelete + dgvFileTransfer.SelectedRows.Count + Resource.rows, Resource.filetransfer, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The loop walks backwards because removing a row also removes it from
                    // SelectedRows. With 3 selected, i goes 2, 1, 0, and each removal leaves the
                    // lower indexes valid.
                    for (int i = dgvFileTransfer.SelectedRows.Count - 1; i > -1; i--)
                    {
                        IEC61850ClientFileTransfer selectedTag = (IEC61850ClientFileTransfer)dgvFileTransfer.SelectedRows[i].Tag;
                        //delete tag 
                        protocolConfigCtrlr.DeleteElement(selectedTag.Elementkey);
                        //remove from datagridview
                        dgvFileTransfer.Rows.Remove(dgvFileTransfer.SelectedRows[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        #endregion

        #region MouseDown

        /// <summary>
        /// Handles the MouseDown event of the dgvFileTransfer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void dgvFileTransfer_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo htInfo = dgvFileTransfer.HitTest(e.X, e.Y);
                // RowIndex is -1 for headers and empty space, so the menu appears only over data
                // rows.
                if (e.Button == MouseButtons.Right && htInfo.RowIndex > -1)
                {
                    // A NULL id means no help topic exists for this protocol, so no menu is shown.
                    HelpMapIds HelpId = EasyConnectHelp.GetHelpMapId(station.ProtocolType, ElementType.FHTAG);
                    if (HelpId != HelpMapIds.NULL)
                    {
                        ContextMenu cms = new ContextMenu();
                        MenuItem helpMenuItem = new MenuItem("Help", helpMenuItem_OnClick);
                        // The help id travels to helpMenuItem_OnClick through the item's Tag.
                        helpMenuItem.Tag = HelpId;
                        cms.MenuItems.Add(helpMenuItem);
                        cms.Show(dgvFileTransfer, e.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Handles the Click event of the help menu item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem curMenuItem = (MenuItem)sender;
                // A menu item without a tag opens no help.
                if (curMenuItem.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)curMenuItem.Tag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion MouseDown

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so only the base disposal runs in
            // that case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and docking come from ApplyResources. The grid is read-only, selects
        /// full rows and refuses user add and delete, so rows change only through the two buttons
        /// and AddFileTransfer.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fclsFileTransferTab));
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.btnDelTag = new Button();
            this.btnAddTag = new Button();
            this.dgvFileTransfer = new DataGridView();
            this.panGCBBtns = new Panel();
            this.panBtm = new Panel();
            this.panRight = new Panel();
            this.panLeft = new Panel();
            this.panTop = new Panel();
            ((ISupportInitialize)(this.dgvFileTransfer)).BeginInit();
            this.panGCBBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDelTag
            // 
            this.btnDelTag.AccessibleDescription = null;
            this.btnDelTag.AccessibleName = null;
            resources.ApplyResources(this.btnDelTag, "btnDelTag");
            this.btnDelTag.BackgroundImage = null;
            this.btnDelTag.Font = null;
            this.btnDelTag.Name = "btnDelTag";
            this.btnDelTag.UseVisualStyleBackColor = true;
            this.btnDelTag.Click += new EventHandler(this.btnDelTag_Click);
            // 
            // btnAddTag
            // 
            this.btnAddTag.AccessibleDescription = null;
            this.btnAddTag.AccessibleName = null;
            resources.ApplyResources(this.btnAddTag, "btnAddTag");
            this.btnAddTag.BackgroundImage = null;
            this.btnAddTag.Font = null;
            this.btnAddTag.Name = "btnAddTag";
            this.btnAddTag.UseVisualStyleBackColor = true;
            this.btnAddTag.Click += new EventHandler(this.btnAddTag_Click);
            // 
            // dgvFileTransfer
            // 
            this.dgvFileTransfer.AccessibleDescription = null;
            this.dgvFileTransfer.AccessibleName = null;
            this.dgvFileTransfer.AllowUserToAddRows = false;
            this.dgvFileTransfer.AllowUserToDeleteRows = false;
            this.dgvFileTransfer.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvFileTransfer, "dgvFileTransfer");
            this.dgvFileTransfer.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFileTransfer.BackgroundColor = SystemColors.Control;
            this.dgvFileTransfer.BackgroundImage = null;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = Color.LightSteelBlue;
            columnHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFileTransfer.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvFileTransfer.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = Color.Lime;
            defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvFileTransfer.DefaultCellStyle = defaultCellStyle;
            this.dgvFileTransfer.EnableHeadersVisualStyles = false;
            this.dgvFileTransfer.Font = null;
            this.dgvFileTransfer.Name = "dgvFileTransfer";
            this.dgvFileTransfer.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = Color.LightSteelBlue;
            rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFileTransfer.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvFileTransfer.RowHeadersVisible = false;
            this.dgvFileTransfer.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvFileTransfer.MouseDown += new MouseEventHandler(this.dgvFileTransfer_MouseDown);
            // 
            // panGCBBtns
            // 
            this.panGCBBtns.AccessibleDescription = null;
            this.panGCBBtns.AccessibleName = null;
            resources.ApplyResources(this.panGCBBtns, "panGCBBtns");
            this.panGCBBtns.BackColor = SystemColors.Control;
            this.panGCBBtns.BackgroundImage = null;
            this.panGCBBtns.Controls.Add(this.btnDelTag);
            this.panGCBBtns.Controls.Add(this.btnAddTag);
            this.panGCBBtns.Font = null;
            this.panGCBBtns.Name = "panGCBBtns";
            // 
            // panBtm
            // 
            this.panBtm.AccessibleDescription = null;
            this.panBtm.AccessibleName = null;
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.BackgroundImage = null;
            this.panBtm.Font = null;
            this.panBtm.Name = "panBtm";
            // 
            // panRight
            // 
            this.panRight.AccessibleDescription = null;
            this.panRight.AccessibleName = null;
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.BackgroundImage = null;
            this.panRight.Font = null;
            this.panRight.Name = "panRight";
            // 
            // panLeft
            // 
            this.panLeft.AccessibleDescription = null;
            this.panLeft.AccessibleName = null;
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.BackgroundImage = null;
            this.panLeft.Font = null;
            this.panLeft.Name = "panLeft";
            // 
            // panTop
            // 
            this.panTop.AccessibleDescription = null;
            this.panTop.AccessibleName = null;
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BackgroundImage = null;
            this.panTop.Font = null;
            this.panTop.Name = "panTop";
            // 
            // fclsFileTransferTab
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvFileTransfer);
            this.Controls.Add(this.panGCBBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = null;
            this.Name = "fclsFileTransferTab";
            ((ISupportInitialize)(this.dgvFileTransfer)).EndInit();
            this.panGCBBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
