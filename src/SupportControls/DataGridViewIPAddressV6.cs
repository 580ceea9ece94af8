using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;
using FlexFieldControlLib;

namespace EasyConnect.SupportControls
{
    /// <summary>
    /// Six dot-separated decimal fields, each up to three digits and limited to 0 to 255, shown
    /// without leading zeros.
    /// </summary>
    class DataGridViewIPAddressV6 : FlexFieldControl
    {
        public DataGridViewIPAddressV6()
        {
            this.FieldCount = 6;                    // set number of fields
            this.SetMaxLength(3);                   // set maximum length for all fields
            this.SetSeparatorText(".");
            this.SetRange(0, 255);                // set range of allowed values
            this.SetSeparatorText(0, string.Empty); // clear the first separator as it is not used
            this.SetSeparatorText(this.FieldCount, string.Empty);	// clear the last one as it is not used
            this.SetValueFormat(ValueFormat.Decimal);   // set the displayed format
            this.SetLeadingZeros(false);

            // allow to move focus from each field in the control
            KeyEventArgs keyEventArgs = new KeyEventArgs(Keys.F16 | Keys.F17);
            this.AddCedeFocusKey(keyEventArgs);

            // Sized after the fields and separators are configured, starting at the control's
            // minimum size.
            this.Size = this.MinimumSize;
        }
    }
}
