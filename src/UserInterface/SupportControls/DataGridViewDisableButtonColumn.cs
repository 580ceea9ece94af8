/*
 * A button column whose new cells are each cloned from the DataGridViewDisableButtonCell template
 * set in the constructor.
 */
using System.Windows.Forms;

namespace EasyConnect.UserInterface.SupportControls
{
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }
}
