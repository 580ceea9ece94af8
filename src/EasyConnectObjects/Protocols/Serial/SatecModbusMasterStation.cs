/*
 * Models a master station node for the Satec_Modbus_Master protocol and its editable settings. The
 * constructor attaches the node to its parent and keys it by element type, protocol and the
 * parent's device ID. It then builds the column table and the seven parameters, in that order,
 * because each parameter looks up its column there. ModifyParameter validates device names except
 * during loading and ties the time synchronization choice to whether its interval can be edited.
 * AddDefaultRows seeds four rows, and GetSourceProtocolTypes groups selected profile rows by basic
 * type for auto mapping.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;
using log4net;

using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SatecModbusMasterStation : Station
    {
        /// <summary>
        /// Parameter key to grid column; InitRowColIndexTable fills it before InitializeParameters
        /// reads it.
        /// </summary>
        System.Collections.Generic.Dictionary<String, int> rowColIndexTable;
       
        public SatecModbusMasterStation(GenericObject parent, uint stationNo)
        {
            // ElementType is set first because CreateKey below builds the element key from it.
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("Satec_Modbus_Master");
            ProtocolName = ProtocolList.getProtocolName("Satec_Modbus_Master");
            String deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
           
            this.StationNo = stationNo;
            // For station 3 the name is "Node_3", while the DIVID default built later is "Node3",
            // without the underscore.
            this.Name = "Node_"+StationNo;
            this.displayName = Name;
            this.Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// The visible settings get columns 0 to 4 in the order DIVID, NADDRESS, TIMESYNC,
        /// TIMEINTERVAL, EVNTINTERVAL. NODENO and NSTATE get -1 instead of a column, and their
        /// parameters also have no header and a disabled cell.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new System.Collections.Generic.Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("DIVID", index++);
            rowColIndexTable.Add("NADDRESS", index++);
            rowColIndexTable.Add("TIMESYNC", index++);
            rowColIndexTable.Add("TIMEINTERVAL", index++);
            rowColIndexTable.Add("EVNTINTERVAL", index++);
             rowColIndexTable.Add("NODENO", -1);
             rowColIndexTable.Add("NSTATE", -1);
            
        }

        /// <summary>
        /// Parameters are added in XML order, which differs from column order because NODENO and
        /// NSTATE come first. XmlIndex is incremented before the node name is built, so XmlIndex 0
        /// pairs with P1, and EVNTINTERVAL, at XmlIndex 6, gets P7.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int XmlIndex = 0;

            param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = String.Empty;
            // The XML value carries the station number, while the cell stays empty.
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + XmlIndex;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NSTATE";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = String.Empty;
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + XmlIndex;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();//DiviceName
            param.Key = "DIVID";
            // The display value and XML value start out equal, for example "Node2" for station 2.
            param.CellValue = param.XmlInnerText = "Node" + StationNo;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Name";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];//DIVID
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + XmlIndex;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NADDRESS";///NADDRESS
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Node addresses are limited to 1–254, with a default of 1.
            param.DisplayList.Add(new TextBoxRange(1, 254));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Node Address (1 – 254)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];//NADDRESS
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + XmlIndex;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIMESYNC";//TIMESYNC
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each entry pairs display text with its XML value, so the default CellValue "Enable"
            // has to go with XmlInnerText "1".
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time Synchronization";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];//TIMESYNC
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + XmlIndex;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIMEINTERVAL";//TIMEINTERVAL
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // This range and the default of 60 also apply to EVNTINTERVAL below. The cell starts
            // enabled, which matches time synchronization starting as "1".
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time Synchronization Interval (0 – 4294967 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];//TIMEINTERVAL
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + XmlIndex;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVNTINTERVAL";//EVNTINTERVAL
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Check Interval (0 – 4294967 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];//EVNTINTERVAL
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "P" + XmlIndex;
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Stores a new XML value and its display form, and returns false only when a device name
        /// is rejected. changedParamList returns any other parameter whose state this edit altered.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "DIVID")
            {
                bool newIdFlag = true;
                // While loading, stored names are accepted as they are. In every other mode
                // validateDivId must accept the new name; a rejection returns before anything is
                // written, so the old value stays.
                if (mode == UpdateType.LOAD)
                {
                    newIdFlag = false;
                }
                if (!(mode == UpdateType.LOAD) && !validateDivId(newXmlValue, newIdFlag))
                    return false;
            }

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // The interval cell is editable only when the XML value is exactly "1"; "0" or any
            // other value disables it. This also runs during load, so a loaded setting of "0"
            // disables the interval.
            if(param.Key == "TIMESYNC")
            {
                Parameter timeInterval = (Parameter)this.Parameters["TIMEINTERVAL"];
                timeInterval.IsCellEnabled = newXmlValue == "1";
                changedParamList.Add(timeInterval);

            }
            return true;
        }

        /// <summary>
        /// Builds one row created with both flags true, then three rows for Gpc values 1 to 3 whose
        /// OT values are Event Indication, Fault Reason and Waveform. Each row is saved under the
        /// next row number before it is added, so four saved rows are returned.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {        
            List<Row> rowList = new List<Row>();
            Row row;
            Parameter errCode;

            row = new SatecModbusMasterRow(this, true, true);
            row.Save(this, this.GetNextRowNo(true), false);
            rowList.Add(row);

            for (int i = 1; i < 4; i++)
            {
                row = new SatecModbusMasterRow(this, false, true);
                ((Parameter)row.Parameters["Gpc"]).XmlInnerText = i.ToString();

                errCode = ((Parameter)row.Parameters["OT"]);
                switch (i)
                {
                    case 1:
                        errCode.CellValue = errCode.XmlInnerText = "Event Indication";
                        break;

                    case 2:
                        errCode.CellValue = errCode.XmlInnerText = "Fault Reason";
                        break;

                    case 3:
                        errCode.CellValue = errCode.XmlInnerText = "Waveform";
                        break;
                }
                row.Save(this, this.GetNextRowNo(true), false);
                rowList.Add(row);
            }
            return rowList;
        }

        /// <summary>
        /// Groups profile rows that can be auto-mapped by their BasicType. With no selection, all
        /// children are considered. Entries of other element types, and rows that
        /// whetherDiaplayInAutoMapForm rejects for destStation, are skipped, so the result may be
        /// empty.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> list = new Dictionary<AutoMapItem, List<GenericObject>>();
            if (selectedRows == null) selectedRows = this.ChildList;
            foreach (GenericObject row in selectedRows)
            {
                if (row.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)row).whetherDiaplayInAutoMapForm(destStation))
                    {
                        string s = Convert.ToString(((Row)row).BasicType);
                        bool flag = false;

                        // Existing keys are scanned and matched by their ProtocolType string
                        // instead of being looked up. For example, rows with basic types A, B, A
                        // yield two entries, the first holding two rows.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> kvp in list)
                        {
                           
                            string f = kvp.Key.ProtocolType;
                            if (f == s)
                            {
                                flag = true;
                                kvp.Value.Add(row);
                                break;
                            }
                        }

                        if (!flag)
                        {
                            List<GenericObject> l = new List<GenericObject>();
                            l.Add(row);
                            AutoMapItem key = new AutoMapItem(s, ((Row)row).BasicType);
                            list.Add(key, l);
                        }
                    }
                }
            }

            return list;
        }
    }
}
