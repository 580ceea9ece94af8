/*
 * Defines the SEPAM Modbus master TChannel object, which attaches itself beneath a parent element
 * and builds seven serial settings. The constructor sets the identity fields, the parent link and
 * a display name. It then builds the row-index table before the parameters, since each parameter
 * reads its row from that table. Unlike the channel, it offers only RS232 and RS485 and writes XML
 * indexes and node names as literals. Its ModifyParameter changes only the edited parameter.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SEPAMModbusMasterTChannel:TChannel
    {
        /// <summary>
        /// Every instance gets the same Name, "TChannel", so the number is held in TChannelNo
        /// rather than in the name.
        /// </summary>
        public SEPAMModbusMasterTChannel(GenericObject parent, Int32 tChannelNo)
            : base()
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("SEPAM_Modbus_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("SEPAM_Modbus_Master");

            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            TChannelNo = tChannelNo;
            Name = "TChannel";
            this.displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            // The parent's display name is prefixed; for example, a parent shown as "Channel-1
            // Modbus" gives "Channel-1 Modbus TChannel". Parent must be set first, as it is on the
            // line above.
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;

            // rowColIndexTable must be filled before InitializeParameters, because every parameter
            // looks up its key in it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Rows 0–6 follow insertion order. The port key is "Port" here, not "PORT" as in the
        /// channel, and lookups are case-sensitive.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int i = 0;
            rowColIndexTable.Add("CHTYPE", i++);
            rowColIndexTable.Add("Port", i++);
            rowColIndexTable.Add("BAUD", i++);
            rowColIndexTable.Add("DB", i++);
            rowColIndexTable.Add("SB", i++);
            rowColIndexTable.Add("Parity", i++);
            rowColIndexTable.Add("FC", i++);
        }

        public override void InitializeParameters()
        {
            // XmlIndex 0–6 and node names P1–P7 are literals matching each block's position, so
            // grid order and XML order coincide here. Inserting a parameter means renumbering
            // every later block by hand.
            Parameter param;
            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS232"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "Port";
            // The default port comes from the Converter GetParent finds, but the choice list is
            // filled only when the great-grandparent is a Converter, one level higher than the
            // channel's check; otherwise the list stays empty.
            param.CellValue = ((Converter)GetParent(GlobalData.ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            if (Parent.Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> obj in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new GlobalData.ComboBoxRange(obj.Key, obj.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The port's XML text comes from GetXmlValue after the list is filled, rather than
            // being copied from CellValue as for the other settings.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Each baud entry uses the same string as key and value. The list runs from 600 to
            // 19200, without the channel's 300 and 38400.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("600", "600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1200", "1200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2400", "2400"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4800", "4800"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("9600", "9600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("19200", "19200"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (bits/sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "Parity";
            param.CellValue = "Even";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Odd"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Even"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Hardware"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Writes the XML value and its display form onto the edited parameter and returns true.
        /// Nothing else is enabled or disabled, so changedParamList is always empty, even when
        /// CHTYPE changes.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }
    }
}
