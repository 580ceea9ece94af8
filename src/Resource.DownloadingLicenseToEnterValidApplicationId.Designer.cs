namespace EasyConnect {
    internal partial class Resource {
        
        internal static string downloadingthelicensefile {
            get {
                return ResourceManager.GetString("downloadingthelicensefile", resourceCulture);
            }
        }
        
        internal static string downloadingthelicensefile1 {
            get {
                return ResourceManager.GetString("downloadingthelicensefile1", resourceCulture);
            }
        }
        
        internal static string downloadingthelicensefile2 {
            get {
                return ResourceManager.GetString("downloadingthelicensefile2", resourceCulture);
            }
        }
        
        internal static string downloadingthesclfile {
            get {
                return ResourceManager.GetString("downloadingthesclfile", resourceCulture);
            }
        }
        
        internal static string downloadingthesclfile1 {
            get {
                return ResourceManager.GetString("downloadingthesclfile1", resourceCulture);
            }
        }
        
        internal static string downloadingthesclfile2 {
            get {
                return ResourceManager.GetString("downloadingthesclfile2", resourceCulture);
            }
        }
        
        internal static string downloadingthesettingsfile {
            get {
                return ResourceManager.GetString("downloadingthesettingsfile", resourceCulture);
            }
        }
        
        internal static string downloadingthesettingsfile1 {
            get {
                return ResourceManager.GetString("downloadingthesettingsfile1", resourceCulture);
            }
        }
        
        internal static string downloadingthesettingsfile2 {
            get {
                return ResourceManager.GetString("downloadingthesettingsfile2", resourceCulture);
            }
        }
        
        internal static string downloadingthesmssettingsfile {
            get {
                return ResourceManager.GetString("downloadingthesmssettingsfile", resourceCulture);
            }
        }
        
        internal static string downloadingthesmssettingsfile1 {
            get {
                return ResourceManager.GetString("downloadingthesmssettingsfile1", resourceCulture);
            }
        }
        
        internal static string downloadingthesmssettingsfile2 {
            get {
                return ResourceManager.GetString("downloadingthesmssettingsfile2", resourceCulture);
            }
        }
        
        internal static string downloadingtheupdatepackage {
            get {
                return ResourceManager.GetString("downloadingtheupdatepackage", resourceCulture);
            }
        }
        
        internal static string downloadingtheupdatepackage1 {
            get {
                return ResourceManager.GetString("downloadingtheupdatepackage1", resourceCulture);
            }
        }
        
        internal static string downloadingtheupdatepackage2 {
            get {
                return ResourceManager.GetString("downloadingtheupdatepackage2", resourceCulture);
            }
        }
        
        internal static string downloadkbsec {
            get {
                return ResourceManager.GetString("downloadkbsec", resourceCulture);
            }
        }
        
        internal static string downloadkbsec1 {
            get {
                return ResourceManager.GetString("downloadkbsec1", resourceCulture);
            }
        }
        
        internal static string downloadkbsec2 {
            get {
                return ResourceManager.GetString("downloadkbsec2", resourceCulture);
            }
        }
        
        internal static string doyouwanttoapplytheconfigurationnow {
            get {
                return ResourceManager.GetString("doyouwanttoapplytheconfigurationnow", resourceCulture);
            }
        }
        
        internal static string doyouwanttoapplytheconfigurationnow1 {
            get {
                return ResourceManager.GetString("doyouwanttoapplytheconfigurationnow1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoapplytheconfigurationnow2 {
            get {
                return ResourceManager.GetString("doyouwanttoapplytheconfigurationnow2", resourceCulture);
            }
        }
        
        internal static string doyouwanttochangethemodule {
            get {
                return ResourceManager.GetString("doyouwanttochangethemodule", resourceCulture);
            }
        }
        
        internal static string doyouwanttochangethemodule1 {
            get {
                return ResourceManager.GetString("doyouwanttochangethemodule1", resourceCulture);
            }
        }
        
        internal static string doyouwanttochangethemodule2 {
            get {
                return ResourceManager.GetString("doyouwanttochangethemodule2", resourceCulture);
            }
        }
        
        internal static string doyouwanttocontinue {
            get {
                return ResourceManager.GetString("doyouwanttocontinue", resourceCulture);
            }
        }
        
        internal static string doyouwanttocontinue1 {
            get {
                return ResourceManager.GetString("doyouwanttocontinue1", resourceCulture);
            }
        }
        
        internal static string doyouwanttocontinue2 {
            get {
                return ResourceManager.GetString("doyouwanttocontinue2", resourceCulture);
            }
        }
        
        internal static string doyouwanttocontinueanyway {
            get {
                return ResourceManager.GetString("doyouwanttocontinueanyway", resourceCulture);
            }
        }
        
        internal static string doyouwanttocontinueanyway1 {
            get {
                return ResourceManager.GetString("doyouwanttocontinueanyway1", resourceCulture);
            }
        }
        
        internal static string doyouwanttocontinueanyway2 {
            get {
                return ResourceManager.GetString("doyouwanttocontinueanyway2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodelete {
            get {
                return ResourceManager.GetString("doyouwanttodelete", resourceCulture);
            }
        }
        
        internal static string doyouwanttodelete1 {
            get {
                return ResourceManager.GetString("doyouwanttodelete1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodelete2 {
            get {
                return ResourceManager.GetString("doyouwanttodelete2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletecurrentmodule {
            get {
                return ResourceManager.GetString("doyouwanttodeletecurrentmodule", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletecurrentmodule1 {
            get {
                return ResourceManager.GetString("doyouwanttodeletecurrentmodule1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletecurrentmodule2 {
            get {
                return ResourceManager.GetString("doyouwanttodeletecurrentmodule2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletedataset {
            get {
                return ResourceManager.GetString("doyouwanttodeletedataset", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletedataset1 {
            get {
                return ResourceManager.GetString("doyouwanttodeletedataset1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletedataset2 {
            get {
                return ResourceManager.GetString("doyouwanttodeletedataset2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeleteselectedrole {
            get {
                return ResourceManager.GetString("doyouwanttodeleteselectedrole", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeleteselectedrole1 {
            get {
                return ResourceManager.GetString("doyouwanttodeleteselectedrole1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeleteselectedrole2 {
            get {
                return ResourceManager.GetString("doyouwanttodeleteselectedrole2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeleteselecteduser {
            get {
                return ResourceManager.GetString("doyouwanttodeleteselecteduser", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeleteselecteduser1 {
            get {
                return ResourceManager.GetString("doyouwanttodeleteselecteduser1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeleteselecteduser2 {
            get {
                return ResourceManager.GetString("doyouwanttodeleteselecteduser2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletethedatabase {
            get {
                return ResourceManager.GetString("doyouwanttodeletethedatabase", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletethedatabase1 {
            get {
                return ResourceManager.GetString("doyouwanttodeletethedatabase1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletethedatabase2 {
            get {
                return ResourceManager.GetString("doyouwanttodeletethedatabase2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletetheselecteditem {
            get {
                return ResourceManager.GetString("doyouwanttodeletetheselecteditem", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletetheselecteditem1 {
            get {
                return ResourceManager.GetString("doyouwanttodeletetheselecteditem1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletetheselecteditem2 {
            get {
                return ResourceManager.GetString("doyouwanttodeletetheselecteditem2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletetheselectedprofilerows {
            get {
                return ResourceManager.GetString("doyouwanttodeletetheselectedprofilerows", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletetheselectedprofilerows1 {
            get {
                return ResourceManager.GetString("doyouwanttodeletetheselectedprofilerows1", resourceCulture);
            }
        }
        
        internal static string doyouwanttodeletetheselectedprofilerows2 {
            get {
                return ResourceManager.GetString("doyouwanttodeletetheselectedprofilerows2", resourceCulture);
            }
        }
        
        internal static string doyouwanttodownloaditanyway {
            get {
                return ResourceManager.GetString("doyouwanttodownloaditanyway", resourceCulture);
            }
        }
        
        internal static string doyouwanttodownloaditanyway1 {
            get {
                return ResourceManager.GetString("doyouwanttodownloaditanyway1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoimporttheworksheet {
            get {
                return ResourceManager.GetString("doyouwanttoimporttheworksheet", resourceCulture);
            }
        }
        
        internal static string doyouwanttoimporttheworksheet1 {
            get {
                return ResourceManager.GetString("doyouwanttoimporttheworksheet1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoimporttheworksheet2 {
            get {
                return ResourceManager.GetString("doyouwanttoimporttheworksheet2", resourceCulture);
            }
        }
        
        internal static string doyouwanttoopenstandaloneeasyconnect {
            get {
                return ResourceManager.GetString("doyouwanttoopenstandaloneeasyconnect", resourceCulture);
            }
        }
        
        internal static string doyouwanttoopenstandaloneeasyconnect1 {
            get {
                return ResourceManager.GetString("doyouwanttoopenstandaloneeasyconnect1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoopenstandaloneeasyconnect2 {
            get {
                return ResourceManager.GetString("doyouwanttoopenstandaloneeasyconnect2", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwrite {
            get {
                return ResourceManager.GetString("doyouwanttooverwrite", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwrite1 {
            get {
                return ResourceManager.GetString("doyouwanttooverwrite1", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritefilesexistintheeasyconnectfolder {
            get {
                return ResourceManager.GetString("doyouwanttooverwritefilesexistintheeasyconnectfolder", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritefilesexistintheeasyconnectfolder1 {
            get {
                return ResourceManager.GetString("doyouwanttooverwritefilesexistintheeasyconnectfolder1", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritefilesexistintheeasyconnectfolder2 {
            get {
                return ResourceManager.GetString("doyouwanttooverwritefilesexistintheeasyconnectfolder2", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritefilesexistinthisfolder {
            get {
                return ResourceManager.GetString("doyouwanttooverwritefilesexistinthisfolder", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritefilesexistinthisfolder1 {
            get {
                return ResourceManager.GetString("doyouwanttooverwritefilesexistinthisfolder1", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritefilesexistinthisfolder2 {
            get {
                return ResourceManager.GetString("doyouwanttooverwritefilesexistinthisfolder2", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritetheexistingfilesinthefolder {
            get {
                return ResourceManager.GetString("doyouwanttooverwritetheexistingfilesinthefolder", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritetheexistingfilesinthefolder1 {
            get {
                return ResourceManager.GetString("doyouwanttooverwritetheexistingfilesinthefolder1", resourceCulture);
            }
        }
        
        internal static string doyouwanttooverwritetheexistingfilesinthefolder2 {
            get {
                return ResourceManager.GetString("doyouwanttooverwritetheexistingfilesinthefolder2", resourceCulture);
            }
        }
        
        internal static string doyouwanttopasteselectednodes {
            get {
                return ResourceManager.GetString("doyouwanttopasteselectednodes", resourceCulture);
            }
        }
        
        internal static string doyouwanttopasteselectednodes1 {
            get {
                return ResourceManager.GetString("doyouwanttopasteselectednodes1", resourceCulture);
            }
        }
        
        internal static string doyouwanttopasteselectednodes2 {
            get {
                return ResourceManager.GetString("doyouwanttopasteselectednodes2", resourceCulture);
            }
        }
        
        internal static string doyouwanttoproceed {
            get {
                return ResourceManager.GetString("doyouwanttoproceed", resourceCulture);
            }
        }
        
        internal static string doyouwanttoremovelast {
            get {
                return ResourceManager.GetString("doyouwanttoremovelast", resourceCulture);
            }
        }
        
        internal static string doyouwanttoremovelast1 {
            get {
                return ResourceManager.GetString("doyouwanttoremovelast1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoremovelast2 {
            get {
                return ResourceManager.GetString("doyouwanttoremovelast2", resourceCulture);
            }
        }
        
        internal static string doyouwanttorenametheprotocol {
            get {
                return ResourceManager.GetString("doyouwanttorenametheprotocol", resourceCulture);
            }
        }
        
        internal static string doyouwanttorenametheprotocol1 {
            get {
                return ResourceManager.GetString("doyouwanttorenametheprotocol1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoresetallipaddress {
            get {
                return ResourceManager.GetString("doyouwanttoresetallipaddress", resourceCulture);
            }
        }
        
        internal static string doyouwanttoresetallipaddress1 {
            get {
                return ResourceManager.GetString("doyouwanttoresetallipaddress1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoresetallipaddress2 {
            get {
                return ResourceManager.GetString("doyouwanttoresetallipaddress2", resourceCulture);
            }
        }
        
        internal static string doyouwanttoresetallmodulesresettingwillclearalldata {
            get {
                return ResourceManager.GetString("doyouwanttoresetallmodulesresettingwillclearalldata", resourceCulture);
            }
        }
        
        internal static string doyouwanttoresetallmodulesresettingwillclearalldata1 {
            get {
                return ResourceManager.GetString("doyouwanttoresetallmodulesresettingwillclearalldata1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoresetallmodulesresettingwillclearalldata2 {
            get {
                return ResourceManager.GetString("doyouwanttoresetallmodulesresettingwillclearalldata2", resourceCulture);
            }
        }
        
        internal static string doyouwanttosavechanges {
            get {
                return ResourceManager.GetString("doyouwanttosavechanges", resourceCulture);
            }
        }
        
        internal static string doyouwanttosavechanges1 {
            get {
                return ResourceManager.GetString("doyouwanttosavechanges1", resourceCulture);
            }
        }
        
        internal static string doyouwanttosavechanges2 {
            get {
                return ResourceManager.GetString("doyouwanttosavechanges2", resourceCulture);
            }
        }
        
        internal static string doyouwanttosavetheconfiguration {
            get {
                return ResourceManager.GetString("doyouwanttosavetheconfiguration", resourceCulture);
            }
        }
        
        internal static string doyouwanttosavetheconfiguration1 {
            get {
                return ResourceManager.GetString("doyouwanttosavetheconfiguration1", resourceCulture);
            }
        }
        
        internal static string doyouwanttosavetheconfiguration2 {
            get {
                return ResourceManager.GetString("doyouwanttosavetheconfiguration2", resourceCulture);
            }
        }
        
        internal static string doyouwanttoupdatecompatibledccpversion {
            get {
                return ResourceManager.GetString("doyouwanttoupdatecompatibledccpversion", resourceCulture);
            }
        }
        
        internal static string doyouwanttoupdatecompatibledccpversion1 {
            get {
                return ResourceManager.GetString("doyouwanttoupdatecompatibledccpversion1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoupdatecompatibledccpversion2 {
            get {
                return ResourceManager.GetString("doyouwanttoupdatecompatibledccpversion2", resourceCulture);
            }
        }
        
        internal static string doyouwanttoupgradethedccpversion {
            get {
                return ResourceManager.GetString("doyouwanttoupgradethedccpversion", resourceCulture);
            }
        }
        
        internal static string doyouwanttoupgradethedccpversion1 {
            get {
                return ResourceManager.GetString("doyouwanttoupgradethedccpversion1", resourceCulture);
            }
        }
        
        internal static string doyouwanttoupgradethedccpversion2 {
            get {
                return ResourceManager.GetString("doyouwanttoupgradethedccpversion2", resourceCulture);
            }
        }
        
        internal static string duplicateprotocol {
            get {
                return ResourceManager.GetString("duplicateprotocol", resourceCulture);
            }
        }
        
        internal static string duplicateprotocol1 {
            get {
                return ResourceManager.GetString("duplicateprotocol1", resourceCulture);
            }
        }
        
        internal static string easyconnecthasrecoveredfromafatalerror {
            get {
                return ResourceManager.GetString("easyconnecthasrecoveredfromafatalerror", resourceCulture);
            }
        }
        
        internal static string easyconnecthasrecoveredfromafatalerror1 {
            get {
                return ResourceManager.GetString("easyconnecthasrecoveredfromafatalerror1", resourceCulture);
            }
        }
        
        internal static string easyconnecthasrecoveredfromafatalerror2 {
            get {
                return ResourceManager.GetString("easyconnecthasrecoveredfromafatalerror2", resourceCulture);
            }
        }
        
        internal static string easyconnectisbusy {
            get {
                return ResourceManager.GetString("easyconnectisbusy", resourceCulture);
            }
        }
        
        internal static string easyconnectisbusy1 {
            get {
                return ResourceManager.GetString("easyconnectisbusy1", resourceCulture);
            }
        }
        
        internal static string easyconnectisbusy2 {
            get {
                return ResourceManager.GetString("easyconnectisbusy2", resourceCulture);
            }
        }
        
        internal static string easyconnectisbusytryaftersometime {
            get {
                return ResourceManager.GetString("easyconnectisbusytryaftersometime", resourceCulture);
            }
        }
        
        internal static string easyconnectisbusytryaftersometime1 {
            get {
                return ResourceManager.GetString("easyconnectisbusytryaftersometime1", resourceCulture);
            }
        }
        
        internal static string easyconnectisbusytryaftersometime2 {
            get {
                return ResourceManager.GetString("easyconnectisbusytryaftersometime2", resourceCulture);
            }
        }
        
        internal static string easyconnectversionname {
            get {
                return ResourceManager.GetString("easyconnectversionname", resourceCulture);
            }
        }
        
        internal static string easyconnectversionname1 {
            get {
                return ResourceManager.GetString("easyconnectversionname1", resourceCulture);
            }
        }
        
        internal static string easyconnectversionname2 {
            get {
                return ResourceManager.GetString("easyconnectversionname2", resourceCulture);
            }
        }
        
        internal static string editdiagram {
            get {
                return ResourceManager.GetString("editdiagram", resourceCulture);
            }
        }
        
        internal static string editdiagram1 {
            get {
                return ResourceManager.GetString("editdiagram1", resourceCulture);
            }
        }
        
        internal static string editdiagram2 {
            get {
                return ResourceManager.GetString("editdiagram2", resourceCulture);
            }
        }
        
        internal static string editingofrootnodesisnotallowed {
            get {
                return ResourceManager.GetString("editingofrootnodesisnotallowed", resourceCulture);
            }
        }
        
        internal static string editingofrootnodesisnotallowed1 {
            get {
                return ResourceManager.GetString("editingofrootnodesisnotallowed1", resourceCulture);
            }
        }
        
        internal static string editingofrootnodesisnotallowed2 {
            get {
                return ResourceManager.GetString("editingofrootnodesisnotallowed2", resourceCulture);
            }
        }
        
        internal static string emptyeventtemplatelist {
            get {
                return ResourceManager.GetString("emptyeventtemplatelist", resourceCulture);
            }
        }
        
        internal static string emptyeventtemplatelist1 {
            get {
                return ResourceManager.GetString("emptyeventtemplatelist1", resourceCulture);
            }
        }
        
        internal static string emptyeventtemplatelist2 {
            get {
                return ResourceManager.GetString("emptyeventtemplatelist2", resourceCulture);
            }
        }
        
        internal static string emptyscalevalue {
            get {
                return ResourceManager.GetString("emptyscalevalue", resourceCulture);
            }
        }
        
        internal static string emptyscalevalue1 {
            get {
                return ResourceManager.GetString("emptyscalevalue1", resourceCulture);
            }
        }
        
        internal static string emptyscalevalue2 {
            get {
                return ResourceManager.GetString("emptyscalevalue2", resourceCulture);
            }
        }
        
        internal static string emptyselection {
            get {
                return ResourceManager.GetString("emptyselection", resourceCulture);
            }
        }
        
        internal static string emptyselection1 {
            get {
                return ResourceManager.GetString("emptyselection1", resourceCulture);
            }
        }
        
        internal static string emptyselection2 {
            get {
                return ResourceManager.GetString("emptyselection2", resourceCulture);
            }
        }
        
        internal static string emptyvalue {
            get {
                return ResourceManager.GetString("emptyvalue", resourceCulture);
            }
        }
        
        internal static string emptyvalue1 {
            get {
                return ResourceManager.GetString("emptyvalue1", resourceCulture);
            }
        }
        
        internal static string emptyvalue2 {
            get {
                return ResourceManager.GetString("emptyvalue2", resourceCulture);
            }
        }
        
        internal static string enablefiletransferisfalsein {
            get {
                return ResourceManager.GetString("enablefiletransferisfalsein", resourceCulture);
            }
        }
        
        internal static string enablefiletransferisfalsein1 {
            get {
                return ResourceManager.GetString("enablefiletransferisfalsein1", resourceCulture);
            }
        }
        
        internal static string enablefiletransferisfalsein2 {
            get {
                return ResourceManager.GetString("enablefiletransferisfalsein2", resourceCulture);
            }
        }
        
        internal static string enablelogic {
            get {
                return ResourceManager.GetString("enablelogic", resourceCulture);
            }
        }
        
        internal static string enablelogic1 {
            get {
                return ResourceManager.GetString("enablelogic1", resourceCulture);
            }
        }
        
        internal static string enablelogic2 {
            get {
                return ResourceManager.GetString("enablelogic2", resourceCulture);
            }
        }
        
        internal static string enter {
            get {
                return ResourceManager.GetString("enter", resourceCulture);
            }
        }
        
        internal static string enter1 {
            get {
                return ResourceManager.GetString("enter1", resourceCulture);
            }
        }
        
        internal static string enter2 {
            get {
                return ResourceManager.GetString("enter2", resourceCulture);
            }
        }
        
        internal static string enteradatasetelements {
            get {
                return ResourceManager.GetString("enteradatasetelements", resourceCulture);
            }
        }
        
        internal static string enteradatasetelements1 {
            get {
                return ResourceManager.GetString("enteradatasetelements1", resourceCulture);
            }
        }
        
        internal static string enteradatasetelements2 {
            get {
                return ResourceManager.GetString("enteradatasetelements2", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefor {
            get {
                return ResourceManager.GetString("enteradecimalvaluefor", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefor1 {
            get {
                return ResourceManager.GetString("enteradecimalvaluefor1", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefor2 {
            get {
                return ResourceManager.GetString("enteradecimalvaluefor2", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefordeadband {
            get {
                return ResourceManager.GetString("enteradecimalvaluefordeadband", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefordeadband1 {
            get {
                return ResourceManager.GetString("enteradecimalvaluefordeadband1", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefordeadband2 {
            get {
                return ResourceManager.GetString("enteradecimalvaluefordeadband2", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefordeadbandfor {
            get {
                return ResourceManager.GetString("enteradecimalvaluefordeadbandfor", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefordeadbandfor1 {
            get {
                return ResourceManager.GetString("enteradecimalvaluefordeadbandfor1", resourceCulture);
            }
        }
        
        internal static string enteradecimalvaluefordeadbandfor2 {
            get {
                return ResourceManager.GetString("enteradecimalvaluefordeadbandfor2", resourceCulture);
            }
        }
        
        internal static string enteradescriptionwith0255characters {
            get {
                return ResourceManager.GetString("enteradescriptionwith0255characters", resourceCulture);
            }
        }
        
        internal static string enteradescriptionwith0255characters1 {
            get {
                return ResourceManager.GetString("enteradescriptionwith0255characters1", resourceCulture);
            }
        }
        
        internal static string enteradescriptionwith0255characters2 {
            get {
                return ResourceManager.GetString("enteradescriptionwith0255characters2", resourceCulture);
            }
        }
        
        internal static string enteradevicenamewithamaximumof50characters {
            get {
                return ResourceManager.GetString("enteradevicenamewithamaximumof50characters", resourceCulture);
            }
        }
        
        internal static string enteradevicenamewithamaximumof50characters1 {
            get {
                return ResourceManager.GetString("enteradevicenamewithamaximumof50characters1", resourceCulture);
            }
        }
        
        internal static string enteradevicenamewithamaximumof50characters2 {
            get {
                return ResourceManager.GetString("enteradevicenamewithamaximumof50characters2", resourceCulture);
            }
        }
        
        internal static string enteradifferent {
            get {
                return ResourceManager.GetString("enteradifferent", resourceCulture);
            }
        }
        
        internal static string enteradifferent1 {
            get {
                return ResourceManager.GetString("enteradifferent1", resourceCulture);
            }
        }
        
        internal static string enteradifferent2 {
            get {
                return ResourceManager.GetString("enteradifferent2", resourceCulture);
            }
        }
        
        internal static string enteradifferentlocationnameorcode {
            get {
                return ResourceManager.GetString("enteradifferentlocationnameorcode", resourceCulture);
            }
        }
        
        internal static string enteradifferentlocationnameorcode1 {
            get {
                return ResourceManager.GetString("enteradifferentlocationnameorcode1", resourceCulture);
            }
        }
        
        internal static string enteradifferentlocationnameorcode2 {
            get {
                return ResourceManager.GetString("enteradifferentlocationnameorcode2", resourceCulture);
            }
        }
        
        internal static string enterafloatingvaluefor {
            get {
                return ResourceManager.GetString("enterafloatingvaluefor", resourceCulture);
            }
        }
        
        internal static string enterafloatingvaluefor1 {
            get {
                return ResourceManager.GetString("enterafloatingvaluefor1", resourceCulture);
            }
        }
        
        internal static string enterafloatingvaluefor2 {
            get {
                return ResourceManager.GetString("enterafloatingvaluefor2", resourceCulture);
            }
        }
        
        internal static string enterafloatvaluefor {
            get {
                return ResourceManager.GetString("enterafloatvaluefor", resourceCulture);
            }
        }
        
        internal static string enterafloatvaluefor1 {
            get {
                return ResourceManager.GetString("enterafloatvaluefor1", resourceCulture);
            }
        }
        
        internal static string enterafloatvaluefor2 {
            get {
                return ResourceManager.GetString("enterafloatvaluefor2", resourceCulture);
            }
        }
        
        internal static string enteranintegervaluefor {
            get {
                return ResourceManager.GetString("enteranintegervaluefor", resourceCulture);
            }
        }
        
        internal static string enteranintegervaluefor1 {
            get {
                return ResourceManager.GetString("enteranintegervaluefor1", resourceCulture);
            }
        }
        
        internal static string enteranintegervaluefor2 {
            get {
                return ResourceManager.GetString("enteranintegervaluefor2", resourceCulture);
            }
        }
        
        internal static string enteranintegervalueforscale {
            get {
                return ResourceManager.GetString("enteranintegervalueforscale", resourceCulture);
            }
        }
        
        internal static string enteranintegervalueforscale1 {
            get {
                return ResourceManager.GetString("enteranintegervalueforscale1", resourceCulture);
            }
        }
        
        internal static string enteranintegervalueforscale2 {
            get {
                return ResourceManager.GetString("enteranintegervalueforscale2", resourceCulture);
            }
        }
        
        internal static string enterapagename {
            get {
                return ResourceManager.GetString("enterapagename", resourceCulture);
            }
        }
        
        internal static string enterapagename1 {
            get {
                return ResourceManager.GetString("enterapagename1", resourceCulture);
            }
        }
        
        internal static string enterapagename2 {
            get {
                return ResourceManager.GetString("enterapagename2", resourceCulture);
            }
        }
        
        internal static string enteraservicenumber {
            get {
                return ResourceManager.GetString("enteraservicenumber", resourceCulture);
            }
        }
        
        internal static string enteraservicenumber1 {
            get {
                return ResourceManager.GetString("enteraservicenumber1", resourceCulture);
            }
        }
        
        internal static string enteraservicenumber2 {
            get {
                return ResourceManager.GetString("enteraservicenumber2", resourceCulture);
            }
        }
        
        internal static string enteratabname {
            get {
                return ResourceManager.GetString("enteratabname", resourceCulture);
            }
        }
        
        internal static string enteratabname1 {
            get {
                return ResourceManager.GetString("enteratabname1", resourceCulture);
            }
        }
        
        internal static string enteratabname2 {
            get {
                return ResourceManager.GetString("enteratabname2", resourceCulture);
            }
        }
        
        internal static string enteratleastonelogicdatainthelogicexpression {
            get {
                return ResourceManager.GetString("enteratleastonelogicdatainthelogicexpression", resourceCulture);
            }
        }
        
        internal static string enteratleastonelogicdatainthelogicexpression1 {
            get {
                return ResourceManager.GetString("enteratleastonelogicdatainthelogicexpression1", resourceCulture);
            }
        }
        
        internal static string enteratleastonelogicdatainthelogicexpression2 {
            get {
                return ResourceManager.GetString("enteratleastonelogicdatainthelogicexpression2", resourceCulture);
            }
        }
        
        internal static string enteratleastonelogicoperatorinthelogicexpression {
            get {
                return ResourceManager.GetString("enteratleastonelogicoperatorinthelogicexpression", resourceCulture);
            }
        }
        
        internal static string enteratleastonelogicoperatorinthelogicexpression1 {
            get {
                return ResourceManager.GetString("enteratleastonelogicoperatorinthelogicexpression1", resourceCulture);
            }
        }
        
        internal static string enteratleastonelogicoperatorinthelogicexpression2 {
            get {
                return ResourceManager.GetString("enteratleastonelogicoperatorinthelogicexpression2", resourceCulture);
            }
        }
        
        internal static string enteravalid {
            get {
                return ResourceManager.GetString("enteravalid", resourceCulture);
            }
        }
        
        internal static string enteravalid1 {
            get {
                return ResourceManager.GetString("enteravalid1", resourceCulture);
            }
        }
        
        internal static string enteravalid2 {
            get {
                return ResourceManager.GetString("enteravalid2", resourceCulture);
            }
        }
        
        internal static string enteravalidaddressfor {
            get {
                return ResourceManager.GetString("enteravalidaddressfor", resourceCulture);
            }
        }
        
        internal static string enteravalidaddressfor1 {
            get {
                return ResourceManager.GetString("enteravalidaddressfor1", resourceCulture);
            }
        }
        
        internal static string enteravalidaddressfor2 {
            get {
                return ResourceManager.GetString("enteravalidaddressfor2", resourceCulture);
            }
        }
        
        internal static string enteravalidapplicationid {
            get {
                return ResourceManager.GetString("enteravalidapplicationid", resourceCulture);
            }
        }
    }
}
