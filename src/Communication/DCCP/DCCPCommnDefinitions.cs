/*
 * Defines the fixed-size byte layouts used to exchange messages over the DCCP link, with structs
 * that convert between field values and raw byte arrays at hard-coded offsets. Outgoing structs
 * are built from strings or numbers and turned into a buffer by GetByteArray. Incoming structs
 * take a received buffer in their constructor and copy each field from its offset. Text fields are
 * ASCII, copied into zero-filled arrays of fixed width, so shorter values end in zero bytes.
 * Multi-byte numbers go through BitConverter and so use the machine's byte order. The Definitions
 * enum lists the status and error codes, and the static Initialize helpers allocate the inner
 * arrays of a default-constructed struct.
 */
using System;

namespace EasyConnect.Communication.DCCP
{
    public class DCCPCommnDefinitions
    {
        /// <summary>
        /// Marker byte that GenLogInfo.GetByteArray writes first; it has the same value as
        /// Definitions.HEADER_ADVANCEDFILEINFO.
        /// </summary>
        public const byte HEADER_HEX_AD = 0xAD;
        #region struct definations
        /// <summary>
        /// File descriptor with a 268-byte wire form: a 256-byte name at 0, an int attribute at
        /// 256, a uint size at 260, a mode byte at 264 and three zero pad bytes.
        /// </summary>
        public struct FileINF
        {
            public byte[] filename;
            public int attribute;
            public uint size;
            public byte mode;
            /// <summary>
            /// 4 + 256 + 4 + 1 + 3 = 268; the trailing 3 pad the single mode byte out to a 4-byte
            /// boundary.
            /// </summary>
            public int GetTotalLength()
            {
                return sizeof(int) + 256 /*sizeof(filename)*/+ sizeof(uint) + sizeof(byte) + 3;
            }

            /// <summary>
            /// The name is ASCII-encoded, so non-ASCII characters become '?'. A name longer than
            /// 256 bytes makes Array.Copy throw, and any shorter name leaves zero bytes after it.
            /// </summary>
            public FileINF(string file, int attribute, uint size, byte mode)
            {
                filename = new byte[256];
                byte[] bytFullFileNam = System.Text.Encoding.ASCII.GetBytes(file);
                Array.Copy(bytFullFileNam, 0, filename, 0, bytFullFileNam.Length);
                this.attribute = attribute;
                this.size = size;
                this.mode = mode;
            }

            /// <summary>
            /// The buffer must hold at least 265 bytes, because mode is read at index 264. The two
            /// numbers are decoded in BitConverter (machine) byte order.
            /// </summary>
            public FileINF(byte[] bArray)
            {
                filename = new byte[256];
                Array.Copy(bArray, 0, filename, 0, filename.Length);
                attribute = BitConverter.ToInt32(bArray, 256);
                size = BitConverter.ToUInt32(bArray, 256 + 4);
                mode = bArray[256 + 4 + 4];
            }

            /// <summary>
            /// The result mirrors the byte[] constructor's offsets, so parsing its output returns
            /// the same fields. Bytes 265–267 are never written and stay zero.
            /// </summary>
            public byte[] GetByteArray()
            {
                var packData = new byte[GetTotalLength()];
                Array.Copy(filename, 0, packData, 0, filename.Length);
                Array.Copy(BitConverter.GetBytes(attribute), 0, packData, 256, sizeof(int));
                Array.Copy(BitConverter.GetBytes(size), 0, packData, 256 + 4, 4);
                packData[256 + 4 + 4] = mode;
                return packData;
            }
        }

        /// <summary>
        /// Interface address record with a 56-byte layout: a 7-byte name, 1 connect-type byte, then
        /// IP, netmask and gateway as 16-byte ASCII strings at offsets 8, 24 and 40.
        /// </summary>
        public struct IPInf
        {
            internal byte[] IfName;
            internal byte ConnectType;
            internal byte[] Ip;
            internal byte[] Net;
            internal byte[] Gate;

            public int TotalLength
            {
                get
                {
                    return 56;
                }
            }

