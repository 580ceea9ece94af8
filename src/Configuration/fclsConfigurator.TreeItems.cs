/*
 * Builds and maintains the configurator's navigation tree (MainTree) and the editing form docked
 * next to it. InsertTreeItem places each node according to its ElementType and stores that type in
 * the node's Tag. SetTreeNodeImage reads the Tag back to pick an icon, and SelectTreeNodeForm
 * casts it to ask configCtlr for the matching form, which it hosts in splitContainer1.Panel2.
 * Update, remove and select look nodes up by key with a deep Find and act only on a single match.
 * The remaining methods open dialogs, store IDs, start a new configuration and add converters,
 * passing most work to configCtlr.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.GeneralForms;
using Microsoft.Win32;
using log4net.Appender;
using System.Net.Sockets;
using System.Diagnostics.Contracts;
using System.Linq;

namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : KryptonForm
    {

        /// <summary>
        /// Returns the new node, or null when the item has no key or its parent key does not
        /// resolve to exactly one node. A Configuration item needs no parent and replaces the whole
        /// tree, so it has to be inserted before any of its children.
        /// </summary>
        public TreeNode InsertTreeItem(string parentKey, TreeItem item)
        {
            // If the element type matches none of the cases below, this unattached node is what
            // gets an image and is returned.
            TreeNode node = new TreeNode();
            TreeNode parentNode = null;

            if (string.IsNullOrEmpty(item.key))
                return null;

            // Find matches node Name, which holds the key, across every level, so a duplicate key
            // anywhere in the tree makes the insert fail.
            if (item.elementType != ElementType.Configuration)
            {
                TreeNode[] nodes = MainTree.Nodes.Find(parentKey, true);
                if (nodes != null && nodes.Length == 1)
                    parentNode = nodes[0];
                else
                    return null;
            }

            switch (item.elementType)
            {
                case ElementType.Configuration:
                    // Clearing discards any previous tree, so the Configuration node always
                    // becomes the sole root.
                    MainTree.Nodes.Clear();
                    node = MainTree.Nodes.Add(item.key, item.text);
                    // The Tag carries the ElementType that SetTreeNodeImage parses and
                    // SelectTreeNodeForm casts; a node without it gets no icon and cannot open a
                    // form.
                    node.Tag = item.elementType;
                    break;

                case ElementType.Devices:
                case ElementType.TestServer:
                case ElementType.Converter:
                case ElementType.ProtocolConfiguration:
                case ElementType.SerialPortSettings:
                case ElementType.Dialup:
                case ElementType.VPNServer:
                case ElementType.VPNClient:
                case ElementType.SNMP:
                case ElementType.RALBETOSettings:
                case ElementType.FireWall:
                case ElementType.NATTable:
                case ElementType.PORTFORWARDTABLE:
                case ElementType.Diagnostics:
                case ElementType.DialinOption:
                case ElementType.HMI:
                case ElementType.HMIPage:
                case ElementType.Channel:
                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                case ElementType.Profile:
                case ElementType.Mapping:
                case ElementType.RChannel:
                case ElementType.TChannel:
                case ElementType.Input:
                case ElementType.Output:
                case ElementType.Server:
                case ElementType.Client:
                case ElementType.FRTUConfiguration:
                case ElementType.MRTUConfiguration:
                case ElementType.DEVSettings:
                case ElementType.APPSettings:
                case ElementType.EventsAndAlarms:
                case ElementType.Network:
                case ElementType.Globals:
                case ElementType.SpecialFunction:
                case ElementType.RFInterface:
                case ElementType.RFSettings:
                case ElementType.SerialPort:
                case ElementType.DataProfile:
                case ElementType.Logging:
                case ElementType.TimeSync:

                    // Channels are kept ahead of the "Events and Alarms" and "Tag List" siblings
                    // when these exist; both are found by display text, not by key.
                    if (item.elementType == ElementType.Channel)
                    {
                        TreeNode nodeEventsAlarms = null;
                        TreeNode nodeTagList = null;

                        foreach (TreeNode temp in parentNode.Nodes)
                        {
                            if (temp.Text == Resource.eventsandalarms)
                                nodeEventsAlarms = temp;
                            if (temp.Text == ("Tag List"))
                                nodeTagList = temp;
                        }

                        if ((nodeEventsAlarms != null) && (nodeTagList != null))
                        {
                            // Count + 1 - 3 equals Count - 2. With 5 children the channel goes in
                            // at index 3, ahead of the last two children.
                            int nIndex = (parentNode.Nodes.Count) + 1 - 3;
                            node = parentNode.Nodes.Insert(nIndex, item.key, item.text);
                            node.Tag = item.elementType;
                        }
                        else if ((nodeEventsAlarms == null) && (nodeTagList == null))
                        {
                            // With neither special sibling present, the channel is simply
                            // appended.
                            node = parentNode.Nodes.Add(item.key, item.text);
                            node.Tag = item.elementType;
                        }
                        else if (((nodeEventsAlarms == null) && (nodeTagList != null)) || ((nodeEventsAlarms != null) && (nodeTagList == null)))
                        {
                            // Count + 1 - 2 equals Count - 1. With 4 children the channel goes in
                            // at index 3, ahead of the last child.
                            int nIndex = (parentNode.Nodes.Count) + 1 - 2;
                            node = parentNode.Nodes.Insert(nIndex, item.key, item.text);
                            node.Tag = item.elementType;
                        }
                    }
                    else if (item.elementType == ElementType.EventsAndAlarms)
                    {
                        // Events and Alarms always becomes the parent's first child.
                        node = parentNode.Nodes.Insert(0, item.key, item.text);
                        node.Tag = item.elementType;
                    }
                    else
                    {
                        node = parentNode.Nodes.Add(item.key, item.text);
                        node.Tag = item.elementType;
                    }
                    break;

                case ElementType.NetworkDesign:
                case ElementType.VPNDesign:
                case ElementType.Settings:
                case ElementType.LanSettings:
                case ElementType.Tunnel:
                case ElementType.Registration:
                case ElementType.SerialPortS1:
                case ElementType.CellularDialUp:
                    // These types are appended in insertion order, the same placement as the plain
                    // case above.
                    node = parentNode.Nodes.Add(item.key, item.text);
                    node.Tag = item.elementType;
                    break;
            }

            // Every path through the switch reaches here, so each returned node gets its icon.
            this.SetTreeNodeImage(node);
            return node;
        }

        /// <summary>
        /// Renames a node only when the key matches exactly one node; no match or several matches
        /// leave the tree unchanged without any signal.
        /// </summary>
        public void UpdateTreeItem(string itmKey, string newText)
        {
            TreeNode[] nodes = MainTree.Nodes.Find(itmKey, true);
            if (nodes != null && nodes.Length == 1)
                nodes[0].Text = newText;
        }

        /// <summary>
        /// Same single-match rule as UpdateTreeItem; removing a node also takes its whole subtree
        /// out of the tree.
        /// </summary>
        public void RemoveTreeItem(string itmKey)
        {
            TreeNode[] nodes = MainTree.Nodes.Find(itmKey, true);
            if (nodes != null && nodes.Length == 1)
                nodes[0].Remove();
        }


        /// <summary>
        /// Maps the node's Tag to an image key. The Tag is turned into a string and parsed by enum
        /// name, so a null or non-ElementType Tag throws inside the try, and the node keeps its
        /// current image.
        /// </summary>
        private void SetTreeNodeImage(TreeNode node)
        {
            try
            {
                string imgName = string.Empty;
                // Keys are looked up in the tree's ImageList by exact name, which is why some
                // carry a ".ico" suffix and others do not.
                switch ((ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(node.Tag)))
                {
                    case ElementType.Configuration: imgName = "configuration"; break;
                    case ElementType.Devices: imgName = "devices"; break;
                    case ElementType.NetworkDesign: imgName = "networkDesign"; break;
                    case ElementType.VPNDesign: imgName = "vpnDesign"; break;
                    case ElementType.TestServer:
                    case ElementType.Converter: imgName = "converter"; break;
                    case ElementType.ProtocolConfiguration:
                    case ElementType.APPSettings: imgName = "protocolConfig"; break;
                    case ElementType.Settings:
                    case ElementType.FRTUConfiguration:
                    case ElementType.MRTUConfiguration:
                    case ElementType.DEVSettings: imgName = "settings"; break;
                    case ElementType.LanSettings: imgName = "lanSettings"; break;
                    case ElementType.SerialPortSettings:
                    case ElementType.SerialPortS1:
                    case ElementType.SerialPort: imgName = "serialPortSettings"; break;
                    case ElementType.Dialup:
                    case ElementType.CellularDialUp: imgName = "dialup"; break;
                    case ElementType.SNMP: imgName = "tChannel"; break;
                    case ElementType.VPNServer: imgName = "vpnServer"; break;
                    case ElementType.VPNClient: imgName = "vpnClient"; break;
                    case ElementType.Diagnostics: imgName = "diagnostics"; break;
                    case ElementType.Channel:
                    case ElementType.SpecialFunction: imgName = "channel"; break;
                    case ElementType.MasterStation:
                    case ElementType.SlaveStation:
                    case ElementType.Tunnel:
                    case ElementType.DataProfile: imgName = "station"; break;
                    case ElementType.Profile: imgName = "profile"; break;
                    case ElementType.Mapping: imgName = "mapping"; break;
                    case ElementType.RChannel:
                    case ElementType.Registration:
                        imgName = "rChannel"; break;
                    case ElementType.TChannel: imgName = "tChannel"; break;
                    case ElementType.Input: imgName = "input"; break;
                    case ElementType.Output: imgName = "output"; break;
                    case ElementType.Server: imgName = "station"; break;
                    case ElementType.Client: imgName = "station"; break;
                    case ElementType.RALBETOSettings: imgName = "ralbetoIcon"; break;
                    case ElementType.FireWall: imgName = "firewallIcon"; break;
                    case ElementType.NATTable: imgName = "natrulesIcon"; break;
                    case ElementType.Network: imgName = "netwrk.ico"; break;
                    case ElementType.Globals: imgName = "globe.ico"; break;
                    case ElementType.HMI: imgName = "web16.ico"; break;
                    case ElementType.EventsAndAlarms: imgName = "event.ico"; break;
                    case ElementType.HMIPage: imgName = "webpage.ico"; break;
                    case ElementType.RFInterface:
                    case ElementType.RFSettings: imgName = "rf.ico"; break;
                    case ElementType.PORTFORWARDTABLE: imgName = "portfwd.ico"; break;

                    case ElementType.Logging: imgName = "Logging.ico"; break;
                    case ElementType.TimeSync: imgName = "timeSync.ico"; break;
                }

                // Types absent from the switch leave imgName empty, so they fall through without
                // touching the node's image keys.
                if (!string.IsNullOrEmpty(imgName))
                {
                    node.ImageKey = imgName;
                    node.SelectedImageKey = imgName;
                }

            }
            catch
            { }

        }

        /// <summary>
        /// Replaces whatever form is hosted in the right panel with the one for the selected node.
        /// Only fclsParameters and fclsTabForm are closed explicitly; any other hosted control is
        /// just detached by the Clear below.
        /// </summary>
        private void SelectTreeNodeForm(TreeNode selectedNode)
        {

            Form prevForm;
            if (splitContainer1.Panel2.Controls.Count > 0)
            {
                if (splitContainer1.Panel2.Controls[0] is Form)
                {
                    prevForm = splitContainer1.Panel2.Controls[0] as Form;
                    if (prevForm is fclsParameters || prevForm is fclsTabForm)
                        prevForm.Close();
                }
            }

            // The panel is emptied before the new form is looked up, so a failure further down
            // leaves it blank.
            splitContainer1.Panel2.Controls.Clear();

            // The Tag is unboxed directly: a null Tag throws NullReferenceException and a Tag of
            // another type throws InvalidCastException.
            ElementType elementType = (ElementType)selectedNode.Tag;
            string parameterKey = selectedNode.Name;
            if (elementType == ElementType.FRTUConfiguration || elementType == ElementType.MRTUConfiguration)
            {
                // FRTU and MRTU configuration nodes edit parameters stored under their parent's
                // key; a node of these types without a parent throws here.
                parameterKey = selectedNode.Parent.Name;
            }
            Form newForm = configCtlr.GetSelectedForm(elementType, parameterKey);

            if (newForm != null)
            {
                // A form must stop being top-level before it can be added to a control collection,
                // or Windows Forms rejects the add.
                newForm.TopLevel = false;
                newForm.Dock = DockStyle.Fill;
                splitContainer1.Panel2.Controls.Add(newForm);
                // When configCtlr returns null, the panel stays empty.
                newForm.Show();
            }

        }

        /// <summary>
        /// Selects and expands a node only on a single key match; the selection change raises the
        /// tree's selection events.
        /// </summary>
        public void SelectTreeItem(string itmKey, bool expandChild)
        {
            TreeNode[] nodes = MainTree.Nodes.Find(itmKey, true);
            if (nodes != null && nodes.Length == 1)
            {
                MainTree.SelectedNode = nodes[0];
                MainTree.SelectedNode.Expand();
            }
        }

        /// <summary>
        /// Rebuilds the form for the current selection. Any error, including having no selected
        /// node, is swallowed after the panel has already been cleared, so the panel is left blank.
        /// </summary>
        public void RefreshSelectedTreeNode()
        {
            try
            {
                SelectTreeNodeForm(MainTree.SelectedNode);
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// overload for device remove.
        /// </summary>
        public void deleteTreeNode(string itmKey, bool expandChild, string deviceName)
        {
            // Unlike RemoveTreeItem, this acts on every node carrying the key whose Text contains
            // deviceName, a case-sensitive substring test. Removing inside the loop is fine
            // because Find returned a separate array.
            TreeNode[] nodes = MainTree.Nodes.Find(itmKey, true);

            foreach (TreeNode n in nodes)
            {
                if (n.Text.Contains(deviceName))
                {
                    n.Remove();
                }
            }

        }

        public void ShowHelpFile()
        {
            try
            {
                // Any exception while opening help is reported to the user instead of being
                // propagated.
                EasyConnectHelp.ShowHelp();
            }
            catch
            {
                MessageBox.Show(Resource.errorinopeningthehelpfile, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        public void setCloudFileID(string ID)
        {
            this.cloudFileID = ID;
        }
        public void setConfBundleID(string ID)
        {
            this.confBundleID = ID;
        }

        public void ShowAboutBox()
        {

            // Shown modally; the dialog result is not used.
            EasyConnect.GeneralForms.fclsAboutBox aboutBoxForm = new EasyConnect.GeneralForms.fclsAboutBox();
            DialogResult dlgResult = aboutBoxForm.ShowDialog();
        }

        private void showOptionsForms(object sender, EventArgs e)
        {
            EasyConnect.GeneralForms.fclsOptions optionsForm = new EasyConnect.GeneralForms.fclsOptions();
            DialogResult dlgResult = optionsForm.ShowDialog();
        }

        private void showRALBETOPortSettings(object sender, EventArgs e)
        {
            // Throws when no node is selected. The element type here is derived from the key
            // through KeyGenerator, not read from the node's Tag.
            string nodeKey = MainTree.SelectedNode.Name;
            if (KeyGenerator.GetElementType(nodeKey) == ElementType.TestServer)
            {
                // Test server nodes are refused with a warning instead of opening the port
                // settings dialog.
                MessageBox.Show(Resource.operationnotsupported, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                UserInterface.GeneralForms.fclsRALBETOPortSettings ralbetoPortSettingsForm = new UserInterface.GeneralForms.fclsRALBETOPortSettings(nodeKey);
                DialogResult dlgResult = ralbetoPortSettingsForm.ShowDialog();
            }


        }

        private void newConfiguration()
        {
            // Order matters: the form is reset first, then the controller creates the
            // configuration and loads the XML into its database, and only then is the file path
            // cleared and the configuration marked as saved, so a fresh configuration does not
            // count as unsaved.
            Reset();
            configCtlr.NewConfiguration();
            configCtlr.load61850XMLtoDB();
            configurationFile = string.Empty;
            this.Text = "EasyConnect";
            ApplicationData.IsConfigSaved = true;

            // Relies on the controller steps above having added a root node; an empty tree throws
            // here.
            TreeNode root = MainTree.Nodes[0];
            MainTree.SelectedNode = root;
            root.Expand();

            FileLogStruct event_log;
            event_log = new FileLogStruct();
            // configurationFile was just cleared, so the log entry records an empty path, and
            // GetFileName of an empty string is also empty.
            event_log.path = configurationFile;
            event_log.filename = Path.GetFileName(configurationFile);
            event_log.description = Resource.openednewfile;
            event_log.type = FileLogData.FILE_EVENT;
            configCtlr.writeToLogFile(event_log);


        }

        /// <summary>
        /// The converter is added only when the controller allows another device; otherwise nothing
        /// happens and no message is shown here.
        /// </summary>
        private void AddConverter(ConverterList converterType)
        {
            if (configCtlr.CanAddDevice())
            {
                configCtlr.AddConverter(converterType);
            }

        }

    }

}
