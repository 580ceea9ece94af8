/*
 * Lets a user pick converters in a check-box tree and push a new admin 1 or admin 2 mobile number
 * to each of them by RALBETO. The constructor looks up the configuration object for the given
 * element key and fills the tree with converter nodes whose Tag holds that object. The Change
 * button runs validateForm, asks for confirmation and then calls sendRalbetoChangeAdmin. That
 * method sends the text from getmessage to the host number collected by getSelectedDeviceMobNoList
 * and colours each node green or red; on success it calls changeAdminValues to write and log the
 * new number in the configuration. The two admin check boxes exclude each other, and
 * treeView_AfterCheck keeps the root's check state in step with its children using the
 * isDeviceUnChecked flag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GeneralForms;

namespace EasyConnect.Communication.RALBETOModule
{
    /// <summary>
    /// Dialog that sends an admin mobile number change by RALBETO to the checked converters and, for
    /// each one that accepts the send, stores and logs the new number.
    /// </summary>
    public class fclsChangeRALBETOAdmin : System.Windows.Forms.Form
    {
		#region Private Variables
		/// <summary>
		/// configCtlr supplies the configuration objects, the RALBETO engine, tree paths and the
		/// change log. isDeviceUnChecked is set by treeView_AfterCheck just before it unchecks the
		/// root for an unchecked child, so the AfterCheck raised for the root only clears the flag
		/// instead of unchecking every other child.
		/// </summary>
		ConfigurationController configCtlr; private bool isDeviceUnChecked = false;
		/// <summary>
		/// Key of the element the dialog was opened for; its element type, Devices or Converter,
		/// decides what the tree shows.
		/// </summary>
		private string elementKey = "";
		/// <summary>
		/// Static, so it is shared by every instance and readable outside the class. The
		/// constructor resets it to false, and each successful send overwrites it with the result
		/// of changeAdminValues, so after a batch it reflects the last converter whose send
		/// succeeded.
		/// </summary>
		public static bool ralbetoConfChanged = false;
        /// <summary>
        /// Configuration object looked up from elementKey; its ChildList is walked to build the
        /// tree.
        /// </summary>
        private GenericObject genObj = null;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.CheckBox chkbxAdmin2;
        private System.Windows.Forms.CheckBox chkbxAdmin1;
        private System.Windows.Forms.TextBox txtbxAdmin2;
        private System.Windows.Forms.TextBox txtbxAdmin1;
        private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor & Initialization
        /// <summary>
        /// The element key decides the content of the tree. A Devices key lists every converter
        /// child. A Converter key lists just that converter and pre-fills both text boxes from its
        /// RALBETO settings.
        /// </summary>
        public fclsChangeRALBETOAdmin(ConfigurationController configClr, string eleKey)
		{
            // InitializeComponent must run first: it creates treeView with its resource-loaded
            // root node, which initializeTreeViewChangeAdmin then clears and refills.
            InitializeComponent();
			configCtlr = configClr;
            elementKey = eleKey;
            genObj = configCtlr.GetObject(elementKey);
            initializeTreeViewChangeAdmin();
            btnChange.Enabled = true;
            ralbetoConfChanged = false;
		}

        #region Initializations
        /// <summary>
        /// This method instantiate the TreeNode used for Change RALBETO Admin Form.
        /// </summary>
        private void initializeTreeViewChangeAdmin()
        {
            // For element types other than Devices and Converter, the switch matches nothing: the
            // root keeps the nodes loaded from resources and both text boxes stay empty.
            GlobalData.ElementType eleType = GlobalData.KeyGenerator.GetElementType(elementKey);
            TreeNode node = null;
            Converter convObj = null;
            txtbxAdmin1.Text = string.Empty;
            txtbxAdmin2.Text = string.Empty;
            switch (eleType)
            {
                case GlobalData.ElementType.Devices:
                    #region Devices Node
                    // Devices: each Converter-type child of genObj becomes a node under the root
                    // with the GenericObject as its Tag. Other children are ignored and the root
                    // is left unchecked, so the user picks converters by hand.
                    node = treeView.Nodes[0];
                    node.Nodes.Clear();
                    node.Expand();
                    foreach (GenericObject childobj in genObj.ChildList)
                    {
                        GenericObject childGenObj = childobj;
                        if (childGenObj.ElementType == GlobalData.ElementType.Converter)
                        {
                            // Nodes.Add(key, text) sets the node's Name to the element key, so no
                            // converter node carries the root's "allDevices" name tested in
                            // treeView_AfterCheck.
                            TreeNode childNode = node.Nodes.Add(childGenObj.Elementkey, childGenObj.Name);
                            childNode.Tag = childGenObj;
                            SetTreeNodeImage(childNode);
                            childNode.Expand();
                        }
                    }
                    #endregion
                    break;
                case GlobalData.ElementType.Converter:
                    #region Converter Node
                    node = treeView.Nodes[0];
                    node.Nodes.Clear();
                    node.Expand();

                    // Converter: the tree holds this converter alone.
                    TreeNode convNode = node.Nodes.Add(genObj.Elementkey, genObj.Name);
                    convNode.Tag = genObj;
                    SetTreeNodeImage(convNode);
                    convNode.Expand();

                    // The break leaves only the inner loop, so if genObj had more than one
                    // Settings child holding RALBETOSettings, the last one would set the text
                    // boxes.
                    foreach (GenericObject genObjChld in genObj.ChildList)
                    {
                        if (genObjChld.ElementType == GlobalData.ElementType.Settings)
                        {
                            foreach (GenericObject childSetting in genObjChld.ChildList)
                            {
                                GenericObject csg = childSetting;
                                if (csg.ElementType == GlobalData.ElementType.RALBETOSettings)
                                {
                                    // Both parameters are read from the first RALBETOSettings node
                                    // found. These keys are assumed to be present there.
                                    Parameter parAdm1 = (Parameter)csg.Parameters["ADMIN1MOBNO"];
                                    Parameter parAdm2 = (Parameter)csg.Parameters["ADMIN2MOBNO"];
                                    txtbxAdmin1.Text = parAdm1.XmlInnerText;
                                    txtbxAdmin2.Text = parAdm2.XmlInnerText;
                                    break;
                                }
                            }
                            
                        }
                    }
                    // Checking the root raises treeView_AfterCheck, whose root branch checks the
                    // single converter node, so a dialog opened on a converter starts with it
                    // selected.
                    node.Checked = true;
                    #endregion
                    break;
            }
            treeView.ExpandAll();
        }

        /// <summary>
        /// This method sets the Image for the TreeNode
        /// </summary>
        /// <param name="node">TreeNode</param>
        private void SetTreeNodeImage(TreeNode node)
        {
            // Any exception, such as a Tag that is null or not a GenericObject, is swallowed and
            // the node keeps its default image.
            try
            {
                // key stays empty for MappedRow, Trigger and the other empty cases, and for any
                // type not listed; the node's image is then left unchanged. MasterStation,
                // SlaveStation, Server and Client all share "station".
                string key = string.Empty;
                GenericObject genericObject = (GenericObject)node.Tag;
                //Updating the ImageKey for the tree node.
                switch (genericObject.ElementType)
                {
                    case ElementType.Devices:
                        key = "devices";
                        break;
                    case ElementType.Configuration:
                        key = "configuration";
                        break;
                    case ElementType.Converter:
                        key = "converter";
                        break;
                    case ElementType.Channel:
                        key = "channel";
                        break;
                    case ElementType.MasterStation:
                    case ElementType.SlaveStation:
                        key = "station";
                        break;
                    case ElementType.Profile:
                        key = "profile";
                        break;
                    case ElementType.Mapping:
                        key = "mapping";
                        break;
                    case ElementType.RChannel:
                        key = "rChannel";
                        break;
                    case ElementType.TChannel:
                        key = "tChannel";
                        break;
                    case ElementType.Input:
                        key = "input";
                        break;
                    case ElementType.Output:
                        key = "output";
                        break;
                    case ElementType.Server:
                        key = "station";
                        break;
                    case ElementType.Client:
                        key = "station";
                        break;
                    case ElementType.ProfileRow:
                        key = "Row";
                        break;
                    case ElementType.ProtocolConfiguration:
                        key = "protocolConfig";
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
                if (!string.IsNullOrEmpty(key))
                {
                    // Both keys are set so the icon stays the same when the node is selected.
                    node.ImageKey = key;
                    node.SelectedImageKey = key;
                }
            }
            catch
            {
            }
        }
        #endregion
		#endregion
		
		#region Functions

        private void btnChange_Click(object sender, EventArgs e)
        {
            try
            {
                    // validateForm shows its own message when it fails. When it passes, at least
                    // one admin box is checked with a valid non-empty number, so one of the two
                    // branches below runs; choosing Cancel in the confirmation sends nothing.
                    if (!validateForm()) return;
                    if (chkbxAdmin1.Checked && txtbxAdmin1.Text != string.Empty)
                    {
                        DialogResult confirm = MessageBox.Show(Resource.youcantchangeanysettingsthroughsmsandyouwillnotreceivepowerfailuremessagesuntilyoureplacethepresentsimcardwiththenewone, Resource.changeadmin, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (confirm == DialogResult.OK)
                        {
                            sendRalbetoChangeAdmin();
                        }
                    }
                    else if (chkbxAdmin2.Checked && txtbxAdmin2.Text != string.Empty)
                    {
                        DialogResult confirm = MessageBox.Show(Resource.thiswillchangethesecondadminmobilenumberintheselecteddcus, Resource.changeadmin, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (confirm == DialogResult.OK)
                        {
                            sendRalbetoChangeAdmin();
                        }

                    }
            }
            catch (Exception ex)
            {
                // The progress form may still be open if sendRalbetoChangeAdmin threw partway
                // through a batch, so it is closed before the error is shown.
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it;
            // ralbetoConfChanged keeps whatever the sends set.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The two handlers make the boxes exclusive: checking one unchecks the other, whose own
        /// handler then does nothing because its box is unchecked. Both may be unchecked at once,
        /// which validateForm rejects.
        /// </summary>
        private void chkbxAdmin1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxAdmin1.Checked)
                chkbxAdmin2.Checked = false;
        }

        private void chkbxAdmin2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxAdmin2.Checked)
                chkbxAdmin1.Checked = false;
        }

        /// <summary>
        /// Checking the root sets every child to checked, and unchecking it clears them all.
        /// Checking a child checks the root once all siblings are checked. For example, with three
        /// converters, checking the third after the other two checks the root, whose own AfterCheck
        /// finds every child already matching and changes nothing.
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (!isDeviceUnChecked)
                {
                    if (e.Node.Name == "allDevices")
                    {
                        foreach (Object item in e.Node.Nodes)
                        {
                            TreeNode node = (TreeNode)item;
                            // Children are set only when they differ, which limits the nested
                            // AfterCheck events to the nodes that actually change.
                            if (node.Checked != e.Node.Checked)
                                node.Checked = e.Node.Checked;
                        }
                    }
                    else
                    {
                        string deviceName = e.Node.Name;
                        if (e.Node.Checked)
                        {
                            bool flag = true;
                            foreach (Object item in e.Node.Parent.Nodes)
                            {
                                TreeNode node = ((TreeNode)item);
                                if (!node.Checked)
                                {
                                    flag = false;
                                    break;
                                }
                            }
                            if (flag && !e.Node.Parent.Checked)
                                e.Node.Parent.Checked = true;
                        }
                        else
                        {
                            // The flag is set before the root is unchecked so the AfterCheck this
                            // assignment raises takes the else branch below and only clears the
                            // flag; otherwise the root branch would uncheck every other converter.
                            this.isDeviceUnChecked = true;
                            e.Node.Parent.Checked = false;
                        }
                    }
                }
                else
                {
                    this.isDeviceUnChecked = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than thrown out of the event handler.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// This method sends RALBETO to update the Details in the device
        /// </summary>
        private void sendRalbetoChangeAdmin()
        {            
            bool isRALBETOSent = false;
            // TestPort(false) gates the whole batch; if it fails, nothing is sent and the engine
            // is closed in the else branch.
            if (configCtlr.RALBETOEngine.TestPort(false))
            {
                string message = string.Empty;
                string phonenumber = "";
                Hashtable deviceList = new Hashtable();
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Blocks);
                // Maps each checked converter to the value of its MOBNO parameter, the host number
                // each message is sent to.
                deviceList = getSelectedDeviceMobNoList("MOBNO");
                // prgs counts visited nodes and also grows for unchecked ones, so the bar tracks
                // position in the list; a checked node whose Tag is not a Converter skips the
                // increment through continue. With 3 nodes, the second shows 2 * 100 / 3 = 66.67,
                // which Convert.ToInt32 rounds to 67.
                double prgs = 1;
                foreach (TreeNode node in treeView.Nodes[0].Nodes)
                {
                    // Colours from a previous run are cleared first, so only this run's results
                    // show.
                    node.BackColor = Color.Empty;
                    node.ForeColor = Color.Empty;
                    if (node.Checked)
                    {
                        // Reset for each node so that one converter's success cannot colour the
                        // next one green.
                        isRALBETOSent = false;
                        if (!(node.Tag is Converter)) continue;
                        fclsPrgBar.UpdateProgress(Resource.sendingsms + " ", Convert.ToInt32(Convert.ToDouble((prgs * 100) / treeView.Nodes[0].Nodes.Count)));
                        Converter conv = null;
                        conv = (Converter)node.Tag;
                        // A converter is absent from the table when it has no Settings child, or
                        // when it is unchecked. In that case the lookup gives null, no RALBETO is sent
                        // and the node is marked red.
                        string mobileNo = (string)deviceList[conv];
                        // The engine is closed and reopened before every converter, and closed
                        // once more after the loop.
                        configCtlr.RALBETOEngine.Close();
                        configCtlr.RALBETOEngine.Open();
                        message = getmessage(conv);
                        if (mobileNo != null)
                        {
                            // A null mobileNo skips the send and leaves isRALBETOSent false, which
                            // marks the node red.
                            isRALBETOSent = configCtlr.RALBETOEngine.SendRALBETO(mobileNo, message, ref phonenumber, false);
                        }
                        if (isRALBETOSent)
                        {
                            node.BackColor = Color.Green;
                            node.ForeColor = Color.White;
                            // The configuration changes only after SendRALBETO reports success, so
                            // the stored number matches what was sent.
                            ralbetoConfChanged = changeAdminValues(conv);
                        }
                        else
                        {
                            node.BackColor = Color.Red;
                            node.ForeColor = Color.White;
                        }
                    }
                    prgs++;
                }
                configCtlr.RALBETOEngine.Close();
                fclsPrgBar.CloseProgressBarForm();
                // The same message is shown whatever the per-node results; the green and red nodes
                // tell which converters succeeded. Once a batch has run, the Change button stays
                // disabled for this dialog.
                MessageBox.Show(Resource.messagesent, Resource.changeadmin, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.btnChange.Enabled = false;
            }
            else
            {
                MessageBox.Show(Resource.pleaseverifytheportsettingsbeforesendingsms, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                configCtlr.RALBETOEngine.Close();
                return;
            }
        }

        /// <summary>
        /// Writes the new admin 1 or admin 2 number into the converter's RALBETO settings and logs the
        /// old and new values. It returns true only when an RALBETOSettings node was found under a
        /// Settings child. If several Settings children exist, the result reflects the last one
        /// inspected.
        /// </summary>
        private bool changeAdminValues(Converter convObj)
        {
            // ralbetoExists starts true and turns false once an RALBETOSettings node is found;
            // inSync records that a change was applied and logged.
            bool ralbetoExists = true;
            bool inSync = false;
            List<Parameter> updatedParameters = new List<Parameter>();
            FileLogStruct fObj = new FileLogStruct();
            string oldMobNo = string.Empty;
            if (convObj != null)
            {
                foreach (GenericObject node in convObj.ChildList)
                {
                    if (node.ElementType == ElementType.Settings)
                    {
                        foreach (GenericObject ralbetoNode in node.ChildList)
                        {
                            if (ralbetoNode.ElementType == ElementType.RALBETOSettings)
                            {
                                ralbetoExists = false;
                                if (chkbxAdmin1.Checked)
                                {
                                    Parameter par = (Parameter)ralbetoNode.Parameters["ADMIN1MOBNO"];
                                    fObj.param = par;
                                    // The old value is read before ModifyParameter and the new one
                                    // after it, so the log entry carries both.
                                    oldMobNo = par.XmlInnerText;
                                    ralbetoNode.ModifyParameter(par, txtbxAdmin1.Text, out updatedParameters, UpdateType.MODIFY);
                                    fObj.newXmlVal = par.XmlInnerText;
                                }
                                else if (chkbxAdmin2.Checked)
                                {
                                    Parameter par = (Parameter)ralbetoNode.Parameters["ADMIN2MOBNO"];
                                    oldMobNo = par.XmlInnerText;
                                    fObj.param = par;
                                    ralbetoNode.ModifyParameter(par, txtbxAdmin2.Text, out updatedParameters, UpdateType.MODIFY);
                                    fObj.newXmlVal = par.XmlInnerText;
                                }
                                inSync = true;
                                // The log entry records the tree path of the RALBETOSettings node
                                // with the DATA_MODIFIED type.
                                fObj.path = configCtlr.getTreePath(ralbetoNode.Elementkey);
                                fObj.type = FileLogData.DATA_MODIFIED;
                                fObj.oldXmlVal = oldMobNo;
                                configCtlr.writeToLogFile(fObj);
                                break;
                            }
                        }
                        // ralbetoExists is never reset between Settings children. Once an RALBETOSettings
                        // node has been found, a later Settings child without one does not clear
                        // inSync.
                        if (ralbetoExists)
                        {
                            inSync = false;
                        }
                    }
                }
            }
            return inSync;
        }

        #region Validate Configuration Form
        /// <summary>
        /// Validate the Configuration form for checking mandatory parameters before send RALBETO.
        /// </summary>
        /// <returns>Returns True or False</returns>
        private bool validateForm()
        {
            #region RALBETOSetting exists Validation
            // Built from checked converters only. A null or empty entry means the converter has no
            // RALBETOSettings or no host number.
            Hashtable deviceList = getSelectedDeviceMobNoList("MOBNO");
            // Checks run in a fixed order and stop at the first failure, each with its own
            // message: RALBETOSettings present, host number set, a converter checked, a RALBETO
            // engine configured, an admin box checked, then that box's number present and valid.
            foreach (TreeNode node in treeView.Nodes[0].Nodes)
            {
                // isRALBETOSettingsExists returns true for unchecked nodes, so only checked converters
                // can stop validation here.
                if (!isRALBETOSettingsExists(node))
                {
                    // isRALBETOSettingsExists returns false only for nodes whose Tag is a
                    // Converter, which this cast relies on.
                    Converter conv = (Converter)node.Tag;
                    MessageBox.Show(Resource.pleaseaddsmssettingsforsendingsmsin + " " + conv.Name + ".", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            #endregion
            #region Host Mobileno in RALBETOSetting Validation
            // A converter that has RALBETOSettings but an empty MOBNO stops validation here. A
            // converter with no Settings child is caught by neither check, so it passes and is
            // later marked red in sendRalbetoChangeAdmin.
            foreach (Object conv in deviceList.Keys)
            {
                if (string.IsNullOrEmpty((string)deviceList[conv]))
                {
                    MessageBox.Show(Resource.pleasesetthehostmobilenumberinsmssettingsin + " " + ((GenericObject)conv).Name + ".", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            #endregion
            #region At least One Node is checked
            // The search starts from the root's children, so the root's own check mark does not
            // count; only a checked converter leaf does.
            if (!isChildTreeNodesChecked(treeView.Nodes[0]))
            {
                MessageBox.Show(Resource.pleasecheckatleastonenodetochangesmsadmin, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            #endregion
            #region RALBETO port is configured
            // A null RALBETOEngine means no port is configured; sendRalbetoChangeAdmin relies on
            // this check before it calls TestPort.
            if (configCtlr.RALBETOEngine == null)
            {
                MessageBox.Show(Resource.pleaseconfiguresmsportsettings, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            #endregion
            #region At least one checkbox is clicked
            else if (!chkbxAdmin1.Checked && !chkbxAdmin2.Checked)
            {
                MessageBox.Show(Resource.pleasecheckanyoneadminmobilenumbertochange, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            #endregion
            // Only the checked box's number is validated, and the format rule comes from
            // GeneralValidation.IsValidMobileNumber; the other box may hold anything.
            if (chkbxAdmin1.Checked)
            {
                #region Admin1 Validation
                if (!string.IsNullOrEmpty(txtbxAdmin1.Text))
                {
                    if (!GlobalData.GeneralValidation.IsValidMobileNumber(txtbxAdmin1.Text))
                    {
                        MessageBox.Show(Resource.pleaseenteravalidadmin1mobilenumber, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(Resource.pleaseenteranadmin1mobilenumber, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                #endregion
            }
            if (chkbxAdmin2.Checked)
            {
                #region Admin2 Validation
                if (!string.IsNullOrEmpty(txtbxAdmin2.Text))
                {
                    if (!GlobalData.GeneralValidation.IsValidMobileNumber(txtbxAdmin2.Text))
                    {
                        MessageBox.Show(Resource.pleaseenteravalidadmin2mobilenumber, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(Resource.pleaseenteranadmin2mobilenumber, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                #endregion
            }
            return true;
        }

        /// <summary>
        /// Maps each checked converter to the CellValue of the named RALBETO settings parameter. A
        /// converter is mapped to null when its Settings child has no RALBETOSettings node.
        /// Hashtable.Add throws if the same converter is added twice.
        /// </summary>
        private Hashtable getSelectedDeviceMobNoList(string param)
        {
            // Keys are the Converter objects taken from the node tags, and sendRalbetoChangeAdmin
            // looks numbers up by those same tags.
            Hashtable deviceList = new Hashtable();
            foreach (TreeNode node in treeView.Nodes[0].Nodes)
            {
                if (node.Tag is Converter && node.Checked)
                {
                    Converter conv = null;
                    // foundRalbetoNode starts true and turns false when RALBETOSettings is found;
                    // if it is still true after a Settings child, the converter is mapped to null.
                    // A converter with no Settings child gets no entry at all.
                    bool foundRalbetoNode = true;
                    conv = (Converter)node.Tag;
                    if (conv != null)
                    {
                        foreach (GenericObject genObj in conv.ChildList)
                        {
                            if (genObj.ElementType == ElementType.Settings)
                            {
                                foreach (GenericObject ralbetoNode in genObj.ChildList)
                                {
                                    if (ralbetoNode.ElementType == ElementType.RALBETOSettings)
                                    {
                                        foundRalbetoNode = false;
                                        // Both call sites pass "MOBNO", and the parameter's
                                        // CellValue is read here rather than its XmlInnerText.
                                        string mobileno = ((Parameter)ralbetoNode.Parameters[param]).CellValue;
                                        deviceList.Add(conv, mobileno);
                                        break;
                                    }
                                }
                                if (foundRalbetoNode)
                                {
                                    deviceList.Add(conv, null);
                                }
                            }
                        }
                    }
                }

            }
            return deviceList;

        }

        /// <summary>
        /// Recurses into any node that has children and returns true at the first checked leaf.
        /// Example: a root with converters A (unchecked) and B (checked) gives true at B; a root
        /// with no children gives false.
        /// </summary>
        private bool isChildTreeNodesChecked(TreeNode parent)
        {
            bool flag = false;
            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    flag = isChildTreeNodesChecked(node);
                    if (flag) return true;
                }
                else if (node.Checked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds "MBCHANGE:" for admin 1 or "MBCHANGE2:" for admin 2, followed by the country code
        /// resource, a space and the typed number. For example, "MBCHANGE2:" + code + " " +
        /// "9876543210". It returns an empty string when the converter has no RALBETOSettings under a
        /// Settings child.
        /// </summary>
        private string getmessage(Converter convObj)
        {
            // The prefix follows the same precedence as changeAdminValues, admin 1 first, so the
            // sent message and the stored value refer to the same admin.
            string message = string.Empty;
            List<Parameter> updatedParameters = new List<Parameter>();
            if (convObj != null)
            {
                foreach (GenericObject node in convObj.ChildList)
                {
                    if (node.ElementType == ElementType.Settings)
                    {
                        foreach (GenericObject ralbetoNode in node.ChildList)
                        {
                            if (ralbetoNode.ElementType == ElementType.RALBETOSettings)
                            {
                                if (chkbxAdmin1.Checked)
                                {
                                    message = "MBCHANGE:" + Resource.countrycode + " " + txtbxAdmin1.Text;
                                }
                                else if (chkbxAdmin2.Checked)
                                {
                                    message = "MBCHANGE2:" + Resource.countrycode + " " + txtbxAdmin2.Text;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return message;
        }
        #endregion

        /// <summary>
        /// Only the first Settings child is examined, because the method returns there either way.
        /// It returns true for unchecked nodes, for nodes whose Tag is not a Converter and for
        /// converters with no Settings child.
        /// </summary>
        private bool isRALBETOSettingsExists(TreeNode node)
        {
            if (node.Tag is Converter && node.Checked)
            {
                Converter conv = null;
                conv = (Converter)node.Tag;
                if (conv != null)
                {
                    foreach (GenericObject genObj in conv.ChildList)
                    {
                        if (genObj.ElementType == ElementType.Settings)
                        {
                            if (!genObj.IsChildExists(ElementType.RALBETOSettings))
                            {
                                return false;
                            }
                            return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// components is disposed only when disposing is true, which is the case when called
        /// through Dispose() rather than from a finalizer; the base Form then releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion;

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout from the form's resources: a SplitContainer with the check-box tree in
        /// its first panel and the two admin boxes and text fields in its second, the pnlLeft,
        /// pnlRight, pnlTop and pnlBottom panels, and the Close and Change buttons. The tree's
        /// single root node comes from resources, and the AfterCheck, CheckedChanged and Click
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsChangeRALBETOAdmin));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.txtbxAdmin2 = new System.Windows.Forms.TextBox();
            this.txtbxAdmin1 = new System.Windows.Forms.TextBox();
            this.chkbxAdmin2 = new System.Windows.Forms.CheckBox();
            this.chkbxAdmin1 = new System.Windows.Forms.CheckBox();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.txtbxAdmin2);
            this.splitContainer1.Panel2.Controls.Add(this.txtbxAdmin1);
            this.splitContainer1.Panel2.Controls.Add(this.chkbxAdmin2);
            this.splitContainer1.Panel2.Controls.Add(this.chkbxAdmin1);
            this.splitContainer1.Panel2.Font = null;
            // 
            // treeView
            // 
            this.treeView.AccessibleDescription = null;
            this.treeView.AccessibleName = null;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.BackgroundImage = null;
            this.treeView.CheckBoxes = true;
            this.treeView.Font = null;
            this.treeView.Name = "treeView";
            this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView.Nodes")))});
            // The root's name, which treeView_AfterCheck tests, is lost when Mono reads a tree node from resources.
            this.treeView.Nodes[0].Name = "allDevices";
            this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            // 
            // txtbxAdmin2
            // 
            this.txtbxAdmin2.AccessibleDescription = null;
            this.txtbxAdmin2.AccessibleName = null;
            resources.ApplyResources(this.txtbxAdmin2, "txtbxAdmin2");
            this.txtbxAdmin2.BackgroundImage = null;
            this.txtbxAdmin2.Font = null;
            this.txtbxAdmin2.Name = "txtbxAdmin2";
            // 
            // txtbxAdmin1
            // 
            this.txtbxAdmin1.AccessibleDescription = null;
            this.txtbxAdmin1.AccessibleName = null;
            resources.ApplyResources(this.txtbxAdmin1, "txtbxAdmin1");
            this.txtbxAdmin1.BackgroundImage = null;
            this.txtbxAdmin1.Font = null;
            this.txtbxAdmin1.Name = "txtbxAdmin1";
            // 
            // chkbxAdmin2
            // 
            this.chkbxAdmin2.AccessibleDescription = null;
            this.chkbxAdmin2.AccessibleName = null;
            resources.ApplyResources(this.chkbxAdmin2, "chkbxAdmin2");
            this.chkbxAdmin2.BackgroundImage = null;
            this.chkbxAdmin2.Font = null;
            this.chkbxAdmin2.Name = "chkbxAdmin2";
            this.chkbxAdmin2.UseVisualStyleBackColor = true;
            this.chkbxAdmin2.CheckedChanged += new System.EventHandler(this.chkbxAdmin2_CheckedChanged);
            // 
            // chkbxAdmin1
            // 
            this.chkbxAdmin1.AccessibleDescription = null;
            this.chkbxAdmin1.AccessibleName = null;
            resources.ApplyResources(this.chkbxAdmin1, "chkbxAdmin1");
            this.chkbxAdmin1.BackgroundImage = null;
            this.chkbxAdmin1.Font = null;
            this.chkbxAdmin1.Name = "chkbxAdmin1";
            this.chkbxAdmin1.UseVisualStyleBackColor = true;
            this.chkbxAdmin1.CheckedChanged += new System.EventHandler(this.chkbxAdmin1_CheckedChanged);
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlBottom
            // 
            this.pnlBottom.AccessibleDescription = null;
            this.pnlBottom.AccessibleName = null;
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.BackgroundImage = null;
            this.pnlBottom.Font = null;
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AccessibleDescription = null;
            this.pnlButtons.AccessibleName = null;
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.BackColor = System.Drawing.SystemColors.Control;
            this.pnlButtons.BackgroundImage = null;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnChange);
            this.pnlButtons.Font = null;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnChange
            // 
            this.btnChange.AccessibleDescription = null;
            this.btnChange.AccessibleName = null;
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.BackgroundImage = null;
            this.btnChange.Font = null;
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // fclsChangeRALBETOAdmin
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Font = null;
            this.Icon = null;
            this.Name = "fclsChangeRALBETOAdmin";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
