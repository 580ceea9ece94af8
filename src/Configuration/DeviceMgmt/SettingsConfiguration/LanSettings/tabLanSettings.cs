/*
 * Shows a device's LAN interfaces in a read-only grid, one row for each child of the LAN settings
 * element, with an Edit button that opens the device controller's LAN settings dialog. Instance
 * keeps one page per device ID in a static dictionary and builds it on the first request. Later
 * requests return that cached page, so the element, controller and type passed then are not used.
 * DisplayInterfaces rebuilds the rows from the element's current children; the constructor calls
 * it, and the settings controller calls it again each time it hands the page out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings
{
    /// <summary>
    /// The LAN settings page of a device: one row for each interface under the LAN settings
    /// element, and Edit to open the LAN settings dialog.
    /// </summary>
    public class tabLanSettings : KryptonForm
    {
        /// <summary>
        /// Holds the page most recently returned by Instance, whichever device it belongs to.
        /// </summary>
        public static tabLanSettings instance;

        /// <summary>
        /// Keyed by device ID; the configuration controller removes a device's entry with it.
        /// </summary>
        public static Dictionary<string, tabLanSettings> listTabLan = new Dictionary<string, tabLanSettings>();

        /// <summary>
        /// Each key serves as both column name and header text, so DisplayInterfaces can address a
        /// cell by its parameter key.
        /// </summary>
        private static readonly string[] columnKeys = { LanInterface.P_Name, LanInterface.P_Ip, LanInterface.P_Subnet,
            LanInterface.P_Gateway, LanInterface.P_Mac, LanInterface.P_Status, LanInterface.P_Default };

        private readonly GenericObject lanSettObj;
        private readonly DeviceController devCtlr;
        private readonly ConverterList convType;
        private readonly DataGridView dgvInterfaces;

        public tabLanSettings(GenericObject lanSettings, DeviceController devCntlr, ConverterList type)
        {
            lanSettObj = lanSettings;
            devCtlr = devCntlr;
            convType = type;
            Text = "LAN Settings";
            FormBorderStyle = FormBorderStyle.None;
            dgvInterfaces = new KryptonDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string key in columnKeys)
                dgvInterfaces.Columns.Add(key, key);
            KryptonButton btnEdit = new KryptonButton { Text = "Edit", Dock = DockStyle.Bottom };
            // The LAN IP is read when the button is clicked, not when the page is built, so it
            // reflects the converter's value at that moment.
            btnEdit.Click += (sender, e) => devCtlr.ShowEditLanSettForm(convType, devCtlr.ConverterObj.GetLANIP());
            Controls.Add(dgvInterfaces);
            Controls.Add(btnEdit);
            DisplayInterfaces();
        }

        public static tabLanSettings Instance(string devID, GenericObject lanSettings, DeviceController devCntlr, ConverterList type)
        {
            // One page per device, as with the port-forwarding page.
            if (listTabLan.ContainsKey(devID))
            {
                instance = listTabLan[devID];
            }
            else
            {
                instance = new tabLanSettings(lanSettings, devCntlr, type);
                listTabLan.Add(devID, instance);
            }
            return instance;
        }

        public void DisplayInterfaces()
        {
            // Clearing first makes each call replace the rows; without it, every refresh would
            // append duplicate interface rows.
            dgvInterfaces.Rows.Clear();
            foreach (GenericObject intf in lanSettObj.ChildList)
            {
                int i = dgvInterfaces.Rows.Add();
                // The row's Tag keeps the interface object itself, so a selected row leads back to
                // its element.
                dgvInterfaces.Rows[i].Tag = intf;
                // Teaming, HSR and PRP interfaces lack some of these keys; their cells stay empty.
                foreach (string key in columnKeys)
                {
                    Parameter prm = (Parameter)intf.Parameters[key];
                    dgvInterfaces.Rows[i].Cells[key].Value = prm == null ? string.Empty : prm.CellValue;
                }
            }
        }
    }
}
