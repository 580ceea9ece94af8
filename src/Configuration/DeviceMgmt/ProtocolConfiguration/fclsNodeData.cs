/*
 * Lets the user choose, in a checkbox tree, which PMU, PDC and dataset entries of C37118 master
 * stations feed a station, and stores that choice as NodeData children of the station. On
 * construction the tree is built from the station's grandparent and then pre-checked from the
 * station's existing NodeData. The AfterCheck handler cascades check marks downward and keeps at
 * most one leaf checked per station. Every programmatic check change detaches that handler first,
 * so no cascade runs. Save gathers the PMUInfo tags of checked leaves, deletes all existing
 * NodeData and creates one element per leaf. updateNodeDataTree copies the structure, keeping only
 * checked leaves, into the tab's tree view.
 */
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public class fclsNodeData : Form
    {
        /// <summary>
        /// Element whose NodeData children are read on open and replaced on save; its grandparent
        /// supplies the channels shown in the tree.
        /// </summary>
        private Station station;
        /// <summary>
        /// Creates, saves and deletes the NodeData elements in btnSave_Click.
        /// </summary>
        private ProtocolConfigCtrlr protocolConfigCtrl;
        /// <summary>
        /// Owner of the second tree view that updateNodeDataTree clears and refills with a copy of
        /// this form's tree.
        /// </summary>
        private tabNodeData tabObject;

        private TreeView treeVwNodeData;
        private Panel pnlBtns;
        private Panel panBtm;
        private Panel panRight;
        private Panel panLeft;
        private Panel panTop;
        private Button btnCancel;
        private Button btnSave;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stored in the Tag of each level-3 tree node and read back by GetSelectedPMUs. isPDC is
        /// also true for dataset entries. NodeName is null for PMU-/PDC- entries; for dataset
        /// entries it is "Dataset" plus the dataset ID, e.g. "Dataset2".
        /// </summary>
        private struct PMUInfo
        {
            public bool isPDC;
            public string SNODENO;
            public string SOURCESTNIDCODE;
            public string NodeName;

            public PMUInfo(bool isPDC, string SNODENO, string SOURCESTNIDCODE, string NodeName)
            {
                this.isPDC = isPDC;
                this.SNODENO = SNODENO;
                this.SOURCESTNIDCODE = SOURCESTNIDCODE;
                this.NodeName = NodeName;
            }
        }

        public fclsNodeData(ProtocolConfigCtrlr protocolConfigCtrl, Station station, tabNodeData tabObject)
        {
            InitializeComponent();

            this.protocolConfigCtrl = protocolConfigCtrl;
            this.station = station;
            this.tabObject = tabObject;
            // The tree must be filled before checkSelectedPMUs runs, since that method finds nodes
            // by their keys.
            InitControls();
        }

        void InitControls()
        {
            DisplayAllPMU();
            checkSelectedPMUs();
        }

        /// <summary>
        /// Display all pmus under node in the tree category
        /// </summary>
        void DisplayAllPMU()
        {
            // Tree levels: 0 is this grandparent element, 1 its C37118MasterChannel children, 2
            // their C37118MasterStation children, 3 the PMU-/PDC- entry and the dataset entries.
            // Children of any other type are skipped.
            GenericObject node = station.Parent.Parent;
            TreeNode root = treeVwNodeData.Nodes.Add(node.Elementkey, node.Name);
            TreeNode childnode;
            foreach (GenericObject obj in node.ChildList)
            {
                if (obj is C37118MasterChannel)
                {
                    childnode = root.Nodes.Add(obj.Elementkey, obj.displayName);
                    foreach (GenericObject ob in obj.ChildList)
                    {
                        if (ob is C37118MasterStation)
                        {
                            C37118MasterStation sta = (C37118MasterStation)ob;
                            // NODENO becomes the key of every level-3 node under this station.
                            // Nodes.Find with it therefore returns the station's PMU-/PDC- entry
                            // and all its dataset entries, plus those of any other station with
                            // the same NODENO.
                            string SNODENO = ((Parameter)ob.Parameters["NODENO"]).XmlInnerText;
                            string STATIONIDCODE = ((Parameter)ob.Parameters["STATIONIDCODE"]).XmlInnerText;

                            if (sta.DataSetCollection.DatasetCollection.Count > 0)
                            {
                                TreeNode parentNode;
                                parentNode = childnode.Nodes.Add(ob.Elementkey, ob.displayName);
                                // A PDCORPMU value of exactly "PDC" gives a "PDC-" entry; any
                                // other value gives "PMU-". This entry is added before the dataset
                                // entries, so it is the station's first child, which the
                                // AfterCheck handler relies on.
                                if (((Parameter)ob.Parameters["PDCORPMU"]).XmlInnerText == "PDC")
                                {
                                    TreeNode pdcparentNode;
                                    pdcparentNode = parentNode.Nodes.Add(SNODENO, "PDC-" + STATIONIDCODE);
                                    pdcparentNode.Tag = new PMUInfo(true, SNODENO, STATIONIDCODE, null);
                                }
                                else
                                {
                                    TreeNode pmuParentNode;
                                    pmuParentNode = parentNode.Nodes.Add(SNODENO, "PMU-" + STATIONIDCODE);
                                    pmuParentNode.Tag = new PMUInfo(false, SNODENO, STATIONIDCODE, null);
                                }
                                // One entry per dataset, e.g. DataSetID 3 gives text "Dataset3".
                                // Its NodeName carries the same text so save can write it to
                                // DATASET.
                                foreach (C37118MasterDataSet ds in sta.DataSetCollection.DatasetCollection)
                                {
                                    TreeNode dsParentNode;
                                    dsParentNode = parentNode.Nodes.Add(SNODENO, "Dataset" + ds.DataSetID);
                                    dsParentNode.Tag = new PMUInfo(true, SNODENO, STATIONIDCODE, "Dataset" + ds.DataSetID);
                                }
                            }
                            else
                            {
                                // Without datasets the station gets only its PMU-/PDC- entry.
                                TreeNode parentNode;
                                parentNode = childnode.Nodes.Add(ob.Elementkey, ob.displayName);
                                if (((Parameter)ob.Parameters["PDCORPMU"]).XmlInnerText == "PDC")
                                {
                                    TreeNode pdcparentNode;
                                    pdcparentNode = parentNode.Nodes.Add(SNODENO, "PDC-" + STATIONIDCODE);
                                    pdcparentNode.Tag = new PMUInfo(true, SNODENO, STATIONIDCODE, null);
                                }
                                else
                                {
                                    TreeNode pmuParentNode;
                                    pmuParentNode = parentNode.Nodes.Add(SNODENO, "PMU-" + STATIONIDCODE);
                                    pmuParentNode.Tag = new PMUInfo(false, SNODENO, STATIONIDCODE, null);
                                }
                            }
                        }
                    }
                }
            }
            treeVwNodeData.ExpandAll();
            // checkSelectedPMUs reaches the root through SelectedNode, so it depends on this
            // assignment.
            treeVwNodeData.SelectedNode = root;
        }

        /// <summary>
        /// Check nodes in tree which are already added
        /// </summary>
        void checkSelectedPMUs()
        {
            // Each NodeData child of the station marks which entries start checked, together with
            // their station node.
            foreach (GenericObject ob in station.ChildList)
            {
                if (ob.ElementType == ElementType.NodeData)
                {
                    string SNODENO = ((Parameter)ob.Parameters["SNODENO"]).XmlInnerText;
                    string COPYFLAG = ((Parameter)ob.Parameters["COPYFLAG"]).XmlInnerText;
                 
                    TreeNode[] nodeArr = treeVwNodeData.Nodes.Find(SNODENO, true);
                    // COPYFLAG "7" checks the first node Find returns for SNODENO. Any other value
                    // matches a dataset entry by its text instead.
                    if (COPYFLAG == "7")
                    {
                        if (nodeArr.Length > 0)
                        {
                            TreeNode nodeToCheck = nodeArr[0];
                            treeVwNodeData.AfterCheck -= new TreeViewEventHandler(treeVwNodeData_AfterCheck);
                            nodeToCheck.Checked = true;
                            nodeToCheck.Parent.Checked = true;
                            treeVwNodeData.AfterCheck += new TreeViewEventHandler(treeVwNodeData_AfterCheck);
                        }
                    }
                    else
                    {
                        string DATASET = ((Parameter)ob.Parameters["DATASET"]).XmlInnerText;
                        // Substring(7) drops the seven letters of "Dataset", so "Dataset12" parses
                        // to 12. A shorter value, or one with no number after the prefix, makes
                        // Substring or int.Parse throw, and nothing here catches it.
                        int DATASETNO = int.Parse(DATASET.Substring(7));

                        foreach (TreeNode childnode in nodeArr)
                        {
                            // Dataset entries of different stations can share a key, so the text
                            // must match as well; only the first match is checked.
                            if (childnode.Text == DATASET)
                            {
                                treeVwNodeData.AfterCheck -= new TreeViewEventHandler(treeVwNodeData_AfterCheck);
                                childnode.Checked = true;
                                childnode.Parent.Checked = true;
                                treeVwNodeData.AfterCheck += new TreeViewEventHandler(treeVwNodeData_AfterCheck);
                                break;
                            }
                        }
                    }

                    // After each NodeData, channel and root marks are recomputed from the levels
                    // below, with AfterCheck detached. A channel with stations is checked only
                    // when all of them are, and the root only when every channel is.
                    TreeNode root = FindRootNode(treeVwNodeData.SelectedNode);
                    if (root != null)
                    {
                        treeVwNodeData.AfterCheck -= new TreeViewEventHandler(treeVwNodeData_AfterCheck);
                        bool isParentChecked = true;
                        foreach (object child in root.Nodes)
                        {
                            var childNode = (TreeNode)child;
                            var s = childNode as TreeNode;
                            // A channel without stations keeps its current mark, which nothing
                            // here sets, so the root then stays unchecked.
                            if (s.Nodes.Count > 0)
                            {
                                bool flag = true;
                                foreach (TreeNode node in s.Nodes)
                                {
                                    if (!node.Checked)
                                    {
                                        flag = false;
                                        break;
                                    }

                                }
                                s.Checked = flag;
                            }
                            if (!childNode.Checked)
                            {
                                isParentChecked = false;
                            }

                        }
                        // Reads the channel marks as updated by the loop above; the root ends
                        // checked only if none is unchecked.
                        foreach (object child in root.Nodes)
                        {
                            var childNode = (TreeNode)child;
                            if (!childNode.Checked)
                            {
                                isParentChecked = false;
                                break;
                            }
                        }
                        root.Checked = isParentChecked;
                        treeVwNodeData.AfterCheck += new TreeViewEventHandler(treeVwNodeData_AfterCheck);
                    }
                }
            }
        }

        /// <summary>
        /// Get selected pmus from tree
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="selectedPMUs"></param>
        void GetSelectedPMUs(TreeNode treeNode, ref List<PMUInfo> selectedPMUs)
        {
            // Only level-3 nodes carry a PMUInfo tag, so checked stations, channels and the root
            // add nothing. The is test also rejects a null Tag. The walk is depth-first, so the
            // list follows tree order.
            if (treeNode.Checked && treeNode.Tag != null && treeNode.Tag is PMUInfo)
            {
                var pmuInfo = (PMUInfo)treeNode.Tag;

                selectedPMUs.Add(pmuInfo);
                
                
            }

            //continue recurring
            foreach (TreeNode childnode in treeNode.Nodes)
            {
                GetSelectedPMUs(childnode, ref selectedPMUs);
            }
        }

        internal void updateNodeDataTree()
        {
            // The tab tree is cleared first because copyTreeView only appends. Nodes[0] is the
            // root built by DisplayAllPMU, so this form's tree must already be filled.
            tabObject.treeVwNodeData.Nodes.Clear();
            copyTreeView(treeVwNodeData.Nodes[0], null);
            tabObject.treeVwNodeData.ExpandAll();
        }

        /// <summary>
        /// Copy nodes from nodedata tree view to block tree view
        /// </summary>
        /// <param name="node"></param>
        /// <param name="parent"></param>
        private void copyTreeView(TreeNode node, TreeNode parent)
        {
            // The copy keeps only Text; keys, Tags and check marks are not carried over.
            TreeNode treeNode = new TreeNode(node.Text);
            if (parent == null)
            {
                tabObject.treeVwNodeData.Nodes.Add(treeNode);
            }
            else
            {
                // The parent copy is found by text, searching from the copied root. When two nodes
                // share a text, the child goes under the first one getTreeNode meets; if none is
                // found, the node is not added.
                TreeNode pNode = getTreeNode(parent.Text, tabObject.treeVwNodeData.Nodes[0]);
                if (pNode != null)
                    pNode.Nodes.Add(treeNode);
            }
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode n in node.Nodes)
                {
                    // Channels and stations are always copied, but level-3 entries only when
                    // checked. Each station in the tab therefore shows just its selected PMU-/PDC-
                    // or dataset entry.
                    if(n.Level !=3)
                        copyTreeView(n, node);
                    else
                    {
                        if(n.Checked)
                            copyTreeView(n, node);
                    }
                }
            }
            
        }

        /// <summary>
        /// Get tree node for particular node name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public TreeNode getTreeNode(string name, TreeNode parentNode)
        {

            // Depth-first, pre-order search by Text that returns the first match, including
            // parentNode itself, or null when nothing matches.
            TreeNode treeNode = null;
            if (parentNode.Text == name)
            {
                return parentNode;
            }
            else
            {
                if (parentNode.Nodes.Count > 0)
                {

                    foreach (TreeNode n in parentNode.Nodes)
                    {
                        if (n.Text == name)
                            treeNode = n;
                        else
                            treeNode = getTreeNode(name, n);
                        if (treeNode != null)
                            break;
                    }
                }
                return treeNode;
            }
        }

        internal void expandNodeTree()
        {
            treeVwNodeData.ExpandAll();
        }

        /// <summary>
        /// Change the parents whenever child nodes are being changed/added/removed.
        /// </summary>
        /// <param name="node"></param>
        private void checkParentNodes(TreeNode node)
        {
            // Walks from the given node up to the root. A level-2 station is checked outright,
            // while a channel or the root is checked only when all its children are. No level is
            // ever unchecked here, and a level-3 or deeper node ends the walk with no change.
            treeVwNodeData.AfterCheck -= new TreeViewEventHandler(treeVwNodeData_AfterCheck);
            if (node != null)
            {
                if (node.Level == 2)
                {
                    node.Checked = true;
                    TreeNode parent = node.Parent;
                    checkParentNodes(parent);
                }
                else if (node.Level == 1 || node.Level == 0)
                {
                    Boolean flag = true;
                    foreach (TreeNode n in node.Nodes)
                    {
                        if (!n.Checked)
                            flag = false;
                    }
                    if (flag)
                    {
                        node.Checked = flag;
                    }
                    TreeNode parent = node.Parent;
                    checkParentNodes(parent);

                }
                else
                {
                    return;
                }

            }
            treeVwNodeData.AfterCheck += new TreeViewEventHandler(treeVwNodeData_AfterCheck);
        }

        /// <summary>
        /// Method to get the root node of the treeNode
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        TreeNode FindRootNode(TreeNode treeNode)
        {
            // Follows Parent links to the top; the argument must not be null, since its Parent is
            // read first.
            while (treeNode.Parent != null)
            {
                treeNode = treeNode.Parent;
            }
            return treeNode;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; NodeData children are changed only in btnSave_Click.
            this.Close();
        }

        private void treeVwNodeData_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Copies the node's new state to its children, stopping after the first PMU-/PDC-
                // child. Each child change raises this handler again, so a change on the root or a
                // channel cascades down to every station. On a station that first child is its
                // PMU-/PDC- entry, so its dataset entries are handled by the level-2 block below.
                foreach (TreeNode node in e.Node.Nodes)
                {

                    node.Checked = e.Node.Checked;
                    if (node.Text.StartsWith("PMU") || node.Text.StartsWith("PDC"))
                    {
                        break;
                    }
                }


                // Checking a station selects only its PMU-/PDC- entry and clears its dataset
                // entries; unchecking it clears all its entries.
                if (e.Node.Level == 2)
                {
                    var mynd = e.Node as TreeNode;
                    if (mynd.Checked)
                    {
                        foreach (object child in mynd.Nodes)
                        {
                            var childNode = (TreeNode)child;
                            if (childNode.Text.StartsWith("PMU") || childNode.Text.StartsWith("PDC"))
                            {
                                childNode.Checked = true;
                            }
                            else
                            {
                                childNode.Checked = false;
                            }
                        }
                    }
                    else
                    {
                        foreach (object child in mynd.Nodes)
                        {
                            var childNode = (TreeNode)child;
                            childNode.Checked = false;
                        }
                    }
                }
                // Leaf entries of one station are exclusive: checking one clears its siblings,
                // with AfterCheck detached so those clears do not run this handler. Unchecking a
                // leaf changes nothing else, and the station's mark is not updated here.
                if (e.Node.Level == 3) // For pdc cases
                {
                    var child = e.Node as TreeNode;
                    TreeNode parent = child.Parent;
                    if (child.Checked)
                    {
                        foreach (TreeNode node in parent.Nodes)
                        {
                            if (node != child) // To avoid triggering change
                            {
                                treeVwNodeData.AfterCheck -= new TreeViewEventHandler(treeVwNodeData_AfterCheck);
                                node.Checked = false;
                                treeVwNodeData.AfterCheck += new TreeViewEventHandler(treeVwNodeData_AfterCheck);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown, and any check changes made before it remain in place.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                List<PMUInfo> selectedPMUList = new List<PMUInfo>();
                // Nodes[0] is the root, so the walk covers the whole tree.
                GetSelectedPMUs(treeVwNodeData.Nodes[0], ref selectedPMUList);

                // More than 1000 checked entries, PMU-/PDC- and dataset entries together, rejects
                // the save before anything is deleted; exactly 1000 is allowed.
                if (selectedPMUList.Count > 1000)
                {
                    MessageBox.Show("Supports only data from 1000 PMUs", "PMU Limit is 1000", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //delete all nodedata first
                //to avoid updation operation
                for (int idx = station.ChildList.Count - 1; idx >= 0; idx--)
                {
                    // Walking from the end means that if DeleteElement removes the element from
                    // ChildList, the indices still to be visited do not shift.
                    var nodedata = station.ChildList[idx];
                    if (nodedata.ElementType == ElementType.NodeData)
                    {
                        protocolConfigCtrl.DeleteElement(nodedata.Elementkey);
                    }
                }
                // One new NodeData is created per selected entry. An exception after the deletes
                // does not undo them; the error is shown and the form stays open.
                List<Parameter> listp = new List<Parameter>();
                foreach (PMUInfo info in selectedPMUList)
                {
                    // SNODENO and SOURCESTNIDCODE come from the entry's PMUInfo; ModifyParameter
                    // replaces listp through its out parameter on each call.
                    var nodedata = (C37118StreamNodeData)protocolConfigCtrl.CreateElement(station, ElementType.NodeData);
                    listp.Clear();
                    nodedata.ModifyParameter((Parameter)nodedata.Parameters["SNODENO"], info.SNODENO, out listp, UpdateType.INSERT);
                    listp.Clear();
                    nodedata.ModifyParameter((Parameter)nodedata.Parameters["SOURCESTNIDCODE"], info.SOURCESTNIDCODE, out listp, UpdateType.INSERT);
                    // PMU-/PDC- entries have a null NodeName, so no DATASET is written for them. A
                    // dataset entry writes its text, e.g. "Dataset3", which checkSelectedPMUs
                    // later matches against the tree text.
                    if (info.NodeName != null)
                    {
                        if (info.NodeName.Contains("PMU"))
                        {
                            listp.Clear();
                            nodedata.ModifyParameter((Parameter)nodedata.Parameters["DATASET"], "7", out listp, UpdateType.INSERT);
                        }
                        if (info.NodeName.Contains("Dataset"))
                        {
                            listp.Clear();
                            nodedata.ModifyParameter((Parameter)nodedata.Parameters["DATASET"], info.NodeName, out listp, UpdateType.INSERT);
                        }

                    }
                    protocolConfigCtrl.SaveElement(this.station, nodedata,false);
                }
                // Setting DialogResult to OK closes the form when it was shown as a dialog and
                // returns OK to the caller of ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void changeParentNodeStatus(TreeNode selecteNode)
        {
            // Sets the parent's mark from this node: checked only when this node and all its
            // siblings are checked, unchecked otherwise. AfterCheck is detached meanwhile, so the
            // parent change does not cascade back down. The node must have a parent.
            treeVwNodeData.AfterCheck -= new TreeViewEventHandler(treeVwNodeData_AfterCheck);
            bool isNodeChecked = selecteNode.Checked;
            bool status = true;
            TreeNode parentNode = selecteNode.Parent;
            if (isNodeChecked)
            {
                foreach (TreeNode node in selecteNode.Parent.Nodes)
                {
                    if (!node.Checked)
                    {
                        status = false;
                        break;
                    }
                }
            }
            else
            {
                status = false;
            }

            parentNode.Checked = status;
            treeVwNodeData.AfterCheck += new TreeViewEventHandler(treeVwNodeData_AfterCheck);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned here and stays null, so only the base form's disposal
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is resolved in reverse order of Controls.Add. The four 10-pixel padding panels
        /// and the button panel take the edges first, and the tree, added first, fills what is
        /// left. AfterCheck is attached here; this is the subscription the other methods detach and
        /// reattach.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeVwNodeData = new System.Windows.Forms.TreeView();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeVwNodeData
            // 
            this.treeVwNodeData.CheckBoxes = true;
            this.treeVwNodeData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeVwNodeData.HideSelection = false;
            this.treeVwNodeData.Location = new System.Drawing.Point(10, 10);
            this.treeVwNodeData.Name = "treeVwNodeData";
            this.treeVwNodeData.Size = new System.Drawing.Size(600, 445);
            this.treeVwNodeData.TabIndex = 29;
            this.treeVwNodeData.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeVwNodeData_AfterCheck);
            // 
            // pnlBtns
            // 
            this.pnlBtns.Controls.Add(this.btnCancel);
            this.pnlBtns.Controls.Add(this.btnSave);
            this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtns.Location = new System.Drawing.Point(10, 455);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(600, 47);
            this.pnlBtns.TabIndex = 28;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(525, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(440, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panBtm
            // 
            this.panBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBtm.Location = new System.Drawing.Point(10, 502);
            this.panBtm.Name = "panBtm";
            this.panBtm.Size = new System.Drawing.Size(600, 10);
            this.panBtm.TabIndex = 27;
            // 
            // panRight
            // 
            this.panRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panRight.Location = new System.Drawing.Point(610, 10);
            this.panRight.Name = "panRight";
            this.panRight.Size = new System.Drawing.Size(10, 502);
            this.panRight.TabIndex = 26;
            // 
            // panLeft
            // 
            this.panLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLeft.Location = new System.Drawing.Point(0, 10);
            this.panLeft.Name = "panLeft";
            this.panLeft.Size = new System.Drawing.Size(10, 502);
            this.panLeft.TabIndex = 25;
            // 
            // panTop
            // 
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(620, 10);
            this.panTop.TabIndex = 24;
            // 
            // fclsNodeData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(620, 512);
            this.Controls.Add(this.treeVwNodeData);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.Name = "fclsNodeData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stream Configuration";
            this.pnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
