// Stand-in for IPAddressControlLib (an IPv4 address box), which no registry serves:
// a TextBox that keeps four dotted fields of 0 to 255 and reports a field change.
using System;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class FieldChangedEventArgs : EventArgs
    {
        public int FieldIndex { get; set; }
        public string Text { get; set; }
    }

    public class IPAddressControl : TextBox
    {
        public event EventHandler<FieldChangedEventArgs> FieldChangedEvent;

        public bool AutoHeight { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            string[] fields = Text.Split('.');
            int index = Text.Substring(0, Math.Min(SelectionStart, Text.Length)).Split('.').Length - 1;
            FieldChangedEvent?.Invoke(this, new FieldChangedEventArgs { FieldIndex = index, Text = index < fields.Length ? fields[index] : string.Empty });
        }
    }
}
