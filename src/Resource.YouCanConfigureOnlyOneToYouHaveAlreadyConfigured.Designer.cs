namespace EasyConnect {
    internal partial class Resource {

        internal static string youcanconfigureonlyonelogicinterfacemasterchannel2 {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonelogicinterfacemasterchannel2", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonesnmpslavechannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonesnmpslavechannel", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonesnmpslavechannel1 {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonesnmpslavechannel1", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonesnmpslavechannel2 {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonesnmpslavechannel2", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonetransferwiththemodedatapushinadevice {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonetransferwiththemodedatapushinadevice", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonetransferwiththemodedatapushinadevice1 {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonetransferwiththemodedatapushinadevice1", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonetransferwiththemodedatapushinadevice2 {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonetransferwiththemodedatapushinadevice2", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonezigbeesepmasterchannel {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonezigbeesepmasterchannel", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonezigbeesepmasterchannel1 {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonezigbeesepmasterchannel1", resourceCulture);
            }
        }
        
        internal static string youcanconfigureonlyonezigbeesepmasterchannel2 {
            get {
                return ResourceManager.GetString("youcanconfigureonlyonezigbeesepmasterchannel2", resourceCulture);
            }
        }
        
        internal static string youcanimportonlythecompatibleversionofexportedprofiles {
            get {
                return ResourceManager.GetString("youcanimportonlythecompatibleversionofexportedprofiles", resourceCulture);
            }
        }
        
        internal static string youcanimportonlythecompatibleversionofexportedprofiles1 {
            get {
                return ResourceManager.GetString("youcanimportonlythecompatibleversionofexportedprofiles1", resourceCulture);
            }
        }
        
        internal static string youcanimportonlythecompatibleversionofexportedprofiles2 {
            get {
                return ResourceManager.GetString("youcanimportonlythecompatibleversionofexportedprofiles2", resourceCulture);
            }
        }
        
        internal static string youcanimportonlythedataof {
            get {
                return ResourceManager.GetString("youcanimportonlythedataof", resourceCulture);
            }
        }
        
        internal static string youcanimportonlythedataof1 {
            get {
                return ResourceManager.GetString("youcanimportonlythedataof1", resourceCulture);
            }
        }
        
        internal static string youcanimportonlythedataof2 {
            get {
                return ResourceManager.GetString("youcanimportonlythedataof2", resourceCulture);
            }
        }
        
        internal static string youcanimportonlytheprofilesof {
            get {
                return ResourceManager.GetString("youcanimportonlytheprofilesof", resourceCulture);
            }
        }
        
        internal static string youcanimportonlytheprofilesof1 {
            get {
                return ResourceManager.GetString("youcanimportonlytheprofilesof1", resourceCulture);
            }
        }
        
        internal static string youcanimportonlytheprofilesof2 {
            get {
                return ResourceManager.GetString("youcanimportonlytheprofilesof2", resourceCulture);
            }
        }
        
        internal static string youcannotaddanobjectwithoutaddinganassociation {
            get {
                return ResourceManager.GetString("youcannotaddanobjectwithoutaddinganassociation", resourceCulture);
            }
        }
        
        internal static string youcannotaddanobjectwithoutaddinganassociation1 {
            get {
                return ResourceManager.GetString("youcannotaddanobjectwithoutaddinganassociation1", resourceCulture);
            }
        }
        
        internal static string youcannotaddanobjectwithoutaddinganassociation2 {
            get {
                return ResourceManager.GetString("youcannotaddanobjectwithoutaddinganassociation2", resourceCulture);
            }
        }
        
        internal static string youcannotaddmorethan255sapobjects {
            get {
                return ResourceManager.GetString("youcannotaddmorethan255sapobjects", resourceCulture);
            }
        }
        
        internal static string youcannotaddmorethan255sapobjects1 {
            get {
                return ResourceManager.GetString("youcannotaddmorethan255sapobjects1", resourceCulture);
            }
        }
        
        internal static string youcannotaddmorethan255sapobjects2 {
            get {
                return ResourceManager.GetString("youcannotaddmorethan255sapobjects2", resourceCulture);
            }
        }
        
        internal static string youcannotaddmorethan25users {
            get {
                return ResourceManager.GetString("youcannotaddmorethan25users", resourceCulture);
            }
        }
        
        internal static string youcannotaddmorethan25users1 {
            get {
                return ResourceManager.GetString("youcannotaddmorethan25users1", resourceCulture);
            }
        }
        
        internal static string youcannotaddmorethan25users2 {
            get {
                return ResourceManager.GetString("youcannotaddmorethan25users2", resourceCulture);
            }
        }
        
        internal static string youcannotdeleteadependentdatatyperow {
            get {
                return ResourceManager.GetString("youcannotdeleteadependentdatatyperow", resourceCulture);
            }
        }
        
        internal static string youcannotdeleteadependentdatatyperow1 {
            get {
                return ResourceManager.GetString("youcannotdeleteadependentdatatyperow1", resourceCulture);
            }
        }
        
        internal static string youcannotdeleteadependentdatatyperow2 {
            get {
                return ResourceManager.GetString("youcannotdeleteadependentdatatyperow2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedbfrpoint {
            get {
                return ResourceManager.GetString("youcannotdeletedbfrpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedbfrpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletedbfrpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedbfrpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletedbfrpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedependentrow {
            get {
                return ResourceManager.GetString("youcannotdeletedependentrow", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedependentrow1 {
            get {
                return ResourceManager.GetString("youcannotdeletedependentrow1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedependentrow2 {
            get {
                return ResourceManager.GetString("youcannotdeletedependentrow2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpoint {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpointordbfrpoint {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpointordbfrpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpointordbfrpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpointordbfrpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpointordbfrpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpointordbfrpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticpointpleasedeselectthediagnosticpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticspoint {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticspoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticspoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticspoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticspoint11 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticspoint11", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticspoint12 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticspoint12", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticspoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticspoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletediagnosticspoint3 {
            get {
                return ResourceManager.GetString("youcannotdeletediagnosticspoint3", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedisturbancerecordpoint {
            get {
                return ResourceManager.GetString("youcannotdeletedisturbancerecordpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedisturbancerecordpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletedisturbancerecordpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletedisturbancerecordpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletedisturbancerecordpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeleteeventprofile {
            get {
                return ResourceManager.GetString("youcannotdeleteeventprofile", resourceCulture);
            }
        }
        
        internal static string youcannotdeleteeventprofile1 {
            get {
                return ResourceManager.GetString("youcannotdeleteeventprofile1", resourceCulture);
            }
        }
        
        internal static string youcannotdeleteeventprofile2 {
            get {
                return ResourceManager.GetString("youcannotdeleteeventprofile2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefileindicatorpoint {
            get {
                return ResourceManager.GetString("youcannotdeletefileindicatorpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefileindicatorpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletefileindicatorpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefileindicatorpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletefileindicatorpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefiletriggerpoint {
            get {
                return ResourceManager.GetString("youcannotdeletefiletriggerpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefiletriggerpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletefiletriggerpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefiletriggerpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletefiletriggerpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefileuploadtriggerpoint {
            get {
                return ResourceManager.GetString("youcannotdeletefileuploadtriggerpoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefileuploadtriggerpoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletefileuploadtriggerpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletefileuploadtriggerpoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletefileuploadtriggerpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeleterow {
            get {
                return ResourceManager.GetString("youcannotdeleterow", resourceCulture);
            }
        }
        
        internal static string youcannotdeleterow1 {
            get {
                return ResourceManager.GetString("youcannotdeleterow1", resourceCulture);
            }
        }
        
        internal static string youcannotdeleterow2 {
            get {
                return ResourceManager.GetString("youcannotdeleterow2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletestationcontrolstatuspoint {
            get {
                return ResourceManager.GetString("youcannotdeletestationcontrolstatuspoint", resourceCulture);
            }
        }
        
        internal static string youcannotdeletestationcontrolstatuspoint1 {
            get {
                return ResourceManager.GetString("youcannotdeletestationcontrolstatuspoint1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletestationcontrolstatuspoint2 {
            get {
                return ResourceManager.GetString("youcannotdeletestationcontrolstatuspoint2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethedefaultassociation {
            get {
                return ResourceManager.GetString("youcannotdeletethedefaultassociation", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethedefaultassociation1 {
            get {
                return ResourceManager.GetString("youcannotdeletethedefaultassociation1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethedefaultassociation2 {
            get {
                return ResourceManager.GetString("youcannotdeletethedefaultassociation2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethedefaultrows {
            get {
                return ResourceManager.GetString("youcannotdeletethedefaultrows", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethedefaultrows1 {
            get {
                return ResourceManager.GetString("youcannotdeletethedefaultrows1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethedefaultrows2 {
            get {
                return ResourceManager.GetString("youcannotdeletethedefaultrows2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethismapping {
            get {
                return ResourceManager.GetString("youcannotdeletethismapping", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethismapping1 {
            get {
                return ResourceManager.GetString("youcannotdeletethismapping1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethismapping2 {
            get {
                return ResourceManager.GetString("youcannotdeletethismapping2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethisobject {
            get {
                return ResourceManager.GetString("youcannotdeletethisobject", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethisobject1 {
            get {
                return ResourceManager.GetString("youcannotdeletethisobject1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethisobject2 {
            get {
                return ResourceManager.GetString("youcannotdeletethisobject2", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethisrow {
            get {
                return ResourceManager.GetString("youcannotdeletethisrow", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethisrow1 {
            get {
                return ResourceManager.GetString("youcannotdeletethisrow1", resourceCulture);
            }
        }
        
        internal static string youcannotdeletethisrow2 {
            get {
                return ResourceManager.GetString("youcannotdeletethisrow2", resourceCulture);
            }
        }
        
        internal static string youcannotmap {
            get {
                return ResourceManager.GetString("youcannotmap", resourceCulture);
            }
        }
        
        internal static string youcannotmap1 {
            get {
                return ResourceManager.GetString("youcannotmap1", resourceCulture);
            }
        }
        
        internal static string youcannotmap2 {
            get {
                return ResourceManager.GetString("youcannotmap2", resourceCulture);
            }
        }
        
        internal static string youcannotmapaprofilerowwithbasictype {
            get {
                return ResourceManager.GetString("youcannotmapaprofilerowwithbasictype", resourceCulture);
            }
        }
        
        internal static string youcannotmapaprofilerowwithbasictype1 {
            get {
                return ResourceManager.GetString("youcannotmapaprofilerowwithbasictype1", resourceCulture);
            }
        }
        
        internal static string youcannotmapaprofilerowwithbasictype2 {
            get {
                return ResourceManager.GetString("youcannotmapaprofilerowwithbasictype2", resourceCulture);
            }
        }
        
        internal static string youcannotmapaprofilerowwithbasictypenotdefined {
            get {
                return ResourceManager.GetString("youcannotmapaprofilerowwithbasictypenotdefined", resourceCulture);
            }
        }
        
        internal static string youcannotmapaprofilerowwithbasictypenotdefined1 {
            get {
                return ResourceManager.GetString("youcannotmapaprofilerowwithbasictypenotdefined1", resourceCulture);
            }
        }
        
        internal static string youcannotmapaprofilerowwithbasictypenotdefined2 {
            get {
                return ResourceManager.GetString("youcannotmapaprofilerowwithbasictypenotdefined2", resourceCulture);
            }
        }
        
        internal static string youcannotmapmorethan65535rowsfromamasterrow {
            get {
                return ResourceManager.GetString("youcannotmapmorethan65535rowsfromamasterrow", resourceCulture);
            }
        }
        
        internal static string youcannotmapmorethan65535rowsfromamasterrow1 {
            get {
                return ResourceManager.GetString("youcannotmapmorethan65535rowsfromamasterrow1", resourceCulture);
            }
        }
        
        internal static string youcannotmapmorethan65535rowsfromamasterrow2 {
            get {
                return ResourceManager.GetString("youcannotmapmorethan65535rowsfromamasterrow2", resourceCulture);
            }
        }
        
        internal static string youcannotmapthisprofilerowbecause {
            get {
                return ResourceManager.GetString("youcannotmapthisprofilerowbecause", resourceCulture);
            }
        }
        
        internal static string youcannotmapthisprofilerowbecause1 {
            get {
                return ResourceManager.GetString("youcannotmapthisprofilerowbecause1", resourceCulture);
            }
        }
        
        internal static string youcannotmapthisprofilerowbecause2 {
            get {
                return ResourceManager.GetString("youcannotmapthisprofilerowbecause2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydbfrpoint {
            get {
                return ResourceManager.GetString("youcannotmodifydbfrpoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydbfrpoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifydbfrpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydbfrpoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifydbfrpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticpoint {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticpoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticpoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticpoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticspoint {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticspoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticspoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticspoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticspoint11 {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticspoint11", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticspoint12 {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticspoint12", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticspoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticspoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydiagnosticspoint3 {
            get {
                return ResourceManager.GetString("youcannotmodifydiagnosticspoint3", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydisturbancerecordpoint {
            get {
                return ResourceManager.GetString("youcannotmodifydisturbancerecordpoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydisturbancerecordpoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifydisturbancerecordpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifydisturbancerecordpoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifydisturbancerecordpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyeventprofile {
            get {
                return ResourceManager.GetString("youcannotmodifyeventprofile", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyeventprofile1 {
            get {
                return ResourceManager.GetString("youcannotmodifyeventprofile1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyeventprofile2 {
            get {
                return ResourceManager.GetString("youcannotmodifyeventprofile2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfileindicatorpoint {
            get {
                return ResourceManager.GetString("youcannotmodifyfileindicatorpoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfileindicatorpoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifyfileindicatorpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfileindicatorpoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifyfileindicatorpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfiletriggerpoint {
            get {
                return ResourceManager.GetString("youcannotmodifyfiletriggerpoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfiletriggerpoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifyfiletriggerpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfiletriggerpoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifyfiletriggerpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfileuploadtriggerpoint {
            get {
                return ResourceManager.GetString("youcannotmodifyfileuploadtriggerpoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfileuploadtriggerpoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifyfileuploadtriggerpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyfileuploadtriggerpoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifyfileuploadtriggerpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifythedefaultassociation {
            get {
                return ResourceManager.GetString("youcannotmodifythedefaultassociation", resourceCulture);
            }
        }
        
        internal static string youcannotmodifythedefaultassociation1 {
            get {
                return ResourceManager.GetString("youcannotmodifythedefaultassociation1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifythedefaultassociation2 {
            get {
                return ResourceManager.GetString("youcannotmodifythedefaultassociation2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifytheselectedpoint {
            get {
                return ResourceManager.GetString("youcannotmodifytheselectedpoint", resourceCulture);
            }
        }
        
        internal static string youcannotmodifytheselectedpoint1 {
            get {
                return ResourceManager.GetString("youcannotmodifytheselectedpoint1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifytheselectedpoint2 {
            get {
                return ResourceManager.GetString("youcannotmodifytheselectedpoint2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifythismapping {
            get {
                return ResourceManager.GetString("youcannotmodifythismapping", resourceCulture);
            }
        }
        
        internal static string youcannotmodifythismapping1 {
            get {
                return ResourceManager.GetString("youcannotmodifythismapping1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifythismapping2 {
            get {
                return ResourceManager.GetString("youcannotmodifythismapping2", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyto {
            get {
                return ResourceManager.GetString("youcannotmodifyto", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyto1 {
            get {
                return ResourceManager.GetString("youcannotmodifyto1", resourceCulture);
            }
        }
        
        internal static string youcannotmodifyto2 {
            get {
                return ResourceManager.GetString("youcannotmodifyto2", resourceCulture);
            }
        }
        
        internal static string youcannotpastealogicmasterchannelwithprofilerows {
            get {
                return ResourceManager.GetString("youcannotpastealogicmasterchannelwithprofilerows", resourceCulture);
            }
        }
        
        internal static string youcannotpastealogicmasterchannelwithprofilerows1 {
            get {
                return ResourceManager.GetString("youcannotpastealogicmasterchannelwithprofilerows1", resourceCulture);
            }
        }
        
        internal static string youcannotpastealogicmasterchannelwithprofilerows11 {
            get {
                return ResourceManager.GetString("youcannotpastealogicmasterchannelwithprofilerows11", resourceCulture);
            }
        }
        
        internal static string youcannotpastealogicmasterchannelwithprofilerows12 {
            get {
                return ResourceManager.GetString("youcannotpastealogicmasterchannelwithprofilerows12", resourceCulture);
            }
        }
        
        internal static string youcannotpastealogicmasterchannelwithprofilerows2 {
            get {
                return ResourceManager.GetString("youcannotpastealogicmasterchannelwithprofilerows2", resourceCulture);
            }
        }
        
        internal static string youcannotpastealogicmasterchannelwithprofilerows3 {
            get {
                return ResourceManager.GetString("youcannotpastealogicmasterchannelwithprofilerows3", resourceCulture);
            }
        }
        
        internal static string youcantchangeanysettingsthroughsmsandyouwillnotreceivepowerfailuremessagesuntilyoureplacethepresentsimcardwiththenewone {
            get {
                return ResourceManager.GetString("youcantchangeanysettingsthroughsmsandyouwillnotreceivepowerfailuremessagesuntilyo" +
                        "ureplacethepresentsimcardwiththenewone", resourceCulture);
            }
        }
        
        internal static string youcantchangeanysettingsthroughsmsandyouwillnotreceivepowerfailuremessagesuntilyoureplacethepresentsimcardwiththenewone1 {
            get {
                return ResourceManager.GetString("youcantchangeanysettingsthroughsmsandyouwillnotreceivepowerfailuremessagesuntilyo" +
                        "ureplacethepresentsimcardwiththenewone1", resourceCulture);
            }
        }
        
        internal static string youcantchangeanysettingsthroughsmsandyouwillnotreceivepowerfailuremessagesuntilyoureplacethepresentsimcardwiththenewone2 {
            get {
                return ResourceManager.GetString("youcantchangeanysettingsthroughsmsandyouwillnotreceivepowerfailuremessagesuntilyo" +
                        "ureplacethepresentsimcardwiththenewone2", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecauseitisconfiguredinthemapping {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecauseitisconfiguredinthemapping", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecauseitisconfiguredinthemapping1 {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecauseitisconfiguredinthemapping1", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecauseitisconfiguredinthemapping2 {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecauseitisconfiguredinthemapping2", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinm" +
                        "apping", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping1 {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinm" +
                        "apping1", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping2 {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinm" +
                        "apping2", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecausethisrowcontainsaspecialfuntionoritisconfiguredinmapping {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecausethisrowcontainsaspecialfuntionoritisconfiguredinmap" +
                        "ping", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecausethisrowcontainsaspecialfuntionoritisconfiguredinmapping1 {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecausethisrowcontainsaspecialfuntionoritisconfiguredinmap" +
                        "ping1", resourceCulture);
            }
        }
        
        internal static string youcantchangethebasictypebecausethisrowcontainsaspecialfuntionoritisconfiguredinmapping2 {
            get {
                return ResourceManager.GetString("youcantchangethebasictypebecausethisrowcontainsaspecialfuntionoritisconfiguredinmap" +
                        "ping2", resourceCulture);
            }
        }
        
        internal static string youcantchangethevalueof {
            get {
                return ResourceManager.GetString("youcantchangethevalueof", resourceCulture);
            }
        }
        
        internal static string youcantchangethevalueof1 {
            get {
                return ResourceManager.GetString("youcantchangethevalueof1", resourceCulture);
            }
        }
        
        internal static string youcantchangethevalueof2 {
            get {
                return ResourceManager.GetString("youcantchangethevalueof2", resourceCulture);
            }
        }
        
        internal static string youcantimportthisprofilepoints {
            get {
                return ResourceManager.GetString("youcantimportthisprofilepoints", resourceCulture);
            }
        }
        
        internal static string youcantimportthisprofilepoints1 {
            get {
                return ResourceManager.GetString("youcantimportthisprofilepoints1", resourceCulture);
            }
        }
        
        internal static string youcantimportthisprofilepoints2 {
            get {
                return ResourceManager.GetString("youcantimportthisprofilepoints2", resourceCulture);
            }
        }
        
        internal static string youcanupdateonly {
            get {
                return ResourceManager.GetString("youcanupdateonly", resourceCulture);
            }
        }
        
        internal static string youcanupdateonly1 {
            get {
                return ResourceManager.GetString("youcanupdateonly1", resourceCulture);
            }
        }
        
        internal static string youcanupdateonly2 {
            get {
                return ResourceManager.GetString("youcanupdateonly2", resourceCulture);
            }
        }
        
        internal static string youhavealreadyconfigured {
            get {
                return ResourceManager.GetString("youhavealreadyconfigured", resourceCulture);
            }
        }
        
        internal static string youhavealreadyconfigured1 {
            get {
                return ResourceManager.GetString("youhavealreadyconfigured1", resourceCulture);
            }
        }
    }
}
