/*
 * Adds a SYNC3000-S12R2 converter to a new configuration, sets its Time Synchronization clock
 * valid period to 120, saves and reopens the project through a temp file, and checks that the
 * reloaded value is still 120. The work runs inside app.Run, whose return value carries the
 * reloaded text out for the assertion.
 */
using System.Collections.Generic;
using System.IO;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The Time Synchronization page's values come back when a SYNC3000-S12R2 project, whose
    /// GENERAL node also holds IEEE 1588 parameters, is saved and opened again.
    /// </summary>
    [Collection("Data")]
    public class TimeSyncReloadTests
    {
        /// <summary>
        /// Shared fixture of the "Data" collection, so every test in that collection uses this same
        /// instance.
        /// </summary>
        private readonly DataMainWindow app;

        public TimeSyncReloadTests(DataMainWindow app)
        {
            this.app = app;
        }

        [Fact]
        public void ClockValidPeriodOfASync3000S12R2OpensAgain()
        {
            string file = Path.Combine(Path.GetTempPath(), "TimeSyncReload.ecc");
            string back = app.Run(() =>
            {
                app.NewConfiguration();
                GenericObject timeSync = app.Controller.GetConverterObj(app.Controller.AddConverter(ConverterList.SYNC3000S12R2)).GetChild(ElementType.TimeSync);
                Parameter period = (Parameter)timeSync.Parameters["GENERALCLOCKVLDPRD"];
                List<Parameter> changed;
                app.Controller.ModifyParameter(timeSync.Elementkey, period, "120", out changed, UpdateType.MODIFY);
                app.SaveAndOpen(file);
                // Index 0 relies on the fresh configuration holding only this converter after
                // reopening.
                return ((Parameter)app.Controller.GetAllDevices()[0].GetChild(ElementType.TimeSync).Parameters["GENERALCLOCKVLDPRD"]).XmlInnerText;
            });
            // Deleting before the assertion removes the temp file even when the check fails.
            File.Delete(file);
            Assert.Equal("120", back);
        }
    }
}
