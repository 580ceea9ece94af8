/*
 * A dialog that edits the XML attribute name and value pairs of one Parameter in a two-column
 * grid. The constructor builds currentParam from the passed parameter and fills the grid from its
 * XmlAttributes. The Add, Del, Up and Down buttons change the grid rows. Save runs
 * validateTypeAttrib, rebuilds currentParam.XmlAttributes from the grid and hands the result back
 * through apiConfig.currentParam. Cancel and FormClosing hand back actualParam instead, so the
 * owner's currentParam is set on every way out of the dialog.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.UserInterface.APIConfiguration
{
    public class fclsXmlAttribs : KryptonForm
    {
        /// <summary>
        /// Owning configuration form; its currentParam field receives the dialog's result, and
        /// getdefaultParamVals supplies the other parameters used in the duplicate "Type" check.
        /// </summary>
        fclsAPIConfig apiConfig;
        /// <summary>
        /// Set by validateTypeAttrib to a grid row whose name cell is "Type", or left null when
        /// there is none.
        /// </summary>
        DataGridViewRow typeRow = null;
        /// <summary>
        /// The Parameter object passed in; it is returned on Cancel or close, and is replaced by
        /// the edited copy on Save.
        /// </summary>
        Parameter actualParam = null;
        /// <summary>
        /// Working copy built from the passed parameter; the grid is loaded from it, and Save
        /// rebuilds its XmlAttributes.
        /// </summary>
        Parameter currentParam = null;
        /// <summary>
        /// Decides which rules apply: Channel, MasterStation and SlaveStation get the "Type"
        /// checks, and every type except ProfileRow gets a read-only "Type" name cell.
        /// </summary>
        ObjectType objtype = ObjectType.Channel;
        private System.ComponentModel.IContainer components = null;

        public fclsXmlAttribs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initView runs before disableControls, so a disabled dialog still shows the attributes
        /// but leaves every button and the grid inactive.
        /// </summary>
        public fclsXmlAttribs(Parameter param, fclsAPIConfig api, ObjectType type, bool isEnabled)
        {
            InitializeComponent();
            apiConfig = api;
            actualParam = param;
            objtype = type;
            currentParam = new Parameter(param);
            Text = "XML Attributes : " + param.HeaderText;
            initView();
            disableControls(isEnabled);
        }
        private void initView()
        {
            // With no attributes the grid keeps its designer state, which has no rows because
            // AllowUserToAddRows is false.
            if (currentParam.XmlAttributes.Count > 0)
            {
                dgvCmbBox.Rows.Clear();

                foreach (KeyValuePair<string, string> setting in currentParam.XmlAttributes)
                {
                    int curIndex = dgvCmbBox.Rows.Add();
                    dgvCmbBox.Rows[curIndex].Cells[0].Value = setting.Key;
                    // Locks only the name cell, so the key "Type" cannot be renamed while its
                    // value stays editable.
                    if ((setting.Key == "Type") && (objtype != ObjectType.ProfileRow))
                        dgvCmbBox.Rows[curIndex].Cells[0].ReadOnly = true;
                    dgvCmbBox.Rows[curIndex].Cells[1].Value = setting.Value;
                }
            }
        }
        private void disableControls(bool isEnabled)
        {
            if (!isEnabled)
            {
                btnSave.Enabled = false;
                btnCancel.Enabled = false;
                dgvCmbBox.Enabled = false;
                btnAdd.Enabled = false;
                btnDel.Enabled = false;
                btnUP.Enabled = false;
                btnDown.Enabled = false;
            }
        }
        #region Private method
        /// <summary>
        /// Shows a warning and returns false at the first rule that fails, otherwise returns true.
        /// With isDelete true, only the selected rows are checked, and only to block deleting
        /// "Type" for channel and station types. With isDelete false, all rows are checked. For
        /// example, a Channel grid with the row ("Type", "") fails on the empty value. Rows
        /// ("Type", "X") fail when another default Channel parameter already has the Key "X".
        /// </summary>
        private bool validateTypeAttrib(bool isDelete)
        {
            if (objtype == ObjectType.Channel || objtype == ObjectType.MasterStation || objtype == ObjectType.SlaveStation)
            {
                if (!isDelete)
                {
                    object lastValue = null;
                    typeRow = null;
                    // Walks every row, so when several rows are named "Type", typeRow ends up as
                    // the last one.
                    foreach (DataGridViewRow SelectedRow in dgvCmbBox.Rows)
                    {
                        lastValue = SelectedRow.Cells[0].Value;
                        if (lastValue != null && lastValue.ToString() == "Type")
                            typeRow = SelectedRow;
                        if (lastValue != null && !string.IsNullOrEmpty(SelectedRow.Cells[0].Value.ToString()) && SelectedRow.Cells[0].Value.ToString() == "Type" && string.IsNullOrEmpty(Convert.ToString(SelectedRow.Cells[1].Value)))
                        {
                            MessageBox.Show(Resource.thetypeattributevaluecannotbeemptypleaseenteravalidtext, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }

                    // typeRow is now the "Type" row, if the grid has one. Its value
                    // is compared against every other default parameter's Key, so it has to differ
                    // from each of them.
                    if (typeRow != null && typeRow.Cells[1].Value != null)
                    {
                        foreach (Parameter par in apiConfig.getdefaultParamVals()[objtype])
                        {
                            // ReferenceEquals skips the parameter being edited, so keeping its own
                            // Key is not counted as a clash.
                            if (!ReferenceEquals(par, actualParam) && par.Key == typeRow.Cells[1].Value.ToString())
                            {
                                MessageBox.Show(Resource.aparameterwithsametagnamealreadyexistspleasemodifythetypeattributevalue, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                    }
                }

                // Uses only the selected rows, so for a delete the check applies to the row about
                // to be removed.
                foreach (DataGridViewRow SelectedRow in dgvCmbBox.SelectedRows)
                {
                    if (SelectedRow.Cells[0].Value != null && SelectedRow.Cells[0].Value.ToString() == "Type")
                    {
                        typeRow = SelectedRow;
                    }
                    if (isDelete)
                    {
                        if (SelectedRow.Cells[0].Value != null && !string.IsNullOrEmpty(SelectedRow.Cells[0].Value.ToString()) && SelectedRow.Cells[0].Value.ToString() == "Type")
                        {
                            MessageBox.Show(Resource.thetypeattributeinchannelandnodescannotbedeleted, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                    else
                    {
                        if (SelectedRow.Cells[0].Value != null && !string.IsNullOrEmpty(SelectedRow.Cells[0].Value.ToString()) && SelectedRow.Cells[0].Value.ToString() == "Type"
                            && string.IsNullOrEmpty(Convert.ToString(SelectedRow.Cells[1].Value)))
                        {
                            MessageBox.Show(Resource.thetypeattributevaluecannotbeemptypleaseenteravalidtext, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }

            // Name rules hold for every object type on Save. A row whose name cell was never
            // filled (null) fails, as does a name that GeneralValidation treats as a number or not
            // as a logic name.
            if (!isDelete)
            {
                foreach (DataGridViewRow selectedRow in dgvCmbBox.Rows)
                {
                    object value0 = selectedRow.Cells[0].Value;
                    if (value0 == null)
                    {
                        MessageBox.Show("Please enter the Attribute Name.", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (value0 != null && GeneralValidation.IsNumber(value0.ToString()))
                    {
                        MessageBox.Show("Please enter a string value for Attribute Name.", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (value0 != null && !GeneralValidation.IsLogicName(value0.ToString()))
                    {
                        MessageBox.Show("' " + value0.ToString() + " ' is not a valid name. Please enter a valid Attribute Name.", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region Events

        /// <summary>
        /// The new row has null cells, so unless its name is filled in, validateTypeAttrib rejects
        /// the next Save.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            dgvCmbBox.Rows.Add();
        }

        /// <summary>
        /// Only SelectedRows[0] is removed, and only after validateTypeAttrib(true) allows it.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvCmbBox.SelectedRows.Count > 0)
            {
                if (!validateTypeAttrib(true))
                    return;
                dgvCmbBox.Rows.RemoveAt(dgvCmbBox.SelectedRows[0].Index);
                dgvCmbBox.ClearSelection();
            }
            else
            {
                MessageBox.Show(Resource.pleaseselectacellorrowtodelete, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the selected row up by swapping cell values column by column with the row above,
        /// rather than moving the row object. For example, with row 2 selected, its values change
        /// places with row 1's, and then row 1 is selected. The top row gets the reorder error.
        /// </summary>
        private void btnUP_Click(object sender, EventArgs e)
        {
            if (dgvCmbBox.SelectedRows.Count != 0)
            {
                if (dgvCmbBox.SelectedRows[0].Index != 0)
                {
                    for (int i = 0; i < dgvCmbBox.Columns.Count; i++)
                    {
                        Object changeValue = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index - 1].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index - 1].Value = changeValue;
                    }
                    // Swapping values leaves the selection where it was, so this still reads the
                    // old index before the selection moves to the row above.
                    int gotoRow = dgvCmbBox.SelectedRows[0].Index;
                    dgvCmbBox.ClearSelection();
                    dgvCmbBox.Rows[gotoRow - 1].Selected = true;
                }
                else
                {
                    MessageBox.Show(Resource.pleaseselectacellorrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(Resource.pleaseselectrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of btnUP_Click: it swaps values with the row below and moves the selection down
        /// one. The last row gets the reorder error.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvCmbBox.SelectedRows.Count != 0)
            {
                if (!(dgvCmbBox.SelectedRows[0].Index == dgvCmbBox.Rows.Count - 1))
                {
                    for (int i = 0; i < dgvCmbBox.Columns.Count; i++)
                    {
                        Object changeValue = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index + 1].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index + 1].Value = changeValue;
                    }
                    int gotoRow = dgvCmbBox.SelectedRows[0].Index;
                    dgvCmbBox.ClearSelection();
                    dgvCmbBox.Rows[gotoRow + 1].Selected = true;
                }
                else
                {
                    MessageBox.Show(Resource.pleaseselectacellorrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(Resource.pleaseselectrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validation runs before the dictionary is cleared, so a rejected grid leaves currentParam
        /// untouched. Rows whose name or value is empty are dropped without a warning. A repeated
        /// name shows a warning and returns before Close, so the form stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!validateTypeAttrib(false))
                return;

            currentParam.XmlAttributes.Clear();
            foreach (DataGridViewRow CurrentRow in dgvCmbBox.Rows)
            {
                if (CurrentRow.Cells[0].Value != null && CurrentRow.Cells[1].Value != null && !string.IsNullOrEmpty(CurrentRow.Cells[0].Value.ToString()) && !string.IsNullOrEmpty(CurrentRow.Cells[1].Value.ToString()))
                {
                    if (!currentParam.XmlAttributes.ContainsKey(CurrentRow.Cells[0].Value.ToString()))
                        currentParam.XmlAttributes.Add(CurrentRow.Cells[0].Value.ToString(), CurrentRow.Cells[1].Value.ToString());
                    else
                    {
                        MessageBox.Show(Resource.multipleattributescannothavesamexmlattributename, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            // Assigning currentParam to actualParam here means the FormClosing handler, which
            // fires during Close, also passes the edited copy back.
            actualParam = currentParam;
            // The owner reads its result from this field once the dialog has closed.
            apiConfig.currentParam = currentParam;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Hands back the unedited parameter.
            apiConfig.currentParam = actualParam;
            Close();
        }

        /// <summary>
        /// Runs on every close, including the title-bar close button, so apiConfig.currentParam
        /// always ends up as actualParam. That is the original parameter unless Save replaced it
        /// first.
        /// </summary>
        private void fclsXmlAttribs_FormClosing(object sender, FormClosingEventArgs e)
        {
            apiConfig.currentParam = actualParam;
        } 
        #endregion

        #region "Designer code"
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid has two text columns, name at index 0 and value at index 1.
        /// User-added rows are off, so rows come only from initView and btnAdd. EditOnEnter starts
        /// editing as soon as a cell is entered.
        /// </summary>
        private void InitializeComponent()
        {
            this.baseSplitCntr = new System.Windows.Forms.SplitContainer();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnDel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnUP = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnDown = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvCmbBox = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colXml = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.baseSplitCntr.Panel1.SuspendLayout();
            this.baseSplitCntr.Panel2.SuspendLayout();
            this.baseSplitCntr.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmbBox)).BeginInit();
            this.SuspendLayout();
            // 
            // baseSplitCntr
            // 
            this.baseSplitCntr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.baseSplitCntr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baseSplitCntr.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.baseSplitCntr.IsSplitterFixed = true;
            this.baseSplitCntr.Location = new System.Drawing.Point(0, 0);
            this.baseSplitCntr.Name = "baseSplitCntr";
            this.baseSplitCntr.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // baseSplitCntr.Panel1
            // 
            this.baseSplitCntr.Panel1.Controls.Add(this.groupBox4);
            this.baseSplitCntr.Panel1.Controls.Add(this.groupBox1);
            // 
            // baseSplitCntr.Panel2
            // 
            this.baseSplitCntr.Panel2.Controls.Add(this.btnCancel);
            this.baseSplitCntr.Panel2.Controls.Add(this.btnSave);
            this.baseSplitCntr.Size = new System.Drawing.Size(357, 205);
            this.baseSplitCntr.SplitterDistance = 159;
            this.baseSplitCntr.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox4.Controls.Add(this.btnDel);
            this.groupBox4.Controls.Add(this.btnAdd);
            this.groupBox4.Controls.Add(this.btnUP);
            this.groupBox4.Controls.Add(this.btnDown);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(267, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(73, 157);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(6, 48);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(63, 30);
            this.btnDel.TabIndex = 5;
            this.btnDel.Values.Text = "Del(-)";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(6, 16);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(63, 30);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Values.Text = "Add(+)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUP
            // 
            this.btnUP.Location = new System.Drawing.Point(6, 81);
            this.btnUP.Name = "btnUP";
            this.btnUP.Size = new System.Drawing.Size(63, 30);
            this.btnUP.TabIndex = 3;
            this.btnUP.Values.Text = "Up(↑)";
            this.btnUP.Click += new System.EventHandler(this.btnUP_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(6, 114);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(63, 30);
            this.btnDown.TabIndex = 2;
            this.btnDown.Values.Text = "Down(↓)";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvCmbBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(267, 157);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "XML Attributes";
            // 
            // dgvCmbBox
            // 
            this.dgvCmbBox.AllowUserToAddRows = false;
            this.dgvCmbBox.AllowUserToDeleteRows = false;
            this.dgvCmbBox.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCmbBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCmbBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDisplay,
            this.colXml});
            this.dgvCmbBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCmbBox.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCmbBox.Location = new System.Drawing.Point(3, 16);
            this.dgvCmbBox.Name = "dgvCmbBox";
            this.dgvCmbBox.Size = new System.Drawing.Size(261, 138);
            this.dgvCmbBox.TabIndex = 1;
            // 
            // colDisplay
            // 
            this.colDisplay.HeaderText = "Attribute Name";
            this.colDisplay.Name = "colDisplay";
            // 
            // colXml
            // 
            this.colXml.HeaderText = "Attribute Value";
            this.colXml.Name = "colXml";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(267, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(175, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // fclsXmlAttribs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 205);
            this.Controls.Add(this.baseSplitCntr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsXmlAttribs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "XML Attributes";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsXmlAttribs_FormClosing);
            this.baseSplitCntr.Panel1.ResumeLayout(false);
            this.baseSplitCntr.Panel2.ResumeLayout(false);
            this.baseSplitCntr.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmbBox)).EndInit();
            this.ResumeLayout(false);

        }

        private SplitContainer baseSplitCntr;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Code reaches cells by position: Cells[0] is the attribute name and Cells[1] is its
        /// value.
        /// </summary>
        private KryptonDataGridView dgvCmbBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private KryptonButton btnDel;
        private KryptonButton btnAdd;
        private KryptonButton btnUP;
        private KryptonButton btnDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colXml;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        #endregion
    }
}
