/*
 * Provides a DataGridView text-box cell that edits its value through a MACAddressEditingControl,
 * plus a six-field hexadecimal input control for MAC addresses. When editing begins,
 * InitializeEditingControl takes the grid's current editor, lets the base class apply the cell
 * style, and then writes the cell's value into it as text. MACAddressControl sets up its fields in
 * the constructor: two upper-case hex digits each, with leading zeros, joined by colons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using FlexFieldControlLib;


namespace EasyConnect.SupportControls
{
    public class MACAddressCell : DataGridViewTextBoxCell
    {
        public MACAddressCell()
            : base()
        {
        }


        public override void InitializeEditingControl(int rowIndex, object
          initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The editor is taken from the grid before the base call. The "as" cast yields null if
            // the grid's editor is of another type.
            MACAddressEditingControl ctl =
                DataGridView.EditingControl as MACAddressEditingControl;
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            // If the value cannot be turned into a string, the editor is left empty instead of
            // letting the exception escape.
            try
            {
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
                return typeof(MACAddressEditingControl);
            }
        }

        /// <summary>
        /// New rows start with a null value, which Convert.ToString turns into empty editor text.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }
    }

    public class MACAddressControl : FlexFieldControl
    {
        public MACAddressControl() : base()
        {
            //Additional Initialization
            this.FieldCount = 6;
            this.SetMaxLength(2);
            this.SetSeparatorText(":");
            // Blanks the separators before the first field and after the last, so only the five
            // inner ones show colons, as in "00:1A:2B:3C:4D:5E".
            this.SetSeparatorText(0, string.Empty);
            this.SetSeparatorText(this.FieldCount, string.Empty);
            this.SetValueFormat(ValueFormat.Hexadecimal);
            this.SetLeadingZeros(true);
            this.SetCasing(CharacterCasing.Upper);
            // Registers the semicolon key as a key that cedes focus from the current field.
            KeyEventArgs KeysNeeded = new KeyEventArgs(Keys.OemSemicolon);
            this.AddCedeFocusKey(KeysNeeded);
            // Sizing happens last, after every field setting that affects the minimum size has
            // been applied.
            this.Size = this.MinimumSize;
        }
    }

    class DataGridViewMacAddress
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
    }
}
