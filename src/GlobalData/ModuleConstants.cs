/*
 * Maps each protocol to the exact display name that a channel's Name attribute carries, so code
 * can match or write those names without repeating the literal text. Every member is a
 * compile-time const, so its string is copied into each compiled caller, and a changed value
 * reaches only the callers that are rebuilt. The namespace and the class share the name
 * ModuleConstants, so code that imports the namespace still writes members as
 * ModuleConstants.IEC101_MASTER.
 */
namespace EasyConnect.ModuleConstants
{
    /// <summary>
    /// Protocol names as a channel's Name attribute holds them in the configuration XML (the
    /// display names of ProtocolList).
    /// </summary>
    public static class ModuleConstants
    {
        /// <summary>
        /// The role word (Master, Slave or Peer) is part of each stored value, so a name has to
        /// equal the text in the XML exactly, spaces and case included.
        /// </summary>
        public const string IEC101_MASTER = "IEC 101 Master";
        public const string IEC101_SLAVE = "IEC 101 Slave";
        public const string IEC103_MASTER = "IEC 103 Master";
        public const string IEC103_SLAVE = "IEC 103 Slave";
        public const string IEC104_MASTER = "IEC 104 Master";
        public const string IEC104_SLAVE = "IEC 104 Slave";
        public const string IEC1107_MASTER = "IEC 1107 Master";
        public const string MOD_RTU_MASTER = "Modbus RTU Master";
        public const string MOD_RTU_SLAVE = "Modbus RTU Slave";
        public const string MOD_TCP_MASTER = "Modbus TCP Master";
        public const string MOD_TCP_SLAVE = "Modbus TCP Slave";
        public const string SPA_MASTER = "SPA Master";
        public const string DNP3_SERIAL_MASTER = "DNP3.0 Serial Master";
        public const string DNP3_SERIAL_SLAVE = "DNP3.0 Serial Slave";
        /// <summary>
        /// The two TCP names start with "DNP", while the serial names just above start with
        /// "DNP3.0". Each is kept as written because the text itself is the stored value.
        /// </summary>
        public const string DNP3_TCP_MASTER = "DNP TCP Master";
        public const string DNP3_TCP_SLAVE = "DNP TCP Slave";
        public const string HSB_MASTER = "HSB Master";
        public const string SEL_MASTER = "SEL Master";
        public const string COURIER_MASTER = "Courier Master";
        public const string C37118_MASTER = "C37118 Master";
        /// <summary>
        /// Unlike its neighbours, this value has no space and no role word.
        /// </summary>
        public const string C37118_STREAM = "C37118Stream";
        public const string IOBOARD_MASTER = "IOBoard Master";
        public const string SEPAM_MOD_MASTER = "SEPAM Modbus Master";
        public const string SELBEVIO_MOD_MASTER = "SELBEVIO Modbus Master";
        public const string FILE_TRANSFER_MASTER = "File Transfer Master";
        public const string FILE_TRANSFER_SLAVE = "File Transfer Slave";
        public const string DLMS_MASTER = "DLMS Master";
        public const string DLMS_SLAVE = "DLMS Slave";
        public const string LOGIC_INTERFACE_MASTER = "Logic Interface Master";
        public const string RP570_MASTER = "RP570 Master";
        public const string RP570_SLAVE = "RP570 Slave";
        public const string RTK_MASTER = "RTK Master";
        public const string SPORT_MASTER = "SPORT Master";
        public const string EXCOM_MASTER = "EXCOM Master";
        public const string ZIGBEE_MASTER = "Zigbee SEP Master";
        /// <summary>
        /// The constant's name and its stored value differ: callers write NMEA, while the XML holds
        /// "NMEA0183 Slave".
        /// </summary>
        public const string NMEA = "NMEA0183 Slave";
        public const string RALBETO_INTERFACE_SLAVE = "RALBETO Interface Slave";
        public const string SNMP_SLAVE = "SNMP Slave";
        public const string TRANSPARENT_PEER = "Transparent Peer";
        public const string IEC61850_PEER_SERVER = "IEC61850 Peer Server";
        public const string IEC61850_PEER_CLIENT = "IEC61850 Peer Client";
        public const string SNTP_PEER = "SNTP/NTP Peer";
        public const string ICCP_PEER = "ICCP Peer";
    }
}
