/*
 * Holds the remote channel settings for the SPA_Master protocol. The constructor links the channel
 * to its parent and keys it from the parent's device ID. It then builds a key-to-column table, and
 * after that the four channel parameters, which look up their columns in that table.
 * ModifyParameter takes any new value without validation and changes no other parameter.
 */
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SPAMasterRChannel : RChannel
    {
        /// <summary>
        /// ProtocolType is looked up first because CreateKey below uses it, together with
        /// ElementType and the parent's device ID.
        /// </summary>
        public SPAMasterRChannel(GenericObject parent, int rChannelNo)
        {
            ProtocolType = ProtocolList.getProtocol("SPA_Master");
            ProtocolName = ProtocolList.getProtocolName("SPA_Master");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            this.RChannelNo = rChannelNo;
            this.Name = "RChannel";
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            // The label in serial port settings is the parent's display name, a space, then
            // "RChannel".
            this.DisplayNameInSerialPortSettings = this.Parent.displayName + " " + this.Name;
            // The table must come first, since InitializeParameters reads a column index from it
            // for every parameter.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns columns 0 to 3 to CHTYPE, IPADD, PORT_NO and SELTOUT; a key missing here would
        /// make InitializeParameters fail on lookup.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new System.Collections.Generic.Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("CHTYPE", index++);
            rowColIndexTable.Add("IPADD", index++);
            rowColIndexTable.Add("PORT_NO", index++);
            rowColIndexTable.Add("SELTOUT", index++);
        }

        /// <summary>
        /// The XML index starts at 0 and the node-name counter at 1, so CHTYPE is XmlIndex 0 named
        /// P1, and SELTOUT is XmlIndex 3 named P4.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int XmlIndex = 0;
            int keyIndex = 1; 
            param = new Parameter();
            param.CellValue = "SERIALOVERIP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // With one entry in the list, SERIALOVERIP is the only selectable channel type.
            param.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "SERIALOVERIP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = rowColIndexTable["CHTYPE"];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + keyIndex++;
             param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

            param = new Parameter();
            param.Key = "IPADD";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address Of Remote";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + keyIndex++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT_NO";
            param.CellValue = "25001";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Port numbers must lie in 1–65535; the default is 25001.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + keyIndex++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Accepted timeout values are 1–10000, milliseconds per the header; the default is 5.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + keyIndex++;
            this.Parameters.Add(param.Key, param);

        }

        /// <summary>
        /// Always succeeds: the new XML value and its display form from GetDisplayValue are stored,
        /// mode is not consulted, and changedParamList is returned empty.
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
