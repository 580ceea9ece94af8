/*
 * Builds the serial-port settings of an IEC_101_Master RChannel element and attaches it to its
 * parent. The constructor sets the protocol identity, derives the element key from the parent's
 * device ID, links the object into the parent's child list and then fills eight parameters in a
 * fixed order. Each parameter gets a default value, combo-box choices, a grid row and an XML node.
 * ModifyParameter later writes one edited XML value back into one parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

using log4net;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class IEC101MasterRChannel : RChannel
    {
        public IEC101MasterRChannel(GenericObject parent, int rChannelNo)
        {                
            // ProtocolType has to be set before the key is created, because CreateKey takes it as
            // an input.
            ProtocolType = ProtocolList.getProtocol("IEC_101_Master");

            ProtocolName = ProtocolList.getProtocolName("IEC_101_Master");

            // Only the device ID part of the parent's key is used, so this element's key is placed
            // under the owning device rather than under the parent itself.
            var parentDeviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);

            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentDeviceKey);

            RChannelNo = rChannelNo;

            Name = "RChannel";

            displayName = Name;

            Parent = parent;

            // Because the constructor adds the object to the parent's ChildList, creating the
            // object is enough to attach it. Constructing a second channel for the same parent
            // adds a second child.
            parent.ChildList.Add(this);

            // For a parent whose displayName is "Dev1", this gives "Dev1 RChannel".
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;

            // The order of these two calls matters. Every parameter in InitializeParameters looks
            // up its row in rowColIndexTable, so building the parameters first would fail.
            // InitializeParameters also reads Parent, which is assigned above.
            InitRowColIndexTable();
            InitializeParameters();            
        }

        private void InitRowColIndexTable()
        {
            // The keys must match each Parameter.Key exactly, including case ("Parity",
            // "Retries"). A missing key makes the later lookup throw KeyNotFoundException, and
            // adding a duplicate key here throws ArgumentException.
            rowColIndexTable = new Dictionary<string, int>();
            int startIndex = 0;

            // The post-increment numbers the rows 0 to 7 in insertion order, so CHTYPE is row 0
            // and Retries is row 7. Inserting a key shifts the rows of every key after it.
            rowColIndexTable.Add("CHTYPE", startIndex++);
            rowColIndexTable.Add("BAUD", startIndex++);
            rowColIndexTable.Add("DB", startIndex++);
            rowColIndexTable.Add("SB", startIndex++);
            rowColIndexTable.Add("Parity", startIndex++);
            rowColIndexTable.Add("PORT", startIndex++);
            rowColIndexTable.Add("FC", startIndex++);            
            rowColIndexTable.Add("Retries", startIndex++);
        }

        public override void InitializeParameters()
        {
            // Each block below follows the same pattern. XmlIndex equals the row index and
            // XmlNodeName is "P" plus XmlIndex+1, so Parity is row 4, XmlIndex 4, node "P5". A new
            // parameter needs all three kept in step.
            Parameter param = new Parameter();

            //Channel Type Parameter
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // This combo entry and the ones like it pass only one text, while the BAUD and Parity
            // entries pass two.
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);
            
            //Baud Rate
            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("200", "200"));
            param.DisplayList.Add(new ComboBoxRange("300", "300"));
            param.DisplayList.Add(new ComboBoxRange("600", "600"));
            param.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            param.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            param.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            param.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            param.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);
            
            //DataBit
            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // This is the only choice offered, so in the grid the data bits stay at 8. The stop
            // bits below work the same way with "1".
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);
            
            //StopBit
            param = new Parameter();
            param.Key = "SB";            
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;            
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            //Parity
            param = new Parameter();
            param.Key = "Parity";            
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            //PortName
            param = new Parameter();
            param.Key = "PORT";
            // The default port comes from the nearest Converter ancestor, which is given this
            // channel as an argument. This needs Parent to be set already.
            param.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // Get list of COM ports from parent converter object
            if (this.Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (var v in GenericFunctions.GetComPortDisplayList(((Converters.Converter)this.Parent.Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(v.Key, v.Value));
                }
            }

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other parameters, the XML text is derived from the default cell value
            // through GetXmlValue instead of being written as a literal. It runs after the display
            // list is filled.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);
            

            //Flow Control
            param = new Parameter();
            param.Key = "FC";            
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);

            //Retries
            param = new Parameter();
            param.Key = "Retries";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // This adds the ten choices "1" to "10" inclusive. The default "3" is one of them.
            for (int i = 1; i <= 10; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries Before Switch Over";
            // The XML text is copied from the cell value, so it starts as "3".
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Converts the incoming XML value to its display form through GetDisplayValue and stores
        /// both forms on the given parameter. No other parameter is touched, so changedParamList is
        /// always returned empty and the result is always true. The mode argument is not read.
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
