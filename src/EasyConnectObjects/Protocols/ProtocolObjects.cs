/*
 * Builds configuration rows and a channel for the FRTU_IO, MRTU_IO and LogicEngineMaster
 * protocols. IOCounter derives one counter row from a base digital row: its constructors read the
 * card and point numbers from that row, fill a key-to-column table, build the parameters in a
 * fixed order, and then call addLogicParameters on the base row's Station. ModifyParameter writes
 * edited values back into a parameter, and Save turns the GPC code into a BasicType and, for a new
 * row, attaches the row to its parent. LogicEngineMasterChannel adds itself to its parent in its
 * constructor and fills three fixed parameters.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Xml.Xsl;
using System.Data.SQLite;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// This is an I/O Counter Point
    /// </summary>
    class IOCounter : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column index. Every key looked up in
        /// InitializeParameters must be present here, or the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        public int rowNum = 0;
        /// <summary>
        /// Copied from the base row by the constructor. Both stay 0 when the protocol is neither
        /// FRTU_IO nor MRTU_IO.
        /// </summary>
        public int cardNo = 0;
        public int pointNo = 0;

        /// <summary>
        /// The base row this counter is derived from; its CNO/PNO or START, its TAGNAME and its
        /// Parent (cast to Station) are all read during construction.
        /// </summary>
        public Row row = null;

        public IOCounter(GenericObject parent, Row parentRow)
        {
            ElementType = ElementType.ProfileRow;
            ProtocolType = parent.ProtocolType;
            ProtocolName = parent.ProtocolName;
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key is built from the parent's device ID, so every counter under the same device
            // gets a key built from the same inputs.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);

            this.Parent = parent;
            row = parentRow;


            BasicType = BasicTypes.NULL;

            rowType = EasyConnect.GlobalData.RowType.IOCOUNTER;


            // Find and Store the Card and Point Number for the Base Row
            if (ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
            {
                // Convert.ToInt16 throws FormatException on non-numeric text and OverflowException
                // outside the Int16 range; the result widens into the int field.
                cardNo = Convert.ToInt16(((Parameter)row.Parameters["CNO"]).XmlInnerText);
                // The counter channel is offset from the base point: a PNO of "5" gives pointNo
                // 105.
                pointNo = Convert.ToInt16(((Parameter)row.Parameters["PNO"]).XmlInnerText) + 100;
            }
            else if (ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
            {
                // Digital input rows offset START by 100 and any other row by 130, so START "3"
                // gives 103 for an MRTUDIRow and 133 otherwise. A row of neither type fails the
                // MRTUDORow cast with InvalidCastException.
                if (row is Serial.MRTUDIRow)
                {
                    cardNo = ((Serial.MRTUDIRow)row).cardNo;
                    pointNo = Convert.ToInt16(((Parameter)row.Parameters["START"]).XmlInnerText) + 100;
                }
                else
                {
                    cardNo = ((Serial.MRTUDORow)row).cardNo;
                    pointNo = Convert.ToInt16(((Parameter)row.Parameters["START"]).XmlInnerText) + 130;
                }
            }

            // The order matters: InitializeParameters reads rowColIndexTable, and the parameters
            // must exist before the logic parameters are added.
            InitRowColIndexTable();
            InitializeParameters();
            // row.Parent is cast to Station, which throws if the base row's parent is another kind
            // of object.
            addLogicParameters(((Station)row.Parent), true);
        }


        /// <summary>
        /// For Upgrading
        /// </summary>
        public IOCounter(GenericObject parent, Row parentRow, int rowNO)
        {
            ElementType = ElementType.ProfileRow;
            ProtocolType = parent.ProtocolType;
            ProtocolName = parent.ProtocolName;
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);

            this.Parent = parent;
            row = parentRow;

            // This is the only step that differs from the first constructor: the caller supplies
            // the row number instead of leaving RowNumber unset.
            RowNumber = rowNO;



            BasicType = BasicTypes.NULL;

            rowType = EasyConnect.GlobalData.RowType.IOCOUNTER;


            // Find and Store the Card and Point Number for the Base Row
            if (ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
            {
                cardNo = Convert.ToInt16(((Parameter)row.Parameters["CNO"]).XmlInnerText);
                pointNo = Convert.ToInt16(((Parameter)row.Parameters["PNO"]).XmlInnerText) + 100;
            }
            else if (ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
            {
                if (row is Serial.MRTUDIRow)
                {
                    cardNo = ((Serial.MRTUDIRow)row).cardNo;
                    pointNo = Convert.ToInt16(((Parameter)row.Parameters["START"]).XmlInnerText) + 100;
                }
                else
                {
                    cardNo = ((Serial.MRTUDORow)row).cardNo;
                    pointNo = Convert.ToInt16(((Parameter)row.Parameters["START"]).XmlInnerText) + 130;
                }

            }

            InitRowColIndexTable();
            InitializeParameters();
            // Same order as the first constructor: index table, then parameters, then logic
            // parameters.
            addLogicParameters(((Station)row.Parent), true);
        }


        /// <summary>
        /// Only GPC and EVENT get real columns, 0 and 1 through Index++, and they are also the only
        /// cells built with IsCellEnabled true; every other key is -1.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int Index = 0;
            // FRTU_IO identifies the base point by CNO plus PNO, and every other protocol by START
            // alone. The key sets must match the branches in InitializeParameters.
            if (ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
            {
                rowColIndexTable.Add("CNO", -1);
                rowColIndexTable.Add("PNO", -1);
            }
            else
            {
                rowColIndexTable.Add("START", -1);
            }
            rowColIndexTable.Add("NPOINTS", -1);

            rowColIndexTable.Add("ENCNTR", -1);
            rowColIndexTable.Add("TAGNAME", -1);

            rowColIndexTable.Add("TYPE", -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("GPC", Index++);
            rowColIndexTable.Add("EVENT", Index++);



        }

        /// <summary>
        /// count gives each parameter its XmlIndex in the order it is added. For FRTU_IO that is
        /// CNO 0, PNO 1, NPOINTS 2, ENCNTR 3, TAGNAME 4, TYPE 5, GPC 6, EVENT 7, DIAG 8; for other
        /// protocols START takes 0 and each later index is one lower.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int count = 0;
            if (ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
            {
                param = new Parameter();
                param.Key = "CNO";
                param.CellValue = cardNo.ToString();
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Card No.";
                param.XmlInnerText = param.CellValue;
                // The Type attributes number the identifying keys in sequence: CNO key1, PNO key2,
                // and NPOINTS key3 further down.
                param.XmlAttributes.Add("Type", "key1");
                param.RowColIndex = rowColIndexTable[param.Key];
                param.XmlIndex = count++;
                param.XmlNodeName = param.Key;

                Parameters.Add(param.Key, param);

                param = new Parameter();
                param.Key = "PNO";
                param.CellValue = pointNo.ToString();
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "IO Channel No.";
                param.XmlInnerText = param.CellValue;
                param.XmlAttributes.Add("Type", "key2");
                param.RowColIndex = rowColIndexTable[param.Key];
                param.XmlIndex = count++;
                param.XmlNodeName = param.Key;


                Parameters.Add(param.Key, param);
            }
            else
            {
                param = new Parameter();
                param.Key = "START";
                // Here START carries pointNo, the base START plus 100 or 130, not the base row's
                // raw START value.
                param.CellValue = pointNo.ToString();
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "IO Channel No.";
                param.XmlInnerText = param.CellValue;
                param.XmlAttributes.Add("Type", "key1");
                param.RowColIndex = rowColIndexTable[param.Key];
                param.XmlIndex = count++;
                param.XmlNodeName = param.Key;


                Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            // A counter row always covers exactly one point.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NPoints";
            param.XmlInnerText = param.CellValue;
            // NPOINTS continues the key numbering, so it is key3 after CNO/PNO and key2 after
            // START.
            if (ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
            {
                param.XmlAttributes.Add("Type", "key3");
            }
            else
            {
                param.XmlAttributes.Add("Type", "key2");
            }
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;


            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENCNTR";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // Combo entries pair a display text with an XML value; the cell starts at "Disable"
            // and the XML at "0", which match the first entry.
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));


            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IO Counter";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAGNAME";
            // The tag name extends the base row's tag, so a base tag "PUMP1" becomes "PUMP1:IO
            // Counter".
            param.XmlInnerText = (((Parameter)row.Parameters["TAGNAME"]).XmlInnerText + ":IO Counter");
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            // The cell text comes from the XML through GetDisplayValue, the reverse of the order
            // used for the other parameters.
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TYPE";
            param.CellValue = "IO Counter";
            param.DisplayControl = GridViewControlType.TEXTBOX;

            param.IsCellEnabled = false;
            param.IsHeading = false;
            // Only the header wording differs between protocols; the stored value is "IO Counter"
            // in both cases.
            if (ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
            {
                param.HeaderText = "Object Type";
            }
            else
            {
                param.HeaderText = "Type";
            }
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = "Analog";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // The two protocols use different GPC codes: FRTU_IO has Analog 7 and Counter 8,
            // MRTU_IO has Analog 6 and Counter 7. Both start at Analog. For any other protocol the
            // list stays empty and XmlInnerText is not set here.
            if (ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
            {
                param.DisplayList.Add(new ComboBoxRange("Analog", "7"));
                param.DisplayList.Add(new ComboBoxRange("Counter", "8"));
                param.XmlInnerText = "7";
            }
            else if (ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
            {
                param.DisplayList.Add(new ComboBoxRange("Analog", "6"));
                param.DisplayList.Add(new ComboBoxRange("Counter", "7"));
                param.XmlInnerText = "6";
            }



            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IO Counter Basic Type";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;

            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));


            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IO Counter Event";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);
            param = new Parameter();
            // DIAG gets no DisplayControl, so it keeps whatever default Parameter gives it.
            param.Key = "DIAG";
            param.CellValue = "0";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DIAG";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

        }

        /// <summary>
        /// The incoming value is first turned into its XML form with GetXmlValue, checked, and then
        /// written to both the XML and the display text. The method returns true and an empty
        /// changedParamList when it does not throw.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            newXmlValue = param.GetXmlValue(newXmlValue);

            if (param.Key == "GPC")
            {
                // A GPC change is refused only when the row is already mapped and the new code
                // gives a different basic type. For example, an MRTU_IO row saved as Counter (7,
                // COUNTERS) that is switched to Analog (6, ANALOG_INPUT) throws, while an edit
                // that keeps the same basic type passes.
                if (MappedRows.Count > 0 && BasicType != this.GetBasicType(Convert.ToInt32(newXmlValue)))
                {
                    throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
                }
            }

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;

        }

        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter param = (Parameter)this.Parameters["GPC"];
            // BasicType is always recomputed from the current GPC value at save time. Until the
            // first Save it stays NULL, as the constructors set it.
            this.BasicType = GetBasicType(Convert.ToInt32(param.XmlInnerText));

            // A new row gets a fresh key and joins its parent's ChildList. A modified row is
            // already attached, so it is only renumbered, which avoids adding it twice.
            if (!isModify)
            {
                String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            RowNumber = rowNo;
            // The name follows the row number: rowNo 4 gives "Row4".
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// The mapping depends on the protocol only for code 7. FRTU_IO gives 7 → ANALOG_INPUT and
        /// 8 → COUNTERS; MRTU_IO gives 6 → ANALOG_INPUT and 7 → COUNTERS. Under any other protocol,
        /// code 7 returns NULL.
        /// </summary>
        private BasicTypes GetBasicType(int gpcNo)
        {
            BasicTypes basicType = BasicTypes.NULL;

            switch (gpcNo)
            {
                case 6:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case 7:
                    // Counter and Analog both take 7 meaning its dependent upon the protocol
                    if (ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
                    {
                        basicType = BasicTypes.ANALOG_INPUT;
                    }
                    else if (ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
                    {
                        basicType = BasicTypes.COUNTERS;
                    }
                    break;
                case 8:
                    basicType = BasicTypes.COUNTERS;
                    break;
                default:
                    // Any code other than 6, 7 or 8 throws, and the message carries the code.
                    throw new Exception(Resource.findnobasictypeforthegpcnumber + " : " + gpcNo + " in " + ProtocolList.getProtocolName("RP570_Master"));
            }

            return basicType;
        }
    }

    /// <summary>
    /// Channel entry for the LogicEngineMaster protocol, always named "Logic" and holding three
    /// read-only parameters.
    /// </summary>
    class LogicEngineMasterChannel : Channel
    {
        public LogicEngineMasterChannel(GenericObject parent, int channelNo)
            : base()
        {
            this.ProtocolType = ProtocolList.getProtocol("LogicEngineMaster");
            this.ProtocolName = ProtocolList.getProtocolName("LogicEngineMaster");
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // ElementType is not set in this class, so the key uses whatever value the Channel
            // base gives it.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);

            this.ChannelNo = channelNo;
            this.Name = "Logic";
            this.displayName = Name;
            this.Parent = parent;
            // The channel attaches itself to its parent during construction; callers must not add
            // it to ChildList again.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// All three keys map to -1, so no channel parameter gets a grid column.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            this.RowColIndexTable.Add("CHNO", -1);
            this.RowColIndexTable.Add("PID", -1);
            this.RowColIndexTable.Add("CHSTATE", -1);
        }

        /// <summary>
        /// The XML nodes are P1, P2 and P3 in the order CHNO, CHSTATE, PID, with XmlIndex 0 to 2.
        /// This order differs from the insertion order of the index table, which only matters for
        /// lookups by key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The channel number goes into the XML only; the cell text is left empty.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = this.RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            this.Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = this.RowColIndexTable["CHSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // PID is fixed at "48" in the XML with an empty cell, and it cannot be edited because
            // IsCellEnabled is false.
            param.XmlInnerText = "48";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = this.RowColIndexTable["PID"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "PID";
            this.Parameters.Add("PID", param);
        }

    }
}
