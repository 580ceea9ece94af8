using System;
using System.Windows.Forms;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Tells whether the current cell of a parameter grid holds an edit not yet applied. Mono's
    /// grid never reports its current cell dirty, so the edit is also seen through the text of the
    /// grid's editing control.
    /// </summary>
    public class GridCellEdit
    {
        private bool textEdited;

        /// <summary>
        /// Called as the grid shows its editing control for a cell. Mono at times raises the event
        /// with no control (seen in the routing pop-up's grid): there is no text to watch then.
        /// </summary>
        public void Watch(Control editingControl)
        {
            textEdited = false;
            if (editingControl == null)
                return;
            editingControl.TextChanged -= OnTextChanged;
            editingControl.TextChanged += OnTextChanged;
        }

        public bool IsDirty(DataGridView grid)
        {
            return grid.IsCurrentCellDirty || textEdited;
        }

        /// <summary>Called once the edit has been applied.</summary>
        public void Applied()
        {
            textEdited = false;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            textEdited = true;
        }
    }
}
