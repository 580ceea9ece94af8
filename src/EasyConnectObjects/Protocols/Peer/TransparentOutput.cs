/*
 * Defines the output station of the transparent peer protocol. It attaches itself to a parent
 * element, builds thirteen configuration parameters that appear as grid columns and are written as
 * XML nodes, and validates edits to them. The constructor must build the column-index table before
 * InitializeParameters, because every parameter block looks its key up in that table.
 * ModifyParameter reacts to changes of channel type, port and communication mode: it toggles which
 * cells are editable, rejects port and type combinations that some converter models do not allow,
 * and returns the affected parameters so the caller can refresh them. FillParameterDisplayList
 * supplies the channel-number choices from DNP master channels found under this station's
 * grandparent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    /// <summary>
    /// An output station whose parameter set and edit rules are fixed here; its key, name and
    /// parent link are set once in the constructor.
    /// </summary>
    class TransparentOutput : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid column position, from CHTYPE at 0 to FRAGTIMEOUT at
        /// 12. InitializeParameters reads it for every RowColIndex.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Links the station into parent and fills in its defaults. stationNo also forms the name;
        /// for example, 3 gives "OUTPUT_3".
        /// </summary>
        public TransparentOutput(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.Output;
            ProtocolType = ProtocolList.getProtocol("Transparent_Peer");
            ProtocolName = ProtocolList.getProtocolName("Transparent_Peer");

            // The element key reuses the device id taken from the parent's key and combines it
            // with this element's type and protocol.
            string deviceid = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceid);

            StationNo = stationNo;
            Name = "OUTPUT_" + stationNo;
            displayName = Name;
            // Parent must be set before InitializeParameters runs. The port block there walks up
            // through GetParent and Parent.Parent.Parent.
            Parent = parent;

            parent.ChildList.Add(this);

            // Order matters: InitializeParameters indexes rowColIndexTable, so calling it first
            // would fail on a null dictionary.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive column numbers in insertion order. Dictionary.Add throws if a key is
        /// repeated, so each key may appear only once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            rowColIndexTable.Add("CHTYPE", index++);
            rowColIndexTable.Add("CHMOD", index++);
            rowColIndexTable.Add("PORT", index++);
            rowColIndexTable.Add("Parity", index++);
            rowColIndexTable.Add("BAUD", index++);
            rowColIndexTable.Add("DB", index++);
            rowColIndexTable.Add("SB", index++);
            rowColIndexTable.Add("FC", index++);
            rowColIndexTable.Add("IP", index++);
            rowColIndexTable.Add("PN", index++);
            // SELTOUT takes column 10, ahead of CHNLNAME (11) and FRAGTIMEOUT (12). In
            // InitializeParameters, however, it is added last and gets XmlIndex 12 and node P13,
            // so grid order and XML order differ for these three.
            rowColIndexTable.Add("SELTOUT", index++);
            rowColIndexTable.Add("CHNLNAME", index++);
            rowColIndexTable.Add("FRAGTIMEOUT", index++);
        }

        /// <summary>
        /// Each region builds one Parameter with a default cell value and a matching XML text, an
        /// editor type, a Type attribute equal to its key, a column from rowColIndexTable and the
        /// next XML position. The parameter is then added to Parameters under its key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter parameter;
            // index and nodeindex advance together, so each node name is always "P" followed by
            // XmlIndex + 1; the first parameter is XmlIndex 0, node P1.
            int index = 0;
            int nodeindex = 1;

            #region Channel Type
            // The default RS232 matches the state ModifyParameter produces for RS232: the serial
            // cells are editable, while the mode, IP, port number, channel number and timeout
            // cells are disabled.
            parameter = new Parameter();

            parameter.CellValue = "RS232";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Choosing "Channel" makes ModifyParameter leave only Channel Number and Fragment
            // Timeout editable.
            parameter.DisplayList.Add(new ComboBoxRange("Channel"));
            parameter.DisplayList.Add(new ComboBoxRange("RS232"));
            parameter.DisplayList.Add(new ComboBoxRange("RS422"));
            parameter.DisplayList.Add(new ComboBoxRange("RS485"));
            parameter.DisplayList.Add(new ComboBoxRange("TCP/IP"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Type";
            parameter.XmlInnerText = "RS232";
            parameter.XmlAttributes.Add("Type", "CHTYPE");
            parameter.RowColIndex = rowColIndexTable["CHTYPE"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "CHTYPE";
            Parameters.Add("CHTYPE", parameter);
            #endregion

            #region Communication Mode
            parameter = new Parameter();
            parameter.CellValue = "Full Duplex";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Full Duplex", "Full Duplex"));
            parameter.DisplayList.Add(new ComboBoxRange("Half Duplex", "Half Duplex"));
            // Starts disabled because ModifyParameter also disables the communication mode
            // whenever the type is RS232.
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Communication Mode";
            parameter.XmlInnerText = "Full Duplex";
            parameter.XmlAttributes.Add("Type", "CHMOD");
            parameter.RowColIndex = rowColIndexTable["CHMOD"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "CHMOD";
            Parameters.Add("CHMOD", parameter);
            #endregion

            #region Port
            parameter = new Parameter();

            // The default port is asked from the converter found above this station through
            // GetParent.
            parameter.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            parameter.DisplayControl = GridViewControlType.COMBOBOX;

            // The list of port choices is filled only when the great-grandparent is a converter;
            // otherwise the combo box has no entries.
            if (Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> comPortList in GenericFunctions.GetComPortDisplayList(
                    ((Converters.Converter)Parent.Parent.Parent)
                    .converterType))
                {
                    parameter.DisplayList.Add(new GlobalData.ComboBoxRange(comPortList.Key, comPortList.Value));
                }
            }

            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Port";
            // Unlike the other blocks, which set a literal string, the XML text is derived from
            // the chosen default through GetXmlValue.
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            parameter.XmlAttributes.Add("Type", "PORT");
            parameter.RowColIndex = rowColIndexTable["PORT"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "PORT";
            Parameters.Add("PORT", parameter);
            #endregion

            #region Parity
            parameter = new Parameter();
            parameter.CellValue = "Even";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            parameter.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            parameter.DisplayList.Add(new ComboBoxRange("None", "None"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Parity";
            parameter.XmlInnerText = "Even";
            parameter.XmlAttributes.Add("Type", "Parity");
            parameter.RowColIndex = rowColIndexTable["Parity"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "Parity";
            Parameters.Add("Parity", parameter);
            #endregion

            #region Baud Rate
            parameter = new Parameter();
            parameter.CellValue = "9600";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("600", "600"));
            parameter.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            parameter.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            parameter.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            parameter.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            parameter.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            parameter.DisplayList.Add(new ComboBoxRange("38400", "38400")); 
            parameter.DisplayList.Add(new ComboBoxRange("57600", "57600")); 
            parameter.DisplayList.Add(new ComboBoxRange("115200", "115200")); 

            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Baud Rate";
            parameter.XmlInnerText = "9600";
            parameter.XmlAttributes.Add("Type", "BAUD");
            parameter.RowColIndex = rowColIndexTable["BAUD"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "BAUD";
            Parameters.Add("BAUD", parameter);
            #endregion

            #region Data Bits
            parameter = new Parameter();
            parameter.CellValue = "8";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("7", "7"));
            parameter.DisplayList.Add(new ComboBoxRange("8", "8"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Data Bits";
            parameter.XmlInnerText = "8";
            parameter.XmlAttributes.Add("Type", "DB");
            parameter.RowColIndex = rowColIndexTable["DB"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "DB";
            Parameters.Add("DB", parameter);
            #endregion

            #region Stop Bits
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("1", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("2", "2"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Stop Bits";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "SB");
            parameter.RowColIndex = rowColIndexTable["SB"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "SB";
            Parameters.Add("SB", parameter);
            #endregion

            #region Flow Control
            parameter = new Parameter();
            parameter.CellValue = "None";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("None", "None"));
            parameter.DisplayList.Add(new ComboBoxRange("Hardware", "Hardware"));
            parameter.DisplayList.Add(new ComboBoxRange("Software", "Software"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Flow Control";
            parameter.XmlInnerText = "None";
            parameter.XmlAttributes.Add("Type", "FC");
            parameter.RowColIndex = rowColIndexTable["FC"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "FC";
            Parameters.Add("FC", parameter);
            #endregion

            #region IP Address
            parameter = new Parameter();
            // Stays disabled until the channel type is set to TCP/IP.
            parameter.CellValue = "0.0.0.0";
            parameter.DisplayControl = GridViewControlType.IPADDRESS;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "IP Address";
            parameter.XmlInnerText = "0.0.0.0";
            parameter.XmlAttributes.Add("Type", "IP");
            parameter.RowColIndex = rowColIndexTable["IP"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "IP";
            Parameters.Add("IP", parameter);
            #endregion

            #region PORT Number
            parameter = new Parameter();
            parameter.CellValue = "0";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Accepts the full TCP port range, 0 to 65535.
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "PORT Number";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "PN");
            parameter.RowColIndex = rowColIndexTable["PN"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "PN";
            Parameters.Add("PN", parameter);
            #endregion

            #region Channel Number
            parameter = new Parameter();
            // Starts empty with no choices; FillParameterDisplayList builds the list of channels
            // when it is needed.
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;

            ArrayList SupportedList = new ArrayList();
            SupportedList.Add(ProtocolList.getProtocol("DNP_Serial_Master"));
            SupportedList.Add(ProtocolList.getProtocol("DNP_TCP_Master"));

            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Number";
            parameter.XmlInnerText = string.Empty;
            parameter.XmlAttributes.Add("Type", "CHNLNAME");
            parameter.RowColIndex = rowColIndexTable["CHNLNAME"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "CHNLNAME";
            Parameters.Add("CHNLNAME", parameter);
            #endregion

            #region Fragment Timeout
            parameter = new Parameter();
            // The 2000 ms default lies inside the 0 to 60000 range below. This cell is editable
            // only for the "Channel" type.
            parameter.CellValue = "2000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 60000));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Fragment Timeout (msec)";
            parameter.XmlInnerText = "2000";
            parameter.XmlAttributes.Add("Type", "FRAGTIMEOUT");
            parameter.RowColIndex = rowColIndexTable["FRAGTIMEOUT"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "FRAGTIMEOUT";
            Parameters.Add("FRAGTIMEOUT", parameter);
            #endregion

            #region TCP/IP SELECT Timeout
            // Added last, so it becomes XmlIndex 12 and node P13 even though its grid column is
            // 10.
            parameter = new Parameter();
            parameter.CellValue = "5";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 10000));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Select Timeout (1 – 10000 msec)";
            parameter.XmlInnerText = "5";
            parameter.XmlAttributes.Add("Type", "SELTOUT");
            parameter.RowColIndex = rowColIndexTable["SELTOUT"];
            parameter.XmlIndex = index++;
            parameter.XmlNodeName = "P" + (nodeindex++);
            parameter.Key = "SELTOUT";
            Parameters.Add("SELTOUT", parameter);
            #endregion
        }

        /// <summary>
        /// Returns false to reject an edit. When it does, param keeps its old value because the
        /// assignments at the end are skipped. changedParamList is always a new list naming the
        /// parameters whose enabled state or value the caller should redraw. In LOAD mode no
        /// warning dialogs are shown, but the rules still apply.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "CHTYPE")
            {
                Parameter param_CM = (Parameter)this.Parameters["CHMOD"];
                Parameter param_PORT = (Parameter)this.Parameters["PORT"];
                Parameter param_Parity = (Parameter)this.Parameters["Parity"];
                Parameter param_BR = (Parameter)this.Parameters["BAUD"];
                Parameter param_DB = (Parameter)this.Parameters["DB"];
                Parameter param_SB = (Parameter)this.Parameters["SB"];
                Parameter param_FC = (Parameter)this.Parameters["FC"];
                Parameter param_IP = (Parameter)this.Parameters["IP"];
                Parameter param_PN = (Parameter)this.Parameters["PN"];
                Parameter param_ChannelNumber = (Parameter)this.Parameters["CHNLNAME"];
                Parameter param_FragmentTimeout = (Parameter)this.Parameters["FRAGTIMEOUT"];
                Parameter param_SelectTimeout = (Parameter)this.Parameters["SELTOUT"];
                // Saves the enabled flags in the same order the rejection branches add parameters
                // to changedParamList, so the restore loop can pair them by index. Any change to
                // one order must be made to the other as well.
                bool[] oldEnabled = new bool[] { param_CM.IsCellEnabled, param_PORT.IsCellEnabled, param_Parity.IsCellEnabled,
                    param_BR.IsCellEnabled, param_DB.IsCellEnabled, param_SB.IsCellEnabled, param_FC.IsCellEnabled,
                    param_IP.IsCellEnabled, param_PN.IsCellEnabled, param_ChannelNumber.IsCellEnabled,
                    param_FragmentTimeout.IsCellEnabled, param_SelectTimeout.IsCellEnabled };

                #region Reset column enable property
                // Enables every dependent cell first, so each branch below only has to disable
                // what does not apply to the chosen type.
                param_CM.IsCellEnabled = param_PORT.IsCellEnabled = param_Parity.IsCellEnabled = true;
                param_BR.IsCellEnabled = param_DB.IsCellEnabled = param_SB.IsCellEnabled = param_FC.IsCellEnabled = true;
                param_IP.IsCellEnabled = param_PN.IsCellEnabled = param_ChannelNumber.IsCellEnabled = param_FragmentTimeout.IsCellEnabled = true;
                param_SelectTimeout.IsCellEnabled = true;
                #endregion

                // "Channel" leaves only Channel Number and Fragment Timeout editable.
                if (newXmlValue.CompareTo("Channel") == 0)
                {
                    #region Disable columns
                    param_CM.IsCellEnabled = param_PORT.IsCellEnabled = param_Parity.IsCellEnabled = false;

                    param_BR.IsCellEnabled = param_DB.IsCellEnabled = param_SB.IsCellEnabled = param_FC.IsCellEnabled = false;
                    param_IP.IsCellEnabled = param_PN.IsCellEnabled = false;
                    param_SelectTimeout.IsCellEnabled = false;
                    #endregion
                }
                else if (newXmlValue.CompareTo("TCP/IP") == 0)
                {
                    #region Disable columns
                    // TCP/IP leaves only IP Address, PORT Number and Select Timeout editable.
                    param_CM.IsCellEnabled = param_PORT.IsCellEnabled = param_Parity.IsCellEnabled = false;                    
                    param_BR.IsCellEnabled = param_DB.IsCellEnabled = param_SB.IsCellEnabled = param_FC.IsCellEnabled = false;
                    param_ChannelNumber.IsCellEnabled = param_FragmentTimeout.IsCellEnabled = false;
                    #endregion
                }
                else
                {
                    #region Disable TCP Property
                    // Every other value (RS232, RS422, RS485) keeps the seven serial cells
                    // editable and disables the network, channel and timeout cells.
                    param_IP.IsCellEnabled = param_PN.IsCellEnabled = param_ChannelNumber.IsCellEnabled = param_FragmentTimeout.IsCellEnabled = false;
                    param_SelectTimeout.IsCellEnabled = false;
                    #endregion
                }

                // These converter models restrict which channel types each COM port accepts. The
                // cast requires the great-grandparent to be a Converter; otherwise it throws.
                if (((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6
               || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4F1
               || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2F2
               || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4
               || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2
               || ((Converters.Converter)Parent.Parent.Parent).converterType ==ConverterList.SYNC3000S12R6PDC
               || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    // For Com9, Com10 and Com11 and Com12, the channel type can only be RS485
                    if (param_PORT.CellValue == "Com9" || param_PORT.CellValue == "Com10" || param_PORT.CellValue == "Com11" || param_PORT.CellValue=="Com12")
                    {
                        // After the branches above, PORT is editable only for serial types, so
                        // "Channel" and TCP/IP pass whatever port is set. Example: on Com10, RS232
                        // is rejected, while TCP/IP disables PORT and is accepted.
                        if (param_PORT.IsCellEnabled && newXmlValue != "RS485")
                        {
                            changedParamList.Add(param_CM);
                            changedParamList.Add(param_PORT);
                            changedParamList.Add(param_Parity);
                            changedParamList.Add(param_BR);
                            changedParamList.Add(param_DB);
                            changedParamList.Add(param_SB);
                            changedParamList.Add(param_FC);
                            changedParamList.Add(param_IP);
                            changedParamList.Add(param_PN);
                            changedParamList.Add(param_ChannelNumber);
                            changedParamList.Add(param_FragmentTimeout);
                            changedParamList.Add(param_SelectTimeout);

                            // The reset above has already changed the enabled flags, so they are
                            // restored to their state before the edit before the method rejects
                            // it.
                            for (int i = 0; i < oldEnabled.Length; i++)
                                changedParamList[i].IsCellEnabled = oldEnabled[i];

                            // Skipped while loading so saved configurations load without dialogs;
                            // the value is still refused.
                            if (mode != UpdateType.LOAD)
                                MessageBox.Show(Resource.theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs485, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }

                    // For Com5, Com6, Com7 and Com8, the channel type can only be RS232
                    if (param_PORT.CellValue == "Com5" || param_PORT.CellValue == "Com6" || param_PORT.CellValue == "Com7" || param_PORT.CellValue == "Com8")
                    {
                        // Same check for Com5 to Com8, which accept only RS232. For example, Com6
                        // with RS485 is rejected.
                        if (param_PORT.IsCellEnabled && newXmlValue != "RS232")
                        {
                            changedParamList.Add(param_CM);
                            changedParamList.Add(param_PORT);
                            changedParamList.Add(param_Parity);
                            changedParamList.Add(param_BR);
                            changedParamList.Add(param_DB);
                            changedParamList.Add(param_SB);
                            changedParamList.Add(param_FC);
                            changedParamList.Add(param_IP);
                            changedParamList.Add(param_PN);
                            changedParamList.Add(param_ChannelNumber);
                            changedParamList.Add(param_FragmentTimeout);
                            changedParamList.Add(param_SelectTimeout);

                            for (int i = 0; i < oldEnabled.Length; i++)
                                changedParamList[i].IsCellEnabled = oldEnabled[i];

                            if (mode != UpdateType.LOAD)
                                MessageBox.Show(Resource.theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs232, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }

                #region Disable the Comm. Mode for RS232
                // Applied only after validation has passed, so a rejected edit never reaches this
                // step.
                if (newXmlValue == "RS232")
                    param_CM.IsCellEnabled = false;
                #endregion

                #region Modify Channel Type

                if (((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4F1
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2F2
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6PDC
                || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    // For the restricted models, modifyChannelType is also given the new type
                    // value.
                    modifyChannelType(param, newXmlValue);
                }

                #endregion

                // All twelve dependent parameters are reported because any of their enabled flags
                // may have changed. CHTYPE itself is not added to the list.
                changedParamList.Add(param_CM);
                changedParamList.Add(param_PORT);
                changedParamList.Add(param_Parity);
                changedParamList.Add(param_BR);
                changedParamList.Add(param_DB);
                changedParamList.Add(param_SB);
                changedParamList.Add(param_FC);
                changedParamList.Add(param_IP);
                changedParamList.Add(param_PN);
                changedParamList.Add(param_ChannelNumber);
                changedParamList.Add(param_FragmentTimeout);
                changedParamList.Add(param_SelectTimeout);
            }
            // A port change is never rejected here. For the restricted models it calls
            // modifyChannelType and reports the mode and type as changed so they are redrawn.
            if (param.Key == "PORT")
            {

                Parameter param_CM = (Parameter)this.Parameters["CHMOD"];
                Parameter param_CHTYPE = (Parameter)this.Parameters["CHTYPE"];

                #region Modify Port

                if (((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4F1
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2F2
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6PDC
                || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    modifyChannelType(param, newXmlValue);

                    changedParamList.Add(param_CM);
                    changedParamList.Add(param_CHTYPE);

                }

                #endregion
            }
            // For the restricted models, an editable port of Com9 to Com12 accepts only "Half
            // Duplex". For example, choosing "Full Duplex" on Com11 is refused with a warning
            // outside LOAD mode.
            if (param.Key == "CHMOD")
            {
                #region If port = Com9 or Com10 or Com11 or Com12 can only be half duplex
                if (((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4F1
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2F2
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R4
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R2
                 || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6PDC
                || ((Converters.Converter)Parent.Parent.Parent).converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    Parameter param_PORT = (Parameter)this.Parameters["PORT"];

                    if (param_PORT.CellValue == "Com9" || param_PORT.CellValue == "Com10" || param_PORT.CellValue == "Com11" || param_PORT.CellValue == "Com12")
                    {
                        if (param_PORT.IsCellEnabled && newXmlValue != "Half Duplex")
                        {
                            if (mode != UpdateType.LOAD)
                                MessageBox.Show(Resource.theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                #endregion
            }
            // Reached for every accepted edit, including keys not handled above. The display text
            // is derived from the XML value, and the XML value is stored as given.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }

        /// <summary>
        /// Acts only on CHNLNAME. The list is cleared and rebuilt on each call, so channels that no
        /// longer exist drop out of the choices.
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            if (param.Key == "CHNLNAME")
            {
                param.DisplayList.Clear();
                // Iterate all supported protocol channels available
                foreach (GenericObject channel in Parent.Parent.ChildList)
                {
                    if (channel is Channel)
                    {
                        Channel ch = (Channel)channel;
                        // Serial DNP master channels are always offered; for example, ChannelNo 2
                        // appears as "Channel-2".
                        if (ch.ProtocolType == ProtocolList.getProtocol("DNP_Serial_Master"))
                        {
                            string ChannelNumber = "Channel-" + ch.ChannelNo;
                            param.DisplayList.Add(new ComboBoxRange(ChannelNumber));
                        }
                        else if (ch.ProtocolType == ProtocolList.getProtocol("DNP_TCP_Master"))
                        {
                            // A TCP DNP master channel is hidden once a second master station is
                            // counted, and stations are counted only while the channel's TYPE XML
                            // text is "1". With any other TYPE the count stays 0, so the channel
                            // is always offered.
                            int nStationCount = 0;
                            bool StationLimitReached = false;

                            foreach (GenericObject station in ch.ChildList)
                            {
                                if (station is Station &&
                                    station.ElementType == ElementType.MasterStation &&
                                    ((Parameter)ch.Parameters["TYPE"]).XmlInnerText == "1")
                                {
                                    nStationCount++;
                                    if (nStationCount > 1)
                                    {
                                        StationLimitReached = true;
                                        break;
                                    }
                                }    
                            }
                                
                            // A channel with at most one counted master station is offered as
                            // "Channel-" followed by its number.
                            if (!StationLimitReached)
                            {
                                string ChannelNumber = "Channel-" + ch.ChannelNo;
                                param.DisplayList.Add(new ComboBoxRange(ChannelNumber));
                            }
                        }
                    }
                }
            }
        }
    }
}
