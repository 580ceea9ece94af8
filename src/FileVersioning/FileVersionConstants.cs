/*
 * Holds the folder, database, table and column names and the per-device revision limit used for
 * revision tracking of device configuration, plus Revision, which pairs a device ID with a
 * string-to-string map of that device's revisions.
 */
using System;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using System.Collections.Generic;
using EasyConnect.DBManagement;
using System.Data.SQLite;
using log4net;


namespace EasyConnect.FileVersioning
{
    class FileVersionConstants
    {
        public FileVersionConstants()
        {

        }

        /// <summary>
        /// These are static fields, not constants, so other code can reassign them at run time.
        /// </summary>
        public static string VER_INFO_FOLDER_NAME = "VersionInfo";
        public static string DB_NAME = "revisiontrack";
        /// <summary>
        /// DATA_SOURCE_STR, a database path and SQLite_VERSION, joined in that order, give a
        /// connection string of the form Data Source=path;Version=3;.
        /// </summary>
        public static string SQLite_VERSION = ";Version=3;";
        public static string DATA_SOURCE_STR = "Data Source=";
        public static string PROTO_CONFIG_FOLDER_NAME = "ProtocolConfiguration";
        public static string SETTINGS_FOLDER_NAME = "Settings";
        public static string EVENT_ALARM_FOLDER_NAME = "EventsAndAlarms";

        //Table
        public static string REVISION_TABLE = "revisions";

        //Columns
        public static string TAGNAME_COL = "TAGANAME";
        public static string TIMESTAMP_COL = "TIMESTAMP";
        public static string CONFIG_COL = "CONFIGFILE";
        public static string SETTINGS_COL = "SETTINGS";
        public static string EVENT_ALARM_COL = "EVENT_ALARM";

        //Max revisions per device
        public static int MAX_REVISONS_COUNT = 10;


    }
    /// <summary>
    /// Class for the device revision, which stores devid and revision list
    /// </summary>
    public class Revision
    {
        #region private members
            string deviceID;
            Dictionary<string, string> revisionsCollection;
        #endregion

        /// <summary>
        /// Public constructor
        /// </summary>
        public Revision()
        {
            // The map is created here, so RevisionsCollection is not null unless a caller assigns
            // null through the setter.
            this.revisionsCollection = new Dictionary<string, string>();
        }

        //properties
        /// <summary>
        ///  Property of deviceID
        /// </summary>
        public string DeviceID
        {
            get
            {
                return this.deviceID;
            }
            set
            {
                this.deviceID = value;
            }
        }
        /// <summary>
        /// Property of the revisions, contains time stamp and file name
        /// </summary>
        public Dictionary<string, string> RevisionsCollection
        {
            get 
            { 
                return this.revisionsCollection; 
            }
            // The setter replaces the whole map with the caller's instance and does not copy it.
            set 
            { 
                this.revisionsCollection = value; 
            }
        }
    }
}
