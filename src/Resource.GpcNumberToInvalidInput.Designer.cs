#pragma warning disable 1591

namespace EasyConnect {
    
    internal partial class Resource {

        internal static string gpcnumbernotdefinedfor2 {
            get {
                return ResourceManager.GetString("gpcnumbernotdefinedfor2", resourceCulture);
            }
        }
        
        internal static string gpcversionname {
            get {
                return ResourceManager.GetString("gpcversionname", resourceCulture);
            }
        }

        internal static string gpcversionname1 {
            get {
                return ResourceManager.GetString("gpcversionname1", resourceCulture);
            }
        }

        internal static string gpcversionname2 {
            get {
                return ResourceManager.GetString("gpcversionname2", resourceCulture);
            }
        }

        internal static string handlecannotbenull {
            get {
                return ResourceManager.GetString("handlecannotbenull", resourceCulture);
            }
        }

        internal static string handlecannotbenull1 {
            get {
                return ResourceManager.GetString("handlecannotbenull1", resourceCulture);
            }
        }

        internal static string handlecannotbenull2 {
            get {
                return ResourceManager.GetString("handlecannotbenull2", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfigured {
            get {
                return ResourceManager.GetString("hasalreadybeenconfigured", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfigured1 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfigured1", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfigured2 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfigured2", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredfor {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredfor", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredfor1 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredfor1", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredfor2 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredfor2", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredinthedevice {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthedevice", resourceCulture);
            }
        }
        
        internal static string hasalreadybeenconfiguredinthedevice1 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthedevice1", resourceCulture);
            }
        }
        
        internal static string hasalreadybeenconfiguredinthedevice2 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthedevice2", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredinthedevicepleasereconfigurethename {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthedevicepleasereconfigurethename", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredinthedevicepleasereconfigurethename1 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthedevicepleasereconfigurethename1", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredinthedevicepleasereconfigurethename2 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthedevicepleasereconfigurethename2", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredinthisrow {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthisrow", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredinthisrow1 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthisrow1", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredinthisrow2 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredinthisrow2", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredreconfigurethelogicname {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredreconfigurethelogicname", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredreconfigurethelogicname1 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredreconfigurethelogicname1", resourceCulture);
            }
        }

        internal static string hasalreadybeenconfiguredreconfigurethelogicname2 {
            get {
                return ResourceManager.GetString("hasalreadybeenconfiguredreconfigurethelogicname2", resourceCulture);
            }
        }

        internal static string hasalreadyconfiguredpleasereconfigurethename {
            get {
                return ResourceManager.GetString("hasalreadyconfiguredpleasereconfigurethename", resourceCulture);
            }
        }

        internal static string hasalreadyconfiguredpleasereconfigurethename1 {
            get {
                return ResourceManager.GetString("hasalreadyconfiguredpleasereconfigurethename1", resourceCulture);
            }
        }

        internal static string hasalreadyconfiguredpleasereconfigurethename2 {
            get {
                return ResourceManager.GetString("hasalreadyconfiguredpleasereconfigurethename2", resourceCulture);
            }
        }

        internal static string hasnogcb {
            get {
                return ResourceManager.GetString("hasnogcb", resourceCulture);
            }
        }

        internal static string hasnogcb1 {
            get {
                return ResourceManager.GetString("hasnogcb1", resourceCulture);
            }
        }

        internal static string hasnogcb2 {
            get {
                return ResourceManager.GetString("hasnogcb2", resourceCulture);
            }
        }

        internal static string hasnosupportfordialin {
            get {
                return ResourceManager.GetString("hasnosupportfordialin", resourceCulture);
            }
        }

        internal static string hasnosupportfordialin1 {
            get {
                return ResourceManager.GetString("hasnosupportfordialin1", resourceCulture);
            }
        }

        internal static string hasnosupportfordialin2 {
            get {
                return ResourceManager.GetString("hasnosupportfordialin2", resourceCulture);
            }
        }

        internal static string hasnosupportfordialup {
            get {
                return ResourceManager.GetString("hasnosupportfordialup", resourceCulture);
            }
        }

        internal static string hasnosupportfordialup1 {
            get {
                return ResourceManager.GetString("hasnosupportfordialup1", resourceCulture);
            }
        }

        internal static string hasnosupportfordialup2 {
            get {
                return ResourceManager.GetString("hasnosupportfordialup2", resourceCulture);
            }
        }

        internal static string hasnosupportforhmi {
            get {
                return ResourceManager.GetString("hasnosupportforhmi", resourceCulture);
            }
        }

        internal static string hasnosupportforhmi1 {
            get {
                return ResourceManager.GetString("hasnosupportforhmi1", resourceCulture);
            }
        }

        internal static string hasnosupportforhmi2 {
            get {
                return ResourceManager.GetString("hasnosupportforhmi2", resourceCulture);
            }
        }

        internal static string hasnosupportfornatpolicies {
            get {
                return ResourceManager.GetString("hasnosupportfornatpolicies", resourceCulture);
            }
        }

        internal static string hasnosupportfornatpolicies1 {
            get {
                return ResourceManager.GetString("hasnosupportfornatpolicies1", resourceCulture);
            }
        }

        internal static string hasnosupportfornatpolicies2 {
            get {
                return ResourceManager.GetString("hasnosupportfornatpolicies2", resourceCulture);
            }
        }

        internal static string hasnosupportforstartstopfirmware {
            get {
                return ResourceManager.GetString("hasnosupportforstartstopfirmware", resourceCulture);
            }
        }

        internal static string hasnosupportforstartstopfirmware1 {
            get {
                return ResourceManager.GetString("hasnosupportforstartstopfirmware1", resourceCulture);
            }
        }

        internal static string hasnosupportforstartstopfirmware2 {
            get {
                return ResourceManager.GetString("hasnosupportforstartstopfirmware2", resourceCulture);
            }
        }

        internal static string hasnosupportforvpn {
            get {
                return ResourceManager.GetString("hasnosupportforvpn", resourceCulture);
            }
        }

        internal static string hasnosupportforvpn1 {
            get {
                return ResourceManager.GetString("hasnosupportforvpn1", resourceCulture);
            }
        }

        internal static string hasnosupportforvpn2 {
            get {
                return ResourceManager.GetString("hasnosupportforvpn2", resourceCulture);
            }
        }

        internal static string hmiexists {
            get {
                return ResourceManager.GetString("hmiexists", resourceCulture);
            }
        }

        internal static string hmiexists1 {
            get {
                return ResourceManager.GetString("hmiexists1", resourceCulture);
            }
        }

        internal static string hmiexists2 {
            get {
                return ResourceManager.GetString("hmiexists2", resourceCulture);
            }
        }

        internal static string iccpconfigurationfilewasnotselectedfor {
            get {
                return ResourceManager.GetString("iccpconfigurationfilewasnotselectedfor", resourceCulture);
            }
        }

        internal static string iccpconfigurationfilewasnotselectedfor1 {
            get {
                return ResourceManager.GetString("iccpconfigurationfilewasnotselectedfor1", resourceCulture);
            }
        }

        internal static string iccpconfigurationfilewasnotselectedfor2 {
            get {
                return ResourceManager.GetString("iccpconfigurationfilewasnotselectedfor2", resourceCulture);
            }
        }

        internal static string iccptagsalreadyused {
            get {
                return ResourceManager.GetString("iccptagsalreadyused", resourceCulture);
            }
        }

        internal static string iccptagsalreadyused1 {
            get {
                return ResourceManager.GetString("iccptagsalreadyused1", resourceCulture);
            }
        }

        internal static string iccptagsalreadyused2 {
            get {
                return ResourceManager.GetString("iccptagsalreadyused2", resourceCulture);
            }
        }

        internal static string iccptagsaresuccessfullysaved {
            get {
                return ResourceManager.GetString("iccptagsaresuccessfullysaved", resourceCulture);
            }
        }

        internal static string iccptagsaresuccessfullysaved1 {
            get {
                return ResourceManager.GetString("iccptagsaresuccessfullysaved1", resourceCulture);
            }
        }

        internal static string iccptagsaresuccessfullysaved2 {
            get {
                return ResourceManager.GetString("iccptagsaresuccessfullysaved2", resourceCulture);
            }
        }

        internal static string iec61850clientwillalsousesameinterfaceforgoosepublishingreceiving {
            get {
                return ResourceManager.GetString("iec61850clientwillalsousesameinterfaceforgoosepublishingreceiving", resourceCulture);
            }
        }

        internal static string iec61850clientwillalsousesameinterfaceforgoosepublishingreceiving1 {
            get {
                return ResourceManager.GetString("iec61850clientwillalsousesameinterfaceforgoosepublishingreceiving1", resourceCulture);
            }
        }

        internal static string iec61850clientwillalsousesameinterfaceforgoosepublishingreceiving2 {
            get {
                return ResourceManager.GetString("iec61850clientwillalsousesameinterfaceforgoosepublishingreceiving2", resourceCulture);
            }
        }

        internal static string iec61850serverwillalsousesameinterfaceforgoosepublishingreceiving {
            get {
                return ResourceManager.GetString("iec61850serverwillalsousesameinterfaceforgoosepublishingreceiving", resourceCulture);
            }
        }

        internal static string iec61850serverwillalsousesameinterfaceforgoosepublishingreceiving1 {
            get {
                return ResourceManager.GetString("iec61850serverwillalsousesameinterfaceforgoosepublishingreceiving1", resourceCulture);
            }
        }

        internal static string iec61850serverwillalsousesameinterfaceforgoosepublishingreceiving2 {
            get {
                return ResourceManager.GetString("iec61850serverwillalsousesameinterfaceforgoosepublishingreceiving2", resourceCulture);
            }
        }

        internal static string iednameshouldcontainonlyalphabetsanddigits {
            get {
                return ResourceManager.GetString("iednameshouldcontainonlyalphabetsanddigits", resourceCulture);
            }
        }

        internal static string iednameshouldcontainonlyalphabetsanddigits1 {
            get {
                return ResourceManager.GetString("iednameshouldcontainonlyalphabetsanddigits1", resourceCulture);
            }
        }

        internal static string iednameshouldcontainonlyalphabetsanddigits2 {
            get {
                return ResourceManager.GetString("iednameshouldcontainonlyalphabetsanddigits2", resourceCulture);
            }
        }

        internal static string ifyourconfigurationaffectsthestoreddataindbfiles {
            get {
                return ResourceManager.GetString("ifyourconfigurationaffectsthestoreddataindbfiles", resourceCulture);
            }
        }

        internal static string ifyourconfigurationaffectsthestoreddataindbfiles1 {
            get {
                return ResourceManager.GetString("ifyourconfigurationaffectsthestoreddataindbfiles1", resourceCulture);
            }
        }

        internal static string ifyourconfigurationaffectsthestoreddataindbfiles2 {
            get {
                return ResourceManager.GetString("ifyourconfigurationaffectsthestoreddataindbfiles2", resourceCulture);
            }
        }

        internal static string illegaladdress {
            get {
                return ResourceManager.GetString("illegaladdress", resourceCulture);
            }
        }

        internal static string illegaladdress1 {
            get {
                return ResourceManager.GetString("illegaladdress1", resourceCulture);
            }
        }

        internal static string illegaladdress11 {
            get {
                return ResourceManager.GetString("illegaladdress11", resourceCulture);
            }
        }

        internal static string illegaladdress12 {
            get {
                return ResourceManager.GetString("illegaladdress12", resourceCulture);
            }
        }

        internal static string illegaladdress2 {
            get {
                return ResourceManager.GetString("illegaladdress2", resourceCulture);
            }
        }

        internal static string illegaladdress3 {
            get {
                return ResourceManager.GetString("illegaladdress3", resourceCulture);
            }
        }

        internal static string illegalvaluefor {
            get {
                return ResourceManager.GetString("illegalvaluefor", resourceCulture);
            }
        }

        internal static string illegalvaluefor1 {
            get {
                return ResourceManager.GetString("illegalvaluefor1", resourceCulture);
            }
        }

        internal static string illegalvaluefor2 {
            get {
                return ResourceManager.GetString("illegalvaluefor2", resourceCulture);
            }
        }
        
        internal static string importdeviceconfigfile {
            get {
                return ResourceManager.GetString("importdeviceconfigfile", resourceCulture);
            }
        }
        
        internal static string importdeviceconfigfile1 {
            get {
                return ResourceManager.GetString("importdeviceconfigfile1", resourceCulture);
            }
        }
        
        internal static string importdeviceconfigfile2 {
            get {
                return ResourceManager.GetString("importdeviceconfigfile2", resourceCulture);
            }
        }
        
        internal static string importdeviceconfigfilefromdatabase {
            get {
                return ResourceManager.GetString("importdeviceconfigfilefromdatabase", resourceCulture);
            }
        }
        
        internal static string importdeviceconfigfilefromdatabase1 {
            get {
                return ResourceManager.GetString("importdeviceconfigfilefromdatabase1", resourceCulture);
            }
        }
        
        internal static string importdeviceconfigfilefromdatabase2 {
            get {
                return ResourceManager.GetString("importdeviceconfigfilefromdatabase2", resourceCulture);
            }
        }
        
        internal static string importexcel {
            get {
                return ResourceManager.GetString("importexcel", resourceCulture);
            }
        }
        
        internal static string importexcel1 {
            get {
                return ResourceManager.GetString("importexcel1", resourceCulture);
            }
        }
        
        internal static string importexcel2 {
            get {
                return ResourceManager.GetString("importexcel2", resourceCulture);
            }
        }
        
        internal static string importingchannelvaluestodatabase {
            get {
                return ResourceManager.GetString("importingchannelvaluestodatabase", resourceCulture);
            }
        }
        
        internal static string importingchannelvaluestodatabase1 {
            get {
                return ResourceManager.GetString("importingchannelvaluestodatabase1", resourceCulture);
            }
        }
        
        internal static string importingchannelvaluestodatabase2 {
            get {
                return ResourceManager.GetString("importingchannelvaluestodatabase2", resourceCulture);
            }
        }
        
        internal static string importingconfigurationtodatabase {
            get {
                return ResourceManager.GetString("importingconfigurationtodatabase", resourceCulture);
            }
        }
        
        internal static string importingconfigurationtodatabase1 {
            get {
                return ResourceManager.GetString("importingconfigurationtodatabase1", resourceCulture);
            }
        }
        
        internal static string importingconfigurationtodatabase2 {
            get {
                return ResourceManager.GetString("importingconfigurationtodatabase2", resourceCulture);
            }
        }
        
        internal static string importingexcelrows {
            get {
                return ResourceManager.GetString("importingexcelrows", resourceCulture);
            }
        }
        
        internal static string importingexcelrows1 {
            get {
                return ResourceManager.GetString("importingexcelrows1", resourceCulture);
            }
        }
        
        internal static string importingexcelrows2 {
            get {
                return ResourceManager.GetString("importingexcelrows2", resourceCulture);
            }
        }
        
        internal static string importingfile {
            get {
                return ResourceManager.GetString("importingfile", resourceCulture);
            }
        }
        
        internal static string importingfile1 {
            get {
                return ResourceManager.GetString("importingfile1", resourceCulture);
            }
        }
        
        internal static string importingfile2 {
            get {
                return ResourceManager.GetString("importingfile2", resourceCulture);
            }
        }
        
        internal static string importingnodevaluestodatabase {
            get {
                return ResourceManager.GetString("importingnodevaluestodatabase", resourceCulture);
            }
        }
        
        internal static string importingnodevaluestodatabase1 {
            get {
                return ResourceManager.GetString("importingnodevaluestodatabase1", resourceCulture);
            }
        }
        
        internal static string importingnodevaluestodatabase2 {
            get {
                return ResourceManager.GetString("importingnodevaluestodatabase2", resourceCulture);
            }
        }
        
        internal static string importprofile {
            get {
                return ResourceManager.GetString("importprofile", resourceCulture);
            }
        }
        
        internal static string importprofile1 {
            get {
                return ResourceManager.GetString("importprofile1", resourceCulture);
            }
        }
        
        internal static string importprofile2 {
            get {
                return ResourceManager.GetString("importprofile2", resourceCulture);
            }
        }
        
        internal static string in1 {
            get {
                return ResourceManager.GetString("in1", resourceCulture);
            }
        }
        
        internal static string in11 {
            get {
                return ResourceManager.GetString("in11", resourceCulture);
            }
        }
        
        internal static string in12 {
            get {
                return ResourceManager.GetString("in12", resourceCulture);
            }
        }
        
        internal static string includedintheoutputstream {
            get {
                return ResourceManager.GetString("includedintheoutputstream", resourceCulture);
            }
        }
        
        internal static string includedintheoutputstream1 {
            get {
                return ResourceManager.GetString("includedintheoutputstream1", resourceCulture);
            }
        }
        
        internal static string includedintheoutputstream2 {
            get {
                return ResourceManager.GetString("includedintheoutputstream2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon info_status {
            get {
                object obj = ResourceManager.GetObject("info_status", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string information {
            get {
                return ResourceManager.GetString("information", resourceCulture);
            }
        }
        
        internal static string information1 {
            get {
                return ResourceManager.GetString("information1", resourceCulture);
            }
        }
        
        internal static string information2 {
            get {
                return ResourceManager.GetString("information2", resourceCulture);
            }
        }
        
        internal static string infrtuio {
            get {
                return ResourceManager.GetString("infrtuio", resourceCulture);
            }
        }
        
        internal static string infrtuio1 {
            get {
                return ResourceManager.GetString("infrtuio1", resourceCulture);
            }
        }
        
        internal static string infrtuio2 {
            get {
                return ResourceManager.GetString("infrtuio2", resourceCulture);
            }
        }
        
        internal static string initializing {
            get {
                return ResourceManager.GetString("initializing", resourceCulture);
            }
        }
        
        internal static string initializing1 {
            get {
                return ResourceManager.GetString("initializing1", resourceCulture);
            }
        }
        
        internal static string initializing2 {
            get {
                return ResourceManager.GetString("initializing2", resourceCulture);
            }
        }
        
        internal static string initializingconfiguration {
            get {
                return ResourceManager.GetString("initializingconfiguration", resourceCulture);
            }
        }
        
        internal static string initializingconfiguration1 {
            get {
                return ResourceManager.GetString("initializingconfiguration1", resourceCulture);
            }
        }
        
        internal static string initializingconfiguration2 {
            get {
                return ResourceManager.GetString("initializingconfiguration2", resourceCulture);
            }
        }
        
        internal static string initializingpdc {
            get {
                return ResourceManager.GetString("initializingpdc", resourceCulture);
            }
        }
        
        internal static string initializingpdc1 {
            get {
                return ResourceManager.GetString("initializingpdc1", resourceCulture);
            }
        }
        
        internal static string initializingpdc2 {
            get {
                return ResourceManager.GetString("initializingpdc2", resourceCulture);
            }
        }
        
        internal static string initializingpointsinchannel {
            get {
                return ResourceManager.GetString("initializingpointsinchannel", resourceCulture);
            }
        }
        
        internal static string initializingpointsinchannel1 {
            get {
                return ResourceManager.GetString("initializingpointsinchannel1", resourceCulture);
            }
        }
        
        internal static string initializingpointsinchannel2 {
            get {
                return ResourceManager.GetString("initializingpointsinchannel2", resourceCulture);
            }
        }
        
        internal static string initializingscansockets {
            get {
                return ResourceManager.GetString("initializingscansockets", resourceCulture);
            }
        }
        
        internal static string initializingscansockets1 {
            get {
                return ResourceManager.GetString("initializingscansockets1", resourceCulture);
            }
        }
        
        internal static string initializingscansockets2 {
            get {
                return ResourceManager.GetString("initializingscansockets2", resourceCulture);
            }
        }
        
        internal static string initializingthevalues {
            get {
                return ResourceManager.GetString("initializingthevalues", resourceCulture);
            }
        }
        
        internal static string initializingthevalues1 {
            get {
                return ResourceManager.GetString("initializingthevalues1", resourceCulture);
            }
        }
        
        internal static string initializingthevalues2 {
            get {
                return ResourceManager.GetString("initializingthevalues2", resourceCulture);
            }
        }
        
        internal static string initializingvalues {
            get {
                return ResourceManager.GetString("initializingvalues", resourceCulture);
            }
        }
        
        internal static string initializingvalues1 {
            get {
                return ResourceManager.GetString("initializingvalues1", resourceCulture);
            }
        }
        
        internal static string initializingvalues2 {
            get {
                return ResourceManager.GetString("initializingvalues2", resourceCulture);
            }
        }
        
        internal static string inittheconnectionsettings {
            get {
                return ResourceManager.GetString("inittheconnectionsettings", resourceCulture);
            }
        }
        
        internal static string inittheconnectionsettings1 {
            get {
                return ResourceManager.GetString("inittheconnectionsettings1", resourceCulture);
            }
        }
        
        internal static string inittheconnectionsettings2 {
            get {
                return ResourceManager.GetString("inittheconnectionsettings2", resourceCulture);
            }
        }
        
        internal static string inittheinterfacelist {
            get {
                return ResourceManager.GetString("inittheinterfacelist", resourceCulture);
            }
        }
        
        internal static string inittheinterfacelist1 {
            get {
                return ResourceManager.GetString("inittheinterfacelist1", resourceCulture);
            }
        }
        
        internal static string inittheinterfacelist2 {
            get {
                return ResourceManager.GetString("inittheinterfacelist2", resourceCulture);
            }
        }
        
        internal static string inldevice {
            get {
                return ResourceManager.GetString("inldevice", resourceCulture);
            }
        }
        
        internal static string inldevice1 {
            get {
                return ResourceManager.GetString("inldevice1", resourceCulture);
            }
        }
        
        internal static string inldevice2 {
            get {
                return ResourceManager.GetString("inldevice2", resourceCulture);
            }
        }
        
        internal static string inmrtuio {
            get {
                return ResourceManager.GetString("inmrtuio", resourceCulture);
            }
        }
        
        internal static string inmrtuio1 {
            get {
                return ResourceManager.GetString("inmrtuio1", resourceCulture);
            }
        }
        
        internal static string inmrtuio2 {
            get {
                return ResourceManager.GetString("inmrtuio2", resourceCulture);
            }
        }
        
        internal static string instation {
            get {
                return ResourceManager.GetString("instation", resourceCulture);
            }
        }
        
        internal static string instation1 {
            get {
                return ResourceManager.GetString("instation1", resourceCulture);
            }
        }
        
        internal static string instation2 {
            get {
                return ResourceManager.GetString("instation2", resourceCulture);
            }
        }
        
        internal static string insufficientvaluesinsync5000database {
            get {
                return ResourceManager.GetString("insufficientvaluesinsync5000database", resourceCulture);
            }
        }
        
        internal static string insufficientvaluesinsync5000database1 {
            get {
                return ResourceManager.GetString("insufficientvaluesinsync5000database1", resourceCulture);
            }
        }
        
        internal static string insufficientvaluesinsync5000database2 {
            get {
                return ResourceManager.GetString("insufficientvaluesinsync5000database2", resourceCulture);
            }
        }
        
        internal static string interface1 {
            get {
                return ResourceManager.GetString("interface1", resourceCulture);
            }
        }
        
        internal static string interface11 {
            get {
                return ResourceManager.GetString("interface11", resourceCulture);
            }
        }
        
        internal static string interface12 {
            get {
                return ResourceManager.GetString("interface12", resourceCulture);
            }
        }
        
        internal static string interfacename {
            get {
                return ResourceManager.GetString("interfacename", resourceCulture);
            }
        }
        
        internal static string interfacename1 {
            get {
                return ResourceManager.GetString("interfacename1", resourceCulture);
            }
        }
        
        internal static string interfacename2 {
            get {
                return ResourceManager.GetString("interfacename2", resourceCulture);
            }
        }
        
        internal static string internallog {
            get {
                return ResourceManager.GetString("internallog", resourceCulture);
            }
        }
        
        internal static string internallog1 {
            get {
                return ResourceManager.GetString("internallog1", resourceCulture);
            }
        }
        
        internal static string internallog2 {
            get {
                return ResourceManager.GetString("internallog2", resourceCulture);
            }
        }
        
        internal static string internallogfilecannotbefoundinthedevice {
            get {
                return ResourceManager.GetString("internallogfilecannotbefoundinthedevice", resourceCulture);
            }
        }
        
        internal static string internallogfilecannotbefoundinthedevice1 {
            get {
                return ResourceManager.GetString("internallogfilecannotbefoundinthedevice1", resourceCulture);
            }
        }
        
        internal static string internallogfilecannotbefoundinthedevice2 {
            get {
                return ResourceManager.GetString("internallogfilecannotbefoundinthedevice2", resourceCulture);
            }
        }
        
        internal static string inthefile {
            get {
                return ResourceManager.GetString("inthefile", resourceCulture);
            }
        }
        
        internal static string inthefile1 {
            get {
                return ResourceManager.GetString("inthefile1", resourceCulture);
            }
        }
        
        internal static string inthefile2 {
            get {
                return ResourceManager.GetString("inthefile2", resourceCulture);
            }
        }
        
        internal static string inthelogicexpressionof {
            get {
                return ResourceManager.GetString("inthelogicexpressionof", resourceCulture);
            }
        }
        
        internal static string inthelogicexpressionof1 {
            get {
                return ResourceManager.GetString("inthelogicexpressionof1", resourceCulture);
            }
        }
        
        internal static string inthelogicexpressionof2 {
            get {
                return ResourceManager.GetString("inthelogicexpressionof2", resourceCulture);
            }
        }
        
        internal static string invalidattempttoaccessafieldbeforecallingread {
            get {
                return ResourceManager.GetString("invalidattempttoaccessafieldbeforecallingread", resourceCulture);
            }
        }
        
        internal static string invalidattempttoaccessafieldbeforecallingread1 {
            get {
                return ResourceManager.GetString("invalidattempttoaccessafieldbeforecallingread1", resourceCulture);
            }
        }
        
        internal static string invalidattempttoaccessafieldbeforecallingread2 {
            get {
                return ResourceManager.GetString("invalidattempttoaccessafieldbeforecallingread2", resourceCulture);
            }
        }
        
        internal static string invalidattempttoreadwhennodataispresent {
            get {
                return ResourceManager.GetString("invalidattempttoreadwhennodataispresent", resourceCulture);
            }
        }
        
        internal static string invalidattempttoreadwhennodataispresent1 {
            get {
                return ResourceManager.GetString("invalidattempttoreadwhennodataispresent1", resourceCulture);
            }
        }
        
        internal static string invalidattempttoreadwhennodataispresent2 {
            get {
                return ResourceManager.GetString("invalidattempttoreadwhennodataispresent2", resourceCulture);
            }
        }
        
        internal static string invalidcharacter {
            get {
                return ResourceManager.GetString("invalidcharacter", resourceCulture);
            }
        }
        
        internal static string invalidcharacter1 {
            get {
                return ResourceManager.GetString("invalidcharacter1", resourceCulture);
            }
        }
        
        internal static string invalidcharacter2 {
            get {
                return ResourceManager.GetString("invalidcharacter2", resourceCulture);
            }
        }
        
        internal static string invalidcommand {
            get {
                return ResourceManager.GetString("invalidcommand", resourceCulture);
            }
        }
        
        internal static string invalidcommand1 {
            get {
                return ResourceManager.GetString("invalidcommand1", resourceCulture);
            }
        }
        
        internal static string invalidcommand2 {
            get {
                return ResourceManager.GetString("invalidcommand2", resourceCulture);
            }
        }
        
        internal static string invalidcompressionrate {
            get {
                return ResourceManager.GetString("invalidcompressionrate", resourceCulture);
            }
        }
        
        internal static string invalidcompressionrate1 {
            get {
                return ResourceManager.GetString("invalidcompressionrate1", resourceCulture);
            }
        }
        
        internal static string invalidcompressionrate2 {
            get {
                return ResourceManager.GetString("invalidcompressionrate2", resourceCulture);
            }
        }
        
        internal static string invaliddataset {
            get {
                return ResourceManager.GetString("invaliddataset", resourceCulture);
            }
        }
        
        internal static string invaliddataset1 {
            get {
                return ResourceManager.GetString("invaliddataset1", resourceCulture);
            }
        }
        
        internal static string invaliddataset2 {
            get {
                return ResourceManager.GetString("invaliddataset2", resourceCulture);
            }
        }
        
        internal static string invalidentry {
            get {
                return ResourceManager.GetString("invalidentry", resourceCulture);
            }
        }
        
        internal static string invalidentry1 {
            get {
                return ResourceManager.GetString("invalidentry1", resourceCulture);
            }
        }
        
        internal static string invalidentry2 {
            get {
                return ResourceManager.GetString("invalidentry2", resourceCulture);
            }
        }
        
        internal static string invalidentryfor {
            get {
                return ResourceManager.GetString("invalidentryfor", resourceCulture);
            }
        }
        
        internal static string invalidentryfor1 {
            get {
                return ResourceManager.GetString("invalidentryfor1", resourceCulture);
            }
        }
        
        internal static string invalidentryfor2 {
            get {
                return ResourceManager.GetString("invalidentryfor2", resourceCulture);
            }
        }
        
        internal static string invalidfile {
            get {
                return ResourceManager.GetString("invalidfile", resourceCulture);
            }
        }
        
        internal static string invalidfile1 {
            get {
                return ResourceManager.GetString("invalidfile1", resourceCulture);
            }
        }
        
        internal static string invalidfile2 {
            get {
                return ResourceManager.GetString("invalidfile2", resourceCulture);
            }
        }
        
        internal static string invalidfilename {
            get {
                return ResourceManager.GetString("invalidfilename", resourceCulture);
            }
        }
        
        internal static string invalidfilename1 {
            get {
                return ResourceManager.GetString("invalidfilename1", resourceCulture);
            }
        }
        
        internal static string invalidfilename2 {
            get {
                return ResourceManager.GetString("invalidfilename2", resourceCulture);
            }
        }
        
        internal static string invalidgateway {
            get {
                return ResourceManager.GetString("invalidgateway", resourceCulture);
            }
        }
        
        internal static string invalidgateway1 {
            get {
                return ResourceManager.GetString("invalidgateway1", resourceCulture);
            }
        }
        
        internal static string invalidgateway2 {
            get {
                return ResourceManager.GetString("invalidgateway2", resourceCulture);
            }
        }
        
        internal static string invalidinput {
            get {
                return ResourceManager.GetString("invalidinput", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
