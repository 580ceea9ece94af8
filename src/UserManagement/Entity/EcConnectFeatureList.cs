/*
 * Defines the fixed set of feature names that access rights are granted for, the numeric ids they
 * map to, and the holder types for a feature's state and its permission level. getDefFeatureList
 * builds a fresh dictionary of FeatureClass objects keyed by name, with ids 1 to 19.
 * getDBFeatureValue maps an id back to the same name, so the two tables must be changed together.
 * Each FeatureClass carries a PermissionClass whose ids 1 to 4 stand for NoAccess, ReadOnly,
 * WriteOnly and ReadWrite. ResultCodes holds the numbers for login outcomes.
 */
using System;
using System.Collections.Generic;

namespace EasyConnect.UserManagement.Entity 
{
    public class EcConnectFeatureList
    {
        /// <summary>
        /// These strings serve both as dictionary keys and as the names that ids convert back to.
        /// They are static but not readonly, so assigning one at runtime changes the keys of every
        /// dictionary built afterwards, and those keys no longer match dictionaries built before
        /// the change.
        /// </summary>
        public static String APPLICATION_LOGS_ACCESS = "APPLICATION_LOGS_ACCESS";
        public static String APPLY_CONFIG_ACCESS = "APPLY_CONFIGURATION_ACCESS";
        public static String DOWNLOAD_ACCESS = "DOWNLOAD_ACCESS";
        public static String GATEWAY_ACCESS_LOGS_ACCESS = "GATEWAY_ACCESS_LOGS_ACCESS";
        public static String IP_CONFIG_ACCESS = "IP_CONFIGURATION_ACCESS";
        public static String OPEN_CONFIG_ACCESS = "OPEN_CONFIGURATION_ACCESS";
        public static String CONFIG_EDIT_ACCESS = "CONFIGURATION_EDIT_ACCESS";
        public static String PDC_DIAG_ACCESS = "PDC_DIAGNOSTICS_ACCESS";
        public static String RESTART_ACCESS = "RESTART_ACCESS";
        public static String SCAN_ACCESS = "SCAN_ACCESS";
        public static String START_ACCESS = "START_ACCESS";
        public static String STOP_ACCESS = "STOP_ACCESS";
        public static String SYNC_DB_MONITOR_ACCESS = "SYNC_DB_MONITOR_ACCESS";
        public static String TIME_SETTINGS_ACCESS = "TIME_SETTINGS_ACCESS";
        public static String TRAFFIC_MONITOR_ACCESS = "TRAFFIC_MONITOR_ACCESS";
        public static String UPDATE_ACCESS = "UPDATE_ACCESS";
        public static String UPLOAD_ACCESS = "UPLOAD_ACCESS";
        public static String VERSION_INFO_ACCESS = "VERSION_INFORMATION_ACCESS";
        public static String DB_DELTE_ACCESS = "DB_DELETE_ACCESS";

        /// <summary>
        /// Every call creates new FeatureClass objects, so a caller can change enable flags and
        /// permissions without affecting other callers. Each feature starts disabled, with Status 1
        /// and a PermissionClass that has no name. Dictionary.Add throws on a repeated key, so
        /// every constant added here must be distinct.
        /// </summary>
        public static Dictionary<String, FeatureClass> getDefFeatureList()
        {
            Dictionary<String, FeatureClass> featureStatusCollection= new  Dictionary<String, FeatureClass>();
            FeatureClass featureClass;

            featureClass = new FeatureClass(APPLICATION_LOGS_ACCESS, 1);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(APPLY_CONFIG_ACCESS, 2);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(DOWNLOAD_ACCESS, 3);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);


            featureClass = new FeatureClass(GATEWAY_ACCESS_LOGS_ACCESS, 4);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(IP_CONFIG_ACCESS, 5);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            // Ids follow the order of this list, not the order of the fields. CONFIG_EDIT_ACCESS
            // gets 6 and OPEN_CONFIG_ACCESS gets 7, matching cases 6 and 7 in getDBFeatureValue.
            featureClass = new FeatureClass(CONFIG_EDIT_ACCESS, 6);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(OPEN_CONFIG_ACCESS, 7);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(PDC_DIAG_ACCESS, 8);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(RESTART_ACCESS, 9);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(SCAN_ACCESS, 10);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(START_ACCESS, 11);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(STOP_ACCESS, 12);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);
            
            featureClass = new FeatureClass(SYNC_DB_MONITOR_ACCESS, 13);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(TIME_SETTINGS_ACCESS, 14);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(TRAFFIC_MONITOR_ACCESS, 15);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(UPDATE_ACCESS, 16);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(UPLOAD_ACCESS, 17);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(VERSION_INFO_ACCESS, 18);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            featureClass = new FeatureClass(DB_DELTE_ACCESS, 19);
            featureStatusCollection.Add(featureClass.FeatureName, featureClass);

