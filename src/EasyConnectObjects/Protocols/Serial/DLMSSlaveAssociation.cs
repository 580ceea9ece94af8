/*
 * Models one association of a DLMS slave station as a keyed set of grid parameters, each with a
 * display value, a stored XML value, a grid position and an XML node name. The constructor records
 * protocol and element identity, builds the key-to-grid-position table and then creates the
 * parameters. The table has to exist before InitializeParameters reads it. Association number 1
 * gets a filled-in default set; other numbers keep mostly empty values. Save attaches a new
 * association to its station, and ModifyParameter checks address edits and ties the password cell
 * to the authentication mechanism before storing a value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// One association row. Its parameters live in the inherited Parameters collection, keyed by
    /// the same short keys used in rowColIndexTable.
    /// </summary>
    public class DLMSSlaveAssociation : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid position. InitializeParameters looks up every key it
        /// creates here, so a key missing from this table makes the dictionary indexer throw
        /// KeyNotFoundException during construction.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Association number from the constructor. It forms the object's Name and decides whether
        /// InitializeParameters applies the association 1 defaults.
        /// </summary>
        public int AsociationNo;
        /// <summary>
        /// Association count passed in by the creator. It is not used inside this class except to
        /// be copied onto the parent station when Save adds a new association.
        /// </summary>
        private int noOfAssociations;
        /*
         * Member Type  : public
         * Function Name: DLMSSlaveAssociation
         * Arguments    : associationNo, noOfAssociations - int data type variable
         * Return value : void
         * Functionality: It is constructor of "DLMSSlaveAssociation" class 
         */
        public DLMSSlaveAssociation(int associationNo, int noOfAssociations)
        {
            // Both protocol values come from the same "DLMSSlave" lookup, so the type and the
            // display name stay consistent with the slave station.
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("DLMSSlave");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("DLMSSlave");
            this.ElementType = GlobalData.ElementType.Association;
            this.AsociationNo = associationNo;
            // The name is built by plain concatenation, so association 3 becomes "Association3".
            this.Name = "Association" + AsociationNo;
            this.noOfAssociations = noOfAssociations;

            // The order of these two calls matters: InitializeParameters reads rowColIndexTable
            // for every parameter and would hit a null table if it ran first. AsociationNo must
            // also already be set, because the defaults branch checks it.
            InitRowColIndexTable();
            InitializeParameters();
        }
        /*
         * Member Type  : private
         * Function Name: InitRowColIndexTable
         * Arguments    : void - void data type variable
         * Return value : void
         * Functionality: It is used to initialize values of grid row col index
         */
        private void InitRowColIndexTable()
        {
            // A fresh dictionary is built each time. Calling this a second time on the same object
            // replaces the table rather than adding duplicate keys.
            this.rowColIndexTable = new Dictionary<string, int>();
            // Keys that get a real position take the next counter value. The result is OBIS 0,
            // ASNTYPE 1, WPSVR 2, WPCNT 3, ASID 4, ACID 5, APCON 6, AUTHMECH 7, PASSWD 8, CFMNS 9,
            // DLMSVER 10, VER 11 and DESC 12.
            int index = 0;
            rowColIndexTable.Add("OBIS", index++);
            rowColIndexTable.Add("ASNTYPE", index++);
            rowColIndexTable.Add("WPSVR", index++);
            rowColIndexTable.Add("WPCNT", index++);
            rowColIndexTable.Add("ASID", index++);
            rowColIndexTable.Add("ACID", index++);
            rowColIndexTable.Add("APCON", index++);
            rowColIndexTable.Add("AUTHMECH", index++);
            rowColIndexTable.Add("PASSWD", index++);
            rowColIndexTable.Add("CFMNS", index++);
            rowColIndexTable.Add("DLMSVER", index++);
            rowColIndexTable.Add("VER", index++);
            // HISTORY, SNAME, ICLASS and PERM1 all get -1 instead of a counter value. The counter
            // is not advanced for them, so DESC comes straight after VER at 12.
            rowColIndexTable.Add("HISTORY", -1);
            rowColIndexTable.Add("SNAME", -1);
            rowColIndexTable.Add("DESC", index++);
            rowColIndexTable.Add("ICLASS", -1);
            rowColIndexTable.Add("PERM1", -1);
        }
        /*
         * Member Type  : public
         * Function Name: InitializeParameters
         * Arguments    : void - void data type variable
         * Return value : void
         * Functionality: It is used to initialize parameters of association grid
         */
        public override void InitializeParameters()
        {
            Parameter objParameter;
            // xmlIndex and paramNo both advance once per parameter, in creation order. The XML
            // order therefore follows the order of the blocks below, not the grid order. For
            // example, ASNTYPE is XML index 0 and node P1, but grid position 1.
            int xmlIndex = 0;
            // Node names run from P1 to P17 across the seventeen parameters. Inserting or
            // reordering a block renumbers every node name that follows it.
            int paramNo = 1;

            /********************************Association Type*********************************/

            objParameter = new Parameter();
            // The cell is disabled, so the type is set in code (the association 1 defaults below,
            // and the add dialog for a new association) rather than by the user. The stored
            // values are "1" for LN and "2" for SN.
            objParameter.Key = "ASNTYPE";
            objParameter.CellValue = string.Empty;
            objParameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("LN", "1"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("SN", "2"));
            objParameter.IsCellEnabled = false;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Association Type";
            objParameter.XmlInnerText = string.Empty;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            // Each block takes its grid position from the table by its own key, so the Key
            // assignment has to come before this lookup.
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /*********************************OBIS Code***************************************/

            objParameter = new Parameter();
            objParameter.Key = "OBIS";
            objParameter.CellValue = string.Empty;
            objParameter.DisplayControl = GlobalData.GridViewControlType.IPADDRESSV6;
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "OBIS Code";
            objParameter.XmlInnerText = string.Empty;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /********************************Wrapper Port Client******************************/
            
            objParameter = new Parameter();
            objParameter.Key = "WPCNT";
            // Both wrapper ports and the server ID start at "1", inside their 1 to 16384 ranges.
            // Association 1 later overrides only the client port, setting it to 16.
            objParameter.CellValue = "1";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 16384));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Wrapper Port Client";
            // At this point the stored XML text equals the display text. For a textbox the number
            // shown is the number saved.
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /********************************Wrapper Port Server******************************/

            objParameter = new Parameter();
            objParameter.Key = "WPSVR";
            objParameter.CellValue = "1";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The allowed range is only 1 to 16384. ModifyParameter also rejects 127 and 2 to 15
            // for this key, unless the change comes from a load.
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 16384));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Wrapper Port Server";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /***************************Associate Server ID*********************************/

            objParameter = new Parameter();
            objParameter.Key = "ASID";
            objParameter.CellValue = "1";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 16384));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Associate Server ID";
            objParameter.XmlInnerText =objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /****************************Associate Client ID*********************************/

            objParameter = new Parameter();
            objParameter.Key = "ACID";
            objParameter.CellValue = "1";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The client ID has a narrower range of 1 to 126, and the association 1 default of 16
            // falls inside it.
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 126));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Associate Client ID";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /*******************************Application Context*****************************/

            objParameter = new Parameter();
            objParameter.Key = "APCON";
            objParameter.CellValue = string.Empty;
            objParameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("LN_NO_CIPHERING", "1"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("SN_NO_CIPHERING", "2"));
            // Like the association type, the application context is disabled and is filled in by
            // the association 1 defaults and the add dialog.
            objParameter.IsCellEnabled = false;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Application Context";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /*******************************Authentication Mechanism*****************************/

            objParameter = new Parameter();
            objParameter.Key = "AUTHMECH";
            // The display text and the stored value are set as a matching pair from the first list
            // entry, "LOWEST LEVEL" and "0". They must agree, because ModifyParameter compares the
            // stored value, not the text.
            objParameter.CellValue = "LOWEST LEVEL";
            objParameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("LOWEST LEVEL", "0"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("LOW LEVEL", "1"));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Authentication Mechanism";
            objParameter.XmlInnerText = "0";
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /*******************************Password*****************************/

            objParameter = new Parameter();
            objParameter.Key = "PASSWD";
            objParameter.CellValue = string.Empty;
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The password starts disabled to match the default mechanism of "0". ModifyParameter
            // enables it only when the mechanism changes to "1".
            objParameter.IsCellEnabled = false;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Password";
            objParameter.XmlInnerText =  objParameter.CellValue;      
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /****************************Conformance*********************************/

            objParameter = new Parameter();
            // Each conformance option has a power-of-two value, so any combination is a sum of
            // distinct list values.
            objParameter.Key = "CFMNS";
            objParameter.DisplayControl = GlobalData.GridViewControlType.BINARYCHKDCMB;
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("READ", "1048576"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("WRITE", "524288"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("UNCNFM_WRITE", "262144"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("ATTR0_WITH_SET", "32768"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("PRIORITY_SUPPORT", "16384"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("ATTR0_WITH_GET", "8192"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("BLOCKTX_WITH_GET", "4096"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("BLOCKTX_WITH_SET", "2048"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("BLOCKTX_WITH_ACTION", "1024"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("MULTIPLE_REFERENCES", "512"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("INFO_REPORT", "256"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("PARAMETERIZED_ACCESS", "32"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("GET", "16"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("SET", "8"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("SELECTIVE_ACCESS", "4"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("EVENT_NOTIFICATION", "2"));
            objParameter.DisplayList.Add(new GlobalData.ComboBoxRange("ACTION", "1"));
            // The stored value is set first because the display value on the next line is derived
            // from it. 1579037 is the sum of READ, WRITE, BLOCKTX_WITH_GET, BLOCKTX_WITH_SET, GET,
            // SET, SELECTIVE_ACCESS and ACTION (1048576 + 524288 + 4096 + 2048 + 16 + 8 + 4 + 1).
            objParameter.XmlInnerText = "1579037";
            objParameter.CellValue = objParameter.GetDisplayValue(objParameter.XmlInnerText);
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Conformance";
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /****************************DLMS Version*******************************/

            objParameter = new Parameter();
            objParameter.Key = "DLMSVER";
            // The default of 6 is the top of the 1 to 6 range. The display and stored values are
            // written separately but hold the same text.
            objParameter.CellValue = "6";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(1, 6));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "DLMS Version";
            objParameter.XmlInnerText = "6";
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /****************************Interface Class*******************************/

            objParameter = new Parameter();
            // Interface class is disabled and starts empty. It gets a value only through the
            // association 1 defaults below.
            objParameter.Key = "ICLASS";
            objParameter.CellValue = string.Empty;
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.IsCellEnabled = false;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Interface Class";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /****************************Version*******************************/

            objParameter = new Parameter();
            objParameter.Key = "VER";
            objParameter.CellValue = "0";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Version";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /****************************History*******************************/

            objParameter = new Parameter();
            // History keeps its XML slot (P14) even though its grid position is -1.
            objParameter.Key = "HISTORY";
            objParameter.CellValue = "0";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "History";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /****************************Short Name*******************************/

            objParameter = new Parameter();
            // The short name starts empty. Association 1 sets it to "0", the bottom of its 0 to
            // 255 range.
            objParameter.Key = "SNAME";
            objParameter.CellValue = string.Empty;
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Short Name";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);


            /**************************** Description *******************************/

            objParameter = new Parameter();
            objParameter.Key = "DESC";
            objParameter.CellValue = string.Empty;
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Description";
            objParameter.XmlInnerText = objParameter.CellValue;
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            /************************* Permissions **************************************/

            objParameter = new Parameter();
            // Permissions start empty for every association. Only association 1 fills them from
            // DLMSSlaveAccessRights.
            objParameter.Key = "PERM1";
            objParameter.CellValue = "";
            objParameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objParameter.IsCellEnabled = true;
            objParameter.IsHeading = false;
            objParameter.HeaderText = "Permissions";
            objParameter.XmlInnerText = "";
            objParameter.XmlAttributes.Add("Type", objParameter.Key);
            objParameter.RowColIndex = rowColIndexTable[objParameter.Key];
            objParameter.XmlIndex = xmlIndex++;
            objParameter.XmlNodeName = "P" + paramNo++;
            Parameters.Add(objParameter.Key, objParameter);

            // This branch runs only for association number 1, overwriting the blank or generic
            // defaults with a complete set. Each value is written to both CellValue and
            // XmlInnerText so the grid and the saved XML agree. Any other association number keeps
            // the values set above.
            if (AsociationNo == 1)
            {
                ((Parameter)Parameters["OBIS"]).CellValue = "0.0.40.0.0.255";
                ((Parameter)Parameters["OBIS"]).XmlInnerText = "0.0.40.0.0.255";
                ((Parameter)Parameters["ASID"]).CellValue = "1";
                ((Parameter)Parameters["ASID"]).XmlInnerText = "1";
                ((Parameter)Parameters["WPSVR"]).CellValue = "1";
                ((Parameter)Parameters["WPSVR"]).XmlInnerText = "1";
                ((Parameter)Parameters["WPCNT"]).CellValue = "16";
                ((Parameter)Parameters["WPCNT"]).XmlInnerText = "16";
                ((Parameter)Parameters["ACID"]).CellValue = "16";
                ((Parameter)Parameters["ACID"]).XmlInnerText = "16";
                ((Parameter)Parameters["SNAME"]).CellValue = "0";
                ((Parameter)Parameters["SNAME"]).XmlInnerText = "0";
                ((Parameter)Parameters["ASNTYPE"]).CellValue = "LN";
                ((Parameter)Parameters["ASNTYPE"]).XmlInnerText = "1";
                ((Parameter)Parameters["CFMNS"]).CellValue = ((Parameter)Parameters["CFMNS"]).GetDisplayValue("1579037");
                ((Parameter)Parameters["CFMNS"]).XmlInnerText = "1579037";
                ((Parameter)Parameters["APCON"]).CellValue = "LN_NO_CIPHERING";
                ((Parameter)Parameters["APCON"]).XmlInnerText = "1";
                ((Parameter)Parameters["ICLASS"]).CellValue = "15";
                ((Parameter)Parameters["ICLASS"]).XmlInnerText = "15";
                ((Parameter)Parameters["PERM1"]).CellValue = DLMSSlaveAccessRights.GetAccessRightValue("LN");
                ((Parameter)Parameters["PERM1"]).XmlInnerText = DLMSSlaveAccessRights.GetAccessRightValue("LN");  
            }           
        }
        /*
         * Member Type  : public
         * Function Name: Save
         * Arguments    : parent - class data type variable
         *              : isModify - bool data type variable
         * Return value : void
         * Functionality: It is used to Save value DLMS slave object
         */
        public void Save(GenericObject parent, bool isModify)
        {
            // All the work happens only when a new association is added. With isModify set to true
            // the method does nothing: the key, parent and child list stay as they were.
            if (!isModify)
            {
                 // The new key reuses the parent's device ID, so the association's key is derived
                 // from its station's key together with this object's element and protocol types.
                 string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                     Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                ((DLMSSlaveStation)(parent)).noOfAssociations = noOfAssociations;
                // Parent and child links are set together, so the association and its station
                // refer to each other. Calling Save twice with isModify false would add this
                // object to ChildList twice.
                this.Parent = parent;
                parent.ChildList.Add(this);
            } 
        }
        /*
         * Member Type  : public override
         * Function Name: ModifyParameter
         * Arguments    : param, newXmlValue, changedParamList, mode - class data type variable
         * Return value : bool
         * Functionality: It validates overridden parameter 
         */
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // The list is created before any check, so a rejected change still returns an empty,
            // non-null list.
            changedParamList = new List<Parameter>();
            // Address checks are skipped when the mode is LOAD, so values read back from a saved
            // file are accepted even if they fall in the rejected ranges.
            if (param.Key == "WPSVR" && mode != GlobalData.UpdateType.LOAD)
            {
                // This is a string comparison against "127", so only that exact text triggers the
                // broadcast-address message. A non-numeric value reaching the numeric test below
                // makes Convert.ToInt32 throw FormatException.
                if (newXmlValue.CompareTo("127") == 0)
                {
                    MessageBox.Show(Resource.invalidentryfor + " " + param.HeaderText + Resource.isbroadcastaddress);
                    return false;
                }
                else if (Convert.ToInt32(newXmlValue) >= 2 && Convert.ToInt32(newXmlValue) <= 15)
                {
                    MessageBox.Show(Resource.invalidentryfor + " " + param.HeaderText + Resource.isreservedaddress);
                    return false;
                }
            }
            // The server ID gets the reserved-range test only, so 127 is allowed here but not for
            // the server wrapper port.
            if (param.Key == "ASID" && mode != GlobalData.UpdateType.LOAD)
            {
                if (Convert.ToInt32(newXmlValue) >= 2 && Convert.ToInt32(newXmlValue) <= 15)
                {
                    MessageBox.Show(Resource.invalidentryfor + " " + param.HeaderText + Resource.isreservedaddress);
                    return false;
                }
            }
            // The mechanism check runs in every mode, including LOAD, so a loaded mechanism of "1"
            // also enables the password cell.
            if (param.Key == "AUTHMECH")
            {
                Parameter objParameter = ((Parameter)Parameters["PASSWD"]);
                // The password is enabled only for the stored value "1" (LOW LEVEL). Any other
                // value disables it.
                objParameter.IsCellEnabled = (newXmlValue == "1");
                if (!objParameter.IsCellEnabled)
                {
                    // Disabling the password also clears both its display and stored values, so a
                    // password never stays saved under the lowest mechanism.
                    objParameter.CellValue = objParameter.XmlInnerText = string.Empty;
                }
                // The password parameter is returned whether it was enabled or disabled, so the
                // caller can redraw that cell alongside the edited one.
                changedParamList.Add(objParameter);
            }
            // The parameter's own values are updated only after all checks pass. A false return
            // leaves both CellValue and XmlInnerText unchanged.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
