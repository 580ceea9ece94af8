using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// The interface tab of a hot-standby master station: its LAN interfaces and redundant (bond)
    /// interfaces, each with its parameters.
    /// </summary>
    public class fclsTabInterface : fclsChildParamsTab
    {
        public fclsTabInterface(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
            : base(station, "Interface", ElementType.LanIterface, ElementType.Teaming)
        {
        }
    }
}
