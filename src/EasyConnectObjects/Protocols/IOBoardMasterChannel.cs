/*
 * Models one channel of an IOBoard master protocol as a child of a parent object. The constructor
 * looks up the protocol, builds a key from the parent's device ID, and adds itself to the parent's
 * child list. It then fills a row-index table that the three fixed, read-only parameters take
 * their row positions from. ModifyParameter stores a new XML value and its display form in one
 * parameter.
 */
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    class IOBoardMasterChannel : Channel
    {
        public IOBoardMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("IOBoard_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IOBoard_Master");
            string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines this element type, the protocol type and the device ID taken from
            // the parent's key.
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);

            ChannelNo = channelNo;
            // For channel 3 this gives "Channel-3 " followed by the protocol name.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = Name;

            this.Parent = parent;
            this.Parent.ChildList.Add(this);

            // Must run before InitializeParameters, which looks up every parameter key in this
            // table and would throw for a missing key.
            InitRowColIndexTable();
            InitializeParameters();


        }

        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int rowIndex = 0;
            // Only CHSTATE receives a real row index, 0; CHNO and PID are given -1.
            RowColIndexTable.Add("CHSTATE", rowIndex++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("PID", -1);
        }

        public override void InitializeParameters()
        {
            // Channel no
            Parameter par;
            // Each parameter's XmlIndex and node name (P1 to P3) are set separately from its row
            // index.
            par = new Parameter();
            par.Key = "CHNO";
            par.CellValue = this.ChannelNo.ToString();
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel Number";
            par.XmlInnerText = this.ChannelNo.ToString();
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = this.RowColIndexTable[par.Key];
            par.XmlIndex = 0;
            par.XmlNodeName = "P1";
            this.Parameters.Add(par.Key, par);

            par = new Parameter();
            par.Key = "CHSTATE";
            // The cell shows "Enable" while the XML holds "1".
            par.CellValue = "Enable";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel State";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = this.RowColIndexTable[par.Key];
            par.XmlIndex = 1;
            par.XmlNodeName = "P2";
            this.Parameters.Add(par.Key, par);

            par = new Parameter();
            par.Key = "PID";
            par.CellValue = "32";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "PID";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = this.RowColIndexTable[par.Key];
            par.XmlIndex = 2;
            par.XmlNodeName = "P3";
            this.Parameters.Add(par.Key, par);

        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display value is converted from the raw XML value. The method returns true with
            // an empty changed list for any input.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
