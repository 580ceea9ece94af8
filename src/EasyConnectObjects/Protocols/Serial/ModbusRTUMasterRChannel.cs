/*
 * Builds a serial read channel for a Modbus RTU master. The constructor fixes the protocol,
 * derives this channel's key from the parent's device ID and attaches itself under that parent. It
 * then fills a row/column index table and a keyed set of grid parameters, each holding a display
 * value, choices, and an XML node name and inner text. The table must exist before the parameters
 * are built, because every parameter looks up its RowColIndex there by key. ModifyParameter later
 * keeps a parameter's display and XML values in step when one is edited.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using EasyConnect.EasyConnectObjects.Converters;
    using EasyConnect.GlobalData;
    using System.Collections.Generic;

    /// <summary>
    /// This class is derived from RChannel.
    /// </summary>
    internal class ModbusRTUMasterRChannel : RChannel
    {
        /// <summary>
        /// Called when an object of the Modbus_RTU_Master_RChannel is created
        /// </summary>
        /// <param name="parent">parent RChannel</param>
        /// <param name="rChannelNo">RChannel Number</param>
        public ModbusRTUMasterRChannel(GenericObject parent, int rChannelNo)
        {
            // ProtocolType has to be assigned here, before CreateKey below reads it to build the
            // element key.
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("Modbus_RTU_Master");

            // The parent must already carry its Elementkey, since the device ID is extracted from
            // it and combined with the element type and protocol type into this channel's key.
            string deviceKey = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
            RChannelNo = rChannelNo;
            Name = "RChannel";
            displayName = Name;
            Parent = parent;
            // Registering in the parent's ChildList and setting Parent happen before
            // InitializeParameters, which walks up through Parent.Parent.Parent and GetParent to
            // reach the converter.
            parent.ChildList.Add((GenericObject)this);
            // A parent shown as "Dev1" gives the label "Dev1 RChannel".
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;
            // InitRowColIndexTable must run first: InitializeParameters indexes rowColIndexTable
            // by each key, and a missing key throws KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Positions come from the post-increment counter in insertion order: CHTYPE 0, BAUD 1, DB
        /// 2, SB 3, Parity 4, Port 5, FC 6, Retries 7. IPADD and PORT_NO get -1 instead of a
        /// position; they are also the only two parameters created disabled.
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Dictionary.Add throws on a repeated key, so each key may appear only once here.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("CHTYPE", i++);
            rowColIndexTable.Add("BAUD", i++);
            rowColIndexTable.Add("DB", i++);
            rowColIndexTable.Add("SB", i++);
            rowColIndexTable.Add("Parity", i++);
            rowColIndexTable.Add("Port", i++);
            rowColIndexTable.Add("FC", i++);
            rowColIndexTable.Add("Retries", i++);
            rowColIndexTable.Add("IPADD", -1);
            rowColIndexTable.Add("PORT_NO", -1);
        }

        /// <summary>
        /// Initializes the parameters for the Modbus RTU mater RChannel
        /// </summary>
        public override void InitializeParameters()
		{
			// XmlIndex and node names run in a different order from RowColIndex: IPADD and PORT_NO
			// take XmlIndex 7 and 8 (P8, P9), while Retries is XmlIndex 9 (P10) but row 7.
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
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 0;
			parameter.XmlNodeName = "P1";
			Parameters.Add(parameter.Key, parameter);

			parameter = new Parameter();
			parameter.Key = "BAUD";
			parameter.CellValue = "9600";
			parameter.DisplayControl = GridViewControlType.COMBOBOX;
			// The default CellValue "9600" set above is one of the six rates listed here.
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
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 1;
			parameter.XmlNodeName = "P2";
			Parameters.Add(parameter.Key, parameter);

			parameter = new Parameter();
			parameter.Key = "DB";
			parameter.CellValue = "8";
			parameter.DisplayControl = GridViewControlType.COMBOBOX;
			parameter.DisplayList.Add(new ComboBoxRange("7"));
			parameter.DisplayList.Add(new ComboBoxRange("8"));
			parameter.IsCellEnabled = true;
			parameter.IsHeading = false;
			parameter.HeaderText = "Data Bits";
			parameter.XmlInnerText = "8";
			parameter.XmlAttributes.Add("Type", parameter.Key);
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 2;
			parameter.XmlNodeName = "P3";
			Parameters.Add(parameter.Key, parameter);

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
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 3;
			parameter.XmlNodeName = "P4";
			Parameters.Add(parameter.Key, parameter);

			parameter = new Parameter();
			parameter.Key = "Parity";
			parameter.CellValue = "Even";
			parameter.DisplayControl = GridViewControlType.COMBOBOX;
			parameter.DisplayList.Add(new ComboBoxRange("Even","Even"));
			parameter.DisplayList.Add(new ComboBoxRange("Odd","Odd"));
			parameter.DisplayList.Add(new ComboBoxRange("None","None"));

			parameter.IsCellEnabled = true;
			parameter.IsHeading = false;
			parameter.HeaderText = "Parity";
			parameter.XmlInnerText = "Even";
			parameter.XmlAttributes.Add("Type", parameter.Key);
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 4;
			parameter.XmlNodeName = "P5";
			Parameters.Add(parameter.Key, parameter);

			parameter = new Parameter();
			parameter.Key = "Port";
			// The default COM port is requested from the nearest Converter ancestor; the cast
			// assumes GetParent finds one.
			parameter.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
			parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the great-grandparent is a Converter;
            // otherwise the list stays empty while the default value from GetDefaultComPort is
            // still kept.
            if (Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> pair in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent.Parent).converterType))
                {
                    parameter.DisplayList.Add(new ComboBoxRange(pair.Key, pair.Value));
                }  
            }
			parameter.IsCellEnabled = true;
			parameter.IsHeading = false;
			parameter.HeaderText = "Port";
			// Unlike the other parameters, the XML text is derived from the display value through
			// GetXmlValue, because the default port depends on the converter rather than a fixed
			// literal.
			parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
			parameter.XmlAttributes.Add("Type", parameter.Key);
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 5;
			parameter.XmlNodeName = "P6";
			Parameters.Add(parameter.Key, parameter);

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
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 6;
			parameter.XmlNodeName = "P7";
			Parameters.Add(parameter.Key, parameter);

			parameter = new Parameter();
			parameter.Key = "IPADD";
			parameter.CellValue = string.Empty;
			parameter.DisplayControl = GridViewControlType.TEXTBOX;
			parameter.IsCellEnabled = false;
			parameter.IsHeading = false;
			parameter.HeaderText = string.Empty;
            parameter.XmlInnerText = "0.0.0.0";
			parameter.XmlAttributes.Add("Type", parameter.Key);
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 7;
			parameter.XmlNodeName = "P8";
			Parameters.Add(parameter.Key, parameter);

			parameter = new Parameter();
			parameter.Key = "PORT_NO";
			parameter.CellValue = string.Empty;
			parameter.DisplayControl = GridViewControlType.TEXTBOX;
			parameter.IsCellEnabled = false;
			parameter.IsHeading = false;
			parameter.HeaderText = string.Empty;
			parameter.XmlInnerText = "0";
			parameter.XmlAttributes.Add("Type", parameter.Key);
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 8;
			parameter.XmlNodeName = "P9";
			Parameters.Add(parameter.Key, parameter);

			parameter = new Parameter();
			parameter.Key = "Retries";
			parameter.CellValue = "3";
			parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // The loop yields the choices "1" to "10"; the default "3" lies within that range.
            for (int i = 1; i <= 10; i++)
            {
                parameter.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
			
			parameter.IsCellEnabled = true;
			parameter.IsHeading = false;
			parameter.HeaderText = "Retries Before Switch Over";
			// Copying CellValue keeps the XML text equal to the default, here "3".
			parameter.XmlInnerText = parameter.CellValue;
			parameter.XmlAttributes.Add("Type", parameter.Key);
			parameter.RowColIndex = rowColIndexTable[parameter.Key];
			parameter.XmlIndex = 9;
			parameter.XmlNodeName = "P10";
			Parameters.Add(parameter.Key, parameter);
		}

		/// <summary>
		/// modifies the parameter of the Modbus RTU Master channel 
		/// </summary>
		/// <param name="param">the required parameter</param>
		/// <param name="newXmlValue">modified value of the parameter</param>
		/// <param name="changedParamList">list of changed parameters</param>
		/// <param name="mode">type of update</param>
		/// <returns>returns whether the modification was done</returns>
		public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
		{
			// No other parameter is affected by an edit on this channel, so the out list is always
			// returned empty; the mode argument is not consulted and the method always reports
			// true.
			changedParamList = new List<Parameter>();
			// Both values are written from the incoming XML value, with the grid text derived
			// through GetDisplayValue, so the display and XML sides of the parameter stay
			// consistent.
			param.CellValue = param.GetDisplayValue(newXmlValue);
			param.XmlInnerText = newXmlValue;
			return true;
		}
	}
}
