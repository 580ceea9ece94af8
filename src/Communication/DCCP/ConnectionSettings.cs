namespace EasyConnect.Communication.DCCP
{

    using EasyConnect.GlobalData;
    using EasyConnect.Properties;
    using System.Net.Security;
    using System.Net.Sockets;

    /// <summary>
    /// Represents <see cref="DCCP"/> connection settings.
    /// </summary>
    public class ConnectionSettings
    {
        internal string IPAddress;

        internal int DccpVersion;

        internal ConverterList SelectedDev;

        internal ConverterList ActualDevModel;

        /// <summary>
        /// Plain port, used when IsSecureCommn is false; SecurePort (2501) is the one used by
        /// default since IsSecureCommn starts true.
        /// </summary>
        internal int NonsecurePort = 2500;

        internal int SecurePort = 2501;

        /// <summary>
        /// Read once from application settings when the instance is created, so later changes to
        /// the setting do not reach existing instances.
        /// </summary>
        internal int ReceiveTimeout = Settings.Default.AckRcvTimeOut;

        internal bool IsSecureCommn = true;

        /// <summary>
        /// Connection objects start null and are filled in once a link is opened; check for null
        /// before use.
        /// </summary>
        internal Socket SocClient = null;

        internal SslStream SslStream = null;

        internal TcpClient SslClient = null;

        internal bool ChkDccpVersion = true;

        internal bool ChkDevModel = true;

        internal bool ChkAuthentication = true;

        /// <summary>
        /// Empty by default; only needed when ChkAuthentication is true.
        /// </summary>
        internal string username = "";

        internal string password = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSettings"/> class.
        /// </summary>
        /// <param name="ip">The ip.</param>
        /// <param name="chkDccpVer">if set to <c>true</c> [chk DCCP version].</param>
        /// <param name="chkDevModel">if set to <c>true</c> [chk dev model].</param>
        /// <param name="chkAuth">if set to <c>true</c> [chk authentication].</param>
        /// <param name="selectedDev">The selected dev.</param>
        public ConnectionSettings(string ip, bool chkDccpVer, bool chkDevModel, bool chkAuth, ConverterList selectedDev)
        {
            // The constructor sets only these fields; the others keep their initial values.
            IPAddress = ip;
            ChkDccpVersion = chkDccpVer;
            ChkDevModel = chkDevModel;
            SelectedDev = selectedDev;
            ChkAuthentication = chkAuth;
        }

    }
}
