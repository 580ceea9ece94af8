/*
 * Creates the Logic Interface master station node. The constructor derives its key from the
 * parent's device ID, attaches it to the parent's child list and then builds its three node
 * parameters. The column table has to be filled before InitializeParameters, which looks up a
 * column index for every key it adds. The station creates no default rows, reports no overlaps and
 * takes parameter edits without checks. Mapping is judged only by the input basic type of the
 * source row.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    class LogicInterfaceMasterStation : Station
    {
        /// <summary>
        /// Column position per parameter key; -1 marks a parameter without a counted column.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        public LogicInterfaceMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("LogicInterface_Master");
            ProtocolName = ProtocolList.getProtocolName("LogicInterface_Master");
            // The parent's Elementkey must already be set, since the device ID is taken from it.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add((GenericObject)this);
            // Must run before InitializeParameters: its rowColIndexTable lookups throw
            // KeyNotFoundException for a missing key.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("STATCHNGEVNT", i++);
            // Only STATCHNGEVNT gets a counted column (0); node number and node state get -1.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NODESTATE", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The XML text carries the station number while the cell text stays empty; e.g.
            // station 5 writes 5 into P1.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NODESTATE";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STATCHNGEVNT";
            // The cell text is the combo entry whose value matches the XML text "0", so the two
            // defaults must be changed together.
            param.CellValue = "External triggered only";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            param.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            // XmlIndex 0 to 2 and nodes P1 to P3 follow the order NODENO, NODESTATE, STATCHNGEVNT,
            // while the column table puts STATCHNGEVNT first.
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Takes any value: no range check, no dependent parameters in changedParamList, and the
        /// result is always true. The display text comes from the parameter's GetDisplayValue.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        public override List<Row> AddDefaultRows()
        {
            List<Row> rowList = new List<Row>();
            return rowList;
        }

        /// <summary>
        /// Overlap is never reported, and overlapWith is always null.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            return false;
        }

        /// <summary>
        /// A source row is mappable when the output list for the matching basic type is non-empty:
        /// DIGITAL_INPUT checks the DIGITAL_OUTPUT list and ANALOG_INPUT the ANALOG_OUTPUT list.
        /// Any other basic type leaves the count at 0 and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes bt = mapFromRow.BasicType;
            int countMappableBT = 0;

            if (bt == BasicTypes.DIGITAL_INPUT)
            {
                countMappableBT = LogicInterfaceMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (bt == BasicTypes.ANALOG_INPUT)
            {
                countMappableBT = LogicInterfaceMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }

            return (countMappableBT > 0 ? true : false);
        }
    }
}
