/*
 * Keeps one page per device ID in a static map; Instance reuses or creates it, records it as the
 * current instance and redraws it. DisplayRules walks the firewall element's subtree for NAT
 * elements, names the six columns from the first rule's headers, and fills each row from the same
 * keys, tagging the row with its rule. Add creates a rule through the device controller and saves
 * it to the NAT table file only on OK, removing it again on cancel. Modify replaces the rule's old
 * file line. Delete removes each selected rule from the file, its parent and the controller. Each
 * action ends by redrawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.PortForwarding;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.FireWallSettings
{
    /// <summary>
    /// The NAT policies page of a device: one row for each NAT rule under the firewall element,
    /// in the grid order of the rule's parameters, and Add, Modify and Delete of a rule through
    /// the rule dialog of the port-forwarding page, kept in the device's NAT table file.
    /// </summary>
    public class tabNATRules : KryptonForm
    {
        /// <summary>
        /// The page most recently returned by Instance.
        /// </summary>
        public static tabNATRules instance;

        /// <summary>
        /// Keyed by device ID; the configuration controller removes a device's entry with it.
        /// </summary>
        public static Dictionary<string, tabNATRules> listTabNAT = new Dictionary<string, tabNATRules>();

        /// <summary>
        /// Column order and parameter keys of the grid; every NAT rule is read directly by these
        /// keys for its headers and cells.
        /// </summary>
        private static readonly string[] columnKeys = { NATRules.P_Source, NATRules.P_SourceIP, NATRules.P_TransSrc,
            NATRules.P_Destination, NATRules.P_DestinationIP, NATRules.P_TransDst };

        private readonly GenericObject fireWallObj;
        private readonly DataGridView dgvRules;

        public tabNATRules(GenericObject fireWall)
        {
            fireWallObj = fireWall;
            Text = "NAT Policies";
            FormBorderStyle = FormBorderStyle.None;
            dgvRules = new KryptonDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            FlowLayoutPanel pnlBtns = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35 };
            pnlBtns.Controls.Add(NewButton("Add Rule", btnAddRule_Click));
            pnlBtns.Controls.Add(NewButton("Modify Rule", btnModifyRule_Click));
            pnlBtns.Controls.Add(NewButton("Delete Rule", btnDeleteRule_Click));
            Controls.Add(dgvRules);
            Controls.Add(pnlBtns);
            DisplayRules();
        }

        public static tabNATRules Instance(string devID, GenericObject fireWall)
        {
            if (listTabNAT.ContainsKey(devID))
            {
                instance = listTabNAT[devID];
            }
            else
            {
                instance = new tabNATRules(fireWall);
                listTabNAT.Add(devID, instance);
            }
            // A reused page is redrawn too, so it shows the current rules.
            instance.DisplayRules();
            return instance;
        }

        public void DisplayRules()
        {
            // Only rows are cleared; the columns, once made from the first rule, stay. With no
            // rules the grid has no columns.
            dgvRules.Rows.Clear();
            List<GenericObject> rules = new List<GenericObject>();
            CollectRules(fireWallObj, rules);
            foreach (GenericObject rule in rules)
            {
                if (dgvRules.Columns.Count == 0)
                {
                    foreach (string key in columnKeys)
                        dgvRules.Columns.Add(key, ((Parameter)rule.Parameters[key]).HeaderText);
                }
                int i = dgvRules.Rows.Add();
                dgvRules.Rows[i].Tag = rule;
                foreach (string key in columnKeys)
                    dgvRules.Rows[i].Cells[key].Value = ((Parameter)rule.Parameters[key]).CellValue;
            }
        }

        private static Button NewButton(string text, EventHandler click)
        {
            KryptonButton btn = new KryptonButton { Text = text, Width = 120 };
            btn.Click += click;
            return btn;
        }

        private DeviceController DevCtlr()
        {
            // The device ID is derived from the firewall element's key, and its controller is
            // looked up on every call.
            return ConfigurationController.Instance().GetDeviceController(KeyGenerator.GetDeviceID(fireWallObj.Elementkey));
        }

        /// <summary>
        /// The rule's cells are read-only defaults; the dialog opens them for the user's values.
        /// </summary>
        private static bool EditRule(NATRules rule, string title)
        {
            foreach (Parameter prm in rule.Parameters.Values)
                prm.IsCellEnabled = true;
            // The rule is edited in place. OK is the only result taken as accepted; any other
            // close counts as cancel.
            return new fclsAddPFRule(rule, title).ShowDialog() == DialogResult.OK;
        }

        private void btnAddRule_Click(object sender, EventArgs e)
        {
            // As loading the NAT table file places them: beside the NAT table element.
            DeviceController devCtlr = DevCtlr();
            // Cancel must undo this: the rule is taken out of the firewall's child list and
            // deleted from the controller, so nothing of it stays.
            NATRules rule = (NATRules)devCtlr.AddElement(fireWallObj.Elementkey, ElementType.NAT);
            if (EditRule(rule, "Add"))
            {
                FireWallSettDBMgmnt.saveNATTable(rule);
            }
            else
            {
                fireWallObj.ChildList.Remove(rule);
                devCtlr.DeleteElement(rule.Elementkey);
            }
            DisplayRules();
        }

        private void btnModifyRule_Click(object sender, EventArgs e)
        {
            // Only the first selected row is modified.
            if (dgvRules.SelectedRows.Count == 0)
            {
                MessageBox.Show(Resource.selectnatruleformodify, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            NATRules rule = (NATRules)dgvRules.SelectedRows[0].Tag;
            // Read before the dialog edits the rule in place: the file's old line is replaced.
            string before = FireWallSettDBMgmnt.NATRuleLine(rule);
            if (EditRule(rule, "Modify"))
                FireWallSettDBMgmnt.ModifyNATRule(rule, before);
            DisplayRules();
        }

        private void btnDeleteRule_Click(object sender, EventArgs e)
        {
            if (dgvRules.SelectedRows.Count == 0)
            {
                MessageBox.Show(Resource.selecttherulesfordelete, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DeviceController devCtlr = DevCtlr();
            // Grid rows are not removed inside the loop, so SelectedRows stays fixed. Each rule
            // leaves the file, its parent's child list and the controller, and DisplayRules
            // rebuilds the grid afterwards.
            foreach (DataGridViewRow row in dgvRules.SelectedRows)
            {
                NATRules rule = (NATRules)row.Tag;
                FireWallSettDBMgmnt.RemoveNATRule(rule);
                rule.Parent.ChildList.Remove(rule);
                devCtlr.DeleteElement(rule.Elementkey);
            }
            DisplayRules();
        }

        private static void CollectRules(GenericObject parent, List<GenericObject> rules)
        {
            foreach (GenericObject child in parent.ChildList)
            {
                // The walk stops at a NAT element and does not look under it. For example, with
                // firewall, then a NAT table, then rules, the rules are found two levels down, and
                // every other branch is searched too.
                if (child.ElementType == ElementType.NAT)
                    rules.Add(child);
                else
                    CollectRules(child, rules);
            }
        }
    }
}
