using System;
using System.Windows.Forms;

namespace EasyConnect.UserInterface.SupportControls
{
    public class DataGridViewOne : DataGridView
    {
        /// <summary>
        /// Windows fires the BackSpace and Deletekeys as shortcut for IsInputKey - either way we handle it
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // With no current cell there is no row or column to inspect, so the default handling
            // applies.
            if (this.CurrentCell == null)
                return base.ProcessDialogKey(keyData);

            int row = this.CurrentCell.RowIndex;
            // The match is on the exact type name, so subclasses of the combo cell are not caught.
            // Returning true marks Delete and Backspace as handled.
            int col = this.CurrentCell.ColumnIndex;

            // cell is a combobox and backspace or delete is pressed
            if (this.Rows[row].Cells[col].GetType().Name.Equals("DataGridViewComboBoxCell", StringComparison.OrdinalIgnoreCase) &&
                (keyData == Keys.Delete || keyData == Keys.Back))
                return true;
            else
                return base.ProcessDialogKey(keyData);//not a combobox so do the standard thing
        }
    }
}
