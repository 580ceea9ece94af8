/*
 * Context-menu and keyboard handlers for the configuration tree, each working on the currently
 * selected MainTree node, whose Name is a key that KeyGenerator splits into device ID, element
 * type, protocol or converter type, and whose Tag holds an ElementType name. Most handlers hand
 * the real work to configCtlr and show any exception in a message box instead of letting it
 * escape. Copy, Copy All and Paste share state through form fields: the copy handlers record the
 * source node, its XML path, parent key, protocol folder and event/alarm folder, and the paste
 * handler passes those values to fclsMultipleCopies. Deletion from the Delete key is gated by the
 * canDel field, which MainTree_KeyDown clears, delCheck sets from the node's type and protocol,
 * and deleteItem then acts on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface;
using EasyConnect.UserInterface.Configuration;
using EasyConnect.UserInterface.Configuration.DeviceMgmt;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration;
using EasyConnect.DBManagement;
using Excel = Microsoft.Office.Interop.Excel;
using System.Xml.XPath;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using ICSharpCode.SharpZipLib.Core;

namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Auto generate the required 941 files for SYNC941 Converter, otherwise update the device
        /// </summary>
        /// <param name="selectedElementKey">Selected TreeNode Key</param>
        /// <param name="showForm">Showform value</param>
        public void updateDevice(string selectedElementKey, bool showForm)
        {
            // An empty device ID means the key does not sit under a device, so there is no
            // converter to inspect and the request goes straight to the update form or to a direct
            // update call.
            if (string.IsNullOrEmpty(KeyGenerator.GetDeviceID(selectedElementKey)))
            {
                if (showForm)
                    configCtlr.ShowUpdateDevForm(selectedElementKey, true);
                else
                    configCtlr.Communicate(selectedElementKey, ButtonID.VELDARIO_UPDATE);
            }
            else
            {
                Converter converter = null;
                // The selected element is looked up by its full key in the object table of the
                // controller that owns its device; a key missing from that table fails here and
                // the exception leaves this method.
                GenericObject selectedGenObj = configCtlr.GetDeviceController(KeyGenerator.GetDeviceID(selectedElementKey)).getHTObjects()[selectedElementKey];
 
                // A node below a converter climbs to its nearest Converter ancestor, while a
                // converter node is cast directly, so the type check below always looks at the
                // owning converter.
                if (selectedGenObj.ElementType != ElementType.Converter)
                {
                    converter = selectedGenObj.GetParent(ElementType.Converter) as Converter;
                }
                else
                {
                    converter = selectedGenObj as Converter;
                }
                // SYNC941 and SYNC943 converters are not updated at all; their files are generated
                // into the win32 folder under the application's startup directory instead.
                if (converter.converterType == ConverterList.SYNC941 || converter.converterType == ConverterList.SYNC943)
                {
                    configCtlr.generate941files(converter, System.Windows.Forms.Application.StartupPath + "\\win32");
                }//if
                else
                {
                    // For all other converter types showForm picks the path: true opens the update
                    // form for the key, false sends the update command without a form.
                    if (showForm)
                        configCtlr.ShowUpdateDevForm(selectedElementKey, true);
                    else
                        configCtlr.Communicate(selectedElementKey, ButtonID.VELDARIO_UPDATE);
                }//else
            }
        }

        /// <summary>
        /// conMnuStrAddDialup Click event to add Dialup
        /// </summary>
        private void conMnuStrAddDialup_Click(object sender, EventArgs e)
        {
            try
            {
                // The new Dialup child is created under the selected node in the model first, and
                // only then inserted into the tree under the same parent key.
                string parentKey = MainTree.SelectedNode.Name;
                TreeItem ti = configCtlr.AddConverterChilds(parentKey, ElementType.Dialup);
                TreeNode tnode = InsertTreeItem(parentKey, ti);
                // InsertTreeItem can return null, in which case the selection stays where it was.
                if (tnode != null)
                {
                    MainTree.SelectedNode = tnode;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by the controller when a Dialup cannot be
                // added here, is reported to the user rather than rethrown.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// conMnuStrAddVPN Click event to add VPN
        /// </summary>
        private void conMnuStrAddVPN_Click(object sender, EventArgs e)
        {
            try
            {
                // The controller decides where the VPN goes; this handler does not pass the
                // selected node.
                configCtlr.AddVPN();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// conMnuStrEdit Click event to Edit a Node
        /// </summary>
        private void conMnuStrEdit_Click(object sender, EventArgs e)
        {
            try
            {
                String key = MainTree.SelectedNode.Name;
                // VPNDesign and HMIPage are checked separately; a selected node of any other type
                // makes this handler do nothing.
                if (KeyGenerator.GetElementType(key) == ElementType.VPNDesign)
                {
                    configCtlr.EditVPNDesign();
                }
                if (KeyGenerator.GetElementType(key) == ElementType.HMIPage)
                {
                    string deviceId = KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);
                    DeviceController dc = configCtlr.GetDeviceController(deviceId);

                    // Before a page is edited the configuration must be on disk when there is
                    // something unsaved: the Save button is enabled, the saved flag is false, and
                    // either a configuration file name exists or at least one device is
                    // configured.
                    if (toolFileSave.Enabled && !ApplicationData.IsConfigSaved && (!string.IsNullOrEmpty(configurationFile) || configCtlr.GetAllDevices().Count != 0))
                    {
                        // With no file name yet the user is asked first; Cancel leaves the handler
                        // before any progress bar is shown.
                        if (string.IsNullOrEmpty(configurationFile))
                        {
                            if (MessageBox.Show(Resource.configurationfilehastobesaved, Resource.adddiagram, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel) return;
                        }
                        // A failed or abandoned save returns false and skips the page editor
                        // entirely.
                        if (SaveConfiguration(false))
                        {
                            string elementKey = MainTree.SelectedNode.Name;
                            fclsEditPage fclsEditPageObj = new fclsEditPage(elementKey);

                            if (fclsEditPageObj.ShowDialog() == DialogResult.OK)
                            {
                                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                                object[] newPageDetails = fclsEditPageObj.getPageDetails();
                                // The page details hold two names; when the first and second
                                // differ, the second becomes the node's display text before the
                                // HMI configuration is reopened.
                                if (newPageDetails[0].ToString() != newPageDetails[1].ToString())
                                {
                                    MainTree.SelectedNode.Text = newPageDetails[1].ToString();
                                }
                                openHMIConfiguration(MainTree.SelectedNode);
                            }
                        }
                    }
                    else
                    {
                        // No save is needed on this path, so the editor opens directly for the
                        // selected page key.
                        string elementKey = MainTree.SelectedNode.Name;
                        fclsEditPage fclsEditPageObj = new fclsEditPage(elementKey);

                        if (fclsEditPageObj.ShowDialog() == DialogResult.OK)
                        {
                            fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                            object[] newPageDetails = fclsEditPageObj.getPageDetails();
                            if (newPageDetails[0].ToString() != newPageDetails[1].ToString())
                            {
                                MainTree.SelectedNode.Text = newPageDetails[1].ToString();
                                // Only this path refreshes the tree node after a rename; the path
                                // that saved first sets the text without a refresh.
                                RefreshSelectedTreeNode();
                            }
                            openHMIConfiguration(MainTree.SelectedNode);
                        }
                    }

                    // Reached whether the editor returned OK or not, so the progress bar opened
                    // after an OK is closed in both branches.
                    fclsPrgBar.CloseProgressBarForm();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// conMnuStrExportECCert Click event to Export EC certificates
        /// </summary>
        private void conMnuStrExportECCert_Click(object sender, EventArgs e)
        {
            try
            {
                String key = MainTree.SelectedNode.Name;
                // Only a VPNDesign node exports certificates; for other node types the handler
                // just falls through to closing the progress bar.
                if (KeyGenerator.GetElementType(key) == ElementType.VPNDesign)
                {
                    FolderBrowserDialog fd = new FolderBrowserDialog();
                    // Cancelling the folder picker returns before the progress bar opens and
                    // before the close call at the end.
                    if (fd.ShowDialog() != DialogResult.OK)
                        return;
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    // Progress jumps from 10 to 100 around the single export call; there is no
                    // finer reporting.
                    fclsPrgBar.UpdateProgress(Resource.creatingthefiles, 10);
                    configCtlr.ExportECCertFiles(fd.SelectedPath);
                    fclsPrgBar.UpdateProgress(Resource.creatingthefiles, 100);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Outside the try block, so the bar is also closed after an export error has been
            // shown.
            fclsPrgBar.CloseProgressBarForm();
        }

        /// <summary>
        /// conMnuStrAddSNMP Click event to add SNMP
        /// </summary>
        private void conMnuStrAddSNMP_Click(object sender, EventArgs e)
        {
            try
            {
                String parentKey = MainTree.SelectedNode.Name;
                // Same flow as adding a Dialup: create the SNMP child in the model, insert it into
                // the tree, then select it if insertion returned a node.
                TreeItem ti = configCtlr.AddConverterChilds(parentKey, ElementType.SNMP);
                TreeNode tnode = InsertTreeItem(parentKey, ti);
                if (tnode != null)
                {
                    MainTree.SelectedNode = tnode;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// conMnuStrIEC61850DataConcentrator Click event to Add IEC61850DataConcentrator
        /// </summary>
        private void conMnuStrIEC61850DataConcentrator_Click(object sender, EventArgs e)
        {
            // The controller first decides whether a data concentrator is allowed under this key;
            // no exception handling wraps this handler.
            string converterKey = MainTree.SelectedNode.Name;
            if (configCtlr.CanAddIEC61850DataConcentrator(converterKey))
            {
                configCtlr.addIEC61850DataConcentrator(MainTree.SelectedNode.Name);
            }
            else
            {
                MessageBox.Show("IEC61850 DataConcentrator cannot be added here", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrAutoMap Click event to Autmap
        /// </summary>
        private void conMnuStrAutoMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Auto-mapping works on the parent of the selected node; a root node has no
                // parent, so the resulting exception is caught and shown as a warning.
                TreeNode parentnode = MainTree.SelectedNode.Parent;
                configCtlr.ShowAutoMapForm(parentnode.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrExportExcel Click event to Export data to Excel
        /// </summary>
        private void conMnuStrExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The export target is chosen by the controller from the selected key.
                configCtlr.ExportToExcel(MainTree.SelectedNode.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrImportExcel Click event to Import data from Excel
        /// </summary>
        private void conMnuStrImportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                String excelFileName = string.Empty;
                String WorkSheetName = string.Empty;
                String WorkSheetType = string.Empty;
                OpenFileDialog opendialog = new OpenFileDialog();
                // Only .xlsx workbooks are offered in the picker.
                opendialog.Filter = "Excel Files(*.xlsx)|*.xlsx";
                opendialog.Title = Resource.importexcel;
                if (opendialog.ShowDialog() == DialogResult.OK)
                {
                    excelFileName = opendialog.FileName;
                    // The chosen workbook is imported into the element named by the selected key;
                    // cancelling the picker imports nothing.
                    configCtlr.ImportExcel(MainTree.SelectedNode.Name, excelFileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrCopy Click event to Copy the selected Node
        /// </summary>
        private void conMnuStrCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy and Copy All are mutually exclusive; the flags tell the paste handler which
                // paste path to take.
                copyPressed = true;
                copyAllPressed = false;
                // Both folder paths are cleared first so values from an earlier copy are never
                // passed on to a paste of a node that has none.
                protocolfilePath = String.Empty;
                eventAlarmFolderPath = String.Empty;

                TreeNode node = MainTree.SelectedNode;
                // The source node itself is kept because the paste handler reads its Tag to learn
                // the copied element type, even though the paste target is a different node.
                selectedType = node;
                filePath = configCtlr.getXmlFilePath(node.Name.ToString());
                
                // The Tag must be the exact name of an ElementType member, or Enum.Parse throws
                // and the copy is reported as failed with the flags already set.
                ElementType eletype = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(node.Tag));
                // The parent's key is recorded for the paste; a node without a parent throws here.
                channelName = node.Parent.Name.ToString();
                copyNodeName = node.Name;
                selectedFirstType = eletype;
             
                // A converter copy also carries its event/alarm database folder, the Protocols
                // folder beside its XML file, and its web-server settings.
                if (eletype == ElementType.Converter)
                {
                    string deviceId = KeyGenerator.GetDeviceID(node.Name);
                    eventAlarmFolderPath = ProjectFileController.Instance().GetEventAndAlarmDBFolder(deviceId);
                    // Strips the file name from the XML path to get its folder, so
                    // "C:\p\dev\cfg.xml" gives "C:\p\dev" and the Protocols folder is looked for
                    // at "C:\p\dev\Protocols".
                    String fileName = filePath.Remove(filePath.LastIndexOf("\\"));
                    if (Directory.Exists(fileName + "\\Protocols"))
                    {
                        protocolfilePath = fileName + "\\Protocols";
                    }
                    // Web-server settings are written to file only when the converter has a
                    // settings object, so the copy picks up the current settings.
                    if (configCtlr.GetConverterObj(deviceId).GetWebServrSettingsObj()!=null)
                    {
                        configCtlr.GetDeviceController(deviceId).SaveWebServerSettingsFile();
                    }
                    // The device configuration is exported to the recorded XML path so the paste
                    // works from current data rather than from the last save.
                    configCtlr.ExportDeviceConfigFile(node.Name, filePath);
                }
                else if (eletype == ElementType.Channel)
                {
                    String fileName = filePath.Remove(filePath.LastIndexOf("\\"));
                    if (Directory.Exists(fileName + "\\Protocols"))
                    {
                        // Each Protocols subfolder is tested against the second '$'-separated part
                        // of the node key; with a key "a$b$c" the part is "b".
                        string[] folderPath = Directory.GetDirectories(fileName + "\\Protocols");
                        for (int i = 0; i < folderPath.Length; i++)
                        {
                            string folder = folderPath[i];
                            string[] str = node.Name.Split(new char[] { '$' });
                            // Contains is a substring test on the whole folder path and the loop
                            // does not stop, so when several folders match the last one wins; with
                            // no match the path stays empty.
                            if (folder.Contains(str[1]))
                            {
                                protocolfilePath = folder;
                            }
                        }
                    }
                    configCtlr.ExportDeviceConfigFile(node.Name, filePath);
                    // A channel copy exports the channel file in addition to the device
                    // configuration.
                    configCtlr.ExportChannelFile(node.Name, filePath);
                }
                else if (eletype == ElementType.MasterStation || eletype == ElementType.SlaveStation)
                {
                    // Stations use the same Protocols folder search as channels, keyed on the
                    // second '$' part of their own key.
                    String fileName = filePath.Remove(filePath.LastIndexOf("\\"));
                    if (Directory.Exists(fileName + "\\Protocols"))
                    {
                        string[] folderPath = Directory.GetDirectories(fileName + "\\Protocols");
                        for (int i = 0; i < folderPath.Length; i++)
                        {
                            string folder = folderPath[i];
                            string[] str = node.Name.Split(new char[] { '$' });
                            if (folder.Contains(str[1]))
                            {
                                protocolfilePath = folder;
                            }
                        }
                    }
                    configCtlr.ExportDeviceConfigFile(node.Name, filePath); 
                    // Station data is exported separately from the device configuration so both
                    // are available to the paste.
                    configCtlr.ExportNodeData(node.Name, filePath);
                }
                else if (eletype == ElementType.HMIPage)
                {
                    string deviceId = KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);
                    // An HMI page copy replaces the XML path with the page's text file in the
                    // device's HMI folder, named after the node's display text.
                    filePath = ProjectFileController.Instance().GetHMIFolder(deviceId) + "\\" + node.Text + ".txt";
                }
                else if (eletype == ElementType.HMI)
                {
                    string deviceId = KeyGenerator.GetDeviceID(MainTree.SelectedNode.Name);
                    // A whole HMI copy points at the HMI folder itself and first saves the
                    // web-server settings file for that device.
                    filePath = ProjectFileController.Instance().GetHMIFolder(deviceId);
                    configCtlr.GetDeviceController(deviceId).SaveWebServerSettingsFile();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrPaste Click event to Paste the Selected Node
        /// </summary>
        private void conMnuStrPaste_Click(object sender, EventArgs e)
        {

            try
            {
                // A fresh copy dialog is created on each paste, so it holds no state from a
                // previous paste.
                fclsMultipleCopies copy = new fclsMultipleCopies();
                TreeNode selectedNode = MainTree.SelectedNode;
                string key = selectedNode.Name.ToString();

                // The element type comes from the copied source node, not from the paste target.
                ElementType eletype = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(selectedType.Tag));
                // A single copy shows the multiple-copies dialog filled with the recorded copy
                // state; an OK result needs no further work here.
                if (copyPressed)
                {
                    copy.displayform(configCtlr, selectedNode, filePath, eletype, channelName,copyNodeName,protocolfilePath, eventAlarmFolderPath);
                    if (copy.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
                else if (copyAllPressed)
                {
                    // A Copy All paste is confirmed first; only Yes starts it, while No and Cancel
                    // do nothing.
                    DialogResult copyAll = MessageBox.Show(Resource.doyouwanttopasteselectednodes, Resource.copyingstation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (copyAll == DialogResult.Yes)
                    {
                        copy.initCopyAll(configCtlr, selectedNode, filePath, eletype, channelName,copyNodeName,protocolfilePath, eventAlarmFolderPath);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrCopyAll Click event to Copy all the Nodes
        /// </summary>
        private void conMnuStrCopyAll_Click(object sender, EventArgs e)
        {

            try
            {
                // Copy All records the same shared state as Copy with the flags reversed, so the
                // next paste takes the Copy All path.
                copyAllPressed = true;
                copyPressed = false;
                protocolfilePath = String.Empty;
                eventAlarmFolderPath = String.Empty;
                TreeNode node = MainTree.SelectedNode;
                selectedType = node;
                filePath = configCtlr.getXmlFilePath(node.Name.ToString());
                
                ElementType eletype = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(node.Tag));
                channelName = node.Parent.Name.ToString();
                copyNodeName = node.Name;
                selectedFirstType = eletype;
                // Only a channel source exports files and looks for a protocol folder; for other
                // types Copy All just records the node, path and names.
                if (eletype == ElementType.Channel)
                {
                    String fileName = filePath.Remove(filePath.LastIndexOf("\\"));
                    if (Directory.Exists(fileName + "\\Protocols"))
                    {
                        string[] folderPath = Directory.GetDirectories(fileName + "\\Protocols");
                        for (int i = 0; i < folderPath.Length; i++)
                        {
                            string folder = folderPath[i];
                            string[] str = node.Name.Split(new char[] { '$' });
                            if (folder.Contains(str[1]))
                            {
                                protocolfilePath = folder;
                            }
                        }
                    }
                    configCtlr.ExportDeviceConfigFile(node.Name, filePath);
                    configCtlr.ExportChannelFile(node.Name, filePath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrModifyTLSSettings_Click Click event to Modify TLS Settings
        /// </summary>
        private void conMnuStrModifyTLSSettings_Click(object sender, EventArgs e)
        {
            try
            {
                string key = MainTree.SelectedNode.Name;
                TreeNode node = MainTree.SelectedNode;
                ElementType eletype = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(node.Tag));
                GenericObject selectedObj;
                // Only channels and stations have TLS settings to modify; any other selected type
                // is ignored.
                if (eletype == ElementType.Channel)
                {
                    // The cast assumes the object behind a Channel-tagged key is a Channel; a
                    // mismatch throws and is shown as a warning.
                    selectedObj = (Channel)configCtlr.GetObject(key);
                    configCtlr.ModifyTLS(eletype, selectedObj);
                }
                if (eletype == ElementType.MasterStation || eletype == ElementType.SlaveStation)
                {
                    selectedObj = (Station)configCtlr.GetObject(key);
                    configCtlr.ModifyTLS(eletype, selectedObj);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrExportTLSCertificate_Click Click event to Export TLS Certificates
        /// </summary>
        private void conMnuStrExportTLSCertificate_Click(object sender, EventArgs e)
        {
            try
            {
                string key = MainTree.SelectedNode.Name;
                TreeNode node = MainTree.SelectedNode;
                ElementType eletype = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(node.Tag));
                GenericObject selectedObj;
                // Unlike the TLS modify handler, export passes the object for any node type and
                // lets the controller decide what to do with it.
                selectedObj = configCtlr.GetObject(key);
                configCtlr.ExportTLSCertificates(eletype, selectedObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs as the submenu opens so its entries reflect the selected converter; the same
        /// pattern repeats for each converter-series submenu below.
        /// </summary>
        private void ConMnuStrModifySYNC1000Series_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                ConverterList converterType = KeyGenerator.GetConverter(MainTree.SelectedNode.Name);
                ConverterList converterTag;
                foreach (ToolStripMenuItem item in ConMnuStrModifySYNC1000Series.DropDownItems)
                {
                    // Each entry's Tag must be the exact name of a ConverterList member, otherwise
                    // parsing throws and the error is shown while the menu opens.
                    converterTag = (ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(item.Tag));
                    // The entry for the converter's current type is disabled and all others
                    // enabled, so a converter whose type matches one entry's Tag can switch to any
                    // other entry but not to its own type.
                    item.Enabled = (converterType != converterTag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same enabling rule as the other series submenus, applied to the OEM converter entries.
        /// </summary>
        private void ConMnuStrModifySYNCOEM_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                ConverterList converterType = KeyGenerator.GetConverter(MainTree.SelectedNode.Name);
                ConverterList converterTag;
                foreach (ToolStripMenuItem item in ConMnuStrModifySYNCOEM.DropDownItems)
                {
                    converterTag = (ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(item.Tag));
                    item.Enabled = (converterType != converterTag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Same enabling rule, applied to the entries of the SYNC1700 submenu.
        /// </summary>
        private void ConMnuStrModifySYNC1700_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                ConverterList converterType = KeyGenerator.GetConverter(MainTree.SelectedNode.Name);
                ConverterList converterTag;
                foreach (ToolStripMenuItem item in ConMnuStrModifySYNC1700.DropDownItems)
                {
                    converterTag = (ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(item.Tag));
                    item.Enabled = (converterType != converterTag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same enabling rule, applied to the entries of the 2000-series submenu.
        /// </summary>
        private void ConMnuStrModifySYNC2000Series_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                ConverterList converterType = KeyGenerator.GetConverter(MainTree.SelectedNode.Name);
                ConverterList converterTag;
                foreach (ToolStripMenuItem item in ConMnuStrModifySYNC2000Series.DropDownItems)
                {
                    converterTag = (ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(item.Tag));
                    item.Enabled = (converterType != converterTag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same enabling rule; note that this handler walks the ConMnuStrModifySYNC3000Series
        /// item's entries.
        /// </summary>
        private void ConMnuStrModifySYNC3000_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                ConverterList converterType = KeyGenerator.GetConverter(MainTree.SelectedNode.Name);
                ConverterList converterTag;
                foreach (ToolStripMenuItem item in ConMnuStrModifySYNC3000Series.DropDownItems)
                {
                    converterTag = (ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(item.Tag));
                    item.Enabled = (converterType != converterTag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same enabling rule, applied to the entries of the SYNC4000 submenu.
        /// </summary>
        private void ConMnuStrModifySYNC4000_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                ConverterList converterType = KeyGenerator.GetConverter(MainTree.SelectedNode.Name);
                ConverterList converterTag;
                foreach (ToolStripMenuItem item in ConMnuStrModifySYNC4000.DropDownItems)
                {
                    converterTag = (ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(item.Tag));
                    item.Enabled = (converterType != converterTag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrSlaveMapping_CheckedChanged Event
        /// </summary>
        private void conMnuStrSlaveMapping_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = MainTree.SelectedNode;
                Station stationObj = (Station)configCtlr.GetObject(selectedNode.Name);
                // Checking the item always enables slave mapping on the station object.
                if (conMnuStrSlaveMapping.Checked)
                {
                    stationObj.isSlaveMappingEnabled = true;
                }
                else if (!configCtlr.IsChildExists(selectedNode.Name, ElementType.Profile))
                {
                    stationObj.isSlaveMappingEnabled = false;
                }
                else if ((!conMnuStrSlaveMapping.Checked) && (configCtlr.IsChildExists(selectedNode.Name, ElementType.Profile)))
                {
                    // With a Profile child present the uncheck is refused: the flag stays true,
                    // the item is checked again and the user is told to delete the profile first.
                    stationObj.isSlaveMappingEnabled = true;
                    // Setting the state back to Checked changes Checked and so runs this handler
                    // again, which takes the first branch and sets the flag to true once more.
                    conMnuStrSlaveMapping.CheckState = CheckState.Checked;
                    MessageBox.Show(Resource.deletetheprofileanddisableslavetoslavemapping, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// conMnuStrLocateScripts_Click Click event to locate scripts
        /// </summary>
        private void conMnuStrLocateScripts_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = MainTree.SelectedNode;
                string deviceid = KeyGenerator.GetDeviceID(node.Name);
                // Script location needs a device; a key without a device ID does nothing.
                if (!string.IsNullOrEmpty(deviceid))
                    configCtlr.LocateDialScript(deviceid);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// delCheck method to check if the Node can be deleted
        /// </summary>
        private void delCheck(TreeNode node)
        {
            // A null node, a missing Tag or an empty key leaves canDel unchanged, so the caller's
            // earlier false value stands.
            if (node != null && node.Tag != null && !string.IsNullOrEmpty(node.Name))
            {
                ElementType type = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(node.Tag));

                String key = node.Name;
                // The protocol starts as the "NULL" protocol entry and is only replaced for
                // channels and stations, the types whose keys carry a protocol.
                String prot = ProtocolList.getProtocol("NULL");
                switch (type)
                {
                    case ElementType.VPNDesign:
                    case ElementType.Converter:
                    case ElementType.Dialup:
                    case ElementType.SNMP:
                    case ElementType.Channel:
                    case ElementType.Profile:
                    case ElementType.Mapping:
                    case ElementType.RChannel:
                    case ElementType.TChannel:
                    case ElementType.Input:
                    case ElementType.Output:
                    case ElementType.Server:
                    case ElementType.Client:
                    case ElementType.Globals:
                        // Every listed type is deletable by default, with two exceptions checked
                        // next.
                        canDel = true;
                        if (type == ElementType.Channel)
                        {
                            prot = KeyGenerator.GetProtocol(key);
                            // Channels using the FRTU_IO, MRTU_IO, GlobalMaster or
                            // LogicEngineMaster protocols cannot be deleted.
                            if (prot == ProtocolList.getProtocol("FRTU_IO")
                                || prot == ProtocolList.getProtocol("MRTU_IO")
                                || prot == ProtocolList.getProtocol("GlobalMaster")
                                || prot == ProtocolList.getProtocol("LogicEngineMaster"))
                                canDel = false;
                        }
                        if (type == ElementType.Globals)
                        {
                            string deviceId = KeyGenerator.GetDeviceID(key);
                            Converter converterObj = configCtlr.GetConverterObj(deviceId);
                            // The Globals node stays while its converter still has at least one
                            // logic-enabled channel; only an empty list allows deletion.
                            if (converterObj.getLogicEnabledChannelList().Count != 0)
                            {
                                canDel = false;
                            }
                        }
                        break;
                    case ElementType.MasterStation:
                    case ElementType.SlaveStation:
                        // Stations are deletable unless their protocol is ICCP_Peer; element types
                        // not named in this switch are never made deletable.
                        prot = KeyGenerator.GetProtocol(key);
                        canDel = true;
                        if (prot == ProtocolList.getProtocol("ICCP_Peer"))
                            canDel = false;
                        break;
                }
            }
        }

        private void MainTree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Collapsing a node also selects it, so later context-menu actions act on the
            // collapsed node; hasCollapsed records that a collapse happened.
            MainTree.SelectedNode = e.Node;
            hasCollapsed = true;
        }
        
        private void MainTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete && MainTree.SelectedNode != null)
            {
                // canDel is cleared before the check because delCheck only ever sets it, and
                // leaves it untouched for types it does not handle.
                canDel = false;
                delCheck(MainTree.SelectedNode);

                if (canDel)
                {
                    deleteItem(MainTree.SelectedNode);
                    // Cleared again after deleting so a true value cannot carry over to a later
                    // key press or handler.
                    canDel = false;
                }
            }
        }
    }
}
