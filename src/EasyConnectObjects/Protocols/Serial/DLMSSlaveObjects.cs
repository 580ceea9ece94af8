/*
 * Builds and maintains the editable parameter set of one DLMS slave object inside a station's
 * configuration tree. Each Parameter carries a display value, an XML value, a grid index from
 * rowColIndexTable, and a sequential XML index and node name. The constructor fills
 * rowColIndexTable before InitializeParameters, because every parameter looks its key up in that
 * table, and both walk the same association numbers taken from the station's Association children.
 * ModifyParameter keeps dependent parameters consistent when the interface class, data type or
 * profile data source changes, and returns the parameters it touched to the caller.
 * AddPermForAddedAssociation and removePermForAddedAssociation grow and shrink the per-association
 * PERM parameters while keeping XML indexes contiguous, and the GetNext methods return the lowest
 * free number among child objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.IO.Ports;
using System.Collections.Concurrent;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols.Serial;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Parameters and ChildList come from GenericObject; this class fills Parameters and reads
    /// ChildList to number capture objects and SAP lists.
    /// </summary>
    public class DLMSSlaveObjects : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid row/column index. SNAME, HISTORY, STLEN and every
        /// PERM key get -1 instead of a counted position. The table is built in the constructor,
        /// extended by AddPermForAddedAssociation and shrunk by removePermForAddedAssociation.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Given at construction and also used for the display Name, so object 3 is named Object3.
        /// </summary>
        public int ObjectNo;
        private int noOfAssociations;
        /// <summary>
        /// Its Association children supply the PERM keys, and it is read again on every
        /// getAssociationNoList call.
        /// </summary>
        Station objStation;
       
        public DLMSSlaveObjects(Station station, int objctNo, int noOfAssociations)
        {
            ProtocolType = ProtocolList.getProtocol("DLMSSlave");
            ProtocolName = ProtocolList.getProtocolName("DLMSSlave");
            ElementType = ElementType.Object;
            ObjectNo = objctNo;
            Name = "Object" + ObjectNo;
            // The station must be stored before InitRowColIndexTable and InitializeParameters run,
            // since both walk its ChildList through getAssociationNoList.
            objStation = station;
            this.noOfAssociations = noOfAssociations;            
            // The table comes first: every parameter created in InitializeParameters reads its
            // RowColIndex with the indexer, which throws KeyNotFoundException for a key not added
            // here.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Initializes Row Index for each parameter table for a particular protocol
        /// </summary>
        private void InitRowColIndexTable()
        {
            // count is post-incremented only for keys that get a grid position, so OBIS gets 0,
            // VER 1, ICLASS 2 and so on up to DESC at 14, and the -1 entries consume no number.
            // Dictionary.Add throws ArgumentException on a duplicate key, so two associations with
            // the same number make construction fail.
            rowColIndexTable = new Dictionary<string, int>();

            int count = 0;
            rowColIndexTable.Add("OBIS", count++);
            rowColIndexTable.Add("SNAME", -1);
            rowColIndexTable.Add("VER", count++);
            rowColIndexTable.Add("HISTORY", -1);
            rowColIndexTable.Add("ICLASS", count++);
            rowColIndexTable.Add("DTYPE", count++);
            rowColIndexTable.Add("SCALAR", count++);
            rowColIndexTable.Add("UNIT", count++);
            rowColIndexTable.Add("STTYPE", count++);
            rowColIndexTable.Add("PRFDS", count++);
            rowColIndexTable.Add("CPERIOD", count++);
            rowColIndexTable.Add("USEMASCAP", count++);
            rowColIndexTable.Add("SORTMETH", count++);
            rowColIndexTable.Add("MAXENT", count++);
            rowColIndexTable.Add("CLKBASE", count++);
            rowColIndexTable.Add("DLEN", count++);
            rowColIndexTable.Add("DESC", count++);
            rowColIndexTable.Add("STLEN", -1);
            string key = "PERM";
            // One PERM entry per association, so associations 1 and 2 give PERM1 and PERM2;
            // InitializeParameters creates matching parameters from the same list.
            foreach (int assnNo in getAssociationNoList())
            {
                rowColIndexTable.Add(key + assnNo, -1);
            }
        }
        
        /// <summary>
        /// Initialize parameters list with default values
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // xmlIndex and xmlNodeCount advance together after every parameter, so each node name
            // is P plus XmlIndex plus one (OBIS is index 0 and P1). The XML order (OBIS, SNAME,
            // VER, HISTORY, ICLASS, DTYPE, DLEN, ...) differs from the grid order in
            // rowColIndexTable, so the two indexes are not interchangeable.
            int xmlIndex = 0;
            int xmlNodeCount = 1;

            //Object Identifier
            param = new Parameter();
            param.Key = "OBIS";
            param.CellValue = "0.0.0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESSV6;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Identifier";

            // Except for DTYPE and USEMASCAP, the initial XML value is the display text copied as
            // is.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Short Name
            param = new Parameter();
            param.Key = "SNAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Short Name";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Version
            param = new Parameter();
            param.Key = "VER";
            param.CellValue = "0";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Version"; ;

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //History
            param = new Parameter();
            param.Key = "HISTORY";
            param.CellValue = "0";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "History";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Interface Class
            param = new Parameter();
            param.Key = "ICLASS";
            param.CellValue = "1";     //Data

            // ModifyParameter switches on these class values to enable, disable and reset the
            // dependent parameters.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));   //Data
            param.DisplayList.Add(new ComboBoxRange("3"));   //Register
            param.DisplayList.Add(new ComboBoxRange("4"));   //Extended Register
            param.DisplayList.Add(new ComboBoxRange("5"));   //Demand Register
            param.DisplayList.Add(new ComboBoxRange("7"));   //Profile Generic
            param.DisplayList.Add(new ComboBoxRange("8"));   //Clock
            param.DisplayList.Add(new ComboBoxRange("17"));  //Capture Object
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Interface Class";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Data Type
            param = new Parameter();
            param.Key = "DTYPE";
            param.CellValue = "Double Long";     //Double Long

            param.DisplayControl = GridViewControlType.COMBOBOX;
            FillParameterDisplayList(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";

            // Display and XML differ here: "Double Long" is the display text of the list entry
            // whose XML value is "5", added by FillParameterDisplayList just above.
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //DLEN
            param = new Parameter();
            param.Key = "DLEN";
            param.CellValue = "1";

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            // Disabled by default; ModifyParameter enables it only when DTYPE becomes 9 or 10, and
            // otherwise fixes its value from the data type.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Length";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Scaler
            param = new Parameter();
            param.Key = "SCALAR";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-127, 127));
            // SCALAR, UNIT, STTYPE, PRFDS, CPERIOD, SORTMETH, MAXENT, CLKBASE and USEMASCAP start
            // disabled because the default class 1 enables only DTYPE; an ICLASS change in
            // ModifyParameter turns the relevant ones on.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Scaler";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Unit
            param = new Parameter();
            param.Key = "UNIT";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Unit";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Status Type
            param = new Parameter();
            param.Key = "STTYPE";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("NULL Data", "0"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned Double Long", "6"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned", "17"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned Long", "18"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned Long64", "21"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Status Type";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //STLEN
            param = new Parameter();
            param.Key = "STLEN";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Status Length";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Profile Generic Source
            param = new Parameter();
            param.Key = "PRFDS";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Empty by default; ModifyParameter sets it to Database ("2") whenever the class
            // changes to 7.
            param.DisplayList.Add(new ComboBoxRange("Buffer", "1"));
            param.DisplayList.Add(new ComboBoxRange("Database", "2"));

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Profile Data Source";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Capture Period
            param = new Parameter();
            param.Key = "CPERIOD";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 200000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Capture Period";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //Sort Method
            param = new Parameter();
            param.Key = "SORTMETH";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            // FIFO with XML value 1 is the only choice, and ModifyParameter writes exactly that
            // pair when the class becomes 7.
            param.DisplayList.Add(new ComboBoxRange("FIFO", "1"));
            
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Sort Method";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();
            Parameters.Add(param.Key, param);

            //Max Entries
            param = new Parameter();
            param.Key = "MAXENT";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 5000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Max Entries";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //CLKBASE
            param = new Parameter();
            param.Key = "CLKBASE";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.DisplayList.Add(new ComboBoxRange("3"));
            param.DisplayList.Add(new ComboBoxRange("4"));
            param.DisplayList.Add(new ComboBoxRange("5"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Clock Base";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //DESC
            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);

            //PERM
            foreach (int associationNo in getAssociationNoList())
            {
                // One PERM parameter per association, placed after DESC in XML order, so with two
                // associations they take XmlIndex 17 and 18 (P18, P19). The default is the
                // access-right value of class "1", matching the default ICLASS.
                param = new Parameter();
                param.Key = "PERM" + associationNo;
                param.CellValue = DLMSSlaveAccessRights.GetAccessRightValue("1");

                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Permissions";

                param.XmlInnerText = param.CellValue;
                param.XmlAttributes.Add("Type", param.Key);
                param.RowColIndex = rowColIndexTable[param.Key];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + xmlNodeCount++.ToString();

                Parameters.Add(param.Key, param);
            }
            
            //USEMASCAP
            param = new Parameter();
            // Created last, so its XmlIndex is 17 plus the number of associations;
            // AddPermForAddedAssociation later appends new PERM parameters after it.
            param.Key = "USEMASCAP";
            param.CellValue = "No";

            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Use Capture Object from meter";

            // Unlike the other parameters, the XML value is looked up through GetXmlValue from the
            // display text rather than copied.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeCount++.ToString();

            Parameters.Add(param.Key, param);     
        }

        /// <summary>
        /// Fills the data-type combo with display/XML pairs. The XML values are what
        /// ModifyParameter's DTYPE branch and getDataTypeList compare against, e.g. Visible String
        /// is "10" and Date Time "25".
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            param.DisplayList.Add(new ComboBoxRange("Boolean", "3"));
            param.DisplayList.Add(new ComboBoxRange("Bit String", "4"));
            param.DisplayList.Add(new ComboBoxRange("Double Long", "5"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned Double Long", "6"));
            param.DisplayList.Add(new ComboBoxRange("Floating Point", "7"));
            param.DisplayList.Add(new ComboBoxRange("Octet String", "9"));
            param.DisplayList.Add(new ComboBoxRange("Visible String", "10"));
            param.DisplayList.Add(new ComboBoxRange("BCD", "13"));
            param.DisplayList.Add(new ComboBoxRange("Integer", "15"));
            param.DisplayList.Add(new ComboBoxRange("Long", "16"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned", "17"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned Long", "18"));
            param.DisplayList.Add(new ComboBoxRange("Long64", "20"));
            param.DisplayList.Add(new ComboBoxRange("Unsigned Long64", "21"));
            param.DisplayList.Add(new ComboBoxRange("Enum", "22"));
            param.DisplayList.Add(new ComboBoxRange("Real32", "23"));
            param.DisplayList.Add(new ComboBoxRange("Real64", "24"));
            param.DisplayList.Add(new ComboBoxRange("Date Time", "25"));
            param.DisplayList.Add(new ComboBoxRange("Date", "26"));
            param.DisplayList.Add(new ComboBoxRange("Time", "27"));
        }

        /// <summary>
        /// Adds the created object to the parent node
        /// </summary>
        /// <param name="parent">Parent or collection node</param>
        /// <param name="isModify">True - Modifying existing operation, False - New operation</param>
        public void Save(GenericObject parent, bool isModify)
        {
            // Only a new object gets a generated key and joins the parent's ChildList; with
            // isModify true the method does nothing.
            if (!isModify)
            {
                // The object key is derived from the device ID taken from the parent's Elementkey.
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                
                this.Parent = parent;
                parent.ChildList.Add(this);
            }        
        }

        /// <summary>
        /// Updates the parameter value in parameter list and Returns the effected parameter list
        /// </summary>
        /// <param name="param">Parameter</param>
        /// <param name="newXmlValue">New Xml value</param>
        /// <param name="changedParamList">Out - The effected parameters by updating the concerned parameter</param>
        /// <returns>True - Successful</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Both values of the edited parameter are set first, so the branches below see the new
            // value in param.XmlInnerText. changedParamList collects only dependents, never param
            // itself, and the method returns true on every path.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "ICLASS")
            {   // 1-Data, 3-Register, 4-Extended Register, 5-Demand Register, 7-Profile Generic, 8-Clock, 17-Capture Object
                // Eleven dependents are fetched; each cast assumes InitializeParameters created
                // that key.
                Parameter dType = (Parameter)Parameters["DTYPE"];
                Parameter scaler = (Parameter)Parameters["SCALAR"];
                Parameter unit = (Parameter)Parameters["UNIT"];
                Parameter stTyp = (Parameter)Parameters["STTYPE"];
                Parameter CPeriod = (Parameter)Parameters["CPERIOD"];
                Parameter sortmeth = (Parameter)Parameters["SORTMETH"];
                Parameter maxEntries = (Parameter)Parameters["MAXENT"];
                Parameter clkBase = (Parameter)Parameters["CLKBASE"];
                Parameter prfDS = (Parameter)Parameters["PRFDS"];
                Parameter dLen = (Parameter)Parameters["DLEN"];
                Parameter useMaCap = (Parameter)Parameters["USEMASCAP"];
                // Every dependent except DLEN is disabled, and PRFDS is emptied in every mode,
                // LOAD included, so the branches below only switch cells back on. Because of this
                // clearing, a PRFDS value applied before ICLASS is replaced when ICLASS is
                // applied.
                useMaCap.IsCellEnabled = prfDS.IsCellEnabled = clkBase.IsCellEnabled = maxEntries.IsCellEnabled = sortmeth.IsCellEnabled = CPeriod.IsCellEnabled = stTyp.IsCellEnabled = unit.IsCellEnabled = scaler.IsCellEnabled = dType.IsCellEnabled = false;
                prfDS.CellValue = string.Empty;
                prfDS.XmlInnerText = string.Empty;

                // A value outside the listed classes leaves all these dependents disabled.
                if (newXmlValue == "1")         //DATA
                {
                    dType.IsCellEnabled = true;
                }
                else if (newXmlValue == "3")    //Register
                {
                    dType.IsCellEnabled = scaler.IsCellEnabled = unit.IsCellEnabled = true;
                }
                else if (newXmlValue == "4")    //Extended Register
                {
                    dType.IsCellEnabled = scaler.IsCellEnabled = unit.IsCellEnabled = stTyp.IsCellEnabled = true;
                }
                else if (newXmlValue == "5")    //Demand Register
                {
                    dType.IsCellEnabled = scaler.IsCellEnabled = unit.IsCellEnabled = stTyp.IsCellEnabled = true;
                }
                else if (newXmlValue == "7")    //Profile Generic
                {
                    CPeriod.IsCellEnabled = sortmeth.IsCellEnabled = maxEntries.IsCellEnabled = prfDS.IsCellEnabled = useMaCap.IsCellEnabled = true;
                    sortmeth.CellValue = "FIFO";
                    sortmeth.XmlInnerText = "1";

                    // PRFDS was emptied above, so this test always holds here and class 7 starts
                    // on Database. The "2" branch then disables capture period and max entries and
                    // sets max entries to 0.
                    if (prfDS.XmlInnerText == string.Empty)
                    {
                        prfDS.XmlInnerText = "2";
                        prfDS.CellValue = "Database";
                    }

                    if (prfDS.XmlInnerText == "2")
                    {
                        CPeriod.IsCellEnabled = maxEntries.IsCellEnabled = false;
                        maxEntries.XmlInnerText = maxEntries.CellValue = "0";
                    }
                    else if (prfDS.XmlInnerText == "1")
                    {
                        CPeriod.IsCellEnabled = maxEntries.IsCellEnabled = true;
                    }
                }
                else if (newXmlValue == "8")    //Clock
                {
                    clkBase.IsCellEnabled = true;
                }

                // In LOAD mode only the enabled flags and the class-7 defaults above change, and
                // the other stored values survive. Otherwise every disabled dependent is reset so
                // no value from the previous class remains.
                if (mode != UpdateType.LOAD)
                {
                    // A disabled data type also forces DLEN back to 1 and disabled. For example,
                    // switching from class 1 with a Visible String of length 20 to class 7 clears
                    // DTYPE and sets DLEN to 1.
                    if (!dType.IsCellEnabled)
                    {
                        dType.XmlInnerText = dType.CellValue = string.Empty;
                        dLen.CellValue = dLen.XmlInnerText = "1";
                        dLen.IsCellEnabled = false;
                    }

                    if (!scaler.IsCellEnabled)
                        scaler.XmlInnerText = scaler.CellValue = string.Empty;

                    if (!unit.IsCellEnabled)
                        unit.XmlInnerText = unit.CellValue = string.Empty;

                    if (!stTyp.IsCellEnabled)
                        stTyp.XmlInnerText = stTyp.CellValue = string.Empty;

                    if (!CPeriod.IsCellEnabled)
                        CPeriod.XmlInnerText = CPeriod.CellValue = string.Empty;

                    if (!sortmeth.IsCellEnabled)
                        sortmeth.XmlInnerText = sortmeth.CellValue = string.Empty;

                    // Max entries keeps the 0 written for class 7 with Database. For every other
                    // class PRFDS is empty at this point, so the condition holds and max entries
                    // is cleared.
                    if (!maxEntries.IsCellEnabled && newXmlValue != "7" && prfDS.XmlInnerText != "2")
                        maxEntries.XmlInnerText = maxEntries.CellValue = string.Empty;


                    if (!clkBase.IsCellEnabled)
                        clkBase.XmlInnerText = clkBase.CellValue = string.Empty;

                    // PERM values are recomputed for every association: class 7 gets one fixed
                    // string, and any other class gets the value DLMSSlaveAccessRights returns for
                    // that class number. They reach changedParamList only outside LOAD.
                    foreach(int associationNo in getAssociationNoList())
                    {
                        int assNo = associationNo;
                        string key = "PERM"+ assNo;
                        Parameter perm = (Parameter)Parameters[key];
                        if (newXmlValue == "7")
                        {
                            perm.XmlInnerText = perm.CellValue = "01110101010101010101";
                        }
                        else
                        {
                            perm.XmlInnerText = perm.CellValue = DLMSSlaveAccessRights.GetAccessRightValue(newXmlValue);
                        }
                        changedParamList.Add(perm);
                    }

                }
                // The eleven dependents are reported in every mode, whether or not their value
                // changed.
                changedParamList.Add(dType);
                changedParamList.Add(scaler);
                changedParamList.Add(unit);
                changedParamList.Add(stTyp);
                changedParamList.Add(CPeriod);
                changedParamList.Add(sortmeth);
                changedParamList.Add(maxEntries);
                changedParamList.Add(clkBase);
                changedParamList.Add(prfDS);
                changedParamList.Add(dLen);
                changedParamList.Add(useMaCap);                
            }
            else if (param.Key == "DTYPE")
            {
                // DLEN is editable only for the two string types, and fixed-size types get a fixed
                // length, e.g. Date gives 5 and Time 4. All remaining types give 1 with the cell
                // disabled, and DLEN is the only parameter reported back.
                Parameter dLen = (Parameter)Parameters["DLEN"];

                if (newXmlValue == "9" || newXmlValue == "10")  //Octet string or Visible String
                    dLen.IsCellEnabled = true;
                else if (newXmlValue == "25")   //Date Time
                {
                    dLen.IsCellEnabled = false;
                    dLen.XmlInnerText = dLen.CellValue = "12";
                }
                else if (newXmlValue == "26")   //Date
                {
                    dLen.IsCellEnabled = false;
                    dLen.XmlInnerText = dLen.CellValue = "5";
                }
                else if (newXmlValue == "27")   //Time
                {
                    dLen.IsCellEnabled = false;
                    dLen.XmlInnerText = dLen.CellValue = "4";
                }
                else
                {
                    dLen.IsCellEnabled = false;
                    dLen.XmlInnerText = dLen.CellValue = "1";
                }
                changedParamList.Add(dLen);
            }
            else if (param.Key == "PRFDS")  
            {
                // The test uses param.XmlInnerText, already set to newXmlValue at the top.
                // Database ("2") disables capture period and max entries and forces max entries to
                // 0, while capture period keeps its value; Buffer ("1") re-enables both. Any other
                // value changes nothing but still reports the two parameters.
                Parameter cPeriod = (Parameter)Parameters["CPERIOD"];
                Parameter maxEntries = (Parameter)Parameters["MAXENT"];

                if (param.XmlInnerText == "2")
                {
                    cPeriod.IsCellEnabled = maxEntries.IsCellEnabled = false;
                    maxEntries.XmlInnerText = maxEntries.CellValue = "0";

                    // PERM strings are rewritten only outside LOAD; the Database and Buffer
                    // strings differ only in their first two characters.
                    if(mode != UpdateType.LOAD)
                    {
                        foreach(int associationNo in getAssociationNoList())
                        {
                            int assNo = associationNo;
                            string key = "PERM" + assNo;
                            Parameter perm = (Parameter)Parameters[key];
                            perm.XmlInnerText = perm.CellValue = "01110101010101010101";
                            changedParamList.Add(perm);
                        }
                    }
                }
                else if (param.XmlInnerText == "1")
                {
                    cPeriod.IsCellEnabled = maxEntries.IsCellEnabled = true;

                    if (mode != UpdateType.LOAD)
                    {
                        foreach (int associationNo in getAssociationNoList())
                        {
                            int assNo = associationNo;
                            string key = "PERM" + assNo;
                            Parameter perm = (Parameter)Parameters[key];
                            perm.XmlInnerText = perm.CellValue = "10110101010101010101";
                            changedParamList.Add(perm);
                        }
                    }
                }
                changedParamList.Add(maxEntries);
                changedParamList.Add(cPeriod);
            }

            return true;
        }

        /// <summary>
        /// Returns the smallest positive number not used by any DLMSSlaveCaptureObjects child,
        /// scanning ChildList once per candidate and ignoring other child types. With capture
        /// objects numbered 1, 2 and 4 it tries 1 and 2, finds 3 free and returns 3; with none it
        /// returns 1.
        /// </summary>
        public int GetNextCaptureObjectNo()
        {
          int  CaptureObjectNo = 0; 
            bool islabelAvailable = true;
            while (islabelAvailable)
            {

                CaptureObjectNo++;

                islabelAvailable = false;
                foreach (GenericObject assigndAssociation in this.ChildList)  
                {
                  
                    if (assigndAssociation is DLMSSlaveCaptureObjects )
                    {
                        if (((DLMSSlaveCaptureObjects )assigndAssociation).CaptureObjectNo == CaptureObjectNo )
                        {
                            islabelAvailable = true;
                            break;
                        }
                    }
                }              
            }
            return CaptureObjectNo;
         

        }

        /// <summary>
        /// Same search as GetNextCaptureObjectNo over DLMSSlaveSAPList children and their SAPNo.
        /// Gaps are reused before higher numbers, so with SAPs 1 and 3 left after removing 2, the
        /// next call returns 2.
        /// </summary>
        public int GetNextSAPNo()
        {
            int SAPNo = 0;
            bool islabelAvailable = true;
            while (islabelAvailable)
            {

                SAPNo++;

                islabelAvailable = false;
                foreach (GenericObject assigndAssociation in this.ChildList)
                {

                    if (assigndAssociation is DLMSSlaveSAPList)
                    {
                        if (((DLMSSlaveSAPList)assigndAssociation).SAPNo == SAPNo)
                        {
                            islabelAvailable = true;
                            break;
                        }
                    }
                }
            }
            return SAPNo;

        }

        /// <summary>
        /// Works on obj, not on this instance. The key goes into obj's row/column table with -1
        /// like the PERM keys of InitRowColIndexTable, and Dictionary.Add throws ArgumentException
        /// if obj already has that key.
        /// </summary>
        public void AddPermForAddedAssociation(DLMSSlaveObjects obj,string paramKey)
        {
            
            obj.rowColIndexTable.Add(paramKey, -1);

            Parameter param = new Parameter();
            param.Key = paramKey;
            // The default mirrors ModifyParameter: class 7 takes the Buffer or Database string
            // from PRFDS, and other classes take the access-right value for their class. For class
            // 7 with a PRFDS that is neither 1 nor 2, CellValue is not assigned and keeps whatever
            // a new Parameter holds.
            if (((Parameter)obj.Parameters["ICLASS"]).XmlInnerText == "7")
            {
                if (((Parameter)obj.Parameters["PRFDS"]).XmlInnerText == "1")
                {
                    param.CellValue = "10110101010101010101";
                }
                else if (((Parameter)obj.Parameters["PRFDS"]).XmlInnerText == "2")
                {
                    param.CellValue = "01110101010101010101";
                }
            }
            else
            {
                param.CellValue = DLMSSlaveAccessRights.GetAccessRightValue(((Parameter)obj.Parameters["ICLASS"]).XmlInnerText);
            }

            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Permissions";

            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            // Looks up obj's table, where the key was added above.
            param.RowColIndex = obj.rowColIndexTable[param.Key];
            // Appended at the end of the XML order, after USEMASCAP. With indexes running 0 to
            // Count-1, 19 parameters (one association) give XmlIndex 19 and node P20.
            param.XmlIndex = obj.Parameters.Count;
            param.XmlNodeName = "P" + (obj.Parameters.Count + 1);

            obj.Parameters.Add(param.Key, param);

        }

        public void removePermForAddedAssociation(DLMSSlaveObjects obj, string paramKey)
        {
            // The removed parameter's XmlIndex is read before removal, and the loop then moves
            // every later parameter down by one so node names stay index plus one. Removing
            // XmlIndex 17 from 20 parameters leaves 19: 18 becomes 17, 19 becomes 18, and the loop
            // stops when paraIndex reaches 19; removing the last index skips the loop.
            int paraIndex = ((Parameter)obj.Parameters[paramKey]).XmlIndex;
            obj.rowColIndexTable.Remove(paramKey);
            obj.Parameters.Remove(paramKey);

            // The loop relies on the remaining indexes being contiguous from paraIndex+1 upward
            // and ends only when paraIndex equals Count. One pass over Values may shift several
            // parameters, since paraIndex advances inside it.
            while (paraIndex != obj.Parameters.Count)
            {
                foreach (Parameter param in obj.Parameters.Values)
                {
                    if (param.XmlIndex == paraIndex+1)
                    {
                        param.XmlIndex = paraIndex;
                        param.XmlNodeName = "P" + (paraIndex + 1);
                        paraIndex++;
                    }
                }
            }
        }

        private List<int> getAssociationNoList()
        {
            // Collects AsociationNo from each Association child of the station, in ChildList
            // order; an empty list means no PERM parameters. The cast assumes every child with
            // ElementType.Association is a DLMSSlaveAssociation.
            List<int> associationNoList = new List<int>();

            foreach (GenericObject child in  objStation.ChildList)
            {
                if (child.ElementType == ElementType.Association)
                {
                    associationNoList.Add(((DLMSSlaveAssociation)child).AsociationNo);
                }
            }

            return associationNoList;
        }

        /// <summary>
        /// Returns new copies of the DatatypeList entries allowed for the GPC value: 1 or 2 keeps
        /// only Boolean, 3 or 4 the thirteen types listed below, 5 or 6 the six string and
        /// date/time types, and any other value gives an empty list. Entries keep their input
        /// order, and every element must be a ComboBoxRange or the foreach cast throws
        /// InvalidCastException.
        /// </summary>
        public ArrayList getDataTypeList(ArrayList DatatypeList,string GPC)
        {
           
            ArrayList arrTempdatatype = new ArrayList();

            if (GPC == "1" || GPC == "2")
            {
                foreach (ComboBoxRange temp in DatatypeList)
                {
                    // Boolean
                    if (temp.xmlText == "3")
                    {
                        arrTempdatatype.Add(new ComboBoxRange(temp.displayText, temp.xmlText));
                    }
                }

            }

            if (GPC == "3" || GPC == "4")
            {
                foreach (ComboBoxRange temp in DatatypeList)
                {
                    // Double Long  , Unsigned Double Long , Floating Point ,  BCD , Integer ,Long ,Unsigned,Unsigned Long ,Long 64,Unsigned Long64,Enum,Real32,Real64
                    if (temp.xmlText == "5" || temp.xmlText == "6" || temp.xmlText == "7" || temp.xmlText == "13" || temp.xmlText == "15" || temp.xmlText == "16" || temp.xmlText == "17" || temp.xmlText == "18" || temp.xmlText == "20" || temp.xmlText == "21" || temp.xmlText == "22" || temp.xmlText == "23" || temp.xmlText == "24")
                    {
                        arrTempdatatype.Add(new ComboBoxRange(temp.displayText, temp.xmlText));
                    }
                }
              
            }
            
            if (GPC == "5" || GPC == "6")
            {
                foreach (ComboBoxRange temp in DatatypeList)
                {
                    //Octet string , Visible String , Bit String , Date Time , Date , Time,
                    if (temp.xmlText == "9" || temp.xmlText == "10" || temp.xmlText == "4" ||  temp.xmlText == "25" || temp.xmlText == "26" ||  temp.xmlText == "27" )
                    {
                        arrTempdatatype.Add(new ComboBoxRange(temp.displayText, temp.xmlText));
                    }
                }
              
            }

            return arrTempdatatype;
        }

    }
}
