/*
 * Builds the configuration model for one NMEA0183 slave station under a parent. The constructor
 * sets the type, key and name, attaches the station to its parent, builds a private row table and
 * then creates three parameters. Only TALKER ID gets a grid row; NODENO and NSTATE are identifiers
 * that carry values only on the XML side. ModifyParameter stores edits one parameter at a time.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class NMEA0183SlaveStation : Station
    {
        /// <summary>
        /// The row lookup is kept in this class's own field rather than in the inherited
        /// RowColIndexTable, and InitializeParameters reads only this field.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        public NMEA0183SlaveStation(GenericObject parent, uint stationNo)
        {
            // ElementType is set before CreateKey reads it, so the key is built for a slave
            // station.
            this.ElementType = ElementType.SlaveStation;
            this.ProtocolType = ProtocolList.getProtocol("NMEA0183_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("NMEA0183_Slave");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.StationNo = stationNo;
            // For example, station 5 is named "Node_5", and the display name starts out as the
            // same text.
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            this.InitRowColIndexTable();
            InitializeParameters();
            return;
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int row = 0;
            // TALKER ID takes row 0, while NODENO and NSTATE get -1. All three parameters are
            // created with IsCellEnabled false.
            this.rowColIndexTable.Add("TALKER ID", row++);
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
            return;
        }

        public override void InitializeParameters()
        {
            Parameter link;

            link = new Parameter();
            link.Key = "NODENO";
            link.CellValue = String.Empty;
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.IsCellEnabled = false;
            link.IsHeading = false;
            link.HeaderText = String.Empty;
            // The node number is written to XML as text, for example "5" for station 5, while its
            // cell value stays empty.
            link.XmlInnerText = this.StationNo.ToString();
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.rowColIndexTable[link.Key];
            link.XmlIndex = 0;
            link.XmlNodeName = "P1";
            this.Parameters.Add(link.Key, link);

            link = new Parameter();
            link.Key = "NSTATE";
            link.CellValue = "1";
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.IsCellEnabled = false;
            link.IsHeading = false;
            link.HeaderText = String.Empty;
            link.XmlInnerText = "1";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.rowColIndexTable[link.Key];
            link.XmlIndex = 1;
            link.XmlNodeName = "P2";
            this.Parameters.Add(link.Key, link);

            // TALKER ID defaults to "GP" in both the cell value and the XML value, and it is
            // created with IsCellEnabled false.
            link = new Parameter();
            link.Key = "TALKER ID";
            link.CellValue = "GP";
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.IsCellEnabled = false;
            link.IsHeading = false;
            link.HeaderText = "Talker ID";
            link.XmlInnerText = "GP";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.rowColIndexTable[link.Key];
            link.XmlIndex = 2;
            link.XmlNodeName = "P3";
            this.Parameters.Add(link.Key, link);
        }

        /// <summary>
        /// Works the same way as the channel's ModifyParameter: GetDisplayValue rebuilds the cell
        /// value from the new XML value, no other parameter changes and the result is always true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
            out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
