/*
 * Runs the SYNC1811's CoAP download and upload through the download and upload forms, closes the
 * upload form during a transfer, loads LAN settings from per-port files, and downloads to a
 * hot-standby pair, each as a job on the shared main window. Each test gets two GatewayDevice
 * objects of its own: the constructor starts them and Dispose stops them, since xUnit builds and
 * disposes the class once per test. The forms are driven through the CommunicationForms helpers
 * and reflection on their private members. Devices a test adds to the ConfigurationController
 * singleton are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.AppWrapper.Communication.DCCP;
using EasyConnect.Communication.DCCP;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.User_Interface.GeneralForms;
using Stubs.Device;
using Xunit;
using static EasyConnect.Tests.CommunicationForms;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The SYNC1811's CoAP download and upload through the download and upload forms, and the
    /// download to a hot-standby pair, against gateway stand-ins on 127.0.0.1 and 127.0.0.2 that ask
    /// for the user admin/secret.
    /// </summary>
    [Collection("Communication")]
    public class CommunicationUploadHsbTests : IClassFixture<MainWindowFixture>, IDisposable
    {
        private readonly MainWindowHost window;
        private readonly GatewayDevice main, standby;

        public CommunicationUploadHsbTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
            // The SYNC1811 forms send CoAP to the standard port.
            main = new GatewayDevice("127.0.0.1", 2500, 2501, 5683, 14712) { UserName = "admin", Password = "secret" };
            // The standby expects the same user as main, so in the hot-standby test only the
            // standby password typed into the sign-in decides whether the standby refuses.
            standby = new GatewayDevice("127.0.0.2", 2500, 2501, 5683, 14712) { UserName = "admin", Password = "secret" };
            main.Start();
            standby.Start();
        }

        /// <summary>
        /// Runs after each test, so the ports are free again before the next test's constructor
        /// starts new devices on them.
        /// </summary>
        public void Dispose()
        {
            main.Dispose();
            standby.Dispose();
        }

        /// <summary>
        /// Answer leaves the form it is given open and only answers or closes other modal forms.
        /// Passing the outer host keeps the download or upload form open while the embedded form's
        /// private handler runs with a null sender.
        /// </summary>
        private static List<string> clickOn(Form host, Form form, string handler)
        {
            return Answer(host, () => form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
        }

        [Fact]
        public void Sync1811ConfigurationGoesDownAndComesBackOverCoapAndASync221KeepsItsLayout()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                string devID = null, closed;
                // devID is set inside the lambda, so it holds AddConverter's key once
                // AnswerMessageBox has closed the device-type selector.
                DevicesTests.AnswerMessageBox(() => (devID = cc.AddConverter(ConverterList.SYNC1811)) != null, out closed, null, "fclsSYNC1811Selector");
                Converter conv = cc.GetConverterObj(devID);
                List<Parameter> changed;
                // DEVTYPE is changed through the device controller rather than assigned, unlike
                // BAUD on the next line. The 9600 set there is what the upload must bring back in
                // the imported device.
                cc.GetDeviceController(devID).ModifyParameter(conv.Elementkey, (Parameter)conv.Parameters["DEVTYPE"], "1", out changed, UpdateType.MODIFY);
                ((Parameter)conv.GetObjFromElementType(ElementType.SerialPortS1).Parameters["BAUD"]).XmlInnerText = "9600";
                // The SYNC221 is only for the last check: its download form is expected to show
                // the pnlConf panel.
                Converter sync221 = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                // Snapshot of the project's devices; the device the upload creates is found later
                // as the one missing from it.
                List<GenericObject> before = cc.GetAllDevices();
                try
                {
                    // The download opens on the SYNC1811 itself, and the embedded CoAP form is
                    // aimed at main before its download handler runs.
                    string down = Opened<fclsDownloadFiles>(() => cc.Communicate(conv.Elementkey, ButtonID.VELDARIO_DOWNLOAD), form =>
                    {
                        fclsSYNC1800Download coap = Field<fclsSYNC1800Download>(form, "sync1811DownForm");
                        Field<Control>(coap, "ipAddrConnect").Text = "127.0.0.1";
                        // The embedded form as the user meets it: in its panel's corner, usable.
                        return coap.Location + " " + coap.Enabled + " " + string.Join(" / ", clickOn(form, coap, "btnDownload_Click"));
                    });
                    // The upload opens on the whole network through the Devices key, so a
                    // successful upload adds a new device rather than changing conv.
                    string up = Opened<fclsUploadFiles>(() => cc.Communicate(ElementType.Devices.ToString(), ButtonID.VELDARIO_UPLOAD), form =>
                    {
                        form.cmbUploadType.SelectedIndex = 1;
                        fclsSYNC1800Upload coap = Field<fclsSYNC1800Upload>(form, "sync1811UploadForm");
                        Field<Control>(coap, "ipAddrConnect").Text = "127.0.0.1";
                        return string.Join(" / ", clickOn(form, coap, "btnUpload_Click"));
                    });
                    // Except leaves only the devices the upload created. SingleOrDefault gives
                    // null when there is none, reported as none, and throws if there are several.
                    Converter back = cc.GetAllDevices().Except(before).OfType<Converter>().SingleOrDefault();
                    string layout = Opened<fclsDownloadFiles>(() => cc.Communicate(sync221.Elementkey, ButtonID.VELDARIO_DOWNLOAD), form => "DCCP layout " + Field<Panel>(form, "pnlConf").Visible);
                    // The imported device is removed here, because the finally block deletes only
                    // the two devices this job added.
                    if (back != null)
                        cc.DeleteElement(back.Elementkey);
                    // The results in order: the download's location, enabled state and messages,
                    // the upload's messages, the imported device's type and baud, and the SYNC221
                    // layout.
                    return new[] { down, up, back == null ? "none" : back.converterType + " " + ((Parameter)back.GetObjFromElementType(ElementType.SerialPortS1).Parameters["BAUD"]).XmlInnerText, layout };
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                    cc.DeleteElement(sync221.Elementkey);
                }
            });

            Assert.StartsWith("{X=0,Y=0} True ", shown[0]);
            Assert.Contains("Successfully completed the download operation", shown[0]);
            Assert.Contains("Successfully uploaded the configuration.", shown[1]);
            Assert.Equal("SYNC1811 9600", shown[2]);
            Assert.Equal("DCCP layout True", shown[3]);
        }

        /// <summary>Settings > Upload and Download opened on a SYNC1811: its embedded form as the user meets it.</summary>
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

            // The upload type combo is read as it opens, untouched, followed by the embedded
            // form's Enabled. fits compares the embedded form's right edge with the download
            // form's client width.
            Assert.Equal(new[] { "Use WAN IP True", "fits True" }, shown);
        }

        /// <summary>Upload over WAN to an address no device answers, the form closed while it waits.</summary>
        [Fact]
        public void ClosingTheUploadFormStopsItsRunningSync1811Transfer()
        {
            string shown = window.RunJob(() =>
            {
                try
                {
                    return Opened<fclsUploadFiles>(() => ConfigurationController.Instance().Communicate(ElementType.Devices.ToString(), ButtonID.VELDARIO_UPLOAD), form =>
                    {
                        // The same upload type index as in the round-trip test; the embedded form
                        // is then aimed at 127.0.0.3.
                        form.cmbUploadType.SelectedIndex = 1;
                        fclsSYNC1800Upload coap = Field<fclsSYNC1800Upload>(form, "sync1811UploadForm");
                        Field<Control>(coap, "ipAddrConnect").Text = "127.0.0.3";
                        DateTime closed = DateTime.MaxValue;
                        // This Windows Forms timer ticks on this thread, so it fires only while
                        // the upload handler lets messages through. After 1.5 s it records the
                        // time and closes the form.
                        using (Timer close = new Timer { Interval = 1500 })
                        {
                            close.Tick += delegate { close.Stop(); closed = DateTime.Now; form.Close(); };
                            close.Start();
                            // clickOn returns when the upload handler does. The time from the
                            // form's close to here must be under 5 s for the result to be stopped.
                            clickOn(form, coap, "btnUpload_Click");
                        }
                        // The request is otherwise sent again for some 20 s.
                        return (DateTime.Now - closed).TotalSeconds < 5 ? "stopped" : "still running";
                    });
                }
                finally
                {
                    // Cleared even when the job throws, so no later transfer reports to this
                    // closed form.
                    EasyConnect.AppWrapper.CallbackDefinitions.notifyMsgCallback = null;
                    EasyConnect.AppWrapper.CallbackDefinitions.invokeUIFormCallback = null;
                }
            });

            Assert.Equal("stopped", shown);
        }

        /// <summary>
        /// The LAN update from the settings files, one a port, each line name, IP, subnet and
        /// gateway as the upload writes them, by the upload form and by the upload that loads the
        /// files into the project: a port with no gateway keeps its place.
        /// </summary>
        [Fact]
        public void LanUpdateLoadsEachPortsFieldsWhenAPortHasNoGateway()
        {
            string shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                string devID = cc.AddConverter(ConverterList.SYNC3000S12R4);
                Converter conv = cc.GetConverterObj(devID);
                // A folder unique to this run, named with a new GUID, holds the two port files and
                // is deleted with them in finally.
                string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lan-" + Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(folder);
                try
                {
                    string[] files = { System.IO.Path.Combine(folder, "eth0.conf"), System.IO.Path.Combine(folder, "eth1.conf") };
                    // The fields are separated by NUL characters; WriteAllLines ends the single
                    // line with a newline.
                    System.IO.File.WriteAllLines(files[0], new[] { "eth0\0" + "10.0.0.5\0" + "255.0.0.0\0" + "10.0.0.1" });
                    // eth1's line ends in a separator with nothing after it, which gives an empty
                    // gateway.
                    System.IO.File.WriteAllLines(files[1], new[] { "eth1\0" + "192.168.1.5\0" + "255.255.255.0\0" });
                    string loaded;
                    try
                    {
                        EasyConnect.AppWrapper.ECObjectController.uploadLanSettings(conv.Elementkey, 2, files, new List<DCCPCommnDefinitions.ReduntantIPInf>());
                        loaded = Ports(conv);
                    }
                    catch (Exception e)
                    {
                        // An exception becomes its type name in the result, so the form's load
                        // below still runs and both outcomes are compared at once.
                        loaded = e.GetType().Name;
                    }
                    return loaded + " / " + Opened<fclsUploadFiles>(() => cc.Communicate(conv.Elementkey, ButtonID.VELDARIO_UPLOAD), form =>
                    {
                        // The port count and the file list are private fields of the form, set
                        // here by reflection before its uploadLanSettings runs on devID.
                        typeof(fclsUploadFiles).GetField("ethCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 2);
                        // Six slots with only the first two filled; the null entries lie beyond
                        // the port count of 2.
                        typeof(fclsUploadFiles).GetField("dstLanSettings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new[] { files[0], files[1], null, null, null, null });
                        try
                        {
                            form.uploadLanSettings(devID);
                        }
                        catch (Exception e)
                        {
                            return e.GetType().Name;
                        }
                        return Ports(conv);
                    });
                }
                finally
                {
                    EasyConnect.AppWrapper.CallbackDefinitions.notifyMsgCallback = null;
                    EasyConnect.AppWrapper.CallbackDefinitions.invokeUIFormCallback = null;
                    System.IO.Directory.Delete(folder, true);
                    cc.DeleteElement(conv.Elementkey);
                }
            });

            Assert.Equal("10.0.0.5 255.0.0.0 10.0.0.1 | 192.168.1.5 255.255.255.0  / 10.0.0.5 255.0.0.0 10.0.0.1 | 192.168.1.5 255.255.255.0 ", shown);
        }

        private static string Ports(Converter conv) => string.Join(" | ", conv.GetLanSettingsObj().ChildList.Take(2).Select(port =>
            string.Join(" ", new[] { "Ip", "Subnet", "Gateway" }.Select(key => ((Parameter)port.Parameters[key]).XmlInnerText))));

        [Fact]
        public void HotStandbyPairIsSignedInTogetherAndRefusesAWrongUser()
        {
            // The same download runs twice, first with a wrong standby password and then with the
            // right one. ToArray makes both runs happen inside RunJob; Select alone is lazy and
            // would run them only when enumerated outside it.
            string[] shown = window.RunJob(() => new[] { "wrong", "secret" }.Select(standbyPassword =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                // Each run builds its own SYNC211 with an HSB_Master channel whose PHY is TCP, and
                // deletes it in finally.
                string hsb = cc.AddConverterChilds(conv.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, ProtocolList.getProtocol("HSB_Master")).key;
                ((Parameter)cc.GetObject(hsb).Parameters["PHY"]).XmlInnerText = "TCP";
                try
                {
                    return Opened<fclsDownloadFiles>(() => cc.Communicate(conv.Elementkey, ButtonID.VELDARIO_DOWNLOAD), form =>
                    {
                        Field<Control>(form, "ipAddressMain").Text = "127.0.0.1";
                        Field<Control>(form, "ipAddressStandby").Text = "127.0.0.2";
                        Field<CheckBox>(form, "chkBxConfigFile").Checked = true;
                        string status = "no status";
                        // Each modal form is handled once; without this set, the 50 ms timer would
                        // queue the same answer again while the first is still pending.
                        HashSet<Form> seen = new HashSet<Form>();
                        using (Timer answer = new Timer { Interval = 50 })
                        {
                            // The pair's sign-in is answered, the status window's list read and applied.
                            answer.Tick += delegate
                            {
                                // ToList copies the matching forms before any is closed.
                                // BeginInvoke runs each answer on the box's thread after the tick
                                // returns.
                                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != form && seen.Add(f)).ToList())
                                    box.BeginInvoke((Action)(() =>
                                    {
                                        if (box is fclsHsbAuthenticate)
                                        {
                                            Field<TextBox>(box, "txtBxUserName1").Text = Field<TextBox>(box, "txtBxUserName2").Text = "admin";
                                            Field<TextBox>(box, "txtBxPassword1").Text = "secret";
                                            Field<TextBox>(box, "txtBxPassword2").Text = standbyPassword;
                                            Field<Button>(box, "btnOK").PerformClick();
                                        }
                                        else if (box is fclsHSBDownloadStatus)
                                        {
                                            fclsHSBDownloadStatus list = (fclsHSBDownloadStatus)box;
                                            status = string.Join(" | ", list.lstVwStatus.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                                            // Apply is pressed when the window offers it, which
                                            // shows up as the apply command on both devices;
                                            // otherwise the window is closed.
                                            if (list.btnApply.Visible)
                                                list.btnApply.PerformClick();
                                            else
                                                box.Close();
                                        }
                                        else
                                            box.Close();
                                    }));
                            };
                            answer.Start();
                            // The download handler runs while the timer keeps answering; status is
                            // read after the handler returns.
                            form.GetType().GetMethod("buttonDownload_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                        }
                        return status;
                    });
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                }
            }).ToArray());

            // In the wrong-password run, main still takes the file while the standby is refused;
            // in the second run the standby takes it too.
            Assert.Contains("127.0.0.1 Configuration file " + Resource.successfullydownloaded, shown[0]);
            Assert.Contains("127.0.0.2 Access denied", shown[0]);
            Assert.Contains("127.0.0.2 Configuration file " + Resource.successfullydownloaded, shown[1]);
            Assert.True(standby.Files.ContainsKey(DCCPCommnWrapper.REMOTE_CONFIG_FILE));
            // The devices log each command as the decimal text of its byte, so the apply button's
            // ID is converted the same way before comparing.
            Assert.Contains(((byte)ButtonID.VELDARIO_APPLY_CONFIG).ToString(), main.Commands);
            Assert.Contains(((byte)ButtonID.VELDARIO_APPLY_CONFIG).ToString(), standby.Commands);
        }
    }
}
