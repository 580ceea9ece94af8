/*
 * Keeps two SQLite databases for user management: a main one holding features, permissions, roles,
 * users, access rights, license files and preferences, and a separate audit-log one.
 * initializeECConnectDB has to run first, because it fills the two shared static connections that
 * the other methods use. Role and user changes are built as lists of SQL text wrapped in begin and
 * end transaction and handed to UserMgmtGenericFunctions.insertValuesAtOnce, and a matching list
 * of audit inserts goes to the log connection. The in-memory roleCollectionList and
 * userCollectionList on UserManagementContoller are kept in step with each role or user change.
 * License files are stored as BLOB parameters through commands that open and close the main
 * connection directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using EasyConnect.UserManagement.Entity;
using System.IO;
using EasyConnect.GlobalData;
using EasyConnect.UserManagement.Controller;

namespace EasyConnect.UserManagement.DBMgmt
{
  /// <summary>
  /// Static data-access class for the main and log databases; it has no instance state, so every
  /// caller shares the two connection fields below.
  /// </summary>
  class UserMgmtDBController
    {
      /// <summary>
      /// Connection to the main database; null until initializeECConnectDB runs, and used
      /// afterwards by every read and write except the audit-log ones.
      /// </summary>
      public static SQLiteConnection db_Connection = null;
      /// <summary>
      /// Connection to the separate audit-log database, also set by initializeECConnectDB; audit
      /// inserts and the user-name rewrite in updateUserNameLog go through it.
      /// </summary>
      public static SQLiteConnection db_log_Connection = null;

      /// <summary>
      /// Prepares both databases in a fixed order: main file, main connection, main tables, default
      /// rows if the file is new, then the log file, log connection and log tables. It returns true
      /// whenever it completes, because a false existence flag is set to true after the default
      /// rows are made; a failure reaches the caller only as an exception.
      /// </summary>
      public static bool initializeECConnectDB()
      {
          try
          {
              bool ecConnectDBExists = true;
              bool log_ecConnectDBExists = true;
              String databaseName = ApplicationData.DB_PATH() + "\\" + ApplicationData.DB_NAME;
              // The returned flag is read as whether the main file was already there; a false
              // result is what triggers the default rows below.
              ecConnectDBExists = UserMgmtGenericFunctions.createECConnectDB(databaseName);
              String cs = ApplicationData.DATA_SOURCE_STR + databaseName + ApplicationData.SQLLite_VERSION;
              db_Connection = UserMgmtGenericFunctions.createConnection(cs);
              // Runs on every start because each statement uses CREATE TABLE IF NOT EXISTS, so a
              // table added to the list also appears in an existing file; the default rows, by
              // contrast, are inserted only for a new file.
              createUserManagementTables();
              //Now inserting default rows into the created table
              if (!ecConnectDBExists)
              {
                  // Needs db_Connection and the tables from the two lines above, so it cannot move
                  // before them.
                  UserManagementContoller.createDefaultRows();
                  ecConnectDBExists = true;
              }
              databaseName = ApplicationData.DB_PATH() + "\\" + ApplicationData.DB_LOG_NAME;
              cs = ApplicationData.DATA_SOURCE_STR + databaseName + ApplicationData.SQLLite_VERSION;
              log_ecConnectDBExists = UserMgmtGenericFunctions.createECConnectDB(databaseName);
              db_log_Connection = UserMgmtGenericFunctions.createConnection(cs);
              // Unlike the main tables, the log tables are created only when the log file is new,
              // so a new log table would not be added to an existing log file.
              if (!log_ecConnectDBExists)
              {
                  createUserLogManagementTables();
                  log_ecConnectDBExists = true;
              }
              return ecConnectDBExists;
          }
          catch (System.Exception sysEx)
          {                
              // The exception is rethrown, so the caller receives the original exception type.
              throw sysEx;
          }
      }

        /// <summary>
        /// Create User Management related tables if not exists
        /// </summary>
      public static void createUserManagementTables()
      {
          // Builds one CREATE TABLE IF NOT EXISTS statement for each of the nine main tables and
          // runs them as one batch on db_Connection; running it again leaves existing tables and
          // rows untouched.
          List<string> listOfQuery = new List<string>();


          // The begin and end transaction entries bracket the statements, so SQLite treats
          // everything between them as one transaction when the list runs in order.
          listOfQuery.Add("begin transaction");
          #region FeatureTbl
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.FeatureTable + " (" +
          UserMgmtConstants.Feature_ID + " INTEGER PRIMARY KEY," +
          UserMgmtConstants.Feature_Name + " VARCHAR(15)," +
          UserMgmtConstants.Feature_Status + " INTEGER )");
          #endregion

          #region PermissionTbl
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.PermissionTable + " (" +
          UserMgmtConstants.Permission_ID + " INTEGER PRIMARY KEY," +
          UserMgmtConstants.Permission_Name + " VARCHAR(15),"+
          UserMgmtConstants.Permission_Status + " INTEGER )");
          #endregion
          #region RoleTbl
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.RoleTable + " (" +
          UserMgmtConstants.Role_ID + " INTEGER PRIMARY KEY," +
          UserMgmtConstants.Role_Name + " VARCHAR(15)," +
          UserMgmtConstants.Role_Desc + " VARCHAR(50) )");
          #endregion
          #region UserTbl
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.UserTable + " (" +
          UserMgmtConstants.User_ID + " INTEGER PRIMARY KEY," +
          UserMgmtConstants.User_Role_ID + " INTEGER," +
          UserMgmtConstants.User_Name + " VARCHAR(15)," +
          UserMgmtConstants.Password + " VARCHAR(100)," +
          UserMgmtConstants.User_Desc + " VARCHAR(50))");
          #endregion
          #region Access_Right_tbl
          // Each access-right row joins a feature ID, a role ID and a permission ID; insertObject
          // writes one row per feature of a role, and updateObject changes the permission by
          // matching the feature and role pair.
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
             + UserMgmtConstants.AccessRightTable + " (" +
             UserMgmtConstants.AccessRight_ID + " INTEGER PRIMARY KEY," +
             UserMgmtConstants.AccRight_Feature_ID + " INTEGER," +
             UserMgmtConstants.AccRight_Role_ID + " INTEGER," +
             UserMgmtConstants.AccRight_Permission_ID + " INTEGER )");
          #endregion
          #region ProductTbl
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.ProductTable + " (" +
             UserMgmtConstants.PRO_ID + " INTEGER PRIMARY KEY," +
          UserMgmtConstants.ProdFile + " BLOB)");
          #endregion
          #region UserLicTble
          // Keyed by User_ID, but insertUserLicense finds an existing row by User_Name to decide
          // between insert and update.
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.UsrLicTable + " (" +
            UserMgmtConstants.User_ID + " INTEGER PRIMARY KEY," +
        UserMgmtConstants.User_Name + " VARCHAR(15)," +
          UserMgmtConstants.UsrLicFile + " BLOB)");
          #endregion

          #region CloudUserTbl
          // The default flag column receives the C# text 'True' or 'False' from
          // insertECCloudLicense and updateDefaultCloudIdentity, not 1 or 0.
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.UsrCloudLicTable + " (" +
            UserMgmtConstants.USRCLOUD_UserID + " INTEGER PRIMARY KEY," +
        UserMgmtConstants.User_ID + " INTEGER," +
        UserMgmtConstants.USRCLOUD_UserName + " VARCHAR(25)," +
        UserMgmtConstants.USRCLOUD_IdentityID + " INTEGER," +
        UserMgmtConstants.USRCLOUD_IdentityName + " VARCHAR(15)," +
         UserMgmtConstants.UsrCloudIsDefault + " BOOL," +
          UserMgmtConstants.UsrCloudLicFile + " BLOB)");
          #endregion

          #region UsrPreference
          // User_ID is the primary key, so each user has at most one preference row, which lets
          // updateUserPreference rely on INSERT OR REPLACE.
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
        + UserMgmtConstants.UsrPreference + " (" +
          UserMgmtConstants.User_ID + " INTEGER PRIMARY KEY," +
        UserMgmtConstants.UsrCloudSave + " INTEGER)");
          #endregion


          listOfQuery.Add("end transaction");

          // Empty because every statement here is plain SQL text with no bound parameters.
          List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();
          UserMgmtGenericFunctions.insertValuesAtOnce(db_Connection, listOfQuery, listOfDefCommand);
      }

        /// <summary>
        /// Create User log Management database if not exists
        /// </summary>
      public static void createUserLogManagementTables()
      {
          // Creates the audit table on the log connection with the same begin and end transaction
          // batching as the main tables.
          List<string> listOfQuery = new List<string>();

          
          listOfQuery.Add("begin transaction");

          #region Audit_Log
          // Each audit row holds a timestamp text, the acting user's name and ID, a description of
          // the action and a numeric log type; SL_COL is the integer key that SQLite fills when
          // NULL is inserted.
          listOfQuery.Add("CREATE TABLE IF NOT EXISTS "
          + UserMgmtConstants.AUDIT_TABLE + " (" +
          UserMgmtConstants.SL_COL + " INTEGER PRIMARY KEY," +
          UserMgmtConstants.TIMESTAMP_COL + " VARCHAR(20) ," +
          UserMgmtConstants.USERNAME_COL + " VARCHAR(10) ," +
          UserMgmtConstants.ACTION_COL + " VARCHAR(200)," +
          UserMgmtConstants.USR_ID + " INTEGER," +
          UserMgmtConstants.LOG_TYPE+ " INTEGER )");
          #endregion


          listOfQuery.Add("end transaction");

          List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();
          UserMgmtGenericFunctions.insertValuesAtOnce(db_log_Connection, listOfQuery, listOfDefCommand);
      }

      /// <summary>
      /// Doubles single quotes so a value can be placed inside an SQL string literal
      /// </summary>
      private static string escapeSqlValue(string value)
      {
          // Example: O'Neil becomes O''Neil, which SQLite reads back as O'Neil inside quotes. Null
          // stays null, and string concatenation then turns it into empty text between the quotes.
          if (value == null)
              return null;
          return value.Replace("'", "''");
      }

      /// <summary>
      /// Updates the object specified by user
      /// </summary>
      /// <param name="objToUpdate">Object to update in User Management Database</param>
      public static void updateObject(object objToUpdate)
      {
          // Writes a changed RoleClass or UserClass, rebuilding its audit text from the row as
          // stored before the change. Main-database statements go in listOfQuery and audit inserts
          // in sqlLogString; the main list is executed first, then the cached entry is replaced,
          // then the audit list runs on the log connection. Any other object type produces an
          // empty transaction and no audit batch.
          List<string> listOfQuery = new List<string>();
          List<string> sqlLogString=new List<string>();
          List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();

          listOfQuery.Add("begin transaction");
          sqlLogString.Add("begin transaction");
          if (objToUpdate is RoleClass)
          {
              RoleClass roleCls = (RoleClass)objToUpdate;

              int id = roleCls.RoleID;
              // Rewrites name and description of the role row selected by RoleID; the RoleID
              // itself is never changed here.
              listOfQuery.Add("update " + UserMgmtConstants.RoleTable + " set " +
                  UserMgmtConstants.Role_Name + " = '" + escapeSqlValue(roleCls.RoleName) + "'," +
                  UserMgmtConstants.Role_Desc + " = '" + escapeSqlValue(roleCls.RoleDesc) +
                  "' where " + UserMgmtConstants.Role_ID + " = " + roleCls.RoleID);

              Dictionary<string, FeatureClass> featurePerm = roleCls.featureStatusCollection;
              //Update the ACCESS_RIGHT Table

              foreach (FeatureClass feature in featurePerm.Values)
              {
                  int perm = feature.FeaturePermission.PermissionID;
                  int featureId = feature.FeatureID;
                  // Only access-right rows that already exist for this feature and role are
                  // changed; a feature with no row for the role matches nothing, and no row is
                  // added for it.
                  listOfQuery.Add("update " + UserMgmtConstants.AccessRightTable + " set "
                  + UserMgmtConstants.AccRight_Permission_ID + " = " + perm + " where " +
                  UserMgmtConstants.AccRight_Feature_ID + " = " + featureId + " and " +
                  UserMgmtConstants.AccRight_Role_ID + " = " + id);
              }

              //Log the details
              string getAccessRightStr = "select * from " + UserMgmtConstants.AccessRightTable + " where ROLEID = " + roleCls.RoleID;
              // These reads run at once, while the UPDATE statements in listOfQuery only execute
              // further down, so both tables still show the values from before this change.
              DataTable dtAccessRight = UserMgmtGenericFunctions.getDBValues(db_Connection, getAccessRightStr);

              string getAccessRightStr_existing = "select * from " + UserMgmtConstants.RoleTable + " where ROLEID = " + roleCls.RoleID;
              DataTable dtAccessRight_existing = UserMgmtGenericFunctions.getDBValues(db_Connection, getAccessRightStr_existing);

              string logStr = string.Empty;
              // The role must already exist, because Rows[0] is read without a count check. Index
              // 1 is the role-name column, going by the column order in
              // createUserManagementTables.
              if (roleCls.RoleName.ToString() != dtAccessRight_existing.Rows[0].ItemArray[1].ToString())
              {
                  if (string.IsNullOrEmpty(logStr))
                  {
                      logStr = "Role Name changed from ''" + escapeSqlValue(dtAccessRight_existing.Rows[0].ItemArray[1].ToString()) + "'' to ''" + escapeSqlValue(roleCls.RoleName) + "''";
                  }
                  else
                  {
                      logStr = logStr + " , Role Name changed from ''" + escapeSqlValue(dtAccessRight_existing.Rows[0].ItemArray[1].ToString()) + "'' to ''" + escapeSqlValue(roleCls.RoleName) + "''";
                  }

              }
              // This text is added whenever the role has any access-right rows, whether or not a
              // permission actually changed.
              if (dtAccessRight.Rows.Count > 0)
              {
                  if (string.IsNullOrEmpty(logStr))
                  {
                      logStr = " Access Rights were updated for Role-''" + escapeSqlValue(roleCls.RoleName) + "''.";
                  }
                  else
                  {
                      logStr = logStr + " and Access Rights were updated for Role-''" + escapeSqlValue(roleCls.RoleName) + "''.";
                  }
              }

              // Example: renaming Admin to Ops for a role with access rights gives Role Name
              // changed from ''Admin'' to ''Ops'' and Access Rights were updated for
              // Role-''Ops''.; each doubled quote is stored as a single one.
              logUserMgmtdetails(logStr, ref sqlLogString);

          }
          if (objToUpdate is UserClass)
          {
              UserClass userCls = (UserClass)objToUpdate;

              // Only when changePassword is set is the password column rewritten; otherwise the
              // stored hash is left as it is.
              if (userCls.changePassword)
              {
                  // Only the output of PasswordHash reaches the database, never the plain
                  // password.
                  String password = GenericFunctions.PasswordHash(userCls.Password);
                  listOfQuery.Add("update " + UserMgmtConstants.UserTable + " set " +
                  UserMgmtConstants.User_Name + " = '" + escapeSqlValue(userCls.UserName) + "'," +
                  UserMgmtConstants.User_Role_ID + " = " + userCls.UserRole.RoleID + "," +
                  UserMgmtConstants.Password + " = '" + password + "'," +
                  UserMgmtConstants.User_Desc + " = '" + escapeSqlValue(userCls.UserDesc) +
                  "' where " + UserMgmtConstants.User_ID + " = " + userCls.UserID);
              }
              else
              {
                  listOfQuery.Add("update " + UserMgmtConstants.UserTable + " set " +
                  UserMgmtConstants.User_Name + " = '" + escapeSqlValue(userCls.UserName) + "'," +
                  UserMgmtConstants.User_Role_ID + " = " + userCls.UserRole.RoleID + "," +
                  UserMgmtConstants.User_Desc + " = '" + escapeSqlValue(userCls.UserDesc) +
                  "' where " + UserMgmtConstants.User_ID + " = " + userCls.UserID);

              }
              // Executes immediately on the log connection, before the main update below runs, and
              // rewrites the user-name column of every earlier audit row carrying this user's ID.
              updateUserNameLog(userCls);
              //Log the details
              string getAccessRightStr_existing = "select * from " + UserMgmtConstants.UserTable + " where USERID = " + userCls.UserID;
              DataTable dtAccessRight_existing = UserMgmtGenericFunctions.getDBValues(db_Connection, getAccessRightStr_existing);
              // Audit text is built only when exactly one stored row is found for this user ID.
              if (dtAccessRight_existing.Rows.Count > 0)
              {
                  if (dtAccessRight_existing.Rows.Count == 1)
                  {
                      string logStr = string.Empty;
                      if (userCls.changePassword)
                      {
                          logStr = "Password changed";
                      }
                      // Index 1 of the user row is the role ID, so the text names the old role by
                      // its ID and the new role by its name, for example Role changed from ''2''
                      // to ''Ops''.
                      if (userCls.UserRole.RoleID.ToString() != dtAccessRight_existing.Rows[0].ItemArray[1].ToString())
                      {
                          if (string.IsNullOrEmpty(logStr))
                          {
                              logStr = "Role changed from ''" + dtAccessRight_existing.Rows[0].ItemArray[1].ToString() + "'' to ''" + escapeSqlValue(userCls.UserRole.RoleName) + "''";
                          }
                          else
                          {
                              logStr = logStr + " , Role changed from ''" + dtAccessRight_existing.Rows[0].ItemArray[1].ToString() + "'' to ''" + escapeSqlValue(userCls.UserRole.RoleName) + "''";
                          }

                      }
                      // Index 2 of the user row is the user-name column.
                      if (userCls.UserName.ToString() != dtAccessRight_existing.Rows[0].ItemArray[2].ToString())
                      {
                          if (string.IsNullOrEmpty(logStr))
                          {
                              logStr = "User Name changed from ''" + escapeSqlValue(dtAccessRight_existing.Rows[0].ItemArray[2].ToString()) + "'' to ''" + escapeSqlValue(userCls.UserName) + "''";
                          }
                          else
                          {
                              logStr = logStr + " , User Name changed from ''" + escapeSqlValue(dtAccessRight_existing.Rows[0].ItemArray[2].ToString()) + "'' to ''" + escapeSqlValue(userCls.UserName) + "''";
                          }

                      }
                      // The suffix is always added, so with only a password change the text reads
                      // Password changed for User- bob.
                      logStr = logStr + " for User- " + escapeSqlValue(userCls.UserName);
                      logUserMgmtdetails(logStr, ref sqlLogString);
                  }
                 

                  
              }
             
          }

          listOfQuery.Add("end transaction");
          listOfDefCommand = new List<SQLiteCommand>();
          // From here on the main changes are written; the audit batch is sent only after this
          // call returns.
          UserMgmtGenericFunctions.insertValuesAtOnce(db_Connection, listOfQuery, listOfDefCommand);

          if (objToUpdate is RoleClass)
          {
              // Only an entry already in the cache is replaced; an object missing from the cache
              // is not added.
              if (UserManagementContoller.roleCollectionList.ContainsKey(((RoleClass)objToUpdate).RoleID))
                  UserManagementContoller.roleCollectionList[((RoleClass)objToUpdate).RoleID] = (RoleClass)objToUpdate;
          }
          else if (objToUpdate is UserClass)
          {
              if (UserManagementContoller.userCollectionList.ContainsKey(((UserClass)objToUpdate).UserID))
                  UserManagementContoller.userCollectionList[((UserClass)objToUpdate).UserID] = (UserClass)objToUpdate;
          }
            if (objToUpdate is UserClass || objToUpdate is RoleClass)
          {                                  
              // The audit batch runs even if no insert was added to it, which happens when
              // currentUserLicense is null, and then it is only an empty transaction.
              sqlLogString.Add("end transaction");
              listOfDefCommand = new List<SQLiteCommand>();
              UserMgmtGenericFunctions.insertValuesAtOnce(db_log_Connection, sqlLogString, listOfDefCommand);

          }
      }

      /// <summary>
      /// Update the username in log DB
      /// </summary>
      public static void updateUserNameLog(UserClass usrCls)
      {
          // Replaces the stored user name in all audit rows for this user's ID, so older log
          // entries show the current name.
          List<string> listOfQuery = new List<string>();
          List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();
          listOfQuery.Add("begin transaction");

          listOfQuery.Add("update " + UserMgmtConstants.AUDIT_TABLE + " set " +
          UserMgmtConstants.USERNAME_COL + " = '" + escapeSqlValue(usrCls.UserName) + "'" +
             " where " + UserMgmtConstants.USR_ID + " = " + usrCls.UserID);

          listOfQuery.Add("end transaction");

          listOfDefCommand = new List<SQLiteCommand>();
          UserMgmtGenericFunctions.insertValuesAtOnce(db_log_Connection, listOfQuery, listOfDefCommand);
      }

      /// <summary>
      /// Insert the object
      /// </summary>
      public static void insertObject(object objToInsert)
        {
            // Adds a role, user, feature, permission or FileLogStruct. Roles and users get their
            // IDs predicted with getLastInsertedID, are added to the cache, and are then written
            // with an audit entry. A FileLogStruct is itself the audit row and is written straight
            // to the log connection instead of the main one.
            List<string> listOfQuery = new List<string>();
            List<string> sqlLogString = new List<string>();
            List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();
            listOfQuery.Add("begin transaction");
            sqlLogString.Add("begin transaction");

            if (objToInsert is RoleClass)
            {
                RoleClass roleCls = (RoleClass)objToInsert;                
                // ROLEID is given as NULL so that SQLite assigns the key itself; the same ID is
                // predicted below.
                listOfQuery.Add("insert into " + UserMgmtConstants.RoleTable + " (ROLEID,ROLENAME,DESC) values ( NULL ,'" +
                escapeSqlValue(roleCls.RoleName) + "','" + escapeSqlValue(roleCls.RoleDesc) + "')");
                // Access rights are written only when the role has more than one feature; a role
                // also keeps its incoming RoleID unless this block runs.
                if (roleCls.featureStatusCollection.Count > 1)
                {
                    int id = 0;
                    if (roleCls.RoleID == 0)
                    {
                        // Predicts the ID SQLite will give the role row: a NULL INTEGER PRIMARY
                        // KEY normally gets one more than the largest key. Example: with roles 1,
                        // 2 and 5 the new role is numbered 6, provided nothing else inserts in
                        // between.
                        id = getLastInsertedID(UserMgmtConstants.RoleTable) + 1;
                        roleCls.RoleID = id;
                    }
                    else
                    {
                        id = roleCls.RoleID;
                    }

                    Dictionary<string, FeatureClass> featurePerm = roleCls.featureStatusCollection;
                    //Insert into ACCESS_RIGHT Table

                    foreach (FeatureClass feature in featurePerm.Values)
                    {
                        int perm = feature.FeaturePermission.PermissionID;
                        listOfQuery.Add("insert into " + UserMgmtConstants.AccessRightTable +
                            " (ID,FEATUREID,ROLEID,PERMISSIONID) values ( NULL ," + feature.FeatureID + "," +
                            id + "," + perm + ")");
                    }
                }
                string desc = "Added new Role- ''" + escapeSqlValue(roleCls.RoleName) + "''.";
                logUserMgmtdetails(desc, ref sqlLogString);
            }
            if (objToInsert is UserClass)
            {
                UserClass usrCls = (UserClass)objToInsert;
                //Hash the password
                String password = GenericFunctions.PasswordHash(usrCls.Password);

                // Predicted the same way as the role ID, and set on the object before the insert
                // so that the cache key below matches the stored row.
                usrCls.UserID = getLastInsertedID(UserMgmtConstants.UserTable) + 1;
                listOfQuery.Add("insert into " + UserMgmtConstants.UserTable + " (USERID,ROLEID,USERNAME,PASSWORD,DESC) values ( NULL ," +
                    usrCls.UserRole.RoleID + ",'" + escapeSqlValue(usrCls.UserName) + "','" + password + "'" + ",'" + escapeSqlValue(usrCls.UserDesc) + "')");

                string desc = "Added new User- ''" + escapeSqlValue(usrCls.UserName) + "'' of role ''" + escapeSqlValue(usrCls.UserRole.RoleName) + "''.";
                logUserMgmtdetails(desc, ref sqlLogString);
            }
            if (objToInsert is FeatureClass)
            {
                FeatureClass cls = (FeatureClass)objToInsert;

                // A new feature is always stored with status 1, whatever the object holds.
                listOfQuery.Add("insert into " + UserMgmtConstants.FeatureTable + " (FEATUREID,FEATURENAME,STATUS) values ( NULL ,'" +
                escapeSqlValue(cls.FeatureName) + "'," + 1 + ")");
            }
            if (objToInsert is PermissionClass)
            {
                PermissionClass perm = (PermissionClass)objToInsert;

                listOfQuery.Add("insert into " + UserMgmtConstants.PermissionTable + " (PERMISSIONID,PERMISSIONNAME,STATUS) values ( NULL , '" +
                escapeSqlValue(perm.PermissionName) + "'," + perm.Status + ")");
            }



            // The cache is updated before the database statements run; Dictionary.Add throws on a
            // key that is already present, and in that case nothing is written.
            if (objToInsert is RoleClass)
            {
                UserManagementContoller.roleCollectionList.Add(((RoleClass)objToInsert).RoleID, (RoleClass)objToInsert);
            }
            else if (objToInsert is UserClass)
            {
                UserManagementContoller.userCollectionList.Add(((UserClass)objToInsert).UserID, (UserClass)objToInsert);
            }            
            if(objToInsert is FileLogStruct)
            {
                string LoginUser = string.Empty;
                int UserId = -1;
                // The licensed user is preferred; without a license the current application user
                // is recorded instead.
                if (ApplicationData.currentUserLicense != null)
                {
                    LoginUser = ApplicationData.currentUserLicense.userName;
                    UserId = ApplicationData.currentUserLicense.userID;
                }
                else
                {
                    LoginUser = ApplicationData.currentUser.UserName;
                    UserId = ApplicationData.currentUser.UserID;
                }
                // Produces a fixed 19-character text in year-month-day, 24-hour form.
                string timeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int logType = Convert.ToInt32(((FileLogStruct)objToInsert).type);
                // The user ID and log type are put in quotes, and SQLite's integer affinity stores
                // them as numbers in the INTEGER columns.
                listOfQuery.Add("insert into " + UserMgmtConstants.AUDIT_TABLE +
                                        "(SLNO,TIMESTAMP,USERNAME,ACTION,USERID,LOGTYPE) values (NULL,'" + timeStamp + "','" + escapeSqlValue(LoginUser) + "','" + escapeSqlValue(((FileLogStruct)objToInsert).description)
                                        + "','" + UserId + "','" + logType + "')");
                listOfQuery.Add("end transaction");
                listOfDefCommand = new List<SQLiteCommand>();
                // For a FileLogStruct the whole listOfQuery goes to the log connection and the
                // main database is not touched.
                UserMgmtGenericFunctions.insertValuesAtOnce(db_log_Connection, listOfQuery, listOfDefCommand);   
            }
            else
            {
                listOfQuery.Add("end transaction");
                
                listOfDefCommand = new List<SQLiteCommand>();
                UserMgmtGenericFunctions.insertValuesAtOnce(db_Connection, listOfQuery, listOfDefCommand);
                if (objToInsert is RoleClass || objToInsert is UserClass)
                {
                    
                    // An insert was added only if logUserMgmtdetails found a current user license;
                    // otherwise the bare begin entry is dropped and nothing reaches the log
                    // database.
                    if (sqlLogString.Count > 1)    // include "begin transaction" in above list
                    {
                        sqlLogString.Add("end transaction");
                        listOfDefCommand = new List<SQLiteCommand>();
                        UserMgmtGenericFunctions.insertValuesAtOnce(db_log_Connection, sqlLogString, listOfDefCommand);
                    }
                    else
                        sqlLogString.Clear();
                }
            }
        }
        /// <summary>
        /// Adds one audit INSERT, with log type 1 and the licensed user's name and ID, to the
        /// caller's list; with no current user license it adds nothing. Nothing is executed here,
        /// since the caller runs the list later.
        /// </summary>
        public static void logUserMgmtdetails(string desc, ref List<string> sqlLogString)
        {

            if (ApplicationData.currentUserLicense != null)
            {
                string myName = ApplicationData.currentUserLicense.userName;
                int myid = ApplicationData.currentUserLicense.userID;


                string timeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int logType = 1;
                // desc is inserted as given, so callers pass text whose quotes are already
                // doubled, as escapeSqlValue and the '' literals in the callers do.
                sqlLogString.Add("insert into " + UserMgmtConstants.AUDIT_TABLE +
                                        "(SLNO,TIMESTAMP,USERNAME,ACTION,USERID,LOGTYPE) values (NULL,'" + timeStamp + "','" + escapeSqlValue(myName) + "','" + desc
                                        + "','" + myid + "','" + logType + "')");
            }
            return;
        }

      /// <summary>
      /// Delete the object
      /// </summary>
      /// <param name="objToDelete"></param>
      public static void deleteObject(object objToDelete)
      {
          // Deletes a role or user by its ID, then removes the cached entry and writes an audit
          // entry, in the same order as updateObject.
          List<string> listOfQuery = new List<string>();
          List<string> sqlLogString = new List<string>();
          List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();
          listOfQuery.Add("begin transaction");
          sqlLogString.Add("begin transaction");
          if (objToDelete is RoleClass)
          {
              RoleClass roleCls = (RoleClass)objToDelete;

              // Only the role row is deleted here; its access-right rows and any users holding the
              // role are left as they are by this method.
              listOfQuery.Add("delete from " + UserMgmtConstants.RoleTable + " where "
                  + UserMgmtConstants.Role_ID + " = " + roleCls.RoleID);
              string desc = "Deleted Role- ''" + escapeSqlValue(roleCls.RoleName) + "''.";
              logUserMgmtdetails(desc, ref sqlLogString);
          }
          if (objToDelete is UserClass)
          {
              UserClass usrCls = (UserClass)objToDelete;

              listOfQuery.Add("delete from " + UserMgmtConstants.UserTable + " where "
              + UserMgmtConstants.User_ID + " = " + usrCls.UserID);
              string desc = "Deleted User- ''" + escapeSqlValue(usrCls.UserName) + "''.";
              logUserMgmtdetails(desc, ref sqlLogString);
          }

          listOfQuery.Add("end transaction");
          listOfDefCommand = new List<SQLiteCommand>();
          UserMgmtGenericFunctions.insertValuesAtOnce(db_Connection, listOfQuery, listOfDefCommand);

          if (objToDelete is RoleClass)
          {
              // The cache entry is removed only after the delete has been sent, and a missing key
              // is skipped.
              if (UserManagementContoller.roleCollectionList.ContainsKey(((RoleClass)objToDelete).RoleID))
                  UserManagementContoller.roleCollectionList.Remove(((RoleClass)objToDelete).RoleID);
          }
          else if (objToDelete is UserClass)
          {
              if (UserManagementContoller.userCollectionList.ContainsKey(((UserClass)objToDelete).UserID))
                  UserManagementContoller.userCollectionList.Remove(((UserClass)objToDelete).UserID);
          }
          if (objToDelete is UserClass || objToDelete is RoleClass)
          {
              sqlLogString.Add("end transaction");
              listOfDefCommand = new List<SQLiteCommand>();
              UserMgmtGenericFunctions.insertValuesAtOnce(db_log_Connection, sqlLogString, listOfDefCommand);
          }
      }

   
      /// <summary>
      /// Runs a read-only query on the main database and returns the rows as a DataTable.
      /// </summary>
      public static DataTable readTable(String query)
      {
          DataTable dataTable = UserMgmtGenericFunctions.getDBValues(UserMgmtDBController.db_Connection, query);
          return dataTable;
      }



      /// <summary>
      /// Returns the largest key of the role, user, user-license or cloud-license table, and
      /// callers add 1 to predict the next ID. Any other table name leaves the query text empty.
      /// </summary>
      public static int getLastInsertedID(String type)
      {
          string strInsertQuery = "";
          int lastID = 0;

          if (type == UserMgmtConstants.RoleTable)
          {
              strInsertQuery = "select max( " + UserMgmtConstants.Role_ID + ") from " + UserMgmtConstants.RoleTable;

          }
          else if (type == UserMgmtConstants.UserTable)
          {
              strInsertQuery = "select max( " + UserMgmtConstants.User_ID + ") from " + UserMgmtConstants.UserTable;
          }
          else if (type == UserMgmtConstants.UsrLicTable)
          {
              strInsertQuery = "select max( " + UserMgmtConstants.User_ID + ") from " + UserMgmtConstants.UsrLicTable;
          }
          else if (type == UserMgmtConstants.UsrCloudLicTable)
          {
              strInsertQuery = "select max( " + UserMgmtConstants.USRCLOUD_UserID + ") from " + UserMgmtConstants.UsrCloudLicTable;
          }

          List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();

          object outputObj = UserMgmtGenericFunctions.getDBColumnValue(db_Connection, strInsertQuery);
          if (outputObj != null)
          {
              // When the table is empty MAX returns NULL, its text does not parse, and TryParse
              // sets lastID to 0, so the first ID becomes 1.
              Int32.TryParse(outputObj.ToString(), out lastID);
          }
          else
          {
              lastID = 0;
          }
          return lastID;
      }

      /// <summary>
      /// Loads a role and its access rights into a fresh default feature list; it returns null when
      /// no role row has this ID.
      /// </summary>
      public static RoleClass getRole(int roleID)
      {
          RoleClass roleCls=null;
          String queryStr = "select * from " + UserMgmtConstants.RoleTable + " where " +
          UserMgmtConstants.Role_ID + " = " + roleID;

          DataTable dataTabl = UserMgmtDBController.readTable(queryStr);
          if (dataTabl.Rows.Count != 0)
          {
              String roleName;
              String roleDesc;
              // Role_ID is the primary key, so this loop runs at most once.
              foreach (DataRow dr in dataTabl.Rows)
              {
                  roleName = dr[UserMgmtConstants.Role_Name].ToString();
                  roleDesc = dr[UserMgmtConstants.Role_Desc].ToString();

                  // Collecting Access rights
                  queryStr = "select * from " + UserMgmtConstants.AccessRightTable + " where " +
                    UserMgmtConstants.Role_ID + " = " + roleID;

                  DataTable newDataTbl = UserMgmtDBController.readTable(queryStr);
                  // Starts from the default feature list; features with no access-right row for
                  // this role keep their default permission and enable flag.
                  Dictionary<string, FeatureClass> featurePerm = EcConnectFeatureList.getDefFeatureList();

                  foreach(DataRow newDtRw in newDataTbl.Rows)
                  {
                    int featureId = int.Parse(newDtRw[UserMgmtConstants.AccRight_Feature_ID].ToString());
                    int permissionId = int.Parse(newDtRw[UserMgmtConstants.AccRight_Permission_ID].ToString());

                    foreach (var fcls in featurePerm.Values)
                    {
                      if (featureId == fcls.FeatureID)
                      {
                        PermissionClass permCls = new PermissionClass(permissionId);
                        fcls.FeaturePermission = permCls;
                        // Only permission ID 4 enables the feature; any other ID disables it.
                        if (permissionId == 4)
                        {
                          fcls.FeatureEnable = true;
                        }
                        else
                        {
                          fcls.FeatureEnable = false;
                        }
                        break;
                      }
                    }
                  }


                  roleCls = new RoleClass(roleID, roleName, featurePerm, roleDesc);
              }
          }
          return roleCls;
      }

      /// <summary>
      /// Loads a user by ID and returns null if no row matches. The third constructor argument is
      /// the user-description column, and the password column is not read.
      /// </summary>
      public static UserClass getUserclass(int userID)
      {
          UserClass usrCls=null;
          String queryStr = "select * from " + UserMgmtConstants.UserTable + " where " +
          UserMgmtConstants.User_ID + " = " + userID;

          DataTable dataTabl = UserMgmtDBController.readTable(queryStr);
          if (dataTabl.Rows.Count != 0)
          {
              String usrName;              
              String roleDesc;
              int roleId;
              foreach (DataRow dr in dataTabl.Rows)
              {
                  usrName = dr[UserMgmtConstants.User_Name].ToString();                  
                  roleDesc = dr[UserMgmtConstants.User_Desc].ToString();
                  roleId = int.Parse(dr[UserMgmtConstants.User_Role_ID].ToString());

                  // Calls getRole, so loading one user also loads that role's access rights.
                  usrCls = new UserClass(usrName, getRole(roleId), roleDesc); 
                  usrCls.UserID = userID;
              }
          }
          return usrCls;
      }

     

    
     

      /// <summary>
      /// Stores the whole file as the product-license BLOB under the fixed key 1.
      /// </summary>
      public static void insertProductLicense(String fileName)
      {
          // The file is read before the try block, so a missing or locked file throws to the
          // caller, while database errors are caught below.
          FileStream fs = new FileStream(fileName, FileMode.Open);
          byte[] fileStream = new byte[fs.Length];
          fs.Read(fileStream, 0, (int)fs.Length);
          fs.Close();
          try
          {
              db_Connection.Open();

              String dbQuery = "INSERT INTO " + UserMgmtConstants.ProductTable + " (" +
              UserMgmtConstants.PRO_ID + "," +
              UserMgmtConstants.ProdFile + ") values(1,@buff)";

              SQLiteCommand sqlCmd = new SQLiteCommand(dbQuery, db_Connection);
              // The bytes are bound as a parameter rather than written into the SQL text.
              sqlCmd.Parameters.Add("@buff", DbType.Binary).Value = fileStream;
              sqlCmd.ExecuteNonQuery();
              db_Connection.Close();
          }
          catch (Exception)
          {
              // Any database exception is discarded after closing the connection, so the caller
              // gets no signal that nothing was stored.
              db_Connection.Close();
          }
          finally
          {
              db_Connection.Close();
          }

      }

      /// <summary>
      /// Stores a user's license file, inserting a new row or, if a row with the same user name
      /// exists, replacing only its BLOB.
      /// </summary>
      public static void insertUserLicense(String fileName, UserLicenseStruct userdata)
      {
          FileStream fs = new FileStream(fileName, FileMode.Open);
          // The new key is the largest existing key plus 1; example: with rows 1 and 2 the insert
          // uses 3. It is computed even when the update branch is chosen later.
          int userid = getLastInsertedID(UserMgmtConstants.UsrLicTable) + 1;
          string userName=userdata.userName;
          byte[] fileStream = new byte[fs.Length];
          fs.Read(fileStream, 0, (int)fs.Length);
          fs.Close();
          String dbQuery = "INSERT INTO " + UserMgmtConstants.UsrLicTable + " (" +
             UserMgmtConstants.User_ID + "," +
             UserMgmtConstants.User_Name + "," +
          UserMgmtConstants.UsrLicFile + ") values(" + userid + ",'" + escapeSqlValue(userName) + "',@buff)";

          string queryStr = "select * from " + UserMgmtConstants.UsrLicTable + " where " +
                      UserMgmtConstants.User_Name + " = " + "'" + escapeSqlValue(userName) + "'";

          DataTable dataTabl = UserMgmtDBController.readTable(queryStr);

          // An existing row for this user name switches the statement to an UPDATE of the BLOB
          // alone, keeping the row's ID and name.
          if(dataTabl.Rows.Count!=0)
          {
              dbQuery = "UPDATE " + UserMgmtConstants.UsrLicTable + " set " +
              UserMgmtConstants.UsrLicFile + " =@buff " +
              " where " + UserMgmtConstants.User_Name + "=" + "'" + escapeSqlValue(userName) + "'";
          }
          try
          {
              db_Connection.Open();
              SQLiteCommand sqlCmd = new SQLiteCommand(dbQuery, db_Connection);
              sqlCmd.Parameters.Add("@buff", DbType.Binary).Value = fileStream;
              sqlCmd.ExecuteNonQuery();
              db_Connection.Close();
          }                      
          catch (Exception)
          {
              db_Connection.Close();
          }

          finally
          {
              db_Connection.Close();
          }

      }

      /// <summary>
      /// Stores a cloud license file per user name and identity name: a new row gets the next key
      /// and the given default flag, while an existing pair only has its BLOB replaced.
      /// </summary>
      public static void insertECCloudLicense(String fileName, ECCloudDataStruct dataStruct,bool isDefault)
      {
          FileStream fs = new FileStream(fileName, FileMode.Open);
          string userName = dataStruct.userName;
          string cloudIden = dataStruct.cloudIdentity;
          int iden = dataStruct.cloudIdentyID;
          int cloudID = getLastInsertedID(UserMgmtConstants.UsrCloudLicTable) + 1;
          int userid = dataStruct.userID;
          byte[] fileStream = new byte[fs.Length];
          fs.Read(fileStream, 0, (int)fs.Length);
          fs.Close();
          // isDefault is concatenated as C# text, so the column receives 'True' or 'False'.
          String dbQuery = "INSERT INTO " + UserMgmtConstants.UsrCloudLicTable + " (" +
             UserMgmtConstants.USRCLOUD_UserID + "," +
             UserMgmtConstants.User_ID + "," +
             UserMgmtConstants.USRCLOUD_UserName + "," +
             UserMgmtConstants.USRCLOUD_IdentityID + "," +
             UserMgmtConstants.USRCLOUD_IdentityName + "," +
             UserMgmtConstants.UsrCloudIsDefault + "," +
          UserMgmtConstants.UsrCloudLicFile + ") values(" + cloudID + "," + userid + ",'" + escapeSqlValue(userName) + "'," + iden + ",'" +
          escapeSqlValue(cloudIden) + "','" + isDefault + "',@buff)";

          string queryStr = "select * from " + UserMgmtConstants.UsrCloudLicTable + " where " +
                      UserMgmtConstants.USRCLOUD_UserName + " = " + "'" + escapeSqlValue(userName) + "' and " +
                       UserMgmtConstants.USRCLOUD_IdentityName + " = " + "'" + escapeSqlValue(cloudIden) + "'";

          DataTable dataTabl = UserMgmtDBController.readTable(queryStr);

          // On a match the ID, user ID, identity ID and default flag are left unchanged; only the
          // file is rewritten.
          if (dataTabl.Rows.Count != 0)
          {
              dbQuery = "UPDATE " + UserMgmtConstants.UsrCloudLicTable + " set " +
              UserMgmtConstants.UsrCloudLicFile + " =@buff " +
              " where " + UserMgmtConstants.USRCLOUD_UserName + "=" + "'" + escapeSqlValue(userName) + "'" + " and " +
             UserMgmtConstants.USRCLOUD_IdentityName + " = " + "'" + escapeSqlValue(cloudIden) + "'";
          }
          try
          {
              db_Connection.Open();
              SQLiteCommand sqlCmd = new SQLiteCommand(dbQuery, db_Connection);
              sqlCmd.Parameters.Add("@buff", DbType.Binary).Value = fileStream;
              sqlCmd.ExecuteNonQuery();
              db_Connection.Close();
          }
          catch (Exception)
          {
              db_Connection.Close();
          }

          finally
          {
              db_Connection.Close();
          }

      }

      /// <summary>
      /// Makes one identity the default for a user. With isDefault false nothing happens.
      /// </summary>
      public static void updateDefaultCloudIdentity(string userName, string identityName, bool isDefault)
      {
          if (isDefault)
          {
              List<string> listOfQuery = new List<string>();
              List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();
              listOfQuery.Add("begin transaction");

              // First every row of the user is set to 'False', then the chosen identity to 'True';
              // in the reverse order the first statement would clear the new default.
              listOfQuery.Add("update " + UserMgmtConstants.UsrCloudLicTable + " set " +
              UserMgmtConstants.UsrCloudIsDefault + " = '" + !isDefault + "'" +
                 " where " + UserMgmtConstants.USRCLOUD_UserName + " = " + "'" + escapeSqlValue(userName) + "'");

              listOfQuery.Add("update " + UserMgmtConstants.UsrCloudLicTable + " set " +
              UserMgmtConstants.UsrCloudIsDefault + " = '" + isDefault + "'" +
                 " where " + UserMgmtConstants.USRCLOUD_UserName + " = " + "'" + escapeSqlValue(userName) + "'" +
                 " and " + UserMgmtConstants.USRCLOUD_IdentityName + " = " + "'" + escapeSqlValue(identityName) + "'");

              listOfQuery.Add("end transaction");

              listOfDefCommand = new List<SQLiteCommand>();
              UserMgmtGenericFunctions.insertValuesAtOnce(db_Connection, listOfQuery, listOfDefCommand);
          }
      }


      /// <summary>
      /// Stores the cloud-save setting for a user; INSERT OR REPLACE on the User_ID key creates the
      /// row or overwrites the existing one.
      /// </summary>
      public static void updateUserPreference(int userID,int save)
      {
          string dbQuery = "INSERT OR REPLACE INTO " + UserMgmtConstants.UsrPreference + " (" +
            UserMgmtConstants.User_ID + "," +
            UserMgmtConstants.UsrCloudSave + ") values(" + userID + "," + save + ")";

          List<string> listOfQuery = new List<string>();
          List<SQLiteCommand> listOfDefCommand = new List<SQLiteCommand>();
          listOfQuery.Add("begin transaction");

          listOfQuery.Add(dbQuery);

          listOfQuery.Add("end transaction");

          listOfDefCommand = new List<SQLiteCommand>();
          UserMgmtGenericFunctions.insertValuesAtOnce(db_Connection, listOfQuery, listOfDefCommand);
      }

      /// <summary>
      /// Returns true only when the user's stored cloud-save value is exactly 1; a missing row or
      /// any other value, such as 0 or 2, gives false.
      /// </summary>
      public static bool getUserPreference(int userID)
      {
          bool returnVal = false;
          String queryStr = "select * from " + UserMgmtConstants.UsrPreference + " where " +
          UserMgmtConstants.User_ID + " = " + userID;

          DataTable dataTabl = UserMgmtDBController.readTable(queryStr);

          if(dataTabl.Rows.Count!=0)
          {
              foreach (DataRow dr in dataTabl.Rows)
              {
                  if (Convert.ToInt32(dr[UserMgmtConstants.UsrCloudSave]) == 1)
                  {
                      returnVal = true;
                      break;
                  }
              }
          }

          return returnVal;
      }
    }
}
