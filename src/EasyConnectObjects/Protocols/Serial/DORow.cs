/*
 * One channel row of a digital output card in an FRTU_IO profile: it builds the row's parameter
 * set, reacts to grid edits, and keeps the card's grid, its sibling rows and the device
 * controller's registries in step. The constructors set the row's identity, build its parameters
 * with InitRowColIndexTable and then InitializeParameters, add logic parameters, and attach the
 * row to the card's ChildList. ModifyParameter is the interactive edit path: it finds the row's
 * grid line, runs key-specific side effects and then writes the validated value. ModifyParam is a
 * lighter path that takes an explicit row index and skips grid updates during LOAD. Three pieces
 * of shared state link the rows: output-status companion rows at point number PNO+16 (tracked in
 * addedDORow), feedback addresses (tracked in confDIPoints and addedDIPoints), and double-command
 * pairs that join point n with point n+1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Parent and Card both refer to the owning card, which is cast to DOModule throughout. Each
    /// row therefore needs a DOModule parent with a dataGridView and a nodeObj.
    /// </summary>
    class DORow : Row
    {

        /// <summary>
        /// The owning card, set to the same object as Parent. Sibling rows, the grid and card
        /// helpers such as addRow, addDesc and display are reached through it.
        /// </summary>
        public GenericObject Card;
        /// <summary>
        /// Maps each parameter key or heading to its grid position. InitializeParameters looks
        /// every key up here, so a key that is missing from the table throws.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Holds the device-wide registries this row updates: addedDIPoints, confDIPoints,
        /// addedDORow, addedCounterRows and addedSpFunctions.
        /// </summary>
        private DeviceController devctlr;
        /// <summary>
        /// Row position as given to the constructor. RowNumber is set to the same value.
        /// </summary>
        public int rowNum = 0;
        /// <summary>
        /// Card number, written into CNO and into the default tag text. It also forms the
        /// "card.point" keys used in confDIPoints and addedDORow.
        /// </summary>
        private int cardNo = 0;
        /// <summary>
        /// Point number used to build PNO. Zero becomes the module-status point 65535 in PNO, but
        /// this field itself stays 0. modifyAliasName compares this field, not the PNO parameter.
        /// </summary>
        private int pointNo = 0;
        public string devId = string.Empty;
        /// <summary>
        /// The raw point function code. It selects BasicType in two constructors, the initial TYPE
        /// text, the GPC value (unless the point is 65535) and the TDT list.
        /// </summary>
        private int gpcVal = 0;
        /// <summary>
        /// Tag text supplied by the third constructor. When it is empty, InitializeParameters
        /// builds a default tag.
        /// </summary>
        private string tag = string.Empty;
        private string des = string.Empty;
        private bool newRow = false;
        /// <summary>
        /// Separator placed between a double-command row's own tag or description and the text
        /// copied from its partner row. The TAGNAME and DESC branches split on it to replace either
        /// half.
        /// </summary>
        public string conString = "@Veldario@";
        public bool isClosing = false;

        /// <summary>
        /// Creates a row whose point number equals its row number and appends it to the card. The
        /// parameters are built in a fixed order: the index table first, then the normal
        /// parameters, then the logic parameters, then the TDT and ATTRIBUTE values.
        /// </summary>
        public DORow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, string devID, int gpc)
        {
            // Both protocol fields are looked up under the fixed name "FRTU_IO". Every DORow
            // therefore reports the same protocol, whatever card it sits on.
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            // The key comes from the element type and the device id only. Save replaces it with a
            // key that also carries the protocol type when a row is newly saved.
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devId = devID;
            gpcVal = gpc;
            devctlr = devCtlr;
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            rowNum = rowNo;
            pointNo = rowNo;
            RowNumber = rowNo;
            Parent = card;
            Card = card;

            // gpc 5 marks a digital output, and gpc 3 or 2 marks a digital input. Any other gpc
            // leaves BasicType at whatever value it already had.
            if (gpc == 5)
            {
                BasicType = BasicTypes.DIGITAL_OUTPUT;
            }
            else if (gpc == 3 || gpc == 2)
            {
                BasicType = BasicTypes.DIGITAL_INPUT;
            }

            cardNo = cardNum;
            // Must come before InitializeParameters, which reads rowColIndexTable for every key it
            // adds.
            InitRowColIndexTable();
            InitializeParameters();            
            // Needs the card's nodeObj to be a Station. TDT and ATTRIBUTE are not among the keys
            // InitializeParameters adds, so the lines below must run after this call.
            addLogicParameters((Station)(((DOModule)Parent).nodeObj), true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = DOModule.GetTargetDataTypeList(gpcVal.ToString());
            ((Parameter)Parameters["ATTRIBUTE"]).CellValue = ((Parameter)Parameters["ATTRIBUTE"]).XmlInnerText = DOModule.GetLogicAttributeValue(BasicType);
            // Every row built here is appended, even when the card already holds a row with the
            // same PNO. The overload that takes pno replaces such a row instead.
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Same as the first constructor, except that the point number comes from pno rather than
        /// rowNo. If the card already holds a row with that PNO, the new row takes its place in
        /// ChildList. Unlike the first overload, only gpc 3 selects digital input here.
        /// </summary>
        public DORow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, string devID, int gpc, int pno)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devId = devID;
            gpcVal = gpc;
            devctlr = devCtlr;
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            rowNum = rowNo;
            // pointNo comes from pno, so PNO can differ from the row number. addDoRow reaches rows
            // at point n+16 through the first overload instead.
            pointNo = pno;
            RowNumber = rowNo;
            Parent = card;
            Card = card;

            if (gpc == 5)
            {
                BasicType = BasicTypes.DIGITAL_OUTPUT;
            }
            else if (gpc == 3 )
            {
                BasicType = BasicTypes.DIGITAL_INPUT;
            }

            cardNo = cardNum;
            InitRowColIndexTable();
            InitializeParameters();            
            addLogicParameters((Station)(((DOModule)Parent).nodeObj), true);
            bool status = false;
            // Looks for an existing child with the same PNO text. Replacing that entry in place
            // keeps the card's child order, so the grid shows the row at the same position. Every
            // child must already have a PNO parameter.
            for (int i = 0; i < Parent.ChildList.Count; i++)
            {
                if (((Parameter)Parent.ChildList[i].Parameters["PNO"]).XmlInnerText == pno.ToString())
                {
                    // Overwrites only the first match, then stops the search.
                    Parent.ChildList[i] = this;
                    status = true;
                    break;
                }
            }
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = DOModule.GetTargetDataTypeList(gpcVal.ToString());
            ((Parameter)Parameters["ATTRIBUTE"]).CellValue = ((Parameter)Parameters["ATTRIBUTE"]).XmlInnerText = DOModule.GetLogicAttributeValue(BasicType);
            // Only when no child had this PNO is the row appended at the end.
            if (!status)
                Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Builds a user-added output row from a supplied tag and description. gpcVal is fixed at
        /// 4, so TYPE falls through to "Single Command" and BasicType is a digital output. Apart
        /// from DESC and TAGNAME, every parameter, including the logic ones just added, is made
        /// read-only.
        /// </summary>
        public DORow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, string devID, int pno, string tagName, string desc, bool chk)
        {            
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devId = devID;
            devctlr = devCtlr;
            tag = tagName;
            des = desc;
            newRow = true;
            // gpcVal 4 matches none of the TYPE cases, so TYPE starts as "Single Command". GPC is
            // written as "4", unless the point is 65535.
            gpcVal = 4;
            RowNumber = rowNo;
            rowNum = rowNo;            
            pointNo = pno;
            Card = card;
            Parent = card;

            BasicType = BasicTypes.DIGITAL_OUTPUT;

            cardNo = cardNum;
            InitRowColIndexTable();
            InitializeParameters();           
            addLogicParameters((Station)(((DOModule)Parent).nodeObj), true);
            // Runs after addLogicParameters, so the logic parameters are locked as well.
            foreach (Parameter param in Parameters.Values)
            {
                if(param.Key!="DESC" && param.Key!="TAGNAME")
                {
                    param.IsCellEnabled = false;
                }
            }
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = DOModule.GetTargetDataTypeList(gpcVal.ToString());
            ((Parameter)Parameters["ATTRIBUTE"]).CellValue = ((Parameter)Parameters["ATTRIBUTE"]).XmlInnerText = DOModule.GetLogicAttributeValue(BasicType);
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Assigns consecutive grid positions 0 to 17 to the visible columns and headings, in the
        /// order shown. Keys stored with -1 are kept as parameters but get no grid column. Moving
        /// an entry shifts the position of every key after it.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("General Settings", i++);// Heading
            rowColIndexTable.Add("PNO", i++);
            rowColIndexTable.Add("TAGNAME", i++);
            rowColIndexTable.Add("DESC", i++);
            rowColIndexTable.Add("TYPE", i++);
            rowColIndexTable.Add("SELREQ", i++);
            rowColIndexTable.Add("COMMTYPE", i++);
            rowColIndexTable.Add("ONTIME", i++);
            rowColIndexTable.Add("PULSEONTIME", i++);
            rowColIndexTable.Add("PULSEOFFTIME", i++);
            rowColIndexTable.Add("EVEP", i++);
            rowColIndexTable.Add("Feedback Settings", i++);// Heading
            rowColIndexTable.Add("ENFB", i++);
            rowColIndexTable.Add("FBADDR", i++);
            rowColIndexTable.Add("CMDTOUT", i++);
            rowColIndexTable.Add("Counter Settings", i++);// Heading
            rowColIndexTable.Add("ENCNTR", i++);
            rowColIndexTable.Add("Logic Settings", i++);// Heading            
            // From here on, the keys are hidden parameters, stored with -1 as their grid position.
            rowColIndexTable.Add("DBAND", -1);
            rowColIndexTable.Add("INPTTYPE", -1);
            rowColIndexTable.Add("CNO", -1);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("GPC", -1);
            rowColIndexTable.Add("SCALE", -1);
            rowColIndexTable.Add("EVENT", -1);
        }

        /// <summary>
        /// Adds 22 data parameters and 4 heading entries. Each data parameter receives the next
        /// XmlIndex, so the order of the blocks sets the order of the XML nodes (CNO is 0, PNO is
        /// 1, and so on up to ENCNTR at 21). Headings use XmlIndex -1 and an empty node name, so
        /// they appear in the grid only.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter tempParam;
            // Increases once per data parameter. Reordering or removing a block renumbers every
            // later XmlIndex.
            int xmlIndexCounter = 0;

            {//Normal Parameters
                //Parameter for "CNO" i.e. CardNo.
                tempParam = new Parameter();
                tempParam.Key = "CNO";
                // CNO is marked as key1 and PNO as key2. Together they identify the channel, and
                // the grid's first column shows them as "card.point" or "point".
                tempParam.CellValue = cardNo.ToString();
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.DisplayList.Add(new TextBoxRange(1, 8));
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Card No.";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.XmlAttributes.Add("Type", "key1");
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "PNO" i.e. PointNo.                 
                tempParam = new Parameter();
                tempParam.Key = "PNO";
                // Point 0 stands for the module-status point and is stored as PNO "65535". TAGNAME
                // and ModifyParameter read that value back.
                if (pointNo == 0)
                {                    
                    tempParam.CellValue = "65535";
                }
                else
                {
                    tempParam.CellValue = pointNo.ToString();
                }
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.DisplayList.Add(new TextBoxRange(1, 8));
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "IO Channel No.";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.XmlAttributes.Add("Type", "key2");
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "NPOINTS" i.e. NPointsWhereApplicable.
                tempParam = new Parameter();
                tempParam.Key = "NPOINTS";
                tempParam.CellValue = "1";
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "NPoints";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.XmlAttributes.Add("Type", "key3");
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "TAGNAME".
                tempParam = new Parameter();
                tempParam.Key = "TAGNAME";
                // Tag choice. The module-status point gets "DO Card-<card>: Module Status", which
                // wins over any supplied tag. Otherwise an empty tag becomes, for example, "DO
                // Card-2: Output-5" for card 2, point 5. Any other supplied tag is used as given.
                if (((Parameter)Parameters["PNO"]).XmlInnerText == "65535") {
                  tempParam.CellValue = "DO Card-" + cardNo + ": Module Status";
                }
                else if (String.IsNullOrEmpty(tag)) {
                    tempParam.CellValue = "DO Card-" + cardNo + ": Output-" + pointNo;
                }
                else
                {
                    tempParam.CellValue = tag;
                }
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Tag Name";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                tempParam = new Parameter();
                tempParam.Key = "DESC";
                if (String.IsNullOrEmpty(des))
                {
                    tempParam.CellValue = string.Empty;
                }
                else
                {
                    tempParam.CellValue = des.ToString();
                }
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Description";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "TYPE".
                tempParam = new Parameter();
                tempParam.Key = "TYPE";
                // TYPE starts from gpcVal: 3 gives "Digital Output Status", 2 gives "Double
                // Indication", and anything else gives "Single Command". The combo box lists only
                // Single and Double Command.
                if(gpcVal == 3)
                {
                    tempParam.CellValue = "Digital Output Status";
                }
                else if (gpcVal == 2)
                {
                    tempParam.CellValue = "Double Indication";
                }
                else
                {
                    tempParam.CellValue = "Single Command";
                }                
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                tempParam.DisplayList.Add(new ComboBoxRange("Single Command"));
                tempParam.DisplayList.Add(new ComboBoxRange("Double Command"));
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Type";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "INPTTYPE" i.e. InputType.
                tempParam = new Parameter();
                tempParam.Key = "INPTTYPE";
                tempParam.CellValue = string.Empty;
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Input Type";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                // Parameter for "DBAND" i.e. DeadBand.
                tempParam = new Parameter();
                tempParam.Key = "DBAND";
                tempParam.CellValue = string.Empty;
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Dead Band";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "SELREQ" i.e. SelectRequired.
                tempParam = new Parameter();
                tempParam.Key = "SELREQ";
                // For the True/False combo boxes, CellValue holds the shown text and XmlInnerText
                // holds "1" or "0". The XML defaults are set by hand, so each must match its
                // CellValue.
                tempParam.CellValue = "False";
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                tempParam.DisplayList.Add(new ComboBoxRange("True", "1"));
                tempParam.DisplayList.Add(new ComboBoxRange("False", "0"));
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Is Select Required";
                tempParam.XmlInnerText = "0";
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "COMMTYPE" i.e. CommunicationType i.e. Pulsed.
                tempParam = new Parameter();
                tempParam.Key = "COMMTYPE";
                tempParam.CellValue = "Disable";
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                tempParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
                tempParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Pulse Mode";
                tempParam.XmlInnerText = "0";
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter to add "ONTIME".
                tempParam = new Parameter();
                tempParam.Key = "ONTIME";
                tempParam.CellValue = "100";
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                // ONTIME accepts 1 to 300000 ms. The pulse ON and OFF times below also allow 0.
                // All three start disabled until COMMTYPE is enabled.
                tempParam.DisplayList.Add(new TextBoxRange(1, 300000));
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Pulse Duration (1-300000 msec)";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                tempParam = new Parameter();
                tempParam.Key = "PULSEONTIME";
                tempParam.CellValue = "100";
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.DisplayList.Add(new TextBoxRange(0, 300000));
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Pulse ON Time(0 – 300000 msec)";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                tempParam = new Parameter();
                tempParam.Key = "PULSEOFFTIME";
                tempParam.CellValue = "100";
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.DisplayList.Add(new TextBoxRange(0, 300000));
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Pulse  OFF Time(0 – 300000 msec)";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter to add "EVEP".
                tempParam = new Parameter();
                tempParam.Key = "EVEP";
                // Event points start enabled ("1"). Turning EVEP off later removes the
                // output-status row through delDoRow.
                tempParam.CellValue = "True";
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                tempParam.DisplayList.Add(new ComboBoxRange("True", "1"));
                tempParam.DisplayList.Add(new ComboBoxRange("False", "0"));
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Enable Event Point";
                tempParam.XmlInnerText = "1";
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "ENFB" i.e. EnableFeedback.
                tempParam = new Parameter();
                tempParam.Key = "ENFB";
                tempParam.CellValue = "False";
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                tempParam.DisplayList.Add(new ComboBoxRange("True", "1"));
                tempParam.DisplayList.Add(new ComboBoxRange("False", "0"));
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Enable Feedback";
                tempParam.XmlInnerText = "0";
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "FBADDR" i.e. FeedbackAddress.
                tempParam = new Parameter();
                tempParam.Key = "FBADDR";
                // FBADDR starts with only "Select". updateParameters fills in the real feedback
                // addresses later. "Select" means no address is assigned.
                tempParam.CellValue = "Select";
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                tempParam.DisplayList.Add(new ComboBoxRange("Select"));
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Feedback Address";
                tempParam.XmlInnerText = "Select";
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "CMDTOUT" i.e. Timeout.
                tempParam = new Parameter();
                tempParam.Key = "CMDTOUT";
                tempParam.CellValue = "100";
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                // The command timeout accepts 40 to 65535 ms, defaults to 100, and is editable
                // only while ENFB is on.
                tempParam.DisplayList.Add(new TextBoxRange(40, 65535));
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Command Timeout(40 - 65535 msec)";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "SCALE".
                tempParam = new Parameter();
                tempParam.Key = "SCALE";
                tempParam.CellValue = string.Empty;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Scale";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "EVENT".
                tempParam = new Parameter();
                tempParam.Key = "EVENT";
                // EVENT follows TYPE. An output-status row starts with event "True" and "1".
                if (((Parameter)Parameters["TYPE"]).XmlInnerText == "Digital Output Status")
                {
                    tempParam.CellValue = "True";
                    tempParam.XmlInnerText = "1";
                }
                else if (((Parameter)Parameters["TYPE"]).XmlInnerText == "Single Commands")
                {
                    tempParam.CellValue = "False";
                    tempParam.XmlInnerText = "0";
                }
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Event";                
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);
                               
                tempParam = new Parameter();
                tempParam.Key = "GPC";
                tempParam.CellValue = string.Empty;
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "GPC"; 
                // Point number 65535 always reports GPC "2". Every other point reports its own
                // gpcVal.
                if (pointNo == 65535)
                {
                    tempParam.XmlInnerText = "2";
                }
                else
                {
                    tempParam.XmlInnerText = gpcVal.ToString();
                }
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                tempParam = new Parameter();
                tempParam.Key = "DIAG";
                // A point number of 0 marks the diagnostic row (DIAG "1", RowType.DIAGNOSTIC).
                // Every other point is a normal row.
                if (pointNo == 0)
                {
                    tempParam.CellValue = "1";
                    rowType = RowType.DIAGNOSTIC;
                }
                else
                {
                    tempParam.CellValue = "0";
                    rowType = RowType.NORMAL;
                }
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "DIAG";
                tempParam.XmlInnerText = tempParam.CellValue;
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                //Parameter for "ENCNTR" i.e. EnableCounter.
                tempParam = new Parameter();
                tempParam.Key = "ENCNTR";
                tempParam.CellValue = "Disable";
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                tempParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
                tempParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "IO Counter";
                tempParam.XmlInnerText = "0";
                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                tempParam.XmlIndex = xmlIndexCounter++;
                tempParam.XmlNodeName = tempParam.Key;
                Parameters.Add(tempParam.Key, tempParam);

                // Heading entries have no XML node (XmlIndex -1, empty node name). They are stored
                // under their own text, so the same strings must stay in rowColIndexTable.
                tempParam = new Parameter();
                tempParam.CellValue = string.Empty;
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = true;
                tempParam.HeaderText = "General Settings";
                tempParam.XmlInnerText = string.Empty;
                tempParam.RowColIndex = rowColIndexTable["General Settings"];
                tempParam.XmlIndex = -1;
                tempParam.XmlNodeName = string.Empty;
                tempParam.Key = "General Settings";
                Parameters.Add("General Settings", tempParam);

               tempParam = new Parameter();
               tempParam.CellValue = string.Empty;
               tempParam.DisplayControl = GridViewControlType.TEXTBOX;
               tempParam.IsCellEnabled = false;
               tempParam.IsHeading = true;
               tempParam.HeaderText = "Feedback Settings";
               tempParam.XmlInnerText = string.Empty;
               tempParam.RowColIndex = rowColIndexTable["Feedback Settings"];
               tempParam.XmlIndex = -1;
               tempParam.XmlNodeName = string.Empty;
               tempParam.Key = "Feedback Settings";
               Parameters.Add("Feedback Settings", tempParam);

                tempParam = new Parameter();
                tempParam.CellValue = string.Empty;
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = true;
                tempParam.HeaderText = "Logic Settings";
                tempParam.XmlInnerText = string.Empty;
                tempParam.RowColIndex = rowColIndexTable["Logic Settings"];
                tempParam.XmlIndex = -1;
                tempParam.XmlNodeName = string.Empty;
                tempParam.Key = "Logic Settings";
                Parameters.Add("Logic Settings", tempParam);
                
                tempParam = new Parameter();
                tempParam.CellValue = string.Empty;
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                tempParam.IsCellEnabled = false;
                tempParam.IsHeading = true;
                tempParam.HeaderText = "Counter Settings";
                tempParam.XmlInnerText = string.Empty;
                tempParam.RowColIndex = rowColIndexTable["Counter Settings"];
                tempParam.XmlIndex = -1;
                tempParam.XmlNodeName = string.Empty;
                tempParam.Key = "Counter Settings";
                Parameters.Add("Counter Settings", tempParam);
            }
        }       

        /// <summary>
        /// Applies one grid edit to this row. It first finds the row's grid line, then runs side
        /// effects for LOGICEN, NAME, UPDMETH, TYPE, COMMTYPE, FBADDR, ENFB, EVEP and ENCNTR, and,
        /// outside LOAD, for TAGNAME and DESC. Last, it validates newXmlValue and writes it into
        /// param and the grid cell. It returns false when the user cancels, when a double command
        /// or feedback address is refused, or when validation fails. In those cases some side
        /// effects may already have been applied.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The incoming value may be display text, such as "True". It is turned into the stored
            // XML form, such as "1", before any comparison below.
            newXmlValue = param.GetXmlValue(newXmlValue);
            // The starting guess assumes point n sits at grid row n-1. For example, PNO 5 gives
            // row 4. The module-status point 65535 gives 65534.
            int rowIndex = Convert.ToInt32(((Parameter)Parameters["PNO"]).XmlInnerText) - 1;
            DataGridView dgv = null;
            // Searches column 0 for this channel's label, which is "card.point" (for example
            // "2.5") or the bare point number. The first match overrides the guess above.
            if (Card != null)
            {
                dgv = ((DOModule)Card).dataGridView;
                for (int j = 0; j < dgv.Rows.Count; j++)
                {
                    DataGridViewRow row = dgv.Rows[j];
                    if (row.Cells[0].Value != null)
                    {
                        // A label with one dot must match both CNO and PNO. A label without a dot
                        // is compared with PNO alone.
                        String[] doc = row.Cells[0].Value.ToString().Split('.');
                        if (doc.Length == 2)
                        {
                            if ((((Parameter)Parameters["PNO"]).XmlInnerText.ToString() == doc[1]) && (((Parameter)Parameters["CNO"]).XmlInnerText.ToString() == doc[0]))
                            {
                                rowIndex = row.Index;
                                break;
                            }
                        }
                        else
                        {
                            if (((Parameter)Parameters["PNO"]).XmlInnerText.ToString() == row.Cells[0].Value.ToString())
                            {
                                rowIndex = row.Index;
                                break;
                            }
                        }
                    }
                }
            }
            // Logic parameters are handled by modifyLogicParameters. Whatever it reports as
            // changed is added to this call's list.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // Renaming a point also renames its output-status row at PNO+16, if one exists.
            if (param.Key == "NAME")
            {
                modifyAliasName((Parameter)Parameters["PNO"], newXmlValue);
            }
            //set Point Function depending on the Type selected.
            if (param.Key == "TYPE")
            {
                // TYPE work runs only when the value actually changes, so re-selecting the current
                // type has no side effects.
                if (newXmlValue != param.XmlInnerText)
                {
                    Parameter tempParamGPC = (Parameter)Parameters["GPC"];
                    Parameter paramTag = (Parameter)Parameters["TAGNAME"];
                    Parameter paramDesc = (Parameter)Parameters["DESC"];
                    
                    Parameter temCommType = (Parameter)Parameters["COMMTYPE"];
                    Parameter tempOnTime = (Parameter)Parameters["ONTIME"];
                    Parameter tempPulseOnTime = (Parameter)Parameters["PULSEONTIME"];
                    Parameter tempPulseOffTime = (Parameter)Parameters["PULSEOFFTIME"];
                    // Convert.ToInt16 assumes PNO fits in a short. Point 65535 would overflow
                    // here.
                    int pno = Convert.ToInt16(((Parameter)Parameters["PNO"]).XmlInnerText);
                    if (newXmlValue == "Double Command")
                    { //Double Command                        
                        // A double command also uses channel pno+1. Channel 16 and above, or a
                        // channel whose next row is missing, has no partner on the card, so the
                        // change is refused before anything is changed.
                        if (pno >= 16 || getRowAt(pno + 1) == null)
                        {
                            MessageBox.Show(Resource.thispointcannotbesetasdoublecommandasthereisnonextpointinthemodule, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        // Confirmation pass over the partner at pno+1 and its output-status row at
                        // pno+17. For pno 3 these are rows 4 and 20. Because && binds tighter than
                        // ||, the first question is asked when the row has mapped rows and a point
                        // number of 16 or less, or when it has any child at all. Answering Yes
                        // stops the search, so at most one confirmation is asked. Answering No
                        // cancels the whole change.
                        for (int j = 0; j < Card.ChildList.Count; j++)
                        {                            
                            DORow nextRow = (DORow)Card.ChildList[j];                            
                            Parameter pNext = (Parameter)nextRow.Parameters["PNO"];
                            if (pNext.XmlInnerText == (pno + 1).ToString() || pNext.XmlInnerText == (pno + 17).ToString())
                            {
                                if (Convert.ToInt16(pNext.XmlInnerText) <= 16 && nextRow.MappedRows.Count > 0 || nextRow.ChildList.Count > 0)
                                {
                                    if (MessageBox.Show(Resource.specialfunctionsattachedtothenextpointwillberemoved + " \n" +
                                       Resource.alsomappedrowofthenextpointitscorrespondingeventpointandeventalarmconfigurationwillbedeleted + " \n" +
                                            Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (Convert.ToInt16(pNext.XmlInnerText) <= 16)
                                {
                                    if (MessageBox.Show(Resource.eventalarmconfigurationofthenextpointwillbedeleted + " \n" +
                                            Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                        // This row's own pulse mode is reset to Disable but left editable. Both
                        // pulse times return to 100 and are locked, because a double command uses
                        // ONTIME only.
                        temCommType.IsCellEnabled = true;
                        temCommType.XmlInnerText = "0";
                        temCommType.CellValue = "Disable";
                        dgvCardFns.EnableDisableCell(dgv, temCommType, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, temCommType);

                        tempPulseOnTime.IsCellEnabled = false;
                        tempPulseOnTime.CellValue = tempPulseOnTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOnTime, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, tempPulseOnTime);

                        tempPulseOffTime.IsCellEnabled = false;
                        tempPulseOffTime.CellValue = tempPulseOffTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOffTime, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, tempPulseOffTime);

                        // The partner row is taken over. If it is already a double command, the
                        // change is refused. Otherwise this row's GPC becomes "6", and each
                        // partner field is reset and locked.
                        DORow nextDoRow = getRowAt(pno + 1);
                        if (nextDoRow != null)
                        {
                            List<Parameter> changedParams = new List<Parameter>();
                            Parameter nextType = (Parameter)nextDoRow.Parameters["TYPE"];
                            if (nextType.CellValue == "Double Command")
                            {
                                MessageBox.Show(Resource.nextpointisalreadyconfiguredasdoublecommand, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            else
                            {
                                nextType.IsCellEnabled = false;
                                tempParamGPC.XmlInnerText = tempParamGPC.CellValue = "6";
                                temCommType.IsCellEnabled = true;
                                temCommType.XmlInnerText = "0";
                                temCommType.CellValue = "Disable";
                                dgvCardFns.EnableDisableCell(dgv, temCommType, rowIndex); 

                                Parameter nextCommType = (Parameter)nextDoRow.Parameters["COMMTYPE"];
                                nextCommType.XmlInnerText = "0";
                                nextCommType.CellValue = "Disable";
                                nextCommType.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextCommType);
                                // The nested call runs the partner's COMMTYPE branch, so its
                                // timing cells are disabled in the grid as well.
                                nextDoRow.ModifyParameter((Parameter)nextDoRow.Parameters["COMMTYPE"], "0", out changedParams, UpdateType.MODIFY);

                                Parameter nextSelect = (Parameter)nextDoRow.Parameters["SELREQ"];
                                nextSelect.XmlInnerText = "0";
                                nextSelect.CellValue = "False";
                                nextSelect.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextSelect);

                                Parameter nextOn = (Parameter)nextDoRow.Parameters["ONTIME"];
                                nextOn.XmlInnerText = "100";
                                nextOn.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextOn);

                                Parameter nextPulseOn = (Parameter)nextDoRow.Parameters["PULSEONTIME"];
                                nextPulseOn.XmlInnerText = "100";
                                nextPulseOn.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextPulseOn);

                                Parameter nextPulseOff = (Parameter)nextDoRow.Parameters["PULSEOFFTIME"];
                                nextPulseOff.XmlInnerText = "100";
                                nextPulseOff.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextPulseOff);

                                Parameter nextLogic = (Parameter)nextDoRow.Parameters["LOGICEN"];
                                nextLogic.IsCellEnabled = false;
                                // Turning the partner's logic off goes through
                                // modifyLogicParameters on the partner.
                                nextDoRow.ModifyParameter(nextLogic, "0", out changedParams, UpdateType.MODIFY);

                                Parameter nextTimeout = (Parameter)nextDoRow.Parameters["CMDTOUT"];
                                nextTimeout.XmlInnerText = "100";
                                nextTimeout.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextTimeout);

                                Parameter nextEvep = (Parameter)nextDoRow.Parameters["EVEP"];
                                nextEvep.XmlInnerText = "0";
                                nextEvep.CellValue = "False";
                                nextEvep.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextEvep);
                                // Setting the partner's EVEP to "0" runs delDoRow on it, which
                                // deletes its output-status row if there is one.
                                nextDoRow.ModifyParameter((Parameter)nextDoRow.Parameters["EVEP"], "0", out changedParams, UpdateType.MODIFY);

                                Parameter nextEnfb = (Parameter)nextDoRow.Parameters["ENFB"];
                                nextEnfb.IsCellEnabled = false;
                                // Setting ENFB to "0" on the partner releases its feedback
                                // address, resets its timeout, and resets FBADDR to "Select".
                                nextDoRow.ModifyParameter((Parameter)nextDoRow.Parameters["ENFB"], "0", out changedParams, UpdateType.MODIFY);

                                Parameter nextEncntr = (Parameter)nextDoRow.Parameters["ENCNTR"];
                                nextEncntr.XmlInnerText = "0";
                                nextEncntr.CellValue = "Disable";
                                nextEncntr.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextEncntr);
                                // Setting ENCNTR to "0" deletes the partner's counter row through
                                // deleteCounterRow.
                                nextDoRow.ModifyParameter(nextEncntr, "0", out changedParams, UpdateType.MODIFY);

                                Parameter nextAlias = (Parameter)nextDoRow.Parameters["NAME"];
                                nextAlias.CellValue = nextAlias.XmlInnerText = string.Empty;
                                nextAlias.IsCellEnabled = false;
                                dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextAlias);
                                // Passing changedParamList here replaces this call's list with the
                                // one the partner call returns. The GPC and other entries added
                                // after the TYPE work are appended to that list.
                                nextDoRow.ModifyParameter(nextAlias, "", out changedParamList, UpdateType.MODIFY);
                            }
                        }
                        // The partner's tag and description are read from grid columns 1 and 2 of
                        // the next grid line and handed to the card through addDesc. Grid columns
                        // from 3 onward of that line are then greyed out and made read-only.
                        string tag = string.Empty;
                        string description = string.Empty;
                        if (dgv.Rows[rowIndex + 1].Cells[1].Value != null)
                        {
                            tag = dgv.Rows[rowIndex + 1].Cells[1].Value.ToString();
                        }
                        if (dgv.Rows[rowIndex + 1].Cells[2].Value != null)
                        {
                            description = dgv.Rows[rowIndex + 1].Cells[2].Value.ToString();
                        }

                        ((DOModule)Card).addDesc(rowIndex + 1, tag, description);

                        for (int j = 3; j < dgv.ColumnCount; j++)
                        {
                            dgv.Rows[rowIndex + 1].Cells[j].ReadOnly = true;
                            dgv.Rows[rowIndex + 1].Cells[j].Style.BackColor = Color.LightGray;
                            dgv.Rows[rowIndex + 1].Cells[j].Style.SelectionBackColor = Color.LightGray;
                        }

                        for (int j = 0; j < Card.ChildList.Count; j++)
                        {
                            DORow nextRow = (DORow)Card.ChildList[j];                            
                            Parameter pNext = (Parameter)nextRow.Parameters["PNO"];
                            // The partner's special functions, event and alarm entries, logic
                            // interface rows, mapped rows, XML node and device object are all
                            // removed, and then the partner row itself is taken off the station.
                            // The card keeps it, so that it can be saved again as a new row.
                            if (pNext.XmlInnerText == (pno + 1).ToString())
                            {
                                if (nextRow.ElementType == ElementType.ProfileRow)
                                {
                                    foreach (GenericObject spfn in nextRow.ChildList)
                                    {
                                        if (devctlr.addedSpFunctions.ContainsValue((SpecialFunction)spfn))
                                            devctlr.addedSpFunctions.Remove(((Parameter)spfn.Parameters["OFFSETNUM"]).CellValue);
                                    }
                                    devctlr.DeleteEventAndAlarmEntry(nextRow, false, 0);
                                    devctlr.deleteLogicInterfaceRows(nextRow.Elementkey, true, -1);
                                }
                                
                                if (Convert.ToInt16(pNext.XmlInnerText) < 16 && nextRow.MappedRows.Count > 0)
                                {
                                    for (int k = 0; k < nextRow.MappedRows.Count; k++)
                                    {
                                        GenericObject map = nextRow.MappedRows[k];
                                        devctlr.DeleteElement(map.Elementkey);
                                    }
                                }
                                devctlr.getDeviceXMLCtrlr().Remove(nextRow);
                                devctlr.getHTObjects().Remove(nextRow.Elementkey);
                                Parent.ChildList.Remove(nextRow);
                            }
                        }

                        // nextDoRow is never null here, since a missing partner is refused at the
                        // start. checkpointAvail is not used.
                        string checkpointAvail = cardNo.ToString() + "." + ((Parameter)nextDoRow.Parameters["PNO"]).XmlInnerText.ToString();
                        // Frees the partner's feedback address in addedDIPoints. Its entry in
                        // confDIPoints is not touched here.
                        if (devctlr.addedDIPoints.Contains(((Parameter)nextDoRow.Parameters["FBADDR"]).XmlInnerText))
                        {
                            devctlr.addedDIPoints.Remove(((Parameter)nextDoRow.Parameters["FBADDR"]).XmlInnerText);
                        }
                    }
                    else if (newXmlValue == "Single Command")
                    {                         
                        // Going back to Single Command resets the pulse mode. The recursive call
                        // runs the COMMTYPE branch and validation on this same row, so the timing
                        // cells are disabled and COMMTYPE is stored as "0".
                        int pnums= Convert.ToInt16(((Parameter)Parameters["PNO"]).XmlInnerText);

                        temCommType.IsCellEnabled = true;
                        temCommType.XmlInnerText = "0";
                        temCommType.CellValue = "Disable";
                        dgvCardFns.EnableDisableCell(dgv, temCommType, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, temCommType);                                                
                        List<Parameter> paramL = new List<Parameter>();
                        ModifyParameter(temCommType, "0", out paramL, UpdateType.MODIFY);                        

                        // GPC "5" is the single-command code, the same code that makes a
                        // constructor choose DIGITAL_OUTPUT.
                        tempParamGPC.XmlInnerText = tempParamGPC.CellValue = "5";
                        tempOnTime.IsCellEnabled = false;
                        tempOnTime.CellValue = tempOnTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(dgv, tempOnTime, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, tempOnTime);

                        tempPulseOnTime.IsCellEnabled = false;
                        tempPulseOnTime.CellValue = tempPulseOnTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOnTime, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, tempPulseOnTime);

                        tempPulseOffTime.IsCellEnabled = false;
                        tempPulseOffTime.CellValue = tempPulseOffTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOffTime, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, tempPulseOffTime);

                        // Any partner text that was joined to the tag or description is still
                        // visible in the cells. Copying CellValue into XmlInnerText stores the
                        // text exactly as shown.
                        paramTag.XmlInnerText = paramTag.CellValue;
                        paramDesc.XmlInnerText = paramDesc.CellValue;

                        ((DOModule)Card).addRow(pnums, false);

                        // If a row exists at n+1, it is unlocked again: its type, pulse mode,
                        // event, feedback, logic, counter, name and select cells become editable.
                        // Its timing cells stay locked at 100.
                        DORow nextDoRow = getRowAt(pnums + 1);
                        if (nextDoRow != null)
                        {
                            List<Parameter> changedParams = new List<Parameter>();
                            Parameter nextType = (Parameter)nextDoRow.Parameters["TYPE"];
                            nextType.IsCellEnabled = true;
                            dgvCardFns.EnableDisableCell(dgv, nextType, rowIndex + 1);

                            tempParamGPC.XmlInnerText = tempParamGPC.CellValue = "5";

                            Parameter nextCommType = (Parameter)nextDoRow.Parameters["COMMTYPE"];
                            nextCommType.XmlInnerText = "0";
                            nextCommType.CellValue = "Disable";
                            nextCommType.IsCellEnabled = true;
                            dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextCommType);
                            nextDoRow.ModifyParameter((Parameter)nextDoRow.Parameters["COMMTYPE"], "0", out changedParams, UpdateType.MODIFY); 

                            Parameter nextOn = (Parameter)nextDoRow.Parameters["ONTIME"];
                            nextOn.XmlInnerText = "100";
                            nextOn.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextOn);

                            Parameter nextPulseOn = (Parameter)nextDoRow.Parameters["PULSEONTIME"];
                            nextPulseOn.XmlInnerText = "100";
                            nextPulseOn.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextPulseOn);

                            Parameter nextPulseOff = (Parameter)nextDoRow.Parameters["PULSEOFFTIME"];
                            nextPulseOff.XmlInnerText = "100";
                            nextPulseOff.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextPulseOff);                           

                            Parameter nextTimeout = (Parameter)nextDoRow.Parameters["CMDTOUT"];
                            nextTimeout.XmlInnerText = "100";
                            nextTimeout.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextTimeout);

                            Parameter nextEvep = (Parameter)nextDoRow.Parameters["EVEP"];
                            nextEvep.XmlInnerText = "1";
                            nextEvep.CellValue = "True";
                            nextEvep.IsCellEnabled = true;
                            dgvCardFns.changeCellValue(dgv, rowIndex + 1, nextEvep);
                            dgvCardFns.EnableDisableCell(dgv, nextEvep, rowIndex + 1);
                            // Setting EVEP to "1" through the nested call runs addDoRow for the
                            // partner, which recreates its output-status row at PNO+16 if that row
                            // is missing.
                            nextDoRow.ModifyParameter((Parameter)nextDoRow.Parameters["EVEP"], "1", out changedParams, UpdateType.MODIFY);

                            Parameter nextEnfb = (Parameter)nextDoRow.Parameters["ENFB"];
                            nextEnfb.IsCellEnabled = true;
                            // Resetting the partner's FBADDR to "Select" through ModifyParameter
                            // releases the old address in confDIPoints and addedDIPoints.
                            nextDoRow.ModifyParameter((Parameter)nextDoRow.Parameters["FBADDR"], "Select", out changedParams, UpdateType.MODIFY);
                            dgvCardFns.EnableDisableCell(dgv, nextEnfb, rowIndex + 1);
                            
                            Parameter nextLogic = (Parameter)nextDoRow.Parameters["LOGICEN"];
                            nextLogic.IsCellEnabled = true;
                            dgvCardFns.EnableDisableCell(dgv, nextLogic, rowIndex + 1);
                            
                            Parameter nextEncntr = (Parameter)nextDoRow.Parameters["ENCNTR"];                            
                            nextEncntr.IsCellEnabled = true;
                            dgvCardFns.EnableDisableCell(dgv, nextEncntr, rowIndex + 1);
                                                        
                            Parameter nextAlias = (Parameter)nextDoRow.Parameters["NAME"];
                            nextAlias.IsCellEnabled = true;
                            dgvCardFns.EnableDisableCell(dgv, nextAlias, rowIndex + 1);

                            Parameter nextSelect = (Parameter)nextDoRow.Parameters["SELREQ"];
                            nextSelect.IsCellEnabled = true;
                            dgvCardFns.EnableDisableCell(dgv, nextSelect, rowIndex + 1);
                            // The whole grid is cleared and redrawn from the card's rows. Cell
                            // styles set above are therefore rebuilt by display.
                            dgv.Rows.Clear();
                            ((DOModule)Card).display(dgv);
                        }
                    }
                    // The caller receives these parameters for both TYPE outcomes, along with the
                    // TYPE parameter itself, which is written at the end.
                    changedParamList.Add(tempParamGPC);
                    changedParamList.Add(temCommType);
                    changedParamList.Add(tempOnTime);
                    changedParamList.Add(tempPulseOnTime);
                    changedParamList.Add(tempPulseOffTime);
                    changedParamList.Add(paramTag);
                    changedParamList.Add(paramDesc);
                }
            }
            //set the commandTimeOut value accordingly.
            if (param.Key == "COMMTYPE")
            {
                // Pulse mode on ("1") with Double Command allows only ONTIME. With any other type
                // it allows only the pulse ON and OFF times. For example, a single command with
                // pulse mode on can edit the pulse ON and OFF times but not ONTIME.
                Parameter tempParamPnumbercmdtotparam = (Parameter)Parameters["PNO"];
                Parameter paramOn = (Parameter)Parameters["ONTIME"];
                Parameter paramPulseOn = (Parameter)Parameters["PULSEONTIME"];
                Parameter paramPulseOff = (Parameter)Parameters["PULSEOFFTIME"];
                Parameter paramType = (Parameter)Parameters["TYPE"];
                if (newXmlValue == "1")
                {
                    paramPulseOn.IsCellEnabled = true;
                    paramPulseOff.IsCellEnabled = true;

                    if (paramType.XmlInnerText == "Double Command")
                    {                        
                        paramOn.IsCellEnabled = true;
                        paramPulseOn.IsCellEnabled = false;
                        paramPulseOff.IsCellEnabled = false;                        
                    }
                    else
                    {
                        paramOn.IsCellEnabled = false;
                        paramPulseOn.IsCellEnabled = true;
                        paramPulseOff.IsCellEnabled = true;
                    }
                    dgvCardFns.EnableDisableCell(dgv, paramOn, rowIndex);
                    dgvCardFns.EnableDisableCell(dgv, paramPulseOn, rowIndex);
                    dgvCardFns.EnableDisableCell(dgv, paramPulseOff, rowIndex);
                }
                else if (newXmlValue == "0")
                {
                    // Pulse mode off locks all three timing cells. Their stored values are kept.
                    paramOn.IsCellEnabled = false;
                    paramPulseOn.IsCellEnabled = false;
                    paramPulseOff.IsCellEnabled = false;
                    dgvCardFns.EnableDisableCell(dgv, paramOn, rowIndex);
                    dgvCardFns.EnableDisableCell(dgv, paramPulseOn, rowIndex);
                    dgvCardFns.EnableDisableCell(dgv, paramPulseOff, rowIndex);
                }
                changedParamList.Add(paramOn);
                changedParamList.Add(paramPulseOn);
                changedParamList.Add(paramPulseOff);
            }

            if (param.Key == "FBADDR")
            {
                Parameter paramEnfb = (Parameter)Parameters["ENFB"];
                // param still holds the old address here, so the old address is released before
                // the new one is checked. Picking a value that clashes registers the old address
                // again.
                if (param.XmlInnerText != "Select")
                {
                    if (devctlr.addedDIPoints.Contains(param.XmlInnerText))
                    {
                        devctlr.addedDIPoints.Remove(param.XmlInnerText);
                    }
                    if (devctlr.confDIPoints.ContainsKey(cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString()))
                    {
                        devctlr.confDIPoints.Remove(cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString());
                    }
                }
                // "Select" clears the address. Any other value is checked against the addresses
                // already in use by other channels.
                if (newXmlValue != "Select")
                {
                    string exists = validateFBAddr(newXmlValue);
                    if (exists != string.Empty)
                    {
                        String[] aliasNaming = null;
                        // validateFBAddr returns the owner's key in "card.point" form. For
                        // example, "3.7" is reported as point 7 of module 3.
                        aliasNaming = exists.Split('.');
                        MessageBox.Show(Resource.thisvalueisalreadyconfiguredinpoint + " " + aliasNaming[1].ToString() + " " + Resource.ofmodule + " " + aliasNaming[0].ToString() + ".",
                            Resource.error);
                        // On a clash, the old address is registered again for this channel, so the
                        // registries go back to their state before the edit.
                        if (param.XmlInnerText != "Select")
                        {
                            devctlr.confDIPoints[cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString()] = param.XmlInnerText;
                            devctlr.addedDIPoints.Add(param.XmlInnerText);
                        }
                        return false;
                    }
                    // After the check passes, this channel's entry is replaced with the new
                    // address, and the address is added to addedDIPoints exactly once.
                    if (devctlr.confDIPoints.ContainsKey(cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString()))
                    {
                        devctlr.confDIPoints.Remove(cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString());
                    }
                    devctlr.confDIPoints.Add(cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString(), newXmlValue.ToString());
                    if (devctlr.addedDIPoints.Contains(newXmlValue.ToString()))
                    {
                        devctlr.addedDIPoints.Remove(newXmlValue.ToString());
                    }
                    devctlr.addedDIPoints.Add(newXmlValue.ToString());
                }
            }

            if (param.Key == "ENFB")
            {
                Parameter paramTimeout = (Parameter)Parameters["CMDTOUT"];
                Parameter paramFbaddr = (Parameter)Parameters["FBADDR"];
                // Feedback on allows editing of the timeout and the address.
                if (newXmlValue == "1")
                {
                    paramTimeout.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(dgv, paramTimeout, rowIndex);
                    paramFbaddr.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(dgv, paramFbaddr, rowIndex);
                }
                else if (newXmlValue == "0")
                {
                    // Feedback off resets the timeout to 100, releases the address, sets FBADDR to
                    // "Select", and locks both cells.
                    paramTimeout.IsCellEnabled = false;                    
                    paramTimeout.CellValue = "100";
                    paramTimeout.XmlInnerText = "100";
                    if (paramFbaddr.CellValue != "Select")
                    {
                        string temp = cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString();
                        // A channel without an entry in confDIPoints has no address to release.
                        if (devctlr.confDIPoints.ContainsKey(temp) && devctlr.addedDIPoints.Contains(devctlr.confDIPoints[temp]))
                            devctlr.addedDIPoints.Remove(devctlr.confDIPoints[temp]);
                        if (devctlr.confDIPoints.ContainsKey(temp))
                        {
                            devctlr.confDIPoints.Remove(temp);
                        }
                    }
                    paramFbaddr.IsCellEnabled = false;
                    paramFbaddr.CellValue = "Select";
                    paramFbaddr.XmlInnerText = "Select";

                    // ENFB is written here as well as by the common write at the end. The grid
                    // refresh below then shows the new value at once, and it is skipped when the
                    // grid has no rows.
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                    if (dgv.Rows.Count > 0)
                    {
                        dgvCardFns.changeCellValue(dgv, rowIndex, paramFbaddr);
                        dgvCardFns.EnableDisableCell(dgv, paramFbaddr, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, paramTimeout);
                        dgvCardFns.EnableDisableCell(dgv, paramTimeout, rowIndex);
                        dgvCardFns.changeCellValue(dgv, rowIndex, param);
                    }
                }
                changedParamList.Add(paramTimeout);
                changedParamList.Add(paramFbaddr);
            }

            // Event point on ("1") creates this point's output-status row at PNO+16. Off ("0")
            // deletes it.
            if (param.Key == "EVEP")
            {
                Parameter paramPno = (Parameter)Parameters["PNO"];
                if (newXmlValue == "1")
                {
                    addDoRow(paramPno);
                }
                else if (newXmlValue == "0")
                {
                    delDoRow(paramPno);
                }
            }

            // Any value other than "1", including "0", removes the counter row.
            if (param.Key == "ENCNTR")
            {
                if(newXmlValue == "1")
                {
                    devctlr.CreatreNewCounterRow(Parent, this);
                }
                else
                {
                    devctlr.deleteCounterRow(this);
                }
            }

            // Skipped during LOAD. Loading does not change tags or descriptions through the grid,
            // so partner text is not joined again.
            if (mode != UpdateType.LOAD)    //As Tag name Description is not modified in the grid while loading so.
            {
                if (param.Key == "TAGNAME")
                {
                    // A point with a counter also renames the counter row's tag to "<new tag>:IO
                    // Counter". The row is then stored again under the same key in
                    // addedCounterRows.
                    Parameter paramOnTag = (Parameter)Parameters["ENCNTR"];
                    if (paramOnTag.XmlInnerText == "1")
                    {
                        List<Parameter> changedParamsList = new List<Parameter>();
                        // Assumes that a point with ENCNTR "1" has an entry in addedCounterRows.
                        // Indexing a missing key throws.
                        Row tmp = devctlr.addedCounterRows[Elementkey];
                        Parameter paramAdd = (Parameter)tmp.Parameters["TAGNAME"];
                        tmp.ModifyParameter(paramAdd, newXmlValue + ":IO Counter", out changedParamsList, UpdateType.MODIFY);
                        devctlr.getDeviceXMLCtrlr().ModifyParameter(tmp, paramAdd);
                        devctlr.addedCounterRows.Remove(Elementkey);
                        devctlr.addedCounterRows.Add(Elementkey, tmp);
                    }
                    // A line below a Double Command line is the second half of a pair. Its tag is
                    // copied onto the first point instead of being stored here alone.
                    if (rowIndex != 0)// single command condition
                    {
                        // The grid line above is checked in column 3, which this code reads as the
                        // type.
                        if (dgv.Rows[rowIndex - 1].Cells[3].Value.ToString().Contains("Double Command"))
                        {
                            string newTag = string.Empty;
                            if (dgv.Rows[rowIndex].Cells[1].Value != null)
                            {
                                newTag = newXmlValue;
                            }

                            // With the point n at grid row n-1 layout, the point above this one
                            // has number rowIndex. That point is the first half of the pair.
                            int pno = rowIndex;
                            foreach (DORow rowCard in Card.ChildList)
                            {                                
                                if (Convert.ToInt32(((Parameter)rowCard.Parameters["PNO"]).XmlInnerText) == pno)
                                {
                                    List<Parameter> changedParamsList = new List<Parameter>();
                                    Parameter paramCounter = (Parameter)rowCard.Parameters["ENCNTR"];
                                    if (paramCounter.XmlInnerText == "1")
                                    {
                                        Row tmp = devctlr.addedCounterRows[rowCard.Elementkey];
                                        Parameter paramAdd = (Parameter)tmp.Parameters["TAGNAME"];
                                        String strAdd = paramAdd.XmlInnerText.ToString();
                                        // Anything from the separator onward is dropped, so the
                                        // partner text is replaced rather than added again. For
                                        // example, "A", then the separator, then "old", with the
                                        // new tag "B", becomes "A", the separator, then "B". The
                                        // counter row's tag gets ":IO Counter" after the new tag.
                                        if (strAdd.Contains(conString))
                                        {
                                            strAdd = strAdd.Substring(0, strAdd.IndexOf(conString));
                                        }
                                        paramAdd.XmlInnerText = strAdd + conString + newTag + ":IO Counter";
                                        tmp.ModifyParameter(paramAdd, paramAdd.XmlInnerText, out changedParamsList, UpdateType.MODIFY);
                                        devctlr.getDeviceXMLCtrlr().ModifyParameter(tmp, paramAdd);
                                        devctlr.addedCounterRows.Remove(rowCard.Elementkey);
                                        devctlr.addedCounterRows.Add(rowCard.Elementkey, tmp);
                                    }

                                    Parameter paramSearch = (Parameter)rowCard.Parameters["TAGNAME"];
                                    String str = paramSearch.XmlInnerText.ToString();
                                    if (str.Contains(conString))
                                    {
                                        str = str.Substring(0, str.IndexOf(conString));
                                    }

                                    // The joined tag is written through the controller's
                                    // ModifyParameter, so the first point's own side effects and
                                    // storage are applied.
                                    paramSearch.XmlInnerText = str + conString + newTag;
                                    changedParamsList = new List<Parameter>();
                                    devctlr.ModifyParameter(rowCard.Elementkey, paramSearch, paramSearch.XmlInnerText, out changedParamsList, UpdateType.MODIFY);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A row whose tag already holds joined partner text keeps the part
                            // from the separator onward and swaps only its own part. For example,
                            // "Old", then the separator, then "P2" becomes "New", the separator,
                            // then "P2". newXmlValue is changed, so the common write below stores
                            // the joined form.
                            if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != (newXmlValue))
                            {
                                Parameter paramModify = (Parameter)Parameters["TAGNAME"];
                                String str = paramModify.XmlInnerText.ToString();
                                // The suffix is taken from paramModify, which is the same object
                                // as param in this branch.
                                str = str.Substring(str.IndexOf(conString));
                                paramModify.XmlInnerText = newXmlValue + str;
                                newXmlValue = paramModify.XmlInnerText;
                                changedParamList.Add(paramModify);
                            }
                        }
                    }
                    else
                    {
                        // The top grid line has no line above it. Only the swap of its own part
                        // applies.
                        if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != (newXmlValue))
                        {
                            Parameter paramModify = (Parameter)Parameters["TAGNAME"];
                            String str = paramModify.XmlInnerText.ToString();
                            str = str.Substring(str.IndexOf(conString));
                            paramModify.XmlInnerText = newXmlValue + str;
                            newXmlValue = paramModify.XmlInnerText;
                            changedParamList.Add(paramModify);
                        }
                    }
                }

                if (param.Key == "DESC")
                {
                    // Descriptions follow the same rules as tags. On the second line of a
                    // double-command pair, the text is copied onto the first point after the
                    // separator. Otherwise only the part before the separator is replaced.
                    if (rowIndex != 0)
                    {
                        // The cell's text is compared, as the TAGNAME branch does.
                        if (Convert.ToString(dgv.Rows[rowIndex - 1].Cells[3].Value) == "Double Command")
                        {
                            string newDesc = string.Empty;
                            if (dgv.Rows[rowIndex].Cells[2].Value != null)
                            {
                                newDesc = newXmlValue;
                            }

                            // As in the tag branch, the pair's first point is assumed to have
                            // point number rowIndex.
                            int pno = rowIndex;
                            foreach (DORow rowCard in Card.ChildList)
                            {                                
                                if (Convert.ToInt32(((Parameter)rowCard.Parameters["PNO"]).XmlInnerText) == pno)
                                {
                                    Parameter paramSearch = (Parameter)rowCard.Parameters["DESC"];
                                    string str = paramSearch.XmlInnerText.ToString();
                                    if (str.Contains(conString))
                                    {
                                        str = str.Substring(0, str.IndexOf(conString));
                                    }
                                    // For example, "First", then the separator, then "x", with the
                                    // new description "y", becomes "First", the separator, then
                                    // "y". The result is stored through the controller.
                                    paramSearch.XmlInnerText = str + conString + newDesc;
                                    List<Parameter> changedParamsList = new List<Parameter>();
                                    devctlr.ModifyParameter(rowCard.Elementkey, paramSearch, paramSearch.XmlInnerText, out changedParamsList, UpdateType.MODIFY);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The part of the description before the separator is replaced, and
                            // the partner text after it is kept.
                            if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != (newXmlValue))
                            {
                                Parameter paramModify = (Parameter)Parameters["DESC"];
                                String str = paramModify.XmlInnerText.ToString();
                                str = str.Substring(str.IndexOf(conString));
                                paramModify.XmlInnerText = newXmlValue + str;
                                newXmlValue = paramModify.XmlInnerText;
                                changedParamList.Add(paramModify);
                            }
                        }
                    }
                    else
                    {
                        if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != (newXmlValue))
                        {
                            Parameter paramModify = (Parameter)Parameters["DESC"];
                            String str = paramModify.XmlInnerText.ToString();
                            str = str.Substring(str.IndexOf(conString));
                            paramModify.XmlInnerText = newXmlValue + str;
                            newXmlValue = paramModify.XmlInnerText;
                            changedParamList.Add(paramModify);
                        }
                    }
                }
            }
            // This write runs last, after every side effect. A value that fails ValidateParam is
            // not stored, but the effects above have already happened.
            if (dgvCardFns.ValidateParam(param, newXmlValue))
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                // The grid cell is updated only when the grid holds rows. A card with an empty
                // grid keeps only the stored value.
                if (dgv.Rows.Count != 0)
                    dgvCardFns.changeCellValue(dgv, rowIndex, param);      
            }
            else
            {
                return false;
            }
            return true;
        }
        //if rowindex is 65535, it is the Module Point. 
        //So while saving into data base taking the value PNO - 1, to give the rowIndex.
        public bool ModifyParam(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode, int rowIndex)
        {
            // The caller supplies the grid row index here, so no search of the grid is done.
            // During LOAD, only the parameter's enabled state and stored values change, and the
            // grid cells are left alone.
            changedParamList = new List<Parameter>();
            newXmlValue = param.GetXmlValue(newXmlValue);
            // Assumes Card is a DOModule that is not null, since its grid is read without a check.
            DataGridView dgv = ((DOModule)Card).dataGridView;
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            //set Point Function depending on the Type selected.
            if (param.Key == "TYPE")
            {
                // Cell enablement follows the type already stored in param, not newXmlValue. With
                // pulse mode "1", a Double Command enables ONTIME and a Single Command enables the
                // pulse ON and OFF times. Cells that no case enables keep their current state.
                Parameter tempParamTemp = (Parameter)Parameters["COMMTYPE"];
                Parameter tempOnTime = (Parameter)Parameters["ONTIME"];
                Parameter tempPulseOnTime = (Parameter)Parameters["PULSEONTIME"];
                Parameter tempPulseOffTime = (Parameter)Parameters["PULSEOFFTIME"];
                tempParamTemp.IsCellEnabled = true;
                if (param.XmlInnerText == "Double Command")
                {
                    if (tempParamTemp.XmlInnerText == "1")
                    {
                        tempOnTime.IsCellEnabled = true;
                    }
                    tempPulseOnTime.IsCellEnabled = false;
                    tempPulseOffTime.IsCellEnabled = false;
                }
                else if (param.XmlInnerText == "Single Command")
                {
                    tempOnTime.IsCellEnabled = false;
                    if (tempParamTemp.XmlInnerText == "1")
                    {
                        tempPulseOnTime.IsCellEnabled = true;
                        tempPulseOffTime.IsCellEnabled = true;
                    }
                }
                // During LOAD, only the parameters' IsCellEnabled flags change. The grid repaints
                // them later.
                if (mode != UpdateType.LOAD)
                {
                    dgvCardFns.EnableDisableCell(dgv, tempParamTemp, rowIndex);
                    dgvCardFns.EnableDisableCell(dgv, tempOnTime, rowIndex);
                    dgvCardFns.EnableDisableCell(dgv, tempPulseOnTime, rowIndex);
                    dgvCardFns.EnableDisableCell(dgv, tempPulseOffTime, rowIndex);
                }
                changedParamList.Add(tempParamTemp);
                changedParamList.Add(tempOnTime);
                changedParamList.Add(tempPulseOnTime);
                changedParamList.Add(tempPulseOffTime);
            }

            // Unlike ModifyParameter, pulse mode "1" here enables all three timing cells whatever
            // the type. Any other value disables all three. The EVEP and ENFB cells are refreshed
            // too, and both are reported as changed.
            if (param.Key == "COMMTYPE")
            {
                Parameter tempOnTime = (Parameter)Parameters["ONTIME"];
                Parameter paramSelect = (Parameter)Parameters["EVEP"];
                Parameter paramEnfb = (Parameter)Parameters["ENFB"];
                Parameter tempPulseOnTime = (Parameter)Parameters["PULSEONTIME"];
                Parameter tempPulseOffTime = (Parameter)Parameters["PULSEOFFTIME"];

                if (newXmlValue == "1")
                {
                    tempOnTime.IsCellEnabled = true;
                    tempPulseOnTime.IsCellEnabled = true;
                    tempPulseOffTime.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        dgvCardFns.EnableDisableCell(dgv, tempOnTime, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOnTime, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOffTime, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, paramSelect, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, paramEnfb, rowIndex);
                    }
                }
                else
                {
                    tempOnTime.IsCellEnabled = false;
                    tempPulseOnTime.IsCellEnabled = false;
                    tempPulseOffTime.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        dgvCardFns.EnableDisableCell(dgv, tempOnTime, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOnTime, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, tempPulseOffTime, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, paramSelect, rowIndex);
                        dgvCardFns.EnableDisableCell(dgv, paramEnfb, rowIndex);
                    }
                }
                changedParamList.Add(tempOnTime);
                changedParamList.Add(tempPulseOnTime);
                changedParamList.Add(tempPulseOffTime);
                changedParamList.Add(paramSelect);
                changedParamList.Add(paramEnfb);
            }

            // Only during LOAD is a stored feedback address entered into both registries. Later
            // changes go through ModifyParameter's FBADDR branch.
            if (param.Key == "FBADDR" && mode == UpdateType.LOAD)
            {                
                if (newXmlValue != string.Empty)
                {
                    // Dictionary.Add throws if the same "card.point" key is already present, so
                    // each channel's address may be loaded only once per controller.
                    devctlr.confDIPoints.Add(cardNo.ToString() + "." + ((Parameter)Parameters["PNO"]).XmlInnerText.ToString(), newXmlValue.ToString());
                    devctlr.addedDIPoints.Add(newXmlValue.ToString());
                }
            }

            // "1" enables the timeout and address cells, and any other value disables them. Unlike
            // ModifyParameter, no address is released here.
            if (param.Key == "ENFB")
            {
                Parameter paramTimeout = (Parameter)Parameters["CMDTOUT"];
                Parameter paramFbaddr = (Parameter)Parameters["FBADDR"];
                if (newXmlValue == "1")
                {
                    paramTimeout.IsCellEnabled = true;
                    paramFbaddr.IsCellEnabled = true;
                }
                else
                {
                    paramTimeout.IsCellEnabled = false;
                    paramFbaddr.IsCellEnabled = false;
                }
                changedParamList.Add(paramTimeout);
                changedParamList.Add(paramFbaddr);
            }

            // Validated values are stored in the parameter only. This path never writes to the
            // grid.
            if (dgvCardFns.ValidateParam(param, newXmlValue))
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first of the card's rows whose PNO text equals pno, or null if there is
        /// none. The match is on text, so getRowAt(5) finds "5". The module-status row is found
        /// with 65535.
        /// </summary>
        public DORow getRowAt(int pno)
        {
            DORow retVal = null;
            foreach (DORow row in Card.ChildList)
            {
                if (((Parameter)row.Parameters["PNO"]).XmlInnerText.ToString() == pno.ToString())
                {
                    retVal = row;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the "card.point" key of the channel whose configured feedback address equals
        /// value, or an empty string. An address missing from addedDIPoints counts as free even if
        /// confDIPoints still lists it. If several keys hold the value, the last one seen wins.
        /// </summary>
        public string validateFBAddr(string value)
        {
            string exists = String.Empty;
            if (devctlr.addedDIPoints.Contains(value))
            {
                foreach (string key in devctlr.confDIPoints.Keys)
                {
                    if (value == devctlr.confDIPoints[key])
                    {
                        exists = key;
                    }
                }
            }
            return exists;
        }

        /// <summary>
        /// Rebuilds the FBADDR choices: "Select" first, then one entry per item in diPoints. Each
        /// entry shows the full text and stores what follows the first '-'. For example, "ab-cd"
        /// stores "cd". An item without '-' stores its whole text, because IndexOf returns -1.
        /// </summary>
        public void updateParameters(List<string> diPoints)
        {
            foreach (Parameter p in Parameters.Values)
            {
                if (p.Key == "FBADDR")
                {
                    p.DisplayList.Clear();
                    p.DisplayList.Add(new ComboBoxRange("Select", "Select"));
                    string value;
                    foreach (string di in diPoints)
                    {
                        value = di.Substring(di.IndexOf('-') + 1);
                        p.DisplayList.Add(new ComboBoxRange(di, value));
                    }
                }
            }
        }

        /// <summary>
        /// For a new row (isModify false), the key is rebuilt from the parent's device id and this
        /// row's protocol, and the row is added to the parent's ChildList. Calling this twice
        /// without isModify adds the row twice. Both paths set RowNumber and name the row
        /// "Row&lt;n&gt;".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            if (!isModify)
            {
                string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Creates the output-status row for this point, once per "card.point" key. For card 2,
        /// point 4, the key is "2.4" and the new row has PNO 20 and gpc 3. The constructor adds it
        /// to the card. It takes this point's name plus "_Output Status" and is saved under station
        /// 1.
        /// </summary>
        public void addDoRow(Parameter PNO)
        {
            if (!devctlr.addedDORow.ContainsKey(cardNo + "." + PNO.XmlInnerText))
            {
                Row doRow = new DORow(devctlr, Card, Convert.ToInt32(PNO.XmlInnerText) + 16, cardNo, devId, 3);
                devctlr.addedDORow.Add(cardNo + "." + PNO.XmlInnerText, doRow);
                // Finds this point among the card's rows to read its NAME. The match is on the PNO
                // passed in, not on this object.
                foreach (GenericObject row in Card.ChildList)
                {
                    if (((Parameter)row.Parameters["PNO"]).XmlInnerText == PNO.XmlInnerText)
                    {
                        Parameter aliasSrc = (Parameter)row.Parameters["NAME"];
                        Parameter aliasDest = (Parameter)doRow.Parameters["NAME"];
                        if (aliasDest != null)
                        {
                            aliasDest.CellValue = aliasDest.XmlInnerText = aliasSrc.XmlInnerText + "_Output Status";
                            break;
                        }
                    }
                }
                devctlr.SaveProfileRow(devctlr.GetStation(1).Elementkey, doRow, false);
            }
        }

        /// <summary>
        /// Reverses addDoRow for this point's "card.point" key. It takes the output-status row off
        /// the card, deletes its mapped rows, unregisters its special functions, deletes its
        /// element, and drops the key. Nothing happens when no such row was registered.
        /// </summary>
        public void delDoRow(Parameter PNO)
        {
            if (devctlr.addedDORow.ContainsKey(cardNo + "." + PNO.XmlInnerText))
            {
                GenericObject rem = devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText];
                int pnums = Convert.ToInt16(((Parameter)rem.Parameters["PNO"]).XmlInnerText);
                if (Card.ChildList.Contains(rem))
                {
                    Card.ChildList.Remove(rem);
                }

                if (((Row)rem).MappedRows.Count > 0)
                {
                    for (int i = 0; i < ((Row)rem).MappedRows.Count; i++)
                    {
                        GenericObject map = ((Row)rem).MappedRows[i];
                        devctlr.DeleteElement(map.Elementkey);
                    }
                }
                if (rem.ElementType == ElementType.ProfileRow)
                {
                    foreach (GenericObject spfn in rem.ChildList)
                    {
                        if (devctlr.addedSpFunctions.ContainsValue((SpecialFunction)spfn))
                            devctlr.addedSpFunctions.Remove(((Parameter)spfn.Parameters["OFFSETNUM"]).CellValue);
                    }
                }
                // The element is deleted through the protocol configuration controller. The
                // addedDORow entry is removed afterwards, so a later addDoRow can create the row
                // again.
                devctlr.getProtocolConfigCtrlr().DeleteElement(rem.Elementkey);
                devctlr.addedDORow.Remove(cardNo + "." + PNO.XmlInnerText);
            }
        }

        /// <summary>
        /// Runs only when this point has an output-status row. It finds that row by its pointNo
        /// field at PNO+16, sets its NAME to name plus "_Output Status" (or to empty when name is
        /// empty), and saves it again under station 1.
        /// </summary>
        public void modifyAliasName(Parameter PNO, string name)
        {
            if (devctlr.addedDORow.ContainsKey(cardNo + "." + PNO.XmlInnerText))
            {
                DORow doRow = getRowAt(Convert.ToInt32(PNO.XmlInnerText));
                foreach (DORow row in Card.ChildList)
                {
                    if (row.pointNo == (Convert.ToInt32(PNO.XmlInnerText) + 16))
                    {
                        Parameter aliasSrc = (Parameter)row.Parameters["NAME"];
                        Parameter aliasDest = (Parameter)doRow.Parameters["NAME"];
                        if (aliasSrc != null)
                        {
                            if (name == string.Empty)
                                aliasSrc.CellValue = aliasSrc.XmlInnerText = string.Empty;
                            else
                                aliasSrc.CellValue = aliasSrc.XmlInnerText = name + "_Output Status";
                            devctlr.SaveProfileRow(devctlr.GetStation(1).Elementkey, row, true);
                            break;
                        }
                    }
                }
            }
        }
    }
}
