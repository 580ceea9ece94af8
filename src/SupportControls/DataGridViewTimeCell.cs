/*
 * A text cell that holds date/time values as strings and edits them with a
 * DateTimePickerEditingControl. The constructor stores the given format in the cell style. When
 * editing starts, the same string becomes the picker's custom format. For two known formats, the
 * cell's formatted text is parsed by hand into a DateTime for the picker; any other format only
 * sets the picker's format.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace EasyConnect.SupportControls
{
    public class DataGridViewTimeCell : DataGridViewTextBoxCell
    {

        public DataGridViewTimeCell(string format)
            : base()
        {
            this.Style.Format = format;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The cast throws if the grid's editing control is not a DateTimePickerEditingControl;
            // the EditType override is what makes the grid create that type.
            DateTimePickerEditingControl ctl =
                (DateTimePickerEditingControl)this.DataGridView.EditingControl;
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ctl.Format = DateTimePickerFormat.Custom;
            ctl.CustomFormat = this.Style.Format;
            // An empty value (such as a new row) leaves nothing to parse.
            if (string.IsNullOrWhiteSpace(Convert.ToString(initialFormattedValue)))
            {
                return;
            }
            // The text is read by position as day/month/year, then a space, then
            // hour:minute:second, so text in another field order would be parsed into the wrong
            // fields.
            if (this.Style.Format == "dd/MM/yyyy H:m:s")
            {
                string[] str = initialFormattedValue.ToString().Split(' ');
                string[] str2 = str[0].Split('/');
                int day = Convert.ToInt32(str2[0]);
                int month = Convert.ToInt32(str2[1]);
                int year = Convert.ToInt32(str2[2]);

                string[] str3 = str[1].Split(':');
                int h = Convert.ToInt32(str3[0]);
                int m = Convert.ToInt32(str3[1]);
                int s = Convert.ToInt32(str3[2]);

                DateTime dt = new DateTime(year, month, day, h, m, s);

                ctl.EditingControlFormattedValue = dt;
            }
            if (this.Style.Format == "H : m : s")
            {
                
                // In this format the spaces around the colons are part of the text, so "14 : 7 :
                // 9" splits into "14", ":", "7", ":", "9"; indexes 0, 2 and 4 hold the hour,
                // minute and second, and today's date fills the date part.
                string[] str = initialFormattedValue.ToString().Split(' ');

                int day = DateTime.Now.Day;
                int month = DateTime.Now.Month;
                int year = DateTime.Now.Year;
             

                int h = Convert.ToInt32(str[0]);
                int m = Convert.ToInt32(str[2]);
                int s = Convert.ToInt32(str[4]);

                DateTime dt = new DateTime(year, month, day, h, m, s);

                ctl.EditingControlFormattedValue = dt;
            }

        }

        public override Type EditType
        {
            get
            {
                // Names the control the grid creates for editing, which the cast in
                // InitializeEditingControl depends on.
                return typeof(DateTimePickerEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // A null value on new rows gives empty formatted text, which hits the early return
                // in InitializeEditingControl.
                return null;
            }
        }
    }

   
}
