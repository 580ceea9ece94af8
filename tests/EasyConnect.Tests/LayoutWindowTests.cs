/*
 * Drives two forms the way a user would and checks what they leave behind. The first test builds a
 * throwaway SQLite audit database in the temp folder. It points fclsAdvancedQuery at that database
 * and at a grid on a host form, sets a time range, runs the query handler and reads the rows bound
 * to the grid. The second part adds MapProfileRowThroughThePage to ProtocolFormsHost: it builds an
 * IEC 104 master and slave on one device, selects a profile row on the master's page, answers the
 * mapping dialog that Add opens and reports what was stored. LayoutProfilePageTests asserts that
 * report through the host that ProtocolFormsFixture shares.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration;
using Xunit;
using static EasyConnect.Tests.CommunicationForms;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Jobs of the forms whose layout and texts come from their .resx files, run as the user runs them.
    /// </summary>
    [Collection("Forms")]
    public class LayoutWindowTests
    {
        [Fact]
        public void AdvancedQueryByTimeShowsTheAuditRowsOfTheRange()
        {
            // A new file for every run, named with a hyphen-free GUID, so no two runs share a
            // database; the finally block deletes it.
            string db = Path.Combine(Path.GetTempPath(), "LayoutAudit" + Guid.NewGuid().ToString("N") + ".db");
            string connString = "Data Source=" + db + ";Version=3;";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(connString))
                {
                    con.Open();
                    // Timestamps are stored as year-first text. Only SLNO and TIMESTAMP decide the
                    // assertion; the other columns are there because the query form reads the log
                    // table.
                    new SQLiteCommand("create table log (SLNO INTEGER PRIMARY KEY, TIMESTAMP VARCHAR(20), USERNAME VARCHAR(10), ACTION VARCHAR(200), USERID INTEGER, LOGTYPE INTEGER)", con).ExecuteNonQuery();
                    // The four rows straddle the range set below: 09:59:59 is one second before
                    // its start, 10:05:00 lies inside it, 10:09:00 equals its end and 11:00:00
                    // comes after it.
                    new SQLiteCommand("insert into log values (1, '2026-12-13 09:59:59', 'Admin', 'Signed in', 1, 0)", con).ExecuteNonQuery();
                    new SQLiteCommand("insert into log values (2, '2026-12-13 10:05:00', 'op1', 'Signed in', 2, 0)", con).ExecuteNonQuery();
                    new SQLiteCommand("insert into log values (3, '2026-12-13 10:09:00', 'Admin', 'Saved', 1, 0)", con).ExecuteNonQuery();
                    new SQLiteCommand("insert into log values (4, '2026-12-13 11:00:00', 'Admin', 'Signed out', 1, 0)", con).ExecuteNonQuery();
                }
                // The using block above has already closed the setup connection, so only the
                // form's own connection touches the file from here on.
                using (Form host = new Form())
                {
                    DataGridView grid = new DataGridView();
                    host.Controls.Add(grid);
                    // The form gets the grid it fills, plus the path and the connection string of
                    // the database just built.
                    fclsAdvancedQuery query = new fclsAdvancedQuery(grid, db, connString);
                    // The pickers give their text once shown, as the audit trail shows the dialog.
                    query.Show();
                    // Selects the timestamp option, which makes the two pickers the start and end
                    // of the range.
                    Field<RadioButton>(query, "rbTimestamp").Checked = true;
                    Field<DateTimePicker>(query, "dateTimePicker1").Value = new DateTime(2026, 12, 13, 10, 0, 0);
                    Field<DateTimePicker>(query, "dateTimePicker2").Value = new DateTime(2026, 12, 13, 10, 9, 0);

                    // button1_Click is the handler that runs the query; the assertion expects the
                    // collection Click returns to be empty.
                    Assert.Empty(Click(query, "button1_Click"));

                    DataTable rows = (DataTable)grid.DataSource;
                    // Expecting rows 2 and 3 shows that both bounds are inclusive: 10:09:00 equals
                    // the end and is kept, while 09:59:59 and 11:00:00 fall outside. The numbers
                    // are sorted, so the order in which the query returns rows does not matter.
                    Assert.Equal(new long[] { 2, 3 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["SLNO"])).OrderBy(n => n).ToArray());
                }
            }
            finally
            {
                // Pooled SQLite connections can keep the database file open, which would make the
                // delete below fail.
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }
    }

    public partial class ProtocolFormsHost
    {
        /// <summary>
        /// Maps the profile row of an IEC 104 master to an IEC 104 slave on the profile page: the
        /// slave chosen in its list, the row selected, Add pressed and the mapping dialog that it
        /// opens filled and saved. Gives the dialog's result, the mapped row's source and the
        /// rows of the page's mapping grid.
        /// </summary>
        public string[] MapProfileRowThroughThePage()
        {
            return Run(() =>
            {
                GenericObject device;
                // AddStation gives back the device it created through the out parameter, so the
                // slave is added to the same device as the master.
                Station master = AddStation(ConverterList.SYNC211, "IEC_104_Master", ElementType.MasterStation, out device);
                Station slave = AddStation(device, "IEC_104_Slave", ElementType.SlaveStation);
                // The master gets its profile rows before the page is opened, so the page's row
                // grid has a first row to select.
                ProtocolConfigCtrlr ctrl = AddProfileRows(master, "100");
                Form page = ctrl.GetProfileAndMappingForm(master, true);
                ComboBox slaves = (ComboBox)page.Controls.Find("cmbSlaveList", true)[0];
                // Picks the first slave entry whose text differs from the master list's current
                // text, so the master is never mapped onto itself.
                slaves.SelectedItem = slaves.Items.Cast<object>().First(i => i.ToString() != page.Controls.Find("cmbMasterList", true)[0].Text);
                DataGridView rows = (DataGridView)page.Controls.Find("dgvRows", true)[0];
                // Clearing first leaves the first row as the only selected row; its Tag is later
                // compared with the mapping's source.
                rows.ClearSelection();
                rows.Rows[0].Selected = true;
                // Left unchanged when the mapping dialog never opens, so a missing dialog shows up
                // in the result instead of as an exception.
                string saved = "no dialog";
                // Handles the modal fclsMapRow once Add opens it: fills the address and point
                // count, takes the first entry of each empty list, saves, and records the dialog's
                // result.
                Timer answer = Answer<fclsMapRow>(map =>
                {
                    SetCell(map, "ADDRESS", "300");
                    SetCell(map, "NPOINTS", "1");
                    PickFirstOfEmptyLists(map);
                    Click(map, "btnSave_Click");
                    saved = map.DialogResult.ToString();
                    // Closes the dialog if Save left it open, so the modal call inside
                    // btnAddMap_Click can return.
                    if (map.Visible)
                        map.Close();
                });
                Click(page, "btnAddMap_Click");
                // Stopped once Add has returned, so it cannot act on dialogs opened by later jobs.
                answer.Stop();
                // The mapping is looked up under the slave. MapFrom is compared by reference with
                // the selected row's Tag, so it must be that same profile row object.
                Row mapped = (Row)slave.GetChild(ElementType.MappedRow);
                // In order: the dialog result, where the mapping came from, and the number of rows
                // in the page's mapping grid.
                string[] result = { saved, mapped == null ? "none" : mapped.MapFrom == rows.Rows[0].Tag ? "mapped from the selected row" : "mapped from another row",
                    ((DataGridView)page.Controls.Find("dgvMapping", true)[0]).Rows.Count.ToString() };
                // Deleting the device puts the controller's single instance back to how it was for
                // the fixture's next job.
                ConfigurationController.Instance().DeleteElement(device.Elementkey);
                return result;
            });
        }
    }

    /// <summary>
    /// xUnit creates one ProtocolFormsFixture for all tests in this class and passes it to the
    /// constructor, so they share its host.
    /// </summary>
    public class LayoutProfilePageTests : IClassFixture<ProtocolFormsFixture>
    {
        private readonly ProtocolFormsHost forms;

        public LayoutProfilePageTests(ProtocolFormsFixture fixture)
        {
            forms = fixture.Host;
        }

        [Fact]
        public void MappingAddedThroughTheProfilePagesAddIsSavedUnderTheSlave()
        {
            Assert.Equal(new[] { "OK", "mapped from the selected row", "1" }, forms.MapProfileRowThroughThePage());
        }
    }
}
