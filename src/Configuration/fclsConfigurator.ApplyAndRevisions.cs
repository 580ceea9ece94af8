/*
 * Handles the toolbar, context menu and menu clicks of the configurator form that act on the
 * device tree. These cover logging out, applying a configuration or deleting the database on a
 * device, the RALBETO forms, database import and export, adding child elements, exporting VPN
 * certificates, revisions, and opening management dialogs. Most handlers read the selected node's
 * Name as an element key, use KeyGenerator to get the device ID from it, and pass the work to the
 * shared configCtlr. Actions that need a saved configuration check toolFileSave.Enabled and
 * ApplicationData.IsConfigSaved, warn when configurationFile is still empty, and only continue
 * when SaveConfiguration(false) returns true.
 */
#region Includes
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.AppWrapper;
using EasyConnect.AppWrapper.Communication.REST;
using EasyConnect.Communication.RALBETOModule;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.DBConversions;
using EasyConnect.DBManagement.LogManagament;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.FileVersioning;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface;
using EasyConnect.UserInterface.Configuration;
using EasyConnect.UserInterface.Configuration.GeneralConfigForms;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using EasyConnect.UserManagement.View;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : KryptonForm
    {
        #region Toolbar events

        /// <summary>
        /// Shows the logout control.
        /// </summary>
        private void toolStripBtnLogout_Click(object sender, EventArgs e)
        {
            // Logout always ends the same way: it writes a session log entry, starts a new
            // instance of the executable and exits this one. The three branches differ only in
            // whether a save is offered first and whether the save must succeed.
            try
            {
                MainTree.Focus();
                // The save prompt appears only when saving is enabled, the configuration is
                // flagged unsaved, and there is either a file name or at least one device. A
                // configuration that was never saved and has no devices logs out without asking.
                if (this.toolFileSave.Enabled && !ApplicationData.IsConfigSaved && ((!string.IsNullOrEmpty(configurationFile) || configCtlr.GetAllDevices().Count != 0)))
                {
                    // YesNoCancel has three outcomes. Yes saves first, No discards, and Cancel
                    // matches neither block below, so the user stays logged in.
                    DialogResult dr = MessageBox.Show(Resource.doyouwanttosavetheconfiguration,
                        Resource.save, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (DialogResult.Yes == dr)
                    {
                        // If the save fails, or is abandoned, nothing below runs and the form
                        // stays open with the session intact.
                        if (SaveConfiguration(false))
                        {
                            // The unsaved flag is set true on every logout path before the
                            // application exits, including when the user chose No.
                            ApplicationData.IsConfigSaved = true;
                            FileLogStruct dlfield = new FileLogStruct();
                            // The stop time is a 24-hour "yyyy-MM-dd HH:mm:ss" string. The log
                            // description is the resource text followed by the start time, " - "
                            // and this stop time.
                            ApplicationData.stoptime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            dlfield.description = Resource.userloggedoutsessionduration + ApplicationData.starttime + " - " + ApplicationData.stoptime;
                            dlfield.type = FileLogData.EVENT;
                            configCtlr.writeToLogFile(dlfield);
                            // Starting the own executable before Application.Exit means logout
                            // brings up a fresh instance rather than closing the program.
                            Process.Start(Application.ExecutablePath);
                            Application.Exit();

                        }
                    }
                    // No skips the save and logs out with the same steps as a successful save.
                    if (DialogResult.No == dr)
                    {
                        ApplicationData.IsConfigSaved = true;
                        FileLogStruct dlfield = new FileLogStruct();
                        ApplicationData.stoptime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        dlfield.description = Resource.userloggedoutsessionduration + ApplicationData.starttime + " - " + ApplicationData.stoptime;
                        dlfield.type = FileLogData.EVENT;
                        configCtlr.writeToLogFile(dlfield);
                        Process.Start(Application.ExecutablePath);
                        Application.Exit();
                    }
                }
                else
                {
                    // Reached when there is nothing to save, or saving is disabled, so logout
                    // proceeds without a prompt.
                    ApplicationData.IsConfigSaved = true;
                    FileLogStruct dlfield = new FileLogStruct();
                    ApplicationData.stoptime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    dlfield.description = Resource.userloggedoutsessionduration + ApplicationData.starttime + " - " + ApplicationData.stoptime;
                    dlfield.type = FileLogData.EVENT;
                    configCtlr.writeToLogFile(dlfield);
                    Process.Start(Application.ExecutablePath);
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                // Any exception from saving, logging or restarting is only shown as a warning, and
                // the application keeps running.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        #endregion

        #region Popup menu events
        /// <summary>
        /// Shows the RALBETO Configuration form.
        /// </summary>
        private void conMnuStrSendRalbeto_Click(object sender, EventArgs e)
        {
            TreeNode node;
            fclsRALBETOConfigure fclssms;

            // The RALBETO form is only opened against a saved configuration. If there are unsaved
            // changes, they are saved first.
            if (this.toolFileSave.Enabled && !ApplicationData.IsConfigSaved)
            {
                // With no file name yet, the user is told the file must be saved first. Cancel
                // aborts, and OK continues to the save call below.
                if (string.IsNullOrEmpty(configurationFile))
                {
                    if (MessageBox.Show(Resource.theconfigurationfilehastobesavedbeforesendingsms
                      , Resource.sendsms, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // If the save does not succeed, the RALBETO form is not shown.
                if (SaveConfiguration(false))
                {
                    // The selected node's Name is the element key the RALBETO form is opened for.
                    node = this.MainTree.SelectedNode;
                    fclssms = new fclsRALBETOConfigure(configCtlr, node.Name);
                    fclssms.ShowDialog();
                }
            }
            else
            {
                // The configuration is already saved, or saving is disabled, so the form opens
                // without a save.
                node = this.MainTree.SelectedNode;
                fclssms = new fclsRALBETOConfigure(configCtlr, node.Name);
                fclssms.ShowDialog();
            }
        }
        /// <summary>
        /// Adds an RALBETO settings child element.
        /// </summary>
        private void conMnuStrAddRALBETOSettings_Click(object sender, EventArgs e)
        {
            try
            {
                string key = MainTree.SelectedNode.Name;
                // AddConverterChilds creates the model element under the key. InsertTreeItem then
                // places its node under the tree node with that key.
                TreeItem tempItem = configCtlr.AddConverterChilds(key, ElementType.RALBETOSettings);
                TreeNode node = InsertTreeItem(key, tempItem);
                // InsertTreeItem can return null, and in that case the current selection is kept.
                if (node != null)
                {
                    MainTree.SelectedNode = node;
                }

            }

            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region Apply config

        /// <summary>
        /// Applies a configuration to the selected device in one of two ways. Without a cloud
        /// connection it sends VELDARIO_APPLY_CONFIG through configCtlr. With a cloud connection it
        /// fetches the bundles uploaded for the device's serial number and shows them in a
        /// selection dialog.
        /// </summary>
        private void ApplyConfig_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = MainTree.SelectedNode;
                string elementKey = selectedNode.Name;
                if (!ApplicationData.devCloudConnect)
                {
                    // TestServer elements do not support apply, so the handler warns and returns
                    // before any save is attempted.
                    if (KeyGenerator.GetElementType(elementKey) == ElementType.TestServer)
                    {
                        MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // This is the same save-first condition as logout: the save button is enabled,
                    // the configuration is unsaved, and either a file name or at least one device
                    // exists.
                    if (this.toolFileSave.Enabled && !ApplicationData.IsConfigSaved && (!string.IsNullOrEmpty(configurationFile) || configCtlr.GetAllDevices().Count != 0))
                    {
                        if (string.IsNullOrEmpty(configurationFile))
                        {
                            if (MessageBox.Show(Resource.configurationfilehastobesaved
                              , Resource.applyconfiguration, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                            {
                                return;
                            }
                        }

                        // The apply command is only sent if the save succeeds, so a failed save
                        // sends nothing to the device.
                        if (SaveConfiguration(false))
                        {
                            configCtlr.Communicate(elementKey, ButtonID.VELDARIO_APPLY_CONFIG);
                        }
                    }
                    else
                    {
                        // Nothing is pending, so the command is sent directly.
                        configCtlr.Communicate(elementKey, ButtonID.VELDARIO_APPLY_CONFIG);
                    }
                }
                else
                {
                    // confBundleID is cleared before the bundle dialog opens, so a value from an
                    // earlier run does not carry over into this one.
                    confBundleID = string.Empty;
                    // getWrapper selects the REST wrapper, which is then read from itype and cast.
                    // Its base address is the license's cloudUrl with the retrieveBundles path
                    // appended.
                    appWrapperObj.getWrapper(CommType.REST);
                    RESTCommnWrapper restComm = (RESTCommnWrapper)appWrapperObj.itype;
                    restComm.initRESTCommnWrapper(ApplicationData.currentUserLicense.defaultCloudLicns.cloudUrl + EasyConnect.Communication.REST.ReSTConstants.retrieveBundles);
                    string deviceID = KeyGenerator.GetDeviceID(elementKey);
                    Converter selectedConv = configCtlr.GetConverterObj(deviceID);
                    // The device serial number comes from the converter's license details and is
                    // the only input passed to getUploadedBundles.
                    string serialNo = selectedConv.devLicenseDetails["Device Serial Number"];
                    List<string[]> uploadedBundleList = restComm.getUploadedBundles(serialNo);
                    // The bundle dialog receives the uploaded bundles as string arrays, together
                    // with this form.
                    EasyConnect.UserInterface.Configuration.GeneralConfigForms.fclsConfigBundles frm = new EasyConnect.UserInterface.Configuration.GeneralConfigForms.fclsConfigBundles(uploadedBundleList, this);
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (!String.IsNullOrEmpty(confBundleID))
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures on either path are reported under the apply configuration caption.
                MessageBox.Show(ex.Message, Resource.applyconfiguration, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        /// <summary>
        /// Deletes the database on the selected device.
        /// </summary>
        private void toolDBDelete_Click(object sender, EventArgs e)
        {

            string selectedElementKey = MainTree.SelectedNode.Name;
            string deviceID = KeyGenerator.GetDeviceID(selectedElementKey);
            // Database delete is refused for TestServer elements and for devices whose model is
            // SYNC1811.
            if (KeyGenerator.GetElementType(selectedElementKey) == ElementType.TestServer
                || configCtlr.GetDeviceModel(deviceID) == ConverterList.SYNC1811)
            {
                MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The user must confirm because the firmware restarts during the delete. Only Yes
                // sends VELDARIO_DB_DELETE.
                if (MessageBox.Show(Resource.firmwarewillberestartedduringthisoperation, Resource.dbdelete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {

                    configCtlr.Communicate(selectedElementKey, ButtonID.VELDARIO_DB_DELETE);
                }
            }
        }
        /// <summary>
        /// Shows the Change RALBETO Admin form.
        /// </summary>
        private void conMnuStrChangeRALBETOAdmin_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node;
                fclsChangeRALBETOAdmin fclssms;

                // The configuration must be saved before the RALBETO admin can be changed, using the
                // same save-first flow as sending RALBETO.
                if (this.toolFileSave.Enabled && !ApplicationData.IsConfigSaved)
                {
                    if (string.IsNullOrEmpty(configurationFile))
                    {
                        // As with sending RALBETO, Cancel aborts when no file name exists, and OK
                        // moves on to the save.
                        if (MessageBox.Show(Resource.configurationfilehastobesavedchangingsmsadmin
                          , Resource.sendsms, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    // The admin form opens only after a successful save.
                    if (SaveConfiguration(false))
                    {
                        node = this.MainTree.SelectedNode;
                        fclssms = new fclsChangeRALBETOAdmin(configCtlr, node.Name);
                        fclssms.ShowDialog();
                    }
                }
                else
                {
                    node = this.MainTree.SelectedNode;
                    fclssms = new fclsChangeRALBETOAdmin(configCtlr, node.Name);
                    fclssms.ShowDialog();
                }

                // ralbetoConfChanged is read on the form class rather than on the instance, after
                // whichever branch ran. When it is set, the configuration is saved again so the
                // admin change is written out.
                if (fclsChangeRALBETOAdmin.ralbetoConfChanged)
                {
                    SaveConfiguration(false);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Returns the element key of the selected tree node. Callers need a node to be selected,
        /// because a null SelectedNode throws when Name is read.
        /// </summary>
        public string getSelectedNodeName()
        {
            return MainTree.SelectedNode.Name;
        }

        /// <summary>
        /// Exports a device configuration to db.
        /// </summary>
        private void conMnuStrExportDB_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = this.MainTree.SelectedNode;
                SaveFileDialog saveFileDlg = new SaveFileDialog();
                saveFileDlg.Title = Resource.exportdeviceconfigfiletodatabase;

                // Only .db files are offered in the save dialog.
                saveFileDlg.Filter = "Database files(*.db)|*.db";

                if (saveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    string selFile = saveFileDlg.FileName;
                    string fileName = Path.GetFileName(selFile);
                    // The extension check ignores case. For example, "backup" becomes "backup.db",
                    // while "Backup.DB" is left as it is.
                    if (!fileName.ToLower().EndsWith(".db"))
                    {
                        selFile = selFile + ".db";
                    }
                    // The export receives the selected element key and the final file path.
                    configCtlr.ExportDB(selectedNode.Name, selFile);
                }
            }

            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Imports a device from db.
        /// </summary>
        private void conMnuStrImportDB_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = this.MainTree.SelectedNode;
                // When CanAddDevice returns false, the handler does nothing and shows no message.
                if (configCtlr.CanAddDevice())
                {

                    OpenFileDialog openFileDlg = new OpenFileDialog();
                    openFileDlg.Title = Resource.importdeviceconfigfilefromdatabase;
                    openFileDlg.Filter = "Database files(*.db)|*.db";
                    XmlDocument xmlDoc = new XmlDocument();
                    // With a null resolver, the XmlDocument does not fetch external resources,
                    // such as a DTD, while loading the converted file.
                    xmlDoc.XmlResolver = null;

                    if (openFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        // GetTempPath ends with a directory separator, so concatenation places
                        // Config.xml inside the temp folder. The database is converted into that
                        // XML file, which is loaded before the import.
                        string tempFolderPath = System.IO.Path.GetTempPath();
                        string tempConfigPath = tempFolderPath + "Config.xml";

                        DBToXmlConverter dbToXmlConvter = new DBToXmlConverter();
                        dbToXmlConvter.initializeBasics(openFileDlg.FileName, tempConfigPath, tempFolderPath);
                        xmlDoc.Load(tempConfigPath);

                        // Progress jumps from 5 to 100, so it only marks the start and end of the
                        // import.
                        fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                        fclsPrgBar.UpdateProgress(Resource.importingfile + System.IO.Path.GetFileName(openFileDlg.FileName), 5);
                        // The import is placed under the selected node and returns the TreeItem
                        // whose key is looked up below.
                        TreeItem importedObject = configCtlr.ImportDeviceConfigFile(selectedNode.Name, xmlDoc, false, null);
                        fclsPrgBar.UpdateProgress(Resource.importingfile + System.IO.Path.GetFileName(openFileDlg.FileName), 100); ;
                        fclsPrgBar.CloseProgressBarForm();
                        // The temporary XML file is deleted once the import has returned.
                        File.Delete(tempConfigPath);
                        // Find searches every descendant of the selected node. The imported node
                        // is selected and expanded only when exactly one node carries the key.
                        TreeNode[] nodes = selectedNode.Nodes.Find(importedObject.key, true);
                        if (nodes != null && nodes.Length == 1)
                        {
                            MainTree.SelectedNode = nodes[0];
                            this.MainTree.SelectedNode.Expand();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // This runs after both success and a caught exception, so the progress form is closed
            // either way. After a successful import it is a second close.
            fclsPrgBar.CloseProgressBarForm();
        }

        /// <summary>
        /// Adds a dial-in option child element.
        /// </summary>
        private void conMnuStrAddDialin_Click(object sender, EventArgs e)
        {
            try
            {
                string key = MainTree.SelectedNode.Name;
                TreeItem tempItem = configCtlr.AddConverterChilds(key, EasyConnect.GlobalData.ElementType.DialinOption);
                TreeNode node = InsertTreeItem(key, tempItem);
                if (node != null)
                {
                    MainTree.SelectedNode = node;
                }

            }

            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Locates the dial-in script for the device that owns the selected element. A null or
        /// empty device ID skips the call.
        /// </summary>
        private void conMnuStrLocateDialInScripts_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = MainTree.SelectedNode;
                string deviceID = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(selectedNode.Name);
                if (!string.IsNullOrEmpty(deviceID))
                    configCtlr.LocateDialInScript(deviceID);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Adds a firewall child element.
        /// </summary>
        private void conMnuStrAddFirewall_Click(object sender, EventArgs e)
        {
            try
            {
                string key = MainTree.SelectedNode.Name;
                TreeItem tempItem = configCtlr.AddConverterChilds(key, ElementType.FireWall);
                TreeNode node = InsertTreeItem(key, tempItem);
                if (node != null)
                {
                    MainTree.SelectedNode = node;
                }

            }

            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a NAT table child element.
        /// </summary>
        private void conMnuStrAddNAT_Click(object sender, EventArgs e)
        {
            try
            {
                string key = MainTree.SelectedNode.Name;
                TreeItem tempItem = configCtlr.AddConverterChilds(key, ElementType.NATTable);
                TreeNode node = InsertTreeItem(key, tempItem);
                if (node != null)
                {
                    MainTree.SelectedNode = node;
                }

            }

            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the VPN certificates into a selected folder
        /// </summary>
        private void conMnuStrExportVPNCerts_Click(object sender, EventArgs e)
        {
            try
            {
                // The full element key is passed on here, not the device ID derived from it.
                string deviceKey = MainTree.SelectedNode.Name;
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                // Cancelling the folder dialog returns before the progress form is shown, so there
                // is nothing to close.
                if (folderBrowser.ShowDialog() != DialogResult.OK)
                    return;
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress(Resource.creatingthefiles, 10);
                configCtlr.ExportVPNCertificates(folderBrowser.SelectedPath, deviceKey);
                fclsPrgBar.UpdateProgress(Resource.creatingthefiles, 100);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Closes the progress form after both a successful export and an exception.
            fclsPrgBar.CloseProgressBarForm();
        }

        /// <summary>
        /// Saves the current controller revision alone
        /// </summary>
        private void conMnuStrSaveRevision_Click(object sender, EventArgs e)
        {
            try
            {
                this.MainTree.Focus();
                // This prompt depends only on the missing file name, not on the save button or the
                // saved flag. A save is always attempted before any revision work.
                if (string.IsNullOrEmpty(configurationFile))
                {
                    if (MessageBox.Show(Resource.configurationshouldbesaved
                      , Resource.save, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (SaveConfiguration(false))
                {
                    TreeNode selectedNode = this.MainTree.SelectedNode;
                    string deviceID = KeyGenerator.GetDeviceID(selectedNode.Name);
                    // listAllRevisons may return null, which is treated as having no revisions.
                    Revision revObj = RevisionController.listAllRevisons(deviceID);
                    // The comparison is >=, so reaching MAX_REVISONS_COUNT exactly already
                    // triggers the warning. The user can then continue or stop.
                    if (revObj != null && revObj.RevisionsCollection.Count >= FileVersionConstants.MAX_REVISONS_COUNT)
                    {
                        if (MessageBox.Show(Resource.revisionsexceedsthemaximumlimit + "\n" + Resource.doyouwanttocontinue
                            , Resource.caution, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // The revision dialog is opened for the device ID, not for the element
                            // key.
                            fclsRevisionConfig frmRevision = new fclsRevisionConfig(deviceID);
                            frmRevision.ShowDialog();
                            // The configuration is saved again once the revision dialog closes,
                            // whatever result it returned.
                            SaveConfiguration(false);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        fclsRevisionConfig frmRevision = new fclsRevisionConfig(deviceID);
                        frmRevision.ShowDialog();
                        SaveConfiguration(false);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the current controller revision alone
        /// </summary>
        private void conMnuStrLoadRevision_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = this.MainTree.SelectedNode;
                string deviceID = KeyGenerator.GetDeviceID(selectedNode.Name);
                Revision revObj = RevisionController.listAllRevisons(deviceID);
                // A null result means no revisions exist, so an error is shown instead of the
                // list.
                if (revObj == null)
                {
                    MessageBox.Show(Resource.norevisionsareavailable
                        , Resource.norevisions, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The revision list form gets this form and the Revision object. The list is
                    // populated before the form is shown.
                    fclsRevisions frmRevision = new fclsRevisions(this, revObj);
                    frmRevision.populateRevisionsList();
                    frmRevision.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Gives other forms access to the same controller instance that all the handlers here use.
        /// </summary>
        public ConfigurationController getConfigController()
        {
            return configCtlr;
        }
        #endregion

        #region Menu events
        /// <summary>
        /// Shows User Management form.
        /// </summary>
        private void toolManageUsers_Click(object sender, EventArgs e)
        {
            fclsUserManagementForm fclsusrmngfrm = new fclsUserManagementForm();
            fclsusrmngfrm.ShowDialog();
        }
        /// <summary>
        /// Shows Audit Trail form.
        /// </summary>
        private void toolAuditrail_Click(object sender, EventArgs e)
        {
            LogController controller = new LogController();
            // The audit trail viewer opens as a modal dialog.
            fclsViewLog fclslogview = new fclsViewLog();
            fclslogview.ShowDialog();
        }

        private void conMnuStrExportVariableList_Click(object sender, EventArgs e)
        {
            try
            {
                // This variable holds the device ID, while the export below is given the full
                // element key.
                var deviceKey = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(this.MainTree.SelectedNode.Name);
                var deviceObj = configCtlr.GetConverterObj(deviceKey);
                // The variable list is exported only when the converter has at least one
                // logic-enabled channel; otherwise a warning is shown.
                if (deviceObj.getLogicEnabledChannelList().Count != 0)
                {
                    configCtlr.ExportLogicVariableList(this.MainTree.SelectedNode.Name);
                }
                else
                {
                    MessageBox.Show(Resource.nologicvariablesavailable, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// Adds child to Variables.
        /// </summary>
        private void conMnuStrAddVariables_Click(object sender, EventArgs e)
        {
            try
            {
                // AddVariableChilds returns the tree node itself, so no InsertTreeItem call
                // follows, unlike the other add handlers.
                TreeNode variableNode = configCtlr.AddVariableChilds(MainTree.SelectedNode.Name);
                if (variableNode != null)
                {
                    MainTree.SelectedNode = variableNode;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shows Rename form
        /// </summary>
        private void rename_Click(object sender, EventArgs e)
        {
            if (MainTree.SelectedNode != null)
            {
                string keyName = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);
                // Renaming is blocked while the HMI application is running for the selected
                // device, which is checked by device ID.
                if (configCtlr.isHMIAppRunning(keyName))
                {
                    MessageBox.Show(Resource.closesynchmibuilderapplication, "SYNCHMI", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }
                GenericObject selectedObj = configCtlr.GetObject(MainTree.SelectedNode.Name);
                // Only these seven element types open the rename form. Any other type does nothing
                // and shows no message.
                if (selectedObj.ElementType == ElementType.Channel ||
                       selectedObj.ElementType == ElementType.MasterStation ||
                       selectedObj.ElementType == ElementType.SlaveStation ||
                       selectedObj.ElementType == ElementType.Input ||
                       selectedObj.ElementType == ElementType.Output
                       || selectedObj.ElementType == ElementType.Server
                       || selectedObj.ElementType == ElementType.Client)
                {
                    fclsRename fclsrename;
                    // The rename form receives the tree node itself, not just its key.
                    fclsrename = new fclsRename(configCtlr, MainTree.SelectedNode);

                    if (fclsrename.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
            }
            else
            {
                // Shown when no tree node is selected.
                MessageBox.Show(Resource.notreenodeselected + " " + Resource.editingofrootnodesisnotallowed, Resource.invalidselection);
            }
        }
        #region Pop-up menu click events
        /// <summary>
        /// Adds a web server child element and, if missing, the events and alarms configuration.
        /// </summary>
        private void conMnuStrAddWebServer_Click(object sender, EventArgs e)
        {
            // Adds an HMI child under the selected element, then makes sure the Globals element
            // under ProtocolConfiguration has an EventsAndAlarms child.
            try
            {
                string key = MainTree.SelectedNode.Name;
                TreeItem tempItem = configCtlr.AddConverterChilds(key, EasyConnect.GlobalData.ElementType.HMI);
                TreeNode node = InsertTreeItem(key, tempItem);
                if (node != null)
                {
                    MainTree.SelectedNode = node;
                }
                GenericObject protocols = null;
                GenericObject obj = null;
                string deviceID = KeyGenerator.GetDeviceID(key);
                Converter converterObj = configCtlr.GetConverterObj(deviceID);
                // Only the first ProtocolConfiguration child is used. If none exists, the events
                // step is skipped.
                foreach (GenericObject child in converterObj.ChildList)
                {
                    if (child.ElementType == ElementType.ProtocolConfiguration)
                    {
                        protocols = child;
                        break;
                    }
                }
                if (protocols != null)
                {
                    // Only the first Globals child of the protocol configuration is used.
                    foreach (GenericObject child in protocols.ChildList)
                    {
                        if (child.ElementType == ElementType.Globals)
                        {
                            obj = child;
                            break;
                        }
                    }
                    if (obj != null)
                    {
                        bool chkEventCnfgExists = configCtlr.IsChildExists(obj.Elementkey, ElementType.EventsAndAlarms);

                        // The events element, its database and the reload happen only when the
                        // child is missing, so adding a further web server does not create the
                        // database again.
                        if (!chkEventCnfgExists)
                        {
                            TreeItem eventCnfg = configCtlr.AddConverterChilds(obj.Elementkey, EasyConnect.GlobalData.ElementType.EventsAndAlarms);
                            // The events node is inserted without changing the selection, so the
                            // new web server node stays selected.
                            InsertTreeItem(obj.Elementkey, eventCnfg);
                            // The database path is the device's event and alarm folder followed by
                            // EventAndAlarmDB.DBFileName.
                            string dbPath = ProjectFileController.Instance().GetEventAndAlarmDBFolder(deviceID) + EventAndAlarmDB.DBFileName;
                            GenericFunctions.createDB(dbPath);
                            // The station bay list is reloaded after the database has been created
                            // for this device.
                            configCtlr.GetDeviceController(deviceID).loadStationBaylist();
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Adds an events and alarms child element.
        /// </summary>
        private void conMnuEventAndAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                bool chkEventCnfgExists = configCtlr.IsChildExists(MainTree.SelectedNode.Name, ElementType.EventsAndAlarms);
                if (MainTree.SelectedNode != null)
                {
                    
                    // Adds an EventsAndAlarms element under the selected node and selects the new
                    // tree node when one is returned.
                    TreeItem tempItem = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, ElementType.EventsAndAlarms);
                    TreeNode node = InsertTreeItem(MainTree.SelectedNode.Name, tempItem);
                    if (node != null)
                    {
                        MainTree.SelectedNode = node;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the event state configuration dialog. Any exception it throws is caught and shows
        /// no message.
        /// </summary>
        private void tooleventStateConfig_Click(object sender, EventArgs e)
        {
            try
            {
                fclsEventStateConfig eve = new fclsEventStateConfig();
                eve.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
    }
}
