/*
 * Provides a grid text cell that is edited with the IP address editor. When editing starts, the
 * editor shows the cell value as a string, or empty text if converting the value throws.
 */
using System;
using System.Windows.Forms;
using log4net;

namespace EasyConnect.SupportControls
{
    public class IPAddressCell : DataGridViewTextBoxCell
    {

        public IPAddressCell()
            : base()
        {

        }

        /// <summary>
        /// The editing control is read before the base initialisation runs, then its Text is
        /// overwritten with the cell value.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            IPAddressEditingControl ec = this.DataGridView.EditingControl as IPAddressEditingControl;
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            try
            {
                ec.Text = Convert.ToString(this.Value);
            }
            catch (Exception)
            {
                ec.Text = string.Empty;
            }
        }

        public override Type EditType
        {
            get { return typeof(IPAddressEditingControl); }
        }

        public override object DefaultNewRowValue
        {
            get { return null; }
        }
    }
}
