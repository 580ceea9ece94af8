/*
 * Defines the channel object for the C_37118_Master protocol. When constructed, it registers
 * itself with its parent device, builds its element key from the parent's device ID and creates
 * four parameters. Its only job after setup is to handle changes to the channel type. When CHTYPE
 * changes, every child C37118MasterStation is asked to re-evaluate its own port and multicast
 * cells through ModifyDependencyParameter.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class C37118MasterChannel : Channel
    {
        #region Constructor
        /// <summary>
        /// Constructor for Channel
        /// </summary>
        /// <param name="parent">Parent of this object (Device)</param>
        /// <param name="channelNo">Channel Number</param>
        public C37118MasterChannel(GenericObject parent, int channelNo)
        {
            // Protocol type and display name are both looked up with the same protocol key, so the
            // key and the name cannot drift apart.
            ProtocolType = GlobalData.ProtocolList.getProtocol("C_37118_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("C_37118_Master");
            string devID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines ElementType, the protocol type and the device ID extracted from the
            // parent's key.
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, devID);

            ChannelNo = channelNo;
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // The channel joins the parent's ChildList before its parameters exist.
            Parent.ChildList.Add(this);
            // The index table must be filled first, because InitializeParameters reads
            // RowColIndexTable[p.Key] for every parameter and a missing key would throw.
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region Initialize Parameters
        /// <summary>
        /// Initialize Row Column index table
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int i = 0;

            // Post-increment gives CHTYPE index 0. The other three keys are given -1 rather than a
            // running index.
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1); 

        }

        /// <summary>
        /// Initialize parameters to be displayed in this object's property grid
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter p;
            p = new Parameter();
            p.Key = "CHNO";
            // The channel number is written to both the cell and the XML text, and the cell is
            // read-only.
            p.CellValue = ChannelNo.ToString();
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Channel Number";
            p.XmlInnerText = ChannelNo.ToString();
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 0;
            p.XmlNodeName = "P1";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "CHSTATE";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Channel State";
            // CHSTATE shows an empty cell, but its XML text is "1".
            p.XmlInnerText = "1";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 1;
            p.XmlNodeName = "P2";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "PID";
            p.CellValue = "";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "PID";
            p.XmlInnerText = "28";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 2;
            p.XmlNodeName = "P3";
            Parameters.Add(p.Key, p);

            // CHTYPE is the only editable parameter here; its three choices drive the dependent
            // settings of child stations.
            p = new Parameter();
            p.Key = "CHTYPE";
            p.CellValue = "TCP";
            p.DisplayControl = GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("TCP"));
            p.DisplayList.Add(new ComboBoxRange("UDP"));
            p.DisplayList.Add(new ComboBoxRange("UDP_T"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Channel Type";
            p.XmlInnerText = "TCP";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 3;
            p.XmlNodeName = "P4";
            Parameters.Add(p.Key, p);
        }
        #endregion

        #region Modify Parameter
        /// <summary>
        /// Modify parameter
        /// </summary>
        /// <param name="param">Parameter to modify</param>
        /// <param name="newXmlValue">The new XML Value of this parameter</param>
        /// <param name="changedParamList">
        /// Return the list of parameters which were changed (excluding this parameter) 
        /// due to the change in this parameter</param>
        /// <param name="mode">Mode of Update</param>
        /// <returns>returns true on success</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Nothing is ever added to this list; dependent stations are updated directly instead
            // of being returned to the caller.
            changedParamList = new List<Parameter>();
            // The display text is derived from the new XML value before that value is stored, so
            // cell and XML stay consistent.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "CHTYPE")
            {
                // Only children that are C37118MasterStation instances are notified; any other
                // child type is skipped.
                foreach (GenericObject child in ChildList)
                {
                    if (child is C37118MasterStation)
                        child.ModifyDependencyParameter(this);
                }
            }
            // Always reports success; no value is validated here.
            return true;
        }
        #endregion
    }
}
