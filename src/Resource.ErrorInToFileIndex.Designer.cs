namespace EasyConnect {
    internal partial class Resource {

        internal static string errorin2 {
            get {
                return ResourceManager.GetString("errorin2", resourceCulture);
            }
        }
        
        internal static string errorinchangingipaddress {
            get {
                return ResourceManager.GetString("errorinchangingipaddress", resourceCulture);
            }
        }
        
        internal static string errorinchangingipaddress1 {
            get {
                return ResourceManager.GetString("errorinchangingipaddress1", resourceCulture);
            }
        }
        
        internal static string errorinchangingipaddress2 {
            get {
                return ResourceManager.GetString("errorinchangingipaddress2", resourceCulture);
            }
        }
        
        internal static string errorinlogicdata {
            get {
                return ResourceManager.GetString("errorinlogicdata", resourceCulture);
            }
        }
        
        internal static string errorinlogicdata1 {
            get {
                return ResourceManager.GetString("errorinlogicdata1", resourceCulture);
            }
        }
        
        internal static string errorinlogicdata2 {
            get {
                return ResourceManager.GetString("errorinlogicdata2", resourceCulture);
            }
        }
        
        internal static string errorinopeningthehelpfile {
            get {
                return ResourceManager.GetString("errorinopeningthehelpfile", resourceCulture);
            }
        }
        
        internal static string errorinopeningthehelpfile1 {
            get {
                return ResourceManager.GetString("errorinopeningthehelpfile1", resourceCulture);
            }
        }
        
        internal static string errorinopeningthehelpfile2 {
            get {
                return ResourceManager.GetString("errorinopeningthehelpfile2", resourceCulture);
            }
        }
        
        internal static string errorinrow {
            get {
                return ResourceManager.GetString("errorinrow", resourceCulture);
            }
        }
        
        internal static string errorinrow1 {
            get {
                return ResourceManager.GetString("errorinrow1", resourceCulture);
            }
        }
        
        internal static string errorinrow2 {
            get {
                return ResourceManager.GetString("errorinrow2", resourceCulture);
            }
        }
        
        internal static string errorwhileaccessingmdaspropfile {
            get {
                return ResourceManager.GetString("errorwhileaccessingmdaspropfile", resourceCulture);
            }
        }
        
        internal static string errorwhileaccessingmdaspropfile1 {
            get {
                return ResourceManager.GetString("errorwhileaccessingmdaspropfile1", resourceCulture);
            }
        }
        
        internal static string errorwhileaccessingmdaspropfile2 {
            get {
                return ResourceManager.GetString("errorwhileaccessingmdaspropfile2", resourceCulture);
            }
        }
        
        internal static string eventalarmconfigurationofthenextpointwillbedeleted {
            get {
                return ResourceManager.GetString("eventalarmconfigurationofthenextpointwillbedeleted", resourceCulture);
            }
        }
        
        internal static string eventalarmconfigurationofthenextpointwillbedeleted1 {
            get {
                return ResourceManager.GetString("eventalarmconfigurationofthenextpointwillbedeleted1", resourceCulture);
            }
        }
        
        internal static string eventalarmconfigurationofthenextpointwillbedeleted2 {
            get {
                return ResourceManager.GetString("eventalarmconfigurationofthenextpointwillbedeleted2", resourceCulture);
            }
        }
        
        internal static string eventisusedinprofilemapping {
            get {
                return ResourceManager.GetString("eventisusedinprofilemapping", resourceCulture);
            }
        }
        
        internal static string eventisusedinprofilemapping1 {
            get {
                return ResourceManager.GetString("eventisusedinprofilemapping1", resourceCulture);
            }
        }
        
        internal static string eventisusedinprofilemapping2 {
            get {
                return ResourceManager.GetString("eventisusedinprofilemapping2", resourceCulture);
            }
        }
        
        internal static string eventsandalarms {
            get {
                return ResourceManager.GetString("eventsandalarms", resourceCulture);
            }
        }
        
        internal static string eventsandalarms1 {
            get {
                return ResourceManager.GetString("eventsandalarms1", resourceCulture);
            }
        }
        
        internal static string eventsandalarms2 {
            get {
                return ResourceManager.GetString("eventsandalarms2", resourceCulture);
            }
        }
        
        internal static string eventsunsupported {
            get {
                return ResourceManager.GetString("eventsunsupported", resourceCulture);
            }
        }
        
        internal static string eventsunsupported1 {
            get {
                return ResourceManager.GetString("eventsunsupported1", resourceCulture);
            }
        }
        
        internal static string eventsunsupported2 {
            get {
                return ResourceManager.GetString("eventsunsupported2", resourceCulture);
            }
        }
        
        internal static string exceedsitslimit {
            get {
                return ResourceManager.GetString("exceedsitslimit", resourceCulture);
            }
        }
        
        internal static string exceedsitslimit1 {
            get {
                return ResourceManager.GetString("exceedsitslimit1", resourceCulture);
            }
        }
        
        internal static string exceedsitslimit2 {
            get {
                return ResourceManager.GetString("exceedsitslimit2", resourceCulture);
            }
        }
        
        internal static string exceedsthelimit {
            get {
                return ResourceManager.GetString("exceedsthelimit", resourceCulture);
            }
        }
        
        internal static string exceedsthelimit1 {
            get {
                return ResourceManager.GetString("exceedsthelimit1", resourceCulture);
            }
        }
        
        internal static string exceedsthelimit2 {
            get {
                return ResourceManager.GetString("exceedsthelimit2", resourceCulture);
            }
        }
        
        internal static string exceedstherangeofaddress {
            get {
                return ResourceManager.GetString("exceedstherangeofaddress", resourceCulture);
            }
        }
        
        internal static string exceedstherangeofaddress1 {
            get {
                return ResourceManager.GetString("exceedstherangeofaddress1", resourceCulture);
            }
        }
        
        internal static string exceedstherangeofaddress2 {
            get {
                return ResourceManager.GetString("exceedstherangeofaddress2", resourceCulture);
            }
        }
        
        internal static string excelimport {
            get {
                return ResourceManager.GetString("excelimport", resourceCulture);
            }
        }
        
        internal static string excelimport1 {
            get {
                return ResourceManager.GetString("excelimport1", resourceCulture);
            }
        }
        
        internal static string excelimport2 {
            get {
                return ResourceManager.GetString("excelimport2", resourceCulture);
            }
        }
        
        internal static string excelimportisnotsupportedfornodesinvolvedinmastertomastermapping {
            get {
                return ResourceManager.GetString("excelimportisnotsupportedfornodesinvolvedinmastertomastermapping", resourceCulture);
            }
        }
        
        internal static string excelimportisnotsupportedfornodesinvolvedinmastertomastermapping1 {
            get {
                return ResourceManager.GetString("excelimportisnotsupportedfornodesinvolvedinmastertomastermapping1", resourceCulture);
            }
        }
        
        internal static string excelimportisnotsupportedfornodesinvolvedinmastertomastermapping2 {
            get {
                return ResourceManager.GetString("excelimportisnotsupportedfornodesinvolvedinmastertomastermapping2", resourceCulture);
            }
        }
        
        internal static string exception {
            get {
                return ResourceManager.GetString("exception", resourceCulture);
            }
        }
        
        internal static string exception1 {
            get {
                return ResourceManager.GetString("exception1", resourceCulture);
            }
        }
        
        internal static string exception2 {
            get {
                return ResourceManager.GetString("exception2", resourceCulture);
            }
        }
        
        internal static string exceptioncaughtindeletemsgfrmmemory {
            get {
                return ResourceManager.GetString("exceptioncaughtindeletemsgfrmmemory", resourceCulture);
            }
        }
        
        internal static string exceptioncaughtindeletemsgfrmmemory1 {
            get {
                return ResourceManager.GetString("exceptioncaughtindeletemsgfrmmemory1", resourceCulture);
            }
        }
        
        internal static string exceptioncaughtindeletemsgfrmmemory2 {
            get {
                return ResourceManager.GetString("exceptioncaughtindeletemsgfrmmemory2", resourceCulture);
            }
        }
        
        internal static string exceptioninsendgroupsms {
            get {
                return ResourceManager.GetString("exceptioninsendgroupsms", resourceCulture);
            }
        }
        
        internal static string exceptioninsendgroupsms1 {
            get {
                return ResourceManager.GetString("exceptioninsendgroupsms1", resourceCulture);
            }
        }
        
        internal static string exceptioninsendgroupsms2 {
            get {
                return ResourceManager.GetString("exceptioninsendgroupsms2", resourceCulture);
            }
        }
        
        internal static string existsinlogicexpression {
            get {
                return ResourceManager.GetString("existsinlogicexpression", resourceCulture);
            }
        }
        
        internal static string existsinlogicexpression1 {
            get {
                return ResourceManager.GetString("existsinlogicexpression1", resourceCulture);
            }
        }
        
        internal static string existsinlogicexpression2 {
            get {
                return ResourceManager.GetString("existsinlogicexpression2", resourceCulture);
            }
        }
        
        internal static string existsinthevpn {
            get {
                return ResourceManager.GetString("existsinthevpn", resourceCulture);
            }
        }
        
        internal static string existsinthevpn1 {
            get {
                return ResourceManager.GetString("existsinthevpn1", resourceCulture);
            }
        }
        
        internal static string existsinthevpn2 {
            get {
                return ResourceManager.GetString("existsinthevpn2", resourceCulture);
            }
        }
        
        internal static string expectedpppfiles {
            get {
                return ResourceManager.GetString("expectedpppfiles", resourceCulture);
            }
        }
        
        internal static string expectedpppfiles1 {
            get {
                return ResourceManager.GetString("expectedpppfiles1", resourceCulture);
            }
        }
        
        internal static string expectedpppfiles2 {
            get {
                return ResourceManager.GetString("expectedpppfiles2", resourceCulture);
            }
        }
        
        internal static string expectedvaluesarestartstop {
            get {
                return ResourceManager.GetString("expectedvaluesarestartstop", resourceCulture);
            }
        }
        
        internal static string expectedvaluesarestartstop1 {
            get {
                return ResourceManager.GetString("expectedvaluesarestartstop1", resourceCulture);
            }
        }
        
        internal static string expectedvaluesarestartstop2 {
            get {
                return ResourceManager.GetString("expectedvaluesarestartstop2", resourceCulture);
            }
        }
        
        internal static string exportdeviceconfigfile {
            get {
                return ResourceManager.GetString("exportdeviceconfigfile", resourceCulture);
            }
        }
        
        internal static string exportdeviceconfigfile1 {
            get {
                return ResourceManager.GetString("exportdeviceconfigfile1", resourceCulture);
            }
        }
        
        internal static string exportdeviceconfigfile2 {
            get {
                return ResourceManager.GetString("exportdeviceconfigfile2", resourceCulture);
            }
        }
        
        internal static string exportdeviceconfigfiletodatabase {
            get {
                return ResourceManager.GetString("exportdeviceconfigfiletodatabase", resourceCulture);
            }
        }
        
        internal static string exportdeviceconfigfiletodatabase1 {
            get {
                return ResourceManager.GetString("exportdeviceconfigfiletodatabase1", resourceCulture);
            }
        }
        
        internal static string exportdeviceconfigfiletodatabase2 {
            get {
                return ResourceManager.GetString("exportdeviceconfigfiletodatabase2", resourceCulture);
            }
        }
        
        internal static string exportingprofilerows {
            get {
                return ResourceManager.GetString("exportingprofilerows", resourceCulture);
            }
        }
        
        internal static string exportingprofilerows1 {
            get {
                return ResourceManager.GetString("exportingprofilerows1", resourceCulture);
            }
        }
        
        internal static string exportingprofilerows2 {
            get {
                return ResourceManager.GetString("exportingprofilerows2", resourceCulture);
            }
        }
        
        internal static string exportprofile {
            get {
                return ResourceManager.GetString("exportprofile", resourceCulture);
            }
        }
        
        internal static string exportprofile1 {
            get {
                return ResourceManager.GetString("exportprofile1", resourceCulture);
            }
        }
        
        internal static string exportprofile2 {
            get {
                return ResourceManager.GetString("exportprofile2", resourceCulture);
            }
        }
        
        internal static string expressionshouldcontainatleastonelogicdataandoperator {
            get {
                return ResourceManager.GetString("expressionshouldcontainatleastonelogicdataandoperator", resourceCulture);
            }
        }
        
        internal static string expressionshouldcontainatleastonelogicdataandoperator1 {
            get {
                return ResourceManager.GetString("expressionshouldcontainatleastonelogicdataandoperator1", resourceCulture);
            }
        }
        
        internal static string expressionshouldcontainatleastonelogicdataandoperator2 {
            get {
                return ResourceManager.GetString("expressionshouldcontainatleastonelogicdataandoperator2", resourceCulture);
            }
        }
        
        internal static string extractingconfiguration {
            get {
                return ResourceManager.GetString("extractingconfiguration", resourceCulture);
            }
        }
        
        internal static string extractingconfiguration1 {
            get {
                return ResourceManager.GetString("extractingconfiguration1", resourceCulture);
            }
        }
        
        internal static string extractingconfiguration2 {
            get {
                return ResourceManager.GetString("extractingconfiguration2", resourceCulture);
            }
        }
        
        internal static string failed {
            get {
                return ResourceManager.GetString("failed", resourceCulture);
            }
        }
        
        internal static string failed1 {
            get {
                return ResourceManager.GetString("failed1", resourceCulture);
            }
        }
        
        internal static string failed2 {
            get {
                return ResourceManager.GetString("failed2", resourceCulture);
            }
        }
        
        internal static string failedtoapplyconfiguration {
            get {
                return ResourceManager.GetString("failedtoapplyconfiguration", resourceCulture);
            }
        }
        
        internal static string failedtoapplyconfiguration1 {
            get {
                return ResourceManager.GetString("failedtoapplyconfiguration1", resourceCulture);
            }
        }
        
        internal static string failedtoapplyconfiguration2 {
            get {
                return ResourceManager.GetString("failedtoapplyconfiguration2", resourceCulture);
            }
        }
        
        internal static string failedtoconnectto {
            get {
                return ResourceManager.GetString("failedtoconnectto", resourceCulture);
            }
        }
        
        internal static string failedtoconnectto1 {
            get {
                return ResourceManager.GetString("failedtoconnectto1", resourceCulture);
            }
        }
        
        internal static string failedtoconnectto2 {
            get {
                return ResourceManager.GetString("failedtoconnectto2", resourceCulture);
            }
        }
        
        internal static string failedtoconnectwithicdmanager {
            get {
                return ResourceManager.GetString("failedtoconnectwithicdmanager", resourceCulture);
            }
        }
        
        internal static string failedtoconnectwithicdmanager1 {
            get {
                return ResourceManager.GetString("failedtoconnectwithicdmanager1", resourceCulture);
            }
        }
        
        internal static string failedtoconnectwithicdmanager2 {
            get {
                return ResourceManager.GetString("failedtoconnectwithicdmanager2", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefile {
            get {
                return ResourceManager.GetString("failedtocreatethefile", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefile1 {
            get {
                return ResourceManager.GetString("failedtocreatethefile1", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefile2 {
            get {
                return ResourceManager.GetString("failedtocreatethefile2", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefiles {
            get {
                return ResourceManager.GetString("failedtocreatethefiles", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefiles1 {
            get {
                return ResourceManager.GetString("failedtocreatethefiles1", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefiles2 {
            get {
                return ResourceManager.GetString("failedtocreatethefiles2", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefilesof {
            get {
                return ResourceManager.GetString("failedtocreatethefilesof", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefilesof1 {
            get {
                return ResourceManager.GetString("failedtocreatethefilesof1", resourceCulture);
            }
        }
        
        internal static string failedtocreatethefilesof2 {
            get {
                return ResourceManager.GetString("failedtocreatethefilesof2", resourceCulture);
            }
        }
        
        internal static string failedtodeletedb {
            get {
                return ResourceManager.GetString("failedtodeletedb", resourceCulture);
            }
        }
        
        internal static string failedtodeletedb1 {
            get {
                return ResourceManager.GetString("failedtodeletedb1", resourceCulture);
            }
        }
        
        internal static string failedtodeletedb2 {
            get {
                return ResourceManager.GetString("failedtodeletedb2", resourceCulture);
            }
        }
        
        internal static string failedtodownload {
            get {
                return ResourceManager.GetString("failedtodownload", resourceCulture);
            }
        }
        
        internal static string failedtodownload1 {
            get {
                return ResourceManager.GetString("failedtodownload1", resourceCulture);
            }
        }
        
        internal static string failedtodownload2 {
            get {
                return ResourceManager.GetString("failedtodownload2", resourceCulture);
            }
        }
        
        internal static string failedtodownloadhmifiles {
            get {
                return ResourceManager.GetString("failedtodownloadhmifiles", resourceCulture);
            }
        }
        
        internal static string failedtodownloadhmifiles1 {
            get {
                return ResourceManager.GetString("failedtodownloadhmifiles1", resourceCulture);
            }
        }
        
        internal static string failedtodownloadhmifiles2 {
            get {
                return ResourceManager.GetString("failedtodownloadhmifiles2", resourceCulture);
            }
        }
        
        internal static string failedtogetthedateandtime {
            get {
                return ResourceManager.GetString("failedtogetthedateandtime", resourceCulture);
            }
        }
        
        internal static string failedtogetthedateandtime1 {
            get {
                return ResourceManager.GetString("failedtogetthedateandtime1", resourceCulture);
            }
        }
        
        internal static string failedtogetthedateandtime2 {
            get {
                return ResourceManager.GetString("failedtogetthedateandtime2", resourceCulture);
            }
        }
        
        internal static string failedtogetthetimezoneinformation {
            get {
                return ResourceManager.GetString("failedtogetthetimezoneinformation", resourceCulture);
            }
        }
        
        internal static string failedtogetthetimezoneinformation1 {
            get {
                return ResourceManager.GetString("failedtogetthetimezoneinformation1", resourceCulture);
            }
        }
        
        internal static string failedtogetthetimezoneinformation2 {
            get {
                return ResourceManager.GetString("failedtogetthetimezoneinformation2", resourceCulture);
            }
        }
        
        internal static string failedtoinstalllicenseduetoseriallnumbermismatch {
            get {
                return ResourceManager.GetString("failedtoinstalllicenseduetoseriallnumbermismatch", resourceCulture);
            }
        }
        
        internal static string failedtoinstalllicenseduetoseriallnumbermismatch1 {
            get {
                return ResourceManager.GetString("failedtoinstalllicenseduetoseriallnumbermismatch1", resourceCulture);
            }
        }
        
        internal static string failedtoopenfile {
            get {
                return ResourceManager.GetString("failedtoopenfile", resourceCulture);
            }
        }
        
        internal static string failedtoopenfile1 {
            get {
                return ResourceManager.GetString("failedtoopenfile1", resourceCulture);
            }
        }
        
        internal static string failedtoopenfile2 {
            get {
                return ResourceManager.GetString("failedtoopenfile2", resourceCulture);
            }
        }
        
        internal static string failedtoreadallbytes {
            get {
                return ResourceManager.GetString("failedtoreadallbytes", resourceCulture);
            }
        }
        
        internal static string failedtoreadallbytes1 {
            get {
                return ResourceManager.GetString("failedtoreadallbytes1", resourceCulture);
            }
        }
        
        internal static string failedtoreadallbytes2 {
            get {
                return ResourceManager.GetString("failedtoreadallbytes2", resourceCulture);
            }
        }
        
        internal static string failedtoreadcompletebytestimeoutexpired {
            get {
                return ResourceManager.GetString("failedtoreadcompletebytestimeoutexpired", resourceCulture);
            }
        }
        
        internal static string failedtoreadcompletebytestimeoutexpired1 {
            get {
                return ResourceManager.GetString("failedtoreadcompletebytestimeoutexpired1", resourceCulture);
            }
        }
        
        internal static string failedtoreadcompletebytestimeoutexpired2 {
            get {
                return ResourceManager.GetString("failedtoreadcompletebytestimeoutexpired2", resourceCulture);
            }
        }
        
        internal static string failedtoreadfilepath {
            get {
                return ResourceManager.GetString("failedtoreadfilepath", resourceCulture);
            }
        }
        
        internal static string failedtoreadfilepath1 {
            get {
                return ResourceManager.GetString("failedtoreadfilepath1", resourceCulture);
            }
        }
        
        internal static string failedtoreadfilepath2 {
            get {
                return ResourceManager.GetString("failedtoreadfilepath2", resourceCulture);
            }
        }
        
        internal static string failedtoreadthednsserverconfiguration {
            get {
                return ResourceManager.GetString("failedtoreadthednsserverconfiguration", resourceCulture);
            }
        }
        
        internal static string failedtoreadthednsserverconfiguration1 {
            get {
                return ResourceManager.GetString("failedtoreadthednsserverconfiguration1", resourceCulture);
            }
        }
        
        internal static string failedtorestartfirmware {
            get {
                return ResourceManager.GetString("failedtorestartfirmware", resourceCulture);
            }
        }
        
        internal static string failedtorestartfirmware1 {
            get {
                return ResourceManager.GetString("failedtorestartfirmware1", resourceCulture);
            }
        }
        
        internal static string failedtorestartfirmware2 {
            get {
                return ResourceManager.GetString("failedtorestartfirmware2", resourceCulture);
            }
        }
        
        internal static string failedtorestartgateway {
            get {
                return ResourceManager.GetString("failedtorestartgateway", resourceCulture);
            }
        }
        
        internal static string failedtorestartgateway1 {
            get {
                return ResourceManager.GetString("failedtorestartgateway1", resourceCulture);
            }
        }
        
        internal static string failedtorestartgateway2 {
            get {
                return ResourceManager.GetString("failedtorestartgateway2", resourceCulture);
            }
        }
        
        internal static string failedtoretrieveserialnumberofthedevice {
            get {
                return ResourceManager.GetString("failedtoretrieveserialnumberofthedevice", resourceCulture);
            }
        }
        
        internal static string failedtoretrieveserialnumberofthedevice1 {
            get {
                return ResourceManager.GetString("failedtoretrieveserialnumberofthedevice1", resourceCulture);
            }
        }
        
        internal static string failedtoretrievethegatewayaccesslogfile {
            get {
                return ResourceManager.GetString("failedtoretrievethegatewayaccesslogfile", resourceCulture);
            }
        }
        
        internal static string failedtoretrievethegatewayaccesslogfile1 {
            get {
                return ResourceManager.GetString("failedtoretrievethegatewayaccesslogfile1", resourceCulture);
            }
        }
        
        internal static string failedtoretrievethegatewayaccesslogfile2 {
            get {
                return ResourceManager.GetString("failedtoretrievethegatewayaccesslogfile2", resourceCulture);
            }
        }
        
        internal static string failedtoretrievetheinternallogfiles {
            get {
                return ResourceManager.GetString("failedtoretrievetheinternallogfiles", resourceCulture);
            }
        }
        
        internal static string failedtoretrievetheinternallogfiles1 {
            get {
                return ResourceManager.GetString("failedtoretrievetheinternallogfiles1", resourceCulture);
            }
        }
        
        internal static string failedtoretrievetheinternallogfiles2 {
            get {
                return ResourceManager.GetString("failedtoretrievetheinternallogfiles2", resourceCulture);
            }
        }
        
        internal static string failedtosetipaddress {
            get {
                return ResourceManager.GetString("failedtosetipaddress", resourceCulture);
            }
        }
        
        internal static string failedtosetipaddress1 {
            get {
                return ResourceManager.GetString("failedtosetipaddress1", resourceCulture);
            }
        }
        
        internal static string failedtosetipaddress2 {
            get {
                return ResourceManager.GetString("failedtosetipaddress2", resourceCulture);
            }
        }
        
        internal static string failedtosetthedateandtime {
            get {
                return ResourceManager.GetString("failedtosetthedateandtime", resourceCulture);
            }
        }
        
        internal static string failedtosetthedateandtime1 {
            get {
                return ResourceManager.GetString("failedtosetthedateandtime1", resourceCulture);
            }
        }
        
        internal static string failedtosetthedateandtime2 {
            get {
                return ResourceManager.GetString("failedtosetthedateandtime2", resourceCulture);
            }
        }
        
        internal static string failedtosetthetimezone {
            get {
                return ResourceManager.GetString("failedtosetthetimezone", resourceCulture);
            }
        }
        
        internal static string failedtosetthetimezone1 {
            get {
                return ResourceManager.GetString("failedtosetthetimezone1", resourceCulture);
            }
        }
        
        internal static string failedtosetthetimezone2 {
            get {
                return ResourceManager.GetString("failedtosetthetimezone2", resourceCulture);
            }
        }
        
        internal static string failedtosettimezone {
            get {
                return ResourceManager.GetString("failedtosettimezone", resourceCulture);
            }
        }
        
        internal static string failedtosettimezone1 {
            get {
                return ResourceManager.GetString("failedtosettimezone1", resourceCulture);
            }
        }
        
        internal static string failedtosettimezone2 {
            get {
                return ResourceManager.GetString("failedtosettimezone2", resourceCulture);
            }
        }
        
        internal static string failedtostartthefirmware {
            get {
                return ResourceManager.GetString("failedtostartthefirmware", resourceCulture);
            }
        }
        
        internal static string failedtostartthefirmware1 {
            get {
                return ResourceManager.GetString("failedtostartthefirmware1", resourceCulture);
            }
        }
        
        internal static string failedtostartthefirmware2 {
            get {
                return ResourceManager.GetString("failedtostartthefirmware2", resourceCulture);
            }
        }
        
        internal static string failedtostopfirmware {
            get {
                return ResourceManager.GetString("failedtostopfirmware", resourceCulture);
            }
        }
        
        internal static string failedtostopfirmware1 {
            get {
                return ResourceManager.GetString("failedtostopfirmware1", resourceCulture);
            }
        }
        
        internal static string failedtostopfirmware2 {
            get {
                return ResourceManager.GetString("failedtostopfirmware2", resourceCulture);
            }
        }
        
        internal static string failedtoupdateconfigurationfrom {
            get {
                return ResourceManager.GetString("failedtoupdateconfigurationfrom", resourceCulture);
            }
        }
        
        internal static string failedtoupdateconfigurationfrom1 {
            get {
                return ResourceManager.GetString("failedtoupdateconfigurationfrom1", resourceCulture);
            }
        }
        
        internal static string failedtoupdateconfigurationfrom2 {
            get {
                return ResourceManager.GetString("failedtoupdateconfigurationfrom2", resourceCulture);
            }
        }
        
        internal static string failedtoupdatefirmware {
            get {
                return ResourceManager.GetString("failedtoupdatefirmware", resourceCulture);
            }
        }
        
        internal static string failedtoupdatefirmware1 {
            get {
                return ResourceManager.GetString("failedtoupdatefirmware1", resourceCulture);
            }
        }
        
        internal static string failedtoupdatefirmware2 {
            get {
                return ResourceManager.GetString("failedtoupdatefirmware2", resourceCulture);
            }
        }
        
        internal static string failedtoupdatefrtufirmwareiocarderror {
            get {
                return ResourceManager.GetString("failedtoupdatefrtufirmwareiocarderror", resourceCulture);
            }
        }
        
        internal static string failedtoupdatefrtufirmwareiocarderror1 {
            get {
                return ResourceManager.GetString("failedtoupdatefrtufirmwareiocarderror1", resourceCulture);
            }
        }
        
        internal static string failedtoupdatefrtufirmwareiocarderror2 {
            get {
                return ResourceManager.GetString("failedtoupdatefrtufirmwareiocarderror2", resourceCulture);
            }
        }
        
        internal static string failedtoupdatemrtufirmwareiocarderror {
            get {
                return ResourceManager.GetString("failedtoupdatemrtufirmwareiocarderror", resourceCulture);
            }
        }
        
        internal static string failedtoupdatemrtufirmwareiocarderror1 {
            get {
                return ResourceManager.GetString("failedtoupdatemrtufirmwareiocarderror1", resourceCulture);
            }
        }
        
        internal static string failedtoupdatemrtufirmwareiocarderror2 {
            get {
                return ResourceManager.GetString("failedtoupdatemrtufirmwareiocarderror2", resourceCulture);
            }
        }
        
        internal static string failedtoupdatethelicense {
            get {
                return ResourceManager.GetString("failedtoupdatethelicense", resourceCulture);
            }
        }
        
        internal static string failedtoupdatethelicense1 {
            get {
                return ResourceManager.GetString("failedtoupdatethelicense1", resourceCulture);
            }
        }
        
        internal static string failedtoupdatethelicense2 {
            get {
                return ResourceManager.GetString("failedtoupdatethelicense2", resourceCulture);
            }
        }
        
        internal static string failedtoupdatethelicensefile {
            get {
                return ResourceManager.GetString("failedtoupdatethelicensefile", resourceCulture);
            }
        }
        
        internal static string failedtoupdatethelicensefile1 {
            get {
                return ResourceManager.GetString("failedtoupdatethelicensefile1", resourceCulture);
            }
        }
        
        internal static string failedtoupdatethelicensefile2 {
            get {
                return ResourceManager.GetString("failedtoupdatethelicensefile2", resourceCulture);
            }
        }
        
        internal static string failedtouploadconfigurationfrom {
            get {
                return ResourceManager.GetString("failedtouploadconfigurationfrom", resourceCulture);
            }
        }
        
        internal static string failedtouploadconfigurationfrom1 {
            get {
                return ResourceManager.GetString("failedtouploadconfigurationfrom1", resourceCulture);
            }
        }
        
        internal static string failedtouploadconfigurationfrom2 {
            get {
                return ResourceManager.GetString("failedtouploadconfigurationfrom2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon failure_icon {
            get {
                object obj = ResourceManager.GetObject("failure_icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string file {
            get {
                return ResourceManager.GetString("file", resourceCulture);
            }
        }
        
        internal static string file1 {
            get {
                return ResourceManager.GetString("file1", resourceCulture);
            }
        }
        
        internal static string file2 {
            get {
                return ResourceManager.GetString("file2", resourceCulture);
            }
        }
        
        internal static string filecablibdllismissingfromtheapplicationfolder {
            get {
                return ResourceManager.GetString("filecablibdllismissingfromtheapplicationfolder", resourceCulture);
            }
        }
        
        internal static string filecablibdllismissingfromtheapplicationfolder1 {
            get {
                return ResourceManager.GetString("filecablibdllismissingfromtheapplicationfolder1", resourceCulture);
            }
        }
        
        internal static string filecablibdllismissingfromtheapplicationfolder2 {
            get {
                return ResourceManager.GetString("filecablibdllismissingfromtheapplicationfolder2", resourceCulture);
            }
        }
        
        internal static string filecheckboxcomboboxdllismissingfromtheapplicationfolder {
            get {
                return ResourceManager.GetString("filecheckboxcomboboxdllismissingfromtheapplicationfolder", resourceCulture);
            }
        }
        
        internal static string filecheckboxcomboboxdllismissingfromtheapplicationfolder1 {
            get {
                return ResourceManager.GetString("filecheckboxcomboboxdllismissingfromtheapplicationfolder1", resourceCulture);
            }
        }
        
        internal static string filecheckboxcomboboxdllismissingfromtheapplicationfolder2 {
            get {
                return ResourceManager.GetString("filecheckboxcomboboxdllismissingfromtheapplicationfolder2", resourceCulture);
            }
        }
        
        internal static string fileflexfieldcontrollibdllismissingfromtheapplicationfolder {
            get {
                return ResourceManager.GetString("fileflexfieldcontrollibdllismissingfromtheapplicationfolder", resourceCulture);
            }
        }
        
        internal static string fileflexfieldcontrollibdllismissingfromtheapplicationfolder1 {
            get {
                return ResourceManager.GetString("fileflexfieldcontrollibdllismissingfromtheapplicationfolder1", resourceCulture);
            }
        }
        
        internal static string fileflexfieldcontrollibdllismissingfromtheapplicationfolder2 {
            get {
                return ResourceManager.GetString("fileflexfieldcontrollibdllismissingfromtheapplicationfolder2", resourceCulture);
            }
        }
        
        internal static string fileindextxtstartismissingfromtheopensslfolder {
            get {
                return ResourceManager.GetString("fileindextxtstartismissingfromtheopensslfolder", resourceCulture);
            }
        }
    }
}
