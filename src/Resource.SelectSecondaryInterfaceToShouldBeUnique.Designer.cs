namespace EasyConnect {
    internal partial class Resource {
        
        internal static string selectthesecondaryinterface1 {
            get {
                return ResourceManager.GetString("selectthesecondaryinterface1", resourceCulture);
            }
        }

        internal static string selectthesecondaryinterface2 {
            get {
                return ResourceManager.GetString("selectthesecondaryinterface2", resourceCulture);
            }
        }
        
        internal static string selecttheupdatepackage {
            get {
                return ResourceManager.GetString("selecttheupdatepackage", resourceCulture);
            }
        }
        
        internal static string selecttheupdatepackage1 {
            get {
                return ResourceManager.GetString("selecttheupdatepackage1", resourceCulture);
            }
        }
        
        internal static string selecttheupdatepackage2 {
            get {
                return ResourceManager.GetString("selecttheupdatepackage2", resourceCulture);
            }
        }
        
        internal static string selectthevpnserverdevice {
            get {
                return ResourceManager.GetString("selectthevpnserverdevice", resourceCulture);
            }
        }
        
        internal static string selectthevpnserverdevice1 {
            get {
                return ResourceManager.GetString("selectthevpnserverdevice1", resourceCulture);
            }
        }
        
        internal static string selectthevpnserverdevice2 {
            get {
                return ResourceManager.GetString("selectthevpnserverdevice2", resourceCulture);
            }
        }
        
        internal static string selectvlanpriority {
            get {
                return ResourceManager.GetString("selectvlanpriority", resourceCulture);
            }
        }
        
        internal static string selectvlanpriority1 {
            get {
                return ResourceManager.GetString("selectvlanpriority1", resourceCulture);
            }
        }
        
        internal static string selectvlanpriority2 {
            get {
                return ResourceManager.GetString("selectvlanpriority2", resourceCulture);
            }
        }
        
        internal static string selfile {
            get {
                return ResourceManager.GetString("selfile", resourceCulture);
            }
        }
        
        internal static string selfile1 {
            get {
                return ResourceManager.GetString("selfile1", resourceCulture);
            }
        }
        
        internal static string selfile2 {
            get {
                return ResourceManager.GetString("selfile2", resourceCulture);
            }
        }
        
        internal static string sendcommandapplyconfiguration {
            get {
                return ResourceManager.GetString("sendcommandapplyconfiguration", resourceCulture);
            }
        }
        
        internal static string sendcommandapplyconfiguration1 {
            get {
                return ResourceManager.GetString("sendcommandapplyconfiguration1", resourceCulture);
            }
        }
        
        internal static string sendcommandapplyconfiguration2 {
            get {
                return ResourceManager.GetString("sendcommandapplyconfiguration2", resourceCulture);
            }
        }
        
        internal static string sendcommanddeletedatabase {
            get {
                return ResourceManager.GetString("sendcommanddeletedatabase", resourceCulture);
            }
        }
        
        internal static string sendcommanddeletedatabase1 {
            get {
                return ResourceManager.GetString("sendcommanddeletedatabase1", resourceCulture);
            }
        }
        
        internal static string sendcommanddeletedatabase2 {
            get {
                return ResourceManager.GetString("sendcommanddeletedatabase2", resourceCulture);
            }
        }
        
        internal static string sendcommandfileinformation {
            get {
                return ResourceManager.GetString("sendcommandfileinformation", resourceCulture);
            }
        }
        
        internal static string sendcommandfileinformation1 {
            get {
                return ResourceManager.GetString("sendcommandfileinformation1", resourceCulture);
            }
        }
        
        internal static string sendcommandfileinformation2 {
            get {
                return ResourceManager.GetString("sendcommandfileinformation2", resourceCulture);
            }
        }
        
        internal static string sendcommandgetdeviceapplicationinformation {
            get {
                return ResourceManager.GetString("sendcommandgetdeviceapplicationinformation", resourceCulture);
            }
        }
        
        internal static string sendcommandgetdeviceapplicationinformation1 {
            get {
                return ResourceManager.GetString("sendcommandgetdeviceapplicationinformation1", resourceCulture);
            }
        }
        
        internal static string sendcommandgetdeviceapplicationinformation2 {
            get {
                return ResourceManager.GetString("sendcommandgetdeviceapplicationinformation2", resourceCulture);
            }
        }
        
        internal static string sendcommandrestart {
            get {
                return ResourceManager.GetString("sendcommandrestart", resourceCulture);
            }
        }
        
        internal static string sendcommandrestart1 {
            get {
                return ResourceManager.GetString("sendcommandrestart1", resourceCulture);
            }
        }
        
        internal static string sendcommandrestart2 {
            get {
                return ResourceManager.GetString("sendcommandrestart2", resourceCulture);
            }
        }
        
        internal static string sendcommandRTUVERSION {
            get {
                return ResourceManager.GetString("sendcommandRTUVERSION", resourceCulture);
            }
        }
        
        internal static string sendcommandRTUVERSION1 {
            get {
                return ResourceManager.GetString("sendcommandRTUVERSION1", resourceCulture);
            }
        }
        
        internal static string sendcommandRTUVERSION2 {
            get {
                return ResourceManager.GetString("sendcommandRTUVERSION2", resourceCulture);
            }
        }
        
        internal static string sendcommandSETTEAMING {
            get {
                return ResourceManager.GetString("sendcommandSETTEAMING", resourceCulture);
            }
        }
        
        internal static string sendcommandSETTEAMING1 {
            get {
                return ResourceManager.GetString("sendcommandSETTEAMING1", resourceCulture);
            }
        }
        
        internal static string sendcommandSETTEAMING2 {
            get {
                return ResourceManager.GetString("sendcommandSETTEAMING2", resourceCulture);
            }
        }
        
        internal static string sendcommandupdate {
            get {
                return ResourceManager.GetString("sendcommandupdate", resourceCulture);
            }
        }
        
        internal static string sendcommandupdate1 {
            get {
                return ResourceManager.GetString("sendcommandupdate1", resourceCulture);
            }
        }
        
        internal static string sendcommandupdate2 {
            get {
                return ResourceManager.GetString("sendcommandupdate2", resourceCulture);
            }
        }
        
        internal static string sendingcommand {
            get {
                return ResourceManager.GetString("sendingcommand", resourceCulture);
            }
        }
        
        internal static string sendingcommand1 {
            get {
                return ResourceManager.GetString("sendingcommand1", resourceCulture);
            }
        }
        
        internal static string sendingcommand2 {
            get {
                return ResourceManager.GetString("sendingcommand2", resourceCulture);
            }
        }
        
        internal static string sendingcommandapplyconfiguration {
            get {
                return ResourceManager.GetString("sendingcommandapplyconfiguration", resourceCulture);
            }
        }
        
        internal static string sendingcommandapplyconfiguration1 {
            get {
                return ResourceManager.GetString("sendingcommandapplyconfiguration1", resourceCulture);
            }
        }
        
        internal static string sendingcommandapplyconfiguration2 {
            get {
                return ResourceManager.GetString("sendingcommandapplyconfiguration2", resourceCulture);
            }
        }
        
        internal static string sendingcommanddatetime {
            get {
                return ResourceManager.GetString("sendingcommanddatetime", resourceCulture);
            }
        }
        
        internal static string sendingcommanddatetime1 {
            get {
                return ResourceManager.GetString("sendingcommanddatetime1", resourceCulture);
            }
        }
        
        internal static string sendingcommanddatetime2 {
            get {
                return ResourceManager.GetString("sendingcommanddatetime2", resourceCulture);
            }
        }
        
        internal static string sendingcommanddbdelete {
            get {
                return ResourceManager.GetString("sendingcommanddbdelete", resourceCulture);
            }
        }
        
        internal static string sendingcommanddbdelete1 {
            get {
                return ResourceManager.GetString("sendingcommanddbdelete1", resourceCulture);
            }
        }
        
        internal static string sendingcommanddbdelete2 {
            get {
                return ResourceManager.GetString("sendingcommanddbdelete2", resourceCulture);
            }
        }
        
        internal static string sendingcommanddeviceinformation {
            get {
                return ResourceManager.GetString("sendingcommanddeviceinformation", resourceCulture);
            }
        }
        
        internal static string sendingcommanddeviceinformation1 {
            get {
                return ResourceManager.GetString("sendingcommanddeviceinformation1", resourceCulture);
            }
        }
        
        internal static string sendingcommanddeviceinformation2 {
            get {
                return ResourceManager.GetString("sendingcommanddeviceinformation2", resourceCulture);
            }
        }
        
        internal static string sendingcommandget_gen_log {
            get {
                return ResourceManager.GetString("sendingcommandget_gen_log", resourceCulture);
            }
        }
        
        internal static string sendingcommandget_gen_log1 {
            get {
                return ResourceManager.GetString("sendingcommandget_gen_log1", resourceCulture);
            }
        }
        
        internal static string sendingcommandget_gen_log2 {
            get {
                return ResourceManager.GetString("sendingcommandget_gen_log2", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetcustomization {
            get {
                return ResourceManager.GetString("sendingcommandgetcustomization", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetcustomization1 {
            get {
                return ResourceManager.GetString("sendingcommandgetcustomization1", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetcustomization2 {
            get {
                return ResourceManager.GetString("sendingcommandgetcustomization2", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetdeviceapplicationinformation {
            get {
                return ResourceManager.GetString("sendingcommandgetdeviceapplicationinformation", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetdeviceapplicationinformation1 {
            get {
                return ResourceManager.GetString("sendingcommandgetdeviceapplicationinformation1", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetdeviceapplicationinformation2 {
            get {
                return ResourceManager.GetString("sendingcommandgetdeviceapplicationinformation2", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetlog {
            get {
                return ResourceManager.GetString("sendingcommandgetlog", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetlog1 {
            get {
                return ResourceManager.GetString("sendingcommandgetlog1", resourceCulture);
            }
        }
        
        internal static string sendingcommandgetlog2 {
            get {
                return ResourceManager.GetString("sendingcommandgetlog2", resourceCulture);
            }
        }
        
        internal static string sendingcommandIPCONFIG {
            get {
                return ResourceManager.GetString("sendingcommandIPCONFIG", resourceCulture);
            }
        }
        
        internal static string sendingcommandIPCONFIG1 {
            get {
                return ResourceManager.GetString("sendingcommandIPCONFIG1", resourceCulture);
            }
        }
        
        internal static string sendingcommandIPCONFIG2 {
            get {
                return ResourceManager.GetString("sendingcommandIPCONFIG2", resourceCulture);
            }
        }
        
        internal static string sendingcommandpacket_diagnostics {
            get {
                return ResourceManager.GetString("sendingcommandpacket_diagnostics", resourceCulture);
            }
        }
        
        internal static string sendingcommandpacket_diagnostics1 {
            get {
                return ResourceManager.GetString("sendingcommandpacket_diagnostics1", resourceCulture);
            }
        }
        
        internal static string sendingcommandpacket_diagnostics2 {
            get {
                return ResourceManager.GetString("sendingcommandpacket_diagnostics2", resourceCulture);
            }
        }
        
        internal static string sendingcommandrestart {
            get {
                return ResourceManager.GetString("sendingcommandrestart", resourceCulture);
            }
        }
        
        internal static string sendingcommandrestart1 {
            get {
                return ResourceManager.GetString("sendingcommandrestart1", resourceCulture);
            }
        }
        
        internal static string sendingcommandrestart2 {
            get {
                return ResourceManager.GetString("sendingcommandrestart2", resourceCulture);
            }
        }
        
        internal static string sendingcommandstart_gen_log {
            get {
                return ResourceManager.GetString("sendingcommandstart_gen_log", resourceCulture);
            }
        }
        
        internal static string sendingcommandstart_gen_log1 {
            get {
                return ResourceManager.GetString("sendingcommandstart_gen_log1", resourceCulture);
            }
        }
        
        internal static string sendingcommandstart_gen_log2 {
            get {
                return ResourceManager.GetString("sendingcommandstart_gen_log2", resourceCulture);
            }
        }
        
        internal static string sendingcommandstartfirmware {
            get {
                return ResourceManager.GetString("sendingcommandstartfirmware", resourceCulture);
            }
        }
        
        internal static string sendingcommandstartfirmware1 {
            get {
                return ResourceManager.GetString("sendingcommandstartfirmware1", resourceCulture);
            }
        }
        
        internal static string sendingcommandstartfirmware2 {
            get {
                return ResourceManager.GetString("sendingcommandstartfirmware2", resourceCulture);
            }
        }
        
        internal static string sendingcommandstopfirmware {
            get {
                return ResourceManager.GetString("sendingcommandstopfirmware", resourceCulture);
            }
        }
        
        internal static string sendingcommandstopfirmware1 {
            get {
                return ResourceManager.GetString("sendingcommandstopfirmware1", resourceCulture);
            }
        }
        
        internal static string sendingcommandstopfirmware2 {
            get {
                return ResourceManager.GetString("sendingcommandstopfirmware2", resourceCulture);
            }
        }
        
        internal static string sendingcommandtimezone {
            get {
                return ResourceManager.GetString("sendingcommandtimezone", resourceCulture);
            }
        }
        
        internal static string sendingcommandtimezone1 {
            get {
                return ResourceManager.GetString("sendingcommandtimezone1", resourceCulture);
            }
        }
        
        internal static string sendingcommandtimezone2 {
            get {
                return ResourceManager.GetString("sendingcommandtimezone2", resourceCulture);
            }
        }
        
        internal static string sendingcommandupdate {
            get {
                return ResourceManager.GetString("sendingcommandupdate", resourceCulture);
            }
        }
        
        internal static string sendingcommandupdate1 {
            get {
                return ResourceManager.GetString("sendingcommandupdate1", resourceCulture);
            }
        }
        
        internal static string sendingcommandupdate2 {
            get {
                return ResourceManager.GetString("sendingcommandupdate2", resourceCulture);
            }
        }
        
        internal static string sendingcommandupload {
            get {
                return ResourceManager.GetString("sendingcommandupload", resourceCulture);
            }
        }
        
        internal static string sendingcommandupload1 {
            get {
                return ResourceManager.GetString("sendingcommandupload1", resourceCulture);
            }
        }
        
        internal static string sendingcommandupload2 {
            get {
                return ResourceManager.GetString("sendingcommandupload2", resourceCulture);
            }
        }
        
        internal static string sendingcommandversioninfo {
            get {
                return ResourceManager.GetString("sendingcommandversioninfo", resourceCulture);
            }
        }
        
        internal static string sendingcommandversioninfo1 {
            get {
                return ResourceManager.GetString("sendingcommandversioninfo1", resourceCulture);
            }
        }
        
        internal static string sendingcommandversioninfo2 {
            get {
                return ResourceManager.GetString("sendingcommandversioninfo2", resourceCulture);
            }
        }
        
        internal static string sendingfailed {
            get {
                return ResourceManager.GetString("sendingfailed", resourceCulture);
            }
        }
        
        internal static string sendingfailed1 {
            get {
                return ResourceManager.GetString("sendingfailed1", resourceCulture);
            }
        }
        
        internal static string sendingfailed2 {
            get {
                return ResourceManager.GetString("sendingfailed2", resourceCulture);
            }
        }
        
        internal static string sendingfile {
            get {
                return ResourceManager.GetString("sendingfile", resourceCulture);
            }
        }
        
        internal static string sendingfile1 {
            get {
                return ResourceManager.GetString("sendingfile1", resourceCulture);
            }
        }
        
        internal static string sendingfile2 {
            get {
                return ResourceManager.GetString("sendingfile2", resourceCulture);
            }
        }
        
        internal static string sendingfileinformation {
            get {
                return ResourceManager.GetString("sendingfileinformation", resourceCulture);
            }
        }
        
        internal static string sendingfileinformation1 {
            get {
                return ResourceManager.GetString("sendingfileinformation1", resourceCulture);
            }
        }
        
        internal static string sendingfileinformation2 {
            get {
                return ResourceManager.GetString("sendingfileinformation2", resourceCulture);
            }
        }
        
        internal static string sendingloginformation {
            get {
                return ResourceManager.GetString("sendingloginformation", resourceCulture);
            }
        }
        
        internal static string sendingloginformation1 {
            get {
                return ResourceManager.GetString("sendingloginformation1", resourceCulture);
            }
        }
        
        internal static string sendingloginformation2 {
            get {
                return ResourceManager.GetString("sendingloginformation2", resourceCulture);
            }
        }
        
        internal static string sendingmessage {
            get {
                return ResourceManager.GetString("sendingmessage", resourceCulture);
            }
        }
        
        internal static string sendingmessage1 {
            get {
                return ResourceManager.GetString("sendingmessage1", resourceCulture);
            }
        }
        
        internal static string sendingmessage2 {
            get {
                return ResourceManager.GetString("sendingmessage2", resourceCulture);
            }
        }
        
        internal static string sendingmessagetype {
            get {
                return ResourceManager.GetString("sendingmessagetype", resourceCulture);
            }
        }
        
        internal static string sendingmessagetype1 {
            get {
                return ResourceManager.GetString("sendingmessagetype1", resourceCulture);
            }
        }
        
        internal static string sendingmessagetype2 {
            get {
                return ResourceManager.GetString("sendingmessagetype2", resourceCulture);
            }
        }
        
        internal static string sendingmulticastinformation {
            get {
                return ResourceManager.GetString("sendingmulticastinformation", resourceCulture);
            }
        }
        
        internal static string sendingmulticastinformation1 {
            get {
                return ResourceManager.GetString("sendingmulticastinformation1", resourceCulture);
            }
        }
        
        internal static string sendingmulticastinformation2 {
            get {
                return ResourceManager.GetString("sendingmulticastinformation2", resourceCulture);
            }
        }
        
        internal static string sendingsms {
            get {
                return ResourceManager.GetString("sendingsms", resourceCulture);
            }
        }
        
        internal static string sendingsms1 {
            get {
                return ResourceManager.GetString("sendingsms1", resourceCulture);
            }
        }
        
        internal static string sendingsms2 {
            get {
                return ResourceManager.GetString("sendingsms2", resourceCulture);
            }
        }
        
        internal static string sendingstartcommand {
            get {
                return ResourceManager.GetString("sendingstartcommand", resourceCulture);
            }
        }
        
        internal static string sendingstartcommand1 {
            get {
                return ResourceManager.GetString("sendingstartcommand1", resourceCulture);
            }
        }
        
        internal static string sendingstartcommand2 {
            get {
                return ResourceManager.GetString("sendingstartcommand2", resourceCulture);
            }
        }
        
        internal static string sendingthemassagetype {
            get {
                return ResourceManager.GetString("sendingthemassagetype", resourceCulture);
            }
        }
        
        internal static string sendingthemassagetype1 {
            get {
                return ResourceManager.GetString("sendingthemassagetype1", resourceCulture);
            }
        }
        
        internal static string sendingthemassagetype2 {
            get {
                return ResourceManager.GetString("sendingthemassagetype2", resourceCulture);
            }
        }
        
        internal static string sendingthemessagetype {
            get {
                return ResourceManager.GetString("sendingthemessagetype", resourceCulture);
            }
        }
        
        internal static string sendingthemessagetype1 {
            get {
                return ResourceManager.GetString("sendingthemessagetype1", resourceCulture);
            }
        }
        
        internal static string sendingthemessagetype2 {
            get {
                return ResourceManager.GetString("sendingthemessagetype2", resourceCulture);
            }
        }
        
        internal static string sendingtimezonedetails {
            get {
                return ResourceManager.GetString("sendingtimezonedetails", resourceCulture);
            }
        }
        
        internal static string sendingtimezonedetails1 {
            get {
                return ResourceManager.GetString("sendingtimezonedetails1", resourceCulture);
            }
        }
        
        internal static string sendingtimezonedetails2 {
            get {
                return ResourceManager.GetString("sendingtimezonedetails2", resourceCulture);
            }
        }
        
        internal static string sendsinglesmsfailed {
            get {
                return ResourceManager.GetString("sendsinglesmsfailed", resourceCulture);
            }
        }
        
        internal static string sendsinglesmsfailed1 {
            get {
                return ResourceManager.GetString("sendsinglesmsfailed1", resourceCulture);
            }
        }
        
        internal static string sendsinglesmsfailed2 {
            get {
                return ResourceManager.GetString("sendsinglesmsfailed2", resourceCulture);
            }
        }
        
        internal static string sendsinglesmsfailedstep1atfailed {
            get {
                return ResourceManager.GetString("sendsinglesmsfailedstep1atfailed", resourceCulture);
            }
        }
        
        internal static string sendsinglesmsfailedstep1atfailed1 {
            get {
                return ResourceManager.GetString("sendsinglesmsfailedstep1atfailed1", resourceCulture);
            }
        }
        
        internal static string sendsinglesmsfailedstep1atfailed2 {
            get {
                return ResourceManager.GetString("sendsinglesmsfailedstep1atfailed2", resourceCulture);
            }
        }
        
        internal static string sendsms {
            get {
                return ResourceManager.GetString("sendsms", resourceCulture);
            }
        }
        
        internal static string sendsms1 {
            get {
                return ResourceManager.GetString("sendsms1", resourceCulture);
            }
        }
        
        internal static string sendsms2 {
            get {
                return ResourceManager.GetString("sendsms2", resourceCulture);
            }
        }
        
        internal static string sendsmsexception {
            get {
                return ResourceManager.GetString("sendsmsexception", resourceCulture);
            }
        }
        
        internal static string sendsmsexception1 {
            get {
                return ResourceManager.GetString("sendsmsexception1", resourceCulture);
            }
        }
        
        internal static string sendsmsexception2 {
            get {
                return ResourceManager.GetString("sendsmsexception2", resourceCulture);
            }
        }
        
        internal static string sendsmsfailed {
            get {
                return ResourceManager.GetString("sendsmsfailed", resourceCulture);
            }
        }
        
        internal static string sendsmsfailed1 {
            get {
                return ResourceManager.GetString("sendsmsfailed1", resourceCulture);
            }
        }
        
        internal static string sendsmsfailed2 {
            get {
                return ResourceManager.GetString("sendsmsfailed2", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep1atfailed {
            get {
                return ResourceManager.GetString("sendsmsfailedstep1atfailed", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep1atfailed1 {
            get {
                return ResourceManager.GetString("sendsmsfailedstep1atfailed1", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep1atfailed2 {
            get {
                return ResourceManager.GetString("sendsmsfailedstep1atfailed2", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep2atcmgffailed {
            get {
                return ResourceManager.GetString("sendsmsfailedstep2atcmgffailed", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep2atcmgffailed1 {
            get {
                return ResourceManager.GetString("sendsmsfailedstep2atcmgffailed1", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep2atcmgffailed2 {
            get {
                return ResourceManager.GetString("sendsmsfailedstep2atcmgffailed2", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep3atcmgwfailed {
            get {
                return ResourceManager.GetString("sendsmsfailedstep3atcmgwfailed", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep3atcmgwfailed1 {
            get {
                return ResourceManager.GetString("sendsmsfailedstep3atcmgwfailed1", resourceCulture);
            }
        }
        
        internal static string sendsmsfailedstep3atcmgwfailed2 {
            get {
                return ResourceManager.GetString("sendsmsfailedstep3atcmgwfailed2", resourceCulture);
            }
        }
        
        internal static string sendtheinterfacedetails {
            get {
                return ResourceManager.GetString("sendtheinterfacedetails", resourceCulture);
            }
        }
        
        internal static string sendtheinterfacedetails1 {
            get {
                return ResourceManager.GetString("sendtheinterfacedetails1", resourceCulture);
            }
        }
        
        internal static string sendtheinterfacedetails2 {
            get {
                return ResourceManager.GetString("sendtheinterfacedetails2", resourceCulture);
            }
        }
        
        internal static string sendtheteaminginterfacedetails {
            get {
                return ResourceManager.GetString("sendtheteaminginterfacedetails", resourceCulture);
            }
        }
        
        internal static string sendtheteaminginterfacedetails1 {
            get {
                return ResourceManager.GetString("sendtheteaminginterfacedetails1", resourceCulture);
            }
        }
        
        internal static string sendtheteaminginterfacedetails2 {
            get {
                return ResourceManager.GetString("sendtheteaminginterfacedetails2", resourceCulture);
            }
        }
        
        internal static string sequenceslikeqandtnotallowed {
            get {
                return ResourceManager.GetString("sequenceslikeqandtnotallowed", resourceCulture);
            }
        }
        
        internal static string sequenceslikeqandtnotallowed1 {
            get {
                return ResourceManager.GetString("sequenceslikeqandtnotallowed1", resourceCulture);
            }
        }
        
        internal static string sequenceslikeqandtnotallowed2 {
            get {
                return ResourceManager.GetString("sequenceslikeqandtnotallowed2", resourceCulture);
            }
        }
        
        internal static string serverip {
            get {
                return ResourceManager.GetString("serverip", resourceCulture);
            }
        }
        
        internal static string serverip1 {
            get {
                return ResourceManager.GetString("serverip1", resourceCulture);
            }
        }
        
        internal static string serverip2 {
            get {
                return ResourceManager.GetString("serverip2", resourceCulture);
            }
        }
        
        internal static string setpreference {
            get {
                return ResourceManager.GetString("setpreference", resourceCulture);
            }
        }
        
        internal static string setpreference1 {
            get {
                return ResourceManager.GetString("setpreference1", resourceCulture);
            }
        }
        
        internal static string setpreference2 {
            get {
                return ResourceManager.GetString("setpreference2", resourceCulture);
            }
        }
        
        internal static string settime {
            get {
                return ResourceManager.GetString("settime", resourceCulture);
            }
        }
        
        internal static string settime1 {
            get {
                return ResourceManager.GetString("settime1", resourceCulture);
            }
        }
        
        internal static string settime2 {
            get {
                return ResourceManager.GetString("settime2", resourceCulture);
            }
        }
        
        internal static string settimezone {
            get {
                return ResourceManager.GetString("settimezone", resourceCulture);
            }
        }
        
        internal static string settimezone1 {
            get {
                return ResourceManager.GetString("settimezone1", resourceCulture);
            }
        }
        
        internal static string settimezone2 {
            get {
                return ResourceManager.GetString("settimezone2", resourceCulture);
            }
        }
        
        internal static string settingdateandtime {
            get {
                return ResourceManager.GetString("settingdateandtime", resourceCulture);
            }
        }
        
        internal static string settingdateandtime1 {
            get {
                return ResourceManager.GetString("settingdateandtime1", resourceCulture);
            }
        }
        
        internal static string settingdateandtime2 {
            get {
                return ResourceManager.GetString("settingdateandtime2", resourceCulture);
            }
        }
        
        internal static string settingtimezone {
            get {
                return ResourceManager.GetString("settingtimezone", resourceCulture);
            }
        }
        
        internal static string settingtimezone1 {
            get {
                return ResourceManager.GetString("settingtimezone1", resourceCulture);
            }
        }
        
        internal static string settingtimezone2 {
            get {
                return ResourceManager.GetString("settingtimezone2", resourceCulture);
            }
        }
        
        internal static string shiftoperation {
            get {
                return ResourceManager.GetString("shiftoperation", resourceCulture);
            }
        }
        
        internal static string shiftoperation1 {
            get {
                return ResourceManager.GetString("shiftoperation1", resourceCulture);
            }
        }
        
        internal static string shiftoperation2 {
            get {
                return ResourceManager.GetString("shiftoperation2", resourceCulture);
            }
        }
        
        internal static string shouldbe {
            get {
                return ResourceManager.GetString("shouldbe", resourceCulture);
            }
        }
        
        internal static string shouldbe1 {
            get {
                return ResourceManager.GetString("shouldbe1", resourceCulture);
            }
        }
        
        internal static string shouldbe2 {
            get {
                return ResourceManager.GetString("shouldbe2", resourceCulture);
            }
        }
        
        internal static string shouldbea {
            get {
                return ResourceManager.GetString("shouldbea", resourceCulture);
            }
        }
        
        internal static string shouldbea1 {
            get {
                return ResourceManager.GetString("shouldbea1", resourceCulture);
            }
        }
        
        internal static string shouldbea2 {
            get {
                return ResourceManager.GetString("shouldbea2", resourceCulture);
            }
        }
        
        internal static string shouldbeginwithoranalphabet {
            get {
                return ResourceManager.GetString("shouldbeginwithoranalphabet", resourceCulture);
            }
        }
        
        internal static string shouldbeginwithoranalphabet1 {
            get {
                return ResourceManager.GetString("shouldbeginwithoranalphabet1", resourceCulture);
            }
        }
        
        internal static string shouldbeginwithoranalphabet2 {
            get {
                return ResourceManager.GetString("shouldbeginwithoranalphabet2", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween0127 {
            get {
                return ResourceManager.GetString("shouldbeinbetween0127", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween01271 {
            get {
                return ResourceManager.GetString("shouldbeinbetween01271", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween01272 {
            get {
                return ResourceManager.GetString("shouldbeinbetween01272", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween0255 {
            get {
                return ResourceManager.GetString("shouldbeinbetween0255", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween02551 {
            get {
                return ResourceManager.GetString("shouldbeinbetween02551", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween02552 {
            get {
                return ResourceManager.GetString("shouldbeinbetween02552", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween145characters {
            get {
                return ResourceManager.GetString("shouldbeinbetween145characters", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween145characters1 {
            get {
                return ResourceManager.GetString("shouldbeinbetween145characters1", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween145characters2 {
            get {
                return ResourceManager.GetString("shouldbeinbetween145characters2", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween225characters {
            get {
                return ResourceManager.GetString("shouldbeinbetween225characters", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween225characters1 {
            get {
                return ResourceManager.GetString("shouldbeinbetween225characters1", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween225characters2 {
            get {
                return ResourceManager.GetString("shouldbeinbetween225characters2", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween825characters {
            get {
                return ResourceManager.GetString("shouldbeinbetween825characters", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween825characters1 {
            get {
                return ResourceManager.GetString("shouldbeinbetween825characters1", resourceCulture);
            }
        }
        
        internal static string shouldbeinbetween825characters2 {
            get {
                return ResourceManager.GetString("shouldbeinbetween825characters2", resourceCulture);
            }
        }
        
        internal static string shouldbemasterorslave {
            get {
                return ResourceManager.GetString("shouldbemasterorslave", resourceCulture);
            }
        }
        
        internal static string shouldbemasterorslave1 {
            get {
                return ResourceManager.GetString("shouldbemasterorslave1", resourceCulture);
            }
        }
        
        internal static string shouldbemasterorslave2 {
            get {
                return ResourceManager.GetString("shouldbemasterorslave2", resourceCulture);
            }
        }
        
        internal static string shouldbeuniqueamongtheinterfaces {
            get {
                return ResourceManager.GetString("shouldbeuniqueamongtheinterfaces", resourceCulture);
            }
        }
        
        internal static string shouldbeuniqueamongtheinterfaces1 {
            get {
                return ResourceManager.GetString("shouldbeuniqueamongtheinterfaces1", resourceCulture);
            }
        }
        
        internal static string shouldbeuniqueamongtheinterfaces2 {
            get {
                return ResourceManager.GetString("shouldbeuniqueamongtheinterfaces2", resourceCulture);
            }
        }
    }
}
