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
                Assert.IsType<IPAddressCell>(grid.Rows[0].Cells[0]);
                grid.Rows[0].Cells[0].Value = "10.0.0.1";
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.True(grid.BeginEdit(true));

                Assert.Equal("10.0.0.1", grid.EditingControl.Text);
                grid.EditingControl.Text = "192.168.1.5";
                Assert.True(grid.EndEdit());

                Assert.Equal("192.168.1.5", grid.Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void CheckedComboBoxCellChecksTheListedItemsAndJoinsTheChecked()
        {
            using (Form form = new Form())
            {
                DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn { CellTemplate = new CheckedComboBoxCell() };
                column.Items.AddRange("DI", "AI", "DO");
                DataGridView grid = ShowGrid(form, column);
                grid.Rows[0].Cells[0].Value = "DI, DO";
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.True(grid.BeginEdit(true));

                CheckedComboBoxEditingControl editor = Assert.IsType<CheckedComboBoxEditingControl>(grid.EditingControl);
                Assert.True(editor.CheckBoxItems[0].Checked);
                Assert.False(editor.CheckBoxItems[1].Checked);
                Assert.True(editor.CheckBoxItems[2].Checked);
                editor.CheckBoxItems[1].Checked = true;
                Assert.True(grid.EndEdit());

                Assert.Equal("DI, AI, DO", grid.Rows[0].Cells[0].Value);
            }
        }
    }
}
