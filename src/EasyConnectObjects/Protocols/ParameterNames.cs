namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Parameter keys of the global master rows. Each key is also the row's XML node name and the
    /// key under which the other global master classes read the parameter.
    /// </summary>
    public static class ParameterNames
    {
        public const string CATEGORY = "CATEGORY";
        public const string GNAME = "GNAME";
        public const string CHNNAME = "CHNNAME";
        public const string STNNAME = "STNNAME";
        public const string INDEX = "INDEX";
        public const string DLEN = "DLEN";
        public const string SCANINV = "SCANINV";
        public const string EVENT = "EVENT";
        public const string EVNTTRGLIM = "EVNTTRGLIM";
        public const string ENALARM = "ENALARM";
        public const string ROWID = "ROWID";
        public const string GPC = "GPC";
        public const string DATAOFFSET = "DATAOFFSET";
        public const string TDT = "TDT";
        public const string NAME = "NAME";
        public const string LOGICEN = "LOGICEN";
        public const string UPDMETH = "UPDMETH";
        public const string LOGUPDATEMODE = "LOGUPDATEMODE";
        public const string LOGPERIOD = "LOGPERIOD";
    }
}
