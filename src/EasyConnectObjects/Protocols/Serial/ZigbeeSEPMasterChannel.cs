/*
 * Builds the configuration for one serial channel that runs the Zigbee SEP master protocol under a
 * parent object, and lets its values be changed later. The constructor sets the protocol identity,
 * derives the element key, links the channel into its parent, then fills the row/column table and
 * the parameter set in that order, because every parameter looks up its grid position in the table
 * by key. Each parameter holds a display value (CellValue) and the value written to XML
 * (XmlInnerText), and these can differ. ModifyParameter later takes a new XML value and derives
 * the display value from it.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class ZigbeeSEPMasterChannel : Channel
    {
        /// <summary>
        /// The parent must already have its own Parent, and a Converter must be reachable through
        /// GetParent, because building the PORT parameter in InitializeParameters reads both.
        /// </summary>
        public ZigbeeSEPMasterChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("Zigbee_SEP_Master");
            this.ProtocolName = ProtocolList.getProtocolName("Zigbee_SEP_Master");

            // The key is built from this channel's element type, its protocol type and the device
            // id taken from the parent's key. The channel number is not part of it.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(((GenericObject)this).ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;

            // With channelNo 2 the name is "Channel-2 " followed by the protocol name, and the
            // display name is set to the same text.
            this.Name = "Channel-" + ChannelNo + " " + this.ProtocolName;
            this.displayName = this.Name;
            // Parent must be set before InitializeParameters runs, since the PORT parameter reads
            // this.Parent.Parent and walks up to the converter.
            this.Parent = parent;
            this.Parent.ChildList.Add((GenericObject)this);

            // The table has to exist before the parameters are built: each parameter reads
            // RowColIndexTable[key], and a missing key would throw KeyNotFoundException.
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid row. Visible rows are numbered 0 to 10 in the order
        /// they are added, and -1 marks parameters that get no row. Dictionary.Add throws on a
        /// duplicate key, so this runs once per instance.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int rowColIndex = 0;
            // The post-increment gives TYPE row 0, PORT row 1, and so on up to ZIGSTORE at row 10.
            RowColIndexTable.Add("TYPE", rowColIndex++);
            RowColIndexTable.Add("PORT", rowColIndex++);//Row 01
            RowColIndexTable.Add("CHTYPE", rowColIndex++);//Row 02
            RowColIndexTable.Add("BAUD", rowColIndex++);//Row 03
            RowColIndexTable.Add("DB", rowColIndex++);
            RowColIndexTable.Add("SB", rowColIndex++);
            RowColIndexTable.Add("Parity", rowColIndex++);
            RowColIndexTable.Add("FC", rowColIndex++);
            RowColIndexTable.Add("RETRIES", rowColIndex++);
            RowColIndexTable.Add("FTOUT", rowColIndex++);
            RowColIndexTable.Add("ZIGSTORE", rowColIndex++);
            // These four keys get -1, so they are built and written to XML but have no row in the
            // grid.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("CTS", -1);
        }

        /// <summary>
        /// Builds the 15 parameters. Creation order, not grid row, sets each XmlIndex and XML node
        /// name. Parameters.Add throws on a repeated key, so this must run only once per instance.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0;

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The channel number goes only to XML. The display cell stays empty.
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            // The post-increment makes XmlIndex 0-based and the node name 1-based. CHNO gets
            // XmlIndex 0 and node "P1", and ZIGSTORE, the fifteenth, gets XmlIndex 14 and "P15".
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "CHNO";
            this.Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.CellValue = "Serial";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Configuration Type";
            // The grid shows "Serial" while the XML carries "2", so display and XML values are set
            // separately here.
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "TYPE");
            param.RowColIndex = RowColIndexTable["TYPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "TYPE";
            this.Parameters.Add("TYPE", param);

            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

            param = new Parameter();
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in Bits per Second)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "BAUD";
            this.Parameters.Add("BAUD", param);

            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "DB";
            this.Parameters.Add("DB", param);

            // DisplayControl is not assigned for stop bits, so whatever default Parameter has
            // applies.
            param = new Parameter();
            param.CellValue = "1";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "SB";
            this.Parameters.Add("SB", param);


            // Parity is a combo box with three choices, defaults to "None" and is disabled. For
            // these items the XML text is the same as the display text.
            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = RowColIndexTable["Parity"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "Parity";
            this.Parameters.Add("Parity", param);


            param = new Parameter();
            // The default port comes from the nearest Converter ancestor, which is given this
            // channel so it can choose a port for it.
            param.CellValue = ((Converters.Converter)(this.GetParent(ElementType.Converter))).GetDefaultComPort(this);
            param.IsHeading = false;
            param.HeaderText = "Port";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            /*** For all available com ports in system  **/
            if (this.Parent.Parent.ElementType == ElementType.Converter)
            {
                // The port list is filled only when the grandparent itself is a Converter.
                // Otherwise the combo box keeps an empty list.
                foreach (KeyValuePair<string, string> s in GenericFunctions.GetComPortDisplayList(((Converters.Converter)this.Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(s.Key, s.Value));
                }
            }
            /*** Port selection is editable only for SYNC1711 **/
            if (((Converters.Converter)this.GetParent(ElementType.Converter)).converterType == ConverterList.SYNC1711)
            {
                param.IsCellEnabled = true;
            }
            else
            {
                param.IsCellEnabled = false;
            }

            param.XmlAttributes.Add("Type", "PORT");
            // Unlike most parameters, the XML value is not copied from the cell. It is converted
            // from the default cell value through GetXmlValue, after the display list has been
            // filled.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable["PORT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "PORT";
            this.Parameters.Add("PORT", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = RowColIndexTable["FC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "FC";
            this.Parameters.Add("FC", param);

            param = new Parameter();
            // The CTS delay defaults to 15000 ms. It is disabled and has no grid row (-1), so it
            // is written only to XML with this default.
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false; //To enable of disable the control
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "CTS";
            this.Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;

            // TextBoxRange bounds the editable frame timeout to 0–65535, matching the header text.
            // The default is 60 ms.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true; //To enable of disable the control
            param.IsHeading = false;
            param.HeaderText = "Frame timeout (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "FTOUT");
            param.RowColIndex = RowColIndexTable["FTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "FTOUT";
            this.Parameters.Add("FTOUT", param);


            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are editable within 0–10 and default to 1.
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = true; //To enable of disable the control
            param.IsHeading = false;
            param.HeaderText = "Retries (0 - 10)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "RETRIES";
            this.Parameters.Add("RETRIES", param);

            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false; //To enable of disable the control
            param.IsHeading = false;
            param.HeaderText = "PID";
            // PID shows an empty cell but writes "40" to XML. It is hidden (row -1) and disabled.
            param.XmlInnerText = "40";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "PID";
            this.Parameters.Add("PID", param);

            /* Dropdown box for both Type1 and Type2 */
            param = new Parameter();
            param.CellValue = "Type1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each choice pairs a display text with an XML value: Type1 with "0" and Type2 with
            // "1". The XML text "0" below matches the default display value "Type1".
            param.DisplayList.Add(new ComboBoxRange("Type1", "0"));
            param.DisplayList.Add(new ComboBoxRange("Type2", "1"));
            param.IsCellEnabled = true; //To enable of disable the control
            param.IsHeading = false;
            param.HeaderText = "Zigbee Module Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ZIGSTORE");
            param.RowColIndex = RowColIndexTable["ZIGSTORE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            param.Key = "ZIGSTORE";
            this.Parameters.Add("ZIGSTORE", param);
        }


        /// <summary>
        /// Accepts any new XML value and always returns true. The mode argument is not used, and no
        /// other parameter changes as a result.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list stays empty, so callers that go through it to refresh dependent cells find
            // nothing to update.
            changedParamList = new List<Parameter>();
            // The display value is derived from the new XML value before the XML value itself is
            // stored as given. No range check from DisplayList is applied here.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
