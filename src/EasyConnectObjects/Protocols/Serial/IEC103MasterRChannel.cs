/*
 * Builds the remote channel for an IEC 103 master device, attached as a child of the given parent
 * object. The constructor sets the protocol identity and key, links the channel to its parent,
 * then builds a table of grid positions and four configuration parameters: channel type, remote IP
 * address, port number and select timeout. Each parameter carries both its grid cell value and its
 * XML node data. ModifyParameter later overwrites a parameter's stored and displayed values from a
 * new XML value.
 */
using EasyConnect.GlobalData;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class IEC103MasterRChannel: RChannel
    {
        public IEC103MasterRChannel(GenericObject parent, int rChannelNo)
            : base()
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol(ProtocolSelectionType.IEC_103_Master);
            ProtocolName = GlobalData.ProtocolList.getProtocolName(ProtocolSelectionType.IEC_103_Master);
            // The channel key is built from the device ID taken from the parent's key, so the
            // parent must already have its Elementkey set.
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentKey);
            RChannelNo = rChannelNo;
            Name = GlobalConstants.R_CHANNEL;
            displayName = Name;
            Parent = parent;
            // Each constructor call adds one more entry to the parent's child list.
            parent.ChildList.Add(this);

            // Parent must already be assigned, because its displayName is read here.
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;
            // The index table must be built before InitializeParameters, which looks up every
            // parameter's grid position in it and would fail to find the keys otherwise.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // Positions follow the Add order: CHTYPE 0, IPADD 1, PORT_NO 2, SELTOUT 3.
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add(PropConst.CHTYPE, index++);
            rowColIndexTable.Add(PropConst.IPADD, index++);
            rowColIndexTable.Add(PropConst.PORT_NO, index++);
            rowColIndexTable.Add(PropConst.SELTOUT, index++);
        }

        public override void InitializeParameters()
        {
            Parameter parameter;
            // index gives XmlIndex from 0 and pNumber gives node names from 1, so channel type
            // gets XmlIndex 0 with GlobalConstants.P followed by 1, and timeout gets XmlIndex 3
            // with P followed by 4.
            int index = 0;
            int pNumber = 1;
            #region Param1

            parameter = new Parameter();
            parameter.CellValue = RChannelChTypes.SERIALOVERIP.ToString();
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // The combo box has only this one entry, so serial over IP is the only selectable
            // channel type.
            parameter.DisplayList.Add(new ComboBoxRange(RChannelChTypes.SERIALOVERIP.ToString()));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = GlobalConstants.L_CHANNELTYPE;
            parameter.XmlInnerText = RChannelChTypes.SERIALOVERIP.ToString();
            parameter.XmlAttributes.Add(GlobalConstants.TYPE, PropConst.CHTYPE);
            parameter.RowColIndex = rowColIndexTable[PropConst.CHTYPE];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = GlobalConstants.P + pNumber++;
            parameter.Key = PropConst.CHTYPE;
            Parameters.Add(PropConst.CHTYPE, parameter);
            
            #endregion

            #region IPAdd

            parameter = new Parameter();           
            parameter.Key = PropConst.IPADD;
            parameter.CellValue = "0.0.0.0";
            parameter.DisplayControl = GridViewControlType.IPADDRESS;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = GlobalConstants.L_IPADDRESSOFREMOTE;
            // The XML text starts equal to the displayed default address.
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add(GlobalConstants.TYPE, parameter.Key);
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = GlobalConstants.P + pNumber++;
            Parameters.Add(parameter.Key, parameter);
            #endregion

            #region Port_No

            parameter = new Parameter();
            parameter.Key = PropConst.PORT_NO;
            parameter.CellValue = "25001";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Allowed port range is 1 to 65535; the default 25001 lies inside it.
            parameter.DisplayList.Add(new TextBoxRange(1d, 65535d));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = GlobalConstants.L_PORTNUMBER;
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add(GlobalConstants.TYPE, parameter.Key);
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = GlobalConstants.P + pNumber++;
            Parameters.Add(parameter.Key, parameter);
            #endregion

            #region SelTOut

            parameter = new Parameter();
            parameter.Key = PropConst.SELTOUT;
            parameter.CellValue = "5";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Allowed range is 1 to 10000, matching the header text; the default is 5.
            parameter.DisplayList.Add(new TextBoxRange(1d, 10000d));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Select Timeout (1 - 10000msec)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add(GlobalConstants.TYPE, parameter.Key);
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = GlobalConstants.P + pNumber++;
            Parameters.Add(parameter.Key, parameter);
            #endregion
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // This method never reports other parameters as changed, and the mode argument is not
            // used.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
