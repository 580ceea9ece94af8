namespace EasyConnect {
    internal partial class Resource {
        
        /// <summary>
        /// Each property looks up a key that must match its resource entry exactly, letter for
        /// letter and case for case. Renaming a property without renaming the key still compiles
        /// but breaks the lookup. If the key is missing from every culture, GetString returns null
        /// rather than throwing, so callers get a null message.
        /// </summary>
        internal static string thisuserisalreadyadded {
            get {
                // The key is a literal string, not derived from the property name. Changing one
                // without the other stays silent until runtime.
                return ResourceManager.GetString("thisuserisalreadyadded", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered variants are separate keys with their own entries. A missing "1" or "2"
        /// entry returns null even when the base key exists.
        /// </summary>
        internal static string thisuserisalreadyadded1 {
            get {
                return ResourceManager.GetString("thisuserisalreadyadded1", resourceCulture);
            }
        }
        
        internal static string thisuserisalreadyadded2 {
            get {
                return ResourceManager.GetString("thisuserisalreadyadded2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every access performs a fresh lookup with no caching in this class. If the culture in
        /// resourceCulture changes, the next read picks up the new text.
        /// </summary>
        internal static string thisusernameisalreadyconfiguredpleaseenteranotherusername {
            get {
                return ResourceManager.GetString("thisusernameisalreadyconfiguredpleaseenteranotherusername", resourceCulture);
            }
        }
        
        internal static string thisusernameisalreadyconfiguredpleaseenteranotherusername1 {
            get {
                return ResourceManager.GetString("thisusernameisalreadyconfiguredpleaseenteranotherusername1", resourceCulture);
            }
        }
        
        internal static string thisusernameisalreadyconfiguredpleaseenteranotherusername2 {
            get {
                return ResourceManager.GetString("thisusernameisalreadyconfiguredpleaseenteranotherusername2", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasclosecommandinputinpoint {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasclosecommandinputinpoint", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasclosecommandinputinpoint1 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasclosecommandinputinpoint1", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasclosecommandinputinpoint2 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasclosecommandinputinpoint2", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasfeedbackaddressinpoint {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasfeedbackaddressinpoint", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasfeedbackaddressinpoint1 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasfeedbackaddressinpoint1", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasfeedbackaddressinpoint2 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasfeedbackaddressinpoint2", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasopencommandinputinpoint {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasopencommandinputinpoint", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasopencommandinputinpoint1 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasopencommandinputinpoint1", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredasopencommandinputinpoint2 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredasopencommandinputinpoint2", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredinpoint {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredinpoint", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredinpoint1 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredinpoint1", resourceCulture);
            }
        }
        
        internal static string thisvalueisalreadyconfiguredinpoint2 {
            get {
                return ResourceManager.GetString("thisvalueisalreadyconfiguredinpoint2", resourceCulture);
            }
        }
        
        internal static string thiswillchangethesecondadminmobilenumberintheselecteddcus {
            get {
                return ResourceManager.GetString("thiswillchangethesecondadminmobilenumberintheselecteddcus", resourceCulture);
            }
        }
        
        internal static string thiswillchangethesecondadminmobilenumberintheselecteddcus1 {
            get {
                return ResourceManager.GetString("thiswillchangethesecondadminmobilenumberintheselecteddcus1", resourceCulture);
            }
        }
        
        internal static string thiswillchangethesecondadminmobilenumberintheselecteddcus2 {
            get {
                return ResourceManager.GetString("thiswillchangethesecondadminmobilenumberintheselecteddcus2", resourceCulture);
            }
        }
        
        internal static string thiswillupdatethefirmwarewouldyouliketoproceed {
            get {
                return ResourceManager.GetString("thiswillupdatethefirmwarewouldyouliketoproceed", resourceCulture);
            }
        }
        
        internal static string thiswillupdatethefirmwarewouldyouliketoproceed1 {
            get {
                return ResourceManager.GetString("thiswillupdatethefirmwarewouldyouliketoproceed1", resourceCulture);
            }
        }
        
        internal static string thiswillupdatethefirmwarewouldyouliketoproceed2 {
            get {
                return ResourceManager.GetString("thiswillupdatethefirmwarewouldyouliketoproceed2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The range is part of the key name. Editing the range in the message text leaves this key
        /// unchanged, so the name can drift from the text shown.
        /// </summary>
        internal static string thresholdvaluerangeshouldbe0120forfrequencyeventspleaseenterappropriatevalue {
            get {
                return ResourceManager.GetString("thresholdvaluerangeshouldbe0120forfrequencyeventspleaseenterappropriatevalue", resourceCulture);
            }
        }
        
        internal static string thresholdvaluerangeshouldbe0120forfrequencyeventspleaseenterappropriatevalue1 {
            get {
                return ResourceManager.GetString("thresholdvaluerangeshouldbe0120forfrequencyeventspleaseenterappropriatevalue1", resourceCulture);
            }
        }
        
        internal static string thresholdvaluerangeshouldbe0120forfrequencyeventspleaseenterappropriatevalue2 {
            get {
                return ResourceManager.GetString("thresholdvaluerangeshouldbe0120forfrequencyeventspleaseenterappropriatevalue2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key also carries its range in the name, so the same drift applies as for the
        /// frequency threshold key.
        /// </summary>
        internal static string thresholdvaluerangeshouldbe0180forvoltageangleeventspleaseenterappropriatevalue {
            get {
                return ResourceManager.GetString("thresholdvaluerangeshouldbe0180forvoltageangleeventspleaseenterappropriatevalue", resourceCulture);
            }
        }
        
        internal static string thresholdvaluerangeshouldbe0180forvoltageangleeventspleaseenterappropriatevalue1 {
            get {
                return ResourceManager.GetString("thresholdvaluerangeshouldbe0180forvoltageangleeventspleaseenterappropriatevalue1", resourceCulture);
            }
        }
        
        internal static string thresholdvaluerangeshouldbe0180forvoltageangleeventspleaseenterappropriatevalue2 {
            get {
                return ResourceManager.GetString("thresholdvaluerangeshouldbe0180forvoltageangleeventspleaseenterappropriatevalue2", resourceCulture);
            }
        }
        
        internal static string time {
            get {
                return ResourceManager.GetString("time", resourceCulture);
            }
        }
        
        internal static string time1 {
            get {
                return ResourceManager.GetString("time1", resourceCulture);
            }
        }
        
        internal static string time2 {
            get {
                return ResourceManager.GetString("time2", resourceCulture);
            }
        }
        
        internal static string timeout {
            get {
                return ResourceManager.GetString("timeout", resourceCulture);
            }
        }
        
        internal static string timeout1 {
            get {
                return ResourceManager.GetString("timeout1", resourceCulture);
            }
        }
        
        internal static string timeout2 {
            get {
                return ResourceManager.GetString("timeout2", resourceCulture);
            }
        }
        
        internal static string timequalityerror {
            get {
                return ResourceManager.GetString("timequalityerror", resourceCulture);
            }
        }
        
        internal static string timequalityerror1 {
            get {
                return ResourceManager.GetString("timequalityerror1", resourceCulture);
            }
        }
        
        internal static string timequalityerror2 {
            get {
                return ResourceManager.GetString("timequalityerror2", resourceCulture);
            }
        }
        
        internal static string timesetsuccessfully {
            get {
                return ResourceManager.GetString("timesetsuccessfully", resourceCulture);
            }
        }
        
        internal static string timesetsuccessfully1 {
            get {
                return ResourceManager.GetString("timesetsuccessfully1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The suffix "11" sorts before "2" because members are listed in ordinal key order.
        /// "timesetsuccessfully11" and "timesetsuccessfully12" are distinct keys, not a
        /// continuation of "1".
        /// </summary>
        internal static string timesetsuccessfully11 {
            get {
                return ResourceManager.GetString("timesetsuccessfully11", resourceCulture);
            }
        }
        
        internal static string timesetsuccessfully12 {
            get {
                return ResourceManager.GetString("timesetsuccessfully12", resourceCulture);
            }
        }
        
        internal static string timesetsuccessfully2 {
            get {
                return ResourceManager.GetString("timesetsuccessfully2", resourceCulture);
            }
        }
        
        internal static string timesetsuccessfully3 {
            get {
                return ResourceManager.GetString("timesetsuccessfully3", resourceCulture);
            }
        }
        
        internal static string timesynchronization {
            get {
                return ResourceManager.GetString("timesynchronization", resourceCulture);
            }
        }
        
        internal static string timesynchronization1 {
            get {
                return ResourceManager.GetString("timesynchronization1", resourceCulture);
            }
        }
        
        internal static string timesynchronization2 {
            get {
                return ResourceManager.GetString("timesynchronization2", resourceCulture);
            }
        }
        
        internal static string timezone {
            get {
                return ResourceManager.GetString("timezone", resourceCulture);
            }
        }
        
        internal static string timezone1 {
            get {
                return ResourceManager.GetString("timezone1", resourceCulture);
            }
        }
        
        internal static string timezone2 {
            get {
                return ResourceManager.GetString("timezone2", resourceCulture);
            }
        }
        
        internal static string timezoneinformation {
            get {
                return ResourceManager.GetString("timezoneinformation", resourceCulture);
            }
        }
        
        internal static string timezoneinformation1 {
            get {
                return ResourceManager.GetString("timezoneinformation1", resourceCulture);
            }
        }
        
        internal static string timezoneinformation2 {
            get {
                return ResourceManager.GetString("timezoneinformation2", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfully {
            get {
                return ResourceManager.GetString("timezonesetsuccessfully", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfully1 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfully1", resourceCulture);
            }
        }
        
        /// <summary>
        /// "timezonesetsuccessfully11" and "timezonesetsuccessfully12" are distinct keys like their
        /// "timesetsuccessfully" counterparts, and each needs its own resource entry.
        /// </summary>
        internal static string timezonesetsuccessfully11 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfully11", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfully12 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfully12", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfully2 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfully2", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfully3 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfully3", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the base "timezonesetsuccessfully" key are independent entries, so a
        /// culture can define one without the other.
        /// </summary>
        internal static string timezonesetsuccessfullygatewaywillgetrestartnow {
            get {
                return ResourceManager.GetString("timezonesetsuccessfullygatewaywillgetrestartnow", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfullygatewaywillgetrestartnow1 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfullygatewaywillgetrestartnow1", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfullygatewaywillgetrestartnow2 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfullygatewaywillgetrestartnow2", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfullythedevicewillgetrestarted {
            get {
                return ResourceManager.GetString("timezonesetsuccessfullythedevicewillgetrestarted", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfullythedevicewillgetrestarted1 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfullythedevicewillgetrestarted1", resourceCulture);
            }
        }
        
        internal static string timezonesetsuccessfullythedevicewillgetrestarted2 {
            get {
                return ResourceManager.GetString("timezonesetsuccessfullythedevicewillgetrestarted2", resourceCulture);
            }
        }
        
        internal static string titleAddBay {
            get {
                return ResourceManager.GetString("titleAddBay", resourceCulture);
            }
        }
        
        internal static string titleAddBay1 {
            get {
                return ResourceManager.GetString("titleAddBay1", resourceCulture);
            }
        }
        
        internal static string titleAddBay2 {
            get {
                return ResourceManager.GetString("titleAddBay2", resourceCulture);
            }
        }
        
        internal static string titleAddStation {
            get {
                return ResourceManager.GetString("titleAddStation", resourceCulture);
            }
        }
        
        internal static string titleAddStation1 {
            get {
                return ResourceManager.GetString("titleAddStation1", resourceCulture);
            }
        }
        
        internal static string titleAddStation2 {
            get {
                return ResourceManager.GetString("titleAddStation2", resourceCulture);
            }
        }
        
        internal static string to {
            get {
                return ResourceManager.GetString("to", resourceCulture);
            }
        }
        
        internal static string to1 {
            get {
                return ResourceManager.GetString("to1", resourceCulture);
            }
        }
        
        internal static string to2 {
            get {
                return ResourceManager.GetString("to2", resourceCulture);
            }
        }
        
        internal static string toaddgcbdatasetelementsitshouldcontainrows {
            get {
                return ResourceManager.GetString("toaddgcbdatasetelementsitshouldcontainrows", resourceCulture);
            }
        }
        
        internal static string toaddgcbdatasetelementsitshouldcontainrows1 {
            get {
                return ResourceManager.GetString("toaddgcbdatasetelementsitshouldcontainrows1", resourceCulture);
            }
        }
        
        internal static string toaddgcbdatasetelementsitshouldcontainrows2 {
            get {
                return ResourceManager.GetString("toaddgcbdatasetelementsitshouldcontainrows2", resourceCulture);
            }
        }
        
        internal static string totalcpuusage {
            get {
                return ResourceManager.GetString("totalcpuusage", resourceCulture);
            }
        }
        
        internal static string totalcpuusage1 {
            get {
                return ResourceManager.GetString("totalcpuusage1", resourceCulture);
            }
        }
        
        internal static string totalcpuusage2 {
            get {
                return ResourceManager.GetString("totalcpuusage2", resourceCulture);
            }
        }
        
        internal static string totalframes {
            get {
                return ResourceManager.GetString("totalframes", resourceCulture);
            }
        }
        
        internal static string totalframes1 {
            get {
                return ResourceManager.GetString("totalframes1", resourceCulture);
            }
        }
        
        internal static string totalframes2 {
            get {
                return ResourceManager.GetString("totalframes2", resourceCulture);
            }
        }
        
        internal static string trafficmonitor {
            get {
                return ResourceManager.GetString("trafficmonitor", resourceCulture);
            }
        }
        
        internal static string trafficmonitor1 {
            get {
                return ResourceManager.GetString("trafficmonitor1", resourceCulture);
            }
        }
        
        internal static string trafficmonitor2 {
            get {
                return ResourceManager.GetString("trafficmonitor2", resourceCulture);
            }
        }
        
        internal static string transfer {
            get {
                return ResourceManager.GetString("transfer", resourceCulture);
            }
        }
        
        internal static string transfer1 {
            get {
                return ResourceManager.GetString("transfer1", resourceCulture);
            }
        }
        
        internal static string transfer2 {
            get {
                return ResourceManager.GetString("transfer2", resourceCulture);
            }
        }
        
        internal static string transferred {
            get {
                return ResourceManager.GetString("transferred", resourceCulture);
            }
        }
        
        internal static string transferred1 {
            get {
                return ResourceManager.GetString("transferred1", resourceCulture);
            }
        }
        
        internal static string transferred2 {
            get {
                return ResourceManager.GetString("transferred2", resourceCulture);
            }
        }
        
        internal static string transfers {
            get {
                return ResourceManager.GetString("transfers", resourceCulture);
            }
        }
        
        internal static string transfers1 {
            get {
                return ResourceManager.GetString("transfers1", resourceCulture);
            }
        }
        
        internal static string transfers2 {
            get {
                return ResourceManager.GetString("transfers2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled "adddress" and must stay that way. Correcting only the property or
        /// only the key makes the lookup return null.
        /// </summary>
        internal static string translatedipadddress {
            get {
                return ResourceManager.GetString("translatedipadddress", resourceCulture);
            }
        }
        
        internal static string translatedipadddress1 {
            get {
                return ResourceManager.GetString("translatedipadddress1", resourceCulture);
            }
        }
        
        internal static string translatedipadddress2 {
            get {
                return ResourceManager.GetString("translatedipadddress2", resourceCulture);
            }
        }
        
        internal static string trigger {
            get {
                return ResourceManager.GetString("trigger", resourceCulture);
            }
        }
        
        internal static string trigger1 {
            get {
                return ResourceManager.GetString("trigger1", resourceCulture);
            }
        }
        
        internal static string trigger2 {
            get {
                return ResourceManager.GetString("trigger2", resourceCulture);
            }
        }
        
        internal static string triggeraction {
            get {
                return ResourceManager.GetString("triggeraction", resourceCulture);
            }
        }
        
        internal static string triggeraction1 {
            get {
                return ResourceManager.GetString("triggeraction1", resourceCulture);
            }
        }
        
        internal static string triggeraction2 {
            get {
                return ResourceManager.GetString("triggeraction2", resourceCulture);
            }
        }
        
        internal static string triggeractions {
            get {
                return ResourceManager.GetString("triggeractions", resourceCulture);
            }
        }
        
        internal static string triggeractions1 {
            get {
                return ResourceManager.GetString("triggeractions1", resourceCulture);
            }
        }
        
        internal static string triggeractions2 {
            get {
                return ResourceManager.GetString("triggeractions2", resourceCulture);
            }
        }
        
        internal static string triggers {
            get {
                return ResourceManager.GetString("triggers", resourceCulture);
            }
        }
        
        internal static string triggers1 {
            get {
                return ResourceManager.GetString("triggers1", resourceCulture);
            }
        }
        
        internal static string triggers2 {
            get {
                return ResourceManager.GetString("triggers2", resourceCulture);
            }
        }
        
        internal static string udpportnumber {
            get {
                return ResourceManager.GetString("udpportnumber", resourceCulture);
            }
        }
        
        internal static string udpportnumber1 {
            get {
                return ResourceManager.GetString("udpportnumber1", resourceCulture);
            }
        }
        
        internal static string udpportnumber2 {
            get {
                return ResourceManager.GetString("udpportnumber2", resourceCulture);
            }
        }
        
        internal static string unabletoconnect {
            get {
                return ResourceManager.GetString("unabletoconnect", resourceCulture);
            }
        }
        
        internal static string unabletoconnect1 {
            get {
                return ResourceManager.GetString("unabletoconnect1", resourceCulture);
            }
        }
        
        internal static string unabletoconnect2 {
            get {
                return ResourceManager.GetString("unabletoconnect2", resourceCulture);
            }
        }
        
        internal static string unabletodeleterole {
            get {
                return ResourceManager.GetString("unabletodeleterole", resourceCulture);
            }
        }
        
        internal static string unabletodeleterole1 {
            get {
                return ResourceManager.GetString("unabletodeleterole1", resourceCulture);
            }
        }
        
        internal static string unabletodeleterole2 {
            get {
                return ResourceManager.GetString("unabletodeleterole2", resourceCulture);
            }
        }
        
        internal static string unabletodisconnect {
            get {
                return ResourceManager.GetString("unabletodisconnect", resourceCulture);
            }
        }
        
        internal static string unabletodisconnect1 {
            get {
                return ResourceManager.GetString("unabletodisconnect1", resourceCulture);
            }
        }
        
        internal static string unabletodisconnect2 {
            get {
                return ResourceManager.GetString("unabletodisconnect2", resourceCulture);
            }
        }
        
        internal static string unabletoloadconfigurationfile {
            get {
                return ResourceManager.GetString("unabletoloadconfigurationfile", resourceCulture);
            }
        }
        
        internal static string unabletoloadconfigurationfile1 {
            get {
                return ResourceManager.GetString("unabletoloadconfigurationfile1", resourceCulture);
            }
        }
        
        internal static string unabletoloadconfigurationfile2 {
            get {
                return ResourceManager.GetString("unabletoloadconfigurationfile2", resourceCulture);
            }
        }
        
        internal static string unabletoloadthefile {
            get {
                return ResourceManager.GetString("unabletoloadthefile", resourceCulture);
            }
        }
        
        internal static string unabletoloadthefile1 {
            get {
                return ResourceManager.GetString("unabletoloadthefile1", resourceCulture);
            }
        }
        
        internal static string unabletoloadthefile2 {
            get {
                return ResourceManager.GetString("unabletoloadthefile2", resourceCulture);
            }
        }
        
        internal static string unabletologin {
            get {
                return ResourceManager.GetString("unabletologin", resourceCulture);
            }
        }
        
        internal static string unabletologin1 {
            get {
                return ResourceManager.GetString("unabletologin1", resourceCulture);
            }
        }
        
        internal static string unabletologin2 {
            get {
                return ResourceManager.GetString("unabletologin2", resourceCulture);
            }
        }
        
        /// <summary>
        /// "sestablish" in this key must match the resource entry as written. Any respelling has to
        /// change both the key and the resource file together.
        /// </summary>
        internal static string unabletosestablishconnectiontothesqlormysqlserver {
            get {
                return ResourceManager.GetString("unabletosestablishconnectiontothesqlormysqlserver", resourceCulture);
            }
        }
        
        internal static string unabletosestablishconnectiontothesqlormysqlserver1 {
            get {
                return ResourceManager.GetString("unabletosestablishconnectiontothesqlormysqlserver1", resourceCulture);
            }
        }
        
        internal static string unabletosestablishconnectiontothesqlormysqlserver2 {
            get {
                return ResourceManager.GetString("unabletosestablishconnectiontothesqlormysqlserver2", resourceCulture);
            }
        }
        
        internal static string unabletostartthecommunication {
            get {
                return ResourceManager.GetString("unabletostartthecommunication", resourceCulture);
            }
        }
        
        internal static string unabletostartthecommunication1 {
            get {
                return ResourceManager.GetString("unabletostartthecommunication1", resourceCulture);
            }
        }
        
        internal static string unabletostartthecommunication2 {
            get {
                return ResourceManager.GetString("unabletostartthecommunication2", resourceCulture);
            }
        }
        
        internal static string unabletostopthecommunication {
            get {
                return ResourceManager.GetString("unabletostopthecommunication", resourceCulture);
            }
        }
        
        internal static string unabletostopthecommunication1 {
            get {
                return ResourceManager.GetString("unabletostopthecommunication1", resourceCulture);
            }
        }
        
        internal static string unabletostopthecommunication2 {
            get {
                return ResourceManager.GetString("unabletostopthecommunication2", resourceCulture);
            }
        }
        
        internal static string unknownerrorcode {
            get {
                return ResourceManager.GetString("unknownerrorcode", resourceCulture);
            }
        }
        
        internal static string unknownerrorcode1 {
            get {
                return ResourceManager.GetString("unknownerrorcode1", resourceCulture);
            }
        }
        
        internal static string unknownerrorcode2 {
            get {
                return ResourceManager.GetString("unknownerrorcode2", resourceCulture);
            }
        }
        
        internal static string update {
            get {
                return ResourceManager.GetString("update", resourceCulture);
            }
        }
        
        internal static string update1 {
            get {
                return ResourceManager.GetString("update1", resourceCulture);
            }
        }
        
        internal static string update2 {
            get {
                return ResourceManager.GetString("update2", resourceCulture);
            }
        }
        
        internal static string updatedevice {
            get {
                return ResourceManager.GetString("updatedevice", resourceCulture);
            }
        }
        
        internal static string updatedevice1 {
            get {
                return ResourceManager.GetString("updatedevice1", resourceCulture);
            }
        }
        
        internal static string updatedevice2 {
            get {
                return ResourceManager.GetString("updatedevice2", resourceCulture);
            }
        }
        
        internal static string updatelicense {
            get {
                return ResourceManager.GetString("updatelicense", resourceCulture);
            }
        }
        
        internal static string updatelicense1 {
            get {
                return ResourceManager.GetString("updatelicense1", resourceCulture);
            }
        }
        
        /// <summary>
        /// "updatelicense11" and "updatelicense12" are separate keys placed by ordinal order, not
        /// variants of "updatelicense1".
        /// </summary>
        internal static string updatelicense11 {
            get {
                return ResourceManager.GetString("updatelicense11", resourceCulture);
            }
        }
        
        internal static string updatelicense12 {
            get {
                return ResourceManager.GetString("updatelicense12", resourceCulture);
            }
        }
        
        internal static string updatelicense2 {
            get {
                return ResourceManager.GetString("updatelicense2", resourceCulture);
            }
        }
        
        internal static string updatelicense3 {
            get {
                return ResourceManager.GetString("updatelicense3", resourceCulture);
            }
        }
        
        internal static string updatepackage {
            get {
                return ResourceManager.GetString("updatepackage", resourceCulture);
            }
        }
        
        internal static string updatepackage1 {
            get {
                return ResourceManager.GetString("updatepackage1", resourceCulture);
            }
        }
        
        internal static string updatepackage2 {
            get {
                return ResourceManager.GetString("updatepackage2", resourceCulture);
            }
        }
        
        internal static string updatepppfile {
            get {
                return ResourceManager.GetString("updatepppfile", resourceCulture);
            }
        }
        
        internal static string updatepppfile1 {
            get {
                return ResourceManager.GetString("updatepppfile1", resourceCulture);
            }
        }
        
        internal static string updatepppfile2 {
            get {
                return ResourceManager.GetString("updatepppfile2", resourceCulture);
            }
        }
        
        internal static string updating {
            get {
                return ResourceManager.GetString("updating", resourceCulture);
            }
        }
        
        internal static string updating1 {
            get {
                return ResourceManager.GetString("updating1", resourceCulture);
            }
        }
        
        internal static string updating2 {
            get {
                return ResourceManager.GetString("updating2", resourceCulture);
            }
        }
        
        internal static string updatingdeviceconverter {
            get {
                return ResourceManager.GetString("updatingdeviceconverter", resourceCulture);
            }
        }
        
        internal static string updatingdeviceconverter1 {
            get {
                return ResourceManager.GetString("updatingdeviceconverter1", resourceCulture);
            }
        }
        
        internal static string updatingdeviceconverter2 {
            get {
                return ResourceManager.GetString("updatingdeviceconverter2", resourceCulture);
            }
        }
        
        internal static string updatinggpcdccpfirmwarein {
            get {
                return ResourceManager.GetString("updatinggpcdccpfirmwarein", resourceCulture);
            }
        }
        
        internal static string updatinggpcdccpfirmwarein1 {
            get {
                return ResourceManager.GetString("updatinggpcdccpfirmwarein1", resourceCulture);
            }
        }
        
        internal static string updatinggpcdccpfirmwarein2 {
            get {
                return ResourceManager.GetString("updatinggpcdccpfirmwarein2", resourceCulture);
            }
        }
        
        internal static string updatingprofilerows {
            get {
                return ResourceManager.GetString("updatingprofilerows", resourceCulture);
            }
        }
        
        internal static string updatingprofilerows1 {
            get {
                return ResourceManager.GetString("updatingprofilerows1", resourceCulture);
            }
        }
        
        internal static string updatingprofilerows2 {
            get {
                return ResourceManager.GetString("updatingprofilerows2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the longest key in the group. Any truncation or change on either side breaks the
        /// match, and the lookup then returns null.
        /// </summary>
        internal static string updatingtheconfigurationfilewillremovethechannelswhicharecurrentlyconfigured {
            get {
                return ResourceManager.GetString("updatingtheconfigurationfilewillremovethechannelswhicharecurrentlyconfigured", resourceCulture);
            }
        }
        
        internal static string updatingtheconfigurationfilewillremovethechannelswhicharecurrentlyconfigured1 {
            get {
                return ResourceManager.GetString("updatingtheconfigurationfilewillremovethechannelswhicharecurrentlyconfigured1", resourceCulture);
            }
        }
        
        internal static string updatingtheconfigurationfilewillremovethechannelswhicharecurrentlyconfigured2 {
            get {
                return ResourceManager.GetString("updatingtheconfigurationfilewillremovethechannelswhicharecurrentlyconfigured2", resourceCulture);
            }
        }
        
        internal static string updatingthedevice {
            get {
                return ResourceManager.GetString("updatingthedevice", resourceCulture);
            }
        }
        
        internal static string updatingthedevice1 {
            get {
                return ResourceManager.GetString("updatingthedevice1", resourceCulture);
            }
        }
        
        internal static string updatingthedevice2 {
            get {
                return ResourceManager.GetString("updatingthedevice2", resourceCulture);
            }
        }
        
        internal static string updatingthegrid {
            get {
                return ResourceManager.GetString("updatingthegrid", resourceCulture);
            }
        }
        
        internal static string updatingthegrid1 {
            get {
                return ResourceManager.GetString("updatingthegrid1", resourceCulture);
            }
        }
        
        internal static string updatingthegrid2 {
            get {
                return ResourceManager.GetString("updatingthegrid2", resourceCulture);
            }
        }
        
        internal static string updatingthesettingsfile {
            get {
                return ResourceManager.GetString("updatingthesettingsfile", resourceCulture);
            }
        }
        
        internal static string updatingthesettingsfile1 {
            get {
                return ResourceManager.GetString("updatingthesettingsfile1", resourceCulture);
            }
        }
        
        internal static string updatingthesettingsfile2 {
            get {
                return ResourceManager.GetString("updatingthesettingsfile2", resourceCulture);
            }
        }
        
        internal static string upload {
            get {
                return ResourceManager.GetString("upload", resourceCulture);
            }
        }
        
        internal static string upload1 {
            get {
                return ResourceManager.GetString("upload1", resourceCulture);
            }
        }
        
        internal static string upload2 {
            get {
                return ResourceManager.GetString("upload2", resourceCulture);
            }
        }
        
        internal static string uploadcomplete {
            get {
                return ResourceManager.GetString("uploadcomplete", resourceCulture);
            }
        }
        
        internal static string uploadcomplete1 {
            get {
                return ResourceManager.GetString("uploadcomplete1", resourceCulture);
            }
        }
        
        internal static string uploadcomplete2 {
            get {
                return ResourceManager.GetString("uploadcomplete2", resourceCulture);
            }
        }
        
        internal static string uploadedconfigurationisdifferentfromtheselecteddevice {
            get {
                return ResourceManager.GetString("uploadedconfigurationisdifferentfromtheselecteddevice", resourceCulture);
            }
        }
        
        internal static string uploadedconfigurationisdifferentfromtheselecteddevice1 {
            get {
                return ResourceManager.GetString("uploadedconfigurationisdifferentfromtheselecteddevice1", resourceCulture);
            }
        }
        
        internal static string uploadedconfigurationisdifferentfromtheselecteddevice2 {
            get {
                return ResourceManager.GetString("uploadedconfigurationisdifferentfromtheselecteddevice2", resourceCulture);
            }
        }
        
        internal static string uploading {
            get {
                return ResourceManager.GetString("uploading", resourceCulture);
            }
        }
        
        internal static string uploading1 {
            get {
                return ResourceManager.GetString("uploading1", resourceCulture);
            }
        }
        
        internal static string uploading2 {
            get {
                return ResourceManager.GetString("uploading2", resourceCulture);
            }
        }
        
        internal static string uploadingconfigurationpleasewait {
            get {
                return ResourceManager.GetString("uploadingconfigurationpleasewait", resourceCulture);
            }
        }
        
        internal static string uploadingconfigurationpleasewait1 {
            get {
                return ResourceManager.GetString("uploadingconfigurationpleasewait1", resourceCulture);
            }
        }
        
        /// <summary>
        /// "uploadingconfigurationpleasewait11" and "uploadingconfigurationpleasewait12" are
        /// separate keys, listed before "uploadingconfigurationpleasewait2" because of ordinal
        /// ordering.
        /// </summary>
        internal static string uploadingconfigurationpleasewait11 {
            get {
                return ResourceManager.GetString("uploadingconfigurationpleasewait11", resourceCulture);
            }
        }
        
        internal static string uploadingconfigurationpleasewait12 {
            get {
                return ResourceManager.GetString("uploadingconfigurationpleasewait12", resourceCulture);
            }
        }
        
        internal static string uploadingconfigurationpleasewait2 {
            get {
                return ResourceManager.GetString("uploadingconfigurationpleasewait2", resourceCulture);
            }
        }
        
        internal static string uploadingconfigurationpleasewait3 {
            get {
                return ResourceManager.GetString("uploadingconfigurationpleasewait3", resourceCulture);
            }
        }
        
        internal static string uploadingiccpconfigfile {
            get {
                return ResourceManager.GetString("uploadingiccpconfigfile", resourceCulture);
            }
        }
        
        internal static string uploadingiccpconfigfile1 {
            get {
                return ResourceManager.GetString("uploadingiccpconfigfile1", resourceCulture);
            }
        }
        
        /// <summary>
        /// "uploadingiccpconfigfile11" and "uploadingiccpconfigfile12" follow the same ordinal
        /// ordering and need their own entries.
        /// </summary>
        internal static string uploadingiccpconfigfile11 {
            get {
                return ResourceManager.GetString("uploadingiccpconfigfile11", resourceCulture);
            }
        }
        
        internal static string uploadingiccpconfigfile12 {
            get {
                return ResourceManager.GetString("uploadingiccpconfigfile12", resourceCulture);
            }
        }
    }
}
