namespace EasyConnect.Communication.REST
{
    /// <summary>
    /// Resource paths of the configuration repository service, each appended to the cloud URL
    /// of the user's cloud licence (retrieveBundleData after the device serial number).
    /// </summary>
    internal static class ReSTConstants
    {
        internal const string restECCRepository = "/api/ecc";
        internal const string restRetrieveECC = "/api/ecc/file";
        internal const string retrieveBundles = "/api/bundles/";
        internal const string retrieveBundleData = "/data";
        /// <summary>Password of the client certificate file (box1.p12) beside the program; none.</summary>
        internal const string certPass = "";
    }
}
