namespace EasyConnect {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resource {

        /// <summary>
        ///   Looks up a localized string similar to {0} The dependent data type row is configured in the logic expression of {1} row.
        /// </summary>
        internal static string thedependentdatatyperowisconfiguredinthelogicexpressionof2 {
            get {
                return ResourceManager.GetString("thedependentdatatyperowisconfiguredinthelogicexpressionof2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device {0} is currently connected with application version {1} and the selected version is {2}. Hence there could be functional mismatch, Do you want to continue?.
        /// </summary>
        internal static string thedevice {
            get {
                return ResourceManager.GetString("thedevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device {0} is currently connected with application version {1} and the selected version is {2}. Hence there could be functional mismatch.
        /// </summary>
        internal static string thedevice1 {
            get {
                return ResourceManager.GetString("thedevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to     The device {0} is currently connected with application version {1} and the selected version is {2}. This could lead to functional mismatch and some features might not work..
        /// </summary>
        internal static string thedevice2 {
            get {
                return ResourceManager.GetString("thedevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device intelligent node would work only if FirmwareMajorVersion = {0} and FirmwareMinorVersion = {1} (or higher). The device in the uploaded protocol is of version FirmwareMajorVersion = {2} and FirmwareMinorVersion = {3}. This could lead to functional or configuration mismatch.
        /// </summary>
        internal static string thedeviceintheuploadedconfigurationis {
            get {
                return ResourceManager.GetString("thedeviceintheuploadedconfigurationis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device intelligent node would work only if FirmwareMajorVersion = {0} and FirmwareMinorVersion = {1} (or higher).
        ///
        ///The device in the uploaded protocol is of version FirmwareMajorVersion = {2} and FirmwareMinorVersion = {3}
        ///
        ///Hence the device intelligent node is disabled..
        /// </summary>
        internal static string thedeviceintheuploadedconfigurationis1 {
            get {
                return ResourceManager.GetString("thedeviceintheuploadedconfigurationis1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device intelligent node would work only if FirmwareMajorVersion = {0} and FirmwareMinorVersion = {1} (or higher). The device of the selected version is of version FirmwareMajorVersion = {2} and FirmwareMinorVersion = {3}. This could lead to functional &amp; configuration mismatch.
        /// </summary>
        internal static string thedeviceintheuploadedconfigurationis2 {
            get {
                return ResourceManager.GetString("thedeviceintheuploadedconfigurationis2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device name or the device ID or the controller type of  the node {0} row {1} has been configured as {2} already for node {3} row {4}. Do you want to continue?.
        /// </summary>
        internal static string thedevicenameisalreadyconfiguredfor {
            get {
                return ResourceManager.GetString("thedevicenameisalreadyconfiguredfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device name or the device ID or the controller type of  the node {0} row {1} has been configured as {2} already for node {3} row {4}.
        /// </summary>
        internal static string thedevicenameisalreadyconfiguredfor1 {
            get {
                return ResourceManager.GetString("thedevicenameisalreadyconfiguredfor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to     The device name or the device ID or the controller type of  the node {0} row {1} has been configured as {2} already for node {3} row {4}..
        /// </summary>
        internal static string thedevicenameisalreadyconfiguredfor2 {
            get {
                return ResourceManager.GetString("thedevicenameisalreadyconfiguredfor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device name of this node has already been configured for channel {0} -&gt; port {1} Channel mode {2} row {3}. Do you want to continue?.
        /// </summary>
        internal static string thedevicenameofthisnodehasalreadybeenconfiguredforchannel {
            get {
                return ResourceManager.GetString("thedevicenameofthisnodehasalreadybeenconfiguredforchannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device name of this node has already been configured for channel {0} -&gt; port {1} Channel mode {2} row {3} ..
        /// </summary>
        internal static string thedevicenameofthisnodehasalreadybeenconfiguredforchannel1 {
            get {
                return ResourceManager.GetString("thedevicenameofthisnodehasalreadybeenconfiguredforchannel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The device name of this node has already been configured for Channel {0} -&gt; port {1} Channel mode {2}. Row {3}.
        /// </summary>
        internal static string thedevicenameofthisnodehasalreadybeenconfiguredforchannel2 {
            get {
                return ResourceManager.GetString("thedevicenameofthisnodehasalreadybeenconfiguredforchannel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device will get restarted after setting the IP. This will affect your current connection. Do you want to continue?.
        /// </summary>
        internal static string thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue {
            get {
                return ResourceManager.GetString("thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device will get restarted after setting the IP. This will affect your current connection..
        /// </summary>
        internal static string thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue1 {
            get {
                return ResourceManager.GetString("thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device will get restarted after setting the IP. This will affect your current connection. .
        /// </summary>
        internal static string thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue2 {
            get {
                return ResourceManager.GetString("thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DI point is already configured as closed command input for the point {0}(Conroller{1} -&gt; {2} -&gt;{3}). Do you want to continue.
        /// </summary>
        internal static string thedipointisalreadyconfiguredasclosedcommandinputforthepoint {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasclosedcommandinputforthepoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DI point is already configured as closed command input for the point {0}(Conroller{1} -&gt; {2} -&gt;{3}).
        /// </summary>
        internal static string thedipointisalreadyconfiguredasclosedcommandinputforthepoint1 {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasclosedcommandinputforthepoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The DI point is already configured as closed command input for the point {0}(Conroller{1} -&gt; {2} -&gt;{3}). .
        /// </summary>
        internal static string thedipointisalreadyconfiguredasclosedcommandinputforthepoint2 {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasclosedcommandinputforthepoint2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt;{3}). Do you want to continue?.
        /// </summary>
        internal static string thedipointisalreadyconfiguredasfeedbackaddressforthepoint {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasfeedbackaddressforthepoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt;{3}).
        /// </summary>
        internal static string thedipointisalreadyconfiguredasfeedbackaddressforthepoint1 {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasfeedbackaddressforthepoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt;{3}).
        /// </summary>
        internal static string thedipointisalreadyconfiguredasfeedbackaddressforthepoint2 {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasfeedbackaddressforthepoint2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DI point is already configured as open command input for the point {0}(Conroller{1} -&gt; {2} -&gt;{3}). Do you want to continue..
        /// </summary>
        internal static string thedipointisalreadyconfiguredasopencommandinputforthepoint {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasopencommandinputforthepoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DI point is already configured as open command input for the point {0}(Conroller{1} -&gt; {2} -&gt;{3}).
        /// </summary>
        internal static string thedipointisalreadyconfiguredasopencommandinputforthepoint1 {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasopencommandinputforthepoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The DI point is already configured as open command input for the point {0}(Conroller{1} -&gt; {2} -&gt;{3})..
        /// </summary>
        internal static string thedipointisalreadyconfiguredasopencommandinputforthepoint2 {
            get {
                return ResourceManager.GetString("thedipointisalreadyconfiguredasopencommandinputforthepoint2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The directory containing dccp firmware does not exists. Do you want to continue with Ver {0} Build {1}.
        /// </summary>
        internal static string thedirectorycontainingdccpfirmwaredoesnotexists {
            get {
                return ResourceManager.GetString("thedirectorycontainingdccpfirmwaredoesnotexists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The directory containing dccp firmware does not exists. Do you want to continue with Ver {0} Build {1}.
        /// </summary>
        internal static string thedirectorycontainingdccpfirmwaredoesnotexists1 {
            get {
                return ResourceManager.GetString("thedirectorycontainingdccpfirmwaredoesnotexists1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The directory containing dccp firmware does not exists. Do you want to continue with Ver {0} Build {1} .
        /// </summary>
        internal static string thedirectorycontainingdccpfirmwaredoesnotexists2 {
            get {
                return ResourceManager.GetString("thedirectorycontainingdccpfirmwaredoesnotexists2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The field {0}.Row{1} cannot be empty, when the mapping profile is given . Please provide a valid input and try again.
        /// </summary>
        internal static string thefield {
            get {
                return ResourceManager.GetString("thefield", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The field {0}.Row{1} cannot be empty, when the mapping profile is given.
        /// </summary>
        internal static string thefield1 {
            get {
                return ResourceManager.GetString("thefield1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The field {0}. Row {1} cannot be empty, when the mapping profile is given .
        /// </summary>
        internal static string thefield2 {
            get {
                return ResourceManager.GetString("thefield2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file {0} already exists, Do you want to overwrite the file ?.
        /// </summary>
        internal static string thefile {
            get {
                return ResourceManager.GetString("thefile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file {0} already exists.
        /// </summary>
        internal static string thefile1 {
            get {
                return ResourceManager.GetString("thefile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The file {0} already exists. .
        /// </summary>
        internal static string thefile2 {
            get {
                return ResourceManager.GetString("thefile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file name is invalid, please enter a valid pagename.
        /// </summary>
        internal static string thefilenameisinvalidpleaseenteravalidpagename {
            get {
                return ResourceManager.GetString("thefilenameisinvalidpleaseenteravalidpagename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file name is invalid, please enter a valid pagename.
        /// </summary>
        internal static string thefilenameisinvalidpleaseenteravalidpagename1 {
            get {
                return ResourceManager.GetString("thefilenameisinvalidpleaseenteravalidpagename1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The file name is invalid, please enter a valid pagename. .
        /// </summary>
        internal static string thefilenameisinvalidpleaseenteravalidpagename2 {
            get {
                return ResourceManager.GetString("thefilenameisinvalidpleaseenteravalidpagename2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file name should not exceed more than 40 characters..
        /// </summary>
        internal static string thefilenameshouldnotexceedmorethan40characters {
            get {
                return ResourceManager.GetString("thefilenameshouldnotexceedmorethan40characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file name should not exceed more than 40 characters..
        /// </summary>
        internal static string thefilenameshouldnotexceedmorethan40characters1 {
            get {
                return ResourceManager.GetString("thefilenameshouldnotexceedmorethan40characters1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The file name should not exceed more than 40 characters.. .
        /// </summary>
        internal static string thefilenameshouldnotexceedmorethan40characters2 {
            get {
                return ResourceManager.GetString("thefilenameshouldnotexceedmorethan40characters2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first character of filename must be an alphabet..
        /// </summary>
        internal static string thefirstcharacteroffilenamemustbeanalphabet {
            get {
                return ResourceManager.GetString("thefirstcharacteroffilenamemustbeanalphabet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first character of filename must be an alphabet..
        /// </summary>
        internal static string thefirstcharacteroffilenamemustbeanalphabet1 {
            get {
                return ResourceManager.GetString("thefirstcharacteroffilenamemustbeanalphabet1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The first character of filename must be an alphabet.. .
        /// </summary>
        internal static string thefirstcharacteroffilenamemustbeanalphabet2 {
            get {
                return ResourceManager.GetString("thefirstcharacteroffilenamemustbeanalphabet2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first field of {0}. The row {1} shall be a string and it cannot be empty.
        /// </summary>
        internal static string thefirstfieldof {
            get {
                return ResourceManager.GetString("thefirstfieldof", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first field of {0}. The row {1} shall be a string and it cannot be empty.
        /// </summary>
        internal static string thefirstfieldof1 {
            get {
                return ResourceManager.GetString("thefirstfieldof1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The first field of {0}. The row {1} shall be a string and it cannot be empty. .
        /// </summary>
        internal static string thefirstfieldof2 {
            get {
                return ResourceManager.GetString("thefirstfieldof2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The format of {0} row{1} is wrong, Please provide a valid input and correct it. .
        /// </summary>
        internal static string theformatof {
            get {
                return ResourceManager.GetString("theformatof", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The format of {0} row{1} is wrong, Please provide a valid input and correct it.
        /// </summary>
        internal static string theformatof1 {
            get {
                return ResourceManager.GetString("theformatof1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The format of {0} row{1} is wrong, Please provide a valid input and correct it..
        /// </summary>
        internal static string theformatof2 {
            get {
                return ResourceManager.GetString("theformatof2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The gateway does not support DB monitor.
        /// </summary>
        internal static string thegatewaydoesnotsupportdbmonitor {
            get {
                return ResourceManager.GetString("thegatewaydoesnotsupportdbmonitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The gateway does not support DB monitor.
        /// </summary>
        internal static string thegatewaydoesnotsupportdbmonitor1 {
            get {
                return ResourceManager.GetString("thegatewaydoesnotsupportdbmonitor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The gateway does not support DB monitor. .
        /// </summary>
        internal static string thegatewaydoesnotsupportdbmonitor2 {
            get {
                return ResourceManager.GetString("thegatewaydoesnotsupportdbmonitor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The gcb row must be either &apos;GN&apos; or &apos;GT&apos; for this controller.
        /// </summary>
        internal static string thegcb {
            get {
                return ResourceManager.GetString("thegcb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The gcb row must be either &apos;GN&apos; or &apos;GT&apos; for this controller.
        /// </summary>
        internal static string thegcb1 {
            get {
                return ResourceManager.GetString("thegcb1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the gcb row must be either &apos;GN&apos; or &apos;GT&apos; for this controller.
        /// </summary>
        internal static string thegcb2 {
            get {
                return ResourceManager.GetString("thegcb2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The  Given pagename is not valid.Please enter a valid pagename..
        /// </summary>
        internal static string thegivenpagenameisnotvalidpleaseenteravalidpagename {
            get {
                return ResourceManager.GetString("thegivenpagenameisnotvalidpleaseenteravalidpagename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The  Given pagename is not valid.Please enter a valid pagename..
        /// </summary>
        internal static string thegivenpagenameisnotvalidpleaseenteravalidpagename1 {
            get {
                return ResourceManager.GetString("thegivenpagenameisnotvalidpleaseenteravalidpagename1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Given pagename is not valid.Please enter a valid pagename.. .
        /// </summary>
        internal static string thegivenpagenameisnotvalidpleaseenteravalidpagename2 {
            get {
                return ResourceManager.GetString("thegivenpagenameisnotvalidpleaseenteravalidpagename2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The header is not matching with the profile header, Please select a valid file. .
        /// </summary>
        internal static string theheaderisnotmatching {
            get {
                return ResourceManager.GetString("theheaderisnotmatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The header is not matching with the profile header, Please select a valid file.
        /// </summary>
        internal static string theheaderisnotmatching1 {
            get {
                return ResourceManager.GetString("theheaderisnotmatching1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The header is not matching with the profile header, Please select a valid file.
        /// </summary>
        internal static string theheaderisnotmatching2 {
            get {
                return ResourceManager.GetString("theheaderisnotmatching2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The help file is missing, do you want to download the help file ?.
        /// </summary>
        internal static string thehelpfile {
            get {
                return ResourceManager.GetString("thehelpfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The help file is missing..
        /// </summary>
        internal static string thehelpfile1 {
            get {
                return ResourceManager.GetString("thehelpfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The help file is missing, do you want to download the help file .
        /// </summary>
        internal static string thehelpfile2 {
            get {
                return ResourceManager.GetString("thehelpfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The hmi files having mismatch with the configuration cannot be downloaded. Perform the operation individually, Do you want to Continue with the hmi files that does not have any mismatch with the Configuration .
        /// </summary>
        internal static string thehmifileshavingmismatchwiththeconfigurationcannotbedownloadedperformtheoperationindividually {
            get {
                return ResourceManager.GetString("thehmifileshavingmismatchwiththeconfigurationcannotbedownloadedperformtheoperationindividual" +
                        "ly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The hmi files having mismatch with the configuration cannot be downloaded. Perform the operation individually.
        /// </summary>
        internal static string thehmifileshavingmismatchwiththeconfigurationcannotbedownloadedperformtheoperationindividually1 {
            get {
                return ResourceManager.GetString("thehmifileshavingmismatchwiththeconfigurationcannotbedownloadedperformtheoperationindividual" +
                        "ly1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The hmi files having mismatch with the configuration cannot be downloaded. Perform the operation individually, Do you want to Continue with the hmi files that does not have any mismatch with the Configuration. 
        /// </summary>
        internal static string thehmifileshavingmismatchwiththeconfigurationcannotbedownloadedperformtheoperationindividually2 {
            get {
                return ResourceManager.GetString("thehmifileshavingmismatchwiththeconfigurationcannotbedownloadedperformtheoperationindividual" +
                        "ly2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The hmi settings is not configured for this device, please do a upload protocol in EasyConnect to proceed.
        /// </summary>
        internal static string thehmisettingsisnotconfiguredforthisdevice {
            get {
                return ResourceManager.GetString("thehmisettingsisnotconfiguredforthisdevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The hmi settings is not configured for this device, please do a upload protocol in EasyConnect to proceed.
        /// </summary>
        internal static string thehmisettingsisnotconfiguredforthisdevice1 {
            get {
                return ResourceManager.GetString("thehmisettingsisnotconfiguredforthisdevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The hmi settings is not configured for this device, please do a upload protocol in EasyConnect to proceed. .
        /// </summary>
        internal static string thehmisettingsisnotconfiguredforthisdevice2 {
            get {
                return ResourceManager.GetString("thehmisettingsisnotconfiguredforthisdevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The iccp tag {0} row {1} already exists. Do you want to override?.
        /// </summary>
        internal static string theiccptag {
            get {
                return ResourceManager.GetString("theiccptag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The iccp tag {0} row {1} already exists. Please check.
        /// </summary>
        internal static string theiccptag1 {
            get {
                return ResourceManager.GetString("theiccptag1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The iccp tag {0} row {1} already exists. Please check. .
        /// </summary>
        internal static string theiccptag2 {
            get {
                return ResourceManager.GetString("theiccptag2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The File format is not identified. The imported Protocol will be saved as {0} in DCCP{1}
        /// </summary>
        internal static string Theimportedprotocolwillbesavedas {
            get {
                return ResourceManager.GetString("Theimportedprotocolwillbesavedas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The File format is not identified. The imported Protocol will be saved as {0} in DCCP{1}
        /// </summary>
        internal static string Theimportedprotocolwillbesavedas1 {
            get {
                return ResourceManager.GetString("Theimportedprotocolwillbesavedas1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The internal log directory path is not set in the selected device, Do you want to set the default Log Directory path.
        /// </summary>
        internal static string theinternallogdirectorypathisnotsetintheselecteddevice {
            get {
                return ResourceManager.GetString("theinternallogdirectorypathisnotsetintheselecteddevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The internal log directory path is not set in the selected device.
        /// </summary>
        internal static string theinternallogdirectorypathisnotsetintheselecteddevice1 {
            get {
                return ResourceManager.GetString("theinternallogdirectorypathisnotsetintheselecteddevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to    The internal log directory path is not set in the selected device, Do you want to set the default Log Directory path. .
        /// </summary>
        internal static string theinternallogdirectorypathisnotsetintheselecteddevice2 {
            get {
                return ResourceManager.GetString("theinternallogdirectorypathisnotsetintheselecteddevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lenght of {0} is{1},it should be less than or equal to{2} for the row{3}. .
        /// </summary>
        internal static string thelenghtof {
            get {
                return ResourceManager.GetString("thelenghtof", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lenght of {0} is{1},it should be less than or equal to{2} for the row{3}.
        /// </summary>
        internal static string thelenghtof1 {
            get {
                return ResourceManager.GetString("thelenghtof1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lenght of {0} is{1},it should be less than or equal to{2} for the row{3}.
        /// </summary>
        internal static string thelenghtof2 {
            get {
                return ResourceManager.GetString("thelenghtof2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lnode Type Xml node not found in the XML document..
        /// </summary>
        internal static string thelnodetypexmlnodenotfoundinthexmldocument {
            get {
                return ResourceManager.GetString("thelnodetypexmlnodenotfoundinthexmldocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lnode Type Xml node not found in the XML document..
        /// </summary>
        internal static string thelnodetypexmlnodenotfoundinthexmldocument1 {
            get {
                return ResourceManager.GetString("thelnodetypexmlnodenotfoundinthexmldocument1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The lnode Type Xml node not found in the XML document.. .
        /// </summary>
        internal static string thelnodetypexmlnodenotfoundinthexmldocument2 {
            get {
                return ResourceManager.GetString("thelnodetypexmlnodenotfoundinthexmldocument2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The maximum number of comports available for transmission is 1 and are configured for transmode 2.
        /// </summary>
        internal static string themaximumnumberofcomportsavailablefor {
            get {
                return ResourceManager.GetString("themaximumnumberofcomportsavailablefor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The maximum number of comports available for transmission is 1 and are configured for transmode 2.
        /// </summary>
        internal static string themaximumnumberofcomportsavailablefor1 {
            get {
                return ResourceManager.GetString("themaximumnumberofcomportsavailablefor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The maximum number of comports available for transmission is 1 and are configured for transmode 2. .
        /// </summary>
        internal static string themaximumnumberofcomportsavailablefor2 {
            get {
                return ResourceManager.GetString("themaximumnumberofcomportsavailablefor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The maximum number of comports configured for transmission is 2 and are available for transmode 1.
        /// </summary>
        internal static string themaximumnumberofcomportsconfiguredefor {
            get {
                return ResourceManager.GetString("themaximumnumberofcomportsconfiguredefor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The mdas.prop file containing sync5000 database information is missing in the application directory. This property is required to access the sync5000 database Instance identifier. Do you want to continue migration without this property ?.
        /// </summary>
        internal static string themdaspropfilewithsync5000databaseinformationismissing {
            get {
                return ResourceManager.GetString("themdaspropfilewithsync5000databaseinformationismissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The mdas.prop file containing sync5000 database information is missing in the application directory. This property is required to access the sync5000 database Instance identifier. Do you want to continue migration without this property.
        /// </summary>
        internal static string themdaspropfilewithsync5000databaseinformationismissing1 {
            get {
                return ResourceManager.GetString("themdaspropfilewithsync5000databaseinformationismissing1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The mdas.prop file containing sync5000 database information is missing in the application directory. This property is required to access the sync5000 database Instance identifier. Do you want to continue migration without this property ?.
        /// </summary>
        internal static string themdaspropfilewithsync5000databaseinformationismissing2 {
            get {
                return ResourceManager.GetString("themdaspropfilewithsync5000databaseinformationismissing2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The meter serial number has already been used {0} row  {1}. Do you want to continue?.
        /// </summary>
        internal static string themeterserialnumberhasalreadybeenused {
            get {
                return ResourceManager.GetString("themeterserialnumberhasalreadybeenused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The meter serial number has already been used {0} row  {1}.
        /// </summary>
        internal static string themeterserialnumberhasalreadybeenused1 {
            get {
                return ResourceManager.GetString("themeterserialnumberhasalreadybeenused1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The meter serial number has already been used {0} row  {1}. .
        /// </summary>
        internal static string themeterserialnumberhasalreadybeenused2 {
            get {
                return ResourceManager.GetString("themeterserialnumberhasalreadybeenused2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The mms tag {0} row {1} already exists. Do you want to override?.
        /// </summary>
        internal static string themmstag {
            get {
                return ResourceManager.GetString("themmstag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The mms tag {0} row {1} already exists. Please check.
        /// </summary>
        internal static string themmstag1 {
            get {
                return ResourceManager.GetString("themmstag1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The mms tag {0} row {1} already exists. Please check. .
        /// </summary>
        internal static string themmstag2 {
            get {
                return ResourceManager.GetString("themmstag2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name {0} is invalid, the name should start with an alphabet or _ and the remaining can contain alphabets or spaces or numbers or _ .
        /// </summary>
        internal static string thename {
            get {
                return ResourceManager.GetString("thename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name {0} is invalid, the name should start with an alphabet or _ and the remaining can contain alphabets or spaces or numbers or _.
        /// </summary>
        internal static string thename1 {
            get {
                return ResourceManager.GetString("thename1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name  {0} is invalid, the name should start with an alphabet or _ and the remaining can contain alphabets or spaces or numbers or _ .
        /// </summary>
        internal static string thename2 {
            get {
                return ResourceManager.GetString("thename2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name of the License file should be &apos;LicenceInfo.xml&apos;. Please provide a valid input..
        /// </summary>
        internal static string thenameofthelicensefileshouldbe {
            get {
                return ResourceManager.GetString("thenameofthelicensefileshouldbe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name of the License file should be &apos;LicenceInfo.xml&apos;. Please provide a valid input..
        /// </summary>
        internal static string thenameofthelicensefileshouldbe1 {
            get {
                return ResourceManager.GetString("thenameofthelicensefileshouldbe1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name of the License file should be &apos;LicenceInfo.xml&apos;. Please provide a valid input. .
        /// </summary>
        internal static string thenameofthelicensefileshouldbe2 {
            get {
                return ResourceManager.GetString("thenameofthelicensefileshouldbe2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The next DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt; {3}). Do you want to continue?.
        /// </summary>
        internal static string thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint {
            get {
                return ResourceManager.GetString("thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The next DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt; {3}).
        /// </summary>
        internal static string thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint1 {
            get {
                return ResourceManager.GetString("thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to      The next DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt; {3}) in the given mapping profile.
        /// </summary>
        internal static string thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint11 {
            get {
                return ResourceManager.GetString("thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The next DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt; {3}) in the given mapping profile. Do you want to continue?.
        /// </summary>
        internal static string thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint12 {
            get {
                return ResourceManager.GetString("thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The next DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt; {3}) in the given mapping profile.
        /// </summary>
        internal static string thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint2 {
            get {
                return ResourceManager.GetString("thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The next DI point is already configured as feedback address for the point {0}(Controller{1} -&gt; {2} -&gt; {3}) in the given mapping profile. .
        /// </summary>
        internal static string thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint3 {
            get {
                return ResourceManager.GetString("thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The node address of this node has already been configured for Node {0} -&gt; {1},Row {2}. Do you want to continue?.
        /// </summary>
        internal static string thenodeaddressofthisnodehasalreadybeenconfiguredfornode {
            get {
                return ResourceManager.GetString("thenodeaddressofthisnodehasalreadybeenconfiguredfornode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The node address of this node has already been configured for Node {0} -&gt; {1},Row {2}.
        /// </summary>
        internal static string thenodeaddressofthisnodehasalreadybeenconfiguredfornode1 {
            get {
                return ResourceManager.GetString("thenodeaddressofthisnodehasalreadybeenconfiguredfornode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The node address of this node has already been configured for Node {0} -&gt; {1},Row {2}. .
        /// </summary>
        internal static string thenodeaddressofthisnodehasalreadybeenconfiguredfornode2 {
            get {
                return ResourceManager.GetString("thenodeaddressofthisnodehasalreadybeenconfiguredfornode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The node from which the points are mapped does not exist in the pasted device, please change it to a valid node and try again.
        /// </summary>
        internal static string thenodefromwhichthepointsaremappeddoesnotexistinthepasteddevice {
            get {
                return ResourceManager.GetString("thenodefromwhichthepointsaremappeddoesnotexistinthepasteddevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The node from which the points are mapped does not exist in the pasted device, please change it to a valid node and try again.
        /// </summary>
        internal static string thenodefromwhichthepointsaremappeddoesnotexistinthepasteddevice1 {
            get {
                return ResourceManager.GetString("thenodefromwhichthepointsaremappeddoesnotexistinthepasteddevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The node from which the points are mapped does not exist in the pasted device, please change it to a valid node and try again. .
        /// </summary>
        internal static string thenodefromwhichthepointsaremappeddoesnotexistinthepasteddevice2 {
            get {
                return ResourceManager.GetString("thenodefromwhichthepointsaremappeddoesnotexistinthepasteddevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points exceeds the limit file {0}: row {1}.
        /// </summary>
        internal static string thenumberofpointsexceedsthelimit {
            get {
                return ResourceManager.GetString("thenumberofpointsexceedsthelimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points exceeds the limit file {0}: row {1}.
        /// </summary>
        internal static string thenumberofpointsexceedsthelimit1 {
            get {
                return ResourceManager.GetString("thenumberofpointsexceedsthelimit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The number of points exceeds the limit file {0}: row {1}. .
        /// </summary>
        internal static string thenumberofpointsexceedsthelimit2 {
            get {
                return ResourceManager.GetString("thenumberofpointsexceedsthelimit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points in the mapped rows exceeds the maximum points in the profile row &apos;{0}&apos; - Node &apos;{1}&apos;.
        /// </summary>
        internal static string thenumberofpointsinthemappedrowsexceedsthemaximumpointsintheprofilerow {
            get {
                return ResourceManager.GetString("thenumberofpointsinthemappedrowsexceedsthemaximumpointsintheprofilerow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points in the mapped rows exceeds the maximum points in the profile row &apos;{0}&apos; - Node &apos;{1}&apos;.
        /// </summary>
        internal static string thenumberofpointsinthemappedrowsexceedsthemaximumpointsintheprofilerow1 {
            get {
                return ResourceManager.GetString("thenumberofpointsinthemappedrowsexceedsthemaximumpointsintheprofilerow1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The number of points in the mapped rows exceeds the maximum points in the profile row &apos;{0}&apos; - Node &apos;{1}&apos;. .
        /// </summary>
        internal static string thenumberofpointsinthemappedrowsexceedsthemaximumpointsintheprofilerow2 {
            get {
                return ResourceManager.GetString("thenumberofpointsinthemappedrowsexceedsthemaximumpointsintheprofilerow2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points of the dependent data type row is not 1, {0} row.
        /// </summary>
        internal static string thenumberofpointsofthedependentdatatyperow {
            get {
                return ResourceManager.GetString("thenumberofpointsofthedependentdatatyperow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points of the dependent data type row is not 1, {0} row.
        /// </summary>
        internal static string thenumberofpointsofthedependentdatatyperow1 {
            get {
                return ResourceManager.GetString("thenumberofpointsofthedependentdatatyperow1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points of the dependent data type row is not 1,  {0} row.
        /// </summary>
        internal static string thenumberofpointsofthedependentdatatyperow2 {
            get {
                return ResourceManager.GetString("thenumberofpointsofthedependentdatatyperow2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points shall be greater than {0}. The row:{1}.
        /// </summary>
        internal static string thenumberofpointsshouldbegreaterthan {
            get {
                return ResourceManager.GetString("thenumberofpointsshouldbegreaterthan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points shall be greater than {0}. The row:{1}.
        /// </summary>
        internal static string thenumberofpointsshouldbegreaterthan1 {
            get {
                return ResourceManager.GetString("thenumberofpointsshouldbegreaterthan1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The number of points shall be greater than {0}. The row:{1}. .
        /// </summary>
        internal static string thenumberofpointsshouldbegreaterthan2 {
            get {
                return ResourceManager.GetString("thenumberofpointsshouldbegreaterthan2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points shall be greater than the offset configured for the special function of this row.
        /// </summary>
        internal static string thenumberofpointsshouldbegreaterthantheoffsetconfiguredforthespecialfunctionofthisrow {
            get {
                return ResourceManager.GetString("thenumberofpointsshouldbegreaterthantheoffsetconfiguredforthespecialfunctionofthisrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of points shall be greater than the offset configured for the special function of this row.
        /// </summary>
        internal static string thenumberofpointsshouldbegreaterthantheoffsetconfiguredforthespecialfunctionofthisrow1 {
            get {
                return ResourceManager.GetString("thenumberofpointsshouldbegreaterthantheoffsetconfiguredforthespecialfunctionofthisrow1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The number of points shall be greater than the offset configured for the special function of this row.  .
        /// </summary>
        internal static string thenumberofpointsshouldbegreaterthantheoffsetconfiguredforthespecialfunctionofthisrow2 {
            get {
                return ResourceManager.GetString("thenumberofpointsshouldbegreaterthantheoffsetconfiguredforthespecialfunctionofthisrow2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The only possible channel mode that can be configured for com9-com12 is half-duplex. The port is set to the corresponding channel mode. Do you want to continue?.
        /// </summary>
        internal static string theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex {
            get {
                return ResourceManager.GetString("theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The only possible channel mode that can be configured for com9-com12 is half-duplex. The port is set to the corresponding channel mode.
        /// </summary>
        internal static string theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex1 {
            get {
                return ResourceManager.GetString("theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The only possible channel mode that can be configured for com9-com12 is half-duplex. The port is set to the corresponding channel mode. 
        /// </summary>
        internal static string theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex2 {
            get {
                return ResourceManager.GetString("theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The only possible channel type that can be configured for com5-com8 is rs232. The configured port {0} is of Network Type({1}) . Do you want to continue?.
        /// </summary>
        internal static string theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs232 {
            get {
                return ResourceManager.GetString("theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to   The only possible channel type that can be configured for com5-com8 is rs232. The configured port {0} is of Network Type({1}) .
        /// </summary>
        internal static string theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs2321 {
            get {
                return ResourceManager.GetString("theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs2321", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The only possible channel type that can be configured for com5-com8 is rs232. The configured port {0} is of Network Type({1}) . 
        /// </summary>
        internal static string theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs2322 {
            get {
                return ResourceManager.GetString("theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs2322", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The only possible channel type that can be configured for com9-com12 is RS485. The port is set to the corresponding channel type. Do you want to continue?.
        /// </summary>
        internal static string theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs485 {
            get {
                return ResourceManager.GetString("theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs485", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The only possible channel type that can be configured for com9-com12 is RS485. The port is set to the corresponding channel type.
        /// </summary>
        internal static string theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs4851 {
            get {
                return ResourceManager.GetString("theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs4851", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The only possible channel type that can be configured for com9-com12 is RS485. The port is set to the corresponding channel type. 
        /// </summary>
        internal static string theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs4852 {
            get {
                return ResourceManager.GetString("theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs4852", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The opening and clossing brackets are not matching.
        /// </summary>
        internal static string theopeningandclossingbracketsarenotmatching {
            get {
                return ResourceManager.GetString("theopeningandclossingbracketsarenotmatching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The opening and clossing brackets are not matching.
        /// </summary>
        internal static string theopeningandclossingbracketsarenotmatching1 {
            get {
                return ResourceManager.GetString("theopeningandclossingbracketsarenotmatching1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The opening and clossing brackets are not matching..
        /// </summary>
        internal static string theopeningandclossingbracketsarenotmatching2 {
            get {
                return ResourceManager.GetString("theopeningandclossingbracketsarenotmatching2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The page name is invalid, Do you want to delete the page {0}.
        /// </summary>
        internal static string thepagenameisinvalid {
            get {
                return ResourceManager.GetString("thepagenameisinvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The page name is invalid, Do you want to delete the page {0}.
        /// </summary>
        internal static string thepagenameisinvalid1 {
            get {
                return ResourceManager.GetString("thepagenameisinvalid1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The page name is invalid, Do you want to delete the page {0}. .
        /// </summary>
        internal static string thepagenameisinvalid2 {
            get {
                return ResourceManager.GetString("thepagenameisinvalid2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path does not exist: &apos;{0}&apos;. .
        /// </summary>
        internal static string thepathdoesnotexist {
            get {
                return ResourceManager.GetString("thepathdoesnotexist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The path does not exist: &apos;{0}&apos;.
        /// </summary>
        internal static string thepathdoesnotexist1 {
            get {
                return ResourceManager.GetString("thepathdoesnotexist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The path does not exist: &apos;{0}&apos;. .
        /// </summary>
        internal static string thepathdoesnotexist2 {
            get {
                return ResourceManager.GetString("thepathdoesnotexist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PDCI is currently connected with application version {0} and the selected version is {1}. Hence there could be functional mismatch. Do you want to continue ?.
        /// </summary>
        internal static string thepdciscurrentlyconnectedwith {
            get {
                return ResourceManager.GetString("thepdciscurrentlyconnectedwith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PDCI is currently connected with application version {0} and the selected version is {1}. Hence there could be functional mismatch.
        /// </summary>
        internal static string thepdciscurrentlyconnectedwith1 {
            get {
                return ResourceManager.GetString("thepdciscurrentlyconnectedwith1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PDCI is currently connected with application version {0} and the selected version is {1}. Hence there could be functional mismatch. 
        /// </summary>
        internal static string thepdciscurrentlyconnectedwith2 {
            get {
                return ResourceManager.GetString("thepdciscurrentlyconnectedwith2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PDCI is getting initialized, please retry after sometime..
        /// </summary>
        internal static string thepdcisgettinginitializedpleaseretry {
            get {
                return ResourceManager.GetString("thepdcisgettinginitializedpleaseretry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PDCI is getting initialized, please retry after sometime..
        /// </summary>
        internal static string thepdcisgettinginitializedpleaseretry1 {
            get {
                return ResourceManager.GetString("thepdcisgettinginitializedpleaseretry1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The PDCI is getting initialized, please retry after sometime.. .
        /// </summary>
        internal static string thepdcisgettinginitializedpleaseretry2 {
            get {
                return ResourceManager.GetString("thepdcisgettinginitializedpleaseretry2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  P.
        /// </summary>
        internal static string thepoint {
            get {
                return ResourceManager.GetString("thepoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  P.
        /// </summary>
        internal static string thepoint1 {
            get {
                return ResourceManager.GetString("thepoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to thePoint.
        /// </summary>
        internal static string thepoint2 {
            get {
                return ResourceManager.GetString("thepoint2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The point cannot be configured as double command as the next point is already configured as double command ({0}-{1} -&gt;{2} -&gt;{3}) Row {4} Do you want to continue?.
        /// </summary>
        internal static string thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The point cannot be configured as double command as the next point is already configured as double command ({0}-{1} -&gt;{2} -&gt;{3}) Row {4}.
        /// </summary>
        internal static string thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand1 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The point cannot be configured as double command as the next point is already configured as double command ({0}-{1} -&gt;{2} -&gt;{3}) Row {4} .
        /// </summary>
        internal static string thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand2 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The point cannot be configured as double command as there is no next point((Node-{0} &gt;{1} trip close {2} row and trip open {3} row)). Please change it or Add a new row and try again.
        /// </summary>
        internal static string thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The point cannot be configured as double command as there is no next point((Node-{0} &gt;{1} trip close {2} row and trip open {3} row)). Please change it or Add a new row and try again.
        /// </summary>
        internal static string thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint1 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  The point cannot be configured as double command as there is no next point((Node-{0} &gt;{1} trip close {2} row and trip open {3} row)). Please change it or Add a new row and try again. .
        /// </summary>
        internal static string thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint2 {
            get {
                return ResourceManager.GetString("thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint2", resourceCulture);
            }
        }
    }
}
