/*
 * Builds the fixed I/O signal channel that sits under an FRTU device node. The constructor derives
 * its element key from the parent's device ID, adds itself to the parent's child list, and then
 * fills three read-only parameters. The row/column table has to exist before InitializeParameters
 * runs, because each parameter looks up its index in that table by key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class FRTUMasterChannel : Channel
    {
        public FRTUMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");

            // The device ID comes from the parent's key, so the channel's key is tied to the same
            // device as its parent.
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            ChannelNo = channelNo; Name = "IO Signals"; displayName = Name;
            Parent = parent; parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }
        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // All three keys map to -1. If a key were left out here, the matching lookup in
            // InitializeParameters would throw KeyNotFoundException.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }
        public override void InitializeParameters()
        {
            // Builds three disabled text-box parameters, written in order as nodes P1, P2 and P3
            // with XmlIndex 0 to 2, each with its key as the Type attribute. CHNO takes its XML
            // text from the constructor's channel number, so channel 2 writes "2".
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue ="1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // PID's XML value is fixed here, while its grid cell stays empty.
            param.XmlInnerText = "45";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "PID";
            Parameters.Add("PID", param);
        }
    }
}
