/*
 * Turns device version-report bitmasks and codes into display text. SupportedProtocols and
 * SupportedModules test single bits of two integer masks and join the matching names with commas,
 * trimming the trailing separator. The protocol list reads some bits differently for master and
 * slave channels. GetUpdatePackageName and getFRTUCardType map small numeric codes to fixed names
 * and return an empty string for any unlisted code. All members are static and keep no state.
 */
using System;
namespace EasyConnect.Communication.DCCP
{
	internal class VersionInfoDetails
	{
		/// <summary>
		/// Names appear in the order the checks are written, not in bit order, so bit 64 is listed
		/// after bit 2048; for example, index 5 with extendedMasterIndex 0 yields "IEC101, IEC104".
		/// </summary>
		internal static string SupportedProtocols(int index, int extendedMasterIndex, GlobalData.ChannelType chnlType)
		{
			string text = "";
			// When both masks are zero, the result is the literal "0" rather than an empty string,
			// and the trimming below is skipped.
			if (index == 0 && extendedMasterIndex == 0)
			{
				text = "0";
			}
			else
			{
				// Bit 32 names a different protocol for each channel type and adds nothing for any
				// other channel type; bits 2048, 256 and 512 follow the same pattern.
				if (Convert.ToBoolean(index & 32))
				{
					if (chnlType == GlobalData.ChannelType.Master)
					{
						text = "COURIER, ";
					}
					else if (chnlType == GlobalData.ChannelType.Slave)
					{
						text = "RALBETO Interface, ";
					}
				}
				if (Convert.ToBoolean(index & 1))
				{
					text += "IEC101, ";
				}
				if (Convert.ToBoolean(index & 2))
				{
					text += "IEC103, ";
				}
				if (Convert.ToBoolean(index & 4))
				{
					text += "IEC104, ";
				}
				if (Convert.ToBoolean(index & 8))
				{
					text += "MODBUS, ";
				}
				if (Convert.ToBoolean(index & 16))
				{
					text += "DNP 3.0, ";
				}
				if (Convert.ToBoolean(index & 128))
				{
					text += "IEC61850, ";
				}
				if (Convert.ToBoolean(index & 1024))
				{
					text += "NMEA, ";
				}
				if (Convert.ToBoolean(index & 2048))
				{
					if (chnlType == GlobalData.ChannelType.Master)
					{
						text += "SPA, ";
					}
					else if (chnlType == GlobalData.ChannelType.Slave)
					{
						text += "SNMP, ";
					}
				}
				if (Convert.ToBoolean(index & 64))
				{
					text += "RP570, ";
				}
				if (Convert.ToBoolean(index & 256))
				{
					if (chnlType == GlobalData.ChannelType.Master)
					{
						text += "RTK, ";
					}
					else if (chnlType == GlobalData.ChannelType.Slave)
					{
						text += "File Transfer, ";
					}
				}
				if (Convert.ToBoolean(index & 16384))
				{
					text += "ALTUS, ";
				}
				if (Convert.ToBoolean(index & 512))
				{
					if (chnlType == GlobalData.ChannelType.Master)
					{
						text += "SPORT, ";
					}
					else if (chnlType == GlobalData.ChannelType.Slave)
					{
						text += "DLMS Slave, ";
					}
				}
				if (Convert.ToBoolean(index & 65536))
				{
					text += "CMC, ";
				}
				if (Convert.ToBoolean(index & 524288))
				{
					text += "GASANALYSER, ";
				}
				if (Convert.ToBoolean(index & 1048576))
				{
					text += "CANM, ";
				}
				if (Convert.ToBoolean(index & 4194304))
				{
					text += "BACNET, ";
				}
				if (Convert.ToBoolean(index & 8388608))
				{
					text += "HNZ, ";
				}
				if (Convert.ToBoolean(index & 16777216))
				{
					text += "HSB, ";
				}
				if (Convert.ToBoolean(index & 33554432))
				{
					text += "OPCDA, ";
				}
				if (Convert.ToBoolean(index & 67108864))
				{
					text += "ODBC, ";
				}
				if (Convert.ToBoolean(index & 134217728))
				{
					text += "PAYBUS, ";
				}
				if (Convert.ToBoolean(index & 268435456))
				{
					text += "C37118, ";
				}
				if (Convert.ToBoolean(index & 536870912))
				{
					text += "EASUN, ";
				}
				if (Convert.ToBoolean(index & 262144))
				{
					text += "EXCOM, ";
				}
				if (Convert.ToBoolean(index & 1073741824))
				{
					text += "SEL, ";
				}
				if (Convert.ToBoolean(index & 32768))
				{
					text += "PPP Dialup, ";
				}
				if (Convert.ToBoolean(index & 4096))
				{
					text += "ICCP Peer, ";
				}
				if (Convert.ToBoolean(index & 8192))
				{
					text += "Triguard Peer, ";
				}
				if (Convert.ToBoolean(index & 131072))
				{
					text += "Transparent Peer, ";
				}
				if (Convert.ToBoolean(index & 2097152))
				{
					text += "SNTP Peer, ";
				}
				// The mask needs a long literal because bit 31 is the int's sign bit; after sign
				// extension this test is true for every negative index.
				if (Convert.ToBoolean((long)index & 2147483648L))
				{
					text += "IOBOARD, ";
				}
				// Extended bits are checked after every bit of index, so extended names always
				// follow the standard ones.
				if (Convert.ToBoolean(extendedMasterIndex & 1))
				{
					text += "SEPAM MODBUS, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 2))
				{
					text += "SELBEVIO MODBUS, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 4))
				{
					text += "File Transfer, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 8))
				{
					text += "DLMS Client, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 32))
				{
					text += "Zigbee SEP, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 64))
				{
					text += "IEC 1107, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 1024))
				{
					text += "FRTU, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 256))
				{
					text += "MRTU, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 4096))
				{
					text += "Event Logger Master, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 16384))
				{
					text += "Global Master, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 8192))
				{
					text += "Logic Master, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 65536))
				{
					text += "Procome Master, ";
				}
				if (Convert.ToBoolean(extendedMasterIndex & 32768))
				{
					text += "Satec Modbus Master, ";
				}
				// Every entry ends in ", ", so dropping two characters removes only the final
				// separator; the length can be zero when, say, only bit 32 is set on a channel
				// that is neither master nor slave.
				int length = text.Length;
				if (length > 0)
				{
					text = text.Substring(0, length - 2);
				}
			}
			return text;
		}
		/// <summary>
		/// Reads bits 16, 131072 and 262144 of extendedMasterIndex; when none of them is set, the
		/// result is an empty string rather than "0".
		/// </summary>
		internal static string SupportedModules(int index, int extendedMasterIndex)
		{
			string empty = string.Empty;
			if (Convert.ToBoolean(extendedMasterIndex & 16))
			{
				empty += "Logic Interface, ";
			}
			if (Convert.ToBoolean(extendedMasterIndex & 131072))
			{
				empty += "Web HMI, ";
			}
			if (Convert.ToBoolean(extendedMasterIndex & 262144))
			{
				empty += "Third Party Interface, ";
			}
			if (!string.IsNullOrEmpty(empty))
			{
				empty = empty.Substring(0, empty.Length - 2);
			}
			return empty;
		}
		internal static string GetUpdatePackageName(string uidStr)
		{
			string result = string.Empty;
			// Convert.ToInt32 turns a null string into 0, which matches no case and gives an empty
			// string; non-numeric text throws FormatException.
			switch (Convert.ToInt32(uidStr))
			{
			case 1:
				result = "Init";
				break;
			case 2:
				result = "Modem";
				break;
			case 3:
				result = "SNMP";
				break;
			case 4:
				result = "VPN";
				break;
			case 5:
				result = "ZIGBEE";
				break;
			case 6:
				result = "CIP";
				break;
			case 7:
				result = "61131";
				break;
			case 8:
				result = "FileTransfer";
				break;
			case 9:
				result = "SQLite";
				break;
			case 10:
				result = "SYSLOG";
				break;
			case 11:
				result = "WEBHMI";
				break;
			case 12:
				result = "PTP";
				break;
			}
			return result;
		}
		/// <summary>
		/// Codes other than 1 to 3, including 0 and negatives, give an empty string.
		/// </summary>
		internal static string getFRTUCardType(int type)
		{
			string result = string.Empty;
			switch (type)
			{
			case 1:
				result = "DI Card";
				break;
			case 2:
				result = "AI Card";
				break;
			case 3:
				result = "DO Card";
				break;
			}
			return result;
		}
	}
}
