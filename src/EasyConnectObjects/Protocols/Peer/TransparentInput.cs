/*
 * Models one input station of the transparent peer protocol as a grid of eleven configuration
 * parameters and enforces the rules that tie them together. The constructor links the station to
 * its parent, builds the key-to-index table, and then builds the parameters from that table, in
 * that order. ModifyParameter handles each edit: it checks the new XML value against the channel
 * type, port and mode rules and adjusts which cells are enabled. It reports the parameters the
 * grid must redraw through changedParamList, and it stores the value only on the paths that return
 * true. Edits share state through the Parameters dictionary and each parameter's IsCellEnabled
 * flag.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EasyConnect.EasyConnectObjects.Converters;
    using EasyConnect.GlobalData;

    /// <summary>
    /// Class object for the Transparent peer Input.
    /// </summary>
    internal class TransparentInput : Station
    {
        /// <summary>
        /// Maps parameter keys to their row/column index.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransparentInput" /> class. 
        /// </summary>
        /// <param name="parent">
        /// The parent object.
        /// </param>
        /// <param name="stationNo">
        /// The station number.
        /// </param>
        public TransparentInput(GenericObject parent, uint stationNo)
        {
            this.ElementType = ElementType.Input;
            this.ProtocolType = ProtocolList.getProtocol("Transparent_Peer");
            this.ProtocolName = ProtocolList.getProtocolName("Transparent_Peer");

            // The element key is built from the element type, the protocol and the device ID taken
            // from the parent's key, so the key carries the device this input sits under.
            String parentkey = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentkey);

            this.StationNo = stationNo;
            // The station number alone makes the default name, so station 3 becomes "INPUT_3", and
            // the display name starts out the same.
            this.Name = "INPUT_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            // The station adds itself to the parent's child list before its parameters exist, so
            // the parent holds the object while the rest of the constructor is still running.
            parent.ChildList.Add(this);

            // The table must be built first, because InitializeParameters reads it for every
            // RowColIndex. In the reverse order the field is still null and the first lookup
            // fails.
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Initializes the row/column index table.
        /// </summary>
        private void InitRowColIndexTable()
        {
            // The eleven keys get indices 0 to 10 in the order they are added, so CHTYPE is 0,
            // PORT is 2 and SELTOUT is 10. Dictionary.Add throws on a repeated key.
            this.rowColIndexTable = new Dictionary<string, int>();

            int cnt = 0;
            this.rowColIndexTable.Add("CHTYPE", cnt++);
            this.rowColIndexTable.Add("CHMOD", cnt++);
            this.rowColIndexTable.Add("PORT", cnt++);
            this.rowColIndexTable.Add("Parity", cnt++);
            this.rowColIndexTable.Add("BAUD", cnt++);
            this.rowColIndexTable.Add("DB", cnt++);
            this.rowColIndexTable.Add("SB", cnt++);
            this.rowColIndexTable.Add("FC", cnt++);
            this.rowColIndexTable.Add("IP", cnt++);
            this.rowColIndexTable.Add("PN", cnt++);
            // SELTOUT takes the last value of cnt without incrementing it, so an entry added after
            // it would need cnt++ here first.
            this.rowColIndexTable.Add("SELTOUT", cnt);
        }

        /// <summary>
        /// Initialize Parameters.
        /// </summary>
        public override void InitializeParameters()
        {
            // The two counters advance together, so the parameter in position n gets XmlIndex n
            // and node name "P" followed by n+1. CHTYPE becomes index 0 and P1, and SELTOUT
            // becomes index 10 and P11. Reordering the regions below renumbers the XML nodes.
            Parameter param;
            int xmlIndex = 0;
            int paramindex = 1;

            #region IO Point/Channel type

            // The defaults match the state ModifyParameter sets for RS232: the serial cells are
            // enabled, while the mode cell and the three network cells are disabled.
            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232", "RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422", "RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485", "RS485"));
            param.DisplayList.Add(new ComboBoxRange("TCP/IP","TCP/IP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            // The Type attribute uses the same string as the dictionary key and the row/column
            // table key, so all three must change together.
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = this.rowColIndexTable["CHTYPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

            #endregion

            #region IO Point/Channel mode

            param = new Parameter();
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex", "Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex", "Half Duplex"));
            // The mode cell starts disabled because the default channel type is RS232, and
            // ModifyParameter disables the mode for RS232.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Communication Mode";
            param.XmlInnerText = "Full Duplex";
            param.XmlAttributes.Add("Type", "CHMOD");
            param.RowColIndex = this.rowColIndexTable["CHMOD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "CHMOD";
            this.Parameters.Add("CHMOD", param);

            #endregion

            #region IO Port

            param = new Parameter();
            // The default port comes from the nearest Converter ancestor. The choice list below is
            // filled only when the converter is exactly three levels up. Otherwise the list stays
            // empty while the cell still holds this default.
            param.CellValue = ((Converter)this.GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            
            if (this.Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> item in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent.Parent).converterType))
                    param.DisplayList.Add(new ComboBoxRange(item.Key, item.Value));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other parameters, whose display and XML defaults are the same literal
            // text, the port's XML text is derived from its display value through the parameter's
            // own mapping.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "PORT");
            param.RowColIndex = this.rowColIndexTable["PORT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "PORT";
            this.Parameters.Add("PORT", param);

            #endregion

            #region Parity

            param = new Parameter();
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = this.rowColIndexTable["Parity"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "Parity";
            this.Parameters.Add("Parity", param);

            #endregion

            #region BAUD Rate

            param = new Parameter();
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("600", "600"));
            param.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            param.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            param.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            param.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            param.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            param.DisplayList.Add(new ComboBoxRange("38400", "38400"));
            param.DisplayList.Add(new ComboBoxRange("57600", "57600"));
            param.DisplayList.Add(new ComboBoxRange("115200", "115200"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = this.rowColIndexTable["BAUD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "BAUD";
            this.Parameters.Add("BAUD", param);

            #endregion

            #region DataBits

            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("7", "7"));
            param.DisplayList.Add(new ComboBoxRange("8", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = this.rowColIndexTable["DB"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "DB";
            this.Parameters.Add("DB", param);

            #endregion

            #region StopBits

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = this.rowColIndexTable["SB"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "SB";
            this.Parameters.Add("SB", param);

            #endregion

            #region FlowControl

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware", "Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software", "Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = this.rowColIndexTable["FC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "FC";
            this.Parameters.Add("FC", param);

            #endregion

            #region IPAddress

            param = new Parameter();
            // The IP address, port number and timeout start disabled, because ModifyParameter
            // enables them only for the TCP/IP channel type.
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = this.rowColIndexTable["IP"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "IP";
            this.Parameters.Add("IP", param);

            #endregion

            #region PORT Number

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The accepted range 0 to 65535 is the span of a TCP port number, and the default is
            // 0.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PORT Number";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = this.rowColIndexTable["PN"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "PN";
            this.Parameters.Add("PN", param);
            #endregion

            #region SELTOUT

            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range 1 to 10000 matches the header text, and the default of 5 lies inside it.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = this.rowColIndexTable["SELTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramindex++;
            param.Key = "SELTOUT";
            this.Parameters.Add("SELTOUT", param);
            #endregion
        }

        /// <summary>
        /// Modify a parameter.
        /// </summary>
        /// <param name="param">
        /// The parameter.
        /// </param>
        /// <param name="newXmlValue">
        /// The new XML Value.
        /// </param>
        /// <param name="changedParamList">
        /// The changed Param List.
        /// </param>
        /// <param name="mode">
        /// The mode.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is created before any check, so the out parameter is always assigned, even
            // on the early false returns. The list is empty when the edited key has no dependents
            // or when a mode change is rejected.
            changedParamList = new List<Parameter>();
            #region CHTYPE

            if (param.Key == "CHTYPE")
            {
                Parameter param_CHMOD = (Parameter)this.Parameters["CHMOD"];
                Parameter param_PORT = (Parameter)this.Parameters["PORT"];
                Parameter param_PARITY = (Parameter)this.Parameters["Parity"];
                Parameter param_BAUD = (Parameter)this.Parameters["BAUD"];
                Parameter param_DB = (Parameter)this.Parameters["DB"];
                Parameter param_SB = (Parameter)this.Parameters["SB"];
                Parameter param_FC = (Parameter)this.Parameters["FC"];
                Parameter param_IP = (Parameter)this.Parameters["IP"];
                Parameter param_PN = (Parameter)this.Parameters["PN"];
                Parameter param_SELTOUT = (Parameter)this.Parameters["SELTOUT"];
                // This snapshot order must match the order of the Add calls in both rejection
                // blocks. The restore loops pair oldEnabled[i] with changedParamList[i] by
                // position.
                bool[] oldEnabled = new bool[] { param_CHMOD.IsCellEnabled, param_PORT.IsCellEnabled, param_PARITY.IsCellEnabled,
                    param_BAUD.IsCellEnabled, param_DB.IsCellEnabled, param_SB.IsCellEnabled, param_FC.IsCellEnabled,
                    param_IP.IsCellEnabled, param_PN.IsCellEnabled, param_SELTOUT.IsCellEnabled };

                // Every dependent cell is enabled first, and then the ones that do not apply to
                // the new type are switched off. For TCP/IP, the IP, port number and timeout cells
                // stay enabled and the seven serial cells are disabled. For RS485 the reverse
                // holds.
                param_CHMOD.IsCellEnabled = param_PORT.IsCellEnabled = param_PARITY.IsCellEnabled = param_BAUD.IsCellEnabled = param_DB.IsCellEnabled = true;
                param_SB.IsCellEnabled = param_FC.IsCellEnabled = param_IP.IsCellEnabled = param_PN.IsCellEnabled = true;
                param_SELTOUT.IsCellEnabled = true;

                if (newXmlValue.CompareTo("TCP/IP") == 0)
                {
                    param_CHMOD.IsCellEnabled = param_PORT.IsCellEnabled = param_PARITY.IsCellEnabled = false;
                    param_BAUD.IsCellEnabled = param_DB.IsCellEnabled = param_SB.IsCellEnabled = param_FC.IsCellEnabled = false;
                }
                else
                {
                    param_IP.IsCellEnabled = param_PN.IsCellEnabled = false;
                    param_SELTOUT.IsCellEnabled = false;
                }

                // The model is read from the nearest Converter ancestor, while the later checks
                // cast the great-grandparent directly.
                ConverterList converterType = ((Converter)this.GetParent(ElementType.Converter)).converterType;
                if ((converterType == ConverterList.SYNC3000S12R6
                    ||
                                        converterType == ConverterList.SYNC3000S12R4F1

                                        ||
                                        converterType == ConverterList.SYNC3000S12R2F2

                                        ||
                                        converterType == ConverterList.SYNC3000S12R4

                                        ||
                                        converterType == ConverterList.SYNC3000S12R2
                                        ||
                                        converterType == ConverterList.SYNC3000S12R6PDC

                                         ||
                                        converterType == ConverterList.SYNC3000S12R6M2MGateway
                    ))
                {
                    // On these seven models the port rules fire only while the port cell is still
                    // enabled, which at this point means any serial channel type. Com9 to Com12
                    // accept only RS485.
                    if (param_PORT.CellValue == "Com9" || param_PORT.CellValue == "Com10" || param_PORT.CellValue == "Com11" || param_PORT.CellValue == "Com12")
                    {
                        // The enabling pass above has already run, so a rejected change puts the
                        // cells back as they were. Listing every dependent parameter lets the grid
                        // redraw them, and returning false leaves CHTYPE's stored value unchanged.
                        if ((param_PORT.IsCellEnabled == true) && newXmlValue != "RS485")
                        {
                            changedParamList.Add(param_CHMOD);
                            changedParamList.Add(param_PORT);
                            changedParamList.Add(param_PARITY);
                            changedParamList.Add(param_BAUD);
                            changedParamList.Add(param_DB);
                            changedParamList.Add(param_SB);
                            changedParamList.Add(param_FC);
                            changedParamList.Add(param_IP);
                            changedParamList.Add(param_PN);
                            changedParamList.Add(param_SELTOUT);

                            // As a trace, take port Com10 with RS232 chosen. The port cell was
                            // just enabled and the value is not RS485, so all ten flags revert, a
                            // warning is shown and false is returned. Choosing TCP/IP leaves the
                            // port cell disabled, so the same check passes.
                            for (int i = 0; i < oldEnabled.Length; i++)
                                changedParamList[i].IsCellEnabled = oldEnabled[i];

                            // In LOAD mode no dialog appears, but the value is still rejected and
                            // false is returned.
                            if (mode != UpdateType.LOAD)
                                MessageBox.Show(Resource.theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs485, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }

                    // Ports Com5 to Com8 accept only RS232 and follow the same restore pattern.
                    // For example, Com6 with RS485 is rejected, while TCP/IP passes because the
                    // port cell is disabled.
                    if (param_PORT.CellValue == "Com5" || param_PORT.CellValue == "Com6" || param_PORT.CellValue == "Com7" || param_PORT.CellValue == "Com8")
                    {
                        if ((param_PORT.IsCellEnabled == true) && newXmlValue != "RS232")
                        {
                            changedParamList.Add(param_CHMOD);
                            changedParamList.Add(param_PORT);
                            changedParamList.Add(param_PARITY);
                            changedParamList.Add(param_BAUD);
                            changedParamList.Add(param_DB);
                            changedParamList.Add(param_SB);
                            changedParamList.Add(param_FC);
                            changedParamList.Add(param_IP);
                            changedParamList.Add(param_PN);
                            changedParamList.Add(param_SELTOUT);

                            for (int i = 0; i < oldEnabled.Length; i++)
                                changedParamList[i].IsCellEnabled = oldEnabled[i];
                            if (mode != UpdateType.LOAD)
                                MessageBox.Show(Resource.theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs232, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }

                // This runs only after the port rules pass. Disabling the mode for RS232 leaves
                // RS422 and RS485 as the only types whose mode can be edited, because TCP/IP
                // already disabled it above.
                if (newXmlValue == "RS232")
                    param_CHMOD.IsCellEnabled = false;


                // The same seven models as the port rules above. The cast assumes the converter
                // sits three levels up.
                if (((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R4F1
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R2F2
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R4
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R2
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6PDC
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    // The call receives the edited parameter and the new value after the enabled
                    // flags have settled, and before the refresh list is built.
                    modifyChannelType(param, newXmlValue);
                }

                // All ten dependents are reported for redrawing, including those whose enabled
                // flag did not change.
                changedParamList.Add(param_CHMOD);
                changedParamList.Add(param_PORT);
                changedParamList.Add(param_PARITY);
                changedParamList.Add(param_BAUD);
                changedParamList.Add(param_DB);
                changedParamList.Add(param_SB);
                changedParamList.Add(param_FC);
                changedParamList.Add(param_IP);
                changedParamList.Add(param_PN);
                changedParamList.Add(param_SELTOUT);
            }
            #endregion

            #region PORT

            // A port edit gets extra handling only on the seven models. There the channel-type
            // routine runs and the mode and channel-type cells are reported for redrawing. On
            // other models the new port is simply stored below.
            if (param.Key == "PORT")
            {
                Parameter param_CHMOD = (Parameter)this.Parameters["CHMOD"];
                if (((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R4F1
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R2F2
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R4
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R2
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6PDC
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    Parameter param_CHTYPE = (Parameter)this.Parameters["CHTYPE"];
                    modifyChannelType(param, newXmlValue);

                    changedParamList.Add(param_CHMOD);
                    changedParamList.Add(param_CHTYPE);
                }
            }
            #endregion

            #region CHMOD

            // On the seven models, a port of Com9 to Com12 whose cell is enabled accepts only Half
            // Duplex. For example, Com11 with Full Duplex is rejected.
            if (param.Key == "CHMOD")
            {
                if (((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6
                    ||
                    ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType ==
                    ConverterList.SYNC3000S12R4F1

                    ||
                    ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType ==
                    ConverterList.SYNC3000S12R2F2

                    ||
                    ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType ==
                    ConverterList.SYNC3000S12R4
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R2
                    || ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6PDC
                    ||
                    ((EasyConnect.EasyConnectObjects.Converters.Converter)(Parent.Parent.Parent)).converterType ==
                    ConverterList.SYNC3000S12R6M2MGateway
                    )

                {
                    Parameter param_PORT = (Parameter)this.Parameters["PORT"];
                    if (param_PORT.CellValue == "Com9" || param_PORT.CellValue == "Com10" || param_PORT.CellValue == "Com11" || param_PORT.CellValue == "Com12")
                    {
                        if ((param_PORT.IsCellEnabled == true) && newXmlValue != "Half Duplex")
                        {
                            if (mode != UpdateType.LOAD)
                                MessageBox.Show(Resource.theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // No enabled flags were touched in this branch, so the rejection has
                            // nothing to restore and returns with an empty changedParamList.
                            return false;
                        }
                    }
                }
            }

            #endregion

            // Every accepted edit reaches this point, including keys that have no branch above.
            // The display value is derived from the XML value through the parameter's mapping, and
            // both are stored. Rejected edits return earlier, so their stored values stay as they
            // were.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
