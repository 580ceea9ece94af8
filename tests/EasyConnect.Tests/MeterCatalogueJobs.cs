using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Communication.MeterAPI;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.GlobalData;
using EasyConnect.GlobalData.MeterAPI;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The meter catalogue that ships beside the program (meterObjects.csv) fills Meter.dll when
    /// the program first needs it, and the Data Profile page's Delete, run on the main window's
    /// thread (MainWindowHost.RunJob).
    /// </summary>
    public static class MeterCatalogueJobs
    {
        /// <summary>
        /// Runs job as from the program's start: no Meter.dll beside the program, so that the
        /// program makes it from its shipped catalogue, and the program's data files where it
        /// looks for them (the test host's folder, not the test's output folder). What the job
        /// left there is taken away afterwards.
        /// </summary>
        internal static T FromTheProgramStart<T>(Func<T> job)
        {
            string baseDB = Path.Combine(Application.StartupPath, "Meter.dll");
            List<string> copied = new List<string>();
            foreach (string name in new[] { "meterMacro.csv", "meterObjects.csv" })
            {
                string target = Path.Combine(Application.StartupPath, name);
                if (File.Exists(target))
                    continue;
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), target);
                copied.Add(target);
            }
            File.Delete(baseDB);
            try
            {
                return job();
            }
            finally
            {
                File.Delete(baseDB);
                copied.ForEach(File.Delete);
            }
        }

        /// <summary>A new SYNC941 with a DLMS API channel and its data profile's page.</summary>
        internal static Form ProfilePage()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            ApplicationData.IsConfigSaved = true;
            ProtocolsRoundTripTests.NewConfiguration();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC941));
            string channelKey = cc.AddConverterChilds(device.GetChild(ElementType.APPSettings).Elementkey, ElementType.Channel, ProtocolList.getProtocol("DLMS_API")).key;
            return cc.GetSelectedForm(ElementType.DataProfile, cc.AddConverterChilds(channelKey, ElementType.DataProfile).key);
        }

        private static void Click(Control button)
        {
            // The page is not shown here, so its button is clicked as Windows Forms does it.
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Clicks Add Objects; in the dialog, returns its categories with their objects and
        /// adds the objects named.
        /// </summary>
        internal static string AddObjects(Form page, params string[] names)
        {
            string listed = null;
            Timer answer = new Timer { Interval = 50 };
            answer.Tick += delegate
            {
                fclsAddMeterAPIObjects dialog = Application.OpenForms.OfType<fclsAddMeterAPIObjects>().FirstOrDefault();
                if (dialog == null)
                    return;
                answer.Stop();
                TreeView objects = (TreeView)dialog.Controls.Find("mainTreeView", true)[0];
                listed = string.Join("; ", objects.Nodes.Cast<TreeNode>().Select(c => c.Text + ": " + string.Join(",", c.Nodes.Cast<TreeNode>().Select(n => n.Text))));
                foreach (TreeNode node in objects.Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>()))
                    node.Checked = names.Contains(node.Text);
                ((Button)dialog.Controls.Find("btnAdd", true)[0]).PerformClick();
            };
            answer.Start();
            Click(page.Controls.Find("btnAddObjects", true)[0]);
            answer.Stop();
            return listed;
        }

        internal static string Shown(Form page)
        {
            TabControl tabs = (TabControl)page.Controls.Find("tabNodes", true)[0];
            return string.Join(" | ", tabs.TabPages.Cast<TabPage>().Select(t => t.Text + ": " +
                string.Join(",", ((DataGridView)t.Controls[0]).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value))));
        }

        /// <summary>Selects the named object of the shown tab and clicks Delete; returns the message shown, if any.</summary>
        private static string Delete(Form page, string name)
        {
            TabControl tabs = (TabControl)page.Controls.Find("tabNodes", true)[0];
            DataGridView objects = (DataGridView)tabs.SelectedTab.Controls[0];
            objects.CurrentCell = objects.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[0];
            string shown;
            DevicesTests.AnswerMessageBox(() => { Click(page.Controls.Find("btnDeleteObject", true)[0]); return true; }, out shown);
            return shown ?? "";
        }

        /// <summary>
        /// Two objects added on the page, one of them deleted, and the default Clock's delete
        /// refused; the page after each step, then the 'Instant' node after save and reopen.
        /// </summary>
        public static string[] ObjectDeleted()
        {
            return FromTheProgramStart(() =>
            {
                Form page = ProfilePage();
                AddObjects(page, "Current", "Active Energy Import");
                List<string> result = new List<string> { Shown(page), Delete(page, "Current"), Shown(page), Delete(page, "Clock"), Shown(page) };
                string file = Path.Combine(Path.GetTempPath(), "catalogue-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc");
                ConfigurationController cc = ConfigurationController.Instance();
                cc.SaveConfiguration(file);
                typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
                File.Delete(file);
                DataProfile profile = (DataProfile)cc.GetAllDevices()[0].GetChild(ElementType.APPSettings).ChildList[0].GetChild(ElementType.DataProfile);
                result.Add(string.Join(",", profile.nodeList["Instant"].Select(o => o.displayName)));
                ApplicationData.IsConfigSaved = true;
                ProtocolsRoundTripTests.NewConfiguration();
                return result.ToArray();
            });
        }

        /// <summary>
        /// The Voltage Limiter added with the Voltage it depends on (the dialog's question
        /// answered Yes); Voltage's delete refused while the limiter is there, then both deleted.
        /// </summary>
        public static string[] DependencyKept()
        {
            return FromTheProgramStart(() =>
            {
                Form page = ProfilePage();
                string asked;
                DevicesTests.AnswerMessageBox(() => AddObjects(page, "Voltage Limiter") != null, out asked, "Yes");
                string[] result = { asked, Shown(page), Delete(page, "Voltage"), Delete(page, "Voltage Limiter"), Delete(page, "Voltage"), Shown(page) };
                ProtocolsRoundTripTests.NewConfiguration();
                return result;
            });
        }

        /// <summary>
        /// Two associations of a DLMS API channel saved in a meter configuration that also holds
        /// the Clock where opening reads the objects; the first association's client ID changed
        /// after the save, then the configuration opened: each association's number and client
        /// ID, and the objects each one holds.
        /// </summary>
        public static string[] AssociationsOfAnOpenedConfiguration()
        {
            return FromTheProgramStart(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC941));
                GenericObject channel = cc.GetObject(cc.AddConverterChilds(device.GetChild(ElementType.APPSettings).Elementkey, ElementType.Channel, ProtocolList.getProtocol("DLMS_API")).key);
                MC_UI_Controller ui = new MC_UI_Controller();
                ui.updateAssociationList(new List<MC_Association>
                {
                    new MC_Association(channel, 1, new Dictionary<string, string> { { "CLIENTID", "32" } }, 2),
                    new MC_Association(channel, 2, new Dictionary<string, string> { { "CLIENTID", "48" } }, 2),
                });
                string file = Path.Combine(Path.GetTempPath(), "meterconf-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".db");
                ui.saveConfDB(file);
                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file + ";Version=3;"))
                {
                    connection.Open();
                    new SQLiteCommand("INSERT INTO " + MC_Constants.baseTableName + " VALUES (0, 'Clock', 'CLOCK', 'Data', '0.0.1.0.0.255', '', '', '', '0', '0', '8', '0', '1', '0', '', 'Data')", connection).ExecuteNonQuery();
                }
                List<Parameter> changed;
                ui.associationList[0].ModifyParameter((Parameter)ui.associationList[0].Parameters["CLIENTID"], "40", out changed, UpdateType.MODIFY);
                List<string> result = new List<string> { ui.openConfDB(file).ToString() };
                File.Delete(file);
                result.AddRange(ui.associationList.Select(a => a.AssociatnNo + "=" + ((Parameter)a.Parameters["CLIENTID"]).XmlInnerText + ": " + string.Join(",", a.ChildList.Select(o => o.displayName))));
                cc.DeleteElement(device.Elementkey);
                return result.ToArray();
            });
        }
    }
}
