using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies the profile rows of an IO board master station.
    /// </summary>
    public class fclsIOBoardMasterRow : fclsRowDialog
    {
        public fclsIOBoardMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitProfileRow(protocolConfigCtrlr, station.Elementkey);
        }

        public fclsIOBoardMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row row, Station station, bool isMapped)
        {
            InitModifyRow(protocolConfigCtrlr, row, isMapped);
        }
    }
}
