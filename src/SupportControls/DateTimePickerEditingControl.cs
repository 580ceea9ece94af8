/*
 * Lets a DataGridView edit a time cell through a DateTimePicker. The grid sets the value from a
 * DateTime or from text, and the picker shows and returns it in its CustomFormat. Each change of
 * the picker's value marks the current cell dirty. The grid attaches itself through
 * EditingControlDataGridView and reads and clears EditingControlValueChanged.
 */
using System;
using System.Windows.Forms;

namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The date and time picker that DataGridViewTimeCell shows while its value is edited.
    /// </summary>
    public class DateTimePickerEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool valueChanged;

        public DateTimePickerEditingControl()
        {
            // With a Custom format the picker displays CustomFormat, which the formatted value
            // below also uses, so the shown text and the returned text agree.
            this.Format = DateTimePickerFormat.Custom;
        }

        public object EditingControlFormattedValue
        {
            // If CustomFormat is null, DateTime.ToString falls back to the general "G" pattern,
            // which gives the date plus the time with seconds.
            get { return this.Value.ToString(this.CustomFormat); }
            set
            {
                // A DateTime is taken as is, and anything else is turned into text and parsed with
                // the current culture. An empty or unreadable string makes DateTime.Parse throw
                // FormatException, and a date outside MinDate to MaxDate makes the Value setter
                // throw.
                if (value is DateTime)
                    this.Value = (DateTime)value;
                else
                    this.Value = DateTime.Parse(Convert.ToString(value));
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // Only the drop-down calendar takes the cell colours; the picker's own text area keeps
            // its usual colours.
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Up and Down stay with the picker so it can step the selected date or time part.
            // Without them in this list, the grid would move to another row instead.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // The picker needs no preparation.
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

        protected override void OnValueChanged(EventArgs eventargs)
        {
            valueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
