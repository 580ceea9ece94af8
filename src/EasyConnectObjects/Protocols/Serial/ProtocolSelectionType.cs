namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Protocol keys as registered in GlobalData.ProtocolList, for the lookups getProtocol and
    /// getProtocolName.
    /// </summary>
    internal static class ProtocolSelectionType
    {
        internal const string IEC_103_Master = "IEC_103_Master";
    }
}
