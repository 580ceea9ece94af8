/*
 * Defines a grid row for C37118 master events that serves either as a profile row or as a row
 * mapped from another row. Both constructors fix the protocol and element type, then build a
 * column index table and one Parameter per key. Each Parameter carries header text, default cell
 * value, editability, XML node name and XML position. Save attaches a new row to its parent and
 * numbers it. The mapping overload also links the row to its source row in both directions.
 * ModifyParameter updates a parameter's cell and XML text, and when GPC changes it adjusts the
 * type code and deadband parameters.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.EasyConnect_Objects.Protocols
{
    public class C37118EventRow : Row
    {
        /// <summary>
        /// Maps each key to its grid column, numbered 0 to 13 in insertion order. For example, TAG
        /// is 0, THRSHLD is 3, NODEID is 10 and ENABLED is 13.
        /// </summary>
        private Dictionary<string,int> rowColIndexTable;
        
        // Constructor for profile row
        public C37118EventRow(bool isDiagPoint)
            : base()
        {
            // Profile rows keep the diagnostic flag passed in and use ElementType.ProfileRow. The
            // table must be built before InitializeParameters reads from it.
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ProtocolName = ProtocolList.getProtocolName("C_37118_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;
            InitRowColIndexTable();
            InitializeParameters();
        }

        // Constructor for mapped row
        public C37118EventRow(BasicTypes  basicType)
            : base() 
        {
            // Mapped rows are never diagnostic. They keep the basic type passed in until a save
            // re-derives it from a GPC parameter.
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ProtocolName= ProtocolList.getProtocolName("C_37118_Master");
            IsProfileRow =  false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            // colIndex is incremented after each Add, so column numbers follow insertion order.
            // Inserting a key shifts every later column by one.
            int colIndex = 0;
            rowColIndexTable.Add("TAG", colIndex++);
            rowColIndexTable.Add("TYPE", colIndex++);
            rowColIndexTable.Add("COND", colIndex++);
            rowColIndexTable.Add("THRSHLD", colIndex++);
            rowColIndexTable.Add("DELAY", colIndex++);
            rowColIndexTable.Add("DESC", colIndex++);
            rowColIndexTable.Add("STN", colIndex++);
            rowColIndexTable.Add("CHNM", colIndex++);
            rowColIndexTable.Add("REFSTN", colIndex++);
            rowColIndexTable.Add("REFCHNM", colIndex++);
            rowColIndexTable.Add("NODEID", colIndex++);
            rowColIndexTable.Add("REFNODEID", colIndex++);
            rowColIndexTable.Add("SVRTY", colIndex++);
            rowColIndexTable.Add("ENABLED", colIndex++);
        }

        // Initializes all the Parameters
        public override void InitializeParameters()
        {
            // Each block sets both cell and XML text from the same default. Column and XML
            // positions come from separate sources: RowColIndex comes from the table, while
            // XmlIndex is hard-coded in each block. As a result, THRSHLD is in column 3 at
            // XmlIndex 2, and NODEID is in column 10 at XmlIndex 10.
            Parameter param;
            
            // TAG
            param = new Parameter();
            param.Key = "TAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // OPERATION
            param = new Parameter();
            param.Key = "TYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Operation";
            param.XmlInnerText = param.CellValue;
            // Only TYPE, THRSHLD, DELAY and DESC get a Type XML attribute, with values key1 to
            // key4 in that order.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Threshold
            param = new Parameter();
            param.Key = "THRSHLD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Threshold";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Delay
            param = new Parameter();
            param.Key = "DELAY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Delay";
            param.XmlAttributes.Add("Type", "key3");
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Description
            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // PMU
            param = new Parameter();
            param.Key = "STN";
            // STN starts as "1" in both cell and XML text, unlike the empty defaults of most
            // columns.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PMU";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // PMU Measurement
            param = new Parameter();
            param.Key = "CHNM";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PMU Measurement";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Ref PMU
            param = new Parameter();
            param.Key = "REFSTN";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Ref PMU";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Ref PMU Measurement
            param = new Parameter();
            param.Key = "REFCHNM";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RefPMU Measurement";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key,param);

            // PMU Node ID
            param = new Parameter();
            param.Key = "NODEID";
            // NODEID starts as "0". It and REFNODEID are the only two parameters whose cells are
            // editable.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "PMU Node ID";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Ref PMU node ID
            param = new Parameter();
            param.Key = "REFNODEID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Ref PMU Node ID";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Severity
            param = new Parameter();
            param.Key = "SVRTY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Severity";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Selected Enable
            param = new Parameter();
            param.Key = "ENABLED";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable";
            param.XmlInnerText =string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            // ENABLED has XmlIndex -1 and an empty XML node name, yet still occupies grid column
            // 13 in the table.
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            Parameters.Add(param.Key, param);
        }

        // Save implementation to save the data that has been entered on the form
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // When there are mapped rows, the basic type cannot be modified
            if (isModify && this.MappedRows.Count > 0 && Parameters.Contains("GPC") && this.BasicType != C37118MasterRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText))
            {
                // Thrown only when modifying a row that other rows are mapped from, and only if
                // the current GPC text yields a basic type different from the stored one. In that
                // case the row is left unchanged.
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }
            
            // BasicType is derived again on every save when a GPC parameter exists, for new rows and
            // modified rows alike.
            if (Parameters.Contains("GPC"))
                BasicType = C37118MasterRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText);

            // New rows get a key built from the parent's device ID and join the parent's
            // ChildList. A modified row keeps its existing key and parent.
            if (isModify == false)  
            {
                string id = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(ElementType, this.ProtocolType, id);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }

            // Number and name are set on every call, including modifies, so a save can renumber
            // the row. For example, rowNo 4 gives the name "Row4".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        // Override save with a map from row
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // Unlike the other overload, this one re-derives BasicType without first checking for
            // rows mapped from this one.
            if (Parameters.Contains("GPC"))
                BasicType = C37118MasterRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText);

            // All of this happens only for new rows. A modify through this overload changes
            // neither the number, the name nor the mapping link.
            if (isModify == false)
            {
                this.RowNumber = rowNo;
                string id = KeyGenerator.GetDeviceID(parent.Elementkey); 
                this.Elementkey = KeyGenerator.CreateKey(ElementType, this.ProtocolType, id);
                this.Name = "Row" + rowNo;
                this.Parent = parent;
                parent.ChildList.Add(this);
                // The link is stored in both directions. This row points to its source through
                // MapFrom, and the source lists this row in MappedRows, which the other Save
                // overload consults before allowing a basic type change.
                this.MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }

        public override bool ModifyParameter(EasyConnectObjects.Parameter param, string newXmlValue, out List<EasyConnectObjects.Parameter> changedParamList, UpdateType mode)
        {
            // Always returns an empty list, since no dependent parameter is added to it.
            changedParamList = new List<EasyConnectObjects.Parameter>();

            // The cell shows the display form produced by GetDisplayValue, while the XML text
            // keeps the raw value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Need to fill in the depending parameter
            if (param.Key == "GPC")
            {
                // When the GPC changes, we need to set some parameters
                EasyConnectObjects.Parameter depParam = (EasyConnectObjects.Parameter)Parameters["TYPECODE"];
                // This branch requires both TYPECODE and DBAND to be present in Parameters. The
                // TYPECODE cell becomes "Int16" or "Float" for those two type codes, and any other
                // type code leaves the cell as it was.
                TypeCode depParamNewXmlValue = C37118MasterRowDataType.GetTypeCode(newXmlValue);

                if (depParamNewXmlValue == TypeCode.Int16)
                    depParam.CellValue = "Int16";

                if (depParamNewXmlValue == TypeCode.Single)
                    depParam.CellValue = "Float";

                EasyConnectObjects.Parameter deadbandParam = (EasyConnectObjects.Parameter)Parameters["DBAND"];
                // The deadband cell is editable only when the new GPC value maps to ANALOG_INPUT,
                // and it is disabled for every other basic type.
                deadbandParam.IsCellEnabled = C37118MasterRowDataType.GetBasicType(newXmlValue) == BasicTypes.ANALOG_INPUT;
            }

            // Always returns true, whatever the key or value.
            return true;
        }

        public override long GetNumberOfPoints()
        {
            // Each event row counts as exactly one point.
            return 1;
        }
    }
}
