using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.Communication.MeterAPI;
using EasyConnect.GlobalData.MeterAPI;
using Xunit;

namespace EasyConnect.Tests
{
    public class CommunicationMeterApiTests
    {
        [Fact]
        public void MeterCatalogLoadsObjectsFromCsvAndListsThemByMeterType()
        {
            string baseDB = Path.Combine(Application.StartupPath, MC_Constants.baseDBName);
            bool existed = File.Exists(baseDB);
            string csv = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(csv, new[]
                {
                    "MeterType,DispName,CodeName,Category,OBIS,ScalarOBIS,PType,EvtBitMap,ScaleEnabled,IsProfile",
                    "9001,Voltage L1,VOLT_L1,Data,1.0.32.7.0.255,1.0.32.7.0.255,0,0,1,0",
                    "9001,Energy import,ENERGY_IMP,Data,1.0.1.8.0.255,,0,0,1,0",
                    "9002,Clock,CLOCK,Settings,0.0.1.0.0.255,,0,0,0,0",
                });
                var db = new MC_DB_Controller();
                db.fillDataBase(csv);
                db.fillDataBase(csv); // a second load adds no duplicates

                var objects = db.getMeterObjectDetails(9001);
                Assert.Equal(new[] { "Voltage L1", "Energy import" }, objects.Select(o => o["DispName"]));
                Assert.Equal("1.0.1.8.0.255", objects[1]["OBIS"]);
                Assert.Equal("0", objects[1]["OBJDependency"]);
                Assert.Single(db.getMeterObjectDetails(9002));

                var types = db.getDataTypeDT();
                Assert.Contains(types.Rows.Cast<System.Data.DataRow>(), r => r["ID"].ToString() == MC_Constants.DTYPE_FLOAT.ToString() && r["ValSize"].ToString() == "4");
            }
            finally
            {
                File.Delete(csv);
                if (!existed)
                    File.Delete(baseDB);
            }
        }
    }
}
