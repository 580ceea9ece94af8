/*
 * Runs the user and role administration screen: a split pane with two tabbed trees on the left,
 * one for users and one for roles, and a single embedded editor form on the right. Both trees are
 * rebuilt from the static user and role collections on UserManagementContoller. Each child node's
 * Name is the record's numeric ID, so handlers parse it back into a collection key. Selecting a
 * node, switching tabs or rebuilding a tree swaps the right pane to the user or role editor,
 * filled with the chosen record, or in its root state when the root is selected. Deletes go to
 * UserMgmtDBController first, then to the in-memory collection, and then the tree is rebuilt.
 */
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.UserManagement.Entity;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EasyConnect.UserManagement.View
{
    public class fclsUserManagementForm : KryptonForm
    {
        /// <summary>
        /// Taken from ApplicationData when the form is built and handed to every user or role
        /// editor this form creates.
        /// </summary>
        public UserManagementContoller usrMgmtCtlr;
        private TreeView treeViewUser;
        private TabControl tabCntrlUserMgmt;
        private TabPage tabUsers;
        private TabPage tabRoles;
        private TreeView treeViewRoles;
        private SplitContainer sptCntUserMgmt;
        private Panel pnlMain;
        private Panel panel5;
        private Panel panel4;
        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        private ContextMenuStrip contextMenuUser;
        private ToolStripMenuItem conMenuAddUser;
        private ContextMenuStrip contextMenuRoles;
        private ToolStripMenuItem conMenuAddRoles;
        private ToolStripMenuItem conMenuEditUser;
        private ToolStripMenuItem conMenuDeleteUser;
        private ToolStripMenuItem conMenuDeleteRole;
        /// <summary>
        /// When true, the next MouseUp on the user tree keeps the current selection instead of
        /// selecting the node under the cursor, and then clears itself.
        /// </summary>
        private bool hasUserCollapsed = false;
        private bool hasRoleCollapsed = false;
        /// <summary>
        /// One editor instance, created on first need and then refilled through updateForm, so the
        /// right pane reuses it rather than building a new form per selection.
        /// </summary>
        public UserMgmtFrm userMgmtForm = null;
        public RoleMgmtFrm roleMgmtForm = null;
        private IContainer components = null;

        /// <summary>
        /// The controls must exist before the trees are filled. Both add calls run the root-node
        /// path of their Select method, so roleMgmtForm and userMgmtForm are both created here. The
        /// user tree is built last, so its editor is the one left in the right pane.
        /// </summary>
        public fclsUserManagementForm()
        {
            this.InitializeComponent();
            this.usrMgmtCtlr = ApplicationData.usrMgmtController;
            this.addRoleNodes();
            this.addUserNodes();
        }

        public void addRoleNodes()
        {
            // Clearing first makes the method safe to call again after an add or delete; the tree
            // always ends up as one root plus one child per listed role.
            this.treeViewRoles.Nodes.Clear();
            this.treeViewRoles.Nodes.Add(Resource.roleParentNode, Resource.roleParentNode);
           
            if (UserManagementContoller.roleCollectionList.Count > 0)
            {
                foreach (var roleObj in UserManagementContoller.roleCollectionList)
                {
                   TreeItem roleItem = new TreeItem(roleObj.Value.RoleName, roleObj.Value.RoleID.ToString(),ElementType.RoleNode);
                    // The role keyed 1 is skipped, so it never appears as a selectable node in the
                    // role tree.
                    if (roleObj.Key == 1) { continue; }
                    this.InsertTreeItem(Resource.roleParentNode, roleItem);
                }
            }


            // Selecting the root and showing its form leaves the right pane matching the freshly
            // rebuilt tree rather than a node that no longer exists.
            this.treeViewRoles.SelectedNode = this.treeViewRoles.Nodes[0];
            this.treeViewRoles.Focus();
         
            this.SelectRoleTreeNodeForm(this.treeViewRoles.Nodes[0]);
        }

        public void addUserNodes()
        {
            this.treeViewUser.Nodes.Clear();
            this.treeViewUser.Nodes.Add(Resource.userParentNode, Resource.userParentNode);

            if (UserManagementContoller.userCollectionList.Count > 0)
            {
                foreach (var userObj in UserManagementContoller.userCollectionList)
                {
                    // The node key is the ID as text, for example UserID 7 becomes a child named
                    // "7", which the selection and delete handlers later turn back into 7 with
                    // int.Parse.
                    TreeItem userItem = new TreeItem(userObj.Value.UserName, userObj.Value.UserID.ToString(),ElementType.UserNode);
                    this.InsertTreeItem(Resource.userParentNode, userItem);
                }
            }
            this.treeViewUser.SelectedNode = this.treeViewUser.Nodes[0];
            this.treeViewUser.Focus();
            
           

            this.SelectUserTreeNodeForm(this.treeViewUser.Nodes[0]);
        }

        /// <summary>
        /// Returns the added node, or null when the key is empty or the parent is not found exactly
        /// once. Find searches the whole tree of the matching kind by node Name, so two nodes
        /// sharing the parent key also give null. The new child's Tag is set to its element type,
        /// which is what separates it from the root, whose Tag stays null.
        /// </summary>
        public TreeNode InsertTreeItem(string parentKey, TreeItem item)
        {
            TreeNode newNode = new TreeNode();
            TreeNode parentNode = null;

            if (string.IsNullOrEmpty(item.key))
                return null;
            if (item.elementType != ElementType.UserManagement)
            {
                TreeNode[] parentNodes = null;
                if (item.elementType == ElementType.RoleNode)
                    parentNodes = this.treeViewRoles.Nodes.Find(parentKey, true);
                else if (item.elementType == ElementType.UserNode)
                    parentNodes = this.treeViewUser.Nodes.Find(parentKey, true);

                if (parentNodes != null && parentNodes.Length == 1)
                    parentNode = parentNodes[0];
                else
                    return null;
            }
            switch (item.elementType)
            {
                case ElementType.UserManagement:
                case ElementType.RoleManagement:
                    this.treeViewUser.Nodes.Clear();
                    newNode = this.treeViewUser.Nodes.Add(item.key, item.text);
                    newNode.Tag = item.elementType;
                    break;
                case ElementType.UserNode:
                case ElementType.RoleNode:
                    // Expanding the parent after each insert keeps every listed user or role
                    // visible without the user opening the root.
                    newNode = parentNode.Nodes.Add(item.key, item.text);
                    newNode.Tag = item.elementType;
                    parentNode.Expand();
                    break;
            }
            return newNode;
        }

        /// <summary>
        /// All items are hidden first; only the delete item is shown again, and only for a named
        /// node other than the one named by Resource.users1. A null or unnamed node leaves the
        /// whole menu hidden.
        /// </summary>
        public ContextMenuStrip getUserContextMenu(TreeNode selectedNode)
        {
            foreach (ToolStripMenuItem item in this.contextMenuUser.Items)
            {
                item.Visible = false;
            }
            if ((selectedNode != null) && !string.IsNullOrEmpty(selectedNode.Name))
            {
                if (selectedNode.Name == Resource.users1)
                {
                    this.conMenuDeleteUser.Visible = false;
                }
                else
                {
                    this.conMenuDeleteUser.Visible = true;
                }
            }
            return this.contextMenuUser;
        }

        public ContextMenuStrip getRoleContextMenu(TreeNode selectedNode)
        {
            foreach (ToolStripMenuItem item in this.contextMenuRoles.Items)
            {
                item.Visible = false;
            }
            if ((selectedNode != null) && !string.IsNullOrEmpty(selectedNode.Name))
            {
                if (selectedNode.Name == Resource.roles)
                {
                    this.conMenuDeleteRole.Visible = false;
                }
                else
                {
                    this.conMenuDeleteRole.Visible = true;
                }
            }
            return this.contextMenuRoles;
        }
        private void SelectUserTreeNodeForm(TreeNode selectedNode)
        {
            // Controls.Clear empties the pane so only one embedded form is shown; the cleared
            // forms are kept in the fields and added back later.
            this.sptCntUserMgmt.Panel2.Controls.Clear();
             Form selectedTreeNodeForm = null;

            // A null Tag marks the root node, which shows the editor without a specific record;
            // any other node is a user whose ID is its Name.
            if (selectedNode.Tag != null)
            {
                // The record is read through the tree's SelectedNode, not through the node that
                // was passed in, so the two must agree. A non-numeric Name makes int.Parse throw;
                // the AfterSelect handler catches this and shows the message.
                selectedTreeNodeForm = this.GetSelectedForm(UserManagementContoller.userCollectionList[int.Parse(this.treeViewUser.SelectedNode.Name)]);
            }
            else
            {
                if (this.userMgmtForm != null)
                {
                    this.userMgmtForm.updateForm();
                }
                else
                {
                    this.userMgmtForm = new UserMgmtFrm(this.usrMgmtCtlr, this);
                }
                selectedTreeNodeForm = this.userMgmtForm;
            }
            if (selectedTreeNodeForm != null)
            {
                // A Form can be added to another control's Controls only when it is not top-level;
                // docking fills the right split panel.
                selectedTreeNodeForm.TopLevel = false;
                selectedTreeNodeForm.Dock = DockStyle.Fill;
                this.sptCntUserMgmt.Panel2.Controls.Add(selectedTreeNodeForm);
                selectedTreeNodeForm.Show();
            }
        }

        private void SelectRoleTreeNodeForm(TreeNode selectedNode)
        {
            this.sptCntUserMgmt.Panel2.Controls.Clear();
            Form selectedTreeNodeForm = null;

            if (selectedNode.Tag != null)
            {
                selectedTreeNodeForm = this.GetSelectedForm(UserManagementContoller.roleCollectionList[int.Parse(this.treeViewRoles.SelectedNode.Name)]);
            }
            else
            {
                if (this.roleMgmtForm != null)
                {
                    this.roleMgmtForm.updateForm();
                }
                else
                {
                    this.roleMgmtForm = new RoleMgmtFrm(this.usrMgmtCtlr, this);
                }
                selectedTreeNodeForm = this.roleMgmtForm;
            }
            if (selectedTreeNodeForm != null)
            {
                selectedTreeNodeForm.TopLevel = false;
                selectedTreeNodeForm.Dock = DockStyle.Fill;
                this.sptCntUserMgmt.Panel2.Controls.Add(selectedTreeNodeForm);
                selectedTreeNodeForm.Show();
            }
        }
        /// <summary>
        /// The argument only decides between the user and role editors. The record actually loaded
        /// is looked up again from the selected node of the matching tree. Any other object type
        /// returns null, and the caller then leaves the pane empty.
        /// </summary>
        public Form GetSelectedForm(object objToDisplay)
        {
            Form selctedForm = null;

            if (objToDisplay is UserClass)
            {
                if (this.userMgmtForm == null)
                {
                    this.userMgmtForm = new UserMgmtFrm(this.usrMgmtCtlr, this);
                }
                this.userMgmtForm.updateForm(UserManagementContoller.userCollectionList[int.Parse(this.treeViewUser.SelectedNode.Name)]);
                selctedForm = this.userMgmtForm;
            }
            else if (objToDisplay is RoleClass)
            {
                if (this.roleMgmtForm == null)
                {
                    this.roleMgmtForm = new RoleMgmtFrm(this.usrMgmtCtlr, this);
                }
                this.roleMgmtForm.updateForm(UserManagementContoller.roleCollectionList[int.Parse(this.treeViewRoles.SelectedNode.Name)]);
                selctedForm = this.roleMgmtForm;
            }
            return selctedForm;
        }

        public void deleteUser(int ID)
        {
            // The database row is deleted before the cached entry is removed, and the tree is then
            // rebuilt so the deleted user's node disappears and the root is reselected.
            UserMgmtDBController.deleteObject(UserManagementContoller.userCollectionList[ID]);
            UserManagementContoller.userCollectionList.Remove(ID);
            this.addUserNodes();
        }

        public void deleteRole(int ID)
        {
            // A role still assigned to any user is refused with a message, and nothing is removed
            // from the database or the collection.
            foreach (var usrobj in UserManagementContoller.userCollectionList)
            {
                if (usrobj.Value.UserRole.RoleID == ID)
                {
                    KryptonMessageBox.Show(Resource.rolecannotbedeletedasusersarealreadybeenassignedthisrole, Resource.unabletodeleterole,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            UserMgmtDBController.deleteObject(UserManagementContoller.roleCollectionList[ID]);
            UserManagementContoller.roleCollectionList.Remove(ID);
            this.addRoleNodes();
        }

        /// <summary>
        /// Any exception while swapping the right pane is reported in a message box instead of
        /// leaving the event handler.
        /// </summary>
        private void treeViewUser_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.SelectUserTreeNodeForm(e.Node);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void treeViewRoles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.SelectRoleTreeNodeForm(e.Node);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// A click on empty space does nothing. Otherwise the node under the cursor becomes the
        /// selection, so a right click picks the node that the context menu's delete handler then
        /// reads through SelectedNode.
        /// </summary>
        private void treeViewUser_MouseUp(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            TreeNode node = this.treeViewUser.GetNodeAt(p);
            if (node == null)
                return;

            if (this.hasUserCollapsed)
            {
                node = this.treeViewUser.SelectedNode;
                this.hasUserCollapsed = false;
            }
            else
                this.treeViewUser.SelectedNode = node;

            //convert from client to screen coordinates
            Point screenPoint = this.treeViewUser.PointToScreen(p);

            if (e.Button == MouseButtons.Right)
            {
            }
         
        }

        private void treeViewRoles_MouseUp(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            TreeNode node = this.treeViewRoles.GetNodeAt(p);
            if (node == null)
                return;

            if (this.hasRoleCollapsed)
            {
                node = this.treeViewRoles.SelectedNode;
                this.hasRoleCollapsed = false;
            }
            else
                this.treeViewRoles.SelectedNode = node;

            //convert from client to screen coordinates
            Point screenPoint = this.treeViewRoles.PointToScreen(p);

            if (e.Button == MouseButtons.Right)
            {
            }

           
        }

        private void conMenuAddUser_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A separate modal role editor is opened, not the one embedded in the pane. The role tree
        /// is rebuilt only after the dialog closes, so a role added there appears as a node.
        /// </summary>
        private void conMenuAddRoles_Click(object sender, EventArgs e)
        {
            RoleMgmtFrm frm = new RoleMgmtFrm(this.usrMgmtCtlr, this);
            frm.ShowDialog();
            this.addRoleNodes();
        }

        private void conMenuEditUser_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A null Tag means the root node is selected, and nothing is deleted. ID 1 is refused with
        /// a message; any other user needs a Yes in the confirmation before deleteUser runs.
        /// </summary>
        private void conMenuDeleteUser_Click(object sender, EventArgs e)
        {
            if (this.treeViewUser.SelectedNode.Tag == null)
                return;
            if (int.Parse(this.treeViewUser.SelectedNode.Name) == 1)
            {
                KryptonMessageBox.Show(Resource.adminusercannotbedeleted, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (KryptonMessageBox.Show(Resource.doyouwanttodeleteselecteduser, Resource.deleteuser, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.deleteUser(int.Parse(this.treeViewUser.SelectedNode.Name));
                }
            }
        }

        /// <summary>
        /// Same guards as user deletion: the root is ignored, ID 1 is refused, and the rest need
        /// confirmation. deleteRole then checks for users still holding the role.
        /// </summary>
        private void conMenuDeleteRole_Click(object sender, EventArgs e)
        {
            if (this.treeViewRoles.SelectedNode.Tag == null)
                return;
            if (int.Parse(this.treeViewRoles.SelectedNode.Name) == 1)
            {
                KryptonMessageBox.Show(Resource.adminrolecannotbedeleted, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (KryptonMessageBox.Show(Resource.doyouwanttodeleteselectedrole, Resource.deleterole, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.deleteRole(int.Parse(this.treeViewRoles.SelectedNode.Name));
                }
            }
        }

        /// <summary>
        /// The user and role forms are shown in the right pane before the dialog is; ShowDialog
        /// disables every form already open, these two included, so they are enabled again here.
        /// </summary>
        private void fclsUserManagementForm_Load(object sender, EventArgs e)
        {
            // Both fields are non-null by this point because the constructor's two tree builds
            // created them.
            this.userMgmtForm.Enabled = true;
            this.roleMgmtForm.Enabled = true;
        }

        private void tabCntrlUserMgmt_Selected(object sender, TabControlEventArgs e)
        {
            // Index 1 is tabRoles, the second page added to the tab control. Switching tabs always
            // shows the root form of that tab's tree, whatever node was selected before.
            if (this.tabCntrlUserMgmt.SelectedIndex == 1)
            {
                this.SelectRoleTreeNodeForm(this.treeViewRoles.Nodes[0]);
            }
            else
            {
                this.SelectUserTreeNodeForm(this.treeViewUser.Nodes[0]);
            }
        }

        /// <summary>
        /// components owns only the two context menus, so they are disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resource file through ApplyResources.
        /// The two context menus are attached to their trees, so a right click opens them, and the
        /// AfterSelect, MouseUp, Click, tab Selected and Load handlers above are all wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fclsUserManagementForm));
            this.sptCntUserMgmt = new SplitContainer();
            this.tabCntrlUserMgmt = new TabControl();
            this.tabUsers = new TabPage();
            this.treeViewUser = new TreeView();
            this.contextMenuUser = new ContextMenuStrip(this.components);
            this.conMenuAddUser = new ToolStripMenuItem();
            this.conMenuEditUser = new ToolStripMenuItem();
            this.conMenuDeleteUser = new ToolStripMenuItem();
            this.tabRoles = new TabPage();
            this.treeViewRoles = new TreeView();
            this.contextMenuRoles = new ContextMenuStrip(this.components);
            this.conMenuAddRoles = new ToolStripMenuItem();
            this.conMenuDeleteRole = new ToolStripMenuItem();
            this.pnlMain = new Panel();
            this.panel5 = new Panel();
            this.panel4 = new Panel();
            this.panel3 = new Panel();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.sptCntUserMgmt.Panel1.SuspendLayout();
            this.sptCntUserMgmt.SuspendLayout();
            this.tabCntrlUserMgmt.SuspendLayout();
            this.tabUsers.SuspendLayout();
            this.contextMenuUser.SuspendLayout();
            this.tabRoles.SuspendLayout();
            this.contextMenuRoles.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptCntUserMgmt
            // 
            this.sptCntUserMgmt.BackColor = SystemColors.Control;
            this.sptCntUserMgmt.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.sptCntUserMgmt, "sptCntUserMgmt");
            this.sptCntUserMgmt.Name = "sptCntUserMgmt";
            this.sptCntUserMgmt.Panel1.Controls.Add(this.tabCntrlUserMgmt);
            this.sptCntUserMgmt.Panel2.BackColor = SystemColors.Control;
            // 
            // tabCntrlUserMgmt
            // 
            this.tabCntrlUserMgmt.Controls.Add(this.tabUsers);
            this.tabCntrlUserMgmt.Controls.Add(this.tabRoles);
            resources.ApplyResources(this.tabCntrlUserMgmt, "tabCntrlUserMgmt");
            this.tabCntrlUserMgmt.Name = "tabCntrlUserMgmt";
            this.tabCntrlUserMgmt.SelectedIndex = 0;
            this.tabCntrlUserMgmt.Selected += new TabControlEventHandler(this.tabCntrlUserMgmt_Selected);
            // 
            // tabUsers
            // 
            this.tabUsers.Controls.Add(this.treeViewUser);
            resources.ApplyResources(this.tabUsers, "tabUsers");
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.UseVisualStyleBackColor = true;
            // 
            // treeViewUser
            // 
            this.treeViewUser.ContextMenuStrip = this.contextMenuUser;
            resources.ApplyResources(this.treeViewUser, "treeViewUser");
            this.treeViewUser.Name = "treeViewUser";
            this.treeViewUser.MouseUp += new MouseEventHandler(this.treeViewUser_MouseUp);
            this.treeViewUser.AfterSelect += new TreeViewEventHandler(this.treeViewUser_AfterSelect);
            // 
            // contextMenuUser
            // 
            resources.ApplyResources(this.contextMenuUser, "contextMenuUser");
            this.contextMenuUser.Items.AddRange(new ToolStripItem[] {
            this.conMenuAddUser,
            this.conMenuEditUser,
            this.conMenuDeleteUser});
            this.contextMenuUser.Name = "contextMenuUser";
            // 
            // conMenuAddUser
            // 
            this.conMenuAddUser.Name = "conMenuAddUser";
            resources.ApplyResources(this.conMenuAddUser, "conMenuAddUser");
            this.conMenuAddUser.Click += new EventHandler(this.conMenuAddUser_Click);
            // 
            // conMenuEditUser
            // 
            this.conMenuEditUser.Name = "conMenuEditUser";
            resources.ApplyResources(this.conMenuEditUser, "conMenuEditUser");
            this.conMenuEditUser.Click += new EventHandler(this.conMenuEditUser_Click);
            // 
            // conMenuDeleteUser
            // 
            this.conMenuDeleteUser.Name = "conMenuDeleteUser";
            resources.ApplyResources(this.conMenuDeleteUser, "conMenuDeleteUser");
            this.conMenuDeleteUser.Click += new EventHandler(this.conMenuDeleteUser_Click);
            // 
            // tabRoles
            // 
            this.tabRoles.Controls.Add(this.treeViewRoles);
            resources.ApplyResources(this.tabRoles, "tabRoles");
            this.tabRoles.Name = "tabRoles";
            this.tabRoles.UseVisualStyleBackColor = true;
            // 
            // treeViewRoles
            // 
            this.treeViewRoles.ContextMenuStrip = this.contextMenuRoles;
            resources.ApplyResources(this.treeViewRoles, "treeViewRoles");
            this.treeViewRoles.Name = "treeViewRoles";
            this.treeViewRoles.MouseUp += new MouseEventHandler(this.treeViewRoles_MouseUp);
            this.treeViewRoles.AfterSelect += new TreeViewEventHandler(this.treeViewRoles_AfterSelect);
            // 
            // contextMenuRoles
            // 
            resources.ApplyResources(this.contextMenuRoles, "contextMenuRoles");
            this.contextMenuRoles.Items.AddRange(new ToolStripItem[] {
            this.conMenuAddRoles,
            this.conMenuDeleteRole});
            this.contextMenuRoles.Name = "contextMenuRoles";
            // 
            // conMenuAddRoles
            // 
            this.conMenuAddRoles.Name = "conMenuAddRoles";
            resources.ApplyResources(this.conMenuAddRoles, "conMenuAddRoles");
            this.conMenuAddRoles.Click += new EventHandler(this.conMenuAddRoles_Click);
            // 
            // conMenuDeleteRole
            // 
            this.conMenuDeleteRole.Name = "conMenuDeleteRole";
            resources.ApplyResources(this.conMenuDeleteRole, "conMenuDeleteRole");
            this.conMenuDeleteRole.Click += new EventHandler(this.conMenuDeleteRole_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel5);
            this.pnlMain.Controls.Add(this.panel4);
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Controls.Add(this.panel2);
            this.pnlMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.sptCntUserMgmt);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel4
            // 
            this.panel4.BackColor = SystemColors.Control;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel3
            // 
            this.panel3.BackColor = SystemColors.Control;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.Control;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // fclsUserManagementForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "fclsUserManagementForm";
            this.Load += new EventHandler(this.fclsUserManagementForm_Load);
            this.sptCntUserMgmt.Panel1.ResumeLayout(false);
            this.sptCntUserMgmt.ResumeLayout(false);
            this.tabCntrlUserMgmt.ResumeLayout(false);
            this.tabUsers.ResumeLayout(false);
            this.contextMenuUser.ResumeLayout(false);
            this.tabRoles.ResumeLayout(false);
            this.contextMenuRoles.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
