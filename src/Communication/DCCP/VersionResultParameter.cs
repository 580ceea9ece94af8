/*
 * Carries product, version and compile-date strings plus master, slave and COM-port counts on top
 * of what CommnResultParameter holds.
 */
namespace EasyConnect.Communication.DCCP
{
	internal class VersionResultParameter : CommnResultParameter
	{
		internal string productName;
		internal string gpcVersion;
		internal string dccpVersion;
		internal string compileDate;
		internal int numMaster;
		internal int supMaster;
		internal int numSlave;
		internal int supSlave;
		internal int numComPorts;
		internal int supMasterExtended;
	}
}
