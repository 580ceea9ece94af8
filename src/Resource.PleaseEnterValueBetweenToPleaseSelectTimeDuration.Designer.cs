namespace EasyConnect {
    internal partial class Resource {
        
        internal static string pleaseenteravaluebetween1 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween11 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween11", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween12 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween12", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween1255 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween1255", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween12551 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween12551", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween12552 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween12552", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween30and240 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween30and240", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween30and2401 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween30and2401", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluebetween30and2402 {
            get {
                return ResourceManager.GetString("pleaseenteravaluebetween30and2402", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluefor {
            get {
                return ResourceManager.GetString("pleaseenteravaluefor", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluefor1 {
            get {
                return ResourceManager.GetString("pleaseenteravaluefor1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluefor2 {
            get {
                return ResourceManager.GetString("pleaseenteravaluefor2", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluegreaterthan0 {
            get {
                return ResourceManager.GetString("pleaseenteravaluegreaterthan0", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluegreaterthan01 {
            get {
                return ResourceManager.GetString("pleaseenteravaluegreaterthan01", resourceCulture);
            }
        }
        
        internal static string pleaseenteravaluegreaterthan02 {
            get {
                return ResourceManager.GetString("pleaseenteravaluegreaterthan02", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalueintherangeof8bytefloatingpointfor {
            get {
                return ResourceManager.GetString("pleaseenteravalueintherangeof8bytefloatingpointfor", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalueintherangeof8bytefloatingpointfor1 {
            get {
                return ResourceManager.GetString("pleaseenteravalueintherangeof8bytefloatingpointfor1", resourceCulture);
            }
        }
        
        internal static string pleaseenteravalueintherangeof8bytefloatingpointfor2 {
            get {
                return ResourceManager.GetString("pleaseenteravalueintherangeof8bytefloatingpointfor2", resourceCulture);
            }
        }
        
        internal static string pleaseenterdeadbandvaluebetween0and2147483648for {
            get {
                return ResourceManager.GetString("pleaseenterdeadbandvaluebetween0and2147483648for", resourceCulture);
            }
        }
        
        internal static string pleaseenterdeadbandvaluebetween0and2147483648for1 {
            get {
                return ResourceManager.GetString("pleaseenterdeadbandvaluebetween0and2147483648for1", resourceCulture);
            }
        }
        
        internal static string pleaseenterdeadbandvaluebetween0and2147483648for2 {
            get {
                return ResourceManager.GetString("pleaseenterdeadbandvaluebetween0and2147483648for2", resourceCulture);
            }
        }
        
        internal static string pleaseenterdifferentvpnipfor {
            get {
                return ResourceManager.GetString("pleaseenterdifferentvpnipfor", resourceCulture);
            }
        }
        
        internal static string pleaseenterdifferentvpnipfor1 {
            get {
                return ResourceManager.GetString("pleaseenterdifferentvpnipfor1", resourceCulture);
            }
        }
        
        internal static string pleaseenterdifferentvpnipfor2 {
            get {
                return ResourceManager.GetString("pleaseenterdifferentvpnipfor2", resourceCulture);
            }
        }
        
        internal static string pleaseenterpassword {
            get {
                return ResourceManager.GetString("pleaseenterpassword", resourceCulture);
            }
        }
        
        internal static string pleaseenterpassword1 {
            get {
                return ResourceManager.GetString("pleaseenterpassword1", resourceCulture);
            }
        }
        
        internal static string pleaseenterpassword2 {
            get {
                return ResourceManager.GetString("pleaseenterpassword2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecity {
            get {
                return ResourceManager.GetString("pleaseenterthecity", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecity1 {
            get {
                return ResourceManager.GetString("pleaseenterthecity1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecity2 {
            get {
                return ResourceManager.GetString("pleaseenterthecity2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecomboboxrange {
            get {
                return ResourceManager.GetString("pleaseenterthecomboboxrange", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecomboboxrange1 {
            get {
                return ResourceManager.GetString("pleaseenterthecomboboxrange1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecommonname {
            get {
                return ResourceManager.GetString("pleaseenterthecommonname", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecommonname1 {
            get {
                return ResourceManager.GetString("pleaseenterthecommonname1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecommonname2 {
            get {
                return ResourceManager.GetString("pleaseenterthecommonname2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecommonnamewith150characters {
            get {
                return ResourceManager.GetString("pleaseenterthecommonnamewith150characters", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecommonnamewith150characters1 {
            get {
                return ResourceManager.GetString("pleaseenterthecommonnamewith150characters1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecommonnamewith150characters2 {
            get {
                return ResourceManager.GetString("pleaseenterthecommonnamewith150characters2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecountrycode {
            get {
                return ResourceManager.GetString("pleaseenterthecountrycode", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecountrycode1 {
            get {
                return ResourceManager.GetString("pleaseenterthecountrycode1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthecountrycode2 {
            get {
                return ResourceManager.GetString("pleaseenterthecountrycode2", resourceCulture);
            }
        }
        
        internal static string pleaseentertheemailaddress {
            get {
                return ResourceManager.GetString("pleaseentertheemailaddress", resourceCulture);
            }
        }
        
        internal static string pleaseentertheemailaddress1 {
            get {
                return ResourceManager.GetString("pleaseentertheemailaddress1", resourceCulture);
            }
        }
        
        internal static string pleaseentertheemailaddress2 {
            get {
                return ResourceManager.GetString("pleaseentertheemailaddress2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthefilename {
            get {
                return ResourceManager.GetString("pleaseenterthefilename", resourceCulture);
            }
        }
        
        internal static string pleaseenterthefilename1 {
            get {
                return ResourceManager.GetString("pleaseenterthefilename1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthefilename2 {
            get {
                return ResourceManager.GetString("pleaseenterthefilename2", resourceCulture);
            }
        }
        
        internal static string pleaseentertheiedname {
            get {
                return ResourceManager.GetString("pleaseentertheiedname", resourceCulture);
            }
        }
        
        internal static string pleaseentertheiedname1 {
            get {
                return ResourceManager.GetString("pleaseentertheiedname1", resourceCulture);
            }
        }
        
        internal static string pleaseentertheiedname2 {
            get {
                return ResourceManager.GetString("pleaseentertheiedname2", resourceCulture);
            }
        }
        
        internal static string pleaseentertheorganization {
            get {
                return ResourceManager.GetString("pleaseentertheorganization", resourceCulture);
            }
        }
        
        internal static string pleaseentertheorganization1 {
            get {
                return ResourceManager.GetString("pleaseentertheorganization1", resourceCulture);
            }
        }
        
        internal static string pleaseentertheorganization2 {
            get {
                return ResourceManager.GetString("pleaseentertheorganization2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthescalevaluebetween0and16777215 {
            get {
                return ResourceManager.GetString("pleaseenterthescalevaluebetween0and16777215", resourceCulture);
            }
        }
        
        internal static string pleaseenterthescalevaluebetween0and167772151 {
            get {
                return ResourceManager.GetString("pleaseenterthescalevaluebetween0and167772151", resourceCulture);
            }
        }
        
        internal static string pleaseenterthescalevaluebetween0and167772152 {
            get {
                return ResourceManager.GetString("pleaseenterthescalevaluebetween0and167772152", resourceCulture);
            }
        }
        
        internal static string pleaseenterthescalevaluebetween8388607and8388607 {
            get {
                return ResourceManager.GetString("pleaseenterthescalevaluebetween8388607and8388607", resourceCulture);
            }
        }
        
        internal static string pleaseenterthescalevaluebetween8388607and83886071 {
            get {
                return ResourceManager.GetString("pleaseenterthescalevaluebetween8388607and83886071", resourceCulture);
            }
        }
        
        internal static string pleaseenterthescalevaluebetween8388607and83886072 {
            get {
                return ResourceManager.GetString("pleaseenterthescalevaluebetween8388607and83886072", resourceCulture);
            }
        }
        
        internal static string pleaseenterthestateprovince {
            get {
                return ResourceManager.GetString("pleaseenterthestateprovince", resourceCulture);
            }
        }
        
        internal static string pleaseenterthestateprovince1 {
            get {
                return ResourceManager.GetString("pleaseenterthestateprovince1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthestateprovince2 {
            get {
                return ResourceManager.GetString("pleaseenterthestateprovince2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthetext {
            get {
                return ResourceManager.GetString("pleaseenterthetext", resourceCulture);
            }
        }
        
        internal static string pleaseenterthetext1 {
            get {
                return ResourceManager.GetString("pleaseenterthetext1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthetext2 {
            get {
                return ResourceManager.GetString("pleaseenterthetext2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthetextascnro {
            get {
                return ResourceManager.GetString("pleaseenterthetextascnro", resourceCulture);
            }
        }
        
        internal static string pleaseenterthetextascnro1 {
            get {
                return ResourceManager.GetString("pleaseenterthetextascnro1", resourceCulture);
            }
        }
        
        internal static string pleaseenterthetextascnro2 {
            get {
                return ResourceManager.GetString("pleaseenterthetextascnro2", resourceCulture);
            }
        }
        
        internal static string pleaseenterthevalueoftypeattributeforthepreviousxmltagname {
            get {
                return ResourceManager.GetString("pleaseenterthevalueoftypeattributeforthepreviousxmltagname", resourceCulture);
            }
        }
        
        internal static string pleaseenterthevalueoftypeattributeforthepreviousxmltagname1 {
            get {
                return ResourceManager.GetString("pleaseenterthevalueoftypeattributeforthepreviousxmltagname1", resourceCulture);
            }
        }
        
        internal static string pleaseenterusername {
            get {
                return ResourceManager.GetString("pleaseenterusername", resourceCulture);
            }
        }
        
        internal static string pleaseenterusername1 {
            get {
                return ResourceManager.GetString("pleaseenterusername1", resourceCulture);
            }
        }
        
        internal static string pleaseenterusername2 {
            get {
                return ResourceManager.GetString("pleaseenterusername2", resourceCulture);
            }
        }
        
        internal static string pleasefillthe {
            get {
                return ResourceManager.GetString("pleasefillthe", resourceCulture);
            }
        }
        
        internal static string pleasefillthe1 {
            get {
                return ResourceManager.GetString("pleasefillthe1", resourceCulture);
            }
        }
        
        internal static string pleasefillthe2 {
            get {
                return ResourceManager.GetString("pleasefillthe2", resourceCulture);
            }
        }
        
        internal static string pleasemakesurethedialupparametersenabledissupportedinthegateway {
            get {
                return ResourceManager.GetString("pleasemakesurethedialupparametersenabledissupportedinthegateway", resourceCulture);
            }
        }
        
        internal static string pleasemakesurethedialupparametersenabledissupportedinthegateway1 {
            get {
                return ResourceManager.GetString("pleasemakesurethedialupparametersenabledissupportedinthegateway1", resourceCulture);
            }
        }
        
        internal static string pleasemakesurethedialupparametersenabledissupportedinthegateway2 {
            get {
                return ResourceManager.GetString("pleasemakesurethedialupparametersenabledissupportedinthegateway2", resourceCulture);
            }
        }
        
        internal static string pleasemodifytheconfigurationaccordingly {
            get {
                return ResourceManager.GetString("pleasemodifytheconfigurationaccordingly", resourceCulture);
            }
        }
        
        internal static string pleasemodifytheconfigurationaccordingly1 {
            get {
                return ResourceManager.GetString("pleasemodifytheconfigurationaccordingly1", resourceCulture);
            }
        }
        
        internal static string pleasemodifytheconfigurationaccordingly2 {
            get {
                return ResourceManager.GetString("pleasemodifytheconfigurationaccordingly2", resourceCulture);
            }
        }
        
        internal static string pleaseprovideavalidcommonname {
            get {
                return ResourceManager.GetString("pleaseprovideavalidcommonname", resourceCulture);
            }
        }
        
        internal static string pleaseprovideavalidcommonname1 {
            get {
                return ResourceManager.GetString("pleaseprovideavalidcommonname1", resourceCulture);
            }
        }
        
        internal static string pleaseprovideavalidcommonname2 {
            get {
                return ResourceManager.GetString("pleaseprovideavalidcommonname2", resourceCulture);
            }
        }
        
        internal static string pleaseprovideavalidpassword {
            get {
                return ResourceManager.GetString("pleaseprovideavalidpassword", resourceCulture);
            }
        }
        
        internal static string pleaseprovideavalidpassword1 {
            get {
                return ResourceManager.GetString("pleaseprovideavalidpassword1", resourceCulture);
            }
        }
        
        internal static string pleaseprovideavalidpassword2 {
            get {
                return ResourceManager.GetString("pleaseprovideavalidpassword2", resourceCulture);
            }
        }
        
        internal static string pleasereconfigure {
            get {
                return ResourceManager.GetString("pleasereconfigure", resourceCulture);
            }
        }
        
        internal static string pleasereconfigure1 {
            get {
                return ResourceManager.GetString("pleasereconfigure1", resourceCulture);
            }
        }
        
        internal static string pleasereconfigure2 {
            get {
                return ResourceManager.GetString("pleasereconfigure2", resourceCulture);
            }
        }
        
        internal static string pleasereconfigurethenoofserialports {
            get {
                return ResourceManager.GetString("pleasereconfigurethenoofserialports", resourceCulture);
            }
        }
        
        internal static string pleasereconfigurethenoofserialports1 {
            get {
                return ResourceManager.GetString("pleasereconfigurethenoofserialports1", resourceCulture);
            }
        }
        
        internal static string pleasereconfigurethenoofserialports2 {
            get {
                return ResourceManager.GetString("pleasereconfigurethenoofserialports2", resourceCulture);
            }
        }
        
        internal static string pleaseremoveallthedatasetelementsfrom {
            get {
                return ResourceManager.GetString("pleaseremoveallthedatasetelementsfrom", resourceCulture);
            }
        }
        
        internal static string pleaseremoveallthedatasetelementsfrom1 {
            get {
                return ResourceManager.GetString("pleaseremoveallthedatasetelementsfrom1", resourceCulture);
            }
        }
        
        internal static string pleaseremoveallthedatasetelementsfrom2 {
            get {
                return ResourceManager.GetString("pleaseremoveallthedatasetelementsfrom2", resourceCulture);
            }
        }
        
        internal static string pleaseretrieveconfiguratiionfile {
            get {
                return ResourceManager.GetString("pleaseretrieveconfiguratiionfile", resourceCulture);
            }
        }
        
        internal static string pleaseretrieveconfiguratiionfile1 {
            get {
                return ResourceManager.GetString("pleaseretrieveconfiguratiionfile1", resourceCulture);
            }
        }
        
        internal static string pleaseretrieveconfiguratiionfile2 {
            get {
                return ResourceManager.GetString("pleaseretrieveconfiguratiionfile2", resourceCulture);
            }
        }
        
        internal static string pleaseselect {
            get {
                return ResourceManager.GetString("pleaseselect", resourceCulture);
            }
        }
        
        internal static string pleaseselect1 {
            get {
                return ResourceManager.GetString("pleaseselect1", resourceCulture);
            }
        }
        
        internal static string pleaseselect2 {
            get {
                return ResourceManager.GetString("pleaseselect2", resourceCulture);
            }
        }
        
        internal static string pleaseselectacellorrowtodelete {
            get {
                return ResourceManager.GetString("pleaseselectacellorrowtodelete", resourceCulture);
            }
        }
        
        internal static string pleaseselectacellorrowtodelete1 {
            get {
                return ResourceManager.GetString("pleaseselectacellorrowtodelete1", resourceCulture);
            }
        }
        
        internal static string pleaseselectacellorrowtoreorder {
            get {
                return ResourceManager.GetString("pleaseselectacellorrowtoreorder", resourceCulture);
            }
        }
        
        internal static string pleaseselectacellorrowtoreorder1 {
            get {
                return ResourceManager.GetString("pleaseselectacellorrowtoreorder1", resourceCulture);
            }
        }
        
        internal static string pleaseselectachannel {
            get {
                return ResourceManager.GetString("pleaseselectachannel", resourceCulture);
            }
        }
        
        internal static string pleaseselectachannel1 {
            get {
                return ResourceManager.GetString("pleaseselectachannel1", resourceCulture);
            }
        }
        
        internal static string pleaseselectachannel2 {
            get {
                return ResourceManager.GetString("pleaseselectachannel2", resourceCulture);
            }
        }
        
        internal static string pleaseselectacustomprotoclfirmware {
            get {
                return ResourceManager.GetString("pleaseselectacustomprotoclfirmware", resourceCulture);
            }
        }
        
        internal static string pleaseselectacustomprotoclfirmware1 {
            get {
                return ResourceManager.GetString("pleaseselectacustomprotoclfirmware1", resourceCulture);
            }
        }
        
        internal static string pleaseselectadatafilefor {
            get {
                return ResourceManager.GetString("pleaseselectadatafilefor", resourceCulture);
            }
        }
        
        internal static string pleaseselectadatafilefor1 {
            get {
                return ResourceManager.GetString("pleaseselectadatafilefor1", resourceCulture);
            }
        }
        
        internal static string pleaseselectadatafilefor2 {
            get {
                return ResourceManager.GetString("pleaseselectadatafilefor2", resourceCulture);
            }
        }
        
        internal static string pleaseselectadefaultfilelocation {
            get {
                return ResourceManager.GetString("pleaseselectadefaultfilelocation", resourceCulture);
            }
        }
        
        internal static string pleaseselectadestinationnode {
            get {
                return ResourceManager.GetString("pleaseselectadestinationnode", resourceCulture);
            }
        }
        
        internal static string pleaseselectadestinationnode1 {
            get {
                return ResourceManager.GetString("pleaseselectadestinationnode1", resourceCulture);
            }
        }
        
        internal static string pleaseselectadestinationnode2 {
            get {
                return ResourceManager.GetString("pleaseselectadestinationnode2", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevice {
            get {
                return ResourceManager.GetString("pleaseselectadevice", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevice1 {
            get {
                return ResourceManager.GetString("pleaseselectadevice1", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevice2 {
            get {
                return ResourceManager.GetString("pleaseselectadevice2", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicemodeltowhichyouwanttoupdate {
            get {
                return ResourceManager.GetString("pleaseselectadevicemodeltowhichyouwanttoupdate", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicemodeltowhichyouwanttoupdate1 {
            get {
                return ResourceManager.GetString("pleaseselectadevicemodeltowhichyouwanttoupdate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicemodeltowhichyouwanttoupdate2 {
            get {
                return ResourceManager.GetString("pleaseselectadevicemodeltowhichyouwanttoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicetoupdate {
            get {
                return ResourceManager.GetString("pleaseselectadevicetoupdate", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicetoupdate1 {
            get {
                return ResourceManager.GetString("pleaseselectadevicetoupdate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicetoupdate2 {
            get {
                return ResourceManager.GetString("pleaseselectadevicetoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicetowhichyouwanttoupdate {
            get {
                return ResourceManager.GetString("pleaseselectadevicetowhichyouwanttoupdate", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicetowhichyouwanttoupdate1 {
            get {
                return ResourceManager.GetString("pleaseselectadevicetowhichyouwanttoupdate1", resourceCulture);
            }
        }
        
        internal static string pleaseselectadevicetowhichyouwanttoupdate2 {
            get {
                return ResourceManager.GetString("pleaseselectadevicetowhichyouwanttoupdate2", resourceCulture);
            }
        }
        
        internal static string pleaseselectalanguagetoruntheapplication {
            get {
                return ResourceManager.GetString("pleaseselectalanguagetoruntheapplication", resourceCulture);
            }
        }
        
        internal static string pleaseselectalanguagetoruntheapplication1 {
            get {
                return ResourceManager.GetString("pleaseselectalanguagetoruntheapplication1", resourceCulture);
            }
        }
        
        internal static string pleaseselectalanguagetoruntheapplication2 {
            get {
                return ResourceManager.GetString("pleaseselectalanguagetoruntheapplication2", resourceCulture);
            }
        }
        
        internal static string pleaseselectalog {
            get {
                return ResourceManager.GetString("pleaseselectalog", resourceCulture);
            }
        }
        
        internal static string pleaseselectalog1 {
            get {
                return ResourceManager.GetString("pleaseselectalog1", resourceCulture);
            }
        }
        
        internal static string pleaseselectalog2 {
            get {
                return ResourceManager.GetString("pleaseselectalog2", resourceCulture);
            }
        }
        
        internal static string pleaseselectamasternode {
            get {
                return ResourceManager.GetString("pleaseselectamasternode", resourceCulture);
            }
        }
        
        internal static string pleaseselectamasternode1 {
            get {
                return ResourceManager.GetString("pleaseselectamasternode1", resourceCulture);
            }
        }
        
        internal static string pleaseselectamasternode2 {
            get {
                return ResourceManager.GetString("pleaseselectamasternode2", resourceCulture);
            }
        }
        
        internal static string pleaseselectamodelname {
            get {
                return ResourceManager.GetString("pleaseselectamodelname", resourceCulture);
            }
        }
        
        internal static string pleaseselectamodelname1 {
            get {
                return ResourceManager.GetString("pleaseselectamodelname1", resourceCulture);
            }
        }
        
        internal static string pleaseselectamodelname2 {
            get {
                return ResourceManager.GetString("pleaseselectamodelname2", resourceCulture);
            }
        }
        
        internal static string pleaseselectansclfilefor {
            get {
                return ResourceManager.GetString("pleaseselectansclfilefor", resourceCulture);
            }
        }
        
        internal static string pleaseselectansclfilefor1 {
            get {
                return ResourceManager.GetString("pleaseselectansclfilefor1", resourceCulture);
            }
        }
        
        internal static string pleaseselectansclfilefor11 {
            get {
                return ResourceManager.GetString("pleaseselectansclfilefor11", resourceCulture);
            }
        }
        
        internal static string pleaseselectansclfilefor12 {
            get {
                return ResourceManager.GetString("pleaseselectansclfilefor12", resourceCulture);
            }
        }
        
        internal static string pleaseselectansclfilefor2 {
            get {
                return ResourceManager.GetString("pleaseselectansclfilefor2", resourceCulture);
            }
        }
        
        internal static string pleaseselectansclfilefor3 {
            get {
                return ResourceManager.GetString("pleaseselectansclfilefor3", resourceCulture);
            }
        }
        
        internal static string pleaseselectanupdatepackage {
            get {
                return ResourceManager.GetString("pleaseselectanupdatepackage", resourceCulture);
            }
        }
        
        internal static string pleaseselectanupdatepackage1 {
            get {
                return ResourceManager.GetString("pleaseselectanupdatepackage1", resourceCulture);
            }
        }
        
        internal static string pleaseselectanupdatepackage2 {
            get {
                return ResourceManager.GetString("pleaseselectanupdatepackage2", resourceCulture);
            }
        }
        
        internal static string pleaseselectanypmufromthelist {
            get {
                return ResourceManager.GetString("pleaseselectanypmufromthelist", resourceCulture);
            }
        }
        
        internal static string pleaseselectanypmufromthelist1 {
            get {
                return ResourceManager.GetString("pleaseselectanypmufromthelist1", resourceCulture);
            }
        }
        
        internal static string pleaseselectanypmufromthelist2 {
            get {
                return ResourceManager.GetString("pleaseselectanypmufromthelist2", resourceCulture);
            }
        }
        
        internal static string pleaseselectanyreferencepmufromthelist {
            get {
                return ResourceManager.GetString("pleaseselectanyreferencepmufromthelist", resourceCulture);
            }
        }
        
        internal static string pleaseselectanyreferencepmufromthelist1 {
            get {
                return ResourceManager.GetString("pleaseselectanyreferencepmufromthelist1", resourceCulture);
            }
        }
        
        internal static string pleaseselectanyreferencepmufromthelist2 {
            get {
                return ResourceManager.GetString("pleaseselectanyreferencepmufromthelist2", resourceCulture);
            }
        }
        
        internal static string pleaseselectanyreferencepmumeasurementfromthelist {
            get {
                return ResourceManager.GetString("pleaseselectanyreferencepmumeasurementfromthelist", resourceCulture);
            }
        }
        
        internal static string pleaseselectanyreferencepmumeasurementfromthelist1 {
            get {
                return ResourceManager.GetString("pleaseselectanyreferencepmumeasurementfromthelist1", resourceCulture);
            }
        }
        
        internal static string pleaseselectanyreferencepmumeasurementfromthelist2 {
            get {
                return ResourceManager.GetString("pleaseselectanyreferencepmumeasurementfromthelist2", resourceCulture);
            }
        }
        
        internal static string pleaseselectanytwointerfaces {
            get {
                return ResourceManager.GetString("pleaseselectanytwointerfaces", resourceCulture);
            }
        }
        
        internal static string pleaseselectanytwointerfaces1 {
            get {
                return ResourceManager.GetString("pleaseselectanytwointerfaces1", resourceCulture);
            }
        }
        
        internal static string pleaseselectanytwointerfaces2 {
            get {
                return ResourceManager.GetString("pleaseselectanytwointerfaces2", resourceCulture);
            }
        }
        
        internal static string pleaseselectapagetype {
            get {
                return ResourceManager.GetString("pleaseselectapagetype", resourceCulture);
            }
        }
        
        internal static string pleaseselectapagetype1 {
            get {
                return ResourceManager.GetString("pleaseselectapagetype1", resourceCulture);
            }
        }
        
        internal static string pleaseselectapagetype2 {
            get {
                return ResourceManager.GetString("pleaseselectapagetype2", resourceCulture);
            }
        }
        
        internal static string pleaseselectapagetypefromthelist {
            get {
                return ResourceManager.GetString("pleaseselectapagetypefromthelist", resourceCulture);
            }
        }
        
        internal static string pleaseselectapagetypefromthelist1 {
            get {
                return ResourceManager.GetString("pleaseselectapagetypefromthelist1", resourceCulture);
            }
        }
        
        internal static string pleaseselectapagetypefromthelist2 {
            get {
                return ResourceManager.GetString("pleaseselectapagetypefromthelist2", resourceCulture);
            }
        }
        
        internal static string pleaseselectapriority {
            get {
                return ResourceManager.GetString("pleaseselectapriority", resourceCulture);
            }
        }
        
        internal static string pleaseselectapriority1 {
            get {
                return ResourceManager.GetString("pleaseselectapriority1", resourceCulture);
            }
        }
        
        internal static string pleaseselectapriority2 {
            get {
                return ResourceManager.GetString("pleaseselectapriority2", resourceCulture);
            }
        }
        
        internal static string pleaseselectaprotocoltoexport {
            get {
                return ResourceManager.GetString("pleaseselectaprotocoltoexport", resourceCulture);
            }
        }
        
        internal static string pleaseselectaprotocoltoexport1 {
            get {
                return ResourceManager.GetString("pleaseselectaprotocoltoexport1", resourceCulture);
            }
        }
        
        internal static string pleaseselectaseries {
            get {
                return ResourceManager.GetString("pleaseselectaseries", resourceCulture);
            }
        }
        
        internal static string pleaseselectaseries1 {
            get {
                return ResourceManager.GetString("pleaseselectaseries1", resourceCulture);
            }
        }
        
        internal static string pleaseselectaseries2 {
            get {
                return ResourceManager.GetString("pleaseselectaseries2", resourceCulture);
            }
        }
        
        internal static string pleaseselectaseriesandmodelname {
            get {
                return ResourceManager.GetString("pleaseselectaseriesandmodelname", resourceCulture);
            }
        }
        
        internal static string pleaseselectaseriesandmodelname1 {
            get {
                return ResourceManager.GetString("pleaseselectaseriesandmodelname1", resourceCulture);
            }
        }
        
        internal static string pleaseselectaseriesandmodelname2 {
            get {
                return ResourceManager.GetString("pleaseselectaseriesandmodelname2", resourceCulture);
            }
        }
        
        internal static string pleaseselectatemplatefromthelist {
            get {
                return ResourceManager.GetString("pleaseselectatemplatefromthelist", resourceCulture);
            }
        }
        
        internal static string pleaseselectatemplatefromthelist1 {
            get {
                return ResourceManager.GetString("pleaseselectatemplatefromthelist1", resourceCulture);
            }
        }
        
        internal static string pleaseselectatemplatefromthelist2 {
            get {
                return ResourceManager.GetString("pleaseselectatemplatefromthelist2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidfile {
            get {
                return ResourceManager.GetString("pleaseselectavalidfile", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidfile1 {
            get {
                return ResourceManager.GetString("pleaseselectavalidfile1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidfile2 {
            get {
                return ResourceManager.GetString("pleaseselectavalidfile2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidfolderpath {
            get {
                return ResourceManager.GetString("pleaseselectavalidfolderpath", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidfolderpath1 {
            get {
                return ResourceManager.GetString("pleaseselectavalidfolderpath1", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidfolderpath2 {
            get {
                return ResourceManager.GetString("pleaseselectavalidfolderpath2", resourceCulture);
            }
        }
        
        internal static string pleaseselectavalidtimeduration {
            get {
                return ResourceManager.GetString("pleaseselectavalidtimeduration", resourceCulture);
            }
        }
    }
}
