using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies the profile rows of a Selbevio Modbus master station.
    /// </summary>
    public class fclsSelbevioModbusMasterRow : fclsRowDialog
    {
        public fclsSelbevioModbusMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitProfileRow(protocolConfigCtrlr, station.Elementkey);
        }

        public fclsSelbevioModbusMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row row, Station station)
        {
            InitModifyRow(protocolConfigCtrlr, row, false);
        }
    }
}
