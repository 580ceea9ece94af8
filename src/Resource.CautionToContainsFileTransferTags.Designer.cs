namespace EasyConnect {
    internal partial class Resource {
        
        internal static string caution {
            get {
                return ResourceManager.GetString("caution", resourceCulture);
            }
        }
        
        internal static string caution1 {
            get {
                return ResourceManager.GetString("caution1", resourceCulture);
            }
        }
        
        internal static string caution2 {
            get {
                return ResourceManager.GetString("caution2", resourceCulture);
            }
        }
        
        internal static string certificateerror {
            get {
                return ResourceManager.GetString("certificateerror", resourceCulture);
            }
        }
        
        internal static string certificateerror1 {
            get {
                return ResourceManager.GetString("certificateerror1", resourceCulture);
            }
        }
        
        internal static string certificateerror2 {
            get {
                return ResourceManager.GetString("certificateerror2", resourceCulture);
            }
        }
        
        internal static string certificateexport {
            get {
                return ResourceManager.GetString("certificateexport", resourceCulture);
            }
        }
        
        internal static string certificateexport1 {
            get {
                return ResourceManager.GetString("certificateexport1", resourceCulture);
            }
        }
        
        internal static string certificateexport2 {
            get {
                return ResourceManager.GetString("certificateexport2", resourceCulture);
            }
        }
        
        internal static string certificategeneration {
            get {
                return ResourceManager.GetString("certificategeneration", resourceCulture);
            }
        }
        
        internal static string certificategeneration1 {
            get {
                return ResourceManager.GetString("certificategeneration1", resourceCulture);
            }
        }
        
        internal static string certificategeneration2 {
            get {
                return ResourceManager.GetString("certificategeneration2", resourceCulture);
            }
        }
        
        internal static string changeadmin {
            get {
                return ResourceManager.GetString("changeadmin", resourceCulture);
            }
        }
        
        internal static string changeadmin1 {
            get {
                return ResourceManager.GetString("changeadmin1", resourceCulture);
            }
        }
        
        internal static string changeadmin2 {
            get {
                return ResourceManager.GetString("changeadmin2", resourceCulture);
            }
        }
        
        internal static string changeinnumberofpointsoftherowwoulddeletethecorrespondinglogicexpression {
            get {
                return ResourceManager.GetString("changeinnumberofpointsoftherowwoulddeletethecorrespondinglogicexpression", resourceCulture);
            }
        }
        
        internal static string changeinnumberofpointsoftherowwoulddeletethecorrespondinglogicexpression1 {
            get {
                return ResourceManager.GetString("changeinnumberofpointsoftherowwoulddeletethecorrespondinglogicexpression1", resourceCulture);
            }
        }
        
        internal static string changeinnumberofpointsoftherowwoulddeletethecorrespondinglogicexpression2 {
            get {
                return ResourceManager.GetString("changeinnumberofpointsoftherowwoulddeletethecorrespondinglogicexpression2", resourceCulture);
            }
        }
        
        internal static string changemodule {
            get {
                return ResourceManager.GetString("changemodule", resourceCulture);
            }
        }
        
        internal static string changemodule1 {
            get {
                return ResourceManager.GetString("changemodule1", resourceCulture);
            }
        }
        
        internal static string changemodule2 {
            get {
                return ResourceManager.GetString("changemodule2", resourceCulture);
            }
        }
        
        internal static string changesintheselectedprotocolconfigurationisnotsavedproceedwithoutsaving {
            get {
                return ResourceManager.GetString("changesintheselectedprotocolconfigurationisnotsavedproceedwithoutsaving", resourceCulture);
            }
        }
        
        internal static string changesintheselectedprotocolconfigurationisnotsavedproceedwithoutsaving1 {
            get {
                return ResourceManager.GetString("changesintheselectedprotocolconfigurationisnotsavedproceedwithoutsaving1", resourceCulture);
            }
        }
        
        internal static string changing {
            get {
                return ResourceManager.GetString("changing", resourceCulture);
            }
        }
        
        internal static string changing1 {
            get {
                return ResourceManager.GetString("changing1", resourceCulture);
            }
        }
        
        internal static string changing2 {
            get {
                return ResourceManager.GetString("changing2", resourceCulture);
            }
        }
        
        internal static string changingprotocoltypewillresettheaddedparametersatnodelevel {
            get {
                return ResourceManager.GetString("changingprotocoltypewillresettheaddedparametersatnodelevel", resourceCulture);
            }
        }
        
        internal static string changingprotocoltypewillresettheaddedparametersatnodelevel1 {
            get {
                return ResourceManager.GetString("changingprotocoltypewillresettheaddedparametersatnodelevel1", resourceCulture);
            }
        }
        
        internal static string changingwillclearalldataincludingmappingrelatedtocurrentmodule {
            get {
                return ResourceManager.GetString("changingwillclearalldataincludingmappingrelatedtocurrentmodule", resourceCulture);
            }
        }
        
        internal static string changingwillclearalldataincludingmappingrelatedtocurrentmodule1 {
            get {
                return ResourceManager.GetString("changingwillclearalldataincludingmappingrelatedtocurrentmodule1", resourceCulture);
            }
        }
        
        internal static string changingwillclearalldataincludingmappingrelatedtocurrentmodule2 {
            get {
                return ResourceManager.GetString("changingwillclearalldataincludingmappingrelatedtocurrentmodule2", resourceCulture);
            }
        }
        
        internal static string channel {
            get {
                return ResourceManager.GetString("channel", resourceCulture);
            }
        }
        
        internal static string channel1 {
            get {
                return ResourceManager.GetString("channel1", resourceCulture);
            }
        }
        
        internal static string channel2 {
            get {
                return ResourceManager.GetString("channel2", resourceCulture);
            }
        }
        
        internal static string channellistisempty {
            get {
                return ResourceManager.GetString("channellistisempty", resourceCulture);
            }
        }
        
        internal static string channellistisempty1 {
            get {
                return ResourceManager.GetString("channellistisempty1", resourceCulture);
            }
        }
        
        internal static string channellistisempty2 {
            get {
                return ResourceManager.GetString("channellistisempty2", resourceCulture);
            }
        }
        
        internal static string channelsfor {
            get {
                return ResourceManager.GetString("channelsfor", resourceCulture);
            }
        }
        
        internal static string channelsfor1 {
            get {
                return ResourceManager.GetString("channelsfor1", resourceCulture);
            }
        }
        
        internal static string channelsfor2 {
            get {
                return ResourceManager.GetString("channelsfor2", resourceCulture);
            }
        }
        
        internal static string channeltypeserialoveripcannotbechangedsincerchannelnodehasalreadybeenaddedasasubchannel {
            get {
                return ResourceManager.GetString("channeltypeserialoveripcannotbechangedsincerchannelnodehasalreadybeenaddedasasubchannel", resourceCulture);
            }
        }
        
        internal static string channeltypeserialoveripcannotbechangedsincerchannelnodehasalreadybeenaddedasasubchannel1 {
            get {
                return ResourceManager.GetString("channeltypeserialoveripcannotbechangedsincerchannelnodehasalreadybeenaddedasasubchannel1", resourceCulture);
            }
        }
        
        internal static string channeltypeserialoveripcannotbechangedsincerchannelnodehasalreadybeenaddedasasubchannel2 {
            get {
                return ResourceManager.GetString("channeltypeserialoveripcannotbechangedsincerchannelnodehasalreadybeenaddedasasubchannel2", resourceCulture);
            }
        }
        
        internal static string characters {
            get {
                return ResourceManager.GetString("characters", resourceCulture);
            }
        }
        
        internal static string characters1 {
            get {
                return ResourceManager.GetString("characters1", resourceCulture);
            }
        }
        
        internal static string characters2 {
            get {
                return ResourceManager.GetString("characters2", resourceCulture);
            }
        }
        
        internal static string checkforotherfiles {
            get {
                return ResourceManager.GetString("checkforotherfiles", resourceCulture);
            }
        }
        
        internal static string checkforotherfiles1 {
            get {
                return ResourceManager.GetString("checkforotherfiles1", resourceCulture);
            }
        }
        
        internal static string checkforotherfiles2 {
            get {
                return ResourceManager.GetString("checkforotherfiles2", resourceCulture);
            }
        }
        
        internal static string checkingdevicemodel {
            get {
                return ResourceManager.GetString("checkingdevicemodel", resourceCulture);
            }
        }
        
        internal static string checkingdevicemodel1 {
            get {
                return ResourceManager.GetString("checkingdevicemodel1", resourceCulture);
            }
        }
        
        internal static string checkingdevicemodel2 {
            get {
                return ResourceManager.GetString("checkingdevicemodel2", resourceCulture);
            }
        }
        
        internal static string checkingthedevicemodel {
            get {
                return ResourceManager.GetString("checkingthedevicemodel", resourceCulture);
            }
        }
        
        internal static string checkingthedevicemodel1 {
            get {
                return ResourceManager.GetString("checkingthedevicemodel1", resourceCulture);
            }
        }
        
        internal static string checkingthedevicemodel2 {
            get {
                return ResourceManager.GetString("checkingthedevicemodel2", resourceCulture);
            }
        }
        
        internal static string checktheversionofmicrosoft {
            get {
                return ResourceManager.GetString("checktheversionofmicrosoft", resourceCulture);
            }
        }
        
        internal static string checktheversionofmicrosoft1 {
            get {
                return ResourceManager.GetString("checktheversionofmicrosoft1", resourceCulture);
            }
        }
        
        internal static string checktheversionofmicrosoft2 {
            get {
                return ResourceManager.GetString("checktheversionofmicrosoft2", resourceCulture);
            }
        }
        
        internal static string chno {
            get {
                return ResourceManager.GetString("chno", resourceCulture);
            }
        }
        
        internal static string chno1 {
            get {
                return ResourceManager.GetString("chno1", resourceCulture);
            }
        }
        
        internal static string chno2 {
            get {
                return ResourceManager.GetString("chno2", resourceCulture);
            }
        }
        
        internal static string clickheretoupdate {
            get {
                return ResourceManager.GetString("clickheretoupdate", resourceCulture);
            }
        }
        
        internal static string clickheretoupdate1 {
            get {
                return ResourceManager.GetString("clickheretoupdate1", resourceCulture);
            }
        }
        
        internal static string clickheretoupdate2 {
            get {
                return ResourceManager.GetString("clickheretoupdate2", resourceCulture);
            }
        }
        
        internal static string close {
            get {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        internal static string close1 {
            get {
                return ResourceManager.GetString("close1", resourceCulture);
            }
        }
        
        internal static string close2 {
            get {
                return ResourceManager.GetString("close2", resourceCulture);
            }
        }
        
        internal static string closesyncdbmonitorbeforethisoperation {
            get {
                return ResourceManager.GetString("closesyncdbmonitorbeforethisoperation", resourceCulture);
            }
        }
        
        internal static string closesyncdbmonitorbeforethisoperation1 {
            get {
                return ResourceManager.GetString("closesyncdbmonitorbeforethisoperation1", resourceCulture);
            }
        }
        
        internal static string closesyncdbmonitorbeforethisoperation2 {
            get {
                return ResourceManager.GetString("closesyncdbmonitorbeforethisoperation2", resourceCulture);
            }
        }
        
        internal static string closesynchmibuilderapplication {
            get {
                return ResourceManager.GetString("closesynchmibuilderapplication", resourceCulture);
            }
        }
        
        internal static string closesynchmibuilderapplication1 {
            get {
                return ResourceManager.GetString("closesynchmibuilderapplication1", resourceCulture);
            }
        }
        
        internal static string closesynchmibuilderapplication2 {
            get {
                return ResourceManager.GetString("closesynchmibuilderapplication2", resourceCulture);
            }
        }
        
        internal static string closethesynchmibuilder {
            get {
                return ResourceManager.GetString("closethesynchmibuilder", resourceCulture);
            }
        }
        
        internal static string closethesynchmibuilder1 {
            get {
                return ResourceManager.GetString("closethesynchmibuilder1", resourceCulture);
            }
        }
        
        internal static string closethesynchmibuilder2 {
            get {
                return ResourceManager.GetString("closethesynchmibuilder2", resourceCulture);
            }
        }
        
        internal static string closethesynchmibuilderapplicationlaunchedfromtheselecteddevice {
            get {
                return ResourceManager.GetString("closethesynchmibuilderapplicationlaunchedfromtheselecteddevice", resourceCulture);
            }
        }
        
        internal static string closethesynchmibuilderapplicationlaunchedfromtheselecteddevice1 {
            get {
                return ResourceManager.GetString("closethesynchmibuilderapplicationlaunchedfromtheselecteddevice1", resourceCulture);
            }
        }
        
        internal static string closethesynchmibuilderapplicationlaunchedfromtheselecteddevice2 {
            get {
                return ResourceManager.GetString("closethesynchmibuilderapplicationlaunchedfromtheselecteddevice2", resourceCulture);
            }
        }
        
        internal static string closetrafficmonitorbeforethisoperation {
            get {
                return ResourceManager.GetString("closetrafficmonitorbeforethisoperation", resourceCulture);
            }
        }
        
        internal static string closetrafficmonitorbeforethisoperation1 {
            get {
                return ResourceManager.GetString("closetrafficmonitorbeforethisoperation1", resourceCulture);
            }
        }
        
        internal static string closetrafficmonitorbeforethisoperation2 {
            get {
                return ResourceManager.GetString("closetrafficmonitorbeforethisoperation2", resourceCulture);
            }
        }
        
        internal static string closingthefilestreamandtherequeststream {
            get {
                return ResourceManager.GetString("closingthefilestreamandtherequeststream", resourceCulture);
            }
        }
        
        internal static string closingthefilestreamandtherequeststream1 {
            get {
                return ResourceManager.GetString("closingthefilestreamandtherequeststream1", resourceCulture);
            }
        }
        
        internal static string closingthefilestreamandtherequeststream2 {
            get {
                return ResourceManager.GetString("closingthefilestreamandtherequeststream2", resourceCulture);
            }
        }
        
        internal static string columncorrespondingto {
            get {
                return ResourceManager.GetString("columncorrespondingto", resourceCulture);
            }
        }
        
        internal static string columncorrespondingto1 {
            get {
                return ResourceManager.GetString("columncorrespondingto1", resourceCulture);
            }
        }
        
        internal static string columncorrespondingto2 {
            get {
                return ResourceManager.GetString("columncorrespondingto2", resourceCulture);
            }
        }
        
        internal static string combinationof {
            get {
                return ResourceManager.GetString("combinationof", resourceCulture);
            }
        }
        
        internal static string combinationof1 {
            get {
                return ResourceManager.GetString("combinationof1", resourceCulture);
            }
        }
        
        internal static string combinationof2 {
            get {
                return ResourceManager.GetString("combinationof2", resourceCulture);
            }
        }
        
        internal static string communicationerrordisablefirewallandtry {
            get {
                return ResourceManager.GetString("communicationerrordisablefirewallandtry", resourceCulture);
            }
        }
        
        internal static string communicationerrordisablefirewallandtry1 {
            get {
                return ResourceManager.GetString("communicationerrordisablefirewallandtry1", resourceCulture);
            }
        }
        
        internal static string communicationerrordisablefirewallandtry2 {
            get {
                return ResourceManager.GetString("communicationerrordisablefirewallandtry2", resourceCulture);
            }
        }
        
        internal static string communicationfailure {
            get {
                return ResourceManager.GetString("communicationfailure", resourceCulture);
            }
        }
        
        internal static string communicationfailure1 {
            get {
                return ResourceManager.GetString("communicationfailure1", resourceCulture);
            }
        }
        
        internal static string communicationfailure2 {
            get {
                return ResourceManager.GetString("communicationfailure2", resourceCulture);
            }
        }
        
        internal static string compatiblegpcversionalsoneedstobeupdatedforproperworking {
            get {
                return ResourceManager.GetString("compatiblegpcversionalsoneedstobeupdatedforproperworking", resourceCulture);
            }
        }
        
        internal static string compatiblegpcversionalsoneedstobeupdatedforproperworking1 {
            get {
                return ResourceManager.GetString("compatiblegpcversionalsoneedstobeupdatedforproperworking1", resourceCulture);
            }
        }
        
        internal static string compatiblegpcversionalsoneedstobeupdatedforproperworking2 {
            get {
                return ResourceManager.GetString("compatiblegpcversionalsoneedstobeupdatedforproperworking2", resourceCulture);
            }
        }
        
        internal static string completed {
            get {
                return ResourceManager.GetString("completed", resourceCulture);
            }
        }
        
        internal static string completed1 {
            get {
                return ResourceManager.GetString("completed1", resourceCulture);
            }
        }
        
        internal static string completed2 {
            get {
                return ResourceManager.GetString("completed2", resourceCulture);
            }
        }
        
        internal static string comport1isaninternalmodemport {
            get {
                return ResourceManager.GetString("comport1isaninternalmodemport", resourceCulture);
            }
        }
        
        internal static string comport1isaninternalmodemport1 {
            get {
                return ResourceManager.GetString("comport1isaninternalmodemport1", resourceCulture);
            }
        }
        
        internal static string comport1isaninternalmodemport2 {
            get {
                return ResourceManager.GetString("comport1isaninternalmodemport2", resourceCulture);
            }
        }
        
        internal static string configuration {
            get {
                return ResourceManager.GetString("configuration", resourceCulture);
            }
        }
        
        internal static string configuration1 {
            get {
                return ResourceManager.GetString("configuration1", resourceCulture);
            }
        }
        
        internal static string configuration2 {
            get {
                return ResourceManager.GetString("configuration2", resourceCulture);
            }
        }
        
        internal static string configurationchanged {
            get {
                return ResourceManager.GetString("configurationchanged", resourceCulture);
            }
        }
        
        internal static string configurationchanged1 {
            get {
                return ResourceManager.GetString("configurationchanged1", resourceCulture);
            }
        }
        
        internal static string configurationchanged2 {
            get {
                return ResourceManager.GetString("configurationchanged2", resourceCulture);
            }
        }
        
        internal static string configurationdoesnnotsupportdb {
            get {
                return ResourceManager.GetString("configurationdoesnnotsupportdb", resourceCulture);
            }
        }
        
        internal static string configurationdoesnnotsupportdb1 {
            get {
                return ResourceManager.GetString("configurationdoesnnotsupportdb1", resourceCulture);
            }
        }
        
        internal static string configurationdoesnnotsupportdb2 {
            get {
                return ResourceManager.GetString("configurationdoesnnotsupportdb2", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesaved {
            get {
                return ResourceManager.GetString("configurationfilehastobesaved", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesaved1 {
            get {
                return ResourceManager.GetString("configurationfilehastobesaved1", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesaved2 {
            get {
                return ResourceManager.GetString("configurationfilehastobesaved2", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesavedbefore {
            get {
                return ResourceManager.GetString("configurationfilehastobesavedbefore", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesavedbefore1 {
            get {
                return ResourceManager.GetString("configurationfilehastobesavedbefore1", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesavedbefore2 {
            get {
                return ResourceManager.GetString("configurationfilehastobesavedbefore2", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesavedchangingsmsadmin {
            get {
                return ResourceManager.GetString("configurationfilehastobesavedchangingsmsadmin", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesavedchangingsmsadmin1 {
            get {
                return ResourceManager.GetString("configurationfilehastobesavedchangingsmsadmin1", resourceCulture);
            }
        }
        
        internal static string configurationfilehastobesavedchangingsmsadmin2 {
            get {
                return ResourceManager.GetString("configurationfilehastobesavedchangingsmsadmin2", resourceCulture);
            }
        }
        
        internal static string configurationisalreadyappliedforthisdevice {
            get {
                return ResourceManager.GetString("configurationisalreadyappliedforthisdevice", resourceCulture);
            }
        }
        
        internal static string configurationisalreadyappliedforthisdevice1 {
            get {
                return ResourceManager.GetString("configurationisalreadyappliedforthisdevice1", resourceCulture);
            }
        }
        
        internal static string configurationisalreadyappliedforthisdevice2 {
            get {
                return ResourceManager.GetString("configurationisalreadyappliedforthisdevice2", resourceCulture);
            }
        }
        
        internal static string configurationissuccessfullyapplied {
            get {
                return ResourceManager.GetString("configurationissuccessfullyapplied", resourceCulture);
            }
        }
        
        internal static string configurationissuccessfullyapplied1 {
            get {
                return ResourceManager.GetString("configurationissuccessfullyapplied1", resourceCulture);
            }
        }
        
        internal static string configurationissuccessfullyapplied2 {
            get {
                return ResourceManager.GetString("configurationissuccessfullyapplied2", resourceCulture);
            }
        }
        
        internal static string configurationrevisionisnotpresentintheloadedicdfile {
            get {
                return ResourceManager.GetString("configurationrevisionisnotpresentintheloadedicdfile", resourceCulture);
            }
        }
        
        internal static string configurationrevisionisnotpresentintheloadedicdfile1 {
            get {
                return ResourceManager.GetString("configurationrevisionisnotpresentintheloadedicdfile1", resourceCulture);
            }
        }
        
        internal static string configurationrevisionisnotpresentintheloadedicdfile2 {
            get {
                return ResourceManager.GetString("configurationrevisionisnotpresentintheloadedicdfile2", resourceCulture);
            }
        }
        
        internal static string configurationshouldbesaved {
            get {
                return ResourceManager.GetString("configurationshouldbesaved", resourceCulture);
            }
        }
        
        internal static string configurationshouldbesaved1 {
            get {
                return ResourceManager.GetString("configurationshouldbesaved1", resourceCulture);
            }
        }
        
        internal static string configurationshouldbesaved2 {
            get {
                return ResourceManager.GetString("configurationshouldbesaved2", resourceCulture);
            }
        }
        
        internal static string configured {
            get {
                return ResourceManager.GetString("configured", resourceCulture);
            }
        }
        
        internal static string configured1 {
            get {
                return ResourceManager.GetString("configured1", resourceCulture);
            }
        }
        
        internal static string configured2 {
            get {
                return ResourceManager.GetString("configured2", resourceCulture);
            }
        }
        
        internal static string configuredethernetportisnotavailableonthedevice {
            get {
                return ResourceManager.GetString("configuredethernetportisnotavailableonthedevice", resourceCulture);
            }
        }
        
        internal static string configuredevicesforthevpn {
            get {
                return ResourceManager.GetString("configuredevicesforthevpn", resourceCulture);
            }
        }
        
        internal static string configuredevicesforthevpn1 {
            get {
                return ResourceManager.GetString("configuredevicesforthevpn1", resourceCulture);
            }
        }
        
        internal static string configuredevicesforthevpn2 {
            get {
                return ResourceManager.GetString("configuredevicesforthevpn2", resourceCulture);
            }
        }
        
        internal static string configuredinthelogicexpression {
            get {
                return ResourceManager.GetString("configuredinthelogicexpression", resourceCulture);
            }
        }
        
        internal static string configuredinthelogicexpression1 {
            get {
                return ResourceManager.GetString("configuredinthelogicexpression1", resourceCulture);
            }
        }
        
        internal static string configuredinthelogicexpression2 {
            get {
                return ResourceManager.GetString("configuredinthelogicexpression2", resourceCulture);
            }
        }
        
        internal static string configuredinthevpn {
            get {
                return ResourceManager.GetString("configuredinthevpn", resourceCulture);
            }
        }
        
        internal static string configuredinthevpn1 {
            get {
                return ResourceManager.GetString("configuredinthevpn1", resourceCulture);
            }
        }
        
        internal static string configuredinthevpn2 {
            get {
                return ResourceManager.GetString("configuredinthevpn2", resourceCulture);
            }
        }
        
        internal static string configuredipaddress {
            get {
                return ResourceManager.GetString("configuredipaddress", resourceCulture);
            }
        }
        
        internal static string configuredipaddress1 {
            get {
                return ResourceManager.GetString("configuredipaddress1", resourceCulture);
            }
        }
        
        internal static string configuredipaddress2 {
            get {
                return ResourceManager.GetString("configuredipaddress2", resourceCulture);
            }
        }
        
        internal static string configuredvaluefor {
            get {
                return ResourceManager.GetString("configuredvaluefor", resourceCulture);
            }
        }
        
        internal static string configuredvaluefor1 {
            get {
                return ResourceManager.GetString("configuredvaluefor1", resourceCulture);
            }
        }
        
        internal static string configuredvaluefor2 {
            get {
                return ResourceManager.GetString("configuredvaluefor2", resourceCulture);
            }
        }
        
        internal static string configuredvaluein {
            get {
                return ResourceManager.GetString("configuredvaluein", resourceCulture);
            }
        }
        
        internal static string configuredvaluein1 {
            get {
                return ResourceManager.GetString("configuredvaluein1", resourceCulture);
            }
        }
        
        internal static string configuredvaluein2 {
            get {
                return ResourceManager.GetString("configuredvaluein2", resourceCulture);
            }
        }
        
        internal static string configuredvalueof {
            get {
                return ResourceManager.GetString("configuredvalueof", resourceCulture);
            }
        }
        
        internal static string configuredvalueof1 {
            get {
                return ResourceManager.GetString("configuredvalueof1", resourceCulture);
            }
        }
        
        internal static string configuredvalueof2 {
            get {
                return ResourceManager.GetString("configuredvalueof2", resourceCulture);
            }
        }
        
        internal static string configureip {
            get {
                return ResourceManager.GetString("configureip", resourceCulture);
            }
        }
        
        internal static string configureip1 {
            get {
                return ResourceManager.GetString("configureip1", resourceCulture);
            }
        }
        
        internal static string configureip2 {
            get {
                return ResourceManager.GetString("configureip2", resourceCulture);
            }
        }
        
        internal static string configurewebhmisettingpreference {
            get {
                return ResourceManager.GetString("configurewebhmisettingpreference", resourceCulture);
            }
        }
        
        internal static string configurewebhmisettingpreference1 {
            get {
                return ResourceManager.GetString("configurewebhmisettingpreference1", resourceCulture);
            }
        }
        
        internal static string configurewebhmisettingpreference2 {
            get {
                return ResourceManager.GetString("configurewebhmisettingpreference2", resourceCulture);
            }
        }
        
        internal static string configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram {
            get {
                return ResourceManager.GetString("configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram", resourceCulture);
            }
        }
        
        internal static string configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram1 {
            get {
                return ResourceManager.GetString("configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram1", resourceCulture);
            }
        }
        
        internal static string configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram2 {
            get {
                return ResourceManager.GetString("configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram2", resourceCulture);
            }
        }
        
        internal static string configuringip {
            get {
                return ResourceManager.GetString("configuringip", resourceCulture);
            }
        }
        
        internal static string configuringip1 {
            get {
                return ResourceManager.GetString("configuringip1", resourceCulture);
            }
        }
        
        internal static string configuringip2 {
            get {
                return ResourceManager.GetString("configuringip2", resourceCulture);
            }
        }
        
        internal static string configuringthedevice {
            get {
                return ResourceManager.GetString("configuringthedevice", resourceCulture);
            }
        }
        
        internal static string configuringthedevice1 {
            get {
                return ResourceManager.GetString("configuringthedevice1", resourceCulture);
            }
        }
        
        internal static string configuringthedevice2 {
            get {
                return ResourceManager.GetString("configuringthedevice2", resourceCulture);
            }
        }
        
        internal static string connect {
            get {
                return ResourceManager.GetString("connect", resourceCulture);
            }
        }
        
        internal static string connect1 {
            get {
                return ResourceManager.GetString("connect1", resourceCulture);
            }
        }
        
        internal static string connect2 {
            get {
                return ResourceManager.GetString("connect2", resourceCulture);
            }
        }
        
        internal static string connecting {
            get {
                return ResourceManager.GetString("connecting", resourceCulture);
            }
        }
        
        internal static string connecting1 {
            get {
                return ResourceManager.GetString("connecting1", resourceCulture);
            }
        }
        
        internal static string connecting2 {
            get {
                return ResourceManager.GetString("connecting2", resourceCulture);
            }
        }
        
        internal static string connectingto {
            get {
                return ResourceManager.GetString("connectingto", resourceCulture);
            }
        }
        
        internal static string connectingto1 {
            get {
                return ResourceManager.GetString("connectingto1", resourceCulture);
            }
        }
        
        internal static string connectingto2 {
            get {
                return ResourceManager.GetString("connectingto2", resourceCulture);
            }
        }
        
        internal static string connectionabortedbyuser {
            get {
                return ResourceManager.GetString("connectionabortedbyuser", resourceCulture);
            }
        }
        
        internal static string connectionabortedbyuser1 {
            get {
                return ResourceManager.GetString("connectionabortedbyuser1", resourceCulture);
            }
        }
        
        internal static string connectionabortedbyuser2 {
            get {
                return ResourceManager.GetString("connectionabortedbyuser2", resourceCulture);
            }
        }
        
        internal static string connectionfailed {
            get {
                return ResourceManager.GetString("connectionfailed", resourceCulture);
            }
        }
        
        internal static string connectionfailed1 {
            get {
                return ResourceManager.GetString("connectionfailed1", resourceCulture);
            }
        }
        
        internal static string connectionfailed2 {
            get {
                return ResourceManager.GetString("connectionfailed2", resourceCulture);
            }
        }
        
        internal static string connectionwasterminatedbytheuser {
            get {
                return ResourceManager.GetString("connectionwasterminatedbytheuser", resourceCulture);
            }
        }
        
        internal static string connectionwasterminatedbytheuser1 {
            get {
                return ResourceManager.GetString("connectionwasterminatedbytheuser1", resourceCulture);
            }
        }
        
        internal static string connectionwasterminatedbytheuser2 {
            get {
                return ResourceManager.GetString("connectionwasterminatedbytheuser2", resourceCulture);
            }
        }
        
        internal static string consecutivenotallowed {
            get {
                return ResourceManager.GetString("consecutivenotallowed", resourceCulture);
            }
        }
        
        internal static string consecutivenotallowed1 {
            get {
                return ResourceManager.GetString("consecutivenotallowed1", resourceCulture);
            }
        }
        
        internal static string consecutivenotallowed2 {
            get {
                return ResourceManager.GetString("consecutivenotallowed2", resourceCulture);
            }
        }
        
        internal static string constant {
            get {
                return ResourceManager.GetString("constant", resourceCulture);
            }
        }
        
        internal static string constant1 {
            get {
                return ResourceManager.GetString("constant1", resourceCulture);
            }
        }
        
        internal static string constant2 {
            get {
                return ResourceManager.GetString("constant2", resourceCulture);
            }
        }
        
        internal static string containercannotbenull {
            get {
                return ResourceManager.GetString("containercannotbenull", resourceCulture);
            }
        }
        
        internal static string containercannotbenull1 {
            get {
                return ResourceManager.GetString("containercannotbenull1", resourceCulture);
            }
        }
        
        internal static string containercannotbenull2 {
            get {
                return ResourceManager.GetString("containercannotbenull2", resourceCulture);
            }
        }
        
        internal static string contains {
            get {
                return ResourceManager.GetString("contains", resourceCulture);
            }
        }
        
        internal static string contains1 {
            get {
                return ResourceManager.GetString("contains1", resourceCulture);
            }
        }
        
        internal static string contains2 {
            get {
                return ResourceManager.GetString("contains2", resourceCulture);
            }
        }
        
        internal static string containsalphanumericcharactersonly {
            get {
                return ResourceManager.GetString("containsalphanumericcharactersonly", resourceCulture);
            }
        }
        
        internal static string containsalphanumericcharactersonly1 {
            get {
                return ResourceManager.GetString("containsalphanumericcharactersonly1", resourceCulture);
            }
        }
        
        internal static string containsalphanumericcharactersonly2 {
            get {
                return ResourceManager.GetString("containsalphanumericcharactersonly2", resourceCulture);
            }
        }
        
        internal static string containsfiletransfertags {
            get {
                return ResourceManager.GetString("containsfiletransfertags", resourceCulture);
            }
        }
        
        internal static string containsfiletransfertags1 {
            get {
                return ResourceManager.GetString("containsfiletransfertags1", resourceCulture);
            }
        }
    }
}
