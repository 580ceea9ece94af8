/*
 * Defines the serial IEC 101 master channel object. Constructing one registers it under its
 * parent, gives it a key and a name, and fills its Parameters dictionary with 28 entries, each
 * holding a display value, an XML value, a grid row index and an XML node position.
 * InitRowColIndexTable must run before InitializeParameters, because every parameter looks up its
 * row there. Later edits go through ModifyParameter, which stores the new value and adjusts
 * dependent channel cells (the RS 485/422 mode cell and the Link Address Size choices).
 * ModifyInterDependentParameters then pushes Link Address Size and Link Mode changes down to the
 * LA parameter of master station children, and both methods report what they touched through out
 * lists.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using GlobalData;

    /// <summary>
    /// Parameters, RowColIndexTable, ChildList, Parent and the naming fields are not declared here,
    /// so they come from Channel or its bases; this class only fills them with IEC 101 master
    /// channel settings.
    /// </summary>
    internal class IEC101MasterChannel:Channel
    {
        /// <summary>
        /// The order of steps matters: Parent must be set before InitializeParameters, because the
        /// PORT default walks up to a Converter ancestor through GetParent and Parent.Parent. The
        /// row table must also exist first, or every RowColIndexTable lookup in
        /// InitializeParameters throws KeyNotFoundException.
        /// </summary>
        public IEC101MasterChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_101_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_101_Master");

            // The channel key is built from the parent's device ID, so channels created under the
            // same device share that part of their key and differ by element and protocol type.
            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name that
            // ProtocolList returns for IEC_101_Master, and displayName starts as the same text.
            this.Name = "Channel-" + channelNo.ToString() + " " + this.ProtocolName;
            this.displayName = this.Name;
            this.Parent = parent;
            // The channel is added to the parent's child list before its parameters are built, so
            // if InitializeParameters throws, the parent still holds a half-initialised channel.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            this.InitializeParameters();
        }
 
        /// <summary>
        /// Maps each parameter key to the grid row it occupies. The row order here is independent
        /// of XmlIndex: PORT is row 0 but XML position 9, and CHTYPE is row 1 but XML position 4.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // The index++ calls give the first 22 keys consecutive rows 0 through 21 in the order
            // they are added, so inserting a key shifts the row of every key after it.
            int index = 0;

            RowColIndexTable.Add("PORT", index++);
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("CM", index++);

            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("PARITY", index++);

            RowColIndexTable.Add("CHTMODE", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CTS", index++);
            RowColIndexTable.Add("PTD", index++);
            RowColIndexTable.Add("FT", index++);
            RowColIndexTable.Add("LCM", index++);
            RowColIndexTable.Add("CT", index++);
            RowColIndexTable.Add("RETRIES", index++);
            RowColIndexTable.Add("FCW", index++);
            RowColIndexTable.Add("OPP", index++);
            RowColIndexTable.Add("LAS", index++);
            RowColIndexTable.Add("SCA", index++);
            RowColIndexTable.Add("SCR", index++);
            RowColIndexTable.Add("TFP", index++);
            RowColIndexTable.Add("HSBSOC", index++);
            // The last six keys all get -1 instead of a row, yet they still have Parameters
            // entries and XML positions. Every key used in InitializeParameters must appear here,
            // and Dictionary.Add throws ArgumentException if a key is added twice.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("DIALEN", -1);
            RowColIndexTable.Add("DIALSTART", -1);
            RowColIndexTable.Add("DIALSTOP", -1);
        }
        /// <summary>
        /// Each block builds one Parameter and stores it under its key. CellValue is the text shown
        /// in the grid, XmlInnerText is the value written out, and XmlNodeName is always "P"
        /// followed by XmlIndex plus one (XmlIndex 0 gives P1, XmlIndex 27 gives P28). Because
        /// Parameters.Add rejects duplicate keys, calling this method twice on the same object
        /// throws.
        /// </summary>
        public override void InitializeParameters()
        {
              Parameter param = new Parameter();
              param.CellValue = String.Empty;
              param.DisplayControl = GridViewControlType.TEXTBOX;
              param.IsCellEnabled = false;
              param.IsHeading = false;
              param.HeaderText = "Channel Number";
              // The channel number goes only into the XML value; the read-only cell shows an empty
              // string.
              param.XmlInnerText =this.ChannelNo.ToString();
              param.XmlAttributes.Add("Type", "CHNO");
              param.RowColIndex = this.RowColIndexTable["CHNO"];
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
              param.RowColIndex = this.RowColIndexTable["CHSTATE"];
              param.XmlIndex = 1;
              param.XmlNodeName = "P2";
              param.Key = "CHSTATE";
              this.Parameters.Add("CHSTATE", param);



              // Unbalanced is the default Link Mode, which is why the LAS list below starts with
              // only "1" and "2"; ModifyParameter adds "0" when the mode becomes Balanced.
              param = new Parameter();
              param.CellValue = "Unbalanced";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Unbalanced", "Unbalanced"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Balanced", "Balanced")); 
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Link Mode ";
              param.XmlInnerText = "Unbalanced";
              param.XmlAttributes.Add("Type", "CHTMODE");
              param.RowColIndex = this.RowColIndexTable["CHTMODE"];
              param.XmlIndex = 2;
              param.XmlNodeName = "P3";
              param.Key = "CHTMODE";
              this.Parameters.Add("CHTMODE", param);


              param = new Parameter();
              param.CellValue = "0";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              // For text boxes, DisplayList holds a single TextBoxRange with the numeric bounds,
              // here 0 to 65535, rather than a list of choices.
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));  
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "First Char Wait (0 – 65535 msec)";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "FCW");
              param.RowColIndex = this.RowColIndexTable["FCW"];
              param.XmlIndex = 3;
              param.XmlNodeName = "P4";
              param.Key = "FCW";
              this.Parameters.Add("FCW", param);
 
              // RS232 is the default channel type, and that is why the RS 485/RS 422 mode cell
              // (CM) below starts disabled; ModifyParameter enables it when another type is
              // chosen.
              param = new Parameter();
              param.CellValue = "RS232";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("RS232"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("RS422")); 
              param.DisplayList.Add(new GlobalData.ComboBoxRange("RS485")); 
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Channel Type";
              param.XmlInnerText = "RS232";
              param.XmlAttributes.Add("Type", "CHTYPE");
              param.RowColIndex = this.RowColIndexTable["CHTYPE"];
              param.XmlIndex = 4;
              param.XmlNodeName = "P5";
              param.Key = "CHTYPE";
              this.Parameters.Add("CHTYPE", param);


              param = new Parameter();
              param.CellValue = "9600";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("200","200"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("300", "300"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("600", "600"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("1200", "1200"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("2400", "2400"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("4800", "4800"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("9600", "9600"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("19200", "19200"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("38400", "38400"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("57600", "57600"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("115200", "115200"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Baud Rate (in bits per second)";
              param.XmlInnerText = "9600";
              param.XmlAttributes.Add("Type", "BAUD");
              param.RowColIndex = this.RowColIndexTable["BAUD"];
              param.XmlIndex = 5;
              param.XmlNodeName = "P6";
              param.Key = "BAUD";
              this.Parameters.Add("BAUD", param);

              param = new Parameter();
              param.CellValue = "8";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              // Data Bits offers only 8 as a choice, and Stop Bits below offers only 1, so these
              // combo boxes cannot move off their defaults.
              param.DisplayList.Add(new GlobalData.ComboBoxRange("8", "8"));  
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Data Bits";
              param.XmlInnerText = "8";
              param.XmlAttributes.Add("Type", "DB");
              param.RowColIndex = this.RowColIndexTable["DB"];
              param.XmlIndex = 6;
              param.XmlNodeName = "P7";
              param.Key = "DB";
              this.Parameters.Add("DB", param);

              param = new Parameter();
              param.CellValue = "1";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("1", "1")); 
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Stop Bits";
              param.XmlInnerText = "1";
              param.XmlAttributes.Add("Type", "SB");
              param.RowColIndex = this.RowColIndexTable["SB"];
              param.XmlIndex = 7;
              param.XmlNodeName = "P8";
              param.Key = "SB";
              this.Parameters.Add("SB", param);

              param = new Parameter();
              param.CellValue = "Even";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Even", "Even"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Odd", "Odd")); 
              param.DisplayList.Add(new GlobalData.ComboBoxRange("None", "None"));  
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Parity";
              param.XmlInnerText = "Even";
              param.XmlAttributes.Add("Type", "PARITY");
              param.RowColIndex = this.RowColIndexTable["PARITY"];
              param.XmlIndex = 8;
              param.XmlNodeName = "P9";
              param.Key = "PARITY";
              this.Parameters.Add("PARITY", param);
   
              param = new Parameter();
              // The default port comes from the nearest Converter ancestor; the result of
              // GetParent is cast to Converter without a check.
              param.CellValue = ((Converters.Converter)GetParent(GlobalData.ElementType.Converter)).GetDefaultComPort(this);
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              // Port choices are filled only when the grandparent is a Converter; in that case the
              // list comes from the converter's type, with each entry's key used as the display
              // text and its value as the XML value.
              if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
              {
                  foreach (KeyValuePair<string, string>item in GlobalData.GenericFunctions.GetComPortDisplayList(((Converters.Converter)Parent.Parent).converterType))
                  {
                     param.DisplayList.Add(new GlobalData.ComboBoxRange(item.Key, item.Value));
                  }
              }
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Port";
              // XmlInnerText is derived from the default display value through the list just
              // filled, so this line must stay after the loop.
              param.XmlInnerText = param.GetXmlValue(param.CellValue);
              param.XmlAttributes.Add("Type", "PORT");
              param.RowColIndex = this.RowColIndexTable["PORT"];
              param.XmlIndex = 9;
              param.XmlNodeName = "P10";
              param.Key = "PORT";
              this.Parameters.Add("PORT", param);

              param = new Parameter();
              param.CellValue = "None";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Hardware", "Hardware"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Software", "Software"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("None", "None"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Flow Control";
              param.XmlInnerText = "None";
              param.XmlAttributes.Add("Type", "FC");
              param.RowColIndex = this.RowColIndexTable["FC"];
              param.XmlIndex = 10;
              param.XmlNodeName = "P11";
              param.Key = "FC";
              this.Parameters.Add("FC", param);

              param = new Parameter();
              param.CellValue = "15000";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "CTS Delay (0 – 65535 msec)";
              param.XmlInnerText = "15000";
              param.XmlAttributes.Add("Type", "CTS");
              param.RowColIndex = this.RowColIndexTable["CTS"];
              param.XmlIndex = 11;
              param.XmlNodeName = "P12";
              param.Key = "CTS";
              this.Parameters.Add("CTS", param);
 
              param = new Parameter();
              param.CellValue = "0";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Post Transmission Delay (0 – 65535 msec)";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "PTD");
              param.RowColIndex = this.RowColIndexTable["PTD"];
              param.XmlIndex = 12;
              param.XmlNodeName = "P13";
              param.Key = "PTD";
              this.Parameters.Add("PTD", param);

              param = new Parameter();
              param.CellValue = "60";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294966));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Offline Poll Period (0 – 4294966 sec)";
              param.XmlInnerText = "60";
              param.XmlAttributes.Add("Type", "OPP");
              param.RowColIndex = this.RowColIndexTable["OPP"];
              param.XmlIndex = 13;
              param.XmlNodeName = "P14";
              param.Key = "OPP";
              this.Parameters.Add("OPP", param);

              param = new Parameter();
              param.CellValue = "15000";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              // This bound is larger than int.MaxValue, so the literal is not an int, unlike the
              // bounds of the other ranges.
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Frame Timeout (0 – 4294967295 msec)";
              param.XmlInnerText = "15000";
              param.XmlAttributes.Add("Type", "FT");
              param.RowColIndex = this.RowColIndexTable["FT"];
              param.XmlIndex = 14;
              param.XmlNodeName = "P15";
              param.Key = "FT";
              this.Parameters.Add("FT", param);

              param = new Parameter();
              param.CellValue = "2000";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Link Confirm Timeout  (0 – 4294967295 msec)";
              param.XmlInnerText = "2000";
              param.XmlAttributes.Add("Type", "CT");
              param.RowColIndex = this.RowColIndexTable["CT"];
              param.XmlIndex = 15;
              param.XmlNodeName = "P16";
              param.Key = "CT";
              this.Parameters.Add("CT", param);
 
              param = new Parameter();
              param.CellValue = "3";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Link Layer Retries (0 – 255)";
              param.XmlInnerText = "3";
              param.XmlAttributes.Add("Type", "RETRIES");
              param.RowColIndex = this.RowColIndexTable["RETRIES"];
              param.XmlIndex = 16;
              param.XmlNodeName = "P17";
              param.Key = "RETRIES";
              this.Parameters.Add("RETRIES", param);

              param = new Parameter();
              param.CellValue = "Always";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Always","Always"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Never", "Never"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Link Confirm Mode";
              param.XmlInnerText = "Always";
              param.XmlAttributes.Add("Type", "LCM");
              param.RowColIndex = this.RowColIndexTable["LCM"];
              param.XmlIndex = 17;
              param.XmlNodeName = "P18";
              param.Key = "LCM";
              this.Parameters.Add("LCM", param);
 
              // Link Address Size starts with the choices 1 and 2 and the default 2.
              // ModifyInterDependentParameters uses this value to limit each master station's LA:
              // 0 allows only 0, 1 allows 0 to 255, and any other value allows 0 to 65535.
              param = new Parameter();
              param.CellValue = "2";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Link Address Size";
              param.XmlInnerText = "2";
              param.XmlAttributes.Add("Type", "LAS");
              param.RowColIndex = this.RowColIndexTable["LAS"];
              param.XmlIndex = 18;
              param.XmlNodeName = "P19";
              param.Key = "LAS";
              this.Parameters.Add("LAS", param);

              param = new Parameter();
              param.CellValue = "Disable";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              // Display and XML values differ here: the grid shows Disable or Enable, while the
              // XML holds "0" or "1", which is why XmlInnerText is "0" while CellValue is
              // "Disable".
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable","0"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Single Char Acknowledgement";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "SCA");
              param.RowColIndex = this.RowColIndexTable["SCA"];
              param.XmlIndex = 19;
              param.XmlNodeName = "P20";
              param.Key = "SCA";
              this.Parameters.Add("SCA", param);

              param = new Parameter();
              param.CellValue = "Disable";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable","0"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Single Char Response";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "SCR");
              param.RowColIndex = this.RowColIndexTable["SCR"];
              param.XmlIndex = 20;
              param.XmlNodeName = "P21";
              param.Key = "SCR";
              this.Parameters.Add("SCR", param);

              param = new Parameter();
              param.CellValue = "0";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Test Frame Period (0 – 4294967 sec)";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "TFP");
              param.RowColIndex = this.RowColIndexTable["TFP"];
              param.XmlIndex = 21;
              param.XmlNodeName = "P22";
              param.Key = "TFP";
              this.Parameters.Add("TFP", param);

              param = new Parameter();
              // PID shows an empty read-only cell but writes "0" to the XML.
              param.CellValue = "";
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.IsCellEnabled = false;
              param.IsHeading = false;
              param.HeaderText = "PID";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "PID");
              param.RowColIndex = this.RowColIndexTable["PID"];
              param.XmlIndex = 22;
              param.XmlNodeName = "P23";
              param.Key = "PID";
              this.Parameters.Add("PID", param);
 
              param = new Parameter();
              param.CellValue = "False";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Dialup";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "DIALEN");
              param.RowColIndex = this.RowColIndexTable["DIALEN"];
              param.XmlIndex = 23;
              param.XmlNodeName = "P24";
              param.Key = "DIALEN";
              this.Parameters.Add("DIALEN", param);

              param = new Parameter();
              param.CellValue = String.Empty;
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.IsCellEnabled = false;
              param.IsHeading = false;
              param.HeaderText = "Dialup Start File";
              param.XmlInnerText = String.Empty;
              param.XmlAttributes.Add("Type", "DIALSTART");
              param.RowColIndex = this.RowColIndexTable["DIALSTART"];
              param.XmlIndex = 24;
              param.XmlNodeName = "P25";
              param.Key = "DIALSTART";
              this.Parameters.Add("DIALSTART", param);

              param = new Parameter();
              param.CellValue = String.Empty;
              param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
              param.IsCellEnabled = false;
              param.IsHeading = false;
              param.HeaderText = "Dialup Stop File";
              param.XmlInnerText = String.Empty;
              param.XmlAttributes.Add("Type", "DIALSTOP");
              param.RowColIndex = this.RowColIndexTable["DIALSTOP"];
              param.XmlIndex = 25;
              param.XmlNodeName = "P26";
              param.Key = "DIALSTOP";
              this.Parameters.Add("DIALSTOP", param);

              param = new Parameter();
              param.CellValue = "Full Duplex";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Full Duplex", "Full Duplex"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Half Duplex", "Half Duplex"));
              // The cell starts disabled to match the default RS232 channel type; ModifyParameter
              // turns it on or off as CHTYPE changes.
              param.IsCellEnabled = false;
              param.IsHeading = false;
              param.HeaderText = "RS 485/ RS 422 mode";
              param.XmlInnerText = "Full Duplex";
              param.XmlAttributes.Add("Type", "CM");
              param.RowColIndex = this.RowColIndexTable["CM"];
              param.XmlIndex = 26;
              param.XmlNodeName = "P27";
              param.Key = "CM";
              this.Parameters.Add("CM", param);


               param = new Parameter();
              param.CellValue = "All nodes failure";
              param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
              // The three failure conditions are written to the XML as "0", "1" and "2"; the
              // default display text "All nodes failure" matches XML "0".
              param.DisplayList.Add(new GlobalData.ComboBoxRange("All nodes failure", "0"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Single node failure", "1"));
              param.DisplayList.Add(new GlobalData.ComboBoxRange("Ignore the failure", "2"));
              param.IsCellEnabled = true;
              param.IsHeading = false;
              param.HeaderText = "Channel Failure Condition";
              param.XmlInnerText = "0";
              param.XmlAttributes.Add("Type", "HSBSOC");
              param.RowColIndex = this.RowColIndexTable["HSBSOC"];
              param.XmlIndex = 27;
              param.XmlNodeName = "P28";
              param.Key = "HSBSOC";
              this.Parameters.Add("HSBSOC", param);
        }
        /// <summary>
        /// Stores the new XML value on the parameter and, for CHTYPE and CHTMODE, updates the
        /// dependent channel parameter. Every dependent parameter it touches is added to
        /// changedParamList, and the method returns true on every path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // The display text is looked up from the XML value. For example, setting SCA to "1"
            // makes the cell show "Enable".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            //RS 485/ RS 422 mode is editable only for RS422 and RS485 channel types
            if (param.Key == "CHTYPE")
            {
                Parameter tempParam = (Parameter)Parameters["CM"];
                // Only "RS232" disables the mode cell; any other value, including one not in the
                // list, enables it. The current CM value is left unchanged in both cases.
                if (newXmlValue == "RS232") tempParam.IsCellEnabled = false;
                else tempParam.IsCellEnabled = true;
                changedParamList.Add(tempParam);
            }
                //Updated Link Mode. Link address size 0 is allowed only in balanced mode
            else if (param.Key == "CHTMODE")
            {
                Parameter tempParam = (Parameter)Parameters["LAS"];
                // The LAS choices are rebuilt from scratch on every Link Mode change, so repeated
                // changes never leave duplicate entries.
                tempParam.DisplayList.Clear();
                tempParam.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
                tempParam.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
                if ((newXmlValue) == "Balanced")
                {
                    // "0" is inserted at the front, so in Balanced mode the list reads 0, 1, 2.
                    // The current LAS value is kept as it is.
                    tempParam.DisplayList.Insert(0,new GlobalData.ComboBoxRange("0"));
                }
                else
                {
                    // Outside of a LOAD, if the current LAS value is no longer among the choices,
                    // it is reset to "2". For example, changing from Balanced with LAS "0" to
                    // Unbalanced leaves only "1" and "2", so LAS becomes "2" in both the cell and
                    // the XML. The match relies on List.Contains and therefore on how
                    // ComboBoxRange compares for equality. During a LOAD the stored value is left
                    // alone.
                    if (mode != GlobalData.UpdateType.LOAD && !tempParam.DisplayList.Contains(new GlobalData.ComboBoxRange(tempParam.CellValue)))
                    {
                        tempParam.CellValue = tempParam.XmlInnerText = "2";
                    }
                }
                // LAS is reported after every Link Mode change, even when only its choice list
                // changed.
                changedParamList.Add(tempParam);
            }
          
            return true;
        }
        /// <summary>
        /// Propagates channel settings to child objects. genObj's children are scanned, and only
        /// MasterStation children are touched. Each result entry records the object, its LA
        /// parameter, the LA value before the change, and whether the value was changed.
        /// </summary>
        public override bool ModifyInterDependentParameters(GenericObject genObj, Parameter param, out List<GlobalData.ParamDependency> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<GlobalData.ParamDependency>();
            GenericObject tempObj;
            Parameter tempParam;
            string oldValue;
            bool isParamValueChanged;
            GlobalData.ParamDependency objParamDependency;

            //Link address depends on Link Address length
            if (param.Key == "LAS")
            {
                foreach (GenericObject subObj in genObj.ChildList)
                {
                    tempObj = subObj;
                    if (tempObj.ElementType == GlobalData.ElementType.MasterStation)
                    {
                        // Each MasterStation child must have an "LA" entry in its Parameters, or
                        // the indexer throws.
                        tempParam = (Parameter)tempObj.Parameters["LA"];
                        // The range list is cleared and the cell re-enabled before the branches
                        // below, so each branch installs exactly one range. Only the "0" case
                        // disables the cell again.
                        tempParam.DisplayList.Clear();
                        // oldValue is captured before any reset, so the recorded dependency keeps
                        // the value from before this change.
                        oldValue = tempParam.XmlInnerText;
                        isParamValueChanged = false;
                        tempParam.IsCellEnabled = true;
                        if (param.XmlInnerText == "0")
                        {
                            tempParam.DisplayList.Add(new GlobalData.TextBoxRange(0, 0));
                            // Convert.ToInt32 throws FormatException if the stored LA is not
                            // numeric text, and returns 0 for a null string.
                            if (Convert.ToInt32(oldValue) > 0)
                            {
                                // In this case LA can only be 0. For example, an old LA of 12 is
                                // forced to "0", flagged as changed, and the cell is locked.
                                tempParam.XmlInnerText = tempParam.CellValue = "0";
                                isParamValueChanged = true;
                            }
                            tempParam.IsCellEnabled = false;
                        }
                        else if (param.XmlInnerText == "1")
                        {
                            tempParam.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
                            // For example, an LA of 300 is out of range for size 1, so both the
                            // XML and cell values become "1" rather than being clamped to 255. An
                            // LA of 200 is kept with the flag still false.
                            if (Convert.ToInt32(oldValue) > 255)
                            {
                                tempParam.XmlInnerText = tempParam.CellValue = "1";
                                isParamValueChanged = true;
                            }
                        }
                        else
                        {
                            // Any LAS value other than "0" or "1", normally "2", allows 0 to
                            // 65535. The LA value is kept and no change is flagged.
                            tempParam.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
                        }
                        objParamDependency = new GlobalData.ParamDependency(tempObj, tempParam, oldValue, isParamValueChanged);
                        changedParamList.Add(objParamDependency);
                    }
                }
            }

            //If link mode is updated while the link address size is 2, reset the link address range of all master stations
            if (param.Key == "CHTMODE")
            {
                // The LAS value is read from this channel's own Parameters, not from genObj's.
                // When ModifyParameter has just reset LAS to "2" on a switch to Unbalanced, this
                // branch restores the full LA range that LAS "0" had narrowed and locked. The LAS
                // branch above does not run for a CHTMODE change.
                tempParam = (Parameter)Parameters["LAS"];
                if (tempParam.XmlInnerText == "2")
                {
                    foreach (GenericObject subObj in genObj.ChildList)
                    {
                        tempObj = subObj;
                        if (tempObj.ElementType == GlobalData.ElementType.MasterStation)
                        {
                            tempParam = (Parameter)tempObj.Parameters["LA"];
                            tempParam.DisplayList.Clear();
                            tempParam.IsCellEnabled = true;
                            tempParam.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
                            // The LA value itself is not changed here, so every entry records "0"
                            // as its old value and false as its changed flag, whatever the
                            // station's actual LA is.
                            objParamDependency = new GlobalData.ParamDependency(tempObj, tempParam, "0", false);
                            changedParamList.Add(objParamDependency);
                        }
                    }
                }
            }


            // Always returns true; callers learn what changed only from changedParamList, which
            // stays empty when the key is neither LAS nor CHTMODE.
            return true;
        }
    }
}
