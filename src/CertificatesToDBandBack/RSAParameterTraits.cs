namespace CertificatesToDBandBack
{
    /// <summary>
    /// Byte sizes of the RSAParameters fields for a modulus of the given bit length: the modulus
    /// and D take its full size, the primes and CRT values half of it, and the exponent is left
    /// unaligned (-1).
    /// </summary>
    public class RSAParameterTraits
    {
        public int size_Mod = -1;
        public int size_Exp = -1;
        public int size_D = -1;
        public int size_P = -1;
        public int size_Q = -1;
        public int size_DP = -1;
        public int size_DQ = -1;
        public int size_InvQ = -1;

        public RSAParameterTraits(int modulusLengthInBits)
        {
            size_Mod = (modulusLengthInBits + 7) / 8;
            size_D = size_Mod;
            size_P = (size_Mod + 1) / 2;
            size_Q = size_P;
            size_DP = size_P;
            size_DQ = size_P;
            size_InvQ = size_P;
        }
    }
}
