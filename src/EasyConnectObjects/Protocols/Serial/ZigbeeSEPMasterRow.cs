/*
 * Describes one configuration row of the Zigbee_SEP_Master serial protocol as a set of named
 * Parameter objects, either as a profile row under a station or as a mapped row with a fixed basic
 * type. Construction builds a column-index table first and then the parameters, which read that
 * table. ModifyParameter applies a user edit and cascades it through the dependent choices:
 * cluster, then attribute set, then attribute, then character count, polling and logic settings.
 * It returns the affected parameters to the caller. Save derives the data-type code, the basic
 * type and a two-byte point number from the chosen attribute set and attribute, then links the row
 * into its parent.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class ZigbeeSEPMasterRow: Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column; filled by initRowColIndexTable and read
        /// while each Parameter is created, so it must exist before InitializeParameters runs.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Set only by the profile-row constructor, so it stays null for mapped rows. It is read
        /// only inside the IsProfileRow branches of ModifyParameter, when a logic name is generated
        /// or updated.
        /// </summary>
        private Station parentStation;
        

        /// <summary>
        /// Profile-row constructor. IsDiagPoint and the index table must both be set before
        /// InitializeParameters, because that method reads IsDiagPoint at its end and looks up
        /// every key in the table.
        /// </summary>
        public ZigbeeSEPMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            // Set protocol type and name
            this.ProtocolType = ProtocolList.getProtocol("Zigbee_SEP_Master");
            this.ProtocolName = ProtocolList.getProtocolName("Zigbee_SEP_Master");
           
            // Set row type
           
            this.IsProfileRow = true;
            this.IsDiagPoint = isDiagPoint;

            this.ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;

            parentStation = pStation;

            initRowColIndexTable();
            // Initialize Parameter table
            InitializeParameters();
        }

        /// <summary>
        /// Mapped-row constructor: the row is neither a profile row nor a diagnostic point, carries
        /// the given basic type, and has no parent station.
        /// </summary>
        public ZigbeeSEPMasterRow(BasicTypes basicType)
        {
            this.ProtocolType = ProtocolList.getProtocol("Zigbee_SEP_Master");
            this.ProtocolName = ProtocolList.getProtocolName("Zigbee_SEP_Master");

            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;

            this.ElementType = EasyConnect.GlobalData.ElementType.MappedRow;

            initRowColIndexTable();
            // Initialize Parameter table
            InitializeParameters();
        }

        /// <summary>
        /// Visible keys get consecutive columns 0 to 7 in insertion order, so CLID is column 0 and
        /// Comments is column 7. Reordering these Add calls moves grid columns.
        /// </summary>
        private void initRowColIndexTable()
        {

            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            rowColIndexTable.Add("CLID", index++);
            rowColIndexTable.Add("ATST", index++);
            rowColIndexTable.Add("ATR", index++);
            rowColIndexTable.Add("NPOINTS", index++);
            rowColIndexTable.Add("NATTRIB", index++);
            rowColIndexTable.Add("NCHARS", index++);
            rowColIndexTable.Add("INTR", index++);
            rowColIndexTable.Add("Comments", index++);

            // These keys get -1 instead of a column position. They still need an entry, because
            // InitializeParameters looks up every key it creates and Dictionary throws on a
            // missing key.
            rowColIndexTable.Add("EVENT", -1);
            rowColIndexTable.Add("SELREQ", -1);
            rowColIndexTable.Add("GPC", -1);
            rowColIndexTable.Add("PNO", -1);
            rowColIndexTable.Add("DIAG",-1);
            
        }

        /// <summary>
        /// Adds one Parameter per key, each carrying its display text (CellValue), its stored value
        /// (XmlInnerText), its grid column and its XML position. Creation order matters, since ATST
        /// reads CLID's value. The diagnostic-point block at the end overwrites defaults that were
        /// set earlier.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            // Cluster 
            param = new Parameter();
            param.Key = "CLID";
            param.CellValue = "FC 00 (BELRANO Cluster)";            // initial value
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The stored value is the decimal form of the hex pair in the display text: FC00 hex
            // is 64512 and 0702 hex is 1794.
            param.DisplayList.Add(new ComboBoxRange("FC 00 (BELRANO Cluster)", "64512"));
            param.DisplayList.Add(new ComboBoxRange("07 02 (Simple Metering Cluster)", "1794"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Cluster ID";
             param.XmlInnerText = "64512";            // initial value
            // Only CLID, PNO, NATTRIB and INTR get a Type attribute, numbered key1 to key4 in that
            // order.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            // XmlIndex orders the XML output independently of the grid column. ATST is 0, ATR is 1
            // and CLID is 2, although CLID is grid column 0.
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Attribute Set Type 
            param = new Parameter();
            param.Key = "ATST";
            param.CellValue = string.Empty;            // initial value
            param.DisplayControl = GridViewControlType.COMBOBOX;
             // ATST's choices depend on the cluster, so CLID must already be in Parameters here.
             // With the default cluster this yields the attribute sets for 64512.
             param.DisplayList = ZigbeeSEPMasterRowDataType.GetRowAttributeSetIdList(((Parameter)Parameters["CLID"]).XmlInnerText);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Attribute Set Identifier";
            param.XmlInnerText = string.Empty;            // initial value
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // get Attribute ID
            param = new Parameter();
            // ATR starts with no choices; ModifyParameter fills its list once an attribute set is
            // picked.
            param.Key = "ATR";
            param.CellValue = string.Empty;            // initial value
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Attribute";
            param.XmlInnerText = string.Empty;            // initial value
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            

            // Start Address
            param = new Parameter();
            // The value typed here does not survive a save: fillKeyParameters overwrites PNO's
            // XmlInnerText from the attribute set and attribute codes, or with 65535 for a
            // diagnostic point.
            param.Key = "PNO";
            param.CellValue = string.Empty;            // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0,65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = string.Empty;            // initial value
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            // Number of Points 
            param = new Parameter();
            // Fixed at 1 and not editable.
            param.Key = "NPOINTS";
            param.CellValue = "1";            // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = param.CellValue;            // initial value
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

          
          


            // Number of Characters 
            param = new Parameter();
            // Starts at 0 and disabled. ModifyParameter sets it to 20, 12 or 100, and enables it,
            // when the chosen attribute needs a character length.
            param.Key = "NCHARS";
            param.CellValue = "0";            // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1,100));
            
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Characters";
            param.XmlInnerText = "0";            // initial value
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Number of Attributes
            param = new Parameter();
            // Disabled by default. Picking "Billing History" as the attribute set enables it, and
            // "Power On/Off" sets it to 255.
            param.Key = "NATTRIB";
            param.CellValue = "1";            // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1,20));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Attributes";
            param.XmlInnerText = param.CellValue;            // initial value
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

              // Polling Interval 
            param = new Parameter();
            // The stored value is the same string as the display text. The accepted range is 0 to
            // 4147200.
            param.Key = "INTR";
            param.CellValue = "100";
                // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4147200));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling Interval (sec)";
            param.XmlInnerText = param.CellValue;            // initial value
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Enable Event
            param = new Parameter();
            // EVENT and SELREQ below start as disabled combo boxes holding False, stored as "0".
            param.Key = "EVENT";
            param.CellValue = "False";            // initial value
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Event";
            param.XmlInnerText = "0";            // initial value
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Is Selected 
            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = "False";            // initial value
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = "0";            // initial value    // value:: 1 ="IsSelect is true", 0 = "IsSelect is false"
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            
            // Remark
            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;       // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;    // initial value
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Holds the data-type code. Save overwrites it from the attribute via GetGpcNumber,
            // and BasicType is then derived from it.
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;       // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";    
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            
            // DIAG
            param = new Parameter();
            // DIAG is written to XML only for diagnostic points. For other rows the else branch
            // below sets XmlIndex to -1 and clears the value.
            param.Key = "DIAG";
            param.CellValue = string.Empty;            // initial value
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "";
            param.XmlInnerText = "1";            // initial value
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // A diagnostic point is preset to the FC00 cluster's Meter Information / Meter Status
            // attribute, with PNO stored as 65535 and GPC as 12. The PNO display cell stays blank
            // while its stored value is set.
            if (this.IsDiagPoint)
            {
                ((Parameter)Parameters["CLID"]).CellValue = "FC 00 (BELRANO Cluster)";
             ((Parameter)Parameters["CLID"]).XmlInnerText = "64512"; 
                ((Parameter)Parameters["ATST"]).CellValue = "Meter Information";
                ((Parameter)Parameters["ATST"]).XmlInnerText = "FFFF";
                ((Parameter)Parameters["ATR"]).CellValue = "Meter Status";
                ((Parameter)Parameters["ATR"]).XmlInnerText = "Meter Status";
                ((Parameter)Parameters["PNO"]).CellValue = string.Empty;
                ((Parameter)Parameters["PNO"]).XmlInnerText = "65535";
                ((Parameter)Parameters["Comments"]).CellValue = "Diagnostic Point";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Diagnostic Point";
                ((Parameter)Parameters["SELREQ"]).CellValue = string.Empty;
                ((Parameter)Parameters["SELREQ"]).XmlInnerText = string.Empty;
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                ((Parameter)Parameters["GPC"]).CellValue = "12";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "12";
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
        }

        /// <summary>
        /// Saves a directly configured row. The order matters: GPC must be recomputed from ATR
        /// before BasicType is derived from it, and PNO is refilled on every call. Only a new row
        /// (isModify false) gets a key and is attached to the parent.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Once this row is mapped or has children, saving a modification that would change its
            // basic type is rejected, because dependents rely on the type they were configured
            // with. GPC is recomputed only below, so the check derives the new type from the
            // attribute.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != ZigbeeSEPMasterRowDataType.GetBasicType(ZigbeeSEPMasterRowDataType.GetGpcNumber(((Parameter)Parameters["ATR"]).XmlInnerText)))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }


            Parameter TNA = ((Parameter)this.Parameters["ATST"]);
            
            Parameter ATR = ((Parameter)this.Parameters["ATR"]);
            Parameter GPC = ((Parameter)this.Parameters["GPC"]);
            // GPC is refreshed from the current attribute on every save, so its stored value
            // always follows ATR at save time.
            GPC.XmlInnerText = ZigbeeSEPMasterRowDataType.GetGpcNumber(ATR.XmlInnerText);
            // Recomputes PNO from ATST and ATR. For example, "Maximum Demand" (2) with "TZ2
            // Maximum Demand" (2) gives 0x0202, which is 514.
            fillKeyParameters();

            BasicType = ZigbeeSEPMasterRowDataType.GetBasicType(GPC.XmlInnerText);

            // A new row gets an element key built from the device ID in the parent's key, and is
            // appended to the parent's ChildList. A modified row is already there and is not added
            // again.
            if (!isModify)
            {
                string deviceElemetkey = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceElemetkey);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // Number and name are reassigned even on modify, so a moved row is renamed; rowNo 5
            // gives "Row5".
            RowNumber = rowNo;
            Name ="Row"+ rowNo;
        }

        /// <summary>
        /// Saves a row mapped from another row. It derives GPC, PNO and BasicType like the other
        /// overload but skips the basic-type check. Number, name, key, parent and the two-way
        /// mapping link are set only for a new row; on modify they stay unchanged.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter TNA = ((Parameter)this.Parameters["ATST"]);
            
            Parameter ATR = ((Parameter)this.Parameters["ATR"]);
            Parameter GPC = ((Parameter)this.Parameters["GPC"]);
            GPC.XmlInnerText = ZigbeeSEPMasterRowDataType.GetGpcNumber(ATR.XmlInnerText);
            fillKeyParameters();

            BasicType = ZigbeeSEPMasterRowDataType.GetBasicType(GPC.XmlInnerText);
          

            if (!isModify)
            {
                RowNumber = rowNo;
                string deviceElemetkey = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceElemetkey);
                Name = "Row"+rowNo;
                Parent = parent;
                parent.ChildList.Add(this);

                // The link is stored on both sides: this row's MapFrom and the source's
                // MappedRows. That MappedRows count is what blocks a basic-type change in the
                // other Save.
                MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }


        /// <summary>
        /// Writes newXmlValue into param, then resets the parameters that depend on it and collects
        /// them in changedParamList so the caller can refresh them. LOAD and MODIFY modes keep
        /// dependent stored values and only rebuild choice lists and enabled states. Other modes,
        /// such as INSERT, also blank or default those values. Always returns true.
        /// </summary>
        public override bool  ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string empty = string.Empty;
            // Logic keys are handled by the shared base routine; its changes are added first, and
            // the stored and display values are still set below.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // The display text is taken from the new value through the parameter's own lookup, so
            // a combo value such as "1794" shows as its list label.
            param.CellValue = param.GetDisplayValue(newXmlValue);    // set display text
            param.XmlInnerText = newXmlValue;                   // set xml value

            Parameter clusterId, attributeType, attributeId, pollingTime, numAttributes, numChars;

            // A new cluster replaces the attribute-set choices. Outside LOAD and MODIFY, the
            // attribute set and attribute are also cleared, together with the attribute's choices,
            // because they belonged to the old cluster.
            if (param.Key == "CLID")
            {
                // Resetting parameters in the rows
                clusterId = (Parameter)this.Parameters["CLID"];
                attributeType = (Parameter)this.Parameters["ATST"];
                attributeId = (Parameter)this.Parameters["ATR"];
                 attributeType.DisplayList = ZigbeeSEPMasterRowDataType.GetRowAttributeSetIdList(newXmlValue);
                // Updating XML Values
                if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                {
                    // Chained assignments write the same empty string to both the stored and the
                    // display value.
                    attributeId.DisplayList.Clear();
                    string str;
                    attributeType.XmlInnerText = str = empty;
                    attributeType.CellValue = str;
                    string str1;
                    attributeId.XmlInnerText = str1 = empty;
                    attributeId.CellValue = str1;
                }

                // Both are reported as changed even in LOAD and MODIFY, where only the ATST list
                // was rebuilt.
                changedParamList.Add(attributeType);
                changedParamList.Add(attributeId);
          }

            // A new attribute set replaces the attribute choices. The number of attributes is
            // editable only for "Billing History", whatever the mode.
            if (param.Key == "ATST")
            {
                // Resetting parameters in the rows
                attributeType = (Parameter)this.Parameters["ATST"];
                attributeId = (Parameter)this.Parameters["ATR"];
                 numAttributes = (Parameter)this.Parameters["NATTRIB"];
                 attributeId.DisplayList = ZigbeeSEPMasterRowDataType.GetAttributeList(newXmlValue);

                // Updating XML Values
                if (newXmlValue=="Billing History")
                    numAttributes.IsCellEnabled = true;
                else
                    numAttributes.IsCellEnabled = false;
                 
                // Outside LOAD and MODIFY, the attribute count is reset to 255 for "Power On/Off"
                // and to 1 for any other set, and the previously chosen attribute is cleared.
                if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                {
                    string str;
                    if (newXmlValue == "Power On/Off")
                    {
                        numAttributes.XmlInnerText = str = "255";
                        numAttributes.CellValue = str;
                    }
                    else
                    {
                        numAttributes.XmlInnerText = str = "1";
                        numAttributes.CellValue = str;
                    }
                    attributeId.XmlInnerText = str = empty;
                    attributeId.CellValue = str;
                }
                changedParamList.Add(attributeId);
                changedParamList.Add(numAttributes);
            }

            // A new attribute decides the polling-interval state and the character count, and on
            // profile rows the logic settings and logic name. The character count is set in every
            // mode, including LOAD and MODIFY.
            if (param.Key == "ATR")
            {
                attributeType = (Parameter)this.Parameters["ATST"];
                attributeId = (Parameter)this.Parameters["ATR"];             
                pollingTime = (Parameter)this.Parameters["INTR"];
                numChars = (Parameter)this.Parameters["NCHARS"];


                // Polling interval is disabled only for "Meter Information Update".
                if (newXmlValue == "Meter Information Update")
                    pollingTime.IsCellEnabled = false;
                else
                    pollingTime.IsCellEnabled = true;
                numChars.IsCellEnabled = true;
               
                    // Character count by attribute: 20 for "Serial Number" and "Make Code"; 12 for
                    // the timestamp attributes, "Meter Time" and "Tamper 9"; 100 for "Meter
                    // Information Update".
                    if (newXmlValue == "Serial Number" || newXmlValue == "Make Code")
                    {
                        string str;
                        numChars.XmlInnerText = str = "20";
                        numChars.CellValue = str;
                    }
                    else if (newXmlValue == "Maximum Demand Of Current Month Timestamp" || newXmlValue =="Meter Time" || newXmlValue =="TZ1 Maximum Demand Timestamp" || newXmlValue =="TZ2 Maximum Demand Timestamp" || newXmlValue =="TZ3 Maximum Demand Timestamp" || newXmlValue =="TZ4 Maximum Demand Timestamp" || newXmlValue =="Tamper 9")
                    {
                        string str;
                        numChars.XmlInnerText = str = "12";
                        numChars.CellValue = str;
                    }
                    else if (newXmlValue == "Meter Information Update")
                    {
                        string str;
                        numChars.XmlInnerText = str = "100";
                        numChars.CellValue = str;
                    }
                    else
                    {
                        // Every other attribute has no character length: the count is disabled
                        // again and set to 0.
                        numChars.IsCellEnabled = false;
                        string str;
                        numChars.XmlInnerText = str = "0";
                        numChars.CellValue = str;
                    }
                if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                {
                    // Outside LOAD and MODIFY, the display text is made equal to the stored value,
                    // replacing the list label set above.
                    attributeId.CellValue = attributeId.XmlInnerText;
                }

                // Only profile rows carry logic settings; mapped rows skip this and the NAME
                // block.
                if (IsProfileRow)
                {
                    BasicTypes bType = ZigbeeSEPMasterRowDataType.GetBasicType(ZigbeeSEPMasterRowDataType.GetGpcNumber(newXmlValue));
                    Parameter logicEn = (Parameter)this.Parameters["LOGICEN"];

                    // Logic is offered only for digital or analog input and output types, derived
                    // from the new attribute's GPC code. Its current values are fetched through
                    // the shared routine.
                    if (bType == BasicTypes.DIGITAL_OUTPUT || bType == BasicTypes.DIGITAL_INPUT || bType == BasicTypes.ANALOG_OUTPUT || bType == BasicTypes.ANALOG_INPUT)
                    {
                        logicEn.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(bType, this, mode));
                    }
                    else
                    {
                        // For any other basic type, logic is forced off ("Disable", stored "0"),
                        // and the shared routine is run with "0" so its dependent parameters
                        // follow.
                        logicEn.IsCellEnabled = false;
                        logicEn.CellValue = "Disable";
                        logicEn.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicEn, "0", this, mode));
                    }

                    changedParamList.Add(logicEn);
                }

                if (IsProfileRow)
                {
                    Parameter logicName = (Parameter)this.Parameters["NAME"];

                    // NAME may be absent from Parameters, so this block runs only when it exists.
                    if (logicName != null)
                    {
                        logicName.IsCellEnabled = true;

                        // On INSERT, an empty name gets a default built from the parent station.
                        // Because INSERT is neither LOAD nor MODIFY, that new name is then also
                        // passed through updateLogicName below.
                        if (mode == EasyConnect.GlobalData.UpdateType.INSERT)
                            if (string.IsNullOrEmpty(logicName.XmlInnerText))
                            {
                                logicName.CellValue = logicName.XmlInnerText = generateDefLogicName(parentStation);
                            }

                        //if not in mode load/modify modify the logic name
                        if ((mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                                && !string.IsNullOrEmpty(logicName.XmlInnerText))
                        {
                            // A non-empty name is rewritten by updateLogicName with the arguments
                            // 1 and 1 and the parent station. The stored and display values
                            // receive the same result.
                            logicName.XmlInnerText = logicName.CellValue = updateLogicName(logicName.XmlInnerText, 1, 1, parentStation);
                        }

                        changedParamList.Add(logicName);
                    }
                }

                changedParamList.Add(attributeId);
               changedParamList.Add(pollingTime);
                changedParamList.Add(numChars);
            }
            return true;
        }

        /// <summary>
        /// Packs the attribute-set code into the high byte of PNO and the attribute code into the
        /// low byte, then stores the result in decimal. Diagnostic points ignore this and always
        /// get 65535.
        /// </summary>
        private void fillKeyParameters()
        {
            Parameter atst = (Parameter)Parameters["ATST"];
            Parameter atr = (Parameter)Parameters["ATR"];
            Parameter pno = (Parameter)Parameters["PNO"];

            byte[] pnoArr = new byte[2];
            pnoArr[0] = getAttribSetType();
            pnoArr[1] = getAttribType();

            uint tmp = 0;
            uint pnoInt = 0;
            // Each pass shifts the result left by one byte and ORs in the next code. With "Tamper
            // Informations" (3) and "Tamper 3" (0x20), the result is 0x0320, which is 800.
            for (int i = 0; i < 2; i++)
            {
                tmp = Convert.ToUInt32(pnoArr[i]);
                pnoInt <<= 8;
                pnoInt |= tmp;
            }

            pno.XmlInnerText = Convert.ToString(pnoInt);
            // The diagnostic override is applied last, so it wins over the computed value.
            if (IsDiagPoint)
            {
                pno.XmlInnerText = "65535";
            }
        }

        /// <summary>
        /// Maps the stored attribute-set name to its high-byte code 0 to 7. Several names share a
        /// code: for example, "Meter Information" and "Reading Information Set" are both 0.
        /// </summary>
        private byte getAttribSetType()
        {
            Parameter atst = (Parameter)Parameters["ATST"];
            byte type = 0;
            switch (atst.XmlInnerText)
            {
                case "Meter Information": case "Reading Information Set":
                    type = 0;
                    break;
                case "Billing History": case "Cumulative Active Energy":
                    type = 1;
                    break;
                case "Maximum Demand": case "Meter Status":
                    type = 2;
                    break;
                case "Tamper Informations": case "Formatting":
                    type = 3;
                    break;
                case "Time Zone wise Active Energy":
                    type = 4;
                    break;
                case "Time Zone wise Maximum Demand":
                    type = 5;
                    break;
                case "Load Profile":
                    type = 6;
                    break;
                case "Power On/Off":
                    type = 7;
                    break;
            }
            // A name not listed, including an empty string, falls through to 0, the same code as
            // "Meter Information".
            return type;
        }

        /// <summary>
        /// Maps the stored attribute name to the low-byte code. Codes 0 to 7 are shared by many
        /// names, and names not listed, including an empty string, give 0.
        /// </summary>
        private byte getAttribType()
        {
            Parameter atr = (Parameter)Parameters["ATR"];
            byte type = 0;
            switch (atr.XmlInnerText)
            {
                case "Serial Number": case "Cumulative Active Energy Of Current Month": case "Billing History": case "Maximum Demand Of Current Month": case "Tamper 1": case "TZ1 Active Energy": case "TZ1 Maximum Demand": case "Current Summation Delivered":  case "Status":  case "Unit of Measure": case "Load Profile":  case "Power On/Off":
                    type = 0;
                    break;
                case "Make Code": case "Maximum Demand Of Current Month Timestamp": case "TZ2 Active Energy": case "TZ1 Maximum Demand Timestamp":
                    type = 1;
                    break;
                case "TZ3 Active Energy": case "Meter Time": case "TZ2 Maximum Demand":
                    type = 2;
                    break;
                case "Meter Information Update":  case "TZ4 Active Energy": case "TZ2 Maximum Demand Timestamp": case "Summation Formatting":
                    type = 3;
                    break;
                case "TZ3 Maximum Demand":
                    type = 4;
                    break;
                case "TZ3 Maximum Demand Timestamp":
                    type = 5;
                    break;
                case "TZ4 Maximum Demand": case "Metering Device Type":
                    type = 6;
                    break;
                case "TZ4 Maximum Demand Timestamp":
                    type = 7;
                    break;
                // Tamper 2 to Tamper 15 use the high nibble, stepping by 0x10 from 0x10 to 0xE0.
                // Tamper 1 is 0, so these never overlap codes 1 to 7.
                case "Tamper 2":
                    type = 0x10;
                    break;
                case "Tamper 3":
                    type = 0x20;
                    break;
                case "Tamper 4":
                    type = 0x30;
                    break;
                case "Tamper 5":
                    type = 0x40;
                    break;
                case "Tamper 6":
                    type = 0x50;
                    break;
                case "Tamper 7":
                    type = 0x60;
                    break;
                case "Tamper 8":
                    type = 0x70;
                    break;
                case "Tamper 9":
                    type = 0x80;
                    break;
                case "Tamper 10":
                    type = 0x90;
                    break;
                case "Tamper 11":
                    type = 0xA0;
                    break;
                case "Tamper 12":
                    type = 0xB0;
                    break;
                case "Tamper 13":
                    type = 0xC0;
                    break;
                case "Tamper 14":
                    type = 0xD0;
                    break;
                case "Tamper 15":
                    type = 0xE0;
                    break;
            }
            return type;
        }
    }
}
