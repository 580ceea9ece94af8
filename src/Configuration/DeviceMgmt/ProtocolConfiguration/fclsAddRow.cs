using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds profile rows to a station, or modifies one, for the protocols that have no dialog of
    /// their own.
    /// </summary>
    public class fclsAddRow : fclsRowDialog
    {
        public fclsAddRow(ProtocolConfigCtrlr protocolConfigCtrlr, string stationKey)
        {
            InitProfileRow(protocolConfigCtrlr, stationKey);
        }

        public fclsAddRow(ProtocolConfigCtrlr protocolConfigCtrlr, string stationKey, Row row)
        {
            InitModifyRow(protocolConfigCtrlr, row, false);
        }
    }
}
