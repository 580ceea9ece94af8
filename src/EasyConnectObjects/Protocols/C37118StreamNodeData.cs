/*
 * Models the data node of a C37.118 stream slave, named Data, holding four parameters: SNODENO,
 * SOURCESTNIDCODE, DATASET and COPYFLAG. The constructor builds the key, attaches the node to its
 * parent's ChildList, then fills the row table and the parameters in that order. ModifyParameter
 * stores each edit and ties COPYFLAG to DATASET edits, reporting COPYFLAG back in
 * changedParamList.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols
{
    class C37118StreamNodeData : GenericObject
    {
        /// <summary>
        /// Grid rows by key are SNODENO 0, SOURCESTNIDCODE 1, DATASET 2 and COPYFLAG 3; lookups in
        /// InitializeParameters throw for any key not added here.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        public C37118StreamNodeData(GenericObject parent)
        {
            ElementType = EasyConnect.GlobalData.ElementType.NodeData;
            ProtocolType = ProtocolList.getProtocol("C_37118_Slave");
            ProtocolName = ProtocolList.getProtocolName("C_37118_Slave");

            string devId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devId);
            Name = "Data";
            Parent = parent;
            // Attaches at construction, so each new instance adds one child entry.
            Parent.ChildList.Add(this);


            InitRowColIndexTable();
            InitializeParameters();
        }
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int idx = 0;
            rowColIndexTable.Add("SNODENO", idx++);
            rowColIndexTable.Add("SOURCESTNIDCODE", idx++);
            rowColIndexTable.Add("DATASET", idx++);
            rowColIndexTable.Add("COPYFLAG", idx++);
        }

        public override void InitializeParameters()
        {
            var prop = new Parameter();
            prop.Key = "SNODENO";
            // Both ID fields start empty in display and XML; their text boxes allow 1 to 65535.
            prop.CellValue = string.Empty;
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.DisplayList.Add(new TextBoxRange(1, 65535));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "SNODENO";
            prop.XmlInnerText = string.Empty;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 0;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

             prop = new Parameter();
            prop.Key = "SOURCESTNIDCODE";
            prop.CellValue = string.Empty;
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.DisplayList.Add(new TextBoxRange(1, 65535));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "SOURCESTNIDCODE";
            prop.XmlInnerText = string.Empty;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 1;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

             prop = new Parameter();
            prop.Key = "DATASET";
            prop.CellValue = string.Empty;
            prop.DisplayControl = GridViewControlType.IPADDRESS;
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "DATASET";
            prop.XmlInnerText = prop.CellValue;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 2;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

             prop = new Parameter();
            prop.Key = "COPYFLAG";
            // COPYFLAG defaults to 7 in both display and XML; a later DATASET edit sets its XML
            // value to 8.
            prop.CellValue = "7";
            prop.DisplayControl = GridViewControlType.IPADDRESS;
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "COPYFLAG";
            prop.XmlInnerText = prop.CellValue;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 3;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);
        }
        /// <summary>
        /// Every edit first stores the new value and its display text; the key checks below only
        /// add side effects.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "DATASET")
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                // A DATASET edit sets COPYFLAG's XML value to 8 but not its display text, so after
                // one edit from the defaults it stores 8 while showing 7; COPYFLAG is then
                // returned in changedParamList.
                var copyflag = (Parameter)Parameters["COPYFLAG"];
                copyflag.XmlInnerText = "8";
                changedParamList.Add(copyflag);
            }

            if (param.Key == "COPYFLAG")
            {  
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                // Editing COPYFLAG directly stores the value on that same parameter and reports it
                // in changedParamList.
                var copyflag = (Parameter)Parameters["COPYFLAG"];
                copyflag.XmlInnerText = newXmlValue;
                changedParamList.Add(copyflag);
            }

            return true;
        }
    }
}
