/*
 * Drives the main window's menus, pop-ups and file dialogs through MainWindowHost. Each public job
 * runs inside Run, builds a device through the configuration controller and fires a window handler
 * by name. Any dialog the handler opens is answered by a callback given to Answered, and that
 * callback sees every form that comes up. The callback keeps what it needs in local variables,
 * presses buttons, or posts further steps with Later so they run after the answering tick returns.
 * The job then reads its outcome, deletes what it made and returns strings ending with the joined
 * texts of the message boxes that were closed, which MainWindowMenuTests asserts through the
 * shared window fixture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>The FRTU pop-up and the menus of the main window.</summary>
    public partial class MainWindowHost
    {
        /// <summary>
        /// Runs a step of the window with its dialogs answered; the texts of the message boxes
        /// closed on the way end its result.
        /// </summary>
        private static string[] Answered(Func<Form, bool> answer, Func<string[]> step)
        {
            // Answer fills seen while the step runs, and the list is read only after step returns.
            // Example: a step that yields {"SYNC221"} with no box closed gives {"SYNC221", ""},
            // which is why most expected arrays below end with an empty string; boxes "A" and "B"
            // would end it with "A|B".
            List<string> seen = new List<string>();
            // The timer comes back already answering forms, since only Stop is ever called on it
            // here, so a dialog that the step opens modally is handled while the step waits on it.
            System.Windows.Forms.Timer guard = Answer(seen, answer);
            try
            {
                // Concat puts the messages after everything the step returned, so callers index
                // the step's own values from 0 and the messages always sit last.
                return step().Concat(new[] { string.Join("|", seen) }).ToArray();
            }
            finally
            {
                // Stopped in finally so that a step that throws does not leave the timer answering
                // forms during the next job.
                guard.Stop();
            }
        }

        /// <summary>Runs a step of an answer after the answering tick returns.</summary>
        private static void Later(Control control, Action step)
        {
            // Each call adds one to pendingPresses, and its step removes it in finally, so the
            // count stays balanced even when the step throws.
            pendingPresses++;
            // BeginInvoke queues the step on the control's thread and returns at once, so the step
            // runs only after the answering callback has gone back to the message loop, not inside
            // its tick.
            control.BeginInvoke((Action)(() =>
            {
                try
                {
                    step();
                }
                finally
                {
                    pendingPresses--;
                }
            }));
        }

        private static TreeView Tree
        {
            // Searches every level of the configurator's controls for MainTree; [0] throws when no
            // such tree exists, so every job using Tree needs the window fully built.
            get { return (TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]; }
        }

        /// <summary>Runs a menu handler on a node with a menu item tagged as the window tags it.</summary>
        private static void ClickTagged(string handler, TreeNode selected, string tag)
        {
            // The handler reads the tree's selected node, so the node is selected first; the tag
            // plays the part of the menu item's Tag, such as a protocol or a model name.
            Tree.SelectedNode = selected;
            Call(handler, new ToolStripMenuItem { Tag = tag }, EventArgs.Empty);
        }

        private static string NewFile(string part, string extension)
        {
            // Eight hex digits of a fresh Guid keep names apart across runs, as in mainwin-saveas-
            // followed by those digits and .ecc in the temp folder; with an empty extension the
            // path has none, and nothing is created here.
            return Path.Combine(Path.GetTempPath(), "mainwin-" + part + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + extension);
        }

        /// <summary>
        /// Adds a DI card to a new FRTU device, double-clicks its first point, types a debounce
        /// time of 100 ms in the pop-up's grid (moving on to another row), saves with OK and
        /// closes with its Close button (after which the main window must be enabled again).
        /// </summary>
        public string[] FrtuPopUp()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2111M2);
                // The FRTU configuration form of the new device, driven below through its private
                // members as a user would drive its controls.
                Form view = cc.GetSelectedForm(ElementType.FRTUConfiguration, device.Elementkey);
                ((ComboBox)typeof(fclsFRTU).GetField("cmbModuleType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).SelectedItem = "DI Module";
                // With DI Module chosen in the private combo, the add-card handler, invoked with a
                // null sender, adds one DI card; the later double-click opens that card's first
                // point.
                typeof(fclsFRTU).GetMethod("btnAddCard_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                // Both stay at "none" and null unless the pop-up appears, so a pop-up that never
                // opened shows in the result instead of throwing.
                string title = "none";
                Row point = null;
                return Answered(f =>
                {
                    // Only the first pop-up is handled; a later pop-up, or a form of any other
                    // type, is only reported as being the pop-up or not, and is left untouched.
                    if (!(f is fclsFRTUPopUp) || title != "none")
                        return f is fclsFRTUPopUp;
                    title = f.Text;
                    // The pop-up's current row is read before the edit, so the debounce saved into
                    // that row can be read once the window has closed.
                    point = (Row)typeof(fclsFRTUPopUp).GetField("currentRow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvParameters", true)[0];
                    // First throws when no grid row carries the DBTIME parameter in its Tag; rows
                    // with another Tag type are skipped by the is test.
                    int row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Tag is Parameter && ((Parameter)r.Tag).Key == "DBTIME").Index;
                    // Typing is posted with Later so that it runs after this tick; the row moved
                    // to is 1 when DBTIME sits in row 0 and 0 otherwise, so leaving always lands
                    // on a different row and commits the edit.
                    Later(f, () => Type(grid, row == 0 ? 1 : 0, row, "100"));
                    // OK saves the typed value, then Close shuts the pop-up; the result reports
                    // whether the main window is enabled again afterwards.
                    Press((Button)f.Controls.Find("btnOK", true)[0]);
                    Press((Button)f.Controls.Find("btnClose", true)[0]);
                    return true;
                }, () =>
                {
                    // The double-click on cell (0,0), the card's first point, opens the pop-up,
                    // and the callback above answers it while this call waits.
                    typeof(fclsFRTU).GetMethod("dgvRow_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    // Read from the row object, not the grid: "100" here shows that the typed
                    // value reached the parameter.
                    string debounce = point == null ? "none" : ((Parameter)point.Parameters["DBTIME"]).CellValue;
                    // The device is deleted before the result is built, so the next job does not
                    // find it in the configuration.
                    cc.DeleteElement(device.Elementkey);
                    return new[] { title, debounce, fclsConfigurator.Instance().Enabled ? "window enabled" : "window disabled" };
                });
            });
        }

        /// <summary>
        /// Add Points on the profile of an IEC 104 master station: the add-row dialog it opens takes
        /// a point (two single indications at address 100) and is closed. The result: the
        /// dialog's type and the addresses of the station's rows.
        /// </summary>
        public string[] AddPointsFromTheMenu()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                // The device's protocol-configuration node, on which AddChannel is run.
                TreeNode protocols = Node(device.GetChild(ElementType.ProtocolConfiguration).Elementkey);
                string dialog = "none";
                return Answered(f =>
                {
                    // The first form whose type name starts with fcls is taken as the add-row
                    // dialog; later fcls forms are only reported, and other forms are not counted
                    // as answered.
                    if (!f.GetType().Name.StartsWith("fcls") || dialog != "none")
                        return f.GetType().Name.StartsWith("fcls");
                    dialog = f.GetType().Name;
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvParameters", true)[0];
                    // Edits and the save run after the tick returns: ASDU, ADDRESS and NPOINTS are
                    // written into the value column of the rows found by parameter key, then the
                    // dialog saves and is closed.
                    Later(f, () =>
                    {
                        foreach (string[] cell in new[] { new[] { "ASDU", "Single Indications" }, new[] { "ADDRESS", "100" }, new[] { "NPOINTS", "2" } })
                            grid.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == cell[0]).Cells[dgvParamFns.colParamValue].Value = cell[1];
                        // The save handler is looked up on the dialog's base type, where it is
                        // found, and invoked with a null sender.
                        f.GetType().BaseType.GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
                        f.Close();
                    });
                    return true;
                }, () =>
                {
                    // Each handler leaves the tree's selection on the node it added, and the next
                    // click builds on that selection: channel, then station, then profile.
                    ClickTagged("AddChannel", protocols, ProtocolList.getProtocol("IEC_104_Master"));
                    Click("conMnuStrAddStation_Click", Tree.SelectedNode);
                    // The station is captured while it is still selected, before adding the
                    // profile moves the selection away.
                    GenericObject station = cc.GetObject(Tree.SelectedNode.Name);
                    Click("conMnuStrAddProfile_Click", Tree.SelectedNode);
                    Click("conMnuStrAddPoints_Click", Node(station.GetChild(ElementType.Profile).Elementkey));
                    // The station's own row (address 65535) comes first.
                    string rows = string.Join(",", station.ChildList.OfType<Row>().Select(r => ((Parameter)r.Parameters["ADDRESS"]).XmlInnerText));
                    // Deleting the device removes the channel, station and rows made through the
                    // menus with it.
                    cc.DeleteElement(device.Elementkey);
                    return new[] { dialog, rows };
                });
            });
        }

        /// <summary>Modifies a SYNC211 into a SYNC221 from the Modify menu of its node.</summary>
        public string[] ModifyDevice()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                // f => false answers no dialog, so any message box is only reported through the
                // last entry of the result.
                return Answered(f => false, () =>
                {
                    // The tag names the model to change into; ClickTagged selects the device's
                    // node before the handler runs.
                    ClickTagged("ModifyConverter", Node(device.Elementkey), "SYNC221-M1");
                    // The type is read from the device that the selected tree node names after the
                    // change, not from the device object made before it.
                    string type = cc.GetConverterObj(KeyGenerator.GetDeviceID(Tree.SelectedNode.Name)).converterType.ToString();
                    // Every device is deleted, not only device.Elementkey; the list is copied
                    // first so that deletions cannot disturb the enumeration.
                    foreach (GenericObject d in new List<GenericObject>(cc.GetAllDevices()))
                        cc.DeleteElement(d.Elementkey);
                    return new[] { type };
                });
            });
        }

        /// <summary>
        /// Adds from the context menus of a 16-port device a Modbus master channel with its T- and
        /// R-channel, and a transparent peer channel with its input and output; returns the types
        /// of the nodes added under each channel.
        /// </summary>
        public string[] AddChannelsFromTheMenu()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.KPG16);
                TreeNode protocols = Node(device.GetChild(ElementType.ProtocolConfiguration).Elementkey);
                return Answered(f => false, () =>
                {
                    // After AddChannel the new channel's node is selected, so it is kept before
                    // the next channel moves the selection.
                    ClickTagged("AddChannel", protocols, ProtocolList.getProtocol("Modbus_RTU_Master"));
                    TreeNode modbus = Tree.SelectedNode;
                    Click("AddT_Channel", modbus);
                    Click("AddR_Channel", modbus);
                    ClickTagged("AddChannel", protocols, ProtocolList.getProtocol("Transparent_Peer"));
                    TreeNode peer = Tree.SelectedNode;
                    Click("conMnuStrAddInput_Click", peer);
                    Click("conMnuStrAddOutput_Click", peer);
                    // For each channel, the element types of its child nodes, taken from the node
                    // names by KeyGenerator and joined with commas, such as "TChannel,RChannel"
                    // for the Modbus channel.
                    string[] added = new[] { modbus, peer }.Select(c => string.Join(",", c.Nodes.Cast<TreeNode>().Select(n => KeyGenerator.GetElementType(n.Name)))).ToArray();
                    cc.DeleteElement(device.Elementkey);
                    return added;
                });
            });
        }

        /// <summary>File/Save As with a name typed in the save dialog.</summary>
        public string[] SaveAs()
        {
            return Run(() =>
            {
                AddDevice(ConverterList.SYNC211);
                string file = NewFile("saveas", ".ecc");
                // ChooseFile answers the save dialog with the file path, so the project is written
                // under that name.
                return Answered(f => ChooseFile(f, file), () =>
                {
                    Call("FileSaveAs_Click", null, EventArgs.Empty);
                    // Read before the cleanup: whether the file is on disk, whether it is the
                    // newest recent-files entry, and whether the project now counts as saved.
                    string[] result = { File.Exists(file).ToString(), (MRUManager.Instance().GetMRUList()[0] == file).ToString(), ApplicationData.IsConfigSaved.ToString() };
                    // newConfiguration clears the project, and the file is then taken off the
                    // recent list and the disk, so nothing of the job remains.
                    Call("newConfiguration");
                    MRUManager.Instance().RemoveFile(file);
                    File.Delete(file);
                    return result;
                });
            });
        }

        /// <summary>
        /// File/Exit with an unsaved device, its save prompt answered with Cancel. The result: the
        /// prompt's title, whether the window is still shown and whether the project counts as saved.
        /// </summary>
        public string[] ExitCancelled()
        {
            return Run(() =>
            {
                GenericObject device = AddDevice(ConverterList.SYNC211);
                // Marking the project unsaved is what makes Exit ask whether to save.
                ApplicationData.IsConfigSaved = false;
                string prompt = "none";
                return Answered(f =>
                {
                    // Only the first message box is handled; any other form, or a later box, is
                    // left alone.
                    if (!f.GetType().Name.Contains("MessageBox") || prompt != "none")
                        return false;
                    prompt = f.Text;
                    // Cancel stops the exit, so the window stays visible and the project remains
                    // unsaved.
                    return PressButton(f, "Cancel");
                }, () =>
                {
                    Call("File_Exit_Click", null, EventArgs.Empty);
                    string[] result = { prompt, fclsConfigurator.Instance().Visible.ToString(), ApplicationData.IsConfigSaved.ToString() };
                    ConfigurationController.Instance().DeleteElement(device.Elementkey);
                    return result;
                });
            });
        }

        /// <summary>Help/About: the dialog's title and version line.</summary>
        public string[] About()
        {
            return Run(() =>
            {
                // Stays {"none"} if the about box never appears, giving a result of "none"
                // followed by the messages.
                string[] shown = { "none" };
                return Answered(f =>
                {
                    if (f.GetType().Name != "fclsAboutBox")
                        return false;
                    // The box's title and the text of its second label, the version line.
                    shown = new[] { f.Text, f.Controls.OfType<Label>().ElementAt(1).Text };
                    return PressButton(f, "OK");
                }, () =>
                {
                    Call("AboutBox_Click", null, EventArgs.Empty);
                    return shown;
                });
            });
        }

        /// <summary>
        /// Preferences/RALBETO port settings on a device node: the port offered and the next baud
        /// rate are saved (no modem answers the port's test, which fails quietly).
        /// </summary>
        public string[] RalbetoPortSettings()
        {
            return Run(() =>
            {
                EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
                // The user's current settings are kept so they can be written back after the job,
                // since the dialog saves into them.
                string oldPort = settings.RALBETOPortAvailablePorts, oldBaud = settings.RALBETOPortBaudRate;
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string baud = null, port = null;
                return Answered(f =>
                {
                    if (f.GetType().Name != "fclsRALBETOPortSettings" || baud != null)
                        return f.GetType().Name == "fclsRALBETOPortSettings";
                    ComboBox baudBox = (ComboBox)f.Controls.Find("cmbBaud", true)[0];
                    // Moves to the next baud entry and wraps around: with 6 entries, index 5
                    // becomes 0, and no selection (-1) becomes 0.
                    baudBox.SelectedIndex = (baudBox.SelectedIndex + 1) % baudBox.Items.Count;
                    baud = baudBox.Text;
                    // The port is taken exactly as the dialog offers it, without changing it.
                    port = f.Controls.Find("cmbPorts", true)[0].Text;
                    Press((Button)f.Controls.Find("btnSave", true)[0]);
                    return true;
                }, () =>
                {
                    Click("showRALBETOPortSettings", Node(device.Elementkey));
                    // Each compares the stored setting after the dialog has closed with the value
                    // read from the dialog.
                    string[] result = { (settings.RALBETOPortAvailablePorts == port).ToString(), (settings.RALBETOPortBaudRate == baud).ToString() };
                    // Restored and saved again, so the user's stored settings are as they were
                    // before the job.
                    settings.RALBETOPortAvailablePorts = oldPort;
                    settings.RALBETOPortBaudRate = oldBaud;
                    settings.Save();
                    cc.DeleteElement(device.Elementkey);
                    return result;
                });
            });
        }

        /// <summary>
        /// Preferences/Language with an unsaved project that has a file: the project is saved
        /// before the start-up properties open (they are cancelled: applying ends the program).
        /// </summary>
        public string[] Language()
        {
            return Run(() =>
            {
                AddDevice(ConverterList.SYNC211);
                string file = NewFile("lang", ".ecc");
                // Gives the window a project file through its private field, so the unsaved
                // project has a file to be saved to.
                typeof(fclsConfigurator).GetField("configurationFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fclsConfigurator.Instance(), file);
                ApplicationData.IsConfigSaved = false;
                bool savedFirst = false;
                return Answered(f =>
                {
                    if (f.GetType().Name != "fclsStartupProperties")
                        return false;
                    // Checked while the start-up properties are open: the file exists at this
                    // point only if saving came before them.
                    savedFirst = File.Exists(file);
                    // Cancel, because applying the start-up properties ends the program.
                    Press((Button)f.Controls.Find("btnCancel", true)[0]);
                    return true;
                }, () =>
                {
                    Call("toolsetLanguage_Click", null, EventArgs.Empty);
                    Call("newConfiguration");
                    MRUManager.Instance().RemoveFile(file);
                    File.Delete(file);
                    return new[] { savedFirst.ToString() };
                });
            });
        }

        /// <summary>
        /// Preferences/GNU tool-chain path: a folder not on the PATH is chosen in the folder
        /// dialog. The messages shown are returned.
        /// </summary>
        public string[] ToolChainPath()
        {
            return Run(() =>
            {
                // A fresh path under temp that is never created, so it cannot be on the PATH.
                string folder = NewFile("gnu", "");
                return Answered(f =>
                {
                    // The folder browser is recognised by the type name DialogForm and its title;
                    // every other form is left alone.
                    if (f.GetType().Name != "DialogForm" || f.Text != "Browse For Folder")
                        return false;
                    // The dialog object is reached through the form's private owner field, so the
                    // chosen path can be set as a user would pick it.
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                    ((FolderBrowserDialog)owner.GetValue(f)).SelectedPath = folder;
                    return PressButton(f, "OK");
                }, () =>
                {
                    Call("toolGNUPath_Click", null, EventArgs.Empty);
                    // The step returns nothing, so the job's only entry is the joined messages,
                    // here the request to restart.
                    return new string[0];
                });
            });
        }

        /// <summary>
        /// Help/Product user guide with Mono's help viewer pointed at a script that writes down
        /// the file it is asked to show.
        /// </summary>
        public string[] Help()
        {
            return Run(() =>
            {
                string script = NewFile("help", "");
                string shown = script + ".out";
                // The script writes the arguments it is started with into shown, so whatever file
                // the program asks the viewer to show ends up there.
                File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > " + shown + "\n");
                // Made executable before it is named as the viewer; WaitForExit ensures chmod has
                // finished.
                Process.Start("chmod", "+x " + script).WaitForExit();
                string viewer = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
                // The variable is changed for this process only and is put back in finally.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", script);
                try
                {
                    return Answered(f => false, () =>
                    {
                        Call("Help_Click", null, EventArgs.Empty);
                        // Waits at most 100 times 100 ms, that is ten seconds, for the viewer
                        // script to create its output file.
                        for (int i = 0; i < 100 && !File.Exists(shown); i++)
                            Thread.Sleep(100);
                        // A further 200 ms lets echo finish, because the file can exist before its
                        // text has been written.
                        Thread.Sleep(200);
                        return new[] { File.Exists(shown) ? File.ReadAllText(shown).Trim() : "none" };
                    });
                }
                finally
                {
                    // Restored even when the job fails; a null old value removes the variable
                    // again.
                    Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
                    File.Delete(script);
                    File.Delete(shown);
                }
            });
        }
    }

    public partial class MainWindowMenuTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// The host from the class fixture, shared by every test of this class.
        /// </summary>
        private readonly MainWindowHost window;

        public MainWindowMenuTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void PointOfAnFrtuCardOpensItsPopUpWhichKeepsATypedValue()
        {
            // The title names the card's first channel, the debounce reads back 100, the window is
            // enabled, and the empty last entry means no message box was closed.
            Assert.Equal(new[] { "DI Module-IO Channel-1", "100", "window enabled", "" }, window.FrtuPopUp());
        }

        [Fact]
        public void PointAddedThroughTheAddPointsMenuOfAProfileIsSaved()
        {
            // 65535 is the station's own row and 100 the row the dialog added; the two points at
            // 100 make one row.
            Assert.Equal(new[] { "fclsAddRow", "65535,100", "" }, window.AddPointsFromTheMenu());
        }

        [Fact]
        public void DeviceIsModifiedIntoAnotherModel()
        {
            Assert.Equal(new[] { "SYNC221", "" }, window.ModifyDevice());
        }

        [Fact]
        public void ChannelsTChannelsRChannelsInputsAndOutputsAreAddedFromTheContextMenu()
        {
            Assert.Equal(new[] { "TChannel,RChannel", "Input,Output", "" }, window.AddChannelsFromTheMenu());
        }

        [Fact]
        public void SaveAsWritesTheProjectUnderTheChosenName()
        {
            // File written, first in the recent list, project counted as saved, and no message
            // box.
            Assert.Equal(new[] { "True", "True", "True", "" }, window.SaveAs());
        }

        [Fact]
        public void ExitAnsweredCancelAtTheSavePromptKeepsTheWindowOpen()
        {
            // The prompt's title is Save; the window stays visible and the project unsaved.
            Assert.Equal(new[] { "Save", "True", "False", "" }, window.ExitCancelled());
        }

        [Fact]
        public void AboutShowsTheProgramAndItsVersion()
        {
            string[] shown = window.About();
            // Title, version line and the joined messages, which must be empty.
            Assert.Equal(3, shown.Length);
            Assert.StartsWith("About ", shown[0]);
            Assert.Equal("Version 5.1.0.0", shown[1]);
            Assert.Equal("", shown[2]);
        }

        [Fact]
        public void RalbetoPortSettingsAreSaved()
        {
            Assert.Equal(new[] { "True", "True", "" }, window.RalbetoPortSettings());
        }

        [Fact]
        public void LanguageSavesTheProjectBeforeTheStartupPropertiesOpen()
        {
            Assert.Equal(new[] { "True", "" }, window.Language());
        }

        [Fact]
        public void ToolChainFolderNotOnThePathAsksForARestart()
        {
            // There is no trailing empty entry here: the step returned nothing, so the only entry
            // is the message text.
            Assert.Equal(new[] { "Please restart application." }, window.ToolChainPath());
        }

        [Fact]
        public void HelpOpensTheHelpFileBesideTheProgram()
        {
            // The script wrote the help file's path beside the program, followed by the empty
            // messages entry.
            Assert.Equal(new[] { Path.Combine(Application.StartupPath, "EasyConnect.chm"), "" }, window.Help());
        }
    }
}
