using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// The data profile of a meter API channel: the meter objects of each node with their OBIS
    /// code, interface class and category.
    /// </summary>
    public class fclsDataProfile : Form
    {
        private DataGridView dgvObjects;

        public fclsDataProfile(GenericObject dataProfile)
        {
            dgvObjects = new DataGridView();
            dgvObjects.Dock = DockStyle.Fill;
            dgvObjects.ReadOnly = true;
            dgvObjects.AllowUserToAddRows = false;
            dgvObjects.RowHeadersVisible = false;
            dgvObjects.Columns.Add("NODE", "Node");
            dgvObjects.Columns.Add("NAME", "Object");
            dgvObjects.Columns.Add("OBIS", "OBIS");
            dgvObjects.Columns.Add("IC", "Interface Class");
            dgvObjects.Columns.Add("CATEGORY", "Category");
            dgvObjects.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Controls.Add(dgvObjects);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Text = dataProfile.Name;
            foreach (KeyValuePair<string, List<MeterObject>> node in ((DataProfile)dataProfile).nodeList)
            {
                foreach (MeterObject meterObject in node.Value)
                    dgvObjects.Rows.Add(node.Key, meterObject.displayName, meterObject.OBIS, meterObject.IC, meterObject.Category);
            }
        }
    }
}
