namespace EasyConnect {
    internal partial class Resource {
        
        internal static string successfullyupdatedthedccpfirmware2 {
            get {
                return ResourceManager.GetString("successfullyupdatedthedccpfirmware2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarepleaserestartthedevice {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarepleaserestartthedevice", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarepleaserestartthedevice1 {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarepleaserestartthedevice1", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarepleaserestartthedevice2 {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarepleaserestartthedevice2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarepleaserestartthesyncdevicesusingbatchrestart {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarepleaserestartthesyncdevicesusingbatchrestart", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarepleaserestartthesyncdevicesusingbatchrestart1 {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarepleaserestartthesyncdevicesusingbatchrestart1", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarepleaserestartthesyncdevicesusingbatchrestart2 {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarepleaserestartthesyncdevicesusingbatchrestart2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarethedeviceisabouttorestart {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarethedeviceisabouttorestart", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarethedeviceisabouttorestart1 {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarethedeviceisabouttorestart1", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthefirmwarethedeviceisabouttorestart2 {
            get {
                return ResourceManager.GetString("successfullyupdatedthefirmwarethedeviceisabouttorestart2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthegpcdccppleaserestart {
            get {
                return ResourceManager.GetString("successfullyupdatedthegpcdccppleaserestart", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthegpcdccppleaserestart1 {
            get {
                return ResourceManager.GetString("successfullyupdatedthegpcdccppleaserestart1", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthegpcdccppleaserestart2 {
            get {
                return ResourceManager.GetString("successfullyupdatedthegpcdccppleaserestart2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthelicense {
            get {
                return ResourceManager.GetString("successfullyupdatedthelicense", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthelicense1 {
            get {
                return ResourceManager.GetString("successfullyupdatedthelicense1", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthelicense2 {
            get {
                return ResourceManager.GetString("successfullyupdatedthelicense2", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthelicensefile {
            get {
                return ResourceManager.GetString("successfullyupdatedthelicensefile", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthelicensefile1 {
            get {
                return ResourceManager.GetString("successfullyupdatedthelicensefile1", resourceCulture);
            }
        }
        
        internal static string successfullyupdatedthelicensefile2 {
            get {
                return ResourceManager.GetString("successfullyupdatedthelicensefile2", resourceCulture);
            }
        }
        
        internal static string successfullyuploadedconfigurationfrom {
            get {
                return ResourceManager.GetString("successfullyuploadedconfigurationfrom", resourceCulture);
            }
        }
        
        internal static string successfullyuploadedconfigurationfrom1 {
            get {
                return ResourceManager.GetString("successfullyuploadedconfigurationfrom1", resourceCulture);
            }
        }
        
        internal static string successfullyuploadedconfigurationfrom2 {
            get {
                return ResourceManager.GetString("successfullyuploadedconfigurationfrom2", resourceCulture);
            }
        }
        
        internal static string sufficientnumberofpointsarenotpresentintheselectedrange {
            get {
                return ResourceManager.GetString("sufficientnumberofpointsarenotpresentintheselectedrange", resourceCulture);
            }
        }
        
        internal static string sufficientnumberofpointsarenotpresentintheselectedrange1 {
            get {
                return ResourceManager.GetString("sufficientnumberofpointsarenotpresentintheselectedrange1", resourceCulture);
            }
        }
        
        internal static string sufficientnumberofpointsarenotpresentintheselectedrange2 {
            get {
                return ResourceManager.GetString("sufficientnumberofpointsarenotpresentintheselectedrange2", resourceCulture);
            }
        }
        
        internal static string superdatasetcannotbedeleted {
            get {
                return ResourceManager.GetString("superdatasetcannotbedeleted", resourceCulture);
            }
        }
        
        internal static string superdatasetcannotbedeleted1 {
            get {
                return ResourceManager.GetString("superdatasetcannotbedeleted1", resourceCulture);
            }
        }
        
        internal static string superdatasetcannotbedeleted2 {
            get {
                return ResourceManager.GetString("superdatasetcannotbedeleted2", resourceCulture);
            }
        }
        
        internal static string superdatasetcannotbemodified {
            get {
                return ResourceManager.GetString("superdatasetcannotbemodified", resourceCulture);
            }
        }
        
        internal static string superdatasetcannotbemodified1 {
            get {
                return ResourceManager.GetString("superdatasetcannotbemodified1", resourceCulture);
            }
        }
        
        internal static string superdatasetcannotbemodified2 {
            get {
                return ResourceManager.GetString("superdatasetcannotbemodified2", resourceCulture);
            }
        }
        
        internal static string superdatasetdelete {
            get {
                return ResourceManager.GetString("superdatasetdelete", resourceCulture);
            }
        }
        
        internal static string superdatasetdelete1 {
            get {
                return ResourceManager.GetString("superdatasetdelete1", resourceCulture);
            }
        }
        
        internal static string superdatasetdelete2 {
            get {
                return ResourceManager.GetString("superdatasetdelete2", resourceCulture);
            }
        }
        
        internal static string superdatasetmodify {
            get {
                return ResourceManager.GetString("superdatasetmodify", resourceCulture);
            }
        }
        
        internal static string superdatasetmodify1 {
            get {
                return ResourceManager.GetString("superdatasetmodify1", resourceCulture);
            }
        }
        
        internal static string superdatasetmodify2 {
            get {
                return ResourceManager.GetString("superdatasetmodify2", resourceCulture);
            }
        }
        
        internal static string supportingcustomizations {
            get {
                return ResourceManager.GetString("supportingcustomizations", resourceCulture);
            }
        }
        
        internal static string supportingcustomizations1 {
            get {
                return ResourceManager.GetString("supportingcustomizations1", resourceCulture);
            }
        }
        
        internal static string supportingcustomizations2 {
            get {
                return ResourceManager.GetString("supportingcustomizations2", resourceCulture);
            }
        }
        
        internal static string supportsonlydatafrom1000pmus {
            get {
                return ResourceManager.GetString("supportsonlydatafrom1000pmus", resourceCulture);
            }
        }
        
        internal static string supportsonlydatafrom1000pmus1 {
            get {
                return ResourceManager.GetString("supportsonlydatafrom1000pmus1", resourceCulture);
            }
        }
        
        internal static string supportsonlydatafrom1000pmus2 {
            get {
                return ResourceManager.GetString("supportsonlydatafrom1000pmus2", resourceCulture);
            }
        }
        
        internal static string syncdbmonitor {
            get {
                return ResourceManager.GetString("syncdbmonitor", resourceCulture);
            }
        }
        
        internal static string syncdbmonitor1 {
            get {
                return ResourceManager.GetString("syncdbmonitor1", resourceCulture);
            }
        }
        
        internal static string syncdbmonitor2 {
            get {
                return ResourceManager.GetString("syncdbmonitor2", resourceCulture);
            }
        }
        
        internal static string syncdbmonitornotsupportedforthisdevice {
            get {
                return ResourceManager.GetString("syncdbmonitornotsupportedforthisdevice", resourceCulture);
            }
        }
        
        internal static string syncdbmonitornotsupportedforthisdevice1 {
            get {
                return ResourceManager.GetString("syncdbmonitornotsupportedforthisdevice1", resourceCulture);
            }
        }
        
        internal static string syncdbmonitornotsupportedforthisdevice2 {
            get {
                return ResourceManager.GetString("syncdbmonitornotsupportedforthisdevice2", resourceCulture);
            }
        }
        
        internal static string syncdbmonitorstartedsuccessfully {
            get {
                return ResourceManager.GetString("syncdbmonitorstartedsuccessfully", resourceCulture);
            }
        }
        
        internal static string syncdbmonitorstartedsuccessfully1 {
            get {
                return ResourceManager.GetString("syncdbmonitorstartedsuccessfully1", resourceCulture);
            }
        }
        
        internal static string syncdbmonitorstartedsuccessfully2 {
            get {
                return ResourceManager.GetString("syncdbmonitorstartedsuccessfully2", resourceCulture);
            }
        }
        
        internal static string tcpportnumber {
            get {
                return ResourceManager.GetString("tcpportnumber", resourceCulture);
            }
        }
        
        internal static string tcpportnumber1 {
            get {
                return ResourceManager.GetString("tcpportnumber1", resourceCulture);
            }
        }
        
        internal static string tcpportnumber2 {
            get {
                return ResourceManager.GetString("tcpportnumber2", resourceCulture);
            }
        }
        
        internal static string terminatingprocesspleasewait {
            get {
                return ResourceManager.GetString("terminatingprocesspleasewait", resourceCulture);
            }
        }
        
        internal static string terminatingprocesspleasewait1 {
            get {
                return ResourceManager.GetString("terminatingprocesspleasewait1", resourceCulture);
            }
        }
        
        internal static string terminatingprocesspleasewait2 {
            get {
                return ResourceManager.GetString("terminatingprocesspleasewait2", resourceCulture);
            }
        }
        
        internal static string testportfailed {
            get {
                return ResourceManager.GetString("testportfailed", resourceCulture);
            }
        }
        
        internal static string testportfailed1 {
            get {
                return ResourceManager.GetString("testportfailed1", resourceCulture);
            }
        }
        
        internal static string testportfailed2 {
            get {
                return ResourceManager.GetString("testportfailed2", resourceCulture);
            }
        }
        
        internal static string testportsuccess {
            get {
                return ResourceManager.GetString("testportsuccess", resourceCulture);
            }
        }
        
        internal static string testportsuccess1 {
            get {
                return ResourceManager.GetString("testportsuccess1", resourceCulture);
            }
        }
        
        internal static string testportsuccess2 {
            get {
                return ResourceManager.GetString("testportsuccess2", resourceCulture);
            }
        }
        
        internal static string the {
            get {
                return ResourceManager.GetString("the", resourceCulture);
            }
        }
        
        internal static string the1 {
            get {
                return ResourceManager.GetString("the1", resourceCulture);
            }
        }
        
        internal static string the2 {
            get {
                return ResourceManager.GetString("the2", resourceCulture);
            }
        }
        
        internal static string theaddress65535isreservedasdiagnosticpoint {
            get {
                return ResourceManager.GetString("theaddress65535isreservedasdiagnosticpoint", resourceCulture);
            }
        }
        
        internal static string theaddress65535isreservedasdiagnosticpoint1 {
            get {
                return ResourceManager.GetString("theaddress65535isreservedasdiagnosticpoint1", resourceCulture);
            }
        }
        
        internal static string theaddress65535isreservedasdiagnosticpoint11 {
            get {
                return ResourceManager.GetString("theaddress65535isreservedasdiagnosticpoint11", resourceCulture);
            }
        }
        
        internal static string theaddress65535isreservedasdiagnosticpoint12 {
            get {
                return ResourceManager.GetString("theaddress65535isreservedasdiagnosticpoint12", resourceCulture);
            }
        }
        
        internal static string theaddress65535isreservedasdiagnosticpoint2 {
            get {
                return ResourceManager.GetString("theaddress65535isreservedasdiagnosticpoint2", resourceCulture);
            }
        }
        
        internal static string theaddress65535isreservedasdiagnosticpoint3 {
            get {
                return ResourceManager.GetString("theaddress65535isreservedasdiagnosticpoint3", resourceCulture);
            }
        }
        
        internal static string theaddress8and9arereservedasdiagnosticpoint {
            get {
                return ResourceManager.GetString("theaddress8and9arereservedasdiagnosticpoint", resourceCulture);
            }
        }
        
        internal static string theaddress8and9arereservedasdiagnosticpoint1 {
            get {
                return ResourceManager.GetString("theaddress8and9arereservedasdiagnosticpoint1", resourceCulture);
            }
        }
        
        internal static string theaddress8and9arereservedasdiagnosticpoint2 {
            get {
                return ResourceManager.GetString("theaddress8and9arereservedasdiagnosticpoint2", resourceCulture);
            }
        }
        
        internal static string theanalogarithmeticexpressioncontainsinvalidoperators {
            get {
                return ResourceManager.GetString("theanalogarithmeticexpressioncontainsinvalidoperators", resourceCulture);
            }
        }
        
        internal static string theanalogarithmeticexpressioncontainsinvalidoperators1 {
            get {
                return ResourceManager.GetString("theanalogarithmeticexpressioncontainsinvalidoperators1", resourceCulture);
            }
        }
        
        internal static string theanalogarithmeticexpressioncontainsinvalidoperators2 {
            get {
                return ResourceManager.GetString("theanalogarithmeticexpressioncontainsinvalidoperators2", resourceCulture);
            }
        }
        
        internal static string theattributesarealreadyadded {
            get {
                return ResourceManager.GetString("theattributesarealreadyadded", resourceCulture);
            }
        }
        
        internal static string theattributesarealreadyadded1 {
            get {
                return ResourceManager.GetString("theattributesarealreadyadded1", resourceCulture);
            }
        }
        
        internal static string theattributesarealreadyadded2 {
            get {
                return ResourceManager.GetString("theattributesarealreadyadded2", resourceCulture);
            }
        }
        
        internal static string thechannelfromwhichthepointsaremappeddoesnotexistinthepasteddevice {
            get {
                return ResourceManager.GetString("thechannelfromwhichthepointsaremappeddoesnotexistinthepasteddevice", resourceCulture);
            }
        }
        
        internal static string thechannelfromwhichthepointsaremappeddoesnotexistinthepasteddevice1 {
            get {
                return ResourceManager.GetString("thechannelfromwhichthepointsaremappeddoesnotexistinthepasteddevice1", resourceCulture);
            }
        }
        
        internal static string thechannelfromwhichthepointsaremappeddoesnotexistinthepasteddevice2 {
            get {
                return ResourceManager.GetString("thechannelfromwhichthepointsaremappeddoesnotexistinthepasteddevice2", resourceCulture);
            }
        }
        
        internal static string thecombinationofipaddressandsubnetmaskisinvalid {
            get {
                return ResourceManager.GetString("thecombinationofipaddressandsubnetmaskisinvalid", resourceCulture);
            }
        }
        
        internal static string thecombinationofipaddressandsubnetmaskisinvalid1 {
            get {
                return ResourceManager.GetString("thecombinationofipaddressandsubnetmaskisinvalid1", resourceCulture);
            }
        }
        
        internal static string thecombinationofipaddressandsubnetmaskisinvalid2 {
            get {
                return ResourceManager.GetString("thecombinationofipaddressandsubnetmaskisinvalid2", resourceCulture);
            }
        }
        
        internal static string thecombinationofipaddressandsubnetshouldbedifferentfor {
            get {
                return ResourceManager.GetString("thecombinationofipaddressandsubnetshouldbedifferentfor", resourceCulture);
            }
        }
        
        internal static string thecombinationofipaddressandsubnetshouldbedifferentfor1 {
            get {
                return ResourceManager.GetString("thecombinationofipaddressandsubnetshouldbedifferentfor1", resourceCulture);
            }
        }
        
        internal static string thecombinationofipaddressandsubnetshouldbedifferentfor2 {
            get {
                return ResourceManager.GetString("thecombinationofipaddressandsubnetshouldbedifferentfor2", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilecannotbesavedinthespecifiedfolderasitismarkedasreadonly {
            get {
                return ResourceManager.GetString("theconfigurationfilecannotbesavedinthespecifiedfolderasitismarkedasreadonly", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilecannotbesavedinthespecifiedfolderasitismarkedasreadonly1 {
            get {
                return ResourceManager.GetString("theconfigurationfilecannotbesavedinthespecifiedfolderasitismarkedasreadonly1", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilecannotbesavedinthespecifiedfolderasitismarkedasreadonly2 {
            get {
                return ResourceManager.GetString("theconfigurationfilecannotbesavedinthespecifiedfolderasitismarkedasreadonly2", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilehastobesavedbeforesendingsms {
            get {
                return ResourceManager.GetString("theconfigurationfilehastobesavedbeforesendingsms", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilehastobesavedbeforesendingsms1 {
            get {
                return ResourceManager.GetString("theconfigurationfilehastobesavedbeforesendingsms1", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilehastobesavedbeforesendingsms2 {
            get {
                return ResourceManager.GetString("theconfigurationfilehastobesavedbeforesendingsms2", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilehastobesavedbeforethecurrentoperation {
            get {
                return ResourceManager.GetString("theconfigurationfilehastobesavedbeforethecurrentoperation", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilehastobesavedbeforethecurrentoperation1 {
            get {
                return ResourceManager.GetString("theconfigurationfilehastobesavedbeforethecurrentoperation1", resourceCulture);
            }
        }
        
        internal static string theconfigurationfilehastobesavedbeforethecurrentoperation2 {
            get {
                return ResourceManager.GetString("theconfigurationfilehastobesavedbeforethecurrentoperation2", resourceCulture);
            }
        }
        
        internal static string theconfigurationfileissuccessfullyretrieved {
            get {
                return ResourceManager.GetString("theconfigurationfileissuccessfullyretrieved", resourceCulture);
            }
        }
        
        internal static string theconfigurationfileissuccessfullyretrieved1 {
            get {
                return ResourceManager.GetString("theconfigurationfileissuccessfullyretrieved1", resourceCulture);
            }
        }
        
        internal static string theconfigurationfileissuccessfullyretrieved2 {
            get {
                return ResourceManager.GetString("theconfigurationfileissuccessfullyretrieved2", resourceCulture);
            }
        }
        
        internal static string theconfiguredeventsandalarmspointswillbedeletedforthemodifiedrowpleasereconfigure {
            get {
                return ResourceManager.GetString("theconfiguredeventsandalarmspointswillbedeletedforthemodifiedrowpleasereconfigure", resourceCulture);
            }
        }
        
        internal static string theconfiguredeventsandalarmspointswillbedeletedforthemodifiedrowpleasereconfigure1 {
            get {
                return ResourceManager.GetString("theconfiguredeventsandalarmspointswillbedeletedforthemodifiedrowpleasereconfigure1", resourceCulture);
            }
        }
        
        internal static string theconfiguredeventsandalarmspointswillbedeletedforthemodifiedrowpleasereconfigure2 {
            get {
                return ResourceManager.GetString("theconfiguredeventsandalarmspointswillbedeletedforthemodifiedrowpleasereconfigure2", resourceCulture);
            }
        }
        
        internal static string theconfiguredstationswiththeselectedstationnamewillalsobedeletedfromeventandalarmconfiguration {
            get {
                return ResourceManager.GetString("theconfiguredstationswiththeselectedstationnamewillalsobedeletedfromeventandalarmconfiguration", resourceCulture);
            }
        }
        
        internal static string theconfiguredstationswiththeselectedstationnamewillalsobedeletedfromeventandalarmconfiguration1 {
            get {
                return ResourceManager.GetString("theconfiguredstationswiththeselectedstationnamewillalsobedeletedfromeventandalarmconfiguration1", resourceCulture);
            }
        }
        
        internal static string theconfiguredstationswiththeselectedstationnamewillalsobedeletedfromeventandalarmconfiguration2 {
            get {
                return ResourceManager.GetString("theconfiguredstationswiththeselectedstationnamewillalsobedeletedfromeventandalarmconfiguration2", resourceCulture);
            }
        }
        
        internal static string theconverterisgoingtobeupdatedwiththelatestdccpversion {
            get {
                return ResourceManager.GetString("theconverterisgoingtobeupdatedwiththelatestdccpversion", resourceCulture);
            }
        }
        
        internal static string theconverterisgoingtobeupdatedwiththelatestdccpversion1 {
            get {
                return ResourceManager.GetString("theconverterisgoingtobeupdatedwiththelatestdccpversion1", resourceCulture);
            }
        }
        
        internal static string theconverterisgoingtobeupdatedwiththelatestdccpversion2 {
            get {
                return ResourceManager.GetString("theconverterisgoingtobeupdatedwiththelatestdccpversion2", resourceCulture);
            }
        }
        
        internal static string theconverteryouhaveselectedis {
            get {
                return ResourceManager.GetString("theconverteryouhaveselectedis", resourceCulture);
            }
        }
        
        internal static string theconverteryouhaveselectedis1 {
            get {
                return ResourceManager.GetString("theconverteryouhaveselectedis1", resourceCulture);
            }
        }
        
        internal static string theconverteryouhaveselectedis2 {
            get {
                return ResourceManager.GetString("theconverteryouhaveselectedis2", resourceCulture);
            }
        }
        
        internal static string Thecountrycodeshouldbetwoalphabeticchars {
            get {
                return ResourceManager.GetString("Thecountrycodeshouldbetwoalphabeticchars", resourceCulture);
            }
        }
        
        internal static string thecountrycodeshouldbetwoalphabeticchars1 {
            get {
                return ResourceManager.GetString("thecountrycodeshouldbetwoalphabeticchars1", resourceCulture);
            }
        }
        
        internal static string thecountrycodeshouldbetwoalphabeticchars11 {
            get {
                return ResourceManager.GetString("thecountrycodeshouldbetwoalphabeticchars11", resourceCulture);
            }
        }
        
        internal static string thecountrycodeshouldbetwoalphabeticchars12 {
            get {
                return ResourceManager.GetString("thecountrycodeshouldbetwoalphabeticchars12", resourceCulture);
            }
        }
        
        internal static string Thecountrycodeshouldbetwoalphabeticchars2 {
            get {
                return ResourceManager.GetString("Thecountrycodeshouldbetwoalphabeticchars2", resourceCulture);
            }
        }
        
        internal static string Thecountrycodeshouldbetwoalphabeticchars3 {
            get {
                return ResourceManager.GetString("Thecountrycodeshouldbetwoalphabeticchars3", resourceCulture);
            }
        }
        
        internal static string Thecountrycodeshouldbetwochars {
            get {
                return ResourceManager.GetString("Thecountrycodeshouldbetwochars", resourceCulture);
            }
        }
        
        internal static string thecountrycodeshouldbetwochars1 {
            get {
                return ResourceManager.GetString("thecountrycodeshouldbetwochars1", resourceCulture);
            }
        }
        
        internal static string thecountrycodeshouldbetwochars11 {
            get {
                return ResourceManager.GetString("thecountrycodeshouldbetwochars11", resourceCulture);
            }
        }
        
        internal static string thecountrycodeshouldbetwochars12 {
            get {
                return ResourceManager.GetString("thecountrycodeshouldbetwochars12", resourceCulture);
            }
        }
        
        internal static string Thecountrycodeshouldbetwochars2 {
            get {
                return ResourceManager.GetString("Thecountrycodeshouldbetwochars2", resourceCulture);
            }
        }
        
        internal static string Thecountrycodeshouldbetwochars3 {
            get {
                return ResourceManager.GetString("Thecountrycodeshouldbetwochars3", resourceCulture);
            }
        }
        
        internal static string thecurrentconfigurationwillbeoverwrittenwithrevisionfile {
            get {
                return ResourceManager.GetString("thecurrentconfigurationwillbeoverwrittenwithrevisionfile", resourceCulture);
            }
        }
        
        internal static string thecurrentconfigurationwillbeoverwrittenwithrevisionfile1 {
            get {
                return ResourceManager.GetString("thecurrentconfigurationwillbeoverwrittenwithrevisionfile1", resourceCulture);
            }
        }
        
        internal static string thecurrentconfigurationwillbeoverwrittenwithrevisionfile2 {
            get {
                return ResourceManager.GetString("thecurrentconfigurationwillbeoverwrittenwithrevisionfile2", resourceCulture);
            }
        }
        
        internal static string thedatatag {
            get {
                return ResourceManager.GetString("thedatatag", resourceCulture);
            }
        }
        
        internal static string thedatatag1 {
            get {
                return ResourceManager.GetString("thedatatag1", resourceCulture);
            }
        }
        
        internal static string thedatatag2 {
            get {
                return ResourceManager.GetString("thedatatag2", resourceCulture);
            }
        }
        
        internal static string thedatatagarealreadyaddedforthedataset {
            get {
                return ResourceManager.GetString("thedatatagarealreadyaddedforthedataset", resourceCulture);
            }
        }
        
        internal static string thedatatagarealreadyaddedforthedataset1 {
            get {
                return ResourceManager.GetString("thedatatagarealreadyaddedforthedataset1", resourceCulture);
            }
        }
        
        internal static string thedatatagarealreadyaddedforthedataset2 {
            get {
                return ResourceManager.GetString("thedatatagarealreadyaddedforthedataset2", resourceCulture);
            }
        }
        
        internal static string thedccpfirmwareisnotavailableintheinstalleddirectory {
            get {
                return ResourceManager.GetString("thedccpfirmwareisnotavailableintheinstalleddirectory", resourceCulture);
            }
        }
        
        internal static string thedccpfirmwareisnotavailableintheinstalleddirectory1 {
            get {
                return ResourceManager.GetString("thedccpfirmwareisnotavailableintheinstalleddirectory1", resourceCulture);
            }
        }
        
        internal static string thedccpfirmwareisnotavailableintheinstalleddirectory2 {
            get {
                return ResourceManager.GetString("thedccpfirmwareisnotavailableintheinstalleddirectory2", resourceCulture);
            }
        }
        
        internal static string thedccpfirmwareisnotupdatedastheauthenticationfailed {
            get {
                return ResourceManager.GetString("thedccpfirmwareisnotupdatedastheauthenticationfailed", resourceCulture);
            }
        }
        
        internal static string thedccpfirmwareisnotupdatedastheauthenticationfailed1 {
            get {
                return ResourceManager.GetString("thedccpfirmwareisnotupdatedastheauthenticationfailed1", resourceCulture);
            }
        }
        
        internal static string thedccpfirmwareisnotupdatedastheauthenticationfailed2 {
            get {
                return ResourceManager.GetString("thedccpfirmwareisnotupdatedastheauthenticationfailed2", resourceCulture);
            }
        }
        
        internal static string thedccpversionisnotcompatiblewitheasyconnectversion {
            get {
                return ResourceManager.GetString("thedccpversionisnotcompatiblewitheasyconnectversion", resourceCulture);
            }
        }
        
        internal static string thedccpversionisnotcompatiblewitheasyconnectversion1 {
            get {
                return ResourceManager.GetString("thedccpversionisnotcompatiblewitheasyconnectversion1", resourceCulture);
            }
        }
        
        internal static string thedccpversionisnotcompatiblewitheasyconnectversion2 {
            get {
                return ResourceManager.GetString("thedccpversionisnotcompatiblewitheasyconnectversion2", resourceCulture);
            }
        }
        
        internal static string thedccpversionisnotcompatiblewiththeeasyconnectversion {
            get {
                return ResourceManager.GetString("thedccpversionisnotcompatiblewiththeeasyconnectversion", resourceCulture);
            }
        }
        
        internal static string thedccpversionisnotcompatiblewiththeeasyconnectversion1 {
            get {
                return ResourceManager.GetString("thedccpversionisnotcompatiblewiththeeasyconnectversion1", resourceCulture);
            }
        }
        
        internal static string thedccpversionisnotcompatiblewiththeeasyconnectversion2 {
            get {
                return ResourceManager.GetString("thedccpversionisnotcompatiblewiththeeasyconnectversion2", resourceCulture);
            }
        }
        
        internal static string thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain {
            get {
                return ResourceManager.GetString("thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain", resourceCulture);
            }
        }
        
        internal static string thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain1 {
            get {
                return ResourceManager.GetString("thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain1", resourceCulture);
            }
        }
        
        internal static string thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain2 {
            get {
                return ResourceManager.GetString("thedefaultbaycannotnotbedeletedmodifythedefaultbayandtryagain2", resourceCulture);
            }
        }
        
        internal static string thedefaultgatewayinterfaceinthegeneralparametertabneedtobemodified {
            get {
                return ResourceManager.GetString("thedefaultgatewayinterfaceinthegeneralparametertabneedtobemodified", resourceCulture);
            }
        }
        
        internal static string thedefaultgatewayinterfaceinthegeneralparametertabneedtobemodified1 {
            get {
                return ResourceManager.GetString("thedefaultgatewayinterfaceinthegeneralparametertabneedtobemodified1", resourceCulture);
            }
        }
        
        internal static string thedefaultgatewayinterfaceinthegeneralparametertabneedtobemodified2 {
            get {
                return ResourceManager.GetString("thedefaultgatewayinterfaceinthegeneralparametertabneedtobemodified2", resourceCulture);
            }
        }
        
        internal static string thedefaultnoofserialportsconfiguredfor {
            get {
                return ResourceManager.GetString("thedefaultnoofserialportsconfiguredfor", resourceCulture);
            }
        }
        
        internal static string thedefaultnoofserialportsconfiguredfor1 {
            get {
                return ResourceManager.GetString("thedefaultnoofserialportsconfiguredfor1", resourceCulture);
            }
        }
        
        internal static string thedefaultnoofserialportsconfiguredfor2 {
            get {
                return ResourceManager.GetString("thedefaultnoofserialportsconfiguredfor2", resourceCulture);
            }
        }
        
        internal static string thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain {
            get {
                return ResourceManager.GetString("thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain", resourceCulture);
            }
        }
        
        internal static string thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain1 {
            get {
                return ResourceManager.GetString("thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain1", resourceCulture);
            }
        }
        
        internal static string thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain2 {
            get {
                return ResourceManager.GetString("thedefaultstationcannotnotbedeletedmodifythedefaultstationandtryagain2", resourceCulture);
            }
        }
        
        internal static string thedependentdatatyperowisconfiguredinthelogicexpressionof {
            get {
                return ResourceManager.GetString("thedependentdatatyperowisconfiguredinthelogicexpressionof", resourceCulture);
            }
        }
        
        internal static string thedependentdatatyperowisconfiguredinthelogicexpressionof1 {
            get {
                return ResourceManager.GetString("thedependentdatatyperowisconfiguredinthelogicexpressionof1", resourceCulture);
            }
        }
    }
}
