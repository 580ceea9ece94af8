/*
 * Drives the VPN certificate dialogs and the certificate export on the thread of the shared main
 * window, then checks which files appear and the X.509 subjects and issuers they carry. Each job
 * first copies in the openssl folder's files with CopyOpensslFolder. It then starts an Answer
 * timer that fills in or closes whatever dialog the job opens. Its finally block stops that timer
 * and deletes exactly the copied files. Results are gathered as a string array inside RunJob and
 * asserted only after RunJob has returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.VPNConfiguration;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Certificates that the program makes with the openssl tool of its program folder (the
    /// stand-in that hands on to the system's openssl), in the running main window.
    /// </summary>
    public class SettingsCertificatesTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// Shared by every test of the class through the fixture; all UI work below goes through
        /// its RunJob.
        /// </summary>
        private readonly MainWindowHost window;

        public SettingsCertificatesTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void VpnCommonCertificatesAreCreatedWithTheSubjectEntered()
        {
            string[] shown = window.RunJob(() =>
            {
                List<string> copy = CopyOpensslFolder();
                List<string> seen = new List<string>();
                // The answer function declines every dialog, so this timer only records and closes
                // message boxes, and closes any dialog still open after 60 seconds.
                Timer guard = Answer(seen, f => false);
                try
                {
                    fclsConfigVPNCertificates form = new fclsConfigVPNCertificates();
                    form.Show();
                    // Assumes exactly one TableLayoutPanel whose text boxes come in the order of
                    // the subject fields; Single throws on zero or several panels.
                    TextBox[] boxes = form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().ToArray();
                    string[] subject = { "DE", "Bavaria", "Munich", "Grid Works", "vpn@example.com" };
                    for (int i = 0; i < subject.Length; i++)
                        boxes[i].Text = subject[i];
                    // The form's only button; the checks below rely on its click handler having
                    // written the files by the time PerformClick returns.
                    form.Controls.OfType<Button>().Single().PerformClick();
                    form.Close();
                    string dir = VPNSettingsDBMgmt.DIR_NeteorkDesign_VPNs();
                    // The dialog result goes in front of any message box texts the timer recorded,
                    // so with one recorded box the text sits at index 1 and Take(4) no longer
                    // matches.
                    seen.Insert(0, form.DialogResult.ToString());
                    // Only existing files are added, so a missing one shifts the later entries.
                    // The path is joined without a separator, so the directory must end in one.
                    seen.AddRange(new[] { "ca.crt", "ca.key", "dh1024.pem" }.Where(f => File.Exists(dir + f)));
                    // With no box recorded and all three files present, this subject lands at
                    // index 4.
                    seen.Add(new X509Certificate2(dir + "ca.crt").Subject);
                    return seen.ToArray();
                }
                finally
                {
                    guard.Stop();
                    RemoveCopy(copy);
                }
            });

            // The CN is expected to be the fixed CA name, not an entered value; only O and C come
            // from the boxes.
            Assert.Equal(new[] { "OK", "ca.crt", "ca.key", "dh1024.pem" }, shown.Take(4));
            Assert.Contains("CN=ObmelinCA", shown[4]);
            Assert.Contains("O=Grid Works", shown[4]);
            Assert.Contains("C=DE", shown[4]);
        }

        [Fact]
        public void VpnDesignAddedThroughItsFormWritesTheServerConfAndSignsTheDevices()
        {
            string[] shown = window.RunJob(() =>
            {
                List<string> copy = CopyOpensslFolder();
                ConfigurationController cc = ConfigurationController.Instance();
                // Two converters of different models serve as the VPN's server and client. Their
                // display names pick them in the dialog, and their Name parameter gives the
                // certificate file names.
                Converter server = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                Converter client = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                string serverName = server.Name, clientName = client.Name;
                string serverFile = ((Parameter)server.Parameters["Name"]).XmlInnerText, clientFile = ((Parameter)client.Parameters["Name"]).XmlInnerText;
                List<string> seen = new List<string>();
                Timer guard = Answer(seen, form =>
                {
                    // If the certificate dialog opens, boxes with MaxLength 2 get the country code
                    // and all others a word; returning true keeps it from being answered again.
                    if (form is fclsConfigVPNCertificates)
                    {
                        foreach (TextBox box in form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>())
                            box.Text = box.MaxLength == 2 ? "DE" : "Grid";
                        Press(form.Controls.OfType<Button>().Single());
                        return true;
                    }
                    // Any other dialog returns false and is offered to this function again on the
                    // next tick.
                    if (!(form is fclsConfigVPN))
                        return false;
                    ((ComboBox)Find(form, "cmbServer")).SelectedItem = serverName;
                    Find(form, "ipNet").Text = "10.8.0.0";
                    Find(form, "ipSubnet").Text = "255.255.255.0";
                    Find(form, "txtPort").Text = "1194";
                    Find(form, "ipServerIp").Text = "127.0.0.1";
                    DataGridView grid = (DataGridView)Find(form, "dgvDevices");
                    // Single throws unless exactly one grid row shows the client's name, so the
                    // client must be listed when the dialog opens.
                    grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["colDevice"].Value) == clientName).Cells["colCheck"].Value = true;
                    ((Button)Find(form, "btnGenVPNIP")).PerformClick();
                    Press((Button)Find(form, "btnOk"));
                    return true;
                });
                try
                {
                    // The timer answers the dialogs during this call, so the design read next
                    // holds the server and client chosen there.
                    cc.AddVPN();
                    VPNDesign design = cc.GetVPNDesignObj();
                    VPNServer vpnServer = design.VpnServerObj;
                    // Each device's VPN folder is derived from its device ID and VPN number; a
                    // backslash is appended before file names are joined.
                    string serDir = VPNSettingsDBMgmt.DIR_Device_VPN(KeyGenerator.GetDeviceID(vpnServer.Elementkey), vpnServer.VPNNumber) + "\\";
                    VPNClient vpnClient = design.VpnClientList[0];
                    string cliDir = VPNSettingsDBMgmt.DIR_Device_VPN(KeyGenerator.GetDeviceID(vpnClient.Elementkey), vpnClient.VPNNumber) + "\\";
                    string conf = File.ReadAllText(serDir + "server.conf");
                    X509Certificate2 serverCert = new X509Certificate2(serDir + serverFile + ".crt");
                    X509Certificate2 clientCert = new X509Certificate2(cliDir + clientFile + ".crt");
                    // Inserted at the front in fixed order, so indexes 0 to 4 are known and any
                    // recorded message box text follows them, which makes the length check of 5
                    // fail.
                    seen.Insert(0, conf.Contains("cert /etc/openvpn/" + serverFile + ".crt").ToString());
                    seen.Insert(1, File.Exists(serDir + serverFile + ".key") + "," + File.Exists(cliDir + clientFile + ".key"));
                    seen.Insert(2, serverCert.Subject + "|" + serverCert.Issuer);
                    seen.Insert(3, clientCert.Subject + "|" + clientCert.Issuer);
                    seen.Insert(4, serverFile + "|" + clientFile);
                    // The design is deleted only when the checks above succeeded; the converters
                    // are deleted in finally in every case.
                    cc.DeleteElement(design.Elementkey);
                    return seen.ToArray();
                }
                finally
                {
                    guard.Stop();
                    cc.DeleteElement(client.Elementkey);
                    cc.DeleteElement(server.Elementkey);
                    RemoveCopy(copy);
                }
            });

            // names holds the server and client file bases; each certificate's CN must equal its
            // own base and its issuer must carry the CA's CN.
            string[] names = shown[4].Split('|');
            Assert.Equal(new[] { "True", "True,True" }, shown.Take(2));
            Assert.Contains("CN=" + names[0], shown[2]);
            Assert.Contains("CN=" + names[1], shown[3]);
            Assert.Contains("CN=ObmelinCA", shown[2].Split('|')[1]);
            Assert.Contains("CN=ObmelinCA", shown[3].Split('|')[1]);
            Assert.Equal(5, shown.Length);
        }

        [Fact]
        public void ExportedEasyConnectCertificateSetLeavesTheCaKeyBehind()
        {
            string[] shown = window.RunJob(() =>
            {
                List<string> copy = CopyOpensslFolder();
                // A uniquely named folder under the temp path, deleted with its contents
                // afterwards.
                string target = Path.Combine(Path.GetTempPath(), "ECCerts" + Guid.NewGuid().ToString("N"));
                try
                {
                    // The common files are created directly, without the dialog, from the same
                    // subject as the first test.
                    VPNSettingsDBMgmt.CreateCommonCertFiles("DE", "Bavaria", "Munich", "Grid Works", "vpn@example.com");
                    ConfigurationController.Instance().ExportECCertFiles(target);
                    // Names are sorted ordinally, so EasyConnect.* (uppercase E, 0x45) comes
                    // before ca.crt and dh1024.pem (lowercase, from 0x63), as the expected list is
                    // ordered.
                    return Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                }
                finally
                {
                    RemoveCopy(copy);
                    if (Directory.Exists(target))
                        Directory.Delete(target, true);
                }
            });

            // ca.key must not be among the exported files, while the EasyConnect key pair is.
            Assert.Equal(new[] { "EasyConnect.crt", "EasyConnect.key", "ca.crt", "dh1024.pem" }, shown);
        }

        internal static Control Find(Form form, string name)
        {
            // Searches all nested controls; Single throws when no control, or more than one, has
            // the name.
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Copies the files of the program's openssl folder (tool stand-in, sample config, start
        /// files) that the test host's program folder lacks, where the code looks for them, and
        /// returns them for removal. The folder itself stays: other tests' fixtures use it too.
        /// </summary>
        internal static List<string> CopyOpensslFolder()
        {
            // The target lies under the executable's folder (Application.StartupPath); the source
            // is the test AppDomain's base directory, which can differ under a test runner.
            string target = Path.Combine(Application.StartupPath, "openssl");
            Directory.CreateDirectory(target);
            List<string> copied = new List<string>();
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "openssl")))
            {
                string copy = Path.Combine(target, Path.GetFileName(file));
                // Existing files are skipped and not recorded, so RemoveCopy never deletes a file
                // this call did not create; a second call copies nothing.
                if (File.Exists(copy))
                    continue;
                File.Copy(file, copy);
                copied.Add(copy);
            }
            return copied;
        }

        internal static void RemoveCopy(List<string> copied)
        {
            // Deletes only the listed files; an empty list leaves the folder untouched.
            foreach (string file in copied)
                File.Delete(file);
        }

        /// <summary>
        /// Hands each dialog that opens to answer once, and closes a message box, keeping its text
        /// in seen; a dialog still open after 60 seconds is closed so that the job fails, not hangs.
        /// </summary>
        internal static Timer Answer(List<string> seen, Func<Form, bool> answer)
        {
            // A Windows Forms timer raises Tick from the message loop of the thread that created
            // it, here the job's thread, so the handler can touch forms directly.
            Timer timer = new Timer { Interval = 100 };
            // The deadline is fixed once per Answer call, not per dialog: after 60 seconds every
            // visible dialog is closed on sight.
            DateTime deadline = DateTime.Now.AddSeconds(60);
            List<Form> answered = new List<Form>();
            timer.Tick += (s, e) =>
            {
                // ToList snapshots the collection because closing a form inside the loop changes
                // Application.OpenForms; hidden forms, child forms and the configurator window are
                // skipped.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.TopLevel && f != fclsConfigurator.Instance()).ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox") || DateTime.Now > deadline)
                    {
                        // msgbox_text is a non-public field read by reflection; where it is
                        // absent, the form's type name is recorded as left open.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(text != null ? Convert.ToString(text.GetValue(form)) : "left open: " + form.GetType().Name);
                        form.Close();
                    }
                    else if (!answered.Contains(form) && answer(form))
                        answered.Add(form);
                }
            };
            // Keeps ticking until the caller stops it; each test does so in its finally block.
            timer.Start();
            return timer;
        }

        /// <summary>Presses the button after the tick returns, so the dialog it opens doesn't hold the tick.</summary>
        internal static void Press(Button button)
        {
            button.BeginInvoke((Action)button.PerformClick);
        }
    }
}
