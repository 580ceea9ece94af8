namespace EasyConnect {
    internal partial class Resource {
        
        internal static string pleaseselectavalidtimeduration1 {
            get {
                return ResourceManager.GetString("pleaseselectavalidtimeduration1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidtimeduration2 {
            get {
                return ResourceManager.GetString("pleaseselectavalidtimeduration2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidupdatepackage {
            get {
                return ResourceManager.GetString("pleaseselectavalidupdatepackage", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidupdatepackage1 {
            get {
                return ResourceManager.GetString("pleaseselectavalidupdatepackage1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidupdatepackage2 {
            get {
                return ResourceManager.GetString("pleaseselectavalidupdatepackage2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavaluefor {
            get {
                return ResourceManager.GetString("pleaseselectavaluefor", resourceCulture);
            }
        }
        
        internal static string pleaseselectavaluefor1 {
            get {
                return ResourceManager.GetString("pleaseselectavaluefor1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavaluefor2 {
            get {
                return ResourceManager.GetString("pleaseselectavaluefor2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforclosecommandinput {
            get {
                return ResourceManager.GetString("pleaseselectavalueforclosecommandinput", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforclosecommandinput1 {
            get {
                return ResourceManager.GetString("pleaseselectavalueforclosecommandinput1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforclosecommandinput2 {
            get {
                return ResourceManager.GetString("pleaseselectavalueforclosecommandinput2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforfeedbackaddress {
            get {
                return ResourceManager.GetString("pleaseselectavalueforfeedbackaddress", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforfeedbackaddress1 {
            get {
                return ResourceManager.GetString("pleaseselectavalueforfeedbackaddress1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforfeedbackaddress2 {
            get {
                return ResourceManager.GetString("pleaseselectavalueforfeedbackaddress2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforopencommandinput {
            get {
                return ResourceManager.GetString("pleaseselectavalueforopencommandinput", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforopencommandinput1 {
            get {
                return ResourceManager.GetString("pleaseselectavalueforopencommandinput1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalueforopencommandinput2 {
            get {
                return ResourceManager.GetString("pleaseselectavalueforopencommandinput2", resourceCulture);
            }
        }
        
        internal static string pleaseselectchannel1 {
            get {
                return ResourceManager.GetString("pleaseselectchannel1", resourceCulture);
            }
        }
        
        internal static string pleaseselectchannel11 {
            get {
                return ResourceManager.GetString("pleaseselectchannel11", resourceCulture);
            }
        }
        
        internal static string pleaseselectchannel12 {
            get {
                return ResourceManager.GetString("pleaseselectchannel12", resourceCulture);
            }
        }
        
        internal static string pleaseselectchannel2 {
            get {
                return ResourceManager.GetString("pleaseselectchannel2", resourceCulture);
            }
        }
        
        internal static string pleaseselectchannel21 {
            get {
                return ResourceManager.GetString("pleaseselectchannel21", resourceCulture);
            }
        }
        
        internal static string pleaseselectchannel22 {
            get {
                return ResourceManager.GetString("pleaseselectchannel22", resourceCulture);
            }
        }
        
        internal static string pleaseselectdifferentchannelsforchannel1andchannel2 {
            get {
                return ResourceManager.GetString("pleaseselectdifferentchannelsforchannel1andchannel2", resourceCulture);
            }
        }
        
        internal static string pleaseselectdifferentchannelsforchannel1andchannel21 {
            get {
                return ResourceManager.GetString("pleaseselectdifferentchannelsforchannel1andchannel21", resourceCulture);
            }
        }
        
        internal static string pleaseselectdifferentchannelsforchannel1andchannel22 {
            get {
                return ResourceManager.GetString("pleaseselectdifferentchannelsforchannel1andchannel22", resourceCulture);
            }
        }
        
        internal static string pleaseselectmmstagstoadd {
            get {
                return ResourceManager.GetString("pleaseselectmmstagstoadd", resourceCulture);
            }
        }
        
        internal static string pleaseselectmmstagstoadd1 {
            get {
                return ResourceManager.GetString("pleaseselectmmstagstoadd1", resourceCulture);
            }
        }
        
        internal static string pleaseselectmmstagstoadd2 {
            get {
                return ResourceManager.GetString("pleaseselectmmstagstoadd2", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreatehsr {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreatehsr", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreatehsr1 {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreatehsr1", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreatehsr2 {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreatehsr2", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreateprp {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreateprp", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreateprp1 {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreateprp1", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreateprp2 {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreateprp2", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreateteaming {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreateteaming", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreateteaming1 {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreateteaming1", resourceCulture);
            }
        }
        
        internal static string pleaseselectmultipleinterfacestocreateteaming2 {
            get {
                return ResourceManager.GetString("pleaseselectmultipleinterfacestocreateteaming2", resourceCulture);
            }
        }
        
        internal static string pleaseselectone {
            get {
                return ResourceManager.GetString("pleaseselectone", resourceCulture);
            }
        }
        
        internal static string pleaseselectone1 {
            get {
                return ResourceManager.GetString("pleaseselectone1", resourceCulture);
            }
        }
        
        internal static string pleaseselectone2 {
            get {
                return ResourceManager.GetString("pleaseselectone2", resourceCulture);
            }
        }
        
        internal static string pleaseselectonedatasettodelete {
            get {
                return ResourceManager.GetString("pleaseselectonedatasettodelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectonedatasettodelete1 {
            get {
                return ResourceManager.GetString("pleaseselectonedatasettodelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonedatasettodelete2 {
            get {
                return ResourceManager.GetString("pleaseselectonedatasettodelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectonefolderformodify {
            get {
                return ResourceManager.GetString("pleaseselectonefolderformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectonefolderformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectonefolderformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonefolderformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectonefolderformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneinterfaceformodify {
            get {
                return ResourceManager.GetString("pleaseselectoneinterfaceformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneinterfaceformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectoneinterfaceformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneinterfaceformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectoneinterfaceformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneobjectformodify {
            get {
                return ResourceManager.GetString("pleaseselectoneobjectformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneobjectformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectoneobjectformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneobjectformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectoneobjectformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreaddressfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreaddressfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreaddressfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreaddressfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreaddressfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreaddressfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreassociationtodelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreassociationtodelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreassociationtodelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreassociationtodelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreassociationtodelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreassociationtodelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorefolderfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormorefolderfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorefolderfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormorefolderfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorefolderfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormorefolderfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreobjectsfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreobjectsfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreobjectsfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreobjectsfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreobjectsfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreobjectsfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorerecipientfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormorerecipientfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorerecipientfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormorerecipientfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorerecipientfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormorerecipientfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreschedulefordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreschedulefordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreschedulefordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreschedulefordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreschedulefordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreschedulefordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoresecureauthenticationuserfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoresecureauthenticationuserfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoresecureauthenticationuserfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoresecureauthenticationuserfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoresecureauthenticationuserfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoresecureauthenticationuserfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorespecialfunctionstodelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormorespecialfunctionstodelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorespecialfunctionstodelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormorespecialfunctionstodelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormorespecialfunctionstodelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormorespecialfunctionstodelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretransferfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretransferfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretransferfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretransferfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretransferfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretransferfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretriggeractionsfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretriggeractionsfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretriggeractionsfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretriggeractionsfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretriggeractionsfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretriggeractionsfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretriggerfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretriggerfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretriggerfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretriggerfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoretriggerfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoretriggerfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreuserfordelete {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreuserfordelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreuserfordelete1 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreuserfordelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreuserfordelete11 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreuserfordelete11", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreuserfordelete12 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreuserfordelete12", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreuserfordelete2 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreuserfordelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneormoreuserfordelete3 {
            get {
                return ResourceManager.GetString("pleaseselectoneormoreuserfordelete3", resourceCulture);
            }
        }
        
        internal static string pleaseselectonerecipientformodify {
            get {
                return ResourceManager.GetString("pleaseselectonerecipientformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectonerecipientformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectonerecipientformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonerecipientformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectonerecipientformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectonerow {
            get {
                return ResourceManager.GetString("pleaseselectonerow", resourceCulture);
            }
        }
        
        internal static string pleaseselectonerow1 {
            get {
                return ResourceManager.GetString("pleaseselectonerow1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonerow2 {
            get {
                return ResourceManager.GetString("pleaseselectonerow2", resourceCulture);
            }
        }
        
        internal static string pleaseselectonescheduleformodify {
            get {
                return ResourceManager.GetString("pleaseselectonescheduleformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectonescheduleformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectonescheduleformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonescheduleformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectonescheduleformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetransferformodify {
            get {
                return ResourceManager.GetString("pleaseselectonetransferformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetransferformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectonetransferformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetransferformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectonetransferformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetriggeractionformodify {
            get {
                return ResourceManager.GetString("pleaseselectonetriggeractionformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetriggeractionformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectonetriggeractionformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetriggeractionformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectonetriggeractionformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetriggerformodify {
            get {
                return ResourceManager.GetString("pleaseselectonetriggerformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetriggerformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectonetriggerformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectonetriggerformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectonetriggerformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneuserformodify {
            get {
                return ResourceManager.GetString("pleaseselectoneuserformodify", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneuserformodify1 {
            get {
                return ResourceManager.GetString("pleaseselectoneuserformodify1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneuserformodify2 {
            get {
                return ResourceManager.GetString("pleaseselectoneuserformodify2", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneuserformodifying {
            get {
                return ResourceManager.GetString("pleaseselectoneuserformodifying", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneuserformodifying1 {
            get {
                return ResourceManager.GetString("pleaseselectoneuserformodifying1", resourceCulture);
            }
        }
        
        internal static string pleaseselectoneuserformodifying2 {
            get {
                return ResourceManager.GetString("pleaseselectoneuserformodifying2", resourceCulture);
            }
        }
        
        internal static string pleaseselectpmumeasurementfromthelist {
            get {
                return ResourceManager.GetString("pleaseselectpmumeasurementfromthelist", resourceCulture);
            }
        }
        
        internal static string pleaseselectpmumeasurementfromthelist1 {
            get {
                return ResourceManager.GetString("pleaseselectpmumeasurementfromthelist1", resourceCulture);
            }
        }
        
        internal static string pleaseselectpmumeasurementfromthelist2 {
            get {
                return ResourceManager.GetString("pleaseselectpmumeasurementfromthelist2", resourceCulture);
            }
        }
        
        internal static string pleaseselectredundantinterfacestodelete {
            get {
                return ResourceManager.GetString("pleaseselectredundantinterfacestodelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectredundantinterfacestodelete1 {
            get {
                return ResourceManager.GetString("pleaseselectredundantinterfacestodelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectredundantinterfacestodelete2 {
            get {
                return ResourceManager.GetString("pleaseselectredundantinterfacestodelete2", resourceCulture);
            }
        }
        
        internal static string pleaseselectremotefiledirectoryin {
            get {
                return ResourceManager.GetString("pleaseselectremotefiledirectoryin", resourceCulture);
            }
        }
        
        internal static string pleaseselectremotefiledirectoryin1 {
            get {
                return ResourceManager.GetString("pleaseselectremotefiledirectoryin1", resourceCulture);
            }
        }
        
        internal static string pleaseselectremotefiledirectoryin2 {
            get {
                return ResourceManager.GetString("pleaseselectremotefiledirectoryin2", resourceCulture);
            }
        }
        
        internal static string pleaseselectrowstoadd {
            get {
                return ResourceManager.GetString("pleaseselectrowstoadd", resourceCulture);
            }
        }
        
        internal static string pleaseselectrowstoadd1 {
            get {
                return ResourceManager.GetString("pleaseselectrowstoadd1", resourceCulture);
            }
        }
        
        internal static string pleaseselectrowstoadd2 {
            get {
                return ResourceManager.GetString("pleaseselectrowstoadd2", resourceCulture);
            }
        }
        
        internal static string pleaseselectrowtoreorder {
            get {
                return ResourceManager.GetString("pleaseselectrowtoreorder", resourceCulture);
            }
        }
        
        internal static string pleaseselectrowtoreorder1 {
            get {
                return ResourceManager.GetString("pleaseselectrowtoreorder1", resourceCulture);
            }
        }
        
        internal static string pleaseselectsclfilein {
            get {
                return ResourceManager.GetString("pleaseselectsclfilein", resourceCulture);
            }
        }
        
        internal static string pleaseselectsclfilein1 {
            get {
                return ResourceManager.GetString("pleaseselectsclfilein1", resourceCulture);
            }
        }
        
        internal static string pleaseselectsclfilein2 {
            get {
                return ResourceManager.GetString("pleaseselectsclfilein2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecacertificatefilepath {
            get {
                return ResourceManager.GetString("pleaseselectthecacertificatefilepath", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecacertificatefilepath1 {
            get {
                return ResourceManager.GetString("pleaseselectthecacertificatefilepath1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecacertificatefilepath2 {
            get {
                return ResourceManager.GetString("pleaseselectthecacertificatefilepath2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecertificatefilepath {
            get {
                return ResourceManager.GetString("pleaseselectthecertificatefilepath", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecertificatefilepath1 {
            get {
                return ResourceManager.GetString("pleaseselectthecertificatefilepath1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecertificatefilepath2 {
            get {
                return ResourceManager.GetString("pleaseselectthecertificatefilepath2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthechanneltoexportcertificate {
            get {
                return ResourceManager.GetString("pleaseselectthechanneltoexportcertificate", resourceCulture);
            }
        }
        
        internal static string pleaseselectthechanneltoexportcertificate1 {
            get {
                return ResourceManager.GetString("pleaseselectthechanneltoexportcertificate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthechanneltoexportcertificate2 {
            get {
                return ResourceManager.GetString("pleaseselectthechanneltoexportcertificate2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthechanneltogeneratecertificate {
            get {
                return ResourceManager.GetString("pleaseselectthechanneltogeneratecertificate", resourceCulture);
            }
        }
        
        internal static string pleaseselectthechanneltogeneratecertificate1 {
            get {
                return ResourceManager.GetString("pleaseselectthechanneltogeneratecertificate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthechanneltogeneratecertificate2 {
            get {
                return ResourceManager.GetString("pleaseselectthechanneltogeneratecertificate2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheconfigurationfiletodownload {
            get {
                return ResourceManager.GetString("pleaseselecttheconfigurationfiletodownload", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheconfigurationfiletodownload1 {
            get {
                return ResourceManager.GetString("pleaseselecttheconfigurationfiletodownload1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheconfigurationfiletodownload11 {
            get {
                return ResourceManager.GetString("pleaseselecttheconfigurationfiletodownload11", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheconfigurationfiletodownload12 {
            get {
                return ResourceManager.GetString("pleaseselecttheconfigurationfiletodownload12", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheconfigurationfiletodownload2 {
            get {
                return ResourceManager.GetString("pleaseselecttheconfigurationfiletodownload2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheconfigurationfiletodownload3 {
            get {
                return ResourceManager.GetString("pleaseselecttheconfigurationfiletodownload3", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectdccp {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectdccp", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectdccp1 {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectdccp1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectdccp2 {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectdccp2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectfirmware {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectfirmware", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectfirmware1 {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectfirmware1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectfirmware2 {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectfirmware2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectgpc {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectgpc", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectgpc1 {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectgpc1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthecorrectgpc2 {
            get {
                return ResourceManager.GetString("pleaseselectthecorrectgpc2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedccpfiletoupdate {
            get {
                return ResourceManager.GetString("pleaseselectthedccpfiletoupdate", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedccpfiletoupdate1 {
            get {
                return ResourceManager.GetString("pleaseselectthedccpfiletoupdate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedccpfiletoupdate2 {
            get {
                return ResourceManager.GetString("pleaseselectthedccpfiletoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedevicemodel {
            get {
                return ResourceManager.GetString("pleaseselectthedevicemodel", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedevicemodel1 {
            get {
                return ResourceManager.GetString("pleaseselectthedevicemodel1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedevicemodel11 {
            get {
                return ResourceManager.GetString("pleaseselectthedevicemodel11", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedevicemodel12 {
            get {
                return ResourceManager.GetString("pleaseselectthedevicemodel12", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedevicemodel2 {
            get {
                return ResourceManager.GetString("pleaseselectthedevicemodel2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedevicemodel3 {
            get {
                return ResourceManager.GetString("pleaseselectthedevicemodel3", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedhparameterfilepath {
            get {
                return ResourceManager.GetString("pleaseselectthedhparameterfilepath", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedhparameterfilepath1 {
            get {
                return ResourceManager.GetString("pleaseselectthedhparameterfilepath1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthedhparameterfilepath2 {
            get {
                return ResourceManager.GetString("pleaseselectthedhparameterfilepath2", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheevent {
            get {
                return ResourceManager.GetString("pleaseselecttheevent", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheevent1 {
            get {
                return ResourceManager.GetString("pleaseselecttheevent1", resourceCulture);
            }
        }
        
        internal static string pleaseselecttheevent2 {
            get {
                return ResourceManager.GetString("pleaseselecttheevent2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefilefor {
            get {
                return ResourceManager.GetString("pleaseselectthefilefor", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefilefor1 {
            get {
                return ResourceManager.GetString("pleaseselectthefilefor1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefilefor2 {
            get {
                return ResourceManager.GetString("pleaseselectthefilefor2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefilestoimport {
            get {
                return ResourceManager.GetString("pleaseselectthefilestoimport", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefilestoimport1 {
            get {
                return ResourceManager.GetString("pleaseselectthefilestoimport1", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefilestoimport2 {
            get {
                return ResourceManager.GetString("pleaseselectthefilestoimport2", resourceCulture);
            }
        }
        
        internal static string pleaseselectthefirmwaretoupdate {
            get {
                return ResourceManager.GetString("pleaseselectthefirmwaretoupdate", resourceCulture);
            }
        }
    }
}
