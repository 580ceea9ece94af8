namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Channel types of a remote (R) channel. The name is written as the CHTYPE value, so it must
    /// read "SERIALOVERIP", the text the grid and the device controller test for.
    /// </summary>
    internal enum RChannelChTypes
    {
        SERIALOVERIP
    }
}
