namespace EasyConnect {
    internal partial class Resource {
        
        internal static string pleaseconfigurefeedbackaddress1 {
            get {
                return ResourceManager.GetString("pleaseconfigurefeedbackaddress1", resourceCulture);
            }
        }
        
        internal static string pleaseconfigurefeedbackaddress2 {
            get {
                return ResourceManager.GetString("pleaseconfigurefeedbackaddress2", resourceCulture);
            }
        }
        
        internal static string pleaseconfigureserveripvalueforserver {
            get {
                return ResourceManager.GetString("pleaseconfigureserveripvalueforserver", resourceCulture);
            }
        }
        
        internal static string pleaseconfigureserveripvalueforserver1 {
            get {
                return ResourceManager.GetString("pleaseconfigureserveripvalueforserver1", resourceCulture);
            }
        }
        
        internal static string pleaseconfigureserveripvalueforserver2 {
            get {
                return ResourceManager.GetString("pleaseconfigureserveripvalueforserver2", resourceCulture);
            }
        }
        
        internal static string pleaseconfiguresmsportsettings {
            get {
                return ResourceManager.GetString("pleaseconfiguresmsportsettings", resourceCulture);
            }
        }
        
        internal static string pleaseconfiguresmsportsettings1 {
            get {
                return ResourceManager.GetString("pleaseconfiguresmsportsettings1", resourceCulture);
            }
        }
        
        internal static string pleaseconfiguresmsportsettings2 {
            get {
                return ResourceManager.GetString("pleaseconfiguresmsportsettings2", resourceCulture);
            }
        }
        
        internal static string pleaseconfigurethefeedbackaddresstoproceed {
            get {
                return ResourceManager.GetString("pleaseconfigurethefeedbackaddresstoproceed", resourceCulture);
            }
        }
        
        internal static string pleaseconfigurethefeedbackaddresstoproceed1 {
            get {
                return ResourceManager.GetString("pleaseconfigurethefeedbackaddresstoproceed1", resourceCulture);
            }
        }
        
        internal static string pleaseconfigurethefeedbackaddresstoproceed2 {
            get {
                return ResourceManager.GetString("pleaseconfigurethefeedbackaddresstoproceed2", resourceCulture);
            }
        }
        
        internal static string pleaseconfirmthatthegatewaymodelis {
            get {
                return ResourceManager.GetString("pleaseconfirmthatthegatewaymodelis", resourceCulture);
            }
        }
        
        internal static string pleaseconfirmthatthegatewaymodelis1 {
            get {
                return ResourceManager.GetString("pleaseconfirmthatthegatewaymodelis1", resourceCulture);
            }
        }
        
        internal static string pleaseconfirmthatthegatewaymodelis2 {
            get {
                return ResourceManager.GetString("pleaseconfirmthatthegatewaymodelis2", resourceCulture);
            }
        }
        
        internal static string pleasedefinethecomboboxrangeof {
            get {
                return ResourceManager.GetString("pleasedefinethecomboboxrangeof", resourceCulture);
            }
        }
        
        internal static string pleasedefinethecomboboxrangeof1 {
            get {
                return ResourceManager.GetString("pleasedefinethecomboboxrangeof1", resourceCulture);
            }
        }
        
        internal static string pleasedeleteitusingdbdeleteoption {
            get {
                return ResourceManager.GetString("pleasedeleteitusingdbdeleteoption", resourceCulture);
            }
        }
        
        internal static string pleasedeleteitusingdbdeleteoption1 {
            get {
                return ResourceManager.GetString("pleasedeleteitusingdbdeleteoption1", resourceCulture);
            }
        }
        
        internal static string pleasedeleteitusingdbdeleteoption2 {
            get {
                return ResourceManager.GetString("pleasedeleteitusingdbdeleteoption2", resourceCulture);
            }
        }
        
        internal static string pleasedeselectrow {
            get {
                return ResourceManager.GetString("pleasedeselectrow", resourceCulture);
            }
        }
        
        internal static string pleasedeselectrow1 {
            get {
                return ResourceManager.GetString("pleasedeselectrow1", resourceCulture);
            }
        }
        
        internal static string pleasedeselectrow2 {
            get {
                return ResourceManager.GetString("pleasedeselectrow2", resourceCulture);
            }
        }
        
