/*
 * Keeps one form per element key, made anew when missing or disposed, and refreshes its list of
 * children on each Instance call. The top grid has one link row for each protocol whose channel
 * type is Application, tagged with what getProtocol returns for its key. A link click passes that
 * tag as a string to addChannel. The bottom grid lists each child's name, element type and
 * protocol name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// The application settings node of a device: shows the Application protocols (DLMS API and
    /// DLMS TUNNEL) and adds the clicked one as a channel, as the Protocol Configuration page does;
    /// lists the channels and the data profile configured under it.
    /// </summary>
    public class fclsApplicationSettings : Form
    {
        private static Dictionary<string, fclsApplicationSettings> instances = new Dictionary<string, fclsApplicationSettings>();
        private string elementKey;
        private DataGridView dgvChildren;
        private DataGridView dgvProtocols;

        public static fclsApplicationSettings Instance(string elementKey)
        {
            fclsApplicationSettings form;
            // A form that was closed and disposed is replaced by a new one under the same key.
            if (!instances.TryGetValue(elementKey, out form) || form.IsDisposed)
            {
                form = new fclsApplicationSettings(elementKey);
                instances[elementKey] = form;
            }
            form.display();
            return form;
        }

        private fclsApplicationSettings(string elementKey)
        {
            this.elementKey = elementKey;
            // The filled children grid is added before the top-docked protocols grid, so the
            // protocols take the top strip and the children take the rest.
            dgvChildren = new DataGridView();
            dgvChildren.Dock = DockStyle.Fill;
            dgvChildren.ReadOnly = true;
            dgvChildren.AllowUserToAddRows = false;
            dgvChildren.RowHeadersVisible = false;
            dgvChildren.Columns.Add("NAME", "Name");
            dgvChildren.Columns.Add("TYPE", "Type");
            dgvChildren.Columns.Add("PROTOCOL", "Protocol");
            dgvChildren.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Controls.Add(dgvChildren);

            dgvProtocols = new DataGridView();
            dgvProtocols.Name = "dgvProtocols";
            dgvProtocols.Dock = DockStyle.Top;
            dgvProtocols.ReadOnly = true;
            dgvProtocols.AllowUserToAddRows = false;
            dgvProtocols.RowHeadersVisible = false;
            dgvProtocols.Columns.Add(new DataGridViewLinkColumn { Name = "APPPROTOCOL", HeaderText = "Application Protocols" });
            dgvProtocols.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (KeyValuePair<string, ChannelType> prot in ProtocolList.protocolType)
            {
                if (prot.Value == ChannelType.Application)
                    dgvProtocols.Rows[dgvProtocols.Rows.Add(ProtocolList.getProtocolName(prot.Key))].Tag = ProtocolList.getProtocol(prot.Key);
            }
            // Sized to show every protocol row without scrolling: header height plus rows times
            // row height plus 4. For example, a 23 header and two 22 rows give 71.
            dgvProtocols.Height = dgvProtocols.ColumnHeadersHeight + dgvProtocols.RowTemplate.Height * dgvProtocols.Rows.Count + 4;
            dgvProtocols.CellContentClick += new DataGridViewCellEventHandler(this.dgvProtocols_CellContentClick);
            this.Controls.Add(dgvProtocols);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Text = "Application Settings";
        }

        private void display()
        {
            dgvChildren.Rows.Clear();
            // The node is read again on each display, so the list shows children only as of the
            // last Instance call; addChannel does not redraw it.
            GenericObject appSettings = Configuration.ConfigurationController.Instance().GetObject(elementKey);
            foreach (GenericObject child in appSettings.ChildList)
            {
                // The display name is shown when set, otherwise the element name.
                dgvChildren.Rows.Add(string.IsNullOrEmpty(child.displayName) ? child.Name : child.displayName, child.ElementType.ToString(), child.ProtocolName);
            }
        }

        /// <summary>
        /// Adds the clicked protocol as a channel under this node when the device accepts it (it
        /// shows its own message when it does not), and selects the new channel in the tree.
        /// </summary>
        private void addChannel(string key)
        {
            try
            {
                Configuration.ConfigurationController configCtrl = Configuration.ConfigurationController.Instance();
                if (configCtrl.CanAddChildElement(elementKey, key, ElementType.Channel))
                {
                    TreeItem child = configCtrl.AddConverterChilds(elementKey, ElementType.Channel, key);
                    fclsConfigurator.Instance().InsertTreeItem(elementKey, child);
                    fclsConfigurator.Instance().SelectTreeItem(child.key, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgvProtocols_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give row index -1 and are ignored.
            if (e.RowIndex >= 0)
                this.addChannel((string)dgvProtocols.Rows[e.RowIndex].Tag);
        }
    }
}
