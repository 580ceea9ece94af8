/*
 * A DataGridView button cell with an Enabled flag. While enabled it paints exactly as the normal
 * button cell. While disabled, Paint draws the background, the border, a disabled-state button and
 * grey caption text itself.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace EasyConnect.UserInterface.SupportControls
{
    /// <summary>
    /// Button cell that can be disabled: a disabled cell is drawn greyed out.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Backs Enabled, and Clone copies it. Paint checks it on every repaint, so a change shows
        /// once the grid repaints the cell.
        /// </summary>
        private bool enabledValue;

        public bool Enabled
        {
            get { return enabledValue; }
            set { enabledValue = value; }
        }

        public DataGridViewDisableButtonCell()
        {
            // Cells start enabled, so buttons look normal until code sets Enabled to false.
            this.enabledValue = true;
        }

        // The grid clones the template for each new cell; the clone keeps the Enabled value.
        public override object Clone()
        {
            // base.Clone makes a new instance through the constructor, so without the next line
            // every clone would start enabled whatever the template said.
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = this.enabledValue;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if (this.enabledValue)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue,
                    errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // Background and border are drawn only when paintParts asks for them, but the button
            // face and caption below are drawn on every call.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                    graphics.FillRectangle(cellBackground, cellBounds);
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // The button is placed inside the cell bounds and shrunk by the border widths reported
            // for this border style, so it does not paint over the border.
            Rectangle buttonArea = cellBounds;
            Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;
            ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);

            // Only a string caption is drawn, in GrayText with the grid's font rather than the
            // cell style's font; other formatted values leave the disabled button blank.
            if (this.FormattedValue is string)
            {
                TextRenderer.DrawText(graphics, (string)this.FormattedValue, this.DataGridView.Font,
                    buttonArea, SystemColors.GrayText);
            }
        }
    }
}
