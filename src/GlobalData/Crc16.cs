namespace EasyConnect.GlobalData
{
    /// <summary>
    /// CRC-16 of the devices, polynomial X^16+X^12+X^5+1 taken one byte at a time, low bit first
    /// (the same step as the serial link's frame checksum).
    /// </summary>
    public static class Crc16
    {
        /// <summary>
        /// Returns the CRC of all bytes of data, starting from the value crc.
        /// </summary>
        public static ushort crc16_data(byte[] data, ushort crc)
        {
            foreach (byte c in data)
            {
                ushort a = (ushort)((crc ^ c) & 0x00ff);
                a = (ushort)(a ^ ((a << 4) & 0x00ff));
                a = (ushort)((a << 8) ^ (a << 3) ^ (a >> 4));
                crc = (ushort)((crc >> 8) ^ a);
            }
            return crc;
        }
    }
}
