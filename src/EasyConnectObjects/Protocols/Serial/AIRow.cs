/*
 * Builds and edits one profile row of an input card under the FRTU_IO protocol. Each constructor
 * takes the card, the row, card and point numbers and the card's gpc value, fills a column-index
 * table, creates the row's parameters, adds logic parameters taken from the card's station, and
 * attaches the row to the card's child list. The column-index table must be filled before the
 * parameters are made, because each parameter looks up its grid column there. After that,
 * ModifyParameter validates a user edit, stores it and writes it to the card's grid row that
 * matches this row's card and point numbers. Save re-keys and re-parents the row and names it
 * after its position.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EasyConnect.Configuration;
    using EasyConnect.GlobalData;

    /// <summary>
    /// Grid and XML model of one input point on a card; point number 0 turns the row into the
    /// card's module-status (diagnostic) row.
    /// </summary>
    internal class AIRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column; -1 means the parameter has no visible column
        /// but still goes to the XML.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        private int rowNum = 0;
        /// <summary>
        /// Point (IO channel) number; 0 selects the module-status variant in InitializeParameters.
        /// </summary>
        private int pointNo = 0;
        /// <summary>
        /// Card number, written as the CNO parameter and matched against the first part of the
        /// grid's point cell.
        /// </summary>
        private int cardNo = 0;

        /// <summary>
        /// Same object as Parent; ModifyParameter reads its dataGridView to find the row to
        /// refresh.
        /// </summary>
        public GenericObject Card;

        /// <summary>
        /// Uses rowNo as the point number too, so row 0 becomes the diagnostic row.
        /// </summary>
        public AIRow(GenericObject card, int rowNo, int cardNum, string devID, int gpc)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);

            rowNum = rowNo;
            pointNo = rowNo;
            RowNumber = rowNo;
            // A gpc of 2 marks the card as digital input; any other value is treated as analog
            // input.
            if (gpc == 2)
            {
                BasicType = GlobalData.BasicTypes.DIGITAL_INPUT;
            }
            else
            {
                BasicType = GlobalData.BasicTypes.ANALOG_INPUT;
            }
            this.Card = card;
            Parent = card;
            IsProfileRow = true;
            this.cardNo = cardNum;
            // InitializeParameters reads rowColIndexTable for every key, so swapping these two
            // calls would throw KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();

            // The cast requires card to be an AIModule, or an InvalidCastException is thrown. TDT
            // is not created by InitializeParameters, so its display list is replaced only after
            // the logic parameters are added, with the list picked by gpc.
            addLogicParameters((Station)((AIModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = AIModule.GetTargetDataTypeList(gpc.ToString());
            // The row registers itself with the card here.
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// This is called when card is either not profiled already or is a new card.
        /// </summary>
        /// <param name="card"></param>
        /// <param name="rowNo"></param>
        /// <param name="cardNum"></param>
        /// <param name="devID"></param>
        /// <param name="pno"></param>
        /// <param name="gpc"></param>
        public AIRow(GenericObject card, int rowNo, int cardNum, string devID, int pno, int gpc)
        {
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");
            ElementType = ElementType.ProfileRow;
            Elementkey = KeyGenerator.CreateKey(ElementType, devID);

            rowNum = rowNo;
            // Unlike the first constructor, the point number comes from pno and may differ from
            // the row's position.
            pointNo = pno;
            RowNumber = rowNo;
            if (gpc == 2)
                BasicType = GlobalData.BasicTypes.DIGITAL_INPUT;
            else
                BasicType = GlobalData.BasicTypes.ANALOG_INPUT;
            Parent = card;
            this.Card = card;
            IsProfileRow = true;
            this.cardNo = cardNum;
            InitRowColIndexTable();
            InitializeParameters();

            addLogicParameters((Station)((AIModule)Parent).nodeObj, true);
            ((Parameter)Parameters["TDT"]).DisplayList.Clear();
            ((Parameter)Parameters["TDT"]).DisplayList = AIModule.GetTargetDataTypeList(gpc.ToString());
            Parent.ChildList.Add(this);
        }
        /***
         * columns for this row is maintained in this structure.
         * ***/
        private void InitRowColIndexTable()
        {
            // Rebuilt on each call, so the table never carries keys from an earlier build.
            rowColIndexTable = new Dictionary<string, int>();
            // Only visible columns take the next value of i, so their order here is their order in
            // the grid.
            int i = 0;
            // Trace: General Settings 0, PNO 1, TAGNAME 2, DESC 3, DBAND 4, SCALE 5, EVENT 6,
            // Logic Settings 7.
            rowColIndexTable.Add("General Settings", i++);
            rowColIndexTable.Add("PNO", i++);
            rowColIndexTable.Add("TAGNAME", i++);
            rowColIndexTable.Add("DESC", i++);
            rowColIndexTable.Add("DBAND", i++);
            rowColIndexTable.Add("SCALE", i++);
            rowColIndexTable.Add("EVENT", i++);
            rowColIndexTable.Add("Logic Settings", i++);
            // Keys from here on get -1 because they have no grid column; each still needs an
            // entry, since the indexer would throw without one.
            rowColIndexTable.Add("INPTTYPE", -1);
            rowColIndexTable.Add("TYPE", -1);
            rowColIndexTable.Add("CNO", -1);
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("GPC", -1);
            rowColIndexTable.Add("SELREQ", -1);
            rowColIndexTable.Add("COMMTYPE", -1);
            rowColIndexTable.Add("ONTIME", -1);
            rowColIndexTable.Add("EVEP", -1);
            rowColIndexTable.Add("ENFB", -1);
            rowColIndexTable.Add("FBADDR", -1);
            rowColIndexTable.Add("CMDTOUT", -1);
        }
        /// <summary>
        /// parameters for AI row.  
        /// </summary>
        public override void InitializeParameters()
        {

            Parameter param;

            int xmlIndexCounter = 0;//to maintain xml index or order of xml row parameters

            //CardNo
            param = new Parameter();
            param.Key = "CNO";
            param.CellValue = cardNo.ToString();
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 8));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Card No.";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key1");

            // Throws KeyNotFoundException if the key was not entered in InitRowColIndexTable.
            param.RowColIndex = rowColIndexTable[param.Key];
            // Each parameter takes the next counter value in the order it is built: CNO 0, PNO 1,
            // NPOINTS 2, TAGNAME 3, DESC 4, TYPE 5, INPTTYPE 6, DBAND 7, and so on up to DIAG 17.
            // Moving a block therefore changes the XML order.
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //IO Channel Number
            param = new Parameter();
            param.Key = "PNO";
            // Point 0 is stored as 65535, which TAGNAME below checks for to detect the
            // module-status row.
            if (pointNo == 0)
                param.CellValue = "65535";
            else
                param.CellValue = pointNo.ToString();
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 8));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IO Channel No.";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //NPOINTS
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "NPoints";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key3");

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //tag name
            param = new Parameter();
            param.Key = "TAGNAME";
            // Reads the PNO parameter added above, so PNO must be created first. Example: card 3,
            // point 0 gives "AI Card-3: Module Status", and card 3, point 5 gives "AI Card-3:
            // Input-5".
            if (((Parameter)Parameters["PNO"]).XmlInnerText == "65535")
                param.CellValue = "AI Card-" + cardNo + ": Module Status";
            else
                param.CellValue = "AI Card-" + cardNo + ": Input-" + pointNo;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Description
            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Type
            param = new Parameter();
            param.Key = "TYPE";
            // Same point-0 test as PNO: the status row is typed Double Indication, and every other
            // point is typed Analog Inputs.
            if (pointNo == 0)
                param.CellValue = "Double Indication";
            else
                param.CellValue = "Analog Inputs";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Input Type
            param = new Parameter();
            param.Key = "INPTTYPE";
            // The cell shows the display text of a combo entry while XmlInnerText below holds its
            // paired value, so "0 - 20 ma" is stored as "1".
            param.CellValue = "0 - 20 ma";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0 - 20 ma", "1"));
            param.DisplayList.Add(new ComboBoxRange("4 - 20 ma", "2"));
            param.DisplayList.Add(new ComboBoxRange("0 - 5 v", "3"));
            param.DisplayList.Add(new ComboBoxRange("0 - 10 v", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Input Type";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //dband
            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = "0";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The allowed dead-band range runs from 0 to 2147483648.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648d));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ONTIME";
            param.CellValue = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Pulse Duration";
            param.XmlInnerText = param.CellValue;
            param.XmlIndex = xmlIndexCounter++;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVEP";
            param.CellValue = "False";
            param.IsHeading = false;
            param.HeaderText = "Enable Event Point";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENFB";
            param.IsHeading = false;
            param.HeaderText = "Enable Feedback";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FBADDR";
            param.CellValue = string.Empty;
            param.IsHeading = false;
            param.HeaderText = "Feedback Address";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMDTOUT";
            param.IsHeading = false;
            param.HeaderText = "Command Timeout(40 - 65535 msec)";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Scale
            param = new Parameter();
            // As with the other combo parameters, CellValue holds the display text and
            // XmlInnerText the stored value; for every scale entry the two are the same string.
            param.Key = "SCALE";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("100", "100"));
            param.DisplayList.Add(new ComboBoxRange("10", "10"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("0.1", "0.1"));
            param.DisplayList.Add(new ComboBoxRange("0.01", "0.01"));
            param.DisplayList.Add(new ComboBoxRange("0.001", "0.001"));
            param.DisplayList.Add(new ComboBoxRange("0.0001", "0.0001"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Event
            param = new Parameter();
            param.Key = "EVENT";
            // Display "False" pairs with stored "0" in the combo list.
            param.CellValue = "False";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Event";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //GPC
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            // Only the XML value is set here; the cell stays empty. The status row gets 2 and
            // input points get 4.
            if (pointNo == 0)
                param.XmlInnerText = "2";
            else
                param.XmlInnerText = "4";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //DIAG
            param = new Parameter();
            param.Key = "DIAG";
            // Besides the DIAG value, this sets rowType, so point 0 gives a DIAGNOSTIC row and any
            // other point a NORMAL row.
            if (pointNo == 0)
            {
                param.CellValue = "1";
                rowType = GlobalData.RowType.DIAGNOSTIC;
            }
            else
            {
                param.CellValue = "0";
                rowType = GlobalData.RowType.NORMAL;
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DIAG";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCounter++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Heading General Settings
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "General Settings";
            param.XmlInnerText = String.Empty;
            param.RowColIndex = rowColIndexTable["General Settings"];
            // Headings have XmlIndex -1 and an empty node name, and they do not use
            // xmlIndexCounter, so the XML indexes of real parameters stay unbroken.
            param.XmlIndex = -1;
            param.XmlNodeName = String.Empty;
            param.Key = "General Settings";
            Parameters.Add("General Settings", param);

            //Heading Logic Settings
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "Logic Settings";
            param.XmlInnerText = String.Empty;
            param.RowColIndex = rowColIndexTable["Logic Settings"];
            param.XmlIndex = -1;
            param.XmlNodeName = String.Empty;
            param.Key = "Logic Settings";
            Parameters.Add("Logic Settings", param);
        }
        /// <summary>
        /// Called when user has modified a parameter; validates it and updates the grid.
        /// </summary>
        /// <param name="param">modified parameter</param>
        /// <param name="newXmlValue">new value</param>
        /// <returns>true success</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, 
            out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Turns the entered value into its XML form first, so the validation and stored text
            // below both use the XML value.
            newXmlValue = param.GetXmlValue(newXmlValue);

            // Fallback grid row is the point number minus one, for example PNO 5 gives row 4. This
            // is used when no grid cell matches below; Convert.ToInt32 throws if PNO is not
            // numeric.
            int rIndex = (Convert.ToInt32(((Parameter)Parameters["PNO"]).XmlInnerText)) - 1;

            DataGridView dgv = null;
            
            // Searches the card's grid for the row showing this point, stopping at the first
            // match.
            if (Card != null)
            {
                dgv = ((AIModule)Card).dataGridView;

                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    DataGridViewRow row = dgv.Rows[i];
                    string[] point = null;

                    if (row.Cells[0].Value != null)
                    {
                        // A cell such as "3.5" splits into card 3 and point 5, and both must equal
                        // CNO and PNO.
                        point = row.Cells[0].Value.ToString().Split('.');

                        if (point.Length == 2)
                        {
                            if ((((Parameter)Parameters["PNO"]).XmlInnerText.ToString() == point[1])
                                && (((Parameter)Parameters["CNO"]).XmlInnerText.ToString() == point[0]))
                            {
                                rIndex = row.Index;
                                break;
                            }
                        }
                        else
                        {
                            // A cell without exactly one dot is compared as a whole against PNO
                            // only.
                            if (((Parameter)Parameters["PNO"]).XmlInnerText.ToString() == row.Cells[0].Value.ToString())
                            {
                                rIndex = row.Index;
                                break;
                            }
                        }
                    }
                }
            }

            // Edits to these three keys are also passed to modifyLogicParameters before
            // validation, and whatever it returns is added to changedParamList.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // On a failed check nothing is stored on the parameter and the method returns false.
            if (dgvCardFns.ValidateParam(param, newXmlValue) == true)
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                
                // While loading, only the parameter model is updated; otherwise the new value is
                // also pushed to the grid cell at rIndex.
                if (mode != UpdateType.LOAD)
                {
                    dgvCardFns.changeCellValue(dgv, rIndex, param);
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Set parent, call parent's add child method.
        /// </summary>
        /// <param name="parent">parent of this row</param>
        /// <param name="rowNo">row number in the list of GenericObjects</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // A new save gets a fresh key built from the parent's device ID and this row's
            // protocol type, and the row is added to the parent's child list. A modify keeps the
            // existing key and parent.
            if (isModify == false)
            {
                string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devID);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // Runs for both new and modified saves, so the row always takes its new position;
            // rowNo 4 gives RowNumber 4 and Name "Row4".
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }
    }
}
