namespace EasyConnect {
    internal partial class Resource {

        internal static string theselectedprofilerowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue {
            get {
                return ResourceManager.GetString("theselectedprofilerowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue" +
                        "", resourceCulture);
            }
        }

        internal static string theselectedprofilerowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue1 {
            get {
                return ResourceManager.GetString("theselectedprofilerowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue" +
                        "1", resourceCulture);
            }
        }

        internal static string theselectedprofilerowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue2 {
            get {
                return ResourceManager.GetString("theselectedprofilerowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue" +
                        "2", resourceCulture);
            }
        }

        internal static string theselectedprofilerowshavedifferentobjecttypespleaseselecttherowshavingsimilarobjecttypevalue {
            get {
                return ResourceManager.GetString("theselectedprofilerowshavedifferentobjecttypespleaseselecttherowshavingsimilarobjecttypevalue" +
                        "", resourceCulture);
            }
        }

        internal static string theselectedprofilerowshavedifferentobjecttypespleaseselecttherowshavingsimilarobjecttypevalue1 {
            get {
                return ResourceManager.GetString("theselectedprofilerowshavedifferentobjecttypespleaseselecttherowshavingsimilarobjecttypevalue" +
                        "1", resourceCulture);
            }
        }

        internal static string theselectedprofilerowshavedifferentobjecttypespleaseselecttherowshavingsimilarobjecttypevalue2 {
            get {
                return ResourceManager.GetString("theselectedprofilerowshavedifferentobjecttypespleaseselecttherowshavingsimilarobjecttypevalue" +
                        "2", resourceCulture);
            }
        }

        internal static string theselectedrange {
            get {
                return ResourceManager.GetString("theselectedrange", resourceCulture);
            }
        }

        internal static string theselectedrange1 {
            get {
                return ResourceManager.GetString("theselectedrange1", resourceCulture);
            }
        }

        internal static string theselectedrange2 {
            get {
                return ResourceManager.GetString("theselectedrange2", resourceCulture);
            }
        }

        internal static string theselectedrangeexceedsthemaximumrange {
            get {
                return ResourceManager.GetString("theselectedrangeexceedsthemaximumrange", resourceCulture);
            }
        }

        internal static string theselectedrangeexceedsthemaximumrange1 {
            get {
                return ResourceManager.GetString("theselectedrangeexceedsthemaximumrange1", resourceCulture);
            }
        }

