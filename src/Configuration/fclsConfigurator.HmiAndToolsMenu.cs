/*
 * Handles the configurator's context-menu and tool-menu commands, each acting on the element
 * behind the selected tree node. HMI commands start an external page builder or a preference tool.
 * Each started process ID is recorded with its device and page in a ProcessDB SQLite table. Those
 * rows are later used to find a builder that is still running for a page and bring its window
 * forward instead of starting another. Commands that create HMI pages or change startup properties
 * first ask for unsaved configuration to be saved. Most device commands pass the node key with a
 * button ID to configCtlr, the rest open modal dialogs, and each handler catches its own
 * exceptions.
 */
#region Imports


using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using FlexFieldControlLib;
using IPAddressControlLib;

using log4net;

using MySql.Data.MySqlClient;

using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.DBManagement;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.UserInterface;
using EasyConnect.UserInterface.GeneralForms;
using EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration;
using EasyConnect.UserInterface.Communication.DCCP;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration;
using EasyConnect.UserInterface.APIConfiguration;

using EasyConnect.EasyConnectObjects.Protocols.C37118Master;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using ICSharpCode.SharpZipLib.Zip;

using EasyConnect.UserInterface.LicenseModule;


#endregion

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Summary description for fclsConfigurator.
    /// </summary>
    public partial class fclsConfigurator : KryptonForm
    {
        #region Context menu event handler

        /// <summary>
        /// Adds an HMI page under the selected device and opens it in the builder. The device must
        /// have an HMI preference file, unsaved work must be saved first, and the create-page
        /// dialog supplies the page name and two further details. Both branches below perform the
        /// same launch and differ only in whether a save comes before it.
        /// </summary>
        private void conMnuStrAddDiagram_Click(object sender, EventArgs e)
        {
            try
            {
                // The device ID is taken from the selected node's key; with no node selected this
                // throws and ends in the catch at the bottom.
                string devId = KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);

                DeviceController devCtlr = configCtlr.GetDeviceController(devId);

                // Without the preference file no page is created and only the warning in the final
                // else is shown.
                bool isPreferenceFileExists = devCtlr.isHMISettPreferenceFileExists();

                if (isPreferenceFileExists)
                {
                    // A save is demanded only when the save button is enabled, the configuration
                    // is marked unsaved, and the project is not both unnamed and empty. Example:
                    // configurationFile empty and zero devices gives !(true && true) = false, so
                    // the save is skipped and the else branch runs; configurationFile empty with
                    // two devices asks the user first.
                    if (toolFileSave.Enabled == true && GlobalData.ApplicationData.IsConfigSaved == false && !(string.IsNullOrEmpty(configurationFile) && (configCtlr.GetAllDevices().Count == 0)))
                    {
                        // An unnamed configuration needs a file chosen during the save, so the
                        // user is asked first; Cancel abandons the whole add.
                        if (string.IsNullOrEmpty(configurationFile) == true)
                        {
                            //Discard the save hint popup
                            if (MessageBox.Show(Resource.configurationfilehastobesaved, Resource.adddiagram, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
                                return;
                        }

                        //Save the configuration file
                        if (SaveConfiguration(false))
                        {
                            // Reached only when the save succeeded; a failed save leaves the tree
                            // and the builder untouched.
                            fclsCreatePage createpage = new fclsCreatePage(devId);

                            // Cancel in the page dialog skips everything below; the progress bar
                            // is still closed after the if.
                            if (createpage.ShowDialog() == DialogResult.OK)
                            {

                                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                                fclsPrgBar.UpdateProgress(Resource.loadingsynchmibuilderapplication, 30);
                                // details[0] is the page name used for the tree child and for the
                                // process record; details[1] and details[2] are only passed on to
                                // the builder.
                                object[] details = createpage.getPageDetails();

                                //Add a Child Page for the respective device



                                GlobalData.TreeItem ChildPage = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, ElementType.HMIPage, details[0].ToString());
                                // The page is added to the model first, and the returned item is
                                // then inserted as a tree node under the selected node.
                                TreeNode childnode = InsertTreeItem(MainTree.SelectedNode.Name, ChildPage);


                                Process p = new Process();
                                p.StartInfo.UseShellExecute = false;
                                p.StartInfo.FileName = Application.StartupPath + "\\WebHMI\\synchmibuilder\\eclipse\\synchmi.exe";                              
                                p.StartInfo.Verb = "runas";

                                fclsPrgBar.UpdateProgress(Resource.creatingnewdiagram, 70);

                                // Each argument is quoted, so a project path or page detail
                                // containing a space reaches the builder as a single argument.
                                p.StartInfo.Arguments = "\"" + configCtlr.getProjectFolderPath() + "\" \"" + devId + "\" \"" + details[0].ToString() + "\" \"" + details[1].ToString() + "\" \"" + details[2].ToString() + "\"";
                                // The five arguments are, in order, the project folder, the device
                                // ID and the three page details.
                                p.Start();

                                //Insert process start details in sqlite
                                SQLiteConnection conn = configCtlr.initializeHMIProcessDB();
                                // The process ID exists only after Start, so the row linking
                                // device, process and page is written afterwards; isHMIAppRunning
                                // reads these rows to find a builder already open on a page.
                                configCtlr.insertHMIDBRow("ProcessDB", conn, devId, p.Id.ToString(), details[0].ToString());

                                string tree_Key = MainTree.SelectedNode.Name;
                                // The selected device's configuration is exported in the RefXml
                                // form every time a page is created.
                                configCtlr.ExportDeviceConfigFile(tree_Key, "RefXml");

                                // Waits until the builder shows a main window or 30 seconds pass,
                                // then closes the progress bar.
                                isAppRunning(p);                              
                            }
                        }
                    }
                    else
                    {
                        // Nothing needs saving here, so the page dialog opens at once; the steps
                        // match the save branch.
                        fclsCreatePage createpage = new fclsCreatePage(devId);

                        if (createpage.ShowDialog() == DialogResult.OK)
                        {
                            fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                            fclsPrgBar.UpdateProgress(Resource.loadingsynchmibuilderapplication, 30);
                            object[] details = createpage.getPageDetails();

                            //Add a Child Page for the respective device
                            GlobalData.TreeItem ChildPage = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, ElementType.HMIPage, details[0].ToString());
                            TreeNode childnode = InsertTreeItem(MainTree.SelectedNode.Name, ChildPage);


                            Process p = new Process();
                            p.StartInfo.UseShellExecute = false;
                            p.StartInfo.FileName = Application.StartupPath + "\\WebHMI\\synchmibuilder\\eclipse\\synchmi.exe";                            
                            p.StartInfo.Verb = "runas";

                            fclsPrgBar.UpdateProgress(Resource.creatingnewdiagram, 70);

                            // Same five quoted arguments as in the save branch.
                            p.StartInfo.Arguments = "\"" + configCtlr.getProjectFolderPath() + "\" \"" + devId + "\" \"" + details[0].ToString() + "\" \"" + details[1].ToString() + "\" \"" + details[2].ToString() + "\"";
                            p.Start();

                            //Insert process start details in sqlite
                            SQLiteConnection conn = configCtlr.initializeHMIProcessDB();
                            // Recorded after Start for the same reason as in the save branch.
                            configCtlr.insertHMIDBRow("ProcessDB", conn, devId, p.Id.ToString(), details[0].ToString());

                            string tree_Key = MainTree.SelectedNode.Name;
                            configCtlr.ExportDeviceConfigFile(tree_Key, "RefXml");

                            isAppRunning(p);                            
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Resource.configurewebhmisettingpreference,Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Runs on every normal exit, including the warning and a cancelled dialog, since
                // earlier steps may have shown the progress bar.
                fclsPrgBar.CloseProgressBarForm();
            }
            catch (Exception ex)
            {
                // Any failure, such as the builder not starting, closes the progress bar before
                // the exception message is shown.
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.adddiagram, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reports whether any process recorded in ProcessDB is still alive, across all devices and
        /// pages. Rows are checked in table order and the first live process returns true. Rows
        /// whose lookup fails with a "not running" message are deleted as it goes, so the table is
        /// pruned while it is read. An empty table returns false.
        /// </summary>
        private bool isHMIAppRunning()
        {

            SQLiteConnection conn = configCtlr.initializeHMIProcessDB(); 
            String sql = "select ProcessID from ProcessDB";

            DataTable datatable = GenericFunctions.getDBValues(conn, sql);
            List<string> sList = new List<string>();
            if (datatable.Rows.Count > 0)
            {
                foreach (DataRow dRw in datatable.Rows)
                {
                    sList.Add(dRw.ItemArray[0].ToString());
                    try
                    {
                        // GetProcessById throws when no process has that ID; the catch treats that
                        // case as a stale row.
                        Process appProcess = Process.GetProcessById(Convert.ToInt32(dRw.ItemArray[0].ToString()));
                        if (!appProcess.HasExited)
                        {
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.Contains("not running"))
                        {
                            List<string> stringCommands = new List<string>();
                            // The stale row is deleted by ID inside its own transaction. This does
                            // not disturb the loop, because the rows were already copied into the
                            // DataTable.
                            sql = "delete from ProcessDB where ProcessID=" + dRw.ItemArray[0].ToString();
                            stringCommands.Add("begin transaction");
                            stringCommands.Add(sql);
                            stringCommands.Add("end transaction");
                            List<SQLiteCommand> sqlList = new List<SQLiteCommand>();

                            GenericFunctions.insertValuesAtOnce(conn, stringCommands, sqlList);
                        }

                    }
                }
            }

            return false;

        }

        /// <summary>
        /// Returns, as a string, the ID of the builder process recorded for the selected device and
        /// the given page, or an empty string when none is alive. The device comes from the
        /// currently selected tree node, not from a parameter. The database is opened directly at
        /// HMIDesign\HMIProcess.db under the project folder. The first matching row decides: a live
        /// process returns its ID, and an exited one returns empty without checking later rows.
        /// </summary>
        private String isHMIAppRunning(string name)
        {

            string devId = KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);
            string fName = configCtlr.getProjectFolderPath() + "\\" + ElementType.HMIDesign.ToString() + "\\HMIProcess.db";

            String connectionStr = "Data Source=" + fName + ";Version=3;";

            SQLiteConnection conn = GenericFunctions.createConnection(connectionStr);

            // Device and page are bound as parameters, so page names containing quotes or spaces
            // match exactly as stored.
            string sql = "select ProcessID from ProcessDB where DeviceID=@devId and PageID=@pageId";

            DataTable datatable = new DataTable();
            using (SQLiteCommand selectCmd = new SQLiteCommand(sql, conn))
            {
                selectCmd.Parameters.AddWithValue("@devId", devId);
                selectCmd.Parameters.AddWithValue("@pageId", name);
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCmd))
                {
                    adapter.Fill(datatable);
                }
            }
            List<string> sList = new List<string>();
            if (datatable.Rows.Count > 0)
            {
                foreach (DataRow dRw in datatable.Rows)
                {
                    sList.Add(dRw.ItemArray[0].ToString());
                    try
                    {
                        Process appProcess = Process.GetProcessById(Convert.ToInt32(dRw.ItemArray[0].ToString()));
                        if (!appProcess.HasExited)
                        {
                            return dRw.ItemArray[0].ToString();
                        }
                        else
                            return "";
                    }
                    catch (Exception ex)
                    {
                        // A lookup failure with a "not running" message deletes that row, and the
                        // loop moves on to the next matching row.
                        if (ex.Message.Contains("not running"))
                        {
                            List<string> stringCommands = new List<string>();
                            sql = "delete from ProcessDB where ProcessID=" + dRw.ItemArray[0].ToString();
                            stringCommands.Add("begin transaction");
                            stringCommands.Add(sql);
                            stringCommands.Add("end transaction");
                            List<SQLiteCommand> sqlList = new List<SQLiteCommand>();

                            GenericFunctions.insertValuesAtOnce(conn, stringCommands, sqlList);
                        }

                    }
                }
            }

            // Also reached when no row matches or every matching row was stale.
            return "";

        }

        /// <summary>
        /// Opens the page behind the given node in the builder, reusing a running instance when
        /// isHMIAppRunning finds one for this device and page.
        /// </summary>
        private void openHMIConfiguration(TreeNode selectedNode)
        {
            try
            {
                String ret = isHMIAppRunning(selectedNode.Text);

                if (!string.IsNullOrEmpty(ret))
                {
                    // An existing builder window is restored if minimized and brought to the
                    // front; no new process or record is created. If that process has ended since
                    // the check, the lookup throws and the catch shows the error.
                    Process appProcess = Process.GetProcessById(Convert.ToInt32(ret));
                    IntPtr appHandle = appProcess.MainWindowHandle;
                    if (IsIconic(appHandle))
                    {
                        ShowWindowAsync(appHandle, Win32.SW_RESTORE);
                    }
                    SetForegroundWindow(appHandle);
                }
                else
                {
                    fclsPrgBar.UpdateProgress(Resource.loadingdiagram, 10);
                    string pageName = selectedNode.Text;
                    string devId = KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);

                    Process p = new Process();
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.FileName = Application.StartupPath + "\\WebHMI\\synchmibuilder\\eclipse\\synchmi.exe";                    
                    p.StartInfo.Verb = "runas";
                    // Opening an existing page passes three arguments, not the five used when
                    // creating one; the page details are not sent again.
                    p.StartInfo.Arguments = "\"" + configCtlr.getProjectFolderPath() + "\" \"" + devId + "\" \"" + pageName + "\"";
                    fclsPrgBar.UpdateProgress(Resource.loadingdiagram, 50);
                    p.Start();

                    //Insert process start details in sqlite
                    SQLiteConnection conn = configCtlr.initializeHMIProcessDB();
                    // Recorded after Start, so a later open of the same page finds this process
                    // instead of launching a second builder.
                    configCtlr.insertHMIDBRow("ProcessDB", conn, devId, p.Id.ToString(), pageName);

                    fclsPrgBar.UpdateProgress(Resource.loadingdiagram, 75);

                    isAppRunning(p);                   
                }


            }
            catch (Exception ex)
            {
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.editdiagram, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Starts the preference tool for the selected device, passing the device's Settings\HMI
        /// path under the project folder as its argument. The device's HMI folder is created first
        /// if it is missing. The process ID is recorded with an empty page ID, so it counts for
        /// isHMIAppRunning() but does not match a lookup for a named page.
        /// </summary>
        private void conMnuStrSetPrefernce_Click(object sender, EventArgs e)
        {
            try
            {
                string devId = KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);

                if (!Directory.Exists(ProjectFileController.Instance().GetHMIFolder(devId)))
                {
                    Directory.CreateDirectory(ProjectFileController.Instance().GetHMIFolder(devId));
                }
                Process p = new Process();
                p.StartInfo.FileName = Application.StartupPath + "\\WebHMI\\SettingPreference\\SettingPreference.jar";
                p.StartInfo.WorkingDirectory = Application.StartupPath + "\\WebHMI\\SettingPreference";
                p.StartInfo.Arguments = configCtlr.getProjectFolderPath() + "\\Devices\\" + devId + "\\Settings\\HMI";
                p.Start();

                //Insert process start details in sqlite
                SQLiteConnection conn = configCtlr.initializeHMIProcessDB();
                configCtlr.insertHMIDBRow("ProcessDB", conn, devId, p.Id.ToString(), string.Empty);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.setpreference, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #endregion

        /// <summary>
        /// Waits for a started builder to show its main window, giving up after 30 seconds, then
        /// closes the progress bar. The loop polls continuously, refreshing the process on each
        /// pass and feeding the pass count to the progress bar as its value. It returns nothing, so
        /// a timeout and a shown window end the same way. Any exception stops the timer and closes
        /// the progress bar without a message.
        /// </summary>
        private void isAppRunning(Process webHMIProcess)
        {
            Stopwatch timer = null;

            try
            {
                bool stillSearching = true;
                int i = 0;

                timer = new Stopwatch();

                timer.Reset();
                timer.Start();

                while (webHMIProcess.MainWindowHandle == IntPtr.Zero)
                {
                    // Discard cached information about the process 
                    // because MainWindowHandle might be cached.
                    webHMIProcess.Refresh();
                    fclsPrgBar.UpdateProgress(Resource.loadingsynchmibuilderapplication, i++);
                    // The 30000 ms limit ends the wait even if no window ever appears.
                    if (timer.ElapsedMilliseconds >= 30000)
                    {
                        break;
                    }
                }
                timer.Stop();
                fclsPrgBar.CloseProgressBarForm();
            }
            catch (Exception subEx)
            {
                timer.Stop();
                fclsPrgBar.CloseProgressBarForm();
            }
        }

        #region Menu Strip

        /// <summary>
        /// Opens the startup properties dialog after applying the same save-first rule as adding a
        /// diagram. Cancel on the unnamed-file prompt aborts, but a failed save does not, and the
        /// dialog still opens.
        /// </summary>
        private void toolsetLanguage_Click(object sender, EventArgs e)
        {
            try
            {
                if (toolFileSave.Enabled == true && GlobalData.ApplicationData.IsConfigSaved == false && !(string.IsNullOrEmpty(configurationFile) && (configCtlr.GetAllDevices().Count == 0)))
                {
                    if (string.IsNullOrEmpty(configurationFile) == true)
                    {
                        //Discard the save hint popup
                        if (MessageBox.Show(Resource.configurationfilehastobesavedbefore + "  current operation.", "Save Configuration", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
                            return;
                    }

                    if (SaveConfiguration(false))
                    {
                        //file saved successfully
                    }
                }

                fclsStartupProperties Admin = new fclsStartupProperties();
                if (Admin.ShowDialog() == DialogResult.OK)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requests the gateway log for the selected node through configCtlr. Test server nodes are
        /// refused with a warning before any request is made.
        /// </summary>
        private void toolGatewayLog_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;

                if (KeyGenerator.GetElementType(tree_Key) == ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                configCtlr.Communicate(tree_Key, ButtonID.VELDARIO_GATEWAY_LOG);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Imports VPN certificates for the selected node's key; an exception ends the handler
        /// without a message.
        /// </summary>
        private void conMnuStrImportVPNCerts_Click(object sender, EventArgs e)
        {
            try
            {
                String key = MainTree.SelectedNode.Name;

                configCtlr.ImportVPNCertificates(key);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Exports the selected node's IID file through configCtlr and shows any failure as a
        /// warning.
        /// </summary>
        private void conMnuStrExportIIDFile_Click(object sender, EventArgs e)
        {
            try
            {

                configCtlr.ExportFile(MainTree.SelectedNode.Name, FileType.IIDFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same as the IID export, but for the CID file type.
        /// </summary>
        private void conMnuStrExportCIDFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ExportFile(MainTree.SelectedNode.Name, FileType.CIDFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the event template editor for the PMUs of the selected device. The list covers all
        /// stations under the device, and an empty list stops with a warning before any form is
        /// built.
        /// </summary>
        private void conMnuStrEventTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = MainTree.SelectedNode;
                String devId = KeyGenerator.GetDeviceID(node.Name);//Selected Device key ID
                List<C37118MasterPMU> pmuList = configCtlr.GetDeviceController(devId).getAllPMUsUnderDevice(devId);
                if (pmuList.Count == 0)
                {
                    MessageBox.Show("No PMU configuration is available in any of the stations under the selected device ", "Empty PMU List", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The converter object and the device XML controller are passed to the
                    // template form together with the PMU list.
                    Converter parentConvObj = configCtlr.GetConverterObj(devId);
                    DeviceController devCtrl = configCtlr.GetDeviceController(devId);
                    if (devCtrl != null)
                    {
                        fclsEventTemplate fcls = new fclsEventTemplate(pmuList, parentConvObj, devCtrl.getDeviceXMLCtrlr());
                        fcls.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the API configuration dialog; its result is not acted on, and any exception ends
        /// the handler without a message.
        /// </summary>
        private void toolAPIConf_Click(object sender, EventArgs e)
        {
            try
            {
                fclsAPIConfig frm = new fclsAPIConfig();
                if (frm.ShowDialog() == DialogResult.OK)
                {

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opens the log controller dialog; any exception ends the handler without a message.
        /// </summary>
        private void conMnuStr1800LogSettings_Click(object sender, EventArgs e)
        {
            try
            {
                fclsSYNC1800LogController fcls = new fclsSYNC1800LogController();
                fcls.ShowDialog();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opens the cloud settings dialog, and only OK triggers the refresh below.
        /// </summary>
        private void toolCloudSettings_Click(object sender, EventArgs e)
        {
            try
            {
                fclsCloudSettings frm = new fclsCloudSettings();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The events pages show the cloud address and port read-only from the
                    // settings; they are built again from the refreshed values, the shown one
                    // at once.
                    foreach (GenericObject device in configCtlr.GetAllDevices())
                    {
                        // Devices without an events-and-alarms settings child are skipped.
                        EventsAndAlarmsSettings eventsSettings = device.GetChild(ElementType.EventsAndAlarmSettings) as EventsAndAlarmsSettings;
                        if (eventsSettings != null)
                            eventsSettings.updateCloudInfo();
                    }
                    fclsEventsAndAlarms.listEventsAndAlarmsConf.Clear();
                    RefreshSelectedTreeNode();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Requests the DNS configuration for the selected node and shows any failure under the DNS
        /// server title.
        /// </summary>
        private void toolDNSConfig_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;
                configCtlr.Communicate(tree_Key, ButtonID.VELDARIO_DNS_CONFIG);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.dnsserverconfiguration, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a data profile child under the selected node. The new node is selected only when
        /// InsertTreeItem returns one.
        /// </summary>
        private void conMnuStrAddDataProfile_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;
                GlobalData.TreeItem dataProfileObj = configCtlr.AddConverterChilds(tree_Key, ElementType.DataProfile);
                TreeNode childnode = InsertTreeItem(tree_Key, dataProfileObj);
                if (childnode != null)
                {
                    MainTree.SelectedNode = childnode;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.dnsserverconfiguration, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void conMnuStrGenerateFile_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.dnsserverconfiguration, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requests the routing configuration for the selected node through configCtlr.
        /// </summary>
        private void routingConfig_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;
                configCtlr.Communicate(tree_Key, ButtonID.VELDARIO_ROUTING_GET_CONFIG);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a chosen folder to the machine-wide PATH. The folder is appended only if the
        /// current PATH text does not already contain it as a substring: with PATH holding
        /// C:\tools\bin, choosing C:\tools appends nothing. A missing machine PATH counts as empty,
        /// so the new value then starts with a semicolon. Writing the machine target changes the
        /// stored value but not this process's environment, hence the restart prompt. A write
        /// without the needed rights throws and is shown by the catch.
        /// </summary>
        private void toolGNUPath_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog folderDlg = new FolderBrowserDialog();

                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    if (folderDlg.SelectedPath != null)
                    {
                        string path = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine) ?? string.Empty;
                        string[] paths = path.Split(';');                      
                        if (!path.Contains(folderDlg.SelectedPath))
                        {
                            path = path + ";" + folderDlg.SelectedPath;
                            Environment.SetEnvironmentVariable("PATH", path, EnvironmentVariableTarget.Machine);                            
                            MessageBox.Show("Please restart application.");

                        }
                        
                    }

                }

               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the change-password dialog; its result is not acted on.
        /// </summary>
        private void toolchangePassword_Click(object sender, EventArgs e)
        {
          
            try
            {
                fclsUserChangePaswd frm = new fclsUserChangePaswd();
                if (frm.ShowDialog() == DialogResult.OK)
                {

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Starts an Ethernet packet capture request for the selected node through configCtlr.
        /// </summary>
        private void mnuEthPacketCapture_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;

                configCtlr.Communicate(tree_Key, ButtonID.VELDARIO_ETH_PACKET_CAPTURE);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens the license dialog in device-license import mode, with a license controller built
        /// for the device ID taken from the selected key. Any exception ends the handler without a
        /// message.
        /// </summary>
        private void conMnuStrImportDevLicnse_Click(object sender, EventArgs e)
        {

            try
            {
                String tree_Key = MainTree.SelectedNode.Name;
                String devID = KeyGenerator.GetDeviceID(tree_Key);

                devLicenseController uLic = new devLicenseController(devID);

                fclsImportLicense frm = new fclsImportLicense(InstallLicenseType.DeviceLicense, LicenseType.Import, uLic);
                if (frm.ShowDialog() == DialogResult.OK)
                {

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opens the license dialog in install mode for a cloud license; no device is involved.
        /// </summary>
        private void toolAddCloudLicense_Click(object sender, EventArgs e)
        {
            
            try
            {
                fclsImportLicense frm = new fclsImportLicense(InstallLicenseType.ECCloudLicense, LicenseType.Install);
                frm.ShowDialog();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Exposes the tree's current selection to other classes; it is null when nothing is
        /// selected.
        /// </summary>
        public TreeNode getSelectedTreenode()
        {
            return MainTree.SelectedNode;
        }

        /// <summary>
        /// Opens the configuration settings dialog.
        /// </summary>
        private void toolConfSettings_Click(object sender, EventArgs e)
        {
            try
            {
                fclsConfSettings frm = new fclsConfSettings();
                frm.ShowDialog();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sends the reset-settings request for the selected node through configCtlr.
        /// </summary>
        private void mnuResetSettings_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;
                configCtlr.Communicate(tree_Key, ButtonID.VELDARIO_RESET_SETTINGS);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.versioninfo, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a logging child under the selected node, using the same add-insert-select steps as
        /// the data profile command.
        /// </summary>
        private void conMnuStrAddLogging_Click(object sender, EventArgs e)
        {
            try
            {
                string tree_Key = MainTree.SelectedNode.Name;
                GlobalData.TreeItem dataProfileObj = configCtlr.AddConverterChilds(tree_Key, ElementType.Logging);
                TreeNode childnode = InsertTreeItem(tree_Key, dataProfileObj);
                if (childnode != null)
                {
                    MainTree.SelectedNode = childnode;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Menu Strip

        #region Differential Diagnostic 

        /// <summary>
        /// Opens the device log form for the selected node. It receives the full node key, not the
        /// device ID that other handlers extract from that key.
        /// </summary>
        private void mnuSysPdcLog_Click(object sender, EventArgs e)
        {
            try
            {
                string devId = MainTree.SelectedNode.Name;
                fclsDeviceLogs fcls = new fclsDeviceLogs(devId);
                fcls.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toolbar counterpart of the menu item above, with the same behavior.
        /// </summary>
        private void toolStripButtonDevLog_Click(object sender, EventArgs e)
        {
            try
            {
                string devId = MainTree.SelectedNode.Name;
                fclsDeviceLogs fcls = new fclsDeviceLogs(devId);
                fcls.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }




        #endregion

    }
}
