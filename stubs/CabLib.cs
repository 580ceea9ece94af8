// Stand-in for CabLib (cabinet compression), which no registry serves: packs every file of a
// folder into one gzip-compressed archive, scrambled with the key that is set, and unpacks it
// again. Archives of the real library are not readable by it, nor the other way round.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace CabLib
{
    public class Compress
    {
        private byte[] key = new byte[0];

        public void SetEncryptionKey(string encryptionKey)
        {
            key = Encoding.UTF8.GetBytes(encryptionKey ?? string.Empty);
        }

        /// <summary>
        /// Packs the files of folder that match filter (all subfolders included) into cabFile.
        /// </summary>
        public void CompressFolder(string folder, string cabFile, string filter, bool flushFolder, int maxUncompressedCabinetSize)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            MemoryStream payload = new MemoryStream();
            using (GZipStream gz = new GZipStream(payload, CompressionMode.Compress, true))
            using (BinaryWriter writer = new BinaryWriter(gz))
            {
                string[] files = Directory.GetFiles(root, filter, SearchOption.AllDirectories);
                long total = 0;
                writer.Write(files.Length);
                foreach (string file in files)
                {
                    byte[] data = File.ReadAllBytes(file);
                    total += data.Length;
                    if (total > maxUncompressedCabinetSize)
                        throw new Exception("CabLib Compress ERROR: the files exceed the cabinet size");
                    writer.Write(file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '\\'));
                    writer.Write(data.Length);
                    writer.Write(data);
                }
            }
            try
            {
                File.WriteAllBytes(cabFile, Scramble.Apply(payload.ToArray(), key));
            }
            catch (UnauthorizedAccessException e)
            {
                throw new Exception("CabLib Compress ERROR: Could not flush cabinet: Could not create cabinet file\nError 13: " + e.Message);
            }
        }
    }

    public class Extract
    {
        private byte[] key = new byte[0];

        public void SetDecryptionKey(string decryptionKey)
        {
            key = Encoding.UTF8.GetBytes(decryptionKey ?? string.Empty);
        }

        /// <summary>
        /// Unpacks every file of cabFile below destDirectory; a file that is no archive of this
        /// key throws.
        /// </summary>
        public void ExtractFile(string cabFile, string destDirectory)
        {
            byte[] payload = Scramble.Apply(File.ReadAllBytes(cabFile), key);
            using (GZipStream gz = new GZipStream(new MemoryStream(payload), CompressionMode.Decompress))
            using (BinaryReader reader = new BinaryReader(gz))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    string name = reader.ReadString().Replace('\\', Path.DirectorySeparatorChar);
                    byte[] data = reader.ReadBytes(reader.ReadInt32());
                    string target = Path.Combine(destDirectory, name);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllBytes(target, data);
                }
            }
        }
    }

    internal static class Scramble
    {
        /// <summary>
        /// XOR with the key repeated; applying it twice gives the input back.
        /// </summary>
        internal static byte[] Apply(byte[] data, byte[] key)
        {
            if (key.Length == 0)
                return data;
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                result[i] = (byte)(data[i] ^ key[i % key.Length]);
            return result;
        }
    }
}
