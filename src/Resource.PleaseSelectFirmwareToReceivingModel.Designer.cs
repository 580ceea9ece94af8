namespace EasyConnect {
    internal partial class Resource {
        
        internal static string pleaseselectthefirmwaretoupdate1 {
            get {
                return ResourceManager.GetString("pleaseselectthefirmwaretoupdate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefirmwaretoupdate2 {
            get {
                return ResourceManager.GetString("pleaseselectthefirmwaretoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthegpcfiletoupdate {
            get {
                return ResourceManager.GetString("pleaseselectthegpcfiletoupdate", resourceCulture);
            }
        }
        
        internal static string pleaseselectthegpcfiletoupdate1 {
            get {
                return ResourceManager.GetString("pleaseselectthegpcfiletoupdate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthegpcfiletoupdate2 {
            get {
                return ResourceManager.GetString("pleaseselectthegpcfiletoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreatehsr {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreatehsr", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreatehsr1 {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreatehsr1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreatehsr2 {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreatehsr2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreateprp {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreateprp", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreateprp1 {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreateprp1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreateprp2 {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreateprp2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreateteaming {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreateteaming", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreateteaming1 {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreateteaming1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheinterfacestocreateteaming2 {
            get {
                return ResourceManager.GetString("pleaseselecttheinterfacestocreateteaming2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheipaddresstype {
            get {
                return ResourceManager.GetString("pleaseselecttheipaddresstype", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheipaddresstype1 {
            get {
                return ResourceManager.GetString("pleaseselecttheipaddresstype1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheipaddresstype2 {
            get {
                return ResourceManager.GetString("pleaseselecttheipaddresstype2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheiptype {
            get {
                return ResourceManager.GetString("pleaseselecttheiptype", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheiptype1 {
            get {
                return ResourceManager.GetString("pleaseselecttheiptype1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheiptype2 {
            get {
                return ResourceManager.GetString("pleaseselecttheiptype2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthelicensefiletodownload {
            get {
                return ResourceManager.GetString("pleaseselectthelicensefiletodownload", resourceCulture);
            }
        }
        
        internal static string pleaseselectthelicensefiletodownload1 {
            get {
                return ResourceManager.GetString("pleaseselectthelicensefiletodownload1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthelicensefiletodownload2 {
            get {
                return ResourceManager.GetString("pleaseselectthelicensefiletodownload2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheprivatekeyfilepath {
            get {
                return ResourceManager.GetString("pleaseselecttheprivatekeyfilepath", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheprivatekeyfilepath1 {
            get {
                return ResourceManager.GetString("pleaseselecttheprivatekeyfilepath1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheprivatekeyfilepath2 {
            get {
                return ResourceManager.GetString("pleaseselecttheprivatekeyfilepath2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthesclfilein {
            get {
                return ResourceManager.GetString("pleaseselectthesclfilein", resourceCulture);
            }
        }
        
        internal static string pleaseselectthesclfilein1 {
            get {
                return ResourceManager.GetString("pleaseselectthesclfilein1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthesclfilein2 {
            get {
                return ResourceManager.GetString("pleaseselectthesclfilein2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthetimeout {
            get {
                return ResourceManager.GetString("pleaseselectthetimeout", resourceCulture);
            }
        }
        
        internal static string pleaseselectthetimeout1 {
            get {
                return ResourceManager.GetString("pleaseselectthetimeout1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthetimeout2 {
            get {
                return ResourceManager.GetString("pleaseselectthetimeout2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheupdatepackage {
            get {
                return ResourceManager.GetString("pleaseselecttheupdatepackage", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheupdatepackage1 {
            get {
                return ResourceManager.GetString("pleaseselecttheupdatepackage1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheupdatepackage2 {
            get {
                return ResourceManager.GetString("pleaseselecttheupdatepackage2", resourceCulture);
            }
        }
        
        internal static string pleasesetthehostmobilenumberinsmssettingsin {
            get {
                return ResourceManager.GetString("pleasesetthehostmobilenumberinsmssettingsin", resourceCulture);
            }
        }
        
        internal static string pleasesetthehostmobilenumberinsmssettingsin1 {
            get {
                return ResourceManager.GetString("pleasesetthehostmobilenumberinsmssettingsin1", resourceCulture);
            }
        }
        
        internal static string pleasesetthehostmobilenumberinsmssettingsin2 {
            get {
                return ResourceManager.GetString("pleasesetthehostmobilenumberinsmssettingsin2", resourceCulture);
            }
        }
        
        internal static string pleasesetthemobilenumberforsendingsmsinsmssettingsin {
            get {
                return ResourceManager.GetString("pleasesetthemobilenumberforsendingsmsinsmssettingsin", resourceCulture);
            }
        }
        
        internal static string pleasesetthemobilenumberforsendingsmsinsmssettingsin1 {
            get {
                return ResourceManager.GetString("pleasesetthemobilenumberforsendingsmsinsmssettingsin1", resourceCulture);
            }
        }
        
        internal static string pleasesetthemobilenumberforsendingsmsinsmssettingsin2 {
            get {
                return ResourceManager.GetString("pleasesetthemobilenumberforsendingsmsinsmssettingsin2", resourceCulture);
            }
        }
        
        internal static string pleasespecifyaprotocolname {
            get {
                return ResourceManager.GetString("pleasespecifyaprotocolname", resourceCulture);
            }
        }
        
        internal static string pleasespecifyaprotocolname1 {
            get {
                return ResourceManager.GetString("pleasespecifyaprotocolname1", resourceCulture);
            }
        }
        
        internal static string pleasetickanyoftheoptiontoset {
            get {
                return ResourceManager.GetString("pleasetickanyoftheoptiontoset", resourceCulture);
            }
        }
        
        internal static string pleasetickanyoftheoptiontoset1 {
            get {
                return ResourceManager.GetString("pleasetickanyoftheoptiontoset1", resourceCulture);
            }
        }
        
        internal static string pleasetickanyoftheoptiontoset2 {
            get {
                return ResourceManager.GetString("pleasetickanyoftheoptiontoset2", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetoapplyconfiguration {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetoapplyconfiguration", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetoapplyconfiguration1 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetoapplyconfiguration1", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetoapplyconfiguration2 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetoapplyconfiguration2", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetodeletedb {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetodeletedb", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetodeletedb1 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetodeletedb1", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetodeletedb2 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetodeletedb2", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetodownload {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetodownload", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetodownload1 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetodownload1", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetodownload2 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetodownload2", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetorestart {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetorestart", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetorestart1 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetorestart1", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetorestart2 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetorestart2", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetoupdate {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetoupdate", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetoupdate1 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetoupdate1", resourceCulture);
            }
        }
        
        internal static string pleasetickatleastonedevicetoupdate2 {
            get {
                return ResourceManager.GetString("pleasetickatleastonedevicetoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseticktheoptionwhichyouwanttoupdate {
            get {
                return ResourceManager.GetString("pleaseticktheoptionwhichyouwanttoupdate", resourceCulture);
            }
        }
        
        internal static string pleaseticktheoptionwhichyouwanttoupdate1 {
            get {
                return ResourceManager.GetString("pleaseticktheoptionwhichyouwanttoupdate1", resourceCulture);
            }
        }
        
        internal static string pleaseticktheoptionwhichyouwanttoupdate2 {
            get {
                return ResourceManager.GetString("pleaseticktheoptionwhichyouwanttoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseuploaditandproceed {
            get {
                return ResourceManager.GetString("pleaseuploaditandproceed", resourceCulture);
            }
        }
        
        internal static string pleaseuploaditandproceed1 {
            get {
                return ResourceManager.GetString("pleaseuploaditandproceed1", resourceCulture);
            }
        }
        
        internal static string pleaseuploaditandproceed2 {
            get {
                return ResourceManager.GetString("pleaseuploaditandproceed2", resourceCulture);
            }
        }
        
        internal static string pleaseverifythehsbconfigurationparameters {
            get {
                return ResourceManager.GetString("pleaseverifythehsbconfigurationparameters", resourceCulture);
            }
        }
        
        internal static string pleaseverifythehsbconfigurationparameters1 {
            get {
                return ResourceManager.GetString("pleaseverifythehsbconfigurationparameters1", resourceCulture);
            }
        }
        
        internal static string pleaseverifythehsbconfigurationparameters2 {
            get {
                return ResourceManager.GetString("pleaseverifythehsbconfigurationparameters2", resourceCulture);
            }
        }
        
        internal static string pleaseverifytheportsettingsbeforesendingsms {
            get {
                return ResourceManager.GetString("pleaseverifytheportsettingsbeforesendingsms", resourceCulture);
            }
        }
        
        internal static string pleaseverifytheportsettingsbeforesendingsms1 {
            get {
                return ResourceManager.GetString("pleaseverifytheportsettingsbeforesendingsms1", resourceCulture);
            }
        }
        
        internal static string pleaseverifytheportsettingsbeforesendingsms2 {
            get {
                return ResourceManager.GetString("pleaseverifytheportsettingsbeforesendingsms2", resourceCulture);
            }
        }
        
        internal static string pmuerror {
            get {
                return ResourceManager.GetString("pmuerror", resourceCulture);
            }
        }
        
        internal static string pmuerror1 {
            get {
                return ResourceManager.GetString("pmuerror1", resourceCulture);
            }
        }
        
        internal static string pmuerror2 {
            get {
                return ResourceManager.GetString("pmuerror2", resourceCulture);
            }
        }
        
        internal static string pmuinsync {
            get {
                return ResourceManager.GetString("pmuinsync", resourceCulture);
            }
        }
        
        internal static string pmuinsync1 {
            get {
                return ResourceManager.GetString("pmuinsync1", resourceCulture);
            }
        }
        
        internal static string pmuinsync2 {
            get {
                return ResourceManager.GetString("pmuinsync2", resourceCulture);
            }
        }
        
        internal static string pmuisok {
            get {
                return ResourceManager.GetString("pmuisok", resourceCulture);
            }
        }
        
        internal static string pmuisok1 {
            get {
                return ResourceManager.GetString("pmuisok1", resourceCulture);
            }
        }
        
        internal static string pmuisok2 {
            get {
                return ResourceManager.GetString("pmuisok2", resourceCulture);
            }
        }
        
        internal static string pmulimitis1000 {
            get {
                return ResourceManager.GetString("pmulimitis1000", resourceCulture);
            }
        }
        
        internal static string pmulimitis10001 {
            get {
                return ResourceManager.GetString("pmulimitis10001", resourceCulture);
            }
        }
        
        internal static string pmulimitis10002 {
            get {
                return ResourceManager.GetString("pmulimitis10002", resourceCulture);
            }
        }
        
        internal static string pmulistisempty {
            get {
                return ResourceManager.GetString("pmulistisempty", resourceCulture);
            }
        }
        
        internal static string pmulistisempty1 {
            get {
                return ResourceManager.GetString("pmulistisempty1", resourceCulture);
            }
        }
        
        internal static string pmulistisempty2 {
            get {
                return ResourceManager.GetString("pmulistisempty2", resourceCulture);
            }
        }
        
        internal static string pmulostsync {
            get {
                return ResourceManager.GetString("pmulostsync", resourceCulture);
            }
        }
        
        internal static string pmulostsync1 {
            get {
                return ResourceManager.GetString("pmulostsync1", resourceCulture);
            }
        }
        
        internal static string pmulostsync2 {
            get {
                return ResourceManager.GetString("pmulostsync2", resourceCulture);
            }
        }
        
        internal static string pointinautomap {
            get {
                return ResourceManager.GetString("pointinautomap", resourceCulture);
            }
        }
        
        internal static string pointinautomap1 {
            get {
                return ResourceManager.GetString("pointinautomap1", resourceCulture);
            }
        }
        
        internal static string pointinautomap2 {
            get {
                return ResourceManager.GetString("pointinautomap2", resourceCulture);
            }
        }
        
        internal static string points {
            get {
                return ResourceManager.GetString("points", resourceCulture);
            }
        }
        
        internal static string points1 {
            get {
                return ResourceManager.GetString("points1", resourceCulture);
            }
        }
        
        internal static string points2 {
            get {
                return ResourceManager.GetString("points2", resourceCulture);
            }
        }
        
        internal static string port {
            get {
                return ResourceManager.GetString("port", resourceCulture);
            }
        }
        
        internal static string port1 {
            get {
                return ResourceManager.GetString("port1", resourceCulture);
            }
        }
        
        internal static string port2 {
            get {
                return ResourceManager.GetString("port2", resourceCulture);
            }
        }
        
        internal static string pressdownloadtodownload {
            get {
                return ResourceManager.GetString("pressdownloadtodownload", resourceCulture);
            }
        }
        
        internal static string pressdownloadtodownload1 {
            get {
                return ResourceManager.GetString("pressdownloadtodownload1", resourceCulture);
            }
        }
        
        internal static string pressdownloadtodownload2 {
            get {
                return ResourceManager.GetString("pressdownloadtodownload2", resourceCulture);
            }
        }
        
        internal static string pressdownloadtostartdownloading {
            get {
                return ResourceManager.GetString("pressdownloadtostartdownloading", resourceCulture);
            }
        }
        
        internal static string pressdownloadtostartdownloading1 {
            get {
                return ResourceManager.GetString("pressdownloadtostartdownloading1", resourceCulture);
            }
        }
        
        internal static string pressdownloadtostartdownloading2 {
            get {
                return ResourceManager.GetString("pressdownloadtostartdownloading2", resourceCulture);
            }
        }
        
        internal static string pressoktostartupdate {
            get {
                return ResourceManager.GetString("pressoktostartupdate", resourceCulture);
            }
        }
        
        internal static string pressoktostartupdate1 {
            get {
                return ResourceManager.GetString("pressoktostartupdate1", resourceCulture);
            }
        }
        
        internal static string pressoktostartupdate2 {
            get {
                return ResourceManager.GetString("pressoktostartupdate2", resourceCulture);
            }
        }
        
        internal static string pressuploadtoupload {
            get {
                return ResourceManager.GetString("pressuploadtoupload", resourceCulture);
            }
        }
        
        internal static string pressuploadtoupload1 {
            get {
                return ResourceManager.GetString("pressuploadtoupload1", resourceCulture);
            }
        }
        
        internal static string pressuploadtoupload2 {
            get {
                return ResourceManager.GetString("pressuploadtoupload2", resourceCulture);
            }
        }
        
        internal static string pressyestodeleterestoftheselectedassociationsnotocancel {
            get {
                return ResourceManager.GetString("pressyestodeleterestoftheselectedassociationsnotocancel", resourceCulture);
            }
        }
        
        internal static string pressyestodeleterestoftheselectedassociationsnotocancel1 {
            get {
                return ResourceManager.GetString("pressyestodeleterestoftheselectedassociationsnotocancel1", resourceCulture);
            }
        }
        
        internal static string pressyestodeleterestoftheselectedassociationsnotocancel2 {
            get {
                return ResourceManager.GetString("pressyestodeleterestoftheselectedassociationsnotocancel2", resourceCulture);
            }
        }
        
        internal static string pressyestoprovideavalidfilename {
            get {
                return ResourceManager.GetString("pressyestoprovideavalidfilename", resourceCulture);
            }
        }
        
        internal static string pressyestoprovideavalidfilename1 {
            get {
                return ResourceManager.GetString("pressyestoprovideavalidfilename1", resourceCulture);
            }
        }
        
        internal static string pressyestoprovideavalidfilename2 {
            get {
                return ResourceManager.GetString("pressyestoprovideavalidfilename2", resourceCulture);
            }
        }
        
        internal static string primaryinterface {
            get {
                return ResourceManager.GetString("primaryinterface", resourceCulture);
            }
        }
        
        internal static string primaryinterface1 {
            get {
                return ResourceManager.GetString("primaryinterface1", resourceCulture);
            }
        }
        
        internal static string primaryinterface2 {
            get {
                return ResourceManager.GetString("primaryinterface2", resourceCulture);
            }
        }
        
        internal static string priorityshouldbeuniquepleaseselectanotherpriority {
            get {
                return ResourceManager.GetString("priorityshouldbeuniquepleaseselectanotherpriority", resourceCulture);
            }
        }
        
        internal static string priorityshouldbeuniquepleaseselectanotherpriority1 {
            get {
                return ResourceManager.GetString("priorityshouldbeuniquepleaseselectanotherpriority1", resourceCulture);
            }
        }
        
        internal static string priorityshouldbeuniquepleaseselectanotherpriority2 {
            get {
                return ResourceManager.GetString("priorityshouldbeuniquepleaseselectanotherpriority2", resourceCulture);
            }
        }
        
        internal static string privatesubnet {
            get {
                return ResourceManager.GetString("privatesubnet", resourceCulture);
            }
        }
        
        internal static string privatesubnet1 {
            get {
                return ResourceManager.GetString("privatesubnet1", resourceCulture);
            }
        }
        
        internal static string privatesubnet2 {
            get {
                return ResourceManager.GetString("privatesubnet2", resourceCulture);
            }
        }
        
        internal static string profile {
            get {
                return ResourceManager.GetString("profile", resourceCulture);
            }
        }
        
        internal static string profile1 {
            get {
                return ResourceManager.GetString("profile1", resourceCulture);
            }
        }
        
        internal static string profile2 {
            get {
                return ResourceManager.GetString("profile2", resourceCulture);
            }
        }
        
        internal static string profilerowoffset {
            get {
                return ResourceManager.GetString("profilerowoffset", resourceCulture);
            }
        }
        
        internal static string profilerowoffset1 {
            get {
                return ResourceManager.GetString("profilerowoffset1", resourceCulture);
            }
        }
        
        internal static string profilerowoffset2 {
            get {
                return ResourceManager.GetString("profilerowoffset2", resourceCulture);
            }
        }
        
        internal static string profilerowsanditsmapping {
            get {
                return ResourceManager.GetString("profilerowsanditsmapping", resourceCulture);
            }
        }
        
        internal static string profilerowsanditsmapping1 {
            get {
                return ResourceManager.GetString("profilerowsanditsmapping1", resourceCulture);
            }
        }
        
        internal static string profilerowsanditsmapping2 {
            get {
                return ResourceManager.GetString("profilerowsanditsmapping2", resourceCulture);
            }
        }
        
        internal static string profilerowsinvolvedinmappingaremissingfromtheworksheet {
            get {
                return ResourceManager.GetString("profilerowsinvolvedinmappingaremissingfromtheworksheet", resourceCulture);
            }
        }
        
        internal static string profilerowsinvolvedinmappingaremissingfromtheworksheet1 {
            get {
                return ResourceManager.GetString("profilerowsinvolvedinmappingaremissingfromtheworksheet1", resourceCulture);
            }
        }
        
        internal static string profilerowsinvolvedinmappingaremissingfromtheworksheet2 {
            get {
                return ResourceManager.GetString("profilerowsinvolvedinmappingaremissingfromtheworksheet2", resourceCulture);
            }
        }
        
        internal static string profilerowswithsourcetype {
            get {
                return ResourceManager.GetString("profilerowswithsourcetype", resourceCulture);
            }
        }
        
        internal static string profilerowswithsourcetype1 {
            get {
                return ResourceManager.GetString("profilerowswithsourcetype1", resourceCulture);
            }
        }
        
        internal static string profilerowswithsourcetype2 {
            get {
                return ResourceManager.GetString("profilerowswithsourcetype2", resourceCulture);
            }
        }
        
        internal static string progressing {
            get {
                return ResourceManager.GetString("progressing", resourceCulture);
            }
        }
        
        internal static string progressing1 {
            get {
                return ResourceManager.GetString("progressing1", resourceCulture);
            }
        }
        
        internal static string progressing2 {
            get {
                return ResourceManager.GetString("progressing2", resourceCulture);
            }
        }
        
        internal static string protocolnametagisnotpresentintheimportingfile {
            get {
                return ResourceManager.GetString("protocolnametagisnotpresentintheimportingfile", resourceCulture);
            }
        }
        
        internal static string protocolnametagisnotpresentintheimportingfile1 {
            get {
                return ResourceManager.GetString("protocolnametagisnotpresentintheimportingfile1", resourceCulture);
            }
        }
        
        internal static string protocolnametagisnotpresentintheimportingfile2 {
            get {
                return ResourceManager.GetString("protocolnametagisnotpresentintheimportingfile2", resourceCulture);
            }
        }
        
        internal static string providingthewebpermissioncredintials {
            get {
                return ResourceManager.GetString("providingthewebpermissioncredintials", resourceCulture);
            }
        }
        
        internal static string providingthewebpermissioncredintials1 {
            get {
                return ResourceManager.GetString("providingthewebpermissioncredintials1", resourceCulture);
            }
        }
        
        internal static string providingthewebpermissioncredintials2 {
            get {
                return ResourceManager.GetString("providingthewebpermissioncredintials2", resourceCulture);
            }
        }
        
        internal static string qq {
            get {
                return ResourceManager.GetString("qq", resourceCulture);
            }
        }
        
        internal static string qq1 {
            get {
                return ResourceManager.GetString("qq1", resourceCulture);
            }
        }
        
        internal static string qq2 {
            get {
                return ResourceManager.GetString("qq2", resourceCulture);
            }
        }
        
        internal static string ram {
            get {
                return ResourceManager.GetString("ram", resourceCulture);
            }
        }
        
        internal static string ram1 {
            get {
                return ResourceManager.GetString("ram1", resourceCulture);
            }
        }
        
        internal static string ram2 {
            get {
                return ResourceManager.GetString("ram2", resourceCulture);
            }
        }
        
        internal static string rcb {
            get {
                return ResourceManager.GetString("rcb", resourceCulture);
            }
        }
        
        internal static string rcb1 {
            get {
                return ResourceManager.GetString("rcb1", resourceCulture);
            }
        }
        
        internal static string rcb2 {
            get {
                return ResourceManager.GetString("rcb2", resourceCulture);
            }
        }
        
        internal static string rdre {
            get {
                return ResourceManager.GetString("rdre", resourceCulture);
            }
        }
        
        internal static string rdre1 {
            get {
                return ResourceManager.GetString("rdre1", resourceCulture);
            }
        }
        
        internal static string rdre2 {
            get {
                return ResourceManager.GetString("rdre2", resourceCulture);
            }
        }
        
        internal static string readingpublicKey {
            get {
                return ResourceManager.GetString("readingpublicKey", resourceCulture);
            }
        }
        
        internal static string readingpublicKey1 {
            get {
                return ResourceManager.GetString("readingpublicKey1", resourceCulture);
            }
        }
        
        internal static string readingserialnum {
            get {
                return ResourceManager.GetString("readingserialnum", resourceCulture);
            }
        }
        
        internal static string readingserialnum1 {
            get {
                return ResourceManager.GetString("readingserialnum1", resourceCulture);
            }
        }
        
        internal static string ready {
            get {
                return ResourceManager.GetString("ready", resourceCulture);
            }
        }
        
        internal static string ready1 {
            get {
                return ResourceManager.GetString("ready1", resourceCulture);
            }
        }
        
        internal static string ready2 {
            get {
                return ResourceManager.GetString("ready2", resourceCulture);
            }
        }
        
        internal static string receivingack {
            get {
                return ResourceManager.GetString("receivingack", resourceCulture);
            }
        }
        
        internal static string receivingack1 {
            get {
                return ResourceManager.GetString("receivingack1", resourceCulture);
            }
        }
        
        internal static string receivingack2 {
            get {
                return ResourceManager.GetString("receivingack2", resourceCulture);
            }
        }
        
        internal static string receivingackforget_gen_log {
            get {
                return ResourceManager.GetString("receivingackforget_gen_log", resourceCulture);
            }
        }
        
        internal static string receivingackforget_gen_log1 {
            get {
                return ResourceManager.GetString("receivingackforget_gen_log1", resourceCulture);
            }
        }
        
        internal static string receivingackforget_gen_log2 {
            get {
                return ResourceManager.GetString("receivingackforget_gen_log2", resourceCulture);
            }
        }
        
        internal static string receivingackforpacket_diagnostics {
            get {
                return ResourceManager.GetString("receivingackforpacket_diagnostics", resourceCulture);
            }
        }
        
        internal static string receivingackforpacket_diagnostics1 {
            get {
                return ResourceManager.GetString("receivingackforpacket_diagnostics1", resourceCulture);
            }
        }
        
        internal static string receivingackforpacket_diagnostics2 {
            get {
                return ResourceManager.GetString("receivingackforpacket_diagnostics2", resourceCulture);
            }
        }
        
        internal static string receivingackforstart_gen_log {
            get {
                return ResourceManager.GetString("receivingackforstart_gen_log", resourceCulture);
            }
        }
        
        internal static string receivingackforstart_gen_log1 {
            get {
                return ResourceManager.GetString("receivingackforstart_gen_log1", resourceCulture);
            }
        }
        
        internal static string receivingackforstart_gen_log2 {
            get {
                return ResourceManager.GetString("receivingackforstart_gen_log2", resourceCulture);
            }
        }
        
        internal static string receivingchannels {
            get {
                return ResourceManager.GetString("receivingchannels", resourceCulture);
            }
        }
        
        internal static string receivingchannels1 {
            get {
                return ResourceManager.GetString("receivingchannels1", resourceCulture);
            }
        }
        
        internal static string receivingchannels2 {
            get {
                return ResourceManager.GetString("receivingchannels2", resourceCulture);
            }
        }
        
        internal static string receivingfile {
            get {
                return ResourceManager.GetString("receivingfile", resourceCulture);
            }
        }
        
        internal static string receivingfile1 {
            get {
                return ResourceManager.GetString("receivingfile1", resourceCulture);
            }
        }
        
        internal static string receivingfile2 {
            get {
                return ResourceManager.GetString("receivingfile2", resourceCulture);
            }
        }
        
        internal static string receivingfileinformation {
            get {
                return ResourceManager.GetString("receivingfileinformation", resourceCulture);
            }
        }
        
        internal static string receivingfileinformation1 {
            get {
                return ResourceManager.GetString("receivingfileinformation1", resourceCulture);
            }
        }
        
        internal static string receivingfileinformation11 {
            get {
                return ResourceManager.GetString("receivingfileinformation11", resourceCulture);
            }
        }
        
        internal static string receivingfileinformation12 {
            get {
                return ResourceManager.GetString("receivingfileinformation12", resourceCulture);
            }
        }
        
        internal static string receivingfileinformation2 {
            get {
                return ResourceManager.GetString("receivingfileinformation2", resourceCulture);
            }
        }
        
        internal static string receivingfileinformation3 {
            get {
                return ResourceManager.GetString("receivingfileinformation3", resourceCulture);
            }
        }
        
        internal static string receivinggateways {
            get {
                return ResourceManager.GetString("receivinggateways", resourceCulture);
            }
        }
        
        internal static string receivinggateways1 {
            get {
                return ResourceManager.GetString("receivinggateways1", resourceCulture);
            }
        }
        
        internal static string receivinggateways2 {
            get {
                return ResourceManager.GetString("receivinggateways2", resourceCulture);
            }
        }
        
        internal static string receivingheader {
            get {
                return ResourceManager.GetString("receivingheader", resourceCulture);
            }
        }
        
        internal static string receivingheader1 {
            get {
                return ResourceManager.GetString("receivingheader1", resourceCulture);
            }
        }
        
        internal static string receivingheader2 {
            get {
                return ResourceManager.GetString("receivingheader2", resourceCulture);
            }
        }
        
        internal static string receivinginformation {
            get {
                return ResourceManager.GetString("receivinginformation", resourceCulture);
            }
        }
        
        internal static string receivinginformation1 {
            get {
                return ResourceManager.GetString("receivinginformation1", resourceCulture);
            }
        }
        
        internal static string receivinginformation2 {
            get {
                return ResourceManager.GetString("receivinginformation2", resourceCulture);
            }
        }
        
        internal static string receivingmodel {
            get {
                return ResourceManager.GetString("receivingmodel", resourceCulture);
            }
        }
        
        internal static string receivingmodel1 {
            get {
                return ResourceManager.GetString("receivingmodel1", resourceCulture);
            }
        }
        
        internal static string receivingmodel2 {
            get {
                return ResourceManager.GetString("receivingmodel2", resourceCulture);
            }
        }
    }
}
