using System.Threading;

namespace EasyConnect.Communication.RALBETOModule
{
    /// <summary>
    /// Process-wide shared state. Any code in the process can read or overwrite these values.
    /// </summary>
    public static class Variable
    {
        public static Thread thSplsh;
        #region Mail
        public static string strConfirmNo = "";
        public static string strEvntTagCode = "";
        public static string strEvntTagName = "";
        public static string strEvntTagPath = "";
        public static string strSelectedEvent = "";
        #endregion Mail

        public static string sLoginUserName = string.Empty;
        public static string sLoginUserID = string.Empty;
        public static string sLoginGroupID = string.Empty;
        public static string sLoginUserPwd = string.Empty;
        public static string strField = "";
        public static string strEvntAckTagCode = "";
        public static string strEvntAckTagName = "";
        public static string strEvntAckTagPath = "";
        public static string MailSendFailReason = "";
        /// <summary>
        /// This holds the error reason from the most recent modem reply. RALBETOHelper clears it and
        /// rewrites it for each recipient in a group send.
        /// </summary>
        public static string RALBETOSendFailReason = "";
    }
}
