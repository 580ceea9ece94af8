/*
 * Checks the meter catalogue that MC_DB_Controller serves: objects listed by meter type with their
 * fields and categories, no growth when the CSV is loaded again, and the data-type sizes. It also
 * checks the associations a saved configuration rebuilds when it is opened, run as a job on the
 * shared main window.
 */
using System.IO;
using System.Linq;
using EasyConnect.Communication.MeterAPI;
using EasyConnect.GlobalData.MeterAPI;
using Xunit;

namespace EasyConnect.Tests
{
    public class CommunicationMeterApiTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public CommunicationMeterApiTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void MeterCatalogLoadsObjectsFromCsvAndListsThemByMeterType()
        {
            MeterCatalogueJobs.FromTheProgramStart(() =>
            {
                var db = new MC_DB_Controller();
                // Taken before the reload, this list gives the count that the reloaded catalogue
                // must still have.
                var objects = db.getMeterObjectDetails(0);
                db.fillDataBase("meterObjects.csv"); // a second load adds no duplicates

                Assert.Equal(objects.Count, db.getMeterObjectDetails(0).Count);
                Assert.Equal(new[] { "Clock", "Meter Serial Number", "Voltage" }, objects.Take(3).Select(o => o["DispName"]));
                Assert.Equal("1.0.12.7.0.255", objects[2]["OBIS"]);
                Assert.Equal("0", objects[2]["OBJDependency"]);
                // Distinct keeps each category at its first occurrence, so the order of the four
                // categories is checked too.
                Assert.Equal(new[] { "Data", "Historical Data", "Settings", "Controls" }, objects.Select(o => o["Category"]).Distinct());
                Assert.Equal(4, db.getMeterObjectDetails(1).Count);

                var types = db.getDataTypeDT();
                Assert.Contains(types.Rows.Cast<System.Data.DataRow>(), r => r["ID"].ToString() == MC_Constants.DTYPE_FLOAT.ToString() && r["ValSize"].ToString() == "4");
                return true;
            });
        }

        [Fact]
        public void OpeningASavedConfigurationRebuildsItsAssociations()
        {
            Assert.Equal(new[] { "True", "1=32: Clock", "2=48: Clock" }, window.RunJob(MeterCatalogueJobs.AssociationsOfAnOpenedConfiguration));
        }
    }
}
