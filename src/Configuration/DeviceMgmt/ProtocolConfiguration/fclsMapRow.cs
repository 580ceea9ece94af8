using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Maps a profile row of one station to a new row of another, or modifies a mapped row.
    /// </summary>
    public class fclsMapRow : fclsRowDialog
    {
        public fclsMapRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row mapFrom, Station station, bool isFirstProfileRow, bool isLastProfileRow)
        {
            InitMappedRow(protocolConfigCtrlr, mapFrom, station, isFirstProfileRow, isLastProfileRow);
        }

        public fclsMapRow(ProtocolConfigCtrlr protocolConfigCtrlr, Station station, Row row)
        {
            InitModifyRow(protocolConfigCtrlr, row, true);
        }
    }
}
