/*
 * Runs a dialog that sends RALBETO configuration texts to converters through the engine held by
 * the ConfigurationController. The constructor loads the object for the element key, fills the VPN
 * address from its VPN parameters and builds a check-box tree of root, converters, IEC_1107_Master
 * channels and their stations. treeView_AfterCheck spreads user check changes down the tree and
 * partly up it, and selecting a node lists its parameters in the grid. On Send, validateForm runs
 * first; then getRALBETOData turns each converter's checked stations into numbered text parts,
 * which are sent to the number from getSelectedDeviceMobNoList, and the converter node is coloured
 * by the result.
 */
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace EasyConnect.Communication.RALBETOModule
{
    public partial class fclsRALBETOConfigure : Form
    {
        /// <summary>
        /// Supplies the object model through GetObject and the RALBETOEngine that validateForm and
        /// btnSend_Click use.
        /// </summary>
        private ConfigurationController configCtlr;
        /// <summary>
        /// Key of the object the dialog was opened for. KeyGenerator.GetElementType on it picks the
        /// Devices or Converter branch in initView and initializeTreeView; for any other type both
        /// switches do nothing, so the VPN address is not filled and the tree keeps only what
        /// InitializeComponent loaded.
        /// </summary>
        private string elementKey = "";
        /// <summary>
        /// Object for elementKey, read once in the constructor. For Devices its ChildList holds the
        /// converters and its Parent holds the network design; for Converter it is itself the
        /// single converter shown.
        /// </summary>
        private GenericObject genObj = null;
        private RALBETOHelper ralbetoSettingsModule = null;
        private int checkedNodesCount = 0;
        /// <summary>
        /// Set when the user unchecks a leaf node. While it is set, the next AfterCheck call,
        /// whatever raised it, only clears the flag and does nothing else.
        /// </summary>
        private bool isChannelUnchecked = false;

        public fclsRALBETOConfigure(ConfigurationController configClr, string eleKey)
        {
            // InitializeComponent must run first, because initView renames treeView.Nodes[0], the
            // root node loaded from the form resources.
            InitializeComponent();
            configCtlr = configClr;
            elementKey = eleKey;
            // genObj is set before initView and initializeTreeView because both walk its
            // ChildList, and initView also walks its Parent for Devices.
            genObj = configCtlr.GetObject(elementKey);
            
            initView();
            ralbetoSettingsModule = new RALBETOHelper();
            initializeTreeView();
            btnSend.Enabled = true;
        }

        /// <summary>
        /// Fills ipConnect with a ServerIP value and decides whether the VPN check box can be used.
        /// When several VPN objects match, each one overwrites the text, so the last one in
        /// ChildList order wins.
        /// </summary>
        private void initView()
        {
            chkVPN.Enabled = true;
            // The root takes its text from the selectall resource; ticking it checks every
            // converter, channel and station below through treeView_AfterCheck.
            treeView.Nodes[0].Text = Resource.selectall;
            GenericObject obj;
            //Network
            VPNDesign vpnDesignObj;
            EasyConnect.EasyConnectObjects.Parameter param;
            //Converter
            VPNClient vpnClient;
            VPNServer vpnServer;

            switch (KeyGenerator.GetElementType(elementKey))
            {
                // Devices: find the first NetworkDesign among genObj's siblings, then read
                // ServerIP from the server object of each VPNDesign under it.
                case ElementType.Devices:
                    GenericObject nwPrj = null;
                    foreach (GenericObject child in genObj.Parent.ChildList)
                    {
                        obj = child;
                        if (obj.ElementType == ElementType.NetworkDesign)
                        {
                            nwPrj = obj;
                            break;
                        }
                    }
                    if (nwPrj != null)
                    {
                        foreach (GenericObject child in nwPrj.ChildList)
                        {
                            obj = child;
                            if (obj.ElementType == ElementType.VPNDesign)
                            {
                                vpnDesignObj = (VPNDesign)obj;
                                param = (EasyConnect.EasyConnectObjects.Parameter)vpnDesignObj.VpnServerObj.Parameters["ServerIP"];
                                ipConnect.Text = param.CellValue;
                            }
                        }
                    }
                    break;
                // Converter: the break only leaves the inner loop, so setObj ends as the last
                // Settings child that holds a VPNClient or VPNServer.
                case ElementType.Converter:
                    GenericObject setObj = null;
                    foreach (GenericObject child in genObj.ChildList)
                    {
                        obj = child;
                        if (obj.ElementType == ElementType.Settings)
                        {
                            foreach (GenericObject val in obj.ChildList)
                            {
                                if (val.ElementType == ElementType.VPNClient || val.ElementType == ElementType.VPNServer)
                                {
                                    setObj = obj;
                                    break;
                                }
                            }
                        }
                    }

                    if (setObj != null)
                    {
                        // Client and server both read the same ServerIP key; when one Settings
                        // child holds both, whichever comes later in ChildList sets the text.
                        foreach (GenericObject child in setObj.ChildList)
                        {
                            obj = child;
                            if (obj.ElementType == ElementType.VPNClient)
                            {
                                vpnClient = (VPNClient)obj;
                                param = (EasyConnect.EasyConnectObjects.Parameter)vpnClient.Parameters["ServerIP"];
                                ipConnect.Text = param.CellValue;
                            }
                            else if (obj.ElementType == ElementType.VPNServer)
                            {
                                vpnServer = (VPNServer)obj;
                                param = (EasyConnect.EasyConnectObjects.Parameter)vpnServer.Parameters["ServerIP"];
                                ipConnect.Text = param.CellValue;
                            }
                        }
                    }
                    break;
            }

            if (ipConnect.Text == "0.0.0.0") 
                chkVPN.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the tree under the root. It adds converter nodes, then only the channels whose
        /// ProtocolType equals the IEC_1107_Master protocol, then every child of such a channel as
        /// a station node. Node keys are Elementkey and each Tag holds its model object, which
        /// treeView_AfterSelect, getRALBETOData and the send code cast back.
        /// </summary>
        private void initializeTreeView()
        {
            ElementType eleType = KeyGenerator.GetElementType(elementKey);
            TreeNode rootNode = null;
            GenericObject piCfg = null;

            switch (eleType)
            {
                case ElementType.Devices:
                    rootNode = treeView.Nodes[0];
                    // Clearing first removes whatever children the root already has, so only the
                    // nodes built here remain.
                    rootNode.Nodes.Clear();
                    rootNode.Expand();

                    // Only direct Converter children of the Devices object are listed; other
                    // children get no node.
                    foreach (GenericObject child in genObj.ChildList)
                    {
                        if (child.ElementType == ElementType.Converter)
                        {
                            TreeNode convNode = rootNode.Nodes.Add(child.Elementkey, child.Name);
                            convNode.Tag = child;
                            SetTreeNodeImage(convNode);
                            convNode.Expand();

                            // piCfg keeps the last ProtocolConfiguration child found. It is
                            // reset for each converter, so a converter without one lists no
                            // channels.
                            piCfg = null;
                            foreach (GenericObject subChild in child.ChildList)
                            {
                                if (subChild.ElementType == ElementType.ProtocolConfiguration)
                                {
                                    piCfg = subChild;
                                }
                            }

                            if (piCfg != null)
                            foreach (GenericObject proChild in piCfg.ChildList)
                            {
                                if (proChild.ElementType == ElementType.Channel)
                                {
                                    
                                    // Channels of any other protocol are left out together with
                                    // their stations, so they can never be checked or sent.
                                    if (((Channel)proChild).ProtocolType == ProtocolList.getProtocol("IEC_1107_Master"))
                                    {
                                        TreeNode chNode = convNode.Nodes.Add(proChild.Elementkey, proChild.displayName);
                                        chNode.Tag = proChild;
                                        SetTreeNodeImage(chNode);
                                        chNode.Expand();
                                        
                                        // Every child of the channel is added without a type
                                        // check; getRALBETOData later casts the Tag of these nodes
                                        // to Station.
                                        foreach (GenericObject stnChild in proChild.ChildList)
                                        {
                                            TreeNode stnNode = chNode.Nodes.Add(stnChild.Elementkey, stnChild.displayName);
                                            stnNode.Tag = stnChild;
                                            SetTreeNodeImage(stnNode);
                                            stnNode.Expand();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;

                case ElementType.Converter:
                    rootNode = treeView.Nodes[0];
                    rootNode.Nodes.Clear();
                    rootNode.Expand();
                    
                    TreeNode converterNode = rootNode.Nodes.Add(genObj.Elementkey, genObj.Name);
                    converterNode.Tag = genObj;
                    SetTreeNodeImage(converterNode);
                    converterNode.Expand();

                    // As in the Devices branch, the last ProtocolConfiguration child wins when
                    // there are several.
                    foreach (GenericObject child in genObj.ChildList)
                    { 
                        if (child.ElementType == ElementType.ProtocolConfiguration)
                        {
                            piCfg = child;
                        }                       
                    }
                    
                    if (piCfg != null)
                    foreach (GenericObject proChild in piCfg.ChildList)
                    {

                        if (proChild.ElementType == ElementType.Channel)
                        {
                            if (((Channel)proChild).ProtocolType == ProtocolList.getProtocol("IEC_1107_Master"))
                            {
                                TreeNode chNode = converterNode.Nodes.Add(proChild.Elementkey, proChild.displayName);
                                chNode.Tag = proChild;
                                SetTreeNodeImage(chNode);
                                chNode.Expand();
                                foreach (GenericObject stnChild in proChild.ChildList)
                                {
                                    TreeNode stnNode = chNode.Nodes.Add(stnChild.Elementkey, stnChild.displayName);
                                    stnNode.Tag = stnChild;
                                    SetTreeNodeImage(stnNode);
                                    stnNode.Expand();
                                }
                            }
                        }
                    }
                    break;
            }

            // Expands every level so that all stations are visible for checking.
            treeView.ExpandAll();
        }

        /// <summary>
        /// Picks the image key from the ElementType of the node's Tag. Types with an empty case,
        /// and types that are not listed, leave the node's images as they were. Any exception, for
        /// example from a Tag that is not a GenericObject, is swallowed and also leaves the images
        /// unchanged.
        /// </summary>
        private void SetTreeNodeImage(TreeNode node)
        {
            try
            {
                string imageKey = string.Empty;

                //Object Type
                GenericObject obj = (GenericObject)node.Tag;

                switch (obj.ElementType)
                {
                    case ElementType.Devices:
                        imageKey = "devices";
                        break;
                    case ElementType.Configuration:
                        imageKey = "configuration";
                        break;
                    case ElementType.Converter:
                        imageKey = "converter";
                        break;
                    case ElementType.Channel:
                        imageKey = "channel";
                        break;
                    case ElementType.MasterStation:
                    case ElementType.SlaveStation:
                        imageKey = "station";
                        break;
                    case ElementType.Profile:
                        imageKey = "profile";
                        break;
                    case ElementType.Mapping:
                        imageKey = "mapping";
                        break;
                    case ElementType.RChannel:
                        imageKey = "rChannel";
                        break;
                    case ElementType.TChannel:
                        imageKey = "tChannel";
                        break;
                    case ElementType.Input:
                        imageKey = "input";
                        break;
                    case ElementType.Output:
                        imageKey = "output";
                        break;
                    case ElementType.Server:
                        imageKey = "station";
                        break;
                    case ElementType.Client:
                        imageKey = "station";
                        break;
                    case ElementType.ProfileRow:
                        imageKey = "Row";
                        break;
                    case ElementType.ProtocolConfiguration:
                        imageKey = "protocolConfig";
                        break;
                    case ElementType.MappedRow:

                        break;
                    case ElementType.Trigger:

                        break;
                    case ElementType.TriggerAction:

                        break;
                    case ElementType.RCB:

                        break;
                    case ElementType.GCB:

                        break;
                    case ElementType.PublisherGCB:

                        break;
                    case ElementType.Address:

                        break;
                    case ElementType.NodeData:

                        break;
                }
                //Set images for approperiate node
                if (!string.IsNullOrEmpty(imageKey))
                {
                    node.ImageKey = imageKey;
                    node.SelectedImageKey = imageKey;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps check states consistent after a user click. Only user actions are handled; check
        /// changes made in code, including the ones made here, arrive with TreeViewAction.Unknown
        /// and are ignored, so they do not cascade again.
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            bool isChildChecked = true;
            TreeNode parent = null;

            if (!isChannelUnchecked)
            {
                if (e.Action != TreeViewAction.Unknown)
                {
                    //Check Channel Level   
                    if (e.Node.Nodes.Count > 0)
                    {
                        // Node with children (root, converter or channel): its new state is first
                        // copied to every descendant.
                        parent = e.Node.Parent;
                        CheckAllChildNodes(e.Node, e.Node.Checked);

                        // Unchecking clears every ancestor up to the root, because a parent with
                        // an unchecked descendant no longer counts as fully checked.
                        if (!e.Node.Checked)
                        {
                            parent = e.Node.Parent;
                            while (parent != null)
                            {
                                parent.Checked = false;
                                parent = parent.Parent;
                            }
                        }
                        else
                        {
                            // Checking marks the parent only when all of its children are now
                            // checked, and only one level is raised. Example: checking the last
                            // unchecked channel of a converter checks that converter but not the
                            // root.
                            parent = e.Node.Parent;
                            if (e.Node.Parent != null)
                            {
                                foreach (TreeNode node in e.Node.Parent.Nodes)
                                {
                                    if (!node.Checked)
                                    {
                                        isChildChecked = false;
                                        break;
                                    }
                                }

                                if (isChildChecked && !e.Node.Parent.Checked)
                                    e.Node.Parent.Checked = true;
                            }
                        }
                    }
                    else
                    {
                        // Leaf node, normally a station. The same one-level rule applies: the
                        // channel is checked once all of its stations are.
                        if (e.Node.Checked)
                        {
                            foreach (TreeNode node in e.Node.Parent.Nodes)
                            {
                                if (!node.Checked)
                                {
                                    isChildChecked = false;
                                    break;
                                }
                            }

                            if (isChildChecked && !e.Node.Parent.Checked)
                                e.Node.Parent.Checked = true;
                        }
                        else
                        {
                            // Unchecking a leaf sets the flag and then clears every ancestor. For
                            // example, unchecking a station clears its channel, its converter and
                            // the root in that order.
                            isChannelUnchecked = true;

                            parent = e.Node.Parent;
                            while (parent != null)
                            {
                                parent.Checked = false;
                                parent = parent.Parent;
                            }
                        }
                    }
                }
            }
            else
            {
                // Consumes the flag set by a leaf uncheck; no other work is done for this call.
                isChannelUnchecked = false;
            }
        }

        /// <summary>
        /// Shows the RALBETO settings of a selected converter, or only the POLLINTERVAL row of a
        /// selected station. Selecting a node also checks it. That check is made by code, so
        /// AfterCheck does not pass it on to the node's children or parents.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The grid is rebuilt for each selection. A root or channel node leaves it empty,
            // because neither branch below matches.
            dgvParams.Rows.Clear();

            e.Node.Checked = true;

            TreeNode node = treeView.SelectedNode;
            Converter converter = null;
            Station station = null;

            if (node.Tag is Converter)
            {
                converter = (Converter)node.Tag;
            }

            if (converter != null)
            { 
                // Every RALBETOSettings object under every Settings child adds its parameters, in
                // the order Parameters.Values enumerates them.
                foreach (GenericObject child in converter.ChildList)
                {
                    if (child.ElementType == ElementType.Settings)
                    {
                        foreach (GenericObject setChild in child.ChildList)
                        {
                            if (setChild.ElementType == ElementType.RALBETOSettings)
                            {
                                foreach (object parameter in setChild.Parameters.Values)
                                {
                                    EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)parameter;
                                    // Each row's Tag keeps the Parameter object, and cells are
                                    // found by column name rather than by index.
                                    int rowCnt = dgvParams.Rows.Add();
                                    dgvParams.Rows[rowCnt].Tag = param;
                                    dgvParams.Rows[rowCnt].Cells[colParamName.Name].Value = param.HeaderText;
                                    dgvParams.Rows[rowCnt].Cells[colParamValue.Name].Value = param.CellValue;
                                }
                            }
                        }
                    }
                }
            }

            if (node.Tag is Station)
            {
                station = (Station)node.Tag;
            }

            if (station != null)
            {
                foreach (object parameter in station.Parameters.Values)
                {
                    EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)parameter;

                    // Only the poll interval is shown for a station, because it is the only
                    // station value carried in the RALBETO.
                    if (param.Key == "POLLINTERVAL")
                    {
                        int rowCnt = dgvParams.Rows.Add();
                        dgvParams.Rows[rowCnt].Tag = param;
                        dgvParams.Rows[rowCnt].Cells[colParamName.Name].Value = param.HeaderText;
                        dgvParams.Rows[rowCnt].Cells[colParamValue.Name].Value = param.CellValue;
                        break;
                    }
                }
            }
        }

        private void chkVPN_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // Cancel to the caller.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sends the RALBETO parts for every converter that has a checked station. Each converter node
        /// then turns green or red depending on whether its last RALBETO was accepted. After one
        /// successful run the Send button stays disabled until the dialog is opened again.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // A failed check has already shown its own message, so the method just returns.
                if (!validateForm()) return;
                bool isSend = false;

                // TestPort(false) gates the whole send; when it fails, the user is warned and the
                // engine is closed.
                if (configCtlr.RALBETOEngine.TestPort(false))
                {
                    string ports = Settings.Default.RALBETOPortAvailablePorts;
                    string baudRate = Settings.Default.RALBETOPortBaudRate;
                    string dataBits = Settings.Default.RALBETOPortDB;
                    string parity = Settings.Default.RALBETOPortParity;
                    string stopBits = Settings.Default.RALBETOPortSB;

                    Parity enmParity = Parity.None;
                    if (parity == "Even")
                    {
                        enmParity = Parity.Even;
                    }
                    else if (parity == "Odd")
                    {
                        enmParity = Parity.Odd;

                    }
                    else if (parity == "None")
                    {
                        enmParity = Parity.None;
                    }
                    string response = "";

                    Hashtable deviceNodes = new Hashtable();
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Blocks);

                    // deviceNodes maps each Converter object that has a checked station to its
                    // MOBNO value. The lookups below use the node's Tag as the key, so they find
                    // the same object instances that were added.
                    deviceNodes = getSelectedDeviceMobNoList("MOBNO");
                    double progressCount = 1;
                    // Each direct child of the root is handled in turn. Colours are cleared first,
                    // so a node left uncoloured had no checked station.
                    foreach (TreeNode node in treeView.Nodes[0].Nodes)
                    {
                        isSend = false;
                        node.ForeColor = Color.Empty;
                        node.BackColor = Color.Empty;
                        progressCount = 1;
                        // A converter with nothing checked gets an empty list, so nothing is sent
                        // for it and isSend stays false.
                        List<string> RalbetoData = getRALBETOData(node);
                        foreach (string data in RalbetoData)
                        {
                            if (node.Tag is Converter)
                            {
                                fclsPrgBar.UpdateProgress(Resource.sendingsms, Convert.ToInt32(Convert.ToDouble(progressCount * 100.00 / RalbetoData.Count)));
                                Converter tempConverter = null;
                                tempConverter = (Converter)node.Tag;
                                string phoneNumber = (string)deviceNodes[tempConverter];
                                // The port is closed and reopened before every message, so each
                                // RALBETO starts on a freshly opened port.
                                configCtlr.RALBETOEngine.Close();
                                configCtlr.RALBETOEngine.Open();
                                if (phoneNumber != null)
                                {
                                    // A converter missing from deviceNodes, for example one with
                                    // no Settings child, gets a null number. No part is sent for
                                    // it, isSend stays false and the node turns red below.
                                    isSend = configCtlr.RALBETOEngine.SendRALBETO(phoneNumber, data, ref response,false);
                                }
                            }
                        }
                        // Only converters with a checked station are coloured; the others keep the
                        // cleared colours.
                        if (isChildTreeNodesChecked(node))
                        {
                            if (isSend)
                            {
                                node.BackColor = Color.Green;
                                node.ForeColor = Color.White;
                            }
                            else
                            {
                                node.BackColor = Color.Red;
                                node.ForeColor = Color.White;
                                
                            }
                        }
                        progressCount = progressCount + 1;
                    }
                    // The engine is closed once more after the last converter; then the user is
                    // told and the progress form is closed.
                    configCtlr.RALBETOEngine.Close();
                    System.Windows.Forms.MessageBox.Show(Resource.messagesent, Resource.sendsms, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    fclsPrgBar.CloseProgressBarForm();
                    btnSend.Enabled = false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseverifytheportsettingsbeforesendingsms, Resource.warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    configCtlr.RALBETOEngine.Close();
                    return;

                }
            }
            catch (Exception)
            {
                // Any exception ends the send and closes the progress form without a message.
                // Colours already set stay, and btnSend stays enabled.
                fclsPrgBar.CloseProgressBarForm();
            }
        }

        /// <summary>
        /// Builds the RALBETO texts for one converter. Each checked station becomes a 15-character
        /// record: "C" plus the channel number padded to 3 digits, "N" plus the station number
        /// padded to 3 digits, "P" plus the poll interval padded to 5 digits, and "\n". Example:
        /// C001N002P00060 followed by a newline. Records are split across numbered parts that each
        /// begin with the prefix and the part number. Returns an empty list when nothing under
        /// devNode is checked.
        /// </summary>
        private List<string> getRALBETOData(TreeNode devNode)
        {
            List<string> RALBETOStack = new List<string>();

            // Every part starts with this prefix followed by the part number, counted from 1 for
            // each converter.
            string prefix = "@DISC_GPRS:\nS";
            int maxlength = 0;
            string sendData = "";
            checkedNodesCount = 0;

            if (isChildTreeNodesChecked(devNode))
            {
                // Records follow the order from getSelectedNodes: channels in tree order, then the
                // checked stations within each.
                List<TreeNode> selectedNodes = getSelectedNodes(devNode);

                foreach (TreeNode node in selectedNodes)
                {
                    // PadLeft pads but never shortens, so the 15-character record holds only while
                    // ChannelNo and StationNo have at most three digits and the interval at most
                    // five.
                    sendData = sendData + "C" + ((Channel)node.Parent.Tag).ChannelNo.ToString().PadLeft(3, '0');
                    sendData = sendData + "N" + ((Station)node.Tag).StationNo.ToString().PadLeft(3, '0');
                    sendData = sendData + "P" + getPollInterval((Station)node.Tag) + "\n";
                }

                if (chkVPN.Checked)
                {
                    string ipAddr = "";
                    // Body budget: 160 minus the prefix length (13), 5 reserved characters and the
                    // address length, rounded down to whole 15-character records. With an address
                    // text of 15 characters: (160 - 33) / 15 * 15 = 8 * 15 = 120, which is 8
                    // records per part.
                    maxlength = (160 - (prefix.Length + 5 + ipConnect.Text.Length)) / 15 * 15;
                    ipAddr = ipConnect.Text;
                    int ptr = 0, partCount = 1;
                    if (sendData.Length > maxlength)
                    {
                        // Full slices are cut first and the rest goes into one last part. Example
                        // with maxlength 120 and 20 records (300 characters): ptr moves 0, 120,
                        // 240; then 360 > 300 stops the loop, giving parts of 120, 120 and 60
                        // characters numbered 1 to 3.
                        while (ptr + maxlength <= sendData.Length)
                        {
                            string subStack = sendData.Substring(ptr, maxlength);
                            ptr += maxlength;
                            // Each VPN part is the prefix, the part number, a V line with the
                            // address, and then its slice of records.
                            RALBETOStack.Add(prefix + Convert.ToString(partCount) + "\nV" + ipAddr + "\n" + subStack);
                            partCount++;
                        }

                        if (sendData.Length - ptr <= maxlength)
                        {
                            string subStack = sendData.Substring(ptr, sendData.Length - ptr);
                            ptr = sendData.Length;
                            RALBETOStack.Add(prefix + Convert.ToString(partCount) + "\nV" + ipAddr + "\n" + subStack);
                            partCount++;
                        }
                    }
                    else
                    {
                        // Data that fits the budget is sent as one part numbered 1.
                        RALBETOStack.Add(prefix + Convert.ToString(partCount) + "\nV" + ipAddr + "\n" + sendData);
                    }
                }
                else
                {
                    int ptr = 0, partCount = 1;
                    // Without VPN the reserve is 3: (160 - 16) / 15 * 15 = 9 * 15 = 135, which is
                    // 9 records per part.
                    maxlength = (160 - (prefix.Length + 3)) / 15 * 15;

                    // Same splitting as in the VPN branch. For example, 10 records (150
                    // characters) give one part of 135 characters and a second of 15.
                    if (sendData.Length > maxlength)
                    {
                        while (ptr + maxlength <= sendData.Length)
                        {
                            string subStack = sendData.Substring(ptr, maxlength);
                            ptr += maxlength;
                            RALBETOStack.Add(prefix + Convert.ToString(partCount) + "\n" + subStack);
                            partCount++;
                        }

                        if (sendData.Length - ptr <= maxlength)
                        {
                            string subStack = sendData.Substring(ptr, sendData.Length - ptr);
                            ptr = sendData.Length;
                            RALBETOStack.Add(prefix + Convert.ToString(partCount) + "\n" + subStack);
                            partCount++;
                        }
                    }
                    else
                    {
                        RALBETOStack.Add(prefix + Convert.ToString(partCount) + "\n" + sendData);
                    }
                }
            }
            return RALBETOStack;
        }
        
        /// <summary>
        /// Checks, in order, that every checked converter has RALBETO settings, that each one has a
        /// host mobile number, that at least one station is checked, and that an RALBETO engine exists.
        /// The first failure shows its message and stops the send.
        /// </summary>
        private bool validateForm()
        {
            // Built before the checks, so the mobile-number test covers every converter that has a
            // checked station.
            Hashtable deviceNodes = getSelectedDeviceMobNoList("MOBNO");

            foreach (TreeNode node in treeView.Nodes[0].Nodes)
            {
                // isRALBETOSettingsExists returns false only for Converter nodes, so the cast
                // below holds.
                if (!isRALBETOSettingsExists(node))
                {
                    Converter tempConverter = (Converter)node.Tag;
                    MessageBox.Show(Resource.pleaseaddsmssettingsforsendingsmsin + " " + tempConverter.Name + ".", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // Converters without any Settings child get no entry in the table, so this test does
            // not stop them.
            foreach (GenericObject device in deviceNodes.Keys)
            {
                if (string.IsNullOrEmpty((string)deviceNodes[device]))
                {
                    MessageBox.Show(Resource.pleasesetthehostmobilenumberinsmssettingsin + " " + device.Name + ".", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }


            checkedNodesCount = 0;
            // Looks at the whole tree: any checked leaf anywhere is enough to pass.
            if (!isChildTreeNodesChecked(treeView.Nodes[0]))
            {
                MessageBox.Show(Resource.pleasecheckatleastonenodetosendsms, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // btnSend_Click calls RALBETOEngine.TestPort only after this method returns true, so
            // this test runs before the engine is first used.
            if (configCtlr.RALBETOEngine == null)
            {
                MessageBox.Show(Resource.pleaseconfiguresmsportsettings, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns converter to number for every converter with a checked station. A converter
        /// whose Settings child has no RALBETOSettings is mapped to null, so validateForm reports it as
        /// missing a number.
        /// </summary>
        private Hashtable getSelectedDeviceMobNoList(string param)
        {
            // Keys are the Converter objects taken from the node Tags; btnSend_Click uses the same
            // objects for its lookups.
            Hashtable deviceNameList = new Hashtable();
            foreach (TreeNode node in treeView.Nodes[0].Nodes)
            {
                if (node.Tag is Converter && isChildTreeNodesChecked(node))
                {
                    Converter tempConverter = null;
                    bool isnodeFound = true;

                    tempConverter = (Converter)node.Tag;
                    if (tempConverter != null)
                    {
                        // Every Settings child is examined; a converter with no Settings child
                        // gets no entry at all.
                        foreach (GenericObject child in tempConverter.ChildList)
                        {
                            if (child.ElementType == ElementType.Settings)
                            {
                                foreach (GenericObject setChild in child.ChildList)
                                {
                                    if (setChild.ElementType == ElementType.RALBETOSettings)
                                    {
                                        // Records that a RALBETOSettings was found, so the null
                                        // entry below is not added for this converter.
                                        isnodeFound = false;
                                        // Assumes every RALBETOSettings object carries a parameter
                                        // under the given key; the cast reads its CellValue
                                        // directly.
                                        string mobilenumber = ((EasyConnect.EasyConnectObjects.Parameter)setChild.Parameters[param]).CellValue;
                                        deviceNameList.Add(tempConverter, mobilenumber);
                                        break;
                                    }
                                }
                                if (isnodeFound)
                                {
                                    deviceNameList.Add(tempConverter, null);
                                }
                            }
                        }
                    }
                }
            }

            return deviceNameList;
        }

        /// <summary>
        /// Returns true when any leaf below parent is checked, searching depth first and stopping
        /// at the first one found. A node with children counts only through its leaves, never
        /// through its own Checked state, while a node without children, such as a channel with no
        /// stations, counts through its own state. Example: a converter whose channel box is ticked
        /// but whose stations are all unchecked gives false.
        /// </summary>
        private bool isChildTreeNodesChecked(TreeNode parent)
        {
            bool isTrue = false;

            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    isTrue = isChildTreeNodesChecked(node);
                    if (isTrue)
                        return true;
                }
                else if (node.Checked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the checked grandchildren of node, which are the checked stations of each
        /// channel under a converter, in tree order. Channels with no checked leaf are skipped, and
        /// deeper levels are not visited.
        /// </summary>
        private List<TreeNode> getSelectedNodes(TreeNode node)
        {
            List<TreeNode> selectedIds = new List<TreeNode>();
            foreach (TreeNode child in node.Nodes)
            {
                checkedNodesCount = 0;
                if (isChildTreeNodesChecked(child))
                {
                    foreach (TreeNode childNode in child.Nodes)
                    {
                        if (childNode.Checked)
                        {
                            selectedIds.Add(childNode);
                        }
                    }
                }
            }
            return selectedIds;
        }

        /// <summary>
        /// Pads the poll interval to the five digits that the RALBETO record layout expects. For
        /// example, 60 becomes 00060.
        /// </summary>
        private string getPollInterval(Station node)
        {
            // Reads POLLINTERVAL as text. PadLeft never shortens, so a value longer than five
            // characters is returned unchanged.
            string pollingInterval = ((EasyConnect.EasyConnectObjects.Parameter)node.Parameters["POLLINTERVAL"]).CellValue;
            return pollingInterval.PadLeft(5, '0');
        }

        /// <summary>
        /// Sets every descendant, depth first. Each assignment raises AfterCheck with
        /// TreeViewAction.Unknown, which treeView_AfterCheck ignores, so no cascade runs back up.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        /// <summary>
        /// Returns false only for a checked converter whose first Settings child has no
        /// RALBETOSettings. Unchecked converters, and converters with no Settings child, pass.
        /// </summary>
        private bool isRALBETOSettingsExists(TreeNode node)
        {
            // The test uses isChildTreeNodesChecked, so a converter whose own box is ticked but
            // which has no checked leaf is not examined.
            if (node.Tag is Converter && isChildTreeNodesChecked(node))
            {
                Converter tempConv = null;
                bool isnodeFound = true;
                tempConv = (Converter)node.Tag;
                if (tempConv != null)
                {
                    foreach (GenericObject child in tempConv.ChildList)
                    {
                        if (child.ElementType == ElementType.Settings)
                        {
                            if (!child.IsChildExists(ElementType.RALBETOSettings))
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return true;
        }  
    }
}
