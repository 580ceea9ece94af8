/*
 * Exercises the user database through UserManagementContoller and UserMgmtDBController: sign-in of
 * the default administrator, a new role and user whose password changes, how passwords are hashed,
 * and how licence packages are checked. Tests that add rows give them a six-character GUID suffix
 * and remove them in a finally block. Sign-in leaves its outcome in static ApplicationData fields
 * (loggedInUser, currentUser), which later asserts read. The Data collection makes xUnit run these
 * tests one after another with the rest of that collection, so this shared state and the database
 * file are not used at the same time.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.UserManagement.Entity;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Users, roles and licences in the user database (ApplicationData.DB_NAME in DB_PATH), as the
    /// sign-in form and the user management form use them.
    /// </summary>
    [Collection("Data")]
    public class DataUsersTests
    {
        [Fact]
        public void SignInChecksTheDefaultAdministratorAgainstTheDatabase()
        {
            // userLogIn returns whether sign-in succeeded and, on success, fills
            // ApplicationData.loggedInUser and ApplicationData.currentUser, which the next asserts
            // read.
            UserManagementContoller controller = new UserManagementContoller();

            Assert.True(controller.userLogIn("Admin", "Admin"));
            Assert.Equal("Admin", ApplicationData.loggedInUser);
            RoleClass role = ApplicationData.currentUser.UserRole;
            Assert.Equal("Administrator", role.RoleName);
            // Every feature in the administrator role's featureStatusCollection is expected to
            // carry permission ID 4; Assert.All fails on the first feature with another ID.
            Assert.All(role.featureStatusCollection.Values, f => Assert.Equal(4, f.FeaturePermission.PermissionID));
            // 'admin' differs from 'Admin' only in case, so it must be refused.
            Assert.False(controller.userLogIn("Admin", "admin"));
            // A user name that closes a quoted SQL string and comments out the rest must not sign
            // in, so the name has to reach the query as data and not as SQL text.
            Assert.False(controller.userLogIn("Admin' --", "Admin"));
        }

        [Fact]
        public void NewUserSignsInWithTheChangedPasswordAndKeepsTheRolesRights()
        {
            UserManagementContoller controller = new UserManagementContoller();
            // Six hex characters of a new GUID make the role and user names unique per run, so
            // rows left by an earlier failed run cannot collide with them.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
            RoleClass role = new RoleClass { RoleName = "Viewer" + suffix, RoleDesc = "" };
            // Only OPEN_CONFIG_ACCESS is given permission 2; later asserts check that this value
            // survived the save and that DOWNLOAD_ACCESS did not also become 2.
            role.featureStatusCollection[EcConnectFeatureList.OPEN_CONFIG_ACCESS].FeaturePermission = new PermissionClass(2);
            controller.SaveNewRole(role, false);
            UserClass user = new UserClass("op" + suffix, "first", role, "");
            // Saved with false when first created; the same user object is saved again with true
            // after its password changes.
            controller.SaveNewUser(user, false);
            try
            {
                Assert.True(controller.userLogIn(user.UserName, "first"));
                user.Password = "second";
                user.changePassword = true;
                // After this save the stored hash must be replaced: 'first' is refused and
                // 'second' accepted.
                controller.SaveNewUser(user, true);

                Assert.False(controller.userLogIn(user.UserName, "first"));
                Assert.True(controller.userLogIn(user.UserName, "second"));
                // The role is read through currentUser, filled by the last successful userLogIn,
                // so these asserts check what sign-in loaded and not the role object built above.
                RoleClass stored = ApplicationData.currentUser.UserRole;
                Assert.Equal(role.RoleName, stored.RoleName);
                Assert.Equal(2, stored.featureStatusCollection[EcConnectFeatureList.OPEN_CONFIG_ACCESS].FeaturePermission.PermissionID);
                Assert.NotEqual(2, stored.featureStatusCollection[EcConnectFeatureList.DOWNLOAD_ACCESS].FeaturePermission.PermissionID);
                // A successful sign-in is expected to leave this user's ID among the keys of the
                // static userCollectionList.
                Assert.Contains(user.UserID, UserManagementContoller.userCollectionList.Keys);
            }
            finally
            {
                // Runs even when an assert fails; the user is deleted before the role it was
                // created with.
                UserMgmtDBController.deleteObject(user);
                UserMgmtDBController.deleteObject(role);
            }
        }

        [Fact]
        public void PasswordsAreStoredSaltedAndUsersSavedWithTheUnsaltedHashStillSignIn()
        {
            UserManagementContoller controller = new UserManagementContoller();
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Role ID 1 is read and used as it is, so only the two users need removing afterwards.
            RoleClass role = UserMgmtDBController.getRole(1);
            // Both users get the same password, so any difference in their stored values comes
            // from the hashing and not from the input.
            UserClass first = new UserClass("a" + suffix, "same", role, "");
            UserClass second = new UserClass("b" + suffix, "same", role, "");
            controller.SaveNewUser(first, false);
            controller.SaveNewUser(second, false);
            try
            {
                // Each user's ID is appended to the end of this query in turn.
                string query = "select " + UserMgmtConstants.Password + " from " + UserMgmtConstants.UserTable + " where " + UserMgmtConstants.User_ID + " = ";
                string firstHash = Convert.ToString(UserMgmtDBController.readTable(query + first.UserID).Rows[0][0]);
                string secondHash = Convert.ToString(UserMgmtDBController.readTable(query + second.UserID).Rows[0][0]);
                // Equal passwords giving different stored values shows a per-user salt; the next
                // assert also rules out the plain MD5 of the password.
                Assert.NotEqual(firstHash, secondHash);
                Assert.NotEqual(GenericFunctions.MD5Hash("same"), firstHash);
                Assert.True(controller.userLogIn(first.UserName, "same"));

                // A database written before holds the unsalted MD5 hash.
                UserMgmtDBController.db_Connection.Open();
                try
                {
                    // Writes the plain MD5 of 'same' over the second user's salted value with a
                    // parameterised update, so that row holds an unsalted hash; the connection is
                    // closed in the finally even if the update throws.
                    SQLiteCommand cmd = new SQLiteCommand("update " + UserMgmtConstants.UserTable + " set " + UserMgmtConstants.Password + " = @hash where " +
                        UserMgmtConstants.User_ID + " = @id", UserMgmtDBController.db_Connection);
                    cmd.Parameters.AddWithValue("@hash", GenericFunctions.MD5Hash("same"));
                    cmd.Parameters.AddWithValue("@id", second.UserID);
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    UserMgmtDBController.db_Connection.Close();
                }
                // Sign-in must accept the unsalted hash with the right password and still refuse a
                // wrong one against such a row.
                Assert.True(controller.userLogIn(second.UserName, "same"));
                Assert.False(controller.userLogIn(second.UserName, "other"));
            }
            finally
            {
                UserMgmtDBController.deleteObject(first);
                UserMgmtDBController.deleteObject(second);
            }
        }

        /// <summary>
        /// A base64 PKCS#12 bundle opened with the password 'pw'; the licence test below checks its
        /// subject. It is internal so other test classes can build licence packages from it.
        /// </summary>
        internal const string SelfSignedP12 =
            "MIIEUQIBAzCCBBcGCSqGSIb3DQEHAaCCBAgEggQEMIIEADCCAh8GCSqGSIb3DQEHBqCCAhAwggIMAgEAMIICBQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIf7vr/rrkGUwCAggAgIIB2EqTs0" +
            "YIqEWAnsI6vwrjrFRhlZnjdd65dlxnTEW2DOIGkOex7PduoIIfz5zItxLlqWYu1fCGkKra0ihCO5hS1svqiv4J5qb/c2Xy8ZZi/Sbv3UkRvyVfzxCCLK/EeKb6lxRFX5gmtx/RpAcHDZBJ7ihEDBcw" +
            "L4sZjyNB+rIMnZ7ZrPWnJ0vpJYFmxvNbaiyhFD3PugQOOupjFGLxXkpIwa/b0U/P+AQE9vB9PO+Rv/Dc9b1b7G49wUh4Ex+BpfCCU6+G3/K9/5HRSu65eM+2NTpmVL4irpl6BKO7U2NDWsNJ5qw9Lb" +
            "mFldDAPe6dZ7F6wHJcxKRQnLdivpOTb6K6WHMC+A+unmw3AsMo7Bjv1jG2EONehEodKCn+K4ujpLc2uWxF/BPmUSyMoz7oRctfJn+w2NJg5K6g6Iz3o8kA1Ou1V4ZU+SBWn3axApcYI7UFJPkN3TcD" +
            "XFapfDg1iGBuyL4ISXwh3bDy2z+jQTtg3RqUwKAex27OBTEUCAtCYMHxS/v4Z5/398Ql58TthcFLOJLhqMMoXGGct8+xTpBZIsE4fqahkGqOKZQoT4YOmnKpxkNkuMi9xAwJnFvFAArDsp+n70Rf2D" +
            "4Ea6iIp7cdSZ+zGplRTM5WnhgwggHZBgkqhkiG9w0BBwGgggHKBIIBxjCCAcIwggG+BgsqhkiG9w0BDAoBAqCCAYYwggGCMBwGCiqGSIb3DQEMAQMwDgQIcF5ZvxHQMpsCAggABIIBYKkCxOLtwMOP" +
            "AssEVq7WXcAlz0KEBG+HexT7r9/eDK4dpSe8H4z/Olhszo34eNePDWBo6DmG17EezUap4D4DjB2uC0u5nC7dejVNJYJBT92p7hkVoaihEALbaJFz19OITIxS1pkN4o60+LgUbY8TJy4ZRqmvPyV3q2" +
            "IkvylZ0qaeXvr40eTxXJXPcKapHyOkZJeiTfvH3DzF9hDtuJdN6893GuTjV7H4JNKh7JctSLdXhyKwvtbjv6yugdpfgEL3mpGd8OXaGuSP5Z+m14+zNBnRH+Uofvug5KGCDMQjQaSINXXzOxQKgQ77" +
            "3PA1+oHD0P9nSsja9lwDFjiBZRFhFuK7GKZZCfHqOCl39d+PiHXWwmQ4xRGgnODMbCi2aQStIeAmBng1cXBqLyxU7OJWMjHvQ5/4cJA6McpeYG/UO+3ZJt6+DrIdY5EqqoKp0wv89ExW/LL02N9eb6" +
            "e/YFzcf4oxJTAjBgkqhkiG9w0BCRUxFgQUvHTJ1D2YRnctkGRpoYxp0oPjrBYwMTAhMAkGBSsOAwIaBQAEFKr8iff/q2nwmw0a931vKj/UlFXCBAitJeaSrET+SgICCAA=";

        /// <summary>
        /// A licence package (a zip holding license.p12) whose certificate opens without a password,
        /// as the product and device licences are read, but that no authority issued.
        /// </summary>
        internal static string UnissuedLicencePackage(string zip)
        {
            // A fresh GUID-named temp folder per call, so repeated calls do not share files.
            string dir = Path.Combine(Path.GetTempPath(), "Licence" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Export(X509ContentType.Cert) writes only the certificate, with no private key and no
            // password, under the name license.p12, so the file opens without a password.
            File.WriteAllBytes(Path.Combine(dir, "license.p12"), new X509Certificate2(Convert.FromBase64String(SelfSignedP12), "pw").Export(X509ContentType.Cert));
            GenericFunctions.CreateZipFolder(zip, dir);
            // The folder only stages the zip; the zip at the caller's path is returned and left
            // for the caller to delete.
            Directory.Delete(dir, true);
            return zip;
        }

        [Fact]
        public void LicencePackagesAreRefusedEvenWhenWellFormed()
        {
            UserManagementContoller controller = new UserManagementContoller();
            // Staging folder for license.p12, removed in the finally; the zip is written beside it
            // under its own GUID name.
            string dir = Path.Combine(Path.GetTempPath(), "DataLicence" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // A self-signed licence, CN=user, password "pw": it opens, but no authority issued it.
                byte[] p12 = Convert.FromBase64String(SelfSignedP12);
                Assert.Equal("CN=user", new X509Certificate2(p12, "pw").Subject);
                File.WriteAllBytes(Path.Combine(dir, "license.p12"), p12);
                string zip = Path.Combine(Path.GetTempPath(), "DataLicence" + Guid.NewGuid().ToString("N") + ".zip");
                GenericFunctions.CreateZipFolder(zip, dir);

                // The package is well formed and the password right, yet both verifyLicense and
                // validateUserLicense are expected to return false for it.
                Assert.False(new LicenseHandler().verifyLicense(zip, "pw"));
                Assert.False(controller.validateUserLicense(zip, "user", "pw"));
                // Assert.Throws matches the exact type, so generatePEMFile must throw a plain
                // System.Exception, not a subtype, for this package.
                Assert.Throws<Exception>(() => controller.generatePEMFile(zip, "pw", "new"));
                // A user name with a fresh GUID has never been registered, so it must not count as
                // licensed.
                Assert.False(controller.isLicensedUser("nobody" + Guid.NewGuid().ToString("N"), "pw"));
                // No product licence is expected to be present where these tests run.
                Assert.False(UserManagementContoller.hasProductLicense());
                File.Delete(zip);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
