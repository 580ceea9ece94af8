using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// The shape shared by the add and modify dialogs of a tab's elements (triggers, schedules,
    /// recipients, addresses, users, objects and so on): the element's parameters in a grid, each
    /// edit goes through the element's ModifyParameter, OK validates every editable value, saves
    /// the element under its parent through ProtocolConfigCtrlr.SaveElement and, for a new
    /// element, hands it to the owner tab.
    /// </summary>
    public class fclsElementDialog : Form
    {
        protected ProtocolConfigCtrlr protocolConfigCtrlr;
        protected GenericObject parentObj;
        protected GenericObject element;
        protected bool isModify;

        protected DataGridView dgvParameters;
        protected Panel pnlBtm;
        protected Button btnOK;
        protected Button btnCancel;
        private bool isFilling;
        private Action<GenericObject> handToOwner;

        public fclsElementDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A dialog for one element; a new element is handed on through handToOwner once saved.
        /// </summary>
        public fclsElementDialog(ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject parent, GenericObject element, bool isModify, Action<GenericObject> handToOwner)
        {
            InitializeComponent();
            this.handToOwner = handToOwner;
            SetElement(protocolConfigCtrlr, parent, element, isModify);
        }

        /// <summary>
        /// The element being added or modified.
        /// </summary>
        public GenericObject Element
        {
            get { return element; }
        }

        /// <summary>
        /// Shows the element's parameters. For a new element parent is where it will be saved;
        /// for a modified one it is the element's present parent.
        /// </summary>
        protected void SetElement(ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject parent, GenericObject element, bool isModify)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.parentObj = parent;
            this.element = element;
            this.isModify = isModify;
            if (element == null)
                throw new Exception(Resource.error);
            this.Text = (isModify ? Resource.modify : Resource.add) + " " + element.ElementType;
            DisplayParameters();
        }

        protected void DisplayParameters()
        {
            isFilling = true;
            try
            {
                dgvParamFns.DisplayParameters(dgvParameters, element.Parameters);
                dgvParameters.Columns[dgvParamFns.colParamName].HeaderText = string.Empty;
                dgvParameters.Columns[dgvParamFns.colParamValue].HeaderText = string.Empty;
                dgvParameters.Columns[dgvParamFns.colParamName].Width = 200;
                dgvParameters.Columns[dgvParamFns.colParamValue].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            finally
            {
                isFilling = false;
            }
        }

        /// <summary>
        /// Writes the edited value of one grid row into the element; a value that fails validation
        /// or that the element refuses is undone in the cell.
        /// </summary>
        private void ModifyParameter(int rowIndex)
        {
            DataGridViewRow gridRow = dgvParameters.Rows[rowIndex];
            Parameter param = gridRow.Tag as Parameter;
            if (param == null || param.IsHeading)
                return;
            DataGridViewCell cell = gridRow.Cells[dgvParamFns.colParamValue];
            string newXmlValue = param.GetXmlValue(Convert.ToString(cell.Value));
            if (newXmlValue == param.XmlInnerText)
                return;

            isFilling = true;
            try
            {
                List<Parameter> changedParamList;
                if (dgvParamFns.ValidateParam(KeyOf(element), param, newXmlValue) &&
                    element.ModifyParameter(param, newXmlValue, out changedParamList, UpdateType.MODIFY))
                {
                    cell.Value = param.CellValue;
                    dgvParamFns.ModifyDependencyParameters(dgvParameters, changedParamList);
                }
                else
                {
                    cell.Value = param.CellValue;
                }
            }
            catch (Exception ex)
            {
                cell.Value = param.CellValue;
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                isFilling = false;
            }
        }

        private static string KeyOf(GenericObject genObj)
        {
            return genObj.Elementkey ?? string.Empty;
        }

        /// <summary>
        /// Checks every editable value; the first failing one stops the save.
        /// </summary>
        protected virtual bool ValidateElement()
        {
            foreach (DataGridViewRow gridRow in dgvParameters.Rows)
            {
                Parameter param = gridRow.Tag as Parameter;
                if (param == null || param.IsHeading || !param.IsCellEnabled)
                    continue;
                if (!dgvParamFns.ValidateParam(KeyOf(element), param, param.XmlInnerText))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the element under its parent.
        /// </summary>
        protected virtual void SaveElement()
        {
            protocolConfigCtrlr.SaveElement(parentObj, element, isModify);
        }

        /// <summary>
        /// Hands a newly saved element to the tab that lists it.
        /// </summary>
        protected virtual void HandToOwner()
        {
            if (handToOwner != null)
                handToOwner(element);
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                dgvParameters.EndEdit();
                if (!ValidateElement())
                    return;
                SaveElement();
                if (!isModify)
                    HandToOwner();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isFilling || e.RowIndex < 0 || dgvParameters.Columns[e.ColumnIndex].Name != dgvParamFns.colParamValue)
                return;
            ModifyParameter(e.RowIndex);
        }

        private void dgvParameters_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A combo choice is applied at once, so that dependent parameters follow it.
            if (dgvParameters.IsCurrentCellDirty && dgvParameters.CurrentCell is DataGridViewComboBoxCell)
                dgvParameters.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgvParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A value the combo cannot show is left empty rather than raised.
            e.Cancel = true;
        }

        private void InitializeComponent()
        {
            this.dgvParameters = new DataGridView();
            this.pnlBtm = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.pnlBtm.SuspendLayout();
            this.SuspendLayout();

            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.Dock = DockStyle.Fill;
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.AllowUserToResizeRows = false;
            this.dgvParameters.RowHeadersVisible = false;
            this.dgvParameters.ColumnHeadersVisible = false;
            this.dgvParameters.BackgroundColor = SystemColors.Control;
            this.dgvParameters.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvParameters.CellValueChanged += new DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            this.dgvParameters.CurrentCellDirtyStateChanged += new EventHandler(this.dgvParameters_CurrentCellDirtyStateChanged);
            this.dgvParameters.DataError += new DataGridViewDataErrorEventHandler(this.dgvParameters_DataError);

            this.btnOK.Name = "btnOK";
            this.btnOK.Text = Resource.save;
            this.btnOK.Location = new Point(230, 8);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = Resource.cancel;
            this.btnCancel.Location = new Point(315, 8);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.pnlBtm.Name = "pnlBtm";
            this.pnlBtm.Dock = DockStyle.Bottom;
            this.pnlBtm.Height = 41;
            this.pnlBtm.Controls.Add(this.btnOK);
            this.pnlBtm.Controls.Add(this.btnCancel);

            this.Controls.Add(this.dgvParameters);
            this.Controls.Add(this.pnlBtm);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 320);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "fclsElementDialog";
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.pnlBtm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
