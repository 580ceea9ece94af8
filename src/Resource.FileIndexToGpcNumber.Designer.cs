namespace EasyConnect {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resource {
        
        internal static string fileindextxtstartismissingfromtheopensslfolder1 {
            get {
                return ResourceManager.GetString("fileindextxtstartismissingfromtheopensslfolder1", resourceCulture);
            }
        }
        
        internal static string fileindextxtstartismissingfromtheopensslfolder2 {
            get {
                return ResourceManager.GetString("fileindextxtstartismissingfromtheopensslfolder2", resourceCulture);
            }
        }
        
        internal static string fileipaddresscontrollibdllismissingfromtheapplicationfolder {
            get {
                return ResourceManager.GetString("fileipaddresscontrollibdllismissingfromtheapplicationfolder", resourceCulture);
            }
        }
        
        internal static string fileipaddresscontrollibdllismissingfromtheapplicationfolder1 {
            get {
                return ResourceManager.GetString("fileipaddresscontrollibdllismissingfromtheapplicationfolder1", resourceCulture);
            }
        }
        
        internal static string fileipaddresscontrollibdllismissingfromtheapplicationfolder2 {
            get {
                return ResourceManager.GetString("fileipaddresscontrollibdllismissingfromtheapplicationfolder2", resourceCulture);
            }
        }
        
        internal static string fileisnotvalid {
            get {
                return ResourceManager.GetString("fileisnotvalid", resourceCulture);
            }
        }
        
        internal static string fileisnotvalid1 {
            get {
                return ResourceManager.GetString("fileisnotvalid1", resourceCulture);
            }
        }
        
        internal static string fileisnotvalid2 {
            get {
                return ResourceManager.GetString("fileisnotvalid2", resourceCulture);
            }
        }
        
        internal static string filelibeay32dllismissingfromtheopensslfolder {
            get {
                return ResourceManager.GetString("filelibeay32dllismissingfromtheopensslfolder", resourceCulture);
            }
        }
        
        internal static string filelibeay32dllismissingfromtheopensslfolder1 {
            get {
                return ResourceManager.GetString("filelibeay32dllismissingfromtheopensslfolder1", resourceCulture);
            }
        }
        
        internal static string filelibeay32dllismissingfromtheopensslfolder2 {
            get {
                return ResourceManager.GetString("filelibeay32dllismissingfromtheopensslfolder2", resourceCulture);
            }
        }
        
        internal static string filelibssl32dllismissingfromtheopensslfolder {
            get {
                return ResourceManager.GetString("filelibssl32dllismissingfromtheopensslfolder", resourceCulture);
            }
        }
        
        internal static string filelibssl32dllismissingfromtheopensslfolder1 {
            get {
                return ResourceManager.GetString("filelibssl32dllismissingfromtheopensslfolder1", resourceCulture);
            }
        }
        
        internal static string filelibssl32dllismissingfromtheopensslfolder2 {
            get {
                return ResourceManager.GetString("filelibssl32dllismissingfromtheopensslfolder2", resourceCulture);
            }
        }
        
        internal static string filemicomdllismissingfromtheapplicationfolder {
            get {
                return ResourceManager.GetString("filemicomdllismissingfromtheapplicationfolder", resourceCulture);
            }
        }
        
        internal static string filemicomdllismissingfromtheapplicationfolder1 {
            get {
                return ResourceManager.GetString("filemicomdllismissingfromtheapplicationfolder1", resourceCulture);
            }
        }
        
        internal static string filemicomdllismissingfromtheapplicationfolder2 {
            get {
                return ResourceManager.GetString("filemicomdllismissingfromtheapplicationfolder2", resourceCulture);
            }
        }
        
        internal static string filemissing {
            get {
                return ResourceManager.GetString("filemissing", resourceCulture);
            }
        }
        
        internal static string filemissing1 {
            get {
                return ResourceManager.GetString("filemissing1", resourceCulture);
            }
        }
        
        internal static string filemissing2 {
            get {
                return ResourceManager.GetString("filemissing2", resourceCulture);
            }
        }
        
        internal static string filename {
            get {
                return ResourceManager.GetString("filename", resourceCulture);
            }
        }
        
        internal static string filename1 {
            get {
                return ResourceManager.GetString("filename1", resourceCulture);
            }
        }
        
        internal static string filename2 {
            get {
                return ResourceManager.GetString("filename2", resourceCulture);
            }
        }
        
        internal static string filenotfound {
            get {
                return ResourceManager.GetString("filenotfound", resourceCulture);
            }
        }
        
        internal static string filenotfound1 {
            get {
                return ResourceManager.GetString("filenotfound1", resourceCulture);
            }
        }
        
        internal static string filenotfound2 {
            get {
                return ResourceManager.GetString("filenotfound2", resourceCulture);
            }
        }
        
        internal static string fileopensslexeismissingfromtheopensslfolder {
            get {
                return ResourceManager.GetString("fileopensslexeismissingfromtheopensslfolder", resourceCulture);
            }
        }
        
        internal static string fileopensslexeismissingfromtheopensslfolder1 {
            get {
                return ResourceManager.GetString("fileopensslexeismissingfromtheopensslfolder1", resourceCulture);
            }
        }
        
        internal static string fileopensslexeismissingfromtheopensslfolder2 {
            get {
                return ResourceManager.GetString("fileopensslexeismissingfromtheopensslfolder2", resourceCulture);
            }
        }
        
        internal static string filerndismissingfromtheopensslfolder {
            get {
                return ResourceManager.GetString("filerndismissingfromtheopensslfolder", resourceCulture);
            }
        }
        
        internal static string filerndismissingfromtheopensslfolder1 {
            get {
                return ResourceManager.GetString("filerndismissingfromtheopensslfolder1", resourceCulture);
            }
        }
        
        internal static string filerndismissingfromtheopensslfolder2 {
            get {
                return ResourceManager.GetString("filerndismissingfromtheopensslfolder2", resourceCulture);
            }
        }
        
        internal static string filesampleopensslconfigismissingfromtheopensslfolder {
            get {
                return ResourceManager.GetString("filesampleopensslconfigismissingfromtheopensslfolder", resourceCulture);
            }
        }
        
        internal static string filesampleopensslconfigismissingfromtheopensslfolder1 {
            get {
                return ResourceManager.GetString("filesampleopensslconfigismissingfromtheopensslfolder1", resourceCulture);
            }
        }
        
        internal static string filesampleopensslconfigismissingfromtheopensslfolder2 {
            get {
                return ResourceManager.GetString("filesampleopensslconfigismissingfromtheopensslfolder2", resourceCulture);
            }
        }
        
        internal static string fileserialstartismissingfromtheopensslfolder {
            get {
                return ResourceManager.GetString("fileserialstartismissingfromtheopensslfolder", resourceCulture);
            }
        }
        
        internal static string fileserialstartismissingfromtheopensslfolder1 {
            get {
                return ResourceManager.GetString("fileserialstartismissingfromtheopensslfolder1", resourceCulture);
            }
        }
        
        internal static string fileserialstartismissingfromtheopensslfolder2 {
            get {
                return ResourceManager.GetString("fileserialstartismissingfromtheopensslfolder2", resourceCulture);
            }
        }
        
        internal static string filessaved {
            get {
                return ResourceManager.GetString("filessaved", resourceCulture);
            }
        }
        
        internal static string filessaved1 {
            get {
                return ResourceManager.GetString("filessaved1", resourceCulture);
            }
        }
        
        internal static string filessaved2 {
            get {
                return ResourceManager.GetString("filessaved2", resourceCulture);
            }
        }
        
        internal static string filetransfer {
            get {
                return ResourceManager.GetString("filetransfer", resourceCulture);
            }
        }
        
        internal static string filetransfer1 {
            get {
                return ResourceManager.GetString("filetransfer1", resourceCulture);
            }
        }
        
        internal static string filetransfer2 {
            get {
                return ResourceManager.GetString("filetransfer2", resourceCulture);
            }
        }
        
        internal static string filetransferclientchannel {
            get {
                return ResourceManager.GetString("filetransferclientchannel", resourceCulture);
            }
        }
        
        internal static string filetransferclientchannel1 {
            get {
                return ResourceManager.GetString("filetransferclientchannel1", resourceCulture);
            }
        }
        
        internal static string filetransferclientchannel2 {
            get {
                return ResourceManager.GetString("filetransferclientchannel2", resourceCulture);
            }
        }
        
        internal static string fillingheaders {
            get {
                return ResourceManager.GetString("fillingheaders", resourceCulture);
            }
        }
        
        internal static string fillingheaders1 {
            get {
                return ResourceManager.GetString("fillingheaders1", resourceCulture);
            }
        }
        
        internal static string fillingheaders2 {
            get {
                return ResourceManager.GetString("fillingheaders2", resourceCulture);
            }
        }
        
        internal static string findnobasictypefor {
            get {
                return ResourceManager.GetString("findnobasictypefor", resourceCulture);
            }
        }
        
        internal static string findnobasictypefor1 {
            get {
                return ResourceManager.GetString("findnobasictypefor1", resourceCulture);
            }
        }
        
        internal static string findnobasictypefor2 {
            get {
                return ResourceManager.GetString("findnobasictypefor2", resourceCulture);
            }
        }
        
        internal static string findnobasictypeforot {
            get {
                return ResourceManager.GetString("findnobasictypeforot", resourceCulture);
            }
        }
        
        internal static string findnobasictypeforot1 {
            get {
                return ResourceManager.GetString("findnobasictypeforot1", resourceCulture);
            }
        }
        
        internal static string findnobasictypeforot2 {
            get {
                return ResourceManager.GetString("findnobasictypeforot2", resourceCulture);
            }
        }
        
        internal static string findnobasictypeforthegpcnumber {
            get {
                return ResourceManager.GetString("findnobasictypeforthegpcnumber", resourceCulture);
            }
        }
        
        internal static string findnobasictypeforthegpcnumber1 {
            get {
                return ResourceManager.GetString("findnobasictypeforthegpcnumber1", resourceCulture);
            }
        }
        
        internal static string findnobasictypeforthegpcnumber2 {
            get {
                return ResourceManager.GetString("findnobasictypeforthegpcnumber2", resourceCulture);
            }
        }
        
        internal static string firmwarealreadystopped {
            get {
                return ResourceManager.GetString("firmwarealreadystopped", resourceCulture);
            }
        }
        
        internal static string firmwarealreadystopped1 {
            get {
                return ResourceManager.GetString("firmwarealreadystopped1", resourceCulture);
            }
        }
        
        internal static string firmwarealreadystopped2 {
            get {
                return ResourceManager.GetString("firmwarealreadystopped2", resourceCulture);
            }
        }
        
        internal static string firmwaredetailsarenotspecified {
            get {
                return ResourceManager.GetString("firmwaredetailsarenotspecified", resourceCulture);
            }
        }
        
        internal static string firmwaredetailsarenotspecified1 {
            get {
                return ResourceManager.GetString("firmwaredetailsarenotspecified1", resourceCulture);
            }
        }
        
        internal static string firmwaredoesnotsupportthecurrentconfiguration {
            get {
                return ResourceManager.GetString("firmwaredoesnotsupportthecurrentconfiguration", resourceCulture);
            }
        }
        
        internal static string firmwaredoesnotsupportthecurrentconfiguration1 {
            get {
                return ResourceManager.GetString("firmwaredoesnotsupportthecurrentconfiguration1", resourceCulture);
            }
        }
        
        internal static string firmwaredoesnotsupportthecurrentconfiguration2 {
            get {
                return ResourceManager.GetString("firmwaredoesnotsupportthecurrentconfiguration2", resourceCulture);
            }
        }
        
        internal static string firmwaredoesnotsupporttheselectedconfigurationfile {
            get {
                return ResourceManager.GetString("firmwaredoesnotsupporttheselectedconfigurationfile", resourceCulture);
            }
        }
        
        internal static string firmwaredoesnotsupporttheselectedconfigurationfile1 {
            get {
                return ResourceManager.GetString("firmwaredoesnotsupporttheselectedconfigurationfile1", resourceCulture);
            }
        }
        
        internal static string firmwaredoesnotsupporttheselectedconfigurationfile2 {
            get {
                return ResourceManager.GetString("firmwaredoesnotsupporttheselectedconfigurationfile2", resourceCulture);
            }
        }
        
        internal static string firmwareisalreadyrunningorfailedtostart {
            get {
                return ResourceManager.GetString("firmwareisalreadyrunningorfailedtostart", resourceCulture);
            }
        }
        
        internal static string firmwareisalreadyrunningorfailedtostart1 {
            get {
                return ResourceManager.GetString("firmwareisalreadyrunningorfailedtostart1", resourceCulture);
            }
        }
        
        internal static string firmwareisalreadyrunningorfailedtostart2 {
            get {
                return ResourceManager.GetString("firmwareisalreadyrunningorfailedtostart2", resourceCulture);
            }
        }
        
        internal static string firmwareisnotrunning {
            get {
                return ResourceManager.GetString("firmwareisnotrunning", resourceCulture);
            }
        }
        
        internal static string firmwareisnotrunning1 {
            get {
                return ResourceManager.GetString("firmwareisnotrunning1", resourceCulture);
            }
        }
        
        internal static string firmwareisnotrunning2 {
            get {
                return ResourceManager.GetString("firmwareisnotrunning2", resourceCulture);
            }
        }
        
        internal static string firmwarenotincluded {
            get {
                return ResourceManager.GetString("firmwarenotincluded", resourceCulture);
            }
        }
        
        internal static string firmwarenotincluded1 {
            get {
                return ResourceManager.GetString("firmwarenotincluded1", resourceCulture);
            }
        }
        
        internal static string firmwarestartssuccessfully {
            get {
                return ResourceManager.GetString("firmwarestartssuccessfully", resourceCulture);
            }
        }
        
        internal static string firmwarestartssuccessfully1 {
            get {
                return ResourceManager.GetString("firmwarestartssuccessfully1", resourceCulture);
            }
        }
        
        internal static string firmwarestartssuccessfully2 {
            get {
                return ResourceManager.GetString("firmwarestartssuccessfully2", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystopped {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystopped", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystopped1 {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystopped1", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystopped11 {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystopped11", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystopped12 {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystopped12", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystopped2 {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystopped2", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystopped3 {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystopped3", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystoppedwarningcode {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystoppedwarningcode", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystoppedwarningcode1 {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystoppedwarningcode1", resourceCulture);
            }
        }
        
        internal static string firmwaresuccessfullystoppedwarningcode2 {
            get {
                return ResourceManager.GetString("firmwaresuccessfullystoppedwarningcode2", resourceCulture);
            }
        }
        
        internal static string firmwarewillberestartedduringthisoperation {
            get {
                return ResourceManager.GetString("firmwarewillberestartedduringthisoperation", resourceCulture);
            }
        }
        
        internal static string firmwarewillberestartedduringthisoperation1 {
            get {
                return ResourceManager.GetString("firmwarewillberestartedduringthisoperation1", resourceCulture);
            }
        }
        
        internal static string firmwarewillberestartedduringthisoperation2 {
            get {
                return ResourceManager.GetString("firmwarewillberestartedduringthisoperation2", resourceCulture);
            }
        }
        
        internal static string firstchannelnumbercannotbegreaterthanlastchannelnumber {
            get {
                return ResourceManager.GetString("firstchannelnumbercannotbegreaterthanlastchannelnumber", resourceCulture);
            }
        }
        
        internal static string firstchannelnumbercannotbegreaterthanlastchannelnumber1 {
            get {
                return ResourceManager.GetString("firstchannelnumbercannotbegreaterthanlastchannelnumber1", resourceCulture);
            }
        }
        
        internal static string firstchannelnumbercannotbegreaterthanlastchannelnumber2 {
            get {
                return ResourceManager.GetString("firstchannelnumbercannotbegreaterthanlastchannelnumber2", resourceCulture);
            }
        }
        
        internal static string firstcharactershouldbeanalphabet {
            get {
                return ResourceManager.GetString("firstcharactershouldbeanalphabet", resourceCulture);
            }
        }
        
        internal static string firstcharactershouldbeanalphabet1 {
            get {
                return ResourceManager.GetString("firstcharactershouldbeanalphabet1", resourceCulture);
            }
        }
        
        internal static string firstcharactershouldbeanalphabet2 {
            get {
                return ResourceManager.GetString("firstcharactershouldbeanalphabet2", resourceCulture);
            }
        }
        
        internal static string firstdatanumbercannotbegreaterthanlastdatanumber {
            get {
                return ResourceManager.GetString("firstdatanumbercannotbegreaterthanlastdatanumber", resourceCulture);
            }
        }
        
        internal static string firstdatanumbercannotbegreaterthanlastdatanumber1 {
            get {
                return ResourceManager.GetString("firstdatanumbercannotbegreaterthanlastdatanumber1", resourceCulture);
            }
        }
        
        internal static string firstdatanumbercannotbegreaterthanlastdatanumber2 {
            get {
                return ResourceManager.GetString("firstdatanumbercannotbegreaterthanlastdatanumber2", resourceCulture);
            }
        }
        
        internal static string flash {
            get {
                return ResourceManager.GetString("flash", resourceCulture);
            }
        }
        
        internal static string flash1 {
            get {
                return ResourceManager.GetString("flash1", resourceCulture);
            }
        }
        
        internal static string flash2 {
            get {
                return ResourceManager.GetString("flash2", resourceCulture);
            }
        }
        
        internal static string folder {
            get {
                return ResourceManager.GetString("folder", resourceCulture);
            }
        }
        
        internal static string folder1 {
            get {
                return ResourceManager.GetString("folder1", resourceCulture);
            }
        }
        
        internal static string folder2 {
            get {
                return ResourceManager.GetString("folder2", resourceCulture);
            }
        }
        
        internal static string foldermarkedasreadonly {
            get {
                return ResourceManager.GetString("foldermarkedasreadonly", resourceCulture);
            }
        }
        
        internal static string foldermarkedasreadonly1 {
            get {
                return ResourceManager.GetString("foldermarkedasreadonly1", resourceCulture);
            }
        }
        
        internal static string foldermarkedasreadonly2 {
            get {
                return ResourceManager.GetString("foldermarkedasreadonly2", resourceCulture);
            }
        }
        
        internal static string foldernotfound {
            get {
                return ResourceManager.GetString("foldernotfound", resourceCulture);
            }
        }
        
        internal static string foldernotfound1 {
            get {
                return ResourceManager.GetString("foldernotfound1", resourceCulture);
            }
        }
        
        internal static string foldernotfound2 {
            get {
                return ResourceManager.GetString("foldernotfound2", resourceCulture);
            }
        }
        
        internal static string folders {
            get {
                return ResourceManager.GetString("folders", resourceCulture);
            }
        }
        
        internal static string folders1 {
            get {
                return ResourceManager.GetString("folders1", resourceCulture);
            }
        }
        
        internal static string folders2 {
            get {
                return ResourceManager.GetString("folders2", resourceCulture);
            }
        }
        
        internal static string followedbyacombinationof {
            get {
                return ResourceManager.GetString("followedbyacombinationof", resourceCulture);
            }
        }
        
        internal static string followedbyacombinationof1 {
            get {
                return ResourceManager.GetString("followedbyacombinationof1", resourceCulture);
            }
        }
        
        internal static string followedbyacombinationof2 {
            get {
                return ResourceManager.GetString("followedbyacombinationof2", resourceCulture);
            }
        }
        
        internal static string followingprofilerowsarenotcompletelymapped {
            get {
                return ResourceManager.GetString("followingprofilerowsarenotcompletelymapped", resourceCulture);
            }
        }
        
        internal static string followingprofilerowsarenotcompletelymapped1 {
            get {
                return ResourceManager.GetString("followingprofilerowsarenotcompletelymapped1", resourceCulture);
            }
        }
        
        internal static string followingprofilerowsarenotcompletelymapped2 {
            get {
                return ResourceManager.GetString("followingprofilerowsarenotcompletelymapped2", resourceCulture);
            }
        }
        
        internal static string for1 {
            get {
                return ResourceManager.GetString("for1", resourceCulture);
            }
        }
        
        internal static string for11 {
            get {
                return ResourceManager.GetString("for11", resourceCulture);
            }
        }
        
        internal static string for12 {
            get {
                return ResourceManager.GetString("for12", resourceCulture);
            }
        }
        
        internal static string forcedoff {
            get {
                return ResourceManager.GetString("forcedoff", resourceCulture);
            }
        }
        
        internal static string forcedoff1 {
            get {
                return ResourceManager.GetString("forcedoff1", resourceCulture);
            }
        }
        
        internal static string forcedoff2 {
            get {
                return ResourceManager.GetString("forcedoff2", resourceCulture);
            }
        }
        
        internal static string formatshouldbe {
            get {
                return ResourceManager.GetString("formatshouldbe", resourceCulture);
            }
        }
        
        internal static string formatshouldbe1 {
            get {
                return ResourceManager.GetString("formatshouldbe1", resourceCulture);
            }
        }
        
        internal static string formatshouldbe2 {
            get {
                return ResourceManager.GetString("formatshouldbe2", resourceCulture);
            }
        }
        
        internal static string formodifying {
            get {
                return ResourceManager.GetString("formodifying", resourceCulture);
            }
        }
        
        internal static string formodifying1 {
            get {
                return ResourceManager.GetString("formodifying1", resourceCulture);
            }
        }
        
        internal static string formodifying2 {
            get {
                return ResourceManager.GetString("formodifying2", resourceCulture);
            }
        }
        
        internal static string forslavetoslavemappingasinglerowcanbemappedtoasingledestinationnode {
            get {
                return ResourceManager.GetString("forslavetoslavemappingasinglerowcanbemappedtoasingledestinationnode", resourceCulture);
            }
        }
        
        internal static string forslavetoslavemappingasinglerowcanbemappedtoasingledestinationnode1 {
            get {
                return ResourceManager.GetString("forslavetoslavemappingasinglerowcanbemappedtoasingledestinationnode1", resourceCulture);
            }
        }
        
        internal static string forslavetoslavemappingasinglerowcanbemappedtoasingledestinationnode2 {
            get {
                return ResourceManager.GetString("forslavetoslavemappingasinglerowcanbemappedtoasingledestinationnode2", resourceCulture);
            }
        }
        
        internal static string forthecommand {
            get {
                return ResourceManager.GetString("forthecommand", resourceCulture);
            }
        }
        
        internal static string forthecommand1 {
            get {
                return ResourceManager.GetString("forthecommand1", resourceCulture);
            }
        }
        
        internal static string forthecommand2 {
            get {
                return ResourceManager.GetString("forthecommand2", resourceCulture);
            }
        }
        
        internal static string fortheselectednode {
            get {
                return ResourceManager.GetString("fortheselectednode", resourceCulture);
            }
        }
        
        internal static string fortheselectednode1 {
            get {
                return ResourceManager.GetString("fortheselectednode1", resourceCulture);
            }
        }
        
        internal static string fortheselectednode2 {
            get {
                return ResourceManager.GetString("fortheselectednode2", resourceCulture);
            }
        }
        
        internal static string forthisdevice {
            get {
                return ResourceManager.GetString("forthisdevice", resourceCulture);
            }
        }
        
        internal static string forthisdevice1 {
            get {
                return ResourceManager.GetString("forthisdevice1", resourceCulture);
            }
        }
        
        internal static string forthisdevice2 {
            get {
                return ResourceManager.GetString("forthisdevice2", resourceCulture);
            }
        }
        
        internal static string foundnobasictypefor {
            get {
                return ResourceManager.GetString("foundnobasictypefor", resourceCulture);
            }
        }
        
        internal static string foundnobasictypefor1 {
            get {
                return ResourceManager.GetString("foundnobasictypefor1", resourceCulture);
            }
        }
        
        internal static string foundnobasictypefor2 {
            get {
                return ResourceManager.GetString("foundnobasictypefor2", resourceCulture);
            }
        }
        
        internal static string foundnotypeforgpc {
            get {
                return ResourceManager.GetString("foundnotypeforgpc", resourceCulture);
            }
        }
        
        internal static string foundnotypeforgpc1 {
            get {
                return ResourceManager.GetString("foundnotypeforgpc1", resourceCulture);
            }
        }
        
        internal static string foundnotypeforgpc2 {
            get {
                return ResourceManager.GetString("foundnotypeforgpc2", resourceCulture);
            }
        }
        
        internal static string framesintime {
            get {
                return ResourceManager.GetString("framesintime", resourceCulture);
            }
        }
        
        internal static string framesintime1 {
            get {
                return ResourceManager.GetString("framesintime1", resourceCulture);
            }
        }
        
        internal static string framesintime2 {
            get {
                return ResourceManager.GetString("framesintime2", resourceCulture);
            }
        }
        
        internal static string from {
            get {
                return ResourceManager.GetString("from", resourceCulture);
            }
        }
        
        internal static string from1 {
            get {
                return ResourceManager.GetString("from1", resourceCulture);
            }
        }
        
        internal static string from2 {
            get {
                return ResourceManager.GetString("from2", resourceCulture);
            }
        }
        
        internal static string fromthelist {
            get {
                return ResourceManager.GetString("fromthelist", resourceCulture);
            }
        }
        
        internal static string fromthelist1 {
            get {
                return ResourceManager.GetString("fromthelist1", resourceCulture);
            }
        }
        
        internal static string fromthelist2 {
            get {
                return ResourceManager.GetString("fromthelist2", resourceCulture);
            }
        }
        
        internal static string fromthelistinlogicsettingstab {
            get {
                return ResourceManager.GetString("fromthelistinlogicsettingstab", resourceCulture);
            }
        }
        
        internal static string fromthelistinlogicsettingstab1 {
            get {
                return ResourceManager.GetString("fromthelistinlogicsettingstab1", resourceCulture);
            }
        }
        
        internal static string fromthelistinlogicsettingstab2 {
            get {
                return ResourceManager.GetString("fromthelistinlogicsettingstab2", resourceCulture);
            }
        }
        
        internal static string frtuimageupdationfailed {
            get {
                return ResourceManager.GetString("frtuimageupdationfailed", resourceCulture);
            }
        }
        
        internal static string frtuimageupdationfailed1 {
            get {
                return ResourceManager.GetString("frtuimageupdationfailed1", resourceCulture);
            }
        }
        
        internal static string frtuimageupdationfailed2 {
            get {
                return ResourceManager.GetString("frtuimageupdationfailed2", resourceCulture);
            }
        }
        
        internal static string frtuversion {
            get {
                return ResourceManager.GetString("frtuversion", resourceCulture);
            }
        }
        
        internal static string frtuversion1 {
            get {
                return ResourceManager.GetString("frtuversion1", resourceCulture);
            }
        }
        
        internal static string frtuversion2 {
            get {
                return ResourceManager.GetString("frtuversion2", resourceCulture);
            }
        }
        
        internal static string gatewayaccesslog {
            get {
                return ResourceManager.GetString("gatewayaccesslog", resourceCulture);
            }
        }
        
        internal static string gatewayaccesslog1 {
            get {
                return ResourceManager.GetString("gatewayaccesslog1", resourceCulture);
            }
        }
        
        internal static string gatewayaccesslog2 {
            get {
                return ResourceManager.GetString("gatewayaccesslog2", resourceCulture);
            }
        }
        
        internal static string gatewayaccesslogissupportedinsecuredccponly {
            get {
                return ResourceManager.GetString("gatewayaccesslogissupportedinsecuredccponly", resourceCulture);
            }
        }
        
        internal static string gatewayconfigfileisnotcompatible {
            get {
                return ResourceManager.GetString("gatewayconfigfileisnotcompatible", resourceCulture);
            }
        }
        
        internal static string gatewayconfigfileisnotcompatible1 {
            get {
                return ResourceManager.GetString("gatewayconfigfileisnotcompatible1", resourceCulture);
            }
        }
        
        internal static string gatewayconfigfileisnotcompatible2 {
            get {
                return ResourceManager.GetString("gatewayconfigfileisnotcompatible2", resourceCulture);
            }
        }
        
        internal static string gatewayip {
            get {
                return ResourceManager.GetString("gatewayip", resourceCulture);
            }
        }
        
        internal static string gatewayip1 {
            get {
                return ResourceManager.GetString("gatewayip1", resourceCulture);
            }
        }
        
        internal static string gatewayip2 {
            get {
                return ResourceManager.GetString("gatewayip2", resourceCulture);
            }
        }
        
        internal static string gatewayisabouttorestart {
            get {
                return ResourceManager.GetString("gatewayisabouttorestart", resourceCulture);
            }
        }
        
        internal static string gatewayisabouttorestart1 {
            get {
                return ResourceManager.GetString("gatewayisabouttorestart1", resourceCulture);
            }
        }
        
        internal static string gatewayisabouttorestart2 {
            get {
                return ResourceManager.GetString("gatewayisabouttorestart2", resourceCulture);
            }
        }
        
        internal static string gatewaypointid {
            get {
                return ResourceManager.GetString("gatewaypointid", resourceCulture);
            }
        }
        
        internal static string gatewaypointid1 {
            get {
                return ResourceManager.GetString("gatewaypointid1", resourceCulture);
            }
        }
        
        internal static string gatewaypointid2 {
            get {
                return ResourceManager.GetString("gatewaypointid2", resourceCulture);
            }
        }
        
        internal static string gcb {
            get {
                return ResourceManager.GetString("gcb", resourceCulture);
            }
        }
        
        internal static string gcb1 {
            get {
                return ResourceManager.GetString("gcb1", resourceCulture);
            }
        }
        
        internal static string gcb2 {
            get {
                return ResourceManager.GetString("gcb2", resourceCulture);
            }
        }
        
        internal static string gcbs {
            get {
                return ResourceManager.GetString("gcbs", resourceCulture);
            }
        }
        
        internal static string gcbs1 {
            get {
                return ResourceManager.GetString("gcbs1", resourceCulture);
            }
        }
        
        internal static string gcbs2 {
            get {
                return ResourceManager.GetString("gcbs2", resourceCulture);
            }
        }
        
        internal static string gcbwithname {
            get {
                return ResourceManager.GetString("gcbwithname", resourceCulture);
            }
        }
        
        internal static string gcbwithname1 {
            get {
                return ResourceManager.GetString("gcbwithname1", resourceCulture);
            }
        }
        
        internal static string gcbwithname2 {
            get {
                return ResourceManager.GetString("gcbwithname2", resourceCulture);
            }
        }
        
        internal static string generatingassociation {
            get {
                return ResourceManager.GetString("generatingassociation", resourceCulture);
            }
        }
        
        internal static string generatingassociation1 {
            get {
                return ResourceManager.GetString("generatingassociation1", resourceCulture);
            }
        }
        
        internal static string generatingassociation2 {
            get {
                return ResourceManager.GetString("generatingassociation2", resourceCulture);
            }
        }
        
        internal static string gettinglogfile {
            get {
                return ResourceManager.GetString("gettinglogfile", resourceCulture);
            }
        }
        
        internal static string gettinglogfile1 {
            get {
                return ResourceManager.GetString("gettinglogfile1", resourceCulture);
            }
        }
        
        internal static string gettinglogfile2 {
            get {
                return ResourceManager.GetString("gettinglogfile2", resourceCulture);
            }
        }
        
        internal static string gettingthelogfile {
            get {
                return ResourceManager.GetString("gettingthelogfile", resourceCulture);
            }
        }
        
        internal static string gettingthelogfile1 {
            get {
                return ResourceManager.GetString("gettingthelogfile1", resourceCulture);
            }
        }
        
        internal static string gettingthelogfile2 {
            get {
                return ResourceManager.GetString("gettingthelogfile2", resourceCulture);
            }
        }
        
        internal static string gpcnumbernotdefinedfor {
            get {
                return ResourceManager.GetString("gpcnumbernotdefinedfor", resourceCulture);
            }
        }
        
        internal static string gpcnumbernotdefinedfor1 {
            get {
                return ResourceManager.GetString("gpcnumbernotdefinedfor1", resourceCulture);
            }
        }
    }
}