            return featureStatusCollection;
        }
        /// <summary>
        /// Reverses the ids assigned in getDefFeatureList. For example, 6 returns
        /// "CONFIGURATION_EDIT_ACCESS", while any id outside 1 to 19, such as 0 or 20, returns
        /// null.
        /// </summary>
        public static String getDBFeatureValue(int featureId)
        {
            String featureName = null;
            switch (featureId)
            {
                case 1:
                    featureName = APPLICATION_LOGS_ACCESS;
                    break;
                case 2:
                    featureName = APPLY_CONFIG_ACCESS;
                    break;
                case 3:
                    featureName = DOWNLOAD_ACCESS;
                    break;
                case 4:
                    featureName = GATEWAY_ACCESS_LOGS_ACCESS;
                    break;
                case 5:
                    featureName = IP_CONFIG_ACCESS;
                    break;
                case 6:
                    featureName = CONFIG_EDIT_ACCESS;
                    break;
                case 7:
                    featureName = OPEN_CONFIG_ACCESS;
                    break;
                case 8:
                    featureName = PDC_DIAG_ACCESS;
                    break;
                case 9:
                    featureName = RESTART_ACCESS;
                    break;
                case 10:
                    featureName = SCAN_ACCESS;
                    break;
                case 11:
                    featureName = START_ACCESS;
                    break;
                case 12:
                    featureName = STOP_ACCESS;
                    break;
                case 13:
                    featureName = SYNC_DB_MONITOR_ACCESS;
                    break;
                case 14:
                    featureName = TIME_SETTINGS_ACCESS;
                    break;
                case 15:
                    featureName = TRAFFIC_MONITOR_ACCESS;
                    break;
                case 16:
                    featureName = UPDATE_ACCESS;
                    break;
                case 17:
                    featureName = UPLOAD_ACCESS;
                    break;
                case 18:
                    featureName = VERSION_INFO_ACCESS;
                    break;
                case 19:
                    featureName = DB_DELTE_ACCESS;
                    break;
            }
            return featureName;
        }
    }
        /// <summary>
        /// A new instance starts with id 0, an empty name, Status 1, FeatureEnable false, and a
        /// PermissionClass built by its parameterless constructor.
        /// </summary>
        public class FeatureClass
        {
            private int featureID = 0;
            private String featureName = String.Empty;
            private int status = 1;
            private PermissionClass permission;
            private Boolean enable = false;

            /// <summary>
            /// Both constructors attach a new PermissionClass, so FeaturePermission is never null
            /// until a caller assigns null.
            /// </summary>
            public FeatureClass()
            {
                this.FeaturePermission = new PermissionClass();
            }

            public FeatureClass(String name, int fID)
            {
                featureName = name;
                featureID = fID;
                this.FeaturePermission = new PermissionClass();
            }
            public int FeatureID
            {
                set { featureID = value; }
                get { return featureID; }
            }

            public String FeatureName
            {
                set { featureName = value; }
                get { return featureName; }
            }
            public int Status
            {
                get { return status; }
                set 
                { 
                    status = value; 
                }
            }

            public PermissionClass FeaturePermission
            {
                set { permission = value; }
                get { return permission; }
            }

            public Boolean FeatureEnable
            {
                set { enable = value; }
                get { return enable; }
            }
        }

        /// <summary>
        /// Stores a permission level both as an id and as its name. Only the constructor that takes
        /// an id sets the two together; each setter changes just one of them.
        /// </summary>
        public class PermissionClass
        {
            private int permissionID;
            private String permissionName;
            private int status;

            public static String NoAccess = "NoAccess";
            public static String ReadOnly = "ReadOnly";
            public static String WriteOnly = "WriteOnly";
            public static String ReadWrite = "ReadWrite";

            /// <summary>
            /// Leaves PermissionID at 0 and PermissionName null, because getPermission is not
            /// called here.
            /// </summary>
            public PermissionClass()
            {
                this.Status = 1;
            }
            /// <summary>
            /// For example, permId 4 gives PermissionName "ReadWrite" and PermissionID 4. An id
            /// outside 1 to 4 gives a null name but still keeps the id.
            /// </summary>
            public  PermissionClass(int permId)
            {
                this.PermissionName = getPermission(permId);
                permissionID = permId;
                this.Status = 1;
            }
            public int PermissionID
            {
                set { permissionID = value; }
                get { return permissionID; }
            }

            public String PermissionName
            {
                set { permissionName = value; }
                get { return permissionName; }
            }

            public int Status
            {
                set { status = value; }
                get { return status; }
            }

            /// <summary>
            /// Maps 1 to 4 onto the four name constants; every other value returns null.
            /// </summary>
            public static String getPermission(int permID)
            {
                String permName = null;
                switch (permID)
                {
                    case 1:
                        permName = NoAccess;
                        break;
                    case 2:
                        permName = ReadOnly;
                        break;
                    case 3:
                        permName = WriteOnly;
                        break;
                    case 4:
                        permName = ReadWrite;
                        break;
                }
                return permName;
            }
        }

        /// <summary>
        /// Numeric outcomes of a login attempt, compared by value.
        /// </summary>
        public class ResultCodes
        {
            public static int LOGIN_SUCCESS = 0;
            public static int LOGIN_FAILURE = 1;
            public static int CONNECTION_FAILURE = 3;
        }
}
