/*
 * Models one point row of a serial IO card in a grid-based configuration editor. Each instance
 * holds a keyed table of Parameter objects that feed both the grid cells and the XML text.
 * Constructors set the row's identity, derive the IO type from the gpc code, build the column
 * index table, then the parameters and the logic parameters, and attach the row to its card.
 * ModifyParameter is the grid edit path: it validates a value, updates dependent parameters and
 * cells, and on an object type change pairs or unpairs this point with the next one through the
 * device controller and the card. ModifyParam is a lighter path for gauge view, and Save fixes the
 * key, parent and name.
 */
using System;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System.Collections.Generic;
    using EasyConnect.Configuration;
    using EasyConnect.Configuration.DeviceMgmt;
    using EasyConnect.GlobalData;
    using System.Windows.Forms;

    /// <summary>
    /// Row subclass whose state lives in the Parameters table keyed by strings such as PNO, OT and
    /// TAGNAME. Methods fetch entries by key and cast them to Parameter. Keys such as TDT, LOGICEN,
    /// NAME and UPDMETH are read here but not created by InitializeParameters, so they must already
    /// be in the table when reached.
    /// </summary>
    class MRTUDIRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column index. InitRowColIndexTable fills it and
        /// InitializeParameters reads it for every parameter it creates, so it must be built first
        /// in every constructor.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Device controller used for counter rows, special functions, event and alarm entries, XML
        /// updates and element deletion. The detached constructor that takes no controller leaves
        /// it unset.
        /// </summary>
        private DeviceController devctlr;
        /// <summary>
        /// Owning card. ModifyParameter casts it to MRTUDIModule to reach its DataGridView, and
        /// getRowAt scans its ChildList, so rows edited in the grid need a card of that type.
        /// </summary>
        public GenericObject Card;
        /// <summary>
        /// Row number as passed to the constructor. It is kept beside RowNumber, which Save can
        /// later change while this field stays as constructed.
        /// </summary>
        public int rowNum = 0;
        /// <summary>
        /// Card number. Values 1, 4 and 255 choose the default tag name and start address in
        /// InitializeParameters, and getRowNo uses 1 to choose its offset.
        /// </summary>
        public int cardNo = 0;
        /// <summary>
        /// Point number written to PNO. The first constructor sets it equal to the row number and
        /// the others take it separately. A point number of 65534 makes InitializeParameters mark
        /// the row as diagnostic.
        /// </summary>
        private int pointNo = 1;
        /// <summary>
        /// Device id the element key was built from. The detached constructor does not set it, so
        /// it stays empty there.
        /// </summary>
        public string devId = string.Empty;
        /// <summary>
        /// gpc code given to the first two constructors. The other two constructors leave it at 0.
        /// </summary>
        int gpcVal = 0;
        /// <summary>
        /// Tag name given to the new-row constructor. InitializeParameters uses it only when newRow
        /// is set.
        /// </summary>
        private string tag = string.Empty;
        private string des = string.Empty;
        /// <summary>
        /// Set only by the constructor that takes a tag name and description. It makes
        /// InitializeParameters use those texts instead of card-based defaults.
        /// </summary>
        private bool newRow = false;
        /// <summary>
        /// Separator placed between a point's own tag name or description and the text of its
        /// paired point, as own + conString + partner. The code treats the text before its first
        /// occurrence as the row's own part and the text from it onward as the partner suffix.
        /// </summary>
        public string conString = "@Veldario@";

        /// <summary>
        /// Creates a row whose point number equals its row number, so rowNo 3 gives PNO 3, and
        /// attaches it to the card. The steps must stay in this order. The column table is read by
        /// InitializeParameters, and the logic parameters need the card's nodeObj as a Station. TDT
        /// is reset last, once it is in the table, with the target data type list for this gpc.
        /// </summary>
        public MRTUDIRow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, string devID, int gpc)
        {
            // Protocol type and name are both looked up under the same protocol string, so rows
            // built by any constructor share one protocol identity.
            this.ProtocolType = ProtocolList.getProtocol("MRTU_IO");
            this.ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            this.ElementType = ElementType.ProfileRow;
            // The key is built from the element type and device id only. Save later replaces it
            // with a key that also carries the protocol type.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, devID);
            this.devId = devID;
            this.gpcVal = gpc;
            this.devctlr = devCtlr;
            this.ElementType = ElementType.ProfileRow;
            this.rowNum = rowNo;
            this.pointNo = rowNo;
            this.RowNumber = rowNo;
            this.Parent = card;
            this.Card = card;
            // gpc 4 or 5 makes the row an output, and 1 or 2 makes it an input. Any other value
            // leaves BasicType as it was before this statement.
            if (gpc == 5 || gpc == 4)
            {
                this.BasicType = BasicTypes.DIGITAL_OUTPUT;
            }
            else if (gpc == 1 || gpc == 2)
            {
                this.BasicType = BasicTypes.DIGITAL_INPUT;
            }
            this.cardNo = cardNum;
            // The column table must exist before InitializeParameters, which looks up the index of
            // every key it adds.
            this.InitRowColIndexTable();
            this.InitializeParameters();
            // Parent must be an MRTUDIModule whose nodeObj is a Station, or these casts throw.
            // This runs after InitializeParameters, so the logic parameters are added on top of
            // the standard set.
            this.addLogicParameters((Station)((MRTUDIModule)this.Parent).nodeObj, true);
            ((Parameter)this.Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)this.Parameters["TDT"]).DisplayList = MRTUDIModule.GetTargetDataTypeList(gpc.ToString());
            // Adding itself to the card's ChildList makes the row visible to getRowAt and to the
            // pairing loops in ModifyParameter, which all scan that list by PNO.
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Same as the first constructor except that the point number pno is given separately from
        /// the row number. A row can therefore sit at one row position while its PNO, start address
        /// and default tag name follow pno. The gpc tests run in the opposite order with the same
        /// result.
        /// </summary>
        public MRTUDIRow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, string devID, int gpc, int pno)
        {
            this.ProtocolType = ProtocolList.getProtocol("MRTU_IO");
            this.ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            this.ElementType = ElementType.ProfileRow;
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, devID);
            this.devId = devID;
            this.gpcVal = gpc;
            this.devctlr = devCtlr;
            this.ElementType = ElementType.ProfileRow;
            this.rowNum = rowNo;
            // pointNo, not rowNo, feeds PNO, START and the default tag name in
            // InitializeParameters.
            this.pointNo = pno;
            this.RowNumber = rowNo;
            this.Parent = card;
            this.Card = card;
            if (gpc == 1 || gpc == 2)
            {
                this.BasicType = BasicTypes.DIGITAL_INPUT;
            }
            else if (gpc == 5 || gpc == 4)
            {
                this.BasicType = BasicTypes.DIGITAL_OUTPUT;
            }
            this.cardNo = cardNum;
            this.InitRowColIndexTable();
            this.InitializeParameters();
            this.addLogicParameters((Station)((MRTUDIModule)this.Parent).nodeObj, true);
            ((Parameter)this.Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)this.Parameters["TDT"]).DisplayList = MRTUDIModule.GetTargetDataTypeList(gpc.ToString());
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Builds a detached input row. No card, parent, device id or controller is set, and logic
        /// parameters are added with a null station. The row joins no child list, and TDT gets the
        /// list for gpc "1". ModifyParameter and getRowAt read Card, so they need a card that this
        /// constructor does not provide.
        /// </summary>
        public MRTUDIRow(int rowNo, int cardNum, string devID, int pno)
        {
            this.ProtocolType = ProtocolList.getProtocol("MRTU_IO");
            this.ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            this.ElementType = ElementType.ProfileRow;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            this.RowNumber = rowNo;
            this.rowNum = rowNo;
            this.pointNo = pno;
            this.BasicType = BasicTypes.DIGITAL_INPUT;
            this.cardNo = cardNum;
            this.InitRowColIndexTable();
            this.InitializeParameters();
            this.addLogicParameters(null, true);
            ((Parameter)this.Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)this.Parameters["TDT"]).DisplayList = MRTUDIModule.GetTargetDataTypeList("1");
        }

        /// <summary>
        /// Builds an input row from a given tag name and description. newRow makes
        /// InitializeParameters use those texts. Afterwards every parameter except DESC and TAGNAME
        /// is made read-only, so only the texts stay editable. gpcVal stays 0, and TDT gets the
        /// list for gpc "1".
        /// </summary>
        public MRTUDIRow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, string devID, int pno, string tagName, string desc, bool chk)
        {
            this.ProtocolType = ProtocolList.getProtocol("MRTU_IO");
            this.ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            this.ElementType = ElementType.ProfileRow;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            this.devId = devID;
            this.devctlr = devCtlr;
            this.tag = tagName;
            this.des = desc;
            // newRow must be set before InitializeParameters runs, because that is where tag and
            // des are read.
            this.newRow = true;
            this.RowNumber = rowNo;
            this.rowNum = rowNo;
            this.pointNo = pno;
            this.Card = card;
            this.Parent = card;
            this.BasicType = BasicTypes.DIGITAL_INPUT;
            this.cardNo = cardNum;
            this.InitRowColIndexTable();
            this.InitializeParameters();
            this.addLogicParameters((Station)((MRTUDIModule)this.Parent).nodeObj, true);
            // The loop runs after addLogicParameters, so it walks every parameter present at that
            // point, including the logic ones, and locks all but the two text keys.
            foreach (Parameter param in this.Parameters.Values)
            {
                if (param.Key != "DESC" && param.Key != "TAGNAME")
                {
                    param.IsCellEnabled = false;
                }
            }
            ((Parameter)this.Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)this.Parameters["TDT"]).DisplayList = MRTUDIModule.GetTargetDataTypeList("1");
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// This method initializes rowColIndexTable which maps the parameter key name to column index
        /// </summary>
        private void InitRowColIndexTable()
        {
            // The table is rebuilt from scratch, so calling this again discards any earlier
            // mapping.
            this.rowColIndexTable = new Dictionary<string, int>();
            // Visible keys get consecutive indexes in insertion order. General Settings is 0, PNO
            // 1, OT 2, TAGNAME 3, DESC 4, and so on up to INVINPUT 12, Counter Settings 13, ENCNTR
            // 14 and Logic Settings 15. Inserting a key here shifts the index of every later key.
            // Dictionary.Add throws on a repeated key, so each key may appear only once.
            int index = 0;

            this.rowColIndexTable.Add("General Settings", index++);
            this.rowColIndexTable.Add("PNO", index++);
            this.rowColIndexTable.Add("OT", index++);
            this.rowColIndexTable.Add("TAGNAME", index++);
            this.rowColIndexTable.Add("DESC", index++);
            this.rowColIndexTable.Add("DBTIME", index++);
            this.rowColIndexTable.Add("ENCS", index++);
            this.rowColIndexTable.Add("NUMCHTR", index++);
            this.rowColIndexTable.Add("CHINTVL", index++);
            this.rowColIndexTable.Add("ENIPSUPN", index++);
            this.rowColIndexTable.Add("IPSUPNINTVL", index++);
            this.rowColIndexTable.Add("EVENT", index++);
            this.rowColIndexTable.Add("INVINPUT", index++);

            this.rowColIndexTable.Add("Counter Settings", index++);
            this.rowColIndexTable.Add("ENCNTR", index++);

            this.rowColIndexTable.Add("Logic Settings", index++);

            // Keys mapped to -1 get no column position. They still must be present, because
            // InitializeParameters reads the index of each parameter it creates, and a missing
            // Dictionary key throws KeyNotFoundException.
            this.rowColIndexTable.Add("DBAND", -1);
            this.rowColIndexTable.Add("START", -1);
            this.rowColIndexTable.Add("DIAG", -1);
            this.rowColIndexTable.Add("GPC", -1);
            this.rowColIndexTable.Add("NPOINTS", -1);
            this.rowColIndexTable.Add("COMMTYPE", -1);
            this.rowColIndexTable.Add("ONTIME", -1);
            this.rowColIndexTable.Add("ENEP", -1);
            this.rowColIndexTable.Add("ENFB", -1);
            this.rowColIndexTable.Add("FBADDR", -1);
            this.rowColIndexTable.Add("CMDTOUT", -1);
            this.rowColIndexTable.Add("POLINT", -1);
            this.rowColIndexTable.Add("MINEU", -1);
            this.rowColIndexTable.Add("MAXEU", -1);
            this.rowColIndexTable.Add("LRPOINT", -1);
        }

        /// <summary>
        /// It initializes the parameters of row at the time of creation of object
        /// </summary>
        public override void InitializeParameters()
        {

            Parameter param;
            // xmlIndex numbers the XML-bearing parameters in creation order, starting at 0 for
            // PNO. The three heading entries take -1 and consume no number. LRPOINT, created last,
            // therefore gets 27 after ENCNTR's 26. The XML order differs from the column order
            // (for example OT is column 2 but XML index 3), and moving a block renumbers every
            // later parameter.
            int xmlIndex = 0;


            param = new Parameter();
            param.Key = "PNO";
            // PNO shows the point number, is read-only and allows 1 to 8. ModifyParameter derives
            // the grid row from its XML text as PNO minus 1.
            param.CellValue = this.pointNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 8));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IO Channel No.";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAGNAME";
            // Default tag names depend on the card. Card 255 gets a fixed label, and cards 1 and 4
            // get a label with the point number, so card 4 point 3 gives "Add On DI-3". Other
            // cards get no value here. A row built with newRow keeps the given tag instead.
            if (!this.newRow)
            {
                if (this.cardNo == 255)
                {
                    param.CellValue = "Local Remote Switch Status";
                }
                else if (this.cardNo == 1)
                {
                    param.CellValue = "On Board DI-" + this.pointNo;
                }
                else if (cardNo == 4)
                {
                    param.CellValue = "Add On DI-" + this.pointNo;
                }
            }
            else
            {
                param.CellValue = tag;
            }
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            // Default rows start with an empty description. The new-row constructor supplies its
            // own.
            if (!this.newRow)
            {
                param.CellValue = string.Empty;
            }
            else
            {
                param.CellValue = des;
            }
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);



            param = new Parameter();
            // The object type stores the display text itself in both CellValue and XmlInnerText.
            // ModifyParameter compares the converted value with "Double Indication" and "Single
            // Indication", and reads grid cell 3 for the same text, so these strings must match
            // exactly.
            param.Key = "OT";
            param.CellValue = "Single Indication";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Single Indication"));
            param.DisplayList.Add(new ComboBoxRange("Double Indication"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "START";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            // The start address follows the point on cards 1 and 255 and is offset by 8 on card 4,
            // so point 3 gives 11 there. Other cards leave it unset. Its Type attribute key1,
            // together with key2 on NPOINTS, is written as an XML attribute of the node.
            if (cardNo == 1 || cardNo == 255)
            {
                param.CellValue = pointNo.ToString();
            }
            else if (cardNo == 4)
            {
                param.CellValue = (pointNo + 8).ToString();
            }
            param.HeaderText = "Start Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "NPOINTS";
            // Each row describes a single point, so NPOINTS is fixed at 1 and read-only.
            param.CellValue = "1";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NPoints";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBTIME";
            // The default of 8 is the low end of the 8 to 500 range. Pairing a row as a double
            // indication forces the partner's value back to 8 and locks it.
            param.CellValue = "8";
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(8, 500));
            param.IsHeading = false;
            param.HeaderText = "Debounce Time(8-500 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            // Dead band has no value, no range and no column, and is kept only for its XML node.
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMTYPE";
            // The display text and XML value differ here. CellValue Disable pairs with "0" in
            // DisplayList, and XmlInnerText is set directly to "0" to match rather than converted.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Pulse Mode";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ONTIME";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Pulse Duration (0 – 300000 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENCS";
            // Chatter suppression starts disabled. Enabling it in ModifyParameter or ModifyParam
            // enables NUMCHTR and CHINTVL, which both start read-only.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Chatter Suppression";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NUMCHTR";
            // The range 1 to 5 fits the default interval of 1 second. A CHINTVL change resets the
            // upper bound to 5 times the interval, so 4 seconds allows up to 20.
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 5));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Chatters";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
           
            param = new Parameter();
            param.Key = "CHINTVL";
            // The interval allows 1 to 10 seconds. ModifyParameter refuses a new interval whose
            // limit would fall below the current chatter count.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Chatter Suppression Interval (1 – 10 sec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            // Starts read-only. Choosing Double Indication enables it, and enabling it in turn
            // enables IPSUPNINTVL.
            param.Key = "ENIPSUPN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Intermediate Position Suppression";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IPSUPNINTVL";
            // The period defaults to 100 and returns to 100 whenever the row reverts to single
            // indication or is reset as the partner of a pair.
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Intermediate Position Period (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            // Events start enabled with XML "1". A partner row in a double indication is forced
            // back to Enable and locked.
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Events";
            param.XmlInnerText = "1";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "INVINPUT";
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Invert Input";
            // XmlInnerText comes from GetXmlValue on the display text, so it follows the
            // True/False to 1/0 pairs in DisplayList rather than being written directly.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);



            param = new Parameter();
            param.Key = "ENEP";
            // ENEP, ENFB and FBADDR are read-only with fixed XML values and no column. Each
            // display text has a separately written XML value.
            param.CellValue = "True";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Event Point";
            param.XmlInnerText = "1";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENFB";
            param.CellValue = "False";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Feedback";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FBADDR";
            param.CellValue = "Select";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Feedback Address";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "CMDTOUT";
            // Command timeout and polling interval are read-only, column-less values carried only
            // into the XML.
            param.CellValue = "100";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Command Timeout(40 - 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "POLINT";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 3600));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Polling Interval(1 - 3600 sec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MINEU";
            param.CellValue = string.Empty;
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Engineering unit limits start empty and editable, constrained by this range through
            // ValidateParam.
            param.DisplayList.Add(new TextBoxRange(-4294967294, 4294967295));
            param.IsHeading = false;
            param.HeaderText = "Min Engg. Unit";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "MAXEU";

            param.CellValue = string.Empty;
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-4294967294, 4294967295));
            param.IsHeading = false;
            param.HeaderText = "Max Engg. Unit";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            // GPC starts with an empty display and XML "1". Changing OT in ModifyParameter writes
            // "1" for single and "2" for double indication to XmlInnerText only.
            param.CellValue = string.Empty;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            param.XmlInnerText = "1";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAG";
            // Point number 65534 sets DIAG to 1 and rowType to DIAGNOSTIC. ModifyParameter handles
            // that PNO in its own branch without touching the grid.
            if (pointNo==65534)
            {
                param.CellValue = "1";
                rowType = RowType.DIAGNOSTIC;
            }
            else
            {
                param.CellValue = "0";
                rowType = RowType.NORMAL;
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DIAG";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENCNTR";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IO Counter";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            // Heading entries use their label as key, XmlIndex -1 and an empty node name. They
            // hold a grid position from the column table but carry no XML value.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "General Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable["General Settings"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "General Settings";
            this.Parameters.Add("General Settings", param);
            
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Logic Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable["Logic Settings"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "Logic Settings";
            this.Parameters.Add("Logic Settings", param);
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Counter Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable["Counter Settings"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "Counter Settings";
            this.Parameters.Add("Counter Settings", param);

            param = new Parameter();
            // Although created after the headings, LRPOINT still takes the next XML index.
            // ModifyParameter reads its CellValue "1" when the object type changes, and writes its
            // edits straight to XML.
            param.Key = "LRPOINT";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LRPOINT";
            param.XmlInnerText = "0";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// This method updates the parameter value and sets related parameter properties
        /// </summary>
        /// <param name="param">parameter that needs to be updated</param>
        /// <param name="newXmlValue">newValue of the parameter</param>
        /// <param name="changedParamList">It will contain related parameter whose property has changed as a result of change in the customized parameter</param>
        /// <param name="mode">It represents current operation mode, e.g it can be LOAD, SAVE, MODIFY, ADD, VALIDATE_SAVE,or VALIDATE_MODIFY</param>
        /// <returns>returns false if it does not passes the validation</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // changedParamList starts empty on every call and collects parameters whose state
            // changed, so the caller can refresh them.
            changedParamList = new List<Parameter>();
            // The value is converted from display text to XML form before any comparison, so later
            // tests such as newXmlValue == "1" see XML values.
            newXmlValue = param.GetXmlValue(newXmlValue);
            // The grid path runs only for other point numbers. 65534 is handled after this block,
            // and 65535 takes neither branch, so for it the method returns true without storing
            // the value.
            if (((Parameter)Parameters["PNO"]).XmlInnerText != "65535" && ((Parameter)Parameters["PNO"]).XmlInnerText != "65534")
            {
                // Grid rows are zero-based while points start at 1, so PNO 5 is grid row 4. The
                // next point is getRowAt(rowIndex + 2) and sits in grid row rowIndex + 1. The
                // previous point has PNO rowIndex and sits in grid row rowIndex - 1.
                int rowIndex = Convert.ToInt16(((Parameter)Parameters["PNO"]).XmlInnerText) - 1;
                DataGridView dgvCard = ((MRTUDIModule)Card).dataGridView;
                if (param.Key == "LOGICEN" || param.Key == "UPDMETH")
                {
                    // Logic parameters go to modifyLogicParameters. The value is still validated
                    // and stored at the end like any other key.
                    changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
                }
                Parameter chintvl;
                // The current chatter count must fit the new interval. With NUMCHTR at 8 and an
                // interval of 1 the limit is 5, so the user is warned, the cell reverts to the
                // stored XML text and false is returned. Otherwise the value is stored, and
                // NUMCHTR's range becomes 1 to 5 times the interval.
                if (param.Key == "CHINTVL")
                {
                    if (dgvCardFns.ValidateParam(param, newXmlValue))
                    {
                        Parameter numchtr = (Parameter)this.Parameters["NUMCHTR"];
                        int n = Convert.ToInt16(newXmlValue);
                        double f1 = n * 5;
                        if (Convert.ToInt16(numchtr.XmlInnerText) > n * 5)
                        {
                            MessageBox.Show(Resource.numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval);
                            param.CellValue = param.XmlInnerText;
                            return false;
                        }
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        numchtr.DisplayList.Clear();
                        numchtr.DisplayList.Add(new TextBoxRange(1, f1));
                        changedParamList.Add(numchtr);
                
                    }
                    else
                    {
                        // An invalid interval returns false before any other key-specific work or
                        // storage happens.
                        return false;
                    }
                }
               
                // Counter rows are created or deleted before the mode test and before final
                // validation. This therefore also happens during LOAD, and it stays in effect even
                // if validation later fails.
                if (param.Key == "ENCNTR")
                {
                    if (newXmlValue == "1")
                    {
                        this.devctlr.CreatreNewCounterRow(Parent, this);
                    }
                    else
                    {
                        this.devctlr.deleteCounterRow(this);
                    }
                }

                // The block below reacts to user edits. LOAD skips it, so loading a configuration
                // does not prompt, pair rows or touch neighbouring rows.
                if (!(mode == UpdateType.LOAD))
                {
                    if (param.Key == "OT")
                    {
                        // Only an actual change of object type triggers pairing or unpairing.
                        // Re-selecting the same value does nothing here.
                        if (newXmlValue != param.XmlInnerText)
                        {
                            Parameter gpc = (Parameter)this.Parameters["GPC"];
                            Parameter tag = (Parameter)this.Parameters["TAGNAME"];
                            Parameter des = (Parameter)this.Parameters["DESC"];
                            Parameter enips = (Parameter)this.Parameters["ENIPSUPN"];
                            Parameter ipsupnintvl = (Parameter)this.Parameters["IPSUPNINTVL"];
                            // Turning this point into a double indication absorbs the next point.
                            // The user confirms, GPC becomes 2, the next row is reset to defaults
                            // and locked, and its grid row is greyed. Its row object, special
                            // functions, events, alarms, logic interface rows and mapped rows are
                            // then removed.
                            if (newXmlValue == "Double Indication")
                            {
                                // The last point has no next point to pair with.
                                if (getRowAt(rowIndex + 2) == null)
                                    return false;
                                foreach (GenericObject childRow in this.Card.ChildList)
                                {
                                    // Finds the next point by PNO text. The warning depends on
                                    // whether that row has mapped rows or child special functions.
                                    // Declining either dialog returns false before anything has
                                    // been changed.
                                    MRTUDIRow r = (MRTUDIRow)childRow;
                                    Parameter pno = (Parameter)r.Parameters["PNO"];
                                    int pointNo = Convert.ToInt16(((Parameter)this.Parameters["PNO"]).XmlInnerText);
                                    if (pno.XmlInnerText == (pointNo + 1).ToString())
                                    {
                                        if (r.MappedRows.Count > 0 || r.ChildList.Count > 0)
                                        {
                                            DialogResult result = MessageBox.Show(Resource.specialfunctionsattachedtothenextpointwillberemoved + " " + Resource.alsomappedrowandeventalarmconfigurationofthenextpointwillbedeleted 
                                                + " \n" + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result == DialogResult.Yes)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            DialogResult result = MessageBox.Show(Resource.eventalarmconfigurationofthenextpointwillbedeleted + " " + Resource.doyouwanttocontinue,Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result == DialogResult.Yes)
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

                                // GPC is set only after the user has confirmed, so a refusal
                                // leaves it untouched.
                                gpc.XmlInnerText = "2";
                                //modify the next row
                                MRTUDIRow MRTUDIRow = getRowAt(rowIndex + 2);
                                // Each reset value is written to the partner's parameter and
                                // pushed to grid row rowIndex + 1. It is then applied again
                                // through the partner's own ModifyParameter in MODIFY mode, so
                                // each key's dependent logic runs there. For example, ENCNTR "0"
                                // deletes the partner's counter row and ENCS "0" locks its chatter
                                // cells.
                                if (MRTUDIRow != null)
                                {
                                    Parameter en = (Parameter)MRTUDIRow.Parameters["ENCS"];
                                    en.CellValue = "Disable";
                                    en.IsCellEnabled = false;
                                    en.XmlInnerText = "0";
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, en);
                                    Parameter o = (Parameter)MRTUDIRow.Parameters["OT"];
                                    o.IsCellEnabled = false;
                                    Parameter ipsupn = (Parameter)MRTUDIRow.Parameters["ENIPSUPN"];
                                    ipsupn.CellValue = "Disable";
                                    ipsupn.IsCellEnabled = false;
                                    ipsupn.XmlInnerText = "0";
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, ipsupn);
                                    Parameter eve = (Parameter)MRTUDIRow.Parameters["EVENT"];
                                    eve.CellValue = "Enable";
                                    eve.IsCellEnabled = false;
                                    eve.XmlInnerText = "1";
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, eve);
                                    Parameter dbt = (Parameter)MRTUDIRow.Parameters["DBTIME"];
                                    dbt.CellValue = "8";
                                    dbt.XmlInnerText = "8";
                                    dbt.IsCellEnabled = false;
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, dbt);
                                    Parameter numc = (Parameter)MRTUDIRow.Parameters["NUMCHTR"];
                                    numc.CellValue = "5";
                                    numc.XmlInnerText = "5";
                                    numc.IsCellEnabled = false;
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, numc);
                                    Parameter chinv = (Parameter)MRTUDIRow.Parameters["CHINTVL"];
                                    chinv.CellValue = "1";
                                    chinv.XmlInnerText = "1";
                                    chinv.IsCellEnabled = false;
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1,chinv);
                                    Parameter ipInter = (Parameter)MRTUDIRow.Parameters["IPSUPNINTVL"];
                                    ipInter.CellValue = "100";
                                    ipInter.XmlInnerText = "100";
                                    ipInter.IsCellEnabled = false;
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, ipInter);

                                    Parameter encntr = (Parameter)MRTUDIRow.Parameters["ENCNTR"];
                                    encntr.XmlInnerText = "0";
                                    encntr.CellValue = "Disable";
                                    encntr.IsCellEnabled = false;
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, encntr);

                                    Parameter logicen = (Parameter)MRTUDIRow.Parameters["LOGICEN"];
                                    logicen.IsCellEnabled = false;

                                    Parameter name = (Parameter)MRTUDIRow.Parameters["NAME"];
                                    name.XmlInnerText = name.CellValue = string.Empty;
                                    name.IsCellEnabled = false;
                                    dgvCardFns.changeCellValue(dgvCard, rowIndex + 1, name);

                                    MRTUDIRow.ModifyParameter(logicen, "0", out changedParamList,UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(encntr, "0", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(en, "0", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(ipsupn, "0", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(eve, "1", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(dbt, "8", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(numc, "5", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(chinv, "1", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(ipInter, "100", out changedParamList, UpdateType.MODIFY);
                                    MRTUDIRow.ModifyParameter(name, "", out changedParamList, UpdateType.MODIFY);
                                }
                                // This row's intermediate position suppression becomes editable
                                // only once it represents a pair.
                                enips.IsCellEnabled = true;
                                dgvCardFns.EnableDisableCell(dgvCard, enips, rowIndex);
                                // The partner's tag name and description are read from grid cells
                                // 1 and 2 of row rowIndex + 1, taken as empty when a cell holds
                                // null, and passed to the card's addDesc with that row index.
                                string tagname = string.Empty;
                                if (dgvCard.Rows[rowIndex + 1].Cells[1].Value != null)
                                {
                                    tagname = dgvCard.Rows[rowIndex + 1].Cells[1].Value.ToString();
                                }
                                string description = string.Empty;
                                if (dgvCard.Rows[rowIndex + 1].Cells[2].Value != null)
                                {
                                    description = dgvCard.Rows[rowIndex + 1].Cells[2].Value.ToString();
                                }
                                ((MRTUDIModule)Card).addDesc(rowIndex + 1, tagname, description);
                                // Columns from 3 on become read-only and grey. Columns 1 and 2,
                                // which the code reads as tag name and description, stay editable,
                                // so the second point's text can still be changed and is routed to
                                // this row by the TAGNAME and DESC branches.
                                for (int i = 3; i < dgvCard.ColumnCount; ++i)
                                {
                                    dgvCard.Rows[rowIndex + 1].Cells[i].ReadOnly = true;
                                    dgvCard.Rows[rowIndex + 1].Cells[i].Style.BackColor = System.Drawing.Color.LightGray;
                                    dgvCard.Rows[rowIndex + 1].Cells[i].Style.SelectionBackColor = System.Drawing.Color.LightGray;
                                }

                                // Removes the partner row. Special functions found in
                                // addedSpFunctions are dropped under their OFFSETNUM cell value,
                                // and event, alarm and logic interface entries are deleted. The
                                // row then leaves the XML controller and the card's ChildList, and
                                // each mapped row is deleted by its key.
                                foreach (GenericObject childRow in this.Card.ChildList)
                                {
                                    MRTUDIRow r = (MRTUDIRow)childRow;
                                    Parameter pno = (Parameter)r.Parameters["PNO"];
                                    int pointNo = Convert.ToInt16(((Parameter)this.Parameters["PNO"]).XmlInnerText);
                                    if (pno.XmlInnerText == (pointNo + 1).ToString())
                                    {
                                        if (r.ElementType == ElementType.ProfileRow)
                                        {
                                            foreach (GenericObject spRow in r.ChildList)
                                            {
                                                if (this.devctlr.addedSpFunctions.ContainsValue((SpecialFunction)spRow))
                                                    this.devctlr.addedSpFunctions.Remove(((Parameter)spRow.Parameters["OFFSETNUM"]).CellValue);
                                            }
                                            this.devctlr.DeleteEventAndAlarmEntry(r, false, 0);
                                            devctlr.deleteLogicInterfaceRows(r.Elementkey, true, -1);
                                        }
                                        this.devctlr.getDeviceXMLCtrlr().Remove(r);
                                        this.Parent.ChildList.Remove(r);
                                        if (r.MappedRows.Count > 0)
                                        {
                                            for (int i = 0; i < r.MappedRows.Count; ++i)
                                            {
                                                GenericObject row = r.MappedRows[i];
                                                this.devctlr.DeleteElement(row.Elementkey);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (newXmlValue == "Single Indication")
                            {
                                // Reverting to single indication sets GPC to 1, disables
                                // intermediate position suppression with its period back to 100,
                                // and sets the tag name and description XML from their current
                                // cell text.
                                gpc.XmlInnerText = "1";
                                enips.CellValue = "Disable";
                                enips.XmlInnerText = "0";
                                dgvCardFns.changeCellValue(dgvCard, rowIndex, enips);
                                enips.IsCellEnabled = false;
                                dgvCardFns.EnableDisableCell(dgvCard, enips, rowIndex);

                                ipsupnintvl.CellValue = "100";
                                ipsupnintvl.XmlInnerText = "100";
                                dgvCardFns.changeCellValue(dgvCard, rowIndex, ipsupnintvl);
                                ipsupnintvl.IsCellEnabled = false;
                                dgvCardFns.EnableDisableCell(dgvCard, ipsupnintvl, rowIndex);

                                tag.XmlInnerText = tag.CellValue;
                                des.XmlInnerText = des.CellValue;

                                // The partner row's key cells are re-enabled when it still exists.
                                // Grid row rowIndex + 1 is then made writable and white, and each
                                // cell with a matching column is enabled or disabled from its
                                // parameter's IsCellEnabled.
                                MRTUDIRow nextRow = getRowAt(rowIndex + 2);

                                if (nextRow != null)
                                {
                                    Parameter o = (Parameter)nextRow.Parameters["OT"];
                                    o.IsCellEnabled = true;
                                    Parameter en = (Parameter)nextRow.Parameters["ENCS"];
                                    en.IsCellEnabled = true;
                                    Parameter eve = (Parameter)nextRow.Parameters["EVENT"];
                                    eve.IsCellEnabled = true;
                                    Parameter dbt = (Parameter)nextRow.Parameters["DBTIME"];
                                    dbt.IsCellEnabled = true;
                                    Parameter logicen = (Parameter)nextRow.Parameters["LOGICEN"];
                                    logicen.IsCellEnabled = true;
                                    Parameter encntr = (Parameter)nextRow.Parameters["ENCNTR"];
                                    encntr.IsCellEnabled = true;
                                    Parameter name = (Parameter)nextRow.Parameters["NAME"];
                                    name.IsCellEnabled = true;
                                }


                                for (int i = 1; i < dgvCard.ColumnCount; ++i)
                                {
                                    dgvCard.Rows[rowIndex + 1].Cells[i].ReadOnly = false;
                                    dgvCard.Rows[rowIndex + 1].Cells[i].Style.BackColor = System.Drawing.SystemColors.Window;
                                }
                                foreach (Parameter childParam in nextRow.Parameters.Values)
                                {
                                    if (dgvCard.Columns.Contains(childParam.Key))
                                    {
                                        dgvCardFns.EnableDisableCell(dgvCard, childParam, rowIndex + 1);
                                    }
                                }

                                // The card re-creates the row for the next point, which was
                                // removed when the pair was formed. Its leftover record is dropped
                                // first, so the card saves it under the station as a new row.
                                foreach (GenericObject childRow in this.Card.ChildList)
                                {
                                    Parameter pno = (Parameter)childRow.Parameters["PNO"];
                                    int pointNo = Convert.ToInt16(((Parameter)this.Parameters["PNO"]).XmlInnerText);
                                    if (pno.XmlInnerText == (pointNo + 1).ToString())
                                    {
                                        if (!((MRTUDIModule)Card).nodeObj.ChildList.Contains(childRow))
                                            devctlr.getHTObjects().Remove(childRow.Elementkey);
                                        ((MRTUDIModule)Card).addRow(pointNo, false);
                                    }
                                }

                            }
                            // Runs after either change of object type. If this point is the LR
                            // switch input, the user is told, and when the parent is an
                            // MRTUMasterStation its LRSWITCH is reset to 0, including through the
                            // station's own ModifyParameter.
                            Parameter param1 = (Parameter)this.Parameters["LRPOINT"];
                            if (param1 != null)
                            {
                                if (param1.CellValue.Equals("1"))
                                {
                                    MessageBox.Show("This point is configured as 'LR Switch Input Point'. \nOn Changing the point to Double Indication the LR Switch value will be set to Default .", Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    Station s = (Station)this.Parent;
                                    if (s is MRTUMasterStation)
                                    {
                                        Parameter lrswitch = (Parameter)s.Parameters["LRSWITCH"];
                                        lrswitch.XmlInnerText = "0";
                                        lrswitch.CellValue = lrswitch.GetDisplayValue(lrswitch.XmlInnerText);
                                        List<Parameter> stationChangedList;
                                        s.ModifyParameter(lrswitch, "0", out stationChangedList, UpdateType.MODIFY);
                                    }
                                }
                            }
                            // All five are reported after any object type change, whichever branch
                            // ran, so the caller refreshes each of them.
                            changedParamList.Add(gpc);
                            changedParamList.Add(tag);
                            changedParamList.Add(des);
                            changedParamList.Add(enips);
                            changedParamList.Add(ipsupnintvl);
                        }
                    }

                    if (param.Key == "ENCS")
                    {
                        // The local chintvl holds NUMCHTR and numNumchtr holds CHINTVL. Both
                        // follow the ENCS value, are pushed to grid row rowIndex and are reported.
                        chintvl = (Parameter)this.Parameters["NUMCHTR"];
                        Parameter numNumchtr = (Parameter)this.Parameters["CHINTVL"];
                        if (newXmlValue == "1")
                        {
                            chintvl.IsCellEnabled = true;
                            numNumchtr.IsCellEnabled = true;
                            dgvCardFns.EnableDisableCell(dgvCard, chintvl, rowIndex );
                            dgvCardFns.EnableDisableCell(dgvCard, numNumchtr, rowIndex );
                        }
                        else
                        {
                            chintvl.IsCellEnabled = false;
                            numNumchtr.IsCellEnabled = false;
                            dgvCardFns.EnableDisableCell(dgvCard, chintvl, rowIndex);
                            dgvCardFns.EnableDisableCell(dgvCard, numNumchtr, rowIndex);
                        }
                        changedParamList.Add(chintvl);
                        changedParamList.Add(numNumchtr);

                    }

                    // Intermediate position period follows its enable switch. The value itself is
                    // left as it was, only its editability changes.
                    if (param.Key == "ENIPSUPN")
                    {
                        Parameter ipsupnintvl = (Parameter)this.Parameters["IPSUPNINTVL"];
                        if (newXmlValue == "1")
                        {
                            ipsupnintvl.IsCellEnabled = true;
                            dgvCardFns.EnableDisableCell(dgvCard, ipsupnintvl, rowIndex);
                        }
                        else
                        {
                            ipsupnintvl.IsCellEnabled = false;
                            dgvCardFns.EnableDisableCell(dgvCard,ipsupnintvl, rowIndex);
                        }
                        changedParamList.Add(ipsupnintvl);
                    }

                    // A tag name edit is mirrored to the counter row when the IO counter is on. It
                    // is also routed to the previous point when this point is the second half of a
                    // double indication.
                    if (param.Key == "TAGNAME")
                    {

                        // The counter row's tag is the new tag plus ":IO Counter", so "Pump" gives
                        // "Pump:IO Counter". The row is written to the XML controller and
                        // re-inserted under the same key in addedCounterRows.
                        Parameter eno = (Parameter)this.Parameters["ENCNTR"];
                        if (eno.XmlInnerText == "1")
                        {
                            List<Parameter> changedList = new List<Parameter>();
                            Row counterRow = this.devctlr.addedCounterRows[this.Elementkey];
                            Parameter tagname = (Parameter)counterRow.Parameters["TAGNAME"];
                            counterRow.ModifyParameter(tagname, newXmlValue + ":IO Counter", out changedList, UpdateType.MODIFY);
                            this.devctlr.getDeviceXMLCtrlr().ModifyParameter(counterRow, tagname);
                            this.devctlr.addedCounterRows.Remove(this.Elementkey);
                            this.devctlr.addedCounterRows.Add(this.Elementkey, counterRow);
                        }

						//Double indicaton 
                        if(rowIndex != 0)
                        {
                            // Point 1 has no previous point. Otherwise, if the previous grid row's
                            // object type cell 3 contains Double Indication, this point is the
                            // second half of that pair, and the edit is stored in the previous
                            // point's texts.
                            if (dgvCard.Rows[rowIndex-1].Cells[3].Value.ToString().Contains("Double Indication"))
                            {
                                string tagname = string.Empty;
								if(dgvCard.Rows[rowIndex].Cells[1].Value != null)
								{
									tagname = newXmlValue;
								}
                                // The previous point's PNO equals rowIndex, so editing point 4
                                // (grid row 3) targets the row whose PNO is 3.
                                int pointNo = rowIndex;
                                foreach (GenericObject o in Card.ChildList)
                                {
                                    MRTUDIRow r = (MRTUDIRow)o;
                                    if (Convert.ToInt32(((Parameter)r.Parameters["PNO"]).XmlInnerText) == pointNo)
                                    {
                                        List<Parameter> changedList = new List<Parameter>();
										Parameter encntr = (Parameter)r.Parameters["ENCNTR"];
										if(encntr.XmlInnerText == "1")
										{
											// The paired point's counter tag gets the same suffix
											// rule, with ":IO Counter" appended after the partner
											// text.
											Row counterRow = this.devctlr.addedCounterRows[r.Elementkey];
											Parameter tag = (Parameter)counterRow.Parameters["TAGNAME"];
                                            string tagNameWithoutIndication = tag.XmlInnerText.ToString();
                                            if (tagNameWithoutIndication.Contains(conString))
                                            {
                                                tagNameWithoutIndication = tagNameWithoutIndication.Substring(0, tagNameWithoutIndication.IndexOf(conString));
                                            }
                                            // Only the own part before the separator is kept, so
                                            // repeated edits do not stack suffixes. For example,
                                            // "Pump@Veldario@Valve:IO Counter".
                                            tag.XmlInnerText = tagNameWithoutIndication + conString + tagname + ":IO Counter";
											counterRow.ModifyParameter(tag, tag.XmlInnerText, out changedList, UpdateType.MODIFY);

											this.devctlr.getDeviceXMLCtrlr().ModifyParameter(counterRow, tag);
											this.devctlr.addedCounterRows.Remove(r.Elementkey);
											this.devctlr.addedCounterRows.Add(r.Elementkey, counterRow);
										}

                                        Parameter tagNameP1 = (Parameter)r.Parameters["TAGNAME"];
                                        string tagName = tagNameP1.XmlInnerText.ToString();
                                        if (tagName.Contains(conString))
                                        {
                                            tagName = tagName.Substring(0, tagName.IndexOf(conString));
                                        }
                                        // The previous point keeps its own part and gets conString
                                        // plus the new text. Own text "Pump" and edit "Valve" give
                                        // "Pump" + conString + "Valve". The result is sent through
                                        // devctlr.ModifyParameter for that row's key.
                                        tagNameP1.XmlInnerText = tagName + conString + tagname;
                                        this.devctlr.ModifyParameter(r.Elementkey, tagNameP1, tagNameP1.XmlInnerText, out changedParamList, UpdateType.MODIFY);
                                        param.CellValue = param.GetDisplayValue(newXmlValue);
                                        param.XmlInnerText = newXmlValue;
                                        dgvCardFns.changeCellValue(dgvCard, rowIndex, param);
                                        // This row's own value is stored and shown here, then
                                        // false is returned, so the validation and update at the
                                        // end are not reached.
                                        return false;
                                    }
                                }

                            }
                            else
                            {
                                // When this row's stored tag already carries a partner suffix, the
                                // new text replaces only the part before conString. Stored A +
                                // conString + B with new text C gives C + conString + B. The
                                // combined string then goes through the final validation and
                                // storage.
                                if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                                {
                                    Parameter tagname = (Parameter)this.Parameters["TAGNAME"];
                                    string tagNameWithoutIndication = tagname.XmlInnerText.ToString();
                                    tagNameWithoutIndication = tagNameWithoutIndication.Substring(tagNameWithoutIndication.IndexOf(conString));
                                    tagname.XmlInnerText = newXmlValue + tagNameWithoutIndication;
									newXmlValue = tagname.XmlInnerText;
                                    changedParamList.Add(tagname);
                                }
                            }
                        }
                        else
                        {
                            // Point 1 cannot be a second half, so only the suffix-preserving rule
                            // applies.
                            if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                            {
                                Parameter tagname = (Parameter)this.Parameters["TAGNAME"];
                                string tagNameWithoutIndication = tagname.XmlInnerText.ToString();
                                tagNameWithoutIndication = tagNameWithoutIndication.Substring(tagNameWithoutIndication.IndexOf(conString));
                                tagname.XmlInnerText = newXmlValue + tagNameWithoutIndication;
								newXmlValue = tagname.XmlInnerText;
                                changedParamList.Add(tagname);
                            }
                        }
                    }

                    // Descriptions follow the same pairing and suffix rules as tag names but have
                    // no counter row. Here the previous row's object type must equal Double
                    // Indication exactly, whereas the tag name branch tests with Contains.
                    if (param.Key == "DESC")
                    {
                        //Double indicaton 
                        if(rowIndex != 0)
                        {
                            if ("Double Indication".Equals(dgvCard.Rows[rowIndex-1].Cells[3].Value))
                            {
                                string des = string.Empty;
								if(dgvCard.Rows[rowIndex].Cells[2].Value != null)
								{
									des = newXmlValue;
								}
                                // As for tag names, PNO equal to rowIndex finds the previous point
                                // of the pair.
                                int pointNo = rowIndex;
                                foreach (GenericObject o in Card.ChildList)
                                {
                                    MRTUDIRow r = (MRTUDIRow)o;
                                    if (Convert.ToInt32(((Parameter)r.Parameters["PNO"]).XmlInnerText) == pointNo)
                                    {
                                        Parameter desc = (Parameter)r.Parameters["DESC"];
                                        string desWithoutIndication = desc.XmlInnerText.ToString();
                                        if (desWithoutIndication.Contains(conString))
                                        {
                                            desWithoutIndication = desWithoutIndication.Substring(0, desWithoutIndication.IndexOf(conString));
                                        }
                                        // The previous point's description becomes its own part +
                                        // conString + this text, so repeated edits replace the
                                        // suffix instead of adding another.
                                        desc.XmlInnerText = desWithoutIndication + conString + des;
                                        this.devctlr.ModifyParameter(r.Elementkey, desc, desc.XmlInnerText, out changedParamList, UpdateType.MODIFY);
                                        param.CellValue = param.GetDisplayValue(newXmlValue);
                                        param.XmlInnerText = newXmlValue;
                                        dgvCardFns.changeCellValue(dgvCard, rowIndex, param);
                                        // The value is applied here, and false skips the final
                                        // validation and storage.
                                        return false;
                                    }
                                }

                            }
                            else
                            {
                                // A description that already carries a partner suffix keeps it,
                                // and only the part before conString is replaced by the new text.
                                if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                                {
                                    Parameter desc = (Parameter)this.Parameters["DESC"];
                                    string descWithoutIndication = desc.XmlInnerText.ToString();
                                    descWithoutIndication = descWithoutIndication.Substring(descWithoutIndication.IndexOf(conString));
                                    desc.XmlInnerText = newXmlValue + descWithoutIndication;
                                    newXmlValue=desc.XmlInnerText;
                                    changedParamList.Add(desc);
                                }
                            }
                        }
                        else
                        {
                            if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                            {
                                Parameter desc = (Parameter)this.Parameters["DESC"];
                                string descWithoutIndication = desc.XmlInnerText.ToString();
                                descWithoutIndication = descWithoutIndication.Substring(descWithoutIndication.IndexOf(conString));
                                desc.XmlInnerText = newXmlValue + descWithoutIndication;
                                newXmlValue=desc.XmlInnerText;
                                changedParamList.Add(desc);   
                            }
                        }
                    }
                    if (param.Key == "LRPOINT")
                    {
                        // LRPOINT is written to the XML at once through UpdateXMLValue, then
                        // validated and stored again below.
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        this.devctlr.UpdateXMLValue(this, param);

                    }


                }
                // Final step for every key that did not return early. The value is validated
                // against its DisplayList, stored as display and XML text, and pushed to grid row
                // rowIndex. A failure returns false, and side effects made earlier, such as
                // counter rows, remain.
                if (dgvCardFns.ValidateParam(param, newXmlValue))
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                    dgvCardFns.changeCellValue(dgvCard, rowIndex, param);
                }
                else
                {
                    return false;
                }
            }
            // The diagnostic row stores the value without validation or grid update, and still
            // forwards logic parameters.
            if (((Parameter)Parameters["PNO"]).XmlInnerText == "65534")
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                if (param.Key == "LOGICEN" || param.Key == "UPDMETH")
                {
                    changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
                }
            }
            return true;
        }

        /// <summary>
        /// This method is used to modify the parameter outside the grid in guage view mode
        /// </summary>
        public bool ModifyParam(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode, int rowIndex)
        {

            // Unlike ModifyParameter, rowIndex comes from the caller rather than from PNO, and no
            // pairing, counter or text routing happens here.
            changedParamList = new List<Parameter>();
            newXmlValue = param.GetXmlValue(newXmlValue);
            DataGridView dgvCard = null;
            // A row without a card leaves dgvCard null, and the cell calls below then receive that
            // null grid unless mode is LOAD.
            if (this.Card != null)
            {
                dgvCard = ((MRTUDIModule)Card).dataGridView;
            }
            // NAME is also forwarded to modifyLogicParameters here, whereas ModifyParameter
            // forwards only LOGICEN and UPDMETH.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // Here the object type only toggles ENIPSUPN editability. GPC, the neighbouring row
            // and the row list are left alone.
            if (param.Key == "OT")
            {
                Parameter eno = (Parameter)this.Parameters["ENIPSUPN"];
                if (newXmlValue == "Double Indication")
                {
                    eno.IsCellEnabled = true;
                    // In LOAD mode only the IsCellEnabled flags change and the grid is not
                    // touched.
                    if (!(mode == UpdateType.LOAD))
                    {
                        dgvCardFns.EnableDisableCell(dgvCard, eno, rowIndex);
                    }

                }
                else
                {
                    eno.IsCellEnabled = false;
                    if (!(mode == UpdateType.LOAD))
                    {
                        dgvCardFns.EnableDisableCell(dgvCard, eno, rowIndex);
                    }

                }
                changedParamList.Add(eno);
            }
            Parameter chintvl;
            if (param.Key == "ENCS")
            {
                // As in ModifyParameter, chintvl holds NUMCHTR and numChintvl holds CHINTVL, and
                // both follow ENCS.
                chintvl = (Parameter)this.Parameters["NUMCHTR"];
                Parameter numChintvl = (Parameter)this.Parameters["CHINTVL"];
                if (newXmlValue == "1")
                {
                    chintvl.IsCellEnabled = true;
                    numChintvl.IsCellEnabled = true;
                    if (!(mode == UpdateType.LOAD))
                    {
                        dgvCardFns.EnableDisableCell(dgvCard, chintvl, rowIndex);
                        dgvCardFns.EnableDisableCell(dgvCard, numChintvl, rowIndex);
                    }

                }
                else
                {
                    chintvl.IsCellEnabled = false;
                    numChintvl.IsCellEnabled = false;
                    if (!(mode == UpdateType.LOAD))
                    {
                        dgvCardFns.EnableDisableCell(dgvCard, chintvl, rowIndex);
                        dgvCardFns.EnableDisableCell(dgvCard, numChintvl, rowIndex);
                    }

                }
                changedParamList.Add(chintvl);
                changedParamList.Add(numChintvl);
            }

            if (param.Key == "ENIPSUPN")
            {
                // The period's editability follows its enable switch, and the grid is updated
                // outside LOAD.
                Parameter ipsupnintvl = (Parameter)this.Parameters["IPSUPNINTVL"];
                if (newXmlValue == "1")
                {
                    ipsupnintvl.IsCellEnabled = true;
                    if (!(mode == UpdateType.LOAD))
                    {
                        dgvCardFns.EnableDisableCell(dgvCard, ipsupnintvl, rowIndex);
                    }
                }
                else
                {
                    ipsupnintvl.IsCellEnabled = false;
                    if (!(mode == UpdateType.LOAD))
                    {
                        dgvCardFns.EnableDisableCell(dgvCard, ipsupnintvl, rowIndex);
                    }
                }
                changedParamList.Add(ipsupnintvl);
            }

            // Same NUMCHTR limit as in ModifyParameter (5 chatters per interval second), but
            // without checking the current count. The range is changed only for a valid value.
            if (param.Key == "CHINTVL" && dgvCardFns.ValidateParam(param, newXmlValue))
            {
                // The value has passed ValidateParam before it is converted.
                int n = Convert.ToInt16(newXmlValue);
                double f1 = n * 5;
                chintvl = (Parameter)this.Parameters["NUMCHTR"];
                chintvl.DisplayList.Clear();
                chintvl.DisplayList.Add(new TextBoxRange(1, f1));
                changedParamList.Add(chintvl);
            }


            // Validation failure returns false after the dependent flags above have already been
            // changed. Success stores the value but does not write it to the grid.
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
        /// This method saves the values from grid to row 
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="rowNo"></param>
        /// <param name="isModify"></param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // For a new row, the key is rebuilt from the element type, protocol type and the
            // device id taken from the parent's key, and the row is attached to the parent. A
            // modify only renumbers and renames.
            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);

                this.Parent = parent;
                parent.ChildList.Add(this);
            }

            this.RowNumber = rowNo;
            // The name follows the row number, so rowNo 7 gives Row7.
            this.Name = "Row" + this.RowNumber;
        }

        /// <summary>
        /// returns the MRTUDIRow at pno
        /// </summary>
        /// <param name="pno">point Index</param> 
        /// <returns></returns>
        public MRTUDIRow getRowAt(int pno)
        {
            // Linear scan of the card's children comparing PNO text, where the first match wins. A
            // null result means no such point, which ModifyParameter uses to reject pairing the
            // last point. The foreach casts each child to MRTUDIRow, so the card must hold only
            // such rows.
            MRTUDIRow row = null;
            foreach (MRTUDIRow a in this.Card.ChildList)
            {
                if (((Parameter)a.Parameters["PNO"]).XmlInnerText.ToString() == pno.ToString())
                {
                    row = a;
                    break;
                }
            }
            return row;
        }

        /// <summary>
        /// Maps a point number to a row number. Card 1 adds 1 and any other card adds 28, so point
        /// 3 gives 4 on card 1 and 31 on card 4.
        /// </summary>
        private int getRowNo(int pno)
        {
            int row;
            if (cardNo == 1)
            {
                row = pno + 1;
            }
            else
            {
                row = pno + 28;
            }
            return row;
        }
    }
}
