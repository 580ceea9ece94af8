/*
 * Represents a logic engine master node under a parent object. The constructor derives a key from
 * the parent's device ID, names the node after its station number and registers it in the parent's
 * child list. It then builds the column map and after that the two read-only parameters, node
 * number and node state, in that order because parameter setup reads the map.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    class LogicEngineMasterStation : Station
    {
        Dictionary<string, int> rowColIndexTable;

        public LogicEngineMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("LogicEngineMaster");
            ProtocolName = ProtocolList.getProtocolName("LogicEngineMaster");
            var deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            this.StationNo = stationNo;
            // A station number of 3 gives the name and display name Node_3.
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            Parent = parent;
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            // Neither key gets a grid column position, but both must be present because
            // InitializeParameters looks them up.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);

        }

        public override void InitializeParameters()
        {
            Parameter param;

            param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // Stored as the station number and written as XML node P1, with node state following
            // as P2. Both carry a Type attribute equal to their key.
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);
        }
    }

}
