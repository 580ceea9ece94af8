using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;


namespace EasyConnect.Configuration.ProtocolConfiguration
{
    public class fclsSpecialFunctionPanel : Form
    {
        private EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.ProtocolConfigCtrlr protocolConfigCtrlr;
        public EasyConnect.Configuration.DeviceMgmt.DeviceController devCntrlr;
        private static fclsSpecialFunctionPanel instance;

        private System.Windows.Forms.Panel pnlBtm;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnModifySpFn;
        private System.Windows.Forms.Button btnDeleteSpFn;
        private System.Windows.Forms.Button btnAddSpFn;
        private System.Windows.Forms.DataGridView dgvSpecialFunctions;
        private System.ComponentModel.IContainer components = null;

        public fclsSpecialFunctionPanel()
        {
            InitializeComponent();
        }

        public static fclsSpecialFunctionPanel Instance(DeviceController devCntr)
        {
            if (instance == null)
            {
                instance = new fclsSpecialFunctionPanel();
            }
            instance.devCntrlr = devCntr;
            instance.DisplaySpecialFunctions();
            instance.protocolConfigCtrlr = devCntr.getProtocolConfigCtrlr();
            return instance;
        }

        private void DisplaySpecialFunctions()
        {
            dgvSpecialFunctions.Rows.Clear();
            dgvSpecialFunctions.Columns.Clear();
            if (dgvSpecialFunctions.Columns.Count == 0)
            {
                dgvSpecialFunctions.Columns.Add("FUNC_ID", "Function");
                dgvSpecialFunctions.Columns.Add("OFFSETNUM", "Attach To Point");
                dgvSpecialFunctions.Columns.Add("TRIGON", "Trigger On");
            }
            foreach (SpecialFunction sp in devCntrlr.addedSpFunctions.Values)
            {
                if (sp.ElementType == GlobalData.ElementType.SFunctions && sp != null)
                {
                    AddSFRow(sp);
                }
            }
            if (!ApplicationData.isConfEditable)
            {
                this.btnAddSpFn.Visible = false;
                this.btnDeleteSpFn.Visible = false;
                this.btnModifySpFn.Visible = false;
            }
        }



        public void AddSFRow(SpecialFunction specialFn)
        {
            if (dgvSpecialFunctions.Columns.Count == 0)
            {
                //for each node create a colmn
                for (int index = 0; index < specialFn.Parameters.Count; index++)
                {
                    foreach (object param in specialFn.Parameters.Values)
                    {
                        Parameter parameter = (Parameter)param;
                        if (parameter.RowColIndex == index)
                        {
                            dgvSpecialFunctions.Columns.Add(parameter.Key, parameter.HeaderText);
                        }
                    }
                }
            }

            int row;
            row = dgvSpecialFunctions.Rows.Add();
            dgvSpecialFunctions.Rows[row].Tag = specialFn;
            //for each parameter add cell 
            foreach (object param in specialFn.Parameters.Values)
            {
                Parameter parameter = (Parameter)param;
                if (dgvSpecialFunctions.Columns.Contains(parameter.Key))
                {
                    dgvSpecialFunctions.Rows[row].Cells[parameter.Key].Value = parameter.CellValue;
                }
            }
            dgvSpecialFunctions.Rows[row].Selected = false;
        }

        private void ClearSelection(bool clearObjects)
        {
            if (clearObjects && dgvSpecialFunctions.SelectedRows != null)
            {
                foreach (DataGridViewRow row in dgvSpecialFunctions.SelectedRows)
                    row.Selected = false;
            }
        }

