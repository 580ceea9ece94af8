/*
 * The grid edits copies of the first element's parameters, kept in template, while original keeps
 * their starting XML text. A parameter counts as changed here when its copy's text differs from
 * that starting text. ApplyChanges compares each checked, changed copy with every element and
 * sends each difference through ModifyParameter before saving. Because the constructor blocks in
 * ShowDialog, a caller reads DialogResult only after the user has closed the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Changes parameters of several rows (or tasks) at once. The grid shows the parameters of the
    /// first element with a check box each; on OK every checked parameter whose value was changed
    /// here is set on each element, which is then saved. The dialog is shown by the constructor,
    /// and its DialogResult tells whether the changes were applied.
    /// </summary>
    public class fclsModifyRows : Form
    {
        protected ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// Every element is modified and saved as one group; the grid is built from the first
        /// element alone.
        /// </summary>
        private List<GenericObject> elements = new List<GenericObject>();
        /// <summary>
        /// Copies of the first element's parameters keyed by parameter key, so edits in the grid do
        /// not touch any element before OK.
        /// </summary>
        private Hashtable template = new Hashtable();
        /// <summary>
        /// The first element's starting XML text per key, used to tell which parameters were
        /// changed here.
        /// </summary>
        private Hashtable original = new Hashtable();
        /// <summary>
        /// 0, 1 or 2 as given by the public constructor, or -1 from the protected one, which turns
        /// off the logic-column filter.
        /// </summary>
        private int type;

        private DataGridView dgvParameters;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Set while the code itself writes cells, so CellValueChanged does not treat those writes
        /// as user edits.
        /// </summary>
        private bool isFilling;

        /// <param name="type">1 - logic profile rows, 0 - profile rows, 2 - mapped rows</param>
        public fclsModifyRows(ProtocolConfigCtrlr protocolConfigCtrlr, List<Row> rowList, int type)
        {
            foreach (Row row in rowList)
                elements.Add(row);
            Init(protocolConfigCtrlr, type);
        }

        /// <summary>
        /// Lets derived dialogs pass elements other than rows; since SaveElement casts to Row, such
        /// a class has to override it.
        /// </summary>
        protected fclsModifyRows(ProtocolConfigCtrlr protocolConfigCtrlr, List<GenericObject> elementList)
        {
            elements.AddRange(elementList);
            Init(protocolConfigCtrlr, -1);
        }

        private void Init(ProtocolConfigCtrlr protocolConfigCtrlr, int type)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.type = type;
            InitializeComponent();
            // With no elements the dialog is never shown, so the caller gets the default
            // DialogResult.
            if (elements.Count == 0)
                return;

            // Logic columns are changed only together with other logic columns.
            Dictionary<string, string> logicColumns = null;
            if (type == 0 || type == 1)
                logicColumns = Constants.getLogicProfileColumnNames();
            foreach (Parameter param in elements[0].Parameters.Values)
            {
                // Parameters without a grid position and heading entries are not offered for
                // change.
                if (param.RowColIndex < 0 || param.IsHeading)
                    continue;
                // A logic column is kept only for type 1, and a non-logic column only for type 0;
                // types 2 and -1 keep every column.
                if (logicColumns != null && logicColumns.ContainsKey(param.Key) != (type == 1))
                    continue;
                // The Parameter copy constructor gives the grid its own object, which edits change
                // instead of the element's parameter.
                template.Add(param.Key, new Parameter(param));
                original.Add(param.Key, param.XmlInnerText);
            }
            isFilling = true;
            dgvParamFns.DisplayParametersForMultipleRows(dgvParameters, template);
            isFilling = false;
            // Blocks until the dialog closes, so everything after this constructor runs with the
            // changes already applied or cancelled.
            ShowDialog();
        }

        /// <summary>
        /// Sets every checked, changed parameter on each element and saves it.
        /// </summary>
        public void ApplyChanges()
        {
            // A mapped row's entry is found under the offset it was saved with.
            foreach (GenericObject element in elements)
            {
                // The offset is recorded before any parameter changes, so the save still finds the
                // mapped row under its old offset after OFFSET itself is changed.
                if (type == 2 && element.Parameters.Contains("OFFSET"))
                    ((Row)element).prevOffset = Convert.ToInt32(((Parameter)element.Parameters["OFFSET"]).XmlInnerText);
            }
            foreach (DataGridViewRow gridRow in dgvParameters.Rows)
            {
                Parameter param = gridRow.Tag as Parameter;
                if (param == null || param.IsHeading)
                    continue;
                // Only parameters whose check box is ticked are applied.
                if (!Convert.ToBoolean(gridRow.Cells[dgvParamFns.colParamCheck].Value))
                    continue;
                // A value equal to the first element's starting value counts as unchanged and is
                // skipped, even where other elements hold a different value.
                if (param.XmlInnerText == (string)original[param.Key])
                    continue;
                foreach (GenericObject element in elements)
                {
                    Parameter elementParam = (Parameter)element.Parameters[param.Key];
                    // Elements that lack the parameter or already hold the value are skipped.
                    if (elementParam == null || elementParam.XmlInnerText == param.XmlInnerText)
                        continue;
                    List<Parameter> changed;
                    element.ModifyParameter(elementParam, param.XmlInnerText, out changed, UpdateType.MODIFY);
                }
            }
            // Every element is saved, including those that had nothing changed.
            foreach (GenericObject element in elements)
                SaveElement(element);
        }

        protected virtual void SaveElement(GenericObject element)
        {
            Row row = (Row)element;
            // Mapped rows are saved with the key of the row they map from; the other types are
            // saved as profile rows.
            if (type == 2)
                protocolConfigCtrlr.SaveMappedRow(row.Parent.Elementkey, row, row.MapFrom.Elementkey, true);
            else
                protocolConfigCtrlr.SaveProfileRow(row.Parent.Elementkey, row, true);
        }

        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only user edits in the value column are handled, not check-box toggles or the code's
            // own writes.
            if (isFilling || e.RowIndex < 0 || dgvParameters.Columns[e.ColumnIndex].Name != dgvParamFns.colParamValue)
                return;
            Parameter param = (Parameter)dgvParameters.Rows[e.RowIndex].Tag;
            string newXmlValue = param.GetXmlValue(Convert.ToString(dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            // An invalid value leaves the copy unchanged, and the cell is then reset to the last
            // valid display value.
            if (dgvParamFns.ValidateParam(string.Empty, param, newXmlValue))
            {
                param.XmlInnerText = newXmlValue;
                param.CellValue = param.GetDisplayValue(newXmlValue);
            }
            // Writing the cell raises CellValueChanged again, and isFilling makes that event
            // return at once.
            isFilling = true;
            dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
            isFilling = false;
        }

        private void dgvParameters_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Check boxes and combo cells are committed at once so their change fires
            // CellValueChanged immediately; text cells commit when editing ends.
            if (dgvParameters.IsCurrentCellDirty && !(dgvParameters.CurrentCell is DataGridViewTextBoxCell))
                dgvParameters.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits a text cell still being edited, so its value is in the template
                // before changes are applied.
                dgvParameters.EndEdit();
                ApplyChanges();
                // Setting DialogResult closes the modal dialog; after an exception the dialog
                // stays open, and elements changed or saved before the failure keep those changes.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the dialog in code; the DataError handler cancels grid data errors so they do not
        /// raise the grid's default error dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvParameters = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Panel pnlBtm = new Panel();

            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.Dock = DockStyle.Fill;
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.RowHeadersVisible = false;
            this.dgvParameters.ColumnHeadersVisible = false;
            this.dgvParameters.BackgroundColor = SystemColors.Control;
            this.dgvParameters.CellValueChanged += new DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            this.dgvParameters.CurrentCellDirtyStateChanged += new EventHandler(this.dgvParameters_CurrentCellDirtyStateChanged);
            this.dgvParameters.DataError += delegate (object s, DataGridViewDataErrorEventArgs e) { e.Cancel = true; };

            this.btnOK.Text = Resource.save;
            this.btnOK.Location = new Point(330, 8);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = Resource.cancel;
            this.btnCancel.Location = new Point(415, 8);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            pnlBtm.Dock = DockStyle.Bottom;
            pnlBtm.Height = 41;
            pnlBtm.Controls.Add(this.btnOK);
            pnlBtm.Controls.Add(this.btnCancel);

            this.Controls.Add(this.dgvParameters);
            this.Controls.Add(pnlBtm);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(500, 420);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resource.modify;
            this.Name = "fclsModifyRows";
        }
    }
}
