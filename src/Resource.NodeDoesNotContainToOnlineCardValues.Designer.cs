namespace EasyConnect {
    using System;
    
    
    internal partial class Resource {
        /// <summary>
        ///   Looks up a localized string similar to Node does not contain Super dataset. Please configure Super dataset..
        /// </summary>
        internal static string nodedoesnotcontainssuperdatasetpleaseconfiguresuperdataset2 {
            get {
                // The key passed to GetString must match the resource entry name exactly,
                // including the trailing digit. If the two drift apart, GetString finds no entry
                // and this property returns null instead of a message text.
                return ResourceManager.GetString("nodedoesnotcontainssuperdatasetpleaseconfiguresuperdataset2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Node:No.
        /// </summary>
        internal static string nodeno {
            get {
                // Each property reads the text through ResourceManager on every access, using
                // resourceCulture. When no culture-specific entry exists, the lookup falls back to
                // the neutral resources. The value is therefore never fixed at compile time.
                return ResourceManager.GetString("nodeno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node: No.
        /// </summary>
        internal static string nodeno1 {
            get {
                // This is a separate key from "nodeno" even though the text differs only in
                // spacing. Callers that concatenate a number after it depend on that spacing, so
                // edit the entry for this key, not a sibling's.
                return ResourceManager.GetString("nodeno1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node No.
        /// </summary>
        internal static string nodeno2 {
            get {
                // There is no trailing colon here, unlike the other two "Node No" variants. A
                // caller that appends its own separator relies on that.
                return ResourceManager.GetString("nodeno2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node Not Found..
        /// </summary>
        internal static string nodenotfound {
            get {
                // The three "not found" node keys carry near-identical texts. Each translation can
                // still differ per culture, so merging them changes what users see in other
                // languages.
                return ResourceManager.GetString("nodenotfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node Not Found.
        /// </summary>
        internal static string nodenotfound1 {
            get {
                // Returns the entry for "nodenotfound1" independently of "nodenotfound". An edit
                // to one entry does not reach the other.
                return ResourceManager.GetString("nodenotfound1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node not Found.
        /// </summary>
        internal static string nodenotfound2 {
            get {
                // Only the casing differs from the neighbouring keys in the neutral text.
                return ResourceManager.GetString("nodenotfound2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No devices found..
        /// </summary>
        internal static string nodevicesfound {
            get {
                return ResourceManager.GetString("nodevicesfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No devices found.Please import SCD and refresh tree..
        /// </summary>
        internal static string nodevicesfound1 {
            get {
                // The text asks the user to import SCD and refresh. Callers show this variant
                // where both of those actions are available, as opposed to the plain or scan-based
                // variants.
                return ResourceManager.GetString("nodevicesfound1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No devices found.Please scan the connected devices or import SCD..
        /// </summary>
        internal static string nodevicesfound2 {
            get {
                // This is the variant that offers scanning connected devices as an alternative to
                // importing. Keep the wording in step with whichever UI action the caller offers.
                return ResourceManager.GetString("nodevicesfound2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IM module available to set as Feedback point..
        /// </summary>
        internal static string nodimoduleavailabletosetasfeedbackpoint {
            get {
                // The property name says "nod" while the text says "IM module". Go by the text
                // returned, which comes from the resource entry for this key.
                return ResourceManager.GetString("nodimoduleavailabletosetasfeedbackpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IM module available to set as Feedback point.
        /// </summary>
        internal static string nodimoduleavailabletosetasfeedbackpoint1 {
            get {
                return ResourceManager.GetString("nodimoduleavailabletosetasfeedbackpoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IM module available to set as Feedback point.
        /// </summary>
        internal static string nodimoduleavailabletosetasfeedbackpoint2 {
            get {
                return ResourceManager.GetString("nodimoduleavailabletosetasfeedbackpoint2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Im module available to set as Open Command Input or Close Command Input point..
        /// </summary>
        internal static string nodimoduleavailabletosetasopencommandinputorclosecommandinputpoint {
            get {
                // The neutral text spells "Im" with a lowercase m, unlike the feedback-point
                // messages. Changing the case means editing the resource entry, not this accessor.
                return ResourceManager.GetString("nodimoduleavailabletosetasopencommandinputorclosecommandinputpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Im module available to set as Open Command Input or Close Command Input point.
        /// </summary>
        internal static string nodimoduleavailabletosetasopencommandinputorclosecommandinputpoint1 {
            get {
                return ResourceManager.GetString("nodimoduleavailabletosetasopencommandinputorclosecommandinputpoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Im module available to set as Open Command Input or Close Command Input point.
        /// </summary>
        internal static string nodimoduleavailabletosetasopencommandinputorclosecommandinputpoint2 {
            get {
                return ResourceManager.GetString("nodimoduleavailabletosetasopencommandinputorclosecommandinputpoint2", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to No event templates are available..
        /// </summary>
        internal static string noeventtemplatesareavailable {
            get {
                return ResourceManager.GetString("noeventtemplatesareavailable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to No event templates are available.
        /// </summary>
        internal static string noeventtemplatesareavailable1 {
            get {
                return ResourceManager.GetString("noeventtemplatesareavailable1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No event templates are available.
        /// </summary>
        internal static string noeventtemplatesareavailable2 {
            get {
                return ResourceManager.GetString("noeventtemplatesareavailable2", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to No ICCP tag is successfully saved..
        /// </summary>
        internal static string noiccptagissuccessfullysaved {
            get {
                return ResourceManager.GetString("noiccptagissuccessfullysaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No ICCP tag is successfully saved.
        /// </summary>
        internal static string noiccptagissuccessfullysaved1 {
            get {
                return ResourceManager.GetString("noiccptagissuccessfullysaved1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No ICCP tag is successfully saved.
        /// </summary>
        internal static string noiccptagissuccessfullysaved2 {
            get {
                return ResourceManager.GetString("noiccptagissuccessfullysaved2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No item selected..
        /// </summary>
        internal static string noitemselected {
            get {
                return ResourceManager.GetString("noitemselected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Item selected.
        /// </summary>
        internal static string noitemselected1 {
            get {
                return ResourceManager.GetString("noitemselected1", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to No logic variables available..
        /// </summary>
        internal static string nologicvariablesavailable {
            get {
                return ResourceManager.GetString("nologicvariablesavailable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to No logic variables available.
        /// </summary>
        internal static string nologicvariablesavailable1 {
            get {
                return ResourceManager.GetString("nologicvariablesavailable1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No logic variables available.
        /// </summary>
        internal static string nologicvariablesavailable2 {
            get {
                return ResourceManager.GetString("nologicvariablesavailable2", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to No mapping is defined for.
        /// </summary>
        internal static string nomappingisdefinedfor {
            get {
                // The text ends mid-sentence, so callers are expected to append the item name. A
                // translation has to keep the subject at the end, or the composed sentence reads
                // wrong.
                return ResourceManager.GetString("nomappingisdefinedfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Mapping is defined for.
        /// </summary>
        internal static string nomappingisdefinedfor1 {
            get {
                // This is a fragment like "nomappingisdefinedfor", with different capitalisation
                // in the neutral text.
                return ResourceManager.GetString("nomappingisdefinedfor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No mapping is defined for.
        /// </summary>
        internal static string nomappingisdefinedfor2 {
            get {
                return ResourceManager.GetString("nomappingisdefinedfor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No mm_t&apos;s have been saved..
        /// </summary>
        internal static string nommstagshavebeensaved {
            get {
                // The neutral text reads "mm_t's", while the sibling keys say "MMS tags". Each key
                // returns only its own entry.
                return ResourceManager.GetString("nommstagshavebeensaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No MMS tags have been saved.
        /// </summary>
        internal static string nommstagshavebeensaved1 {
            get {
                return ResourceManager.GetString("nommstagshavebeensaved1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No MMS tags have been saved.
        /// </summary>
        internal static string nommstagshavebeensaved2 {
            get {
                return ResourceManager.GetString("nommstagshavebeensaved2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of channels to the current device possible..
        /// </summary>
        internal static string nomoreadditionofchannelstothecurrentdevicepossible {
            get {
                // This is shown when a device cannot take more channels. The accessor carries no
                // limit itself; the check lives with the caller.
                return ResourceManager.GetString("nomoreadditionofchannelstothecurrentdevicepossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of channels to the current device possible.
        /// </summary>
        internal static string nomoreadditionofchannelstothecurrentdevicepossible1 {
            get {
                return ResourceManager.GetString("nomoreadditionofchannelstothecurrentdevicepossible1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of channels to the current device possible.
        /// </summary>
        internal static string nomoreadditionofchannelstothecurrentdevicepossible2 {
            get {
                return ResourceManager.GetString("nomoreadditionofchannelstothecurrentdevicepossible2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of devices to present configuration..
        /// </summary>
        internal static string nomoreadditionofdevicestopresentconfiguration {
            get {
                return ResourceManager.GetString("nomoreadditionofdevicestopresentconfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of devices to present configuration.
        /// </summary>
        internal static string nomoreadditionofdevicestopresentconfiguration1 {
            get {
                return ResourceManager.GetString("nomoreadditionofdevicestopresentconfiguration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of devices to present configuration.
        /// </summary>
        internal static string nomoreadditionofdevicestopresentconfiguration2 {
            get {
                return ResourceManager.GetString("nomoreadditionofdevicestopresentconfiguration2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of nodes to the current device possible..
        /// </summary>
        internal static string nomoreadditionofnodestothecurrentdevicepossible {
            get {
                // This is one of three keys for the node-limit message. Callers pick a key, not a
                // text.
                return ResourceManager.GetString("nomoreadditionofnodestothecurrentdevicepossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more addition of nodes to the current device possible.
        /// </summary>
        internal static string nomoreadditionofnodestothecurrentdevicepossible1 {
            get {
                return ResourceManager.GetString("nomoreadditionofnodestothecurrentdevicepossible1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of numberof Nodes&apos; License.
        /// </summary>
        internal static string nomoreadditionofnodestothecurrentdevicepossible2 {
            get {
                // The text for this key concerns running out of the node licence, not the wording
                // its name suggests. Callers get whatever the entry for this key holds.
                return ResourceManager.GetString("nomoreadditionofnodestothecurrentdevicepossible2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more associations can be added..
        /// </summary>
        internal static string nomoreassociationscanbeadded {
            get {
                // This is used when no further associations can be added. The accessor enforces no
                // count.
                return ResourceManager.GetString("nomoreassociationscanbeadded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more associations can be added.
        /// </summary>
        internal static string nomoreassociationscanbeadded1 {
            get {
                return ResourceManager.GetString("nomoreassociationscanbeadded1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No more associations can be added.
        /// </summary>
        internal static string nomoreassociationscanbeadded2 {
            get {
                return ResourceManager.GetString("nomoreassociationscanbeadded2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No node exists in the node name list for the selected variable..
        /// </summary>
        internal static string nonodeexistsinthenodenamelistfortheselectedvariable {
            get {
                // Its sibling "...1" quotes 'Node Name' in the neutral text. Pick the key whose
                // wording matches the label shown on screen.
                return ResourceManager.GetString("nonodeexistsinthenodenamelistfortheselectedvariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No node exists in the &apos;Node Name&apos; list for the selected variable.
        /// </summary>
        internal static string nonodeexistsinthenodenamelistfortheselectedvariable1 {
            get {
                return ResourceManager.GetString("nonodeexistsinthenodenamelistfortheselectedvariable1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of CPUs:.
        /// </summary>
        internal static string noofcpus {
            get {
                // This is a label ending in a colon, meant to have the count appended by the
                // caller.
                return ResourceManager.GetString("noofcpus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of CPUs:.
        /// </summary>
        internal static string noofcpus1 {
            get {
                return ResourceManager.GetString("noofcpus1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of CPUs.
        /// </summary>
        internal static string noofcpus2 {
            get {
                // This variant has no trailing colon, so the caller supplies the separator.
                return ResourceManager.GetString("noofcpus2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of datasets exceeds 10..
        /// </summary>
        internal static string noofdatasetsexceeds10 {
            get {
                // The number 10 is part of the text only. Changing the enforced dataset limit
                // elsewhere leaves this message stating 10 until the resource entry is edited too.
                return ResourceManager.GetString("noofdatasetsexceeds10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of datasets exceeds 10.
        /// </summary>
        internal static string noofdatasetsexceeds101 {
            get {
                return ResourceManager.GetString("noofdatasetsexceeds101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of datasets exceeds 10.
        /// </summary>
        internal static string noofdatasetsexceeds102 {
            get {
                return ResourceManager.GetString("noofdatasetsexceeds102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of Networks:.
        /// </summary>
        internal static string noofnetworks {
            get {
                // This is a label with a trailing colon for a count appended after it.
                return ResourceManager.GetString("noofnetworks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of Networks:.
        /// </summary>
        internal static string noofnetworks1 {
            get {
                return ResourceManager.GetString("noofnetworks1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of Networks.
        /// </summary>
        internal static string noofnetworks2 {
            get {
                return ResourceManager.GetString("noofnetworks2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of PMUs.
        /// </summary>
        internal static string nopmus {
            get {
                // The key name omits "of" but the text is "No.of PMUs".
                return ResourceManager.GetString("nopmus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of PMUs.
        /// </summary>
        internal static string nopmus1 {
            get {
                return ResourceManager.GetString("nopmus1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.of PMUs.
        /// </summary>
        internal static string nopmus2 {
            get {
                return ResourceManager.GetString("nopmus2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No. of PMUs configured in the CFG2 frame is greater than 50..
        /// </summary>
        internal static string nopmusconfiguredinthecfg2frame {
            get {
                // The limit of 50 appears only in the text. It must be edited in the resource if
                // the enforced limit changes.
                return ResourceManager.GetString("nopmusconfiguredinthecfg2frame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No. of PMUs configured in the CFG2 frame is greater than 50.
        /// </summary>
        internal static string nopmusconfiguredinthecfg2frame1 {
            get {
                return ResourceManager.GetString("nopmusconfiguredinthecfg2frame1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No. of PMUs configured in the CFG2 frame is greater than 50.
        /// </summary>
        internal static string nopmusconfiguredinthecfg2frame2 {
            get {
                return ResourceManager.GetString("nopmusconfiguredinthecfg2frame2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No ReportControlBlock (RCB).
        /// </summary>
        internal static string noreportcontrolblock {
            get {
                // The three report-control-block keys carry the same neutral text and may diverge
                // per culture.
                return ResourceManager.GetString("noreportcontrolblock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No ReportControlBlock (RCB).
        /// </summary>
        internal static string noreportcontrolblock1 {
            get {
                return ResourceManager.GetString("noreportcontrolblock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No ReportControlBlock (RCB).
        /// </summary>
        internal static string noreportcontrolblock2 {
            get {
                return ResourceManager.GetString("noreportcontrolblock2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results..
        /// </summary>
        internal static string noresults {
            get {
                return ResourceManager.GetString("noresults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results.
        /// </summary>
        internal static string noresults1 {
            get {
                return ResourceManager.GetString("noresults1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results.
        /// </summary>
        internal static string noresults2 {
            get {
                return ResourceManager.GetString("noresults2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No revisions..
        /// </summary>
        internal static string norevisions {
            get {
                return ResourceManager.GetString("norevisions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Revisions.
        /// </summary>
        internal static string norevisions1 {
            get {
                return ResourceManager.GetString("norevisions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Revisions.
        /// </summary>
        internal static string norevisions2 {
            get {
                return ResourceManager.GetString("norevisions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No revisions are available..
        /// </summary>
        internal static string norevisionsareavailable {
            get {
                return ResourceManager.GetString("norevisionsareavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Revisions are available.
        /// </summary>
        internal static string norevisionsareavailable1 {
            get {
                return ResourceManager.GetString("norevisionsareavailable1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Revisions are available.
        /// </summary>
        internal static string norevisionsareavailable2 {
            get {
                return ResourceManager.GetString("norevisionsareavailable2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No rows..
        /// </summary>
        internal static string norows {
            get {
                return ResourceManager.GetString("norows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Rows.
        /// </summary>
        internal static string norows1 {
            get {
                return ResourceManager.GetString("norows1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Rows.
        /// </summary>
        internal static string norows2 {
            get {
                return ResourceManager.GetString("norows2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Support.
        /// </summary>
        internal static string nosupport {
            get {
                // This variant has no colon, while "nosupport1" and "nosupport2" end with one for
                // appended detail.
                return ResourceManager.GetString("nosupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No support:.
        /// </summary>
        internal static string nosupport1 {
            get {
                return ResourceManager.GetString("nosupport1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Support:.
        /// </summary>
        internal static string nosupport2 {
            get {
                return ResourceManager.GetString("nosupport2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No support for time zone..
        /// </summary>
        internal static string nosupportfortimezone {
            get {
                // This variant ends with a full stop. The "...1" and "...2" variants end with a
                // colon and expect detail to follow.
                return ResourceManager.GetString("nosupportfortimezone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No support for time zone:.
        /// </summary>
        internal static string nosupportfortimezone1 {
            get {
                return ResourceManager.GetString("nosupportfortimezone1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No support for time zone:.
        /// </summary>
        internal static string nosupportfortimezone2 {
            get {
                return ResourceManager.GetString("nosupportfortimezone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string notapplicable {
            get {
                // "notapplicable" and "notavailable" both read "N/A" in the neutral text. They are
                // distinct keys so a translation can tell "not applicable" apart from "not
                // available".
                return ResourceManager.GetString("notapplicable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string notapplicable1 {
            get {
                return ResourceManager.GetString("notapplicable1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string notapplicable2 {
            get {
                return ResourceManager.GetString("notapplicable2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string notavailable {
            get {
                // This has the same neutral text as "notapplicable" but is looked up under its own
                // key.
                return ResourceManager.GetString("notavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string notavailable1 {
            get {
                return ResourceManager.GetString("notavailable1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string notavailable2 {
            get {
                return ResourceManager.GetString("notavailable2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Available in.
        /// </summary>
        internal static string notavailablein {
            get {
                // This is a fragment ending in "in", and callers append the target name.
                return ResourceManager.GetString("notavailablein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Available in.
        /// </summary>
        internal static string notavailablein1 {
            get {
                return ResourceManager.GetString("notavailablein1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Available in.
        /// </summary>
        internal static string notavailablein2 {
            get {
                return ResourceManager.GetString("notavailablein2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not a valid OBIS Code in this scalar profile OBIS Code..
        /// </summary>
        internal static string notavalidobiscodeinthisscalarprofileobis {
            get {
                // The neutral text repeats "OBIS Code". The accessor returns it as stored.
                return ResourceManager.GetString("notavalidobiscodeinthisscalarprofileobis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not a valid OBIS Code in this scalar profile OBIS Code.
        /// </summary>
        internal static string notavalidobiscodeinthisscalarprofileobis1 {
            get {
                return ResourceManager.GetString("notavalidobiscodeinthisscalarprofileobis1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not a valid OBIS Code in this scalar profile OBIS Code.
        /// </summary>
        internal static string notavalidobiscodeinthisscalarprofileobis2 {
            get {
                return ResourceManager.GetString("notavalidobiscodeinthisscalarprofileobis2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not contain any RCB..
        /// </summary>
        internal static string notcontainanyrcb {
            get {
                return ResourceManager.GetString("notcontainanyrcb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Contain any RCB.
        /// </summary>
        internal static string notcontainanyrcb1 {
            get {
                return ResourceManager.GetString("notcontainanyrcb1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Contain any RCB.
        /// </summary>
        internal static string notcontainanyrcb2 {
            get {
                return ResourceManager.GetString("notcontainanyrcb2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not contain any RDRE.
        /// </summary>
        internal static string notcontainanyrdre {
            get {
                return ResourceManager.GetString("notcontainanyrdre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Contain any RDRE.
        /// </summary>
        internal static string notcontainanyrdre1 {
            get {
                return ResourceManager.GetString("notcontainanyrdre1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Contain any RDRE.
        /// </summary>
        internal static string notcontainanyrdre2 {
            get {
                return ResourceManager.GetString("notcontainanyrdre2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not contain rows..
        /// </summary>
        internal static string notcontainrows {
            get {
                return ResourceManager.GetString("notcontainrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Contain rows.
        /// </summary>
        internal static string notcontainrows1 {
            get {
                return ResourceManager.GetString("notcontainrows1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Contain rows.
        /// </summary>
        internal static string notcontainrows2 {
            get {
                return ResourceManager.GetString("notcontainrows2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        internal static string note {
            get {
                // The three "note" keys differ in colon and casing. A caller that adds its own
                // colon should use "note".
                return ResourceManager.GetString("note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note:.
        /// </summary>
        internal static string note1 {
            get {
                return ResourceManager.GetString("note1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOTE:.
        /// </summary>
        internal static string note2 {
            get {
                return ResourceManager.GetString("note2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Found.
        /// </summary>
        internal static string notfound {
            get {
                return ResourceManager.GetString("notfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOT FOUND.
        /// </summary>
        internal static string notfound1 {
            get {
                return ResourceManager.GetString("notfound1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found.
        /// </summary>
        internal static string notfound2 {
            get {
                return ResourceManager.GetString("notfound2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOT_FOUND.
        /// </summary>
        internal static string notfound21 {
            get {
                // The neutral text is the underscore form NOT_FOUND. Code comparing against this
                // text must use this key, not "notfound1".
                return ResourceManager.GetString("notfound21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOT FOUND.
        /// </summary>
        internal static string notfound22 {
            get {
                // This has the same neutral text as "notfound1" but is a separate key.
                return ResourceManager.GetString("notfound22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Not Found].
        /// </summary>
        internal static string notfound3 {
            get {
                // The square brackets are part of the text itself, so callers must not add their
                // own.
                return ResourceManager.GetString("notfound3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found in the loaded file..
        /// </summary>
        internal static string notfoundintheloadedfile {
            get {
                return ResourceManager.GetString("notfoundintheloadedfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found in the loaded file.
        /// </summary>
        internal static string notfoundintheloadedfile1 {
            get {
                return ResourceManager.GetString("notfoundintheloadedfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found in the loaded file.
        /// </summary>
        internal static string notfoundintheloadedfile2 {
            get {
                return ResourceManager.GetString("notfoundintheloadedfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found in the XML document..
        /// </summary>
        internal static string notfoundinthexmldocument {
            get {
                return ResourceManager.GetString("notfoundinthexmldocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found in the XML document.
        /// </summary>
        internal static string notfoundinthexmldocument1 {
            get {
                return ResourceManager.GetString("notfoundinthexmldocument1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not found in the XML document.
        /// </summary>
        internal static string notfoundinthexmldocument2 {
            get {
                return ResourceManager.GetString("notfoundinthexmldocument2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not INCLUDED in the output stream..
        /// </summary>
        internal static string notincludedintheoutputstream {
            get {
                return ResourceManager.GetString("notincludedintheoutputstream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not included in the output stream.
        /// </summary>
        internal static string notincludedintheoutputstream1 {
            get {
                return ResourceManager.GetString("notincludedintheoutputstream1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not included in the output stream.
        /// </summary>
        internal static string notincludedintheoutputstream2 {
            get {
                return ResourceManager.GetString("notincludedintheoutputstream2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node not selected..
        /// </summary>
        internal static string notreenodeselected {
            get {
                return ResourceManager.GetString("notreenodeselected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node not selected.
        /// </summary>
        internal static string notreenodeselected1 {
            get {
                return ResourceManager.GetString("notreenodeselected1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Node not selected.
        /// </summary>
        internal static string notreenodeselected2 {
            get {
                return ResourceManager.GetString("notreenodeselected2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not running.
        /// </summary>
        internal static string notrunning {
            get {
                return ResourceManager.GetString("notrunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOT RUNNING.
        /// </summary>
        internal static string notrunning1 {
            get {
                return ResourceManager.GetString("notrunning1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not running.
        /// </summary>
        internal static string notrunning2 {
            get {
                return ResourceManager.GetString("notrunning2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not valid for the current device(Serial Number mismatch) ..
        /// </summary>
        internal static string notvalidforthecurrentdeviceserialnumbermismatch {
            get {
                // The neutral text ends with a space before the full stop. Trimming or comparing
                // this string is affected by that.
                return ResourceManager.GetString("notvalidforthecurrentdeviceserialnumbermismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not valid for the current device(Serial Number mismatch).
        /// </summary>
        internal static string notvalidforthecurrentdeviceserialnumbermismatch1 {
            get {
                return ResourceManager.GetString("notvalidforthecurrentdeviceserialnumbermismatch1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of chatters is greater than the supported range for the given chatter interval..
        /// </summary>
        internal static string numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval {
            get {
                // This is shown when the chatter count exceeds what the chatter interval allows.
                // The range check itself is not here.
                return ResourceManager.GetString("numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of chatters is greater than the supported range for the given chatter interval.
        /// </summary>
        internal static string numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval1 {
            get {
                return ResourceManager.GetString("numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of chatters is greater than the supported range for the given chatter interval.
        /// </summary>
        internal static string numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval2 {
            get {
                return ResourceManager.GetString("numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of ComPorts available for {0} is {1}..
        /// </summary>
        internal static string numberofcomportsavailablefor {
            get {
                // The text has the placeholders {0} and {1}, so it must go through string.Format
                // with at least two arguments. Fewer arguments throw FormatException. For example,
                // "COM" and 4 give "Number of ComPorts available for COM is 4.".
                return ResourceManager.GetString("numberofcomportsavailablefor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of ComPorts available for {0} is {1}.
        /// </summary>
        internal static string numberofcomportsavailablefor1 {
            get {
                // It holds the same two placeholders, without the final full stop. The same
                // string.Format rule applies.
                return ResourceManager.GetString("numberofcomportsavailablefor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of ComPorts available for {0} is {1}.
        /// </summary>
        internal static string numberofcomportsavailablefor2 {
            get {
                // It holds the same two placeholders. A translation must keep both {0} and {1}, or
                // formatting throws or drops a value.
                return ResourceManager.GetString("numberofcomportsavailablefor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of datasets exceeds the maximum limit (10)..
        /// </summary>
        internal static string numberofdatasetsexceedsthemaximumlimit10 {
            get {
                // The limit of 10 is in the text only. Keep it in step with the enforced dataset
                // limit.
                return ResourceManager.GetString("numberofdatasetsexceedsthemaximumlimit10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of datasets exceeds the maximum limit (10).
        /// </summary>
        internal static string numberofdatasetsexceedsthemaximumlimit101 {
            get {
                return ResourceManager.GetString("numberofdatasetsexceedsthemaximumlimit101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of datasets exceeds the maximum limit (10).
        /// </summary>
        internal static string numberofdatasetsexceedsthemaximumlimit102 {
            get {
                return ResourceManager.GetString("numberofdatasetsexceedsthemaximumlimit102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Com Ports -.
        /// </summary>
        internal static string numberoflicensedcomports {
            get {
                // This is a label ending in "-"; the "...1" and "...2" variants end in ":". The
                // caller appends the licensed count.
                return ResourceManager.GetString("numberoflicensedcomports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Com Ports :.
        /// </summary>
        internal static string numberoflicensedcomports1 {
            get {
                return ResourceManager.GetString("numberoflicensedcomports1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Com ports :.
        /// </summary>
        internal static string numberoflicensedcomports2 {
            get {
                return ResourceManager.GetString("numberoflicensedcomports2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of masters licensed -.
        /// </summary>
        internal static string numberoflicensedmasters {
            get {
                // This is a label for the licensed master count appended by the caller.
                return ResourceManager.GetString("numberoflicensedmasters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Masters licensed  :.
        /// </summary>
        internal static string numberoflicensedmasters1 {
            get {
                // The neutral text has two spaces before the colon. Layout that relies on
                // alignment depends on this.
                return ResourceManager.GetString("numberoflicensedmasters1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of masters licensed :.
        /// </summary>
        internal static string numberoflicensedmasters2 {
            get {
                return ResourceManager.GetString("numberoflicensedmasters2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of modules licensed-.
        /// </summary>
        internal static string numberoflicensedmodules {
            get {
                // There is no space before "-" in this label, unlike the other licence labels.
                return ResourceManager.GetString("numberoflicensedmodules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Modules licensed :.
        /// </summary>
        internal static string numberoflicensedmodules1 {
            get {
                return ResourceManager.GetString("numberoflicensedmodules1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of modules licensed :.
        /// </summary>
        internal static string numberoflicensedmodules2 {
            get {
                return ResourceManager.GetString("numberoflicensedmodules2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of slaves licensed -.
        /// </summary>
        internal static string numberoflicensedslaves {
            get {
                // This is a label for the licensed slave count appended by the caller.
                return ResourceManager.GetString("numberoflicensedslaves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of slaves licensed :.
        /// </summary>
        internal static string numberoflicensedslaves1 {
            get {
                return ResourceManager.GetString("numberoflicensedslaves1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of slaves licensed :.
        /// </summary>
        internal static string numberoflicensedslaves2 {
            get {
                return ResourceManager.GetString("numberoflicensedslaves2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of points should be greater than the configured offset..
        /// </summary>
        internal static string numberofpointsshouldbegreaterthantheconfiguredoffset {
            get {
                // This states the rule that the point count must exceed the configured offset. The
                // comparison itself is done by the caller.
                return ResourceManager.GetString("numberofpointsshouldbegreaterthantheconfiguredoffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of points should be greater than the configured offset.
        /// </summary>
        internal static string numberofpointsshouldbegreaterthantheconfiguredoffset1 {
            get {
                return ResourceManager.GetString("numberofpointsshouldbegreaterthantheconfiguredoffset1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of points should be greater than the configured offset.
        /// </summary>
        internal static string numberofpointsshouldbegreaterthantheconfiguredoffset2 {
            get {
                return ResourceManager.GetString("numberofpointsshouldbegreaterthantheconfiguredoffset2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBIS.
        /// </summary>
        internal static string obis {
            get {
                return ResourceManager.GetString("obis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBIS.
        /// </summary>
        internal static string obis1 {
            get {
                return ResourceManager.GetString("obis1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBIS.
        /// </summary>
        internal static string obis2 {
            get {
                return ResourceManager.GetString("obis2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object.
        /// </summary>
        internal static string object1 {
            get {
                // The property is named "object1" because "object" is a C# keyword.
                return ResourceManager.GetString("object1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object.
        /// </summary>
        internal static string object11 {
            get {
                return ResourceManager.GetString("object11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object.
        /// </summary>
        internal static string object12 {
            get {
                return ResourceManager.GetString("object12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Objects.
        /// </summary>
        internal static string objects {
            get {
                return ResourceManager.GetString("objects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Objects.
        /// </summary>
        internal static string objects1 {
            get {
                return ResourceManager.GetString("objects1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Objects.
        /// </summary>
        internal static string objects2 {
            get {
                return ResourceManager.GetString("objects2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Objects&apos;.
        /// </summary>
        internal static string objectss {
            get {
                // The text ends in an apostrophe, so it is meant to be followed directly by a
                // quoted name.
                return ResourceManager.GetString("objectss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Objects&apos;.
        /// </summary>
        internal static string objectss1 {
            get {
                return ResourceManager.GetString("objectss1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Objects&apos;.
        /// </summary>
        internal static string objectss2 {
            get {
                return ResourceManager.GetString("objectss2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object type is not defined for (0xOA) :.
        /// </summary>
        internal static string objecttypeisnotdefinedforoa {
            get {
                return ResourceManager.GetString("objecttypeisnotdefinedforoa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object type is not defined for (0xOA) :.
        /// </summary>
        internal static string objecttypeisnotdefinedforoa1 {
            get {
                return ResourceManager.GetString("objecttypeisnotdefinedforoa1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object type is not defined for (0xOA) :.
        /// </summary>
        internal static string objecttypeisnotdefinedforoa2 {
            get {
                return ResourceManager.GetString("objecttypeisnotdefinedforoa2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object value not defined for (0xOD) :.
        /// </summary>
        internal static string objvaluenotdefinedforod {
            get {
                return ResourceManager.GetString("objvaluenotdefinedforod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object value not defined for (0xOD) :.
        /// </summary>
        internal static string objvaluenotdefinedforod1 {
            get {
                return ResourceManager.GetString("objvaluenotdefinedforod1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object value not defined for (0xOD) :.
        /// </summary>
        internal static string objvaluenotdefinedforod2 {
            get {
                return ResourceManager.GetString("objvaluenotdefinedforod2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of.
        /// </summary>
        internal static string of {
            get {
                // The "of" keys are fragments joined with other text. Only their casing differs,
                // so each caller picks the case that fits its position in the sentence.
                return ResourceManager.GetString("of", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of.
        /// </summary>
        internal static string of1 {
            get {
                return ResourceManager.GetString("of1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of 10 characters.
        /// </summary>
        internal static string of10characters {
            get {
                // The character count appears only in the text. It must match the length the
                // caller enforces.
                return ResourceManager.GetString("of10characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of 10 characters.
        /// </summary>
        internal static string of10characters1 {
            get {
                return ResourceManager.GetString("of10characters1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of 10 characters.
        /// </summary>
        internal static string of10characters2 {
            get {
                return ResourceManager.GetString("of10characters2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of 16 characters.
        /// </summary>
        internal static string of16characters {
            get {
                // As with the 10-character text, the count 16 is text only.
                return ResourceManager.GetString("of16characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of 16 characters.
        /// </summary>
        internal static string of16characters1 {
            get {
                return ResourceManager.GetString("of16characters1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of 16 characters.
        /// </summary>
        internal static string of16characters2 {
            get {
                return ResourceManager.GetString("of16characters2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of &apos;.
        /// </summary>
        internal static string of2 {
            get {
                // The text ends with an opening apostrophe for a quoted name that follows.
                return ResourceManager.GetString("of2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of block.
        /// </summary>
        internal static string ofblock {
            get {
                return ResourceManager.GetString("ofblock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of block.
        /// </summary>
        internal static string ofblock1 {
            get {
                return ResourceManager.GetString("ofblock1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OF BLOCK.
        /// </summary>
        internal static string ofblock2 {
            get {
                return ResourceManager.GetString("ofblock2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OF BLOCK.
        /// </summary>
        internal static string ofblock21 {
            get {
                // This has the same neutral text as "ofblock2" under a separate key.
                return ResourceManager.GetString("ofblock21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of block.
        /// </summary>
        internal static string ofblock22 {
            get {
                return ResourceManager.GetString("ofblock22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of Block.
        /// </summary>
        internal static string ofblock3 {
            get {
                return ResourceManager.GetString("ofblock3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        internal static string offline {
            get {
                // Status texts: "offline1" is upper case. Code comparing the displayed status
                // against these must use the matching key.
                return ResourceManager.GetString("offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OFFLINE.
        /// </summary>
        internal static string offline1 {
            get {
                return ResourceManager.GetString("offline1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        internal static string offline2 {
            get {
                return ResourceManager.GetString("offline2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string offset {
            get {
                return ResourceManager.GetString("offset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OFFSET.
        /// </summary>
        internal static string offset1 {
            get {
                // The six offset keys differ only in casing in the neutral text, and each may be
                // translated independently.
                return ResourceManager.GetString("offset1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string offset11 {
            get {
                return ResourceManager.GetString("offset11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string offset12 {
            get {
                return ResourceManager.GetString("offset12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string offset2 {
            get {
                return ResourceManager.GetString("offset2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string offset3 {
            get {
                return ResourceManager.GetString("offset3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of Module.
        /// </summary>
        internal static string ofmodule {
            get {
                return ResourceManager.GetString("ofmodule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of module.
        /// </summary>
        internal static string ofmodule1 {
            get {
                return ResourceManager.GetString("ofmodule1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of Module.
        /// </summary>
        internal static string ofmodule2 {
            get {
                return ResourceManager.GetString("ofmodule2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of the data type.
        /// </summary>
        internal static string ofthedatatype {
            get {
                return ResourceManager.GetString("ofthedatatype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of the data type.
        /// </summary>
        internal static string ofthedatatype1 {
            get {
                return ResourceManager.GetString("ofthedatatype1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of the data type.
        /// </summary>
        internal static string ofthedatatype2 {
            get {
                return ResourceManager.GetString("ofthedatatype2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of the device.
        /// </summary>
        internal static string ofthedevice {
            get {
                return ResourceManager.GetString("ofthedevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of the device.
        /// </summary>
        internal static string ofthedevice1 {
            get {
                return ResourceManager.GetString("ofthedevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Of the Device.
        /// </summary>
        internal static string ofthedevice2 {
            get {
                return ResourceManager.GetString("ofthedevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Passwords are Not Matching..
        /// </summary>
        internal static string oldpasswordsarenotmatching {
            get {
                // This is shown when the entered old password does not match. The comparison is
                // not made here.
                return ResourceManager.GetString("oldpasswordsarenotmatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Passwords are Not Matching.
        /// </summary>
        internal static string oldpasswordsarenotmatching1 {
            get {
                return ResourceManager.GetString("oldpasswordsarenotmatching1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Passwords are Not Matching.
        /// </summary>
        internal static string oldpasswordsarenotmatching2 {
            get {
                return ResourceManager.GetString("oldpasswordsarenotmatching2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On deleting this event, the configured profile and corresponding mapping will be deleted..
        /// </summary>
        internal static string ondeletingthiseventtheconfiguredprofileandcorrespondingmappingwillbedeleted {
            get {
                // This is a warning text for a delete confirmation. The deletion of the profile
                // and mapping is done by the caller, not by this accessor.
                return ResourceManager.GetString("ondeletingthiseventtheconfiguredprofileandcorrespondingmappingwillbedeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On deleting this event, the configured profile and corresponding mapping will be deleted.
        /// </summary>
        internal static string ondeletingthiseventtheconfiguredprofileandcorrespondingmappingwillbedeleted1 {
            get {
                return ResourceManager.GetString("ondeletingthiseventtheconfiguredprofileandcorrespondingmappingwillbedeleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On deleting this event, the configured profile and corresponding mapping will be deleted.
        /// </summary>
        internal static string ondeletingthiseventtheconfiguredprofileandcorrespondingmappingwillbedeleted2 {
            get {
                return ResourceManager.GetString("ondeletingthiseventtheconfiguredprofileandcorrespondingmappingwillbedeleted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online.
        /// </summary>
        internal static string online {
            get {
                return ResourceManager.GetString("online", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ONLINE.
        /// </summary>
        internal static string online1 {
            get {
                // Upper-case status text, a separate key from "online" and "online2".
                return ResourceManager.GetString("online1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online.
        /// </summary>
        internal static string online2 {
            get {
                return ResourceManager.GetString("online2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online Card Values are Successfully Loaded..
        /// </summary>
        internal static string onlinecardvaluesaresuccessfullyloaded {
            get {
                // This is a success message shown after loading card values online.
                return ResourceManager.GetString("onlinecardvaluesaresuccessfullyloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online Card Values are Successfully Loaded.
        /// </summary>
        internal static string onlinecardvaluesaresuccessfullyloaded1 {
            get {
                return ResourceManager.GetString("onlinecardvaluesaresuccessfullyloaded1", resourceCulture);
            }
        }
    }
}
