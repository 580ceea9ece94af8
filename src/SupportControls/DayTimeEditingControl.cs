/*
 * Lets a DataGridView edit a day-and-time cell through the UCDayTimeCell drop-downs. The cell
 * value goes in and out as SelectedValue text, and a text change in any child control marks the
 * current cell dirty. The grid attaches itself through EditingControlDataGridView and reads and
 * clears EditingControlValueChanged.
 */
using System;
using System.Windows.Forms;

namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The day and time drop-downs that DGVDayTimeCell shows while its value is edited.
    /// </summary>
    public class DayTimeEditingControl : UCDayTimeCell, IDataGridViewEditingControl
    {
        private bool valueChanged;

        public DayTimeEditingControl()
        {
            // The base constructor has already run here, so only the children it created get
            // hooked. A control added later would not mark the cell dirty.
            foreach (Control dropDown in this.Controls)
                dropDown.TextChanged += delegate { OnValueChanged(); };
        }

        public object EditingControlFormattedValue
        {
            get { return this.SelectedValue; }
            // Convert.ToString turns a null cell value into an empty string before it reaches
            // SelectedValue.
            set { this.SelectedValue = Convert.ToString(value); }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Up and Down are not listed, so when the grid wants them they move between rows
            // instead of through a drop-down's items.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // selectAll is ignored here, and focus goes to the first child. The count check avoids
            // an out-of-range index when there are no children.
            if (this.Controls.Count > 0)
                this.Controls[0].Focus();
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        /// <summary>
        /// There is no base event to raise here, because this handler only serves the children's
        /// TextChanged events.
        /// </summary>
        private void OnValueChanged()
        {
            valueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
