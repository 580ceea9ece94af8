/*
 * Defines a DLMS tunnel channel that attaches itself under a parent object and exposes its
 * settings as keyed Parameter entries, each carrying a grid cell value, an XML value, a row
 * position and an XML node name. The constructor derives the protocol fields and element key, then
 * builds the row-index table before the parameters, because every parameter looks up its row
 * position in that table by key. ModifyParameter keeps each password cell in step with its
 * authentication mechanism selector: it enables or clears the password and returns it in the
 * changed list, so the caller can refresh that row as well as the edited one.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic; 


namespace EasyConnect.EasyConnectObjects.MeterAPIObjects
{
    class DLMSTunnel : EasyConnect.EasyConnectObjects.Protocols.Channel
    {
        #region Constructor
        /// <summary>
        /// Registers the new channel in parent.ChildList as soon as its key is set, then fills the
        /// row table and the parameters. The parent's Elementkey must be one that
        /// KeyGenerator.GetDeviceID can read, since the child key is built from that device ID.
        /// </summary>
        public DLMSTunnel(GenericObject parent, int channelNo)
        {
            // ProtocolType has to be set before CreateKey below, because the element key is built
            // from it together with the parent's device ID.
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("DLMS_TUNNEL");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("DLMS_TUNNEL");
            string parentDeviceId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, parentDeviceId);
            this.ChannelNo = channelNo;
            Name = ProtocolName;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            // This has to come before InitializeParameters: each parameter reads RowColIndexTable
            // by key, and a missing key makes the Dictionary indexer throw KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region Member Functions
        /// <summary>
        /// Maps each parameter key to its grid row. The counter gives consecutive rows to the keys
        /// that take one, so MSTHDLCPRMS is 0, CLIENTID 1, PASSWD 4, DLMSSLAVEPRMS 5 and LISTENPORT
        /// 11.
        /// </summary>
        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary< string, int>();
            int index = 0;
            RowColIndexTable.Add("MSTHDLCPRMS", index++);
            RowColIndexTable.Add("CLIENTID", index++);
            RowColIndexTable.Add("SERVERID", index++);
            RowColIndexTable.Add("AUTHMECH", index++);
            RowColIndexTable.Add("PASSWD", index++);
            // RESPTIMEOUT gets -1 and does not advance the counter, so DLMSSLAVEPRMS still takes
            // row 5, right after PASSWD at 4.
            RowColIndexTable.Add("RESPTIMEOUT", -1);
            RowColIndexTable.Add("DLMSSLAVEPRMS", index++);
            RowColIndexTable.Add("PUSHCLIENTID", index++);
            RowColIndexTable.Add("PUSHSERVERID", index++);
            RowColIndexTable.Add("SLAVEAUTHMECH", index++);
            RowColIndexTable.Add("SLAVEPASSWD", index++);
            RowColIndexTable.Add("BYPASSRSPTO", index++);
            RowColIndexTable.Add("LISTENPORT", index++);
            // PID also gets -1 instead of a row. Every key used in InitializeParameters must
            // appear here, or its lookup throws.
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Builds the default parameter set: the editable tunnel settings first, then the two
        /// heading rows. Keys must be unique, and each one must already be in RowColIndexTable.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int index = 0;

            param = new Parameter();
            param.Key = "CLIENTID";
            param.CellValue = "16";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Client ID is entered as text and limited by this range entry to 1 through 126; the
            // default is 16.
            param.DisplayList.Add(new TextBoxRange(1,126));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Client ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SERVERID";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 126));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Server ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "AUTHMECH";
            param.CellValue = "LOWEST LEVEL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The grid shows the label, while the XML carries the paired value. That is why
            // CellValue is "LOWEST LEVEL" and XmlInnerText is "0" here.
            param.DisplayList.Add(new ComboBoxRange("LOWEST LEVEL", "0"));
            param.DisplayList.Add(new ComboBoxRange("LOW LEVEL", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Authentication Mechanism";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PASSWD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Starts disabled and empty because AUTHMECH defaults to "0". ModifyParameter enables
            // it only when the mechanism becomes "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            // Response timeout uses the 10 to 600 range from its header text and defaults to 10.
            param = new Parameter();
            param.Key = "RESPTIMEOUT";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(10, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response timeout (10 – 600 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "PUSHCLIENTID";
            param.CellValue = "16";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 126));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Push Client ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PUSHSERVERID";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 126));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Push Server ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SLAVEAUTHMECH";
            param.CellValue = "LOWEST LEVEL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("LOWEST LEVEL", "0"));
            param.DisplayList.Add(new ComboBoxRange("LOW LEVEL", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Slave Authentication Mechanism";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            // Starts disabled for the same reason as PASSWD: SLAVEAUTHMECH defaults to "0", and
            // only a change to "1" enables it.
            param = new Parameter();
            param.Key = "SLAVEPASSWD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BYPASSRSPTO";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(10, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Bypass Response timeout (10 – 600 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + (index++).ToString();
            Parameters.Add(param.Key, param);


            // Unlike the "P"-numbered entries, the listen port has no "Type" XML attribute and
            // uses its key as the XML node name. Its range of 1 through 65535 covers every valid
            // TCP/UDP port number.
            param = new Parameter();
            param.Key = "LISTENPORT";
            param.CellValue = "4059";
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Listen Port";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // PID is disabled and shows an empty cell, yet its XML value is preset to "101". The
            // grid and the XML therefore hold different values for it.
            param = new Parameter();
            param.Key = "PID";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "101";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
 
            #region Heading

            // Heading rows only label sections of the grid. They have XmlIndex -1 and an empty
            // node name, and they take rows 0 and 5 from RowColIndexTable.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Master HDLC Parameters";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable["MSTHDLCPRMS"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "MSTHDLCPRMS";
            Parameters.Add("MSTHDLCPRMS", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "DLMS Slave Parameters";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable["DLMSSLAVEPRMS"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "DLMSSLAVEPRMS";
            Parameters.Add("DLMSSLAVEPRMS", param);
            #endregion
        }

        /// <summary>
        /// Handles an edit of any parameter and returns true in all cases. The mode argument does
        /// not change the outcome. For the two mechanism selectors, the dependent password
        /// parameter is updated first and placed in changedParamList. For any other key, the list
        /// comes back empty.
        /// </summary>
        public override bool  ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "AUTHMECH")
            {
                Parameter passwd = (Parameter)Parameters["PASSWD"];
                // Example: picking "LOW LEVEL" passes "1" and enables PASSWD. Picking "LOWEST
                // LEVEL" passes "0", which disables PASSWD and empties its displayed value.
                if (newXmlValue == "1")
                {
                    passwd.IsCellEnabled = true;
                }
                else
                {
                    passwd.IsCellEnabled = false;
                    passwd.CellValue = string.Empty;
                }
                // The password is reported whether it was enabled or cleared, so the caller can
                // refresh its row either way.
                changedParamList.Add(passwd);              
            }
            if(param.Key == "SLAVEAUTHMECH")
            {
                // Same rule for the slave side, applied to SLAVEPASSWD.
                Parameter passwd = (Parameter)Parameters["SLAVEPASSWD"];
                if (newXmlValue == "1")
                {
                    passwd.IsCellEnabled = true;
                }
                else
                {
                    passwd.IsCellEnabled = false;
                    passwd.CellValue = string.Empty;
                }
                changedParamList.Add(passwd);              
            }




            // The edited parameter stores both forms of the value. GetDisplayValue turns the XML
            // value into the cell text, for example "1" into "LOW LEVEL" for the mechanism combos.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        #endregion
    }
}
