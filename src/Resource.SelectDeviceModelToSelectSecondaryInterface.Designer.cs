namespace EasyConnect {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resource {

        internal static string selectadevicemodelfromthelist1 {
            get {
                return ResourceManager.GetString("selectadevicemodelfromthelist1", resourceCulture);
            }
        }

        internal static string selectadevicemodelfromthelist2 {
            get {
                return ResourceManager.GetString("selectadevicemodelfromthelist2", resourceCulture);
            }
        }

        internal static string selectadevicenamefromthelist {
            get {
                return ResourceManager.GetString("selectadevicenamefromthelist", resourceCulture);
            }
        }

        internal static string selectadevicenamefromthelist1 {
            get {
                return ResourceManager.GetString("selectadevicenamefromthelist1", resourceCulture);
            }
        }

        internal static string selectadevicenamefromthelist2 {
            get {
                return ResourceManager.GetString("selectadevicenamefromthelist2", resourceCulture);
            }
        }

        internal static string selectafoldertosavethefile {
            get {
                return ResourceManager.GetString("selectafoldertosavethefile", resourceCulture);
            }
        }

        internal static string selectafoldertosavethefile1 {
            get {
                return ResourceManager.GetString("selectafoldertosavethefile1", resourceCulture);
            }
        }

        internal static string selectafoldertosavethefile2 {
            get {
                return ResourceManager.GetString("selectafoldertosavethefile2", resourceCulture);
            }
        }

        internal static string selectall {
            get {
                return ResourceManager.GetString("selectall", resourceCulture);
            }
        }

        internal static string selectall1 {
            get {
                return ResourceManager.GetString("selectall1", resourceCulture);
            }
        }

        internal static string selectall2 {
            get {
                return ResourceManager.GetString("selectall2", resourceCulture);
            }
        }

        internal static string selectamasterslavenodeformapping {
            get {
                return ResourceManager.GetString("selectamasterslavenodeformapping", resourceCulture);
            }
        }

        internal static string selectamasterslavenodeformapping1 {
            get {
                return ResourceManager.GetString("selectamasterslavenodeformapping1", resourceCulture);
            }
        }

        internal static string selectamasterslavenodeformapping2 {
            get {
                return ResourceManager.GetString("selectamasterslavenodeformapping2", resourceCulture);
            }
        }

        internal static string selectanyonespecialfunctiontomodify {
            get {
                return ResourceManager.GetString("selectanyonespecialfunctiontomodify", resourceCulture);
            }
        }

        internal static string selectanyonespecialfunctiontomodify1 {
            get {
                return ResourceManager.GetString("selectanyonespecialfunctiontomodify1", resourceCulture);
            }
        }

        internal static string selectanyonespecialfunctiontomodify2 {
            get {
                return ResourceManager.GetString("selectanyonespecialfunctiontomodify2", resourceCulture);
            }
        }

        internal static string selectaprofilerowstomodify {
            get {
                return ResourceManager.GetString("selectaprofilerowstomodify", resourceCulture);
            }
        }

        internal static string selectaprofilerowstomodify1 {
            get {
                return ResourceManager.GetString("selectaprofilerowstomodify1", resourceCulture);
            }
        }

        internal static string selectaprofilerowstomodify2 {
            get {
                return ResourceManager.GetString("selectaprofilerowstomodify2", resourceCulture);
            }
        }

        internal static string selectaprofilerowtomodify {
            get {
                return ResourceManager.GetString("selectaprofilerowtomodify", resourceCulture);
            }
        }

        internal static string selectaprofilerowtomodify1 {
            get {
                return ResourceManager.GetString("selectaprofilerowtomodify1", resourceCulture);
            }
        }

        internal static string selectaprofilerowtomodify2 {
            get {
                return ResourceManager.GetString("selectaprofilerowtomodify2", resourceCulture);
            }
        }

        internal static string selectaslavenodeformapping {
            get {
                return ResourceManager.GetString("selectaslavenodeformapping", resourceCulture);
            }
        }

        internal static string selectaslavenodeformapping1 {
            get {
                return ResourceManager.GetString("selectaslavenodeformapping1", resourceCulture);
            }
        }

        internal static string selectaslavenodeformapping2 {
            get {
                return ResourceManager.GetString("selectaslavenodeformapping2", resourceCulture);
            }
        }

        internal static string selectdatasettype {
            get {
                return ResourceManager.GetString("selectdatasettype", resourceCulture);
            }
        }

        internal static string selectdatasettype1 {
            get {
                return ResourceManager.GetString("selectdatasettype1", resourceCulture);
            }
        }

        internal static string selectdatasettype2 {
            get {
                return ResourceManager.GetString("selectdatasettype2", resourceCulture);
            }
        }

        internal static string selectdevice {
            get {
                return ResourceManager.GetString("selectdevice", resourceCulture);
            }
        }

        internal static string selectdevice1 {
            get {
                return ResourceManager.GetString("selectdevice1", resourceCulture);
            }
        }

        internal static string selectdevice11 {
            get {
                return ResourceManager.GetString("selectdevice11", resourceCulture);
            }
        }

        internal static string selectdevice12 {
            get {
                return ResourceManager.GetString("selectdevice12", resourceCulture);
            }
        }

        internal static string selectdevice2 {
            get {
                return ResourceManager.GetString("selectdevice2", resourceCulture);
            }
        }

        internal static string selectdevice3 {
            get {
                return ResourceManager.GetString("selectdevice3", resourceCulture);
            }
        }

        internal static string selectdevicemodel {
            get {
                return ResourceManager.GetString("selectdevicemodel", resourceCulture);
            }
        }

        internal static string selectdevicemodel1 {
            get {
                return ResourceManager.GetString("selectdevicemodel1", resourceCulture);
            }
        }

        internal static string selectdevicemodel2 {
            get {
                return ResourceManager.GetString("selectdevicemodel2", resourceCulture);
            }
        }

        internal static string selectdevicesfordownloadingthevpnsettings {
            get {
                return ResourceManager.GetString("selectdevicesfordownloadingthevpnsettings", resourceCulture);
            }
        }

        internal static string selectdevicesfordownloadingthevpnsettings1 {
            get {
                return ResourceManager.GetString("selectdevicesfordownloadingthevpnsettings1", resourceCulture);
            }
        }

        internal static string selectdevicesfordownloadingthevpnsettings2 {
            get {
                return ResourceManager.GetString("selectdevicesfordownloadingthevpnsettings2", resourceCulture);
            }
        }

        internal static string selectdifferentnodesformapping {
            get {
                return ResourceManager.GetString("selectdifferentnodesformapping", resourceCulture);
            }
        }

        internal static string selectdifferentnodesformapping1 {
            get {
                return ResourceManager.GetString("selectdifferentnodesformapping1", resourceCulture);
            }
        }

        internal static string selectdifferentnodesformapping2 {
            get {
                return ResourceManager.GetString("selectdifferentnodesformapping2", resourceCulture);
            }
        }

        internal static string selecteddevice {
            get {
                return ResourceManager.GetString("selecteddevice", resourceCulture);
            }
        }

        internal static string selecteddevice1 {
            get {
                return ResourceManager.GetString("selecteddevice1", resourceCulture);
            }
        }

        internal static string selecteddevice2 {
            get {
                return ResourceManager.GetString("selecteddevice2", resourceCulture);
            }
        }

        internal static string selectedfolder {
            get {
                return ResourceManager.GetString("selectedfolder", resourceCulture);
            }
        }

        internal static string selectedfolder1 {
            get {
                return ResourceManager.GetString("selectedfolder1", resourceCulture);
            }
        }

        internal static string selectedfolder2 {
            get {
                return ResourceManager.GetString("selectedfolder2", resourceCulture);
            }
        }

        internal static string selectfirmware {
            get {
                return ResourceManager.GetString("selectfirmware", resourceCulture);
            }
        }

        internal static string selectfirmware1 {
            get {
                return ResourceManager.GetString("selectfirmware1", resourceCulture);
            }
        }

        internal static string selectfirmware2 {
            get {
                return ResourceManager.GetString("selectfirmware2", resourceCulture);
            }
        }

        internal static string selectfolder {
            get {
                return ResourceManager.GetString("selectfolder", resourceCulture);
            }
        }

        internal static string selectfolder1 {
            get {
                return ResourceManager.GetString("selectfolder1", resourceCulture);
            }
        }

        internal static string selectfolder2 {
            get {
                return ResourceManager.GetString("selectfolder2", resourceCulture);
            }
        }

        internal static string selectgcb {
            get {
                return ResourceManager.GetString("selectgcb", resourceCulture);
            }
        }

        internal static string selectgcb1 {
            get {
                return ResourceManager.GetString("selectgcb1", resourceCulture);
            }
        }

        internal static string selectgcb2 {
            get {
                return ResourceManager.GetString("selectgcb2", resourceCulture);
            }
        }

        internal static string selecticcpconfigfilefor {
            get {
                return ResourceManager.GetString("selecticcpconfigfilefor", resourceCulture);
            }
        }

        internal static string selecticcpconfigfilefor1 {
            get {
                return ResourceManager.GetString("selecticcpconfigfilefor1", resourceCulture);
            }
        }

        internal static string selecticcpconfigfilefor2 {
            get {
                return ResourceManager.GetString("selecticcpconfigfilefor2", resourceCulture);
            }
        }

        internal static string selecticcptag {
            get {
                return ResourceManager.GetString("selecticcptag", resourceCulture);
            }
        }

        internal static string selecticcptag1 {
            get {
                return ResourceManager.GetString("selecticcptag1", resourceCulture);
            }
        }

        internal static string selecticcptag2 {
            get {
                return ResourceManager.GetString("selecticcptag2", resourceCulture);
            }
        }

        internal static string selecticcptagstocreatethemappingrows {
            get {
                return ResourceManager.GetString("selecticcptagstocreatethemappingrows", resourceCulture);
            }
        }

        internal static string selecticcptagstocreatethemappingrows1 {
            get {
                return ResourceManager.GetString("selecticcptagstocreatethemappingrows1", resourceCulture);
            }
        }

        internal static string selecticcptagstocreatethemappingrows2 {
            get {
                return ResourceManager.GetString("selecticcptagstocreatethemappingrows2", resourceCulture);
            }
        }

        internal static string selecticcptagstocreatetheprofilerows {
            get {
                return ResourceManager.GetString("selecticcptagstocreatetheprofilerows", resourceCulture);
            }
        }

        internal static string selecticcptagstocreatetheprofilerows1 {
            get {
                return ResourceManager.GetString("selecticcptagstocreatetheprofilerows1", resourceCulture);
            }
        }

        internal static string selecticcptagstocreatetheprofilerows2 {
            get {
                return ResourceManager.GetString("selecticcptagstocreatetheprofilerows2", resourceCulture);
            }
        }

        internal static string selectldevice {
            get {
                return ResourceManager.GetString("selectldevice", resourceCulture);
            }
        }

        internal static string selectldevice1 {
            get {
                return ResourceManager.GetString("selectldevice1", resourceCulture);
            }
        }

        internal static string selectldevice2 {
            get {
                return ResourceManager.GetString("selectldevice2", resourceCulture);
            }
        }

        internal static string selectlnode {
            get {
                return ResourceManager.GetString("selectlnode", resourceCulture);
            }
        }

        internal static string selectlnode1 {
            get {
                return ResourceManager.GetString("selectlnode1", resourceCulture);
            }
        }

        internal static string selectlnode2 {
            get {
                return ResourceManager.GetString("selectlnode2", resourceCulture);
            }
        }

        internal static string selectmappedrowsfordelete {
            get {
                return ResourceManager.GetString("selectmappedrowsfordelete", resourceCulture);
            }
        }

        internal static string selectmappedrowsfordelete1 {
            get {
                return ResourceManager.GetString("selectmappedrowsfordelete1", resourceCulture);
            }
        }

        internal static string selectmappedrowsfordelete2 {
            get {
                return ResourceManager.GetString("selectmappedrowsfordelete2", resourceCulture);
            }
        }

        internal static string selectmmstags {
            get {
                return ResourceManager.GetString("selectmmstags", resourceCulture);
            }
        }

        internal static string selectmmstags1 {
            get {
                return ResourceManager.GetString("selectmmstags1", resourceCulture);
            }
        }

        internal static string selectmmstags2 {
            get {
                return ResourceManager.GetString("selectmmstags2", resourceCulture);
            }
        }

        internal static string selectmmstagstoadd {
            get {
                return ResourceManager.GetString("selectmmstagstoadd", resourceCulture);
            }
        }

        internal static string selectmmstagstoadd1 {
            get {
                return ResourceManager.GetString("selectmmstagstoadd1", resourceCulture);
            }
        }

        internal static string selectmmstagstoadd2 {
            get {
                return ResourceManager.GetString("selectmmstagstoadd2", resourceCulture);
            }
        }

        internal static string selectmodel {
            get {
                return ResourceManager.GetString("selectmodel", resourceCulture);
            }
        }

        internal static string selectmodel1 {
            get {
                return ResourceManager.GetString("selectmodel1", resourceCulture);
            }
        }

        internal static string selectmodel2 {
            get {
                return ResourceManager.GetString("selectmodel2", resourceCulture);
            }
        }

        internal static string selectmodelcaps {
            get {
                return ResourceManager.GetString("selectmodelcaps", resourceCulture);
            }
        }

        internal static string selectmodelcaps1 {
            get {
                return ResourceManager.GetString("selectmodelcaps1", resourceCulture);
            }
        }

        internal static string selectmodelcaps2 {
            get {
                return ResourceManager.GetString("selectmodelcaps2", resourceCulture);
            }
        }

        internal static string selectnatruleformodify {
            get {
                return ResourceManager.GetString("selectnatruleformodify", resourceCulture);
            }
        }

        internal static string selectnatruleformodify1 {
            get {
                return ResourceManager.GetString("selectnatruleformodify1", resourceCulture);
            }
        }

        internal static string selectnatruleformodify2 {
            get {
                return ResourceManager.GetString("selectnatruleformodify2", resourceCulture);
            }
        }

        internal static string selectoneaddressformodify {
            get {
                return ResourceManager.GetString("selectoneaddressformodify", resourceCulture);
            }
        }

        internal static string selectoneaddressformodify1 {
            get {
                return ResourceManager.GetString("selectoneaddressformodify1", resourceCulture);
            }
        }

        internal static string selectoneaddressformodify2 {
            get {
                return ResourceManager.GetString("selectoneaddressformodify2", resourceCulture);
            }
        }

        internal static string selectoneandonlyoneiccptagformodifyingtheselectedrow {
            get {
                return ResourceManager.GetString("selectoneandonlyoneiccptagformodifyingtheselectedrow", resourceCulture);
            }
        }

        internal static string selectoneandonlyoneiccptagformodifyingtheselectedrow1 {
            get {
                return ResourceManager.GetString("selectoneandonlyoneiccptagformodifyingtheselectedrow1", resourceCulture);
            }
        }

        internal static string selectoneandonlyoneiccptagformodifyingtheselectedrow2 {
            get {
                return ResourceManager.GetString("selectoneandonlyoneiccptagformodifyingtheselectedrow2", resourceCulture);
            }
        }

        internal static string selectoneassociation {
            get {
                return ResourceManager.GetString("selectoneassociation", resourceCulture);
            }
        }

        internal static string selectoneassociation1 {
            get {
                return ResourceManager.GetString("selectoneassociation1", resourceCulture);
            }
        }

        internal static string selectoneassociation2 {
            get {
                return ResourceManager.GetString("selectoneassociation2", resourceCulture);
            }
        }

        internal static string selectonedataset {
            get {
                return ResourceManager.GetString("selectonedataset", resourceCulture);
            }
        }

        internal static string selectonedataset1 {
            get {
                return ResourceManager.GetString("selectonedataset1", resourceCulture);
            }
        }

        internal static string selectonedataset2 {
            get {
                return ResourceManager.GetString("selectonedataset2", resourceCulture);
            }
        }

        internal static string selectonegcbformodify {
            get {
                return ResourceManager.GetString("selectonegcbformodify", resourceCulture);
            }
        }

        internal static string selectonegcbformodify1 {
            get {
                return ResourceManager.GetString("selectonegcbformodify1", resourceCulture);
            }
        }

        internal static string selectonegcbformodify11 {
            get {
                return ResourceManager.GetString("selectonegcbformodify11", resourceCulture);
            }
        }

        internal static string selectonegcbformodify12 {
            get {
                return ResourceManager.GetString("selectonegcbformodify12", resourceCulture);
            }
        }

        internal static string selectonegcbformodify2 {
            get {
                return ResourceManager.GetString("selectonegcbformodify2", resourceCulture);
            }
        }

        internal static string selectonegcbformodify3 {
            get {
                return ResourceManager.GetString("selectonegcbformodify3", resourceCulture);
            }
        }

        internal static string selectonegcbforremove {
            get {
                return ResourceManager.GetString("selectonegcbforremove", resourceCulture);
            }
        }

        internal static string selectonegcbforremove1 {
            get {
                return ResourceManager.GetString("selectonegcbforremove1", resourceCulture);
            }
        }

        internal static string selectonegcbforremove2 {
            get {
                return ResourceManager.GetString("selectonegcbforremove2", resourceCulture);
            }
        }

        internal static string selectonegcbtoremove {
            get {
                return ResourceManager.GetString("selectonegcbtoremove", resourceCulture);
            }
        }

        internal static string selectonegcbtoremove1 {
            get {
                return ResourceManager.GetString("selectonegcbtoremove1", resourceCulture);
            }
        }

        internal static string selectonegcbtoremove2 {
            get {
                return ResourceManager.GetString("selectonegcbtoremove2", resourceCulture);
            }
        }

        internal static string selectoneiccptag {
            get {
                return ResourceManager.GetString("selectoneiccptag", resourceCulture);
            }
        }

        internal static string selectoneiccptag1 {
            get {
                return ResourceManager.GetString("selectoneiccptag1", resourceCulture);
            }
        }

        internal static string selectoneiccptag2 {
            get {
                return ResourceManager.GetString("selectoneiccptag2", resourceCulture);
            }
        }

        internal static string selectonemappedrow {
            get {
                return ResourceManager.GetString("selectonemappedrow", resourceCulture);
            }
        }

        internal static string selectonemappedrow1 {
            get {
                return ResourceManager.GetString("selectonemappedrow1", resourceCulture);
            }
        }

        internal static string selectonemappedrow2 {
            get {
                return ResourceManager.GetString("selectonemappedrow2", resourceCulture);
            }
        }

        internal static string selectonemmstag {
            get {
                return ResourceManager.GetString("selectonemmstag", resourceCulture);
            }
        }

        internal static string selectonemmstag1 {
            get {
                return ResourceManager.GetString("selectonemmstag1", resourceCulture);
            }
        }

        internal static string selectonemmstag11 {
            get {
                return ResourceManager.GetString("selectonemmstag11", resourceCulture);
            }
        }

        internal static string selectonemmstag12 {
            get {
                return ResourceManager.GetString("selectonemmstag12", resourceCulture);
            }
        }

        internal static string selectonemmstag2 {
            get {
                return ResourceManager.GetString("selectonemmstag2", resourceCulture);
            }
        }

        internal static string selectonemmstag3 {
            get {
                return ResourceManager.GetString("selectonemmstag3", resourceCulture);
            }
        }

        internal static string selectoneobjectforadding {
            get {
                return ResourceManager.GetString("selectoneobjectforadding", resourceCulture);
            }
        }

        internal static string selectoneobjectforadding1 {
            get {
                return ResourceManager.GetString("selectoneobjectforadding1", resourceCulture);
            }
        }

        internal static string selectoneobjectforadding2 {
            get {
                return ResourceManager.GetString("selectoneobjectforadding2", resourceCulture);
            }
        }

        internal static string selectoneoftheprofilerowformapping {
            get {
                return ResourceManager.GetString("selectoneoftheprofilerowformapping", resourceCulture);
            }
        }

        internal static string selectoneoftheprofilerowformapping1 {
            get {
                return ResourceManager.GetString("selectoneoftheprofilerowformapping1", resourceCulture);
            }
        }

        internal static string selectoneoftheprofilerowformapping2 {
            get {
                return ResourceManager.GetString("selectoneoftheprofilerowformapping2", resourceCulture);
            }
        }

        internal static string selectoneprofilerow {
            get {
                return ResourceManager.GetString("selectoneprofilerow", resourceCulture);
            }
        }

        internal static string selectoneprofilerow1 {
            get {
                return ResourceManager.GetString("selectoneprofilerow1", resourceCulture);
            }
        }

        internal static string selectoneprofilerow11 {
            get {
                return ResourceManager.GetString("selectoneprofilerow11", resourceCulture);
            }
        }

        internal static string selectoneprofilerow12 {
            get {
                return ResourceManager.GetString("selectoneprofilerow12", resourceCulture);
            }
        }

        internal static string selectoneprofilerow2 {
            get {
                return ResourceManager.GetString("selectoneprofilerow2", resourceCulture);
            }
        }

        internal static string selectoneprofilerow3 {
            get {
                return ResourceManager.GetString("selectoneprofilerow3", resourceCulture);
            }
        }

        internal static string selectonercbformodify {
            get {
                return ResourceManager.GetString("selectonercbformodify", resourceCulture);
            }
        }

        internal static string selectonercbformodify1 {
            get {
                return ResourceManager.GetString("selectonercbformodify1", resourceCulture);
            }
        }

        internal static string selectonercbformodify2 {
            get {
                return ResourceManager.GetString("selectonercbformodify2", resourceCulture);
            }
        }

        internal static string selectonercbtoremove {
            get {
                return ResourceManager.GetString("selectonercbtoremove", resourceCulture);
            }
        }

        internal static string selectonercbtoremove1 {
            get {
                return ResourceManager.GetString("selectonercbtoremove1", resourceCulture);
            }
        }

        internal static string selectonercbtoremove2 {
            get {
                return ResourceManager.GetString("selectonercbtoremove2", resourceCulture);
            }
        }

        internal static string selectonerowtodelete {
            get {
                return ResourceManager.GetString("selectonerowtodelete", resourceCulture);
            }
        }

        internal static string selectonerowtodelete1 {
            get {
                return ResourceManager.GetString("selectonerowtodelete1", resourceCulture);
            }
        }

        internal static string selectonerowtodelete2 {
            get {
                return ResourceManager.GetString("selectonerowtodelete2", resourceCulture);
            }
        }

        internal static string selectonescheduleforaddingfolder {
            get {
                return ResourceManager.GetString("selectonescheduleforaddingfolder", resourceCulture);
            }
        }

        internal static string selectonescheduleforaddingfolder1 {
            get {
                return ResourceManager.GetString("selectonescheduleforaddingfolder1", resourceCulture);
            }
        }

        internal static string selectonescheduleforaddingfolder2 {
            get {
                return ResourceManager.GetString("selectonescheduleforaddingfolder2", resourceCulture);
            }
        }

        internal static string selectonescheduleforaddingtransfer {
            get {
                return ResourceManager.GetString("selectonescheduleforaddingtransfer", resourceCulture);
            }
        }

        internal static string selectonescheduleforaddingtransfer1 {
            get {
                return ResourceManager.GetString("selectonescheduleforaddingtransfer1", resourceCulture);
            }
        }

        internal static string selectonescheduleforaddingtransfer2 {
            get {
                return ResourceManager.GetString("selectonescheduleforaddingtransfer2", resourceCulture);
            }
        }

        internal static string selectonetriggerforaddingtriggeractions {
            get {
                return ResourceManager.GetString("selectonetriggerforaddingtriggeractions", resourceCulture);
            }
        }

        internal static string selectonetriggerforaddingtriggeractions1 {
            get {
                return ResourceManager.GetString("selectonetriggerforaddingtriggeractions1", resourceCulture);
            }
        }

        internal static string selectonetriggerforaddingtriggeractions2 {
            get {
                return ResourceManager.GetString("selectonetriggerforaddingtriggeractions2", resourceCulture);
            }
        }

        internal static string selectprofilerowsforautomap {
            get {
                return ResourceManager.GetString("selectprofilerowsforautomap", resourceCulture);
            }
        }

        internal static string selectprofilerowsforautomap1 {
            get {
                return ResourceManager.GetString("selectprofilerowsforautomap1", resourceCulture);
            }
        }

        internal static string selectprofilerowsforautomap2 {
            get {
                return ResourceManager.GetString("selectprofilerowsforautomap2", resourceCulture);
            }
        }

        internal static string selectprofilerowsfordelete {
            get {
                return ResourceManager.GetString("selectprofilerowsfordelete", resourceCulture);
            }
        }

        internal static string selectprofilerowsfordelete1 {
            get {
                return ResourceManager.GetString("selectprofilerowsfordelete1", resourceCulture);
            }
        }

        internal static string selectprofilerowsfordelete2 {
            get {
                return ResourceManager.GetString("selectprofilerowsfordelete2", resourceCulture);
            }
        }

        internal static string selectprofilerowstodelete {
            get {
                return ResourceManager.GetString("selectprofilerowstodelete", resourceCulture);
            }
        }

        internal static string selectprofilerowstodelete1 {
            get {
                return ResourceManager.GetString("selectprofilerowstodelete1", resourceCulture);
            }
        }

        internal static string selectprofilerowstodelete2 {
            get {
                return ResourceManager.GetString("selectprofilerowstodelete2", resourceCulture);
            }
        }

        internal static string selectprofilerowtoexport {
            get {
                return ResourceManager.GetString("selectprofilerowtoexport", resourceCulture);
            }
        }

        internal static string selectprofilerowtoexport1 {
            get {
                return ResourceManager.GetString("selectprofilerowtoexport1", resourceCulture);
            }
        }

        internal static string selectprofilerowtoexport2 {
            get {
                return ResourceManager.GetString("selectprofilerowtoexport2", resourceCulture);
            }
        }

        internal static string selectprotocol {
            get {
                return ResourceManager.GetString("selectprotocol", resourceCulture);
            }
        }

        internal static string selectprotocol1 {
            get {
                return ResourceManager.GetString("selectprotocol1", resourceCulture);
            }
        }

        internal static string selectrcb {
            get {
                return ResourceManager.GetString("selectrcb", resourceCulture);
            }
        }

        internal static string selectrcb1 {
            get {
                return ResourceManager.GetString("selectrcb1", resourceCulture);
            }
        }

        internal static string selectrcb2 {
            get {
                return ResourceManager.GetString("selectrcb2", resourceCulture);
            }
        }

        internal static string selectsclfilein {
            get {
                return ResourceManager.GetString("selectsclfilein", resourceCulture);
            }
        }

        internal static string selectsclfilein1 {
            get {
                return ResourceManager.GetString("selectsclfilein1", resourceCulture);
            }
        }

        internal static string selectsclfilein2 {
            get {
                return ResourceManager.GetString("selectsclfilein2", resourceCulture);
            }
        }

        internal static string selectseries {
            get {
                return ResourceManager.GetString("selectseries", resourceCulture);
            }
        }

        internal static string selectseries1 {
            get {
                return ResourceManager.GetString("selectseries1", resourceCulture);
            }
        }

        internal static string selectseries2 {
            get {
                return ResourceManager.GetString("selectseries2", resourceCulture);
            }
        }

        internal static string selectseriescaps {
            get {
                return ResourceManager.GetString("selectseriescaps", resourceCulture);
            }
        }

        internal static string selectseriescaps1 {
            get {
                return ResourceManager.GetString("selectseriescaps1", resourceCulture);
            }
        }

        internal static string selectseriescaps2 {
            get {
                return ResourceManager.GetString("selectseriescaps2", resourceCulture);
            }
        }

        internal static string selecttag {
            get {
                return ResourceManager.GetString("selecttag", resourceCulture);
            }
        }

        internal static string selecttag1 {
            get {
                return ResourceManager.GetString("selecttag1", resourceCulture);
            }
        }

        internal static string selecttag2 {
            get {
                return ResourceManager.GetString("selecttag2", resourceCulture);
            }
        }

        internal static string selectthedefaultinterface {
            get {
                return ResourceManager.GetString("selectthedefaultinterface", resourceCulture);
            }
        }

        internal static string selectthedefaultinterface1 {
            get {
                return ResourceManager.GetString("selectthedefaultinterface1", resourceCulture);
            }
        }

        internal static string selectthedefaultinterface2 {
            get {
                return ResourceManager.GetString("selectthedefaultinterface2", resourceCulture);
            }
        }

        internal static string selectthedeviceconfigfile {
            get {
                return ResourceManager.GetString("selectthedeviceconfigfile", resourceCulture);
            }
        }

        internal static string selectthedeviceconfigfile1 {
            get {
                return ResourceManager.GetString("selectthedeviceconfigfile1", resourceCulture);
            }
        }

        internal static string selectthedeviceconfigfile2 {
            get {
                return ResourceManager.GetString("selectthedeviceconfigfile2", resourceCulture);
            }
        }

        internal static string selectthedevicefromthelist {
            get {
                return ResourceManager.GetString("selectthedevicefromthelist", resourceCulture);
            }
        }

        internal static string selectthedevicefromthelist1 {
            get {
                return ResourceManager.GetString("selectthedevicefromthelist1", resourceCulture);
            }
        }

        internal static string selectthedevicefromthelist2 {
            get {
                return ResourceManager.GetString("selectthedevicefromthelist2", resourceCulture);
            }
        }

        internal static string selectthedevicemodelfromthelist {
            get {
                return ResourceManager.GetString("selectthedevicemodelfromthelist", resourceCulture);
            }
        }

        internal static string selectthedevicemodelfromthelist1 {
            get {
                return ResourceManager.GetString("selectthedevicemodelfromthelist1", resourceCulture);
            }
        }

        internal static string selectthedevicemodelfromthelist2 {
            get {
                return ResourceManager.GetString("selectthedevicemodelfromthelist2", resourceCulture);
            }
        }

        internal static string selectthefile {
            get {
                return ResourceManager.GetString("selectthefile", resourceCulture);
            }
        }

        internal static string selectthefile1 {
            get {
                return ResourceManager.GetString("selectthefile1", resourceCulture);
            }
        }

        internal static string selectthefile2 {
            get {
                return ResourceManager.GetString("selectthefile2", resourceCulture);
            }
        }

        internal static string selectthelicensefile {
            get {
                return ResourceManager.GetString("selectthelicensefile", resourceCulture);
            }
        }

        internal static string selectthelicensefile1 {
            get {
                return ResourceManager.GetString("selectthelicensefile1", resourceCulture);
            }
        }

        internal static string selectthelicensefile2 {
            get {
                return ResourceManager.GetString("selectthelicensefile2", resourceCulture);
            }
        }

        internal static string selectthelogtypeyouwanttoget {
            get {
                return ResourceManager.GetString("selectthelogtypeyouwanttoget", resourceCulture);
            }
        }

        internal static string selectthelogtypeyouwanttoget1 {
            get {
                return ResourceManager.GetString("selectthelogtypeyouwanttoget1", resourceCulture);
            }
        }

        internal static string selectthelogtypeyouwanttoget2 {
            get {
                return ResourceManager.GetString("selectthelogtypeyouwanttoget2", resourceCulture);
            }
        }

        internal static string selecttheprimaryinterface {
            get {
                return ResourceManager.GetString("selecttheprimaryinterface", resourceCulture);
            }
        }

        internal static string selecttheprimaryinterface1 {
            get {
                return ResourceManager.GetString("selecttheprimaryinterface1", resourceCulture);
            }
        }

        internal static string selecttheprimaryinterface2 {
            get {
                return ResourceManager.GetString("selecttheprimaryinterface2", resourceCulture);
            }
        }

        internal static string selecttherulesfordelete {
            get {
                return ResourceManager.GetString("selecttherulesfordelete", resourceCulture);
            }
        }

        internal static string selecttherulesfordelete1 {
            get {
                return ResourceManager.GetString("selecttherulesfordelete1", resourceCulture);
            }
        }

        internal static string selecttherulesfordelete2 {
            get {
                return ResourceManager.GetString("selecttherulesfordelete2", resourceCulture);
            }
        }

        internal static string selectthesecondaryinterface {
            get {
                return ResourceManager.GetString("selectthesecondaryinterface", resourceCulture);
            }
        }
    }
}
