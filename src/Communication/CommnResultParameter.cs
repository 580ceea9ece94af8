/*
 * Pairs a boolean result with a device model string, defaulting to false and empty.
 */
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.Communication
{
    class CommnResultParameter
    {
        internal bool ReturnValue = false;
        internal string deviceModel = string.Empty;
    }
}
