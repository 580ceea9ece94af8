/*
 * Builds the dial-up settings node of a device and its grid parameters, then checks and applies
 * edits to them. The constructor links the node under its parent, fills the key-to-row table and
 * creates the parameters in display order. ModifyParameter is then called once per edit, including
 * loads. It rejects over-long or badly formed values with a message box, writes accepted values
 * into the parameter, and returns any other parameters it rewrote through changedParamList.
 * CONNTYPE and NTPSERVER depend on each other: changing either one can rewrite the other.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class CellularDialUp : GenericObject
    {
         /// <summary>
         /// Maps each parameter key to its grid row; the values match the RowColIndex that
         /// InitializeParameters gives each parameter, with CONRETRY at -1 in both.
         /// </summary>
         protected Dictionary<String, int> RowColIndexTable;  
         private const String RALBETO_PARAM = "RALBETO Parameter";
         private const String NTP_PARAM = "NTP Parameter";
         /// <summary>
         /// Running counter for the hexVal strings; each parameter that gets one takes the current
         /// value and moves the counter on by one.
         /// </summary>
         private int hexVal = 0x28;
        /// <summary>
        /// The parent must be non-null, because this node adds itself to the parent's ChildList
        /// before any parameter exists.
        /// </summary>
        public CellularDialUp(GenericObject parent, String deviceID)
        {
            ElementType = ElementType.CellularDialUp;
            Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            Name = "Dial-up";
            Parent = parent;
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
            hexVal = 0x28;
        }

        /// <summary>
        /// The counter i is not advanced for CONRETRY, so SERVICENUM takes row 2 right after
        /// LINKTYPE at row 1; the two heading rows take 11 and 13.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            RowColIndexTable.Add("DBAUD", i++);
            RowColIndexTable.Add("LINKTYPE", i++);
            RowColIndexTable.Add("CONRETRY", -1);
            RowColIndexTable.Add("SERVICENUM", i++);
            RowColIndexTable.Add("APN", i++);
            RowColIndexTable.Add("PKTCOMPR", i++);
            RowColIndexTable.Add("COMPRTYPE", i++);
            RowColIndexTable.Add("DUSRNAME", i++);
            RowColIndexTable.Add("DPASSWD", i++);
            RowColIndexTable.Add("CONMODE", i++);
            RowColIndexTable.Add("INACTTIMEOUT", i++);
            RowColIndexTable.Add("ACTFILTER", i++);
            RowColIndexTable.Add(RALBETO_PARAM, i++);
            RowColIndexTable.Add("AdminMobileNumber", i++);
            RowColIndexTable.Add(NTP_PARAM, i++);
            RowColIndexTable.Add("CONNTYPE", i++);
            RowColIndexTable.Add("NTPSERVER", i++);
            RowColIndexTable.Add("UPDATETIME", i++);
        }

        /// <summary>
        /// Builds the parameters in grid order using three separate counters: rowCol for grid rows,
        /// xmlIndex for XML order, and hexVal for hex tags. Rows without XML output, such as
        /// headings and CONNTYPE, take XmlIndex -1 and do not advance xmlIndex, so
        /// AdminMobileNumber still gets 12 after ACTFILTER's 11. Calling this a second time would
        /// throw, because Parameters.Add rejects duplicate keys.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int rowCol = 0;
            int xmlIndex = 0;
            param = new Parameter();
            param.Key = "DBAUD";
            param.CellValue = "115200";
            param.dataType = GlobalData.TYPE.STRING;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each entry pairs the text shown in the combo box with the code stored in XML; the
            // default XmlInnerText "10" below is the code of the "115200" entry that CellValue
            // shows.
            param.DisplayList.Add(new ComboBoxRange("200", "1"));
            param.DisplayList.Add(new ComboBoxRange("300", "2"));
            param.DisplayList.Add(new ComboBoxRange("1200", "3"));
            param.DisplayList.Add(new ComboBoxRange("2400", "4"));
            param.DisplayList.Add(new ComboBoxRange("4800", "5"));
            param.DisplayList.Add(new ComboBoxRange("9600", "6"));
            param.DisplayList.Add(new ComboBoxRange("19200", "7"));
            param.DisplayList.Add(new ComboBoxRange("38400", "8"));
            param.DisplayList.Add(new ComboBoxRange("57600", "9"));
            param.DisplayList.Add(new ComboBoxRange("115200", "10"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in bits per second)";
            param.XmlInnerText = "10";
            // ToString("X") writes the counter as uppercase hex with no padding, so DBAUD gets
            // "0X28", LINKTYPE "0X29" and UPDATETIME, the last one, "0X36"; headings and CONNTYPE
            // get no hexVal.
            param.hexVal = "0X" + hexVal++.ToString("X");
            param.RowColIndex = rowCol++;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LINKTYPE";
            param.CellValue = "GPRS";
            param.dataType = GlobalData.TYPE.STRING;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("GPRS", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowCol++;
            param.HeaderText = "Link Type";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "1";
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CONRETRY";
            param.CellValue = "15";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The text box value is limited to the range 1 to 600; dataType INT is set further
            // down.
            param.DisplayList.Add(new TextBoxRange(1, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // CONRETRY is kept out of the grid rows, so rowCol is not advanced here, but it still
            // takes XmlIndex 2 and hexVal "0X2A".
            param.RowColIndex = -1;
            param.HeaderText = "Connect Retry Interval";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.dataType = GlobalData.TYPE.INT;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SERVICENUM";
            param.CellValue = "*99***1#";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // This entry limits the text box length; ModifyParameter separately rejects values
            // longer than 32 characters.
            param.DisplayList.Add(new TextBoxLength(0, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowCol++;
            param.HeaderText = "Service Number";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "APN";
            param.CellValue = "www";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowCol++;
            param.HeaderText = "APN";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PKTCOMPR";
            param.CellValue = "Disable";
            param.dataType = GlobalData.TYPE.STRING;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Packet Compression";
            param.XmlInnerText = "1";
            param.RowColIndex = rowCol++;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMPRTYPE";
            param.CellValue = "PAP";
            param.dataType = GlobalData.TYPE.STRING;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("PAP", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowCol++;
            param.HeaderText = "Compression Type";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "1";
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DUSRNAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowCol++;
            param.HeaderText = "User Name";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DPASSWD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowCol++;
            param.HeaderText = "Password";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "CONMODE";
            param.CellValue = "Always";
            param.dataType = GlobalData.TYPE.STRING;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Always", "1"));
            param.DisplayList.Add(new ComboBoxRange("When Needed", "2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Connection Mode";
            param.XmlInnerText = "1";
            param.RowColIndex = rowCol++;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "INACTTIMEOUT";
            param.CellValue = "600";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 86400));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowCol++;
            param.HeaderText = "Inactivity Time Out(secs)";
            param.XmlIndex = xmlIndex++;
            param.dataType = GlobalData.TYPE.UINT;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ACTFILTER";
            param.CellValue = "Inbound";
            param.dataType = GlobalData.TYPE.STRING;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "0"));
            param.DisplayList.Add(new ComboBoxRange("Inbound", "1"));
            param.DisplayList.Add(new ComboBoxRange("Outbound", "2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Active Filter";
            param.XmlInnerText = "1";
            param.RowColIndex = rowCol++;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            //RALBETO starts

            param = new Parameter();
            // Heading row only: it has no XML node name and no hexVal, and its XmlIndex of -1
            // leaves xmlIndex unchanged.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = RALBETO_PARAM;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowCol++;
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = RALBETO_PARAM;
            Parameters.Add(RALBETO_PARAM, param);

            param = new Parameter();
            param.Key = "AdminMobileNumber";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Admin Mobile Number";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowCol++;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            // RALBETO ends

            // NTP Starts

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = NTP_PARAM;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowCol++;
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = NTP_PARAM;
            Parameters.Add(NTP_PARAM, param);

            // CONNTYPE gets a grid row but XmlIndex -1 and no hexVal; its XmlInnerText code is
            // read by ModifyParameter when it checks NTPSERVER.
            param = new Parameter();
            param.Key = "CONNTYPE";
            param.CellValue = "IP Address";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("IP Address", "1"));
            param.DisplayList.Add(new ComboBoxRange("Host Name", "2"));
            param.XmlInnerText = "1";
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Connection Type";
            param.XmlInnerText = "1";
            param.RowColIndex = rowCol++;
            param.XmlIndex = -1;
            param.XmlNodeName = param.Key;         
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NTPSERVER";
            // This default IP matches the value ModifyParameter restores when CONNTYPE is set to
            // "1", so the two stay in step at startup.
            param.CellValue = "64.4.10.33";
            param.dataType = GlobalData.TYPE.IPADDRESS;
            param.DisplayControl = GridViewControlType.IPADDRESS;          
            param.XmlInnerText = param.CellValue;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "NTP Server";
            param.RowColIndex = rowCol++;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "UPDATETIME";
            param.CellValue = "15";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0,1440));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Update Time (minutes)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowCol++;
            param.XmlIndex = xmlIndex++;
            param.dataType = GlobalData.TYPE.INT;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + hexVal++.ToString("X");
            Parameters.Add(param.Key, param);
            //NTP ends
        }

        /// <summary>
        /// Each check that fails shows a message box and returns false before anything is written,
        /// so param is unchanged and changedParamList is empty. If all checks pass, the last two
        /// lines store the new value, and changedParamList lists the other parameters that were
        /// rewritten. newXmlValue must not be null for the keys with length checks, because Length
        /// is read without a null check.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "DPASSWD")
            {
                // DPASSWD and AdminMobileNumber allow at most 16 characters; a 17-character value
                // is rejected.
                if (newXmlValue.Length > 16)
                {
                    MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 16 characters.", "Invalid length", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == "DUSRNAME" || param.Key == "SERVICENUM" || param.Key == "APN")
            {
                if (newXmlValue.Length > 32)
                {
                    MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 32 characters.", "Invalid length", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == "AdminMobileNumber")
            {
                if (newXmlValue.Length > 16)
                {
                    MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 16 characters.", "Invalid length", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == "NTPSERVER")
            {
                // The 64-character limit applies only while the server cell is a text box, which
                // is the host-name layout set through CONNTYPE. An IP-address cell skips this
                // check.
                if (param.DisplayControl == GridViewControlType.TEXTBOX) 
                {
                    if (newXmlValue.Length > 64)
                    {
                        MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 64 characters.", "Invalid length", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            // Switching connection type replaces the server value with that mode's default rather
            // than keeping the old one. Code "1" restores the IP default and control; any other
            // code switches to a text box with a host-name default. The CONNTYPE value itself is
            // stored by the two lines at the end.
            if (param.Key == "CONNTYPE")
            {
                Parameter tempParam = (Parameter)Parameters["NTPSERVER"];
                if (newXmlValue == "1")
                {
                    tempParam.DisplayControl = GridViewControlType.IPADDRESS;
                    tempParam.XmlInnerText = tempParam.CellValue = "64.4.10.33";
                }
                else
                {
                    tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                    tempParam.XmlInnerText = tempParam.CellValue = "time.windows.com";
                }
                // The server parameter is returned so the caller can redraw the cell whose control
                // and value were just changed.
                changedParamList.Add(tempParam);
            }

            if (param.Key == "NTPSERVER") 
            {
                Parameter tempParam = (Parameter)Parameters["CONNTYPE"];

                // Loads skip these checks so that stored values are accepted as they are; the
                // reconciliation below still runs.
                if (mode != UpdateType.LOAD) 
                {
                    // The check depends on the CONNTYPE code already stored: under "1" a value
                    // like "time.windows.com" is rejected, and under "2" a value that is not a
                    // valid DNS host name is rejected.
                    if (tempParam.XmlInnerText == "1" && !GeneralValidation.isValidAddress(newXmlValue, UriHostNameType.IPv4) )
                    {
                        MessageBox.Show("Please enter a valid IP Address.", param.HeaderText , MessageBoxButtons.OK, MessageBoxIcon.Error);                       
                        return false;
                    }
                    if (tempParam.XmlInnerText == "2" && !GeneralValidation.isValidAddress(newXmlValue, UriHostNameType.Dns))
                    {
                        MessageBox.Show("Please enter a valid host name.", param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Runs in every mode, including load. A value that is not an IP address shows
                // "Host Name" in the connection-type cell and switches the server cell to a text
                // box. The CONNTYPE XmlInnerText is set to "2" to match.
                if (!GeneralValidation.isValidIPAddress(newXmlValue))
                {
                    tempParam.CellValue = "Host Name";                  
                    tempParam.XmlInnerText = "2";
                    param.DisplayControl = GridViewControlType.TEXTBOX;
                    changedParamList.Add(tempParam);
                }
            }           

            // The display text comes from the parameter's own mapping of the XML value, so for
            // combo boxes the cell shows the entry text rather than the code.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }


    }
}
