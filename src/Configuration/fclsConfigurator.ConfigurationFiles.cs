/*
 * Handles the configurator form's file lifecycle: opening a configuration, saving it, and guarding
 * against losing unsaved work, plus menu and toolbar state that depends on the user and on the
 * selected tree node. Opening goes through OpenFile, which first asks CanCloseConfiguration, then
 * calls OpenConfiguration, which clears the tree with Reset before configCtlr loads the file.
 * CanCloseConfiguration may call SaveConfiguration, which can prompt for a file name and retry
 * itself until the name is valid. The shared state is the configurationFile field,
 * ApplicationData.IsConfigSaved, the MRU list in mruManager and the configCtlr controller. Startup
 * (command-line argument or a database-loaded path), drag-and-drop, File New and form closing all
 * pass through the same close check.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using System.IO;
using System.Configuration;
using System.Text.RegularExpressions;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;
using EasyConnect.UserManagement.Entity;


namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// <p><b>Name :</b> setUserMenu </p>
        /// <p><b>Description : </b> This Function disables the Configurator Menu options, depending on the user roles and privileges</p>
        /// </summary>
        /// <returns>void</returns>
        public void setUserMenu()
        {
            // With no logged-in user nothing is hidden, and the menu items keep whatever
            // visibility they already had.
            if (ApplicationData.currentUser != null)
            {
                // Each feature is looked up by key in featureStatusCollection. This method only
                // ever hides items and never shows them again, so calling it for a more privileged
                // user later does not restore anything.
                if (!ApplicationData.currentUser.UserRole.featureStatusCollection[EcConnectFeatureList.OPEN_CONFIG_ACCESS].FeatureEnable)
                {
                    this.conMnuStrOpen.Visible = false;
                    this.conMnuStrImportDeviceConfigFile.Visible = false;
                    this.conMnuStrImportExcel.Visible = false;
                    this.conMnuStrImportProfile.Visible = false;
                    this.conMnuStrLoadRevision.Visible = false;
                }
                if (!ApplicationData.currentUser.UserRole.featureStatusCollection[EcConnectFeatureList.DOWNLOAD_ACCESS].FeatureEnable)
                {
                    this.conMnuStrDownload.Visible = false;
                }
                if (!ApplicationData.currentUser.UserRole.featureStatusCollection[EcConnectFeatureList.UPLOAD_ACCESS].FeatureEnable)
                {
                    this.conMnuStrUploadDeviceConfigFile.Visible = false;
                    this.conMnuStrUpdateDevice.Visible = false;
                }
                if (!ApplicationData.currentUser.UserRole.featureStatusCollection[EcConnectFeatureList.SCAN_ACCESS].FeatureEnable)
                {
                    this.conMnuStrScanDevices.Visible = false;
                }
                // This check is separate from the role checks above: a read-only configuration
                // hides every editing command, whatever the user's role allows.
                if (!ApplicationData.isConfEditable)
                {
                    this.conMnuStrSave.Visible = false;
                    this.conMnuStrSaveRevision.Visible = false;
                    this.conMnuStrAddConverter.Visible = false;
                    this.conMnuStrAddChannel.Visible = false;
                    this.conMnuStrAddConverter.Visible = false;
                    this.conMnuStrAddInput.Visible = false;
                    this.conMnuStrAddOutput.Visible = false;
                    this.conMnuStrAddRChannel.Visible = false;
                    this.conMnuStrAddTChannel.Visible = false;
                    this.conMnuStrAddStation.Visible = false;
                    this.conMnuStrAddVariables.Visible = false;
                    this.conMnuAddServer.Visible = false;
                    this.conMnuAddClient.Visible = false;
                    this.conMnuStrGenerateNodes.Visible = false;
                    this.conMnuStrAddProfile.Visible = false;
                    this.conMnuStrAddPoints.Visible = false;
                    this.conMnuStrAddDialin.Visible = false;
                    this.conMnuStrAddDialup.Visible = false;
                    this.conMnuStrAddSNMP.Visible = false;
                    this.conMnuStrAddRALBETOSettings.Visible = false;
                    this.conMnuStrAddNAT.Visible = false;
                    this.conMnuStrAddVPN.Visible = false;
                    this.conMnuStrCopy.Visible = false;
                    this.conMnuStrPaste.Visible = false;
                    this.conMnuStrDelete.Visible = false;
                    this.conMnuStrChangeRALBETOAdmin.Visible = false;
                    this.conMnuStrConfigureLanSettings.Visible = false;
                    this.conMnuStrAutoMap.Visible = false;

                    // The chained assignment sets every listed item's Visible to false in one
                    // statement.
                    this.conMnuStrImportICDFile.Visible = this.conMnuStrImportSCDFile.Visible = this.conMnuStrImportCIDFile.Visible = this.conMnuStrImportIIDFile.Visible = this.conMnuStrImportICCPCONFile.Visible = this.conMnuStrImportOSICONFile.Visible = this.conMnuStrRetrieve.Visible = this.conMnuStrEdit.Visible = this.conMnuStrModifyTLSSettings.Visible = this.conMnuStrEditLanSettings.Visible = this.conMnuStrSlaveMapping.Visible = this.conMnuEventAndAlarms.Visible = this.conMnuRename.Visible = this.conMnuStrSetPrefernce.Visible = false;
                    this.conMnuStrCopyAll.Visible = false;
                    
                    // Items are hidden by a case-sensitive substring match on their Name. For
                    // example, a name containing "Add" is hidden, but one containing only "add" is
                    // not.
                    foreach (ToolStripMenuItem item in menuFileTreeConfiguration.Items)
                    {
                        if (item.Name.Contains("Add") || item.Name.Contains("Delete") || item.Name.Contains("Edit") || item.Name.Contains("Modify"))
                        {
                            item.Visible = false;

                        }
                    }
                }
            }
        }
        /// <summary>
        /// <p><b>Name :</b> isExcelSupportingEnabled </p>
        /// <p> <b>Desciption : </b>Checks whether the Protocol Master nodes suports the  excel sheet export and import functionality</p>
        /// </summary>
        public bool isExcelSupportingEnabled(string protocolType)
        {
            // Returns true only when protocolType exactly equals one of the 13 protocol strings
            // resolved through ProtocolList.getProtocol. Any other value, including null, gives
            // false.
            if ((protocolType == ProtocolList.getProtocol("IEC_101_Master"))
                || (protocolType == ProtocolList.getProtocol("IEC_103_Master"))
                || (protocolType == ProtocolList.getProtocol("IEC_104_Master"))
                || (protocolType == ProtocolList.getProtocol("Courier_Master"))
                || (protocolType == ProtocolList.getProtocol("DNP_Serial_Master"))
                || (protocolType == ProtocolList.getProtocol("DNP_TCP_Master"))
                || (protocolType == ProtocolList.getProtocol("SPA_Master"))
                || (protocolType == ProtocolList.getProtocol("Modbus_RTU_Master"))
                || (protocolType == ProtocolList.getProtocol("Modbus_TCP_Master"))
                || (protocolType == ProtocolList.getProtocol("SEPAM_Modbus_Master"))
                || (protocolType == ProtocolList.getProtocol("RP570_Master"))
                || (protocolType == ProtocolList.getProtocol("RTK_Master"))
                || (protocolType == ProtocolList.getProtocol("IEC61850_Client")))

                return true;

            else return false;

        }

        /// <summary>
        /// Toggles the settings table. When expanded, the panel height is the button height plus 25
        /// pixels per table row; for example, a 30-pixel button and 4 rows give 130.
        /// </summary>
        private void ExpandOrCollapseBtnSettings()
        {
            if (tableSettings.Visible)
            {
                tableSettings.Visible = false;
                panSettings.Height = btnSettings.Height;
                btnSettings.Image = imgList.Images["arrowDown"];
            }
            else
            {
                tableSettings.Visible = true;
                panSettings.Height = btnSettings.Height + tableSettings.RowCount * 25;
                btnSettings.Image = imgList.Images["arrowUp"];
            }
        }

        /// <summary>
        /// Same toggle as the settings panel, applied to the diagnostics table, panel and button.
        /// </summary>
        private void ExpandOrCollapseBtnDiagnostics()
        {
            if (tableDiagnostics.Visible)
            {
                tableDiagnostics.Visible = false;
                panDiagnostics.Height = btnDiagnostics.Height;
                btnDiagnostics.Image = imgList.Images["arrowDown"];
            }
            else
            {
                tableDiagnostics.Visible = true;
                panDiagnostics.Height = btnDiagnostics.Height + tableDiagnostics.RowCount * 25;
                btnDiagnostics.Image = imgList.Images["arrowUp"];
            }
        }

        /// <summary>
        /// <p><b>Name  : </b> OpenFile </p>
        /// <p><b>Description : </b> This function opens a selected EasyConnect Configuration File and loads the entire configuration tree to the Configurator Screen</p>
        /// </summary>
        public void OpenFile(string file)
        {
            // Declared outside the try so that both the success and the failure branch can build a
            // log entry.
            FileLogStruct fileLogStruct;

            try
            {
                // If the user cancels or the save fails, nothing is loaded. The steps after the
                // try still close the progress form and re-enable the window.
                if (CanCloseConfiguration())
                {
                    // The form is disabled for the whole load so no input reaches it while the
                    // tree is being rebuilt; it is re-enabled after the try.
                    this.Enabled = false;

                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress(Resource.openingfile + " " + Path.GetFileName(file), 5);

                    // Throws if the file is missing or the tree has no first child node. Either
                    // case lands in the catch below.
                    OpenConfiguration(file);
                    // The path goes into the MRU list only after a successful load.
                    mruManager.AddFile(file);
                    // A freshly opened configuration counts as saved, so the next close check does
                    // not prompt.
                    ApplicationData.IsConfigSaved = true;
                    fclsPrgBar.UpdateProgress(Resource.openingfile + " " + Path.GetFileName(file), 100);

                    fileLogStruct = new FileLogStruct();
                    fileLogStruct.path = file;
                    fileLogStruct.filename = Path.GetFileName(file);
                    fileLogStruct.description = Resource.successfullyopenedfile;
                    fileLogStruct.type = FileLogData.FILE_EVENT;
                    configCtlr.writeToLogFile(fileLogStruct);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // A path that failed to open is removed from the MRU list, and a "failed to open"
                // entry is written to the file log.
                mruManager.RemoveFile(file);
                fileLogStruct = new FileLogStruct();
                fileLogStruct.path = file;
                fileLogStruct.filename = Path.GetFileName(file);
                fileLogStruct.description = Resource.failedtoopenfile;
                fileLogStruct.type = FileLogData.FILE_EVENT;
                configCtlr.writeToLogFile(fileLogStruct);

                // Falls back to newConfiguration after a failed load, because OpenConfiguration
                // may already have cleared the tree.
                newConfiguration();
            }

            // These steps run in every path: success, failure, and a refused close check.
            fclsPrgBar.CloseProgressBarForm();
            MainTree.Scrollable = true;
            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// <p><b>Name : </b> CanCloseConfiguration </p>
        /// <p><b>Description : </b> This method Checks whether the  Configuration Can be closed or not</p>
        /// </summary>
        private bool CanCloseConfiguration()
        {
            // Moving focus to the tree makes the currently focused editor control lose focus
            // before the saved-state check runs.
            MainTree.Focus();

            // An online FRTU or MRTU view, or a running HMI application, blocks closing. Each case
            // shows a message and returns false without offering to save.
            if (fclsFRTU.isFRTUOnline)
            {
                MessageBox.Show(Resource.disconnectfrtuonlineview, "FRTU ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (fclsMRTU.isMRTUOnline)
            {
                MessageBox.Show(Resource.disconnectmrtuonlineview, "MRTU ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (isHMIAppRunning())
            {
                MessageBox.Show(Resource.closesynchmibuilderapplication, "HMI  ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The save prompt appears only when saving is enabled, there are unsaved changes, and
            // there is either a file path or at least one device. For example, an untitled
            // configuration with no devices closes without a prompt.
            if (this.toolFileSave.Enabled && !ApplicationData.IsConfigSaved
                && (!string.IsNullOrEmpty(configurationFile) || (configCtlr.GetAllDevices().Count != 0)))
            {
                DialogResult result = MessageBox.Show(
                    Resource.doyouwanttosavetheconfiguration
                    , Resource.save, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // On Yes, closing goes ahead only if the save succeeds; cancelling the save dialog
                // also returns false. On No, closing goes ahead without saving.
                if (result == DialogResult.Yes)
                    if (!SaveConfiguration(false)) return false;

                if (result == DialogResult.Cancel) return false;
            }

            return true;
        }

        /// <summary>
        /// <p><b>Name :</b> SaveConfiguration </p>
        /// <p><b>Description : </b> This method saves the current selected configuration to a file.</p>
        /// </summary>
        private bool SaveConfiguration(bool isSaveAs)
        {
            MainTree.Focus();

            // When the configuration is not editable, nothing is written but the method still
            // returns true, so callers carry on as if the save had succeeded.
            if (ApplicationData.isConfEditable)
            {
                // In Sync5k mode, a plain Save always writes to Config.ecc in the startup folder
                // and skips the dialog. Save As still asks for a name.
                if (Properties.Settings.Default.IsConndFrmSync5k && !isSaveAs)
                {
                    configurationFile = Application.StartupPath + "\\Config.ecc";
                }

                if (string.IsNullOrEmpty(configurationFile) || isSaveAs)
                {
                    MainTree.Focus();
                    SaveFileDialog saveFileDlg = new SaveFileDialog();
                    // Kept so the old path can be restored if the user declines to enter a valid
                    // name.
                    string previousConfigurationFile = configurationFile;
                    saveFileDlg.Title = !isSaveAs ? Resource.savefile : Resource.savefileas;
                    saveFileDlg.Filter = "EasyConnect Configuration(*.ecc)|*.ecc";

                    // Cancelling the dialog leaves configurationFile unchanged and reports failure
                    // to the caller.
                    if (saveFileDlg.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    // Processes pending window messages so the form can repaint after the dialog
                    // closes.
                    Application.DoEvents();
                    configurationFile = saveFileDlg.FileName;
                    string filename1 = Path.GetFileName(configurationFile);
                    // Accepts 1 to 40 characters: letters, digits, whitespace and the listed
                    // punctuation. The check runs on the name as typed, before any extension is
                    // added. "Plant 1.ecc" matches; "Plant+1.ecc" fails because '+' is not in the
                    // set.
                    Regex r = new Regex("^[a-zA-Z0-9'._$#@&!()\\s-]{1,40}$");

                    if (r.IsMatch(filename1))
                    {
                        // The extension check ignores case, so "X.ECC" is kept as it is and "X"
                        // becomes "X.ecc".
                        if (!filename1.ToLower().EndsWith(".ecc"))
                        {
                            configurationFile += ".ecc";
                        }
                        this.Text = "EasyConnect - " + Path.GetFileName(configurationFile);
                    }
                    else
                    {
                        // A name that is only too long gets its own warning. A name that breaks
                        // the character rule gets the Yes/No prompt below instead.
                        if (filename1.Length > 40)
                        {
                            MessageBox.Show(Resource.thefilenameshouldnotexceedmorethan40characters, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            configurationFile = string.Empty;
                            // Clearing the path makes the recursive call show the dialog again
                            // even for a plain Save. Each retry is a new nested call.
                            return SaveConfiguration(isSaveAs);
                        }
                        else
                        {
                            if (MessageBox.Show(Resource.onlyspecialcharacterslikearesupported + "\n" + Resource.pressyestoprovideavalidfilename, Resource.invalidfilename, MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == System.Windows.Forms.DialogResult.Yes)
                            {
                                configurationFile = string.Empty;
                                return SaveConfiguration(isSaveAs);
                            }
                            else
                            {
                                // Declining restores the previous path, writes nothing and
                                // returns false.
                                configurationFile = previousConfigurationFile;
                                return false;
                            }
                        }
                    }
                }

                // Guards the write. Under the branches above, the path is non-empty at this point.
                if (!string.IsNullOrEmpty(configurationFile))
                {
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress(Resource.savingconfiguration + " " + Path.GetFileName(configurationFile), 5);

                    try
                    {
                        // If configCtlr fails to write, the progress form is closed and the
                        // exception is rethrown to the caller. The MRU list and IsConfigSaved are
                        // then not updated.
                        configCtlr.SaveConfiguration(configurationFile);

                        fclsPrgBar.UpdateProgress(Resource.savingconfiguration + " " + Path.GetFileName(configurationFile), 100);

                        FileLogStruct fileLoggerStruct = new FileLogStruct();
                        // Records the save time as "yyyy-MM-dd HH:mm:ss". Reset clears this value
                        // again.
                        ApplicationData.stoptime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        fileLoggerStruct.path = configurationFile;
                        fileLoggerStruct.filename = Path.GetFileName(configurationFile);
                        fileLoggerStruct.description = Resource.successfullysavedfile;
                        fileLoggerStruct.type = FileLogData.FILE_EVENT;
                        configCtlr.writeToLogFile(fileLoggerStruct);

                        // In Sync5k mode the output log goes to the database; otherwise it goes to
                        // the output log file.
                        if (Properties.Settings.Default.IsConndFrmSync5k)
                        {
                            configCtlr.writeToDBLog();
                        }
                        else
                        {
                            configCtlr.writeToOutputLogFile();
                        }
                    }
                    catch (Exception ex)
                    {
                        fclsPrgBar.CloseProgressBarForm();

                        throw ex;
                    }

                    // These two steps run only after the file was written and logged without an
                    // exception.
                    mruManager.AddFile(configurationFile);
                    ApplicationData.IsConfigSaved = true;

                    try
                    {
                        // The cloud file-name dialog is shown only when the user's license enables
                        // cloud save. The progress form is closed first, and closed again after
                        // this block in every non-throwing path.
                        if(ApplicationData.currentUserLicense != null && ApplicationData.currentUserLicense.cloudSave)
                        {
                        fclsPrgBar.CloseProgressBarForm();
                        UserInterface.Configuration.GeneralConfigForms.fclsSetCloudFileName frmSetCloudFileName = new UserInterface.Configuration.GeneralConfigForms.fclsSetCloudFileName(configurationFile);
                        frmSetCloudFileName.ShowDialog();
                        }
                    }
                    catch(Exception ex)
                    {
                        fclsPrgBar.CloseProgressBarForm();
                        throw ex;
                    }

                    fclsPrgBar.CloseProgressBarForm();
                }
            }
            // Reached on success and also when the configuration was not editable.
            return true;
        }

        /// <summary>
        /// <p><b>Name :</b> OpenConfiguration </p>
        /// <p><b>Description :</b> This method opens Configuration file and loads the tree</p>
        /// </summary>
        private void OpenConfiguration(string configFile)
        {
            // A missing file throws before any state changes, and the caller's catch shows the
            // message.
            if (!File.Exists(configFile)) throw new Exception(Resource.thefile + " " + configFile + " " + Resource.notfound);
            // The field is assigned before Reset and the load, so it still holds this path if
            // loading fails afterwards, until something else reassigns it.
            configurationFile = configFile;
            Reset();
            configCtlr.OpenConfiguration(configurationFile);
            // Expects the loaded tree to have a root with at least one child. Otherwise indexing
            // throws, and OpenFile's catch handles it.
            TreeNode firstnode = MainTree.Nodes[0].Nodes[0];
            MainTree.SelectedNode = firstnode;
            firstnode.Expand();
            this.Text = "EasyConnect - " + Path.GetFileName(configurationFile);
        }

        /// <summary>
        /// <p><b>Name :</b> Reset </p>
        /// <p><b>Description : </b> This Method Resets the tree and all the trees selection configuration</p> 
        /// </summary>
        private void Reset()
        {

            // Copy state is cleared together with the tree, the editor panel and the controller
            // state.
            copyPressed = false;
            copyAllPressed = false;
            ApplicationData.stoptime = null;
            MainTree.Nodes.Clear();
            splitContainer1.Panel2.Controls.Clear();
            configCtlr.Reset();
        }

        private void fclsConfigurator_Load(object sender, EventArgs e)
        {
            try
            {
                String[] args = Environment.GetCommandLineArgs();
                // args[0] is the executable path, so a length of 2 means exactly one file
                // argument. Any other count falls through to the database path or to a new
                // configuration.
                if (args.Length == 2)
                {
                    // Marking the configuration as saved first keeps CanCloseConfiguration inside
                    // OpenFile from prompting to save the empty startup state.
                    ApplicationData.IsConfigSaved = true;
                    OpenFile(args[1]);
                }
                else
                {
                    if (ApplicationData.DBloadedFilePath != null)
                    {
                        ApplicationData.IsConfigSaved = true;
                        OpenFile(ApplicationData.DBloadedFilePath);
                    }
                    else
                    {
                        newConfiguration();
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// <p><b>Name :</b> fclsConfigurator_FormClosing </p>
        /// <p> <b>Description : </b> This method gets called when the Configurator is about to close. This creates the closing 
        /// event of Configurator Form.</p>
        /// </summary>
        private void fclsConfigurator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (CanCloseConfiguration())
                {

                    // Closing proceeds only when the close check passes. A refused check sets
                    // Cancel in the else branch.
                    e.Cancel = false;

                    FileLogStruct s1;
                    s1 = new FileLogStruct();
                    // The close log entry records both the start time and this stop time.
                    ApplicationData.stoptime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    s1.description = Resource.applicationclosedbyuser + ApplicationData.starttime + " - " + ApplicationData.stoptime;
                    s1.type = FileLogData.EVENT;
                    configCtlr.writeToLogFile(s1);

                    Reset();

                    // The MRU list is saved to the registry on every successful close.
                    mruManager.SaveToRegistry();
                    // When CoAP threads exist, each is aborted and the process exits at once.
                    // Otherwise the form closes normally.
                    if (ApplicationData.coapThreadList.Count > 0)
                    {
                        foreach (KeyValuePair<string, Thread> threads in ApplicationData.coapThreadList)
                        {
                            threads.Value.Abort();
                        }
                        Application.Exit();
                        Environment.Exit(0);
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // Only the read-only save failure, matched by its message text, cancels the close.
                // Any other exception shows its message and lets the form close, since Cancel
                // stays false.
                if (ex.ToString().Contains("The Configuration File can not be saved in the specified folder as it is marked as read only."))
                    e.Cancel = true;
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void MainTree_AfterSelect(object sender, TreeViewEventArgs e)
        {

            try
            {
                // Shows the editor for the selected node first, then updates the tools for it.
                SelectTreeNodeForm(e.Node);

                updateToolandMenuBarItems(e.Node);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// <p><b>Name : </b> updateToolandMenuBarItems </p>
        /// <p><b>Description</b> This Method update the ToolBar and Menu Items Visibility according to the selected 
        /// node and allows only specific functionality to the node.</p>
        /// </summary>
        public void updateToolandMenuBarItems(TreeNode selectedNode)
        {
            // Every tree node's Tag must hold an ElementType for this cast to succeed.
            ElementType type = (ElementType)selectedNode.Tag;
            bool isSYNC941Selected = false;

            // For these top-level folder nodes no object is looked up, so the flag stays false and
            // every device tool stays enabled.
            if (type == ElementType.Configuration || type == ElementType.Devices || type == ElementType.NetworkDesign || type == ElementType.VPNDesign || type == ElementType.SpecialFunction)
            {
            }
            else
            {
                // The node's Name is the key configCtlr uses to find the underlying object.
                string key = selectedNode.Name;
                GenericObject obj = configCtlr.GetObject(key);
                if (obj.ElementType == ElementType.Converter)
                {
                    if (((Converter)obj).converterType == ConverterList.SYNC941 || ((Converter)obj).converterType == ConverterList.SYNC943)
                    {
                        isSYNC941Selected = true;
                    }
                }
                else
                {

                    // Any other element finds its owning converter through GetParent and checks
                    // that converter's type.
                    if (((Converter)obj.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC941 || ((Converter)obj.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC943)
                    {
                        isSYNC941Selected = true;
                    }
                }

            }
            // All listed device tools and menus are disabled when the converter is SYNC941 or
            // SYNC943, and enabled otherwise.
            this.mnuRALBETOPortSettings.Enabled = this.mnuOptions.Enabled = this.mnuDiagnostics.Enabled = this.mnuSettings.Enabled = this.toolUpload.Enabled = this.toolRestart.Enabled = this.toolScan.Enabled = this.toolIPConfiguration.Enabled = this.toolVersionInfo.Enabled = this.toolStopFirmware.Enabled = this.toolStartFirmware.Enabled = this.toolCipLog.Enabled = this.toolAuditrail.Enabled = this.toolApplyConfig.Enabled = this.toolAPIConf.Enabled = this.toolGenLog.Enabled = this.toolGatewayLog.Enabled = this.toolDownload.Enabled = this.toolDNSConfig.Enabled = this.toolDBDelete.Enabled = this.toolTimeZoneInfo.Enabled = this.toolStrPDCDiagnostics.Enabled = this.toolSyncDBMonitor.Enabled = !isSYNC941Selected;
        }

        private void fclsConfigurator_DragOver(object sender, DragEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void fclsConfigurator_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Only a drag carrying exactly one existing file shows the Move effect. Anything
                // else, including several files, shows None.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    String[] strFiles = (String[])e.Data.GetData(DataFormats.FileDrop);

                    if (strFiles.Length == 1 && File.Exists(strFiles[0]))
                        e.Effect = DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void fclsConfigurator_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    String[] strFiles = (String[])e.Data.GetData(DataFormats.FileDrop);
                    // Opens the first dropped path if it exists. DragEnter has already limited
                    // accepted drags to a single file.
                    if (File.Exists(strFiles[0]))
                    {
                        OpenFile(strFiles[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuViewToolbars_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // The submenu is rebuilt each time it opens, so it lists the current toolbars and
                // their current visibility.
                mnuViewToolbars.DropDownItems.Clear();
                foreach (Control c in toolBarManager.GetControls())
                {
                    Configuration.SupportControls.FloatingToolbar.ToolBarDockHolder dockHolder = toolBarManager.GetHolder(c);
                    // The item text is the toolbar title, and viewToolbarsClicked uses that text
                    // to look up the same holder again.
                    ToolStripMenuItem item = new ToolStripMenuItem(dockHolder.ToolbarTitle, null, new EventHandler(viewToolbarsClicked));
                    item.BackColor = mnuViewToolbars.BackColor;
                    item.Checked = dockHolder.Visible;
                    mnuViewToolbars.DropDownItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void viewToolbarsClicked(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                Configuration.SupportControls.FloatingToolbar.ToolBarDockHolder dockHolder = toolBarManager.GetHolder(item.Text);
                // Shows the toolbar if it is hidden and hides it if it is visible.
                toolBarManager.ShowControl(dockHolder.Control, !dockHolder.Control.Visible);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void File_New_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new configuration starts only after the unsaved-changes check passes.
                if (CanCloseConfiguration()) newConfiguration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
