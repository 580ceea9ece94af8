/*
 * Wraps one text box of type TBox in a UserControl, so any box kind can serve as a DataGridView
 * cell editor. The control's Text is the box's text, and the grid reads and writes it through
 * EditingControlFormattedValue. Each change in the box is forwarded as the control's own
 * TextChanged, which marks the current cell dirty. The new() constraint lets the control create
 * its box itself.
 */
using System;
using System.Windows.Forms;

namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The grid editor of the cells whose value is the text of a box of their own kind (IPv4 and
    /// six-field addresses, both MAC addresses, hours and minutes): it holds one TBox, filling it,
    /// and passes the box's text to and from the grid.
    /// </summary>
    public class TextBoxEditingControl<TBox> : UserControl, IDataGridViewEditingControl
        where TBox : TextBoxBase, new()
    {
        private readonly TBox box = new TBox();
        private bool valueChanged;

        public TextBoxEditingControl()
        {
            // With no border and docked to fill, the box covers the whole control and sits flush
            // inside the cell.
            box.BorderStyle = BorderStyle.None;
            box.Dock = DockStyle.Fill;
            // Forwarding the box's TextChanged is what reaches the OnTextChanged override below.
            // Without it, typing would never mark the cell dirty.
            box.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            this.Controls.Add(box);
            // Making the box the active control sends focus, and so the keys, straight into the
            // box whenever the editor is focused.
            this.ActiveControl = box;
        }

        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            set { this.Text = Convert.ToString(value); }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Style goes to the box rather than the UserControl, because the box covers the
            // control entirely and its colours are what shows.
            box.Font = dataGridViewCellStyle.Font;
            box.ForeColor = dataGridViewCellStyle.ForeColor;
            box.BackColor = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Caret movement and deletion keys stay with the box. Up, Down and the paging keys go
            // to the grid when it wants them, so they move between rows.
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
            if (selectAll)
                box.SelectAll();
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

        protected override void OnTextChanged(EventArgs e)
        {
            valueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            // The base call raises this control's TextChanged event for any outside handler.
            base.OnTextChanged(e);
        }
    }
}
