/*
 * Gzip helpers: single-file compress and decompress, a custom multi-file format written into one
 * gzip stream, and tar.gz creation and extraction through SharpZipLib. For each file, the custom
 * format stores a 4-byte name length in characters, each character as 2 bytes, a 4-byte content
 * length and then the content, all in the machine's byte order through BitConverter.
 * CompressDirectory writes this format, and the three-argument Decompress reads it back through
 * DecompressFile until the stream runs out. ExtractTarGZ is the method that ProjectFileController
 * calls for bundles.
 */
using ICSharpCode.SharpZipLib.GZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace EasyConnect.DB_Management.GzipManagement
{
    class GzipConverter
    {
        //Compresses one file into a gzip file
        public void Compress(string gzipFileName, string FileName)
        {
            // The whole input is read into memory first. The gzip stream is disposed inside the
            // file stream's block, so its footer is written before the file closes.
            byte[] bytes;
            using (FileStream blah = new FileStream(FileName, FileMode.Open))
            {
                bytes = new byte[blah.Length];
                blah.Read(bytes, 0, (int)blah.Length);
            }
            using (var memoryStream = new FileStream(gzipFileName, FileMode.Create))
            {
                using (var archive = new GZipStream(memoryStream, CompressionMode.Compress, false))
                {
                    archive.Write(bytes, 0, bytes.Length);
                }
            }
        }

        //This class is compressed from multiple files
        public void Compress(string gzipFileName, List<string> fileNames)
        {
            // Each input becomes a separate gzip member appended to the same file. leaveOpen is
            // true so the FileStream survives between members. No names or lengths are stored, so
            // the files cannot be told apart afterwards.
            using (var memoryStream = new FileStream(gzipFileName, FileMode.Create))
            {
                foreach (var fileName in fileNames)
                {
                    byte[] bytes;
                    using (FileStream blah = new FileStream(fileName, FileMode.Open))
                    {
                        bytes = new byte[blah.Length];
                        blah.Read(bytes, 0, (int)blah.Length);
                    }
                    using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
                    {
                        gzipStream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
        }
        //Compress is used to Directory file path using GZip
        public void CompressDirectory(string sInDir, string sOutFile)
        {
            string[] sFiles = Directory.GetFiles(sInDir, "*.*", SearchOption.AllDirectories);
            // Gives the length of the directory prefix to cut. "C:\proj" (7 chars) gives 8, so
            // "C:\proj\Devices\a.xml" becomes "Devices\a.xml"; "C:\proj\" is already 8 and is used
            // as is.
            int iDirLen = sInDir[sInDir.Length - 1] == Path.DirectorySeparatorChar ? sInDir.Length : sInDir.Length + 1;

            // A single gzip stream carries every file record one after another, in the order
            // GetFiles returned them.
            using (FileStream outFile = new FileStream(sOutFile, FileMode.Create, FileAccess.Write, FileShare.None))
            using (GZipStream str = new GZipStream(outFile, CompressionMode.Compress))
                foreach (string sFilePath in sFiles)
                {
                    string sRelativePath = sFilePath.Substring(iDirLen);
                    CompressFile(sInDir, sRelativePath, str);
                }
        }
        public void CompressFile(string sDir, string sRelativePath, GZipStream zipStream)
        {
            //Compress file name
            char[] chars = sRelativePath.ToCharArray();
            // For "a.xml" this writes the int 5 in 4 bytes, then 10 bytes of characters, then the
            // 4-byte content length and the content.
            zipStream.Write(BitConverter.GetBytes(chars.Length), 0, sizeof(int));
            foreach (char c in chars)
                zipStream.Write(BitConverter.GetBytes(c), 0, sizeof(char));

            //Compress file content
            byte[] bytes = File.ReadAllBytes(Path.Combine(sDir, sRelativePath));
            zipStream.Write(BitConverter.GetBytes(bytes.Length), 0, sizeof(int));
            zipStream.Write(bytes, 0, bytes.Length);
        }

        //This class is deccompressed from one file
        public void Decompress(string gzipFileName, string FileName)
        {
            // The compressed file is read fully into memory and decompressed in 4096-byte chunks
            // until Read returns 0.
            var bytes = File.ReadAllBytes(gzipFileName);
            using (var memStream = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
            {
                byte[] bytesBuffer = new byte[4096];
                using (var fs = new FileStream(FileName, FileMode.Create))
                {
                    int nRead = 0;
                    do
                    {
                        nRead = memStream.Read(bytesBuffer, 0, 4096);
                        if (nRead > 0)
                        {
                            fs.Write(bytesBuffer, 0, nRead);
                        }
                    } while (nRead > 0);
                }
            }
        }



        private static bool DecompressFile(string sDir, GZipStream zipStream)
        {
            //Decompress file name
            byte[] bytes = new byte[1024];
            int size = 0;
            // Reads until 4 bytes are collected or the stream ends. Fewer than 4 bytes means no
            // further record, and returning false stops the caller's loop.
            for (int n; size < sizeof(int) && (n = zipStream.Read(bytes, size, sizeof(int) - size)) > 0; size += n) ;
            if (size < sizeof(int))
                return false;
            int iNameLen = BitConverter.ToInt32(bytes, 0);

            bytes = new byte[sizeof(char)];
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < iNameLen; i++)
            {
                // Each name character is rebuilt from two bytes, with the reads repeated until
                // both bytes have arrived.
                for (int r = 0, n; r < sizeof(char) && (n = zipStream.Read(bytes, r, sizeof(char) - r)) > 0; r += n) ;
                char c = BitConverter.ToChar(bytes, 0);
                sb.Append(c);
            }
            string sFileName = sb.ToString();

            //Decompress file content
            bytes = new byte[sizeof(int)];
            for (int r = 0, n; r < sizeof(int) && (n = zipStream.Read(bytes, r, sizeof(int) - r)) > 0; r += n) ;
            int iFileLen = BitConverter.ToInt32(bytes, 0);

            bytes = new byte[iFileLen];
            // The content length and then the content are read with the same repeat-until-full
            // pattern.
            for (int r = 0, n; r < bytes.Length && (n = zipStream.Read(bytes, r, bytes.Length - r)) > 0; r += n) ;

            string sFilePath = Path.Combine(sDir, sFileName);
            // The entry must resolve inside the destination folder, compared case-insensitively.
            // With sDir "C:\out", the name "..\x.txt" resolves to "C:\x.txt" and is rejected. The
            // added trailing separator keeps "C:\out2\..." from matching "C:\out".
            string sBaseDir = Path.GetFullPath(string.IsNullOrEmpty(sDir) ? "." : sDir);
            if (!sBaseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                sBaseDir += Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(sFilePath).StartsWith(sBaseDir, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Entry '" + sFileName + "' is outside the destination directory.");
            // Subfolders named in the entry path are created before the file is written.
            string sFinalDir = Path.GetDirectoryName(sFilePath);
            if (!Directory.Exists(sFinalDir))
                Directory.CreateDirectory(sFinalDir);

            using (FileStream outFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                outFile.Write(bytes, 0, iFileLen);

            return true;
        }
        /// <summary>
        /// Reads records until DecompressFile finds no further length prefix; the int argument is
        /// not used.
        /// </summary>
        public void Decompress(string sCompressedFile, string sDir, int i)
        {
            using (FileStream inFile = new FileStream(sCompressedFile, FileMode.Open, FileAccess.Read, FileShare.None))
            using (GZipStream zipStream = new GZipStream(inFile, CompressionMode.Decompress, true))
            {
                while (DecompressFile(sDir, zipStream)) ;
            }
        }
        /// <summary>
        /// Creates a tar.gz file with the contents of the specified source directory.
        /// </summary>
        /// <param name="tgzFilename">The output tar.gz file to create.</param>
        /// <param name="sourceDirectory">The directory to source the files from.</param>
        public static void CreateTarGZ(string tgzFilename, string sourceDirectory)
        {
            Stream outStream = File.Create(tgzFilename);
            Stream gzoStream = new GZipOutputStream(outStream);
            // Creates a tar writer that sits on top of a gzip stream, which in turn writes to the
            // output file.
            ICSharpCode.SharpZipLib.Tar.TarArchive tarArchive = ICSharpCode.SharpZipLib.Tar.TarArchive.CreateOutputTarArchive(gzoStream);
            // The RootPath uses forward slashes e.g. "c:/temp"
            // and must not end with a slash
            tarArchive.RootPath = sourceDirectory.Replace('\\', '/');
            // Strips a trailing slash, so "C:\temp\" becomes "C:/temp".
            if (tarArchive.RootPath.EndsWith("/"))
                tarArchive.RootPath = tarArchive.RootPath.Remove(tarArchive.RootPath.Length - 1);

            AddDirectoryFilesToTar(tarArchive, sourceDirectory, true);

            // Closing the archive is the only cleanup step after the entries are added.
            tarArchive.Close();
        }

        /// <summary>
        /// Recursively adds files to the tar archive.
        /// </summary>
        /// <param name="tarArchive">The tar archive to add to.</param>
        /// <param name="sourceDirectory">The directory to retrieve the files from.</param>
        /// <param name="recurse">Whether to recurse subdirectories.</param>
        private static void AddDirectoryFilesToTar(ICSharpCode.SharpZipLib.Tar.TarArchive tarArchive, string sourceDirectory, bool recurse)
        {
            // Write an entry for the directory itself.
            // Recursion is false here because the directory's files are added individually.
            ICSharpCode.SharpZipLib.Tar.TarEntry tarEntry = ICSharpCode.SharpZipLib.Tar.TarEntry.CreateEntryFromFile(sourceDirectory);
            // The directory's own entry comes first, then its files, then each subdirectory in
            // turn, so entries are written depth-first.
            tarArchive.WriteEntry(tarEntry, false);

            // Write each file to the tar.
            string[] filenames = Directory.GetFiles(sourceDirectory);
            foreach (string filename in filenames)
            {
                tarEntry = ICSharpCode.SharpZipLib.Tar.TarEntry.CreateEntryFromFile(filename);
                // Each file path found by GetFiles is written as its own tar entry.
                tarArchive.WriteEntry(tarEntry, true);
            }

            if (recurse)
            {
                string[] directories = Directory.GetDirectories(sourceDirectory);
                foreach (string directory in directories)
                    AddDirectoryFilesToTar(tarArchive, directory, recurse);
            }
        }
        /// <summary>
        /// Extracts a tar.gz archive to the specified directory.
        /// </summary>
        /// <param name="tgzArchiveName">The name of the tar.gz archive to extract.</param>
        /// <param name="destDirectry">The directory to extract into.</param>
        public static void ExtractTarGZ(string tgzArchiveName, string destDirectry)
        {
            // Opens the archive, unwraps gzip, writes every tar entry under destDirectry, and then
            // closes the archive and both streams in order.
            Stream inStream = File.OpenRead(tgzArchiveName);
            Stream gzipStream = new GZipInputStream(inStream);

            ICSharpCode.SharpZipLib.Tar.TarArchive tarArchive = ICSharpCode.SharpZipLib.Tar.TarArchive.CreateInputTarArchive(gzipStream);
            tarArchive.ExtractContents(destDirectry);
            tarArchive.Close();

            gzipStream.Close();
            inStream.Close();
        }
    }
}
