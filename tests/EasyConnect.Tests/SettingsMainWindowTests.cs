/*
 * Drives the configuration pages of the running main window the way the device tree and its
 * dialogs open them, and checks what each page shows or stores. Every test hands its whole body to
 * the shared window host through RunJob, builds one or two devices through the
 * ConfigurationController singleton, works the page's controls, and gathers what it sees into
 * strings or booleans. The devices are deleted inside the job before the result is returned, so
 * the controller that all tests share does not carry them into later tests. Assertions then run on
 * the returned values outside the job. Dialogs that open while a call is still running are
 * answered by a Windows Forms timer that looks through the open forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>The settings pages as the device tree opens them, in the running main window.</summary>
    public class SettingsMainWindowTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// Host of the one main window that the class fixture keeps for every test in this class.
        /// </summary>
        private readonly MainWindowHost window;

        public SettingsMainWindowTests(MainWindowFixture fixture)
        {
            // xUnit creates the fixture once for the class and passes the same instance to each
            // test, so all tests share one window and one controller state.
            window = fixture.Host;
        }

        [Fact]
        public void LanSettingsNodeOpensThePageOfTheDevicesInterfaces()
        {
            // The job returns only the row texts, so nothing from the window has to be read after
            // RunJob returns.
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                // AddConverter gives back a key, and GetConverterObj turns that key into the
                // device object that the later calls use.
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                GenericObject lan = device.GetLanSettingsObj();
                // GetSelectedForm returns the page that the tree would open for this element type
                // and key.
                Form page = cc.GetSelectedForm(ElementType.LanSettings, lan.Elementkey);
                // Single() fails the test if the page holds no grid, or more than one, among its
                // direct controls.
                DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                // Each entry is the page's class name joined to the first cell, so one comparison
                // checks both which page opened and which interfaces it lists, e.g.
                // "tabLanSettings:eth0".
                string[] rows = grid.Rows.Cast<DataGridViewRow>().Select(r => page.GetType().Name + ":" + r.Cells[0].Value).ToArray();
                // Deleting the device before returning keeps the shared controller free of it for
                // the next test.
                cc.DeleteElement(device.Elementkey);
                return rows;
            });

            // A SYNC211 is expected to open tabLanSettings and list exactly one interface, eth0.
            Assert.Equal(new[] { "tabLanSettings:eth0" }, shown);
        }

        [Fact]
        public void VpnDesignNodeOpensThePageOfItsServerAndClients()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter server = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                Converter client = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                // The design's clients are keyed by device ID, taken from the element key through
                // KeyGenerator.GetDeviceID, each with an empty Hashtable.
                Dictionary<string, Hashtable> clients = new Dictionary<string, Hashtable> { { KeyGenerator.GetDeviceID(client.Elementkey), new Hashtable() } };
                // The other arguments are passed as they stand; only the new design's key is kept,
                // because the page is looked up by it.
                string designKey = cc.CreateVPNDesign(1, KeyGenerator.GetDeviceID(server.Elementkey), new Hashtable(), clients, false).Elementkey;
                Form page = cc.GetSelectedForm(ElementType.VPNDesign, designKey);
                DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                // The cells are read by column name, so each entry looks like "<device>:<role>".
                string[] rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Device"].Value + ":" + r.Cells["Role"].Value).ToArray();
                // The design goes first and its two devices after it.
                cc.DeleteElement(designKey);
                cc.DeleteElement(client.Elementkey);
                cc.DeleteElement(server.Elementkey);
                return rows;
            });

            // One row for the server and one for the single client, with the server row first.
            Assert.Equal(2, shown.Length);
            Assert.EndsWith(":Server", shown[0]);
            Assert.EndsWith(":Client", shown[1]);
        }

        [Fact]
        public void VpnClientCertificatesAreImportedAndExportedAgain()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter server = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                Converter client = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                Dictionary<string, Hashtable> clients = new Dictionary<string, Hashtable> { { KeyGenerator.GetDeviceID(client.Elementkey), new Hashtable() } };
                string designKey = cc.CreateVPNDesign(1, KeyGenerator.GetDeviceID(server.Elementkey), new Hashtable(), clients, false).Elementkey;
                // The GUID in "N" form gives a fresh folder name for each run, so leftover files
                // from another run cannot be read back by mistake.
                string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "vpn-certs-" + System.Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(dir);
                // The import form is built straight for the client device rather than opened
                // through the tree.
                var form = new EasyConnect.Configuration.VPNConfiguration.fclsVPNImportCerts(client);
                form.Show();
                // Each file's content is its own name, so the exported files show which source
                // file each one came from.
                string[] names = { "ca.pem", "client.crt", "client.key", "dh.pem" };
                // The four names are paired by index with the text boxes in the order the panel
                // holds them, so this order must match the order of the form's fields.
                TextBox[] boxes = form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().ToArray();
                for (int i = 0; i < names.Length; i++)
                {
                    System.IO.File.WriteAllText(System.IO.Path.Combine(dir, names[i]), names[i]);
                    boxes[i].Text = System.IO.Path.Combine(dir, names[i]);
                }
                // The form's only direct button starts the import; its DialogResult is read
                // further down.
                form.Controls.OfType<Button>().Single().PerformClick();
                // The client's certificates are exported into an "out" subfolder, which the next
                // line lists.
                cc.ExportVPNCertificates(System.IO.Path.Combine(dir, "out"), client.Elementkey);
                // The first entry is the dialog result, and each file after it is given as
                // "name=content", sorted by path so the order does not depend on the file system.
                string[] result = new[] { form.DialogResult.ToString() }.Concat(System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "out"))
                    .OrderBy(f => f).Select(f => System.IO.Path.GetFileName(f) + "=" + System.IO.File.ReadAllText(f))).ToArray();
                form.Close();
                // The temporary folder is removed together with its "out" subfolder.
                System.IO.Directory.Delete(dir, true);
                cc.DeleteElement(designKey);
                cc.DeleteElement(client.Elementkey);
                cc.DeleteElement(server.Elementkey);
                return result;
            });

            // ca.pem must come back as ca.crt with the same content; the client certificate and
            // key only need to end in .crt and .key, and dh.pem is not checked.
            Assert.Equal("OK", shown[0]);
            Assert.Contains("ca.crt=ca.pem", shown);
            Assert.Contains(shown, f => f.EndsWith(".crt=client.crt"));
            Assert.Contains(shown, f => f.EndsWith(".key=client.key"));
        }

        [Fact]
        public void VpnDesignDownloadOpensTheDeviceDownloadForEachDeviceOfTheDesign()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter server = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                Converter client = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                Dictionary<string, Hashtable> clients = new Dictionary<string, Hashtable> { { KeyGenerator.GetDeviceID(client.Elementkey), new Hashtable() } };
                string designKey = cc.CreateVPNDesign(1, KeyGenerator.GetDeviceID(server.Elementkey), new Hashtable(), clients, false).Elementkey;
                // Records in order what the timer found: the list marker, the checked devices and
                // one marker for each download window.
                List<string> seen = new List<string>();
                // A Windows Forms timer raises Tick through this thread's message loop, so the
                // test relies on the dialogs opened by the call below pumping messages while they
                // wait.
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // The open forms are copied to a list first, because closing a form inside the
                    // loop changes Application.OpenForms.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        // The "list" guard makes sure the design dialog is handled only once, even
                        // if it is still visible on later ticks.
                        if (open is EasyConnect.Configuration.VPNConfiguration.fclsDownloadVPNDesign && !seen.Contains("list"))
                        {
                            seen.Add("list");
                            // The checked device names follow "list" in the order the
                            // CheckedListBox holds them.
                            seen.AddRange(open.Controls.OfType<CheckedListBox>().Single().CheckedItems.Cast<object>().Select(i => i.ToString()));
                            Button download = open.Controls.OfType<Button>().Single();
                            // BeginInvoke queues the click, so the download starts after this tick
                            // handler has returned instead of inside it.
                            download.BeginInvoke((System.Action)download.PerformClick);
                        }
                        else if (open is EasyConnect.Communication.DCCP.fclsDownloadFiles)
                        {
                            // Each device download window adds one "download" and is closed, which
                            // lets the next one come up.
                            seen.Add("download");
                            open.Close();
                        }
                    }
                };
                answer.Start();
                cc.ShowDownloadVPNDesignForm();
                answer.Stop();
                // The two device names are added last as "server,client", so the assertion can
                // build the expected names from them.
                seen.Add(server.Name + "," + client.Name);
                cc.DeleteElement(designKey);
                cc.DeleteElement(client.Elementkey);
                cc.DeleteElement(server.Elementkey);
                return seen.ToArray();
            });

            // For device names A and B, shown is { "list", "A", "B", "download", "download", "A,B"
            // }, and the first five are compared with { "list", "A", "B", "download", "download"
            // }; Split(',') works only while the names themselves contain no comma.
            Assert.Equal(new[] { "list", shown[5].Split(',')[0], shown[5].Split(',')[1], "download", "download" }, shown.Take(5));
        }

        [Fact]
        public void PortForwardingPageListsTheRulesOfTheTable()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                // The port forwarding table sits somewhere below the device, so Descendant
                // searches the whole tree.
                GenericObject table = Descendant(device, ElementType.PORTFORWARDTABLE);
                // Adds one PORTFORWARD rule under the table through the device's own controller.
                cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)).AddElement(table.Elementkey, ElementType.PORTFORWARD);
                Form page = cc.GetSelectedForm(ElementType.PORTFORWARDTABLE, table.Elementkey);
                // Find with searchAllChildren set to true also reaches the grid when it is nested
                // inside panels.
                DataGridView grid = page.Controls.Find("dgvInterfaces", true).OfType<DataGridView>().Single();
                // The grid's new-row placeholder is skipped, so only the real rules are counted.
                string[] rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => page.GetType().Name + ":" + r.Cells[0].Value).ToArray();
                cc.DeleteElement(device.Elementkey);
                return rows;
            });

            // Exactly the one added rule, listed on the tabPortForwarding page.
            Assert.Single(shown);
            Assert.StartsWith("tabPortForwarding:", shown[0]);
        }

        [Fact]
        public void PortForwardingPageStaysTheDevicesOwnAfterARuleIsDeletedWhileAnotherDevicesPageIsOpen()
        {
            bool[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter first = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                Converter second = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                GenericObject table = Descendant(first, ElementType.PORTFORWARDTABLE);
                cc.GetDeviceController(KeyGenerator.GetDeviceID(first.Elementkey)).AddElement(table.Elementkey, ElementType.PORTFORWARD);
                Form page = cc.GetSelectedForm(ElementType.PORTFORWARDTABLE, table.Elementkey);
                // The second device's page is opened after the first one's, so it is the other
                // open page when the rule is deleted.
                Form other = cc.GetSelectedForm(ElementType.PORTFORWARDTABLE, Descendant(second, ElementType.PORTFORWARDTABLE).Elementkey);
                DataGridView grid = page.Controls.Find("dgvInterfaces", true).OfType<DataGridView>().Single();
                // The page is shown first so that the row selection and the delete button act on a
                // live form.
                page.Show();
                // Selects the only rule; the button clicked next deletes the selected rule.
                grid.Rows[0].Selected = true;
                ((Button)page.Controls.Find("btnDeleteRule", true)[0]).PerformClick();
                page.Hide();
                // The first check wants an empty grid on a page that is not the second device's;
                // the second wants the table's key to still give back the same form instance
                // afterwards.
                bool[] result = { grid.Rows.Count == 0 && page != other, cc.GetSelectedForm(ElementType.PORTFORWARDTABLE, table.Elementkey) == page };
                // The devices are deleted in reverse order of creation.
                cc.DeleteElement(second.Elementkey);
                cc.DeleteElement(first.Elementkey);
                return result;
            });

            Assert.Equal(new[] { true, true }, shown);
        }

        [Fact]
        public void PortForwardingRuleDialogKeepsTheTypedListenPortNormalisedOnOk()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                GenericObject table = Descendant(device, ElementType.PORTFORWARDTABLE);
                // AddElement returns the new rule, which the dialog edits and which is read back
                // at the end.
                GenericObject rule = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)).AddElement(table.Elementkey, ElementType.PORTFORWARD);
                var form = new EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.PortForwarding.fclsAddPFRule((EasyConnect.EasyConnectObjects.SettingsObjects.PortForward)rule, "Add");
                form.Show();
                DataGridView grid = (DataGridView)form.Controls.Find("dgvParameters", true)[0];
                // Rows carry their Parameter in Tag, so the LISTENPORT row is found by key and not
                // by position.
                DataGridViewRow port = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Parameter)r.Tag).Key == "LISTENPORT");
                // Focus, CurrentCell, BeginEdit, typing into the editing control and EndEdit
                // commit the value the way a user's typing would, so the grid's own edit handlers
                // run.
                grid.Focus();
                grid.CurrentCell = port.Cells["colValue"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "0080";
                grid.EndEdit();
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                // DialogResult is still readable after Close, and the rule object keeps the stored
                // parameter.
                form.Close();
                // The stored XmlInnerText is compared; "0080" must come back as "80".
                string[] result = { form.DialogResult.ToString(), ((Parameter)rule.Parameters["LISTENPORT"]).XmlInnerText };
                cc.DeleteElement(device.Elementkey);
                return result;
            });

            Assert.Equal(new[] { "OK", "80" }, shown);
        }

        [Fact]
        public void RfInterfaceNodeOpensItsParameterList()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                // The RF interface is found below the device by Descendant, since its depth is not
                // fixed.
                GenericObject rf = Descendant(device, ElementType.RFInterface);
                Form page = cc.GetSelectedForm(ElementType.RFInterface, rf.Elementkey);
                // The parameter grid sits in a form embedded inside the "mainFill" control of
                // fclsRFInterface, so the lookup goes through that inner form.
                DataGridView grid = ((EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface.fclsRFInterface)page)
                    .Controls.Find("mainFill", true)[0].Controls.OfType<Form>().Single().Controls.OfType<DataGridView>().Single();
                // The first two entries are the page class and the row count; only those two are
                // asserted.
                string[] rows = new[] { page.GetType().Name, grid.Rows.Count.ToString(), (grid.Rows.Count == rf.Parameters.Count).ToString() };
                cc.DeleteElement(device.Elementkey);
                return rows;
            });

            Assert.Equal("fclsRFInterface", shown[0]);
            // Only asks that the list is not empty.
            Assert.NotEqual("0", shown[1]);
        }

        [Fact]
        public void PopUpPageIsCreatedForAnRtuAndRecordedInThePopUpList()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                string devID = KeyGenerator.GetDeviceID(device.Elementkey);
                // The page dialog is built for the device ID, which also selects the HMI folder
                // read below.
                var form = new EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.fclsCreatePage(devID);
                form.Show();
                ((TextBox)form.Controls.Find("txtPage", true)[0]).Text = "panel1";
                // The page name is typed in lower case; choosing "PopUp" as the type decides that
                // the page goes to the pop-up list.
                ComboBox pageType = (ComboBox)form.Controls.Find("cmbPageType", true)[0];
                pageType.SelectedItem = "PopUp";
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                // getPageDetails gives the page name at index 0 and the page type at index 2, as
                // the assertion reads them.
                object[] details = form.getPageDetails();
                // The pop-up list is read straight from popupconfig.xml in the device's HMI
                // folder.
                string popups = System.IO.File.ReadAllText(System.IO.Path.Combine(DBManagement.ProjectFileController.Instance().GetHMIFolder(devID), "popupconfig.xml"));
                form.Close();
                cc.DeleteElement(device.Elementkey);
                return new[] { form.DialogResult.ToString(), details[0].ToString(), details[2].ToString(), popups.Contains("PANEL1").ToString() };
            });

            // "panel1" is expected back upper-cased as "PANEL1", both in the details and in
            // popupconfig.xml.
            Assert.Equal(new[] { "OK", "PANEL1", "PopUp", "True" }, shown);
        }

        [Fact]
        public void TeamingBondsTwoSelectedPortsAndKeepsTheAddressTypedIntoItsRow()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                // This model is used because its LAN settings hold at least two ports to bond.
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S16R2));
                var form = new EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings.fclsTeaming(
                    device.GetLanSettingsObj(), cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)));
                form.Show();
                // Selecting the first two port rows is what the add-teaming menu item works on.
                DataGridView ports = (DataGridView)form.Controls.Find("dgvInterfaces", true)[0];
                ports.ClearSelection();
                ports.Rows[0].Selected = ports.Rows[1].Selected = true;
                ((ToolStripMenuItem)form.GetType().GetField("menuAddTeaming", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                DataGridView bonds = (DataGridView)form.Controls.Find("dgvRedundantInterfaces", true)[0];
                bonds.Focus();
                // Column 1 gets the address and column 3 the gateway, which come back as the
                // bond's Ip and Gateway parameters.
                foreach (int column in new[] { 1, 3 })
                {
                    bonds.CurrentCell = bonds.Rows[0].Cells[column];
                    bonds.BeginEdit(true);
                    bonds.EditingControl.Text = column == 1 ? "10.1.1.5" : "10.1.1.1";
                    bonds.EndEdit();
                }
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                // The bond object is read from the row's Tag after OK.
                GenericObject bond = (GenericObject)bonds.Rows[0].Tag;
                string[] rows = { bond.Name, ((Parameter)bond.Parameters["SlaveInterfaces"]).CellValue, ((Parameter)bond.Parameters["Ip"]).CellValue, ((Parameter)bond.Parameters["Gateway"]).CellValue, form.DialogResult.ToString() };
                form.Close();
                cc.DeleteElement(device.Elementkey);
                return rows;
            });

            // The new bond is named bond0 and joins eth0 and eth1 in the order they were selected.
            Assert.Equal(new[] { "bond0", "eth0,eth1", "10.1.1.5", "10.1.1.1", "OK" }, shown);
        }

        [Fact]
        public void TeamingClosedWithoutOkKeepsTheNewBondWhenTheSaveQuestionIsAnsweredYes()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S16R2));
                GenericObject lan = device.GetLanSettingsObj();
                var form = new EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings.fclsTeaming(
                    lan, cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)));
                form.Show();
                DataGridView ports = (DataGridView)form.Controls.Find("dgvInterfaces", true)[0];
                ports.ClearSelection();
                ports.Rows[0].Selected = ports.Rows[1].Selected = true;
                ((ToolStripMenuItem)form.GetType().GetField("menuAddTeaming", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                DataGridView bonds = (DataGridView)form.Controls.Find("dgvRedundantInterfaces", true)[0];
                bonds.Focus();
                foreach (int column in new[] { 1, 3 })
                {
                    bonds.CurrentCell = bonds.Rows[0].Cells[column];
                    bonds.BeginEdit(true);
                    bonds.EditingControl.Text = column == 1 ? "10.1.1.5" : "10.1.1.1";
                    bonds.EndEdit();
                }
                string question;
                // AnswerMessageBox runs the close and answers the message box with "Yes"; question
                // is left null when no box came up.
                DevicesTests.AnswerMessageBox(() => { form.Close(); return true; }, out question, "Yes");
                string[] result = { question == null ? "not asked" : "asked",
                    string.Join(",", lan.ChildList.Where(c => c.ElementType == ElementType.Teaming).Select(c => c.Name)) };
                cc.DeleteElement(device.Elementkey);
                return result;
            });

            Assert.Equal(new[] { "asked", "bond0" }, shown);
        }

        [Fact]
        public void TeamingClosedWithoutOkBringsBackARemovedBondWhenTheSaveQuestionIsAnsweredNo()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S16R2));
                GenericObject lan = device.GetLanSettingsObj();
                var devCtlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                // The bond is created and given its ports before the form opens, so the form
                // starts with a saved bond.
                GenericObject saved = devCtlr.CreatebondInterface(lan, "bond0");
                List<Parameter> changed;
                // UpdateType.MODIFY changes the parameter as an edit, and changed receives what
                // was modified.
                saved.ModifyParameter((Parameter)saved.Parameters["SlaveInterfaces"], "eth0,eth1", out changed, UpdateType.MODIFY);
                var form = new EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings.fclsTeaming(lan, devCtlr);
                form.Show();
                DataGridView bonds = (DataGridView)form.Controls.Find("dgvRedundantInterfaces", true)[0];
                bonds.ClearSelection();
                // Selects the saved bond, which the private "menuRemove" item then takes out of
                // the form.
                bonds.Rows[0].Selected = true;
                ((ToolStripMenuItem)form.GetType().GetField("menuRemove", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                string question;
                // Answering "No" to the save question must undo the removal.
                DevicesTests.AnswerMessageBox(() => { form.Close(); return true; }, out question, "No");
                string[] result = { question == null ? "not asked" : "asked",
                    string.Join(";", lan.ChildList.Where(c => c.ElementType == ElementType.Teaming).Select(c => c.Name + ":" + ((Parameter)c.Parameters["SlaveInterfaces"]).CellValue)) };
                cc.DeleteElement(device.Elementkey);
                return result;
            });

            // The removed bond has to come back with the same ports as before.
            Assert.Equal(new[] { "asked", "bond0:eth0,eth1" }, shown);
        }

        [Fact]
        public void EditPageRenamesAMainPageInTheWebConfigurationAndItsFiles()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                string hmi = DBManagement.ProjectFileController.Instance().GetHMIFolder(KeyGenerator.GetDeviceID(device.Elementkey));
                // The folder and its files are written before the HMI nodes are added, so the page
                // exists on disk when the edit dialog renames it.
                System.IO.Directory.CreateDirectory(hmi);
                // As the HMI builder's preferences leave them.
                System.IO.File.WriteAllText(hmi + "/webconfig.xml", "<webconfig><pageconfig><PAGE1>Overview:2</PAGE1></pageconfig></webconfig>");
                // The mimic file is named after the page, and it is expected to follow the rename.
                System.IO.File.WriteAllText(hmi + "/PAGE1.mimic", "<mimic/>");
                // The HMI server goes under the protocol configuration, and the page PAGE1 goes
                // under the server.
                TreeItem server = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.HMI);
                TreeItem page = cc.AddConverterChilds(server.key, ElementType.HMIPage, "PAGE1");
                var form = new EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.fclsEditPage(page.key);
                form.Show();
                // The new name is typed in lower case; it must come back as PAGE2 in the element
                // name, in webconfig.xml and in the mimic file name.
                form.Controls.Find("txtPagename", true)[0].Text = "page2";
                ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                string[] result = { form.DialogResult.ToString(), cc.GetObject(page.key).Name, System.IO.File.ReadAllText(hmi + "/webconfig.xml"),
                    System.IO.File.Exists(hmi + "/PAGE2.mimic").ToString() };
                form.Close();
                cc.DeleteElement(device.Elementkey);
                return result;
            });

            // Only the page tag changes in webconfig.xml; its content "Overview:2" stays as
            // written.
            Assert.Equal(new[] { "OK", "PAGE2", "<webconfig><pageconfig><PAGE2>Overview:2</PAGE2></pageconfig></webconfig>", "True" }, shown);
        }

        [Fact]
        public void EventsPageOpensTheCloudConfigurationOfTheDevicesPoints()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                // The events and alarms node is a direct child of the device, so GetChild is
                // enough here.
                GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
                Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
                // The page is shown so that its cloud button acts on a visible form.
                page.Show();
                List<string> seen = new List<string>();
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // The cloud dialog is found by its form Name, and only while it is visible.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Name == "fclsCloudConfig").ToList())
                    {
                        // Records the first node of the dialog's tree and then saves, which
                        // answers the dialog.
                        seen.Add(((TreeView)open.Controls.Find("treeViewMain", true)[0]).Nodes[0].Text);
                        ((IButtonControl)open.Controls.Find("buttonSave", true)[0]).PerformClick();
                    }
                };
                answer.Start();
                ((Button)page.Controls.Find("btnCloud", true)[0]).PerformClick();
                // The timer is stopped once the cloud button's click has returned.
                answer.Stop();
                // The page must be enabled again after the dialog; this is read before the device
                // is deleted.
                bool enabled = page.Enabled;
                cc.DeleteElement(device.Elementkey);
                // The device name is added after deletion from the object still held, as the value
                // to compare against.
                seen.Add(device.Name);
                Assert.True(enabled);
                return seen.ToArray();
            });

            Assert.Equal(2, shown.Length);
            // One dialog was handled, and its first tree node shows the device's name.
            Assert.Equal(shown[1], shown[0]);
        }

        [Fact]
        public void StationListOfADataLoggedPointsStationIsSavedForThatStation()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                // The protocol name comes from ProtocolList and is used for both the channel and
                // the station.
                string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
                // A channel and a master station under it give the device a station that points
                // can refer to.
                TreeItem channel = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                EasyConnect.EasyConnectObjects.Protocols.Station station = (EasyConnect.EasyConnectObjects.Protocols.Station)cc.GetObject(cc.AddConverterChilds(channel.key, ElementType.MasterStation, protocol).key);
                GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
                Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
                var db = (EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB);
                // The point names the station through node and the channel through its tree text.
                var point = new EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.DataLoggingStruct { gpID = 3, node = station.Name, tagname = "Breaker", channel = channel.text };
                // The point is written into the events database under "DataLogConfig" before the
                // page shows its data logging.
                db.insertAllDataPoints(new List<EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.DataLoggingStruct> { point }, "DataLogConfig");
                // AddPoints is given the station key and the protocol.
                StartProfileLoggingJobs.AddPoints(station.Elementkey, protocol);
                ((EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration.fclsEventsAndAlarms)page).displayDataLogging();
                // The page is shown so the stations button below can open its dialog.
                page.Show();
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    // For each visible station dialog, "North" is added to the list and selected,
                    // then inserted and saved.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Name == "ListSelectionDlg").ToList())
                    {
                        ((ListBox)open.Controls.Find("lstItems", true)[0]).SelectedIndex = ((ListBox)open.Controls.Find("lstItems", true)[0]).Items.Add("North");
                        ((Button)open.Controls.Find("btnInsert", true)[0]).PerformClick();
                        ((Button)open.Controls.Find("btnSave", true)[0]).PerformClick();
                    }
                };
                answer.Start();
                ((Button)page.Controls.Find("btnStations", true)[0]).PerformClick();
                answer.Stop();
                // The station list is kept in DeviceStationBayList.db in the device's events
                // database folder.
                string file = DBManagement.ProjectFileController.Instance().GetEventAndAlarmDBFolder(KeyGenerator.GetDeviceID(device.Elementkey)) + "\\DeviceStationBayList.db";
                using (var conn = new System.Data.SQLite.SQLiteConnection("Data source=" + file + ";Version=3;"))
                {
                    conn.Open();
                    // The row is looked up by the station's number as NODEID and by the name
                    // "North".
                    var cmd = new System.Data.SQLite.SQLiteCommand("select ConfiguredStations from ConfiguredStations where NODEID=@node and ConfiguredStations='North'", conn);
                    cmd.Parameters.AddWithValue("@node", station.StationNo);
                    // ExecuteScalar returns null when no row matches, and Convert.ToString turns
                    // that into an empty string, so a missing row fails the comparison and does
                    // not throw.
                    string[] result = { Convert.ToString(cmd.ExecuteScalar()) };
                    conn.Close();
                    // The device is deleted while the connection is still open, inside the using
                    // block.
                    cc.DeleteElement(device.Elementkey);
                    return result;
                }
            });

            Assert.Equal(new[] { "North" }, shown);
        }

        [Fact]
        public void EventLoggingOfADigitalInputUnlocksItsStationAndStoresTheChosenOne()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
                TreeItem channel = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                // Points are added for the new master station right after it is created.
                StartProfileLoggingJobs.AddPoints(cc.AddConverterChilds(channel.key, ElementType.MasterStation, protocol).key, protocol);
                GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
                Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
                // Enabling "EventDataLogging" in the settings grid is what lets the data logging
                // rows offer event logging.
                DataGridView settings = (DataGridView)page.Controls.Find("dgvSettings", true)[0];
                settings.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == "EventDataLogging").Cells[1].Value = "Enable";
                DataGridView points = (DataGridView)page.Controls.Find("dgvDataLogging", true)[0];
                // Takes the first data logging row whose point is a digital input.
                DataGridViewRow row = points.Rows.Cast<DataGridViewRow>().First(r => ((EasyConnect.EasyConnectObjects.EventsAndAlarms.DataLoggngRow)r.Tag).basicType == BasicTypes.DIGITAL_INPUT);
                var point = (EasyConnect.EasyConnectObjects.EventsAndAlarms.DataLoggngRow)row.Tag;
                DataGridViewComboBoxCell station = (DataGridViewComboBoxCell)row.Cells["stationDesc"];
                // The station cell's ReadOnly state before logging is turned on; it is expected to
                // be true.
                bool lockedWithoutLogging = station.ReadOnly;
                // Choosing event data logging for the row should unlock its station cell.
                row.Cells["dataLoging"].Value = "Event Data Logging";
                // The station cell is read again, so the following checks see the cell the row
                // holds after the change.
                station = (DataGridViewComboBoxCell)row.Cells["stationDesc"];
                // Empty entries are left out, so offered holds only real stations.
                string[] offered = station.Items.Cast<string>().Where(i => i != string.Empty).ToArray();
                // Picks the first offered station; the database record must then hold it.
                station.Value = offered[0];
                var db = (EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB);
                // The entries are the locked states before and after, the offered stations, the
                // point's own station list, the chosen station and the stored station.
                string[] result = { lockedWithoutLogging + "," + station.ReadOnly, string.Join(",", offered), string.Join(",", point.getStationList()),
                    offered[0], Convert.ToString(db.selectRecord(point.pointNum)["stationDesc"]) };
                cc.DeleteElement(device.Elementkey);
                return result;
            });

            // Locked before logging is turned on and unlocked after it.
            Assert.Equal("True,False", shown[0]);
            // The offered stations must equal the point's own station list.
            Assert.Equal(shown[2], shown[1]);
            Assert.Equal(shown[3], shown[4]);
        }

        [Fact]
        public void SavedLanInterfacesBesideATeamAreAllLoadedBack()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S12R4F1));
                var devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                GenericObject lan = device.GetLanSettingsObj();
                // The interfaces the device starts with; the new ones are named from this count
                // on.
                int before = lan.ChildList.Count;
                // Two more interfaces and a bond, each with its own address, as a device that has
                // more ports saves them.
                var added = new List<GenericObject> { devCtrlr.CreateLanInterface(lan, "lan" + before), devCtrlr.CreateLanInterface(lan, "lan" + (before + 1)),
                    new EasyConnect.EasyConnectObjects.SettingsObjects.TeamingInterface(lan, "bond0") };
                List<Parameter> changed;
                // Each child gets 10.0.0.(i+1) with UpdateType.LOAD, in ChildList order.
                for (int i = 0; i < lan.ChildList.Count; i++)
                    lan.ChildList[i].ModifyParameter((Parameter)lan.ChildList[i].Parameters["Ip"], "10.0.0." + (i + 1), out changed, UpdateType.LOAD);
                // The same manager instance saves the settings and loads them back.
                var mgmt = new EasyConnect.DBManagement.SettingsDBMgmt.LanSettDBMgmt(devCtrlr);
                mgmt.SaveLanSettings(lan);
                // Only the added interfaces and the bond are removed from memory, so loading has
                // to bring them back from the save.
                lan.ChildList.RemoveAll(added.Contains);
                mgmt.LoadLanSettings(lan);
                string[] result = { string.Join(",", Enumerable.Range(1, before + 2).Select(i => "10.0.0." + i)),
                    string.Join(",", lan.ChildList.Where(c => c.ElementType == ElementType.LanIterface).Select(c => ((Parameter)c.Parameters["Ip"]).CellValue)) };
                cc.DeleteElement(device.Elementkey);
                return result;
            });

            Assert.Equal(shown[0], shown[1]);
        }

        /// <summary>
        /// Searches depth-first below parent, which itself is not checked, and returns the first
        /// element of the given type or null if there is none.
        /// </summary>
        private static GenericObject Descendant(GenericObject parent, ElementType type)
        {
            foreach (GenericObject child in parent.ChildList)
            {
                // A child is checked before its own subtree, and earlier children's subtrees are
                // searched before later children.
                GenericObject found = child.ElementType == type ? child : Descendant(child, type);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
