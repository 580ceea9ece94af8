using System.IO;

namespace CertificatesToDBandBack
{
    /// <summary>
    /// DER reading helpers for Crypto.DecodeRsaPrivateKey.
    /// </summary>
    public class Helpers
    {
        /// <summary>
        /// Reads an INTEGER header (tag 02, short or long length form) and returns the size of its
        /// value less any leading zero bytes, which it skips; 0 when the tag is not 02.
        /// </summary>
        public static int DecodeIntegerSize(BinaryReader reader)
        {
            if (reader.ReadByte() != 0x02)
                return 0;
            int count;
            byte length = reader.ReadByte();
            if (length == 0x81)
                count = reader.ReadByte();
            else if (length == 0x82)
                count = (reader.ReadByte() << 8) | reader.ReadByte();
            else
                count = length;

            while (count > 0 && reader.ReadByte() == 0x00)
                count--;
            reader.BaseStream.Seek(-1, SeekOrigin.Current);
            return count;
        }

        /// <summary>
        /// Pads the value with leading zeros to alignSize bytes; -1 or a shorter size leaves it as
        /// it is.
        /// </summary>
        public static byte[] AlignBytes(byte[] inputBytes, int alignSize)
        {
            if (alignSize == -1 || inputBytes.Length >= alignSize)
                return inputBytes;
            byte[] aligned = new byte[alignSize];
            inputBytes.CopyTo(aligned, alignSize - inputBytes.Length);
            return aligned;
        }
    }
}
