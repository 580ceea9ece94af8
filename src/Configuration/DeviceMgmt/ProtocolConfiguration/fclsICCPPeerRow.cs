/*
 * Each constructor starts one mode of fclsRowDialog for ICCP peer rows: a new profile row under
 * the station's key, a row mapped from another row with its first and last position in the
 * profile, or an edit of an existing row.
 */
using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds, maps or modifies the rows of an ICCP peer station.
    /// </summary>
    public class fclsICCPPeerRow : fclsRowDialog
    {
        public fclsICCPPeerRow(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitProfileRow(protocolConfigCtrlr, station.Elementkey);
        }

        /// <summary>
        /// isFirstProfileRow and isLastProfileRow give the source row's position in its profile.
        /// </summary>
        public fclsICCPPeerRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row mapFrom, Station station, bool isFirstProfileRow, bool isLastProfileRow)
        {
            InitMappedRow(protocolConfigCtrlr, mapFrom, station, isFirstProfileRow, isLastProfileRow);
        }

        public fclsICCPPeerRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row row, bool isMapped)
        {
            InitModifyRow(protocolConfigCtrlr, row, isMapped);
        }
    }
}
