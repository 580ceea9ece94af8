namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Value codes of a settings parameter (Parameter.dataType) as the device's settings file
    /// lays them out: 2 a two-byte number, 4 a four-byte number, 5 text, 6 an IPv4 address.
    /// </summary>
    public static class TYPE
    {
        public const byte INT = 2;
        public const byte UINT = 4;
        public const byte STRING = 5;
        public const byte IPADDRESS = 6;
    }

    /// <summary>
    /// Value codes of the serial port settings (see TYPE).
    /// </summary>
    public enum ConfigurationsType
    {
        UNSIGNED32 = 4
    }

    /// <summary>
    /// Data log types of the converters; the XML value of Periodic is "1".
    /// </summary>
    public enum EnumDataLogsType
    {
        Periodic = 1
    }

    /// <summary>
    /// Disable/enable choice of the converters' logic settings; the XML value of Disable is "0".
    /// </summary>
    public enum EnumSelLogicPage2
    {
        Disable = 0
    }

    /// <summary>
    /// Name prefixes of the file transfer nodes in the configuration XML.
    /// </summary>
    public enum ElementTypeNode
    {
        Schedule,
        Transfer,
        Folder,
        User
    }
}
