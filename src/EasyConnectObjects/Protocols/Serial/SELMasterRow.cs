/*
 * Defines one row of a SEL Master serial profile: its parameter cells, the defaults for its row
 * type, the edits that ripple from one cell to others, and how it attaches to its parent when
 * saved. The constructor builds a key-to-column table first, because InitializeParameters reads
 * that table for every parameter it creates. ModifyParameter writes each edited value and then
 * enables or disables related cells and resets logic columns. It returns every parameter it
 * touched in changedParamList. For a Fast Operate row edited in MODIFY mode, it reads the parent
 * station's SEL data file to decide whether the pulse and port cells can be edited. Save derives
 * the GPC number and the basic type, and on a row's first save it creates the row's key and adds
 * the row to the parent's ChildList.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Each instance holds its cells in the inherited Parameters collection, looked up by key
    /// strings such as "MSGTYPE" or "OT", and cast to Parameter on every read.
    /// </summary>
    class SELMasterRow : Row
    {
        ArrayList listMessageType = new ArrayList();
        /// <summary>
        /// Maps a parameter key to its grid column; it is filled before any parameter is built,
        /// because every parameter reads its RowColIndex from here.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Station passed to the constructor and used only to generate and update logic names; it
        /// is kept apart from Parent, which Save or SetParent assign and which
        /// changePulseAndPortFields reads.
        /// </summary>
        private Station parentStation;
        const string COLON = ":";
        const string END_STRING = "End";
        /// <summary>
        /// Field separator of eight spaces, used to split the point lines of the SEL data file into
        /// columns.
        /// </summary>
        const string Delimiter = "        ";

        /// <summary>
        /// Fixes the protocol identity and row flags, then builds the column table and the
        /// parameters in that order; reversing the last two calls would make every RowColIndex
        /// lookup fail.
        /// </summary>
        public SELMasterRow(Station pStation, RowType type, Boolean isDiagPoint, Boolean isLoad)
        {
            // Protocol type and display name are both resolved from the same "SEL_Master" key in
            // the global protocol list.
            ProtocolType = GlobalData.ProtocolList.getProtocol("SEL_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("SEL_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            rowType = type;
            // DRTRIGGER rows are also flagged through IsDRtrigger, in addition to the default
            // values InitializeParameters gives them.
            if (rowType == RowType.DRTRIGGER)
                IsDRtrigger = true;
            ElementType = ElementType.ProfileRow;
            parentStation = pStation;
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Numbers the visible columns 0 to 11 in the order the keys are added, so MSGTYPE is
        /// column 0 and COMMENTS is column 11; DIAG, NPOINTS and GPC get -1 because they have no
        /// grid column.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int i = 0;
            rowColIndexTable.Add("MSGTYPE", i++);
            rowColIndexTable.Add("OT", i++);
            rowColIndexTable.Add("ADDRESS", i++);
            rowColIndexTable.Add("DATAFORMAT", i++);
            rowColIndexTable.Add("NOOFSAMPLE", i++);
            rowColIndexTable.Add("EVENT", i++);
            rowColIndexTable.Add("DBAND", i++);
            rowColIndexTable.Add("SCALE", i++);
            rowColIndexTable.Add("SELREQ", i++);
            rowColIndexTable.Add("PULSE", i++);
            rowColIndexTable.Add("PORTNO", i++);
            rowColIndexTable.Add("COMMENTS", i++);
            // Every key that InitializeParameters indexes must appear here, since a missing key
            // makes the Dictionary indexer throw KeyNotFoundException.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Creates fifteen parameters. Each one gets its key, control type, editable flag, header,
        /// XML text, grid column and an XML index from 0 to 14. After that, one row-type block
        /// overwrites chosen defaults. XML order differs from column order: for example, ADDRESS is
        /// grid column 2 but XML index 1, and MSGTYPE is column 0 but XML index 2.
        /// </summary>
        public override void InitializeParameters()
        {
            // A new Parameter object is created before each block, because Parameters.Add stores
            // the object itself and reusing it would make every key share one set of values.
            Parameter param = new Parameter();

            // OT
            param.Key = "OT";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Cells created with IsCellEnabled false stay read-only until ModifyParameter or a
            // row-type block changes them.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = String.Empty;
             
            // The grid column comes from rowColIndexTable, so OT lands in column 1 while its XML
            // index is 0.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);


            // TAG
            param = new Parameter();
            param.Key = "ADDRESS";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            param.XmlInnerText = String.Empty;
            // The "Type" attributes key1 to key4 are written on ADDRESS, MSGTYPE, NPOINTS and
            // PORTNO only.
            param.XmlAttributes.Add("Type", "key1");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);


            // MESSAGE TYPE
            param = new Parameter();
            param.Key = "MSGTYPE";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The message-type choices come from SELMasterRowDataType rather than from a fixed
            // list, unlike the Event and Scale combos below.
            param.DisplayList = SELMasterRowDataType.GetMSGTYPEList(true);
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Message Type";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "key2");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);


            // NUMBER OF POINTS
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // NPOINTS starts with an empty cell but an XML value of "1", so a point count of one
            // is written even though nothing is shown.
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "key3");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            //Port No
            param = new Parameter();
            param.Key = "PORTNO";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Port numbers are limited to the range 1 to 65535 through a TextBoxRange entry in the
            // display list.
            param.DisplayList.Add(new TextBoxRange(1d, 65535d));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "key4");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

           
            // DATA FORMAT
            param = new Parameter();
            param.Key = "DATAFORMAT";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            // No. of Samples
            param = new Parameter();
            param.Key = "NOOFSAMPLE";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "No Of Samples";
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);


            // EVENT
            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs the shown text with the stored value, so choosing "Enable"
            // stores "1" in XmlInnerText.
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);


            // DEADBAND
            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // The float deadband accepts values from 0 up to 2147483648.
            param.DisplayList.Add(new TextBoxRange(0.000, 2147483648d));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = String.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);


            // SCALE
            param = new Parameter();
            param.Key = "SCALE";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            
             // Scale options are created with a single argument, one per power of ten from .0001
             // to 1000.
             param.DisplayList.Add(new ComboBoxRange(".0001"));
             param.DisplayList.Add(new ComboBoxRange(".001"));
             param.DisplayList.Add(new ComboBoxRange(".01"));
             param.DisplayList.Add(new ComboBoxRange(".1"));
             param.DisplayList.Add(new ComboBoxRange("1"));
             param.DisplayList.Add(new ComboBoxRange("10"));
             param.DisplayList.Add(new ComboBoxRange("100"));
             param.DisplayList.Add(new ComboBoxRange("1000"));
            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            // SELREQ
            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Required";
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            // PULSE
            param = new Parameter();
            param.Key = "PULSE";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Pulse";
            param.XmlInnerText = String.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            // COMMENT
            param = new Parameter();
            param.Key = "COMMENTS";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comment";
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            // GPC
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = String.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 13;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            // Display Diagnostic
            param = new Parameter();
            // This block sets Key last and indexes the table and the collection by the literal
            // "DIAG"; all three must stay the same string.
            param.CellValue = String.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // DIAG is written as "0" for ordinary rows and becomes "1" only in the DIAGNOSTIC
            // block below.
            param.XmlInnerText = "0";

            param.RowColIndex = rowColIndexTable["DIAG"];
            param.XmlIndex = 14;
            param.XmlNodeName = "DIAG";
            param.Key = "DIAG";

            Parameters.Add("DIAG", param);

            // The row-type blocks compare one rowType value, so at most one runs. Each sets both
            // the shown CellValue and the stored XmlInnerText, and the two can differ: MSGTYPE
            // shows "Regular" but stores "1".
            if (rowType == RowType.DIAGNOSTIC)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Digital";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Digital";

                ((Parameter)Parameters["MSGTYPE"]).CellValue = "Regular";
                ((Parameter)Parameters["MSGTYPE"]).XmlInnerText = "1";

                ((Parameter)Parameters["ADDRESS"]).CellValue = "Diagnostic";
                ((Parameter)Parameters["ADDRESS"]).XmlInnerText = "Diagnostic";

                ((Parameter)Parameters["NPOINTS"]).CellValue = string.Empty;
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

                ((Parameter)Parameters["GPC"]).CellValue = string.Empty;
                ((Parameter)Parameters["GPC"]).XmlInnerText = "1";

                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
            }
            // File-indicator rows get EVENT enabled and a GPC of "10"; Save skips recomputing GPC
            // for the "FileIndicator" address, so this value is the one that remains.
            if (rowType == RowType.FILEINDICATOR)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Digital";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Digital";

                ((Parameter)Parameters["MSGTYPE"]).CellValue = "Regular";
                ((Parameter)Parameters["MSGTYPE"]).XmlInnerText = "1";

                ((Parameter)Parameters["ADDRESS"]).CellValue = "FileIndicator";
                ((Parameter)Parameters["ADDRESS"]).XmlInnerText = "FileIndicator";

                ((Parameter)Parameters["NPOINTS"]).CellValue = string.Empty;
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["EVENT"]).CellValue = "Enable";
                ((Parameter)Parameters["EVENT"]).XmlInnerText = "1";

                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

                ((Parameter)Parameters["GPC"]).CellValue = string.Empty;
                ((Parameter)Parameters["GPC"]).XmlInnerText = "10";
            }
            // The DR trigger row uses Fast Operate, stored as "6", with Select Required disabled,
            // and gets a fixed comment and a GPC of "10".
            if (rowType == RowType.DRTRIGGER)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Digital";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Digital";

                ((Parameter)Parameters["MSGTYPE"]).CellValue = "Fast Operate";
                ((Parameter)Parameters["MSGTYPE"]).XmlInnerText = "6";

                ((Parameter)Parameters["ADDRESS"]).CellValue = "FileUploadTrigger";
                ((Parameter)Parameters["ADDRESS"]).XmlInnerText = "FileUploadTrigger";

                ((Parameter)Parameters["NPOINTS"]).CellValue = string.Empty;
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

                ((Parameter)Parameters["SELREQ"]).CellValue = "Disable";
                ((Parameter)Parameters["SELREQ"]).XmlInnerText = "0";

                ((Parameter)Parameters["GPC"]).CellValue = string.Empty;
                ((Parameter)Parameters["GPC"]).XmlInnerText = "10";

                ((Parameter)Parameters["COMMENTS"]).CellValue = "File Historian Read Trigger";
                ((Parameter)Parameters["COMMENTS"]).XmlInnerText = "File Historian Read Trigger";
            }
            // Both counter row types are analog with one point, one sample and scale 1. Their GPC
            // of "2" is only a starting value, because Save recomputes GPC for every address other
            // than "FileIndicator".
            if (rowType == RowType.SENDREQSTCNTR)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Analog";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Analog";

                ((Parameter)Parameters["MSGTYPE"]).CellValue = "Regular";
                ((Parameter)Parameters["MSGTYPE"]).XmlInnerText = "1";

                ((Parameter)Parameters["ADDRESS"]).CellValue = "SentRequestCounter";
                ((Parameter)Parameters["ADDRESS"]).XmlInnerText = "SentRequestCounter";

                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["DATAFORMAT"]).CellValue = "Integer : Magnitude";
                ((Parameter)Parameters["DATAFORMAT"]).XmlInnerText = "Integer : Magnitude";

                ((Parameter)Parameters["NOOFSAMPLE"]).CellValue = "1";
                ((Parameter)Parameters["NOOFSAMPLE"]).XmlInnerText = "1";

                ((Parameter)Parameters["SCALE"]).CellValue = "1";
                ((Parameter)Parameters["SCALE"]).XmlInnerText = "1";

                ((Parameter)Parameters["EVENT"]).CellValue = string.Empty;
                ((Parameter)Parameters["EVENT"]).XmlInnerText = "0";

                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

                ((Parameter)Parameters["GPC"]).CellValue = "2";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "2";

                ((Parameter)Parameters["COMMENTS"]).CellValue = "Transmit Frame Counter";
                ((Parameter)Parameters["COMMENTS"]).XmlInnerText = "Transmit Frame Counter";
            }
            if (rowType == RowType.FAILEDRESPONSECNTR)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Analog";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Analog";

                ((Parameter)Parameters["MSGTYPE"]).CellValue = "Regular";
                ((Parameter)Parameters["MSGTYPE"]).XmlInnerText = "1";

                ((Parameter)Parameters["ADDRESS"]).CellValue = "FailedResponseCounter";
                ((Parameter)Parameters["ADDRESS"]).XmlInnerText = "FailedResponseCounter";

                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["DATAFORMAT"]).CellValue = "Integer : Magnitude";
                ((Parameter)Parameters["DATAFORMAT"]).XmlInnerText = "Integer : Magnitude";

                ((Parameter)Parameters["NOOFSAMPLE"]).CellValue = "1";
                ((Parameter)Parameters["NOOFSAMPLE"]).XmlInnerText = "1";

                ((Parameter)Parameters["SCALE"]).CellValue = "1";
                ((Parameter)Parameters["SCALE"]).XmlInnerText = "1";

                ((Parameter)Parameters["EVENT"]).CellValue = string.Empty;
                ((Parameter)Parameters["EVENT"]).XmlInnerText = "0";

                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

                ((Parameter)Parameters["GPC"]).CellValue = "2";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "2";

                ((Parameter)Parameters["COMMENTS"]).CellValue = "Failed Frame Counter";
                ((Parameter)Parameters["COMMENTS"]).XmlInnerText = "Failed Frame Counter";
            }
        }

        /// <summary>
        /// Runs for both a new row and an edited row. The basic-type guard and the GPC step run
        /// first, then the key and parent are set only on the first save, and finally the row
        /// number and name are set on every call.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter MSGTYPE = (Parameter)Parameters["MSGTYPE"];
            Parameter OT = (Parameter)Parameters["OT"];
            Parameter ADDRESS = (Parameter)Parameters["ADDRESS"];
            Parameter DATAFORMAT = (Parameter)Parameters["DATAFORMAT"];
            Parameter GPC = (Parameter)Parameters["GPC"];

            if (isModify)
            {
                // In modify mode, a row that already has mapped rows or children cannot change
                // basic type. For example, if it was stored as one input type and the new message
                // type, data type and address give another type, the exception is thrown before
                // any field is changed.
                if ((MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != SELMasterRowDataType.GetBasicType(MSGTYPE.CellValue, OT.CellValue, ADDRESS.CellValue))
                    throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            // The "FileIndicator" row keeps the GPC of "10" set in InitializeParameters. Every
            // other row has GPC derived from the message type's display text plus the stored data
            // type and data format.
            if (ADDRESS.XmlInnerText != "FileIndicator")
            {
                GPC.XmlInnerText = SELMasterRowDataType.GetGpcNumber(MSGTYPE.CellValue, OT.XmlInnerText, DATAFORMAT.XmlInnerText);
            }
            // BasicType is recomputed from the current cells on every save, so the guard above
            // compares the stored value with the new one before this overwrites it.
            BasicType = SELMasterRowDataType.GetBasicType(MSGTYPE.CellValue, OT.CellValue, ADDRESS.CellValue);

            // Only a new row gets a key, built from the device ID in the parent's key, and is
            // added to the parent's ChildList; re-saving an edited row never adds it again.
            if (!isModify)
            {
                string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // The row number and name are refreshed on each save, so row 5 is named "Row5".
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Applies one cell edit and reports, in changedParamList, the parameters it touched. Logic
        /// keys go to modifyLogicParameters, NPOINTS can rename the logic name, and MSGTYPE, OT and
        /// ADDRESS change which cells are enabled and reset the logic columns. SELREQ in MODIFY
        /// mode reads the data file. The method returns true on every path that ends normally.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The logic columns are handled by the base helper; the value is still written at the
            // common step further down.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            // The row may have no NAME entry; in that case this block does nothing and the point
            // count is written at the common step below.
            if (param.Key == "NPOINTS")
            {
                Parameter name = (Parameter)Parameters["NAME"];
                if (name != null)
                {
                    name.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {
                        // On INSERT, a blank logic name gets a default generated from
                        // parentStation.
                        if (String.IsNullOrEmpty(name.XmlInnerText))
                        {
                            name.CellValue = name.XmlInnerText = this.generateDefLogicName(this.parentStation);
                        }
                    }
                    // Renaming happens only in modes other than LOAD and MODIFY, and only when a
                    // name exists. Empty values are treated as "1", so going from blank to "4"
                    // calls updateLogicName with an old count of 1 and a new count of 4. The old
                    // value is read before it is overwritten, and a value that is not a number
                    // makes Convert.ToInt32 throw.
                    if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY || String.IsNullOrEmpty(name.XmlInnerText)))
                    {
                        if (String.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (String.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        string oldxmlvalue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        name.CellValue = name.XmlInnerText = this.updateLogicName(name.XmlInnerText, Convert.ToInt32(oldxmlvalue), Convert.ToInt32(newXmlValue), this.parentStation);
                    }
                    changedParamList.Add(name);
                }
            }
            // The new value is written for every key here, after the NPOINTS block has read the
            // old count.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "MSGTYPE")
            {
                Parameter e = (Parameter)Parameters["EVENT"];
                Parameter db = (Parameter)Parameters["DBAND"];
                Parameter sc = (Parameter)Parameters["SCALE"];
                Parameter slr = (Parameter)Parameters["SELREQ"];
                Parameter pl = (Parameter)Parameters["PULSE"];
                Parameter pn = (Parameter)Parameters["PORTNO"];
                Parameter ot = (Parameter)Parameters["OT"];
                Parameter ad = (Parameter)Parameters["ADDRESS"];
                // For Regular, Demand and Peak rows, Select Required, Pulse and Port are locked
                // and Event is editable. Deadband and Scale are editable only when the data type
                // is neither "Digital" nor "String", so an "Analog" row can edit both.
                if (param.CellValue == "Regular" || param.CellValue == "Demand" || param.CellValue == "Peak")//Regular
                {
                    slr.IsCellEnabled = pl.IsCellEnabled = pn.IsCellEnabled
                                        = false;
                    e.IsCellEnabled = true;
                    db.IsCellEnabled = sc.IsCellEnabled = !(ot.XmlInnerText == "Digital" || ot.XmlInnerText == "String");
                }
                else if (param.CellValue == "Fast Operate")//Fast Operate
                {
                    // Fast Operate locks Event, Deadband and Scale. It locks Pulse only when Pulse
                    // holds no value, so an existing pulse setting keeps its current enabled
                    // state.
                    e.IsCellEnabled = db.IsCellEnabled = false;
                    sc.IsCellEnabled = false;
                    if (string.IsNullOrEmpty(pl.XmlInnerText))
                    {
                        pl.IsCellEnabled = false;
                    }
                }
                else if (param.CellValue == "SelFile")//Sel File Transfer
                {
                    // A SEL file-transfer row locks every cell this block handles except Event,
                    // which keeps its previous state.
                    db.IsCellEnabled = false;
                    sc.IsCellEnabled = false;
                    slr.IsCellEnabled = pl.IsCellEnabled = pn.IsCellEnabled
                                        = false;
                }
                // IsProfileRow is set true in the constructor, so this block always runs for this
                // class.
                if (IsProfileRow)
                {
                    // The basic type is derived from the new message-type text, the stored data
                    // type and the stored address; a result of NULL leaves the logic columns
                    // unchanged.
                    BasicTypes basictype = SELMasterRowDataType.GetBasicType(param.CellValue, ot.XmlInnerText, ad.XmlInnerText);
                    if (basictype != BasicTypes.NULL)
                    {
                        Parameter logicCol = (Parameter)Parameters["LOGICEN"];
                        // For the four digital and analog input and output types, logic stays
                        // available: the target-data-type list is emptied and replaced with the
                        // list for that type, and the attribute gets that type's fixed value.
                        if (basictype == BasicTypes.DIGITAL_OUTPUT || basictype == BasicTypes.DIGITAL_INPUT || basictype == BasicTypes.ANALOG_OUTPUT || basictype == BasicTypes.ANALOG_INPUT)
                        {
                            logicCol.IsCellEnabled = true;
                            Parameter TDT = (Parameter)Parameters["TDT"];
                            Parameter ATT = (Parameter)Parameters["ATTRIBUTE"];

                            TDT.DisplayList.Clear();
                            TDT.CellValue = TDT.XmlInnerText = string.Empty;
                            TDT.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basictype);
                            ATT.CellValue = ATT.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basictype);
                            changedParamList.Add(TDT);
                            changedParamList.Add(ATT);
                        }
                        else
                        {
                            // Any other basic type turns logic off and passes "0" back through
                            // ModifyParameter, so the LOGICEN branch at the top sends it to
                            // modifyLogicParameters.
                            logicCol.IsCellEnabled = false;
                            logicCol.CellValue = "Disable";
                            logicCol.XmlInnerText = "0";
                            ModifyParameter(logicCol, "0", out changedParamList, mode);
                        }
                        changedParamList.Add(logicCol);

                        Parameter name = (Parameter)Parameters["NAME"];
                        if (name != null)
                        {
                            name.IsCellEnabled = true;
                            if (mode == UpdateType.INSERT)
                            {
                                if (String.IsNullOrEmpty(name.XmlInnerText))
                                {
                                    name.CellValue = name.XmlInnerText = this.generateDefLogicName(this.parentStation);
                                }
                            }
                            // With a name present and a mode other than LOAD or MODIFY, the name
                            // is recalculated with an old and new point count of 1.
                            if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY || String.IsNullOrEmpty(name.XmlInnerText)))
                                name.CellValue = name.XmlInnerText = this.updateLogicName(name.XmlInnerText, 1, 1, this.parentStation);
                            changedParamList.Add(name);
                        }
                    }
                }
                // All six cells whose enabled state this block may have changed are reported,
                // whether or not their state actually changed.
                changedParamList.Add(e);
                changedParamList.Add(db);
                changedParamList.Add(sc);
                changedParamList.Add(slr);
                changedParamList.Add(pl);
                changedParamList.Add(pn);
            }
            if (param.Key == "OT")
            {
                Parameter e = (Parameter)Parameters["EVENT"];
                Parameter db = (Parameter)Parameters["DBAND"];
                Parameter sc = (Parameter)Parameters["SCALE"];
                Parameter mt = (Parameter)Parameters["MSGTYPE"];
                Parameter ad = (Parameter)Parameters["ADDRESS"];
                // Digital and String types lock Deadband and Scale; other types do not re-enable
                // them here, because only the message-type branch does that.
                if (newXmlValue == "Digital" || newXmlValue == "String")
                {
                    db.IsCellEnabled = sc.IsCellEnabled = false;
                }
                // The basic type uses newXmlValue rather than the OT cell, although both already
                // hold the new value at this point.
                BasicTypes basictype = SELMasterRowDataType.GetBasicType(mt.CellValue, newXmlValue, ad.XmlInnerText);
                if (basictype != BasicTypes.NULL)
                {
                    Parameter logicCol = (Parameter)Parameters["LOGICEN"];
                    if (basictype == BasicTypes.DIGITAL_OUTPUT || basictype == BasicTypes.DIGITAL_INPUT || basictype == BasicTypes.ANALOG_OUTPUT || basictype == BasicTypes.ANALOG_INPUT)
                    {
                        logicCol.IsCellEnabled = true;
                        // For input and output types the logic values come from
                        // getLogicParameterValues, while other types switch logic off through
                        // modifyLogicParameters with "0".
                        changedParamList.AddRange(getLogicParameterValues(basictype, this, mode));
                    }
                    else
                    {
                        logicCol.IsCellEnabled = false;
                        logicCol.CellValue = "Disable";
                        logicCol.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicCol, "0", this, mode));
                    }
                    changedParamList.Add(logicCol);
                }
                changedParamList.Add(e);
                changedParamList.Add(db);
                changedParamList.Add(sc);
            }
            if (mode == UpdateType.MODIFY)
            {
                // Select Required affects Pulse and Port only for Fast Operate rows and only in
                // MODIFY mode, and it reads the data file on every such edit.
                if (param.Key == "SELREQ")
                {
                    Parameter mt = (Parameter)Parameters["MSGTYPE"];
                    if (mt.CellValue == "Fast Operate")
                    {
                        Parameter pl = (Parameter)Parameters["PULSE"];
                        Parameter pn = (Parameter)Parameters["PORTNO"];
                        Parameter slr = (Parameter)Parameters["SELREQ"];
                        changePulseAndPortFields(pl, pn);
                        changedParamList.Add(slr);
                        changedParamList.Add(pl);
                        changedParamList.Add(pn);
                    }
                }
            }
            // An address change repeats the message-type branch's logic-column handling, using the
            // new address with the current message type and data type.
            if (param.Key == "ADDRESS")
            {
                Parameter mt = (Parameter)Parameters["MSGTYPE"];
                Parameter ot = (Parameter)Parameters["OT"];

                BasicTypes basictype = SELMasterRowDataType.GetBasicType(mt.CellValue, ot.XmlInnerText, newXmlValue);
                if (basictype != BasicTypes.NULL)
                {
                    Parameter logicCol = (Parameter)Parameters["LOGICEN"];
                    if (basictype == BasicTypes.DIGITAL_OUTPUT || basictype == BasicTypes.DIGITAL_INPUT || basictype == BasicTypes.ANALOG_OUTPUT || basictype == BasicTypes.ANALOG_INPUT)
                    {
                        logicCol.IsCellEnabled = true;
                        Parameter TDT = (Parameter)Parameters["TDT"];
                        Parameter ATT = (Parameter)Parameters["ATTRIBUTE"];

                        TDT.DisplayList.Clear();
                        TDT.CellValue = TDT.XmlInnerText = string.Empty;
                        TDT.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basictype);
                        ATT.CellValue = ATT.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basictype);
                        changedParamList.Add(TDT);
                        changedParamList.Add(ATT);
                    }
                    else
                    {
                        logicCol.IsCellEnabled = false;
                        logicCol.CellValue = "Disable";
                        logicCol.XmlInnerText = "0";
                        ModifyParameter(logicCol, "0", out changedParamList, mode);
                    }
                    changedParamList.Add(logicCol);
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the inherited Parent directly without adding the row to the station's ChildList,
        /// unlike a first save.
        /// </summary>
        public void SetParent(Station station)
        {
            this.Parent = station;
        }

        /// <summary>
        /// Reads the parent station's SEL data file in two phases. First it looks for the header
        /// line whose message tag maps to this row's message type, which decides whether Port can
        /// be edited. It then scans the following lines for this row's address, whose third field
        /// decides whether Pulse can be edited. If the file does not exist, an error box is shown
        /// and both cells are left unchanged.
        /// </summary>
        private void changePulseAndPortFields(Parameter pulse, Parameter portNo)
        {
            string theLine = string.Empty;
            bool endofLoop = false;
            string ms = string.Empty;
            // The Parent cast requires a SELMasterStation; any other parent type makes the cast
            // throw InvalidCastException.
            string sr = ((SELMasterStation)this.Parent).File;
            if (!File.Exists(sr))
            {
                MessageBox.Show(Resource.seldatafileisnotpresent, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                using (StreamReader streamReader = new StreamReader(sr))
                {
                    string MSGTYPE = ((Parameter)Parameters["MSGTYPE"]).CellValue;
                    string ADDRESS = ((Parameter)Parameters["ADDRESS"]).CellValue;

                    while ((theLine = streamReader.ReadLine()) != null)
                    {
                        if (!endofLoop)
                        {
                            // In the first phase only lines containing a colon are examined, and
                            // endofLoop switches to the second phase after the first matching
                            // header.
                            if (theLine.Contains(COLON))
                            {
                                int colonPos = theLine.IndexOf(COLON);
                                // The tag starts two characters after the colon, skipping one
                                // separator character. For "Msg: A5CF", the colon is at index 3,
                                // so the four characters from index 5 are "A5CF". A line with
                                // fewer than four characters after that point makes Substring
                                // throw.
                                colonPos = colonPos + (COLON.Length + 1);
                                string messg = theLine.Substring(colonPos, 4);
                                ms = getMessageTypes(messg);
                                if (MSGTYPE.Equals(ms))
                                {
                                    endofLoop = true;
                                    // Both Fast Operate tags match a Fast Operate row, but only
                                    // "A5CF" allows a port number; "A5CE" clears and locks Port.
                                    if (messg.Equals( "A5CF"))
                                    {
                                        portNo.IsCellEnabled = true;
                                    }
                                    else
                                    {
                                        portNo.XmlInnerText = portNo.CellValue = string.Empty;
                                        portNo.IsCellEnabled = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Lines after the header are split on the eight-space delimiter, and
                            // field 0 is compared with the address text shown in the cell.
                            string[] values = theLine.Split(new string[] { Delimiter }, StringSplitOptions.None);
                            if (ADDRESS.Equals(values[0]))
                            {
                                // A matching line needs at least three fields: a third field of
                                // "1" makes Pulse editable, and any other value clears and locks
                                // it. The scan stops at the first matching address.
                                if (values[2].Equals("1"))
                                {
                                    pulse.IsCellEnabled = true;
                                }
                                else
                                {
                                    pulse.XmlInnerText = pulse.CellValue = string.Empty ;
                                    pulse.IsCellEnabled = false;
                                }
                                break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Maps a four-character message tag from the data file to the message-type text used in
        /// the MSGTYPE cell. Unknown tags give "No Match", so their headers never switch
        /// changePulseAndPortFields to its second phase.
        /// </summary>
        private string getMessageTypes(string messageTag)
        {
            string messageType = string.Empty;
            switch (messageTag)
            {
                case "A5D1":
                    messageType = "Regular";
                    break;
                case "A5D2":
                    messageType = "Demand";
                    break;
                case "A5D3":
                    messageType = "Peak";
                    break;
                case "A5CE":
                case "A5CF":
                    messageType = "Fast Operate";
                    break;
                default:
                    messageType = "No Match";
                    break;
            }
            return messageType;
        }
    }
}
