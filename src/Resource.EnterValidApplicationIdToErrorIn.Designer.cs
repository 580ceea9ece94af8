namespace EasyConnect {
    /// <summary>
    ///  Defines strongly typed localized string values. 
    /// </summary>
    internal partial class Resource {
        
        /// <summary>
        /// Each getter looks up the string at the moment it is read and does not cache it. A
        /// culture change therefore shows up on the next read. The text comes from the resource
        /// whose key matches the literal passed to GetString, not from the property name.
        /// </summary>
        internal static string enteravalidapplicationid1 {
            // The key literal must match the resource entry exactly, since ResourceManager keys
            // are case-sensitive by default. If the entry is missing from every culture, GetString
            // returns null rather than throwing, so callers that show this text would display
            // nothing.
            get { return ResourceManager.GetString("enteravalidapplicationid1", resourceCulture); }
        }
        
        /// <summary>
        /// The numbered suffixes 1 and 2 are separate resource keys, each with its own text. A
        /// lookup for one never falls back to another, so renaming or removing one of a family
        /// leaves the other members unchanged.
        /// </summary>
        internal static string enteravalidapplicationid2 {
            // When resourceCulture is null, GetString uses the current UI culture of the calling
            // thread. The text can then differ between threads with different UI cultures.
            get { return ResourceManager.GetString("enteravalidapplicationid2", resourceCulture); }
        }
        
        internal static string enteravalidclientname {
            get { return ResourceManager.GetString("enteravalidclientname", resourceCulture); }
        }
        
        internal static string enteravalidclientname1 {
            get { return ResourceManager.GetString("enteravalidclientname1", resourceCulture); }
        }
        
        internal static string enteravalidclientname2 {
            get { return ResourceManager.GetString("enteravalidclientname2", resourceCulture); }
        }
        
        internal static string enteravalidconfigurationrevision {
            get { return ResourceManager.GetString("enteravalidconfigurationrevision", resourceCulture); }
        }
        
        internal static string enteravalidconfigurationrevision1 {
            get { return ResourceManager.GetString("enteravalidconfigurationrevision1", resourceCulture); }
        }
        
        internal static string enteravalidconfigurationrevision2 {
            get { return ResourceManager.GetString("enteravalidconfigurationrevision2", resourceCulture); }
        }
        
        internal static string enteravaliddatasetname {
            get { return ResourceManager.GetString("enteravaliddatasetname", resourceCulture); }
        }
        
        internal static string enteravaliddatasetname1 {
            get { return ResourceManager.GetString("enteravaliddatasetname1", resourceCulture); }
        }
        
        internal static string enteravaliddatasetname2 {
            get { return ResourceManager.GetString("enteravaliddatasetname2", resourceCulture); }
        }
        
        internal static string enteravaliddatatag {
            get { return ResourceManager.GetString("enteravaliddatatag", resourceCulture); }
        }
        
        internal static string enteravaliddatatag1 {
            get { return ResourceManager.GetString("enteravaliddatatag1", resourceCulture); }
        }
        
        internal static string enteravaliddatatag2 {
            get { return ResourceManager.GetString("enteravaliddatatag2", resourceCulture); }
        }
        
        internal static string enteravaliddefaultgateway {
            get { return ResourceManager.GetString("enteravaliddefaultgateway", resourceCulture); }
        }
        
        internal static string enteravaliddefaultgateway1 {
            get { return ResourceManager.GetString("enteravaliddefaultgateway1", resourceCulture); }
        }
        
        internal static string enteravaliddefaultgateway2 {
            get { return ResourceManager.GetString("enteravaliddefaultgateway2", resourceCulture); }
        }
        
        /// <summary>
        /// The property name is flattened from the message wording. Any characters the message
        /// lists are not part of the identifier, so the allowed set can be read only from the
        /// resource text.
        /// </summary>
        internal static string enteravaliddevicenamespecialcharacterslikeareonlysupported {
            get { return ResourceManager.GetString("enteravaliddevicenamespecialcharacterslikeareonlysupported", resourceCulture); }
        }
        
        internal static string enteravaliddevicenamespecialcharacterslikeareonlysupported1 {
            get { return ResourceManager.GetString("enteravaliddevicenamespecialcharacterslikeareonlysupported1", resourceCulture); }
        }
        
        internal static string enteravaliddevicenamespecialcharacterslikeareonlysupported2 {
            get { return ResourceManager.GetString("enteravaliddevicenamespecialcharacterslikeareonlysupported2", resourceCulture); }
        }
        
        internal static string enteravalidemailaddress {
            get { return ResourceManager.GetString("enteravalidemailaddress", resourceCulture); }
        }
        
        internal static string enteravalidemailaddress1 {
            get { return ResourceManager.GetString("enteravalidemailaddress1", resourceCulture); }
        }
        
        internal static string enteravalidemailaddress2 {
            get { return ResourceManager.GetString("enteravalidemailaddress2", resourceCulture); }
        }
        
        /// <summary>
        /// The trailing "for" suggests this text is completed with the name of a field. This getter
        /// does no formatting, so any joining or String.Format placeholders are up to the caller.
        /// </summary>
        internal static string enteravalidentryfor {
            get { return ResourceManager.GetString("enteravalidentryfor", resourceCulture); }
        }
        
        internal static string enteravalidentryfor1 {
            get { return ResourceManager.GetString("enteravalidentryfor1", resourceCulture); }
        }
        
        internal static string enteravalidentryfor2 {
            get { return ResourceManager.GetString("enteravalidentryfor2", resourceCulture); }
        }
        
        internal static string enteravalidfilename {
            get { return ResourceManager.GetString("enteravalidfilename", resourceCulture); }
        }
        
        internal static string enteravalidfilename1 {
            get { return ResourceManager.GetString("enteravalidfilename1", resourceCulture); }
        }
        
        internal static string enteravalidfilename2 {
            get { return ResourceManager.GetString("enteravalidfilename2", resourceCulture); }
        }
        
        internal static string enteravalidgatewayaddressfor {
            get { return ResourceManager.GetString("enteravalidgatewayaddressfor", resourceCulture); }
        }
        
        internal static string enteravalidgatewayaddressfor1 {
            get { return ResourceManager.GetString("enteravalidgatewayaddressfor1", resourceCulture); }
        }
        
        internal static string enteravalidgatewayaddressfor2 {
            get { return ResourceManager.GetString("enteravalidgatewayaddressfor2", resourceCulture); }
        }
        
        internal static string enteravalidgcbname {
            get { return ResourceManager.GetString("enteravalidgcbname", resourceCulture); }
        }
        
        internal static string enteravalidgcbname1 {
            get { return ResourceManager.GetString("enteravalidgcbname1", resourceCulture); }
        }
        
        internal static string enteravalidgcbname2 {
            get { return ResourceManager.GetString("enteravalidgcbname2", resourceCulture); }
        }
        
        internal static string enteravalidipaddress {
            get { return ResourceManager.GetString("enteravalidipaddress", resourceCulture); }
        }
        
        internal static string enteravalidipaddress1 {
            get { return ResourceManager.GetString("enteravalidipaddress1", resourceCulture); }
        }
        
        internal static string enteravalidipaddress2 {
            get { return ResourceManager.GetString("enteravalidipaddress2", resourceCulture); }
        }
        
        internal static string enteravalidipaddressfor {
            get { return ResourceManager.GetString("enteravalidipaddressfor", resourceCulture); }
        }
        
        internal static string enteravalidipaddressfor1 {
            get { return ResourceManager.GetString("enteravalidipaddressfor1", resourceCulture); }
        }
        
        internal static string enteravalidipaddressfor2 {
            get { return ResourceManager.GetString("enteravalidipaddressfor2", resourceCulture); }
        }
        
        internal static string enteravalidipaddressforthedevice {
            get { return ResourceManager.GetString("enteravalidipaddressforthedevice", resourceCulture); }
        }
        
        internal static string enteravalidipaddressforthedevice1 {
            get { return ResourceManager.GetString("enteravalidipaddressforthedevice1", resourceCulture); }
        }
        
        internal static string enteravalidipaddressforthedevice2 {
            get { return ResourceManager.GetString("enteravalidipaddressforthedevice2", resourceCulture); }
        }
        
        internal static string enteravalidipaddresstoconnect {
            get { return ResourceManager.GetString("enteravalidipaddresstoconnect", resourceCulture); }
        }
        
        internal static string enteravalidipaddresstoconnect1 {
            get { return ResourceManager.GetString("enteravalidipaddresstoconnect1", resourceCulture); }
        }
        
        internal static string enteravalidipaddresstoconnect2 {
            get { return ResourceManager.GetString("enteravalidipaddresstoconnect2", resourceCulture); }
        }
        
        internal static string enteravalidldeviceinstance {
            get { return ResourceManager.GetString("enteravalidldeviceinstance", resourceCulture); }
        }
        
        internal static string enteravalidldeviceinstance1 {
            get { return ResourceManager.GetString("enteravalidldeviceinstance1", resourceCulture); }
        }
        
        internal static string enteravalidldeviceinstance2 {
            get { return ResourceManager.GetString("enteravalidldeviceinstance2", resourceCulture); }
        }
        
        internal static string enteravalidlocalportnumber {
            get { return ResourceManager.GetString("enteravalidlocalportnumber", resourceCulture); }
        }
        
        internal static string enteravalidlocalportnumber1 {
            get { return ResourceManager.GetString("enteravalidlocalportnumber1", resourceCulture); }
        }
        
        internal static string enteravalidlocalportnumber2 {
            get { return ResourceManager.GetString("enteravalidlocalportnumber2", resourceCulture); }
        }
        
        internal static string enteravalidlogicexpression {
            get { return ResourceManager.GetString("enteravalidlogicexpression", resourceCulture); }
        }
        
        internal static string enteravalidlogicexpression1 {
            get { return ResourceManager.GetString("enteravalidlogicexpression1", resourceCulture); }
        }
        
        internal static string enteravalidlogicexpression2 {
            get { return ResourceManager.GetString("enteravalidlogicexpression2", resourceCulture); }
        }
        
        internal static string enteravalidmacaddress {
            get { return ResourceManager.GetString("enteravalidmacaddress", resourceCulture); }
        }
        
        internal static string enteravalidmacaddress1 {
            get { return ResourceManager.GetString("enteravalidmacaddress1", resourceCulture); }
        }
        
        internal static string enteravalidmacaddress2 {
            get { return ResourceManager.GetString("enteravalidmacaddress2", resourceCulture); }
        }
        
        internal static string enteravalidname {
            get { return ResourceManager.GetString("enteravalidname", resourceCulture); }
        }
        
        internal static string enteravalidname1 {
            get { return ResourceManager.GetString("enteravalidname1", resourceCulture); }
        }
        
        internal static string enteravalidname2 {
            get { return ResourceManager.GetString("enteravalidname2", resourceCulture); }
        }
        
        internal static string enteravalidnamefor {
            get { return ResourceManager.GetString("enteravalidnamefor", resourceCulture); }
        }
        
        internal static string enteravalidnamefor1 {
            get { return ResourceManager.GetString("enteravalidnamefor1", resourceCulture); }
        }
        
        internal static string enteravalidnamefor2 {
            get { return ResourceManager.GetString("enteravalidnamefor2", resourceCulture); }
        }
        
        internal static string enteravalidport {
            get { return ResourceManager.GetString("enteravalidport", resourceCulture); }
        }
        
        internal static string enteravalidport1 {
            get { return ResourceManager.GetString("enteravalidport1", resourceCulture); }
        }
        
        internal static string enteravalidport2 {
            get { return ResourceManager.GetString("enteravalidport2", resourceCulture); }
        }
        
        internal static string enteravalidportnumber {
            get { return ResourceManager.GetString("enteravalidportnumber", resourceCulture); }
        }
        
        internal static string enteravalidportnumber1 {
            get { return ResourceManager.GetString("enteravalidportnumber1", resourceCulture); }
        }
        
        internal static string enteravalidportnumber2 {
            get { return ResourceManager.GetString("enteravalidportnumber2", resourceCulture); }
        }
        
        internal static string enteravalidserverlanwanip {
            get { return ResourceManager.GetString("enteravalidserverlanwanip", resourceCulture); }
        }
        
        internal static string enteravalidserverlanwanip1 {
            get { return ResourceManager.GetString("enteravalidserverlanwanip1", resourceCulture); }
        }
        
        internal static string enteravalidserverlanwanip2 {
            get { return ResourceManager.GetString("enteravalidserverlanwanip2", resourceCulture); }
        }
        
        internal static string enteravalidservicenumber {
            get { return ResourceManager.GetString("enteravalidservicenumber", resourceCulture); }
        }
        
        internal static string enteravalidservicenumber1 {
            get { return ResourceManager.GetString("enteravalidservicenumber1", resourceCulture); }
        }
        
        internal static string enteravalidservicenumber2 {
            get { return ResourceManager.GetString("enteravalidservicenumber2", resourceCulture); }
        }
        
        internal static string enteravalidstring {
            get { return ResourceManager.GetString("enteravalidstring", resourceCulture); }
        }
        
        internal static string enteravalidstring1 {
            get { return ResourceManager.GetString("enteravalidstring1", resourceCulture); }
        }
        
        internal static string enteravalidstring2 {
            get { return ResourceManager.GetString("enteravalidstring2", resourceCulture); }
        }
        
        /// <summary>
        /// The limit of 50 in this name is only a label. The getter enforces no length; any check
        /// on input length lives wherever this message is shown.
        /// </summary>
        internal static string enteravalidstringwithmaximum50characters {
            get { return ResourceManager.GetString("enteravalidstringwithmaximum50characters", resourceCulture); }
        }
        
        internal static string enteravalidstringwithmaximum50characters1 {
            get { return ResourceManager.GetString("enteravalidstringwithmaximum50characters1", resourceCulture); }
        }
        
        internal static string enteravalidstringwithmaximum50characters2 {
            get { return ResourceManager.GetString("enteravalidstringwithmaximum50characters2", resourceCulture); }
        }
        
        internal static string enteravalidsubnetaddress {
            get { return ResourceManager.GetString("enteravalidsubnetaddress", resourceCulture); }
        }
        
        internal static string enteravalidsubnetaddress1 {
            get { return ResourceManager.GetString("enteravalidsubnetaddress1", resourceCulture); }
        }
        
        internal static string enteravalidsubnetaddress2 {
            get { return ResourceManager.GetString("enteravalidsubnetaddress2", resourceCulture); }
        }
        
        internal static string enteravalidsubnetaddressfor {
            get { return ResourceManager.GetString("enteravalidsubnetaddressfor", resourceCulture); }
        }
        
        internal static string enteravalidsubnetaddressfor1 {
            get { return ResourceManager.GetString("enteravalidsubnetaddressfor1", resourceCulture); }
        }
        
        internal static string enteravalidsubnetaddressfor2 {
            get { return ResourceManager.GetString("enteravalidsubnetaddressfor2", resourceCulture); }
        }
        
        internal static string enteravalidtranslatedipaddress {
            get { return ResourceManager.GetString("enteravalidtranslatedipaddress", resourceCulture); }
        }
        
        internal static string enteravalidtranslatedipaddress1 {
            get { return ResourceManager.GetString("enteravalidtranslatedipaddress1", resourceCulture); }
        }
        
        internal static string enteravalidtranslatedipaddress2 {
            get { return ResourceManager.GetString("enteravalidtranslatedipaddress2", resourceCulture); }
        }
        
        internal static string enteravalidvlanid {
            get { return ResourceManager.GetString("enteravalidvlanid", resourceCulture); }
        }
        
        internal static string enteravalidvlanid1 {
            get { return ResourceManager.GetString("enteravalidvlanid1", resourceCulture); }
        }
        
        internal static string enteravalidvlanid2 {
            get { return ResourceManager.GetString("enteravalidvlanid2", resourceCulture); }
        }
        
        /// <summary>
        /// The range 0 to 31 covers 32 values, the bit indices of a 32-bit word. For example, index
        /// 31 is the top bit of 0x80000000.
        /// </summary>
        internal static string enteravaluebetween0and31 {
            get { return ResourceManager.GetString("enteravaluebetween0and31", resourceCulture); }
        }
        
        /// <summary>
        /// Here the 1 is a key suffix appended after "31", not part of the range.
        /// "enteravaluebetween0and311" is the same message family as 0 to 31, not a range ending at
        /// 311.
        /// </summary>
        internal static string enteravaluebetween0and311 {
            get { return ResourceManager.GetString("enteravaluebetween0and311", resourceCulture); }
        }
        
        internal static string enteravaluebetween0and312 {
            get { return ResourceManager.GetString("enteravaluebetween0and312", resourceCulture); }
        }
        
        /// <summary>
        /// The range 1 to 32 also covers 32 values, but it is shifted by one from the 0 to 31
        /// family. The two families have distinct keys, so they must not be swapped when picking a
        /// message.
        /// </summary>
        internal static string enteravaluebetween1and32 {
            get { return ResourceManager.GetString("enteravaluebetween1and32", resourceCulture); }
        }
        
        /// <summary>
        /// The appended suffix makes this key read like "1and321". The range is still 1 to 32; only
        /// the final digit is the variant number.
        /// </summary>
        internal static string enteravaluebetween1and321 {
            get { return ResourceManager.GetString("enteravaluebetween1and321", resourceCulture); }
        }
        
        internal static string enteravaluebetween1and322 {
            get { return ResourceManager.GetString("enteravaluebetween1and322", resourceCulture); }
        }
        
        /// <summary>
        /// 4294967295 is 2^32 - 1, the largest value of an unsigned 32-bit integer
        /// (UInt32.MaxValue). A range of 1 to that value excludes only zero.
        /// </summary>
        internal static string enteravaluebetween1and4294967295 {
            get { return ResourceManager.GetString("enteravaluebetween1and4294967295", resourceCulture); }
        }
        
        /// <summary>
        /// With the suffix, the key ends in "42949672951". The trailing 1 marks the variant, not a
        /// larger bound.
        /// </summary>
        internal static string enteravaluebetween1and42949672951 {
            get { return ResourceManager.GetString("enteravaluebetween1and42949672951", resourceCulture); }
        }
        
        internal static string enteravaluebetween1and42949672952 {
            get { return ResourceManager.GetString("enteravaluebetween1and42949672952", resourceCulture); }
        }
        
        /// <summary>
        /// The digits "230000" join the two bounds without a separator. The resource text, not the
        /// key, shows how the range is worded to the user.
        /// </summary>
        internal static string enteravaluebetween230000fordisconnectiondetectiontimeout {
            get { return ResourceManager.GetString("enteravaluebetween230000fordisconnectiondetectiontimeout", resourceCulture); }
        }
        
        internal static string enteravaluebetween230000fordisconnectiondetectiontimeout1 {
            get { return ResourceManager.GetString("enteravaluebetween230000fordisconnectiondetectiontimeout1", resourceCulture); }
        }
        
        internal static string enteravaluebetween230000fordisconnectiondetectiontimeout2 {
            get { return ResourceManager.GetString("enteravaluebetween230000fordisconnectiondetectiontimeout2", resourceCulture); }
        }
        
        internal static string enteravaluebetween230000forpinginterval {
            get { return ResourceManager.GetString("enteravaluebetween230000forpinginterval", resourceCulture); }
        }
        
        internal static string enteravaluebetween230000forpinginterval1 {
            get { return ResourceManager.GetString("enteravaluebetween230000forpinginterval1", resourceCulture); }
        }
        
        internal static string enteravaluebetween230000forpinginterval2 {
            get { return ResourceManager.GetString("enteravaluebetween230000forpinginterval2", resourceCulture); }
        }
        
        internal static string enteravaluefor {
            get { return ResourceManager.GetString("enteravaluefor", resourceCulture); }
        }
        
        internal static string enteravaluefor1 {
            get { return ResourceManager.GetString("enteravaluefor1", resourceCulture); }
        }
        
        internal static string enteravaluefor2 {
            get { return ResourceManager.GetString("enteravaluefor2", resourceCulture); }
        }
        
        internal static string enteravalueforbitpositionoperation {
            get { return ResourceManager.GetString("enteravalueforbitpositionoperation", resourceCulture); }
        }
        
        internal static string enteravalueforbitpositionoperation1 {
            get { return ResourceManager.GetString("enteravalueforbitpositionoperation1", resourceCulture); }
        }
        
        internal static string enteravalueforbitpositionoperation2 {
            get { return ResourceManager.GetString("enteravalueforbitpositionoperation2", resourceCulture); }
        }
        
        internal static string enteravalueforbitshiftoperation {
            get { return ResourceManager.GetString("enteravalueforbitshiftoperation", resourceCulture); }
        }
        
        internal static string enteravalueforbitshiftoperation1 {
            get { return ResourceManager.GetString("enteravalueforbitshiftoperation1", resourceCulture); }
        }
        
        internal static string enteravalueforbitshiftoperation2 {
            get { return ResourceManager.GetString("enteravalueforbitshiftoperation2", resourceCulture); }
        }
        
        /// <summary>
        /// The rule named here relates two inputs: timeout &gt;= 2 * ping interval. For example, a
        /// ping interval of 1000 requires a timeout of at least 2000. The getter only supplies the
        /// message; it does not check the relation.
        /// </summary>
        internal static string enteravaluefordisconnectiondetectiontimeoutatleasttwicethepinginterval {
            get { return ResourceManager.GetString("enteravaluefordisconnectiondetectiontimeoutatleasttwicethepinginterval", resourceCulture); }
        }
        
        internal static string enteravaluefordisconnectiondetectiontimeoutatleasttwicethepinginterval1 {
            get { return ResourceManager.GetString("enteravaluefordisconnectiondetectiontimeoutatleasttwicethepinginterval1", resourceCulture); }
        }
        
        internal static string enteravaluefordisconnectiondetectiontimeoutatleasttwicethepinginterval2 {
            get { return ResourceManager.GetString("enteravaluefordisconnectiondetectiontimeoutatleasttwicethepinginterval2", resourceCulture); }
        }
        
        internal static string enterdatasettagsforthedataset {
            get { return ResourceManager.GetString("enterdatasettagsforthedataset", resourceCulture); }
        }
        
        internal static string enterdatasettagsforthedataset1 {
            get { return ResourceManager.GetString("enterdatasettagsforthedataset1", resourceCulture); }
        }
        
        internal static string enterdatasettagsforthedataset2 {
            get { return ResourceManager.GetString("enterdatasettagsforthedataset2", resourceCulture); }
        }
        
        internal static string enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile {
            get { return ResourceManager.GetString("enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile", resourceCulture); }
        }
        
        internal static string enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile1 {
            get { return ResourceManager.GetString("enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile1", resourceCulture); }
        }
        
        internal static string enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile2 {
            get { return ResourceManager.GetString("enteredlimitexceedstheproductspecificsafevaluepleasecheckeventqueuesafelimitsinhelpfile2", resourceCulture); }
        }
        
        internal static string enterfile {
            get { return ResourceManager.GetString("enterfile", resourceCulture); }
        }
        
        internal static string enterfile1 {
            get { return ResourceManager.GetString("enterfile1", resourceCulture); }
        }
        
        internal static string enterfile2 {
            get { return ResourceManager.GetString("enterfile2", resourceCulture); }
        }
        
        /// <summary>
        /// This key has a single form, with no numbered variants, unlike most entries here.
        /// </summary>
        internal static string enterfilename {
            get { return ResourceManager.GetString("enterfilename", resourceCulture); }
        }
        
        internal static string enterintegervaluesseparatedby {
            get { return ResourceManager.GetString("enterintegervaluesseparatedby", resourceCulture); }
        }
        
        internal static string enterintegervaluesseparatedby1 {
            get { return ResourceManager.GetString("enterintegervaluesseparatedby1", resourceCulture); }
        }
        
        internal static string enterintegervaluesseparatedby2 {
            get { return ResourceManager.GetString("enterintegervaluesseparatedby2", resourceCulture); }
        }
        
        /// <summary>
        /// Only the base key and the suffix-1 variant exist for this message; there is no suffix 2.
        /// Code that builds key names by appending a suffix would get null for a missing variant.
        /// </summary>
        internal static string entermaximumvalueofthetextboxrange {
            get { return ResourceManager.GetString("entermaximumvalueofthetextboxrange", resourceCulture); }
        }
        
        internal static string entermaximumvalueofthetextboxrange1 {
            get { return ResourceManager.GetString("entermaximumvalueofthetextboxrange1", resourceCulture); }
        }
        
        /// <summary>
        /// The minimum and maximum range messages are separate keys. Which one is shown depends on
        /// the calling check, not on this class.
        /// </summary>
        internal static string enterminimumvalueofthetextboxrange {
            get { return ResourceManager.GetString("enterminimumvalueofthetextboxrange", resourceCulture); }
        }
        
        internal static string enterminimumvalueofthetextboxrange1 {
            get { return ResourceManager.GetString("enterminimumvalueofthetextboxrange1", resourceCulture); }
        }
        
        internal static string enterprofilerowoffset {
            get { return ResourceManager.GetString("enterprofilerowoffset", resourceCulture); }
        }
        
        internal static string enterprofilerowoffset1 {
            get { return ResourceManager.GetString("enterprofilerowoffset1", resourceCulture); }
        }
        
        internal static string enterprofilerowoffset2 {
            get { return ResourceManager.GetString("enterprofilerowoffset2", resourceCulture); }
        }
        
        /// <summary>
        /// The wording ties an offset of 0 to the case of a single mappable point. For example,
        /// with one point, any offset other than 0 would point past it.
        /// </summary>
        internal static string enterprofilerowoffsetvalueas0asonlyonepointisavailabletomap {
            get { return ResourceManager.GetString("enterprofilerowoffsetvalueas0asonlyonepointisavailabletomap", resourceCulture); }
        }
        
        internal static string enterprofilerowoffsetvalueas0asonlyonepointisavailabletomap1 {
            get { return ResourceManager.GetString("enterprofilerowoffsetvalueas0asonlyonepointisavailabletomap1", resourceCulture); }
        }
        
        internal static string enterprofilerowoffsetvalueas0asonlyonepointisavailabletomap2 {
            get { return ResourceManager.GetString("enterprofilerowoffsetvalueas0asonlyonepointisavailabletomap2", resourceCulture); }
        }
        
        /// <summary>
        /// The key ends in "range0" because the upper bound does not appear in the identifier. The
        /// suffixes 1 and 2 then follow that 0, as in "range01".
        /// </summary>
        internal static string enterprofilerowoffsetwithinrange0 {
            get { return ResourceManager.GetString("enterprofilerowoffsetwithinrange0", resourceCulture); }
        }
        
        internal static string enterprofilerowoffsetwithinrange01 {
            get { return ResourceManager.GetString("enterprofilerowoffsetwithinrange01", resourceCulture); }
        }
        
        internal static string enterprofilerowoffsetwithinrange02 {
            get { return ResourceManager.GetString("enterprofilerowoffsetwithinrange02", resourceCulture); }
        }
        
        internal static string entertags {
            get { return ResourceManager.GetString("entertags", resourceCulture); }
        }
        
        internal static string entertags1 {
            get { return ResourceManager.GetString("entertags1", resourceCulture); }
        }
        
        internal static string entertags2 {
            get { return ResourceManager.GetString("entertags2", resourceCulture); }
        }
        
        internal static string enterthebitposition {
            get { return ResourceManager.GetString("enterthebitposition", resourceCulture); }
        }
        
        internal static string enterthebitposition1 {
            get { return ResourceManager.GetString("enterthebitposition1", resourceCulture); }
        }
        
        internal static string enterthebitposition2 {
            get { return ResourceManager.GetString("enterthebitposition2", resourceCulture); }
        }
        
        internal static string enterthebitstobeshiftedleft {
            get { return ResourceManager.GetString("enterthebitstobeshiftedleft", resourceCulture); }
        }
        
        internal static string enterthebitstobeshiftedleft1 {
            get { return ResourceManager.GetString("enterthebitstobeshiftedleft1", resourceCulture); }
        }
        
        internal static string enterthebitstobeshiftedleft2 {
            get { return ResourceManager.GetString("enterthebitstobeshiftedleft2", resourceCulture); }
        }
        
        internal static string enterthebitstobeshiftedright {
            get { return ResourceManager.GetString("enterthebitstobeshiftedright", resourceCulture); }
        }
        
        internal static string enterthebitstobeshiftedright1 {
            get { return ResourceManager.GetString("enterthebitstobeshiftedright1", resourceCulture); }
        }
        
        internal static string enterthebitstobeshiftedright2 {
            get { return ResourceManager.GetString("enterthebitstobeshiftedright2", resourceCulture); }
        }
        
        internal static string enterthecity {
            get { return ResourceManager.GetString("enterthecity", resourceCulture); }
        }
        
        internal static string enterthecity1 {
            get { return ResourceManager.GetString("enterthecity1", resourceCulture); }
        }
        
        internal static string enterthecity2 {
            get { return ResourceManager.GetString("enterthecity2", resourceCulture); }
        }
        
        internal static string entertheconstant {
            get { return ResourceManager.GetString("entertheconstant", resourceCulture); }
        }
        
        internal static string entertheconstant1 {
            get { return ResourceManager.GetString("entertheconstant1", resourceCulture); }
        }
        
        internal static string entertheconstant2 {
            get { return ResourceManager.GetString("entertheconstant2", resourceCulture); }
        }
        
        internal static string enterthecountrycode {
            get { return ResourceManager.GetString("enterthecountrycode", resourceCulture); }
        }
        
        internal static string enterthecountrycode1 {
            get { return ResourceManager.GetString("enterthecountrycode1", resourceCulture); }
        }
        
        internal static string enterthecountrycode2 {
            get { return ResourceManager.GetString("enterthecountrycode2", resourceCulture); }
        }
        
        /// <summary>
        /// 2147483648 is 2^31, one more than Int32.MaxValue (2147483647). The name states the bound
        /// only as text; this getter performs no range check.
        /// </summary>
        internal static string enterthedeadbandbetween0and2147483648for {
            get { return ResourceManager.GetString("enterthedeadbandbetween0and2147483648for", resourceCulture); }
        }
        
        internal static string enterthedeadbandbetween0and2147483648for1 {
            get { return ResourceManager.GetString("enterthedeadbandbetween0and2147483648for1", resourceCulture); }
        }
        
        internal static string enterthedeadbandbetween0and2147483648for2 {
            get { return ResourceManager.GetString("enterthedeadbandbetween0and2147483648for2", resourceCulture); }
        }
        
        internal static string entertheemailaddress {
            get { return ResourceManager.GetString("entertheemailaddress", resourceCulture); }
        }
        
        internal static string entertheemailaddress1 {
            get { return ResourceManager.GetString("entertheemailaddress1", resourceCulture); }
        }
        
        internal static string entertheemailaddress2 {
            get { return ResourceManager.GetString("entertheemailaddress2", resourceCulture); }
        }
        
        internal static string enterthefilename {
            get { return ResourceManager.GetString("enterthefilename", resourceCulture); }
        }
        
        internal static string enterthefilename1 {
            get { return ResourceManager.GetString("enterthefilename1", resourceCulture); }
        }
        
        internal static string enterthefilename2 {
            get { return ResourceManager.GetString("enterthefilename2", resourceCulture); }
        }
        
        internal static string entertheintegrityperiodvaluebetween {
            get { return ResourceManager.GetString("entertheintegrityperiodvaluebetween", resourceCulture); }
        }
        
        internal static string entertheintegrityperiodvaluebetween1 {
            get { return ResourceManager.GetString("entertheintegrityperiodvaluebetween1", resourceCulture); }
        }
        
        internal static string entertheintegrityperiodvaluebetween2 {
            get { return ResourceManager.GetString("entertheintegrityperiodvaluebetween2", resourceCulture); }
        }
        
        internal static string enterthenameofthefiletosavethelog {
            get { return ResourceManager.GetString("enterthenameofthefiletosavethelog", resourceCulture); }
        }
        
        internal static string enterthenameofthefiletosavethelog1 {
            get { return ResourceManager.GetString("enterthenameofthefiletosavethelog1", resourceCulture); }
        }
        
        internal static string enterthenameofthefiletosavethelog2 {
            get { return ResourceManager.GetString("enterthenameofthefiletosavethelog2", resourceCulture); }
        }
        
        internal static string entertheorganization {
            get { return ResourceManager.GetString("entertheorganization", resourceCulture); }
        }
        
        internal static string entertheorganization1 {
            get { return ResourceManager.GetString("entertheorganization1", resourceCulture); }
        }
        
        internal static string entertheorganization2 {
            get { return ResourceManager.GetString("entertheorganization2", resourceCulture); }
        }
        
        internal static string enterthestateprovince {
            get { return ResourceManager.GetString("enterthestateprovince", resourceCulture); }
        }
        
        internal static string enterthestateprovince1 {
            get { return ResourceManager.GetString("enterthestateprovince1", resourceCulture); }
        }
        
        internal static string enterthestateprovince2 {
            get { return ResourceManager.GetString("enterthestateprovince2", resourceCulture); }
        }
        
        /// <summary>
        /// Only the prompt text is read here. The getter does not touch any password value.
        /// </summary>
        internal static string enteryourpassword {
            get { return ResourceManager.GetString("enteryourpassword", resourceCulture); }
        }
        
        internal static string enteryourpassword1 {
            get { return ResourceManager.GetString("enteryourpassword1", resourceCulture); }
        }
        
        internal static string enteryourpassword2 {
            get { return ResourceManager.GetString("enteryourpassword2", resourceCulture); }
        }
        
        /// <summary>
        /// This family has only a base key and suffix 1.
        /// </summary>
        internal static string entryalreadyexists {
            get { return ResourceManager.GetString("entryalreadyexists", resourceCulture); }
        }
        
        internal static string entryalreadyexists1 {
            get { return ResourceManager.GetString("entryalreadyexists1", resourceCulture); }
        }
        
        /// <summary>
        /// "error" and its variants are short generic keys. Editing the text of one changes every
        /// place that reads it, because each key is shared by all of its callers.
        /// </summary>
        internal static string error {
            get { return ResourceManager.GetString("error", resourceCulture); }
        }
        
        internal static string error1 {
            get { return ResourceManager.GetString("error1", resourceCulture); }
        }
        
        internal static string error2 {
            get { return ResourceManager.GetString("error2", resourceCulture); }
        }
        
        internal static string errordevice {
            get { return ResourceManager.GetString("errordevice", resourceCulture); }
        }
        
        internal static string errordevice1 {
            get { return ResourceManager.GetString("errordevice1", resourceCulture); }
        }
        
        internal static string errordevice2 {
            get { return ResourceManager.GetString("errordevice2", resourceCulture); }
        }
        
        /// <summary>
        /// The trailing "in" suggests the caller appends a location to this text. Only the base key
        /// and suffix 1 exist for this message.
        /// </summary>
        internal static string errorin {
            get { return ResourceManager.GetString("errorin", resourceCulture); }
        }
        
        internal static string errorin1 {
            get { return ResourceManager.GetString("errorin1", resourceCulture); }
        }
    }
}
