/*
 * Builds and edits one channel row of an MRTU I/O card for a grid-based configuration view. A
 * constructor sets the row's protocol, key and basic type from the gpc code. It then fills a table
 * of grid positions, creates the Parameters (each with a display value, an XML value, a grid
 * position and an XML order), adds the logic parameters from the card's station and registers the
 * row in the card's ChildList. ModifyParameter converts and validates an edited value, keeps Min
 * EU no greater than Max EU, copies a new polling interval to the other rows on the card and
 * refreshes the card's DataGridView. Save rekeys and reparents a row when it is not a
 * modification, and renames it from its row number.
 */
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using EasyConnect.GlobalData;
    using System.Windows.Forms;

    using Configuration;
    using EasyConnect;
    using GlobalData;
    using Configuration.DeviceMgmt;

    /// <summary>
    /// A grid row whose Parameters hold both what the card's DataGridView shows (CellValue) and
    /// what goes to XML (XmlInnerText). The two can differ: a combo box shows Disable but stores 0.
    /// </summary>
    class MRTUAIRow : Row
    {
        #region SerialMRTU row "MRTUAIROW"
        /// <summary>
        /// rowNum keeps the constructor's rowNo; Save later updates RowNumber and Name but not this
        /// field.
        /// </summary>
        public int rowNum = 0,
                    cardNo = 0;
        /// <summary>
        /// Same object as Parent. ModifyParameter casts it to MRTUAIModule to reach the grid and
        /// iterates its ChildList, so it must be an MRTUAIModule.
        /// </summary>
        public GenericObject Card;
        /// <summary>
        /// Each heading text serves as a key in rowColIndexTable, as a key in Parameters and as the
        /// heading row's HeaderText, so changing it changes all three together.
        /// </summary>
        private String HeadingGeneral = "General Settings";
        private String HeadingLogic = "Logic Settings";
        /// <summary>
        /// Maps parameter keys to grid positions; filled by InitRowColIndexTable and read for every
        /// parameter in InitializeParameters.
        /// </summary>
        Dictionary<String, int> rowColIndexTable;
        /// <summary>
        /// Channel number used for PNO, START, the default tag name and the diagnostic test; each
        /// constructor sets it before InitializeParameters runs.
        /// </summary>
        private int pointNo = 1;
        public String devId = String.Empty;
        /// <summary>
        /// Used by ModifyParameter to write the other rows' polling intervals through the device
        /// XML controller.
        /// </summary>
        private DeviceController devctlr;
        /// <summary>
        /// Holds the gpc argument given to the constructor.
        /// </summary>
        private int gpcVal = 0;

        /// <summary>
        /// Uses rowNo as both the row number and the point number; the overload below takes the
        /// point number separately.
        /// </summary>
        public MRTUAIRow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, String devID, int gpc)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("MRTU_IO");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("MRTU_IO");
            ElementType = GlobalData.ElementType.ProfileRow;
            // The key is built from the element type and device ID only; Save, when not modifying,
            // replaces it with a key that also includes ProtocolType.
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, devID);
            devId = devID;
            gpcVal = gpc;
            devctlr = devCtlr;
            ElementType = GlobalData.ElementType.ProfileRow;
            rowNum = rowNo;
            pointNo = rowNo;
            RowNumber = rowNo;
            Parent = card;
            Card = card;
            // gpc 4 or 5 gives a digital output, 1 or 2 a digital input and 3 an analog input; any
            // other value leaves BasicType as it was.
            if (gpc == 5 || gpc == 4)
            {
                BasicType = BasicTypes.DIGITAL_OUTPUT;
            }
            else if (gpc == 1 || gpc == 2)
            {
                BasicType = BasicTypes.DIGITAL_INPUT;
            }
            else if (gpc == 3)
            {
                BasicType = BasicTypes.ANALOG_INPUT;
            }
            cardNo = cardNum;
            // Must come before InitializeParameters, which looks up every key in rowColIndexTable
            // and would throw KeyNotFoundException on a missing key.
            InitRowColIndexTable();
            InitializeParameters();
            // Parent must be an MRTUAIModule whose nodeObj is a Station, or these casts throw
            // InvalidCastException.
            addLogicParameters((Station)((MRTUAIModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = MRTUAIModule.GetTargetDataTypeList(gpc.ToString());
            // Registers the row with its card; the polling-interval loop in ModifyParameter walks
            // this ChildList.
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Runs the same sequence as the first constructor, except pointNo comes from pno, so the
        /// row number and the channel number can differ.
        /// </summary>
        public MRTUAIRow(DeviceController devCtlr, GenericObject card, int rowNo, int cardNum, String devID, int gpc, int pno)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("MRTU_IO");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("MRTU_IO");
            ElementType = GlobalData.ElementType.ProfileRow;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, devID);
            devId = devID;
            gpcVal = gpc;
            devctlr = devCtlr;
            ElementType = GlobalData.ElementType.ProfileRow;
            rowNum = rowNo;
            // pno becomes PNO, which ModifyParameter turns into the grid row index (PNO minus 1),
            // so it decides which grid row this row's edits refresh.
            pointNo = pno;
            RowNumber = rowNo;
            Parent = card;
            Card = card;
            if (gpc == 5 || gpc == 4)
            {
                BasicType = BasicTypes.DIGITAL_OUTPUT;
            }
            else if (gpc == 1 || gpc == 2)
            {
                BasicType = BasicTypes.DIGITAL_INPUT;
            }
            else if (gpc == 3)
            {
                BasicType = BasicTypes.ANALOG_INPUT;
            }
            cardNo = cardNum;
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters((Station)((MRTUAIModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = MRTUAIModule.GetTargetDataTypeList(gpc.ToString());
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// Grid positions run 0 to 9 in the order added: General heading 0, PNO 1, TAGNAME 2, DESC
        /// 3, DBAND 4, EVENT 5, POLINT 6, MINEU 7, MAXEU 8, Logic heading 9.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add(HeadingGeneral, index++);         //General Setting
            rowColIndexTable.Add("PNO", index++);
            rowColIndexTable.Add("TAGNAME", index++);
            rowColIndexTable.Add("DESC", index++);
            rowColIndexTable.Add("DBAND", index++);
            rowColIndexTable.Add("EVENT", index++);
            rowColIndexTable.Add("POLINT", index++);
            rowColIndexTable.Add("MINEU", index++);
            rowColIndexTable.Add("MAXEU", index++);
            rowColIndexTable.Add(HeadingLogic, index++);           //Logic Settings
            // The remaining keys all share -1 instead of a position. Each must still be present
            // because InitializeParameters looks every key up, and Dictionary.Add throws
            // ArgumentException on a repeated key.
            rowColIndexTable.Add("OT", -1);
            rowColIndexTable.Add("ENCS", -1);
            rowColIndexTable.Add("START", -1);
            rowColIndexTable.Add("NUMCHTR", -1);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("CHINTVL", -1);
            rowColIndexTable.Add("GPC", -1);
            rowColIndexTable.Add("ENIPSUPN", -1);
            rowColIndexTable.Add("IPSUPNINTVL", -1);
            rowColIndexTable.Add("DBTIME", -1);
            rowColIndexTable.Add("COMMTYPE", -1);
            rowColIndexTable.Add("ONTIME", -1);
            rowColIndexTable.Add("ENEP", -1);
            rowColIndexTable.Add("ENFB", -1);
            rowColIndexTable.Add("FBADDR", -1);
            rowColIndexTable.Add("CMDTOUT", -1);
            rowColIndexTable.Add("DIAG", -1);
        }
        /// <summary>
        /// Adds 25 value parameters and 2 headings. xmlIndex counts up in creation order, which
        /// differs from grid order: DBAND is XML node 7 but grid position 4, and POLINT is XML node
        /// 20 but grid position 6.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0;

            // IO Channel No. 
            param = new Parameter();
            param.Key = "PNO";
            // The channel number is stored as text; it has an edit range of 1 to 8, but the cell
            // is read-only.
            param.CellValue = pointNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 8));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IO Channel No.";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAGNAME";
            // Default tag name; for example, pointNo 3 gives "Analog Input-3".
            param.CellValue = "Analog Input-" + pointNo;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "OT";
            param.CellValue = "Analog Input";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "START";
            param.CellValue = pointNo.ToString();
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = param.CellValue;
            // START and NPOINTS carry Type attributes key1 and key2 in the XML; START equals the
            // channel number, and NPOINTS is fixed at one point.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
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
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            /************************ Dynamic Parameters   Start ****************************************************/
            param = new Parameter();
            // Most entries between the Dynamic markers have grid position -1 and start read-only.
            // DBAND and EVENT are the exceptions, with positions 4 and 5 and editable cells.
            param.Key = "DBTIME";
            param.CellValue = "8";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Debounce Time(8-20 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = "0";
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Accepts 0 to 4294967295 (2^32 minus 1), computed as a double.
            param.DisplayList.Add(new TextBoxRange(0, Math.Pow(2, 32) - 1));
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = "Disable";
            // For combo boxes the cell shows the label (Disable) while the XML holds the paired
            // value (0), so CellValue and XmlInnerText are set separately.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Pulse Mode";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ONTIME";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Pulse Duration (0 – 300000 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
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
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NUMCHTR";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 50));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Chatters (1 – 50)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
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
            param.XmlIndex = xmlIndex++;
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
            param.XmlIndex = xmlIndex++;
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
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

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
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENEP";
            // ENEP stores 1 with display True, while ENFB below stores 0 with display False.
            param.CellValue = "True";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Event Point";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENFB";
            param.CellValue = "False";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Feedback";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FBADDR";
            // FBADDR shows the text Select while its XML value is 0.
            param.CellValue = "Select";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Feedback Address";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "CMDTOUT";
            param.CellValue = "100";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Command Timeout(40 - 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            /************************ Dynamic Parameters   End ****************************************************/

            param = new Parameter();
            // Editable from 1 to 3600. Outside load mode, ModifyParameter copies an accepted
            // change here to every other row on the card.
            param.Key = "POLINT";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 3600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling Interval(1 - 3600 sec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MINEU";
            param.CellValue = "0";
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // MINEU and MAXEU accept -4294967294 (2^32 minus 2, negated) to 4294967295, with
            // defaults 0 and 4096. ModifyParameter adds the check that Min does not exceed Max.
            param.DisplayList.Add(new TextBoxRange(-Math.Pow(2, 32) + 2, Math.Pow(2, 32) - 1));
            param.IsHeading = false;
            param.HeaderText = "Min Engg. Unit";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAXEU";
            param.CellValue = "4096";
            param.IsCellEnabled = true;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-Math.Pow(2, 32) + 2, Math.Pow(2, 32) - 1));
            param.IsHeading = false;
            param.HeaderText = "Max Engg. Unit";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = "";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            // The XML value is fixed at 3 whatever gpc the row was built with, and the cell shows
            // nothing.
            param.XmlInnerText = "3";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAG";
            // Point number 65534 marks the diagnostic row: DIAG becomes 1 and rowType DIAGNOSTIC.
            // Every other number gives 0 and NORMAL.
            if (pointNo == 65534)
            {
                param.CellValue = "1";
                rowType = RowType.DIAGNOSTIC;
            }
            else
            {
                param.CellValue = "0";
                rowType = RowType.NORMAL;
            }

            param.IsHeading = false;
            param.HeaderText = "DIAG";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Heading rows get XmlIndex -1 and an empty node name, which keeps them out of the XML
            // order; their Parameters key is the heading text itself.
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingGeneral;
            param.XmlInnerText = String.Empty;
            param.RowColIndex = rowColIndexTable[HeadingGeneral];
            param.XmlIndex = -1;
            param.XmlNodeName = String.Empty;
            param.Key = HeadingGeneral;
            Parameters.Add(HeadingGeneral, param);

            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingLogic;
            param.XmlInnerText = String.Empty;
            param.RowColIndex = rowColIndexTable[HeadingLogic];
            param.XmlIndex = -1;
            param.XmlNodeName = String.Empty;
            param.Key = HeadingLogic;
            Parameters.Add(HeadingLogic, param);
        }
        /// <summary>
        /// Returns false when validation or the Min/Max EU check fails, leaving the parameter's
        /// value unchanged; otherwise stores the new value and returns true. In LOAD mode the EU
        /// checks, the polling copy and the grid refreshes are all skipped.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Converts the incoming value to its XML form before any check, so validation and
            // storage both work on the XML value.
            newXmlValue = param.GetXmlValue(newXmlValue);
            // Grid rows are zero-based while PNO starts at 1, so PNO 3 refers to grid row 2.
            int rowNo = Convert.ToInt32(((Parameter)Parameters["PNO"]).XmlInnerText) - 1;
            DataGridView dataGridView = ((MRTUAIModule)Card).dataGridView;

            // Logic parameters go through modifyLogicParameters first, and its changed list is
            // handed back to the caller. They still pass through the validation and assignment
            // below.
            if (param.Key == "LOGICEN" || param.Key == "NAME" ||
                param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            if (dgvCardFns.ValidateParam(param, newXmlValue))
            {
                if (mode != UpdateType.LOAD)
                {
                    if (param.Key == "POLINT")
                    {
                        // Runs only when PNO is 65534 or less, that is, when rowNo is below 65534.
                        if (rowNo < (65534))
                        {
                            param.CellValue = param.XmlInnerText = newXmlValue;
                            dgvCardFns.changeCellValue(dataGridView, rowNo, param);

                            //To Change the polling interval of UR-Points
                            foreach (MRTUAIRow row in Card.ChildList)
                            {
                                if (((Parameter)Parameters["PNO"]).XmlInnerText != ((Parameter)row.Parameters["PNO"]).XmlInnerText)
                                {
                                    int row_no = Convert.ToInt32(((Parameter)row.Parameters["PNO"]).XmlInnerText);
                                    ((Parameter)row.Parameters["POLINT"]).XmlInnerText = newXmlValue;
                                    ((Parameter)row.Parameters["POLINT"]).CellValue = param.GetDisplayValue(newXmlValue);
                                    // Changes to the other rows are written through the device XML
                                    // controller here and are not added to changedParamList.
                                    devctlr.getDeviceXMLCtrlr().ModifyParameter(row, (Parameter)row.Parameters["POLINT"]);
                                    // Uses the edited row's param, which already holds the new
                                    // value, to refresh the other row's cell; a row with PNO 5 is
                                    // refreshed at grid row 4.
                                    dgvCardFns.changeCellValue(dataGridView, row_no - 1, param);
                                }
                            }
                        }
                    }

                    // Check Min EU should be lesser than Max EU
                    if (param.Key == "MINEU")
                    {
                        double maxEU = Convert.ToDouble(((Parameter)Parameters["MAXEU"]).XmlInnerText);
                        // Equal values pass. With MAXEU 4096, a new MINEU of 5000 shows an error
                        // and returns false without storing.
                        if (Convert.ToDouble(newXmlValue) > maxEU)
                        {
                            MessageBox.Show(Resource.minenggvalueshouldbelesserthanthemaxenggvalue, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }

                    // Check Max EU should be greater than Min EU
                    if (param.Key == "MAXEU")
                    {
                        double minEU = Convert.ToDouble(((Parameter)Parameters["MINEU"]).XmlInnerText);
                        // Mirror check: with MINEU 0, a new MAXEU of -10 is rejected with the same
                        // message.
                        if (Convert.ToDouble(newXmlValue) < minEU)
                        {
                            MessageBox.Show(Resource.minenggvalueshouldbelesserthanthemaxenggvalue, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            // Reached after validation succeeds, whether or not the mode is LOAD; the display text
            // is derived back from the XML value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (mode != UpdateType.LOAD)
            {
                dgvCardFns.changeCellValue(dataGridView, rowNo, param);
            }
            return true;
        }
        /// <summary>
        /// When isModify is false, gives the row a new key and attaches it to the given parent; in
        /// both cases it renames the row from rowNo, so rowNo 4 gives Name Row4.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            if (!isModify)
            {
                // This local devId shadows the field, which keeps the value passed to the
                // constructor.
                String devId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                // Unlike the constructor's key, this one also includes ProtocolType.
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, devId);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            // RowNumber and Name are updated even on modify; rowNum and pointNo keep their
            // constructor values.
            RowNumber = rowNo;
            Name = "Row" + RowNumber;
        }
        #endregion
        /// <summary>
        /// to get row number
        /// </summary>
        private int getRowNo(int pno)
        {
            // Adds a fixed offset of 23; for example, pno 1 gives 24.
            return pno + 23;
        }
    }
}
