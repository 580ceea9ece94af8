using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// The association tab of a meter (DLMS API) channel: each of its associations with its
    /// parameters.
    /// </summary>
    public class fclsAssociation941 : fclsChildParamsTab
    {
        public fclsAssociation941(GenericObject channel)
            : base(channel, "Association", ElementType.MC_Association)
        {
        }
    }
}