        internal static string theselectedrangeexceedsthemaximumrange2 {
            get {
                return ResourceManager.GetString("theselectedrangeexceedsthemaximumrange2", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfigured {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfigured", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfigured1 {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfigured1", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfigured2 {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfigured2", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfiguredinthe {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfiguredinthe", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfiguredinthe1 {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfiguredinthe1", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfiguredinthe2 {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfiguredinthe2", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfiguredintheprofile {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfiguredintheprofile", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfiguredintheprofile1 {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfiguredintheprofile1", resourceCulture);
            }
        }

        internal static string theselectedrangeisalreadyconfiguredintheprofile2 {
            get {
                return ResourceManager.GetString("theselectedrangeisalreadyconfiguredintheprofile2", resourceCulture);
            }
        }

        internal static string theselectedrow {
            get {
                return ResourceManager.GetString("theselectedrow", resourceCulture);
            }
        }

        internal static string theselectedrow1 {
            get {
                return ResourceManager.GetString("theselectedrow1", resourceCulture);
            }
        }

        internal static string theselectedrow2 {
            get {
                return ResourceManager.GetString("theselectedrow2", resourceCulture);
            }
        }

        internal static string theselectedscalerprofileobiscodeandtheobiscodevalueofamappedrowcannotbethesame {
            get {
                return ResourceManager.GetString("theselectedscalerprofileobiscodeandtheobiscodevalueofamappedrowcannotbethesame", resourceCulture);
            }
        }

        internal static string theselectedscalerprofileobiscodeandtheobiscodevalueofamappedrowcannotbethesame1 {
            get {
                return ResourceManager.GetString("theselectedscalerprofileobiscodeandtheobiscodevalueofamappedrowcannotbethesame1", resourceCulture);
            }
        }

        internal static string theselectedscalerprofileobiscodeandtheobiscodevalueofamappedrowcannotbethesame2 {
            get {
                return ResourceManager.GetString("theselectedscalerprofileobiscodeandtheobiscodevalueofamappedrowcannotbethesame2", resourceCulture);
            }
        }

        internal static string theselectedscalerprofileobiscodeandtheobiscodevalueofaprofilerowcannotbethesame {
            get {
                return ResourceManager.GetString("theselectedscalerprofileobiscodeandtheobiscodevalueofaprofilerowcannotbethesame", resourceCulture);
            }
        }

        internal static string theselectedscalerprofileobiscodeandtheobiscodevalueofaprofilerowcannotbethesame1 {
            get {
                return ResourceManager.GetString("theselectedscalerprofileobiscodeandtheobiscodevalueofaprofilerowcannotbethesame1", resourceCulture);
            }
        }

        internal static string theselectedscalerprofileobiscodeandtheobiscodevalueofaprofilerowcannotbethesame2 {
            get {
                return ResourceManager.GetString("theselectedscalerprofileobiscodeandtheobiscodevalueofaprofilerowcannotbethesame2", resourceCulture);
            }
        }

        internal static string theselectedschedulesareofdifferenttypepleaseselectscheduleshavingsimilartypevalue {
            get {
                return ResourceManager.GetString("theselectedschedulesareofdifferenttypepleaseselectscheduleshavingsimilartypevalue", resourceCulture);
            }
        }

        internal static string theselectedschedulesareofdifferenttypepleaseselectscheduleshavingsimilartypevalue1 {
            get {
                return ResourceManager.GetString("theselectedschedulesareofdifferenttypepleaseselectscheduleshavingsimilartypevalue1", resourceCulture);
            }
        }

        internal static string theselectedschedulesareofdifferenttypepleaseselectscheduleshavingsimilartypevalue2 {
            get {
                return ResourceManager.GetString("theselectedschedulesareofdifferenttypepleaseselectscheduleshavingsimilartypevalue2", resourceCulture);
            }
        }

        internal static string theselectedstationalreadyexistsinthestationlist {
            get {
                return ResourceManager.GetString("theselectedstationalreadyexistsinthestationlist", resourceCulture);
            }
        }

        internal static string theselectedstationalreadyexistsinthestationlist1 {
            get {
                return ResourceManager.GetString("theselectedstationalreadyexistsinthestationlist1", resourceCulture);
            }
        }

        internal static string theselectedstationalreadyexistsinthestationlist2 {
            get {
                return ResourceManager.GetString("theselectedstationalreadyexistsinthestationlist2", resourceCulture);
            }
        }

        internal static string theselectedvalueexceedsthemaximumlimitof {
            get {
                return ResourceManager.GetString("theselectedvalueexceedsthemaximumlimitof", resourceCulture);
            }
        }

        internal static string theselectedvalueexceedsthemaximumlimitof1 {
            get {
                return ResourceManager.GetString("theselectedvalueexceedsthemaximumlimitof1", resourceCulture);
            }
        }

        internal static string theselectedvalueexceedsthemaximumlimitof2 {
            get {
                return ResourceManager.GetString("theselectedvalueexceedsthemaximumlimitof2", resourceCulture);
            }
        }

        internal static string theselectedxmlnodehasnolntypeattribute {
            get {
                return ResourceManager.GetString("theselectedxmlnodehasnolntypeattribute", resourceCulture);
            }
        }

        internal static string theselectedxmlnodehasnolntypeattribute1 {
            get {
                return ResourceManager.GetString("theselectedxmlnodehasnolntypeattribute1", resourceCulture);
            }
        }

        internal static string theselectedxmlnodehasnolntypeattribute2 {
            get {
                return ResourceManager.GetString("theselectedxmlnodehasnolntypeattribute2", resourceCulture);
            }
        }

        internal static string theselectionlistcannotbeemptyaddatleastonebay {
            get {
                return ResourceManager.GetString("theselectionlistcannotbeemptyaddatleastonebay", resourceCulture);
            }
        }

        internal static string theselectionlistcannotbeemptyaddatleastonebay1 {
            get {
                return ResourceManager.GetString("theselectionlistcannotbeemptyaddatleastonebay1", resourceCulture);
            }
        }

        internal static string theselectionlistcannotbeemptyaddatleastonebay2 {
            get {
                return ResourceManager.GetString("theselectionlistcannotbeemptyaddatleastonebay2", resourceCulture);
            }
        }

        internal static string theselectionlistcannotbeemptyaddatleastonestation {
            get {
                return ResourceManager.GetString("theselectionlistcannotbeemptyaddatleastonestation", resourceCulture);
            }
        }

        internal static string theselectionlistcannotbeemptyaddatleastonestation1 {
            get {
                return ResourceManager.GetString("theselectionlistcannotbeemptyaddatleastonestation1", resourceCulture);
            }
        }

        internal static string theselectionlistcannotbeemptyaddatleastonestation2 {
            get {
                return ResourceManager.GetString("theselectionlistcannotbeemptyaddatleastonestation2", resourceCulture);
            }
        }

        internal static string theselectoncontainsinvalidrowspleaseselectvalidrows {
            get {
                return ResourceManager.GetString("theselectoncontainsinvalidrowspleaseselectvalidrows", resourceCulture);
            }
        }

        internal static string theselectoncontainsinvalidrowspleaseselectvalidrows1 {
            get {
                return ResourceManager.GetString("theselectoncontainsinvalidrowspleaseselectvalidrows1", resourceCulture);
            }
        }

        internal static string theselectoncontainsinvalidrowspleaseselectvalidrows2 {
            get {
                return ResourceManager.GetString("theselectoncontainsinvalidrowspleaseselectvalidrows2", resourceCulture);
            }
        }

        internal static string theslaveprotocolrowscannotbemappedtomultiplenodeschannels {
            get {
                return ResourceManager.GetString("theslaveprotocolrowscannotbemappedtomultiplenodeschannels", resourceCulture);
            }
        }

        internal static string theslaveprotocolrowscannotbemappedtomultiplenodeschannels1 {
            get {
                return ResourceManager.GetString("theslaveprotocolrowscannotbemappedtomultiplenodeschannels1", resourceCulture);
            }
        }

        internal static string theslaveprotocolrowscannotbemappedtomultiplenodeschannels2 {
            get {
                return ResourceManager.GetString("theslaveprotocolrowscannotbemappedtomultiplenodeschannels2", resourceCulture);
            }
        }

        internal static string thespecifiedfile {
            get {
                return ResourceManager.GetString("thespecifiedfile", resourceCulture);
            }
        }

        internal static string thespecifiedfile1 {
            get {
                return ResourceManager.GetString("thespecifiedfile1", resourceCulture);
            }
        }

        internal static string thespecifiedfile11 {
            get {
                return ResourceManager.GetString("thespecifiedfile11", resourceCulture);
            }
        }

        internal static string thespecifiedfile12 {
            get {
                return ResourceManager.GetString("thespecifiedfile12", resourceCulture);
            }
        }

        internal static string thespecifiedfile2 {
            get {
                return ResourceManager.GetString("thespecifiedfile2", resourceCulture);
            }
        }

        internal static string thespecifiedfile3 {
            get {
                return ResourceManager.GetString("thespecifiedfile3", resourceCulture);
            }
        }

        internal static string thespecifiedsclfile {
            get {
                return ResourceManager.GetString("thespecifiedsclfile", resourceCulture);
            }
        }

        internal static string thespecifiedsclfile1 {
            get {
                return ResourceManager.GetString("thespecifiedsclfile1", resourceCulture);
            }
        }

        internal static string thespecifiedsclfile2 {
            get {
                return ResourceManager.GetString("thespecifiedsclfile2", resourceCulture);
            }
        }

        internal static string thespecifiedxmlnodenotfoundinthexmldocument {
            get {
                return ResourceManager.GetString("thespecifiedxmlnodenotfoundinthexmldocument", resourceCulture);
            }
        }

        internal static string thespecifiedxmlnodenotfoundinthexmldocument1 {
            get {
                return ResourceManager.GetString("thespecifiedxmlnodenotfoundinthexmldocument1", resourceCulture);
            }
        }

        internal static string thespecifiedxmlnodenotfoundinthexmldocument2 {
            get {
                return ResourceManager.GetString("thespecifiedxmlnodenotfoundinthexmldocument2", resourceCulture);
            }
        }

        internal static string thetabnameisinvalidpleaseenteravalidtabname {
            get {
                return ResourceManager.GetString("thetabnameisinvalidpleaseenteravalidtabname", resourceCulture);
            }
        }

        internal static string thetabnameisinvalidpleaseenteravalidtabname1 {
            get {
                return ResourceManager.GetString("thetabnameisinvalidpleaseenteravalidtabname1", resourceCulture);
            }
        }

        internal static string thetabnameisinvalidpleaseenteravalidtabname2 {
            get {
                return ResourceManager.GetString("thetabnameisinvalidpleaseenteravalidtabname2", resourceCulture);
            }
        }

        internal static string thetype2attributefor {
            get {
                return ResourceManager.GetString("thetype2attributefor", resourceCulture);
            }
        }

        internal static string thetype2attributefor1 {
            get {
                return ResourceManager.GetString("thetype2attributefor1", resourceCulture);
            }
        }

        internal static string thetype2attributefor2 {
            get {
                return ResourceManager.GetString("thetype2attributefor2", resourceCulture);
            }
        }

        internal static string thetypeattributeinchannelandnodescannotbedeleted {
            get {
                return ResourceManager.GetString("thetypeattributeinchannelandnodescannotbedeleted", resourceCulture);
            }
        }

        internal static string thetypeattributeinchannelandnodescannotbedeleted1 {
            get {
                return ResourceManager.GetString("thetypeattributeinchannelandnodescannotbedeleted1", resourceCulture);
            }
        }

        internal static string thetypeattributevaluecannotbeemptypleaseenteravalidtext {
            get {
                return ResourceManager.GetString("thetypeattributevaluecannotbeemptypleaseenteravalidtext", resourceCulture);
            }
        }

        internal static string thetypeattributevaluecannotbeemptypleaseenteravalidtext1 {
            get {
                return ResourceManager.GetString("thetypeattributevaluecannotbeemptypleaseenteravalidtext1", resourceCulture);
            }
        }

        internal static string thetypeforcurrentrowcantbeset {
            get {
                return ResourceManager.GetString("thetypeforcurrentrowcantbeset", resourceCulture);
            }
        }

        internal static string thetypeforcurrentrowcantbeset1 {
            get {
                return ResourceManager.GetString("thetypeforcurrentrowcantbeset1", resourceCulture);
            }
        }

        internal static string thetypeforcurrentrowcantbeset2 {
            get {
                return ResourceManager.GetString("thetypeforcurrentrowcantbeset2", resourceCulture);
            }
        }

        internal static string thevalueexceededthelimitof8bytefloatingpointfor {
            get {
                return ResourceManager.GetString("thevalueexceededthelimitof8bytefloatingpointfor", resourceCulture);
            }
        }

        internal static string thevalueexceededthelimitof8bytefloatingpointfor1 {
            get {
                return ResourceManager.GetString("thevalueexceededthelimitof8bytefloatingpointfor1", resourceCulture);
            }
        }

        internal static string thevalueexceededthelimitof8bytefloatingpointfor2 {
            get {
                return ResourceManager.GetString("thevalueexceededthelimitof8bytefloatingpointfor2", resourceCulture);
            }
        }

        internal static string thevalueof {
            get {
                return ResourceManager.GetString("thevalueof", resourceCulture);
            }
        }

        internal static string thevalueof1 {
            get {
                return ResourceManager.GetString("thevalueof1", resourceCulture);
            }
        }

        internal static string thevalueof2 {
            get {
                return ResourceManager.GetString("thevalueof2", resourceCulture);
            }
        }

        internal static string thewebhmiisnotsupportedinthisdevice {
            get {
                return ResourceManager.GetString("thewebhmiisnotsupportedinthisdevice", resourceCulture);
            }
        }

        internal static string thewebhmiisnotsupportedinthisdevice1 {
            get {
                return ResourceManager.GetString("thewebhmiisnotsupportedinthisdevice1", resourceCulture);
            }
        }

        internal static string thewebhmiisnotsupportedinthisdevice2 {
            get {
                return ResourceManager.GetString("thewebhmiisnotsupportedinthisdevice2", resourceCulture);
            }
        }

        internal static string thiscaptureobjectisalreadyadded {
            get {
                return ResourceManager.GetString("thiscaptureobjectisalreadyadded", resourceCulture);
            }
        }

        internal static string thiscaptureobjectisalreadyadded1 {
            get {
                return ResourceManager.GetString("thiscaptureobjectisalreadyadded1", resourceCulture);
            }
        }

        internal static string thiscaptureobjectisalreadyadded2 {
            get {
                return ResourceManager.GetString("thiscaptureobjectisalreadyadded2", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonestation {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonestation", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonestation1 {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonestation1", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonestation11 {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonestation11", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonestation12 {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonestation12", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonestation2 {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonestation2", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonestation3 {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonestation3", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonesubscribernode {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonesubscribernode", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonesubscribernode1 {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonesubscribernode1", resourceCulture);
            }
        }

        internal static string thischannelcancontainonlyonesubscribernode2 {
            get {
                return ResourceManager.GetString("thischannelcancontainonlyonesubscribernode2", resourceCulture);
            }
        }

        internal static string thisconverterdoesnotsupportevents {
            get {
                return ResourceManager.GetString("thisconverterdoesnotsupportevents", resourceCulture);
            }
        }

        internal static string thisconverterdoesnotsupportevents1 {
            get {
                return ResourceManager.GetString("thisconverterdoesnotsupportevents1", resourceCulture);
            }
        }

        internal static string thisconverterdoesnotsupportevents2 {
            get {
                return ResourceManager.GetString("thisconverterdoesnotsupportevents2", resourceCulture);
            }
        }

        internal static string thiseventhasbeenusedinprofileconfiguration {
            get {
                return ResourceManager.GetString("thiseventhasbeenusedinprofileconfiguration", resourceCulture);
            }
        }

        internal static string thiseventhasbeenusedinprofileconfiguration1 {
            get {
                return ResourceManager.GetString("thiseventhasbeenusedinprofileconfiguration1", resourceCulture);
            }
        }

        internal static string thiseventhasbeenusedinprofileconfiguration2 {
            get {
                return ResourceManager.GetString("thiseventhasbeenusedinprofileconfiguration2", resourceCulture);
            }
        }

        internal static string thisfeatureisnotimplementedfor {
            get {
                return ResourceManager.GetString("thisfeatureisnotimplementedfor", resourceCulture);
            }
        }

        internal static string thisfeatureisnotimplementedfor1 {
            get {
                return ResourceManager.GetString("thisfeatureisnotimplementedfor1", resourceCulture);
            }
        }

        internal static string thisfeaturerequiresmicrosoftexcelinyoursystem {
            get {
                return ResourceManager.GetString("thisfeaturerequiresmicrosoftexcelinyoursystem", resourceCulture);
            }
        }

        internal static string thisfeaturerequiresmicrosoftexcelinyoursystem1 {
            get {
                return ResourceManager.GetString("thisfeaturerequiresmicrosoftexcelinyoursystem1", resourceCulture);
            }
        }

        internal static string thisfeaturerequiresmicrosoftexcelinyoursystem2 {
            get {
                return ResourceManager.GetString("thisfeaturerequiresmicrosoftexcelinyoursystem2", resourceCulture);
            }
        }

        internal static string thisfolderisalreadyconfiguredfor {
            get {
                return ResourceManager.GetString("thisfolderisalreadyconfiguredfor", resourceCulture);
            }
        }

        internal static string thisfolderisalreadyconfiguredfor1 {
            get {
                return ResourceManager.GetString("thisfolderisalreadyconfiguredfor1", resourceCulture);
            }
        }

        internal static string thisfolderisalreadyconfiguredfor2 {
            get {
                return ResourceManager.GetString("thisfolderisalreadyconfiguredfor2", resourceCulture);
            }
        }

        internal static string thismaytakeafewminutes {
            get {
                return ResourceManager.GetString("thismaytakeafewminutes", resourceCulture);
            }
        }

        internal static string thismaytakeafewminutes1 {
            get {
                return ResourceManager.GetString("thismaytakeafewminutes1", resourceCulture);
            }
        }

        internal static string thismaytakeafewminutes2 {
            get {
                return ResourceManager.GetString("thismaytakeafewminutes2", resourceCulture);
            }
        }

        internal static string thisobiscodeisalreadyadded {
            get {
                return ResourceManager.GetString("thisobiscodeisalreadyadded", resourceCulture);
            }
        }

        internal static string thisobiscodeisalreadyadded1 {
            get {
                return ResourceManager.GetString("thisobiscodeisalreadyadded1", resourceCulture);
            }
        }

        internal static string thisobiscodeisalreadyadded2 {
            get {
                return ResourceManager.GetString("thisobiscodeisalreadyadded2", resourceCulture);
            }
        }

        internal static string thisobjecthasbeenaddedasacaptureobject {
            get {
                return ResourceManager.GetString("thisobjecthasbeenaddedasacaptureobject", resourceCulture);
            }
        }

        internal static string thisobjecthasbeenaddedasacaptureobject1 {
            get {
                return ResourceManager.GetString("thisobjecthasbeenaddedasacaptureobject1", resourceCulture);
            }
        }

        internal static string thisobjecthasbeenaddedasacaptureobject2 {
            get {
                return ResourceManager.GetString("thisobjecthasbeenaddedasacaptureobject2", resourceCulture);
            }
        }

        internal static string thisoperationwillloadeventtemplatesandtheexistingeventswillbeoverwritten {
            get {
                return ResourceManager.GetString("thisoperationwillloadeventtemplatesandtheexistingeventswillbeoverwritten", resourceCulture);
            }
        }

        internal static string thisoperationwillloadeventtemplatesandtheexistingeventswillbeoverwritten1 {
            get {
                return ResourceManager.GetString("thisoperationwillloadeventtemplatesandtheexistingeventswillbeoverwritten1", resourceCulture);
            }
        }

        internal static string thisoperationwillloadeventtemplatesandtheexistingeventswillbeoverwritten2 {
            get {
                return ResourceManager.GetString("thisoperationwillloadeventtemplatesandtheexistingeventswillbeoverwritten2", resourceCulture);
            }
        }

        internal static string thisoperationwillremovetheaiconfigurationanditscorrespondingmapping {
            get {
                return ResourceManager.GetString("thisoperationwillremovetheaiconfigurationanditscorrespondingmapping", resourceCulture);
            }
        }

        internal static string thisoperationwillremovetheaiconfigurationanditscorrespondingmapping1 {
            get {
                return ResourceManager.GetString("thisoperationwillremovetheaiconfigurationanditscorrespondingmapping1", resourceCulture);
            }
        }

        internal static string thisoperationwillremovetheaiconfigurationanditscorrespondingmapping2 {
            get {
                return ResourceManager.GetString("thisoperationwillremovetheaiconfigurationanditscorrespondingmapping2", resourceCulture);
            }
        }

        internal static string thisoperationwillremovethediconfigurationanditscorrespondingmapping {
            get {
                return ResourceManager.GetString("thisoperationwillremovethediconfigurationanditscorrespondingmapping", resourceCulture);
            }
        }

        internal static string thisoperationwillremovethediconfigurationanditscorrespondingmapping1 {
            get {
                return ResourceManager.GetString("thisoperationwillremovethediconfigurationanditscorrespondingmapping1", resourceCulture);
            }
        }

        internal static string thisoperationwillremovethediconfigurationanditscorrespondingmapping2 {
            get {
                return ResourceManager.GetString("thisoperationwillremovethediconfigurationanditscorrespondingmapping2", resourceCulture);
            }
        }

        internal static string thisoperationwillremovethedoconfigurationanditscorrespondingmapping {
            get {
                return ResourceManager.GetString("thisoperationwillremovethedoconfigurationanditscorrespondingmapping", resourceCulture);
            }
        }

        internal static string thisoperationwillremovethedoconfigurationanditscorrespondingmapping1 {
            get {
                return ResourceManager.GetString("thisoperationwillremovethedoconfigurationanditscorrespondingmapping1", resourceCulture);
            }
        }

        internal static string thisoperationwillremovethedoconfigurationanditscorrespondingmapping2 {
            get {
                return ResourceManager.GetString("thisoperationwillremovethedoconfigurationanditscorrespondingmapping2", resourceCulture);
            }
        }

        internal static string thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber {
            get {
                return ResourceManager.GetString("thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber", resourceCulture);
            }
        }

        internal static string thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber1 {
            get {
                return ResourceManager.GetString("thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber1", resourceCulture);
            }
        }

        internal static string thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber2 {
            get {
                return ResourceManager.GetString("thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber2", resourceCulture);
            }
        }

        internal static string thispointcannotbesetasdoublecommandasthereisnonextpointinthemodule {
            get {
                return ResourceManager.GetString("thispointcannotbesetasdoublecommandasthereisnonextpointinthemodule", resourceCulture);
            }
        }

        internal static string thispointcannotbesetasdoublecommandasthereisnonextpointinthemodule1 {
            get {
                return ResourceManager.GetString("thispointcannotbesetasdoublecommandasthereisnonextpointinthemodule1", resourceCulture);
            }
        }

        internal static string thispointcannotbesetasdoublecommandasthereisnonextpointinthemodule2 {
            get {
                return ResourceManager.GetString("thispointcannotbesetasdoublecommandasthereisnonextpointinthemodule2", resourceCulture);
            }
        }

        internal static string thispointcannotbesetasdoubleindicationasthereisnonextpointinthemodule {
            get {
                return ResourceManager.GetString("thispointcannotbesetasdoubleindicationasthereisnonextpointinthemodule", resourceCulture);
            }
        }

        internal static string thispointcannotbesetasdoubleindicationasthereisnonextpointinthemodule1 {
            get {
                return ResourceManager.GetString("thispointcannotbesetasdoubleindicationasthereisnonextpointinthemodule1", resourceCulture);
            }
        }

        internal static string thispointcannotbesetasdoubleindicationasthereisnonextpointinthemodule2 {
            get {
                return ResourceManager.GetString("thispointcannotbesetasdoubleindicationasthereisnonextpointinthemodule2", resourceCulture);
            }
        }

        internal static string thisrowcannotbeindependentlymapped {
            get {
                return ResourceManager.GetString("thisrowcannotbeindependentlymapped", resourceCulture);
            }
        }

        internal static string thisrowcannotbeindependentlymapped1 {
            get {
                return ResourceManager.GetString("thisrowcannotbeindependentlymapped1", resourceCulture);
            }
        }

        internal static string thisrowcannotbeindependentlymapped2 {
            get {
                return ResourceManager.GetString("thisrowcannotbeindependentlymapped2", resourceCulture);
            }
        }

        internal static string thissapobjectisalreadyadded {
            get {
                return ResourceManager.GetString("thissapobjectisalreadyadded", resourceCulture);
            }
        }

        internal static string thissapobjectisalreadyadded1 {
            get {
                return ResourceManager.GetString("thissapobjectisalreadyadded1", resourceCulture);
            }
        }

        internal static string thissapobjectisalreadyadded2 {
            get {
                return ResourceManager.GetString("thissapobjectisalreadyadded2", resourceCulture);
            }
        }

        internal static string thisserviceisnotavailableatthistime {
            get {
                return ResourceManager.GetString("thisserviceisnotavailableatthistime", resourceCulture);
            }
        }

        internal static string thisserviceisnotavailableatthistime1 {
            get {
                return ResourceManager.GetString("thisserviceisnotavailableatthistime1", resourceCulture);
            }
        }

        internal static string thisserviceisnotavailableatthistime2 {
            get {
                return ResourceManager.GetString("thisserviceisnotavailableatthistime2", resourceCulture);
            }
        }

        internal static string thisshortnameisalreadyadded {
            get {
                return ResourceManager.GetString("thisshortnameisalreadyadded", resourceCulture);
            }
        }

        internal static string thisshortnameisalreadyadded1 {
            get {
                return ResourceManager.GetString("thisshortnameisalreadyadded1", resourceCulture);
            }
        }

        internal static string thisshortnameisalreadyadded2 {
            get {
                return ResourceManager.GetString("thisshortnameisalreadyadded2", resourceCulture);
            }
        }

        internal static string thistransferisalreadyconfiguredpleaseenteranothertransfer {
            get {
                return ResourceManager.GetString("thistransferisalreadyconfiguredpleaseenteranothertransfer", resourceCulture);
            }
        }

        internal static string thistransferisalreadyconfiguredpleaseenteranothertransfer1 {
            get {
                return ResourceManager.GetString("thistransferisalreadyconfiguredpleaseenteranothertransfer1", resourceCulture);
            }
        }

        internal static string thistransferisalreadyconfiguredpleaseenteranothertransfer2 {
            get {
                return ResourceManager.GetString("thistransferisalreadyconfiguredpleaseenteranothertransfer2", resourceCulture);
            }
        }
    }
}
