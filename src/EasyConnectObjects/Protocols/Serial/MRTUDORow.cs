/*
 * Models one point of an MRTU_IO card as a row of keyed parameters that the parent MRTUDOModule
 * shows in its DataGridView and that carry XML names and indices. Construction builds
 * rowColIndexTable first and the parameter set second, because each parameter takes its grid
 * column from that table, and only then attaches the row to the card. ModifyParameter applies
 * interactive edits: it decides which cells are editable, pushes values into the card's grid, and
 * keeps shared DeviceController state in step, such as DI picks in confDIPoints and addedDIPoints,
 * companion rows at PNO+20 in addedDORow, and counter rows. A Double Command on one point takes
 * over the next point, locking that point and removing its companion, while a Single Command
 * releases it again. ModifyParam is the load-time path, which only sets enable flags and registers
 * loaded DI picks; small helpers find rows by PNO and create, rename or delete companion rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration;
using System.Xml;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Settings live in the inherited Parameters collection, keyed by strings such as "PNO", "OT"
    /// and "FBADDR", with each entry holding a shown CellValue and an XmlInnerText. The grid it
    /// updates belongs to the parent card, reached by casting Card to MRTUDOModule. Members below
    /// that walk Card.ChildList either cast the entries to MRTUDORow or read their "PNO" parameter,
    /// so the card's children are expected to be rows of this kind.
    /// </summary>
    internal class MRTUDORow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column index. Heading captions such as "Feedback
        /// Settings" take columns like ordinary keys, and keys mapped to -1 have no column. It is
        /// filled by InitRowColIndexTable and read by every block of InitializeParameters, so it
        /// must exist before parameters are built.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Shared controller for the whole device. This row reads and changes its collections
        /// confDIPoints, addedDIPoints, addedDORow, addedCounterRows and addedSpFunctions, so edits
        /// on one row are visible to every other row of the device.
        /// </summary>
        private DeviceController devctlr;
        /// <summary>
        /// Same object as Parent, set by every constructor. It is cast to MRTUDOModule to reach
        /// dataGridView, addDesc and addRow, and its ChildList is searched for sibling points.
        /// </summary>
        public GenericObject Card;
        public int rowNum = 0;
        /// <summary>
        /// Card number used as the first part of the text keys in the controller's collections:
        /// "card.point" for companion rows, for example "2.5", and "card.point.suffix" for DI
        /// picks, for example "2.5.8".
        /// </summary>
        public int cardNo = 0;
        /// <summary>
        /// Point number of this row. The first constructor sets it to the row number, and the
        /// others take it from an argument. It becomes the PNO and START values, a value of 65534
        /// turns the row into a diagnostic row, and modifyAliasName compares it with PNO+20 to find
        /// a companion row.
        /// </summary>
        private int pointNo = 1;
        /// <summary>
        /// Device ID passed on to companion rows created by addDoRow and by a Single Command, so
        /// those rows get keys for the same device.
        /// </summary>
        public string devId = string.Empty;
        /// <summary>
        /// The gpc argument given to the constructor, or 4 for the third constructor. It picks
        /// BasicType, becomes the XML text of GPC, and a value of 1 changes the default OT text.
        /// </summary>
        private int gpcVal = 0;
        /// <summary>
        /// Tag and description supplied to the third constructor. InitializeParameters reads them
        /// only when newRow is set.
        /// </summary>
        private string tag = string.Empty;
        private string des = string.Empty;
        /// <summary>
        /// Set only by the third constructor. It makes InitializeParameters take TAGNAME and DESC
        /// from tag and des instead of the generated defaults.
        /// </summary>
        private bool newRow = false;
        /// <summary>
        /// Separator placed between a point's own tag or description and the text of the following
        /// point while that following point is held by a Double Command. ModifyParameter splits and
        /// rebuilds texts around the first occurrence of this string.
        /// </summary>
        public string conString = "@Veldario@";
        /// <summary>
        /// When true, the "please select a value" warnings in the FBADDR, OPENCMD and CLOSECMD
        /// branches are not shown. The "0" value is still stored either way.
        /// </summary>
        public bool isClosing = false;
        /// <summary>
        /// First constructor: the point number equals the row number. It sets the "MRTU_IO"
        /// protocol identity and makes a key from the device ID. It then maps gpc to BasicType and
        /// builds the column table and the parameters in that order. Logic parameters are added
        /// from the station held by the parent, so card must be an MRTUDOModule, or the cast
        /// throws.
        /// </summary>
        public MRTUDORow(DeviceController devCtlr, EasyConnect.EasyConnectObjects.GenericObject card, int rowNo, int cardNum, string devID, int gpc)
        {
            // ProtocolType and ProtocolName both come from the "MRTU_IO" entry of ProtocolList.
            // Save later builds a new key from ProtocolType when the row is first saved.
            ProtocolType = ProtocolList.getProtocol("MRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            // This key uses only ElementType and the device ID. Save replaces it with one that
            // also includes ProtocolType when called with isModify false.
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devId = devID; ;
            gpcVal = gpc;
            devctlr = devCtlr;
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            rowNum = rowNo;
            pointNo = rowNo;
            RowNumber = rowNo;
            Parent = card;
            Card = card;
            // gpc 1 or 2 makes the row a digital input, and 4 or 5 a digital output. Any other
            // value leaves BasicType as the base class set it, while the value is still kept in
            // gpcVal and written to GPC.
            if (gpc == 1 || gpc == 2)
            {
                BasicType = EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT;
            }
            else if (gpc == 5 || gpc == 4)
            {
                BasicType = EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT;
            }
            cardNo = cardNum;
            // The table must be built before InitializeParameters, because every parameter block
            // indexes rowColIndexTable. With the order swapped, the first lookup would fail on a
            // null table.
            InitRowColIndexTable();
            InitializeParameters();
            // Logic parameters are added after the row's own ones. The next statements read TDT
            // and ATTRIBUTE, which InitializeParameters does not create, so they have to stay
            // after this call. They rebuild TDT's list from GPC's XML text and force ATTRIBUTE to
            // "Write" in both its cell and XML forms.
            addLogicParameters((Station)((MRTUDOModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = MRTUDOModule.GetTargetDataTypeList(((Parameter)Parameters["GPC"]).XmlInnerText);
            ((Parameter)Parameters["ATTRIBUTE"]).CellValue = ((Parameter)Parameters["ATTRIBUTE"]).XmlInnerText = "Write";
            // The row joins the card's ChildList only after all its parameters exist, so getRowAt
            // and the ChildList loops in ModifyParameter find a complete row.
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Second constructor: the same as the first, except that the point number comes from pno
        /// instead of rowNo. A row can therefore sit at one row number while PNO and START report
        /// another. For example, rowNo 3 with pno 23 gives RowNumber 3 but PNO "23".
        /// </summary>
        public MRTUDORow(DeviceController devCtlr, EasyConnect.EasyConnectObjects.GenericObject card, int rowNo, int cardNum, string devID, int gpc,int pno)
        {
            ProtocolType = ProtocolList.getProtocol("MRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devId = devID; ;
            gpcVal = gpc;
            devctlr = devCtlr;
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            rowNum = rowNo;
            pointNo = pno;
            RowNumber = rowNo;
            Parent = card;
            Card = card;
            if (gpc == 1 || gpc == 2)
            {
                BasicType = EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT;
            }
            else if (gpc == 5 || gpc == 4)
            {
                BasicType = EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT;
            }
            cardNo = cardNum;
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters((Station)((MRTUDOModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = MRTUDOModule.GetTargetDataTypeList(((Parameter)Parameters["GPC"]).XmlInnerText);
            ((Parameter)Parameters["ATTRIBUTE"]).CellValue = ((Parameter)Parameters["ATTRIBUTE"]).XmlInnerText = "Write";
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Third constructor: builds an output row from a supplied tag and description. gpcVal is
        /// fixed at 4, so GPC's XML is "4" and OT starts as "Single Command". BasicType is set to
        /// DIGITAL_OUTPUT directly, with no gpc check.
        /// </summary>
        public MRTUDORow(DeviceController devCtlr, EasyConnect.EasyConnectObjects.GenericObject card, int rowNo, int cardNum, string devID, int pno, string tagName, string desc, bool chk)
        {
            ProtocolType = ProtocolList.getProtocol("MRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("MRTU_IO");
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devId = devID;
            devctlr = devCtlr;
            tag = tagName;
            des = desc;
            // newRow has to be set before InitializeParameters runs a few lines later, because
            // that is where TAGNAME and DESC choose between the supplied texts and the defaults.
            newRow = true;
            gpcVal = 4;
            RowNumber = rowNo;
            rowNum = rowNo;
            pointNo = pno;
            Card = card;
            Parent = card;
            BasicType = EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT;
            cardNo = cardNum;
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters((Station)((MRTUDOModule)Parent).nodeObj, true);
            // This loop walks all of Parameters after the logic parameters were added. Every entry
            // except DESC and TAGNAME is therefore made read-only, including logic entries and
            // heading captions, which leaves only the tag and description editable on such a row.
            foreach (Parameter param in Parameters.Values)
            {
                if (param.Key != "DESC" && param.Key != "TAGNAME")
                {
                    param.IsCellEnabled = false;
                }
            }
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = MRTUDOModule.GetTargetDataTypeList(((Parameter)Parameters["GPC"]).XmlInnerText);
            ((Parameter)Parameters["ATTRIBUTE"]).CellValue = ((Parameter)Parameters["ATTRIBUTE"]).XmlInnerText = "Write";
            Parent.ChildList.Add(this);
            
        }

        /// <summary>
        /// Each Add bumps i, so the listed order is the column order: "General Settings" 0, PNO 1,
        /// OT 2, TAGNAME 3, DESC 4, SELREQ 5, COMMTYPE 6, and so on up to "Logic Settings" at 23.
        /// Inserting a key in the middle shifts every later column by one.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int i = 0;
            rowColIndexTable.Add("General Settings", i++);
            rowColIndexTable.Add("PNO", i++);
            rowColIndexTable.Add("OT", i++);
            rowColIndexTable.Add("TAGNAME", i++);
            rowColIndexTable.Add("DESC", i++);
            rowColIndexTable.Add("SELREQ", i++);
            rowColIndexTable.Add("COMMTYPE", i++);
            rowColIndexTable.Add("ONTIME", i++);
            rowColIndexTable.Add("PULSEONTIME", i++);
            rowColIndexTable.Add("PULSEOFFTIME", i++);
            rowColIndexTable.Add("ENEP", i++);
            rowColIndexTable.Add("LRCHKENABLE", i++);
            rowColIndexTable.Add("Feedback Settings", i++);
            rowColIndexTable.Add("ENFB", i++);
            rowColIndexTable.Add("FBADDR", i++);
            rowColIndexTable.Add("CMDTOUT", i++);
            rowColIndexTable.Add("Command Settings", i++);
            rowColIndexTable.Add("LOCALCMD", i++);
            rowColIndexTable.Add("OPENCMD", i++);
            rowColIndexTable.Add("CLOSECMD", i++);
            rowColIndexTable.Add("CMDDELAY", i++);
            rowColIndexTable.Add("Counter Settings", i++);
            rowColIndexTable.Add("ENCNTR", i++);
            rowColIndexTable.Add("Logic Settings", i++);
            // Keys mapped to -1 get parameters with no grid column. InitializeParameters still
            // gives them an XmlIndex and an XmlNodeName like any other parameter.
            rowColIndexTable.Add("DBAND", -1);  //N/A
            rowColIndexTable.Add("START", -1);  //N/A
            rowColIndexTable.Add("DBTIME", -1);  //N/A
            rowColIndexTable.Add("ENCS", -1);  //N/A
            rowColIndexTable.Add("NUMCHTR", -1);  //N/A
            rowColIndexTable.Add("NPOINTS", -1);  //N/A
            rowColIndexTable.Add("CHINTVL", -1);  //N/A
            rowColIndexTable.Add("GPC", -1);  //N/A
            rowColIndexTable.Add("EVENT", -1);  //N/A
            rowColIndexTable.Add("ENIPSUPN", -1);
            rowColIndexTable.Add("IPSUPNINTVL", -1);
            rowColIndexTable.Add("POLINT", -1);
            rowColIndexTable.Add("MINEU", -1);
            rowColIndexTable.Add("MAXVAL", -1);
            rowColIndexTable.Add("DIAG", -1);
        }
        
        /// <summary>
        /// Adds the parameters to parameter list for this row and their row column indices
        /// </summary>
        public override void InitializeParameters()
        {
            // i numbers the XML-backed parameters in creation order: PNO 0, TAGNAME 1, DESC 2,
            // SELREQ 3, OT 4, START 5, and on to ENCNTR 33. This order differs from the column
            // order, so moving a block here changes XmlIndex values without moving any grid
            // column. j holds the codes of the "Add On" entries in the three DI lists.
            int i = 0;
            int j = 0;
            Parameter param;
            //General Settings
            param = new Parameter();
            // PNO holds the point number as text and is read-only, with a text box range of 1 to
            // 8. ModifyParameter and the helpers below read PNO's XML text to find sibling rows
            // and to build controller keys, so it has to stay a plain integer.
            param.Key = "PNO";
            param.CellValue = pointNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 8));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IO Channel No.";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Unless the third constructor supplied a tag, the default is "Digital Output-" plus
            // the point number, for example "Digital Output-4".
            param = new Parameter();
            param.Key = "TAGNAME";
            if (!newRow)
            {
                param.CellValue = "Digital Output-" + pointNo;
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
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            // The description starts empty unless the third constructor supplied one through des.
            param = new Parameter();
            param.Key = "DESC";
            if (!newRow)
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
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Combo parameters keep the shown text in CellValue and a code in XmlInnerText. Here
            // "False" is stored as "0", and the list maps "True" to "1"; the other switches below
            // follow the same pattern.
            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // OT's list entries carry no separate code, so its XML text is the shown text itself.
            // ModifyParameter relies on this when it compares values with "Double Command" and
            // "Single Command". A row built with gpc 1, as companion rows are, starts with
            // "Digital Output Status" instead of "Single Command".
            param = new Parameter();            
            param.Key = "OT";
            
            if(gpcVal==1)
            {
                param.CellValue = "Digital Output Status";
            }
            else
            {
                param.CellValue = "Single Command";
            }
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Single Command"));
            param.DisplayList.Add(new ComboBoxRange("Double Command"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);           

            // START copies the point number, and NPOINTS below is fixed at "1". They carry the XML
            // attributes Type="key1" and Type="key2". Both map to -1 in the column table and are
            // disabled.
            param = new Parameter();
            param.Key = "START";
            param.CellValue = pointNo.ToString();
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NPoints";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // DBTIME, DBAND and the chatter and intermediate-position settings that follow map to
            // -1 in the column table, start disabled and keep fixed defaults such as "8" here.
            // ModifyParameter has no branch for them.
            param = new Parameter();
            param.Key = "DBTIME";
            param.CellValue = "8";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Debounce Time(8-20 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // COMMTYPE, shown as "Pulse Mode", starts at Disable/"0". In ModifyParameter, a value
            // of "1" unlocks LOCALCMD and the timing cells, which is why ONTIME, PULSEONTIME and
            // PULSEOFFTIME below start disabled.
            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Pulse Mode";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // The default of 250 lies inside the 200-300000 range. ModifyParameter writes "250"
            // back when pulse mode is turned off, when a point becomes a Single Command, and on
            // the next point under a Double Command, so a change to this default belongs in those
            // places too.
            param = new Parameter();
            param.Key = "ONTIME";
            param.CellValue = "250";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(200, 300000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Pulse Duration (200 – 300000 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // The pulse on and off times default to 100. ModifyParameter resets them to "100" in
            // the same places as ONTIME, and also on this point when it becomes a Double Command.
            param = new Parameter();
            param.Key = "PULSEONTIME";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 300000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Pulse ON Time(0 – 300000 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PULSEOFFTIME";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 300000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Pulse OFF Time(0 – 300000 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENCS";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Chatter Suppression ";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NUMCHTR";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 50));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Chatters";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHINTVL";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Chatter Suppression Interval (1 – 10 sec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENIPSUPN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Intermediate Position Suppression ";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IPSUPNINTVL";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Intermediate Position Period (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // EVENT is editable and starts at Disable/"0". ModifyParameter has no branch for it,
            // so an edit goes straight to the final validate-and-store step.
            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Events";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // ENEP starts at Enable/"1". Through ModifyParameter, "1" ensures a companion row at
            // PNO+20 and "0" deletes it. The constructors do not call addDoRow, so this default
            // alone creates no companion.
            param = new Parameter();
            param.Key = "ENEP";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Point";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // ENFB starts at Disable. FBADDR and CMDTOUT start disabled too and are unlocked by
            // ModifyParameter or ModifyParam when ENFB becomes "1".
            param = new Parameter();
            param.Key = "ENFB";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Feedback";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // The three DI pick lists share one coding: "Select" is "0", "On Board DI-1" to "-8"
            // are "1" to "8", and "Add On DI-k" is k+8. So "Add On DI-1" is "9" and "Add On DI-12"
            // is "20". updateParameters rebuilds these lists with the same offset, and the codes
            // are what goes into addedDIPoints, so both builders must agree.
            param = new Parameter();
            param.Key = "FBADDR";
            param.CellValue = "Select";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Select", "0"));
            for (int k = 1; k <= 8; k++)
            {
                param.DisplayList.Add(new ComboBoxRange("On Board DI-" + k.ToString(), k.ToString()));
            }
            for (int k = 1; k <= 12; k++)
            {
                j = k + 8;
                param.DisplayList.Add(new ComboBoxRange("Add On DI-" + k.ToString(), (j).ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Feedback Address";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // The default of 100 lies inside 40-65535. ModifyParameter restores "100" here when
            // feedback is switched off interactively, and on the next point under a Double
            // Command.
            param = new Parameter();
            param.Key = "CMDTOUT";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(40, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Command Timeout(40 - 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // LRCHKENABLE uses Yes/No with codes "1"/"0" and starts at Yes. A Double Command
            // forces the next point's copy back to Yes and locks it.
            param = new Parameter();
            param.Key = "LRCHKENABLE";
            param.CellValue = "Yes";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Inbuilt LR Check Enable";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "POLINT";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 3600));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Polling Interval(1 - 3600 sec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // MINEU and MAXVAL start empty but editable, so their XML text stays empty until a
            // value is entered. Their range limits are set on the text box.
            param = new Parameter();
            param.Key = "MINEU";
            param.CellValue = string.Empty;
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-4.294967294E+09, 4.294967295E+09));
            param.IsHeading = false;
            param.HeaderText = "Min Engg. Unit";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAXVAL";
            param.CellValue = string.Empty;
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-4.294967294E+09, 4.294967295E+09));
            param.IsHeading = false;
            param.HeaderText = "Max Engg. Unit";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // LOCALCMD starts disabled. ModifyParameter unlocks it only when COMMTYPE becomes "1",
            // and a value of "1" here unlocks OPENCMD, CLOSECMD and CMDDELAY.
            param = new Parameter();
            param.Key = "LOCALCMD";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Local Command Support";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // OPENCMD and CLOSECMD use the same DI list as FBADDR. An interactive pick is recorded
            // in confDIPoints under "card.point.11" for open and "card.point.12" for close, and in
            // addedDIPoints, so that validateFBAddr can refuse the same DI elsewhere.
            param = new Parameter();
            param.Key = "OPENCMD";
            param.CellValue = "Select";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Select", "0"));
            for (int k = 1; k <= 8; k++)
            {
                param.DisplayList.Add(new ComboBoxRange("On Board DI-" + k.ToString(), k.ToString()));
            }
            for (int k = 1; k <= 12; k++)
            {
                j = k + 8;
                param.DisplayList.Add(new ComboBoxRange("Add On DI-" + k.ToString(), (j).ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Open Command Input";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CLOSECMD";
            param.CellValue = "Select";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Select", "0"));
            for (int k = 1; k <= 8; k++)
            {
                param.DisplayList.Add(new ComboBoxRange("On Board DI-" + k.ToString(), k.ToString()));
            }
            for (int k = 1; k <= 12; k++)
            {
                j = k + 8;
                param.DisplayList.Add(new ComboBoxRange("Add On DI-" + k.ToString(), (j).ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Close Command Input";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // The default of 30 lies inside 2-500. Wherever local command is turned off, including
            // by a Single Command or pulse mode going to "0", it is reset to "30" and locked.
            param = new Parameter();
            param.Key = "CMDDELAY";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(2, 500));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Command Delay(2–500 sec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // GPC shows nothing in its cell and carries gpcVal only in its XML text.
            // ModifyParameter writes "5" for a Double Command and "4" for a Single Command. The
            // constructors read it to pick the TDT list.
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            param.XmlInnerText = gpcVal.ToString();
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // A point number of exactly 65534 makes this a diagnostic row, with DIAG "1" and
            // rowType DIAGNOSTIC. Any other point number gives "0" and NORMAL. rowType is decided
            // inside parameter setup, so pointNo must already be set when InitializeParameters
            // runs.
            param = new Parameter();
            param.Key = "DIAG";
            if(pointNo == 65534)
            {
                param.CellValue = "1";
                rowType = EasyConnect.GlobalData.RowType.DIAGNOSTIC;
            }
            else
            {
                param.CellValue = "0";
                rowType = EasyConnect.GlobalData.RowType.NORMAL;
            }
            param.IsHeading = false;
            param.HeaderText = "DIAG";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = (i++);
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // ENCNTR lists Disable before Enable, unlike the other switches. In ModifyParameter,
            // "1" asks the controller to create a counter row for this row, and any other value
            // deletes it.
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
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Heading entries mark group captions in the grid. They have XmlIndex -1 and an empty
            // XmlNodeName, which sets them apart from XML-backed parameters. The dictionary key is
            // the caption text and matches the heading key in rowColIndexTable.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "General Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (rowColIndexTable["General Settings"]);
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "General Settings";
            Parameters.Add("General Settings", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Feedback Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (rowColIndexTable["Feedback Settings"]);
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "Feedback Settings";
            Parameters.Add("Feedback Settings", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Command Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (rowColIndexTable["Command Settings"]);
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "Command Settings";
            Parameters.Add("Command Settings", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Logic Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (rowColIndexTable["Logic Settings"]);
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "Logic Settings";
            Parameters.Add("Logic Settings", param);

            // The "Counter Settings" caption is added last, but its column, 21, comes from the
            // table and not from the order of creation here.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Counter Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (rowColIndexTable["Counter Settings"]);
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = "Counter Settings";
            Parameters.Add("Counter Settings", param);
        }

        /// <summary>
        /// Modifies the value of the parameter with provided XML value and changes the change parameter list
        /// </summary>
        /// <param name="param">The parameter whose value is to be chosen</param>
        /// <param name="newXmlValue">The Xml value to be assigned to the param</param>
        /// <param name="changedParamList">The list which contains the parameters that will be modified 
        /// after the selected parameter is modified</param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Applies one interactive edit: translate the incoming value, run the side effects for
            // the key, then validate, store and refresh the grid cell. It returns false when the
            // user cancels, a DI pick is refused, validation fails, or the linked TAGNAME/DESC
            // path has stored the value itself. Side effects done before a false return stay in
            // place. changedParamList starts empty and collects parameters the caller should
            // refresh.
            changedParamList = new List<Parameter>();
            // From here on newXmlValue is in XML form. Later branches compare it with codes such
            // as "1" and "0", and for OT with the display texts, because OT has no separate codes.
            newXmlValue = param.GetXmlValue(newXmlValue);
            // pno is this point's zero-based grid row: PNO "5" gives 4, and the code writes to
            // grid row pno for this point and pno + 1 for the next. getRowAt(pno + 2) therefore
            // finds the next point, PNO 6 here. A non-numeric PNO makes Convert.ToInt16 throw.
            int pno = Convert.ToInt16(((Parameter)Parameters["PNO"]).XmlInnerText) - 1;
            // The grid belongs to the parent card. The cell refreshes below go through dgvCardFns
            // with this grid and a zero-based row index.
            DataGridView grid = ((MRTUDOModule)Card).dataGridView;
            // LOGICEN, NAME and UPDMETH edits go to modifyLogicParameters, whose changed
            // parameters join the list. Processing continues afterwards, so these keys still reach
            // the final validate-and-store step.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            // A NAME change is also copied to the companion row at PNO+20, as "<name>_Output
            // Status", or cleared there when the new name is empty.
            if(param.Key == "NAME")
            {
                modifyAliasName(((Parameter)Parameters["PNO"]), newXmlValue);
            }
            
            // OT is handled only when the chosen text differs from the stored one, so re-picking
            // the current type changes nothing here.
            if(param.Key == "OT")
            {
                if(newXmlValue != param.XmlInnerText)
                {
                    // timeBase is the GPC parameter. Its XML becomes "5" for a Double Command and
                    // "4" for a Single Command.
                    Parameter timeBase = (Parameter)Parameters["GPC"];
                    Parameter tag1 = (Parameter)Parameters["TAGNAME"];
                    Parameter desc1 = (Parameter)Parameters["DESC"];
                    Parameter commtype = (Parameter)Parameters["COMMTYPE"];
                    Parameter ontime = (Parameter)Parameters["ONTIME"];
                    Parameter ponTime = (Parameter)Parameters["PULSEONTIME"];
                    Parameter poffTime = (Parameter)Parameters["PULSEOFFTIME"];
                    Parameter localCmd = (Parameter)Parameters["LOCALCMD"];
                    Parameter openCmd = (Parameter)Parameters["OPENCMD"];
                    Parameter closeCmd = (Parameter)Parameters["CLOSECMD"];
                    Parameter cmdDelay = (Parameter)Parameters["CMDDELAY"];
                    // A Double Command takes over the next point. The check below leaves the last
                    // point unchanged, because it has no next point, and returns false before
                    // anything is altered.
                    if(newXmlValue == "Double Command")
                    {
                        // The last point has no next point to pair with.
                        if (getRowAt(pno + 2) == null)
                            return false;
                        // Looks at the next point, PNO+1, and its companion, PNO+21; for PNO 3
                        // these are 4 and 24. A point below 7 or above 20 that has mapped rows, or
                        // a point with special-function children, gets a warning that those will
                        // be removed. Otherwise a point below 7 or above 20 gets a warning about
                        // its event and alarm setup. No returns false with nothing changed, and
                        // Yes leaves the loop, so only the first such row is asked about.
                        foreach(MRTUDORow row in Card.ChildList)
                        {
                            Parameter pointNO = (Parameter)row.Parameters["PNO"];
                            int currPNO = Convert.ToInt16(((Parameter)Parameters["PNO"]).XmlInnerText);
                            if (pointNO.XmlInnerText == (currPNO + 1).ToString() || pointNO.XmlInnerText == (currPNO + 21).ToString())
                            {
                                if ((Convert.ToInt16(pointNO.XmlInnerText) < 7 && row.MappedRows.Count > 0) ||
                                    (Convert.ToInt16(pointNO.XmlInnerText) > 20 && row.MappedRows.Count > 0) ||
                                    row.ChildList.Count > 0)
                                {
                                    if (MessageBox.Show(Resource.specialfunctionsattachedtothenextpointwillberemoved + " \n"
                                        + Resource.mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted + " \n" + Resource.doyouwanttocontinue,
                                       Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else if (Convert.ToInt16(pointNO.XmlInnerText) < 7 || Convert.ToInt16(pointNO.XmlInnerText) > 20)
                                {
                                    if (MessageBox.Show(Resource.eventalarmconfigurationofthenextpointwillbedeleted + " \n"
                                        + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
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

                        // This point keeps pulse mode selectable but resets it to Disable, GPC
                        // turns to "5", and both pulse times go back to "100" and are locked.
                        // ONTIME is left alone; under a Double Command, pulse mode "1" unlocks
                        // ONTIME instead of the pulse times.
                        commtype.IsCellEnabled = true;
                        commtype.CellValue = "Disable";
                        commtype.XmlInnerText = "0";
                        dgvCardFns.EnableDisableCell(grid, commtype, pno);
                        timeBase.XmlInnerText = "5";
                        ponTime.IsCellEnabled = false;
                        ponTime.CellValue = ponTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(grid, ponTime, pno);
                        dgvCardFns.changeCellValue(grid, pno, ponTime);
                        poffTime.IsCellEnabled = false;
                        poffTime.CellValue = poffTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(grid, poffTime, pno);
                        dgvCardFns.changeCellValue(grid, pno, poffTime);
                        
                        // The next point's row is forced to fixed values and locked, and each
                        // change is pushed to grid row pno + 1. For FBADDR, LOGICEN, ENCNTR and
                        // NAME the row's own ModifyParameter runs, so their side effects happen:
                        // "Select" maps to "0" and frees its feedback DI, ENCNTR "0" deletes its
                        // counter row, and an empty NAME clears its companion alias. Each nested
                        // call replaces changedParamList.
                        MRTUDORow mrtuDoRow2 = getRowAt(pno + 2);
                        if(mrtuDoRow2 != null)
                        {
                            Parameter ot = (Parameter)mrtuDoRow2.Parameters["OT"];
                            ot.IsCellEnabled = false;
                            Parameter commtype1 = (Parameter)mrtuDoRow2.Parameters["COMMTYPE"];
                            commtype1.XmlInnerText = "0";
                            commtype1.CellValue = "Disable";
                            commtype1.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, commtype1);
                            Parameter selReq = (Parameter)mrtuDoRow2.Parameters["SELREQ"];
                            selReq.XmlInnerText = "0";
                            selReq.CellValue = "False";
                            selReq.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, selReq);
                            Parameter ontime1 = (Parameter)mrtuDoRow2.Parameters["ONTIME"];
                            ontime1.XmlInnerText = "250";
                            ontime1.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, ontime1);
                            Parameter ponTime1 = (Parameter)mrtuDoRow2.Parameters["PULSEONTIME"];
                            ponTime1.XmlInnerText = "100";
                            ponTime1.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, ponTime1);
                            Parameter poffTime1 = (Parameter)mrtuDoRow2.Parameters["PULSEOFFTIME"];
                            poffTime1.XmlInnerText = "100";
                            poffTime1.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, poffTime1);
                            Parameter cmdTout = (Parameter)mrtuDoRow2.Parameters["CMDTOUT"];
                            cmdTout.XmlInnerText = "100";
                            cmdTout.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, cmdTout);
                            Parameter enEp = (Parameter)mrtuDoRow2.Parameters["ENEP"];
                            enEp.XmlInnerText = "1";
                            enEp.CellValue = "Enable";
                            enEp.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, enEp);
                            Parameter enFb = (Parameter)mrtuDoRow2.Parameters["ENFB"];
                            enFb.IsCellEnabled = false;
                            mrtuDoRow2.ModifyParameter((Parameter)mrtuDoRow2.Parameters["FBADDR"], "Select", out changedParamList, UpdateType.MODIFY);
                            Parameter logicEn = (Parameter)mrtuDoRow2.Parameters["LOGICEN"];
                            logicEn.IsCellEnabled = false;
                            mrtuDoRow2.ModifyParameter(logicEn, "0", out changedParamList, UpdateType.MODIFY);
                            Parameter counterEn = (Parameter)mrtuDoRow2.Parameters["ENCNTR"];
                            counterEn.XmlInnerText = "0";
                            counterEn.CellValue = "Disable";
                            counterEn.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, counterEn);
                            mrtuDoRow2.ModifyParameter(counterEn, "0", out changedParamList, UpdateType.MODIFY);
                            Parameter lrCheckEnable = (Parameter)mrtuDoRow2.Parameters["LRCHKENABLE"];
                            lrCheckEnable.XmlInnerText = "1";
                            lrCheckEnable.CellValue = "Yes";
                            lrCheckEnable.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(grid, pno + 1, lrCheckEnable);
                            Parameter aliasName = (Parameter)mrtuDoRow2.Parameters["NAME"];
                            aliasName.CellValue = aliasName.XmlInnerText = string.Empty;
                            aliasName.IsCellEnabled = false;
                            mrtuDoRow2.ModifyParameter(aliasName, "", out changedParamList, UpdateType.MODIFY);
                        }
                        // mrtuDoRow2 is known to exist here because of the last-point check above.
                        // diCard is "card.nextPNO", for example "2.4". The DI value its FBADDR
                        // holds at this moment leaves addedDIPoints. The else-if chain removes at
                        // most one of its ".8", ".11" and ".12" keys from confDIPoints, the first
                        // one found.
                        string diCard = cardNo + "." + ((Parameter)mrtuDoRow2.Parameters["PNO"]).XmlInnerText;
                        if (devctlr.addedDIPoints.Contains(((Parameter)mrtuDoRow2.Parameters["FBADDR"]).XmlInnerText))
                        {
                            devctlr.addedDIPoints.Remove(((Parameter)mrtuDoRow2.Parameters["FBADDR"]).XmlInnerText);
                        }
                        if (devctlr.confDIPoints.ContainsKey(diCard + ".8"))
                        {
                            devctlr.confDIPoints.Remove(diCard + ".8");
                        }
                        else if (devctlr.confDIPoints.ContainsKey(diCard + ".11"))
                        {
                            devctlr.confDIPoints.Remove(diCard + ".11");
                        }
                        else if (devctlr.confDIPoints.ContainsKey(diCard + ".12"))
                        {
                            devctlr.confDIPoints.Remove(diCard + ".12");
                        }
                        // The next point's companion entry leaves addedDORow. The companion row
                        // object itself is removed by the loop further down, which also matches
                        // PNO+21.
                        if (devctlr.addedDORow.ContainsKey(cardNo + "." + ((Parameter)mrtuDoRow2.Parameters["PNO"]).XmlInnerText))
                        {
                            devctlr.addedDORow.Remove(cardNo + "." + ((Parameter)mrtuDoRow2.Parameters["PNO"]).XmlInnerText);
                        }
                        string tag = string.Empty;
                        if (grid.Rows[pno + 1].Cells[1].Value != null)
                        {
                            tag = grid.Rows[pno + 1].Cells[1].Value.ToString();
                        }
                        // The next point's tag and description are read from grid cells 1 and 2 of
                        // row pno + 1, with a null cell read as empty, and handed to the card's
                        // addDesc for that row.
                        string desc = string.Empty;
                        if (grid.Rows[pno + 1].Cells[2].Value != null)
                        {
                            desc = grid.Rows[pno + 1].Cells[2].Value.ToString();
                        }
                        ((MRTUDOModule)Card).addDesc(pno + 1, tag, desc);
                        // Cells from column 3 onward of the next point's grid row become read-only
                        // and grey. Columns 0 to 2 keep their state, so that row's tag and
                        // description stay editable.
                        for (int i = 3; i < grid.ColumnCount; i++)
                        {
                            grid.Rows[pno + 1].Cells[i].ReadOnly = true;
                            grid.Rows[pno + 1].Cells[i].Style.BackColor = Color.LightGray;
                            grid.Rows[pno + 1].Cells[i].Style.SelectionBackColor = Color.LightGray;
                        }
                        // Removes the next point and its companion from the device. For rows of
                        // ElementType ProfileRow, their special functions are dropped from
                        // addedSpFunctions by the OFFSETNUM cell value, and their event, alarm and
                        // logic-interface entries are deleted. Each match then leaves the XML
                        // controller and Parent.ChildList, and its mapped rows are deleted when
                        // its point number is below 7 or above 20.
                        foreach(MRTUDORow row in Card.ChildList)
                        {
                            Parameter pointNO = (Parameter)row.Parameters["PNO"];
                            int currPNO = Convert.ToInt16(((Parameter)Parameters["PNO"]).XmlInnerText);
                            if (pointNO.XmlInnerText == (currPNO + 1).ToString() || pointNO.XmlInnerText == (currPNO + 21).ToString())
                            {
                                if(row.ElementType == EasyConnect.GlobalData.ElementType.ProfileRow)
                                {
                                    foreach(SpecialFunction sp in row.ChildList)
                                    {
                                        if(devctlr.addedSpFunctions.ContainsValue(sp)) devctlr.addedSpFunctions.Remove(((Parameter)sp.Parameters["OFFSETNUM"]).CellValue);
                                    }
                                    devctlr.DeleteEventAndAlarmEntry(row, false, 0);
                                    devctlr.deleteLogicInterfaceRows(row.Elementkey, true, -1);
                                }
                                devctlr.getDeviceXMLCtrlr().Remove(row);
                                Parent.ChildList.Remove(row);
                                if(Convert.ToInt16(pointNO.XmlInnerText) < 7 && row.MappedRows.Count > 0)
                                {
                                    for(int j = 0;j < row.MappedRows.Count;j++)
                                    {
                                        GenericObject deledoRow = row.MappedRows[j];
                                        devctlr.DeleteElement(deledoRow.Elementkey);
                                    }
                                }
                                if(Convert.ToInt16(pointNO.XmlInnerText) > 20 && row.MappedRows.Count > 0)
                                {
                                    for (int j = 0; j < row.MappedRows.Count; j++)
                                    {
                                        GenericObject deledoRow = row.MappedRows[j];
                                        devctlr.DeleteElement(deledoRow.Elementkey);
                                    }
                                }
                            }
                        }
                    }
                    else if(newXmlValue == "Single Command")
                    {
                        timeBase.XmlInnerText = "4";
                        commtype.XmlInnerText = "0";
                        commtype.CellValue = "Disable";
                        commtype.IsCellEnabled = true;
                        dgvCardFns.EnableDisableCell(grid, commtype, pno);
                        dgvCardFns.changeCellValue(grid, pno, commtype);
                        ontime.IsCellEnabled = false;
                        ontime.CellValue = ontime.XmlInnerText = "250";
                        dgvCardFns.EnableDisableCell(grid, ontime, pno);
                        dgvCardFns.changeCellValue(grid, pno, ontime);
                        ponTime.IsCellEnabled = false;
                        ponTime.CellValue = ponTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(grid, ponTime, pno);
                        dgvCardFns.changeCellValue(grid, pno, ponTime);
                        poffTime.IsCellEnabled = false;
                        poffTime.CellValue = poffTime.XmlInnerText = "100";
                        dgvCardFns.EnableDisableCell(grid, poffTime, pno);
                        dgvCardFns.changeCellValue(grid, pno, poffTime);
                        localCmd.IsCellEnabled = false;
                        localCmd.XmlInnerText = "0";
                        localCmd.CellValue = "Disable";
                        dgvCardFns.EnableDisableCell(grid, localCmd, pno);
                        dgvCardFns.changeCellValue(grid, pno, localCmd);
                        // Open and close DI picks are released before the reset. The ".11" or
                        // ".12" key for this point leaves confDIPoints and its DI value leaves
                        // addedDIPoints, so another point can choose that DI. Nothing is released
                        // when the cell still shows "Select".
                        if (openCmd.CellValue != "Select")
                        {
                            string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".11";
                            if (devctlr.confDIPoints.ContainsKey(diCard))
                            {
                                devctlr.confDIPoints.Remove(diCard);
                            }
                            if (devctlr.addedDIPoints.Contains(openCmd.XmlInnerText))
                            {
                                devctlr.addedDIPoints.Remove(openCmd.XmlInnerText);
                            }
                        }
                        if (closeCmd.CellValue != "Select")
                        {
                            string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".12";
                            if (devctlr.confDIPoints.ContainsKey(diCard))
                            {
                                devctlr.confDIPoints.Remove(diCard);
                            }
                            if (devctlr.addedDIPoints.Contains(closeCmd.XmlInnerText))
                            {
                                devctlr.addedDIPoints.Remove(closeCmd.XmlInnerText);
                            }
                        }
                        openCmd.CellValue = "Select";
                        openCmd.XmlInnerText = "0";
                        openCmd.IsCellEnabled = false;
                        dgvCardFns.changeCellValue(grid, pno, openCmd);
                        dgvCardFns.EnableDisableCell(grid, openCmd, pno);
                        closeCmd.CellValue = "Select";
                        closeCmd.XmlInnerText = "0";
                        closeCmd.IsCellEnabled = false;
                        dgvCardFns.changeCellValue(grid, pno, closeCmd);
                        dgvCardFns.EnableDisableCell(grid, closeCmd, pno);
                        cmdDelay.IsCellEnabled = false;
                        cmdDelay.XmlInnerText = cmdDelay.CellValue = "30";
                        dgvCardFns.changeCellValue(grid, pno, cmdDelay);
                        dgvCardFns.EnableDisableCell(grid, cmdDelay, pno);
                        // The XML text of TAGNAME and DESC is set back to their cell text, so the
                        // stored values match what the grid shows for this point.
                        tag1.XmlInnerText = tag1.CellValue;
                        desc1.XmlInnerText = desc1.CellValue;
                       
                        // If the next point exists, the switches that a Double Command locked on
                        // it are made editable again in the model.
                        MRTUDORow mrtuDoRow2 = getRowAt(pno + 2);
                        if (mrtuDoRow2 != null)
                        {
                            Parameter enEp = (Parameter)mrtuDoRow2.Parameters["ENEP"];
                            enEp.IsCellEnabled = true;
                            Parameter enFb = (Parameter)mrtuDoRow2.Parameters["ENFB"];
                            enFb.IsCellEnabled = true;
                            Parameter ot = (Parameter)mrtuDoRow2.Parameters["OT"];
                            ot.IsCellEnabled = true;
                            Parameter logicEn = (Parameter)mrtuDoRow2.Parameters["LOGICEN"];
                            logicEn.IsCellEnabled = true;
                            Parameter counterEn = (Parameter)mrtuDoRow2.Parameters["ENCNTR"];
                            counterEn.IsCellEnabled = true;
                            Parameter lrCheckEnable = (Parameter)mrtuDoRow2.Parameters["LRCHKENABLE"];
                            lrCheckEnable.IsCellEnabled = true;
                            Parameter aliasName = (Parameter)mrtuDoRow2.Parameters["NAME"];
                            aliasName.IsCellEnabled = true;
                            Parameter commtype1 = (Parameter)mrtuDoRow2.Parameters["COMMTYPE"];
                            commtype1.IsCellEnabled = true;
                            Parameter selReq = (Parameter)mrtuDoRow2.Parameters["SELREQ"];
                            selReq.IsCellEnabled = true;
                        }
                        // The next point's grid row is made writable from column 1 with the window
                        // background. Then each of its parameters that has a grid column with the
                        // same key is redrawn as enabled or disabled from its IsCellEnabled flag.
                        for (int i = 1; i < grid.ColumnCount; i++)
                        {
                            grid.Rows[pno + 1].Cells[i].ReadOnly = false;
                            grid.Rows[pno + 1].Cells[i].Style.BackColor = SystemColors.Window;
                        }
                        foreach (Parameter par in mrtuDoRow2.Parameters.Values)
                        {
                            if (grid.Columns.Contains(par.Key))
                            {
                                dgvCardFns.EnableDisableCell(grid, par, pno + 1);
                            }
                        }                    

                        // Scans the card's rows for the next point, PNO+1, and rebuilds its side.
                        // The card's addRow receives this point's number. If no companion is
                        // registered for the next point, one is found or made at PNO+21. For
                        // example, with this point 3 and card 2, the key is "2.4" and the
                        // companion has PNO 24.
                        for (int i = 0; i < Card.ChildList.Count; i++)
                        {
                            GenericObject row = Card.ChildList[i];
                            if (row != null)
                            {
                                Parameter pointNO = (Parameter)row.Parameters["PNO"];
                                int currPNO = Convert.ToInt16(((Parameter)Parameters["PNO"]).XmlInnerText);
                                if (pointNO.XmlInnerText == (currPNO + 1).ToString())
                                {
                                    ((MRTUDOModule)Card).addRow(currPNO,false);
                                    if (!devctlr.addedDORow.ContainsKey(cardNo + "." + pointNO.XmlInnerText))
                                    {
                                        // addconfigured records whether an existing row with the
                                        // companion's PNO was reused. Without it, a second
                                        // companion would be built for the same point.
                                        bool addconfigured = false;
                                        foreach (GenericObject genericRow in Card.ChildList)
                                        {
                                            Row chkRow = (Row)genericRow;
                                            if (chkRow.Parameters.ContainsKey("PNO"))
                                            {
                                                if (((Parameter)chkRow.Parameters["PNO"]).XmlInnerText.Equals((Convert.ToInt32(pointNO.XmlInnerText) + 20).ToString()))
                                                {
                                                    devctlr.addedDORow.Add(cardNo + "." + pointNO.XmlInnerText, chkRow);
                                                    foreach (GenericObject dirow in Card.ChildList)
                                                    {
                                                        // The alias of the point that owns the companion is
                                                        // copied as "<alias>_Output Status", for example
                                                        // "Valve1_Output Status". The search stops at the
                                                        // first owner whose companion has a NAME parameter.
                                                        MRTUDORow mrtuDIrow = (MRTUDORow)dirow;
                                                        if (((Parameter)mrtuDIrow.Parameters["PNO"]).XmlInnerText == pointNO.XmlInnerText)
                                                        {
                                                            Parameter dialiasname = (Parameter)mrtuDIrow.Parameters["NAME"];
                                                            Parameter doaliasname = (Parameter)chkRow.Parameters["NAME"];
                                                            if (doaliasname != null)
                                                            {
                                                                doaliasname.XmlInnerText = doaliasname.CellValue = dialiasname.XmlInnerText + "_Output Status";
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    // The reused companion is saved through the
                                                    // controller under the key of station 1, the same
                                                    // way addDoRow saves new companions.
                                                    devctlr.SaveProfileRow(devctlr.GetStation(1).Elementkey, chkRow, false);
                                                    addconfigured = true;
                                                }
                                            }
                                        }

                                        if(!addconfigured)
                                        {
                                            // A new companion is built with row number PNO+20 and
                                            // gpc 1. Its PNO equals that row number, its BasicType
                                            // is DIGITAL_INPUT, and its OT starts as "Digital
                                            // Output Status". The constructor adds it to
                                            // Card.ChildList.
                                            Row chkRow = new MRTUDORow(devctlr, Card, Convert.ToInt32(pointNO.XmlInnerText) +
                                            20, cardNo, devId, 1);
                                            devctlr.addedDORow.Add(cardNo + "." + pointNO.XmlInnerText, chkRow);
                                            foreach (GenericObject dirow in Card.ChildList)
                                            {
                                                MRTUDORow mrtuDIrow = (MRTUDORow)dirow;
                                                if (((Parameter)mrtuDIrow.Parameters["PNO"]).XmlInnerText == pointNO.XmlInnerText)
                                                {
                                                    Parameter dialiasname = (Parameter)mrtuDIrow.Parameters["NAME"];
                                                    Parameter doaliasname = (Parameter)chkRow.Parameters["NAME"];
                                                    if (doaliasname != null)
                                                    {
                                                        doaliasname.XmlInnerText = doaliasname.CellValue = dialiasname.XmlInnerText + "_Output Status";
                                                        break;
                                                    }
                                                }
                                            }                                            
                                            devctlr.SaveProfileRow(devctlr.GetStation(1).Elementkey, chkRow, false);
                                        }                                        
                                    }
                                }
                            }
                        }
                    }
                    // These eleven parameters are reported for any changed OT value, including
                    // values other than the two command types, where none of them were touched.
                    changedParamList.Add(timeBase);
                    changedParamList.Add(commtype);
                    changedParamList.Add(ontime);
                    changedParamList.Add(ponTime);
                    changedParamList.Add(poffTime);
                    changedParamList.Add(tag1);
                    changedParamList.Add(desc1);
                    changedParamList.Add(localCmd);
                    changedParamList.Add(openCmd);
                    changedParamList.Add(closeCmd);
                    changedParamList.Add(cmdDelay);
                }
            }
            
            // COMMTYPE during LOAD is skipped here and handled by ModifyParam. A value of "1"
            // unlocks LOCALCMD and the timing cells that fit the object type: ONTIME for a Double
            // Command, the two pulse times otherwise. Existing values in those cells are kept.
            if(param.Key == "COMMTYPE" && mode != UpdateType.LOAD)
            {
                Parameter point = (Parameter)Parameters["PNO"];
                Parameter ontime = (Parameter)Parameters["ONTIME"];
                Parameter ponTime = (Parameter)Parameters["PULSEONTIME"];
                Parameter poffTime = (Parameter)Parameters["PULSEOFFTIME"];
                Parameter localCmd = (Parameter)Parameters["LOCALCMD"];
                Parameter openCmd = (Parameter)Parameters["OPENCMD"];
                Parameter closeCmd = (Parameter)Parameters["CLOSECMD"];
                Parameter cmdDelay = (Parameter)Parameters["CMDDELAY"];
                Parameter otyp = (Parameter)Parameters["OT"];
                MRTUDORow mrtuDoRow2 = getRowAt(pno + 2);
                if (newXmlValue == "1")
                {
                    localCmd.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(grid, localCmd, pno);
                    if (otyp.XmlInnerText == "Double Command")
                    {
                        ontime.IsCellEnabled = true;
                        ponTime.IsCellEnabled = false;
                        poffTime.IsCellEnabled = false;
                    }
                    else
                    {
                        ontime.IsCellEnabled = false;
                        ponTime.IsCellEnabled = true;
                        poffTime.IsCellEnabled = true;
                    }
                    dgvCardFns.EnableDisableCell(grid, ontime, pno);
                    dgvCardFns.EnableDisableCell(grid, ponTime, pno);
                    dgvCardFns.EnableDisableCell(grid, poffTime, pno);
                }
                else if (newXmlValue == "0")
                {
                    // Pulse mode "0": local command is switched off, open and close DI picks are
                    // released, and open, close, delay and all three timing values go back to
                    // their defaults and are locked.
                    localCmd.IsCellEnabled = false;
                    localCmd.XmlInnerText = "0";
                    localCmd.CellValue = "Disable";
                    dgvCardFns.EnableDisableCell(grid, localCmd, pno);
                    dgvCardFns.changeCellValue(grid, pno, localCmd);
                    if (openCmd.CellValue != "Select")
                    {
                        string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".11";
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        if (devctlr.addedDIPoints.Contains(openCmd.XmlInnerText))
                        {
                            devctlr.addedDIPoints.Remove(openCmd.XmlInnerText);
                        }
                    }
                    if (closeCmd.CellValue != "Select")
                    {
                        string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".12";
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        if (devctlr.addedDIPoints.Contains(closeCmd.XmlInnerText))
                        {
                            devctlr.addedDIPoints.Remove(closeCmd.XmlInnerText);
                        }
                    }
                    openCmd.CellValue = "Select";
                    openCmd.XmlInnerText = "0";
                    openCmd.IsCellEnabled = false;
                    dgvCardFns.changeCellValue(grid, pno, openCmd);
                    dgvCardFns.EnableDisableCell(grid, openCmd, pno);
                    closeCmd.CellValue = "Select";
                    closeCmd.XmlInnerText = "0";
                    closeCmd.IsCellEnabled = false;
                    dgvCardFns.changeCellValue(grid, pno, closeCmd);
                    dgvCardFns.EnableDisableCell(grid, closeCmd, pno);
                    cmdDelay.IsCellEnabled = false;
                    cmdDelay.XmlInnerText = cmdDelay.CellValue = "30";
                    dgvCardFns.changeCellValue(grid, pno, cmdDelay);
                    dgvCardFns.EnableDisableCell(grid, cmdDelay, pno);
                    ontime.CellValue = ontime.XmlInnerText = "250";
                    ontime.IsCellEnabled = false;
                    dgvCardFns.EnableDisableCell(grid, ontime, pno);
                    dgvCardFns.changeCellValue(grid, pno, ontime);
                    ponTime.CellValue = ponTime.XmlInnerText = "100";
                    ponTime.IsCellEnabled = false;
                    dgvCardFns.EnableDisableCell(grid, ponTime, pno);
                    dgvCardFns.changeCellValue(grid, pno, ponTime);
                    poffTime.CellValue = poffTime.XmlInnerText = "100";
                    poffTime.IsCellEnabled = false;
                    dgvCardFns.EnableDisableCell(grid, poffTime, pno);
                    dgvCardFns.changeCellValue(grid, pno, poffTime);
                }

                // These seven are reported for every interactive COMMTYPE edit, whatever its
                // value.
                changedParamList.Add(ontime);
                changedParamList.Add(ponTime);
                changedParamList.Add(poffTime);
                changedParamList.Add(localCmd);
                changedParamList.Add(openCmd);
                changedParamList.Add(closeCmd);
                changedParamList.Add(cmdDelay);
            }
            
            // During LOAD, ENFB "1" unlocks CMDTOUT and FBADDR in the model only, with no grid
            // writes. Any other value leaves their flags as they were.
            if (param.Key == "ENFB" && mode == UpdateType.LOAD)
            {
                Parameter cmdToutat = (Parameter)Parameters["CMDTOUT"];
                Parameter fbAddr = (Parameter)Parameters["FBADDR"];
                if (newXmlValue == "1")
                {
                    cmdToutat.IsCellEnabled = true;
                    fbAddr.IsCellEnabled = true;
                }
                changedParamList.Add(cmdToutat);
                changedParamList.Add(fbAddr);
            }

            // Interactive ENFB: "1" unlocks both cells. "0" restores CMDTOUT to "100", releases
            // the feedback DI held under "card.point.8", and resets FBADDR to "Select"/"0".
            if (param.Key == "ENFB" && mode != UpdateType.LOAD)
            {
                Parameter cmdToutat = (Parameter)Parameters["CMDTOUT"];
                Parameter fbAddr = (Parameter)Parameters["FBADDR"];
                if (newXmlValue == "1")
                {
                    cmdToutat.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(grid, cmdToutat, pno);
                    fbAddr.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(grid, fbAddr, pno);
                }
                else if (newXmlValue == "0")
                {
                    cmdToutat.IsCellEnabled = false;
                    cmdToutat.CellValue = "100";
                    cmdToutat.XmlInnerText = "100";
                    if (fbAddr.CellValue != "Select")
                    {
                        string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".8";
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        if (devctlr.addedDIPoints.Contains(((Parameter)Parameters["FBADDR"]).XmlInnerText))
                        {
                            devctlr.addedDIPoints.Remove(((Parameter)Parameters["FBADDR"]).XmlInnerText);
                        }
                    }
                    fbAddr.IsCellEnabled = false;
                    fbAddr.CellValue = "Select";
                    fbAddr.XmlInnerText = "0";
                    // ENFB's own value is stored here, before the grid refresh below, so the
                    // refreshed row shows the switch off together with its reset cells. The
                    // refresh runs only when the grid has rows.
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                    if (grid.Rows.Count > 0)
                    {
                        dgvCardFns.changeCellValue(grid, pno, fbAddr);
                        dgvCardFns.EnableDisableCell(grid, fbAddr, pno);
                        dgvCardFns.changeCellValue(grid, pno, cmdToutat);
                        dgvCardFns.EnableDisableCell(grid, cmdToutat, pno);
                        dgvCardFns.changeCellValue(grid, pno, param);
                    }
                }
                changedParamList.Add(cmdToutat);
                changedParamList.Add(fbAddr);
            }
            // FBADDR edits keep confDIPoints and addedDIPoints in step. diCard is this point's
            // feedback key, for example "2.5.8" for card 2, point 5.
            if (param.Key == "FBADDR" && mode != UpdateType.LOAD)
            {
                string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".8";
                Parameter enFb = (Parameter)Parameters["ENFB"];
                // Choosing "Select" ("0") frees this point's key and the DI held before. If
                // feedback is still on, a warning is shown unless isClosing is set. The "0" is
                // then stored by the final step.
                if (newXmlValue == "0")
                {
                    if (devctlr.confDIPoints.ContainsKey(diCard))
                    {
                        devctlr.confDIPoints.Remove(diCard);
                    }
                    if (devctlr.addedDIPoints.Contains(param.XmlInnerText))
                    {
                        devctlr.addedDIPoints.Remove(param.XmlInnerText);
                    }
                    if(enFb.XmlInnerText == "1")
                    {
                        if (!isClosing) MessageBox.Show(Resource.pleaseselectavalueforfeedbackaddress);
                    }
                }
                else
                {
                    // Re-picking the DI already held does nothing here. For a different DI,
                    // validateFBAddr returns the confDIPoints key that already holds it, or an
                    // empty string.
                    if (param.XmlInnerText != newXmlValue)
                    {
                        string chkVal = validateFBAddr(newXmlValue);
                        if (chkVal != string.Empty)
                        {
                            // The message is chosen by substring checks in the order "8", "11",
                            // "12", and the first match decides the text. Substring(0, 3) keeps
                            // the first three characters of the key, so "2.5.11" shows as "2.5".
                            // The edit is then refused with false, and nothing is stored.
                            if (chkVal.Contains("8"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasfeedbackaddressinpoint + " " + chkVal + " " + Resource.ofblock2 + " ", Resource.error);
                            }
                            else if (chkVal.Contains("11"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasopencommandinputinpoint + " " + chkVal + " " + Resource.ofblock2 + " ", Resource.error);
                            }
                            else if (chkVal.Contains("12"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasclosecommandinputinpoint + " " + chkVal + " " + Resource.ofblock2 + " ", Resource.error);
                            }
                            return false;
                        }
                        // A free DI replaces this point's key in confDIPoints. It is removed from
                        // addedDIPoints and added back, so it appears there once.
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        devctlr.confDIPoints.Add(diCard, newXmlValue);
                        if (devctlr.addedDIPoints.Contains(newXmlValue.ToString()))
                        {
                            devctlr.addedDIPoints.Remove(newXmlValue.ToString());
                        }
                        devctlr.addedDIPoints.Add(newXmlValue.ToString());
                    }
                }
            }

            // ENEP runs in every mode, including LOAD. "1" ensures the companion row at PNO+20
            // exists, "0" deletes it, and any other value does nothing.
            if(param.Key == "ENEP")
            {
                Parameter point = (Parameter)Parameters["PNO"];
                if(newXmlValue == "1")
                {
                    addDoRow(point);                    
                }
                else if(newXmlValue == "0")
                {
                    delDoRow(point);
                }
            }
            // During LOAD, LOCALCMD "1" unlocks open, close and delay in the model without
            // touching the grid. Any other value leaves their flags as they were.
            if(param.Key == "LOCALCMD" && mode == UpdateType.LOAD)
            {
                Parameter openCmd = (Parameter)Parameters["OPENCMD"];
                Parameter closeCmd = (Parameter)Parameters["CLOSECMD"];
                Parameter cmdDelay = (Parameter)Parameters["CMDDELAY"];
                if(newXmlValue == "1")
                {
                    openCmd.IsCellEnabled = true;
                    closeCmd.IsCellEnabled = true;
                    cmdDelay.IsCellEnabled = true;
                }
                changedParamList.Add(openCmd);
                changedParamList.Add(closeCmd);
                changedParamList.Add(cmdDelay);
            }

            // Interactive LOCALCMD: "1" unlocks open, close and delay and refreshes this cell. Any
            // other value releases the open and close DI picks and resets the three cells to
            // "Select", "Select" and "30", locked.
            if (param.Key == "LOCALCMD" && mode != UpdateType.LOAD)
            {
                Parameter openCmd = (Parameter)Parameters["OPENCMD"];
                Parameter closeCmd = (Parameter)Parameters["CLOSECMD"];
                Parameter cmdDelay = (Parameter)Parameters["CMDDELAY"];
                if (newXmlValue == "1")
                {
                    openCmd.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(grid, openCmd, pno);
                    closeCmd.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(grid, closeCmd, pno);
                    cmdDelay.IsCellEnabled = true;
                    dgvCardFns.EnableDisableCell(grid, cmdDelay, pno);
                    dgvCardFns.changeCellValue(grid, pno, param);
                }
                else
                {
                    if (openCmd.CellValue != "Select")
                    {
                        string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".11";
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        if (devctlr.addedDIPoints.Contains(openCmd.XmlInnerText))
                        {
                            devctlr.addedDIPoints.Remove(openCmd.XmlInnerText);
                        }
                    }
                    if (closeCmd.CellValue != "Select")
                    {
                        string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".12";
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        if (devctlr.addedDIPoints.Contains(closeCmd.XmlInnerText))
                        {
                            devctlr.addedDIPoints.Remove(closeCmd.XmlInnerText);
                        }
                    }
                    openCmd.CellValue = "Select";
                    openCmd.XmlInnerText = "0";
                    openCmd.IsCellEnabled = false;
                    closeCmd.CellValue = "Select";
                    closeCmd.XmlInnerText = "0";
                    closeCmd.IsCellEnabled = false;
                    cmdDelay.IsCellEnabled = false;
                    cmdDelay.XmlInnerText = cmdDelay.CellValue = "30";
                    // The grid refresh for the reset cells runs only when the grid has rows. The
                    // model values above are changed regardless.
                    if (grid.Rows.Count > 0)
                    {
                        dgvCardFns.changeCellValue(grid, pno, openCmd);
                        dgvCardFns.EnableDisableCell(grid, openCmd, pno);
                        dgvCardFns.changeCellValue(grid, pno, closeCmd);
                        dgvCardFns.EnableDisableCell(grid, closeCmd, pno);
                        dgvCardFns.changeCellValue(grid, pno, cmdDelay);
                        dgvCardFns.EnableDisableCell(grid, cmdDelay, pno);
                    }
                }
                changedParamList.Add(openCmd);
                changedParamList.Add(closeCmd);
                changedParamList.Add(cmdDelay);
            }
            // OPENCMD edits follow the FBADDR pattern with the key suffix ".11", for example
            // "2.5.11". "0" frees the key and the old DI, and a new DI is checked with
            // validateFBAddr before it is recorded.
            if (param.Key == "OPENCMD" && mode != UpdateType.LOAD)
            {
                Parameter localCmd = (Parameter)Parameters["LOCALCMD"];
                Parameter closeCmd = (Parameter)Parameters["CLOSECMD"];
                if (newXmlValue == "0")
                {
                    string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".11";
                    if (devctlr.confDIPoints.ContainsKey(diCard))
                    {
                        devctlr.confDIPoints.Remove(diCard);
                    }
                    if (devctlr.addedDIPoints.Contains(param.XmlInnerText))
                    {
                        devctlr.addedDIPoints.Remove(param.XmlInnerText);
                    }
                    // While local command is on, a warning is shown unless isClosing is set. The
                    // "0" is still stored by the final step.
                    if (localCmd.XmlInnerText == "1")
                    {
                        if (!isClosing) MessageBox.Show(Resource.pleaseselectavalueforclosecommandinput);
                    }
                }
                else 
                {
                    // Re-picking the same DI does nothing here. A DI already held under any key is
                    // refused with a message and false.
                    if (param.XmlInnerText != newXmlValue)
                    {
                        string chkVal = validateFBAddr(newXmlValue);
                        if (chkVal != string.Empty)
                        {
                            if (chkVal.Contains("8"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasfeedbackaddressinpoint + "  " + chkVal + " " + Resource.ofblock2, Resource.error);
                            }
                            else if (chkVal.Contains("11"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasopencommandinputinpoint + " " + chkVal + " " + Resource.ofblock2, Resource.error);
                            }
                            else if (chkVal.Contains("12"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasclosecommandinputinpoint + " " + chkVal + " " + Resource.ofblock2, Resource.error);
                            }
                            return false;
                        }

                        string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".11";
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        devctlr.confDIPoints.Add(diCard, newXmlValue);
                        if (devctlr.addedDIPoints.Contains(newXmlValue.ToString()))
                        {
                            devctlr.addedDIPoints.Remove(newXmlValue.ToString());
                        }
                        devctlr.addedDIPoints.Add(newXmlValue.ToString());
                    }
                }
            }
            // CLOSECMD edits follow the same pattern with the key suffix ".12", for example
            // "2.5.12".
            if (param.Key == "CLOSECMD" && mode != UpdateType.LOAD)
            {
                Parameter localCmd = (Parameter)Parameters["LOCALCMD"];
                Parameter openCmd = (Parameter)Parameters["OPENCMD"];
                if (newXmlValue == "0")
                {
                    string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".12";
                    if (devctlr.confDIPoints.ContainsKey(diCard))
                    {
                        devctlr.confDIPoints.Remove(diCard);
                    }
                    if (devctlr.addedDIPoints.Contains(param.XmlInnerText))
                    {
                        devctlr.addedDIPoints.Remove(param.XmlInnerText);
                    }
                    if (localCmd.XmlInnerText == "1")
                    {
                        if (!isClosing) MessageBox.Show(Resource.pleaseselectavalueforclosecommandinput);
                    }
                }
                else 
                {
                    if (param.XmlInnerText != newXmlValue)
                    {
                        string chkVal = validateFBAddr(newXmlValue);
                        if (chkVal != string.Empty)
                        {
                            if (chkVal.Contains("8"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasfeedbackaddressinpoint + " " + chkVal + " " + Resource.ofblock2, Resource.error);
                            }
                            else if (chkVal.Contains("11"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasopencommandinputinpoint + " " + chkVal + Resource.ofblock2, Resource.error);
                            }
                            else if (chkVal.Contains("12"))
                            {
                                chkVal = chkVal.Substring(0, 3);
                                MessageBox.Show(Resource.thisvalueisalreadyconfiguredasclosecommandinputinpoint + " " + chkVal + " " + Resource.ofblock2, Resource.error);
                            }
                            return false;
                        }

                        string diCard = cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".12";
                        if (devctlr.confDIPoints.ContainsKey(diCard))
                        {
                            devctlr.confDIPoints.Remove(diCard);
                        }
                        devctlr.confDIPoints.Add(diCard, newXmlValue);
                        if (devctlr.addedDIPoints.Contains(newXmlValue.ToString()))
                        {
                            devctlr.addedDIPoints.Remove(newXmlValue.ToString());
                        }
                        devctlr.addedDIPoints.Add(newXmlValue.ToString());
                    }
                }
            }
            // ENCNTR runs in every mode. "1" asks the controller to create a counter row for this
            // row under Parent, and any other value deletes it.
            if(param.Key == "ENCNTR")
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
            
            // Tag and description edits are linked across points only outside LOAD. During LOAD
            // the values go straight to the final step.
            if (mode != UpdateType.LOAD)
            {
                if (param.Key == "TAGNAME")
                {
                    // If this point has a counter row, the counter's tag follows as "<new tag>:IO
                    // Counter"; "Pump" gives "Pump:IO Counter". The counter is then removed and
                    // re-added under the same Elementkey in addedCounterRows.
                    Parameter counterEn = (Parameter)Parameters["ENCNTR"];
                    if(counterEn.XmlInnerText == "1")
                    {
                        List<Parameter> changedCntrParams = new List<Parameter>();
                        Row counter = devctlr.addedCounterRows[Elementkey];
                        Parameter cntrtag=(Parameter)counter.Parameters["TAGNAME"];
                        counter.ModifyParameter(cntrtag, newXmlValue + ":IO Counter", out changedCntrParams, UpdateType.MODIFY);
                        devctlr.getDeviceXMLCtrlr().ModifyParameter(counter, cntrtag);
                        devctlr.addedCounterRows.Remove(Elementkey);
                        devctlr.addedCounterRows.Add(Elementkey, counter);
                    }
                    // pno 0 is the first point, which has no earlier point that could hold it as a
                    // Double Command.
                    if(pno != 0)
                    {
                        // When the previous point is a Double Command, this row's tag is held by
                        // the previous point. That point's tag is rebuilt as its own text, then
                        // conString, then this text. For example, "Pump@Veldario@Valve".
                        if (grid.Rows[pno - 1].Cells[3].Value.ToString().Contains("Double Command"))
                        {
                            // chkVal carries the new text only when this point's grid cell 1 is
                            // not null. Otherwise an empty text is joined. fromPoint equals pno,
                            // which is the previous point's PNO: for PNO 5, pno 4 matches the row
                            // with PNO 4.
                            string chkVal = string.Empty;
                            if (grid.Rows[pno].Cells[1].Value != null)
                            {
                                chkVal = newXmlValue;
                            }
                            int fromPoint = pno;
                            // On the previous point, the counter tag, when its counter is on, and
                            // then its own TAGNAME keep their text before conString, or the whole
                            // text if there is none, and get conString plus chkVal appended. The
                            // TAGNAME change goes through the controller, whose out list replaces
                            // changedParamList.
                            foreach (MRTUDORow row in Card.ChildList)
                            {
                                if (Convert.ToInt32(((Parameter)row.Parameters["PNO"]).XmlInnerText) == fromPoint)
                                {
                                    List<Parameter> changedCntrParams = new List<Parameter>();
                                    Parameter counterEnrow = (Parameter)row.Parameters["ENCNTR"];
                                    if(counterEnrow.XmlInnerText == "1")
                                    {
                                        Row counter = devctlr.addedCounterRows[row.Elementkey];
                                        Parameter cntrtag = (Parameter)counter.Parameters["TAGNAME"];
                                        string finTag = cntrtag.XmlInnerText.ToString();
                                        if (finTag.Contains(conString))
                                        {
                                            finTag = finTag.Substring(0, finTag.IndexOf(conString));
                                        }
                                        cntrtag.XmlInnerText = finTag + conString + chkVal + ":IO Counter";
                                        counter.ModifyParameter(cntrtag, cntrtag.XmlInnerText, out changedCntrParams, UpdateType.MODIFY);
                                        devctlr.getDeviceXMLCtrlr().ModifyParameter(counter, cntrtag);
                                        devctlr.addedCounterRows.Remove(row.Elementkey);
                                        devctlr.addedCounterRows.Add(row.Elementkey, counter);
                                    }
                                    Parameter rowtag = (Parameter)row.Parameters["TAGNAME"];
                                    string finTag1 = rowtag.XmlInnerText.ToString();
                                    if (finTag1.Contains(conString))
                                    {
                                        finTag1 = finTag1.Substring(0, finTag1.IndexOf(conString));
                                    }
                                    rowtag.XmlInnerText = finTag1 + conString + chkVal;
                                    devctlr.ModifyParameter(row.Elementkey, rowtag, rowtag.XmlInnerText, out changedParamList, UpdateType.MODIFY);                                
                                    // This point's value is stored and shown directly, and false
                                    // is returned, so the final validate step is skipped on this
                                    // path. When no row has that PNO, the code falls through to
                                    // the final step instead.
                                    param.CellValue = param.GetDisplayValue(newXmlValue);
                                    param.XmlInnerText = newXmlValue;
                                    dgvCardFns.changeCellValue(grid, pno, param);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // A tag that carries a partner suffix keeps that suffix after the new
                            // text. For example, editing "Pump@Veldario@Valve" to "Motor" gives
                            // "Motor@Veldario@Valve".
                            if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                            {
                                // The suffix is taken from the first conString onward and kept
                                // after the new text. The combined text becomes newXmlValue, so
                                // the final step stores the whole text.
                                Parameter tag = (Parameter)Parameters["TAGNAME"];
                                string finXmlVal = tag.XmlInnerText.ToString();
                                finXmlVal = finXmlVal.Substring(finXmlVal.IndexOf(conString));
                                tag.XmlInnerText = newXmlValue + finXmlVal;
                                newXmlValue = tag.XmlInnerText;
                                changedParamList.Add(tag);
                            }
                        }
                    }
                    else
                    {
                        // The first point follows the same suffix rule, since it has no earlier
                        // point to check.
                        if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                        {
                            Parameter tag = (Parameter)Parameters["TAGNAME"];
                            string finXmlVal = tag.XmlInnerText.ToString();
                            finXmlVal = finXmlVal.Substring(finXmlVal.IndexOf(conString));
                            tag.XmlInnerText = newXmlValue + finXmlVal;
                            newXmlValue = tag.XmlInnerText;
                            changedParamList.Add(tag);
                        }
                    }
                }
                // DESC follows the same linking as TAGNAME, without a counter. Convert.ToString
                // turns a null cell into an empty string, which fails the "Double Command"
                // comparison.
                if(param.Key == "DESC")
                {
                    if (pno != 0)
                    {
                        if (Convert.ToString(grid.Rows[pno - 1].Cells[3].Value) == "Double Command")
                        {
                            string chkVal = string.Empty;
                            if (grid.Rows[pno].Cells[2].Value != null)
                            {
                                chkVal = newXmlValue;
                            }
                            int fromPoint = pno;
                            foreach (MRTUDORow row in Card.ChildList)
                            {
                                if (Convert.ToInt32(((Parameter)row.Parameters["PNO"]).XmlInnerText) == fromPoint)
                                {
                                    // The previous point's DESC keeps its text before conString
                                    // and gets conString plus the new description. The change goes
                                    // through the controller, and this point's own value is stored
                                    // directly before returning false.
                                    Parameter desc=(Parameter)row.Parameters["DESC"];
                                    string finDesc = desc.XmlInnerText.ToString();
                                    if (finDesc.Contains(conString))
                                    {
                                        finDesc = finDesc.Substring(0, finDesc.IndexOf(conString));
                                    }
                                    desc.XmlInnerText = finDesc + conString + chkVal;
                                    devctlr.ModifyParameter(row.Elementkey, desc, desc.XmlInnerText, out changedParamList, UpdateType.MODIFY);                                   
                                    param.CellValue = param.GetDisplayValue(newXmlValue);
                                    param.XmlInnerText = newXmlValue;
                                    dgvCardFns.changeCellValue(grid, pno, param);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // An edited description that carries a partner suffix keeps that
                            // suffix after the new text. For example, "Inlet" edited to "Outlet"
                            // on "Inlet@Veldario@Drain" gives "Outlet@Veldario@Drain".
                            if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                            {
                                Parameter des = (Parameter)Parameters["DESC"];
                                string finDesc = des.XmlInnerText.ToString();
                                finDesc = finDesc.Substring(finDesc.IndexOf(conString));
                                des.XmlInnerText = newXmlValue + finDesc;
                                newXmlValue = des.XmlInnerText;
                                changedParamList.Add(des);
                            }
                        }
                    }
                    else
                    {
                        // The first point applies the same suffix rule to its description.
                        if (param.XmlInnerText.Contains(conString) && param.XmlInnerText != newXmlValue)
                        {
                            Parameter des = (Parameter)Parameters["DESC"];
                            string finDesc = des.XmlInnerText.ToString();
                            finDesc = finDesc.Substring(finDesc.IndexOf(conString));
                            des.XmlInnerText = newXmlValue + finDesc;
                            newXmlValue = des.XmlInnerText;
                            changedParamList.Add(des);
                        }
                    }
                }
            }
            // Final common step: ValidateParam decides whether the XML value is acceptable. On
            // success, the cell text comes from GetDisplayValue, both forms are stored, and the
            // grid cell is refreshed. On failure, false is returned and the parameter keeps its
            // previous value.
            if (dgvCardFns.ValidateParam(param, newXmlValue))
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                dgvCardFns.changeCellValue(grid, pno, param);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load-time counterpart of ModifyParameter: no prompts, no grid writes, no rows created or
        /// deleted. It sets IsCellEnabled flags from the loaded values and registers loaded DI
        /// picks in confDIPoints and addedDIPoints, then validates and stores the value like the
        /// final step above.
        /// </summary>
        public bool ModifyParam(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode,int rowIndex)
        {
            changedParamList = new List<Parameter>();
            newXmlValue = param.GetXmlValue(newXmlValue);
            DataGridView grid = ((MRTUDOModule)Card).dataGridView;
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            // For OT, the check reads the OT and COMMTYPE values already stored on the row, not
            // newXmlValue. COMMTYPE is unlocked in every case. A Double Command unlocks ONTIME
            // when COMMTYPE is "1" and locks the pulse times. Any other type locks ONTIME and
            // unlocks the pulse times when COMMTYPE is "1".
            if (param.Key == "OT")
            {
                Parameter commtype = (Parameter)Parameters["COMMTYPE"];
                Parameter ontime = (Parameter)Parameters["ONTIME"];
                Parameter ponTime = (Parameter)Parameters["PULSEONTIME"];
                Parameter poffTime = (Parameter)Parameters["PULSEOFFTIME"];
                commtype.IsCellEnabled = true;
                if (param.XmlInnerText == "Double Command")
                {
                    if (commtype.XmlInnerText == "1")
                    {
                        ontime.IsCellEnabled = true;
                    }
                    ponTime.IsCellEnabled = false;
                    poffTime.IsCellEnabled = false;
                }
                else
                {
                    ontime.IsCellEnabled = false;
                    if (commtype.XmlInnerText == "1")
                    {
                        ponTime.IsCellEnabled = true;
                        poffTime.IsCellEnabled = true;
                    }
                }
                changedParamList.Add(commtype);
                changedParamList.Add(ontime);
                changedParamList.Add(ponTime);
                changedParamList.Add(poffTime);
            }

            // COMMTYPE "1" unlocks local command and all three timing cells whatever the object
            // type, and "0" locks them. Any other value leaves the flags alone but still reports
            // the four parameters.
            if (param.Key == "COMMTYPE")
            {
                Parameter ontime = (Parameter)Parameters["ONTIME"];
                Parameter localCmd = (Parameter)Parameters["LOCALCMD"];
                Parameter ponTime = (Parameter)Parameters["PULSEONTIME"];
                Parameter poffTime = (Parameter)Parameters["PULSEOFFTIME"];
                if (newXmlValue == "1")
                {
                    localCmd.IsCellEnabled = true;
                    ontime.IsCellEnabled = true;
                    ponTime.IsCellEnabled = true;
                    poffTime.IsCellEnabled = true;
                }
                else if (newXmlValue == "0")
                {
                    ontime.IsCellEnabled = false;
                    localCmd.IsCellEnabled = false;
                    ponTime.IsCellEnabled = false;
                    poffTime.IsCellEnabled = false;
                }

                changedParamList.Add(ontime);
                changedParamList.Add(localCmd);
                changedParamList.Add(ponTime);
                changedParamList.Add(poffTime);
            }

            // ENFB "1" unlocks CMDTOUT and FBADDR and "0" locks them. Values are not reset during
            // load.
            if (param.Key == "ENFB")
            {
                Parameter cmdToutat = (Parameter)Parameters["CMDTOUT"];
                Parameter fbAddr = (Parameter)Parameters["FBADDR"];
                if (newXmlValue == "1")
                {
                    cmdToutat.IsCellEnabled = true;
                    fbAddr.IsCellEnabled = true;
                }
                else if (newXmlValue == "0")
                {
                    cmdToutat.IsCellEnabled = false;
                    fbAddr.IsCellEnabled = false;
                }
                changedParamList.Add(cmdToutat);
                changedParamList.Add(fbAddr);
            }

            // LOCALCMD "1" unlocks open, close and delay, and any other value locks them.
            if (param.Key == "LOCALCMD")
            {
                Parameter openCmd = (Parameter)Parameters["OPENCMD"];
                Parameter closeCmd = (Parameter)Parameters["CLOSECMD"];
                Parameter cmdDelay = (Parameter)Parameters["CMDDELAY"];
                if (newXmlValue == "1")
                {
                    openCmd.IsCellEnabled = true;
                    closeCmd.IsCellEnabled = true;
                    cmdDelay.IsCellEnabled = true;
                }
                else
                {
                    openCmd.IsCellEnabled = false;
                    closeCmd.IsCellEnabled = false;
                    cmdDelay.IsCellEnabled = false;
                }
                changedParamList.Add(openCmd);
                changedParamList.Add(closeCmd);
                changedParamList.Add(cmdDelay);
            }
            // During LOAD, any non-empty FBADDR value, including "0", is registered under
            // "card.point.8" and added to addedDIPoints. There is no duplicate check here, unlike
            // the interactive path.
            if (param.Key == "FBADDR" && mode == UpdateType.LOAD)
            {
                if (newXmlValue != string.Empty)
                {
                    devctlr.confDIPoints.Add(cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".8", newXmlValue.ToString());
                    devctlr.addedDIPoints.Add(newXmlValue.ToString());
                }
            }
            // Loaded open-command picks are registered the same way under "card.point.11".
            if (param.Key == "OPENCMD" && mode == UpdateType.LOAD)
            {
                if (newXmlValue != string.Empty)
                {
                    devctlr.confDIPoints.Add(cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".11", newXmlValue.ToString());
                    devctlr.addedDIPoints.Add(newXmlValue.ToString());
                }
            }
            // Loaded close-command picks are registered the same way under "card.point.12".
            if (param.Key == "CLOSECMD" && mode == UpdateType.LOAD)
            {
                if (newXmlValue != string.Empty)
                {
                    devctlr.confDIPoints.Add(cardNo + "." + ((Parameter)Parameters["PNO"]).XmlInnerText + ".12", newXmlValue.ToString());
                    devctlr.addedDIPoints.Add(newXmlValue.ToString());
                }
            }
            // Same validate-and-store step as ModifyParameter, but without refreshing the grid.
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
        /// Returns the confDIPoints key whose DI value equals value, or an empty string when the DI
        /// is free. The scan runs only when value is listed in addedDIPoints. The loop does not
        /// stop at a match, so with several matches the last key enumerated wins. Keys registered
        /// in this class end in ".8", ".11" or ".12".
        /// </summary>
        public string validateFBAddr(string value)
        {
            string point = string.Empty;
            if (devctlr.addedDIPoints.Contains(value))
            {
                foreach (string key in devctlr.confDIPoints.Keys)
                {
                    if (value == devctlr.confDIPoints[key])
                    {
                        point = key;
                    }
                }
            }
            return point;
        }

        /// <summary>
        /// Replaces the OPENCMD and CLOSECMD lists with siPoints and the FBADDR list with diPoints,
        /// each after a leading "Select"/"0". Each code is the text after the first '-', plus 8 for
        /// entries containing "Add On": "On Board DI-5" gives "5" and "Add On DI-3" gives "11". An
        /// "Add On" entry whose tail is not an integer makes int.Parse throw. Current selections
        /// are not checked against the new lists.
        /// </summary>
        public void updateParameters(List<string> siPoints, List<string> diPoints)
        {
            foreach (Parameter param in Parameters.Values)
            {
                if (param.Key == "OPENCMD" || param.Key == "CLOSECMD")
                {
                    param.DisplayList.Clear();
                    param.DisplayList.Add(new ComboBoxRange("Select", "0"));
                    string val = "0";
                    foreach (string item in siPoints)
                    {
                        string cmbVal = item;
                        val = cmbVal.Substring(cmbVal.IndexOf('-') + 1);
                        if(cmbVal.Contains("Add On"))
                        {
                            val = Convert.ToString(int.Parse(val) + 8);
                        }
                        param.DisplayList.Add(new ComboBoxRange(cmbVal, val));
                    }
                }

                if (param.Key == "FBADDR")
                {
                    param.DisplayList.Clear();
                    param.DisplayList.Add(new ComboBoxRange("Select", "0"));
                    string val = "0";
                    foreach (string item in diPoints)
                    {
                        string cmbVal = item;
                        val = cmbVal.Substring(cmbVal.IndexOf('-') + 1);
                        if (cmbVal.Contains("Add On"))
                        {
                            val = Convert.ToString(int.Parse(val) + 8);
                        }
                        param.DisplayList.Add(new ComboBoxRange(cmbVal, val));
                    }
                }
            }
        }

        /// <summary>
        /// On a first save, when isModify is false, the key is rebuilt from ElementType,
        /// ProtocolType and the device ID taken from the parent's key, and the row is attached to
        /// parent. In every case RowNumber is updated and Name becomes "Row" plus the number, for
        /// example "Row7".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            if (!isModify)
            {
                string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            RowNumber = rowNo;
            Name = "Row" + RowNumber;
        }

        /// <summary>
        /// Linear search of Card.ChildList that compares each PNO's XML text with pno as text and
        /// returns the first match, or null. ModifyParameter passes its zero-based index plus 2,
        /// which is the next point's number. The foreach casts each child to MRTUDORow, so a child
        /// of another type throws.
        /// </summary>
        public MRTUDORow getRowAt(int pno)
        {
            MRTUDORow retVal = null;
            foreach (MRTUDORow row in Card.ChildList)
            {                
                if(((Parameter)row.Parameters["PNO"]).XmlInnerText.ToString() == pno.ToString())
                {
                    retVal = row;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Ensures a companion row for this point. The key is "card.PNO", for example "2.3" for
        /// card 2, point 3, and nothing happens if it is already registered. Otherwise a row with
        /// row number PNO+20 and gpc 1 is built, which the constructor adds to Card.ChildList,
        /// registered under the key, given an alias and saved under station 1.
        /// </summary>
        public void addDoRow(Parameter PNO)
        {
            if(!devctlr.addedDORow.ContainsKey(cardNo + "." + PNO.XmlInnerText))
            {
                Row doRow = new MRTUDORow(devctlr, Card, Convert.ToInt32(PNO.XmlInnerText) + 20, cardNo, devId, 1);
                devctlr.addedDORow.Add(cardNo + "." + PNO.XmlInnerText, doRow);
                // Finds the owning point by PNO and copies its alias as "<alias>_Output Status".
                // The loop stops once the companion's NAME is set.
                foreach (GenericObject row in Card.ChildList)
                {
                    if (((Parameter)row.Parameters["PNO"]).XmlInnerText == PNO.XmlInnerText)
                    {
                        Parameter aliasName = (Parameter)row.Parameters["NAME"];
                        Parameter aliasName2 = (Parameter)doRow.Parameters["NAME"];
                        if (aliasName2 != null)
                        {
                            aliasName2.CellValue = aliasName2.XmlInnerText = aliasName.XmlInnerText + "_Output Status";
                            break;
                        }
                    }
                }
                devctlr.SaveProfileRow(devctlr.GetStation(1).Elementkey, doRow, false);
            }
        }

        /// <summary>
        /// Renames a registered companion. It finds the child whose pointNo is PNO+20 and sets its
        /// NAME to "&lt;name&gt;_Output Status", or to empty when name is empty; "Valve1" gives
        /// "Valve1_Output Status". The row is then saved with the third argument true, unlike the
        /// saves that create companions.
        /// </summary>
        public void modifyAliasName(Parameter PNO, string name)
        {
            if(devctlr.addedDORow.ContainsKey(cardNo + "." + PNO.XmlInnerText))
            {
                MRTUDORow doRow = getRowAt(Convert.ToInt32(PNO.XmlInnerText));
                foreach(MRTUDORow row in Card.ChildList)
                {
                    if(row.pointNo == (Convert.ToInt32(PNO.XmlInnerText) + 20))
                    {
                        Parameter aliasName = (Parameter)row.Parameters["NAME"];
                        Parameter aliasName2 = (Parameter)doRow.Parameters["NAME"];
                        if (aliasName != null)
                        {
                            if (name == string.Empty)
                            {
                                aliasName.CellValue = aliasName.XmlInnerText = string.Empty;
                            }
                            else
                            {                               
                                aliasName.CellValue = aliasName.XmlInnerText = name + "_Output Status";
                            }
                            devctlr.SaveProfileRow(devctlr.GetStation(1).Elementkey, row, true);
                            break;
                        }
                    }
                }                
            }                
        }

        /// <summary>
        /// Removes this point's registered companion. If the card still lists it, it leaves
        /// Card.ChildList, and when it has mapped rows the user is warned and each mapped row is
        /// deleted. Its special functions leave addedSpFunctions, its element is deleted through
        /// the protocol configuration controller, and only then is its key removed, because every
        /// step looks the companion up by that key.
        /// </summary>
        public void delDoRow(Parameter PNO)
        {
            if(devctlr.addedDORow.ContainsKey(cardNo + "." + PNO.XmlInnerText))
            {
                if(Card.ChildList.Contains(devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText]))
                {
                    Card.ChildList.Remove(devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText]);
                    if (devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText].MappedRows.Count > 0)
                    {
                        MessageBox.Show(Resource.mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted, Resource.warning);
                        for (int i = 0; i < devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText].MappedRows.Count; i++)
                        {
                            GenericObject delRow = devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText].MappedRows[i];
                            devctlr.DeleteElement(delRow.Elementkey);
                        }
                    }
                }
                if (devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText].ElementType == EasyConnect.GlobalData.ElementType.ProfileRow)
                {
                    foreach (GenericObject sp in devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText].ChildList)
                    {
                        if (devctlr.addedSpFunctions.ContainsValue((SpecialFunction)sp)) devctlr.addedSpFunctions.Remove(((Parameter)sp.Parameters["OFFSETNUM"]).CellValue);
                    }
                }
                devctlr.getProtocolConfigCtrlr().DeleteElement(devctlr.addedDORow[cardNo + "." + PNO.XmlInnerText].Elementkey);
                devctlr.addedDORow.Remove(cardNo + "." + PNO.XmlInnerText);
            }
        }
        
        /// <summary>
        /// Maps a point number to a row number: below 7 adds 10, so 3 gives 13; 7 and above
        /// subtracts 4, so 9 gives 5.
        /// </summary>
        private int getRowNo(int pno)
        {
            int retVal;
            if(pno<7)
            {
                retVal = pno + 10;
            }
            else
            {
                retVal = pno - 4;
            }
            return retVal;
        }
    }
}
