/*
 * Holds one user's login data and PKCS12 license, and on construction loads that user's cloud
 * licenses and default cloud license from the application's user management controller.
 */
using OpenSSL.X509;
using System.Collections.Generic;

namespace EasyConnect.LicenseMangmnt {
    class UserLicense {
        public PKCS12 license;
        public string userName;
        public int userID;
        public string passWrd;
        public string IdentityName;
        /// <summary>
        /// Both cloud flags start false, and the constructor leaves them unchanged.
        /// </summary>
        public bool cloudSave = false;
        public bool cloudDeviceConnect = false;
        public Dictionary<string,GlobalData.ECCloudDataStruct> cloudLicenses;
        public GlobalData.ECCloudDataStruct defaultCloudLicns;

        public UserLicense (string usrName,string password, PKCS12 usrLicnse, int ID) {
            cloudLicenses = new Dictionary<string, GlobalData.ECCloudDataStruct>();
            userName = usrName;
            license = usrLicnse;
            passWrd = password;
            userID = ID;
            // Both lookups use the user name as their key, so it must be set first.
            cloudLicenses = GlobalData.ApplicationData.usrMgmtController.getCloudLicenses(userName);
            defaultCloudLicns = GlobalData.ApplicationData.usrMgmtController.getDefaultECCloudLicense(userName);
            // Certificate and URL are derived from the license bytes only when a cloud identity
            // exists. Otherwise they keep whatever the controller returned.
            if (defaultCloudLicns.cloudIdentity != null) {
                defaultCloudLicns.cert = GlobalData.ApplicationData.usrMgmtController.get509Cert(defaultCloudLicns.licensebytes);
                defaultCloudLicns.cloudUrl = GlobalData.ApplicationData.usrMgmtController.getCloudURL(defaultCloudLicns.licensebytes);
            }
        }   
    }
    

}
