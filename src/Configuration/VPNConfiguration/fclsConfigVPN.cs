/*
 * Builds or edits one VPN design from VPN-capable devices. The user picks a server device, sets
 * the general network, port, ping and optional IPv6 range fields, then ticks client rows and gives
 * each a VPN IP in the grid. The parameterless constructor starts a new design; the other loads an
 * existing VPNDesign into the fields and grid. Choosing a server in cmbServer marks that grid row
 * as Server, locks its cells and moves it to the top. Saving runs ValidateFormDetails, builds one
 * Parameter table per ticked row, modifies or creates the design through the controller, then
 * writes the VPN files.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Net;
using EasyConnect.SupportControls;

using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;

using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;

using EasyConnect.DBManagement;
using EasyConnect.DBManagement.SettingsDBMgmt;
using System.Linq;
using EasyConnect.DBManagement.LogManagament;

namespace EasyConnect.Configuration.VPNConfiguration
{    
    /// <summary>
    /// Each grid row's Tag holds its Converter, and the VPN Mode column tells the server row apart
    /// from client rows. Every save, validation and generation step reads those two values.
    /// </summary>
    public class fclsConfigVPN : Form
    {
        #region Declarations

        //MSB010-Non English Characters
        private const string VPNMODE_Server = "Server";
        /// <summary>
        /// These strings are written into the grid's mode column and compared against it throughout
        /// the form. The save also stores them as each device's VPNMode parameter, so changing
        /// either value changes what gets stored.
        /// </summary>
        private const string VPNMODE_Client = "Client";

        /// <summary>
        /// Singleton controller that lists the devices and creates or modifies the design on save.
        /// </summary>
        ConfigurationController configCtrlr;
        #endregion Declarations

        #region User Defined Variables
        /// <summary>
        /// Redundant server IPs. In create mode this list is passed by ref to fclsAddMultipleIP. In
        /// modify mode it is the same list object as vpnDes.serverIPList, so a change made through
        /// either name shows in both.
        /// </summary>
        public List<string> serverIPsList;
        /// <summary>
        /// Separate copy of the design's server IP list, taken when editing begins. It is non-null
        /// only in modify mode, and btnClose_Click uses it to put the design's list back.
        /// </summary>
        public List<string> previousIPsList;
        /// <summary>
        /// Only the parameterless constructor creates this list. ValidateFormDetails declares a
        /// local list of the same name and works on that local list instead.
        /// </summary>
        public List<string> pvtSubNetList;

        /// <summary>
        /// Chooses between ModifyVPNDesign and CreateVPNDesign in btnOk_Click.
        /// </summary>
        bool isModify;
        /// <summary>
        /// Design being edited. In create mode it stays null until CreateVPNDesign returns the new
        /// design.
        /// </summary>
        VPNDesign vpnDes;

        /// <summary>
        /// Static, so every instance of the form shares it. It is reset to 0 for a new design and
        /// set to the redundant server count in modify mode and after the add-IP dialog.
        /// </summary>
        public static int serverCount = 0;
        #endregion User Defined Variables

        #region Constructors
        public fclsConfigVPN()
        {
            InitializeComponent();

            isModify = false;
            vpnDes = null;
            // The redundant server combo stays disabled until btnAddIp_Click fills it with at
            // least one address.
            cmbBoxIP.Enabled = false;

            serverIPsList = new List<string>();
            pvtSubNetList = new List<string>();

            configCtrlr = ConfigurationController.Instance();

            // Fills the grid and cmbServer before anything reads from them.
            DisplayAllDevices();

            // The checkbox starts unchecked and the IPv6 columns start hidden, so CheckedChanged
            // only fires when the IPv6 file exists. It then shows the IPv6 columns and fields.
            chkBoxIPv6.Checked = VPNSettingsDBMgmt.isIPv6FileExists();
            serverCount = 0;

            // Counts every device the controller returns, not just the VPN-capable ones listed in
            // the grid.
            if(configCtrlr.GetAllDevices().Count > 1)
            {
                btnAddIp.Enabled = true;
            }
            else
            {
                btnAddIp.Enabled = false;
            }
        }

        public fclsConfigVPN(VPNDesign objVpnDes)
        {
            InitializeComponent();

            isModify = true;
            vpnDes = objVpnDes;
            // Filled below so that Close can drop any edits made to the design's server list.
            previousIPsList = new List<string>();
           
            // Shares the design's list reference instead of copying it.
            serverIPsList = vpnDes.serverIPList;
            configCtrlr = ConfigurationController.Instance();

            if (configCtrlr.GetAllDevices().Count > 1)
            {
                btnAddIp.Enabled = true;
            }
            else
            {
                btnAddIp.Enabled = false;
            }
            
            cmbBoxIP.Enabled = false;
            string ipList;
            // Copies element by element, so previousIPsList stays unaffected by later changes to
            // the shared list.
            foreach (string item in vpnDes.serverIPList)
            {
                ipList = item;
                previousIPsList.Add(ipList);
            }
            serverCount = serverIPsList.Count;
            if (vpnDes.serverIPList.Count > 0)
            {
                cmbBoxIP.Enabled = true;
                cmbBoxIP.Items.Clear();
                foreach (String replicateItem in vpnDes.serverIPList)
                {
                    ipList = replicateItem;
                    if(ipList != "0.0.0.0")
                        cmbBoxIP.Items.Add(ipList);
                }
                
                if (cmbBoxIP.Items.Count > 0)
                    cmbBoxIP.SelectedIndex = 0;

            }

            // DisplayAllDevices clears the grid and cmbServer but leaves cmbBoxIP alone, so the
            // combo filled above survives this call.
            DisplayAllDevices();

            chkBoxIPv6.Checked = VPNSettingsDBMgmt.isIPv6FileExists();

            // Must run after DisplayAllDevices, because it finds rows by comparing their Tag with
            // each element's parent Converter.
            SelectDevicesOfVPNDes(objVpnDes);
        }
        #endregion Constructors


        private void DisplayAllDevices()
        {
            dgvDevices.Rows.Clear();
            cmbServer.Items.Clear();
            List<GenericObject> devicesList = configCtrlr.GetAllDevices();

            foreach (Converter conv in devicesList)
            {
                if (GenericFunctions.SupportVPN(conv.converterType))
                {
                    int index = dgvDevices.Rows.Add();

                    dgvDevices.Rows[index].Cells[colDevice.Name].Value = conv.Name;
                    dgvDevices.Rows[index].Cells[colVPNIp.Name].Value = "0.0.0.0";
                    // Keeping the Converter in the Tag lets GetDgvRowIndex and btnOk_Click get
                    // from a row back to its device.
                    dgvDevices.Rows[index].Tag = conv;

                    cmbServer.Items.Add(conv.Name);

                    // Nothing in this form makes the mode cell writable again. A row's mode
                    // changes only through cmbServer_SelectedIndexChanged.
                    DataGridViewCell dgvCell = dgvDevices.Rows[index].Cells[colVPNMode.Name];
                    dgvCell.Value = VPNMODE_Client;
                    EnableDisableDgvCell(dgvCell, false);
                }
            }
        }

        /// <summary>
        /// Copies a stored design into the form: server parameters go to the top fields and the
        /// server row, each client's parameters go to its row, and every matched row is ticked.
        /// Setting cmbServer.Text to the server's name at the end selects that entry, which runs
        /// cmbServer_SelectedIndexChanged to lock the row and move it to the top.
        /// </summary>
        private void SelectDevicesOfVPNDes(VPNDesign objVpnDes)
        {
            VPNServer vpnServer = objVpnDes.VpnServerObj;
            //MSB010-Non English Characters
            string vpnServerDevice = string.Empty;

            if (vpnServer != null)
            {
                // NetworkAddress, SubnetMask, Port, ServerIP, VPNIP and PINGTIMEOUT are read with
                // no presence check, so the stored server must carry them. IPV6ROUTE, SUBPREFIX
                // and PINGRSTRT are read only when present.
                ipNet.Text = ((Parameter)vpnServer.Parameters["NetworkAddress"]).XmlInnerText;
                ipSubnet.Text = ((Parameter)vpnServer.Parameters["SubnetMask"]).XmlInnerText;
                txtPort.Text = ((Parameter)vpnServer.Parameters["Port"]).XmlInnerText;
                ipServerIp.Text = ((Parameter)vpnServer.Parameters["ServerIP"]).XmlInnerText;
                ipservVpnIp.Text = ((Parameter)vpnServer.Parameters["VPNIP"]).XmlInnerText;
                if (vpnServer.Parameters.ContainsKey("IPV6ROUTE"))
                    txtIPRoute.Text = ((Parameter)vpnServer.Parameters["IPV6ROUTE"]).XmlInnerText;               
                if (vpnServer.Parameters.ContainsKey("SUBPREFIX"))
                    txtBoxPrefix.Text = ((Parameter)vpnServer.Parameters["SUBPREFIX"]).XmlInnerText;
                if (vpnServer.Parameters.ContainsKey("PINGRSTRT"))
                    txtBoxPing.Text = ((Parameter)vpnServer.Parameters["PINGRSTRT"]).XmlInnerText;
                txtTimeout.Text = ((Parameter)vpnServer.Parameters["PINGTIMEOUT"]).XmlInnerText;
                // GetParent climbs to the Converter that owns this server element, and that
                // Converter identifies the grid row.
                Converter converter = (Converter)vpnServer.GetParent(GlobalData.ElementType.Converter);
                if (converter != null)
                {
                    // The result is -1 when the owning device has no row in the grid. The server
                    // values are then skipped, and cmbServer.Text stays empty.
                    int index = GetDgvRowIndex(converter);
                    if (index > -1)
                    {
                        vpnServerDevice = Convert.ToString(dgvDevices.Rows[index].Cells[colDevice.Name].Value);

                        dgvDevices.Rows[index].Cells[colCheck.Name].Value = true;

                        Parameter vpnMode = (Parameter)vpnServer.Parameters["VPNMode"];
                        dgvDevices.Rows[index].Cells[colVPNMode.Name].Value = vpnMode.CellValue;

                        Parameter vpnIp = (Parameter)vpnServer.Parameters["VPNIP"];
                        dgvDevices.Rows[index].Cells[colVPNIp.Name].Value = vpnIp.CellValue;

                        // The server's VPN IPv6 cell is filled only when that key is stored.
                        if(vpnServer.Parameters.ContainsKey("VPNIPV6"))
                        {
                            Parameter vpnIPV6 = (Parameter)vpnServer.Parameters["VPNIPV6"];
                            dgvDevices.Rows[index].Cells[colVPNIPV6.Name].Value = vpnIPV6.CellValue;
                        }
                    }
                }
            }

            foreach (VPNClient vpnClient in objVpnDes.VpnClientList)
            {
                Converter converter = (Converter)vpnClient.GetParent(GlobalData.ElementType.Converter);
                if (converter != null)
                {
                    int index = GetDgvRowIndex(converter);
                    if (index > -1)
                    {
                        dgvDevices.Rows[index].Cells[colCheck.Name].Value = true;

                        Parameter vpnMode = (Parameter)vpnClient.Parameters["VPNMode"];
                        dgvDevices.Rows[index].Cells[colVPNMode.Name].Value = vpnMode.CellValue;

                        Parameter vpnIp = (Parameter)vpnClient.Parameters["VPNIP"];
                        dgvDevices.Rows[index].Cells[colVPNIp.Name].Value = vpnIp.CellValue;

                        // Client IPv6 values depend on the server having the key, but are then
                        // read from the client's own parameters without checking that the client
                        // has them.
                        if (vpnServer != null && vpnServer.Parameters.ContainsKey("VPNIPV6"))
                        {
                            Parameter vpnIPV6 = (Parameter)vpnClient.Parameters["VPNIPV6"];
                            dgvDevices.Rows[index].Cells[colVPNIPV6.Name].Value = vpnIPV6.CellValue;
                        }

                        // PRIVATESUBNET and PVTSUBNETMASK are read from every client with no
                        // presence check.
                        Parameter privateSub = (Parameter)vpnClient.Parameters["PRIVATESUBNET"];
                        dgvDevices.Rows[index].Cells[colPrivateSubnet.Name].Value = privateSub.CellValue;

                        Parameter pvSubNetMask = (Parameter)vpnClient.Parameters["PVTSUBNETMASK"];
                        dgvDevices.Rows[index].Cells[colSubnetMask.Name].Value = pvSubNetMask.CellValue;

                        if (vpnServer != null && vpnServer.Parameters.ContainsKey("IPV6ROUTE"))
                        {
                            Parameter ipv6Route = (Parameter)vpnClient.Parameters["IPV6ROUTE"];
                            dgvDevices.Rows[index].Cells[colIPv6.Name].Value = ipv6Route.CellValue;
                        }

                        if (vpnServer != null && vpnServer.Parameters.ContainsKey("SUBPREFIX"))
                        {
                            Parameter ipv6SubPrefix = (Parameter)vpnClient.Parameters["SUBPREFIX"];
                            dgvDevices.Rows[index].Cells[colPrefic.Name].Value = ipv6SubPrefix.CellValue;
                        }
                    }
                }
            }

            cmbServer.Text = vpnServerDevice;
        }

        /// <summary>
        /// Linear scan that returns the index of the first row whose Tag == conv, or -1 when no row
        /// matches. The index reflects the current row order, which cmbServer_SelectedIndexChanged
        /// can change.
        /// </summary>
        private int GetDgvRowIndex(Converter conv)
        {
            foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
            {
                Converter dgvConv = (Converter)dgvRow.Tag;
                if (dgvConv == conv)
                {
                    return dgvRow.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Toggles the cell's ReadOnly flag and shows it grey when locked and with the window
        /// colour when editable. The selection colour stays Lime in both states.
        /// </summary>
        private void EnableDisableDgvCell(DataGridViewCell dgvCell, bool enable)
        {
            if (enable)
            {
                dgvCell.ReadOnly = false;
                dgvCell.Style.BackColor = SystemColors.Window;
                dgvCell.Style.SelectionBackColor = Color.Lime;
            }
            else
            {
                dgvCell.ReadOnly = true;
                dgvCell.Style.BackColor = Color.LightGray;
                dgvCell.Style.SelectionBackColor = Color.Lime;
            }
        }

        private void ChangeServerVPNIP()
        {
            byte[] ntwkAddr = IPAddress.Parse(ipNet.Text).GetAddressBytes();
            byte[] subnetAddr = IPAddress.Parse(ipSubnet.Text).GetAddressBytes();

            byte[] vpnIP = new byte[4];
            for (int x = 0; x < 4; x++)
            {
                vpnIP[x] = (byte)(ntwkAddr[x] & subnetAddr[x]);
            }
            string vpnserverIp = vpnIP[0] + "." + vpnIP[1] + "." + vpnIP[2] + "." + 1;
            ipservVpnIp.Text = vpnserverIp;

            // Keeps every Server-mode row's VPN IP cell in step with the derived address.
            foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
            {
                //MSB010-Non English Characters
                if (Convert.ToString(dgvRow.Cells[colVPNMode.Name].Value) == VPNMODE_Server)
                {
                    dgvRow.Cells[colVPNIp.Name].Value = vpnserverIp;
                }
            }
        }

        /// <summary>
        /// Checks the form in a fixed order and stops at the first failure, showing one message box
        /// and returning false. It returns true only when every check passes. IPAddress.Parse on
        /// the network and mask runs before any message, so unparsable text throws FormatException,
        /// which btnOk_Click catches and shows.
        /// </summary>
        private bool ValidateFormDetails()
        {
            IPAddress NtwkAdd = IPAddress.Parse(ipNet.Text);
            IPAddress SubnetMask = IPAddress.Parse(ipSubnet.Text);

            if (!ValidateNetworkAddress(NtwkAdd))
                return false;
            // validateSubnet shows its own message when it rejects the mask.
            if (!validateSubnet(ipSubnet.Text))
                return false;

            //port
            //MSB012-Remove the cases of localization
            if (!GeneralValidation.IsInt64(txtPort.Text))
            {
                // The port must only pass IsInt64 here; this method applies no range check to it.
                MessageBox.Show("Enter a valid port", lblPort.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The IPv6 range and prefix are checked only while IPv6 is enabled.
            if (chkBoxIPv6.Checked)
            {
                if (!GeneralValidation.isValidIPV6Address(txtIPRoute.Text))
                {
                    MessageBox.Show("Enter a valid IPv6 Address.", "IPv6 Address Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (string.IsNullOrEmpty(txtBoxPrefix.Text))
                {
                    MessageBox.Show("Enter a valid prefic value between 0 & 128.", "Prefix Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // Convert.ToInt32 throws on a non-numeric prefix, and btnOk_Click catches that.
                // The accepted range is 0 through 128 inclusive.
                if (0 > Convert.ToInt32(txtBoxPrefix.Text) || Convert.ToInt32(txtBoxPrefix.Text) > 128)
                {
                    MessageBox.Show("Enter a valid prefic value between 0 & 128.", "Prefix Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            //MSB012-Remove the cases of localization
            int lngPingval = 0;
            int lngTimeoutval = 0;
            // TryParse leaves 0 in the out value when it fails, and the ratio check below uses
            // that value.
            bool retPing = int.TryParse(txtBoxPing.Text, out lngPingval);
            bool retTimeout = int.TryParse(txtTimeout.Text, out lngTimeoutval);

            // This check runs before the parse and range checks. With ping 10 and timeout 15, 15 <
            // 20 and the form is rejected; the defaults of 10 and 120 pass. An unparsable ping
            // counts as 0 here, so it passes this check and is caught by !retPing instead.
            if(lngTimeoutval < (lngPingval*2))
            {
                MessageBox.Show("Enter a value for Disconnection detection timeout atleast twice the Ping Interval.", lblPingRstrt.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (!retPing)
            {
                MessageBox.Show("Enter a value between 2-30000 for Ping Interval.", lblPingRstrt.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Ping must be between 2 and 30000 inclusive. The timeout below has the same bounds.
            if (lngPingval < 2 || lngPingval > 30000)
            {
                MessageBox.Show("Enter a value between 2-30000 for Ping Interval.", lblPingRstrt.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }


            if (!retTimeout)
            {
                MessageBox.Show("Enter a value between 2-30000 for Disconnection detection timeout.", lblPingRstrt.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (lngTimeoutval < 2 || lngTimeoutval > 30000)
            {
                MessageBox.Show("Enter a value between 2-30000 for Disconnection detection timeout.", lblPingRstrt.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            //VPN Server
            //MSB012-Remove the cases of localization
            if (string.IsNullOrEmpty(cmbServer.Text))
            {
                MessageBox.Show("Select the vpn server device", lblServer.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // IPAddress.Parse throws on unparsable server text before validateServerIp runs.
            if (!validateServerIp(IPAddress.Parse(ipServerIp.Text)))
                return false;

            byte[] ntwkAddr = NtwkAdd.GetAddressBytes();
            byte[] subnetMask = SubnetMask.GetAddressBytes();

            // Same network AND mask value as ChangeServerVPNIP. Each row's VPN IP is compared
            // against it below.
            byte[] range = new byte[4];
            for (int x = 0; x < 4; x++)
            {
                range[x] = (byte)(ntwkAddr[x] & subnetMask[x]);
            }

            int cnt = 0;
            List<string> IPList = new List<string>();
            // Local lists, used only to find duplicates among the ticked rows in this one call.
            List<string> pvtSubNetList = new List<string>();

            foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
            {
                // The server row is checked too, because it is ticked like any client.
                if (Convert.ToBoolean(dgvRow.Cells[colCheck.Name].Value))
                {
                    cnt++;

                    string device = Convert.ToString(dgvRow.Cells[colDevice.Name].Value);
                    string vpnIP = Convert.ToString(dgvRow.Cells[colVPNIp.Name].Value);
                    string pvtSub = Convert.ToString(dgvRow.Cells[colPrivateSubnet.Name].Value);

                    //MSB012-Remove the cases of localization
                    if (string.IsNullOrEmpty(vpnIP) || !GeneralValidation.isValidIPAddress(vpnIP))
                    {
                        MessageBox.Show("Please enter a valid vpn ip for the device '" + device + "'", "VPN IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    byte[] devIP = IPAddress.Parse(vpnIP).GetAddressBytes();
                    if (!(range[0] == devIP[0]))
                    {
                        MessageBox.Show("Please enter a valid vpn ip for the device '" + device + "'", "VPN IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (!(range[1] == 0) && range[1] != devIP[1])
                    {
                        MessageBox.Show("Please enter a valid vpn ip for the device '" + device + "'", "VPN IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (!(range[2] == 0) && range[2] != devIP[2])
                    {
                        MessageBox.Show("Please enter a valid vpn ip for the device '" + device + "'", "VPN IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }                    
                    else if (!(devIP[3] % 4 == 1))
                    {
                        MessageBox.Show("Please enter a valid vpn ip for the device '" + device + "'", "VPN IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // Two ticked rows can't share a VPN IP. The first row with an address keeps
                    // it, and the second row is reported.
                    if (IPList.Contains(vpnIP))
                    {
                        MessageBox.Show("VPN IP '" + vpnIP + "' of the device '" + device + "' is used by another device" + Environment.NewLine +
                            "Please enter different vpn ip for " + device, "VPN IP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        return false;
                    }
                    IPList.Add(vpnIP);

                    if (pvtSubNetList.Contains(pvtSub))
                    {
                        MessageBox.Show("Private Subnet '" + pvtSub + "' of the device '" + device + "' is used by another client. Please enter a different private subnet.", "Private Subnet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // Empty and "..." values never enter the duplicate list, so any number of rows
                    // can hold them.
                    if (!string.IsNullOrEmpty(pvtSub) && pvtSub != "...")
                        pvtSubNetList.Add(pvtSub);
                }
            }

            // Fails when no row is ticked.
            if (cnt < 1)
            {
                MessageBox.Show("Configure devices for the VPN", "Devices", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        private bool ValidateNetworkAddress(IPAddress network)
        {
            byte[] addr = network.GetAddressBytes();
            if (addr[0] == 0)
            {
                MessageBox.Show("Invalid network address, 0 is not a valid entry, please specify a value other than 0 for first octet", "Network address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (addr[3] == 255)
            {
                MessageBox.Show("Invalid network address, 255 is not a valid entry, please specify a value other than 255 for last octet", "Network address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private bool validateSubnet(string maskAddress)
        {
            if (!GeneralValidation.isValidIPAddress(maskAddress))
            {
                MessageBox.Show("Enter a valid subnet address", lblSubnetmask.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            bool flag1 = false;

            string[] arr = maskAddress.Split('.');
            for (int x = (arr.Length - 1); x >= 0; x--)
            {
                // Convert.ToInt16 needs each part to be numeric. isValidIPAddress above is what
                // lets this line parse.
                string temp = Convert.ToString(Convert.ToInt16(arr[x]), 2); // 2 ^ decimal conversion                        
                for (int y = (temp.Length - 1); y >= 0; y--)
                {
                    if (flag1)
                    {
                        if (temp[y].CompareTo('0') == 0)
                        {

                            MessageBox.Show("Enter a valid subnet address", lblSubnetmask.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                    else
                    {
                        if (temp[y].CompareTo('1') == 0)
                        {
                            flag1 = true;
                        }
                    }
                }
            }
            return true;
        }

        private bool validateServerIp(IPAddress serverIp)
        {
            if (!GeneralValidation.isValidIPAddress(Convert.ToString(serverIp)))
            {
                MessageBox.Show("Enter a valid Server LAN/WAN IP", lblServerIp.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            byte[] addr = serverIp.GetAddressBytes();
            if (addr[0] == 0 || addr[0] == 255 || addr[3] == 0 || addr[3] == 255)
            {
                MessageBox.Show("Enter a valid Server LAN/WAN IP", lblServerIp.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // previousIPsList is set only by the modify constructor, so vpnDes is non-null
                // whenever this branch runs.
                if (previousIPsList != null)
                {
                    vpnDes.serverIPList = previousIPsList;
                }
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lnkLblSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // EndEdit commits a cell that is being edited first, so the edit can't later
                // overwrite the ticks set here.
                dgvDevices.EndEdit();
                foreach (DataGridViewRow row in dgvDevices.Rows)
                {
                    row.Cells[colCheck.Name].Value = true;
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void lnkLblSelectNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                dgvDevices.EndEdit();
                // Every row except the server row is unticked, so the server row stays ticked and
                // part of the design.
                foreach (DataGridViewRow row in dgvDevices.Rows)
                {
                    //MSB010-Non English Characters
                    if (Convert.ToString(row.Cells[colVPNMode.Name].Value) != VPNMODE_Server)
                        row.Cells[colCheck.Name].Value = false;
                }               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The IPv6 flag is stored before the design is saved, so it remains stored even if a
            // later step throws. While the save runs, the three groups are disabled and the
            // progress form is shown; the lines after the catch undo both.
            try
            {
                // Validating device entries
                if (!ValidateFormDetails())
                   return;

                //for IPV6
                VPNSettingsDBMgmt.setIPv6(chkBoxIPv6.Checked);

                // Adding VPN Design into DB
                gpGenDetails.Enabled = gpDevices.Enabled = gpBtns.Enabled = false;
                GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);

                fclsPrgBar.UpdateProgress("Saving the details", 10);

                Dictionary<String, Hashtable> vpnClientsDetails = new Dictionary<string, Hashtable>();
                 
                //MSB010-Non English Characters
                string vpnSrvrDev = string.Empty;
                Hashtable vpnSrvrDetails = new Hashtable();
                // Every ticked row gets the same general values (port, network, mask, server IP,
                // ping settings) plus its own cell values, under fixed keys.
                foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
                {
                    if (Convert.ToBoolean(dgvRow.Cells[colCheck.Name].Value))
                    {
                        Converter conv = (Converter)dgvRow.Tag;
                        // Client tables are keyed by this device ID. Two ticked rows with the same
                        // ID would make Dictionary.Add throw, and the catch below would report it.
                        String deviceID = KeyGenerator.GetDeviceID(conv.Elementkey);

                        Hashtable vpnDetails = new Hashtable();

                        Parameter param = new Parameter();
                        param.Key = "Port";
                        param.XmlInnerText = txtPort.Text;
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "NetworkAddress";
                        param.XmlInnerText = ipNet.Text;
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "SubnetMask";
                        param.XmlInnerText = ipSubnet.Text;
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "VPNMode";
                        param.XmlInnerText = Convert.ToString(dgvRow.Cells[colVPNMode.Name].Value);
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "ServerIP";
                        param.XmlInnerText = ipServerIp.Text;
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "VPNIP";
                        param.XmlInnerText = Convert.ToString(dgvRow.Cells[colVPNIp.Name].Value);
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "PRIVATESUBNET";
                        param.XmlInnerText = Convert.ToString(dgvRow.Cells[colPrivateSubnet.Name].Value);
                        vpnDetails.Add(param.Key, param);
                        
                        param = new Parameter();
                        param.Key = "PVTSUBNETMASK";
                        param.XmlInnerText = Convert.ToString(dgvRow.Cells[colSubnetMask.Name].Value);
                        vpnDetails.Add(param.Key, param);
                        
                        param = new Parameter();
                        param.Key = "IPV6ROUTE";
                        param.XmlInnerText = Convert.ToString(dgvRow.Cells[colIPv6.Name].Value);
                        vpnDetails.Add(param.Key, param);
                        
                        param = new Parameter();
                        param.Key = "SUBPREFIX";
                        param.XmlInnerText = Convert.ToString(dgvRow.Cells[colPrefic.Name].Value);
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "VPNIPV6";
                        param.XmlInnerText = Convert.ToString(dgvRow.Cells[colVPNIPV6.Name].Value);
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "PINGRSTRT";
                        param.XmlInnerText = txtBoxPing.Text;                        
                        vpnDetails.Add(param.Key, param);

                        param = new Parameter();
                        param.Key = "PINGTIMEOUT";
                        param.XmlInnerText = txtTimeout.Text;                       
                        vpnDetails.Add(param.Key, param);

                        //MSB010-Non English Characters
                        string mode = Convert.ToString(dgvRow.Cells[colVPNMode.Name].Value);
                        // The server row's IPv6 route and prefix come from the form-level range
                        // fields, not from its own cells, and its table is kept apart from the
                        // client tables.
                        if (mode == VPNMODE_Server)
                        {
                            vpnSrvrDev = deviceID;

                            ((Parameter)vpnDetails["IPV6ROUTE"]).XmlInnerText = txtIPRoute.Text;
                            ((Parameter)vpnDetails["SUBPREFIX"]).XmlInnerText = txtBoxPrefix.Text;

                            vpnSrvrDetails = vpnDetails;
                        }
                        else
                        {
                            // Clients get one "ServerIP1".."ServerIPn" entry per item shown in the
                            // redundant server combo box, taken from those items in order.
                            for (int i=1;i<=cmbBoxIP.Items.Count;i++)
                            {
                                // The unnumbered "ServerIP" key already holds the main server
                                // address, so the numbered keys never collide with it.
                                param = new Parameter();
                                param.Key = "ServerIP" + (i);
                                param.XmlInnerText = Convert.ToString(cmbBoxIP.Items[i-1]);
                                vpnDetails.Add(param.Key, param);
                            }

                            vpnClientsDetails.Add(deviceID, vpnDetails);
                        }
                    }
                }

                // In modify mode, devices dropped from the design are deleted before
                // ModifyVPNDesign receives the new tables.
                if (isModify)
                {
                    if (vpnDes.VpnServerObj != null)
                    {
                        //MSB010-Non English Characters
                        string serverID = KeyGenerator.GetDeviceID(vpnDes.VpnServerObj.Elementkey);
                        // A different server device means the stored server entry is deleted, not
                        // changed.
                        if (serverID != vpnSrvrDev)
                        {
                            //changed VPN Server device
                            VPNSettingsDBMgmt.DeleteVpnServer(vpnDes);
                        }
                    }

                    // Each stored client whose device ID has no entry in the new client tables is
                    // deleted from the design.
                    foreach (VPNClient vpnClient in vpnDes.VpnClientList)
                    {
                        String deviceID = KeyGenerator.GetDeviceID(vpnClient.Elementkey);
                        if (!vpnClientsDetails.ContainsKey(deviceID))
                        {
                            //this device is removed from vpn clients
                            VPNSettingsDBMgmt.DeleteVPNClient(vpnDes, vpnClient);
                        }
                    }

                    // In modify mode serverIPsList is the same list as the design's list, so the
                    // next line keeps that reference.
                    configCtrlr.ModifyVPNDesign(vpnDes, vpnSrvrDev, vpnSrvrDetails, vpnClientsDetails);

                    vpnDes.serverIPList = serverIPsList;
                }
                else
                {
                    // The created design replaces the null vpnDes, so the file-writing and
                    // tree-selection steps below use it.
                    vpnDes = configCtrlr.CreateVPNDesign(1, vpnSrvrDev, vpnSrvrDetails, vpnClientsDetails, false);
                    vpnDes.serverIPList = serverIPsList;

                    FileLogStruct tmpStruct = new FileLogStruct();
                    tmpStruct.description = "Added VPN to CONFIGURATION.NetworkDesign"; //MSB127-Padding CONFIGURATION to all log messages
                    tmpStruct.type = FileLogData.EVENT;

                    LogController logCtrl = LogController.Instance();
                    logCtrl.writeLog(tmpStruct);
                }

                fclsPrgBar.UpdateProgress("Creating the files", 20);
                // The files are written from vpnDes after either branch, so create and modify go
                // through the same path.
                VPNSettingsDBMgmt.CreateVPNFiles(vpnDes);
                tabVPNDevices.Instance().DisplayVPNDevices();

                fclsConfigurator.Instance().SelectTreeItem(vpnDes.Elementkey, false);

                // Setting DialogResult closes the modal dialog with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Runs after both a successful save and a caught exception.
            fclsPrgBar.CloseProgressBarForm();
            gpGenDetails.Enabled = gpDevices.Enabled = gpBtns.Enabled = true;
        }

        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A tick in edit mode is ended first: ended later, it would write its old value
                // back over the tick set here.
                dgvDevices.EndEdit();
                // The name is matched against every row, without stopping at the first hit. Every
                // row with that device name becomes Server, and every other row becomes Client.
                string serverName = cmbServer.Text;
                int serverRowIndex = -1;
                foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
                {
                    if (Convert.ToString(dgvRow.Cells[colDevice.Name].Value) == serverName)
                    {
                        serverRowIndex = dgvRow.Index;

                        dgvRow.Cells[colCheck.Name].Value = true;
                        //MSB010-Non English Characters
                        dgvRow.Cells[colVPNMode.Name].Value = VPNMODE_Server;
                        // The server row takes its VPN IP from the server VPN IP field, which
                        // ChangeServerVPNIP keeps up to date.
                        dgvRow.Cells[colVPNIp.Name].Value = ipservVpnIp.Text;

                        EnableDisableDgvCell(dgvRow.Cells[colCheck.Name], false);
                        EnableDisableDgvCell(dgvRow.Cells[colVPNIp.Name], false);
                        EnableDisableDgvCell(dgvRow.Cells[colPrivateSubnet.Name], false);
                        EnableDisableDgvCell(dgvRow.Cells[colSubnetMask.Name], false);
                        EnableDisableDgvCell(dgvRow.Cells[colVPNIPV6.Name], false);
                        EnableDisableDgvCell(dgvRow.Cells[colPrefic.Name], false);
                        EnableDisableDgvCell(dgvRow.Cells[colIPv6.Name], false);
                    }
                    else
                    {
                        dgvRow.Cells[colVPNMode.Name].Value = VPNMODE_Client;

                        EnableDisableDgvCell(dgvRow.Cells[colCheck.Name], true);
                        EnableDisableDgvCell(dgvRow.Cells[colVPNIp.Name], true);
                        EnableDisableDgvCell(dgvRow.Cells[colPrivateSubnet.Name], true);
                        EnableDisableDgvCell(dgvRow.Cells[colSubnetMask.Name], true);
                        EnableDisableDgvCell(dgvRow.Cells[colVPNIPV6.Name], true);                        
                        EnableDisableDgvCell(dgvRow.Cells[colPrefic.Name], true);
                        EnableDisableDgvCell(dgvRow.Cells[colIPv6.Name], true);
                        // The VPN IPv6 cell is enabled above and then locked again. Client rows
                        // therefore end with this cell read-only, filled only by btnGenVPNIP_Click
                        // or by loaded values.
                        EnableDisableDgvCell(dgvRow.Cells[colVPNIPV6.Name], false);
                    }
                }

                foreach (DataGridViewRow dgvRow in dgvDevices.SelectedRows)
                {
                    dgvRow.Selected = false;
                }

                // Index 0 needs no move, and -1 means no row matched. Removing the row and
                // inserting it again moves the server to the top and shifts every row that was
                // above it down by one.
                if (serverRowIndex > 0)
                {
                    DataGridViewRow serverRow = dgvDevices.Rows[serverRowIndex];
                    dgvDevices.Rows.Remove(serverRow);
                    dgvDevices.Rows.Insert(0, serverRow);

                    serverRow.Selected = true;
                    dgvDevices.FirstDisplayedScrollingRowIndex = serverRow.Index;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ipNet_Leave(object sender, EventArgs e)
        {
            try
            {
                ChangeServerVPNIP();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ipSubnet_Leave(object sender, EventArgs e)
        {
            try
            {
                //MSB012-Remove the cases of localization
                if (validateSubnet(ipSubnet.Text))
                {
                    // ChangeServerVPNIP runs only for a mask that validateSubnet accepts, and
                    // validateSubnet reports a rejected mask itself.
                    ChangeServerVPNIP();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgvDevices_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                e.Cancel = true;

                // A value the cell can't take is cancelled and replaced by an empty string instead
                // of raising the grid's default error.
                dgvDevices.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void fclsConfigVPN_Load(object sender, EventArgs e)
        {
            try
            {
                // A new design gets the first listed device as its server, which runs
                // cmbServer_SelectedIndexChanged. An edited design already has the text set by
                // SelectDevicesOfVPNDes, so this is skipped.
                if (string.IsNullOrEmpty(cmbServer.Text) && cmbServer.Items.Count > 0)
                    cmbServer.Text = Convert.ToString(cmbServer.Items[0]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnGenVPNIP_Click(object sender, EventArgs e)
        {
            try
            {
                //When IPv6 is enabled, assign IPv6 addresses from the specified range.
                if(chkBoxIPv6.Checked)
                {
                    // Makes one IPv6 address for every row, ticked or not, and each ticked row
                    // takes the address at its own current row index. The IPv6 step is skipped
                    // when the range or prefix is empty.
                    if (!string.IsNullOrEmpty(txtIPRoute.Text) && !string.IsNullOrEmpty(txtBoxPrefix.Text))
                    {
                        string serverIPv6 = txtIPRoute.Text;
                        int count = dgvDevices.Rows.Count;

                        List<string> ipv6AvailableAdd = incrementIPV6(serverIPv6, count, Convert.ToInt32(txtBoxPrefix.Text));

                        foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
                        {
                            if (Convert.ToBoolean(dgvRow.Cells[colCheck.Name].Value))
                                dgvRow.Cells[colVPNIPV6.Name].Value = ipv6AvailableAdd[dgvRow.Index];
                        }
                    }
                }

                foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
                {
                    //MSB010-Non English Characters
                    if (Convert.ToString(dgvRow.Cells[colVPNMode.Name].Value) == VPNMODE_Client)
                    {
                        dgvRow.Cells[colVPNIp.Name].Value = "0.0.0.0";
                    }
                }

                // The octets are held as ints so the last octet can pass 255 before the carry
                // checks below.
                int[] vpnClientIP = new int[4];

                int j = 0;
                foreach (byte i in IPAddress.Parse(ipservVpnIp.Text).GetAddressBytes())
                    vpnClientIP[j++] = i;

                foreach (DataGridViewRow dgvRow in dgvDevices.Rows)
                {
                    //MSB010-Non English Characters
                    if (Convert.ToBoolean(dgvRow.Cells[colCheck.Name].Value) && Convert.ToString(dgvRow.Cells[colVPNMode.Name].Value) == VPNMODE_Client)
                    {
                        vpnClientIP[3] = vpnClientIP[3] + 4;

                        if (vpnClientIP[3] > 255)
                        {
                            vpnClientIP[3] = 1;
                            vpnClientIP[2] = vpnClientIP[2] + 1;
                        }
                        if (vpnClientIP[2] > 255)
                        {
                            vpnClientIP[2] = 1;
                            vpnClientIP[1] = vpnClientIP[1] + 1;
                        }

                        if (vpnClientIP[1] > 255)
                        {
                            return;
                        }
                        else
                        {
                            dgvRow.Cells[colVPNIp.Name].Value = vpnClientIP[0] + "." + vpnClientIP[1] + "." + vpnClientIP[2] + "." + vpnClientIP[3];
                            dgvRow.Cells[colSubnetMask.Name].Value = "255.255.255.0"; //value Subnet Mask colum.
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns count addresses. The first is the server IPv6 address plus one, and each later
        /// one is the previous address plus one. Each step parses the previous string again, so
        /// every increment works on a new byte array. For example, fd00::fe gives fd00::ff and then
        /// fd00::100.
        /// </summary>
        private List<string> incrementIPV6(string serverIPv6, int count, int prefix)
	    {
            List<string> ipv6AvailableAdd = new List<string>();
            byte[] serverIPv6Add = IPAddress.Parse(serverIPv6).GetAddressBytes();

            int maxIPNetStaticset = 64;
            // lengthToUnTouch is 8, so the carry in incrementEachByte never goes below byte index
            // 9. Bytes 0 to 8 are never changed.
            int lengthToUnTouch = maxIPNetStaticset / 8;
            //last increment to be done at the 16th byte of the 128 bit.
            ipv6AvailableAdd.Add(new IPAddress(incrementEachByte(serverIPv6Add, lengthToUnTouch, 15)).ToString());

            for(int i=1;i<count;i++)
            {
                serverIPv6Add = IPAddress.Parse(ipv6AvailableAdd[i-1]).GetAddressBytes();
                ipv6AvailableAdd.Add(new IPAddress(incrementEachByte(serverIPv6Add, lengthToUnTouch, 15)).ToString());
            }

            return ipv6AvailableAdd;
	    }

        private byte[] incrementEachByte(byte[] addr, int lengthToUnTouch, int index)
	    {        	       
	        // Adds one to the byte at index and changes addr itself, then returns that same array.
	        int firstLBits = Convert.ToInt32(addr[index]);
	        firstLBits++;
	        if(firstLBits <= 255)
	            {
                    // The hex round trip gives the same byte as firstLBits for any value from 0 to
                    // 255.
                    addr[index] = Convert.ToByte(firstLBits.ToString("X2"), 16); //converting the string value to a byte
                }
            else
	            {
                    addr[index] = 0;
                    // An overflowing byte becomes 0 and carries into the next byte down, but only
                    // while that byte's index is above lengthToUnTouch. A carry out of byte 9 is
                    // dropped.
                    if(index-1 > lengthToUnTouch)
                        incrementEachByte(addr, lengthToUnTouch, index - 1);
	            }
	        return addr;
	    }

        private void btnAddIp_Click(object sender, EventArgs e)
        {
            if (vpnDes != null)
            {
                // The dialog gets the design's own list by ref. Afterwards the design is pointed
                // at serverIPsList, which in modify mode starts as that same list.
                fclsAddMultipleIP frm1 = new fclsAddMultipleIP(ref vpnDes.serverIPList);
                frm1.ShowDialog();
                vpnDes.serverIPList = serverIPsList; 

                cmbBoxIP.Items.Clear();
                if (serverIPsList.Count != 0)
                {
                    foreach (string objLst in vpnDes.serverIPList)
                    {
                        string getIPList = objLst;
                        if (getIPList != "0.0.0.0")
                            cmbBoxIP.Items.Add(getIPList);
                    }
                    if (cmbBoxIP.Items.Count > 0)
                        cmbBoxIP.SelectedIndex = 0;
                    cmbBoxIP.Enabled = true;
                }
            }
            else
            {
                fclsAddMultipleIP frm1 = new fclsAddMultipleIP(ref serverIPsList);
                frm1.ShowDialog();

                cmbBoxIP.Items.Clear();
                if (serverIPsList.Count != 0)
                {
                    foreach (string objLst in serverIPsList)
                    {
                        string getIPList = objLst;
                        if (getIPList != "0.0.0.0")
                            cmbBoxIP.Items.Add(getIPList);
                    }
                    if (cmbBoxIP.Items.Count > 0)
                        cmbBoxIP.SelectedIndex = 0;
                    cmbBoxIP.Enabled = true;
                }
            }
            // Mirrors the list size in the shared static counter on both paths.
            serverCount = serverIPsList.Count;
        }

        private void chkBoxIPv6_CheckedChanged(object sender, EventArgs e)
        {
            // Columns are taken by position in the designer's AddRange order: 6 is colVPNIPV6, 7
            // is colIPv6 and 8 is colPrefic. Changing that order changes which columns this
            // handler toggles.
            DataGridViewColumn colIPRoute = dgvDevices.Columns[6];
            DataGridViewColumn colVPNIPv6 = dgvDevices.Columns[7];            
            dgvDevices.Columns[8].Visible = colVPNIPv6.Visible = colIPRoute.Visible = chkBoxIPv6.Checked;
            
            txtIPRoute.Visible = txtBoxPrefix.Visible = lblsep.Visible = chkBoxIPv6.Checked;
            
        }

        #region Designer

        private System.Windows.Forms.GroupBox gpGenDetails;
        private System.Windows.Forms.Label lblSubnetmask;
        private System.Windows.Forms.Label lblNetAddr;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.GroupBox gpDevices;
        private System.Windows.Forms.GroupBox gpBtns;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBtm;
        private System.Windows.Forms.DataGridView dgvDevices;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn1;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn2;
        private System.Windows.Forms.Panel pnlSelectAllOrNone;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel lnkLblSelectNone;
        private System.Windows.Forms.LinkLabel lnkLblSelectAll;
        private System.Windows.Forms.Label lblSelectAllOrNone;
        private System.Windows.Forms.Label lblServer;
        private IPAddressControlLib.IPAddressControl ipSubnet;
        private IPAddressControlLib.IPAddressControl ipNet;
        private IPAddressControlLib.IPAddressControl ipservVpnIp;
        private System.Windows.Forms.Label lblServerVpnIP;
        private System.Windows.Forms.Label lblServerIp;
        private System.Windows.Forms.ComboBox cmbServer;
        private IPAddressControlLib.IPAddressControl ipServerIp;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Button btnGenVPNIP;
        private System.Windows.Forms.Button btnAddIp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBoxIP;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label lblPingRstrt;
        private System.Windows.Forms.TextBox txtBoxPing;
        private System.Windows.Forms.Label lblPing;
        private System.Windows.Forms.CheckBox chkBoxIPv6;
        private System.Windows.Forms.Label lblsep;
        private System.Windows.Forms.TextBox txtIPRoute;
        private System.Windows.Forms.TextBox txtBoxPrefix;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDevice;
        private EasyConnect.SupportControls.IPAddressColumn colVPNIp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVPNMode;
        private EasyConnect.SupportControls.IPAddressColumn colPrivateSubnet;
        private EasyConnect.SupportControls.IPAddressColumn colSubnetMask;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVPNIPV6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIPv6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrefic;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsConfigVPN));
            this.gpGenDetails = new System.Windows.Forms.GroupBox();
            this.txtBoxPing = new System.Windows.Forms.TextBox();
            this.lblPing = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.lblPingRstrt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbBoxIP = new System.Windows.Forms.ComboBox();
            this.btnAddIp = new System.Windows.Forms.Button();
            this.ipservVpnIp = new IPAddressControlLib.IPAddressControl();
            this.lblServerVpnIP = new System.Windows.Forms.Label();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.ipServerIp = new IPAddressControlLib.IPAddressControl();
            this.ipSubnet = new IPAddressControlLib.IPAddressControl();
            this.ipNet = new IPAddressControlLib.IPAddressControl();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblSubnetmask = new System.Windows.Forms.Label();
            this.lblNetAddr = new System.Windows.Forms.Label();
            this.gpDevices = new System.Windows.Forms.GroupBox();
            this.dgvDevices = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVPNIp = new EasyConnect.SupportControls.IPAddressColumn();
            this.colVPNMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrivateSubnet = new EasyConnect.SupportControls.IPAddressColumn();
            this.colSubnetMask = new EasyConnect.SupportControls.IPAddressColumn();
            this.colVPNIPV6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIPv6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrefic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlSelectAllOrNone = new System.Windows.Forms.Panel();
            this.txtBoxPrefix = new System.Windows.Forms.TextBox();
            this.lblsep = new System.Windows.Forms.Label();
            this.txtIPRoute = new System.Windows.Forms.TextBox();
            this.chkBoxIPv6 = new System.Windows.Forms.CheckBox();
            this.btnGenVPNIP = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lnkLblSelectNone = new System.Windows.Forms.LinkLabel();
            this.lnkLblSelectAll = new System.Windows.Forms.LinkLabel();
            this.lblSelectAllOrNone = new System.Windows.Forms.Label();
            this.gpBtns = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBtm = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAddressColumn1 = new EasyConnect.SupportControls.IPAddressColumn();
            this.ipAddressColumn2 = new EasyConnect.SupportControls.IPAddressColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.gpGenDetails.SuspendLayout();
            this.gpDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).BeginInit();
            this.pnlSelectAllOrNone.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gpBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpGenDetails
            // 
            this.gpGenDetails.Controls.Add(this.txtBoxPing);
            this.gpGenDetails.Controls.Add(this.lblPing);
            this.gpGenDetails.Controls.Add(this.txtTimeout);
            this.gpGenDetails.Controls.Add(this.lblPingRstrt);
            this.gpGenDetails.Controls.Add(this.label1);
            this.gpGenDetails.Controls.Add(this.cmbBoxIP);
            this.gpGenDetails.Controls.Add(this.btnAddIp);
            this.gpGenDetails.Controls.Add(this.ipservVpnIp);
            this.gpGenDetails.Controls.Add(this.lblServerVpnIP);
            this.gpGenDetails.Controls.Add(this.lblServerIp);
            this.gpGenDetails.Controls.Add(this.cmbServer);
            this.gpGenDetails.Controls.Add(this.ipServerIp);
            this.gpGenDetails.Controls.Add(this.ipSubnet);
            this.gpGenDetails.Controls.Add(this.ipNet);
            this.gpGenDetails.Controls.Add(this.lblServer);
            this.gpGenDetails.Controls.Add(this.txtPort);
            this.gpGenDetails.Controls.Add(this.lblPort);
            this.gpGenDetails.Controls.Add(this.lblSubnetmask);
            this.gpGenDetails.Controls.Add(this.lblNetAddr);
            this.gpGenDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpGenDetails.Location = new System.Drawing.Point(10, 10);
            this.gpGenDetails.Name = "gpGenDetails";
            this.gpGenDetails.Size = new System.Drawing.Size(831, 136);
            this.gpGenDetails.TabIndex = 0;
            this.gpGenDetails.TabStop = false;
            // 
            // txtBoxPing
            // 
            this.txtBoxPing.Location = new System.Drawing.Point(698, 84);
            this.txtBoxPing.Name = "txtBoxPing";
            this.txtBoxPing.Size = new System.Drawing.Size(73, 20);
            this.txtBoxPing.TabIndex = 20;
            this.txtBoxPing.Text = "10";
            // 
            // lblPing
            // 
            this.lblPing.AutoSize = true;
            this.lblPing.Location = new System.Drawing.Point(608, 87);
            this.lblPing.Name = "lblPing";
            this.lblPing.Size = new System.Drawing.Size(66, 13);
            this.lblPing.TabIndex = 19;
            this.lblPing.Text = "Ping Interval";
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(698, 110);
            this.txtTimeout.MaxLength = 7;
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(73, 20);
            this.txtTimeout.TabIndex = 18;
            this.txtTimeout.Text = "120";
            // 
            // lblPingRstrt
            // 
            this.lblPingRstrt.AutoSize = true;
            this.lblPingRstrt.Location = new System.Drawing.Point(509, 113);
            this.lblPingRstrt.Name = "lblPingRstrt";
            this.lblPingRstrt.Size = new System.Drawing.Size(168, 13);
            this.lblPingRstrt.TabIndex = 17;
            this.lblPingRstrt.Text = "Disconnection Detection Timeout ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(509, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Redundant Servers IP";
            // 
            // cmbBoxIP
            // 
            this.cmbBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxIP.FormattingEnabled = true;
            this.cmbBoxIP.Location = new System.Drawing.Point(627, 26);
            this.cmbBoxIP.Name = "cmbBoxIP";
            this.cmbBoxIP.Size = new System.Drawing.Size(144, 21);
            this.cmbBoxIP.TabIndex = 15;
            // 
            // btnAddIp
            // 
            this.btnAddIp.Location = new System.Drawing.Point(627, 50);
            this.btnAddIp.Name = "btnAddIp";
            this.btnAddIp.Size = new System.Drawing.Size(144, 23);
            this.btnAddIp.TabIndex = 14;
            this.btnAddIp.Text = "Configure Server IP";
            this.btnAddIp.UseVisualStyleBackColor = true;
            this.btnAddIp.Click += new System.EventHandler(this.btnAddIp_Click);
            // 
            // ipservVpnIp
            // 
            this.ipservVpnIp.AutoHeight = true;
            this.ipservVpnIp.BackColor = System.Drawing.SystemColors.Window;
            this.ipservVpnIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipservVpnIp.Enabled = false;
            this.ipservVpnIp.Location = new System.Drawing.Point(345, 97);
            this.ipservVpnIp.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipservVpnIp.Name = "ipservVpnIp";
            this.ipservVpnIp.ReadOnly = false;
            this.ipservVpnIp.Size = new System.Drawing.Size(132, 20);
            this.ipservVpnIp.TabIndex = 13;
            this.ipservVpnIp.Text = "10.8.0.1";
            // 
            // lblServerVpnIP
            // 
            this.lblServerVpnIP.AutoSize = true;
            this.lblServerVpnIP.Location = new System.Drawing.Point(234, 100);
            this.lblServerVpnIP.Name = "lblServerVpnIP";
            this.lblServerVpnIP.Size = new System.Drawing.Size(76, 13);
            this.lblServerVpnIP.TabIndex = 12;
            this.lblServerVpnIP.Text = "Server VPN IP";
            // 
            // lblServerIp
            // 
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.Location = new System.Drawing.Point(235, 62);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(106, 13);
            this.lblServerIp.TabIndex = 11;
            this.lblServerIp.Text = "Server LAN/WAN IP";
            // 
            // cmbServer
            // 
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new System.Drawing.Point(345, 26);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(132, 21);
            this.cmbServer.TabIndex = 10;
            this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmbServer_SelectedIndexChanged);
            // 
            // ipServerIp
            // 
            this.ipServerIp.AutoHeight = true;
            this.ipServerIp.BackColor = System.Drawing.SystemColors.Window;
            this.ipServerIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipServerIp.Location = new System.Drawing.Point(345, 59);
            this.ipServerIp.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipServerIp.Name = "ipServerIp";
            this.ipServerIp.ReadOnly = false;
            this.ipServerIp.Size = new System.Drawing.Size(132, 20);
            this.ipServerIp.TabIndex = 9;
            this.ipServerIp.Text = "0.0.0.0";
            // 
            // ipSubnet
            // 
            this.ipSubnet.AutoHeight = true;
            this.ipSubnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipSubnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipSubnet.Location = new System.Drawing.Point(92, 59);
            this.ipSubnet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipSubnet.Name = "ipSubnet";
            this.ipSubnet.ReadOnly = false;
            this.ipSubnet.Size = new System.Drawing.Size(126, 20);
            this.ipSubnet.TabIndex = 8;
            this.ipSubnet.Text = "255.255.255.0";
            this.ipSubnet.Leave += new System.EventHandler(this.ipSubnet_Leave);
            // 
            // ipNet
            // 
            this.ipNet.AutoHeight = true;
            this.ipNet.BackColor = System.Drawing.SystemColors.Window;
            this.ipNet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipNet.Location = new System.Drawing.Point(92, 23);
            this.ipNet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipNet.Name = "ipNet";
            this.ipNet.ReadOnly = false;
            this.ipNet.Size = new System.Drawing.Size(126, 20);
            this.ipNet.TabIndex = 7;
            this.ipNet.Text = "10.8.0.0";
            this.ipNet.Leave += new System.EventHandler(this.ipNet_Leave);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(235, 26);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(75, 13);
            this.lblServer.TabIndex = 6;
            this.lblServer.Text = "Server Device";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(92, 97);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(126, 20);
            this.txtPort.TabIndex = 5;
            this.txtPort.Text = "1194";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(3, 100);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port";
            // 
            // lblSubnetmask
            // 
            this.lblSubnetmask.AutoSize = true;
            this.lblSubnetmask.Location = new System.Drawing.Point(3, 62);
            this.lblSubnetmask.Name = "lblSubnetmask";
            this.lblSubnetmask.Size = new System.Drawing.Size(69, 13);
            this.lblSubnetmask.TabIndex = 1;
            this.lblSubnetmask.Text = "Subnet mask";
            // 
            // lblNetAddr
            // 
            this.lblNetAddr.AutoSize = true;
            this.lblNetAddr.Location = new System.Drawing.Point(3, 26);
            this.lblNetAddr.Name = "lblNetAddr";
            this.lblNetAddr.Size = new System.Drawing.Size(87, 13);
            this.lblNetAddr.TabIndex = 0;
            this.lblNetAddr.Text = "Network address";
            // 
            // gpDevices
            // 
            this.gpDevices.Controls.Add(this.dgvDevices);
            this.gpDevices.Controls.Add(this.pnlSelectAllOrNone);
            this.gpDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpDevices.Location = new System.Drawing.Point(10, 146);
            this.gpDevices.Name = "gpDevices";
            this.gpDevices.Size = new System.Drawing.Size(831, 287);
            this.gpDevices.TabIndex = 1;
            this.gpDevices.TabStop = false;
            // 
            // dgvDevices
            // 
            this.dgvDevices.AllowUserToAddRows = false;
            this.dgvDevices.AllowUserToDeleteRows = false;
            this.dgvDevices.AllowUserToResizeRows = false;
            this.dgvDevices.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDevices.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDevices.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colDevice,
            this.colVPNIp,
            this.colVPNMode,
            this.colPrivateSubnet,
            this.colSubnetMask,
            this.colVPNIPV6,
            this.colIPv6,
            this.colPrefic});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.Lime;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDevices.DefaultCellStyle = defaultCellStyle;
            this.dgvDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDevices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvDevices.EnableHeadersVisualStyles = false;
            this.dgvDevices.Location = new System.Drawing.Point(3, 41);
            this.dgvDevices.MultiSelect = false;
            this.dgvDevices.Name = "dgvDevices";
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDevices.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvDevices.RowHeadersVisible = false;
            this.dgvDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDevices.Size = new System.Drawing.Size(825, 243);
            this.dgvDevices.TabIndex = 3;
            this.dgvDevices.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvDevices_DataError);
            // 
            // colCheck
            // 
            this.colCheck.FillWeight = 8.324038F;
            this.colCheck.HeaderText = "Select";
            this.colCheck.Name = "colCheck";
            // 
            // colDevice
            // 
            this.colDevice.FillWeight = 41.06851F;
            this.colDevice.HeaderText = "Device";
            this.colDevice.Name = "colDevice";
            this.colDevice.ReadOnly = true;
            // 
            // colVPNIp
            // 
            this.colVPNIp.FillWeight = 63.95938F;
            this.colVPNIp.HeaderText = "VPN IP";
            this.colVPNIp.Name = "colVPNIp";
            this.colVPNIp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colVPNMode
            // 
            this.colVPNMode.FillWeight = 47.25608F;
            this.colVPNMode.HeaderText = "VPN Mode";
            this.colVPNMode.Name = "colVPNMode";
            this.colVPNMode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colVPNMode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPrivateSubnet
            // 
            this.colPrivateSubnet.FillWeight = 57.21758F;
            this.colPrivateSubnet.HeaderText = "Private Subnet";
            this.colPrivateSubnet.Name = "colPrivateSubnet";
            // 
            // colSubnetMask
            // 
            this.colSubnetMask.FillWeight = 62.17438F;
            this.colSubnetMask.HeaderText = "Subnet Mask";
            this.colSubnetMask.Name = "colSubnetMask";
            // 
            // colVPNIPV6
            // 
            this.colVPNIPV6.HeaderText = "VPN IPv6";
            this.colVPNIPV6.Name = "colVPNIPV6";
            this.colVPNIPV6.Visible = false;
            // 
            // colIPv6
            // 
            this.colIPv6.HeaderText = "IPV6 Route";
            this.colIPv6.Name = "colIPv6";
            this.colIPv6.Visible = false;
            // 
            // colPrefic
            // 
            this.colPrefic.FillWeight = 30F;
            this.colPrefic.HeaderText = "Subnet Prefix";
            this.colPrefic.Name = "colPrefic";
            this.colPrefic.Visible = false;
            // 
            // pnlSelectAllOrNone
            // 
            this.pnlSelectAllOrNone.Controls.Add(this.label2);
            this.pnlSelectAllOrNone.Controls.Add(this.txtBoxPrefix);
            this.pnlSelectAllOrNone.Controls.Add(this.lblsep);
            this.pnlSelectAllOrNone.Controls.Add(this.txtIPRoute);
            this.pnlSelectAllOrNone.Controls.Add(this.chkBoxIPv6);
            this.pnlSelectAllOrNone.Controls.Add(this.btnGenVPNIP);
            this.pnlSelectAllOrNone.Controls.Add(this.panel1);
            this.pnlSelectAllOrNone.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelectAllOrNone.Location = new System.Drawing.Point(3, 16);
            this.pnlSelectAllOrNone.Name = "pnlSelectAllOrNone";
            this.pnlSelectAllOrNone.Size = new System.Drawing.Size(825, 25);
            this.pnlSelectAllOrNone.TabIndex = 9;
            // 
            // txtBoxPrefix
            // 
            this.txtBoxPrefix.Location = new System.Drawing.Point(556, 3);
            this.txtBoxPrefix.Name = "txtBoxPrefix";
            this.txtBoxPrefix.Size = new System.Drawing.Size(52, 20);
            this.txtBoxPrefix.TabIndex = 30;
            // 
            // lblsep
            // 
            this.lblsep.AutoSize = true;
            this.lblsep.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsep.Location = new System.Drawing.Point(544, 4);
            this.lblsep.Name = "lblsep";
            this.lblsep.Size = new System.Drawing.Size(13, 18);
            this.lblsep.TabIndex = 29;
            this.lblsep.Text = "/";
            // 
            // txtIPRoute
            // 
            this.txtIPRoute.Location = new System.Drawing.Point(320, 3);
            this.txtIPRoute.Name = "txtIPRoute";
            this.txtIPRoute.Size = new System.Drawing.Size(225, 20);
            this.txtIPRoute.TabIndex = 28;
            // 
            // chkBoxIPv6
            // 
            this.chkBoxIPv6.AutoSize = true;
            this.chkBoxIPv6.Location = new System.Drawing.Point(113, 6);
            this.chkBoxIPv6.Name = "chkBoxIPv6";
            this.chkBoxIPv6.Size = new System.Drawing.Size(84, 17);
            this.chkBoxIPv6.TabIndex = 27;
            this.chkBoxIPv6.Text = "Enable IPv6";
            this.chkBoxIPv6.UseVisualStyleBackColor = true;
            this.chkBoxIPv6.CheckedChanged += new System.EventHandler(this.chkBoxIPv6_CheckedChanged);
            // 
            // btnGenVPNIP
            // 
            this.btnGenVPNIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenVPNIP.Location = new System.Drawing.Point(676, 3);
            this.btnGenVPNIP.Name = "btnGenVPNIP";
            this.btnGenVPNIP.Size = new System.Drawing.Size(149, 22);
            this.btnGenVPNIP.TabIndex = 26;
            this.btnGenVPNIP.Text = "Auto Generate VPN IP";
            this.btnGenVPNIP.UseVisualStyleBackColor = true;
            this.btnGenVPNIP.Click += new System.EventHandler(this.btnGenVPNIP_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lnkLblSelectNone);
            this.panel1.Controls.Add(this.lnkLblSelectAll);
            this.panel1.Controls.Add(this.lblSelectAllOrNone);
            this.panel1.Location = new System.Drawing.Point(0, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(107, 20);
            this.panel1.TabIndex = 25;
            // 
            // lnkLblSelectNone
            // 
            this.lnkLblSelectNone.AutoSize = true;
            this.lnkLblSelectNone.Location = new System.Drawing.Point(70, 3);
            this.lnkLblSelectNone.Name = "lnkLblSelectNone";
            this.lnkLblSelectNone.Size = new System.Drawing.Size(33, 13);
            this.lnkLblSelectNone.TabIndex = 2;
            this.lnkLblSelectNone.TabStop = true;
            this.lnkLblSelectNone.Text = "None";
            this.lnkLblSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblSelectNone_LinkClicked);
            // 
            // lnkLblSelectAll
            // 
            this.lnkLblSelectAll.AutoSize = true;
            this.lnkLblSelectAll.Location = new System.Drawing.Point(46, 3);
            this.lnkLblSelectAll.Name = "lnkLblSelectAll";
            this.lnkLblSelectAll.Size = new System.Drawing.Size(18, 13);
            this.lnkLblSelectAll.TabIndex = 1;
            this.lnkLblSelectAll.TabStop = true;
            this.lnkLblSelectAll.Text = "All";
            this.lnkLblSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblSelectAll_LinkClicked);
            // 
            // lblSelectAllOrNone
            // 
            this.lblSelectAllOrNone.AutoSize = true;
            this.lblSelectAllOrNone.Location = new System.Drawing.Point(3, 3);
            this.lblSelectAllOrNone.Name = "lblSelectAllOrNone";
            this.lblSelectAllOrNone.Size = new System.Drawing.Size(37, 13);
            this.lblSelectAllOrNone.TabIndex = 0;
            this.lblSelectAllOrNone.Text = "Select";
            // 
            // gpBtns
            // 
            this.gpBtns.Controls.Add(this.btnClose);
            this.gpBtns.Controls.Add(this.btnOk);
            this.gpBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpBtns.Location = new System.Drawing.Point(10, 433);
            this.gpBtns.Name = "gpBtns";
            this.gpBtns.Size = new System.Drawing.Size(831, 47);
            this.gpBtns.TabIndex = 2;
            this.gpBtns.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(740, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(651, 16);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Save";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(841, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(10, 490);
            this.pnlRight.TabIndex = 5;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(10, 490);
            this.pnlLeft.TabIndex = 6;
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(10, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(831, 10);
            this.pnlTop.TabIndex = 7;
            // 
            // pnlBtm
            // 
            this.pnlBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtm.Location = new System.Drawing.Point(10, 480);
            this.pnlBtm.Name = "pnlBtm";
            this.pnlBtm.Size = new System.Drawing.Size(831, 10);
            this.pnlBtm.TabIndex = 8;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 35F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Device";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 206;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.FillWeight = 20F;
            this.dataGridViewComboBoxColumn1.HeaderText = "VPN Mode";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            VPNMODE_Server,
            VPNMODE_Client});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.Width = 119;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 20F;
            this.dataGridViewTextBoxColumn2.HeaderText = "VPN Mode";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 166;
            // 
            // ipAddressColumn1
            // 
            this.ipAddressColumn1.FillWeight = 20F;
            this.ipAddressColumn1.HeaderText = "Public IP";
            this.ipAddressColumn1.Name = "ipAddressColumn1";
            this.ipAddressColumn1.Width = 118;
            // 
            // ipAddressColumn2
            // 
            this.ipAddressColumn2.FillWeight = 20F;
            this.ipAddressColumn2.HeaderText = "VPN IP";
            this.ipAddressColumn2.Name = "ipAddressColumn2";
            this.ipAddressColumn2.Width = 118;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(203, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 13);
            this.label2.TabIndex = 31;
            this.label2.Text = "Address Range (IPv6) :";
            // 
            // fclsConfigVPN
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(851, 490);
            this.Controls.Add(this.gpDevices);
            this.Controls.Add(this.gpGenDetails);
            this.Controls.Add(this.gpBtns);
            this.Controls.Add(this.pnlBtm);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fclsConfigVPN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Config VPN";
            this.Load += new System.EventHandler(this.fclsConfigVPN_Load);
            this.gpGenDetails.ResumeLayout(false);
            this.gpGenDetails.PerformLayout();
            this.gpDevices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevices)).EndInit();
            this.pnlSelectAllOrNone.ResumeLayout(false);
            this.pnlSelectAllOrNone.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gpBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
