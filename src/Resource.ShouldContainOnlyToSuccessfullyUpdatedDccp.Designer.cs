namespace EasyConnect {
    internal partial class Resource {
        
        internal static string shouldcontainonly {
            get {
                return ResourceManager.GetString("shouldcontainonly", resourceCulture);
            }
        }
        
        internal static string shouldcontainonly1 {
            get {
                return ResourceManager.GetString("shouldcontainonly1", resourceCulture);
            }
        }
        
        internal static string shouldcontainonly2 {
            get {
                return ResourceManager.GetString("shouldcontainonly2", resourceCulture);
            }
        }
        
        internal static string shouldnotbegreaterthanthevalueof {
            get {
                return ResourceManager.GetString("shouldnotbegreaterthanthevalueof", resourceCulture);
            }
        }
        
        internal static string shouldnotbegreaterthanthevalueof1 {
            get {
                return ResourceManager.GetString("shouldnotbegreaterthanthevalueof1", resourceCulture);
            }
        }
        
        internal static string shouldnotbegreaterthanthevalueof2 {
            get {
                return ResourceManager.GetString("shouldnotbegreaterthanthevalueof2", resourceCulture);
            }
        }
        
        internal static string shouldnotendwith {
            get {
                return ResourceManager.GetString("shouldnotendwith", resourceCulture);
            }
        }
        
        internal static string shouldnotendwith1 {
            get {
                return ResourceManager.GetString("shouldnotendwith1", resourceCulture);
            }
        }
        
        internal static string shouldnotendwith2 {
            get {
                return ResourceManager.GetString("shouldnotendwith2", resourceCulture);
            }
        }
        
        internal static string shouldstartwith {
            get {
                return ResourceManager.GetString("shouldstartwith", resourceCulture);
            }
        }
        
        internal static string shouldstartwith1 {
            get {
                return ResourceManager.GetString("shouldstartwith1", resourceCulture);
            }
        }
        
        internal static string shouldstartwith2 {
            get {
                return ResourceManager.GetString("shouldstartwith2", resourceCulture);
            }
        }
        
        internal static string simmemoryfull {
            get {
                return ResourceManager.GetString("simmemoryfull", resourceCulture);
            }
        }
        
        internal static string simmemoryfull1 {
            get {
                return ResourceManager.GetString("simmemoryfull1", resourceCulture);
            }
        }
        
        internal static string simmemoryfull2 {
            get {
                return ResourceManager.GetString("simmemoryfull2", resourceCulture);
            }
        }
        
        internal static string simnotinserted {
            get {
                return ResourceManager.GetString("simnotinserted", resourceCulture);
            }
        }
        
        internal static string simnotinserted1 {
            get {
                return ResourceManager.GetString("simnotinserted1", resourceCulture);
            }
        }
        
        internal static string simnotinserted2 {
            get {
                return ResourceManager.GetString("simnotinserted2", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigureddialinand {
            get {
                return ResourceManager.GetString("sinceyouareconfigureddialinand", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigureddialinand1 {
            get {
                return ResourceManager.GetString("sinceyouareconfigureddialinand1", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigureddialinand2 {
            get {
                return ResourceManager.GetString("sinceyouareconfigureddialinand2", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigureddialupand {
            get {
                return ResourceManager.GetString("sinceyouareconfigureddialupand", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigureddialupand1 {
            get {
                return ResourceManager.GetString("sinceyouareconfigureddialupand1", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigureddialupand2 {
            get {
                return ResourceManager.GetString("sinceyouareconfigureddialupand2", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfiguredhmi {
            get {
                return ResourceManager.GetString("sinceyouareconfiguredhmi", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfiguredhmi1 {
            get {
                return ResourceManager.GetString("sinceyouareconfiguredhmi1", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfiguredhmi2 {
            get {
                return ResourceManager.GetString("sinceyouareconfiguredhmi2", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigurednatpolicies {
            get {
                return ResourceManager.GetString("sinceyouareconfigurednatpolicies", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigurednatpolicies1 {
            get {
                return ResourceManager.GetString("sinceyouareconfigurednatpolicies1", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfigurednatpolicies2 {
            get {
                return ResourceManager.GetString("sinceyouareconfigurednatpolicies2", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfiguredthedeviceasa {
            get {
                return ResourceManager.GetString("sinceyouareconfiguredthedeviceasa", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfiguredthedeviceasa1 {
            get {
                return ResourceManager.GetString("sinceyouareconfiguredthedeviceasa1", resourceCulture);
            }
        }
        
        internal static string sinceyouareconfiguredthedeviceasa2 {
            get {
                return ResourceManager.GetString("sinceyouareconfiguredthedeviceasa2", resourceCulture);
            }
        }
        
        internal static string someentriesin {
            get {
                return ResourceManager.GetString("someentriesin", resourceCulture);
            }
        }
        
        internal static string someentriesin1 {
            get {
                return ResourceManager.GetString("someentriesin1", resourceCulture);
            }
        }
        
        internal static string someintermediatepointsoftheselectedrow {
            get {
                return ResourceManager.GetString("someintermediatepointsoftheselectedrow", resourceCulture);
            }
        }
        
        internal static string someintermediatepointsoftheselectedrow1 {
            get {
                return ResourceManager.GetString("someintermediatepointsoftheselectedrow1", resourceCulture);
            }
        }
        
        internal static string someintermediatepointsoftheselectedrow11 {
            get {
                return ResourceManager.GetString("someintermediatepointsoftheselectedrow11", resourceCulture);
            }
        }
        
        internal static string someintermediatepointsoftheselectedrow12 {
            get {
                return ResourceManager.GetString("someintermediatepointsoftheselectedrow12", resourceCulture);
            }
        }
        
        internal static string someintermediatepointsoftheselectedrow2 {
            get {
                return ResourceManager.GetString("someintermediatepointsoftheselectedrow2", resourceCulture);
            }
        }
        
        internal static string someintermediatepointsoftheselectedrow3 {
            get {
                return ResourceManager.GetString("someintermediatepointsoftheselectedrow3", resourceCulture);
            }
        }
        
        internal static string someofthecustomprotocolsintheconfigurationdoesnotexistsdoyouwanttocontinueanyway {
            get {
                return ResourceManager.GetString("someofthecustomprotocolsintheconfigurationdoesnotexistsdoyouwanttocontinueanyway", resourceCulture);
            }
        }
        
        internal static string someofthecustomprotocolsintheconfigurationdoesnotexistsdoyouwanttocontinueanyway1 {
            get {
                return ResourceManager.GetString("someofthecustomprotocolsintheconfigurationdoesnotexistsdoyouwanttocontinueanyway1", resourceCulture);
            }
        }
        
        internal static string someofthehmifileshavemismatchwiththeconfigurationfiledoyouwanttodownloaditanyway {
            get {
                return ResourceManager.GetString("someofthehmifileshavemismatchwiththeconfigurationfiledoyouwanttodownloaditanyway", resourceCulture);
            }
        }
        
        internal static string someofthehmifileshavemismatchwiththeconfigurationfiledoyouwanttodownloaditanyway1 {
            get {
                return ResourceManager.GetString("someofthehmifileshavemismatchwiththeconfigurationfiledoyouwanttodownloaditanyway1", resourceCulture);
            }
        }
        
        internal static string someofthehmifileshavemismatchwiththeconfigurationfiledoyouwanttodownloaditanyway2 {
            get {
                return ResourceManager.GetString("someofthehmifileshavemismatchwiththeconfigurationfiledoyouwanttodownloaditanyway2", resourceCulture);
            }
        }
        
        internal static string somesequencingproblems {
            get {
                return ResourceManager.GetString("somesequencingproblems", resourceCulture);
            }
        }
        
        internal static string somesequencingproblems1 {
            get {
                return ResourceManager.GetString("somesequencingproblems1", resourceCulture);
            }
        }
        
        internal static string somesequencingproblems2 {
            get {
                return ResourceManager.GetString("somesequencingproblems2", resourceCulture);
            }
        }
        
        internal static string sothevaluewillresettoitsdefaultvalue {
            get {
                return ResourceManager.GetString("sothevaluewillresettoitsdefaultvalue", resourceCulture);
            }
        }
        
        internal static string sothevaluewillresettoitsdefaultvalue1 {
            get {
                return ResourceManager.GetString("sothevaluewillresettoitsdefaultvalue1", resourceCulture);
            }
        }
        
        internal static string sothevaluewillresettoitsdefaultvalue2 {
            get {
                return ResourceManager.GetString("sothevaluewillresettoitsdefaultvalue2", resourceCulture);
            }
        }
        
        internal static string soyoucantchangethebasictypeto {
            get {
                return ResourceManager.GetString("soyoucantchangethebasictypeto", resourceCulture);
            }
        }
        
        internal static string soyoucantchangethebasictypeto1 {
            get {
                return ResourceManager.GetString("soyoucantchangethebasictypeto1", resourceCulture);
            }
        }
        
        internal static string soyoucantchangethebasictypeto2 {
            get {
                return ResourceManager.GetString("soyoucantchangethebasictypeto2", resourceCulture);
            }
        }
        
        internal static string spacecharacterisnotallowedforpassword {
            get {
                return ResourceManager.GetString("spacecharacterisnotallowedforpassword", resourceCulture);
            }
        }
        
        internal static string spacecharacterisnotallowedforpassword1 {
            get {
                return ResourceManager.GetString("spacecharacterisnotallowedforpassword1", resourceCulture);
            }
        }
        
        internal static string spacecharacterisnotallowedforpassword2 {
            get {
                return ResourceManager.GetString("spacecharacterisnotallowedforpassword2", resourceCulture);
            }
        }
        
        internal static string specialcharactersarenotsupportedenteravalidname {
            get {
                return ResourceManager.GetString("specialcharactersarenotsupportedenteravalidname", resourceCulture);
            }
        }
        
        internal static string specialcharactersarenotsupportedenteravalidname1 {
            get {
                return ResourceManager.GetString("specialcharactersarenotsupportedenteravalidname1", resourceCulture);
            }
        }
        
        internal static string specialcharactersarenotsupportedenteravalidname2 {
            get {
                return ResourceManager.GetString("specialcharactersarenotsupportedenteravalidname2", resourceCulture);
            }
        }
        
        internal static string specialcharactersotherthannotallowed {
            get {
                return ResourceManager.GetString("specialcharactersotherthannotallowed", resourceCulture);
            }
        }
        
        internal static string specialcharactersotherthannotallowed1 {
            get {
                return ResourceManager.GetString("specialcharactersotherthannotallowed1", resourceCulture);
            }
        }
        
        internal static string specialcharactersotherthannotallowed2 {
            get {
                return ResourceManager.GetString("specialcharactersotherthannotallowed2", resourceCulture);
            }
        }
        
        internal static string specialcharactersotherthanthesenotallowed {
            get {
                return ResourceManager.GetString("specialcharactersotherthanthesenotallowed", resourceCulture);
            }
        }
        
        internal static string specialcharactersotherthanthesenotallowed1 {
            get {
                return ResourceManager.GetString("specialcharactersotherthanthesenotallowed1", resourceCulture);
            }
        }
        
        internal static string specialcharactersotherthanthesenotallowed2 {
            get {
                return ResourceManager.GetString("specialcharactersotherthanthesenotallowed2", resourceCulture);
            }
        }
        
        internal static string specialfunction {
            get {
                return ResourceManager.GetString("specialfunction", resourceCulture);
            }
        }
        
        internal static string specialfunction1 {
            get {
                return ResourceManager.GetString("specialfunction1", resourceCulture);
            }
        }
        
        internal static string specialfunction2 {
            get {
                return ResourceManager.GetString("specialfunction2", resourceCulture);
            }
        }
        
        internal static string specialfunctions {
            get {
                return ResourceManager.GetString("specialfunctions", resourceCulture);
            }
        }
        
        internal static string specialfunctions1 {
            get {
                return ResourceManager.GetString("specialfunctions1", resourceCulture);
            }
        }
        
        internal static string specialfunctions2 {
            get {
                return ResourceManager.GetString("specialfunctions2", resourceCulture);
            }
        }
        
        internal static string specialfunctionsattachedtothenextpointwillberemoved {
            get {
                return ResourceManager.GetString("specialfunctionsattachedtothenextpointwillberemoved", resourceCulture);
            }
        }
        
        internal static string specialfunctionsattachedtothenextpointwillberemoved1 {
            get {
                return ResourceManager.GetString("specialfunctionsattachedtothenextpointwillberemoved1", resourceCulture);
            }
        }
        
        internal static string specialfunctionsattachedtothenextpointwillberemoved2 {
            get {
                return ResourceManager.GetString("specialfunctionsattachedtothenextpointwillberemoved2", resourceCulture);
            }
        }
        
        internal static string splitoperation {
            get {
                return ResourceManager.GetString("splitoperation", resourceCulture);
            }
        }
        
        internal static string splitoperation1 {
            get {
                return ResourceManager.GetString("splitoperation1", resourceCulture);
            }
        }
        
        internal static string splitoperation2 {
            get {
                return ResourceManager.GetString("splitoperation2", resourceCulture);
            }
        }
        
        internal static string splitoperationfordigitalinputoutputshouldcontainvalue01 {
            get {
                return ResourceManager.GetString("splitoperationfordigitalinputoutputshouldcontainvalue01", resourceCulture);
            }
        }
        
        internal static string splitoperationfordigitalinputoutputshouldcontainvalue011 {
            get {
                return ResourceManager.GetString("splitoperationfordigitalinputoutputshouldcontainvalue011", resourceCulture);
            }
        }
        
        internal static string splitoperationfordigitalinputoutputshouldcontainvalue012 {
            get {
                return ResourceManager.GetString("splitoperationfordigitalinputoutputshouldcontainvalue012", resourceCulture);
            }
        }
        
        internal static string splitoperationfordigitaloutputshouldcontainvalue01 {
            get {
                return ResourceManager.GetString("splitoperationfordigitaloutputshouldcontainvalue01", resourceCulture);
            }
        }
        
        internal static string splitoperationfordigitaloutputshouldcontainvalue011 {
            get {
                return ResourceManager.GetString("splitoperationfordigitaloutputshouldcontainvalue011", resourceCulture);
            }
        }
        
        internal static string splitoperationfordigitaloutputshouldcontainvalue012 {
            get {
                return ResourceManager.GetString("splitoperationfordigitaloutputshouldcontainvalue012", resourceCulture);
            }
        }
        
        internal static string sslclient {
            get {
                return ResourceManager.GetString("sslclient", resourceCulture);
            }
        }
        
        internal static string sslclient1 {
            get {
                return ResourceManager.GetString("sslclient1", resourceCulture);
            }
        }
        
        internal static string sslclient2 {
            get {
                return ResourceManager.GetString("sslclient2", resourceCulture);
            }
        }
        
        internal static string start {
            get {
                return ResourceManager.GetString("start", resourceCulture);
            }
        }
        
        internal static string start1 {
            get {
                return ResourceManager.GetString("start1", resourceCulture);
            }
        }
        
        internal static string start2 {
            get {
                return ResourceManager.GetString("start2", resourceCulture);
            }
        }
        
        internal static string startcharactersdoesnotsupportsnumbersspecialcharactersornullcharacters {
            get {
                return ResourceManager.GetString("startcharactersdoesnotsupportsnumbersspecialcharactersornullcharacters", resourceCulture);
            }
        }
        
        internal static string startcharactersdoesnotsupportsnumbersspecialcharactersornullcharacters1 {
            get {
                return ResourceManager.GetString("startcharactersdoesnotsupportsnumbersspecialcharactersornullcharacters1", resourceCulture);
            }
        }
        
        internal static string startcharactersdoesnotsupportsnumbersspecialcharactersornullcharacters2 {
            get {
                return ResourceManager.GetString("startcharactersdoesnotsupportsnumbersspecialcharactersornullcharacters2", resourceCulture);
            }
        }
        
        internal static string startdateshouldnotberecentthantheenddate {
            get {
                return ResourceManager.GetString("startdateshouldnotberecentthantheenddate", resourceCulture);
            }
        }
        
        internal static string startdateshouldnotberecentthantheenddate1 {
            get {
                return ResourceManager.GetString("startdateshouldnotberecentthantheenddate1", resourceCulture);
            }
        }
        
        internal static string startdateshouldnotberecentthantheenddate2 {
            get {
                return ResourceManager.GetString("startdateshouldnotberecentthantheenddate2", resourceCulture);
            }
        }
        
        internal static string startdiagnostics {
            get {
                return ResourceManager.GetString("startdiagnostics", resourceCulture);
            }
        }
        
        internal static string startdiagnostics1 {
            get {
                return ResourceManager.GetString("startdiagnostics1", resourceCulture);
            }
        }
        
        internal static string startdiagnostics2 {
            get {
                return ResourceManager.GetString("startdiagnostics2", resourceCulture);
            }
        }
        
        internal static string startingdiagnostics {
            get {
                return ResourceManager.GetString("startingdiagnostics", resourceCulture);
            }
        }
        
        internal static string startingdiagnostics1 {
            get {
                return ResourceManager.GetString("startingdiagnostics1", resourceCulture);
            }
        }
        
        internal static string startingdiagnostics2 {
            get {
                return ResourceManager.GetString("startingdiagnostics2", resourceCulture);
            }
        }
        
        internal static string startlog {
            get {
                return ResourceManager.GetString("startlog", resourceCulture);
            }
        }
        
        internal static string startlog1 {
            get {
                return ResourceManager.GetString("startlog1", resourceCulture);
            }
        }
        
        internal static string startlog2 {
            get {
                return ResourceManager.GetString("startlog2", resourceCulture);
            }
        }
        
        internal static string startlogging {
            get {
                return ResourceManager.GetString("startlogging", resourceCulture);
            }
        }
        
        internal static string startlogging1 {
            get {
                return ResourceManager.GetString("startlogging1", resourceCulture);
            }
        }
        
        internal static string startlogging2 {
            get {
                return ResourceManager.GetString("startlogging2", resourceCulture);
            }
        }
        
        internal static string station {
            get {
                return ResourceManager.GetString("station", resourceCulture);
            }
        }
        
        internal static string station1 {
            get {
                return ResourceManager.GetString("station1", resourceCulture);
            }
        }
        
        internal static string station2 {
            get {
                return ResourceManager.GetString("station2", resourceCulture);
            }
        }
        
        internal static string stationidcodemismatch {
            get {
                return ResourceManager.GetString("stationidcodemismatch", resourceCulture);
            }
        }
        
        internal static string stationidcodemismatch1 {
            get {
                return ResourceManager.GetString("stationidcodemismatch1", resourceCulture);
            }
        }
        
        internal static string stationidcodemismatch2 {
            get {
                return ResourceManager.GetString("stationidcodemismatch2", resourceCulture);
            }
        }
        
        internal static string stations {
            get {
                return ResourceManager.GetString("stations", resourceCulture);
            }
        }
        
        internal static string stations1 {
            get {
                return ResourceManager.GetString("stations1", resourceCulture);
            }
        }
        
        internal static string stations2 {
            get {
                return ResourceManager.GetString("stations2", resourceCulture);
            }
        }
        
        internal static string step2atcmgf1failed {
            get {
                return ResourceManager.GetString("step2atcmgf1failed", resourceCulture);
            }
        }
        
        internal static string step2atcmgf1failed1 {
            get {
                return ResourceManager.GetString("step2atcmgf1failed1", resourceCulture);
            }
        }
        
        internal static string step2atcmgf1failed2 {
            get {
                return ResourceManager.GetString("step2atcmgf1failed2", resourceCulture);
            }
        }
        
        internal static string step4atcmssfailed {
            get {
                return ResourceManager.GetString("step4atcmssfailed", resourceCulture);
            }
        }
        
        internal static string step4atcmssfailed1 {
            get {
                return ResourceManager.GetString("step4atcmssfailed1", resourceCulture);
            }
        }
        
        internal static string step4atcmssfailed2 {
            get {
                return ResourceManager.GetString("step4atcmssfailed2", resourceCulture);
            }
        }
        
        internal static string stop {
            get {
                return ResourceManager.GetString("stop", resourceCulture);
            }
        }
        
        internal static string stop1 {
            get {
                return ResourceManager.GetString("stop1", resourceCulture);
            }
        }
        
        internal static string stop2 {
            get {
                return ResourceManager.GetString("stop2", resourceCulture);
            }
        }
        
        internal static string stopfilelog {
            get {
                return ResourceManager.GetString("stopfilelog", resourceCulture);
            }
        }
        
        internal static string stopfilelog1 {
            get {
                return ResourceManager.GetString("stopfilelog1", resourceCulture);
            }
        }
        
        internal static string stopfilelog2 {
            get {
                return ResourceManager.GetString("stopfilelog2", resourceCulture);
            }
        }
        
        internal static string stoplog {
            get {
                return ResourceManager.GetString("stoplog", resourceCulture);
            }
        }
        
        internal static string stoplog1 {
            get {
                return ResourceManager.GetString("stoplog1", resourceCulture);
            }
        }
        
        internal static string stoplog2 {
            get {
                return ResourceManager.GetString("stoplog2", resourceCulture);
            }
        }
        
        internal static string subnetmask {
            get {
                return ResourceManager.GetString("subnetmask", resourceCulture);
            }
        }
        
        internal static string subnetmask1 {
            get {
                return ResourceManager.GetString("subnetmask1", resourceCulture);
            }
        }
        
        internal static string subnetmask2 {
            get {
                return ResourceManager.GetString("subnetmask2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon success_icon {
            get {
                object obj = ResourceManager.GetObject("success_icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string successfullyappliedconfiguration {
            get {
                return ResourceManager.GetString("successfullyappliedconfiguration", resourceCulture);
            }
        }
        
        internal static string successfullyappliedconfiguration1 {
            get {
                return ResourceManager.GetString("successfullyappliedconfiguration1", resourceCulture);
            }
        }
        
        internal static string successfullyappliedconfiguration2 {
            get {
                return ResourceManager.GetString("successfullyappliedconfiguration2", resourceCulture);
            }
        }
        
        internal static string successfullycreatedcertificationfiles {
            get {
                return ResourceManager.GetString("successfullycreatedcertificationfiles", resourceCulture);
            }
        }
        
        internal static string successfullycreatedcertificationfiles1 {
            get {
                return ResourceManager.GetString("successfullycreatedcertificationfiles1", resourceCulture);
            }
        }
        
        internal static string successfullycreatedcertificationfiles2 {
            get {
                return ResourceManager.GetString("successfullycreatedcertificationfiles2", resourceCulture);
            }
        }
        
        internal static string successfullydeleteddatabase {
            get {
                return ResourceManager.GetString("successfullydeleteddatabase", resourceCulture);
            }
        }
        
        internal static string successfullydeleteddatabase1 {
            get {
                return ResourceManager.GetString("successfullydeleteddatabase1", resourceCulture);
            }
        }
        
        internal static string successfullydeleteddatabase2 {
            get {
                return ResourceManager.GetString("successfullydeleteddatabase2", resourceCulture);
            }
        }
        
        internal static string successfullydeleteddb {
            get {
                return ResourceManager.GetString("successfullydeleteddb", resourceCulture);
            }
        }
        
        internal static string successfullydeleteddb1 {
            get {
                return ResourceManager.GetString("successfullydeleteddb1", resourceCulture);
            }
        }
        
        internal static string successfullydeleteddb2 {
            get {
                return ResourceManager.GetString("successfullydeleteddb2", resourceCulture);
            }
        }
        
        internal static string successfullydownloaded {
            get {
                return ResourceManager.GetString("successfullydownloaded", resourceCulture);
            }
        }
        
        internal static string successfullydownloaded1 {
            get {
                return ResourceManager.GetString("successfullydownloaded1", resourceCulture);
            }
        }
        
        internal static string successfullydownloaded2 {
            get {
                return ResourceManager.GetString("successfullydownloaded2", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedconfiguration {
            get {
                return ResourceManager.GetString("successfullydownloadedconfiguration", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedconfiguration1 {
            get {
                return ResourceManager.GetString("successfullydownloadedconfiguration1", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedconfiguration2 {
            get {
                return ResourceManager.GetString("successfullydownloadedconfiguration2", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthefiles {
            get {
                return ResourceManager.GetString("successfullydownloadedthefiles", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthefiles1 {
            get {
                return ResourceManager.GetString("successfullydownloadedthefiles1", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthefiles11 {
            get {
                return ResourceManager.GetString("successfullydownloadedthefiles11", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthefiles12 {
            get {
                return ResourceManager.GetString("successfullydownloadedthefiles12", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthefiles2 {
            get {
                return ResourceManager.GetString("successfullydownloadedthefiles2", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthefiles3 {
            get {
                return ResourceManager.GetString("successfullydownloadedthefiles3", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthevpnsettingsofselecteddevices {
            get {
                return ResourceManager.GetString("successfullydownloadedthevpnsettingsofselecteddevices", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthevpnsettingsofselecteddevices1 {
            get {
                return ResourceManager.GetString("successfullydownloadedthevpnsettingsofselecteddevices1", resourceCulture);
            }
        }
        
        internal static string successfullydownloadedthevpnsettingsofselecteddevices2 {
            get {
                return ResourceManager.GetString("successfullydownloadedthevpnsettingsofselecteddevices2", resourceCulture);
            }
        }
        
        internal static string successfullyopenedfile {
            get {
                return ResourceManager.GetString("successfullyopenedfile", resourceCulture);
            }
        }
        
        internal static string successfullyopenedfile1 {
            get {
                return ResourceManager.GetString("successfullyopenedfile1", resourceCulture);
            }
        }
        
        internal static string successfullyopenedfile2 {
            get {
                return ResourceManager.GetString("successfullyopenedfile2", resourceCulture);
            }
        }
        
        internal static string successfullyrestartedthefirmware {
            get {
                return ResourceManager.GetString("successfullyrestartedthefirmware", resourceCulture);
            }
        }
        
        internal static string successfullyrestartedthefirmware1 {
            get {
                return ResourceManager.GetString("successfullyrestartedthefirmware1", resourceCulture);
            }
        }
        
        internal static string successfullyrestartedthefirmware2 {
            get {
                return ResourceManager.GetString("successfullyrestartedthefirmware2", resourceCulture);
            }
        }
        
        internal static string successfullyretrievedthegatewayaccesslogfile {
            get {
                return ResourceManager.GetString("successfullyretrievedthegatewayaccesslogfile", resourceCulture);
            }
        }
        
        internal static string successfullyretrievedthegatewayaccesslogfile1 {
            get {
                return ResourceManager.GetString("successfullyretrievedthegatewayaccesslogfile1", resourceCulture);
            }
        }
        
        internal static string successfullyretrievedthegatewayaccesslogfile2 {
            get {
                return ResourceManager.GetString("successfullyretrievedthegatewayaccesslogfile2", resourceCulture);
            }
        }
        
        internal static string successfullysavedfile {
            get {
                return ResourceManager.GetString("successfullysavedfile", resourceCulture);
            }
        }
        
        internal static string successfullysavedfile1 {
            get {
                return ResourceManager.GetString("successfullysavedfile1", resourceCulture);
            }
        }
        
        internal static string successfullysavedfile2 {
            get {
                return ResourceManager.GetString("successfullysavedfile2", resourceCulture);
            }
        }
        
        internal static string successfullysavedtheciplogfile {
            get {
                return ResourceManager.GetString("successfullysavedtheciplogfile", resourceCulture);
            }
        }
        
        internal static string successfullysavedtheciplogfile1 {
            get {
                return ResourceManager.GetString("successfullysavedtheciplogfile1", resourceCulture);
            }
        }
        
        internal static string successfullysavedtheciplogfile2 {
            get {
                return ResourceManager.GetString("successfullysavedtheciplogfile2", resourceCulture);
            }
        }
        
        internal static string successfullysavedthedefaultsettings {
            get {
                return ResourceManager.GetString("successfullysavedthedefaultsettings", resourceCulture);
            }
        }
        
        internal static string successfullysavedthedefaultsettings1 {
            get {
                return ResourceManager.GetString("successfullysavedthedefaultsettings1", resourceCulture);
            }
        }
        
        internal static string successfullysavedthefiles {
            get {
                return ResourceManager.GetString("successfullysavedthefiles", resourceCulture);
            }
        }
        
        internal static string successfullysavedthefiles1 {
            get {
                return ResourceManager.GetString("successfullysavedthefiles1", resourceCulture);
            }
        }
        
        internal static string successfullysavedthefiles2 {
            get {
                return ResourceManager.GetString("successfullysavedthefiles2", resourceCulture);
            }
        }
        
        internal static string successfullysavedthelogfile {
            get {
                return ResourceManager.GetString("successfullysavedthelogfile", resourceCulture);
            }
        }
        
        internal static string successfullysavedthelogfile1 {
            get {
                return ResourceManager.GetString("successfullysavedthelogfile1", resourceCulture);
            }
        }
        
        internal static string successfullysavedthelogfile2 {
            get {
                return ResourceManager.GetString("successfullysavedthelogfile2", resourceCulture);
            }
        }
        
        internal static string successfullystartedfirware {
            get {
                return ResourceManager.GetString("successfullystartedfirware", resourceCulture);
            }
        }
        
        internal static string successfullystartedfirware1 {
            get {
                return ResourceManager.GetString("successfullystartedfirware1", resourceCulture);
            }
        }
        
        internal static string successfullystartedfirware2 {
            get {
                return ResourceManager.GetString("successfullystartedfirware2", resourceCulture);
            }
        }
        
        internal static string successfullystoppedfirmware {
            get {
                return ResourceManager.GetString("successfullystoppedfirmware", resourceCulture);
            }
        }
        
        internal static string successfullystoppedfirmware1 {
            get {
                return ResourceManager.GetString("successfullystoppedfirmware1", resourceCulture);
            }
        }
        
        internal static string successfullystoppedfirmware2 {
            get {
                return ResourceManager.GetString("successfullystoppedfirmware2", resourceCulture);
            }
        }
        
        internal static string successfullyupdated {
            get {
                return ResourceManager.GetString("successfullyupdated", resourceCulture);
            }
        }
        
        internal static string successfullyupdated1 {
            get {
                return ResourceManager.GetString("successfullyupdated1", resourceCulture);
            }
        }
        
        internal static string successfullyupdated2 {
            get {
                return ResourceManager.GetString("successfullyupdated2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedconfigurationfrom {
            get {
                return ResourceManager.GetString("successfullyupdatedconfigurationfrom", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedconfigurationfrom1 {
            get {
                return ResourceManager.GetString("successfullyupdatedconfigurationfrom1", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedconfigurationfrom2 {
            get {
                return ResourceManager.GetString("successfullyupdatedconfigurationfrom2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthedccpfirmware {
            get {
                return ResourceManager.GetString("successfullyupdatedthedccpfirmware", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthedccpfirmware1 {
            get {
                return ResourceManager.GetString("successfullyupdatedthedccpfirmware1", resourceCulture);
            }
        }
    }
}
