// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit), which no registry serves:
// each class is a thin subclass of its Windows Forms counterpart with only the members the program calls.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Gives the forms the Krypton type names they use but draws them with the plain Windows Forms
    /// look. Palette mode and grid style values are kept but never applied. The combo box's
    /// BeginInit and EndInit do nothing. KryptonMessageBox passes every call to the standard
    /// MessageBox instead of showing a themed Krypton dialog.
    /// </summary>
    public class KryptonForm : Form { }

    /// <summary>The button's content values (text and image), as the designers set them.</summary>
    public class ButtonValues
    {
        private readonly Button owner;
        public ButtonValues(Button owner) { this.owner = owner; }
        public string Text { get { return owner.Text; } set { owner.Text = value; } }
        public System.Drawing.Image Image { get { return owner.Image; } set { owner.Image = value; } }
    }

    public class KryptonButton : Button
    {
        public KryptonButton() { Values = new ButtonValues(this); }
        public ButtonValues Values { get; }
    }

    public enum DataGridViewStyle { Mixed }
    public enum PaletteBackStyle { GridBackgroundSheet, ControlRibbon }
    public enum GridStyle { Sheet }
    public enum PaletteMode { Office2007Silver }

    /// <summary>The grid's named styles; the stand-in keeps them without painting by them.</summary>
    public class DataGridViewStyles
    {
        public DataGridViewStyle Style { get; set; }
        public PaletteBackStyle StyleBackground { get; set; }
        public GridStyle StyleColumn { get; set; }
        public GridStyle StyleDataCells { get; set; }
        public GridStyle StyleRow { get; set; }
    }

    public class KryptonDataGridView : DataGridView
    {
        public DataGridViewStyles GridStyles { get; } = new DataGridViewStyles();
        public PaletteMode PaletteMode { get; set; }
        public bool HideOuterBorders
        {
            get { return BorderStyle == BorderStyle.None; }
            set { BorderStyle = value ? BorderStyle.None : BorderStyle.FixedSingle; }
        }
    }
    public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn { }
    public class KryptonDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn { }
    public class KryptonDataGridViewButtonColumn : DataGridViewButtonColumn { }
    public class KryptonTextBox : TextBox { }
    public class KryptonComboBox : ComboBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
    /// <summary>The label's content values, as the designers set them.</summary>
    public class LabelValues
    {
        private readonly Label owner;
        public LabelValues(Label owner) { this.owner = owner; }
        public string Text { get { return owner.Text; } set { owner.Text = value; } }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel() { Values = new LabelValues(this); }
        public LabelValues Values { get; }
    }
    public class KryptonLinkLabel : LinkLabel { }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
    }
}
