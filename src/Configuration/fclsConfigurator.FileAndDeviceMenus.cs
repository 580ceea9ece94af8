/*
 * Menu and toolbar handlers of the configurator form: opening a configuration from the cloud
 * repository or from disk, saving, exiting, filling the recent-files and configuration menus, and
 * sending device commands for the node selected in MainTree. Most device handlers follow one path:
 * read the selected node's Name as the tree key, reject some commands for test-server elements,
 * and call configCtlr.Communicate with a ButtonID. Upload, download, update, restart and
 * start/stop firmware first run a shared save gate, which can prompt the user and must save
 * successfully before the command is sent. Every handler catches all exceptions and reports them
 * in a message box, so a failure never propagates out of a click event.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using EasyConnect.AppWrapper;
using EasyConnect.AppWrapper.Communication.REST;
using EasyConnect.Communication.REST;
using System.Linq;
using EasyConnect.UserInterface.Configuration;

namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : KryptonForm
    {
        #region Menu Event Handling

        /// <summary>
        /// Opens a configuration. Users whose license allows cloud save choose a file from the
        /// cloud repository, which is downloaded to the temp folder. All other users pick a local
        /// .ecc file, but only while no MRTU or FRTU online view is connected. Both paths end in
        /// OpenFile with a local path.
        /// </summary>
        private void File_Open_Click(object sender, EventArgs e)
        {
            try
            {
                //this block differs the action based upon the user type of the opening user.
                if (GlobalData.ApplicationData.currentUserLicense != null && GlobalData.ApplicationData.currentUserLicense.cloudSave)
                {

                    // Cleared before the cloud dialog opens so that an ID left over from an
                    // earlier open is not reused. The dialog gets this form as an argument, and
                    // afterwards only a non-empty cloudFileID leads to a download.
                    cloudFileID = String.Empty;
                    GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    GeneralForms.fclsPrgBar.UpdateProgress("Connecting to Cloud to retrieve the repository.", 5);
                    // The wrapper's itype is cast to RESTCommnWrapper right after this call, so
                    // the REST comm type must be requested first. initRESTCommnWrapper must then
                    // point it at the license's cloud URL plus the repository path before any file
                    // query is made.
                    appWrapperObj.getWrapper(EasyConnect.GlobalData.CommType.REST);
                    ((RESTCommnWrapper)appWrapperObj.itype).initRESTCommnWrapper(EasyConnect.GlobalData.ApplicationData.currentUserLicense.defaultCloudLicns.cloudUrl + ReSTConstants.restECCRepository);
                    // Each string array describes one repository file. The list goes unchanged to
                    // the selection dialog, which is shown only after the progress form is closed.
                    List<String[]> fileDetails = ((RESTCommnWrapper)appWrapperObj.itype).getAllECCFiles();
                    GeneralForms.fclsPrgBar.CloseProgressBarForm();
                    var cloudFilesForm = new UserInterface.Configuration.GeneralConfigForms.fclsGetCloudFiles(fileDetails, this);
                    // If the dialog returns anything other than OK, nothing is opened and no error
                    // is shown.
                    if (DialogResult.OK == cloudFilesForm.ShowDialog())
                    {
                        if (!String.IsNullOrEmpty(cloudFileID))
                        {
                            GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                            GeneralForms.fclsPrgBar.UpdateProgress("Connecting to Cloud to retrieve the selected file.", 5);
                            // A second REST round trip fetches the chosen file's name and its
                            // content as a base64 string. It reuses the wrapper that was set up
                            // for the listing.
                            RESTCommnWrapper.FileDetails selectedfileDetails = ((RESTCommnWrapper)appWrapperObj.itype).getFileDetailsCloud(cloudFileID);
                            GeneralForms.fclsPrgBar.CloseProgressBarForm();
                            // The name passes if it contains ".ecc" or ".ECC" anywhere. For
                            // example, "plant.ecc" and "plant.ECC" pass, while "plant.Ecc" and
                            // "plant.xml" reach the exception below.
                            if (selectedfileDetails.fileName.Contains(".ecc") || selectedfileDetails.fileName.Contains(".ECC"))
                            {
                                // Path.GetFileName keeps only the last part of the cloud name, so
                                // the copy lands directly in the temp folder, for example
                                // "%TEMP%\plant.ecc". An existing file with that name is
                                // overwritten.
                                String filePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(selectedfileDetails.fileName));
                                // Invalid base64 makes Convert.FromBase64String throw a
                                // FormatException. It is reported by the catch below, and no temp
                                // file is written.
                                byte[] data = Convert.FromBase64String(selectedfileDetails.imageData);
                                File.WriteAllBytes(filePath, data);
                                OpenFile(filePath);
                            }
                            else
                            {
                                // This message reaches the user through the catch block rather
                                // than being shown here.
                                throw new Exception("File format not supported");
                            }
                        }
                    }
                }
                else
                {
                    // A local open is refused while an MRTU or FRTU online view is active. The
                    // user is told to disconnect, and the method returns without showing a dialog.
                    if (fclsMRTU.isMRTUOnline)
                    {
                        MessageBox.Show(Resource.disconnectmrtuonlineview, "MRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information); return;
                    }
                    if (fclsFRTU.isFRTUOnline) { MessageBox.Show(Resource.disconnectfrtuonlineview, "FRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
                    OpenFileDialog oFDlgBox = new OpenFileDialog();
                    oFDlgBox.Title = Resource.openfile;
                    oFDlgBox.Filter = "EasyConnect Configuration(*.ecc)|*.ecc";
                    if (oFDlgBox.ShowDialog() == DialogResult.OK)
                    {
                        OpenFile(oFDlgBox.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // The progress form may still be open if a REST call threw, so it is closed before
                // the error is shown.
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves to the current file, but only while the configuration is editable. Otherwise the
        /// click does nothing and gives no message.
        /// </summary>
        private void File_Save_Click(object sender, EventArgs e)
        {
            try
            {
                if (EasyConnect.GlobalData.ApplicationData.isConfEditable)
                {
                    if (fclsMRTU.isMRTUOnline)
                    {
                        MessageBox.Show(Resource.disconnectmrtuonlineview, "MRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information); return;
                    }
                    if (fclsFRTU.isFRTUOnline) { MessageBox.Show(Resource.disconnectfrtuonlineview, "FRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
                    // The false argument is the only difference from FileSaveAs_Click, which
                    // passes true.
                    SaveConfiguration(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Save As has no isConfEditable check, so it runs even when File_Save_Click would do
        /// nothing. It is still blocked while an MRTU or FRTU online view is active.
        /// </summary>
        private void FileSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                if (fclsMRTU.isMRTUOnline)
                {
                    MessageBox.Show(Resource.disconnectmrtuonlineview, "MRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information); return;
                }
                if (fclsFRTU.isFRTUOnline) { MessageBox.Show(Resource.disconnectfrtuonlineview, "FRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
                SaveConfiguration(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Clears the stored DBValues and resets IsConndFrmSync5k before closing the form. Settings
        /// are saved before Close, so these resets persist for the next start. If any step throws,
        /// the form stays open.
        /// </summary>
        private void File_Exit_Click(object sender, EventArgs e)
        {
            try
            {
                EasyConnect.Properties.Settings.Default.DBValues.Clear();
                EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                EasyConnect.Properties.Settings.Default.Save();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }            
        }

        /// <summary>
        /// Each time the Configuration menu opens, its drop-down is replaced with the context menu
        /// built for the selected tree node, so the menu bar offers the same commands as that
        /// node's context menu. With no node selected, the drop-down from the last opening is kept.
        /// </summary>
        private void mnuConfiguration_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                if (MainTree.SelectedNode != null)
                {
                    this.mnuConfiguration.DropDown = getContextMenu(MainTree.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Rebuilds the Recent Files submenu every time the File menu opens, using the list from
        /// mruManager.
        /// </summary>
        private void mnuFileMenu_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, because items are added anew on each opening and would otherwise
                // pile up as duplicates.
                mnuRecentFiles.DropDownItems.Clear();

                List<string> recentFiles = mruManager.GetMRUList();

                if (recentFiles != null && recentFiles.Count > 0)
                {
                    mnuRecentFiles.Enabled = true;
                    ToolStripMenuItem mnuItem;

                    foreach (string strFile in recentFiles)
                    {
                        // Only the file name is shown, for example "plant.ecc" for
                        // "C:\cfg\plant.ecc". The full path is kept in ToolTipText, which
                        // OnMRUClicked reads back to open the file, so the tooltip must keep
                        // holding the full path.
                        mnuItem = new ToolStripMenuItem(Path.GetFileName(strFile));
                        mnuItem.ToolTipText = strFile;
                        mnuItem.Click += new EventHandler(OnMRUClicked);
                        mnuItem.BackColor = mnuRecentFiles.BackColor;
                        mnuRecentFiles.DropDownItems.Add(mnuItem);
                    }
                }
                else
                    mnuRecentFiles.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the recent file whose full path is stored in the clicked item's ToolTipText.
        /// </summary>
        private void OnMRUClicked(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a ToolStripMenuItem makes this cast throw, and the error is
                // reported below. The null check after it only covers a null sender.
                ToolStripMenuItem mnuItem = (ToolStripMenuItem)sender;

                if (mnuItem != null)
                {
                    OpenFile(mnuItem.ToolTipText);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void AboutBox_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAboutBox();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Help_Click(object sender, EventArgs e)
        {
            try
            {
                ShowHelpFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// Every device command handler reads MainTree.SelectedNode.Name. With no node selected
        /// this throws a NullReferenceException, which the catch reports under the command's own
        /// caption. The node Name is the tree key that KeyGenerator decodes into element type,
        /// protocol and device ID.
        /// </summary>
        private void ipConfig_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;
                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_IPCONFIG);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void scan_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;
                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_SCAN);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.scan, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uploads to the selected device, running the save gate first when there are unsaved
        /// changes.
        /// </summary>
        private void upload_Click(object sender, EventArgs e)
        {
            try
            {
                // If the configuration is not saved yet, a confirmation message is displayed to save the same.
                if (this.toolFileSave.Enabled && !GlobalData.ApplicationData.IsConfigSaved && (!String.IsNullOrEmpty(this.configurationFile) || this.configCtlr.GetAllDevices().Count != 0))
                {
                    // When no file name exists yet, the user must confirm with OK before saving;
                    // Cancel aborts the command. When a file name exists, the save happens without
                    // asking.
                    if (String.IsNullOrEmpty(this.configurationFile))
                    {
                        if (MessageBox.Show(Resource.configurationfilehastobesavedbefore + " " + Resource.uploading + ".", Resource.upload, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                                DialogResult.Cancel)
                            return;
                    }
                    // The command is sent only when SaveConfiguration returns true. A failed or
                    // abandoned save silently skips the upload.
                    if (SaveConfiguration(false))
                    {
                        string strTreeKey = MainTree.SelectedNode.Name;

                        configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_UPLOAD);
                    }
                }
                else
                {
                    string strTreeKey = MainTree.SelectedNode.Name;
                    configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_UPLOAD);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.upload, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Downloads from the selected device and then exports its configuration as "RefXml".
        /// Test-server elements are rejected before the save gate, so they never trigger a save.
        /// </summary>
        private void download_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                // For 5K Test server, download is not supported
                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // If the configuration is not saved yet, a confirmation message is displayed to save the same.
                if (this.toolFileSave.Enabled && !GlobalData.ApplicationData.IsConfigSaved && (!String.IsNullOrEmpty(this.configurationFile) || this.configCtlr.GetAllDevices().Count != 0))
                {
                    if (String.IsNullOrEmpty(this.configurationFile))
                    {
                        if (MessageBox.Show(Resource.configurationfilehastobesavedbefore + " " + Resource.downloading + ".", Resource.download, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                                DialogResult.Cancel)
                            return;
                    }
                    if (SaveConfiguration(false))
                    {
                        // The export runs after Communicate in both branches, so a Communicate
                        // exception skips the export.
                        configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_DOWNLOAD);
                        configCtlr.ExportDeviceConfigFile(strTreeKey, "RefXml");
                    }
                }
                else
                {
                    configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_DOWNLOAD);
                    configCtlr.ExportDeviceConfigFile(strTreeKey, "RefXml");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends an update to the selected device through updateDevice with false as the second
        /// argument, after the same save gate as upload.
        /// </summary>
        private void update_Click(object sender, EventArgs e)
        {
            try
            {
                // If the configuration is not saved yet, a confirmation message is displayed to save the same.
                if (this.toolFileSave.Enabled && !GlobalData.ApplicationData.IsConfigSaved && (!String.IsNullOrEmpty(this.configurationFile) || this.configCtlr.GetAllDevices().Count != 0))
                {
                    if (String.IsNullOrEmpty(this.configurationFile))
                    {
                        if (MessageBox.Show(Resource.configurationfilehastobesavedbefore + " " + Resource.updating + ".", Resource.update, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                            DialogResult.Cancel)
                            return;
                    }
                    if (SaveConfiguration(false))
                    {
                        // The tree key is read only after the save succeeds. Any selection change
                        // made while saving is therefore honoured.
                        string strTreeKey = MainTree.SelectedNode.Name;
                        updateDevice(strTreeKey, false);
                    }
                }
                else
                {
                    string strTreeKey = MainTree.SelectedNode.Name;
                    updateDevice(strTreeKey, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.update, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void versionInfo_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;
                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_VERSIONINFO);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.versioninfo, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restarts the selected device. It is refused for test servers and goes through the save
        /// gate with the shorter confirmation text, which has no operation name appended.
        /// </summary>
        private void restart_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                // For Test server, restart is not supported
                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //If the configuration is not saved yet, a confirmation message is displayed to save the same.
                if (this.toolFileSave.Enabled && !GlobalData.ApplicationData.IsConfigSaved && (!String.IsNullOrEmpty(this.configurationFile) || this.configCtlr.GetAllDevices().Count != 0))
                {
                    if (String.IsNullOrEmpty(this.configurationFile))
                    {
                        if (MessageBox.Show(Resource.configurationfilehastobesaved, Resource.restart, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                            DialogResult.Cancel)
                            return;
                    }
                    if (SaveConfiguration(false))
                    {
                        configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_RESTART);
                    }
                }
                else
                {
                    configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_RESTART);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.restart, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requests the device's time zone. No save gate is applied, because the command does not
        /// depend on the stored configuration in this code.
        /// </summary>
        private void timezoneInfo_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                // For Test Server, timezone info is not supported
                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_TIMEZONE_GET);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.timezone, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts the device firmware after the test-server check and the save gate. Its flow
        /// matches restart_Click except for the ButtonID and captions.
        /// </summary>
        private void StartFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // If the configuration is not saved yet, a confirmation message is displayed to save the same.
                if (this.toolFileSave.Enabled && !GlobalData.ApplicationData.IsConfigSaved && (!String.IsNullOrEmpty(this.configurationFile) || this.configCtlr.GetAllDevices().Count != 0))
                {
                    if (String.IsNullOrEmpty(this.configurationFile))
                    {
                        if (MessageBox.Show(Resource.configurationfilehastobesaved, Resource.start, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                            DialogResult.Cancel)
                            return;
                    }
                    if (SaveConfiguration(false))
                    {
                        configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_STARTFIRMWARE);
                    }
                }
                else
                {
                    configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_STARTFIRMWARE);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.start, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stops the device firmware. It follows the same path as StartFirmware_Click, but its
        /// confirmation uses a different resource string.
        /// </summary>
        private void StopFirmware_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // If the configuration is not saved yet, a confirmation message is displayed to save the same.
                if (this.toolFileSave.Enabled && !GlobalData.ApplicationData.IsConfigSaved && (!String.IsNullOrEmpty(this.configurationFile) || this.configCtlr.GetAllDevices().Count != 0))
                {
                    if (String.IsNullOrEmpty(this.configurationFile))
                    {
                        if (MessageBox.Show(Resource.theconfigurationfilehastobesavedbeforethecurrentoperation, Resource.stop, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                            DialogResult.Cancel)
                            return;
                    }
                    if (SaveConfiguration(false))
                    {
                        configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_STOPFIRMWARE);
                    }
                }
                else
                {
                    configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_STOPFIRMWARE);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.stop, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the license update command for the selected node with no element-type check and no
        /// save gate.
        /// </summary>
        private void UpdateLicense_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_UPDATE_LICENSE);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.updatelicense, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends the PPP files update command. Like the license update, it has no element-type
        /// check and no save gate.
        /// </summary>
        private void UpdatePPPFiles_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_UPDATE_PPP_FILES);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.updatelicense, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// This function gets called when user clicks on the button settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                ExpandOrCollapseBtnSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens PDC diagnostics for the selected device, except on test servers.
        /// </summary>
        private void PDCDiagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;
                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlike download and the SyncDB monitor, this exports the "RefXml" file before
                // Communicate, so the exported file already exists when the diagnostics command
                // runs.
                configCtlr.ExportDeviceConfigFile(strTreeKey, "RefXml");
                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_PDC_DIAGNOSTICS);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Runs the diagnostics command for the selected device; test-server elements are refused
        /// with a warning.
        /// </summary>
        private void trafficMonitor_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;
                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_DIAGNOSTICS);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.diagnostics, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the CIP log from the selected device; test-server elements are refused.
        /// </summary>
        private void toolCipLog_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;
                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_GET_CIPLOG);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Shows the general log form for the selected tree key through the controller instead of a
        /// Communicate call. Test-server elements are refused.
        /// </summary>
        private void toolGenLogs_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;

                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer)
                {
                    MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                configCtlr.ShowGenLogForm(strTreeKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// This function gets called when user clicks on the button diagnostics
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDiagnostics_Click(object sender, EventArgs e)
        {
            try
            {
                ExpandOrCollapseBtnDiagnostics();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Opens the sync database monitor. It is refused both for test-server elements and for
        /// devices whose model is SYNC1811.
        /// </summary>
        private void toolSyncDBMonitor_Click(object sender, EventArgs e)
        {
            try
            {
                string strTreeKey = MainTree.SelectedNode.Name;
                // The device ID is taken from the tree key because GetDeviceModel is keyed by
                // device rather than by tree node. This lets a child node still resolve its
                // device's model.
                string deviceKey = GlobalData.KeyGenerator.GetDeviceID(strTreeKey);
           
                if (GlobalData.KeyGenerator.GetElementType(strTreeKey) == GlobalData.ElementType.TestServer|| (configCtlr.GetDeviceModel(deviceKey)==GlobalData.ConverterList.SYNC1811))
                {
                    MessageBox.Show(Resource.syncdbmonitornotsupportedforthisdevice, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                configCtlr.Communicate(strTreeKey, GlobalData.ButtonID.VELDARIO_SYNCDB_MONITOR);
                // Runs after Communicate, in the same order as download_Click.
                configCtlr.ExportDeviceConfigFile(strTreeKey, "RefXml");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.dbmonitor, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a server element under the selected node, using the protocol encoded in that node's
        /// key.
        /// </summary>
        private void AddServer(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = MainTree.SelectedNode;
                string strProtocol = GlobalData.KeyGenerator.GetProtocol(node.Name);

                // If the controller refuses the child, the click ends with no message to the user.
                if (configCtlr.CanAddChildElement(node.Name, strProtocol, GlobalData.ElementType.Server))
                {
                    GlobalData.TreeItem treeItem = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, GlobalData.ElementType.Server, strProtocol);
                    // The new tree item is inserted under the node that was selected when the
                    // click began. The selection moves to the new node only if InsertTreeItem
                    // returns one.
                    TreeNode newNode = InsertTreeItem(MainTree.SelectedNode.Name, treeItem);
                    if (newNode != null) { MainTree.SelectedNode = newNode; }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Adds a client element under the selected node. It mirrors AddServer, with the element
        /// type Client passed to both the check and the add.
        /// </summary>
        private void AddClient(object sender, EventArgs e)
        {
            try
            {
                TreeNode node= MainTree.SelectedNode;
                string strProtocol = GlobalData.KeyGenerator.GetProtocol(node.Name);

                if (configCtlr.CanAddChildElement(node.Name, strProtocol, GlobalData.ElementType.Client))
                {
                    GlobalData.TreeItem treeItem = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, GlobalData.ElementType.Client, strProtocol);
                    TreeNode newNode = InsertTreeItem(MainTree.SelectedNode.Name, treeItem);
                    if (newNode != null) { MainTree.SelectedNode = newNode; }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Generates ICCP peer nodes, but only when the selected node is a Channel whose protocol
        /// equals the ICCP_Peer entry. Any other selection, or no selection, does nothing.
        /// </summary>
        private void conMnuStrGenerateNodes_Click(object sender, EventArgs e)
        {
            try
            {
                if (MainTree.SelectedNode != null)
                {
                    string uniqueKey = MainTree.SelectedNode.Name;
                    string protocol = GlobalData.KeyGenerator.GetProtocol(uniqueKey);
                    GlobalData.ElementType elementType = GlobalData.KeyGenerator.GetElementType(uniqueKey);

                    if (elementType == GlobalData.ElementType.Channel)
                    {
                        if (protocol == GlobalData.ProtocolList.getProtocol("ICCP_Peer"))
                        {
                            configCtlr.GenerateICCPPeerNodes(uniqueKey);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Imports an ICCP configuration file into the selected channel. It is guarded the same way
        /// as node generation: only a Channel with the ICCP_Peer protocol reaches ImportFile, and
        /// any other selection is ignored.
        /// </summary>
        private void conMnuStrImportICCPCONFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (MainTree.SelectedNode != null)
                {
                    string uniqueKey = MainTree.SelectedNode.Name;
                    string protocol = GlobalData.KeyGenerator.GetProtocol(uniqueKey);
                    GlobalData.ElementType elementType = GlobalData.KeyGenerator.GetElementType(uniqueKey);

                    if (elementType == GlobalData.ElementType.Channel)
                    {
                        if (protocol == GlobalData.ProtocolList.getProtocol("ICCP_Peer"))
                        {
                            configCtlr.ImportFile(uniqueKey, GlobalData.FileType.ICCPConfigFile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
