namespace EasyConnect {
    internal partial class Resource {
        
        /// <summary>
        ///   Looks up a localized string similar to  .
        /// </summary>
        internal static string space {
            get {
                return ResourceManager.GetString("space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploading SEL data file....
        /// </summary>
        internal static string uploadingseldatafile {
            get {
                return ResourceManager.GetString("uploadingseldatafile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use LAN IP.
        /// </summary>
        internal static string uselanip {
            get {
                return ResourceManager.GetString("uselanip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User.
        /// </summary>
        internal static string user {
            get {
                return ResourceManager.GetString("user", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users.
        /// </summary>
        internal static string userParentNode {
            get {
                return ResourceManager.GetString("userParentNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User List.
        /// </summary>
        internal static string userlist {
            get {
                return ResourceManager.GetString("userlist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User logged out. Session duration: .
        /// </summary>
        internal static string userloggedoutsessionduration {
            get {
                return ResourceManager.GetString("userloggedoutsessionduration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User name can contain only alphanumeric characters..
        /// </summary>
        internal static string usernamecancontainonlyalphanumericcharacters {
            get {
                return ResourceManager.GetString("usernamecancontainonlyalphanumericcharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User name exceeds the maximum limit..
        /// </summary>
        internal static string usernameexceedsthemaximumlimit {
            get {
                return ResourceManager.GetString("usernameexceedsthemaximumlimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  user(s)?.
        /// </summary>
        internal static string users {
            get {
                return ResourceManager.GetString("users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Users.
        /// </summary>
        internal static string users1 {
            get {
                return ResourceManager.GetString("users1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use VPN IP.
        /// </summary>
        internal static string usevpnip {
            get {
                return ResourceManager.GetString("usevpnip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to valid.
        /// </summary>
        internal static string valid {
            get {
                return ResourceManager.GetString("valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A valid password can contain a minimum of 1 and a maximum of 100 characters..
        /// </summary>
        internal static string validpasswordcancontainminimumof1andamaximumof100characters {
            get {
                return ResourceManager.GetString("validpasswordcancontainminimumof1andamaximumof100characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value.
        /// </summary>
        internal static string value {
            get {
                return ResourceManager.GetString("value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  value as 0 or a number between 10 and 300..
        /// </summary>
        internal static string valueas0oranumberbetween10and300 {
            get {
                return ResourceManager.GetString("valueas0oranumberbetween10and300", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value as 0 or a number between 15 and 10080..
        /// </summary>
        internal static string valueas0oranumberbetween15and10080 {
            get {
                return ResourceManager.GetString("valueas0oranumberbetween15and10080", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value between.
        /// </summary>
        internal static string valuebetween {
            get {
                return ResourceManager.GetString("valuebetween", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value between 0000 to FFFF..
        /// </summary>
        internal static string valuebetween0000toffff {
            get {
                return ResourceManager.GetString("valuebetween0000toffff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value can contain only digits 0-9 and uppercase alphabets A-F. .
        /// </summary>
        internal static string valuecancontainonlydigits09anduppercasealphabatsaf {
            get {
                return ResourceManager.GetString("valuecancontainonlydigits09anduppercasealphabatsaf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value can only be.
        /// </summary>
        internal static string valuecanonlybe {
            get {
                return ResourceManager.GetString("valuecanonlybe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value in .
        /// </summary>
        internal static string valuein {
            get {
                return ResourceManager.GetString("valuein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value in FRTU IO is not defined..
        /// </summary>
        internal static string valueinfrtuioisnotdefined {
            get {
                return ResourceManager.GetString("valueinfrtuioisnotdefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to value in MRTU IO is not defined..
        /// </summary>
        internal static string valueinmrtuioisnotdefined {
            get {
                return ResourceManager.GetString("valueinmrtuioisnotdefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value is too large for the selected operation..
        /// </summary>
        internal static string valueistoolargefortheselectedoperation {
            get {
                return ResourceManager.GetString("valueistoolargefortheselectedoperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version Info.
        /// </summary>
        internal static string versioninfo {
            get {
                return ResourceManager.GetString("versioninfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VLAN ID characters shall be limited to 0-9 and A-F, and the maximum length is 3 characters..
        /// </summary>
        internal static string vlanidcharactersshallbelimitedto09andafandmaximumlengthof3characters {
            get {
                return ResourceManager.GetString("vlanidcharactersshallbelimitedto09andafandmaximumlengthof3characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VPN node: VPN number not found.
        /// </summary>
        internal static string vpnnodevpnnumbernotfound {
            get {
                return ResourceManager.GetString("vpnnodevpnnumbernotfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string warning {
            get {
                return ResourceManager.GetString("warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to which is mapped for the station.
        /// </summary>
        internal static string whichismappedforthestation {
            get {
                return ResourceManager.GetString("whichismappedforthestation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to proceed?.
        /// </summary>
        internal static string wouldyouliketoproceed {
            get {
                return ResourceManager.GetString("wouldyouliketoproceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to update the DCCP firmware?.
        /// </summary>
        internal static string wouldyouliketoupdatethedccpfirmware {
            get {
                return ResourceManager.GetString("wouldyouliketoupdatethedccpfirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML node.
        /// </summary>
        internal static string xmlnode {
            get {
                return ResourceManager.GetString("xmlnode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML tag name must be unique. The same tag name already exists..
        /// </summary>
        internal static string xmltagnamemustbeuniquesametagnamealreadyexists {
            get {
                return ResourceManager.GetString("xmltagnamemustbeuniquesametagnamealreadyexists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XML value cannot be the same as the parameter XML tag name..
        /// </summary>
        internal static string xmlvaluecannotbethesameasparameterxmltagname {
            get {
                return ResourceManager.GetString("xmlvaluecannotbethesameasparameterxmltagname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XPath expression is .
        /// </summary>
        internal static string xpathexpressionis {
            get {
                return ResourceManager.GetString("xpathexpressionis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are using DCCP version.
        /// </summary>
        internal static string youareusingdccpversion {
            get {
                return ResourceManager.GetString("youareusingdccpversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can add the user only if the.
        /// </summary>
        internal static string youcanaddtheuseronlyifthe {
            get {
                return ResourceManager.GetString("youcanaddtheuseronlyifthe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only.
        /// </summary>
        internal static string youcanconfigureonly {
            get {
                return ResourceManager.GetString("youcanconfigureonly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only 1 DLMS master with channel type PLC..
        /// </summary>
        internal static string youcanconfigureonly1dlmsmasterwithchanneltypeplc {
            get {
                return ResourceManager.GetString("youcanconfigureonly1dlmsmasterwithchanneltypeplc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only 25 recipients..
        /// </summary>
        internal static string youcanconfigureonly25recipients {
            get {
                return ResourceManager.GetString("youcanconfigureonly25recipients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one.
        /// </summary>
        internal static string youcanconfigureonlyone {
            get {
                return ResourceManager.GetString("youcanconfigureonlyone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one DLMS slave channel..
        /// </summary>
        internal static string youcanconfigureonlyonedlmsslavechannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonedlmsslavechannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one File Transfer slave channel..
        /// </summary>
        internal static string youcanconfigureonlyonefiletransferslavechannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonefiletransferslavechannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one HSB master channel..
        /// </summary>
        internal static string youcanconfigureonlyonehsbmasterchannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonehsbmasterchannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one ICCP peer channel..
        /// </summary>
        internal static string youcanconfigureonlyoneiccppeerchannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyoneiccppeerchannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one IEC61850 peer client channel..
        /// </summary>
        internal static string youcanconfigureonlyoneiec61850peerclientchannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyoneiec61850peerclientchannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one IEC61850 peer server channel..
        /// </summary>
        internal static string youcanconfigureonlyoneiec61850peerserverchannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyoneiec61850peerserverchannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one IOBoard master channel..
        /// </summary>
        internal static string youcanconfigureonlyoneiobordmasterchannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyoneiobordmasterchannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can configure only one Logic Interface master channel..
        /// </summary>
        internal static string youcanconfigureonlyonelogicinterfacemasterchannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonelogicinterfacemasterchannel", resourceCulture);
            }
        }
    }
}
