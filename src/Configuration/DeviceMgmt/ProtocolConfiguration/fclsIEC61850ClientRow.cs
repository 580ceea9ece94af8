/*
 * Each constructor starts one mode of fclsRowDialog for IEC 61850 client rows: a new profile row
 * under the station's key, a row mapped from another row with its first and last position in the
 * profile, or an edit of an existing row.
 */
using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds, maps or modifies the rows of an IEC 61850 client master or server slave station.
    /// </summary>
    public class fclsIEC61850ClientRow : fclsRowDialog
    {
        public fclsIEC61850ClientRow(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitProfileRow(protocolConfigCtrlr, station.Elementkey);
        }

        /// <summary>
        /// isFirstProfileRow and isLastProfileRow give the source row's position in its profile.
        /// </summary>
        public fclsIEC61850ClientRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row mapFrom, Station station, bool isFirstProfileRow, bool isLastProfileRow)
        {
            InitMappedRow(protocolConfigCtrlr, mapFrom, station, isFirstProfileRow, isLastProfileRow);
        }

        public fclsIEC61850ClientRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row row, bool isMapped)
        {
            InitModifyRow(protocolConfigCtrlr, row, isMapped);
        }
    }
}
