/*
 * These handlers serve the context menu of the configurator's main tree. MainTree_MouseUp selects
 * the right-clicked node and shows the menu that getContextMenu builds for it. Each menu handler
 * then takes MainTree.SelectedNode.Name as the element key, often decodes the protocol and element
 * type from it with KeyGenerator, and calls configCtlr to add, modify, delete, import, export or
 * update. The add handlers place the TreeItem that configCtlr returns with InsertTreeItem and move
 * the selection to the new node. State shared across handlers is the tree selection, the
 * hasCollapsed flag, ApplicationData.IsConfigSaved and configurationFile, and every handler except
 * MainTree_MouseUp shows any exception's message in a message box.
 */
using EasyConnect.Configuration;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.DBConversions;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml;

namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Handlers

        #region OSIConfigurationUtility Click
        /// <summary>
        /// Imports an OSI configuration file for the selected node. It passes the node key and
        /// FileType.OSIConfigFile to configCtlr.ImportFile. Both the protocol and the element type
        /// are parsed from the key, so the node Tag is never read here.
        /// </summary>
        private void conMnuStrImportOSICONFile_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected node the handler does nothing, which also keeps the Name read
                // below from throwing.
                if (MainTree.SelectedNode != null)
                {
                    string key = MainTree.SelectedNode.Name;
                    // The protocol is a string, so the test below compares its text with the text
                    // that ProtocolList.getProtocol returns for the same protocol name.
                    string protocol = KeyGenerator.GetProtocol(key);
                    ElementType type = KeyGenerator.GetElementType(key);
                    // The OSI file is imported only on an ICCP peer channel; on any other node the
                    // click does nothing.
                    if (type == ElementType.Channel && protocol == ProtocolList.getProtocol("ICCP_Peer"))
                        configCtlr.ImportFile(key, EasyConnect.GlobalData.FileType.OSIConfigFile);
                }
            }
            catch (Exception ex)
            {
                // An exception from parsing the key or from the import is shown as a warning, and
                // the handler then returns normally.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);               
            }
        }
        
        #endregion OSIConfigurationUtility Click

        #region ICCP Configuration Utility Click

        /// <summary>
        /// Opens the ICCP configuration utility for the selected node. It uses the same guard as
        /// the OSI import: the key must decode to a channel whose protocol is the ICCP peer
        /// protocol.
        /// </summary>
        private void conMnuStrICCPConfigUtility_Click(object sender, EventArgs e)
        {
            try
            {
                if (MainTree.SelectedNode != null)
                {
                    string key = MainTree.SelectedNode.Name;
                    string protocol = KeyGenerator.GetProtocol(key);
                    ElementType type = KeyGenerator.GetElementType(key);
                    // Both conditions must hold. An ICCP peer node of another element type, such
                    // as a station, is ignored without any message.
                    if (type == ElementType.Channel && protocol == ProtocolList.getProtocol("ICCP_Peer"))
                        configCtlr.OpenICCPConfigUtility(key);
                }
            }
            catch (Exception ex)
            {
                // Errors from the utility call are shown as warnings and are not rethrown.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region SEL File Export
        /// <summary>
        /// Retrieves the profile of the selected node with configCtlr.RetrieveProfile, the same
        /// call conMnuStrRetrieve_Click makes. The key is passed without a selection, protocol or
        /// type check in this handler, so with no selected node the Name read throws and the catch
        /// shows the message.
        /// </summary>
        private void conMnuStrRetrieveSELFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.RetrieveProfile(MainTree.SelectedNode.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
                
        }
        #endregion

        #region SEL File Import

        /// <summary>
        /// Imports a SEL file for the selected node by passing its key and FileType.SELFile to
        /// configCtlr.ImportFile.
        /// </summary>
        private void conMnuStrImportSELFile_Click(object sender, EventArgs e)
        {
            try
            {
                // No selection means no import and no message.
                if (MainTree.SelectedNode != null)
                {
                    string key = MainTree.SelectedNode.Name;
                    string protocol = KeyGenerator.GetProtocol(key);
                    ElementType type = KeyGenerator.GetElementType(key);
                    // SEL files are imported only on a SEL master station; on other nodes nothing
                    // happens.
                    if (type == ElementType.MasterStation && protocol == ProtocolList.getProtocol("SEL_Master"))
                        configCtlr.ImportFile(key, EasyConnect.GlobalData.FileType.SELFile);
                }                   
            }
            catch (Exception ex)
            {
                // Import errors are reported as warnings, and the tree is not changed by this
                // handler.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region AddConverter
        /// <summary>
        /// Adapts a menu click to the AddConverter(ConverterList) overload. The clicked
        /// ToolStripMenuItem's Tag is mapped to a converter type through modelVariantMap. A sender
        /// that is not a ToolStripMenuItem makes the as-cast yield null, so the Tag read throws,
        /// and that exception is caught and shown.
        /// </summary>
        private void AddConverter(object sender, EventArgs e)
        {
            try
            {
                if (MainTree.SelectedNode != null)
                {
                    // The menu item Tag holds the model variant text that maps to a converter
                    // type.
                    ConverterList type = GlobalData.modelVariantMap.getConverterList((sender as ToolStripMenuItem).Tag.ToString());
                    // Calls the overload that takes a ConverterList. It is a different method from
                    // this event handler because the parameter lists differ.
                    AddConverter(type);
                }
                else
                {
                    // With nothing selected the click is ignored and no converter is added.
                    return;
                }

            }    
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /// <summary>
        /// Adds a test server when a node is selected and configCtlr.CanAddDevice allows another
        /// device. This handler inserts no tree node and changes no selection itself.
        /// </summary>
        private void AddTestServr(object sender, EventArgs e)
        {
            try
            {
                if (MainTree.SelectedNode != null)
                {
                    // CanAddDevice also gates the device configuration import further down, so
                    // both ways of adding a device pass the same check.
                    if (configCtlr.CanAddDevice())
                    {
                        // The server name is the fixed text "TestServer", and neither the selected
                        // node nor its key is passed.
                        configCtlr.AddTestServer("TestServer");
                    }
                }
                else
                {                 
                    return;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region ModifyConverter
        /// <summary>
        /// Changes the selected converter into the type named by the clicked item's Tag.
        /// SelectedNode.Name is read without a null check, so with no selection the exception is
        /// caught and shown.
        /// </summary>
        private void ModifyConverter(object sender, EventArgs e)
        {
            try
            {               
                string oldKey = MainTree.SelectedNode.Name;
                // Uses the same Tag-to-converter mapping as AddConverter, through modelVariantMap.
                ConverterList type = GlobalData.modelVariantMap.getConverterList((sender as ToolStripMenuItem).Tag.ToString());
                // CanModifyConverter decides from the old key and the requested type. When it
                // returns false, neither the configuration nor the tree changes.
                if (configCtlr.CanModifyConverter(oldKey, type))
                {
                    // The returned TreeItem carries the key and display text the node should take
                    // after the change.
                    TreeItem t = configCtlr.ModifyConverter(oldKey, type);
                    // An empty key means the change produced no new item, so the node keeps its
                    // old key and text.
                    if (!String.IsNullOrEmpty(t.key))
                    {
                        // The node Name is the key every other handler passes to configCtlr, so it
                        // must follow the renamed key.
                        MainTree.SelectedNode.Name = t.key;
                        // The display text is replaced together with the key so the tree shows the
                        // new converter type.
                        MainTree.SelectedNode.Text = t.text;
                        // SelectTreeNodeForm is called after the rename, so it receives the node
                        // under its new key and text.
                        SelectTreeNodeForm(MainTree.SelectedNode);
                    }                   
                }
            }
            catch (Exception ex)
            {
                // A failed modification is reported as a warning.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #endregion

        #region Methods

        #region ConfigureTree

        /// <summary>
        /// Turns a mouse release over the tree into a context menu for the node under the cursor.
        /// Whenever a node is hit, the hasCollapsed flag is cleared whatever the button. Only a
        /// right-button release selects the node and shows a menu.
        /// </summary>
        private void MainTree_MouseUp(object sender, MouseEventArgs e)
        {
            // e.X and e.Y are client coordinates of MainTree, which is what GetNodeAt expects.
            Point mousePosition = new System.Drawing.Point(e.X, e.Y);
            TreeNode selectedNode = MainTree.GetNodeAt(mousePosition);
            // A click on empty space below the nodes hits no node and opens no menu.
            if (selectedNode == null) return;
            // After a collapse the node under the cursor can differ from the one the tree kept
            // selected, so the kept selection wins and the flag is cleared for the next click.
            if (hasCollapsed)
            {
                selectedNode = MainTree.SelectedNode;
                hasCollapsed = false;
            }

            // ContextMenuStrip.Show(Point) takes screen coordinates, so the same client point is
            // converted. For example, a click at client point (10, 20) opens the menu at that
            // point shifted by the tree's position on screen.
            Point p = MainTree.PointToScreen(mousePosition);

            // Left and middle releases stop here, after the possible hasCollapsed reset above.
            if (e.Button == MouseButtons.Right)        
            {
                // The right-clicked node is selected before the menu is built, because every menu
                // handler acts on MainTree.SelectedNode.
                MainTree.SelectedNode = selectedNode;
                // The menu is chosen per node by getContextMenu, so the items offered depend on
                // the selected node.
                ContextMenuStrip menu = getContextMenu(selectedNode);
                menu.Show(p);
            }
        }
        #endregion

        #region Converter
        /// <summary>
        /// Runs each time the converter-modify submenu opens, before it is shown. Every entry's
        /// Enabled flag is recomputed against the selected converter, so the state follows the
        /// current selection. For example, if the selected converter parses to the same member as
        /// an item's Tag, that item is disabled and all the others are enabled.
        /// </summary>
        private void ConMnuStrModifyKSGL_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // The current converter type is decoded from the selected node's key, not from the
                // node Tag.
                ConverterList currentConv = KeyGenerator.GetConverter(MainTree.SelectedNode.Name);
                ConverterList newConv;
                // The foreach casts every drop-down entry to ToolStripMenuItem, so any other entry
                // type in this submenu would throw InvalidCastException, and that exception would
                // be shown by the catch.
                foreach (ToolStripMenuItem item in ConMnuStrModifyKSGL.DropDownItems)
                {
                    // Each item Tag must be the name of a ConverterList member; the current
                    // converter is disabled so a converter cannot be changed into its own type.
                    newConv = (ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(item.Tag));
                    if (currentConv == newConv)
                        item.Enabled = false;
                    else
                        item.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // A parse or cast failure stops the loop, so entries after the failing one keep
                // their previous Enabled state.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region delete
        /// <summary>
        /// Forwards the selected node to deleteItem, which does its own confirmation and error
        /// reporting.
        /// </summary>
        private void conMnuStrDelete_Click(object sender, EventArgs e)
        {
            try
            {
                deleteItem(MainTree.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }
        /// <summary>
        /// Deletes a tree node and its configuration element after the user confirms. The element
        /// type shown in the dialog title is parsed from the node Tag, while the choice of
        /// confirmation text depends on the type decoded from the key. The steps run in a fixed
        /// order: parse the Tag, check CanDelete, confirm, call DeleteElement, remove the node,
        /// then possibly clear the saved flag.
        /// </summary>
        public void deleteItem(TreeNode selectedNode)
        {
            try
            {
                // The node Tag must hold the name of an ElementType member; any other text makes
                // Enum.Parse throw, and the caught message is shown.
                ElementType type = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(selectedNode.Tag));
                // When CanDelete refuses, the method returns before any confirmation dialog is
                // shown.
                if (!configCtlr.CanDelete(selectedNode.Name)) return;

                // Event and alarm nodes get an extra warning in the confirmation text, because
                // deleting them affects the HMI.
                if (KeyGenerator.GetElementType(selectedNode.Name) == ElementType.EventsAndAlarms)
                {
                    // The title is Resource.delete, a space and the ElementType name parsed from
                    // the Tag. Answering No leaves both the configuration and the tree unchanged.
                    if (DialogResult.Yes == MessageBox.Show(Resource.doyouwanttodelete + " " + selectedNode.Text + "?" + "\n" + Resource.deletingeventandalarmconfigurationwillaffecthmi, Resource.delete + " " + type, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // The element is removed from the configuration before its tree node, so a
                        // failed delete leaves the node in place.
                        configCtlr.DeleteElement(selectedNode.Name);
                        // Remove detaches the node and its whole subtree from MainTree.
                        selectedNode.Remove();
                        // Inside this branch the element is events and alarms, so this test on the
                        // Tag type holds only if the Tag and the key disagree.
                        if (type == ElementType.Converter)
                        {
                            ApplicationData.IsConfigSaved = false; 
                        }
                    }
                }
                else
                {
                    // Uses the same confirmation as the events-and-alarms branch but without the
                    // HMI warning.
                    if (DialogResult.Yes == MessageBox.Show(Resource.doyouwanttodelete + " " + selectedNode.Text + "?", Resource.delete + " " + type, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        configCtlr.DeleteElement(selectedNode.Name);
                        // This runs only after DeleteElement returns, so an exception from
                        // DeleteElement keeps the node in the tree.
                        selectedNode.Remove();
                        // Only converter and test server deletions clear the saved flag here;
                        // other deletions leave it untouched.
                        if (type == ElementType.Converter || type == ElementType.TestServer)
                        {
                            ApplicationData.IsConfigSaved = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are caught inside deleteItem itself, so a caller other than the menu
                // handler also gets the warning box and no exception.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #endregion

        #region Channel

        /// <summary>
        /// Adds a channel under the selected node. The protocol comes from the clicked item's Tag,
        /// while the T, R, station and child handlers below decode it from the selected key. The
        /// sequence is: CanAddChildElement gates, AddConverterChilds creates the element and
        /// returns its TreeItem, InsertTreeItem places the node under the parent key, and the
        /// selection moves to the new node.
        /// </summary>
        private void AddChannel(object sender, EventArgs e)
        {
            try
            {
                string protocol = (sender as ToolStripMenuItem).Tag.ToString();
                // When the check fails, nothing is created and the selection stays on the parent.
                if (configCtlr.CanAddChildElement(MainTree.SelectedNode.Name, protocol, ElementType.Channel))
                {
                    TreeItem t = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, ElementType.Channel, protocol);
                    // InsertTreeItem returns the node it placed, and null means no node was placed
                    // for the item.
                    TreeNode selNode = InsertTreeItem(MainTree.SelectedNode.Name, t);
                    if (selNode != null)
                    {
                        // Selecting the new node lets the next menu action work on the channel
                        // just added.
                        MainTree.SelectedNode = selNode;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        // for t and r channels
        private void AddT_Channel(object sender, EventArgs e)
        {
            // Adds a TChannel under the selected node, taking the protocol from the node's own
            // key. Apart from the element type, this follows the same gate, create, insert and
            // select sequence as AddChannel.
            try
            {
                // parentItem and MainTree.SelectedNode are the same node here, so the key passed
                // below is the key the protocol was read from.
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                if (configCtlr.CanAddChildElement(MainTree.SelectedNode.Name, protocol, ElementType.TChannel))
                {
                    // The created TChannel inherits the parent's protocol, because the same
                    // protocol string is passed on.
                    TreeItem t = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, ElementType.TChannel, protocol);
                    TreeNode selNode = InsertTreeItem(MainTree.SelectedNode.Name, t);
                    if (selNode != null)
                    {
                        MainTree.SelectedNode = selNode; 
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown as warnings, and a TChannel that was created before an insert
                // failure is not undone here.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Adds an RChannel under the selected node. It mirrors AddT_Channel, with only the element
        /// type changed.
        /// </summary>
        private void AddR_Channel(object sender, EventArgs e)
        {
            try
            {
                // The parent key is read once and is used for the protocol, for the check and for
                // the insertion.
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                if (configCtlr.CanAddChildElement(MainTree.SelectedNode.Name, protocol, ElementType.RChannel))
                {
                    TreeItem t = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, ElementType.RChannel, protocol);
                    TreeNode selNode = InsertTreeItem(MainTree.SelectedNode.Name, t);
                    if (selNode != null)
                    {
                        MainTree.SelectedNode = selNode; 
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported as warnings.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Station
        /// <summary>
        /// Adds a station under the selected channel and picks the station kind from how
        /// GetChannelType classifies the channel's protocol. For example, a protocol classified as
        /// Master gives a MasterStation and one classified as Slave gives a SlaveStation.
        /// </summary>
        private void conMnuStrAddStation_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                // NULL stays the type when the protocol falls into none of the cases below, and
                // that value is passed to CanAddChildElement as is.
                ElementType type = ElementType.NULL;
                ChannelType chType = GenericFunctions.GetChannelType(protocol);
                if (chType == ChannelType.Master) type = ElementType.MasterStation;
                if (chType == ChannelType.Slave)  type = ElementType.SlaveStation;
                // Peer protocols have no fixed side: the IEC 61850 client adds a master station
                // and the server a slave station; other peer protocols keep ElementType.NULL and
                // are left to CanAddChildElement.
                if (chType == ChannelType.Peer)
                {
                    if (protocol == ProtocolList.getProtocol("IEC61850_Client")) type = ElementType.MasterStation;
                    if (protocol == ProtocolList.getProtocol("IEC61850_Server")) type = ElementType.SlaveStation;
                }
                // The check receives the derived type, so it decides for each kind of station.
                if (configCtlr.CanAddChildElement(parentItem.Name, protocol, type))
                {
                    // The new station is created under the channel key parentItem.Name.
                    TreeItem t = configCtlr.AddConverterChilds(parentItem.Name, type, protocol);
                    TreeNode selNode = InsertTreeItem(parentItem.Name, t);
                    if (selNode != null)
                    {
                        MainTree.SelectedNode = selNode;
                        // IEC 1107 and Satec Modbus masters get one profile under each new station
                        // straight away, added below the new station just selected.
                        if (protocol == ProtocolList.getProtocol("IEC_1107_Master") || protocol == ProtocolList.getProtocol("Satec_Modbus_Master"))
                        {
                            // MainTree.SelectedNode is now the new station, so its key becomes the
                            // parent of the profile. The profile node that InsertTreeItem returns
                            // is not selected, so the selection stays on the station.
                            t = configCtlr.AddConverterChilds(MainTree.SelectedNode.Name, ElementType.Profile, protocol);
                            selNode = InsertTreeItem(MainTree.SelectedNode.Name, t);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error during the station or profile creation is shown as a warning.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Profile
        /// <summary>
        /// Adds a profile under the selected node with the protocol decoded from its key. No
        /// CanAddChildElement check is made in this handler, so AddConverterChilds is called
        /// directly.
        /// </summary>
        private void conMnuStrAddProfile_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                // The returned TreeItem describes the new profile node for InsertTreeItem.
                TreeItem t = configCtlr.AddConverterChilds(parentItem.Name, ElementType.Profile, protocol);
                TreeNode selNode = InsertTreeItem(parentItem.Name, t);
                if (selNode != null)
                {
                    // The selection moves only when InsertTreeItem placed a node.
                    MainTree.SelectedNode = selNode;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Point
        private void conMnuStrAddPoints_Click(object sender, EventArgs e)
        {
            try
            {
                // Points are added on the parent of the selected node, so this menu is expected on
                // a child node; at a root node Parent is null and the resulting exception is shown
                // as a message.
                TreeNode parentItem = MainTree.SelectedNode.Parent;
                // ShowAddRowForm receives the parent's key, not the key of the node that was
                // right-clicked.
                configCtlr.ShowAddRowForm(parentItem.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region 61850 Publisher
        /// <summary>
        /// Adds a GOOSE publisher under the selected node with the protocol decoded from its key.
        /// It uses the same gate, create, insert and select steps as the other add handlers.
        /// </summary>
        private void conMnuGOOSEPublisher_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected node is the parent of the new element.
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                // A GOOSE publisher is stored as a slave station under the selected node.
                if (configCtlr.CanAddChildElement(parentItem.Name, protocol, ElementType.SlaveStation))
                {
                    TreeItem t = configCtlr.AddConverterChilds(parentItem.Name, ElementType.SlaveStation, protocol);
                    // A null result leaves the selection on the parent.
                    TreeNode selNode = InsertTreeItem(parentItem.Name, t);
                    if (selNode != null)
                    {
                        MainTree.SelectedNode = selNode;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }       
        }
        #endregion

        #region 61850 Subscriber
        /// <summary>
        /// Adds a GOOSE subscriber under the selected node, mirroring the publisher handler with
        /// the opposite station kind.
        /// </summary>
        private void conMnuGOOSESubscriber_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected node is the parent, and its key supplies the protocol.
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                // A GOOSE subscriber is stored as a master station under the selected node.
                if (configCtlr.CanAddChildElement(parentItem.Name, protocol, ElementType.MasterStation))
                {
                    // The element is created only after CanAddChildElement approves the
                    // master-station type.
                    TreeItem t = configCtlr.AddConverterChilds(parentItem.Name, ElementType.MasterStation, protocol);
                    TreeNode selNode = InsertTreeItem(parentItem.Name, t);
                    if (selNode != null)
                    {
                        MainTree.SelectedNode = selNode;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Input
        /// <summary>
        /// Adds an input element under the selected node, using the protocol decoded from the
        /// node's key.
        /// </summary>
        private void conMnuStrAddInput_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                ElementType type = ElementType.Input;
                // The check and the creation use the same parent key, protocol and type, so an
                // approved add creates exactly what was checked.
                if (configCtlr.CanAddChildElement(parentItem.Name, protocol, type))
                {
                    TreeItem t = configCtlr.AddConverterChilds(parentItem.Name, type, protocol);
                    TreeNode selNode = InsertTreeItem(parentItem.Name, t);
                    if (selNode != null)
                    {
                        MainTree.SelectedNode = selNode;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Output
        /// <summary>
        /// Adds an output element under the selected node and otherwise mirrors the input handler.
        /// </summary>
        private void conMnuStrAddOutput_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode parentItem = MainTree.SelectedNode;
                string protocol = KeyGenerator.GetProtocol(parentItem.Name);
                ElementType type = ElementType.Output;
                // A refused check leaves the tree and the selection unchanged.
                if (configCtlr.CanAddChildElement(parentItem.Name, protocol, type))
                {
                    TreeItem t = configCtlr.AddConverterChilds(parentItem.Name, type, protocol);
                    TreeNode selNode = InsertTreeItem(parentItem.Name, t);
                    if (selNode != null)
                    {
                        MainTree.SelectedNode = selNode;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// Exports the selected node's profile to a file the user picks. It makes sure the name
        /// ends in .xml and passes the node key and path to configCtlr.ExportProfile.
        /// </summary>
        private void ExportProfile_Click(object sender, EventArgs e)
        {
            try
            {
                // The node is read before the modal dialog opens, so the export uses the node that
                // was selected at the time of the click.
                TreeNode treeNode = MainTree.SelectedNode;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = Resource.exportprofile;
                saveFileDialog.Filter = "xml Files(*.xml|*.xml";
                // Cancelling the dialog exports nothing.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string configFile = saveFileDialog.FileName;
                    // Only the name part of the path is tested for the extension.
                    string extractFileNameFromFilePath = System.IO.Path.GetFileName(configFile);
                    // Only the file name is checked, so a dot in a folder name cannot count as the
                    // extension; for example "C:\a.xml\prof" becomes "C:\a.xml\prof.xml".
                    if (!extractFileNameFromFilePath.ToLower().EndsWith(".xml"))
                    {
                        configFile += ".xml";
                    }
                    // The path may have gained .xml above, so the file written can differ from the
                    // name typed in the dialog.
                    configCtlr.ExportProfile(treeNode.Name, configFile);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Import
        /// <summary>
        /// Imports a profile file into the selected node. The chosen path is passed unchanged, with
        /// no extension check in this handler.
        /// </summary>
        private void ImportProfile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = Resource.importprofile;
                openFileDialog.Filter = "xml Files(*.xml|*.xml";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Unlike the export, the node is read after the dialog closes, so it is the
                    // selection at that moment.
                    TreeNode treeNode = MainTree.SelectedNode;
                    configCtlr.ImportProfile(treeNode.Name, openFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
              
        }
        #endregion

        #region Retrieve
        /// <summary>
        /// Retrieves the profile for the selected node through configCtlr, passing only its key.
        /// </summary>
        private void conMnuStrRetrieve_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode treeNode = MainTree.SelectedNode;
                configCtlr.RetrieveProfile(treeNode.Name);

            }
            catch (Exception ex)
            {
                // Errors from the retrieval are shown as warnings.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } 
        }
        #endregion

        #region ICD Manager
        /// <summary>
        /// Opens the ICD manager for the selected node's key.
        /// </summary>
        private void conMnuStrICDManager_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode treeNode = MainTree.SelectedNode;
                configCtlr.OpenICDManager(treeNode.Name);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }
        #endregion

        #region ICD Import
        /// <summary>
        /// Imports an ICD file for the selected node. This import and the CID, IID and SCD imports
        /// below differ only in the FileType passed, and none of them checks the type or protocol
        /// in the handler.
        /// </summary>
        private void conMnuStrImportICDFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ImportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.ICDFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region CID Import
        /// <summary>
        /// Imports a CID file through the same ImportFile call, with FileType.CIDFile.
        /// </summary>
        private void conMnuStrImportCIDFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ImportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.CIDFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region IID Import
        /// <summary>
        /// Imports an IID file through the same ImportFile call, with FileType.IIDFile.
        /// </summary>
        private void conMnuStrImportIIDFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ImportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.IIDFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region SCD Import
        /// <summary>
        /// Imports an SCD file through the same ImportFile call, with FileType.SCDFile.
        /// </summary>
        private void conMnuStrImportSCD_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ImportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.SCDFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Import Device Configuration File
        /// <summary>
        /// Imports a whole device configuration from an .xml file or a .db file. A .db file is
        /// first converted to XML in the temp folder, the XmlDocument goes to
        /// configCtlr.ImportDeviceConfigFile under a progress window, and the imported device node
        /// is then selected and expanded.
        /// </summary>
        private void conMnuStrImportDeviceConfigFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The node is read before the dialog opens, and its key is the parent of the
                // import.
                TreeNode treeNode = MainTree.SelectedNode;
                // When no further device may be added, no dialog is opened at all.
                if (configCtlr.CanAddDevice())
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Title = Resource.importdeviceconfigfile;
                    openFileDialog.Filter = "Xml files(*.xml)|*.xml|Database files(*.db)|*.db";
                    XmlDocument xmlDoc = new XmlDocument();
                    // Clearing the resolver stops the loaded file from pulling in external DTDs or
                    // entities while it is parsed.
                    xmlDoc.XmlResolver = null;
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The extensions are compared in lower case, so ".XML" and ".Db" are
                        // accepted too. A name that ends in neither leaves the XmlDocument empty,
                        // and that empty document still reaches the import below.
                        if (openFileDialog.FileName.ToLower().EndsWith(".xml"))
                        {
                            xmlDoc.Load(openFileDialog.FileName);
                        }
                        else if (openFileDialog.FileName.ToLower().EndsWith(".db"))
                        {
                            // Path.GetTempPath ends with a directory separator, so plain
                            // concatenation yields a valid file path inside the temp folder.
                            string tempConfigDir = Path.GetTempPath();
                            string tempXmlFile = tempConfigDir + "Config.xml";
                            DBToXmlConverter converter = new DBToXmlConverter();
                            // The converter is given the source database, the target XML path and
                            // the temp folder, and the next line reads the XML it wrote at
                            // tempXmlFile.
                            converter.initializeBasics(openFileDialog.FileName, tempXmlFile, tempConfigDir);
                            xmlDoc.Load(tempXmlFile);
                            // The converter writes its XML into the shared temp folder under a
                            // fixed name, so the file is loaded into memory first and deleted
                            // afterwards; a second import later overwrites the same path.
                            File.Delete(tempXmlFile);
                        }

                        // The progress form is shown only after the file has been read or
                        // converted, so a bad file fails before any progress window appears.
                        fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                        // The progress form shows only two steps, 5 and 100, around the single
                        // import call, with the file name appended to the message.
                        fclsPrgBar.UpdateProgress(Resource.importingfile + Path.GetFileName(openFileDialog.FileName), 5);
                        // The returned TreeItem's key is used below to find the node the import
                        // created.
                        TreeItem t = configCtlr.ImportDeviceConfigFile(treeNode.Name, xmlDoc, false,null);
                        fclsPrgBar.UpdateProgress(Resource.importingfile + Path.GetFileName(openFileDialog.FileName), 100);
                        fclsPrgBar.CloseProgressBarForm();

                        // The imported device is searched for by key anywhere below the selected
                        // node; it is selected and expanded only when exactly one match is found,
                        // so a missing or duplicated key leaves the selection unchanged.
                        TreeNode[] selNode = treeNode.Nodes.Find(t.key, true);
                        if (selNode != null && selNode.Length == 1)
                        {
                            // Selecting the imported device and expanding it shows its children
                            // right after the import.
                            MainTree.SelectedNode = selNode[0];
                            MainTree.SelectedNode.Expand();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error from loading, converting or importing is shown as a warning.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Called again after the try block so the progress form is also closed when the import
            // throws partway through; on the normal path this is a second close of an already
            // closed form.
            fclsPrgBar.CloseProgressBarForm();
        }
        #endregion

        #region Export Device Configuration File
        /// <summary>
        /// Exports the selected device's configuration as XML or as a database, depending on the
        /// chosen filter entry and the final extension.
        /// </summary>
        private void conMnuStrExportDevConfigFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The node is read before the dialog opens, and its key is also used for the
                // "RefXml" export at the end.
                TreeNode treeNode = MainTree.SelectedNode;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = Resource.exportdeviceconfigfile;
                saveFileDialog.Filter = "Xml files(*.xml)|*.xml|Database files(*.db)|*.db";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string configFile = saveFileDialog.FileName;
                    string extractFileNameFromFilePath = System.IO.Path.GetFileName(configFile);
                    // FilterIndex is one-based: 1 is the XML entry and 2 the database entry of the
                    // filter string above.
                    if (saveFileDialog.FilterIndex == 1)
                    {
                        // With the XML entry chosen, a name typed as "dev.db" does not end in
                        // .xml, so it becomes "dev.db.xml" and is exported as XML.
                        if (!extractFileNameFromFilePath.ToLower().EndsWith(".xml"))
                        {
                            configFile += ".xml";
                        }
                    }
                    else if (saveFileDialog.FilterIndex == 2)
                    {
                        // With the database entry chosen, "dev" becomes "dev.db", and "dev.xml"
                        // becomes "dev.xml.db".
                        if (!extractFileNameFromFilePath.ToLower().EndsWith(".db"))
                        {
                            configFile += ".db";
                        }
                    }

                    // The branch is chosen from configFile after the extension was appended, so a
                    // name typed without an extension is written in the chosen format.
                    if (configFile.ToLower().EndsWith(".xml"))
                    {
                        // The XML export and the database export are separate configCtlr calls
                        // that receive the same key.
                        configCtlr.ExportDeviceConfigFile(treeNode.Name, configFile);
                    }                        
                    else if (configFile.ToLower().EndsWith(".db"))
                        configCtlr.ExportDB(treeNode.Name, configFile);
                }
                // Runs on every click, also when the dialog was cancelled, and writes the device
                // configuration to the fixed target "RefXml".
                configCtlr.ExportDeviceConfigFile(treeNode.Name, "RefXml");
            }
            catch (Exception ex)
            {
                // An error in either export, including the final "RefXml" one, is shown as a
                // warning.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Edit Lan Settings
        /// <summary>
        /// Opens the LAN settings form for the device that the selected node belongs to.
        /// </summary>
        private void conMnuStrEditLanSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The device ID is decoded from any node's key, so the menu can act on a device
                // from one of its child nodes.
                TreeNode treeNode = MainTree.SelectedNode;
                // An empty device ID means the node belongs to no device, and the LAN form is not
                // opened.
                string nodeKey = KeyGenerator.GetDeviceID(treeNode.Name);
                if (!String.IsNullOrEmpty(nodeKey))
                    configCtlr.ShowEditLanSettForm(nodeKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region ICCP Config Export
        /// <summary>
        /// Exports the ICCP configuration file for the selected node. This export and the OSI, ICD
        /// and SEL exports below differ only in the FileType passed to configCtlr.ExportFile, and
        /// the handler opens no dialog of its own.
        /// </summary>
        private void conMnuStrExportICCPConfigFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ExportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.ICCPConfigFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #endregion

        #region OSI Config Export
        /// <summary>
        /// Exports the OSI configuration file for the selected node through the same ExportFile
        /// call.
        /// </summary>
        private void conMnuStrExportICCPOSIFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ExportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.OSIConfigFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #endregion

        #region ICD export
        /// <summary>
        /// Exports an ICD file for the selected node through the same ExportFile call.
        /// </summary>
        private void conMnuStrExportICDFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ExportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.ICDFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region SEL file export
        /// <summary>
        /// Exports a SEL file for the selected node through the same ExportFile call.
        /// </summary>
        private void conMnuStrExportSELFile_Click(object sender, EventArgs e)
        {
            try
            {
                configCtlr.ExportFile(MainTree.SelectedNode.Name, EasyConnect.GlobalData.FileType.SELFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region UpdateDevice
        /// <summary>
        /// Sends the configuration of the selected node's device with updateDevice, saving it first
        /// when there are unsaved changes and the save button is enabled.
        /// </summary>
        private void conMnuStrUpdateDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // Unsaved changes must be written before the device is updated; when no
                // configuration file exists yet the user is warned first and may cancel.
                if (toolFileSave.Enabled && !ApplicationData.IsConfigSaved)
                {
                    // An empty configurationFile means the configuration has no file yet. Pressing
                    // OK goes on to SaveConfiguration, and Cancel stops before anything is saved
                    // or sent.
                    if (string.IsNullOrEmpty(configurationFile))
                    {
                        if (MessageBox.Show(Resource.configurationfilehastobesaved, Resource.updatedevice, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel) return;
                    }
                    // The device is updated only if saving succeeds, so a failed or cancelled save
                    // sends nothing.
                    if (SaveConfiguration(false))
                    {
                        string key = MainTree.SelectedNode.Name;
                        // The key is read after saving, so it is the node selected at that point.
                        updateDevice(key, true);
                    }
                }
                else
                {
                    // This branch runs when the save button is disabled or the configuration is
                    // already marked as saved, and the device is then updated without saving.
                    string key = MainTree.SelectedNode.Name;
                    updateDevice(key, true);
                }
            }
            catch (Exception ex)
            {
                // This handler shows errors with the error icon, while the other handlers use the
                // warning icon.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }
        #endregion
        #endregion
    }
}
