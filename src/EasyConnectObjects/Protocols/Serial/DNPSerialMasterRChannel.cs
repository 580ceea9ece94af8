/*
 * Builds the settings model for a DNP serial master RChannel: the constructor links the object to
 * its parent, fills a row index table and then creates one Parameter per serial setting, each with
 * a grid control, a choice list, a default and an XML node. InitRowColIndexTable must run before
 * InitializeParameters, because every parameter looks up its grid row in that table by key.
 * ModifyParameter then updates a single parameter from a new XML value and reports no other
 * parameters as changed.
 */
#region Includes

using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;
using FlexFieldControlLib;

#endregion


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Channel settings live in the inherited Parameters collection, keyed by strings such as
    /// "BAUD", which InitRowColIndexTable and InitializeParameters must both spell the same way.
    /// </summary>
    class DNPSerialMasterRChannel : RChannel
    {
        public DNPSerialMasterRChannel(GenericObject parent, int rChannelNo)
        {
            // Protocol type and name come from the same "DNP_Serial_Master" entry, and the type is
            // then part of the element key built below.
            ProtocolType = ProtocolList.getProtocol("DNP_Serial_Master");
            ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Master");
            // The key is built from the parent's device id, so the channel key follows the device
            // it belongs to.
            string parentid = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentid);
            RChannelNo = rChannelNo;
            Name = "RChannel";
            displayName = Name;
            Parent = parent;
            // Each construction appends this object to the parent's ChildList, so building a
            // second channel for the same parent adds a second child.
            parent.ChildList.Add(this);
            // For example, a parent whose displayName is "Device1" gives "Device1 RChannel".
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;

            // The table must exist first, because InitializeParameters reads
            // rowColIndexTable[param.Key] for every parameter and would fail on a missing key.
            InitRowColIndexTable();
            InitializeParameters();
            
        }

        void InitRowColIndexTable()
        {
            // Visible rows are numbered in the order they are added here: CHTYPE 0, BAUD 1, DB 2,
            // SB 3, Parity 4, PORT 5, FC 6, Retries 7.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;

            rowColIndexTable.Add("CHTYPE", i++);
            rowColIndexTable.Add("BAUD", i++);
            rowColIndexTable.Add("DB", i++);
            rowColIndexTable.Add("SB", i++);
            rowColIndexTable.Add("Parity", i++);
            rowColIndexTable.Add("PORT", i++);
            rowColIndexTable.Add("FC", i++);
            rowColIndexTable.Add("Retries", i++);

            //Following parameters are filled outside editor
            rowColIndexTable.Add("IPADD", -1);
            // IPADD and PORT_NO both map to -1, so -1 is not a unique row and only marks these two
            // keys as having no editor row.
            rowColIndexTable.Add("PORT_NO", -1);
        }

        /// <summary>
        /// XmlIndex runs 0 to 9 and XmlNodeName runs P1 to P10 in creation order, which differs
        /// from the grid order: Retries is grid row 7 but XML index 9, after IPADD and PORT_NO.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            // CellValue is what the grid shows and XmlInnerText is what is written to XML; for
            // most parameters here the two defaults are set to the same text.
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();

            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;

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
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "7";

            param.DisplayControl = GridViewControlType.COMBOBOX;

            param.DisplayList.Add(new ComboBoxRange("7"));
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "7";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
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
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT";
            // The default port is taken from the Converter ancestor, so this cast needs GetParent
            // to return a Converter object; a null result would throw on the method call.
            param.CellValue = ((EasyConnect.EasyConnectObjects.Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the great-grandparent is a Converter;
            // otherwise PORT keeps its default value but has an empty choice list.
            if (Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                // Each key/value pair from the converter type's list becomes one combo box entry.
                var displayedList = GenericFunctions.GetComPortDisplayList(((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType);

                foreach (KeyValuePair<string, string> kvp in displayedList)
                {
                    param.DisplayList.Add(new ComboBoxRange(kvp.Key, kvp.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other parameters, the XML value is derived from the display value instead
            // of being written out, so it follows whatever default port the converter returned.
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

            param = new Parameter();
            param.Key = "PORT_NO";
            // PORT_NO works the same way as IPADD: an empty disabled cell, with "0" as its XML
            // value.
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

            // This loop offers the values 1 through 10 as choices; the default of 3 falls inside
            // this range.
            for (int i = 1; i <= 10; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
           
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries Before Switch Over";
            // The XML value copies CellValue, so both start as "3".
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Always returns true and always hands back an empty changedParamList, so changing one
        /// setting never updates other parameters.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // The display value is derived from the incoming XML value through the parameter's own
            // mapping, and then the raw XML value is stored unchanged, so the grid text and the
            // XML text stay a matching pair.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            
            return true;
        }
    }
}
