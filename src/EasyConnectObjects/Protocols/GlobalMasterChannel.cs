/*
 * Sets up a GlobalMaster channel named "Diagnostics" with three read-only parameters: channel
 * number, channel state and a fixed PID. The constructor creates the channel's key from the
 * parent's device ID and adds the channel to the parent's child list. It does this before building
 * the parameters, so constructing the object is enough to attach it. Every key in the index table
 * maps to -1, so none of the three gets a numbered grid column.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class GlobalMasterChannel : Channel
    {
        public GlobalMasterChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("GlobalMaster");
            this.ProtocolName = ProtocolList.getProtocolName("GlobalMaster");

            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines this object's ElementType, the GlobalMaster protocol type and the
            // device ID pulled from the parent's key.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            this.Name = "Diagnostics";
            this.displayName = Name;

            this.Parent = parent;
            parent.ChildList.Add(this);

            // The index table must be filled before InitializeParameters, because each parameter
            // reads its RowColIndex from it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            this.RowColIndexTable.Add("CHNO", -1);
            this.RowColIndexTable.Add("CHSTATE", -1);
            this.RowColIndexTable.Add("PID", -1);
        }

        public override void InitializeParameters()
        {
            Parameter parameter = new Parameter();

            #region ChnNo

            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Number";
            // The channel number is written only to the XML text; the cell value stays empty.
            parameter.XmlInnerText = this.ChannelNo.ToString();
            parameter.XmlAttributes.Add("Type", "CHNO");
            parameter.RowColIndex = this.RowColIndexTable["CHNO"];
            parameter.XmlIndex = 0;
            parameter.XmlNodeName = "P1";
            parameter.Key = "CHNO";
            this.Parameters.Add("CHNO", parameter);

            #endregion

            #region ChannelState
            parameter = new Parameter();
            // Channel state starts as "1" in both the cell and the XML text.
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel State";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "CHSTATE");
            parameter.RowColIndex = this.RowColIndexTable["CHSTATE"];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            parameter.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", parameter);
            #endregion ChannelState

            #region ProcessID
            parameter = new Parameter();
            parameter.CellValue = "";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "PID";
            // PID carries a fixed XML value with an empty cell and does not depend on the channel
            // number.
            parameter.XmlInnerText = "49";
            parameter.XmlAttributes.Add("Type", "PID");
            parameter.RowColIndex = this.RowColIndexTable["PID"];
            parameter.XmlIndex = 2;
            parameter.XmlNodeName = "P3";
            parameter.Key = "PID";
            this.Parameters.Add("PID", parameter);
            #endregion ProcessID
        }
    }
}
