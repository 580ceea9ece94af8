/*
 * Builds the settings model for one DDNS registration entry: a keyed set of grid parameters for an
 * RFC client, its optional key fields, an HTTP client, and a hidden registration type. The
 * constructor attaches the object to its parent, builds a row-index table, and then fills the
 * parameters. Each parameter gets a grid row, an XML position and a hex code counted up from the
 * shared hexVal field. ModifyParameter handles later edits: it switches which field group is
 * editable when the DNS type changes, rejects over-long text, and otherwise stores both the
 * display value and the XML text.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    /// <summary>
    /// Settings node whose parameters are keyed by strings; section headings are stored as
    /// parameters too, with IsHeading set and no XML node.
    /// </summary>
    class Registration : GenericObject
    {
        /// <summary>
        /// These three strings serve both as heading texts and as dictionary keys for the heading
        /// rows, so they must stay unique among the parameter keys.
        /// </summary>
        private  const string DYNAMICDNSCLIENTRFC = "DYNAMIC DNS CLIENT (RFC CLIENT)";
        private  const string DYNAMICDNSCLIENT = "DYNAMIC DNS CLIENT (HTTP)";
        private  const string SECURITY = "SECURITY (OPTIONAL)";

        /// <summary>
        /// Maps row names to grid row numbers in the same order as the RowColIndex values assigned
        /// in InitializeParameters; a value of -1 marks a row that is not shown in the grid.
        /// </summary>
        protected Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Running counter for the parameter hex codes; each non-heading parameter takes the
        /// current value and then increments it.
        /// </summary>
        private int hexVal = 0x50;

        /// <summary>
        /// The parent must be non-null, since the new object adds itself to the parent's ChildList.
        /// </summary>
        public Registration(GenericObject parent, String deviceID)
        {

            this.ElementType = ElementType.Registration;
            // The key is derived from the element type and the device ID, so each device gets its
            // own registration key.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, deviceID);
            this.Name = "DDNS Registration";

            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            // The counter is reset here because InitializeParameters reads it without resetting
            // it; a second call to InitializeParameters would continue numbering where the first
            // call stopped.
            this.hexVal = 0x50;
            // The row table is built before the parameters; neither step reads the other's result.
            this.InitRowColIndexTable();

            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // The post-increment gives consecutive rows 0 to 12 in insertion order, e.g. DNSTYPE
            // 0, the RFC heading 1, and HOSTNAMEHTTP 12.
            int temp = 0;
            RowColIndexTable.Add("DNSTYPE", temp++);
            RowColIndexTable.Add(DYNAMICDNSCLIENTRFC, temp++);
            RowColIndexTable.Add("SERVERADDR", temp++);
            RowColIndexTable.Add("ZONENAME", temp++);
            RowColIndexTable.Add("HOSTNAME", temp++);
            RowColIndexTable.Add(SECURITY, temp++);
            RowColIndexTable.Add("KEYNAME", temp++);
            RowColIndexTable.Add("KEYDATA", temp++);
            RowColIndexTable.Add(DYNAMICDNSCLIENT, temp++);
            RowColIndexTable.Add("DDNSSERVICE", temp++);
            RowColIndexTable.Add("USRNAME", temp++);
            RowColIndexTable.Add("PASSWD", temp++);
            RowColIndexTable.Add("HOSTNAMEHTTP", temp++);
            // REGTYPE gets -1 instead of a row number, which matches its RowColIndex of -1 below.
            RowColIndexTable.Add("REGTYPE", -1);


        }

        /// <summary>
        /// Three counters run through this method: temp numbers the grid rows (headings included),
        /// xmlindex numbers only the XML-backed parameters (0 to 10), and hexVal produces the
        /// codes. For example, DNSTYPE gets row 0, XML index 0 and code 0X50, and HOSTNAMEHTTP gets
        /// row 12, XML index 10 and code 0X5B.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int temp = 0;
            int xmlindex = 0;
            param = new Parameter();
            param.Key = "DNSTYPE";
            param.CellValue = "RFC Client";
            param.defaultValue = "RFC Client";
            param.dataType = (int)DataType.TYPE_STRING_ENUM;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs the shown text with the XML value, so "RFC Client" is
            // stored as "1" and "HTTP Client" as "2".
            param.DisplayList.Add(new ComboBoxRange("RFC Client", "1"));
            param.DisplayList.Add(new ComboBoxRange("HTTP Client", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DNS Type";
            // The XML value "1" matches the default "RFC Client", so the initial enabled states
            // below (RFC fields on, HTTP fields off) agree with what ModifyParameter sets for any
            // value other than "2".
            param.XmlInnerText = "1";
            // "X" formats the counter as uppercase hex without padding, so 0x50 becomes "0X50" and
            // 0x5A becomes "0X5A".
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            param.RowColIndex = temp++;
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "REGTYPE";
            param.CellValue = "DNS";
            param.defaultValue = "DNS";
            param.dataType = (int)DataType.TYPE_STRING_ENUM;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("DNS", "1"));
            param.DisplayList.Add(new ComboBoxRange("VPN", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Registration Type";
            param.XmlInnerText = "1";
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            // REGTYPE is stored and written to XML (index 1, code 0X51) but gets no grid row.
            param.RowColIndex = -1;
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);



            //for heading
            param = new Parameter();
            // Heading rows take a grid row but have XmlIndex -1 and an empty node name, so they
            // carry no data. This heading also leaves hexVal unchanged.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = DYNAMICDNSCLIENTRFC;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = temp++;
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = DYNAMICDNSCLIENTRFC;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "SERVERADD";
            param.dataType = (int)DataType.TYPE_IPADDRESS;
            param.CellValue = "0.0.0.0";
            param.defaultValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "Server Address";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ZONENAME";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "Zone Name";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HOSTNAME";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "Host Name";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);

            //Securty
            param = new Parameter();
            // This security heading is the same kind of display-only row as the RFC heading above.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = SECURITY;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = temp++;
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = SECURITY;
            this.Parameters.Add(param.Key, param);
            // Unlike the RFC heading, this heading consumes one hex code, so KEYNAME gets 0X56
            // rather than 0X55.
            this.hexVal++;
            param = new Parameter();
            param.Key = "KEYNAME";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "Key Name";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "KEYDATA";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "Key Data";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);


            //for heading
            param = new Parameter();
            // This third heading does not advance hexVal, so DDNSSERVICE follows KEYDATA directly:
            // 0X57, then 0X58.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = DYNAMICDNSCLIENT;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = temp++;
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = DYNAMICDNSCLIENT;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "DDNSSERVICE";
            param.dataType = (int)DataType.TYPE_STRING_ENUM;
            param.CellValue = "http://www.no-ip.com";
            param.defaultValue = "http://www.no-ip.com";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("http://www.no-ip.com", "1"));
            param.DisplayList.Add(new ComboBoxRange("http://www.two-dns.de", "2"));
            // The HTTP group starts disabled because the default DNS type is the RFC client;
            // ModifyParameter enables it when the DNS type becomes "2".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DDNS Service";
            // "1" is the XML value of the first service entry, which is the default shown above.
            param.XmlInnerText = "1";
            param.RowColIndex = temp++;
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "USRNAME"; ;
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "User Name";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PASSWD";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "Password";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HOSTNAMEHTTP";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = temp++;
            param.HeaderText = "Host Name";
            param.XmlIndex = xmlindex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (this.hexVal++).ToString("X");
            this.Parameters.Add(param.Key, param);
        }
        /// <summary>
        /// Returns false, without storing anything, when a length check fails; otherwise it stores
        /// the new value and returns true. changedParamList lists the extra parameters whose state
        /// was changed, and it is filled only for a DNS type change.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is created before any check so that callers always receive a non-null list,
            // even when the method returns false.
            changedParamList = new List<Parameter>();

            // The dictionary lookups below require all nine keys to have been added by
            // InitializeParameters.
            if (param.Key == "DNSTYPE")
            {
                Parameter parkServAdr = (Parameter)this.Parameters["SERVERADD"];
                Parameter parZoneName = (Parameter)this.Parameters["ZONENAME"];
                Parameter parHostName = (Parameter)this.Parameters["HOSTNAME"];
                Parameter parDDNSService = (Parameter)this.Parameters["DDNSSERVICE"];
                Parameter parUsrName = (Parameter)this.Parameters["USRNAME"];
                Parameter parPasswd = (Parameter)this.Parameters["PASSWD"];
                Parameter parKeyName = (Parameter)this.Parameters["KEYNAME"];
                Parameter parKeyData = (Parameter)this.Parameters["KEYDATA"];
                Parameter parHostNameHTTP = (Parameter)this.Parameters["HOSTNAMEHTTP"];

                // Only "2" selects the HTTP client; "1" or any other value falls to the RFC
                // branch.
                if (newXmlValue == "2")
                {
                    parkServAdr.IsCellEnabled =
                    parZoneName.IsCellEnabled =
                    parHostName.IsCellEnabled =
                    parKeyName.IsCellEnabled =
                    parKeyData.IsCellEnabled = false;

                    parDDNSService.IsCellEnabled =
                    parUsrName.IsCellEnabled =
                    parPasswd.IsCellEnabled =
                    parHostNameHTTP.IsCellEnabled = true;

                    // The fields of the group that becomes disabled are reset to their defaults,
                    // so values from the inactive client mode are not kept.
                    parkServAdr.setDefaultvalue();
                    parZoneName.setDefaultvalue();
                    parHostName.setDefaultvalue();
                    parKeyName.setDefaultvalue();
                    parKeyData.setDefaultvalue();
                }
                else
                {
                    // This mirrors the HTTP branch: the RFC and key fields are enabled, and the
                    // HTTP fields are disabled and reset to their defaults.
                    parkServAdr.IsCellEnabled =
                    parZoneName.IsCellEnabled =
                    parHostName.IsCellEnabled =
                    parKeyName.IsCellEnabled =
                    parKeyData.IsCellEnabled = true;

                    parDDNSService.IsCellEnabled =
                    parUsrName.IsCellEnabled =
                    parPasswd.IsCellEnabled =
                    parHostNameHTTP.IsCellEnabled = false;

                    parDDNSService.setDefaultvalue();
                    parUsrName.setDefaultvalue();
                    parPasswd.setDefaultvalue();
                    parHostNameHTTP.setDefaultvalue();
                }
                // All nine fields are reported on either branch, so the caller can refresh every
                // row whose enabled state may have changed.
                changedParamList.Add(parkServAdr);
                changedParamList.Add(parZoneName);
                changedParamList.Add(parHostName);
                changedParamList.Add(parDDNSService);
                changedParamList.Add(parUsrName);
                changedParamList.Add(parPasswd);
                changedParamList.Add(parHostNameHTTP);
                changedParamList.Add(parKeyName);
                changedParamList.Add(parKeyData);
            }

            // The length checks read newXmlValue.Length, so for these keys the value must be
            // non-null. The DNS type has no length check and always falls through to the store
            // step below.
            if ( param.Key == "ZONENAME"  ||  param.Key == "HOSTNAME" ||  param.Key == "KEYNAME" || param.Key == "USRNAME")
            {
                // The limit is inclusive: a 64-character value is accepted and a 65-character
                // value shows the message and is rejected.
                if (newXmlValue.Length > 64)
                {
                    System.Windows.Forms.MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 64 characters.", "Invalid length", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
            }
            // The HTTP host name has a tighter limit of 32 characters than the RFC host name's 64.
            if (param.Key == "HOSTNAMEHTTP")
            {
                if (newXmlValue.Length > 32)
                {
                    System.Windows.Forms.MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 32 characters.", "Invalid length", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
            }
            // Key data values longer than 24 characters are rejected.
            if (param.Key == "KEYDATA")
            {
                if (newXmlValue.Length > 24)
                {
                    System.Windows.Forms.MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 24 characters.", "Invalid length", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
            }
            // Passwords longer than 16 characters are rejected, e.g. a 17-character password shows
            // the message and nothing is stored.
            if (param.Key == "PASSWD")
            {
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(param.HeaderText + "  length exceeds the maximum limit . Please limit the value length to 16 characters.", "Invalid length", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
            }



            // GetDisplayValue converts the XML value into the text shown in the cell, for example
            // "2" into "HTTP Client" for the DNS type combo box. Both fields are updated together,
            // so the cell and the XML stay in step.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