        private void btnAddSpFn_Click(object sender, EventArgs e)
        {
            try
            {
                if (devCntrlr.getNoOfRowsConfigured() > 0)
                {
                    Row currRow = null;
                    fclsSpecialFunctionRow specialFunctionRow = new fclsSpecialFunctionRow(this, protocolConfigCtrlr, currRow);
                    specialFunctionRow.ShowDialog();
                }
                else
                {
                    MessageBox.Show(Resource.pleaseconfigureatleastonepointtoconfigurespecialfunctions, Resource.specialfunction, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnModifySpFn_Click(object sender, EventArgs e)
        {
            try {
                if (dgvSpecialFunctions.SelectedRows == null || dgvSpecialFunctions.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectanyonespecialfunctiontomodify, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (dgvSpecialFunctions.SelectedRows != null && dgvSpecialFunctions.SelectedRows.Count == 1)
                {
                        SpecialFunction sp = (SpecialFunction)dgvSpecialFunctions.SelectedRows[0].Tag;
                        Hashtable oldParamsTable = new Hashtable();
                        foreach (object param in sp.Parameters.Values)
                        {
                            Parameter parameter = (Parameter)param;
                            Parameter oldParameter = new Parameter(parameter);
                            oldParamsTable.Add(oldParameter.Key, oldParameter);
                        }

                        Row currRow = (Row)sp.Parent;
                        fclsSpecialFunctionRow specialFunctionRow = new fclsSpecialFunctionRow(this, protocolConfigCtrlr, sp);
                        if (specialFunctionRow.ShowDialog() == DialogResult.OK)
                        {
                            string offstNo = ((Parameter)sp.Parameters["OFFSETNUM"]).CellValue;
                            if (!devCntrlr.addedSpFunctions.ContainsKey(offstNo))
                            {
                                devCntrlr.addedSpFunctions.Add(offstNo, sp);
                            }
                            foreach (object param in sp.Parameters.Values)
                            {
                                Parameter parameter = (Parameter)param;
                                if (dgvSpecialFunctions.Columns.Contains(parameter.Key))
                                {
                                    dgvSpecialFunctions.Rows[dgvSpecialFunctions.SelectedRows[0].Index].Cells[parameter.Key].Value = parameter.CellValue;
                                }
                            }
                        }
                        else
                        {
                            foreach (object param in sp.Parameters.Values)
                            {
                                Parameter parameter = (Parameter)param;
                                List<Parameter> paramCol = new List<Parameter>();
                                string oldCellValue = ((Parameter)oldParamsTable[parameter.Key]).XmlInnerText;
                                if (parameter.XmlInnerText != oldCellValue)
                                {
                                    sp.ModifyParameter(parameter, oldCellValue, out paramCol, GlobalData.UpdateType.INSERT);
                                }
                            }
                        }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnDeleteSpFn_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvSpecialFunctions.SelectedRows == null || dgvSpecialFunctions.SelectedRows.Count < 1)
                {
                        MessageBox.Show(Resource.pleaseselectoneormorespecialfunctionstodelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgvSpecialFunctions.SelectedRows.Count + " " + Resource.specialfunctions,
                    "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    int i = 1;
                    int total = dgvSpecialFunctions.SelectedRows.Count;
                    for (int row = dgvSpecialFunctions.SelectedRows.Count - 1; row > -1; row--)
                    {
                        SpecialFunction sp = (SpecialFunction)dgvSpecialFunctions.SelectedRows[row].Tag;
                        fclsPrgBar.UpdateProgress(Resource.deletingspecialfunctions, (i * 100) / total);
                        i++;
                        if (devCntrlr.addedSpFunctions.ContainsValue(sp))
                            devCntrlr.addedSpFunctions.Remove(((Parameter)sp.Parameters["OFFSETNUM"]).CellValue);
                        protocolConfigCtrlr.DeleteElement(sp.Elementkey);
                        dgvSpecialFunctions.Rows.Remove(dgvSpecialFunctions.SelectedRows[row]);
                    }
                    ClearSelection(true);
                    fclsPrgBar.CloseProgressBarForm();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsSpecialFunctionPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBtm = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnDeleteSpFn = new System.Windows.Forms.Button();
            this.btnAddSpFn = new System.Windows.Forms.Button();
            this.btnModifySpFn = new System.Windows.Forms.Button();
            this.dgvSpecialFunctions = new System.Windows.Forms.DataGridView();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpecialFunctions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBtm
            // 
            this.pnlBtm.AccessibleDescription = null;
            this.pnlBtm.AccessibleName = null;
            resources.ApplyResources(this.pnlBtm, "pnlBtm");
            this.pnlBtm.BackgroundImage = null;
            this.pnlBtm.Font = null;
            this.pnlBtm.Name = "pnlBtm";
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AccessibleDescription = null;
            this.pnlButtons.AccessibleName = null;
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.BackgroundImage = null;
            this.pnlButtons.Controls.Add(this.btnDeleteSpFn);
            this.pnlButtons.Controls.Add(this.btnAddSpFn);
            this.pnlButtons.Controls.Add(this.btnModifySpFn);
            this.pnlButtons.Font = null;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnDeleteSpFn
            // 
            this.btnDeleteSpFn.AccessibleDescription = null;
            this.btnDeleteSpFn.AccessibleName = null;
            resources.ApplyResources(this.btnDeleteSpFn, "btnDeleteSpFn");
            this.btnDeleteSpFn.BackgroundImage = null;
            this.btnDeleteSpFn.Font = null;
            this.btnDeleteSpFn.Name = "btnDeleteSpFn";
            this.btnDeleteSpFn.UseVisualStyleBackColor = true;
            this.btnDeleteSpFn.Click += new System.EventHandler(this.btnDeleteSpFn_Click);
            // 
            // btnAddSpFn
            // 
            this.btnAddSpFn.AccessibleDescription = null;
            this.btnAddSpFn.AccessibleName = null;
            resources.ApplyResources(this.btnAddSpFn, "btnAddSpFn");
            this.btnAddSpFn.BackgroundImage = null;
            this.btnAddSpFn.Font = null;
            this.btnAddSpFn.Name = "btnAddSpFn";
            this.btnAddSpFn.UseVisualStyleBackColor = true;
            this.btnAddSpFn.Click += new System.EventHandler(this.btnAddSpFn_Click);
            // 
            // btnModifySpFn
            // 
            this.btnModifySpFn.AccessibleDescription = null;
            this.btnModifySpFn.AccessibleName = null;
            resources.ApplyResources(this.btnModifySpFn, "btnModifySpFn");
            this.btnModifySpFn.BackgroundImage = null;
            this.btnModifySpFn.Font = null;
            this.btnModifySpFn.Name = "btnModifySpFn";
            this.btnModifySpFn.UseVisualStyleBackColor = true;
            this.btnModifySpFn.Click += new System.EventHandler(this.btnModifySpFn_Click);
            // 
            // dgvSpecialFunctions
            // 
            this.dgvSpecialFunctions.AccessibleDescription = null;
            this.dgvSpecialFunctions.AccessibleName = null;
            this.dgvSpecialFunctions.AllowUserToAddRows = false;
            this.dgvSpecialFunctions.AllowUserToDeleteRows = false;
            this.dgvSpecialFunctions.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvSpecialFunctions, "dgvSpecialFunctions");
            this.dgvSpecialFunctions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSpecialFunctions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSpecialFunctions.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSpecialFunctions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSpecialFunctions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSpecialFunctions.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSpecialFunctions.EnableHeadersVisualStyles = false;
            this.dgvSpecialFunctions.Font = null;
            this.dgvSpecialFunctions.Name = "dgvSpecialFunctions";
            this.dgvSpecialFunctions.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSpecialFunctions.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSpecialFunctions.RowHeadersVisible = false;
            this.dgvSpecialFunctions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // fclsSpecialFunctionPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvSpecialFunctions);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBtm);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "fclsSpecialFunctionPanel";
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpecialFunctions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
