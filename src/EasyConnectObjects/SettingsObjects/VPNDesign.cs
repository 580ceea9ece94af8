/*
 * Holds the VPN design under a device (a server object plus lists of server IPs, private subnets
 * and clients) and links itself into its parent at construction.
 */
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class VPNDesign : GenericObject
    {
        public int VPNNumber;

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned; the three lists start
        /// empty.
        /// </summary>
        public VPNServer VpnServerObj;
        public List<string> serverIPList;
        public List<string> pvtSubNetList;

        public List<VPNClient> VpnClientList;

        public VPNDesign(GenericObject parent, int vpnNo)
        {
            ElementType = ElementType.VPNDesign;
            serverIPList = new List<string>();
            pvtSubNetList = new List<string>();
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            VPNNumber = vpnNo;
            Parent = parent;
            Parent.ChildList.Add(this);
            Name = "VPN";

            VpnClientList = new List<VPNClient>();
        }
    }
}
