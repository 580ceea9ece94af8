using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;

using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A configuration row for one input point of a digital-input card, held in the card's
    /// ChildList. The constructors build the keyed Parameters table. ModifyParameter applies edits
    /// made in the card's grid. When TYPE changes, it also pairs or unpairs this point with the
    /// next point number. When a row is the locked second half of a pair, its TAGNAME and DESC
    /// edits are copied into the partner row's text after the conString marker.
    /// </summary>
    class DIRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column. InitializeParameters indexes this table with
        /// every key it creates, so a new parameter needs an entry here first, or the lookup throws
        /// KeyNotFoundException. Keys mapped to -1 get RowColIndex -1 and have no column of their
        /// own.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        public GenericObject Card;
        private int rowNum = 0;
        /// <summary>
        /// Written into CNO. The value 255 gives the row the fixed local/remote switch tag name in
        /// InitializeParameters.
        /// </summary>
        public int cardNo = 0;
        /// <summary>
        /// Point number used by InitializeParameters. Zero marks the module status row: PNO becomes
        /// "65535", TYPE "Double Indication", GPC "2" and DIAG "1".
        /// </summary>
        private int pointNo = 0;
        private DeviceController devCtlr=null;
        private string tag = string.Empty;
        private string des = string.Empty;
        /// <summary>
        /// Set only by the constructor that takes a tag and a description. It makes
        /// InitializeParameters use tag and des instead of the generated TAGNAME and an empty DESC.
        /// </summary>
        private bool newRow = false;
        /// <summary>
        /// Marker that separates a row's own TAGNAME or DESC text from text copied from its paired
        /// row. ModifyParameter cuts the text at the first occurrence of the marker before
        /// appending new copied text.
        /// </summary>
        public string conString = "@Veldario@";

        /// <summary>
        /// Uses rowNo as the point number, so row 3 gets PNO "3" and row 0 becomes the module
        /// status row. The card must be a DIModule, because its nodeObj is cast to Station for the
        /// logic parameters.
        /// </summary>
        public DIRow(DeviceController devClr, GenericObject card, int rowNo, int cardNum, string devID)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow ;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devCtlr = devClr;
            RowNumber = rowNo;
            rowNum = rowNo;
            pointNo = rowNo;
            Card = card;
            Parent = card;
            BasicType = BasicTypes.DIGITAL_INPUT;
            cardNo = cardNum;
                
            // The column table must exist before InitializeParameters, which reads it for every
            // parameter. Both must run before addLogicParameters and the TDT lines below.
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters((Station)((DIModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = DIModule.GetTargetDataTypeList("1");
            // Registering the row in the card's ChildList is what lets getRowAt and the pairing
            // logic in ModifyParameter find it by PNO.
            Parent.ChildList.Add(this);
            
        }

        //
        //Row with Point No
        //
        public DIRow(DeviceController devClr, GenericObject card, int rowNo, int cardNum, string devID, int pno)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devCtlr = devClr;
            RowNumber = rowNo;
            rowNum = rowNo;
            pointNo = pno;
            Card = card;
            Parent = card;
            BasicType = BasicTypes.DIGITAL_INPUT;
            cardNo = cardNum;
            
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters((Station)((DIModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = DIModule.GetTargetDataTypeList("1");
            Parent.ChildList.Add(this);
            
        }
        /// <summary>
        /// Builds a row with no card: Card and Parent stay unset, logic parameters are added
        /// without a station, and the row is not added to any ChildList. ModifyParameter on such a
        /// row skips the grid row search and leaves dgView null. getRowAt needs Card to be set.
        /// </summary>
        public DIRow(int rowNo, int cardNum, string devID, int pno, DeviceController devContrlr)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devCtlr = devContrlr;
            RowNumber = rowNo;
            rowNum = rowNo;
            pointNo = pno;
            BasicType = BasicTypes.DIGITAL_INPUT;
            cardNo = cardNum;
            
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters(null, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = DIModule.GetTargetDataTypeList("1");
            
        }

        /// <summary>
        /// Builds a row with a given tag and description (newRow is true). Every parameter except
        /// DESC and TAGNAME is then locked, including the logic parameters added just before.
        /// </summary>
        public DIRow(DeviceController devClr, GenericObject card, int rowNo, int cardNum, string devID, int pno, string tagName, string desc, bool chk)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);
            devCtlr = devClr;
            tag = tagName;
            des = desc;
            newRow = true;
            RowNumber = rowNo;
            rowNum = rowNo;
            pointNo = pno;
            Card = card;
            Parent = card;
            BasicType = BasicTypes.DIGITAL_INPUT;
            cardNo = cardNum;
            
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters((Station)((DIModule)Parent).nodeObj, true);
            // Runs after addLogicParameters, so the logic parameters it added are disabled too.
            foreach (Parameter param in Parameters.Values)
            {
                if (param.Key != "DESC" && param.Key != "TAGNAME")
                {
                    param.IsCellEnabled = false;
                }
            }
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = DIModule.GetTargetDataTypeList("1");
            Parent.ChildList.Add(this);
            
        }

        /// <summary>
        /// Sequential entries get columns 0 to 14: General Settings 0, PNO 1, TAGNAME 2, DESC 3,
        /// TYPE 4, and so on up to Logic Settings 14. Inserting a key in the middle shifts every
        /// later column. Dictionary.Add throws on a duplicate key, so each key appears once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;

            rowColIndexTable.Add("General Settings", i++);
            rowColIndexTable.Add("PNO", i++);
            rowColIndexTable.Add("TAGNAME", i++);
            rowColIndexTable.Add("DESC", i++);
            rowColIndexTable.Add("TYPE", i++);
            rowColIndexTable.Add("EVENT", i++);
            rowColIndexTable.Add("DBTIME", i++);
            rowColIndexTable.Add("INVINPUT", i++);
            rowColIndexTable.Add("CHTRINTVL", i++);
            rowColIndexTable.Add("NUMCHTR", i++);
            rowColIndexTable.Add("ENIPSUPN", i++);
            rowColIndexTable.Add("IPSUPNINTVL", i++);
            rowColIndexTable.Add("Counter Settings", i++);
            rowColIndexTable.Add("ENCNTR", i++);
            rowColIndexTable.Add("Logic Settings", i++);
            rowColIndexTable.Add("CNO", -1);
            rowColIndexTable.Add("NPOINTS" , -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("GPC", -1);
            rowColIndexTable.Add("SELREQ", -1);
            rowColIndexTable.Add("COMMTYPE", -1);
            rowColIndexTable.Add("DBAND", -1);
            rowColIndexTable.Add("INPTTYPE", -1);
            rowColIndexTable.Add("ONTIME", -1);
            rowColIndexTable.Add("SCALE", -1);
            rowColIndexTable.Add("EVEP", -1);
            rowColIndexTable.Add("ENFB", -1);
            rowColIndexTable.Add("FBADDR", -1);
            rowColIndexTable.Add("CMDTOUT", -1);
            rowColIndexTable.Add("LRPOINT", -1);

        }

        /// <summary>
        /// Each parameter pairs a display value (CellValue) with a stored value (XmlInnerText).
        /// XmlIndex follows creation order: CNO 0, PNO 1, NPOINTS 2, TAGNAME 3, and so on to ENCNTR
        /// 24, then LRPOINT 25. The three headings take -1 and do not advance the counter.
        /// Reordering these blocks changes the XML order. Calling this method twice throws, because
        /// Parameters.Add rejects existing keys.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int i = 0;

            //parameter Card Number
            param = new Parameter();
            // Card number, stored with XML attribute Type "key1". PNO and NPOINTS follow as key2
            // and key3. Its column is -1, so it has no grid column.
            param.Key = "CNO";
            param.CellValue = cardNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 8));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Card No.";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter Point No
            param = new Parameter();
            param.Key = "PNO";
            // Point 0 is stored as "65535". TAGNAME below tests this stored value, not pointNo, to
            // pick the module status name.
            if (pointNo == 0)
            {
                param.CellValue = "65535";
            }
            else
            {
                param.CellValue = pointNo.ToString();
            }
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 8));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IO Channel No.";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter NPoints
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NPoints";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter Tag Name
            param = new Parameter();
            param.Key = "TAGNAME";
            // The cases are checked in order. Card 255 always gets the switch status name, even
            // for point 0. Otherwise, card 3 with PNO "65535" gets "DI Card-3: Module Status", and
            // card 3, point 5 gets "DI Card-3: Input-5" unless newRow supplies the tag. PNO must
            // already be in Parameters.
            if (cardNo == 255)
            {
                param.CellValue = "Local Remote Switch Status";
            }
            else if (((Parameter)Parameters["PNO"]).XmlInnerText == "65535")
            {
                param.CellValue = "DI Card-" + cardNo + ": Module Status";
            }
            else if (!newRow)
            {
                param.CellValue = "DI Card-" + cardNo + ": Input-" + pointNo;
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

            //parameter DESC
            param = new Parameter();
            param.Key = "DESC";
            // New rows take the supplied description. All other rows start empty.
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

            //parameter TYPE
            param = new Parameter();
            param.Key = "TYPE";
            // ModifyParameter compares the stored TYPE value with the text "Double Indication", so
            // these combo texts also serve as the stored values.
            if (pointNo == 0)
            {
                param.CellValue = "Double Indication";
            }
            else
            {
                param.CellValue = "Single Indication";
            }
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Single Indication"));
            param.DisplayList.Add(new ComboBoxRange("Double Indication"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter INPTTYPE
            param = new Parameter();
            // INPTTYPE, DBAND and the unlabelled parameters below without a display control are
            // mapped to column -1. They are written to the XML with their XmlIndex but have no
            // grid column.
            param.Key = "INPTTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Input Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter DBAND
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

            //parameter DBTIME
            param = new Parameter();
            param.Key = "DBTIME";
            // A default of 20 ms, inside the 8–5000 range. ModifyParameter forces the next point
            // back to 20 ms whenever a pair is made or broken.
            param.CellValue = "20";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(8, 5000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Debounce Time(8 - 5000 ms)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter INVINPUT
            param = new Parameter();
            param.Key = "INVINPUT";
            // The stored value comes from GetXmlValue applied to "False", so it depends on the
            // True/False pairs added just above. EVENT and ENCNTR write their stored value
            // directly instead.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Invert Input";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter CHTRINTVL
            param = new Parameter();
            param.Key = "CHTRINTVL";
            // The default interval of 5 s matches the NUMCHTR range of 1–25. ModifyParameter caps
            // the number of chatters at five times the interval, so 5 × 5 = 25.
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Chatter Interval (1 – 10 sec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter NUMCHTR
            param = new Parameter();
            param.Key = "NUMCHTR";
            // This range is rebuilt when CHTRINTVL changes. For example, an interval of 2 narrows
            // it to 1–10.
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 25));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Chatters";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter ENIPSUPN
            param = new Parameter();
            param.Key = "ENIPSUPN";
            // Starts disabled with stored value "0". The TYPE branch of ModifyParameter enables it
            // when the point becomes a double indication and disables it and resets it when the
            // point goes back to single.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Intermediate Suppression";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter IPSUPNINTVL
            param = new Parameter();
            param.Key = "IPSUPNINTVL";
            // Editable only while ENIPSUPN is "1". When the point returns to single indication, it
            // is reset to 100.
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Intermediate Suppression Period (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter COMMTYPE
            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Comm. Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter ONTIME
            param = new Parameter();
            param.Key = "ONTIME";
            param.CellValue = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Pulse Duration";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter EVEP
            param = new Parameter();
            param.Key = "EVEP";
            param.CellValue = "False";
            param.IsHeading = false;
            param.HeaderText = "Enable Event Point";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter ENFB
            param = new Parameter();
            param.Key = "ENFB";
            param.IsHeading = false;
            param.HeaderText = "Enable Feedback";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter FBADDR
            param = new Parameter();
            param.Key = "FBADDR";
            param.CellValue = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Feedback Address";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter CMDTOUT
            param = new Parameter();
            param.Key = "CMDTOUT";
            param.IsHeading = false;
            param.HeaderText = "Command Timeout(40 - 65535 msec)";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter SCALE
            param = new Parameter();
            param.Key = "SCALE";
            param.CellValue = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter EVENT
            param = new Parameter();
            // Starts enabled with stored value "1". Pairing forces the next point's EVENT to True
            // and locks it.
            param.Key = "EVENT";
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True","1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Event";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter GPC
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            // Stored value 2 for the module status row and 1 otherwise. ModifyParameter sets it to
            // 2 when this point becomes the first half of a double indication and back to 1 when
            // it goes single.
            if (pointNo == 0)
            {
                param.XmlInnerText = "2";
            }
            else
            {
                param.XmlInnerText = "1";
            }
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter DIAG
            param = new Parameter();
            param.Key = "DIAG";
            // Both point 0 and point 65534 mark a diagnostic row and set rowType. The test uses
            // the pointNo field, not the stored PNO, which is "65535" for point 0.
            if (pointNo == 0 || pointNo == 65534)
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
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //parameter ENCNTR
            param = new Parameter();
            // Changing this to "1" in ModifyParameter creates a counter row for this point, and
            // any other value deletes it. The counter row's tag then tracks this row's TAGNAME.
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

            //Heading Parameters
            //Header General Settings
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "General Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["General Settings"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key="General Settings";
            Parameters.Add("General Settings",param);

            //Header Logic Settings
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Logic Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["Logic Settings"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key="Logic Settings";
            Parameters.Add("Logic Settings",param);

            //Header Counter Settings
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Counter Settings";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["Counter Settings"];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key="Counter Settings";
            Parameters.Add("Counter Settings",param);

            //parameter LRPOINT
            param = new Parameter();
            // The value "1" marks this point as the local/remote switch input. Turning the point
            // into a double indication then resets the station's LRSWITCH to 0.
            param.Key = "LRPOINT";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LRPOINT";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Converts the new display value to its stored form, finds this row's grid index, and runs
        /// key-specific side effects. It then validates the value and writes it to the parameter
        /// and the grid. It returns false when the user cancels, a check fails, or ValidateParam
        /// rejects the value. Several branches change other parameters, other rows or the grid
        /// before that final check.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            newXmlValue = param.GetXmlValue(newXmlValue);
            // Fallback index when no grid row matches: PNO minus one, so point 5 maps to grid row
            // 4.
            int rowIndex = Convert.ToInt32(((Parameter)Parameters["PNO"]).XmlInnerText) - 1;
            DataGridView dgView = null;
            // Without a card there is no grid, so dgView stays null. Only the final grid update
            // checks for null.
            if (Card != null)
            {
                dgView = ((DIModule)Card).dataGridView;
                // The first cell holds either "card.point", such as "3.5", matched against both
                // CNO and PNO, or a bare point number matched against PNO only. The first matching
                // row wins.
                for (int i = 0; i < dgView.Rows.Count; i++)
                {
                    DataGridViewRow row = dgView.Rows[i];
                    if (row.Cells[0].Value != null)
                    {
                        string[] val = row.Cells[0].Value.ToString().Split('.');
                        if(val.Length == 2)
                        {
                            if (((Parameter)Parameters["PNO"]).XmlInnerText.ToString() == val[1] && ((Parameter)Parameters["CNO"]).XmlInnerText.ToString() == val[0])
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
            // Logic keys are handled by the base class. The parameters it reports as changed are
            // added to the list returned here.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            // The side effects below run only when the type actually changes. Setting the same
            // type again skips straight to validation.
            if (param.Key == "TYPE")
            {
                int pointNo = Convert.ToInt32(((Parameter)Parameters["PNO"]).XmlInnerText);
                if (newXmlValue != param.XmlInnerText)
                {
                    Parameter gpc = (Parameter)Parameters["GPC"];
                    Parameter tag = (Parameter)Parameters["TAGNAME"];
                    Parameter isps = (Parameter)Parameters["ENIPSUPN"];
                    Parameter desc = (Parameter)Parameters["DESC"];
                    Parameter intpser = (Parameter)Parameters["IPSUPNINTVL"];
                    if (newXmlValue == "Double Indication")
                    {
                        // Key of the next point in the device's DI point tables. For example, card
                        // 3, point 5 gives "3.6".
                        string pno = cardNo + "." + (pointNo + 1);
                        isps.IsCellEnabled = true;
                        // Point 16 is the last point of the module, so it has no neighbour to pair
                        // with and the change is rejected.
                        if (pointNo == 16)
                        {
                            MessageBox.Show(Resource.thispointcannotbesetasdoubleindicationasthereisnonextpointinthemodule, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // The next point is already in use elsewhere. The matching confDIPoints
                        // entry's key, in "card.point" form, is split to name the point that uses
                        // it in the message. The change is rejected whether or not such an entry
                        // is found.
                        if (devCtlr.addedDIPoints.Contains(pno))
                        {
                            foreach (KeyValuePair<string, string> pair in devCtlr.confDIPoints)
                            {
                                if (pair.Value.ToString() == pno)
                                {
                                    string val = pair.Key.ToString();
                                    string[] arr = val.Split('.');
                                    MessageBox.Show(Resource.thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint + " " + arr[1].ToString() + " of Module " + arr[0].ToString() + ".", Resource.error);
                                    break;
                                }
                            }
                            return false;
                        }
                        else
                        {
                            // Looks for the next point's row on this card. If that row has mapped
                            // rows or children, the stronger warning is shown and Yes skips the
                            // second prompt. Otherwise, only the event/alarm warning is shown. No
                            // on either prompt rejects the change.
                            foreach (GenericObject genObj in Card.ChildList)
                            {
                                DIRow row = (DIRow)genObj;
                                Parameter pno1 = (Parameter)row.Parameters["PNO"];
                                if (pno1.XmlInnerText == (pointNo + 1).ToString())
                                {
                                    if (row.MappedRows.Count > 0 || row.ChildList.Count > 0)
                                    {
                                        if (MessageBox.Show(Resource.specialfunctionsattachedtothenextpointwillberemoved + " \n" + Resource.alsomappedrowandeventalarmconfigurationofthenextpointwillbedeleted + " \n" + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    if (MessageBox.Show(Resource.eventalarmconfigurationofthenextpointwillbedeleted + " \n" + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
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
                        DIRow nextRow = getRowAt(pointNo + 1);
                        if (nextRow != null)
                        {
                            Parameter type = (Parameter)nextRow.Parameters["TYPE"];
                            // Two double indications cannot overlap. GPC is set to 2 only after
                            // this check passes.
                            if (type.CellValue == "Double Indication")
                            {
                                MessageBox.Show(Resource.nextpointisalreadyconfiguredasdoubleindication, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // Locks the next point into its role as the second half of the pair.
                            // Its TYPE, EVENT, LOGICEN, ENCNTR, DBTIME and NAME are fixed or
                            // cleared. Each value is pushed to grid row rowIndex + 1 and applied
                            // through nextRow.ModifyParameter, so that row's own side effects also
                            // run.
                            type.IsCellEnabled = false;
                            Parameter evnt = (Parameter)nextRow.Parameters["EVENT"];
                            evnt.IsCellEnabled = false;
                            evnt.CellValue = "True";
                            evnt.XmlInnerText = "1";
                            dgvCardFns.changeCellValue(dgView, rowIndex + 1, evnt);
                            nextRow.ModifyParameter(evnt, "1", out changedParamList, UpdateType.MODIFY);
                            List<Parameter> logicParamList = new List<Parameter>();
                            Parameter logic = (Parameter)nextRow.Parameters["LOGICEN"];
                            logic.IsCellEnabled = false;
                            nextRow.ModifyParameter(logic, "0", out logicParamList, UpdateType.MODIFY);
                            Parameter encntr = (Parameter)nextRow.Parameters["ENCNTR"];
                            encntr.XmlInnerText = "0";
                            encntr.CellValue = "Disable";
                            encntr.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(dgView, rowIndex + 1, encntr);
                            // Running ENCNTR "0" through the next row's ModifyParameter reaches
                            // its ENCNTR branch, which deletes that point's counter row.
                            nextRow.ModifyParameter(encntr, "0", out logicParamList, UpdateType.MODIFY);
                            Parameter debounceTime = (Parameter)nextRow.Parameters["DBTIME"];
                            debounceTime.IsCellEnabled = false;
                            debounceTime.XmlInnerText = debounceTime.CellValue = "20";
                            dgvCardFns.changeCellValue(dgView, rowIndex + 1, debounceTime);
                            nextRow.ModifyParameter(debounceTime, "20", out changedParamList, UpdateType.MODIFY);
                            Parameter name = (Parameter)nextRow.Parameters["NAME"];
                            name.XmlInnerText = name.CellValue = string.Empty;
                            name.IsCellEnabled = false;
                            dgvCardFns.changeCellValue(dgView, rowIndex + 1, name);
                            nextRow.ModifyParameter(name, "", out changedParamList, UpdateType.MODIFY);
                        }
                        // GPC 2 marks this point as the first of a two-point group.
                        gpc.XmlInnerText = "2";
                        string tname = string.Empty;
                        // The next grid row's tag (cell 1) and description (cell 2) are read, with
                        // null taken as empty, and passed to the card's addDesc with index
                        // rowIndex + 1. This needs a grid and a row after this one.
                        if (dgView.Rows[rowIndex + 1].Cells[1].Value != null)
                        {
                            tname = dgView.Rows[rowIndex + 1].Cells[1].Value.ToString();
                        }
                        string desc1 = string.Empty;
                        if (dgView.Rows[rowIndex + 1].Cells[2].Value != null)
                        {
                            desc1 = dgView.Rows[rowIndex + 1].Cells[2].Value.ToString();
                        }
                        ((DIModule)Card).addDesc((rowIndex + 1), tname, desc1);
                        // Cells from column 3 onward of the next grid row become read-only and
                        // grey, while its tag and description stay editable. Later TAGNAME and
                        // DESC edits check Cells[3].ReadOnly to recognise a row that is the second
                        // half of a pair.
                        for (int i = 3; i < dgView.ColumnCount; i++)
                        {
                            dgView.Rows[rowIndex + 1].Cells[i].ReadOnly = true;
                            dgView.Rows[rowIndex + 1].Cells[i].Style.BackColor = System.Drawing.Color.LightGray;
                            dgView.Rows[rowIndex + 1].Cells[i].Style.SelectionBackColor = System.Drawing.Color.LightGray;
                        }
                        // This removes the next point's row object together with its special
                        // functions, event/alarm entries, logic rows and mapped rows, from the
                        // XML, the device's objects and the station. The card keeps the row, so
                        // that it can be saved again as a new row.
                        foreach (GenericObject genObj in Card.ChildList)
                        {
                            DIRow row = (DIRow)genObj;
                            Parameter pNo = (Parameter)row.Parameters["PNO"];
                            if (pNo.XmlInnerText == (pointNo + 1).ToString())
                            {
                                // Each child of a ProfileRow is cast to SpecialFunction, and a
                                // non-SpecialFunction child throws. Matching entries are removed
                                // from addedSpFunctions by the child's OFFSETNUM display value.
                                if (row.ElementType == ElementType.ProfileRow)
                                {
                                    foreach (GenericObject childObj in row.ChildList)
                                    {
                                        if (devCtlr.addedSpFunctions.ContainsValue((SpecialFunction)childObj))
                                            devCtlr.addedSpFunctions.Remove(((Parameter)childObj.Parameters["OFFSETNUM"]).CellValue);
                                    }
                                    devCtlr.DeleteEventAndAlarmEntry(row, false, 0);
                                    devCtlr.deleteLogicInterfaceRows(row.Elementkey, true, -1);
                                }
                                // Removes the row from the device's XML controller and from its
                                // object table by element key.
                                devCtlr.getDeviceXMLCtrlr().Remove(row);
                                devCtlr.getHTObjects().Remove(row.Elementkey);
                                Parent.ChildList.Remove(row);
                                if (row.MappedRows.Count > 0)
                                {
                                    // Each mapped row is deleted through the device controller by
                                    // its element key.
                                    for (int i = 0; i < row.MappedRows.Count; i++)
                                    {
                                        GenericObject mappedRow = row.MappedRows[i];
                                        devCtlr.DeleteElement(mappedRow.Elementkey);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Back to single indication. Copying the display text over the stored text
                        // for TAGNAME and DESC drops any marker-and-partner suffix that was
                        // written to the stored text alone.
                        gpc.XmlInnerText = "1";                        
                        tag.XmlInnerText = tag.CellValue;
                        desc.XmlInnerText = desc.CellValue;                        
                        // rowIndex is the zero-based grid index, so rowIndex + 2 is the next point
                        // number when grid row i holds point i + 1. For example, point 5 at index
                        // 4 looks up point 6.
                        DIRow nextRow = getRowAt(rowIndex + 2);                        
                        // A single point cannot use intermediate suppression, so both settings go
                        // back to their defaults: Disable/"0" and 100. The grid cells are updated
                        // only outside LOAD.
                        isps.IsCellEnabled = false;
                        isps.XmlInnerText = "0";
                        isps.CellValue = "Disable";
                        intpser.XmlInnerText = intpser.CellValue = "100";
                        intpser.IsCellEnabled = false;
                        if (mode != UpdateType.LOAD)
                        {
                            dgvCardFns.EnableDisableCell(dgView, isps, rowIndex);
                            dgvCardFns.EnableDisableCell(dgView, intpser, rowIndex);
                        }
                        if (nextRow != null)
                        {
                            // Unlocks the next point's own settings and resets its debounce time
                            // to 20 ms, which is pushed to the grid and applied through its
                            // ModifyParameter.
                            Parameter type = (Parameter)nextRow.Parameters["TYPE"];
                            type.IsCellEnabled = true;
                            Parameter count = (Parameter)nextRow.Parameters["NUMCHTR"];
                            count.IsCellEnabled = true;
                            Parameter intrv = (Parameter)nextRow.Parameters["CHTRINTVL"];
                            intrv.IsCellEnabled = true;
                            Parameter invip = (Parameter)nextRow.Parameters["INVINPUT"];
                            invip.IsCellEnabled = true;
                            Parameter evnt = (Parameter)nextRow.Parameters["EVENT"];
                            evnt.IsCellEnabled = true;
                            Parameter logic = (Parameter)nextRow.Parameters["LOGICEN"];
                            logic.IsCellEnabled = true;
                            Parameter encntr = (Parameter)nextRow.Parameters["ENCNTR"];
                            encntr.IsCellEnabled = true;
                            Parameter debounceTime = (Parameter)nextRow.Parameters["DBTIME"];
                            debounceTime.IsCellEnabled = true;
                            debounceTime.XmlInnerText = debounceTime.CellValue = "20";
                            dgvCardFns.changeCellValue(dgView, rowIndex + 1, debounceTime);
                            nextRow.ModifyParameter(debounceTime, "20", out changedParamList, UpdateType.MODIFY);
                            Parameter name = (Parameter)nextRow.Parameters["NAME"];
                            name.IsCellEnabled = true;
                        }
                        // Makes every cell of the next grid row from column 1 onward editable
                        // again and gives it the normal window background.
                        for (int i = 1; i < dgView.ColumnCount; i++)
                        {
                            dgView.Rows[rowIndex + 1].Cells[i].ReadOnly = false;
                            dgView.Rows[rowIndex + 1].Cells[i].Style.BackColor = System.Drawing.SystemColors.Window;
                        }
                        // The card's row for the next point is used to enable the cells of the next
                        // grid row.
                        foreach (Parameter type in getRowAt(pointNo + 1).Parameters.Values)
                        {
                            if (dgView.Columns.Contains(type.Key))
                            {
                                dgvCardFns.EnableDisableCell(dgView, type, rowIndex + 1);
                            }
                        }
                        // The row for the next point, which the card kept when the pair was made,
                        // is saved to the station and the XML again.
                        foreach (GenericObject genObj in Card.ChildList)
                        {                            
                            Parameter pNo = (Parameter)genObj.Parameters["PNO"];
                            if (pNo.XmlInnerText == (pointNo + 1).ToString())
                            {
                                ((DIModule)Card).addRow(pointNo, false);
                            }
                        }
                    }
                    // All five parameters are reported as changed, whichever direction the type
                    // changed in.
                    changedParamList.Add(gpc);
                    changedParamList.Add(tag);
                    changedParamList.Add(desc);
                    changedParamList.Add(isps);
                    changedParamList.Add(intpser);
                    // Runs after either branch once the type has changed. If the point is the
                    // switch input (display value "1") and its parent is an FRTUMasterStation, the
                    // station's LRSWITCH is reset to "0" through the station's own
                    // ModifyParameter.
                    Parameter paramlrp = (Parameter)Parameters["LRPOINT"];
                    if(paramlrp != null)
                    {
                        if(paramlrp.CellValue.Equals("1"))
                        {
                            MessageBox.Show("This point is configured as 'LR Switch Input Point'.\n On Changing the point to Double Indication the LR Switch value will be set to Default .", Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Station station = (Station)Parent;
                            if (station is FRTUMasterStation)
                            {
                                Parameter paramlrs = (Parameter)station.Parameters["LRSWITCH"];
                                paramlrs.XmlInnerText = "0";
                                paramlrs.CellValue = paramlrs.GetDisplayValue(paramlrs.XmlInnerText);
                                List<Parameter> stationParamList;
                                station.ModifyParameter(paramlrs, "0", out stationParamList, UpdateType.MODIFY);
                            }

                        }
                    }
                }
            }
            // The TAGNAME, DESC and LRPOINT side effects run only for interactive edits, not while
            // loading.
            if (mode != UpdateType.LOAD)
            {
                if (param.Key == "TAGNAME")
                {
                    // With the counter enabled, the counter row's tag follows this row's tag. For
                    // example, "Pump" becomes "Pump:IO Counter". The entry is then removed and
                    // added again under the same key.
                    Parameter encntr1 = (Parameter)Parameters["ENCNTR"];
                    if (encntr1.XmlInnerText == "1")
                    {
                        List<Parameter> changedParametersList = new List<Parameter>();
                        Row counterRow = devCtlr.addedCounterRows[Elementkey];
                        Parameter ctrRowTag = (Parameter)counterRow.Parameters["TAGNAME"];
                        counterRow.ModifyParameter(ctrRowTag, newXmlValue + ":IO Counter", out changedParametersList, UpdateType.MODIFY);
                        devCtlr.getDeviceXMLCtrlr().ModifyParameter(counterRow, ctrRowTag);
                        devCtlr.addedCounterRows.Remove(Elementkey);
                        devCtlr.addedCounterRows.Add(Elementkey, counterRow);
                    }
                    // A read-only Cells[3] marks this grid row as the locked second half of a
                    // pair. The new text is copied into the partner row, whose PNO equals
                    // rowIndex. For example, the grid row of point 6 has index 5, so the partner
                    // is point 5.
                    if (dgView.Rows[rowIndex].Cells[3].ReadOnly)
                    {
                        string tname = string.Empty;
                        // The copied text is the new value, but only if the grid's tag cell is not
                        // null. Otherwise it stays empty.
                        if (dgView.Rows[rowIndex].Cells[1].Value != null)
                        {
                            tname = newXmlValue;
                        }
                        int rowNum = rowIndex;
                        foreach (GenericObject genObj in Card.ChildList)
                        {
                            DIRow row = (DIRow)genObj;
                            if (Convert.ToInt32(((Parameter)row.Parameters["PNO"]).XmlInnerText) == rowNum)
                            {
                                List<Parameter> changedParametersList = new List<Parameter>();
                                Parameter encntr = (Parameter)row.Parameters["ENCNTR"];
                                if (encntr.XmlInnerText == "1")
                                {
                                    Row counterRow = devCtlr.addedCounterRows[row.Elementkey];
                                    Parameter ctrRowTag = (Parameter)counterRow.Parameters["TAGNAME"];
                                    // The partner's counter tag is cut at the marker, if present,
                                    // before the new suffix is added.
                                    string cnTag = ctrRowTag.XmlInnerText.ToString();
                                    if (cnTag.Contains(conString))
                                    {
                                        cnTag = cnTag.Substring(0, cnTag.IndexOf(conString));
                                    }
                                    // Any older copied text after the marker is removed, then the
                                    // new one is added. For example, "A@Veldario@old" becomes
                                    // "A@Veldario@new:IO Counter".
                                    ctrRowTag.XmlInnerText = cnTag + conString + tname + ":IO Counter";
                                    counterRow.ModifyParameter(ctrRowTag, ctrRowTag.XmlInnerText, out changedParametersList, UpdateType.MODIFY);
                                    devCtlr.getDeviceXMLCtrlr().ModifyParameter(counterRow, ctrRowTag);
                                    devCtlr.addedCounterRows.Remove(row.Elementkey);
                                    devCtlr.addedCounterRows.Add(row.Elementkey, counterRow);
                                }
                                // The partner's TAGNAME keeps its own text up to the marker, then
                                // receives the marker and the new text. The change is applied
                                // through the device controller under the partner's key.
                                Parameter tag1 = (Parameter)row.Parameters["TAGNAME"];
                                string tagValue = tag1.XmlInnerText.ToString();
                                if (tagValue.Contains(conString))
                                {
                                    tagValue = tagValue.Substring(0, tagValue.IndexOf(conString));
                                }
                                tag1.XmlInnerText = tagValue + conString + tname;
                                changedParametersList = new List<Parameter>();
                                devCtlr.ModifyParameter(row.Elementkey, tag1, tag1.XmlInnerText, out changedParametersList, UpdateType.MODIFY);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // This row is not the locked half, but its stored tag already carries
                        // copied text. The suffix from the marker onward is kept and the new text
                        // is put in front of it. For example, "Old" + marker + "Aux" edited to
                        // "New" becomes "New" + marker + "Aux". newXmlValue is replaced so the
                        // final write stores the combined text.
                        if (param.XmlInnerText.Contains(conString))
                        {
                            if (param.XmlInnerText != newXmlValue)
                            {
                                Parameter trParam = (Parameter)Parameters["TAGNAME"];
                                String trParamXmlValue = trParam.XmlInnerText.ToString();
                                trParamXmlValue = trParamXmlValue.Substring(trParamXmlValue.IndexOf(conString));
                                trParam.XmlInnerText = newXmlValue + trParamXmlValue;
                                newXmlValue = trParam.XmlInnerText;
                                changedParamList.Add(trParam);
                            }
                        }
                    }
                }
                if (param.Key == "DESC")
                {
                    // Same propagation as TAGNAME, using the description cell (cell 2) and the
                    // partner's DESC. There is no counter row to update.
                    if (dgView.Rows[rowIndex].Cells[3].ReadOnly)
                    {
                        string tname = string.Empty;
                        if (dgView.Rows[rowIndex].Cells[2].Value != null)
                        {
                            tname = newXmlValue;
                        }
                        int rowNum = rowIndex;
                        foreach (GenericObject genObj in Card.ChildList)
                        {
                            DIRow row = (DIRow)genObj;
                            if (Convert.ToInt32(((Parameter)row.Parameters["PNO"]).XmlInnerText) == rowNum)
                            {
                                Parameter tag1 = (Parameter)row.Parameters["DESC"];
                                string tagValue = tag1.XmlInnerText.ToString();
                                if (tagValue.Contains(conString))
                                {
                                    tagValue = tagValue.Substring(0, tagValue.IndexOf(conString));
                                }
                                ((Parameter)row.Parameters["DESC"]).XmlInnerText = tagValue + conString + tname;
                                List<Parameter> changedParametersList = new List<Parameter>();
                                devCtlr.ModifyParameter(row.Elementkey, tag1, tag1.XmlInnerText, out changedParametersList, UpdateType.MODIFY);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Keeps any copied description suffix when the first point's own
                        // description is edited, in the same way as TAGNAME.
                        if (param.XmlInnerText.Contains(conString))
                        {
                            if (param.XmlInnerText != newXmlValue)
                            {
                                Parameter trParam = (Parameter)Parameters["DESC"];
                                String trParamXmlValue = trParam.XmlInnerText.ToString();
                                trParamXmlValue = trParamXmlValue.Substring(trParamXmlValue.IndexOf(conString));
                                trParam.XmlInnerText = newXmlValue + trParamXmlValue;
                                newXmlValue = trParam.XmlInnerText;
                                changedParamList.Add(trParam);
                            }
                        }
                    }
                }
                if (param.Key == "LRPOINT")
                {
                    // The value is written to the device XML at once. The common validation below
                    // then writes the parameter and the grid cell again.
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                    devCtlr.UpdateXMLValue(this, param);
                }
            }
            // Runs in every mode, including LOAD. "1" creates a counter row under this row's
            // parent, and any other value deletes this row's counter row.
            if (param.Key == "ENCNTR")
            {
                if (newXmlValue == "1")
                {
                    devCtlr.CreatreNewCounterRow(this.Parent, this);
                }
                else
                {
                    devCtlr.deleteCounterRow(this);
                }
            }
            // The suppression interval is editable only while suppression is enabled. The grid
            // cell is refreshed outside LOAD, and the interval is reported as changed either way.
            if (param.Key == "ENIPSUPN")
            {
                Parameter intpser = (Parameter)Parameters["IPSUPNINTVL"];
                if (newXmlValue == "1")
                {
                    intpser.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        dgvCardFns.EnableDisableCell(dgView, intpser, rowIndex);
                    }
                }
                else
                {
                    intpser.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        dgvCardFns.EnableDisableCell(dgView, intpser, rowIndex);
                    }
                }
                changedParamList.Add(intpser);
            }
            if (param.Key == "CHTRINTVL")
            {
                int intervalVal;
                // Non-numeric input restores the displayed value from the stored one and rejects
                // the edit.
                if (!int.TryParse(newXmlValue, out intervalVal))
                {
                    param.CellValue = param.XmlInnerText;
                    return false;
                }
                // Each second of interval allows five chatters. For example, an interval of 3
                // allows 15, so a current NUMCHTR of 20 is rejected and 12 is accepted.
                double maxvalue = intervalVal * 5;
                Parameter chatterCount = (Parameter)Parameters["NUMCHTR"];
                int currentCntVal = 0;
                // NUMCHTR's stored text is parsed with Convert.ToInt16, so it must be numeric and
                // fit a 16-bit integer.
                currentCntVal = Convert.ToInt16(chatterCount.XmlInnerText);
                if (currentCntVal > (intervalVal * 5))
                {
                    MessageBox.Show(Resource.numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval);
                    param.CellValue = param.XmlInnerText;
                    return false;
                }
                else
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                    // Narrows NUMCHTR's allowed range to 1 up to five times the interval, so later
                    // chatter edits are checked against the new cap.
                    chatterCount.DisplayList.Clear();
                    chatterCount.DisplayList.Add(new TextBoxRange(1, maxvalue));
                    changedParamList.Add(chatterCount);
                }
            }

            // The common final step. ValidateParam checks the stored value. On success, the
            // display and stored values are set and the grid cell at rowIndex is refreshed when a
            // grid exists.
            if (dgvCardFns.ValidateParam(param, newXmlValue))
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                if(dgView != null)
                    dgvCardFns.changeCellValue(dgView, rowIndex, param);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A lighter form of ModifyParameter for a caller that already knows the grid row index. It
        /// does no grid search and no pairing with the next point, and it does not refresh the
        /// edited cell. For TYPE it only toggles whether intermediate suppression is editable. It
        /// validates and stores the value in the same way.
        /// </summary>
        public bool ModifyParam(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode, int rowIndex)
        {
            changedParamList = new List<Parameter>();
            
            newXmlValue = param.GetXmlValue(newXmlValue);
            DataGridView dgView = null;
            if (Card != null)
                dgView=   ((DIModule)Card).dataGridView;
            if (param.Key == "TYPE")
            {
                int pointNo = Convert.ToInt32(((Parameter)Parameters["PNO"]).XmlInnerText);
                // Unlike ModifyParameter, no GPC, next-row or grid changes are made here. Only the
                // ENIPSUPN enabled flag follows the new type.
                if (newXmlValue != param.XmlInnerText)
                {
                    Parameter isps = (Parameter)Parameters["ENIPSUPN"];
                    if (newXmlValue == "Double Indication")
                    {
                        isps.IsCellEnabled = true;
                    }
                    else
                    {
                        isps.IsCellEnabled = false;
                    }
                    changedParamList.Add(isps);
                }
            }
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // Same enabling rule for the suppression interval as in ModifyParameter, using the
            // rowIndex passed in for the grid update.
            if (param.Key == "ENIPSUPN")
            {
                Parameter intpser = (Parameter)Parameters["IPSUPNINTVL"];
                if (newXmlValue == "1")
                {
                    intpser.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        dgvCardFns.EnableDisableCell(dgView, intpser, rowIndex);
                    }
                }
                else
                {
                    intpser.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        dgvCardFns.EnableDisableCell(dgView, intpser, rowIndex);
                    }
                }
                changedParamList.Add(intpser);
            }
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
        /// For a new row, a fresh key is built from the element type, the protocol type and the
        /// device ID taken from the parent's key, and the row is attached to the parent. In both
        /// cases the row number and the name are updated. For example, rowNo 4 gives "Row4".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            if (!isModify)
            {
                String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Linear search of the card's children for the first row whose stored PNO equals pno as
        /// text, with null if none matches. For example, 65535 finds the module status row. Every
        /// child is cast to DIRow by the foreach, and Card must be set.
        /// </summary>
        public DIRow getRowAt(int pno)
        {
            DIRow row = null;
            foreach (DIRow childrow in Card.ChildList)
            {
                if (((Parameter)childrow.Parameters["PNO"]).XmlInnerText.ToString() == pno.ToString())
                {
                    row = childrow;
                    break;
                }
            }
            return row;
        }
    }
}
