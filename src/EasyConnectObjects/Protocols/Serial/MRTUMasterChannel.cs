/*
 * Builds a channel node for the MRTU_IO protocol under a parent object and fills in its three
 * read-only parameters. The constructor takes the device ID from the parent's element key to build
 * this node's key, and adds the node to the parent's child list. It then builds the row/column
 * index table before the parameters, because each parameter reads its index from that table.
 */
using System;
using System.Collections.Generic;
using EasyConnect;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class MRTUMasterChannel: Channel
    {
        /// <summary>
        /// The node adds itself to parent.ChildList here, so every constructed instance is already
        /// attached to the tree.
        /// </summary>
        public MRTUMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("MRTU_IO"); 
            ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            string DeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);

            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, DeviceID);
            ChannelNo = channelNo;

            Name = "IO Signals";
            displayName = Name;
            
            Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }
       
        /// <summary>
        /// All three keys map to -1. InitializeParameters reads each key through the indexer, so a
        /// key missing here would throw KeyNotFoundException while the parameters are built.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<String, int>();
            
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);            
        }

        /// <summary>
        /// Adds CHNO, CHSTATE and PID in that order, with XmlIndex 0, 1 and 2 and node names P1, P2
        /// and P3. None of the three cells can be edited.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The channel number goes only into the XML text; the grid cell starts empty.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "1";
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
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // The PID cell stays empty while its XML text holds a fixed value, so what is shown
            // and what is written differ.
            param.XmlInnerText = "43";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "PID";
            Parameters.Add(param.Key, param);
        }
    }
}
