using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FlexFieldControlLib;

namespace EasyConnect.SupportControls
{
    public class MACAddrCell : DataGridViewTextBoxCell
    {
        public MACAddrCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            // The grid has already built the editor from EditType, so this cast yields a
            // MACAddrEditingControl.
            MACAddrEditingControl ctl =
                DataGridView.EditingControl as MACAddrEditingControl;
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            // If the value cannot be converted, the editor opens empty instead of failing the
            // edit.
            try
            {
                ctl.Text = Convert.ToString(this.Value);
            }
            catch (Exception)
            {
                ctl.Text = string.Empty;
            }
        }

        public override Type EditType
        {
            get
            {
                // Return the type of the editing control that MACAddrCell uses.
                return typeof(MACAddrEditingControl);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // New rows start with no address rather than an empty string.
                return null;
            }
        }
    }
    public class MACAddress : FlexFieldControl
    {
        public MACAddress() : base()
        {
            InitializeMACAddr();
        }

        private void InitializeMACAddr()
        {
            // The fields are two-digit upper-case hex with leading zeros, so a field value of 10
            // shows as "0A". Fields are joined by colons.
            FieldCount = 8;
            SetMaxLength(2);
            SetSeparatorText(":");
            // Separator indexes run from 0 to FieldCount. Blanking both ends keeps a colon from
            // appearing before the first field or after the last.
            SetSeparatorText(0, String.Empty);
            SetSeparatorText(FieldCount, String.Empty);
            SetValueFormat(ValueFormat.Hexadecimal);
            SetLeadingZeros(true);
            SetCasing(CharacterCasing.Upper);

            // Add CedeFocus Key
            KeyEventArgs oCedeFocusKey =
                new KeyEventArgs(Keys.OemSemicolon);
            // The ; key, which carries the colon on US layouts, cedes focus from the current
            // field.
            this.AddCedeFocusKey(oCedeFocusKey);
            // Adjust Control Size
            this.Size = base.MinimumSize;

        }
    }

    class DataGridViewMacAddr
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion Component Designer generated code
    }
}
