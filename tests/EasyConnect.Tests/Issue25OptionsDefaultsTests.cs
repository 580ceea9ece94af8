using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GeneralForms;
using Xunit;

namespace EasyConnect.Tests
{
    public partial class MainWindowHost
    {
        /// <summary>
        /// Tools/Options opened on the default settings and saved untouched. The result: the two
        /// time-outs shown, the two saved, the messages closed on the way.
        /// </summary>
        public string[] SaveOptionsUntouched()
        {
            return Run(() =>
            {
                EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
                int oldFrame = settings.DCCPFrameTimeOut, oldAck = settings.AckRcvTimeOut;
                foreach (string name in new[] { "DCCPFrameTimeOut", "AckRcvTimeOut" })
                    settings[name] = Convert.ToInt32(settings.Properties[name].DefaultValue);
                List<string> seen = new List<string>();
                string[] shown = null;
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (!(f is fclsOptions))
                        return false;
                    if (shown != null)
                        f.Close();
                    else
                    {
                        shown = new[] { f.Controls.Find("cmbRcvAckTimeOut", true)[0].Text, f.Controls.Find("DccpFrmTimeOuttxtbx", true)[0].Text };
                        Press((Button)f.Controls.Find("btnSave", true)[0]);
                    }
                    return true;
                });
                try
                {
                    Call("showOptionsForms", null, EventArgs.Empty);
                    string[] result = { shown[0], shown[1], settings.AckRcvTimeOut.ToString(), settings.DCCPFrameTimeOut.ToString(), string.Join("|", seen) };
                    settings.DCCPFrameTimeOut = oldFrame;
                    settings.AckRcvTimeOut = oldAck;
                    settings.Save();
                    return result;
                }
                finally
                {
                    guard.Stop();
                }
            });
        }
    }

    public class Issue25OptionsDefaultsTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public Issue25OptionsDefaultsTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void OptionsOnTheDefaultSettingsShowAndSaveBothTimeOuts()
        {
            Assert.Equal(new[] { "20", "30", "20000", "30", "" }, window.SaveOptionsUntouched());
        }
    }
}
