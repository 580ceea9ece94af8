/*
 * Gathers the fixed strings used to read and write the configuration XML and to label its grids.
 * They are grouped by the kind of object they belong to, along with the attribute and node names
 * the keys are stored under and a few display values saved as text. A key's value equals its
 * member name, so the text in a P-node's Type attribute is the member name itself. All members are
 * compile-time consts, copied into callers when those are compiled, and the classes share no state
 * at run time.
 */
namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Parameter keys of the XML files: each key is also the Type attribute of its P-node.
    /// </summary>
    public static class XmlKey
    {
        /// <summary>
        /// Only the value is stored, not the member's position in the list. Reordering members is
        /// harmless, but changing a value changes what is read from and written to the files.
        /// </summary>
        public const string ADDRESS = "ADDRESS";
        public const string AESM = "AESM";
        public const string AMC = "AMC";
        public const string APCTOUT = "APCTOUT";
        public const string BESM = "BESM";
        public const string CESM = "CESM";
        public const string DBESM = "DBESM";
        public const string DELETEOLD = "DELETEOLD";
        public const string DESTINATION = "DESTINATION";
        public const string ENCLKSYNC = "ENCLKSYNC";
        public const string ENUSADDR = "ENUSADDR";
        public const string EVNTCORRCTN = "EVNTCORRCTN";
        public const string EVTDB = "EVTDB";
        public const string FCESM = "FCESM";
        public const string FLASHINT = "FLASHINT";
        public const string FLASHPERIOD = "FLASHPERIOD";
        /// <summary>
        /// The stored text is exactly FLASWRITE, the spelling the files carry under this key.
        /// </summary>
        public const string FLASWRITE = "FLASWRITE";
        public const string LSP = "LSP";
        public const string MFA = "MFA";
        public const string MFC = "MFC";
        public const string NAIE = "NAIE";
        public const string NBIE = "NBIE";
        public const string NCIE = "NCIE";
        public const string NDBIE = "NDBIE";
        public const string NFCIE = "NFCIE";
        public const string NODENO = "NODENO";
        public const string NPOINTS = "NPOINTS";
        public const string NSTATE = "NSTATE";
        public const string NULLENABLE = "NULLENABLE";
        public const string O10DV = "O10DV";
        public const string O1DV = "O1DV";
        public const string O20DV = "O20DV";
        public const string O21DV = "O21DV";
        public const string O22DV = "O22DV";
        public const string O23DV = "O23DV";
        public const string O2DV = "O2DV";
        public const string O30DV = "O30DV";
        public const string O32DV = "O32DV";
        public const string O34DV = "O34DV";
        public const string O3DV = "O3DV";
        public const string O40DV = "O40DV";
        public const string O4DV = "O4DV";
        public const string OBJTYPE = "OBJTYPE";
        public const string OBPRD = "OBPRD";
        public const string SNRI = "SNRI";
        public const string SNTI = "SNTI";
        public const string SOURCE = "SOURCE";
        public const string STO = "STO";
        public const string TIMESYNC = "TIMESYNC";
        public const string UMR = "UMR";
        public const string UNSA = "UNSA";
        public const string UORD = "UORD";
        public const string URD = "URD";
        public const string USC1MD = "USC1MD";
        public const string USC1ME = "USC1ME";
        public const string USC2MD = "USC2MD";
        public const string USC2ME = "USC2ME";
        public const string USC3MD = "USC3MD";
        public const string USC3ME = "USC3ME";
        public const string USCM = "USCM";
        public const string USDESTADDR = "USDESTADDR";
        public const string USENM = "USENM";
        public const string VMA = "VMA";
    }

    /// <summary>
    /// Parameter keys and P-node names of the RTK master objects.
    /// </summary>
    public static class ProtocolConstant
    {
        /// <summary>
        /// NODENO, NPOINTS and NSTATE repeat members of XmlKey with the same values, so either
        /// class yields the same attribute text.
        /// </summary>
        public const string CARDADDRESS = "CARDADDRESS";
        public const string CARDPOINT = "CARDPOINT";
        public const string CLOCKSYNCENABLE = "CLOCKSYNCENABLE";
        public const string CLOCKSYNCINT = "CLOCKSYNCINT";
        public const string CLOCKSYNCTYPE = "CLOCKSYNCTYPE";
        /// <summary>
        /// Comments is the only mixed-case value in the class, and its case is part of the stored
        /// text.
        /// </summary>
        public const string Comments = "Comments";
        public const string DBAND = "DBAND";
        public const string DIAGPTEVNT = "DIAGPTEVNT";
        public const string EVENTPOLLPERIOD = "EVENTPOLLPERIOD";
        public const string EVENTTYPE = "EVENTTYPE";
        public const string FT = "FT";
        public const string GIINT = "GIINT";
        public const string GITYPE = "GITYPE";
        public const string NODEADDRESS = "NODEADDRESS";
        public const string NODENO = "NODENO";
        public const string NPOINTS = "NPOINTS";
        public const string NSTATE = "NSTATE";
        public const string OT = "OT";
        /// <summary>
        /// P1 through P11 are the P-node names, numbered with no gap. The other members of the
        /// class are parameter keys.
        /// </summary>
        public const string P1 = "P1";
        public const string P2 = "P2";
        public const string P3 = "P3";
        public const string P4 = "P4";
        public const string P5 = "P5";
        public const string P6 = "P6";
        public const string P7 = "P7";
        public const string P8 = "P8";
        public const string P9 = "P9";
        public const string P10 = "P10";
        public const string P11 = "P11";
        public const string STATCHNGEVNT = "STATCHNGEVNT";
    }

    /// <summary>
    /// Parameter keys of the global master rows.
    /// </summary>
    public static class ParameterNames
    {
        /// <summary>
        /// No key here repeats an XmlKey value, so each value belongs to exactly one of the two
        /// classes.
        /// </summary>
        public const string CATEGORY = "CATEGORY";
        public const string CHNNAME = "CHNNAME";
        public const string DATAOFFSET = "DATAOFFSET";
        public const string DLEN = "DLEN";
        public const string ENALARM = "ENALARM";
        public const string EVENT = "EVENT";
        public const string EVNTTRGLIM = "EVNTTRGLIM";
        public const string GNAME = "GNAME";
        public const string GPC = "GPC";
        public const string INDEX = "INDEX";
        public const string LOGICEN = "LOGICEN";
        public const string LOGPERIOD = "LOGPERIOD";
        public const string LOGUPDATEMODE = "LOGUPDATEMODE";
        public const string NAME = "NAME";
        public const string ROWID = "ROWID";
        public const string SCANINV = "SCANINV";
        public const string STNNAME = "STNNAME";
        public const string TDT = "TDT";
        public const string UPDMETH = "UPDMETH";
    }

    /// <summary>
    /// Parameter keys and values of the SNTP/NTP peer objects.
    /// </summary>
    public static class PeerConsts
    {
        /// <summary>
        /// Keys and values sit together in one alphabetical list, so a member's place does not show
        /// its role.
        /// </summary>
        public const string BRDCSTINT = "BRDCSTINT";
        public const string EALMVAL = "EALMVAL";
        public const string ENRED = "ENRED";
        public const string MAXPOLL = "MAXPOLL";
        public const string MAXSTRTM = "MAXSTRTM";
        public const string MINPOLL = "MINPOLL";
        public const string NOREDSRV = "NOREDSRV";
        public const string NTP = "NTP";
        public const string PTYPE = "PTYPE";
        /// <summary>
        /// REDIP and the numbered REDIP1 to REDIP4 are five separate keys. REDIP is not an alias of
        /// REDIP1.
        /// </summary>
        public const string REDIP = "REDIP";
        public const string REDIP1 = "REDIP1";
        public const string REDIP2 = "REDIP2";
        public const string REDIP3 = "REDIP3";
        public const string REDIP4 = "REDIP4";
        public const string RESPTOUT = "RESPTOUT";
        public const string RETRIES = "RETRIES";
        public const string STRALVL = "STRALVL";
        public const string STRTMVALDTN = "STRTMVALDTN";
        public const string TIMSYNINT = "TIMSYNINT";
    }

    /// <summary>
    /// Parameter keys of the remote channels.
    /// </summary>
    public static class PropConst
    {
        /// <summary>
        /// The grid labels for remote channels are kept apart in GlobalConstants, so a label can be
        /// reworded without touching the stored key.
        /// </summary>
        public const string CHTYPE = "CHTYPE";
        public const string IPADD = "IPADD";
        public const string PORT_NO = "PORT_NO";
        public const string SELTOUT = "SELTOUT";
    }

    /// <summary>
    /// Common names of the remote-channel parameters: the Type attribute, the P-node prefix and
    /// the grid labels.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// TYPE is the mixed-case attribute name under which every key is stored, and P is the
        /// node-name prefix. The L_ members are grid labels and are not stored keys.
        /// </summary>
        public const string TYPE = "Type";
        public const string P = "P";
        public const string R_CHANNEL = "RChannel";
        public const string L_CHANNELTYPE = "Channel Type";
        public const string L_IPADDRESSOFREMOTE = "IP Address of Remote";
        public const string L_PORTNUMBER = "Port Number";
    }

    /// <summary>
    /// Event storage modes of the slave stations, saved as their display text.
    /// </summary>
    public static class EventStoragemode
    {
        /// <summary>
        /// The display text itself is saved. Changing "Most Recent" would leave existing files
        /// holding a value that no longer equals MOSTRECENT.
        /// </summary>
        public const string SOE = "SOE";
        public const string MOSTRECENT = "Most Recent";
    }

    /// <summary>
    /// Protocol keys of ProtocolList.
    /// </summary>
    public static class Protocol
    {
        /// <summary>
        /// ProtocolList keys use underscores, unlike the spaced display names in ModuleConstants,
        /// so this value cannot stand in for a channel's Name attribute.
        /// </summary>
        public const string EVENT_LOGGER_MASTER = "Event_Logger_Master";
    }
}
