/*
 * Declares three field-only data classes for IP configuration: starting values, a settings
 * parameter and a result parameter.
 */
using System.Collections.Generic;
namespace EasyConnect.Communication.DCCP
{
    class IPConfigInitialData
    {
        /// <summary>
        /// Each of these four fields starts as an empty string, not null.
        /// </summary>
        internal string GatewayModel = string.Empty;
        internal string IPAddress = string.Empty;
        internal string SubnetMask = string.Empty;
        internal string Gateway = string.Empty;

    }
    class IPConfigSettingsParameter : CommnSettingsParameter
    {
        internal string CurrentIPAddress;
        internal string SubnetMask;
        internal string Gateway;
        internal string InterfaceName;
        internal string DefaultInterfaceName;
        internal string GatewayModel;
        /// <summary>
        /// The list is created inline, so it is never null on a new instance, unlike the string
        /// fields above, which default to null.
        /// </summary>
        internal List<DCCPCommnDefinitions.IPInf> interfaceList=new List<DCCPCommnDefinitions.IPInf>();




    }
    class IPConfigurationResultParameter : CommnResultParameter
    {
        public bool IPExist = false;
    }
}
