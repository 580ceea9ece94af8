namespace EasyConnect {
    
    
    internal partial class Resource {
        
        internal static string applyconfigurationisrequiredtoapplytheconfigurationchanges {
            get {
                return ResourceManager.GetString("applyconfigurationisrequiredtoapplytheconfigurationchanges", resourceCulture);
            }
        }
        
        internal static string applyconfigurationisrequiredtoapplytheconfigurationchanges1 {
            get {
                return ResourceManager.GetString("applyconfigurationisrequiredtoapplytheconfigurationchanges1", resourceCulture);
            }
        }
        
        internal static string applyconfigurationisrequiredtoapplytheconfigurationchanges2 {
            get {
                return ResourceManager.GetString("applyconfigurationisrequiredtoapplytheconfigurationchanges2", resourceCulture);
            }
        }
        
        internal static string applyconfigurationsuccessful {
            get {
                return ResourceManager.GetString("applyconfigurationsuccessful", resourceCulture);
            }
        }
        
        internal static string applyconfigurationsuccessful1 {
            get {
                return ResourceManager.GetString("applyconfigurationsuccessful1", resourceCulture);
            }
        }
        
        internal static string applyconfigurationsuccessful2 {
            get {
                return ResourceManager.GetString("applyconfigurationsuccessful2", resourceCulture);
            }
        }
        
        internal static string applyingconfiguration {
            get {
                return ResourceManager.GetString("applyingconfiguration", resourceCulture);
            }
        }
        
        internal static string applyingconfiguration1 {
            get {
                return ResourceManager.GetString("applyingconfiguration1", resourceCulture);
            }
        }
        
        internal static string applyingconfiguration2 {
            get {
                return ResourceManager.GetString("applyingconfiguration2", resourceCulture);
            }
        }
        
        internal static string applyingconfigurationin {
            get {
                return ResourceManager.GetString("applyingconfigurationin", resourceCulture);
            }
        }
        
        internal static string applyingconfigurationin1 {
            get {
                return ResourceManager.GetString("applyingconfigurationin1", resourceCulture);
            }
        }
        
        internal static string applyingconfigurationin2 {
            get {
                return ResourceManager.GetString("applyingconfigurationin2", resourceCulture);
            }
        }
        
        internal static string aprotocolwithsameprotocolnamealreadyexists {
            get {
                return ResourceManager.GetString("aprotocolwithsameprotocolnamealreadyexists", resourceCulture);
            }
        }
        
        internal static string aprotocolwithsameprotocolnamealreadyexists1 {
            get {
                return ResourceManager.GetString("aprotocolwithsameprotocolnamealreadyexists1", resourceCulture);
            }
        }
        
        internal static string aprotocolwithsameprotocolnamealreadyexists2 {
            get {
                return ResourceManager.GetString("aprotocolwithsameprotocolnamealreadyexists2", resourceCulture);
            }
        }
        
        internal static string are {
            get {
                return ResourceManager.GetString("are", resourceCulture);
            }
        }
        
        internal static string are1 {
            get {
                return ResourceManager.GetString("are1", resourceCulture);
            }
        }
        
        internal static string are2 {
            get {
                return ResourceManager.GetString("are2", resourceCulture);
            }
        }
        
        internal static string areinvalid {
            get {
                return ResourceManager.GetString("areinvalid", resourceCulture);
            }
        }
        
        internal static string areinvalid1 {
            get {
                return ResourceManager.GetString("areinvalid1", resourceCulture);
            }
        }
        
        internal static string arenotvaliddevicenames {
            get {
                return ResourceManager.GetString("arenotvaliddevicenames", resourceCulture);
            }
        }
        
        internal static string arenotvaliddevicenames1 {
            get {
                return ResourceManager.GetString("arenotvaliddevicenames1", resourceCulture);
            }
        }
        
        internal static string arenotvaliddevicenames2 {
            get {
                return ResourceManager.GetString("arenotvaliddevicenames2", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap arrow_down_16x16 {
            get {
                object obj = ResourceManager.GetObject("arrow_down_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_right_16x16 {
            get {
                object obj = ResourceManager.GetObject("arrow_right_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string asimilarrowwithobjecttypeasdisturbancerecordalreadyexists {
            get {
                return ResourceManager.GetString("asimilarrowwithobjecttypeasdisturbancerecordalreadyexists", resourceCulture);
            }
        }
        
        internal static string asimilarrowwithobjecttypeasdisturbancerecordalreadyexists1 {
            get {
                return ResourceManager.GetString("asimilarrowwithobjecttypeasdisturbancerecordalreadyexists1", resourceCulture);
            }
        }
        
        internal static string asimilarrowwithobjecttypeasdisturbancerecordalreadyexists2 {
            get {
                return ResourceManager.GetString("asimilarrowwithobjecttypeasdisturbancerecordalreadyexists2", resourceCulture);
            }
        }
        
        internal static string assocaitionsarealreadyaddedifyouproceedwithaddingnewassociations {
            get {
                return ResourceManager.GetString("assocaitionsarealreadyaddedifyouproceedwithaddingnewassociations", resourceCulture);
            }
        }
        
        internal static string assocaitionsarealreadyaddedifyouproceedwithaddingnewassociations1 {
            get {
                return ResourceManager.GetString("assocaitionsarealreadyaddedifyouproceedwithaddingnewassociations1", resourceCulture);
            }
        }
        
        internal static string assocaitionsarealreadyaddedifyouproceedwithaddingnewassociations2 {
            get {
                return ResourceManager.GetString("assocaitionsarealreadyaddedifyouproceedwithaddingnewassociations2", resourceCulture);
            }
        }
        
        internal static string association {
            get {
                return ResourceManager.GetString("association", resourceCulture);
            }
        }
        
        internal static string association1 {
            get {
                return ResourceManager.GetString("association1", resourceCulture);
            }
        }
        
        internal static string association2 {
            get {
                return ResourceManager.GetString("association2", resourceCulture);
            }
        }
        
        internal static string associations {
            get {
                return ResourceManager.GetString("associations", resourceCulture);
            }
        }
        
        internal static string associations1 {
            get {
                return ResourceManager.GetString("associations1", resourceCulture);
            }
        }
        
        internal static string associations2 {
            get {
                return ResourceManager.GetString("associations2", resourceCulture);
            }
        }
        
        internal static string atcmgsfailed {
            get {
                return ResourceManager.GetString("atcmgsfailed", resourceCulture);
            }
        }
        
        internal static string atcmgsfailed1 {
            get {
                return ResourceManager.GetString("atcmgsfailed1", resourceCulture);
            }
        }
        
        internal static string atcmgsfailed2 {
            get {
                return ResourceManager.GetString("atcmgsfailed2", resourceCulture);
            }
        }
        
        internal static string atposition {
            get {
                return ResourceManager.GetString("atposition", resourceCulture);
            }
        }
        
        internal static string atposition1 {
            get {
                return ResourceManager.GetString("atposition1", resourceCulture);
            }
        }
        
        internal static string atposition2 {
            get {
                return ResourceManager.GetString("atposition2", resourceCulture);
            }
        }
        
        internal static string attributealreadyadded {
            get {
                return ResourceManager.GetString("attributealreadyadded", resourceCulture);
            }
        }
        
        internal static string attributealreadyadded1 {
            get {
                return ResourceManager.GetString("attributealreadyadded1", resourceCulture);
            }
        }
        
        internal static string attributealreadyadded2 {
            get {
                return ResourceManager.GetString("attributealreadyadded2", resourceCulture);
            }
        }
        
        internal static string audittrail {
            get {
                return ResourceManager.GetString("audittrail", resourceCulture);
            }
        }
        
        internal static string audittrail1 {
            get {
                return ResourceManager.GetString("audittrail1", resourceCulture);
            }
        }
        
        internal static string audittrail2 {
            get {
                return ResourceManager.GetString("audittrail2", resourceCulture);
            }
        }
        
        internal static string authenticationfailedpleasecheckusernameandpassword {
            get {
                return ResourceManager.GetString("authenticationfailedpleasecheckusernameandpassword", resourceCulture);
            }
        }
        
        internal static string authenticationfailedpleasecheckusernameandpassword1 {
            get {
                return ResourceManager.GetString("authenticationfailedpleasecheckusernameandpassword1", resourceCulture);
            }
        }
        
        internal static string authenticationfailedpleasecheckusernameandpassword2 {
            get {
                return ResourceManager.GetString("authenticationfailedpleasecheckusernameandpassword2", resourceCulture);
            }
        }
        
        internal static string automap {
            get {
                return ResourceManager.GetString("automap", resourceCulture);
            }
        }
        
        internal static string automap1 {
            get {
                return ResourceManager.GetString("automap1", resourceCulture);
            }
        }
        
        internal static string automap2 {
            get {
                return ResourceManager.GetString("automap2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefor {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefor", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefor1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefor1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefor2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefor2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailableformastertomastermapping {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailableformastertomastermapping", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailableformastertomastermapping1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailableformastertomastermapping1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailableformastertomastermapping2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailableformastertomastermapping2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailableforslavetoslavemapping {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailableforslavetoslavemapping", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailableforslavetoslavemapping1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailableforslavetoslavemapping1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailableforslavetoslavemapping2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailableforslavetoslavemapping2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefromservernodes {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefromservernodes", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefromservernodes1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefromservernodes1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefromservernodes2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefromservernodes2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefromslavechannels {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefromslavechannels", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefromslavechannels1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefromslavechannels1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavailablefromslavechannels2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavailablefromslavechannels2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableforclienttoclientmapping {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableforclienttoclientmapping", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableforclienttoclientmapping1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableforclienttoclientmapping1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableforclienttoclientmapping2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableforclienttoclientmapping2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableforclienttomastermapping {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableforclienttomastermapping", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableforclienttomastermapping1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableforclienttomastermapping1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableforclienttomastermapping2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableforclienttomastermapping2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableformastertoclientmapping {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableformastertoclientmapping", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableformastertoclientmapping1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableformastertoclientmapping1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotavaliableformastertoclientmapping2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotavaliableformastertoclientmapping2", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotmadeavaliableforsubscribernodes {
            get {
                return ResourceManager.GetString("automapfeatureisnotmadeavaliableforsubscribernodes", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotmadeavaliableforsubscribernodes1 {
            get {
                return ResourceManager.GetString("automapfeatureisnotmadeavaliableforsubscribernodes1", resourceCulture);
            }
        }
        
        internal static string automapfeatureisnotmadeavaliableforsubscribernodes2 {
            get {
                return ResourceManager.GetString("automapfeatureisnotmadeavaliableforsubscribernodes2", resourceCulture);
            }
        }
        
        internal static string automappingcannotcompleteasuserhasselectivelymapped {
            get {
                return ResourceManager.GetString("automappingcannotcompleteasuserhasselectivelymapped", resourceCulture);
            }
        }
        
        internal static string automappingcannotcompleteasuserhasselectivelymapped1 {
            get {
                return ResourceManager.GetString("automappingcannotcompleteasuserhasselectivelymapped1", resourceCulture);
            }
        }
        
        internal static string automappingcannotcompleteasuserhasselectivelymapped11 {
            get {
                return ResourceManager.GetString("automappingcannotcompleteasuserhasselectivelymapped11", resourceCulture);
            }
        }
        
        internal static string automappingcannotcompleteasuserhasselectivelymapped12 {
            get {
                return ResourceManager.GetString("automappingcannotcompleteasuserhasselectivelymapped12", resourceCulture);
            }
        }
        
        internal static string automappingcannotcompleteasuserhasselectivelymapped2 {
            get {
                return ResourceManager.GetString("automappingcannotcompleteasuserhasselectivelymapped2", resourceCulture);
            }
        }
        
        internal static string automappingcannotcompleteasuserhasselectivelymapped3 {
            get {
                return ResourceManager.GetString("automappingcannotcompleteasuserhasselectivelymapped3", resourceCulture);
            }
        }
        
        internal static string because {
            get {
                return ResourceManager.GetString("because", resourceCulture);
            }
        }
        
        internal static string because1 {
            get {
                return ResourceManager.GetString("because1", resourceCulture);
            }
        }
        
        internal static string because2 {
            get {
                return ResourceManager.GetString("because2", resourceCulture);
            }
        }
        
        internal static string beforedeletingthe {
            get {
                return ResourceManager.GetString("beforedeletingthe", resourceCulture);
            }
        }
        
        internal static string beforedeletingthe1 {
            get {
                return ResourceManager.GetString("beforedeletingthe1", resourceCulture);
            }
        }
        
        internal static string beforedeletingthe2 {
            get {
                return ResourceManager.GetString("beforedeletingthe2", resourceCulture);
            }
        }
        
        internal static string beforedeletingthemappedrow {
            get {
                return ResourceManager.GetString("beforedeletingthemappedrow", resourceCulture);
            }
        }
        
        internal static string beforedeletingthemappedrow1 {
            get {
                return ResourceManager.GetString("beforedeletingthemappedrow1", resourceCulture);
            }
        }
        
        internal static string beforedeletingthemappedrow2 {
            get {
                return ResourceManager.GetString("beforedeletingthemappedrow2", resourceCulture);
            }
        }
        
        internal static string beforedeletingthemapping {
            get {
                return ResourceManager.GetString("beforedeletingthemapping", resourceCulture);
            }
        }
        
        internal static string beforedeletingthemapping1 {
            get {
                return ResourceManager.GetString("beforedeletingthemapping1", resourceCulture);
            }
        }
        
        internal static string beforedeletingthemapping2 {
            get {
                return ResourceManager.GetString("beforedeletingthemapping2", resourceCulture);
            }
        }
        
        internal static string beforedeletingtheprofile {
            get {
                return ResourceManager.GetString("beforedeletingtheprofile", resourceCulture);
            }
        }
        
        internal static string beforedeletingtheprofile1 {
            get {
                return ResourceManager.GetString("beforedeletingtheprofile1", resourceCulture);
            }
        }
        
        internal static string beforedeletingtheprofile2 {
            get {
                return ResourceManager.GetString("beforedeletingtheprofile2", resourceCulture);
            }
        }
        
        internal static string beforedeletingtheprofilerow {
            get {
                return ResourceManager.GetString("beforedeletingtheprofilerow", resourceCulture);
            }
        }
        
        internal static string beforedeletingtheprofilerow1 {
            get {
                return ResourceManager.GetString("beforedeletingtheprofilerow1", resourceCulture);
            }
        }
        
        internal static string beforedeletingtheprofilerow2 {
            get {
                return ResourceManager.GetString("beforedeletingtheprofilerow2", resourceCulture);
            }
        }
        
        internal static string blocksshouldbeintherange {
            get {
                return ResourceManager.GetString("blocksshouldbeintherange", resourceCulture);
            }
        }
        
        internal static string blocksshouldbeintherange1 {
            get {
                return ResourceManager.GetString("blocksshouldbeintherange1", resourceCulture);
            }
        }
        
        internal static string blocksshouldbeintherange2 {
            get {
                return ResourceManager.GetString("blocksshouldbeintherange2", resourceCulture);
            }
        }
        
        internal static string builddate {
            get {
                return ResourceManager.GetString("builddate", resourceCulture);
            }
        }
        
        internal static string builddate1 {
            get {
                return ResourceManager.GetString("builddate1", resourceCulture);
            }
        }
        
        internal static string builddate2 {
            get {
                return ResourceManager.GetString("builddate2", resourceCulture);
            }
        }
        
        internal static string butitisconfiguredinthelogicexpressionof {
            get {
                return ResourceManager.GetString("butitisconfiguredinthelogicexpressionof", resourceCulture);
            }
        }
        
        internal static string butitisconfiguredinthelogicexpressionof1 {
            get {
                return ResourceManager.GetString("butitisconfiguredinthelogicexpressionof1", resourceCulture);
            }
        }
        
        internal static string butitisconfiguredinthelogicexpressionof2 {
            get {
                return ResourceManager.GetString("butitisconfiguredinthelogicexpressionof2", resourceCulture);
            }
        }
        
        internal static string butthedevicewiththeip {
            get {
                return ResourceManager.GetString("butthedevicewiththeip", resourceCulture);
            }
        }
        
        internal static string butthedevicewiththeip1 {
            get {
                return ResourceManager.GetString("butthedevicewiththeip1", resourceCulture);
            }
        }
        
        internal static string butthedevicewiththeip2 {
            get {
                return ResourceManager.GetString("butthedevicewiththeip2", resourceCulture);
            }
        }
        
        internal static string bytesof {
            get {
                return ResourceManager.GetString("bytesof", resourceCulture);
            }
        }
        
        internal static string bytesof1 {
            get {
                return ResourceManager.GetString("bytesof1", resourceCulture);
            }
        }
        
        internal static string bytesof2 {
            get {
                return ResourceManager.GetString("bytesof2", resourceCulture);
            }
        }
        
        internal static string canbeconfigured {
            get {
                return ResourceManager.GetString("canbeconfigured", resourceCulture);
            }
        }
        
        internal static string canbeconfigured1 {
            get {
                return ResourceManager.GetString("canbeconfigured1", resourceCulture);
            }
        }
        
        internal static string canbeconfigured2 {
            get {
                return ResourceManager.GetString("canbeconfigured2", resourceCulture);
            }
        }
        
        internal static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        internal static string cancel1 {
            get {
                return ResourceManager.GetString("cancel1", resourceCulture);
            }
        }
        
        internal static string cancel2 {
            get {
                return ResourceManager.GetString("cancel2", resourceCulture);
            }
        }
        
        internal static string cancontainmaximum17charactersonly {
            get {
                return ResourceManager.GetString("cancontainmaximum17charactersonly", resourceCulture);
            }
        }
        
        internal static string cancontainmaximum17charactersonly1 {
            get {
                return ResourceManager.GetString("cancontainmaximum17charactersonly1", resourceCulture);
            }
        }
        
        internal static string cancontainmaximum17charactersonly2 {
            get {
                return ResourceManager.GetString("cancontainmaximum17charactersonly2", resourceCulture);
            }
        }
        
        internal static string cannotbedelatedpleasedeselectthedatasetfromoutputstream {
            get {
                return ResourceManager.GetString("cannotbedelatedpleasedeselectthedatasetfromoutputstream", resourceCulture);
            }
        }
        
        internal static string cannotbedelatedpleasedeselectthedatasetfromoutputstream1 {
            get {
                return ResourceManager.GetString("cannotbedelatedpleasedeselectthedatasetfromoutputstream1", resourceCulture);
            }
        }
        
        internal static string cannotbedelatedpleasedeselectthedatasetfromoutputstream2 {
            get {
                return ResourceManager.GetString("cannotbedelatedpleasedeselectthedatasetfromoutputstream2", resourceCulture);
            }
        }
        
        internal static string cannotbeempty {
            get {
                return ResourceManager.GetString("cannotbeempty", resourceCulture);
            }
        }
        
        internal static string cannotbeempty1 {
            get {
                return ResourceManager.GetString("cannotbeempty1", resourceCulture);
            }
        }
        
        internal static string cannotbeempty2 {
            get {
                return ResourceManager.GetString("cannotbeempty2", resourceCulture);
            }
        }
        
        internal static string cannotbemodified {
            get {
                return ResourceManager.GetString("cannotbemodified", resourceCulture);
            }
        }
        
        internal static string cannotbemodified1 {
            get {
                return ResourceManager.GetString("cannotbemodified1", resourceCulture);
            }
        }
        
        internal static string cannotbemodified2 {
            get {
                return ResourceManager.GetString("cannotbemodified2", resourceCulture);
            }
        }
        
        internal static string cannotbethesame {
            get {
                return ResourceManager.GetString("cannotbethesame", resourceCulture);
            }
        }
        
        internal static string cannotbethesame1 {
            get {
                return ResourceManager.GetString("cannotbethesame1", resourceCulture);
            }
        }
        
        internal static string cannotbethesame2 {
            get {
                return ResourceManager.GetString("cannotbethesame2", resourceCulture);
            }
        }
        
        internal static string cannotcopyfilesourcefiledoesnotexists {
            get {
                return ResourceManager.GetString("cannotcopyfilesourcefiledoesnotexists", resourceCulture);
            }
        }
        
        internal static string cannotcopyfilesourcefiledoesnotexists1 {
            get {
                return ResourceManager.GetString("cannotcopyfilesourcefiledoesnotexists1", resourceCulture);
            }
        }
        
        internal static string cannotcopyfilesourcefiledoesnotexists2 {
            get {
                return ResourceManager.GetString("cannotcopyfilesourcefiledoesnotexists2", resourceCulture);
            }
        }
        
        internal static string cannotcopytheheaderpleasesendtheexactbytearray {
            get {
                return ResourceManager.GetString("cannotcopytheheaderpleasesendtheexactbytearray", resourceCulture);
            }
        }
        
        internal static string cannotcopytheheaderpleasesendtheexactbytearray1 {
            get {
                return ResourceManager.GetString("cannotcopytheheaderpleasesendtheexactbytearray1", resourceCulture);
            }
        }
        
        internal static string cannotcopytheheaderpleasesendtheexactbytearray2 {
            get {
                return ResourceManager.GetString("cannotcopytheheaderpleasesendtheexactbytearray2", resourceCulture);
            }
        }
        
        internal static string cannotcreateadvancedconfigurationfor {
            get {
                return ResourceManager.GetString("cannotcreateadvancedconfigurationfor", resourceCulture);
            }
        }
        
        internal static string cannotcreateadvancedconfigurationfor1 {
            get {
                return ResourceManager.GetString("cannotcreateadvancedconfigurationfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreateadvancedconfigurationfor2 {
            get {
                return ResourceManager.GetString("cannotcreateadvancedconfigurationfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreateassociationfor {
            get {
                return ResourceManager.GetString("cannotcreateassociationfor", resourceCulture);
            }
        }
        
        internal static string cannotcreateassociationfor1 {
            get {
                return ResourceManager.GetString("cannotcreateassociationfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreateassociationfor2 {
            get {
                return ResourceManager.GetString("cannotcreateassociationfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatecaptureobjectfor {
            get {
                return ResourceManager.GetString("cannotcreatecaptureobjectfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatecaptureobjectfor1 {
            get {
                return ResourceManager.GetString("cannotcreatecaptureobjectfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatecaptureobjectfor2 {
            get {
                return ResourceManager.GetString("cannotcreatecaptureobjectfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatefiletransferfor {
            get {
                return ResourceManager.GetString("cannotcreatefiletransferfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatefiletransferfor1 {
            get {
                return ResourceManager.GetString("cannotcreatefiletransferfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatefiletransferfor2 {
            get {
                return ResourceManager.GetString("cannotcreatefiletransferfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatefolderfor {
            get {
                return ResourceManager.GetString("cannotcreatefolderfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatefolderfor1 {
            get {
                return ResourceManager.GetString("cannotcreatefolderfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatefolderfor2 {
            get {
                return ResourceManager.GetString("cannotcreatefolderfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreateobjectfor {
            get {
                return ResourceManager.GetString("cannotcreateobjectfor", resourceCulture);
            }
        }
        
        internal static string cannotcreateobjectfor1 {
            get {
                return ResourceManager.GetString("cannotcreateobjectfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreateobjectfor2 {
            get {
                return ResourceManager.GetString("cannotcreateobjectfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreaterecipientfor {
            get {
                return ResourceManager.GetString("cannotcreaterecipientfor", resourceCulture);
            }
        }
        
        internal static string cannotcreaterecipientfor1 {
            get {
                return ResourceManager.GetString("cannotcreaterecipientfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreaterecipientfor2 {
            get {
                return ResourceManager.GetString("cannotcreaterecipientfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatesapobjectfor {
            get {
                return ResourceManager.GetString("cannotcreatesapobjectfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatesapobjectfor1 {
            get {
                return ResourceManager.GetString("cannotcreatesapobjectfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatesapobjectfor2 {
            get {
                return ResourceManager.GetString("cannotcreatesapobjectfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreateschedulefor {
            get {
                return ResourceManager.GetString("cannotcreateschedulefor", resourceCulture);
            }
        }
        
        internal static string cannotcreateschedulefor1 {
            get {
                return ResourceManager.GetString("cannotcreateschedulefor1", resourceCulture);
            }
        }
        
        internal static string cannotcreateschedulefor2 {
            get {
                return ResourceManager.GetString("cannotcreateschedulefor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatetaskfor {
            get {
                return ResourceManager.GetString("cannotcreatetaskfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatetaskfor1 {
            get {
                return ResourceManager.GetString("cannotcreatetaskfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatetaskfor2 {
            get {
                return ResourceManager.GetString("cannotcreatetaskfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatetransferfor {
            get {
                return ResourceManager.GetString("cannotcreatetransferfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatetransferfor1 {
            get {
                return ResourceManager.GetString("cannotcreatetransferfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatetransferfor2 {
            get {
                return ResourceManager.GetString("cannotcreatetransferfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatetriggeractionfor {
            get {
                return ResourceManager.GetString("cannotcreatetriggeractionfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatetriggeractionfor1 {
            get {
                return ResourceManager.GetString("cannotcreatetriggeractionfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatetriggeractionfor2 {
            get {
                return ResourceManager.GetString("cannotcreatetriggeractionfor2", resourceCulture);
            }
        }
        
        internal static string cannotcreatetriggerfor {
            get {
                return ResourceManager.GetString("cannotcreatetriggerfor", resourceCulture);
            }
        }
        
        internal static string cannotcreatetriggerfor1 {
            get {
                return ResourceManager.GetString("cannotcreatetriggerfor1", resourceCulture);
            }
        }
        
        internal static string cannotcreatetriggerfor2 {
            get {
                return ResourceManager.GetString("cannotcreatetriggerfor2", resourceCulture);
            }
        }
        
        internal static string cannotfindthefile {
            get {
                return ResourceManager.GetString("cannotfindthefile", resourceCulture);
            }
        }
        
        internal static string cannotfindthefile1 {
            get {
                return ResourceManager.GetString("cannotfindthefile1", resourceCulture);
            }
        }
        
        internal static string cannotfindthefile2 {
            get {
                return ResourceManager.GetString("cannotfindthefile2", resourceCulture);
            }
        }
        
        internal static string cannotgetthetimezone {
            get {
                return ResourceManager.GetString("cannotgetthetimezone", resourceCulture);
            }
        }
        
        internal static string cannotgetthetimezone1 {
            get {
                return ResourceManager.GetString("cannotgetthetimezone1", resourceCulture);
            }
        }
        
        internal static string cannotgetthetimezone2 {
            get {
                return ResourceManager.GetString("cannotgetthetimezone2", resourceCulture);
            }
        }
        
        internal static string cannotsetthetimezone {
            get {
                return ResourceManager.GetString("cannotsetthetimezone", resourceCulture);
            }
        }
        
        internal static string cannotsetthetimezone1 {
            get {
                return ResourceManager.GetString("cannotsetthetimezone1", resourceCulture);
            }
        }
        
        internal static string cannotsetthetimezone2 {
            get {
                return ResourceManager.GetString("cannotsetthetimezone2", resourceCulture);
            }
        }
    }
}
