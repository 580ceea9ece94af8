/*
 * Parses an RSA private key from a byte buffer into an in-memory crypto service provider key. It
 * returns null rather than throwing on any layout it does not accept or on any read or import
 * failure. Each integer's length comes from Helpers.DecodeIntegerSize, and its bytes are padded to
 * the size RSAParameterTraits derives from the modulus.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

namespace CertificatesToDBandBack
{
    public class Crypto
    {
        public Crypto()
        {
        }

        /// <summary>
        /// Callers must check for null: an unknown leading header, a wrong second header, a nonzero
        /// version byte, short input and import errors all end in null, with a Debug.Assert firing
        /// in debug builds.
        /// </summary>
        public static RSACryptoServiceProvider DecodeRsaPrivateKey(byte[] privateKeyBytes)
        {
            MemoryStream keyStream = new MemoryStream(privateKeyBytes);
            BinaryReader reader = new BinaryReader(keyStream);
            RSACryptoServiceProvider rsa = null;
            try
            {
                // ReadUInt16 is little-endian, so the buffer's first byte is the low byte of the
                // value compared below; the length bytes that follow either accepted header are
                // read and dropped.
                ushort sequenceHeader = reader.ReadUInt16();
                if (sequenceHeader == 0x8130)
                {
                    reader.ReadByte();
                }
                else if (sequenceHeader == 0x8230)
                {
                    reader.ReadInt16();
                }
                else
                {
                    Debug.Assert(false);
                    return null;
                }

                ushort versionHeader = reader.ReadUInt16();
                if (versionHeader != 0x0102)
                {
                    Debug.Assert(false);
                    return null;
                }

                byte versionValue = reader.ReadByte();
                if (versionValue != 0x00)
                {
                    Debug.Assert(false);
                    return null;
                }

                // Provider type 24 is chosen for OS version 5.1 or later, for example 6.1, and
                // type 1 for 5.0 or earlier.
                Version osVersion = Environment.OSVersion.Version;
                bool supportsAesProvider = osVersion.Major > 5 || (osVersion.Major == 5 && osVersion.Minor >= 1);

                CspParameters cspParams = new CspParameters();
                cspParams.Flags = CspProviderFlags.NoFlags;
                // A fresh random container name keeps each call's key apart from other keys, and
                // PersistKeyInCsp set to false keeps it from being stored once the provider is
                // released.
                cspParams.KeyContainerName = Guid.NewGuid().ToString().ToUpperInvariant();
                cspParams.ProviderType = supportsAesProvider ? 24 : 1;
                rsa = new RSACryptoServiceProvider(cspParams);
                rsa.PersistKeyInCsp = false;

                RSAParameters rsaParams = new RSAParameters();
                rsaParams.Modulus = reader.ReadBytes(Helpers.DecodeIntegerSize(reader));

                // The traits come from the modulus bit length, for example 256 bytes giving 2048,
                // so the modulus must be read before any other field.
                RSAParameterTraits traits = new RSAParameterTraits(rsaParams.Modulus.Length * 8);
                rsaParams.Modulus = Helpers.AlignBytes(rsaParams.Modulus, traits.size_Mod);
                // The remaining seven integers follow in this fixed order, each read from its own
                // length prefix.
                rsaParams.Exponent = Helpers.AlignBytes(reader.ReadBytes(Helpers.DecodeIntegerSize(reader)), traits.size_Exp);
                rsaParams.D = Helpers.AlignBytes(reader.ReadBytes(Helpers.DecodeIntegerSize(reader)), traits.size_D);
                rsaParams.P = Helpers.AlignBytes(reader.ReadBytes(Helpers.DecodeIntegerSize(reader)), traits.size_P);
                rsaParams.Q = Helpers.AlignBytes(reader.ReadBytes(Helpers.DecodeIntegerSize(reader)), traits.size_Q);
                rsaParams.DP = Helpers.AlignBytes(reader.ReadBytes(Helpers.DecodeIntegerSize(reader)), traits.size_DP);
                rsaParams.DQ = Helpers.AlignBytes(reader.ReadBytes(Helpers.DecodeIntegerSize(reader)), traits.size_DQ);
                rsaParams.InverseQ = Helpers.AlignBytes(reader.ReadBytes(Helpers.DecodeIntegerSize(reader)), traits.size_InvQ);

                rsa.ImportParameters(rsaParams);
                return rsa;
            }
            catch (Exception)
            {
                // Clear releases the partly built provider before null is returned.
                if (rsa != null)
                {
                    rsa.Clear();
                }
                Debug.Assert(false);
                return null;
            }
            finally
            {
                // Closing the reader also closes the memory stream, on the success path and on
                // every failure path.
                reader.Close();
            }
        }
    }
}