        internal static string pleasedeselectthediagnosticpointordbfrpoint {
            get {
                return ResourceManager.GetString("pleasedeselectthediagnosticpointordbfrpoint", resourceCulture);
            }
        }
        
        internal static string pleasedeselectthediagnosticpointordbfrpoint1 {
            get {
                return ResourceManager.GetString("pleasedeselectthediagnosticpointordbfrpoint1", resourceCulture);
            }
        }
        
        internal static string pleasedeselectthediagnosticpointordbfrpoint2 {
            get {
                return ResourceManager.GetString("pleasedeselectthediagnosticpointordbfrpoint2", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectallonlinemonitoringwindows {
            get {
                return ResourceManager.GetString("pleasedisconnectallonlinemonitoringwindows", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectallonlinemonitoringwindows1 {
            get {
                return ResourceManager.GetString("pleasedisconnectallonlinemonitoringwindows1", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectallonlinemonitoringwindows2 {
            get {
                return ResourceManager.GetString("pleasedisconnectallonlinemonitoringwindows2", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectmrtuonlinemonitoringforviewingsyncdbmonitor {
            get {
                return ResourceManager.GetString("pleasedisconnectmrtuonlinemonitoringforviewingsyncdbmonitor", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectmrtuonlinemonitoringforviewingsyncdbmonitor1 {
            get {
                return ResourceManager.GetString("pleasedisconnectmrtuonlinemonitoringforviewingsyncdbmonitor1", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectmrtuonlinemonitoringforviewingsyncdbmonitor2 {
            get {
                return ResourceManager.GetString("pleasedisconnectmrtuonlinemonitoringforviewingsyncdbmonitor2", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectonlinewindowbeforeselectingdesignview {
            get {
                return ResourceManager.GetString("pleasedisconnectonlinewindowbeforeselectingdesignview", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectonlinewindowbeforeselectingdesignview1 {
            get {
                return ResourceManager.GetString("pleasedisconnectonlinewindowbeforeselectingdesignview1", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectonlinewindowbeforeselectingdesignview2 {
            get {
                return ResourceManager.GetString("pleasedisconnectonlinewindowbeforeselectingdesignview2", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectthefrtuonlineviewinthedevice {
            get {
                return ResourceManager.GetString("pleasedisconnectthefrtuonlineviewinthedevice", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectthefrtuonlineviewinthedevice1 {
            get {
                return ResourceManager.GetString("pleasedisconnectthefrtuonlineviewinthedevice1", resourceCulture);
            }
        }
        
        internal static string pleasedisconnectthefrtuonlineviewinthedevice2 {
            get {
                return ResourceManager.GetString("pleasedisconnectthefrtuonlineviewinthedevice2", resourceCulture);
            }
        }
        
        internal static string pleaseenabledatalogginginthesettingsprotocolconfigurationeventsandalarmssettingstoconfigureeventsandalarms {
            get {
                return ResourceManager.GetString("pleaseenabledatalogginginthesettingsprotocolconfigurationeventsandalarmssettingstoconfigureeventsandalarms", resourceCulture);
            }
        }
        
        internal static string pleaseenabledatalogginginthesettingsprotocolconfigurationeventsandalarmssettingstoconfigureeventsandalarms1 {
            get {
                return ResourceManager.GetString("pleaseenabledatalogginginthesettingsprotocolconfigurationeventsandalarmssettingstoconfigureeventsandalarms1", resourceCulture);
            }
        }
        
        internal static string pleaseenabledatalogginginthesettingsprotocolconfigurationeventsandalarmssettingstoconfigureeventsandalarms2 {
            get {
                return ResourceManager.GetString("pleaseenabledatalogginginthesettingsprotocolconfigurationeventsandalarmssettingstoconfigureeve" +
                        "ntsandalarms2", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtoaddauthenticationuser {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtoaddauthenticationuser", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtoaddauthenticationuser1 {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtoaddauthenticationuser1", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtoaddauthenticationuser2 {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtoaddauthenticationuser2", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtodeleteauthenticationuser {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtodeleteauthenticationuser", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtodeleteauthenticationuser1 {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtodeleteauthenticationuser1", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtodeleteauthenticationuser2 {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtodeleteauthenticationuser2", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtomodifyauthenticationuser {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtomodifyauthenticationuser", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtomodifyauthenticationuser1 {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtomodifyauthenticationuser1", resourceCulture);
            }
        }
        
        internal static string pleaseenablednpsecureauthenticationtomodifyauthenticationuser2 {
            get {
                return ResourceManager.GetString("pleaseenablednpsecureauthenticationtomodifyauthenticationuser2", resourceCulture);
            }
        }
        
        internal static string pleaseenablelogictoconfigurelogicsettings {
            get {
                return ResourceManager.GetString("pleaseenablelogictoconfigurelogicsettings", resourceCulture);
            }
        }
        
        internal static string pleaseenablelogictoconfigurelogicsettings1 {
            get {
                return ResourceManager.GetString("pleaseenablelogictoconfigurelogicsettings1", resourceCulture);
            }
        }
        
        internal static string pleaseenablelogictoconfigurelogicsettings2 {
            get {
                return ResourceManager.GetString("pleaseenablelogictoconfigurelogicsettings2", resourceCulture);
            }
        }
        
        internal static string pleaseenter120charactersforiedname {
            get {
                return ResourceManager.GetString("pleaseenter120charactersforiedname", resourceCulture);
            }
        }
        
        internal static string pleaseenter120charactersforiedname1 {
            get {
                return ResourceManager.GetString("pleaseenter120charactersforiedname1", resourceCulture);
            }
        }
        
        internal static string pleaseenter120charactersforiedname2 {
            get {
                return ResourceManager.GetString("pleaseenter120charactersforiedname2", resourceCulture);
            }
        }
        
        internal static string pleaseentera {
            get {
                return ResourceManager.GetString("pleaseentera", resourceCulture);
            }
        }
        
        internal static string pleaseentera1 {
            get {
                return ResourceManager.GetString("pleaseentera1", resourceCulture);
            }
        }
        
        internal static string pleaseentera2 {
            get {
                return ResourceManager.GetString("pleaseentera2", resourceCulture);
            }
        }
        
        internal static string pleaseenteradecimalvalueforthedeadbandof {
            get {
                return ResourceManager.GetString("pleaseenteradecimalvalueforthedeadbandof", resourceCulture);
            }
        }
        
        internal static string pleaseenteradecimalvalueforthedeadbandof1 {
            get {
                return ResourceManager.GetString("pleaseenteradecimalvalueforthedeadbandof1", resourceCulture);
            }
        }
        
        internal static string pleaseenteradecimalvalueforthedeadbandof2 {
            get {
                return ResourceManager.GetString("pleaseenteradecimalvalueforthedeadbandof2", resourceCulture);
            }
        }
        
        internal static string pleaseenterafilename {
            get {
                return ResourceManager.GetString("pleaseenterafilename", resourceCulture);
            }
        }
        
        internal static string pleaseenterafilename1 {
            get {
                return ResourceManager.GetString("pleaseenterafilename1", resourceCulture);
            }
        }
        
        internal static string pleaseenterafilename2 {
            get {
                return ResourceManager.GetString("pleaseenterafilename2", resourceCulture);
            }
        }
        
        internal static string pleaseenteralphanumericcharactersforiedname {
            get {
                return ResourceManager.GetString("pleaseenteralphanumericcharactersforiedname", resourceCulture);
            }
        }
        
        internal static string pleaseenteralphanumericcharactersforiedname1 {
            get {
                return ResourceManager.GetString("pleaseenteralphanumericcharactersforiedname1", resourceCulture);
            }
        }
        
        internal static string pleaseenteralphanumericcharactersforiedname2 {
            get {
                return ResourceManager.GetString("pleaseenteralphanumericcharactersforiedname2", resourceCulture);
            }
        }
        
        internal static string pleaseenteranadmin1mobilenumber {
            get {
                return ResourceManager.GetString("pleaseenteranadmin1mobilenumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteranadmin1mobilenumber1 {
            get {
                return ResourceManager.GetString("pleaseenteranadmin1mobilenumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteranadmin1mobilenumber2 {
            get {
                return ResourceManager.GetString("pleaseenteranadmin1mobilenumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteranadmin2mobilenumber {
            get {
                return ResourceManager.GetString("pleaseenteranadmin2mobilenumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteranadmin2mobilenumber1 {
            get {
                return ResourceManager.GetString("pleaseenteranadmin2mobilenumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteranadmin2mobilenumber2 {
            get {
                return ResourceManager.GetString("pleaseenteranadmin2mobilenumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteranewpagename {
            get {
                return ResourceManager.GetString("pleaseenteranewpagename", resourceCulture);
            }
        }
        
        internal static string pleaseenteranewpagename1 {
            get {
                return ResourceManager.GetString("pleaseenteranewpagename1", resourceCulture);
            }
        }
        
        internal static string pleaseenteranewpagename2 {
            get {
                return ResourceManager.GetString("pleaseenteranewpagename2", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervalue {
            get {
                return ResourceManager.GetString("pleaseenteranintegervalue", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervalue1 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervalue1", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervalue11 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervalue11", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervalue12 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervalue12", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervalue2 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervalue2", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervalue3 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervalue3", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervaluebetween30and240 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervaluebetween30and240", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervaluebetween30and2401 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervaluebetween30and2401", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervaluebetween30and2402 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervaluebetween30and2402", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervaluefornumberofassociations {
            get {
                return ResourceManager.GetString("pleaseenteranintegervaluefornumberofassociations", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervaluefornumberofassociations1 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervaluefornumberofassociations1", resourceCulture);
            }
        }
        
        internal static string pleaseenteranintegervaluefornumberofassociations2 {
            get {
                return ResourceManager.GetString("pleaseenteranintegervaluefornumberofassociations2", resourceCulture);
            }
        }
        
        internal static string pleaseenteranotherfolder {
            get {
                return ResourceManager.GetString("pleaseenteranotherfolder", resourceCulture);
            }
        }
        
        internal static string pleaseenteranotherfolder1 {
            get {
                return ResourceManager.GetString("pleaseenteranotherfolder1", resourceCulture);
            }
        }
        
        internal static string pleaseenteranotherfolder2 {
            get {
                return ResourceManager.GetString("pleaseenteranotherfolder2", resourceCulture);
            }
        }
        
        internal static string pleaseenterapagename {
            get {
                return ResourceManager.GetString("pleaseenterapagename", resourceCulture);
            }
        }
        
        internal static string pleaseenterapagename1 {
            get {
                return ResourceManager.GetString("pleaseenterapagename1", resourceCulture);
            }
        }
        
        internal static string pleaseenterapagename2 {
            get {
                return ResourceManager.GetString("pleaseenterapagename2", resourceCulture);
            }
        }
        
        internal static string pleaseenterapositiveintegervalue {
            get {
                return ResourceManager.GetString("pleaseenterapositiveintegervalue", resourceCulture);
            }
        }
        
        internal static string pleaseenterapositiveintegervalue1 {
            get {
                return ResourceManager.GetString("pleaseenterapositiveintegervalue1", resourceCulture);
            }
        }
        
        internal static string pleaseenterapositiveintegervalue11 {
            get {
                return ResourceManager.GetString("pleaseenterapositiveintegervalue11", resourceCulture);
            }
        }
        
        internal static string pleaseenterapositiveintegervalue12 {
            get {
                return ResourceManager.GetString("pleaseenterapositiveintegervalue12", resourceCulture);
            }
        }
        
        internal static string pleaseenterapositiveintegervalue2 {
            get {
                return ResourceManager.GetString("pleaseenterapositiveintegervalue2", resourceCulture);
            }
        }
        
        internal static string pleaseenterapositiveintegervalue3 {
            get {
                return ResourceManager.GetString("pleaseenterapositiveintegervalue3", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalid {
            get {
                return ResourceManager.GetString("pleaseenteravalid", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalid1 {
            get {
                return ResourceManager.GetString("pleaseenteravalid1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalid2 {
            get {
                return ResourceManager.GetString("pleaseenteravalid2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidaddressfor {
            get {
                return ResourceManager.GetString("pleaseenteravalidaddressfor", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidaddressfor1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidaddressfor1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidaddressfor2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidaddressfor2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidadmin1mobilenumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidadmin1mobilenumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidadmin1mobilenumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidadmin1mobilenumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidadmin1mobilenumber2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidadmin1mobilenumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidadmin2mobilenumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidadmin2mobilenumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidadmin2mobilenumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidadmin2mobilenumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidadmin2mobilenumber2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidadmin2mobilenumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidchannelnumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidchannelnumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidchannelnumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidchannelnumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidchannelnumber2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidchannelnumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidcombinationofipaddressandsubnetmask {
            get {
                return ResourceManager.GetString("pleaseenteravalidcombinationofipaddressandsubnetmask", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidcombinationofipaddressandsubnetmask1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidcombinationofipaddressandsubnetmask1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidcombinationofipaddressandsubnetmask2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidcombinationofipaddressandsubnetmask2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaliddefaultxmlvaluebetweentherangesspecified {
            get {
                return ResourceManager.GetString("pleaseenteravaliddefaultxmlvaluebetweentherangesspecified", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaliddefaultxmlvaluebetweentherangesspecified1 {
            get {
                return ResourceManager.GetString("pleaseenteravaliddefaultxmlvaluebetweentherangesspecified1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidemailaddress {
            get {
                return ResourceManager.GetString("pleaseenteravalidemailaddress", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidemailaddress1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidemailaddress1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidemailaddress2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidemailaddress2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidintegernumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidintegernumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidintegernumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidintegernumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidintegernumberforstringlength {
            get {
                return ResourceManager.GetString("pleaseenteravalidintegernumberforstringlength", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidintegernumberforstringlength1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidintegernumberforstringlength1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidmobilenumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidmobilenumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidmobilenumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidmobilenumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidmobilenumber2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidmobilenumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidnodenumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidnodenumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidnodenumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidnodenumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidnodenumber2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidnodenumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidnumberbetween1100fornooffilesforrollback {
            get {
                return ResourceManager.GetString("pleaseenteravalidnumberbetween1100fornooffilesforrollback", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidnumberbetween11024formaxfilesize {
            get {
                return ResourceManager.GetString("pleaseenteravalidnumberbetween11024formaxfilesize", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidnumberformaxfileSize {
            get {
                return ResourceManager.GetString("pleaseenteravalidnumberformaxfileSize", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidnumberfornooffilesforrollback {
            get {
                return ResourceManager.GetString("pleaseenteravalidnumberfornooffilesforrollback", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidoffset {
            get {
                return ResourceManager.GetString("pleaseenteravalidoffset", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidoffset1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidoffset1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidoffset2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidoffset2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidpagename {
            get {
                return ResourceManager.GetString("pleaseenteravalidpagename", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidpagename1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidpagename1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidpagename2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidpagename2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidpassword {
            get {
                return ResourceManager.GetString("pleaseenteravalidpassword", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidpassword1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidpassword1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidpassword2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidpassword2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidphonenumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidphonenumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidphonenumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidphonenumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidphonenumber2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidphonenumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrevisionname {
            get {
                return ResourceManager.GetString("pleaseenteravalidrevisionname", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrevisionname1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidrevisionname1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrevisionname11 {
            get {
                return ResourceManager.GetString("pleaseenteravalidrevisionname11", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrevisionname12 {
            get {
                return ResourceManager.GetString("pleaseenteravalidrevisionname12", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrevisionname2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidrevisionname2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrevisionname3 {
            get {
                return ResourceManager.GetString("pleaseenteravalidrevisionname3", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrownumber {
            get {
                return ResourceManager.GetString("pleaseenteravalidrownumber", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrownumber1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidrownumber1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidrownumber2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidrownumber2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidstringindefaultxmlvaluewithlengthbetween1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidstringindefaultxmlvaluewithlengthbetween1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidstringindefaultxmlvaluewithlengthbetween11 {
            get {
                return ResourceManager.GetString("pleaseenteravalidstringindefaultxmlvaluewithlengthbetween11", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidsubnetaddress {
            get {
                return ResourceManager.GetString("pleaseenteravalidsubnetaddress", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidsubnetaddress1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidsubnetaddress1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidsubnetaddress2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidsubnetaddress2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidtextascnro {
            get {
                return ResourceManager.GetString("pleaseenteravalidtextascnro", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidtextascnro1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidtextascnro1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidtextascnro2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidtextascnro2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidvpnipforthedevice {
            get {
                return ResourceManager.GetString("pleaseenteravalidvpnipforthedevice", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidvpnipforthedevice1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidvpnipforthedevice1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidvpnipforthedevice2 {
            get {
                return ResourceManager.GetString("pleaseenteravalidvpnipforthedevice2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidxmldisplayvaluevaluescannotbenulloremptyinthetable {
            get {
                return ResourceManager.GetString("pleaseenteravalidxmldisplayvaluevaluescannotbenulloremptyinthetable", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalidxmldisplayvaluevaluescannotbenulloremptyinthetable1 {
            get {
                return ResourceManager.GetString("pleaseenteravalidxmldisplayvaluevaluescannotbenulloremptyinthetable1", resourceCulture);
            }
        }
    }
}
