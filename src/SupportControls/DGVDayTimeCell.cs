/*
 * A grid text cell that passes the list of ranges it was built with to its editor whenever editing
 * starts. The grid creates the editor from the type that EditType returns.
 * InitializeEditingControl then takes that editor from DataGridView.EditingControl and assigns the
 * list to it. If the assignment throws, an empty list is assigned instead.
 */
using System;
using System.Windows.Forms;

namespace EasyConnect.SupportControls
{
    public class DGVDayTimeCell : DataGridViewTextBoxCell
    {
        private System.Collections.ArrayList values;

        public DGVDayTimeCell(System.Collections.ArrayList values)
        {
            this.values = values;
        }
        public override void InitializeEditingControl(int rowIndex,
       object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);
            DayTimeEditingControl ctl =
                DataGridView.EditingControl as DayTimeEditingControl;
            try { 
                ctl.SelectedValues = values;
            }
            catch (Exception) {
                ctl.SelectedValues = new System.Collections.ArrayList();
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(DayTimeEditingControl);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // A new row's cell starts as null rather than an empty string.
                return null;
            }
        }
    }
}
