/*
 * Builds a Modbus RTU slave RChannel node and gives it a fixed set of serial-line settings. The
 * constructor sets the protocol, derives its key from the parent's device id, attaches itself
 * under the parent, builds the grid-position table and then creates the parameters. Each parameter
 * holds two forms of its value: the text shown in a grid cell and the XML inner text written under
 * nodes P1 to P10. ModifyParameter later keeps those two forms in step when a value is edited. The
 * table must be built before the parameters, because every parameter reads its grid position from
 * it.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Xml.Serialization;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// An RChannel variant whose only behaviour beyond the base class is its parameter set and a
    /// plain value update with no dependent parameters.
    /// </summary>
    class ModbusRTUSlaveRChannel : RChannel
    {
        #region constructor
        /// <summary>
        /// The order of steps matters. Parent must be set and the node added to parent.ChildList
        /// before InitializeParameters runs, because the PORT parameter walks up the Parent chain
        /// to find the Converter.
        /// </summary>
        public ModbusRTUSlaveRChannel(GenericObject parent, int rChannelNo)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_RTU_Slave");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_RTU_Slave");

            // The new key reuses the device id taken from the parent's key, so this channel's key
            // is tied to the device it belongs to.
            string InstInc = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);

            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, InstInc);

            this.RChannelNo = rChannelNo;
            Name = "RChannel";
            displayName = Name;
           
            this.Parent = parent;
            parent.ChildList.Add(this);

            // Label combining the parent's display name with "RChannel", for example "Device1
            // RChannel" when the parent is shown as "Device1".
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;
            
            // Must run first. Every parameter indexes rowColIndexTable by its Key, and a key
            // missing from the table would throw KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        
        private void InitRowColIndexTable()
        {

            // Maps each parameter key to its grid position. The eight serial settings get 0 to 7
            // in the order listed. IPADD and PORT_NO get -1 instead of a position.
            rowColIndexTable = new Dictionary<string, int>();
            int commonCounter = 0;
           
            rowColIndexTable["CHTYPE"] = commonCounter++;
            rowColIndexTable["BAUD"] = commonCounter++;
            rowColIndexTable["DB"] = commonCounter++;
            rowColIndexTable["SB"] = commonCounter++;
            rowColIndexTable["Parity"] = commonCounter++;
            rowColIndexTable["PORT"] = commonCounter++;
            rowColIndexTable["FC"] = commonCounter++;
            rowColIndexTable["Retries"] = commonCounter++;
           
            rowColIndexTable["IPADD"] = -1;
            rowColIndexTable["PORT_NO"] = -1;
        }



        /// <summary>
        /// Creates ten parameters in a fixed order. Grid order and XML order differ: Retries sits
        /// at grid position 7 but has XmlIndex 9 and node "P10", because IPADD and PORT_NO take XML
        /// slots 7 and 8 without a grid position.
        /// </summary>
        public override void InitializeParameters()
        {
           
            Parameter param ;

            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS232"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            // Looks up the grid position from the table. For "CHTYPE" it reads 0.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("600", "600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1200", "1200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2400", "2400"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4800", "4800"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("9600", "9600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("19200", "19200"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("7"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            // XML text is copied from the default cell value, so both start as "8".
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Parity";
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT";
            // The default COM port comes from the nearest Converter ancestor. The cast assumes
            // GetParent returns a Converter.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Combo entries are added only when the great-grandparent is a Converter. Otherwise
            // the port list stays empty while the cell still holds the default.
            if (Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (var item in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new GlobalData.ComboBoxRange(item.Key, item.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the fixed literals used for the other parameters, the XML form here is
            // derived from the chosen port's display value through GetXmlValue.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Software"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Hardware"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IPADD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            this.Parameters.Add(param.Key, param);

            // Like IPADD, this is disabled and blank in the grid but writes "0" under node P9.
            param = new Parameter();
            param.Key = "PORT_NO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Retries";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Offers the whole numbers 1 to 10 inclusive, with 3 as the default.
            for (int i = 1; i <= 10; i++)
            {
                param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries Before Switch Over";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            this.Parameters.Add(param.Key, param);
        }


        #endregion

        #region EventHandlers
        /// <summary>
        /// Converts the incoming XML value to its display form with GetDisplayValue, then stores
        /// both forms on the parameter. Editing one setting never changes another, so
        /// changedParamList is always returned empty. The mode argument is not read, and the method
        /// always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
          
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }
        #endregion
    }
}
