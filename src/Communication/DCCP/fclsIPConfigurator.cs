/*
 * Lets the user set the IP address, subnet mask, gateway, hot-standby role and default-gateway
 * interface of a gateway device, in one of two modes picked by the constructor. In scan mode the
 * form edits a list of InterfaceProperties passed in, and Save packs every interface into a raw
 * byte buffer sent through CommnSettingsController.ResetIP. In manual mode the user types the
 * address to connect to and picks a model, and Save sends an IPConfigSettingsParameter through
 * ChangeIP. Both modes share the same validation: octet rules on the address, a contiguous-ones
 * check on the mask, and a check that the address is neither the subnet's network nor its
 * broadcast address.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EasyConnect.Communication.DCCP;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP
{
    internal partial class fclsIPConfigurator : Form
    {
        #region Private Variables

        /// <summary>
        /// Interfaces being edited; empty in manual mode, and in scan mode Save changes these
        /// objects in place, so the caller's list sees the edits.
        /// </summary>
        private List<InterfaceProperties> selectedInterfaceList;
        /// <summary>
        /// Interface whose name matched the one passed to the scan constructor; set only by
        /// initIPConfig, and Save reads its ModelName.
        /// </summary>
        private InterfaceProperties selectedInterface;
        /// <summary>
        /// True for the scan constructor and false for the manual one; Save and the interface combo
        /// handler branch on it.
        /// </summary>
        private bool isThisCalledFromScan;
        private CommnSettingsController commnSettingsCtrl;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Scan-mode constructor: the list and selected name must be set before initIPConfig, which
        /// fills the combos and fields from them.
        /// </summary>
        internal fclsIPConfigurator(CommnSettingsController commnSettingsCtrl, List<InterfaceProperties> selectedInterfaceList, string selectedInterfacename)
        {
            InitializeComponent();
            isThisCalledFromScan = true;
            this.selectedInterfaceList = selectedInterfaceList;
            this.commnSettingsCtrl = commnSettingsCtrl;
            initIPConfig(selectedInterfacename);
        }

        /// <summary>
        /// Manual-mode constructor: starts with an empty interface list, pre-fills the connect
        /// address from the LastConnectedIP setting and shows the model picker.
        /// </summary>
        internal fclsIPConfigurator(CommnSettingsController commnSettingsCtrl)
        {
            InitializeComponent();
            isThisCalledFromScan = false;
            this.selectedInterfaceList = new List<InterfaceProperties>();
            this.commnSettingsCtrl = commnSettingsCtrl;
            this.ipAddrConnect.Text = EasyConnect.Properties.Settings.Default.LastConnectedIP;
            setModelNamesCombo();
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// An empty list leaves the form as designed, with no combos filled. Each interface name
        /// goes into both the interface and default-gateway combos; the one flagged "Yes" becomes
        /// the default-gateway choice, and the one named selectedInterfacename loads its fields
        /// into the form.
        /// </summary>
        private void initIPConfig(string selectedInterfacename)
        {
            if (selectedInterfaceList.Count > 0)
            {
                adjustControlsAndFormSize();
                fillHotStandByCombo();

                foreach (InterfaceProperties interfaceProperty in selectedInterfaceList)
                {
                    cmbInterface.Items.Add(interfaceProperty.InterfaceName);
                    cmbDefGatewayInterface.Items.Add(interfaceProperty.InterfaceName);

                    if (interfaceProperty.GatewayInterface == "Yes")
                    {
                        cmbDefGatewayInterface.Text = interfaceProperty.InterfaceName;
                    }
                    if (interfaceProperty.InterfaceName == selectedInterfacename)
                    {
                        txtBxModel.Text = interfaceProperty.ModelName;
                        ipAddressIP.Text = interfaceProperty.IPAddress;
                        ipAddressSubnetMask.Text = interfaceProperty.NetMask;
                        string[] gateWayIPParts = interfaceProperty.IPAddress.Split('.');
                        ipAddressGateway.Text = gateWayIPParts[0] + "." + gateWayIPParts[1] + "." + gateWayIPParts[2] + ".1";
                        cmbInterface.Text = interfaceProperty.InterfaceName;
                        cmbHotStandBy.Text = interfaceProperty.Status;
                        selectedInterface = interfaceProperty;
                    }
                }
                // For these model names the hot-standby role and default-gateway interface are
                // blanked and locked, so Save then writes an empty Status and "No" for
                // GatewayInterface.
                if (txtBxModel.Text == "KSGL_M" || txtBxModel.Text == "KSGL_S" || txtBxModel.Text == "SYNC2000-S6R1" ||
                    txtBxModel.Text == "SYNC2000-S2R1" || txtBxModel.Text == "SYNC2000-S6F1")
                {
                    cmbHotStandBy.Text = string.Empty;
                    cmbHotStandBy.Enabled = false;
                    cmbDefGatewayInterface.Text = string.Empty;
                    cmbDefGatewayInterface.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Scan-mode layout: hides the connect address and model picker, shows the read-only model
        /// text, stacks each label/field row 35 pixels apart from y = 25, and sizes the group box
        /// and form to fit.
        /// </summary>
        private void adjustControlsAndFormSize()
        {
            ipAdddress.Visible = false;
            ipAddrConnect.Visible = false;
            cmbModelNames.Visible = false;
            txtBxModel.Visible = true;
            lblModel.Location = new System.Drawing.Point(20, 25);
            txtBxModel.Location = new System.Drawing.Point(156, 22);
            lblInterface.Location = new System.Drawing.Point(20, 60);
            cmbInterface.Location = new System.Drawing.Point(156, 57);
            label2.Location = new System.Drawing.Point(20, 95);
            ipAddressIP.Location = new System.Drawing.Point(156, 92);
            label3.Location = new System.Drawing.Point(20, 130);
            ipAddressSubnetMask.Location = new System.Drawing.Point(156, 127);
            label4.Location = new System.Drawing.Point(20, 165);
            ipAddressGateway.Location = new System.Drawing.Point(156, 162);
            lblHotStandBy.Location = new System.Drawing.Point(20, 200);
            cmbHotStandBy.Location = new System.Drawing.Point(156, 197);
            label6.Location = new System.Drawing.Point(20, 235);
            cmbDefGatewayInterface.Location = new System.Drawing.Point(156, 232);
            btnSave.Location = new System.Drawing.Point(75, 270);
            btnIPConfigureCancel.Location = new System.Drawing.Point(190, 270);
            groupBox1.Height = 310;
            this.Height = 366;

        }

        /// <summary>
        /// Manual-mode layout: moves only the default-gateway row and buttons up, giving the same
        /// heights as the scan layout.
        /// </summary>
        private void adjustFormSize()
        {
            label6.Location = new System.Drawing.Point(20, 235);
            cmbDefGatewayInterface.Location = new System.Drawing.Point(156, 232);
            btnSave.Location = new System.Drawing.Point(75, 270);
            btnIPConfigureCancel.Location = new System.Drawing.Point(190, 270);
            groupBox1.Height = 310;
            this.Height = 366;
        }

        /// <summary>
        /// These three strings are matched in Save when a two-interface device's other interface
        /// gets the opposite role.
        /// </summary>
        private void fillHotStandByCombo()
        {
            cmbHotStandBy.Items.Add("Primary");
            cmbHotStandBy.Items.Add("Secondary");
            cmbHotStandBy.Items.Add("None");
        }

        /// <summary>
        /// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the interface
        /// combos keep only "eth0" until the user picks a model.
        /// </summary>
        private void setModelNamesCombo()
        {
            cmbModelNames.Visible = true;
            cmbModelNames.Items.Add(ConverterList.KSGL_M);
            cmbModelNames.Items.Add(ConverterList.KSGL_S);
            cmbModelNames.Items.Add(ConverterList.KSGLS1R1OEM);

            cmbModelNames.SelectedIndex = 0;

            cmbInterface.Items.Add("eth0");
            cmbInterface.SelectedIndex = 0;
            cmbDefGatewayInterface.Items.Add("eth0");
            cmbDefGatewayInterface.SelectedIndex = 0;
            cmbHotStandBy.Visible = false;
            lblHotStandBy.Visible = false;
            txtBxModel.Visible = false;
            // The model combo takes the hidden text box's place so the rows line up.
            cmbModelNames.Location = txtBxModel.Location;

            adjustFormSize();
        }

        private void btnIPConfigureOK_Click(object sender, EventArgs e)
        {
            string ipAddress = ipAddressIP.Text;
            string subnetMask = ipAddressSubnetMask.Text;
            string gatewayIP = ipAddressGateway.Text;
            // Setting DialogResult closes a modal form and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnIPConfigureCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        
        /// <summary>
        /// Checks run in order and each failure returns early, before any progress bar is opened.
        /// Any exception, such as a parse error on the address or mask text, is caught, the
        /// progress bar is closed and the message is shown.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (GeneralValidation.isIPAddressZero(this.ipAddrConnect.Text))
                {
                    MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Parse throws on malformed text, which sends control to the catch block below.
                System.Net.IPAddress ipMain = System.Net.IPAddress.Parse(ipAddressIP.Text);
                System.Net.IPAddress subnetMask = System.Net.IPAddress.Parse(ipAddressSubnetMask.Text);

                if (!validateIPAddress(ipMain)) return;
                if (!validateSubnet(ipAddressSubnetMask.Text)) return;
                if (!ValidateIPAddressAndSubnet(ipMain, subnetMask))
                {
                    MessageBox.Show(Resource.thecombinationofipaddressandsubnetmaskisinvalid + "\n" + Resource.pleaseenteravalidcombinationofipaddressandsubnetmask, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Manual mode: after the user confirms the model, the form values go to ChangeIP,
                // and the dialog closes with OK only when its ReturnValue is true; otherwise the
                // form stays open.
                if (!isThisCalledFromScan)
                {
                    if (MessageBox.Show(Resource.pleaseconfirmthatthegatewaymodelis + " " + cmbModelNames.Text + "             " + Resource.doyouwanttocontinue, Resource.configureip, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);

                    IPConfigSettingsParameter ipConfigParams = new IPConfigSettingsParameter();
                    ipConfigParams.InterfaceName = cmbInterface.Text;
                    ipConfigParams.CurrentIPAddress = this.ipAddressIP.Text;
                    ipConfigParams.SubnetMask = this.ipAddressSubnetMask.Text;
                    ipConfigParams.Gateway = this.ipAddressGateway.Text;
                    ipConfigParams.DefaultInterfaceName = cmbDefGatewayInterface.Text;
                    ipConfigParams.GatewayModel = cmbModelNames.Text;
                    ipConfigParams.ID = ButtonID.VELDARIO_IPCONFIG;
                    ipConfigParams.IPAddress = this.ipAddrConnect.Text;
                    if (commnSettingsCtrl.ChangeIP(ipConfigParams).ReturnValue)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    //built the main Object
                    string selectedInterfacename = cmbInterface.Text;
                    InterfaceProperties selectedIP = null;

                    // Copies the form values into the interface whose name matches the interface
                    // combo; that interface becomes the default gateway interface only if it is
                    // also the one chosen in the default-gateway combo.
                    foreach (InterfaceProperties interfaceProperty in selectedInterfaceList)
                    {
                        if (selectedInterfacename == interfaceProperty.InterfaceName)
                        {
                            selectedIP = interfaceProperty;
                            char[] macAdress = selectedIP.InterfaceName.ToCharArray();
                            selectedIP.IPAddress = ipAddressIP.Text;
                            selectedIP.NetMask = ipAddressSubnetMask.Text;
                            selectedIP.Gateway = ipAddressGateway.Text;
                            selectedIP.Status = cmbHotStandBy.Text;
                            if (selectedInterfacename == cmbDefGatewayInterface.Text)
                                selectedIP.GatewayInterface = "Yes";
                            else
                                selectedIP.GatewayInterface = "No";
                            break;
                        }
                    }
                    // With no matching interface nothing is sent.
                    if (selectedIP == null) return;
                    // Every other interface gets its gateway re-derived from its own address as
                    // x.y.z.1. With exactly two interfaces, the other one also takes the opposite
                    // role: Primary gives Secondary, Secondary gives Primary, None stays None, and
                    // a "Yes" gateway flag gives "No" and the reverse.
                    foreach (InterfaceProperties interfaceProperty in selectedInterfaceList)
                    {
                        if (interfaceProperty != selectedIP)
                        {
                            string[] gatewayParts = interfaceProperty.IPAddress.Split('.');
                            interfaceProperty.Gateway = gatewayParts[0] + "." + gatewayParts[1] + "." + gatewayParts[2] + ".1";
                            if (selectedInterfaceList.Count == 2)
                            {
                                switch (selectedIP.Status)
                                {
                                    case "Primary":
                                        interfaceProperty.Status = "Secondary";
                                        break;

                                    case "Secondary":
                                        interfaceProperty.Status = "Primary";
                                        break;
                                    case "None":
                                        interfaceProperty.Status = "None";
                                        break;
                                }
                                switch (selectedIP.GatewayInterface)
                                {
                                    case "Yes":
                                        interfaceProperty.GatewayInterface = "No";
                                        break;
                                    case "No":
                                        interfaceProperty.GatewayInterface = "Yes";
                                        break;
                                }
                            }
                        }
                    }
                    //built the CMD_ifcmd
                    byte[] referenceID = new byte[6];
                    // Buffer layout: byte 0 command type, byte 1 payload length, bytes 2 to 7
                    // device id, then one 28-byte record per interface.
                    int size = selectedInterfaceList.Count;
                    byte[] buffer = new byte[1024];
                    string modelname = selectedInterface.ModelName;
                    int totalbufferbyteslength = 0;
                    byte[] ifcmdHdrArray = new byte[8];
                    // The header object is built from the first eight bytes of the still-unwritten
                    // buffer, and its fields are set below.
                    Array.Copy(buffer, 0, ifcmdHdrArray, 0, 8);
                    DCCPCommnDefinitions.Ifcmd_Header ifcmdHdr = new DCCPCommnDefinitions.Ifcmd_Header(ifcmdHdrArray);
                    // Each record is 4 address + 4 mask + 4 gateway + 15 name bytes + 1
                    // connection-type byte = 28.
                    int ENDPOINTHEADERLENGTH = 28;
                    int HDRLEN = Marshal.SizeOf(typeof(DCCPCommnDefinitions.Ifcmd_Header));
                    ifcmdHdr.CmdType = 2;
                    // Payload length is stored in one byte: two interfaces give 56, and more than
                    // nine interfaces exceed 255 and wrap (ten give 280, stored as 24).
                    ifcmdHdr.PayloadLength = (byte)(size * ENDPOINTHEADERLENGTH);
                    // The device id comes from the MAC address of the interface chosen in the
                    // combo, and the same six bytes are passed to ResetIP as its reference id.
                    referenceID = getDeviceIdFromMac();
                    Array.Copy(referenceID, ifcmdHdr.DeviceId, 6);
                    buffer[totalbufferbyteslength++] = ifcmdHdr.CmdType;
                    buffer[totalbufferbyteslength++] = ifcmdHdr.PayloadLength;
                    Array.Copy(ifcmdHdr.DeviceId, 0, buffer, totalbufferbyteslength, ifcmdHdr.DeviceId.Length);
                    totalbufferbyteslength += ifcmdHdr.DeviceId.Length;
                    // Writes the records in list order. IPv4 text yields 4 bytes for each of
                    // address, mask and gateway.
                    foreach (InterfaceProperties intf in selectedInterfaceList)
                    {
                        selectedIP = intf;

                        Array.Copy(IPAddress.Parse(selectedIP.IPAddress).GetAddressBytes(), 0, buffer, totalbufferbyteslength, IPAddress.Parse(selectedIP.IPAddress).GetAddressBytes().Length);
                        totalbufferbyteslength += IPAddress.Parse(selectedIP.IPAddress).GetAddressBytes().Length;
                        Array.Copy(IPAddress.Parse(selectedIP.NetMask).GetAddressBytes(), 0, buffer, totalbufferbyteslength, IPAddress.Parse(selectedIP.NetMask).GetAddressBytes().Length);
                        totalbufferbyteslength += IPAddress.Parse(selectedIP.NetMask).GetAddressBytes().Length;

                        Array.Copy(IPAddress.Parse(selectedIP.Gateway).GetAddressBytes(), 0, buffer, totalbufferbyteslength, IPAddress.Parse(selectedIP.Gateway).GetAddressBytes().Length);
                        totalbufferbyteslength += IPAddress.Parse(selectedIP.Gateway).GetAddressBytes().Length;
                        // The interface name's ASCII bytes go at the start of a 15-byte slot (the
                        // 9 and 6 added below), and a shorter name leaves the rest of the slot at
                        // the buffer's initial zeros.
                        byte[] Mac = Encoding.ASCII.GetBytes(selectedIP.InterfaceName);

                        Array.Copy(Mac, 0, buffer, totalbufferbyteslength, Mac.Length);
                        totalbufferbyteslength += 9;
                        totalbufferbyteslength += 6;
                        buffer[totalbufferbyteslength++] = selectedIP.ConnectionType;
                    }

                    // The length sent is the marshalled header size plus the payload, so the
                    // remaining bytes of the 1024-byte buffer are not sent.
                    int sendTotalBufferLength = HDRLEN + ifcmdHdr.PayloadLength;
                    commnSettingsCtrl.ResetIP(buffer, referenceID, sendTotalBufferLength);
                }
            }
            catch (Exception ex)
            {
                fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(ex.Message, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            fclsPrgBar.CloseProgressBarForm();
        }

        /// <summary>
        /// Converts the chosen interface's MAC text into six bytes, skipping separators. Each pair
        /// of hex digits forms one byte, high nibble first: "00:1A:2B:3C:4D:5E" gives 0x00, 0x1A,
        /// 0x2B, 0x3C, 0x4D, 0x5E. If no interface matches, the array stays at 50 null characters,
        /// none of them hex, and six zero bytes come back.
        /// </summary>
        private byte[] getDeviceIdFromMac()
        {
            byte[] data = new byte[6];
            char[] newMacChr = new char[50];
            int i;
            int datacount = 0;
            int parity = 0;

            foreach (InterfaceProperties interfaceProperty in selectedInterfaceList)
            {
                if (interfaceProperty.InterfaceName == cmbInterface.Text)
                {
                    newMacChr = interfaceProperty.MacAddress.ToCharArray();
                    break;
                }
            }

            int length = newMacChr.Length;
            for (int index = 0; index < length; index++)
            {
                if (isXDigit(newMacChr[index]))
                {
                    if (Char.IsLetter(newMacChr[index]))
                    {
                        // Letters map to 10 to 15: 'a' is upper-cased to 'A' (65), and 65 - 55 =
                        // 10.
                        i = Char.ToUpper(newMacChr[index]);
                        i -= 55;
                    }
                    else
                    {
                        i = newMacChr[index] - '0';
                    }

                    // An even count means this digit is the first of a pair, so it is stored
                    // alone. The odd second digit shifts it into the high nibble, ORs itself in
                    // and moves to the next byte. Twelve hex digits fill the six bytes.
                    if (parity % 2 > 0)
                    {
                        byte temp = (byte)((data[datacount] << 4) | i);
                        data[datacount++] = temp;
                    }
                    else
                    {
                        data[datacount] = (byte)i;
                    }
                    parity++;
                }
            }
            return data;
        }

        private bool isXDigit(char c)
        {
            if ('0' <= c && c <= '9') return true;
            else if ('a' <= c && c <= 'f') return true;
            else if ('A' <= c && c <= 'F') return true;
            else return false;
        }

        /// <summary>
        /// Scan mode only: reloads the form from the chosen interface. Unlike initIPConfig, it also
        /// writes the derived x.y.z.1 gateway back into that interface object.
        /// </summary>
        private void cmbInterface_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (isThisCalledFromScan)
            {
                foreach (InterfaceProperties interfaceProperty in this.selectedInterfaceList)
                {
                    if (interfaceProperty.InterfaceName == cmbInterface.SelectedItem.ToString())
                    {
                        txtBxModel.Text = interfaceProperty.ModelName;
                        ipAddressIP.Text = interfaceProperty.IPAddress;
                        ipAddressSubnetMask.Text = interfaceProperty.NetMask;
                        string[] gateWayIPParts = interfaceProperty.IPAddress.Split('.');
                        interfaceProperty.Gateway = gateWayIPParts[0] + "." + gateWayIPParts[1] + "." + gateWayIPParts[2] + ".1";
                        ipAddressGateway.Text = interfaceProperty.Gateway;
                        cmbHotStandBy.Text = interfaceProperty.Status;
                        break;
                    }
                }
            }
        }

        private void setDefaultGateway(ref string ipAddrText, ref string flag)
        {
            int dotCount = 0;
            int index = 0;
            int count = 0;

            char[] LastOctetIP = new char[3];
            char[] IPCharArray = new char[16];
            LastOctetIP[0] = '\0';
            IPCharArray[0] = '\0';

            for (int i = 0; i < ipAddrText.Length; i++)
            {
                if (dotCount <= 2)
                {
                    IPCharArray[count] = ipAddrText[i];
                    count++;
                }
                else if (dotCount == 3)
                {
                    LastOctetIP[index] = ipAddrText[i];
                    index++;
                }

                if (ipAddrText[i] == '.')
                {
                    dotCount++;
                }
            }
            if (LastOctetIP[0] == '0' && flag == "IP")
            {
                IPCharArray[count] = '1';
                count++;
                IPCharArray[count] = '2';
                count++;
                IPCharArray[count] = '1';

                ipAddrText = IPCharArray.ToString();
            }

            else if (LastOctetIP[0] == '0' && flag == "GW")
            {
                ipAddrText.Insert(count, "1");
            }
        }

        /// <summary>
        /// Replaces both interface lists with the chosen model's interfaces from GatewayNames and
        /// selects the first one in each when there are any.
        /// </summary>
        private void cmbModelNames_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmbInterface.Enabled = true;
            cmbInterface.Items.Clear();
            cmbDefGatewayInterface.Items.Clear();
            string[] interfaces = GatewayNames.GetGatewayInterfaces(cmbModelNames.SelectedItem.ToString(), null);
            foreach (string interfaceProperty in interfaces)
            {
                cmbInterface.Items.Add(interfaceProperty);
                cmbDefGatewayInterface.Items.Add(interfaceProperty);
            }
            if (cmbInterface.Items.Count > 0)
                cmbInterface.SelectedIndex = 0;
            if (cmbDefGatewayInterface.Items.Count > 0)
                cmbDefGatewayInterface.SelectedIndex = 0;
        }

        /// <summary>
        /// validateSubnet shows its own messages for a bad mask. The catch handles the exception
        /// Convert.ToInt16 throws inside it when an octet is not a number.
        /// </summary>
        private void ipAddressSubnetMask_Leave(object sender, EventArgs e)
        {
            try
            {
                string subnetAddress = ipAddressSubnetMask.Text;
                validateSubnet(subnetAddress);
            }
            catch (System.Exception)
            {
                MessageBox.Show(Resource.aninvalidipaddresswasspecified, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        
        private void ipAddressIP_Leave(object sender, EventArgs e)
        {
            try
            {
                IPAddress ipAddress = System.Net.IPAddress.Parse(ipAddressIP.Text);
                if (validateIPAddress(ipAddress))
                {
                    byte[] bytes = ipAddress.GetAddressBytes();
                    ipAddressGateway.Text = (bytes[0] + "." + bytes[1] + "." + bytes[2] + ".1");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private bool ValidateIPAddressAndSubnet(System.Net.IPAddress ipAddress, System.Net.IPAddress subNet)
        {
            bool isValidAddress = true;
            byte[] bytes = ipAddress.GetAddressBytes();
            byte[] subNetBytes = subNet.GetAddressBytes();
            //BITWISE ORING
            byte[] orResult = new byte[4];
            for (int index = 0; index < 4; ++index)
            {
                orResult[index] = (byte)(bytes[index] | subNetBytes[index]);
            }

            //NOTing the subnet
            byte[] notResult = new byte[4];
            for (int index = 0; index < 4; ++index)
            {
                notResult[index] = (byte)(~subNetBytes[index]);
            }

            //BITWISE ANDing
            byte[] andResult = new byte[4];
            for (int index = 0; index < 4; ++index)
            {
                andResult[index] = (byte)(notResult[index] & orResult[index]);
            }

            string networkaddress = andResult[0] + "." + andResult[1] + "." + andResult[2] + "." + andResult[3];
            string broadcastAddress = notResult[0] + "." + notResult[1] + "." + notResult[2] + "." + notResult[3];
            if (networkaddress == "0.0.0.0" || networkaddress == broadcastAddress)
                isValidAddress = false;
            return isValidAddress;
        }

        private bool validateIPAddress(System.Net.IPAddress iPAddress)
        {
            bool status = true;
            byte[] bytes = iPAddress.GetAddressBytes();
            if (bytes[0] == 0)
            {
                MessageBox.Show(Resource.isnotavalidentrypleasespecifyavalueotherthan0forfirstoctet, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                status = false; ;
            }
            if (bytes[0] == 255)
            {
                MessageBox.Show(Resource.isnotavalidentrypleasespecifyavalueotherthan255forfirstoctet, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                status = false; ;
            }
            if (bytes[3] == 0)
            {
                MessageBox.Show(Resource.isnotavalidentrypleasespecifyavalueotherthan0forlastoctet, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                status = false; ;
            }
            if (bytes[3] == 255)
            {
                MessageBox.Show(Resource.isnotavalidentrypleasespecifyavalueotherthan255forlastoctet, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                status = false; ;
            }
            return status;
        }

        private bool validateSubnet(string maskAddress)
        {
            bool status = true;
            bool zeroDetected = false;
            string[] maskAddressArray = maskAddress.Split('.');
            for (int index = maskAddressArray.Length - 1; index >= 0; index--)
            {
                string octetBinary = Convert.ToString(Convert.ToInt16(maskAddressArray[index]), 2);
                for (int octetindex = octetBinary.Length - 1; octetindex >= 0; octetindex--)
                {
                    if (zeroDetected)
                    {
                        if (octetBinary[octetindex].CompareTo('0') == 0)
                        {
                            MessageBox.Show(Resource.invalidsubnetaddress, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            status = false;
                        }
                    }
                    else
                    {
                        if (octetBinary[octetindex].CompareTo('1') == 0)
                        {
                            zeroDetected = true;
                        }
                    }
                }
            }
            // The mask field's text must also pass GeneralValidation.isValidIPAddress.
            if (!GeneralValidation.isValidIPAddress(ipAddressSubnetMask.Text))
            {
                MessageBox.Show(Resource.pleaseenteravalidsubnetaddress, Resource.configureip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                status = false; ;
            }
            return status;
        }

        #endregion Private Methods
    }
}
