namespace EasyConnect {
    internal partial class Resource {
        
        /// <summary>
        ///   Looks up a localized string similar to Online card values are successfully loaded.
        /// </summary>
        internal static string onlinecardvaluesaresuccessfullyloaded2 {
            get {
                return ResourceManager.GetString("onlinecardvaluesaresuccessfullyloaded2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only .
        /// </summary>
        internal static string only {
            get {
                return ResourceManager.GetString("only", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only .
        /// </summary>
        internal static string only1 {
            get {
                return ResourceManager.GetString("only1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 iccp tag is successfully saved. .
        /// </summary>
        internal static string only1iccptagissuccessfullysaved {
            get {
                return ResourceManager.GetString("only1iccptagissuccessfullysaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 iccp tag is successfully saved. .
        /// </summary>
        internal static string only1iccptagissuccessfullysaved1 {
            get {
                return ResourceManager.GetString("only1iccptagissuccessfullysaved1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only 1 iccp tag is successfully saved..
        /// </summary>
        internal static string only1iccptagissuccessfullysaved2 {
            get {
                return ResourceManager.GetString("only1iccptagissuccessfullysaved2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 MMS tag has been saved •.
        /// </summary>
        internal static string only1mmstaghasbeensaved {
            get {
                return ResourceManager.GetString("only1mmstaghasbeensaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 MMS tag has been saved •.
        /// </summary>
        internal static string only1mmstaghasbeensaved1 {
            get {
                return ResourceManager.GetString("only1mmstaghasbeensaved1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only 1 MMS tag has been saved ..
        /// </summary>
        internal static string only1mmstaghasbeensaved2 {
            get {
                return ResourceManager.GetString("only1mmstaghasbeensaved2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 more association can be added ..
        /// </summary>
        internal static string only1moreassociationcanbeadded {
            get {
                return ResourceManager.GetString("only1moreassociationcanbeadded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 more association can be added ..
        /// </summary>
        internal static string only1moreassociationcanbeadded1 {
            get {
                return ResourceManager.GetString("only1moreassociationcanbeadded1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only 1 more association can be added.
        /// </summary>
        internal static string only1moreassociationcanbeadded2 {
            get {
                return ResourceManager.GetString("only1moreassociationcanbeadded2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 more channel can be added ..
        /// </summary>
        internal static string only1morechannelcanbeadded {
            get {
                return ResourceManager.GetString("only1morechannelcanbeadded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 more channel can be added ..
        /// </summary>
        internal static string only1morechannelcanbeadded1 {
            get {
                return ResourceManager.GetString("only1morechannelcanbeadded1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only 1 more channel can be added..
        /// </summary>
        internal static string only1morechannelcanbeadded2 {
            get {
                return ResourceManager.GetString("only1morechannelcanbeadded2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 more device can be added ..
        /// </summary>
        internal static string only1moredevicecanbeadded {
            get {
                return ResourceManager.GetString("only1moredevicecanbeadded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 1 more device can be added ..
        /// </summary>
        internal static string only1moredevicecanbeadded1 {
            get {
                return ResourceManager.GetString("only1moredevicecanbeadded1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only 1 more device can be added..
        /// </summary>
        internal static string only1moredevicecanbeadded2 {
            get {
                return ResourceManager.GetString("only1moredevicecanbeadded2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only  .
        /// </summary>
        internal static string only2 {
            get {
                return ResourceManager.GetString("only2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 48 characters of the comment will be used •.
        /// </summary>
        internal static string only48charactersofthecommentwillbeused {
            get {
                return ResourceManager.GetString("only48charactersofthecommentwillbeused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only 48 characters of the comment will be used •.
        /// </summary>
        internal static string only48charactersofthecommentwillbeused1 {
            get {
                return ResourceManager.GetString("only48charactersofthecommentwillbeused1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only 48 characters of the comment will be used..
        /// </summary>
        internal static string only48charactersofthecommentwillbeused2 {
            get {
                return ResourceManager.GetString("only48charactersofthecommentwillbeused2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only one instance of RCB ..
        /// </summary>
        internal static string onlyoneinstanceofrcb {
            get {
                return ResourceManager.GetString("onlyoneinstanceofrcb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only one instance of RCB ..
        /// </summary>
        internal static string onlyoneinstanceofrcb1 {
            get {
                return ResourceManager.GetString("onlyoneinstanceofrcb1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only one instance of RCB.
        /// </summary>
        internal static string onlyoneinstanceofrcb2 {
            get {
                return ResourceManager.GetString("onlyoneinstanceofrcb2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only one instance of RCB with this report id ..
        /// </summary>
        internal static string onlyoneinstanceofrcbwiththisreportid {
            get {
                return ResourceManager.GetString("onlyoneinstanceofrcbwiththisreportid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only one instance of RCB with this report id ..
        /// </summary>
        internal static string onlyoneinstanceofrcbwiththisreportid1 {
            get {
                return ResourceManager.GetString("onlyoneinstanceofrcbwiththisreportid1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only one instance of RCB with this report id.
        /// </summary>
        internal static string onlyoneinstanceofrcbwiththisreportid2 {
            get {
                return ResourceManager.GetString("onlyoneinstanceofrcbwiththisreportid2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only special characters like _ and numbers are supported ..
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only special characters like _ and numbers are supported ..
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported1 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only special characters like _ and numbers are supported.
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported11 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only special characters like _ and numbers are supported •.
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported12 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported12", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only special characters like _ and numbers are supported•.
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported2 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported2", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only special characters like _ and numbers are supported.
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported21 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported21", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only special characters like _ and numbers are supported•.
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported22 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported22", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Only special characters like _ and numbers are supported •.
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported3 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only special characters like _ and numbers are supported•.
        /// </summary>
        internal static string onlyspecialcharacterslikearesupported4 {
            get {
                return ResourceManager.GetString("onlyspecialcharacterslikearesupported4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opened new file.
        /// </summary>
        internal static string openednewfile {
            get {
                return ResourceManager.GetString("openednewfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opened new file.
        /// </summary>
        internal static string openednewfile1 {
            get {
                return ResourceManager.GetString("openednewfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Opened new file.
        /// </summary>
        internal static string openednewfile2 {
            get {
                return ResourceManager.GetString("openednewfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open file.
        /// </summary>
        internal static string openfile {
            get {
                return ResourceManager.GetString("openfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open file.
        /// </summary>
        internal static string openfile1 {
            get {
                return ResourceManager.GetString("openfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Open file.
        /// </summary>
        internal static string openfile2 {
            get {
                return ResourceManager.GetString("openfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening file.
        /// </summary>
        internal static string openingfile {
            get {
                return ResourceManager.GetString("openingfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening file.
        /// </summary>
        internal static string openingfile1 {
            get {
                return ResourceManager.GetString("openingfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Opening file.
        /// </summary>
        internal static string openingfile2 {
            get {
                return ResourceManager.GetString("openingfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open a filestream to read the file.
        /// </summary>
        internal static string opensafilestreamtoreadthefile {
            get {
                return ResourceManager.GetString("opensafilestreamtoreadthefile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open a filestream to read the file.
        /// </summary>
        internal static string opensafilestreamtoreadthefile1 {
            get {
                return ResourceManager.GetString("opensafilestreamtoreadthefile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Open a filestream to read the file.
        /// </summary>
        internal static string opensafilestreamtoreadthefile2 {
            get {
                return ResourceManager.GetString("opensafilestreamtoreadthefile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation failed.
        /// </summary>
        internal static string operationfailed {
            get {
                return ResourceManager.GetString("operationfailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation failed.
        /// </summary>
        internal static string operationfailed1 {
            get {
                return ResourceManager.GetString("operationfailed1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Operation failed.
        /// </summary>
        internal static string operationfailed2 {
            get {
                return ResourceManager.GetString("operationfailed2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not supported.
        /// </summary>
        internal static string operationnotsupported {
            get {
                return ResourceManager.GetString("operationnotsupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not supported.
        /// </summary>
        internal static string operationnotsupported1 {
            get {
                return ResourceManager.GetString("operationnotsupported1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Operation not supported.
        /// </summary>
        internal static string operationnotsupported2 {
            get {
                return ResourceManager.GetString("operationnotsupported2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not supported in CIPEnabled device. Please perform the operation individually ..
        /// </summary>
        internal static string operationnotsupportedincipenableddeviceperformtheoperationindividually {
            get {
                return ResourceManager.GetString("operationnotsupportedincipenableddeviceperformtheoperationindividually", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not supported in CIPEnabled device. Please perform the operation individually ..
        /// </summary>
        internal static string operationnotsupportedincipenableddeviceperformtheoperationindividually1 {
            get {
                return ResourceManager.GetString("operationnotsupportedincipenableddeviceperformtheoperationindividually1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Operation not supported in CIPEnabled device. Please perform the operation individually .
        /// </summary>
        internal static string operationnotsupportedincipenableddeviceperformtheoperationindividually2 {
            get {
                return ResourceManager.GetString("operationnotsupportedincipenableddeviceperformtheoperationindividually2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation timed out.
        /// </summary>
        internal static string operationtimedout {
            get {
                return ResourceManager.GetString("operationtimedout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation timed out.
        /// </summary>
        internal static string operationtimedout1 {
            get {
                return ResourceManager.GetString("operationtimedout1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Operation timed out.
        /// </summary>
        internal static string operationtimedout2 {
            get {
                return ResourceManager.GetString("operationtimedout2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation timeout.
        /// </summary>
        internal static string operationtimeout {
            get {
                return ResourceManager.GetString("operationtimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation timeout.
        /// </summary>
        internal static string operationtimeout1 {
            get {
                return ResourceManager.GetString("operationtimeout1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Operation timeout.
        /// </summary>
        internal static string operationtimeout2 {
            get {
                return ResourceManager.GetString("operationtimeout2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OSI configuration file was not selected for.
        /// </summary>
        internal static string osiconfigurationfilewasnotselectedfor {
            get {
                return ResourceManager.GetString("osiconfigurationfilewasnotselectedfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OSI configuration file was not selected for.
        /// </summary>
        internal static string osiconfigurationfilewasnotselectedfor1 {
            get {
                return ResourceManager.GetString("osiconfigurationfilewasnotselectedfor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to OSI configuration file was not selected for.
        /// </summary>
        internal static string osiconfigurationfilewasnotselectedfor2 {
            get {
                return ResourceManager.GetString("osiconfigurationfilewasnotselectedfor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other device.
        /// </summary>
        internal static string otherdevice {
            get {
                return ResourceManager.GetString("otherdevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other device.
        /// </summary>
        internal static string otherdevice1 {
            get {
                return ResourceManager.GetString("otherdevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Other device.
        /// </summary>
        internal static string otherdevice2 {
            get {
                return ResourceManager.GetString("otherdevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        internal static string output {
            get {
                return ResourceManager.GetString("output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        internal static string output1 {
            get {
                return ResourceManager.GetString("output1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Output.
        /// </summary>
        internal static string output2 {
            get {
                return ResourceManager.GetString("output2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overlaps with an already configured row in the.
        /// </summary>
        internal static string overlapswithanalreadyconfiguredrowinthe {
            get {
                return ResourceManager.GetString("overlapswithanalreadyconfiguredrowinthe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overlaps with an already configured row in the.
        /// </summary>
        internal static string overlapswithanalreadyconfiguredrowinthe1 {
            get {
                return ResourceManager.GetString("overlapswithanalreadyconfiguredrowinthe1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Overlaps with an already configured row in the.
        /// </summary>
        internal static string overlapswithanalreadyconfiguredrowinthe2 {
            get {
                return ResourceManager.GetString("overlapswithanalreadyconfiguredrowinthe2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overlaps with an already configured row in the profile.
        /// </summary>
        internal static string overlapswithanalreadyconfiguredrowintheprofile {
            get {
                return ResourceManager.GetString("overlapswithanalreadyconfiguredrowintheprofile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overlaps with an already configured row in the profile.
        /// </summary>
        internal static string overlapswithanalreadyconfiguredrowintheprofile1 {
            get {
                return ResourceManager.GetString("overlapswithanalreadyconfiguredrowintheprofile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Overlaps with an already configured row in the profile.
        /// </summary>
        internal static string overlapswithanalreadyconfiguredrowintheprofile2 {
            get {
                return ResourceManager.GetString("overlapswithanalreadyconfiguredrowintheprofile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite.
        /// </summary>
        internal static string overwrite {
            get {
                return ResourceManager.GetString("overwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite.
        /// </summary>
        internal static string overwrite1 {
            get {
                return ResourceManager.GetString("overwrite1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Overwrite.
        /// </summary>
        internal static string overwrite2 {
            get {
                return ResourceManager.GetString("overwrite2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Packet log is enabled in the converter.
        /// </summary>
        internal static string packetlogisenabledintheconverter {
            get {
                return ResourceManager.GetString("packetlogisenabledintheconverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Packet log is enabled in the converter.
        /// </summary>
        internal static string packetlogisenabledintheconverter1 {
            get {
                return ResourceManager.GetString("packetlogisenabledintheconverter1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Packet log is enabled in the converter.
        /// </summary>
        internal static string packetlogisenabledintheconverter2 {
            get {
                return ResourceManager.GetString("packetlogisenabledintheconverter2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter.
        /// </summary>
        internal static string parameter {
            get {
                return ResourceManager.GetString("parameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter.
        /// </summary>
        internal static string parameter1 {
            get {
                return ResourceManager.GetString("parameter1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Parameter.
        /// </summary>
        internal static string parameter2 {
            get {
                return ResourceManager.GetString("parameter2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter name must be unique same tag name already exists.
        /// </summary>
        internal static string parameternamemustbeuniquesametagnamealreadyexists {
            get {
                return ResourceManager.GetString("parameternamemustbeuniquesametagnamealreadyexists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password can contain only alphanumeric characters.
        /// </summary>
        internal static string passwordcancontainonlyalphanumericcharacters {
            get {
                return ResourceManager.GetString("passwordcancontainonlyalphanumericcharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password can contain only alphanumeric characters.
        /// </summary>
        internal static string passwordcancontainonlyalphanumericcharacters1 {
            get {
                return ResourceManager.GetString("passwordcancontainonlyalphanumericcharacters1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Password can contain only alphanumeric characters.
        /// </summary>
        internal static string passwordcancontainonlyalphanumericcharacters2 {
            get {
                return ResourceManager.GetString("passwordcancontainonlyalphanumericcharacters2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Changed.
        /// </summary>
        internal static string passwordchanged {
            get {
                return ResourceManager.GetString("passwordchanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Changed.
        /// </summary>
        internal static string passwordchanged1 {
            get {
                return ResourceManager.GetString("passwordchanged1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Password Changed.
        /// </summary>
        internal static string passwordchanged2 {
            get {
                return ResourceManager.GetString("passwordchanged2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password exceeds the maximum limit.
        /// </summary>
        internal static string passwordexceedsthemaximumlimit {
            get {
                return ResourceManager.GetString("passwordexceedsthemaximumlimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password exceeds the maximum limit.
        /// </summary>
        internal static string passwordexceedsthemaximumlimit1 {
            get {
                return ResourceManager.GetString("passwordexceedsthemaximumlimit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Password exceeds the maximum limit.
        /// </summary>
        internal static string passwordexceedsthemaximumlimit2 {
            get {
                return ResourceManager.GetString("passwordexceedsthemaximumlimit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password is either too short or long.
        /// </summary>
        internal static string passwordiseithertooshortorlong {
            get {
                return ResourceManager.GetString("passwordiseithertooshortorlong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password is either too short or long.
        /// </summary>
        internal static string passwordiseithertooshortorlong1 {
            get {
                return ResourceManager.GetString("passwordiseithertooshortorlong1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Password is either too short or long.
        /// </summary>
        internal static string passwordiseithertooshortorlong2 {
            get {
                return ResourceManager.GetString("passwordiseithertooshortorlong2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password length must contain 6 – 255 characers.
        /// </summary>
        internal static string passwordlengthmustcontain6255characers {
            get {
                return ResourceManager.GetString("passwordlengthmustcontain6255characers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password length must contain 6 – 255 characers.
        /// </summary>
        internal static string passwordlengthmustcontain6255characers1 {
            get {
                return ResourceManager.GetString("passwordlengthmustcontain6255characers1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Password length must contain 6 – 255 characers.
        /// </summary>
        internal static string passwordlengthmustcontain6255characers2 {
            get {
                return ResourceManager.GetString("passwordlengthmustcontain6255characers2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Mismatch.
        /// </summary>
        internal static string passwordmismatch {
            get {
                return ResourceManager.GetString("passwordmismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Mismatch.
        /// </summary>
        internal static string passwordmismatch1 {
            get {
                return ResourceManager.GetString("passwordmismatch1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Password Mismatch.
        /// </summary>
        internal static string passwordmismatch2 {
            get {
                return ResourceManager.GetString("passwordmismatch2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwords doesnt match.
        /// </summary>
        internal static string passwordsdoesntmatch {
            get {
                return ResourceManager.GetString("passwordsdoesntmatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwords doesnt match.
        /// </summary>
        internal static string passwordsdoesntmatch1 {
            get {
                return ResourceManager.GetString("passwordsdoesntmatch1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Passwords doesnt match.
        /// </summary>
        internal static string passwordsdoesntmatch2 {
            get {
                return ResourceManager.GetString("passwordsdoesntmatch2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password should contain 1 to 255 characters.
        /// </summary>
        internal static string passwordshouldcontain1to255characters {
            get {
                return ResourceManager.GetString("passwordshouldcontain1to255characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password should contain 1 to 255 characters.
        /// </summary>
        internal static string passwordshouldcontain1to255characters1 {
            get {
                return ResourceManager.GetString("passwordshouldcontain1to255characters1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Password should contain 1 to 255 characters.
        /// </summary>
        internal static string passwordshouldcontain1to255characters2 {
            get {
                return ResourceManager.GetString("passwordshouldcontain1to255characters2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        internal static string pause {
            get {
                return ResourceManager.GetString("pause", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        internal static string pause1 {
            get {
                return ResourceManager.GetString("pause1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Pause.
        /// </summary>
        internal static string pause2 {
            get {
                return ResourceManager.GetString("pause2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDC error log file cannot be found in the device.
        /// </summary>
        internal static string pdcerrorlogfilecannotbefoundinthedevice {
            get {
                return ResourceManager.GetString("pdcerrorlogfilecannotbefoundinthedevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDC error log file cannot be found in the device.
        /// </summary>
        internal static string pdcerrorlogfilecannotbefoundinthedevice1 {
            get {
                return ResourceManager.GetString("pdcerrorlogfilecannotbefoundinthedevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to PDC error log file cannot be found in the device.
        /// </summary>
        internal static string pdcerrorlogfilecannotbefoundinthedevice2 {
            get {
                return ResourceManager.GetString("pdcerrorlogfilecannotbefoundinthedevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Permission denied.
        /// </summary>
        internal static string permissiondenied {
            get {
                return ResourceManager.GetString("permissiondenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Permission denied.
        /// </summary>
        internal static string permissiondenied1 {
            get {
                return ResourceManager.GetString("permissiondenied1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Permission denied.
        /// </summary>
        internal static string permissiondenied2 {
            get {
                return ResourceManager.GetString("permissiondenied2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phasor scale value cannot be empty Please fill the values.
        /// </summary>
        internal static string phasorscalevaluecannotbeemptypleasefillthevalues {
            get {
                return ResourceManager.GetString("phasorscalevaluecannotbeemptypleasefillthevalues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phasor scale value cannot be empty Please fill the values.
        /// </summary>
        internal static string phasorscalevaluecannotbeemptypleasefillthevalues1 {
            get {
                return ResourceManager.GetString("phasorscalevaluecannotbeemptypleasefillthevalues1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Phasor scale value cannot be empty Please fill the values.
        /// </summary>
        internal static string phasorscalevaluecannotbeemptypleasefillthevalues2 {
            get {
                return ResourceManager.GetString("phasorscalevaluecannotbeemptypleasefillthevalues2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please.
        /// </summary>
        internal static string please {
            get {
                return ResourceManager.GetString("please", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please.
        /// </summary>
        internal static string please1 {
            get {
                return ResourceManager.GetString("please1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please.
        /// </summary>
        internal static string please2 {
            get {
                return ResourceManager.GetString("please2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add an object in.
        /// </summary>
        internal static string pleaseaddanobjectin {
            get {
                return ResourceManager.GetString("pleaseaddanobjectin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add an object in.
        /// </summary>
        internal static string pleaseaddanobjectin1 {
            get {
                return ResourceManager.GetString("pleaseaddanobjectin1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please add an object in.
        /// </summary>
        internal static string pleaseaddanobjectin2 {
            get {
                return ResourceManager.GetString("pleaseaddanobjectin2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add RALBETO settings for sending ralbeto in.
        /// </summary>
        internal static string pleaseaddsmssettingsforsendingsmsin {
            get {
                return ResourceManager.GetString("pleaseaddsmssettingsforsendingsmsin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add RALBETO settings for sending ralbeto in.
        /// </summary>
        internal static string pleaseaddsmssettingsforsendingsmsin1 {
            get {
                return ResourceManager.GetString("pleaseaddsmssettingsforsendingsmsin1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please add RALBETO settings for sending ralbeto in.
        /// </summary>
        internal static string pleaseaddsmssettingsforsendingsmsin2 {
            get {
                return ResourceManager.GetString("pleaseaddsmssettingsforsendingsmsin2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please change it to true to add file transfer tags.
        /// </summary>
        internal static string pleasechangeittotruetoaddfiletransfertags {
            get {
                return ResourceManager.GetString("pleasechangeittotruetoaddfiletransfertags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please change it to true to add file transfer tags.
        /// </summary>
        internal static string pleasechangeittotruetoaddfiletransfertags1 {
            get {
                return ResourceManager.GetString("pleasechangeittotruetoaddfiletransfertags1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please change it to true to add file transfer tags.
        /// </summary>
        internal static string pleasechangeittotruetoaddfiletransfertags2 {
            get {
                return ResourceManager.GetString("pleasechangeittotruetoaddfiletransfertags2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check anyone admin mobile number to change the password.
        /// </summary>
        internal static string pleasecheckanyoneadminmobilenumbertochange {
            get {
                return ResourceManager.GetString("pleasecheckanyoneadminmobilenumbertochange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check anyone admin mobile number to change the password.
        /// </summary>
        internal static string pleasecheckanyoneadminmobilenumbertochange1 {
            get {
                return ResourceManager.GetString("pleasecheckanyoneadminmobilenumbertochange1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check anyone admin mobile number to change the password.
        /// </summary>
        internal static string pleasecheckanyoneadminmobilenumbertochange2 {
            get {
                return ResourceManager.GetString("pleasecheckanyoneadminmobilenumbertochange2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check at least one node to change RALBETO admin.
        /// </summary>
        internal static string pleasecheckatleastonenodetochangesmsadmin {
            get {
                return ResourceManager.GetString("pleasecheckatleastonenodetochangesmsadmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check at least one node to change RALBETO admin.
        /// </summary>
        internal static string pleasecheckatleastonenodetochangesmsadmin1 {
            get {
                return ResourceManager.GetString("pleasecheckatleastonenodetochangesmsadmin1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check at least one node to change RALBETO admin.
        /// </summary>
        internal static string pleasecheckatleastonenodetochangesmsadmin2 {
            get {
                return ResourceManager.GetString("pleasecheckatleastonenodetochangesmsadmin2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check at least one node to send ralbeto.
        /// </summary>
        internal static string pleasecheckatleastonenodetosendsms {
            get {
                return ResourceManager.GetString("pleasecheckatleastonenodetosendsms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check at least one node to send ralbeto.
        /// </summary>
        internal static string pleasecheckatleastonenodetosendsms1 {
            get {
                return ResourceManager.GetString("pleasecheckatleastonenodetosendsms1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check at least one node to send ralbeto.
        /// </summary>
        internal static string pleasecheckatleastonenodetosendsms2 {
            get {
                return ResourceManager.GetString("pleasecheckatleastonenodetosendsms2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check one of the options.
        /// </summary>
        internal static string pleasecheckoneoftheoptions {
            get {
                return ResourceManager.GetString("pleasecheckoneoftheoptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check one of the options.
        /// </summary>
        internal static string pleasecheckoneoftheoptions1 {
            get {
                return ResourceManager.GetString("pleasecheckoneoftheoptions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check one of the options.
        /// </summary>
        internal static string pleasecheckoneoftheoptions2 {
            get {
                return ResourceManager.GetString("pleasecheckoneoftheoptions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the database type or ip address or database name or username or password in mdasprop file.
        /// </summary>
        internal static string pleasecheckthedatabasetypeoripaddressordatabasenameorusernameorpasswordinmdaspropfile {
            get {
                return ResourceManager.GetString("pleasecheckthedatabasetypeoripaddressordatabasenameorusernameorpasswordinmdaspropfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the database type or ip address or database name or username or password in mdasprop file.
        /// </summary>
        internal static string pleasecheckthedatabasetypeoripaddressordatabasenameorusernameorpasswordinmdaspropfile1 {
            get {
                return ResourceManager.GetString("pleasecheckthedatabasetypeoripaddressordatabasenameorusernameorpasswordinmdaspropfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check the database type or ip address or database name or username or password in mdasprop file.
        /// </summary>
        internal static string pleasecheckthedatabasetypeoripaddressordatabasenameorusernameorpasswordinmdaspropfile2 {
            get {
                return ResourceManager.GetString("pleasecheckthedatabasetypeoripaddressordatabasenameorusernameorpasswordinmdaspropfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the file.
        /// </summary>
        internal static string pleasecheckthefile {
            get {
                return ResourceManager.GetString("pleasecheckthefile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the file.
        /// </summary>
        internal static string pleasecheckthefile1 {
            get {
                return ResourceManager.GetString("pleasecheckthefile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check the file.
        /// </summary>
        internal static string pleasecheckthefile2 {
            get {
                return ResourceManager.GetString("pleasecheckthefile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the integrated ip addresses in hsb master.
        /// </summary>
        internal static string pleasechecktheintegratedipaddressesinhsbmaster {
            get {
                return ResourceManager.GetString("pleasechecktheintegratedipaddressesinhsbmaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the integrated ip addresses in hsb master.
        /// </summary>
        internal static string pleasechecktheintegratedipaddressesinhsbmaster1 {
            get {
                return ResourceManager.GetString("pleasechecktheintegratedipaddressesinhsbmaster1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check the integrated ip addresses in hsb master.
        /// </summary>
        internal static string pleasechecktheintegratedipaddressesinhsbmaster2 {
            get {
                return ResourceManager.GetString("pleasechecktheintegratedipaddressesinhsbmaster2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the ip address or database name or username or password in the mdasprop file.
        /// </summary>
        internal static string pleasechecktheipaddressordatabasenameorusernameorpasswordinthemdaspropfile {
            get {
                return ResourceManager.GetString("pleasechecktheipaddressordatabasenameorusernameorpasswordinthemdaspropfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the ip address or database name or username or password in the mdasprop file.
        /// </summary>
        internal static string pleasechecktheipaddressordatabasenameorusernameorpasswordinthemdaspropfile1 {
            get {
                return ResourceManager.GetString("pleasechecktheipaddressordatabasenameorusernameorpasswordinthemdaspropfile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check the ip address or database name or username or password in the mdasprop file.
        /// </summary>
        internal static string pleasechecktheipaddressordatabasenameorusernameorpasswordinthemdaspropfile2 {
            get {
                return ResourceManager.GetString("pleasechecktheipaddressordatabasenameorusernameorpasswordinthemdaspropfile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the modem connection.
        /// </summary>
        internal static string pleasecheckthemodemconnection {
            get {
                return ResourceManager.GetString("pleasecheckthemodemconnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the modem connection..
        /// </summary>
        internal static string pleasecheckthemodemconnection1 {
            get {
                return ResourceManager.GetString("pleasecheckthemodemconnection1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check the modem connection..
        /// </summary>
        internal static string pleasecheckthemodemconnection11 {
            get {
                return ResourceManager.GetString("pleasecheckthemodemconnection11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the modem connection..
        /// </summary>
        internal static string pleasecheckthemodemconnection12 {
            get {
                return ResourceManager.GetString("pleasecheckthemodemconnection12", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please check the modem connection.
        /// </summary>
        internal static string pleasecheckthemodemconnection2 {
            get {
                return ResourceManager.GetString("pleasecheckthemodemconnection2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check the modem connection..
        /// </summary>
        internal static string pleasecheckthemodemconnection3 {
            get {
                return ResourceManager.GetString("pleasecheckthemodemconnection3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please close the previous window.
        /// </summary>
        internal static string pleaseclosethepreviouswindow {
            get {
                return ResourceManager.GetString("pleaseclosethepreviouswindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please close the previous window.
        /// </summary>
        internal static string pleaseclosethepreviouswindow1 {
            get {
                return ResourceManager.GetString("pleaseclosethepreviouswindow1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please close the previous window.
        /// </summary>
        internal static string pleaseclosethepreviouswindow2 {
            get {
                return ResourceManager.GetString("pleaseclosethepreviouswindow2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure.
        /// </summary>
        internal static string pleaseconfigure {
            get {
                return ResourceManager.GetString("pleaseconfigure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure.
        /// </summary>
        internal static string pleaseconfigure1 {
            get {
                return ResourceManager.GetString("pleaseconfigure1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please configure.
        /// </summary>
        internal static string pleaseconfigure2 {
            get {
                return ResourceManager.GetString("pleaseconfigure2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure atleast one point to configure Special functions..
        /// </summary>
        internal static string pleaseconfigureatleastonepointtoconfigurespecialfunctions {
            get {
                return ResourceManager.GetString("pleaseconfigureatleastonepointtoconfigurespecialfunctions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure atleast one point to configure Special functions..
        /// </summary>
        internal static string pleaseconfigureatleastonepointtoconfigurespecialfunctions1 {
            get {
                return ResourceManager.GetString("pleaseconfigureatleastonepointtoconfigurespecialfunctions1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please configure atleast one point to configure Special functions..
        /// </summary>
        internal static string pleaseconfigureatleastonepointtoconfigurespecialfunctions2 {
            get {
                return ResourceManager.GetString("pleaseconfigureatleastonepointtoconfigurespecialfunctions2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure atleast one user defined point..
        /// </summary>
        internal static string pleaseconfigureatleastoneuserdefinedpoint {
            get {
                return ResourceManager.GetString("pleaseconfigureatleastoneuserdefinedpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure atleast one user defined point..
        /// </summary>
        internal static string pleaseconfigureatleastoneuserdefinedpoint1 {
            get {
                return ResourceManager.GetString("pleaseconfigureatleastoneuserdefinedpoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please configure atleast one user defined point.
        /// </summary>
        internal static string pleaseconfigureatleastoneuserdefinedpoint2 {
            get {
                return ResourceManager.GetString("pleaseconfigureatleastoneuserdefinedpoint2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure a valid obis code for.
        /// </summary>
        internal static string pleaseconfigureavalidobiscodefor {
            get {
                return ResourceManager.GetString("pleaseconfigureavalidobiscodefor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure a valid obis code for.
        /// </summary>
        internal static string pleaseconfigureavalidobiscodefor1 {
            get {
                return ResourceManager.GetString("pleaseconfigureavalidobiscodefor1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please configure a valid obis code for.
        /// </summary>
        internal static string pleaseconfigureavalidobiscodefor2 {
            get {
                return ResourceManager.GetString("pleaseconfigureavalidobiscodefor2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure both open command input and close command input to proceed.
        /// </summary>
        internal static string pleaseconfigurebothopencommandinputandclosecommandinputtoproceed {
            get {
                return ResourceManager.GetString("pleaseconfigurebothopencommandinputandclosecommandinputtoproceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure both open command input and close command input to proceed.
        /// </summary>
        internal static string pleaseconfigurebothopencommandinputandclosecommandinputtoproceed1 {
            get {
                return ResourceManager.GetString("pleaseconfigurebothopencommandinputandclosecommandinputtoproceed1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please configure both open command input and close command input to proceed.
        /// </summary>
        internal static string pleaseconfigurebothopencommandinputandclosecommandinputtoproceed2 {
            get {
                return ResourceManager.GetString("pleaseconfigurebothopencommandinputandclosecommandinputtoproceed2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure channels for the device.
        /// </summary>
        internal static string pleaseconfigurechannelsforthedevice {
            get {
                return ResourceManager.GetString("pleaseconfigurechannelsforthedevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure channels for the device.
        /// </summary>
        internal static string pleaseconfigurechannelsforthedevice1 {
            get {
                return ResourceManager.GetString("pleaseconfigurechannelsforthedevice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please configure channels for the device.
        /// </summary>
        internal static string pleaseconfigurechannelsforthedevice2 {
            get {
                return ResourceManager.GetString("pleaseconfigurechannelsforthedevice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please configure feedback address.
        /// </summary>
        internal static string pleaseconfigurefeedbackaddress {
            get {
                return ResourceManager.GetString("pleaseconfigurefeedbackaddress", resourceCulture);
            }
        }
    }
}
