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
        /// Types text into the value cell of a parameter grid's row and moves on to another row, as
        /// the user does.
        /// </summary>
        private static void TypeInto(DataGridView grid, int row, string text)
        {
            grid.Focus();
            grid.CurrentCell = grid.Rows[row].Cells[1];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.CurrentCell = grid.Rows[row == 0 ? 1 : 0].Cells[1];
        }

        /// <summary>Runs a step of an answer after the answering tick returns, as Press does.</summary>
        private static void Later(Control control, Action step)
        {
            pendingPresses++;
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

        private static int RowOf(DataGridView grid, string key)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
                if (grid.Rows[i].Tag is Parameter && ((Parameter)grid.Rows[i].Tag).Key == key)
                    return i;
            return -1;
        }

        /// <summary>
        /// Adds a DI card to a new FRTU device, double-clicks its first point, types a debounce
        /// time of 100 ms in the pop-up, saves with OK and closes.
        /// </summary>
        public string[] FrtuPopUp()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2111M2);
                Form view = cc.GetSelectedForm(ElementType.FRTUConfiguration, device.Elementkey);
                ((ComboBox)typeof(fclsFRTU).GetField("cmbModuleType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).SelectedItem = "DI Module";
                typeof(fclsFRTU).GetMethod("btnAddCard_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                List<string> seen = new List<string>();
                string title = "none";
                Row point = null;
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (!(f is fclsFRTUPopUp) || title != "none")
                        return f is fclsFRTUPopUp;
                    title = f.Text;
                    point = (Row)typeof(fclsFRTUPopUp).GetField("currentRow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvParameters", true)[0];
                    Later(f, () => TypeInto(grid, RowOf(grid, "DBTIME"), "100"));
                    Press((Button)f.Controls.Find("btnOK", true)[0]);
                    Press((Button)f.Controls.Find("btnClose", true)[0]);
                    return true;
                });
                try
                {
                    typeof(fclsFRTU).GetMethod("dgvRow_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    string debounce = point == null ? "none" : ((Parameter)point.Parameters["DBTIME"]).CellValue;
                    cc.DeleteElement(device.Elementkey);
                    return new[] { title, debounce, string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
            });
        }

        /// <summary>Runs a menu handler on a node with a menu item tagged as the window tags it.</summary>
        private static void ClickTagged(string handler, TreeNode selected, string tag)
        {
            ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).SelectedNode = selected;
            Call(handler, new ToolStripMenuItem { Tag = tag }, EventArgs.Empty);
        }

        /// <summary>Modifies a SYNC211 into a SYNC221 from the Modify menu of its node.</summary>
        public string[] ModifyDevice()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f => false);
                try
                {
                    ClickTagged("ModifyConverter", Node(device.Elementkey), "SYNC221-M1");
                    TreeNode node = ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).SelectedNode;
                    string type = cc.GetConverterObj(KeyGenerator.GetDeviceID(node.Name)).converterType.ToString();
                    foreach (GenericObject d in new List<GenericObject>(cc.GetAllDevices()))
                        cc.DeleteElement(d.Elementkey);
                    return new[] { type, string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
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
                TreeView tree = (TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0];
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f => false);
                try
                {
                    ClickTagged("AddChannel", protocols, ProtocolList.getProtocol("Modbus_RTU_Master"));
                    TreeNode modbus = tree.SelectedNode;
                    Click("AddT_Channel", modbus);
                    Click("AddR_Channel", modbus);
                    ClickTagged("AddChannel", protocols, ProtocolList.getProtocol("Transparent_Peer"));
                    TreeNode peer = tree.SelectedNode;
                    Click("conMnuStrAddInput_Click", peer);
                    Click("conMnuStrAddOutput_Click", peer);
                    string[] result = { string.Join(",", modbus.Nodes.Cast<TreeNode>().Select(n => KeyGenerator.GetElementType(n.Name))),
                        string.Join(",", peer.Nodes.Cast<TreeNode>().Select(n => KeyGenerator.GetElementType(n.Name))), string.Join("|", seen) };
                    cc.DeleteElement(device.Elementkey);
                    return result;
                }
                finally
                {
                    guard.Stop();
                }
            });
        }

        /// <summary>File/Save As with a name typed in the save dialog.</summary>
        public string[] SaveAs()
        {
            return Run(() =>
            {
                AddDevice(ConverterList.SYNC211);
                string file = Path.Combine(Path.GetTempPath(), "mainwin-saveas-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc");
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f => ChooseFile(f, file));
                try
                {
                    Call("FileSaveAs_Click", null, EventArgs.Empty);
                    string[] result = { File.Exists(file).ToString(), (MRUManager.Instance().GetMRUList()[0] == file).ToString(), ApplicationData.IsConfigSaved.ToString(), string.Join("|", seen) };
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

        /// <summary>Help/About: the dialog's title and version line.</summary>
        public string[] About()
        {
            return Run(() =>
            {
                List<string> seen = new List<string>();
                string[] shown = { "none" };
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (f.GetType().Name != "fclsAboutBox")
                        return false;
                    shown = new[] { f.Text, f.Controls.OfType<Label>().ElementAt(1).Text };
                    return PressButton(f, "OK");
                });
                try
                {
                    Call("AboutBox_Click", null, EventArgs.Empty);
                    return shown.Concat(seen).ToArray();
                }
                finally
                {
                    guard.Stop();
                }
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
                string oldPort = settings.RALBETOPortAvailablePorts, oldBaud = settings.RALBETOPortBaudRate;
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                List<string> seen = new List<string>();
                string baud = null, port = null;
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (f.GetType().Name != "fclsRALBETOPortSettings" || baud != null)
                        return f.GetType().Name == "fclsRALBETOPortSettings";
                    ComboBox baudBox = (ComboBox)f.Controls.Find("cmbBaud", true)[0];
                    baudBox.SelectedIndex = (baudBox.SelectedIndex + 1) % baudBox.Items.Count;
                    baud = baudBox.Text;
                    port = f.Controls.Find("cmbPorts", true)[0].Text;
                    Press((Button)f.Controls.Find("btnSave", true)[0]);
                    return true;
                });
                try
                {
                    Click("showRALBETOPortSettings", Node(device.Elementkey));
                    string[] result = { (settings.RALBETOPortAvailablePorts == port).ToString(), (settings.RALBETOPortBaudRate == baud).ToString(), string.Join("|", seen) };
                    settings.RALBETOPortAvailablePorts = oldPort;
                    settings.RALBETOPortBaudRate = oldBaud;
                    settings.Save();
                    cc.DeleteElement(device.Elementkey);
                    return result;
                }
                finally
                {
                    guard.Stop();
                }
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
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                string file = Path.Combine(Path.GetTempPath(), "mainwin-lang-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc");
                typeof(fclsConfigurator).GetField("configurationFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fclsConfigurator.Instance(), file);
                ApplicationData.IsConfigSaved = false;
                List<string> seen = new List<string>();
                bool savedFirst = false;
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (f.GetType().Name != "fclsStartupProperties")
                        return false;
                    savedFirst = File.Exists(file);
                    Press((Button)f.Controls.Find("btnCancel", true)[0]);
                    return true;
                });
                try
                {
                    Call("toolsetLanguage_Click", null, EventArgs.Empty);
                    Call("newConfiguration");
                    MRUManager.Instance().RemoveFile(file);
                    File.Delete(file);
                    return new[] { savedFirst.ToString(), string.Join("|", seen) };
                }
                finally
                {
                    guard.Stop();
                }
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
                string folder = Path.Combine(Path.GetTempPath(), "mainwin3-gnu-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f =>
                {
                    if (f.GetType().Name != "DialogForm" || f.Text != "Browse For Folder")
                        return false;
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                    ((FolderBrowserDialog)owner.GetValue(f)).SelectedPath = folder;
                    return PressButton(f, "OK");
                });
                try
                {
                    Call("toolGNUPath_Click", null, EventArgs.Empty);
                    return seen.ToArray();
                }
                finally
                {
                    guard.Stop();
                }
            });
        }

        /// <summary>
        /// Help/Product user guide with Mono's help viewer pointed at a script that writes down
        /// the file it is asked to show.
        /// </summary>
        public string Help()
        {
            return Run(() =>
            {
                string script = Path.Combine(Path.GetTempPath(), "mainwin3-help-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                string shown = script + ".out";
                File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > " + shown + "\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
                string viewer = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", script);
                List<string> seen = new List<string>();
                System.Windows.Forms.Timer guard = Answer(seen, f => false);
                try
                {
                    Call("Help_Click", null, EventArgs.Empty);
                    for (int i = 0; i < 100 && !File.Exists(shown); i++)
                        Thread.Sleep(100);
                    Thread.Sleep(200);
                    return (File.Exists(shown) ? File.ReadAllText(shown).Trim() : "none") + string.Join("|", seen);
                }
                finally
                {
                    guard.Stop();
                    Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
                    File.Delete(script);
                    File.Delete(shown);
                }
            });
        }
    }

    public class MainWindowMenuTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public MainWindowMenuTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void PointOfAnFrtuCardOpensItsPopUpWhichKeepsATypedValue()
        {
            Assert.Equal(new[] { "DI Module-IO Channel-1", "100", "" }, window.FrtuPopUp());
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
            Assert.Equal(new[] { "True", "True", "True", "" }, window.SaveAs());
        }

        [Fact]
        public void AboutShowsTheProgramAndItsVersion()
        {
            string[] shown = window.About();
            Assert.Equal(2, shown.Length);
            Assert.StartsWith("About ", shown[0]);
            Assert.Equal("Version " + typeof(ConfigurationController).Assembly.GetName().Version, shown[1]);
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
            Assert.Equal(new[] { "Please restart application." }, window.ToolChainPath());
        }

        [Fact]
        public void HelpOpensTheHelpFileBesideTheProgram()
        {
            Assert.Equal(Path.Combine(Application.StartupPath, "EasyConnect.chm"), window.Help());
        }
    }
}
