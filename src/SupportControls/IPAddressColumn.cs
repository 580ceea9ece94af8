using System;
using System.Windows.Forms;

namespace EasyConnect.SupportControls
{
    /// <summary>
    /// Grid column whose cells hold an IPv4 address, edited in an IPAddressEditingControl.
    /// </summary>
    public class IPAddressColumn : DataGridViewColumn
    {
        public IPAddressColumn()
            : base(new IPAddressCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                if (value != null && !value.GetType().IsAssignableFrom(typeof(IPAddressCell)))
                    throw new InvalidCastException("Must be an IPAddressCell");
                base.CellTemplate = value;
            }
        }
    }
}
