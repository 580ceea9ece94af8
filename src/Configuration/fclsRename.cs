/*
 * Renames the object behind a tree node. Rename looks the object up by the node's Name key and
 * sets its display name. It lets the controller rename the node data, moves the data-logging
 * settings from the old name to the new one, and updates the node caption last. The first
 * constructor pre-fills the box and waits for OK, which trims the text and rejects empty input.
 * The second constructor renames during construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Renames a channel, station, input, output, server or client: the new display name goes to
    /// the object, the device XML, the tree node and the device's data logging. Given a name, it
    /// renames at once without showing the dialog.
    /// </summary>
    public class fclsRename : Form
    {
        private ConfigurationController configCtrl;
        private TreeNode node;
        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public fclsRename(ConfigurationController configCtrl, TreeNode node)
        {
            this.configCtrl = configCtrl;
            this.node = node;
            InitializeComponent();
            // Pre-filled with the current caption, so pressing OK at once keeps the name as it
            // stands.
            txtName.Text = node.Text;
        }

        public fclsRename(ConfigurationController configCtrl, TreeNode node, string name)
        {
            this.configCtrl = configCtrl;
            this.node = node;
            InitializeComponent();
            // Runs before the form is shown; this name is neither trimmed nor checked for being
            // empty.
            Rename(name);
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblName.Text = "New name";
            this.lblName.Location = new Point(12, 18);
            this.lblName.Size = new Size(80, 23);
            this.txtName.Location = new Point(100, 15);
            this.txtName.Size = new Size(220, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(164, 55);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(245, 55);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Text = "Rename";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(334, 92);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Enter a name.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Rename(name);
            this.DialogResult = DialogResult.OK;
        }

        private void Rename(string name)
        {
            GenericObject genObj = configCtrl.GetObject(node.Name);
            // Captured before it is overwritten, because the data-log update needs both the old
            // and the new name.
            string oldName = genObj.displayName;
            genObj.displayName = name;
            configCtrl.RenameNode(genObj);
            EventAndAlarmDB.updateDatalogConfigDB(oldName, name, genObj.ElementType, genObj.Elementkey);
            node.Text = name;
        }
    }
}
