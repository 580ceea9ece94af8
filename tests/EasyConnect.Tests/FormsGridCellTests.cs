/*
 * Tests of the custom DataGridView cells and editors. Each test shows a real form holding a
 * one-row grid, puts a cell with a value in it and starts an edit. It checks that the editing
 * control shows the value, changes the editor's text, ends the edit and expects the cell to hold
 * the new text. Tests in the Forms collection run one after another, not in parallel with each
 * other. The open-file cell test sends a click through the grid's protected OnCellClick, with the
 * pointer placed over the cell's button or beside it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.SupportControls;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The grid cells that other forms use: a cell opens its editor on the cell's value and the
    /// edited text becomes the cell's value.
    /// </summary>
    [Collection("Forms")]
    public class FormsGridCellTests
    {
        /// <summary>
        /// With AllowUserToAddRows off there is no new-row placeholder, so Rows.Add leaves exactly
        /// one row, at index 0, built from the column's cell template.
        /// </summary>
        private static DataGridView ShowGrid(Form form, DataGridViewColumn column)
        {
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            grid.Columns.Add(column);
            form.Controls.Add(grid);
            form.Show();
            grid.Rows.Add();
            return grid;
        }

        [Fact]
        public void IPAddressColumnEditsAndCommitsTheAddress()
        {
            using (Form form = new Form())
            {
                DataGridView grid = ShowGrid(form, new IPAddressColumn { Name = "colIP" });
                // The column's template makes the cell an IPAddressCell without any swap.
                Assert.IsType<IPAddressCell>(grid.Rows[0].Cells[0]);
                grid.Rows[0].Cells[0].Value = "10.0.0.1";
                grid.CurrentCell = grid.Rows[0].Cells[0];
                // BeginEdit returns true only if an editing control was actually put in the cell.
                Assert.True(grid.BeginEdit(true));

                Assert.Equal("10.0.0.1", grid.EditingControl.Text);
                grid.EditingControl.Text = "192.168.1.5";
                // EndEdit pushes the editing control's text back into the cell's Value.
                Assert.True(grid.EndEdit());

                Assert.Equal("192.168.1.5", grid.Rows[0].Cells[0].Value);
            }
        }

        /// <summary>
        /// Each case gives a cell class, its starting value and the text typed over it.
        /// </summary>
        [Theory]
        [InlineData(typeof(IPAddressCellV6), "1.2.3.4.5.6", "10.20.30.40.50.60")]
        [InlineData(typeof(MACAddressCell), "00:1A:2B:3C:4D:5E", "AA:BB:CC:DD:EE:0F")]
        [InlineData(typeof(MACAddrCell), "00:11:22:33:44:55:66:77", "AA:BB:CC:DD:EE:FF:00:11")]
        [InlineData(typeof(TimeStampHHMM), "12:30", "23:59")]
        public void AddressAndTimeStampCellsEditAndCommitTheirValue(Type cellType, string value, string edited)
        {
            using (Form form = new Form())
            {
                // As the parameter grids put them in their value column. (Mono's text box cell
                // hands the grid its own text editor in place of the cell's.)
                DataGridView grid = ShowGrid(form, new DataGridViewTextBoxColumn());
                // CurrentCell is cleared so that row 0's cell is not the current cell while it is
                // swapped.
                grid.CurrentCell = null;
                // The cell is built from the case's type, so the same text column carries each
                // class in turn.
                grid.Rows[0].Cells[0] = (DataGridViewCell)Activator.CreateInstance(cellType);
                grid.Rows[0].Cells[0].Value = value;
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.True(grid.BeginEdit(true));

                Assert.Equal(value, grid.EditingControl.Text);
                grid.EditingControl.Text = edited;
                Assert.True(grid.EndEdit());

                Assert.Equal(edited, grid.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void OpenFileCellCountsAClickOnItsButtonOnly()
        {
            // A 400-wide form and a 200-wide column leave a cell wide enough to hold two points 8
            // pixels in from either edge.
            using (Form form = new Form { Width = 400 })
            {
                DataGridView grid = ShowGrid(form, new DataGridViewTextBoxColumn { Width = 200 });
                grid.CurrentCell = null;
                grid.Rows[0].Cells[0] = new DGVOpenFileDialogCell { Value = "station.icd" };
                DGVOpenFileDialogCell cell = (DGVOpenFileDialogCell)grid.Rows[0].Cells[0];
                // Refresh and DoEvents let the grid lay out and paint before its display rectangle
                // is read, so the bounds are the ones on screen.
                grid.Refresh();
                Application.DoEvents();
                System.Drawing.Rectangle bounds = grid.GetCellDisplayRectangle(0, 0, false);
                foreach (bool onButton in new[] { true, false })
                {
                    // The real pointer is moved in screen coordinates: 8 pixels inside the right
                    // edge is over the button, 8 inside the left edge is not. The cell is expected
                    // to judge the click by where the pointer is.
                    Cursor.Position = grid.PointToScreen(new System.Drawing.Point(onButton ? bounds.Right - 8 : bounds.Left + 8, bounds.Top + bounds.Height / 2));
                    // As a mouse click on the cell reaches it through the grid.
                    typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                    // isBtnClicked must be true only for the point over the button.
                    Assert.Equal(onButton, cell.isBtnClicked);
                }
            }
        }

        [Fact]
        public void CheckedComboBoxCellChecksTheListedItemsAndJoinsTheChecked()
        {
            using (Form form = new Form())
            {
                // The column's items are the choices shown as check boxes, in the order added.
                DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn { CellTemplate = new CheckedComboBoxCell() };
                column.Items.AddRange("DI", "AI", "DO");
                DataGridView grid = ShowGrid(form, column);
                // "DI, DO" is split so that the first and third items start checked and the second
                // does not.
                grid.Rows[0].Cells[0].Value = "DI, DO";
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.True(grid.BeginEdit(true));

                CheckedComboBoxEditingControl editor = Assert.IsType<CheckedComboBoxEditingControl>(grid.EditingControl);
                Assert.True(editor.CheckBoxItems[0].Checked);
                Assert.False(editor.CheckBoxItems[1].Checked);
                Assert.True(editor.CheckBoxItems[2].Checked);
                editor.CheckBoxItems[1].Checked = true;
                Assert.True(grid.EndEdit());

                // After AI is checked, the cell holds the checked items joined with ", " in list
                // order.
                Assert.Equal("DI, AI, DO", grid.Rows[0].Cells[0].Value);
            }
        }

        /// <summary>
        /// The ranges are handed over twice, as on two edits of the same editor. Each time the
        /// combo boxes, read left to right, must hold 7 items for days 1 to 7, 24 for hours 0 to
        /// 23, and two empty boxes. So a second assignment replaces the items rather than adding to
        /// them.
        /// </summary>
        [Fact]
        public void DayTimeEditorOffersTheDaysAndHoursOfTheRangesEachEditHandsIt()
        {
            using (DayTimeEditingControl editor = new DayTimeEditingControl())
            {
                // As DGVDayTimeCell hands the cell's ranges to the editor each time an edit starts.
                foreach (int edit in new[] { 1, 2 })
                {
                    editor.SelectedValues = new System.Collections.ArrayList { new EasyConnect.GlobalData.TextBoxRange(1, 7), new EasyConnect.GlobalData.TextBoxRange(0, 23) };
                    Assert.Equal(new[] { 7, 24, 0, 0 }, editor.Controls.OfType<ComboBox>().OrderBy(c => c.Left).Select(c => c.Items.Count));
                }
            }
        }
    }
}
