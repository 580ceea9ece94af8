/*
 * Event data holding one checked flag, fixed in the constructor and exposed only through the
 * read-only Checked property.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EasyConnect.SupportControls
{
    public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
    {
        private bool _bChecked;
        public DataGridViewCheckBoxHeaderCellEventArgs(bool bChecked)
        {
            _bChecked = bChecked;
        }

        public bool Checked
        {
            get { return _bChecked; }
        }
    }
}
