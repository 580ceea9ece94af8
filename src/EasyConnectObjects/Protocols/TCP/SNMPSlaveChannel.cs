/*
 * Builds a channel object for the SNMP slave protocol and wires it into the object tree. The
 * constructor derives the element key from the parent's device ID and names the channel from its
 * number. It then attaches itself to the parent's child list and fills the row/column index table
 * before creating parameters, because each parameter reads its index from that table. Six fixed
 * parameters are created in a set order. Edits go through ModifyParameter, which only stores the
 * new value.
 */
using EasyConnect.GlobalData;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    internal class SNMPSlaveChannel : Channel
    {
        /// <summary>
        /// parent must be non-null: its Elementkey is read and this channel is appended to its
        /// ChildList, so constructing twice with the same parent adds two children.
        /// </summary>
        public SNMPSlaveChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("SNMPSlave");
            this.ProtocolName = ProtocolList.getProtocolName("SNMPSlave");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            // Name and displayName start out equal; for example, channel 3 gives "Channel-3 "
            // followed by the protocol name.
            this.Name = "Channel-" + channelNo + " " + this.ProtocolName;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            // Must run before InitializeParameters, because a key missing from RowColIndexTable
            // would make the lookups there throw KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Every key maps to -1, so each channel parameter receives -1 as its RowColIndex.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            this.RowColIndexTable.Add("CHNO", -1);
            this.RowColIndexTable.Add("CHSTATE", -1);
            this.RowColIndexTable.Add("CHTYPE", -1);
            this.RowColIndexTable.Add("IP", -1);
            this.RowColIndexTable.Add("PN", -1);
            this.RowColIndexTable.Add("PID", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param;
            // XmlIndex starts at 0 and XmlFieldIndex at 1, and both go up once per parameter, so
            // the blocks below get indices 0 to 5 and node names P1 to P6 in the order they
            // appear; moving a block renumbers every later one.
            int XmlIndex = 0;
            int XmlFieldIndex = 1;
            string FieldNameNew;

            //Channel Number
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Channel Number";
                // The channel number comes from the constructor argument, so for channel 2 the XML
                // text is "2".
                param.XmlInnerText = this.ChannelNo.ToString();
                param.XmlAttributes.Add("Type", "CHNO");
                param.RowColIndex = RowColIndexTable["CHNO"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "CHNO";
                Parameters.Add("CHNO", param);
            }

            //Channel State
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Channel State";
                param.XmlInnerText = "1";
                param.XmlAttributes.Add("Type", "CHSTATE");
                param.RowColIndex = RowColIndexTable["CHSTATE"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "CHSTATE";
                Parameters.Add("CHSTATE", param);
            }

            //Channel Type
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Channel Type";
                param.XmlInnerText = "TCP/IP";
                param.XmlAttributes.Add("Type", "CHTYPE");
                param.RowColIndex = RowColIndexTable["CHTYPE"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "CHTYPE";
                Parameters.Add("CHTYPE", param);
            }

            //IP
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "IP Address";
                param.XmlInnerText = "127.0.0.1";
                param.XmlAttributes.Add("Type", "IP");
                param.RowColIndex = RowColIndexTable["IP"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "IP";
                Parameters.Add("IP", param);
            }

            //PN
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                // Port Number is the only channel parameter with an enabled cell; the others keep
                // the defaults set here.
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Port Number";
                param.XmlInnerText = "56600";
                param.XmlAttributes.Add("Type", "PN");
                param.RowColIndex = RowColIndexTable["PN"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "PN";
                Parameters.Add("PN", param);
            }

            //PID
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "PID";
                param.XmlInnerText = "39";
                param.XmlAttributes.Add("Type", "PID");
                param.RowColIndex = RowColIndexTable["PID"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "PID";
                Parameters.Add("PID", param);
            }
        }

        /// <summary>
        /// Stores the display form and the raw XML value with no range check and no dependent
        /// parameters, so changedParamList is always empty and the result is always true; mode is
        /// not read.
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
