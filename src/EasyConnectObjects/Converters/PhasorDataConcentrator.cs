/*
 * Defines a converter whose whole parameter table is built here rather than adjusted from base
 * defaults. InitRowColIndexTable first maps each key to a grid row. InitializeParameters then
 * creates eleven Parameter objects, each looking up its row in that map, so the map must exist
 * before any parameter is built, and the constructor's call order ensures this. ModifyParameter
 * refuses the fixed hardware fields and validates name and company. It stores every other key
 * without checks and never adds anything to changedParamList.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class PhasorDataConcentrator : Converter
    {
        /// <summary>
        /// Maps parameter keys to grid row indexes. It is filled by InitRowColIndexTable and read
        /// while parameters are built.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// InitRowColIndexTable must run before InitializeParameters, because each parameter reads
        /// its row through the dictionary indexer, which throws KeyNotFoundException for a missing
        /// key.
        /// </summary>
        public PhasorDataConcentrator(GenericObject parent, string deviceID)
        {
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // The object joins the parent's child list before its tables are built.
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// Each call creates a new dictionary, so running it again replaces the table instead of
        /// adding duplicate keys, which Dictionary.Add would reject.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int rowCounter = 0;

            // Post-increment hands out the current value and then adds one, so the six hardware
            // keys get rows 0 to 5 in this order: name 0, model 1, version 2, serial 3, ethernet
            // 4, disturbance records 5.
            rowColIndexTable.Add(CONVERTER_NAME, rowCounter++);
            rowColIndexTable.Add(CONVERTER_MODEL, rowCounter++);
            rowColIndexTable.Add(CONVERTER_VERSION, rowCounter++);
            rowColIndexTable.Add(CONVERTER_SERIAL_PORTS, rowCounter++);
            rowColIndexTable.Add(CONVERTER_ETHERNET_PORTS, rowCounter++);
            rowColIndexTable.Add(CONVERTER_DISTURBANCE_RECORDS, rowCounter++);
            // The database and MMM keys are given -1 rather than a row number.
            rowColIndexTable.Add("DBIP", -1);
            rowColIndexTable.Add("DBNAME", -1);
            rowColIndexTable.Add("DBUSER", -1);
            rowColIndexTable.Add("DBPWD", -1);
            rowColIndexTable.Add("MMM", -1);
        }

        /// <summary>
        /// Does not call base.InitializeParameters; every parameter of this type is created below.
        /// Each block fills a new Parameter and adds it under its Key. XmlIndex runs 0 to 10 in
        /// block order, which differs from the map's order: MMM is XmlIndex 6 but is listed last in
        /// the map.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            param = new Parameter();
            param.Key = CONVERTER_NAME;
            param.HeaderText = "Device Name";
            param.RowColIndex = rowColIndexTable[param.Key];
            // The default name is set here and copied to XmlInnerText below, so both views start
            // equal.
            param.CellValue = GetDefaultDeviceName();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Only the name and database IP parameters are created enabled; the rest are shown
            // locked.
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.XmlIndex = 0;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_MODEL;
            param.HeaderText = CONVERTER_MODEL;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 1;
            // Only the XML text is given for the model; no CellValue is assigned here.
            param.XmlInnerText = "11";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_VERSION;
            param.HeaderText = CONVERTER_VERSION;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "EasyConnect_V5.1.0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 2;
            param.XmlInnerText = "EasyConnect_V5.1.0";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_SERIAL_PORTS;
            param.HeaderText = "No Of Serial Ports";
            param.RowColIndex = rowColIndexTable[param.Key];
            // Convert.ToString(0) yields "0", so this type reports no serial ports in both views.
            param.CellValue = Convert.ToString(0);
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 3;
            param.XmlInnerText = Convert.ToString(0);
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_ETHERNET_PORTS;
            param.HeaderText = "No Of Ethernet Ports";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 4;
            param.XmlInnerText = "2";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_DISTURBANCE_RECORDS;
            param.HeaderText = "Maximum Disturbance Records Stored";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 5;
            param.XmlInnerText = "3";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // These keys are string literals, so they must match the literals in
            // InitRowColIndexTable exactly or the row lookup throws.
            param.Key = "MMM";
            param.HeaderText = "Master to Master Mapping";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 6;
            param.XmlInnerText = "0";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBIP";
            param.HeaderText = "Databse IP Adress";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "0.0.0.0";
            // DBIP is edited through the IP-address control rather than a text box.
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.XmlIndex = 7;
            param.XmlInnerText = "0.0.0.0";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBNAME";
            param.HeaderText = "Databse Name";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "pdc";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 8;
            param.XmlInnerText = "pdc";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBUSER";
            param.HeaderText = "Databse User Name";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "root";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 9;
            param.XmlInnerText = "root";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBPWD";
            param.HeaderText = "Databse Password";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "root";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 10;
            param.XmlInnerText = "root";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Returns false with nothing written when the edit is refused, and true after storing it.
        /// Since no parameter here depends on another, changedParamList is always returned empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is assigned before any return, as the out parameter requires.
            changedParamList = new List<Parameter>();

            // The fixed hardware and version fields are rejected before anything else.
            if (param.Key == CONVERTER_MODEL)
            {
                return false;
            }

            if (param.Key == CONVERTER_VERSION)
            {
                return false;
            }

            if (param.Key == CONVERTER_SERIAL_PORTS)
            {
                return false;
            }

            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                return false;
            }

            if (param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The validation flag is false only when mode is LOAD. A failed check returns
                // before any write.
                if (ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }

            // Every key not rejected above is stored without further checks, including MMM and the
            // database fields. The display text comes from GetDisplayValue, and then the raw XML
            // text is stored.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is recomputed only for name edits, after the new text is stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
