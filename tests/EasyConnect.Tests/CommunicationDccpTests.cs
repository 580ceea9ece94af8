/*
 * Exercises the DCCP jobs of DCCPCommnController, DCCPCommnWrapper and several dialogs against a
 * GatewayDevice on 127.0.0.1. The device records files, commands, firmware state, time settings
 * and interfaces. xUnit creates a fresh class instance for every test, so each test gets its own
 * device, started in the constructor, and its own temporary folder; Dispose stops the device and
 * deletes that folder. Controller tests connect through connect, run their job and always
 * disconnect in finally, so a failed assertion leaves no open connection for the next test. Dialog
 * tests set private controls through CommunicationForms.Field, call handlers through
 * CommunicationForms.Click and assert on the messages it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EasyConnect.AppWrapper.Communication.DCCP;
using EasyConnect.AppWrapper.Communication.REST;
using EasyConnect.LicenseMangmnt;
using EasyConnect.UserManagement.Controller;
using EasyConnect.Communication;
using EasyConnect.Communication.DCCP;
using EasyConnect.Communication.DCCP.InternalLog;
using EasyConnect.GlobalData;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The device jobs over DCCP against the gateway stand-in on 127.0.0.1 (the configurator's own
    /// ports, so these tests share one class and run one after another).
    /// </summary>
    [Collection("Communication")]
    public class CommunicationDccpTests : IDisposable
    {
        /// <summary>
        /// Bound to fixed loopback ports that CommunicationUploadHsbTests also uses, which is why
        /// both classes share the Communication collection.
        /// </summary>
        private readonly GatewayDevice device;
        private readonly string temp;

        public CommunicationDccpTests()
        {
            device = new GatewayDevice("127.0.0.1", 2500, 2501, 15683, 14712);
            device.Start();
            // A GUID in the folder name keeps any two test instances from sharing files.
            temp = Path.Combine(Path.GetTempPath(), "ecdccp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
        }

        public void Dispose()
        {
            device.Dispose();
            // The recursive delete removes whatever a test downloaded or saved into the folder.
            Directory.Delete(temp, true);
        }

        /// <summary>
        /// Builds the settings the controller connects with; the third flag is true for every model
        /// except ConverterList.NULL. The settings object is returned because later calls,
        /// DisConnect included, take it.
        /// </summary>
        private ConnectionSettings connect(DCCPCommnController ctrl, ConverterList model)
        {
            var consett = new ConnectionSettings("127.0.0.1", true, model != ConverterList.NULL, true, model);
            ctrl.Connect(consett);
            return consett;
        }

        [Fact]
        public void ConfigurationDownloadedByTheWrapperComesBackWithTheUpload()
        {
            string config = Path.Combine(temp, "Config.xml");
            // The file names model SYNC211, the same model the download settings select.
            File.WriteAllText(config, "<Converter><GENERAL><Model>SYNC211</Model></GENERAL></Converter>");
            // Only the configuration is downloaded; the licence entry is present but unchecked.
            var items = new Dictionary<string, bool> { { "Configuration File", true }, { "License File", false } };
            var settings = new Dictionary<string, string>
            {
                { "ipAddress", "127.0.0.1" }, { "selDev", ConverterList.SYNC211.ToString() }, { "devID", "" }, { "elementKey", "" },
                { "configFile", "" }, { "DBconfigFile", "" }, { "selectedFile", config }
            };
            // The wrapper job is a CommParams whose paramlist carries one DownloadParams, built
            // from the checked items and the settings.
            var down = new CommParams { funcType = FUNCType.Download, paramlist = new object[] { new DownloadParams(items, settings, null, default(UpdatePacakgeInfo), null) } };

            // downloadFunc must return true. The device must then hold the exact bytes of
            // Config.xml under REMOTE_CONFIG_FILE.
            Assert.True(new DCCPCommnWrapper().downloadFunc(down, false));
            Assert.Equal(File.ReadAllBytes(config), device.Files[DCCPCommnWrapper.REMOTE_CONFIG_FILE]);

            string saveDir = Path.Combine(temp, "saved");
            // The upload saves what the device returns into saveDir, which the test does not
            // create, as Config.xml. The saved text must match what was downloaded.
            var up = new UploadParams
            {
                CheckedItems = new Dictionary<string, bool> { { "Configuration File", true }, { "SaveToDirectory", true }, { "Lan Settings", false } },
                values = new Dictionary<string, string> { { "ipAddress", "127.0.0.1" }, { "SaveTODirectoryPath", saveDir }, { "deviceModel", "SYNC211" } }
            };
            // A new wrapper instance runs the upload, so nothing from the download's instance is
            // reused.
            new DCCPCommnWrapper().uploadFunc(new CommParams { funcType = FUNCType.Upload, paramlist = new object[] { up } });
            Assert.Equal(File.ReadAllText(config), File.ReadAllText(Path.Combine(saveDir, "Config.xml")));
        }

        [Fact]
        public void WrongModelAndMissingFileAreReportedAsErrors()
        {
            var ctrl = new DCCPCommnController();
            // The device reports SYNC211, as the version test shows. Connecting as KSGL_S
            // therefore sets up a model mismatch, which GetDeviceData must refuse.
            var consett = connect(ctrl, ConverterList.KSGL_S);
            try
            {
                Assert.Throws<Exception>(() => ctrl.GetDeviceData(consett));
                // A remote path the device holds no file for makes UploadFile throw, with a
                // message naming the missing file.
                var ex = Assert.Throws<Exception>(() => ctrl.UploadFile(consett, "/etc/resolv.conf", Path.Combine(temp, "resolv.conf")));
                Assert.Contains("Cannot find the file", ex.Message);
            }
            finally
            {
                ctrl.DisConnect(consett);
            }
        }

        [Fact]
        public void FirmwareStopsAndStartsAndASecondStartIsRefused()
        {
            var ctrl = new DCCPCommnController();
            var consett = connect(ctrl, ConverterList.SYNC211);
            try
            {
                // Each command must have changed FirmwareRunning by the time the call returns.
                ctrl.SendSimpleCommand(consett, ButtonID.VELDARIO_STOPFIRMWARE);
                Assert.False(device.FirmwareRunning);
                ctrl.SendSimpleCommand(consett, ButtonID.VELDARIO_STARTFIRMWARE);
                Assert.True(device.FirmwareRunning);
                // A start while the firmware already runs is answered with an error, which the
                // controller raises as an exception.
                Assert.Throws<Exception>(() => ctrl.SendSimpleCommand(consett, ButtonID.VELDARIO_STARTFIRMWARE));
                ctrl.SendSimpleCommand(consett, ButtonID.VELDARIO_RESTART);
                // The device logs each command as the decimal text of its ButtonID byte.
                Assert.Contains(((byte)ButtonID.VELDARIO_RESTART).ToString(), device.Commands);
            }
            finally
            {
                ctrl.DisConnect(consett);
            }
        }

        [Fact]
        public void TimeZoneAndDateSetAreReadBack()
        {
            var ctrl = new DCCPCommnController();
            var consett = connect(ctrl, ConverterList.SYNC211);
            try
            {
                // The read-back must return index 42 and a zoneInfo starting with the flag as 1,
                // followed by 5 and 30.
                ctrl.SetTimeZoneInfo(consett, new DCCPCommnDefinitions.Time_Zone(true, 5, 30, 42));
                var zone = ctrl.GetTimeZoneInfo(consett);
                Assert.Equal(42, zone.timezone_index);
                Assert.Equal(new byte[] { 1, 5, 30 }, zone.zoneInfo.Take(3));

                // Seconds since the Unix epoch for the UTC time given; the two zero arguments of
                // SetDateTime are not varied here.
                long unix = (long)(new DateTime(2025, 3, 4, 5, 6, 7, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                ctrl.SetDateTime(consett, unix, 0, 0);
                byte[] time = ctrl.GetDateTime(consett);
                // Bytes 2 and 3 must hold 6 and 5, the minute and hour of that time. Bytes 7 and
                // 8, read in the platform's byte order, must hold its year.
                Assert.Equal(new byte[] { 6, 5 }, new[] { time[2], time[3] });
                Assert.Equal(2025, BitConverter.ToInt16(time, 7));
            }
            finally
            {
                ctrl.DisConnect(consett);
            }
        }

        [Fact]
        public void VersionAndLanSettingsComeFromTheDevice()
        {
            var ctrl = new DCCPCommnController();
            var consett = connect(ctrl, ConverterList.SYNC211);
            try
            {
                // productName comes from the device's model, and gpcVersion must equal the
                // device's firmware version.
                var version = ctrl.GetVersionInfo(consett);
                Assert.Equal("SYNC211", version.productName);
                Assert.Equal(device.FirmwareVersion, version.gpcVersion);

                List<string> names, ips, masks, gateways;
                string def, standby, hot;
                ctrl.getLanSettings(consett, ButtonID.VELDARIO_GET_LAN_SETTINGS, out names, out ips, out masks, out gateways, out def, out standby, out hot);
                Assert.Equal(new[] { "eth0" }, names);
                Assert.Equal("127.0.0.1", ips[0]);
                Assert.Equal("eth0", def);
                // getEthernetcount takes no settings and is called after getLanSettings has run on
                // this controller.
                Assert.Equal(1, ctrl.getEthernetcount());
            }
            finally
            {
                ctrl.DisConnect(consett);
            }
        }

        [Fact]
        public void SignInWithAWrongPasswordIsRefused()
        {
            // The credentials are set before connecting, so the device checks them for this
            // session.
            device.UserName = "admin";
            device.Password = "secret";
            var ctrl = new DCCPCommnController();
            var consett = connect(ctrl, ConverterList.SYNC211);
            try
            {
                // Only the password differs from the right attempt, so the refusal must come from
                // the password check.
                var wrong = new DCCPCommnDefinitions.Authentication(0, Encoding.ASCII.GetBytes("admin"), Encoding.ASCII.GetBytes("guess"), 0, 0);
                Assert.Throws<Exception>(() => ctrl.CheckForAuthentication(consett, wrong, false));
                var right = new DCCPCommnDefinitions.Authentication(0, Encoding.ASCII.GetBytes("admin"), Encoding.ASCII.GetBytes("secret"), 0, 0);
                ctrl.CheckForAuthentication(consett, right, false);
                // A successful sign-in stores the user name in the connection settings.
                Assert.Equal("admin", consett.username);
            }
            finally
            {
                ctrl.DisConnect(consett);
            }
        }

        [Fact]
        public void ScanFindsTheDeviceAndIPResetChangesItsAddress()
        {
            Properties.Settings.Default["ScanBroadcastAddress"] = "127.0.0.1";
            var ctrl = new DCCPCommnController();
            // The scan must find exactly one interface within its receive timeout.
            var scan = (ScanResultParameter)ctrl.Scan(new CommnSettingsParameter { ID = ButtonID.VELDARIO_SCAN, ReceiveTimeout = 1500 });
            var found = Assert.Single(scan.Interfaces);
            Assert.Equal("SYNC211", found.ModelName);
            Assert.Equal("00:1A:2B:3C:4D:5E", found.MacAddress);
            Assert.Equal("Yes", found.GatewayInterface);

            // The interface command as the IP configuration dialog builds it: header, then one
            // 28-byte record a interface.
            byte[] buffer = new byte[8 + 28];
            buffer[0] = 2;
            buffer[1] = 28;
            // Bytes 2 to 7 carry the MAC address the scan reported.
            Array.Copy(new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E }, 0, buffer, 2, 6);
            Array.Copy(new byte[] { 127, 0, 0, 2, 255, 0, 0, 0, 127, 0, 0, 1 }, 0, buffer, 8, 12);
            // The record's last byte, index 35, repeats the connection type the scan returned.
            buffer[8 + 27] = found.ConnectionType;
            ctrl.ResetIP(buffer, new byte[6], buffer.Length);
            // The new address is polled for up to 50 times 50 ms, about 2.5 seconds, since it may
            // not be set when ResetIP returns.
            for (int i = 0; i < 50 && device.Interfaces[0].IP != "127.0.0.2"; i++)
                System.Threading.Thread.Sleep(50);
            Assert.Equal("127.0.0.2", device.Interfaces[0].IP);
        }

        [Fact]
        public void LicenceSentToTheDeviceIsRefused()
        {
            string licence = Path.Combine(temp, "licence.tar");
            // Three bytes are enough; the device refuses this licence with DCCP_ERRLIC_OTHER.
            File.WriteAllBytes(licence, new byte[] { 1, 2, 3 });
            var ctrl = new DCCPCommnController();
            var consett = connect(ctrl, ConverterList.SYNC211);
            try
            {
                var ex = Assert.Throws<Exception>(() => ctrl.DownloadFile(consett, licence, "/home/lite/license/licence.tar", ButtonID.VELDARIO_UPDATE_LICENSE));
                Assert.Contains("DCCP_ERRLIC_OTHER", ex.Message);
                // The refusal must also leave no file at the target path.
                Assert.False(device.Files.ContainsKey("/home/lite/license/licence.tar"));
            }
            finally
            {
                ctrl.DisConnect(consett);
            }
        }

        [Fact]
        public void InternalAndCipLogsAreSavedFromTheDevice()
        {
            // Seeds a log in the device's internal log folder. The device also lists
            // FirmwareLog.txt, as the expected message shows.
            device.Files[GatewayDevice.INTERNAL_LOG_PATH + "/SYNCLog.txt"] = Encoding.ASCII.GetBytes("sync log");
            using (var internalLog = new fclsInternalLog(null))
            {
                // ipConnect and txtBxFile are private controls, reached by name through
                // CommunicationForms.Field.
                CommunicationForms.Field<Control>(internalLog, "ipConnect").Text = "127.0.0.1";
                CommunicationForms.Field<TextBox>(internalLog, "txtBxFile").Text = temp;
                // Click calls the named handler and returns the messages shown. Exactly one is
                // expected, listing the fetched files.
                var shown = CommunicationForms.Click(internalLog, "btnGetLog_Click");
                Assert.Contains("FirmwareLog.txt , SYNCLog.txt", Assert.Single(shown));
            }
            // Each fetched log is saved under its own name in the chosen folder.
            Assert.Equal("sync log", File.ReadAllText(Path.Combine(temp, "SYNCLog.txt")));

            using (var cipLog = new fclsCIPLog("", ButtonID.VELDARIO_GET_CIPLOG))
            {
                CommunicationForms.Field<TextBox>(cipLog, "txtFolder").Text = temp;
                CommunicationForms.Field<TextBox>(cipLog, "txtIPAddress").Text = "127.0.0.1";
                // The start date picked in the dialog reaches the device. The saved CIPLog.txt
                // begins with it, written year-month-day without zero padding.
                CommunicationForms.Field<DateTimePicker>(cipLog, "dtpStart").Value = new DateTime(2025, 1, 2);
                CommunicationForms.Click(cipLog, "btnOK_Click");
            }
            Assert.StartsWith("CIP log 2025-1-2 to", File.ReadAllText(Path.Combine(temp, "CIPLog.txt")));
        }

        /// <summary>
        /// The KSGL models take their image by FTP on the standard port: a small FTP server of
        /// the test (sign-in, passive mode, STOR) keeps what the controller stores.
        /// </summary>
        [Fact]
        public void KsglImageGoesUpByFtpWithTheLinksUser()
        {
            string image = Path.Combine(temp, "ksgl.img");
            File.WriteAllBytes(image, new byte[] { 1, 2, 3, 4, 5 });
            string user = null;
            byte[] stored = null;
            // Port 21 is the standard FTP control port, which UpdateByFTP is given no other port
            // to use instead of.
            var listener = new TcpListener(IPAddress.Loopback, 21);
            listener.Start();
            // The server thread serves one client: it greets with 220, reads commands line by line
            // and answers each. It stops on QUIT or when the client closes the connection.
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                    var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    TcpListener data = null;
                    writer.WriteLine("220 ready");
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        // The command word is upper-cased, and the argument is the rest of the
                        // line after one space. For a bare command such as PWD, Math.Min makes the
                        // argument empty instead of throwing.
                        string word = line.Split(' ')[0].ToUpperInvariant(), arg = line.Substring(Math.Min(line.Length, word.Length + 1));
                        // USER records the name sent, which the test checks; PASS accepts only
                        // secret.
                        if (word == "USER") { user = arg; writer.WriteLine("331 password"); }
                        else if (word == "PASS") writer.WriteLine(arg == "secret" ? "230 signed in" : "530 refused");
                        else if (word == "PWD") writer.WriteLine("257 \"/\"");
                        else if (word == "PASV")
                        {
                            // PASV opens a data listener on a free loopback port and announces it
                            // as high and low bytes. E.g. port 50000 is sent as 195,80, since 195
                            // * 256 + 80 = 50000.
                            data = new TcpListener(IPAddress.Loopback, 0);
                            data.Start();
                            int port = ((IPEndPoint)data.LocalEndpoint).Port;
                            writer.WriteLine("227 Entering Passive Mode (127,0,0,1," + port / 256 + "," + port % 256 + ")");
                        }
                        else if (word == "STOR")
                        {
                            // STOR accepts one data connection on the last PASV listener and reads
                            // until the client closes it. It keeps the bytes, then reports 226.
                            writer.WriteLine("150 open");
                            var got = new MemoryStream();
                            using (var d = data.AcceptTcpClient())
                                d.GetStream().CopyTo(got);
                            stored = got.ToArray();
                            writer.WriteLine("226 stored " + arg);
                        }
                        else if (word == "QUIT") { writer.WriteLine("221 bye"); return; }
                        else writer.WriteLine("200 ok");
                    }
                }
            }) { IsBackground = true }.Start();
            try
            {
                var consett = new ConnectionSettings("127.0.0.1", true, true, true, ConverterList.KSGL_S) { username = "admin", password = "secret" };
                new DCCPCommnController().UpdateByFTP(consett, image, false);
                // The user the controller signed in with and the bytes it stored must match the
                // settings and the image file.
                Assert.Equal("admin", user);
                Assert.Equal(File.ReadAllBytes(image), stored);
            }
            finally
            {
                // Stopping the listener in finally frees port 21 even when the upload throws. The
                // server thread is a background thread, so it does not keep the process alive.
                listener.Stop();
            }
        }

        [Fact]
        public void ApplyConfigurationAndDatabaseDeleteReachTheDevice()
        {
            // Both jobs use the same dialog; only the ButtonID differs.
            foreach (ButtonID job in new[] { ButtonID.VELDARIO_APPLY_CONFIG, ButtonID.VELDARIO_DB_DELETE })
            {
                using (var form = new fclsRestartConfigurator("", job))
                {
                    form.txtIPAddress.Text = "127.0.0.1";
                    // The OK handler must show no message and close the dialog with
                    // DialogResult.OK. The device must then have logged the job's command byte.
                    Assert.Empty(CommunicationForms.Click(form, "btnOK_Click"));
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Contains(((byte)job).ToString(), device.Commands);
            }
        }

        [Fact]
        public void SyncDbMonitorListsTheDevicesPointsAfterSignIn()
        {
            using (var monitor = new fclsDBMonitor(null, null))
            {
                // Show creates the form's controls and handles before the start button is used.
                monitor.Show();
                monitor.txtIPAddress.Text = "127.0.0.1";
                CommunicationForms.Answer(monitor, monitor.btnStart.PerformClick);
                // lblStatus text is the assertion message, so a failure shows the monitor's
                // status.
                Assert.True(monitor.dgvDB.Rows.Count == 2, monitor.lblStatus.Text);
                // Rows follow the device's point order, and the second row's value must read 42.5.
                Assert.Equal(new[] { "DI_1", "AI_1" }, monitor.dgvDB.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal("42.5", monitor.dgvDB.Rows[1].Cells[1].Value);
                // Stop must report Stopped. in the status label.
                monitor.btnStop.PerformClick();
                Assert.Equal("Stopped.", monitor.lblStatus.Text);
            }
        }
    }
}
