using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118
{
    /// <summary>
    /// Adds profile rows to a C37.118 master station, or maps a profile row to a new row of it.
    /// </summary>
    public class fclsC37118MasterRow : fclsRowDialog
    {
        public fclsC37118MasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitProfileRow(protocolConfigCtrlr, station.Elementkey);
        }

        public fclsC37118MasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row mapFrom, Station station, bool isFirstProfileRow, bool isLastProfileRow)
        {
            InitMappedRow(protocolConfigCtrlr, mapFrom, station, isFirstProfileRow, isLastProfileRow);
        }
    }
}
