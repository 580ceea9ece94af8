/*
 * Builds a VPN client settings node whose parameters are all created disabled, with a variable
 * number of extra server address rows named ServerIP1 to ServerIPn. The two constructors differ
 * only in how they choose n: one reads serverCount from fclsConfigVPN, the other counts server
 * entries in a previously loaded parameter table. Both attach the node to its parent and then
 * build the row table and the parameters. That order matters, and serverCount must already be set
 * before either step. ModifyParameter accepts every edit as given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class VPNClient : GenericObject
    {
        /// <summary>
        /// Maps each key to its grid row. InitializeParameters reads every row from this table, so
        /// a key missing here makes the Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Holds vpnNo as passed to either constructor.
        /// </summary>
        public int VPNNumber;
        /// <summary>
        /// Number of extra server rows beyond the base ServerIP entry. It sizes the loops in both
        /// InitRowColIndexTable and InitializeParameters.
        /// </summary>
        public int serverCount = 0;
        /// <summary>
        /// Takes the extra-row count from fclsConfigVPN once, at construction, so a later change to
        /// that count does not resize an existing node. The device ID is taken from the parent's
        /// key.
        /// </summary>
        public VPNClient(GenericObject parent, int vpnNo)
        {
            this.ElementType = ElementType.VPNClient;
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            serverCount = Configuration.VPNConfiguration.fclsConfigVPN.serverCount;
            VPNNumber = vpnNo;
            this.Parent = parent;
            Parent.ChildList.Add(this);                
            this.Name = "VPNSettings";
            InitRowColIndexTable();
            InitializeParameters();
        }

        public VPNClient(GenericObject parent, int vpnNo, Hashtable loadedParams)
        {
            this.ElementType = ElementType.VPNClient;
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            int rows=0;
            // Counts every loaded key containing "ServerIP", including the base ServerIP entry,
            // which is why one is subtracted below. Example: keys ServerIP, ServerIP1 and
            // ServerIP2 give rows 3 and serverCount 2. With no such keys, serverCount becomes -1
            // and both loops run zero times. Only this count is taken from loadedParams; its
            // values are not copied into Parameters here.
            foreach (Parameter p in loadedParams.Values)
            {
                if (p.Key.Contains("ServerIP"))
                {
                    rows++;
                }
            }
            serverCount = rows - 1;
            VPNNumber = vpnNo;
            this.Parent = parent;
            Parent.ChildList.Add(this);
            this.Name = "VPNSettings";
            InitRowColIndexTable();
            InitializeParameters();
        }
      

        /// <summary>
        /// Fixed rows 0 to 7 come first, then ServerIP1 to ServerIPn at rows 8 to 7+n, then
        /// PINGRSTRT at 8+n and PINGTIMEOUT at 9+n. With n = 2, the ping rows are 10 and 11.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int counter = 0;


            RowColIndexTable.Add("VPNMode", counter++);
            RowColIndexTable.Add("Port", counter++);
            RowColIndexTable.Add("NetworkAddress", counter++);
            RowColIndexTable.Add("SubnetMask", counter++);
            RowColIndexTable.Add("ServerIP", counter++);
            RowColIndexTable.Add("VPNIP", counter++);
            RowColIndexTable.Add("PRIVATESUBNET", counter++);
            RowColIndexTable.Add("PVTSUBNETMASK", counter++);
            for (int i = 1; i <= serverCount; i++)
            {
                RowColIndexTable.Add("ServerIP"+i, counter++);
            } 
            RowColIndexTable.Add("PINGRSTRT", counter++);
            RowColIndexTable.Add("PINGTIMEOUT", counter++);
        }

        /// <summary>
        /// Initialise the Device parameters
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // index counts insertion order and becomes XmlIndex, which differs from the grid row
            // for the first four entries: Port is row 1 but XML index 0, and VPNMode is row 0 but
            // XML index 3. From ServerIP onward, both numbers agree. Every entry is created
            // disabled.
            int index = 0;
            param = new Parameter();
            param.Key = "Port";
            param.CellValue = "1194";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NetworkAddress";
            param.CellValue = string.Empty;            
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Network Address";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SubnetMask";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Subnet Mask";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "VPNMode";
            param.CellValue = string.Empty;            
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "VPN Mode";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ServerIP";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Server LAN/WAN IP";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "VPNIP";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "VPN IP";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PRIVATESUBNET";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Private Subnet";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PVTSUBNETMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Private Subnet Mask";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            // Each extra server row gets the header "Server LAN/WAN IP" followed by its number,
            // for example "Server LAN/WAN IP2". These rows sit between PVTSUBNETMASK and the ping
            // entries in both row and XML order.
            for (int i = 1; i <= serverCount; i++)
            {
                param = new Parameter();
                param.Key = "ServerIP"+i;
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Server LAN/WAN IP" + i;
                param.XmlInnerText = param.CellValue;
                param.RowColIndex = RowColIndexTable[param.Key];
                param.XmlIndex = index++;
                param.XmlNodeName = param.Key;
                Parameters.Add(param.Key, param);
            }
            param = new Parameter();
            param.Key = "PINGRSTRT";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Both ping values accept 2 to 30000, with defaults of 10 and 120.
            param.DisplayList.Add(new TextBoxRange(2, 30000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Ping Interval";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PINGTIMEOUT";
            param.CellValue = "120";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(2, 30000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Disconnection detection timeout ";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Applies no cross-field rules. It stores the new XML value and its display text, leaves
        /// changedParamList empty, and always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
