/*
 * Builds the configuration model for one SEL master channel that sits under a parent device in the
 * element tree. The constructor gets the protocol type and name from the global protocol list and
 * derives the element key from the parent's device ID. It then names the channel, links it to the
 * parent both ways, and fills two lookups in a set order. The first maps each parameter key to a
 * grid position, and the second holds the default Parameter objects, each of which reads its
 * position from the first. ModifyParameter later writes edited values into these parameters. When
 * the channel type changes, it also switches which serial-only and IP-only parameters can be
 * edited and reports them as changed.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SELMasterChannel : Channel
    {
        /// <summary>
        /// The constructor attaches the channel to its parent as a side effect, so each call adds
        /// one more entry to parent.ChildList.
        /// </summary>
        public SELMasterChannel(GenericObject parent, int channelNo)
        {
            // Both lookups use the same fixed "SEL_Master" identifier, so the type and the display
            // name always come from one protocol-list entry.
            ProtocolType = GlobalData.ProtocolList.getProtocol("SEL_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("SEL_Master");
            // The element key combines this channel's ElementType and ProtocolType with the
            // parent's device ID, not the full parent key. This ties the key to the owning device.
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentKey);

            // ChannelNo must be assigned before InitializeParameters runs, because the CHNO
            // parameter copies it into its XML text.
            ChannelNo = channelNo;
            // With channelNo 2, Name becomes "Channel-2 " followed by the protocol name.
            Name = "Channel-" + channelNo  +" "+ ProtocolName;
            displayName = Name;
            Parent = parent;
            // The channel sets its Parent and also adds itself to the parent's ChildList, so the
            // tree can be walked in both directions. GetParent and Parent.Parent in
            // InitializeParameters depend on this link.
            parent.ChildList.Add(this);
			
			// This must come before InitializeParameters. Every parameter block reads
			// RowColIndexTable[param.Key], so an empty or absent table would make the first lookup
			// fail.
			InitRowColIndexTable();
            
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its column or row position in the grid. The order of the Add
        /// calls sets the numbers, and this order is separate from the XML order used in
        /// InitializeParameters.
        /// </summary>
        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            // The post-increment hands out consecutive positions starting at 0. Inserting a key in
            // the middle shifts every later key up by one, which changes where existing parameters
            // appear.
            int i = 0;
            // STANAME is placed first, at position 0, even though its Parameter is built near the
            // end of InitializeParameters.
            RowColIndexTable.Add("STANAME",i++);//0          
            
            RowColIndexTable.Add("CHTYPE",i++);//1
            RowColIndexTable.Add("PORT",i++);//2
            RowColIndexTable.Add("CM",i++);//3
            RowColIndexTable.Add("BAUD",i++);//4
            RowColIndexTable.Add("DB", i++);//5
            RowColIndexTable.Add("SB",i++);//6
            RowColIndexTable.Add("PARITY",i++);//7
            RowColIndexTable.Add("CHMODE",i++);//8
            RowColIndexTable.Add("FC",i++);//9
            RowColIndexTable.Add("CTS",i++);//10

            // The IP-related keys IP, PN and SELTOUT follow the serial settings at positions 11 to
            // 13. The remaining protocol settings continue up to HSBSOC at 19.
            RowColIndexTable.Add("IP",i++);//11
            RowColIndexTable.Add("PN",i++);//12            
            RowColIndexTable.Add("SELTOUT",i++);//13
            RowColIndexTable.Add("PTD",i++);//14
            RowColIndexTable.Add("FTOUT",i++);//15
            RowColIndexTable.Add("MAXRX",i++);//16
            RowColIndexTable.Add("RETRIES", i++);//17
            RowColIndexTable.Add("RELAY", i++);//18
            RowColIndexTable.Add("HSBSOC", i++);//19
            
            // CHNO, CHSTATE and PID all share -1 instead of a 0-based position. These are the
            // three parameters built with an empty HeaderText and a disabled cell.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);

          
        }
        /// <summary>
        /// Creates all 23 default parameters, one per key in RowColIndexTable. The order of the
        /// blocks here sets each parameter's XmlIndex and XmlNodeName, so reordering blocks
        /// renumbers the XML output. Every key used here must also exist in RowColIndexTable.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // xmlIndex starts at 0 and pCnt at 1, and both advance once per parameter. CHNO gets
            // XmlIndex 0 and node "P1", CHSTATE gets 1 and "P2", and the last block, HSBSOC, gets
            // 22 and "P23".
            int xmlIndex = 0;
            int pCnt = 1;

            param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // The XML text carries the channel number even though the cell value stays empty and
            // the cell cannot be edited.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHSTATE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // The channel state is written as "1" by default and has no editable cell.
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHMODE";
            param.CellValue = "Unbalanced";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // For single-argument ComboBoxRange entries, the cell value and the XML text are the
            // same string. Here both default to "Unbalanced".
            param.DisplayList.Add(new ComboBoxRange("Balanced"));
            param.DisplayList.Add(new ComboBoxRange("Unbalanced"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Mode";
            param.XmlInnerText = "Unbalanced";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            // CHTYPE defaults to RS232. The enabled flags below match that default: the serial
            // settings start enabled and IP, PN and SELTOUT start disabled. ModifyParameter
            // switches these flags when CHTYPE later changes.
            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IP";         
            param.DisplayControl = GridViewControlType.IPADDRESS;
            // The chained assignment gives the cell value and the XML text the same starting
            // address in one statement.
            param.CellValue = param.XmlInnerText = "0.0.0.0";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address of Remote";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PN";
            param.CellValue = "25000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The TextBoxRange limits the port number to 1 to 65535, the range of a TCP/UDP port.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "25000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range is 1 to 10000 and the header states milliseconds, but the default
            // of 5 is at the low end of that range.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // CM is a serial-only setting. ModifyParameter turns it off when the channel type is
            // SERIALOVERIP.
            param.Key = "CM";
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Communication Mode";
            param.XmlInnerText = "Full Duplex";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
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
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            // The data-bits combo offers only "8", so this value cannot actually be changed.
            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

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
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PARITY";
            param.CellValue = "Even";           
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;           
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT";
            // The default port comes from the nearest Converter ancestor, found through GetParent.
            // The result is cast to Converters.Converter without first checking that one exists.
            param.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Port choices are added only when the grandparent (the parent device's parent) is a
            // Converter. The available ports depend on that converter's converterType.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (var comport in GlobalData.GenericFunctions.GetComPortDisplayList(((Converters.Converter)Parent.Parent).converterType))
                {
                    // Each port entry keeps a display text and a separate value taken from the
                    // key/value pairs returned by GetComPortDisplayList.
                    param.DisplayList.Add(new ComboBoxRange(comport.Key, comport.Value));
                }               
            }            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other combo parameters, the XML text is derived from the display value
            // through GetXmlValue rather than written as a literal. This is needed because the
            // default port is only known at run time.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range is 0 to 100 milliseconds, which matches the header text. The default is
            // 30.
            param.DisplayList.Add(new TextBoxRange(00, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0-100 msec)";
            param.XmlInnerText = "30";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "PTD";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0-100 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FTOUT";
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper limit of 4200000000 exceeds Int32.MaxValue, so TextBoxRange must accept a
            // wider numeric type for this call to compile.
            param.DisplayList.Add(new TextBoxRange(0, 4200000000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0-4200000000 msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAXRX";
            param.CellValue = "8000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The receive buffer size is bounded to 255 to 20000, with a default of 8000.
            param.DisplayList.Add(new TextBoxRange(255, 20000)); ;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Max Rx Buffer Size";
            param.XmlInnerText = "8000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RETRIES";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RELAY";
            param.CellValue = "421";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // These two-argument entries pair a display text with an XML value. The default cell
            // "421" corresponds to XML "1", and picking "300G" stores "3".
            param.DisplayList.Add(new ComboBoxRange("421", "1"));
            param.DisplayList.Add(new ComboBoxRange("311", "2"));
            param.DisplayList.Add(new ComboBoxRange("300G","3"));
            param.DisplayList.Add(new ComboBoxRange("451", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Type of Relay";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // PID gets an XML value of "30" but an empty cell value, and no grid column or header.
            param.XmlInnerText = "30";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STANAME";
            param.CellValue = "Obmelin";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            // The XML text is copied from the cell value, so both start out as the same station
            // name.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HSBSOC";
            param.CellValue = "All nodes failure";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The failure condition is stored as "0", "1" or "2", with the descriptive text shown
            // in the grid. The default "All nodes failure" matches XML "0".
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + pCnt++;
            Parameters.Add(param.Key, param);

        }

        /// <summary>
        /// Applies one edit to a parameter and returns it as the new XML text. changedParamList
        /// always starts empty and gets entries only for a CHTYPE edit. The method always returns
        /// true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            
            // The cell text is derived from the incoming XML value, so both forms stay consistent.
            // For example, a RELAY edit with "2" passes "2" to GetDisplayValue to fill the cell.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // The channel type is the only key that changes other parameters. Any other edit
            // updates just the passed parameter.
            if (param.Key == "CHTYPE")
            {
                // All eleven lookups assume InitializeParameters has already run. Each key shown
                // here is added there, so a missing or renamed key would fail at this point.
                Parameter paramIP = (Parameter)Parameters["IP"];
                Parameter paramPN = (Parameter)Parameters["PN"];
                Parameter paramSELTOUT = (Parameter)Parameters["SELTOUT"];
                Parameter paramBAUD = (Parameter)Parameters["BAUD"];
                Parameter paramDB = (Parameter)Parameters["DB"];
                Parameter paramSB = (Parameter)Parameters["SB"];
                Parameter paramPARITY = (Parameter)Parameters["PARITY"];
                Parameter paramFC = (Parameter)Parameters["FC"];
                Parameter paramCTS = (Parameter)Parameters["CTS"];
                Parameter paramCM = (Parameter)Parameters["CM"];
                Parameter paramPORT = (Parameter)Parameters["PORT"];

                // The comparison uses the exact XML string "SERIALOVERIP". Every other value,
                // including RS232, RS422 and RS485, takes the serial branch.
                if (newXmlValue == "SERIALOVERIP")
                {
                    // For serial over IP, only the IP address, port number and select timeout
                    // become editable. All physical serial settings and the communication mode are
                    // disabled.
                    paramIP.IsCellEnabled = true;
                    paramPN.IsCellEnabled = true;
                    paramSELTOUT.IsCellEnabled = true;
                    paramBAUD.IsCellEnabled = false;
                    paramDB.IsCellEnabled = false;
                    paramSB.IsCellEnabled = false;
                    paramPARITY.IsCellEnabled = false;
                    paramFC.IsCellEnabled = false;
                    paramCTS.IsCellEnabled = false;
                    paramPORT.IsCellEnabled = false;
                    paramCM.IsCellEnabled = false;
                }
                else
                {
                    // For a serial channel type, the state is the reverse of the IP case, which
                    // matches the defaults set in InitializeParameters. Switching back from
                    // SERIALOVERIP restores those editable cells.
                    paramIP.IsCellEnabled = false;
                    paramPN.IsCellEnabled = false;
                    paramSELTOUT.IsCellEnabled = false;
                    paramBAUD.IsCellEnabled = true;
                    paramDB.IsCellEnabled = true;
                    paramSB.IsCellEnabled = true;
                    paramPARITY.IsCellEnabled = true;
                    paramFC.IsCellEnabled = true;
                    paramCTS.IsCellEnabled = true;
                    paramPORT.IsCellEnabled = true;
                    paramCM.IsCellEnabled = true;
                }
                // All eleven dependent parameters are returned in the same order whichever branch
                // ran, so the caller can refresh their cells. The CHTYPE parameter itself is not
                // added to this list.
                changedParamList.Add(paramIP);
                changedParamList.Add(paramPN);
                changedParamList.Add(paramSELTOUT);
                changedParamList.Add(paramBAUD);
                changedParamList.Add(paramDB);
                changedParamList.Add(paramSB);
                changedParamList.Add(paramPARITY);
                changedParamList.Add(paramFC);
                changedParamList.Add(paramCTS);
                changedParamList.Add(paramPORT);
                changedParamList.Add(paramCM);

            }
            return true;
        }
    }
}
