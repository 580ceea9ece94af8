/*
 * Tests of dialogs that act on the open configuration, driven through the DataMainWindow fixture's
 * Run, which hands back what its lambda returns so the assertions run after the window work ends.
 * Each test starts a new configuration through the window's private newConfiguration and adds a
 * device through the fixture's controller. Modal dialogs are answered by a Windows Forms timer
 * whose Tick handler finds the open forms, fills their fields and presses their buttons. The test
 * calls private click handlers and reads private fields by reflection through Click and Field.
 * Temporary files and changed user settings are removed or restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using EasyConnect.UserInterface.LicenseModule;
using EasyConnect.UserInterface.Configuration;
using EasyConnect.UserInterface.APIConfiguration;
using EasyConnect.DBManagement.ProtocolDBManagement;
using System.Data.SQLite;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The dialogs that work on the open configuration, run on the main window's thread.
    /// </summary>
    [Collection("Data")]
    public class FormsWindowJobTests
    {
        /// <summary>
        /// Fixture shared by the Data collection; its Controller holds the configuration the
        /// dialogs work on.
        /// </summary>
        private readonly DataMainWindow app;

        public FormsWindowJobTests(DataMainWindow app)
        {
            this.app = app;
        }

        /// <summary>
        /// Reads a private instance field by name. GetField returns null for a misspelt name, so
        /// that shows up as a NullReferenceException here.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Calls a private event handler as a click would, but with a null sender and empty
        /// EventArgs.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// A new configuration with one SYNC211 holding a Modbus TCP master channel; returns the
        /// channel.
        /// </summary>
        private GenericObject NewTcpChannel()
        {
            // AddConverterChilds returns a tree item whose key is used to fetch the new channel
            // object, which sits under the device's protocol configuration.
            ConfigurationController cc = app.Controller;
            GenericObject converter = NewDevice();
            string protocol = ProtocolList.getProtocol("Modbus_TCP_Master");
            return cc.GetObject(cc.AddConverterChilds(converter.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key);
        }

        private GenericObject NewDevice()
        {
            // newConfiguration is private to the window, so it is reached by reflection. The test
            // relies on the new configuration holding only the device added next, so that
            // GetAllDevices()[0] is that device.
            typeof(fclsConfigurator).GetMethod("newConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), null);
            app.Controller.AddConverter(ConverterList.SYNC211);
            return app.Controller.GetAllDevices()[0];
        }

        /// <summary>
        /// A zip holding a made-up file under the licence file name is imported. The import must
        /// not end with OK, exactly one message box titled with the error resource must appear, and
        /// neither the device nor the grid may gain licence details.
        /// </summary>
        [Fact]
        public void DeviceLicenceDialogRefusesAPackageThatDoesNotVerify()
        {
            // A GUID in the folder name keeps runs from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "FormsDevLicence" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "package"));
            try
            {
                File.WriteAllBytes(Path.Combine(dir, "package", "license.p12"), new byte[] { 0x30, 0x82, 0x01, 0x00, 0x02, 0x01, 0x03 });
                string zip = Path.Combine(dir, "device.zip");
                GenericFunctions.CreateZipFolder(zip, Path.Combine(dir, "package"));
                object[] result = app.Run(() =>
                {
                    Converter conv = (Converter)NewDevice();
                    List<string> shown = new List<string>();
                    bool tried = false;
                    DialogResult importResult = DialogResult.None;
                    using (fclsDeviceLicense licence = new fclsDeviceLicense(conv))
                    using (Timer answer = new Timer { Interval = 100 })
                    {
                        // The import dialog and its message boxes open modally; pick the package,
                        // close each message and then cancel the import.
                        answer.Tick += delegate
                        {
                            // Every modal form other than the import dialog is taken as a message
                            // box: its title is recorded and it is closed.
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is fclsImportLicense)).ToList())
                            {
                                shown.Add(box.Text);
                                box.Close();
                            }
                            foreach (fclsImportLicense import in Application.OpenForms.OfType<fclsImportLicense>().ToList())
                            {
                                // tried makes the package be picked and submitted once, although
                                // the import dialog stays open across many ticks.
                                if (!tried)
                                {
                                    tried = true;
                                    Field<TextBox>(import, "txtFile").Text = zip;
                                    // Posted, so that its message box opens outside this tick.
                                    import.BeginInvoke((Action)(() =>
                                    {
                                        // OK is clicked first and its DialogResult read straight
                                        // after; Cancel then closes the dialog so that the modal
                                        // loop opened by the import button returns.
                                        Click(import, "btnOk_Click");
                                        importResult = import.DialogResult;
                                        Click(import, "btnCancel_Click");
                                    }));
                                }
                            }
                        };
                        answer.Start();
                        // Blocks inside the import dialog's modal loop until Cancel closes it; the
                        // timer does all the answering meanwhile.
                        Click(licence, "btnImportDevLicnse_Click");
                        // Results are gathered before the forms and timer are disposed.
                        return new object[] { tried, importResult, shown.ToArray(), conv.devLicenseDetails.Count,
                            Field<DataGridView>(licence, "dgvLicenseDetails").Rows.Count };
                    }
                });

                Assert.True((bool)result[0]);
                Assert.NotEqual(DialogResult.OK, result[1]);
                Assert.Equal(new[] { Resource.error }, (string[])result[2]);
                Assert.Equal(0, result[3]);
                Assert.Equal(0, result[4]);
            }
            finally
            {
                // Removes the package folder and zip even when an assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CertificatesImportedWithAPrivateKeyPasswordReachTheDeviceAndTheChannelKeepsThePassword()
        {
            string source = Path.Combine(Path.GetTempPath(), "FormsCerts" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(source);
            // Four picked files stand for the CA certificate, the certificate, the private key and
            // the DH parameters, in the order the import fields take them.
            string[] picked = new[] { "root.crt", "gateway.crt", "gateway.key", "dh.pem" }.Select(n => Path.Combine(source, n)).ToArray();
            foreach (string file in picked)
                File.WriteAllText(file, "-----BEGIN " + Path.GetFileName(file) + "-----\n");
            try
            {
                object[] result = app.Run(() =>
                {
                    GenericObject channel = NewTcpChannel();
                    // The device ID is read from the channel's element key and used to find the
                    // device controller.
                    string devID = KeyGenerator.GetDeviceID(channel.Elementkey);
                    DeviceController dc = app.Controller.GetDeviceController(devID);
                    Parameter password = (Parameter)channel.Parameters["PASSWORD"];
                    using (fclsCertificates certificates = new fclsCertificates(channel.Parameters, channel.ProtocolName, "0", "1", channel, dc))
                    using (Timer answer = new Timer { Interval = 100 })
                    {
                        // The private-key password dialog opens modally from the check box; answer it.
                        answer.Tick += delegate
                        {
                            // The password dialog gets the same text in both boxes and is
                            // confirmed.
                            foreach (fclsPrivtkeyPasswrd dialog in Application.OpenForms.OfType<fclsPrivtkeyPasswrd>().ToList())
                            {
                                Field<TextBox>(dialog, "txtPasswd").Text = "K3ypass";
                                Field<TextBox>(dialog, "txtConfirm").Text = "K3ypass";
                                Click(dialog, "btnOk_Click");
                            }
                        };
                        answer.Start();
                        // The import dialog is built from the certificate form's private file
                        // name, certificate object and grid, so that its results reach that form.
                        fclsImportCertificte import = new fclsImportCertificte(Field<string>(certificates, "fileName"),
                            Field<Certificate>(certificates, "certificate"), devID, dc, channel, Field<DataGridView>(certificates, "dgvCertificates"));
                        Field<TextBox>(import, "txtCA").Text = picked[0];
                        Field<TextBox>(import, "txtCertificate").Text = picked[1];
                        Field<TextBox>(import, "txtPvtKey").Text = picked[2];
                        Field<TextBox>(import, "txtbxDH").Text = picked[3];
                        // Checking the box opens the private-key password dialog modally, which
                        // the timer answers.
                        Field<CheckBox>(import, "chckbxPasswrd").Checked = true;
                        Click(import, "btnImport_Click");

                        string dispName = dc.ConverterObj.GetDisplayName();
                        // The files are stored in the device's TLS folder, in a subfolder named
                        // after the part of the display name before " :", then Sync. For example,
                        // a display name "SS1 : SYNC211" gives the folder SS1\Sync\.
                        string sync = Certificate.DIR_TLS_Cert(devID) + dispName.Substring(0, dispName.IndexOf(" :")) + "\\Sync\\";
                        return new object[]
                        {
                            import.DialogResult,
                            Directory.GetFiles(sync).Select(Path.GetFileName).OrderBy(n => n).ToArray(),
                            password.XmlInnerText,
                            ((Parameter)Field<Certificate>(certificates, "certificate").Parameters["Privatekey"]).CellValue
                        };
                    }
                });

                Assert.Equal(DialogResult.OK, result[0]);
                // The stored files are renamed by role, each with version 1.0: ca, certificate,
                // dh1024 and pvtkey.
                Assert.Equal(new[] { "ca_1.0.crt", "certificate_1.0.crt", "dh1024_1.0.pem", "pvtkey_1.0.key" }, (string[])result[1]);
                // The channel's PASSWORD must be set but must not hold the typed text as it was
                // entered.
                Assert.False(string.IsNullOrEmpty((string)result[2]));
                Assert.NotEqual("K3ypass", result[2]);
                // The certificate's Privatekey cell shows the picked key file's name.
                Assert.Equal("gateway.key", result[3]);
            }
            finally
            {
                Directory.Delete(source, true);
            }
        }

        /// <summary>
        /// Walks the control tree depth-first, yielding each control before its children, so
        /// buttons inside panels are found too.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// Clicks the first button whose text, with &amp; markers removed, equals text; First
        /// throws InvalidOperationException if there is none.
        /// </summary>
        private static void Press(Form form, string text)
        {
            AllControls(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        [Fact]
        public void ApiProtocolSavedIsExportedToTheChosenFile()
        {
            // A unique path for the exported file; the test reads it back and deletes it.
            string file = Path.Combine(Path.GetTempPath(), "FormsApi" + Guid.NewGuid().ToString("N") + ".api");
            try
            {
                string[] answered = app.Run(() =>
                {
                    List<string> seen = new List<string>();
                    List<Form> handled = new List<Form>();
                    using (fclsAPIConfig api = new fclsAPIConfig())
                    using (Timer answer = new Timer { Interval = 100 })
                    {
                        // Saving asks whether to go on without firmware; the export dialog and its
                        // save-file dialog open modally.
                        answer.Tick += delegate
                        {
                            // handled keeps each dialog from being answered twice while it stays
                            // open across ticks; forms not yet visible are left for a later tick.
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
                            {
                                handled.Add(dialog);
                                seen.Add(dialog.GetType().Name);
                                if (dialog is fclsExportAPI)
                                {
                                    ComboBox protocols = Field<ComboBox>(dialog, "cmbBoxProtocol");
                                    // The protocol saved below is chosen by its name; the Export
                                    // click is posted so that the save-file dialog it opens runs
                                    // outside this tick.
                                    protocols.SelectedItem = protocols.Items.Cast<object>().First(i => (string)i == "Line meters");
                                    dialog.BeginInvoke((Action)(() => Click(dialog, "btnExport_Click")));
                                }
                                else if (AllControls(dialog).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Save"))
                                {
                                    AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                                    Press(dialog, "Save");
                                }
                                else
                                    Press(dialog, "Yes");
                            }
                        };
                        answer.Start();
                        Field<TextBox>(api, "txtBoxName").Text = "Line meters";
                        // Saving comes first so that the protocol is in the list the export dialog
                        // offers.
                        Click(api, "btnSave_Click");
                        Click(api, "exportAPITSMI_Click");
                    }
                    return seen.ToArray();
                });

                // Three dialogs are expected: the question on saving, the export dialog, then the
                // save-file dialog.
                Assert.Equal(3, answered.Length);
                Assert.Equal("fclsExportAPI", answered[1]);
                // The exported file is read back through the protocol database controller and must
                // hold a protocol of that name.
                Assert.Contains(ProtocolDBController.Instance().getCustomProtocolDetails(file).Values, p => p.protocolName == "Line meters");
            }
            finally
            {
                // Clearing pooled SQLite connections closes any handle still open on the file so
                // that the delete can go through.
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }

        [Fact]
        public void CertificatesOfTheChannelAreExportedToTheChosenFolder()
        {
            // Generating needs the Windows openssl.exe that the program ships; the certificate and
            // its password-protected key are made here with the openssl command instead.
            string made = Path.Combine(Path.GetTempPath(), "FormsExport" + Guid.NewGuid().ToString("N"));
            string target = Path.Combine(made, "to");
            Directory.CreateDirectory(target);
            // openssl writes a self-signed certificate valid for one day and an RSA key encrypted
            // with the pass phrase.
            using (System.Diagnostics.Process openssl = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openssl",
                "req -x509 -newkey rsa:2048 -days 1 -subj /CN=gateway -passout pass:K3ypass -keyout " + made + "/key.pem -out " + made + "/cert.pem")
                { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Standard error is read to the end before waiting, so a full pipe cannot stall
                // openssl while the test waits up to 30 seconds.
                openssl.StandardError.ReadToEnd();
                Assert.True(openssl.WaitForExit(30000) && openssl.ExitCode == 0);
            }
            try
            {
                string[] exported = app.Run(() =>
                {
                    GenericObject channel = NewTcpChannel();
                    string devID = KeyGenerator.GetDeviceID(channel.Elementkey);
                    DeviceController dc = app.Controller.GetDeviceController(devID);
                    using (fclsCertificates certificates = new fclsCertificates(channel.Parameters, channel.ProtocolName, "0", "1", channel, dc))
                    using (Timer answer = new Timer { Interval = 100 })
                    {
                        string dispName = dc.ConverterObj.GetDisplayName();
                        // External files are stored beside Sync under the same device-name folder.
                        string external = Certificate.DIR_TLS_Cert(devID) + dispName.Substring(0, dispName.IndexOf(" :")) + "\\External\\";
                        Directory.CreateDirectory(external);
                        // Version 1.0 gets a certificate and its key, and version 2.0 only a
                        // certificate; only the complete 1.0 pair is expected to be exported.
                        File.Copy(Path.Combine(made, "cert.pem"), external + "Ext_certificate_1.0.crt", true);
                        File.Copy(Path.Combine(made, "key.pem"), external + "Ext_pvtkey_1.0.key", true);
                        File.Copy(Path.Combine(made, "cert.pem"), external + "Ext_certificate_2.0.crt", true);
                        // The export dialog opens modally: choose the folder and export.
                        answer.Tick += delegate
                        {
                            // Only a shown export dialog is filled in, with the target folder, and
                            // exported.
                            foreach (fclsExportCert export in Application.OpenForms.OfType<fclsExportCert>().Where(f => f.Visible).ToList())
                            {
                                Field<TextBox>(export, "txtFolder").Text = target;
                                Click(export, "btnExport_Click");
                            }
                        };
                        answer.Start();
                        // Blocks in the export dialog's modal loop while the timer answers it.
                        Click(certificates, "btnExport_Click");
                        return Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n).ToArray();
                    }
                });

                Assert.Equal(new[] { "Ext_certificate_1.0.crt", "Ext_pvtkey_1.0.key" }, exported);
                // The exported key stays encrypted rather than being written out in the clear.
                Assert.Contains("ENCRYPTED", File.ReadAllText(Path.Combine(target, "Ext_pvtkey_1.0.key")));
            }
            finally
            {
                Directory.Delete(made, true);
            }
        }

        [Fact]
        public void DeviceLicenceInstallOpensNothingWithoutAStoredLicence()
        {
            string[] opened = app.Run(() =>
            {
                // A device with a serial number set but no licence stored for it.
                Converter conv = (Converter)NewDevice();
                ((Parameter)conv.Parameters["SERIALNUM"]).CellValue = "SYNC211-0001";
                List<string> shown = new List<string>();
                using (fclsDeviceLicense licence = new fclsDeviceLicense(conv))
                using (Timer answer = new Timer { Interval = 100 })
                {
                    answer.Tick += delegate
                    {
                        // Any modal form is recorded and closed, so that a dialog that should not
                        // open cannot hang the test.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            shown.Add(box.GetType().Name);
                            box.Close();
                        }
                    };
                    answer.Start();
                    // Neither install button may open any modal form.
                    Click(licence, "btnInstallDevLic_Click");
                    Click(licence, "btnInstallCloudLic_Click");
                }
                return shown.ToArray();
            });

            Assert.Empty(opened);
        }

        [Fact]
        public void LicenceInstallToTheOtherDeviceEntryAsksForADevice()
        {
            object[] result = app.Run(() =>
            {
                NewDevice();
                using (fclsInstallLicense install = new fclsInstallLicense(InstallLicenseType.DeviceLicense, string.Empty, "licence.zip", "SYNC211-0001"))
                {
                    // Reading Handle creates the form's window without showing it.
                    IntPtr handle = install.Handle;
                    // The model is chosen by the list key whose value prints as SYNC211, the model
                    // of the device just added.
                    Field<ComboBox>(install, "cmbDeviceModel").SelectedItem = ApplicationData.updatedConvList.First(m => m.Value.ToString() == "SYNC211").Key;
                    // The device-name box is expected to show the "other device" entry.
                    string device = Field<ComboBox>(install, "cmbDeviceName").Text;
                    List<string> shown = FormsJobTests.CloseMessageBoxes(() => Click(install, "btnOk_Click"));
                    // The licence form's callback stays registered after it is gone.
                    EasyConnect.AppWrapper.CallbackDefinitions.notifyMsgCallback = null;
                    return new object[] { device, shown.ToArray(), install.DialogResult };
                }
            });

            // OK is expected to show exactly the download message and to leave the dialog's result
            // other than OK.
            Assert.Equal(Resource.otherdevice, result[0]);
            Assert.Equal(new[] { Resource.download }, (string[])result[1]);
            Assert.NotEqual(DialogResult.OK, result[2]);
        }

        [Fact]
        public void RalbetoPortSettingsAreSavedThoughNoSerialPortAnswers()
        {
            EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
            // The stored port settings are kept so that the finally block can restore and save
            // them.
            string[] before = { settings.RALBETOPortBaudRate, settings.RALBETOPortParity, settings.RALBETOPortDB, settings.RALBETOPortSB };
            try
            {
                object[] result = app.Run(() =>
                {
                    // As the window opens the dialog for the selected device node.
                    string key = NewDevice().Elementkey;
                    // The engine in use before saving, so the test can see whether saving replaced
                    // it.
                    object engine = app.Controller.RALBETOEngine;
                    using (EasyConnect.UserInterface.GeneralForms.fclsRALBETOPortSettings ports = new EasyConnect.UserInterface.GeneralForms.fclsRALBETOPortSettings(key))
                    {
                        Field<ComboBox>(ports, "cmbBaud").Text = "19200";
                        Field<ComboBox>(ports, "cmbParity").Text = "Even";
                        Field<ComboBox>(ports, "cmbDB").Text = "7";
                        Field<ComboBox>(ports, "cmbSB").Text = "2";
                        Click(ports, "btnSave_Click");
                        // Saving must end with OK and give a new engine, which is not open since
                        // no serial port answers.
                        return new object[] { ports.DialogResult, app.Controller.RALBETOEngine != engine, app.Controller.RALBETOEngine.IsOpen };
                    }
                });

                Assert.Equal(DialogResult.OK, result[0]);
                Assert.True((bool)result[1]);
                Assert.False((bool)result[2]);
                // Reload reads the persisted values, so the check proves they were saved and not
                // only set in memory.
                settings.Reload();
                Assert.Equal(new[] { "19200", "Even", "7", "2" }, new[] { settings.RALBETOPortBaudRate, settings.RALBETOPortParity, settings.RALBETOPortDB, settings.RALBETOPortSB });
            }
            finally
            {
                // Restores and saves the port settings that were stored before the test.
                settings.RALBETOPortBaudRate = before[0];
                settings.RALBETOPortParity = before[1];
                settings.RALBETOPortDB = before[2];
                settings.RALBETOPortSB = before[3];
                settings.Save();
            }
        }

        [Fact]
        public void RalbetoPortSaveWithStoredDataBitsNotOfferedAsksForThemAndStaysOpen()
        {
            EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
            string before = settings.RALBETOPortDB;
            try
            {
                // A data-bits value the dialog does not offer.
                settings.RALBETOPortDB = "6";
                object[] result = app.Run(() =>
                {
                    using (EasyConnect.UserInterface.GeneralForms.fclsRALBETOPortSettings ports = new EasyConnect.UserInterface.GeneralForms.fclsRALBETOPortSettings(NewDevice().Elementkey))
                    {
                        int shown = FormsJobTests.CloseMessageBoxes(() => Click(ports, "btnSave_Click")).Count;
                        return new object[] { ports.DialogResult, shown };
                    }
                });

                // One message box is expected and the dialog's result stays None, so the dialog
                // remains open.
                Assert.Equal(new object[] { DialogResult.None, 1 }, result);
            }
            finally
            {
                settings.RALBETOPortDB = before;
            }
        }

        [Fact]
        public void StationCopiedAndPastedTwiceGivesTheChannelThreeStations()
        {
            object[] result = app.Run(() =>
            {
                // A device with a Modbus RTU master channel and station, added to the tree as the
                // window adds them.
                fclsConfigurator window = fclsConfigurator.Instance();
                string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
                string protocols = NewDevice().GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channelItem = app.Controller.AddConverterChilds(protocols, ElementType.Channel, protocol);
                // Each item is inserted into the window's tree so that nodes exist to select for
                // Copy and Paste.
                window.InsertTreeItem(protocols, channelItem);
                string channelKey = channelItem.key;
                TreeItem stationItem = app.Controller.AddConverterChilds(channelKey, ElementType.MasterStation, protocol);
                window.InsertTreeItem(channelKey, stationItem);
                string stationKey = stationItem.key;
                TreeView tree = (TreeView)window.Controls.Find("MainTree", true)[0];
                List<string> shown = new List<string>();
                bool answered = false;
                // The station is selected and copied; the channel is then selected as the paste
                // target.
                tree.SelectedNode = tree.Nodes.Find(stationKey, true)[0];
                Click(window, "conMnuStrCopy_Click");
                tree.SelectedNode = tree.Nodes.Find(channelKey, true)[0];
                using (Timer answer = new Timer { Interval = 100 })
                {
                    // The copies dialog opens modally from Paste: ask for two copies.
                    answer.Tick += delegate
                    {
                        // Any other modal form is a message box: it is recorded and closed, and
                        // the test expects none.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is fclsMultipleCopies)).ToList())
                        {
                            shown.Add(box.GetType().Name + " " + box.Text);
                            box.Close();
                        }
                        // answered makes the copies dialog be filled once, though it stays open
                        // across ticks.
                        foreach (fclsMultipleCopies copies in Application.OpenForms.OfType<fclsMultipleCopies>().Where(f => !answered).ToList())
                        {
                            answered = true;
                            Field<TextBox>(copies, "txtBoxNumber").Text = "2";
                            // OK is posted so that it runs outside this tick.
                            copies.BeginInvoke((Action)(() => Click(copies, "btnOK_Click")));
                        }
                    };
                    answer.Start();
                    Click(window, "conMnuStrPaste_Click");
                }
                GenericObject channel = app.Controller.GetObject(channelKey);
                // The original station plus two copies gives three stations, both under the
                // channel object and under its tree node.
                return new object[] { answered, shown.ToArray(),
                    channel.ChildList.Count(c => c.ElementType == ElementType.MasterStation),
                    tree.Nodes.Find(channelKey, true)[0].Nodes.Count };
            });

            Assert.True((bool)result[0]);
            Assert.Empty((string[])result[1]);
            Assert.Equal(3, result[2]);
            Assert.Equal(3, result[3]);
        }

        [Fact]
        public void ApiParameterAddedTakesTheTypedNameItsValueRangeAndItsTypeAttribute()
        {
            object[] result = app.Run(() =>
            {
                List<Form> answered = new List<Form>();
                using (fclsAPIConfig api = new fclsAPIConfig())
                using (Timer answer = new Timer { Interval = 100 })
                {
                    // The value-range and XML attribute dialogs open modally from the row's cells.
                    answer.Tick += delegate
                    {
                        // answered also keeps a dialog from being handled twice while it stays
                        // open.
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !answered.Contains(f)).ToList())
                        {
                            answered.Add(dialog);
                            if (dialog is fclsValueRange)
                            {
                                // A new parameter is a string: its range is a length.
                                Field<TextBox>(dialog, "txtLength").Text = "8";
                                Field<TextBox>(dialog, "txtDefault").Text = "fast";
                            }
                            else if (dialog is fclsXmlAttribs)
                                Field<DataGridView>(dialog, "dgvCmbBox").Rows[0].Cells[1].Value = "SPEED";
                            else
                            {
                                // A message box: keep its text in the result and close it.
                                answered[answered.Count - 1] = new Form { Text = string.Join(" ", dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog))) };
                                dialog.Close();
                                continue;
                            }
                            // Both dialogs are confirmed with their Save handler.
                            Click(dialog, "btnSave_Click");
                        }
                    };
                    answer.Start();
                    api.Show();
                    // Adds a parameter row, which becomes the last row of the grid.
                    Click(api, "btnAdd_Click");
                    DataGridView grid = Field<DataGridView>(api, "dgvParams");
                    int row = grid.Rows.Count - 1;
                    grid.CurrentCell = grid.Rows[row].Cells[0];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "Line speed";
                    grid.EndEdit();
                    // Each click blocks until its dialog is saved. Since the dialogs are expected
                    // in the order value range, then attributes, column 4 opens the value range
                    // dialog and column 2 the attribute dialog.
                    foreach (int column in new[] { 4, 2 })
                    {
                        grid.CurrentCell = grid.Rows[row].Cells[column];
                        api.GetType().GetMethod("dgvParams_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(api, new object[] { grid, new DataGridViewCellEventArgs(column, row) });
                    }
                    // The new parameter is the last default parameter of the channel type.
                    Parameter param = api.getdefaultParamVals()[ObjectType.Channel].Last();
                    // The typed name becomes the header, the length 8 the range maximum, "fast"
                    // the XML text, and the Type attribute "SPEED" the key; the row's Tag must be
                    // that parameter and the form enabled again.
                    return new object[] { answered.Select(f => f.GetType() == typeof(Form) ? f.Text : f.GetType().Name).ToArray(), param.HeaderText,
                        param.DisplayList.Cast<StringRange>().Single().maxRange, param.XmlInnerText, param.Key, grid.Rows[row].Tag == param, api.Enabled };
                }
            });

            Assert.Equal(new[] { "fclsValueRange", "fclsXmlAttribs" }, (string[])result[0]);
            Assert.Equal("Line speed", result[1]);
            Assert.Equal(8.0, result[2]);
            Assert.Equal("fast", result[3]);
            Assert.Equal("SPEED", result[4]);
            Assert.True((bool)result[5]);
            Assert.True((bool)result[6]);
        }

        [Fact]
        public void ApiProtocolEditsDiscardedOnSwitchingAreNotKeptInTheList()
        {
            // A unique name keeps saved protocols from earlier runs out of the way.
            string name = "Discard " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] result = app.Run(() =>
            {
                List<Form> answered = new List<Form>();
                using (fclsAPIConfig api = new fclsAPIConfig())
                using (Timer answer = new Timer { Interval = 100 })
                {
                    // The range and attribute dialogs get a length, a default and a Type; message
                    // boxes get Yes (save without firmware, proceed without saving) or OK.
                    answer.Tick += delegate
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToList())
                        {
                            answered.Add(dialog);
                            if (dialog is fclsValueRange)
                            {
                                Field<TextBox>(dialog, "txtLength").Text = "8";
                                Field<TextBox>(dialog, "txtDefault").Text = "fast";
                            }
                            else if (dialog is fclsXmlAttribs)
                                Field<DataGridView>(dialog, "dgvCmbBox").Rows[0].Cells[1].Value = "SPEED";
                            else
                            {
                                // Message boxes get Yes where they offer it and OK otherwise.
                                Press(dialog, AllControls(dialog).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes") ? "Yes" : "OK");
                                continue;
                            }
                            Click(dialog, "btnSave_Click");
                        }
                    };
                    answer.Start();
                    api.Show();
                    // Edits the first cell of the grid's last row, which holds the parameter's
                    // name.
                    Action<string> rename = text =>
                    {
                        DataGridView grid = Field<DataGridView>(api, "dgvParams");
                        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = text;
                        grid.EndEdit();
                    };
                    Field<TextBox>(api, "txtBoxName").Text = name + " B";
                    Click(api, "btnSave_Click");
                    // A protocol's GUID comes from the time in seconds.
                    System.Threading.Thread.Sleep(1100);
                    // Starts a new protocol, separate from the one saved as name + " B".
                    Click(api, "linkAdd_LinkClicked");
                    Field<TextBox>(api, "txtBoxName").Text = name;
                    Click(api, "btnAdd_Click");
                    rename("Line speed");
                    foreach (int column in new[] { 4, 2 })
                    {
                        DataGridView grid = Field<DataGridView>(api, "dgvParams");
                        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[column];
                        api.GetType().GetMethod("dgvParams_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(api, new object[] { grid, new DataGridViewCellEventArgs(column, grid.Rows.Count - 1) });
                    }
                    // Saved as a new protocol, which loads it again; renamed and saved once more.
                    Click(api, "btnSave_Click");
                    rename("Baud rate");
                    Click(api, "btnSave_Click");
                    // Renamed again, then left for the other protocol without saving, and shown again.
                    rename("Feed rate");
                    // Switching to the other protocol and back drops the unsaved rename to "Feed
                    // rate".
                    Field<ListBox>(api, "listProtocols").SelectedItem = name + " B";
                    Field<ListBox>(api, "listProtocols").SelectedItem = name;
                    CustomProcotocolDetails stored = Field<Dictionary<string, CustomProcotocolDetails>>(api, "protocolList").Values.Single(p => p.protocolName == name);
                    return new[] { stored.ObjDetails.Single(od => od.objType == ObjectType.Channel).paramlist.Last().HeaderText,
                        api.getdefaultParamVals()[ObjectType.Channel].Last().HeaderText, answered.Last().Text };
                }
            });

            // Both the stored protocol and the form must show "Baud rate", and the last dialog
            // answered must be titled "error".
            Assert.Equal(new[] { "Baud rate", "Baud rate", "error" }, result);
        }

        /// <summary>
        /// Answers each modal dialog of the API form: a file dialog takes the file and opens it,
        /// a message box gets Yes or OK.
        /// </summary>
        private static Timer AnswerApiDialogs(string file)
        {
            // handled keeps each dialog from being answered twice; the timer is returned running,
            // and the caller disposes it to stop it.
            List<Form> handled = new List<Form>();
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
                {
                    handled.Add(dialog);
                    List<Button> buttons = AllControls(dialog).OfType<Button>().ToList();
                    // A form with an Open button is taken for the open-file dialog; its editable
                    // drop-down combo takes the file name.
                    if (buttons.Any(b => b.Text.Replace("&", "") == "Open"))
                    {
                        AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        Press(dialog, "Open");
                    }
                    else
                        Press(dialog, buttons.Any(b => b.Text.Replace("&", "") == "Yes") ? "Yes" : "OK");
                }
            };
            answer.Start();
            return answer;
        }

        [Fact]
        public void ApiProtocolImportedTwiceAndSavedKeepsBothProtocols()
        {
            string file = Path.Combine(Path.GetTempPath(), "FormsApiImport" + Guid.NewGuid().ToString("N") + ".api");
            try
            {
                string[] names = app.Run(() =>
                {
                    using (fclsAPIConfig api = new fclsAPIConfig())
                    using (AnswerApiDialogs(file))
                    {
                        // The second import of the same file meets its GUID and its name in the list.
                        // Saved from the firmware tab, which has no Type attribute to check.
                        Click(api, "linkAdd_LinkClicked");
                        // A protocol carrying the form's default parameters for each object type
                        // and no firmware, written into the file that both imports read.
                        CustomProcotocolDetails protocol = new CustomProcotocolDetails { protocolName = "Imported meters", type = ChannelType.Master,
                            ObjDetails = api.getdefaultParamVals().Select(kv => new ObjectDetails { objType = kv.Key, paramlist = kv.Value }).ToList(),
                            firmDetails = new List<FirmwareDetails>() };
                        ProtocolDBController.Instance().insertValuesFromConf(new Dictionary<string, CustomProcotocolDetails> { { Guid.NewGuid().ToString(), protocol } }, file);
                        // The file is imported twice, so the second import finds its GUID and its
                        // name already in the list.
                        Click(api, "importToolStripMenuItem_Click");
                        Click(api, "importToolStripMenuItem_Click");
                        Field<TabControl>(api, "tabPages").SelectedTab = Field<TabPage>(api, "tabFirmware");
                        Click(api, "btnSave_Click");
                        return Field<Dictionary<string, CustomProcotocolDetails>>(api, "protocolList").Values.Select(p => p.protocolName).ToArray();
                    }
                });

                Assert.Contains("Imported meters", names);
                // No protocol name may appear twice after the save.
                Assert.Equal(names.Length, names.Distinct().Count());
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }

        [Fact]
        public void ApiTypeAttributeIsCheckedWhenAnotherAttributeFollowsIt()
        {
            object[] result = app.Run(() =>
            {
                using (fclsAPIConfig api = new fclsAPIConfig())
                using (AnswerApiDialogs(null))
                {
                    // The second attribute's value is the key of another channel parameter.
                    Parameter param = new Parameter { Key = "SPEED" };
                    param.XmlAttributes.Add("Type", "SPEED");
                    param.XmlAttributes.Add("Unit", "BAUD");
                    // The attribute dialog is opened for the channel type on the parameter that
                    // carries both attributes.
                    fclsXmlAttribs attribs = new fclsXmlAttribs(param, api, ObjectType.Channel, true);
                    Click(attribs, "btnSave_Click");
                    // Saving must set the form's current parameter and close the attribute dialog.
                    return new object[] { api.currentParam != null, attribs.IsDisposed };
                }
            });

            Assert.True((bool)result[0]);
            Assert.True((bool)result[1]);
        }
    }
}
