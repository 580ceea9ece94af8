/*
 * Describes one transparent peer channel of a device as parameters that can be edited in a grid
 * and are also written out as XML nodes. The constructor derives the channel's key from the
 * parent's device ID and adds the channel to the parent's child list. It then builds the
 * key-to-grid-position table before creating the parameters, which read it. Edits made through
 * ModifyParameter update only the stored and displayed values and touch no other objects.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    class TransparentChannel:Channel
    {
        #region Constructors
        /// <summary>
        /// InitRowColIndexTable must run before InitializeParameters, whose RowColIndexTable
        /// lookups would otherwise fail.
        /// </summary>
        public TransparentChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("Transparent_Peer");
            ProtocolName = ProtocolList.getProtocolName("Transparent_Peer");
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

            // Grid positions run CHNO 0, CHSTATE 1, ENLOG 2, IDLETOUT 3; PID alone gets -1.
            RowColIndexTable = new Dictionary<string, int>();
            int count = 0;
            RowColIndexTable.Add("CHNO", count++);
            RowColIndexTable.Add("CHSTATE", count++);
            RowColIndexTable.Add("ENLOG", count++);
            RowColIndexTable.Add("IDLETOUT", count++);
            RowColIndexTable.Add("PID", -1);
        }
        public override void InitializeParameters()
        {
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
            // PID takes XmlIndex 2 and node P3, so XML order is CHNO, CHSTATE, PID, ENLOG,
            // IDLETOUT, which differs from the grid order in RowColIndexTable. Its cell is blank
            // and disabled, while its XML text holds a fixed value.
            p = new Parameter();
            p.CellValue = "";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "PID";
            p.XmlInnerText = "21";
            p.XmlAttributes.Add("Type", "PID");
            p.RowColIndex = RowColIndexTable["PID"];
            p.XmlIndex = 2;
            p.XmlNodeName = "P3";
            p.Key = "PID";
            Parameters.Add("PID", p);
            p = new Parameter();
            p.CellValue = "No";
            p.DisplayControl = GridViewControlType.COMBOBOX;
            // The shown choice and the stored value differ: the cell reads No while the XML stores
            // 0, matching the pair added for No.
            p.DisplayList.Add(new ComboBoxRange("Yes","1"));
            p.DisplayList.Add(new ComboBoxRange("No","0"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Enable Logging";
            p.XmlInnerText = "0";
            p.XmlAttributes.Add("Type", "ENLOG");
            p.RowColIndex = RowColIndexTable["ENLOG"];
            p.XmlIndex = 3;
            p.XmlNodeName = "P4";
            p.Key = "ENLOG";
            Parameters.Add("ENLOG", p);
            p = new Parameter();
            p.CellValue = "20";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            // Idle timeout accepts 1 to 600 seconds, with a default of 20.
            p.DisplayList.Add(new TextBoxRange(1,600));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Idle Timeout (Sec)";
            p.XmlInnerText = "20";
            p.XmlAttributes.Add("Type", "IDLETOUT");
            p.RowColIndex = RowColIndexTable["IDLETOUT"];
            p.XmlIndex = 4;
            p.XmlNodeName = "P5";
            p.Key = "IDLETOUT";
            Parameters.Add("IDLETOUT", p);
        }
        #endregion

        /// <summary>
        /// Any parameter is accepted without checks, changedParamList always comes back empty and
        /// the result is always true. CellValue is derived from the new stored value through
        /// GetDisplayValue. For example, setting ENLOG to "1" stores "1" in XML, while the cell
        /// text comes from the display list, where "1" is paired with Yes.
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
