/*
 * Runs the configurator's main window in an application domain of its own and drives its user jobs
 * end to end; each job returns a plain string array that the xUnit tests at the end assert.
 * MainWindowFixture creates the domain, unwraps a MainWindowHost proxy there and calls Start.
 * Start launches an STA thread that fills the application's lists, sets the logged-in user and
 * creates the configuration controller, then waits until fclsConfigurator is visible. Each job
 * then runs on the window's thread through Control.Invoke: it builds devices through
 * ConfigurationController, fires private menu handlers by reflection, and answers the modal
 * dialogs those handlers open with a polling WinForms timer. Jobs share the singletons and the
 * static press counter, so each removes its devices, files and timer before it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.UserManagement.Controller;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Runs the main window, as the program starts it after sign-in, in an application domain of
    /// its own: the window and its controllers are single instances that fill shared lists at
    /// start, which the other tests of this process use too. Each job runs on the window's thread.
    /// </summary>
    public partial class MainWindowHost : MarshalByRefObject
    {
        /// <summary>
        /// Carries an exception from the window's thread to Start, which throws it again on the
        /// calling thread.
        /// </summary>
        private Exception startError;
        /// <summary>
        /// Path of a MiCOM.csv that Start copied in, or null when one was already there; Cleanup
        /// deletes only such a copy.
        /// </summary>
        private string micomCopy;

        public void Start()
        {
            // DeviceController reads MiCOM.csv from the program folder, which under the test
            // host is the host's folder.
            string micom = Path.Combine(Application.StartupPath, "MiCOM.csv");
            // Copies only when the file is missing, so an existing MiCOM.csv is neither
            // overwritten nor deleted later.
            if (!File.Exists(micom))
            {
                string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MiCOM.csv");
                // When the build output has no copy, falls back to the source tree, reached by
                // climbing five folders up from the output folder.
                if (!File.Exists(shipped))
                    shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/Configuration/DeviceMgmt/MiCOM.csv");
                File.Copy(shipped, micom);
                micomCopy = micom;
            }
            // Opening a project copies the openssl start files from the program's folder.
            string openssl = Path.Combine(Application.StartupPath, "openssl");
            // Each openssl file is copied only if it is not already in the program folder, so
            // files left by earlier runs are kept.
            Directory.CreateDirectory(openssl);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "openssl")))
                if (!File.Exists(Path.Combine(openssl, Path.GetFileName(file))))
                    File.Copy(file, Path.Combine(openssl, Path.GetFileName(file)));
            // Set either when the window becomes visible or when startup throws, so Start wakes up
            // in both cases.
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread uiThread = new Thread(() =>
            {
                try
                {
                    // The lists, the user management controller and the logged-in user are all set
                    // before the controller is created, matching the state the program has after
                    // sign-in.
                    ApplicationData.fillDeviceDictionaries();
                    ApplicationData.fillSyncOtherList();
                    ApplicationData.usrMgmtController = new UserManagementContoller();
                    ApplicationData.loggedInUser = "Admin";
                    // Idle fires only while a message loop runs on this thread, so the event is
                    // set once the window is up and pumping; calling Set again leaves it set.
                    Application.Idle += (s, e) =>
                    {
                        if (fclsConfigurator.Instance().Visible)
                            shown.Set();
                    };
                    // Creating the controller's single instance is the last step; Start's wait
                    // ends through the Idle handler above.
                    ConfigurationController.Instance();
                }
                catch (Exception ex)
                {
                    // Setting the event here keeps Start from waiting the full timeout when
                    // startup fails.
                    startError = ex;
                    shown.Set();
                }
            });
            // WinForms windows and the common file dialogs need a single-threaded apartment.
            uiThread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive once the tests end.
            uiThread.IsBackground = true;
            uiThread.Start();
            // Waits at most 60000 ms (60 s). Start goes on even if the event was never set; only a
            // recorded startup error makes it throw.
            shown.WaitOne(60000);
            // The new exception's message holds the full text of the original, including the stack
            // trace from the window's thread.
            if (startError != null)
                throw new Exception(startError.ToString());
        }

        /// <summary>
        /// The window ends with the test process: closing it ends the process when communication
        /// threads are still registered.
        /// </summary>
        public void Cleanup()
        {
            // Deletes MiCOM.csv only if Start copied it in; the openssl files copied by Start are
            // left in place.
            if (micomCopy != null)
                File.Delete(micomCopy);
        }

        /// <summary>
        /// Returning null gives the remoting object an unlimited lease, so the fixture's proxy does
        /// not expire between slow tests.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Runs another test class's job on the window's thread in this domain. The job must not
        /// capture locals (it is carried across the domain boundary) and must return a serializable
        /// result.
        /// </summary>
        public T RunJob<T>(Func<T> job)
        {
            // The job's delegate and its result cross the domain boundary, so both must be
            // serializable.
            return Run(job);
        }

        /// <summary>
        /// The single entry point for running work on the window's thread; every public job wraps
        /// its body in it.
        /// </summary>
        private static T Run<T>(Func<T> step)
        {
            // Control.Invoke runs the delegate synchronously on the window's thread, returns its
            // result, and throws any exception from the delegate again on the calling thread.
            return (T)fclsConfigurator.Instance().Invoke(step);
        }

        /// <summary>
        /// Finds a node by its Name key at any depth of MainTree.
        /// </summary>
        private static TreeNode Node(string key)
        {
            TreeView tree = (TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0];
            TreeNode[] nodes = tree.Nodes.Find(key, true);
            // Gives null when no node matches and also when several do, so callers can treat null
            // as absent.
            return nodes.Length == 1 ? nodes[0] : null;
        }

        /// <summary>
        /// AddConverter returns the new device's key, which GetConverterObj turns into the device
        /// object.
        /// </summary>
        private static GenericObject AddDevice(ConverterList model)
        {
            ConfigurationController cc = ConfigurationController.Instance();
            return cc.GetConverterObj(cc.AddConverter(model));
        }


        /// <summary>
        /// Reaches private handlers and methods of the window by reflection, searching public and
        /// non-public instance members. An unknown name makes GetMethod return null, and the Invoke
        /// call on it throws.
        /// </summary>
        private static object Call(string member, params object[] args)
        {
            MethodInfo method = typeof(fclsConfigurator).GetMethod(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // Exceptions thrown inside the handler reach the caller wrapped in a
            // TargetInvocationException.
            return method.Invoke(fclsConfigurator.Instance(), args);
        }

        /// <summary>Runs a menu handler of the window on its selected tree node.</summary>
        private static void Click(string handler, TreeNode selected)
        {
            ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).SelectedNode = selected;
            // The selection is set first because the handlers act on the tree's selected node.
            // Handlers take a sender and EventArgs, so null and Empty are passed.
            Call(handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Answers the dialogs that a handler opens modally: each is handed to answer, and a
        /// message box that answer leaves open is closed with its text kept in seen.
        /// </summary>
        private static System.Windows.Forms.Timer Answer(List<string> seen, Func<Form, bool> answer)
        {
            // A WinForms timer ticks on the thread that created it, here the window's thread. A
            // modal dialog's message loop keeps pumping, so ticks still run while a handler waits
            // inside ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // Polls every 100 ms.
            timer.Interval = 100;
            // The 20-second deadline counts from when Answer is called, not from when each dialog
            // opens.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                // Works on a copy of OpenForms because closing a form changes that collection
                // during the loop.
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    // Skips hidden forms, child forms and the main window itself, so only dialogs
                    // are handled.
                    if (!form.Visible || !form.TopLevel || form == fclsConfigurator.Instance())
                        continue;
                    // Past the deadline every remaining dialog is closed and named in seen, which
                    // makes the job's result differ from what the test expects.
                    if (DateTime.Now > deadline)
                    {
                        // A dialog left unanswered fails the job instead of hanging it.
                        seen.Add("left open: " + form.GetType().Name);
                        form.Close();
                        continue;
                    }
                    // While pendingPresses is non-zero, answer is not consulted, so a dialog whose
                    // button press is queued is not answered a second time; the form still goes
                    // through the message box check below.
                    if (pendingPresses == 0 && answer(form))
                        continue;
                    // Message boxes are recognised by type name. When answer leaves one open, its
                    // text is recorded and it is closed, so unexpected messages show in the result
                    // instead of blocking the job.
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        // Reads the private msgbox_text field when the type has one, and uses the
                        // form's title otherwise.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(text != null ? Convert.ToString(text.GetValue(form)) : form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Searches only the form's direct child controls. The &amp; mnemonic marker is removed
        /// before comparing, so "&amp;Yes" matches "Yes". Returns false when no button matches.
        /// </summary>
        private static bool PressButton(Form form, string text)
        {
            foreach (Control c in form.Controls)
                if (c is Button && c.Text.Replace("&", "") == text)
                {
                    Press((Button)c);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Presses the button after the answering tick returns: a dialog that the press opens
        /// would otherwise hold the tick, and no later tick could answer it.
        /// </summary>
        private static void Press(Button button)
        {
            // Later is given the button, so the click runs after the tick; the tick can then
            // return before any dialog that the click opens starts its modal loop.
            Later(button, button.PerformClick);
        }

        /// <summary>
        /// Static and shared by all jobs in this domain; Answer's ticks read it to hold back
        /// answers while a press is queued.
        /// </summary>
        private static int pendingPresses;

        /// <summary>
        /// File/Save of a project with a renamed channel, File/New, File/Open choosing the file in
        /// the dialog, then File/New and the file picked from the recent files menu. The result:
        /// whether the file was written, the devices after New, the renamed channels found after
        /// each open, whether the file heads the recent files, the messages.
        /// </summary>
        public string[] SaveAndOpenAgain()
        {
            return Run(() =>
            {
                // Every job reuses the controller's single instance, so what a job adds must be
                // removed before it returns.
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                // fclsRename is constructed with the new name and not shown; this is how the job
                // renames the channel node without typing into the dialog.
                new fclsRename(cc, fclsConfigurator.Instance().InsertTreeItem(protocols, channel), "Feeder B");
                // A unique temp name built from the first eight characters of a GUID, so parallel
                // or repeated runs never collide.
                string file = Path.Combine(Path.GetTempPath(), "mainwin-save-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc");
                List<string> seen = new List<string>();
                // The answer enters the path into every file dialog, which covers both the Save
                // and the Open dialog of this job.
                System.Windows.Forms.Timer guard = Answer(seen, f => ChooseFile(f, file));
                try
                {
                    // Sets the private configurationFile so that File_Save_Click writes to this
                    // temp path.
                    typeof(fclsConfigurator).GetField("configurationFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fclsConfigurator.Instance(), file);
                    Call("File_Save_Click", null, EventArgs.Empty);
                    bool saved = File.Exists(file);
                    Call("File_New_Click", null, EventArgs.Empty);
                    // The test expects zero devices after File/New, which shows New cleared the
                    // project.
                    int afterNew = cc.GetAllDevices().Count;
                    Call("File_Open_Click", null, EventArgs.Empty);
                    // Searches by display text, so one match means the renamed channel came back
                    // from the file.
                    int found = Find("Feeder B").Length;
                    // After the open, the file must be first in the recent files list.
                    string first = MRUManager.Instance().GetMRUList()[0];
                    Call("File_New_Click", null, EventArgs.Empty);
                    // The drop-down handler builds the recent files items, which are then matched
                    // by their full path in ToolTipText.
                    Call("mnuFileMenu_DropDownOpening", null, EventArgs.Empty);
                    ToolStripMenuItem recent = (ToolStripMenuItem)typeof(fclsConfigurator).GetField("mnuRecentFiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fclsConfigurator.Instance());
                    recent.DropDownItems.Cast<ToolStripItem>().First(i => i.ToolTipText == file).PerformClick();
                    int foundAgain = Find("Feeder B").Length;
                    // Starts a new configuration, removes the file from the shared recent list and
                    // deletes it, so the next job finds neither.
                    Call("newConfiguration");
                    MRUManager.Instance().RemoveFile(file);
                    File.Delete(file);
                    // In order: saved, devices after New, matches after each open, whether the
                    // file headed the recent list, and the messages seen.
                    return new[] { saved.ToString(), afterNew.ToString(), found + "," + foundAgain, (first == file).ToString(), string.Join("|", seen) };
                }
                finally
                {
                    // Stopping the timer in finally keeps it from answering dialogs of later jobs,
                    // even when the job throws.
                    guard.Stop();
                }
            });
        }

        /// <summary>
        /// Collects every node whose display text matches, at any depth. An explicit stack walks
        /// the tree without recursion; the order of the results does not follow tree order, and
        /// callers only count them.
        /// </summary>
        private static TreeNode[] Find(string text)
        {
            List<TreeNode> found = new List<TreeNode>();
            Stack<TreeNode> open = new Stack<TreeNode>();
            foreach (TreeNode n in ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).Nodes)
                open.Push(n);
            while (open.Count > 0)
            {
                TreeNode n = open.Pop();
                if (n.Text == text)
                    found.Add(n);
                foreach (TreeNode c in n.Nodes)
                    open.Push(c);
            }
            return found.ToArray();
        }

        public string[] CopyAndPasteDevice()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                // Devices are counted before the paste, so the difference gives the number of
                // copies.
                int before = cc.GetAllDevices().Count;
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    // Only fclsMultipleCopies is answered: it is asked for two copies and
                    // confirmed.
                    if (f.GetType().Name != "fclsMultipleCopies")
                        return false;
                    f.Controls.Find("txtBoxNumber", true)[0].Text = "2";
                    Press((Button)f.Controls.Find("btnOK", true)[0]);
                    return true;
                });
                try
                {
                    // Copy acts on the device node, and Paste on its parent, the node that holds
                    // the devices.
                    Click("conMnuStrCopy_Click", Node(device.Elementkey));
                    Click("conMnuStrPaste_Click", Node(device.Elementkey).Parent);
                    int after = cc.GetAllDevices().Count;
                    // Deletes every device, the original and its pastes, iterating a copy of the
                    // list.
                    foreach (GenericObject d in new List<GenericObject>(cc.GetAllDevices()))
                        cc.DeleteElement(d.Elementkey);
                    // The test expects a difference of 2 and no messages.
                    return new[] { (after - before).ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
            });
        }

        public string[] CopyAllOfAChannel()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                // Builds two channels of the same protocol and puts a station under the first
                // only; the second starts with no stations.
                GenericObject protocols = device.GetChild(ElementType.ProtocolConfiguration);
                TreeItem channel = cc.AddConverterChilds(protocols.Elementkey, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                TreeNode channelNode = fclsConfigurator.Instance().InsertTreeItem(protocols.Elementkey, channel);
                TreeItem station = cc.AddConverterChilds(channel.key, ElementType.MasterStation, ProtocolList.getProtocol("Modbus_RTU_Master"));
                fclsConfigurator.Instance().InsertTreeItem(channel.key, station);
                TreeItem second = cc.AddConverterChilds(protocols.Elementkey, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                TreeNode secondNode = fclsConfigurator.Instance().InsertTreeItem(protocols.Elementkey, second);
                List<string> seen = new List<string>();
                // Answers Yes on any message box that has a Yes button; other dialogs are left to
                // the default handling.
                System.Windows.Forms.Timer guard = Answer(seen, f => f.GetType().Name.Contains("MessageBox") && PressButton(f, "Yes"));
                try
                {
                    // Copy All on the first channel, then Paste on the second.
                    Click("conMnuStrCopyAll_Click", channelNode);
                    Click("conMnuStrPaste_Click", secondNode);
                    int stations = 0;
                    // Stations are counted through the tree nodes' Tag, which holds the element
                    // type's name; the test expects the single station to have been copied.
                    foreach (TreeNode n in Node(second.key).Nodes)
                        if (Convert.ToString(n.Tag) == ElementType.MasterStation.ToString())
                            stations++;
                    cc.DeleteElement(device.Elementkey);
                    return new[] { stations.ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
            });
        }


        /// <summary>
        /// Types a value into the first range-checked text row of the grid of the channel's form
        /// (a Modbus master's CTS delay, 0 to 65535), ends the edit and moves on, as the user does.
        /// </summary>
        public string[] EditRangeInTheGrid(string typed)
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                // Selecting the channel node makes the main window show the channel's parameter
                // grid, dgvParameters.
                TreeNode node = fclsConfigurator.Instance().InsertTreeItem(protocols, channel);
                ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).SelectedNode = node;
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f => false);
                try
                {
                    DataGridView grid = (DataGridView)fclsConfigurator.Instance().Controls.Find("dgvParameters", true)[0];
                    Parameter param = null;
                    int rowIndex = 0;
                    // Stops at the first row whose Tag is a text-box parameter with a
                    // TextBoxRange. If no row matches, rowIndex ends at the row count and the cell
                    // access below throws.
                    for (; rowIndex < grid.Rows.Count; rowIndex++)
                    {
                        param = grid.Rows[rowIndex].Tag as Parameter;
                        if (param != null && param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
                            break;
                    }
                    // The value before editing, shown as 15000 in the tests.
                    string old = param.CellValue;
                    grid.Focus();
                    // Column 1 holds the editable value.
                    grid.CurrentCell = grid.Rows[rowIndex].Cells[1];
                    // Begin edit, type, mark the cell dirty and end the edit: the same events the
                    // grid raises when a user types.
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = typed;
                    grid.NotifyCurrentCellDirty(true);
                    grid.EndEdit();
                    // Moves to another row (row 1 when editing row 0, row 0 otherwise), as leaving
                    // the cell does, so the grid commits or rejects the edit.
                    grid.CurrentCell = grid.Rows[rowIndex == 0 ? 1 : 0].Cells[1];
                    string shown = Convert.ToString(grid.Rows[rowIndex].Cells[1].Value);
                    // Reads the stored value from the controller's object by parameter key, so the
                    // check covers the model and not only what the grid shows.
                    string stored = ((Parameter)cc.GetObject(channel.key).Parameters[param.Key]).CellValue;
                    cc.DeleteElement(device.Elementkey);
                    // With "7" all three values become 7. With "99999999", above 65535, the grid
                    // and the model keep 15000 and the refusal message names 65535.
                    return new[] { old, shown, stored, string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
            });
        }


        /// <summary>
        /// Exports the profile of an IEC 1107 master station (added from the menu, which gives it
        /// its profile) with two rows added, and imports the file into a second station, both
        /// from their menus with the file chosen in the file dialog.
        /// </summary>
        public string[] ExportAndImportProfile()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                string protocol = ProtocolList.getProtocol("IEC_1107_Master");
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, protocol);
                TreeNode channelNode = fclsConfigurator.Instance().InsertTreeItem(protocols, channel);
                List<string> seen = new List<string>();
                string file = Path.Combine(Path.GetTempPath(), "mainwin-profile-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml");
                // The answer enters this path into the export's save dialog and the import's open
                // dialog alike.
                System.Windows.Forms.Timer guard = Answer(seen, f => ChooseFile(f, file));
                try
                {
                    // A station added from the menu gets its profile, with default rows; the tests
                    // count eight.
                    Click("conMnuStrAddStation_Click", channelNode);
                    // The new station is the channel's first child node, whose Name is its key.
                    GenericObject first = cc.GetObject(channelNode.Nodes[0].Name);
                    GenericObject profile = first.GetChild(ElementType.Profile);
                    // Device controllers are looked up by the device ID held in the device's key.
                    DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                    // The rows are added on the profile's view, as its add-points form does.
                    ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).SelectedNode = Node(profile.Elementkey);
                    // Two more rows, so the first station holds ten.
                    for (int i = 0; i < 2; i++)
                        devCtrlr.getProtocolConfigurationCntrlr().SaveProfileRow(first.Elementkey, devCtrlr.CreateNewProfileRow(first.Elementkey, false), false);
                    Click("ExportProfile_Click", Node(profile.Elementkey));
                    // The second station is added through the controller, not the menu, then
                    // placed in the tree so ImportProfile_Click can act on its node.
                    TreeItem second = cc.AddConverterChilds(channel.key, ElementType.MasterStation, protocol);
                    Click("ImportProfile_Click", fclsConfigurator.Instance().InsertTreeItem(channel.key, second));
                    int[] rows = new int[2];
                    // Counts only profile row children, skipping the profile itself and other
                    // children.
                    foreach (GenericObject row in first.ChildList)
                        if (row.ElementType == ElementType.ProfileRow) rows[0]++;
                    foreach (GenericObject row in cc.GetObject(second.key).ChildList)
                        if (row.ElementType == ElementType.ProfileRow) rows[1]++;
                    // The test expects 10, 10 and True: the import brought all rows over and gave
                    // the station a profile.
                    bool hasProfile = cc.GetObject(second.key).GetChild(ElementType.Profile) != null;
                    cc.DeleteElement(device.Elementkey);
                    return new[] { rows[0].ToString(), rows[1].ToString(), hasProfile.ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                    // The exported file is deleted even if the job throws.
                    File.Delete(file);
                }
            });
        }


        /// <summary>A new Modbus profile row reading single indications from coil status.</summary>
        private static Row NewRow(DeviceController devCtrlr, string stationKey, string start, string points)
        {
            // Built with the false flag, like the other rows added in these jobs, then saved
            // through SaveProfileRow.
            Row row = devCtrlr.CreateNewProfileRow(stationKey, false);
            List<Parameter> changed;
            // Each ModifyParameter returns the parameters it changed alongside; those lists are
            // not used here.
            row.ModifyParameter((Parameter)row.Parameters["OT"], "Single Indications", out changed, UpdateType.MODIFY);
            row.ModifyParameter((Parameter)row.Parameters["FT"], "Read Coil Status", out changed, UpdateType.MODIFY);
            row.ModifyParameter((Parameter)row.Parameters["Start"], start, out changed, UpdateType.MODIFY);
            row.ModifyParameter((Parameter)row.Parameters["NPOINTS"], points, out changed, UpdateType.MODIFY);
            return row;
        }

        /// <summary>
        /// Exports the two rows of a Modbus master station to Excel from the menu of its profile
        /// (the workbook lands in the temp folder) and imports the workbook into a second station
        /// from its profile's menu, choosing it in the file dialog.
        /// </summary>
        public string[] ExportAndImportExcel()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, protocol);
                TreeNode channelNode = fclsConfigurator.Instance().InsertTreeItem(protocols, channel);
                DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                List<string> seen = new List<string>();
                // Starts one second early so a workbook written in the same second still counts as
                // new.
                DateTime start = DateTime.Now.AddSeconds(-1);
                string workbook = null;
                // The closure reads workbook when a dialog appears, after the search below has set
                // it; until then no dialog is answered.
                System.Windows.Forms.Timer guard = Answer(seen, f => workbook != null && ChooseFile(f, workbook));
                try
                {
                    GenericObject[] stations = new GenericObject[2];
                    // Both stations are added from the channel's menu and each gets a profile from
                    // its own menu, so the channel's child nodes 0 and 1 are these stations.
                    for (int i = 0; i < 2; i++)
                    {
                        Click("conMnuStrAddStation_Click", channelNode);
                        stations[i] = cc.GetObject(channelNode.Nodes[i].Name);
                        Click("conMnuStrAddProfile_Click", Node(stations[i].Elementkey));
                    }
                    GenericObject first = stations[0], second = stations[1];
                    // Two rows added on the first profile's view, as its add-points form does.
                    ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).SelectedNode = Node(first.GetChild(ElementType.Profile).Elementkey);
                    // Rows get start addresses 1 and 11 (10 * i + 1 for i = 0 and 1), one point
                    // each.
                    for (int i = 0; i < 2; i++)
                        devCtrlr.getProtocolConfigurationCntrlr().SaveProfileRow(first.Elementkey, NewRow(devCtrlr, first.Elementkey, (10 * i + 1).ToString(), "1"), false);
                    Click("conMnuStrExportExcel_Click", Node(first.GetChild(ElementType.Profile).Elementkey));
                    // The export names its own workbook in the temp folder; the newest Book*.xlsx
                    // written since the start is taken as this export's file.
                    foreach (FileInfo f in new DirectoryInfo(Path.GetTempPath()).GetFiles("Book*.xlsx"))
                        if (f.LastWriteTime >= start && (workbook == null || f.LastWriteTime > File.GetLastWriteTime(workbook)))
                            workbook = f.FullName;
                    int[] rows = new int[2];
                    // The second station's rows are counted before the import, so only the
                    // imported ones are reported.
                    int before = 0;
                    foreach (GenericObject row in second.ChildList)
                        if (row.ElementType == ElementType.ProfileRow) before++;
                    // Without a workbook the import is skipped, and the first element of the
                    // result reports False.
                    if (workbook != null)
                        Click("conMnuStrImportExcel_Click", Node(second.GetChild(ElementType.Profile).Elementkey));
                    foreach (GenericObject row in first.ChildList)
                        if (row.ElementType == ElementType.ProfileRow) rows[0]++;
                    foreach (GenericObject row in second.ChildList)
                        if (row.ElementType == ElementType.ProfileRow) rows[1]++;
                    cc.DeleteElement(device.Elementkey);
                    // The test expects True, 4, 2: the first station holds two diagnostic rows and
                    // the two added, and only the two user rows are imported.
                    return new[] { (workbook != null).ToString(), rows[0].ToString(), (rows[1] - before).ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                    // The workbook is removed only when one was found.
                    if (workbook != null)
                        File.Delete(workbook);
                }
            });
        }


        /// <summary>
        /// Exports the rows 100/5, 200/3 and 300/2 of a Modbus master station and imports the
        /// workbook into the same station twice, then a copy with sheet row 3's Start Address
        /// emptied. Gives whether the station's rows (start, points, alias) stayed the same after
        /// the imports, and the refusal.
        /// </summary>
        public string[] ReimportExcel()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeNode channelNode = fclsConfigurator.Instance().InsertTreeItem(protocols,
                    cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master")));
                DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                Click("conMnuStrAddStation_Click", channelNode);
                GenericObject station = cc.GetObject(channelNode.Nodes[0].Name);
                Click("conMnuStrAddProfile_Click", Node(station.Elementkey));
                string profile = station.GetChild(ElementType.Profile).Elementkey;
                // Three rows: start 100 with 5 points, 200 with 3, 300 with 2.
                foreach (string[] p in new[] { new[] { "100", "5" }, new[] { "200", "3" }, new[] { "300", "2" } })
                    devCtrlr.getProtocolConfigurationCntrlr().SaveProfileRow(station.Elementkey, NewRow(devCtrlr, station.Elementkey, p[0], p[1]), false);
                // Describes the station's profile rows as "start/points alias", comma-joined, so
                // the lists before and after each import can be compared as strings.
                Func<string> rows = () => string.Join(",", station.ChildList.OfType<Row>().Where(r => r.ElementType == ElementType.ProfileRow)
                    .Select(r => ((Parameter)r.Parameters["Start"]).XmlInnerText + "/" + ((Parameter)r.Parameters["NPOINTS"]).XmlInnerText + " " + ((Parameter)r.Parameters["NAME"]).XmlInnerText));
                string before = rows();
                DateTime start = DateTime.Now.AddSeconds(-1);
                // Exports through the controller directly; no dialog is involved in this job.
                cc.ExportToExcel(profile);
                // Takes the newest workbook written since start; Last throws if the export wrote
                // none.
                string workbook = new DirectoryInfo(Path.GetTempPath()).GetFiles("Book*.xlsx").Where(f => f.LastWriteTime >= start)
                    .OrderBy(f => f.LastWriteTime).Last().FullName, edited = workbook + ".edited.xlsx";
                // Importing a station's own workbook twice must leave its rows unchanged, not
                // double them.
                cc.ImportExcel(profile, workbook);
                cc.ImportExcel(profile, workbook);
                string twice = rows();
                NPOI.SS.UserModel.IWorkbook book;
                using (FileStream fs = File.OpenRead(workbook))
                    book = NPOI.SS.UserModel.WorkbookFactory.Create(fs);
                // NPOI rows and cells are zero-based: row index 2 is sheet row 3 and cell index 3
                // the fourth column, the Start Address emptied here.
                book.GetSheetAt(0).GetRow(2).GetCell(3).SetBlank();
                using (FileStream fs = File.Create(edited))
                    book.Write(fs);
                string refused = null;
                // The refusal arrives as an exception; its message, expected as "errorin Row 3 :
                // enteravaluefor Start Address", is the second element of the result.
                try { cc.ImportExcel(profile, edited); }
                catch (Exception ex) { refused = ex.Message; }
                string last = rows();
                cc.DeleteElement(device.Elementkey);
                File.Delete(workbook);
                File.Delete(edited);
                // last == before shows that the refused import left the rows unchanged. The final
                // element checks that the first row reads 100/5 followed by its alias, confirming
                // the format compared.
                return new[] { (twice == before).ToString(), refused, (last == before).ToString(), before.Contains("100/5 ").ToString() };
            });
        }

        /// <summary>
        /// Answers a file dialog (Mono shows it as a form of its own, a DialogForm) with the given path: the
        /// path goes into the file name box and the dialog's open or save button is pressed.
        /// </summary>
        private static bool ChooseFile(Form form, string path)
        {
            // Any form other than DialogForm is left alone; false lets Answer go on with its
            // message box check.
            if (form.GetType().Name != "DialogForm")
                return false;
            // The path goes into every visible, enabled, editable combo box; drop-down lists such
            // as the file type filter are skipped.
            foreach (Control c in Descendants(form))
                if (c is ComboBox && c.Visible && c.Enabled && !(((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList))
                    c.Text = path;
            // Presses the first button labelled Open or Save, ignoring the & marker. The press is
            // queued through Press, because the dialog's answer can open another dialog.
            foreach (Control c in Descendants(form))
                if (c is Button && (c.Text.Replace("&", "") == "Open" || c.Text.Replace("&", "") == "Save"))
                {
                    Press((Button)c);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Yields every control below the parent, depth first, each before its own children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                    yield return d;
            }
        }

        /// <summary>
        /// Exports a device with a renamed channel to its configuration file and imports the
        /// file under the devices node, both from their menus, choosing the file in the dialogs.
        /// </summary>
        public string[] ImportDeviceConfigFile()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                new fclsRename(cc, fclsConfigurator.Instance().InsertTreeItem(protocols, channel), "Feeder C");
                string file = Path.Combine(Path.GetTempPath(), "mainwin-device-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml");
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f => ChooseFile(f, file));
                try
                {
                    // Export runs on the device node and import on its parent, so the imported
                    // device is added beside the original.
                    Click("conMnuStrExportDevConfigFile_Click", Node(device.Elementkey));
                    int before = cc.GetAllDevices().Count;
                    Click("conMnuStrImportDeviceConfigFile_Click", Node(device.Elementkey).Parent);
                    // The test expects one added device and two Feeder C nodes: the original
                    // channel and the imported one.
                    int added = cc.GetAllDevices().Count - before;
                    int named = Find("Feeder C").Length;
                    // Removes every device, including the imported one, iterating a copy of the
                    // list.
                    foreach (GenericObject d in new List<GenericObject>(cc.GetAllDevices()))
                        cc.DeleteElement(d.Elementkey);
                    return new[] { added.ToString(), named.ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                    File.Delete(file);
                }
            });
        }


        /// <summary>
        /// Saves a revision of a device of a saved project under a tag, renames its channel, and
        /// loads the revision back from the menu.
        /// </summary>
        public string[] SaveAndLoadRevision()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                TreeNode channelNode = fclsConfigurator.Instance().InsertTreeItem(protocols, channel);
                new fclsRename(cc, channelNode, "Feeder D");
                string file = Path.Combine(Path.GetTempPath(), "mainwin-rev-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc");
                // Gives the project a file, so the revision menu works on a saved project.
                typeof(fclsConfigurator).GetField("configurationFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fclsConfigurator.Instance(), file);
                List<string> seen = new List<string>();
                // The tag dialog is given "before" and saved; the revisions list is answered with
                // Load, which takes the entry it has selected.
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (f is fclsRevisionConfig)
                    {
                        f.Controls.OfType<TextBox>().First().Text = "before";
                        return PressButton(f, "Save");
                    }
                    return f is fclsRevisions && PressButton(f, "Load");
                });
                try
                {
                    Click("conMnuStrSaveRevision_Click", Node(device.Elementkey));
                    // Renamed after the revision is saved, so loading must bring Feeder D back and
                    // leave no Feeder E.
                    new fclsRename(cc, Node(channel.key), "Feeder E");
                    Click("conMnuStrLoadRevision_Click", Node(device.Elementkey));
                    string[] result = { Find("Feeder D").Length.ToString(), Find("Feeder E").Length.ToString(), string.Join("|", seen) };
                    // Starts a new configuration, removes the file from the recent list and
                    // deletes it.
                    Call("newConfiguration");
                    MRUManager.Instance().RemoveFile(file);
                    File.Delete(file);
                    return result;
                }
                finally
                {
                    guard.Stop();
                }
            });
        }


        /// <summary>
        /// Opens the options from the Preferences menu and saves a DCCP frame time-out of 500
        /// (refused: 30 to 240), then 90 with a receive time-out of 120 s.
        /// </summary>
        public string[] SaveOptions()
        {
            return Run(() =>
            {
                EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
                List<string> seen = new List<string>();
                // The frame time-outs to enter, in order: 500, which is refused, then 90.
                List<string> frames = new List<string> { "500", "90" };
                return OnOptions(false, seen, f =>
                {
                    // Other dialogs get false, so message boxes are recorded and closed. Once both
                    // values have been used, an options form is still claimed but left alone.
                    if (f.GetType().Name != "fclsOptions" || frames.Count == 0)
                        return f.GetType().Name == "fclsOptions";
                    // The receive time-out is entered in seconds; the test expects it stored as
                    // 120000, that is 120 s in milliseconds.
                    f.Controls.Find("cmbRcvAckTimeOut", true)[0].Text = "120";
                    f.Controls.Find("DccpFrmTimeOuttxtbx", true)[0].Text = frames[0];
                    frames.RemoveAt(0);
                    Press((Button)f.Controls.Find("btnSave", true)[0]);
                    return true;
                }, () => new[] { settings.DCCPFrameTimeOut.ToString(), settings.AckRcvTimeOut.ToString(), seen.Count.ToString(), frames.Count.ToString() });
            });
        }

        /// <summary>
        /// Tools/Options opened on the default settings and saved untouched. The result: the two
        /// time-outs shown, the two saved, the messages closed on the way.
        /// </summary>
        public string[] SaveOptionsUntouched()
        {
            return Run(() =>
            {
                EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
                List<string> seen = new List<string>();
                string[] shown = null;
                // The defaults are loaded first, so the form shows them and Save writes them back.
                return OnOptions(true, seen, f =>
                {
                    if (!(f is EasyConnect.GeneralForms.fclsOptions))
                        return false;
                    // A second appearance of the form is closed without saving; the first records
                    // both boxes and presses Save.
                    if (shown != null)
                        f.Close();
                    else
                    {
                        shown = new[] { f.Controls.Find("cmbRcvAckTimeOut", true)[0].Text, f.Controls.Find("DccpFrmTimeOuttxtbx", true)[0].Text };
                        Press((Button)f.Controls.Find("btnSave", true)[0]);
                    }
                    return true;
                }, () => new[] { shown[0], shown[1], settings.AckRcvTimeOut.ToString(), settings.DCCPFrameTimeOut.ToString(), string.Join("|", seen) });
            });
        }

        /// <summary>
        /// Opens the options (from the two time-outs' defaults when fromDefaults) with answer taking
        /// the dialogs, and returns what result reads once they are closed; the time-outs held
        /// before are saved back afterwards.
        /// </summary>
        private string[] OnOptions(bool fromDefaults, List<string> seen, Func<Form, bool> answer, Func<string[]> result)
        {
            EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
            // The current values are saved so the finally block can put them back whatever the job
            // changes.
            int oldFrame = settings.DCCPFrameTimeOut, oldAck = settings.AckRcvTimeOut;
            if (fromDefaults)
                foreach (string name in new[] { "DCCPFrameTimeOut", "AckRcvTimeOut" })
                    settings[name] = Convert.ToInt32(settings.Properties[name].DefaultValue);
            System.Windows.Forms.Timer guard = Answer(seen, answer);
            try
            {
                // showOptionsForms is called by reflection like a menu handler and runs the
                // dialogs modally on this thread.
                Call("showOptionsForms", null, EventArgs.Empty);
                return result();
            }
            finally
            {
                guard.Stop();
                settings.DCCPFrameTimeOut = oldFrame;
                settings.AckRcvTimeOut = oldAck;
                // Save writes the restored values to the user settings store, so later runs start
                // from them.
                settings.Save();
            }
        }


        /// <summary>Signs in on the program's sign-in form with the user database.</summary>
        public string[] SignIn(string user, string password)
        {
            return Run(() =>
            {
                List<string> seen = new List<string>();
                // Records whether the credentials have been typed, so the form is filled only
                // once.
                bool typed = false;
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (!(f is EasyConnect.UserInterface.LicenseModule.fclsLicenseMgmt))
                        return false;
                    if (typed)
                    {
                        // A refused sign-in leaves the form open: it is closed once answered.
                        if (seen.Count > 0)
                            f.Close();
                        return true;
                    }
                    typed = true;
                    f.Controls.Find("txtBxUserName", true)[0].Text = user;
                    f.Controls.Find("txtBxPassword", true)[0].Text = password;
                    Press((Button)f.Controls.Find("btnLogin", true)[0]);
                    return true;
                });
                try
                {
                    // Each sign-in gets a new form shown modally; it uses the user management
                    // controller that Start created.
                    using (var signIn = new EasyConnect.UserInterface.LicenseModule.fclsLicenseMgmt(ApplicationData.usrMgmtController))
                    {
                        DialogResult result = signIn.ShowDialog();
                        // In order: the dialog result, ApplicationData.loggedInUser, and the
                        // number of messages. That user is already Admin from Start, so the
                        // refusal test checks only the result and the count.
                        return new[] { result.ToString(), ApplicationData.loggedInUser, seen.Count.ToString() };
                    }
                }
                finally
                {
                    guard.Stop();
                }
            });
        }


        /// <summary>
        /// Double-clicks the first point row of the MRTU view of a new device and reads the
        /// pop-up that opens for it: its title and the number of its parameter rows; the pop-up is
        /// left with its Close button, opened again and left with Escape, after which the main
        /// window must be enabled again.
        /// </summary>
        public string[] RtuPopUp()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2101M1);
                // GetSelectedForm returns the MRTU view of the device, the form whose double-click
                // handler is invoked below.
                Form view = cc.GetSelectedForm(ElementType.MRTUConfiguration, device.Elementkey);
                List<string> seen = new List<string>();
                // Overwritten each time the pop-up opens, so the result reflects the last one.
                string[] popUp = { "none" };
                int opened = 0;
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (!(f is fclsRTUPopUp))
                        return false;
                    popUp = new[] { f.Text, ((DataGridView)f.Controls.Find("dgvParameters", true)[0]).Rows.Count.ToString() };
                    // The first pop-up closes with its Close button. The second gets the Escape
                    // key through ProcessCmdKey, queued with Later, so both ways out are
                    // exercised.
                    if (++opened == 1)
                        Press((Button)f.Controls.Find("btnClose", true)[0]);
                    else
                        Later(f, () => typeof(fclsRTUPopUp).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { new Message(), Keys.Escape }));
                    return true;
                });
                try
                {
                    MethodInfo doubleClick = typeof(fclsMRTU).GetMethod("dgvRow_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
                    // The handler is invoked twice on cell (0, 0), the first point row; each call
                    // opens the pop-up modally and returns once it closes.
                    doubleClick.Invoke(view, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    doubleClick.Invoke(view, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    // The main window must be enabled again after both pop-ups have closed.
                    bool enabled = fclsConfigurator.Instance().Enabled;
                    cc.DeleteElement(device.Elementkey);
                    // The test expects title DI-IO Channel-1, 18 parameter rows and the window
                    // enabled, with no messages.
                    return popUp.Concat(new[] { enabled ? "window enabled" : "window disabled" }).Concat(seen).ToArray();
                }
                finally
                {
                    guard.Stop();
                }
            });
        }

        /// <summary>
        /// Adds the second model of the first series in the models view of the Devices node, then
        /// deletes the device from its menu, answering Yes. The result: the model picked, the
        /// type of the device added, its nodes in the tree, whether it is gone, the messages.
        /// </summary>
        public string[] AddAndDeleteDevice()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                TreeView tree = (TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0];
                // Under the first root node, picks the node tagged with the Devices element type,
                // which shows the models view.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => Convert.ToString(n.Tag) == ElementType.Devices.ToString());
                Control models = fclsConfigurator.Instance().Controls.Find("grpModels", true)[0];
                // The second control of grpModels is the model chosen.
                RadioButton model = (RadioButton)models.Controls[1];
                model.Checked = true;
                ((Button)fclsConfigurator.Instance().Controls.Find("btnOk", true)[0]).PerformClick();
                // The new device is taken as the last one in the list.
                GenericObject device = cc.GetAllDevices().Last();
                // Checks that both the device and its protocol configuration node were placed in
                // the tree.
                bool inTree = Node(device.Elementkey) != null;
                bool protocolsInTree = Node(device.GetChild(ElementType.ProtocolConfiguration).Elementkey) != null;
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f => f.GetType().Name.Contains("MessageBox") && PressButton(f, "Yes"));
                try
                {
                    // Delete is answered Yes on its confirmation message box.
                    Click("conMnuStrDelete_Click", Node(device.Elementkey));
                    // The test expects the model's text to begin with the device's converter type
                    // followed by a hyphen, the two tree checks True, "gone", and no messages.
                    return new[] { model.Text, ((EasyConnect.EasyConnectObjects.Converters.Converter)device).converterType.ToString(), inTree.ToString(), protocolsInTree.ToString(),
                        cc.GetAllDevices().Contains(device) || Node(device.Elementkey) != null ? "kept" : "gone", string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
            });
        }

        /// <summary>
        /// Lists the tab titles of an IEC 103 master station's form; the tests expect three tabs,
        /// the second Digital Points and the third Analog Points.
        /// </summary>
        public string[] Iec103StationTabs()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("IEC_103_Master"));
                TreeItem station = cc.AddConverterChilds(channel.key, ElementType.MasterStation, ProtocolList.getProtocol("IEC_103_Master"));
                Form form = cc.GetSelectedForm(ElementType.MasterStation, station.key);
                // The station form's first control is taken as its tab control.
                TabControl tabControl = (TabControl)form.Controls[0];
                string[] texts = new string[tabControl.TabPages.Count];
                for (int i = 0; i < texts.Length; i++)
                    texts[i] = tabControl.TabPages[i].Text;
                form.Close();
                cc.DeleteElement(device.Elementkey);
                return texts;
            });
        }

        /// <summary>
        /// Renames a channel from its Rename menu, typing the name in the dialog, and exports the
        /// device's configuration file.
        /// </summary>
        public string[] RenameChannelAndExport()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string protocols = device.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                TreeItem channel = cc.AddConverterChilds(protocols, ElementType.Channel, ProtocolList.getProtocol("Modbus_RTU_Master"));
                TreeNode node = fclsConfigurator.Instance().InsertTreeItem(protocols, channel);
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (!(f is fclsRename))
                        return false;
                    f.Controls.OfType<TextBox>().First().Text = "Feeder A";
                    return PressButton(f, "OK");
                });
                // rename_Click shows the rename dialog, which the answer fills with Feeder A and
                // confirms with OK.
                Click("rename_Click", node);
                // Stopped right after the rename, since no later step opens a dialog.
                guard.Stop();
                string file = Path.Combine(Path.GetTempPath(), "mainwin-rename-" + Guid.NewGuid() + ".xml");
                cc.ExportDeviceConfigFile(device.Elementkey, file);
                string xml = File.ReadAllText(file);
                File.Delete(file);
                cc.DeleteElement(device.Elementkey);
                // The test expects the node's new text, the DisplayName attribute in the exported
                // XML, and no messages.
                return new[] { node.Text, xml.Contains("DisplayName=\"Feeder A\"").ToString(), string.Join("|", seen) };
            });
        }

        /// <summary>
        /// Adds a SYNC2100 S6R1 twice: the board dialog cancelled, then the IO board ticked and
        /// confirmed. The result: the device names listed after the cancel, the IO board channels
        /// of the device added, the messages.
        /// </summary>
        public string[] AddSync2100WithItsBoards()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                List<string> seen = new List<string>();
                // Read by the answer when the board dialog appears: false unticks the IO board and
                // cancels, true ticks it and confirms.
                bool tick = false;
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (!(f is SYNC2100))
                        return false;
                    f.Controls.OfType<CheckBox>().First(c => c.Text == "I/O board").Checked = tick;
                    return PressButton(f, tick ? "OK" : "Cancel");
                });
                try
                {
                    int before = cc.GetAllDevices().Count;
                    cc.AddConverter(ConverterList.SYNC2100S6R1);
                    // The names list must still have the device count from before the cancelled
                    // add, which shows that no device was added.
                    string names = cc.GetAllDeviceNamesAndModels().Count == before ? "listed" : "other";
                    tick = true;
                    GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2100S6R1));
                    // Counts channels of the IOBoard_Master protocol under the device's protocol
                    // configuration; the test expects one.
                    int ioBoards = device.GetChild(ElementType.ProtocolConfiguration).ChildList.Count(c => c.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"));
                    cc.DeleteElement(device.Elementkey);
                    return new[] { names, ioBoards.ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
            });
        }

        /// <summary>
        /// Closing with an unsaved device: Yes to saving, a file name with a character that is not
        /// allowed, then No to giving a valid one. The result: whether the close may go on, the
        /// file the window keeps, the messages.
        /// </summary>
        public string[] CloseDecliningAValidFileName()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                // Marks the configuration unsaved and empties configurationFile, so closing asks
                // whether to save and then asks for a file name.
                ApplicationData.IsConfigSaved = false;
                FieldInfo current = typeof(fclsConfigurator).GetField("configurationFile", BindingFlags.Instance | BindingFlags.NonPublic);
                object before = current.GetValue(fclsConfigurator.Instance());
                current.SetValue(fclsConfigurator.Instance(), string.Empty);
                // The file name contains a character that the save refuses.
                string file = Path.Combine(Path.GetTempPath(), "plant%1.ecc");
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (!f.GetType().Name.Contains("MessageBox"))
                        return ChooseFile(f, file);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    return PressButton(f, Convert.ToString(text.GetValue(f)) == Resource.doyouwanttosavetheconfiguration ? "Yes" : "No");
                });
                try
                {
                    // CanCloseConfiguration is expected to return false, leave configurationFile
                    // empty and write no file.
                    bool canClose = (bool)Call("CanCloseConfiguration");
                    string kept = Convert.ToString(current.GetValue(fclsConfigurator.Instance()));
                    return new[] { canClose.ToString(), kept, File.Exists(file).ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                    // Restores the file name, removes the device and marks the configuration saved
                    // again.
                    current.SetValue(fclsConfigurator.Instance(), before);
                    cc.DeleteElement(device.Elementkey);
                    ApplicationData.IsConfigSaved = true;
                }
            });
        }

        /// <summary>
        /// Gives the type name of the form shown for the MRTU configuration of a SYNC2101M1, or
        /// "none".
        /// </summary>
        public string MrtuForm()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2101M1);
                Form form = cc.GetSelectedForm(ElementType.MRTUConfiguration, device.Elementkey);
                cc.DeleteElement(device.Elementkey);
                return form == null ? "none" : form.GetType().Name;
            });
        }

        /// <summary>
        /// Gives the type name of the form shown for the FRTU configuration of a SYNC2111M2, or
        /// "none".
        /// </summary>
        public string FrtuForm()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2111M2);
                Form form = cc.GetSelectedForm(ElementType.FRTUConfiguration, device.Elementkey);
                cc.DeleteElement(device.Elementkey);
                return form == null ? "none" : form.GetType().Name;
            });
        }
    }

    /// <summary>
    /// Creates the window's application domain once for MainWindowJobsTests and releases only the
    /// MiCOM copy at the end.
    /// </summary>
    public class MainWindowFixture : IDisposable
    {
        public readonly MainWindowHost Host;

        public MainWindowFixture()
        {
            AppDomainSetup setup = new AppDomainSetup();
            // The new domain loads assemblies from the same folder as the test domain.
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("MainWindow", null, setup);
            // MainWindowHost derives from MarshalByRefObject, so CreateInstanceAndUnwrap gives a
            // proxy, and every call on Host runs inside the new domain.
            Host = (MainWindowHost)domain.CreateInstanceAndUnwrap(typeof(MainWindowHost).Assembly.FullName, typeof(MainWindowHost).FullName);
            Host.Start();
        }

        public void Dispose()
        {
            // The domain is not unloaded; the window stays until the test process ends.
            Host.Cleanup();
        }
    }

    public class MainWindowJobsTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public MainWindowJobsTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void DeviceOfAModelPickedInTheModelsViewIsAddedAndDeletedFromItsMenu()
        {
            string[] shown = window.AddAndDeleteDevice();
            // The model's text must start with the device's converter type followed by a hyphen.
            Assert.StartsWith(shown[1] + "-", shown[0]);
            Assert.Equal(new[] { "True", "True", "gone", "" }, shown.Skip(2));
        }

        [Fact]
        public void Iec103StationOpensWithItsDigitalAndAnalogPointTabs()
        {
            string[] tabs = window.Iec103StationTabs();
            Assert.Equal(3, tabs.Length);
            Assert.Equal("Digital Points", tabs[1]);
            Assert.Equal("Analog Points", tabs[2]);
        }

        [Fact]
        public void RenamedChannelKeepsItsNameInTheTreeAndTheExportedDeviceFile()
        {
            Assert.Equal(new[] { "Feeder A", "True", "" }, window.RenameChannelAndExport());
        }

        [Fact]
        public void Sync2100BoardDialogCancelledAddsNoDeviceAndTheIoBoardTickedAddsItsChannel()
        {
            Assert.Equal(new[] { "listed", "1", "" }, window.AddSync2100WithItsBoards());
        }

        [Fact]
        public void CloseIsStoppedWhenTheUserDeclinesToGiveAValidFileName()
        {
            string[] shown = window.CloseDecliningAValidFileName();
            // Only the first three elements are checked; the messages are not.
            Assert.Equal(new[] { "False", "", "False" }, shown.Take(3));
        }

        [Fact]
        public void FrtuDeviceOpensItsCardView()
        {
            Assert.Equal("fclsFRTU", window.FrtuForm());
        }

        [Fact]
        public void MrtuModulesOpenWithTheirRows()
        {
            Assert.Equal("fclsMRTU", window.MrtuForm());
        }

        [Fact]
        public void SavedProjectOpensAgainFromTheOpenDialogAndTheRecentFilesMenu()
        {
            Assert.Equal(new[] { "True", "0", "1,1", "True", "" }, window.SaveAndOpenAgain());
        }

        [Fact]
        public void CopiedDeviceIsPastedAsManyTimesAsAsked()
        {
            Assert.Equal(new[] { "2", "" }, window.CopyAndPasteDevice());
        }

        [Fact]
        public void CopyAllPastesTheStationsOfAChannelIntoAnotherOfItsProtocol()
        {
            Assert.Equal(new[] { "1", "" }, window.CopyAllOfAChannel());
        }

        [Fact]
        public void RangeCheckedGridValueIsTakenOrRejectedKeepingTheOld()
        {
            string[] taken = window.EditRangeInTheGrid("7");
            string[] rejected = window.EditRangeInTheGrid("99999999");
            // The old value is 15000. A value in range is shown and stored as typed.
            Assert.Equal(new[] { "15000", "7", "7", "" }, taken);
            // An out-of-range value leaves both the grid and the model at 15000, and the message
            // names the upper bound.
            Assert.Equal(new[] { "15000", "15000", "15000" }, rejected.Take(3));
            Assert.Contains("65535", rejected[3]);
        }

        [Fact]
        public void ExportedProfileIsImportedIntoAnotherStationWithItsRows()
        {
            // An IEC 1107 station comes with eight rows; two more are added.
            Assert.Equal(new[] { "10", "10", "True", "" }, window.ExportAndImportProfile());
        }

        [Fact]
        public void StationRowsExportedToExcelAreImportedIntoAnotherStation()
        {
            // The first station holds its two diagnostic rows and the two added; the two user rows travel.
            Assert.Equal(new[] { "True", "4", "2", "" }, window.ExportAndImportExcel());
        }

        [Fact]
        public void StationRowsImportedFromTheirOwnWorkbookReplaceThemAndABadCellIsRefused()
        {
            Assert.Equal(new[] { "True", "errorin Row 3 : enteravaluefor Start Address", "True", "True" }, window.ReimportExcel());
        }

        [Fact]
        public void DeviceConfigurationFileChosenInTheDialogIsImportedAsANewDevice()
        {
            Assert.Equal(new[] { "1", "2", "" }, window.ImportDeviceConfigFile());
        }

        [Fact]
        public void LoadedRevisionBringsBackTheDeviceAsTagged()
        {
            Assert.Equal(new[] { "1", "0", "" }, window.SaveAndLoadRevision());
        }

        [Fact]
        public void OptionsRefuseAFrameTimeOutOutOfRangeAndSaveAValidOne()
        {
            // One refusal message, then both values saved (the receive time-out in milliseconds).
            Assert.Equal(new[] { "90", "120000", "1", "0" }, window.SaveOptions());
        }

        [Fact]
        public void OptionsOnTheDefaultSettingsShowAndSaveBothTimeOuts()
        {
            Assert.Equal(new[] { "20", "30", "20000", "30", "" }, window.SaveOptionsUntouched());
        }

        [Fact]
        public void SignInTakesTheUserOfTheDatabaseAndRefusesAWrongPassword()
        {
            Assert.Equal(new[] { "OK", "Admin", "0" }, window.SignIn("Admin", "Admin"));
            // The refusal must leave a result other than OK and exactly one message.
            string[] refused = window.SignIn("Admin", "Wrong1");
            Assert.NotEqual("OK", refused[0]);
            Assert.Equal("1", refused[2]);
        }

        [Fact]
        public void RenamedStationTakesItsDataLoggingAlong()
        {
            // The lambda captures no locals, because it is carried into the window's domain.
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
                TreeItem channel = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                string station = cc.AddConverterChilds(channel.key, ElementType.MasterStation, protocol).key;
                GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
                cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
                var db = (EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB);
                // gpID 7 is the key later passed to selectRecord; the point's node is the
                // station's display name at insert time.
                var point = new EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.DataLoggingStruct { gpID = 7, node = cc.GetObject(station).displayName, channel = channel.text, tagname = "Breaker" };
                db.insertAllDataPoints(new List<EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.DataLoggingStruct> { point }, "DataLogConfig");
                // Only the station key is set on the TreeNode; the rename works from that key.
                new fclsRename(cc, new TreeNode { Name = station }, "BayNode");
                // After the rename, the logged point's nodAliasName must be the station's new
                // name.
                string[] result = { Convert.ToString(db.selectRecord(7)["nodAliasName"]) };
                cc.DeleteElement(device.Elementkey);
                return result;
            });

            Assert.Equal(new[] { "BayNode" }, shown);
        }

        [Fact]
        public void PointRowOfTheMrtuViewOpensItsPopUp()
        {
            // The pop-up's title, its 18 parameter rows, and the main window enabled again.
            Assert.Equal(new[] { "DI-IO Channel-1", "18", "window enabled" }, window.RtuPopUp());
        }
    }
}
