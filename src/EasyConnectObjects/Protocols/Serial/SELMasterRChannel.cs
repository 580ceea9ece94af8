/*
 * Defines the remote channel settings for the SEL_Master protocol. Building one adds it to the
 * parent's ChildList and derives its key from the parent's device ID. It then fills Parameters
 * with four fixed settings. The column table has to exist before the parameters are made, because
 * each parameter reads its grid position from it. Later edits go through ModifyParameter, which
 * stores the new value without any checks.
 */
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SELMasterRChannel : RChannel
    {

        /// <summary>
        /// The element key combines ElementType, the looked-up protocol type and the device ID
        /// taken from the parent's key, so ProtocolType has to be set before CreateKey runs.
        /// </summary>
        public SELMasterRChannel(GenericObject parent, int rChannelNo)
        {
            ProtocolType = ProtocolList.getProtocol("SEL_Master");
            ProtocolName = ProtocolList.getProtocolName("SEL_Master");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            this.RChannelNo = rChannelNo;
            this.Name = "RChannel";
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            this.DisplayNameInSerialPortSettings = this.Parent.displayName + " " + this.Name;
            // Order matters: InitializeParameters indexes rowColIndexTable by key, so calling it
            // before the table is built would fail.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid column: CHTYPE 0, IPADD 1, PORT_NO 2, SELTOUT 3.
        /// Every key used in InitializeParameters must appear here.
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
        /// Adds the settings in column order. XmlIndex runs from 0 to 3, while keyIndex starts at
        /// 1, so the XML node names come out as P1 to P4.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int XmlIndex = 0;
            int keyIndex = 1; 
            param = new Parameter();
            param.CellValue = "SERIALOVERIP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The combo box offers this single entry, so the channel type cannot be set to
            // anything but SERIALOVERIP.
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
            // Port values are limited to 1–65535, with a default of 25001.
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
            // The range 1–10000 matches the header text, which gives the unit as milliseconds; the
            // default is 5.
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
        /// Accepts any value: it turns the XML value into its display form with GetDisplayValue,
        /// stores both, ignores mode, reports no dependent parameters and always returns true.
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
