/*
 * Models one node (station) of a C37.118 stream slave with eight parameters: node number and
 * state, station ID code, stream rate, PDC delay, database output switch and ID, and protocol
 * revision. The constructor names the node, builds its element key, attaches it to the parent's
 * ChildList, then fills the row table and parameters in that order. Edits are stored as given with
 * no dependencies, and the row overrides report no default rows, no overlaps and no mapping. A
 * TreeView reference can be held through TreeNodeData.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols
{
    class C37118StreamStation : Station
    {
        /// <summary>
        /// Grid rows by key: the first five keys get 0 to 4 in order, the rest get -1, and
        /// InitializeParameters looks every key up here.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        private TreeView treeVwNodeData;
        public C37118StreamStation(GenericObject parent, uint stationNo)
        {
            ElementType = EasyConnect.GlobalData.ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("C_37118_Slave");
            ProtocolName = ProtocolList.getProtocolName("C_37118_Slave");

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devID);

            StationNo = stationNo;
            // For example, stationNo 4 gives the name Node_4, which is also used as displayName.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // Joins the parent's ChildList at construction; a channel's CHTYPE edit later walks
            // this list to reach the addresses.
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int idx = 0;

            rowColIndexTable.Add("STATIONIDCODE", idx++);
            rowColIndexTable.Add("STREAMRATE", idx++);
            rowColIndexTable.Add("PDCDELAY", idx++);
            rowColIndexTable.Add("PRTCL", idx++);
            rowColIndexTable.Add("MXWT", idx++);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("DBOUTPUT", -1);
            rowColIndexTable.Add("DBOUTPUTID", -1);

        }

        /// <summary>
        /// XML order and grid order differ: XmlIndex runs 0 to 7 as P1 to P8 in the order the
        /// parameters are added, so PRTCL is P8 in XML but row 3 in the grid, and NODENO is P1 with
        /// row -1.
        /// </summary>
        public override void InitializeParameters()
        {
            // Node Number
            var prop = new Parameter();
            prop.Key = "NODENO";
            // The node number comes from the constructor's stationNo and is read-only.
            prop.CellValue = StationNo.ToString();
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.IsCellEnabled = false;
            prop.IsHeading = false;
            prop.HeaderText = "Node Number";
            prop.XmlInnerText = StationNo.ToString();
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 0;
            prop.XmlNodeName = "P1";
            Parameters.Add(prop.Key, prop);
            //-----------------------------------------
            prop = new Parameter();
            prop.Key = "NSTATE";
            // Node state starts as 1 in display and XML and cannot be edited in the grid.
            prop.CellValue = "1";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.IsCellEnabled = false;
            prop.IsHeading = false;
            prop.HeaderText = "Node State";
            prop.XmlInnerText = "1";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 1;
            prop.XmlNodeName = "P2";
            Parameters.Add(prop.Key, prop);
            //-----------------------------------------
            prop = new Parameter();
            prop.Key = "STATIONIDCODE";
            prop.CellValue = "1";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            // The station ID code defaults to 1 and accepts 1 to 65535.
            prop.DisplayList.Add(new TextBoxRange(1, 65535));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "Station ID Code";
            prop.XmlInnerText = "1";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 2;
            prop.XmlNodeName = "P3";
            Parameters.Add(prop.Key, prop);
            //-----------------------------------------
            prop = new Parameter();
            prop.Key = "STREAMRATE";
            // The stream rate is picked from eight fixed values, 10 to 60; the default 50 is
            // stored as the same text in XML.
            prop.CellValue = "50";
            prop.DisplayControl = GridViewControlType.COMBOBOX;
            prop.DisplayList.Add(new ComboBoxRange("10"));
            prop.DisplayList.Add(new ComboBoxRange("12"));
            prop.DisplayList.Add(new ComboBoxRange("15"));
            prop.DisplayList.Add(new ComboBoxRange("20"));
            prop.DisplayList.Add(new ComboBoxRange("25"));
            prop.DisplayList.Add(new ComboBoxRange("30"));
            prop.DisplayList.Add(new ComboBoxRange("50"));
            prop.DisplayList.Add(new ComboBoxRange("60"));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "Stream Rate";
            prop.XmlInnerText = prop.CellValue;
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 3;
            prop.XmlNodeName = "P4";
            Parameters.Add(prop.Key, prop);
            //-----------------------------------------
            prop = new Parameter();
            prop.Key = "PDCDELAY";
            prop.CellValue = "500";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            // PDC delay accepts 0 to 30000, matching its header, and defaults to 500.
            prop.DisplayList.Add(new TextBoxRange(0, 30000));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "PDC Delay (0 - 30000 msec)";
            prop.XmlInnerText = prop.CellValue;
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 4;
            prop.XmlNodeName = "P5";
            Parameters.Add(prop.Key, prop);
            //-----------------------------------------
            prop = new Parameter();
            prop.Key = "DBOUTPUT";
            prop.CellValue = "Disable";
            prop.DisplayControl = GridViewControlType.COMBOBOX;
            prop.DisplayList.Add(new ComboBoxRange("Enable"));
            prop.DisplayList.Add(new ComboBoxRange("Disable"));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "Database output";
            // Enable and Disable are stored as these words, not as 1 and 0 the way the protocol
            // combo stores its values.
            prop.XmlInnerText = "Disable";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 5;
            prop.XmlNodeName = "P6";
            Parameters.Add(prop.Key, prop);
            //-----------------------------------------
            prop = new Parameter();
            prop.Key = "DBOUTPUTID";
            prop.CellValue = "2";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.DisplayList.Add(new TextBoxRange(0, 100));
            // The database output ID accepts 0 to 100, defaults to 2 and starts disabled; nothing
            // in this class changes that when DBOUTPUT changes.
            prop.IsCellEnabled = false;
            prop.IsHeading = false;
            prop.HeaderText = "Database Output ID";
            prop.XmlInnerText = "2";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 6;
            prop.XmlNodeName = "P7";
            Parameters.Add(prop.Key, prop);
            //-----------------------------------------
            prop = new Parameter();
            prop.Key = "PRTCL";
            prop.CellValue = "IEEE C37.118-2005";
            prop.DisplayControl = GridViewControlType.COMBOBOX;
            // Display text maps to a stored code, the 2011 revision to 1 and the 2005 revision to
            // 0; the default shows the 2005 text and stores 0.
            prop.DisplayList.Add(new ComboBoxRange("IEEE C37.118.2-2011","1"));
            prop.DisplayList.Add(new ComboBoxRange("IEEE C37.118-2005","0"));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "Protocol";
            prop.XmlInnerText = "0";
            prop.XmlAttributes.Add("Type", prop.Key);
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 7;
            prop.XmlNodeName = "P8";
            Parameters.Add(prop.Key, prop);

        }

        /// <summary>
        /// Stores the new XML value and its display text for any key, with no dependent parameters,
        /// so changedParamList is always empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// The station supplies no default rows; each call returns a new empty list.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rowData = new List<Row>();
            return rowData;
        }
        /// <summary>
        /// No row is ever reported as overlapping, and overlapWith is always null.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            return false;
        }
        /// <summary>
        /// Rows can never be mapped from this station.
        /// </summary>
        public override bool CanMap(Row mapFromRow) { return false; }
        /// <summary>
        /// Wraps treeVwNodeData; within this class the field is read and written only through this
        /// property.
        /// </summary>
        public TreeView TreeNodeData { get => treeVwNodeData; set => treeVwNodeData = value; }
    }


}
