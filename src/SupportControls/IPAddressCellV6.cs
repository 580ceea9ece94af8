/*
 * A text cell whose editor is an IPAddressV6EditingControl. When editing starts, the cell's
 * current value is copied into that control as text.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace EasyConnect.SupportControls
{
    public class IPAddressCellV6 : DataGridViewTextBoxCell
    {
        public IPAddressCellV6()
            : base()
        {

        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {

            // The "as" cast gives null if the grid's editing control is of another type; the grid
            // creates the type named by EditType.
            IPAddressV6EditingControl ctl = this.DataGridView.EditingControl as IPAddressV6EditingControl;
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            try
            {

                // Convert.ToString returns an empty string for null, so a new row (null default)
                // opens an empty editor; any exception here also leaves the text empty.
                ctl.Text = Convert.ToString(this.Value);
            }
            catch (Exception err)
            {
                ctl.Text = string.Empty;
            }

        }

        public override Type EditType
        {
            get
            {
                return typeof(IPAddressV6EditingControl);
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
}
