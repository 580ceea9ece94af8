/*
 * Holds the text keys and numbers shared by the DLMS master code and the configuration database,
 * as one part of the partial Constants class. Each string constant's value is exactly its own
 * name, so that text is what a parameter row or protocol lookup must match. For example,
 * DLMSMaster is the same key that ProtocolList.fillProtocolList registers.
 */
namespace EasyConnect.GlobalData
{
    public partial class Constants
    {
        /// <summary>
        /// Protocol key of the DLMS master.
        /// </summary>
        public const string DLMSMaster = "DLMSMaster";

        /// <summary>
        /// DLMS channel type whose stations use the PLC parameters.
        /// </summary>
        public const string PLC = "PLC";

        public const int ZERO = 0;

        #region Parameter keys of the DLMS master channel, node and rows
        /// <summary>
        /// CHTYPE, NODENO and NSTATE are also listed literally in
        /// ProtocolConstants.fillDefaultSetParams, so they end up in reservedParamKeys, and
        /// changing their text here does not change that list.
        /// </summary>
        public const string CHTYPE = "CHTYPE";
        public const string NODENO = "NODENO";
        public const string NSTATE = "NSTATE";
        public const string NEGOFLAG = "NEGOFLAG";
        public const string ISIZETX = "ISIZETX";
        public const string ISIZERX = "ISIZERX";
        public const string WINDOWSIZETX = "WINDOWSIZETX";
        public const string WINDOSIZERX = "WINDOSIZERX";
        public const string HDLCADDRSCHEME = "HDLCADDRSCHEME";
        public const string PHYSID = "PHYSID";
        public const string CLIENTID = "CLIENTID";
        public const string LOGICALDEVID = "LOGICALDEVID";
        public const string APPCNTXT = "APPCNTXT";
        public const string AUTHENTICATIONLVL = "AUTHENTICATIONLVL";
        public const string PASSWD = "PASSWD";
        public const string CMAXPDUSIZE = "CMAXPDUSIZE";
        public const string DLMSVERSION = "DLMSVERSION";
        public const string DIAGPTEVNT = "DIAGPTEVNT";
        public const string MTRLOCCODE = "MTRLOCCODE";
        public const string MTRLOCDESC = "MTRLOCDESC";
        public const string MTRSLNO = "MTRSLNO";
        public const string PLCCOMMODE = "PLCCOMMODE";
        public const string PLCMAC = "PLCMAC";
        public const string PLCSERIAL = "PLCSERIAL";
        public const string PLCSSAP = "PLCSSAP";
        public const string PLCDSAP = "PLCDSAP";
        public const string OBIS = "OBIS";
        public const string IC = "IC";
        public const string ID = "ID";
        public const string Base = "Base";
        /// <summary>
        /// GPC is likewise a reserved ProfileRow tag, written literally in
        /// ProtocolConstants.fillDefaultSetParams.
        /// </summary>
        public const string GPC = "GPC";
        public const string READINTERVAL = "READINTERVAL";
        public const string PCAT = "PCAT";
        public const string SPO = "SPO";
        #endregion

        /// <summary>
        /// Node types of the configuration database; the number of each is the one
        /// getDBTableName maps to its table.
        /// </summary>
        public enum NODE_TYPE
        {
            /// <summary>
            /// The numbers are set explicitly, so reordering or inserting members leaves the stored
            /// values unchanged, and a new member needs its own unused number.
            /// </summary>
            PROFILE = 6,
            PROFILE_ATTRIBUTE = 7,
            ASSOCIATION = 8,
            MODEL_OBJECT = 9,
            CAPTURE_OBJECT = 10,
            SAP = 11
        }

        /// <summary>
        /// Status of a project stored in the configuration database.
        /// </summary>
        public enum PROJECTSTATUS
        {
            /// <summary>
            /// As the only member it has the value 0, which is also the default of any
            /// PROJECTSTATUS variable that is never assigned.
            /// </summary>
            COMPLETED_OLD_CONFIG
        }
    }
}
