/*
 * Shows a data profile's nodes as tabs, each with a read-only grid of that node's meter objects,
 * and lets the user add objects to the shown node or delete one from it. Both actions change
 * dataProfile.nodeList through other code and then call ShowNodes. ShowNodes rebuilds every tab
 * from nodeList and keeps the selected tab by its title. A grid's row index equals the object's
 * index in the node's list, because each grid is filled in list order and is read-only with no add
 * row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.Communication.MeterAPI;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// The data profile of a meter API channel: one tab a node (such as 'Instant') with the node's
    /// meter objects, their OBIS code, interface class and category. Add Objects opens the meter
    /// API object dialog for the shown tab's node, with the categories and objects of the
    /// channel's meter catalogue as MC_UI_Controller keeps them; Delete takes the selected object
    /// out of the shown tab's node, or shows why a rule keeps it.
    /// </summary>
    public class fclsDataProfile : Form
    {
        /// <summary>
        /// The profile edited in place; its nodeList is the only source the tabs are built from.
        /// </summary>
        private DataProfile dataProfile;
        private TabControl tabNodes;

        /// <summary>
        /// The argument is cast to DataProfile, so any other kind of GenericObject throws
        /// InvalidCastException here.
        /// </summary>
        public fclsDataProfile(GenericObject dataProfile)
        {
            this.dataProfile = (DataProfile)dataProfile;
            tabNodes = new TabControl();
            tabNodes.Name = "tabNodes";
            tabNodes.Dock = DockStyle.Fill;
            Button btnAdd = new Button();
            btnAdd.Name = "btnAddObjects";
            btnAdd.Text = "Add Objects";
            btnAdd.Dock = DockStyle.Top;
            btnAdd.Click += (s, e) => AddObjects();
            Button btnDelete = new Button();
            btnDelete.Name = "btnDeleteObject";
            btnDelete.Text = "Delete";
            btnDelete.Dock = DockStyle.Top;
            btnDelete.Click += (s, e) => DeleteObject();
            // The fill control is added first so it takes only the space the two top-docked
            // buttons leave; btnAdd, added last, gets the top edge above Delete.
            this.Controls.Add(tabNodes);
            this.Controls.Add(btnDelete);
            this.Controls.Add(btnAdd);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Text = dataProfile.Name;
            // On this first call SelectedTab is still null, so no title is remembered and the
            // first tab ends up shown.
            ShowNodes();
        }

        private void ShowNodes()
        {
            // The shown tab is remembered by its title because every page is thrown away and
            // rebuilt below; if no rebuilt page has that title, the first page stays shown.
            string shown = tabNodes.SelectedTab == null ? null : tabNodes.SelectedTab.Text;
            tabNodes.TabPages.Clear();
            foreach (KeyValuePair<string, List<MeterObject>> node in dataProfile.nodeList)
            {
                DataGridView dgvObjects = new DataGridView();
                dgvObjects.Dock = DockStyle.Fill;
                dgvObjects.ReadOnly = true;
                dgvObjects.AllowUserToAddRows = false;
                dgvObjects.RowHeadersVisible = false;
                dgvObjects.Columns.Add("NAME", "Object");
                dgvObjects.Columns.Add("OBIS", "OBIS");
                dgvObjects.Columns.Add("IC", "Interface Class");
                dgvObjects.Columns.Add("CATEGORY", "Category");
                dgvObjects.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // One row per object in list order, so row n is the object at index n of the
                // node's list, which DeleteObject relies on.
                foreach (MeterObject meterObject in node.Value)
                    dgvObjects.Rows.Add(meterObject.displayName, meterObject.OBIS, meterObject.IC, meterObject.Category);
                TabPage page = new TabPage(node.Key);
                page.Controls.Add(dgvObjects);
                tabNodes.TabPages.Add(page);
                if (node.Key == shown)
                    tabNodes.SelectedTab = page;
            }
        }

        private void AddObjects()
        {
            // With no nodes there is no tab to add objects to.
            if (tabNodes.TabCount == 0)
                return;
            // SelectedIndex is -1 when nothing is selected; Math.Max turns that into the first
            // tab.
            string node = tabNodes.TabPages[Math.Max(tabNodes.SelectedIndex, 0)].Text;
            MC_UI_Controller uiCtlr = MC_UI_Controller.Instance();
            // The shared controller's object list is refilled from this channel's htObjects before
            // the dialog opens, so the dialog sees this channel's catalogue and not what an
            // earlier call left there; the profile's Parent must be a DLMSApi or the cast throws.
            uiCtlr.fillObjectList(((DLMSApi)dataProfile.Parent).htObjects);
            // The dialog is given the node's own list object, not a copy.
            using (fclsAddMeterAPIObjects addObjects = new fclsAddMeterAPIObjects(dataProfile, dataProfile.nodeList[node], uiCtlr.categoryList, MC_UI_Controller.fullObjectList, node, null))
                addObjects.ShowDialog();
            // Rebuilt after the dialog closes, whatever its result, so the tabs show the current
            // contents of nodeList.
            ShowNodes();
        }

        private void DeleteObject()
        {
            if (tabNodes.TabCount == 0)
                return;
            // Same fallback as AddObjects: no selection means the first tab.
            TabPage page = tabNodes.TabPages[Math.Max(tabNodes.SelectedIndex, 0)];
            // Each page holds only the grid ShowNodes put there, so Controls[0] is that grid.
            DataGridView dgvObjects = (DataGridView)page.Controls[0];
            // No current row means nothing to delete, for example in an empty node.
            if (dgvObjects.CurrentRow == null)
                return;
            try
            {
                // The current row's index picks the matching object from the node's list, since
                // the grid mirrors the list in order.
                dataProfile.deleteObjectFromList(page.Text, dataProfile.nodeList[page.Text][dgvObjects.CurrentRow.Index], page.Text);
            }
            catch (Exception ex)
            {
                // Whatever deleteObjectFromList throws, such as the rule that keeps the object, is
                // shown to the user, and the form stays open.
                MessageBox.Show(ex.Message, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Rebuilt even after a failed delete, so the grid always matches nodeList.
            ShowNodes();
        }
    }
}
