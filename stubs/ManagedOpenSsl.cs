// Stand-in for ManagedOpenSsl (OpenSSL.X509), which no registry serves: the PKCS#12 licence
// container that UserLicense holds, read through the framework's own PKCS#12 support.
using System.Security.Cryptography.X509Certificates;

namespace OpenSSL.X509
{
    public class PKCS12
    {
        public PKCS12(byte[] data, string password)
        {
            Certificate = new X509Certificate2(data, password, X509KeyStorageFlags.Exportable);
        }

        public X509Certificate2 Certificate { get; private set; }
    }
}