            public IPInf(string intName, string ip, string subnet, string gwy, bool isDefault, bool isPrimary, bool isSecondary)
            {
                IfName = new byte[7];
                Ip = new byte[16];
                Net = new byte[16];
                Gate = new byte[16];
                ConnectType = 0;
                byte[] bytIntName = System.Text.Encoding.ASCII.GetBytes(intName);
                Array.Copy(bytIntName, 0, IfName, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(ip);
                Array.Copy(bytIntName, 0, Ip, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(subnet);
                Array.Copy(bytIntName, 0, Net, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(gwy);
                Array.Copy(bytIntName, 0, Gate, 0, bytIntName.Length);

                // ConnectType flags, traced: primary only gives 0xC0; secondary only gives 0x80;
                // both give 0xC0, since 0x80 is already part of 0xC0. Neither flag set gives 0x10
                // when isDefault is true, or 0 when it is false.
                if (isPrimary)
                    ConnectType = (byte)((ConnectType | 0xc0));
                if (isSecondary)
                    ConnectType = (byte)((ConnectType | 0x80));
                // isDefault is read only in this branch, so it has no effect once primary or
                // secondary is set.
                if (!isPrimary && !isSecondary)
                {
                    if (isDefault)
                        ConnectType = (byte)(ConnectType | 0x10);
                    else
                        ConnectType = (byte)(ConnectType);
                }
            }

            /// <summary>
            /// The buffer is 7 + 1 + 16 × 3 = 56 bytes, matching TotalLength. ConnectType sits at
            /// byte 7, between the name and the addresses.
            /// </summary>
            public byte[] GetByteArray()
            {
                byte[] data = new byte[56];
                Array.Copy(IfName, 0, data, 0, 7);
                data[7] = ConnectType;

                Array.Copy(Ip, 0, data, 8, 16);
                Array.Copy(Net, 0, data, 24, 16);
                Array.Copy(Gate, 0, data, 40, 16);
                return data;
            }
        }

        /// <summary>
        /// Bonded interface record of 66 bytes. The wire order is name 0–6, BindingMod 7, BondIp
        /// 8–23, Net 24–39, Gate 40–55, MonitrngIntrvl 56–59, Slaves 60–63, isDefault 64 and Status
        /// 65, which differs from the order the fields are declared in.
        /// </summary>
        public struct ReduntantIPInf
        {
            public byte[] IfName;
            public byte[] BondIp;
            public byte[] Net;
            public byte[] Gate;
            public byte[] BindingMod;
            public byte[] MonitrngIntrvl;
            public byte[] isDefault;
            public byte[] Slaves;
            public byte[] Status;

            public int TotalLength
            {
                get
                {
                    return 66;
                }
            }

            /// <summary>
            /// Every value is stored as ASCII text in a fixed slot: mode and status must each fit
            /// in 1 byte, and slaves and monitrIntrl in 4 bytes, so an interval such as "1000" just
            /// fits. Longer strings make Array.Copy throw.
            /// </summary>
            public ReduntantIPInf(string intName, string ip, string subnet, string gwy, bool isDefault, string slaves, string mode,
                                  string monitrIntrl, string status)
            {
                IfName = new byte[7];
                BondIp = new byte[16];
                Net = new byte[16];
                Gate = new byte[16];
                BindingMod = new byte[1];
                MonitrngIntrvl = new byte[4];
                this.isDefault = new byte[1];
                Slaves = new byte[4];
                Status = new byte[1];

                byte[] bytIntName = System.Text.Encoding.ASCII.GetBytes(intName);
                Array.Copy(bytIntName, 0, IfName, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(ip);
                Array.Copy(bytIntName, 0, BondIp, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(subnet);
                Array.Copy(bytIntName, 0, Net, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(gwy);
                Array.Copy(bytIntName, 0, Gate, 0, bytIntName.Length);

                // isDefault is the only value stored as a binary flag (0x01 or 0x00) rather than
                // text.
                if (isDefault)
                    this.isDefault[0] = 0x01;
                else
                    this.isDefault[0] = 0x00;

                bytIntName = System.Text.Encoding.ASCII.GetBytes(slaves);
                Array.Copy(bytIntName, 0, Slaves, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(mode);
                Array.Copy(bytIntName, 0, BindingMod, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(monitrIntrl);
                Array.Copy(bytIntName, 0, MonitrngIntrvl, 0, bytIntName.Length);
                bytIntName = System.Text.Encoding.ASCII.GetBytes(status);
                Array.Copy(bytIntName, 0, Status, 0, bytIntName.Length);
            }

            /// <summary>
            /// Reads directly from data at the same offsets GetByteArray writes. data must be at
            /// least 66 bytes long, or the last copies throw.
            /// </summary>
            public ReduntantIPInf(byte[] data)
            {
                byte[] bytBuffer = new byte[66];
                IfName = new byte[7];
                BondIp = new byte[16];
                Net = new byte[16];
                Gate = new byte[16];
                BindingMod = new byte[1];
                MonitrngIntrvl = new byte[4];
                isDefault = new byte[1];
                Slaves = new byte[4];
                Status = new byte[1];

                bytBuffer = data;
                Array.Copy(bytBuffer, 0, IfName, 0, IfName.Length);
                Array.Copy(bytBuffer, 7, BindingMod, 0, BindingMod.Length);
                Array.Copy(bytBuffer, 8, BondIp, 0, BondIp.Length);
                Array.Copy(bytBuffer, 24, Net, 0, Net.Length);
                Array.Copy(bytBuffer, 40, Gate, 0, Gate.Length);
                Array.Copy(bytBuffer, 56, MonitrngIntrvl, 0, MonitrngIntrvl.Length);
                Array.Copy(bytBuffer, 60, Slaves, 0, Slaves.Length);
                Array.Copy(bytBuffer, 64, isDefault, 0, isDefault.Length);
                Array.Copy(bytBuffer, 65, Status, 0, Status.Length);
            }

            /// <summary>
            /// Writes the same slot offsets the byte[] constructor reads, so the two round-trip
            /// exactly.
            /// </summary>
            public byte[] GetByteArray()
            {
                byte[] data = new byte[66];
                Array.Copy(IfName, 0, data, 0, IfName.Length);
                Array.Copy(BindingMod, 0, data, 7, BindingMod.Length);
                Array.Copy(BondIp, 0, data, 8, BondIp.Length);
                Array.Copy(Net, 0, data, 24, Net.Length);
                Array.Copy(Gate, 0, data, 40, Gate.Length);
                Array.Copy(MonitrngIntrvl, 0, data, 56, MonitrngIntrvl.Length);
                Array.Copy(Slaves, 0, data, 60, Slaves.Length);
                Array.Copy(isDefault, 0, data, 64, isDefault.Length);
                Array.Copy(Status, 0, data, 65, Status.Length);
                return data;
            }
        }

        /// <summary>
        /// Version reply layout. Bytes 0–3 are skipped on parse, productName sits at 4,
        /// GPCVersionNo at 12, DCCPVersionNo at 20 and compileDate at 52. Each of the three count
        /// bytes (84, 92, 100) is followed by 3 pad bytes and then a 4-byte int.
        /// </summary>
        public struct GPC_Ver
        {
            public Int64 messageType;
            public byte[] productName;
            public byte[] GPCVersionNo;
            public byte[] DCCPVersionNo;
            public byte[] compileDate;
            public byte numMaster;
            public int supMaster;
            public byte numSlave;
            public int supSlave;
            public byte numPorts;
            public int supMasterExtended;

            /// <summary>
            /// 4 + 8 + 8 + 32 + 32 + 3 × (1 + 3 + 4) = 108, which equals the last offset read (104)
            /// plus 4.
            /// </summary>
            public int TotalLength
            {
                get
                {
                    return (sizeof(int) + (8 * sizeof(byte))
                        + (8 * sizeof(byte))
                        + (32 * sizeof(byte))
                        + (32 * sizeof(byte))
                        + sizeof(byte) + 3 + sizeof(int)
                        + sizeof(byte) + 3 + sizeof(int)
                        + sizeof(byte) + 3 + sizeof(int));
                }
            }

            /// <summary>
            /// Because GPC_Ver is a struct, this returns a copy. The copy still shares the same
            /// inner arrays by reference.
            /// </summary>
            public GPC_Ver GetStructure()
            {
                return this;
            }

            /// <summary>
            /// All fields are assigned first, because a struct constructor must set every field.
            /// messageType is never taken from the buffer, so it stays 0. The buffer needs at least
            /// 108 bytes.
            /// </summary>
            public GPC_Ver(byte[] buffer)
            {
                messageType = 0;
                productName = new byte[8];
                GPCVersionNo = new byte[8];
                DCCPVersionNo = new byte[32];
                compileDate = new byte[32];
                numMaster = (byte)0;
                supMaster = 0;
                numSlave = 0;
                supSlave = 0;
                numPorts = 0;
                supMasterExtended = 0;

                Array.Copy(buffer, 4, productName, 0, 8);
                Array.Copy(buffer, 12, GPCVersionNo, 0, 8);
                Array.Copy(buffer, 20, DCCPVersionNo, 0, 32);
                Array.Copy(buffer, 52, compileDate, 0, 32);
                // Padding skips 85–87, so supMaster starts on the 4-byte boundary at 88. The same
                // pattern repeats for numSlave at 92 with supSlave at 96, and numPorts at 100 with
                // supMasterExtended at 104.
                numMaster = buffer[84];
                byte[] bytTmp1 = new byte[4];
                Array.Copy(buffer, 88, bytTmp1, 0, 4);
                supMaster = BitConverter.ToInt32(bytTmp1, 0);

                numSlave = buffer[92];

                Array.Copy(buffer, 96, bytTmp1, 0, 4);
                supSlave = BitConverter.ToInt32(bytTmp1, 0);

                numPorts = buffer[100];

                Array.Copy(buffer, 104, bytTmp1, 0, 4);
                supMasterExtended = BitConverter.ToInt32(bytTmp1, 0);
            }
        }

        /// <summary>
        /// Time-zone record. zoneInfo holds the sign byte, hour and minute in its first three
        /// bytes, and timezone_index sits at offset 16 of the wire form.
        /// </summary>
        public struct Time_Zone
        {
            public byte[] zoneInfo;
            public byte[] zoneName;
            public byte model;
            public int timezone_index;

            /// <summary>
            /// zoneInfo[3] and all of zoneName stay zero. For example, (true, 5, 30, 7) gives
            /// zoneInfo 01 05 1E 00 and timezone_index 7.
            /// </summary>
            public Time_Zone(bool isPositive, byte hour, byte minute, byte index)
            {
                model = 0xff; //invalid value since model no of Gpc is always zero
                zoneName = new byte[8];
                zoneInfo = new byte[4];

                timezone_index = index;

                if (isPositive == true)
                    zoneInfo[0] = 0x01;
                else
                    zoneInfo[0] = 0x00;

                zoneInfo[1] = hour;
                zoneInfo[2] = minute;
            }

            /// <summary>
            /// Reads zoneInfo from bytes 0–3, model from byte 12 and only the single byte 16 as the
            /// index. The buffer needs at least 17 bytes, and zoneName is left all zero.
            /// </summary>
            public Time_Zone(byte[] buffer)
            {
                model = buffer[12];
                timezone_index = buffer[16];
                zoneInfo = new byte[4];
                zoneName = new byte[8];

                Array.Copy(buffer, 0, zoneInfo, 0, 4);
            }

            /// <summary>
            /// Produces 20 bytes. zoneInfo goes into 0–3 and the index into 16–19 as a BitConverter
            /// int, while model and zoneName are not written, so bytes 4–15 stay zero.
            /// </summary>
            public byte[] GetByteArray()
            {
                byte[] arr_data = new byte[20];
                Array.Copy(zoneInfo, 0, arr_data, 0, 4);
                Array.Copy(BitConverter.GetBytes(timezone_index), 0, arr_data, 16, 4);
                return arr_data;
            }
        }

        /// <summary>
        /// Eight-byte command header: type at 0, payload length at 1, and a 6-byte device id at
        /// 2–7.
        /// </summary>
        public struct Ifcmd_Header
        {
            public byte CmdType;
            public byte PayloadLength;
            public byte[] DeviceId;

            /// <summary>
            /// A null array or one of any length other than 8 is rejected with an exception rather
            /// than partly parsed.
            /// </summary>
            public Ifcmd_Header(byte[] byteValue)
            {
                if (byteValue != null && byteValue.Length == 8)
                {
                    CmdType = byteValue[0];
                    PayloadLength = byteValue[1];
                    DeviceId = new byte[6];
                    Array.Copy(byteValue, 2, DeviceId, 0, 6);
                }
                else
                {
                    throw new Exception(Resource.cannotcopytheheaderpleasesendtheexactbytearray);
                }
            }
        }

        // this structure is for generating the log files for cabinet immunity page.
        public struct CIPLogInfo
        {
            public int startYear;
            public int startMonth;
            public int startDay;
            public int endYear;
            public int endMonth;
            public int endDay;

            public CIPLogInfo(int startYear, int startMonth, int startDay, int endYear, int endMonth, int endDay)
            {
                this.startYear = startYear;
                this.startMonth = startMonth;
                this.startDay = startDay;
                this.endYear = endYear;
                this.endMonth = endMonth;
                this.endDay = endDay;
            }

            /// <summary>
            /// Six ints packed in field order into 24 bytes at offsets 0, 4, 8, 12, 16 and 20, each
            /// in BitConverter byte order.
            /// </summary>
            public byte[] GetByteArray()
            {
                byte[] data = new byte[24];
                Array.Copy(BitConverter.GetBytes(startYear), 0, data, 0, 4);
                Array.Copy(BitConverter.GetBytes(startMonth), 0, data, 4, 4);
                Array.Copy(BitConverter.GetBytes(startDay), 0, data, 8, 4);
                Array.Copy(BitConverter.GetBytes(endYear), 0, data, 12, 4);
                Array.Copy(BitConverter.GetBytes(endMonth), 0, data, 16, 4);
                Array.Copy(BitConverter.GetBytes(endDay), 0, data, 20, 4);
                return data;
            }
        }

        // this structure definition is for sending the cmd to generate the
        // log files other than cabinet immunity page. Eg. system log.
        public struct GenLogInfo
        {
            public EasyConnect.GlobalData.LogTypes logType;

            public GenLogInfo(EasyConnect.GlobalData.LogTypes logType)
            {
                this.logType = logType;
            }

            /// <summary>
            /// Four bytes: the marker, two bytes taken from the int 1, and the log type in byte 3.
            /// </summary>
            public byte[] GetByteArray()
            {
                byte[] data = new byte[4];
                data[0] = HEADER_HEX_AD; // dummy header, send data for all logs
                // Only the low two bytes of BitConverter.GetBytes(1) are copied; on a
                // little-endian machine these are 01 00.
                Array.Copy(BitConverter.GetBytes(1), 0, data, 1, 2); // dummy end date value, send data for all logs
                // Convert.ToByte throws OverflowException if the enum's value lies outside 0–255.
                data[3] = Convert.ToByte(logType);
                return data;
            }
        }

        /// <summary>
        /// Login request whose buffer is 522 bytes: action at 0, user name from 4, and password
        /// from 263 (4 + 256 + 3).
        /// </summary>
        internal struct Authentication
        {
            internal Int32 action;
            internal byte[] uName;
            internal byte[] pWord;
            internal Int32 group;
            internal Int32 result;

            internal Authentication(Int32 action, byte[] uName, byte[] pWord, Int32 group, Int32 result)
            {
                this.action = action;
                this.uName = uName;
                this.pWord = pWord;
                this.group = group;
                this.result = result;
            }

            /// <summary>
            /// Only action, uName and pWord are written, and group and result are left as zero
            /// bytes. pWord is copied after uName and lands at 263, so pWord must be at most 259
            /// bytes or the copy throws.
            /// </summary>
            internal byte[] GetByteArray()
            {
                byte[] data = new byte[512 + 4 + 3 + 3];
                Array.Copy(BitConverter.GetBytes(action), 0, data, 0, 4);
                Array.Copy(uName, 0, data, 4, uName.Length);
                Array.Copy(pWord, 0, data, 4 + 256 + 3, pWord.Length);
                return data;
            }
        }

        /// <summary>
        /// Route entry parsed from a 46-byte record. ifName is at 0–6, then four 8-byte fields (ip,
        /// gateway, src, netmask) at 7, 15, 23 and 31. Seven single bytes follow at 39–45.
        /// </summary>
        public struct RoutingInfo
        {
            public byte[] ifName;//ethernet interface name
            public byte[] ip;
            public byte[] gateway;
            public byte[] src;
            public byte[] netmask;
            public byte target;
            public byte isDefGw;
            public byte metric;
            public byte reject;
            public byte endian;
            public byte editable;
            public byte status;

            /// <summary>
            /// Every field is assigned before parsing, as a struct constructor requires. The buffer
            /// must be at least 46 bytes, since status is read at index 45.
            /// </summary>
            public RoutingInfo(byte[] buffer)
            {
                ifName = new byte[7];
                ip = new byte[8];
                gateway = new byte[8];
                src = new byte[8];
                netmask = new byte[8];
                target = (byte)0;
                isDefGw = (byte)0;
                metric = (byte)0;
                reject = (byte)0;
                endian = (byte)0;
                editable = (byte)0;
                status = (byte)0;


                Array.Copy(buffer, 0, ifName, 0, ifName.Length);
                Array.Copy(buffer, 7, ip, 0, ip.Length);
                Array.Copy(buffer, 7 + 8, gateway, 0, gateway.Length);
                Array.Copy(buffer, 7 + 8 + 8, src, 0, src.Length);
                Array.Copy(buffer, 7 + 8 + 8 + 8, netmask, 0, netmask.Length);
                // The offset sums spell out the running total: 7 + 8 × 4 = 39 for target, then
                // each single-byte field takes the next index, up to 45.
                target = buffer[7 + 8 + 8 + 8 + 8];
                isDefGw = buffer[7 + 8 + 8 + 8 + 8 + 1];
                metric = buffer[7 + 8 + 8 + 8 + 8 + 1 + 1];
                reject = buffer[7 + 8 + 8 + 8 + 8 + 1 + 1 + 1];
                endian = buffer[7 + 8 + 8 + 8 + 8 + 1 + 1 + 1 + 1];
                editable = buffer[7 + 8 + 8 + 8 + 8 + 1 + 1 + 1 + 1 + 1];
                status = buffer[7 + 8 + 8 + 8 + 8 + 1 + 1 + 1 + 1 + 1 + 1];
            }

        }

        #endregion struct definations
        #region enumerations

        /// <summary>
        /// Response and status codes exchanged on the link. The values are fixed numbers and have
        /// gaps, so a new member needs an explicit value.
        /// </summary>
        public enum Definitions
        {
            NACK = 0,
            ACK = 1,
            PACKET_DIAGNOSTICS = 8,
            SHUTDOWN = 9,
            RESTAB_CONNECTION = 100,
            NESTAB_CONNECTION = 101,
            FILE_NOTOPEN = 102,
            COMM_FALIURE = 103,
            COMMAND_FAILED = 104,
            GPC_STOPPED = 105,
            NOT_SUPPORTED = 106,
            FILE_NOTFOUND = 107,
            QUEUE_NOT_AVAILABLE = 108,
            OLDVERSION_CONFIGFILE = 109,
            TIMEOUT = 120,
            BOARD = 125,
            HEADER = 0xFF,
            FLASH_CORRUPT = 126,
            INVALID_LOG = 127,
            INVALID_CMD = 128,
            PERMISSION_DENIED = 131,
            SERVICE_NOT_AVAILABLE = 132,
            CANNOT_GET_TIMEZONE = 133,
            FAILURE_GET_DATE_TIME = 134,
            FAILURE_SET_DATE_TIME = 135,
            FIRMWARE_FAILEDTO_START = 136,
            FIRMWARE_ALREADY_RUNNING = 137,
            FIRMWARE_ALREADY_STOPPED = 138,
            FIRMWARE_STOPED_WITH_WARNING = 139,
            INTERFACE_NOT_AVAILABLE = 144,
            /// <summary>
            /// Equals HEADER_HEX_AD (0xAD). HEADER is 0xFF and is a separate value.
            /// </summary>
            HEADER_ADVANCEDFILEINFO = 0xAD,

            DCCP_ERRLIC_PVTKEY = 145,
            DCCP_ERRLIC_DECRYPTION = 146,
            DCCP_ERRLIC_INVALIDBUNDLE = 147,
            DCCP_ERRLIC_SERIALNUM = 148,
            DCCP_ERRLIC_OTHER = 149,
            DCCP_CLOUD_DISABLED = 150,
        }

        #endregion enumerations

        #region Structures not used Anymore

        public struct Interface_Address
        {
            public byte[] IPaddress;
            public byte[] Netmask;
            public byte[] Gateway;
            public char[] Name;
            public char[] Mac;
            public byte ConnectType;
        }

        public struct MSG
        {
            public byte header;
            public byte command;
            public byte response;
            public byte error;
        }

        public struct Pack
        {
            public ushort ChNo;
            public ushort Len;
        }

        public struct Packet_Conf
        {
            public Int64 Mtype;
            public UInt64 SocketForPacket;
            public Int32 Channel_Id1;
            public Int32 Channel_Id2;
            public byte[] Pad;
        }

        #endregion

        #region Function Definations for structure Initialization

        /// <summary>
        /// A default FileINF has a null filename. This allocates the 256-byte array in the caller's
        /// struct through ref, so GetByteArray can copy it.
        /// </summary>
        public static void InitializeFileINF(ref FileINF fileInfo)
        {
            fileInfo.filename = new byte[256];
        }

        /// <summary>
        /// Allocates the same array sizes the IPInf constructor uses (7, 16, 16 and 16).
        /// ConnectType keeps whatever value it already had.
        /// </summary>
        public static void InitializeIPInf(ref IPInf ip)
        {
            ip.IfName = new byte[7];
            ip.Ip = new byte[16];
            ip.Net = new byte[16];
            ip.Gate = new byte[16];
        }

        /// <summary>
        /// Allocates only the four text arrays, with the sizes the buffer constructor uses. The
        /// numeric fields are left unchanged.
        /// </summary>
        public static void InitializeGPCVer(ref GPC_Ver version)
        {
            version.productName = new byte[8];
            version.GPCVersionNo = new byte[8];
            version.DCCPVersionNo = new byte[32];
            version.compileDate = new byte[32];
        }

        /// <summary>
        /// Gives zoneInfo its 4 bytes and zoneName its 8, so that GetByteArray's copy of zoneInfo
        /// has a source array.
        /// </summary>
        public static void InitializeTimeZone(ref Time_Zone timezone)
        {
            timezone.zoneInfo = new byte[4];
            timezone.zoneName = new byte[8];
        }

        /// <summary>
        /// Only Name (9 chars) and Mac (6 chars) are allocated; IPaddress, Netmask and Gateway stay
        /// as they were.
        /// </summary>
        public static void InitializeInterfaceAddress(ref Interface_Address intrfaceAddress)
        {
            intrfaceAddress.Name = new char[9];
            intrfaceAddress.Mac = new char[6];
        }

        /// <summary>
        /// Allocates the 20-byte Pad array; the numeric fields are not touched.
        /// </summary>
        public static void InitializePacket_Conf(ref Packet_Conf pct)
        {
            pct.Pad = new byte[20];
        }

        #endregion Function Definations
    }
}
