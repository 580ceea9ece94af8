namespace EasyConnect {
    internal partial class Resource {
        
        /// <summary>
        ///   Looks up a localized string similar to has not been configured.
        /// </summary>
        internal static string isnotdefined1 {
            get {
                return ResourceManager.GetString("isnotdefined1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to has not been defined.
        /// </summary>
        internal static string isnotdefined2 {
            get {
                return ResourceManager.GetString("isnotdefined2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not defined in the getChannelType() function!.
        /// </summary>
        internal static string isnotdefinedinthegetchanneltypefunction {
            get {
                return ResourceManager.GetString("isnotdefinedinthegetchanneltypefunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isn&apos;t defined in the getChannelType( ) function!.
        /// </summary>
        internal static string isnotdefinedinthegetchanneltypefunction1 {
            get {
                return ResourceManager.GetString("isnotdefinedinthegetchanneltypefunction1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to idnot defined as a valid channel type in getChannelType() function.
        /// </summary>
        internal static string isnotdefinedinthegetchanneltypefunction2 {
            get {
                return ResourceManager.GetString("isnotdefinedinthegetchanneltypefunction2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cannot be found in the register.
        /// </summary>
        internal static string isnotfound {
            get {
                return ResourceManager.GetString("isnotfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is incorrectly mapped with .
        /// </summary>
        internal static string isnotfound1 {
            get {
                return ResourceManager.GetString("isnotfound1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to doesn&apos;t belong to any network.
        /// </summary>
        internal static string isnotfound11 {
            get {
                return ResourceManager.GetString("isnotfound11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not correspondingly matching on the slave.
        /// </summary>
        internal static string isnotfound12 {
            get {
                return ResourceManager.GetString("isnotfound12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not mapped with a group.
        /// </summary>
        internal static string isnotfound2 {
            get {
                return ResourceManager.GetString("isnotfound2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not assigned with a parent network.
        /// </summary>
        internal static string isnotfound21 {
            get {
                return ResourceManager.GetString("isnotfound21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not assigned to a port.
        /// </summary>
        internal static string isnotfound22 {
            get {
                return ResourceManager.GetString("isnotfound22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not found.
        /// </summary>
        internal static string isnotfound3 {
            get {
                return ResourceManager.GetString("isnotfound3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to points is not mapped with correct datatype.
        /// </summary>
        internal static string isnotfound4 {
            get {
                return ResourceManager.GetString("isnotfound4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cannot be found in the received json string.
        /// </summary>
        internal static string isnotfoundinthefile {
            get {
                return ResourceManager.GetString("isnotfoundinthefile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not found in the selected file.
        /// </summary>
        internal static string isnotfoundinthefile1 {
            get {
                return ResourceManager.GetString("isnotfoundinthefile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not found in the selected file ..
        /// </summary>
        internal static string isnotfoundinthefile2 {
            get {
                return ResourceManager.GetString("isnotfoundinthefile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not matching with the configured ID code.
        /// </summary>
        internal static string isnotmatchingwiththeconfiguredidcode {
            get {
                return ResourceManager.GetString("isnotmatchingwiththeconfiguredidcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isn&apos;t matching with the configured ID code.
        /// </summary>
        internal static string isnotmatchingwiththeconfiguredidcode1 {
            get {
                return ResourceManager.GetString("isnotmatchingwiththeconfiguredidcode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not matching with the configured ID code..
        /// </summary>
        internal static string isnotmatchingwiththeconfiguredidcode2 {
            get {
                return ResourceManager.GetString("isnotmatchingwiththeconfiguredidcode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cannot be found in the register.
        ///Hence, it will be ignored from the mapping..
        /// </summary>
        internal static string isnotpresentintheimportingfile {
            get {
                return ResourceManager.GetString("isnotpresentintheimportingfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cannot be found in the register.
        ///Hence, it will be ignored from the mapping.
        /// </summary>
        internal static string isnotpresentintheimportingfile1 {
            get {
                return ResourceManager.GetString("isnotpresentintheimportingfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cannot be found in the register,
        ///Hence, it will be ignored from the mapping..
        /// </summary>
        internal static string isnotpresentintheimportingfile2 {
            get {
                return ResourceManager.GetString("isnotpresentintheimportingfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not selected for .
        /// </summary>
        internal static string isnotselectedfor {
            get {
                return ResourceManager.GetString("isnotselectedfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isn&apos;t selected for .
        /// </summary>
        internal static string isnotselectedfor1 {
            get {
                return ResourceManager.GetString("isnotselectedfor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not selected for ..
        /// </summary>
        internal static string isnotselectedfor2 {
            get {
                return ResourceManager.GetString("isnotselectedfor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not supported in this logic expression.
        /// </summary>
        internal static string isnotsupportedinthislogicexpression {
            get {
                return ResourceManager.GetString("isnotsupportedinthislogicexpression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isn&apos;t supported in this logic expression.
        /// </summary>
        internal static string isnotsupportedinthislogicexpression1 {
            get {
                return ResourceManager.GetString("isnotsupportedinthislogicexpression1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isn&apos;t supported in this logic expression..
        /// </summary>
        internal static string isnotsupportedinthislogicexpression11 {
            get {
                return ResourceManager.GetString("isnotsupportedinthislogicexpression11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TAG ID is not supported in this logic expression.
        /// </summary>
        internal static string isnotsupportedinthislogicexpression12 {
            get {
                return ResourceManager.GetString("isnotsupportedinthislogicexpression12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not supported in this logic expression..
        /// </summary>
        internal static string isnotsupportedinthislogicexpression2 {
            get {
                return ResourceManager.GetString("isnotsupportedinthislogicexpression2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is not supported in this logic expression...
        /// </summary>
        internal static string isnotsupportedinthislogicexpression3 {
            get {
                return ResourceManager.GetString("isnotsupportedinthislogicexpression3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is out of its range.
        /// </summary>
        internal static string isoutofitsrange {
            get {
                return ResourceManager.GetString("isoutofitsrange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isn&apos;t its range.
        /// </summary>
        internal static string isoutofitsrange1 {
            get {
                return ResourceManager.GetString("isoutofitsrange1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is out of its range..
        /// </summary>
        internal static string isoutofitsrange2 {
            get {
                return ResourceManager.GetString("isoutofitsrange2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is overlapped with .
        /// </summary>
        internal static string isoverlappedwithrange {
            get {
                return ResourceManager.GetString("isoverlappedwithrange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to isn&apos;t overlapped with .
        /// </summary>
        internal static string isoverlappedwithrange1 {
            get {
                return ResourceManager.GetString("isoverlappedwithrange1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is overlapped with ..
        /// </summary>
        internal static string isoverlappedwithrange2 {
            get {
                return ResourceManager.GetString("isoverlappedwithrange2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        internal static string ispassword {
            get {
                return ResourceManager.GetString("ispassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to password.
        /// </summary>
        internal static string ispassword1 {
            get {
                return ResourceManager.GetString("ispassword1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to password .
        /// </summary>
        internal static string ispassword2 {
            get {
                return ResourceManager.GetString("ispassword2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP address has been reserved for a deivce property,
        ///.
        /// </summary>
        internal static string isreservedaddress {
            get {
                return ResourceManager.GetString("isreservedaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP address has been reserved for a deivce property.
        ///.
        /// </summary>
        internal static string isreservedaddress1 {
            get {
                return ResourceManager.GetString("isreservedaddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP address has been reserved for a deivce property,
        /// .
        /// </summary>
        internal static string isreservedaddress2 {
            get {
                return ResourceManager.GetString("isreservedaddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .1 ,
        ///.2 and .3 are reserved.
        /// </summary>
        internal static string isreservedaddress215 {
            get {
                return ResourceManager.GetString("isreservedaddress215", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .1 ,
        ///.2 and .3 are reserved.
        ///.
        /// </summary>
        internal static string isreservedaddress2151 {
            get {
                return ResourceManager.GetString("isreservedaddress2151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .1 ,
        /// .2 and .3 are reserved.
        /// .
        /// </summary>
        internal static string isreservedaddress2152 {
            get {
                return ResourceManager.GetString("isreservedaddress2152", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is the internal modem port in .
        /// </summary>
        internal static string istheinternalmodemportin {
            get {
                return ResourceManager.GetString("istheinternalmodemportin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is the internal modem port in ..
        /// </summary>
        internal static string istheinternalmodemportin1 {
            get {
                return ResourceManager.GetString("istheinternalmodemportin1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is the internal modem port in it..
        /// </summary>
        internal static string istheinternalmodemportin2 {
            get {
                return ResourceManager.GetString("istheinternalmodemportin2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is used by another client.
        ///Please enter a different private subnet..
        /// </summary>
        internal static string isusedbyanotherclientpleaseenteradifferentprivatesubnet {
            get {
                return ResourceManager.GetString("isusedbyanotherclientpleaseenteradifferentprivatesubnet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is used by another client.
        ///Please enter a different private subnet.
        /// </summary>
        internal static string isusedbyanotherclientpleaseenteradifferentprivatesubnet1 {
            get {
                return ResourceManager.GetString("isusedbyanotherclientpleaseenteradifferentprivatesubnet1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is used by another client.
        ///Please enter a different private subnet.
        /// </summary>
        internal static string isusedbyanotherclientpleaseenteradifferentprivatesubnet2 {
            get {
                return ResourceManager.GetString("isusedbyanotherclientpleaseenteradifferentprivatesubnet2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is used by another device.
        /// </summary>
        internal static string isusedbyanotherdevice {
            get {
                return ResourceManager.GetString("isusedbyanotherdevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is used by another device..
        /// </summary>
        internal static string isusedbyanotherdevice1 {
            get {
                return ResourceManager.GetString("isusedbyanotherdevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to by another device..
        /// </summary>
        internal static string isusedbyanotherdevice2 {
            get {
                return ResourceManager.GetString("isusedbyanotherdevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is already found in .
        /// </summary>
        internal static string isusing {
            get {
                return ResourceManager.GetString("isusing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is already found in ..
        /// </summary>
        internal static string isusing1 {
            get {
                return ResourceManager.GetString("isusing1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is already found in then...
        /// </summary>
        internal static string isusing2 {
            get {
                return ResourceManager.GetString("isusing2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key.
        /// </summary>
        internal static string key {
            get {
                return ResourceManager.GetString("key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to key.
        /// </summary>
        internal static string key1 {
            get {
                return ResourceManager.GetString("key1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to key .
        /// </summary>
        internal static string key2 {
            get {
                return ResourceManager.GetString("key2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LAN Settings&apos;s not found for .
        /// </summary>
        internal static string lansettingssnotfoundfor {
            get {
                return ResourceManager.GetString("lansettingssnotfoundfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LAN Settings&apos;s not found for ..
        /// </summary>
        internal static string lansettingssnotfoundfor1 {
            get {
                return ResourceManager.GetString("lansettingssnotfoundfor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LAN Settings s not found for ..
        /// </summary>
        internal static string lansettingssnotfoundfor2 {
            get {
                return ResourceManager.GetString("lansettingssnotfoundfor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;last file download has not succeeded so gateway will restart soon.&quot;.
        /// </summary>
        internal static string lastfiledownloadhasnotsucceededgatewaywillrestartsoon {
            get {
                return ResourceManager.GetString("lastfiledownloadhasnotsucceededgatewaywillrestartsoon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;last file download has not succeeded so gateway will restart soon.&quot;..
        /// </summary>
        internal static string lastfiledownloadhasnotsucceededgatewaywillrestartsoon1 {
            get {
                return ResourceManager.GetString("lastfiledownloadhasnotsucceededgatewaywillrestartsoon1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;last file download has not succeeded so gateway will restart soon.&quot;...
        /// </summary>
        internal static string lastfiledownloadhasnotsucceededgatewaywillrestartsoon2 {
            get {
                return ResourceManager.GetString("lastfiledownloadhasnotsucceededgatewaywillrestartsoon2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lenght of .
        /// </summary>
        internal static string lenghtof {
            get {
                return ResourceManager.GetString("lenghtof", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to length of .
        /// </summary>
        internal static string lenghtof1 {
            get {
                return ResourceManager.GetString("lenghtof1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to length of ..
        /// </summary>
        internal static string lenghtof2 {
            get {
                return ResourceManager.GetString("lenghtof2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length of password should be inbetween 1 to 32 characters.
        /// </summary>
        internal static string lengthofpasswordshouldbeinbetween {
            get {
                return ResourceManager.GetString("lengthofpasswordshouldbeinbetween", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length of password should be inbetween 1 to 32 characters.
        ///.
        /// </summary>
        internal static string lengthofpasswordshouldbeinbetween1 {
            get {
                return ResourceManager.GetString("lengthofpasswordshouldbeinbetween1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length of password should be inbetween 1 to 32 characters..
        /// </summary>
        internal static string lengthofpasswordshouldbeinbetween2 {
            get {
                return ResourceManager.GetString("lengthofpasswordshouldbeinbetween2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed masters.
        /// </summary>
        internal static string licensedmasters {
            get {
                return ResourceManager.GetString("licensedmasters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed masters.
        ///.
        /// </summary>
        internal static string licensedmasters1 {
            get {
                return ResourceManager.GetString("licensedmasters1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed masters..
        /// </summary>
        internal static string licensedmasters2 {
            get {
                return ResourceManager.GetString("licensedmasters2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed modules.
        /// </summary>
        internal static string licensedmodules {
            get {
                return ResourceManager.GetString("licensedmodules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed modules.
        ///.
        /// </summary>
        internal static string licensedmodules1 {
            get {
                return ResourceManager.GetString("licensedmodules1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed modules..
        /// </summary>
        internal static string licensedmodules2 {
            get {
                return ResourceManager.GetString("licensedmodules2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed slaves..
        /// </summary>
        internal static string licensedslaves {
            get {
                return ResourceManager.GetString("licensedslaves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed slaves.
        ///.
        /// </summary>
        internal static string licensedslaves1 {
            get {
                return ResourceManager.GetString("licensedslaves1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Licensed slaves...
        /// </summary>
        internal static string licensedslaves2 {
            get {
                return ResourceManager.GetString("licensedslaves2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Bay .
        /// </summary>
        internal static string listBay {
            get {
                return ResourceManager.GetString("listBay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Bay .
        ///.
        /// </summary>
        internal static string listBay1 {
            get {
                return ResourceManager.GetString("listBay1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Bay ..
        /// </summary>
        internal static string listBay2 {
            get {
                return ResourceManager.GetString("listBay2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Station.
        /// </summary>
        internal static string listStation {
            get {
                return ResourceManager.GetString("listStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Station..
        /// </summary>
        internal static string listStation1 {
            get {
                return ResourceManager.GetString("listStation1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List Station...
        /// </summary>
        internal static string listStation2 {
            get {
                return ResourceManager.GetString("listStation2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to loading.
        /// </summary>
        internal static string loading {
            get {
                return ResourceManager.GetString("loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading.
        /// </summary>
        internal static string loading1 {
            get {
                return ResourceManager.GetString("loading1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to loading..
        /// </summary>
        internal static string loading2 {
            get {
                return ResourceManager.GetString("loading2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to loading configuration, please wait.
        ///.
        /// </summary>
        internal static string loadingconfigurationpleasewait {
            get {
                return ResourceManager.GetString("loadingconfigurationpleasewait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to loading configuration, please wait.
        ///".
        /// </summary>
        internal static string loadingconfigurationpleasewait1 {
            get {
                return ResourceManager.GetString("loadingconfigurationpleasewait1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading configuration, please wait..
        /// </summary>
        internal static string loadingconfigurationpleasewait11 {
            get {
                return ResourceManager.GetString("loadingconfigurationpleasewait11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to loading configuration, please wait…
        ///.
        /// </summary>
        internal static string loadingconfigurationpleasewait12 {
            get {
                return ResourceManager.GetString("loadingconfigurationpleasewait12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to loading configuration, please wait..
        /// </summary>
        internal static string loadingconfigurationpleasewait2 {
            get {
                return ResourceManager.GetString("loadingconfigurationpleasewait2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to loading configuration, please wait....
        /// </summary>
        internal static string loadingconfigurationpleasewait3 {
            get {
                return ResourceManager.GetString("loadingconfigurationpleasewait3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading conversion.
        /// </summary>
        internal static string loadingconversion {
            get {
                return ResourceManager.GetString("loadingconversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading conversion..
        /// </summary>
        internal static string loadingconversion1 {
            get {
                return ResourceManager.GetString("loadingconversion1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading conversion...
        /// </summary>
        internal static string loadingconversion2 {
            get {
                return ResourceManager.GetString("loadingconversion2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading converter.
        /// </summary>
        internal static string loadingconverter {
            get {
                return ResourceManager.GetString("loadingconverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading converter..
        /// </summary>
        internal static string loadingconverter1 {
            get {
                return ResourceManager.GetString("loadingconverter1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading converter...
        /// </summary>
        internal static string loadingconverter2 {
            get {
                return ResourceManager.GetString("loadingconverter2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading device configuration.
        /// </summary>
        internal static string loadingdeviceconfiguration {
            get {
                return ResourceManager.GetString("loadingdeviceconfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading device configuration..
        /// </summary>
        internal static string loadingdeviceconfiguration1 {
            get {
                return ResourceManager.GetString("loadingdeviceconfiguration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading device configuration...
        /// </summary>
        internal static string loadingdeviceconfiguration2 {
            get {
                return ResourceManager.GetString("loadingdeviceconfiguration2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading diagram.
        /// </summary>
        internal static string loadingdiagram {
            get {
                return ResourceManager.GetString("loadingdiagram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading diagram..
        /// </summary>
        internal static string loadingdiagram1 {
            get {
                return ResourceManager.GetString("loadingdiagram1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading diagram...
        /// </summary>
        internal static string loadingdiagram2 {
            get {
                return ResourceManager.GetString("loadingdiagram2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading dialin settings.
        /// </summary>
        internal static string loadingdialinsettings {
            get {
                return ResourceManager.GetString("loadingdialinsettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading dialin settings..
        /// </summary>
        internal static string loadingdialinsettings1 {
            get {
                return ResourceManager.GetString("loadingdialinsettings1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading dialin settings...
        /// </summary>
        internal static string loadingdialinsettings2 {
            get {
                return ResourceManager.GetString("loadingdialinsettings2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading dialup settings.
        /// </summary>
        internal static string loadingdialupsettings {
            get {
                return ResourceManager.GetString("loadingdialupsettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading dialup settings..
        /// </summary>
        internal static string loadingdialupsettings1 {
            get {
                return ResourceManager.GetString("loadingdialupsettings1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading dialup settings...
        /// </summary>
        internal static string loadingdialupsettings2 {
            get {
                return ResourceManager.GetString("loadingdialupsettings2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading events.
        /// </summary>
        internal static string loadingevents {
            get {
                return ResourceManager.GetString("loadingevents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading events..
        /// </summary>
        internal static string loadingevents1 {
            get {
                return ResourceManager.GetString("loadingevents1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading events...
        /// </summary>
        internal static string loadingevents2 {
            get {
                return ResourceManager.GetString("loadingevents2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading events and alarms configuration.
        /// </summary>
        internal static string loadingeventsandalarmsconfiguration {
            get {
                return ResourceManager.GetString("loadingeventsandalarmsconfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading events and alarms configuration..
        /// </summary>
        internal static string loadingeventsandalarmsconfiguration1 {
            get {
                return ResourceManager.GetString("loadingeventsandalarmsconfiguration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading events and alarms configuration...
        /// </summary>
        internal static string loadingeventsandalarmsconfiguration2 {
            get {
                return ResourceManager.GetString("loadingeventsandalarmsconfiguration2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading LAN settings.
        /// </summary>
        internal static string loadinglansettings {
            get {
                return ResourceManager.GetString("loadinglansettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading LAN settings..
        /// </summary>
        internal static string loadinglansettings1 {
            get {
                return ResourceManager.GetString("loadinglansettings1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading LAN settings...
        /// </summary>
        internal static string loadinglansettings2 {
            get {
                return ResourceManager.GetString("loadinglansettings2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading NAT rules.
        /// </summary>
        internal static string loadingnatrules {
            get {
                return ResourceManager.GetString("loadingnatrules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading NAT rules..
        /// </summary>
        internal static string loadingnatrules1 {
            get {
                return ResourceManager.GetString("loadingnatrules1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading NAT rules...
        /// </summary>
        internal static string loadingnatrules2 {
            get {
                return ResourceManager.GetString("loadingnatrules2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading RALBETO settings.
        /// </summary>
        internal static string loadingsmssettings {
            get {
                return ResourceManager.GetString("loadingsmssettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading RALBETO settings..
        /// </summary>
        internal static string loadingsmssettings1 {
            get {
                return ResourceManager.GetString("loadingsmssettings1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading RALBETO settings...
        /// </summary>
        internal static string loadingsmssettings2 {
            get {
                return ResourceManager.GetString("loadingsmssettings2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading SNMP settings.
        /// </summary>
        internal static string loadingsnmpsettings {
            get {
                return ResourceManager.GetString("loadingsnmpsettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading SNMP settings..
        /// </summary>
        internal static string loadingsnmpsettings1 {
            get {
                return ResourceManager.GetString("loadingsnmpsettings1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading SNMP settings...
        /// </summary>
        internal static string loadingsnmpsettings2 {
            get {
                return ResourceManager.GetString("loadingsnmpsettings2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading synchMIBuilder application.
        /// </summary>
        internal static string loadingsynchmibuilderapplication {
            get {
                return ResourceManager.GetString("loadingsynchmibuilderapplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading synchMIBuilder application..
        /// </summary>
        internal static string loadingsynchmibuilderapplication1 {
            get {
                return ResourceManager.GetString("loadingsynchmibuilderapplication1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading synchMIBuilder application...
        /// </summary>
        internal static string loadingsynchmibuilderapplication2 {
            get {
                return ResourceManager.GetString("loadingsynchmibuilderapplication2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the channels.
        /// </summary>
        internal static string loadingthechannels {
            get {
                return ResourceManager.GetString("loadingthechannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the channels..
        /// </summary>
        internal static string loadingthechannels1 {
            get {
                return ResourceManager.GetString("loadingthechannels1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the channels...
        /// </summary>
        internal static string loadingthechannels2 {
            get {
                return ResourceManager.GetString("loadingthechannels2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the configuration.
        /// </summary>
        internal static string loadingtheconfiguration {
            get {
                return ResourceManager.GetString("loadingtheconfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the configuration..
        /// </summary>
        internal static string loadingtheconfiguration1 {
            get {
                return ResourceManager.GetString("loadingtheconfiguration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the configuration...
        /// </summary>
        internal static string loadingtheconfiguration2 {
            get {
                return ResourceManager.GetString("loadingtheconfiguration2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the conversion.
        /// </summary>
        internal static string loadingtheconversion {
            get {
                return ResourceManager.GetString("loadingtheconversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the conversion..
        /// </summary>
        internal static string loadingtheconversion1 {
            get {
                return ResourceManager.GetString("loadingtheconversion1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading the conversion...
        /// </summary>
        internal static string loadingtheconversion2 {
            get {
                return ResourceManager.GetString("loadingtheconversion2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading TLS certificates.
        /// </summary>
        internal static string loadingtlscertificates {
            get {
                return ResourceManager.GetString("loadingtlscertificates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading TLS certificates..
        /// </summary>
        internal static string loadingtlscertificates1 {
            get {
                return ResourceManager.GetString("loadingtlscertificates1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading TLS certificates...
        /// </summary>
        internal static string loadingtlscertificates2 {
            get {
                return ResourceManager.GetString("loadingtlscertificates2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading VPN configuration.
        /// </summary>
        internal static string loadingvpnconfiguration {
            get {
                return ResourceManager.GetString("loadingvpnconfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading VPN configuration..
        /// </summary>
        internal static string loadingvpnconfiguration1 {
            get {
                return ResourceManager.GetString("loadingvpnconfiguration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading VPN configuration...
        /// </summary>
        internal static string loadingvpnconfiguration2 {
            get {
                return ResourceManager.GetString("loadingvpnconfiguration2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading web server settings.
        /// </summary>
        internal static string loadingwebserversettings {
            get {
                return ResourceManager.GetString("loadingwebserversettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading web server settings..
        /// </summary>
        internal static string loadingwebserversettings1 {
            get {
                return ResourceManager.GetString("loadingwebserversettings1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading web server settings...
        /// </summary>
        internal static string loadingwebserversettings2 {
            get {
                return ResourceManager.GetString("loadingwebserversettings2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading XML.
        /// </summary>
        internal static string loadingxml {
            get {
                return ResourceManager.GetString("loadingxml", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading XML..
        /// </summary>
        internal static string loadingxml1 {
            get {
                return ResourceManager.GetString("loadingxml1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading XML...
        /// </summary>
        internal static string loadingxml2 {
            get {
                return ResourceManager.GetString("loadingxml2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading XML document.
        ///.
        /// </summary>
        internal static string loadingxmldocument {
            get {
                return ResourceManager.GetString("loadingxmldocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading XML document.
        ///".
        /// </summary>
        internal static string loadingxmldocument1 {
            get {
                return ResourceManager.GetString("loadingxmldocument1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading XML document..
        /// </summary>
        internal static string loadingxmldocument2 {
            get {
                return ResourceManager.GetString("loadingxmldocument2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load revision.
        /// </summary>
        internal static string loadrevision {
            get {
                return ResourceManager.GetString("loadrevision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load revision..
        /// </summary>
        internal static string loadrevision1 {
            get {
                return ResourceManager.GetString("loadrevision1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load revision...
        /// </summary>
        internal static string loadrevision2 {
            get {
                return ResourceManager.GetString("loadrevision2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log.
        /// </summary>
        internal static string log {
            get {
                return ResourceManager.GetString("log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log..
        /// </summary>
        internal static string log1 {
            get {
                return ResourceManager.GetString("log1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log...
        /// </summary>
        internal static string log2 {
            get {
                return ResourceManager.GetString("log2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic expression.
        /// </summary>
        internal static string logicexpression {
            get {
                return ResourceManager.GetString("logicexpression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic expression..
        /// </summary>
        internal static string logicexpression1 {
            get {
                return ResourceManager.GetString("logicexpression1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic expression...
        /// </summary>
        internal static string logicexpression2 {
            get {
                return ResourceManager.GetString("logicexpression2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic expression exceeds the charachter limit of 255.
        /// </summary>
        internal static string logicexpressionexceedsthecharachterlimitof255 {
            get {
                return ResourceManager.GetString("logicexpressionexceedsthecharachterlimitof255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic expression exceeds the charachter limit of 255..
        /// </summary>
        internal static string logicexpressionexceedsthecharachterlimitof2551 {
            get {
                return ResourceManager.GetString("logicexpressionexceedsthecharachterlimitof2551", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logic expression exceeds the charachter limit of 255....
        /// </summary>
        internal static string logicexpressionexceedsthecharachterlimitof2552 {
            get {
                return ResourceManager.GetString("logicexpressionexceedsthecharachterlimitof2552", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log started successfully.
        /// </summary>
        internal static string logstartedsuccessfully {
            get {
                return ResourceManager.GetString("logstartedsuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log started successfully..
        /// </summary>
        internal static string logstartedsuccessfully1 {
            get {
                return ResourceManager.GetString("logstartedsuccessfully1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log started successfully...
        /// </summary>
        internal static string logstartedsuccessfully2 {
            get {
                return ResourceManager.GetString("logstartedsuccessfully2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log to file.
        /// </summary>
        internal static string logtofile {
            get {
                return ResourceManager.GetString("logtofile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log to file..
        /// </summary>
        internal static string logtofile1 {
            get {
                return ResourceManager.GetString("logtofile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log to file...
        /// </summary>
        internal static string logtofile2 {
            get {
                return ResourceManager.GetString("logtofile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Macaddress.
        /// </summary>
        internal static string macaddress {
            get {
                return ResourceManager.GetString("macaddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to macaddress.
        /// </summary>
        internal static string macaddress1 {
            get {
                return ResourceManager.GetString("macaddress1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to macaddress .
        /// </summary>
        internal static string macaddress2 {
            get {
                return ResourceManager.GetString("macaddress2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the corresponding counter point will be deleted..
        /// </summary>
        internal static string mappedrowforthecorrespondingcounterpointwillbedeleted {
            get {
                return ResourceManager.GetString("mappedrowforthecorrespondingcounterpointwillbedeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the corresponding counter point will be deleted...
        /// </summary>
        internal static string mappedrowforthecorrespondingcounterpointwillbedeleted1 {
            get {
                return ResourceManager.GetString("mappedrowforthecorrespondingcounterpointwillbedeleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the corresponding counter point will be deleted..
        /// </summary>
        internal static string mappedrowforthecorrespondingcounterpointwillbedeleted2 {
            get {
                return ResourceManager.GetString("mappedrowforthecorrespondingcounterpointwillbedeleted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the corresponding point will be deleted.
        /// </summary>
        internal static string mappedrowforthecorrespondingpointwillbedeleted {
            get {
                return ResourceManager.GetString("mappedrowforthecorrespondingpointwillbedeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the corresponding point will be deleted..
        /// </summary>
        internal static string mappedrowforthecorrespondingpointwillbedeleted1 {
            get {
                return ResourceManager.GetString("mappedrowforthecorrespondingpointwillbedeleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the next point corresponding to the enabled event point will be deleted..
        /// </summary>
        internal static string mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted {
            get {
                return ResourceManager.GetString("mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the next point corresponding to the enabled event point will be deleted...
        /// </summary>
        internal static string mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted1 {
            get {
                return ResourceManager.GetString("mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped row for the next point corresponding to the enabled event point will be deleted..
        /// </summary>
        internal static string mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted2 {
            get {
                return ResourceManager.GetString("mappedrowforthenextpointcorrespondingtotheenabledeventpointwillbedeleted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped row for the next point will be deleted.
        /// </summary>
        internal static string mappedrowforthenextpointwillbedeleted {
            get {
                return ResourceManager.GetString("mappedrowforthenextpointwillbedeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped row for the next point will be deleted..
        /// </summary>
        internal static string mappedrowforthenextpointwillbedeleted1 {
            get {
                return ResourceManager.GetString("mappedrowforthenextpointwillbedeleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped row for the next point will be deleted..
        ///.
        /// </summary>
        internal static string mappedrowforthenextpointwillbedeleted2 {
            get {
                return ResourceManager.GetString("mappedrowforthenextpointwillbedeleted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped rows.
        /// </summary>
        internal static string mappedrows {
            get {
                return ResourceManager.GetString("mappedrows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped rows.
        /// </summary>
        internal static string mappedrows1 {
            get {
                return ResourceManager.GetString("mappedrows1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped rows..
        /// </summary>
        internal static string mappedrows2 {
            get {
                return ResourceManager.GetString("mappedrows2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped rows and event and alarm configuration corresponding to the selected rows will also be deleted.
        /// </summary>
        internal static string mappedrowsandeventandalarmconfigurationcorrespondingtotheselectedrowswillalsobedeleted {
            get {
                return ResourceManager.GetString("mappedrowsandeventandalarmconfigurationcorrespondingtotheselectedrowswillalsobedeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped rows and event and alarm configuration corresponding to the selected rows will also be deleted..
        /// </summary>
        internal static string mappedrowsandeventandalarmconfigurationcorrespondingtotheselectedrowswillalsobedeleted1 {
            get {
                return ResourceManager.GetString("mappedrowsandeventandalarmconfigurationcorrespondingtotheselectedrowswillalsobedeleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped rows and event and alarm configuration corresponding to the selected rows will also be deleted..
        ///.
        /// </summary>
        internal static string mappedrowsandeventandalarmconfigurationcorrespondingtotheselectedrowswillalsobedeleted2 {
            get {
                return ResourceManager.GetString("mappedrowsandeventandalarmconfigurationcorrespondingtotheselectedrowswillalsobedeleted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped rows can&apos;t be added to logic expression.
        /// </summary>
        internal static string mappedrowscannotbeaddedtologicexpression {
            get {
                return ResourceManager.GetString("mappedrowscannotbeaddedtologicexpression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped rows can&apos;t be added to logic expression..
        /// </summary>
        internal static string mappedrowscannotbeaddedtologicexpression1 {
            get {
                return ResourceManager.GetString("mappedrowscannotbeaddedtologicexpression1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapped rows can&apos;t be added to logic expression...
        /// </summary>
        internal static string mappedrowscannotbeaddedtologicexpression2 {
            get {
                return ResourceManager.GetString("mappedrowscannotbeaddedtologicexpression2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped rows, and event and alarm configuration and logic expressions corresponding to the selected rows will also be deleted..
        /// </summary>
        internal static string mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted {
            get {
                return ResourceManager.GetString("mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped rows, and event and alarm configuration and logic expressions corresponding to the selected rows will also be deleted...
        /// </summary>
        internal static string mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted1 {
            get {
                return ResourceManager.GetString("mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapped rows, and event and alarm configuration and logic expressions corresponding to the selected rows will also be deleted..
        ///.
        /// </summary>
        internal static string mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted2 {
            get {
                return ResourceManager.GetString("mappedrowseventandalarmconfigurationandlogicexpressionscorrespondingtotheselectedrowswillalsobedeleted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapping.
        /// </summary>
        internal static string mapping {
            get {
                return ResourceManager.GetString("mapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mapping.
        /// </summary>
        internal static string mapping1 {
            get {
                return ResourceManager.GetString("mapping1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapping .
        /// </summary>
        internal static string mapping2 {
            get {
                return ResourceManager.GetString("mapping2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapping already exists under .
        /// </summary>
        internal static string mappingalreadyexistsunder {
            get {
                return ResourceManager.GetString("mappingalreadyexistsunder", resourceCulture);
            }
        }
    }
}
