using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// The application settings node of a device: lists the channels and the data profile
    /// configured under it.
    /// </summary>
    public class fclsApplicationSettings : Form
    {
        private static Dictionary<string, fclsApplicationSettings> instances = new Dictionary<string, fclsApplicationSettings>();
        private string elementKey;
        private DataGridView dgvChildren;

        public static fclsApplicationSettings Instance(string elementKey)
        {
            fclsApplicationSettings form;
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
            this.FormBorderStyle = FormBorderStyle.None;
            this.Text = "Application Settings";
        }

        private void display()
        {
            dgvChildren.Rows.Clear();
            GenericObject appSettings = Configuration.ConfigurationController.Instance().GetObject(elementKey);
            foreach (GenericObject child in appSettings.ChildList)
            {
                dgvChildren.Rows.Add(string.IsNullOrEmpty(child.displayName) ? child.Name : child.displayName, child.ElementType.ToString(), child.ProtocolName);
            }
        }
    }
}
