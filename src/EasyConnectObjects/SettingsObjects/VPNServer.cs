/*
 * Models a device's VPN settings as a child settings object. The constructor links it under its
 * parent, builds a key-to-row table, and then creates ten grid parameters that each take their row
 * from that table. The table has to exist before the parameters are built, because every parameter
 * reads its row from RowColIndexTable. Each parameter holds a display value (CellValue), the XML
 * text (XmlInnerText) and an XmlIndex, and the XmlIndex order differs from the row order. Edits
 * come in through ModifyParameter, which rewrites both values of one parameter and reports no
 * other changed parameters.
 */
#region UsingDirectives

using System.Collections.Generic;

using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;

#endregion UsingDirectives



namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    /// <summary>
    /// Constructing an instance also changes the parent, because the constructor appends the new
    /// object to the parent's ChildList.
    /// </summary>
    public class VPNServer : GenericObject
    {
        #region MemberVariables

        /// <summary>
        /// Maps each parameter key to its grid row. It runs from VPNMode at 0 to PVTSUBNETMASK at 9
        /// in insertion order, is filled once per instance, and is only read by
        /// InitializeParameters.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;

        public int VPNNumber;

        #endregion MemberVariables

        #region Constructors

        public VPNServer(GenericObject parent, int vpnNo)
        {
            ElementType = ElementType.VPNServer;

            // The device id comes from the parent's key, so this object's key pairs the VPNServer
            // element type with the same device as its parent.
            string devId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, devId);

            VPNNumber = vpnNo;

            Parent = parent;
            // The object is registered with the parent before its parameters exist, so while setup
            // runs the parent's ChildList already holds an object with no parameters.
            Parent.ChildList.Add(this);

            Name = "VPNSettings";

            // These two calls must stay in this order. InitializeParameters indexes
            // RowColIndexTable for every key and would hit a null table if it ran first.
            InitRowColIndexTable();
            InitializeParameters();
        }

        #endregion Constructors

        #region Methods

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            // Post-increment gives each key the current count and then advances it, so the first
            // key gets 0, the second gets 1, and the tenth gets 9.
            int rowCol = 0;

            RowColIndexTable.Add("VPNMode", rowCol++);

            RowColIndexTable.Add("Port", rowCol++);

            RowColIndexTable.Add("NetworkAddress", rowCol++);

            RowColIndexTable.Add("SubnetMask", rowCol++);

            RowColIndexTable.Add("ServerIP", rowCol++);

            RowColIndexTable.Add("VPNIP", rowCol++);

            RowColIndexTable.Add("PINGRSTRT", rowCol++);

            RowColIndexTable.Add("PINGTIMEOUT", rowCol++);

            RowColIndexTable.Add("PRIVATESUBNET", rowCol++);

            RowColIndexTable.Add("PVTSUBNETMASK", rowCol++);
        }

        /// <summary>
        /// Builds the ten VPN parameters, all text boxes with IsCellEnabled false. A key missing
        /// from RowColIndexTable makes the Dictionary indexer throw KeyNotFoundException. XmlIndex
        /// counts 0 to 9 in the order the parameters are declared, not in row order. For example,
        /// VPNMode is row 0 but XmlIndex 3, and PINGRSTRT is row 6 but XmlIndex 8.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            param = new Parameter();
            param.Key = "Port";
            // The port starts as the text 1194, and XmlInnerText copies it, so the display and XML
            // values begin identical.
            param.CellValue = "1194";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NetworkAddress";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Network Address";
            // XmlInnerText is set to empty directly instead of being copied from CellValue. The
            // result is the same because both are empty.
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 1;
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
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "VPNMode";
            param.CellValue = string.Empty;;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "VPN Mode";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 3;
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
            param.XmlIndex = 4;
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
            param.XmlIndex = 5;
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
            param.XmlIndex = 6;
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
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PINGRSTRT";

            // The ping interval defaults to 5. Its DisplayList gets a TextBoxRange with bounds 2
            // and 30000.
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(2, 30000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Ping Interval";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PINGTIMEOUT";
            // The disconnection timeout defaults to 120 and gets the same 2 to 30000 TextBoxRange
            // as the ping interval.
            param.CellValue = "120";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(2, 30000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Disconnection detection timeout ";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        #endregion Methods

        #region GenericObjectAbstractMethods

        /// <summary>
        /// Applies one edit. XmlInnerText receives the raw new value, and CellValue receives its
        /// display form from GetDisplayValue. changedParamList is always returned empty, so callers
        /// see no other parameter updated. The method returns true for any input and does not read
        /// mode.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }

        #endregion GenericObjectAbstractMethods
    }
}
