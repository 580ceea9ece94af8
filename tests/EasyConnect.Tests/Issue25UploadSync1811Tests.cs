using EasyConnect.Communication.DCCP;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using Xunit;
using static EasyConnect.Tests.CommunicationForms;

namespace EasyConnect.Tests
{
    /// <summary>Settings > Upload and Download opened on a SYNC1811: its embedded form as the user meets it.</summary>
    [Collection("Communication")]
    public class Issue25UploadSync1811Tests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public Issue25UploadSync1811Tests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void UploadOpenedOnASync1811ShowsItsEmbeddedFormUsableAndDownloadShowsItWhole()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                string devID = null, closed;
                DevicesTests.AnswerMessageBox(() => (devID = cc.AddConverter(ConverterList.SYNC1811)) != null, out closed, null, "fclsSYNC1811Selector");
                Converter conv = cc.GetConverterObj(devID);
                try
                {
                    return new[]
                    {
                        Opened<fclsUploadFiles>(() => cc.Communicate(conv.Elementkey, ButtonID.VELDARIO_UPLOAD), form =>
                            form.cmbUploadType.Text + " " + Field<fclsSYNC1800Upload>(form, "sync1811UploadForm").Enabled),
                        Opened<fclsDownloadFiles>(() => cc.Communicate(conv.Elementkey, ButtonID.VELDARIO_DOWNLOAD), form =>
                            "fits " + (Field<fclsSYNC1800Download>(form, "sync1811DownForm").Right <= form.ClientSize.Width))
                    };
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                }
            });

            Assert.Equal(new[] { "Use WAN IP True", "fits True" }, shown);
        }
    }
}
