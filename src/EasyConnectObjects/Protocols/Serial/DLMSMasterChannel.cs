/*
 * Defines one DLMS master channel: a configuration node that sits under a parent object and holds
 * an editable table of serial and DLMS settings. The constructor sets the channel's identity and
 * adds it to its parent's child list. It then builds a map from each setting key to its grid row,
 * and then the parameters themselves, each with a display value, an XML value, a grid row and an
 * XML position. ModifyParameter applies an edit. It keeps related settings consistent, permits at
 * most one PLC-typed DLMS master among its siblings, and pushes PLC enable states down to this
 * channel's children.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A Channel whose parameter set and edit rules are specific to the DLMS master protocol; the
    /// grandparent in the object tree is expected to be a Converter.
    /// </summary>
    class DLMSMasterChannel : Channel
    {
        /// <summary>
        /// The order of steps matters. Parent must be set before InitializeParameters, because the
        /// Port and MFSS parameters read Parent.Parent and the converter above it. RowColIndexTable
        /// must exist before InitializeParameters, because every parameter looks up its row there
        /// by key.
        /// </summary>
        public DLMSMasterChannel(GenericObject parent, int channelNo)
        {

            ProtocolType = ProtocolList.getProtocol("DLMSMaster");
            ProtocolName = ProtocolList.getProtocolName("DLMSMaster");
            // The element key combines this channel's element type and protocol with the device ID
            // taken from the parent's key, so channels under one parent share that ID part.
            string ID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, ID);
            ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // Registering in the parent's child list means the PLC uniqueness scan in
            // ModifyParameter also meets this channel, which it skips by comparing Elementkey.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid row in insertion order: CHTYPE gets 0, CM 1, Port 2
        /// and so on up to OBPRD at 19, giving 20 rows. CHNO, CHSTATE and PID get -1 instead of a
        /// row position. Every key used in InitializeParameters must be present here, or the
        /// indexer lookup there fails.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // Post-increment hands out the current value first, so the first key gets 0.
            int i = 0;
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("CM", i++);
            RowColIndexTable.Add("Port", i++);
            RowColIndexTable.Add("BAUD", i++);
            RowColIndexTable.Add("DB", i++);
            RowColIndexTable.Add("SB", i++);
            RowColIndexTable.Add("Parity", i++);
            RowColIndexTable.Add("FC", i++);
            RowColIndexTable.Add("CTS", i++);
            RowColIndexTable.Add("RETRIES", i++);
            RowColIndexTable.Add("COSEMBUFSIZE", i++);
            RowColIndexTable.Add("LINKBUFFSIZE", i++);
            RowColIndexTable.Add("IFTIMEOUT", i++);
            RowColIndexTable.Add("RESPTIMEOUT", i++);
            RowColIndexTable.Add("ICTTOUT", i++);
            RowColIndexTable.Add("FCW", i++);
            RowColIndexTable.Add("MFSS", i++);
            RowColIndexTable.Add("LFDIR", i++);
            RowColIndexTable.Add("FWMASK", i++);
            RowColIndexTable.Add("OBPRD", i++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Builds the 23 parameters. Grid order comes from RowColIndexTable, but XML order comes
        /// from the order of the blocks below: XmlIndex = i++ stores the old counter and the node
        /// name uses the incremented one. So CHNO is index 0 with node "P1", CHSTATE is 1 with
        /// "P2", CHTYPE is 2 with "P3", and OBPRD ends at 22 with "P23". Moving, inserting or
        /// removing a block renumbers every node name after it.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int i = 0;
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The channel number goes into the XML only, while the grid cell stays empty.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            // RS232 is the default channel type, which is why Channel Mode below starts disabled;
            // ModifyParameter applies the same rule (RS232 disables CM) when the type is edited
            // later.
            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("PLC"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            param = new Parameter();
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable["CM"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "CM";
            Parameters.Add("CM", param);

            param = new Parameter();
            // The default port comes from the ancestor converter. The cast assumes GetParent
            // returns a Converter.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the grandparent is a Converter, each entry
            // built from a key/value pair. Otherwise the list stays empty but the default port
            // value is still set.
            if (Parent.Parent.ElementType == ElementType.Converter)
                foreach (KeyValuePair<string, string> key in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                    param.DisplayList.Add(new ComboBoxRange(key.Key, key.Value));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // XmlInnerText is taken from GetXmlValue only after the display list has been filled,
            // unlike the plain combo boxes, which copy CellValue directly.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "Port");
            param.RowColIndex = RowColIndexTable["Port"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "Port";
            Parameters.Add("Port", param);

            // Eleven rates from 200 to 115200. The default 9600 is also the rate ModifyParameter
            // restores when the channel type leaves PLC, and 115200 is the rate it forces for PLC.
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
            param.DisplayList.Add(new ComboBoxRange("57600"));
            param.DisplayList.Add(new ComboBoxRange("115200"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in Bits per Second)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "BAUD";
            Parameters.Add("BAUD", param);

            // Data bits, stop bits and parity each offer a single choice, matching the values
            // ModifyParameter forces for PLC (8, 1, None).
            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "DB";
            Parameters.Add("DB", param);


            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "SB";
            Parameters.Add("SB", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = RowColIndexTable["Parity"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "Parity";
            Parameters.Add("Parity", param);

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
            param.RowColIndex = RowColIndexTable["FC"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "FC";
            Parameters.Add("FC", param);

            // The upper bound 4294967295 is the largest unsigned 32-bit value; the default delay
            // is 30.
            param = new Parameter();
            param.CellValue = "30"; 
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "CTS";
            Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Offers "0" through "9", ten entries, with "0" as the default.
            for (int j = 0; j < 10; j++)
                param.DisplayList.Add(new ComboBoxRange((j).ToString()));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "RETRIES";
            Parameters.Add("RETRIES", param);

            // The default 100000 lies inside the allowed 10000–1000000 range.
            param = new Parameter();
            param.CellValue = "100000";
            param.DisplayControl = GridViewControlType.TEXTBOX;

            param.DisplayList.Add(new TextBoxRange(10000, 1000000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Cosem buffer size (10000 – 1000000)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "COSEMBUFSIZE");
            param.RowColIndex = RowColIndexTable["COSEMBUFSIZE"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "COSEMBUFSIZE";
            Parameters.Add("COSEMBUFSIZE", param);

            param = new Parameter();
            param.CellValue = "1024";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(128, 2048));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link layer buffer size (128 – 2048)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "LINKBUFFSIZE");
            param.RowColIndex = RowColIndexTable["LINKBUFFSIZE"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "LINKBUFFSIZE";
            Parameters.Add("LINKBUFFSIZE", param);

            // The default of 1000 is the top of its 100–1000 range, not a middle value.
            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(100, 1000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Interframe timeout (100 – 1000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "IFTIMEOUT");
            param.RowColIndex = RowColIndexTable["IFTIMEOUT"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "IFTIMEOUT";
            Parameters.Add("IFTIMEOUT", param);

            // This timeout is counted in seconds, while the interframe, inter-character and
            // first-character values are in milliseconds.
            param = new Parameter();
            param.CellValue = "120";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response timeout (0 – 600 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "RESPTIMEOUT");
            param.RowColIndex = RowColIndexTable["RESPTIMEOUT"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "RESPTIMEOUT";
            Parameters.Add("RESPTIMEOUT", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Inter Char Transmission Delay (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "ICTTOUT");
            param.RowColIndex = RowColIndexTable["ICTTOUT"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "ICTTOUT";
            Parameters.Add("ICTTOUT", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            // Filled once at construction from the converter type (30 or 10) and never enabled for
            // editing, so changing the converter later does not update it here.
            param = new Parameter();//read only
            param.CellValue = getMaximumFileStorageSize();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum File Storage Size (MB)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MFSS");
            param.RowColIndex = RowColIndexTable["MFSS"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "MFSS";
            Parameters.Add("MFSS", param);

            // The key is set first so that the attribute, the row lookup and the dictionary entry
            // below all reuse it.
            param = new Parameter();
            param.Key = "LFDIR";
            param.CellValue = "/home/lite/out/FileHandler";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Local File Directory";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            Parameters.Add(param.Key, param);

            // The grid value is empty while the XML value is fixed. Its row index is -1, like CHNO
            // and CHSTATE.
            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX; 
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "37";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            param.Key = "PID";
            Parameters.Add("PID", param);

            // The single option pairs the display text with the value "1". ModifyParameter tests
            // bit 0 of the stored value to decide whether OBPRD is editable.
            param = new Parameter();
            param.Key = "FWMASK";
            param.CellValue = "On Battery";
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("On Battery", "1"));
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Copy Data to Flash";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            Parameters.Add(param.Key, param);

            // OBPRD starts enabled. After that, only an FWMASK edit through ModifyParameter
            // changes whether it is editable. Its range starts at 1, not 0.
            param = new Parameter();
            param.Key = "OBPRD";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "On Battery Flash Write Period (1-65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + i;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Returns false only when a PLC channel type is refused; otherwise it stores the new value
        /// and returns true. Side effects run before the new value is stored at the end, so
        /// param.XmlInnerText still holds the old value during the checks. changedParamList gets
        /// the other parameters whose values or enabled states this edit touched; the edited
        /// parameter itself is not added.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "CHTYPE")
            {
                #region getting parameters
                Parameter CM = (Parameter)Parameters["CM"];
                Parameter FC = (Parameter)Parameters["FC"];
                Parameter BAUD = (Parameter)Parameters["BAUD"];
                Parameter DB = (Parameter)Parameters["DB"];
                Parameter SB = (Parameter)Parameters["SB"];
                Parameter P = (Parameter)Parameters["Parity"];
                #endregion
                // Channel Mode is editable for RS485 and PLC and locked for RS232.
                if (newXmlValue == "RS232")
                    CM.IsCellEnabled = false;
                else
                    CM.IsCellEnabled = true;
                if (newXmlValue == "PLC")
                {
                    // The uniqueness check runs only in MODIFY mode and only when the type
                    // actually changes. Re-applying PLC to a channel that already has it, or
                    // applying it in any other mode, skips the scan.
                    if (mode == UpdateType.MODIFY)
                        if (newXmlValue != param.XmlInnerText)
                            foreach (GenericObject go in Parent.ChildList)
                                if (go.ElementType == ElementType.Channel && go.ProtocolType == ProtocolList.getProtocol("DLMSMaster") && go.Elementkey != Elementkey)
                                    if (((Parameter)go.Parameters["CHTYPE"]).XmlInnerText == "PLC")
                                    {
                                        // Returns before the new type is stored, so the channel
                                        // keeps its old CHTYPE value and changedParamList stays
                                        // empty.
                                        MessageBox.Show(Resource.youcanconfigureonly1dlmsmasterwithchanneltypeplc, Resource.dlmsmasterchannel, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return false;
                                    }
                    // PLC pins the link to 115200 baud, 8 data bits, 1 stop bit, no parity and no
                    // flow control. It also locks data bits, stop bits, parity and flow control.
                    BAUD.CellValue = BAUD.XmlInnerText = "115200";
                    DB.CellValue = DB.XmlInnerText = "8";
                    SB.CellValue = SB.XmlInnerText = "1";
                    P.CellValue = P.XmlInnerText = "None";
                    FC.CellValue = FC.XmlInnerText = "None";
                    FC.IsCellEnabled = DB.IsCellEnabled = SB.IsCellEnabled = P.IsCellEnabled = false;
                }
                else
                {
                    // Leaving PLC resets only the baud rate and unlocks all five settings; the
                    // others keep their current values. For example, switching from PLC to RS485
                    // changes baud from 115200 to 9600 while data bits, stop bits, parity and flow
                    // control stay 8, 1, None and None.
                    BAUD.CellValue = BAUD.XmlInnerText = "9600";
                    BAUD.IsCellEnabled = DB.IsCellEnabled = SB.IsCellEnabled = P.IsCellEnabled = FC.IsCellEnabled = true;
                }
                #region Modifying Channel state
                // Each child is assumed to carry all five PLC parameters. They are made editable
                // only when the new type is PLC. Each is then passed back through the child's own
                // ModifyParameter with its unchanged XML value, so the child's rules run again.
                // The children's changed lists and return values are discarded and are not merged
                // into changedParamList.
                if (ChildList.Count != 0)
                    foreach (GenericObject go in ChildList)
                    {
                        List<Parameter> changedParams = new List<Parameter>();
                        Parameter PLCCOMMODE = (Parameter)go.Parameters["PLCCOMMODE"];
                        Parameter PLCMAC = (Parameter)go.Parameters["PLCMAC"];
                        Parameter PLCSERIAL = (Parameter)go.Parameters["PLCSERIAL"];
                        Parameter PLCSSAP = (Parameter)go.Parameters["PLCSSAP"];
                        Parameter PLCDSAP = (Parameter)go.Parameters["PLCDSAP"];
                        if(newXmlValue == "PLC")
                            PLCCOMMODE.IsCellEnabled = PLCDSAP.IsCellEnabled = PLCMAC.IsCellEnabled = PLCSERIAL.IsCellEnabled = PLCSSAP.IsCellEnabled = true;
                        else
                            PLCCOMMODE.IsCellEnabled = PLCDSAP.IsCellEnabled = PLCMAC.IsCellEnabled = PLCSERIAL.IsCellEnabled = PLCSSAP.IsCellEnabled = false;
                        go.ModifyParameter(PLCCOMMODE, PLCCOMMODE.XmlInnerText, out changedParams, UpdateType.MODIFY);
                        go.ModifyParameter(PLCMAC, PLCMAC.XmlInnerText, out changedParams, UpdateType.MODIFY);
                        go.ModifyParameter(PLCSERIAL, PLCSERIAL.XmlInnerText, out changedParams, UpdateType.MODIFY);
                        go.ModifyParameter(PLCSSAP, PLCSSAP.XmlInnerText, out changedParams, UpdateType.MODIFY);
                        go.ModifyParameter(PLCDSAP, PLCDSAP.XmlInnerText, out changedParams, UpdateType.MODIFY);
                    }
                #endregion
                // All six serial parameters are reported, whether or not this particular edit
                // changed them.
                changedParamList.Add(CM);
                changedParamList.Add(BAUD);
                changedParamList.Add(DB);
                changedParamList.Add(SB);
                changedParamList.Add(P);
                changedParamList.Add(FC);
                
            }
            // Bit 0 of the mask controls whether the flash write period is editable. For example,
            // "1" or "3" enables OBPRD, while "2" or "0" disables it. An empty value is treated as
            // "0" and is also stored as "0" below. A non-numeric value or one outside the Int16
            // range makes Convert.ToInt16 throw.
            if (param.Key == "FWMASK")
            {
                Parameter OBPRD = (Parameter)Parameters["OBPRD"];
                if (string.IsNullOrEmpty(newXmlValue))
                    newXmlValue = "0";
                if ((Convert.ToInt16(newXmlValue) & 1) == 1)
                    OBPRD.IsCellEnabled = true;
                else
                    OBPRD.IsCellEnabled = false;
                changedParamList.Add(OBPRD);
            }
            // Every key ends here, including those with no special handling: the display value is
            // derived from the XML value, then the XML value is stored.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Returns "30" for the seven converter types listed and "10" for any other. The result is
        /// a string because it is used directly as a cell value. The cast assumes GetParent finds a
        /// Converter ancestor, so the parent chain must be set before this is called.
        /// </summary>
        public string getMaximumFileStorageSize()
        {
            string maximumFileStorageSize=string.Empty;
            Converter parentConverter = (Converter)GetParent(ElementType.Converter);
            if (parentConverter.converterType == ConverterList.KSGL_M || parentConverter.converterType == ConverterList.KSGL_S 
                || parentConverter.converterType == ConverterList.SYNC2000S6R1 || parentConverter.converterType == ConverterList.LITE_G
                || parentConverter.converterType == ConverterList.SYNC2000S6F1 || parentConverter.converterType == ConverterList.SYNC2000S2R1
                || parentConverter.converterType == ConverterList.SYNC1000)
                maximumFileStorageSize = "30";
            else
                maximumFileStorageSize = "10";
            return maximumFileStorageSize;
        }
    }
}
