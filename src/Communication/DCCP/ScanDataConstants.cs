/*
 * Holds fixed offsets and lengths for reading fields from a scan record, laid back to back: IP at
 * 8-11, netmask 12-15, gateway 16-19, name 20-28, MAC 29-34, connect type 35, default gateway
 * 36-39.
 */
namespace EasyConnect.Communication.DCCP
{
	internal static class ScanDataConstants
	{
		internal const int StartBitOfInterfaceMacID = 29;
		internal const int MacIDLength = 6;
		internal const int LanDataLength = 28;
		internal const int StartBitOfInterfaceName = 20;
		internal const int InterfaceNameLength = 9;
		internal const int StartBitOfIPAddress = 8;
		internal const int IPAddressLength = 4;
		internal const int StartBitOfNetMask = 12;
		internal const int NetMaskLength = 4;
		internal const int StartBitOfGatewayAddress = 16;
		internal const int GatewayAddressLength = 4;
		/// <summary>
		/// Same offset and length as StartBitOfInterfaceMacID and MacIDLength.
		/// </summary>
		internal const int StartBitOfInterfaceMac = 29;
		internal const int MacAddressLength = 6;
		internal const int ConnectTypeIndex = 35;
		internal const int StartBitOfDefaultGatewayAddress = 36;
		internal const int DefaultGatewayAddressLength = 4;
	}
}
