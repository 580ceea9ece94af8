/*
 * Builds the settings model for one dialup connection under a device: a fixed set of serial-line
 * and link parameters (port, baud, service number, APN, authentication, LCP echo, timers, filter),
 * each with a display value, an XML value, a grid position and an editing state. The constructor
 * links the object into its parent's child list, fills the row/column table and then the
 * parameters, in that order, because each parameter reads its grid position from the table by key.
 * When a value changes, ModifyParameter stores it, adjusts the parameters that depend on it and
 * returns them so the caller can refresh their cells. It then rewrites the dialup files through
 * the device controller given at construction. Several defaults and enabled states depend on the
 * converter type of the grandparent object.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class Dialup : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid row/column position, 0 to 22 in insertion order;
        /// InitializeParameters indexes it for every key, so a key missing here makes that lookup
        /// throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Device controller handed to a new DialupDBMgmt on every ModifyParameter call, so the
        /// dialup files are written for this device.
        /// </summary>
        Configuration.DeviceMgmt.DeviceController devctlr;
        /// <summary>
        /// The element key built below does not use this number, only the element type and the
        /// parent's device ID.
        /// </summary>
        public int DialupNumber;

        public Dialup(GenericObject parent, int dialupNo, Configuration.DeviceMgmt.DeviceController devCtrlr)
        {
            ElementType = ElementType.Dialup;
            DialupNumber = dialupNo;
            // The key comes from the element type plus the device ID taken from the parent's key;
            // DialupNumber is not part of it.
            string devID = KeyGenerator.GetDeviceID( parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            DialupNumber = dialupNo;
            Parent = parent;
            // Construction registers this object as a child of its parent as a side effect.
            Parent.ChildList.Add(this);
            // Name and display name are both the enum name of the element type.
            Name= displayName = Convert.ToString(base.ElementType);
            devctlr = devCtrlr;
            // The row/column table must exist before InitializeParameters runs, because every
            // parameter looks up its position there.
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Positions follow insertion order through the post-incremented counter, e.g. Port 0, BAUD
        /// 1, LinkType 8, DebugMessages 22; Dictionary.Add throws ArgumentException if a key is
        /// added twice.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add("Port", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("PARITY", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CM", index++);
            RowColIndexTable.Add("LinkType", index++);
            RowColIndexTable.Add("RetryTime", index++);
            RowColIndexTable.Add("ServiceNumber", index++);
            RowColIndexTable.Add("APNName", index++);
            RowColIndexTable.Add("LCPEchoInterval", index++);
            RowColIndexTable.Add("LCPEchoFailure", index++);
            RowColIndexTable.Add("PacketCompression", index++);
            RowColIndexTable.Add("AuthType", index++);
            RowColIndexTable.Add("ClientName", index++);
            RowColIndexTable.Add("ServerName", index++);
            RowColIndexTable.Add("Password", index++);
            RowColIndexTable.Add("InactivityTimer", index++);
            RowColIndexTable.Add("IdleTimeOut", index++);
            RowColIndexTable.Add("ActiveFilter", index++);
            RowColIndexTable.Add("DebugMessages", index++);
        }
        /// <summary>
        /// Creates the 23 parameters in grid order, each a new Parameter stored in Parameters under
        /// its key. Combo-box parameters keep the display text in CellValue and the paired code in
        /// XmlInnerText; both are set by hand here and have to match one ComboBoxRange pair.
        /// Disabled text boxes hold fixed serial settings that are written out but cannot be
        /// edited.
        /// </summary>
        public override void InitializeParameters()
        {
            #region Parameters Set
            Parameter param;
            // Post-increment from -1 makes each XML index one lower than the grid index: Port gets
            // -1, BAUD 0, CHTYPE 1, and DebugMessages 21.
            int xmlIndex = -1;
            param = new Parameter();

            param.Key = "Port";
            // The default port is asked of the Converter ancestor returned by GetParent, passing
            // this dialup; that result is cast to Converter before the call.
            param.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this) ;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Port choices are filled only when the grandparent is a Converter; otherwise the
            // combo box has no entries while CellValue still holds the default.
            if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> item in GenericFunctions.GetComPortDisplayList(((Converters.Converter)Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(item.Key, item.Value));
                }
                // For SYNC1711 the default is replaced by the internal modem port text; this
                // happens before the XML value is derived below, so display and XML agree.
                if (((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC1711)
                {
                    param.CellValue = "Com2(Internal: Modem)";
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Only Port derives its XML value from the display text through GetXmlValue, since its
            // default is computed; every other parameter sets XmlInnerText directly.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "BAUD";
            // The default 115200 is one of the listed rates, and the XML value is the same text as
            // the display value.
            param.CellValue = "115200";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("200"));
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
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            // Channel type, data bits, stop bits, parity, flow control and channel mode are
            // disabled text boxes: their fixed values go to XML but cannot be changed in the grid.
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "PARITY";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "FC";
            param.CellValue = "Hardware";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "CM";
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel mode";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "LinkType";
            param.CellValue = "GPRS";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Display GPRS with XML 1 must match the first pair; changing LinkType later also
            // rewrites ServiceNumber in ModifyParameter.
            param.DisplayList.Add(new ComboBoxRange("GPRS","1"));
            param.DisplayList.Add(new ComboBoxRange("CDMA", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Type";
            param.XmlInnerText = "1";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "RetryTime";
            param.CellValue = "15";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range 0 to 600 is attached through DisplayList as a TextBoxRange, the
            // same list that combo boxes use for their choices.
            param.DisplayList.Add(new TextBoxRange(0, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Connection Retry Interval (secs)";
            param.XmlInnerText = "15";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "ServiceNumber";
            // This default matches the GPRS link type default; ModifyParameter switches it to #777
            // when CDMA (2) is chosen.
            param.CellValue = "*99***1#";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Service Number";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "APNName";
            param.CellValue = "www";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "APN Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "LCPEchoInterval";
            param.CellValue = "20";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // An interval of 0 disables the LCP Echo Failure cell once this value is modified; the
            // default 20 leaves that cell enabled, as set below.
            param.DisplayList.Add(new TextBoxRange(0, 3600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LCP Echo Interval (secs)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "LCPEchoFailure";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LCP Echo Failure";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "PacketCompression";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // XML codes are 1 for Enable and 0 for Disable, so the default Disable is stored as 0.
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Packet Compression";
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "AuthType";
            param.CellValue = "PAP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Choosing None (3) disables the Password cell in ModifyParameter; the default PAP (1)
            // keeps it enabled, matching the Password setup below.
            param.DisplayList.Add(new ComboBoxRange("PAP", "1"));
            param.DisplayList.Add(new ComboBoxRange("CHAP", "2"));
            param.DisplayList.Add(new ComboBoxRange("None", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Authentication Type";
            param.XmlInnerText = "1";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "ClientName";
            param.CellValue = "user";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Client Name";
            param.XmlInnerText = "user";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "ServerName";
            // Server name and password both start empty in display and XML.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Server Name";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "Password";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "InactivityTimer";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Inactivity Timer";
            param.XmlInnerText = "0";
            // For the SYNC2101M1, M2, M6 and M7 converters the inactivity timer defaults to Enable
            // (1); other converter types, or a grandparent that is not a Converter, keep Disable
            // (0).
            if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                if (((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M1 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M2 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M6 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M7)
                {
                    param.CellValue = "Enable";
                    param.XmlInnerText = "1";
                }
            } 
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "IdleTimeOut";
            param.CellValue = "600";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 86400));
            // Starts disabled and is enabled only for the same four converter types, so it agrees
            // with the InactivityTimer default before any edit, just as ModifyParameter would set
            // it.
            param.IsCellEnabled = false;
            if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                if (((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M1 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M2 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M6 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M7)
                {
                    param.IsCellEnabled = true;
                }
            }
            param.IsHeading = false;
            param.HeaderText = "Idle Time-Out (secs)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "ActiveFilter";
            param.CellValue = "Inbound";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // XML codes carry single quotes around the filter name and None maps to an empty
            // string; the default Inbound is stored as 'inbound'.
            param.DisplayList.Add(new ComboBoxRange("Inbound", "'inbound'"));
            param.DisplayList.Add(new ComboBoxRange("Outbound", "'outbound'"));
            param.DisplayList.Add(new ComboBoxRange("None", ""));
            // Enabled, like IdleTimeOut, only for the four converter types whose inactivity timer
            // defaults to Enable.
            param.IsCellEnabled = false;
            if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                if (((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M1 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M2 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M6 || ((Converters.Converter)Parent.Parent).converterType == GlobalData.ConverterList.SYNC2101M7)
                {
                    param.IsCellEnabled = true;
                }
            }
            param.IsHeading = false;
            param.HeaderText = "Active Filter";
            param.XmlInnerText = "'inbound'";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "DebugMessages";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DebugMessages";
            // Stored as 0 for the default Disable.
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
        }
        /// <summary>
        /// Applies one new XML value to param, then updates the parameters that depend on it and
        /// returns those in changedParamList; param itself is not added. Mode LOAD marks values
        /// read from stored data and skips the client name check, the service number reset and the
        /// warning box. Failure is reported only by exception; otherwise the dialup files are
        /// regenerated and true is returned.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "ClientName" && mode != UpdateType.LOAD)
            {
                // A client name that is empty or only whitespace is rejected before anything is
                // stored, so the parameter keeps its old value.
                if (string.IsNullOrEmpty(newXmlValue.Trim()))
                {
                    throw new Exception(Resource.enteravalidclientname);
                }
            }
            
            // The display text is derived from the XML value through the parameter's own mapping,
            // and both are stored.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "AuthType")
            {
                Parameter pwdParam = (Parameter)Parameters["Password"];
                // Password is editable unless authentication is None (3).
                pwdParam.IsCellEnabled = (param.XmlInnerText == "3") ? false : true;
                changedParamList.Add(pwdParam);
            }
            if (param.Key == "LCPEchoInterval")
            {
                Parameter echoFailParam = (Parameter)Parameters["LCPEchoFailure"];
                // LCP echo failure is editable unless the interval is 0.
                echoFailParam.IsCellEnabled = (param.XmlInnerText == "0") ? false : true;
                changedParamList.Add(echoFailParam);
            }
            // Outside LOAD, GPRS (1) resets the service number to *99***1# and CDMA (2) to #777,
            // replacing any number already entered; any other value leaves it unchanged, though it
            // is still reported as changed. LOAD skips this so a stored number is kept.
            if (param.Key == "LinkType" && mode != UpdateType.LOAD)
            {
                Parameter srvcNoParam = (Parameter)Parameters["ServiceNumber"];
                if (newXmlValue == "1")
                {
                    srvcNoParam.CellValue = srvcNoParam.XmlInnerText = "*99***1#";
                }
                else if (newXmlValue == "2")
                {
                    srvcNoParam.CellValue = srvcNoParam.XmlInnerText = "#777";
                }
                changedParamList.Add(srvcNoParam);
            }
            if (param.Key == "InactivityTimer")
            {
                    Parameter idleParam = (Parameter)Parameters["IdleTimeOut"];
                    Parameter actFiltParam = (Parameter)Parameters["ActiveFilter"];
                    // ActiveFilter is reset to Inbound on every InactivityTimer change, LOAD
                    // included, so when values are loaded ActiveFilter has to be applied after
                    // InactivityTimer or its value is replaced.
                    actFiltParam.CellValue = "Inbound";
                    actFiltParam.XmlInnerText = "'inbound'";
                if (param.XmlInnerText == "1")
                {
                    idleParam.IsCellEnabled = true;
                    actFiltParam.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        // Shown only for edits outside LOAD; an empty text is passed if the
                        // resource string is null.
                        MessageBox.Show((Resource.pleasemakesurethedialupparametersenabledissupportedinthegateway) ?? "", param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (param.XmlInnerText == "0")
                {
                    idleParam.IsCellEnabled = false;
                    actFiltParam.IsCellEnabled = false;
                }

                // Values other than 1 and 0 leave both enabled flags as they were, yet both
                // parameters are still reported as changed.
                changedParamList.Add(idleParam);
                changedParamList.Add(actFiltParam);
            }
            // Every call that gets this far, LOAD included, rewrites the dialup files from the
            // full current state of this object through a new DialupDBMgmt bound to the stored
            // device controller.
            DBManagement.SettingsDBMgmt.DialupDBMgmt dialUpDBMgmt = new DBManagement.SettingsDBMgmt.DialupDBMgmt(devctlr);
            dialUpDBMgmt.CreateDialupFiles(this);
            return true;
        }
        /// <summary>
        /// Returns true when sno contains at least one character other than a digit, * or #, so
        /// true means the number holds a disallowed character: *99***1# gives false, 12a gives
        /// true.
        /// </summary>
        private bool validateServiceNumber(string sno)
        {
            Regex regDigitsOnly = new Regex(@"[^0-9*#]"); 
            return regDigitsOnly.IsMatch(sno);
        }
    }
}
