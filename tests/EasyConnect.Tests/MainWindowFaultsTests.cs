/*
 * Drives the configurator's main window through scripted UI scenarios and checks what each one
 * leaves behind. Every MainWindowHost method passes its work to Run and then to Answered.
 * Answered's first delegate is handed each form that appears and returns whether it dealt with
 * that form. Its second delegate performs the steps and returns the results. The xUnit class gets
 * one host from MainWindowFixture and compares each returned array, whose last element the
 * assertions treat as the messages collected. Each scenario removes the devices, files or started
 * gateways it creates before returning or in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Routes saved from the Settings menu, a SYNC2000's serial ports page, a TCP channel's
    /// Configuration Type, alias names through a profile's export and import, a SYNC1811 project
    /// opened again.
    /// </summary>
    public partial class MainWindowHost
    {
        /// <summary>
        /// Settings > Routing Configuration against the gateway stand-in on 127.0.0.2: the address
        /// typed in the connect form, the sign-in answered, the device's one route deleted in the
        /// table and Save. The result: the routes left on the device, whether the main window is
        /// usable again, the messages.
        /// </summary>
        public string[] SaveRoutesFromTheMenu()
        {
            return Run(() =>
            {
                // Model and credentials here must match what the connect and sign-in forms type
                // below, because the routing table is reached through the connect form with these
                // same values.
                GatewayDevice device = new GatewayDevice("127.0.0.2", 2500, 2501, 25683, 24712) { Model = "SYNC221", UserName = "admin", Password = "secret" };
                // With exactly one route, it is row 0 of the table. Deleting and saving it should
                // empty device.Routes, so the joined IPs in the result are expected to be "".
                device.Routes.Add(new GatewayRoute { Device = "eth1", IP = "203.0.113.9", Host = true });
                device.Start();
                // Each flag lets its form be handled once. If the same form type appears again, it
                // falls through to the final false and is left unanswered.
                bool connected = false, signedIn = false, saved = false;
                try
                {
                    return Answered(f =>
                    {
                        if (f is fclsRoutingConnect && !connected)
                        {
                            connected = true;
                            // The device list gets Resource.otherdevice, a model and the address,
                            // before OK is clicked.
                            f.Controls.Find("cmbBxDevices", true)[0].Text = Resource.otherdevice;
                            f.Controls.Find("cmbBxDevModels", true)[0].Text = "SYNC221-M1";
                            f.Controls.Find("ipConnect", true)[0].Text = "127.0.0.2";
                            // Not counted as a pending press: its click holds the sign-in and the table.
                            f.BeginInvoke((Action)((Button)f.Controls.Find("btnOk", true)[0]).PerformClick);
                            return true;
                        }
                        // Sign-in answers with the UserName and Password given to the
                        // GatewayDevice, so authentication against it can succeed.
                        if (f is fclsAuthenticate && !signedIn)
                        {
                            signedIn = true;
                            f.Controls.Find("txtBxUserName", true)[0].Text = "admin";
                            f.Controls.Find("txtBxPassword", true)[0].Text = "secret";
                            Press((Button)f.Controls.Find("btnOK", true)[0]);
                            return true;
                        }
                        if (f is fclsRoutingTable && !saved)
                        {
                            saved = true;
                            // The table is reported handled at once, while row selection, Delete
                            // and Save go into Later for that form. Row 0 must be selected before
                            // Delete, or Delete has no route to act on.
                            Later(f, () =>
                            {
                                ((DataGridView)f.Controls.Find("dgvRoutes", true)[0]).Rows[0].Selected = true;
                                ((Button)f.Controls.Find("btnDelete", true)[0]).PerformClick();
                                ((Button)f.Controls.Find("btnSave", true)[0]).PerformClick();
                            });
                            return true;
                        }
                        return false;
                    }, () =>
                    {
                        // Clicking the routing handler on the tree's first node starts the
                        // connect, sign-in and table chain answered above. The results are read
                        // only after that chain returns, so they reflect the saved device state
                        // and whether fclsConfigurator is enabled again.
                        Click("routingConfig_Click", Tree.Nodes[0]);
                        return new[] { string.Join(",", device.Routes.Select(r => r.IP)),
                            fclsConfigurator.Instance().Enabled ? "window enabled" : "window disabled" };
                    });
                }
                finally
                {
                    // The started device is disposed in finally, so it is released even when the
                    // scenario throws.
                    device.Dispose();
                }
            });
        }

        /// <summary>
        /// Selects the Serial Ports node of a new SYNC2000 and presses Tab on its page. The result:
        /// the page's title, its rows' ports, and that the key was taken.
        /// </summary>
        public string[] SerialPortsPageTakesAKey()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                // A fresh SYNC2000 is added for this test and deleted in the finally below, so the
                // shared controller is left without it.
                GenericObject device = AddDevice(ConverterList.SYNC2000S2R1);
                try
                {
                    // The serial-port settings object is reached through the converter's settings
                    // object rather than the tree, and its Elementkey is then used to find its
                    // node.
                    GenericObject ports = ((Converter)device).GetSettingsObj().GetChild(ElementType.SerialPortSettings);
                    // Selecting the node makes the main window show that element's parameter page.
                    // The grid is then found among the main window's controls.
                    Tree.SelectedNode = Node(ports.Elementkey);
                    DataGridView grid = (DataGridView)fclsConfigurator.Instance().Controls.Find("dgvParameters", true)[0];
                    Form page = grid.FindForm();
                    // Each row's first cell is joined with commas. For this model the test expects
                    // "Com1,Com2".
                    string rows = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                    // ProcessCmdKey is non-public, so it is reached by reflection with an empty
                    // Message and Keys.Tab. Reflection wraps any exception in
                    // TargetInvocationException. The literal "key taken" is returned only if that
                    // call did not throw.
                    typeof(fclsParameters).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { new Message(), Keys.Tab });
                    return new[] { page.Text, rows, "key taken" };
                }
                finally
                {
                    cc.DeleteElement(device.Elementkey);
                }
            });
        }

        /// <summary>
        /// Opens a new Modbus TCP channel's grid in a window that has made no binding context yet,
        /// as at the program's start, enters its Configuration Type cell and chooses TCPMULTIDROP.
        /// The result: the editor's text, the stored value, the messages.
        /// </summary>
        public string[] ChooseTcpConfigurationType()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2000S2R1);
                // The channel is created under the device's protocol-configuration element, whose
                // key is fetched here.
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                // AddConverterChilds only adds the Modbus TCP master channel to the model.
                // InsertTreeItem gives it a tree node that can be selected.
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("Modbus_TCP_Master"));
                TreeNode node = fclsConfigurator.Instance().InsertTreeItem(protocols, channel);
                // The form predicate returns false, so no dialog is answered in this scenario.
                return Answered(f => false, () =>
                {
                    // The binding context is cleared before the node is selected, so the grid for
                    // the channel is built while the window has none.
                    fclsConfigurator.Instance().BindingContext = null;
                    Tree.SelectedNode = node;
                    DataGridView grid = (DataGridView)fclsConfigurator.Instance().Controls.Find("dgvParameters", true)[0];
                    // Rows are matched by the Key of the Parameter in their Tag, not by position.
                    // First throws if no TYPE row exists.
                    int row = grid.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == "TYPE").Index;
                    grid.Focus();
                    // DataGridView only creates an editing control for the current cell. The grid
                    // is focused and the value cell in column 1 is made current before BeginEdit.
                    grid.CurrentCell = grid.Rows[row].Cells[1];
                    grid.BeginEdit(true);
                    ComboBox combo = grid.EditingControl as ComboBox;
                    // If no combo editor appears, the cell's own value is reported instead. The
                    // test expects the editor to show "TCP".
                    string shown = combo == null ? "no editor, cell '" + grid.Rows[row].Cells[1].Value + "'" : combo.Text;
                    if (combo != null)
                    {
                        combo.SelectedItem = "TCPMULTIDROP";
                        // Setting SelectedItem from code does not raise SelectionChangeCommitted,
                        // so the form's handler is invoked directly with the combo as sender.
                        typeof(fclsParameters).GetMethod("dgvComboBox_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.FindForm(), new object[] { combo, EventArgs.Empty });
                    }
                    // The stored XmlInnerText is read from the controller's object, not the grid.
                    // The test expects "3" here rather than the item's text.
                    string stored = ((Parameter)cc.GetObject(channel.key).Parameters["TYPE"]).XmlInnerText;
                    cc.DeleteElement(device.Elementkey);
                    return new[] { shown, stored };
                });
            });
        }

        /// <summary>
        /// Adds a 5-point row to a new IEC 1107 master station (added from the menu, which gives it its profile) as the Add Row dialog saves it, exports
        /// the profile from its menu, blanks the alias names in the file (as an export of rows
        /// that kept an empty alias wrote them) and imports it into a second station. The result:
        /// the added row's alias, the imported rows' aliases, the messages.
        /// </summary>
        public string[] AliasNamesThroughProfileExportAndImport()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                // The same protocol string is used for both master stations, so the import targets
                // a station of the same kind as the export.
                string protocol = ProtocolList.getProtocol("IEC_1107_Master");
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, protocol);
                TreeNode channelNode = fclsConfigurator.Instance().InsertTreeItem(protocols, channel);
                string file = NewFile("alias", ".xml");
                try
                {
                    // Every form that appears is offered to ChooseFile with the temp path, so the
                    // export and import dialogs are pointed at the same file.
                    return Answered(f => ChooseFile(f, file), () =>
                    {
                        // The station is added from the channel's context-menu handler, so it
                        // becomes the channel node's first child and has its profile child.
                        Click("conMnuStrAddStation_Click", channelNode);
                        GenericObject first = cc.GetObject(channelNode.Nodes[0].Name);
                        GenericObject profile = first.GetChild(ElementType.Profile);
                        DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                        Tree.SelectedNode = Node(profile.Elementkey);
                        // The row is created and saved through the device controller, as the Add
                        // Row dialog would, with NPOINTS set to 5 before saving. The NAME read
                        // afterwards is the alias the save produced. The test expects five
                        // CH1N1PR-numbered parts joined by ':'.
                        Row row = devCtrlr.CreateNewProfileRow(first.Elementkey, false);
                        List<Parameter> changed;
                        row.ModifyParameter((Parameter)row.Parameters["NPOINTS"], "5", out changed, UpdateType.MODIFY);
                        devCtrlr.getProtocolConfigurationCntrlr().SaveProfileRow(first.Elementkey, row, false);
                        string added = ((Parameter)row.Parameters["NAME"]).XmlInnerText;
                        Click("ExportProfile_Click", Node(profile.Elementkey));
                        // Every NAME element in the exported XML is emptied, so the import must
                        // supply alias names itself rather than copy them.
                        File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), "<NAME>[^<]*</NAME>", "<NAME></NAME>"));
                        // The second station sits under the same channel and gets its own tree
                        // node, which is what ImportProfile_Click is clicked on.
                        TreeItem second = cc.AddConverterChilds(channel.key, ElementType.MasterStation, protocol);
                        Click("ImportProfile_Click", fclsConfigurator.Instance().InsertTreeItem(channel.key, second));
                        // Only Row children that carry a NAME parameter are read, joined with '/'.
                        // The test expects each to be colon-joined CH1N2PR names, regenerated for
                        // the second station.
                        string imported = string.Join("/", cc.GetObject(second.key).ChildList.OfType<Row>().Where(r => r.Parameters.ContainsKey("NAME"))
                            .Select(r => ((Parameter)r.Parameters["NAME"]).XmlInnerText));
                        cc.DeleteElement(device.Elementkey);
                        return new[] { added, imported };
                    });
                }
                finally
                {
                    // The export file is deleted even if the scenario throws.
                    File.Delete(file);
                }
            });
        }

        /// <summary>
        /// Adds a SYNC1811 through its selector and parameter dialogs, saves the project, starts a
        /// new one and opens the file again. The result: the devices opened, the messages.
        /// </summary>
        public string[] Sync1811ProjectOpenedAgain()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                string file = NewFile("sync1811", ".ecc");
                bool next = false;
                try
                {
                    return Answered(f =>
                    {
                        if (f is fclsSYNC1811Selector)
                        {
                            // Not counted as a pending press: its click holds the parameter dialog.
                            if (!next)
                                f.BeginInvoke((Action)f.Controls.OfType<Button>().First(b => b.Text == "Next").PerformClick);
                            // The assignment both sets the flag and yields true. A second selector
                            // is reported handled without pressing Next again.
                            return next = true;
                        }
                        if (f is fclsSYNC1811Params)
                        {
                            // The parameter dialog is accepted as shown, with OK.
                            Press((Button)f.Controls.Find("btnOK", true)[0]);
                            return true;
                        }
                        // Any other form, such as the save and open file dialogs, is offered to
                        // ChooseFile with the project path.
                        return ChooseFile(f, file);
                    }, () =>
                    {
                        // Adding a SYNC1811 brings up the selector and parameter dialogs answered
                        // above.
                        cc.AddConverter(ConverterList.SYNC1811);
                        // The window's private configurationFile field is set to the temp path by
                        // reflection before Save is called.
                        typeof(fclsConfigurator).GetField("configurationFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fclsConfigurator.Instance(), file);
                        // Save, New and Open run in that order. The devices counted afterwards can
                        // only come from reading the file back. The test expects exactly one,
                        // "SYNC1811".
                        Call("File_Save_Click", null, EventArgs.Empty);
                        Call("File_New_Click", null, EventArgs.Empty);
                        Call("File_Open_Click", null, EventArgs.Empty);
                        string opened = string.Join(",", cc.GetAllDevices().OfType<Converter>().Select(d => d.converterType.ToString()));
                        // After reading the result, the configuration is reset and the temp path
                        // is removed from the recent-files list, so later tests start without it.
                        Call("newConfiguration");
                        MRUManager.Instance().RemoveFile(file);
                        return new[] { opened };
                    });
                }
                finally
                {
                    File.Delete(file);
                }
            });
        }

        /// <summary>
        /// Opens the routing table of the gateway stand-in on 127.0.0.95 (one route, metric 0) as
        /// the connect form does, selects the route, Modify, types metric 7 in the pop-up and
        /// leaves it with Close. The result: the route's metric afterwards, the messages.
        /// </summary>
        public string[] RouteModifiedAndClosed()
        {
            return Run(() =>
            {
                // The device has one route with the values below. This time no Model is set.
                GatewayDevice device = new GatewayDevice("127.0.0.95", 2500, 2501, 25683, 24712) { UserName = "admin", Password = "secret" };
                device.Routes.Add(new GatewayRoute { Device = "eth1", IP = "203.0.113.9", Host = true });
                device.Start();
                bool typed = false;
                try
                {
                    return Answered(f =>
                    {
                        // Non-pop-up forms are left unanswered. A pop-up after the first is
                        // reported handled without typing again.
                        if (!(f is fclsRoutingPopUp) || typed)
                            return f is fclsRoutingPopUp;
                        typed = true;
                        DataGridView grid = (DataGridView)f.Controls.Find("dgvParameters", true)[0];
                        // The row lookup is by the Key of each row's Parameter tag. Type receives
                        // the Gateway row, the Metric row and "7" through Later. Close is pressed
                        // right after that.
                        Func<string, int> row = key => grid.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == key).Index;
                        Later(f, () => Type(grid, row("Gateway"), row("Metric"), "7"));
                        Press((Button)f.Controls.Find("btnClose", true)[0]);
                        return true;
                    }, () =>
                    {
                        // The table is constructed directly with model, address, flag and
                        // credentials, skipping the connect form. It must be shown before its
                        // controls are used.
                        fclsRoutingTable table = new fclsRoutingTable(null, ConverterList.SYNC211, "127.0.0.95", true, "admin", "secret");
                        table.Show();
                        DataGridView routes = (DataGridView)table.Controls.Find("dgvRoutes", true)[0];
                        routes.Rows[0].Selected = true;
                        ((Button)table.Controls.Find("btnModify", true)[0]).PerformClick();
                        // The metric is read from the RoutingObject in row 0's Tag. The test
                        // expects "0", meaning the typed 7 was not kept after Close.
                        string metric = ((Parameter)((EasyConnect.EasyConnectObjects.SettingsObjects.RoutingObject)routes.Rows[0].Tag).Parameters["Metric"]).CellValue;
                        // The table is closed before the result returns. The device is disposed in
                        // finally.
                        table.Close();
                        return new[] { typed ? "typed" : "no pop-up", metric };
                    });
                }
                finally
                {
                    device.Dispose();
                }
            });
        }

        /// <summary>
        /// Makes point 2 of the 8 DI module of a new SYNC2101's MRTU view a double indication
        /// (answering Yes), double-clicks point 1, types the description "Breaker1" in its pop-up,
        /// presses OK and Close. The result: point 2's type, point 1's description, the messages.
        /// </summary>
        public string[] RtuPopUpDescriptionBeforeADoublePoint()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2101M1);
                Form view = cc.GetSelectedForm(ElementType.MRTUConfiguration, device.Elementkey);
                // The view's private modules map ties each tab page to its module. The first
                // MRTUDIModule among its values is the DI module used below.
                GenericObject module = ((IDictionary<TabPage, GenericObject>)typeof(fclsMRTU).GetField("modules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view))
                    .Values.First(m => m is EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUDIModule);
                // Looks up a point by the XmlInnerText of its PNO parameter and returns the
                // parameter named by key. Children without a PNO parameter are skipped.
                Func<string, string, Parameter> param = (pno, key) => (Parameter)module.ChildList.First(c => c.Parameters.ContainsKey("PNO") && ((Parameter)c.Parameters["PNO"]).XmlInnerText == pno).Parameters[key];
                bool typed = false;
                return Answered(f =>
                {
                    // The pairing asks whether the next point's events may be deleted: Yes.
                    if (f.GetType().Name.Contains("MessageBox"))
                        return PressButton(f, "Yes");
                    // Only the first fclsRTUPopUp is edited. Later ones are reported handled, and
                    // any other form is left unanswered.
                    if (!(f is fclsRTUPopUp) || typed)
                        return f is fclsRTUPopUp;
                    typed = true;
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvParameters", true)[0];
                    // Type is given a row other than DESC as its second argument: 1 when DESC is
                    // row 0, otherwise 0.
                    int desc = grid.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == "DESC").Index;
                    Later(f, () => Type(grid, desc == 0 ? 1 : 0, desc, "Breaker1"));
                    // OK is pressed before Close, so the typed description is accepted before the
                    // pop-up is left.
                    Press((Button)f.Controls.Find("btnOK", true)[0]);
                    Press((Button)f.Controls.Find("btnClose", true)[0]);
                    return true;
                }, () =>
                {
                    List<Parameter> changed;
                    GenericObject second = module.ChildList.First(c => c.Parameters.ContainsKey("PNO") && ((Parameter)c.Parameters["PNO"]).XmlInnerText == "2");
                    // Making point 2 a double indication raises the message box answered Yes
                    // above.
                    cc.ModifyParameter(second.Elementkey, param("2", "OT"), "Double Indication", out changed, UpdateType.MODIFY);
                    // The non-public double-click handler is invoked with cell (0, 0), which opens
                    // point 1's pop-up. The results are read after it closes.
                    typeof(fclsMRTU).GetMethod("dgvRow_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    // Expected: point 2 is still "Double Indication" and point 1's description is
                    // "Breaker1".
                    string[] result = { param("2", "OT").XmlInnerText, param("1", "DESC").XmlInnerText };
                    cc.DeleteElement(device.Elementkey);
                    return result;
                });
            });
        }

        /// <summary>
        /// Makes point 2 of the 8 DI module of a new SYNC2101's MRTU view a double indication
        /// (answering Yes), double-clicks point 1 and picks Single Indication as its object type
        /// in its pop-up, then Close. The result: point 1's type, the messages.
        /// </summary>
        public string[] RtuPopUpSingleBeforeADoublePoint()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2101M1);
                Form view = cc.GetSelectedForm(ElementType.MRTUConfiguration, device.Elementkey);
                GenericObject module = ((IDictionary<TabPage, GenericObject>)typeof(fclsMRTU).GetField("modules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view))
                    .Values.First(m => m is EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUDIModule);
                // Unlike the lookup in the previous scenario, this one reads PNO on every child.
                Func<string, GenericObject> point = pno => module.ChildList.First(c => ((Parameter)c.Parameters["PNO"]).XmlInnerText == pno);
                bool picked = false;
                return Answered(f =>
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                        return PressButton(f, "Yes");
                    if (!(f is fclsRTUPopUp) || picked)
                        return f is fclsRTUPopUp;
                    picked = true;
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvParameters", true)[0];
                    Later(f, () =>
                    {
                        // The current cell is set on the OT row's value column before the commit
                        // handler is invoked with a null sender.
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == "OT").Cells[1];
                        typeof(fclsRTUPopUp).GetMethod("dgvComboBox_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
                        Press((Button)f.Controls.Find("btnClose", true)[0]);
                    });
                    return true;
                }, () =>
                {
                    List<Parameter> changed;
                    cc.ModifyParameter(point("2").Elementkey, (Parameter)point("2").Parameters["OT"], "Double Indication", out changed, UpdateType.MODIFY);
                    typeof(fclsMRTU).GetMethod("dgvRow_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    // Point 1's type is read after the pop-up closed. The test expects "Single
                    // Indication".
                    string[] result = { ((Parameter)point("1").Parameters["OT"]).XmlInnerText };
                    cc.DeleteElement(device.Elementkey);
                    return result;
                });
            });
        }

        /// <summary>
        /// Adds a DI and a DO card to a new SYNC2111's FRTU view and gives DO points 1 and 2 the
        /// feedback addresses of DI points 1 and 2; then tries DI point 1 on DO point 2 and DI
        /// point 2 on DO point 3. The result: whether each try was taken, the messages.
        /// </summary>
        public string[] FrtuFeedbackAddressTakenTwice()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2111M2);
                fclsFRTU view = (fclsFRTU)cc.GetSelectedForm(ElementType.FRTUConfiguration, device.Elementkey);
                // The card-type combo is private. Each pass selects a card name and invokes the
                // add handler, so the DI card is added before the DO card.
                ComboBox type = (ComboBox)typeof(fclsFRTU).GetField("cmbModuleType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                foreach (string card in new[] { "DI Module", "DO Module" })
                {
                    type.SelectedItem = card;
                    typeof(fclsFRTU).GetMethod("btnAddCard_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                }
                // The first DOModule among the buttons' modules is the DO card whose rows are
                // edited below.
                GenericObject module = ((Dictionary<Button, object>)typeof(fclsFRTU).GetField("listModules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view))
                    .Values.OfType<EasyConnect.EasyConnectObjects.Protocols.Serial.DOModule>().First();
                return Answered(f => false, () =>
                {
                    Func<string, int, string> feedback = (pno, di) =>
                    {
                        EasyConnect.EasyConnectObjects.Protocols.Serial.DORow row = module.ChildList.OfType<EasyConnect.EasyConnectObjects.Protocols.Serial.DORow>().First(c => ((Parameter)c.Parameters["PNO"]).XmlInnerText == pno);
                        // Rows are refreshed with the view's current DI points, so FBADDR's
                        // DisplayList offers those points before an entry is chosen.
                        row.updateParameters(view.getDiPoints());
                        Parameter address = (Parameter)row.Parameters["FBADDR"];
                        List<Parameter> changed;
                        // ModifyParameter's bool is the outcome: true gives "taken". Example:
                        // feedback("2", 1) asks DO point 2 for the address already given to DO
                        // point 1. The test expects "refused", and likewise for DO point 3 with DO
                        // point 2's address.
                        return cc.ModifyParameter(row.Elementkey, address, ((ComboBoxRange)address.DisplayList[di]).xmlText, out changed, UpdateType.MODIFY) ? "taken" : "refused";
                    };
                    // The order matters: the first two calls give out the addresses that the last
                    // two then try to reuse.
                    string[] result = { feedback("1", 1), feedback("2", 2), feedback("2", 1), feedback("3", 2) };
                    cc.DeleteElement(device.Elementkey);
                    return result;
                });
            });
        }

        /// <summary>
        /// Makes point 1 of the DI module of a new SYNC2101's MRTU view a double indication
        /// (answering Yes) and then a single indication again. The result: whether point 2 is
        /// under the station again, the messages.
        /// </summary>
        public string[] RtuDoubleIndicationUndone()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2101M1);
                Form view = cc.GetSelectedForm(ElementType.MRTUConfiguration, device.Elementkey);
                GenericObject module = ((IDictionary<TabPage, GenericObject>)typeof(fclsMRTU).GetField("modules", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view))
                    .Values.First(m => m is EasyConnect.EasyConnectObjects.Protocols.Serial.MRTUDIModule);
                Func<string, GenericObject> point = pno => module.ChildList.First(c => ((Parameter)c.Parameters["PNO"]).XmlInnerText == pno);
                // Only message boxes are answered, with Yes. Every other form gets false.
                return Answered(f => f.GetType().Name.Contains("MessageBox") && PressButton(f, "Yes"), () =>
                {
                    GenericObject first = point("1");
                    List<Parameter> changed;
                    // Point 1 is made a double indication and then a single indication again
                    // through the controller, with no view involved.
                    cc.ModifyParameter(first.Elementkey, (Parameter)first.Parameters["OT"], "Double Indication", out changed, UpdateType.MODIFY);
                    cc.ModifyParameter(first.Elementkey, (Parameter)first.Parameters["OT"], "Single Indication", out changed, UpdateType.MODIFY);
                    // Point 2 is found in the module and checked for among point 1's parent's
                    // children.
                    string[] result = { first.Parent.ChildList.Contains(point("2")) ? "point 2 kept" : "point 2 lost" };
                    cc.DeleteElement(device.Elementkey);
                    return result;
                });
            });
        }
    }

    /// <summary>
    /// IClassFixture gives all tests in this class the same MainWindowFixture, so each one uses the
    /// one host window it holds.
    /// </summary>
    public class MainWindowFaultsTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public MainWindowFaultsTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void RoutesSavedFromTheSettingsMenuLeaveTheMainWindowUsable()
        {
            // Expected: no routes left, the main window enabled, and no messages.
            Assert.Equal(new[] { "", "window enabled", "" }, window.SaveRoutesFromTheMenu());
        }

        [Fact]
        public void Sync2000SerialPortsPageShowsItsParametersAndTakesAKey()
        {
            Assert.Equal(new[] { "Serial Port Settings", "Com1,Com2", "key taken" }, window.SerialPortsPageTakesAKey());
        }

        [Fact]
        public void TcpChannelsConfigurationTypeIsChosenInTheGrid()
        {
            Assert.Equal(new[] { "TCP", "3", "" }, window.ChooseTcpConfigurationType());
        }

        [Fact]
        public void AddedRowHasItsAliasAndAnImportedProfileWholeAliasNames()
        {
            string[] names = window.AliasNamesThroughProfileExportAndImport();
            // The added row's alias must be exactly five CH1N1PR-numbered parts joined by ':', one
            // per NPOINTS.
            Assert.Matches("^CH1N1PR\\d+(:CH1N1PR\\d+){4}$", names[0]);
            Assert.All(names[1].Split('/'), n => Assert.Matches("^CH1N2PR\\d+(:CH1N2PR\\d+)*$", n));
            // The messages element is third, after the two strings the scenario returns.
            Assert.Equal("", names[2]);
        }

        [Fact]
        public void RouteEditsAreDiscardedWhenThePopUpIsClosed()
        {
            Assert.Equal(new[] { "typed", "0", "" }, window.RouteModifiedAndClosed());
        }

        [Fact]
        public void RtuPopUpDescriptionIsStoredBeforeADoubleIndication()
        {
            Assert.Equal(new[] { "Double Indication", "Breaker1", "" }, window.RtuPopUpDescriptionBeforeADoublePoint());
        }

        [Fact]
        public void RtuPopUpTakesASingleIndicationBeforeADoublePoint()
        {
            Assert.Equal(new[] { "Single Indication", "" }, window.RtuPopUpSingleBeforeADoublePoint());
        }

        [Fact]
        public void FrtuFeedbackAddressRefusedKeepsTheOldOneTaken()
        {
            string[] r = window.FrtuFeedbackAddressTakenTwice();
            // Only the first four elements are the try outcomes. The fifth holds the messages.
            Assert.Equal(new[] { "taken", "taken", "refused", "refused" }, r.Take(4));
            // Exactly two messages are expected, separated by '|', one for each refused try.
            Assert.Equal(2, r[4].Split('|').Length);
        }

        [Fact]
        public void RtuDoubleIndicationMadeSingleAgainGivesBackTheNextPoint()
        {
            // Expected: point 2 is back and no messages were left.
            Assert.Equal(new[] { "point 2 kept", "" }, window.RtuDoubleIndicationUndone());
        }

        [Fact]
        public void Sync1811ProjectIsOpenedAgain()
        {
            // Expected: a single SYNC1811 after reopening, and no messages.
            Assert.Equal(new[] { "SYNC1811", "" }, window.Sync1811ProjectOpenedAgain());
        }
    }
}
