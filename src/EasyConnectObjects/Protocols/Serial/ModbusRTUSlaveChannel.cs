/*
 * Creates and edits the parameter group of a Modbus RTU Slave serial channel. The constructor
 * derives the channel key from the parent's device id, names the channel and attaches it to the
 * parent's ChildList. It then fills RowColIndexTable and creates fifteen parameters, each with a
 * key, display and XML defaults, an XML index and a node name from P1 to P15. The parent must be
 * linked before InitializeParameters runs, because the Port default is found by walking up to a
 * Converter ancestor. ModifyParameter keeps the RS 422/RS 485 mode cell disabled while the channel
 * type is RS232 and enabled otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// This class contain methods to Initialize, Add, Modify & populate 
    /// the Modbus RTU Slave Channel parameter group.
    /// </summary>
    class ModbusRTUSlaveChannel : Channel
    {
        #region Methods

        /// <summary>
        /// Constructor to initialize ModbusRTUSlaveChannel
        /// </summary>
        public ModbusRTUSlaveChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Slave");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Slave");

            // The channel key is built from the parent's device id, so the parent must already
            // have its Elementkey.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name.
            Name = "Channel-" + channelNo + " " +  ProtocolName;
            displayName = Name;
            // Parent is set before InitializeParameters because the PORT parameter calls GetParent
            // and reads Parent.Parent.
            this.Parent = parent;
            parent.ChildList.Add(this);

            // The table has to exist before InitializeParameters, because each parameter reads its
            // RowColIndex from it by key.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            // Visible rows follow insertion order: PORT 0, CHTYPE 1, CM 2, BAUD 3, DB 4, SB 5,
            // Parity 6, FC 7, CTS 8. This row order differs from the XML order, where PORT has
            // XmlIndex 8 and node P9.
            int i = 0;
            RowColIndexTable.Add("PORT",i++);
            RowColIndexTable.Add("CHTYPE",i++);
            RowColIndexTable.Add("CM",i++);
            RowColIndexTable.Add("BAUD", i++);
            RowColIndexTable.Add("DB",i++);
            RowColIndexTable.Add("SB", i++);
            RowColIndexTable.Add("Parity", i++);
            RowColIndexTable.Add("FC",i++);
            RowColIndexTable.Add("CTS",i++);

            // These six keys take -1 instead of a row number, yet each still gets an XML index,
            // node name and XML value in InitializeParameters.
            RowColIndexTable.Add("CHNO",-1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PTD",-1);
            RowColIndexTable.Add("PID",-1);
            RowColIndexTable.Add("HTOUT",-1);
            RowColIndexTable.Add("RETRIES",-1);
        }

        /// <summary>
        /// This method creates an object of parameter class and initializes with parameter properties 
        /// such as, Name, Type, HeaderText, Default XML, Authorization etc.
        /// The same is repeated for all other parameters.
        //  Finally each parameter is added to the List
        /// </summary>
        public override void InitializeParameters()
        {
            #region CHNO
            // The XML value comes from ChannelNo, which the constructor sets before calling this
            // method. The display value stays empty and the cell is disabled.
            Parameter Parameter = new Parameter();
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;            
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Channel Number";
            Parameter.XmlInnerText = ChannelNo.ToString();
            Parameter.XmlAttributes.Add("Type", "CHNO");
            Parameter.RowColIndex = RowColIndexTable["CHNO"];
            Parameter.XmlIndex = 0;
            Parameter.XmlNodeName = "P1";
            Parameter.Key = "CHNO";
            Parameters.Add("CHNO", Parameter);
            #endregion
            #region CHSTATE
            // Channel state is fixed at "1" in both the display and the XML, and the cell cannot
            // be edited.
            Parameter = new Parameter();
            Parameter.CellValue = "1";
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Channel State";
            Parameter.XmlInnerText = "1";
            Parameter.XmlAttributes.Add("Type", "CHSTATE");
            Parameter.RowColIndex = RowColIndexTable["CHSTATE"];
            Parameter.XmlIndex = 1;
            Parameter.XmlNodeName = "P2";
            Parameter.Key = "CHSTATE";
            Parameters.Add("CHSTATE", Parameter);
            #endregion
            #region CHTYPE
            // Defaults to RS232. That default is why the CM cell below starts disabled, and
            // ModifyParameter switches CM when this value changes.
            Parameter = new Parameter();
            Parameter.CellValue = "RS232";
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange("RS232"));
            Parameter.DisplayList.Add(new ComboBoxRange("RS422"));
            Parameter.DisplayList.Add(new ComboBoxRange("RS485"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Channel Type";
            Parameter.XmlInnerText = "RS232";
            Parameter.XmlAttributes.Add("Type", "CHTYPE");
            Parameter.RowColIndex = RowColIndexTable["CHTYPE"];
            Parameter.XmlIndex = 2;
            Parameter.XmlNodeName = "P3";
            Parameter.Key = "CHTYPE";
            Parameters.Add("CHTYPE", Parameter);
            #endregion

            #region CM
            // Starts disabled to match the RS232 default and is enabled once the channel type
            // becomes anything other than RS232. The default mode is Half Duplex.
            Parameter = new Parameter();
            Parameter.CellValue = "Half Duplex";
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            Parameter.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "RS 422/ RS 485 mode";
            Parameter.XmlInnerText = "Half Duplex";
            Parameter.XmlAttributes.Add("Type", "CM");
            Parameter.RowColIndex = RowColIndexTable["CM"];
            Parameter.XmlIndex = 3;
            Parameter.XmlNodeName = "P4";
            Parameter.Key = "CM";
            Parameters.Add("CM", Parameter);
            #endregion
            #region BAUD
            // Each choice uses the same text for display and XML, so the display value and XML
            // value stay equal. The default is 9600.
            Parameter = new Parameter();
            Parameter.CellValue = "9600";
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange("200", "200"));
            Parameter.DisplayList.Add(new ComboBoxRange("300", "300"));
            Parameter.DisplayList.Add(new ComboBoxRange("600", "600"));
            Parameter.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            Parameter.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            Parameter.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            Parameter.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            Parameter.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            Parameter.DisplayList.Add(new ComboBoxRange("38400", "38400"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Baud Rate (in Bits per Second)";
            Parameter.XmlInnerText = "9600";
            Parameter.XmlAttributes.Add("Type", "BAUD");
            Parameter.RowColIndex = RowColIndexTable["BAUD"];
            Parameter.XmlIndex = 4;
            Parameter.XmlNodeName = "P5";
            Parameter.Key = "BAUD";
            Parameters.Add("BAUD", Parameter);
            #endregion
            #region DB
            // Data Bits offers the single choice 8, just as Stop Bits below offers only 1.
            Parameter = new Parameter();
            Parameter.CellValue = "8";
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange("8", "8"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Data Bits";
            Parameter.XmlInnerText = "8";
            Parameter.XmlAttributes.Add("Type", "DB");
            Parameter.RowColIndex = RowColIndexTable["DB"];
            Parameter.XmlIndex = 5;
            Parameter.XmlNodeName = "P6";
            Parameter.Key = "DB";
            Parameters.Add("DB", Parameter);
            #endregion
            #region SB
            Parameter = new Parameter();
            Parameter.CellValue = "1";
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange("1", "1"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Stop Bits";
            Parameter.XmlInnerText = "1";
            Parameter.XmlAttributes.Add("Type", "SB");
            Parameter.RowColIndex = RowColIndexTable["SB"];
            Parameter.XmlIndex = 6;
            Parameter.XmlNodeName = "P7";
            Parameter.Key = "SB";
            Parameters.Add("SB", Parameter);
            #endregion
            #region Parity
            // Parity offers Even, Odd or None, with the same text for display and XML, and
            // defaults to Even.
            Parameter = new Parameter();
            Parameter.CellValue = "Even";
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            Parameter.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            Parameter.DisplayList.Add(new ComboBoxRange("None", "None"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Parity";
            Parameter.XmlInnerText = "Even";
            Parameter.XmlAttributes.Add("Type", "Parity");
            Parameter.RowColIndex = RowColIndexTable["Parity"];
            Parameter.XmlIndex = 7;
            Parameter.XmlNodeName = "P8";
            Parameter.Key = "Parity";
            Parameters.Add("Parity", Parameter);
            #endregion
            #region Port
            Parameter = new Parameter();
            // The default port comes from the Converter ancestor found by GetParent. The cast
            // expects such an ancestor to exist.
            Parameter.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // The choice list is filled only when the grandparent is a Converter. Otherwise the
            // list stays empty, while the default above still comes from GetParent.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                // Each pair from GetComPortDisplayList becomes one choice, with the key as display
                // text and the value as XML text, chosen by the converter's type.
                foreach (KeyValuePair<string, string> data in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    Parameter.DisplayList.Add(new ComboBoxRange(data.Key, data.Value));
                }
            }
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Port";
            // The XML value is looked up from the default display value through the choice list,
            // so the list must be filled before this line.
            Parameter.XmlInnerText = Parameter.GetXmlValue(Parameter.CellValue);
            Parameter.XmlAttributes.Add("Type", "PORT");
            Parameter.RowColIndex = RowColIndexTable["PORT"];
            Parameter.XmlIndex = 8;
            Parameter.XmlNodeName = "P9";
            Parameter.Key = "PORT";
            Parameters.Add("PORT", Parameter);
            #endregion
            #region FC
            // Flow control offers Hardware, Software or None and defaults to None.
            Parameter = new Parameter();
            Parameter.CellValue = "None";
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange("Hardware", "Hardware"));
            Parameter.DisplayList.Add(new ComboBoxRange("Software", "Software"));
            Parameter.DisplayList.Add(new ComboBoxRange("None", "None"));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Flow Control";
            Parameter.XmlInnerText = "None";
            Parameter.XmlAttributes.Add("Type", "FC");
            Parameter.RowColIndex = RowColIndexTable["FC"];
            Parameter.XmlIndex = 9;
            Parameter.XmlNodeName = "P10";
            Parameter.Key = "FC";
            Parameters.Add("FC", Parameter);
            #endregion 
            #region CTS
            // CTS delay accepts 0 to 65535 and defaults to 15000 in both the display and the XML.
            Parameter = new Parameter();
            Parameter.CellValue = "15000";
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "CTS Delay (0 – 65535 msec)";
            Parameter.XmlInnerText = "15000";
            Parameter.XmlAttributes.Add("Type", "CTS");
            Parameter.RowColIndex = RowColIndexTable["CTS"];
            Parameter.XmlIndex = 10;
            Parameter.XmlNodeName = "P11";
            Parameter.Key = "CTS";
            Parameters.Add("CTS", Parameter);
            #endregion 
            #region PTD
            // PTD has no header, an empty display value and XML value "0". It is enabled, but its
            // row index is -1.
            Parameter = new Parameter();
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = string.Empty;
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", "PTD");
            Parameter.RowColIndex = RowColIndexTable["PTD"];
            Parameter.XmlIndex = 11;
            Parameter.XmlNodeName = "P12";
            Parameter.Key = "PTD";
            Parameters.Add("PTD", Parameter);
            #endregion

            #region HTOUT
            // Header timeout accepts 0 to 10000, defaults to 1000 and starts disabled. Nothing in
            // ModifyParameter enables it.
            Parameter = new Parameter();
            Parameter.CellValue = "1000";
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new TextBoxRange(0, 10000));
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Header Timeout (msec)";
            Parameter.XmlInnerText = "1000";
            Parameter.XmlAttributes.Add("Type", "HTOUT");
            Parameter.RowColIndex = RowColIndexTable["HTOUT"];
            Parameter.XmlIndex = 12;
            Parameter.XmlNodeName = "P13";
            Parameter.Key = "HTOUT";
            Parameters.Add("HTOUT", Parameter);
            #endregion
            #region RETRIES count
            // Retries accepts 0 to 255 and defaults to 3. The cell is enabled, but its row index
            // is -1.
            Parameter = new Parameter();
            Parameter.CellValue = "3";
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new TextBoxRange(0, 255));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Retries";
            Parameter.XmlInnerText = "3";
            Parameter.XmlAttributes.Add("Type", "RETRIES");
            Parameter.RowColIndex = RowColIndexTable["RETRIES"];
            Parameter.XmlIndex = 13;
            Parameter.XmlNodeName = "P14";
            Parameter.Key = "RETRIES";
            Parameters.Add("RETRIES", Parameter);
            #endregion
            #region PID
            // PID has an empty display value, a fixed XML value of "4", and a disabled cell.
            Parameter = new Parameter();
            Parameter.CellValue = "";
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "PID";
            Parameter.XmlInnerText = "4";
            Parameter.XmlAttributes.Add("Type", "PID");
            Parameter.RowColIndex = RowColIndexTable["PID"];
            Parameter.XmlIndex = 14;
            Parameter.XmlNodeName = "P15";
            Parameter.Key = "PID";
            Parameters.Add("PID", Parameter);
            #endregion

        }


        /// <summary>
        /// Function to modify parameter value
        /// </summary>
        /// <param name="param">Parameter Object</param>
        /// <param name="newXmlValue">New value for modify operation</param>
        /// <param name="changedParamList">out param returns the parameters changed by this modification</param>
        /// <returns>Success or Failure</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, 
            UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display value is derived from the new XML value, and both are stored for every
            // key. Only CHTYPE changes any other parameter.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "CHTYPE")
            {
                Parameter CM = (Parameter)Parameters["CM"];
                // RS232 disables CM, and any other value, such as RS422 or RS485, enables it. For
                // example, switching from RS232 to RS485 enables CM and returns it in
                // changedParamList so the caller can refresh that cell.
                if (newXmlValue == "RS232")
                {
                    CM.IsCellEnabled = false;
                }
                else
                {
                    CM.IsCellEnabled = true;
                }
                changedParamList.Add(CM);
            }
            // Returns true for every input, and the mode argument is not read.
            return true;
        }
        #endregion Methods
    }
}
