/*
 * Lists a station's Recipient children in a read-only grid and lets the user add, modify and
 * delete them. The first recipient shown decides the grid's columns, ordered by each parameter's
 * RowColIndex, and each row's Tag holds its Recipient so that modify and delete act on the model
 * object itself. Adding passes this form to fclsAddRecipients. Modifying snapshots the parameter
 * values and writes them back if the dialog is not confirmed. Deleting removes each selected
 * recipient through the controller and then from the grid. When the configuration is not editable,
 * the three buttons are hidden and the grid is view-only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration {
    public class fclsTabRecipient : System.Windows.Forms.Form {

        #region " SYSTEM.FORM "

        public fclsTabRecipient(ProtocolConfigCtrlr protocolConfigCtrlr, Station station) {
            InitializeComponent();
            // The flag is read only here, so a later change to isConfEditable does not affect a
            // form that is already open.
            if (ApplicationData.isConfEditable==false) {
                btnAddRecipient.Visible = false;
                btnDelRecipient.Visible = false;
                btnModifyRecipient.Visible = false;
            }
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            DisplayRecipient();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region  " VARIABLES "

        private ProtocolConfigCtrlr protocolConfigCtrlr;

        private Station station;

        #endregion

        #region  " CONTROLS "

        private System.Windows.Forms.Button btnDelRecipient;
        private System.Windows.Forms.Button btnAddRecipient;
        private System.Windows.Forms.Button btnModifyRecipient;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.DataGridView dgvRecipient;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panTop;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region  " METHODS "

        /// <summary>
        /// Displays the recipients
        /// </summary>
        private void DisplayRecipient() {
            // Columns are cleared too, so AddRecipient rebuilds them from the first recipient;
            // with no recipients the grid has no columns until one is added.
            dgvRecipient.Rows.Clear();
            dgvRecipient.Columns.Clear();
            // A child needs both the Recipient element type and the Recipient class; one with only
            // the element type is skipped.
            foreach (GenericObject c in station.ChildList) {
                if (c.ElementType == ElementType.Recipient) {
                    if (c is Recipient) {
                        AddRecipient(((Recipient)(c)));
                    }
                }
            }
        }

        /// <summary>
        /// Add a new recipient to the data grid.
        /// </summary>
        /// <param name="recipient"></param>
        public void AddRecipient(Recipient recipient) {
            //Adding columns
            if (dgvRecipient.Columns.Count == 0) {
                // Columns are created only while the grid has none, in RowColIndex order from 0 to
                // Count-1. A parameter whose index falls outside that range gets no column.
                // Example: indexes 1, 0 and 5 with Count 3 give columns for 0 and 1 only.
                for (int i = 0; i <= recipient.Parameters.Count - 1; i++) {
                    foreach (Parameter p in recipient.Parameters.Values) {
                        if (p.RowColIndex == i) {
                            dgvRecipient.Columns.Add(p.Key, p.HeaderText);
                        }
                    }
                }
            }
            //Adding rows
            int rowIndex = dgvRecipient.Rows.Add();
            // The Tag links the row to its model object, and the modify and delete handlers rely
            // on it.
            dgvRecipient.Rows[rowIndex].Tag = recipient;
            foreach (Parameter p in recipient.Parameters.Values) {
                // Later recipients fill only existing columns; extra parameters are ignored and
                // missing ones leave blank cells.
                if (dgvRecipient.Columns.Contains(p.Key)) {
                    dgvRecipient.Rows[rowIndex].Cells[p.Key].Value = p.CellValue;
                }
            }
            // The new row is deselected so that adding a recipient does not change what modify and
            // delete act on.
            dgvRecipient.Rows[rowIndex].Selected = false;
        }

        /// <summary>
        /// All Selected rows will loose their selection
        /// </summary>
        private void ClearSelection(bool clearRecipient) {
            // Passing false leaves the selection untouched.
            if (clearRecipient) {
                if (dgvRecipient.SelectedRows != null) {
                    foreach (System.Windows.Forms.DataGridViewRow r in dgvRecipient.SelectedRows)
                        r.Selected = false;
                }
            }
        }

        #endregion
        
        #region  " EVENTS "

        private void fclsTabRecipient_Load(object sender, System.EventArgs e) {
            try {
                // Starts the tab with no row selected, so modify and delete require an explicit
                // choice.
                ClearSelection(true);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAddRecipient_Click(object sender, System.EventArgs e) {
            try {
                fclsAddRecipients f = new fclsAddRecipients(this, protocolConfigCtrlr, station, ElementType.Recipient);
                f.ShowDialog();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnModifyRecipient_Click(object sender, System.EventArgs e) {
            try {
                // Exactly one row is required, so a multi-row selection is rejected as well as an
                // empty one.
                if (dgvRecipient.SelectedRows == null || dgvRecipient.SelectedRows.Count != 1) {
                    MessageBox.Show(Resource.pleaseselectonerecipientformodify, Resource.recipient, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Recipient recipient = (Recipient)dgvRecipient.SelectedRows[0].Tag;
                Hashtable hashtableOldValues = new Hashtable();
                foreach (Parameter p in recipient.Parameters.Values) {
                    //Note : Need to copy the existing parameter into some other object other wise changing the value of this parameter 
                    //       will change the old parameter also so that at the time of comparing new and old values will show no difference.
                    Parameter newP = new Parameter(p);
                    // Hashtable.Add throws on a repeated Key, and the catch below turns that into
                    // a message.
                    hashtableOldValues.Add(newP.Key, newP);
                }
                fclsAddRecipients f = new fclsAddRecipients(this, protocolConfigCtrlr, station, recipient);
                // On OK the dialog has already changed the recipient's parameters in place, so
                // only the selected row's cells are refreshed.
                if (f.ShowDialog() == DialogResult.OK) {
                    //DataGrid View Changes
                    foreach (Parameter p in recipient.Parameters.Values) {
                        if (dgvRecipient.Columns.Contains(p.Key)) {
                            dgvRecipient.Rows[dgvRecipient.SelectedRows[0].Index].Cells[p.Key].Value = p.CellValue;
                        }
                    }
                } else {
                    // Undo Changes
                    List<Parameter> mBsendList;
                    // Each current value is compared with its snapshot, and only changed ones are
                    // written back. A key that is missing from the snapshot yields null here and
                    // throws.
                    foreach (Parameter external in recipient.Parameters.Values) {
                        mBsendList = new List<Parameter>();
                        string valueAsString = ((Parameter)(hashtableOldValues[external.Key])).XmlInnerText;
                        if (external.XmlInnerText != valueAsString) {
                            recipient.ModifyParameter(external, valueAsString, out mBsendList, UpdateType.INSERT);
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnDelRecipient_Click(object sender, System.EventArgs e) {
            try {
                if (dgvRecipient.SelectedRows == null || dgvRecipient.SelectedRows.Count < 1) {
                    MessageBox.Show(Resource.pleaseselectoneormorerecipientfordelete, Resource.recipient, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgvRecipient.SelectedRows.Count + Resource.recipients + " ", Resource.recipient, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // Iterates from the last selected row down to the first, because each removal
                    // shrinks SelectedRows; with three rows selected, i runs 2, 1, 0.
                    for (int i = dgvRecipient.SelectedRows.Count - 1; i > -1; i--) {
                        // The controller deletion runs before the grid removal, so if it throws,
                        // this row and any not yet handled stay in the grid.
                        Recipient r = (Recipient)dgvRecipient.SelectedRows[i].Tag;
                        //DCM
                        protocolConfigCtrlr.DeleteElement(r.Elementkey);
                        //DataGrid
                        dgvRecipient.Rows.Remove(dgvRecipient.SelectedRows[i]);
                    }
                    // Drops any selection the grid moves to another row after the removals.
                    ClearSelection(true);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region " WINDOWS FORM DESIGNER "

        /// <summary>
        /// The grid is read-only, with no user-added or user-deleted rows and full-row selection,
        /// and the Load handler that clears the selection is wired here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsTabRecipient));
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnDelRecipient = new System.Windows.Forms.Button();
            this.btnAddRecipient = new System.Windows.Forms.Button();
            this.btnModifyRecipient = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.dgvRecipient = new System.Windows.Forms.DataGridView();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.panBtm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecipient)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelRecipient
            // 
            this.btnDelRecipient.AccessibleDescription = null;
            this.btnDelRecipient.AccessibleName = null;
            resources.ApplyResources(this.btnDelRecipient, "btnDelRecipient");
            this.btnDelRecipient.BackgroundImage = null;
            this.btnDelRecipient.Font = null;
            this.btnDelRecipient.Name = "btnDelRecipient";
            this.btnDelRecipient.UseVisualStyleBackColor = true;
            this.btnDelRecipient.Click += new System.EventHandler(this.btnDelRecipient_Click);
            // 
            // btnAddRecipient
            // 
            this.btnAddRecipient.AccessibleDescription = null;
            this.btnAddRecipient.AccessibleName = null;
            resources.ApplyResources(this.btnAddRecipient, "btnAddRecipient");
            this.btnAddRecipient.BackgroundImage = null;
            this.btnAddRecipient.Font = null;
            this.btnAddRecipient.Name = "btnAddRecipient";
            this.btnAddRecipient.UseVisualStyleBackColor = true;
            this.btnAddRecipient.Click += new System.EventHandler(this.btnAddRecipient_Click);
            // 
            // btnModifyRecipient
            // 
            this.btnModifyRecipient.AccessibleDescription = null;
            this.btnModifyRecipient.AccessibleName = null;
            resources.ApplyResources(this.btnModifyRecipient, "btnModifyRecipient");
            this.btnModifyRecipient.BackgroundImage = null;
            this.btnModifyRecipient.Font = null;
            this.btnModifyRecipient.Name = "btnModifyRecipient";
            this.btnModifyRecipient.UseVisualStyleBackColor = true;
            this.btnModifyRecipient.Click += new System.EventHandler(this.btnModifyRecipient_Click);
            // 
            // panBtm
            // 
            this.panBtm.AccessibleDescription = null;
            this.panBtm.AccessibleName = null;
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.BackgroundImage = null;
            this.panBtm.Controls.Add(this.btnDelRecipient);
            this.panBtm.Controls.Add(this.btnAddRecipient);
            this.panBtm.Controls.Add(this.btnModifyRecipient);
            this.panBtm.Font = null;
            this.panBtm.Name = "panBtm";
            // 
            // dgvRecipient
            // 
            this.dgvRecipient.AccessibleDescription = null;
            this.dgvRecipient.AccessibleName = null;
            this.dgvRecipient.AllowUserToAddRows = false;
            this.dgvRecipient.AllowUserToDeleteRows = false;
            this.dgvRecipient.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvRecipient, "dgvRecipient");
            this.dgvRecipient.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRecipient.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRecipient.BackgroundImage = null;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRecipient.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvRecipient.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.Color.Lime;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRecipient.DefaultCellStyle = cellStyle;
            this.dgvRecipient.EnableHeadersVisualStyles = false;
            this.dgvRecipient.Font = null;
            this.dgvRecipient.Name = "dgvRecipient";
            this.dgvRecipient.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRecipient.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvRecipient.RowHeadersVisible = false;
            this.dgvRecipient.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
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
            // fclsTabRecipient
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvRecipient);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "fclsTabRecipient";
            this.Load += new System.EventHandler(this.fclsTabRecipient_Load);
            this.panBtm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecipient)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
