using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EasyConnect.AppWrapper.Communication.DCCP;
using EasyConnect.Communication.DCCP;
using EasyConnect.Communication.RALBETOModule;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Communication.DCCP.PacketCapture;
using Stubs.Device;
using Xunit;
using static EasyConnect.Tests.CommunicationForms;

namespace EasyConnect.Tests
{
    /// <summary>The device tests share the configurator's fixed DCCP ports: one collection, run alone.</summary>
    [CollectionDefinition("Communication", DisableParallelization = true)]
    public class CommunicationCollection
    {
    }

    /// <summary>Drives the communication forms as the user does.</summary>
    internal static class CommunicationForms
    {
        /// <summary>
        /// Reads a field by name from the object's runtime type, public or not. A missing name
        /// gives a null FieldInfo and so a NullReferenceException, and private fields declared in a
        /// base class are not found this way.
        /// </summary>
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs a handler of the form: the device sign-in it opens is answered with the stand-in's
        /// (or any) user, a question (or a dialog's btnYes) is answered Yes, each other message box is closed, and a
        /// dialog left open after 20 s is closed. Returns the message boxes' texts.
        /// </summary>
        internal static List<string> Click(object form, string handler)
        {
            // The handler gets a null sender and EventArgs.Empty, as from a click; an exception
            // inside it reaches the caller wrapped in a TargetInvocationException.
            return Answer(form, () => form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));
        }

        /// <summary>Runs the action on the form as Click does.</summary>
        internal static List<string> Answer(object form, Action action)
        {
            // Texts are collected in the order boxes are handled. A box answered with Yes that
            // closes itself is recorded once, but one still open at the deadline is recorded again
            // when it is closed.
            List<string> texts = new List<string>();
            // After this deadline nothing more is answered: every modal form the timer finds is
            // closed, including ones already answered.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            HashSet<Form> answered = new HashSet<Form>();
            // The timer ticks on this thread, so boxes are handled only while action pumps
            // messages, for example inside a modal loop. Disposing the timer when action returns
            // stops the answering.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the open forms first, because closing one changes
                    // Application.OpenForms. The form passed in is never touched.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != form).ToList())
                    {
                        // answered.Add is evaluated last, so a sign-in counts as answered only
                        // before the deadline and only the first time it is seen.
                        if (box is fclsAuthenticateRoute && DateTime.Now < deadline && answered.Add(box))
                        {
                            // The sign-in may run on a worker's thread: it is answered on its own.
                            box.BeginInvoke((Action)(() =>
                            {
                                // The fields are looked up on fclsAuthenticateRoute itself, and
                                // its OK handler is invoked directly rather than through a button.
                                FieldInfo[] fields = typeof(fclsAuthenticateRoute).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                                ((TextBox)fields.Single(f => f.Name == "txtBxUserName").GetValue(box)).Text = "admin";
                                ((TextBox)fields.Single(f => f.Name == "txtBxPassword").GetValue(box)).Text = "secret";
                                typeof(fclsAuthenticateRoute).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { null, EventArgs.Empty });
                            }));
                            continue;
                        }
                        // The Yes button is searched among the box's direct buttons and any nested
                        // control named btnYes. The mnemonic ampersand is dropped before
                        // comparing, so &Yes matches.
                        Button yes = box.Controls.OfType<Button>().Concat(box.Controls.Find("btnYes", true).OfType<Button>()).FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                        if (yes != null && DateTime.Now < deadline && answered.Add(box))
                        {
                            texts.Add(text(box));
                            // PerformClick is queued with BeginInvoke and runs after this tick
                            // returns.
                            box.BeginInvoke((Action)yes.PerformClick);
                            continue;
                        }
                        // An answered box that is still open is left alone until the deadline,
                        // which gives its queued answer time to close it.
                        if (answered.Contains(box) && DateTime.Now < deadline)
                            continue;
                        // Any other modal form has its text recorded and is closed at once.
                        texts.Add(text(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>Mono's message box draws its text and keeps it in a field of its own.</summary>
        private static string text(Form box)
        {
            // Joins every non-public string field of the box's runtime type with spaces. A null
            // field adds an empty piece, so the text can hold extra spaces.
            return string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
        }

        /// <summary>
        /// Runs open (a main-window command that shows a T modally), runs job on that form
        /// once it is up, then closes it; message boxes before it are closed. Returns job's result (null when no T opened within 20 s).
        /// </summary>
        internal static string Opened<T>(Action open, Func<T, string> job) where T : Form
        {
            string result = null;
            DateTime deadline = DateTime.Now.AddSeconds(20);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // Only a visible T counts, so a T that is created but not yet shown is waited
                    // for.
                    T shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (shown == null)
                    {
                        // A message box on the way to the form is closed.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                            box.Close();
                        return;
                    }
                    // The timer stops before job runs, so a job that opens modal forms of its own
                    // does not re-enter this tick.
                    timer.Stop();
                    // A form that comes later is closed unused, so that the test fails instead of waiting.
                    if (DateTime.Now < deadline)
                        result = job(shown);
                    // Closing the form ends the modal show that open is waiting in, so open
                    // returns and the timer is disposed.
                    shown.Close();
                };
                timer.Start();
                open();
            }
            return result;
        }

        /// <summary>
        /// Adds a SYNC211 to the project (prepare may add to it), runs the main window's command
        /// button on it (or on the whole network) and job on the form T it opens, then deletes it.
        /// </summary>
        internal static string OpenedOnNewDevice<T>(ButtonID button, bool wholeNetwork, Action<ConfigurationController, Converter> prepare, Func<T, Converter, string> job) where T : Form
        {
            ConfigurationController cc = ConfigurationController.Instance();
            // Each call adds a fresh SYNC211 and deletes it in finally, even when open or job
            // throws.
            Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
            try
            {
                if (prepare != null)
                    prepare(cc, conv);
                // With wholeNetwork the command goes to the Devices element key instead of the
                // device's own key; job still receives conv.
                return Opened<T>(() => cc.Communicate(wholeNetwork ? ElementType.Devices.ToString() : conv.Elementkey, button), form => job(form, conv));
            }
            finally
            {
                cc.DeleteElement(conv.Elementkey);
            }
        }

        internal static void PumpUntil(Func<bool> done)
        {
            // At most 100 rounds of DoEvents and a 50 ms sleep, about 5 s. It returns silently
            // when done never holds, so the caller checks the outcome itself.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// The device jobs that need the project (its devices, channels and settings), run on the
    /// main window's thread against the gateway stand-in on 127.0.0.1.
    /// </summary>
    [Collection("Communication")]
    public class CommunicationWindowTests : IClassFixture<MainWindowFixture>, IDisposable
    {
        private readonly MainWindowHost window;
        private readonly GatewayDevice device;

        public CommunicationWindowTests(MainWindowFixture fixture)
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
        public void SettingsPackagesGoToTheDevicesSystemFolders()
        {
            string done = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                // An SNMP element is added under Settings, so the SNMP Settings package has
                // content to send.
                cc.AddConverterChilds(conv.GetChild(ElementType.Settings).Elementkey, ElementType.SNMP);
                try
                {
                    // The form is bypassed: the download parameters are built from a dictionary of
                    // ticked items and one of connection settings, and downloadFunc is called
                    // directly.
                    var items = new Dictionary<string, bool> { { "SNMP Settings", true } };
                    var settings = new Dictionary<string, string>
                    {
                        { "ipAddress", "127.0.0.1" }, { "selDev", ConverterList.SYNC211.ToString() },
                        { "devID", KeyGenerator.GetDeviceID(conv.Elementkey) }, { "elementKey", conv.Elementkey }
                    };
                    // The remaining DownloadParams arguments are null or default, and
                    // downloadFunc's result is kept only for the assertion message.
                    var down = new CommParams { funcType = FUNCType.Download, paramlist = new object[] { new DownloadParams(items, settings, null, default(UpdatePacakgeInfo), null) } };
                    return new DCCPCommnWrapper().downloadFunc(down, false).ToString();
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                }
            });

            // The GatewayDevice keeps each received file under its device path; the list of paths
            // is printed when this one is missing.
            Assert.True(device.Files.ContainsKey("/etc/snmp/snmpd.conf"), done + " / " + string.Join(",", device.Files.Keys));
            Assert.Contains("syslocation", System.Text.Encoding.ASCII.GetString(device.Files["/etc/snmp/snmpd.conf"]));
        }

        [Fact]
        public void TrafficMonitorListsThePacketsOfTheChosenChannel()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                cc.AddConverterChilds(conv.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                // The monitor is built directly on conv, not through a command button, and closed
                // in finally.
                fclsDiagnostics monitor = new fclsDiagnostics(conv);
                try
                {
                    monitor.Show();
                    Field<Control>(monitor, "ipConnect").Text = "127.0.0.1";
                    Field<CheckBox>(monitor, "chkBxChannel1").Checked = true;
                    Field<ComboBox>(monitor, "cmbChannel1").SelectedIndex = 0;
                    // btnStartStopLog_Click starts the log here, and the second call below stops
                    // it.
                    List<string> boxes = Click(monitor, "btnStartStopLog_Click");
                    ListBox packets = Field<ListBox>(monitor, "lstBxChannel1");
                    // Waits up to about 5 s for the first packet; without one the result is none,
                    // and the assertion prints both values.
                    PumpUntil(() => packets.Items.Count > 0);
                    string first = packets.Items.Count > 0 ? Convert.ToString(packets.Items[0]) : "none";
                    Click(monitor, "btnStartStopLog_Click");
                    return new[] { first, string.Join("|", boxes) };
                }
                finally
                {
                    monitor.Close();
                    cc.DeleteElement(conv.Elementkey);
                }
            });

