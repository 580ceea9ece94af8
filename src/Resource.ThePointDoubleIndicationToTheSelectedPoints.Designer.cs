namespace EasyConnect {
    internal partial class Resource {
        
        internal static string thepointcannotbeconfiguredasdoubleindicationasthenextpointisalreadyconfiguredasdoubleindication {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoubleindicationasthenextpointisalreadyconfiguredasdoubleindication", resourceCulture);
            }
        }
        
        internal static string thepointcannotbeconfiguredasdoubleindicationasthenextpointisalreadyconfiguredasdoubleindication1 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoubleindicationasthenextpointisalreadyconfiguredasdoubleindication1", resourceCulture);
            }
        }
        
        internal static string thepointcannotbeconfiguredasdoubleindicationasthenextpointisalreadyconfiguredasdoubleindication2 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoubleindicationasthenextpointisalreadyconfiguredasdoubleind" +
                        "ication2", resourceCulture);
            }
        }
        
        internal static string thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint", resourceCulture);
            }
        }
        
        internal static string thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint1 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint1", resourceCulture);
            }
        }
        
        internal static string thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint2 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint2", resourceCulture);
            }
        }
        
        internal static string thepointdataisntsaveddoyouwanttosavethedata {
            get {
                return ResourceManager.GetString("thepointdataisntsaveddoyouwanttosavethedata", resourceCulture);
            }
        }
        
        internal static string thepointdataisntsaveddoyouwanttosavethedata1 {
            get {
                return ResourceManager.GetString("thepointdataisntsaveddoyouwanttosavethedata1", resourceCulture);
            }
        }
        
        internal static string thepointdataisntsaveddoyouwanttosavethedata2 {
            get {
                return ResourceManager.GetString("thepointdataisntsaveddoyouwanttosavethedata2", resourceCulture);
            }
        }
        
        internal static string thepointisalreadyconfiguredasfeedbackaddressforthepoint {
            get {
                return ResourceManager.GetString("thepointisalreadyconfiguredasfeedbackaddressforthepoint", resourceCulture);
            }
        }
        
        internal static string thepointisalreadyconfiguredasfeedbackaddressforthepoint1 {
            get {
                return ResourceManager.GetString("thepointisalreadyconfiguredasfeedbackaddressforthepoint1", resourceCulture);
            }
        }
        
        internal static string thepointisalreadyconfiguredasfeedbackaddressforthepoint2 {
            get {
                return ResourceManager.GetString("thepointisalreadyconfiguredasfeedbackaddressforthepoint2", resourceCulture);
            }
        }
        
        internal static string theprotocoltype {
            get {
                return ResourceManager.GetString("theprotocoltype", resourceCulture);
            }
        }
        
        internal static string theprotocoltype1 {
            get {
                return ResourceManager.GetString("theprotocoltype1", resourceCulture);
            }
        }
        
        internal static string theprotocoltype2 {
            get {
                return ResourceManager.GetString("theprotocoltype2", resourceCulture);
            }
        }
        
        internal static string therangeofdependentrowisalreadyconfigured {
            get {
                return ResourceManager.GetString("therangeofdependentrowisalreadyconfigured", resourceCulture);
            }
        }
        
        internal static string therangeofdependentrowisalreadyconfigured1 {
            get {
                return ResourceManager.GetString("therangeofdependentrowisalreadyconfigured1", resourceCulture);
            }
        }
        
        internal static string therangeofdependentrowisalreadyconfigured2 {
            get {
                return ResourceManager.GetString("therangeofdependentrowisalreadyconfigured2", resourceCulture);
            }
        }
        
        internal static string thercb {
            get {
                return ResourceManager.GetString("thercb", resourceCulture);
            }
        }
        
        internal static string thercb1 {
            get {
                return ResourceManager.GetString("thercb1", resourceCulture);
            }
        }
        
        internal static string thercb2 {
            get {
                return ResourceManager.GetString("thercb2", resourceCulture);
            }
        }
        
        internal static string therearenomappedrowsavailablefordeleting {
            get {
                return ResourceManager.GetString("therearenomappedrowsavailablefordeleting", resourceCulture);
            }
        }
        
        internal static string therearenomappedrowsavailablefordeleting1 {
            get {
                return ResourceManager.GetString("therearenomappedrowsavailablefordeleting1", resourceCulture);
            }
        }
        
        internal static string therearenomappedrowsavailablefordeleting2 {
            get {
                return ResourceManager.GetString("therearenomappedrowsavailablefordeleting2", resourceCulture);
            }
        }
        
        internal static string therearenomappedrowsavailableformodifying {
            get {
                return ResourceManager.GetString("therearenomappedrowsavailableformodifying", resourceCulture);
            }
        }
        
        internal static string therearenomappedrowsavailableformodifying1 {
            get {
                return ResourceManager.GetString("therearenomappedrowsavailableformodifying1", resourceCulture);
            }
        }
        
        internal static string therearenomappedrowsavailableformodifying2 {
            get {
                return ResourceManager.GetString("therearenomappedrowsavailableformodifying2", resourceCulture);
            }
        }
        
        internal static string therearenopmusincludedinthedataframe {
            get {
                return ResourceManager.GetString("therearenopmusincludedinthedataframe", resourceCulture);
            }
        }
        
        internal static string therearenopmusincludedinthedataframe1 {
            get {
                return ResourceManager.GetString("therearenopmusincludedinthedataframe1", resourceCulture);
            }
        }
        
        internal static string therearenopmusincludedinthedataframe2 {
            get {
                return ResourceManager.GetString("therearenopmusincludedinthedataframe2", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailablefordeleting {
            get {
                return ResourceManager.GetString("therearenorowsavailablefordeleting", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailablefordeleting1 {
            get {
                return ResourceManager.GetString("therearenorowsavailablefordeleting1", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailablefordeleting2 {
            get {
                return ResourceManager.GetString("therearenorowsavailablefordeleting2", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformappingintheprofile {
            get {
                return ResourceManager.GetString("therearenorowsavailableformappingintheprofile", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformappingintheprofile1 {
            get {
                return ResourceManager.GetString("therearenorowsavailableformappingintheprofile1", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformappingintheprofile11 {
            get {
                return ResourceManager.GetString("therearenorowsavailableformappingintheprofile11", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformappingintheprofile12 {
            get {
                return ResourceManager.GetString("therearenorowsavailableformappingintheprofile12", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformappingintheprofile2 {
            get {
                return ResourceManager.GetString("therearenorowsavailableformappingintheprofile2", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformappingintheprofile3 {
            get {
                return ResourceManager.GetString("therearenorowsavailableformappingintheprofile3", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformodifying {
            get {
                return ResourceManager.GetString("therearenorowsavailableformodifying", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformodifying1 {
            get {
                return ResourceManager.GetString("therearenorowsavailableformodifying1", resourceCulture);
            }
        }
        
        internal static string therearenorowsavailableformodifying2 {
            get {
                return ResourceManager.GetString("therearenorowsavailableformodifying2", resourceCulture);
            }
        }
        
        internal static string thereceivedstationidcode {
            get {
                return ResourceManager.GetString("thereceivedstationidcode", resourceCulture);
            }
        }
        
        internal static string thereceivedstationidcode1 {
            get {
                return ResourceManager.GetString("thereceivedstationidcode1", resourceCulture);
            }
        }
        
        internal static string thereceivedstationidcode2 {
            get {
                return ResourceManager.GetString("thereceivedstationidcode2", resourceCulture);
            }
        }
        
        internal static string thereisnodatasetforthercb {
            get {
                return ResourceManager.GetString("thereisnodatasetforthercb", resourceCulture);
            }
        }
        
        internal static string thereisnodatasetforthercb1 {
            get {
                return ResourceManager.GetString("thereisnodatasetforthercb1", resourceCulture);
            }
        }
        
        internal static string thereisnodatasetforthercb2 {
            get {
                return ResourceManager.GetString("thereisnodatasetforthercb2", resourceCulture);
            }
        }
        
        internal static string thereisnoinputpointsavailableintheprofile {
            get {
                return ResourceManager.GetString("thereisnoinputpointsavailableintheprofile", resourceCulture);
            }
        }
        
        internal static string thereisnoinputpointsavailableintheprofile1 {
            get {
                return ResourceManager.GetString("thereisnoinputpointsavailableintheprofile1", resourceCulture);
            }
        }
        
        internal static string thereisnoinputpointsavailableintheprofile2 {
            get {
                return ResourceManager.GetString("thereisnoinputpointsavailableintheprofile2", resourceCulture);
            }
        }
        
        internal static string thereisnoremotecontrolcenterinthexmldocument {
            get {
                return ResourceManager.GetString("thereisnoremotecontrolcenterinthexmldocument", resourceCulture);
            }
        }
        
        internal static string thereisnoremotecontrolcenterinthexmldocument1 {
            get {
                return ResourceManager.GetString("thereisnoremotecontrolcenterinthexmldocument1", resourceCulture);
            }
        }
        
        internal static string thereisnoremotecontrolcenterinthexmldocument2 {
            get {
                return ResourceManager.GetString("thereisnoremotecontrolcenterinthexmldocument2", resourceCulture);
            }
        }
        
        internal static string thereisnoreportidfortheselectedrcb {
            get {
                return ResourceManager.GetString("thereisnoreportidfortheselectedrcb", resourceCulture);
            }
        }
        
        internal static string thereisnoreportidfortheselectedrcb1 {
            get {
                return ResourceManager.GetString("thereisnoreportidfortheselectedrcb1", resourceCulture);
            }
        }
        
        internal static string thereisnoreportidfortheselectedrcb2 {
            get {
                return ResourceManager.GetString("thereisnoreportidfortheselectedrcb2", resourceCulture);
            }
        }
        
        internal static string thereisnounmappedpointsin {
            get {
                return ResourceManager.GetString("thereisnounmappedpointsin", resourceCulture);
            }
        }
        
        internal static string thereisnounmappedpointsin1 {
            get {
                return ResourceManager.GetString("thereisnounmappedpointsin1", resourceCulture);
            }
        }
        
        internal static string thereisnounmappedpointsin2 {
            get {
                return ResourceManager.GetString("thereisnounmappedpointsin2", resourceCulture);
            }
        }
        
        internal static string thereisnovalidentryin {
            get {
                return ResourceManager.GetString("thereisnovalidentryin", resourceCulture);
            }
        }
        
        internal static string thereisnovalidentryin1 {
            get {
                return ResourceManager.GetString("thereisnovalidentryin1", resourceCulture);
            }
        }
        
        internal static string therow {
            get {
                return ResourceManager.GetString("therow", resourceCulture);
            }
        }
        
        internal static string therow1 {
            get {
                return ResourceManager.GetString("therow1", resourceCulture);
            }
        }
        
        internal static string therow2 {
            get {
                return ResourceManager.GetString("therow2", resourceCulture);
            }
        }
        
        internal static string therowfromwhichthepointsaremappeddoesnotexistinthesourcenodeofpasteddevice {
            get {
                return ResourceManager.GetString("therowfromwhichthepointsaremappeddoesnotexistinthesourcenodeofpasteddevice", resourceCulture);
            }
        }
        
        internal static string therowfromwhichthepointsaremappeddoesnotexistinthesourcenodeofpasteddevice1 {
            get {
                return ResourceManager.GetString("therowfromwhichthepointsaremappeddoesnotexistinthesourcenodeofpasteddevice1", resourceCulture);
            }
        }
        
        internal static string therowfromwhichthepointsaremappeddoesnotexistinthesourcenodeofpasteddevice2 {
            get {
                return ResourceManager.GetString("therowfromwhichthepointsaremappeddoesnotexistinthesourcenodeofpasteddevice2", resourceCulture);
            }
        }
        
        internal static string therowfromwhichthepointsaremappedhaveamismatchinbasictypeornumberofpoints {
            get {
                return ResourceManager.GetString("therowfromwhichthepointsaremappedhaveamismatchinbasictypeornumberofpoints", resourceCulture);
            }
        }
        
        internal static string therowfromwhichthepointsaremappedhaveamismatchinbasictypeornumberofpoints1 {
            get {
                return ResourceManager.GetString("therowfromwhichthepointsaremappedhaveamismatchinbasictypeornumberofpoints1", resourceCulture);
            }
        }
        
        internal static string therowfromwhichthepointsaremappedhaveamismatchinbasictypeornumberofpoints2 {
            get {
                return ResourceManager.GetString("therowfromwhichthepointsaremappedhaveamismatchinbasictypeornumberofpoints2", resourceCulture);
            }
        }
        
        internal static string therowisalreadyconfiguredinthelogicexpression {
            get {
                return ResourceManager.GetString("therowisalreadyconfiguredinthelogicexpression", resourceCulture);
            }
        }
        
        internal static string therowisalreadyconfiguredinthelogicexpression1 {
            get {
                return ResourceManager.GetString("therowisalreadyconfiguredinthelogicexpression1", resourceCulture);
            }
        }
        
        internal static string therowisalreadyconfiguredinthelogicexpression2 {
            get {
                return ResourceManager.GetString("therowisalreadyconfiguredinthelogicexpression2", resourceCulture);
            }
        }
        
        internal static string therowisconfiguredinthelogicexpressionof {
            get {
                return ResourceManager.GetString("therowisconfiguredinthelogicexpressionof", resourceCulture);
            }
        }
        
        internal static string therowisconfiguredinthelogicexpressionof1 {
            get {
                return ResourceManager.GetString("therowisconfiguredinthelogicexpressionof1", resourceCulture);
            }
        }
        
        internal static string therowisconfiguredinthelogicexpressionof2 {
            get {
                return ResourceManager.GetString("therowisconfiguredinthelogicexpressionof2", resourceCulture);
            }
        }
        
        internal static string thesclfile {
            get {
                return ResourceManager.GetString("thesclfile", resourceCulture);
            }
        }
        
        internal static string thesclfile1 {
            get {
                return ResourceManager.GetString("thesclfile1", resourceCulture);
            }
        }
        
        internal static string thesclfile2 {
            get {
                return ResourceManager.GetString("thesclfile2", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfigured {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfigured", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfigured1 {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfigured1", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfigured2 {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfigured2", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfiguredinthemapping {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfiguredinthemapping", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfiguredinthemapping1 {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfiguredinthemapping1", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfiguredinthemapping2 {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfiguredinthemapping2", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfiguredintheprofile {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfiguredintheprofile", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfiguredintheprofile1 {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfiguredintheprofile1", resourceCulture);
            }
        }
        
        internal static string theselectedattributeisalreadyconfiguredintheprofile2 {
            get {
                return ResourceManager.GetString("theselectedattributeisalreadyconfiguredintheprofile2", resourceCulture);
            }
        }
        
        internal static string theselectedauthenticationusernumberisalreadyconfigured {
            get {
                return ResourceManager.GetString("theselectedauthenticationusernumberisalreadyconfigured", resourceCulture);
            }
        }
        
        internal static string theselectedauthenticationusernumberisalreadyconfigured1 {
            get {
                return ResourceManager.GetString("theselectedauthenticationusernumberisalreadyconfigured1", resourceCulture);
            }
        }
        
        internal static string theselectedauthenticationusernumberisalreadyconfigured11 {
            get {
                return ResourceManager.GetString("theselectedauthenticationusernumberisalreadyconfigured11", resourceCulture);
            }
        }
        
        internal static string theselectedauthenticationusernumberisalreadyconfigured12 {
            get {
                return ResourceManager.GetString("theselectedauthenticationusernumberisalreadyconfigured12", resourceCulture);
            }
        }
        
        internal static string theselectedauthenticationusernumberisalreadyconfigured2 {
            get {
                return ResourceManager.GetString("theselectedauthenticationusernumberisalreadyconfigured2", resourceCulture);
            }
        }
        
        internal static string theselectedauthenticationusernumberisalreadyconfigured3 {
            get {
                return ResourceManager.GetString("theselectedauthenticationusernumberisalreadyconfigured3", resourceCulture);
            }
        }
        
        internal static string theselectedbasenameisalreadyusedintheinterfaceclass {
            get {
                return ResourceManager.GetString("theselectedbasenameisalreadyusedintheinterfaceclass", resourceCulture);
            }
        }
        
        internal static string theselectedbasenameisalreadyusedintheinterfaceclass1 {
            get {
                return ResourceManager.GetString("theselectedbasenameisalreadyusedintheinterfaceclass1", resourceCulture);
            }
        }
        
        internal static string theselectedbasenameisalreadyusedintheinterfaceclass2 {
            get {
                return ResourceManager.GetString("theselectedbasenameisalreadyusedintheinterfaceclass2", resourceCulture);
            }
        }
        
        internal static string theselectedbayalreadyexistsinthebaylist {
            get {
                return ResourceManager.GetString("theselectedbayalreadyexistsinthebaylist", resourceCulture);
            }
        }
        
        internal static string theselectedbayalreadyexistsinthebaylist1 {
            get {
                return ResourceManager.GetString("theselectedbayalreadyexistsinthebaylist1", resourceCulture);
            }
        }
        
        internal static string theselectedbayalreadyexistsinthebaylist2 {
            get {
                return ResourceManager.GetString("theselectedbayalreadyexistsinthebaylist2", resourceCulture);
            }
        }
        
        internal static string theselectedbitindexexceedstherangeofaddress {
            get {
                return ResourceManager.GetString("theselectedbitindexexceedstherangeofaddress", resourceCulture);
            }
        }
        
        internal static string theselectedbitindexexceedstherangeofaddress1 {
            get {
                return ResourceManager.GetString("theselectedbitindexexceedstherangeofaddress1", resourceCulture);
            }
        }
        
        internal static string theselectedbitindexexceedstherangeofaddress2 {
            get {
                return ResourceManager.GetString("theselectedbitindexexceedstherangeofaddress2", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfigured {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfigured", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfigured1 {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfigured1", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfigured2 {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfigured2", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfiguredinthemapping {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfiguredinthemapping", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfiguredinthemapping1 {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfiguredinthemapping1", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfiguredinthemapping2 {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfiguredinthemapping2", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfiguredintheprofile {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfiguredintheprofile", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfiguredintheprofile1 {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfiguredintheprofile1", resourceCulture);
            }
        }
        
        internal static string theselecteddataisalreadyconfiguredintheprofile2 {
            get {
                return ResourceManager.GetString("theselecteddataisalreadyconfiguredintheprofile2", resourceCulture);
            }
        }
        
        internal static string theselecteddatatypeisalreadyusedinthenode {
            get {
                return ResourceManager.GetString("theselecteddatatypeisalreadyusedinthenode", resourceCulture);
            }
        }
        
        internal static string theselecteddatatypeisalreadyusedinthenode1 {
            get {
                return ResourceManager.GetString("theselecteddatatypeisalreadyusedinthenode1", resourceCulture);
            }
        }
        
        internal static string theselecteddatatypeisalreadyusedinthenode2 {
            get {
                return ResourceManager.GetString("theselecteddatatypeisalreadyusedinthenode2", resourceCulture);
            }
        }
        
        internal static string theselecteddevicecannotbeupdatedastheconverterinthe {
            get {
                return ResourceManager.GetString("theselecteddevicecannotbeupdatedastheconverterinthe", resourceCulture);
            }
        }
        
        internal static string theselecteddevicecannotbeupdatedastheconverterinthe1 {
            get {
                return ResourceManager.GetString("theselecteddevicecannotbeupdatedastheconverterinthe1", resourceCulture);
            }
        }
        
        internal static string theselecteddevicecannotbeupdatedastheconverterinthe2 {
            get {
                return ResourceManager.GetString("theselecteddevicecannotbeupdatedastheconverterinthe2", resourceCulture);
            }
        }
        
        internal static string theselectedeventalreadyexistsintheeventstatelist {
            get {
                return ResourceManager.GetString("theselectedeventalreadyexistsintheeventstatelist", resourceCulture);
            }
        }
        
        internal static string theselectedeventalreadyexistsintheeventstatelist1 {
            get {
                return ResourceManager.GetString("theselectedeventalreadyexistsintheeventstatelist1", resourceCulture);
            }
        }
        
        internal static string theselectedeventalreadyexistsintheeventstatelist2 {
            get {
                return ResourceManager.GetString("theselectedeventalreadyexistsintheeventstatelist2", resourceCulture);
            }
        }
        
        internal static string theselectedfunctionhasalreadybeenconfigured {
            get {
                return ResourceManager.GetString("theselectedfunctionhasalreadybeenconfigured", resourceCulture);
            }
        }
        
        internal static string theselectedfunctionhasalreadybeenconfigured1 {
            get {
                return ResourceManager.GetString("theselectedfunctionhasalreadybeenconfigured1", resourceCulture);
            }
        }
        
        internal static string theselectedfunctionhasalreadybeenconfigured2 {
            get {
                return ResourceManager.GetString("theselectedfunctionhasalreadybeenconfigured2", resourceCulture);
            }
        }
        
        internal static string theselectedgcbhasnodatasetselectgcbwithdataset {
            get {
                return ResourceManager.GetString("theselectedgcbhasnodatasetselectgcbwithdataset", resourceCulture);
            }
        }
        
        internal static string theselectedgcbhasnodatasetselectgcbwithdataset1 {
            get {
                return ResourceManager.GetString("theselectedgcbhasnodatasetselectgcbwithdataset1", resourceCulture);
            }
        }
        
        internal static string theselectedgcbhasnodatasetselectgcbwithdataset2 {
            get {
                return ResourceManager.GetString("theselectedgcbhasnodatasetselectgcbwithdataset2", resourceCulture);
            }
        }
        
        internal static string theselectedinterfaceisalreadybeenconfiguredpleaseselectanotherone {
            get {
                return ResourceManager.GetString("theselectedinterfaceisalreadybeenconfiguredpleaseselectanotherone", resourceCulture);
            }
        }
        
        internal static string theselectedinterfaceisalreadybeenconfiguredpleaseselectanotherone1 {
            get {
                return ResourceManager.GetString("theselectedinterfaceisalreadybeenconfiguredpleaseselectanotherone1", resourceCulture);
            }
        }
        
        internal static string theselectedinterfaceisalreadybeenconfiguredpleaseselectanotherone2 {
            get {
                return ResourceManager.GetString("theselectedinterfaceisalreadybeenconfiguredpleaseselectanotherone2", resourceCulture);
            }
        }
        
        internal static string theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface {
            get {
                return ResourceManager.GetString("theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface", resourceCulture);
            }
        }
        
        internal static string theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface1 {
            get {
                return ResourceManager.GetString("theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface1", resourceCulture);
            }
        }
        
        internal static string theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface2 {
            get {
                return ResourceManager.GetString("theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface2", resourceCulture);
            }
        }
        
        internal static string theselectedinterfacepairconatinseth4teamingdoesnotsupporteth4interfacepleaseselectanyotherinterfacefromthelist {
            get {
                return ResourceManager.GetString("theselectedinterfacepairconatinseth4teamingdoesnotsupporteth4interfacepleaseselectanyotherin" +
                        "terfacefromthelist", resourceCulture);
            }
        }
        
        internal static string theselectedinterfacepairconatinseth4teamingdoesnotsupporteth4interfacepleaseselectanyotherinterfacefromthelist1 {
            get {
                return ResourceManager.GetString("theselectedinterfacepairconatinseth4teamingdoesnotsupporteth4interfacepleaseselectanyotherin" +
                        "terfacefromthelist1", resourceCulture);
            }
        }
        
        internal static string theselectedinterfacepairconatinseth4teamingdoesnotsupporteth4interfacepleaseselectanyotherinterfacefromthelist2 {
            get {
                return ResourceManager.GetString("theselectedinterfacepairconatinseth4teamingdoesnotsupporteth4interfacepleaseselectanyotherin" +
                        "terfacefromthelist2", resourceCulture);
            }
        }
        
        internal static string theselectedmappedrowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue {
            get {
                return ResourceManager.GetString("theselectedmappedrowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue", resourceCulture);
            }
        }
        
        internal static string theselectedmappedrowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue1 {
            get {
                return ResourceManager.GetString("theselectedmappedrowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue1", resourceCulture);
            }
        }
        
        internal static string theselectedmappedrowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue2 {
            get {
                return ResourceManager.GetString("theselectedmappedrowshavedifferentbasictypespleaseselecttherowshavingsimilarbasictypevalue2", resourceCulture);
            }
        }
        
        internal static string theselectedmodeoftransferhadalreadybeenconfiguredin {
            get {
                return ResourceManager.GetString("theselectedmodeoftransferhadalreadybeenconfiguredin", resourceCulture);
            }
        }
        
        internal static string theselectedmodeoftransferhadalreadybeenconfiguredin1 {
            get {
                return ResourceManager.GetString("theselectedmodeoftransferhadalreadybeenconfiguredin1", resourceCulture);
            }
        }
        
        internal static string theselectedmodeoftransferhadalreadybeenconfiguredin2 {
            get {
                return ResourceManager.GetString("theselectedmodeoftransferhadalreadybeenconfiguredin2", resourceCulture);
            }
        }
        
        internal static string theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype {
            get {
                return ResourceManager.GetString("theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype", resourceCulture);
            }
        }
        
        internal static string theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype1 {
            get {
                return ResourceManager.GetString("theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype1", resourceCulture);
            }
        }
        
        internal static string theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype2 {
            get {
                return ResourceManager.GetString("theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype2", resourceCulture);
            }
        }
        
        internal static string theselectedobiscodeisalreadyusedintheinterfaceclass {
            get {
                return ResourceManager.GetString("theselectedobiscodeisalreadyusedintheinterfaceclass", resourceCulture);
            }
        }
        
        internal static string theselectedobiscodeisalreadyusedintheinterfaceclass1 {
            get {
                return ResourceManager.GetString("theselectedobiscodeisalreadyusedintheinterfaceclass1", resourceCulture);
            }
        }
        
        internal static string theselectedobiscodeisalreadyusedintheinterfaceclass2 {
            get {
                return ResourceManager.GetString("theselectedobiscodeisalreadyusedintheinterfaceclass2", resourceCulture);
            }
        }
        
        internal static string theselectedpointisalreadyconfigure {
            get {
                return ResourceManager.GetString("theselectedpointisalreadyconfigure", resourceCulture);
            }
        }
        
        internal static string theselectedpointisalreadyconfigure1 {
            get {
                return ResourceManager.GetString("theselectedpointisalreadyconfigure1", resourceCulture);
            }
        }
        
        internal static string theselectedpointisalreadyconfigure2 {
            get {
                return ResourceManager.GetString("theselectedpointisalreadyconfigure2", resourceCulture);
            }
        }
        
        internal static string theselectedpointisalreadyconfiguredfor {
            get {
                return ResourceManager.GetString("theselectedpointisalreadyconfiguredfor", resourceCulture);
            }
        }
        
        internal static string theselectedpointisalreadyconfiguredfor1 {
            get {
                return ResourceManager.GetString("theselectedpointisalreadyconfiguredfor1", resourceCulture);
            }
        }
        
        internal static string theselectedpointisalreadyconfiguredfor2 {
            get {
                return ResourceManager.GetString("theselectedpointisalreadyconfiguredfor2", resourceCulture);
            }
        }
        
        internal static string theselectedpointsarecompletelymapped {
            get {
                return ResourceManager.GetString("theselectedpointsarecompletelymapped", resourceCulture);
            }
        }
        
        internal static string theselectedpointsarecompletelymapped1 {
            get {
                return ResourceManager.GetString("theselectedpointsarecompletelymapped1", resourceCulture);
            }
        }
        
        internal static string theselectedpointsarecompletelymapped2 {
            get {
                return ResourceManager.GetString("theselectedpointsarecompletelymapped2", resourceCulture);
            }
        }
    }
}
