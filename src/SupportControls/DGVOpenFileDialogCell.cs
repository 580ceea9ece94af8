/*
 * A grid button cell that paints the normal cell content and then draws a small "..." push button
 * at the cell's right edge. It also records whether a click landed on that button. Paint works out
 * the button rectangle on every draw and keeps it in a field. OnClick converts the cursor position
 * to grid client coordinates, tests it against that stored rectangle and sets the public
 * isBtnClicked flag. Mouse move, enter and leave invalidate the cell, so Paint runs again and
 * switches the button between its hot and default look.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.SupportControls
{
    public class DGVOpenFileDialogCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Button area in grid client coordinates from the most recent Paint call; OnClick
        /// hit-tests against it, so it reflects whichever bounds were painted last.
        /// </summary>
        private Rectangle btnRectangle;

        /// <summary>
        /// Set by OnClick: true when the last click fell inside the "..." button, false otherwise;
        /// nothing else in this class changes it after construction.
        /// </summary>
        public bool isBtnClicked;

        public DGVOpenFileDialogCell()
            : base()
        {
            this.isBtnClicked = false;
            this.FlatStyle = FlatStyle.Flat;
        }


        protected override void Paint(Graphics graphics,
                                       Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                       DataGridViewElementStates elementState, object value,
                                       object formattedValue, string errorText,
                                       DataGridViewCellStyle cellStyle,
                                       DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                       DataGridViewPaintParts paintParts)
        {
            int wBtn = cellBounds.Width;
            // Despite the name, this is the width reserved for the button at the right of the
            // cell; the drawn button is 4 pixels smaller each way, leaving a 2-pixel margin.
            int hBtn = 20;

            bool readOnly = Convert.ToBoolean(elementState & DataGridViewElementStates.ReadOnly);
            
            
            // Paint the base content
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
                 formattedValue, errorText, cellStyle,
                 advancedBorderStyle, paintParts);

            // Sets every border side on the passed style to None before the call below, so
            // PaintBorder adds no border lines over the base painting.
            advancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // Only cells wider than 20 pixels get a button; narrower cells show just the base
            // content.
            if (cellBounds.Width > hBtn)
            {
                Rectangle cellRect = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width - hBtn, cellBounds.Height);
                // Example: bounds X=100, Y=40, Width=150, Height=22 give a button at (232, 42)
                // sized 16 by 18.
                btnRectangle = new Rectangle(cellBounds.X + 2 + cellBounds.Width - hBtn, cellBounds.Y + 2,
                                         hBtn - 4, cellBounds.Height - 4);

                
                // Cursor.Position is in screen coordinates; converting it puts it in the same
                // space as cellBounds so it can be compared with btnRectangle.
                Point pt = this.DataGridView.PointToClient(Cursor.Position);


                if (btnRectangle.Contains(pt))
                {
                    ButtonRenderer.DrawButton(graphics, btnRectangle, "...", cellStyle.Font, false,
                        System.Windows.Forms.VisualStyles.PushButtonState.Hot);
                }
                else
                {
                    ButtonRenderer.DrawButton(graphics, btnRectangle, "...", cellStyle.Font, false,
                          System.Windows.Forms.VisualStyles.PushButtonState.Default);

                }
            }
            else
            {
            }
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // Uses the same screen-to-client conversion as Paint, so a click counts only if it
            // falls inside the last painted button area.
            Point pt = this.DataGridView.PointToClient(Cursor.Position);

            if (btnRectangle.Contains(pt))
            {
                this.isBtnClicked = true;
                
            }
            else
            {
                this.isBtnClicked = false;
    
            }

           
        }

        /// <summary>
        /// Forces a repaint so Paint can re-test the pointer and switch between the hot and default
        /// button states.
        /// </summary>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            
            this.DataGridView.InvalidateCell(this);
        }

        protected override void OnMouseEnter(int rowIndex)
        {
            
            this.DataGridView.InvalidateCell(this);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
           
            this.DataGridView.InvalidateCell(this);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            
            
            try
            {
                
                
            }
            catch (Exception ex)
            {
                
                
            }
        }
    }

}