            Assert.True(shown[0].Contains("01 03 00 00 00 0A"), string.Join(" / ", shown));
        }

        [Fact]
        public void PacketCaptureStartsAndStopsOnTheChosenPort()
        {
            // The GatewayDevice is set to the same model that the form picks below.
            device.Model = "SYNC211";
            string[] shown = window.RunJob(() =>
            {
                using (fclsEthPacketCapture capture = new fclsEthPacketCapture(null))
                {
                    Field<Control>(capture, "ipConnect").Text = "127.0.0.1";
                    // updatedConvList pairs a display key with a model; the combo holds the key
                    // whose model prints as SYNC211.
                    Field<ComboBox>(capture, "cmbBxDevModels").SelectedItem = ApplicationData.updatedConvList.First(m => m.Value.ToString() == "SYNC211").Key;
                    Field<Control>(capture, "textCaptureSize").Text = "100";
                    Field<Control>(capture, "textCapturePeriod").Text = "60";
                    // Start and stop each go through Click. Their messages are concatenated, and
                    // exactly one per click is expected.
                    return Click(capture, "buttonStart_Click").Concat(Click(capture, "btnStop_Click")).ToArray();
                }
            });

            Assert.Equal(2, shown.Length);
            Assert.Contains("Started Successfully", shown[0]);
            Assert.Contains("Stopped Successfully", shown[1]);
            Assert.False(device.PacketCaptureRunning);
            // Start and stop are both sent as the packet capture command, so it appears twice in
            // the log.
            Assert.Equal(2, device.Commands.Count(c => c == ((byte)ButtonID.VELDARIO_ETH_PACKET_CAPTURE).ToString()));
        }

        [Fact]
        public void ResetSettingsAsksTheDeviceToDropTheTickedPackages()
        {
            string[] shown = window.RunJob(() =>
            {
                using (var reset = new EasyConnect.UserInterface.Communication.DCCP.ResetSettings.fclsResetSettings(string.Empty))
                {
                    // Reading Handle creates the form's window without showing the form.
                    IntPtr shown = reset.Handle;
                    Field<Control>(reset, "ipAddrConnect").Text = "127.0.0.1";
                    Field<ComboBox>(reset, "cmbDeviceModel").SelectedItem = ApplicationData.updatedConvList.First(m => m.Value.ToString() == "SYNC211").Key;
                    Field<CheckBox>(reset, "chkSNMPSettings").Checked = true;
                    // The single recorded message must be the restart notice.
                    return Click(reset, "btnReset_Click").ToArray();
                }
            });

            Assert.Contains(Resource.deviceisabouttorestart, Assert.Single(shown));
            Assert.Contains(((byte)ButtonID.VELDARIO_RESET_SETTINGS).ToString(), device.Commands);
        }

        [Fact]
        public void FirmwareUpdateSendsTheGpcImageAfterSignIn()
        {
            string[] shown = window.RunJob(() =>
            {
                // The image goes into a shared temp folder; its file name, gpc, is also the name
                // it takes on the device.
                string gpc = Path.Combine(Path.GetTempPath(), "CommunicationFirmware", "gpc");
                Directory.CreateDirectory(Path.GetDirectoryName(gpc));
                File.WriteAllText(gpc, "firmware image");
                using (var update = new fclsUpdateConfigurator(string.Empty, ButtonID.VELDARIO_UPDATE))
                {
                    Field<Control>(update, "ipConnect").Text = "127.0.0.1";
                    Field<ComboBox>(update, "cmbBxDevModels").SelectedItem = ApplicationData.updatedConvList.First(m => m.Value.ToString() == "SYNC211").Key;
                    Field<CheckBox>(update, "checkBoxGPC").Checked = true;
                    Field<Control>(update, "textBoxGPC").Text = gpc;
                    // The sign-in that Click answers adds no text, so the two expected messages
                    // come from the update itself.
                    return Click(update, "buttonUpdateOK_Click").ToArray();
                }
            });

            Assert.Equal(2, shown.Length);
            Assert.Equal("firmware image", System.Text.Encoding.ASCII.GetString(device.Files["/home/lite/update/gpc/gpc"]));
        }

        /// <summary>A ticked KSGL with its image chosen is ready to update; GPC and DCCP are not asked for.</summary>
        [Fact]
        public void FirmwareUpdateOfAKsglTakesItsImageAlone()
        {
            string[] shown = window.RunJob(() =>
            {
                string image = Path.Combine(Path.GetTempPath(), "CommunicationFirmware", "ksgl.img");
                Directory.CreateDirectory(Path.GetDirectoryName(image));
                File.WriteAllText(image, "ksgl image");
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.KSGL_S));
                try
                {
                    using (var update = new EasyConnect.Communication.DCCP.Update.fclsUpdateFirmware(conv.Elementkey, ButtonID.VELDARIO_UPDATE))
                    {
                        // The device's row is found by its name in column 1; column 0 is the tick
                        // and column 2 the IP address.
                        DataGridViewRow row = Field<DataGridView>(update, "dgvSettings").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == ((Parameter)conv.Parameters["Name"]).CellValue);
                        row.Cells[0].Value = true;
                        row.Cells[2].Value = "127.0.0.1";
                        Field<Control>(update, "textBoxKSGLS").Text = image;
                        bool ready = false;
                        // validateForm is private and returns a bool. Running it inside Answer
                        // records any box it raises, and the expected result has none.
                        List<string> boxes = Answer(update, () => ready = (bool)update.GetType().GetMethod("validateForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(update, null));
                        return new[] { ready.ToString() }.Concat(boxes).ToArray();
                    }
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                }
            });

            Assert.Equal(new[] { "True" }, shown);
        }

        /// <summary>Update on a ticked device that does not answer: its row shows why, written on the form's thread.</summary>
        [Fact]
        public void FirmwareUpdateOfATickedDeviceShowsItsStatusFromTheFormsThread()
        {
            string[] shown = window.RunJob(() =>
            {
                string gpc = Path.Combine(Path.GetTempPath(), "CommunicationFirmware", "gpc");
                Directory.CreateDirectory(Path.GetDirectoryName(gpc));
                File.WriteAllText(gpc, "firmware image");
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                try
                {
                    using (var update = new EasyConnect.Communication.DCCP.Update.fclsUpdateFirmware(conv.Elementkey, ButtonID.VELDARIO_UPDATE))
                    {
                        update.Show();
                        DataGridView grid = Field<DataGridView>(update, "dgvSettings");
                        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == ((Parameter)conv.Parameters["Name"]).CellValue);
                        row.Cells[0].Value = true;
                        // Nothing listens there: the connection is refused.
                        row.Cells[2].Value = "127.0.0.3";
                        Field<CheckBox>(update, "checkBoxGPC").Checked = true;
                        Field<Control>(update, "textBoxGPC").Text = gpc;
                        List<int> threads = new List<int>();
                        // Every change to column 3, the status column, records the thread it ran
                        // on.
                        grid.CellValueChanged += (s, e) => { if (e.ColumnIndex == 3) threads.Add(Thread.CurrentThread.ManagedThreadId); };
                        Click(update, "btnUpdate_Click");
                        // Waits up to about 5 s for the status to leave Resource.ready.
                        PumpUntil(() => Convert.ToString(row.Cells[3].Value) != Resource.ready);
                        // Only thread ids other than this one are kept, so an empty string means
                        // each status write ran on the form's thread.
                        return new[] { Convert.ToString(row.Cells[3].Value), string.Join(",", threads.Distinct().Where(t => t != Thread.CurrentThread.ManagedThreadId)) };
                    }
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                }
            });

            Assert.Equal(new[] { Resource.operationnotsupportedincipenableddeviceperformtheoperationindividually, "" }, shown);
        }

        [Fact]
        public void DownloadOffersTheDccpUpgradeAndSendsTheShippedDccp()
        {
            string shown = window.RunJob(() =>
            {
                // The DCCP image is looked up per model under the program's startup folder; the
                // folder is created here and removed in finally.
                string folder = Path.Combine(Application.StartupPath, "DCCP");
                Directory.CreateDirectory(Path.Combine(folder, "SYNC211"));
                File.WriteAllText(Path.Combine(folder, "SYNC211", "dccp.bin"), "dccp image");
                // With UpgradeDccp on, the download is expected to send that image along; the
                // setting is turned off again in finally.
                Properties.Settings.Default.UpgradeDccp = true;
                try
                {
                    return OpenedOnNewDevice<EasyConnect.Communication.DCCP.fclsDownloadFiles>(ButtonID.VELDARIO_DOWNLOAD, false,
                        (cc, conv) => cc.AddConverterChilds(conv.GetChild(ElementType.Settings).Elementkey, ElementType.SNMP), (form, conv) =>
                    {
                        Field<Control>(form, "ipAddrConnect").Text = "127.0.0.1";
                        // The SNMP element added in prepare gives this checkbox something to send.
                        Field<CheckBox>(form, "chkSNMPSettings").Checked = true;
                        return string.Join(" / ", Click(form, "buttonDownload_Click"));
                    });
                }
                finally
                {
                    Properties.Settings.Default.UpgradeDccp = false;
                    Directory.Delete(folder, true);
                    // The download form's callbacks stay registered after it is gone.
                    EasyConnect.AppWrapper.CallbackDefinitions.notifyMsgCallback = null;
                    EasyConnect.AppWrapper.CallbackDefinitions.invokeUIFormCallback = null;
                }
            });

            Assert.True(device.Files.ContainsKey("/home/lite/update/dccp/dccp.bin"), shown + " / " + string.Join(",", device.Files.Keys) + " / " + string.Join(",", device.Commands));
            Assert.True(device.Files.ContainsKey("/etc/snmp/snmpd.conf"), shown);
        }

        [Fact]
        public void UpdatePackageChosenInTheAdvancedDownloadGoesWithThePackage()
        {
            string shown = window.RunJob(() =>
            {
                string package = Path.Combine(Path.GetTempPath(), "CommunicationPackage", "update_pkg");
                Directory.CreateDirectory(Path.GetDirectoryName(package));
                File.WriteAllText(package, "#4b4c4b5550445631\npackage");
                // isAdvancedMode makes the download command open fclsGenericDownload, the type
                // that OpenedOnNewDevice waits for here; it is reset in finally.
                ApplicationData.isAdvancedMode = true;
                try
                {
                    return OpenedOnNewDevice<EasyConnect.UserInterface.Communication.REST.fclsGenericDownload>(ButtonID.VELDARIO_DOWNLOAD, false, null, (generic, conv) =>
                    {
                        // The package chooser opens from btnPackage, and Opened closes it after
                        // its OK is clicked with SNMP selected.
                        Opened<EasyConnect.Communication.DCCP.VersionInformation.fclsUpdatePackageChooser>(generic.btnPackage.PerformClick, chooser =>
                        {
                            Field<RadioButton>(chooser, "radioBtnSnmp").Checked = true;
                            return string.Join(" / ", Click(chooser, "btnOK_Click"));
                        });
                        // generic.Enabled is checked after each nested modal form closes, so the
                        // owner form is usable again.
                        Assert.True(generic.Enabled);
                        // A nested download form opens from btnDownload and sends the update
                        // package named in its own text box.
                        string sent = Opened<EasyConnect.Communication.DCCP.fclsDownloadFiles>(generic.btnDownload.PerformClick, download =>
                        {
                            Field<Control>(download, "ipAddrConnect").Text = "127.0.0.1";
                            Field<CheckBox>(download, "chkUpdatePack").Checked = true;
                            Field<Control>(download, "txtUpdatePack").Text = package;
                            return string.Join(" / ", Click(download, "buttonDownload_Click"));
                        });
                        Assert.True(generic.Enabled);
                        return sent;
                    });
                }
                finally
                {
                    ApplicationData.isAdvancedMode = false;
                    EasyConnect.AppWrapper.CallbackDefinitions.notifyMsgCallback = null;
                    EasyConnect.AppWrapper.CallbackDefinitions.invokeUIFormCallback = null;
                }
            });

            Assert.True(device.Files.ContainsKey("/home/lite/out/UpdateVersion.txt"), shown + " / " + string.Join(",", device.Files.Keys));
            // The end of the version file names the package picked in the chooser.
            Assert.EndsWith("SNMP 1.0.0", System.Text.Encoding.ASCII.GetString(device.Files["/home/lite/out/UpdateVersion.txt"]));
        }

        [Fact]
        public void PppFileIsSentToTheDevicesPppFolder()
        {
            // The file's name, options, is the name it takes under /etc/ppp on the device.
            string shown = window.RunJob(() => OpenedOnNewDevice<fclsDownloadFile>(ButtonID.VELDARIO_UPDATE_PPP_FILES, false, null, (form, conv) =>
            {
                string file = Path.Combine(Path.GetTempPath(), "CommunicationPpp", "options");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "noauth");
                form.txtIPAddress.Text = "127.0.0.1";
                form.txtFile.Text = file;
                // btnOK.PerformClick is public, so Answer runs it directly instead of through
                // Click's reflection.
                return string.Join(" / ", Answer(form, form.btnOK.PerformClick));
            }));

            Assert.True(device.Files.ContainsKey("/etc/ppp/options"), shown);
            Assert.Equal("noauth", System.Text.Encoding.ASCII.GetString(device.Files["/etc/ppp/options"]));
        }

        [Fact]
        public void IPConfigurationSetsTheAddressOfTheChosenInterface()
        {
            string[] shown = window.RunJob(() =>
            {
                // The form is built over the CommnSettingsController instance, not on a device of
                // the project.
                using (var config = new fclsIPConfigurator(EasyConnect.Communication.CommnSettingsController.Instance()))
                {
                    Field<Control>(config, "ipAddrConnect").Text = "127.0.0.1";
                    Field<Control>(config, "ipAddressIP").Text = "127.0.0.3";
                    Field<Control>(config, "ipAddressSubnetMask").Text = "255.0.0.0";
                    Field<Control>(config, "ipAddressGateway").Text = "127.0.0.1";
                    // DialogResult is read after the save, and OK is expected as the last entry.
                    return Click(config, "btnSave_Click").Concat(new[] { config.DialogResult.ToString() }).ToArray();
                }
            });

            Assert.Equal(DialogResult.OK.ToString(), shown.Last());
            Assert.Equal(new[] { "eth0", "127.0.0.3", "255.0.0.0" }, new[] { device.Interfaces[0].Name, device.Interfaces[0].IP, device.Interfaces[0].Mask });
        }

        [Fact]
        public void GeneralLogIsStartedOnTheDeviceAndSavedHere()
        {
            string saved = window.RunJob(() =>
            {
                // The log's target file; if it is missing, the result lists the messages instead.
                string file = Path.Combine(Path.GetTempPath(), "CommunicationGenLog", "dialup.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                List<string> shown = new List<string>();
                using (var genLog = new fclsGenLog(string.Empty))
                {
                    Field<Control>(genLog, "ipConnect").Text = "127.0.0.1";
                    // The combo holds model names as modelVariantMap.getLatestConvName returns
                    // them.
                    Field<ComboBox>(genLog, "cmbBxDevModels").SelectedItem = modelVariantMap.getLatestConvName("SYNC211");
                    Field<Control>(genLog, "txtBxFile").Text = file;
                    // Start asks the device to begin the log first, and Get Log then fetches it
                    // into txtBxFile.
                    shown.AddRange(Click(genLog, "btnStart_Click"));
                    shown.AddRange(Click(genLog, "btnGetLog_Click"));
                }
                return File.Exists(file) ? File.ReadAllText(file) : "not saved: " + string.Join(" / ", shown);
            });

            Assert.StartsWith("log started", saved);
        }

        [Fact]
        public void GatewayLogOpensTheChosenInternalLogAndSavesItHere()
        {
            // The device is given an internal log before the job, and any local copy from an
            // earlier run is deleted so the check sees only this run's save.
            device.Files[GatewayDevice.INTERNAL_LOG_PATH + "/SYNCLog.txt"] = System.Text.Encoding.ASCII.GetBytes("sync log");
            string folder = Path.Combine(Path.GetTempPath(), "CommunicationGatewayLog");
            Directory.CreateDirectory(folder);
            File.Delete(Path.Combine(folder, "SYNCLog.txt"));
            string shown = window.RunJob(() => OpenedOnNewDevice<EasyConnect.Communication.DCCP.GatewayLog.fclsGatewayLog>(ButtonID.VELDARIO_GATEWAY_LOG, false, null, (chooser, conv) =>
            {
                // With the internal-log option, the chooser's OK opens fclsInternalLog, handled by
                // an Opened nested in the chooser's own.
                chooser.rdBtnInternalLog.Checked = true;
                return Opened<EasyConnect.Communication.DCCP.InternalLog.fclsInternalLog>(chooser.btnOK.PerformClick, log =>
                {
                    Field<Control>(log, "ipConnect").Text = "127.0.0.1";
                    // txtBxFile is given a folder here, not a file; the saved log keeps its name
                    // SYNCLog.txt inside it.
                    Field<TextBox>(log, "txtBxFile").Text = Path.Combine(Path.GetTempPath(), "CommunicationGatewayLog");
                    return string.Join(" / ", Click(log, "btnGetLog_Click"));
                });
            }));
            // The log's Cancel closes the chooser, and the log with it.
            string cancelled = window.RunJob(() => OpenedOnNewDevice<EasyConnect.Communication.DCCP.GatewayLog.fclsGatewayLog>(ButtonID.VELDARIO_GATEWAY_LOG, false, null, (chooser, conv) =>
            {
                chooser.rdBtnInternalLog.Checked = true;
                return Opened<EasyConnect.Communication.DCCP.InternalLog.fclsInternalLog>(chooser.btnOK.PerformClick, log =>
                {
                    // Cancel is clicked and the log's Visible is read right away, before Opened
                    // closes anything.
                    Click(log, "btnCancel_Click");
                    return log.Visible.ToString();
                });
            }));

            Assert.Equal("False", cancelled);
            Assert.True(File.Exists(Path.Combine(folder, "SYNCLog.txt")), shown);
            Assert.Equal("sync log", File.ReadAllText(Path.Combine(folder, "SYNCLog.txt")));
        }

        [Fact]
        public void VersionInformationOfTheSelectedDeviceIsReadFromIt()
        {
            string shown = window.RunJob(() => OpenedOnNewDevice<fclsVersionConfigurator>(ButtonID.VELDARIO_VERSIONINFO, false, null, (form, conv) =>
            {
                form.txtIPAddress.Text = "127.0.0.1";
                // Messages and the version text are concatenated. Opened returns null when the
                // form never opens, which the first condition of the assertion guards.
                return string.Join(" / ", Click(form, "btnGet_Click")) + form.txtVersion.Text;
            }));

            Assert.True(shown != null && shown.Contains("Firmware: 3.1.0") && shown.Contains("Product: SYNC211"), shown);
            // Each protocol line ends with the platform's newline, so each list must end exactly
            // there.
            Assert.Contains("Master protocols: COURIER, IEC101, IEC103, IEC104, MODBUS, DNP 3.0, IEC61850, RP570" + Environment.NewLine, shown);
            Assert.Contains("Slave protocols: RALBETO Interface, IEC101, IEC103, IEC104, MODBUS, DNP 3.0, IEC61850, RP570" + Environment.NewLine, shown);
        }

        [Fact]
        public void TimeZoneChosenInTheFormIsSetOnTheDevice()
        {
            // The GatewayDevice answers as a SYNC221, the model the form is switched to.
            device.Model = "SYNC221";
            string shown = window.RunJob(() => OpenedOnNewDevice<fclsTimezoneConfigurator>(ButtonID.VELDARIO_TIMEZONE_GET, false, null, (form, conv) =>
            {
                Field<Control>(form, "ipConnect").Text = "127.0.0.1";
                // A SYNC211 sets no zone: the form is switched to a model that does.
                Field<ComboBox>(form, "cmbBxDevModels").SelectedItem = modelVariantMap.getLatestConvName("SYNC221");
                Field<TabControl>(form, "tabCtrlOthers").SelectedIndex = 1;
                Field<ComboBox>(form, "cmbBxTimeZone").SelectedItem = "(GMT+05:30)Chennai,Kolkata, Mumbai,New Delhi";
                return string.Join(" / ", Click(form, "btnSetSettings_Click"));
            }));

            // The GatewayDevice keeps the zone index at byte 16 of its TimeZone buffer, the same
            // byte the Get Settings theory presets.
            Assert.True(device.TimeZone[16] == 47, shown);
        }

        /// <summary>
        /// The time zone form's Get Settings: the device's time, date and zone (a Windows zone id, found in
        /// the TZDIR stand-in), and its time in the local zone picked in the grid. Sydney's zone is
        /// its own (UTC+11 in January), Chihuahua's index has a zone too, and Midway's is UTC-11 (the
        /// next day in Kathmandu).
        /// </summary>
        [Theory]
        [InlineData(60, "(GMT+09:00)Osaka, Sapporo, Tokyo", "08:45:00,")]
        [InlineData(66, "(GMT+10:00)Canberra, Melbourne, Sydney", "06:45:00,")]
        [InlineData(6, "(GMT-07:00)Chihuahua, La Paz, Mazatlan", "00:45:00,")]
        [InlineData(1, "(GMT-11:00)Midway Island, Samoa", "04:45:00,Sunday, 15 January 2023")]
        public void GetSettingsShowsTheDevicesTimeAndZoneInThePickedLocalZone(int zoneIndex, string zone, string localTime)
        {
            device.Model = "SYNC221";
            // The clock is read as the time in the zone at zoneIndex. For 60, Tokyo's 12:00 is
            // 03:00 UTC, which is 08:45 in Kathmandu at UTC+05:45.
            device.Clock = new DateTime(2023, 1, 14, 12, 0, 0);
            device.TimeZone[16] = (byte)zoneIndex;
            string[] shown = (window.RunJob(() => OpenedOnNewDevice<fclsTimezoneConfigurator>(ButtonID.VELDARIO_TIMEZONE_GET, false, null, (form, conv) =>
            {
                Field<Control>(form, "ipConnect").Text = "127.0.0.1";
                Field<ComboBox>(form, "cmbBxDevModels").SelectedItem = modelVariantMap.getLatestConvName("SYNC221");
                // Get Settings fills dgvGetSettings: rows 0 to 2 show time, date and zone, row 3
                // holds the local zone picker, and row 4 the device's time in that zone.
                string boxes = string.Join(" / ", Click(form, "btnGetSettings_Click"));
                // The Local TimeZone cell is edited as a user picks a zone: UTC+05:45.
                DataGridView grid = Field<DataGridView>(form, "dgvGetSettings");
                grid.CurrentCell = grid.Rows[3].Cells[1];
                // BeginEdit opens the cell's combo box editor; if the cell gives another kind of
                // editor, no zone is picked.
                grid.BeginEdit(true);
                ComboBox zones = grid.EditingControl as ComboBox;
                if (zones != null)
                {
                    // Asia/Kathmandu is an IANA id, found in the platform's zone data; the combo
                    // lists zones by TimeZoneInfo's display text.
                    zones.SelectedItem = TimeZoneInfo.FindSystemTimeZoneById("Asia/Kathmandu").ToString();
                    // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
                    // form's handler is invoked by hand with the combo as sender.
                    form.GetType().GetMethod("dgvComboBox_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { zones, EventArgs.Empty });
                }
                // Every row's value column, then the messages, joined by newlines; after the
                // split, six pieces means five rows and the messages.
                return string.Join("\n", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).Concat(new[] { boxes }));
            }))).Split('\n');

            Assert.True(shown.Length == 6, string.Join(" | ", shown));
            Assert.Equal(new[] { "12:00 :00 : 000", "14 / 01 / 2023", zone }, shown.Take(3));
            // Midway's zone is UTC-11: 12:00 there is 23:00 UTC, which is 04:45 on Sunday 15
            // January in Kathmandu. The other cases check only the time.
            Assert.StartsWith(localTime, shown[4]);
        }

        /// <summary>
        /// The time zone form's Time tab: a manual date and time set on the gateway stand-in. The
        /// picker holds the PC's local time (here UTC+05:30); the device takes it in UTC, as the
        /// system time is sent.
        /// </summary>
        [Fact]
        public void ManualTimeOfThePickerIsSetOnTheDevice()
        {
            string shown = window.RunJob(() =>
            {
                // The previous TZ is kept and restored in finally. ClearCachedData makes
                // TimeZoneInfo.Local follow the variable both times.
                string zone = Environment.GetEnvironmentVariable("TZ");
                Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
                TimeZoneInfo.ClearCachedData();
                try
                {
                    return OpenedOnNewDevice<fclsTimezoneConfigurator>(ButtonID.VELDARIO_TIMEZONE_GET, false, null, (form, conv) =>
                    {
                        Field<Control>(form, "ipConnect").Text = "127.0.0.1";
                        Field<RadioButton>(form, "rdBtnManualSetings").Checked = true;
                        // 15:09:26 at UTC+05:30 is 09:39:26 UTC, the clock the device must hold
                        // afterwards.
                        Field<DateTimePicker>(form, "dtPicker").Value = new DateTime(2023, 1, 14, 15, 9, 26);
                        string boxes = string.Join(" / ", Click(form, "btnSetSettings_Click"));
                        // A KSGL S shows the other picker.
                        Field<ComboBox>(form, "cmbBxDevModels").SelectedItem = modelVariantMap.getLatestConvName("KSGL_S");
                        DateTimePicker ksgl = Field<DateTimePicker>(form, "dtPickerKSGLS");
                        ksgl.Value = new DateTime(2023, 1, 14, 15, 9, 26);
                        // The KSGL picker's text is returned to check its display format; Set
                        // Settings has already run by now.
                        return ksgl.Text + " / " + boxes;
                    });
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TZ", zone);
                    TimeZoneInfo.ClearCachedData();
                }
            });

            Assert.True(device.Clock == new DateTime(2023, 1, 14, 9, 39, 26), shown + " / " + device.Clock);
            Assert.StartsWith("2023-01-14 15:09:26 / ", shown);
        }

        [Fact]
        public void NetworkRestartSendsTheRestartToEachTickedDevice()
        {
            string status = window.RunJob(() => OpenedOnNewDevice<EasyConnect.Communication.DCCP.Reboot.fclsRestart>(ButtonID.VELDARIO_RESTART, true, null, (form, conv) =>
            {
                // The device's row is the one whose Tag is conv; column 2 takes its address and
                // column 3 shows its status.
                DataGridViewRow row = form.dgvDevices.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == conv);
                row.Cells[2].Value = "127.0.0.1";
                // No messages are expected, so the result is the status cell alone, Done.
                return string.Join(" / ", Click(form, "btnOK_Click")) + row.Cells[3].Value;
            }));

            Assert.Equal("Done", status);
            Assert.Contains(((byte)ButtonID.VELDARIO_RESTART).ToString(), device.Commands);
        }

        [Fact]
        public void FirmwareIsStoppedAndStartedFromTheDevicesCommands()
        {
            // ToArray runs both commands inside RunJob, stop first and start second, each on a new
            // device of its own.
            string[] shown = window.RunJob(() => new[] { ButtonID.VELDARIO_STOPFIRMWARE, ButtonID.VELDARIO_STARTFIRMWARE }.Select(button =>
                OpenedOnNewDevice<fclsRestartConfigurator>(button, false, null, (form, conv) =>
                {
                    form.txtIPAddress.Text = "127.0.0.1";
                    return string.Join(" / ", Click(form, "btnOK_Click")) + form.lblStatus.Text;
                })).ToArray());

            // Each result is the messages, none expected, followed by lblStatus.
            Assert.Equal(new[] { "STOPFIRMWARE: done.", "STARTFIRMWARE: done." }, shown);
            // The firmware ends up running because start came last.
            Assert.True(device.FirmwareRunning);
            // Commands are logged as decimal text; the filter keeps these two, which must appear
            // in the order the buttons ran.
            Assert.Equal(new[] { "13", "12" }, device.Commands.Where(c => c == "12" || c == "13"));
        }

        [Fact]
        public void UploadImportsTheDevicesConfigurationIntoTheProject()
        {
            // The first job only produces the file: a fresh SYNC211 is exported and deleted, and
            // its text becomes the device's remote configuration file.
            device.Files[DCCPCommnWrapper.REMOTE_CONFIG_FILE] = System.Text.Encoding.UTF8.GetBytes(window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                // GetTempFileName creates an empty file that ExportDeviceConfigFile then fills.
                string file = Path.GetTempFileName();
                cc.ExportDeviceConfigFile(conv.Elementkey, file);
                cc.DeleteElement(conv.Elementkey);
                return File.ReadAllText(file);
            }));
            string added = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                List<GenericObject> before = cc.GetAllDevices();
                // An upload opened on the whole network imports the device's file as a new device.
                string shown = Opened<fclsUploadFiles>(() => cc.Communicate(ElementType.Devices.ToString(), ButtonID.VELDARIO_UPLOAD), form =>
                {
                    Field<Control>(form, "ipAddrConnect").Text = "127.0.0.1";
                    return string.Join(" / ", Click(form, "btnUpload_Click"));
                });
                // Null when the upload added nothing; the messages are then returned for the
                // assertion.
                Converter conv = cc.GetAllDevices().Except(before).OfType<Converter>().SingleOrDefault();
                if (conv == null)
                    return "none: " + shown;
                cc.DeleteElement(conv.Elementkey);
                // The imported device is deleted first; its type and first LAN port subnet are
                // then read from the object still held.
                return conv.converterType + " " + ((Parameter)conv.GetLanSettingsObj().ChildList[0].Parameters["Subnet"]).CellValue;
            });

            Assert.Equal("SYNC211 255.0.0.0", added);
        }

        /// <summary>Upload opened on the whole network, to update a device picked in the list: that device takes the upload.</summary>
        [Fact]
        public void UploadUpdatesTheDevicePickedInTheList()
        {
            device.Files[DCCPCommnWrapper.REMOTE_CONFIG_FILE] = System.Text.Encoding.UTF8.GetBytes(window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                string file = Path.GetTempFileName();
                cc.ExportDeviceConfigFile(conv.Elementkey, file);
                cc.DeleteElement(conv.Elementkey);
                return File.ReadAllText(file);
            }));
            string subnet = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                try
                {
                    string shown = Opened<fclsUploadFiles>(() => cc.Communicate(ElementType.Devices.ToString(), ButtonID.VELDARIO_UPLOAD), form =>
                    {
                        // rdBtnAppendToDev, with the device picked by name, makes the upload
                        // update conv instead of adding a device.
                        Field<RadioButton>(form, "rdBtnAppendToDev").Checked = true;
                        Field<ComboBox>(form, "cmbDeviceName").SelectedItem = ((Parameter)conv.Parameters["Name"]).CellValue;
                        Field<Control>(form, "ipAddrConnect").Text = "127.0.0.1";
                        return string.Join(" / ", Click(form, "btnUpload_Click"));
                    });
                    // The subnet is read from conv itself, so it reflects the upload only if conv
                    // took it.
                    return ((Parameter)conv.GetLanSettingsObj().ChildList[0].Parameters["Subnet"]).CellValue + " " + shown;
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                    // The upload form's callbacks stay registered after it is gone.
                    EasyConnect.AppWrapper.CallbackDefinitions.notifyMsgCallback = null;
                    EasyConnect.AppWrapper.CallbackDefinitions.invokeUIFormCallback = null;
                }
            });

            Assert.StartsWith("255.0.0.0 ", subnet);
        }

        [Fact]
        public void ScanListsTheDeviceFoundOnTheNetwork()
        {
            string found = window.RunJob(() =>
            {
                Properties.Settings settings = Properties.Settings.Default;
                // The scan broadcasts to the GatewayDevice's address; settings is the
                // application's default settings instance.
                settings["ScanBroadcastAddress"] = "127.0.0.1";
                // The scan listens as long as the ack time-out (20 s by default) before its form shows.
                int ack = settings.AckRcvTimeOut;
                // Shortened to 2 s so the form shows sooner; restored in finally.
                settings.AckRcvTimeOut = 2000;
                try
                {
                    // Each scan row is reported as the texts of its columns 0 and 5.
                    return Opened<fclsScanConfigurator>(() => ConfigurationController.Instance().Communicate(ElementType.Devices.ToString(), ButtonID.VELDARIO_SCAN),
                        form => string.Join(";", form.lstVwScan.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[5].Text)));
                }
                finally
                {
                    settings.AckRcvTimeOut = ack;
                }
            });

            Assert.Equal("SYNC211 00:1A:2B:3C:4D:5E", found);
        }

        [Fact]
        public void DownloadAllSendsTheTickedSettingsToEachTickedDevice()
        {
            string status = window.RunJob(() => OpenedOnNewDevice<EasyConnect.Communication.DCCP.DownloadAllFiles.fclsDownloadAllFiles>(ButtonID.VELDARIO_DOWNLOADALL, true,
                (cc, conv) => cc.AddConverterChilds(conv.GetChild(ElementType.Settings).Elementkey, ElementType.SNMP), (form, conv) =>
            {
                // As in the firmware grid, the device row is found by its name in column 1.
                DataGridViewRow row = Field<DataGridView>(form, "dgvDownload").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == ((Parameter)conv.Parameters["Name"]).CellValue);
                row.Cells[0].Value = true;
                row.Cells[2].Value = "127.0.0.1";
                Field<CheckBox>(form, "chkSNMPSettings").Checked = true;
                // The messages and the row's status cell are returned only for the assertion
                // message.
                return string.Join(" / ", Click(form, "btnDownload_Click")) + row.Cells[3].Value;
            }));

            Assert.True(device.Files.ContainsKey("/home/lite/out/settings.xml"), status);
            Assert.Contains("SNMP", System.Text.Encoding.ASCII.GetString(device.Files["/home/lite/out/settings.xml"]), StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void PdcDiagnosticsListsTheChannelsAndThePmusOfTheChosenOne()
        {
            string shown = window.RunJob(() => OpenedOnNewDevice<EasyConnect.Communication.PDCDiagnostics.frmPDCDiagnostics>(ButtonID.VELDARIO_PDC_DIAGNOSTICS, false,
                (cc, conv) => cc.AddConverterChilds(conv.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master")), (form, conv) =>
            {
                form.txtIPAddress.Text = "127.0.0.1";
                // 14712 is the last port given to the GatewayDevice's constructor.
                form.numPort.Value = 14712;
                string boxes = string.Join(" / ", Click(form, "btnConnect_Click"));
                // Selecting the first channel fills dgvPMU with that channel's PMUs.
                form.lstChannels.SelectedIndex = 0;
                return boxes + form.lstChannels.Items.Count + ":" + string.Join(",", form.dgvPMU.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)));
            }));

            // No messages, two channels, and PMU ids 11 and 12 for the first channel.
            Assert.Equal("2:11,12", shown);
        }

        [Fact]
        public void MeterApiChannelTakesTheMeterObjectsOfTheCatalog()
        {
            // Runs inside MeterCatalogueJobs.FromTheProgramStart, as the catalogue test does,
            // before the DLMS_API channel is added.
            string objects = window.RunJob(() => MeterCatalogueJobs.FromTheProgramStart(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC941));
                string key = cc.AddConverterChilds(conv.GetChild(ElementType.APPSettings).Elementkey, ElementType.Channel, ProtocolList.getProtocol("DLMS_API")).key;
                var api = (EasyConnect.EasyConnectObjects.MeterAPIObjects.DLMSApi)cc.GetObject(key);
                // The channel's htObjects keys are read before the device is deleted, and the
                // catalogue's Voltage must be among them.
                string keys = string.Join("|", api.htObjects.Keys);
                cc.DeleteElement(conv.Elementkey);
                return keys;
            }));

            Assert.Contains("Voltage", objects.Split('|'));
        }

        // Under /dev (root only) the port's link is one that SerialPort.GetPortNames lists, as the
        // SYNC1800 forms require of a machine without serial ports of its own.
        private static readonly string PortLink = Environment.UserName == "root" ? "/dev/ttyUSB-ec-tests" : "/tmp/ec-tests-ttyEC";
        /// <summary>
        /// The device's end of the pair; only the program's end has to be a port the forms accept.
        /// </summary>
        private const string ModemLink = "/tmp/ec-tests-ttyGSM";

        /// <summary>
        /// Runs job with a stand-in (answer starts it on its end, such as the GSM modem or the
        /// gateway's serial side) on one end of a socat pseudo-terminal pair and the program's
        /// port (PortLink) on the other; the test host runs under LD_PRELOAD of stubs/serial/modemlines.c.
        /// </summary>
        private static T ThroughLine<T>(Action<string> answer, Func<T> job)
        {
            // Fails at once, with the README hint, when the host was started without the
            // modem-lines library preloaded.
            Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("libmodemlines.so"), "the tests need LD_PRELOAD=<path of libmodemlines.so> (README)");
            // Links that a killed socat left behind would point at another run's terminals.
            File.Delete(PortLink);
            File.Delete(ModemLink);
            // socat joins two raw pseudo-terminals without echo and links them at PortLink and
            // ModemLink.
            using (Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + PortLink + " pty,raw,echo=0,link=" + ModemLink) { UseShellExecute = false }))
            {
                try
                {
                    // Waits up to 5 s, in 100 ms steps, for socat to create both links.
                    for (int i = 0; i < 50 && !(File.Exists(PortLink) && File.Exists(ModemLink)); i++)
                        Thread.Sleep(100);
                    // The device is started on its end before the job opens the program's end.
                    answer(ModemLink);
                    return job();
                }
                finally
                {
                    // socat is killed and both links are removed even when the job throws.
                    socat.Kill();
                    File.Delete(PortLink);
                    File.Delete(ModemLink);
                }
            }
        }

        /// <summary>A SYNC211 with RALBETO settings (host number 5550100) and the RALBETO port on the pseudo-terminal.</summary>
        internal static Converter RalbetoDevice(ConfigurationController cc)
        {
            // This replaces the controller's RALBETOEngine with one on PortLink, so callers keep
            // the previous engine and restore it.
            Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
            // The RALBETO settings go under the device's Settings element, and MOBNO holds the
            // number the messages are sent to.
            GenericObject sms = cc.GetObject(cc.AddConverterChilds(conv.GetSettingsObj().Elementkey, ElementType.RALBETOSettings).key);
            ((Parameter)sms.Parameters["MOBNO"]).CellValue = "5550100";
            // The port as the RALBETO port settings dialog's Save sets it.
            cc.RALBETOEngine = new RALBETOHelper(PortLink, "9600", Parity.None, StopBits.One, 8);
            return conv;
        }

        [Fact]
        public void RalbetoConfigureSendsTheCheckedStationThroughTheModem()
        {
            using (GsmModem modem = new GsmModem())
            {
                // The GsmModem answers on the modem end while the job runs on the main window.
                string[] shown = ThroughLine(modem.Start, () => window.RunJob(() =>
                {
                    ConfigurationController cc = ConfigurationController.Instance();
                    // Saved before RalbetoDevice replaces the engine, and restored in finally.
                    RALBETOHelper engine = cc.RALBETOEngine;
                    Converter conv = RalbetoDevice(cc);
                    try
                    {
                        string iec = ProtocolList.getProtocol("IEC_1107_Master");
                        string channel = cc.AddConverterChilds(conv.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, iec).key;
                        // An IEC_1107 master channel with one station under it, its poll interval
                        // set to 60, gives the form a station node to tick.
                        string station = cc.AddConverterChilds(channel, ElementType.MasterStation, iec).key;
                        ((Parameter)cc.GetObject(station).Parameters["POLLINTERVAL"]).CellValue = "60";
                        using (fclsRALBETOConfigure form = new fclsRALBETOConfigure(cc, conv.Elementkey))
                        {
                            TreeView tree = Field<TreeView>(form, "treeView");
                            // Nodes are found by element key, searching all levels of the tree.
                            tree.Nodes.Find(station, true)[0].Checked = true;
                            List<string> boxes = Click(form, "btnSend_Click");
                            // The device node's colour after sending, and the recorded messages.
                            return new[] { tree.Nodes.Find(conv.Elementkey, true)[0].BackColor.Name, string.Join("|", boxes) };
                        }
                    }
                    finally
                    {
                        cc.RALBETOEngine = engine;
                        cc.DeleteElement(conv.Elementkey);
                    }
                }));

                Assert.True(shown[0] == "Green", string.Join(" / ", shown));
                Assert.Contains(Resource.messagesent, shown[1]);
                // Exactly one SMS must reach the modem, addressed to MOBNO with a country prefix.
                KeyValuePair<string, string> sent = Assert.Single(modem.Sent);
                Assert.Equal("+915550100", sent.Key);
                Assert.Equal("@DISC_GPRS:\nS1\nC001N001P00060\n", sent.Value);
            }
        }

        [Fact]
        public void ChangeOfRalbetoAdminIsSentAndThenKeptInTheSettings()
        {
            using (GsmModem modem = new GsmModem())
            {
                // The job runs through MainWindowHost.ChangeRalbetoAdmin, which answers the change
                // warning itself.
                string[] shown = ThroughLine(modem.Start, () => window.ChangeRalbetoAdmin("5550100111"));

                Assert.True(shown[0] == "Green", string.Join(" / ", shown));
                Assert.Equal("5550100111", shown[1]);
                KeyValuePair<string, string> sent = Assert.Single(modem.Sent);
                Assert.Equal("+915550100", sent.Key);
                // The message carries the country code resource before the new admin number.
                Assert.Equal("MBCHANGE:" + Resource.countrycode + " 5550100111", sent.Value);
            }
        }

        [Fact]
        public void Sync1800DownloadSendsTheConfigurationThroughTheSerialLine()
        {
            // The GatewayDevice's serial side answers on the modem end.
            string shown = ThroughLine(device.StartSerial, () => window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                string devID = null, closed;
                // The device-type selector is closed; the device's type is then set as the selector sets it.
                DevicesTests.AnswerMessageBox(() => (devID = cc.AddConverter(ConverterList.SYNC1811)) != null, out closed, null, "fclsSYNC1811Selector");
                Converter conv = cc.GetConverterObj(devID);
                List<Parameter> changed;
                cc.GetDeviceController(devID).ModifyParameter(conv.Elementkey, (Parameter)conv.Parameters["DEVTYPE"], "1", out changed, UpdateType.MODIFY);
                ((Parameter)conv.GetObjFromElementType(ElementType.SerialPortS1).Parameters["BAUD"]).XmlInnerText = "9600";
                try
                {
                    return Opened<fclsDownloadFiles>(() => cc.Communicate(conv.Elementkey, ButtonID.VELDARIO_DOWNLOAD), form =>
                    {
                        fclsSYNC1800Download serial = Field<fclsSYNC1800Download>(form, "sync1811DownForm");
                        // Use Serial Port switches the embedded form from IP to the serial line.
                        Field<ComboBox>(serial, "cmbIPAddress").SelectedItem = "Use Serial Port";
                        ComboBox ports = Field<ComboBox>(serial, "cmbPorts");
                        // PortLink may not be among the listed ports, so it is added to the combo
                        // before it is selected.
                        ports.Items.Add(PortLink);
                        ports.SelectedItem = PortLink;
                        // The download waits for the device's SET_RESP without a limit: a stand-in
                        // that never answers ends the download here and the test fails.
                        using (System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 30000 })
                        {
                            // After 30 s the guard ends the serial transfer with terminateProcess,
                            // so the handler returns.
                            guard.Tick += delegate { guard.Stop(); serial.terminateProcess(); };
                            guard.Start();
                            // The download form holds the serial one: message boxes are closed, not it.
                            return string.Join(" / ", Answer(form, () => serial.GetType().GetMethod("btnDownload_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(serial, new object[] { null, EventArgs.Empty })));
                        }
                    });
                }
                finally
                {
                    cc.DeleteElement(conv.Elementkey);
                }
            }));

            Assert.True(shown.Contains("Successfully completed the download"), shown);
            // DEVTYPE (tag 0) 1, the name (tag 1) as length and text, ..., the baud rate (tag 0x78) low byte first.
            Assert.Equal(new byte[] { 0x00, 1, 0x01 }, device.SerialConfig.Take(3));
            Assert.Contains("78-80-25-00-00", BitConverter.ToString(device.SerialConfig));
        }

        [Fact]
        public void Sync1800UploadImportsTheConfigurationKeptOnTheSerialDevice()
        {
            // A SYNC1811's configuration as its download encodes it: DEVTYPE (tag 0) 1, the name
            // (tag 1) "Pump7", the baud rate (tag 0x78) 9600 low byte first.
            device.SerialConfig = new byte[] { 0x00, 1, 0x01, 5, (byte)'P', (byte)'u', (byte)'m', (byte)'p', (byte)'7', 0x78, 0x80, 0x25, 0, 0 };
            string added = ThroughLine(device.StartSerial, () => window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                List<GenericObject> before = cc.GetAllDevices();
                string shown = Opened<fclsUploadFiles>(() => cc.Communicate(ElementType.Devices.ToString(), ButtonID.VELDARIO_UPLOAD), form =>
                {
                    form.cmbUploadType.SelectedIndex = 2;
                    fclsSYNC1800Upload serial = Field<fclsSYNC1800Upload>(form, "sync1811UploadForm");
                    ComboBox ports = Field<ComboBox>(serial, "cmbPorts");
                    // PortLink is added and selected, as in the serial download test.
                    ports.Items.Add(PortLink);
                    ports.SelectedItem = PortLink;
                    // The embedded serial form's upload handler runs inside Answer on the outer
                    // form, so the upload form itself stays open.
                    return string.Join(" / ", Answer(form, () => serial.GetType().GetMethod("btnUpload_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(serial, new object[] { null, EventArgs.Empty })));
                });
                // The import is found as the only device not in before.
                Converter conv = cc.GetAllDevices().Except(before).OfType<Converter>().SingleOrDefault();
                if (conv == null)
                    return "none: " + shown;
                cc.DeleteElement(conv.Elementkey);
                // The upload form closed with the import leaves the main window usable.
                return conv.converterType + " " + ((Parameter)conv.Parameters["Name"]).XmlInnerText + " " + ((Parameter)conv.GetObjFromElementType(ElementType.SerialPortS1).Parameters["BAUD"]).XmlInnerText
                    + " " + fclsConfigurator.Instance().Enabled;
            }));

            Assert.Equal("SYNC1811 Pump7 9600 True", added);
        }
    }

    public partial class MainWindowHost
    {
        /// <summary>
        /// Change RALBETO admin on a new device (checked as the dialog opens): admin 1 set to the
        /// number, the warning answered OK. Returns the device node's colour, the stored admin 1 number and the messages.
        /// </summary>
        public string[] ChangeRalbetoAdmin(string number)
        {
            // Run is given the whole change, from building the device to restoring the engine.
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                RALBETOHelper engine = cc.RALBETOEngine;
                Converter conv = CommunicationWindowTests.RalbetoDevice(cc);
                // confirmed turns true when PressButton on the warning returns true, and from then
                // on the predicate matches no other box.
                bool confirmed = false;
                try
                {
                    using (fclsChangeRALBETOAdmin form = new fclsChangeRALBETOAdmin(cc, conv.Elementkey))
                    {
                        TreeView tree = Field<TreeView>(form, "treeView");
                        // The predicate picks a message box whose title is Resource.changeadmin.
                        // The action ticks admin 1, types the number and runs btnChange_Click.
                        return Answered(f => !confirmed && f.GetType().Name.Contains("MessageBox") && f.Text == Resource.changeadmin && (confirmed = PressButton(f, "OK")), () =>
                        {
                            Field<CheckBox>(form, "chkbxAdmin1").Checked = true;
                            Field<TextBox>(form, "txtbxAdmin1").Text = number;
                            form.GetType().GetMethod("btnChange_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                            // The device node's colour and the stored ADMIN1MOBNO are read once
                            // the change handler returns.
                            return new[] { tree.Nodes.Find(conv.Elementkey, true)[0].BackColor.Name,
                                ((Parameter)conv.GetSettingsObj().GetChild(ElementType.RALBETOSettings).Parameters["ADMIN1MOBNO"]).XmlInnerText };
                        });
                    }
                }
                finally
                {
                    // The engine saved before RalbetoDevice is put back and the device deleted,
                    // even if the change throws.
                    cc.RALBETOEngine = engine;
                    cc.DeleteElement(conv.Elementkey);
                }
            });
        }
    }
}
