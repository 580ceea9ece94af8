using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EasyConnect.GlobalData;
using OpenSSL.X509;

namespace EasyConnect.LicenseMangmnt
{
    /// <summary>
    /// Checks licence packages: a zip holding the licence as a PKCS#12 file (license.p12) whose
    /// certificate the maker's licence authority has issued. The authority's certificate is not
    /// part of this project, so no licence verifies: every check refuses, and nothing that rests on
    /// a licence is handed out.
    /// </summary>
    public class LicenseHandler
    {
        private const string LicenseFileName = "license.p12";

        public LicenseHandler()
        {
        }

        /// <summary>
        /// True only when the package holds a licence that opens with the password and was issued
        /// by the licence authority.
        /// </summary>
        public bool verifyLicense(string zipPath, string password)
        {
            try
            {
                return isIssuedByAuthority(new X509Certificate2(readLicenseFile(zipPath), password));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Accepting a licence needs the licence authority's certificate to check the issuer's
        /// signature against; the project holds none, so no certificate is accepted.
        /// </summary>
        private static bool isIssuedByAuthority(X509Certificate2 cert)
        {
            return false;
        }

        public PKCS12 getUserLicense(string zipPath, string password)
        {
            if (!verifyLicense(zipPath, password))
                throw new Exception("The licence could not be verified.");
            return new PKCS12(readLicenseFile(zipPath), password);
        }

        /// <summary>
        /// The licence of a verified package, exported again under the new password.
        /// </summary>
        public PKCS12 changeLicensePassword(string zipPath, string oldPassword, string newPassword)
        {
            PKCS12 license = getUserLicense(zipPath, oldPassword);
            return new PKCS12(license.Certificate.Export(X509ContentType.Pkcs12, newPassword), newPassword);
        }

        /// <summary>
        /// The licensed values of a verified device licence, keyed by OIDMap.OIDToParam, plus the
        /// serial number, validity and issuer.
        /// </summary>
        public Hashtable getDevLicenseParams(string zipfilePath)
        {
            if (!verifyLicense(zipfilePath, null))
                throw new Exception("The device licence could not be verified.");
            X509Certificate2 cert = new X509Certificate2(readLicenseFile(zipfilePath));
            Hashtable values = new Hashtable();
            foreach (X509Extension ext in cert.Extensions)
            {
                string key = OIDMap.OIDToParam(ext.Oid.Value);
                if (key != string.Empty)
                    values[key] = Encoding.UTF8.GetString(ext.RawData);
            }
            values["SerialNumber"] = cert.SerialNumber;
            values["Valid From"] = cert.NotBefore.ToString();
            values["Valid Till"] = cert.NotAfter.ToString();
            values["Issuer"] = cert.Issuer;
            return values;
        }

        /// <summary>
        /// Writes the certificate of a verified PKCS#12 file as PEM beside it and returns the PEM
        /// file's path.
        /// </summary>
        public string getPEMFile(string p12File, string password)
        {
            X509Certificate2 cert = new X509Certificate2(File.ReadAllBytes(p12File), password);
            if (!isIssuedByAuthority(cert))
                throw new Exception("The licence could not be verified.");
            string pemFile = Path.ChangeExtension(p12File, ".pem");
            File.WriteAllText(pemFile, "-----BEGIN CERTIFICATE-----\n" +
                Convert.ToBase64String(cert.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
            return pemFile;
        }

        private static byte[] readLicenseFile(string zipPath)
        {
            string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempFolder);
            try
            {
                GenericFunctions.ExtractZipFolder(zipPath, tempFolder);
                return File.ReadAllBytes(Path.Combine(tempFolder, LicenseFileName));
            }
            finally
            {
                Directory.Delete(tempFolder, true);
            }
        }
    }
}
