/*
 * Provides a DataGridView text-box cell that edits its value through a
 * TimeStampHHMMEditingControl, plus a two-field decimal input control for hours and minutes. When
 * editing starts, InitializeEditingControl takes the grid's current editor, lets the base class
 * apply the cell style, and writes the cell's value into the editor as text. If that conversion
 * throws, the editor gets empty text instead. The control's constructor sets the field count,
 * ranges, separators and number format, and then sizes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexFieldControlLib;


namespace EasyConnect.SupportControls
{
    public class TimeStampHHMM : DataGridViewTextBoxCell
    {
        public TimeStampHHMM()
            : base()
        {
        }


        public override void InitializeEditingControl(int rowIndex, object
          initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            TimeStampHHMMEditingControl ctl =
                DataGridView.EditingControl as TimeStampHHMMEditingControl;
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            try
            {
                // A null value, as on a new row, converts to an empty string.
                ctl.Text = Convert.ToString(this.Value);
            }
            catch (Exception)
            {
                ctl.Text = string.Empty;
            }
        }

        public override System.Type EditType
        {
            get
            {
                return typeof(TimeStampHHMMEditingControl);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }
    }

    class DataGridViewTimeStampHHMM : FlexFieldControl
    {
        public DataGridViewTimeStampHHMM() : base()
        {
            this.FieldCount = 2;
            this.SetMaxLength(2);
            this.SetSeparatorText(":");
            // Field 0 holds hours from 0 to 23 and field 1 holds minutes from 0 to 59, each up to
            // two digits.
            this.SetRange(0, 0, 23);
            this.SetRange(1, 0, 59);
            // Blanks the separators before the hour field and after the minute field, leaving a
            // single colon between them.
            this.SetSeparatorText(0, string.Empty);
            this.SetSeparatorText(this.FieldCount, string.Empty);
            this.SetValueFormat(ValueFormat.Decimal);
            // Without leading zeros, nine hours and five minutes display as "9:5" rather than
            // "09:05".
            this.SetLeadingZeros(false);
            KeyEventArgs KeysNeeded = new KeyEventArgs(Keys.F16 | Keys.F17);
            this.AddCedeFocusKey(KeysNeeded);
            this.Size = this.MinimumSize;
        }
    }
}
