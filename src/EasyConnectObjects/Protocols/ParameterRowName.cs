namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Protocol keys (of ProtocolList) of the rows that name their protocol through this class.
    /// </summary>
    public static class ParameterRowName
    {
        public const string GlobalMaster = "GlobalMaster";
    }
}
