/*
 * Drives the certificate dialogs that appear when a channel's encryption is switched on, on the
 * main window's thread, and checks the files that generation leaves in the device's TLS folder. A
 * WinForms timer answers each modal form as it appears: it records the form, fills the generation
 * form's fields and presses Generate. Once a 60 second deadline passes, it closes every form
 * instead. The job returns what it saw, then the file names and certificate facts, with the
 * channel number last, and the test compares these outside the job.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// TLS certificates of a channel made through fclsGenerate, opened from the certificate dialog
    /// that switching the channel's encryption on shows, with the openssl tool of the program folder.
    /// </summary>
    public class DevicesCertificatesTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public DevicesCertificatesTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void GenerateMakesTheChannelsCertificatesAndKeysSignedByTheCommonCA()
        {
            string[] shown = window.RunJob(() =>
            {
                string openssl = Path.Combine(Application.StartupPath, "openssl");
                // The openssl files from the test output folder are copied into the openssl folder
                // under the program folder, where the certificate generation runs the tool.
                Directory.CreateDirectory(openssl);
                // Only what the test host's folder lacks is copied, and only the files that the test
                // copies or the job makes there are removed afterwards.
                string[] before = Directory.GetFiles(openssl, "*", SearchOption.AllDirectories);
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "openssl")))
                    if (!File.Exists(Path.Combine(openssl, Path.GetFileName(file))))
                        File.Copy(file, Path.Combine(openssl, Path.GetFileName(file)));
                ConfigurationController cc = ConfigurationController.Instance();
                // A fresh SYNC211 with one IEC 104 master channel supplies the channel whose
                // ENENCPT parameter is switched below.
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                GenericObject channel = cc.GetObject(cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey,
                    ElementType.Channel, ProtocolList.getProtocol("IEC_104_Master")).key);
                string devID = KeyGenerator.GetDeviceID(channel.Elementkey);
                DeviceController dc = cc.GetDeviceController(devID);
                List<string> seen = new List<string>();
                List<Form> answered = new List<Form>();
                DateTime deadline = DateTime.Now.AddSeconds(60);
                Timer guard = new Timer { Interval = 100 };
                guard.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because closing a form changes
                    // Application.OpenForms while it is being enumerated. A form that was already
                    // answered is acted on again only after the deadline, and at that point it is
                    // closed.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && (!answered.Contains(f) || DateTime.Now > deadline)).ToList())
                    {
                        answered.Add(form);
                        // A message box is kept by its text.
                        System.Reflection.FieldInfo text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        seen.Add(text != null ? Convert.ToString(text.GetValue(form)) : form.GetType().Name);
                        Button generate = (Button)form.Controls.Find("btnGenerate", true).FirstOrDefault();
                        if (form is fclsGenerate)
                        {
                            // The array holds pairs of control name and text: index i is the
                            // control and i + 1 its text. They are set before Generate is pressed.
                            string[] fields = { "txtComonName", "gateway1", "cmbCountry", "DE", "txtState", "Bavaria", "txtCity", "Munich", "txtOrg", "Grid Works", "txtEmail", "ops@example.com" };
                            for (int i = 0; i < fields.Length; i += 2)
                                form.Controls.Find(fields[i], true)[0].Text = fields[i + 1];
                        }
                        // A form without a Generate button, or any form after the deadline, is
                        // closed. Otherwise the click is posted with BeginInvoke so that it runs
                        // after this tick handler returns, and the certificate list form is closed
                        // right after its own click.
                        if (generate == null || DateTime.Now > deadline)
                            form.Close();
                        else
                            generate.BeginInvoke((Action)(() => { generate.PerformClick(); if (form is fclsCertificates) form.Close(); }));
                    }
                };
                guard.Start();
                try
                {
                    List<Parameter> changed;
                    // ModifyParameter stays in the modal dialogs it opens while the timer answers
                    // them, and returns once they are closed.
                    dc.ModifyParameter(channel.Elementkey, (Parameter)channel.Parameters["ENENCPT"], "1", out changed, UpdateType.MODIFY);
                    string display = dc.ConverterObj.GetDisplayName();
                    // The device folder is named by the display name up to " :". For example, the
                    // display name "SS1 : ..." gives a path ending in SS1\.
                    string dir = Certificate.DIR_TLS_Cert(devID) + display.Substring(0, display.IndexOf(" :")) + "\\";
                    // Channel 1 gives "1.0", the suffix that every generated file name carries.
                    string no = ((EasyConnect.EasyConnectObjects.Protocols.Channel)channel).ChannelNo + ".0";
                    seen.Add(string.Join(",", Directory.GetFiles(dir + "Sync", "*_" + no + ".*").Select(Path.GetFileName).OrderBy(n => n)));
                    seen.Add(string.Join(",", Directory.GetFiles(dir + "External", "Ext_*_" + no + ".*").Select(Path.GetFileName).OrderBy(n => n)));
                    X509Certificate2 ca = new X509Certificate2(dir + "External\\" + Certificate.FILENAME_COMMON_ca_crt);
                    X509Certificate2 cert = new X509Certificate2(dir + "External\\Ext_certificate_" + no + ".crt");
                    seen.Add(cert.Subject);
                    // An issuer equal to the CA's subject shows that the external certificate was
                    // signed by the common CA in the same folder.
                    seen.Add((cert.Issuer == ca.Subject).ToString());
                    seen.Add(no);
                    return seen.ToArray();
                }
                catch (Exception ex)
                {
                    // The seen list goes into the exception text, so a failure shows which dialogs
                    // and messages came up before it.
                    throw new Exception(string.Join(" / ", seen), ex);
                }
                finally
                {
                    // The timer is stopped and the device deleted whether or not the job
                    // succeeded.
                    guard.Stop();
                    cc.DeleteElement(device.Elementkey);
                    foreach (string file in Directory.GetFiles(openssl, "*", SearchOption.AllDirectories).Except(before))
                        File.Delete(file);
                }
            });

            string no = shown[shown.Length - 1];
            // The first two entries are the type names of the two dialogs, in the order they
            // appeared: the certificate list, then the generation form.
            Assert.Equal(new[] { "fclsCertificates", "fclsGenerate" }, shown.Take(2));
            // For channel number 1.0 the Sync folder holds ca_1.0.crt, certificate_1.0.crt,
            // dh1024_1.0.pem and pvtkey_1.0.key, in ordinal order.
            Assert.Equal(string.Format("ca_{0}.crt,certificate_{0}.crt,dh1024_{0}.pem,pvtkey_{0}.key", no), shown[2]);
            Assert.Equal(string.Format("Ext_certificate_{0}.crt,Ext_dh1024_{0}.pem,Ext_pvtkey_{0}.key", no), shown[3]);
            Assert.Contains("CN=gateway1", shown[4]);
            Assert.Contains("O=Grid Works", shown[4]);
            Assert.Equal("True", shown[5]);
        }
    }
}
