/*
 * Handles sign-in and licence lookups against the local SQLite user-management database. Building
 * a controller clears and refills two static dictionaries of roles and users, so every instance
 * shares whatever the database held at the last construction. Sign-in checks the password against
 * each stored hash for the user name. Licence lookups read blobs from the licence tables, write
 * them to temporary .zip files and pass the path to LicenseHandler. Queries by user name go
 * through readByName, which opens and closes the shared connection on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.UserManagement.Entity;
using OpenSSL.X509;

namespace EasyConnect.UserManagement.Controller
{
    /// <summary>
    /// Users, roles and licences of the local user-management database (DB_NAME in DB_PATH): opens
    /// or creates the database, keeps the roles and users in memory, signs users in and looks up
    /// their licences. Licences are checked by LicenseHandler.
    /// </summary>
    public class UserManagementContoller
    {
        /// <summary>
        /// Keyed by RoleID, and static, so building any new controller replaces its contents.
        /// </summary>
        public static Dictionary<int, RoleClass> roleCollectionList = new Dictionary<int, RoleClass>();
        public static Dictionary<int, UserClass> userCollectionList = new Dictionary<int, UserClass>();

        /// <summary>
        /// The order matters: the maps are cleared, the database is opened or created, and only
        /// then is it read.
        /// </summary>
        public UserManagementContoller()
        {
            roleCollectionList.Clear();
            userCollectionList.Clear();
            UserMgmtDBController.initializeECConnectDB();
            loadCollections();
        }

        /// <summary>
        /// Fills roleCollectionList and userCollectionList from the ROLE and USER tables.
        /// </summary>
        private static void loadCollections()
        {
            // Only the ids are read here; each full role is loaded by id. Null results are
            // skipped, and a repeated id overwrites the earlier entry.
            DataTable roles = UserMgmtDBController.readTable("select " + UserMgmtConstants.Role_ID + " from " + UserMgmtConstants.RoleTable);
            foreach (DataRow dr in roles.Rows)
            {
                RoleClass role = UserMgmtDBController.getRole(Convert.ToInt32(dr[0]));
                if (role != null)
                    roleCollectionList[role.RoleID] = role;
            }
            DataTable users = UserMgmtDBController.readTable("select " + UserMgmtConstants.User_ID + " from " + UserMgmtConstants.UserTable);
            foreach (DataRow dr in users.Rows)
            {
                UserClass user = UserMgmtDBController.getUserclass(Convert.ToInt32(dr[0]));
                if (user != null)
                    userCollectionList[user.UserID] = user;
            }
        }

        /// <summary>
        /// Seeds a new database: the features, the four permissions, the Administrator role with
        /// full access and the default Admin user.
        /// </summary>
        public static void createDefaultRows()
        {
            foreach (FeatureClass feature in EcConnectFeatureList.getDefFeatureList().Values)
                UserMgmtDBController.insertObject(feature);
            // Permission ids 1 to 4 are inserted one by one.
            for (int permID = 1; permID <= 4; permID++)
                UserMgmtDBController.insertObject(new PermissionClass(permID));

            RoleClass adminRole = new RoleClass("Administrator");
            // The role is inserted before the user whose UserRole refers to it.
            UserMgmtDBController.insertObject(adminRole);
            UserClass adminUser = new UserClass();
            adminUser.UserRole = adminRole;
            UserMgmtDBController.insertObject(adminUser);
        }

        /// <summary>
        /// True when the user exists and the password matches the stored hash; the
        /// user then becomes the signed-in user and the session's start time is taken.
        /// </summary>
        public bool userLogIn(string userName, string password)
        {
            DataTable dt = new DataTable();
            SQLiteConnection cnn = UserMgmtDBController.db_Connection;
            try
            {
                cnn.Open();
                SQLiteCommand cmd = new SQLiteCommand("select " + UserMgmtConstants.User_ID + ", " + UserMgmtConstants.Password + " from " + UserMgmtConstants.UserTable +
                    " where " + UserMgmtConstants.User_Name + " = @name", cnn);
                // The name is bound as a parameter, and a null name becomes an empty string.
                cmd.Parameters.AddWithValue("@name", userName ?? string.Empty);
                SQLiteDataReader reader = cmd.ExecuteReader();
                dt.Load(reader);
                reader.Close();
                // Rows whose stored hash does not verify are removed. dt.Select() returns an
                // array, so removing rows while looping is allowed. If several users share a name,
                // the first row that verifies wins.
                foreach (DataRow row in dt.Select())
                    if (!GenericFunctions.VerifyPasswordHash(password ?? string.Empty, Convert.ToString(row[1])))
                        dt.Rows.Remove(row);
            }
            finally
            {
                // The connection is closed even when the query throws; the exception still reaches
                // the caller.
                cnn.Close();
            }
            if (dt.Rows.Count == 0)
                return false;

            // The full user is loaded again by id and becomes the signed-in user.
            UserClass user = UserMgmtDBController.getUserclass(Convert.ToInt32(dt.Rows[0][0]));
            ApplicationData.currentUser = user;
            ApplicationData.loggedInUser = userName;
            // Local time, written as for example "2024-01-31 14:05:00".
            ApplicationData.starttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return true;
        }

        /// <summary>
        /// True only when the user's stored licence verifies with the password; the licence then
        /// becomes the current user licence.
        /// </summary>
        public bool isLicensedUser(string userName, string password)
        {
            string licensePath = getUserLicense(userName);
            // A user without a stored licence file gets false without any verification.
            if (string.IsNullOrEmpty(licensePath) || !validateUserLicense(licensePath, userName, password))
                return false;

            // After verification the licence is loaded again with the same password, and the user
            // id comes from the licence table row for that name.
            PKCS12 license = new LicenseHandler().getUserLicense(licensePath, password);
            int userID = getUserLicenseID(userName);
            ApplicationData.currentUserLicense = new UserLicense(userName, password, license, userID);
            // The cloud-save preference is read for the licence row's user id.
            ApplicationData.currentUserLicense.cloudSave = UserMgmtDBController.getUserPreference(userID);
            ApplicationData.starttime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return true;
        }

        /// <summary>
        /// True when a product licence is stored and it verifies.
        /// </summary>
        public static bool hasProductLicense()
        {
            DataTable dt = UserMgmtDBController.readTable("select " + UserMgmtConstants.ProdFile + " from " + UserMgmtConstants.ProductTable);
            // Only the first row's file is checked. A missing row or a null blob gives false.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return false;
            string path = writeTempZip((byte[])dt.Rows[0][0]);
            try
            {
                return new LicenseHandler().verifyLicense(path, null);
            }
            finally
            {
                // The temporary file is deleted even when verification throws.
                File.Delete(path);
            }
        }

        public void SaveNewUser(UserClass user, bool isUpdate)
        {
            if (isUpdate)
                UserMgmtDBController.updateObject(user);
            else
                UserMgmtDBController.insertObject(user);
        }

        public void SaveNewRole(RoleClass role, bool isUpdate)
        {
            if (isUpdate)
                UserMgmtDBController.updateObject(role);
            else
                UserMgmtDBController.insertObject(role);
        }

        /// <summary>
        /// Writes the user's stored licence package to a temporary .zip file and returns its path,
        /// or an empty string when the user has none.
        /// </summary>
        public string getUserLicense(string userName)
        {
            DataTable dt = readByName("select " + UserMgmtConstants.UsrLicFile + " from " + UserMgmtConstants.UsrLicTable +
                " where " + UserMgmtConstants.User_Name + " = @name", userName);
            // The caller receives the path of a new temporary file and is responsible for it.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return string.Empty;
            return writeTempZip((byte[])dt.Rows[0][0]);
        }

        public bool validateUserLicense(string licensePath, string userName, string password)
        {
            return new LicenseHandler().verifyLicense(licensePath, password);
        }

        /// <summary>
        /// Re-issues the user licence under a new password. Only a licence that verifies with the
        /// old password is re-issued.
        /// </summary>
        public PKCS12 generatePEMFile(string zipFilePath, string oldPassword, string newPassword)
        {
            return new LicenseHandler().changeLicensePassword(zipFilePath, oldPassword, newPassword);
        }

        public Dictionary<string, ECCloudDataStruct> getCloudLicenses(string userName)
        {
            Dictionary<string, ECCloudDataStruct> licenses = new Dictionary<string, ECCloudDataStruct>();
            // The result is keyed by cloud identity name, so when two rows share an identity the
            // later row wins.
            DataTable dt = readByName("select * from " + UserMgmtConstants.UsrCloudLicTable +
                " where " + UserMgmtConstants.USRCLOUD_UserName + " = @name", userName);
            foreach (DataRow dr in dt.Rows)
            {
                ECCloudDataStruct cloud = toCloudData(dr);
                licenses[cloud.cloudIdentity] = cloud;
            }
            return licenses;
        }

        public ECCloudDataStruct getDefaultECCloudLicense(string userName)
        {
            // Returns the first default licence in the dictionary's enumeration order, or an empty
            // struct when none is marked default.
            foreach (ECCloudDataStruct cloud in getCloudLicenses(userName).Values)
            {
                if (cloud.isDefault)
                    return cloud;
            }
            return new ECCloudDataStruct();
        }

        public X509Certificate2 get509Cert(byte[] licenseBytes)
        {
            // The X509Certificate2 constructor throws a CryptographicException when the bytes
            // cannot be parsed as a certificate.
            return new X509Certificate2(licenseBytes);
        }

        /// <summary>
        /// The cloud address is the URL that the licence certificate names.
        /// </summary>
        public string getCloudURL(byte[] licenseBytes)
        {
            return get509Cert(licenseBytes).GetNameInfo(X509NameType.UrlName, false);
        }

        private static ECCloudDataStruct toCloudData(DataRow dr)
        {
            ECCloudDataStruct cloud = new ECCloudDataStruct();
            cloud.userID = Convert.ToInt32(dr[UserMgmtConstants.User_ID]);
            cloud.userName = dr[UserMgmtConstants.USRCLOUD_UserName].ToString();
            cloud.cloudIdentyID = Convert.ToInt32(dr[UserMgmtConstants.USRCLOUD_IdentityID]);
            cloud.cloudIdentity = dr[UserMgmtConstants.USRCLOUD_IdentityName].ToString();
            // True only when the stored text equals "True" ignoring case, so "true" counts and "1"
            // does not.
            cloud.isDefault = string.Equals(dr[UserMgmtConstants.UsrCloudIsDefault].ToString(), "True", StringComparison.OrdinalIgnoreCase);
            // The as cast gives null when the column holds DBNull.
            cloud.licensebytes = dr[UserMgmtConstants.UsrCloudLicFile] as byte[];
            return cloud;
        }

        private int getUserLicenseID(string userName)
        {
            DataTable dt = readByName("select " + UserMgmtConstants.User_ID + " from " + UserMgmtConstants.UsrLicTable +
                " where " + UserMgmtConstants.User_Name + " = @name", userName);
            // Gives 0 when the user has no licence row.
            return dt.Rows.Count == 0 ? 0 : Convert.ToInt32(dt.Rows[0][0]);
        }

        private static DataTable readByName(string query, string userName)
        {
            DataTable dt = new DataTable();
            SQLiteConnection cnn = UserMgmtDBController.db_Connection;
            try
            {
                cnn.Open();
                SQLiteCommand cmd = new SQLiteCommand(query, cnn);
                cmd.Parameters.AddWithValue("@name", userName ?? string.Empty);
                SQLiteDataReader reader = cmd.ExecuteReader();
                dt.Load(reader);
                reader.Close();
            }
            finally
            {
                cnn.Close();
            }
            return dt;
        }

        private static string writeTempZip(byte[] content)
        {
            // The random file name is given a .zip extension: a name such as "k3x9a2qf.b7t"
            // becomes "k3x9a2qf.zip" in the temp folder.
            string path = Path.ChangeExtension(Path.GetTempPath() + Path.GetRandomFileName(), ".zip");
            File.WriteAllBytes(path, content);
            return path;
        }
    }
}
