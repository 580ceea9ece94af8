using System;
using System.Windows.Forms;
using EasyConnect.Communication.DCCP;
using EasyConnect.GlobalData;
using Stubs.Device;
using Xunit;
using static EasyConnect.Tests.CommunicationForms;

namespace EasyConnect.Tests
{
    /// <summary>The time zone form's Time tab: a manual date and time set on the gateway stand-in.</summary>
    [Collection("Communication")]
    public class Issue25TimezoneManualTests : IClassFixture<MainWindowFixture>, IDisposable
    {
        private readonly MainWindowHost window;
        private readonly GatewayDevice device;

        public Issue25TimezoneManualTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
            device = new GatewayDevice("127.0.0.1", 2500, 2501, 15683, 14712);
            device.Start();
        }

        public void Dispose()
        {
            device.Dispose();
        }

        [Fact]
        public void ManualTimeOfThePickerIsSetOnTheDevice()
        {
            string shown = window.RunJob(() => OpenedOnNewDevice<fclsTimezoneConfigurator>(ButtonID.VELDARIO_TIMEZONE_GET, false, null, (form, conv) =>
            {
                Field<Control>(form, "ipConnect").Text = "127.0.0.1";
                Field<RadioButton>(form, "rdBtnManualSetings").Checked = true;
                Field<DateTimePicker>(form, "dtPicker").Value = new DateTime(2023, 1, 14, 15, 9, 26);
                string boxes = string.Join(" / ", Click(form, "btnSetSettings_Click"));
                // A KSGL S shows the other picker.
                Field<ComboBox>(form, "cmbBxDevModels").SelectedItem = modelVariantMap.getLatestConvName("KSGL_S");
                DateTimePicker ksgl = Field<DateTimePicker>(form, "dtPickerKSGLS");
                ksgl.Value = new DateTime(2023, 1, 14, 15, 9, 26);
                return ksgl.Text + " / " + boxes;
            }));

            Assert.True(device.Clock == new DateTime(2023, 1, 14, 15, 9, 26), shown + " / " + device.Clock);
            Assert.StartsWith("2023-01-14 15:09:26 / ", shown);
        }
    }
}
