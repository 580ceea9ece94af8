using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies the profile rows of the logic engine master station.
    /// </summary>
    public class fclsLogicEngineMasterRow : fclsRowDialog
    {
        public fclsLogicEngineMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, string stationKey)
        {
            InitProfileRow(protocolConfigCtrlr, stationKey);
        }

        public fclsLogicEngineMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, string stationKey, Row row)
        {
            InitModifyRow(protocolConfigCtrlr, row, false);
        }
    }
}
