/*
 * Supplies the fixed catalogue of device-status and diagnostic rows that a global master table can
 * offer, together with the metadata each row needs. A caller picks a category from
 * getGlobalCategoryList, gets the row names for it from getCategoryRowList or getCategoryList (or
 * all rows at once from getGlobalRowList), then passes a chosen name to getGlobalRow for its
 * index, scan interval, length and offset. That index, with the name, goes to GetBasicType, and
 * the resulting type feeds GetGpcNumber and GetTargetDataTypeList. Channel or node rows also need
 * a target picked from getChannelNameList or getStationNameList, which isChannelDependentVariable
 * and isNodeDependentVariable detect. All members are static and keep no state, so calls can be
 * made in any order.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Holds only constants and static lookups; the row-name strings are the keys shared by every
    /// method, so renaming a string value changes which switch case, list entry and type rule a row
    /// hits.
    /// </summary>
    public class GlobalMasterRowDataType
    {
        /// <summary>
        /// Display strings for data-point kinds, kept beside the BasicTypes values they read like.
        /// </summary>
        internal const string Analog_Input = "Analog Input";
        internal const string Analog_Output = "Analog Output";
        internal const string Digital_Input = "Digital Input";
        internal const string Digital_Output = "Digital Output";
        internal const string String = "String";
        
        /// <summary>
        /// Category names: getGlobalCategoryList offers them and getCategoryList switches on them,
        /// so both must keep the same strings.
        /// </summary>
        internal const string catINFO= "Device INFO";
        internal const string catHARDWARE = "Hardware";
        internal const string catAPPLICATION = "Application";
        internal const string catCHANNEL = "Channel Diagnostics";
        internal const string catNODE = "Node Diagnostics";
        internal const string catINTERFACES = "Interface";

        /// <summary>
        /// Row names from here on are the keys for getGlobalRow; since they are const they can
        /// serve as case labels, and two rows sharing one string value would make those switches
        /// fail to compile.
        /// </summary>
        internal const string RestartReason = "Restart Reason";
        internal const string LRStatus = "Local Remote Status";
        internal const string CardStatus1 = "Card Status 1";
        internal const string CardStatus2 = "Card Status 2";
        internal const string CardStatus3 = "Card Status 3";
        internal const string CardStatus4 = "Card Status 4";
        internal const string CardStatus5 = "Card Status 5";
        internal const string CardStatus6 = "Card Status 6";
        internal const string CardStatus7 = "Card Status 7";
        internal const string CardStatus8 = "Card Status 8";
        /// <summary>
        /// ModemStatus has a row in getGlobalRow but is not added by getGlobalRowList or
        /// getCategoryList, so it can only be reached by a caller passing the name directly.
        /// </summary>
        internal const string ModemStatus = "Modem Status";
        internal const string SWWatchdogStatus = "SW Watchdog Status";
        internal const string RTCStatus = "RTC Status";
        internal const string VPNStatus = "VPN Status";
        internal const string DIALUPStatus = "DIALUP Status";
        internal const string SNMPStatus = "SNMP Status";
        internal const string RALBETOStatus = "RALBETO Status";
        internal const string WEBHMIStatus = "Web HMI Status";
        internal const string FileSYSStatus = "File System Status";
        internal const string BufferOverflowStatus = "Buffer Overflow Status";
        internal const string NTPStatus = "NTP Status";

        /// <summary>
        /// SOE buffer rows and the two aggregate counter rows take indexes 140 to 145, the last
        /// range GetBasicType reports as ANALOG_INPUT.
        /// </summary>
        internal const string SOEMaxBufferSize = "SOE Max Buffer Size";
        internal const string SOECurrentBufferSize = "SOE Current Buffer Size";
        internal const string SOEEventlistFirstEntryTime = "SOE Event list First Entry Time";
        internal const string SOEEventListLastEntryTime = "SOE Event List Last Entry Time";

        /// <summary>
        /// These two aggregate counter rows are resolved by getGlobalRow but are not listed by
        /// getGlobalRowList or any category.
        /// </summary>
        internal const string ChannelDiagnosticCounters = "Channel Diagnostic Counters";
        internal const string NodeDiagnosticCounters = "Node Diagnostic Counters";
        /// <summary>
        /// Command and status share index 90 in getGlobalRow; GetBasicType tells them apart only by
        /// this name, making the command DIGITAL_OUTPUT and the status DIGITAL_INPUT.
        /// </summary>
        internal const string StationControlCommand = "WEB HMI Station Control";
        internal const string StationControlStatus = "WEB HMI Control Status";

        internal const string ROMUsage = "ROM Usage";
        internal const string RAMUsage = "RAM Usage";
        internal const string CPUUsage = "CPU Usage";
        /// <summary>
        /// Each alarm shares its index with the matching usage row but sits at data offset 1 with
        /// length 1, and GetBasicType forces all three to DIGITAL_INPUT whatever their index.
        /// </summary>
        internal const string ROMAlarm = "ROM Alarm";
        internal const string RAMAlarm = "RAM Alarm";
        internal const string CPUAlarm = "CPU Alarm";
        internal const string DeviceHealthness = "Device Healthiness";
        internal const string DevSerialNum = "Device Serial Number";
        internal const string StationName = "Station Name";
        /// <summary>
        /// Used by getChannelNameList to list channels whose protocol passes
        /// GenericFunctions.SupportProtocolDiagnostic, unlike the other channel rows which test
        /// fixed protocol keys.
        /// </summary>
        internal const string ChnHealthness = "Channel Healthiness";
        internal const string EthStatus = "Ethernet Port Status";
        /// <summary>
        /// A prefix, not a full row name: the port number is appended directly, giving "Serial Port
        /// Status_Port1", "Serial Port Status_Port2" and so on, and getGlobalRow parses that suffix
        /// back.
        /// </summary>
        internal const string SPortStatus = "Serial Port Status_Port";
        internal const string CommsnDTime = "Last commissioning Date and Time";
        internal const string UserAccessDTime = "Last User Access Date and Time";
        internal const string LicenseUpdateDTime = "Last Licence update date and time";

        /// <summary>
        /// Per-channel counters; isChannelDependentVariable lists exactly these plus ChnHealthness,
        /// so new channel counters need adding there and in getChannelNameList.
        /// </summary>
        internal const string ChnDiagReqstCntr = "Request Counter";
        internal const string ChnDiagRespnsCntr = "Response Counter";
        internal const string ChnRemoteErrCnt = "Remote Error Counter";
        internal const string ChnBadCOTCnt = "Bad COT Counter";
        internal const string ChnUnknwnAddrCnt = "Unknown Address Counter";
        internal const string NACKCnt = "NACK Counter";
        internal const string ChnFrameSentCnt = "Frame Sent Counter";
        internal const string ChnFrameRcvCnt = "Frame Received Counter";
        internal const string ChnFrameErrCnt = "Frame Error Counter";
        internal const string ChnFragmntSentCnt = "Fragment sent Counter";
        internal const string ChnFragmntRcvCnt = "Fragment Received Counter";
        internal const string ChnFragmntErrCnt = "Fragment Error Counter";

        /// <summary>
        /// Per-node counters; isNodeDependentVariable lists these plus BufferOverflowStatus, so new
        /// node counters need adding there and in getStationNameList.
        /// </summary>
        internal const string StnDiagReqstCntr = "Node Request Counter";
        internal const string StnDiagRespnsCntr = "Node Response Counter";
        internal const string StnRemoteErrCnt = "Node Remote Error Counter";
        internal const string StnBadCOTCnt = "Node Bad COT Counter";
        internal const string StnUnknwnAddrCnt = "Node Unknown Address Counter";
        internal const string StnFrameSentCnt = "Node Frame Sent Counter";
        internal const string StnFrameRcvCnt = "Node Frame Received Counter";
        internal const string StnFrameErrCnt = "Node Frame Error Counter";
        internal const string StnFragmntSentCnt = "Node Fragment sent Counter";
        internal const string StnFragmntRcvCnt = "Node Fragment Received Counter";
        internal const string StnFragmntErrCnt = "Node Fragment Error Counter";

        /// <summary>
        /// UpTime sits at index 76, which GetBasicType reports as ANALOG_INPUT and GetGpcNumber
        /// then maps to "6" together with the three date and time rows and LastSYNCTime.
        /// </summary>
        internal const string UpTime = "Up Time";
        internal const string aliasNameStatus = "_WebHMI Status";
        internal const string LastSYNCTime = "Last SYNC Time";
        internal const string TimeSinceLastSync = "Time Since Last SYNC";
        internal const string TimeSyncStatus = "Time Sync Status";
        internal const string PTPRunningStatus = "PTP Running Status";

        /// <summary>
        /// Index given to serial port 1; port n gets port1Index + n - 1, so ports 1 to 12 land on
        /// 61 to 72, the block GetBasicType reports as DIGITAL_INPUT.
        /// </summary>
        internal const int port1Index = 61;

        /// <summary>
        /// Maps a row's index string (as produced in getGlobalRow) and its name to a BasicTypes
        /// value. The branches run in order and the first match wins: alarm names come first, so
        /// "91" gives ANALOG_INPUT for CPU Usage but DIGITAL_INPUT for CPU Alarm. Indexes in no
        /// branch (for example 133 to 139, above 145, or negative) leave BasicTypes.NULL.
        /// Convert.ToInt32 returns 0 for a null string, which lands in the STRING range, and throws
        /// FormatException for non-numeric text.
        /// </summary>
        internal static BasicTypes GetBasicType(string value, string gname)
        {
            // Default result when no branch below matches.
            BasicTypes bt = BasicTypes.NULL;
            int valueInt = Convert.ToInt32(value);

            // Checked before any index test because alarms reuse the analog usage indexes 73, 74
            // and 91 and must still come out as digital.
            if (gname == CPUAlarm || gname == ROMAlarm || gname == RAMAlarm)
            {
                bt = BasicTypes.DIGITAL_INPUT;
            }
            else if ((valueInt <= 60 && valueInt >= 0) || valueInt == 77 || valueInt == 92 || valueInt == 93)
            {
                bt = BasicTypes.STRING;
            }

            else if (valueInt == 73 || valueInt == 74 || valueInt == 76 || valueInt == 80 || valueInt == 89 || valueInt == 91
                || (valueInt <= 125 && valueInt >= 94) || (valueInt <= 145 && valueInt >= 140))
            {
                bt = BasicTypes.ANALOG_INPUT;
            }

            else if ((valueInt <= 72 && valueInt >= 61) || valueInt == 75 || valueInt == 78 || valueInt == 79 || valueInt == 81 ||
                (valueInt <= 88 && valueInt >= 82) || valueInt == 132 || valueInt == 130 || valueInt == 131 ||
                 valueInt == 129 || valueInt == 128 || valueInt == 127)
            {
                bt = BasicTypes.DIGITAL_INPUT;
            }

            else if (valueInt == 90 && gname == StationControlCommand)
            {
                bt = BasicTypes.DIGITAL_OUTPUT;
            }
            else if ((valueInt == 90 && gname == StationControlStatus) || valueInt == 126)
            {
                bt = BasicTypes.DIGITAL_INPUT;
            }
            return bt;
        }

        #region Table Status 60xxx
        /// <summary>
        /// Turns a BasicTypes value into a numeric code string. The literals are plain ints, so the
        /// leading zeros vanish and the result is "1" to "6", never "01"; a type outside the
        /// switch, such as BasicTypes.NULL, gives "-1".
        /// </summary>
        internal static string GetGpcNumber(BasicTypes type, string gname)
        {
            int value = -1;
            switch (type)
            {
                // Every digital input, including all three alarms as GetBasicType reports them,
                // yields "1".
                case BasicTypes.DIGITAL_INPUT:
                    value = 01;
                    break;
                case BasicTypes.ANALOG_INPUT:
                    // Date and time rows and the two time-keeping rows (UpTime, LastSYNCTime) get
                    // "6" instead of the plain analog "2"; for example Last commissioning Date and
                    // Time has index 96, GetBasicType gives ANALOG_INPUT, and this returns "6".
                    if ((gname == CommsnDTime || gname == UserAccessDTime || gname == LicenseUpdateDTime || gname == UpTime || gname == LastSYNCTime))
                    {
                        value = 06;
                    }
                    else if (gname == ROMAlarm || gname == RAMAlarm || gname == CPUAlarm)
                    {
                        value = 01;
                    }
                    else
                        value = 02;
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    value = 03;
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    value = 04;
                    break;
                case BasicTypes.STRING:
                    value = 05;
                    break;
            }
            return value.ToString();
        }

        /// <summary>
        /// Builds the target data types allowed for a row's BasicTypes value as ComboBoxRange
        /// entries. Digital kinds allow only BOOL; analog kinds and STRING share one alphabetical
        /// list of fourteen integer and floating names; any other type, including BasicTypes.NULL,
        /// gives an empty list.
        /// </summary>
        internal static ArrayList GetTargetDataTypeList(BasicTypes type)
        {
            // A new list on each call, so a caller may change it freely.
            ArrayList list = new ArrayList();
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.DIGITAL_OUTPUT:
                    list.Add(new ComboBoxRange("BOOL"));
                    break;
                case BasicTypes.ANALOG_INPUT:
                case BasicTypes.ANALOG_OUTPUT:
                case BasicTypes.STRING:
                    list.Add(new ComboBoxRange("BYTE"));
                    list.Add(new ComboBoxRange("DINT"));
                    list.Add(new ComboBoxRange("DWORD"));
                    list.Add(new ComboBoxRange("INT"));
                    list.Add(new ComboBoxRange("LINT"));
                    list.Add(new ComboBoxRange("LREAL"));
                    list.Add(new ComboBoxRange("LWORD"));
                    list.Add(new ComboBoxRange("REAL"));
                    list.Add(new ComboBoxRange("SINT"));
                    list.Add(new ComboBoxRange("UDINT"));
                    list.Add(new ComboBoxRange("UINT"));
                    list.Add(new ComboBoxRange("ULINT"));
                    list.Add(new ComboBoxRange("USINT"));
                    list.Add(new ComboBoxRange("WORD"));
                    break;
            }
            return list;
        }

        /// <summary>
        /// Returns the fixed row metadata for a row name: index, scan interval, data length and
        /// data offset, all as strings. Several names share an index and differ only in offset, for
        /// instance index 129 holds VPN, DIALUP, SNMP, RALBETO, Web HMI and NTP at offsets 1 to 6,
        /// and each usage row shares its index with its alarm at offset 0 versus 1. A name that
        /// matches nothing leaves the new GlobalRowStruct without any of these fields set by this
        /// method, and a null name reaches the default branch where StartsWith throws.
        /// </summary>
        internal static GlobalRowStruct getGlobalRow(string name)
        {
            GlobalRowStruct grs= new GlobalRowStruct();
            switch (name)
            {
                // Scan interval "0" is used by the one-off rows such as restart reason, card
                // statuses, serial number and station name, while most live values use "10000";
                // TimeSinceLastSync and PTPRunningStatus use "1000".
                case RestartReason:
                    grs.name = RestartReason;
                    grs.index = "80";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case LRStatus:
                    grs.name = LRStatus;
                    grs.index = "81";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus1:
                    grs.name = CardStatus1;
                    grs.index = "82";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus2:
                    grs.name = CardStatus2;
                    grs.index = "83";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus3:
                    grs.name = CardStatus3;
                    grs.index = "84";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus4:
                    grs.name = CardStatus4;
                    grs.index = "85";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus5:
                    grs.name = CardStatus5;
                    grs.index = "86";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus6:
                    grs.name = CardStatus6;
                    grs.index = "87";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus7:
                    grs.name = CardStatus7;
                    grs.index = "88";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case CardStatus8:
                    grs.name = CardStatus8;
                    grs.index = "89";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                // Same index, interval, length and offset as the status row below; only the name
                // differs, and GetBasicType uses that name to split output from input.
                case StationControlCommand:
                    grs.name = StationControlCommand;
                    grs.index = "90";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StationControlStatus:
                    grs.name = StationControlStatus;
                    grs.index = "90";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case CPUUsage:
                    grs.name = CPUUsage;
                    grs.index = "91";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                // Alarm rows repeat the usage row's index and scan interval with length 1 at
                // offset 1.
                case CPUAlarm:
                    grs.name = CPUAlarm;
                    grs.index = "91";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "1";
                    break;
                // Length 30 is the longest text row here; StationName below takes 16.
                case DevSerialNum:
                    grs.name = DevSerialNum;
                    grs.index = "92";
                    grs.scanIntrvl = "0";
                    grs.dlen = "30";
                    grs.dataoffset = "0";
                    break;
                case StationName:
                    grs.name = StationName;
                    grs.index = "93";
                    grs.scanIntrvl = "0";
                    grs.dlen = "16";
                    grs.dataoffset = "0";
                    break;
                case DeviceHealthness:
                    grs.name = DeviceHealthness;
                    grs.index = "94";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnHealthness:
                    grs.name = ChnHealthness;
                    grs.index = "95";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case RAMUsage:
                    grs.name = RAMUsage;
                    grs.index = "74";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case RAMAlarm:
                    grs.name = RAMAlarm;
                    grs.index = "74";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "1";
                    break;
                case ROMUsage:
                    grs.name = ROMUsage;
                    grs.index = "73";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ROMAlarm:
                    grs.name = ROMAlarm;
                    grs.index = "73";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "1";
                    break;
                case EthStatus:
                    grs.name = EthStatus;
                    grs.index = "99";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case CommsnDTime:
                    grs.name = CommsnDTime;
                    grs.index = "96";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case UserAccessDTime:
                    grs.name = UserAccessDTime;
                    grs.index = "97";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case LicenseUpdateDTime:
                    grs.name = LicenseUpdateDTime;
                    grs.index = "98";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case UpTime:
                    grs.name = UpTime;
                    grs.index = "76";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                // Channel counters at indexes 100 to 111 all poll at "10000" with length 8.
                case ChnDiagReqstCntr:
                    grs.name = ChnDiagReqstCntr;
                    grs.index = "100";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnDiagRespnsCntr:
                    grs.name = ChnDiagRespnsCntr;
                    grs.index = "101";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnRemoteErrCnt:
                    grs.name = ChnRemoteErrCnt;
                    grs.index = "102";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnBadCOTCnt:
                    grs.name = ChnBadCOTCnt;
                    grs.index = "103";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnUnknwnAddrCnt:
                    grs.name = ChnUnknwnAddrCnt;
                    grs.index = "104";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case NACKCnt:
                    grs.name = NACKCnt;
                    grs.index = "105";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnFrameSentCnt:
                    grs.name = ChnFrameSentCnt;
                    grs.index = "106";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnFrameRcvCnt:
                    grs.name = ChnFrameRcvCnt;
                    grs.index = "107";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnFrameErrCnt:
                    grs.name = ChnFrameErrCnt;
                    grs.index = "108";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnFragmntSentCnt:
                    grs.name = ChnFragmntSentCnt;
                    grs.index = "109";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnFragmntRcvCnt:
                    grs.name = ChnFragmntRcvCnt;
                    grs.index = "110";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChnFragmntErrCnt:
                    grs.name = ChnFragmntErrCnt;
                    grs.index = "111";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnDiagReqstCntr:
                    grs.name = StnDiagReqstCntr;
                    grs.index = "112";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnDiagRespnsCntr:
                    grs.name = StnDiagRespnsCntr;
                    grs.index = "113";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                // Unlike the first two node counters and StnFrameSentCnt, most node counters use
                // scan interval "0".
                case StnRemoteErrCnt:
                    grs.name = StnRemoteErrCnt;
                    grs.index = "114";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnBadCOTCnt:
                    grs.name = StnBadCOTCnt;
                    grs.index = "115";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnUnknwnAddrCnt:
                    grs.name = StnUnknwnAddrCnt;
                    grs.index = "116";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnFrameSentCnt:
                    grs.name = StnFrameSentCnt;
                    grs.index = "117";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnFrameRcvCnt:
                    grs.name = StnFrameRcvCnt;
                    grs.index = "118";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnFrameErrCnt:
                    grs.name = StnFrameErrCnt;
                    grs.index = "119";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnFragmntSentCnt:
                    grs.name = StnFragmntSentCnt;
                    grs.index = "120";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnFragmntRcvCnt:
                    grs.name = StnFragmntRcvCnt;
                    grs.index = "121";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case StnFragmntErrCnt:
                    grs.name = StnFragmntErrCnt;
                    grs.index = "122";
                    grs.scanIntrvl = "0";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                // The two sync-time rows use length 32, the widest numeric rows in this table.
                case LastSYNCTime:
                    grs.name = LastSYNCTime;
                    grs.index = "123";
                    grs.scanIntrvl = "0";
                    grs.dlen = "32";
                    grs.dataoffset = "0";
                    break;
                case TimeSinceLastSync:
                    grs.name = TimeSinceLastSync;
                    grs.index = "124";
                    grs.scanIntrvl = "1000";
                    grs.dlen = "32";
                    grs.dataoffset = "0";
                    break;
                case TimeSyncStatus:
                    grs.name = TimeSyncStatus;
                    grs.index = "125";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case PTPRunningStatus:
                    grs.name = PTPRunningStatus;
                    grs.index = "126";
                    grs.scanIntrvl = "1000";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case ModemStatus:
                    grs.name = ModemStatus;
                    grs.index = "132";
                    grs.scanIntrvl = "0";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case SWWatchdogStatus:
                    grs.name = SWWatchdogStatus;
                    grs.index = "127";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                case RTCStatus:
                    grs.name = RTCStatus;
                    grs.index = "128";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                // The application status rows at index 129 each take one offset, 1 to 6, so adding
                // another row there means choosing an offset not yet used.
                case VPNStatus:
                    grs.name = VPNStatus;
                    grs.index = "129";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "1";
                    break;
                case DIALUPStatus:
                    grs.name = DIALUPStatus;
                    grs.index = "129";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "2";
                    break;
                case SNMPStatus:
                    grs.name = SNMPStatus;
                    grs.index = "129";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "3";
                    break;
                case RALBETOStatus:
                    grs.name = RALBETOStatus;
                    grs.index = "129";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "4";
                    break;
                // Web HMI Status shares index 129 but, unlike its neighbours, has length 8 at
                // offset 5.
                case WEBHMIStatus:
                    grs.name = WEBHMIStatus;
                    grs.index = "129";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "5";
                    break;
                case NTPStatus:
                    grs.name = NTPStatus;
                    grs.index = "129";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "6";
                    break;
                case FileSYSStatus:
                    grs.name = FileSYSStatus;
                    grs.index = "130";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "0";
                    break;
                // BufferOverflowStatus sits at offset 1 of index 131 while FileSYSStatus uses
                // offset 0 of index 130.
                case BufferOverflowStatus:
                    grs.name = BufferOverflowStatus;
                    grs.index = "131";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "1";
                    grs.dataoffset = "1";
                    break;
                case SOEMaxBufferSize:
                    grs.name = SOEMaxBufferSize;
                    grs.index = "140";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case SOECurrentBufferSize:
                    grs.name = SOECurrentBufferSize;
                    grs.index = "141";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case SOEEventlistFirstEntryTime:
                    grs.name = SOEEventlistFirstEntryTime;
                    grs.index = "142";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case SOEEventListLastEntryTime:
                    grs.name = SOEEventListLastEntryTime;
                    grs.index = "143";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case ChannelDiagnosticCounters:
                    grs.name = ChannelDiagnosticCounters;
                    grs.index = "144";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                case NodeDiagnosticCounters:
                    grs.name = NodeDiagnosticCounters;
                    grs.index = "145";
                    grs.scanIntrvl = "10000";
                    grs.dlen = "8";
                    grs.dataoffset = "0";
                    break;
                // Serial port rows are built from the name instead of a case label because their
                // count depends on the port count passed to the list methods.
                default:
                    if (name.StartsWith(SPortStatus))
                    {
                        // Everything after the prefix must be an integer: "Serial Port
                        // Status_Port3" gives port 3 and index 61 + 3 - 1 = 63, while an empty or
                        // non-numeric suffix makes Convert.ToInt32 throw FormatException; port 0
                        // would give 60.
                        int port = Convert.ToInt32(name.Substring(SPortStatus.Length));
                        // The full name with its port suffix is stored, not the prefix.
                        grs.name = name;
                        grs.index = Convert.ToString(port1Index + port - 1);
                        grs.scanIntrvl = "10000";
                        grs.dlen = "1";
                        grs.dataoffset = "0";
                    }
                    break;
            }

            return grs;
        }
        #endregion

        /// <summary>
        /// Returns the six category names in a fixed display order, each wrapped as a
        /// ComboBoxRange; these are the only values getCategoryList recognises.
        /// </summary>
        internal static ArrayList getGlobalCategoryList()
        {
            return new ArrayList {
                new ComboBoxRange(catINFO), new ComboBoxRange(catHARDWARE),new ComboBoxRange(catAPPLICATION),
                new ComboBoxRange(catCHANNEL),new ComboBoxRange(catNODE),new ComboBoxRange(catINTERFACES)
            };
        }

        /// <summary>
        /// Wraps getCategoryList's result for display, so the entries come out sorted and an
        /// unknown category gives an empty list.
        /// </summary>
        internal static ArrayList getCategoryRowList(Converter conv,int sport, string category)
        {
            ArrayList arrList = new ArrayList();
            List<string> strList = getCategoryList(conv,sport,category);

            foreach (string str in strList)
            {
                arrList.Add(new ComboBoxRange(str));
            }
            return arrList;
        }

        /// <summary>
        /// Returns every selectable row in one fixed, unsorted display order regardless of
        /// category. Serial port rows depend on sport and the local/remote and card rows depend on
        /// the converter type; conv is dereferenced on every call here, unlike getCategoryList.
        /// </summary>
        internal static ArrayList getGlobalRowList(Converter conv,int sport,string category)
        {
            ArrayList arrList = new ArrayList();

            arrList.Add(new ComboBoxRange(RestartReason));
            arrList.Add(new ComboBoxRange(StationControlCommand));
            arrList.Add(new ComboBoxRange(CPUUsage));
            arrList.Add(new ComboBoxRange(DevSerialNum));
            arrList.Add(new ComboBoxRange(StationName));
            arrList.Add(new ComboBoxRange(DeviceHealthness));
            arrList.Add(new ComboBoxRange(ChnHealthness));
            arrList.Add(new ComboBoxRange(ChnDiagReqstCntr));
            arrList.Add(new ComboBoxRange(ChnDiagRespnsCntr));
            arrList.Add(new ComboBoxRange(ChnRemoteErrCnt));
            arrList.Add(new ComboBoxRange(ChnBadCOTCnt));
            arrList.Add(new ComboBoxRange(ChnUnknwnAddrCnt));
            arrList.Add(new ComboBoxRange(ChnFrameSentCnt));
            arrList.Add(new ComboBoxRange(ChnFrameRcvCnt));
            arrList.Add(new ComboBoxRange(ChnFrameErrCnt));
            arrList.Add(new ComboBoxRange(ChnFragmntSentCnt));
            arrList.Add(new ComboBoxRange(ChnFragmntRcvCnt));
            arrList.Add(new ComboBoxRange(ChnFragmntErrCnt));
            arrList.Add(new ComboBoxRange(StnDiagReqstCntr));
            arrList.Add(new ComboBoxRange(StnDiagRespnsCntr));
            arrList.Add(new ComboBoxRange(StnRemoteErrCnt));
            arrList.Add(new ComboBoxRange(StnBadCOTCnt));
            arrList.Add(new ComboBoxRange(StnUnknwnAddrCnt));
            arrList.Add(new ComboBoxRange(StnFrameErrCnt));
            arrList.Add(new ComboBoxRange(StnFragmntSentCnt));
            arrList.Add(new ComboBoxRange(StnFragmntRcvCnt));
            arrList.Add(new ComboBoxRange(StnFragmntErrCnt));
            arrList.Add(new ComboBoxRange(ROMUsage));
            arrList.Add(new ComboBoxRange(RAMUsage));
            arrList.Add(new ComboBoxRange(EthStatus));
            arrList.Add(new ComboBoxRange(CommsnDTime));
            arrList.Add(new ComboBoxRange(UserAccessDTime));
            arrList.Add(new ComboBoxRange(LicenseUpdateDTime));
            arrList.Add(new ComboBoxRange(UpTime));
            // One row per serial port, numbered from 1; a sport of 0 or less adds none, and sport
            // 3 adds Port1, Port2 and Port3.
            for (int i = 1; i <= sport; i++)
                arrList.Add(new ComboBoxRange(SPortStatus + i));
            arrList.Add(new ComboBoxRange(LastSYNCTime));
            arrList.Add(new ComboBoxRange(TimeSinceLastSync));
            arrList.Add(new ComboBoxRange(TimeSyncStatus));
            arrList.Add(new ComboBoxRange(PTPRunningStatus));
            // Converter types not listed in this switch get neither the local/remote row nor any
            // card rows.
            switch (conv.converterType)
            {
                case ConverterList.SYNC1911:
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                    arrList.Add(new ComboBoxRange(LRStatus));
                    break;
                // Both SYNC2111 variants get local/remote and cards 1 to 4; only M3 adds cards 5
                // to 7, and card 8 is never added here.
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                    arrList.Add(new ComboBoxRange(LRStatus));
                    arrList.Add(new ComboBoxRange(CardStatus1));
                    arrList.Add(new ComboBoxRange(CardStatus2));
                    arrList.Add(new ComboBoxRange(CardStatus3));
                    arrList.Add(new ComboBoxRange(CardStatus4));
                    if (conv.converterType == ConverterList.SYNC2111M3)
                    {
                        arrList.Add(new ComboBoxRange(CardStatus5));
                        arrList.Add(new ComboBoxRange(CardStatus6));
                        arrList.Add(new ComboBoxRange(CardStatus7));
                    }
                    break;
            }
            arrList.Add(new ComboBoxRange(SWWatchdogStatus));
            arrList.Add(new ComboBoxRange(RTCStatus));
            arrList.Add(new ComboBoxRange(VPNStatus));
            arrList.Add(new ComboBoxRange(DIALUPStatus));
            arrList.Add(new ComboBoxRange(SNMPStatus));
            arrList.Add(new ComboBoxRange(RALBETOStatus));
            arrList.Add(new ComboBoxRange(WEBHMIStatus));
            arrList.Add(new ComboBoxRange(NTPStatus));
            arrList.Add(new ComboBoxRange(FileSYSStatus));
            arrList.Add(new ComboBoxRange(BufferOverflowStatus));
            
            return arrList;
        }

        /// <summary>
        /// Returns the allowed event trigger range for a row: 0 to 100 for CPU usage, 0 to 3 for
        /// both healthiness rows, and an empty list for any other name, meaning no range applies.
        /// </summary>
        internal static ArrayList getEventTrigrLimit(string name)
        {
            ArrayList arrList = new ArrayList();
            switch(name)
            {
                case CPUUsage:
                    arrList.Add(new TextBoxRange(0, 100));
                    break;
                case DeviceHealthness:
                case ChnHealthness:
                    arrList.Add(new TextBoxRange(0, 3));
                    break;

            }
            return arrList;
        }

       /// <summary>
       /// Lists the display names of the converter's channels that can supply the chosen channel
       /// counter, judged by each channel's protocol type. Names without a case, including
       /// non-channel rows, return an empty list, as does a converter whose channels all fail the
       /// test. isChannelDependentVariable names the same rows this switch handles.
       /// </summary>
       internal static ArrayList getChannelNameList(Converter conv,string gname)
        {
            ArrayList arrList = new ArrayList();
            switch(gname)
            {
                case ChnHealthness:
                    foreach(Channel channel in conv.GetAllChannels())
                    {
                        // Healthiness defers the protocol decision to
                        // GenericFunctions.SupportProtocolDiagnostic rather than a fixed list.
                        if (GenericFunctions.SupportProtocolDiagnostic(channel.ProtocolType))
                            arrList.Add(new ComboBoxRange(channel.displayName));
                    }
                    break;

                // Request, response and frame sent/received counters are offered for master and
                // slave channels of IEC 101, DNP over TCP, DNP serial and IEC 104.
                case ChnDiagReqstCntr:
                case ChnDiagRespnsCntr:
                case ChnFrameRcvCnt:
                case ChnFrameSentCnt:
                    foreach (Channel channel in conv.GetAllChannels())
                    {
                        if (channel.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || channel.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] ||
                         channel.ProtocolType == ProtocolList.protocolList["DNP_TCP_Master"] || channel.ProtocolType == ProtocolList.protocolList["DNP_TCP_Slave"] ||
                         channel.ProtocolType == ProtocolList.protocolList["DNP_Serial_Master"] || channel.ProtocolType == ProtocolList.protocolList["DNP_Serial_Slave"] ||
                         channel.ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || channel.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                            arrList.Add(new ComboBoxRange(channel.displayName));
                    }
                    break;

                // Fragment counters are offered only for the four DNP master and slave protocol
                // keys.
                case ChnFragmntSentCnt:
                case ChnFragmntRcvCnt:
                case ChnFragmntErrCnt:
                    foreach (Channel channel in conv.GetAllChannels())
                    {
                        if (channel.ProtocolType == ProtocolList.protocolList["DNP_TCP_Master"] || channel.ProtocolType == ProtocolList.protocolList["DNP_TCP_Slave"] ||
                            channel.ProtocolType == ProtocolList.protocolList["DNP_Serial_Master"] || channel.ProtocolType == ProtocolList.protocolList["DNP_Serial_Slave"])
                            arrList.Add(new ComboBoxRange(channel.displayName));
                    }
                    break;
                // NACK counting is offered for IEC 101 and IEC 104, both master and slave, but not
                // DNP.
                case NACKCnt:
                    foreach (Channel channel in conv.GetAllChannels())
                    {
                        if (channel.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || channel.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] ||
                            channel.ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || channel.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                            arrList.Add(new ComboBoxRange(channel.displayName));
                    }
                    break;
                // Error, bad COT and unknown address counters are offered only for IEC 101 and IEC
                // 104 master channels.
                case ChnBadCOTCnt:
                case ChnUnknwnAddrCnt:
                case ChnFrameErrCnt:
                case ChnRemoteErrCnt:
                    foreach (Channel channel in conv.GetAllChannels())
                    {
                        if (channel.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || channel.ProtocolType == ProtocolList.protocolList["IEC_104_Master"])
                            arrList.Add(new ComboBoxRange(channel.displayName));
                    }
                break;

            }

            return arrList;
        }

        /// <summary>
        /// Lists the display names of the converter's stations that can supply the chosen node row,
        /// judged by protocol type. Names without a case here, including StnFrameSentCnt and
        /// StnFrameRcvCnt, return an empty list even though isNodeDependentVariable reports them as
        /// node rows.
        /// </summary>
        internal static ArrayList getStationNameList(Converter conv, string gname)
        {
            ArrayList arrList = new ArrayList();
            switch (gname)
            {
                // Node request and response counters cover master and slave stations of IEC 101,
                // DNP over TCP, DNP serial and IEC 104.
                case StnDiagReqstCntr:
                case StnDiagRespnsCntr:
                    foreach (Station station in conv.GetAllStations())
                    {
                        if (station.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || station.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] ||
                         station.ProtocolType == ProtocolList.protocolList["DNP_TCP_Master"] || station.ProtocolType == ProtocolList.protocolList["DNP_TCP_Slave"] ||
                         station.ProtocolType == ProtocolList.protocolList["DNP_Serial_Master"] || station.ProtocolType == ProtocolList.protocolList["DNP_Serial_Slave"]
                         || station.ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || station.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                            arrList.Add(new ComboBoxRange(station.displayName));
                    }
                    break;

                // Buffer overflow applies to slave stations only, and IEC 103 slave appears here
                // and in no other filter in this class.
                case BufferOverflowStatus:
                    foreach (Station station in conv.GetAllStations())
                        if (station.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] || station.ProtocolType == ProtocolList.protocolList["DNP_TCP_Slave"] || 
                            station.ProtocolType == ProtocolList.protocolList["DNP_Serial_Slave"] || station.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"]||
                            station.ProtocolType == ProtocolList.protocolList["IEC_103_Slave"])
                                arrList.Add(new ComboBoxRange(station.displayName));
                    break;

                // Node error counters apply only to IEC 101 and IEC 104 master stations.
                case StnBadCOTCnt:
                case StnUnknwnAddrCnt:
                case StnRemoteErrCnt:
                    foreach (Station station in conv.GetAllStations())
                    {
                        if (station.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] ||station.ProtocolType == ProtocolList.protocolList["IEC_104_Master"])
                            arrList.Add(new ComboBoxRange(station.displayName));
                    }
                    break;

                // Frame error and fragment counters for nodes take IEC 101 and IEC 104 stations,
                // master and slave, but no DNP stations, unlike the channel fragment counters.
                case StnFrameErrCnt:
                case StnFragmntSentCnt:
                case StnFragmntRcvCnt:
                case StnFragmntErrCnt:
                    foreach (Station station in conv.GetAllStations())
                        if (station.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || station.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] ||
                            station.ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || station.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                            arrList.Add(new ComboBoxRange(station.displayName));
                    break;


            }

            return arrList;
        }

        /// <summary>
        /// True for the row names that need a channel picked from getChannelNameList; every name
        /// handled by that method's switch is listed here.
        /// </summary>
        internal static bool isChannelDependentVariable(string gname)
        {
            switch (gname)
            {
                case GlobalMasterRowDataType.ChnHealthness:
                case GlobalMasterRowDataType.ChnDiagReqstCntr:
                case GlobalMasterRowDataType.ChnDiagRespnsCntr:
                case GlobalMasterRowDataType.ChnRemoteErrCnt:
                case GlobalMasterRowDataType.ChnBadCOTCnt:
                case GlobalMasterRowDataType.ChnUnknwnAddrCnt:
                case GlobalMasterRowDataType.NACKCnt:
                case GlobalMasterRowDataType.ChnFrameSentCnt:
                case GlobalMasterRowDataType.ChnFrameRcvCnt:
                case GlobalMasterRowDataType.ChnFrameErrCnt:
                case GlobalMasterRowDataType.ChnFragmntSentCnt:
                case GlobalMasterRowDataType.ChnFragmntRcvCnt:
                case GlobalMasterRowDataType.ChnFragmntErrCnt:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True for the row names that need a station picked from getStationNameList;
        /// BufferOverflowStatus counts as node-dependent though it is not a counter.
        /// </summary>
        internal static bool isNodeDependentVariable(string gname)
        {
            switch (gname)
            {
                case GlobalMasterRowDataType.StnDiagReqstCntr:
                case GlobalMasterRowDataType.StnDiagRespnsCntr:
                case GlobalMasterRowDataType.StnRemoteErrCnt:
                case GlobalMasterRowDataType.StnBadCOTCnt:
                case GlobalMasterRowDataType.StnUnknwnAddrCnt:
                case GlobalMasterRowDataType.StnFrameSentCnt:
                case GlobalMasterRowDataType.StnFrameRcvCnt:
                case GlobalMasterRowDataType.StnFrameErrCnt:
                case GlobalMasterRowDataType.StnFragmntSentCnt:
                case GlobalMasterRowDataType.StnFragmntRcvCnt:
                case GlobalMasterRowDataType.StnFragmntErrCnt:
                case GlobalMasterRowDataType.BufferOverflowStatus:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the row names for one category as a sorted list of strings, with an empty list
        /// for any category not in getGlobalCategoryList. conv is dereferenced only for the
        /// Hardware category and sport is read only for the Interface category, so other categories
        /// tolerate a null converter.
        /// </summary>
        internal static List<string> getCategoryList(Converter conv,int sport, string name)
        {
            List<string> list = new List<string>();
            switch(name)
            {
                // Device INFO includes FileSYSStatus and the usage rows but not the alarm rows,
                // which no list in this class offers.
                case GlobalMasterRowDataType.catINFO: 
                    list.Add(CPUUsage);list.Add(ROMUsage);list.Add(RAMUsage);list.Add(LastSYNCTime);list.Add(TimeSinceLastSync);
                    list.Add(TimeSyncStatus);list.Add(FileSYSStatus);
                    list.Add(DevSerialNum); list.Add(StationName); list.Add(DeviceHealthness); 
                    list.Add(CommsnDTime); list.Add(UserAccessDTime); list.Add(LicenseUpdateDTime); list.Add(UpTime);
                    list.Add(RestartReason);
                     break;
                case GlobalMasterRowDataType.catCHANNEL:
                    list.Add(ChnHealthness);
                    list.Add(ChnDiagReqstCntr);list.Add(ChnDiagRespnsCntr); 
                    list.Add(ChnRemoteErrCnt); list.Add(ChnBadCOTCnt); list.Add(ChnUnknwnAddrCnt);
                    list.Add(ChnFrameSentCnt); list.Add(ChnFrameRcvCnt); list.Add(ChnFrameErrCnt);
                    list.Add(ChnFragmntSentCnt); list.Add(ChnFragmntRcvCnt); list.Add(ChnFragmntErrCnt);
                    break;
                // StnFrameSentCnt and StnFrameRcvCnt are not listed in this category.
                case GlobalMasterRowDataType.catNODE:
                    list.Add(StnDiagReqstCntr); list.Add(StnDiagRespnsCntr);
                    list.Add(BufferOverflowStatus);
                    list.Add(StnRemoteErrCnt); list.Add(StnBadCOTCnt); list.Add(StnUnknwnAddrCnt);
                    list.Add(StnFrameErrCnt); list.Add(StnFragmntSentCnt);
                    list.Add(StnFragmntRcvCnt); list.Add(StnFragmntErrCnt);
                    break;
                // Ethernet plus one serial row per port, numbered from 1 up to sport.
                case GlobalMasterRowDataType.catINTERFACES: list.Add(EthStatus);
                    for (int i = 1; i <= sport; i++)
                        list.Add(SPortStatus + i);
                    break;
                case GlobalMasterRowDataType.catAPPLICATION: list.Add(PTPRunningStatus);
                    list.Add(SWWatchdogStatus); list.Add(NTPStatus);
                    list.Add(VPNStatus); list.Add(DIALUPStatus); list.Add(SNMPStatus); list.Add(RALBETOStatus); list.Add(WEBHMIStatus);
                    list.Add(StationControlCommand);
                    break;
                // Hardware rows follow the same converter-type rules as getGlobalRowList:
                // local/remote for the listed SYNC1911 and SYNC2101 variants, cards 1 to 4 for
                // both SYNC2111 variants and 5 to 7 for M3 only.
                case GlobalMasterRowDataType.catHARDWARE:list.Add(RTCStatus);
                    switch (conv.converterType)
                    {
                        case ConverterList.SYNC1911:
                        case ConverterList.SYNC2101M1:
                        case ConverterList.SYNC2101M2:
                        case ConverterList.SYNC2101M6:
                        case ConverterList.SYNC2101M7:
                            list.Add(LRStatus);
                            break;
                        case ConverterList.SYNC2111M2:
                        case ConverterList.SYNC2111M3:
                                list.Add(LRStatus); list.Add(CardStatus1); list.Add(CardStatus2);
                                list.Add(CardStatus3); list.Add(CardStatus4);
                                if (conv.converterType == ConverterList.SYNC2111M3)
                                {
                                    list.Add(CardStatus5); list.Add(CardStatus6); list.Add(CardStatus7);
                                }
                            break;
                    }
                    break;

            }
            // Sorted by the default string comparer, so entries are alphabetical regardless of the
            // order added; with ten or more ports "Serial Port Status_Port10" sorts before "Serial
            // Port Status_Port2" because the text is compared character by character.
            list.Sort();
            return list;

        }
    }
}
