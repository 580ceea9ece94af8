/*
 * Describes one SNTP peer channel of a device as a set of parameters that can be edited in a grid
 * and are also written out as XML nodes. The constructor derives the channel's key from the
 * parent's device ID and adds the channel to the parent's child list. It then fills a
 * key-to-grid-position table, which the parameter setup reads. ModifyParameter stores each edit;
 * when the protocol type changes, it also passes the new value to the server and client objects
 * held under this channel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    class SNTPChannel:Channel
    {
        #region Constructors
        /// <summary>
        /// The order matters: InitializeParameters looks up each key in RowColIndexTable, so the
        /// table must be built first.
        /// </summary>
        public SNTPChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("SNTP_Peer");
            ProtocolName = ProtocolList.getProtocolName("SNTP_Peer");
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            ChannelNo = channelNo;
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion
        #region "Init"

        private void InitRowColIndexTable()
        {

            // Only PTYPE and PN get counted grid positions, 0 and 1; CHNO, CHSTATE and PID get -1
            // instead. Every key that InitializeParameters uses must appear here, or its lookup
            // throws KeyNotFoundException.
            RowColIndexTable = new Dictionary<string, int>();
            int count = 0;
            RowColIndexTable.Add("PTYPE", count++);
            RowColIndexTable.Add("PN", count++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }
        public override void InitializeParameters()
        {
            // Parameters get XmlIndex 0 to 4 and node names P1 to P5 in the order they are added
            // here. XML order is therefore CHNO, CHSTATE, PTYPE, PN, PID, while grid order comes
            // from RowColIndexTable.
            Parameter p;
            p = new Parameter();
            p.CellValue = ChannelNo.ToString();
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Channel Number";
            p.XmlInnerText = ChannelNo.ToString();
            p.XmlAttributes.Add("Type", "CHNO");
            p.RowColIndex = RowColIndexTable["CHNO"];
            p.XmlIndex = 0;
            p.XmlNodeName = "P1";
            p.Key = "CHNO";
            Parameters.Add("CHNO", p);
            p = new Parameter();
            p.CellValue = "1";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Channel State";
            p.XmlInnerText = "1";
            p.XmlAttributes.Add("Type", "CHSTATE");
            p.RowColIndex = RowColIndexTable["CHSTATE"];
            p.XmlIndex = 1;
            p.XmlNodeName = "P2";
            p.Key = "CHSTATE";
            Parameters.Add("CHSTATE", p);
            p = new Parameter();
            p.Key = "PTYPE";
            p.CellValue = "SNTP";
            p.DisplayControl = GridViewControlType.COMBOBOX;
            // Both choices use the same string for display text and stored value, so NTP or SNTP
            // is written to XML exactly as shown.
            p.DisplayList.Add(new ComboBoxRange("NTP", "NTP"));
            p.DisplayList.Add(new ComboBoxRange("SNTP", "SNTP"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Protocol Type";
            p.XmlInnerText = "SNTP";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 2;
            p.XmlNodeName = "P3";
            Parameters.Add(p.Key, p);
            p = new Parameter();
            p.Key = "PN";
            p.CellValue = "123";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            // Port values from 1 to 65535 are accepted, and the default stored and shown value is
            // 123.
            p.DisplayList.Add(new TextBoxRange(1, 65535));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Port No";
            p.XmlInnerText = "123";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 3;
            p.XmlNodeName = "P4";
            Parameters.Add(p.Key, p);
            p = new Parameter();
            // The PID cell is empty and disabled, while its XML text carries a fixed value.
            p.CellValue = "";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "PID";
            p.XmlInnerText = "17";
            p.XmlAttributes.Add("Type", "PID");
            p.RowColIndex = RowColIndexTable["PID"];
            p.XmlIndex = 4;
            p.XmlNodeName = "P5";
            p.Key = "PID";
            Parameters.Add("PID", p);
        }
        #endregion

        /// <summary>
        /// changedParamList always comes back empty and the result is always true. Example: in
        /// MODIFY mode, switching PTYPE from SNTP to NTP passes "NTP" to each server and client
        /// child. The restart notice then appears because the stored "SNTP" differs, and finally
        /// "NTP" is stored.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "PTYPE")
            {
                if (ChildList.Count > 0)
                {
                    foreach (GenericObject clientServerObj in ChildList)
                    {
                        // The casts assume that Server children are SNTPAddServer and Client
                        // children are SNTPAddClient; any other class with those element types
                        // throws InvalidCastException.
                        if (clientServerObj.ElementType == ElementType.Server)
                        {
                            ((SNTPAddServer)clientServerObj).enableDiscableCells(newXmlValue);
                        }
                        if (clientServerObj.ElementType == ElementType.Client)
                        {
                            ((SNTPAddClient)clientServerObj).enableDiscableCells(newXmlValue);
                        }
                    }
                }
                // This comparison must run before XmlInnerText is overwritten below. Re-applying
                // the same value, or using any mode other than MODIFY, shows no notice.
                if (mode == UpdateType.MODIFY && param.XmlInnerText != newXmlValue)
                {
                    MessageBox.Show(Resource.restartisrequiredtoupdatethechanges, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;

        }
    }
}
