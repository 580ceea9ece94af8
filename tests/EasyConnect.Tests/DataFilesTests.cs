/*
 * Tests round trips through the program's data files: decoding a PKCS#1 RSA private key, writing
 * and reading tar.gz bundles and gzip directory archives, and exporting and importing API protocol
 * definitions. Each test builds its input in a private temporary folder, runs the production write
 * path and then the matching read path, and asserts on what comes back. The gzip test also
 * hand-builds an archive with an entry that points above its target folder, and checks that
 * extraction throws and writes nothing outside that folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using CertificatesToDBandBack;
using EasyConnect.DB_Management.GzipManagement;
using EasyConnect.DBManagement.ProtocolDBManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own empty folder from the
    /// constructor, and Dispose removes it afterwards.
    /// </summary>
    public class DataFilesTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so runs that happen at the same time
        /// never share a folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DataFilesTests" + Guid.NewGuid().ToString("N"));

        public DataFilesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete has to be recursive because the tests leave nested subfolders and files
            // behind.
            Directory.Delete(dir, true);
        }

        // A 512-bit PKCS#1 RSAPrivateKey (DER) and its modulus.
        private const string Pkcs1Key =
            "MIIBOwIBAAJBAKYxKXTnALT46QPqU0HjrAvVd8MWCUcgcpUZU4x21O+CsimzIdjRKPo2b4Ng6LV+znjhDVoiuIA5PdXDTR7kbUECAwEAAQJAa/YX5leCgA4K4X5B49XRGEbubA9Oq6QK" +
            "i41OVzuDDKugYz1vr83Yrk9UbQ28Jq+6hDF3dDoAyR+9gHZ+26dAgQIhANhDDVaX+lX4PxT3qhD7sSP8jJXApwATVahol27TsSopAiEAxLrTVNAGYndgjcM/+CI3Ae2Ue/2tF/Q9ZBgW" +
            "Kk9ZPVkCIQC8jnHxv17IWEMAEBRa7Gh9nPQima/B9BmqVU87lR2SSQIhAMLS2dKWKJx+6Gm7wK/1AlCwfWnFMRQV1m43xEumRRQRAiAF4+BWrcfDVr3PwRVK7AyN38BtckjUYkGQ0ztQHsS7zw==";
        /// <summary>
        /// This is uppercase hex with no separators, matching BitConverter output once its dashes
        /// are removed.
        /// </summary>
        private const string Modulus =
            "A6312974E700B4F8E903EA5341E3AC0BD577C316094720729519538C76D4EF82B229B321D8D128FA366F8360E8B57ECE78E10D5A22B880393DD5C34D1EE46D41";

        [Fact]
        public void RsaPrivateKeyDecodesToAWorkingKey()
        {
            RSACryptoServiceProvider rsa = Crypto.DecodeRsaPrivateKey(Convert.FromBase64String(Pkcs1Key));

            // Passing false exports only the public part, so the verifier below cannot sign by
            // itself.
            RSAParameters pub = rsa.ExportParameters(false);
            Assert.Equal(Modulus, BitConverter.ToString(pub.Modulus).Replace("-", ""));
            byte[] data = Encoding.ASCII.GetBytes("certificate");
            // The verifier holds only the public parameters, so a signature that verifies proves
            // the decoded private exponent matches the modulus, not just that the modulus parsed.
            byte[] signature = rsa.SignData(data, new SHA1CryptoServiceProvider());
            RSACryptoServiceProvider verifier = new RSACryptoServiceProvider();
            verifier.ImportParameters(pub);
            Assert.True(verifier.VerifyData(data, new SHA1CryptoServiceProvider(), signature));
        }

        [Fact]
        public void TarGzBundleExtractsWithItsFolders()
        {
            string src = Path.Combine(dir, "src");
            // A nested folder with '#' in its name checks that the folder structure and special
            // characters survive the round trip.
            Directory.CreateDirectory(Path.Combine(src, "Devices", "Device#1"));
            File.WriteAllText(Path.Combine(src, "Devices", "Device#1", "Config.xml"), "<Converter/>");
            File.WriteAllText(Path.Combine(src, "project.txt"), "p");
            string tgz = Path.Combine(dir, "bundle.tar.gz");

            // CreateTarGZ takes the archive path first and the source folder second, while
            // ExtractTarGZ takes the archive and then the destination.
            GzipConverter.CreateTarGZ(tgz, src);
            string dest = Path.Combine(dir, "dest");
            // The test never creates dest, so extraction must create it.
            GzipConverter.ExtractTarGZ(tgz, dest);

            Assert.Equal("<Converter/>", File.ReadAllText(Path.Combine(dest, "Devices", "Device#1", "Config.xml")));
            Assert.Equal("p", File.ReadAllText(Path.Combine(dest, "project.txt")));
        }

        [Fact]
        public void CompressedDirectoryComesBackAndRefusesEntriesOutsideTheTarget()
        {
            string src = Path.Combine(dir, "in");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "a.db"), "data");
            string gz = Path.Combine(dir, "files.gz");
            GzipConverter gzip = new GzipConverter();

            gzip.CompressDirectory(src, gz);
            string dest = Path.Combine(dir, "out");
            gzip.Decompress(gz, dest, 0);
            Assert.Equal("data", File.ReadAllText(Path.Combine(dest, "sub", "a.db")));

            // An entry named ../escaped.db would land beside the target folder.
            File.WriteAllText(Path.Combine(dir, "escaped.db"), "x");
            string evil = Path.Combine(dir, "evil.gz");
            using (FileStream fs = File.Create(evil))
            using (GZipStream zs = new GZipStream(fs, CompressionMode.Compress))
                gzip.CompressFile(src, Path.Combine("..", "escaped.db"), zs);
            // The target sits two levels below dir, so an entry of ../escaped.db would resolve to
            // dir/deep/escaped.db, which is the path checked below.
            string target = Path.Combine(dir, "deep", "out2");
            // Assert.Throws needs exactly InvalidDataException; a subclass or another exception
            // fails the test.
            Assert.Throws<InvalidDataException>(() => gzip.Decompress(evil, target, 0));
            Assert.False(File.Exists(Path.Combine(dir, "deep", "escaped.db")));
        }

        [Fact]
        public void ApiProtocolExportedToAFileImportsWithItsParametersAndFirmware()
        {
            // As the API export form writes the chosen protocols and the API form imports a file.
            Parameter baud = new Parameter { Key = "BAUD", HeaderText = "Baud Rate", XmlNodeName = "BAUD", XmlInnerText = "2", CellValue = "9600", Format = "",
                DisplayList = new ArrayList { new ComboBoxRange("9600", "2"), new TextBoxRange(1, 65535.5) } };
            CustomProcotocolDetails protocol = new CustomProcotocolDetails { protocolName = "Meter bus", type = ChannelType.Slave, gpcID = 7,
                ObjDetails = new List<ObjectDetails> { new ObjectDetails { objType = ObjectType.Channel, paramlist = new List<Parameter> { baud } } },
                firmDetails = new List<FirmwareDetails> { new FirmwareDetails { version = "1.2", devName = "SYNC211", fileName = "meter.bin", file = new byte[] { 1, 2, 3 } } } };
            string file = Path.Combine(dir, "protocols.api");

            // The dictionary key "guid-1" is expected to come back as the protocol's GUID, and the
            // call returns true when the file is written.
            Assert.True(ProtocolDBController.Instance().insertValuesFromConf(new Dictionary<string, CustomProcotocolDetails> { { "guid-1", protocol } }, file));
            CustomProcotocolDetails back = Assert.Single(ProtocolDBController.Instance().getCustomProtocolDetails(file)).Value;

            // Object arrays are compared element by element, so the enum, the boxed int 7 and the
            // strings must all match.
            Assert.Equal(new object[] { "Meter bus", ChannelType.Slave, 7, "guid-1" }, new object[] { back.protocolName, back.type, back.gpcID, back.GUID });
            Parameter p = Assert.Single(Assert.Single(back.ObjDetails).paramlist);
            Assert.Equal(new[] { "BAUD", "Baud Rate", "2", "9600" }, new[] { p.Key, p.HeaderText, p.XmlInnerText, p.CellValue });
            // The casts also check that the display list entries keep their types and their order.
            Assert.Equal("2", ((ComboBoxRange)p.DisplayList[0]).xmlText);
            Assert.Equal(65535.5, ((TextBoxRange)p.DisplayList[1]).maxRange);
            Assert.Equal(new byte[] { 1, 2, 3 }, Assert.Single(back.firmDetails).file);
        }
    }
}
