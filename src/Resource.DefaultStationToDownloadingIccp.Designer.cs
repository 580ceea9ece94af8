namespace EasyConnect {
    internal partial class Resource {
        
        internal static string defaultstation {
            get {
                return ResourceManager.GetString("defaultstation", resourceCulture);
            }
        }
        
        internal static string defaultstation1 {
            get {
                return ResourceManager.GetString("defaultstation1", resourceCulture);
            }
        }
        
        internal static string defaultstation2 {
            get {
                return ResourceManager.GetString("defaultstation2", resourceCulture);
            }
        }
        
        internal static string defaultvaluemustbefromthevaluesmentionedinthexmlvaluesinthetable {
            get {
                return ResourceManager.GetString("defaultvaluemustbefromthevaluesmentionedinthexmlvaluesinthetable", resourceCulture);
            }
        }
        
        internal static string defaultvaluemustbefromthevaluesmentionedinthexmlvaluesinthetable1 {
            get {
                return ResourceManager.GetString("defaultvaluemustbefromthevaluesmentionedinthexmlvaluesinthetable1", resourceCulture);
            }
        }
        
        internal static string delayvaluerangeshouldbe010000pleaseenterappropriatevalue {
            get {
                return ResourceManager.GetString("delayvaluerangeshouldbe010000pleaseenterappropriatevalue", resourceCulture);
            }
        }
        
        internal static string delayvaluerangeshouldbe010000pleaseenterappropriatevalue1 {
            get {
                return ResourceManager.GetString("delayvaluerangeshouldbe010000pleaseenterappropriatevalue1", resourceCulture);
            }
        }
        
        internal static string delayvaluerangeshouldbe010000pleaseenterappropriatevalue2 {
            get {
                return ResourceManager.GetString("delayvaluerangeshouldbe010000pleaseenterappropriatevalue2", resourceCulture);
            }
        }
        
        internal static string delete {
            get {
                return ResourceManager.GetString("delete", resourceCulture);
            }
        }
        
        internal static string delete1 {
            get {
                return ResourceManager.GetString("delete1", resourceCulture);
            }
        }
        
        internal static string delete2 {
            get {
                return ResourceManager.GetString("delete2", resourceCulture);
            }
        }
        
        internal static string deleted {
            get {
                return ResourceManager.GetString("deleted", resourceCulture);
            }
        }
        
        internal static string deleted1 {
            get {
                return ResourceManager.GetString("deleted1", resourceCulture);
            }
        }
        
        internal static string deleted2 {
            get {
                return ResourceManager.GetString("deleted2", resourceCulture);
            }
        }
        
        internal static string deletedatabase {
            get {
                return ResourceManager.GetString("deletedatabase", resourceCulture);
            }
        }
        
        internal static string deletedatabase1 {
            get {
                return ResourceManager.GetString("deletedatabase1", resourceCulture);
            }
        }
        
        internal static string deletedatabase2 {
            get {
                return ResourceManager.GetString("deletedatabase2", resourceCulture);
            }
        }
        
        internal static string deletedvpnfromconfigurationnetworkdesign {
            get {
                return ResourceManager.GetString("deletedvpnfromconfigurationnetworkdesign", resourceCulture);
            }
        }
        
        internal static string deletedvpnfromconfigurationnetworkdesign1 {
            get {
                return ResourceManager.GetString("deletedvpnfromconfigurationnetworkdesign1", resourceCulture);
            }
        }
        
        internal static string deletedvpnfromconfigurationnetworkdesign2 {
            get {
                return ResourceManager.GetString("deletedvpnfromconfigurationnetworkdesign2", resourceCulture);
            }
        }
        
        internal static string deletemodule {
            get {
                return ResourceManager.GetString("deletemodule", resourceCulture);
            }
        }
        
        internal static string deletemodule1 {
            get {
                return ResourceManager.GetString("deletemodule1", resourceCulture);
            }
        }
        
        internal static string deletemodule2 {
            get {
                return ResourceManager.GetString("deletemodule2", resourceCulture);
            }
        }
        
        internal static string deletemsgfrmmemoryfailedindex {
            get {
                return ResourceManager.GetString("deletemsgfrmmemoryfailedindex", resourceCulture);
            }
        }
        
        internal static string deletemsgfrmmemoryfailedindex1 {
            get {
                return ResourceManager.GetString("deletemsgfrmmemoryfailedindex1", resourceCulture);
            }
        }
        
        internal static string deletemsgfrmmemoryfailedindex2 {
            get {
                return ResourceManager.GetString("deletemsgfrmmemoryfailedindex2", resourceCulture);
            }
        }
        
        internal static string deleterole {
            get {
                return ResourceManager.GetString("deleterole", resourceCulture);
            }
        }
        
        internal static string deleterole1 {
            get {
                return ResourceManager.GetString("deleterole1", resourceCulture);
            }
        }
        
        internal static string deleterole2 {
            get {
                return ResourceManager.GetString("deleterole2", resourceCulture);
            }
        }
        
        internal static string deletetheprofileanddisableslavetoslavemapping {
            get {
                return ResourceManager.GetString("deletetheprofileanddisableslavetoslavemapping", resourceCulture);
            }
        }
        
        internal static string deletetheprofileanddisableslavetoslavemapping1 {
            get {
                return ResourceManager.GetString("deletetheprofileanddisableslavetoslavemapping1", resourceCulture);
            }
        }
        
        internal static string deletetheprofileanddisableslavetoslavemapping2 {
            get {
                return ResourceManager.GetString("deletetheprofileanddisableslavetoslavemapping2", resourceCulture);
            }
        }
        
        internal static string deleteuser {
            get {
                return ResourceManager.GetString("deleteuser", resourceCulture);
            }
        }
        
        internal static string deleteuser1 {
            get {
                return ResourceManager.GetString("deleteuser1", resourceCulture);
            }
        }
        
        internal static string deleteuser2 {
            get {
                return ResourceManager.GetString("deleteuser2", resourceCulture);
            }
        }
        
        internal static string deleting {
            get {
                return ResourceManager.GetString("deleting", resourceCulture);
            }
        }
        
        internal static string deleting1 {
            get {
                return ResourceManager.GetString("deleting1", resourceCulture);
            }
        }
        
        internal static string deleting2 {
            get {
                return ResourceManager.GetString("deleting2", resourceCulture);
            }
        }
        
        internal static string deleting21 {
            get {
                return ResourceManager.GetString("deleting21", resourceCulture);
            }
        }
        
        internal static string deleting22 {
            get {
                return ResourceManager.GetString("deleting22", resourceCulture);
            }
        }
        
        internal static string deleting3 {
            get {
                return ResourceManager.GetString("deleting3", resourceCulture);
            }
        }
        
        internal static string deletingassociation {
            get {
                return ResourceManager.GetString("deletingassociation", resourceCulture);
            }
        }
        
        internal static string deletingassociation1 {
            get {
                return ResourceManager.GetString("deletingassociation1", resourceCulture);
            }
        }
        
        internal static string deletingassociation2 {
            get {
                return ResourceManager.GetString("deletingassociation2", resourceCulture);
            }
        }
        
        internal static string deletingdatabasein {
            get {
                return ResourceManager.GetString("deletingdatabasein", resourceCulture);
            }
        }
        
        internal static string deletingdatabasein1 {
            get {
                return ResourceManager.GetString("deletingdatabasein1", resourceCulture);
            }
        }
        
        internal static string deletingdatabasein2 {
            get {
                return ResourceManager.GetString("deletingdatabasein2", resourceCulture);
            }
        }
        
        internal static string deletingdots {
            get {
                return ResourceManager.GetString("deletingdots", resourceCulture);
            }
        }
        
        internal static string deletingdots1 {
            get {
                return ResourceManager.GetString("deletingdots1", resourceCulture);
            }
        }
        
        internal static string deletingdots2 {
            get {
                return ResourceManager.GetString("deletingdots2", resourceCulture);
            }
        }
        
        internal static string deletingeventandalarmconfigurationwillaffecthmi {
            get {
                return ResourceManager.GetString("deletingeventandalarmconfigurationwillaffecthmi", resourceCulture);
            }
        }
        
        internal static string deletingeventandalarmconfigurationwillaffecthmi1 {
            get {
                return ResourceManager.GetString("deletingeventandalarmconfigurationwillaffecthmi1", resourceCulture);
            }
        }
        
        internal static string deletingeventandalarmconfigurationwillaffecthmi2 {
            get {
                return ResourceManager.GetString("deletingeventandalarmconfigurationwillaffecthmi2", resourceCulture);
            }
        }
        
        internal static string deletingmapping {
            get {
                return ResourceManager.GetString("deletingmapping", resourceCulture);
            }
        }
        
        internal static string deletingmapping1 {
            get {
                return ResourceManager.GetString("deletingmapping1", resourceCulture);
            }
        }
        
        internal static string deletingmapping2 {
            get {
                return ResourceManager.GetString("deletingmapping2", resourceCulture);
            }
        }
        
        internal static string deletingselectedchannelwilldeletecorrespondingdiagnosticpointsindiagnostics {
            get {
                return ResourceManager.GetString("deletingselectedchannelwilldeletecorrespondingdiagnosticpointsindiagnostics", resourceCulture);
            }
        }
        
        internal static string deletingselectedchannelwilldeletecorrespondingdiagnosticpointsindiagnostics1 {
            get {
                return ResourceManager.GetString("deletingselectedchannelwilldeletecorrespondingdiagnosticpointsindiagnostics1", resourceCulture);
            }
        }
        
        internal static string deletingselectednodewilldeletecorrespondingdiagnosticpointsindiagnostics {
            get {
                return ResourceManager.GetString("deletingselectednodewilldeletecorrespondingdiagnosticpointsindiagnostics", resourceCulture);
            }
        }
        
        internal static string deletingselectednodewilldeletecorrespondingdiagnosticpointsindiagnostics1 {
            get {
                return ResourceManager.GetString("deletingselectednodewilldeletecorrespondingdiagnosticpointsindiagnostics1", resourceCulture);
            }
        }
        
        internal static string deletingspecialfunctions {
            get {
                return ResourceManager.GetString("deletingspecialfunctions", resourceCulture);
            }
        }
        
        internal static string deletingspecialfunctions1 {
            get {
                return ResourceManager.GetString("deletingspecialfunctions1", resourceCulture);
            }
        }
        
        internal static string deletingspecialfunctions2 {
            get {
                return ResourceManager.GetString("deletingspecialfunctions2", resourceCulture);
            }
        }
        
        internal static string deletingtheselectednodeorchannelwilldeletethecorrespondinglogicexpression {
            get {
                return ResourceManager.GetString("deletingtheselectednodeorchannelwilldeletethecorrespondinglogicexpression", resourceCulture);
            }
        }
        
        internal static string deletingtheselectednodeorchannelwilldeletethecorrespondinglogicexpression1 {
            get {
                return ResourceManager.GetString("deletingtheselectednodeorchannelwilldeletethecorrespondinglogicexpression1", resourceCulture);
            }
        }
        
        internal static string deletingtheselectednodeorchannelwilldeletethecorrespondinglogicexpression2 {
            get {
                return ResourceManager.GetString("deletingtheselectednodeorchannelwilldeletethecorrespondinglogicexpression2", resourceCulture);
            }
        }
        
        internal static string deletingwillclearalldataincludingmappingrelatedtothismodule {
            get {
                return ResourceManager.GetString("deletingwillclearalldataincludingmappingrelatedtothismodule", resourceCulture);
            }
        }
        
        internal static string deletingwillclearalldataincludingmappingrelatedtothismodule1 {
            get {
                return ResourceManager.GetString("deletingwillclearalldataincludingmappingrelatedtothismodule1", resourceCulture);
            }
        }
        
        internal static string deletingwillclearalldataincludingmappingrelatedtothismodule2 {
            get {
                return ResourceManager.GetString("deletingwillclearalldataincludingmappingrelatedtothismodule2", resourceCulture);
            }
        }
        
        internal static string dependencyfilemissing {
            get {
                return ResourceManager.GetString("dependencyfilemissing", resourceCulture);
            }
        }
        
        internal static string dependencyfilemissing1 {
            get {
                return ResourceManager.GetString("dependencyfilemissing1", resourceCulture);
            }
        }
        
        internal static string dependencyfilemissing2 {
            get {
                return ResourceManager.GetString("dependencyfilemissing2", resourceCulture);
            }
        }
        
        internal static string dependentrowexists {
            get {
                return ResourceManager.GetString("dependentrowexists", resourceCulture);
            }
        }
        
        internal static string dependentrowexists1 {
            get {
                return ResourceManager.GetString("dependentrowexists1", resourceCulture);
            }
        }
        
        internal static string dependentrowexists2 {
            get {
                return ResourceManager.GetString("dependentrowexists2", resourceCulture);
            }
        }
        
        internal static string dependsonthevalueof {
            get {
                return ResourceManager.GetString("dependsonthevalueof", resourceCulture);
            }
        }
        
        internal static string dependsonthevalueof1 {
            get {
                return ResourceManager.GetString("dependsonthevalueof1", resourceCulture);
            }
        }
        
        internal static string dependsonthevalueof2 {
            get {
                return ResourceManager.GetString("dependsonthevalueof2", resourceCulture);
            }
        }
        
        internal static string detailsofinputstreamof {
            get {
                return ResourceManager.GetString("detailsofinputstreamof", resourceCulture);
            }
        }
        
        internal static string detailsofinputstreamof1 {
            get {
                return ResourceManager.GetString("detailsofinputstreamof1", resourceCulture);
            }
        }
        
        internal static string detailsofinputstreamof2 {
            get {
                return ResourceManager.GetString("detailsofinputstreamof2", resourceCulture);
            }
        }
        
        internal static string deviceapplicationinformation {
            get {
                return ResourceManager.GetString("deviceapplicationinformation", resourceCulture);
            }
        }
        
        internal static string deviceapplicationinformation1 {
            get {
                return ResourceManager.GetString("deviceapplicationinformation1", resourceCulture);
            }
        }
        
        internal static string deviceapplicationinformation2 {
            get {
                return ResourceManager.GetString("deviceapplicationinformation2", resourceCulture);
            }
        }
        
        internal static string devicecannotuploadconfigurationofotherdevices {
            get {
                return ResourceManager.GetString("devicecannotuploadconfigurationofotherdevices", resourceCulture);
            }
        }
        
        internal static string devicecannotuploadconfigurationofotherdevices1 {
            get {
                return ResourceManager.GetString("devicecannotuploadconfigurationofotherdevices1", resourceCulture);
            }
        }
        
        internal static string devicecannotuploadconfigurationofotherdevices2 {
            get {
                return ResourceManager.GetString("devicecannotuploadconfigurationofotherdevices2", resourceCulture);
            }
        }
        
        internal static string deviceisabouttorestart {
            get {
                return ResourceManager.GetString("deviceisabouttorestart", resourceCulture);
            }
        }
        
        internal static string deviceisabouttorestart1 {
            get {
                return ResourceManager.GetString("deviceisabouttorestart1", resourceCulture);
            }
        }
        
        internal static string deviceisabouttorestart2 {
            get {
                return ResourceManager.GetString("deviceisabouttorestart2", resourceCulture);
            }
        }
        
        internal static string devicelicensedoesnotfound {
            get {
                return ResourceManager.GetString("devicelicensedoesnotfound", resourceCulture);
            }
        }
        
        internal static string devicelicensedoesnotfound1 {
            get {
                return ResourceManager.GetString("devicelicensedoesnotfound1", resourceCulture);
            }
        }
        
        internal static string devicelistisempty {
            get {
                return ResourceManager.GetString("devicelistisempty", resourceCulture);
            }
        }
        
        internal static string devicelistisempty1 {
            get {
                return ResourceManager.GetString("devicelistisempty1", resourceCulture);
            }
        }
        
        internal static string devicelistisempty2 {
            get {
                return ResourceManager.GetString("devicelistisempty2", resourceCulture);
            }
        }
        
        internal static string devicemodel {
            get {
                return ResourceManager.GetString("devicemodel", resourceCulture);
            }
        }
        
        internal static string devicemodel1 {
            get {
                return ResourceManager.GetString("devicemodel1", resourceCulture);
            }
        }
        
        internal static string devicemodel2 {
            get {
                return ResourceManager.GetString("devicemodel2", resourceCulture);
            }
        }
        
        internal static string devicename {
            get {
                return ResourceManager.GetString("devicename", resourceCulture);
            }
        }
        
        internal static string devicename1 {
            get {
                return ResourceManager.GetString("devicename1", resourceCulture);
            }
        }
        
        internal static string devicename2 {
            get {
                return ResourceManager.GetString("devicename2", resourceCulture);
            }
        }
        
        internal static string devicenameshouldcontainonlyalphabetsanddigits {
            get {
                return ResourceManager.GetString("devicenameshouldcontainonlyalphabetsanddigits", resourceCulture);
            }
        }
        
        internal static string devicenameshouldcontainonlyalphabetsanddigits1 {
            get {
                return ResourceManager.GetString("devicenameshouldcontainonlyalphabetsanddigits1", resourceCulture);
            }
        }
        
        internal static string devicenameshouldcontainonlyalphabetsanddigits2 {
            get {
                return ResourceManager.GetString("devicenameshouldcontainonlyalphabetsanddigits2", resourceCulture);
            }
        }
        
        internal static string devicenotselected {
            get {
                return ResourceManager.GetString("devicenotselected", resourceCulture);
            }
        }
        
        internal static string devicenotselected1 {
            get {
                return ResourceManager.GetString("devicenotselected1", resourceCulture);
            }
        }
        
        internal static string devices {
            get {
                return ResourceManager.GetString("devices", resourceCulture);
            }
        }
        
        internal static string devices1 {
            get {
                return ResourceManager.GetString("devices1", resourceCulture);
            }
        }
        
        internal static string devices2 {
            get {
                return ResourceManager.GetString("devices2", resourceCulture);
            }
        }
        
        internal static string diagnosticlog {
            get {
                return ResourceManager.GetString("diagnosticlog", resourceCulture);
            }
        }
        
        internal static string diagnosticlog1 {
            get {
                return ResourceManager.GetString("diagnosticlog1", resourceCulture);
            }
        }
        
        internal static string diagnosticlog2 {
            get {
                return ResourceManager.GetString("diagnosticlog2", resourceCulture);
            }
        }
        
        internal static string diagnosticlogfilecannotbefoundinthedevice {
            get {
                return ResourceManager.GetString("diagnosticlogfilecannotbefoundinthedevice", resourceCulture);
            }
        }
        
        internal static string diagnosticlogfilecannotbefoundinthedevice1 {
            get {
                return ResourceManager.GetString("diagnosticlogfilecannotbefoundinthedevice1", resourceCulture);
            }
        }
        
        internal static string diagnosticlogfilecannotbefoundinthedevice2 {
            get {
                return ResourceManager.GetString("diagnosticlogfilecannotbefoundinthedevice2", resourceCulture);
            }
        }
        
        internal static string diagnostics {
            get {
                return ResourceManager.GetString("diagnostics", resourceCulture);
            }
        }
        
        internal static string diagnostics1 {
            get {
                return ResourceManager.GetString("diagnostics1", resourceCulture);
            }
        }
        
        internal static string diagnostics2 {
            get {
                return ResourceManager.GetString("diagnostics2", resourceCulture);
            }
        }
        
        internal static string dialinexists {
            get {
                return ResourceManager.GetString("dialinexists", resourceCulture);
            }
        }
        
        internal static string dialinexists1 {
            get {
                return ResourceManager.GetString("dialinexists1", resourceCulture);
            }
        }
        
        internal static string dialinexists2 {
            get {
                return ResourceManager.GetString("dialinexists2", resourceCulture);
            }
        }
        
        internal static string dialupexists {
            get {
                return ResourceManager.GetString("dialupexists", resourceCulture);
            }
        }
        
        internal static string dialupexists1 {
            get {
                return ResourceManager.GetString("dialupexists1", resourceCulture);
            }
        }
        
        internal static string dialupexists2 {
            get {
                return ResourceManager.GetString("dialupexists2", resourceCulture);
            }
        }
        
        internal static string disconnect {
            get {
                return ResourceManager.GetString("disconnect", resourceCulture);
            }
        }
        
        internal static string disconnect1 {
            get {
                return ResourceManager.GetString("disconnect1", resourceCulture);
            }
        }
        
        internal static string disconnect2 {
            get {
                return ResourceManager.GetString("disconnect2", resourceCulture);
            }
        }
        
        internal static string disconnectfrtuonlineview {
            get {
                return ResourceManager.GetString("disconnectfrtuonlineview", resourceCulture);
            }
        }
        
        internal static string disconnectfrtuonlineview1 {
            get {
                return ResourceManager.GetString("disconnectfrtuonlineview1", resourceCulture);
            }
        }
        
        internal static string disconnectfrtuonlineview2 {
            get {
                return ResourceManager.GetString("disconnectfrtuonlineview2", resourceCulture);
            }
        }
        
        internal static string disconnectfrtuonlineviewbeforethisoperation {
            get {
                return ResourceManager.GetString("disconnectfrtuonlineviewbeforethisoperation", resourceCulture);
            }
        }
        
        internal static string disconnectfrtuonlineviewbeforethisoperation1 {
            get {
                return ResourceManager.GetString("disconnectfrtuonlineviewbeforethisoperation1", resourceCulture);
            }
        }
        
        internal static string disconnectfrtuonlineviewbeforethisoperation2 {
            get {
                return ResourceManager.GetString("disconnectfrtuonlineviewbeforethisoperation2", resourceCulture);
            }
        }
        
        internal static string disconnectmrtuonlineview {
            get {
                return ResourceManager.GetString("disconnectmrtuonlineview", resourceCulture);
            }
        }
        
        internal static string disconnectmrtuonlineview1 {
            get {
                return ResourceManager.GetString("disconnectmrtuonlineview1", resourceCulture);
            }
        }
        
        internal static string disconnectmrtuonlineview2 {
            get {
                return ResourceManager.GetString("disconnectmrtuonlineview2", resourceCulture);
            }
        }
        
        internal static string disconnectmrtuonlineviewbeforethisoperation {
            get {
                return ResourceManager.GetString("disconnectmrtuonlineviewbeforethisoperation", resourceCulture);
            }
        }
        
        internal static string disconnectmrtuonlineviewbeforethisoperation1 {
            get {
                return ResourceManager.GetString("disconnectmrtuonlineviewbeforethisoperation1", resourceCulture);
            }
        }
        
        internal static string disconnectmrtuonlineviewbeforethisoperation2 {
            get {
                return ResourceManager.GetString("disconnectmrtuonlineviewbeforethisoperation2", resourceCulture);
            }
        }
        
        internal static string displayinggateways {
            get {
                return ResourceManager.GetString("displayinggateways", resourceCulture);
            }
        }
        
        internal static string displayinggateways1 {
            get {
                return ResourceManager.GetString("displayinggateways1", resourceCulture);
            }
        }
        
        internal static string displayinggateways2 {
            get {
                return ResourceManager.GetString("displayinggateways2", resourceCulture);
            }
        }
        
        internal static string displayinginformation {
            get {
                return ResourceManager.GetString("displayinginformation", resourceCulture);
            }
        }
        
        internal static string displayinginformation1 {
            get {
                return ResourceManager.GetString("displayinginformation1", resourceCulture);
            }
        }
        
        internal static string displayinginformation2 {
            get {
                return ResourceManager.GetString("displayinginformation2", resourceCulture);
            }
        }
        
        internal static string divisionbyzeroatposition {
            get {
                return ResourceManager.GetString("divisionbyzeroatposition", resourceCulture);
            }
        }
        
        internal static string divisionbyzeroatposition1 {
            get {
                return ResourceManager.GetString("divisionbyzeroatposition1", resourceCulture);
            }
        }
        
        internal static string divisionbyzeroatposition2 {
            get {
                return ResourceManager.GetString("divisionbyzeroatposition2", resourceCulture);
            }
        }
        
        internal static string dlmsmasterchannel {
            get {
                return ResourceManager.GetString("dlmsmasterchannel", resourceCulture);
            }
        }
        
        internal static string dlmsmasterchannel1 {
            get {
                return ResourceManager.GetString("dlmsmasterchannel1", resourceCulture);
            }
        }
        
        internal static string dlmsmasterchannel2 {
            get {
                return ResourceManager.GetString("dlmsmasterchannel2", resourceCulture);
            }
        }
        
        internal static string dnsserverconfiguration {
            get {
                return ResourceManager.GetString("dnsserverconfiguration", resourceCulture);
            }
        }
        
        internal static string dnsserverconfiguration1 {
            get {
                return ResourceManager.GetString("dnsserverconfiguration1", resourceCulture);
            }
        }
        
        internal static string dnsserverconfigurationissuccessfullychangedinthedevice {
            get {
                return ResourceManager.GetString("dnsserverconfigurationissuccessfullychangedinthedevice", resourceCulture);
            }
        }
        
        internal static string dnsserverconfigurationissuccessfullychangedinthedevice1 {
            get {
                return ResourceManager.GetString("dnsserverconfigurationissuccessfullychangedinthedevice1", resourceCulture);
            }
        }
        
        internal static string doesnotsupportmappingofbasictype {
            get {
                return ResourceManager.GetString("doesnotsupportmappingofbasictype", resourceCulture);
            }
        }
        
        internal static string doesnotsupportmappingofbasictype1 {
            get {
                return ResourceManager.GetString("doesnotsupportmappingofbasictype1", resourceCulture);
            }
        }
        
        internal static string doesnotsupportmappingofbasictype2 {
            get {
                return ResourceManager.GetString("doesnotsupportmappingofbasictype2", resourceCulture);
            }
        }
        
        internal static string doesnotsupportslavetoslavemapping {
            get {
                return ResourceManager.GetString("doesnotsupportslavetoslavemapping", resourceCulture);
            }
        }
        
        internal static string doesnotsupportslavetoslavemapping1 {
            get {
                return ResourceManager.GetString("doesnotsupportslavetoslavemapping1", resourceCulture);
            }
        }
        
        internal static string doesnotsupportslavetoslavemapping2 {
            get {
                return ResourceManager.GetString("doesnotsupportslavetoslavemapping2", resourceCulture);
            }
        }
        
        internal static string doesntexists {
            get {
                return ResourceManager.GetString("doesntexists", resourceCulture);
            }
        }
        
        internal static string doesntexists1 {
            get {
                return ResourceManager.GetString("doesntexists1", resourceCulture);
            }
        }
        
        internal static string doesntexists2 {
            get {
                return ResourceManager.GetString("doesntexists2", resourceCulture);
            }
        }
        
        internal static string download {
            get {
                return ResourceManager.GetString("download", resourceCulture);
            }
        }
        
        internal static string download1 {
            get {
                return ResourceManager.GetString("download1", resourceCulture);
            }
        }
        
        internal static string download2 {
            get {
                return ResourceManager.GetString("download2", resourceCulture);
            }
        }
        
        internal static string downloadcompleted {
            get {
                return ResourceManager.GetString("downloadcompleted", resourceCulture);
            }
        }
        
        internal static string downloadcompleted1 {
            get {
                return ResourceManager.GetString("downloadcompleted1", resourceCulture);
            }
        }
        
        internal static string downloadcompleted2 {
            get {
                return ResourceManager.GetString("downloadcompleted2", resourceCulture);
            }
        }
        
        internal static string downloadedfailedforthedevices {
            get {
                return ResourceManager.GetString("downloadedfailedforthedevices", resourceCulture);
            }
        }
        
        internal static string downloadedfailedforthedevices1 {
            get {
                return ResourceManager.GetString("downloadedfailedforthedevices1", resourceCulture);
            }
        }
        
        internal static string downloadedfailedforthedevices2 {
            get {
                return ResourceManager.GetString("downloadedfailedforthedevices2", resourceCulture);
            }
        }
        
        internal static string downloadfailedfor {
            get {
                return ResourceManager.GetString("downloadfailedfor", resourceCulture);
            }
        }
        
        internal static string downloadfailedfor1 {
            get {
                return ResourceManager.GetString("downloadfailedfor1", resourceCulture);
            }
        }
        
        internal static string downloadfailedfor2 {
            get {
                return ResourceManager.GetString("downloadfailedfor2", resourceCulture);
            }
        }
        
        internal static string downloading {
            get {
                return ResourceManager.GetString("downloading", resourceCulture);
            }
        }
        
        internal static string downloading1 {
            get {
                return ResourceManager.GetString("downloading1", resourceCulture);
            }
        }
        
        internal static string downloading2 {
            get {
                return ResourceManager.GetString("downloading2", resourceCulture);
            }
        }
        
        internal static string downloadingcomplete {
            get {
                return ResourceManager.GetString("downloadingcomplete", resourceCulture);
            }
        }
        
        internal static string downloadingcomplete1 {
            get {
                return ResourceManager.GetString("downloadingcomplete1", resourceCulture);
            }
        }
        
        internal static string downloadingcomplete2 {
            get {
                return ResourceManager.GetString("downloadingcomplete2", resourceCulture);
            }
        }
        
        internal static string downloadingconfigto {
            get {
                return ResourceManager.GetString("downloadingconfigto", resourceCulture);
            }
        }
        
        internal static string downloadingconfigto1 {
            get {
                return ResourceManager.GetString("downloadingconfigto1", resourceCulture);
            }
        }
        
        internal static string downloadingconfigto2 {
            get {
                return ResourceManager.GetString("downloadingconfigto2", resourceCulture);
            }
        }
        
        internal static string downloadingconfiguration {
            get {
                return ResourceManager.GetString("downloadingconfiguration", resourceCulture);
            }
        }
        
        internal static string downloadingconfiguration1 {
            get {
                return ResourceManager.GetString("downloadingconfiguration1", resourceCulture);
            }
        }
        
        internal static string downloadingconfiguration2 {
            get {
                return ResourceManager.GetString("downloadingconfiguration2", resourceCulture);
            }
        }
        
        internal static string downloadingfile {
            get {
                return ResourceManager.GetString("downloadingfile", resourceCulture);
            }
        }
        
        internal static string downloadingfile1 {
            get {
                return ResourceManager.GetString("downloadingfile1", resourceCulture);
            }
        }
        
        internal static string downloadingfile2 {
            get {
                return ResourceManager.GetString("downloadingfile2", resourceCulture);
            }
        }
        
        internal static string downloadingsettingsof {
            get {
                return ResourceManager.GetString("downloadingsettingsof", resourceCulture);
            }
        }
        
        internal static string downloadingsettingsof1 {
            get {
                return ResourceManager.GetString("downloadingsettingsof1", resourceCulture);
            }
        }
        
        internal static string downloadingsettingsof2 {
            get {
                return ResourceManager.GetString("downloadingsettingsof2", resourceCulture);
            }
        }
        
        internal static string downloadingthedatamapfile {
            get {
                return ResourceManager.GetString("downloadingthedatamapfile", resourceCulture);
            }
        }
        
        internal static string downloadingthedatamapfile1 {
            get {
                return ResourceManager.GetString("downloadingthedatamapfile1", resourceCulture);
            }
        }
        
        internal static string downloadingthedatamapfile2 {
            get {
                return ResourceManager.GetString("downloadingthedatamapfile2", resourceCulture);
            }
        }
        
        internal static string downloadingthedeviceconfigfile {
            get {
                return ResourceManager.GetString("downloadingthedeviceconfigfile", resourceCulture);
            }
        }
        
        internal static string downloadingthedeviceconfigfile1 {
            get {
                return ResourceManager.GetString("downloadingthedeviceconfigfile1", resourceCulture);
            }
        }
        
        internal static string downloadingthedeviceconfigfile2 {
            get {
                return ResourceManager.GetString("downloadingthedeviceconfigfile2", resourceCulture);
            }
        }
        
        internal static string downloadingthefilesof {
            get {
                return ResourceManager.GetString("downloadingthefilesof", resourceCulture);
            }
        }
        
        internal static string downloadingthefilesof1 {
            get {
                return ResourceManager.GetString("downloadingthefilesof1", resourceCulture);
            }
        }
        
        internal static string downloadingthefilesof2 {
            get {
                return ResourceManager.GetString("downloadingthefilesof2", resourceCulture);
            }
        }
        
        internal static string downloadingtheiccpconfigfile {
            get {
                return ResourceManager.GetString("downloadingtheiccpconfigfile", resourceCulture);
            }
        }
        
        internal static string downloadingtheiccpconfigfile1 {
            get {
                return ResourceManager.GetString("downloadingtheiccpconfigfile1", resourceCulture);
            }
        }
        
        internal static string downloadingtheiccpconfigfile2 {
            get {
                return ResourceManager.GetString("downloadingtheiccpconfigfile2", resourceCulture);
            }
        }
        
        internal static string downloadingtheiccposifile {
            get {
                return ResourceManager.GetString("downloadingtheiccposifile", resourceCulture);
            }
        }
        
        internal static string downloadingtheiccposifile1 {
            get {
                return ResourceManager.GetString("downloadingtheiccposifile1", resourceCulture);
            }
        }
        
        internal static string downloadingtheiccposifile2 {
            get {
                return ResourceManager.GetString("downloadingtheiccposifile2", resourceCulture);
            }
        }
    }
}
