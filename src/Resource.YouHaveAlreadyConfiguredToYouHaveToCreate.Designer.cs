namespace EasyConnect {
    internal partial class Resource {
        
        /// <summary>
        ///   Looks up a localized string similar to this channel has already configured. if you are interested to use the same data for multiple request please configure in a new channel..
        /// </summary>
        internal static string youhavealreadyconfigured2 {
            get {
                return ResourceManager.GetString("youhavealreadyconfigured2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you have already configured this reportid , cant have two fragment with the same reportid in a notification. if you are interested to use the same data for multiple request please configure in a new channel..
        /// </summary>
        internal static string youhavealreadyconfiguredthisreportid {
            get {
                return ResourceManager.GetString("youhavealreadyconfiguredthisreportid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you have already configured this reportid , cant have two fragment with the same reportid in a notification. if you are interested to use the same data for multiple request please configure it in a new channel..
        /// </summary>
        internal static string youhavealreadyconfiguredthisreportid1 {
            get {
                return ResourceManager.GetString("youhavealreadyconfiguredthisreportid1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you have already configured this reportid , cant have two fragment with the same reportid in a notification.if you are interested to use the same data for multiple request please configure in a new channel..
        /// </summary>
        internal static string youhavealreadyconfiguredthisreportid2 {
            get {
                return ResourceManager.GetString("youhavealreadyconfiguredthisreportid2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you cannot speceify dynamic request on both observe and notify. please set it to non-dynamic in one of them..
        /// </summary>
        internal static string youhaveconfiguredfor {
            get {
                return ResourceManager.GetString("youhaveconfiguredfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you cannot specify dynamic request on both observe and notify. please set it to non-dynamic in one of them..
        /// </summary>
        internal static string youhaveconfiguredfor1 {
            get {
                return ResourceManager.GetString("youhaveconfiguredfor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you cannot specify dynamic request on both observe and notify . please set it to non - dynamic in one of them. .
        /// </summary>
        internal static string youhaveconfiguredfor2 {
            get {
                return ResourceManager.GetString("youhaveconfiguredfor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you have enabled encryption in one or more channels. and deselecting this option would not download the required certificates to the converter and.. if you still want to deselect please make sure to delete all encrypted channels..
        /// </summary>
        internal static string youhaveenabledencryptioninoneormorechannelsanddeselectingthisoptionwouldnotdownloadtherequiredcertificatestotheconverter {
            get {
                return ResourceManager.GetString("youhaveenabledencryptioninoneormorechannelsanddeselectingthisoptionwouldnotdownloadtherequiredcertificatestotheconverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you have enabled encryption in one or more channels. and deselecting this option would not download the required certificates to the converter and.. if you still want to deselect this option please make sure to delete all encrypted channels..
        /// </summary>
        internal static string youhaveenabledencryptioninoneormorechannelsanddeselectingthisoptionwouldnotdownloadtherequiredcertificatestotheconverter1 {
            get {
                return ResourceManager.GetString("youhaveenabledencryptioninoneormorechannelsanddeselectingthisoptionwouldnotdownloadtherequiredcertificatestotheconverter1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to you have enabled encryption in one or more channels . and deselecting this option would not download the required certificates to the converter and .. if you still want to deselect this option please make sure to delete all encrypted channels. .
        /// </summary>
        internal static string youhaveenabledencryptioninoneormorechannelsanddeselectingthisoptionwouldnotdownloadtherequiredcertificatestotheconverter2 {
            get {
                return ResourceManager.GetString("youhaveenabledencryptioninoneormorechannelsanddeselectingthisoptionwouldnotdownloadtherequiredcertificatestotheconverter2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In order to apply the definitions, please create a valid Dynamic Dataset..
        /// </summary>
        internal static string youhavetocreateadynamicdataset {
            get {
                return ResourceManager.GetString("youhavetocreateadynamicdataset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In order to apply the definitions, please create a valid Dynamic Dataset..
        /// </summary>
        internal static string youhavetocreateadynamicdataset1 {
            get {
                return ResourceManager.GetString("youhavetocreateadynamicdataset1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In order to apply the definitions, please create a valid Dynamic Dataset ..
        /// </summary>
        internal static string youhavetocreateadynamicdataset2 {
            get {
                return ResourceManager.GetString("youhavetocreateadynamicdataset2", resourceCulture);
            }
        }
    }
}
