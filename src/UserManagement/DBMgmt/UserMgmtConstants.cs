/*
 * Holds the database file name, connection-string fragments, table names and column names as
 * shared strings that other code reads instead of repeating literals. The class has no methods or
 * logic. Each value is a public static field, not const or readonly, so any code in the assembly
 * can reassign it and change the name every later reader sees.
 */
using System;


namespace EasyConnect.UserManagement.DBMgmt
{
    class UserMgmtConstants
    {
        #region Product Table Constants
        public static string DB_NAME = "EasyApp.dll";

        /// <summary>
        /// With DATA_SOURCE_STR, this fragment follows the SQLite connection-string keyword form,
        /// where Version=3 selects the SQLite 3 format. The semicolons on both sides let it sit
        /// between other key=value pairs.
        /// </summary>
        public static string SQLLite_VERSION = ";Version=3;";

        public static string DATA_SOURCE_STR = "Data Source=";
        public static string ProductTable = "ProductTable";
        public static string PRO_ID = "PROID";
        public static string ProdFile = "PRODFILE";
        #endregion Product Table Constants

        #region userlicense Table Constants
        public static string UsrLicTable = "UserLicenses";
        public static string UsrLicFile = "USRLICFILE";
        public static string UsrPreference = "UserPref";

        public static string DevLicTable = "DeviceLicenseTable";
        public static string Dev_SerialNum = "SERIALNUM";
        public static string Dev_LicType = "LICENSETYPE";
        public static string Dev_License = "DEVLICFILE";

        #endregion userlicense Table Constants 
        #region cloudlicense Table Constants

        public static string UsrCloudLicTable = "CloudLicenses";
        public static string USRCLOUD_UserName = "USRNAME";
        public static string USRCLOUD_UserID = "CLOUDUSERID";
        public static string USRCLOUD_IdentityName = "IDENTITYNAME";
        public static string USRCLOUD_IdentityID = "IDENTITYID";
        public static string UsrCloudLicFile = "USRCLOUDLICFILE";
        public static string UsrCloudIsDefault = "ISDEFAULT";
        public static string UsrCloudSave = "CLOUDSAVE";

        #endregion cloudlicense Table Constants 
        #region Role Table Constants
        public static string RoleTable = "ROLE";
        /// <summary>
        /// ROLEID is also the value of User_Role_ID and AccRight_Role_ID, so the role, user and
        /// access-right tables name this column the same way.
        /// </summary>
        public static string Role_ID = "ROLEID";
        public static string Role_Name = "ROLENAME";
        /// <summary>
        /// STATUS is reused for the role, user, feature, permission and access-right tables.
        /// Editing one field renames the column for that table only, while the others keep STATUS.
        /// </summary>
        public static string Role_Status = "STATUS";
        public static string Role_Desc = "DESC";

        #endregion Role Table Constants

        #region User Table Constants
        public static string UserTable = "USER";
        public static string User_ID = "USERID";
        public static string User_Role_ID = "ROLEID";
        public static string User_Name = "USERNAME";
        public static string Password = "PASSWORD";
        public static string User_Status = "STATUS";
        /// <summary>
        /// DESC matches Role_Desc, so the USER and ROLE tables share the description column name.
        /// </summary>
        public static string User_Desc = "DESC";

        #endregion User Table Constants

        #region Feature Table Constants
        public static string FeatureTable = "FEATURE";
        public static string Feature_ID = "FEATUREID";
        public static string Feature_Name ="FEATURENAME";
        public static string Feature_Status = "STATUS";
        #endregion Feature Table Constants

        #region Permission Table Constants
        public static string PermissionTable = "PERMISSION";
        public static string Permission_ID = "PERMISSIONID";
        public static string Permission_Name = "PERMISSIONNAME";
        public static string Permission_Status = "STATUS";
        #endregion Permission Table Constants

        #region AccessRight Table Constants
        public static string AccessRightTable = "ROLE_ACCESS_RIGHTS";
        public static string AccessRight_ID = "ID";
        /// <summary>
        /// The feature, role and permission column names here equal Feature_ID, Role_ID and
        /// Permission_ID. Each access-right row refers to the other tables by identical column
        /// names.
        /// </summary>
        public static string AccRight_Feature_ID = "FEATUREID";
        public static string AccRight_Role_ID = "ROLEID";
        public static string AccRight_Permission_ID = "PERMISSIONID";
        public static string AccRight_Status = "STATUS";
        #endregion AccessRight Table Constants

        #region User Audit Trail
        public static string UserManagmnt = "Users";

        public static string RoleManagmnt = "Roles";

        public static string AUDIT_TABLE = "log";

        public static string SL_COL = "SLNO";

        public static string TIMESTAMP_COL = "TIMESTAMP";

        public static string USERNAME_COL = "USERNAME";

        public static string ACTION_COL = "ACTION";

        /// <summary>
        /// USERID equals User_ID, so the log table and the USER table use one column name for the
        /// user.
        /// </summary>
        public static string USR_ID = "USERID";

        public static string LOG_TYPE = "LOGTYPE";
        #endregion User Audit Trail

    }
}
