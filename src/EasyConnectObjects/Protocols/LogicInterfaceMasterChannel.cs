/*
 * Represents a logic interface master channel under a parent object. The constructor sets the
 * protocol, derives a key from the parent's device ID, numbers and names the channel and registers
 * it with the parent. It then fills the inherited column map before building three fixed,
 * read-only parameters: channel number, channel state and PID. ModifyParameter only stores a new
 * value and its display text, since no other parameter depends on it.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    class LogicInterfaceMasterChannel : Channel
    {
        
        public LogicInterfaceMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("LogicInterface_Master");
            ProtocolName = ProtocolList.getProtocolName("LogicInterface_Master");
            var deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            // ProtocolName must be set first because it forms part of the name; channel 2 gives
            // "Channel-2 " followed by that name.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = this.Name;
            Parent = parent;
            Parent.ChildList.Add(this);
            
            InitRowColIndexTable();
            InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            // Uses the inherited RowColIndexTable. Only CHSTATE gets a column position (0), while
            // CHNO and PID get -1.
            RowColIndexTable = new Dictionary<string, int>();

            var i = 0;
            RowColIndexTable.Add("CHSTATE", i++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("PID", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param;
           
            param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = this.ChannelNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHSTATE";
            // Shows Enable while storing "1", written as XML node P2.
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            // The PID of 38 is stored as XML node P3 and cannot be edited in the grid.
            param.CellValue = "38";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The returned list is always empty because no other channel parameter depends on the
            // edited one, and the call always returns true.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

    }
}
