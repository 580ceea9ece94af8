/*
 * Models the remote channel of a Courier master device that sends serial traffic over IP. The
 * constructor builds the channel's key from the parent's device ID and attaches the channel to the
 * parent's child list. It then fills a key-to-row table and builds four editable parameters from
 * it: channel type, remote IP, port and select timeout. ModifyParameter later writes edited values
 * back into those parameters.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System.Collections.Generic;
    using GlobalData;

    internal class CourierMasterRChannel : RChannel
    {
        #region Constructor

        public CourierMasterRChannel(GenericObject parent, int rChannelNo)
        {
            ProtocolType = ProtocolList.getProtocol("Courier_Master");
            ProtocolName = ProtocolList.getProtocolName("Courier_Master");
            var parentId = KeyGenerator.GetDeviceID(parent.Elementkey);
            // ProtocolType must be set before this line because it is part of the generated key.
            Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentId);
            this.RChannelNo = rChannelNo;
            this.Name = "RChannel";
            this.displayName = this.Name;
            this.Parent = parent;
            // Adding to the parent's child list here means each constructed channel is registered
            // at once, with no separate call.
            parent.ChildList.Add(this);
            this.DisplayNameInSerialPortSettings = this.Parent.displayName + " " + this.Name;
            // This must run before InitializeParameters, which reads each parameter's row position
            // from this table.
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a fresh dictionary each call, so repeated calls do not hit duplicate-key errors.
        /// The post-increment gives rows in declaration order: CHTYPE 0, IPADD 1, PORT_NO 2,
        /// SELTOUT 3.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            this.rowColIndexTable.Add("CHTYPE", index++);
            this.rowColIndexTable.Add("IPADD", index++);
            this.rowColIndexTable.Add("PORT_NO", index++);
            this.rowColIndexTable.Add("SELTOUT", index++);
        }

        /// <summary>
        /// Both counters are post-incremented per parameter, so XmlIndex runs 0 to 3 while node
        /// names run P1 to P4. For example, PORT_NO gets XmlIndex 2 and node name P3.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            var startingXmlIndex = 0;
            int startingCommandIndex = 1;

            param = new Parameter();
            param.CellValue = "SERIALOVERIP";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // The combo box offers only this one choice, so the channel type is fixed to serial
            // over IP.
            param.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "SERIALOVERIP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = this.rowColIndexTable["CHTYPE"];
            param.XmlIndex = startingXmlIndex++;
            param.XmlNodeName = "P" + startingCommandIndex++;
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
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = startingXmlIndex++;
            param.XmlNodeName = "P" + startingCommandIndex++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT_NO";
            param.CellValue = "25001";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Accepts ports 1 to 65535; the default 25001 falls inside that range.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = startingXmlIndex++;
            param.XmlNodeName = "P" + startingCommandIndex++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range of 1 to 10000 matches the header text, and the default is 5.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = startingXmlIndex++;
            param.XmlNodeName = "P" + startingCommandIndex++;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Saves the raw value as XML text and stores its display form, converted by the parameter.
        /// The output list always stays empty, so no other parameter is reported as changed, and
        /// the result is always true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

    #endregion
    }
}
