using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.FireWallSettings
{
    /// <summary>
    /// The NAT policies page of a device: one row for each NAT rule under the firewall element,
    /// in the grid order of the rule's parameters.
    /// </summary>
    public class tabNATRules : KryptonForm
    {
        public static tabNATRules instance;

        /// <summary>
        /// Keyed by device ID; the configuration controller removes a device's entry with it.
        /// </summary>
        public static Dictionary<string, tabNATRules> listTabNAT = new Dictionary<string, tabNATRules>();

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
            Controls.Add(dgvRules);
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
            instance.DisplayRules();
            return instance;
        }

        public void DisplayRules()
        {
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

        private static void CollectRules(GenericObject parent, List<GenericObject> rules)
        {
            foreach (GenericObject child in parent.ChildList)
            {
                if (child.ElementType == ElementType.NAT)
                    rules.Add(child);
                else
                    CollectRules(child, rules);
            }
        }
    }
}
