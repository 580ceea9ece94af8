/*
 * Models one LAN interface of a device as seven grid parameters: interface name, IP address,
 * subnet mask, gateway, MAC address, status and default flag. The constructor links the object
 * into its parent and builds the row/column table before the parameters, because each parameter
 * reads its grid position from that table by key. Edits go through ModifyParameter, which only
 * stores the new value; nothing else is updated or written here.
 */
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class LanInterface : GenericObject
    {
        /// <summary>
        /// Parameter keys, also used as XML node names and, for Gateway, Status and Default, as the
        /// column header text.
        /// </summary>
        public const string P_Name = "Name";
        public const string P_Ip = "Ip";
        public const string P_Subnet = "Subnet";
        public const string P_Gateway = "Gateway";
        public const string P_Mac = "Mac";
        public const string P_Status = "Status";
        public const string P_Default = "Default";

        /// <summary>
        /// Grid position for each key; Mac is given -1 rather than a place in the 0 to 5 sequence.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;

        public LanInterface(GenericObject parent, string interfaceName)
        {
            ElementType = ElementType.LanIterface;
            // The element key comes from the element type and the parent's device ID; the
            // interface name is not part of it.
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            Parent = parent;
            Parent.ChildList.Add(this);
            // The interface name passed in becomes the read-only value of the Name parameter.
            Name = interfaceName;
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Insertion order fixes the grid positions: Name 0, Ip 1, Subnet 2, Gateway 3, Status 4,
        /// Default 5.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add(P_Name, index++);
            RowColIndexTable.Add(P_Ip, index++);
            RowColIndexTable.Add(P_Subnet, index++);
            RowColIndexTable.Add(P_Gateway, index++);
            RowColIndexTable.Add(P_Status, index++);
            RowColIndexTable.Add(P_Default, index++);
            RowColIndexTable.Add(P_Mac, -1);
        }
        /// <summary>
        /// XML indexes are literals 0 to 6 in a different order from the grid positions: Mac is 4
        /// in XML, while Status and Default are 5 and 6 in XML but 4 and 5 in the grid.
        /// </summary>
        public override void InitializeParameters()
        {
            #region Parameters Set
            Parameter param = new Parameter();

            param.Key = P_Name;
            param.CellValue = Name;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Interface Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = P_Ip;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address"; 
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = P_Subnet;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Subnet Mask";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = P_Gateway;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = P_Gateway;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            // The MAC address starts empty and cannot be edited.
            param.Key = P_Mac;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Mac Address";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = P_Status;
            // Status and Default start empty, a value outside their choices None/Primary/Secondary
            // and Yes/No.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Primary"));
            param.DisplayList.Add(new ComboBoxRange("Secondary"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = P_Status;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = P_Default;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Default stores 1 for Yes and 0 for No.
            param.DisplayList.Add(new ComboBoxRange("Yes","1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = P_Default;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
        }
        /// <summary>
        /// Stores the new XML value and its display text without any check and reports no dependent
        /// changes; unlike Dialup, no files are written, and the result is always true.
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
