/*
 * Builds the configuration node for one EXCOM master serial channel under a parent object and
 * fills in the parameters that a grid editor shows and that are written out as XML. The
 * constructor takes its key from the parent's device ID and registers itself in the parent's child
 * list. It then builds the row-index table before the parameters, because InitializeParameters
 * looks up every parameter's row in that table. Each parameter pairs a display cell with an XML
 * node P1 to P16 (XmlIndex 0 to 15) whose Type attribute equals its key. ModifyParameter stores an
 * edited value and reports dependent parameters; changing the channel type decides whether
 * communication mode is editable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using log4net;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Serial channel element for the EXCOM master protocol; its configuration lives in the
    /// inherited Parameters dictionary, keyed by the same strings used in RowColIndexTable.
    /// </summary>
    class EXCOMMasterChannel : Channel
    {
        /// <summary>
        /// Order matters here: ProtocolType must be set before the key is built, and Parent must be
        /// set before InitializeParameters, because the Port parameter reads Parent.Parent and the
        /// converter ancestor.
        /// </summary>
        public EXCOMMasterChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("EXCOM_Master");
            this.ProtocolName = ProtocolList.getProtocolName("EXCOM_Master");
            // The channel key is made from its element type, protocol type and the device ID taken
            // from the parent's key, so channels under the same device share that device ID.
            string did = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, did);

            this.ChannelNo = channelNo;                        
            // For channelNo 2 the name becomes "Channel-2 " followed by the protocol name, and the
            // display name starts out equal to it.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            // Must run before InitializeParameters; every parameter indexes RowColIndexTable by
            // key, and a key missing from the table would throw KeyNotFoundException there.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // A new table replaces any earlier one, so calling this twice does not hit
            // duplicate-key errors from Dictionary.Add.
            RowColIndexTable = new Dictionary<string, int>();
            int RowIndex = 0;
            //serial port
            //if this setting changes its important to change the row index here since we are using this for referencing in grid
            this.RowColIndexTable.Add("Port", RowIndex++);            
            this.RowColIndexTable.Add("CHTYPE", RowIndex++);
            this.RowColIndexTable.Add("CM", RowIndex++);
            this.RowColIndexTable.Add("BAUD", RowIndex++);
            this.RowColIndexTable.Add("DB", RowIndex++);
            this.RowColIndexTable.Add("SB", RowIndex++);
            this.RowColIndexTable.Add("Parity", RowIndex++);
            this.RowColIndexTable.Add("FC", RowIndex++);
            this.RowColIndexTable.Add("CTS", RowIndex++);
            this.RowColIndexTable.Add("PTD", RowIndex++);
            this.RowColIndexTable.Add("HTOUT", RowIndex++);
            this.RowColIndexTable.Add("RETRIES", RowIndex++);
            this.RowColIndexTable.Add("OPP", RowIndex++);
            // These three keys share -1 rather than taking a row number; they are the parameters
            // built with IsCellEnabled false (channel number, state and PID).
            this.RowColIndexTable.Add("CHNO", -1);
            this.RowColIndexTable.Add("CHSTATE", -1);
            this.RowColIndexTable.Add("PID", -1);

        }

        /// <summary>
        /// Initialize Parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // Channel number is carried only in the XML text, taken from ChannelNo; the cell value
            // is left empty and the cell cannot be edited.
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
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
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);

            // RS232 is the default channel type, and ModifyParameter uses this key to switch the
            // communication mode cell on or off.
            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);


            param = new Parameter();
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            // Starts disabled to match the RS232 default above; ModifyParameter enables it once
            // the channel type is changed to anything other than "RS232".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Communication Mode";
            param.XmlInnerText = "Full Duplex";
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable["CM"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "CM";
            this.Parameters.Add("CM", param);
            
            // The default 9600 is one of the nine listed rates (200 to 38400), and the cell value
            // and XML text use the same string.
            param = new Parameter();
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("200"));
            param.DisplayList.Add(new ComboBoxRange("300"));
            param.DisplayList.Add(new ComboBoxRange("600"));
            param.DisplayList.Add(new ComboBoxRange("1200"));
            param.DisplayList.Add(new ComboBoxRange("2400"));
            param.DisplayList.Add(new ComboBoxRange("4800"));
            param.DisplayList.Add(new ComboBoxRange("9600"));
            param.DisplayList.Add(new ComboBoxRange("19200"));
            param.DisplayList.Add(new ComboBoxRange("38400"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in bits per second)";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "BAUD";
            this.Parameters.Add("BAUD", param);

            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("7"));
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "DB";
            this.Parameters.Add("DB", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "SB";
            this.Parameters.Add("SB", param);

            param = new Parameter();
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = RowColIndexTable["Parity"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "Parity";
            this.Parameters.Add("Parity", param);

            param = new Parameter();
            // The default port comes from the converter found by GetParent, with this channel
            // passed in; the result is cast to Converter.
            param.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The choice list is filled only when the grandparent is a converter; otherwise the
            // combo box has no entries although a default port value was still set.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (var kvp in GenericFunctions.GetComPortDisplayList(((Converters.Converter)Parent.Parent).converterType))
                {
                    // Port entries are built from key/value pairs, unlike the single-string
                    // entries of the other combo boxes.
                    param.DisplayList.Add(new ComboBoxRange(kvp.Key, kvp.Value));
                }
            }    
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // For the other parameters the cell value and XML text are the same literal, but here
            // the XML text is obtained from the cell value through GetXmlValue.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "Port");
            param.RowColIndex = RowColIndexTable["Port"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "Port";
            this.Parameters.Add("Port", param);

            param = new Parameter();
            param.CellValue = "Software";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "Software";
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = RowColIndexTable["FC"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "FC";
            this.Parameters.Add("FC", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // TextBoxRange holds the allowed numeric bounds, here 0 to 1000, matching the
            // millisecond range in the header text.
            param.DisplayList.Add(new TextBoxRange(0D, 1000D));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 1000 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "CTS";
            this.Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0D, 1000D));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Poll Transmission Delay (0 – 1000 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTD");
            param.RowColIndex = RowColIndexTable["PTD"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "PTD";
            this.Parameters.Add("PTD", param);

            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Header timeout allows up to 10000, ten times the range of the two delay fields, with
            // a default of 1000.
            param.DisplayList.Add(new TextBoxRange(0D, 10000D));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Header time out(0 - 10000 msec)";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "HTOUT");
            param.RowColIndex = RowColIndexTable["HTOUT"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "HTOUT";
            this.Parameters.Add("HTOUT", param);

            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are limited to 0 to 5 with a default of 2.
            param.DisplayList.Add(new TextBoxRange(0D, 5D));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries (0 - 5)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "RETRIES";
            this.Parameters.Add("RETRIES", param);

            param = new Parameter();
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Unlike the delay and timeout fields above, this range is in seconds according to its
            // header, 0 to 10000, with a default of 60.
            param.DisplayList.Add(new TextBoxRange(0D, 10000D));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period Timeout (0 – 10000 sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = RowColIndexTable["OPP"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "OPP";
            this.Parameters.Add("OPP", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;            
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // PID has an empty cell but a fixed XML text of "18", and the cell is not editable.
            param.XmlInnerText = "18";            
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            param.Key = "PID";
            this.Parameters.Add("PID", param);
        }



        /// <summary>
        /// Modify the Child from Child's datagridview codelines
        /// </summary>
        /// <param name="param">Parameter that needs to updated</param>
        /// <param name="newXmlValue">New Parameter Value</param>
        /// <param name="changedParamList">Dependent/ Changed Parameter List of Child</param>
        /// <param name="mode">update mode. If true update only grid codeline displayed actual value</param>
        /// <returns>True, if Successful 
        /// False, on error</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // A fresh list is created on every call, so callers get an empty list for any key
            // other than CHTYPE.
            changedParamList = new List<Parameter>();
            // The display value is derived from the new XML value before the XML text is
            // overwritten, keeping both sides of the parameter in step.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Example: setting CHTYPE to "RS485" enables the CM cell and returns a list holding
            // the CM parameter; setting it back to "RS232" disables CM again.
            if (param.Key == "CHTYPE")
            {
                Parameter paramDependent = (Parameter)this.Parameters["CM"];
                // An exact, case-sensitive string comparison; any value other than "RS232" makes
                // communication mode editable.
                if (newXmlValue == "RS232")
                {
                    paramDependent.IsCellEnabled = false;
                }
                else
                    paramDependent.IsCellEnabled = true;
                // CM is reported whenever the channel type changes, even if its enabled state ends
                // up the same, so the caller can refresh that row.
                changedParamList.Add(paramDependent);
            }
            // Every path returns true; the new value is stored without range or list checks here.
            return true;
        }
    }
}
