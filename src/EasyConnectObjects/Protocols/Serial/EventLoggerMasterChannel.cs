/*
 * Builds the parameter set for one event logger master channel and keeps its serial and network
 * fields consistent when the channel type changes. The constructor derives the channel's key from
 * its parent's device id, attaches itself to the parent, fills the row index table and then
 * creates the parameters, which read that table and the converter above the parent.
 * InitializeParameters stores each parameter under its key with a grid row, an XML index and a
 * node name. ModifyParameter later rewrites a value and, for the channel type, switches which
 * fields are editable and returns every field it touched.
 */
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System;
using EasyConnect.EasyConnectObjects.Converters;
 
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Parameters are read back by string key, so the keys in InitRowColIndexTable,
    /// InitializeParameters and ModifyParameter must stay identical.
    /// </summary>
    class EventLoggerMasterChannel : Channel
    {
        /// <summary>
        /// Parent must be non-null: its key supplies the device id and its child list gains this
        /// channel.
        /// </summary>
        public EventLoggerMasterChannel(GenericObject parent, int channelNo)
            : base()
        {
            this.ProtocolType = ProtocolList.getProtocol(EasyConnect.GlobalData.Protocol.EVENT_LOGGER_MASTER);
            this.ProtocolName = ProtocolList.getProtocolName(EasyConnect.GlobalData.Protocol.EVENT_LOGGER_MASTER);
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            // For channel 2 the name becomes "Channel-2 " followed by the protocol name, and
            // displayName copies it.
            this.Name = "Channel-" + channelNo + " " + this.ProtocolName;
            this.displayName = Name;
            // Parent is set before InitializeParameters runs, since the PORT parameter reads the
            // parent's parent and the enclosing converter.
            this.Parent = parent;
            parent.ChildList.Add(this);
            // The index table must exist first: each parameter looks up its row there, and a
            // Dictionary lookup of a missing key throws KeyNotFoundException.
            this.InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Rows 0 to 15 follow insertion order, STANAME first and IDLETOUT last, while CHNO,
        /// CHSTATE and PID get -1 instead of a row. This grid order differs from the order in which
        /// the parameters are created.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int rowIndex = 0;
            RowColIndexTable.Add("STANAME", rowIndex++);
            RowColIndexTable.Add("CHTYPE", rowIndex++);
            RowColIndexTable.Add("PORT", rowIndex++);
            RowColIndexTable.Add("CM", rowIndex++);
            RowColIndexTable.Add("BAUD", rowIndex++);
            RowColIndexTable.Add("DB", rowIndex++);
            RowColIndexTable.Add("SB", rowIndex++);
            RowColIndexTable.Add("PARITY", rowIndex++);
            RowColIndexTable.Add("FC", rowIndex++);
            RowColIndexTable.Add("CTS", rowIndex++);
            RowColIndexTable.Add("PTD", rowIndex++);
            RowColIndexTable.Add("IP", rowIndex++);
            RowColIndexTable.Add("PN", rowIndex++);
            RowColIndexTable.Add("SELTOUT", rowIndex++);
            RowColIndexTable.Add("HTOUT", rowIndex++);
            RowColIndexTable.Add("IDLETOUT", rowIndex++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Each block follows the same pattern: XmlIndex takes index before it is incremented and
        /// XmlNodeName uses it after, so XmlIndex 0 goes with node "P1". Creation order fixes the
        /// node names: CHNO is P1, CHSTATE P2, STANAME P3 and PID P19, so moving a block renames
        /// the nodes of every block after it.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int index = 0;

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // Only the XML text carries the channel number; the grid cell stays empty and
            // read-only.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "CHNO";
            this.Parameters.Add("CHNO", param);

             param = new Parameter();
            // CHSTATE is fixed at "1" in both cell and XML text and cannot be edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);
          

            // STANAME sets Key first and reuses it for the attribute and the row lookup, while
            // most blocks set Key last and look up by the Type attribute; either way both must be
            // the same string.
            param = new Parameter();
            param.Key = "STANAME";
            param.CellValue = "Obmelin";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            // RS232 is the default, and the enabled flags set below on the serial fields and the
            // network fields match the state ModifyParameter gives for a serial type.
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

            param = new Parameter();
            // The default port comes from the enclosing converter found through GetParent, but the
            // choice list is filled only when the grandparent itself is a Converter; otherwise the
            // combo box has no entries.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            if (this.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (var item in GenericFunctions.GetComPortDisplayList(((Converter)(this.Parent.Parent)).converterType))
                    param.DisplayList.Add(new ComboBoxRange(item.Key, item.Value));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other blocks, the XML text is produced from the cell value by GetXmlValue
            // rather than copied.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "PORT");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "PORT";
            this.Parameters.Add("PORT", param);

            param = new Parameter();
            // The Half Duplex default is also the value ModifyParameter restores when the type
            // leaves serial.
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Communication Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "CM";
            this.Parameters.Add("CM", param);

            param = new Parameter();
            // The 9600 default is one of eight listed rates from 300 to 38400, and is the value
            // restored when the type leaves serial.
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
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
            param.HeaderText = "Baud Rate (in Bits per Second)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "BAUD";
            this.Parameters.Add("BAUD", param);

            param = new Parameter();
            // Data bits and stop bits each offer a single choice, so these combo boxes cannot
            // change the value.
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "DB";
            this.Parameters.Add("DB", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "SB";
            this.Parameters.Add("SB", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "PARITY");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "PARITY";
            this.Parameters.Add("PARITY", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "FC";
            this.Parameters.Add("FC", param);

            param = new Parameter();
            // The range cap is UInt16.MaxValue, 65535, matching the header, and the default 15000
            // lies inside it.
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, (double)UInt16.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "CTS";
            this.Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue =  "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, (double)UInt16.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "PTD");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "PTD";
            this.Parameters.Add("PTD", param);

            param = new Parameter();
            // IP, PN and SELTOUT start disabled because the default channel type is serial;
            // ModifyParameter enables them for any other type.
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "IP";
            this.Parameters.Add("IP", param);

            param = new Parameter();
            // Default 20000 with range 0 to 65535; this same default is restored whenever a serial
            // type is chosen.
            param.CellValue = "20000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, (double)UInt16.MaxValue));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number(0 – 65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "PN";
            this.Parameters.Add("PN", param);


            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Select timeout allows 1 to 10000, so unlike the delays it cannot be zero.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout(1 – 10000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "SELTOUT";
            this.Parameters.Add("SELTOUT", param);


            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Header timeout uses UInt32.MaxValue, 4294967295, as its cap, the widest range in
            // this channel.
            param.DisplayList.Add(new TextBoxRange(0, UInt32.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout (0 – 4294967295 msec )";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "HTOUT");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "HTOUT";
            this.Parameters.Add("HTOUT", param);


            param = new Parameter();
            param.Key = "IDLETOUT";
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Idle timeout is in minutes, range 0 to 71582, default 60. It stays editable for
            // every channel type, since ModifyParameter never touches it.
            param.DisplayList.Add(new TextBoxRange((double)0, (double)71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Idle Timeout (0 – 71582 min )";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            this.Parameters.Add(param.Key, param);
            

            //HIDDEN FIELDS
            param = new Parameter();
            // PID's cell stays empty while its XML text is "47", and with row index -1 it has no
            // grid row position.
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "47";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + index.ToString();
            param.Key = "PID";
            this.Parameters.Add("PID", param);
          
        }
       
        /// <summary>
        /// Stores the new value in both forms: the cell gets GetDisplayValue of the XML value and
        /// the XML text gets the value as given. Only a CHTYPE change has side effects; for any
        /// other key changedParamList stays empty. The method returns true in every case.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue( newXmlValue);
            param.XmlInnerText = newXmlValue;


            if (param.Key == "CHTYPE")
            {
                // STANAME, CHNO, CHSTATE, HTOUT, IDLETOUT and PID are not fetched, so a channel
                // type change leaves them alone.
                Parameter pCm = (Parameter)this.Parameters["CM"];
                Parameter pPort = (Parameter)this.Parameters["PORT"];
                Parameter pBaud = (Parameter)this.Parameters["BAUD"];
                Parameter pDb = (Parameter)this.Parameters["DB"];
                Parameter pSb = (Parameter)this.Parameters["SB"];
                Parameter pParity = (Parameter)this.Parameters["PARITY"];
                Parameter pFc = (Parameter)this.Parameters["FC"];
                Parameter pCts = (Parameter)this.Parameters["CTS"];
                Parameter pPtd = (Parameter)this.Parameters["PTD"];
                Parameter pIp = (Parameter)this.Parameters["IP"];
                Parameter pPn = (Parameter)this.Parameters["PN"];
                Parameter pSeltout = (Parameter)this.Parameters["SELTOUT"];
                bool isEnabled;
                string StrDef;
               
                // Only the three exact strings RS232, RS485 and RS422 count as serial;
                // SERIALOVERIP or any other value takes the else branch.
                if (newXmlValue == "RS232" || newXmlValue == "RS485" || newXmlValue == "RS422")
                {
                    pCm.IsCellEnabled = pPort.IsCellEnabled = pBaud.IsCellEnabled = pDb.IsCellEnabled = pSb.IsCellEnabled = pParity.IsCellEnabled = pFc.IsCellEnabled = pCts.IsCellEnabled = pPtd.IsCellEnabled = isEnabled = true;
                    pIp.IsCellEnabled = pPn.IsCellEnabled = pSeltout.IsCellEnabled = isEnabled = false;
                    pIp.XmlInnerText = pIp.CellValue = StrDef= "0.0.0.0";
                    pPn.XmlInnerText = pPn.CellValue = StrDef="20000";
                    pSeltout.XmlInnerText = pSeltout.CellValue = StrDef="5";
                }
                else
                {
                    // Network case: IP, PN and SELTOUT become editable and the nine serial fields
                    // are locked. CM, BAUD, PTD, CTS, FC and PARITY are reset, while PORT, DB and
                    // SB keep their current values. For example, switching from RS232 to
                    // SERIALOVERIP unlocks IP, PN and SELTOUT, sets BAUD back to "9600" and leaves
                    // PORT's value in place though locked.
                    pIp.IsCellEnabled = pPn.IsCellEnabled = pSeltout.IsCellEnabled = isEnabled = true;
                    pCm.IsCellEnabled = pPort.IsCellEnabled = pBaud.IsCellEnabled = pDb.IsCellEnabled = pSb.IsCellEnabled = pParity.IsCellEnabled = pFc.IsCellEnabled = pCts.IsCellEnabled = pPtd.IsCellEnabled = isEnabled = false;
                    pCm.XmlInnerText = pCm.CellValue = StrDef="Half Duplex";
                    pBaud.XmlInnerText = pBaud.CellValue = StrDef="9600";
                    pPtd.XmlInnerText = pPtd.CellValue = StrDef="0";
                    pCts.XmlInnerText = pCts.CellValue = StrDef="15000";
                    // One chained assignment writes "None" to both flow control and parity, cell
                    // and XML text.
                    pFc.XmlInnerText = pParity.XmlInnerText = pFc.CellValue = pParity.CellValue = StrDef="None";
                }
                // The caller receives all twelve fields whichever branch ran, including those
                // whose values did not change.
                changedParamList.Add(pCm);
                changedParamList.Add(pPort);
                changedParamList.Add(pBaud);
                changedParamList.Add(pDb);
                changedParamList.Add(pSb);
                changedParamList.Add(pParity);
                changedParamList.Add(pFc);
                changedParamList.Add(pCts);
                changedParamList.Add(pPtd);
                changedParamList.Add(pIp);
                changedParamList.Add(pPn);
                changedParamList.Add(pSeltout);
            }
            return true;
        }
  
    }
}
