/*
 * Builds a serial channel object for a DNP serial slave device, links it under a parent object and
 * gives it a key that reuses the parent's device ID. It then fills its parameter set with default
 * settings. Each parameter holds a grid cell value, a display control with its choices, a grid
 * position looked up in a key-to-index table, and an XML node name and index. The constructor
 * builds that table before it creates the parameters, because every parameter reads its grid
 * position from it. ModifyParameter later writes an XML value and its display form into a single
 * parameter.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class DNPSerialSlaveRChannel : RChannel
    {
        public DNPSerialSlaveRChannel(GenericObject parent, int rChannelNo)
        {            
            // Protocol type and protocol name are both looked up with the same protocol key, so
            // the two always describe the same protocol.
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_Serial_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_Serial_Slave");

            // The device ID is taken from the parent's key and passed into CreateKey, which ties
            // this channel's key to the parent's device.
            String deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);

            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);

            this.RChannelNo = rChannelNo;

            this.Name = "RChannel";
            this.displayName = this.Name;

            this.Parent = parent;
            // The channel adds itself to the parent's child list here, so constructing it is
            // enough to attach it to the tree.
            parent.ChildList.Add(this);

            // The parent's display name and the channel name are joined with a space; a parent
            // shown as "Device1" gives "Device1 RChannel".
            this.DisplayNameInSerialPortSettings = Parent.displayName + " " + this.Name;

            // This must run before InitializeParameters, because each parameter reads its
            // RowColIndex from the table.
            InitRowColIndexTable();

            this.InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to a grid row or column position; an indexer lookup of a key not
        /// added here would throw KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable()
        {

            this.rowColIndexTable = new Dictionary<string, int>();

            int i = 0;

            // The post-increment numbers the entries in the order they are added: CHTYPE gets 0,
            // BAUD 1, and so on up to Retries at 7.
            rowColIndexTable.Add("CHTYPE", i++);
            rowColIndexTable.Add("BAUD", i++);
            rowColIndexTable.Add("DB", i++);
            rowColIndexTable.Add("SB", i++);
            rowColIndexTable.Add("Parity", i++);
            rowColIndexTable.Add("PORT", i++);
            rowColIndexTable.Add("FC", i++);
            rowColIndexTable.Add("Retries", i++);
            // IPADD and PORT_NO both get -1 instead of a grid position; they are the two
            // parameters created with disabled text boxes.
            rowColIndexTable.Add("IPADD", -1);
            rowColIndexTable.Add("PORT_NO", -1);

        }

        /// <summary>
        /// This function initializes all the parameters of the serial channel with the default values.
        /// </summary>
        public override void InitializeParameters()
        {
            // Each block below creates a new Parameter before filling it, because the previous
            // object is already stored in Parameters; the XmlIndex values run from 0 to 9 and
            // match node names P1 to P10.
            Parameter parameter = new Parameter();

            parameter.Key = "CHTYPE";
            parameter.CellValue = "RS232";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("RS232"));
            parameter.DisplayList.Add(new ComboBoxRange("RS485"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Type";
            parameter.XmlInnerText = "RS232";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 0;
            parameter.XmlNodeName = "P1";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "BAUD";
            parameter.CellValue = "9600";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("600", "600"));
            parameter.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            parameter.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            parameter.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            parameter.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            parameter.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Baud Rate";
            parameter.XmlInnerText = "9600";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "DB";
            parameter.CellValue = "7";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("7"));
            parameter.DisplayList.Add(new ComboBoxRange("8"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Data Bits";
            parameter.XmlInnerText = "7";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 2;
            parameter.XmlNodeName = "P3";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "SB";
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("1"));
            parameter.DisplayList.Add(new ComboBoxRange("2"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Stop Bits";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 3;
            parameter.XmlNodeName = "P4";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Parity";
            parameter.CellValue = "Even";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            parameter.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            parameter.DisplayList.Add(new ComboBoxRange("None", "None"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Parity";
            parameter.XmlInnerText = "Even";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 4;
            parameter.XmlNodeName = "P5";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "PORT";
            // The default port comes from the Converter ancestor, and the cast requires GetParent
            // to return a Converter.
            parameter.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            parameter.DisplayControl = GridViewControlType.COMBOBOX;

            // Port choices are listed only when the grandparent is itself a Converter; otherwise
            // the combo box has no choices, although the default cell value is still set above.
            if (this.Parent.Parent.ElementType == ElementType.Converter)
            {
                Converter converter = (Converter)this.Parent.Parent;

                // The available COM ports depend on the converter's type, and each dictionary
                // entry becomes one choice built from its key and value.
                Dictionary<string, string> comPortList = GenericFunctions.GetComPortDisplayList(converter.converterType);

                foreach (KeyValuePair<string, string> comPort in comPortList)
                {
                    parameter.DisplayList.Add(new ComboBoxRange(comPort.Key, comPort.Value));
                }
            }

            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Port";
            // The XML text is derived from the default cell value through the display list filled
            // just above, rather than written as a literal like the other parameters, because the
            // default port depends on the converter.
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 5;
            parameter.XmlNodeName = "P6";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "FC";
            parameter.CellValue = "None";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Software"));
            parameter.DisplayList.Add(new ComboBoxRange("Hardware"));
            parameter.DisplayList.Add(new ComboBoxRange("None"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Flow Control";
            parameter.XmlInnerText = "None";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 6;
            parameter.XmlNodeName = "P7";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "IPADD";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            parameter.XmlInnerText = "0.0.0.0";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 7;
            parameter.XmlNodeName = "P8";
            this.Parameters.Add(parameter.Key, parameter);

            // The port number entry follows the same pattern: it is disabled, shows an empty cell
            // and writes "0" into node P9.
            parameter = new Parameter();
            parameter.Key = "PORT_NO";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 8;
            parameter.XmlNodeName = "P9";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Retries";
            parameter.CellValue = "3";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // The loop bounds are inclusive, giving ten choices, "1" through "10"; the default "3"
            // is one of them.
            for (int i = 1; i <= 10; i++)
            {
                parameter.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Retries Before Switch Over";
            // The XML text is copied from the cell value, so both start as "3".
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            // Retries is last in XML order (index 9, node P10) but sits at grid position 7, so
            // grid order and XML order differ for this key.
            parameter.XmlIndex = 9;
            parameter.XmlNodeName = "P10";
            this.Parameters.Add(parameter.Key, parameter);
        }

        /// <summary>
        /// Implemented based on GenericObject
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList"></param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // A new, empty list is always returned, so callers are never told that other
            // parameters changed along with this one.
            changedParamList = new List<Parameter>();

            // The cell shows the display form of the incoming XML value, while the raw value is
            // kept as the XML text, so the two stay in step for parameters whose display text
            // differs from their XML text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // The method returns true on every path; the value is not checked against the
            // parameter's display list.
            return true;
        }
    }
}
