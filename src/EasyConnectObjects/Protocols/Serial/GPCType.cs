namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Kinds of I/O card rows; the name is the text that dgvCardFns.DisplayParameters takes for
    /// the card kind ("FRTU" or "MRTU").
    /// </summary>
    internal enum GPCType
    {
        MRTU
    }
}
