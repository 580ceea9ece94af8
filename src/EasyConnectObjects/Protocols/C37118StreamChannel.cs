/*
 * Models a C37.118 stream slave channel whose one editable setting, CHTYPE (TCP, UDP or UDP_T),
 * drives the enable states of the address cells below it. The constructor builds the key and name,
 * attaches the channel to its parent at once, then fills the row table and the four parameters.
 * When CHTYPE is edited, ModifyParameter walks the station children and each address under them
 * and calls its ModifyDependencyParameter with this channel.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class C37118StreamChannel : Channel
    {
        public C37118StreamChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Slave");
            ProtocolName = ProtocolList.getProtocolName("C_37118_Slave");

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devID);

            this.ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name.
            Name = $"Channel-{channelNo} {ProtocolName}";
            displayName = Name;
            Parent = parent;
            // Unlike an address, the channel joins the parent's ChildList in the constructor, so
            // each construction adds one entry.
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();

        }
        void InitRowColIndexTable()
        {
            // RowColIndexTable is the inherited table; only CHTYPE gets a row (0), while the three
            // fixed values get -1.
            RowColIndexTable = new Dictionary<string, int>();
            int idx = 0;

            RowColIndexTable.Add("CHTYPE", idx++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
         

        }


        public override void InitializeParameters()
        {

            var prop = new Parameter();
            prop.Key = "CHNO";
            prop.CellValue = ChannelNo.ToString();
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.IsCellEnabled = false;
            prop.IsHeading = false;
            prop.HeaderText = "Channel Number";
            // The channel number is fixed at construction and shown read-only; both text forms
            // come from ChannelNo.
            prop.XmlInnerText = ChannelNo.ToString();
            // Each value is written under P1 to P4 with a Type attribute naming its key, so the
            // XML element name comes from the slot, not the key.
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = RowColIndexTable[prop.Key];
            prop.XmlIndex = 0;
            prop.XmlNodeName = "P1";
            Parameters.Add(prop.Key, prop);


            prop = new Parameter();
            prop.Key = "CHSTATE";
            prop.CellValue = string.Empty;
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.IsCellEnabled = false;
            prop.IsHeading = false;
            prop.HeaderText = "Channel State";
            prop.XmlInnerText = "1";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = RowColIndexTable[prop.Key];
            prop.XmlIndex = 1;
            prop.XmlNodeName = "P2";
            Parameters.Add(prop.Key, prop);


            prop = new Parameter();
            prop.Key = "PID";
            prop.CellValue = "";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.IsCellEnabled = false;
            prop.IsHeading = false;
            prop.HeaderText = "PID";
            // PID stores 28 while its display text is empty.
            prop.XmlInnerText = "28";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = RowColIndexTable[prop.Key];
            prop.XmlIndex = 2;
            prop.XmlNodeName = "P3";
            Parameters.Add(prop.Key, prop);
            prop = new Parameter();
            prop.Key = "CHTYPE";
            // Default is TCP, held the same way in CellValue and XmlInnerText.
            prop.CellValue = "TCP";
            prop.DisplayControl = GridViewControlType.COMBOBOX;
            prop.DisplayList.Add(new ComboBoxRange("TCP"));
            prop.DisplayList.Add(new ComboBoxRange("UDP"));
            prop.DisplayList.Add(new ComboBoxRange("UDP_T"));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "Channel Type";
            prop.XmlInnerText = "TCP";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = RowColIndexTable[prop.Key];
            prop.XmlIndex = 3;
            prop.XmlNodeName = "P4";
            Parameters.Add(prop.Key, prop);
        }
        /// <summary>
        /// Stores any edit, then for CHTYPE pushes the change to addresses two levels down; the
        /// returned changedParamList stays empty even when address cells change.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "CHTYPE")
            {
                foreach (var station in ChildList)
                {
                    // Only stream stations and stream addresses are visited; other children are
                    // skipped.
                    if (station is C37118StreamStation)
                    {
                        foreach (var child in station.ChildList)
                        {
                            if (child is C37118StreamAddress)
                            {
                                child.ModifyDependencyParameter(this);
                            }
                        }
                    }
                }
            }
            return true;
        }




    }

}
